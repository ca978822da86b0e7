/*
 * Runs one AI turn step that pushes a non-player character's armies toward Urga. A unit waiting on
 * the Udinsk jump board is sent on to Kathkia first, and that ends the step. Otherwise one army
 * picked by the AIManager may reclaim its district or seize a convoy in Urga, then head for a
 * destination unless it ends up pinned.
 */
using System.Collections.Generic;
using UnityEngine;

public class DriveTowardsUrga : MonoBehaviour
{
    public AIManager ai;
    public Province Mongolie;
    public ProvinceSpots Urga;
    public ProvinceSpots Kathkia;

    public JumpBoard Udinsk;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listearmees = pj.GetListArmies();

        Province localisation = pj.Localisation;

        UniteCombattante arusherln = ai.PickArmyInList(listearmees);


        // The jump board wins over the picked army: when its first token holds a unit and Kathkia
        // can take it, that unit moves and the method returns before anything else acts.
        if (Udinsk.Armee1Token.unit != null)
        {
            if (Kathkia.Armee2Token.unit == null || (Kathkia.Armee1Token.unit != null && Kathkia.Armee1Token.unit.faction != pj.faction))
            {
                //si le deuxieme interstice est vide ou envahi par un pnj,
                //l'unité prend place sur le deuxieme interstice.
                SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Udinsk, Kathkia, Udinsk.Armee1Token.unit);
                return;
            }
        }

        
        // Every step below reads the picked army's current spot, so both must exist.
        if (arusherln != null && arusherln.provinceSpots != null)
        {

            //si l'arrondissement est hors du territoire
            if (arusherln.provinceSpots != null && arusherln.provinceSpots.owner.CheckAlliance(arusherln.faction) == false)
            {
                //reclamer l'arrondissement.
                if (arusherln.provinceSpots.TestIfEnemyUnit(arusherln) == false &&
                    pj.Energie >= 3 && arusherln.manpower > 0 && arusherln.provinceSpots.Desert == false)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, arusherln,false);
                }
            }


            // on saisie un gros Convoi à Urga.
            if (arusherln.provinceSpots == Urga)
            {
                // Example: 10 trucks and 8000 manpower seizes here, and the check further down
                // then clears the destination, so the army stays in Urga.
                if (arusherln.trucks <= 15 && arusherln.manpower >= 7000)
                {
                    ActionsManager.manager.SeizeLivestock(pj, arusherln, false, false);
                }
            }



            // This destination is only kept when the army is already in Urga; on any other spot it
            // is replaced by the spot toward the capital.
            ProvinceSpots indexSpot = ai.GetDestinationOffensifSoldats(arusherln);


            if (arusherln.provinceSpots != Urga)
            {
                indexSpot = ai.GetSpotTowardCapital(arusherln.provinceSpots, arusherln);
            }


            if (arusherln.provinceSpots == Urga)
            {
                // An army in Urga holds its place unless it has more than 15 trucks and at least
                // 3000 manpower; 20 trucks with 2000 manpower stays put.
                if (arusherln.trucks <= 15 || arusherln.manpower < 3000)
                {
                    indexSpot = null;
                }
            }

            if (indexSpot != null && arusherln.Pinned == false)
            {               
                // When the no-move chance beats loyalty the move is cancelled: the army is pinned,
                // which skips this block while it stays pinned, its controller pays one energy,
                // and a low-morale army may plunder instead.
                if (arusherln.CalculateNoMoveChances() > arusherln.loyaute)
                {
                    arusherln.Pinned = true;
                    arusherln.Controller.Energie -= 1;
                    if (pj.Energie >= 1 && arusherln.moral <= 4)
                    {
                        ActionsManager.manager.Plunder(pj, arusherln, false);
                    }
                }
                else
                {
                    ProvinceSpots previousSpot = arusherln.provinceSpots;
                    SpawnUnitsManager.manager.SpawnMovingToken(previousSpot, indexSpot, arusherln);
                }

            }
        }

    }


}
