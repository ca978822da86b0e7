using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Turn behaviour for the rebel faction's leader: revolt takeover every third turn, district
/// support on even turns, then per-army actions and one offensive move per call.
/// </summary>
public class RedSpears1925AI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Rebels;
    [Space(3)]

    // Provinces les plus directement menacées
    public List<ProvinceSpots> ListeprovincesToDefend;

    /// <summary>
    /// Every branch checks pj.Energie first, so the order of the blocks decides which actions get
    /// the remaining energy.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        // districts to defend
        var cibledefense = ai.PickSpotInList(ListeprovincesToDefend);

       // Peasants Revolt is the opportunity to earn a lot of money and bonuses for next turns
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante item in ListManager.manager.GetListActiveArmees())
            {
                // Only rebel peasant armies standing in the leader's own province can be taken
                // over; the check repeats per army, so several can be taken in one turn while the
                // resources last.
                if (item.faction == Rebels && item.province == pj.Localisation && item.Peasants && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10)
                {
                    ActionsManager.manager.SpiritRebelsTakeOverRevolt(pj, item);
                }
            }
        }

        // full actions
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // On essaye de garder un minimum dde présence dans
            //nos villages principaux
            if(cibledefense != null && cibledefense.province != pj.Localisation && pj.Energie > 1)
            {
                 // Travel runs before the support actions below, so those use whatever energy
                 // remains after the move.
                 ActionsManager.manager.Voyager(pj, cibledefense.province);
            }

            // si on a pas assez de soutientien les villages, on le fait
            if (cibledefense != null && pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && cibledefense.PeasantsRelationsFactions[pj.faction] < 80)
            {
                // Support below 80 wins over recruiting, so a chapter or coalition is only tried
                // once the district is at 80 or more.
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, cibledefense);
            }
            // on essaye de s'assurer d'avoir des milices dans nos villages fortement supporteurs en enrolling
            else if (cibledefense != null && GameSetUp.setup.Turn % 6 == 0 && cibledefense.PeasantsRelationsFactions[pj.faction] >= 75 && cibledefense.Armee2Token.unit == null && pj.Energie >= 4 && pj.Influence >= 25)
            {
                // Founding a chapter is only tried every sixth turn; on other even turns the
                // cheaper coalition branch is the fallback for the same district.
                ActionsManager.manager.FoundingNewChapter(pj, cibledefense);
            }
            else if (cibledefense != null && cibledefense.PeasantsRelationsFactions[pj.faction] >= 75 && cibledefense.Armee2Token.unit == null && pj.Energie >= 1 && pj.Partisans >= 25 && pj.Influence >= 15)
            {
                ActionsManager.manager.GatheringLocalCoalition(pj, cibledefense);
            }
        }

        // On ciblele comandanttte qui a le max de manpower
        var Spearleaders = pj.GetListArmies();
        // Sorted by manpower descending so the strongest army acts first and Spearleaders[0] is
        // the one moved further down.
        Spearleaders = Spearleaders.OrderByDescending(item => item.manpower).ToList();
        foreach (var chaq in Spearleaders)
        {
            // on saisit tous les districts de proximitét quit'appartiennnnent pas
             if (chaq.provinceSpots != null && !chaq.provinceSpots.owner.CheckAlliance(chaq.faction) && !chaq.provinceSpots.TestIfEnemyUnit(chaq) && pj.Energie >= 3 && chaq.manpower > 0)
             {
                    // Reclaiming needs a district whose owner is not allied and holds no enemy
                    // unit, and an army with men left.
                    ActionsManager.manager.ReclaimDistrict(pj, chaq);            
             }
        

                // Mobilise paysans
                if (chaq.BoxingMaster && pj.Partisans <= 10 && pj.Influence >= 5 && pj.Energie > 0)
                {
                    // Recruits only while Partisans is 10 or less, so it refills a low pool rather
                    // than growing a large one.
                    ActionsManager.manager.HandpickPeasantFollowers(pj, chaq);
                }

                // on aide le morale des unittés qui sont trop basses
                if (chaq.moral <= 3 && pj.Energie >= 1 && chaq.BoxingMaster)
                {
                    ActionsManager.manager.MagicalBattleRituals(pj, chaq);
                }  
            
            // Stops once energy drops under 2, so weaker armies may get no action this turn.
            if (pj.Energie < 2)
                    break;


        }

        // On manuvre les troupes disponibles au maximum
        if (Spearleaders.Count > 0)
        {
                // Manpower Manoeuvres ou leader
            var troupes = Spearleaders[0];
            ProvinceSpots cible = null;


            // Offensive threshold: 3000 men, or 2500 if qualite is at least 2.
            if (troupes.manpower >= 3000 || (troupes.qualite >= 2 && troupes.manpower >= 2500))
            {
                cible = ai.GetDestinationOffensifSoldats(troupes);
            }

            // troupes is never null here; the check that matters is cible, which stays null below
            // the manpower threshold.
            if (cible != null && troupes != null)
            {
                // si part en mission, on se bouge pas
                if (troupes.CalculateNoMoveChances() > troupes.loyaute)
                {
                    // If the no-move roll beats loyalty the army stays put this turn, and its
                    // controller still loses one energy.
                    troupes.Pinned = true;
                    troupes.Controller.Energie -= 1;
                }
                else
                {
                    // on essaye de booster le moraldes combattants fortement
                    if (pj.Energie > 1 && troupes.moral < 6 && troupes.BoxingMaster)
                    {
                        ActionsManager.manager.MagicalBattleRituals(pj, troupes);
                    }

                    // The morale ritual runs before the move token spawns, so the boost applies to
                    // the army that moves.
                    SpawnUnitsManager.manager.SpawnMovingToken(troupes.provinceSpots, cible, troupes);
                }
            }

            // Hiring is skipped for temporary units and for armies that already have a boxing
            // master.
            if (!troupes.BoxingMaster && !troupes.TemporaryUnit && pj.Energie >= 2 && pj.Argent >= 2 && pj.Influence >= 5)
            {
                    // on prend un boxxxeur en renfort
               ActionsManager.manager.HiringBoxingMaster(pj, troupes);
            }

            if (troupes.BoxingMaster && troupes.qualite < 2 && pj.Energie >= 4)
            {
                // si boxxeur on essaye d'ameliorer le groupe
                ActionsManager.manager.TrainSpiritAndBody(pj, troupes);
            }
        }


        if (pj.Energie >= 2)
        {

            // Sorting by this faction's support reorders the serialized list itself, so the next
            // PickSpotInList call sees the new order.
            ListeprovincesToDefend = ListeprovincesToDefend.OrderByDescending(item => item.PeasantsRelationsFactions[pj.faction]).ToList();
            // Takes the most supportive district, unlike the pick at the top of the method.
            cibledefense = ListeprovincesToDefend[0];

            // si on a pas assez de soutientien les villages, on le fait
            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && cibledefense.PeasantsRelationsFactions[pj.faction] < 80)
            {
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, cibledefense);
            }

            // Repeated on purpose in the sense that it runs again if energy and resources still
            // allow, giving two support actions to the same district.
            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && cibledefense.PeasantsRelationsFactions[pj.faction] < 80)
            {
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, cibledefense);
            }


            // on essaye de s'assurer d'avoir des milices dans nos villages fortement supporteurs en enrolling
            if (cibledefense.PeasantsRelationsFactions[pj.faction] >= 75 && cibledefense.Armee2Token.unit == null && pj.Energie >= 4 && pj.Influence >= 25)
            {
                ActionsManager.manager.FoundingNewChapter(pj, cibledefense);
            }

        }
    }
}
