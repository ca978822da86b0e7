/*
 * Runs one AI turn for a character whose bandit recruitment draws on Xinjiang. If it lacks armies,
 * or has spare Argent and only one army, it recruits a band found there. Every third turn it
 * maintains its armies through pay, plunder and reinforcements. It then acts with one army chosen
 * by the AI manager: that army seizes livestock, may reclaim its district, and moves toward an
 * infiltration or offensive target. Targets in Mongolie, Qinghai or Gansu are replaced by
 * migrations in fixed directions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MaShaowu1920 : MonoBehaviour
{
    public AIManager ai;

    public Province Xinjiang;
    public Province Mongolie;
    public Province Gansu;
    public Province Qinghai;
    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListOfArmyPjManager = pj.GetListArmies();

        ListOfArmyPjManager = ListOfArmyPjManager.OrderByDescending(item => item.manpower).ToList();

        // The army is picked from the list sorted by manpower. It can be null, which also triggers
        // the bandit search below and skips the final action block.
        UniteCombattante ArmyAction = ai.PickArmyInList(ListOfArmyPjManager);

        // Bandits are sought when there is no army, no pickable army, or more than 100 Argent with
        // a single army; for example, one army and 150 Argent qualifies.
        if(ListOfArmyPjManager.Count <=0 || ArmyAction == null || (pj.Argent >100 && ListOfArmyPjManager.Count < 2))
        {
            List<UniteCombattante> listeBandes = new();
            // identification
            foreach (ProvinceSpots drt in Xinjiang.ListeDistricts)
            {
                if (drt.Armee1Token.unit != null && drt.Armee1Token.unit.faction == Bandits)
                {
                    listeBandes.Add(drt.Armee1Token.unit);
                }

                if (drt.Armee2Token.unit != null && drt.Armee2Token.unit.faction == Bandits)
                {
                    listeBandes.Add(drt.Armee2Token.unit);
                }
            }

            if(listeBandes.Count >0)
            {

            // Each band is tried in turn, and the loop stops after the first recruitment, so at
            // most one band is taken per turn.
            foreach (UniteCombattante army in listeBandes)
                {
                    if (pj.Energie >= 2 && (pj.Argent >= (army.calculatePay() * 0.5)))
                    {
                        ActionsManager.manager.RecruitBandits(pj, army, false, false);
                        break;
                    }
                }
             

            }

        }

        // Every third turn each army is checked. An affordable bandit unit is made regular.
        // Otherwise, the first affordable unpaid army is paid and the break ends the whole loop,
        // so the armies after it get no plunder or reinforcement that turn.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante armee in ListOfArmyPjManager)
            {
                if(armee.provinceSpots != null && armee.Paid == false && armee.loyaute <60){
                        if(armee.Bandits && pj.Energie >=1 &&pj.Argent >= armee.calculatePay()){
                            ActionsManager.manager.TurnIntoRegular(pj, armee, false); 
                        }
                        else if(pj.Energie >=1 &&pj.Argent >= armee.calculatePay()){
                            ActionsManager.manager.PayTroops(pj, armee, false); 
                             armee.Tresorier = pj;
                            break;
                        }
                    }

                    // An army with low morale plunders only outside the faction's home province,
                    // in a district with vitalite above 30 that is not steppe.
                    if(armee.moral <= 3 && pj.Energie >= 1 && armee.provinceSpots != null && armee.provinceSpots.province != pj.faction.HomeProvince && armee.provinceSpots.vitalite >30 && armee.provinceSpots.Steppe == false)
                    {
                        ActionsManager.manager.Plunder(pj, armee, false);
                    }

                    // Infantry outside desert and steppe recruits coolies up to twice. Cavalry on
                    // steppe recruits horsemen instead. Failing both, a non-cavalry army of 5000
                    // men or fewer in a non-desert district may levy troops.
                    if(armee.coolies < armee.manpower && armee.Soldats && armee.Cavalry == false && pj.Energie >= 1 && armee.provinceSpots != null && armee.provinceSpots.Desert == false && armee.provinceSpots.Steppe == false)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, armee, false);

                        if(pj.Energie >= 1){
                        ActionsManager.manager.RecruitCoolies(pj, armee, false);
                        }
                    }
                      else if (armee.Cavalry && armee.provinceSpots != null && armee.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                    {
                        ActionsManager.manager.RecruitMoreHorsemen(pj, armee, false);
                    }
                    // nouvelle reserve
                    else if (!armee.Cavalry && armee.Soldats && armee.manpower <= 5000 && pj.Energie >= 2 && pj.Argent >= 100 &&armee.provinceSpots != null && armee.provinceSpots.Desert == false)
                    {
                        ActionsManager.manager.LeverTroupes(pj, armee, false);
                    }
                    
            }
        }

        
        if (ArmyAction != null && ArmyAction.provinceSpots != null)
        {
          
              // chiffre des animaux
                    if (ArmyAction.cattle < ArmyAction.manpower && pj.Energie > 0)
                    {
                        if (ArmyAction.provinceSpots.Steppe || ArmyAction.provinceSpots.OasisTown)
                        {
                            ActionsManager.manager.SeizeLivestock(pj, ArmyAction, false);
                        }
                    }

               if (ArmyAction.provinceSpots != null && ArmyAction.provinceSpots.owner.CheckAlliance(ArmyAction.faction) == false && ArmyAction.provinceSpots.TestIfEnemyUnit(ArmyAction) == false
                    && pj.Energie >= 3 && ArmyAction.manpower > 0)
                {
                    // In desert districts, reclaiming happens only on even turns.
                    if(ArmyAction.provinceSpots.Desert == false || GameSetUp.setup.Turn % 2 == 0){
                         ActionsManager.manager.ReclaimDistrict(pj, ArmyAction, false);
                    }
                   
                }  

            // The default target is infiltration. With more than one army, even turns switch to an
            // offensive target.
            ProvinceSpots PosAction = ai.GetDestinationInfiltration(ArmyAction);

            if(ListOfArmyPjManager.Count >1 && GameSetUp.setup.Turn % 2 == 0){
                 PosAction = ai.GetDestinationOffensifSoldats(ArmyAction);
            }

            // A target outside Xinjiang becomes a migration in a fixed direction when it lies in
            // Mongolie, Qinghai or Gansu. Targets in other provinces are kept.
            if (PosAction != null && PosAction.province != Xinjiang)
            {
                if (PosAction.province == Mongolie)
                {
                    PosAction = ai.GetDestinationMigration(ArmyAction, "Ouest");
                }
                else if (PosAction.province == Qinghai || PosAction.province == Gansu)
                {
                    PosAction = ai.GetDestinationMigration(ArmyAction, "NordOuest");
                }
            }

            if (PosAction != null)
            {
                // A pinned army costs its controller 1 Energie and does not move.
                if (ArmyAction.CalculateNoMoveChances() > ArmyAction.loyaute)
                {
                    ArmyAction.Pinned = true;
                    ArmyAction.Controller.Energie -= 1;
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(ArmyAction.provinceSpots, PosAction, ArmyAction);
                }
            }



        }
    }
}
