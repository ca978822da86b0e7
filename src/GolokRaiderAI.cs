/*
 * Runs one turn of decisions for a raider leader passed in as a PnjManager. Resolve spends the
 * leader's Influence, Energie and Argent on a fixed sequence of ActionsManager calls: waking a
 * tribal chief, taking over rebel units, raising raiders or plotting revolts, hiring bandits, then
 * morale, loyalty, livestock and reclaim actions for one chosen army. It ends by picking a
 * destination and moving that army. The order matters, because every step checks resources that
 * earlier steps may already have spent. AIManager chooses the army and its targets, and
 * ListTerresGoloks is reshuffled in place across turns.
 */
using Photon.Pun;
using Photon.Realtime;
using SkyFoxDigital;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


    public class GolokRaiderAI : MonoBehaviour
    {
        /// <summary>
        /// Chooses the active army and returns the infiltration, offensive and migration
        /// destinations used at the end of Resolve.
        /// </summary>
        public AIManager ai;

        /// <summary>
        /// These provinces are compared by reference with the active army's province to choose a
        /// migration direction, and Qinghai's districts are also scanned for rebel units.
        /// </summary>
        public Province Qinghai;
        public Province Gansu;
        public Province Sichuan;
        public Province Shaanxi;
        public Province Xinjiang;
        public Province Mongolie;
        public Province Yunnan;
        public Province Suiyuan;
        public Province Guizhou;
        /// <summary>
        /// Both factions are matched by reference against unit.faction when collecting rebel and
        /// bandit units.
        /// </summary>
        public FactionManager Rebels;
        public FactionManager Bandits;
        public PnjManager TribalChief;

        /// <summary>
        /// Scanned for bandit units and used as raid or rebellion targets; Resolve replaces it with
        /// a reshuffled copy on qualifying turns.
        /// </summary>
        public List<ProvinceSpots> ListTerresGoloks;


        public void Resolve (PnjManager pj)
        {
            List<UniteCombattante> ListUnitesCombattantes = pj.GetListArmies();
            // Sorting by manpower in descending order hands PickArmyInList a list such as 300,
            // 120, 50.
            ListUnitesCombattantes = ListUnitesCombattantes.OrderByDescending(item => item.manpower).ToList();
            UniteCombattante armeeActive = ai.PickArmyInList(ListUnitesCombattantes);

            // Activating the chief costs 25 Influence and 1 Energie, so Influence 30 and Energie 2
            // become 5 and 1. The chief must be out of play, available and in the leader's
            // faction.
            if(pj.Influence >= 25) //Invites an inactive Golok tribal chief
            {
                if(TribalChief.HorsJeu && TribalChief.Available && pj.Energie > 0 && TribalChief.faction == pj.faction)
                {
                    TribalChief.HorsJeu = false;
                    TribalChief.Available = false;
                    TribalChief.ActifAsPnJ = true;
                    pj.Influence -= 25;
                    pj.Energie -= 1;
                }
            }

            // Only golok districts of Qinghai count here, and both army slots of each district are
            // checked.
            List<UniteCombattante> rebels = new List<UniteCombattante>();

            foreach (ProvinceSpots ville in Qinghai.ListeDistricts)
            {
                if(ville.Armee1Token.unit != null && ville.Armee1Token.unit.faction == Rebels && ville.ethnie == "golok")
                {
                    rebels.Add(ville.Armee1Token.unit);
                }
                if (ville.Armee2Token.unit != null && ville.Armee2Token.unit.faction == Rebels && ville.ethnie == "golok")
                {
                    rebels.Add(ville.Armee2Token.unit);
                }
            }

            if (rebels.Count > 0)
            {
                // Energie and Influence are checked again for each unit, so if a takeover spends
                // them, the later units are skipped.
                foreach (UniteCombattante ucb in rebels)
                {
                    if (pj.Energie >= 2 && pj.Influence >= 10)
                        ActionsManager.manager.GolokTakeOverRevolt(pj, ucb, false);
                }
            }


            // Runs on every fourth turn (such as 8 or 12), when the leader has no armies, or when
            // Influence is at least 40.
            if (GameSetUp.setup.Turn % 4 == 0 || ListUnitesCombattantes.Count == 0 || pj.Influence >= 40)
            {
                // The integer Random.Range(1, 10) gives a key from 1 to 9, and LINQ computes each
                // element's key once, so this shuffles with ties. Assigning the result back to the
                // field keeps the new order.
                ListTerresGoloks = ListTerresGoloks.OrderByDescending(item => Random.Range(1, 10)).ToList();

                foreach (ProvinceSpots district in ListTerresGoloks)
                {
                    // Any district that fails any of these tests, including one the leader does
                    // not own, falls through to the rebellion plot, which needs Influence strictly
                    // above 25.
                    if (district.GentryRelationsFactions[pj.faction] >= 75 && district.owner == pj.faction && pj.Energie >= 2 && pj.Influence >= 15)
                        ActionsManager.manager.GolokGatherRaidingParty(pj, district, false);

                    else if(pj.Energie >= 3 && pj.Influence > 25)
                        ActionsManager.manager.GolokPlotRebellion(pj, district, false);
                }
            }

            // Bandits are hired when there is no army, when no army was picked, or when Argent is
            // over 100 and the leader has only one army.
            if (ListUnitesCombattantes.Count <= 0 || armeeActive == null || (pj.Argent > 100 && ListUnitesCombattantes.Count < 2))
            {
                List<UniteCombattante> bandits = new List<UniteCombattante>();

                foreach (ProvinceSpots ville in ListTerresGoloks)
                {
                    if (ville.Armee1Token.unit != null && ville.Armee1Token.unit.faction == Bandits)
                    {
                        bandits.Add(ville.Armee1Token.unit);
                    }
                    if (ville.Armee2Token.unit != null && ville.Armee2Token.unit.faction == Bandits)
                    {
                        bandits.Add(ville.Armee2Token.unit);
                    }
                }

                if (bandits.Count > 0)
                {
                    foreach (UniteCombattante ucb in bandits)
                    {
                        // A bandit unit needs half its pay in Argent, so pay 80 requires 40. The
                        // break limits this to one hire per turn.
                        if (pj.Energie >= 2 && pj.Argent >= ucb.calculatePay() * 0.5)
                        {
                            ActionsManager.manager.RecruitBandits(pj, ucb, false, false);
                            break;
                        }
                    }
                }
            }

            if (armeeActive != null && armeeActive.provinceSpots != null)
            {
                // On every third turn a demoralised army worships, and on steppe it can also add
                // horsemen if Argent is at least 5.
                if (GameSetUp.setup.Turn % 3 == 0 && armeeActive.moral <= 3) //Worship the terror gods
                {
                    ActionsManager.manager.WorshipTerrorGods(pj, armeeActive, false);

                    if (armeeActive.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                    {
                        ActionsManager.manager.RecruitMoreHorsemen(pj, armeeActive, false);
                    }
                }

                else if (armeeActive.moral <= 3 && armeeActive.provinceSpots.ethnie != "golok")
                {
                    // Caravans are pillaged only outside golok districts, in oasis, highland or
                    // steppe terrain.
                    if (armeeActive.provinceSpots.OasisTown || armeeActive.provinceSpots.TibetanHighlands || armeeActive.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.GolokPillageCaravans(pj, armeeActive, false);
                    }                    
                }

                // This check does not depend on the branch above, so an army can worship twice in
                // the same turn.
                if (armeeActive.loyaute < 50)
                {
                    ActionsManager.manager.WorshipTerrorGods(pj, armeeActive, false);
                }

                // Livestock is seized while cattle is below manpower, and only in the same three
                // terrain types.
                if (armeeActive.cattle < armeeActive.manpower && pj.Energie > 0)
                {
                    if (armeeActive.provinceSpots.OasisTown || armeeActive.provinceSpots.TibetanHighlands || armeeActive.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.SeizeLivestock(pj, armeeActive, false, false);
                    }
                }

                // Reclaiming needs a non-allied owner, no enemy unit on the spot, Energie of at
                // least 3, manpower above zero, land that is not desert, and a golok or tibetan
                // district.
                if (armeeActive.provinceSpots != null && !armeeActive.provinceSpots.owner.CheckAlliance (armeeActive.faction) && !armeeActive.provinceSpots.TestIfEnemyUnit(armeeActive) && pj.Energie >= 3 && armeeActive.manpower > 0 && !armeeActive.provinceSpots.Desert)
                {
                    if(armeeActive.provinceSpots.ethnie == "golok" || armeeActive.provinceSpots.ethnie == "tibetan")
                        ActionsManager.manager.ReclaimDistrict(pj, armeeActive, false);
                }

                ProvinceSpots destinationPossibleInfiltration = ai.GetDestinationInfiltration(armeeActive);

                // Because && binds tighter than ||, this reads as (more than one army on an even
                // turn) or no infiltration target, and either case switches to an offensive
                // destination.
                if(ListUnitesCombattantes.Count > 1 && GameSetUp.setup.Turn % 2 == 0 || destinationPossibleInfiltration == null)
                {
                    destinationPossibleInfiltration = ai.GetDestinationOffensifSoldats(armeeActive);
                }

                // Outside Qinghai, Gansu and Sichuan, the migration direction replaces any earlier
                // choice. Any province not listed below uses NordOuest, the same as Guizhou.
                if (armeeActive.provinceSpots.province != Qinghai && armeeActive.provinceSpots.province != Gansu && armeeActive.provinceSpots.province != Sichuan) //REmonte vers le Qinghai
                {
                    if (armeeActive.provinceSpots.province == Xinjiang)
                    {
                        destinationPossibleInfiltration = ai.GetDestinationMigration(armeeActive, "SudEst");
                    }
                    else if (armeeActive.provinceSpots.province == Yunnan)
                    {
                        destinationPossibleInfiltration = ai.GetDestinationMigration(armeeActive, "NordEst");
                    }
                    else if (armeeActive.provinceSpots.province == Shaanxi || armeeActive.provinceSpots.province == Suiyuan)
                    {
                        destinationPossibleInfiltration = ai.GetDestinationMigration(armeeActive, "Est");
                    }
                    else if (armeeActive.provinceSpots.province == Mongolie)
                    {
                        destinationPossibleInfiltration = ai.GetDestinationMigration(armeeActive, "SudOuest");
                    }
                    else if (armeeActive.provinceSpots.province == Guizhou)
                    {
                        destinationPossibleInfiltration = ai.GetDestinationMigration(armeeActive, "NordOuest");
                    }
                    else
                    {
                        destinationPossibleInfiltration = ai.GetDestinationMigration(armeeActive, "NordOuest");
                    }                    
                }

                if (destinationPossibleInfiltration != null)
                {
                    // When the no-move chance beats loyalty, the army is pinned and its controller
                    // loses 1 Energie. A soldier army with morale of 2 or less then plunders
                    // instead of moving.
                    if (armeeActive.CalculateNoMoveChances() > armeeActive.loyaute)
                    {
                        armeeActive.Pinned = true;
                        armeeActive.Controller.Energie -= 1;
                        if (armeeActive.Soldats && pj.Energie >= 1 && armeeActive.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, armeeActive, false);
                        }
                    }

                    else
                    {
                        // Before leaving a district that is not golok, the army may pillage
                        // caravans on oasis, highland or steppe terrain.
                        if (pj.Energie > 0 && armeeActive.provinceSpots.ethnie != "golok")
                        {
                            if (armeeActive.provinceSpots.OasisTown || armeeActive.provinceSpots.TibetanHighlands || armeeActive.provinceSpots.Steppe)
                            {
                                ActionsManager.manager.GolokPillageCaravans(pj, armeeActive, false);
                            }
                        }
                            

                        // Movement happens by spawning a moving token from the army's current spot
                        // to the chosen destination.
                        SpawnUnitsManager.manager.SpawnMovingToken(armeeActive.provinceSpots, destinationPossibleInfiltration, armeeActive);
                    }
                }
            }

            // This last pillage attempt does not depend on the earlier ones, so it can repeat a
            // pillage made in the same turn while Energie remains.
            if (armeeActive != null && armeeActive.provinceSpots != null && armeeActive.manpower > 0 && pj.Energie > 0)
            {
                ActionsManager.manager.GolokPillageCaravans(pj, armeeActive, false);
            }
        }
    }
