/*
 * Runs one turn for a computer-controlled faction around Tibet. Every army may reclaim the
 * district it stands on. Every third turn the faction handles pay, coolies, levies, horsemen and
 * training, and on even turns every army picks a target and either moves or is pinned. With fewer
 * than three armies, it then raises at most one new army at the first site that qualifies in a
 * fixed priority order. Energie, Argent and Influence are read fresh at each step, so earlier
 * actions limit later ones.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class KalonLamaAI : MonoBehaviour
{
    public AIManager ai;

    public ProvinceSpots Chamdo;
    public ProvinceSpots Lhasa;
    public ProvinceSpots Yushu;
    public ProvinceSpots Kumbum;
    public ProvinceSpots Xikang;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> armees = pj.GetListArmies();
        // Each army gets a random key from 1 to 20, the upper bound of the integer Random.Range
        // being exclusive, so the order changes every turn and with it which army is served first.
        armees = armees.OrderByDescending(item => Random.Range(1, 21)).ToList();

        foreach (UniteCombattante army in armees)
        {
            if (army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, army, false);
            }
        }

        if (GameSetUp.setup.Turn % 3 == 0)
        {
            
            foreach (UniteCombattante army in armees)
            {
                // Only unpaid armies that are not monks are paid, and only if loyalty is under 40
                // or morale under 3. The break stops the loop after the first payment, so later
                // armies skip this turn's upkeep.
                if (!army.Paid && !army.Monks)
                {
                    if(army.loyaute < 40 || army.moral<3)
                    {
                        if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, army, false);
                            army.Tresorier = pj;
                            break;
                        }
                    }
                }
                // Coolies and levies apply only to infantry, meaning soldiers that are not
                // cavalry. Levies apply at 3000 men or fewer.
                if (army.Soldats && !army.Cavalry && army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army, false);
                }
                if (army.Soldats && !army.Cavalry && army.manpower <= 3000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, army, false);
                }

                // Cavalry armies under 800 men gain horsemen when 100 Argent is available.
                if(army.Cavalry && pj.Energie > 0 && pj.Argent >= 100 && army.manpower < 800)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, army, false);
                }
                // Soldier armies below quality 2 are trained if 2 Energie remain.
                if (army.qualite < 2 && pj.Energie >= 2 && army.Soldats)
                {
                    ActionsManager.manager.TrainTroops(pj, army, false);
                }
            }
        }

        // On even turns every army is considered for a move, not just one.
        if(GameSetUp.setup.Turn % 2 == 0)
        {
            foreach(UniteCombattante army in armees)
            {
                ProvinceSpots spottomove = ai.GetDestinationInfiltration(army);


                // A monk army in Xikang heads toward the capital while Chamdo is not its
                // faction's. Otherwise it takes the offensive target.
                if(army.Monks)
                {
                    if(army.province == Xikang && Chamdo.owner != army.faction)
                    {
                        spottomove = ai.GetSpotTowardCapital(army.provinceSpots, army);
                    }
                    else
                    {
                        spottomove = ai.GetDestinationOffensifSoldats(army);
                    }
                }
                if (army.Soldats)
                {
                    // The integer Random.Range(1, 10) returns 1 to 9, so 5 of the 9 rolls choose
                    // infiltration. Armies of 1000 men or fewer always infiltrate.
                    int diceroll = Random.Range(1, 10);

                    if(army.province == Xikang && Chamdo.owner != army.faction)
                    {
                        spottomove = ai.GetSpotTowardCapital(army.provinceSpots, army);
                    }
                    else if (diceroll <= 5 || army.manpower <=1000)
                    {
                        spottomove = ai.GetDestinationInfiltration(army);
                    }
                    else
                    {
                        spottomove = ai.GetDestinationOffensifSoldats(army);
                    }
                }
                // When no target is found, the army falls back to migrating north, then
                // south-east.
                if(spottomove==null)
                {
                    spottomove = ai.GetDestinationMigration(army, "Nord");
                }

                if(spottomove== null)
                {
                    spottomove = ai.GetDestinationMigration(army, "SudEst");
                }


                if (spottomove != null && army != null)
                {
                    // A pinned army loses its controller one Energie. It seizes livestock only in
                    // steppe, oasis-town or Tibetan highland districts, and it may recruit coolies
                    // twice.
                    if(army.CalculateNoMoveChances() > army.loyaute)
                    {
                        army.Pinned = true;
                        army.Controller.Energie--;
                        if(army.cattle < army.manpower && pj.Energie > 0)
                        {
                            if(army.provinceSpots.Steppe || army.provinceSpots.OasisTown || army.provinceSpots.TibetanHighlands)
                            {
                                ActionsManager.manager.SeizeLivestock(pj, army, false, false);
                            }  
                        }    
                        if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army, false);
                        }    
                        if(army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, army, false);
                        }                   
                    }
                    else
                    {
                        SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spottomove, army);
                        
                    }
                }
            }
        }

        // With fewer than three armies, sites are tried in this order: Kumbum monks, Yushu monks,
        // Chamdo cavalry, Lhasa cavalry, Chamdo monks, Lhasa monks. The return after each success
        // means only one new army is raised per turn.
        if (armees.Count < 3)
        {
            // Calling monks to arms needs the site owned by the faction, monks present and an
            // empty first army slot.
            if(Kumbum.owner == pj.faction && pj.Energie >=2 && pj.Influence >= 10 && Kumbum.TibetanMonks > 0 && Kumbum.Armee1Token.unit == null)
            {
                ActionsManager.manager.CallTheMonksToArms(pj, Kumbum, false);
                return;
            }
            else if(Yushu.owner == pj.faction && pj.Energie >=2 && pj.Influence >= 10 && Yushu.TibetanMonks > 0 && Yushu.Armee1Token.unit == null)
            {
                ActionsManager.manager.CallTheMonksToArms(pj, Yushu, false);
                return;
            }
            else if(Chamdo.owner == pj.faction && pj.Energie >= 4 && Chamdo.Armee1Token.unit == null && pj.Argent >= 200 && pj.Influence > (armees.Count * 100)+100 && Chamdo.Armee1Token.unit == null)
            {
                ActionsManager.manager.CreateCavalryArmy(pj, Chamdo, false);
                return;
            }
            else if(Lhasa.owner == pj.faction && pj.Energie >= 4 && Lhasa.Armee1Token.unit == null && pj.Argent >= 200 && pj.Influence > (armees.Count * 100)+100 && Lhasa.Armee2Token.unit == null)
            {
                ActionsManager.manager.CreateCavalryArmy(pj, Lhasa, false);
                return;
            }
            else if(Chamdo.owner == pj.faction && pj.Energie >=2 && pj.Influence >= 10 && Chamdo.TibetanMonks > 0 && Chamdo.Armee1Token.unit == null)
            {
                ActionsManager.manager.CallTheMonksToArms(pj, Chamdo, false);
                return;
            }
            else if(Lhasa.owner == pj.faction && pj.Energie >=2 && pj.Influence >= 10 && Lhasa.TibetanMonks > 0 && Lhasa.Armee2Token.unit == null)
            {
                ActionsManager.manager.CallTheMonksToArms(pj, Lhasa, false);
                return;
            }
        }


    }


}
