/*
 * Runs one turn for a character whose armies act one by one in a random order. Each army may
 * reclaim its district, raise troops, take pay or coolies, and move toward a target chosen by
 * province. Hubei, Sichuan and Gansu or Shaanxi each have their own routing rule, with a
 * supply-based default and a filtered random fallback for armies over 2000 men. An army that
 * refuses to march may plunder in place, while pj may tear down temples, collect next year's taxes
 * or handpick trusted men. With no armies at all, pj tries to recruit each bandit unit in its
 * province.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class YangSen1927AI : MonoBehaviour
{
    public AIManager ai;

    //--Sichuan Access--//        
    public Province Sichuan;
    public Province Hubei;

    //--Shaanxi Access--//
    public Province Gansu;
    public Province Shaanxi;
    public FactionManager Bandits;
    public void Resolve(PnjManager pj)
    {
        var ListeArmees = pj.GetListArmies();
        // A random key from 1 to 10 per army shuffles the order, so which armies get pj's Energie
        // and Argent first changes from turn to turn; armies with equal keys keep their original
        // order.
        ListeArmees = ListeArmees.OrderByDescending(item => Random.Range(1, 11)).ToList();        

        foreach (UniteCombattante  armee in ListeArmees)
        {            
            //Expand
            if (armee.provinceSpots != null && armee.provinceSpots.Desert == false && armee.provinceSpots.owner.CheckAlliance(armee.faction) == false && armee.provinceSpots.TestIfEnemyUnit(armee) == false && pj.Energie >= 3 && armee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, armee, false);
            }

            //Taxes and Payments
            if (armee.Soldats == true && armee.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 3 && armee.loyaute > 50 && armee.provinceSpots != null && armee.provinceSpots.province == Hubei)
            {
                ActionsManager.manager.LeverTroupes(pj, armee, false);
            }
            // On even turns an unpaid army with loyalty under 50 or morale 3 or less is turned
            // into regulars if it is a bandit unit, otherwise paid.
            if (GameSetUp.setup.Turn % 2 == 0 && armee.provinceSpots != null && armee.Paid == false)
            {
                if (armee.loyaute < 50 || armee.moral <= 3)
                {
                    if (armee.Bandits && pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, armee, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= armee.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, armee, false);
                    }
                }
            }
            if (armee.coolies < armee.manpower && armee.Soldats == true && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, armee, false);
            }

            if (armee.provinceSpots != null && armee.Pinned == false)
            {
                //Movement
                ProvinceSpots Destination = ai.GetDestinationBestSupplied(armee);

                if (armee.provinceSpots.province == Hubei)
                {
                    if (armee.manpower > 2000)
                    {
                        Destination = ai.GetSpotTowardSecondaryCity(armee.provinceSpots, armee);
                    }
                    else
                    {
                        Destination = ai.GetDestinationInfiltration(armee);
                    }
                }
                else if (armee.provinceSpots.province == Sichuan)
                {
                    if (armee.manpower > 5000)
                    {
                        Destination = ai.GetDestinationOffensifSoldats(armee);
                    }
                    else
                    {
                        Destination = ai.GetDestinationInfiltration(armee);
                    }
                }
                else if (armee.provinceSpots.province == Gansu || armee.provinceSpots.province == Shaanxi) //Excpetionnelement ici pour moi.
                {
                    Destination = ai.GetDestinationMigration(armee, "SudEst");
                }

                // Only armies over 2000 men get a random fallback, and it is discarded if that
                // district has vitalite 10 or less or is desert or steppe.
                if (Destination == null && armee.manpower > 2000)
                {
                    Destination = ai.GetRandomDestination(armee);
                    if (Destination != null)
                    {
                        if (Destination.vitalite <= 10 || Destination.Desert || Destination.Steppe)
                        {
                            Destination = null;
                        }
                    }
                }

                if (Destination != null && armee != null)
                {
                    // A refusing army is pinned for 1 of its controller's Energie and plunders at
                    // morale below 3; pj may then tear down the district's temples if it holds
                    // under 500 Argent.
                    if (armee.CalculateNoMoveChances() > armee.loyaute)
                    {
                        armee.Pinned = true;
                        armee.Controller.Energie -= 1;
                        if (armee.moral < 3)
                        {
                            ActionsManager.manager.Plunder(pj, armee, false);
                        }

                        //Buddist Movement
                        if (armee.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                        {
                            ActionsManager.manager.TornDownBuddistTemple(pj, armee.provinceSpots, false);
                        }

                        //ProvSpend
                        if (armee.Paid == false && armee.provinceSpots != null && armee.provinceSpots.TaxeCollector == pj && armee.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                        {
                            ActionsManager.manager.CollectNextyearsTaxes(pj, armee.provinceSpots, false);
                        }
                        else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
                        {
                            ActionsManager.manager.HandpickTrustedMen(pj, armee, false);
                        }
                    }
                    else
                    {
                        if (armee.coolies < armee.manpower && armee.Soldats == true && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, armee, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(armee.provinceSpots, Destination, armee);
                    }
                }
            }

            // Raises any army under 6000 men with morale above 3 and loyalty above 50, wherever it
            // stands and whether or not it moved.
            if (armee.Soldats == true && armee.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100 && armee.moral > 3 && armee.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, armee, false);
            }
        }

        //Banditisme
        if (ListeArmees.Count <= 0)
        {
            var ListeBandits = new List<UniteCombattante>();
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(spot.Armee2Token.unit);
                }
            }
            if (ListeBandits.Count > 0)
            {
                // With no break, every bandit unit in the province is recruited in turn while
                // Energie and Argent still clear the half-pay threshold.
                foreach (UniteCombattante Bandit in ListeBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= Bandit.calculatePay() * 0.5)
                    {                       
                            ActionsManager.manager.RecruitBandits(pj, Bandit, false, false);                                     
                    }
                }
            }
        }
    }
}
