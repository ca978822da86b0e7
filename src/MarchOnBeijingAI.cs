/*
 * Drives a character's armies toward Beijing. Each turn, every soldier army may reclaim its
 * district, and even turns add pay, regularisation and coolie recruitment. Then every army with a
 * district moves: armies in Zhili head for the capital spot, armies in nearby listed provinces
 * migrate in a fixed direction, and any army left without a target gets a random one. Once an army
 * stands on the Beijing district, the character's IA string is set to "ImprovedWarlord".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TMPro;

public class MarchOnBeijingAI : MonoBehaviour
{
    public AIManager ai;
    public Province Jehol;
    public Province Fengtian;
    public Province Shandong;
    public Province Zhili;
    public Province Henan;
    public Province Shanxi;
    public Province Chahaer;
    /// <summary>
    /// Compared by reference to detect an army's arrival.
    /// </summary>
    public ProvinceSpots Beijing;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListOfArmyPjManager = pj.GetListArmies();
        ListOfArmyPjManager = ListOfArmyPjManager.OrderByDescending(item => item.manpower).ToList();

        // ------------------------------- reclaim
        foreach (UniteCombattante armee in ListOfArmyPjManager)
        {
            // Only soldier units reclaim. The district must be unallied and free of enemies, and
            // pj needs 3 Energie.
            if (armee.Soldats && armee.provinceSpots != null)
            {
                if (armee.provinceSpots.owner.CheckAlliance(armee.faction) == false && armee.provinceSpots.TestIfEnemyUnit(armee) == false
                    && pj.Energie >= 3 && armee.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, armee, false);
                }
            }
        }

        if (GameSetUp.setup.Turn % 2 == 0)
        {
            foreach (UniteCombattante army in ListOfArmyPjManager)
            {
                // This loop has no break, so every unpaid army with loyalty under 60 can be paid
                // or made regular while Energie and Argent last.
                if (army.provinceSpots != null && army.Paid == false && army.loyaute < 60)
                {
                    if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, army, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, army, false);
                        army.Tresorier = pj;
                    }
                }

                if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army, false);
                }
            }
        }

        // Armies without a district are skipped here, as in the loops above.
        foreach (UniteCombattante army in ListOfArmyPjManager)
        {
            if (army.provinceSpots == null)
            {
                continue;
            }

            ProvinceSpots PosAction = ai.GetDestinationOffensifSoldats(army);

            // The remaining armies are still handled by this loop for the current turn.
            if (army.provinceSpots == Beijing)
            {
                pj.IA = "ImprovedWarlord";
            }

            if (army.provinceSpots.province == Zhili)
            {
                // In Zhili, the target comes from GetSpotTowardCapital instead of the offensive
                // destination.
                PosAction = ai.GetSpotTowardCapital(army.provinceSpots, army);
            }
            else
            {
                if (army.provinceSpots.province == Jehol || army.provinceSpots.province == Zhili)
                {
                    PosAction = ai.GetDestinationMigration(army, "Sud");
                }
                else if (army.provinceSpots.province == Shanxi || army.provinceSpots.province == Chahaer)
                {
                    PosAction = ai.GetDestinationMigration(army, "Est");
                }
                else if (army.provinceSpots.province == Henan)
                {
                    PosAction = ai.GetDestinationMigration(army, "Nord");
                }
                else if (army.provinceSpots.province == Shandong)
                {
                    PosAction = ai.GetDestinationMigration(army, "NordOuest");
                }
            }

            if (PosAction == null)
            {
                // With neither an offensive nor a directional target, a random destination is
                // used.
                PosAction = ai.GetRandomDestination(army);
            }

            if (PosAction != null)
            {
                // A pinned army costs its controller 1 Energie and does not move. An army that
                // moves first tops up coolies if pj has 2 Energie.
                if (army.CalculateNoMoveChances() > army.loyaute)
                {
                    army.Pinned = true;
                    army.Controller.Energie -= 1;
                }
                else
                {
                    // chiffre des coolies
                    if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, army, false);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, PosAction, army);
                }
            }
        }
    }
}
