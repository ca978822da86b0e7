/*
 * Fills the player character's detail panel from GameSetUp.setup.PJ and wires its buttons.
 * SetPanelJoueur is the entry point. It clears the trait objects spawned earlier, then writes the
 * name, biography, portrait and scores. It lays out trait labels on a four-column grid, stacks job
 * titles, picks up to five role icons and opens the event report panel while it is unread.
 * RapportADefiler, DefileUp and DefileDown page a long biography through the shared FullReport
 * string, comparing TexteBio's current text to tell which page is showing. Start must run before
 * the panel is used, since it sets the static manager and the button listeners; the other handlers
 * open other panels through NavigationManager.manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using Photon.Pun;
using Photon.Chat;

//for UI
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component whose panel content comes from GameSetUp.setup.PJ on each refresh rather than
/// from copies held in its own fields.
/// </summary>
public class characterPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until that Start has run, and a second instance's Start
    /// would replace it.
    /// </summary>
    public static characterPanel manager;
    /// <summary>
    /// Receives the localised PJ.nom.
    /// </summary>
    public TextMeshProUGUI TexteNom;
    /// <summary>
    /// Besides showing the biography, its current text is the only record of which page is on
    /// screen, because DefileUp and DefileDown compare it against substrings of FullReport.
    /// </summary>
    public TextMeshProUGUI TexteBio;
    public TextMeshProUGUI TexteTraits;
    /// <summary>
    /// Set from PJ.portraitdialogue and PJ.iconeFaction; LogoFaction also serves as the parent of
    /// the job title objects.
    /// </summary>
    public Image Portrait;
    public Image LogoFaction;
    /// <summary>
    /// Whole biography, written only by RapportADefiler and only when the text is longer than 800
    /// characters.
    /// </summary>
    public string FullReport;
    /// <summary>
    /// Container for the paging arrows, shown only when the biography needs more than one page.
    /// </summary>
    public GameObject DefileTextArrows;
    public Button DefileTextUp;
    public Button DefileTextDown;

    [Header("Scores et Ressources")]
    [Space(10)]
    public TextMeshProUGUI TexteActivite;
    /// <summary>
    /// SetScores fills these and TexteActivite with the plain ToString output of the PJ values,
    /// with no formatting or localisation.
    /// </summary>
    public TextMeshProUGUI TexteArgent;
    public TextMeshProUGUI TexteFace;
    public TextMeshProUGUI TextePartisans;
    public TextMeshProUGUI TexteArmes;
    [Space(3)]
    public TextMeshProUGUI TexteIncom;

    /// <summary>
    /// Made non-interactable when PJ.ExchangeDone is true; SetPanelJoueur re-evaluates this on
    /// every refresh.
    /// </summary>
    public Button ExchangeBtn;
    /// <summary>
    /// Activated by OpenExchange before exchange.RefreshPanel is called on it.
    /// </summary>
    public GameObject PanelExchange;
    public ExchangePanel exchange;

    /// <summary>
    /// Handled by OpenActionsPanel, which hands over to the character list panel and hides this
    /// one.
    /// </summary>
    public Button OpenActionsBtn;

    /// <summary>
    /// Handled by ShowOnMap.
    /// </summary>
    public Button GoToBtn;
    /// <summary>
    /// Handled by OpenProvinceHQ.
    /// </summary>
    public Button OpenProvinceHQBtn;

    /// <summary>
    /// Shows the icon of PJ.Localisation, which is a different field from the PJ.province used for
    /// the region trait.
    /// </summary>
    public Image OpenProvinceHQImage;

    /// <summary>
    /// Receives the character list of the PJ's province in OpenProvinceHQ.
    /// </summary>
    public DistrictHQManager provinceHQ;

    [Header("Prefabs")]
    [Space(10)]
    //Prefab des traits à instancier
    public GameObject trait;
    /// <summary>
    /// Next grid slot for a trait label, reset at the start of InstantiateTraits and advanced by
    /// AjustActionBtnsPos after each placement.
    /// </summary>
    [HideInInspector]
    public float posX;
    [HideInInspector]
    public float posY;
    /// <summary>
    /// Number of trait labels placed in the current layout; each multiple of four moves the grid to
    /// the next row.
    /// </summary>
    [HideInInspector]
    int nbreBtns; //pour savoir si l'on revient à la ligne pour instancier les traits d'affilée

    /// <summary>
    /// Parent of the trait labels, so the grid coordinates are local to it.
    /// </summary>
    public GameObject ParentTrait;
    /// <summary>
    /// Job title prefab; InstantiateJobs reads TitleManager and RectTransform from it, so both
    /// components are expected on it.
    /// </summary>
    public GameObject Job;

    [Header("Rôles")]
    [Space(10)]
    public TextMeshProUGUI TexteRole;

    //Pour la gestion des rôles
    public GameObject Role1;
    /// <summary>
    /// Role1 to Role5 are fixed slots, each needing Image and UI_Infobulle components; SetRoles
    /// fills them in order and hides the slots it does not use.
    /// </summary>
    public GameObject Role2;
    public GameObject Role3;
    public GameObject Role4;
    public GameObject Role5;

    /// <summary>
    /// One sprite per role flag on PJ; SetRoles pairs each with a tooltip key made of the role name
    /// plus role.
    /// </summary>
    public Sprite warlord;
    public Sprite statesman;
    public Sprite politicalworker;
    public Sprite unionist;
    public Sprite officer;
    public Sprite generalissimo;
    public Sprite diplomat;
    public Sprite spy;
    public Sprite gamgman;
    public Sprite terrorist;
    public Sprite police;
    public Sprite gentry;
    public Sprite theorist;
    public Sprite bandit;
    public Sprite peasantleader;
    public Sprite playboy;

    [Header("Events")]
    [Space(10)]
    //Events rapports
    public GameObject PanelEvent;
    [Space(5)]
    public GameObject IconSanteEvent;
    public GameObject IconOpiumEvent;
    public GameObject IconArgentEvent;
    public GameObject IconColereEvent;
    [Space(5)]
    public TextMeshProUGUI TexteRapportEvents;
    /// <summary>
    /// The report button is visible only when PJ has at least one report, and it reopens the panel
    /// even after the panel was marked read.
    /// </summary>
    [Space(10)]
    public Button ReportBtn;

    // Use this for initialization
    void Start()
    {
        // Set before the listeners so that any code reached from them can use
        // characterPanel.manager.
        manager = this; //assignation du manager avant l'appel des fonctions dans Start
        // The arrow buttons page the biography held in FullReport, which RapportADefiler stores.
        DefileTextUp.onClick.AddListener(DefileUp);
        DefileTextDown.onClick.AddListener(DefileDown);
        ExchangeBtn.onClick.AddListener(OpenExchange);
        ReportBtn.onClick.AddListener(DisplayReportsAgain);
        OpenActionsBtn.onClick.AddListener(OpenActionsPanel);
        GoToBtn.onClick.AddListener(ShowOnMap);
        OpenProvinceHQBtn.onClick.AddListener(OpenProvinceHQ);
    }

    /// <summary>
    /// Refreshes the whole panel from GameSetUp.setup.PJ. Call it after Start and again whenever
    /// the PJ data changes, since nothing in this class updates the display on its own.
    /// </summary>
    public void SetPanelJoueur()
    {
        //On nettoie la scène des objets précédements instanciés tagés prefabsToClean
        GameObject[] GarbageToClean = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (GameObject g in GarbageToClean)
        {
            Destroy(g);
        }
        //Populaton du panel
        TexteNom.text = I18n.DisplayText(GameSetUp.setup.PJ.nom, true);
        TexteBio.text = I18n.DisplayText(GameSetUp.setup.PJ.biographie, true);
        Portrait.sprite = GameSetUp.setup.PJ.portraitdialogue;
        LogoFaction.sprite = GameSetUp.setup.PJ.iconeFaction;
        // Dereferences PJ.Localisation, so the PJ must have a location before the panel is filled.
        OpenProvinceHQImage.sprite = GameSetUp.setup.PJ.Localisation.provinceIcon;

        // Must follow the assignment of TexteBio.text: RapportADefiler reads that localised text
        // and, when it is over 800 characters, replaces TexteBio with the first page.
        RapportADefiler(TexteBio.text);

        SetScores();
        InstantiateTraits();
        // Jobs are parented to LogoFaction, not ParentTrait, so the trait grid counters do not
        // affect them.
        InstantiateJobs();
        InstantiateTexts();
        SetRoles();

        // Re-enables the button when ExchangeDone is false again, so the state never carries over
        // from an earlier refresh.
        if (GameSetUp.setup.PJ.ExchangeDone == true)
        {
            ExchangeBtn.interactable = false;
        }
        else
        {
            ExchangeBtn.interactable = true;
        }

        // Opens the report panel only for unread reports; the flag it sets keeps the panel closed
        // on later refreshes until ReportBtn clears it.
        DisplayEventRepports();

        // An empty report list hides the button, so DisplayReportsAgain can only be reached while
        // reports exist.
        if (GameSetUp.setup.PJ.RapportsAleasPersonnalites.Count > 0)
        {
            //On affiche
            ReportBtn.gameObject.SetActive(true);
        }
        else
        {
            //On cache
            ReportBtn.gameObject.SetActive(false);
        }
    }

    void SetScores()
    {
        TexteActivite.text = GameSetUp.setup.PJ.Energie.ToString();
        TexteArgent.text = GameSetUp.setup.PJ.Argent.ToString();
        TexteFace.text = GameSetUp.setup.PJ.Influence.ToString();
        TextePartisans.text = GameSetUp.setup.PJ.Partisans.ToString();
        TexteArmes.text = GameSetUp.setup.PJ.Armes.ToString();
    }

    void InstantiateTexts()
    {
        // The localised TexteIncom label is followed by PJ.calculateIncome(), computed again on
        // each refresh.
        TexteIncom.text = I18n.DisplayText("TexteIncom", true) + ": " + GameSetUp.setup.PJ.calculateIncome().ToString();
    }

    /// <summary>
    /// Builds one label from the trait prefab for each true flag on PJ, in the fixed order of the
    /// checks below, which is also their order on the grid. The prefab must carry TextMeshProUGUI,
    /// TitleManager and RectTransform. Each label shows its localised key, while TitleManager gets
    /// nom and a tooltip key of nom plus bonus before Setup is called.
    /// </summary>
    void InstantiateTraits()
    {
        //On nettoie la scène des objets précédements instanciés tagés prefabsToClean
        GameObject[] GarbageToClean = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (GameObject g in GarbageToClean)
        {
            Destroy(g);
        }

        GameObject InstantiatedTrait;

        // Grid reset: the first label lands at (-9.78, -39) local to ParentTrait.
        nbreBtns = 0;
        posX = -9.78f;
        posY = -39f;
        if (GameSetUp.setup.PJ.dyssentry == true)
        {
            // Instantiated at the origin with no parent; AjustActionBtnsPos reparents and places
            // it, and TitleManager.Setup runs only after nom and tooltip are set.
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("dyssentry", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "dyssentry";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "dyssentrybonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.Arrested == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("arrested", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "arrested";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "arrestedbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.partimer == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("partimer", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "partimer";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "partimerbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.opiomane == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("opiomane", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "opiomane";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "opiomanebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.joueur == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("joueur", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "joueur";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "joueurbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.sombreSecret == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("sombresecret", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "sombresecret";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "sombresecretbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.ambitious == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("ambitieux", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "ambitieux";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "ambitieuxbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.opportunistic == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("opportunistic", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "opportunistic";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "opportunisticbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.colerique == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("colerique", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "colerique";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "coleriquebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.fade == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("fade", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "fade";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "fadebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.idealiste == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("idealiste", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "idealiste";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "idealistebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.pragmatique == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("pragmatique", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "pragmatique";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "pragmatiquebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        // Wealth traits exclude each other: riche is drawn only when richissime is false, so at
        // most one of the two appears.
        if (GameSetUp.setup.PJ.richissime == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("richissime", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "richissime";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "richissimebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        else if (GameSetUp.setup.PJ.riche == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("riche", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "riche";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "richebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.empathique == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("empathique", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "empathique";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "empathiquebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.endurant == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("endurant", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "endurant";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "endurantbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.fourbe == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("fourbe", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "fourbe";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "fourbebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.sangFroid == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("sangfroid", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "sangfroid";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "sangfroidbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.charismatique == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("charismatique", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "charismatique";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "charismatiquebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.sociable == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("sociable", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "sociable";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "sociablebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.indechiffrable == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("indechiffrable", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "indechiffrable";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "indechiffrablebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.maladif == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("maladif", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "maladif";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "maladifbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.maniacoDepressif == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("maniacoDepressif", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "maniacodepressif";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "maniacodepressifbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.flamboyant == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("flamboyant", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "flamboyant";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "flamboyantbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.stratege == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("stratege", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "stratege";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "strategebonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }
        if (GameSetUp.setup.PJ.sunyatsenFamily == true)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("sunyatsenFamily", true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = "sunyatsenFamily";
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "sunyatsenFamilybonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
        }

        // The region label and the northerner, southerner and sovietniki labels all depend on
        // PJ.province; when it is null none of them is drawn, even when sovietniki is true.
        if (GameSetUp.setup.PJ.province != null)
        {
            InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            //Labélisation Anglais
            InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText(GameSetUp.setup.PJ.province.nom, true);
            AjustActionBtnsPos(InstantiatedTrait);
            InstantiatedTrait.GetComponent<TitleManager>().nom = GameSetUp.setup.PJ.province.nom;
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = "regionbonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();

            // North and South are tested separately, so a province with both flags gives two
            // labels, each with the northsouthbonus tooltip.
            if (GameSetUp.setup.PJ.province.North == true)
            {
                InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                //Labélisation Anglais
                InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("northerner", true);
                AjustActionBtnsPos(InstantiatedTrait);
                InstantiatedTrait.GetComponent<TitleManager>().nom = "northerner";
                InstantiatedTrait.GetComponent<TitleManager>().tooltip = "northsouthbonus";
                InstantiatedTrait.GetComponent<TitleManager>().Setup();
            }
            if (GameSetUp.setup.PJ.province.South == true)
            {
                InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                //Labélisation Anglais
                InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("southerner", true);
                AjustActionBtnsPos(InstantiatedTrait);
                InstantiatedTrait.GetComponent<TitleManager>().nom = "southerner";
                InstantiatedTrait.GetComponent<TitleManager>().tooltip = "northsouthbonus";
                InstantiatedTrait.GetComponent<TitleManager>().Setup();
            }

            if (GameSetUp.setup.PJ.sovietniki == true)
            {
                InstantiatedTrait = Instantiate(trait, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                //Labélisation Anglais
                InstantiatedTrait.GetComponent<TextMeshProUGUI>().text = I18n.DisplayText("sovietniki", true);
                AjustActionBtnsPos(InstantiatedTrait);
                InstantiatedTrait.GetComponent<TitleManager>().nom = "sovietniki";
                InstantiatedTrait.GetComponent<TitleManager>().tooltip = "sovietnikibonus";
                InstantiatedTrait.GetComponent<TitleManager>().Setup();
            }
        }
    }

    /// <summary>
    /// Places one trait label in the next slot of a four-column grid under ParentTrait, then
    /// advances posX and posY. Example: labels 1 to 4 sit at x = -9.78, 20.22, 50.22 and 80.22 on y
    /// = -39. After the fourth, nbreBtns % 4 is 0, so label 5 starts a new row at x = -9.78, y =
    /// -49.
    /// </summary>
    public void AjustActionBtnsPos(GameObject btn)
    {
        //les boutons sont positionnés sur 4 colonnes car 4 jobs maxi. On ajuste la position pour que les traits soient rangés de A à Z correspondant aux colonnes du tableau
        nbreBtns++;
        // SetParent keeps the world transform by default, which is why the local position and
        // local scale are set explicitly afterwards.
        btn.transform.SetParent(ParentTrait.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        btn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        if ((nbreBtns % 4 == 0) && (nbreBtns != 0))
        {
            posY -= 10;
            posX = -9.78f;
        }
        else
        {
            posX += 30;
        }
    }

    /// <summary>
    /// Stacks one Job prefab per entry of PJ.TitlesAndJobs under LogoFaction, 45 units apart.
    /// Example at a normal resolution: x = 152.34, with y = -155, -200 and -245 for three jobs. On
    /// a screen taller than 1200 and wider than 3000 pixels, x becomes 202.34. An empty list
    /// creates nothing.
    /// </summary>
    void InstantiateJobs()
    {
        GameObject InstantiatedTrait;
        float JobX = 152.34f;
        float JobY = -155;
        if (Screen.height > 1200 && Screen.width > 3000)
        {
            JobX += 50f;
        }

        foreach (string job in GameSetUp.setup.PJ.TitlesAndJobs)
        {
            InstantiatedTrait = Instantiate(Job, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            // The position is set after reparenting, so localPosition is relative to LogoFaction.
            InstantiatedTrait.transform.SetParent(LogoFaction.gameObject.transform);
            InstantiatedTrait.GetComponent<TitleManager>().nom = job;
            InstantiatedTrait.GetComponent<TitleManager>().tooltip = job + "bonus";
            InstantiatedTrait.GetComponent<TitleManager>().Setup();
            InstantiatedTrait.GetComponent<RectTransform>().localPosition = new Vector3(JobX, JobY, 0);
            // On these widths, and on the large screens tested below, x and y scale are reset to
            // 1; at other resolutions the object keeps the scale Unity computed when reparenting.
            if (Screen.width == 2560 || Screen.width == 3840)
            {
                InstantiatedTrait.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 0);
            }

            if (Screen.height > 1200 && Screen.width > 3000)
            {
                InstantiatedTrait.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 0);
            }
            JobY -= 45;
        }
    }

    /// <summary>
    /// Collects a sprite and a tooltip key for each true role flag into two lists, then fills the
    /// five fixed slots from them. Example: with warlord, spy and playboy true, Role1 shows
    /// warlord, Role2 spy, Role3 playboy, and Role4 and Role5 are hidden. A sixth or later true
    /// role has no slot and is not shown.
    /// </summary>
    void SetRoles()
    {
        TexteRole.text = I18n.DisplayText("roles", true);
        // Index i of ScRole and of Noms always describe the same role, since each branch adds to
        // both lists.
        List<Sprite> ScRole = new List<Sprite> { };
        List<string> Noms = new List<string> { };
        if (GameSetUp.setup.PJ.warlord)
        {
            ScRole.Add(warlord);
            Noms.Add("warlordrole");
        }
        if (GameSetUp.setup.PJ.politicalworker)
        {
            ScRole.Add(politicalworker);
            Noms.Add("politicalworkerrole");

        }
        if (GameSetUp.setup.PJ.unionist)
        {
            ScRole.Add(unionist);
            Noms.Add("unionistrole");
        }
        if (GameSetUp.setup.PJ.officer)
        {
            ScRole.Add(officer);
            Noms.Add("officerrole");
        }
        if (GameSetUp.setup.PJ.generalissimo)
        {
            ScRole.Add(generalissimo);
            Noms.Add("generalissimorole");
        }
        if (GameSetUp.setup.PJ.diplomat)
        {
            ScRole.Add(diplomat);
            Noms.Add("diplomatrole");
        }
        if (GameSetUp.setup.PJ.spy)
        {
            ScRole.Add(spy);
            Noms.Add("spyrole");

        }
        if (GameSetUp.setup.PJ.gamgman)
        {
            ScRole.Add(gamgman);
            Noms.Add("gamgmanrole");
        }
        if (GameSetUp.setup.PJ.terrorist)
        {
            ScRole.Add(terrorist);
            Noms.Add("terroristrole");
        }
        // statesman is tested after terrorist, so its slot follows this order of checks, not the
        // order of the sprite fields.
        if (GameSetUp.setup.PJ.statesman)
        {
            ScRole.Add(statesman);
            Noms.Add("statesmanrole");
        }
        if (GameSetUp.setup.PJ.police)
        {
            ScRole.Add(police);
            Noms.Add("policerole");
        }
        if (GameSetUp.setup.PJ.gentry)
        {
            ScRole.Add(gentry);
            Noms.Add("gentryrole");
        }
        if (GameSetUp.setup.PJ.theorist)
        {
            ScRole.Add(theorist);
            Noms.Add("theoristrole");
        }
        if (GameSetUp.setup.PJ.bandit)
        {
            ScRole.Add(bandit);
            Noms.Add("banditrole");
        }
        if (GameSetUp.setup.PJ.peasantleader)
        {
            ScRole.Add(peasantleader);
            Noms.Add("peasantleaderrole");
        }
        if (GameSetUp.setup.PJ.playboy)
        {
            ScRole.Add(playboy);
            Noms.Add("playboyrole");
        }

        // All slots are hidden first, so a role the PJ has lost since the last refresh does not
        // stay on screen.
        Role1.SetActive(false);
        Role2.SetActive(false);
        Role3.SetActive(false);
        Role4.SetActive(false);
        Role5.SetActive(false);
        if (ScRole.Count>0)
        {
            Role1.SetActive(true);
            Role1.GetComponent<Image>().sprite = ScRole[0];
            Role1.GetComponent<UI_Infobulle>().InfobulleValue = Noms[0];
        }
        if (ScRole.Count > 1)
        {
            Role2.SetActive(true);
            Role2.GetComponent<Image>().sprite = ScRole[1];
            Role2.GetComponent<UI_Infobulle>().InfobulleValue = Noms[1];
        }
        if (ScRole.Count > 2)
        {
            Role3.SetActive(true);
            Role3.GetComponent<Image>().sprite = ScRole[2];
            Role3.GetComponent<UI_Infobulle>().InfobulleValue = Noms[2];
        }
        if (ScRole.Count > 3)
        {
            Role4.SetActive(true);
            Role4.GetComponent<Image>().sprite = ScRole[3];
            Role4.GetComponent<UI_Infobulle>().InfobulleValue = Noms[3];
        }
        if (ScRole.Count > 4)
        {
            Role5.SetActive(true);
            Role5.GetComponent<Image>().sprite = ScRole[4];
            Role5.GetComponent<UI_Infobulle>().InfobulleValue = Noms[4];
        }
    }
    //On limite le rapport préalable envoyé à 800 caractères
    public string RapportADefiler(string rapport="")
    {
        // Text of 800 characters or fewer leaves TexteBio as it is and hides the arrows. Longer
        // text is stored whole in FullReport, and TexteBio shows only the first page. The input is
        // returned unchanged, and the call in SetPanelJoueur ignores the result.
        if (rapport.Length > 800)
        {
            //full report
            FullReport = rapport;
            DefileTextArrows.SetActive(true);
            //Check to avoid partial color tag in report
            if (rapport.Substring(785, 15).Contains("<"))
            {
                // Example: a 1000-character text with '<' at index 790 falls inside the tested
                // window of characters 785 to 799, so TexteBio shows the first 784 characters
                // followed by '...'.
                TexteBio.text = FullReport.Substring(0, 784) + "...";
            }
            else
            {
                TexteBio.text = FullReport.Substring(0, 800) + "...";
            }
        }
        else
        {
             DefileTextArrows.SetActive(false);
        }
        return rapport;
    }

    //On Défile vers le haut
    void DefileUp()
    {
        // Long texts have a first page (characters 0 to 799), a middle page from 790, or from 805,
        // to the end, and a last page from 1190. The page is recognised by exact comparison of
        // TexteBio.text with the string that page produces. With 1500 characters, Up from the last
        // page goes to the middle page, and from any other text it goes to the first page.
        if (FullReport.Length > 1200)
        {
            if (TexteBio.text == (FullReport.Substring(1190)))
            {
                //Check to avoid partial color tag in report
                if (FullReport.Substring(790, 15).Contains(">"))
                {
                    TexteBio.text = FullReport.Substring(805, FullReport.Length-805) + "...";
                }
                else
                {
                    TexteBio.text = FullReport.Substring(790, FullReport.Length-790) + "...";
                }
            }
            else
            {
                TexteBio.text = FullReport.Substring(0, 800) + "...";
            }
        }
        else
        {
            TexteBio.text = FullReport.Substring(0, 800) + "...";
        }
    }

    //Down
    void DefileDown()
    {
        // Down goes from the middle page to the last page, and from any other text, the first page
        // included, to the middle page. With 1500 characters: Down from the first page shows
        // characters 790 to 1499 plus '...', and Down again shows 1190 to 1499. The comparison
        // only matches a middle page that starts at 790.
        if (FullReport.Length > 1200)
        {
            if (TexteBio.text == (FullReport.Substring(790, FullReport.Length-790) + "..."))
            {
                TexteBio.text = FullReport.Substring(1190);
            }
            else
            {
                TexteBio.text = FullReport.Substring(790, FullReport.Length-790) + "...";
            }
        }
        else
        {
            // Texts over 800 and up to 1200 characters have a single second page, running from
            // index 790 to the end with no trailing '...'.
            if (FullReport.Length <= 1200)
            {
                TexteBio.text = FullReport.Substring(790);
            }
            else 
            {
                TexteBio.text = FullReport.Substring(790);
            }
        }
    }

    /// <summary>
    /// Plays the click sound, then activates the exchange panel before RefreshPanel fills it.
    /// </summary>
    void OpenExchange()
    {
        SoundManager.manager.MakeClicSound();
        PanelExchange.SetActive(true);
        exchange.RefreshPanel();
    }
    /// <summary>
    /// Clearing EventRead lets DisplayEventRepports show the reports again, since it skips them
    /// once the flag is set.
    /// </summary>
    void DisplayReportsAgain()
    {
        GameSetUp.setup.PJ.EventRead = false;
        DisplayEventRepports();
    }
    /// <summary>
    /// Shows the event panel only when PJ has reports and EventRead is false, then sets EventRead
    /// so the next refresh hides it; in every other case the panel is hidden.
    /// </summary>
    void DisplayEventRepports()
    {
        if (GameSetUp.setup.PJ.RapportsAleasPersonnalites.Count > 0 && !GameSetUp.setup.PJ.EventRead)
        {
            //Icones
            if (GameSetUp.setup.PJ.EventArgent)
            {
                IconArgentEvent.SetActive(true);
            }
            else
            {
                IconArgentEvent.SetActive(false);
            }
            if (GameSetUp.setup.PJ.EventSante)
            {
                IconSanteEvent.SetActive(true);
            }
            else
            {
                IconSanteEvent.SetActive(false);
            }
            if (GameSetUp.setup.PJ.EventOpium)
            {
                IconOpiumEvent.SetActive(true);
            }
            else
            {
                IconOpiumEvent.SetActive(false);
            }
            if (GameSetUp.setup.PJ.EventColere)
            {
                IconColereEvent.SetActive(true);
            }
            else
            {
                IconColereEvent.SetActive(false);
            }

            //Textes
            string texte = "";
            foreach (string rapp in GameSetUp.setup.PJ.RapportsAleasPersonnalites)
            {
                texte += rapp;
            }
            TexteRapportEvents.text = texte;

            PanelEvent.SetActive(true);
            GameSetUp.setup.PJ.EventRead = true;
        }
        else
        {
            PanelEvent.SetActive(false);
        }
    }

    /// <summary>
    /// Activates the character list panel first, then its SetPanel builds the list, and the PJ is
    /// passed for the details column and the action buttons; this panel is hidden last.
    /// </summary>
    public void OpenActionsPanel()
    {
        NavigationManager.manager.CharacterListPanel.SetActive(true);
        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
        //Panel de détail du perso dans la colonne de droite
        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(GameSetUp.setup.PJ);
        //Instantiation des actions disponibles pour un personnage donné par le clic sur le bouton
        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().InstantiateActions(GameSetUp.setup.PJ);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the PJ's current province map. Maps are hidden by scaling them to zero rather than by
    /// deactivating them. The map matching PJ.Localisation.Map by reference is scaled to 1.8,
    /// refreshed, and its localised name goes into the title bar. If no entry of ListeCartes
    /// matches, every map ends at zero scale and the title is left unchanged.
    /// </summary>
    public void ShowOnMap()
    {
        //Fermeture des autres panels ouverts. On cache tous les autres panels de la liste pour éviter de les effacer. En revanche la liste des cartes peut être refermée, car on l'ouvre juste après
        foreach (GameObject panel in NavigationManager.manager.ListePanels)
        {
            if (panel.activeInHierarchy == true)
            {
                panel.SetActive(false);
            }
        }

        //On désactive les cartes sauf la carte locale à afficher (correspondant à la région du personnage sélectionné)
        foreach (GameObject carte in NavigationManager.manager.ListeCartes)
        {
            if (GameSetUp.setup.PJ.Localisation.Map != carte)
            {
                carte.transform.localScale = new Vector3(0, 0, 1);
            }
            else
            {
                GameSetUp.setup.PJ.Localisation.Map.transform.localScale = new Vector3(1.8f, 1.8f, 1);
                GameSetUp.setup.PJ.Localisation.RefreshProvinceMap();
                NavigationManager.manager.zoneTexteTitlepanel.text = I18n.DisplayText(GameSetUp.setup.PJ.Localisation.nom, true);
            }
        }

    }

    /// <summary>
    /// After closing the open panels, fills provinceHQ with the characters of the PJ's current
    /// province; when that province is null or not playable, the method only closes panels.
    /// </summary>
    private void OpenProvinceHQ()
    {
        //Fermeture des autres panels ouverts. On cache tous les autres panels de la liste pour éviter de les effacer.
        foreach (GameObject panel in NavigationManager.manager.ListePanels)
        {
            if (panel.activeInHierarchy == true)
            {
                panel.SetActive(false);
            }
        }

        //Populate with PJ's characters - there's always a HQ in the same province - there should be - otherwise bug
        Province pjProvince = GameSetUp.setup.PJ.Localisation;
        // The null test comes first, so a PJ with no Localisation never has playable read.
        if (pjProvince != null && pjProvince.playable == true)
        {
            provinceHQ.SetListCharacters(pjProvince);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
