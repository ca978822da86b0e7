/*
 * Drives the detail panel for one army unit, the unit held in armypanel.Activeunit. Start wires
 * every button to a handler, and most handlers forward the work to ArmyPanel, ActionsManager,
 * DialoguesManager or NavigationManager and then call armypanel.RefreshDetails so the panel shows
 * the new values. An equipment sub-panel stages amounts in the *ToTransfer fields: plus and minus
 * handlers change them by one, by up to 1000 with Ctrl, or all at once with Shift, and Transfer
 * applies them to the unit and its faction in one step. Update tracks the left Shift and Ctrl keys
 * and repeats some plus/minus handlers while their buttons are held. Other handlers page through
 * officer candidates six at a time, cycle through listeunitesJoueur, build a text report, rename
 * the unit and open character sheets.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using System.Collections.Generic;
using TMPro;
using System;

/// <summary>
/// MonoBehaviour behind the army detail panel. The static manager is only assigned in Start, so
/// code that reads ArmyDetailPanel.manager before this component has started gets null.
/// </summary>
public class ArmyDetailPanel : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance; Start overwrites it, so the last instance to start is the one
    /// stored.
    /// </summary>
    public static ArmyDetailPanel manager;
    /// <summary>
    /// Used by OpenCharPanel and OpenTresorierPanel to switch the character sheet to a character of
    /// the same subfaction, or to open the character pool.
    /// </summary>
    public SwitchPJ_Hub switchHub;

    [Header("Army Actions Menu Buttons")][Space(10)]
    public Button OperationsBtn;
    public Button RecruitBtn;
    public Button OrganizeBtn;
    public Button FightBanditsBtn;
    public GameObject PanelMenuActions;

    /// <summary>
    /// Source of the unit every handler acts on (armypanel.Activeunit) and owner of the refresh and
    /// navigation methods. Start binds some of its methods directly, so it must already be assigned
    /// when Start runs.
    /// </summary>
    public ArmyPanel armypanel;

    /// <summary>
    /// Help panel that QuickTuto fills with the quick-actions texts and shows.
    /// </summary>
    public GameObject PanelAideTuto;
    public TextMeshProUGUI TutoTitle;
    public TextMeshProUGUI TutoDescription;
    public Button CloseAmyDetailsBtn;

    [Header("Equiper les troupes")][Space(10)]
    public GameObject PaneauEquipement;
    public Button PanneauEquipementBtn;
    public Button ValidateTransfer;
    [Space(3)]
    public Button RiflesPlus;
    public Button RiflesMinus;
    public Button ArtyPlus;
    public Button ArtyMinus;
    public Button MGPlus;
    public Button MGMinus;
    public Button ArmorPlus;
    public Button ArmorMinus;
    public Button ArmoredTrainPlus;
    public Button ArmoredTrainMinus;
    public Button TrucksPlus;
    public Button TrucksMinus;
    [Space(3)]
    public Boolean ShiftPressed;
    /// <summary>
    /// Set and cleared by Update from the left Control key only. While true, plus and minus buttons
    /// move the staged amount by up to 1000 at once.
    /// </summary>
    public Boolean CtrlPressed;
    [Space(3)]
    public TextMeshProUGUI EquipTitle;
    public TextMeshProUGUI EquipSubTitle;
    public TextMeshProUGUI Validate;
    [Space(3)]
    public TextMeshProUGUI txtRiflesFaction;
    public TextMeshProUGUI txtRiflesUnite;
    /// <summary>
    /// Rifles staged for the unit but not yet moved. The labels show the faction count minus this
    /// value and the unit count plus this value. OpenEquip and Transfer reset it to 0, and
    /// AddRifles only raises it while it is below faction.Armes.
    /// </summary>
    public int RiflesToTransfer;
    [Space(3)]
    public TextMeshProUGUI txtArtyFaction;
    public TextMeshProUGUI txtArtyUnite;
    /// <summary>
    /// Staged artillery, kept by the same rules as RiflesToTransfer against faction.artillerie.
    /// </summary>
    public int ArtyToTransfer;
    [Space(3)]
    public TextMeshProUGUI txtMGFaction;
    public TextMeshProUGUI txtMGUnite;
    /// <summary>
    /// Staged machine guns, kept by the same rules as RiflesToTransfer against
    /// faction.mitrailleuses.
    /// </summary>
    public int MGToTransfer;
    [Space(3)]
    public TextMeshProUGUI txtArmorFaction;
    public TextMeshProUGUI txtArmorUnite;
    /// <summary>
    /// Staged armored cars, kept by the same rules as RiflesToTransfer against
    /// faction.automitrailleuse.
    /// </summary>
    public int ArmorToTransfer;
    [Space(3)]
    public TextMeshProUGUI txtArmoredTrainFaction;
    public TextMeshProUGUI txtArmoredTrainUnite;
    /// <summary>
    /// Staged armored trains. Its buttons are only made interactable by OpenEquip when the unit is
    /// in a town or on a spot with railways.
    /// </summary>
    public int ArmoredTrainToTransfer;
    [Space(3)]
    public TextMeshProUGUI txtTrucksFaction;
    public TextMeshProUGUI txtTrucksUnite;
    /// <summary>
    /// Staged trucks, kept by the same rules as RiflesToTransfer against faction.trucks.
    /// </summary>
    public int TrucksToTransfer;

    [Header("Boutons d'action rapide")][Space(10)]
    public Button QuickActionsInfoBtn;
    [Space(5)]
    public Button QuickCooliesBtn;
    public Button QuickRecrutBtn;
    public Button QuickTrainBtn;
    public Button QuickPayBtn;
    public Button QuickPayEachTurnBtn;
    public Button QuickPromoteBtn;
    public Button QuickTakeSaluteBtn;
    public Button QuickReclaimBtn;
    public Button QuickPlunderBtn;
    public Button QuickCattleBtn;
    public Button QuickPaidCattleBtn;
    public Button QuickWipBtn;
    public Button QuickTerrorGodsBtn;
    public Button QuickRecruitWhiteRussiansBtn;
    public Button QuickRaidRedTerritoryBtn;
    public Button QuickPlunderCaravanBtn;
    public Button QuickSendBackHomeBtn;
    public Button QuickMergeUnitsBtn;
    public Button QuickRecruitMoreHorsemenBtn;
    public Button QuickHandpickTrustedMenBtn;
    public Button QuickCarveOwnDomainBtn;


    [Space(5)]
    public Blink CooliesBlink;
    public Blink RecrutBlink;
    public Blink TrainBlink;
    public Blink LessTroopsBlink;
    public Blink QualityBlink;
    public Blink MoralDownBlink;
    public Blink MoralUpBlink;
    public Button ActionArrowUp;
    public Button ActionArrowDown;
    [Space(5)]
    public Button BtnQuickVoyage;
    public TextMeshProUGUI txtCoutQiVoyage;
    public TextMeshProUGUI txtCoutArgentVoyage;

    [Space(5)]
    public Button NavigateBtn;

    [Space(5)]
    public int quickpayheadontooltipshown; 

    [Space(5)]
    public List<UniteCombattante> listeunitesJoueur;
    public int unitIndex;
    public Button PreviousArmyBtn;
    public Button NextArmyBtn;
    public GameObject NextPreviousHolder;

    [Space(5)]
    public Button BtnLeader;
    public Button BtnTresorier;

    public Button BtnRapport;
    public GameObject RapportPanel;
    public TextMeshProUGUI txtRapportTitre;
    public TextMeshProUGUI txtRapportTexte;

    [Space(5)]
    public Boolean tipArmory;


    [Header("Changement d'officier")][Space(15)]
    public GameObject PanelNewOfficer;
    public Button validateOfficerBtn;
    public UI_Infobulle infobullevalidate;
    [Space(5)]
    public NewCommander Officer1;
    public NewCommander Officer2;
    public NewCommander Officer3;
    public NewCommander Officer4;
    public NewCommander Officer5;
    public NewCommander Officer6;
    [Space(5)]
    public List<GameObject> ListSelectedCommanders;
    /// <summary>
    /// Rebuilt from scratch on every SetListOfficers call, so new faction members appear when the
    /// list is paged or reopened.
    /// </summary>
    public List<PnjManager> CandidateCommanders;
    /// <summary>
    /// ValidateNewOfficer installs this character as the unit's Controller.
    /// </summary>
    public PnjManager selectedNewOfficer;
    [Space(5)]
    public int IndexListCommanders;
    public Button arrowListCommandersLeft;
    public Button arrowListCommandersRight;

    [Space(5)]
    public Button OpenOfficerSelectionBtn;
    public Image PJIcon;

    [Space(5)]
    public Button Rename;
    public Button ValidateRename;
    public TMP_InputField renameInputField;
    public TextMeshProUGUI newnameTmp;

    [Space(5)]
    public Button LongueMarchBtn;

    /// <summary>
    /// Unity calls Start once per component, so each listener is added only once even when the
    /// panel is hidden and shown again. Every referenced button and the armypanel field must be
    /// assigned before this runs.
    /// </summary>
    void Start()
    {
        // Published before any listener can fire, so handlers and outside code can reach the panel
        // through ArmyDetailPanel.manager.
        manager = this;
        OperationsBtn.onClick.AddListener(InstantiateStrategicActions);
        RecruitBtn.onClick.AddListener(InstantiateRecruitAndTrainActions);
        OrganizeBtn.onClick.AddListener(InstantiateOrganizationActions);
        FightBanditsBtn.onClick.AddListener(InstantiatePeaceKeepingActions);
        CloseAmyDetailsBtn.onClick.AddListener(Close);

        PanneauEquipementBtn.onClick.AddListener(OpenEquip);

        RiflesPlus.onClick.AddListener(AddRifles);
        RiflesMinus.onClick.AddListener(LessRifles);
        ArtyPlus.onClick.AddListener(AddArty);
        ArtyMinus.onClick.AddListener(LessArty);
        MGPlus.onClick.AddListener(AddMG);
        MGMinus.onClick.AddListener(LessMG);
        ArmorPlus.onClick.AddListener(AddArmor);
        ArmorMinus.onClick.AddListener(LessArmor);
        ArmoredTrainPlus.onClick.AddListener(AddArmoredTrain);
        ArmoredTrainMinus.onClick.AddListener(LessArmoredTrain);
        TrucksPlus.onClick.AddListener(AddTrucks);
        TrucksMinus.onClick.AddListener(LessTrucks);

        ValidateTransfer.onClick.AddListener(Transfer);

        QuickCooliesBtn.onClick.AddListener(QuickCoolies);
        QuickRecrutBtn.onClick.AddListener(QuickRecrut);
        QuickRecruitMoreHorsemenBtn.onClick.AddListener(QuickRecruitHorsemen);
        QuickHandpickTrustedMenBtn.onClick.AddListener(QuickHandpickTrusted);
        QuickTrainBtn.onClick.AddListener(QuickTrain);
        QuickPayBtn.onClick.AddListener(QuickPay);
        QuickPromoteBtn.onClick.AddListener(QuickPromote);
        QuickTakeSaluteBtn.onClick.AddListener(QuickTakeSalute);
        QuickReclaimBtn.onClick.AddListener(QuickReclaim);
        QuickPlunderBtn.onClick.AddListener(QuickPlunder);
        QuickCattleBtn.onClick.AddListener(QuickCattle);
        QuickPaidCattleBtn.onClick.AddListener(QuickPaidCattle);
        QuickWipBtn.onClick.AddListener(QuickWip);
        QuickTerrorGodsBtn.onClick.AddListener(QuickTerrorGods);
        QuickRecruitWhiteRussiansBtn.onClick.AddListener(QuickRecruitWhiteRussians);
        QuickRaidRedTerritoryBtn.onClick.AddListener(QuickRaidRedTerritory);
        QuickPlunderCaravanBtn.onClick.AddListener(QuickPlunderCaravan);
        QuickSendBackHomeBtn.onClick.AddListener(QuickSendbackHome);
        QuickMergeUnitsBtn.onClick.AddListener(QuickMergeUnits);
        QuickActionsInfoBtn.onClick.AddListener(QuickTuto);
        QuickPayEachTurnBtn.onClick.AddListener(QuickPayEachTurn);
        QuickCarveOwnDomainBtn.onClick.AddListener(QuickCarveOwnDomain);



        // These listeners are bound straight to armypanel's own methods, so the scroll arrows and
        // the back button act on ArmyPanel without passing through this class.
        ActionArrowUp.onClick.AddListener(armypanel.DefileActionsUp);
        ActionArrowDown.onClick.AddListener(armypanel.DefileActionsDown);

        NavigateBtn.onClick.AddListener(armypanel.NavigateBack);

        PreviousArmyBtn.onClick.AddListener(PreviousArmy);
        NextArmyBtn.onClick.AddListener(NextArmy);

        BtnLeader.onClick.AddListener(OpenCharPanel);
        BtnTresorier.onClick.AddListener(OpenTresorierPanel);

        BtnRapport.onClick.AddListener(DisplayReport);

        BtnQuickVoyage.onClick.AddListener(QuickTravel);

        validateOfficerBtn.onClick.AddListener(ValidateNewOfficer);

        OpenOfficerSelectionBtn.onClick.AddListener(OpenOfficerSelection);

        Rename.onClick.AddListener(ToggleRename);
        ValidateRename.onClick.AddListener(ChangeName);

        arrowListCommandersLeft.onClick.AddListener(DefileOfficersLeft);
        arrowListCommandersRight.onClick.AddListener(DefileOfficersRight);

        LongueMarchBtn.onClick.AddListener(OpenMapAtDestination);
    }

    /// <summary>
    /// Clears the blink flags, then leaves the detail view in one of two ways depending on whether
    /// the ArmyPanel object is active in the hierarchy. After that it shows the pending pay tip, if
    /// any, and turns off all tooltips.
    /// </summary>
    void Close()
    {
        CooliesBlink.isblinking = false;
        RecrutBlink.isblinking = false;
        TrainBlink.isblinking = false;
        LessTroopsBlink.isblinking = false;
        QualityBlink.isblinking = false;
        MoralDownBlink.isblinking = false;
        // When ArmyPanel is visible, the panel returns to its forces list, rebuilds the unit
        // entries and hides only this detail panel. Otherwise ArmyPanel closes the details itself
        // and the UI hover flag is cleared, so map input is no longer treated as hovering the UI.
        if (armypanel.gameObject.activeInHierarchy)
        {
            armypanel.VosForcesPanel.SetActive(true);
            armypanel.InstaniateUnites();
            gameObject.SetActive(false);
        }
        else
        {
            armypanel.CloseAmyDetails();
            NavigationManager.manager.is_UI_Hover = false;
        }
        // State 1 is only set by QuickPay. Showing the tip here and moving to state 2 means the
        // tip appears once, after the panel is closed instead of over it.
        if(quickpayheadontooltipshown == 1)
        {
            quickpayheadontooltipshown = 2;
            //Activer le panel des indications
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("TiredofPayingYourArmiesEachTurnheadontips");
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("TiredofPayingYourArmiesEachTurnheadondescription");
        }
        NavigationManager.manager.TurnOffAllTooltips();

    }

    /// <summary>
    /// Each category button resets armypanel.ShowActionIndex to 0 before the list is rebuilt, so
    /// the new list starts from index 0 instead of the position scrolled in the previous category.
    /// </summary>
    void InstantiateStrategicActions()
    {
        armypanel.ShowActionIndex = 0;
        armypanel.InstantiateStrategicActions();
    }
    void InstantiateRecruitAndTrainActions()
    {
        armypanel.ShowActionIndex = 0;
        armypanel.InstantiateRecruitAndTrainActions(false);
    }
    void InstantiateOrganizationActions()
    {
        armypanel.ShowActionIndex = 0;
        armypanel.InstantiateOrganizationActions(false);
    }
    void InstantiatePeaceKeepingActions()
    {
        armypanel.ShowActionIndex = 0;
        armypanel.InstantiatePeaceKeepingActions(false);
    }

    /// <summary>
    /// Opens the "Voyager" dialogue action instead of moving the unit directly; the dialogue system
    /// handles the rest.
    /// </summary>
    void QuickTravel()
    {
        DialoguesManager.manager.OpenNewDialogueAction("Voyager");
    }

    /// <summary>
    /// Shows the officer-change button only when GameSetUp.setup.PJ is generalissimo and is the
    /// unit's current Controller. A null unit, or any other controller, hides it. When shown, the
    /// button's icon is taken from GameSetUp.setup.PJ.icone.
    /// </summary>
    public void SetOfficerBtn(UniteCombattante unit)
    {
        //Verifie si c est le generalissime pour montrer le bouton de changmeent d'officier
        //Si on est le generalissime et l officier = la faction il faut que l'on puisse modifier l'officier
        if(GameSetUp.setup.PJ.generalissimo && unit != null && unit.Controller == GameSetUp.setup.PJ)
        {
            OpenOfficerSelectionBtn.gameObject.SetActive(true);
            PJIcon.sprite = GameSetUp.setup.PJ.icone;
        }
        else
        {
            OpenOfficerSelectionBtn.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Opens the officer picker with paging reset to the first candidate, then fills the six slots.
    /// </summary>
    public void OpenOfficerSelection()
    {
        //On ouvre la liste
        PanelNewOfficer.SetActive(true);
        //On remet le compte de 0
        IndexListCommanders = 0;
        SetListOfficers();
    }

    /// <summary>
    /// Rebuilds the candidate list and fills six slots from the window that starts at
    /// IndexListCommanders. Slot k gets CandidateCommanders[IndexListCommanders + k], or null when
    /// the list is shorter. Each slot then redraws itself through SetButton. The arrows and the
    /// validate button are set up last.
    /// </summary>
    public void SetListOfficers()
    {
        //On met a jour la liste des candidats faction (si il y a des nouveaux persos)
        CandidateCommanders = new List<PnjManager>();
        //On check la liste de la faction puisque le PJ n il faut regarder que qui est ou peut etre affecte a la faction
        //Il ne faut que des officiers
        foreach (PnjManager perso in armypanel.Activeunit.faction.GetValidListFactionMembers())
        {
            //On verifie que ce ne soit pas le controller actuel
            if ((perso != armypanel.Activeunit.Controller))
            {
                //Il faut que ce soit un officier
                if (perso.generalissimo || perso.officer || perso.police || perso.bandit || perso.warlord)
                {
                    CandidateCommanders.Add(perso);
                }
            }
        }
        Debug.Log("<color=purple><b>COUNT: " + CandidateCommanders.Count + "</color>");
        //Premier emplacement
        if (CandidateCommanders.Count > IndexListCommanders)
        {
            Officer1.commander = CandidateCommanders[IndexListCommanders];
        }
        else
        {
            Officer1.commander = null;
        }
        //Deuxieme emplacement
        if (CandidateCommanders.Count > IndexListCommanders + 1)
        {
            Officer2.commander = CandidateCommanders[IndexListCommanders + 1];
        }
        else
        {
            Officer2.commander = null;
        }
        //Troisieme emplacement
        if (CandidateCommanders.Count > IndexListCommanders + 2)
        {
            Officer3.commander = CandidateCommanders[IndexListCommanders + 2];
        }
        else
        {
            Officer3.commander = null;
        }
        //Quatrieme emplacement
        if (CandidateCommanders.Count > IndexListCommanders + 3)
        {
            Officer4.commander = CandidateCommanders[IndexListCommanders + 3];
        }
        else
        {
            Officer4.commander = null;
        }
        //Cinquieme emplacement
        if (CandidateCommanders.Count > IndexListCommanders + 4)
        {
            Officer5.commander = CandidateCommanders[IndexListCommanders + 4];
        }
        else
        {
            Officer5.commander = null;
        }
        //Sixieme emplacement
        if (CandidateCommanders.Count > IndexListCommanders + 5)
        {
            Officer6.commander = CandidateCommanders[IndexListCommanders + 5];
        }
        else
        {
            Officer6.commander = null;
        }
        //On met le bouton right et on le cache si besoin
        if (CandidateCommanders.Count > IndexListCommanders + 6)
        {
            arrowListCommandersRight.gameObject.SetActive(true);
        }
        else
        {
            arrowListCommandersRight.gameObject.SetActive(false);
        }
        if (IndexListCommanders > 0)
        {
            arrowListCommandersLeft.gameObject.SetActive(true);
        }
        else
        {
            arrowListCommandersLeft.gameObject.SetActive(false);
        }




        Officer1.SetButton();
        Officer2.SetButton();
        Officer3.SetButton();
        Officer4.SetButton();
        Officer5.SetButton();
        Officer6.SetButton();

        // The button can only be clicked when the player has at least 25 Influence and 2 Energie,
        // the same amounts ValidateNewOfficer deducts. Its tooltip key switches to match.
        if(GameSetUp.setup.PJ.Influence < 25 || GameSetUp.setup.PJ.Energie < 2)
        {
            validateOfficerBtn.interactable = false;
            infobullevalidate.InfobulleValue = "infobulleNewOfficerNot";
        }
        else
        {
            validateOfficerBtn.interactable = true;
            infobullevalidate.InfobulleValue = "infobulleNewOfficer";
        }

        // The validate button is hidden in both cases, after interactable has been set; this
        // method never shows it again.
        validateOfficerBtn.gameObject.SetActive(false);
    }


    /// <summary>
    /// Nothing here bounds the index from above. SetListOfficers only shows the right arrow while
    /// more candidates remain beyond the sixth slot.
    /// </summary>
    void DefileOfficersRight()
    {
        SoundManager.manager.MakeClicSound();
        IndexListCommanders += 1;
        Debug.Log("<color=orange><b>CLICKED RIGHT! COUNT: " + CandidateCommanders.Count + "</color>");
        SetListOfficers();
    }

    /// <summary>
    /// Steps back one candidate and clamps at 0, so the first slot never points before the start of
    /// the list.
    /// </summary>
    void DefileOfficersLeft()
    {
        SoundManager.manager.MakeClicSound();
        IndexListCommanders -= 1;
        if(IndexListCommanders < 0)
        {
            IndexListCommanders = 0;
        }
        SetListOfficers();
    }

    /// <summary>
    /// Charges the cost, replaces the unit's Controller with selectedNewOfficer, refreshes and
    /// closes the picker. No affordability check happens here; SetListOfficers gates the cost
    /// through the button's interactable flag.
    /// </summary>
    void ValidateNewOfficer()
    {
        //Necessite d 'avoir 25 d influence et 2 energies
        GameSetUp.setup.PJ.Energie -= 2;
        GameSetUp.setup.PJ.Influence -= 25;

        // If GameSetUp.setup.PJ was personally leading this unit, that link is cleared, because
        // the unit gets a different Controller just below.
        if(GameSetUp.setup.PJ.leadPersonally == armypanel.Activeunit)
        {
            GameSetUp.setup.PJ.leadPersonally = null;
        }

        //On remplace l'officier
        armypanel.Activeunit.Controller = selectedNewOfficer;
        //On remet a jour car ca revient a changer la panel
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakePaySound();
        PanelNewOfficer.SetActive(false);
    }

    /// <summary>
    /// Resets all staged amounts to 0 before filling the labels. Because of this, each label first
    /// shows the plain faction and unit totals: for example, faction.Armes 500 and unit guns 200
    /// display as 500 and 200.
    /// </summary>
    void OpenEquip()
    {
        // The armored-train buttons start disabled and the unit-side label reads "norails". Both
        // are only changed when the location check below passes.
        ArmoredTrainPlus.interactable = false;
        ArmoredTrainMinus.interactable = false;
        RiflesToTransfer = 0;
        ArtyToTransfer = 0;
        MGToTransfer = 0;
        ArmorToTransfer = 0;
        ArmoredTrainToTransfer = 0;
        TrucksToTransfer = 0;
        PaneauEquipement.SetActive(true);

        EquipTitle.text = I18n.DisplayText("equiptitle");
        EquipSubTitle.text = I18n.DisplayText("equipsubtitle");
        Validate.text = I18n.DisplayText("validate");

        //texte
        txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer).ToString();
        txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns + RiflesToTransfer).ToString();
        txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer).ToString();
        txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie + ArtyToTransfer).ToString();
        txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer).ToString();
        txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses + MGToTransfer).ToString();
        txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer).ToString();
        txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse + ArmorToTransfer).ToString();
        txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer).ToString();
        txtArmoredTrainUnite.text = I18n.DisplayText("norails");
        txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer).ToString();
        txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks + TrucksToTransfer).ToString();

        // Armored trains can only be moved when the unit's province is a town, or when the unit
        // has a province spot with railways. provinceSpots is null-checked before Railways is
        // read.
        if (armypanel.Activeunit.province.isTown || (armypanel.Activeunit.provinceSpots != null && armypanel.Activeunit.provinceSpots.Railways))
        {
            //On donne la possibilite de transfer le train blindé
            ArmoredTrainPlus.interactable = true;
            ArmoredTrainMinus.interactable = true;
            txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain + ArmoredTrainToTransfer).ToString();


        }

        // The armory tip appears only when head-on tips are enabled globally and it has not yet
        // been shown by this instance.
        if(GameSetUp.setup.headOnTips && tipArmory == false)
        {
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("ArmoryManagementheadontitle");
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("ArmoryManagementheadondescription");
            tipArmory = true;
        }


    }

    /// <summary>
    /// Commits every staged amount: each one is added to the unit and subtracted from the unit's
    /// faction, then reset to 0. The panel is refreshed at the end.
    /// </summary>
    void Transfer()
    {
        armypanel.Activeunit.guns += RiflesToTransfer;
        armypanel.Activeunit.artillerie += ArtyToTransfer;
        armypanel.Activeunit.mitrailleuses += MGToTransfer;
        armypanel.Activeunit.automitrailleuse += ArmorToTransfer;
        armypanel.Activeunit.armoredTrain += ArmoredTrainToTransfer;
        armypanel.Activeunit.trucks += TrucksToTransfer;
        armypanel.Activeunit.faction.Armes -= RiflesToTransfer;
        armypanel.Activeunit.faction.artillerie -= ArtyToTransfer;
        armypanel.Activeunit.faction.mitrailleuses -= MGToTransfer;
        armypanel.Activeunit.faction.automitrailleuse -= ArmorToTransfer;
        armypanel.Activeunit.faction.armoredTrain -= ArmoredTrainToTransfer;
        armypanel.Activeunit.faction.trucks -= TrucksToTransfer;
        RiflesToTransfer = 0;
        ArtyToTransfer = 0;
        MGToTransfer = 0;
        ArmorToTransfer = 0;
        TrucksToTransfer = 0;
        // The staged armored-train count is checked before it is reset, because SetApparence is
        // only called when at least one train was actually moved. Resetting it first would skip
        // that call.
        if (ArmoredTrainToTransfer > 0)
        {
            armypanel.Activeunit.SetApparence();
        }
        ArmoredTrainToTransfer = 0;
        // When connected through Photon, the new unit totals for guns, artillery, machine guns and
        // armored cars are sent to all clients by RPC.
        if (PhotonNetwork.IsConnected)
        {
            armypanel.Activeunit.photonView.RPC("SetGuns", RpcTarget.All, armypanel.Activeunit.guns);
            armypanel.Activeunit.photonView.RPC("SetArtillery", RpcTarget.All, armypanel.Activeunit.artillerie);
            armypanel.Activeunit.photonView.RPC("SetMitrailleuses", RpcTarget.All, armypanel.Activeunit.mitrailleuses);
            armypanel.Activeunit.photonView.RPC("SetAutomistrailleuse", RpcTarget.All, armypanel.Activeunit.automitrailleuse);
        }
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    /// <summary>
    /// Adding faction.Armes minus the staged amount sets the staged amount to exactly
    /// faction.Armes. For example, with Armes 500 and 120 staged, it adds 380 to reach 500, and the
    /// faction label then shows 0.
    /// </summary>
    void TransferAllRifles()
    {
        RiflesToTransfer += GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer;
        //Update
        txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer).ToString();
        txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns + RiflesToTransfer).ToString();
    }

    /// <summary>
    /// Shows the raw totals and drops everything staged, undoing all Add presses since the last
    /// Transfer.
    /// </summary>
    void UnTransferAllRifles()
    {
        Debug.Log("rifles pour transfer " + RiflesToTransfer);
        //Update
        txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes).ToString();
        txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns).ToString();
        RiflesToTransfer = 0;
    }

    /// <summary>
    /// Does nothing once the staged amount has reached faction.Armes. Otherwise Shift stages
    /// everything, Ctrl stages up to 1000 more, and a plain click stages one more. Update can call
    /// this every frame while the button is held.
    /// </summary>
    void AddRifles()
    {
        if (RiflesToTransfer < GameSetUp.setup.PJ.faction.Armes)
        {
            if (ShiftPressed)
            {
                TransferAllRifles();
                return;
            }
            // Ctrl step: negative values are first clamped to 0, and this can write 0 back into
            // faction.Armes itself. The step is then capped by what remains. For example, with
            // Armes 2500 and 1800 staged, x = min(1000, 700) = 700, which brings the staged amount
            // to 2500.
            if (CtrlPressed)
            {
                int x = 1000;
                if(RiflesToTransfer < 0)
                {
                    RiflesToTransfer = 0;
                }//surtout pas coleren plus
                if(GameSetUp.setup.PJ.faction.Armes < 0)
                {
                    GameSetUp.setup.PJ.faction.Armes = 0;
                }
                if (x > GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer)
                {
                    x = GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer;
                }
                RiflesToTransfer += x;
                txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer).ToString();
                txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns + RiflesToTransfer).ToString();
                return;
            }
            RiflesToTransfer += 1;
            //Update
            txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer).ToString();
            txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns + RiflesToTransfer).ToString();
        }
    }
    /// <summary>
    /// Does nothing when nothing is staged. Shift clears everything, Ctrl removes up to 1000, and a
    /// plain click removes one.
    /// </summary>
    void LessRifles()
    {
        if (RiflesToTransfer > 0 && ShiftPressed)
        {
            UnTransferAllRifles();
            return;
        }
        // The step is capped at the staged amount, so the result never goes below 0. For example,
        // 1300 staged becomes 300, and the next Ctrl click removes the last 300.
        if (RiflesToTransfer > 0 && CtrlPressed)
        {
            int x = 1000;
            if (x > RiflesToTransfer)
            {
                x = RiflesToTransfer;
            }
            if (x < 0)
            {
                x = 0;
            }
            if(RiflesToTransfer < 0) //Pour eviter d'avoir des soucis ensuite
            {
                RiflesToTransfer = 0;
            }
            RiflesToTransfer -= x;
            txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer).ToString();
            txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns + RiflesToTransfer).ToString();
            return;
        }
        if(RiflesToTransfer > 0)
        {
            RiflesToTransfer -= 1;
            txtRiflesFaction.text = I18n.DisplayText("guns") + ": " + (GameSetUp.setup.PJ.faction.Armes - RiflesToTransfer).ToString();
            txtRiflesUnite.text = I18n.DisplayText("guns") + ": " + (armypanel.Activeunit.guns + RiflesToTransfer).ToString();
        }
        
    }
    /// <summary>
    /// Sets the staged artillery to faction.artillerie. For example, with 40 available and 5
    /// staged, it adds 35.
    /// </summary>
    void TransferAllArty()
    {
        ArtyToTransfer += GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer;
        //Update
        txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer).ToString();
        txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie + ArtyToTransfer).ToString();
    }

    void UnTransferAllArty()
    {
        //Update
        txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie).ToString();
        txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie).ToString();
        ArtyToTransfer = 0;
    }

    /// <summary>
    /// Same three modes as AddRifles, applied to artillery against faction.artillerie. A plain
    /// click adds exactly one piece.
    /// </summary>
    void AddArty()
    {
        if (ArtyToTransfer < GameSetUp.setup.PJ.faction.artillerie)//back de 10 à 1
        {
            if (ShiftPressed)
            {
                TransferAllArty();
                return;
            }
            // Ctrl step capped by what remains. For example, with 12 pieces available and 4
            // staged, x = min(1000, 8) = 8, so all 12 end up staged.
            if (CtrlPressed)
            {
                int x = 1000;
                if (ArtyToTransfer < 0)
                {
                    ArtyToTransfer = 0;
                }
                if (GameSetUp.setup.PJ.faction.artillerie < 0)
                {
                    GameSetUp.setup.PJ.faction.artillerie = 0;
                }
                if (x > GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer)
                {
                    x = GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer;
                }
                ArtyToTransfer += x;
                txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer).ToString();
                txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie + ArtyToTransfer).ToString();
                return;
            }
            ArtyToTransfer += 1;
            txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer).ToString();
            txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie + ArtyToTransfer).ToString();
        }

    }
    /// <summary>
    /// Same modes as LessRifles for artillery. The Ctrl step takes min(1000, staged), so a large
    /// step can at most return the staged amount to 0.
    /// </summary>
    void LessArty()
    {
        if (ArtyToTransfer > 0 && ShiftPressed)
        {
            UnTransferAllArty();
            return;
        }
        if (ArtyToTransfer > 0 && CtrlPressed)
        {
            int x = 1000;
            if (x > ArtyToTransfer)
            {
                x = ArtyToTransfer;
            }
            ArtyToTransfer -= x;
            txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer).ToString();
            txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie + ArtyToTransfer).ToString();
            return;
        }
        if (ArtyToTransfer > 0)
        {
            ArtyToTransfer -= 1;
            txtArtyFaction.text = I18n.DisplayText("artillery") + ": " + (GameSetUp.setup.PJ.faction.artillerie - ArtyToTransfer).ToString();
            txtArtyUnite.text = I18n.DisplayText("artillery") + ": " + (armypanel.Activeunit.artillerie + ArtyToTransfer).ToString();
        }
    }
    /// <summary>
    /// Sets the staged machine guns to faction.mitrailleuses, whatever was staged before.
    /// </summary>
    void TransferAllMG()
    {
        MGToTransfer += GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer;
        //Update
        txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer).ToString();
        txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses + MGToTransfer).ToString();
    }

    void UnTransferAllMG()
    {
        //Update
        txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses).ToString();
        txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses).ToString();
        MGToTransfer = 0;
    }

    /// <summary>
    /// Same three modes as AddRifles for machine guns. The guard stops all staging once the staged
    /// amount equals faction.mitrailleuses.
    /// </summary>
    void AddMG()
    {
        if (MGToTransfer < GameSetUp.setup.PJ.faction.mitrailleuses)//back de 10 à 1
        {
            if (ShiftPressed)
            {
                TransferAllMG();
                return;
            }
            // Negative staged and faction values are clamped to 0 before the cap is computed. For
            // example, with 300 available and 0 staged, the Ctrl step stages all 300, because 300
            // is below 1000.
            if (CtrlPressed)
            {
                int x = 1000;
                if (MGToTransfer < 0)
                {
                    MGToTransfer = 0;
                }
                if (GameSetUp.setup.PJ.faction.mitrailleuses < 0)
                {
                    GameSetUp.setup.PJ.faction.mitrailleuses = 0;
                }
                if (x > GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer)
                {
                    x = GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer;
                }
                MGToTransfer += x;
                txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer).ToString();
                txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses + MGToTransfer).ToString();
                return;
            }
            MGToTransfer += 1;
            txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer).ToString();
            txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses + MGToTransfer).ToString();
        }

    }
    /// <summary>
    /// Same modes as LessRifles for machine guns. Nothing happens while MGToTransfer is 0.
    /// </summary>
    void LessMG()
    {
        if (MGToTransfer > 0 && ShiftPressed)
        {
            UnTransferAllMG();
            return;
        }
        if (MGToTransfer > 0 && CtrlPressed)
        {
            int x = 1000;
            if (x > MGToTransfer)
            {
                x = MGToTransfer;
            }
            MGToTransfer -= x;
            txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer).ToString();
            txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses + MGToTransfer).ToString();
            return;
        }
        if (MGToTransfer > 0)
        {
            MGToTransfer -= 1;
            txtMGFaction.text = I18n.DisplayText("mitrailleuses") + ": " + (GameSetUp.setup.PJ.faction.mitrailleuses - MGToTransfer).ToString();
            txtMGUnite.text = I18n.DisplayText("mitrailleuses") + ": " + (armypanel.Activeunit.mitrailleuses + MGToTransfer).ToString();
        }
    }

    /// <summary>
    /// Sets the staged armored cars to faction.automitrailleuse.
    /// </summary>
    void TransferAllArmor()
    {
        ArmorToTransfer += GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer;
        //Update
        txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer).ToString();
        txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse + ArmorToTransfer).ToString();
    }

    void UnTransferAllArmor()
    {
        //Update
        txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse).ToString();
        txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse).ToString();
        ArmorToTransfer = 0;
    }

    /// <summary>
    /// Same three modes as AddRifles for armored cars against faction.automitrailleuse.
    /// </summary>
    void AddArmor()
    {
        if (ArmorToTransfer < GameSetUp.setup.PJ.faction.automitrailleuse)//back de 10 à 1
        {
            if (ShiftPressed)
            {
                TransferAllArmor();
                return;
            }
            if (CtrlPressed)
            {
                int x = 1000;
                if(ArmorToTransfer < 0)
                {
                    ArmorToTransfer = 0;
                }
                if (GameSetUp.setup.PJ.faction.automitrailleuse < 0)
                {
                    GameSetUp.setup.PJ.faction.automitrailleuse = 0;
                }
                if (x > GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer)
                {
                    x = GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer;
                }
                ArmorToTransfer += x;
                txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer).ToString();
                txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse + ArmorToTransfer).ToString();
                return;
            }
            ArmorToTransfer += 1;
            txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer).ToString();
            txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse + ArmorToTransfer).ToString();
        }

    }
    /// <summary>
    /// The outer check means every mode needs at least one staged armored car. The result cannot
    /// drop below 0: for example, with 7 staged, Ctrl removes min(1000, 7) = 7.
    /// </summary>
    void LessArmor()
    {
        if (ArmorToTransfer > 0)
        {
            if (ShiftPressed)
            {
                UnTransferAllArmor();
                return;
            }
            if (ArmorToTransfer > 0 && CtrlPressed)
            {
                int x = 1000;
                if (x > ArmorToTransfer)
                {
                    x = ArmorToTransfer;
                }
                ArmorToTransfer -= x;
                txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer).ToString();
                txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse + ArmorToTransfer).ToString();
                return;
            }
            ArmorToTransfer -= 1;
            txtArmorFaction.text = I18n.DisplayText("armoredcars") + ": " + (GameSetUp.setup.PJ.faction.automitrailleuse - ArmorToTransfer).ToString();
            txtArmorUnite.text = I18n.DisplayText("armoredcars") + ": " + (armypanel.Activeunit.automitrailleuse + ArmorToTransfer).ToString();
        }
    }

    /// <summary>
    /// Sets the staged armored trains to faction.armoredTrain and writes the unit-side label,
    /// replacing the "norails" text.
    /// </summary>
    void TransferAllArmoredTrain()
    {
        ArmoredTrainToTransfer += GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer;
        //Update
        txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer).ToString();
        txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain + ArmoredTrainToTransfer).ToString();
    }

    void UnTransferAllArmoredTrain()
    {
        //Update
        txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain).ToString();
        txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain).ToString();
        ArmoredTrainToTransfer = 0;
    }

    /// <summary>
    /// Same three modes as AddRifles for armored trains. Update does not repeat this handler while
    /// the button is held, so each click acts once.
    /// </summary>
    void AddArmoredTrain()
    {
        if (ArmoredTrainToTransfer < GameSetUp.setup.PJ.faction.armoredTrain)
        {
            if (ShiftPressed)
            {
                TransferAllArmoredTrain();
                return;
            }
            // For example, with 2 trains available and 0 staged, x = min(1000, 2) = 2, so both are
            // staged with one Ctrl click.
            if (CtrlPressed)
            {
                int x = 1000;
                if (ArmoredTrainToTransfer < 0)
                {
                    ArmoredTrainToTransfer = 0;
                }
                if (GameSetUp.setup.PJ.faction.armoredTrain < 0)
                {
                    GameSetUp.setup.PJ.faction.armoredTrain = 0;
                }
                if (x > GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer)
                {
                    x = GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer;
                }
                ArmoredTrainToTransfer += x;
                txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer).ToString();
                txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain + ArmoredTrainToTransfer).ToString();
                return;
            }
            ArmoredTrainToTransfer += 1;
            txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer).ToString();
            txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain + ArmoredTrainToTransfer).ToString();
        }

    }
    /// <summary>
    /// Same modes as LessArmor for armored trains. Like the plus button, this only acts once per
    /// click.
    /// </summary>
    void LessArmoredTrain()
    {
        if (ArmoredTrainToTransfer > 0)
        {
            if (ShiftPressed)
            {
                UnTransferAllArmoredTrain();
                return;
            }
            if (ArmoredTrainToTransfer > 0 && CtrlPressed)
            {
                int x = 1000;
                if (x > ArmoredTrainToTransfer)
                {
                    x = ArmoredTrainToTransfer;
                }
                ArmoredTrainToTransfer -= x;
                txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer).ToString();
                txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain + ArmoredTrainToTransfer).ToString();
                return;
            }
            ArmoredTrainToTransfer -= 1;
            txtArmoredTrainFaction.text = I18n.DisplayText("armoredtrain") + ": " + (GameSetUp.setup.PJ.faction.armoredTrain - ArmoredTrainToTransfer).ToString();
            txtArmoredTrainUnite.text = I18n.DisplayText("armoredtrain") + ": " + (armypanel.Activeunit.armoredTrain + ArmoredTrainToTransfer).ToString();
        }
    }

    /// <summary>
    /// Sets the staged trucks to faction.trucks.
    /// </summary>
    void TransferAllTrucks()
    {
        TrucksToTransfer += GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer;
        //Update
        txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer).ToString();
        txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks + TrucksToTransfer).ToString();
    }

    void UnTransferAllTrucks()
    {
        //Update
        txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks).ToString();
        txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks).ToString();
        TrucksToTransfer = 0;
    }

    /// <summary>
    /// Same three modes as AddRifles for trucks. Update does not repeat the truck buttons, so each
    /// click acts once.
    /// </summary>
    void AddTrucks()
    {
        if (TrucksToTransfer < GameSetUp.setup.PJ.faction.trucks)
        {
            if (ShiftPressed)
            {
                TransferAllTrucks();
                return;
            }
            // For example, with 1500 trucks available and 200 staged, x = min(1000, 1300) = 1000,
            // which brings the staged amount to 1200; the next Ctrl click adds the last 300.
            if (CtrlPressed)
            {
                int x = 1000;
                if (TrucksToTransfer < 0)
                {
                    TrucksToTransfer = 0;
                }
                if (GameSetUp.setup.PJ.faction.trucks < 0)
                {
                    GameSetUp.setup.PJ.faction.trucks = 0;
                }
                if (x > GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer)
                {
                    x = GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer;
                }
                TrucksToTransfer += x;
                txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer).ToString();
                txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks + TrucksToTransfer).ToString();
                return;
            }
            TrucksToTransfer += 1;
            txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer).ToString();
            txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks + TrucksToTransfer).ToString();
        }
    }
    /// <summary>
    /// Same modes as LessArmor for trucks. The outer check keeps TrucksToTransfer from going below
    /// 0.
    /// </summary>
    void LessTrucks()
    {
        if (TrucksToTransfer > 0)
        {
            if (ShiftPressed)
            {
                UnTransferAllTrucks();
                return;
            }
            if (TrucksToTransfer > 0 && CtrlPressed)
            {
                int x = 1000;
                if (x > TrucksToTransfer)
                {
                    x = TrucksToTransfer;
                }
                TrucksToTransfer -= x;
                txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer).ToString();
                txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks + TrucksToTransfer).ToString();
                return;
            }
            TrucksToTransfer -= 1;
            txtTrucksFaction.text = I18n.DisplayText("trucks") + ": " + (GameSetUp.setup.PJ.faction.trucks - TrucksToTransfer).ToString();
            txtTrucksUnite.text = I18n.DisplayText("trucks") + ": " + (armypanel.Activeunit.trucks + TrucksToTransfer).ToString();
        }
    }



    /// <summary>
    /// Each quick action follows the same pattern: a sound, then the ActionsManager call with
    /// GameSetUp.setup.PJ, the active unit and false, then RefreshDetails so the panel shows the
    /// unit's new state, and sometimes a feedback blink.
    /// </summary>
    void QuickCoolies()
    {
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.RecruitCoolies(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        CooliesBlink.MakeBlink();
    }

    void QuickRecrut()
    {
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.LeverTroupes(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        RecrutBlink.MakeBlink();
    }

    void QuickRecruitHorsemen()
    {
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.RecruitMoreHorsemen(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        RecrutBlink.MakeBlink();
    }

    void QuickHandpickTrusted()
    {
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.HandpickTrustedMen(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    /// <summary>
    /// Copies manpower, moral, entrainement and qualite before TrainTroops, so the blinks can be
    /// chosen by comparing the values after the action. For example, manpower 5000 to 4900 and
    /// qualite 2 to 3 blinks LessTroops, Train and Quality.
    /// </summary>
    void QuickTrain()
    {
        int SaveManpower = armypanel.Activeunit.manpower;
        int Savemoral = armypanel.Activeunit.moral;
        int Saveentrain = armypanel.Activeunit.entrainement;
        int Savequali = armypanel.Activeunit.qualite;

        ActionsManager.manager.TrainTroops(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);

        if(armypanel.Activeunit.manpower < SaveManpower)
        {
            LessTroopsBlink.MakeBlink();
        }
        if(armypanel.Activeunit.moral < Savemoral)
        {
            MoralDownBlink.MakeBlink();
        }
        // A rise in either entrainement or qualite blinks Train. A rise in qualite alone also
        // blinks Quality, so a quality gain lights both.
        if(armypanel.Activeunit.entrainement > Saveentrain || armypanel.Activeunit.qualite > Savequali)
        {
            TrainBlink.MakeBlink();
        }
        if(armypanel.Activeunit.qualite > Savequali)
        {
            QualityBlink.MakeBlink();
        }
        if (armypanel.Activeunit.moral > Savemoral)
        {
            MoralUpBlink.MakeBlink();
        }
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Besides paying, this can arm the one-time "pay each turn" tip. The flag only moves from 0 to
    /// 1 when no head-on panel is active, and Close shows the tip later.
    /// </summary>
    void QuickPay()
    {
       
        //Address the 2nd tooltip application
        if(GameSetUp.setup.headOnTips && quickpayheadontooltipshown == 0 && GameSetUp.setup.HeadOnPanel.activeInHierarchy == false)
        {
            //Si aucun panel head on n'est actif on peut l'appliquer
            quickpayheadontooltipshown = 1;
        }

        SoundManager.manager.MakePaySound();
        // Moral is copied before paying, so a drop in moral after PayTroops can be shown with
        // MoralDownBlink.
        int Savemoral = armypanel.Activeunit.moral;
        ActionsManager.manager.PayTroops(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        if (armypanel.Activeunit.moral < Savemoral)
        {
            MoralDownBlink.MakeBlink();
        }


    }

    /// <summary>
    /// Makes GameSetUp.setup.PJ the unit's Tresorier before paying. It then also pays once right
    /// away, with the same moral-drop feedback as QuickPay.
    /// </summary>
    void QuickPayEachTurn()
    {
        SoundManager.manager.MakePaySound();
        armypanel.Activeunit.Tresorier = GameSetUp.setup.PJ;
        int Savemoral = armypanel.Activeunit.moral;
        ActionsManager.manager.PayTroops(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        if (armypanel.Activeunit.moral < Savemoral)
        {
            MoralDownBlink.MakeBlink();
        }
    }

    void QuickPromote()
    {
        ActionsManager.manager.PromoteOfficer(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakeClicSound();

    }

    void QuickTakeSalute()
    {
        ActionsManager.manager.TaketheSalute(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakeClicSound();
    }
    void QuickReclaim()
    {
        ActionsManager.manager.ReclaimDistrict(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakeClicSound();
    }

    void QuickCarveOwnDomain()
    {
        ActionsManager.manager.CarveOwnDomain(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Moral is copied first, so a rise in moral caused by plundering triggers MoralUpBlink.
    /// </summary>
    void QuickPlunder()
    {
        int Savemoral = armypanel.Activeunit.moral;
        ActionsManager.manager.Plunder(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakeClicSound();
        if(armypanel.Activeunit.moral > Savemoral)
        {
            MoralUpBlink.MakeBlink();
        }
    }

    /// <summary>
    /// Passes true as the last argument; QuickPaidCattle is the same call with false plus a direct
    /// money cost.
    /// </summary>
    void QuickCattle()
    {
        SoundManager.manager.MakeLambSound();
        ActionsManager.manager.SeizeLivestock(GameSetUp.setup.PJ, armypanel.Activeunit, false, true);
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    void QuickPaidCattle()
    {
        SoundManager.manager.MakeLambSound();
        ActionsManager.manager.SeizeLivestock(GameSetUp.setup.PJ, armypanel.Activeunit, false, false);
        // The 15 Argent cost is taken here, outside SeizeLivestock, and clamped at 0. For example,
        // with 10 Argent the balance goes to -5 and is then set to 0.
        GameSetUp.setup.PJ.Argent -= 15;
        if(GameSetUp.setup.PJ.Argent < 0)
        {
            GameSetUp.setup.PJ.Argent = 0;
        }
        armypanel.RefreshDetails(armypanel.Activeunit);
        SoundManager.manager.MakePaySound();
    }

    void QuickWip()
    {
        SoundManager.manager.MakeScreamSound();
        ActionsManager.manager.WhipeTheMen(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    void QuickTerrorGods()
    {
        SoundManager.manager.MakeScreamSound();
        ActionsManager.manager.WorshipTerrorGods(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    void QuickRecruitWhiteRussians()
    {
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.RecruitWhiteRussians(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        armypanel.RefreshDetails(armypanel.Activeunit);
        RecrutBlink.MakeBlink();
    }

    /// <summary>
    /// Opens the "RaidRedTerritory" dialogue action instead of calling ActionsManager, and
    /// refreshes the details right after opening it.
    /// </summary>
    void QuickRaidRedTerritory()
    {
        SoundManager.manager.MakeRifleSound();
        DialoguesManager.manager.OpenNewDialogueAction("RaidRedTerritory");
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    /// <summary>
    /// Opens the "GolokPillageCaravans" dialogue action and refreshes the details right after
    /// opening it.
    /// </summary>
    void QuickPlunderCaravan()
    {
        SoundManager.manager.MakeRifleSound();
        DialoguesManager.manager.OpenNewDialogueAction("GolokPillageCaravans");
        armypanel.RefreshDetails(armypanel.Activeunit);
    }

    /// <summary>
    /// After SendBackHome, this navigates back instead of refreshing this unit's details.
    /// </summary>
    void QuickSendbackHome()
    {
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.SendBackHome(GameSetUp.setup.PJ, armypanel.Activeunit, false);
        NavigationManager.manager.NavigateBack();
    }

    /// <summary>
    /// After MergeUnits, this navigates back instead of refreshing the details of the active unit.
    /// </summary>
    void QuickMergeUnits()
    {
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.MergeUnits(GameSetUp.setup.PJ, armypanel.Activeunit, false, true);
        NavigationManager.manager.NavigateBack();
    }

    /// <summary>
    /// Fills the shared help panel with the quick-actions title and description, then shows it.
    /// </summary>
    void QuickTuto()
    {
        TutoTitle.text = I18n.DisplayText("QuickActionsheadontitle");
        TutoDescription.text = I18n.DisplayText("QuickActionsheadondescription");
        PanelAideTuto.SetActive(true);

        SoundManager.manager.MakeClicSound();
    }

    /// <summary>
    /// Moves to the previous unit and wraps from the first to the last. For example, with 4 units,
    /// index 0 becomes 3. listeunitesJoueur must hold at least one unit: the clamp to 0 keeps the
    /// index non-negative, but indexing an empty list still throws.
    /// </summary>
    public void PreviousArmy()
    {
        if (unitIndex <= 0)
        {
            unitIndex = listeunitesJoueur.Count - 1;
        }
        else
        {
            unitIndex -= 1;
        }
        if (unitIndex < 0)
        {
            unitIndex = 0;
        }
        UniteCombattante u = listeunitesJoueur[unitIndex];
        armypanel.RefreshDetails(u);
    }

    /// <summary>
    /// Moves to the next unit and wraps past the end. For example, with 3 units, index 2 becomes 3,
    /// which is greater than 2, so it wraps to 0.
    /// </summary>
    public void NextArmy()
    {
        unitIndex += 1;
        if (unitIndex > (listeunitesJoueur.Count - 1))
        {
            unitIndex = 0;
        }
        UniteCombattante u = listeunitesJoueur[unitIndex];
        armypanel.RefreshDetails(u);
    }

    /// <summary>
    /// Picks a view for the unit's Controller. If the Controller's faction is in game: same
    /// subfaction and not HorsJeu opens the character sheet switched to that character; same
    /// subfaction, HorsJeu and not dead opens the character pool; anything else opens the details
    /// panel for that character. If the faction is not in game, the generic character list opens.
    /// </summary>
    void OpenCharPanel()
    {
        if (armypanel.Activeunit.Controller.faction.inGame)
        {
            if (armypanel.Activeunit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && !armypanel.Activeunit.Controller.HorsJeu)
            {
                switchHub.charactersheet.gameObject.SetActive(true);
                switchHub.SetNewPJ(armypanel.Activeunit.Controller);
                switchHub.RefreshList();
                switchHub.charactersheet.SetPanelJoueur();
            }
            else if (armypanel.Activeunit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && armypanel.Activeunit.Controller.HorsJeu && !armypanel.Activeunit.Controller.isDead)
            {
                switchHub.CharacterPool.SetActive(true);
                switchHub.poolmanager.SetCharacterPool();
            }
            else
            {
                NavigationManager.manager.CharacterListPanel.SetActive(true);
                NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(armypanel.Activeunit.Controller);
            }
        }
        else
        {
            NavigationManager.manager.CharacterListPanel.SetActive(true);
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
        }
    }

    /// <summary>
    /// Same routing as OpenCharPanel, applied to the unit's Tresorier instead of its Controller.
    /// Tresorier must be set, because its faction is read first.
    /// </summary>
    void OpenTresorierPanel()
    {
        if (armypanel.Activeunit.Tresorier.faction.inGame)
        {
            if (armypanel.Activeunit.Tresorier.subfaction == GameSetUp.setup.PJ.subfaction && !armypanel.Activeunit.Tresorier.HorsJeu)
            {
                switchHub.charactersheet.gameObject.SetActive(true);
                switchHub.SetNewPJ(armypanel.Activeunit.Tresorier);
                switchHub.RefreshList();
                switchHub.charactersheet.SetPanelJoueur();
            }
            else if (armypanel.Activeunit.Tresorier.subfaction == GameSetUp.setup.PJ.subfaction && armypanel.Activeunit.Tresorier.HorsJeu && !armypanel.Activeunit.Tresorier.isDead)
            {
                switchHub.CharacterPool.SetActive(true);
                switchHub.poolmanager.SetCharacterPool();
            }
            else
            {
                NavigationManager.manager.CharacterListPanel.SetActive(true);
                NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(armypanel.Activeunit.Tresorier);
            }
        }
        else
        {
            NavigationManager.manager.CharacterListPanel.SetActive(true);
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
        }
    }

    /// <summary>
    /// Builds the report text from the unit's stored reports, followed by localized warnings chosen
    /// by the checks below. It falls back to a "good enough" message when nothing was added, then
    /// marks the report as read.
    /// </summary>
    public void DisplayReport()
    {
        //Retrouver la liste des problemes de cette troupe
        RapportPanel.SetActive(true);
        txtRapportTitre.text = I18n.DisplayText("Rapport");
        string PhraseToReport = "";

        // Thresholds scale with manpower. Guns must reach floor(80%) and machine guns and
        // artillery floor(0.1%). For example, manpower 2000 needs 1600 guns and 2 of each heavy
        // weapon; below 1000 men the heavy-weapon minimum is 0, so those checks cannot trigger.
        int TroupesArmesmin = (int)Mathf.Floor(armypanel.Activeunit.manpower * 0.8f);
        int ArtilleriemodMin = (int)Mathf.Floor(armypanel.Activeunit.manpower * 0.001f);
        int MitrailleusesmodMin = (int)Mathf.Floor(armypanel.Activeunit.manpower * 0.001f);


        // Each stored report is preceded by two line breaks, so entries are separated by a blank
        // line.
        foreach (string s in armypanel.Activeunit.ListeRapports)
        {
            PhraseToReport = PhraseToReport + '\n' + '\n' + s;
        }

        if (armypanel.Activeunit.Bandits)
        {
            PhraseToReport += I18n.DisplayText("BanditArmy");
        }
        else if (armypanel.Activeunit.Peasants && !armypanel.Activeunit.HeavenlyKingdom)
        {
            PhraseToReport += I18n.DisplayText("PeasantArmy");
        }

        // Equipment warnings apply only to Soldats units with a faction that is not
        // mysticalRebelsFaction. The faction null check runs before the faction is read.
        if (armypanel.Activeunit.Soldats && armypanel.Activeunit.guns < TroupesArmesmin && armypanel.Activeunit.faction != null && !armypanel.Activeunit.faction.mysticalRebelsFaction)
        {
            PhraseToReport += I18n.DisplayText("UnitReportLowRifles");
            // When the faction holds more than 100 Armes, the follow-up message is the "Affect"
            // key; otherwise it is the "Smuggle" key.
            if(armypanel.Activeunit.faction.Armes > 100)
            {
                PhraseToReport += I18n.DisplayText("UnitReportLowRiflesAffect");
            }
            else
            {
                PhraseToReport += I18n.DisplayText("UnitReportLowRiflesSmuggle");
            }   
        }
        //Si on n a pas d armes moderne, mais juste moitie et rien en mitrailleses ou artillerie
        if (armypanel.Activeunit.Soldats && armypanel.Activeunit.mitrailleuses < MitrailleusesmodMin && armypanel.Activeunit.artillerie < ArtilleriemodMin && armypanel.Activeunit.faction != null && !armypanel.Activeunit.faction.mysticalRebelsFaction)
        {
            PhraseToReport += I18n.DisplayText("UnitReportLowModernEquipments");
        }
        else if (armypanel.Activeunit.Soldats)
        {
            if (armypanel.Activeunit.mitrailleuses < MitrailleusesmodMin && armypanel.Activeunit.faction != null && !armypanel.Activeunit.faction.mysticalRebelsFaction)
            {
                PhraseToReport += I18n.DisplayText("UnitReportLowMachineGuns");
            }
            if (armypanel.Activeunit.artillerie < ArtilleriemodMin && armypanel.Activeunit.faction != null && !armypanel.Activeunit.faction.mysticalRebelsFaction)
            {
                PhraseToReport += I18n.DisplayText("UnitReportLowArty");
            }
        }
        if (armypanel.Activeunit.moral <= 3)
        {
            PhraseToReport += I18n.DisplayText("UnitReportLowMoral");
        }
        if(armypanel.Activeunit.qualite <= 0 && armypanel.Activeunit.artillerie > 0)
        {
            PhraseToReport += I18n.DisplayText("UnitReportQualitytoolow");
        }
        // The coolie warning needs a Soldats unit that is not Cavalry, stands on a province spot
        // without Railways or PortMajeur, and has fewer coolies than men.
        if (armypanel.Activeunit.Soldats && !armypanel.Activeunit.Cavalry && armypanel.Activeunit.provinceSpots != null && !armypanel.Activeunit.provinceSpots.Railways && !armypanel.Activeunit.provinceSpots.PortMajeur && armypanel.Activeunit.coolies < armypanel.Activeunit.manpower)
        {
            PhraseToReport += I18n.DisplayText("UnitReportLowcoolies");
        }
        if (armypanel.Activeunit.manpower < 1000 && armypanel.Activeunit.coolies < armypanel.Activeunit.manpower)
        {
            PhraseToReport += I18n.DisplayText("UnitReportLoweffectives");
        }
        // CheckShellHunger gives the number of pieces that can be supplied; any artillery above it
        // adds a line with that number.
        if(armypanel.Activeunit.artillerie > armypanel.Activeunit.CheckShellHunger())
        {
            PhraseToReport += '\n' + I18n.DisplayText("traitshellhunger");
            PhraseToReport += I18n.DisplayText("maxsuppliedartillerypieces") + armypanel.Activeunit.CheckShellHunger();
        }
        // An empty report means no stored entries and no warning fired.
        if (PhraseToReport == "")
        {
            PhraseToReport += I18n.DisplayText("UnitReportGoodenough");
        }
        txtRapportTexte.text = PhraseToReport;
        armypanel.Activeunit.RapportLu = true;
    }

    /// <summary>
    /// Toggles the rename field. When opening, it prefills the localized nomUsage, or the localized
    /// nom when nomUsage is empty, and focuses the field so the player can type right away.
    /// </summary>
    void ToggleRename()
    {
        if (renameInputField.gameObject.activeInHierarchy)
        {
            renameInputField.gameObject.SetActive(false);
        }

        else
        {
            renameInputField.gameObject.SetActive(true);
            //On affiche par defaut le blaze de base

            //localize:
            if(armypanel.Activeunit.nomUsage != "")
            {
                renameInputField.text = I18n.DisplayText(armypanel.Activeunit.nomUsage);
            }
            else
            {
                renameInputField.text = I18n.DisplayText(armypanel.Activeunit.nom);
            }
            renameInputField.ActivateInputField();
        }
    }

    /// <summary>
    /// Stores at most 20 characters in nomCustom; for example, a 25-character entry keeps only its
    /// first 20. It then hides the field and redraws only the left detail panel.
    /// </summary>
    public void ChangeName()
    {
        string x = renameInputField.text;
        if(x.Length > 20)
        {
            x = x.Substring(0, 20);
        }
        armypanel.Activeunit.nomCustom = x;

        renameInputField.gameObject.SetActive(false);

        armypanel.SetDetailsLeftPanel(armypanel.Activeunit);

    }

    /// <summary>
    /// Refreshes the destination province map, zooms the main camera to orthographic size 6 and
    /// centres it on the long-march destination. The camera's z is kept, so the orthographic view
    /// keeps its depth. It then calls Close.
    /// </summary>
    void OpenMapAtDestination()
    {
        armypanel.Activeunit.DestinationLongueMarch.province.RefreshProvinceMap();
        Camera.main.orthographicSize = 6;
        Camera.main.transform.position = new Vector3(armypanel.Activeunit.DestinationLongueMarch.transform.position.x, armypanel.Activeunit.DestinationLongueMarch.transform.position.y, Camera.main.transform.position.z);
        Close();
    }

    /// <summary>
    /// Tracks only the left Shift and left Control keys through down and up events, so a key
    /// released while this object is inactive leaves its flag set.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            ShiftPressed = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            ShiftPressed = false;
        }
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            CtrlPressed = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftControl))
        {
            CtrlPressed = false;
        }
        // Once a held button's TimeSincePressed reaches 15, its handler runs again on every frame
        // while the value stays at or above 15. The Shift and Ctrl modes still apply to these
        // repeats. Only the rifles, artillery, machine-gun and armored-car buttons repeat.
        if(RiflesPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddRifles();
        }
            
        if(RiflesMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessRifles();
        }
            
        if(ArtyPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddArty();
        }
            
        if(ArtyMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessArty();
        }
            
        if(MGPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddMG();
        }
            
        if(MGMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessMG();
        }
            
        if(ArmorPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            AddArmor();
        }
            
        if(ArmorMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15)
        {
            LessArmor();
        }



    }




}
