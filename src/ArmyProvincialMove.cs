/*
 * Handles one clickable move arrow on a province map. A click (left or right, depending on the
 * "RightClickToMove" preference) runs the selected unit's move through a chain of blocking checks.
 * The first check that fails shows an explanation panel; if every check passes, the player spends
 * one energy and the move is carried out. When the start and destination spots are the same, the
 * move becomes a district attack. Otherwise a moving-token prefab is spawned and given the start,
 * destination and unit, while the unit's spot and province change at once. testSupply is called
 * from outside to toggle a poor-supply marker for the bound unit.
 */
using TMPro;
using UnityEngine;


public class ArmyProvincialMove : MonoBehaviour
{
	public UniteCombattante unit;
	public ProvinceSpots StartingSpot;
	public ProvinceSpots destinationSpot;
	public MirrorProvinceSpot mirrorDestinationSpot;
	public Vector3 PositionOnMap;
	public GameObject label;
	public string textelabel; 
	public TextMeshPro TexteInfo; 

	CursorMode cursorMode = CursorMode.Auto;
	public Texture2D cursorClickable;
	public GameObject prefabMovingUnit;

	[Space(10)]
	public GameObject poorSupply;
	[Space(10)]
	public bool attackSameLocation;

	[Space(10)]
	public JumpBoard jumpboard;

	// Use this for initialization
	void Start()
	{
		
		// The label stays hidden until OnMouseOver shows it with the translated hover text.
		label.SetActive(false);
		// PositionOnMap is the local spawn point used when a jump board launches the move; if
		// StartingSpot and jumpboard are both null it keeps its inspector value.
		if(StartingSpot!=null)
		{
			PositionOnMap = StartingSpot.transform.localPosition;
		}
		else
		{
			if(jumpboard!=null)
			{
				PositionOnMap =  jumpboard.gameObject.transform.localPosition;
			}
		}
	}

	private void OnMouseDown()
    {
    	// Preference 0 (the default) means left click moves; with 1 only the right-click test in
    	// OnMouseOver calls resolveMove, so each mode has exactly one trigger.
    	if(PlayerPrefs.GetInt("RightClickToMove",0)==0)
    	{
    		resolveMove();
    	}
	}

