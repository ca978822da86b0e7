/*
 * Runs the diplomacy screen. It has five views: a default panel that sums up the player's faction,
 * a detail panel for one faction, a sortable faction list that scrolls, one open/close pair for
 * each government, and budget and victory-condition panels. Start sets the static diplomacy field
 * to this instance and wires every button to one of the handlers below. Flags, portraits, faction
 * rows and action buttons are built from prefabs at a shared posx/posy layout cursor. Before each
 * redraw they are found by tag and destroyed. Most views first hide every panel in ListPanels,
 * then switch on their own panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// MonoBehaviour whose public fields are scene references set in the Inspector; the handlers below
/// only read and toggle them, apart from the few state fields (cursor, indices, lists, sort key)
/// noted individually.
/// </summary>
public class DiplomacyManager : MonoBehaviour
{
    /// <summary>
    /// Set to this instance in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static DiplomacyManager diplomacy;

    public GameObject Diplomacypanel;

    public GameObject Panel_A_Gauche;
    public GameObject Panel_A_Droite;
    /// <summary>
    /// Left and right halves of the detail view for one faction: SetFactionPanel switches them on,
    /// while DisplayListeFactions and ClosePanelB switch them off.
    /// </summary>
    public GameObject Panel_B_Gauche;
    public GameObject Panel_B_Droite;
    /// <summary>
    /// Left and right halves of the faction list view: DisplayListeFactions switches them on and
    /// ClosePanelC switches them off.
    /// </summary>
    public GameObject Panel_C_Gauche;
    public GameObject Panel_C_Droite;

    /// <summary>
    /// Every panel here is hidden by SetDefaultPanel, SetFactionPanel, DisplayListeFactions and
    /// OpenBudget before they show their own view.
    /// </summary>
    public List<GameObject> ListPanels;
    public Button FactionListBtn;

    [Space(20)]
    // * infos pour TEXTES PANNEAU JOUEUR
    public Image DrapeauJoueur;
    /// <summary>
    /// Player statistics written by SetDefaultPanel from the player's faction each time it runs, so
    /// they are as fresh as the last call.
    /// </summary>
    public TextMeshProUGUI TextePlayerNombreMen;
    public TextMeshProUGUI TextePlayerNombreDistricts;
    public TextMeshProUGUI TextePlayerNombrePersos;
    public TextMeshProUGUI TextePlayerNombreIncome;
    public TextMeshProUGUI TextePlayerNombreRifles;
    public TextMeshProUGUI TextePlayerNombreMachineGuns;
    public TextMeshProUGUI TextePlayerNombreArty;
    public TextMeshProUGUI TextePlayerNombreTanks;
    public TextMeshProUGUI TextePlayerNombreArmoredTrains;
    public TextMeshProUGUI TextePlayerNombreTrucks;
    /// <summary>
    /// Shows the localised "noallies" text only when the player has zero allies and is blanked
    /// otherwise.
    /// </summary>
    public TextMeshProUGUI TextePlayerNoAllies;

    /// <summary>
    /// Detail fields for the faction being inspected, filled by SetFactionPanel.
    /// </summary>
    public Image DrapeauFaction;
    public TextMeshProUGUI TextenonFaction;
    public TextMeshProUGUI TexteFactionNombreMen;
    public TextMeshProUGUI TexteFactionNombreDistricts;
    public TextMeshProUGUI TexteFactionNombrePersos;
    public TextMeshProUGUI TexteFactionNombreIncome;
    /// <summary>
    /// Shows the inspected faction's relation value toward the player's faction, read from the
    /// inspected faction's relationsFaction.
    /// </summary>
    public TextMeshProUGUI TexteFactionRelation;

    [Space(2)]
    public TextMeshProUGUI TexteNoActions;

    [Space(2)]
    public Image FactionLeader;
    /// <summary>
    /// Leader opened by OpenCharPanel; SetFactionPanel overwrites it only when the shown faction
    /// has a leader with a mini portrait, otherwise the previous value stays.
    /// </summary>
    public PnjManager leader;
    public Button leaderBtn;


    [Space(5)]
    // * infos pour PREFABS
    public GameObject prefabDrapeaux;
    public GameObject VosAllies;
    public GameObject AlliesFaction;

    [Space(5)]
    public GameObject prefabPerso;
    public GameObject FactionMembers;

    [Space(5)]
    // * infos pour PREFAB de FACTION
    public GameObject prefabFaction;
    public GameObject PanelFactions;

    /// <summary>
    /// Parent of the action button copies that DisplayButtons places.
    /// </summary>
    public GameObject BordureAction;
    [Space(10)]
    public List<GameObject> listeactions = new List<GameObject>();
    public List<GameObject> listeactionsdisabled = new List<GameObject>();

    /// <summary>
    /// Layout cursor shared by every placement routine; each routine resets it to its own origin
    /// before placing, and AjustActionBtnsPos moves it down after each action button.
    /// </summary>
    public float posx;
    public float posy;
    /// <summary>
    /// First index, counted over enabled then disabled actions, that DisplayButtons shows; it shows
    /// at most six entries from here.
    /// </summary>
    public int ShowIndex;

    [Space(10)]
    // * infos pour ACTION BTN
    public GameObject CircularTelegramCondemn;
    public GameObject EndQuarrels;
    public GameObject CultivateFriendship;
    public GameObject ProposeAlliance;

    [Space(15)]
    // * infos pour FERMER PANELS
    public Button btnClosePanelB;
    public Button btnClosePanelC;

    /// <summary>
    /// Sort key for the faction list: "men", "district", "income" or "relation"; any other value
    /// leaves the list in the order the game returns it.
    /// </summary>
    public string factionSortedBy = "men";

    // * infos pour FACTION DEFILER
    public List<FactionManager> ListFactions;
    public Button DefileFactionNext;
    public Button DefileFactionPrevious;
    /// <summary>
    /// Position in ListFactions of the faction on the detail panel; NextFaction and PreviousFaction
    /// wrap it at both ends.
    /// </summary>
    public int indexFaction;

    /// <summary>
    /// First row shown in the faction list; DisplayListeFactions draws up to seven rows starting
    /// here.
    /// </summary>
    public int indexListe;
    public Button DefileFactionUp;
    public Button DefileFactionDown;
    /// <summary>
    /// Sort tick marks; every one is hidden before the selected tick is shown.
    /// </summary>
    public List<GameObject> listcheck;
    public Button btnSortbyMen;
    public Button btnSortbyDistrict;
    public Button btnSortbyIncome;
    public Button btnSortbyRelations;
    public GameObject menCheck;
    public GameObject districtCheck;
    public GameObject incomeCheck;
    public GameObject relationCheck;

    [Space(15)]
    [Header("Gouvernements")]
    // * infos pour GOUVERNEMENTS
    public List<GovernmentUI> ListGovernments;

    [Space(5)]
    public GovernmentManager CantonGvt;
    public ManageCantonCandidates CantonManager;

    public GovernmentManager CantonGvt1920;

    public ManageCanton1920Candidates CantonManager1920;

    [Space(2)]
    public GovernmentManager PekinGvt;
    /// <summary>
    /// When AnguoGvt is active, OpenPekinGvt opens the Anguo view instead of the Peking one.
    /// </summary>
    public GovernmentManager AnguoGvt;
    public ManageBeijing1920Government PekinManager;
    public ManageAnguoGovernment AnguoManager;

    public Button ManageCantonGvt;
    public Button ManageCanton1920Gvt;
    public Button ManageCantonGvtCenterBtn;
    public Button CloseCantonGvtBtn;
    public Button CloseCanton1920GvtBtn;

    [Space(5)]
    public Button ManagePekinGvt;
    public Button ManagePekinGvtCenterBtn;
    public Button ManageAnguoGvtCenterBtn;
    public Button ManageAnguoGvt;
    public Button ClosePekinGvtBtn;
    public Button CloseAnguoGvtBtn;

    [Space(5)]
    public Button ManageNanjingGvt;
    public ManageNanjingCandidates NanjingManager;
    public GovernmentManager Nanjinggov;
    public Button ManageNanjingGvtCenterBtn;
    public Button CloseNanjingGvtBtn;

    [Space(2)]
    public GameObject PekingBtnLeft;
    public GameObject AnguoBtnLeft;
    public GameObject NanjingBtnLeft;

    [Space(5)]
    public GovernmentManager WuhanGvt;
    public ManageWuhanGovernment WuhanManager;
    public Button ManageWuhanGvt;
    public Button ManageWuhanGvtCenterBtn;
    public Button CloseWuhanGvtBtn;

    [Space(2)]
    public GameObject PanelWuhan1;
    public GameObject PanelWuhan2;

    [Space(2)]
    public GameObject PanelCanton1;
    public GameObject PanelCanton2;
    public GameObject BalanceCanton;
    public GameObject CandidatesCanton;

    [Space(2)]
    public GameObject Panel1920Canton1;
    public GameObject Panel1920Canton2;
    public GameObject Balance1920Canton;
    public GameObject Candidates1920Canton;

    [Space(2)]
    public GameObject PanelPekin1;
    public GameObject PanelPekin2;
    public GameObject BalancePekin;
    public GameObject CandidatesPekin;

    [Space(2)]
    public GameObject PanelAnguo1;
    public GameObject PanelAnguo2;
    public GameObject BalanceAnguo;
    public GameObject CandidatesAnguo;

    [Space(2)]
    public GameObject PanelNanjing1;
    public GameObject PanelNanjing2;
    public GameObject BalanceNanjing;
    public GameObject CandidatesNanjing;

    [Space(5)]
    [Header("Budget")]
    // * infos pour BUDGET
    [Space(15)]
    public GameObject BudgetPanel;
    public Button OpenBudgetBtn;
    public Button OpenBudgetCenterBtn;

    [Space(5)]
    public TextMeshProUGUI TexteTitreIncom;
    public TextMeshProUGUI Texteincome;
    public TextMeshProUGUI Texteexpenses;

    [Space(5)]
    public TextMeshProUGUI TexteTitreWeapons;
    public TextMeshProUGUI Textearsenaux;
    public TextMeshProUGUI TexteForeignShipments;
    public Button BtnHeadOnTooltipBudget;

    [Space(5)]
    [Header("Display Gov")]
    public GovernmentUI CantonGovUI;
    public GovernmentUI CantonGov1920UI;
    public GovernmentUI WuhanGovUI;
    public GovernmentUI PekinGovUI;
    public GovernmentUI AnguoGovUI;
    public GovernmentUI NanjingGovUI;

    [Space(5)]
    // * infos pour VICTORY CONDITIONS
    [Header("Display Victory Conditions")]
    public Button BtnVC;
    /// <summary>
    /// Shown by OpenVC and hidden by OpenCantonGvt.
    /// </summary>
    public GameObject VCpanel;
    public VictoryManager victorymanager;
    public TextMeshProUGUI TexteTitreVCs;
    public TextMeshProUGUI TexteTurnsLeftVCs;
    public TextMeshProUGUI TexteVCs;




    /// <summary>
    /// Runs once per component lifetime, which matters because AddListener adds a new listener each
    /// time; it also sets the first visibility of the government buttons, which SetDefaultPanel
    /// later recomputes with controller checks.
    /// </summary>
    void Start()
    {
        // Set before anything else so handlers wired below can reach the instance through the
        // static field.
        diplomacy = this;

        btnClosePanelB.onClick.AddListener(ClosePanelB);
        btnClosePanelC.onClick.AddListener(ClosePanelC);
        DefileFactionNext.onClick.AddListener(NextFaction);
        DefileFactionPrevious.onClick.AddListener(PreviousFaction);

        FactionListBtn.onClick.AddListener(DisplayListeFactions);
        DefileFactionUp.onClick.AddListener(DefileUp);
        DefileFactionDown.onClick.AddListener(DefileDown);

        btnSortbyMen.onClick.AddListener(SetSortByMen);
        btnSortbyDistrict.onClick.AddListener(SetSortByDistrict);
        btnSortbyIncome.onClick.AddListener(SetSortByIncome);
        btnSortbyRelations.onClick.AddListener(SetSortByRelation);

        ManageCantonGvt.onClick.AddListener(OpenCantonGvt);
        // Both Canton open buttons and both Canton close buttons share one handler each;
        // OpenCantonGvt itself picks which Canton variant to show.
        ManageCanton1920Gvt.onClick.AddListener(OpenCantonGvt);
        ManageCantonGvtCenterBtn.onClick.AddListener(OpenCantonGvt);
        CloseCantonGvtBtn.onClick.AddListener(CloseCantonGvt);
        CloseCanton1920GvtBtn.onClick.AddListener(CloseCantonGvt);

        ManagePekinGvtCenterBtn.onClick.AddListener(OpenPekinGvt);
        ManagePekinGvt.onClick.AddListener(OpenPekinGvt);
        ClosePekinGvtBtn.onClick.AddListener(ClosePekinGvt);

        ManageWuhanGvtCenterBtn.onClick.AddListener(OpenWuhanGvt);
        ManageWuhanGvt.onClick.AddListener(OpenWuhanGvt);
        CloseWuhanGvtBtn.onClick.AddListener(CloseWuhanGvt);

        ManageAnguoGvt.onClick.AddListener(OpenAnguoGvt);
        ManageAnguoGvtCenterBtn.onClick.AddListener(OpenAnguoGvt);
        CloseAnguoGvtBtn.onClick.AddListener(CloseAnguoGvt);

        ManageNanjingGvt.onClick.AddListener(OpenNanjingGvt);
        ManageNanjingGvtCenterBtn.onClick.AddListener(OpenNanjingGvt);
        CloseNanjingGvtBtn.onClick.AddListener(CloseNanjingGvt);

        OpenBudgetBtn.onClick.AddListener(OpenBudget);
        OpenBudgetCenterBtn.onClick.AddListener(OpenBudget);
        BtnVC.onClick.AddListener(OpenVC);
        BtnHeadOnTooltipBudget.onClick.AddListener(BudgetHeadOnTooltip);


        // * init le bouton gestion gouvernement de guangzhou
        if (!CantonGvt.isActive && !CantonGvt1920.isActive)
        {
            // Neither Canton variant active: both Canton buttons hidden; otherwise only the centre
            // button is forced on and ManageCantonGvt keeps its scene state.
            ManageCantonGvt.gameObject.SetActive(false);
            ManageCantonGvtCenterBtn.gameObject.SetActive(false);
        }
        else if (CantonGvt.isActive || CantonGvt1920.isActive)
        {
            ManageCantonGvtCenterBtn.gameObject.SetActive(true);
        }



        // * init le bouton gestion gouvernement de pekin
        if (!PekinGvt.isActive)
        {
            // Inactive Peking government hides both its buttons; an active one forces only the
            // centre button on.
            ManagePekinGvt.gameObject.SetActive(false);
            ManagePekinGvtCenterBtn.gameObject.SetActive(false);
        }
        else if (PekinGvt.isActive)
        {
            ManagePekinGvtCenterBtn.gameObject.SetActive(true);
        }

        // The Anguo centre button follows AnguoGvt.isActive directly; ManageAnguoGvt is left for
        // SetDefaultPanel to set.
        if (AnguoGvt.isActive)
        {
            ManageAnguoGvtCenterBtn.gameObject.SetActive(true);
        }
        else
        {
            ManageAnguoGvtCenterBtn.gameObject.SetActive(false);
        }


        // * init le bouton gestion gouvernement de wuhan
        if (!WuhanGvt.isActive)
        {
            // Unlike Canton and Peking, Wuhan's side button and centre button are both set from
            // isActive here.
            ManageWuhanGvt.gameObject.SetActive(false);
            ManageWuhanGvtCenterBtn.gameObject.SetActive(false);
        }
        else if (WuhanGvt.isActive)
        {
            ManageWuhanGvt.gameObject.SetActive(true);
            ManageWuhanGvtCenterBtn.gameObject.SetActive(true);
        }


        // The leader portrait button opens the character panel for the leader stored by
        // SetFactionPanel.
        leaderBtn.onClick.AddListener(OpenCharPanel);
    }

    /// <summary>
    /// Rebuilds the home view: player statistics, the grid of the player's allies, government
    /// displays and which government buttons are shown; the head-on tip is hidden first and may be
    /// shown once more at the end.
    /// </summary>
    public void SetDefaultPanel()
    {
        TutoManager.manager.HeadOnTipPanel.SetActive(false);
        // PJ is the player's faction; every count below is recomputed by a FactionManager method
        // on each call.
        FactionManager PJ = GameSetUp.setup.PJ.faction;
        DrapeauJoueur.sprite = GameSetUp.setup.PJ.faction.Drapeau;
        TextePlayerNombreMen.text = PJ.CountFactionManpower().ToString();
        TextePlayerNombreDistricts.text = PJ.CountFactionDistricts().ToString();
        TextePlayerNombrePersos.text = PJ.CountFactionActiveCharacters().ToString();
        TextePlayerNombreIncome.text = PJ.CountFactionIncome().ToString();
        TextePlayerNombreRifles.text = PJ.Armes.ToString();
        TextePlayerNombreMachineGuns.text = PJ.mitrailleuses.ToString();
        TextePlayerNombreArty.text = PJ.artillerie.ToString();
        TextePlayerNombreTanks.text = PJ.automitrailleuse.ToString();
        TextePlayerNombreArmoredTrains.text = PJ.armoredTrain.ToString();
        TextePlayerNombreTrucks.text = PJ.trucks.ToString();

        // Removes every Diplobtn-tagged object (flags, portraits, faction rows) from earlier
        // views; Unity carries out Destroy at the end of the frame, so the old objects are only
        // removed then.
        foreach (GameObject ac in GameObject.FindGameObjectsWithTag("Diplobtn"))
        {
            Destroy(ac);
        }

        // Origin of the allies grid. With fewer than 10 allies the step is 55 and a row holds six,
        // so ally 1 sits at (-121.8, -45), ally 6 at (153.2, -45) and ally 7 wraps to (-121.8,
        // -90).
        posx = -121.8f;
        posy = -45f;
        int u = 0;

        foreach (FactionManager all in PJ.Allies)
        {
            // The band is chosen from the total ally count, so every flag in one call uses the
            // same spacing: 10 to 16 allies use a step of 35 with eight a row, 17 or more a step
            // of 25 with twelve a row.
            if (PJ.Allies.Count < 10)
            {
                GameObject Drap = Instantiate(prefabDrapeaux, new Vector3(0, 0, 0), Quaternion.identity);
                Drap.transform.SetParent(VosAllies.transform);
                Drap.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
                Drap.GetComponent<FlagBtn>().SetUp(all);
                u++;
                posx += 55f;
                if (u % 6 == 0)
                {
                    posx = -121.8f;
                    posy += -45f;
                }
            }
            else if (PJ.Allies.Count < 17)
            {
                GameObject Drap = Instantiate(prefabDrapeaux, new Vector3(0, 0, 0), Quaternion.identity);
                Drap.transform.SetParent(VosAllies.transform);
                Drap.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
                Drap.GetComponent<FlagBtn>().SetUp(all);
                u++;
                posx += 35f;
                if (u % 8 == 0)
                {
                    posx = -121.8f;
                    posy += -35f;
                }
            }
            else
            {
                GameObject Drap = Instantiate(prefabDrapeaux, new Vector3(0, 0, 0), Quaternion.identity);
                Drap.transform.SetParent(VosAllies.transform);
                Drap.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
                Drap.GetComponent<FlagBtn>().SetUp(all);
                u++;
                posx += 25f;
                if (u % 12 == 0)
                {
                    posx = -121.8f;
                    posy += -30f;
                }
            }
        }

        // An empty allies list draws no flags, so this message fills the space; otherwise it is
        // blanked.
        if (PJ.Allies.Count == 0)
        {
            TextePlayerNoAllies.text = I18n.DisplayText("noallies");
        }
        else
        {
            TextePlayerNoAllies.text = "";
        }

        // * init DEFAULT Panel Gouvernements 
        foreach (GovernmentUI gvtui in ListGovernments)
        {
            gvtui.refresh();
        }

        // * deactivate all panel
        foreach (GameObject pan in ListPanels)
        {
            pan.SetActive(false);
        }

        // Shown only when tips are enabled, and only once, because the TutoManager flag is set
        // before the tip appears.
        if (GameSetUp.setup.headOnTips && !TutoManager.manager.headOnDiplomatieTipDone)
        {
            TutoManager.manager.headOnDiplomatieTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("Diplomacytheadontitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("Diplomacytheadondescription");
        }

        // A government's display block appears and is refreshed only while that government is
        // active.
        if (!CantonGvt.isActive)
        {
            CantonGovUI.GovObject.SetActive(false);
        }
        else
        {
            CantonGovUI.GovObject.SetActive(true);
            CantonGovUI.refresh();
        }

        if (!CantonGvt1920.isActive)
        {
            CantonGov1920UI.GovObject.SetActive(false);
        }
        else
        {
            CantonGov1920UI.GovObject.SetActive(true);
            CantonGov1920UI.refresh();
        }

        if (!WuhanGvt.isActive)
        {
            WuhanGovUI.GovObject.SetActive(false);
        }
        else
        {
            WuhanGovUI.GovObject.SetActive(true);
            WuhanGovUI.refresh();
        }

        if (!Nanjinggov.isActive)
        {
            NanjingGovUI.GovObject.SetActive(false);
        }
        else
        {
            NanjingGovUI.GovObject.SetActive(true);
            NanjingGovUI.refresh();
        }

        if (CantonGvt.Controller == null && CantonGvt1920.Controller == null) { ManageCantonGvt.gameObject.SetActive(false); ManageCantonGvtCenterBtn.gameObject.SetActive(false); }

        // Canton buttons follow the active state of either Canton variant: shown if at least one
        // is active, hidden if neither is.
        if (!CantonGvt.isActive && !CantonGvt1920.isActive)
        {
            ManageCantonGvt.gameObject.SetActive(false);
            ManageCantonGvtCenterBtn.gameObject.SetActive(false);
        }
        else if (CantonGvt.isActive || CantonGvt1920.isActive)
        {
            ManageCantonGvt.gameObject.SetActive(true);
            ManageCantonGvtCenterBtn.gameObject.SetActive(true);
        }

        // Peking needs to be both active and controlled to show its buttons; the shared centre
        // button stays on while Anguo is active, because OpenPekinGvt then opens the Anguo view.
        if (!PekinGvt.isActive || PekinGvt.Controller == null)
        {
            PekingBtnLeft.SetActive(false);
            ManagePekinGvt.gameObject.SetActive(false);
            if (!AnguoGvt.isActive)
            {
                ManagePekinGvtCenterBtn.gameObject.SetActive(false);
            }
        }
        else if (PekinGvt.isActive)
        {
            // A usable Peking government hides the Anguo left button and centre button here, but
            // the Anguo block below runs afterwards and switches them back on when Anguo is
            // usable, so Anguo wins.
            PekingBtnLeft.SetActive(true);
            AnguoBtnLeft.SetActive(false);
            ManagePekinGvtCenterBtn.gameObject.SetActive(true);
            ManageAnguoGvtCenterBtn.gameObject.SetActive(false);
            PekinGovUI.refresh();
        }

        if (!AnguoGvt.isActive || AnguoGvt.Controller == null)
        {
            // When neither Anguo nor Peking is usable, the Peking centre button is hidden here
            // too, covering the case the Peking block left on because Anguo was merely active.
            AnguoBtnLeft.SetActive(false);
            ManageAnguoGvt.gameObject.SetActive(false);
            if (!PekinGvt.isActive || PekinGvt.Controller == null)
            {
                ManagePekinGvtCenterBtn.gameObject.SetActive(false);
            }
        }
        else if (AnguoGvt.isActive)
        {
            AnguoBtnLeft.SetActive(true);
            ManageAnguoGvt.gameObject.SetActive(true);
            ManageAnguoGvtCenterBtn.gameObject.SetActive(true);
            AnguoGovUI.refresh();
            Debug.Log("ANGUO IS ACTIVE");
        }

        // Nanjing needs both isActive and a Controller; when usable it also hides the Canton
        // centre button, which only sticks because this block runs after the Canton block.
        if (!Nanjinggov.isActive || Nanjinggov.Controller == null)
        {
            NanjingBtnLeft.SetActive(false);
            ManageNanjingGvt.gameObject.SetActive(false);
            ManageNanjingGvtCenterBtn.gameObject.SetActive(false);
        }
        else if (Nanjinggov.isActive)
        {
            NanjingBtnLeft.SetActive(true);
            ManageNanjingGvt.gameObject.SetActive(true);
            ManageNanjingGvtCenterBtn.gameObject.SetActive(true);
            ManageCantonGvtCenterBtn.gameObject.SetActive(false);
            NanjingGovUI.refresh();
            Debug.Log("Nanjing IS ACTIVE");
        }


        // Wuhan buttons need the government to be active and controlled; its display is refreshed
        // only in that case.
        if (!WuhanGvt.isActive || WuhanGvt.Controller == null)
        {
            ManageWuhanGvt.gameObject.SetActive(false);
            ManageWuhanGvtCenterBtn.gameObject.SetActive(false);
        }
        else if (WuhanGvt.isActive)
        {
            ManageWuhanGvt.gameObject.SetActive(true);
            ManageWuhanGvtCenterBtn.gameObject.SetActive(true);
            WuhanGovUI.refresh();
        }
    }

    /// <summary>
    /// Fills the detail panel for one faction and records it as ActiveFaction on
    /// DialoguesActions.conv. For a real faction it then works out the costs of the available
    /// diplomatic actions, sorts them into enabled and disabled lists, and draws them.
    /// </summary>
    public void SetFactionPanel(FactionManager faction)
    {
        TexteNoActions.text = "";
        // FactionNone gets a message and its action buttons cleared; its statistics are still
        // shown, and the action section at the end is skipped.
        if (faction == SetUpAssociations.setup.FactionNone)
        {
            TexteNoActions.text = I18n.DisplayText("thisIsNotAfaction");
            CleanActionBtns();
        }
        GameObject Drap;

        int k = 0;
        int p = 0;

        // * deactivate all panel
        foreach (GameObject pan in ListPanels)
        {
            pan.SetActive(false);
        }

        TutoManager.manager.HeadOnTipPanel.SetActive(false);

        DialoguesActions.conv.ActiveFaction = faction;

        // Rebuilt from all in-game factions with no filter, so Next/Previous from this view also
        // reach foreign powers and false factions that the list view leaves out.
        ListFactions = new List<FactionManager>();
        foreach (FactionManager fac in ListManager.manager.GetListInGameFactions())
        {
            ListFactions.Add(fac);
        }

        // IndexOf gives -1 for a faction not in the list, which is clamped to 0 so Next/Previous
        // start from the first entry.
        indexFaction = ListFactions.IndexOf(faction);

        if (indexFaction < 0)
        {
            indexFaction = 0;
        }

        Panel_B_Gauche.SetActive(true);
        Panel_B_Droite.SetActive(true);
        DrapeauFaction.sprite = faction.Drapeau;
        TextenonFaction.text = I18n.DisplayText(faction.nom);
        TexteFactionNombreMen.text = faction.CountFactionManpower().ToString();
        TexteFactionNombreDistricts.text = faction.CountFactionDistricts().ToString();
        TexteFactionNombrePersos.text = faction.GetValidListFactionMembers().Count.ToString();
        TexteFactionNombreIncome.text = faction.CountFactionIncome().ToString();
        TexteFactionRelation.text = faction.relationsFaction[GameSetUp.setup.PJ.faction].ToString();

        // The leader portrait is shown only when a leader exists and has a mini portrait;
        // otherwise the image is hidden.
        if (faction.GetFactionLeader() != null && faction.GetFactionLeader().miniPortrait != null)
        {
            FactionLeader.sprite = faction.GetFactionLeader().miniPortrait;
            leader = faction.GetFactionLeader();
            FactionLeader.gameObject.SetActive(true);
        }
        else
        {
            FactionLeader.gameObject.SetActive(false);
        }

        // Clears earlier flags, portraits and rows before this view places its own.
        foreach (GameObject ac in GameObject.FindGameObjectsWithTag("Diplobtn"))
        {
            Destroy(ac);
        }

        // Allies grid origin: step 35, six a row, rows 45.5 apart, so the seventh ally lands at
        // (-86, -81).
        posx = -86f;
        posy = -35.5f;

        foreach (FactionManager all in faction.Allies)
        {
            Drap = Instantiate(prefabDrapeaux, new Vector3(0, 0, 0), Quaternion.identity);
            Drap.transform.SetParent(AlliesFaction.transform);
            Drap.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
            Drap.GetComponent<FlagBtn>().SetUp(all);
            k++;
            // * ajust size flags og resolution is high
            if (Screen.height > 2000 && Screen.width > 3000)
            {
                float t = Drap.transform.localScale.x * 1.5f;
                float q = Drap.transform.localScale.y * 1.5f;
                Drap.transform.localScale = new Vector3(t, q, 1f);
            }

            posx += 35f;
            if (k % 6 == 0)
            {
                posx = -86f;
                posy += -45.5f;
            }
        }

        // The member grid restarts at the same origin inside its own parent, FactionMembers.
        posx = -86f;
        posy = -35.5f;

        foreach (PnjManager pnj in faction.GetListFactionMembers())
        {
            // Only members who are alive and either not HorsJeu or Available get a portrait.
            if (!pnj.isDead && (!pnj.HorsJeu || pnj.Available))
            {
                Drap = Instantiate(prefabPerso, new Vector3(0, 0, 0), Quaternion.identity);
                Drap.transform.SetParent(FactionMembers.transform);
                Drap.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
                Drap.GetComponent<PersonnageBtn>().SetUp(pnj);
                p++;

                // * ajust size flags og resolution is high
                if (Screen.height > 2000 && Screen.width > 3000)
                {
                    float t = Drap.transform.localScale.x * 1.5f;
                    float q = Drap.transform.localScale.y * 1.5f;
                    Drap.transform.localScale = new Vector3(t, q, 1f);

                    // Large screens use a step of 45 and other screens 55, four portraits a row,
                    // rows 45.5 apart.
                    posx += 45f;
                    if (p % 4 == 0)
                    {
                        posx = -86f;
                        posy += -45.5f;
                    }

                    // Stops after the twentieth portrait, so at most five rows of four appear.
                    if (p >= 20)
                    {
                        break;
                    }
                }
                else
                {
                    posx += 55f;
                    if (p % 4 == 0)
                    {
                        posx = -86f;
                        posy += -45.5f;
                    }
                    if (p >= 20)
                    {
                        break;
                    }
                }
            }

        }


        // * changement 03/24// SI I'AI FACTION !
        if (faction != SetUpAssociations.setup.FactionNone)
        {
        // Fresh lists each call, so actions built for the faction shown before do not carry over.
        listeactions = new List<GameObject>();
        listeactionsdisabled = new List<GameObject>();


        // True when the player is the GMDGuangzhou subfaction looking at the Communists, or the
        // Communist player looking at the GMD, while those two are allied; it suppresses the
        // condemnation telegram.
        bool testgmdcom = false;
        if (GameSetUp.setup.PJ.subfaction == "GMDGuangzhou" && faction == SetUpAssociations.setup.Communists && SetUpAssociations.setup.Communists.CheckAlliance(SetUpAssociations.setup.GMD))
        {
            testgmdcom = true;
        }
        if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.Communists && faction == SetUpAssociations.setup.GMD && SetUpAssociations.setup.Communists.CheckAlliance(SetUpAssociations.setup.GMD))
        {
            testgmdcom = true;
        }

        if (faction != GameSetUp.setup.PJ.faction && !testgmdcom)
        {
            // Influence cost starts at 500 and loses 100 for each rule met, so it ranges from 100
            // to 500. Example: a faction holding an active government whose first position is its
            // own member, with 150000 men and two provinces, pays 500 - 100 - 100 - 100 = 200.
            int influencecost = 500;

            foreach (GovernmentManager gvt in ListManager.manager.GetListGovernment())
            {
                if (gvt.isActive && gvt.Controller == faction)
                {
                    influencecost -= 100;

                    if (gvt.GovernmentPositions.Count > 0 && gvt.GovernmentPositions[0].pj != null && (gvt.GovernmentPositions[0].pj.faction == faction))
                    {
                        influencecost -= 100;
                    }

                    // Only the first active government this faction controls is counted, even if
                    // it controls several.
                    break;
                }
            }

            if (faction.CountFactionManpower() > 100000)
            {
                influencecost -= 100;
            }

            if (faction.CountFactionProvinces() > 3)
            {
                influencecost -= 100;
            }

            CircularTelegramCondemn.GetComponent<ActionBtn>().coutInfluence = influencecost;
            CircularTelegramCondemn.GetComponent<ActionBtn>().txtscoreInfluence.text = influencecost.ToString();

            // Enabled templates go to listeactions; failing ones go to listeactionsdisabled, which
            // DisplayButtons still shows unless the HideImpossibleActions preference is set.
            if (CircularTelegramCondemn.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(CircularTelegramCondemn);
            }
            else if (!CircularTelegramCondemn.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactionsdisabled.Add(CircularTelegramCondemn);
            }
        }

        // * si ennemis
        if (faction.CheckEnemy(GameSetUp.setup.PJ.faction) && faction != GameSetUp.setup.PJ.faction)
        {
            if (EndQuarrels.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(EndQuarrels);
            }
            else if (!EndQuarrels.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactionsdisabled.Add(EndQuarrels);
            }
        }

        // * si neutre
        if (!faction.CheckEnemy(GameSetUp.setup.PJ.faction) && faction != GameSetUp.setup.PJ.faction)
        {
            // Money cost is ceil(men * 0.01 + districts * 10); for 25000 men and 12 districts that
            // gives 250 + 120 = 370.
            CultivateFriendship.GetComponent<ActionBtn>().coutArgent = (int)Mathf.Ceil(faction.CountFactionManpower() * 0.01f + faction.CountFactionDistricts() * 10);
            CultivateFriendship.GetComponent<ActionBtn>().txtscoreArgent.text = CultivateFriendship.GetComponent<ActionBtn>().coutArgent.ToString();

            if (CultivateFriendship.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(CultivateFriendship);
            }
            else if (!CultivateFriendship.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactionsdisabled.Add(CultivateFriendship);
            }
        }

        // * si pas enemi ni allié
        if (!faction.CheckEnemy(GameSetUp.setup.PJ.faction) && !faction.CheckAlliance(GameSetUp.setup.PJ.faction) && faction != GameSetUp.setup.PJ.faction)
        {
            ProposeAlliance.GetComponent<ActionBtn>().coutArgent = (int)Mathf.Ceil((faction.CountFactionManpower() * 0.01f + faction.CountFactionDistricts() * 10) * 0.5f);
            ProposeAlliance.GetComponent<ActionBtn>().txtscoreArgent.text = ProposeAlliance.GetComponent<ActionBtn>().coutArgent.ToString();
            ProposeAlliance.GetComponent<ActionBtn>().coutInfluence = (int)Mathf.Ceil((faction.CountFactionManpower() * 0.01f + faction.CountFactionDistricts() * 10) * 0.5f);
            ProposeAlliance.GetComponent<ActionBtn>().txtscoreInfluence.text = ProposeAlliance.GetComponent<ActionBtn>().coutInfluence.ToString();

            if (ProposeAlliance.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactions.Add(ProposeAlliance);
            }
            else if (!ProposeAlliance.GetComponent<ActionBtn>().testInteractable(null, true))
            {
                listeactionsdisabled.Add(ProposeAlliance);
            }
        }

        // Drawn only after both lists are complete, because DisplayButtons pages over enabled then
        // disabled entries.
        DisplayButtons();


        // Second head-on tip, shown once on the first inspection of a real faction while tips are
        // enabled.
        if (GameSetUp.setup.headOnTips && !TutoManager.manager.headOnDiplomatieTip2Done)
        {
            TutoManager.manager.headOnDiplomatieTip2Done = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("Diplomacy2theadontitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("Diplomacy2theadondescription");
        }

        }   // * changement 03/24// SI I'AI FACTION !
    }

    /// <summary>
    /// Steps forward through ListFactions, wrapping from the last entry to the first, and redraws
    /// the detail panel.
    /// </summary>
    private void NextFaction()
    {
        indexFaction++;
        if (indexFaction > ListFactions.Count - 1)
        {
            indexFaction = 0;
        }

        FactionManager faction = ListFactions[indexFaction];
        SetFactionPanel(faction);
    }

    /// <summary>
    /// Steps backward, wrapping from the first entry to the last.
    /// </summary>
    private void PreviousFaction()
    {
        indexFaction--;
        if (indexFaction < 0)
        {
            indexFaction = ListFactions.Count - 1;
        }

        FactionManager faction = ListFactions[indexFaction];
        SetFactionPanel(faction);
    }

    /// <summary>
    /// Scrolls the list up one row, stopping at row 0.
    /// </summary>
    private void DefileUp()
    {
        indexListe--;
        if (indexListe < 0)
        {
            indexListe = 0;
        }

        DisplayListeFactions();
    }

    /// <summary>
    /// Scrolls down one row, stopping at the last index, so the bottom position can show a single
    /// row.
    /// </summary>
    private void DefileDown()
    {
        indexListe++;
        if (indexListe > ListFactions.Count - 1)
        {
            indexListe = ListFactions.Count - 1;
        }

        DisplayListeFactions();
    }

    /// <summary>
    /// Sort handlers play a click, move the tick mark and redraw; indexListe is not reset, so the
    /// scroll position carries over to the new order.
    /// </summary>
    private void SetSortByMen()
    {
        SoundManager.manager.MakeLightSwitchSound();
        foreach (GameObject go in listcheck)
        {
            go.SetActive(false);
        }
        menCheck.SetActive(true);
        factionSortedBy = "men";
        DisplayListeFactions();
    }
    private void SetSortByDistrict()
    {
        SoundManager.manager.MakeLightSwitchSound();
        foreach (GameObject go in listcheck)
        {
            go.SetActive(false);
        }
        districtCheck.SetActive(true);
        factionSortedBy = "district";
        DisplayListeFactions();
    }
    private void SetSortByIncome()
    {
        SoundManager.manager.MakeLightSwitchSound();
        foreach (GameObject go in listcheck)
        {
            go.SetActive(false);
        }
        incomeCheck.SetActive(true);
        factionSortedBy = "income";
        DisplayListeFactions();
    }
    private void SetSortByRelation()
    {
        SoundManager.manager.MakeLightSwitchSound();
        foreach (GameObject go in listcheck)
        {
            go.SetActive(false);
        }
        relationCheck.SetActive(true);
        factionSortedBy = "relation";
        DisplayListeFactions();
    }

    /// <summary>
    /// Destroys every object tagged ActionBtn, which removes the action copies placed by
    /// DisplayButtons.
    /// </summary>
    public void CleanActionBtns()
    {
        foreach (GameObject ac in GameObject.FindGameObjectsWithTag("ActionBtn"))
        {
            Destroy(ac);
        }
    }

    /// <summary>
    /// Parents a copy under BordureAction, places it at the cursor, then moves the cursor 125 units
    /// down for the next one.
    /// </summary>
    private void AjustActionBtnsPos(GameObject btn)
    {
        btn.transform.SetParent(BordureAction.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
        posy += -125;
    }


    /// <summary>
    /// Shows one page of up to six actions. Counter c runs across enabled then disabled entries.
    /// Example: ShowIndex 0, four enabled and three disabled with nothing hidden: six buttons at y
    /// 320, 195, 70, -55, -180, -305, and the seventh is skipped.
    /// </summary>
    private void DisplayButtons()
    {
        int listmax = listeactions.Count;

        if (PlayerPrefs.GetInt("HideImpossibleActions", 0) == 0)
        {
            listmax += listeactionsdisabled.Count;
        }

        // Old copies are removed before the cursor is reset, so only this page is on screen.
        CleanActionBtns();
        posx = -13.5f;
        posy = 320f;
        int c = 0;
        foreach (GameObject ac in listeactions)
        {
            if (c >= ShowIndex && c < ShowIndex + 6)
            {
                GameObject go = Instantiate(ac, new Vector3(0, 0, 0), Quaternion.identity);

                // * ajust size of display
                if (Screen.height > 1200 && Screen.width > 3000)
                {
                    float t = go.transform.localScale.x * 1.5f;
                    float q = go.transform.localScale.y * 1.5f;
                    go.transform.localScale = new Vector3(t, q, 1f);
                }

                AjustActionBtnsPos(go);
            }
            c++;
        }
        // With HideImpossibleActions set to a non-zero value, disabled actions are neither counted
        // nor shown.
        if (PlayerPrefs.GetInt("HideImpossibleActions", 0) == 0)
        {
            foreach (GameObject ac in listeactionsdisabled)
            {
                if (c >= ShowIndex && c < ShowIndex + 6)
                {
                    GameObject go = Instantiate(ac, new Vector3(0, 0, 0), Quaternion.identity);
                    // * ajust size of display
                    if (Screen.height > 1200 && Screen.width > 3000)
                    {
                        float t = go.transform.localScale.x * 1.5f;
                        float q = go.transform.localScale.y * 1.5f;
                        go.transform.localScale = new Vector3(t, q, 1f);
                    }

                    AjustActionBtnsPos(go);
                }
                c++;
            }
        }
    }

    /// <summary>
    /// Shows the faction list: it hides the other views, rebuilds ListFactions without foreign
    /// powers or false factions, sorts it by factionSortedBy, and draws seven rows from indexListe.
    /// With indexListe 2, rows 2 to 8 go from y 323.5 down to 323.5 - 6 * 102 = -288.5.
    /// </summary>
    public void DisplayListeFactions()
    {
        // * deactivate all panel
        foreach (GameObject pan in ListPanels)
        {
            pan.SetActive(false);
        }

        BudgetPanel.SetActive(false);
        Panel_B_Gauche.SetActive(false);
        Panel_B_Droite.SetActive(false);
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);

        Panel_C_Gauche.SetActive(true);
        Panel_C_Droite.SetActive(true);

        ListFactions = new List<FactionManager>();
        foreach (FactionManager fac in ListManager.manager.GetListInGameFactions())
        {
            if (!fac.foreignpower && !fac.falseFaction)
            {
                ListFactions.Add(fac);
            }
        }

        // OrderByDescending is a stable sort, so factions with equal values keep the order the
        // game returned them in.
        if (factionSortedBy == "men")
        {
            ListFactions = ListFactions.OrderByDescending(op => op.CountFactionManpower()).ToList();
        }
        else if (factionSortedBy == "district")
        {
            ListFactions = ListFactions.OrderByDescending(op => op.CountFactionDistricts()).ToList();
        }
        else if (factionSortedBy == "income")
        {
            ListFactions = ListFactions.OrderByDescending(op => op.CountFactionIncome()).ToList();
        }
        else if (factionSortedBy == "relation")
        {
            // Sorts by the player faction's relation toward each faction, the opposite direction
            // from the relation shown on the detail panel.
            ListFactions = ListFactions.OrderByDescending(op => GameSetUp.setup.PJ.faction.relationsFaction[op]).ToList();
        }

        foreach (GameObject ac in GameObject.FindGameObjectsWithTag("Diplobtn"))
        {
            Destroy(ac);
        }

        posx = 37f;
        posy = 323.5f;


        foreach (FactionManager fac in ListFactions)
        {
            // Only rows whose index lies in [indexListe, indexListe + 7) are built; the rest get
            // no object.
            if (ListFactions.IndexOf(fac) >= indexListe && ListFactions.IndexOf(fac) < indexListe + 7)
            {
                GameObject Drap = Instantiate(prefabFaction, new Vector3(0, 0, 0), Quaternion.identity);
                Drap.transform.SetParent(PanelFactions.transform);
                Drap.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0);
                Drap.GetComponent<FactionBtn>().SetUp(fac);

                // Screens up to 800 high and at least 1500 wide, or at most 1600 wide, shrink each
                // row to 0.8.
                if (Screen.height <= 800 && Screen.width >= 1500)
                {
                    Drap.GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0f);
                }
                else if (Screen.width <= 1600)
                {
                    Drap.GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0f);
                }

                posy -= 102f;
            }
        }

    }

    /// <summary>
    /// Rebuilds the home view first, which also hides ListPanels, then hides the detail halves.
    /// </summary>
    public void ClosePanelB()
    {
        SetDefaultPanel();
        Panel_B_Gauche.SetActive(false);
        Panel_B_Droite.SetActive(false);
    }
    /// <summary>
    /// Same as ClosePanelB, but for the list view.
    /// </summary>
    public void ClosePanelC()
    {
        SetDefaultPanel();
        Panel_C_Gauche.SetActive(false);
        Panel_C_Droite.SetActive(false);
    }

    // * GESTION DES GOUVERNEMENTS

    // * GUANGZHOU
    public void OpenCantonGvt()
    {
        // Hides the victory panel, refreshes and opens whichever Canton variant is active
        // (CantonGvt first), then hides the other governments' panels even when neither Canton
        // variant is active.
        VCpanel.SetActive(false);
        if (CantonGvt.isActive)
        {
            // Order used by every opener: RefreshCamembos on the government, then Setup and
            // UpdateBalance on its manager.
            CantonGvt.RefreshCamembos();
            CantonManager.Setup();
            CantonManager.UpdateBalance();
            BalanceCanton.SetActive(true);
            CandidatesCanton.SetActive(false);
            PanelCanton1.SetActive(true);
            PanelCanton2.SetActive(true);
            BudgetPanel.SetActive(false);
        }
        else if (CantonGvt1920.isActive)
        {
            CantonGvt1920.RefreshCamembos();
            CantonManager1920.Setup();
            CantonManager1920.UpdateBalance();
            Balance1920Canton.SetActive(true);
            Candidates1920Canton.SetActive(false);
            Panel1920Canton1.SetActive(true);
            Panel1920Canton2.SetActive(true);
            BudgetPanel.SetActive(false);
        }
        else
        {
            Debug.Log("<color=red><b>CANTON GOVERNMENT INACTIF!!!!</b></color>");
        }
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }

    // * BEIJING
    public void OpenPekinGvt()
    {
        // While Anguo is active, this opens the Anguo view, so the shared centre button leads
        // there.
        if (AnguoGvt.isActive)
        {
            OpenAnguoGvt();
        }
        else
        {
            // Opens the Peking balance view and hides the Canton, Wuhan, Anguo and Nanjing panels.
            PekinGvt.RefreshCamembos();
            PekinManager.Setup();
            PekinManager.UpdateBalance();
            BalancePekin.SetActive(true);
            Candidates1920Canton.SetActive(false);
            PanelPekin1.SetActive(true);
            PanelPekin2.SetActive(true);
            BudgetPanel.SetActive(false);
            Panel1920Canton1.SetActive(false);
            Panel1920Canton2.SetActive(false);
            PanelCanton1.SetActive(false);
            PanelCanton2.SetActive(false);
            PanelWuhan1.SetActive(false);
            PanelWuhan2.SetActive(false);
            PanelAnguo1.SetActive(false);
            PanelAnguo2.SetActive(false);
            PanelNanjing1.SetActive(false);
            PanelNanjing2.SetActive(false);
        }
    }

    // * ANGUO
    public void OpenAnguoGvt()
    {
        // Opens the Anguo balance view and hides the Canton, Wuhan and Nanjing panels; the Peking
        // panels are left as they are.
        AnguoGvt.RefreshCamembos();
        AnguoManager.Setup();
        AnguoManager.UpdateBalance();
        BalanceAnguo.SetActive(true);
        CandidatesAnguo.SetActive(false);
        PanelAnguo1.SetActive(true);
        PanelAnguo2.SetActive(true);
        BudgetPanel.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }

    // * NANJING
    public void OpenNanjingGvt()
    {
        // Opens the Nanjing balance view and hides the Anguo, Canton and Wuhan panels; the Peking
        // panels are left as they are.
        Nanjinggov.RefreshCamembos();
        NanjingManager.Setup();
        NanjingManager.UpdateBalance();
        BalanceNanjing.SetActive(true);
        CandidatesNanjing.SetActive(false);
        PanelNanjing1.SetActive(true);
        PanelNanjing2.SetActive(true);
        BudgetPanel.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
    }

    // * WUHAN
    public void OpenWuhanGvt()
    {
        // The Wuhan manager gets only Setup, without UpdateBalance, and the Peking balance
        // sub-panel is hidden along with the other governments' panels.
        WuhanGvt.RefreshCamembos();
        WuhanManager.Setup();
        PanelWuhan1.SetActive(true);
        PanelWuhan2.SetActive(true);
        BalancePekin.SetActive(false);
        Candidates1920Canton.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        BudgetPanel.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }

    /// <summary>
    /// All five close handlers hide the same twelve panels, so any close button closes whichever
    /// government view is open.
    /// </summary>
    public void CloseCantonGvt()
    {
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }

    public void ClosePekinGvt()
    {
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }

    public void CloseWuhanGvt()
    {
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }

    public void CloseAnguoGvt()
    {
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }
    public void CloseNanjingGvt()
    {
        PanelCanton1.SetActive(false);
        PanelCanton2.SetActive(false);
        Panel1920Canton1.SetActive(false);
        Panel1920Canton2.SetActive(false);
        PanelPekin1.SetActive(false);
        PanelPekin2.SetActive(false);
        PanelWuhan1.SetActive(false);
        PanelWuhan2.SetActive(false);
        PanelAnguo1.SetActive(false);
        PanelAnguo2.SetActive(false);
        PanelNanjing1.SetActive(false);
        PanelNanjing2.SetActive(false);
    }
    /// <summary>
    /// Builds the budget: income broken down by source, expenses, arsenal output and foreign weapon
    /// shipments, then shows the panel.
    /// </summary>
    public void OpenBudget()
    {

        // * deactivate all panel
        foreach (GameObject pan in ListPanels)
        {
            pan.SetActive(false);
        }

        // Weapon production is recounted before the weekly production fields are read below.
        GameSetUp.setup.PJ.faction.CountFactionWeaponProduction();

        TexteTitreIncom.text = I18n.DisplayText("WeeklyIncome");
        int income = GameSetUp.setup.PJ.faction.CountFactionIncome();
        int oversea = GameSetUp.setup.PJ.faction.OverseeChineseSupport;
        int soviet = GameSetUp.setup.PJ.faction.SovietSupport;
        int uk = GameSetUp.setup.PJ.faction.UKSupport;
        int france = GameSetUp.setup.PJ.faction.FrenchSupport;
        int japan = GameSetUp.setup.PJ.faction.JapaneseSupport;

        // The total is province income plus the five foreign supports; with 1200 income and 300
        // Soviet support it shows 1500. Supports of zero or less get no line of their own.
        int total = income + oversea + soviet + uk + france + japan;

        string tinin = "";

        tinin += (I18n.DisplayText("provinceIncome") + income.ToString());
        if (oversea > 0) { tinin += "\n" + I18n.DisplayText("overseaIncome") + oversea.ToString(); }
        if (soviet > 0) { tinin += "\n" + I18n.DisplayText("sovietIncome") + soviet.ToString(); }
        if (uk > 0) { tinin += "\n" + I18n.DisplayText("UKIncome") + uk.ToString(); }
        if (france > 0) { tinin += "\n" + I18n.DisplayText("FranceIncome") + france.ToString(); }
        if (japan > 0) { tinin += "\n" + I18n.DisplayText("JapanIncome") + japan.ToString(); }

        // The salt tax line appears only when the player's faction controls CantonGvt, and it is
        // not part of the total computed above.
        if (CantonGvt.Controller == GameSetUp.setup.PJ.faction)
        {
            int salt = CantonGvt.GetSaltTaxeRevenues();
            tinin += "\n" + I18n.DisplayText("salttaxe") + salt.ToString();
        }

        Texteincome.text = "<b><u>" + I18n.DisplayText("TotaleIncome") + "</u></b>" + total.ToString() + "\n\n" + tinin;

        string tmoney = "";

        // Expenses total paid army costs plus strike committee spending. The cost of paying every
        // army is shown as an italic footnote and left out of the total.
        int armycost = GameSetUp.setup.PJ.faction.CountFactionTotalPaidArmyCosts();
        int strikecommittess = GameSetUp.setup.PJ.faction.StrikeCommittee;
        int unpaidarmycost = GameSetUp.setup.PJ.faction.CountFactionTotalArmyCosts();
        int totalexpenses = armycost + strikecommittess;

        if (armycost > 0) { tmoney += "\n" + I18n.DisplayText("paidtroops") + armycost.ToString(); }
        if (strikecommittess > 0) { tmoney += "\n" + I18n.DisplayText("strikecommitteeexpenses") + strikecommittess.ToString(); }
        tmoney += "\n\n<i>*" + I18n.DisplayText("payingallarmies") + "</i>" + unpaidarmycost.ToString();
        Texteexpenses.text = "<b><u>" + I18n.DisplayText("TotalExpenses") + "</u></b>" + totalexpenses.ToString() + "\n\n" + tmoney;

        GameSetUp.setup.PJ.faction.CountFactionWeaponProduction();
        Textearsenaux.text = "<b><u>" + I18n.DisplayText("ProductionArsenaux") + "</u></b>";
        Textearsenaux.text += "\n\n" + I18n.DisplayText("guns") + ": " + GameSetUp.setup.PJ.faction.weeklyRifleProd.ToString();
        Textearsenaux.text += "\n" + I18n.DisplayText("mitrailleuses") + ": " + GameSetUp.setup.PJ.faction.weeklyMachineGunProd.ToString();
        Textearsenaux.text += "\n" + I18n.DisplayText("artillery") + ": " + GameSetUp.setup.PJ.faction.weeklyArtyProd.ToString();

        // Each supplier's group starts with a blank line, and only non-zero quantities are listed.
        TexteForeignShipments.text = "<b><u>" + I18n.DisplayText("foreignweaponshipments") + "</u></b>";
        if (GameSetUp.setup.PJ.faction.SovietArmesShipments > 0) { TexteForeignShipments.text += "\n\n" + I18n.DisplayText("sovietguns") + ": " + GameSetUp.setup.PJ.faction.SovietArmesShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.SovietArtyShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("sovietarty") + ": " + GameSetUp.setup.PJ.faction.SovietArtyShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.SovietmitrailleusesShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("sovietmg") + ": " + GameSetUp.setup.PJ.faction.SovietmitrailleusesShipments.ToString(); }

        if (GameSetUp.setup.PJ.faction.UKArmesShipments > 0) { TexteForeignShipments.text += "\n\n" + I18n.DisplayText("ukguns") + ": " + GameSetUp.setup.PJ.faction.UKArmesShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.UKArtyShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("ukarty") + ": " + GameSetUp.setup.PJ.faction.UKArtyShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.UKmitrailleusesShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("ukmg") + ": " + GameSetUp.setup.PJ.faction.UKmitrailleusesShipments.ToString(); }

        if (GameSetUp.setup.PJ.faction.FranceArmesShipments > 0) { TexteForeignShipments.text += "\n\n" + I18n.DisplayText("Franceguns") + ": " + GameSetUp.setup.PJ.faction.FranceArmesShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.FranceArtyShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("Francearty") + ": " + GameSetUp.setup.PJ.faction.FranceArtyShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.FrancemitrailleusesShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("Francemg") + ": " + GameSetUp.setup.PJ.faction.FrancemitrailleusesShipments.ToString(); }

        if (GameSetUp.setup.PJ.faction.JapanArmesShipments > 0) { TexteForeignShipments.text += "\n\n" + I18n.DisplayText("Japanguns") + ": " + GameSetUp.setup.PJ.faction.JapanArmesShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.JapanArtyShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("Japanarty") + ": " + GameSetUp.setup.PJ.faction.JapanArtyShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.JapanmitrailleusesShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("Japanmg") + ": " + GameSetUp.setup.PJ.faction.JapanmitrailleusesShipments.ToString(); }

        if (GameSetUp.setup.PJ.faction.USArmesShipments > 0) { TexteForeignShipments.text += "\n\n" + I18n.DisplayText("USguns") + ": " + GameSetUp.setup.PJ.faction.USArmesShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.USArtyShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("USarty") + ": " + GameSetUp.setup.PJ.faction.USArtyShipments.ToString(); }
        if (GameSetUp.setup.PJ.faction.USmitrailleusesShipments > 0) { TexteForeignShipments.text += "\n" + I18n.DisplayText("USmg") + ": " + GameSetUp.setup.PJ.faction.USmitrailleusesShipments.ToString(); }

        BudgetPanel.SetActive(true);

    }

    /// <summary>
    /// Shows the budget tip on demand each time, with no once-only flag.
    /// </summary>
    private void BudgetHeadOnTooltip()
    {
        TutoManager.manager.HeadOnTipPanel.SetActive(true);
        TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("budgetheadontips");
        TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("budgetheadondescription");
    }


    /// <summary>
    /// Shows victory conditions and the turns left as EndTurn minus Turn (120 - 95 gives 25), then
    /// closes every government panel.
    /// </summary>
    public void OpenVC()
    {
        VCpanel.SetActive(true);

        int t = GameSetUp.setup.EndTurn - GameSetUp.setup.Turn;

        TexteVCs.text = victorymanager.SetVictoryConditionsText();

        TexteTurnsLeftVCs.text = I18n.DisplayText("turnsleft") + ": " + t.ToString();
        // Rewrites the alpha tag coming from the localised text so the turns-left label renders at
        // the other opacity value.
        TexteTurnsLeftVCs.text = TexteTurnsLeftVCs.text.Replace("<alpha=#88>", "<alpha =#95>");

        CloseCantonGvt();
    }

    private void OpenCharPanel()
    {
        // The character list always opens. The leader's own details appear when its faction is
        // still in game; otherwise the general list is set up, and with no leader stored it opens
        // without setup.
        NavigationManager.manager.CharacterListPanel.SetActive(true);
        if (leader != null && leader.faction.inGame)
        {
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(leader);
        }
        else if (leader != null)
        {
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
