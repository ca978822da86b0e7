/*
 * Drives the association detail panel of the Unity UI. SetUp reads the current `association` and
 * the player from GameSetUp.setup.PJ, caps the relation and vitality scores at 100, fills the
 * texts and turns on only the badges whose flags are set. It then builds the action list and the
 * report list. instantiateBtns sorts the association's action prefabs into an enabled list and a
 * disabled list, and DisplayButtons clones a scrolling window of them under PanelAction. Reports
 * are gathered into ListeRapportsFinale and drawn five at a time. Some badge buttons replace
 * `association` and call SetUp again, so `association` must be assigned before SetUp runs.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// One panel instance is reused for every association: each SetUp call resets the texts, the badges
/// and the spawned buttons before filling them again. Start dereferences most of the Inspector
/// references, so each of them must be assigned in the scene.
/// </summary>
public class PanelAssociationManager : MonoBehaviour
{
    /// <summary>
    /// The association on display. Every method reads it, and OpenSGT and
    /// OpenProvisionalShanghaiGov overwrite it before rebuilding the panel.
    /// </summary>
    public AssociationManager association;
    public string lieu;
    /// <summary>
    /// Parent of the spawned action buttons. ToggleOffAllBtns destroys its children that carry a
    /// Button, and AjustActionBtnsPos reparents each new clone under it.
    /// </summary>
    public GameObject PanelAction;
    public GameObject PanelAssociation;
    /// <summary>
    /// Parent of the spawned report entries. DisplayRapports opens it on its own only when the
    /// report count has grown.
    /// </summary>
    public GameObject PanelRapports;
    public Button BtnClose;

    public Button BtnRapports;

    public Button BtnLiseAssocs;

    public PanelListesOrgas panellisteorgas;
    public Button ArrowUp;
    public Button ArrowDown;
    /// <summary>
    /// Index, within listeactions, of the first action shown. instantiateBtns resets it to 0, and
    /// the arrow buttons move it by 4 while the window holds up to 6 buttons, so consecutive pages
    /// share two entries.
    /// </summary>
    public int ShowIndex;
    [Header("Informations sur l'Association")]
    [Space(10)]
    public TextMeshProUGUI zoneTexte;
    public TextMeshProUGUI zoneTitre;
    public TextMeshProUGUI zoneConditions;

    public TextMeshProUGUI zoneScoreRelations;
    public TextMeshProUGUI zoneScoreVitalite;
    public TextMeshProUGUI zoneraits;

    public Image Logo; // or official figure
    [Header("Pastilles centrales d'information")]
    [Space(10)]
    public GameObject UniteCree;
    public Image UniteCreeLogo;
    public Button UniteCreeBtn;
    public ArmyPanel armypanel;
    [Space(5)]
    public GameObject Dagoudui;
    public GameObject SyndicatCCP;
    public GameObject SyndicatGMD;
    public GameObject Strike;
    public Button SyndicatCCPBtn;
    public Button SyndicatGMDBtn;
    public Button StrikeBtn;
    [Space(5)]
    [Space(5)]
    public GameObject DelegateSent;
    public Button DelegateSentBtn;
    public GameObject SovietCreated;
    public Button SovietCreatedBtn;
    [Space(5)]
    public GameObject PopularSchool;
    public GameObject Inshamble;
    public GameObject GreenGangSwornBrothers;
    public GameObject ForeignInterestsFrance;
    public GameObject ForeignInterestsUK;
    public GameObject ForeignInterestsJapan;
    [Space(10)]
    public GameObject provisionalMunicipality;
    public GameObject PropagandaBureau;
    public GameObject PaperForgery;
    public GameObject ExplosiveWorkshop;
    public GameObject BicycleEstafettes;
    public GameObject ClandestineHospital;
    public GameObject ArmoredTruckWorkshop;
    [Space(10)]
    public GameObject StrikeCommittee;
    public TextMeshProUGUI strikeCommitteeTexte;
    public GameObject GuangzhouGov;
    public GameObject USSRRelationshiplevel;
    public TextMeshProUGUI USSRRelationshiplevelTexte;
    public GameObject HKStrikeDammages;
    public TextMeshProUGUI HKStrikeDammagesTexte;
    [Header("Prefab Management")]
    [Space(10)]
    public float posX;
    public float posY;
    public GameObject PrefabRapport;
    /// <summary>
    /// Travel action object. instantiateBtns writes its costs, cost texts and name directly on it
    /// before listing it, so the values from the last rebuild stay on it.
    /// </summary>
    public GameObject Voyager;
    public ShowInfluenceShanghai influenceshown;
    public GameObject HeadOnTipPanel;
    [Header("Reports Display Management")]
    [Space(10)]
    public Button ReportArrowUp;
    public Button ReportArrowDown;
    /// <summary>
    /// Index of the first report drawn. SetUp never resets it, so a scroll position carries over to
    /// the next association opened in this panel.
    /// </summary>
    public int ReportShowIndex;
    /// <summary>
    /// Rebuilt on each instantiateRapports call from the association's major reports, plus its
    /// minor ones when the faction relation allows. The report scroll methods clamp against its
    /// size.
    /// </summary>
    public List<string> ListeRapportsFinale;
    [Space(10)]
    public DiplomacyManager diplomacy;
    /// <summary>
    /// Enabled action prefabs in display order, filled by instantiateBtns. A prefab is added at
    /// most once, because each slot checks Contains first.
    /// </summary>
    public List<GameObject> listeactions = new List<GameObject>(); // les actionbonus sont reprises mais différenciées par couleurs pour l'utilisateur
    /// <summary>
    /// Actions that failed ActionBtn.testInteractable. They are drawn after the enabled ones and
    /// share the same six-button window, unless the HideImpossibleActions preference is non-zero.
    /// </summary>
    public List<GameObject> listeactionsdisabled = new List<GameObject>();

    /// <summary>
    /// Wires every button once. StrikeCommittee, GuangzhouGov and USSRRelationshiplevel are plain
    /// GameObjects, so each must carry a Button component or the GetComponent call returns null and
    /// AddListener throws here.
    /// </summary>
    void Start()
    {
        BtnClose.onClick.AddListener(CloseAssocPanel);
        ArrowUp.onClick.AddListener(DefileUp);
        ArrowDown.onClick.AddListener(DefileDown);

        ReportArrowUp.onClick.AddListener(DefileReportUp);
        ReportArrowDown.onClick.AddListener(DefileReportDown);

        UniteCreeBtn.onClick.AddListener(OpenUnitPanel);
        // The CCP union, GMD union and strike badges all open the same SGT association, and the
        // delegate and soviet badges both open the provisional municipal government.
        SyndicatCCPBtn.onClick.AddListener(OpenSGT);
        SyndicatGMDBtn.onClick.AddListener(OpenSGT);
        StrikeBtn.onClick.AddListener(OpenSGT);
        DelegateSentBtn.onClick.AddListener(OpenProvisionalShanghaiGov);
        SovietCreatedBtn.onClick.AddListener(OpenProvisionalShanghaiGov);
        BtnRapports.onClick.AddListener(OpenOldReports);
        BtnLiseAssocs.onClick.AddListener(OpenListAssocs);

        StrikeCommittee.GetComponent<Button>().onClick.AddListener(OpenFactionBudget);
        GuangzhouGov.GetComponent<Button>().onClick.AddListener(OpenCantonGovernment);
        USSRRelationshiplevel.GetComponent<Button>().onClick.AddListener(OpenFactionBudget);
    }

    /// <summary>
    /// Rebuilds the whole panel for `association`. Order matters: the texts and badges come first,
    /// then instantiateBtns reads the relation that was just capped, and the reports are drawn
    /// last.
    /// </summary>
    public void SetUp()
    {
        HeadOnTipPanel.SetActive(false);
        PnjManager player = GameSetUp.setup.PJ;
        // The tooltip and the title bar from the navigation layer are hidden so they don't overlap
        // the opened panel.
        NavigationManager.manager.infobulle.SetActive(false);
        NavigationManager.manager.titlepanel.SetActive(false);
        PanelAssociation.SetActive(true);
        ToggleOffAllBtns();
        zoneTexte.text = "";
        Logo.sprite = association.logo;
        zoneTitre.text = I18n.DisplayText(association.nom, true);
        zoneTexte.text = I18n.DisplayText(association.description, true);
        zoneConditions.text = I18n.DisplayText(association.descriptionseuils, true);
        // The cap is written back to the association, not just used for display: a stored relation
        // of 130 becomes 100. Because of this, the ">= 100" tiers in instantiateBtns can only be
        // met by exactly 100 when SetUp runs first.
        if( association.RelationsInfluenceurs[player] > 100)
        {
            association.RelationsInfluenceurs[player] = 100;
        }
        if(association.vitalite>100)
        {
            association.vitalite = 100;
        }
        // Only the label changes between these branches; all three print the same relation value.
        // If both display flags are set, the intelligence label wins.
        if (association.DisplayIntelligenceInsteadOfRelation)
        {
            zoneScoreRelations.text = (I18n.DisplayText("intelligencejoueur", true) +" " + association.RelationsInfluenceurs[player].ToString()+ " %");
        }
        else if (association.DisplayLoyaltyInsteadOfRelation)
        {
            zoneScoreRelations.text = (I18n.DisplayText("loyautejoueur", true) + " " + association.RelationsInfluenceurs[player].ToString() + " %");
        }

        else
        {
            Debug.Log(association.RelationsInfluenceurs[player].ToString());
            zoneScoreRelations.text = (I18n.DisplayText("influencejoueur", true) + " " + association.RelationsInfluenceurs[player].ToString() + " %");
        }
        zoneScoreVitalite.text = (I18n.DisplayText("vitalite", true) + " " + association.vitalite.ToString() + " %");
        zoneraits.text = "";
        

        // Every badge is hidden first because the panel is reused, and a badge left on by the
        // previous association would otherwise stay visible.
        Dagoudui.SetActive(false);
        UniteCree.SetActive(false);
        SyndicatCCP.SetActive(false);
        SyndicatGMD.SetActive(false);
        Strike.SetActive(false);
        DelegateSent.SetActive(false);
        SovietCreated.SetActive(false);
        PopularSchool.SetActive(false);
        GreenGangSwornBrothers.SetActive(false);
        ForeignInterestsFrance.SetActive(false);
        ForeignInterestsUK.SetActive(false);
        ForeignInterestsJapan.SetActive(false);
        Inshamble.SetActive(false);
        provisionalMunicipality.SetActive(false);
        PropagandaBureau.SetActive(false);
        PaperForgery.SetActive(false);
        ExplosiveWorkshop.SetActive(false);
        BicycleEstafettes.SetActive(false);
        ClandestineHospital.SetActive(false);
        ArmoredTruckWorkshop.SetActive(false);
        StrikeCommittee.SetActive(false);
        GuangzhouGov.SetActive(false);
        USSRRelationshiplevel.SetActive(false);
        HKStrikeDammages.SetActive(false);
        // The unit badge needs a recruited unit that has a controller and non-zero manpower. The
        // recruitment action in instantiateBtns needs the controller to be null instead, so the
        // same unit never shows both the badge and the recruit action.
        if (association.unitRecrut1!=null&&association.unitRecrut1.Controller!=null&&association.unitRecrut1.manpower!=0)
        {
            UniteCree.SetActive(true);
            UniteCreeLogo.sprite = association.unitRecrut1.logounite;
        }
        if(association.PopularSchool)
        {
            PopularSchool.SetActive(true);
        }
        if (association.InShamble)
        {
            Inshamble.SetActive(true);
        }
        if(association.CCPswornBrothers)
        {
            GreenGangSwornBrothers.SetActive(true);
        }
        if (association.DagouduiSquads)
        {
            Dagoudui.SetActive(true);
        }
        // Each trait appends its translated name followed by ", ", so the finished trait line ends
        // with a trailing comma. Some flags only add text (CPPcell, SovietInterests,
        // InternationalSettlement), some only show a badge, and some do both.
        if (association.enGreve)
        {
            zoneraits.text += (I18n.DisplayText("striking", true) + ", ");
            Strike.SetActive(true);           
        }
        if(association.CPPcell)
        {
            zoneraits.text += (I18n.DisplayText("CPPcell", true) + ", ");
        }
        // Both union entries, text and badge, are suppressed when GLU is set, even if the union
        // flag itself is true.
        if (association.CPPunion&& !association.GLU)
        {
            zoneraits.text += (I18n.DisplayText("CPPunion", true) + ", ");
            SyndicatCCP.SetActive(true);
        }
        if (association.GMDunion && !association.GLU)
        {
            zoneraits.text += (I18n.DisplayText("GMDunion", true) + ", ");
            SyndicatGMD.SetActive(true);
        }
        if (association.DelegateSent)
        {
            zoneraits.text += (I18n.DisplayText("DelegateSent", true) + ", ");
            DelegateSent.SetActive(true);
        }
        if (association.SovietCreated)
        {
            SovietCreated.SetActive(true);
        }

        if (association.SovietInterests)
        {
            zoneraits.text += (I18n.DisplayText("SovietInterests", true) + ", ");
        }
        if (association.JapaneseInterests)
        {
            zoneraits.text += (I18n.DisplayText("JapaneseInterests", true) + ", ");
            ForeignInterestsJapan.SetActive(true);
        }
        if (association.InternationalSettlement)
        {
            zoneraits.text += (I18n.DisplayText("InternationalConcession", true) + ", ");
        }
        
        if(association.UkInterests)
        {
            zoneraits.text += (I18n.DisplayText("UkInterests", true) + ", ");
            ForeignInterestsUK.SetActive(true);
        }
        if(association.FranceInterests)
        {
            zoneraits.text += (I18n.DisplayText("FranceInterests", true) + ", ");
            ForeignInterestsFrance.SetActive(true);
        }
        if(association.provisionalMunicipality)
        {
            provisionalMunicipality.SetActive(true);
        }
        if(association.PropagandaBureau)
        {
            PropagandaBureau.SetActive(true);
        }
        if(association.PaperForgery)
        {
            PaperForgery.SetActive(true);
        }
        if(association.ExplosiveWorkshop)
        {
            ExplosiveWorkshop.SetActive(true);
        }
        if(association.BicycleEstafettes)
        {
            BicycleEstafettes.SetActive(true);
        }
        if(association.ClandestineHospital)
        {
            ClandestineHospital.SetActive(true);
        }
        if(association.ArmoredTruckWorkshop)
        {
            ArmoredTruckWorkshop.SetActive(true);
        }
        // These checks compare references against specific associations held by
        // SetUpAssociations.setup, so they fire only for those exact instances. The strike
        // committee shows the GMD StrikeCommittee value prefixed with "$" and the Hong Kong strike
        // damages.
        if(association==SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee)
        {
            StrikeCommittee.SetActive(true);
            strikeCommitteeTexte.text = "$" +SetUpAssociations.setup.GMD.StrikeCommittee.ToString();
           
            HKStrikeDammages.SetActive(true);

            HKStrikeDammagesTexte.text = VictoryManager.manager.HongKongStrikeDamages.ToString();
        }
        if (association == SetUpAssociations.setup.GuangzhouGovernment)
        {
            // The Guangzhou badge needs the association to be the Guangzhou government and, in
            // addition, either of the two Canton government objects to be active.
            if (SetUpAssociations.setup.CantonGovernment.isActive || SetUpAssociations.setup.CantonGovernment1920.isActive)
            {
                GuangzhouGov.SetActive(true);
            }
                
        }
        // The USSR badge appears only while the player's faction is the GMD, and it shows the URSS
        // faction's relation toward the GMD as a percentage.
        if(association==SetUpAssociations.setup.KominternCompound && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GMD)
        {
            USSRRelationshiplevel.SetActive(true);
            USSRRelationshiplevelTexte.text = SetUpAssociations.setup.URSS.relationsFaction[SetUpAssociations.setup.GMD].ToString() + "%";
        }

        // The heading is added only when at least one trait was appended, so an association
        // without traits keeps an empty line.
        if (zoneraits.text!="")
        {
            zoneraits.text = I18n.DisplayText("zonetraits", true) +" " + zoneraits.text;
        }
       
        instantiateBtns(); // les boutons d'action de la page de l'association seront affichés en fonction des seuils d'influence du joueur
        DialoguesActions.conv.ActiveAssociation = association; // pour les dialogues
        // Runs after the buttons are built. It may open PanelRapports by itself when there are
        // more reports than were counted last time.
        DisplayRapports();
        if (influenceshown != null)
            influenceshown.RefreshDisplay();
        // The tip shows at most once per TutoManager lifetime: its done flag is set before the tip
        // panel opens, and only while head-on tips are enabled.
        if(GameSetUp.setup.headOnTips && !TutoManager.manager.headOnAssociationTipDone)
        {
            TutoManager.manager.headOnAssociationTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("headonwhattodohere", true);
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("headonAssociation", true);
        }
    }
    /// <summary>
    /// Closes the army details, clears the hover flag so map input resumes, and gives the dialogue
    /// manager a chance to start a pending dialogue before this panel hides itself.
    /// </summary>
    public void CloseAssocPanel()
    {
        armypanel.CloseAmyDetails();
        NavigationManager.manager.is_UI_Hover = false;
        // Unity's bool conversion on the manager skips the dialogue check when no dialogue manager
        // exists or it was destroyed.
        if (DialoguesManager.manager)
            DialoguesManager.manager.verifierSiNouveauDialogue(false);
        this.gameObject.SetActive(false);
    }
    // Desactive tous les boutons d'action  et les objets (case adresse etc)
    private void ToggleOffAllBtns()
    {
        // Only children carrying a Button are destroyed; other children of PanelAction stay.
        // Unity's Destroy takes effect at the end of the frame, so the objects still exist during
        // the rest of SetUp.
        foreach(Transform child in PanelAction.transform)
        {
            GameObject go = child.gameObject;
            if(go.GetComponent<Button>()!=null)
            {
                Destroy(go);
            }
        } 
    }
    // instantie les actions: li

    public void instantiateBtns()
    {
        // Removes the buttons drawn for the previous association before the lists are rebuilt.
        CleanActionBtns();
        ShowIndex = 0; // on remet à 0 l'affichage dans la liste déroulante sinon on risque soit d'avoir un viude 
        PnjManager player = GameSetUp.setup.PJ;
        // Fresh lists on every call, so the Contains checks below only stop one prefab from being
        // listed twice when it fills two slots of the same association.
        listeactions = new List<GameObject>();
        listeactionsdisabled = new List<GameObject>();
        // l'action de voyager s'affiche directement si on est pas à la ville donc tout en premier
        if(association.localization!= GameSetUp.setup.PJ.Localisation)
        {
            // On met à jour les infos pour le joueur (distance et mode de transport)
            Voyager.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(association.localization);
            // When the player is in another city, travel is the only action offered; none of the
            // association's own actions are listed until the player is there.
            Voyager.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(association.localization).ToString();
            // Money cost equals the travel distance only beyond 2. For example, distance 3 gives
            // energy 3 and money 3, while distance 2 gives energy 2 and money 0.
            if(ActionsManager.manager.SetTravelDistance(association.localization)>2)
            {
                Voyager.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(association.localization);
                Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = ActionsManager.manager.SetTravelDistance(association.localization).ToString();
            }
            else
            {
                Voyager.GetComponent<ActionBtn>().coutArgent = 0;
                Voyager.GetComponent<ActionBtn>().txtscoreArgent.text = "0";
            }
            // l'action doit être translatable, d'où le traitement par le dictionnaire de traductions
            Voyager.GetComponent<ActionBtn>().nomaction = I18n.DisplayText("Voyager", true) + " " +   I18n.DisplayText(association.localization.nom, true);

            // A null association is passed because travel doesn't belong to any association; the
            // result only decides which list the travel action joins.
            if (Voyager.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(Voyager);
            }
            else
                listeactionsdisabled.Add(Voyager);
           
        }
        else
        {
            #region du plus gros revenu au moins important d'argent
            #region actions temporaires: CCP etc
            // Temporary actions come first and ignore the relation score; only their own
            // interactability check sorts them.
            if (association.TemporaryAction1!=null&& listeactions.Contains(association.TemporaryAction1)==false)
            {
                if(association.TemporaryAction1.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.TemporaryAction1);
                else
                    listeactionsdisabled.Add(association.TemporaryAction1);
            }
            if (association.TemporaryAction2 != null && listeactions.Contains(association.TemporaryAction2) == false)
            {
                if (association.TemporaryAction2.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.TemporaryAction2);
                else
                    listeactionsdisabled.Add(association.TemporaryAction2);
            }
            #endregion

            // Recruitment needs the association's own threshold (relationsActionRecrutement1) and
            // a unit that no one controls yet. Once the unit has a controller, this action
            // disappears and the unit badge in SetUp appears instead.
            if (association.ActionRecrutement1!=null&& association.RelationsInfluenceurs[player]>=association.relationsActionRecrutement1 && association.unitRecrut1!=null && association.unitRecrut1.Controller==null)
            {   
                if(association.ActionRecrutement1.GetComponent<ActionBtn>().testInteractable(association, true))
                {
                    listeactions.Add(association.ActionRecrutement1); // si le joueur a le seuil de relation requis et que l'unité n'a pas déjà été recrutée
                }
                else
                    listeactionsdisabled.Add(association.ActionRecrutement1);
            }

            // donc les + : +1OO, 75, 50, 25, 5 , ensuite O puis -...
            if (association.RelationsInfluenceurs[player] >= 100 && association.ActionBonus9 != null && listeactions.Contains(association.ActionBonus9) == false)
            {
                // The tiers are cumulative and listed from the highest down. A relation of 60
                // unlocks bonus 5 and 6 (50), then 3 and 4 (25), then 1 and 2 (5), followed by
                // Action1 to Action5, while 9 to 12 and 7 and 8 stay hidden.
                if(association.ActionBonus9.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus9);
                else
                    listeactionsdisabled.Add(association.ActionBonus9);
            }
            if (association.RelationsInfluenceurs[player] >= 100 && association.ActionBonus10 != null && listeactions.Contains(association.ActionBonus10) == false)
            {
                if(association.ActionBonus10.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus10);  
                else
                    listeactionsdisabled.Add(association.ActionBonus10);
            }
            if (association.RelationsInfluenceurs[player] >= 100 && association.ActionBonus11 != null && listeactions.Contains(association.ActionBonus11) == false)
            {
                if (association.ActionBonus11.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus11);
                else
                    listeactionsdisabled.Add(association.ActionBonus11);
            }
            if (association.RelationsInfluenceurs[player] >= 100 && association.ActionBonus12 != null && listeactions.Contains(association.ActionBonus12) == false)
            {
                if (association.ActionBonus12.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus12);
                else
                    listeactionsdisabled.Add(association.ActionBonus12);
            }
            // Bonus 7 and 8 open at 75; every tier from here on uses ">=", so a relation equal to
            // the threshold qualifies.
            if (association.RelationsInfluenceurs[player] >= 75 && association.ActionBonus7 != null && listeactions.Contains(association.ActionBonus7) == false)
            {
                if (association.ActionBonus7.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus7);
                else
                    listeactionsdisabled.Add(association.ActionBonus7);
            }
            if (association.RelationsInfluenceurs[player] >= 75 && association.ActionBonus8 != null && listeactions.Contains(association.ActionBonus8) == false)
            {
                if (association.ActionBonus8.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus8);
                else
                    listeactionsdisabled.Add(association.ActionBonus8);
            }
            if (association.RelationsInfluenceurs[player] >= 50 && association.ActionBonus5 != null && listeactions.Contains(association.ActionBonus5) == false)
            {
                if (association.ActionBonus5.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus5);
                else
                    listeactionsdisabled.Add(association.ActionBonus5);
            }
            if (association.RelationsInfluenceurs[player] >= 50 && association.ActionBonus6 != null && listeactions.Contains(association.ActionBonus6) == false)
            {
                if (association.ActionBonus6.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus6);
                else
                    listeactionsdisabled.Add(association.ActionBonus6);
            }
            if (association.RelationsInfluenceurs[player] >= 25 && association.ActionBonus3 != null && listeactions.Contains(association.ActionBonus3) == false)
            {
                if (association.ActionBonus3.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus3);
                else
                    listeactionsdisabled.Add(association.ActionBonus3);
            }
            if (association.RelationsInfluenceurs[player] >= 25 && association.ActionBonus4 != null && listeactions.Contains(association.ActionBonus4) == false)
            {
                if(association.ActionBonus4.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus4);
                else
                    listeactionsdisabled.Add(association.ActionBonus4);
            }
            // The lowest bonus tier needs 5, so a relation between 1 and 4 gets no bonus action,
            // only Action1 to Action5.
            if (association.RelationsInfluenceurs[player] >= 5 && association.ActionBonus1 != null && listeactions.Contains(association.ActionBonus1) == false)
            {
                if (association.ActionBonus1.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus1);
                else
                    listeactionsdisabled.Add(association.ActionBonus1);
            }
            if (association.RelationsInfluenceurs[player] >= 5 && association.ActionBonus2 != null && listeactions.Contains(association.ActionBonus2) == false)
            {
                if (association.ActionBonus2.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.ActionBonus2);
                else
                    listeactionsdisabled.Add(association.ActionBonus2);
            }
            // les - 
            if (association.RelationsInfluenceurs[player] <= 0 && association.Action0 != null && listeactions.Contains(association.Action0) == false)
            {
                // Action0 and Action0bis need a relation of 0 or less, while Action1 to Action5
                // need more than 0, so each association shows exactly one of these two groups. A
                // relation of exactly 0 falls in the first group.
                if (association.Action0.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action0);
                else
                    listeactionsdisabled.Add(association.Action0);
            }
            if (association.RelationsInfluenceurs[player] <= 0 && association.Action0bis != null && listeactions.Contains(association.Action0bis) == false)
            {
                if (association.Action0bis.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action0bis);
                else
                    listeactionsdisabled.Add(association.Action0bis);
            }
            // Any positive relation, even 1, is enough for Action1 to Action5; they sit after the
            // bonuses, so they are pushed further down the scroll list as more tiers unlock.
            if (association.RelationsInfluenceurs[player] > 0 && association.Action1 != null && listeactions.Contains(association.Action1) == false)
            {
                if (association.Action1.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action1);
                else
                    listeactionsdisabled.Add(association.Action1);
            }
            if (association.RelationsInfluenceurs[player] > 0 && association.Action2 != null && listeactions.Contains(association.Action2) == false)
            {
                if (association.Action2.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action2);
                else
                    listeactionsdisabled.Add(association.Action2);
            }
            if (association.RelationsInfluenceurs[player] > 0 && association.Action3 != null && listeactions.Contains(association.Action3) == false)
            {
                if (association.Action3.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action3);
                else
                    listeactionsdisabled.Add(association.Action3);
            }
            if (association.RelationsInfluenceurs[player] > 0 && association.Action4 != null && listeactions.Contains(association.Action4) == false)
            {
                if (association.Action4.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action4);
                else
                    listeactionsdisabled.Add(association.Action4);
            }
            if (association.RelationsInfluenceurs[player] > 0 && association.Action5 != null && listeactions.Contains(association.Action5) == false)
            {
                if (association.Action5.GetComponent<ActionBtn>().testInteractable(association, true))
                    listeactions.Add(association.Action5);
                else
                    listeactionsdisabled.Add(association.Action5);
            }
            #endregion
        }
      

        // Only the enabled count decides the arrows. With 3 enabled and 4 disabled actions, six
        // buttons are drawn and the seventh has no arrow to reach it.
        if(listeactions.Count<5)
        {
            ArrowUp.gameObject.SetActive(false);
            ArrowDown.gameObject.SetActive(false);
        }
        else
        {
            ArrowUp.gameObject.SetActive(true);
            ArrowDown.gameObject.SetActive(true);
        }
        DisplayButtons(); // on met à jour la liste affichée

    }
    /// <summary>
    /// Draws up to six buttons starting at ShowIndex, counting the enabled list first and the
    /// disabled list after it as one sequence. Pages start at ShowIndex, which DefileUp and
    /// DefileDown clamp against the enabled count only.
    /// </summary>
    private void DisplayButtons()
    {
        // Clearing comes before any Instantiate call. FindGameObjectsWithTag only collects what
        // already exists, so the new clones are never in the array of objects to destroy.
        CleanActionBtns(); // on supprime ce qui est dessiné
        // on réinitialise les positions pour l'affichage
        posX = -13.5f;
        // Each button is placed 125 units below the previous one, so a full window of six runs at
        // y = 320, 195, 70, -55, -180 and -305.
        posY = 320f;
        int loopi = 0;
        GameObject newBtn;
        // on commence par l'affichage des listes valide
        foreach(GameObject btnPrefab in listeactions)
        {
            // Items before ShowIndex are only counted, not drawn. With ShowIndex 4, the loop skips
            // items 0 to 3, draws 4 to 9, and breaks once loopi reaches 10.
            if(loopi>=ShowIndex)
            {
                newBtn = Instantiate(btnPrefab, new Vector3(0, 0, 0), Quaternion.identity);
                // on ajuste pour les écrans 4k
                if (Screen.height > 1200 && Screen.width > 3000)
                {
                    float xloc = newBtn.transform.localScale.x * 1.5f;
                    float yloc = newBtn.transform.localScale.y * 1.5f;

                    newBtn.transform.localScale = new Vector3(xloc, yloc, 1);
                }
                AjustActionBtnsPos(newBtn);
            }
            loopi++;
            if(loopi>ShowIndex+5)
            {
                break;
            }
        }

        // A missing preference reads as 0, which means disabled actions are shown by default.
        // Setting HideImpossibleActions to any other value hides them entirely.
        if (PlayerPrefs.GetInt("HideImpossibleActions", 0) == 0)
        {
            foreach (GameObject btnPrefab in listeactionsdisabled)
            {
                // This check runs before drawing because the enabled loop may already have filled
                // the window. In that case the method returns without drawing any disabled action.
                if (loopi > ShowIndex + 5)
                {
                    // on s'arrête ici et sort de la fonction
                    return;
                }
                if (loopi >= ShowIndex)
                {
                    Debug.Log(btnPrefab);
                    newBtn = Instantiate(btnPrefab, new Vector3(0, 0, 0), Quaternion.identity);
                    // on ajuste pour les écrans 4k
                    if (Screen.height > 1200 && Screen.width > 3000)
                    {
                        float xloc = newBtn.transform.localScale.x * 1.5f;
                        float yloc = newBtn.transform.localScale.y * 1.5f;

                        newBtn.transform.localScale = new Vector3(xloc, yloc, 1);
                    }
                    AjustActionBtnsPos(newBtn);
                }
                loopi++;
                if (loopi > ShowIndex + 5)
                {
                    break;
                }
            }
        }

        



    }
    // verifie si le bouton est activable pour le joueur ou non
    private bool testInteractable(GameObject btn)
    {
        // Checks the button's action against the player. Energy, money, influence and partisans
        // must each cover the cost; an equal amount passes because the test is strict. Any cost
        // above the player's stock makes it fail.
        PnjManager player = GameSetUp.setup.PJ;
        bool isInteractable = true;
        if (btn.GetComponent<ActionBtn>().coutEnergie > player.Energie)
        {
            isInteractable = false;

        }
        if (btn.GetComponent<ActionBtn>().coutArgent > player.Argent)
        {
            isInteractable = false;

        }
        if (btn.GetComponent<ActionBtn>().coutInfluence > player.Influence)
        {
            isInteractable = false;

        }
        if (btn.GetComponent<ActionBtn>().coutPartisans > player.Partisans)
        {
            isInteractable = false;

        }

       // est ce que l'action est accessible en fonction du métier du joueur:200k$ bribe est accesible qu'au statesman
       
        bool jobvalidation = false;
        // At least one job flag must be set on both the action and the player; the else-if chain
        // stops at the first shared flag. An action flagged only spy fails for a player who is
        // only an officer.
        if (btn.GetComponent<ActionBtn>().statesman!=false && player.statesman==true)
        {
            jobvalidation = true;
        }
        else if(btn.GetComponent<ActionBtn>().politicalworker != false && player.politicalworker == true)
        {
            jobvalidation = true;
        }
        else if(btn.GetComponent<ActionBtn>().unionist != false && player.unionist == true)
        {
            jobvalidation = true;
        }
        else if(btn.GetComponent<ActionBtn>().officer != false && player.officer == true)
        {
            jobvalidation = true;
        }
        else if(btn.GetComponent<ActionBtn>().generalissimo != false && player.generalissimo == true)
        {
            jobvalidation = true;
        }
        else if (btn.GetComponent<ActionBtn>().diplomat != false && player.diplomat == true)
        {
            jobvalidation = true;
        }
        else if (btn.GetComponent<ActionBtn>().spy != false && player.spy == true)
        {
            jobvalidation = true;
        }
        else if (btn.GetComponent<ActionBtn>().gamgman != false && player.gamgman == true)
        {
            jobvalidation = true;
        }
        else if (btn.GetComponent<ActionBtn>().terrorist != false && player.terrorist == true)
        {
            jobvalidation = true;
        }

        // si le metier ne correspond pas on desactive 

        if (!jobvalidation)
        {
            isInteractable = false;
        }
        // On failure the Button is made non-interactable, but it is never set back to interactable
        // here, so that is left to whatever created the button.
        if(isInteractable==false)
        {
            btn.GetComponent<Button>().interactable = false;
        }

        return isInteractable;
    }
    private void AjustActionBtnsPos(GameObject btn)
    {
        // The clone is reparented before its local position is set, so the position is measured in
        // PanelAction's space rather than in world space.
        btn.transform.SetParent(PanelAction.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        posY -= 125;
    }
    #region rapports
    // Affiche en jaune les rapport non lus. Gère le compteur d'antériorité pour éviter le spam en jaune des rapports loreux
    private void DisplayRapports()
    {
        // Counts the major reports, plus the minor ones when the player's faction has a relation
        // of at least 25. This is the same rule instantiateRapports uses, so the count matches the
        // list it builds.
        int nbreOfreportsToread = 0;
        nbreOfreportsToread += association.ListeRapports.Count;
        if(association.GetFactionMaxRelation(GameSetUp.setup.PJ.faction) >= 25)
        {
            nbreOfreportsToread += association.ListeRapportsMineurs.Count;
        }
        if(nbreOfreportsToread>0)
        {
            BtnRapports.gameObject.SetActive(true);
        }
        else
        {
            BtnRapports.gameObject.SetActive(false);
        }
        // The panel opens by itself only when the count has grown since the last time. If 3 were
        // stored and there are now 4, it opens; on the next visit with 4 it stays closed. Only
        // counts are compared, not which report is new.
        if(nbreOfreportsToread>0 && nbreOfreportsToread> association.nbreOfReportsread)
        {
            PanelRapports.SetActive(true);
            instantiateRapports();
            association.rapports.SetActive(false);
        }
        else
        {
            PanelRapports.SetActive(false);
        }
        // The count is stored on the association, not on the panel, so each association keeps its
        // own read counter across visits.
        association.nbreOfReportsread = nbreOfreportsToread;
    }

    #endregion

    private void OpenUnitPanel()
    {   
        // The details open only when the association has a recruited-unit slot; the badge calling
        // this is shown only once that unit has a controller.
        if(association.unitRecrut1!=null) 
            armypanel.SetUprisingUnitDetailPanel(association.unitRecrut1);
    }
    private void OpenSGT()
    {
        // Replaces the displayed association and rebuilds the panel in place; the previous
        // association is not kept anywhere.
        association = SetUpAssociations.setup.SGTshanghai;
        SetUp();
    }
    private void OpenProvisionalShanghaiGov()
    {
        association = SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai;
        SetUp();
    }
    private void OpenOldReports()
    {
        
        // Opens the reports whatever the read count. It keeps the current ReportShowIndex, so the
        // list may open on a later page.
        PanelRapports.SetActive(true);
        instantiateRapports();
    }

    private void instantiateRapports()
    {
        CleanReport();
        // These locals shadow the posX and posY fields, so report layout never disturbs the action
        // button cursor. Entries start at (33.7, -183.06) and step down 135 each.
        float posX = 33.7f;
        float posY = -183.06f;
       
        ListeRapportsFinale = new List<string>();
        // les rapports majeurs
        foreach(string rapport in association.ListeRapports)
        {
            ListeRapportsFinale.Add(rapport);
        }
        // les rapport mineurs si le joueur a > 25% de relation avec la faction
        if(association.GetFactionMaxRelation(GameSetUp.setup.PJ.faction)>=25 )
        {
            foreach(string rapport in association.ListeRapportsMineurs)
            {
                ListeRapportsFinale.Add(rapport);
            }
        }
        
        GameObject newBtn;
        int loopi = 0;
        foreach(string rapport in ListeRapportsFinale)
        {
            // The window covers ReportShowIndex to ReportShowIndex + 4, which is five entries. The
            // report prefab needs a TextMeshProUGUI on its root, because the text is set there.
            if (loopi >= ReportShowIndex)
            {
                newBtn = Instantiate(PrefabRapport, new Vector3(0, 0, 0), Quaternion.identity);
                newBtn.transform.SetParent(PanelRapports.transform);
                newBtn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
                posY -= 135;
                newBtn.GetComponent<TextMeshProUGUI>().text = rapport;
               // on ajuste pour les écrans 4k etc etc etc
                Debug.Log("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
                Debug.Log("width: " + Screen.width.ToString());
                Debug.Log("height: " + Screen.height.ToString());
                // The screen tiers are tested in order and only one applies. A width above 3000
                // scales by 1.5 and shifts x by 5. A width above 2000 with height above 1600
                // scales by 1.5. A width above 1900 scales by 1.1 and shifts x by 3. A width under
                // 1600 scales by 0.8. Widths from 1600 to 1900 keep the prefab size, and a
                // 1920-wide screen falls in the 1.1 tier.
                if (Screen.width > 3000)
                {
                    // 4k scale
                    float xloc = newBtn.GetComponent<RectTransform>().localScale.x * 1.5f;
                    float yloc = newBtn.GetComponent<RectTransform>().localScale.y * 1.5f;

                    newBtn.GetComponent<RectTransform>().localScale = new Vector3(xloc, yloc, 1);
                    xloc = newBtn.transform.localPosition.x + 5f;
                    yloc = newBtn.transform.localPosition.y;

                    newBtn.transform.localPosition = new Vector3(xloc, yloc, 0);
                }
                // iphone12 pro 
                else if (Screen.width > 2000 && Screen.height > 1600)
                {
                    float xloc = newBtn.transform.localScale.x * 1.5f;
                    float yloc = newBtn.transform.localScale.y * 1.5f;

                    newBtn.transform.localScale = new Vector3(xloc, yloc, 1);
                }
                // sheild
                else if (Screen.width > 1900)
                {
                    float xloc = newBtn.transform.localScale.x * 1.1f;
                    float yloc = newBtn.transform.localScale.y * 1.1f;
                    newBtn.transform.localScale = new Vector3(xloc, yloc, 1);
                    xloc = newBtn.transform.localPosition.x + 3f;
                    yloc = newBtn.transform.localPosition.y;

                    newBtn.transform.localPosition = new Vector3(xloc, yloc, 0);
                }
                // ipod touch etc
                else
                if (Screen.width < 1600)
                {
                    float xloc = newBtn.transform.localScale.x * 0.8f;
                    float yloc = newBtn.transform.localScale.y * 0.8f;

                    newBtn.transform.localScale = new Vector3(xloc, yloc, 1);
                }
            }

            loopi++;
            if(loopi>ReportShowIndex+4) // on limite l'affichage à 5 rapports
            {
                break;
            }
            
        }
    }

    /// <summary>
    /// Permet de nettoyer la barre d'action
    /// </summary>
    public void CleanActionBtns()
    {
        // The search covers the whole scene, not just PanelAction, so any active object tagged
        // ActionBtn anywhere is destroyed; inactive objects are not returned by the search.
        // Destruction happens at the end of the frame.
        GameObject[] listeBtn = GameObject.FindGameObjectsWithTag("ActionBtn");
        foreach (GameObject prefab in listeBtn)
        {
            Destroy(prefab); // maj de la liste par suppression des actions sbehumbées par le passage de temps, frauduleuses ou non accessibles en fonction du lieu (pas l'aéroport à shanghai...)
        }
    }
    /// <summary>
    /// Permet de nettoyer les rapports affichés
    /// </summary>
    public void CleanReport()
    {
        // Like CleanActionBtns, this clears every active object tagged PrefabsToClean in the
        // scene, not only the report entries under PanelRapports.
        GameObject[] listeBtn = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (GameObject prefab in listeBtn)
        {
            Destroy(prefab);
        }
    }
    
    private void DefileDown()
    {
        // Steps 4 while six are shown, so pages overlap by two. The clamp only triggers past
        // Count: with 10 enabled actions the index goes 0, 4, 8, then 12 is pulled back to 9,
        // which shows one enabled action followed by disabled ones.
        ShowIndex += 4;
        if (ShowIndex > listeactions.Count)
            ShowIndex = listeactions.Count -1;
        // Guards the empty list: with no enabled actions the clamp above gives -1, and this raises
        // it to 0.
        if (ShowIndex < 0)
            ShowIndex = 0;
        DisplayButtons();
    }
    private void DefileUp()
    {
        // Moving up from 0 or 2 goes negative and is raised back to 0; the upper clamp cannot
        // trigger after a decrease unless the list shrank meanwhile.
        ShowIndex -= 4;

        if (ShowIndex > listeactions.Count)
            ShowIndex = listeactions.Count - 1;
        if (ShowIndex < 0)
            ShowIndex = 0;
        DisplayButtons();
    }

    private void DefileReportDown()
    {
        // Report pages show five and step four, so consecutive pages share one report. With 0
        // reports the index becomes -1 and is then raised to 0.
        ReportShowIndex += 4;
        if (ReportShowIndex > ListeRapportsFinale.Count)
            ReportShowIndex = ListeRapportsFinale.Count - 1;
        if (ReportShowIndex < 0)
            ReportShowIndex = 0;
        instantiateRapports();
    }
    private void DefileReportUp()
    {
        // From 0 the index drops to -4 and is raised back to 0, which redraws the first page.
        ReportShowIndex -= 4;

        if (ReportShowIndex > ListeRapportsFinale.Count)
            ReportShowIndex = ListeRapportsFinale.Count - 1;
        if (ReportShowIndex < 0)
            ReportShowIndex = 0;
       instantiateRapports();
    }

    private void OpenListAssocs()
    {
        // The list panel is filled before it becomes active, so its first frame shows current
        // data.
        panellisteorgas.SetPanel();
        panellisteorgas.gameObject.SetActive(true);
    }
    private void OpenFactionBudget()
    {
        // Both the strike committee and the USSR badges lead here: the diplomacy panel is reset to
        // its default view, shown, and switched to the budget tab.
        diplomacy.SetDefaultPanel();
        diplomacy.Diplomacypanel.SetActive(true);
        diplomacy.OpenBudget();
    }
    private void OpenCantonGovernment()
    {
        // Same sequence as OpenFactionBudget, ending on the Canton government view instead of the
        // budget.
        diplomacy.SetDefaultPanel();
        diplomacy.Diplomacypanel.SetActive(true);
        diplomacy.OpenCantonGvt();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
