/*
 * Turn AI for a character leading Mongol forces. On every fifth turn it tries to rally the Rebels'
 * Mongol rider units found in Mongolie's districts. It also moves a unit waiting on the Udinsk
 * jump board to Kathkia when that spot allows it. If that move does not happen, the picked army
 * runs an economy step, then a district step, and then picks a destination through a chain of
 * fallbacks. Finally it either moves the army or pins it in place. Many actions are limited to
 * turns divisible by 2, 3, 4 or 5, so the behaviour cycles.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class MongolPartyGeneral : MonoBehaviour
{
    public AIManager ai;
    public Province Mongolie;
    public Province Heilongjiang;
    public Province Chahaer;
    public Province Suiyuan;
    public ProvinceSpots Urga;
    public ProvinceSpots Kovd;
    public ProvinceSpots Kathkia;
    public FactionManager Rebels;
    
    public JumpBoard Udinsk;
    public void Resolve(PnjManager pj)
    {

        List<UniteCombattante> listecomplete = pj.GetListArmies();

        // Sorting by manpower, largest first, fixes the order that PickArmyInList receives.
        listecomplete = listecomplete.OrderByDescending(item => item.manpower).ToList();
        UniteCombattante Armee = ai.PickArmyInList(listecomplete);

        // Turn 10 passes this test (10 % 5 == 0); turn 12 does not.
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            List<UniteCombattante> listecoupliste = new List<UniteCombattante>();
            
            foreach (ProvinceSpots district in Mongolie.ListeDistricts)
            {
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Rebels && district.Armee1Token.unit.MongolRiders)
                {
                    listecoupliste.Add(district.Armee1Token.unit);
                }
                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Rebels && district.Armee2Token.unit.MongolRiders)
                {
                    listecoupliste.Add(district.Armee2Token.unit);
                }
               
            }

            if (listecoupliste.Count > 0)
            {
                // Resources are checked again before each unit, so rallies continue while energy
                // stays at 2 or more, influence at 15 or more and partisans at 10 or more.
                foreach (UniteCombattante unit in listecoupliste)
                {
                    if (pj.Energie >= 2 && pj.Influence >= 15 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.RallyMongolRebels(pj, unit, false);
                    }
                }
            }
        }

        // The jump board move needs an army on Udinsk and either an empty second slot in Kathkia
        // or a first slot held by another faction. When this branch fires, the picked army takes
        // no action this turn because of the else below.
        if(Udinsk.Armee1Token.unit!=null && (Kathkia.Armee2Token.unit == null || (Kathkia.Armee1Token.unit != null && Kathkia.Armee1Token.unit.faction != pj.faction)))
        {
            SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Udinsk, Kathkia, Udinsk.Armee1Token.unit);
        }
        
        else if (Armee != null && Armee.provinceSpots != null)



        {
            //region operations
            if (GameSetUp.setup.Turn % 3 == 0 && Armee.manpower < 600)
            {

                // On turns divisible by 3 with manpower under 600, only horsemen recruitment is
                // tried. The livestock and plunder branches are skipped even when the district has
                // no MongolBanner.
                if (Armee.provinceSpots.MongolBanner && pj.Energie > 0 && pj.Argent >= 5)
                    {
                        ActionsManager.manager.RecruitMoreHorsemen(pj, Armee, false);
                    } 
            }

            else if (Armee.cattle < Armee.manpower && pj.Energie > 0)
            {
                // Livestock is seized while cattle are fewer than men; for example, 400 cattle and
                // 500 men qualifies.
                ActionsManager.manager.SeizeLivestock(pj, Armee, false, false);
            }

           

            else if (pj.Energie >= 1 && Armee.moral <= 3 && GameSetUp.setup.Turn % 4 == 0)
            {
                // Plunder is the last choice of this chain: energy 1 or more, morale 3 or less,
                // and a turn divisible by 4.
                ActionsManager.manager.Plunder(pj, Armee, false);
            }

            // A district is reclaimed only if its owner is not allied with the army's faction, no
            // enemy unit is there, and the army has men and 3 energy. Whenever these conditions
            // hold, the political work and rally branches are skipped, even in a desert on an odd
            // turn when no reclaim happens.
            if (Armee.provinceSpots != null && !(Armee.provinceSpots.owner.CheckAlliance(Armee.faction)) && !Armee.provinceSpots.TestIfEnemyUnit(Armee) && pj.Energie >= 3 && Armee.manpower>0)
            {
                if (!Armee.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0) ActionsManager.manager.ReclaimDistrict(pj, Armee, false);


            }

           

            else if (pj.Energie > 2 && Armee.Commissars && GameSetUp.setup.Turn % 3 == 0)
            {
                ActionsManager.manager.UnitPoliticalWork(pj, Armee, false);
            }

            else if (pj.Energie > 2 && pj.Influence >= 5 && GameSetUp.setup.Turn % 4 == 0)
            {
                ActionsManager.manager.RallyMongolPeople(pj, Armee.provinceSpots, false);
            }



            // The default destination is the infiltration target; in a desert it is replaced by a
            // migration toward the north-east.
            ProvinceSpots migrationspot = ai.GetDestinationInfiltration(Armee);

            if (Armee.provinceSpots.Desert)
            {
                migrationspot = ai.GetDestinationMigration(Armee, "NordEst");
            }

            // On every fifth turn, a target outside Mongolie is redirected: from Heilongjiang to
            // the west, and from Chahaer or Suiyuan to the north. The result may be null.
            if (GameSetUp.setup.Turn % 5 == 0)
            {
                if (migrationspot != null && migrationspot.province != Mongolie)
                {
                    if (migrationspot.province == Heilongjiang)
                    {
                        migrationspot = ai.GetDestinationMigration(Armee, "Ouest");
                    }

                    else if (migrationspot.province == Chahaer || migrationspot.province == Suiyuan)
                    {
                        migrationspot = ai.GetDestinationMigration(Armee, "Nord");
                    }
                }
            } 

            // If there is still no target, the army heads for the secondary city while Kovd's
            // owner is not allied, and otherwise for the capital while Urga's owner is not allied.
            if (migrationspot == null)
            {
                if (!Kovd.owner.CheckAlliance(pj.faction))
                {
                    migrationspot = ai.GetSpotTowardSecondaryCity(Armee.provinceSpots, Armee);
                }

                else if (!Urga.owner.CheckAlliance(pj.faction))
                {
                    migrationspot = ai.GetSpotTowardCapital(Armee.provinceSpots, Armee);

                }
            }

            // Last fallback: head for the secondary city whatever the alliances.
            if (migrationspot==null)
            {
                migrationspot = ai.GetSpotTowardSecondaryCity(Armee.provinceSpots, Armee);
            }

            if (migrationspot != null)
            {
                if (!Armee.Pinned)

                {
                    // If the no-move chance is higher than loyalty, the army stays: it is pinned,
                    // its controller loses 1 energy, and it may plunder when morale is 4 or less.
                    // For example, a chance of 60 against loyalty 45 pins it; otherwise a moving
                    // token carries it to the target.
                    if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                    {

                        Armee.Pinned = true;
                        Armee.Controller.Energie--;
                        if (pj.Energie >= 1 && Armee.moral <= 4)
                        {
                            ActionsManager.manager.Plunder(pj, Armee, false);
                        }
                    }

                    else
                    {
                        SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, migrationspot, Armee);
                    }
                }
            }
        }

        // The same jump board test runs again at the end of every call, after the army has acted.
        if (Udinsk.Armee1Token.unit != null && (Kathkia.Armee2Token.unit == null || (Kathkia.Armee1Token.unit != null && Kathkia.Armee1Token.unit.faction != pj.faction)))
        {
            SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Udinsk, Kathkia, Udinsk.Armee1Token.unit);
        }


    }
}
