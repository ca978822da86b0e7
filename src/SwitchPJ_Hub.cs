/*
 * Runs the roster bar of playable characters and the switch between them. RefreshList rebuilds the
 * roster from the list manager, keeping live, in-play characters of the current subfaction. It
 * picks a fallback PJ when the current one no longer fits, then spawns SwitchPJ icons. SetNewPJ
 * makes a character the global PJ, updates the shared icons, the influence views and the flag,
 * then calls RefreshPanels so every open panel is rebuilt for that character. It also opens the
 * character pool and the resource exchange, and can drop one character when the roster is full.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;

public class SwitchPJ_Hub : MonoBehaviour
{
    public Image logoBonhomme;
    public SpriteRenderer logoShowActionShanghai;
    public SpriteRenderer logoShowActionCanton;
    public SpriteRenderer logoShowActionHongKong;
    public ShowInfluenceShanghai showInfluenceShanghai;
    public ShowInfluenceShanghai showInfluenceCanton;
    public ShowInfluenceShanghai showInfluenceHongKong;

    [Space(10)]
    public List<SwitchPJ> listepj = new List<SwitchPJ>();
    [Space(10)]
    public GameObject barrePersonages;
    public GameObject PrefabBtn;
    /// <summary>
    /// Local position where the next icon is placed; RefreshList resets it to (-31.8, 3.6) and each
    /// spawned icon adds 10 to posX.
    /// </summary>
    public float posX = 0;
    public float posY = 0;

    [Space(10)]
    public GameObject Arrows;
    public Button ArrowLeft;
    public Button ArrowRight;
    /// <summary>
    /// Index in listePersos of the first icon shown in the bar, moved by the arrow buttons.
    /// </summary>
    public int ShowIndex = 0;

    [Space(10)]
    public ListManager listmanager;
    /// <summary>
    /// The filtered roster built by RefreshList, which the spawning, scrolling and counting methods
    /// all read.
    /// </summary>
    public List<PnjManager> listePersos = new List<PnjManager>();

    [Header("Refresh Opened Panels")]
    [Space(10)]
    public GameObject PanelArmees;
    public ArmyPanel armypanel;
    public GameObject PanelDetailArmees;
    public GameObject PanelAssociations;
    public ProvinceDistrictManager PanelDistricts;
    public PanelAssociationManager panelassocmanager;
    public GameObject PanelProvinces;
    public ProvincePanelManager provincePanel;
    public characterPanel charactersheet;
    public GameObject panelFactionDiplomacy;
    public DiplomacyManager Diplomacy;
    public GameObject CantonGovernment;
    public GameObject CantonGovernment1920;
    public GameObject PekinGovernment1920;
    public GameObject panelCharacterPool;
    public GameObject panelRessouresExchange;
    public ExchangePanel RessouresExchange;
    public GameObject panelCharacterPoolRightDetails;
    public CharacterPoolManager characterpool;
    public PanelListesOrgas panellistorgas;
    public GameObject PanelAutresPersonnages;

    [Space(10)]
    public MarquePageTooltip dialoguetooltip;

    [Space(10)]
    public GameObject Flag;
    public Image ImageFlag;

    [Space(10)]
    public Button CharacterPoolBtn;
    public GameObject CharacterPool;
    public CharacterPoolManager poolmanager;

    [Space(10)]
    public Button ExchangeResourcesBtn;
    public GameObject PanelExchange;
    public ExchangePanel exchange;

    /// <summary>
    /// Makes the resources head-on tip appear at most once for the life of this hub.
    /// </summary>
    public bool headontooltipshown;

    void Start()
    {
        CharacterPoolBtn.onClick.AddListener(OpenCharacterPool);
        ArrowLeft.onClick.AddListener(DefileLeft);
        ArrowRight.onClick.AddListener(DefileRight);
        ExchangeResourcesBtn.onClick.AddListener(OpenExchangePanel);
    }
    /// <summary>
    /// Writes the new character into the shared setup first, since the icon and text updates and
    /// RefreshPanels all read GameSetUp.setup.PJ.
    /// </summary>
    public void SetNewPJ(PnjManager perso)
    {

        GameSetUp.setup.PJ = perso;
        logoBonhomme.sprite = perso.icone;
        logoShowActionShanghai.sprite = perso.icone;
        logoShowActionCanton.sprite = perso.icone;
        logoShowActionHongKong.sprite = perso.icone;
        GameSetUp.setup.PersonnageDialogue.sprite = GameSetUp.setup.PJ.portraitdialogue;
        GameSetUp.setup.zoneTexteNomPersonnage.text = I18n.DisplayText(GameSetUp.setup.PJ.nom, true);

        // Each influence view is deselected and redrawn so it no longer shows the previous
        // character's state.
        showInfluenceShanghai.isSelected = false;
        showInfluenceShanghai.DoTheMagic();
        showInfluenceCanton.isSelected = false;
        showInfluenceCanton.DoTheMagic();
        showInfluenceHongKong.isSelected = false;
        showInfluenceHongKong.DoTheMagic();

        // With no flag sprite the flag object is hidden; otherwise only the sprite is changed.
        if (GameSetUp.setup.PJ.faction.Drapeau == null)
        {
            Flag.SetActive(false);
        }else{
            ImageFlag.sprite = GameSetUp.setup.PJ.faction.Drapeau;
        }

        RefreshPanels();
    }

    public List<SwitchPJ> SortListPersos()
    {
        List<SwitchPJ> listpj = new List<SwitchPJ>();

        return listpj;
    }

    /// <summary>
    /// Old icons are destroyed before the roster is rebuilt, so the bar never mixes the old and new
    /// sets.
    /// </summary>
    public void RefreshList()
    {
        CleanBtns();
        listePersos = new List<PnjManager>();

        foreach (PnjManager p in listmanager.GetListPersos())
        {
            // A character stays in the roster only with a subfaction equal to the current one, not
            // out of play and not dead.
            if (p.subfaction != null && p.subfaction == GameSetUp.setup.subFaction && p.HorsJeu == false && p.isDead==false)
            {
                listePersos.Add(p);
            }
        }

        posX = -31.8f;
        posY = 3.6f;

        // The arrows appear once the roster has more than 7 characters.
        if (listePersos.Count > 7){
            Arrows.SetActive(true);
        }else{
            Arrows.SetActive(false);
        }

        // A current PJ who has died, left play or changed subfaction is replaced by the first
        // roster entry. With no PJ at all, the first entry becomes PJ. An empty roster leaves the
        // PJ unchanged.
        if (GameSetUp.setup.PJ != null){
            if (GameSetUp.setup.PJ.isDead == true || GameSetUp.setup.PJ.HorsJeu == true || GameSetUp.setup.PJ.subfaction != GameSetUp.setup.subFaction){
                if (listePersos.Count > 0)
                {
                    SetNewPJ(listePersos[0]);
                }
            }
        }else {
            if (listePersos.Count > 0 && GameSetUp.setup.PJ == null)
            {
                GameSetUp.setup.PJ = listePersos[0];
                SetNewPJ(listePersos[0]);
            }
        }

        InstantiateCharacterIcons();

        // With an empty roster and no previous PJ there is no character to show.
        if (GameSetUp.setup.PJ == null)
        {
            return;
        }
        dialoguetooltip.SetInterlocuteurTooltip(GameSetUp.setup.PJ.nom, GameSetUp.setup.PJ.biographie);

        if (GameSetUp.setup.PJ.faction != null && GameSetUp.setup.PJ.faction.Drapeau == null)
        {
            Flag.SetActive(false);
        }else{
            ImageFlag.sprite = GameSetUp.setup.PJ.faction.Drapeau;
        }
    }

    /// <summary>
    /// Rebuilds only the panels that are open, so a change of PJ shows at once without opening
    /// anything new.
    /// </summary>
    public void RefreshPanels()
    {
        // Town units get the uprising detail view, other units the normal detail refresh.
        if (PanelDetailArmees.activeInHierarchy && armypanel.Activeunit != null){
            if (armypanel.Activeunit.province.isTown == true){
                armypanel.SetUprisingUnitDetailPanel(armypanel.Activeunit);
            }else{
                armypanel.RefreshDetails(armypanel.Activeunit);
            }
        }
        if (PanelArmees.activeInHierarchy){
            armypanel.SetArmyPanel();
        }
        if (PanelAssociations.activeInHierarchy){
            panelassocmanager.SetUp();
        }
        if (PanelProvinces.activeInHierarchy && provincePanel.activeProvince != null){
            provincePanel.SetUp(provincePanel.activeProvince);
        }
        if (PanelAutresPersonnages.activeInHierarchy)
        {
            AutresPersosPanel.panel.SetPanel();
            AutresPersosPanel.panel.SetPNJDetailsPanel(GameSetUp.setup.PJ);
            AutresPersosPanel.panel.InstantiateActions(GameSetUp.setup.PJ);
        }
        if (charactersheet.gameObject.activeInHierarchy)
        {
            charactersheet.SetPanelJoueur();
        }
        if (panellistorgas.gameObject.activeInHierarchy)
        {
            panellistorgas.SetPanel();
        }
        // Rebuilds the district's action list for the tab stored in CurrentActionType; any other
        // value only sets up the district.
        if (PanelDistricts.gameObject.activeInHierarchy)
        {
            PanelDistricts.SetUp(DialoguesActions.conv.ActiveDistrict);
            if (PanelDistricts.CurrentActionType == "Defence"){
               PanelDistricts.instantiateActionsDefence(false);
            }else if(PanelDistricts.CurrentActionType == "Society"){
               PanelDistricts.instantiateActionsSociety(false);
            }else if (PanelDistricts.CurrentActionType == "Economy"){
               PanelDistricts.instantiateActionsEconomy(false);
            }else if (PanelDistricts.CurrentActionType == "Infrastructure"){
               PanelDistricts.instantiateActionsForeign(false);
            }
        }
         if (panelFactionDiplomacy.activeInHierarchy)
        {
            Diplomacy.SetFactionPanel(DialoguesActions.conv.ActiveFaction);
        }
          // Each government panel sets up every post again, then redraws its charts and balance.
          if (CantonGovernment.activeInHierarchy)
        {
			foreach (GovPostManagement post in Diplomacy.CantonGvt.GovernmentPositions)
			{
				post.SetUp();
			}
			Diplomacy.CantonGvt.RefreshCamembos();
			Diplomacy.CantonManager.UpdateBalance();
		}
          if (CantonGovernment1920.activeInHierarchy)
        {
			foreach (GovPostManagement post in Diplomacy.CantonGvt1920.GovernmentPositions)
			{
				post.SetUp();
			}
			Diplomacy.CantonGvt1920.RefreshCamembos();
			Diplomacy.CantonManager1920.UpdateBalance();
		}
          if (PekinGovernment1920.activeInHierarchy)
        {
			foreach (GovPostManagement post in Diplomacy.PekinGvt.GovernmentPositions)
			{
				post.SetUp();
			}
			Diplomacy.PekinGvt.RefreshCamembos();
			Diplomacy.PekinManager.UpdateBalance();
		}
         // If the selected pool character belongs to another faction than the new PJ, the whole
         // pool is rebuilt; otherwise only the right detail panel is refreshed. The detail check
         // comes first, so it wins over the plain pool panel.
         if (panelCharacterPoolRightDetails.activeInHierarchy && characterpool.selectedpj.faction != GameSetUp.setup.PJ.faction)
        {
            characterpool.SetCharacterPool();
        }else if (panelCharacterPoolRightDetails.activeInHierarchy)
        {
            characterpool.SetCharacterRightPanel();
        }else if (panelCharacterPool.activeInHierarchy){
            characterpool.SetCharacterPool();
        } 
        if (panelRessouresExchange.activeInHierarchy)
        {
            RessouresExchange.RefreshPanel();
        }
    }

    /// <summary>
    /// With ShowIndex 0 and 10 characters, icons are made for indices 0 to 7. After the eighth,
    /// Index reaches 8, which is above ShowIndex + 7, and the loop stops, placing eight icons at x
    /// -31.8, -21.8, and so on in steps of 10. Entries before ShowIndex are skipped but still
    /// counted.
    /// </summary>
    private void InstantiateCharacterIcons()
    {
        int Index = 0;
        foreach (PnjManager pj in listePersos)
        {
            if (Index >= ShowIndex){
                GameObject btn =Instantiate(PrefabBtn, new Vector3(0, 0, 0), Quaternion.identity);
                btn.transform.SetParent(barrePersonages.transform);
                btn.GetComponent<RectTransform>().localPosition = new Vector3(posX,posY,0);
                btn.GetComponent<RectTransform>().localScale = new Vector3(0.005f,0.005f,1);
                btn.GetComponent<SwitchPJ>().switchHub = this;
                btn.GetComponent<SwitchPJ>().SetUp(pj);
                // Only the current PJ's icon is highlighted; all the others are set to the resting
                // look.
                if (pj == GameSetUp.setup.PJ){
                    btn.GetComponent<SwitchPJ>().ActivateLook();
                }else{
                    btn.GetComponent<SwitchPJ>().DesactivateLook();
                }
                posX += 10;
            }
            Index++;
            if (Index > ShowIndex + 7){
                break;
            }
        }
    }

    private void CleanBtns()
    {
        foreach (GameObject btn in GameObject.FindGameObjectsWithTag("SwitchPJbtn"))
        {
            Destroy(btn);
        }
    }

    /// <summary>
    /// Moves the window one step right and clamps it to the roster: with 10 characters an index of
    /// 11 becomes 9, and a negative index becomes 0.
    /// </summary>
    private void DefileRight()
    {
        ShowIndex += 1;
        if (ShowIndex > listePersos.Count ){
            ShowIndex = listePersos.Count-1;
        }
        if (ShowIndex < 0){
            ShowIndex = 0;
        }
        InstantiateCharacterIcons();
    }
    private void DefileLeft()
    {
        ShowIndex -= 1;
        if (ShowIndex > listePersos.Count ){
            ShowIndex = listePersos.Count-1;
        }
        if (ShowIndex < 0){
            ShowIndex = 0;
        }
        InstantiateCharacterIcons();
    }

    /// <summary>
    /// The exchange panel and the character sheet are closed first, and the pool list is reset to
    /// its first page before it is built.
    /// </summary>
    public void OpenCharacterPool()
    {
        exchange.Close();
        charactersheet.gameObject.SetActive(false);
        CharacterPool.SetActive(true);
        poolmanager.IndexCharList = 0;
        poolmanager.SetCharacterPool();
    }

    /// <summary>
    /// Toggles the exchange panel. On opening, the head-on tip is shown only if tips are on, it has
    /// not been shown by this hub yet, and no head-on panel is already up.
    /// </summary>
    public void OpenExchangePanel()
    {
        SoundManager.manager.MakeClicSound();

        if (PanelExchange.activeInHierarchy)
        {
            exchange.Close();
        }else{
            PanelExchange.SetActive(true);
            exchange.RefreshPanel();

            if (GameSetUp.setup.headOnTips == true && headontooltipshown == false && GameSetUp.setup.HeadOnPanel.activeInHierarchy ==false){
                headontooltipshown = true;
                GameSetUp.setup.HeadOnPanel.SetActive(true);
                GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("Ressourcesheadontitle", true);
                GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("Ressourcesheadondescription", true);
            }   
        }
    }

    /// <summary>
    /// Works on a fresh roster. When it holds 7 or more characters, a candidate may not be newperso
    /// and must share its faction with at least one other roster member. The candidate with the
    /// lowest leadership score is put out of play and made available, and the next refresh drops
    /// them. Example: with factions A×5, B×1 and C×1, only the A members qualify. If scores tie,
    /// OrderBy keeps roster order.
    /// </summary>
    public void ReplaceOneCharacterIfRosterFull(PnjManager newperso = null)
    {
        RefreshList();
        if (listePersos.Count >= 7)
        {
            List<PnjManager> listCandidates = new List<PnjManager>();

            foreach (PnjManager candidate in listePersos)
            {
                if (candidate != newperso && CountSelectedCharactersFromFaction(candidate.faction) > 1)
                {
                    listCandidates.Add(candidate);
                }
            }

            listCandidates = listCandidates.OrderBy(c => c.CalculateLeadershipScore()).ToList();

            if (listCandidates.Count > 0)
            {
                PnjManager swapcandidate = listCandidates[0];
                swapcandidate.HorsJeu = true; 
                swapcandidate.Available = true; 
                RefreshList();
            }
        }
    }

    /// <summary>
    /// Counts roster characters of one faction; ReplaceOneCharacterIfRosterFull uses it so a
    /// faction's last member is never removed.
    /// </summary>
    public int CountSelectedCharactersFromFaction(FactionManager faction)
    {
        int count = 0;

        foreach (PnjManager pj in listePersos)
        {
            if (pj.faction == faction)
            {
                count++;
            }
        }
        return count;
    }

    public int CountSelectedCharactersFromSubFaction(string subfaction)
    {
        int count = 0;

        foreach (PnjManager pj in listePersos)
        {
            if (pj.subfaction == subfaction)
            {
                count++;
            }
        }
        return count;
    }
    void Update()
    {
        
    }
}
