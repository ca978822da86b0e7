/*
 * Builds the starting state of a game session when the scene starts. Start publishes the instance
 * through the static setup field and may switch to Chinese text. SetUp then builds the lookup
 * tables of every faction, province spot, character and association before anything reads them.
 * Next it reads the chosen character and scenario keys from PlayerPrefs, runs the character,
 * scenario and action setup in that order, and applies the stored preferences for tips, music and
 * dialogue style. SetUpScenario dispatches on the scenario key either to a scenario builder or to
 * a save-file load, and SetUpShanghaiUprising shows how one builder fixes the turn range, cast,
 * factions, per-side intro, hints and chat channels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;

[System.Serializable]

public partial class GameSetUp : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Static handle to the running instance, assigned at the start of Start, so it stays null
    /// until this component's Start has run.
    /// </summary>
    public static GameSetUp setup;

    //TRANSLATION MANAGEMENT
    public ChineseTranslation chinesemanager;

    //TUTORIALS
    public bool tutorialOn;
    public TutorialManager tutomanager;
    //VICTORY MANAGER
    public VictoryManager victorymanager;
    //SAVE MANAGER
    public SaveManager savemanager;
    //MENU UI
    public MenuManager menumanager;
    //SAVE
    public bool SavedGame;

    //ASSOCIATIONS
    public SetUpAssociations associationSetup;

    //CHARACTERS AND PJ
    public CharacterManager persoManager;
    public NavigationManager navigation;
    public PnjManager PJ;
    public SwitchPJ_Hub switchpjhub;
    //MUSIQUE
    public AudioSource musique;
    //DIALOGUE MANAGER
    public DialoguesActions dialoguesactions;

    //PERSONNES STRING
    public string pj;
    /// <summary>
    /// Scenario key read from PlayerPrefs in SetUp. SetUpScenario compares it case-sensitively
    /// against fixed names, and an empty or unknown value only produces a log message.
    /// </summary>
    public string scenario;

    public Image BtnPersonnage;
    public SpriteRenderer InfluencePersonnageCarteShanghai;
    public SpriteRenderer InfluencePersonnageCarteCanton;
    public SpriteRenderer InfluencePersonnageCarteHongKong;
    /// <summary>
    /// SetUp fills this with the dialogue portrait only when no sprite is assigned yet, so a sprite
    /// already set in the scene or by the earlier setup calls is kept.
    /// </summary>
    public Image PersonnageDialogue;
    public TextMeshProUGUI zoneTexteNomPersonnage;

    public TextMeshProUGUI DateUI;

    //LIST OF ICONS AND ASPECT
    public Sprite Icon_NiuYongjian;
    public Sprite Aspect_NiuYongjian;
    public Sprite Icon_WangShouhua;
    public Sprite iconofficer;

    //CURRENT ASSOCIATIONS/BUILDING
    public AssociationManager NagaiWata;
    public AssociationManager UniversiteShanghai;
    public AssociationManager Zhabei;
    public AssociationManager Pudong;
    public AssociationManager Nandao;

    public GameObject RecruterPartisansMoyen;
    public GameObject Dazibao;
    public GameObject SideWalkExecutions;

    //PNJ MANAGEMENT
    public Transform ListePnj;
    public ListManager listmanager;

    [Header("Chat")]
    [Space (10)]
    //CHAT
    public ChatManager chat;
    public GameObject ChatBtn;

    //HEAD ON
    public GameObject HeadOnPanel;
    public TextMeshProUGUI zoneTexteHeadOnTitle;
    public TextMeshProUGUI zoneTexteHeadOnDescription;
    [Header("Scenario Context")]
    [Space (10)]
    public GameObject ContextPanel;
    public TextMeshProUGUI ContextTitre;
    public TextMeshProUGUI ContextContent;
    public TypingMachine ContextMachine;
    public Image ContextImage;
    public Sprite WarscenariosPicture;
    public Sprite ProvincePicture;
    public Sprite BuddhistPicture;
    public Sprite XinjiangCarpet;
    public Sprite RussianIcon;
    public Sprite Fighting;

    [Header("Variables d'Univers")]
    [Space (10)]
    //UNIVERS
    public bool Rupture_KMT_CPP;

    [Header("Gestion des tours")]
    [Space (10)]
    //NUMERO TOUR
    public int Turn;
    public int EndTurn;

    [Header("Boutons et Cartes à activer ou désactiver")]
    [Space (10)]
    //Cartes et boutons à activer ou désactiver
    public GameObject CarteChine;
    public GameObject CarteShanghai;
    public GameObject CarteHunan;
    public GameObject CarteFujian;
    public GameObject BtnChine;
    public GameObject BtnFactions;
    public GameObject TopMenuDiplo;
    public Blink Guangxiblink;


    // Start is called before the first frame update
    void Start()
    {
        // This is assigned before any setup, so calls made during SetUp can already reach this
        // instance through GameSetUp.setup.
        setup = this;

        // A missing key defaults to an empty string, so the Chinese load runs only when the stored
        // language is exactly "ZH". It runs before SetUp, and therefore before any setup text is
        // fetched with I18n.DisplayText.
        if(PlayerPrefs.GetString("langue","") == "ZH")
        {
            //Translate in Chinese
            chinesemanager.LoadChinese();
        }
        SetUp();
    }

    void SetUp()
    {
        // The lookup tables of factions, province spots, characters (dead ones included) and
        // associations are all built first, before SetUpPJ, SetUpScenario, SetUpActions or a save
        // load can read or fill them.
        foreach(FactionManager faction in listmanager.GetListFactions())
        {
            faction.GenerateDictionaryRelations();
        }
        foreach(ProvinceSpots spot in listmanager.GetListProvinceSpot())
        {
            spot.GenerateDictionaryInfluencers();
        }
        foreach(PnjManager pnj in listmanager.GetListPersosDeadAndAlive())
        {
            pnj.RestetAllDictionaries();
        }
        foreach(AssociationManager association in listmanager.GetListAssociations())
        {
            association.GenerateDictionaryInfluencers();
        }

        // A missing HeadOnTips key defaults to 1. Tips are therefore on only when the key is
        // absent or exactly 1, and any other stored value turns them off.
        if(PlayerPrefs.GetInt("HeadOnTips",1) == 1)
        {
            headOnTips = true;
        }else{
            headOnTips = false;
        }

        // Both keys default to an empty string. An empty scenario matches no branch in
        // SetUpScenario and only logs.
        pj = PlayerPrefs.GetString("PJ","") ;
        scenario = PlayerPrefs.GetString("scenario","");

        // Order matters here. SetUpScenario reads PJ.faction and PJ.subfaction at its end, and
        // this method reads PJ again below, so PJ must be assigned before those reads or they
        // fail.
        SetUpPJ();
        SetUpScenario();
        SetUpActions();

        switchpjhub.RefreshList();

        if(PersonnageDialogue.sprite == null)
        {
            PersonnageDialogue.sprite = PJ.portraitdialogue;
            zoneTexteNomPersonnage.text = I18n.DisplayText(PJ.nom);
        }

        // In an online session, the other clients receive an RPC on PJ's PhotonView with the
        // argument 1, and the chat button is shown. Offline, the chat button is hidden.
        if(PhotonNetwork.IsConnected)
        {
            PJ.photonView.RPC("SetIsOtherPJ",RpcTarget.Others, 1);
            ChatBtn.SetActive(true);
        }else{
            ChatBtn.SetActive(false);
        }
        // Music is on by default. Only a stored 0 stops the AudioSource and switches the
        // SoundManager sounds off; nothing here restarts music for other values.
        if(PlayerPrefs.GetInt("PlayMusic",1) == 0)
        {
            musique.Stop();
            SoundManager.manager.SoundsOn = false;
        }

        // The dark style is off by default. The dark panel gets light text (225,223,185) and the
        // white panel gets near-black text (12,12,12), so the text contrasts with its panel.
        if(PlayerPrefs.GetInt("DarkDialogues",0) == 1)
        {
            menumanager.DialoguePanel.sprite = menumanager.DarkDialoguePanel;
            menumanager.DialogueTxt.color = new Color32(225,223,185,255);
        }else{
            menumanager.DialoguePanel.sprite = menumanager.WhiteDialoguePanel;
            menumanager.DialogueTxt.color = new Color32(12,12,12,255);
        }

        // This falls back to PJ's Localisation only when the earlier setup steps left the active
        // province null.
        if(dialoguesactions.ActiveProvince == null)
        {
            dialoguesactions.ActiveProvince = PJ.Localisation;
        }
    }

    void SetUpScenario()
    {
        // Comparisons are exact and case-sensitive, and the first match wins. The six names in
        // each sandbox family share one builder; for example, "LMCsandboxModel" runs
        // SetUplittlemodelChina exactly as "littlemodelChina" does.
        if(scenario == "ShanghaiUprising")
        {
            SetUpShanghaiUprising();
        }
        else if(scenario == "RevolutionaryBase1925" || scenario == "GRBsandboxHistorical" || scenario == "GRBsandboxModel" || scenario == "GRBsandboxModern" || scenario == "GRBsandboxConquest" || scenario == "GRBsandboxTrdition")
        {
            SetUpRevolutionaryBase1925();
        }
        else if(scenario == "FightForGuangxi")
        {
            SetUpFightForGuangxi();
        }
        else if(scenario == "YunnanGuangxiWar")
        {
            SetUpYunnanGuangxiWar();
        }
        else if(scenario == "LoadDefaultSavedGame")
        {
            // Every load branch sets SavedGame true before calling LoadData and differs only in
            // the file name passed; for example, "LoadSavedGameB" passes "/DataB.dat".
            SavedGame = true;
            savemanager.LoadData("/Data.dat");
        }else if(scenario == "LoadSavedGameB")
        {
            SavedGame = true;
            savemanager.LoadData("/DataB.dat");
        }else if(scenario == "LoadSavedGameC")
        {
            SavedGame = true;
            savemanager.LoadData("/DataC.dat");
        }else if(scenario == "LoadSavedGameD")
        {
            SavedGame = true;
            savemanager.LoadData("/DataD.dat");
        }else if(scenario == "LoadSavedGameE")
        {
            SavedGame = true;
            savemanager.LoadData("/DataE.dat");
        }else if(scenario == "LoadAutoSavedGame")
        {
            SavedGame = true;
            savemanager.LoadData("/DataAutosave.dat");
        }
        else if(scenario == "falsestartinHunan")
        {
            SetUpFalsestartinHunan();
        }
        else if(scenario == "Tutorial")
        {
            SetUpTutorial();
        }else if(scenario == "littlemodelChina" || scenario == "LMCsandboxHistorical" || scenario == "LMCsandboxModel" || scenario == "LMCsandboxModern" || scenario == "LMCsandboxConquest" || scenario == "LMCsandboxTrdition")
        {
            SetUplittlemodelChina();
        }
        else if(scenario == "SichuaneseScrum")
        {
            SetUpSichuaneseScrum();
        }
        else if(scenario == "1927RedBases" || scenario == "RedBasessandboxHistorical" || scenario == "RedBasessandboxModel" || scenario == "RedBasessandboxModern" || scenario == "RedBasessandboxConquest" || scenario == "RedBasessandboxTrdition")
        {
            SetUp1927RedBases();
        }
        else if(scenario == "WildMongolia")
        {
            SetUpWildMongolia();
        }else if(scenario == "NorthernExpedition")
        {
            setUpNorthernExpedition();
        }else if(scenario == "ShanxiTraining")
        {
            setUpShanxiTraining();
        }
        else
        {
            // An unknown or empty key only logs in red. Execution continues, so the lines below
            // still run with whatever state SetUpPJ left.
            Debug.Log("<color=red><b>Scenario non trouvé! </b></color>" + scenario);
        }
        // These lines run after every branch, including save loads and the unknown case, and
        // record PJ's faction and subfaction as played.
        PlayedFactions.Add(PJ.faction);
        PlayedSubFactions.Add(PJ.subfaction);

        if(PhotonNetwork.IsConnected)
        {
            // Online, the other clients are told through an RPC on PJ's PhotonView. It is sent
            // after the played lists have been updated locally.
            PJ.photonView.RPC("SetAsNonAIFaction",RpcTarget.Others);
        }

    }
    //Different scenario Functions
    #region 
    void SetUpShanghaiUprising()
    {
        // The scenario runs from turn 816 to turn 836, 20 turns after the first; the warlord
        // branch below shortens EndTurn to 832.
        Turn = 816;
        EndTurn = 836;
        // This hides the China, factions and diplomacy entries for this scenario.
        // navigation.SetCartes runs at the end, after these changes.
        BtnChine.SetActive(false);
        BtnFactions.SetActive(false);
        TopMenuDiplo.SetActive(false);

        associationSetup.Shanghai.playable = true;

        // Bribing and assassinating characters are turned off for every side in this scenario.
        BribeCharactersEnabled = false;
        AssassinateCharactersEnabled = false;

        // HorsJeu is set to false for each listed character, whichever side the player chose.
        associationSetup.NiuYongjian.HorsJeu = false;
        associationSetup.WangShouhua.HorsJeu = false;
        associationSetup.ZhouEnlai.HorsJeu = false;
        associationSetup.DuYuesheng.HorsJeu = false;
        associationSetup.LiBaozhang.HorsJeu = false;
        associationSetup.Borodine.HorsJeu = false;
        associationSetup.LuoYinong.HorsJeu = false;
        associationSetup.ZhaoShiyan.HorsJeu = false;
        associationSetup.Voitinsky.HorsJeu = false;
        associationSetup.YuQiaqing.HorsJeu = false;
        associationSetup.HuangJinrong.HorsJeu = false;
        associationSetup.ZhangXiaolin.HorsJeu = false;
        associationSetup.EtienneFiori.HorsJeu = false;
        associationSetup.FuXiaoan.HorsJeu = false;
        associationSetup.WuZhihui.HorsJeu = false;

        // Four factions take part: GMD, Communists, GreenGang and WarlordSunChuanfang. Only GMD
        // also gets its politicalDepartment flag.
        associationSetup.GMD.inGame = true;
        associationSetup.Communists.inGame = true;
        associationSetup.GreenGang.inGame = true;
        associationSetup.WarlordSunChuanfang.inGame = true;
        associationSetup.GMD.politicalDepartment = true;

        // Each side is selected by either a character key or a faction key; for example, pj
        // "GMDshanghai" takes the same branch as "NiuYongjian". A pj that matches none of the four
        // branches gets only the shared settings above, with no intro dialogue, context panel or
        // chat setup.
        if(pj == "NiuYongjian" || pj == "GMDshanghai")
        {
            // The intro dialogue is queued here, before verifierSiNouveauDialogue(true) runs at
            // the end of the method.
            DialoguesManager.manager.ListDialogues.Add("niuyongjian_intro_1927");

            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextShanghaiUprising_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextShanghaiUprising_ContentGMD");
            // The text to type is assigned before Type() is called, and the same order is kept in
            // every branch.
            ContextMachine.Type();
            // With tips on, the head-on panel is filled and the arrows of the associations to act
            // on first start blinking. With tips off, the panel is hidden.
            if(headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("GMDshanghai27headontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("GMDshanghai27headondescription");
                associationSetup.JiangsuPartyAffairsCommittee.MakeArrowBlink();
                associationSetup.SGTshanghai.MakeArrowBlink();
            }else{
                HeadOnPanel.SetActive(false);
            }
            // Channels are matched by GameObject name. The general channel and the three pair
            // channels that include this side are activated, and every other channel in the list
            // is deactivated. Of the six pair channels named across these branches, each side
            // therefore sees only its own three.
            foreach(ChatCanalBtn btn in chat.ListeCanaux)
            {
                if(btn.gameObject.name == "ChatGeneral")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGMDCCP")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGMDGreenGang")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGMDWarlord" )
                {
                    btn.Activate();
                }else{
                    btn.Desactivate();
                }
            }
        }
        else if(pj == "ZhouEnlai" || pj == "CPPShanghai" )
        {
            DialoguesManager.manager.ListDialogues.Add("zhou_borodine_Dec26");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextShanghaiUprising_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextShanghaiUprising_Content");
            ContextMachine.Type();
            if(headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("zhouenlaishanghai27headontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("zhouenlaishanghai27headondescription");
                associationSetup.JiangsuPartyAffairsCommittee.MakeArrowBlink();
                associationSetup.UniversiteShanghai.MakeArrowBlink();
                associationSetup.ZhabeiDistrict.MakeArrowBlink();
                associationSetup.PudongDistrict.MakeArrowBlink();
                associationSetup.NandaoDistrict.MakeArrowBlink();
            }else{
                HeadOnPanel.SetActive(false);
            }
            foreach(ChatCanalBtn btn in chat.ListeCanaux)
            {
                if(btn.gameObject.name == "ChatGeneral")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGMDCCP")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatCCPGreenGang")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatCCPWarlord" )
                {
                    btn.Activate();
                }else{
                    btn.Desactivate();
                }
            }

        }
        else if(pj == "DuYuesheng" || pj == "GreenGangShanghai" )
        {
            // The Green Gang side fills its head-on hints before opening the context panel, and
            // only the opium dens arrow blinks as its starting hint.
            DialoguesManager.manager.ListDialogues.Add("Du_Huang_Turn816");
            if(headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("GreenGangBasicsheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("GreenGangBasicsheadondescription");
                associationSetup.FrenchConcessionOpiumDens.MakeArrowBlink();
            }
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextShanghaiUprising_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextShanghaiUprising_ContentGreenGang");
            ContextMachine.Type();
            foreach(ChatCanalBtn btn in chat.ListeCanaux)
            {
                if(btn.gameObject.name == "ChatGeneral")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGMDGreenGang")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatCCPGreenGang")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGrrenGangWarlord" )
                {
                    btn.Activate();
                }else{
                    btn.Desactivate();
                }
            }
        }
        else if(pj == "LiBaozhang" || pj == "SunChuenfengShanghai" )
        {
            // The warlord side ends earlier than the others: 832 - 816 = 16 turns instead of 20.
            EndTurn = 832;
            DialoguesManager.manager.ListDialogues.Add("LiSunSHanghaiUprising1stTurn");
            ContextPanel.SetActive(true);
            ContextTitre.text = I18n.DisplayText("ContextShanghaiUprising_Title");
            ContextMachine.textToType = I18n.DisplayText("ContextShanghaiUprising_ContentWarlord");
            ContextMachine.Type();
            if(headOnTips)
            {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("WarlordShanghaiTooltips");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("WarlordShanghaiTooltipsdescription");
                associationSetup.CornucopiaTeaHouse.MakeArrowBlink();
            }else{
                HeadOnPanel.SetActive(false);
            }
            foreach(ChatCanalBtn btn in chat.ListeCanaux)
            {
                if(btn.gameObject.name == "ChatGeneral")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGMDWarlord")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatCCPWarlord")
                {
                    btn.Activate();
                }else if(btn.gameObject.name == "ChatGrrenGangWarlord" )
                {
                    btn.Activate();
                }else{
                    btn.Desactivate();
                }
            }
        }

        // Both calls run after whichever branch was taken, including none. The maps are refreshed
        // after the button changes above, and the dialogue check runs after the intro dialogue was
        // queued.
        navigation.SetCartes();
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }
    #endregion
}
