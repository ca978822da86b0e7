/*
 * Runs one turn of AI decisions for a 1927 campaign character, handling each army in turn and
 * then, periodically, bandit recruitment. For each army it may reclaim its district, levy troops
 * or take money from the faction's richest character, add coolies and pay restless troops, then
 * pick a destination: a railway patrol spot first, else a direction set by the unit's province,
 * else a random spot. A unit whose no-move chance beats its loyalty stays pinned and spends its
 * turn on plunder and coolies instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine.EventSystems;


/// Scripts relatif aux IA pour la campagne 1927, Provinces: Henan, Zhili

public class HenanZhili1927AI : MonoBehaviour {


    public AIManager ai;

    /// <summary>
    /// These patrol spots and Shijiazhuang are passed to GetRailPatrolDestination, asked first for
    /// each unit's destination.
    /// </summary>
    [Space(5)]
    public List<ProvinceSpots> RailwaysPatrol;
    public ProvinceSpots Shijiazhuang;

    [Space(5)]
    public FactionManager Bandits;
    /// <summary>
    /// These provinces set the migration direction when no patrol destination is found.
    /// </summary>
    public Province Suiyuan;
    public Province Chahaer;
    public Province Gansu;
    public Province Shaanxi;
    public Province Shanxi;
    public Province Henan;

    public void Resolve(PnjManager pj){

        // Armies share pj's Energie and Argent, so ones processed earlier can leave later ones
        // unable to act.
        List<UniteCombattante> ListeArmeesPJ = pj.GetListArmies();


        
        foreach(UniteCombattante U1 in ListeArmeesPJ){

            //-OCCUPATION OFFENSIVE DE DISTRICT
            if (U1.provinceSpots!=null && U1.provinceSpots.owner!=null && U1.provinceSpots.owner.CheckAlliance(U1.faction) == false && U1.provinceSpots.TestIfEnemyUnit(U1) == false && pj.Energie>=3){
                ActionsManager.manager.ReclaimDistrict(pj,U1,false);
            }
            
            //DECISIONS

            //Recruiter et lever troupes

            if (U1.manpower<=10000 && U1.Controller==pj && pj.Energie >=2 && pj.Argent >=100){
                ActionsManager.manager.LeverTroupes(pj,U1,false);
            }
            else if (U1.manpower<3000  && pj.Argent <100){
                //Quémander por envoyer aux warlords
                PnjManager Gouv = pj.faction.GetRichestFactionCharacter();
                if (Gouv!=null && Gouv!=pj){
                    // The gift is a fifth of the donor's Argent rounded down: 457 gives 91. It is
                    // skipped if pj is itself the richest or none is found.
                    int Don = (int)Mathf.Floor(Gouv.Argent*0.2f);
                    pj.Argent+= Don;
                    Gouv.Argent-= Don;
                }

                if (U1.Controller==pj && pj.Energie >=2 && pj.Argent >=100){
                    ActionsManager.manager.LeverTroupes(pj,U1,false);
                }
            }

            //Recruter coolies
            if (U1.coolies < U1.manpower && U1.Soldats && pj.Energie>=1){
                ActionsManager.manager.RecruitCoolies(pj,U1,false);
            }

            //Payer leurs troupes pour relâcher les tensions sous caisse
            if (U1.provinceSpots !=null && U1.Paid == false){
                // Unpaid units with loyalty under 50 or morale 3 or less are paid if affordable.
                if (U1.loyaute<50 ||  U1.moral<=3){
                    if (pj.Energie >=1 && pj.Argent >=U1.calculatePay()){
                        ActionsManager.manager.PayTroops(pj,U1,false);
                    }

                }

            }
            
            //Destinations
            // Vers site de patrouille railways

            ProvinceSpots Destination = ai.GetRailPatrolDestination(U1,Shijiazhuang,RailwaysPatrol);

            if (Destination ==null && U1.provinceSpots!=null){
                // Units without provinceSpots, which the checks above allow, get no migration destination.
                if (U1.provinceSpots.province ==Suiyuan){
                    Destination = ai.GetDestinationMigration(U1,"SudEst");
                }
                else if (U1.provinceSpots.province ==Chahaer){
                    Destination = ai.GetDestinationMigration(U1,"Sud");
                }
                else if (U1.provinceSpots.province ==Shaanxi){
                    Destination = ai.GetDestinationMigration(U1,"Est");
                }
                else if (U1.provinceSpots.province ==Shanxi){
                    Destination = ai.GetDestinationMigration(U1,"Est");
                }
                else if (U1.provinceSpots.province ==Gansu){
                    Destination = ai.GetDestinationMigration(U1,"Est");
                }
                else if (U1.provinceSpots.province ==Henan){
                    Destination = ai.GetDestinationMigration(U1,"NordOuest");
                }
                else {
                    // Units in any other province get a random destination.
                    Destination = ai.GetRandomDestination(U1);
                }
            }

            if (Destination!=null ){
                // When the no-move chance exceeds loyalty the unit stays pinned, its controller
                // pays one Energie, and it may plunder and recruit coolies up to twice.
                if (U1.CalculateNoMoveChances()>U1.loyaute){
                    U1.Pinned = true;
                    U1.Controller.Energie--;

                    if (U1.Soldats && pj.Energie >= 1 && U1.moral <=2){
                         ActionsManager.manager.Plunder(pj,U1,false);
                    }
                    if (U1.coolies < U1.manpower && U1.Soldats && pj.Energie >=1){
                        ActionsManager.manager.RecruitCoolies(pj,U1,false);
                    }
                    if (U1.coolies < U1.manpower && U1.Soldats && pj.Energie >=1){
                        ActionsManager.manager.RecruitCoolies(pj,U1,false);
                    }
                }
                else {
                    if (U1.coolies < U1.manpower && U1.Soldats && pj.Energie >=3){
                        ActionsManager.manager.RecruitCoolies(pj,U1,false);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(U1.provinceSpots,Destination,U1); 
                }
            }

        }

        //recruit bandits
            
            if (GameSetUp.setup.Turn % 7 == 0 || ListeArmeesPJ.Count<=0){
                List<UniteCombattante> ListeU = new List<UniteCombattante>();

                foreach(ProvinceSpots Dist in pj.Localisation.ListeDistricts){ 
                    if (Dist.Armee1Token.unit!=null && Dist.Armee1Token.unit.faction == Bandits){
                        ListeU.Add(Dist.Armee1Token.unit);
                    }
                    if (Dist.Armee2Token.unit!=null && Dist.Armee2Token.unit.faction == Bandits){
                        ListeU.Add(Dist.Armee2Token.unit);
                    }
                }

                if (ListeU.Count>0 ){
                    foreach(UniteCombattante U2 in ListeU){
                        if (pj.Energie>=2 && pj.Argent>=U2.calculatePay()*0.5 ){
                            ActionsManager.manager.RecruitBandits(pj,U2,false,false);
                        }
                    }
                }

            }
    }

}
