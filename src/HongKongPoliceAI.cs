/*
 * Runs the Hong Kong police character's turn, logging each decision through BugManager. While the
 * strike is strong, it shuffles the unions, may arrest or shadow its best-known opponent, runs
 * propaganda or relief every fourth turn, fundraising and recruitment every fifth, and acts
 * against each union with communist ties. Outside that block a lesser arrest-or-shadow attempt
 * runs whenever no arrest is on record. The arrestdone flag holds off arrests until it is cleared
 * on a turn divisible by ten, and ListePnjArretes keeps arrested characters from being targeted
 * again.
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


/// Scripts relatif aux IA pour la campagne 1917 HongKong

public class HongKongPoliceAI : MonoBehaviour {

    public Province HongKong;

    public FactionManager Communists;

    [Space(2)]
    public List<AssociationManager> ListeUnions = new List<AssociationManager>();

    [Space(2)]
    public AssociationManager Hospital;
    /// <summary>
    /// Hospital backs food relief and fundraising, FirmToReassureChineses counter-propaganda and
    /// recruitment; each is used only while its vitalite is above zero and its relation with the
    /// police is high enough.
    /// </summary>
    public AssociationManager FirmToReassureChineses;

    [Space(15)]
    public List<PnjManager> ListePnjArretes = new List<PnjManager>();

    private bool assassinatdone = false;
    /// <summary>
    /// Set after an arrest; while true both arrest attempts are skipped.
    /// </summary>
    private bool arrestdone = false;

    public void Resolve(PnjManager perso){
        BugManager.manager.AddAndGenerateTestLog("HONK KONG POLICE AI PLAYS / TURN "+GameSetUp.setup.Turn);
        BugManager.manager.AddAndGenerateTestLog("HONK KONG POLICE $ and Partisans at start"+perso.Argent+ "$ et "+ perso.Partisans+" partisans");
        //de base ils sont en mode Oppression maximum vis à vis des chinois si Strike en force
        if (VictoryManager.manager.HongKongStrikeDamages>10 && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite>0){
            
            //random strike camps
            ListeUnions = ListeUnions.OrderByDescending(op => UnityEngine.Random.Range(1,21)).ToList();

            //1. ARRETER les plus dangereux
            if (VictoryManager.manager.HongKongStrikeDamages > 25 && GameSetUp.setup.Turn % 3 == 0 && !arrestdone){
                List<PnjManager> ListePnjDangereux = new List<PnjManager>();
                foreach (PnjManager pnj in ListManager.manager.GetListPersos()){
                    // Candidates are unarrested characters with a faction and location, in the
                    // police's own location, whose faction is not allied to the police's.
                    if(pnj.faction != null && pnj.Localisation != null && pnj.Localisation == perso.Localisation && !pnj.Arrested && !pnj.faction.CheckAlliance(perso.faction)){
                        ListePnjDangereux.Add(pnj);
                    }
                }
                // Sorting by the police's intelligence on each candidate puts the best-known
                // first; only that one is considered.
                ListePnjDangereux = ListePnjDangereux.OrderByDescending(op => perso.IntelligencePJs[op]).ToList();

                if (ListePnjDangereux.Count >0 && testSiArrete(ListePnjDangereux[0])==false ){
                    
                    // Arrest needs damages over 150 and intelligence of 50; otherwise intelligence
                    // of 30 and 3 Partisans lead to shadowing.
                    if(VictoryManager.manager.HongKongStrikeDamages > 150 && perso.IntelligencePJs[ListePnjDangereux[0]] >=50 && perso.Energie > 0 && !ListePnjDangereux[0].Arrested){
                        ListePnjArretes.Add(ListePnjDangereux[0]);
                        ActionsManager.manager.Arrest(perso,ListePnjDangereux[0],false);
                        arrestdone = true;
                        BugManager.manager.AddAndGenerateTestLog("Arrest  "+ListePnjDangereux[0]);
                    }
                    else if (perso.Partisans >=3 && perso.Energie>0 && perso.IntelligencePJs[ListePnjDangereux[0]] >=30 && !ListePnjDangereux[0].Arrested){
                        ActionsManager.manager.Shadow(perso,ListePnjDangereux[0],false);
                         BugManager.manager.AddAndGenerateTestLog("Shadow  "+ListePnjDangereux[0]+" Intelligece level: "+perso.IntelligencePJs[ListePnjDangereux[0]]);
                    }
                }
            }
            else {
                BugManager.manager.AddAndGenerateTestLog("Pas d'Arrestations...  VC dommages "+VictoryManager.manager.HongKongStrikeDamages + " -- modulo "+ (GameSetUp.setup.Turn % 3)+" arrestdone? "+arrestdone);

            }

            //propaganda campagne
            if (GameSetUp.setup.Turn % 4 == 0 && perso.Energie >=2 && perso.Partisans >=5 && FirmToReassureChineses.vitalite>0 && FirmToReassureChineses.RelationsInfluenceurs[perso]>=50){
                BugManager.manager.AddAndGenerateTestLog("COUNER PROPAGANDA  ");
                ActionsManager.manager.CounterPropaganda(perso,FirmToReassureChineses,false);
            }
            else if(GameSetUp.setup.Turn % 4 == 0 && Hospital.vitalite>0 && Hospital.RelationsInfluenceurs[perso] >25 && perso.Energie > 2 && perso.Partisans >=5){
                ActionsManager.manager.HongKongFoodRelief(perso,Hospital,false);
                BugManager.manager.AddAndGenerateTestLog("HONG KONG FOOD RELIEF  ");
            }

            if (GameSetUp.setup.Turn % 5 == 0){

                //lever fonds si pas de pognon
                if (perso.Argent < 15 && Hospital.vitalite>0 && Hospital.RelationsInfluenceurs[perso] >60 && perso.Energie > 0){
                    ActionsManager.manager.LeverFondsMoyen(perso,Hospital,false);
                    BugManager.manager.AddAndGenerateTestLog("LEVER FONDS MOYENS  ");
                }


                //conter la communauté chinoise progressivement
                if (perso.Partisans < 25 && perso.Argent > 15 && perso.Energie > 0 && FirmToReassureChineses.vitalite>0 && FirmToReassureChineses.RelationsInfluenceurs[perso]>=50){
                ActionsManager.manager.Recruthuanghenchmen(perso,FirmToReassureChineses,false);
                BugManager.manager.AddAndGenerateTestLog("RECRUT HENCHMEN  ");
                }
                else if (perso.Energie > 0 && perso.Influence>5  && FirmToReassureChineses.vitalite>0 && FirmToReassureChineses.RelationsInfluenceurs[perso]>=25){
                    ActionsManager.manager.recruterpartisanspeu(perso,FirmToReassureChineses,false);
                    BugManager.manager.AddAndGenerateTestLog("RECRUT PARTISANS PEU  ");
                }
            }


            // Each union with communist relations gets at most one action, tried in order: raid
            // with 25 Partisans and relations of 50, assassination if the committee's vitality
            // exceeds 50 and arms are on hand, else a search for cells once relations reach 5.
            foreach (AssociationManager U in ListeUnions){
                BugManager.manager.AddAndGenerateTestLog("ASSOC   "+U);

                //raid camps
                if (perso.Energie >= 1 && perso.Partisans >=25 && perso.Partisans > 0 && U.vitalite > 0 && U.GetFactionMaxRelation(Communists)>=50){
                    ActionsManager.manager.RaidUnion(perso,U,false);
                    BugManager.manager.AddAndGenerateTestLog("RAID UNION:   "+U);

                }
                //sniper leaders if high hostiltity level (Professional sniper mobilisé du guangzhou)

                else if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite > 50 && perso.Energie >=2 && perso.Armes >0  && perso.Partisans > 0 && U.vitalite > 0 && U.GetFactionMaxRelation(Communists)>=50){
                    ActionsManager.manager.AssassinateHostileUnionBosses(perso,U,false);
                    BugManager.manager.AddAndGenerateTestLog("ASSASSINATE HOSTILE BOSS:   "+U);
                    assassinatdone = true;
                }

                //search leaders if anything is moving
                else if( perso.Energie >=2 && U.vitalite > 0 && U.GetFactionMaxRelation(Communists)>=5){
                    ActionsManager.manager.SearchForCommunistCells(perso,U,false);
                    BugManager.manager.AddAndGenerateTestLog("SEARCH COMMUNIST CELLS:   "+U);
                }
            }



        }
             //minor arrest (++ intelligence => ++ of chances) -- available only 1 once each 10 turn 

        if (arrestdone == false && perso.Energie>0 && perso.Partisans >=3){

                List<PnjManager> ListePnjDangereux = new List<PnjManager>();
                foreach (PnjManager pnj in ListManager.manager.GetListPersos()){
                    if(pnj.faction != null && pnj.Localisation != null &&  pnj.Localisation == perso.Localisation && !pnj.Arrested && !pnj.faction.CheckAlliance(perso.faction)){
                        ListePnjDangereux.Add(pnj);
                    }
                }
                ListePnjDangereux = ListePnjDangereux.OrderByDescending(op => perso.IntelligencePJs[op]).ToList();

                if (ListePnjDangereux.Count >0 && testSiArrete(ListePnjDangereux[0])==false){
                    
                    if(perso.IntelligencePJs[ListePnjDangereux[0]] >= 50 && perso.Energie > 0 && !ListePnjDangereux[0].Arrested){
                        ListePnjArretes.Add(ListePnjDangereux[0]);
                        ActionsManager.manager.Arrest(perso,ListePnjDangereux[0],false);
                        arrestdone = true;
                        BugManager.manager.AddAndGenerateTestLog("Arrestation  ");

                    }
                    else if (perso.Partisans >=3 && perso.Energie>0 && perso.IntelligencePJs[ListePnjDangereux[0]] >=30 && !ListePnjDangereux[0].Arrested){
                        ActionsManager.manager.Shadow(perso,ListePnjDangereux[0],false);
                        BugManager.manager.AddAndGenerateTestLog("Shadowing  "+ListePnjDangereux[0]+ " intel:"+perso.IntelligencePJs[ListePnjDangereux[0]]);
                    }
                }
        }
 
        // An arrest on turn 12 blocks arrests until the flag clears at the end of turn 20; one
        // made on turn 20 is cleared at once.
        if (arrestdone == true && GameSetUp.setup.Turn % 10 == 0){
            arrestdone = false;
        }

        BugManager.manager.AddAndGenerateTestLog("HONK KONG POLICE $ and Partisans à la fin du tour"+perso.Argent+ "$ et "+ perso.Partisans+" partisans");

    }


    /// <summary>
    /// Scans ListePnjArretes by reference; returns true if perso is listed, false for an empty
    /// list.
    /// </summary>
    bool testSiArrete(PnjManager perso){
        bool Effectue = false;

        foreach (PnjManager pnj in ListePnjArretes){
            if (pnj == perso){
                Effectue = true;
            }
        }

        return Effectue;
    }
 

}
