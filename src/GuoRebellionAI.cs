/*
 * Plays one turn for a scripted commander. Its armies are ordered, and each eligible army reclaims
 * an unallied district it stands on. At most two armies then try to move, and after enough calls
 * the commander is switched to another AI. A private counter, advanced once per Resolve call,
 * gates both the early limit on reclaiming and that final switch. The first army's route depends
 * on which of the assigned provinces it is in, while the second heads for an offensive target.
 * Every action draws on pj.Energie, so earlier steps can starve later ones.
 */
using System.Linq;
using UnityEngine;

public class GuoRebellionAI : MonoBehaviour
{
    public AIManager ai;
    public Province Zhili;
    public Province Shandong;
    public Province Shanxi;
    public Province Suiyuan;
    public Province Fengtien;
    public Province Jehol;
    public ProvinceSpots Beijing;
    public ProvinceSpots Mukden;

    /// <summary>
    /// Counts calls to Resolve on this component, not game turns; it starts at 0 and the shown code
    /// only increments it.
    /// </summary>
    int turncounts = 0;

    public void Resolve(PnjManager pj)
    {
        this.turncounts = this.turncounts + 1;

        var armees = pj.GetListArmies();

        // Even turns move the largest armies first. For example, manpowers 5000, 2000 and 8000
        // become 8000, 5000, 2000, so the 8000 army takes the province route, the 5000 army takes
        // the offensive one, and the 2000 army stays. Odd turns sort on a random key from 1 to 9
        // instead, and armies drawing equal keys keep their earlier relative order.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            armees = armees.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            armees = armees.OrderByDescending(item => Random.Range(1, 10)).ToList();
        }

        foreach (var armeeActive in armees)
        {
            if (armeeActive.Soldats && armeeActive.provinceSpots != null)
            {
                // During the first two calls only armies in the Beijing or Mukden spot may
                // reclaim; from the third call on, any army can.
                if (this.turncounts > 2 || armeeActive.provinceSpots == this.Beijing || armeeActive.provinceSpots == this.Mukden)
                {
                    //Occupe toutes les districts ennemis dans le domaine de chaque armées avec la possibilité de s'y approvisionner y si possible.
                    if (!armeeActive.provinceSpots.owner.CheckAlliance(armeeActive.faction))
                    {
                        if (!armeeActive.provinceSpots.TestIfEnemyUnit(armeeActive))
                        {
                            // Reclaiming needs 3 energy and a non-empty army, and energy spent
                            // earlier in the loop can leave later armies unable to reclaim.
                            if (pj.Energie >= 3 && armeeActive.manpower > 0)
                            {
                                ActionsManager.manager.ReclaimDistrict(pj, armeeActive);
                            }
                        }
                    }
                }

            }
        }

        if (armees.Count > 0)
        {
            //premiere armée bouge.
            UniteCombattante armeeActive1 = armees[0];
            // The "Sud" migration is the default heading, which the chain below replaces by
            // province. Branches are checked in order, so a Zhili army is handled by the first two
            // branches only.
            ProvinceSpots destinationArmee = ai.GetDestinationMigration(armeeActive1, "Sud");

            if (armeeActive1.province == this.Zhili && !this.Beijing.owner.CheckAlliance(pj.faction))
            {
                destinationArmee = ai.GetSpotTowardCapital(armeeActive1.provinceSpots, armeeActive1);
            }
            else if (armeeActive1.province == this.Zhili)
            {
                destinationArmee = ai.GetDestinationMigration(armeeActive1, "NordEst");
            }
            else if (armeeActive1.province == this.Fengtien && !this.Mukden.owner.CheckAlliance(pj.faction))
            {
                destinationArmee = ai.GetSpotTowardCapital(armeeActive1.provinceSpots, armeeActive1);
            }
            else if (armeeActive1.province == this.Shandong)
            {
                destinationArmee = ai.GetDestinationMigration(armeeActive1, "NordOuest");
            }
            else if (armeeActive1.province == this.Shanxi)
            {
                destinationArmee = ai.GetDestinationMigration(armeeActive1, "NordEst");
            }
            else if (armeeActive1.province == this.Suiyuan)
            {
                destinationArmee = ai.GetDestinationMigration(armeeActive1, "SudEst");
            }
            else if (armeeActive1.province == this.Jehol)
            {
                destinationArmee = ai.GetDestinationMigration(armeeActive1, "Est");
            }
            else
            {
                destinationArmee = ai.GetDestinationOffensifSoldats(armeeActive1);
            }

            // Migration or capital routes can find nothing, so the offensive target is tried next;
            // if that is also null, the first army does not move.
            if (destinationArmee == null)
            {
                destinationArmee = ai.GetDestinationOffensifSoldats(armeeActive1);
            }

            if (destinationArmee != null && armeeActive1 != null)
            {
                //si l'unité veut bouger
                //peut il bouger - Pinnage
                if (armeeActive1.CalculateNoMoveChances() > armeeActive1.loyaute)
                {
                    armeeActive1.Pinned = true;
                    armeeActive1.Controller.Energie = armeeActive1.Controller.Energie - 1;

                    //Démoralise
                    if (armeeActive1.Soldats && pj.Energie >= 1 && armeeActive1.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, armeeActive1);
                    }
                    //Hire des coolies.
                    if (armeeActive1.coolies < armeeActive1.manpower && armeeActive1.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, armeeActive1);
                    }
                    //Hire des coolies.
                    if (armeeActive1.coolies < armeeActive1.manpower && armeeActive1.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, armeeActive1);
                    }
                }
                else
                {

                    // A moving first army hires coolies only while 3 or more energy remains.
                    if (armeeActive1.coolies < armeeActive1.manpower && armeeActive1.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, armeeActive1);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(armeeActive1.provinceSpots, destinationArmee, armeeActive1);
                }
            }
            // The second army acts only if at least 1 energy is left after everything the first
            // army did.
            if (armees.Count > 1 && pj.Energie > 0)
            {
                //2eme armée bouge
                UniteCombattante groupOfSoldat2 = armees[1];

                destinationArmee = ai.GetDestinationOffensifSoldats(groupOfSoldat2);

                if (destinationArmee != null && groupOfSoldat2 != null)
                {
                    //si l'unité veut bouger
                    //peut il bouger - Pinnage
                    if (groupOfSoldat2.CalculateNoMoveChances() > groupOfSoldat2.loyaute)
                    {
                        groupOfSoldat2.Pinned = true;
                        groupOfSoldat2.Controller.Energie = groupOfSoldat2.Controller.Energie - 1;

                        //Démoralise
                        if (groupOfSoldat2.Soldats && pj.Energie >= 1 && groupOfSoldat2.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, groupOfSoldat2);
                        }
                        //Hire des coolies.
                        if (groupOfSoldat2.coolies < groupOfSoldat2.manpower && groupOfSoldat2.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, groupOfSoldat2);
                        }
                        //Hire des coolies.
                        if (groupOfSoldat2.coolies < groupOfSoldat2.manpower && groupOfSoldat2.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, groupOfSoldat2);
                        }
                    }
                    else
                    {

                        // For the second army the coolie threshold before moving is 2 energy, one
                        // lower than for the first army.
                        if (groupOfSoldat2.coolies < groupOfSoldat2.manpower && groupOfSoldat2.Soldats && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, groupOfSoldat2);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(groupOfSoldat2.provinceSpots, destinationArmee, groupOfSoldat2);
                    }
                }
            }
        }
        //le boss fort va repasser en warlord amélioré.
        if (this.turncounts >= 5)
        {
            pj.IA = "ImprovedWarlord";
        }
    }
}
