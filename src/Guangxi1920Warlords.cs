/*
 * Turn routine for a Guangxi warlord character in the 1920 setting. It ranks the character's
 * armies, pays a subsidy to LuRongting when rich and lets units reclaim districts. Every third
 * turn it also handles starving armies and runs recruitment, pay and training for one picked unit.
 * Finally the top-ranked army chooses a destination, where migration toward an unallied Guangzhou
 * or Nanning takes priority, and either moves or is pinned.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Guangxi1920Warlords : MonoBehaviour
{
    public AIManager ai;
    public ProvinceSpots Guangzhou;
    public ProvinceSpots Nanning;
    public Province Guangdong;
    public Province Guangxi;
    /// <summary>
    /// Receives the money subsidy, which is skipped once he is dead or out of play.
    /// </summary>
    public PnjManager LuRongting;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeUnites = pj.GetListArmies();
        Province thisturnspot = pj.Localisation;
        // The score is a random 0 to 99 plus loyaute and artillerie, so loyal, well-gunned units
        // usually rank first, but chance can reorder close ones.
        listeUnites = listeUnites.OrderByDescending(item => Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();
        // The picked unit drives the upkeep actions; movement later uses listeUnites[0] instead.
        UniteCombattante UniteToActivate = ai.PickArmyInList(listeUnites);
        // Above 500 Argent the warlord hands 100 to LuRongting, and a second 100 if still above
        // 1000, for 1 Energie: 1250 becomes 1150, then 1050.
        if (pj.Energie > 1 && pj.Argent > 500 && !LuRongting.isDead && !LuRongting.HorsJeu)
        {
            LuRongting.Argent += 100;
            pj.Argent -= 100;
            if(pj.Argent > 1000)
            {
                LuRongting.Argent += 100;
                pj.Argent -= 100;
            }
            pj.Energie -= 1;
        }
        
        // Runs every turn for every unit, before the three-turn upkeep.
        foreach (UniteCombattante unite in listeUnites)
        {
            if (unite.provinceSpots != null && !unite.provinceSpots.owner.CheckAlliance(unite.faction) && !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3 && unite.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, unite, false);
        }
        if (listeUnites.Count > 0)
        {
            // Upkeep runs only on turns divisible by 3, such as turns 3, 6 and 9.
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                MoveStarvingArmies(listeUnites);
                if (listeUnites.Count > 0 && UniteToActivate != null && UniteToActivate.manpower > 0)
                {
                    // Coolies are filled up to manpower first; fresh troops are levied only once
                    // coolies match manpower and the unit has at most 10000 men.
                    if (UniteToActivate.coolies < UniteToActivate.manpower && UniteToActivate.Soldats && pj.Energie >= 1)
                        ActionsManager.manager.RecruitCoolies(pj, UniteToActivate, false);
                    else if (UniteToActivate.Soldats && UniteToActivate.manpower <= 10000 && pj.Energie >= 2 && pj.Argent >= 100)
                        ActionsManager.manager.LeverTroupes(pj, UniteToActivate, false);

                    // Plunder is kept for very low morale outside Guangxi; inside Guangxi the
                    // chain falls through to paying, saluting or training.
                    if (UniteToActivate.Soldats && pj.Energie >= 1 && UniteToActivate.moral <= 2 && UniteToActivate.province != Guangxi)
                        ActionsManager.manager.Plunder(pj, UniteToActivate, false);
                    else if (UniteToActivate.Soldats && pj.Energie >= 1 && pj.Argent >= UniteToActivate.calculatePay() && UniteToActivate.moral <= 3 && !UniteToActivate.Paid)
                        ActionsManager.manager.PayTroops(pj, UniteToActivate, false);
                    else if (UniteToActivate.loyaute <= 20 && pj.Energie >= 2)
                        ActionsManager.manager.TaketheSalute(pj, UniteToActivate, false);
                    else if (UniteToActivate.Soldats && UniteToActivate.qualite < 2 && pj.Energie >= 2)
                        ActionsManager.manager.TrainTroops(pj, UniteToActivate, false);

                    // A second training test outside the chain, so a unit that was paid or
                    // plundered can still be trained this turn.
                    if (UniteToActivate.Soldats && UniteToActivate.qualite < 2 && pj.Energie >= 2)
                        ActionsManager.manager.TrainTroops(pj, UniteToActivate, false);
                }
            }
            ProvinceSpots destination = null;
            if (listeUnites.Count > 0)
            {
                // Movement uses the highest-ranked unit, which may differ from the one picked for
                // upkeep.
                UniteToActivate = listeUnites[0];
                destination = ai.GetDestinationContrerEnemy(UniteToActivate);
            }

            if (UniteToActivate != null)
            {
                // Migration overrides the enemy-countering destination: from Guangxi head east
                // while Guangzhou is unallied; from Guangdong head west while Nanning is unallied;
                // otherwise, in Guangdong, march toward the capital.
                if(!Guangzhou.owner.CheckAlliance(pj.faction) && UniteToActivate.province == Guangxi)
                    destination = ai.GetDestinationMigration(UniteToActivate, "Est");
                else if(!Nanning.owner.CheckAlliance(pj.faction) && UniteToActivate.province == Guangdong)
                    destination = ai.GetDestinationMigration(UniteToActivate, "Ouest");
                else if(!Guangzhou.owner.CheckAlliance(pj.faction) && UniteToActivate.province == Guangdong)
                    destination = ai.GetSpotTowardCapital(UniteToActivate.provinceSpots, UniteToActivate);

                if (destination == null)
                    destination = ai.GetDestinationOffensifSoldats(UniteToActivate);
                if (destination != null)
                {
                    // Retreat toward infiltration or a random spot when enemies on the target
                    // outnumber the unit more than three to one (2000 men against 6001, for
                    // example) or when morale is 1 or less.
                    if (destination.NumberOfEnemyMenOnSPot(pj.faction) > UniteToActivate.manpower * 3 || UniteToActivate.moral <= 1)
                    {
                        destination = ai.GetDestinationInfiltration(UniteToActivate);
                        if (destination == null)
                            destination = ai.GetRandomDestination(UniteToActivate);
                    }
                }
                if (destination != null && UniteToActivate != null)
                {
                    // A pinned unit still spends Energie to recruit coolies, up to two times.
                    if (UniteToActivate.CalculateNoMoveChances() > UniteToActivate.loyaute)
                    {
                        UniteToActivate.Pinned = true;
                        UniteToActivate.Controller.Energie -= 1;

                        if (UniteToActivate.coolies < UniteToActivate.manpower && UniteToActivate.Soldats && pj.Energie >= 1)
                            ActionsManager.manager.RecruitCoolies(pj, UniteToActivate, false);
                        if (UniteToActivate.coolies < UniteToActivate.manpower && UniteToActivate.Soldats && pj.Energie >= 1)
                            ActionsManager.manager.RecruitCoolies(pj, UniteToActivate, false);
                    }
                    else
                    {
                        // A moving unit demands more Energie for each coolie recruitment, 3 and
                        // then 2, before its move token is spawned.
                        if (UniteToActivate.coolies < UniteToActivate.manpower && UniteToActivate.Soldats && pj.Energie >= 3)
                            ActionsManager.manager.RecruitCoolies(pj, UniteToActivate, false);
                        if (UniteToActivate.coolies < UniteToActivate.manpower && UniteToActivate.Soldats && pj.Energie >= 2)
                            ActionsManager.manager.RecruitCoolies(pj, UniteToActivate, false);
                        SpawnUnitsManager.manager.SpawnMovingToken(UniteToActivate.provinceSpots, destination, UniteToActivate);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves unpinned armies off spots that cannot feed them or carry plague, toward the
    /// best-supplied neighbouring spot; a failed no-move roll pins the unit and costs its
    /// controller 1 Energie instead.
    /// </summary>
    void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        foreach (UniteCombattante unite in listeUnites)
        {
            if(unite.manpower > 0 && unite.provinceSpots != null && !unite.Pinned)
                if (!unite.provinceSpots.SpotCanSupplyCurrentTroops() || unite.provinceSpots.plague)
                {
                    // Units whose controller has no Energie stay where they are.
                    if (unite.Controller.Energie > 0)
                    {
                        if (unite.CalculateNoMoveChances() > unite.loyaute)
                        {
                            unite.Pinned = true;
                            unite.Controller.Energie -= 1;
                        }
                        else
                        {
                            ProvinceSpots destination = ai.GetBestSuppliedSpotVoisin(unite.provinceSpots);
                            if (destination != null)
                            {
                                // At least one of the target's two army slots must be free, the
                                // target must be plague-free, and testIfUnitCanGoToSpot must
                                // accept the unit.
                                if (destination.Armee1Token.unit == null || destination.Armee2Token.unit == null)
                                {
                                    if (!destination.plague && destination.testIfUnitCanGoToSpot(unite))
                                    {
                                        SpawnUnitsManager.manager.SpawnMovingToken(unite.provinceSpots, destination, unite);
                                    }
                                }
                            }
                        }
                    }
                }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
