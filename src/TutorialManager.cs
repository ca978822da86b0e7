/*
 * Runs a click-driven, step-by-step tutorial built from panels assigned in the Inspector, filling
 * each panel with localized strings from I18n.DisplayText. Start connects each step's button to
 * the method that shows the next step. The main sequence runs from StartTuto through welcome,
 * faction, the character screen topics, trading, the character pool, the game loop and actions,
 * and ends at EndTuto. Each step method hides the previous step's panel and highlight, fills and
 * shows its own, and sometimes starts a Blink or opens a hub panel through SwitchPJ_Hub. Three
 * public methods show one-panel tips for units, districts and district reclaiming outside the main
 * sequence.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Root container for the tutorial. Every public entry point activates it, and both EndTuto and
    /// EndTutoB deactivate it.
    /// </summary>
    public GameObject Tutopanel;
    /// <summary>
    /// Filled once in Start, not per step.
    /// </summary>
    public TextMeshProUGUI TutorialTitle; 

    /// <summary>
    /// Each group below is one step. It has a panel, a localized title, body and usually a button
    /// label, and the button that Start connects to the next step. Some steps also have a Blink
    /// that a step method activates and starts.
    /// </summary>
    [Space(15)]
    public GameObject panelWelcome;
    public TextMeshProUGUI panelWelcomeTitle;
    public TextMeshProUGUI panelWelcomeTexte;
    public TextMeshProUGUI panelWelcomeBtnText;
    /// <summary>
    /// Connected in Start to youplayfaction, which is the first transition of the main sequence.
    /// </summary>
    public UnityEngine.UI.Button panelWelcomeBtn;

    [Space(5)]
    public GameObject panelYouplayfaction;
    public TextMeshProUGUI panelYouplayfactionTitle;
    public TextMeshProUGUI panelYouplayfactionTexte;
    public UnityEngine.UI.Button panelYouplayfactionBtn;
    public Blink arrowYouplayfactionBlink;

    [Space(5)]
    public GameObject CharacterScreenTuto;
    public TextMeshProUGUI CharacterScreenTutoTitle;
    public TextMeshProUGUI CharacterScreenTutoTexte;
    public TextMeshProUGUI CharacterScreenTutoBtnText;
    public UnityEngine.UI.Button CharacterScreenTutoBtn;
    public Blink CharacterScreenTutoRoleBlink;

    [Space(5)]
    public GameObject CharacterScreenTraitsTuto;
    public TextMeshProUGUI CharacterScreenTraitsTitle;
    public TextMeshProUGUI CharacterScreenTraitsTexte;
    public TextMeshProUGUI CharacterScreenTraitsTutoBtnText;
    public UnityEngine.UI.Button CharacterScreenTraitsBtn;
    public Blink CharacterScreenTraitsBlink;

    [Space(5)]
    public GameObject CharacterScreenResourcesTuto;
    public TextMeshProUGUI CharacterScreenResourcesTitle;
    public TextMeshProUGUI CharacterScreenResourcesTexte;
    public TextMeshProUGUI CharacterScreenResourcesTutoBtnText;
    public UnityEngine.UI.Button CharacterScreenResourcesBtn;
    public Blink CharacterScreenResourcesBlink;

    [Space(5)]
    public GameObject CharacterScreenQITuto;
    public TextMeshProUGUI CharacterScreenQITitle;
    public TextMeshProUGUI CharacterScreenQITexte;
    public TextMeshProUGUI CharacterScreenQIBtnText;
    public UnityEngine.UI.Button CharacterScreenQIBtn;

    [Space(5)]
    public GameObject CharacterScreenFaceTuto;
    public TextMeshProUGUI CharacterScreenFaceTitle;
    public TextMeshProUGUI CharacterScreenFaceTexte;
    public TextMeshProUGUI CharacterScreenFaceBtnText;
    public UnityEngine.UI.Button CharacterScreenFaceBtn;

    [Space(5)]
    public GameObject CharacterScreenMoneyTuto;
    public TextMeshProUGUI CharacterScreenMoneyTitle;
    public TextMeshProUGUI CharacterScreenMoneyTexte;
    public TextMeshProUGUI CharacterScreenMoneyBtnText;
    public UnityEngine.UI.Button CharacterScreenMoneyBtn;

    [Space(5)]
    public GameObject CharacterScreenSupportersTuto;
    public TextMeshProUGUI CharacterScreenSupportersTitle;
    public TextMeshProUGUI CharacterScreenSupportersTexte;
    public TextMeshProUGUI CharacterScreenSupportersBtnText;
    public UnityEngine.UI.Button CharacterScreenSupportersBtn;


    [Space(5)]
    public GameObject CharacterScreenTradeTuto;
    public TextMeshProUGUI CharacterScreenTradeTitle;
    public TextMeshProUGUI CharacterScreenTradeTexte;
    public UnityEngine.UI.Button CharacterScreenTradeBtn;
    public Blink CharacterScreenTradeBlink;

    [Space(5)]
    public GameObject CharacterScreenTradeBTuto;
    public TextMeshProUGUI CharacterScreenTradeBTitle;
    public TextMeshProUGUI CharacterScreenTradeBTexte;
    public UnityEngine.UI.Button CharacterScreenTradeBBtn;
    public Blink CharacterScreenTradeBBlink;

    [Space(5)]
    public GameObject CharacterPoolTuto;
    public TextMeshProUGUI CharacterPoolTitle;
    public TextMeshProUGUI CharacterPoolTexte;
    public TextMeshProUGUI CharacterPoolBtnText;
    public UnityEngine.UI.Button CharacterPoolBtn;

    [Space(5)]
    public GameObject MainGamingLoopTuto;
    public TextMeshProUGUI MainGamingLoopTitle;
    public TextMeshProUGUI MainGamingLoopTexte;
    public TextMeshProUGUI MainGamingLoopBtnText;
    public UnityEngine.UI.Button MainGamingLoopBtn;

    [Space(5)]
    public GameObject ActionsTuto;
    public TextMeshProUGUI ActionsTitle;
    public TextMeshProUGUI ActionsTexte;
    public TextMeshProUGUI ActionsBtnText;
    /// <summary>
    /// Extra labels that belong to the Actions step. Actions fills them together with that step's
    /// title and body.
    /// </summary>
    public TextMeshProUGUI ThisIsArmyText;
    public TextMeshProUGUI ThisIsDistrictText;
    public UnityEngine.UI.Button ActionsBtn;

    [Space(5)]
    public GameObject ActionsMoreTuto;
    public TextMeshProUGUI ActionsMoreTitle;
    public TextMeshProUGUI ActionsMoreTexte;
    public TextMeshProUGUI ActionsMoreBtnText;
    public UnityEngine.UI.Button ActionsMoreBtn;

    [Space(5)]
    public GameObject OneMoreThingTuto;
    public TextMeshProUGUI OneMoreThingTitle;
    /// <summary>
    /// OneMoreThing fills these three body texts separately from one another.
    /// </summary>
    public TextMeshProUGUI OneMoreThingTexteWiki;
    public TextMeshProUGUI OneMoreThingTexteHeadOn;
    public TextMeshProUGUI OneMoreThingTexteDiscord;
    public TextMeshProUGUI OneMoreThingBtnText;
    public UnityEngine.UI.Button OneMoreThingBtn;

    [Space(5)]
    public GameObject UnitTuto;
    public TextMeshProUGUI UnitTitle;
    public TextMeshProUGUI UnitTexte;
    public TextMeshProUGUI UnitBtnText;
    public UnityEngine.UI.Button UnitBtn;

    [Space(5)]
    public GameObject DistrictsTuto;
    public TextMeshProUGUI DistrictsTitle;
    public TextMeshProUGUI DistrictsTexte;
    public TextMeshProUGUI DistrictsBtnText;
    public UnityEngine.UI.Button DistrictsBtn;

    [Space(5)]
    public GameObject ReclaimTuto;
    public TextMeshProUGUI ReclaimTitle;
    public TextMeshProUGUI ReclaimTexte;
    public TextMeshProUGUI ReclaimBtnText;
    public UnityEngine.UI.Button ReclaimBtn;

    [Space(25)]
    public SwitchPJ_Hub switchhub;
    /// <summary>
    /// MainGamingLoop closes both of these once the character pool step is over.
    /// </summary>
    public GameObject PanelCharacterPool;
    public GameObject HeadonPanel;



    [Space(5)]
    public GameObject arrowOnMap;
    public Blink arrowOnMapBlink;

    [Space(5)]
    public GameObject IngameHeadOn;



    /// <summary>
    /// Builds the step chain once for this component. Each button's click calls the method that
    /// hides that button's panel and shows the following one, so inserting a step means rewiring
    /// the listener before it and after it.
    /// </summary>
    void Start()
    {
        TutorialTitle.text = I18n.DisplayText("TUTO_TITLE");

        // Opening steps: the welcome button leads to the faction step, and the faction button
        // leads to the first character screen step.
        panelWelcomeBtn.onClick.AddListener(youplayfaction);
        panelYouplayfactionBtn.onClick.AddListener(CharacterScreen);

        // Character screen steps in click order: role, traits, resources, qi, face, money,
        // supporters, trading, exchange panel, then character pool.
        CharacterScreenTutoBtn.onClick.AddListener(CharacterScreenTraits);
        CharacterScreenTraitsBtn.onClick.AddListener(CharacterScreenResources);
        CharacterScreenResourcesBtn.onClick.AddListener(CharacterScreenQI);
        CharacterScreenQIBtn.onClick.AddListener(CharacterScreenFace);
        CharacterScreenFaceBtn.onClick.AddListener(CharacterScreenMoney);
        CharacterScreenMoneyBtn.onClick.AddListener(CharacterScreenSupporters);
        CharacterScreenSupportersBtn.onClick.AddListener(CharacterScreenTradeResources);
        CharacterScreenTradeBtn.onClick.AddListener(OpenTrade);
        CharacterScreenTradeBBtn.onClick.AddListener(OpenCharacterPool);

        // Remaining main-sequence steps. The last button, OneMoreThingBtn, ends the tutorial
        // through EndTuto.
        CharacterPoolBtn.onClick.AddListener(MainGamingLoop);
        MainGamingLoopBtn.onClick.AddListener(Actions);
        ActionsBtn.onClick.AddListener(ActionsMore);
        ActionsMoreBtn.onClick.AddListener(OneMoreThing);
        OneMoreThingBtn.onClick.AddListener(EndTuto);

        // The unit and district tips close through EndTutoB, which leaves the camera alone. The
        // reclaim tip closes through EndTuto, which also recenters the camera on arrowOnMap.
        UnitBtn.onClick.AddListener(EndTutoB);
        DistrictsBtn.onClick.AddListener(EndTutoB);
        ReclaimBtn.onClick.AddListener(EndTuto);
    }

    /// <summary>
    /// Public entry to the main sequence. It shows the root panel and the filled welcome step, but
    /// it hides no other step panel, so any step panel that is still active stays visible.
    /// </summary>
    public void StartTuto()
    {

        Tutopanel.SetActive(true);
        panelWelcomeTitle.text = I18n.DisplayText("TUTO_welcome_title");
        panelWelcomeTexte.text = I18n.DisplayText("TUTO_welcome_texte");
        panelWelcomeBtnText.text = I18n.DisplayText("TUTO_welcome_button");

        panelWelcome.SetActive(true);
    }



    /// <summary>
    /// Called by the welcome button. It plays the click sound, swaps the welcome panel for the
    /// faction panel and starts arrowYouplayfactionBlink.
    /// </summary>
    void youplayfaction()
    {
        SoundManager.manager.MakeClicSound();
        panelWelcome.SetActive(false);
        panelYouplayfactionTitle.text = I18n.DisplayText("TUTO_youplayfaction_title");
        panelYouplayfactionTexte.text = I18n.DisplayText("TUTO_youplayfaction_texte");

        panelYouplayfaction.SetActive(true);
        // The button's GameObject is toggled on its own: it is shown here and hidden again by
        // CharacterScreen.
        panelYouplayfactionBtn.gameObject.SetActive(true);

        arrowYouplayfactionBlink.MakeBlink();
    }
    /// <summary>
    /// Leaves the faction step and opens the first character screen step. The role highlight is
    /// activated here and deactivated by CharacterScreenTraits, so it only shows during this step.
    /// </summary>
    void CharacterScreen()
    {

        panelYouplayfaction.SetActive(false);
        panelYouplayfactionBtn.gameObject.SetActive(false);

        
        CharacterScreenTuto.SetActive(true);
        CharacterScreenTutoTitle.text = I18n.DisplayText("TUTO_CharacterScreenA_title");
        CharacterScreenTutoTexte.text =  I18n.DisplayText("TUTO_CharacterScreenA_texte");
        CharacterScreenTutoBtnText.text = I18n.DisplayText("TUTO_CharacterScreenA_button");
        CharacterScreenTutoRoleBlink.gameObject.SetActive(true);
        CharacterScreenTutoRoleBlink.MakeBlink();
    }
    /// <summary>
    /// From this step on, each step deactivates the previous step's Blink together with its panel.
    /// Nothing else hides them, so a new step added to the chain must do the same.
    /// </summary>
    void CharacterScreenTraits()
    {
        SoundManager.manager.MakeClicSound();

        CharacterScreenTutoRoleBlink.gameObject.SetActive(false);
        CharacterScreenTuto.SetActive(false);

        CharacterScreenTraitsTuto.SetActive(true);
        CharacterScreenTraitsTitle.text = I18n.DisplayText("TUTO_CharacterScreenTraits_title");
        CharacterScreenTraitsTexte.text = I18n.DisplayText("TUTO_CharacterScreenTraits_texte");
        CharacterScreenTraitsTutoBtnText.text = I18n.DisplayText("TUTO_CharacterScreenTraits_button");
        CharacterScreenTraitsBlink.gameObject.SetActive(true);
        CharacterScreenTraitsBlink.MakeBlink();

    }
    /// <summary>
    /// Swaps the traits step and its highlight for the resources step and its highlight.
    /// </summary>
    void CharacterScreenResources()
    {
        SoundManager.manager.MakeClicSound();

        CharacterScreenTraitsBlink.gameObject.SetActive(false);
        CharacterScreenTraitsTuto.SetActive(false);
        CharacterScreenResourcesTuto.SetActive(true);
        CharacterScreenResourcesTitle.text = I18n.DisplayText("TUTO_CharacterResourcesTraits_title");
        CharacterScreenResourcesTexte.text = I18n.DisplayText("TUTO_CharacterResourcesTraits_texte");
        CharacterScreenResourcesTutoBtnText.text = I18n.DisplayText("TUTO_CharacterResourcesTraits_button");
        CharacterScreenResourcesBlink.gameObject.SetActive(true);
        CharacterScreenResourcesBlink.MakeBlink();

        // CharacterScreenSupporters and OpenCharacterPool hide this too, so it is inactive after
        // each of those three steps whatever its earlier state.
        IngameHeadOn.SetActive(false);
    }
    /// <summary>
    /// Starts the text-only steps (qi, face, money, supporters). They use no highlight, so each one
    /// only hides the previous panel and fills its own.
    /// </summary>
    void CharacterScreenQI()
    {
        SoundManager.manager.MakeClicSound();
        CharacterScreenResourcesBlink.gameObject.SetActive(false);
        CharacterScreenResourcesTuto.SetActive(false);
        CharacterScreenQITuto.SetActive(true);
        CharacterScreenQITitle.text = I18n.DisplayText("TUTO_ResourcesQi_title");
        CharacterScreenQITexte.text = I18n.DisplayText("TUTO_ResourcesQi_texte");
        CharacterScreenQIBtnText.text = I18n.DisplayText("TUTO_ResourcesQi_button");
    }
    void CharacterScreenFace()
    {
        SoundManager.manager.MakeClicSound();
        CharacterScreenQITuto.SetActive(false);
        CharacterScreenFaceTuto.SetActive(true);
        CharacterScreenFaceTitle.text = I18n.DisplayText("TUTO_ResourcesFace_title");
        CharacterScreenFaceTexte.text = I18n.DisplayText("TUTO_ResourcesFace_texte");
        CharacterScreenFaceBtnText.text = I18n.DisplayText("TUTO_ResourcesFace_button");
    }
    void CharacterScreenMoney()
    {
        SoundManager.manager.MakeClicSound();
        CharacterScreenFaceTuto.SetActive(false);
        CharacterScreenMoneyTuto.SetActive(true);
        CharacterScreenMoneyTitle.text = I18n.DisplayText("TUTO_ResourcesMoney_title");
        CharacterScreenMoneyTexte.text = I18n.DisplayText("TUTO_ResourcesMoney_texte");
        CharacterScreenMoneyBtnText.text = I18n.DisplayText("TUTO_ResourcesMoney_button");
    }
    void CharacterScreenSupporters()
    {
        SoundManager.manager.MakeClicSound();
        CharacterScreenMoneyTuto.SetActive(false);
        CharacterScreenSupportersTuto.SetActive(true);
        CharacterScreenSupportersTitle.text = I18n.DisplayText("TUTO_ResourcesSupporters_title");
        CharacterScreenSupportersTexte.text = I18n.DisplayText("TUTO_ResourcesSupporters_texte");
        CharacterScreenSupportersBtnText.text = I18n.DisplayText("TUTO_ResourcesSupporters_button");

        IngameHeadOn.SetActive(false);
    }
    /// <summary>
    /// Shows the trading step together with the trade button's GameObject and its Blink. OpenTrade
    /// hides both again.
    /// </summary>
    void CharacterScreenTradeResources()
    {
        SoundManager.manager.MakeClicSound();
        CharacterScreenSupportersTuto.SetActive(false);
        CharacterScreenTradeTuto.SetActive(true);
        CharacterScreenTradeTitle.text = I18n.DisplayText("TUTO_TradingResources_title");
        CharacterScreenTradeTexte.text = I18n.DisplayText("TUTO_TradingResources_texte");
        CharacterScreenTradeBtn.gameObject.SetActive(true);
        CharacterScreenTradeBlink.gameObject.SetActive(true);
        CharacterScreenTradeBlink.MakeBlink();
    }
    /// <summary>
    /// Runs when the trade button is clicked. It opens the exchange panel through the hub first,
    /// then swaps the trading step for its second part, whose button leads to OpenCharacterPool.
    /// </summary>
    void OpenTrade()
    {
        switchhub.OpenExchangePanel();
        CharacterScreenTradeTuto.SetActive(false);
        CharacterScreenTradeBtn.gameObject.SetActive(false);
        CharacterScreenTradeBlink.gameObject.SetActive(false);
        CharacterScreenTradeBTuto.SetActive(true);
        CharacterScreenTradeBTitle.text = I18n.DisplayText("TUTO_TradingResourcesB_title");
        CharacterScreenTradeBTexte.text = I18n.DisplayText("TUTO_TradingResourcesB_texte");
        CharacterScreenTradeBBtn.gameObject.SetActive(true);
        CharacterScreenTradeBBlink.MakeBlink();
    }
    /// <summary>
    /// Switches the hub to the character pool, hides the second trading step and its button, and
    /// shows the recruiting step, whose button leads to MainGamingLoop.
    /// </summary>
    void OpenCharacterPool()
    {
        switchhub.OpenCharacterPool();
        CharacterScreenTradeBTuto.SetActive(false);
        CharacterScreenTradeBBtn.gameObject.SetActive(false);
        CharacterPoolTuto.SetActive(true);
        CharacterPoolTitle.text = I18n.DisplayText("TUTO_RecruitNewCharacter_title");
        CharacterPoolTexte.text = I18n.DisplayText("TUTO_RecruitNewCharacter_texte");
        CharacterPoolBtnText.text = I18n.DisplayText("TUTO_RecruitNewCharacter_button");

        IngameHeadOn.SetActive(false);
    }
    /// <summary>
    /// Closes the character pool and HeadonPanel before explaining the game loop.
    /// </summary>
    void MainGamingLoop()
    {
        SoundManager.manager.MakeClicSound();
        CharacterPoolTuto.SetActive(false);
        PanelCharacterPool.SetActive(false);
        HeadonPanel.SetActive(false);
        MainGamingLoopTuto.SetActive(true);
        MainGamingLoopTitle.text = I18n.DisplayText("TUTO_MainGamingLoop_title");
        MainGamingLoopTexte.text = I18n.DisplayText("TUTO_MainGamingLoop_texte");
        MainGamingLoopBtnText.text = I18n.DisplayText("TUTO_MainGamingLoop_button");
    }
    /// <summary>
    /// Fills five labels, including the army and district captions that belong to this step.
    /// </summary>
    void Actions()
    {
        SoundManager.manager.MakeClicSound();
        MainGamingLoopTuto.SetActive(false);
        ActionsTuto.SetActive(true);
        ActionsTitle.text = I18n.DisplayText("TUTO_Actions_title");
        ActionsTexte.text = I18n.DisplayText("TUTO_Actions_texte");
        ActionsBtnText.text = I18n.DisplayText("TUTO_Actions_button");
        ThisIsArmyText.text = I18n.DisplayText("TUTO_ActionsArmy_texte");
        ThisIsDistrictText.text = I18n.DisplayText("TUTO_ActionsDistrict_texte");

    }
    void ActionsMore()
    {
        SoundManager.manager.MakeClicSound();
        ActionsTuto.SetActive(false);
        ActionsMoreTuto.SetActive(true);
        ActionsMoreTitle.text = I18n.DisplayText("TUTO_Actions2_title");
        ActionsMoreTexte.text = I18n.DisplayText("TUTO_Actions2_texte");
        ActionsMoreBtnText.text = I18n.DisplayText("TUTO_Actions2_button");
    }
    /// <summary>
    /// Last step of the main sequence. Its button calls EndTuto.
    /// </summary>
    void OneMoreThing()
    {
        SoundManager.manager.MakeClicSound();
        ActionsMoreTuto.SetActive(false);
        OneMoreThingTuto.SetActive(true);
        OneMoreThingTitle.text = I18n.DisplayText("TUTO_OneMoreThing_title");
        OneMoreThingTexteWiki.text = I18n.DisplayText("TUTO_OneMoreThing_texte");
        OneMoreThingTexteHeadOn.text = I18n.DisplayText("TUTO_OneMoreThing_HeadOntexte");
        OneMoreThingTexteDiscord.text = I18n.DisplayText("TUTO_OneMoreThing_Discordtexte");
        OneMoreThingBtnText.text = I18n.DisplayText("TUTO_OneMoreThing_button");
    }

    /// <summary>
    /// Standalone tip that can be called without the main sequence. It reopens the root panel and
    /// shows only the unit panel, and its button closes it through EndTutoB.
    /// </summary>
    public void tutoUnit()
    {
        Tutopanel.SetActive(true);
        UnitTuto.SetActive(true);
        UnitTitle.text = I18n.DisplayText("TUTO_ArmyPanel1_title");
        UnitTexte.text = I18n.DisplayText("TUTO_ArmyPanel2_texte");
        UnitBtnText.text = I18n.DisplayText("TUTO_ArmyPanel3_button");
    }

    /// <summary>
    /// Standalone district tip. Like tutoUnit, it reopens the root panel, and its button closes it
    /// through EndTutoB.
    /// </summary>
    public void tutoDistricts()
    {
        Tutopanel.SetActive(true);
        DistrictsTuto.SetActive(true);
        DistrictsTitle.text = I18n.DisplayText("TUTO_District1_title");
        DistrictsTexte.text = I18n.DisplayText("TUTO_District1_texte");
        DistrictsBtnText.text = I18n.DisplayText("TUTO_District1_button");
    }

    /// <summary>
    /// Standalone reclaim tip. Its button closes it through EndTuto, so the camera also moves to
    /// arrowOnMap afterwards.
    /// </summary>
    public void TutoReclaimDistrict()
    {
        Tutopanel.SetActive(true);
        ReclaimTuto.SetActive(true);
        ReclaimTitle.text = I18n.DisplayText("TutoReclaimTitle");
        ReclaimTexte.text = I18n.DisplayText("TutoReclaimTexte");
        ReclaimBtnText.text = I18n.DisplayText("TutoReclaimBtn");
    }


    /// <summary>
    /// Deactivates every panel a closing button can come from, whichever one is open, so the same
    /// method serves both OneMoreThingBtn and ReclaimBtn. Calling SetActive(false) on an already
    /// inactive panel changes nothing.
    /// </summary>
    void EndTuto()
    {
        DistrictsTuto.SetActive(false);
        UnitTuto.SetActive(false);
        OneMoreThingTuto.SetActive(false);
        ReclaimTuto.SetActive(false);
        Tutopanel.SetActive(false);


        // Clears the hover flags that UI_btn_over_World sets on pointer enter, so they are false
        // once the tutorial UI is closed.
        NavigationManager.manager.is_UI_Hover = false;
        NavigationManager.manager.over_UI_Btn = false;

        arrowOnMap.SetActive(true);
        // Places the camera at the arrow's x and y with z fixed at -3. For example, an arrow at
        // (12, 5, 0) gives a camera at (12, 5, -3). The rotation is then reset to none.
        Camera.main.transform.position = new Vector3(arrowOnMap.transform.position.x, arrowOnMap.transform.position.y, -3.0f);
        Camera.main.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        arrowOnMapBlink.MakeBlink();
    }
    /// <summary>
    /// Same panel cleanup as EndTuto, without the hover-flag reset, the arrow or the camera move.
    /// The unit and district tips use it.
    /// </summary>
    void EndTutoB()
    {
        DistrictsTuto.SetActive(false);
        UnitTuto.SetActive(false);
        OneMoreThingTuto.SetActive(false);
        ReclaimTuto.SetActive(false);
        Tutopanel.SetActive(false);
    }

    void Update()
    {
        
    }
}