	void resolveMove()
    {
        
		// Without a bound unit, or while a panel is open or the pointer is over a UI button,
		// nothing is checked; the jump board refresh at the end still runs.
		if(unit!=null && !NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
		{
			//On souhaite déplacer, regardons les modalités
    		int NoMoveChances=unit.CalculateNoMoveChances();

			//D'abord on regarde si y a pas déjà deux unités
			if (destinationSpot.Armee1Token.unit != null && destinationSpot.Armee2Token.unit != null && !destinationSpot.TestIfEnemyUnit(unit))
			{
				// The checks run in order and the first match only shows the headline panel, so
				// energy is spent only when all pass. This one blocks when both token slots are
				// filled and TestIfEnemyUnit reports no enemy there.
				GameSetUp.setup.HeadOnPanel.SetActive(true);
	        	GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("Occupiedheadontitle");
	        	GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("Occupiedheadondescription");

			}
			else if (destinationSpot.Railways==false && unit.armoredTrain>0)
			{
					// An armored train can only move to a destination with railways.
					GameSetUp.setup.HeadOnPanel.SetActive(true);
		        	GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("NoRailsheadontitle");
		        	GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("NoRailsheadondescription");
			}
			else if (destinationSpot.flood==true)
			{
					GameSetUp.setup.HeadOnPanel.SetActive(true);
		        	GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("Floodedheadontitle");
		        	GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("Floodedheadondescription");
			}
			else if (!GameSetUp.setup.PJ.generalissimo && unit.Controller!=GameSetUp.setup.PJ)
			{
					// The player must control the unit unless they hold generalissimo; the
					// controller's translated name is appended in bold yellow, or nothing when
					// there is no controller.
					GameSetUp.setup.HeadOnPanel.SetActive(true);
		        	GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("YouNeedToControlheadontitle");
		        	GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("YouNeedToControlheadondescription")+" <color=yellow><b>"+(unit.Controller!=null ? I18n.DisplayText(unit.Controller.nom) : "")+"</b></color>";
			        // An extra sentence is added when the controller is out of play (HorsJeu) but
			        // still Available.
			        if (unit.Controller!=null && unit.Controller.HorsJeu && unit.Controller.Available)
			        {
						GameSetUp.setup.zoneTexteHeadOnDescription.text = GameSetUp.setup.zoneTexteHeadOnDescription.text+I18n.DisplayText("YouNeedToControl2headondescription");
			        }				
			}
			else if (NoMoveChances>unit.loyaute)
			{
				// Disobedience occurs when the no-move chances exceed loyalty, for example 60
				// against 50. The unit is set as the active dialogue unit before the "NoMove"
				// dialogue opens.
				DialoguesActions.conv.ActiveUnit = unit;
				DialoguesManager.manager.OpenNewDialogueAction("NoMove");

				GameSetUp.setup.HeadOnPanel.SetActive(true);
	        	GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("WarlordArmiesDontObeyheadontitle");
	        	GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("WarlordArmiesDontObeyheadondescription");
			}
			//On regarde si PJ a assez d'energie
			else if (GameSetUp.setup.PJ.Energie <= 0 || unit.Pinned)
			{
				// Zero or negative energy, or a pinned unit, blocks the move.
				GameSetUp.setup.HeadOnPanel.SetActive(true);
	        	GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("NoEnergyNoMoveheadontitle");
	        	GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("NoEnergyNoMoveheadondescription");
			}
			else
			{
	            //On enlève une énergie
	            GameSetUp.setup.PJ.Energie -= 1;
	            
				// Energy has already been deducted at this point, so a same-spot attack also costs
				// one; the sound depends on whether the unit is an armored train.
				if(unit.armoredTrain>0)
				{
					SoundManager.manager.MakeTrainSound();
				}
				else
				{
					SoundManager.manager.MakeCarriageSound();
				}

	            if (StartingSpot!=null)
		        {
		            // Hides every arrow of the starting spot so the old selection cannot launch a
		            // second move.
		            foreach (GameObject move in StartingSpot.movesList)	
		            {
		                move.SetActive(false);
		            }
		        }
	            

	            //Si même district, on attaque le district
	            if (StartingSpot == destinationSpot)
	                {	
	                	// The rifle sound plays only when the province map is visible (positive x
	                	// scale) and no panel is open.
	                	if (unit.province.Map!=null && unit.province.Map.gameObject.transform.localScale.x>0 && !NavigationManager.manager.CheckIfPanelOpen())
	                	{
							SoundManager.manager.MakeRifleSound();
	                	}

	                	// When the "CombatsDialogues" preference reads 0 and the controller shares
	                	// the player's subfaction, the attack goes through the "AttaqueDistrict"
	                	// dialogue; otherwise ActionsManager resolves it at once.
	                	if (PlayerPrefs.GetInt("CombatsDialogues",1)==0 && unit.Controller!=null && unit.Controller.subfaction==GameSetUp.setup.PJ.subfaction)
	                	{
		                	SoundManager.manager.MakeRifleSound();
							DialoguesActions.conv.ActiveUnit = unit;
							DialoguesManager.manager.PreparerDialogue("AttaqueDistrict");
						}
						else
						{
	                		ActionsManager.manager.AttaqueDistrict(unit.Controller,unit);
			                if (mirrorDestinationSpot!=null)
			                {
			                	// After a direct attack, the mirror spot is rebuilt so it shows
			                	// the result.
			                	mirrorDestinationSpot.SetUpMirror();
			                }
		                }
	                        
	                }
	            else {

	            

	                //On fait se déplacer le jeton sur la nouvelle case...
	                GameObject JetonClone;
	                // On a jump board the token is spawned under the board's map at PositionOnMap;
	                // otherwise it goes under the starting province map, which requires
	                // StartingSpot to be set.
	                if (jumpboard!=null)
	                {
	                	JetonClone = Instantiate(prefabMovingUnit, jumpboard.Carte.transform);
	                    JetonClone.transform.localPosition = PositionOnMap;
	                }
	                else
	                {
	                	JetonClone = Instantiate(prefabMovingUnit, StartingSpot.province.Map.transform);
	                    JetonClone.transform.localPosition = StartingSpot.transform.localPosition;
	                }

	                if (jumpboard!=null)
	                {
	                	JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().jumpboard = jumpboard;
	                	// The jump board hides its own arrow once the move launches.
	                	jumpboard.move.gameObject.SetActive(false);
	                }


			        // Target choice: the mirror spot's position, else the first free slot (Armee1,
			        // then Armee2). When both slots are full, Armee1 is used; the occupied check
			        // above only lets that happen when an enemy holds the spot. The non-mirror
			        // branches reparent the token so the coordinate is in the destination spot's
			        // local space.
			        if (mirrorDestinationSpot!=null)
			        {
			        	JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = mirrorDestinationSpot.transform.localPosition;
		                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().mirrorDestinationSpot = mirrorDestinationSpot;
		                if (StartingSpot!=null && StartingSpot.province.HugeProvince)
		                {
		                	// A mirror move out of a huge province uses a much smaller token
		                	// (0.175).
		                	JetonClone.transform.localScale = new Vector3(0.175f,0.175f,1);
		                }

			        }
			        else if (destinationSpot.Armee1Token.unit == null)
			        {
		                JetonClone.transform.SetParent(destinationSpot.gameObject.transform);
		                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = destinationSpot.Armee1.transform.localPosition;
			        }
			        else if (destinationSpot.Armee2Token.unit == null)
			        {
		                JetonClone.transform.SetParent(destinationSpot.gameObject.transform);
		                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = destinationSpot.Armee2.transform.localPosition;
			        }
			        else
			        {
			        	JetonClone.transform.SetParent(destinationSpot.gameObject.transform);
		                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().coordDestination = destinationSpot.Armee1.transform.localPosition;
			        }

	                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().move = true;
	                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().districtdepart = StartingSpot;
	                if (jumpboard!=null)
	                {
	                	// For jump board moves, the departure district is the board's district
	                	// rather than StartingSpot.
	                	JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().districtdepart = jumpboard.district;
	                }

	                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().districtdestination = destinationSpot;
	                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().unit = unit;
	                JetonClone.GetComponentInChildren<MovingArmyProvinceMap>().ImageUnite.sprite = unit.logounite;
	                // The unit's spot and province switch to the destination immediately while the
	                // token is still animating; movingFromSpot keeps the origin.
	                unit.movingFromSpot = StartingSpot;
	                unit.provinceSpots = destinationSpot;
	                unit.province = destinationSpot.province;

	                // Ordinary moves inside a huge province use a half-size token.
	                if (StartingSpot!=null && StartingSpot.province.HugeProvince && mirrorDestinationSpot==null)
	                {
	                	JetonClone.transform.localScale = new Vector3(0.5f,0.5f,1);
	                }

	                //On ménage la chèvre et le chou, on actualise aussi la position du général s'il est en tête d'armée
	                if (unit.Controller!=null && unit.Controller.leadPersonally==unit)
	                {
	                	// A controller leading this unit personally moves with it.
	                	unit.Controller.Localisation = destinationSpot.province;
	                }


			        if (StartingSpot!=null)
			        {
		                // Redraws the starting spot so the vacated token disappears.
		                StartingSpot.RefreshMapDisplay();
		            }

	                if (jumpboard!=null)
		            {
			        	jumpboard.SetTokens();
		            }
	            }
	        }
        }

        if (jumpboard!=null)
        {
        	// Runs after every call, blocked moves included, so the board's tokens are resynced;
        	// after a jump board move SetTokens has therefore run twice.
        	jumpboard.SetTokens();
        }
    }

    /// <summary>
    /// Food weight is manpower/1000 truncated, and capacity is destination agricultural income ×
    /// 0.2 truncated. For example, 12,500 men weigh 12; income 50 gives capacity 10, which is below
    /// 12, so the result is false. Reads StartingSpot, so it must be set.
    /// </summary>
    public bool testSupply()
    {
    	bool result = true;
    	int Poids=(int)(unit.manpower*0.001f); //On calcule le poids des hommes de l'unité

	    if ((int)(destinationSpot.revenusAgriculture*0.2f)<Poids)
	    {
	    	result = false;
	    }
	    //Les lignes de chemin de fer passent au delà de la topographie
	    if (destinationSpot.Railways && StartingSpot.Railways)
	    {
	    	// A rail line at both ends overrides a failed food check.
	    	result = true;
	    }

	    // The marker is set both ways so a stale warning clears when the unit bound to the arrow
	    // changes.
	    if (!result && poorSupply!=null)
	    {
	    	poorSupply.SetActive(true);
	    }
	    else if (poorSupply!=null)
	    {
	    	poorSupply.SetActive(false);
	    }
	    return result;
    }

    void OnMouseOver()
    {
        // Runs every frame while hovered, so the label text follows any textelabel change made by
        // ArmyToken.
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);

        TexteInfo.text = I18n.DisplayText(textelabel);
        label.SetActive(true);

        // In right-click mode the move fires here on the frame button 1 is pressed.
        if (Input.GetMouseButtonDown(1) && PlayerPrefs.GetInt("RightClickToMove",0)==1)
    	{
    		resolveMove();	
    	}
	}

	void OnMouseExit()
	{
        // Restores the default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
		label.SetActive(false);
	}

    // Update is called once per frame
    void Update()
    {

    }
}
