/*
 * Drives the panel that lists the other characters and shows one of them in detail. InstaniatePJs
 * filters GameSetUp.setup.ListePnj by the type string, sorts by sortby, and lays out at most five
 * buttons starting at ShowIndex; the filter, sort and arrow handlers change those fields and then
 * rebuild the list. SetPNJDetailsPanel hides the list, stores the chosen character in
 * DialoguesActions.conv.ActivePnj, fills the stat texts as exactly as the player's intelligence on
 * that character allows, and calls InstantiateActions to build the action buttons. The transfer
 * panel keeps four pending amounts that the plus and minus buttons change; Transfer applies them
 * to both characters and, when connected, sends the new values through Photon RPCs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;


public class AutresPersosPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the instance in the scene, so other scripts can reach the panel through
    /// AutresPersosPanel.panel; it stays null until Start has run.
    /// </summary>
    public static AutresPersosPanel panel;

    public Button ClosePJDetailsBtn;
    /// <summary>
    /// PJListBordure is the parent of the character buttons, and PanelActionsBordure below is the
    /// parent of the cloned action buttons; list rebuilds destroy the children tagged
    /// "PrefabsToClean".
    /// </summary>
    public Transform PJList;
    public GameObject PJListPanel;
    public GameObject PJListBordure;
    public GameObject PJdetailsPanel;
    public GameObject PanelActions;
    public GameObject PanelActionsBordure;

    public Image Portrait;
    public Image Faction;
    public TextMeshProUGUI TexteNom;
    public TextMeshProUGUI TexteBio;
    public TextMeshProUGUI TexteIntelligence;
    public TextMeshProUGUI TexteInfluence;
    public TextMeshProUGUI TexteArgent;
    public TextMeshProUGUI TextePartisans;
    public TextMeshProUGUI TexteArmes;

    [Space(10f)]
    public Button ArrowUpActions;
    public Button ArrowDownActions;
    public int ShowIndexActions = 0;
    /// <summary>
    /// Rebuilt by InstantiateActions for a living character from the template fields below, then
    /// reordered so that interactable actions come first.
    /// </summary>
    public List<GameObject> listeactions = new List<GameObject>();


    [Space(10f)]
    public Button ArrowUp;
    public Button ArrowDown;
    /// <summary>
    /// Position in listepjs of the first character button drawn; filter and sort handlers reset it
    /// to 0, and the arrows move it by 4.
    /// </summary>
    public int ShowIndex = 0;
    /// <summary>
    /// Tick marks of the filter buttons; each handler hides all of them before showing its own, so
    /// only one filter appears ticked. listeSortByChecked does the same for the sort buttons.
    /// </summary>
    public List<GameObject> listeTypeChecked;
    public List<GameObject> listeSortByChecked;

    /// <summary>
    /// Filtered and sorted characters from the last InstaniatePJs call; the arrow handlers clamp
    /// ShowIndex against its count.
    /// </summary>
    public List<PnjManager> listepjs = new List<PnjManager>();

    [Space(10f)]
    public Button All;
    public GameObject AllChecked;
    public Button Yours;
    public GameObject YoursChecked;
    public Button AllOther;
    public GameObject AllOtherChecked;
    public Button AllGMD;
    public GameObject AllGMDChecked;
    public Button AllCCP;
    public GameObject AllCPPChecked;
    public Button AllUnderWorld;
    public GameObject AllUnderWorldChecked;
    public Button AllSunChuanfang;
    public GameObject AllSunChuanfangChecked;

    [Space(2f)]
    public Button Allied;
    public GameObject AlliedChecked;
    public Button Enemies;
    public GameObject EnemiesChecked;
    public Button Northern;
    public GameObject NorthernChecked;
    public Button Southern;
    public GameObject SouthernChecked;

    [Space(10f)]
    public Button byFace;
    public GameObject byFaceChecked;
    public Button byPartisans;
    public GameObject byPartisansChecked;
    public Button byWealth;
    public GameObject byWealthChecked;
    public Button byInformation;
    public GameObject byInformationChecked;
    public Button byRelation;
    public GameObject byRelationChecked;

    [Header("Critères de classement et de tri des personnages")]
    [Space(10f)]
    public string type = "all";
    /// <summary>
    /// Sort key: "face", "partisans", "wealth", "information" or "relation"; any other value sorts
    /// by Influence, the same as "face".
    /// </summary>
    public string sortby = "face";

    [Space(10f)]
    public GameObject BtnPnj;

    [Space(10f)]
    public GameObject GiveRessources;
    public GameObject Sponsor;
    public GameObject EntrustTeam;
    public GameObject EntrustTroop;
    public GameObject GiveMoney;
    public GameObject Shadow;
    public GameObject Arrest;
    public GameObject RequestRelease;
    public GameObject SecretSocietyRelease;
    public GameObject PayforRelease;
    public GameObject SmearCampaign;
    public GameObject IdeologicalConfrontation;
    public GameObject RecallToMoscow;
    public GameObject GetInTouch;
    public GameObject InvestigateLoyalty;
    public GameObject MortalBanquet;
    public GameObject Assassinate;
    public GameObject RewardLoyalty;
    public GameObject StudyInUSSR;
    public GameObject Indulge;
    public GameObject PoliticalNetworking;
    public GameObject Paradinginstyle;
    public GameObject DieOfIllness;
    public GameObject LeaveThatPainfulLife;
    public GameObject retirepeacefully;
    public GameObject Cultivatehisowngarden;

    [Header("Echanger des ressources")]
    [Space(10f)]
    public GameObject PaneauTransfer;
    public Button ValidateTransfer;
    public Image donneur;
    public Image receveur;

    [Space(3f)]
    public Button FacePlus;
    public Button FaceMinus;
    public Button PartisansPlus;
    public Button PartisansMinus;
    public Button MoneyPlus;
    public Button MoneyMinus;
    public Button GunsPlus;
    public Button GunsMinus;

    [Space(3f)]
    public bool ShiftPressed;
    [Space(3f)]
    public TextMeshProUGUI txtRelationgained;
    /// <summary>
    /// Recomputed by updateRelation after every change to a pending amount; Transfer adds it to the
    /// player's relation with the active character.
    /// </summary>
    public int RelationGained;

    [Space(3f)]
    public TextMeshProUGUI TransferTitle;
    public TextMeshProUGUI TransferSubTitle;
    public TextMeshProUGUI Validate;

    [Space(3f)]
    public TextMeshProUGUI txtFacePerso;
    public TextMeshProUGUI txtFaceInterlocuteur;
    /// <summary>
    /// FaceToTransfer, PartisansToTransfer, MoneyToTransfer and GunsToTransfer are pending gifts.
    /// The plus and minus handlers keep each between 0 and the player's current stat, and they are
    /// reset to 0 when the panel opens and after a transfer.
    /// </summary>
    public int FaceToTransfer;

    [Space(3f)]
    public TextMeshProUGUI txtPartisansPerso;
    public TextMeshProUGUI txtPartisansInterlocuteur;
    public int PartisansToTransfer;

    [Space(3f)]
    public TextMeshProUGUI txtMoneyPerso;
    public TextMeshProUGUI txtMoneyInterlocuteur;
    public int MoneyToTransfer;

    [Space(3f)]
    public TextMeshProUGUI txtGunsPerso;
    public TextMeshProUGUI txtGunsInterlocuteur;
    public int GunsToTransfer;


    [Header("Right select list panel")]
    [Space(10f)]
    public TextMeshProUGUI txtTitreSelectByFaction;
    public TextMeshProUGUI txtSelectAllFactions;
    public TextMeshProUGUI txtSelectYourFactions;
    public TextMeshProUGUI txtSelectOtherFactions;
    public TextMeshProUGUI txtSelectCCP;
    public TextMeshProUGUI txtSelectUnderworld;
    public TextMeshProUGUI txtSelectGMD;
    public TextMeshProUGUI txtSelectAllies;
    public TextMeshProUGUI txtSelectEnemies;
    public TextMeshProUGUI txtSelectNorthern;
    public TextMeshProUGUI txtSelectSouthern;

    [Space(2f)]
    public TextMeshProUGUI txtTitreSortByCriteria;
    public TextMeshProUGUI txtByFace;
    public TextMeshProUGUI txtByRelation;
    public TextMeshProUGUI txtByIntelligence;
    public TextMeshProUGUI txtBySupporters;
    public TextMeshProUGUI txtByWealth;

    [Space(5f)]
    public TextMeshProUGUI txtTitreImportantPeoples;


    // Start is called before the first frame update
    void Start()
    {
        // Registered before anything else so the static accessor is available as soon as Start has
        // run.
        panel = this;

        // Closing the details goes through a full list rebuild, which closes the details itself
        // before redrawing.
        ClosePJDetailsBtn.onClick.AddListener(ClosePJDetailsAvecReload);

        ArrowUp.onClick.AddListener(DefileUp);
        ArrowDown.onClick.AddListener(DefileDown);

        All.onClick.AddListener(SelectAll);
        AllOther.onClick.AddListener(SelectAllOthers);
        AllGMD.onClick.AddListener(SelectAllGMD);
        Yours.onClick.AddListener(SelectAllYours);
        AllCCP.onClick.AddListener(SelectAllCPP);
        AllUnderWorld.onClick.AddListener(SelectAllUnderWorld);
        AllSunChuanfang.onClick.AddListener(SelectAllSunChuanfang);

        byFace.onClick.AddListener(SortbyFace);
        byPartisans.onClick.AddListener(SortbyPartisans);
        byWealth.onClick.AddListener(SortbyWealth);
        byInformation.onClick.AddListener(SortbyInformation);
        byRelation.onClick.AddListener(SortbyRelation);

        FacePlus.onClick.AddListener(AddFace);
        FaceMinus.onClick.AddListener(LessFace);
        PartisansPlus.onClick.AddListener(AddPartisans);
        PartisansMinus.onClick.AddListener(LessPartisans);
        MoneyPlus.onClick.AddListener(AddArgent);
        MoneyMinus.onClick.AddListener(LessArgent);
        GunsPlus.onClick.AddListener(AddGuns);
        GunsMinus.onClick.AddListener(LessGuns);
        ValidateTransfer.onClick.AddListener(Transfer);

        Allied.onClick.AddListener(SelectAllied);
        Enemies.onClick.AddListener(SelectEnemies);
        Northern.onClick.AddListener(SelectNorth);
        Southern.onClick.AddListener(SelectSouth);

        // Labels are read from I18n only here, once, at start.
        SetLabels();
    }

    public void SetPanel()
    {

        // Rebuilds the list with the current filter, sort and ShowIndex.
        InstaniatePJs();
    }



    public void InstaniatePJs()
    {

        // Removes every active "PrefabsToClean" object in the scene and brings the list view to
        // the front, so a rebuild always ends on the list.
        ClosePJDetails();

        // Also destroys the tagged children of PJListBordure; Unity's Destroy takes effect at the
        // end of the frame, so the old buttons vanish in the same frame the new ones appear.
        foreach (Transform child in PJListBordure.transform)
        {
            GameObject childo;
            childo = child.gameObject;
            if (childo.tag == "PrefabsToClean")
            {
                Destroy(childo);
            }
        }



        float posx;
        float posy;
        posx = 0f;
        posy = 0f;

        // A new list on every call; nothing from an earlier filter carries over.
        listepjs = new List<PnjManager>();

        // Entries are skipped if they have no PnjManager, are the player's own character, are out
        // of play (HorsJeu) or are dead; the rest go through the type filter.
        foreach (Transform pnj in GameSetUp.setup.ListePnj)
        {
            if (pnj.GetComponent<PnjManager>())
            {

                if(pnj.GetComponent<PnjManager>() != GameSetUp.setup.PJ)
                {

                    if (!pnj.GetComponent<PnjManager>().HorsJeu)
                    {

                        if (!pnj.GetComponent<PnjManager>().isDead)
                        {

                            // A null type falls back to showing everyone.
                            if (type == null) { type = "all"; }

                            if (type == "all") { listepjs.Add(pnj.GetComponent<PnjManager>()); }

                            else
                            if (type == "yours" && pnj.GetComponent<PnjManager>().faction == GameSetUp.setup.PJ.faction)
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());

                            }

                            else
                            if (type == "all other" && pnj.GetComponent<PnjManager>().faction != GameSetUp.setup.PJ.faction)
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());

                            }

                            
                            else
                            if (type == "gmd" && pnj.GetComponent<PnjManager>().faction.nom == "factionRevolutionnaires")
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }
                            else
                            if (type == "cpp" && pnj.GetComponent<PnjManager>().faction.nom == "factionCommuniste")
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }
                            else
                            if (type == "underworld" && pnj.GetComponent<PnjManager>().faction.nom == "factionBandeVerte")
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }
                            else
                            if (type == "sun chuanfang" && pnj.GetComponent<PnjManager>().faction.nom == "FactionSunChuanfang")
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }


                            else
                            if (type == "allied" && pnj.GetComponent<PnjManager>().faction.CheckAlliance(GameSetUp.setup.PJ.faction))
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }

                            else
                            if (type == "enemies" && !pnj.GetComponent<PnjManager>().faction.CheckAlliance(GameSetUp.setup.PJ.faction))
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }

                            else
                            if (type == "nord" && pnj.GetComponent<PnjManager>().faction.HomeProvince != null && pnj.GetComponent<PnjManager>().faction.HomeProvince.North)
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }

                            else
                            if (type == "sud" && pnj.GetComponent<PnjManager>().faction.HomeProvince != null && pnj.GetComponent<PnjManager>().faction.HomeProvince.South)
                            {
                                listepjs.Add(pnj.GetComponent<PnjManager>());
                            }
                        }
                    }
                }
            }

        }

        // Highest values come first; LINQ ordering is stable, so ties keep their ListePnj order.
        // "information" and "relation" look each character up in the player's IntelligencePJs and
        // relationsPJ.
        if (sortby == "face") { listepjs = listepjs.OrderByDescending(op => op.Influence).ToList(); }
        else if (sortby == "partisans") { listepjs = listepjs.OrderByDescending(op => op.Partisans).ToList(); }
        else if (sortby == "wealth") { listepjs = listepjs.OrderByDescending(op => op.Argent).ToList(); }
        else if (sortby == "information") { listepjs = listepjs.OrderByDescending(op => GameSetUp.setup.PJ.IntelligencePJs[op]).ToList(); }
        else if (sortby == "relation") { listepjs = listepjs.OrderByDescending(op => GameSetUp.setup.PJ.relationsPJ[op]).ToList(); }
        else { listepjs = listepjs.OrderByDescending(op => op.Influence).ToList(); }


        GameObject btn;


        // g counts every character in sorted order; buttons are built only from ShowIndex on, and
        // the loop returns after index ShowIndex+4. Example: with ShowIndex 4 and 12 characters,
        // indices 4 to 8 are drawn.
        int g = 0;
        foreach (PnjManager pnjbtn in listepjs)
        {
            if (g >= ShowIndex)
            {
                 
                btn = (GameObject)Instantiate(BtnPnj, new Vector3(0f, 0f, 0f), Quaternion.identity);
                btn.transform.SetParent(PJListBordure.transform);
                // Each button sits 120 units below the one before it: 0, -120, -240, -360 and -480
                // for a full page.
                btn.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0f);

                // change scale in case of bigger resolution...
                if (Screen.height <=768) { btn.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 0f); }
                else if (Screen.height > 1200 && Screen.width > 3000)
                {
                    // On screens taller than 1200 and wider than 3000 pixels the prefab's own
                    // scale is multiplied by 1.5; at 768 pixels high or less it was set to 0.9
                    // instead, and in between it keeps the prefab scale.
                    float scalex = btn.transform.localScale.x * 1.5f;
                    float scaley = btn.transform.localScale.y * 1.5f;
                    btn.transform.localScale = new Vector3(scalex, scaley, 1f);
                }



                // The button gets its character before its SetUp is called.
                btn.GetComponent<SetUpBtnAutreJoueur>().pj = pnjbtn;
                btn.GetComponent<SetUpBtnAutreJoueur>().SetUp();
                posy = posy - 120f;
            }

            g = g + 1;
            // Stops once five entries from ShowIndex on have been counted.
            if (g >= ShowIndex + 5) { return; }
        }
    }

    /// <summary>
    /// Wired to the close button in Start; rebuilding the list also runs ClosePJDetails.
    /// </summary>
    void ClosePJDetailsAvecReload()
    {
       InstaniatePJs();
    }


    /// <summary>
    /// Destroys every active scene object tagged "PrefabsToClean" (FindGameObjectsWithTag skips
    /// inactive ones) and switches back to the list view with the action panel hidden.
    /// </summary>
    void ClosePJDetails()
    {
        GameObject[] Goblinle;

        Goblinle = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (GameObject g in Goblinle)
        {
            Destroy(g);
        }

        PJListPanel.SetActive(true);
        PJdetailsPanel.SetActive(false);
        PanelActions.SetActive(false);

    }

    /// <summary>
    /// Switches to the detail view for one character and fills every stat text. For each stat, the
    /// player's intelligence on the character decides between an exact number, a numeric bracket,
    /// localized wording or "?".
    /// </summary>
    public void SetPNJDetailsPanel(PnjManager pnj)
    {
        PJListPanel.SetActive(false);
        PJdetailsPanel.SetActive(true);
        PanelActions.SetActive(true);

        // Must be set before InstantiateActions, because the Arrest check there reads
        // DialoguesActions.conv.ActivePnj rather than its parameter; SetRessourcesPanel and
        // Transfer also act on this character.
        DialoguesActions.conv.ActivePnj = pnj;

        InstantiateActions(pnj);

        // Intelligence on this character, shown as a percentage; the thresholds below compare
        // against it.
        int intelligence = GameSetUp.setup.PJ.IntelligencePJs[pnj];

        TexteIntelligence.text = I18n.DisplayText("intelligence") + " " + intelligence.ToString() + "%";

        // Below 25 is low, 25 to 50 is medium, and above 50 is high; exactly 50 counts as medium.
        if (intelligence < 25) { TexteIntelligence.text = TexteIntelligence.text + I18n.DisplayText("intelligenceLow"); }
        else if (intelligence <= 50) { TexteIntelligence.text = TexteIntelligence.text + I18n.DisplayText("intelligenceMedium"); }
        else { TexteIntelligence.text = TexteIntelligence.text + I18n.DisplayText("intelligenceHigh"); }



        // Uses the mini portrait when there is one, otherwise the dialogue portrait.
        if (pnj.miniPortrait != null) { Portrait.sprite = pnj.miniPortrait; }
        else { Portrait.sprite = pnj.portraitdialogue; }

        Faction.sprite = pnj.iconeFaction;

        TexteNom.text = I18n.DisplayText(pnj.nom);
        // When the character has a Localisation, its localized name is appended in parentheses.
        if (pnj.Localisation != null) { TexteNom.text = TexteNom.text + " (" + I18n.DisplayText(pnj.Localisation.nom) + ")"; }

        TexteBio.text = I18n.DisplayText(pnj.biographie);



        // Provisional influence text: the exact value above 5, otherwise "?". The influence block
        // at the end replaces it whenever intelligence is at least 25 or the factions match, so it
        // survives only below 25 for other factions.
        if (intelligence > 5) { TexteInfluence.text = pnj.Influence.ToString(); }
        else { TexteInfluence.text = "?"; }

        // Exact wealth needs 100 intelligence or the same faction. From 75, numeric brackets are
        // shown; from 50, localized wording; below 50, only two levels split at 250. Example:
        // intelligence 60 and Argent 600 show the "wealth500" text, and so do intelligence 30 and
        // Argent 300.
        if ((intelligence >= 100) || (pnj.faction == GameSetUp.setup.PJ.faction)) { TexteArgent.text = pnj.Argent.ToString(); }
        else if (intelligence >= 75)
        {
            // The comparisons are strict: an Argent of exactly 1000 shows "500+", and exactly 25
            // shows "<25".
            if (pnj.Argent > 1000) { TexteArgent.text = "1000+"; }
            else if (pnj.Argent > 500) { TexteArgent.text = "500+"; }
            else if (pnj.Argent > 100) { TexteArgent.text = "100+"; }
            else if (pnj.Argent > 25) { TexteArgent.text = "25+"; }
            else { TexteArgent.text = "<25"; }

        }
        else if (intelligence >= 50 || (pnj.faction == GameSetUp.setup.PJ.faction))
        {
            if (pnj.Argent > 1000) { TexteArgent.text = I18n.DisplayText("wealth1000"); }
            else if (pnj.Argent > 500) { TexteArgent.text = I18n.DisplayText("wealth500"); }
            else if (pnj.Argent > 100) { TexteArgent.text = I18n.DisplayText("wealth100"); }
            else if (pnj.Argent > 25) { TexteArgent.text = I18n.DisplayText("wealth25"); }
            else { TexteArgent.text = I18n.DisplayText("wealth0"); }

        }
        else
        {
            if (pnj.Argent > 250) { TexteArgent.text = I18n.DisplayText("wealth500"); }
            else { TexteArgent.text = I18n.DisplayText("wealth25"); }
        }

        // Partisans need only 25 intelligence for numeric brackets; below that, more than 100
        // shows "100+" and anything else shows "?".
        if ((intelligence >= 100) || (pnj.faction == GameSetUp.setup.PJ.faction)) { TextePartisans.text = pnj.Partisans.ToString(); }
        else if (intelligence >= 25)
        {
            if (pnj.Partisans > 1000) { TextePartisans.text = "1000+"; }
            else if (pnj.Partisans > 500) { TextePartisans.text = "500+"; }
            else if (pnj.Partisans > 100) { TextePartisans.text = "100+"; }
            else if (pnj.Partisans > 25) { TextePartisans.text = "25+"; }
            else { TextePartisans.text = "<25"; }
        }
        else
        {
            if (pnj.Partisans > 100) { TextePartisans.text = "100+"; }
            else { TextePartisans.text = "?"; }

        }

        // Guns follow the wealth tiers, except that below 50 intelligence more than 100 shows the
        // "armes25" wording and the rest shows "armes0".
        if ((intelligence >= 100) || (pnj.faction == GameSetUp.setup.PJ.faction)) { TexteArmes.text = pnj.Armes.ToString(); }
        else if (intelligence >= 75)
        {
            if (pnj.Armes > 1000) { TexteArmes.text = "1000+"; }
            else if (pnj.Armes > 500) { TexteArmes.text = "500+"; }
            else if (pnj.Armes > 100) { TexteArmes.text = "100+"; }
            else if (pnj.Armes > 25) { TexteArmes.text = "25+"; }
            else { TexteArmes.text = "<25"; }

        }
        else if (intelligence >= 50)
        {
            if (pnj.Armes > 1000) { TexteArmes.text = I18n.DisplayText("armes1000"); }
            else if (pnj.Armes > 500) { TexteArmes.text = I18n.DisplayText("armes500"); }
            else if (pnj.Armes > 100) { TexteArmes.text = I18n.DisplayText("armes100"); }
            else if (pnj.Armes > 25) { TexteArmes.text = I18n.DisplayText("armes25"); }
            else { TexteArmes.text = I18n.DisplayText("armes0"); }
        }
        else
        {
            if (pnj.Armes > 100) { TexteArmes.text = I18n.DisplayText("armes25"); }
            else { TexteArmes.text = I18n.DisplayText("armes0"); }

        }

        // From 25 intelligence, influence is bracketed down to "25+", and 25 or less shows "?".
        // Example: an Influence of 300 gives "250+".
        if ((intelligence >= 100 || (pnj.faction == GameSetUp.setup.PJ.faction))) { TexteInfluence.text = pnj.Influence.ToString(); }
        else if (intelligence >= 25)
        {
            if (pnj.Influence > 1000) { TexteInfluence.text = "1000+"; }
            else if (pnj.Influence > 500) { TexteInfluence.text = "500+"; }
            else if (pnj.Influence > 250) { TexteInfluence.text = "250+"; }
            else if (pnj.Influence > 100) { TexteInfluence.text = "100+"; }
            else if (pnj.Influence > 75) { TexteInfluence.text = "75+"; }
            else if (pnj.Influence > 50) { TexteInfluence.text = "50+"; }
            else if (pnj.Influence > 25) { TexteInfluence.text = "25+"; }
            else { TexteInfluence.text = "?"; }
        }

    }

    /// <summary>
    /// Chooses the actions that apply to pnj from the player's and pnj's state and the game
    /// options, clones them under PanelActionsBordure, and shows the scroll arrows when the list is
    /// long.
    /// </summary>
    public void InstantiateActions(PnjManager pnj)
    {
        // Old action buttons go even for a dead character; nothing else runs for the dead, so
        // listeactions and the arrows keep their previous state.
        CleanActionBtns();



        if(pnj.isDead == false) // if the protagonist is alive
        {

            listeactions = new List<GameObject>();




            float posx;
            float posy;



            // Free characters get this block, and arrested ones get only the release actions
            // further down; the two blocks never both run.
            if (pnj.Arrested == false)
            {



                    // Indulge is offered for a playboy character other than the player.
                    if (pnj.playboy && pnj != GameSetUp.setup.PJ)
                {
                    listeactions.Add(Indulge);
                }



                // At 1 intelligence or less only GetInTouch is offered. Otherwise
                // InvestigateLoyalty needs a different subfaction and the bribe option, so the two
                // are never both in the list.
                if(GameSetUp.setup.PJ.IntelligencePJs[pnj] <= 1 && GameSetUp.setup.PJ != pnj)
                {
                     listeactions.Add(GetInTouch);
                }
                else
                if (pnj.subfaction != GameSetUp.setup.PJ.subfaction && GameSetUp.setup.BribeCharactersEnabled && GameSetUp.setup.PJ != pnj)
                {
                    listeactions.Add(InvestigateLoyalty);
                }


                // RewardLoyalty is offered for another member of the player's faction, unless that
                // faction is SetUpAssociations.setup.Communists; its price grows with the
                // character's soldiers and districts.
                if (pnj.faction == GameSetUp.setup.PJ.faction && GameSetUp.setup.PJ != pnj && pnj.faction != SetUpAssociations.setup.Communists)
                {
                    float soldierbonus = pnj.GetNumberOfSoldiers();
                    int districtbonus = pnj.GetListDistricts().Count;

                    // Budget = ceil(250 + soldiers × 0.01 + districts × 25). Example: 3,150
                    // soldiers and 2 districts give 250 + 31.5 + 50 = 331.5, which is rounded up
                    // to 332.
                    float FinalCoefficient = (250 + (soldierbonus * 0.01f) + (districtbonus * 25));
                    FinalCoefficient = Mathf.Ceil(FinalCoefficient);

                    int Budget = (int)FinalCoefficient;

                    // Written on the template so that the clone made further down shows this
                    // price.
                    RewardLoyalty.GetComponent<ActionBtn>().coutArgent = Budget;
                    RewardLoyalty.GetComponent<ActionBtn>().txtscoreArgent.text = Budget.ToString();

                    listeactions.Add(RewardLoyalty);
                    // A gift goes where the loyalty reward goes (the condition read: another member
                    // of the player's faction, the Communists aside); SetBtn below sets its copy up.
                    listeactions.Add(GiveRessources);
                }


                // Shadow and Arrest both require the two characters to share a Localisation.
                if (GameSetUp.setup.PJ.Localisation == pnj.Localisation && GameSetUp.setup.PJ != pnj)
                {
                    // Shadow also needs at least one point of energy, a different subfaction, and
                    // one of the gamgman, terrorist, police or spy flags on the player.
                    if (GameSetUp.setup.PJ.Energie > 0 && pnj.subfaction != GameSetUp.setup.PJ.subfaction)
                    {
                        if (GameSetUp.setup.PJ.gamgman || GameSetUp.setup.PJ.terrorist || GameSetUp.setup.PJ.police || GameSetUp.setup.PJ.spy)
                        {
                            listeactions.Add(Shadow);
                        }
                    }

                    // Arrest needs the police flag on the player and a Localisation owned by the
                    // player's faction.
                    if (GameSetUp.setup.PJ.police)
                    {
                        if (GameSetUp.setup.PJ.Localisation.owner == GameSetUp.setup.PJ.faction)
                        {
                            if (DialoguesActions.conv.ActivePnj.Arrested == false)
                            {
                                listeactions.Add(Arrest);
                            }
                        }
                    }

                }


                // "Mortal Banquet" commandement
                if (GameSetUp.setup.PJ.faction.CheckAlliance(pnj.faction) && GameSetUp.setup.AssassinateCharactersEnabled && GameSetUp.setup.PJ != pnj)
                {
                    // Needs an alliance from the player's faction toward the character's, the
                    // assassination option, and a target other than the player.
                    listeactions.Add(MortalBanquet);
                }

                // "Servir le poison" assassination
                if (GameSetUp.setup.AssassinateCharactersEnabled && GameSetUp.setup.PJ != pnj)
                {
                    // Assassinate needs only the option and another target, whether the two are
                    // allied or not.
                    listeactions.Add(Assassinate);
                }

                // Only the first matching branch applies. A Communist player can recall a
                // sovietniki character, or send a same-subfaction one to study before turn 727; a
                // player in "FactionMongolPeoplesParty" can send one with no turn limit.
                if (pnj.sovietniki && !pnj.HorsJeu && !pnj.Arrested && GameSetUp.setup.PJ.faction.nom == "factionCommuniste")
                {
                    listeactions.Add(RecallToMoscow);
                }
                else if (!pnj.sovietniki && !pnj.HorsJeu && !pnj.Arrested && GameSetUp.setup.PJ.faction.nom == "factionCommuniste" && GameSetUp.setup.Turn < 727 && pnj.subfaction == GameSetUp.setup.PJ.subfaction)
                {
                    listeactions.Add(StudyInUSSR);
                }
                else if (!pnj.sovietniki && !pnj.Arrested && !pnj.HorsJeu && GameSetUp.setup.PJ.faction.nom == "FactionMongolPeoplesParty" && pnj.subfaction == GameSetUp.setup.PJ.subfaction)
                {
                    listeactions.Add(StudyInUSSR);
                }


                if (GameSetUp.setup.PJ != pnj)
                {
                    // Offered for every free character other than the player.
                    listeactions.Add(SmearCampaign);
                    listeactions.Add(IdeologicalConfrontation);
                }

                // Actions on the player's own character, shown when the details are about the
                // player.
                if (GameSetUp.setup.PJ == pnj)
                {

                    listeactions.Add(PoliticalNetworking);

                    // Paradinginstyle is offered only outside towns.
                    if (!GameSetUp.setup.PJ.Localisation.isTown)
                    {
                        listeactions.Add(Paradinginstyle);
                    }

                    // DieOfIllness and LeaveThatPainfulLife both need the assassination option,
                    // plus maladif or dyssentry, or maniacoDepressif respectively.
                    if (GameSetUp.setup.AssassinateCharactersEnabled)
                    {
                        if (GameSetUp.setup.PJ.maladif == true || GameSetUp.setup.PJ.dyssentry == true)
                        {
                            listeactions.Add(DieOfIllness);
                        }
                    }

                    if (GameSetUp.setup.AssassinateCharactersEnabled && GameSetUp.setup.PJ.maniacoDepressif == true)
                    {
                        listeactions.Add(LeaveThatPainfulLife);
                    }
                        


                    // retirepeacefully needs one of these four ethnie values and no ambition;
                    // Cultivatehisowngarden needs only partimer.
                    if (GameSetUp.setup.PJ.ethnie == "han" || GameSetUp.setup.PJ.ethnie == "hakka" || GameSetUp.setup.PJ.ethnie == "yi" || GameSetUp.setup.PJ.ethnie == "manchu")
                    {
                        if (GameSetUp.setup.PJ.ambitious == false)
                        {
                            listeactions.Add(retirepeacefully);
                        }
                    }

                    if (GameSetUp.setup.PJ.partimer == true)
                    {
                        listeactions.Add(Cultivatehisowngarden);
                    }
                }


            }

            // If the PJ in the details panel is arrested
            if (pnj.Arrested == true)
            {


                listeactions.Add(RequestRelease);
                listeactions.Add(SecretSocietyRelease);

                // The release price follows the first flag that matches: legendary 100, main 25,
                // historical 10, otherwise 5.
                int varCout = 5;

                if (pnj.LegendaryCharacter) { varCout = 100; }
                else if (pnj.MainCharacter) { varCout = 25; }
                else if (pnj.HistoricalCharacter) { varCout = 10; }
                else { varCout = 5; }

                PayforRelease.GetComponent<ActionBtn>().coutArgent = varCout;
                PayforRelease.GetComponent<ActionBtn>().txtscoreArgent.text = varCout.ToString();


                listeactions.Add(PayforRelease);

            }


            // Runs on the templates so that their Button.interactable is current before the sort
            // reads it.
            foreach (GameObject action in listeactions)
            {

                if (action.GetComponent<ActionBtn>())
                {

                    action.GetComponent<ActionBtn>().testInteractable(null, true);

                }
            }
            // True sorts before false, so available actions come first; the sort is stable, so
            // each group keeps the order in which actions were added.
            listeactions = listeactions.OrderByDescending(op => op.GetComponent<Button>().interactable).ToList();





            // The first button sits at y 320 and each next one 112 lower; x stays at -13.5.
            posx = -13.5f;
            posy = 320f;

            foreach (GameObject action in listeactions)
            {

                GameObject btn;
                btn = (GameObject)Instantiate(action, new Vector3(0f, 0f, 0f), Quaternion.identity);
                btn.transform.SetParent(PanelActionsBordure.transform);
                btn.GetComponent<RectTransform>().localPosition = new Vector3(posx, posy, 0f);

                // change scale in case of higher resolution...
                if (Screen.height > 1200 && Screen.width > 3000)
                {
                    float scalex = btn.transform.localScale.x * 1.5f;
                    float scaley = btn.transform.localScale.y * 1.5f;
                    btn.transform.localScale = new Vector3(scalex, scaley, 1f);
                }

                posy = posy - 112f;
                // The clone is tested again. A button without ActionBtn but with
                // OpenGiveRessourcesPanel gets SetBtn instead.
                if (btn.GetComponent<ActionBtn>())
                {
                    btn.GetComponent<ActionBtn>().testInteractable(null, true);
                }
                else if (btn.GetComponent<OpenGiveRessourcesPanel>())
                {
                    btn.GetComponent<OpenGiveRessourcesPanel>().SetBtn();
                }

            }


            // The arrows appear from five actions upward.
            if (listeactions.Count < 5)
            {
                ArrowUpActions.gameObject.SetActive(false);
                ArrowDownActions.gameObject.SetActive(false);
            }
            else
            {
                ArrowUpActions.gameObject.SetActive(true);
                ArrowDownActions.gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Destroys every active object tagged "ActionBtn" in the scene, not only the children of
    /// PanelActionsBordure.
    /// </summary>
    public void CleanActionBtns()
    {
        GameObject[] Goblinle;

        Goblinle = GameObject.FindGameObjectsWithTag("ActionBtn");
        foreach (GameObject g in Goblinle)
        {
            Destroy(g);
        }

    }

    /// <summary>
    /// Moves 4 while 5 are shown, so the bottom button of one page becomes the top of the next. An
    /// index above the count is pulled back to count − 1, and a negative one goes to 0. Example: 10
    /// characters, ShowIndex 8 → 12 → 9.
    /// </summary>
    void DefileDown()
    {
        ShowIndex = ShowIndex + 4;
        if (ShowIndex > listepjs.Count) { ShowIndex = listepjs.Count - 1; }
        if (ShowIndex < 0) { ShowIndex = 0; }
        InstaniatePJs();
    }

    /// <summary>
    /// Same clamps going up. Example: ShowIndex 2 → −2 → 0, so the list starts again at its first
    /// entry.
    /// </summary>
    void DefileUp()
    {
        ShowIndex = ShowIndex - 4;
        if (ShowIndex > listepjs.Count) { ShowIndex = listepjs.Count - 1; }
        if (ShowIndex < 0) { ShowIndex = 0; }
        InstaniatePJs();
    }

    /// <summary>
    /// Every filter handler follows the same steps: click sound, clear all ticks, tick its own, set
    /// type, restart at the first entry, rebuild.
    /// </summary>
    void SelectAll()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }



        AllChecked.SetActive(true);
        type = "all";
        ShowIndex = 0;
        InstaniatePJs();

    }

    void SelectAllOthers()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }



        AllOtherChecked.SetActive(true);
        type = "all other";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectAllGMD()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }



        AllGMDChecked.SetActive(true);
        // The "gmd" key selects faction "factionRevolutionnaires" in InstaniatePJs.
        type = "gmd";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectAllCPP()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }



        AllCPPChecked.SetActive(true);
        // The "cpp" key selects faction "factionCommuniste".
        type = "cpp";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectAllUnderWorld()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }



        AllUnderWorldChecked.SetActive(true);
        // The "underworld" key selects faction "factionBandeVerte".
        type = "underworld";
        ShowIndex = 0;
        InstaniatePJs();
    }
    void SelectAllSunChuanfang()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }



        AllSunChuanfangChecked.SetActive(true);
        // The "sun chuanfang" key selects faction "FactionSunChuanfang".
        type = "sun chuanfang";
        ShowIndex = 0;
        InstaniatePJs();
    }


    void SelectAllYours()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }

        YoursChecked.SetActive(true);
        type = "yours";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectAllied()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }

        AlliedChecked.SetActive(true);
        type = "allied";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectEnemies()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }

        EnemiesChecked.SetActive(true);
        type = "enemies";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectNorth()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }

        NorthernChecked.SetActive(true);
        // The key is the exact string tested in InstaniatePJs; "nord" and "sud" test the North and
        // South flags of the faction's HomeProvince.
        type = "nord";
        ShowIndex = 0;
        InstaniatePJs();
    }

    void SelectSouth()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeTypeChecked) { ok.SetActive(false); }

        SouthernChecked.SetActive(true);
        type = "sud";
        ShowIndex = 0;
        InstaniatePJs();
    }

    /// <summary>
    /// Every sort handler follows the filter pattern with listeSortByChecked and sortby, and also
    /// restarts at the first entry.
    /// </summary>
    void SortbyFace()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeSortByChecked) { ok.SetActive(false); }



        byFaceChecked.SetActive(true);
        sortby = "face";
        ShowIndex = 0;
        InstaniatePJs();

    }

    void SortbyPartisans()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeSortByChecked) { ok.SetActive(false); }

        byPartisansChecked.SetActive(true);
        sortby = "partisans";
        ShowIndex = 0;
        InstaniatePJs();

    }
    void SortbyWealth()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeSortByChecked) { ok.SetActive(false); }

        byWealthChecked.SetActive(true);
        sortby = "wealth";
        ShowIndex = 0;
        InstaniatePJs();

    }

    void SortbyInformation()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeSortByChecked) { ok.SetActive(false); }

        byInformationChecked.SetActive(true);
        sortby = "information";
        ShowIndex = 0;
        InstaniatePJs();

    }

    void SortbyRelation()
    {
        SoundManager.manager.MakeClicSound();

        foreach (GameObject ok in listeSortByChecked) { ok.SetActive(false); }

        byRelationChecked.SetActive(true);
        sortby = "relation";
        ShowIndex = 0;
        InstaniatePJs();

    }

    /// <summary>
    /// Opens the transfer panel between the player and DialoguesActions.conv.ActivePnj, so that
    /// character must already be set. It clears the pending amounts, shows both characters' current
    /// stats and resets the relation gain to 0.
    /// </summary>
    public void SetRessourcesPanel()
    {

        donneur.sprite = GameSetUp.setup.PJ.portraitdialogue;
        receveur.sprite = DialoguesActions.conv.ActivePnj.portraitdialogue;
        TransferTitle.text = I18n.DisplayText("GiveRessourcesTitle");
        TransferSubTitle.text = I18n.DisplayText("GiveRessourcesTexte");
        Validate.text = I18n.DisplayText("GiveRessourcesValidate");



        FaceToTransfer = 0;
        PartisansToTransfer = 0;
        MoneyToTransfer = 0;
        GunsToTransfer = 0;

        txtFacePerso.text = GameSetUp.setup.PJ.Influence.ToString();
        txtFaceInterlocuteur.text = DialoguesActions.conv.ActivePnj.Influence.ToString();

        txtPartisansPerso.text = GameSetUp.setup.PJ.Partisans.ToString();
        txtPartisansInterlocuteur.text = DialoguesActions.conv.ActivePnj.Partisans.ToString();

        txtMoneyPerso.text = GameSetUp.setup.PJ.Argent.ToString();
        txtMoneyInterlocuteur.text = DialoguesActions.conv.ActivePnj.Argent.ToString();

        txtGunsPerso.text = GameSetUp.setup.PJ.Armes.ToString();
        txtGunsInterlocuteur.text = DialoguesActions.conv.ActivePnj.Armes.ToString();

        updateRelation();


        PaneauTransfer.SetActive(true);

    }
    // sur le "ok" du panel
    public void Transfer()
    {
        // Applies the pending gifts: the active character gains each amount and the player loses
        // it. The plus handlers kept each amount no higher than the player's stat when it was set.
        PaneauTransfer.SetActive(false);

        DialoguesActions.conv.ActivePnj.Influence = DialoguesActions.conv.ActivePnj.Influence + FaceToTransfer;
        DialoguesActions.conv.ActivePnj.Partisans = DialoguesActions.conv.ActivePnj.Partisans + PartisansToTransfer;
        DialoguesActions.conv.ActivePnj.Argent = DialoguesActions.conv.ActivePnj.Argent + MoneyToTransfer;
        DialoguesActions.conv.ActivePnj.Armes = DialoguesActions.conv.ActivePnj.Armes + GunsToTransfer;

        GameSetUp.setup.PJ.Influence = GameSetUp.setup.PJ.Influence - FaceToTransfer;
        GameSetUp.setup.PJ.Partisans = GameSetUp.setup.PJ.Partisans - PartisansToTransfer;
        GameSetUp.setup.PJ.Argent = GameSetUp.setup.PJ.Argent - MoneyToTransfer;
        GameSetUp.setup.PJ.Armes = GameSetUp.setup.PJ.Armes - GunsToTransfer;

        // Cleared so that a later opening starts from zero, even though SetRessourcesPanel also
        // clears them.
        FaceToTransfer = 0; PartisansToTransfer = 0; MoneyToTransfer = 0; GunsToTransfer = 0;


        // Each transfer costs the player one point of energy, whatever the amounts.
        GameSetUp.setup.PJ.Energie--;
        GameSetUp.setup.PJ.relationsPJ[DialoguesActions.conv.ActivePnj] = GameSetUp.setup.PJ.relationsPJ[DialoguesActions.conv.ActivePnj] + RelationGained;

        // The relation is capped at 100 after the gain is added.
        if (GameSetUp.setup.PJ.relationsPJ[DialoguesActions.conv.ActivePnj] > 100) GameSetUp.setup.PJ.relationsPJ[DialoguesActions.conv.ActivePnj] = 100;



        // When connected, the new relation and all eight stat values are sent with RpcTarget.All,
        // which includes this client; offline, only the local values change.
        if (PhotonNetwork.IsConnected)
        {
            GameSetUp.setup.PJ.photonView.RPC("SetRelationsPJ", RpcTarget.All, DialoguesActions.conv.ActivePnj.nom, GameSetUp.setup.PJ.relationsPJ[DialoguesActions.conv.ActivePnj]);
            DialoguesActions.conv.ActivePnj.photonView.RPC("SetInfluencePJ", RpcTarget.All, DialoguesActions.conv.ActivePnj.Influence);
            DialoguesActions.conv.ActivePnj.photonView.RPC("SetPartisansPJ", RpcTarget.All, DialoguesActions.conv.ActivePnj.Partisans);
            DialoguesActions.conv.ActivePnj.photonView.RPC("SetArgentPJ", RpcTarget.All, DialoguesActions.conv.ActivePnj.Argent);
            DialoguesActions.conv.ActivePnj.photonView.RPC("SetArmesPJ", RpcTarget.All, DialoguesActions.conv.ActivePnj.Armes);

            GameSetUp.setup.PJ.photonView.RPC("SetInfluencePJ", RpcTarget.All, GameSetUp.setup.PJ.Influence);
            GameSetUp.setup.PJ.photonView.RPC("SetPartisansPJ", RpcTarget.All, GameSetUp.setup.PJ.Partisans);
            GameSetUp.setup.PJ.photonView.RPC("SetArgentPJ", RpcTarget.All, GameSetUp.setup.PJ.Argent);
            GameSetUp.setup.PJ.photonView.RPC("SetArmesPJ", RpcTarget.All, GameSetUp.setup.PJ.Armes);
        }


        // Redraws the detail view, so the new numbers and actions show.
        SetPNJDetailsPanel(DialoguesActions.conv.ActivePnj);

    }



    /// <summary>
    /// Relation gain = floor(face × 0.2) + floor(partisans × 0.2) + floor(money × 0.2) + ceil(guns
    /// × 0.5). Example: 12, 4, 50 and 3 give 2 + 0 + 10 + 2 = 14.
    /// </summary>
    void updateRelation()
    {

        RelationGained = 0;

        RelationGained = RelationGained + Mathf.FloorToInt(FaceToTransfer * 0.2f);
        RelationGained = RelationGained + Mathf.FloorToInt(PartisansToTransfer * 0.2f);
        RelationGained = RelationGained + Mathf.FloorToInt(MoneyToTransfer * 0.2f);
        RelationGained = RelationGained + Mathf.CeilToInt(GunsToTransfer * 0.5f);

        txtRelationgained.text = I18n.DisplayText("Relationshipgainforressourcesgiven") + RelationGained.ToString();
     }

    /// <summary>
    /// pending + (stat − pending) equals the whole stat. Example: Influence 40 with 7 pending
    /// becomes 40, and the player's side shows 0.
    /// </summary>
    void TransferAllFace()
    {
        FaceToTransfer = FaceToTransfer + (GameSetUp.setup.PJ.Influence - FaceToTransfer);
        txtFacePerso.text = (GameSetUp.setup.PJ.Influence - FaceToTransfer).ToString();
        txtFaceInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Influence + FaceToTransfer).ToString();
        updateRelation();
    }
    /// <summary>
    /// Clears the pending face and shows both characters' unchanged values.
    /// </summary>
    void UnTransferAllFace()
    {
        txtFacePerso.text = GameSetUp.setup.PJ.Influence.ToString();
        txtFaceInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Influence).ToString();
        FaceToTransfer = 0;
        updateRelation();
    }



    /// <summary>
    /// Acts only while the pending face is below the player's Influence; with Shift held, it jumps
    /// straight to the whole amount.
    /// </summary>
    void AddFace()
    {

        if (FaceToTransfer < GameSetUp.setup.PJ.Influence)
        {
            if (ShiftPressed) { TransferAllFace(); return; }


            FaceToTransfer = FaceToTransfer + 1;

            txtFacePerso.text = (GameSetUp.setup.PJ.Influence - FaceToTransfer).ToString();
            txtFaceInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Influence + FaceToTransfer).ToString();
            updateRelation();

        }

    }

    /// <summary>
    /// With Shift held, any pending face is cleared at once; otherwise it drops by one and never
    /// below 0.
    /// </summary>
    void LessFace()
    {
        if (FaceToTransfer > 0 && ShiftPressed) {UnTransferAllFace(); return; }


        if (FaceToTransfer > 0)
        {

            FaceToTransfer = FaceToTransfer - 1;

            txtFacePerso.text = (GameSetUp.setup.PJ.Influence - FaceToTransfer).ToString();
            txtFaceInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Influence + FaceToTransfer).ToString();
            updateRelation();

        }

    }


    /// <summary>
    /// Partisans use the same all-or-nothing and one-step pattern as face, bounded by the player's
    /// Partisans.
    /// </summary>
    void TransferAllPartisans()
    {
        PartisansToTransfer = PartisansToTransfer + (GameSetUp.setup.PJ.Partisans - PartisansToTransfer);
        txtPartisansPerso.text = (GameSetUp.setup.PJ.Partisans - PartisansToTransfer).ToString();
        txtPartisansInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Partisans + PartisansToTransfer).ToString();
        updateRelation();
    }
    void UnTransferAllPartisans()
    {
        txtPartisansPerso.text = GameSetUp.setup.PJ.Partisans.ToString();
        txtPartisansInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Partisans).ToString();
        PartisansToTransfer = 0;
        updateRelation();
    }

    void AddPartisans()
    {

        if (PartisansToTransfer < GameSetUp.setup.PJ.Partisans)
        {
            if (ShiftPressed) { TransferAllPartisans(); return; }


            PartisansToTransfer = PartisansToTransfer + 1;

            txtPartisansPerso.text = (GameSetUp.setup.PJ.Partisans - PartisansToTransfer).ToString();
            txtPartisansInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Partisans + PartisansToTransfer).ToString();
            updateRelation();

        }

    }

    void LessPartisans()
    {
        if (PartisansToTransfer > 0 && ShiftPressed) {UnTransferAllPartisans(); return; }


        if (PartisansToTransfer > 0)
        {

            PartisansToTransfer = PartisansToTransfer - 1;

            txtPartisansPerso.text = (GameSetUp.setup.PJ.Partisans - PartisansToTransfer).ToString();
            txtPartisansInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Partisans + PartisansToTransfer).ToString();
            updateRelation();

        }

    }

    /// <summary>
    /// Money uses the same pattern, bounded by the player's Argent.
    /// </summary>
    void TransferAllArgent()
    {
        MoneyToTransfer = MoneyToTransfer + (GameSetUp.setup.PJ.Argent- MoneyToTransfer);
        txtMoneyPerso.text = (GameSetUp.setup.PJ.Argent - MoneyToTransfer).ToString();
        txtMoneyInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Argent + MoneyToTransfer).ToString();
        updateRelation();
    }
    void UnTransferAllArgent()
    {
        txtMoneyPerso.text = GameSetUp.setup.PJ.Argent.ToString();
        txtMoneyInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Argent).ToString();
        MoneyToTransfer = 0;
        updateRelation();
    }

    void AddArgent()
    {

        if (MoneyToTransfer < GameSetUp.setup.PJ.Argent)
        {
            if (ShiftPressed) { TransferAllArgent(); return; }


            MoneyToTransfer = MoneyToTransfer + 1;

            txtMoneyPerso.text = (GameSetUp.setup.PJ.Argent - MoneyToTransfer).ToString();
            txtMoneyInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Argent + MoneyToTransfer).ToString();
            updateRelation();

        }

    }

    void LessArgent()
    {
        if (MoneyToTransfer > 0 && ShiftPressed) {UnTransferAllArgent(); return; }


        if (MoneyToTransfer > 0)
        {

            MoneyToTransfer = MoneyToTransfer - 1;

            txtMoneyPerso.text = (GameSetUp.setup.PJ.Argent - MoneyToTransfer).ToString();
            txtMoneyInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Argent + MoneyToTransfer).ToString();
            updateRelation();

        }

    }

    /// <summary>
    /// Guns use the same pattern, bounded by the player's Armes; each gun adds half a relation
    /// point, rounded up over the total.
    /// </summary>
    void TransferAllGuns()
    {
        GunsToTransfer = GunsToTransfer + (GameSetUp.setup.PJ.Armes - GunsToTransfer);
        txtGunsPerso.text = (GameSetUp.setup.PJ.Armes - GunsToTransfer).ToString();
        txtGunsInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Armes + GunsToTransfer).ToString();
        updateRelation();
    }
    void UnTransferAllGuns()
    {
        txtGunsPerso.text = GameSetUp.setup.PJ.Armes.ToString();
        txtGunsInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Armes).ToString();
        GunsToTransfer = 0;
        updateRelation();
    }

    void AddGuns()
    {

        if (GunsToTransfer < GameSetUp.setup.PJ.Armes)
        {
            if (ShiftPressed) { TransferAllGuns(); return; }


            GunsToTransfer = GunsToTransfer + 1;

            txtGunsPerso.text = (GameSetUp.setup.PJ.Armes - GunsToTransfer).ToString();
            txtGunsInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Armes + GunsToTransfer).ToString();
            updateRelation();

        }

    }

    void LessGuns()
    {
        if (GunsToTransfer > 0 && ShiftPressed) {UnTransferAllGuns(); return; }


        if (GunsToTransfer > 0)
        {

            GunsToTransfer = GunsToTransfer - 1;

            txtGunsPerso.text = (GameSetUp.setup.PJ.Armes - GunsToTransfer).ToString();
            txtGunsInterlocuteur.text = (DialoguesActions.conv.ActivePnj.Armes + GunsToTransfer).ToString();
            updateRelation();

        }

    }






    /// <summary>
    /// Fills the static labels of the filter and sort lists from I18n keys.
    /// </summary>
    void SetLabels()
    {
        txtTitreImportantPeoples.text = I18n.DisplayText("MainActiveProtagonists");

        txtTitreSelectByFaction.text = I18n.DisplayText("SelectByFaction");
        txtSelectAllFactions.text = I18n.DisplayText("SelectAllFactions");
        txtSelectYourFactions.text = I18n.DisplayText("SelectYourFaction");
        txtSelectOtherFactions.text = I18n.DisplayText("SelectOtherFactions");
        txtSelectCCP.text = I18n.DisplayText("SelectCCP");
        txtSelectUnderworld.text = I18n.DisplayText("SelectUnderworld");
        txtSelectGMD.text = I18n.DisplayText("SelectGMD");
        txtSelectAllies.text = I18n.DisplayText("SelectAllies");
        txtSelectEnemies.text = I18n.DisplayText("SelectEnemies");
        txtSelectNorthern.text = I18n.DisplayText("SelectNorthern");
        txtSelectSouthern.text = I18n.DisplayText("SelectSouthern");

        txtTitreSortByCriteria.text = I18n.DisplayText("SortByCriterias");
        txtByFace.text = I18n.DisplayText("SortByFace");
        txtByRelation.text = I18n.DisplayText("SortByRelation");
        txtByIntelligence.text = I18n.DisplayText("SortByIntelligence");
        txtBySupporters.text = I18n.DisplayText("SortBySupporters");
        txtByWealth.text = I18n.DisplayText("SortByWealth");
    }



    // Update is called once per frame
    void Update()
    {
        // Only the left Shift key is tracked; the flag changes on the frame the key goes down or
        // up.
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            ShiftPressed = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            ShiftPressed = false;
        }

        // While a button's Ui_ContinuousPress.TimeSincePressed is at least 15, its step runs once
        // per frame, within the same limits as a click; holding Shift turns that into a full
        // transfer or a clear.
        if (FacePlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { AddFace(); }
        if (FaceMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { LessFace(); }

        if (PartisansPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { AddPartisans(); }
        if (PartisansMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { LessPartisans(); }

        if (MoneyPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { AddArgent(); }
        if (MoneyMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { LessArgent(); }

        if (GunsPlus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { AddGuns(); }
        if (GunsMinus.GetComponent<Ui_ContinuousPress>().TimeSincePressed >= 15) { LessGuns(); }

    }

}
