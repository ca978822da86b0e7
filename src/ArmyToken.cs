/*
 * Displays one army token on a province map and drives selection from it. Clicking a token the
 * player's faction owns or controls clears all selections in the province, highlights the token,
 * and configures its move arrows: visibility, arrow sprite, hover label key and supply marker.
 * Mirror tokens instead refresh the real province map and center the camera on the unit. Jump
 * board tokens configure only their board's single arrow. Refresh and RefreshIcons rebuild the
 * troop text and status icons, while Update keeps the leader portrait, zoom-dependent logo and
 * control tint current each frame.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ArmyToken : MonoBehaviour
{
	public UniteCombattante unit;

	public SpriteRenderer logo ; //Logo de l'unité sur le jeton

	public GameObject selected ; //Le "cercle" autour du Jeton quand on le sélectionne
	public GameObject Inspect ; //Le "cercle" autour du Jeton quand on le souhaite

	[Space(10)]
	public bool mirrorToken;

	public JumpBoard jumpBoardToken;

	[Space(10)]
	public Transform cartoucheEffectifs ; //Permet de cacher l'indicateur d'effectifs quand on survole le jeton
	public ArmyPanel armypanel ; //Fenetre infos d'unité
	public TextMeshPro TexteEffectifs ;

	public List<GameObject> movesList;

	CursorMode cursorMode = CursorMode.Auto;
	public Texture2D cursorClickable;

	public GameObject coolies;
	public GameObject noodles;
	public GameObject pinned;
	public GameObject activePJ;

	[Space(15)]
	public GameObject DisplaynbreActions;
	public TextMeshPro nbreActions;

	[Space(15)]
	public SpriteRenderer leader;

	public bool overed;


	// Use this for initialization
	void Start()
	{
		// Draws the inspect ring at sorting order 15.
		Inspect.GetComponent<SpriteRenderer>().sortingOrder = 15;
	}

	void Awake()
	{
		
	}

	private void OnMouseDown()
    {
    	// Clearing overed on click keeps the hover flag from surviving a click that opens
    	// something.
    	overed = false;
    	if (!NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
	    {
			// The active unit and the province-wide unselect happen before any branch, so clicking
			// a foreign token still clears the other selections.
			DialoguesActions.conv.ActiveUnit = unit;
	    	SoundManager.manager.MakeClicSound();
	    	unselectAll();
    		if (mirrorToken)
    		{
				// A mirror token doesn't select anything; it redraws the real province map and
				// moves the camera there, keeping the camera's z.
				unit.provinceSpots.province.RefreshProvinceMap();

		    	Vector3 ProvincePos = unit.provinceSpots.gameObject.transform.position;
				Camera.main.transform.position = new Vector3(ProvincePos.x,ProvincePos.y,Camera.main.transform.position.z);
			}
			else if (jumpBoardToken!=null)
			{
		    	Debug.Log("<color=yellow>JUMPBOARD</color>");
	            selected.SetActive(true);
		        Inspect.SetActive(true);

				ArmyProvincialMove move = jumpBoardToken.move;

				// Arrows are prepared only if the unit's faction or its controller's faction is
				// the player's and the unit isn't pinned; otherwise only the rings appear.
				if ((unit.faction == GameSetUp.setup.PJ.faction || (unit.Controller != null && unit.Controller.faction == GameSetUp.setup.PJ.faction)) && !unit.Pinned)
				{
					// Visibility rules: an arrow is hidden if its destination province isn't
					// playable. A same-location attack arrow is hidden unless an enemy shares the
					// unit's spot. A normal arrow is hidden when an enemy shares the spot and the
					// unit has no long-march destination. For example, an enemy present with no
					// long march leaves only the attack arrow.
					if (!move.destinationSpot.province.playable)
					{
					  	move.gameObject.SetActive(false);
					}
					else if (unit.provinceSpots.TestIfEnemyUnit(unit)==false && move.attackSameLocation==true)
					{
					  	move.gameObject.SetActive(false);
					}
					else if (unit.provinceSpots.TestIfEnemyUnit(unit)==true && move.attackSameLocation==false && unit.DestinationLongueMarch==null)
					{
					  	move.gameObject.SetActive(false);
					}
					else 
					{
					  	move.gameObject.SetActive(true);
					}

			        // The unit must be bound before testSupply, which reads its manpower.
			        move.unit=unit;

					move.testSupply();
					// Red marks a move into an enemy, blue any other move; the attack arrow keeps
					// its sprite. Dark then overrides for missing rails or flood, matching
					// resolveMove's checks, and textelabel is the key OnMouseOver translates.
					if (move.destinationSpot.TestIfEnemyUnit(unit) && move.GetComponent<ArmyProvincialMove>().attackSameLocation==false)
					{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.redArrow;
					}
					else if (move.attackSameLocation==false)
					{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.blueArrow;
					}
					if (move.destinationSpot.Railways==false && unit.armoredTrain>0)
					{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.darkArrow;
						move.textelabel="norails2";
					}
					else if (move.destinationSpot.flood==true)
		        	{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.darkArrow;
						move.textelabel="flooded";
					}
					else
		        	{
						move.textelabel="move";
					}
				}
			}
			else
			{
	            selected.SetActive(true);
		        Inspect.SetActive(true);

				// Applies the same rules to each arrow in movesList; entries without an
				// ArmyProvincialMove are only logged.
				if ((unit.faction == GameSetUp.setup.PJ.faction || (unit.Controller != null && unit.Controller.faction == GameSetUp.setup.PJ.faction)) && unit.Pinned==false)
				{
				foreach(GameObject move in movesList)
	            {
	            	if (move.GetComponent<ArmyProvincialMove>()){

					if (!move.GetComponent<ArmyProvincialMove>().destinationSpot.province.playable)
					{
					  	move.SetActive(false);
					}
					else if (unit.provinceSpots.TestIfEnemyUnit(unit)==false && move.GetComponent<ArmyProvincialMove>().attackSameLocation==true)
					{
					  	move.SetActive(false);
					}
					else if (unit.provinceSpots.TestIfEnemyUnit(unit)==true && move.GetComponent<ArmyProvincialMove>().attackSameLocation==false && unit.DestinationLongueMarch==null)
					{
					  	move.SetActive(false);
					}
					else 
					{
					  	move.SetActive(true);
					}
	            	
			        move.GetComponent<ArmyProvincialMove>().unit=unit;
					move.GetComponent<ArmyProvincialMove>().testSupply();
					if (move.GetComponent<ArmyProvincialMove>().destinationSpot.TestIfEnemyUnit(unit) && move.GetComponent<ArmyProvincialMove>().attackSameLocation==false)
					{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.redArrow;
					}
					else if (move.GetComponent<ArmyProvincialMove>().attackSameLocation==false)
					{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.blueArrow;
					}

					if (move.GetComponent<ArmyProvincialMove>().destinationSpot.Railways==false && unit.armoredTrain>0)
					{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.darkArrow;
						move.GetComponent<ArmyProvincialMove>().textelabel="norails2";
					}
					else if (move.GetComponent<ArmyProvincialMove>().destinationSpot.flood==true)
		        	{
						move.GetComponent<SpriteRenderer>().sprite=OperationManager.manager.darkArrow;
						move.GetComponent<ArmyProvincialMove>().textelabel="flooded";
					}
					else
		        	{
						move.GetComponent<ArmyProvincialMove>().textelabel="move";
					}

					}
		        	else
		        	{
		        		Debug.Log(move.gameObject+" A PAS!!!!");
		        	}

	            }
				}
				else
				{
					Debug.Log("<color=yellow>REGULAR - NO SHOW ?!</color>");
				}
			}
		}
		else
		{
				Debug.Log("<color=yellow>ELSE</color>");
		}
	}


	/// <summary>
	/// Fills in unit.province from the unit's spot when missing, so one of them must be set. Then
	/// clears rings and arrows for every district and jump board of the province.
	/// </summary>
	public void unselectAll()
	{
		if (unit.province==null && unit.provinceSpots!=null)
		{
			unit.province = unit.provinceSpots.province;
		}
		foreach(ProvinceSpots spot in unit.province.ListeDistricts)
        {
            if (spot.Armee1Token!=null)
            {
            	spot.Armee1Token.selected.SetActive(false);
		        spot.Armee1Token.Inspect.SetActive(false);
            }
            if (spot.Armee2Token!=null)
            {
            	spot.Armee2Token.selected.SetActive(false);
		        spot.Armee2Token.Inspect.SetActive(false);
            }
            
             foreach (GameObject move in spot.movesList)	
            {
                	move.SetActive(false);
            }
                   
        }

        if (jumpBoardToken!=null)
        {
	        foreach(JumpBoard jpb in jumpBoardToken.province.ListeJumpBoards)
	        {
	            if (jpb.Armee1Token!=null)
	            {
	            	jpb.Armee1Token.selected.SetActive(false);
			        jpb.Armee1Token.Inspect.SetActive(false);
	            }
	            if (jpb.Armee2Token!=null)
	            {
	            	jpb.Armee2Token.selected.SetActive(false);
			        jpb.Armee2Token.Inspect.SetActive(false);
	            }

	            // A jump board token keeps its own board's arrow, which OnMouseDown then sets.
	            if (jpb!=jumpBoardToken)
	            {
	                jpb.move.gameObject.SetActive(false);
	            }
	        }
	    }
	    else
	    {
	        foreach(JumpBoard jpb in unit.province.ListeJumpBoards)
	        {
	            if (jpb.Armee1Token!=null)
	            {
	            	jpb.Armee1Token.selected.SetActive(false);
			        jpb.Armee1Token.Inspect.SetActive(false);
	            }
	            if (jpb.Armee2Token!=null)
	            {
	            	jpb.Armee2Token.selected.SetActive(false);
			        jpb.Armee2Token.Inspect.SetActive(false);
	            }
	            
	                jpb.move.gameObject.SetActive(false);
	        }
	    }
	}

	/// <summary>
	/// Clears only this token's rings and arrows, unlike the province-wide unselectAll.
	/// </summary>
	public void unselectArmyToken()
	{
		selected.SetActive(false);
		Inspect.SetActive(false);
    	foreach (GameObject move in movesList)	
        {
            	move.SetActive(false);
        }
	}

    void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);

    	// overed is only raised when no panel is open; OnMouseExit lowers it.
    	if (!NavigationManager.manager.CheckIfPanelOpen())
	    {
        	overed = true;
        }
	}

	void OnMouseExit()
	{
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        overed = false;
	}

	public void Refresh()
	{
		// Refreshes the troop text and icons together.
		TexteEffectifs.text = GetTextEffectifs();
		RefreshIcons();
	}

	public void RefreshIcons()
	{
	    // Icons are switched off first, then only those whose condition holds are turned back on.
	    if (noodles!=null)
	        {
	            noodles.SetActive(false);
	        }
	    if (coolies!=null)
	    {
	        coolies.SetActive(false);
	    }

		if (noodles!=null)
		{
            if (unit!=null && unit.provinceSpots!=null && !unit.provinceSpots.SpotCanSupplyCurrentTroops())
            {
            	noodles.SetActive(true);
            }
            else
            {
            	noodles.SetActive(false);
            }
        }

        // Reads noodles, so a coolies icon also needs a noodles object; it is considered only when
        // the supply icon is off.
        if (coolies!=null && !noodles.activeInHierarchy)
        {
            // Shown for soldier units whose manpower exceeds coolies plus cattle plus 500 per
            // truck. For example, 3,000 men with 1,000 coolies, 500 cattle and 2 trucks (2,500)
            // show it.
            if (unit.manpower > (unit.coolies+unit.cattle+(unit.trucks*500)) && unit.Soldats)
            {
            	coolies.SetActive(true);
            }
            else
            {
            	coolies.SetActive(false);
            }
            // Bandits, peasants and cavalry never show the coolies icon.
            if (unit.Bandits || unit.Peasants || unit.Cavalry)
            {
                coolies.SetActive(false);
            }
        }

        if (pinned != null)
        {
        	if (unit.Pinned)
        	{
        		pinned.SetActive(true);
        	}
        	else
        	{
        		pinned.SetActive(false);
        	}
        }
	}

	public string GetTextEffectifs()
	{
		string result = "";
		// Exact figures appear only when the player owns, spies on, or has an agent in the unit,
		// or multifaction applies; otherwise a size category is returned.
		if (unit.SpiedBy.Contains(GameSetUp.setup.PJ.faction) || unit.faction==GameSetUp.setup.PJ.faction || unit.UndercoverAgentBy.Contains(GameSetUp.setup.PJ.faction) || GameSetUp.setup.TestIfMultifaction(unit.faction) || unit.TestIfSpiedByPlayerOrMultifaction())
			{
				if (unit.manpower<1000)
				{
					result = unit.manpower.ToString();
				}
				else if (unit.manpower<1000000)
				{
					result = ((int)Mathf.Floor(unit.manpower*0.001f)).ToString()+"k";
				}
				else 
				{
					result = ((int)Mathf.Floor(unit.manpower*0.000001f)).ToString()+"M.";
				}
			}
			else
			{
				result = unit.GetTshirtSize();
			}
			return result;
	}

    // Update is called once per frame
    void Update()
    {

    	// Repeats the coolies rule every frame, here without the soldier condition.
    	if (coolies!=null && !noodles.activeInHierarchy)
    	{
	        if (unit.manpower > (unit.coolies+unit.cattle+(unit.trucks*500)))
	        {
	        	coolies.SetActive(true);
	        }
	        else
	        {
	        	coolies.SetActive(false);
	        }
            if (unit.Bandits || unit.Peasants || unit.Cavalry)
            {
                coolies.SetActive(false);
            }
    	}

		// With "CharOnMap" at 1 (the default) and a controller in the game's subfaction, the
		// controller's mini portrait is shown; a zero x scale is reset to 0.75.
		if (PlayerPrefs.GetInt("CharOnMap",1)==1 && leader!=null && unit!=null && unit.Controller!=null && unit.Controller.subfaction==GameSetUp.setup.subFaction)
		{
			leader.gameObject.SetActive(true);
			leader.sprite = unit.Controller.miniPortrait;
			if (leader.gameObject.transform.localScale.x==0)
			{
				leader.gameObject.transform.localScale = new Vector3(0.75f,0.75f,1);
			}
		}
		else if (leader!=null)
		{
			leader.gameObject.SetActive(false);
		}

        // Orthographic size 10 is the zoom threshold. Comparing sprites makes each branch run once
        // per switch: zoomed in uses the detailed logo, cartouche scale 2 and redraws the icons.
        // Zoomed out uses the simple logo, scale 3.5 and hides the three icons.
        if (Camera.main.orthographicSize<=10 && unit!=null && logo.sprite!=unit.logounite)
		{
        	logo.sprite = unit.logounite;
        	cartoucheEffectifs.localScale = new Vector3(2,2,0);

			RefreshIcons();
			
		}
        else if (Camera.main.orthographicSize>10 && unit!=null && logo.sprite!=unit.logouniteZoomedOut)
		{
        	logo.sprite = unit.logouniteZoomedOut;
        	cartoucheEffectifs.localScale = new Vector3(3.5f,3.5f,0);

        	coolies.SetActive(false);
        	noodles.SetActive(false);
        	pinned.SetActive(false);
		}

        // The marker shows and the tint is full white for units the player controls, or for a
        // generalissimo's units in the same subfaction.
        if (unit!=null && unit.Controller!=null && (unit.Controller==GameSetUp.setup.PJ || (GameSetUp.setup.PJ.generalissimo && unit.Controller.subfaction==GameSetUp.setup.PJ.subfaction)))
        {
        	if (activePJ==null)
        	{
        		Debug.Log(unit.Controller+" * "+unit.provinceSpots);
        	}
            activePJ.SetActive(true);
            GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
        } 
        else
        {
        	activePJ.SetActive(false);
        	// Otherwise a generalissimo sees non-mirror tokens at full color, the player's faction
        	// is dimmed to 0.6, and other tokens keep their current color.
        	if (unit!=null && GameSetUp.setup.PJ.generalissimo && mirrorToken==false)
        	{
		      GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
        	}
	        else if (unit!=null && unit.faction==GameSetUp.setup.PJ.faction)
	        {
	            GetComponent<SpriteRenderer>().color = new Color(0.6f,0.6f,0.6f,1);
	        }
		   
        }
    }
}
