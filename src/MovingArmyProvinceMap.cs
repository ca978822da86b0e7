/*
 * Animates one army token across the provincial map and, once it arrives, commits the move to the
 * game state. Update steps the token toward coordDestination while move is true. On arrival it
 * refreshes the mirror spots of both districts and updates the army tokens. It then either handles
 * combat when the destination holds an enemy, or, for the player's own units, runs the
 * type-specific move action or queues a dialogue. The destination, both districts and the unit
 * must be set before move is raised, because the arrival code reads them without null checks. The
 * token destroys its own GameObject after that single arrival pass.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;

public class MovingArmyProvinceMap : MonoBehaviourPunCallbacks
{
	/// <summary>
	/// Target in the parent's local space, since it is compared against localPosition.
	/// </summary>
	public Vector3 coordDestination;
	public ProvinceSpots districtdestination;
	public ProvinceSpots districtdepart;

	/// <summary>
	/// Optional: every use is null-checked, so tokens without a mirror destination skip the mirror
	/// refresh and the view jump.
	/// </summary>
	public MirrorProvinceSpot mirrorDestinationSpot;

	public JumpBoard jumpboard;

	public Transform thistransform;
	public SpriteRenderer ImageUnite;

	/// <summary>
	/// Set to true to start the animation; cleared on arrival so the arrival block runs only once.
	/// </summary>
	public bool move;

	/// <summary>
	/// While true, none of the own-unit move branches in the no-enemy path run.
	/// </summary>
	public bool dialogueadded;
	
	public UniteCombattante unit;

	void Start()
	{

	}

	void Update()
	{
		if (move)
		{
			// Speed in units per second scaled by frame time: at 60 fps the default moves about
			// 0.039 per frame, and the FastMoves setting about 0.172.
			float moveSpeed = 2.333f * Time.deltaTime;
			if (PlayerPrefs.GetInt("FastMoves", 0) == 1)
				moveSpeed = 10.333f * Time.deltaTime;

			thistransform.localPosition = Vector3.MoveTowards(thistransform.localPosition, coordDestination, moveSpeed);
			if (Vector3.Distance(thistransform.localPosition, coordDestination) <= 0.01f)
			{
				// Cleared before any arrival work so the block cannot run again on a later frame
				// before the object is destroyed.
				move = false;
				// A mirror's district display is refreshed only where it has a name label, but
				// every mirror is rebuilt.
				foreach (MirrorProvinceSpot mir in districtdepart.mirrors)
				{
					if (mir.district.TexteNom != null)
						mir.district.RefreshMapDisplay();
					mir.SetUpMirror();
				}
				foreach (MirrorProvinceSpot mir2 in districtdestination.mirrors)
				{
					if (mir2.district.TexteNom != null)
						mir2.district.RefreshMapDisplay();
					mir2.SetUpMirror();
				}
				if (mirrorDestinationSpot != null)
				{
					mirrorDestinationSpot.SetUpMirror();
					// The view jumps to the destination mirror only for the player's faction and
					// only while the map is shown, which the code reads as a positive x scale.
					if (unit.faction != null && unit.faction == GameSetUp.setup.PJ.faction && districtdepart.province.Map.transform.localScale.x > 0)
						mirrorDestinationSpot.Goto();
				}
				districtdestination.UpdateArmyTokens();
				// With an enemy present, the move action for the unit type is applied whatever the
				// controller, then the attack is queued as a dialogue or resolved at once. The
				// first matching flag wins: Picket, RedGuards, peasant militia or rebels, Monks,
				// then regular, cavalry and bandit units.
				if (districtdestination.TestIfEnemyUnit(unit))
				{
					if (unit.Picket)
					{
						ActionsManager.manager.ProvincialPicketMove(unit.Controller, unit);
					}
					else if (unit.RedGuards)
					{
						ActionsManager.manager.ProvincialRedGuardMove(unit.Controller, unit);
					}
					else if (unit.Peasants && unit.Milice)
					{
						ActionsManager.manager.ProvincialRuralMilitiaMove(unit.Controller, unit);
					}
					else if (unit.Peasants && unit.Rebels)
					{
						ActionsManager.manager.ProvincialRuralMilitiaMove(unit.Controller, unit);
					}
					else if (unit.Monks)
					{
						ActionsManager.manager.ProvincialRuralMilitiaMove(unit.Controller, unit);
					}
					else if (!unit.Bandits && !unit.Cavalry)
					{
						ActionsManager.manager.ProvincialMove(unit.Controller, unit);
					}
					else if (!unit.Bandits && unit.Cavalry)
					{
						ActionsManager.manager.ProvincialCavalryMove(unit.Controller, unit);
					}
					else if (unit.Bandits)
					{
						ActionsManager.manager.ProvincialBanditMove(unit.Controller, unit);
					}

					// CombatsDialogues defaults to 0, so unless changed the player's own attacks
					// open the AttaqueDistrict dialogue instead of attacking directly; other
					// controllers always attack at once.
					if (PlayerPrefs.GetInt("CombatsDialogues", 0) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
					{
						dialogueadded = true;
						DialoguesActions.conv.ActiveUnit = unit;
						DialoguesManager.manager.PreparerDialogue("AttaqueDistrict");
					}
					else
					{
						ActionsManager.manager.AttaqueDistrict(unit.Controller, unit);
						if (mirrorDestinationSpot != null)
						{
							mirrorDestinationSpot.SetUpMirror();
						}
					}
					// The rifle sound plays only with the map shown and no navigation panel open.
					if (unit.province.Map != null && unit.province.Map.gameObject.transform.localScale.x > 0 && NavigationManager.manager.CheckIfPanelOpen() == false)
					{
						SoundManager.manager.MakeRifleSound();
					}
					if (districtdestination.battleflashes != null)
						districtdestination.battleflashes.MakeBlink();

					districtdepart.RefreshMapDisplay();
					districtdestination.RefreshMapDisplay();

				}
				else
				{
					// Without an enemy, only units of the player's subfaction get a move action
					// here. Flag order differs from the enemy path: peasants and Monks are tested
					// before RedGuards, so a unit with both Monks and RedGuards gets the rural
					// militia move here but the red guard move above.
					if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && dialogueadded == false && unit.Picket)
					{
						// MoveDialogues defaults to 1, so by default the move action runs at once
						// and the dialogue is used only when the setting is 0.
						if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
						{
							dialogueadded = true;
							DialoguesActions.conv.ActiveUnit = unit;
							DialoguesManager.manager.PreparerDialogue("ProvincialPicketMove");
						}
						else
						{
							ActionsManager.manager.ProvincialPicketMove(unit.Controller, unit);
							if (mirrorDestinationSpot != null)
							{
								mirrorDestinationSpot.SetUpMirror();
							}
						}
					}
					else if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && dialogueadded == false && unit.Peasants && (unit.Milice || unit.Rebels))
					{
						
							// Peasant units count as militia here whether Milice or Rebels is set.
							if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
							{
								dialogueadded = true;
								DialoguesActions.conv.ActiveUnit = unit;
								DialoguesManager.manager.PreparerDialogue("ProvincialRuralMilitiaMove");
							}
							else
							{
								ActionsManager.manager.ProvincialRuralMilitiaMove(unit.Controller, unit);
								if (mirrorDestinationSpot != null)
								{
									mirrorDestinationSpot.SetUpMirror();
								}
							}
					}
					else if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && dialogueadded == false && unit.Monks)
					{
						if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
						{
							dialogueadded = true;
							DialoguesActions.conv.ActiveUnit = unit;
							DialoguesManager.manager.PreparerDialogue("ProvincialRuralMilitiaMove");
						}
						else
						{
							ActionsManager.manager.ProvincialRuralMilitiaMove(unit.Controller, unit);
							if (mirrorDestinationSpot != null)
							{
								mirrorDestinationSpot.SetUpMirror();
							}
						}
					}
					else if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && dialogueadded == false && unit.RedGuards)
					{
						if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
						{
							dialogueadded = true;
							DialoguesActions.conv.ActiveUnit = unit;
							DialoguesManager.manager.PreparerDialogue("ProvincialRedGuardMove");
						}
						else
						{
							ActionsManager.manager.ProvincialRedGuardMove(unit.Controller, unit);
							if (mirrorDestinationSpot != null)
							{
								mirrorDestinationSpot.SetUpMirror();
							}
						}
					}
					else if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && dialogueadded == false && unit.Bandits == false)
					{
						if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
						{
							dialogueadded = true;
							DialoguesActions.conv.ActiveUnit = unit;

							// Cavalry selects the cavalry variant of both the dialogue and the
							// direct action.
							if (unit.Cavalry)
							{
								DialoguesManager.manager.PreparerDialogue("ProvincialCavalryMove");
							}
							else
							{
								DialoguesManager.manager.PreparerDialogue("ProvincialMove");
							}
							
						}
						else
						{
							if (unit.Cavalry)
							{
								ActionsManager.manager.ProvincialCavalryMove(unit.Controller, unit);
							}
							else
							{
								ActionsManager.manager.ProvincialMove(unit.Controller, unit);
							}
							
							if (mirrorDestinationSpot != null)
							{
								mirrorDestinationSpot.SetUpMirror();
							}
						}
					}
					else if (unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction && dialogueadded == false && unit.Bandits == true)
					{
						if (PlayerPrefs.GetInt("MoveDialogues", 1) == 0 && unit.Controller != null && unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
						{
							dialogueadded = true;
							DialoguesActions.conv.ActiveUnit = unit;
							DialoguesManager.manager.PreparerDialogue("ProvincialBanditMove");
						}
						else
						{
							ActionsManager.manager.ProvincialBanditMove(unit.Controller, unit);
							if (mirrorDestinationSpot != null)
							{
								mirrorDestinationSpot.SetUpMirror();
							}
						}
					}
					
				}

				// Both districts are refreshed on every arrival, including the enemy case that
				// already refreshed them.
				districtdepart.RefreshMapDisplay();
				districtdestination.RefreshMapDisplay();

				// A move across provinces also rebuilds every mirror district of the destination
				// province.
				if (districtdepart.province != districtdestination.province)
				{
					foreach (MirrorProvinceSpot mir in districtdestination.province.ListeMirrorDistricts)
					{
						mir.SetUpMirror();
					}
				}
				if (jumpboard != null)
				{
					jumpboard.SetTokens();
				}
				Destroy(gameObject);
			}
		}
	}
}
