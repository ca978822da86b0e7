/*
 * Runs one turn for a character bound to Guangdong, sending it there first if it is elsewhere.
 * Once the ChenJiongming character is dead or HorsJeu, a character of the same subfaction drains
 * money, Influence and Partisans from the other subfaction members. On even turns it also levies,
 * pays and arms the faction's Soldats armies, largest first. Every third turn it may run
 * counter-intelligence on the largest active army. Its armies either chase an enemy or, every
 * fifth turn, flee spots that cannot feed them, and last it spends Energie and Influence on
 * police, militia and self-government in Guangdong districts its faction owns.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
public class MaYuhang1920altTresorier : MonoBehaviour
{
    /// <summary>
    /// Only isDead, HorsJeu and subfaction are read from this character.
    /// </summary>
    public PnjManager ChenJiongming;
    public Province Guangdong;
    public AIManager ai;
    public void Resolve(PnjManager pj)
    {
        if (pj.Localisation != Guangdong)
        {
            ActionsManager.manager.Voyager(pj, Guangdong);
        }
        if (ChenJiongming.isDead || ChenJiongming.HorsJeu)
        {
            if (pj.subfaction == ChenJiongming.subfaction)
            {
                // Transfers use fixed tiers: above 1000 Argent gives 500 and above 200 gives 100,
                // so 1500 drops to 1000 and 300 to 200; Influence over 100 gives 25, and Partisans
                // over 25 gives 10. The caller is skipped, so it never pays itself.
                foreach (PnjManager SubFactionPnj in pj.faction.GetListSubFactionFactionMembers(pj.subfaction))
                {
                    if (SubFactionPnj != pj)
                    {
                        if (SubFactionPnj.Argent > 1000)
                        {
                            SubFactionPnj.Argent -= 500;
                            pj.Argent += 500;
                        }
                        else if (SubFactionPnj.Argent > 200)
                        {
                            SubFactionPnj.Argent -= 100;
                            pj.Argent += 100;
                        }
                        if (SubFactionPnj.Influence > 100)
                        {
                            SubFactionPnj.Influence -= 25;
                            pj.Influence += 25;
                        }
                        if (SubFactionPnj.Partisans > 25)
                        {
                            SubFactionPnj.Partisans -= 10;
                            pj.Partisans += 10;
                        }
                    }
                }
                if(GameSetUp.setup.Turn % 2 == 0)
                {
                    // Active armies of every faction are sorted by manpower descending, then
                    // filtered to this faction, so larger armies are levied and paid before
                    // Energie and Argent run out.
                    foreach(UniteCombattante unite in ListManager.manager.GetListActiveArmees().OrderByDescending(item => item.manpower).ToList())
                    {
                        if(unite.faction == pj.faction && unite.manpower >0 && unite.Controller != null && unite.Soldats)
                        {
                            if(unite.manpower < 10000 && unite.moral > 2 && unite.loyaute >50 && pj.Energie >=2 && pj.Argent >=100)
                            {
                                ActionsManager.manager.LeverTroupes(pj, unite);
                            }
                            if(pj.Energie >0 && pj.Argent >= unite.calculatePay())
                            {
                                ActionsManager.manager.PayTroops(pj, unite);
                            }
                            // The first qualifying unit with more men than guns takes the
                            // faction's whole Armes pool, which is then zeroed, and later units
                            // get what the pool holds by then; mitrailleuses work the same way for
                            // units over 1000 men with loyaute above 50 and moral above 2.
                            if (unite.manpower > unite.guns)
                            {
                                unite.guns += pj.faction.Armes;
                                pj.faction.Armes = 0;
                            }
                            if (unite.manpower > 1000 && unite.loyaute > 50 && unite.moral > 2)
                            {
                                unite.mitrailleuses += pj.faction.mitrailleuses;
                                pj.faction.mitrailleuses = 0;
                            }
                        }
                    }
                }
            }
        }

        if(GameSetUp.setup.Turn % 3 == 0)
        {
            // Only the single largest active army of any faction is considered;
            // counter-intelligence runs only if it belongs to this faction, is in the character's
            // current province, and 4 Energie remain.
            List<UniteCombattante> LISTE_ARMEES = ListManager.manager.GetListActiveArmees().OrderByDescending(item => item.manpower).ToList();
            if(LISTE_ARMEES.Count >0)
            {
                UniteCombattante the_first_one = LISTE_ARMEES[0];
                if (pj.Energie >= 4 && the_first_one.province == pj.Localisation && the_first_one.manpower > 0 && the_first_one.Controller != null && the_first_one.Soldats && the_first_one.faction == pj.faction)
                {
                    ActionsManager.manager.CounterIntelligence(pj, the_first_one);
                }
            }


        }

        List<UniteCombattante> LISTE_UNITES = pj.GetListArmies();

        // Every fifth turn MoveStarvingArmies replaces normal movement; on other turns only the
        // first listed army heads for an enemy target, or is pinned at a cost of one Controller
        // Energie when CalculateNoMoveChances exceeds its loyaute.
        if(GameSetUp.setup.Turn % 5== 0)
        {
            MoveStarvingArmies(LISTE_UNITES);
        }
        else if (LISTE_UNITES.Count > 0)
        {
            UniteCombattante the_first_army = LISTE_UNITES[0];
            ProvinceSpots FinalDestination = ai.GetDestinationContrerEnemy(the_first_army);
            if (FinalDestination != null)
            {
                if (the_first_army.CalculateNoMoveChances() > the_first_army.loyaute)
                {
                    the_first_army.Pinned = true;
                    the_first_army.Controller.Energie--;
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(the_first_army.provinceSpots, FinalDestination, the_first_army);
                }
            }
        }
        foreach(ProvinceSpots districts in Guangdong.ListeDistricts)
        {
            // Districts with an empty first army slot get police once
            // progression_IncreasePoliceForces reaches 100, otherwise minutan if the district has
            // the Minutan flag.
            if(districts.owner == pj.faction && districts.Armee1Token.unit == null)
            {
                if(districts.progression_IncreasePoliceForces >=100 && pj.Energie >0 && pj.Influence >= 25)
                {
                    ActionsManager.manager.MobilizeProvincialPolice(pj, districts);
                }
                else if(districts.Minutan && pj.Energie>0 && pj.Influence >=10 && pj.Partisans >= 10)
                {
                    ActionsManager.manager.MobilizeMinutan(pj, districts);
                }
            }
            if(districts.owner == pj.faction)
            {
                if(!districts.selfgovernment && pj.Energie >= 2 && pj.Influence >=10)
                {
                    ActionsManager.manager.SelfGovernment(pj, districts);
                }
                // FormerMintuan runs only while progression_MilicesProvinciales is exactly 0.
                if(districts.progression_MilicesProvinciales == 0 && pj.Energie >=2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, districts);
                }
            }
        }
    
    }


    /// <summary>
    /// Moves each manned, unpinned army away from a spot that cannot supply it or has plague,
    /// toward AIManager's best-supplied neighbour. Energie is taken from the unit's Controller, not
    /// the resolving character. A failed no-move roll pins the unit instead, and the target needs a
    /// free army slot, no plague and testIfUnitCanGoToSpot, or the unit stays where it is.
    /// </summary>
    private void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        foreach(UniteCombattante unite in listeUnites)
        {
            if (unite.manpower > 0 && unite.provinceSpots != null && !unite.Pinned)
            {
                if(!unite.provinceSpots.SpotCanSupplyCurrentTroops() || unite.provinceSpots.plague)
                {
                    if(unite.Controller.Energie > 0)
                    {
                        if(unite.CalculateNoMoveChances() > unite.loyaute)
                        {
                            unite.Pinned = true;
                            unite.Controller.Energie--;
                        }
                        else
                        {
                            ProvinceSpots SpotCible = ai.GetBestSuppliedSpotVoisin(unite.provinceSpots);
                            if(SpotCible != null)
                            {
                                if(SpotCible.Armee1Token.unit == null || SpotCible.Armee2Token.unit == null)
                                {
                                    if (!SpotCible.plague && SpotCible.testIfUnitCanGoToSpot(unite))
                                    {
                                        SpawnUnitsManager.manager.SpawnMovingToken(unite.provinceSpots, SpotCible, unite);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
