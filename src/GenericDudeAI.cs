/*
 * Runs one turn of computer-controlled behaviour for one non-player character. Resolve builds a
 * weighted list of role strings from the character's flags, draws one at random, and runs only the
 * block for that role. Those blocks issue game actions through ActionsManager.manager and move
 * armies through SpawnUnitsManager.manager, using destinations from the AIManager. Working lists
 * (owned districts, tax, strike and agitation districts, bandit units, enemy characters) are
 * declared once and filled only by the chosen block. Most actions depend on the character's
 * current Energie, Argent, Influence and Partisans and on the turn number modulo 2, 3, 4 or 10.
 * The peasant leader role is handed whole to a separate AI object, and every role ends with a
 * chance of taking money and influence from the faction's richest character.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System;
public class GenericDudeAI : MonoBehaviour {
    /// <summary>
    /// Supplies every army destination used below: best supplied, offensive, infiltration, toward
    /// the capital and random. Only the officer, gangman, warlord and bandit blocks read it.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Compared by reference with pj.faction. The political worker, unionist and peasant leader
    /// roles are offered only to members of this faction, and its diplomats never sell foreign
    /// rights. It is also the key used to rank districts by peasant relations before a crackdown on
    /// agitation.
    /// </summary>
    public FactionManager Communists;
    /// <summary>
    /// An army unit whose faction is this one counts as a bandit unit in the district scans. That
    /// makes it a candidate for recruitment or for hiring henchmen.
    /// </summary>
    public FactionManager Bandits;
    /// <summary>
    /// Receives the whole turn when the peasantleader role is drawn. The closing money transfer
    /// check still runs after it.
    /// </summary>
    public Hunan1927peasantleaderAI peasantleaderAI;
    /// <summary>
    /// Called once per character per turn. It reads and changes pj's resources and armies and uses
    /// GameSetUp.setup.Turn for the periodic rules, so a character can act differently on turn 6
    /// (divisible by 2 and 3) than on turn 7.
    /// </summary>
    public void Resolve(PnjManager pj) {
        // Cleared first so the biography line only shows text set during this call. When several
        // steps below set it, the last one wins.
        pj.AIbio = "";
        List<UniteCombattante> armies = pj.GetListArmies ();
        // Gives each army a random key from 1 to 10 and sorts on it, a rough shuffle. LINQ sorting
        // is stable, so armies with equal keys keep the order GetListArmies returned. The order
        // decides which army is served first while Energie and Argent last.
        armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
        // These lists stay empty unless the drawn role's block fills them. Only one role block
        // runs per call, so nothing filled in one block is read by another.
        List<ProvinceSpots> curDistricts = new List<ProvinceSpots>();
        List<ProvinceSpots> taxesdistricts = new List<ProvinceSpots>();
        List<ProvinceSpots> StrikeNeeds = new List<ProvinceSpots>();
        List<ProvinceSpots> CommunistAgitationNeeds = new List<ProvinceSpots>();
        List<UniteCombattante> banditsHere = new List<UniteCombattante>();
        List<PnjManager> enemiesHere = new List<PnjManager>();
        //We have a list of decision possibilities
        List<string> AIdecision = new List<string>();
        // idle is always added, so the list is never empty. A character with no role flags only
        // reaches the final transfer check.
        AIdecision.Add("idle");
        if (pj.statesman) {AIdecision.Add("statesman");}
        // The three Communist-only roles need both the flag and membership of the Communists
        // faction; a flagged character of any other faction never gets them.
        if (pj.politicalworker && pj.faction == Communists) {AIdecision.Add("politicalworker");} 
        if (pj.unionist && pj.faction == Communists) {AIdecision.Add("unionist");} 
        if (pj.peasantleader && pj.faction == Communists) {AIdecision.Add("peasantleader");} 
        // Duplicate entries act as weights for the uniform draw below. An officer with no other
        // flag has idle plus three officer entries, so officer is drawn three times in four.
        if (pj.officer) {AIdecision.Add("officer");AIdecision.Add("officer");AIdecision.Add("officer");}//to make it more active
        // Adding an idle entry next to the role lowers how often the role is chosen. A pure
        // diplomat has two idle entries and one diplomat entry, so it acts on about one turn in
        // three.
        if (pj.diplomat) {AIdecision.Add("diplomat");AIdecision.Add("idle");}//to not make it overactive
        if (pj.spy) {AIdecision.Add("spy");AIdecision.Add("idle");}//to not make it overactive
        // The flag is read from gamgman while the entry added is gangman. This string must match
        // the one tested by the gangman block exactly for that block to run.
        if (pj.gamgman) {AIdecision.Add("gangman");AIdecision.Add("idle");}
        if (pj.terrorist) {AIdecision.Add("terrorist");AIdecision.Add("idle");}
        if (pj.police) {AIdecision.Add("police");}
        if (pj.gentry) {AIdecision.Add("gentry");AIdecision.Add("idle");}
        if (pj.theorist) {AIdecision.Add("theorist");AIdecision.Add("idle");}
        if (pj.warlord) {AIdecision.Add("warlord");AIdecision.Add("warlord");}//to be more active
        if (pj.bandit) {AIdecision.Add("bandit");AIdecision.Add("idle");}
        // Playboy adds only idle, which makes the character's other roles less likely to be drawn.
        if (pj.playboy) {AIdecision.Add("idle");}
        //we decide and roll a decision based upon that
        int randomMax = AIdecision.Count;
        // Unity's integer Random.Range excludes the maximum, so choice runs from 0 to Count - 1
        // and every entry has the same chance.
        int choice = UnityEngine.Random.Range (0, randomMax);
        string decision = "idle";
        //we test after for the case #of options is 0. So we dont try to decide if this leader has no options.
        if (AIdecision.Count > 0) {
            decision = AIdecision [choice];
        }
            //We roll an action.
        if (decision == "officer") {
            foreach (UniteCombattante army in armies) {
                // Reclaiming needs a non-desert district whose owner is not allied with the army's
                // faction and which holds no enemy unit, plus 3 Energie and a non-empty army.
                // Energie is read again for each army, so if earlier calls lowered it, the
                // remaining armies are skipped.
                if (army.provinceSpots != null && !army.provinceSpots.Desert && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit (army) && pj.Energie >= 3 && army.manpower > 0) {
                    ActionsManager.manager.ReclaimDistrict (pj, army);
                }
            }
            foreach (UniteCombattante army in armies) {
                // Only unpaid armies under 50 loyalty are funded, and both options need at least
                // the army's calculatePay amount. A bandit unit is made regular instead of being
                // paid.
                if (! army.Paid && army.loyaute < 50) {
                    if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay ()) {
                        ActionsManager.manager.TurnIntoRegular (pj, army);
                    } else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay ()) {
                        ActionsManager.manager.PayTroops (pj, army);
                        // Records pj as the army's Tresorier. The warlord and bandit blocks pay
                        // troops without setting it.
                        army.Tresorier = pj;
                    }
                }
                if (army.provinceSpots != null) {
                    // Porters, levies and training are all skipped while the army stands on steppe
                    // or desert.
                    if (!army.provinceSpots.Steppe && !army.provinceSpots.Desert) {
                        // Porters are added while coolies is below manpower, for Soldats units
                        // that are not cavalry, at 1 Energie.
                        if (army.coolies < army.manpower && army.Soldats && !army.Cavalry && pj.Energie >= 1 && army.provinceSpots != null) {
                            ActionsManager.manager.RecruitCoolies (pj, army);
                        }
                        // Levying takes precedence over training. An army of 10000 men or fewer is
                        // levied when pj has 2 Energie and 100 Argent. Otherwise training is tried
                        // only on every third turn, for armies of at least 8000 with quality under
                        // 1. A 12000-man army trains on turn 9 but gets neither on turn 10.
                        if (army.Soldats && army.manpower <= 10000 && pj.Energie >= 2 && pj.Argent >= 100) {
                            ActionsManager.manager.LeverTroupes (pj, army);
                        } else if (GameSetUp.setup.Turn % 3 == 0 && army.manpower >= 8000 && army.qualite < 1 && pj.Energie >= 2) {
                            ActionsManager.manager.TrainTroops (pj, army);
                        }
                    }
                    // The character travels to the army's province before giving orders, which
                    // needs more than 1 Energie. Armies come in shuffled order, so the character
                    // can travel several times in one turn.
                    if (pj.Energie > 1 && army.provinceSpots.province != pj.Localisation) {
                        ActionsManager.manager.Voyager (pj, army.provinceSpots.province);
                    }
                    // The destination depends on size. 6000 men or more go offensive, 3000 or
                    // fewer infiltrate, and anything in between keeps the best-supplied district,
                    // so a 4500-man army heads for supply. If the chosen query returns null, the
                    // army heads toward the capital.
                    ProvinceSpots dDest = ai.GetDestinationBestSupplied (army);
                    if (army.manpower >= 6000) {
                        dDest = ai.GetDestinationOffensifSoldats (army);
                    }//infiltrate when manpower <3k and offensive when >6k
                    else if (army.manpower <= 3000) {
                        dDest = ai.GetDestinationInfiltration (army);
                    }
                    if (dDest == null) {
                        dDest = ai.GetSpotTowardCapital (army.provinceSpots, army);
                    }
                    if (dDest != null) {
                        // Movement roll. When CalculateNoMoveChances exceeds the army's loyalty,
                        // the army stays put, is marked Pinned and costs its Controller one
                        // Energie. The stalled army may then plunder at morale 2 or less and
                        // recruit porters. Otherwise a moving token is spawned from its district
                        // to the destination.
                        if (army.CalculateNoMoveChances () > army.loyaute) {
                            army.Pinned = true;
                            army.Controller.Energie--;
                            if (army.Soldats && pj.Energie >= 1 && army.moral <= 2) {
                                ActionsManager.manager.Plunder (pj, army);
                            }
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1) {
                                ActionsManager.manager.RecruitCoolies (pj, army);
                            }
                        } else {
                            SpawnUnitsManager.manager.SpawnMovingToken (army.provinceSpots, dDest, army);
                        }
                    }
                }
            }
            //Lets recruit bandits if we have some bandits around
            if (armies.Count <= 0) {
                // Reached only when the character commands no army. Both army slots of every
                // district in the current province are searched for units of the Bandits faction.
                banditsHere = new List<UniteCombattante> ();
                foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                    if (spot.Armee1Token.unit != null) {
                        if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                        }
                    }
                    if (spot.Armee2Token.unit != null) {
                        if (spot.Armee2Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee2Token.unit);
                        }
                    }
                }
                if (armies.Count <= 0 && banditsHere.Count > 0) {
                    foreach (UniteCombattante bandit in banditsHere) {
                        // Recruiting costs half the unit's pay, so a bandit unit whose
                        // calculatePay is 80 needs 40 Argent, plus 2 Energie. The break limits
                        // this to one recruitment per turn.
                        if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay () *0.5) {
                            ActionsManager.manager.RecruitBandits (pj, bandit, false, false);
                            break;
                        }
                    }
                }
            }
        }
        // Statesman turn. It sorts the districts of the current province, then develops one random
        // owned district, or travels when none is owned. It may then pay one army and do political
        // networking.
        if (decision == "statesman") {
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                // Districts owned by pj's faction go into curDistricts and, where they qualify,
                // into the tax, strike and agitation lists. A strike counts only when no unit
                // hostile to pj's faction stands in the district.
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                // Only the first army slot is searched for bandits here; the officer scan also
                // searches Armee2Token.
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            if (curDistricts.Count > 0 && pj.Localisation != null) {
                // A random key from 0 to 99 per district gives a rough shuffle, and the first
                // district is the one worked on this turn.
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                // The village assembly and peasant training tests are separate ifs. Both can run
                // on the same district in one turn if resources last.
                if (spot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5) {
                    ActionsManager.manager.VillageAssembly (pj, spot);
                } 
                if (spot.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15) {
                    ActionsManager.manager.FormationPaysans (pj, spot);
                } 
                //Modern Market chain
                if (spot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50) {
                    // Market chain, an else-if ladder where only the first matching step runs. The
                    // chamber of commerce comes first. The bank system and uniform weights need
                    // the chamber at 100 progress, then militia, police reform and more police
                    // follow. With the chamber at 100, roads built and no bank yet, a statesman
                    // with 120 Influence, 250 Argent and 4 Energie gets the bank system.
                    ActionsManager.manager.DistrictChamberCommerce (pj, spot); 
                } else if (!spot.Roads && spot.progression_Routes == 0 && pj.Energie >= 2) {
                    ActionsManager.manager.RoadBuilding (pj, spot);
                } else if (spot.progression_SystemBancaireProvincial <= 0 && spot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200) {
                    ActionsManager.manager.DistrictBankSystem (pj, spot);
                } else if (spot.progression_PoidsEtMesures <= 0 && spot.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5) {
                    ActionsManager.manager.UniformisationMesures (pj, spot);
                } else if (spot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25) {
                    ActionsManager.manager.FormerMintuan (pj, spot); 
                } else if (spot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75) {
                    ActionsManager.manager.ReformePolice (pj, spot);
                } else if(spot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500) {
                    ActionsManager.manager.IncreasePoliceForces (pj, spot);
                }
                //Education chain
                if (spot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10) {
                    // Education chain: primary schooling comes first, and girls' vocational
                    // schools follow once primary schooling reaches 100. Otherwise the district is
                    // supervised whenever 3 Energie remain.
                    ActionsManager.manager.PrimarySchooling (pj, spot);
                } else if (spot.progression_PrimarySchooling >= 100 && spot.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5) {
                    ActionsManager.manager.GirlsVocationalSchools (pj, spot);
                } else if (pj.Energie >= 3) {
                    ActionsManager.manager.SuperviseDistrict (pj, spot);
                }
            } else if (curDistricts.Count <= 0 && pj.Localisation != pj.province) {
                // With no owned district in the current province, the statesman goes to its own
                // province. When already there, it goes to the faction's home province.
                ActionsManager.manager.Voyager (pj, pj.province);
            } else if (curDistricts.Count <= 0 && pj.Localisation != pj.faction.HomeProvince) {
                ActionsManager.manager.Voyager (pj, pj.faction.HomeProvince);
            }
            // Above 100 Argent, active armies are sorted largest first. The first one in the
            // character's province and faction that is unpaid, under 60 loyalty and affordable is
            // paid. The break keeps it to one payment per turn.
            if (pj.Argent > 100) { 
                List<UniteCombattante> Armees = ListManager.manager.GetListActiveArmees(); 
                Armees = Armees.ToList().OrderByDescending(item => item.manpower).ToList();
                foreach (UniteCombattante unit in Armees) {
                    if (unit.province == pj.Localisation && unit.faction == pj.faction && unit.provinceSpots != null) {
                        if (! unit.Paid && unit.loyaute < 60 && pj.Energie >= 1 && pj.Argent >= unit.calculatePay ()) {
                            ActionsManager.manager.PayTroops (pj, unit);
                            unit.Tresorier = pj;
                            break;
                        }
                    }
                }
                
            }
            // On every third turn, a statesman with loyalty under 30 networks and records it in
            // its biography. The diplomat block uses the same rule on even turns.
            if (pj.Loyaute < 30 && pj.Energie >= 3 && pj.Influence >= 5 && pj.Argent >= 5 && GameSetUp.setup.Turn % 3 == 0) {
                ActionsManager.manager.PoliticalNetworking (pj);
                // The localised template holds a [Player] placeholder, which is replaced by the
                // localised character name.
                pj.AIbio = I18n.DisplayText("Activepoliticalnetworking",true).Replace("[Player]", I18n.DisplayText(pj.nom, true));
            }
        }


        // Diplomat turn. It gathers characters of other factions in the same location and may
        // network. Every tenth turn it sells foreign exploitation rights in one owned district,
        // and it then deals with a single foreign character.
        if (decision == "diplomat") {
            // Any character of a different faction counts here, allies included, because only
            // faction inequality is tested.
            foreach (PnjManager other in ListManager.manager.GetListPersosInGame()) {
                if (other.Localisation == pj.Localisation && other.faction != pj.faction) {
                    enemiesHere.Add (other);
                }
            }
            enemiesHere = enemiesHere.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();

            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            if (pj.Loyaute < 30 && pj.Energie >= 3 && pj.Influence >= 5 && pj.Argent >= 5 && GameSetUp.setup.Turn % 2 == 0) {
                ActionsManager.manager.PoliticalNetworking (pj);
                pj.AIbio = I18n.DisplayText("Activepoliticalnetworking",true).Replace("[Player]", I18n.DisplayText(pj.nom, true));
            }

            // Every tenth turn, outside the Communists, one random owned district is offered to
            // foreigners. Northern districts go to Japan and southern ones to the USA, only while
            // InterestJapan or InterestUSA is still false; a district in neither region is
            // skipped.
            if (curDistricts.Count > 0 && pj.Localisation != null && GameSetUp.setup.Turn % 10 == 0 && pj.faction != Communists) {
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                if (spot.province.North && pj.faction != Communists && spot.InterestJapan == false && pj.Influence >= 10 && pj.Energie >= 2) {
                    ActionsManager.manager.GiveExplotationsRightsToForeignersJapan (pj, spot);
                    pj.AIbio = I18n.DisplayText("ActiveSellingJapan",true).Replace("[Player]", I18n.DisplayText(pj.nom, true)).Replace("[spot]", I18n.DisplayText(spot.nom, true));
                } else if (spot.province.South && pj.faction != Communists && spot.InterestUSA == false && pj.Influence >= 10 && pj.Energie >= 2) {
                    ActionsManager.manager.GiveExplotationsRightsToForeignersUSA (pj, spot);
                    pj.AIbio = I18n.DisplayText("ActiveSellingUSA",true).Replace("[Player]", I18n.DisplayText(pj.nom, true)).Replace("[spot]", I18n.DisplayText(spot.nom, true));
                } 
            }
            //get in touch
            foreach (PnjManager pjs in enemiesHere) {
                // Only the first character in the shuffled list is handled. Contact is made when
                // pj's intelligence on that person is 5 or less. The loop then stops if Energie is
                // under 2 or Influence under 25, otherwise it investigates loyalty, and the final
                // break ends the loop either way.
                if (pj.IntelligencePJs [pjs] <= 5 && pj.Energie >= 2 && pj.Influence >= 10) {
                    ActionsManager.manager.GetInTouch (pj, pjs);
                }
                if (pj.Energie < 2 || pj.Influence < 25) {
                    break;
                }
                //Investigate
                ActionsManager.manager.InvestigateLoyalty (pj, pjs);
                break;
            }
        }
        // Spy turn. It finds characters of other factions here and bandit units in both army
        // slots, hires henchmen, shadows and works on foreign armies. On even turns it also runs
        // counter-intelligence on the least loyal friendly army.
        if (decision == "spy") {
            //Meet Men
            foreach (PnjManager other in ListManager.manager.GetListPersosInGame()) {
                if (other.Localisation == pj.Localisation && other.faction != pj.faction) {
                    enemiesHere.Add (other);
                }
            }
            enemiesHere = enemiesHere.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();

            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
                if (spot.Armee2Token.unit != null) {
                    if (spot.Armee2Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee2Token.unit);
                    }
                }
            }
            // Partisans is tested once, before the loop. While Argent stays at 5 or more and
            // Energie above 0, henchmen are hired from every bandit unit found.
            if (banditsHere.Count > 0 && pj.Partisans < 3) {
                foreach (UniteCombattante bandit in banditsHere) {
                    if (pj.Argent >= 5 && pj.Energie > 0) {
                        ActionsManager.manager.HireBanditsHenchmen (pj, bandit);
                    }
                }
            }
            //Follow
            foreach (PnjManager pjs in enemiesHere) {
                // Every foreign character here is shadowed while the spy keeps Energie above 0 and
                // at least 3 Partisans, with both re-read for each target.
                if (pj.Energie > 0 && pj.Partisans >= 3) {
                    ActionsManager.manager.Shadow (pj, pjs);
                }
            }
            //Bribe soldiers
            {
            // The surrounding braces give this list its own scope, so the same name can be
            // declared again below. Here it collects armies of other factions: Soldats units with
            // a controller, men, and loyalty under 50.
            List<UniteCombattante> FriendlyArmyHere = new List<UniteCombattante>();
            foreach (UniteCombattante unit in ListManager.manager.GetListArmees()) {
                if (unit.province == pj.Localisation && unit.loyaute < 50 && unit.manpower > 0 && unit.Controller != null) {
                    if (unit.Soldats && unit.faction != pj.faction) {
                        FriendlyArmyHere.Add (unit);
                    }
                }
            }
            if (FriendlyArmyHere.Count > 0) {
                // Sorting by loyalty, lowest first, targets the least loyal army. At loyalty 20 or
                // less, with relations of 70 or more toward pj's faction, pay money and 25
                // Influence, it is turned. Otherwise it gets a money bribe at 25 Argent, else an
                // honour bribe at 25 Influence, each for 1 Energie.
                FriendlyArmyHere = FriendlyArmyHere.OrderBy (c => c.loyaute).ToList ();
                UniteCombattante unit = FriendlyArmyHere [0];
                if (unit.loyaute <= 20 && unit.RelationsFactions [pj.faction] >= 70 && pj.Argent >= unit.calculatePay() && pj.Influence >= 25 && pj.Energie >= 1) {
                        ActionsManager.manager.SwitchArmySide (pj, unit);
                } else if (pj.Argent >= 25 && pj.Energie >= 1) {
                        ActionsManager.manager.BribeWithMoney (pj, unit);
                } else if (pj.Influence >= 25 && pj.Energie >= 1) {
                        ActionsManager.manager.BribeWithHonor (pj, unit);
                }
            }
            }
            //Counter Intelligence
            {
            // This second list holds pj's own-faction Soldats armies here that have a controller
            // and men, at any loyalty.
            List<UniteCombattante> FriendlyArmyHere = new List<UniteCombattante>();
            foreach (UniteCombattante unit in ListManager.manager.GetListArmees()) {
                if (unit.province == pj.Localisation && unit.manpower > 0 && unit.Controller != null) {
                    if (unit.Soldats && unit.faction == pj.faction) {
                        FriendlyArmyHere.Add (unit);
                    }
                }
            }
            // Counter-intelligence targets pj's own least loyal army, only on even turns and with
            // 4 Energie. The log line prints the unit to the Unity console wrapped in rich-text
            // colour tags.
            if (FriendlyArmyHere.Count > 0 && pj.Energie >= 4 && GameSetUp.setup.Turn % 2 == 0) {
                FriendlyArmyHere = FriendlyArmyHere.OrderBy (c => c.loyaute).ToList ();
                ActionsManager.manager.CounterIntelligence (pj, FriendlyArmyHere [0]);
                UnityEngine.Debug.Log ("<color=blue><b>" + FriendlyArmyHere [0] + "<color=blue><b>");
            }
            }
        }
        // Gangman turn. It scans districts and recruits one bandit unit on even turns. It develops
        // opium or rifle smuggling in a random owned district, then reclaims and infiltrates with
        // each army.
        if (decision == "gangman") {
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            if (GameSetUp.setup.Turn % 2 == 0) {
                foreach (UniteCombattante bandit in banditsHere) {
                    if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay () *0.5) {
                        ActionsManager.manager.RecruitBandits (pj, bandit, false, false);
                        break;
                    }
                }
            }
            if (curDistricts.Count > 0 && pj.Localisation != null) {
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                // Opium is promoted only where its progress is exactly 0. The biography then names
                // the district's province through the [province] placeholder.
                if (spot.progression_CultureOpium == 0 && pj.Energie >= 2 && pj.Influence >= 10) {
                    ActionsManager.manager.PromoteOpiumCulture (pj, spot);
                    pj.AIbio = I18n.DisplayText("OpiumAIpromoted",true).Replace("[Player]", I18n.DisplayText(pj.nom, true)).Replace("[province]", I18n.DisplayText(spot.province.nom, true));
                }
                if (spot.SmugglingHub && pj.Energie >= 2 && pj.Argent >= 100) {
                    ActionsManager.manager.Smugglingrifles (pj, spot);
                }
            }
            foreach (UniteCombattante unit in armies) {
                if (unit.provinceSpots != null) {
                    if (unit.provinceSpots != null && !unit.provinceSpots.Desert && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit (unit) && pj.Energie >= 3 && unit.manpower > 0) {
                        ActionsManager.manager.ReclaimDistrict (pj, unit);
                    }
                    if (pj.Energie > 1 && unit.provinceSpots.province != pj.Localisation) {
                        ActionsManager.manager.Voyager (pj, unit.provinceSpots.province);
                    }
                    // Gang armies always look for an infiltration destination. When none is
                    // returned, the army neither moves nor is pinned this turn.
                    ProvinceSpots dDest = ai.GetDestinationInfiltration (unit);
                    if (dDest != null) {
                        if (unit.CalculateNoMoveChances () > unit.loyaute) {
                            unit.Pinned = true;
                            unit.Controller.Energie--;
                            if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2) {
                                ActionsManager.manager.Plunder (pj, unit);
                            }
                        } else {
                            SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, dDest, unit);
                        }
                    }
                }
            }
        }
        // Terrorist turn. It lists members of every in-game faction for which CheckAlliance with
        // pj's faction is false and who stand in pj's location, then acts against one of them.
        if (decision == "terrorist") {
            List<PnjManager> enemiesHere2 = new List<PnjManager> ();
            List<FactionManager> enemies = new List<FactionManager> ();
            foreach (FactionManager fact in ListManager.manager.GetListInGameFactions()) {
                if (!fact.CheckAlliance (pj.faction)) {
                    enemies.Add (fact);
                }
            }
            foreach (FactionManager fact2 in enemies) {
                    foreach (PnjManager other in fact2.GetListSelectedFactionMembers()) {
                    if (other.Localisation == pj.Localisation) {
                            enemiesHere2.Add (other);
                        }
                    }
            }
            // Sorting by pj's intelligence value, highest first, makes the best-known enemy the
            // target. Below 70 the terrorist shadows with 3 Partisans; at 70 or more it
            // assassinates with 4 Energie and 5 Partisans. A target at exactly 70 is never
            // shadowed.
            enemiesHere2 = enemiesHere2.OrderByDescending(pnj => pj.IntelligencePJs [pnj]).ToList ();
            if (enemiesHere2.Count > 0) {
                PnjManager pj2 = enemiesHere2 [0];
                if (pj.IntelligencePJs [pj2] < 70 && pj.Energie > 0 && pj.Partisans >= 3) {
                    ActionsManager.manager.Shadow (pj, pj2);
                }
                if (pj.IntelligencePJs [pj2] >= 70 && pj.Energie >= 4 && pj.Partisans >= 5) {
                    ActionsManager.manager.Assassinate (pj, pj2);
                }
            }

            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
                if (spot.Armee2Token.unit != null) {
                    if (spot.Armee2Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee2Token.unit);
                    }
                }
            }
            // Terrorists hire henchmen from bandit units in either slot while Partisans is under
            // 10. That is tested once before the loop.
            if (banditsHere.Count > 0 && pj.Partisans < 10) {
                foreach (UniteCombattante bandit in banditsHere) {
                    if (pj.Argent >= 5 && pj.Energie > 0) {
                        ActionsManager.manager.HireBanditsHenchmen (pj, bandit);
                    }
                }
            }
        }
        // Warlord turn. It orders the armies and runs the every-third-turn district work. Each
        // army then gets, in order, travel, pay, a levy, plunder and temples, taxes, a reclaim or
        // carved domain, porters, retreat, more levies and training. Bandits are recruited when
        // the warlord has no army.
        if (decision == "warlord") {
            if (GameSetUp.setup.Turn % 2 == 0) {
                // On even turns the armies with the highest loyalty plus artillery come first; on
                // odd turns they are shuffled again.
                armies = armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
            } else {
                armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
            }
            //Every 3 turns.
            if (GameSetUp.setup.Turn % 3 == 0) {
                // The district scan and everything that reads its lists sit inside this
                // every-third-turn block. On other turns curDistricts, the strike and agitation
                // lists and banditsHere stay empty.
                foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                    if (spot.owner == pj.faction) {
                        curDistricts.Add(spot);
                        if (spot.TaxeCollector == pj) {
                        taxesdistricts.Add (spot);
                        }
                        if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                            StrikeNeeds.Add (spot);
                        }
                        if (spot.CheckIfCommunistAgitation ()) {
                            CommunistAgitationNeeds.Add (spot);
                        }
                    }
                    if (spot.Armee1Token.unit != null) {
                        if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                        }
                    }
                }
                if (curDistricts.Count > 0 && pj.Localisation != null) {
                    curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                    ProvinceSpots spot = curDistricts [0];
                    if (spot.progression_CultureOpium == 0 && pj.Energie >= 2 && pj.Influence >= 10) {
                        ActionsManager.manager.PromoteOpiumCulture (pj, spot);
                        pj.AIbio = I18n.DisplayText("OpiumAIpromoted",true).Replace("[Player]", I18n.DisplayText(pj.nom, true)).Replace("[province]", I18n.DisplayText(spot.province.nom, true));
                    }
                    if (spot.SmugglingHub && pj.Energie >= 2 && pj.Argent >= 100) {
                        ActionsManager.manager.Smugglingrifles (pj, spot);
                    }
                }
                if (StrikeNeeds.Count > 0) {
                    // The striking district with the highest Base_revenusTaxesCommerce gets the
                    // crackdown. For agitation, the district whose peasants rate the Communists
                    // highest is chosen, which needs 20 Partisans.
                    StrikeNeeds = StrikeNeeds.ToList().OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                    if (pj.Energie >= 2 && pj.Influence >= 20) {
                        ActionsManager.manager.CrackDownDistrictStrike(pj, StrikeNeeds[0]);
                    }
                }
                if (CommunistAgitationNeeds.Count > 0) {
                    CommunistAgitationNeeds = CommunistAgitationNeeds.ToList().OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                    if (pj.Energie >= 2 && pj.Partisans >= 20) {
                        ActionsManager.manager.CrackDownRadicalActivists(pj, CommunistAgitationNeeds[0]);
                    }
                }
            }

            foreach (UniteCombattante unit in armies) {
                if (pj.Energie > 1 && unit.provinceSpots != null && unit.provinceSpots.province != pj.Localisation) {
                    ActionsManager.manager.Voyager (pj, unit.provinceSpots.province);
                }
                //Pay troops
                //Make Regular
                if (unit.provinceSpots != null && !unit.Paid) {
                    // An unpaid army is funded when loyalty is under 50 or morale is 3 or less.
                    // Bandit units are made regular rather than paid.
                    if (unit.loyaute < 50 || unit.moral <= 3) {
                        if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay ()) {
                            ActionsManager.manager.TurnIntoRegular (pj, unit);
                        } else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay ()) {
                            ActionsManager.manager.PayTroops (pj, unit);
                        }
                    }
                }
                // This levy applies below 6000 men. A later levy test allows up to 30000 men with
                // morale above 3 and loyalty above 50, so a 5000-man army can pass both in one
                // pass if Energie and Argent still suffice.
                if (unit.Soldats && unit.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100) {
                    ActionsManager.manager.LeverTroupes (pj, unit);
                }
                // An unpaid army with morale under 3 plunders with no Energie test. It pulls down
                // the district's Buddhist temples, if still standing, while the warlord holds
                // under 500 Argent.
                if (!unit.Paid && unit.provinceSpots != null) {
                    //Plunder
                    if (unit.moral < 3 ) {
                        ActionsManager.manager.Plunder(pj, unit);
                    }
                    //Temple cleanups
                    if (unit.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500) {
                        ActionsManager.manager.TornDownBuddistTemple(pj, unit.provinceSpots);
                    }
                }
                //take over taxations
                if (!unit.Paid && unit.provinceSpots != null && unit.provinceSpots.TaxeCollector == pj && unit.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15) {
                    // Next year's taxes are taken early only where pj is already tax collector,
                    // vitality exceeds 25 and pj holds 15 Partisans. Otherwise, with 25 Partisans
                    // or fewer, trusted men are handpicked for the unit.
                    ActionsManager.manager.CollectNextyearsTaxes (pj, unit.provinceSpots);
                } else if(pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5) {
                    //Handpick
                    ActionsManager.manager.HandpickTrustedMen(pj, unit);
                }
                // The warlord role is only drawn when pj.warlord is set, so whenever reclaiming
                // fails the carve-domain branch is tested. It takes a district owned by pj's
                // faction where someone else collects taxes.
                if (unit.provinceSpots != null && !unit.provinceSpots.Desert && !unit.provinceSpots.owner.CheckAlliance (unit.faction) && !unit.provinceSpots.TestIfEnemyUnit (unit) && pj.Energie >= 3 && unit.manpower > 0) {
                    ActionsManager.manager.ReclaimDistrict (pj, unit);
                } else if (pj.warlord || pj.bandit) {
                    if (unit.provinceSpots != null && unit.provinceSpots.owner == pj.faction && unit.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10) {
                        ActionsManager.manager.CarveOwnDomain (pj, unit);
                        pj.AIbio = I18n.DisplayText("AICarvingOwnDomain",true).Replace("[Player]", I18n.DisplayText(pj.nom, true)).Replace("[spot]", I18n.DisplayText(unit.provinceSpots.nom, true));
                    }
                }
                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
                    ActionsManager.manager.RecruitCoolies (pj, unit);
                }
                //Run away
                if (unit.provinceSpots != null && unit.provinceSpots.vitalite <= 25 && !unit.Paid && !unit.Pinned) {
                    // Retreat: an unpaid, unpinned army on a district of vitality 25 or less looks
                    // for the best-supplied district. If that is null or its own district, it
                    // tries a random one instead. That one is discarded at vitality 10 or less, or
                    // on desert or steppe, and the army stays.
                    ProvinceSpots dDest = ai.GetDestinationBestSupplied (unit);
                    if (dDest == null || dDest == unit.provinceSpots) {
                        dDest = ai.GetRandomDestination (unit);
                        if (dDest != null) {
                            if (dDest.vitalite <= 10 || dDest.Desert || dDest.Steppe) {
                                dDest = null;
                            }
                        }
                    }
                    if (dDest != null && unit != null) {
                        if (unit.CalculateNoMoveChances () > unit.loyaute) {
                            unit.Pinned = true;
                            unit.Controller.Energie--;
                            if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2) {
                                ActionsManager.manager.Plunder (pj, unit);
                            }
                            if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
                                ActionsManager.manager.RecruitCoolies (pj, unit);
                            }
                            if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1) {
                                ActionsManager.manager.RecruitCoolies (pj, unit);
                            }
                        } else {
                            // When the army does move, porters need 3 Energie rather than 1.
                            if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3) {
                                ActionsManager.manager.RecruitCoolies (pj, unit);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, dDest, unit);
                        }
                    }
                }
                //Raise more men if morale and loyalty are high
                if (unit.Soldats && unit.manpower < 30000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50) {
                    // The higher levy cap of 30000 is reserved for armies with morale above 3 and
                    // loyalty above 50.
                    ActionsManager.manager.LeverTroupes (pj, unit);
                }
                // Training here has no Argent or turn test and applies to every army with quality
                // under 2.
                if (unit.qualite < 2 && pj.Energie >= 2) {
                    ActionsManager.manager.TrainTroops (pj, unit);
                }
            }
            //Lets recruit bandits if we have some bandits around
            if (armies.Count <= 0) {
                // banditsHere is only filled by the every-third-turn scan, so a warlord with no
                // army can only recruit bandits on those turns.
                if (armies.Count <= 0 && banditsHere.Count > 0) {
                    foreach (UniteCombattante bandit in banditsHere) {
                        if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay () *0.5) {
                            ActionsManager.manager.RecruitBandits (pj, bandit, false, false);
                            break;
                        }
                    }
                }
            }
        }
        // Bandit turn. It orders the armies, scans districts and recruits one affordable bandit
        // unit every turn, and smuggles rifles every fourth turn. Each army then reclaims,
        // travels, is paid and roams.
        if (decision == "bandit") {
            if (GameSetUp.setup.Turn % 2 == 0) {
                armies = armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
            } else {
                armies = armies.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
            }
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            foreach (UniteCombattante bandit in banditsHere) {
                if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay () *0.5) {
                    ActionsManager.manager.RecruitBandits (pj, bandit, false, false);
                    break;
                }
            }
            // Every fourth turn (for example turns 4, 8 and 12), a random owned district that is a
            // smuggling hub brings in rifles, which needs 100 Argent and 2 Energie.
            if (curDistricts.Count > 0 && pj.Localisation != null && GameSetUp.setup.Turn % 4 == 0) {
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                if (spot.SmugglingHub && pj.Energie >= 2 && pj.Argent >= 100) {
                    ActionsManager.manager.Smugglingrifles (pj, spot);
                }
            }

            foreach (UniteCombattante unit in armies) {
                if (unit.provinceSpots != null) {
                    if (unit.provinceSpots != null && !unit.provinceSpots.Desert && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit (unit) && pj.Energie >= 3 && unit.manpower > 0) {
                        ActionsManager.manager.ReclaimDistrict (pj, unit);
                    }

                    if (pj.Energie > 1 && unit.provinceSpots.province != pj.Localisation) {
                        ActionsManager.manager.Voyager (pj, unit.provinceSpots.province);
                    }
                    if (unit.provinceSpots != null) {
                        if (!unit.Paid) {
                            //Pay troops
                            //Make Regular
                            if (unit.loyaute < 50 || unit.moral <= 3) {
                                if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay ()) {
                                    ActionsManager.manager.TurnIntoRegular (pj, unit);
                                } else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay ()) {
                                    ActionsManager.manager.PayTroops (pj, unit);
                                }
                            }
                        }
                    }
                    // Bandit armies aim to infiltrate. If that gives nothing or their own
                    // district, they try a random destination, and a poor one (vitality 10 or
                    // less, desert or steppe) leaves them in place.
                    ProvinceSpots dDest = ai.GetDestinationInfiltration (unit);
                    if (dDest == null || dDest == unit.provinceSpots) {
                        dDest = ai.GetRandomDestination (unit);
                        if (dDest != null) {
                            if (dDest.vitalite <= 10 || dDest.Desert || dDest.Steppe) {
                                dDest = null;
                            }
                        }
                    }
                    if (dDest != null && unit != null) {
                        if (unit.CalculateNoMoveChances () > unit.loyaute) {
                            unit.Pinned = true;
                            unit.Controller.Energie--;
                            if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2) {
                                ActionsManager.manager.Plunder (pj, unit);
                            }
                        } else {
                            SpawnUnitsManager.manager.SpawnMovingToken (unit.provinceSpots, dDest, unit);
                        }
                    }
                }
            }
        }
        // Police turn. It scans districts and handpicks trusted men for the armies. It then runs
        // one step of the assembly, militia and police ladder in a random owned district and
        // cracks down on strikes and agitation.
        if (decision == "police") {
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            foreach (UniteCombattante unit in armies) {
                // Partisans, Energie and Influence are re-read for each army. Handpicking stops
                // for the remaining armies as soon as pj exceeds 25 Partisans, reaches 0 Energie
                // or falls under 5 Influence.
                if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5) {
                                ActionsManager.manager.HandpickTrustedMen(pj, unit);
                            }
            }
            if (curDistricts.Count > 0 && pj.Localisation != null) {
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                // Only the first matching step of this ladder runs each turn.
                if (spot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5) {
                    ActionsManager.manager.VillageAssembly (pj, spot);
                } else if (spot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25) {
                    ActionsManager.manager.FormerMintuan (pj, spot);
                } else if (spot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75) {
                    ActionsManager.manager.ReformePolice (pj, spot);
                } else if(spot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500) {
                    ActionsManager.manager.IncreasePoliceForces (pj, spot);
                } 
            }
            if (StrikeNeeds.Count > 0) {
                StrikeNeeds = StrikeNeeds.ToList().OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                if (pj.Energie >= 2 && pj.Influence >= 20) {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, StrikeNeeds[0]);
                }
            }
            if (CommunistAgitationNeeds.Count > 0) {
                CommunistAgitationNeeds = CommunistAgitationNeeds.ToList().OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                if (pj.Energie >= 2 && pj.Partisans >= 20) {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, CommunistAgitationNeeds[0]);
                }
            }
         }
        // Gentry turn. It develops one random owned district through a short assembly or militia
        // ladder and the market ladder. It then cracks down like the police and hires henchmen
        // from bandit units.
        if (decision == "gentry") {
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            foreach (UniteCombattante unit in armies) {
                if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5) {
                                ActionsManager.manager.HandpickTrustedMen(pj, unit);
                            }
            }
            if (curDistricts.Count > 0 && pj.Localisation != null) {
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                if (spot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5) {
                    ActionsManager.manager.VillageAssembly (pj, spot);
                } else if (spot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25) {
                    ActionsManager.manager.FormerMintuan (pj, spot);
                }
                //Modern Market chain
                if (spot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50) {
                    ActionsManager.manager.DistrictChamberCommerce (pj, spot); 
                } else if (!spot.Roads && spot.progression_Routes == 0 && pj.Energie >= 2) {
                    ActionsManager.manager.RoadBuilding (pj, spot);
                } else if (spot.progression_SystemBancaireProvincial <= 0 && spot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200) {
                    ActionsManager.manager.DistrictBankSystem (pj, spot);
                } else if (spot.progression_PoidsEtMesures <= 0 && spot.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5) {
                    ActionsManager.manager.UniformisationMesures (pj, spot);
                }

            }
            if (StrikeNeeds.Count > 0) {
                StrikeNeeds = StrikeNeeds.ToList().OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                if (pj.Energie >= 2 && pj.Influence >= 20) {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, StrikeNeeds[0]);
                }
            }
            if (CommunistAgitationNeeds.Count > 0) {
                CommunistAgitationNeeds = CommunistAgitationNeeds.ToList().OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                if (pj.Energie >= 2 && pj.Partisans >= 20) {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, CommunistAgitationNeeds[0]);
                }
            }
            // This scan adds bandit units from both army slots to the same banditsHere list that
            // the first scan filled.
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
                if (spot.Armee2Token.unit != null) {
                    if (spot.Armee2Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee2Token.unit);
                    }
                }
            }
            if (banditsHere.Count > 0 && pj.Partisans < 3) {
                foreach (UniteCombattante bandit in banditsHere) {
                    if (pj.Argent >= 5 && pj.Energie > 0) {
                        ActionsManager.manager.HireBanditsHenchmen (pj, bandit);
                    }
                }
            }
         }
        // Theorist turn. It confronts a random member of a non-allied faction here ideologically.
        // Then, on a random owned district, it advances the schooling ladder and, separately,
        // village assemblies and peasant training.
        if (decision == "theorist") {
            List<PnjManager> enemiesHere2 = new List<PnjManager> ();
            List<FactionManager> enemies = new List<FactionManager> ();
            foreach (FactionManager fact in ListManager.manager.GetListInGameFactions()) {
                if (!fact.CheckAlliance (pj.faction)) {
                    enemies.Add (fact);
                }
            }
            foreach (FactionManager fact2 in enemies) {
                    foreach (PnjManager other in fact2.GetListSelectedFactionMembers()) {
                    if (other.Localisation == pj.Localisation) {
                            enemiesHere2.Add (other);
                        }
                    }
            }
            enemiesHere2 = enemiesHere2.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
            if (enemiesHere2.Count > 0) {
                PnjManager pj2 = enemiesHere2 [0];
                if (pj.Energie >= 3 && pj.Influence >= 10) {
                    ActionsManager.manager.IdeologicalConfrontation(pj, pj2);
                }
            }
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.owner == pj.faction) {
                    curDistricts.Add(spot);
                    if (spot.TaxeCollector == pj) {
                    taxesdistricts.Add (spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit (pj.faction)) {
                        StrikeNeeds.Add (spot);
                    }
                    if (spot.CheckIfCommunistAgitation ()) {
                        CommunistAgitationNeeds.Add (spot);
                    }
                }
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
            }
            if (curDistricts.Count > 0 && pj.Localisation != null) {
                curDistricts = curDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
                ProvinceSpots spot = curDistricts [0];
                if (spot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10) {
                    ActionsManager.manager.PrimarySchooling (pj, spot);
                } else if (spot.progression_PrimarySchooling >= 100 && spot.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5) {
                    ActionsManager.manager.GirlsVocationalSchools (pj, spot);
                }
                if (spot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5) {
                    ActionsManager.manager.VillageAssembly (pj, spot);
                }
                if (spot.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15) {
                    ActionsManager.manager.FormationPaysans(pj, spot);
                }  
            }
        }
        // Political worker turn, Communists only. It smears and ideologically confronts one random
        // member of a non-allied faction in the same place, and both actions can hit the same
        // target in one turn. It then hires henchmen from bandit units while Partisans are under
        // 3.
        if (decision == "politicalworker") {
            List<PnjManager> enemiesHere2 = new List<PnjManager> ();
            List<FactionManager> enemies = new List<FactionManager> ();
            foreach (FactionManager fact in ListManager.manager.GetListInGameFactions()) {
                if (!fact.CheckAlliance (pj.faction)) {
                    enemies.Add (fact);
                }
            }
            foreach (FactionManager fact2 in enemies) {
                    foreach (PnjManager other in fact2.GetListSelectedFactionMembers()) {
                    if (other.Localisation == pj.Localisation) {
                            enemiesHere2.Add (other);
                        }
                    }
            }
            enemiesHere2 = enemiesHere2.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();
            if (enemiesHere2.Count > 0) {
                PnjManager pj2 = enemiesHere2 [0];
                if (pj.Energie >= 3 && pj.Partisans >= 5) {
                    ActionsManager.manager.SmearCampaign(pj, pj2);
                }
                if (pj.Energie >= 3 && pj.Influence >= 10) {
                    ActionsManager.manager.IdeologicalConfrontation(pj, pj2);
                }
            }
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                if (spot.Armee1Token.unit != null) {
                    if (spot.Armee1Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee1Token.unit);
                    }
                }
                if (spot.Armee2Token.unit != null) {
                    if (spot.Armee2Token.unit.faction == Bandits) {
                            banditsHere.Add(spot.Armee2Token.unit);
                    }
                }
            }
            if (banditsHere.Count > 0 && pj.Partisans < 3) {
                foreach (UniteCombattante bandit in banditsHere) {
                    if (pj.Argent >= 5 && pj.Energie > 0) {
                        ActionsManager.manager.HireBanditsHenchmen (pj, bandit);
                    }
                }
            }
        }
        // Unionist turn, Communists only. It picks one random district of the current province and
        // pushes it along a ladder: party cell, workers' school, propaganda, unions, pickets,
        // strike and picket mobilisation. It also covers revolt takeover and activist recruitment.
        if (decision == "unionist") {
            //Find a district to go :)
            List<ProvinceSpots> targets = pj.Localisation.ListeDistricts;
            ProvinceSpots target = null;
            // OrderBy followed by ToList builds a new list, so the province's ListeDistricts keeps
            // its own order.
            targets = targets.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
            if (targets.Count > 0) {
                target = targets [0];
                if (pj.Localisation != target.province) {
                    ActionsManager.manager.Voyager (pj, target.province);
                }
                // Taking over a revolt needs a rebel peasant unit in the first slot whose faction
                // name is exactly factionPeasantRebels. The district's peasants must rate pj's
                // faction at 90 or more, and pj needs 2 Energie, 10 Partisans and 10 Influence.
                if (target.Armee1Token.unit != null && target.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && target.Armee1Token.unit.Peasants && target.Armee1Token.unit.Rebels && target.Armee1Token.unit.faction.nom == "factionPeasantRebels")
                {
                    ActionsManager.manager.TakeOverRevolt (pj, target.Armee1Token.unit);
                }
                if (target.NorthernExpeditionPromoted == false && pj.faction.promoteNorthernExpedition && pj.Energie >= 4) {
                    ActionsManager.manager.PromoteNorthernExpedition (pj, target);
                }
                if (target.CCPcell == false && pj.Energie >= 3) {
                    ActionsManager.manager.CreateDistrictPartyCell (pj, target);
                }
                if (target.WorkersSchools == false && pj.Energie >= 3 && pj.Argent >= 5 && pj.Partisans >= 5) {
                    ActionsManager.manager.CreateDistrictWorkersSchool (pj, target);
                }
                if (target.WorkersRelationsFactions [pj.faction] >= 20 &&target.PeasantsRelationsFactions [pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5) {
                    ActionsManager.manager.PropagandaToMasses (pj, target);
                }
                if (target.CCPunion == false && pj.Energie >= 3 && pj.Partisans >= 15 && pj.Influence >= 10) {
                    ActionsManager.manager.CreateDistrictUnions (pj, target);
                }
                // The labour steps are ordered: pickets need an existing union, and a strike needs
                // union and pickets with no strike yet. Mobilising the pickets needs a running
                // strike with both army slots empty. Each step is tested in turn within this one
                // call.
                if (target.CCPunion == true && target.StrikePickets == false && pj.Energie >= 1 && pj.Partisans >= 25) {
                    ActionsManager.manager.DistrictPickets (pj, target);
                }
                if (target.CCPunion == true && target.StrikePickets == true && target.Strike == false && pj.Energie >= 4 && pj.Partisans >= 15 && pj.Influence >= 15) {
                    ActionsManager.manager.DistrictStrike (pj, target);
                }
                if (target.Strike == true && target.StrikePickets == true && pj.Energie >= 1 && pj.Influence >= 20 && target.Armee1Token.unit == null && target.Armee2Token.unit == null) {
                    ActionsManager.manager.MobilizePickets (pj, target);
                }
                // Activist recruitment is tested here and again after the armies try to reclaim
                // districts.
                if (pj.Partisans <= 25 && pj.Energie >= 3) {
                    ActionsManager.manager.RecruitCCPActivists (pj, target);
                }
                // Settled comes from a fresh GetListArmies call, not the shuffled armies list.
                // This reclaim test has no desert exclusion.
                List<UniteCombattante> Settled = pj.GetListArmies ();
                if (Settled.Count > 0) {
                    foreach (UniteCombattante unit in Settled) {
                        if (unit.provinceSpots != null) {
                            if (unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit (unit) && pj.Energie >= 3 && unit.manpower > 0) {
                                ActionsManager.manager.ReclaimDistrict (pj, unit);
                            }
                        }
                    }
                }
                if (pj.Partisans <= 25 && pj.Energie >= 3) {
                    ActionsManager.manager.RecruitCCPActivists (pj, target);
                }
                // Above 25 Partisans the unionist spends 1 Energie sending young people abroad.
                // The recruitment tests only apply at 25 or fewer.
                if (pj.Partisans > 25 && pj.Energie >= 1) {
                    ActionsManager.manager.SentYoungsToRussia (pj, target);
                }
            }
        }

        // The peasant leader's whole turn is delegated to the other AI object.
        if (decision == "peasantleader") {
            peasantleaderAI.Resolve(pj);
        }
        // Runs after every role, idle included. A character under 50 Argent has a 3 in 11 chance
        // (a roll of 0, 1 or 2 out of 0 to 10) of receiving a tenth of the richest faction
        // character's money and influence.
        if (pj.Argent < 50 && UnityEngine.Random.Range(0, 11) < 3) {
            PnjManager otherDude  = pj.faction.GetRichestFactionCharacter ();
            if (otherDude != null) {
                // The richest character may be pj itself, in which case nothing is moved.
                if (otherDude != pj) {
                    // Shares are floored and the donor loses exactly what pj gains. A donor with
                    // 255 Argent and 37 Influence gives 25 Argent and 3 Influence.
                    int moneyToSend = (int)Math.Floor(otherDude.Argent*0.1f);
                    pj.Argent += moneyToSend;
                    otherDude.Argent -= moneyToSend;

                    int influenceToSend = (int)Math.Floor(otherDude.Influence*0.1f);
                    pj.Influence += influenceToSend;
                    otherDude.Influence -= influenceToSend;

                }
            }
        }
    }
}
