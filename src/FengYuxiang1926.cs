/*
 * Plays a turn for the character pj. The faction's armies are ordered by lowest moral, then
 * largest manpower, on even turns and shuffled on odd turns. If GetListArmies is empty, pj tries
 * to recruit nearby Bandits units or, when there are none, travels between Gansu and Shaanxi. When
 * pj is short of Argent or Influence, he takes a share of both from the richest faction character.
 * Unpaid armies that are disloyal or demoralized, or all unpaid armies once pj is rich, are then
 * paid, given political sections, and set to seize livestock, recruit or train.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FengYuxiang1926 : MonoBehaviour
{

    public AIManager ai;

    public Province Gansu;
    public Province Shaanxi;
    public FactionManager Bandits;


    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> list = pj.faction.GetListFactionArmies();


        if (GameSetUp.setup.Turn %2 == 0)
        {

            // Even turns put the lowest-moral armies first, with ties broken by larger manpower,
            // so these armies get first claim on pj's money.
            list = list.OrderBy(item => item.moral).ThenByDescending(item => item.manpower).ToList();
        }

        else
        {
            list = list.OrderBy(item => UnityEngine.Random.Range(1, 21)).ToList();
        }



        // This branch tests pj.GetListArmies, not the faction-wide list sorted above.
        if (pj.GetListArmies().Count <= 0)
        {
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


            if (NearbyBanditsUnitsList.Count > 0)
            {
                foreach (UniteCombattante item in NearbyBanditsUnitsList)
                {
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5f)
                    {
                        // No break follows, so every listed bandit unit is tried while the Energie
                        // and Argent checks keep passing.
                        ActionsManager.manager.RecruitBandits(pj, item, false, false);
                    }
                }
            }

            //HE'S AIN'T GOT NO ARMY, HIS SOLDIERS ARE BUNDLED UP IN PROVINCE

            else
            {
                // Outside Gansu, pj heads for Gansu; only when already in Gansu does he head for
                // Shaanxi.
                if (pj.Localisation != Gansu)
                {

                    ActionsManager.manager.Voyager(pj, Gansu, false);
                }

                else if (pj.Localisation != Shaanxi)
                {
                    ActionsManager.manager.Voyager(pj, Shaanxi, false);
                }



            }





        }

        if (pj.GetListArmies().Count > 0 && pj.Partisans < 25 && pj.Influence >= 5 && pj.Energie > 0)
        {
            ActionsManager.manager.HandpickTrustedMen(pj, pj.GetListArmies()[0], false);

        }



        // CASH HANDOUT TO KEEP THEM FUCKERS LOYAL


        if (pj.Argent < 100 ||  pj.Influence < 25)
        {

            PnjManager RichestPNJInFaction = pj.faction.GetRichestFactionCharacter();


            if (RichestPNJInFaction != null && RichestPNJInFaction != pj)
            {
                // Takes 10% of the richest character's Argent and 50% of their Influence, rounded
                // down. Example: Argent 1234 and Influence 75 move 123 and 37. Skipped when pj is
                // the richest.
                int a = (int)Mathf.Floor(RichestPNJInFaction.Argent * 0.1f);
                pj.Argent += a;
                RichestPNJInFaction.Argent -= a;

                int b = (int)Mathf.Floor(RichestPNJInFaction.Influence * 0.5f);
                pj.Influence += b;
                RichestPNJInFaction.Influence -= b;
            }

        }





        foreach (UniteCombattante Army in list)
        {

            if (Army.provinceSpots != null && Army.Paid == false)
            {

                // Unpaid armies qualify with loyaute under 40 or moral of 2 or less; when pj holds
                // over 3000 Argent, any unpaid army qualifies.
                if ( Army.loyaute < 40 || Army.moral <= 2 || pj.Argent > 3000 )
                {

                    if (pj.Energie >= 1 && pj.Argent >= Army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Army, false);

                        // pj becomes Tresorier only if more than 2000 Argent remain after paying.
                        if (pj.Argent > 2000)
                        {
                            Army.Tresorier = pj;
                        }

                    }




                    // DEPARTEMNT POLITIQUE

                    if (!Army.DepartementPolitique && Army.Soldats && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans >= 5)
                    {
                        // The three sections below are considered only when this department is
                        // present or cannot be bought this turn.
                        ActionsManager.manager.PoliticalDpt(pj, Army, false);

                    }

                    else
                    {

                        // UNITES SURVEILLEES

                        if (Army.Soldats)
                        {
                            if (!Army.PropagandaSection && pj.Energie > 2 && pj.Influence >= 5 && pj.Partisans >= 15)
                            {
                                ActionsManager.manager.PropagandaSection(pj, Army, false);
                            }

                            if (!Army.AdministrativeSection && pj.Energie > 2 && pj.Influence >= 15 && pj.Partisans >= 20)
                            {
                                ActionsManager.manager.AdministrationSection(pj, Army, false);
                            }

                            if (!Army.PartyAffairsSection && pj.Energie > 2 && pj.Influence >= 50 && pj.Partisans >= 15)
                            {
                                ActionsManager.manager.PartyAffairsSection(pj, Army, false);
                            }

                        }






                    }



                    if (Army.provinceSpots.Steppe || Army.provinceSpots.OasisTown)
                    {
                        if (pj.Energie > 0)
                        {
                            ActionsManager.manager.SeizeLivestock(pj, Army, false, false);
                            // The continue skips recruiting and training for an army that seized
                            // livestock. Without Energie, the army falls through to those checks.
                            continue;
                        }
                    }

                    if ( Army.Soldats && Army.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && Army.moral > 3 && Army.loyaute > 50)
                    {
                        ActionsManager.manager.LeverTroupes(pj, Army, false);
                    }

                    else if (pj.Argent < 100 && pj.Energie >= 2 && Army.qualite < 2 )
                    {
                        ActionsManager.manager.TrainTroops(pj, Army, false);
                    }



                }


            }
        }


    }




}
