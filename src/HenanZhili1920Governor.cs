/*
 * Runs one turn of AI decisions for a 1920 campaign character, spending its Influence, Energie and
 * Argent through ActionsManager calls in a fixed order. It may first bring Xiao into play, then
 * sorts its province's held districts into struck and agitated lists and its armies by manpower,
 * which later steps reuse. The province capital drives army creation and strengthening, crackdowns
 * run every fourth turn, pay and levies every fifth, bandit recruitment every seventh or when
 * armyless, and finally the two largest armies move or stay pinned. Each step checks resources at
 * that moment, so earlier spending can block later steps.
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


/// Scripts relatif aux IA pour la campagne 1920, Provinces: Henan, Zhili, Shansi

public class HenanZhili1920Governor : MonoBehaviour {


    public AIManager ai;

    /// <summary>
    /// Communists ranks agitated districts for crackdown, Bandits identifies units that can be
    /// recruited, and SpiritSoldiers is read only through peasant relations in the agitation check.
    /// </summary>
    public FactionManager Communists;
    public FactionManager Bandits;
    public FactionManager SpiritSoldiers;
    /// <summary>
    /// Xiao is the one extra character this governor can bring into play when its faction has fewer
    /// than seven selected members.
    /// </summary>
    public PnjManager Xiao;

    public void Resolve(PnjManager pj){

        //Recrutement de membres personnages
        if (pj.faction.GetListSelectedFactionMembers().Count<7){
            int costNewGoverner = 0;
            // When the roster is at least as large as CoutFaceRecrutementParAI has entries, the cost
            // jumps to a flat 600. Otherwise the cost is the table entry at the member count.
            if (pj.faction.GetListSelectedFactionMembers().Count >=ai.CoutFaceRecrutementParAI.Count){
                costNewGoverner = 600;
            }
            else {
                costNewGoverner = ai.CoutFaceRecrutementParAI[pj.faction.GetListSelectedFactionMembers().Count];
            }

            // Xiao joins only if off the board (HorsJeu), available and already in pj's faction,
            // and pj can afford the cost with energy left.
            if (pj.Influence>=costNewGoverner && Xiao.HorsJeu && Xiao.Available && pj.Energie>0 && Xiao.faction == pj.faction){

                // Clearing HorsJeu and Available and setting ActifAsPnJ makes Xiao an active
                // character; pj pays the computed Influence and one Energie.
                Xiao.HorsJeu = false;
                Xiao.Available = false;
                Xiao.ActifAsPnJ = true;
                pj.Influence-=costNewGoverner;
                pj.Energie-=1;
            }
        }
        
        //1. Liste des districts tenus, des zones en grève et des zones d'agitation
        List<ProvinceSpots> ListeBastionsArmedPopulaires = new List<ProvinceSpots>();
        // Held districts with a strike and no enemy unit of pj's faction become strike crackdown
        // targets in step 4.
        List<ProvinceSpots> ListeZonesPasdactional = new List<ProvinceSpots>();
        // Held districts with communist agitation, or with peasant relations toward SpiritSoldiers
        // of 60 or more, become radical-activist crackdown targets.
        List<ProvinceSpots> ListeZonesAgitation = new List<ProvinceSpots>();
        Province prov = pj.Localisation;
        foreach (ProvinceSpots dist in prov.ListeDistricts){
            if (dist.owner == pj.faction){
                ListeBastionsArmedPopulaires.Add(dist);

                if (dist.Strike == true && dist.TestIfEnemyUnit(pj.faction)==false){
                    ListeZonesPasdactional.Add(dist);
                }

                if (dist.CheckIfCommunistAgitation() == true || dist.PeasantsRelationsFactions[SpiritSoldiers]>=60){
                    ListeZonesAgitation.Add(dist);
                }

            }
        }

        //2. Liste des unités du PJ

        List<UniteCombattante> ListeArmeesPJ = pj.GetListArmies();
        // Descending order puts the strongest army at index 0, moved first at the end, and the
        // second-strongest at index 1. ToList makes a separate list, so armies created or
        // recruited later this turn are not in it.
        ListeArmeesPJ = ListeArmeesPJ.OrderByDescending(item =>item.manpower).ToList(); //tri par manpower


        //3. Raise ou Create General

        //a)Create
        ProvinceSpots CapitalDistrict = null;
        // Takes the first district flagged as provincial capital; if none, creation and raising
        // are skipped.
        foreach (ProvinceSpots dist in pj.Localisation.ListeDistricts){
            if (dist.CapitaleProvince == true){
                CapitalDistrict = dist;
                break;
            }
        }

        if (CapitalDistrict!=null){
            // Creating needs an allied capital with an empty first army slot, Influence of 100
            // plus 100 per existing army (300 with two armies), 4 Energie, at most two armies and
            // 500 Argent.
            if(CapitalDistrict.owner.CheckAlliance(pj.faction) && CapitalDistrict.Armee1Token.unit == null && pj.Influence>=(pj.GetListArmies().Count*100)+100 && pj.Energie>=4 && ListeArmeesPJ.Count<=2 && pj.Argent>=500){
                ActionsManager.manager.CreateArmy(pj,CapitalDistrict,false);

            }


            //b) Raise
            if(CapitalDistrict.owner.CheckAlliance(pj.faction) && CapitalDistrict.Armee1Token.unit != null && CapitalDistrict.Armee1Token.unit.Controller == pj){
                // Only the unit in the capital's first slot, and only if pj controls it, is
                // strengthened here.
                UniteCombattante GeneralToRaise = CapitalDistrict.Armee1Token.unit;

                // Coolies are topped up first while fewer than manpower; levying (up to 6000
                // manpower) happens only when no coolie recruitment was chosen.
                if (GeneralToRaise.coolies<GeneralToRaise.manpower && GeneralToRaise.Soldats && pj.Energie>= 1){
                     ActionsManager.manager.RecruitCoolies(pj,GeneralToRaise,false);
                }
                else {
                    if (GeneralToRaise.Soldats && GeneralToRaise.manpower <= 6000 && pj.Energie>=2 && pj.Argent>=100){
                         ActionsManager.manager.LeverTroupes(pj,GeneralToRaise,false);
                    }
                }
                
                // Pay takes priority when morale is 3 or less and pj covers calculatePay();
                // otherwise training is tried while qualite is below 1.
                if (GeneralToRaise.Soldats && pj.Energie >=1 && pj.Argent >=GeneralToRaise.calculatePay() && GeneralToRaise.moral<=3){
                    ActionsManager.manager.PayTroops(pj,GeneralToRaise,false);
                }
                else {
                    if (GeneralToRaise.Soldats && GeneralToRaise.qualite <1 && pj.Energie>=2){
                        ActionsManager.manager.TrainTroops(pj,GeneralToRaise,false);
                    }

                }

                // transferer qq armes et MG aux armées fortes en manpower
                if (GeneralToRaise.manpower > GeneralToRaise.guns){
                    // The faction's whole arms stock goes to this unit when it has fewer guns than
                    // manpower, leaving the faction with none.
                    GeneralToRaise.guns+=pj.faction.Armes; //Etiquipe en priorité
                    pj.faction.Armes = 0;
                }

                // Machine guns and artillery go only to a unit with over 1000 manpower, loyalty
                // over 50 and morale over 2, again emptying the faction's stock.
                if (GeneralToRaise.manpower>1000 && GeneralToRaise.loyaute>50 && GeneralToRaise.moral>2){
                    GeneralToRaise.mitrailleuses+=pj.faction.mitrailleuses;//Puis en mitrailleuses selon dispo
                    pj.faction.mitrailleuses = 0;

                    GeneralToRaise.artillerie+=pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }
       
        //4. Anti-strike and Anti communist  opérations

        if (GameSetUp.setup.Turn % 4 == 0){
            if(ListeZonesPasdactional.Count>0){
                // The struck district with the highest base trade tax revenue is the only one
                // cracked down, needing 2 Energie and 20 Influence.
                ListeZonesPasdactional = ListeZonesPasdactional.OrderByDescending(item =>item.Base_revenusTaxesCommerce).ToList(); //tri par revenus du commerce

                if (pj.Energie>=2 && pj.Influence>=20){
                    ActionsManager.manager.CrackDownDistrictStrike(pj,ListeZonesPasdactional[0],false);
                }

            }
            if(ListeZonesAgitation.Count>0){
                // Agitated districts are ranked by peasant relations toward Communists; only the
                // highest is targeted, needing 2 Energie and 20 Partisans.
                ListeZonesAgitation = ListeZonesAgitation.OrderByDescending(item =>item.PeasantsRelationsFactions[Communists]).ToList();
                if (pj.Energie>=2 && pj.Partisans>=20){
                    ActionsManager.manager.CrackDownRadicalActivists(pj,ListeZonesAgitation[0],false);
                }
            }
        }

        //5. Boucle des Units du Joueur

        foreach (UniteCombattante U1 in ListeArmeesPJ){

            //-OCCUPATION OFFENSIVE DE DISTRICT
            if (U1.Soldats && U1.provinceSpots!=null && U1.provinceSpots.owner.CheckAlliance(U1.faction) == false && U1.provinceSpots.TestIfEnemyUnit(U1) == false && pj.Energie>=3 && U1.manpower>0){
                // Soldier units in a district not allied to their faction and free of enemy units
                // reclaim it while pj has 3 Energie.
                ActionsManager.manager.ReclaimDistrict(pj,U1,false);
            }
            else if (U1.Bandits && pj.Energie>=1 && pj.Argent>=U1.calculatePay()){
                ActionsManager.manager.TurnIntoRegular(pj,U1,false);
            }
        }

        //-Paiements et Recrutements 
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            foreach (UniteCombattante U1 in ListeArmeesPJ){
                    
                // Unpaid units with loyalty under 60 are handled: bandits are regularised, others
                // paid with pj as Tresorier. The break after paying ends the loop, so at most one
                // unit is paid this way and units later in the list get no coolies or levies that
                // turn.
                if(U1.provinceSpots!=null && !U1.Paid && U1.loyaute <60){
                    if (U1.Bandits && pj.Energie>=1 && pj.Argent>=U1.calculatePay()){
                        ActionsManager.manager.TurnIntoRegular(pj,U1,false);
                    }
                    else if(pj.Energie>=1 && pj.Argent>=U1.calculatePay()){
                        ActionsManager.manager.PayTroops(pj,U1,false);
                        U1.Tresorier = pj;
                        break;
                    }
                }

                if (U1.coolies< U1.manpower && U1.Soldats && pj.Energie>=1){
                    ActionsManager.manager.RecruitCoolies(pj,U1,false);
                }

                // Levies here allow up to 8000 manpower, above the 6000 used for the capital unit,
                // but need morale above 2 and loyalty above 50.
                if(U1.Soldats && U1.manpower <8000 && pj.Energie>=2 && pj.Argent>= 100 && U1.moral>2 && U1.loyaute>50){
                    ActionsManager.manager.LeverTroupes(pj,U1,false);
                }
            }
        }
            

        //-Recruter Bandits et les mettre en parti
            
        if (GameSetUp.setup.Turn % 7 == 0 || ListeArmeesPJ.Count<=0){
            List<UniteCombattante> ListeU = new List<UniteCombattante>();

            foreach(ProvinceSpots Dist in prov.ListeDistricts){ 
                if (Dist.Armee1Token.unit!=null && Dist.Armee1Token.unit.faction == Bandits){
                    ListeU.Add(Dist.Armee1Token.unit);
                }
                if (Dist.Armee2Token.unit!=null && Dist.Armee2Token.unit.faction == Bandits){
                    ListeU.Add(Dist.Armee2Token.unit);
                }
            }

            // At most one bandit unit is recruited (break), only while pj has fewer than three
            // armies, at half its pay cost.
            if (ListeArmeesPJ.Count < 3 && ListeU.Count>0 ){
                foreach(UniteCombattante U2 in ListeU){
                    if (pj.Energie>=2 && pj.Argent>=U2.calculatePay()*0.5 ){
                        ActionsManager.manager.RecruitBandits(pj,U2,false,false);
                        break;
                    }
                }
            }

        }


        if (ListeArmeesPJ.Count>0){

            //-Déplacements

            UniteCombattante U =  ListeArmeesPJ[0];
            Province ProvinceDepart = U.province;
            // The offensive target is the default; a compass case below replaces it with its
            // migration result.
            ProvinceSpots Destination = ai.GetDestinationOffensifSoldats(U);

            // The compass rule applies only when no enemy unit is in spots adjacent to the unit.
            if (U.provinceSpots != null && U.provinceSpots.TestIfEnemyUnitInAdjacentSpots(U.faction) == false){
                int CounterN = 0;
                int CounterS = 0;
                int CounterE = 0;
                int CounterO = 0;

                // Counts districts not allied to the unit's faction per compass flag; a district
                // with two flags counts in both.
                foreach(ProvinceSpots dist1 in ProvinceDepart.ListeDistricts){
                    if (dist1.owner.CheckAlliance(U.faction) == false){
                        if (dist1.locatedSud ==true){
                            CounterS++;
                        }
                        if (dist1.locatedNord ==true){
                            CounterN++;
                        }
                        if (dist1.locatedOuest ==true){
                            CounterO++;
                        }
                        if (dist1.locatedEst ==true){
                            CounterE++;
                        }
                    }
                }

                // The first direction that is nonzero and ties or beats the other three wins,
                // checked N, S, E, O; N=2 and E=2 picks Nord. The unit then heads from its own
                // side toward that direction, e.g. from a southern spot it goes Nord; if its spot
                // has none of the listed flags, the default target stays.
                if (CounterN>0 && CounterN>=CounterS && CounterN>=CounterE && CounterN>=CounterO){
                    if (U.provinceSpots.locatedSud == true){
                        Destination = ai.GetDestinationMigration(U,"Nord");
                    }
                    else if (U.provinceSpots.locatedOuest ==true ){
                        Destination = ai.GetDestinationMigration(U,"NordEst");
                    }
                    else if (U.provinceSpots.locatedEst ==true ){
                        Destination = ai.GetDestinationMigration(U,"NordOuest");
                    }
                }
                else if (CounterS >0 && CounterS >= CounterN && CounterS >=CounterE && CounterS>=CounterO){
                    if (U.provinceSpots.locatedNord == true){
                        Destination = ai.GetDestinationMigration(U,"Sud");
                    }
                    else if (U.provinceSpots.locatedOuest ==true ){
                        Destination = ai.GetDestinationMigration(U,"SudEst");
                    }
                    else if (U.provinceSpots.locatedEst ==true ){
                        Destination = ai.GetDestinationMigration(U,"SudOuest");
                    }
                }
                else if (CounterE >0 && CounterE>=CounterS && CounterE>=CounterN && CounterE>=CounterO){
                    if (U.provinceSpots.locatedNord == true){
                        Destination = ai.GetDestinationMigration(U,"SudEst");
                    }
                    else if (U.provinceSpots.locatedOuest ==true ){
                        Destination = ai.GetDestinationMigration(U,"Est");
                    }
                    else if (U.provinceSpots.locatedSud ==true ){
                        Destination = ai.GetDestinationMigration(U,"NordEst");
                    }
                }
                else if (CounterO >0 && CounterO>=CounterS && CounterO>=CounterN && CounterO>=CounterE){
                    if (U.provinceSpots.locatedNord == true){
                        Destination = ai.GetDestinationMigration(U,"SudOuest");
                    }
                    else if (U.provinceSpots.locatedEst ==true ){
                        Destination = ai.GetDestinationMigration(U,"Ouest");
                    }
                    else if (U.provinceSpots.locatedSud ==true ){
                        Destination = ai.GetDestinationMigration(U,"NordOuest");
                    }
                }
            }

            if (Destination!=null && U!=null){
                // When CalculateNoMoveChances exceeds loyalty the unit refuses to move: it is
                // pinned, its controller loses one Energie, and it may plunder at morale 2 or less
                // and recruit coolies up to twice.
                if (U.CalculateNoMoveChances()>U.loyaute){
                    U.Pinned = true;
                    U.Controller.Energie--;

                    if (U.Soldats && pj.Energie >= 1 && U.moral <=2){
                         ActionsManager.manager.Plunder(pj,U,false);
                    }
                    if (U.coolies < U.manpower && U.Soldats && pj.Energie >=1){
                        ActionsManager.manager.RecruitCoolies(pj,U,false);
                    }
                    if (U.coolies < U.manpower && U.Soldats && pj.Energie >=1){
                        ActionsManager.manager.RecruitCoolies(pj,U,false);
                    }
                }
                else {
                    // A moving unit recruits coolies up to twice, first only with 3 Energie, then
                    // with 2, before its moving token is spawned from its current spot.
                    if (U.coolies < U.manpower && U.Soldats && pj.Energie >=3){
                        ActionsManager.manager.RecruitCoolies(pj,U,false);
                    }
                    if (U.coolies < U.manpower && U.Soldats && pj.Energie >=2){
                        ActionsManager.manager.RecruitCoolies(pj,U,false);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(U.provinceSpots,Destination,U); 
                }
            }

            // The second-strongest army acts only if pj still has Energie, using the offensive
            // destination without the compass rule.
            if (ListeArmeesPJ.Count>1 && pj.Energie>0){
                U = ListeArmeesPJ[1];
                Destination = ai.GetDestinationOffensifSoldats(U);

                if (Destination!=null && U!=null){
                    if (U.CalculateNoMoveChances()>U.loyaute){
                        U.Pinned = true;
                        U.Controller.Energie--;

                        if (U.Soldats && pj.Energie >= 1 && U.moral <=2){
                            ActionsManager.manager.Plunder(pj,U,false);
                        }
                        if (U.coolies < U.manpower && U.Soldats && pj.Energie >=1){
                            ActionsManager.manager.RecruitCoolies(pj,U,false);
                        }
                        if (U.coolies < U.manpower && U.Soldats && pj.Energie >=1){
                            ActionsManager.manager.RecruitCoolies(pj,U,false);
                            return;
                        }
                    }
                    else {
                        if (U.coolies < U.manpower && U.Soldats && pj.Energie >=2){
                            ActionsManager.manager.RecruitCoolies(pj,U,false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(U.provinceSpots,Destination,U); 
                    }
                }
            }
        
        }   


    }

}
