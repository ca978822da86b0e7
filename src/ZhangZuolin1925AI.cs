/*
 * Runs the turn-by-turn choices of an AI character who leads one faction. Unity holds the scene
 * references to factions, provinces, districts, railway spots, characters and the Beijing
 * government in public fields, and Resolve reads and changes them. Resolve takes the character's
 * army list once, then goes through a fixed order of steps: Guo Songling's pay and loan handling,
 * rebuilding from bandits, moving units, Beijing offices, courtship, loyalty probes, pay and arms,
 * bringing back dependants, the switch of directive against Guominjun, and a last pass of
 * reclaiming and paying. Most steps spend the character's Energie, Argent or Influence, so each
 * step sees what earlier steps left. The periodic steps are timed with modulo tests on
 * GameSetUp.setup.Turn.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;


/// <summary>
/// Holds inspector-set references and a little state that lasts between turns (JapaneseLoan,
/// guerreGuominjun, ActualTerminus). Resolve does all of the work for the character passed in.
/// </summary>
public class ZhangZuolin1925AI : MonoBehaviour //Assign to AI branch in Commander_Brain and to newly created PNJ
{

    /// <summary>
    /// Supplies the destination queries for trains, migrating units and attacking units, and the
    /// table whose Count caps the cost of bringing back a dependant.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// The alliance with this faction steers the Guo Songling branches, courtship and the switch of
    /// directive near the end of Resolve.
    /// </summary>
    [Space(10)]
    public FactionManager Guominjun;
    /// <summary>
    /// Units of this faction found in Fengtian's districts are the recruits used when the character
    /// has no army left.
    /// </summary>
    public FactionManager Bandits;

    /// <summary>
    /// The province the character returns to when he has no units, to recruit bandits there.
    /// </summary>
    public Province Fengtian;

    [Space(10)]

    public List<PnjManager> SbiresAEnvoyerSud;
    /// <summary>
    /// Characters probed with InvestigateLoyalty. The list is re-sorted in place by Loyaute on each
    /// turn the probes run.
    /// </summary>
    public List<PnjManager> SbiresToBribe;
    /// <summary>
    /// Factions to court every seventh turn. The list is re-shuffled in place each time.
    /// </summary>
    public List<FactionManager> FactionsACourtiser;

    [Space(10)]

    public PnjManager GuoSongling;
    public PnjManager LiJinglin;
    public PnjManager TangYulin;
    public PnjManager ZhangZhongchang;
    public PnjManager WuJunsheng;
    public PnjManager ZhangZuoxiang;
    /// <summary>
    /// Only touched when the directive changes, where its IA becomes "BeijingDefender" if it
    /// belongs to the character's faction.
    /// </summary>
    public PnjManager YangYuting;
    [Space(10)]
    public ProvinceSpots Mukden;
    /// <summary>
    /// One end of the rail patrol. A train standing here turns ActualTerminus to Kalgan.
    /// </summary>
    public ProvinceSpots Harbin;
    [Space(10)]
    public bool guerreGuominjun;

    [Space(5)]
    public GovernmentManager govPekin;
    public GovPostManagement president;
    public GovPostManagement finance;
    [Space(5)]
    public ProvinceSpots Kalgan;
    /// <summary>
    /// The end of the line the trains patrol toward. It flips between Harbin and Kalgan when a
    /// train stands on either one, and it is set to Kalgan by the directive switch.
    /// </summary>
    public ProvinceSpots ActualTerminus;
    [Space(2)]
    public List<ProvinceSpots> Railways;

    /// <summary>
    /// Becomes true the first time the loan is taken. After that the first Guo Songling branch
    /// never runs again.
    /// </summary>
    public bool JapaneseLoan; 

    /// <summary>
    /// Plays one turn for pj. Each step checks pj's current Energie, Argent and Influence just
    /// before acting, so a costly earlier step can block a later one in the same call.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        //Lists for Troop State Calculations
        List<UniteCombattante> unitesTous = new List<UniteCombattante>();
        // Taken once here. The later loops over this list do not see units recruited during this
        // call.
        List<UniteCombattante> unitesMaFac = pj.GetListArmies();

        // Puts units with the most armored trains first, so trains move before the other units.
        unitesMaFac = unitesMaFac.OrderByDescending(item => item.armoredTrain).ToList();

        // The first branch covers every case where Guo Songling belongs to pj's faction and no
        // loan has been taken yet. So the else-if branches below are reached for that faction only
        // after JapaneseLoan is true.
        if (GuoSongling.faction == pj.faction && !JapaneseLoan)
        {
            foreach (UniteCombattante item in GuoSongling.GetListArmies())
            {
                // Only the first unpaid unit with moral at 3 or lower triggers the loan and gets
                // paid, because of the break.
                if (!item.Paid && item.moral <= 3)
                {
                    ActionsManager.manager.BorrowMoneyToJapanCapitalists(pj, Mukden, false);
                    JapaneseLoan = true;
                    ActionsManager.manager.PayTroops(pj, item, false);
                    item.Tresorier = pj;
                    break;
                }
            }
        }
        else if (GuoSongling.faction == pj.faction && GuoSongling.HorsJeu && GameSetUp.setup.Turn % 4 == 0)
        {
            foreach (UniteCombattante item in GuoSongling.GetListArmies())
            {
                // This is checked for each unit before the pay test, so pj can raise money from
                // Mukden when pj is short for this unit's pay. It needs pj to be Mukden's tax
                // collector and Mukden's vitalite to be above 50.
                if (pj.Argent < item.calculatePay() && Mukden.TaxeCollector == pj && Mukden.vitalite > 50)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, Mukden, false);
                }

                if(!item.Paid && pj.Argent >= item.calculatePay() && item.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, item, false);
                    item.Tresorier = pj;
                    break;
                }

                // Brings Guo Songling back under the survival AI the first time an unpaid unit is
                // found while allied with Guominjun. After that his HorsJeu is false, so the test
                // fails for the units that follow.
                if(!item.Paid && pj.faction.CheckAlliance(Guominjun) && GuoSongling.HorsJeu)
                {
                    GuoSongling.HorsJeu = false;
                    GuoSongling.Available = false;
                    GuoSongling.IA = "GiantArmySurvivalAI";
                }
            }
        }
        else if (GuoSongling.faction == pj.faction && !GuoSongling.HorsJeu && GameSetUp.setup.Turn % 4 == 0 && pj.faction.CheckAlliance(Guominjun))
        {
            GuoSongling.IA = "GiantArmySurvivalAI";
        }

        // With no army, pj first travels to Fengtian. Recruitment can only happen on a later turn,
        // once pj is already there.
        if(unitesMaFac.Count == 0)
        {
            //rebuild the army from the bandits of Fengtian
            if(pj.Localisation != Fengtian)
            {
                //To reconstruct the force
                ActionsManager.manager.Voyager(pj, Fengtian, false);
            }
            else //if I'm in Fengtian
            {
                List<UniteCombattante> ListeRecruit = new List<UniteCombattante>();
                // Gathers bandit units from both army slots of every district in the province.
                foreach ( ProvinceSpots item in pj.Localisation.ListeDistricts)
                {
                    if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                    {
                        ListeRecruit.Add(item.Armee1Token.unit);
                    }
                    if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                    {
                        ListeRecruit.Add(item.Armee2Token.unit);
                    }
                }

                if (ListeRecruit.Count > 0)
                {
                    foreach (UniteCombattante item in ListeRecruit)
                    {
                        // Checked again for each candidate, because each recruitment spends
                        // resources. For example, a unit whose calculatePay is 300 needs 150
                        // Argent and 2 Energie.
                        if (pj.Energie >= 2 && pj.Argent >= (item.calculatePay() * 0.5))
                        {
                            ActionsManager.manager.RecruitBandits(pj, item, false, false);
                        }
                    }
                }
            }
        }
        
        if(unitesMaFac.Count > 0)
        {
            foreach(UniteCombattante item in unitesMaFac) //Move the troops, armoured trains first
            {
                // Reclaims the district the unit stands on when its owner is not allied to the
                // unit's faction, no enemy unit is there, and pj has at least 3 Energie.
                if (item.Soldats && item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, item, false);
                }

                ProvinceSpots destination = null;

                // A train on the railway list first looks for an offensive target. If it finds
                // none, it patrols toward ActualTerminus.
                if(item.armoredTrain > 0 && Railways.IndexOf(item.provinceSpots) >= 0) //If it's a train
                {
                    // Standing on a terminus turns the patrol around before the destination is
                    // looked up.
                    if(item.provinceSpots == Harbin)
                    {
                        ActualTerminus = Kalgan;
                    }
                    if (item.provinceSpots == Kalgan)
                    {
                        ActualTerminus = Harbin;
                    }
                    Debug.Log("<color=green><b> Zhang Zuolin train time!</b></color>" + destination);
                    destination = ai.GetRailPatrolOffensiveDestination(item, Railways);

                    if(destination == null)
                    {
                        destination = ai.GetRailPatrolDestination(item, ActualTerminus, Railways);
                        Debug.Log("<color=green>DESTINATION TRAIN: </color>" + destination);
                        // A null patrol destination means the train has reached the end of the
                        // line, so the terminus is flipped and the train stays put this turn.
                        if(destination == null)
                        {
                            //we reach the terminus
                            if (item.provinceSpots == Harbin)
                            {
                                ActualTerminus = Kalgan;
                            }
                            if (item.provinceSpots == Kalgan)
                            {
                                ActualTerminus = Harbin;
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("<color=green> destination patrouille offensive </color>" + destination);
                    }
                    
                }
                else if (item.armoredTrain > 0 && Railways.IndexOf(item.provinceSpots) < 0 )
                {
                    Debug.Log("<color=green> Train index problem </color>" + Railways.IndexOf(item.provinceSpots));
                }
                else if ( !item.Paid ) //if we need to be paid
                {
                    destination = ai.GetDestinationMigration(item, "SudOuest"); //Then we are going away so that he won't attack us
                }
                else if(item.Paid)
                {
                    destination = ai.GetDestinationOffensifSoldats(item); //send in the troops as long as we have troops there                 
                }

                if (destination != null && item != null) 
                {
                    // When the no-move roll is higher than the unit's loyaute, the unit refuses to
                    // move. It is pinned and its Controller loses 1 Energie. A demoralised unit
                    // (moral 2 or lower) outside pj's own provinces may plunder as well.
                    if (item.CalculateNoMoveChances() > item.loyaute)
                    {
                        item.Pinned = true;
                        item.Controller.Energie--;
                        if (item.Soldats && pj.Energie >= 1 && item.moral <= 2 && item.provinceSpots.province.owner != pj.faction)
                        {
                            ActionsManager.manager.Plunder(pj, item, false);                        
                        }
                    }
                    else
                    {
                        // Coolies are topped up only while they number fewer than the manpower,
                        // and only before the unit sets off.
                        if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 2) //Recruiting coolies if we have troops
                        {
                            ActionsManager.manager.RecruitCoolies(pj, item, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item); 
                    }                   
                }
               
            }
        }      
        //Government positions are being occupied uopn the start of the game
        if(GameSetUp.setup.Turn >= 380 && govPekin.isActive && govPekin.Controller == pj.faction && finance.pj != null && finance.pj.faction != pj.faction)
        {
            if (pj.Energie >= 2 && pj.Influence >= finance.FaceCostToFire)
            {
                pj.Influence -= finance.FaceCostToFire;
                finance.pj.RemoveJob("Beijingfinanceminister"); //Firing the guy that is in the finance position
                finance.pj = null; //to be sure
            }
        }
        else if(govPekin.isActive && govPekin.Controller == pj.faction) //similar code but for if the player occupies it
        {
            if (finance.pj != null && finance.pj.faction == GameSetUp.setup.PJ.faction)
            {
                if (pj.Energie >= 2 && pj.Influence >= finance.FaceCostToFire)
                {
                    pj.Influence -= finance.FaceCostToFire;
                    finance.pj.RemoveJob("Beijingfinanceminister"); //Firing the guy that is in the finance position
                    finance.pj = null; //to be sure
                }
            }
        }
        // Runs after the firing above, so a finance post emptied in this call is filled again in
        // the same call.
        if (govPekin.isActive && govPekin.Controller == pj.faction)
        {
            foreach (GovPostManagement item in govPekin.GovernmentPositions)
            {
                item.SetUp();

                if (item.pj == null)
                {
                    // An empty presidency goes to pj himself. Other empty posts go to a random
                    // member of pj's faction.
                    if(item == president)
                    {
                        pj.AddJob("BeijingPresidentOfChina");
                    }
                    else
                    {
                        govPekin.NameRandomDude(item, pj.faction);
                    }                  
                }
                else if(item.pj != null && item.pj.faction == GameSetUp.setup.PJ.faction)
                {
                    item.FirePerso();
                }
            }
        }

        if (GameSetUp.setup.Turn % 7 == 0 && pj.faction.CheckAlliance(Guominjun)) //Courtship !
        {
            // Sorting by a random key from 1 to 9 shuffles the list roughly, with ties kept in
            // their old order. This changes which factions get courted first while money lasts.
            FactionsACourtiser = FactionsACourtiser.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
            foreach (FactionManager item in FactionsACourtiser)
            {
                // Cost estimate: 1% of the faction's manpower plus 10 per district, rounded up.
                // For example, 20000 manpower and 4 districts give 200 + 40 = 240 Argent needed.
                int cpt = (int)Mathf.Ceil((item.CountFactionManpower() * 0.01f) + (item.CountFactionDistricts() * 10));
                if ( pj.faction.relationsFaction[item] <= 80 && pj.Energie >= 3 && pj.Argent >= cpt) //ensure positive relations with them for now    
                {
                    ActionsManager.manager.CultivateFriendship(pj, item, false);
                }
            }       
        }
        
        // Runs on turns such as 6, 9, 12 and 18. Turn 18 counts once even though it matches both
        // tests.
        if(GameSetUp.setup.Turn % 6 == 0 || GameSetUp.setup.Turn % 9 == 0) //Attempt espionage every 6 or 9 turns
        {
            // The least loyal characters are probed first, while Influence (at least 25 each)
            // lasts.
            SbiresToBribe = SbiresToBribe.OrderBy(item => item.Loyaute).ToList();
            foreach (PnjManager item in SbiresToBribe)
            {
                if (item.Loyaute > 0 && pj.Energie >= 2 && pj.Influence >= 25 && item.subfaction != pj.subfaction && !item.isDead)
                {
                    ActionsManager.manager.InvestigateLoyalty(pj, item, false);
                }
            }
        }

        // Gathers the faction units that pj commands, plus units whose commander is out of play.
        // Units with no position, no manpower or no Controller are left out.
        foreach (UniteCombattante item in pj.faction.GetListFactionArmies())
        {
            if (item.provinceSpots != null && item.manpower > 0 && item.Controller != null)
            {
                if (item.Controller == pj || item.Controller.HorsJeu) //if you control the military or if the leader is "dead"
                {
                    unitesTous.Add(item);
                }
            }
        }

        // Every third turn the biggest units get priority for pay and arms. On other turns the
        // order is random.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            unitesTous = unitesTous.OrderByDescending(item => item.manpower).ToList();
        }
        else
        {
            unitesTous = unitesTous.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
        }



        // On even turns with at least 500 Argent, pays or regularises units whose loyaute is below
        // 50 or whose moral is below 3.
        if (GameSetUp.setup.Turn % 2 == 0 && pj.Argent >= 500)
        {
            foreach (UniteCombattante item in unitesTous)
            {
                if (item.provinceSpots != null && !item.Paid && (item.loyaute < 50 || item.moral < 3))
                {
                    if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, item, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);
                        // Tresorier is set only for units pj commands himself, not for units taken
                        // over from a commander who is out of play.
                        if (item.Controller == pj)
                        {
                            item.Tresorier = pj;
                        }
                    }
                }

                //A new way for arms merging as this one froze the game (thanks to the new arms available)
                if (item.manpower > item.guns)
                {
                    item.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                // Machine guns and artillery likewise all go to the first unit with more than 1000
                // men, loyaute above 50 and moral above 2.
                if (item.manpower > 1000 && item.loyaute > 50 && item.moral > 2)
                {
                    item.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    item.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }
        else if (pj.Argent < 250)
        {
            PnjManager PersoQuiPaye = pj.faction.GetRichestFactionCharacter();
            if (PersoQuiPaye != null && PersoQuiPaye != pj)
            {
                int budgetcharity = (int)Mathf.Floor(PersoQuiPaye.Argent * 0.2f); //alot bigger for ZZL to sustain his troops

                pj.Argent += budgetcharity;
                PersoQuiPaye.Argent -= budgetcharity;
            }
        }

        // Every third turn, merges at most one pair of CitizenSoldiers units that share a spot and
        // a Controller, because of the break.
        if (GameSetUp.setup.Turn % 3 == 0) //Not every turn, just not that important, more costly
        {
            foreach (UniteCombattante item in unitesMaFac)
            {
                if(item.nomUsage == "CitizenSoldiers" && item.provinceSpots != null && item.provinceSpots.Armee1Token.unit != null && item.provinceSpots.Armee2Token.unit != null)
                {
                    if(item.provinceSpots.Armee1Token.unit.Controller == item.provinceSpots.Armee2Token.unit.Controller && 
                        item.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && item.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10){

                        ActionsManager.manager.MergeUnits(pj, item, false, true);
                        break;
                    }
                }
            }

            // Same pay and arms pass as the one at the end of Resolve, but over pj's own units in
            // their trains-first order and with the loyaute threshold at 60.
            foreach (UniteCombattante item in unitesMaFac)
            {
                if (item.provinceSpots != null && !item.Paid && item.loyaute < 60)
                {
                    if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, item, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);
                        item.Tresorier = pj;
                    }
                }

                // Coolies are recruited while they number fewer than half the manpower. For
                // example, 1400 coolies for 3000 men gives 2800 < 3000, so more are recruited.
                if(item.coolies * 2 < item.manpower && item.Soldats && pj.Energie >= 1 )
                {
                    ActionsManager.manager.RecruitCoolies(pj, item, false);
                }

                // Raising troops needs a unit that is willing and under 10000 men, 2 Energie and
                // 100 Argent.
                if (item.Soldats && item.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50 )
                {
                    ActionsManager.manager.LeverTroupes(pj, item, false); //recruit more troops
                }

                //A new way for arms merging as this one froze the game (thanks to the new arms available)
                if (item.manpower > item.guns)
                {
                    item.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                if (item.manpower > 1000 && item.loyaute > 50 && item.moral > 2)
                {
                    item.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    item.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        //SIDE OBJECTIVES 
        //Promoter +la faction = + d'influence = + d'actions possibles
        int cout = 0;
        // Cost of bringing back a dependant: 100 Influence per selected faction member, set to 600
        // once the count passes the size of the AI cost table. For example, 3 members give 300.
        if (pj.faction.GetListSelectedFactionMembers().Count > ai.CoutFaceRecrutementParAI.Count)
        {
            cout = 600;
        }
        else
        {
            cout = pj.faction.GetListSelectedFactionMembers().Count * 100;
        }

        // The else-if chain brings back at most one dependant per call, tried in the order Guo,
        // Li, Tang, Zhang Zhongchang, Wu.
        if (pj.Influence >= cout && GuoSongling.HorsJeu && GuoSongling.Available && pj.Energie > 0 && GuoSongling.faction == pj.faction)
        {
            GuoSongling.HorsJeu = false;
            GuoSongling.Available = false;
            GuoSongling.ActifAsPnJ = true;
            pj.Influence -= cout;
            pj.Energie--;
        }
        else if (pj.Influence >= cout && LiJinglin.HorsJeu && LiJinglin.Available && pj.Energie > 0 && LiJinglin.faction == pj.faction)
        {
            LiJinglin.HorsJeu = false;
            LiJinglin.Available = false;
            LiJinglin.ActifAsPnJ = true;
            pj.Influence -= cout;
            pj.Energie--;
        }
        else if (pj.Influence >= cout && TangYulin.HorsJeu && TangYulin.Available && pj.Energie > 0 && TangYulin.faction == pj.faction)
        {
            TangYulin.HorsJeu = false;
            TangYulin.Available = false;
            TangYulin.ActifAsPnJ = true;
            pj.Influence -= cout;
            pj.Energie--;
        }
        else if(pj.Influence >= cout && ZhangZhongchang.HorsJeu && ZhangZhongchang.Available && pj.Energie > 0 && ZhangZhongchang.faction == pj.faction)
        {
            ZhangZhongchang.HorsJeu = false;
            ZhangZhongchang.Available = false;
            ZhangZhongchang.ActifAsPnJ = true;
            pj.Influence -= cout;
            pj.Energie--;
        }
        else if(pj.Influence >= cout && WuJunsheng.HorsJeu && WuJunsheng.Available && pj.Energie > 0 && WuJunsheng.faction == pj.faction)
        {
            WuJunsheng.HorsJeu = false;
            WuJunsheng.Available = false;
            WuJunsheng.ActifAsPnJ = true;
            pj.Influence -= cout;
            pj.Energie--;
        }
        else //Receive Influence from Dependent Characters if I don't have enough influence to improve my power
        {
            if (!GuoSongling.HorsJeu && GuoSongling.subfaction == pj.subfaction && GuoSongling.Influence >= 75)
            {
                GuoSongling.Influence -= 25;
                pj.Influence += 25;
            }
            if(!LiJinglin.HorsJeu && LiJinglin.subfaction == pj.subfaction && LiJinglin.Influence >= 75)
            {
                LiJinglin.Influence -= 25;
                pj.Influence += 25;
            }
            if (!TangYulin.HorsJeu && TangYulin.subfaction == pj.subfaction && TangYulin.Influence >= 75)
            {
                TangYulin.Influence -= 25;
                pj.Influence += 25;
            }
        }
        
        //Assembly and directive changing
        if (guerreGuominjun == false && GameSetUp.setup.Turn >= 762 && pj.faction.CheckAlliance(Guominjun))
        {
            guerreGuominjun = true;
            ActionsManager.manager.CircularTelegramCondemn(pj, Guominjun, false);
            if (TangYulin.faction == pj.faction)
            {
                TangYulin.IA = "SouthernRush";
                TangYulin.HorsJeu = false;
            }
            if (GuoSongling.faction == pj.faction)
            {
                GuoSongling.IA = "BeijingDefender";
                GuoSongling.HorsJeu = false;
            }
            if(ZhangZhongchang.faction == pj.faction)
            {
                ZhangZhongchang.IA = "BeijingDefender";
                ZhangZhongchang.HorsJeu = false;
            }
            if(YangYuting.faction == pj.faction)
            {
                YangYuting.IA = "BeijingDefender";
                YangYuting.HorsJeu = false;
            }
            ActualTerminus = Kalgan;
        }
        else if(pj.faction.CheckAlliance(Guominjun) && pj.faction.relationsFaction[Guominjun] <= 0 )
        {
            guerreGuominjun = true;
            ActionsManager.manager.CircularTelegramCondemn(pj, Guominjun, false);
            if (TangYulin.faction == pj.faction)
            {
                TangYulin.IA = "SouthernRush";
                TangYulin.HorsJeu = false;
            }
            if (GuoSongling.faction == pj.faction)
            {
                GuoSongling.IA = "BeijingDefender";
                GuoSongling.HorsJeu = false;
            }
            if (ZhangZhongchang.faction == pj.faction)
            {
                ZhangZhongchang.IA = "BeijingDefender";
                ZhangZhongchang.HorsJeu = false;
            }
            if (YangYuting.faction == pj.faction)
            {
                YangYuting.IA = "BeijingDefender";
                YangYuting.HorsJeu = false;
            }
            ActualTerminus = Kalgan;
        }
        else if(guerreGuominjun == false && !pj.faction.CheckAlliance(Guominjun))
        {
            guerreGuominjun = true;
            if (TangYulin.faction == pj.faction)
            {
                TangYulin.IA = "SouthernRush";
                TangYulin.HorsJeu = false;
            }
            if (GuoSongling.faction == pj.faction)
            {
                GuoSongling.IA = "BeijingDefender";
                GuoSongling.HorsJeu = false;
            }
            if (ZhangZhongchang.faction == pj.faction)
            {
                ZhangZhongchang.IA = "BeijingDefender";
                ZhangZhongchang.HorsJeu = false;
            }
            if (YangYuting.faction == pj.faction)
            {
                YangYuting.IA = "BeijingDefender";
                YangYuting.HorsJeu = false;
            }
            ActualTerminus = Kalgan;
        }
        else if (guerreGuominjun == false && Guominjun.CountFactionProvinces() > 5 && pj.faction.CheckAlliance(Guominjun))
        {
            if (pj.Influence >= 500)
            {
                guerreGuominjun = true;
                ActionsManager.manager.CircularTelegramCondemn(pj, Guominjun, false);
                if (TangYulin.faction == pj.faction)
                {
                    TangYulin.IA = "SouthernRush";
                    TangYulin.HorsJeu = false;
                }
                if (GuoSongling.faction == pj.faction)
                {
                    GuoSongling.IA = "BeijingDefender";
                    GuoSongling.HorsJeu = false;
                }
            }
            // The terminus moves to Kalgan whether or not the switch happened.
            ActualTerminus = Kalgan;
        }
        
        // Re-sorted so the biggest units get first claim on money, Energie and the arms stock
        // below.
        unitesMaFac = unitesMaFac.OrderByDescending(item => item.manpower).ToList();

        //Reclaim the districts our troops stand in
        foreach (UniteCombattante unit in unitesMaFac)
        {
            // Same district reclaim as in the move loop, run again here over the manpower order.
            if (unit.Soldats && unit.provinceSpots != null && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unit, false);
            }
        }

        foreach (UniteCombattante item in unitesMaFac) //Pay, reinforce and arm the troops, biggest first
        {
            // Same pay rule as the third-turn pass: unpaid units under 60 loyaute are regularised
            // if they are bandits, or paid otherwise, while Argent covers calculatePay.
            if (item.provinceSpots != null && !item.Paid && item.loyaute < 60)
            {
                if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                {
                    ActionsManager.manager.TurnIntoRegular(pj, item, false);
                }
                else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                {
                    ActionsManager.manager.PayTroops(pj, item, false);
                    item.Tresorier = pj;
                }
            }

            if (item.coolies * 2 < item.manpower && item.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, item, false);
            }

            if (item.Soldats && item.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, item, false); //recruit more troops
            }

            //A new way for arms merging as this one froze the game (thanks to the new arms available)
            if (item.manpower > item.guns)
            {
                item.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }
            if (item.manpower > 1000 && item.loyaute > 50 && item.moral > 2)
            {             
                item.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;
                item.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;           
            }
        }

    }
}
