/*
 * Runs one turn for a provincial governor character. The character may bring the Sun character
 * into play for influence, then scans its current province for owned districts on strike or under
 * radical agitation. It builds and equips an army at the provincial capital, and on fixed turn
 * cycles cracks down on unrest, pays and levies troops, and hires Bandits units. Armies are sorted
 * by manpower so the largest moves first, either toward AIManager's offensive destination or, when
 * no enemy is adjacent, toward the side of the province holding the most hostile districts; a
 * second army may follow. The district lists and capitalSpot built early are reused by the later
 * steps.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//AI rules for Hubei Zhili 1920 Wu Peifu
public class HubeiZhili1920Governor : MonoBehaviour
{       
    public AIManager ai;
    /// <summary>
    /// Communists ranks agitated districts by peasant relations, SpiritSoldiers flags districts by
    /// peasant relations, and Bandits identifies hireable units by faction.
    /// </summary>
    public FactionManager Communists, Bandits, SpiritSoldiers;
    /// <summary>
    /// Character brought into play when the faction has fewer than 7 members and pj has enough
    /// influence.
    /// </summary>
    public PnjManager Sun;
    //This function is resolving the NPC actions
    public void Resolve(PnjManager pj)
    {
        #region Recruiting Sun Wu
        if (pj.faction.GetListSelectedFactionMembers().Count < 7)
        { 
            int sunCost = 0;
            // When the member count reaches the end of the per-AI cost table, the price is fixed at 600;
            // otherwise the price is the table entry at the member count.
            if (pj.faction.GetListSelectedFactionMembers().Count >= ai.CoutFaceRecrutementParAI.Count)
            {
                sunCost = 600;
            }
            else
            {
                // The table is indexed by current member count. For example, with 4 members and a
                // table of 6 entries the cost is entry 4, while with 6 members it is 600.
                sunCost = ai.CoutFaceRecrutementParAI[pj.faction.GetListSelectedFactionMembers().Count];
            }

            // Sun must be out of play (HorsJeu), Available, and already in pj's faction. Bringing
            // him in clears both flags, sets ActifAsPnJ, and costs the influence plus 1 energy.
            if (pj.Influence >= sunCost && Sun.HorsJeu == true && Sun.Available == true && pj.Energie > 0 && Sun.faction == pj.faction)
            {
                Sun.HorsJeu = false;
                Sun.Available = false;
                Sun.ActifAsPnJ = true;
                pj.Influence -= sunCost;
                pj.Energie -= 1;
            }
        }
        #endregion
        List<ProvinceSpots> ownedSpots = new List<ProvinceSpots>();
        List<ProvinceSpots> districtsOnStrike = new List<ProvinceSpots>();
        List<ProvinceSpots> districtsOnSanHe = new List<ProvinceSpots>();

        // Every district scan uses pj's current location, not a fixed province.
        var prov = pj.Localisation;
        foreach (var spot in prov.ListeDistricts)
        {
            // Only districts owned by pj's own faction count, by exact match rather than alliance.
            // A strike district qualifies when no enemy unit is present; an agitated district
            // qualifies when communist agitation is found or peasant relations with SpiritSoldiers
            // reach 60.
            if (spot.owner == pj.faction)
            {
                ownedSpots.Add(spot);
                if (spot.Strike == true && spot.TestIfEnemyUnit(pj.faction) == false)
                {
                    districtsOnStrike.Add(spot);
                }
                if (spot.CheckIfCommunistAgitation() || spot.PeasantsRelationsFactions[SpiritSoldiers] >= 60)
                {
                    districtsOnSanHe.Add(spot);
                }
            }
        }

        //Create a list of the player's armies on the map, to purchase and use them if possible.
        List<UniteCombattante> playerArmies = pj.GetListArmies();
        // Largest manpower comes first, so indexes 0 and 1 are the two armies moved at the end.
        playerArmies = playerArmies.OrderByDescending(item => item.manpower).ToList();

        //find capital of the faction
        ProvinceSpots capitalSpot = null;
        // Takes the first district of the province flagged CapitaleProvince. If there is none, the
        // army creation and garrison steps are skipped.
        foreach (var spot in pj.Localisation.ListeDistricts)
        {
            if (spot.CapitaleProvince == true)
            {
                capitalSpot = spot;
                break;
            }
        }

        if (capitalSpot != null)
        {
            //------------------- CREATE A NEW FIELD ARMY ---------------------
            //Warlord AI tries to create a new field army in States under his control, if he does not command too many other armies and has enough to do it.

            if (capitalSpot.owner.CheckAlliance(pj.faction) && capitalSpot.Armee1Token.unit == null
                && pj.Influence >= (pj.GetListArmies().Count * 100) + 100 && pj.Energie >= 4
                && playerArmies.Count <= 2 && pj.Argent >= 500)
            {
                // A new army is raised when the capital is held by an ally, its first army slot is
                // empty, and pj leads at most 2 armies with 4 energy and 500 money. The influence
                // needed grows with army count; for example, 2 armies need 300.
                ActionsManager.manager.CreateArmy(pj, capitalSpot, false);
            }

            // The garrison is managed only when pj controls the unit in slot 1. Coolies are
            // recruited before any levy, so the levy runs only when coolies already match manpower
            // and manpower is at most 6000.
            if (capitalSpot.owner.CheckAlliance(pj.faction) && capitalSpot.Armee1Token.unit != null && capitalSpot.Armee1Token.unit.Controller == pj)
            {
                UniteCombattante unit1 = capitalSpot.Armee1Token.unit;
                if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit1);
                }
                else if (unit1.Soldats == true && unit1.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit1, false);
                }

                //Pay soldiers
                if (unit1.Soldats == true && pj.Energie >= 1 && pj.Argent >= unit1.calculatePay() && unit1.moral <= 3)
                {
                    // Pay takes priority when morale is 3 or lower. Otherwise training runs while
                    // qualite is below 1.
                    ActionsManager.manager.PayTroops(pj, unit1, false);
                }
                else if (unit1.Soldats == true && unit1.qualite < 1 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, unit1, false);
                }

                // When manpower exceeds guns, the faction's entire Armes stock moves to this unit
                // and the stock drops to 0, even if the stock is larger than the shortfall.
                if (unit1.manpower > unit1.guns)
                {
                    unit1.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                // Machine guns and artillery are handed over in full only to a unit of over 1000
                // men with loyalty above 50 and morale above 2.
                if (unit1.manpower > 1000 && unit1.loyaute > 50 && unit1.moral > 2)
                {
                    unit1.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;

                    unit1.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        //---------------------------- CRACK DOWN ON STRIKE MOVEMENT ------------
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            // Every fourth turn at most one strike is crushed, in the district with the highest
            // Base_revenusTaxesCommerce.
            if (districtsOnStrike.Count > 0)
            {
                districtsOnStrike = districtsOnStrike.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();

                if (pj.Energie >= 2 && pj.Influence >= 20)
                {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, districtsOnStrike[0], false);
                }
            }
            //---------------------------- CRACK DOWN ON SAN HE HUI MOVEMENT ------------
            if (districtsOnSanHe.Count > 0)
            {
                // Likewise, at most one agitated district is targeted, the one whose peasants rate
                // Communists highest.
                districtsOnSanHe = districtsOnSanHe.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();

                if (pj.Energie >= 2 && pj.Partisans >= 20)
                {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, districtsOnSanHe[0], false);
                }
            }
            //-------------------------END OF CRACK DOWN ON SAN HE HUI----------------------
        }
        //------------------------END OF RELATIONS WITH THE PEOPLE-----------------    

        //Retake unsecure Districts
        foreach (var unit in playerArmies)
        {
            // Soldier units reclaim a district not held by an ally when no enemy is present.
            // Bandit units that do not qualify turn regular on any turn if pj has the energy and
            // money of at least calculatePay().
            if (unit.Soldats && unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && unit.provinceSpots.TestIfEnemyUnit(unit) == false && pj.Energie >= 3 && unit.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unit);
            }
            else if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
            {
                ActionsManager.manager.TurnIntoRegular(pj, unit);
            }
        }

        //---------------- PAY AND RESUPPLY MEN-----------------

        if (GameSetUp.setup.Turn % 5 == 0)
        {
            // Runs every fifth turn. Unpaid units with loyalty under 60 are paid or turned
            // regular. The break after a payment leaves the loop, so units after the first paid
            // one get no coolies or levy this turn.
            foreach (UniteCombattante unit in playerArmies)
            {
                //---------------ENGAGE PAY---------------
                if (unit.provinceSpots != null)
                {
                    if (unit.Paid == false && unit.loyaute < 60)
                    {
                        if (unit.Bandits == true && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, unit);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, unit);
                            unit.Tresorier = pj;
                            break;
                        }
                    }
                }
                //Resupply coolies
                if (unit.coolies < unit.manpower && unit.Soldats == true && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                }
                //Levy New Army
                if (unit.Soldats == true && unit.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 2 && unit.loyaute > 50)
                {
                    // Levies only while manpower is under 8000, and needs morale above 2 and
                    // loyalty above 50.
                    ActionsManager.manager.LeverTroupes(pj, unit, false);
                }
            }
        }

        #region Check Bandits arriving in the Province (Every 7 turns)
        // Runs every seventh turn, or on any turn when pj has no army.
        if (GameSetUp.setup.Turn % 7 == 0 || playerArmies.Count <= 0)
        {
            List<UniteCombattante> BanditsInProvince = new List<UniteCombattante>();
            foreach (var district in prov.ListeDistricts)
            {
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
                {
                    BanditsInProvince.Add(district.Armee1Token.unit);
                }
                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Bandits)
                {
                    BanditsInProvince.Add(district.Armee2Token.unit);
                }
            }
            // With fewer than 3 armies, the first Bandits unit in district order that pj can
            // afford at half its pay is hired. The break keeps this to one per turn, and Resolve
            // carries on afterwards.
            if (playerArmies.Count < 3 && BanditsInProvince.Count > 0)
            {
                foreach (var unitB in BanditsInProvince)
                {
                    if (pj.Energie >= 2 && pj.Argent >= unitB.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unitB);
                        break;
                    }
                }
            }
        }
        #endregion

        //------------- MOVE THE ARMIES DURING THE MIGRATION PHASE ----------
        if (playerArmies.Count > 0)
        {
            UniteCombattante unit1 = playerArmies[0];
            // start is the province whose districts are counted for the heading.
            var start = unit1.province;
            ProvinceSpots spot = ai.GetDestinationOffensifSoldats(unit1);

            // The army at the capital stays put: its destination is cleared, and the direction
            // logic below is skipped for it.
            if (unit1.provinceSpots == capitalSpot)
            {
                spot = null;
            }
            // With no enemy adjacent, the province's hostile districts are counted by compass
            // flags, and one district can count in several directions. The first nonzero
            // direction, in the order nord, sud, est, ouest, that is not below any other count
            // wins; for example, nord 3, est 3, sud 1 picks nord. The heading then depends on the
            // unit's own flag, and with no matching flag the offensive destination stays.
            if (unit1.provinceSpots.TestIfEnemyUnitInAdjacentSpots(unit1.faction) == false && unit1.provinceSpots != capitalSpot)
            {
                int nord = 0;
                int sud = 0;
                int ouest = 0;
                int est = 0;
                foreach (var district in start.ListeDistricts)
                {
                    if (!district.owner.CheckAlliance(unit1.faction))
                    {
                        if (district.locatedSud) { sud++; }
                        if (district.locatedNord) { nord++; }
                        if (district.locatedOuest) { ouest++; }
                        if (district.locatedEst) { est++; }
                    }
                }
                if (nord > 0 && nord >= sud && nord >= est && nord >= ouest)
                {
                    if (unit1.provinceSpots.locatedSud)
                    {
                        spot = ai.GetDestinationMigration(unit1, "Nord");
                    }
                    else if (unit1.provinceSpots.locatedOuest)
                    {
                        spot = ai.GetDestinationMigration(unit1, "NordEst");
                    }
                    else if (unit1.provinceSpots.locatedEst)
                    {
                        spot = ai.GetDestinationMigration(unit1, "NordOuest");
                    }
                }
                else if (sud > 0 && sud >= nord && sud >= est && sud >= ouest)
                {
                    if (unit1.provinceSpots.locatedNord)
                    {
                        spot = ai.GetDestinationMigration(unit1, "Sud");
                    }
                    else if (unit1.provinceSpots.locatedOuest)
                    {
                        spot = ai.GetDestinationMigration(unit1, "SudEst");
                    }
                    else if (unit1.provinceSpots.locatedEst)
                    {
                        spot = ai.GetDestinationMigration(unit1, "SudOuest");
                    }
                }
                else if (est > 0 && est >= nord && est >= sud && est >= ouest)
                {
                    if (unit1.provinceSpots.locatedNord)
                    {
                        spot = ai.GetDestinationMigration(unit1, "SudEst");
                    }
                    else if (unit1.provinceSpots.locatedOuest)
                    {
                        spot = ai.GetDestinationMigration(unit1, "Est");
                    }
                    else if (unit1.provinceSpots.locatedSud)
                    {
                        spot = ai.GetDestinationMigration(unit1, "NordEst"); ;
                    }
                }
                else if (ouest > 0 && ouest >= sud && ouest >= nord && ouest >= est)
                {
                    if (unit1.provinceSpots.locatedNord)
                    {
                        spot = ai.GetDestinationMigration(unit1, "SudOuest");
                    }
                    else if (unit1.provinceSpots.locatedEst)
                    {
                        spot = ai.GetDestinationMigration(unit1, "Ouest");
                    }
                    else if (unit1.provinceSpots.locatedSud)
                    {
                        spot = ai.GetDestinationMigration(unit1, "NordOuest");
                    }
                }
            }
            if (spot != null && unit1 != null)
            {
                // When CalculateNoMoveChances() exceeds loyalty the army is pinned. Its controller
                // loses 1 energy, a unit with morale 2 or less plunders, and up to two coolie
                // recruitments take the place of the move.
                if (unit1.CalculateNoMoveChances() > unit1.loyaute)
                {
                    unit1.Pinned = true;
                    unit1.Controller.Energie -= 1;
                    if (unit1.Soldats && pj.Energie >= 1 && unit1.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, unit1, false);
                    }
                    if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit1);
                    }
                    if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit1);
                    }
                }
                else
                {
                    //Resupply coolies
                    if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 3)
                    {
                        // Before moving, coolie recruitment is tried twice, the first needing 3
                        // energy and the second 2.
                        ActionsManager.manager.RecruitCoolies(pj, unit1);
                    }
                    if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit1);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(unit1.provinceSpots, spot, unit1);
                }
            }
            //------------- SECOND UNIT ------------

            if (playerArmies.Count > 1 && pj.Energie > 0)
            {
                // The second-largest army moves only toward the offensive destination, without the
                // direction logic, and only while energy remains.
                unit1 = playerArmies[1];
                spot = ai.GetDestinationOffensifSoldats(unit1);
                if (unit1.provinceSpots == capitalSpot)
                {
                    spot = null;
                }

                if (spot != null && unit1 != null)
                {
                    if (unit1.CalculateNoMoveChances() > unit1.loyaute)
                    {
                        unit1.Pinned = true;
                        unit1.Controller.Energie -= 1;
                        if (unit1.Soldats && pj.Energie >= 1 && unit1.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, unit1, false);
                        }
                        if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unit1);
                        }
                        if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unit1);
                        }
                        // A pinned second army ends Resolve here, while a moving one reaches the
                        // end of the method anyway.
                        return;
                    }
                    else
                    {
                        //Resupply coolies
                        if (unit1.coolies < unit1.manpower && unit1.Soldats == true && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unit1);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(unit1.provinceSpots, spot, unit1);
                    }
                }
            }
        }
    }
}
