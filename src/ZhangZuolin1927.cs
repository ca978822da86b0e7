/*
 * Runs one AI character's turn. It picks a single lead army from the character's own armies and
 * gives it a chain of reclaim, recruit, pay, coolie and move-or-hold orders. Every fifth turn it
 * then spends on developing one district, and finally it walks every army of the character's
 * faction to pay and reinforce it. Each action is gated on pj's Energie, Argent, Influence or
 * Partisans as they stand at that moment, so earlier steps decide what later steps can still
 * afford. The turn number modulo 2, 3, 4 and 5 switches orderings and enables the periodic steps.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZhangZuolin1927 : MonoBehaviour
{
    /// <summary>
    /// Source of destinations and district picks for the movement and commerce steps; if left
    /// unassigned, those steps throw a NullReferenceException when reached.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// Resolve reads and spends pj's resources through the ActionsManager calls in the order
    /// written, so reordering the blocks changes which actions stay affordable.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeUnites = pj.GetListArmies();

        // LOYAUTE + ARTILLERIE DESCENDANT
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // On even turns the army with the highest loyaute plus artillerie leads: a unit with
            // 50+30=80 comes before one with 60+10=70.
            listeUnites = listeUnites.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        //RANDM ORDER
        {
            // On odd turns each army gets a random key from 1 to 10, since the integer upper bound
            // is exclusive. LINQ evaluates the key once per element and sorts stably, so ties keep
            // GetListArmies order and the result is a coarse shuffle.
            listeUnites = listeUnites.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }

        // TURSN MANAGEMENT
        if (listeUnites.Count > 0)
        {

            // Only the first army of the sorted list receives the reclaim, recruit, pay and
            // movement orders below.
            UniteCombattante item = listeUnites[0];
            // RECUPERER CONTROLE
            if (item.provinceSpots != null && !item.provinceSpots.Desert && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
            {
                // Reclaims an inhabited district whose owner is not allied and that holds no enemy
                // unit. Because this runs first, it sees Energie before any recruiting or paying
                // has spent it.
                ActionsManager.manager.ReclaimDistrict(pj, item, false);
            }

            // RECRUTER 
            if (item.Soldats && !item.Cavalry && item.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 2 && item.loyaute > 40)
            {
                // First levy applies to infantry (Soldats, not Cavalry) under 2000 men, with
                // morale above 2 and loyalty above 40.
                ActionsManager.manager.LeverTroupes(pj, item, false);
            }

            // PAYER TURN +
            if (item.provinceSpots != null && !item.Paid)
            {
                // Pays only a wavering army: a unit with loyaute 55 and moral 4 is left unpaid
                // here.
                if (item.loyaute < 50 || item.moral <= 3)
                {
                    if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);
                    }
                }
            }

            //RECRUTER COOLIES
            if (item.coolies < item.manpower && item.Soldats && !item.Cavalry && pj.Energie >= 1)
            {
                // Coolies are raised only while they number fewer than the men.
                ActionsManager.manager.RecruitCoolies(pj, item, false);
            }

            // ATTAQUE OU REPLIER VERS CAPITALE
            if (item.provinceSpots != null && !item.Pinned)
            {
                // An offensive target is preferred; when none is found, the army falls back to a
                // spot toward the capital.
                ProvinceSpots attackSpot = ai.GetDestinationOffensifSoldats(item);

                if (attackSpot == null)
                {
                    attackSpot = ai.GetSpotTowardCapital(item.provinceSpots, item);
                }

                if (attackSpot != null && item != null)
                {
                    // RESTER EN D2FEND SI RISQUE BANDITS
                    if (item.CalculateNoMoveChances() > item.loyaute)
                    {
                        // When the no-move chance exceeds loyalty, the army holds. The Pinned flag
                        // makes the !Pinned guard skip movement while it stays set, and one
                        // Energie is charged to the unit's Controller.
                        item.Pinned = true;
                        item.Controller.Energie--;

                        if (item.Soldats && pj.Energie >= 1 && item.moral <= 2)
                        {
                            // Plunder is a holding army's fallback when morale is 2 or less.
                            ActionsManager.manager.Plunder(pj, item, false);
                        }

                        //RECRUTER COOLIES
                        if (item.coolies < item.manpower && item.Soldats && !item.Cavalry && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }
                    }
                    //OU ATTAQUE
                    else
                    {
                        // On the attack path, coolies are topped up only when 3 Energie remains;
                        // the move is spawned either way.
                        if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }

                        // Creates a moving token from the current district to the target; the
                        // actual march happens through SpawnUnitsManager.
                        SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, attackSpot, item);
                    }
                }
            }

            // RECRUTER 
            if (GameSetUp.setup.Turn % 3 == 0 && item.Soldats && !item.Cavalry && item.manpower < 4000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)
            {
                // Second levy on turns divisible by 3 (for example turn 9), with stricter gates:
                // under 4000 men, morale above 3, loyalty above 50.
                ActionsManager.manager.LeverTroupes(pj, item, false);
            }
        }


        //COMMERCE
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            // An empty safe list leaves poorest null, which skips the whole commerce block.
            List<ProvinceSpots> defendableList = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
            ProvinceSpots poorest = null;

            if (defendableList.Count > 0)
            {
                // poorest holds whatever PickDistrictInList returns from the safe list.
                poorest = ai.PickDistrictInList(defendableList);
            }

            if (poorest != null)
            {
                // USINE A THUNES BASE
                if (poorest.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
                {
                    // The else-if chain runs at most one development action per commerce turn, and
                    // the first match wins. For example, with roads at 50, the chamber at 0 and
                    // Influence 40, road building and the chamber both fail, and road menders are
                    // press-ganged if Energie is 2 or more and Partisans are 15 or more.
                    ActionsManager.manager.RoadBuilding(pj, poorest, false);
                }
                else if (poorest.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    ActionsManager.manager.DistrictChamberCommerce(pj, poorest, false);
                }
                else if (poorest.progression_Routes > 1 && poorest.progression_Routes < 100 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    ActionsManager.manager.PressGangRoadMenders(pj, poorest, false);
                }

                // USINE A THUNES MARCHAND
                else if (poorest.progression_PoidsEtMesures <= 0 && poorest.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Argent >= 5 && pj.Influence >= 10)
                {
                    // Merchant branches require the district chamber of commerce at 100 or more.
                    ActionsManager.manager.UniformisationMesures(pj, poorest, false);
                }
                else if (poorest.progression_ChambresCommercesDistrict >= 100 && poorest.progression_SystemBancaireProvincial <= 0 && pj.Energie >= 3 && pj.Influence >= 100 && pj.Argent >= 200)
                {
                    ActionsManager.manager.DistrictBankSystem(pj, poorest, false);
                }
                else if (poorest.progression_SystemBancaireProvincial >= 100 && poorest.MerchantsRelationsFactions[pj.faction] > 30 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.ForcedLoans(pj, poorest, false);
                }

                // USINE A THUNES PAYSAN
                else if (poorest.progression_AssembleesVillageoises <= 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    // Peasant assemblies are the last option in the chain.
                    ActionsManager.manager.VillageAssembly(pj, poorest, false);
                }

                // AA TAX
                if (poorest.vitalite > 50 && pj.Energie >= 2 && pj.Influence >= 10 && pj.Partisans >= 15)
                {
                    // This separate if can fire in the same turn as one development action,
                    // whenever vitalite exceeds 50.
                    ActionsManager.manager.CollectNextyearsTaxes(pj, poorest, false);
                }


            }
        }

        // PAY TROOPS AND RECRUIT CRAVE PREVENT DESERTS
        List<UniteCombattante> armyList = pj.faction.GetListFactionArmies();

        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // On even turns the lowest morale comes first, and ties go to the larger army: moral 1
            // with 3000 men precedes moral 1 with 500.
            armyList = armyList.OrderBy(item => item.moral).ThenByDescending(item => item.manpower).ToList();
        }
        else
        //RANDM ORDER
        {
            // On odd turns a single random key from 1 to 20 per army gives a stable coarse
            // shuffle.
            armyList = armyList.OrderBy(item => Random.Range(1, 21)).ToList();
        }

        foreach (UniteCombattante item in armyList)
        {
            // PAYER TURN +
            if (item.provinceSpots != null && !item.Paid)
            {
                // Pays when loyalty is under 40 or morale is 2 or less, or whenever Argent exceeds
                // 3000, provided one Energie remains.
                if ((item.loyaute < 40 || item.moral <= 2 || pj.Argent > 3000) && pj.Energie >= 1)
                {
                    if (pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);

                        // Argent is read after the PayTroops call, so pj becomes Tresorier only if
                        // more than 2000 remains at that point.
                        if (pj.Argent > 2000)
                        {
                            item.Tresorier = pj;
                        }
                    }

                    // RECRUTER 
                    if (pj.Energie >= 1 && pj.Argent >= 100 && item.manpower < 5000 && GameSetUp.setup.Turn % 4 == 0)
                    {
                        // Nested under the pay condition, so only qualifying units are reinforced,
                        // on turns divisible by 4, whether or not payment was affordable.
                        ActionsManager.manager.LeverTroupes(pj, item, false);
                    }
                }
            }
        }


    }
}
