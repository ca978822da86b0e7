/*
 * Plays a build-up turn for pj's armies in a shuffled order. If pj has under 100 Argent and also
 * has no armies, fewer than 20000 soldiers or unpaid troops, he takes a fifth of the richest
 * faction character's Argent. With no armies, he recruits nearby Bandits units. Each army then
 * reclaims districts and picks a destination: a secondary city under 15000 soldiers, otherwise an
 * offensive every third turn and a south-west migration on other turns, falling back to the best
 * supplied spot. The army then moves or holds, and afterwards handles merging, pay, taxes,
 * recruiting and the faction's weapon stocks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FengtianBuildUpAI : MonoBehaviour
{
    public AIManager ai;

    public FactionManager Bandits;



    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeUnits = pj.GetListArmies();

        

        // A descending sort on a random key from 1 to 10 shuffles the armies.
        ListeUnits = ListeUnits.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();

        bool UnpaidTroops = false;

        // Read once, before any recruiting this turn, and used for every army's destination
        // choice.
        int SoldatsNumber = pj.GetNumberOfSoldiers();

        foreach (UniteCombattante element in ListeUnits)
        {
            if (!element.Paid) UnpaidTroops = true;
        }


        //GET BACK MONEY FROM BASICHARD SI NE PEUT PAS PAYER SES TROUPES

        if ((pj.GetListArmies().Count <= 0 || SoldatsNumber < 20000 || UnpaidTroops == true) && pj.Argent < 100)
        {

            PnjManager RichestPNJInFaction = pj.faction.GetRichestFactionCharacter();


            if (RichestPNJInFaction != null && RichestPNJInFaction != pj)
            {
                // 20% rounded down: 1234 Argent moves 246.
                int a = (int)Mathf.Floor(RichestPNJInFaction.Argent * 0.2f);
                pj.Argent += a;
                RichestPNJInFaction.Argent -= a;
            }

        }


        

        // DEBANDING
        if (ListeUnits.Count <= 0)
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
                    // No break follows, so every affordable bandit unit is tried.
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5f)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, false, false);
                    }
                }
            }

        }


        foreach (UniteCombattante Armee in ListeUnits)
        {
            // RECLAIMING DOMAIN
            if (Armee.provinceSpots != null && !Armee.provinceSpots.Desert && !Armee.provinceSpots.owner.CheckAlliance(Armee.faction) && !Armee.provinceSpots.TestIfEnemyUnit(Armee) && pj.Energie >= 3 && Armee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, Armee, false);
            }


            ProvinceSpots ennemy = null;

            // Under 15000 soldiers, armies aim for a secondary city. Otherwise every third turn is
            // an offensive and the other turns migrate toward SudOuest.
            if (SoldatsNumber < 15000)
            {
                //CONTRE OFFENSIVE EN INTERIEUR
                ennemy = ai.GetSpotTowardSecondaryCity(Armee.provinceSpots, Armee);

            }

            else
            {
                if( GameSetUp.setup.Turn %3 == 0 )
                {
                    // OFFENSIVE ACROSS THE GREAT WALL

                    ennemy = ai.GetDestinationOffensifSoldats(Armee);

                }

                
            

            else
            {
                // SPAM MIGRATION

                ennemy = ai.GetDestinationMigration(Armee, "SudOuest");
                }

            }        

            

            // A null target falls back to the best supplied destination before the move decision.
            if( ennemy == null)
            {
                // JUST MOVE TO THE BEST SUPPLIED FRIENDLY PROVINCE

                ennemy = ai.GetDestinationBestSupplied(Armee);
            }

                 
            if (ennemy != null)
            {

                //TROOPS CAN NO LONGER MOVE
                if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                {
                    // A pinned army charges its Controller one Energie. It recruits coolies with
                    // no resource check here, and plunders when moral is below 3.
                    Armee.Pinned = true;
                    Armee.Controller.Energie--;

                    //if troops don't have fucking logistics then recruit

                    ActionsManager.manager.RecruitCoolies(pj, Armee, false);

                    // if in a bad state then plunder

                    if (Armee.moral < 3)
                    {
                        ActionsManager.manager.Plunder(pj, Armee, false);
                    }

                }

                else SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, ennemy, Armee);
            }

            else // NO WEAK ENEMIES NEARBY
            {
                if (Armee.Soldats && Armee.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && Armee.moral > 2 && Armee.loyaute > 40)
                {
                    // Reached only when even the fallback found no target, so the army recruits
                    // instead of moving.
                    ActionsManager.manager.LeverTroupes(pj, Armee, false);
                }

                if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Armee, false);
                }
            }



            // SPAMM MERGING


            if (Armee.nomUsage == "CitizenSoldiers" && Armee.provinceSpots != null && Armee.provinceSpots.Armee1Token.unit != null && Armee.provinceSpots.Armee2Token.unit != null && Armee.provinceSpots.Armee1Token.unit.Controller == Armee.provinceSpots.Armee2Token.unit.Controller && Armee.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && Armee.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10)
            {
                // Both tokens on the spot hold CitizenSoldiers units of the same Controller. The
                // return ends Resolve, so armies later in the shuffled list get no actions this
                // turn.
                ActionsManager.manager.MergeUnits(pj, Armee, false, true);
                return;
            }




            // GOOD DEBTORS

            else if (!Armee.Paid && Armee.provinceSpots != null)
            {
                // Below 60 loyaute the army is made regular or paid. Otherwise, with 2 Energie, 20
                // Influence and under 500 Argent, the spot's temples are torn down.
                if (Armee.loyaute < 60)
                {
                    if (Armee.Bandits && pj.Energie >= 1 && pj.Argent >= Armee.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, Armee, false);
                    }



                    else if (pj.Energie >= 1 && pj.Argent >= Armee.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Armee, false);
                        Armee.Tresorier = pj;
                    }
                }


                else if (Armee.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, Armee.provinceSpots, false);
                }
            }

            else if (Armee.Paid == false && Armee.provinceSpots != null && Armee.provinceSpots.TaxeCollector == pj && Armee.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
            {
                ActionsManager.manager.CollectNextyearsTaxes(pj, Armee.provinceSpots, false);

            }




            // These recruiting steps run for every army regardless of the branches above, so an
            // army can raise troops or coolies twice in one turn.
            if (Armee.Soldats && Armee.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && Armee.moral > 3 && Armee.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, Armee, false);
            }


            if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Armee, false);
            }

            if (Armee.manpower > Armee.guns)
            {
                // Adds the faction's whole Armes stock and then zeroes it, so the first army with
                // fewer guns than manpower takes all of it.
                Armee.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }

            if (Armee.manpower > 4000 && Armee.loyaute > 50 && Armee.moral > 2)
            {
                // The first army with over 4000 manpower, loyaute over 50 and moral over 2 takes
                // the whole machine-gun and artillery pools; later armies get zero.
                Armee.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;

                Armee.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }

        }

    }

}
