/*
 * Plays one turn of decisions for the character pj, whose armies operate around Kalgan and
 * Beijing, issuing every action through ActionsManager and SpawnUnitsManager. Resolve runs fixed
 * stages in order: a loyalty probe, reactivating one benched general, a one-time armored train
 * order, Kalgan policies every fifth turn, banquets every sixth, district reclaiming, payroll
 * every second turn, faction army upkeep every third, bandit recruiting every fourth, then
 * movement. Every stage reads the same pj resources (Energie, Argent, Influence, Partisans), and
 * the general stage spends Influence and Energie directly, so the order of stages matters. The
 * armoredTrainBuilt field carries over between turns and also gates the trusted-men step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FengYuxiang1925AI : MonoBehaviour
{
    public AIManager ai;

    public FactionManager Bandits;

    [Space(3)]
    public ProvinceSpots Kalgan;



    public ProvinceSpots Beijing;

    public Province Chahaer;
    public Province Zhili;

    /// <summary>
    /// Candidates for MortalBanquet on every sixth turn. Only the first candidate that passes all
    /// checks is targeted in a given turn.
    /// </summary>
    public List<PnjManager> ListCiblesBanquets;

    /// <summary>
    /// Set to true once the Kalgan train order is issued and never reset here, so the order is
    /// tried at most once per component. While it is false, the trusted-men step also runs with
    /// fewer than 100 Partisans.
    /// </summary>
    public bool armoredTrainBuilt = false;


    [Space(3)]
    //GENERAUX TROCHA
    public PnjManager SunYue;
    public PnjManager SongZheyuan;
    public PnjManager LiMingzhong;
    public PnjManager YueWeijun;

    [Space(5)]
    public PnjManager GuoSongling;

    public FactionManager Fengtian;


    public void Resolve(PnjManager pj)
    {
        // ALL ARMIES THAT DO NOT BELONG TO SOMEONE ELSE THAN pj
        List<UniteCombattante> ListeUnits = pj.GetListArmies();

        // Shuffles the armies by giving each one a random key from 1 to 10. OrderBy is stable, so
        // armies with equal keys keep their list order. This order decides which army acts first
        // when resources run short.
        ListeUnits = ListeUnits.OrderBy(item => UnityEngine.Random.Range(1, 11)).ToList();


        // PREPARING FOR THE COUP

        if (GameSetUp.setup.Turn >= 750 && GuoSongling.faction == Fengtian && GuoSongling.Loyaute > 90)
        {

            // From turn 750 on, pj spends this action every turn for as long as GuoSongling stays
            // in Fengtian with Loyaute above 90.
            ActionsManager.manager.InvestigateLoyalty(pj, GuoSongling, false);



        }



        // The else-if chain reactivates at most one benched general per turn, cheapest first: 100,
        // 250, 375, then 450 Influence. Example: with Influence 300 and SunYue already active,
        // SongZheyuan is picked, leaving 50 Influence and one less Energie.
        if (pj.Influence >= 100 && SunYue.HorsJeu == true && SunYue.Available == true && pj.Energie > 0 && SunYue.faction == pj.faction)
        {

            // Clearing HorsJeu and Available and setting ActifAsPnJ returns the general to play.
            // Because HorsJeu is then false, the chain skips him on later turns.
            SunYue.HorsJeu = false;
            SunYue.Available = false;
            SunYue.ActifAsPnJ = true;

            pj.Influence -= 100;
            pj.Energie--;

        }

        else if (pj.Influence >= 250 && SongZheyuan.HorsJeu == true && SongZheyuan.Available == true && pj.Energie > 0 && SongZheyuan.faction == pj.faction)

        {

            SongZheyuan.HorsJeu = false;
            SongZheyuan.Available = false;
            SongZheyuan.ActifAsPnJ = true;

            pj.Influence -= 250;
            pj.Energie--;

        }

        else if (pj.Influence >= 375 && LiMingzhong.HorsJeu == true && LiMingzhong.Available == true && pj.Energie > 0 && LiMingzhong.faction == pj.faction)

        {

            LiMingzhong.HorsJeu = false;
            LiMingzhong.Available = false;
            LiMingzhong.ActifAsPnJ = true;

            pj.Influence -= 375;
            pj.Energie--;


        }

        else if (pj.Influence >= 450 && YueWeijun.HorsJeu == true && YueWeijun.Available == true && pj.Energie > 0 && YueWeijun.faction == pj.faction)

        {

            YueWeijun.HorsJeu = false;
            YueWeijun.Available = false;
            YueWeijun.ActifAsPnJ = true;

            pj.Influence -= 450;
            pj.Energie--;
        }



        // KALGAN OPERATIONS


        // GETTING AN ARMORED TRAIN, AFTER GETTING MAX ROADS AND RAILS

        if (armoredTrainBuilt == false)
        {



            // Needs Kalgan held by pj's faction, a train progression of 0 or less, more than 1000
            // Argent and at least 100 Partisans.
            if (Kalgan.owner == pj.faction && Kalgan.progression_ArmoredTrain <= 0 && pj.Argent > 1000 && pj.Partisans >= 100)
            {
                ActionsManager.manager.BuildArmoredTrain(pj, Kalgan, false);
                armoredTrainBuilt = true;
            }

        }



        // POLICIES
        if (Kalgan.owner == pj.faction && GameSetUp.setup.Turn % 5 == 0)
        {


            // ALWAYS KEEP A MANPOWER IN KALGAN

            if (pj.Localisation != Chahaer && pj.Energie > 1)
            {
                // When pj is not in Chahaer and has more than 1 Energie, he travels there before
                // any Kalgan policy is ordered.
                ActionsManager.manager.Voyager(pj, Chahaer, false);
            }


            // Only feeds the debug log below. Each policy is tested on its own, so several can be
            // ordered in one pass if resources allow.
            bool IHavePassedAPolicy = false;

            // ROADS

            if (Kalgan.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
            {
                // A progression of 0 or less counts as not started. Every policy below uses the
                // same test on its own progression field.
                ActionsManager.manager.RoadBuilding(pj, Kalgan, false);
                IHavePassedAPolicy = true;
            }



            /// VOTING IN PROCEDURE
            if (Kalgan.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50 )
            {
                ActionsManager.manager.DistrictChamberCommerce(pj, Kalgan, false);

                IHavePassedAPolicy = true;
            }

            // FUCKING COURTS OVERHAUL


            if (Kalgan.progression_ReformeJustice <= 0 && pj.Energie >= 2 && pj.Influence >= 25)
            {
                ActionsManager.manager.ReformeJustice(pj, Kalgan, false);

                IHavePassedAPolicy = true;
            }


             // POLICE OBEY YOOOOU

             if (Kalgan.progression_IncreasePoliceForces <= 0 &&pj.Energie >= 2 && pj.Argent >= 50)
             {
                 ActionsManager.manager.IncreasePoliceForces(pj, Kalgan, false);

                 IHavePassedAPolicy = true;
             }



                if (Kalgan.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Argent >= 75 && pj.Influence >= 25)
                {
                    ActionsManager.manager.ReformePolice(pj, Kalgan, false);

                    IHavePassedAPolicy = true;
                }


            if (Kalgan.progression_AssembleesVillageoises <= 0 && pj.Energie >= 2 && pj.Influence >= 5)
            {
                ActionsManager.manager.VillageAssembly(pj, Kalgan, false);

                IHavePassedAPolicy = true;
            }

            if (Kalgan.progression_ReviveConfuceanLegacy <= 0 && pj.Energie >= 2 && pj.Influence >= 10 && pj.Partisans >= 10)
            {
                ActionsManager.manager.ReviveConfucean(pj, Kalgan, false);

                IHavePassedAPolicy = true;
            }






            // TELEEEEEGRAPH
            if (Kalgan.progression_Routes >= 100 && Kalgan.progression_Telegraph <= 0 && pj.Energie >= 2 && pj.Argent >= 10 )
            {
                // The telegraph waits until road progression reaches 100, so it is skipped on the
                // pass that starts the roads.
                ActionsManager.manager.Telegraph(pj, Kalgan, false);
                IHavePassedAPolicy = true;
            }




            if ( IHavePassedAPolicy == true ) Debug.Log("START NEW POLICY");


        }



        // DINING WITH POORES

        if (GameSetUp.setup.Turn % 6 == 0)
        {
            // The target must be allied with pj's faction, in play, alive and at pj's location. pj
            // needs 3 Energie, 10 Influence and 10 Argent.
            foreach ( PnjManager item in ListCiblesBanquets)
            {
                // CHECK IF THE CHARACTER IS IN THE GOOD FACTION

                if (item.faction.CheckAlliance(pj.faction) && !item.HorsJeu && !item.isDead && item.Localisation == pj.Localisation && pj.Energie >= 3 && pj.Influence >= 10 && pj.Argent >= 10)
                {

                    if (pj.Localisation != item.Localisation && item.Localisation != null && pj.Energie > 1)
                    {
                        ActionsManager.manager.Voyager(pj, item.Localisation, false);
                    }



                    if (item.faction.CheckAlliance(pj.faction))
                    {
                        ActionsManager.manager.MortalBanquet(pj, item, false);
                        // The break ends the loop after the first banquet, so there is at most one
                        // banquet per sixth turn.
                        break;
                    }




                }


            }
        }



        // RECLAIMING DOMAIN
        foreach (UniteCombattante Armee in ListeUnits)
        {
            // RECLAIMING DOMAIN
            if (Armee.provinceSpots != null && !Armee.provinceSpots.owner.CheckAlliance(Armee.faction) && !Armee.provinceSpots.TestIfEnemyUnit(Armee) && pj.Energie >= 3 && Armee.manpower > 0)
            {
                // Runs every turn for each army standing on a district owned by a faction not
                // allied to its own, when TestIfEnemyUnit is false and pj still has 3 Energie.
                ActionsManager.manager.ReclaimDistrict(pj, Armee, false);
            }
        }





        // TURNING SOLDATS INTO PAYING TROOPS EVERY 2 TURNS IN CASE OF LOCATION CHANGE
        if (GameSetUp.setup.Turn % 2 == 0)
        {

            // Every second turn, each unpaid army in Beijing or Kalgan is either made regular
            // (Bandits units) or paid, with pj recorded as Tresorier. Each needs 1 Energie and
            // Argent of at least calculatePay().
            foreach ( UniteCombattante Army in ListeUnits)
            {

                if (Army.provinceSpots != null && Army.Paid == false)
                {

                    if ((Army.provinceSpots == Beijing || Army.provinceSpots == Kalgan))
                    {
                        if (Army.Bandits && pj.Energie >= 1 && pj.Argent >= Army.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, Army, false);
                        }



                        else if (pj.Energie >= 1 && pj.Argent >= Army.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, Army, false);
                            Army.Tresorier = pj;

                        }


                    }


                }


                // TAKING CARE OF YOUR BASICHARDS


                if (armoredTrainBuilt == false && pj.Partisans < 100 || pj.Partisans <= 25)
                {

                    if (pj.Influence >= 5 && pj.Energie > 0)
                    {

                        // This sits inside the army loop, so several HandpickTrustedMen orders can
                        // be issued in one turn while the Influence and Energie checks keep
                        // passing.
                        ActionsManager.manager.HandpickTrustedMen(pj, Army, false);
                    }

                }

            }

        }

        // SET UP STUFF ONCE EVERY 3 TURNS
        if (GameSetUp.setup.Turn %3 == 0)
        {
            // List of all armies

            List<UniteCombattante> list = pj.faction.GetListFactionArmies();


            // Replaces the random order with ascending loyaute. On turns divisible by 3, the
            // bandit recruiting check and the movement loop below use this order.
            ListeUnits = ListeUnits.OrderBy(item => item.loyaute).ToList();



            // LOYAUTY/UPTKEAPS CHECK

            foreach (UniteCombattante Army in pj.faction.GetListFactionArmies())
            {


                // IF ARMORED TRAINS ARE AVAILABLE AND WE ARE IN CONTROL OF TERRITORY, PUSH THINGS FORWARD

                if (pj.faction.armoredTrain > 0 && Army.provinceSpots != null && Army.provinceSpots.Railways == true && Army.loyaute > 60)
                {
                    // Moves one armored train from the faction pool to each qualifying army in
                    // turn until the pool is empty. An army qualifies on a spot with railways and
                    // with loyaute above 60.
                    Army.armoredTrain++;

                    pj.faction.armoredTrain--;


                }


                // Unpaid armies below 50 loyaute are paid or made regular. Because of the else-if,
                // an army taken here is never plundered in the same pass.
                if (Army.provinceSpots != null && Army.Paid == false && Army.loyaute < 50)
                {
                    if (Army.Bandits && pj.Energie >= 1 && pj.Argent >= Army.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, Army, false);
                    }



                    else if (pj.Energie >= 1 && pj.Argent >= Army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Army, false);
                        Army.Tresorier = pj;

                    }

                }

                // PLUNDER, GET YOUR COMMUNIST ON!
                else if (Army.moral <= 3 && pj.Energie >= 1 && Army.provinceSpots != null && Army.provinceSpots.province != Chahaer && Army.provinceSpots.vitalite > 30 && !Army.provinceSpots.Steppe)
                {
                    // Plunder needs moral of 3 or less and a spot outside Chahaer that is not
                    // steppe and has vitalite above 30.
                    ActionsManager.manager.Plunder(pj, Army, false);
                }





                // AVOID FIGHTING THE WARLORD WARS, RECRUIT COOLIES
                if (Army.Controller == pj)
                {
                    if (Army.coolies < Army.manpower && Army.Soldats && !Army.Cavalry && pj.Energie >= 1 && Army.provinceSpots != null && !Army.provinceSpots.Desert && !Army.provinceSpots.Steppe)
                    {
                        // Infantry short of coolies outside desert and steppe recruit coolies
                        // twice when Energie allows a second call.
                        ActionsManager.manager.RecruitCoolies(pj, Army, false);

                        if (pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Army, false);
                        }

                    }


                    // RECRUIT HORSEMEN BY THE METRE
                    else if (Army.Cavalry && Army.provinceSpots != null && Army.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                    {
                        ActionsManager.manager.RecruitMoreHorsemen(pj, Army, false);
                    }

                    // RECRUIT



                    else if (!Army.Cavalry && Army.Soldats && Army.manpower <= 8000 && pj.Energie >= 2 && pj.Argent >= 100 && Army.provinceSpots != null && !Army.provinceSpots.Desert)
                    {
                        // Raises troops only for infantry of 8000 manpower or fewer, and only when
                        // pj has 2 Energie and 100 Argent.
                        ActionsManager.manager.LeverTroupes(pj, Army, false);
                    }
                }



            }


           
        }


        // SPAMM RECRUIT ANY FAT THROAT TO FOLLOW US
        if (GameSetUp.setup.Turn % 4 == 0 && ListeUnits.Count < 2)
        {

            // Runs every fourth turn, and only while ListeUnits has fewer than 2 armies. Gathers
            // Bandits units from both army tokens of every district at pj's location.
            List<UniteCombattante> NearbyBanditsUnitsList = new List<UniteCombattante>();

            foreach (ProvinceSpots item in pj.Localisation.ListeDistricts)
            {
                // if the location spot has a unit and the unit is Bandits

                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    NearbyBanditsUnitsList.Add(item.Armee1Token.unit);
                }

                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    NearbyBanditsUnitsList.Add(item.Armee2Token.unit);
                }
            
            }

            // Largest bandit unit first. The loop recruits the first unit pj can afford at half
            // its pay (a pay of 400 needs 200 Argent), then stops.
            NearbyBanditsUnitsList = NearbyBanditsUnitsList.OrderByDescending(item => item.manpower).ToList();


            if (NearbyBanditsUnitsList.Count > 0 )
            {
                foreach (UniteCombattante item in NearbyBanditsUnitsList)
                {
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5f)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, false, true);
                        break ;
                    }
                }
            }




        }

        // MVOE AROUND THE COUNTRY 

        foreach (UniteCombattante Army in ListeUnits)
        {
            // The offensive target is computed for every army first and may be cleared below.
            ProvinceSpots ennemy = ai.GetDestinationOffensifSoldats(Army);

            if (GameSetUp.setup.Turn < 790 && Army.provinceSpots == Kalgan || Army.provinceSpots == Beijing)
            {
                // If the spot can support at least the army's manpower, the target is dropped and
                // the army holds. Example: a support of 12000 against 9000 men keeps the army in
                // place.
                if (Army.provinceSpots.GetNumberOfTroopsCanSupport() >= Army.manpower)
                {
                    ennemy = null;
                }
            }

            if (ennemy != null)
            {

                //TROOPS CAN NO LONGER MOVE
                if (Army.CalculateNoMoveChances() > Army.loyaute)
                {
                    // When CalculateNoMoveChances exceeds loyaute, the army is pinned and its
                    // Controller, not pj, loses one Energie. Infantry with moral 2 or less outside
                    // Chahaer may then plunder.
                    Army.Pinned = true;
                    Army.Controller.Energie--;

                    if (Army.Soldats && pj.Energie >= 1 && Army.moral <= 2 && Army.provinceSpots.province != Chahaer)
                    {
                        ActionsManager.manager.Plunder(pj, Army, false);
                    }

                }

                else
                {


                    // An infantry army about to move tops up coolies once before its moving token
                    // is spawned.
                    if (Army.coolies < Army.manpower && Army.Soldats && !Army.Cavalry && pj.Energie >= 1 && Army.provinceSpots != null && !Army.provinceSpots.Desert && !Army.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, Army, false);
                    }



                    SpawnUnitsManager.manager.SpawnMovingToken(Army.provinceSpots, ennemy, Army);
                }

            }

        }

    }

}
