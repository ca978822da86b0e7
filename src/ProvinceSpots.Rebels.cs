/*
 * Runs a province's per-turn rebel and unrest step on the ProvinceSpots partial class, using the
 * province's two army slots, Armee1Token and Armee2Token. Rebel armies in either slot may be
 * trained or reinforced, and then either start a moving token or reclaim the province. Monk units
 * can switch the province to a neighbouring faction or shift relations. When checkRevolte is set,
 * the province is empty and it is not a bandit-free zone, a random roll against local relations
 * may spawn a rebel force, followed by police or militia. Most outcomes are reported with
 * AddRapport, and some are sent to other clients over Photon RPCs.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;


public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{

	/// <summary>
	/// Does nothing while JumpBoard is set except clear checkRevolte. Otherwise slot one is
	/// processed before slot two, because slot two's monk branch is reached only when slot one's
	/// monk test fails.
	/// </summary>
	public void ResolveRebels()
	{
		if(!JumpBoard)
		{

			// Only peasant-rebel armies are affected; the chain of null checks protects the
			// faction name lookup.
			if(Armee1Token.unit!= null && Armee1Token.unit.Rebels && Armee1Token.unit.Controller!= null && Armee1Token.unit.Controller.faction!= null && Armee1Token.unit.Controller.faction.nom == "factionPeasantRebels")
			{
				// Training stops once qualite reaches 2, so a unit can gain at most two quality
				// levels this way.
				if(Armee1Token.unit.BoxingMaster && Armee1Token.unit.qualite<2)
				{
					
					Armee1Token.unit.entrainement = Armee1Token.unit.entrainement+1;
					Armee1Token.unit.ChangeMoral(1,0,true);
					// Every third training step converts to one quality level. Example:
					// entrainement 2 becomes 3, then resets to 0 and qualite goes from 0 to 1.
					if(Armee1Token.unit.entrainement == 3)
					{
						Armee1Token.unit.entrainement = 0;
						Armee1Token.unit.qualite = Armee1Token.unit.qualite +1;
					}

					string message1 = I18n.DisplayText("RebelsGettingStronger",true);
					AddRapport(message1);
					if (PhotonNetwork.IsConnected)
					{
						photonView.RPC("SetMajorReport", RpcTarget.Others, message1);
					}
				}

				// Growth is 10% truncated to int, and it stops once manpower reaches 20000.
				// Example: 5000 becomes 5500, and 19999 becomes 21998, after which it no longer
				// grows. Below 10 men the gain is 0.
				if(Armee1Token.unit.JadeEmperor && Armee1Token.unit.manpower<20000)
				{

					Armee1Token.unit.manpower = Armee1Token.unit.manpower + (int)(Armee1Token.unit.manpower*0.1f);

					string message1 = I18n.DisplayText("RebelsGettingStrongerJadeEmperor",true);
					AddRapport(message1);
					if (PhotonNetwork.IsConnected)
					{
						photonView.RPC("SetMajorReport", RpcTarget.Others, message1);
					}
				}

				// The strength recalculation runs only in a networked game.
				if (PhotonNetwork.IsConnected)
				{
					Armee1Token.unit.UpdateUniteStrenght();
				}

				// With a non-rebel army sharing the province and more than 1000 men, the rebels
				// get a moving token. With the province empty of others and owned by another
				// faction, they reclaim the district instead.
				if(Armee2Token.unit!= null && !Armee2Token.unit.Rebels && Armee1Token.unit.manpower>1000)
				{
					SpawnUnitsManager.manager.SpawnMovingToken(Armee1Token.unit.provinceSpots,Armee1Token.unit.provinceSpots,Armee1Token.unit);
				}
				else if(Armee2Token.unit== null && Armee1Token.unit.provinceSpots.owner != Armee1Token.unit.Controller.faction)
				{
					ActionsManager.manager.ReclaimDistrict(Armee1Token.unit.Controller,Armee1Token.unit,false);
				}
			}

			// Mirror of the slot-one rebel handling for the army in slot two.
			if(Armee2Token.unit!= null && Armee2Token.unit.Rebels && Armee2Token.unit.Controller!= null && Armee2Token.unit.Controller.faction!= null && Armee2Token.unit.Controller.faction.nom == "factionPeasantRebels")
			{
				if(Armee2Token.unit.BoxingMaster && Armee2Token.unit.qualite<2)
				{
					Armee2Token.unit.entrainement = Armee2Token.unit.entrainement+1;
					Armee2Token.unit.ChangeMoral(1,0,true);

					if(Armee2Token.unit.entrainement == 3)
					{
						Armee2Token.unit.entrainement = 0;
						Armee2Token.unit.qualite = Armee2Token.unit.qualite +1;
					}

					string message1 = I18n.DisplayText("RebelsGettingStronger",true);
					AddRapport(message1);
					if (PhotonNetwork.IsConnected)
					{
						photonView.RPC("SetMajorReport", RpcTarget.Others, message1);
					}
				}

				if(Armee2Token.unit.JadeEmperor && Armee2Token.unit.manpower<20000)
				{

					Armee2Token.unit.manpower = Armee2Token.unit.manpower + (int)(Armee2Token.unit.manpower*0.1f);

					string message1 = I18n.DisplayText("RebelsGettingStrongerJadeEmperor",true);
					AddRapport(message1);
					if (PhotonNetwork.IsConnected)
					{
						photonView.RPC("SetMajorReport", RpcTarget.Others, message1);
					}
				}

				if (PhotonNetwork.IsConnected)
				{
					Armee2Token.unit.UpdateUniteStrenght();
				}

				// Here the moving token's first argument is taken from the slot-one army, unlike
				// in the slot-one branch.
				if(Armee1Token.unit!= null && !Armee1Token.unit.Rebels &&Armee2Token.unit.manpower>1000)
				{
					SpawnUnitsManager.manager.SpawnMovingToken(Armee1Token.unit.provinceSpots,Armee2Token.unit.provinceSpots,Armee2Token.unit);
				}
				else if(Armee1Token.unit== null && Armee2Token.unit.provinceSpots.owner != Armee2Token.unit.Controller.faction)
				{
					ActionsManager.manager.ReclaimDistrict(Armee2Token.unit.Controller,Armee2Token.unit,false);
				}
			}

			// Slot-one monks count for Tibet or for the peasant rebels. The TibetanMonks check
			// below gates every outcome.
			if(Armee1Token.unit!= null && Armee1Token.unit.Monks && Armee1Token.unit.Controller!= null && Armee1Token.unit.Controller.faction!= null && (Armee1Token.unit.Controller.faction.nom == "FactionTibet" || Armee1Token.unit.Controller.faction.nom == "factionPeasantRebels"))
			{

				if(TibetanMonks>0)
				{
					// Random.Range with ints excludes the upper bound, so test falls in -100..100.
					int test = UnityEngine.Random.Range(-100,101);
					// A side switch needs gentry relations with Tibet below 20 and with the
					// neighbouring faction above 75. The province goes to that faction, its tax
					// collector is cleared, and the army's manpower is halved rounding up (3001
					// becomes 1501) before it moves under that faction's leader.
					if(province == SetUpAssociations.setup.Qinghai && GentryRelationsFactions[SetUpAssociations.setup.FactionTibet] <20 && GentryRelationsFactions[SetUpAssociations.setup.FactionMaLinQi] >75)
					{
						owner = SetUpAssociations.setup.FactionMaLinQi;
						TaxeCollector = null;
						Armee1Token.unit.manpower = (int)Mathf.Ceil(Armee1Token.unit.manpower *0.5f);
						Armee1Token.unit.Controller = SetUpAssociations.setup.FactionMaLinQi.GetFactionLeader();

						Armee1Token.unit.SetApparence();
						RefreshMapDisplay();

						string message1 = I18n.DisplayText("MonasterySwitchedSides",true);
						AddRapport(message1);
					}
					else if(province == SetUpAssociations.setup.Tibet && GentryRelationsFactions[SetUpAssociations.setup.FactionTibet] <20 && GentryRelationsFactions[SetUpAssociations.setup.FactionNorthFronteerArmy] >75)
					{
						owner = SetUpAssociations.setup.FactionNorthFronteerArmy;
						TaxeCollector = null;
						Armee1Token.unit.manpower = (int)Mathf.Ceil(Armee1Token.unit.manpower *0.5f);
						Armee1Token.unit.Controller = SetUpAssociations.setup.FactionNorthFronteerArmy.GetFactionLeader();

						Armee1Token.unit.SetApparence();
						RefreshMapDisplay();

						string message1 = I18n.DisplayText("MonasterySwitchedSides",true);
						AddRapport(message1);
					}
					else if((province == SetUpAssociations.setup.Xikang || province == SetUpAssociations.setup.Sichuan) && GentryRelationsFactions[SetUpAssociations.setup.FactionTibet] <20 && GentryRelationsFactions[SetUpAssociations.setup.FactionChenXialing] >75)
					{
						owner = SetUpAssociations.setup.FactionChenXialing;
						TaxeCollector = null;
						Armee1Token.unit.manpower = (int)Mathf.Ceil(Armee1Token.unit.manpower *0.5f);
						Armee1Token.unit.Controller = SetUpAssociations.setup.FactionChenXialing.GetFactionLeader();

						Armee1Token.unit.SetApparence();
						RefreshMapDisplay();

						string message1 = I18n.DisplayText("MonasterySwitchedSides",true);
						AddRapport(message1);
					}
					else if(test>GentryRelationsFactions[SetUpAssociations.setup.FactionTibet] && owner == SetUpAssociations.setup.FactionTibet)
					{
						ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionTibet,-1);
						if(province == SetUpAssociations.setup.Qinghai)
						{
							ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionMaLinQi,1);
						}
						
						if(province == SetUpAssociations.setup.Tibet)
						{
							ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionNorthFronteerArmy,1);
						}

						if(province == SetUpAssociations.setup.Xikang || province == SetUpAssociations.setup.Sichuan)
						{
							ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionChenXialing,1);
						}

						string message1 = I18n.DisplayText("MonasteryDefiance",true);
						AddRapport(message1);
					}
					else if(test>GentryRelationsFactions[SetUpAssociations.setup.FactionTibet] && owner == SetUpAssociations.setup.Rebels)
					{
						ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionTibet,-2);
						if(province == SetUpAssociations.setup.Qinghai)
						{
							ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionMaLinQi,5);
						}
						
						if(province == SetUpAssociations.setup.Tibet)
						{
							ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionNorthFronteerArmy,5);
						}

						if(province == SetUpAssociations.setup.Xikang || province == SetUpAssociations.setup.Sichuan)
						{
							ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionChenXialing,5);
						}

						string message1 = I18n.DisplayText("MonasteryDefianceB",true);
						AddRapport(message1);
					}
				}

			}
			else if(Armee2Token.unit!= null && Armee2Token.unit.Monks && Armee2Token.unit.Controller!= null && Armee2Token.unit.Controller.faction!= null && Armee2Token.unit.Controller.faction.nom == "FactionTibet")
			{
				if(TibetanMonks>0 && UnityEngine.Random.Range(-50,101)>GentryRelationsFactions[SetUpAssociations.setup.FactionTibet] && owner == SetUpAssociations.setup.FactionTibet)
				{
					ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionTibet,-1);
					if(province == SetUpAssociations.setup.Qinghai)
					{
						ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionMaLinQi,1);
					}
					
					if(province == SetUpAssociations.setup.Tibet)
					{
						ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionNorthFronteerArmy,1);
					}

					if(province == SetUpAssociations.setup.Xikang || province == SetUpAssociations.setup.Sichuan)
					{
						ChangeRelationWithAllClasses(SetUpAssociations.setup.FactionChenXialing,1);
					}

					string message1 = I18n.DisplayText("MonasteryDefiance",true);
					AddRapport(message1);
				}
			}

			// A revolt roll needs the pending check flag, both army slots empty, and a province
			// that is not a bandit-free zone.
			if(checkRevolte && Armee1Token.unit == null && Armee2Token.unit == null && !testIfBanditFreeZone())
			{
				// The threshold is the owner's peasant and gentry relations plus tradition. more
				// starts in -100..199 and is shifted by local factors. A revolt happens when more
				// exceeds the threshold. Example: 30+40+20 gives 90; a roll of 80 plus 15 monks is
				// 95, minus 20 for police is 75, plus 5 for 5000 refugees is 80, so there is no
				// revolt.
				int testRevolt = PeasantsRelationsFactions[owner]+GentryRelationsFactions[owner]+tradition;
				int more = UnityEngine.Random.Range(-100,200);
				// probability is 0..299 and decides below whether a rebel force becomes spirit
				// soldiers.
				int probability = UnityEngine.Random.Range(0,300);

				more = more + TibetanMonks;

				if(progression_IncreasePoliceForces>=100)
				{
					more = more-20;
				}

				if(progression_FormationMagistrats>=100)
				{
					more = more-20;
				}

				if(progression_Telegraph>=100)
				{
					more = more-5;
				}

				// Mongol banner provinces are more restless under an owner whose home province is
				// outside Mongolia, and calmer under a Mongolian one.
				if(MongolBanner && owner!= null && owner.HomeProvince!= null && !owner.HomeProvince.Mongolia)
				{
					more = more+15;
				}
				else if(MongolBanner && owner!= null && owner.HomeProvince!= null && owner.HomeProvince.Mongolia)
				{
					more = more-15;
				}

				// Only the highest matching refugee tier applies.
				if(Refugees>10000)
				{
					more = more+15;
				}
				else
				if(Refugees>3000)
				{
					more = more+5;
				}
				else
				if(Refugees>0)
				{
					more = more+2;
				}

				
				
				if(more>testRevolt)
				{

					
					string rebelMessage = I18n.DisplayText("PeasantRevolt",true);
					// The message priority matches the spawn priority below, except that golok
					// provinces share the tribal message with desert, steppe and oasis ones.
					if(TibetanMonks>=10)
					{
						rebelMessage = I18n.DisplayText("MonkRevolt",true);
					}
					else if(MongolBanner)
					{
						rebelMessage = I18n.DisplayText("MongolRevolt",true);
					}
					else
					if(Desert || Steppe || OasisTown ||ethnie == "golok")
					{
						rebelMessage = I18n.DisplayText("TribesRevolt",true);
					}
					
					AddRapport(rebelMessage);
					if (PhotonNetwork.IsConnected)
					{
						photonView.RPC("SetMajorReport", RpcTarget.Others, rebelMessage);
					}

					if(TibetanMonks>=10)
					{
						
						SpawnUnitsManager.manager.SpawnMonks(this);

					}
					else if(MongolBanner)
					{
						UniteCombattante monguHOrde = SpawnUnitsManager.manager.SpawnMongolRebels(this);
						monguHOrde.UpdateUniteStrenght();
					}
					else
					if(Desert || Steppe || OasisTown)
					{
						SpawnUnitsManager.manager.SpawnBanditRiders(this);
					}
					else
					if(ethnie == "golok")
					{
						SpawnUnitsManager.manager.SpawnGolokRebels(this);
					}
					else
					if(probability<tradition)
					{
						// Spirit soldiers appear with chance tradition/300. Each later trait is
						// rolled only if the previous one was granted: boxing master at
						// tradition/100, charms at tradition/100, and Jade Emperor at
						// tradition/200.
						UniteCombattante hq =   SpawnUnitsManager.manager.SpawnSpiritSoldiers(this);
						probability = UnityEngine.Random.Range(0,100);

						if(probability<tradition)
						{
							hq.BoxingMaster = true;

							probability = UnityEngine.Random.Range(0,100);

							if(probability<tradition)
							{
								hq.InvicibilityCharms = true;

								probability = UnityEngine.Random.Range(0,200);

								if(probability<tradition)
								{
									hq.JadeEmperor = true;									
								}
							}

							// These RPCs sit inside the boxing-master branch, so the three flags
							// are sent only when a boxing master was granted.
							if (PhotonNetwork.IsConnected)
							{
								hq.photonView.RPC("SetBoxingMaster", RpcTarget.Others,hq.BoxingMaster);
								hq.photonView.RPC("SetInvicibilityCharms", RpcTarget.Others,hq.InvicibilityCharms);
								hq.photonView.RPC("SetJadeEmperor", RpcTarget.Others,hq.JadeEmperor);
							}
						}

						// DareToDie is rolled on its own at tradition/200, whatever the other
						// traits are.
						probability = UnityEngine.Random.Range(0,200);

						if(probability<tradition)
						{
							hq.DareToDie = true;
							if (PhotonNetwork.IsConnected)
							{
								hq.photonView.RPC("SetDareToDie", RpcTarget.Others, 1);
							}
						}

						// The new force reclaims the district only while slot one is still empty
						// after spawning.
						if(Armee1Token.unit==null)
						{
							ActionsManager.manager.ReclaimDistrict(hq.Controller,hq,false);
						}
					}
					else
					{
						UniteCombattante hq = SpawnUnitsManager.manager.SpawnPeasantRebels(this);

						// Lower peasant relations give a bigger, higher-morale rebel force. At 10
						// or less it gains 2000 men and morale 4; from 11 to 25 it gains 1000 and
						// morale 3.
						if(PeasantsRelationsFactions[owner]<=10)
						{
							hq.manpower = hq.manpower + 2000;
							hq.moral = 4;
						}
						else if(PeasantsRelationsFactions[owner]<=25)
						{
							hq.manpower = hq.manpower + 1000;
							hq.moral = 3;
						}
						
						else if(PeasantsRelationsFactions[owner]<=25)
						{
							hq.manpower = hq.manpower + 150;
						}

						// Poor gentry relations arm the rebels: 75 guns at 10 or less and 25 at 25
						// or less, each with one extra morale.
						if(GentryRelationsFactions[owner]<=10)
						{
							hq.guns = 75;
							hq.moral = hq.moral+1;
						}
						else if(GentryRelationsFactions[owner]<=25)
						{
							hq.guns = 25;
							hq.moral = hq.moral+1;
						}

						hq.UpdateUniteStrenght();
					}

					RefreshMapDisplay();

					// After a revolt, a completed police programme takes precedence over merchant
					// militia. Both need slot two free, a tax collector and an owner that is
					// neither rebels nor brigands. Each spawn resets its progression to 0.
					if(progression_IncreasePoliceForces>=100 && Armee2Token.unit == null && TaxeCollector!= null && owner!= SetUpAssociations.setup.Rebels && owner!= SetUpAssociations.setup.Brigands)
					{
						
							UniteCombattante policeHQ =   SpawnUnitsManager.manager.SpawnProvincialPolice(this,TaxeCollector);
							policeHQ.UpdateUniteStrenght();
							policeHQ.SetApparence();
							progression_IncreasePoliceForces = 0;
							RefreshMapDisplay();
					}
					else if(progression_MerchantMilitia>=100 && Armee2Token.unit == null && TaxeCollector!= null && owner!= SetUpAssociations.setup.Rebels && owner!= SetUpAssociations.setup.Brigands)
					{
						progression_MerchantMilitia = 0;
						UniteCombattante policeHQ =   SpawnUnitsManager.manager.SpawnMerchantCorps(this,TaxeCollector);
						policeHQ.SetApparence();
						policeHQ.UpdateUniteStrenght();
						RefreshMapDisplay();
					}

					if (PhotonNetwork.IsConnected)
					{
						photonView.RPC("TriggerRefreshedMapDisplay", RpcTarget.Others);
					}
				}

				// The flag is updated with false once the roll has been made, whether or not a
				// revolt occurred.
				UpdateCheckRevolte(false);

			}
			else if(checkRevolte && Armee1Token.unit!= null && Armee1Token.unit.Monks && Armee1Token.unit.faction !=SetUpAssociations.setup.Rebels)
			{
				Armee1Token.unit.faction = SetUpAssociations.setup.Rebels;
				Armee1Token.unit.Controller = SetUpAssociations.setup.RebelLeader;
				Armee1Token.unit.Tresorier = null;
				Armee1Token.unit.SetApparence();

				owner = SetUpAssociations.setup.Rebels;
				TaxeCollector = null;
				RefreshMapDisplay();

				string rebelMessage = I18n.DisplayText("MonasteryRevolt",true);
				AddRapport(rebelMessage);

				UpdateCheckRevolte(false);
			}
			else
			if(checkRevolte)
			{
				UpdateCheckRevolte(true);
			}
			else
			{
				UpdateCheckRevolte(false);
			}

		}
		else
		{
			checkRevolte = false;
		}

		

	}
}
