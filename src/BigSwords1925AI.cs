/*
 * Runs one turn of orders for a peasant-movement character defending a list of spots. The
 * character first takes over rebel peasant armies in its province. On even turns it travels to,
 * and works on, a spot chosen by ai.PickSpotInList. It then gives its armies support actions,
 * moves only its largest army, and spends any energy left on the spot with the best peasant
 * relations.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BigSwords1925AI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Rebels;
    [Space(3)]
    public List<ProvinceSpots> ListeprovincesToDefend;
    public void Resolve(PnjManager pj)
    {
        ProvinceSpots ZoneLaPlusImportante = ai.PickSpotInList(ListeprovincesToDefend);

        foreach (UniteCombattante UC in ListManager.manager.GetListActiveArmees())
        {
            // Each matching rebel army is checked separately, so several can be taken over in one
            // call while resources last.
            if (UC.faction == Rebels && UC.province == pj.Localisation && UC.Peasants
                && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10)
                ActionsManager.manager.SpiritRebelsTakeOverRevolt(pj, UC, false);
        }

        if (GameSetUp.setup.Turn % 2 == 0)
        {

            // Travel needs more than 1 Energie. Leaflets go out while relations are under 80. At
            // 80 or more, a chapter is founded on turns divisible by 6, such as turn 12 but not
            // turn 8, and otherwise a coalition is gathered; both need the second army slot empty.
            // At 75-79 those two run only when the leaflet resources are lacking.
            if (ZoneLaPlusImportante != null && ZoneLaPlusImportante.province != pj.Localisation
                && pj.Energie > 1)
                ActionsManager.manager.Voyager(pj, ZoneLaPlusImportante.province, false);

            // ZoneLaPlusImportante is null-checked here, as in the travel step above.
            if (ZoneLaPlusImportante != null && pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && ZoneLaPlusImportante.PeasantsRelationsFactions[pj.faction] < 80)
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, ZoneLaPlusImportante, false);

            else if (ZoneLaPlusImportante != null && GameSetUp.setup.Turn % 6 == 0 && ZoneLaPlusImportante.PeasantsRelationsFactions[pj.faction] >= 75
                && ZoneLaPlusImportante.Armee2Token.unit == null
                && pj.Energie >= 4 && pj.Influence >= 25)
                ActionsManager.manager.FoundingNewChapter(pj, ZoneLaPlusImportante, false);

            else if (ZoneLaPlusImportante != null && ZoneLaPlusImportante.PeasantsRelationsFactions[pj.faction] >= 75  && ZoneLaPlusImportante.Armee2Token.unit == null
                && pj.Energie >= 1 && pj.Partisans >= 25 && pj.Influence >= 15)
                ActionsManager.manager.GatheringLocalCoalition(pj, ZoneLaPlusImportante, false);
        }


        List<UniteCombattante> Armies = pj.GetListArmies();

        Armies = Armies.OrderByDescending(item => item.manpower).ToList();

        foreach (UniteCombattante UC in Armies)
        {
            if (UC.provinceSpots != null && !UC.provinceSpots.owner.CheckAlliance(UC.faction) && !UC.provinceSpots.TestIfEnemyUnit(UC) && pj.Energie >= 3 && UC.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, UC, false);


            if (UC.BoxingMaster && pj.Partisans <= 10 && pj.Influence >= 5 && pj.Energie > 0)
                ActionsManager.manager.HandpickPeasantFollowers(pj, UC, false);

            if (UC.moral <= 3 && pj.Energie >= 1 && UC.BoxingMaster)
                ActionsManager.manager.MagicalBattleRituals(pj, UC, false);

            // Stops once Energie drops below 2, leaving later and smaller armies without these
            // support actions.
            if (pj.Energie < 2)
                break;
        }

        if (Armies.Count > 0)
        {
            UniteCombattante unite = Armies[0];
            ProvinceSpots destinationSpots = ai.GetDestinationInfiltration(unite);

            // The default is an infiltration target; 3000 men, or 2500 at qualite 2, switch to an
            // offensive one. For example, 2600 men attack at qualite 2 but infiltrate at qualite
            // 1.
            if (unite.manpower >= 3000 || (unite.qualite >= 2 && unite.manpower >= 2500))
            {
                destinationSpots = ai.GetDestinationOffensifSoldats(unite);
            }

            if (destinationSpots != null && unite != null)
            {
                // A refusal pins the unit and costs its controller one Energie. Otherwise, rituals
                // run for morale under 6 before the moving token is spawned.
                if (unite.CalculateNoMoveChances() > unite.loyaute)
                {
                    unite.Pinned = true;
                    unite.Controller.Energie--;
                }
                else
                {
                    if (pj.Energie > 1 && unite.moral < 6 && unite.BoxingMaster)
                        ActionsManager.manager.MagicalBattleRituals(pj, unite, false);

                    SpawnUnitsManager.manager.SpawnMovingToken(unite.provinceSpots, destinationSpots, unite);
                }
            }

            // Hiring a master needs only 2 silver, plus 2 Energie and 5 Influence, and temporary
            // units never get one.
            if (!unite.BoxingMaster && !unite.TemporaryUnit && pj.Energie >= 2 && pj.Argent >= 2 && pj.Influence >= 5)
                ActionsManager.manager.HiringBoxingMaster(pj, unite, false);

            if (unite.BoxingMaster && unite.qualite < 2 && pj.Energie >= 4)
                ActionsManager.manager.TrainSpiritAndBody(pj, unite, false);

        }

        if (pj.Energie >= 2)
        {
            // Highest peasant relations with pj's faction come first, replacing the earlier pick.
            // The repeated leaflet call gives a second round if relations stay under 80 and
            // resources remain, and the chapter here has no turn-6 rule.
            ListeprovincesToDefend = ListeprovincesToDefend.OrderByDescending(item => item.PeasantsRelationsFactions[pj.faction]).ToList();
            ZoneLaPlusImportante = ListeprovincesToDefend[0];

            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && ZoneLaPlusImportante.PeasantsRelationsFactions[pj.faction] < 80)
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, ZoneLaPlusImportante, false);

            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && ZoneLaPlusImportante.PeasantsRelationsFactions[pj.faction] < 80)
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, ZoneLaPlusImportante, false);

            if (ZoneLaPlusImportante.PeasantsRelationsFactions[pj.faction] >= 75
                && ZoneLaPlusImportante.Armee2Token.unit == null
                && pj.Energie >= 4 && pj.Influence >= 25)
                ActionsManager.manager.FoundingNewChapter(pj, ZoneLaPlusImportante, false);

        }

    }
}
