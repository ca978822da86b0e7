/*
 * Runs the district panel's navigation and button handling. It shows a six-button page of the
 * district's actions from the enabled and disabled action lists, and pages through them with
 * ShowIndex. It cycles through a province's active districts and rebuilds the current action
 * category and whichever detail panel is open. It pages the report text in fixed character
 * windows, toggles the province info panel, and puts action-count badges on the map for a
 * province's districts and army tokens. It also drives quick-action buttons, which copy tooltips
 * from the full buttons and run an ActionsManager action on the dialogue's active district. State
 * shared with the rest of the class includes activeDistrict, ShowIndex, posX/posY,
 * CurrentActionType and FullReport.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class ProvinceDistrictManager : MonoBehaviour
{

    /// <summary>
    /// Enabled actions come first and disabled actions after them, and index counts across both
    /// lists as one sequence. Only indices from ShowIndex to ShowIndex+5 are instantiated. Example:
    /// 4 enabled, 5 disabled, ShowIndex 5 gives indices 5 to 8, which are the second to fifth
    /// disabled actions, so four buttons appear. Disabled actions are skipped entirely when the
    /// HideImpossibleActions preference is nonzero.
    /// </summary>
    private void DisplayButtons()
    {
        int nbre = listeactions.Count;
        // Disabled actions count only when they will be shown, so the scroll arrows appear only if
        // the visible sequence is longer than one six-button page.
        if(PlayerPrefs.GetInt("HideImpossibleActions", 0) == 0){nbre += listeactionsdisabled.Count;}
        if(nbre > 6){ArrowHolder.SetActive(true);}else{ArrowHolder.SetActive(false);}
        // Buttons from the previous page must go before the new page is built; otherwise old and
        // new buttons would stack in the border.
        CleanActionBtns();
        // Position is reset before each build because AjustActionBtnsPos moves posY down by 125
        // for every button. Six buttons land at y = 320, 195, 70, -55, -180 and -305.
        posX = -13.5f;
        posY = 320f;

        int index = 0;
        GameObject obj;
        foreach(GameObject action in listeactions)
        {
            if(index >= ShowIndex && index < ShowIndex + 6)
            {
                // The clone is created at the world origin and only gets its real place when
                // AjustActionBtnsPos reparents it and sets its local position.
                obj = Instantiate(action, new Vector3(   0f   ,   0f      , 0f), Quaternion.identity);
                // On screens wider than 3000 and taller than 1200 pixels, buttons are enlarged 1.5
                // times in x and y, and z scale is forced to 1.
                if(Screen.height > 1200 && Screen.width > 3000)
                {
                    float x = obj.transform.localScale.x * 1.5f;
                    float y = obj.transform.localScale.y * 1.5f;
                    obj.transform.localScale = new Vector3(x, y, 1);
                }
                AjustActionBtnsPos(obj);
            }
            // The index advances for every action, drawn or not, so it keeps its place in the
            // combined sequence that the disabled loop continues.
            index++;
        }

        if(PlayerPrefs.GetInt("HideImpossibleActions", 0) == 0)
        {
            foreach(GameObject action in listeactionsdisabled)
            {
                // This uses the same window test as the enabled loop; index continues from the
                // enabled count, so disabled actions only appear once the window reaches past the
                // enabled ones.
                if(index >= ShowIndex && index < ShowIndex + 6)
                {
                    obj = Instantiate(action, new Vector3(   0f   ,   0f      , 0f), Quaternion.identity);
                    if(Screen.height > 1200 && Screen.width > 3000)
                    {
                        float x = obj.transform.localScale.x * 1.5f;
                        float y = obj.transform.localScale.y * 1.5f;
                        obj.transform.localScale = new Vector3(x, y, 1);
                    }
                    AjustActionBtnsPos(obj);
                }
                index++;
            }
        }

    }

    /// <summary>
    /// The page steps by 5 rather than 6, so the last button of one page is the first of the next.
    /// The limit is the last index of both lists together, counted whether or not disabled actions
    /// are hidden. Example: 4 enabled + 5 disabled gives limit 8, so ShowIndex goes 0, 5, then 10
    /// clamped to 8.
    /// </summary>
    public void DefileActionsDown()
    {
        ShowIndex += 5;
        int limit = listeactionsdisabled.Count + listeactions.Count-1;
        if(ShowIndex > limit){ShowIndex = limit;}
        // With both lists empty the limit is -1, and this clamp brings ShowIndex back to 0.
        if(ShowIndex < 0){ShowIndex = 0;}
        DisplayButtons();
    }
    /// <summary>
    /// Steps back by the same 5 as DefileActionsDown and stops at the first page.
    /// </summary>
    public void DefileActionsUp()
    {
        ShowIndex -= 5;
        if(ShowIndex < 0){ShowIndex = 0;}
        DisplayButtons();
    }
     /// <summary>
     /// Every object in the scene tagged ActionBtn is destroyed, not only those under
     /// BordureAction, so any button meant to survive must not carry that tag.
     /// </summary>
     public void CleanActionBtns()
    {
        foreach (GameObject bouton in GameObject.FindGameObjectsWithTag("ActionBtn"))
        {
            Destroy(bouton);
        }
    }
    /// <summary>
    /// Reparenting comes first so the local position is relative to BordureAction. Each call
    /// consumes one 125-unit row of the page layout.
    /// </summary>
    private void AjustActionBtnsPos(GameObject btn)
    {
        btn.transform.SetParent(BordureAction.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX,posY,0);
        posY -= 125f;
    }
    /// <summary>
    /// Moves to the next district in the province's list of active districts and wraps from the
    /// last to the first. Example with 3 districts: index 2 goes to 0. If the current district is
    /// not in the list, IndexOf gives -1 and index 0 is chosen.
    /// </summary>
    private void NextDistrict()
    {
        SoundManager.manager.MakeLightSwitchSound();
        //on cherche la prochaine d'un lot de districts actif.
        List<ProvinceSpots> provlist = activeDistrict.province.GetListReallyActiveDistricts();
        int lapos = provlist.IndexOf(activeDistrict);
        //si le district actif est le dernier, on sélectionne le 0e.
        if(lapos >= provlist.Count -1)
        {
            activeDistrict = provlist[0];
            SetUp(activeDistrict);
        }
        else
        {
            activeDistrict = provlist[lapos +1];
            SetUp(activeDistrict);
        }
        // Rebuilds the action list for the category already on display so the new district opens
        // on the same tab; false is passed where ShowDistrictsActions passes true to only count.
        if(CurrentActionType == "Defence")
        {
            instantiateActionsDefence(false);
        }
        else if(CurrentActionType == "Society")
        {
            instantiateActionsSociety(false);
        }
        else if(CurrentActionType == "Economy")
        {
            instantiateActionsEconomy(false);
        }
        else if(CurrentActionType == "ForeignRelations")
        {
            instantiateActionsForeign(false);
        }
        else if(CurrentActionType == "OrganizeMasses")
        {
            instantiateActionsMasses(false);
        }
        //rafraichir le panel de resources détaillée, le cas échéant :
        if(PanelRessources.activeInHierarchy)
        {
            ShowDetailedRessources();
        }
        else if(PanelPolicies.activeInHierarchy)
        {
            ShowDetailedPolicies();
        }
        else if(CommunistPanel.activeInHierarchy)
        {
            ShowCCPActivity();
        }
        PanelProvince.SetActive(false);
    }
    /// <summary>
    /// Mirror of NextDistrict: the first district wraps to the last. A district missing from the
    /// list (IndexOf -1) also picks the last.
    /// </summary>
    private void PreviousDistrict()
    {
        SoundManager.manager.MakeLightSwitchSound();
        //on cherche la prochaine d'un lot de districts actif.
        List<ProvinceSpots> provlist = activeDistrict.province.GetListReallyActiveDistricts();
        int lapos = provlist.IndexOf(activeDistrict);
        //si le district actif est le premier, on sélectionne le dernier.
        if(lapos <= 0)
        {
            activeDistrict = provlist[provlist.Count-1];
            SetUp(activeDistrict);
        }
        else
        {
            activeDistrict = provlist[lapos -1];
            SetUp(activeDistrict);
        }
        if(CurrentActionType == "Defence")
        {
            instantiateActionsDefence(false);
        }
        else if(CurrentActionType == "Society")
        {
            instantiateActionsSociety(false);
        }
        else if(CurrentActionType == "Economy")
        {
            instantiateActionsEconomy(false);
        }
        else if(CurrentActionType == "ForeignRelations")
        {
            instantiateActionsForeign(false);
        }
        else if(CurrentActionType == "OrganizeMasses")
        {
            instantiateActionsMasses(false);
        }
        //rafraichir le panel de resources détaillée, le cas échéant :
        if(PanelRessources.activeInHierarchy)
        {
            ShowDetailedRessources();
        }
        else if(PanelPolicies.activeInHierarchy)
        {
            ShowDetailedPolicies();
        }
        else if(CommunistPanel.activeInHierarchy)
        {
            ShowCCPActivity();
        }
        PanelProvince.SetActive(false);
    }

    /// <summary>
    /// For reports over 1200 characters there are three views: start (first 800 characters plus
    /// "..."), middle (from 790 to the end plus "..."), and end (from 1190). Going up from the end
    /// gives the middle view and from anything else gives the start. Reports of 1200 or fewer
    /// always get the start view.
    /// </summary>
    private void DefileUp()
    {
        if(FullReport.Length > 1200)
        {
            if(txtRapports.text == FullReport.Substring(1190))   //si on affiche la fin
            {
                //on vérifie d'abord qu'on ne coupe pas un coup de police
                if(FullReport.Substring(790, 15).Contains(">"))
                {
                    txtRapports.text = FullReport.Substring(805, FullReport.Length - 805 ) + "...";
                }
                else{txtRapports.text = FullReport.Substring(790, FullReport.Length - 790 ) + "...";}
            }
            else    //si on affiche autre chose
            {
                txtRapports.text = FullReport.Substring(0, 800) + "...";
            }
        }
        else{txtRapports.text = FullReport.Substring(0, 800) + "...";}
    }
    /// <summary>
    /// Going down from the start view gives the middle view, and from the middle view gives the end
    /// view. Example for a 1500-character report: start, then 790 to 1499 plus "...", then 1190 to
    /// 1499. Only a middle view that starts at 790 counts as the middle here. One that starts at
    /// 805, set by DefileUp, is redrawn from 790 first.
    /// </summary>
    private void DefileDown()
    {
        if(FullReport.Length > 1200)
        {
            if(txtRapports.text == FullReport.Substring(790, FullReport.Length - 790 ) + "...")   //si on affiche le début
            {
                txtRapports.text =FullReport.Substring(1190);    //on affiche la fin
            }
            else    //si on affiche autre chose (ou la fin en l'occurence)
            {
                txtRapports.text = FullReport.Substring(790, FullReport.Length - 790 ) + "...";
            }
        }
        else if(FullReport.Length <= 1200)
        {
            // Short reports have only two views; this one shows from 790 to the end with no
            // trailing "...".
            txtRapports.text =FullReport.Substring(790);    //on affiche la fin
        }
        else {txtRapports.text = FullReport.Substring(790);}
    }

    /// <summary>
    /// Acts as a toggle: a second call closes the panel. Each opening reloads flag, name,
    /// description, owner logo and governor from activeDistrict's province, so it always reflects
    /// the current district.
    /// </summary>
    private void DisplayProvinceDatas()
    {
        if(PanelProvince.activeInHierarchy)
        {
            PanelProvince.SetActive(false);
        }
        else
        {
            //le drapeau :
            ImageProvince.sprite = activeDistrict.province.provinceImage;
            txtNomProvince.text = I18n.DisplayText(activeDistrict.province.nom);
            //la description :
            txtDescriptionProvince.text = I18n.DisplayText(activeDistrict.province.provinceDescription);
            //l'image de la faction :
            logoProvinceOwner.sprite = activeDistrict.province.owner.logo;
            //le gouverneur de la province
            PnjManager governor = activeDistrict.province.GetGovernor();
            // The governor block is hidden without a governor. The else branch fills it and
            // reactivates it after an earlier province without a governor.
            if(governor == null)
            {
                gouverneurObj.SetActive(false);
            }
            else
            {
                gouverneurObj.SetActive(true);
                ImageGouverneur.sprite = governor.portraitdialogue;
                txtnomGouverneur.text = I18n.DisplayText("Actualgovernor") + " " + I18n.DisplayText(governor.nom);
            }
            //On active
            PanelProvince.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes the army panel with the first army token's unit, and does nothing when the token
    /// holds none.
    /// </summary>
    private void OpenUnitPanelA()
    {
        if(activeDistrict.Armee1Token.unit != null)
        {
            armypanel.RefreshDetails(activeDistrict.Armee1Token.unit);
        }

    }
    /// <summary>
    /// Same as OpenUnitPanelA for the second army token.
    /// </summary>
    private void OpenUnitPanelB()
    {
        if(activeDistrict.Armee2Token.unit != null)
        {
            armypanel.RefreshDetails(activeDistrict.Armee2Token.unit);
        }
    }

    /// <summary>
    /// Closes the HQ, report and district panels, then refreshes the linked city's map. The camera
    /// is zoomed to orthographic size 8. The province map is scaled to zero in x and y so it no
    /// longer shows.
    /// </summary>
    private void OpenCity()
    {
        HqPanel.SetActive(false);
        RapportPanel.SetActive(false);
        ClosePanel();
        activeDistrict.LinkedCity.RefreshProvinceMap();
        Camera.main.orthographicSize = 8f;
        activeDistrict.province.Map.transform.localScale = new Vector3(0f,0f,1f);
    }

    /// <summary>
    /// Opens the dialogue action keyed "Voyager"; what happens next depends on DialoguesManager.
    /// </summary>
    private void QuickTravel()
    {
        DialoguesManager.manager.OpenNewDialogueAction("Voyager");
    }
    /// <summary>
    /// Closes the panels, then centres the camera on the district at orthographic size 6. The
    /// camera's own z is kept so the view depth does not change.
    /// </summary>
    private void SeeOnMap()
    {
        HqPanel.SetActive(false);
        RapportPanel.SetActive(false);
        ClosePanel();
        Camera.main.orthographicSize = 6f;
        Camera.main.transform.position = new Vector3(activeDistrict.transform.position.x, activeDistrict.transform.position.y, Camera.main.transform.position.z);
    }

    /// <summary>
    /// For each district of the dialogue's active province, activeDistrict and the dialogue's
    /// ActiveDistrict are set to it. The five instantiate methods are then called with true, and
    /// their return values are summed as the district's action count. Both fields are left pointing
    /// at the last district when the loop ends.
    /// </summary>
    public void ShowDistrictsActions()
    {
        if(DialoguesActions.conv.ActiveProvince != null)
        {
            foreach (ProvinceSpots district in DialoguesActions.conv.ActiveProvince.ListeDistricts) 
            {
                activeDistrict = district;
                DialoguesActions.conv.ActiveDistrict = district;
                int nbre = 0;
                nbre += instantiateActionsDefence(true);
                nbre += instantiateActionsSociety(true);
                nbre += instantiateActionsEconomy(true);
                nbre += instantiateActionsForeign(true);
                nbre += instantiateActionsMasses(true);
                // A district badge shows the count only when there is at least one action;
                // otherwise it is hidden.
                if(nbre > 0)
                {
                    district.DisplaynbreActions.SetActive(true);
                    district.nbreActions.text = nbre.ToString();
                }
                else{district.DisplaynbreActions.SetActive(false);}
                
                //pour les unités :
                if(district.Armee1Token.unit != null)
                {
                    armypanel.Activeunit = district.Armee1Token.unit;
                    DialoguesActions.conv.ActiveUnit = district.Armee1Token.unit;
                    nbre = 0;
                    if(district.Armee1Token.unit.faction == GameSetUp.setup.PJ.faction)
                    {
                        nbre += armypanel.InstantiateOrganizationActions(true);
                        nbre += armypanel.InstantiateRecruitAndTrainActions(true);
                        nbre += armypanel.InstantiatePeaceKeepingActions(true);
                    }
                    else
                    {
                        nbre += armypanel.InstantiateGarrisonActions(true);
                    }
                    if(nbre > 0)
                    {
                        // Token badges are doubled in size on each show. Tokens without a unit
                        // keep whatever badge state they had before.
                        district.Armee1Token.DisplaynbreActions.transform.localScale = new Vector3(2f,2f,1f);
                        district.Armee1Token.DisplaynbreActions.SetActive(true);
                        district.Armee1Token.nbreActions.text = nbre.ToString();
                    }
                    else
                    {
                        district.Armee1Token.DisplaynbreActions.SetActive(false);
                    }
                }
                // Same counting as for the first token, on the second army slot; ActiveUnit ends
                // on this unit when both slots are filled.
                if(district.Armee2Token.unit != null)
                {
                    armypanel.Activeunit = district.Armee2Token.unit;
                    DialoguesActions.conv.ActiveUnit = district.Armee2Token.unit;
                    nbre = 0;
                    if(district.Armee2Token.unit.faction == GameSetUp.setup.PJ.faction)
                    {
                        nbre += armypanel.InstantiateOrganizationActions(true);
                        nbre += armypanel.InstantiateRecruitAndTrainActions(true);
                        nbre += armypanel.InstantiatePeaceKeepingActions(true);
                    }
                    else
                    {
                        nbre += armypanel.InstantiateGarrisonActions(true);
                    }
                    if(nbre > 0)
                    {
                        district.Armee2Token.DisplaynbreActions.transform.localScale = new Vector3(2f,2f,1f);
                        district.Armee2Token.DisplaynbreActions.SetActive(true);
                        district.Armee2Token.nbreActions.text = nbre.ToString();
                    }
                    else
                    {
                        district.Armee2Token.DisplaynbreActions.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Diplomacy opens on its default panel. It switches to the owner's faction page only when the
    /// owner exists, is in game, and is neither a false faction nor a foreign power.
    /// </summary>
    public void OpenFactionSCreen()
    {
        diplomacy.Diplomacypanel.SetActive(true);
        diplomacy.SetDefaultPanel();
        if(activeDistrict.owner != null && activeDistrict.owner.inGame && !activeDistrict.owner.falseFaction && !activeDistrict.owner.foreignpower)
        {
            diplomacy.SetFactionPanel(activeDistrict.owner);
        }
    }

    /// <summary>
    /// Hides every badge of the active province, the district's and both tokens', whether or not a
    /// token holds a unit.
    /// </summary>
    public void HideDistrictActions()
    {
        if(DialoguesActions.conv.ActiveProvince != null )
        {
            foreach (ProvinceSpots district in DialoguesActions.conv.ActiveProvince.ListeDistricts) 
            {
                district.DisplaynbreActions.SetActive(false);
                district.Armee1Token.DisplaynbreActions.SetActive(false);
                district.Armee2Token.DisplaynbreActions.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the shared head-on panel with the localized supply title and description.
    /// </summary>
    public void ExplainSupply()
    {
        GameSetUp.setup.HeadOnPanel.SetActive(true);
        GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("DistrictSupplyheadontitle");
        GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("DistrictSupplyheadondescription");
    }
    /// <summary>
    /// Same head-on panel, with the banditry texts.
    /// </summary>
    public void Explainbanditry()
    {
        GameSetUp.setup.HeadOnPanel.SetActive(true);
        GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("DistrictBanditryheadontitle");
        GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("DistrictBanditryheadondescription");
    }

    /// <summary>
    /// Same head-on panel, with the monasteries texts.
    /// </summary>
    public void OpenMonkPanel()
    {
        GameSetUp.setup.HeadOnPanel.SetActive(true);
        GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("MonasteriesHeadonTitle");
        GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("MonasteriesHeadonTexte");
    }

    /// <summary>
    /// The character list always opens. A tax collector whose faction is in game gets its detail
    /// panel. A collector of a faction out of game gets the list's SetPanel view. With no
    /// collector, the panel opens without either call.
    /// </summary>
    private void OpenCharPanel()
    {
        NavigationManager.manager.CharacterListPanel.SetActive(true);
        if(activeDistrict.TaxeCollector != null && activeDistrict.TaxeCollector.faction.inGame)
        {
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(activeDistrict.TaxeCollector);
        }
        else if(activeDistrict.TaxeCollector != null)
        {
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
        }
    }

    /// <summary>
    /// The character list always opens, and it shows the governor's details only when the province
    /// has one.
    /// </summary>
    private void OpenGovernorCharPanel()
    {
        NavigationManager.manager.CharacterListPanel.SetActive(true);

        PnjManager governor = activeDistrict.province.GetGovernor();

        if(governor != null)
        {
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(governor);
        }
    }

    /// <summary>
    /// Shows the tutorial help panel with the quick-actions texts and plays a click.
    /// </summary>
    private void DisplayAidQuickAction()
    {
        TutoTitle.text = I18n.DisplayText("QuickActionsheadontitle");
        TutoDescription.text = I18n.DisplayText("QuickActionsheadondescription");

        PanelAideTuto.SetActive(true);
         SoundManager.manager.MakeClicSound();
    }
    /// <summary>
    /// Deactivates every object in all six quick-action slot lists; HideSlotActions does the same
    /// for a single list.
    /// </summary>
    private void HideAllQuickActions()
    {
        foreach (GameObject action in QuickActionsSlot1) 
        {
            action.SetActive(false);
        }
        foreach (GameObject action in QuickActionsSlot2) 
        {
            action.SetActive(false);
        }
        foreach (GameObject action in QuickActionsSlot3) 
        {
            action.SetActive(false);
        }
        foreach (GameObject action in QuickActionsSlot4) 
        {
            action.SetActive(false);
        }
        foreach (GameObject action in QuickActionsSlot5) 
        {
            action.SetActive(false);
        }
        foreach (GameObject action in QuickActionsSlot6) 
        {
            action.SetActive(false);
        }
    }

    private void HideSlotActions(List<GameObject> listactions)
    {
        foreach (GameObject action in listactions) 
        {
            action.SetActive(false);
        }
    }

    /// <summary>
    /// Each quick button's tooltip text is copied from its full-size action button, so both show
    /// the same text. The full buttons' tooltips must already be set before this runs.
    /// </summary>
    private void UpdateQuickActionsInfobulles()
    {
        WeaponRepareShopQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WeaponRepareShop.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        CampagneAnciennesCoutumesQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = CampagneAnciennesCoutumes.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        PrimarySchoolingQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PrimarySchooling.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        SecundarySchoolingQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = SecundarySchooling.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        GirlsVocationalSchoolsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = GirlsVocationalSchools.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        RoadBuildingQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RoadBuilding.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        DistrictChamberCommerceQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = DistrictChamberCommerce.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        DistrictBankSystemQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = DistrictBankSystem.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        VillageAssemblyQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = VillageAssembly.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        FormationPaysansQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = FormationPaysans.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        AgriculturalExperimentationQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = AgriculturalExperimentation.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        WaterBureauQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WaterBureau.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        FormerMintuanQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = FormerMintuan.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        SmugglingriflesQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = Smugglingrifles.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        ReformePoliceQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ReformePolice.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        IncreasePoliceForcesQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = IncreasePoliceForces.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        WeaponRepareShopQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WeaponRepareShop.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        DevelopperArsenalQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = DevelopperArsenal.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        Arsenal2Quick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = Arsenal2.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        Arsenal3Quick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = Arsenal3.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        ReformeJusticeQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ReformeJustice.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        FormationMagistratsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = FormationMagistrats.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        TelegraphQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = Telegraph.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        AntiSmugglingBrigadeQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = AntiSmugglingBrigade.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        AskForeignReliefQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = AskForeignRelief.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        SendReliefsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = SendReliefs.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        StrikeCommitteeBranchQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = StrikeCommitteeBranch.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        PropagandaToMassesQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PropagandaToMasses.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        PeasantAssociationQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PeasantAssociation.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        ConciliationBoardQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ConciliationBoard.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        ruralSchoolQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ruralSchool.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        CreateDistrictPartyCellQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = CreateDistrictPartyCell.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        CreateDistrictWorkersSchoolQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = CreateDistrictWorkersSchool.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        CreateDistrictUnionsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = CreateDistrictUnions.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        DistrictPicketsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = DistrictPickets.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        SuperviseDistrictQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = SuperviseDistrict.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        RaiseMerchantMilitiaQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RaiseMerchantMilitia.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        SpiritSoldiersLeafletsAndSlogansQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = SpiritSoldiersLeafletsAndSlogans.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        PeasantSelfDefenceCorpsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PeasantSelfDefenceCorps.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        PunishLandlordsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PunishLandlords.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        ProclaimSovietQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ProclaimSoviet.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        //minorités
        WooPrincesQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WooPrinces.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        HanColonistsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = HanColonists.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        WooLamasQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = WooLamas.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        AbolishBegQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = AbolishBeg.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        GolokPlotRebellionQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = GolokPlotRebellion.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        //monastères
        MonasteryDonationQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = MonasteryDonation.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        RevenueInvestigationOfficeQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = RevenueInvestigationOffice.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
        ArbitrateMonasteryConflictsQuick.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = ArbitrateMonasteryConflicts.gameObject.GetComponent<UI_Infobulle>().InfobulleValue;
    }

    /// <summary>
    /// Each quick action follows the same order. It hides the quick button's tooltip and runs the
    /// ActionsManager action for the player on the dialogue's active district, with false as the
    /// last argument. SetUp is then called on that district to refresh it, a click plays, and the
    /// policies panel opens with its details redrawn.
    /// </summary>
    private void DoWeaponRepareShopQuick()
    {
        WeaponRepareShopQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.WeaponRepareShop(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);

        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }
    /// <summary>
    /// Same sequence as DoWeaponRepareShopQuick, for the arsenal action.
    /// </summary>
    private void DoDevelopperArsenalQuick()
    {
        DevelopperArsenalQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.DevelopperArsenal(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }
    /// <summary>
    /// Same sequence, for the second arsenal level.
    /// </summary>
    private void DoArsenal2Quick()
    {
        Arsenal2Quick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.Arsenal2(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }
    /// <summary>
    /// Same sequence, for the third arsenal level.
    /// </summary>
    private void DoArsenal3Quick()
    {
        Arsenal3Quick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.Arsenal3(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Same sequence, for the princes action among the minority actions.
    /// </summary>
    private void DoWooPrincesQuick()
    {
        WooPrincesQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.WooPrinces(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }

    /// <summary>
    /// Same sequence, for the monastery donation action.
    /// </summary>
    private void DoMonasteryDonationQuick()
    {
        MonasteryDonationQuick.gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        ActionsManager.manager.MonasteryDonation(GameSetUp.setup.PJ, DialoguesActions.conv.ActiveDistrict, false);
        SetUp(DialoguesActions.conv.ActiveDistrict);
        SoundManager.manager.MakeClicSound();
        PanelPolicies.SetActive(true);
        ShowDetailedPolicies();
    }
}
