/*
 * Drives an in-game help browser: category buttons switch which side panel is visible, and topic
 * buttons fill one shared detail view with a localized title, an illustration and body text. Start
 * wires every button once, and each topic handler activates WikiData, sets the title and sprite,
 * then hands the body to RapportADefiler. RapportADefiler decides whether the text fits in one
 * view or must be paged; long text is stored in FullReport and the two page buttons are shown.
 * DefileUp and DefileDown then move between fixed character offsets of FullReport, and they
 * recognise the current page by comparing the displayed string with the slices they would produce.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WikiManager : MonoBehaviour
{
    /// <summary>
    /// Objects hidden by SetPanelWiki. This list is separate from RightPanelsList, which is used
    /// when switching categories, so a panel is hidden by each path only if it is in that path's
    /// list.
    /// </summary>
    public List<GameObject> RightPanels;

    //Display Wiki Content
    [Header("Display Wiki Content")]
    [Space(10)]
    public GameObject WikiData;
    /// <summary>
    /// WikiData is the container that every topic handler activates, and these are its title,
    /// illustration and body targets. WikiDataTexte only ever receives slices chosen by
    /// RapportADefiler, DefileUp and DefileDown, so its current string also serves as the paging
    /// position.
    /// </summary>
    public TextMeshProUGUI WikiDataTitle;
    public Image WikiIllustration;
    public TextMeshProUGUI WikiDataTexte;
    /// <summary>
    /// Filled once in Start with the localized default heading and content; no handler in this
    /// class writes to them afterwards.
    /// </summary>
    public TextMeshProUGUI DefaultRightTitle;
    public TextMeshProUGUI DefaultRightContent;


    //Wiki Entries Buttons
    [Header("Wiki Entries Buttons")]
    [Space(10)]
    public Button Cheatbtn;
    public Button ShortCutsbtn;
    public Button MapNavigationbtn;

    /// <summary>
    /// Each category button in this group (Characterbtn, Uprisingbtn, Associationsbtn,
    /// Provincesbtn, Armiesbtn) opens a side panel; the buttons after it each open a single topic.
    /// </summary>
    [Space(3)]
    public Button Characterbtn;
    public Button CharacterTraitsbtn;
    public Button CharacterRolesbtn;
    public Button CharacterTitlesbtn;
    public Button QIbtn;
    public Button Facebtn;
    public Button Supportersbtn;

    [Space(3)]
    public Button Uprisingbtn;
    public Button UprisingBasicsbtn;
    public Button UprisingStepsbtn;
    public Button UprisingPolicebtn;
    public Button Uprisingmobsbtn;
    public Button Uprisingconcessionsbtn;
    public Button Uprisingbribingbtn;
    public Button UprisingArmingbtn;
    public Button UprisingMovingUnitsbtn;

    [Space(3)]
    public Button Associationsbtn;
    public Button AssociationsBasicsbtn;
    public Button AssociationsVitalitybtn;
    public Button AssociationsInfluencebtn;

    [Space(3)]
    public Button Provincesbtn;
    public Button ProvinceVitalitybtn;
    public Button ProvinceTraditionbtn;
    public Button ProvincialPoliciesbtn;
    public Button ProvincialRebelsAndBanditsbtn;
    public Button ProvincialDisastersbtn;
    public Button ProvincialCorruptionbtn;
    public Button ProvincialSupplybtn;
    public Button ProvincialInfluencebtn;

    [Space(3)]
    public Button Armiesbtn;
    public Button ArmiesCreateNewArmybtn;
    public Button ArmiesEquipArmybtn;
    public Button ArmiesMovingArmiesbtn;
    public Button ArmiesPayingArmiesbtn;
    public Button ArmiesBribingArmybtn;
    public Button ArmiesSupplyingArmybtn;
    public Button ArmiesLoyaltybtn;
    public Button ArmiesQuickActionsbtn;



    //Wiki Right Panels
    [Header("Wiki Right Panels")]
    [Space(10)]
    public GameObject CharacterWikiPanel;
    /// <summary>
    /// Activated by the five category handlers after closeRightPanels has hidden everything in
    /// RightPanelsList.
    /// </summary>
    public GameObject UprisingWikiPanel;
    public GameObject AssociationsPanel;
    public GameObject ProvincesPanel;
    public GameObject ArmyPanel;

    //Wiki Illustrations
    [Header("Wiki Illustrations")]
    [Space(10)]
    public Sprite CheatSprite;
    /// <summary>
    /// Assigned to WikiIllustration by the topic handlers; the category handlers use none of these
    /// sprites.
    /// </summary>
    public Sprite ShortCutSprite;
    public Sprite wikiMapNavigationSprite;
    public Sprite wikiCharacterTraitsSprite;
    public Sprite wikiRoleTraitsSprite;
    public Sprite wikiQISprite;
    public Sprite wikiFaceSprite;
    public Sprite SupportersSprite;
    public Sprite UprisingBasicsSprite;
    public Sprite UprisingStepsSprite;
    public Sprite UprisingPoliceSprite;
    public Sprite UprisingmobsSprite;
    public Sprite UprisingconcessionsSprite;
    public Sprite UprisingbribingSprite;
    public Sprite UprisingArmingSprite;
    public Sprite UprisingMovingUnitsSprite;
    public Sprite AssociationsBasicsSprite;
    public Sprite AssociationsVitalitySprite;
    public Sprite AssociationsInfluenceSprite;
    public Sprite ProvinceVitalitySprite;
    public Sprite ProvinceTraditionSprite;
    public Sprite ProvincialPoliciesSprite;
    public Sprite ProvincialRebelsAndBanditsSprite;
    public Sprite ProvincialDisastersSprite;
    public Sprite ProvinceCorruptionSprite;
    public Sprite ProvincialSupplySprite;
    public Sprite ProvincialInfluenceSprite;
    public Sprite ArmiesCreateNewArmySprite;
    public Sprite ArmiesEquipArmySprite;
    public Sprite ArmiesMovingArmiesSprite;
    public Sprite ArmiesPayingArmiesSprite;
    public Sprite ArmiesBribingArmySprite;
    public Sprite ArmiesSupplyingArmySprite;
    public Sprite ArmiesLoyaltySprite;
    public Sprite ArmiesQuickActionsSprite;

    /// <summary>
    /// Hidden by closeRightPanels before a category panel is shown; every category panel must be in
    /// this list for only one to stay visible after a switch.
    /// </summary>
    [Space(20)]
    public List<GameObject> RightPanelsList;

    //Wiki Resize Text
    [Header("Wiki Resize Text")]
    [Space(10)]

    public string FullReport;
    /// <summary>
    /// These buttons are shown only while FullReport is being paged; FullReport holds the last body
    /// text longer than 800 characters. Shorter text hides the buttons and leaves FullReport
    /// unchanged.
    /// </summary>
    public Button DefileTextUp;
    public Button DefileTextDown;


    // Start is called before the first frame update
    void Start()
    {
        // Sets the default side title and content once when the component starts; topic handlers
        // write to the separate WikiData targets, so these keep their values.
        DefaultRightTitle.text = I18n.DisplayText("wiki_title", true);
        DefaultRightContent.text = I18n.DisplayText("wiki_content", true);


        //Wiki Resize
        DefileTextUp.onClick.AddListener(DefileUp);
        // Start runs once per component, so each listener is added a single time; AddListener
        // appends rather than replaces, so a second registration would run the handler twice per
        // click.
        DefileTextDown.onClick.AddListener(DefileDown);

        //Wiki Entries Buttons
        Cheatbtn.onClick.AddListener(DisplayCheatWiki);
        // Every button field must be assigned in the Inspector: a null reference throws here, and
        // the buttons after it are left without handlers.
        ShortCutsbtn.onClick.AddListener(ShortCutsWiki);
        MapNavigationbtn.onClick.AddListener(MapNavigationWiki);
        // Category buttons map to panel-switching handlers; the other buttons map to topic
        // handlers that fill WikiData.
        Characterbtn.onClick.AddListener(CharacterWiki);
        CharacterTraitsbtn.onClick.AddListener(CharacterTraitsWiki);
        CharacterRolesbtn.onClick.AddListener(CharacterRolesWiki);
        CharacterTitlesbtn.onClick.AddListener(CharacterTitlesWiki);
        QIbtn.onClick.AddListener(QIWiki);
        Facebtn.onClick.AddListener(FaceWiki);
        Supportersbtn.onClick.AddListener(SupportersWiki);
        Uprisingbtn.onClick.AddListener(UprisingWiki);
        UprisingBasicsbtn.onClick.AddListener(UprisingBasicsWiki);
        UprisingStepsbtn.onClick.AddListener(UprisingStepsWiki);
        UprisingPolicebtn.onClick.AddListener(UprisingPoliceWiki);
        Uprisingmobsbtn.onClick.AddListener(UprisingmobsWiki);
        Uprisingconcessionsbtn.onClick.AddListener(UprisingconcessionsWiki);
        Uprisingbribingbtn.onClick.AddListener(UprisingbribingWiki);
        UprisingArmingbtn.onClick.AddListener(UprisingArmingWiki);
        UprisingMovingUnitsbtn.onClick.AddListener(UprisingMovingUnitsWiki);
        Associationsbtn.onClick.AddListener(AssociationsWiki);
        AssociationsBasicsbtn.onClick.AddListener(AssociationsBasicsWiki);
        AssociationsVitalitybtn.onClick.AddListener(AssociationsVitalityWiki);
        AssociationsInfluencebtn.onClick.AddListener(AssociationsInfluenceWiki);
        Provincesbtn.onClick.AddListener(ProvincesWiki);
        ProvinceVitalitybtn.onClick.AddListener(ProvinceVitalityWiki);
        ProvinceTraditionbtn.onClick.AddListener(ProvinceTraditionWiki);
        ProvincialPoliciesbtn.onClick.AddListener(ProvincialPoliciesWiki);
        ProvincialRebelsAndBanditsbtn.onClick.AddListener(ProvincialRebelsAndBanditsWiki);
        ProvincialDisastersbtn.onClick.AddListener(ProvincialDisastersWiki);
        ProvincialCorruptionbtn.onClick.AddListener(ProvincialCorruptionWiki);
        ProvincialSupplybtn.onClick.AddListener(ProvincialSupplyWiki);
        ProvincialInfluencebtn.onClick.AddListener(ProvincialInfluenceWiki);
        Armiesbtn.onClick.AddListener(ArmyWiki);
        ArmiesCreateNewArmybtn.onClick.AddListener(ArmiesCreateNewArmyWiki);
        ArmiesEquipArmybtn.onClick.AddListener(ArmiesEquipArmyWiki);
        ArmiesMovingArmiesbtn.onClick.AddListener(ArmiesMovingArmiesWiki);
        ArmiesPayingArmiesbtn.onClick.AddListener(ArmiesPayingArmiesWiki);
        ArmiesBribingArmybtn.onClick.AddListener(ArmiesBribingArmyWiki);
        ArmiesSupplyingArmybtn.onClick.AddListener(ArmiesSupplyingArmyWiki);
        ArmiesLoyaltybtn.onClick.AddListener(ArmiesLoyaltyWiki);
        ArmiesQuickActionsbtn.onClick.AddListener(ArmiesQuickActionsWiki);
    }



    /// <summary>
    /// Public reset that hides every object in RightPanels and the topic detail view; it does not
    /// touch the page buttons or FullReport.
    /// </summary>
    public void SetPanelWiki()
    {
        foreach (var item in RightPanels)
        {
            item.SetActive(false);
        }
        WikiData.SetActive(false);
    }

    /// <summary>
    /// Shows the detail container, then sets the localized title and illustration directly. The
    /// body always goes through RapportADefiler, so long text is paged and the page buttons are
    /// hidden for short text.
    /// </summary>
    private void DisplayCheatWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikicheat_title", true);
        WikiIllustration.sprite = CheatSprite;
        RapportADefiler(I18n.DisplayText("wikicheat_content", true));
    }

    private void ShortCutsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikishortcuts_title", true);
        WikiIllustration.sprite = ShortCutSprite;
        RapportADefiler(I18n.DisplayText("wikishortcuts_content", true));
    }

    /// <summary>
    /// This topic pages its text like the others, so the page buttons match its own length.
    /// </summary>
    private void MapNavigationWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikiMapNavigation_title", true);
        WikiIllustration.sprite = wikiMapNavigationSprite;

        RapportADefiler(I18n.DisplayText("wikiMapNavigation_content", true));
    }

    private void ProvinceVitalityWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvinceVitality_title", true);
        WikiIllustration.sprite = ProvinceVitalitySprite;

        // The body is held in a local before paging, and the string returned by RapportADefiler is
        // not used.
        var txt = I18n.DisplayText("ProvinceVitality_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvinceTraditionWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvinceTradition_title", true);
        WikiIllustration.sprite = ProvinceTraditionSprite;
        var txt = I18n.DisplayText("ProvinceTradition_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvincialPoliciesWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvincialPolicies_title", true);
        WikiIllustration.sprite = ProvincialPoliciesSprite;

        var txt = I18n.DisplayText("ProvincialPolicies_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvincialRebelsAndBanditsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvincialRebelsAndBandits_title", true);
        WikiIllustration.sprite = ProvincialRebelsAndBanditsSprite;

        var txt = I18n.DisplayText("ProvincialRebelsAndBandits_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvincialDisastersWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvincialDisasters_title", true);
        WikiIllustration.sprite = ProvincialDisastersSprite;
        var txt = I18n.DisplayText("ProvincialDisasters_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvincialCorruptionWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvinceCorruption_title", true);
        WikiIllustration.sprite = ProvinceCorruptionSprite;
        var txt = I18n.DisplayText("ProvinceCorruption_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvincialSupplyWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvincialSupply_title", true);
        WikiIllustration.sprite = ProvincialSupplySprite;
        var txt = I18n.DisplayText("ProvincialSupply_content", true);

        RapportADefiler(txt); ;
    }

    private void ProvincialInfluenceWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ProvincialInfluence_title", true);
        WikiIllustration.sprite = ProvincialInfluenceSprite;
        var txt = I18n.DisplayText("ProvincialInfluence_content", true);

        RapportADefiler(txt); ;
    }

    private void CharacterTraitsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikiCharacterTraits_title", true);
        WikiIllustration.sprite = wikiCharacterTraitsSprite;
        var txt = I18n.DisplayText("wikiCharacterTraits_content", true);

        RapportADefiler(txt);
    }

    private void CharacterRolesWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikiCharacterRoles_title", true);
        WikiIllustration.sprite = wikiRoleTraitsSprite;
        var txt = I18n.DisplayText("wikiCharacterRoles_content", true);

        RapportADefiler(txt);
    }
    private void CharacterTitlesWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikiCharacterTitles_title", true);
        WikiIllustration.sprite = wikiCharacterTraitsSprite;
        var txt = I18n.DisplayText("wikiCharacterTitles_content", true);

        RapportADefiler(txt);
    }
    private void QIWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikiQI_title", true);
        WikiIllustration.sprite = wikiQISprite;
        var txt = I18n.DisplayText("wikiQI_content", true);

        RapportADefiler(txt);

    }

    private void FaceWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("wikiFace_title", true);
        WikiIllustration.sprite = wikiFaceSprite;
        RapportADefiler(I18n.DisplayText("wikiFace_content", true));
    }

    private void SupportersWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("Supporters_title", true);
        WikiIllustration.sprite = SupportersSprite;
        RapportADefiler(I18n.DisplayText("Supporters_content", true));
    }


    private void UprisingBasicsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("UprisingBasics_title", true);
        WikiIllustration.sprite = UprisingBasicsSprite;
        RapportADefiler(I18n.DisplayText("UprisingBasics_content", true));
    }

    private void UprisingStepsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("UprisingSteps_title", true);
        WikiIllustration.sprite = UprisingStepsSprite;
        RapportADefiler(I18n.DisplayText("UprisingSteps_content", true));
    }

    private void UprisingPoliceWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("UprisingPolice_title", true);
        WikiIllustration.sprite = UprisingPoliceSprite;
        RapportADefiler(I18n.DisplayText("UprisingPolice_content", true));
    }

    private void UprisingmobsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("Uprisingmobs_title", true);
        WikiIllustration.sprite = UprisingmobsSprite;
        RapportADefiler(I18n.DisplayText("Uprisingmobs_content", true));
    }

    private void UprisingconcessionsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("Uprisingconcessions_title", true);
        WikiIllustration.sprite = UprisingconcessionsSprite;
        RapportADefiler(I18n.DisplayText("Uprisingconcessions_content", true));
    }

    private void UprisingbribingWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("Uprisingbribing_title", true);
        WikiIllustration.sprite = UprisingbribingSprite;
        RapportADefiler(I18n.DisplayText("Uprisingbribing_content", true));
    }

    private void UprisingArmingWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("UprisingArming_title", true);
        WikiIllustration.sprite = UprisingArmingSprite;
        RapportADefiler(I18n.DisplayText("UprisingArming_content", true));
    }

    private void UprisingMovingUnitsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("UprisingMovingUnits_title", true);
        WikiIllustration.sprite = UprisingMovingUnitsSprite;
        RapportADefiler(I18n.DisplayText("UprisingMovingUnits_content", true));
    }

    private void AssociationsBasicsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("AssociationsBasics_title", true);
        WikiIllustration.sprite = AssociationsBasicsSprite;

        var txt = I18n.DisplayText("AssociationsBasics_content", true);

        RapportADefiler(txt);
    }
    private void  AssociationsVitalityWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("AssociationsVitality_title", true);
        WikiIllustration.sprite = AssociationsVitalitySprite;

        var txt = I18n.DisplayText("AssociationsVitality_content", true);

        RapportADefiler(txt);
    }

    private void AssociationsInfluenceWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("AssociationsInfluence_title", true);
        WikiIllustration.sprite = AssociationsInfluenceSprite;

        var txt = I18n.DisplayText("AssociationsInfluence_content", true);

        RapportADefiler(txt);
    }

    private void ArmiesCreateNewArmyWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesCreateNewArmy_title", true);
        WikiIllustration.sprite = ArmiesCreateNewArmySprite;
        RapportADefiler(I18n.DisplayText("ArmiesCreateNewArmy_content", true));


    }

    private void ArmiesEquipArmyWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesEquipArmy_title", true);
        WikiIllustration.sprite = ArmiesEquipArmySprite;

        var txt = I18n.DisplayText("ArmiesEquipArmy_content", true);

        RapportADefiler(txt);
    }

    private void ArmiesMovingArmiesWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesMovingArmies_title", true);
        WikiIllustration.sprite = ArmiesMovingArmiesSprite;

        var txt = I18n.DisplayText("ArmiesMovingArmies_content", true);

        RapportADefiler(txt);
    }

    private void ArmiesPayingArmiesWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesPayingArmies_title", true);
        WikiIllustration.sprite = ArmiesPayingArmiesSprite;
        RapportADefiler(I18n.DisplayText("ArmiesPayingArmies_content", true));


    }

    private void ArmiesBribingArmyWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesBribingArmy_title", true);
        WikiIllustration.sprite = ArmiesBribingArmySprite;
        RapportADefiler(I18n.DisplayText("ArmiesBribingArmy_content", true));


    }

    private void ArmiesSupplyingArmyWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesSupplyingArmy_title", true);
        WikiIllustration.sprite = ArmiesSupplyingArmySprite;
        RapportADefiler(I18n.DisplayText("ArmiesSupplyingArmy_content", true));


    }

    private void ArmiesLoyaltyWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesLoyalty_title", true);
        WikiIllustration.sprite = ArmiesLoyaltySprite;
        RapportADefiler(I18n.DisplayText("ArmiesLoyalty_content", true));


    }

    private void ArmiesQuickActionsWiki()
    {
        WikiData.SetActive(true);
        WikiDataTitle.text = I18n.DisplayText("ArmiesQuickActions_title", true);
        WikiIllustration.sprite = ArmiesQuickActionsSprite;

        var txt = I18n.DisplayText("ArmiesQuickActions_content", true);

        RapportADefiler(txt);


    }



    /// <summary>
    /// Category handler: hides every RightPanelsList object, then shows this category's panel.
    /// WikiData and its text stay as they were.
    /// </summary>
    private void CharacterWiki()
    {
        closeRightPanels();
        CharacterWikiPanel.SetActive(true);
    }

    private void UprisingWiki()
    {
        closeRightPanels();
        UprisingWikiPanel.SetActive(true);
    }

    private void AssociationsWiki()
    {
        closeRightPanels();
        AssociationsPanel.SetActive(true);
    }

    private void ProvincesWiki()
    {
        closeRightPanels();
        ProvincesPanel.SetActive(true);
    }

    private void ArmyWiki()
    {
        closeRightPanels();
        ArmyPanel.SetActive(true);
    }

    /// <summary>
    /// Deactivates every panel in RightPanelsList, including any already hidden; an empty list does
    /// nothing.
    /// </summary>
    private void closeRightPanels()
    {
        foreach (var panel in RightPanelsList)
        {
            panel.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the first page of a body text. Text of up to 800 characters is shown whole, and both
    /// page buttons are hidden. Longer text is saved in FullReport, the buttons are shown, and a
    /// first page of about 800 characters plus an ellipsis is displayed. The default argument is an
    /// empty string, which takes the short path; a null argument throws at the Length check. The
    /// input is returned unchanged.
    /// </summary>
    public string RapportADefiler(string rapport = "")
    {

        // Text of exactly 800 characters still counts as short, so it never gets page buttons.
        if (rapport.Length > 800)
        {
            FullReport = rapport;
            DefileTextUp.gameObject.SetActive(true);
            DefileTextDown.gameObject.SetActive(true);
           
            // Checks indices 785 to 799, the last fifteen characters of the first page; these are
            // in range because the text has more than 800 characters. If any of them is '<', the
            // page stops before index 784, ahead of that character. Example: 1000 characters with
            // '<' at index 790 display indices 0–783 plus "...".
            if(rapport.Substring(785, 15).Contains("<"))
            {
                WikiDataTexte.text = FullReport.Substring(0, 784) + "...";
            }
            else
            {
                // When there is no '<' near the end, 1000 characters display indices 0–799 plus
                // "...".
                WikiDataTexte.text = FullReport.Substring(0, 800) + "...";
            }

          
        }
        else
        {
            // Short text hides both page buttons. FullReport still holds the previous long text,
            // but DefileUp and DefileDown cannot be clicked while their buttons are inactive.
            DefileTextUp.gameObject.SetActive(false);
            DefileTextDown.gameObject.SetActive(false);
        

            WikiDataTexte.text = rapport;
        }

        // Callers in this class ignore this value.
        return rapport;
    }
    /// <summary>
    /// Steps one page back. Text over 1200 characters has three views: the opening page (indices
    /// 0–799), a middle page from index 790 to the end with an ellipsis, and a tail from index 1190
    /// onward. The current view is identified by comparing WikiDataTexte.text with those slices.
    /// </summary>
    private void DefileUp()
    {

        if (this.FullReport.Length > 1200)
        {
            // On the tail page, moves back to the middle page. Example: with 1500 characters the
            // tail shows indices 1190–1499, and Up then shows 790–1499 plus "...".
            if (WikiDataTexte.text == this.FullReport.Substring(1190))
            {
               
                // If indices 790 to 804 contain '>', the middle page starts at index 805.
                // DefileDown compares against the slice from index 790 only, so after this branch
                // the next Down shows the 790 slice rather than the tail.
                if (FullReport.Substring(790, 15).Contains(">"))
                {
                    WikiDataTexte.text = FullReport.Substring(805, FullReport.Length - 805) + "...";
                }
                else
                {
                    WikiDataTexte.text = FullReport.Substring(790, FullReport.Length - 790) + "...";
                }
                return;
            }

            // From the middle page, or any other text, Up returns to the opening 800 characters.
            // This ignores the 784-character cut that RapportADefiler may have used.
            WikiDataTexte.text = this.FullReport.Substring(0, 800) + "...";
            return;
        }

        // Text of 801 to 1200 characters has only two views, so Up always shows the opening page.
        WikiDataTexte.text = this.FullReport.Substring(0, 800) + "...";
    }
    /// <summary>
    /// Steps one page forward, using the same offsets as DefileUp. FullReport has more than 800
    /// characters whenever the buttons are visible, so a slice from index 790 is always in range.
    /// </summary>
    private void DefileDown()
    {
        if (this.FullReport.Length > 1200)
        {
            // On the middle page, moves on to the tail from index 1190, which is shown without an
            // ellipsis. Example: 1500 characters display indices 1190–1499.
            if (WikiDataTexte.text == this.FullReport.Substring(790, this.FullReport.Length - 790) + "...")
            {

                WikiDataTexte.text = this.FullReport.Substring(1190);
                return;
            }

            // From the opening page, or from the tail, Down shows the middle page, so pressing
            // Down on the tail goes back to the middle rather than staying put.
            WikiDataTexte.text = this.FullReport.Substring(790, this.FullReport.Length - 790) + "...";
            return;
        }
        else if(this.FullReport.Length <= 1200)
        {
            // The else-if condition always holds here, since the first branch took every longer
            // text. Example: 1000 characters display indices 790–999 with no ellipsis, and
            // repeated presses keep that same page.
            WikiDataTexte.text = this.FullReport.Substring(790);
            return;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
