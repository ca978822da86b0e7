/*
 * Drives a province detail panel in the UI: SetUp or SetUpTown loads a province (or a town inside
 * it) into activeProvince, and the tab buttons wired in Start then fill text panels or spawn
 * button prefabs from that province. Action buttons and army buttons are laid out on a grid by a
 * shared posX/posY cursor, which each spawning method resets before placing anything. Spawned army
 * buttons are cleared by tag, and old action buttons are cleared by their Button component, before
 * a list is rebuilt. Closing the panel destroys every object tagged PrefabsToClean in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ProvincePanelManager : MonoBehaviour {

    public TextMeshProUGUI zoneTitre;
    public TextMeshProUGUI zoneTexte;
    public TextMeshProUGUI zoneTexteBudget;

    /// <summary>
    /// Set only by SetUp and SetUpTown; every Display and instantiate method reads it, so one of
    /// those must run before any tab button is clicked.
    /// </summary>
    public Province activeProvince;
    
    [Space(10)] public Image ImageProvince;
    public Image ImageLogoFaction;
    public Image ImageCarte;
    public Image ImageCarteContour;
    
    [Space(10)] public Sprite logoWarlords;
    public Sprite logoKMT;
    public Sprite logoCommunistes;
    
    [Header("Boutons")]
    [Space(10)] public Button BudgetBtn;
    public Button RelationsBtn;
    public Button HazardsBtn;
    public Button ArmiesBtn;
    
    [Space(10)] 
    public Button DefenceBtn;
    public Button SocietyBtn;
    public Button EconomyBtn;
    public Button InfrastructureBtn;

    [Space(10)] 
    public Button CloseAmyDetailsBtn; 
    public Button CloseProvincePanelBtn;
    
    [Header("Prefabs")]
    [Space(10)] public float posX;
    public float posY;
    public GameObject Voyager;
    public GameObject FormerMilicePaysanne;
    public GameObject ReformePolice;
    public GameObject DevelopArsenal;
    
    
    
    [Space(10)] public Transform UnitZoneDisplay;
    public GameObject ArmyPrefab;
    public Transform ListeTroupes;
    
    [HeaderAttribute("Gestion des panels")]

    [Space(10)] public GameObject PanelBudget;
    public GameObject PanelAction;
    public GameObject PanelArmies;
    public GameObject HeadOnTipPanel;
    public ArmyPanel armyPanel;
    public GameObject SubPanelAction;
    public GameObject TraitsStatsButtons;
    public GameObject China;
    
    // Start is called before the first frame update
    void Start() {
        // Listeners are added once here; SetUp only refreshes content and never rewires buttons.
        BudgetBtn.onClick.AddListener(DisplayBudget);
        RelationsBtn.onClick.AddListener(DisplayRelations);
        HazardsBtn.onClick.AddListener(DisplayHazards);
        ArmiesBtn.onClick.AddListener(DisplayArmies);
        DefenceBtn.onClick.AddListener(instantiateActionsDefence);
        
        CloseAmyDetailsBtn.onClick.AddListener(CloseAmyDetails);
        CloseProvincePanelBtn.onClick.AddListener(ClosePanel);
        
    }

    public void SetUp(Province province) {
        HeadOnTipPanel.SetActive(false);
        activeProvince = province;
        
        // Title and description go through I18n, so the province fields hold translation keys
        // rather than display text.
        zoneTitre.text = I18n.DisplayText(province.nom);
        zoneTexte.text = I18n.DisplayText(province.provinceDescription);
        ImageProvince.sprite = province.provinceImage;
        SetLogoFaction(province);

        PanelBudget.SetActive(false);
        PanelAction.SetActive(false);
        PanelArmies.SetActive(false);
        
        // The map preview and its outline reuse the province's own map sprite, so the province
        // object must carry a SpriteRenderer.
        ImageCarte.sprite = province.GetComponent<SpriteRenderer>().sprite;
        ImageCarteContour.sprite = province.GetComponent<SpriteRenderer>().sprite;
        
        SetButtonsLeft();
        
        // When the player character is elsewhere, the action panel opens straight away with only
        // the travel button.
        if (GameSetUp.setup.PJ.Localisation != activeProvince) {
            PanelAction.SetActive(true);
            instantiateActionVoyager();
        }
        
    }
    
    public void SetUpTown(string townName, string townDescription, Sprite imgVille, Province province) {
        activeProvince = province;
        zoneTitre.text = I18n.DisplayText(townName);
        zoneTexte.text = I18n.DisplayText(townDescription);
        ImageProvince.sprite = imgVille;
        SetLogoFaction(province);

        PanelBudget.SetActive(false);
        // Town view hides the trait/stat tab buttons and opens the action panel directly, unlike
        // SetUp, which shows those tabs.
        TraitsStatsButtons.SetActive(false);
        PanelArmies.SetActive(false);
        PanelAction.SetActive(true);
        ToggleOffAllBtns();
        
        if (GameSetUp.setup.PJ.Localisation != activeProvince) {
            PanelAction.SetActive(true);
            instantiateActionVoyager();
        }

    }

    /// <summary>
    /// Changes the logo only when the owner is non-null and has exactly this name; any other owner
    /// leaves the current sprite as it is.
    /// </summary>
    public void SetLogoFaction(Province province) {
        if (province.owner != null) {
            if (province.owner.nom == "factionRevolutionnaires") { ImageLogoFaction.sprite = logoKMT; }
        }
    }
    
    public void SetButtonsLeft() {
        TraitsStatsButtons.SetActive(true);
    }
    
    public void DisplayBudget() {
        PanelBudget.SetActive(true);
        // Budget text is built from three appended sections: gains, then policies, then hazards.
        zoneTexteBudget.text = activeProvince.DisplayBudgetGains();
        zoneTexteBudget.text += activeProvince.DisplayBudgetPolicies();
        zoneTexteBudget.text += activeProvince.DisplayBudgetAleas();
    }

    public void DisplayRelations() {
        PanelBudget.SetActive(true);
        zoneTexteBudget.text = activeProvince.DisplayRelations();
    }

    public void DisplayHazards() {
        PanelBudget.SetActive(true);
        zoneTexteBudget.text = activeProvince.DisplayHazards();
    }
    
    public void DisplayArmies() {
        instantiateArmies();
    }
    
    
    private void CloseAmyDetails() {
        // The tag search covers the whole scene, not just this panel, so any object tagged
        // PrefabsToClean anywhere is destroyed.
        var panelsToClean = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (var panel in panelsToClean) { Destroy(panel); }
        armyPanel.ArmyDetailsPanel.SetActive(false);
        // Rebuilds the army list so the view returns from one army's details to the province's
        // full list.
        DisplayArmies();
    }
    
    private void ClosePanel() {
        
        var panelsToClean = GameObject.FindGameObjectsWithTag("PrefabsToClean");
        foreach (var panel in panelsToClean) { Destroy(panel); }
        armyPanel.ArmyDetailsPanel.SetActive(false);
        this.gameObject.SetActive(false);
    }

    #region Actions dans la province
    
    public void instantiateActionVoyager() {
        PanelAction.SetActive(true);
        ToggleOffAllBtns();
        // The cursor is reset here as well, because instantiateActionsDefence calls this after
        // setting its own start point.
        posX = -13.5f;
        posY = 300;
        var voyagerBtn = Instantiate(Voyager, new Vector3(0, 0, 0), Quaternion.identity);
        // Energy cost equals the travel distance and money is three times that. For example, a
        // distance of 4 gives energy 4 and money 12.
        voyagerBtn.GetComponent<ActionBtn>().coutEnergie = ActionsManager.manager.SetTravelDistance(activeProvince);
        voyagerBtn.GetComponent<ActionBtn>().coutArgent = ActionsManager.manager.SetTravelDistance(activeProvince)*3;
        voyagerBtn.GetComponent<ActionBtn>().txtscoreEnergie.text = ActionsManager.manager.SetTravelDistance(activeProvince).ToString();
        voyagerBtn.GetComponent<ActionBtn>().txtscoreArgent.text = (ActionsManager.manager.SetTravelDistance(activeProvince) * 3).ToString();
        voyagerBtn.GetComponent<ActionBtn>().nomBtn.text = I18n.DisplayText("Voyager") + " " + I18n.DisplayText(activeProvince.nom);
        
        // Parenting and positioning happen after the costs are set, because placement ends with
        // ActionBtn's interactability check.
        AjustActionBtnsPos(voyagerBtn);
    }

    public void instantiateActionsDefence() {
        PanelAction.SetActive(true);
        ToggleOffAllBtns();
        posX = -13.5f;
        posY = 300;

        // The player must be in the province to see defence actions; otherwise only travel is
        // offered.
        if (GameSetUp.setup.PJ.Localisation != activeProvince) {
            instantiateActionVoyager();
        }
        else if (activeProvince.owner == GameSetUp.setup.PJ.faction) {
            GameObject btn;
            // A project button appears only while its progress is exactly 0, so a started project
            // drops out of the list.
            if (activeProvince.progress_peasantMilitia == 0) {
                btn = Instantiate(FormerMilicePaysanne, new Vector3(0, 0, 0), Quaternion.identity);
                AjustActionBtnsPos(btn);
            }

            if (activeProvince.progress_reformePolice == 0) {
                btn = Instantiate(ReformePolice, new Vector3(0, 0, 0), Quaternion.identity);
                AjustActionBtnsPos(btn);
            }

            // The arsenal also requires the Rupture_KMT_CPP flag to be false.
            if (activeProvince.progress_arsenal == 0 && GameSetUp.setup.Rupture_KMT_CPP == false) {
                btn = Instantiate(DevelopArsenal, new Vector3(0, 0, 0), Quaternion.identity);
                AjustActionBtnsPos(btn);
            }

        }
    }

    void AjustActionBtnsPos(GameObject btn) {
            btn.transform.SetParent(SubPanelAction.transform);
            btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
            // Each action button is placed 112 units below the previous one. Starting at 300, the
            // buttons sit at 300, 188, then 76.
            posY -= 112;

            btn.GetComponent<ActionBtn>().testInteractable(null, true);
    }

    void ToggleOffAllBtns() {
        foreach (Transform child in SubPanelAction.transform) {
            GameObject childToRemove = child.gameObject;
            // Only children with a Button are removed, so other decoration under SubPanelAction
            // survives. Destroy takes effect at the end of the frame.
            if (childToRemove.GetComponent<Button>() != null) { Destroy(childToRemove); }
        }
    }

    /// <summary>
    /// Disables the button if any personal or faction cost is above what the player or the player's
    /// faction has. The comparison is strict, so a cost of 5 with 5 energy still passes. The result
    /// is true when everything is affordable.
    /// </summary>
    bool testInteractable(GameObject btn) {

        PnjManager pj = GameSetUp.setup.PJ;
        bool aff = true;

        if (btn.GetComponent<ActionBtn>().coutEnergie > pj.Energie) { aff = false; }
        if (btn.GetComponent<ActionBtn>().coutArgent > pj.Argent) { aff = false; }
        if (btn.GetComponent<ActionBtn>().coutInfluence > pj.Influence) { aff = false; }
        if (btn.GetComponent<ActionBtn>().coutPartisans > pj.Partisans) { aff = false; }

        if (btn.GetComponent<ActionBtn>().coutArgentFaction > pj.faction.Argent) { aff = false; }
        if (btn.GetComponent<ActionBtn>().coutArmesFaction > pj.faction.Armes) { aff = false; }

        if (!aff) {
            btn.GetComponent<Button>().interactable = false;
        }

        return aff;
    }

    #endregion

    #region Armies dans la province

    
    
    public void instantiateArmies() {
        Debug.Log("AKTIV PROVINCE :" + activeProvince);
        PanelArmies.SetActive(true);
        ToggleOffArmyBtns();
        posX = -347.5f;
        posY = 220f;

        GameObject btn;
        List<UniteCombattante> unitsInProvince = new List<UniteCombattante>();
        
        // Every unit in ListeTroupes is scanned, so each child there must have a UniteCombattante.
        foreach (Transform army in ListeTroupes) {
            if (army.GetComponent<UniteCombattante>().province == activeProvince) {
                unitsInProvince.Add(army.GetComponent<UniteCombattante>());
            }
        }
        
        var O = 0;
        foreach (var unit in unitsInProvince) {
            // Placement uses the current cursor first, and the switch below then moves it for the
            // next button.
            btn = Instantiate(ArmyPrefab, new Vector3(0, 0, 0), Quaternion.identity); AjustArmyBtnsPos(btn);
            O++;
            btn.gameObject.GetComponent<SetUpBtnArmeeSmall>().unit = unit;
            btn.gameObject.GetComponent<SetUpBtnArmeeSmall>().armypanel = armyPanel;
            btn.gameObject.GetComponent<SetUpBtnArmeeSmall>().SetUp();
            // Rows hold seven buttons spaced 115 apart. The first button sits at -347.5, 220 and
            // the seventh at 342.5. After the 7th, 14th, 21st and 28th buttons, x returns to the
            // left edge and y drops 112.
            switch (O) {
                case 7: case 14: case 21: case 28:
                    posX = -347;
                    posY -= 112;
                    break;
                default: 
                    posX += 115;
                    break;
            }

        }
    }
    
    /// <summary>
    /// Same grid as instantiateArmies, but it takes the province as a parameter instead of
    /// activeProvince and also filters by faction.
    /// </summary>
    public void InstantiateSomeArmies(Province province, FactionManager faction) {
        Debug.Log("glop?");
        PanelArmies.SetActive(true);
        ToggleOffArmyBtns();
        posX = -347.5f;
        posY = 220f;

        GameObject btn;
        List<UniteCombattante> unitsInProvince = new List<UniteCombattante>();
        foreach (Transform army in ListeTroupes) {
            var test = army.GetComponent<UniteCombattante>();
            Debug.Log(test.nom);
            // Both province and faction must match by reference, so a null faction matches only
            // units whose faction is also null.
            if (test.province == province && test.faction == faction) {
                Debug.Log("ADDED " + test.nom);
                unitsInProvince.Add(test);
            }
        }
        
        var O = 0;
        foreach (var unit in unitsInProvince) {
            Debug.Log(unit.nom);
            btn = Instantiate(ArmyPrefab, new Vector3(0, 0, 0), Quaternion.identity); 
            AjustArmyBtnsPos(btn);
            O++;
            btn.gameObject.GetComponent<SetUpBtnArmeeSmall>().unit = unit;
            btn.gameObject.GetComponent<SetUpBtnArmeeSmall>().armypanel = armyPanel;
            btn.gameObject.GetComponent<SetUpBtnArmeeSmall>().SetUp();
            Debug.Log("PLOP " + btn.name + " coordinates " + btn.GetComponent<RectTransform>().localPosition.x + " - " + btn.GetComponent<RectTransform>().localPosition.y);
            Debug.Log(btn.transform.parent.name);
            
            switch (O) {
                case 7: case 14: case 21: case 28:
                    posX = -347;
                    posY -= 112;
                    break;
                default: 
                    posX += 115;
                    break;
            }

        }
    }

    void ToggleOffArmyBtns() {
        Debug.Log("XXXX START TOGGLE OFF XXXX");
        // Only direct children tagged PrefabsToClean are removed, so untagged layout children of
        // UnitZoneDisplay stay.
        foreach (Transform child in UnitZoneDisplay.transform) {
            if (child.gameObject.tag == "PrefabsToClean") { Destroy(child.gameObject); }
        }
    }

    /// <summary>
    /// Parents and positions the button only; the caller advances the cursor.
    /// </summary>
    void AjustArmyBtnsPos(GameObject btn) {
        
        btn.transform.SetParent(UnitZoneDisplay);
        
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        
    }
    

    #endregion
    
    
    
    
    // Update is called once per frame
    void Update() {

    }
}
