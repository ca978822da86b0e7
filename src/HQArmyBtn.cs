/*
 * Displays one army unit (UniteCombattante) as a row in the HQ panel, with a quick-action button
 * for each action available to it. Start wires every button to a handler once. SetUp copies the
 * unit's state into the images, pips and texts, then calls RefreshQuickActions.
 * RefreshQuickActions shows one set of buttons for mystical rebel factions and another for all
 * other factions, and greys each one out using the matching ActionBtn on hqpanel. Each
 * quick-action handler runs the action through ActionsManager for the player character, then calls
 * SetUp again and refreshes the info panel. RefreshQuickActions writes this unit into the shared
 * DialoguesActions.conv.ActiveUnit, and Update keeps calling SetUp every frame while this row's
 * unit holds that slot.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class HQArmyBtn : MonoBehaviour
{
    /// <summary>
    /// The unit this row shows. It must be assigned before SetUp runs, because SetUp reads its
    /// Controller, faction, spy lists and stats without null checks.
    /// </summary>
    public UniteCombattante unit;
    [Space(10)]
    public Image LogoUnite;
    public Image Qualite;
    public Image Controller;
    public Image Province;
    public Image ProvinceSpot;
    public Image DrapeauProvinceSpot;
    [Space(5)]
    public Image districtStatus;

    /// <summary>
    /// Icons for districtStatus. SetUp picks plague, then noricebowl, then hunger, in that order of
    /// priority.
    /// </summary>
    public Sprite plague, hunger, noricebowl;
    [Space(5)]
    public Sprite green;
    public Sprite diamond;
    public Sprite spade;
    [Space(5)]
    public GameObject DistrictIcon;
    public GameObject iconPaid;
    public GameObject iconNoCoolies;
    public GameObject iconPlague;
	[Space(5)]
	public GameObject moral1;
	public GameObject moral2;
	public GameObject moral3;
	public GameObject moral4;
	public GameObject moral5;
	public GameObject moral6;
	[Space(5)]
	public GameObject Training1;
	public GameObject Training2;
	public GameObject Training3;
	public GameObject Training4;
	public GameObject Training5;
	
    [Space(5)]
    public TextMeshProUGUI txtNbremen;
    public TextMeshProUGUI txtNomUnit;
    public TextMeshProUGUI txtLoytalty;
    public TextMeshProUGUI txtNomProvinceSpot;

    [Space(5)]
    public Button OpenTroopDetails;
    [Space(5)]
    public Button Quickpay;
    public Button QuickpayEveryTurn;
    public Button Quickplunder;

    [Space(2)]
    public Button Quickcoolies;
    public Button Quickrecruit;
    public Button Quicktrain ;
    public Button QuickCattle;

    [Space(2)]
    public Button Quickspy;
    public Button Quickreclaim;

    [Space(5)]
    public Button OpenARmyPanelBtn;
    public Button OpenCharacterPanelBtn;
    public Button OpenMapAnCenterBtn;
    public Button OpenDistrictBtn;

    [Space(10)]
    public Button QuickSpiritTrain;
    public Button QuickSpiritRecruit;
    public Button QuickOustMagistrates;
    public Button QuickMagicalRituals;
    public Button QuickHeavenlyKingdom;
    public Button QuickHireBoxingMaster;

    [Space(10)]
    public GiantArmyBtnInfoPanel infopanelmanager;
    /// <summary>
    /// Supplies the ActionBtn components used to test whether each quick action is available, and
    /// the panels that the navigation buttons open.
    /// </summary>
    public HQpanel hqpanel;

    void Start()
    {
        OpenARmyPanelBtn.onClick.AddListener(OpenArmyDetails);
        OpenCharacterPanelBtn.onClick.AddListener(OpenPersoDetails);
        OpenMapAnCenterBtn.onClick.AddListener(OpenMap);
        OpenDistrictBtn.onClick.AddListener(OpenDistrict);

        QuickCattle.onClick.AddListener(DoQuickCattle);
        Quickcoolies.onClick.AddListener(DoQuickCoolies);
        Quickrecruit.onClick.AddListener(DoQuickRecrut);
        Quicktrain.onClick.AddListener(DoQuickTrain);
        Quickpay.onClick.AddListener(DoQuickPay);
        QuickpayEveryTurn.onClick.AddListener(DoQuickPayEachTurn);
        Quickspy.onClick.AddListener(DoQuickSpy);
        Quickreclaim.onClick.AddListener(DoQuickReclaim);
        Quickplunder.onClick.AddListener(DoQuickPlunder);

        QuickSpiritTrain.onClick.AddListener(DoQuickSpiritTrain);
        QuickSpiritRecruit.onClick.AddListener(DoQuickSpiritRecruit);
        QuickOustMagistrates.onClick.AddListener(DoQuickOustMagistrates);
        QuickMagicalRituals.onClick.AddListener(DoQuickMagicalRituals);
        QuickHeavenlyKingdom.onClick.AddListener(DoQuickHeavenlyKingdom);
        QuickHireBoxingMaster.onClick.AddListener(DoQuickHireBoxingMaster);

    }

    /// <summary>
    /// Rebuilds the whole row from the unit's current state. It runs after every quick action and,
    /// through Update, every frame while this unit is the active one.
    /// </summary>
    public void SetUp()
    {
        LogoUnite.sprite = unit.logounite;
        txtNbremen.text = unit.manpower.ToString() ;
        txtNomUnit.text = unit.GetDisplayedName(); 

        Controller.sprite = unit.Controller.miniPortrait;

		// The province icon is shown only for a playable province. Otherwise the Province image
		// object is deactivated.
		if (unit.province != null && unit.province.playable)
		{
			Province.sprite = unit.province.provinceIcon;
		}
		else
		{
			Province.gameObject.SetActive(false);
		}
		

		// District details need a spot whose province exists and is playable. The flag comes from
		// the spot's owner, so owner must be set.
		if (unit.provinceSpots != null && unit.provinceSpots.province != null && unit.provinceSpots.province.playable)
        {
            ProvinceSpot.sprite = unit.provinceSpots.gameObject.GetComponent<SpriteRenderer>().sprite;
            DrapeauProvinceSpot.sprite = unit.provinceSpots.owner.Drapeau;
            txtNomProvinceSpot.text = I18n.DisplayText(unit.provinceSpots.nom, true);
            districtStatus.gameObject.SetActive(true);

            // Only one status icon is shown, chosen by priority. Plague beats lack of supply, and
            // lack of supply beats drought. If none applies, the status image is hidden.
            if (unit.provinceSpots.plague)
            {
                districtStatus.sprite = plague;
            }
            else if (!unit.provinceSpots.SpotCanSupplyCurrentTroops())
            {
                districtStatus.sprite = noricebowl;
            }
            else if (unit.provinceSpots.drough)
            {
                districtStatus.sprite = hunger;
            }
            else
            {
                districtStatus.gameObject.SetActive(false);
            }
        }
        else
        {
            // Without a playable district, the whole district group is hidden rather than left
            // showing stale values.
            DistrictIcon.SetActive(false);
        }

        // Qualité
        if (unit.qualite == 0)
        {
            Qualite.sprite =  green;
        }
        else if (unit.qualite == 1)
        {
            Qualite.sprite = diamond;
        }
        else if (unit.qualite == 2)
        {
            Qualite.sprite = spade;
        }

		// Moral
		if (unit.moral >= 6)
		{
			moral6.SetActive(true);
		}
		else
		{
			moral6.SetActive(false);
		}
		if (unit.moral >= 5)
		{
			moral5.SetActive(true);
		}
		else
		{
			moral5.SetActive(false);
		}
		if (unit.moral >= 4)
		{
			moral4.SetActive(true);
		}
		else
		{
			moral4.SetActive(false);
		}
		if (unit.moral >= 3)
		{
			moral3.SetActive(true);
		}
		else
		{
			moral3.SetActive(false);
		}
		if (unit.moral >= 2)
		{
			moral2.SetActive(true);
		}
		else
		{
			moral2.SetActive(false);
		}
		if (unit.moral >= 1)
		{
			moral1.SetActive(true);
		}
		else
		{
			moral1.SetActive(false);
		}

        // Training
		if (unit.entrainement >= 5)
		{
			Training5.SetActive(true);
		}
		else
		{
			Training5.SetActive(false);
		}
		if (unit.entrainement >= 4)
		{
			Training4.SetActive(true);
		}
		else
		{
			Training4.SetActive(false);
		}
		if (unit.entrainement >= 3)
		{
			Training3.SetActive(true);
		}
		else
		{
			Training3.SetActive(false);
		}
		if (unit.entrainement >= 2)
		{
			Training2.SetActive(true);
		}
		else
		{
			Training2.SetActive(false);
		}
		if (unit.entrainement >= 1)
		{
			Training1.SetActive(true);
		}
		else
		{
			Training1.SetActive(false);
		}
        
        // Actions possibles
        if (unit.Paid)
        {
            iconPaid.SetActive(true);
        } 
        else
        {
            iconPaid.SetActive(false);
        }

        // This flags soldier units that have more men than coolies. With 500 manpower and 300
        // coolies the icon shows; with 300 and 300 it does not.
        if (unit.manpower > unit.coolies && unit.Soldats)
        {
            iconNoCoolies.SetActive(true);
        }
        else
        {
            iconNoCoolies.SetActive(false);
        }
        
        // Button visibility depends on the stats just displayed, so it is refreshed in the same
        // pass.
        RefreshQuickActions();

        

        //Loyalty

        if (!unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !unit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction))
        {
            txtLoytalty.text = I18n.DisplayText("loyalty", true) + ": ?";
        }
        else
        {
            txtLoytalty.text = I18n.DisplayText("loyalty", true) + ": " + unit.loyaute.ToString() + "%";
        }
		
    }
    /// <summary>
    /// Every quick button is hidden first, so that only the branch chosen below decides which ones
    /// appear. This prevents buttons from a previous state or from the other faction's set staying
    /// visible.
    /// </summary>
    public void RefreshQuickActions()
    {
        Quickpay.gameObject.SetActive(false);
        QuickpayEveryTurn.gameObject.SetActive(false);
        Quickplunder.gameObject.SetActive(false);
        QuickCattle.gameObject.SetActive(false);
        Quickcoolies.gameObject.SetActive(false);
        Quickrecruit.gameObject.SetActive(false);
        Quicktrain.gameObject.SetActive(false);
        Quickspy.gameObject.SetActive(false);
        Quickreclaim.gameObject.SetActive(false);

        QuickSpiritTrain.gameObject.SetActive(false);
        QuickSpiritRecruit.gameObject.SetActive(false);
        QuickOustMagistrates.gameObject.SetActive(false);
        QuickMagicalRituals.gameObject.SetActive(false);
        QuickHeavenlyKingdom.gameObject.SetActive(false);
        QuickHireBoxingMaster.gameObject.SetActive(false);

        // This sets the shared active unit before the availability checks below run. It also means
        // any SetUp call makes this row the one that Update keeps refreshing.
        DialoguesActions.conv.ActiveUnit = unit;

        if (unit.faction.mysticalRebelsFaction)
        {
            SetACtiveBtnsMysticalFaction();
        }
        else
        {
            SetActiveBtnsDefaultFaction();
        }


}
    /// <summary>
    /// Visibility is decided first, from unit type and district flags. Interactability is decided
    /// afterwards from hqpanel's ActionBtn checks, so a button can be visible but disabled.
    /// </summary>
    void SetActiveBtnsDefaultFaction()
    {
        if (unit.Soldats)
        {
            Quickcoolies.gameObject.SetActive(true);
            Quickrecruit.gameObject.SetActive(true);
            // Units at qualite 2 or above do not get the train button.
            if (unit.qualite < 2)
            {
                Quicktrain.gameObject.SetActive(true);
            }
        }
        if (unit.provinceSpots != null)
        {
            Quickplunder.gameObject.SetActive(true);
            // District flags override the soldier block above because they run after it. A Steppe
            // hides coolies and recruit but offers cattle, an Oasis town adds cattle, and a
            // Khanate hides recruit.
            if (unit.provinceSpots.Steppe)
            {
                Quickcoolies.gameObject.SetActive(false);
                Quickrecruit.gameObject.SetActive(false);
                QuickCattle.gameObject.SetActive(true);
            }
            if (unit.provinceSpots.OasisTown)
            {
                QuickCattle.gameObject.SetActive(true);
            }
            if (unit.provinceSpots.Khanate)
            {
                Quickrecruit.gameObject.SetActive(false);
            }
        }

        // Reclaim needs a district whose owner is not allied with the unit's faction and where
        // TestIfEnemyUnit returns false for this unit. The owner is dereferenced, so a district
        // without an owner would throw here.
        if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit))
        {
            Quickreclaim.gameObject.SetActive(true);
        }

        // Pay buttons are offered only to soldier or bandit units that are not paid yet.
        if (unit.Soldats || unit.Bandits)
        {
            if (unit.Paid == false)
            {
                Quickpay.gameObject.SetActive(true);
                QuickpayEveryTurn.gameObject.SetActive(true);
            }
        }
        // Spying is offered only while the player's faction has neither spied on the unit nor
        // placed an agent in it, which is the same test that hides the loyalty value.
        if (!unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) && !unit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction))
        {
            Quickspy.gameObject.SetActive(true);
        }

        // Each quick button mirrors testInteractable(null, true) on the matching hqpanel action.
        // The unit is not passed in, so the check runs on hqpanel's own state.
        if (hqpanel.Training.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quicktrain.interactable = false;
        } else
        {
            Quicktrain.interactable = true;
        }
        if (hqpanel.RecruterSoldats.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quickrecruit.interactable = false;
        }
        else
        {
            Quickrecruit.interactable = true;
        }
        if (hqpanel.RecruterCoolies.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quickcoolies.interactable = false;
        }
        else
        {
            Quickcoolies.interactable = true;
        }
        if (hqpanel.ReclaimDistrict.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quickreclaim.interactable = false;
        }
        else
        {
            Quickreclaim.interactable = true;
        }
        if (hqpanel.Plunder.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quickplunder.interactable = false;
        }
        else
        {
            Quickplunder.interactable = true;
        }
        // This writes this unit's pay cost into the shared PayTroops button before testing it, so
        // affordability is judged for this unit. The value stays on hqpanel's button afterwards.
        // Both pay buttons share the result.
        hqpanel.PayTroops.GetComponent<ActionBtn>().coutArgent = unit.calculatePay();
        if (hqpanel.PayTroops.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quickpay.interactable = false;
            QuickpayEveryTurn.interactable = false;
        }
        else
        {
            Quickpay.interactable = true;
            QuickpayEveryTurn.interactable = true;
        }
        
        if (hqpanel.SpyArmy.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            Quickspy.interactable = false;
        }
        else
        {
            Quickspy.interactable = true;
        }

    }
    /// <summary>
    /// Mystical factions use their own action set. Units with a boxing master get spirit recruit,
    /// rituals and heavenly kingdom, plus spirit training below qualite 2. Peasant units without
    /// one get only the hire option.
    /// </summary>
    void SetACtiveBtnsMysticalFaction()
    {
        if (unit.BoxingMaster)
        {
            if (unit.qualite < 2)
            {
                QuickSpiritTrain.gameObject.SetActive(true);
            }
            QuickSpiritRecruit.gameObject.SetActive(true);
            QuickMagicalRituals.gameObject.SetActive(true);
            QuickHeavenlyKingdom.gameObject.SetActive(true);
        }
        else
        {
            if (!unit.BoxingMaster && unit.Peasants)
            {
                QuickHireBoxingMaster.gameObject.SetActive(true);
            }
        }
        // Ousting magistrates uses the same district condition as reclaim in the default set.
        if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit))
        {
            QuickOustMagistrates.gameObject.SetActive(true);
        }

        // As in the default set, interactability comes from the matching hqpanel ActionBtn checked
        // with (null, true).
        if (hqpanel.SpiritTrain.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            QuickSpiritTrain.interactable = false;
        }
        else
        {
            QuickSpiritTrain.interactable = true;
        }
        if (hqpanel.SpiritRecruit.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            QuickSpiritRecruit.interactable = false;
        }
        else
        {
            QuickSpiritRecruit.interactable = true;
        }
        if (hqpanel.OustMagistrates.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            QuickOustMagistrates.interactable = false;
        }
        else
        {
            QuickOustMagistrates.interactable = true;
        }
        if (hqpanel.MagicalRituals.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            QuickMagicalRituals.interactable = false;
        }
        else
        {
            QuickMagicalRituals.interactable = true;
        }
        if (hqpanel.HeavenlyKingdom.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            QuickHeavenlyKingdom.interactable = false;
        }
        else
        {
            QuickHeavenlyKingdom.interactable = true;
        }
        if (hqpanel.HireBoxingMaster.GetComponent<ActionBtn>().testInteractable(null, true) == false)
        {
            QuickHireBoxingMaster.interactable = false;
        }
        else
        {
            QuickHireBoxingMaster.interactable = true;
        }

    }
    /// <summary>
    /// This sets the shared active unit before the army panel loads details for this unit.
    /// </summary>
    void OpenArmyDetails()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        hqpanel.armypanel.RefreshDetails(unit);
    }
    /// <summary>
    /// There are three cases. An available controller opens the character pool with that character
    /// selected. A controller out of play (HorsJeu) opens the pool without a selection. Otherwise
    /// the controller becomes the current character and the character screen opens.
    /// </summary>
    void OpenPersoDetails()
    {
        if (unit.Controller.Available == true)
        {
            hqpanel.switchhub.OpenCharacterPool();
            hqpanel.poolmanager.selectedpj = unit.Controller;
            hqpanel.poolmanager.SetCharacterRightPanel();
        }
        else
        {
            if (unit.Controller.HorsJeu == true)
            {
                hqpanel.switchhub.OpenCharacterPool();
            }
            else
            {
                hqpanel.switchhub.SetNewPJ(unit.Controller);
                hqpanel.switchhub.RefreshList();
                hqpanel.character.SetPanelJoueur();
                hqpanel.characterscreen.SetActive(true);
                Debug.Log("YO!");
            }
        }   

    }
    /// <summary>
    /// Units without a province do nothing. Otherwise the HQ panel closes, the province map
    /// refreshes, and the main camera zooms to orthographic size 6. If the unit is in a district,
    /// the camera centres on it and keeps its own z.
    /// </summary>
    void OpenMap()
    {
        if (unit.province == null) return;
        hqpanel.ClosePanel();
        unit.province.RefreshProvinceMap();

        Camera.main.orthographicSize = 6;

        if(unit.provinceSpots != null)
        {
            Camera.main.transform.position = new Vector3(unit.provinceSpots.transform.position.x, unit.provinceSpots.transform.position.y, Camera.main.transform.position.z);
        }

    }
    /// <summary>
    /// This dereferences provinceSpots without a check, so the unit must be in a district.
    /// activeDistrict is assigned before the manager's SetUp runs for that district.
    /// </summary>
    void OpenDistrict()
    {
        unit.provinceSpots.manager.activeDistrict = unit.provinceSpots;
        unit.provinceSpots.manager.SetUp(unit.provinceSpots);
        unit.provinceSpots.PanelDistrict.SetActive(true);

    }

   

    #region Quick action functions

    /// <summary>
    /// This is the only quick action that passes a fourth argument (true) to its ActionsManager
    /// call. Like DoQuickPay, it does not set ActiveUnit first, though the SetUp call afterwards
    /// still does.
    /// </summary>
    void DoQuickCattle()
    {
        SoundManager.manager.MakeLambSound();
        ActionsManager.manager.SeizeLivestock(GameSetUp.setup.PJ, unit, false, true);
        SetUp();
        infopanelmanager.RefreshPanel();
        

    }
    /// <summary>
    /// All quick handlers follow the same order. They play a sound, act as GameSetUp.setup.PJ on
    /// this unit, then call SetUp and RefreshPanel so that the icons and button availability
    /// reflect the result.
    /// </summary>
    void DoQuickCoolies()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.RecruitCoolies(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickRecrut()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.LeverTroupes(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickTrain()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.TrainTroops(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    /// <summary>
    /// This pays once without setting ActiveUnit beforehand, unlike the other pay handler.
    /// </summary>
    void DoQuickPay()
    {
        SoundManager.manager.MakePaySound();        
        ActionsManager.manager.PayTroops(GameSetUp.setup.PJ, unit, false);        
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    /// <summary>
    /// This pays now and also makes the player character the unit's Tresorier.
    /// </summary>
    void DoQuickPayEachTurn()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakePaySound();
        ActionsManager.manager.PayTroops(GameSetUp.setup.PJ, unit, false); 
        unit.Tresorier = GameSetUp.setup.PJ;
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickSpy()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.SpyArmy(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickReclaim()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.ReclaimDistrict(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickPlunder()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.Plunder(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }

    void DoQuickSpiritTrain()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.TrainSpiritAndBody(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickSpiritRecruit()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.RecruitNewSpiritWarriors(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickOustMagistrates()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.ReplaceEvilMagistrates(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickMagicalRituals()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.MagicalBattleRituals(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickHeavenlyKingdom()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.HeavenlyKingdom(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    void DoQuickHireBoxingMaster()
    {
        DialoguesActions.conv.ActiveUnit = unit;
        SoundManager.manager.MakeClicSound();
        ActionsManager.manager.HiringBoxingMaster(GameSetUp.setup.PJ, unit, false);
        SetUp();
        infopanelmanager.RefreshPanel();
    }
    #endregion




    /// <summary>
    /// The check runs every frame. The row re-reads the unit continuously only while it is the
    /// active unit, and that role moves to whichever row last ran RefreshQuickActions.
    /// </summary>
    void Update()
	{
		if (DialoguesActions.conv.ActiveUnit == unit)
		{
			SetUp();
		}
	}
}
