/*
 * Resolves army actions in which a character (PnjManager) uses one of its units
 * (UniteCombattante). Each method first spends the character's resources, then changes unit,
 * province or character values, clamping most of them to their ranges. When `dialogue` is true it
 * fills the dialogue panel from the values just computed and refreshes the army panel. When Photon
 * is connected it pushes the final values to other clients by RPC. Every method returns an empty
 * string, so callers get the outcome only through the changed objects and the UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using TMPro;

using Photon.Pun;
using Photon.Realtime;

public partial class ActionsManager : MonoBehaviourPunCallbacks {


	/// <summary>
	/// Rolls a chance for rumours to shake the unit, and always costs the character 1 Energie and 5
	/// Partisans.
	/// </summary>
	public string SpreadRumors (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;
		pj.Partisans -= 5;



		// Chance starts as the unit's disloyalty and is adjusted by traits and morale. Example:
		// loyaute 60, a fourbe character and moral 3 give 40 + 50 - 30 = 60.
		int chance = 100 - unit.loyaute;

		if (pj.fourbe == true) {chance += 50;}
		if (pj.sociable == true) {chance += 20;}
		if (pj.officer == true) {chance += 5;}

		if (unit.Imams == true) {chance -= 25;}
		if (unit.RedGuards == true) {chance -= 25;}

		// Each point of morale removes 10 points of chance, so a high-morale unit can push chance
		// to zero or below.
		chance -= (unit.moral * 10);



		// The integer overload of Random.Range excludes its upper bound, so dice runs from 1 to
		// 99. A chance of 99 or more always succeeds and a chance of 0 or less always fails.
		int dice = UnityEngine.Random.Range (1,100);
		// Success costs 2 morale and 20 loyalty, and failure still costs 5 loyalty. Both are
		// floored at 0.
		if (dice <= chance) {
			unit.moral -= 2;
			if (unit.moral < 0) {unit.moral = 0;}
			unit.loyaute -= 20;
			if (unit.loyaute < 0) {unit.loyaute = 0;}

		} else {
			unit.loyaute -= 5;
			if (unit.loyaute < 0) {unit.loyaute = 0;}
		}


		// The Contains check keeps the rumours report from being added twice to the same unit.
		if (unit.ListeRapports.Contains (I18n.DisplayText("Rumorsandgossips"))==false) {unit.AddRapport (I18n.DisplayText("Rumorsandgossips"));}



		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;	
			// Only choice B is shown, and it is labelled with this action's button text below.
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			// Reuses the same dice and chance so the message matches the outcome applied above.
			if (dice <= chance) {DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpreadRumorsDone");}
			else {DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpreadRumorsDoneEchec");}
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpreadRumorsBtn");
		}




		if (dialogue == true) {
			armypanel.RefreshDetails (unit);

			unit.provinceSpots.RefreshMapDisplay ();
		}




		// Sends the character's Partisans and the unit's morale and loyalty to the other clients.
		// Energie is changed here but is not part of these calls.
		if(PhotonNetwork.IsConnected == true) {

			pj.photonView.RPC ("SetPartisansPJ", RpcTarget.Others, pj.Partisans);

			unit.photonView.RPC ("SetMoral", RpcTarget.Others, unit.moral);
			unit.photonView.RPC ("SetLoyalty", RpcTarget.Others, unit.loyaute);

		}



		return result;
	}


	/// <summary>
	/// Adds the unit's labour to the road progress of its province, and marks the unit Pinned for
	/// this.
	/// </summary>
	public string HelpBuildRoads (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;



		// Progress comes from manpower and coolies, each truncated on its own. Example: manpower
		// 20000 gives 10 and coolies 5000 give 10, so the total is 20.
		int modif = (int)(unit.manpower * 0.0005f);
		modif += (int)(unit.coolies * 0.002f);

		// Coolie losses are 0.1% of coolies, truncated; with 5000 coolies the unit loses 5.
		int losses = (int)(unit.coolies * 0.001f);

		// Caps one action's contribution at 33 points, so at least four actions are needed to go
		// from 0 to 100.
		if (modif > 33) {modif = 33;}

		unit.provinceSpots.progression_Routes += modif;
		// Reaching 100 clamps the progress and sets Roads.
		if (unit.provinceSpots.progression_Routes >= 100) {
			unit.provinceSpots.progression_Routes = 100;
			unit.provinceSpots.Roads = true;


			// Completing the roads also shortens a running drought countdown by 25, floored at 0.
			// A countdown of 0 is left untouched.
			if (unit.provinceSpots.droughCountDown > 0) {
				unit.provinceSpots.droughCountDown -= 25;
				if (unit.provinceSpots.droughCountDown < 0) {unit.provinceSpots.droughCountDown = 0;}
			}





		}


		unit.coolies -= losses;
		if (unit.coolies < 0) {unit.coolies = 0;}


		unit.moral -= 1;
		if (unit.moral < 0) {unit.moral = 0;}

		unit.Pinned = true;


		unit.loyaute -= 5;
		if (unit.loyaute < 0) {unit.loyaute = 0;}




		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			// This test also holds when the roads were already at 100 before this action, since it
			// reads the stored progress.
			if (unit.provinceSpots.progression_Routes >= 100) {
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HelpBuildRoadsDone100%");
				// The drought line is added only while the province's drough flag is set, between
				// the completion text and the progress line.
				if (unit.provinceSpots.drough == true) {DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HelpBuildRoadsDoneDrough");}
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HelpBuildRoadsDone")+modif.ToString()+"%";
			} else {
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HelpBuildRoadsDone")+modif.ToString()+"%";
			}
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HelpBuildRoadsBtn");
		}




		// Both the progress and the Roads flag are sent, because completion changes both together.
		if(PhotonNetwork.IsConnected == true) {
			unit.provinceSpots.photonView.RPC ("Setprogression_Routes", RpcTarget.Others, unit.provinceSpots.progression_Routes);
			unit.provinceSpots.photonView.RPC ("SetRoads", RpcTarget.Others, unit.provinceSpots.Roads);

			unit.photonView.RPC ("SetMoral", RpcTarget.Others, unit.moral);
			unit.photonView.RPC ("SetLoyalty", RpcTarget.Others, unit.loyaute);
			unit.photonView.RPC ("SetCoolies", RpcTarget.Others, unit.coolies);
		}




		if (dialogue == true) {
			armypanel.RefreshDetails (unit);

			unit.provinceSpots.RefreshMapDisplay ();
		}

		return result;
	}






	/// <summary>
	/// Pillages the unit's province for money, morale and loyalty. The cost is province vitality
	/// and the standing of the character's faction with every social class.
	/// </summary>
	public string Plunder (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";

		pj.Energie -= 1;




		// Revenues are recalculated before they are read so the tier below uses current figures.
		unit.provinceSpots.CalculateRevenus();
		int revenues = unit.provinceSpots.TotalRevenues;


		// Three tiers decide the gains. Above 100 revenues: +3 morale, +10 loyalty, -10 vitality
		// and +50 Argent. Above 70: +2, +5, -5 and +20. Otherwise: +1, +5, -2 and +5. Morale is
		// capped at 6 and loyalty at 100.
		if (revenues > 100) {
			unit.moral += 3;
			if (unit.moral > 6) {unit.moral = 6;}
			unit.loyaute += 10;
			if (unit.loyaute > 100) {unit.loyaute = 100;}
			unit.provinceSpots.vitalite -= 10;
			pj.Argent += 50;

			// Cavalry, or attached cavalry, takes 10 more Argent at the cost of 1 more vitality.
			if (unit.Cavalry == true || unit.AttachedCavalry == true) {
				unit.provinceSpots.vitalite -= 1;
				pj.Argent += 10;
			}



			if (unit.provinceSpots.vitalite < 0) {unit.provinceSpots.vitalite = 0;}
		}

		else if (revenues > 70) {
			unit.moral += 2;
			if (unit.moral > 6) {unit.moral = 6;}
			unit.loyaute += 5;
			if (unit.loyaute > 100) {unit.loyaute = 100;}
			unit.provinceSpots.vitalite -= 5;
			pj.Argent += 20;

			if (unit.Cavalry == true || unit.AttachedCavalry == true) {
				unit.provinceSpots.vitalite -= 1;
				pj.Argent += 10;
			}


			if (unit.provinceSpots.vitalite < 0) {unit.provinceSpots.vitalite = 0;}
		}

		else {
			unit.moral += 1;
			if (unit.moral > 6) {unit.moral = 6;}
			unit.loyaute += 5;
			if (unit.loyaute > 100) {unit.loyaute = 100;}
			unit.provinceSpots.vitalite -= 2;
			pj.Argent += 5;

			// In the poor tier only the unit's own Cavalry flag earns the bonus, unlike the two
			// richer tiers.
			if (unit.Cavalry == true) {
				unit.provinceSpots.vitalite -= 1;
				pj.Argent += 10;
			}


			if (unit.provinceSpots.vitalite < 0) {unit.provinceSpots.vitalite = 0;}
		}




		// Every class loses 50 relation points with the character's faction, whatever the tier.
		unit.provinceSpots.WorkersRelationsFactions [pj.faction]-= 50;
		unit.provinceSpots.PeasantsRelationsFactions [pj.faction]-= 50;
		unit.provinceSpots.GentryRelationsFactions [pj.faction]-= 50;
		unit.provinceSpots.MerchantsRelationsFactions [pj.faction]-= 50;
		unit.provinceSpots.StudentsRelationsFactions [pj.faction]-= 50;


		// The revolt check and the combined relation are updated only after all five class
		// relations have changed.
		unit.provinceSpots.UpdateCheckRevolte(true);
		unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);



		unit.Pinned = true;



		// The null check comes first, so a unit with no faction skips the Gologs and FactionJaLama
		// penalty.
		if (unit.faction != null) {
			if (unit.faction.Gologs == true || unit.faction == SetUpAssociations.setup.FactionJaLama) {
				
				pj.Influence += 5;

				// Manpower and guns are cut to 80%, rounded up. Example: 1001 manpower becomes
				// ceil(800.8) = 801.
				unit.manpower = (int)Mathf.Ceil (unit.manpower *0.8f);
				unit.guns = (int)Mathf.Ceil (unit.guns *0.8f);
			}
		}





		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Fire;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PlunderDone");
			if (revenues > 100) {
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlunderDoneRich");
			} else if (revenues > 70) {
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlunderDoneMedium");
			} else {
				DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlunderDonePoor");
			}


			if (unit.Cavalry == true) {DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlunderDoneCavalry");}

			// This extra line checks only Gologs, not FactionJaLama.
			if (unit.faction != null && unit.faction.Gologs == true) {DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PlunderDoneGolog");}


			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PlunderBtn");
		}



		// The report is a rich-text string with the unit's name shown bold and orange. The same
		// string is sent to other clients as a major report.
		string Rapport = "<color=orange><b>"+unit.GetDisplayedName()+"</b></color> "+I18n.DisplayText("plunderreport");
		unit.provinceSpots.AddRapport(Rapport);




		if(PhotonNetwork.IsConnected == true) {


			unit.provinceSpots.photonView.RPC ("SetVitalite", RpcTarget.Others, unit.provinceSpots.vitalite);

			unit.photonView.RPC ("SetMoral", RpcTarget.Others, unit.moral);
			unit.photonView.RPC ("SetLoyalty", RpcTarget.Others, unit.loyaute);
			unit.photonView.RPC ("SetPinned", RpcTarget.Others, unit.Pinned);

			// Argent is sent to all clients, this one included, while the other values go only to
			// the others.
			pj.photonView.RPC ("SetArgentPJ", RpcTarget.All, pj.Argent);



			unit.provinceSpots.photonView.RPC ("SetMajorReport", RpcTarget.Others, Rapport);


		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}


		// Revenues are recalculated after this action's changes, and the map is refreshed even
		// when `dialogue` is false.
		unit.provinceSpots.CalculateRevenus();
		unit.provinceSpots.RefreshMapDisplay ();

		return result;
	}






	/// <summary>
	/// Turns the unit's loyalty into Partisans for the character, for 1 Energie and 5 Influence.
	/// </summary>
	public string HandpickTrustedMen (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;
		pj.Influence -= 5;




		// Loyalty adds 5, 3 or 1 at 100, 75 or 50. Traits then add or subtract 1, and charisma
		// doubles the total. Example: loyaute 80 with flamboyant and charismatique gives (1 + 3 +
		// 1) * 2 = 10.
		int bonus = 1;

		if (unit.loyaute >= 100) {bonus += 5;}
		else if (unit.loyaute >= 75) {bonus += 3;}
		else if (unit.loyaute >= 50) {bonus += 1;}


		if (pj.paranoiaque == true) {bonus -= 1;}
		if (pj.flamboyant == true) {bonus += 1;}
		if (pj.charismatique == true) {bonus *= 2;}


		// A unit of under 100 men always yields exactly 1, whatever its loyalty or the traits.
		if (unit.manpower < 100) {bonus = 1;}

		// A bonus of exactly 0 stays 0. Example: loyalty below 50 and a paranoiaque character give
		// 1 - 1 = 0, so no Partisans are gained.
		if (bonus < 0) {bonus = 1;}



		pj.Partisans += bonus;





		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HandpickTrustedMenDone")+" "+bonus.ToString();
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HandpickTrustedMenBtn");
		}



		if(PhotonNetwork.IsConnected == true) {

			pj.photonView.RPC ("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC ("SetInfluencePJ", RpcTarget.All, pj.Influence);
			unit.photonView.RPC ("SetLoyalty", RpcTarget.Others, unit.loyaute);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}






	/// <summary>
	/// Binds the character to this unit through leadPersonally for 2 Energie and adds 10 loyalty,
	/// capped at 100.
	/// </summary>
	public string LeadPersonaly (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 2;
		// AntiBanditCampaign reads this link: a personally led unit gets the full campaign even
		// when weak.
		pj.leadPersonally = unit;

		unit.loyaute += 10;
		if (unit.loyaute > 100) {unit.loyaute = 100;}





		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LeadPersonalyDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LeadPersonalyBtn");
		}



		if(PhotonNetwork.IsConnected == true) {

			// Other clients receive the unit's nom, not a reference, to set their own
			// leadPersonally.
			pj.photonView.RPC ("SetleadPersonally", RpcTarget.Others, unit.nom);
			unit.photonView.RPC ("SetLoyalty", RpcTarget.Others, unit.loyaute);

		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}





	/// <summary>
	/// Runs a campaign against the bandits in the unit's province, and then drives half of those
	/// left into the neighbouring provinces.
	/// </summary>
	public string AntiBanditCampaign (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";

		pj.Energie -= 2;


		ProvinceSpots province = unit.provinceSpots;


		// A unit with morale of 3 or less, or with fewer than 500 men, runs only a weak campaign:
		// +5 Influence and 2 countdown turns. The exception is a unit the character leads
		// personally.
		if ((unit.moral <= 3 || unit.manpower < 500) && pj.leadPersonally != unit) {
			pj.Influence +=5;
			province.AntiBanditCampaignCountDown += 2;
		} else {
			pj.Influence +=10;

			province.WorkersRelationsFactions [pj.faction]+= 5;
			province.PeasantsRelationsFactions [pj.faction]+= 5;
			province.GentryRelationsFactions [pj.faction]+= 5;
			province.MerchantsRelationsFactions [pj.faction]+= 5;
			province.StudentsRelationsFactions [pj.faction]+= 5;

			province.SetAllRelationsWithFaction(pj.faction);





			// Duration is 3 turns plus 1 per 1000 men, capped at 6. Example: 2500 men give 5 turns
			// and 4000 men give 6.
			int timeModif = 3 + (int)(unit.manpower*0.001f);
			if (timeModif > 6) {timeModif = 6;}
			province.AntiBanditCampaignCountDown += timeModif;




			// Bandits removed equal 20% of manpower with cavalry and 10% without. Example: 2000
			// men with cavalry remove 400.
			if (unit.Cavalry == true || unit.AttachedCavalry == true) {
				province.Bandits -= (int)(unit.manpower*0.2f);
			} else {
				province.Bandits -= (int)(unit.manpower*0.1f);
			}
			if (province.Bandits < 0) {province.Bandits = 0;}

		}





		List<ProvinceSpots> borders = province.GetListSpotsVoisins();
		if (borders.Count > 0) {
			if (province.Bandits > 0) {


				// The share is computed once, before the loop, so every neighbour gets the same
				// amount. Example: 90 bandits and 4 neighbours give ceil(45 / 4) = 12 each,
				// leaving 90 - 48 = 42.
				int displacement = (int)Mathf.Ceil (province.Bandits * 0.5f / borders.Count);

				// Each neighbour's new count is sent inside the loop, because the call after the
				// loop covers only this province.
				foreach (ProvinceSpots border in borders) {

					border.Bandits += displacement;
					province.Bandits -= displacement;

					if(PhotonNetwork.IsConnected == true) {
						border.photonView.RPC ("SetBandits", RpcTarget.Others, border.Bandits);
					}

				}

				// Rounding up can move more bandits than remain, so the count is floored at 0
				// after the loop.
				if (province.Bandits < 0) {province.Bandits = 0;}

			}
		}







		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			if (unit.moral <= 3 || unit.manpower < 500) {
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AntiBanditCampaignLowMoralDone");
			} else {
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AntiBanditCampaignDone");
			}


			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AntiBanditCampaignBtn");
		}



		if(PhotonNetwork.IsConnected == true) {

			pj.photonView.RPC ("SetInfluencePJ", RpcTarget.All, pj.Influence);

			province.photonView.RPC ("SetBandits", RpcTarget.Others, province.Bandits);
			province.photonView.RPC ("SetAntiBanditCampaignCountDown", RpcTarget.Others, province.AntiBanditCampaignCountDown);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}








	/// <summary>
	/// Pays 10 Argent so the bandits move from the unit's province into its eastern neighbour.
	/// Relations shift the same way: peasants and merchants gain 5 here and lose 5 there.
	/// </summary>
	public string PayBanditsToMoveEst (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;
		pj.Argent -= 10;


		ProvinceSpots province = unit.provinceSpots.Est;


		unit.provinceSpots.PeasantsRelationsFactions [pj.faction]+= 5;
		unit.provinceSpots.MerchantsRelationsFactions [pj.faction]+= 5;

		unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

		province.PeasantsRelationsFactions [pj.faction]-= 5;
		province.MerchantsRelationsFactions [pj.faction]-= 5;

		province.SetAllRelationsWithFaction(pj.faction);




		// Spawns a moving token from the unit's province to the eastern neighbour, carrying the
		// unit.
		SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, province, unit);




		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PayBanditsToMoveEstDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PayBanditsToMoveEstBtn");
		}

		// The province map is refreshed through the local player's Localisation even when
		// `dialogue` is false.
		GameSetUp.setup.PJ.Localisation.RefreshProvinceMap ();

		// Only Argent is synced here; the relation changes are not part of this call.
		if(PhotonNetwork.IsConnected == true) {

			 pj.photonView.RPC ("SetArgentPJ", RpcTarget.All, pj.Argent);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}










	/// <summary>
	/// Works like PayBanditsToMoveEst but targets the Ouest neighbour. The relation changes, the
	/// token and the 10 Argent cost are the same.
	/// </summary>
	public string PayBanditsToMoveWest (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;
		pj.Argent -= 10;



		ProvinceSpots province = unit.provinceSpots.Ouest;


		unit.provinceSpots.PeasantsRelationsFactions [pj.faction]+= 5;
		unit.provinceSpots.MerchantsRelationsFactions [pj.faction]+= 5;

		unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

		province.PeasantsRelationsFactions [pj.faction]-= 5;
		province.MerchantsRelationsFactions [pj.faction]-= 5;

		province.SetAllRelationsWithFaction(pj.faction);




		SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, province, unit);




		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			// Shows the same text keys as the eastern version.
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PayBanditsToMoveEstDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PayBanditsToMoveEstBtn");
		}

		GameSetUp.setup.PJ.Localisation.RefreshProvinceMap ();

		if(PhotonNetwork.IsConnected == true) {

			pj.photonView.RPC ("SetArgentPJ", RpcTarget.All, pj.Argent);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}







	/// <summary>
	/// Works like PayBanditsToMoveEst but targets the Nord neighbour.
	/// </summary>
	public string PayBanditsToMoveNorth (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;
		pj.Argent -= 10;


		ProvinceSpots province = unit.provinceSpots.Nord;

		unit.provinceSpots.PeasantsRelationsFactions [pj.faction]+= 5;
		unit.provinceSpots.MerchantsRelationsFactions [pj.faction]+= 5;

		unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

		province.PeasantsRelationsFactions [pj.faction]-= 5;
		province.MerchantsRelationsFactions [pj.faction]-= 5;

		province.SetAllRelationsWithFaction(pj.faction);





		SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, province, unit);




		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PayBanditsToMoveEstDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PayBanditsToMoveEstBtn");
		}


		GameSetUp.setup.PJ.Localisation.RefreshProvinceMap ();

		if(PhotonNetwork.IsConnected == true) {

			pj.photonView.RPC ("SetArgentPJ", RpcTarget.All, pj.Argent);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}










	/// <summary>
	/// Works like PayBanditsToMoveEst but targets the Sud neighbour.
	/// </summary>
	public string PayBanditsToMoveSouth (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";



		pj.Energie -= 1;
		pj.Argent -= 10;


		ProvinceSpots province = unit.provinceSpots.Sud;

		unit.provinceSpots.PeasantsRelationsFactions [pj.faction]+= 5;
		unit.provinceSpots.MerchantsRelationsFactions [pj.faction]+= 5;

		unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);

		province.PeasantsRelationsFactions [pj.faction]-= 5;
		province.MerchantsRelationsFactions [pj.faction]-= 5;

		province.SetAllRelationsWithFaction(pj.faction);




		SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, province, unit);




		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PayBanditsToMoveEstDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PayBanditsToMoveEstBtn");
		}


		GameSetUp.setup.PJ.Localisation.RefreshProvinceMap ();

		if(PhotonNetwork.IsConnected == true) {

			pj.photonView.RPC ("SetArgentPJ", RpcTarget.All, pj.Argent);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}






	/// <summary>
	/// Trades 1 Energie, 5 Influence and 5 Argent for 10 Partisans. The unit is used only to
	/// refresh the army panel.
	/// </summary>
	public string HireBanditsHenchmen (PnjManager pj, UniteCombattante unit, bool dialogue = true) {
		string result = "";


		pj.Energie -= 1;
		pj.Influence -= 5;
		pj.Argent -= 5;
		pj.Partisans += 10;


		// Only Influence is floored at 0. Argent and Energie keep whatever value the subtraction
		// leaves.
		if (pj.Influence < 0) {pj.Influence = 0;}


		if (dialogue == true) {
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;	
			DialoguesActions.conv.ObjetChoixA.SetActive (false);
			DialoguesActions.conv.ObjetChoixB.SetActive (true);
			DialoguesActions.conv.ObjetChoixC.SetActive (false);


			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HireBanditsHenchmenDone");
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HireBanditsHenchmenBtn");
		}



		if(PhotonNetwork.IsConnected == true) {

			// All three character values are sent to every client, including this one.
			pj.photonView.RPC ("SetArgentPJ", RpcTarget.All, pj.Argent);
			pj.photonView.RPC ("SetPartisansPJ", RpcTarget.All, pj.Partisans);
			pj.photonView.RPC ("SetInfluencePJ", RpcTarget.All, pj.Influence);
		}



		if (dialogue == true) {
			armypanel.RefreshDetails (unit);
		}





		return result;
	}
}
