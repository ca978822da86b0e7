/*
 * Runs the local player's character recruitment screen. It fills three lists of pick buttons:
 * available members of the player's own faction, characters personally bound to the player, and
 * characters ready to defect. It also shows a detail panel for the picked character and spends
 * Influence, Argent or Partisans to recruit or create characters. SetCharacterPool is the central
 * refresh that most actions end with; it also rebuilds both side pools and hides the detail panel.
 * Prices are computed by the calculate methods and cached in FacePrice and PartisansPrice between
 * the refresh that displays them and the click that spends them. The Create methods build a
 * character through InstantiatePj, give it a role, random extras and a faction-coloured look,
 * charge the cached supporter price, sync balances over Photon and copy the player's politics onto
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using Photon.Pun;
using Photon.Chat;
using UnityEngine.SceneManagement;

public class CharacterPoolManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance, assigned in Start. Any script that reads it before this
    /// component's Start has run gets null.
    /// </summary>
    public static CharacterPoolManager charpool;
    /// <summary>
    /// TexteCharacterPoolEmpty gets the localized "empty" message when the subfaction has no
    /// available member, and an empty string otherwise.
    /// </summary>
    public TextMeshProUGUI TexteCharacterPool, TexteCharacterPoolEmpty;
    public Image Drapeau;
    /// <summary>
    /// Slots reused for the visible page of available characters. SetCharacterPool indexes them
    /// from 0 to 14, so the list needs at least fifteen entries.
    /// </summary>
    public List< GameObject > ListBtnsPJ;
    /// <summary>
    /// FacePrice is the last price SetCharacterRightPanel computed for selectedpj (face, bound or
    /// traitor price, depending on its branch), and AddToSelectedChars spends exactly that value.
    /// PartisansPrice is the supporter cost cached by SetCharacterPool and deducted by every Create
    /// method.
    /// </summary>
    public int FacePrice, PartisansPrice;

    [Space(20)]
    [Header("Panel droite du personnage sélectionné")]
    public GameObject rightCharacterPanel;
    /// <summary>
    /// Character the detail panel describes and that AddToSelectedChars and DelegateToAI act on. It
    /// has to be assigned before SetCharacterRightPanel is called, because every line there
    /// dereferences it.
    /// </summary>
    public PnjManager selectedpj;
    public Image portrait;
    public TextMeshProUGUI TexteNomCharacter,TexteBioCharacter,TextePostes,TexteTraits;
    [Space(20)]
    public Button SelectBtn;
    /// <summary>
    /// Mirrors SelectBtn: every branch of SetCharacterRightPanel gives both buttons the same
    /// interactable state. No click handler is attached to it in this class.
    /// </summary>
    public Button FalseBtn;
    public UI_Infobulle infobulleBtn;
    /// <summary>
    /// Used to count selected characters per subfaction, for the delegate button and the tutorial
    /// tip, and to refresh the selected list after a recruitment.
    /// </summary>
    public SwitchPJ_Hub hub;

    [Space(20)]
    public GameObject Role1,Role2,Role3,Role4,Role5;
    public Sprite warlord,statesman,politicalworker,unionist,officer,generalissimo,diplomat,spy,gamgman,terrorist,police,gentry,theorist,bandit,peasantleader,playboy;

    [Space(20)]
    [Header("Create New Characters")]
    public Button btnCreatePoliceman, btnCreateSpy, btnCreateOfficer, btnCreateUnionist, btnCreatePoliticalWorker, btnCreateGentry, btnCreateStatesman, btnCreateDiplomat, btnCreateTerrorist, btnCreatePeasantLeader; 
    [Space(5)]
    public TextMeshProUGUI coutCreatePoliceman, coutCreateSpy, coutCreateOfficer, coutCreateUnionist, coutCreatePoliticalWorker, coutCreateGentry, coutCreateStatesman, coutCreateDiplomat, coutCreateTerrorist, coutCreatePeasantLeader; 
    [Space(5)]
    public UI_Infobulle infoCreatePoliceman, infoCreateSpy, infoCreateOfficer, infoCreateUnionist, infoCreatePoliticalWorker, infoCreateGentry, infoCreateStatesman, infoCreateDiplomat, infoCreateTerrorist, infoCreatePeasantLeader; 
    [Space(15)]
    public GameObject PrefabPJ, ParentPJs;

    [Space(15)]
    public Sprite BlueOfficerSprite, BlueOfficerSpriteMini, DarkOfficerSprite, DarkOfficerSpriteMini, RedOfficerSprite, RedOfficerSpriteMini, OfficerIcon;
    [Space(5)]
    public Sprite BlueHenchmanSprite, BlueHenchmanSpriteMini, DarkHenchmanSprite, DarkHenchmanSpriteMini, RedHenchmanSprite, RedHenchmanSpriteMini, HenchmanIcon;
    [Space(5)]
    public Sprite BlueGentrySprite, BlueGentrySpriteMini, DarkGentrySprite, DarkGentrySpriteMini, RedGentrySprite, RedGentrySpriteMini, GentryIcon;
    [Space(5)]
    public Sprite BluePolWorkSprite, BluePolWorkSpriteMini, DarkPolWorkSprite, DarkPolWorkSpriteMini, RedPolWorkSprite, RedPolWorkSpriteMini, PolWorkIcon;
    [Space(5)]
    public Sprite BluePoliticianSprite, BluePoliticianSpriteMini, DarkPoliticianSprite, DarkPoliticianSpriteMini, RedPoliticianSprite, RedPoliticianSpriteMini, PoliticianIcon;

    [Space(20)]
    [Header("Recruit from personal bounds")]
    public TextMeshProUGUI PersonalBoundsTitle;
    /// <summary>
    /// Shown by SetPersonalBoundsPool only when the player has at least one valid personal bound.
    /// </summary>
    public Button btnPersonalBounds;
    public Button btnInfoPersonalBounds;
    /// <summary>
    /// Same fifteen-slot requirement as ListBtnsPJ: SetPersonalBoundsPool writes up to index 14.
    /// </summary>
    public List< GameObject > ListBtnsPJBounds;
    public GameObject PersonalBoundspanel;

    [Space(20)]
    [Header("Recruit Ready to defect")]
    public TextMeshProUGUI TraitorsTitle;
    public Button btnTraitors;
    public Button btnInfoTraitors;
    /// <summary>
    /// Also filled up to index 14 by SetTraitorsPool.
    /// </summary>
    public List< GameObject > ListBtnsTraitors;
    public GameObject Traitorspanel;

    [Space(20)]
    public Button btnFactionPool;

    [Space(20)]
    [Header("Faire Défiler si plus de 15 personnages")]
    public Button DefileRight;
    public Button DefileLeft;
    /// <summary>
    /// Number of available characters skipped before the first filled slot. It moves in steps of 15
    /// and is reset to 0 whenever the list fits on one page.
    /// </summary>
    public int IndexCharList = 0;

    [Space(20)]
    public Button delegateToAIBtn;
    public Button delegateToAIYESBtn;
    public GameObject delegateToAIConfirmationPanel;

    /// <summary>
    /// Set once the AI-delegation tip has been shown, so AddToSelectedChars shows it at most once
    /// for this instance.
    /// </summary>
    public bool delegateAIaidhown = false;

    /// <summary>
    /// Only used by DelegateToAI, to refresh the character list of the province HQ panel when that
    /// panel is open.
    /// </summary>
    public DistrictHQManager provincehqmanager;

    /// <summary>
    /// Publishes the instance and wires each button to its handler. The pool is not built here, so
    /// the screen keeps its Inspector state until SetCharacterPool is called.
    /// </summary>
    void Start()
    {
        charpool = this;

        // The select click spends the cached FacePrice, so it relies on SetCharacterRightPanel
        // having run for the current selectedpj.
        SelectBtn.onClick.AddListener(AddToSelectedChars);

        btnCreatePoliceman.onClick.AddListener(CreatePoliceman);
        btnCreateSpy.onClick.AddListener(CreateSpy);
        btnCreateOfficer.onClick.AddListener(CreateOfficer);
        btnCreateUnionist.onClick.AddListener(CreateUnionist);
        btnCreatePoliticalWorker.onClick.AddListener(CreatePoliticalWorker);
        btnCreateGentry.onClick.AddListener(CreateGentry);
        btnCreateStatesman.onClick.AddListener(CreateStatesman);
        btnCreateDiplomat.onClick.AddListener(CreateDiplomat);
        btnCreateTerrorist.onClick.AddListener(CreateTerrorist);
        btnCreatePeasantLeader.onClick.AddListener(CreatePeasantLeader);

        // The personal-bound and traitor buttons each have an open handler and a separate info
        // handler that only shows the tutorial text.
        btnPersonalBounds.onClick.AddListener(OpenPersonalBoundsPanel);
        btnInfoPersonalBounds.onClick.AddListener(HeadOnPersonalBounds);

        btnTraitors.onClick.AddListener(OpenTraitorsPanel);
        btnInfoTraitors.onClick.AddListener(HeadOnTraitors);

        btnFactionPool.onClick.AddListener(BackToPool);

        DefileRight.onClick.AddListener(DefileToRight);
        DefileLeft.onClick.AddListener(DefileToLeft);

        // Delegation takes two clicks: this opens the confirmation panel, and the YES button does
        // the actual delegation.
        delegateToAIBtn.onClick.AddListener(OpenDelegatePanel);
        delegateToAIYESBtn.onClick.AddListener(DelegateToAI);
    }

    /// <summary>
    /// Rebuilds the whole recruitment screen from the current faction state. It shows the flag and
    /// a page of up to fifteen available members with their face price, and caches the supporter
    /// price. It sets each create button's visibility, cost and availability, refreshes both side
    /// pools and finally hides the detail panel. Callers run it after any change to money, members
    /// or paging.
    /// </summary>
    public void SetCharacterPool()
    {
        TexteCharacterPool.text = I18n.DisplayText("TexteCharacterPool");
        Drapeau.sprite = GameSetUp.setup.PJ.faction.Drapeau;
        // Every slot is hidden first, so slots left over from a longer previous list do not stay
        // visible.
        foreach(GameObject go in ListBtnsPJ)
        {
            go.SetActive(false);
        }
        if(GameSetUp.setup.PJ.faction.GetListAvailableFactionSubFationMembers(GameSetUp.setup.subFaction).Count <= 0)
        {
            TexteCharacterPoolEmpty.text = I18n.DisplayText("emptycharacterpool");
        }
        else
        {
            TexteCharacterPoolEmpty.text = "";
        }
        int i = 0;
        int j = 0;

        // More than 15 available members means more than one page. For example, 20 members show
        // both scroll arrows, while exactly 15 hide them.
        if(GameSetUp.setup.PJ.faction.GetListAvailableFactionSubFationMembers(GameSetUp.setup.subFaction).Count > 15)
        {
            DefileRight.gameObject.SetActive(true);
            DefileLeft.gameObject.SetActive(true);
        }
        else
        {
            DefileRight.gameObject.SetActive(false);
            DefileLeft.gameObject.SetActive(false);
            // Resetting the offset keeps a list that has shrunk to one page from staying scrolled
            // past its end.
            IndexCharList = 0;
        }

        // Paging walk over the available members. j counts members seen and i counts slots filled.
        // Members are skipped while j is below IndexCharList, and filling stops after slot 14.
        // Example: with IndexCharList 15 and 20 members, j goes from 0 to 14 without filling, then
        // members 16 to 20 fill slots 0 to 4.
        foreach(PnjManager pj in GameSetUp.setup.PJ.faction.GetListAvailableFactionSubFationMembers(GameSetUp.setup.subFaction))
        {
            // Once i reaches 15 neither counter moves again, so the rest of the list is walked
            // without effect.
            if(i <= 14)
            {
                if(j >= IndexCharList)
                {
                    ListBtnsPJ[i].SetActive(true);
                    PickAvailableCharacter pick = ListBtnsPJ[i].GetComponent<PickAvailableCharacter>();
                    pick.pj = pj;
                    pick.portrait.sprite = pj.miniPortrait;

                    // Not every slot prefab has the AI icon, so it is optional. When present, it
                    // marks characters already handed to the AI.
                    if(pick.iconeAi != null)
                    {
                        if(pj.AI_delegated)
                        {
                            pick.iconeAi.SetActive(true);
                        }
                        else
                        {
                            pick.iconeAi.SetActive(false);
                        }
                    }

                    // Shortname is preferred over nom when it is set and non-empty. A non-exiled
                    // character also gets its location's localized name on a second line. An
                    // exiled one shows the name alone, and the exiled label below marks it
                    // instead.
                    if(pj.Shortname != null && pj.Shortname != "")
                    {
                        if(!pj.Exiled)
                        {
                            pick.txtnom.text = I18n.DisplayText(pj.Shortname) + "\n(" + I18n.DisplayText(pj.Localisation.nom) + ")";
                        }
                        else
                        {
                            pick.txtnom.text = I18n.DisplayText(pj.Shortname);    
                        }
                    }
                    else
                    {
                        if(!pj.Exiled)
                        {
                            pick.txtnom.text = I18n.DisplayText(pj.nom) + "\n(" + I18n.DisplayText(pj.Localisation.nom) + ")";
                        }
                        else
                        {
                            pick.txtnom.text = I18n.DisplayText(pj.nom);
                        }
                    }

                    pick.iconFonction.sprite = pj.MainJobIcon;
                    // The cost shown is the face price this member would cost in Influence,
                    // computed with the same method that SetCharacterRightPanel uses when pricing
                    // a purchase.
                    pick.txtcost.text = calculateFacePrice(pj).ToString();

                    // txtexiled is optional on the slot prefab. It is shown with localized text
                    // only for exiled characters and hidden otherwise.
                    if(pick.txtexiled != null)
                        {
                            if(pj.Exiled)
                            {
                                pick.txtexiled.text = I18n.DisplayText("txtexiled");
                                pick.txtexiled.gameObject.SetActive(true);
                            }
                            else
                            {
                                pick.txtexiled.gameObject.SetActive(false);
                            }
                        }
                    
                    i ++;
                }
                j ++;
            }
        }

        // Cached here because the Create methods deduct PartisansPrice, not a freshly computed
        // price. A create click therefore pays the amount that the last refresh displayed.
        PartisansPrice = calculateSupporterPrice();

        // Each create block follows the same rule. The button appears only if the faction allows
        // that role, and its label shows the supporter price. It is disabled with
        // "maxCharactersreached" once the faction has 7 or more selected members, otherwise
        // disabled with "notenoughsupporters" when the price exceeds Partisans. Otherwise it is
        // enabled with a role-specific tooltip key.
        if(GameSetUp.setup.PJ.faction.createPolice)
        {
            btnCreatePoliceman.gameObject.SetActive(true);
            coutCreatePoliceman.text = calculateSupporterPrice().ToString();
            // This cap counts GetListSelectedFactionMembers across the whole faction, while the
            // select cap in SetCharacterRightPanel counts the player's subfaction members.
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreatePoliceman.interactable = false;
                infoCreatePoliceman.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                // The button is affordable at equality. For example, a price of 100 with exactly
                // 100 Partisans leaves it enabled.
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreatePoliceman.interactable = true;            
                    infoCreatePoliceman.InfobulleValue = "recruitPolice";
                }
                else
                {
                    btnCreatePoliceman.interactable = false;
                    infoCreatePoliceman.InfobulleValue = "notenoughsupporters";
                }
            }
            
        }
        else
        {
            btnCreatePoliceman.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createSpy)
        {
            btnCreateSpy.gameObject.SetActive(true);
            coutCreateSpy.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateSpy.interactable = false;
                infoCreateSpy.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateSpy.interactable = true;
                    infoCreateSpy.InfobulleValue = "recruitSpy";
                }
                else
                {
                    btnCreateSpy.interactable = false;
                    infoCreateSpy.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateSpy.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createOfficer)
        {
            btnCreateOfficer.gameObject.SetActive(true);
            coutCreateOfficer.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateOfficer.interactable = false;
                infoCreateOfficer.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateOfficer.interactable = true;            
                    infoCreateOfficer.InfobulleValue = "recruitOfficer";
                }
                else
                {
                    btnCreateOfficer.interactable = false;
                    infoCreateOfficer.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateOfficer.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createStatesman)
        {
            btnCreateStatesman.gameObject.SetActive(true);
            coutCreateStatesman.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateStatesman.interactable = false;
                infoCreateStatesman.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateStatesman.interactable = true;            
                    infoCreateStatesman.InfobulleValue = "recruitStatesman";
                }
                else
                {
                    btnCreateStatesman.interactable = false;
                    infoCreateStatesman.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateStatesman.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createDiplomat)
        {
            btnCreateDiplomat.gameObject.SetActive(true);
            coutCreateDiplomat.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateDiplomat.interactable = false;
                infoCreateDiplomat.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateDiplomat.interactable = true;            
                    infoCreateDiplomat.InfobulleValue = "recruitDiplomat";
                }
                else
                {
                    btnCreateDiplomat.interactable = false;
                    infoCreateDiplomat.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateDiplomat.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createTerrorist)
        {
            btnCreateTerrorist.gameObject.SetActive(true);
            coutCreateTerrorist.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateTerrorist.interactable = false;
                infoCreateTerrorist.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateTerrorist.interactable = true;            
                    infoCreateTerrorist.InfobulleValue = "recruitTerrorist";
                }
                else
                {
                    btnCreateTerrorist.interactable = false;
                    infoCreateTerrorist.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateTerrorist.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createGentry)
        {
            btnCreateGentry.gameObject.SetActive(true);
            coutCreateGentry.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateGentry.interactable = false;
                infoCreateGentry.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateGentry.interactable = true;            
                    infoCreateGentry.InfobulleValue = "recruitGentry";
                }
                else
                {
                    btnCreateGentry.interactable = false;
                    infoCreateGentry.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateGentry.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createUnionist)
        {
            btnCreateUnionist.gameObject.SetActive(true);
            coutCreateUnionist.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreateUnionist.interactable = false;
                infoCreateUnionist.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreateUnionist.interactable = true;            
                    infoCreateUnionist.InfobulleValue = "recruitUnionist";
                }
                else
                {
                    btnCreateUnionist.interactable = false;
                    infoCreateUnionist.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreateUnionist.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createPoliticalWorker)
        {
            btnCreatePoliticalWorker.gameObject.SetActive(true);
            coutCreatePoliticalWorker.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreatePoliticalWorker.interactable = false;
                infoCreatePoliticalWorker.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreatePoliticalWorker.interactable = true;            
                    infoCreatePoliticalWorker.InfobulleValue = "recruitPoliticalWorker";
                }
                else
                {
                    btnCreatePoliticalWorker.interactable = false;
                    infoCreatePoliticalWorker.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {Debug.Log("FALSE");
            btnCreatePoliticalWorker.gameObject.SetActive(false);
        }

        if(GameSetUp.setup.PJ.faction.createPeasantLeader)
        {
            btnCreatePeasantLeader.gameObject.SetActive(true);
            coutCreatePeasantLeader.text = calculateSupporterPrice().ToString();
            if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count >= 7)
            {
                btnCreatePeasantLeader.interactable = false;
                infoCreatePeasantLeader.InfobulleValue = "maxCharactersreached";
            }
            else
            {
                if(calculateSupporterPrice() <= GameSetUp.setup.PJ.Partisans)
                {
                    btnCreatePeasantLeader.interactable = true;            
                    infoCreatePeasantLeader.InfobulleValue = "recruitCreatePeasantLeader";
                }
                else
                {
                    btnCreatePeasantLeader.interactable = false;
                    infoCreatePeasantLeader.InfobulleValue = "notenoughsupporters";
                }
            }
        }
        else
        {
            btnCreatePeasantLeader.gameObject.SetActive(false);
        }

        // Hidden before the side pools are rebuilt, so it ends up visible only if
        // SetPersonalBoundsPool or SetTraitorsPool finds a non-empty list and shows it again.
        btnFactionPool.gameObject.SetActive(false);
        SetPersonalBoundsPool();
        SetTraitorsPool();

        
        // The detail panel is closed on every refresh, so any purchase or page change needs a new
        // pick, which recomputes FacePrice before another select click.
        rightCharacterPanel.SetActive(false);    
       
    }

    /// <summary>
    /// Fills the detail panel for selectedpj and works out which purchase applies, with its price
    /// and button state. Own-subfaction members are priced with the face price in Influence.
    /// Personal bounds, when that panel is open, use the bound price in Influence, and everyone
    /// else uses the traitor price in Argent. The chosen price is cached in FacePrice for
    /// AddToSelectedChars.
    /// </summary>
    public void SetCharacterRightPanel()
    {
        portrait.sprite = selectedpj.miniPortrait;
        TexteNomCharacter.text = I18n.DisplayText(selectedpj.nom);
        TexteBioCharacter.text = I18n.DisplayText(selectedpj.biographie);

        SetRoles();

        // Delegation is offered only for a non-delegated character of the current subfaction, and
        // only once the hub counts at least five selected characters from that subfaction.
        if(!selectedpj.AI_delegated && selectedpj.subfaction == GameSetUp.setup.subFaction && hub.CountSelectedCharactersFromSubFaction(GameSetUp.setup.subFaction) >= 5)
        {
            delegateToAIBtn.gameObject.SetActive(true);
        }
        else
        {
            delegateToAIBtn.gameObject.SetActive(false);
        }

        // Jobs are appended as "name, " and the last two characters are then removed. For example,
        // two titles A and B become "label A, B, " and are trimmed to "label A, B". An empty list
        // shows the localized "none" instead.
        TextePostes.text =  I18n.DisplayText("jobsandtitles") + " ";
        if(selectedpj.TitlesAndJobs.Count == 0)
        {
            TextePostes.text += I18n.DisplayText("none");
        }
        else
        {
            foreach (string title in selectedpj.TitlesAndJobs)
            {
                TextePostes.text += I18n.DisplayText(title) + ", ";
            }
            TextePostes.text = TextePostes.text.Substring(0, TextePostes.text.Length - 2);    
        }

        TexteTraits.text = selectedpj.GetListTraits();
        // GetListTraits is treated as ending with a two-character separator, which is cut off when
        // the text is not empty. An empty trait list skips the Substring, which would otherwise
        // get a negative length.
        if(TexteTraits.text.Length > 0)
        {
            TexteTraits.text = TexteTraits.text.Substring(0, TexteTraits.text.Length - 2);
        }
        TexteTraits.text = I18n.DisplayText("traits") + " "  + TexteTraits.text;

        // Branch choice. A member of the player's subfaction is recruited from the pool. Otherwise
        // the bound price applies only while the personal-bounds panel is open and the character
        // really is a personal bound. Everything else, including picks from the traitors panel,
        // falls to the traitor price.
        if(selectedpj.subfaction == GameSetUp.setup.PJ.subfaction)
        {
            FacePrice = calculateFacePrice(selectedpj);
            // Hard cap: with 7 or more members of the player's subfaction, selection is blocked
            // whatever the Influence.
            if(GameSetUp.setup.PJ.faction.GetListSubFactionFactionMembers(GameSetUp.setup.PJ.subfaction).Count >= 7)
            {
                SelectBtn.interactable = false;
                FalseBtn.interactable = false;
                infobulleBtn.InfobulleValue = "Maxselectablecharactersreached";
            }
            else
            {
                if(FacePrice <= GameSetUp.setup.PJ.Influence)
                {
                    SelectBtn.interactable = true;
                    FalseBtn.interactable = true;
                    infobulleBtn.InfobulleValue = "AddToPlayingCharacter";
                }
                else
                {
                    SelectBtn.interactable = false;
                    FalseBtn.interactable = false;
                    infobulleBtn.InfobulleValue = "NotenoughFace";
                }
            }
        }
        else if (PersonalBoundspanel.activeInHierarchy && GameSetUp.setup.PJ.TestIfPersonalBound(selectedpj))
        {
            // The bound price is paid in Influence, like the face price, but is computed from
            // loyalty, relations and the other faction's strength.
            FacePrice = calculateBoundPrice(selectedpj);
            if(FacePrice <= GameSetUp.setup.PJ.Influence)
            {
                SelectBtn.interactable = true;
                FalseBtn.interactable = true;
                infobulleBtn.InfobulleValue = "AddToReservePool";
            }
            else
            {
                SelectBtn.interactable = false;
                FalseBtn.interactable = false;
                infobulleBtn.InfobulleValue = "NotenoughFace";
            }
        }
        else
        {
            // Traitors are bought with Argent rather than Influence, matching the case-c deduction
            // in AddToSelectedChars.
            FacePrice = calculateTraitorPrice(selectedpj);
            if(FacePrice <= GameSetUp.setup.PJ.Argent)
            {
                SelectBtn.interactable = true;
                FalseBtn.interactable = true;
                infobulleBtn.InfobulleValue = "AddToReservePool";
            }
            else
            {
                SelectBtn.interactable = false;
                FalseBtn.interactable = false;
                infobulleBtn.InfobulleValue = "NotenoughDinero";
            }
        }

        rightCharacterPanel.SetActive(true);
    }

    /// <summary>
    /// Collects the selected character's role flags in a fixed order (warlord, politicalworker,
    /// unionist, officer and so on through playboy), each with its sprite and tooltip key. The
    /// first five are shown in Role1 to Role5. Example: officer, spy and police set give officer in
    /// Role1, spy in Role2 and police in Role3, with Role4 and Role5 hidden. A sixth or later role
    /// gets no slot.
    /// </summary>
    void SetRoles()
    {
        List<Sprite> spritelist = new List<Sprite>();
        List<string> stringlist = new List<string>();

        if(selectedpj.warlord)
        { spritelist.Add(warlord); stringlist.Add("warlordrole"); }

        if(selectedpj.politicalworker)
        { spritelist.Add(politicalworker); stringlist.Add("politicalworkerrole"); }

        if(selectedpj.unionist)
        { spritelist.Add(unionist); stringlist.Add("unionistrole"); }

        if(selectedpj.officer)
        { spritelist.Add(officer); stringlist.Add("officerrole"); }

        if(selectedpj.generalissimo)
        { spritelist.Add(generalissimo); stringlist.Add("generalissimorole"); }

        if(selectedpj.diplomat)
        { spritelist.Add(diplomat); stringlist.Add("diplomatrole"); }

        if(selectedpj.spy)
        { spritelist.Add(spy); stringlist.Add("spyrole"); }

        if(selectedpj.gamgman)
        { spritelist.Add(gamgman); stringlist.Add("gamgmanrole"); }

        if(selectedpj.terrorist)
        { spritelist.Add(terrorist); stringlist.Add("terroristrole"); }

        if(selectedpj.statesman)
        { spritelist.Add(statesman); stringlist.Add("statesmanrole"); }

        if(selectedpj.police)
        { spritelist.Add(police); stringlist.Add("policerole"); }

        if(selectedpj.gentry)
        { spritelist.Add(gentry); stringlist.Add("gentryrole"); }

        if(selectedpj.theorist)
        { spritelist.Add(theorist); stringlist.Add("theoristrole"); }

        if(selectedpj.bandit)
        { spritelist.Add(bandit); stringlist.Add("banditrole"); }

        if(selectedpj.peasantleader)
        { spritelist.Add(peasantleader); stringlist.Add("peasantleaderrole"); }

        if(selectedpj.playboy)
        { spritelist.Add(playboy); stringlist.Add("playboyrole"); }

        // All slots are hidden first, so a character with fewer roles than the previous one leaves
        // no stale icons.
        Role1.SetActive(false);
        Role2.SetActive(false);
        Role3.SetActive(false);
        Role4.SetActive(false);
        Role5.SetActive(false);

        if(spritelist.Count > 0)
        {
            Role1.SetActive(true);
            Role1.GetComponent<Image>().sprite = spritelist[0];
            Role1.GetComponent<UI_Infobulle>().InfobulleValue = stringlist[0];
        }
        if(spritelist.Count > 1)
        {
            Role2.SetActive(true);
            Role2.GetComponent<Image>().sprite = spritelist[1];
            Role2.GetComponent<UI_Infobulle>().InfobulleValue = stringlist[1];
        }
        if(spritelist.Count > 2)
        {
            Role3.SetActive(true);
            Role3.GetComponent<Image>().sprite = spritelist[2];
            Role3.GetComponent<UI_Infobulle>().InfobulleValue = stringlist[2];
        }
        if(spritelist.Count > 3)
        {
            Role4.SetActive(true);
            Role4.GetComponent<Image>().sprite = spritelist[3];
            Role4.GetComponent<UI_Infobulle>().InfobulleValue = stringlist[3];
        }
        if(spritelist.Count > 4)
        {
            Role5.SetActive(true);
            Role5.GetComponent<Image>().sprite = spritelist[4];
            Role5.GetComponent<UI_Infobulle>().InfobulleValue = stringlist[4];
        }

    }

    /// <summary>
    /// Influence cost to bring an own-faction member into play. The base comes from how many
    /// members of the player's subfaction pj's faction already has, and trait adjustments follow.
    /// The result is floored to 25, doubled for AI-delegated characters, and zeroed when the
    /// player's subfaction has no selected member yet, so the first pick is free.
    /// </summary>
    public int calculateFacePrice(PnjManager pj)
    {
        int prix = 0;
        int size = pj.faction.GetListSubFactionFactionMembers(GameSetUp.setup.PJ.subfaction).Count;
        // Tiered base: size 0 costs 0, 1 costs 25, 2 costs 100, 3 costs 150, 4 costs 300, 5 costs
        // 375, 6 costs 600 and 7 costs 700. The per-member rate rises with each tier, so every
        // extra member makes the next one noticeably dearer.
        if(size <= 1)
        {
            prix = size * 25;
        }
        else if(size <= 3)
        {
            prix = size * 50;
        }
        else if(size <= 5)
        {
            prix = size * 75;
        }
        else
        {
            prix = size * 100;
        }

        // Worked example: size 3 gives 150. Endurant adds 100 for 250. Three roles exceed two, so
        // 3×25 adds 75 for 325. A main character subtracts 50, leaving 275.
        if(pj.endurant) { prix += 100; }
        if(pj.maladif) { prix -= 25; }

        if(pj.partimer) { prix -= 25; }
        // The role surcharge applies only above two roles and then counts every role. Two roles
        // add nothing, three add 75.
        if(pj.CountRoles() > 2) { prix += pj.CountRoles() * 25; }

        if(pj.MainCharacter) {prix -= 50;}
        if(pj.LegendaryCharacter) {prix -= 100;}

        // Exiled characters carry a flat surcharge of 200 on top of everything else.
        if(pj.Exiled) {prix += 200;}

        // The floor runs before the delegation doubling. Example: size 0 with maladif gives −25,
        // which is floored to 25, then becomes 50 if delegated.
        if(prix <= 0)
        {
            prix = 25;
        }

        if(pj.AI_delegated)
        {
            prix *= 2;
        }

        // Overrides all the above: with no selected member in the player's subfaction, the price
        // is 0.
        if(GameSetUp.setup.PJ.faction.GetListSelectedPlayerSubFactionMembers().Count <= 0)
        {
            prix = 0;
        }
        return prix;
    }

    /// <summary>
    /// Supporter cost shared by all create buttons: 25 per member of the player's subfaction, at
    /// least 25. For example, 4 members cost 100. It is 0 only when the faction has neither
    /// selected nor valid members.
    /// </summary>
    public int calculateSupporterPrice()
    {
        int prix = 0;
        prix += GameSetUp.setup.PJ.faction.GetListSubFactionFactionMembers(GameSetUp.setup.PJ.subfaction).Count * 25;

        if(prix <= 0)
        {
            prix = 25;
        }

        if(GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers().Count <= 0)
        {
            if(GameSetUp.setup.PJ.faction.GetValidListFactionMembers().Count <= 0)
            {
                prix = 0;
            }
        }
        return prix;
    }

    /// <summary>
    /// Influence cost to win over a personally bound character from another faction. It starts at
    /// 100 plus pj's Loyaute, minus the player's relation value with pj when one is recorded.
    /// Surcharges follow for a stronger rival faction and for the armies and districts pj holds,
    /// then an opportunist discount and a leader multiplier. The result is clamped to at least 50,
    /// and anything above 10000 is replaced by 9999.
    /// </summary>
    public int calculateBoundPrice(PnjManager pj)
    {
        int prix = 100;

        prix += pj.Loyaute;

        // Without an entry in relationsPJ nothing is subtracted. A positive relation lowers the
        // price and a negative one raises it.
        if(GameSetUp.setup.PJ.relationsPJ.ContainsKey(pj))
        {
            prix -= GameSetUp.setup.PJ.relationsPJ[pj];
        }

        int armies = pj.GetListArmies().Count;
        int provinces = pj.GetListDistricts().Count;
        int playerFacMP = GameSetUp.setup.PJ.faction.CountFactionManpower();
        int pjfacMP = pj.faction.CountFactionManpower();

        // The three manpower thresholds add up. If pj's faction has more than five times the
        // player's manpower, all three apply for +650; between two and five times gives +150;
        // merely more gives +50.
        if(playerFacMP < pjfacMP)
        {
            prix += 50;
        }
        if(playerFacMP*2 < pjfacMP)
        {
            prix += 100;
        }
        if(playerFacMP*5 < pjfacMP)
        {
            prix += 500;
        }
        int playerFacProv = GameSetUp.setup.PJ.faction.CountFactionDistricts();
        int pjFacProv = pj.faction.CountFactionDistricts();

        // The same cumulative +50, +100 and +500 ladder applies to district counts.
        if(playerFacProv < pjFacProv)
        {
            prix += 50;
        }
        if(playerFacProv*2 < pjFacProv)
        {
            prix += 100;
        }
        if(playerFacProv*5 < pjFacProv)
        {
            prix += 500;
        }

        // Worked example: Loyaute 40 and relation 20 give 120. Rival manpower 250 against the
        // player's 100 adds 150, for 270. Equal districts add nothing. 2 armies add 100 and 3
        // districts add 75, for 445. If pj leads its subfaction the result is ×3, or 1335.
        prix += armies * 50;
        prix += provinces * 25;

        if(pj.opportunistic) { prix -= 100; }

        // The leader multiplier comes after the opportunist discount, so the discount is tripled
        // along with everything else.
        if(pj.faction.GetSubFactionLeader(pj.subfaction) == pj) { prix *= 3; }

        if(prix < 50)
        {
            prix = 50;
        }
        if(prix > 10000)
        {
            prix = 9999;
        }
        return prix;
    }

    /// <summary>
    /// Argent cost to buy a character ready to defect. It follows the same ladder as
    /// calculateBoundPrice, without the Loyaute term. Being the subfaction leader multiplies by 5,
    /// and a character loyal to its own faction multiplies by a further 3, so a loyal leader costs
    /// 15 times the pre-multiplier sum. The same 50 to 9999 clamp applies.
    /// </summary>
    public int calculateTraitorPrice(PnjManager pj)
    {
        int prix = 100;

        if(GameSetUp.setup.PJ.relationsPJ.ContainsKey(pj))
        {
            prix -= GameSetUp.setup.PJ.relationsPJ[pj];
        }

        int armies = pj.GetListArmies().Count;
        int provinces = pj.GetListDistricts().Count;
        int playerFacMP = GameSetUp.setup.PJ.faction.CountFactionManpower();
        int pjfacMP = pj.faction.CountFactionManpower();

        if(playerFacMP < pjfacMP)
        {
            prix += 50;
        }
        if(playerFacMP*2 < pjfacMP)
        {
            prix += 100;
        }
        if(playerFacMP*5 < pjfacMP)
        {
            prix += 500;
        }
        int playerFacProv = GameSetUp.setup.PJ.faction.CountFactionDistricts();
        int pjFacProv = pj.faction.CountFactionDistricts();

        if(playerFacProv < pjFacProv)
        {
            prix += 50;
        }
        if(playerFacProv*2 < pjFacProv)
        {
            prix += 100;
        }
        if(playerFacProv*5 < pjFacProv)
        {
            prix += 500;
        }

        prix += armies * 50;
        prix += provinces * 25;

        if(pj.opportunistic) { prix -= 100; }

        if(pj.faction.GetSubFactionLeader(pj.subfaction) == pj) { prix *= 5; }

        // Applies only when loyaltofaction is pj's current faction; loyalty pointing elsewhere
        // leaves the price unchanged.
        if(pj.loyaltofaction == pj.faction) { prix *= 3; }

        if(prix < 50)
        {
            prix = 50;
        }
        if(prix > 10000)
        {
            prix = 9999;
        }
        return prix;
    }

    /// <summary>
    /// Recruits selectedpj through the same three cases SetCharacterRightPanel priced: own
    /// subfaction for Influence, personal bound for Influence, or otherwise a traitor for Argent.
    /// Each case spends the cached FacePrice, so a panel refresh must come between picking and
    /// clicking. Every case ends by rebuilding the pool and the hub list. After that come a
    /// one-time tutorial tip and the Photon sync of both balances.
    /// </summary>
    public void AddToSelectedChars()
    {
        // A recruited character is always taken back under player control, even if it had been
        // delegated to the AI.
        selectedpj.AI_delegated = false;
        // A character standing in a non-playable location is moved to the player's location so
        // that it is placed somewhere usable.
        if(selectedpj.Localisation.playable == false)
        {
            selectedpj.Localisation = GameSetUp.setup.PJ.Localisation;
        }

        // Own-subfaction members are only marked as in play (not available, not out of play, not
        // exiled). They do not change side.
        if(selectedpj.subfaction == GameSetUp.setup.PJ.subfaction)
        {
            Debug.Log("case a");
            GameSetUp.setup.PJ.Influence -= FacePrice;
            selectedpj.Available = false;
            selectedpj.HorsJeu = false;
            selectedpj.Exiled = false;
            selectedpj.UpdateAvailability();
            SetCharacterPool();
            hub.RefreshList();
        }
        else if(PersonalBoundspanel.activeInHierarchy && GameSetUp.setup.PJ.TestIfPersonalBound(selectedpj))
        {
            Debug.Log("case b");
            // The subfaction is reassigned before SwitchSide, and the Influence is deducted before
            // it as well. The bound-panel check here must match the one in SetCharacterRightPanel,
            // or the wrong currency would be charged.
            selectedpj.subfaction = GameSetUp.setup.PJ.subfaction;
            GameSetUp.setup.PJ.Influence -= FacePrice;
            
            Debug.LogError("SwitchSide AddToSelectedChars" + selectedpj + " par " + GameSetUp.setup.PJ);
            selectedpj.SwitchSide(GameSetUp.setup.PJ);
            selectedpj.UpdateAvailability();
            PersonalBoundspanel.SetActive(false);
            SetCharacterPool();
            hub.RefreshList();
        }
        else
        {
            Debug.Log("case c");
            selectedpj.subfaction = GameSetUp.setup.PJ.subfaction;
            // Traitors are paid in Argent, matching the traitor branch that computed FacePrice.
            GameSetUp.setup.PJ.Argent -= FacePrice;
            Debug.LogError("SwitchSide AddToSelectedChars case C" + selectedpj + " par " + GameSetUp.setup.PJ);
            selectedpj.SwitchSide(GameSetUp.setup.PJ);
            selectedpj.UpdateAvailability();
            PersonalBoundspanel.SetActive(false);
            SetCharacterPool();
            hub.RefreshList();
        }

        // The AI-delegation tip appears once, and only after the hub counts at least four selected
        // characters, one fewer than the five SetCharacterRightPanel needs before it shows the
        // delegate button.
        if(GameSetUp.setup.headOnTips && !delegateAIaidhown && hub.CountSelectedCharactersFromSubFaction(GameSetUp.setup.subFaction) >= 4)
        {
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("UnlockAidelegateheadontitle");
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("UnlockAidelegateheadondescription");

            delegateAIaidhown = true;
        }

        // Both balances are pushed to the other clients even though each case changed only one of
        // them.
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetInfluencePJ",RpcTarget.Others,GameSetUp.setup.PJ.Influence);
            GameSetUp.setup.PJ.photonView.RPC("SetArgentPJ",RpcTarget.Others,GameSetUp.setup.PJ.Argent);
        }
    }

    /// <summary>
    /// Creates a police character for the player's faction in its home province and the player's
    /// location. It also draws one random extra trait or role, charges the cached supporter price
    /// and refreshes the screens. Set*Look runs only after faction is assigned, because the look is
    /// chosen from the faction.
    /// </summary>
    public void CreatePoliceman()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.police = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioPolice";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = police;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetOfficerLook(pj);

        // Integer Random.Range excludes its upper bound, so this draws 1 to 7 and every draw hits
        // exactly one case. Each extra has a one-in-seven chance.
        switch(Random.Range(1,8))
        {
            case 1 :
            pj.joueur = true;
            break;

            case 2 :
            pj.fourbe = true;
            break;

            case 3 :
            pj.opiomane = true;
            break;

            case 4 :
            pj.pragmatique = true;
            break;

            case 5 :
            pj.gamgman = true;
            break;

            case 6 :
            pj.officer = true;
            break;

            case 7 :
            pj.terrorist = true;
            break;
        }

        // Supporters are deducted at the cached price the button showed, before the pool is
        // rebuilt, so the create buttons' affordability is computed from the balance after payment.
        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        // Only the Partisans balance changes in a creation, so only it is synced.
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        // Politics are copied after the lists are refreshed; AlignPolitic also reassigns
        // subfaction to the player's.
        AlignPolitic(pj);
    }

    /// <summary>
    /// Spy creation uses the henchman look. It draws one of nine extras, then rolls separately for
    /// the terrorist role, which can stack with any of them.
    /// </summary>
    public void CreateSpy()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.spy = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioSpy";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = spy;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetHenchamLook(pj);

        // Draws 1 to 9, covering all nine cases.
        switch(Random.Range(1,10))
        {
            case 1 :
            pj.fade = true;
            break;

            case 2 :
            pj.fourbe = true;
            break;

            case 3 :
            pj.sangFroid = true;
            break;

            case 4 :
            pj.paranoiaque = true;
            break;

            case 5 :
            pj.gamgman = true;
            break;

            case 6 :
            pj.police = true;
            break;

            case 7 :
            pj.bandit = true;
            break;

            case 8 :
            pj.officer = true;
            break;

            case 9 :
            pj.diplomat = true;
            break;
        }
        // Draws 1 to 9, and values 1 to 3 pass: a one-in-three chance.
        if(Random.Range(1,10) <= 3)
        {
            pj.terrorist = true;
        }

        // Spies of a faction with mysticalRebelsFaction set always get both the gamgman and
        // peasantleader roles, on top of whatever the random draws gave.
        if(GameSetUp.setup.PJ.faction.mysticalRebelsFaction)
        {
            pj.gamgman = true;
            pj.peasantleader = true;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }

        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Officer creation makes three independent draws from 1 to 9. i picks one trait or role. j and
    /// k decide extra roles and vices, and those depend on whether the player's faction is GMD,
    /// Communists or another faction.
    /// </summary>
    public void CreateOfficer()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.officer = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioOfficer";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = officer;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetOfficerLook(pj);

        int i = Random.Range(1,10);
        int j = Random.Range(1,10);
        int k = Random.Range(1,10);
        switch(i)
        {
            case 1 :
            pj.idealiste = true;
            break;

            case 2 :
            pj.pragmatique = true;
            break;

            case 3 :
            pj.sangFroid = true;
            break;

            case 4 :
            pj.charismatique = true;
            break;

            case 5 :
            pj.flamboyant = true;
            break;

            case 6 :
            pj.stratege = true;
            break;

            case 7 :
            pj.police = true;
            break;

            case 8 :
            pj.ambitious = true;
            break;

            case 9:
            pj.opportunistic = true;
            break;
        }

        // GMD and Communist officers only roll j for a political worker role, a three-in-nine
        // chance. They keep their Loyaute and never get the warlord, bandit or vice rolls.
        if(GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GMD)
        {
            if(j <= 3)
            {
                pj.politicalworker = true;
            }
        }
        else if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.Communists)
        {
            if(j <= 3)
            {
                pj.politicalworker = true;
            }
        }
        else
        {
            // The ranges overlap on purpose in effect. j=5 gives both warlord and bandit, and k=7
            // gives both joueur and opiomane. Example: j=5 and k=7 produce all four. j=9 and k=1
            // produce none.
            if(j <= 5)
            {
                pj.warlord = true;
            }
            if(j >= 5 && j <= 7)
            {
                pj.bandit = true;
            }
            if(k >= 7)
            {
                pj.joueur = true;
            }
            if(k <= 7 && k >= 4)
            {
                pj.opiomane = true;
            }
            // Only officers of other factions get a fixed Loyaute of 50.
            pj.Loyaute = 50;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Same creation as CreateOfficer, including the supporter charge and the refreshes, but it
    /// hands the new character back to the caller.
    /// </summary>
    public PnjManager CreateOfficerWithReturnedValue()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.officer = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioOfficer";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = officer;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetOfficerLook(pj);

        int i = Random.Range(1,10);
        int j = Random.Range(1,10);
        int k = Random.Range(1,10);
        switch(i)
        {
            case 1 :
            pj.idealiste = true;
            break;

            case 2 :
            pj.pragmatique = true;
            break;

            case 3 :
            pj.sangFroid = true;
            break;

            case 4 :
            pj.charismatique = true;
            break;

            case 5 :
            pj.flamboyant = true;
            break;

            case 6 :
            pj.stratege = true;
            break;

            case 7 :
            pj.police = true;
            break;

            case 8 :
            pj.ambitious = true;
            break;

            case 9:
            pj.opportunistic = true;
            break;
        }

        if(GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GMD)
        {
            if(j <= 3)
            {
                pj.politicalworker = true;
            }
        }
        else if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.Communists)
        {
            if(j <= 3)
            {
                pj.politicalworker = true;
            }
        }
        else
        {
            if(j <= 5)
            {
                pj.warlord = true;
            }
            if(j >= 5 && j <= 7)
            {
                pj.bandit = true;
            }
            if(k >= 7)
            {
                pj.joueur = true;
            }
            if(k <= 7 && k >= 4)
            {
                pj.opiomane = true;
            }
            pj.Loyaute = 50;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
        return pj;
    }

    /// <summary>
    /// Unionist creation gives the character a starting Partisans of 5, uses the henchman look and
    /// draws one of nine extras from 1 to 9.
    /// </summary>
    public void CreateUnionist()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.unionist = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioUnionist";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = unionist;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        pj.Partisans = 5;
        SetHenchamLook(pj);

        switch(Random.Range(1,10))
        {
            case 1 :
            pj.idealiste = true;
            break;

            case 2 :
            pj.pragmatique = true;
            break;

            case 3 :
            pj.sangFroid = true;
            break;

            case 4 :
            pj.charismatique = true;
            break;

            case 5 :
            pj.flamboyant = true;
            break;

            case 6 :
            pj.gamgman = true;
            break;

            case 7 :
            pj.theorist = true;
            break;

            case 8 :
            pj.politicalworker = true;
            break;

            case 9 :
            pj.terrorist = true;
            break;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
    
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Political worker creation also starts the character at 5 Partisans. It uses its own
    /// political-worker look and draws one of eight extras.
    /// </summary>
    public void CreatePoliticalWorker()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.politicalworker = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioPoliticalWorker";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = politicalworker;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        pj.Partisans = 5;
        SetPolWorkLook(pj);

        // Draws 1 to 8, one chance in eight for each case.
        switch(Random.Range(1,9))
        {
            case 1 :
            pj.idealiste = true;
            break;

            case 2 :
            pj.empathique = true;
            break;

            case 3 :
            pj.sangFroid = true;
            break;

            case 4 :
            pj.charismatique = true;
            break;

            case 5 :
            pj.unionist = true;
            break;

            case 6 :
            pj.officer = true;
            break;

            case 7 :
            pj.theorist = true;
            break;

            case 8 :
            pj.spy = true;
            break;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Gentry creation starts the character with 25 Argent and draws one of ten extras from 1 to
    /// 10. The mystical-rebels faction adds gamgman and peasantleader, as for spies.
    /// </summary>
    public void CreateGentry()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.gentry = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioGentry";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = gentry;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        pj.Argent = 25;
        SetGentryLook(pj);

        // The upper bound 11 is exclusive, so 1 to 10 are drawn and every case is reachable.
        switch(Random.Range(1,11))
        {
            case 1 :
            pj.pragmatique = true;
            break;

            case 2 :
            pj.joueur = true;
            break;

            case 3 :
            pj.opiomane = true;
            break;

            case 4 :
            pj.fourbe = true;
            break;

            case 5 :
            pj.riche = true;
            break;

            case 6 :
            pj.opportunistic = true;
            break;

            case 7 :
            pj.partimer = true;
            break;

            case 8 :
            pj.statesman = true;
            break;

            case 9 :
            pj.diplomat = true;
            break;

            case 10 :
            pj.gamgman = true;
            break;
        }

        if(GameSetUp.setup.PJ.faction.mysticalRebelsFaction)
        {
            pj.gamgman = true;
            pj.peasantleader = true;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }

        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Statesman creation uses the politician look and draws one of nine extras.
    /// </summary>
    public void CreateStatesman()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.statesman = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioStatesman";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = statesman;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetPoliticianLook(pj);

        switch(Random.Range(1,10))
        {
            case 1 :
            pj.pragmatique = true;
            break;

            case 2 :
            pj.joueur = true;
            break;

            case 3 :
            pj.charismatique = true;
            break;

            case 4 :
            pj.fourbe = true;
            break;

            case 5 :
            pj.ambitious = true;
            break;

            case 6 :
            pj.opportunistic = true;
            break;

            case 7 :
            pj.diplomat = true;
            break;

            case 8 :
            pj.gentry = true;
            break;

            case 9 :
            pj.theorist = true;
            break;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Diplomat creation shares the politician look. The drawn value is logged before the switch.
    /// </summary>
    public void CreateDiplomat()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.diplomat = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioDiplomat";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = diplomat;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetPoliticianLook(pj);

        int k = Random.Range(1,10);
        Debug.Log("RANDOM " + k);
        switch(k)
        {
            case 1 :
            pj.pragmatique = true;
            break;

            case 2 :
            pj.indechiffrable = true;
            break;

            case 3 :
            pj.empathique = true;
            break;

            case 4 :
            pj.fourbe = true;
            break;

            case 5 :
            pj.sociable = true;
            break;

            case 6 :
            pj.spy = true;
            break;

            case 7 :
            pj.statesman = true;
            break;

            case 8 :
            pj.gentry = true;
            break;

            case 9 :
            pj.theorist = true;
            break;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Terrorist creation draws 1 to 6, one chance in six for each extra.
    /// </summary>
    public void CreateTerrorist()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.terrorist = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioTerrorist";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = terrorist;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetHenchamLook(pj);

        int k = Random.Range(1,7);
        Debug.Log("RANDOM " + k);
        switch(k)
        {
            case 1 :
            pj.sangFroid = true;
            break;

            case 2 :
            pj.indechiffrable = true;
            break;

            case 3 :
            pj.paranoiaque = true;
            break;

            case 4 :
            pj.flamboyant = true;
            break;

            case 5 :
            pj.spy = true;
            break;

            case 6 :
            pj.gamgman = true;
            break;
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Peasant leader creation. Unlike the other creations, the province comes from the player
    /// character rather than the faction's home province. A mystical-rebels faction also gets
    /// gamgman, gentry and a camp-commander job.
    /// </summary>
    public void CreatePeasantLeader()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.peasantleader = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.province;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioPeasantLeader";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = peasantleader;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetHenchamLook(pj);

        int k = Random.Range(1,7);
        Debug.Log("RANDOM " + k);
        switch(k)
        {
            case 1 :
            pj.politicalworker = true;
            break;

            case 2 :
            pj.gamgman = true;
            break;

            case 3 :
            pj.pragmatique = true;
            break;

            case 4 :
            pj.bandit = true;
            break;

            case 5 :
            pj.charismatique = true;
            break;

            case 6 :
            pj.idealiste = true;
            break;
        }

        if(GameSetUp.setup.PJ.faction.mysticalRebelsFaction)
        {
            pj.gamgman = true;
            pj.gentry = true;
            pj.AddJob("SpiritSoldiersCampCommander");
        }

        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
 
        SetCharacterPool();
        hub.RefreshList();
        AlignPolitic(pj);
    }

    /// <summary>
    /// Returns the new unionist to its caller. It runs SetCharacterPool and hub.RefreshList before
    /// deducting the supporters, so the rebuilt create buttons judge affordability against the
    /// balance from before this payment.
    /// </summary>
    public PnjManager CreateUnionistFromScratch()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.unionist = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioUnionist";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = unionist;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        pj.Partisans = 5;
        SetHenchamLook(pj);

        switch(Random.Range(1,10))
        {
            case 1 :
            pj.idealiste = true;
            break;

            case 2 :
            pj.pragmatique = true;
            break;

            case 3 :
            pj.sangFroid = true;
            break;

            case 4 :
            pj.charismatique = true;
            break;

            case 5 :
            pj.flamboyant = true;
            break;

            case 6 :
            pj.gamgman = true;
            break;

            case 7 :
            pj.theorist = true;
            break;

            case 8 :
            pj.politicalworker = true;
            break;

            case 9 :
            pj.terrorist = true;
            break;
        }

        // Refresh first, pay second. This is the reverse of the order CreatePoliceman documents,
        // so the button states can be one payment behind until the next refresh.
        SetCharacterPool();
        hub.RefreshList();
    
        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
        AlignPolitic(pj);
        return pj;
    }

    /// <summary>
    /// Returns the new statesman. It uses the same refresh-then-pay order as
    /// CreateUnionistFromScratch.
    /// </summary>
    public PnjManager CreateStatesmanFromScratch()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.statesman = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioStatesman";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = statesman;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetPoliticianLook(pj);

        switch(Random.Range(1,10))
        {
            case 1 :
            pj.pragmatique = true;
            break;

            case 2 :
            pj.joueur = true;
            break;

            case 3 :
            pj.charismatique = true;
            break;

            case 4 :
            pj.fourbe = true;
            break;

            case 5 :
            pj.ambitious = true;
            break;

            case 6 :
            pj.opportunistic = true;
            break;

            case 7 :
            pj.diplomat = true;
            break;

            case 8 :
            pj.gentry = true;
            break;

            case 9 :
            pj.theorist = true;
            break;
        }

        SetCharacterPool();
        hub.RefreshList();
 
        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
        AlignPolitic(pj);
        return pj;
    }

    /// <summary>
    /// Returns the new peasant leader. Unlike CreatePeasantLeader it places the character in the
    /// faction's home province, and it also refreshes before paying.
    /// </summary>
    public PnjManager CreatePeasantLeaderFromScratch()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(false);
        string name = getName();
        PnjManager pj = InstantiatePj(name);
        pj.AddToAllDictionaries();
        pj.peasantleader = true;
        pj.faction = GameSetUp.setup.PJ.faction;
        pj.Available = true;
        pj.province = GameSetUp.setup.PJ.faction.HomeProvince;
        pj.Localisation = GameSetUp.setup.PJ.Localisation;
        pj.biographie = "bioPeasantLeader";
        pj.iconeFaction = GameSetUp.setup.PJ.iconeFaction;
        pj.MainJobIcon = peasantleader;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;
        SetHenchamLook(pj);

        int k = Random.Range(1,7);
        Debug.Log("RANDOM " + k);
        switch(k)
        {
            case 1 :
            pj.politicalworker = true;
            break;

            case 2 :
            pj.gamgman = true;
            break;

            case 3 :
            pj.pragmatique = true;
            break;

            case 4 :
            pj.bandit = true;
            break;

            case 5 :
            pj.charismatique = true;
            break;

            case 6 :
            pj.idealiste = true;
            break;
        }

        if(GameSetUp.setup.PJ.faction.mysticalRebelsFaction)
        {
            pj.gamgman = true;
            pj.gentry = true;
            pj.AddJob("SpiritSoldiersCampCommander");
        }

        SetCharacterPool();
        hub.RefreshList();
 
        GameSetUp.setup.PJ.Partisans -= PartisansPrice;
        if(PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ",RpcTarget.Others,GameSetUp.setup.PJ.Partisans);
        }
        AlignPolitic(pj);
        return pj;
    }


    /// <summary>
    /// Builds a random "Surname Given" name and redraws until the result is not already a key in
    /// I18n.Fields. Because InstantiatePj registers each new name there, a name already given out
    /// is not reused.
    /// </summary>
    public string getName()
    {
        string nom = "";
        string[] nomFamille = {"Wang",
        "Li",
        "Zhang",
        "Liu",
        "Chen",
        "Yang",
        "Huang",
        "Zhao",
        "Wu",
        "Zhou",
        "Ma",
        "Xu",
        "Sun",
        "Hu",
        "Lin",
        "Guo",
        "Luo",
        "Liang",
        "Song",
        "Xie",
        "Tang",
        "Feng",
        "Dong",
        "Xiao",
        "Cao",
        "Fu",
        "Peng",
        "Lu",
        "Jiang",
        "Cai",
        "Ding",
        "Wei",
        "Yao"};

        string[] prenom = {"Ai",
        "Aiguo",
        "Bai",
        "Bingwen",
        "Bo",
        "Bohai",
        "Bojing",
        "Bolin",
        "Boqin",
        "Chang",
        "Changing",
        "Changpu",
        "Chao",
        "Chen",
        "Cheng",
        "Chonglin",
        "Chuanli",
        "Da",
        "Delun",
        "Deming",
        "Dingxiang",
        "Dong",
        "Donghai",
        "Duyi",
        "Enlai",
        "Fa",
        "Fan",
        "Fang",
        "Shunyuan",
        "You",
        "Zhiqiang",
        "Zhaohui",
        "Zhen",
        "Qiqiang",
        "Guozhi",
        "Jingguo",
        "Jiang",
        "Liqing",
        "Hong"};

        // Integer Random.Range excludes its upper bound, so surname indices run from 0 to 31 and
        // given-name indices from 0 to 38.
        int i = Random.Range(0,32);
        int j = Random.Range(0,39);
        nom = nomFamille[i] + " " + prenom[j];

        // Each retry draws both parts again independently.
        while(I18n.Fields.ContainsKey(nom))
        {
            i = Random.Range(0,32);
            j = Random.Range(0,39);
            nom = nomFamille[i] + " " + prenom[j];
        }
        
        return nom;
    }

    /// <summary>
    /// Creates the character object only when not connected to Photon. It clones the prefab at the
    /// origin, names it, stores the name in nom and registers the name as its own localization
    /// entry. When connected, no object is made and null is returned.
    /// </summary>
    public PnjManager InstantiatePj(string name)
    {
        PnjManager pj = null;
        if(!PhotonNetwork.IsConnected)
        {
            GameObject newPj = Instantiate(PrefabPJ,new Vector3(0,0,0),Quaternion.identity);
            newPj.transform.SetParent(ParentPJs.transform);
            newPj.name = name;
            newPj.GetComponent<PnjManager>().nom = name;
            // The raw name is registered as its own translation, so I18n.DisplayText(nom) prints
            // it unchanged and getName will not hand it out again.
            if(!I18n.Fields.ContainsKey(name))
            {
                I18n.Fields.Add(name,name);
            }
            pj = newPj.GetComponent<PnjManager>();
        }
        return pj;
    }

    /// <summary>
    /// Chooses officer portraits by faction: Blue for GMD, Red for Communists, Dark otherwise.
    /// portrait and miniPortrait share the mini sprite. pj.faction must already be set.
    /// </summary>
    public void SetOfficerLook(PnjManager pj)
    {
        if(pj.faction == SetUpAssociations.setup.GMD)
        {
            pj.portraitdialogue = BlueOfficerSprite;
            pj.portrait = BlueOfficerSpriteMini;
            pj.miniPortrait = BlueOfficerSpriteMini;
        }
        else if(pj.faction == SetUpAssociations.setup.Communists)
        {
            pj.portraitdialogue = RedOfficerSprite;
            pj.portrait = RedOfficerSpriteMini;
            pj.miniPortrait = RedOfficerSpriteMini;
        }
        else
        {
            pj.portraitdialogue = DarkOfficerSprite;
            pj.portrait = DarkOfficerSpriteMini;
            pj.miniPortrait = DarkOfficerSpriteMini;
        }
        pj.icone = OfficerIcon;
    }

    /// <summary>
    /// Henchman look, used for spies, unionists, terrorists and peasant leaders, with the same
    /// faction colour rule.
    /// </summary>
    public void SetHenchamLook(PnjManager pj)
    {
        if(pj.faction == SetUpAssociations.setup.GMD)
        {
            pj.portraitdialogue = BlueHenchmanSprite;
            pj.portrait = BlueHenchmanSpriteMini;
            pj.miniPortrait = BlueHenchmanSpriteMini;
        }
        else if(pj.faction == SetUpAssociations.setup.Communists)
        {
            pj.portraitdialogue = RedHenchmanSprite;
            pj.portrait = RedHenchmanSpriteMini;
            pj.miniPortrait = RedHenchmanSpriteMini;
        }
        else
        {
            pj.portraitdialogue = DarkHenchmanSprite;
            pj.portrait = DarkHenchmanSpriteMini;
            pj.miniPortrait = DarkHenchmanSpriteMini;
        }
        pj.icone = HenchmanIcon;
    }

    /// <summary>
    /// Gentry look with the same faction colour rule and the gentry icon.
    /// </summary>
    public void SetGentryLook(PnjManager pj)
    {
        if(pj.faction == SetUpAssociations.setup.GMD)
        {
            pj.portraitdialogue = BlueGentrySprite;
            pj.portrait = BlueGentrySpriteMini;
            pj.miniPortrait = BlueGentrySpriteMini;
        }
        else if(pj.faction == SetUpAssociations.setup.Communists)
        {
            pj.portraitdialogue = RedGentrySprite;
            pj.portrait = RedGentrySpriteMini;
            pj.miniPortrait = RedGentrySpriteMini;
        }
        else
        {
            pj.portraitdialogue = DarkGentrySprite;
            pj.portrait = DarkGentrySpriteMini;
            pj.miniPortrait = DarkGentrySpriteMini;
        }
        pj.icone = GentryIcon;
    }

    /// <summary>
    /// Political-worker look with the same faction colour rule.
    /// </summary>
    public void SetPolWorkLook(PnjManager pj)
    {
        if(pj.faction == SetUpAssociations.setup.GMD)
        {
            pj.portraitdialogue = BluePolWorkSprite;
            pj.portrait = BluePolWorkSpriteMini;
            pj.miniPortrait = BluePolWorkSpriteMini;
        }
        else if(pj.faction == SetUpAssociations.setup.Communists)
        {
            pj.portraitdialogue = RedPolWorkSprite;
            pj.portrait = RedPolWorkSpriteMini;
            pj.miniPortrait = RedPolWorkSpriteMini;
        }
        else
        {
            pj.portraitdialogue = DarkPolWorkSprite;
            pj.portrait = DarkPolWorkSpriteMini;
            pj.miniPortrait = DarkPolWorkSpriteMini;
        }
        pj.icone = PolWorkIcon;
    }

    /// <summary>
    /// Politician look, used for statesmen and diplomats, with the same faction colour rule.
    /// </summary>
    public void SetPoliticianLook(PnjManager pj)
    {
        if(pj.faction == SetUpAssociations.setup.GMD)
        {
            pj.portraitdialogue = BluePoliticianSprite;
            pj.portrait = BluePoliticianSpriteMini;
            pj.miniPortrait = BluePoliticianSpriteMini;
        }
        else if(pj.faction == SetUpAssociations.setup.Communists)
        {
            pj.portraitdialogue = RedPoliticianSprite;
            pj.portrait = RedPoliticianSpriteMini;
            pj.miniPortrait = RedPoliticianSpriteMini;
        }
        else
        {
            pj.portraitdialogue = DarkPoliticianSprite;
            pj.portrait = DarkPoliticianSpriteMini;
            pj.miniPortrait = DarkPoliticianSpriteMini;
        }
        pj.icone = PoliticianIcon;
    }

    /// <summary>
    /// Copies the player's political stance onto a new character: anti-communism, subfaction and
    /// the three Left, Center and Right values. SetAllPolitic then runs on the copied values.
    /// </summary>
    public void AlignPolitic(PnjManager pj)
    {
        pj.AntiCommuniste = GameSetUp.setup.PJ.AntiCommuniste;
        pj.subfaction = GameSetUp.setup.PJ.subfaction;

        pj.Left = GameSetUp.setup.PJ.Left;
        pj.Center = GameSetUp.setup.PJ.Center;
        pj.Right = GameSetUp.setup.PJ.Right;
        pj.SetAllPolitic();
        

    }

    /// <summary>
    /// Switches to the personal-bounds list, closes the traitors list and rebuilds the bounds
    /// slots. The recruit-from-other-factions tip is shown once, and only while head-on tips are
    /// enabled.
    /// </summary>
    public void OpenPersonalBoundsPanel()
    {
        Traitorspanel.SetActive(false);
        PersonalBoundspanel.SetActive(true);
        SetPersonalBoundsPool();
        
        if(GameSetUp.setup.headOnTips && TutoManager.manager.PersonalBoundsTipDone == false)
        {
            TutoManager.manager.PersonalBoundsTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("RecruitFromOtherFactionstitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("RecruitFromOtherFactionsdescription");
        }
    }

    /// <summary>
    /// Shows or hides the personal-bounds entry point and fills up to fifteen slots with valid
    /// bounds. Each slot shows the bound price and the character's faction flag. With no valid
    /// bound, the button and its panel are both hidden.
    /// </summary>
    public void SetPersonalBoundsPool()
    {
        PersonalBoundsTitle.text = I18n.DisplayText("RecruitfromPersonalBounds");
        if(GameSetUp.setup.PJ.CountValidPersonalBounds() <= 0)
        {
            btnPersonalBounds.gameObject.SetActive(false);
            PersonalBoundspanel.SetActive(false);
        }
        else
        {
            btnPersonalBounds.gameObject.SetActive(true);
            // Makes the back-to-pool button visible again after SetCharacterPool hid it.
            btnFactionPool.gameObject.SetActive(true);
            
        }
        foreach(GameObject go in ListBtnsPJBounds)
        {
            go.SetActive(false);
        }
        int i = 0;
        // The list is not paged. Bounds beyond the fifteenth are walked but not shown.
        foreach(PnjManager pj in GameSetUp.setup.PJ.GetValidPersonalBoundsList())
        {
            if(i <= 14)
            {
                ListBtnsPJBounds[i].SetActive(true);
                PickAvailableCharacter pick = ListBtnsPJBounds[i].GetComponent<PickAvailableCharacter>();
                pick.pj = pj;
                pick.portrait.sprite = pj.miniPortrait;
                pick.txtnom.text = I18n.DisplayText(pj.nom);
                pick.iconFonction.sprite = pj.MainJobIcon;
                pick.txtcost.text = calculateBoundPrice(pj).ToString();
                pick.flag.sprite = pj.faction.Drapeau;
                if(pick.txtexiled != null)
                {
                    if(pj.Exiled)
                    {
                        pick.txtexiled.text = I18n.DisplayText("txtexiled");
                        pick.txtexiled.gameObject.SetActive(true);
                    }
                    else
                    {
                        pick.txtexiled.gameObject.SetActive(false);
                    }
                }
                i ++;
            }
        } 
    }

    /// <summary>
    /// Info button handler that shows the same tip text as the first opening of the panel, every
    /// time it is clicked.
    /// </summary>
    public void HeadOnPersonalBounds()
    {
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("RecruitFromOtherFactionstitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("RecruitFromOtherFactionsdescription");
    }

    /// <summary>
    /// Switches to the traitors list and closes the personal-bounds list. The traitors tip is shown
    /// once, and only while head-on tips are enabled.
    /// </summary>
    public void OpenTraitorsPanel()
    {
        Traitorspanel.SetActive(true);
        PersonalBoundspanel.SetActive(false);
        SetTraitorsPool();

        if(GameSetUp.setup.headOnTips && TutoManager.manager.TraitorsTipDone == false)
        {
            TutoManager.manager.TraitorsTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("RecruitTraitorstitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("RecruitTraitorsdescription");
        }
    }

    /// <summary>
    /// Fills up to fifteen slots with characters ready to defect, each with its traitor price, flag
    /// and location unless exiled. The entry button's visibility depends on both the list and the
    /// bribe setting.
    /// </summary>
    public void SetTraitorsPool()
    {
        PersonalBoundsTitle.text = I18n.DisplayText("RecruitTraitors");
        if(GameSetUp.setup.PJ.GetListReadyToDefect().Count <= 0)
        {
            btnTraitors.gameObject.SetActive(false);
            Traitorspanel.SetActive(false);
        }
        else
        {
            // A non-empty list shows the traitors button only when BribeCharactersEnabled is set.
            // Otherwise the button keeps whatever state it already had.
            if(GameSetUp.setup.BribeCharactersEnabled)
            {
                btnTraitors.gameObject.SetActive(true);
                btnFactionPool.gameObject.SetActive(true);
            }
        }
        foreach(GameObject go in ListBtnsTraitors)
        {
            go.SetActive(false);
        }
        int i = 0;
        foreach(PnjManager pj in GameSetUp.setup.PJ.GetListReadyToDefect())
        {
            if(i <= 14)
            {
                ListBtnsTraitors[i].SetActive(true);
                PickAvailableCharacter pick = ListBtnsTraitors[i].GetComponent<PickAvailableCharacter>();
                pick.pj = pj;
                pick.portrait.sprite = pj.miniPortrait;
                if(!pj.Exiled)
                {
                    pick.txtnom.text = I18n.DisplayText(pj.nom) + "\n(" + I18n.DisplayText(pj.Localisation.nom) + ")";
                }
                else
                {
                    pick.txtnom.text = I18n.DisplayText(pj.nom);   
                }
                pick.iconFonction.sprite = pj.MainJobIcon;
                pick.txtcost.text = calculateTraitorPrice(pj).ToString();
                pick.flag.sprite = pj.faction.Drapeau;
                if(pick.txtexiled != null)
                {
                    if(pj.Exiled)
                    {
                        pick.txtexiled.text = I18n.DisplayText("txtexiled");
                        pick.txtexiled.gameObject.SetActive(true);
                    }
                    else
                    {
                        pick.txtexiled.gameObject.SetActive(false);
                    }
                }
                i ++;
            }
        }
    }

    public void HeadOnTraitors()
    {
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("RecruitTraitorstitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("RecruitTraitorsdescription");
    }

    /// <summary>
    /// Closes both side panels and rebuilds the main pool, which also hides the detail panel.
    /// </summary>
    public void BackToPool()
    {
        PersonalBoundspanel.SetActive(false);
        Traitorspanel.SetActive(false);
        SetCharacterPool();
    }

    /// <summary>
    /// Moves forward one page only if a member exists past the next offset. Example with 32
    /// members: 0 goes to 15 because 15 &lt; 32, then 15 goes to 30 because 30 &lt; 32, and 30
    /// stays because 45 is not below 32.
    /// </summary>
    public void DefileToRight()
    {
        int s = GameSetUp.setup.PJ.faction.GetListAvailableFactionSubFationMembers(GameSetUp.setup.subFaction).Count;
        if(IndexCharList + 15 < s)
        {
            IndexCharList += 15;
            SetCharacterPool();        
        }
    }

    /// <summary>
    /// Moves back one page, clamped at 0, and always rebuilds the pool.
    /// </summary>
    public void DefileToLeft()
    {
        IndexCharList -= 15;
        if(IndexCharList < 0)
        {
            IndexCharList = 0;
        }
        SetCharacterPool();      
    }

    /// <summary>
    /// Only opens the confirmation; DelegateToAI does the work when YES is clicked.
    /// </summary>
    void OpenDelegatePanel()
    {
        delegateToAIConfirmationPanel.SetActive(true);
    }

    /// <summary>
    /// Hands selectedpj to the AI. It sets the flag, closes the confirmation and the delegate
    /// button, and rebuilds the pool so the AI icon appears. It refreshes the province HQ list if
    /// that panel is open, then sets the character's AI profile from its faction name.
    /// </summary>
    public void DelegateToAI()
    {
        SoundManager.manager.MakeClicSound();
        selectedpj.AI_delegated = true;
        delegateToAIConfirmationPanel.SetActive(false);
        delegateToAIBtn.gameObject.SetActive(false);
        SetCharacterPool();

        // The HQ list is refreshed only when its panel is visible and a province is active, which
        // avoids calling SetListCharacters with no province.
        if(provincehqmanager.ProvinceHQPanel.activeInHierarchy && provincehqmanager.activeProvince != null)
        {
            provincehqmanager.SetListCharacters(provincehqmanager.activeProvince);
        }

        // Four faction names get their own profile names; any other faction, including an
        // unmatched name, falls to "DelegatedAI".
        switch(selectedpj.faction.nom)
        {
            case "FactionSPiritSoldiers":
                selectedpj.IA = "SpiritSoldierAI";
                break;
            
            case "FactionRedSpear":
                selectedpj.IA = "RedSpears1925AI";
                break;
            
            case "FactionHeavenlyGate":
                selectedpj.IA = "Heavelnygate1925AI";
                break;
            
            case "FactionBigSword":
                selectedpj.IA = "BigSwords1925AI";
                break;

            default :
                selectedpj.IA = "DelegatedAI";
                break;
        }
    }
}
