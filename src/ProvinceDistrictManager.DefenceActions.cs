/*
 * Builds the list of defence actions for the selected district (`activeDistrict`) and splits them
 * into the fields `listeactions` (enabled) and `listeactionsdisabled`. Each action button's
 * `ActionBtn.testInteractable(null, true)` decides which list it goes into, once the district and
 * player meet that action's own conditions. The district kind picks one branch: desert districts
 * get no actions; then Khanate, Mongol banner and Tibetan highlands are checked in that order;
 * every other district gets the long general list. Some buttons have their influence cost worked
 * out and written in before they are tested. Enabled actions may also reveal quick-slot buttons.
 * In display mode the panels are switched first and `DisplayButtons` runs last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ProvinceDistrictManager : MonoBehaviour
{

	/// <summary>
	/// With `justcompte` true, the panels, wiki and `CurrentActionType` are left alone and
	/// `DisplayButtons` is skipped, so the call just rebuilds both lists and returns the count. The
	/// costs written to buttons, `ShowIndex`, and the quick-slot changes made for enabled actions
	/// still happen in this mode.
	/// </summary>
	public int instantiateActionsDefence(bool justcompte = false)
	{
		// Only when the panel is really being shown do the communist and policies panels close and
		// the policy wiki switch to this district's defence policies.
		if (!justcompte)
		{
			CommunistPanel.SetActive(false);
			PanelPolicies.SetActive(false);
			policiWiki.SetDefencePolicies(activeDistrict);
		}
		// `ShowIndex` is reset to 0 in both modes, so a count-only call also resets whatever
		// position it marks.
		ShowIndex = 0;
		if (!justcompte)
		{
			PanelAction.SetActive(true); 
			CurrentActionType = "Defence";
		}
		// Both lists are new on every call, so nothing carries over from the previous district or
		// from a count-only call.
		listeactions = new List<GameObject>();
		listeactionsdisabled = new List<GameObject>();
		// A desert district matches no branch, so both lists stay empty and the method returns 0.
		if (!activeDistrict.Desert)
		{
			// The branches are exclusive and checked in order: a district flagged both Khanate and
			// MongolBanner gets only the Khanate actions.
			if (activeDistrict.Khanate)
			{
				// The usual pattern: if the gate (here `SmugglingHub`) holds, the action goes into
				// exactly one of the two lists, by `testInteractable`. If the gate fails, it goes
				// into neither. In the else-if form the test is called a second time.
				if (activeDistrict.SmugglingHub && Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(Smugglingrifles);
				}
				else if (activeDistrict.SmugglingHub && !Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactionsdisabled.Add(Smugglingrifles);
				}
				// Cracking down on a strike is offered only when the player's faction owns the
				// district.
				if (activeDistrict.Strike && activeDistrict.owner == GameSetUp.setup.PJ.faction)
				{
					if (CrackDownStrike.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(CrackDownStrike);
					}
					else
					{
						listeactionsdisabled.Add(CrackDownStrike);
					}
				}
				// In Khanate districts, strike mediation is withheld from both the Communists and
				// the URSS factions. The general branch below only excludes the Communists.
				if (activeDistrict.Strike && GameSetUp.setup.PJ.faction != SetUpAssociations.setup.Communists && 
					GameSetUp.setup.PJ.faction != SetUpAssociations.setup.URSS)
				{
					if (DistrictStrikeMediation.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(DistrictStrikeMediation);
					}
					else
					{
						listeactionsdisabled.Add(DistrictStrikeMediation);
					}
				}
				// Communist presence means a CCP cell, a CCP union, or Communist medium influence
				// strictly above 40: an influence of exactly 40 does not qualify. The Communist
				// player never gets this crackdown.
				if ((activeDistrict.CCPcell || activeDistrict.CCPunion 
					|| activeDistrict.GetMediumInfluence(SetUpAssociations.setup.Communists) > 40) && GameSetUp.setup.PJ.faction != SetUpAssociations.setup.Communists)
				{
					if (CrackDownRadicalActivists.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(CrackDownRadicalActivists);
					}
					else
					{
						listeactionsdisabled.Add(CrackDownRadicalActivists);
					}
				}
			}
			else if (activeDistrict.MongolBanner)
			{
				// Wooing the princes has no gate, so in a Mongol banner district it always appears
				// in one of the two lists.
				if(WooPrinces.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(WooPrinces);
				}
				else if (!WooPrinces.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactionsdisabled.Add(WooPrinces);
				}
				// A district has room for a new army when either of its two army tokens has no
				// unit.
				if(activeDistrict.Armee1Token.unit == null || activeDistrict.Armee2Token.unit == null)
				{
					// The base is 25 per army plus 100, and the loop adds 100 more per army,
					// giving 125 per army plus 100. Example with 2 armies: 50 + 100 = 150, plus
					// 200 = 350. Doubling for a non-Mongol player gives 700, and the cap lowers it
					// to 500.
					int coutOffre = GameSetUp.setup.PJ.GetListArmies().Count * 25 + 100;
					foreach (UniteCombattante uni in GameSetUp.setup.PJ.GetListArmies())
					{
						coutOffre += 100;
					} 
					// The two doublings stack. With no armies, a non-Mongol player whose home
					// province is outside Mongolia pays 100 × 2 × 2 = 400.
					if(GameSetUp.setup.PJ.ethnie != "mongol")
					{coutOffre *= 2;} 
					if(!GameSetUp.setup.PJ.faction.HomeProvince.Mongolia)
					{coutOffre *= 2;}
					// The cap comes after both doublings, so any cost above 500 ends at 500. One
					// army and both doublings gives 225 × 4 = 900, which becomes 500.
					if(coutOffre > 500)
					{
						coutOffre = 500;
					}
					// The price and its label are written before `testInteractable` runs, so any
					// check of `coutInfluence` inside that test sees this price, not an older one.
					HireMongolRiders.GetComponent<ActionBtn>().coutInfluence = coutOffre;
					HireMongolRiders.GetComponent<ActionBtn>().txtscoreInfluence.text = coutOffre.ToString();

					if(HireMongolRiders.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(HireMongolRiders);
					}
					else
					{
						listeactionsdisabled.Add(HireMongolRiders);
					}
				}
				if (activeDistrict.SmugglingHub && Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(Smugglingrifles);
				}
				else if (activeDistrict.SmugglingHub && !Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactionsdisabled.Add(Smugglingrifles);
				}
				if(activeDistrict.CCPcell || activeDistrict.CCPunion 
					|| activeDistrict.GetMediumInfluence(SetUpAssociations.setup.Communists) > 40)
				{
					if(GameSetUp.setup.PJ.faction != SetUpAssociations.setup.Communists)
					{
						if (CrackDownRadicalActivists.GetComponent<ActionBtn>().testInteractable(null, true))
						{
							listeactions.Add(CrackDownRadicalActivists);
						}
						else
						{
							listeactionsdisabled.Add(CrackDownRadicalActivists);
						}
					}
					
				}
				// Rallying the Mongol people depends on the player's ethnicity, not on who owns
				// the district.
				if(GameSetUp.setup.PJ.ethnie == "mongol")
				{
					if(RallyMongolPeople.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(RallyMongolPeople);
					}
					else
					{
						listeactionsdisabled.Add(RallyMongolPeople);
					}
				}
			}
			else if (activeDistrict.TibetanHighlands)
			{

				// Here, unlike the Khanate and Mongol branches, an enabled smuggling action also
				// clears quick slot 6 with `HideSlotActions` and shows its quick button. A
				// disabled one leaves the slot alone.
				if (activeDistrict.SmugglingHub && Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(Smugglingrifles);
					HideSlotActions(QuickActionsSlot6);
					SmugglingriflesQuick.gameObject.SetActive(true);
				}
				else if (activeDistrict.SmugglingHub && !Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactionsdisabled.Add(Smugglingrifles);
				}
				if (activeDistrict.CCPcell || activeDistrict.CCPunion
					|| activeDistrict.GetMediumInfluence(SetUpAssociations.setup.Communists) > 40)
				{
					if (GameSetUp.setup.PJ.faction != SetUpAssociations.setup.Communists)
					{
						if (CrackDownRadicalActivists.GetComponent<ActionBtn>().testInteractable(null, true))
						{
							listeactions.Add(CrackDownRadicalActivists);
						}
						else
						{
							listeactionsdisabled.Add(CrackDownRadicalActivists);
						}
					}
				}
				// Every other Tibetan-highland action is only for the player playing
				// `FactionTibet`; other factions get just smuggling and the radical-activist
				// crackdown here.
				if(GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionTibet)
				{
					// At least 5 monks must be in the district; with 4 or fewer, calling them to
					// arms is not listed at all.
					if(activeDistrict.TibetanMonks >= 5 && CallTheMonksToArms.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(CallTheMonksToArms);
					}
					else if(activeDistrict.TibetanMonks >= 5 && !CallTheMonksToArms.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactionsdisabled.Add(CallTheMonksToArms);
					}

					// Unlike the general branch, raising the mintuan here needs no
					// village-assembly progress, only that `progression_MilicesProvinciales` is
					// exactly 0.
					if (activeDistrict.progression_MilicesProvinciales == 0 && FormerMintuan.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(FormerMintuan);
						HideSlotActions(QuickActionsSlot2);
						FormerMintuanQuick.gameObject.SetActive(true);
					}
					else if (activeDistrict.progression_MilicesProvinciales == 0 && !FormerMintuan.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactionsdisabled.Add(FormerMintuan);
					}

					// The merchant militia likewise skips the chamber-of-commerce requirement the
					// general branch has. A militia at 100 progress or more is offered for
					// mobilization just below.
					if (activeDistrict.progression_MerchantMilitia == 0 && RaiseMerchantMilitia.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(RaiseMerchantMilitia);
						HideSlotActions(QuickActionsSlot5);
						RaiseMerchantMilitiaQuick.gameObject.SetActive(true);
					}
					else if (activeDistrict.progression_MerchantMilitia == 0 && !RaiseMerchantMilitia.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactionsdisabled.Add(RaiseMerchantMilitia);
					}

					if (activeDistrict.progression_MerchantMilitia >= 100 && MobilizeMerchantCorps.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(MobilizeMerchantCorps);
					}
					else if (activeDistrict.progression_MerchantMilitia >= 100  && !MobilizeMerchantCorps.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactionsdisabled.Add(MobilizeMerchantCorps);
					}
					if (activeDistrict.Minutan && MobilizeMinutan.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(MobilizeMinutan);
					}
					else if (activeDistrict.Minutan && !MobilizeMinutan.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactionsdisabled.Add(MobilizeMinutan);
					}
					if (activeDistrict.Armee1Token.unit == null || activeDistrict.Armee2Token.unit == null)
					{
						// Army cost is 100 per existing army plus 100, with no cap and no
						// doubling. Examples: 0 armies gives 100, 3 armies gives 400.
						int coutOffre = GameSetUp.setup.PJ.GetListArmies().Count;
						coutOffre = (coutOffre * 100) + 100;
						CreateArmy.GetComponent<ActionBtn>().coutInfluence = coutOffre;
						CreateArmy.GetComponent<ActionBtn>().txtscoreInfluence.text = coutOffre.ToString();
						if (CreateArmy.GetComponent<ActionBtn>().testInteractable(null, true))
						{
							listeactions.Add(CreateArmy);
						}
						else
						{
							listeactionsdisabled.Add(CreateArmy);
						}
					}
					
					// Cavalry armies use the same cost, but only in districts with a non-null
					// province that is not marked South. The null check comes first, so
					// `province.South` is never read when `province` is null.
					if(activeDistrict.province != null && !activeDistrict.province.South && 
						(activeDistrict.Armee1Token.unit == null || activeDistrict.Armee2Token.unit == null))
					{
						int coutOffre = GameSetUp.setup.PJ.GetListArmies().Count;
						coutOffre = (coutOffre * 100) + 100;
						CreateCavalryArmy.GetComponent<ActionBtn>().coutInfluence = coutOffre;
						CreateCavalryArmy.GetComponent<ActionBtn>().txtscoreInfluence.text = coutOffre.ToString();
						if (CreateCavalryArmy.GetComponent<ActionBtn>().testInteractable(null, true))
						{
							listeactions.Add(CreateCavalryArmy);
						}
						else
						{
							listeactionsdisabled.Add(CreateCavalryArmy);
						}
					}
				}
			}
			else
			{

			// The general branch: any non-desert district that is not a Khanate, a Mongol banner
			// or a Tibetan highland district.
			if (activeDistrict.Strike && activeDistrict.owner == GameSetUp.setup.PJ.faction)
			{
				if (CrackDownStrike.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(CrackDownStrike);
				}
				else
				{
					listeactionsdisabled.Add(CrackDownStrike);
				}
			}
			if (activeDistrict.Strike && GameSetUp.setup.PJ.faction != SetUpAssociations.setup.Communists)
			{
				if (DistrictStrikeMediation.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(DistrictStrikeMediation);
				}
				else
				{
					listeactionsdisabled.Add(DistrictStrikeMediation);
				}
			}
			// Offered only to the GMD player, and only while the GMD's `promoteNorthernExpedition`
			// flag is set and this district has not yet been promoted.
			if (!activeDistrict.NorthernExpeditionPromoted && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GMD && SetUpAssociations.setup.GMD.promoteNorthernExpedition)
			{
				if (PromoteNorthernExpedition.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(PromoteNorthernExpedition);
				}
				else
				{
					listeactionsdisabled.Add(PromoteNorthernExpedition);
				}
			}

			// The test is part of the first condition. The else-if repeats only the gate, so when
			// the test fails the action still goes into the disabled list without a second call.
			if(activeDistrict.WhiteRussians && activeDistrict.Railways &&
				activeDistrict.progression_ArmoredTrain <= 0 && BuildArmoredTrain.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(BuildArmoredTrain);
			}
			else if (activeDistrict.WhiteRussians && activeDistrict.Railways &&
				activeDistrict.progression_ArmoredTrain <= 0)
			{
				listeactionsdisabled.Add(BuildArmoredTrain);
			}

			// Raising the mintuan here also needs village assemblies at 100 or more.
			if (activeDistrict.progression_AssembleesVillageoises >= 100 && 
				activeDistrict.progression_MilicesProvinciales == 0 && FormerMintuan.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(FormerMintuan);
				HideSlotActions(QuickActionsSlot2);
				FormerMintuanQuick.gameObject.SetActive(true);
			}
			else if (activeDistrict.progression_AssembleesVillageoises >= 100 && 
				activeDistrict.progression_MilicesProvinciales == 0 && !FormerMintuan.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactionsdisabled.Add(FormerMintuan);
			}
			// The merchant militia here also needs the district chamber of commerce at 100 or
			// more.
			if (activeDistrict.progression_MerchantMilitia == 0 && 
				activeDistrict.progression_ChambresCommercesDistrict >= 100
				&& RaiseMerchantMilitia.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(RaiseMerchantMilitia);
				HideSlotActions(QuickActionsSlot5);
				RaiseMerchantMilitiaQuick.gameObject.SetActive(true);
			}
			else if (activeDistrict.progression_MerchantMilitia == 0 && 
				activeDistrict.progression_ChambresCommercesDistrict >= 100
				&& !RaiseMerchantMilitia.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactionsdisabled.Add(RaiseMerchantMilitia);
			}
			if (activeDistrict.progression_MerchantMilitia >= 100 && MobilizeMerchantCorps.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(MobilizeMerchantCorps);
			}
			else if (activeDistrict.progression_MerchantMilitia >= 100 && !MobilizeMerchantCorps.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactionsdisabled.Add(MobilizeMerchantCorps);
			}
			if (activeDistrict.Minutan && MobilizeMinutan.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(MobilizeMinutan);
			}
			else if (activeDistrict.Minutan && !MobilizeMinutan.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactionsdisabled.Add(MobilizeMinutan);
			}
			// The provincial police can be mobilized once the police-force increase reaches 100,
			// which is the same point at which that increase stops being offered.
			if(activeDistrict.progression_IncreasePoliceForces >= 100 && MobilizeProvincialPolice.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(MobilizeProvincialPolice);
			}
			else if (activeDistrict.progression_IncreasePoliceForces >= 100 && !MobilizeProvincialPolice.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactionsdisabled.Add(MobilizeProvincialPolice);
			}
			if (activeDistrict.SmugglingHub && Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactions.Add(Smugglingrifles);
				HideSlotActions(QuickActionsSlot6);
				SmugglingriflesQuick.gameObject.SetActive(true);
			}
			else if (activeDistrict.SmugglingHub && !Smugglingrifles.GetComponent<ActionBtn>().testInteractable(null, true))
			{
				listeactionsdisabled.Add(Smugglingrifles);
			}
			if (activeDistrict.Armee1Token.unit == null || activeDistrict.Armee2Token.unit == null)
			{
				int coutOffre = GameSetUp.setup.PJ.GetListArmies().Count;
				coutOffre = (coutOffre * 100) + 100;
				CreateArmy.GetComponent<ActionBtn>().coutInfluence = coutOffre;
				CreateArmy.GetComponent<ActionBtn>().txtscoreInfluence.text = coutOffre.ToString();
				if (CreateArmy.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(CreateArmy);
				}
				else
				{
					listeactionsdisabled.Add(CreateArmy);
				}
			}
			if (activeDistrict.province != null && !activeDistrict.province.South)
			{
				if (activeDistrict.Armee1Token.unit == null || activeDistrict.Armee2Token.unit == null)
				{
					int coutOffre = GameSetUp.setup.PJ.GetListArmies().Count;
					coutOffre = (coutOffre * 100) + 100;
					CreateCavalryArmy.GetComponent<ActionBtn>().coutInfluence = coutOffre;
					CreateCavalryArmy.GetComponent<ActionBtn>().txtscoreInfluence.text = coutOffre.ToString();
					if (CreateCavalryArmy.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(CreateCavalryArmy);
					}
					else
					{
						listeactionsdisabled.Add(CreateCavalryArmy);
					}
				}
			}
			// Buying trucks needs a major port or a railway.
			if(activeDistrict.PortMajeur || activeDistrict.Railways)
			{
				if (BuyTrucks.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(BuyTrucks);
				}
				else
				{
					listeactionsdisabled.Add(BuyTrucks);
				}
			}



			// Zhuang self-government is only for the `OldGuangxiClique` player, in a Zhuang
			// district that does not yet govern itself.
			if (!activeDistrict.selfgovernment && activeDistrict.ethnie == "zhuang" && GameSetUp.setup.PJ.faction == SetUpAssociations.setup.OldGuangxiClique)
			{
				if (ZhuangSelfGovernment.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(ZhuangSelfGovernment);
				}
				else
				{
					listeactionsdisabled.Add(ZhuangSelfGovernment);
				}
			}
			// Police reform, police forces, justice reform, magistrates and the anti-smuggling
			// brigade all share `QuickActionsSlot3`. Each one that is enabled calls
			// `HideSlotActions` on that slot again before showing its own quick button, in the
			// order they appear here.
			if(activeDistrict.progression_reformePolice <= 0 && activeDistrict.CapitaleProvince)
			{
				if (ReformePolice.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(ReformePolice);
					HideSlotActions(QuickActionsSlot3);
					ReformePoliceQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(ReformePolice);
				}
			}
			if (activeDistrict.progression_IncreasePoliceForces <= 0)
			{
				if (IncreasePoliceForces.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(IncreasePoliceForces);
					HideSlotActions(QuickActionsSlot3);
					IncreasePoliceForcesQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(IncreasePoliceForces);
				}
			}

			// The weapons chain is repair shop, then arsenal, then `Arsenal2`, then `Arsenal3`.
			// The repair shop is offered only while no stage has started. Each later stage is
			// offered when its own progression is at or below 0 and the stage before it has
			// reached 100.
			if (activeDistrict.progression_WeaponRepareShop <= 0 && activeDistrict.progression_DevelopperArsenal <= 0 &&
				activeDistrict.progression_Arsenal2 <= 0 && activeDistrict.progression_Arsenal3 <= 0)
			{
				if (WeaponRepareShop.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(WeaponRepareShop);
					HideSlotActions(QuickActionsSlot1);
					WeaponRepareShopQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(WeaponRepareShop);
				}
			}
			// Example: repair shop at 100 and arsenal at 0 offers `DevelopperArsenal`. The repair
			// shop drops out because its progression is now above 0.
			if (activeDistrict.progression_DevelopperArsenal <= 0 && activeDistrict.progression_WeaponRepareShop >= 100)
			{
				if (DevelopperArsenal.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(DevelopperArsenal);
					HideSlotActions(QuickActionsSlot1);
					DevelopperArsenalQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(DevelopperArsenal);
				}
			}
			if (activeDistrict.progression_Arsenal2 <= 0 && activeDistrict.progression_DevelopperArsenal >= 100)
			{
				if (Arsenal2.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(Arsenal2);
					HideSlotActions(QuickActionsSlot1);
					Arsenal2Quick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(Arsenal2);
				}
			}
			// The last arsenal stage also needs a major port or a railway. Without either, it is
			// left out of both lists.
			if (activeDistrict.progression_Arsenal3 <= 0 && activeDistrict.progression_Arsenal2 >= 100)
			{
				if (activeDistrict.PortMajeur || activeDistrict.Railways)
				{
					if (Arsenal3.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(Arsenal3);
						HideSlotActions(QuickActionsSlot1);
						Arsenal3Quick.gameObject.SetActive(true);
					}
					else
					{
						listeactionsdisabled.Add(Arsenal3);
					}
				}

			}

			// The justice chain: the justice reform is offered until started, and training
			// magistrates opens once the reform has reached 100.
			if (activeDistrict.progression_ReformeJustice <= 0)
			{
				if (ReformeJustice.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(ReformeJustice);
					HideSlotActions(QuickActionsSlot3);
					ReformeJusticeQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(ReformeJustice);
				}
			}

			if (activeDistrict.progression_FormationMagistrats <= 0 && activeDistrict.progression_ReformeJustice >= 100)
			{
				if (FormationMagistrats.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(FormationMagistrats);
					HideSlotActions(QuickActionsSlot3);
					FormationMagistratsQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(FormationMagistrats);
				}
			}
			// The anti-smuggling brigade opens once police forces reach 100. It then opens the
			// opium suppression office, but only for factions whose `OpiumSuppressionBureau` flag
			// is set.
			if (activeDistrict.progression_AntiSmugglingBrigade <= 0 &&
				activeDistrict.progression_IncreasePoliceForces >= 100)
			{
				if (AntiSmugglingBrigade.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(AntiSmugglingBrigade);
					HideSlotActions(QuickActionsSlot3);
					AntiSmugglingBrigadeQuick.gameObject.SetActive(true);
				}
				else
				{
					listeactionsdisabled.Add(AntiSmugglingBrigade);
				}
			}

			if (activeDistrict.progression_OpiumSuppressionOffice <= 0 &&
				activeDistrict.progression_AntiSmugglingBrigade >= 100 && GameSetUp.setup.PJ.faction.OpiumSuppressionBureau)
			{
				if (OpiumSuppressionOffice.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(OpiumSuppressionOffice);
				}
				else
				{
					listeactionsdisabled.Add(OpiumSuppressionOffice);
				}
			}
			// Once the opium office reaches 100, selling licenses is offered to those same
			// factions.
			if(activeDistrict.progression_OpiumSuppressionOffice >= 100 && GameSetUp.setup.PJ.faction.OpiumSuppressionBureau)
			{
				if (SellingOpiumLicenses.GetComponent<ActionBtn>().testInteractable(null, true))
				{
					listeactions.Add(SellingOpiumLicenses);
				}
				else
				{
					listeactionsdisabled.Add(SellingOpiumLicenses);
				}
				// Central government control is offered only when someone other than the player is
				// the district's tax collector.
				if(activeDistrict.TaxeCollector != GameSetUp.setup.PJ)
				{
					if (CentralGovernmentControl.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(CentralGovernmentControl);
					}
					else
					{
						listeactionsdisabled.Add(CentralGovernmentControl);
					}
				}

			}
			if (activeDistrict.CCPcell || activeDistrict.CCPunion
					|| activeDistrict.GetMediumInfluence(SetUpAssociations.setup.Communists) > 40)
			{
				if (GameSetUp.setup.PJ.faction != SetUpAssociations.setup.Communists)
				{
					if (CrackDownRadicalActivists.GetComponent<ActionBtn>().testInteractable(null, true))
					{
						listeactions.Add(CrackDownRadicalActivists);
					}
					else
					{
						listeactionsdisabled.Add(CrackDownRadicalActivists);
					}
				}
			}
			}
		}
		// The buttons are laid out only in display mode, after both lists are complete.
		if (!justcompte)
		{
			DisplayButtons();
		}
		
		// Only enabled actions are counted; disabled ones are shown but leave the return value
		// unchanged.
		return listeactions.Count;
	}
}
