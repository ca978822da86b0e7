/*
 * Turn AI for a character retaking Mongolie. If the character has no usable army, it recruits one
 * Bandits unit found in Mongolie's districts. Otherwise the largest picked army reclaims unowned
 * districts and draws pay every third turn. It also adds horsemen every fourth turn in steppe and
 * gathers livestock or coolies. It then chooses a destination, where it either moves or is pinned,
 * and finishes with a second supply step.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class MongoliaReconquest1920 : MonoBehaviour
{
    public AIManager ai;
    public Province Mongolie;
    public Province Heilongjiang;
    public Province Chahaer;
    public Province Suiyuan;
    public ProvinceSpots Urga;
    public FactionManager Bandits;
    public FactionManager Rebels;
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listecomplete = pj.GetListArmies();

        // Sorting by manpower, largest first, fixes the order that PickArmyInList receives.
        listecomplete = listecomplete.OrderByDescending(item => item.manpower).ToList();

        UniteCombattante Armee = ai.PickArmyInList(listecomplete);
            
        // Bandit recruitment runs only when the character has no army or none was picked.
        if (listecomplete.Count <= 0 || Armee == null)
        {
            List<UniteCombattante> listecoupliste = new List<UniteCombattante>();
            foreach (ProvinceSpots district in Mongolie.ListeDistricts)
            {
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
                {
                    listecoupliste.Add(district.Armee1Token.unit);
                }
                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Bandits)
                {
                    listecoupliste.Add(district.Armee2Token.unit);
                }

            }

            if (listecoupliste.Count > 0)
            {
                foreach (UniteCombattante unit in listecoupliste)
                {
                    // Recruiting costs half the unit's pay, so pay of 300 needs 150 money; the
                    // break limits it to one recruit per call.
                    if (pj.Energie >= 2 && pj.Argent >= unit.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unit, false, false);
                        break;
                    }
                }
            }
        }

        if (Armee != null && Armee.provinceSpots != null)



        {
            //region operations
            if (Armee.provinceSpots != null && !(Armee.provinceSpots.owner.CheckAlliance(Armee.faction)) && !Armee.provinceSpots.TestIfEnemyUnit(Armee) && pj.Energie >= 3 && Armee.manpower>0)
            {
                // In a desert district, reclaiming is tried only on even turns.
                if (!Armee.provinceSpots.Desert || GameSetUp.setup.Turn % 2 == 0) ActionsManager.manager.ReclaimDistrict(pj, Armee, false);


            }

           

            

            // Pay is made every third turn, and the character is then set as the unit's Tresorier.
            if (GameSetUp.setup.Turn % 3 == 0 && !Armee.Paid && pj.Energie >= 1 && pj.Argent >= Armee.calculatePay())
            {

                ActionsManager.manager.PayTroops(pj, Armee, false);
                Armee.Tresorier = pj;
            }

            // On turns divisible by 4, horsemen are added in steppe districts when energy and at
            // least 5 money are available.
            if (GameSetUp.setup.Turn % 4 == 0 && Armee.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
            {
                ActionsManager.manager.RecruitMoreHorsemen(pj, Armee, false);

            }

            // In steppe the army gathers livestock up to its manpower; outside steppe and desert,
            // a soldier unit instead hires coolies up to its manpower.
            if (Armee.provinceSpots.Steppe && Armee.cattle < Armee.manpower && pj.Energie > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, Armee, false, false);
            }

            else if (!Armee.provinceSpots.Steppe && !Armee.provinceSpots.Desert && Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Armee, false);
            }

           
            

            // The default destination is the infiltration target, which the turn checks below may
            // replace.
            ProvinceSpots migrationspot = ai.GetDestinationInfiltration(Armee);

            // Every fifth turn redirects targets in Heilongjiang to the west and in Chahaer or
            // Suiyuan to the north. On other turns, an army outside Mongolie migrates north, and
            // one inside it heads for the capital while Urga's owner is not allied; otherwise the
            // infiltration target stays.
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
            
            else
            {
                if (Armee.provinceSpots.province != Mongolie)
                {
                    migrationspot = ai.GetDestinationMigration(Armee, "Nord");

                }
                else if (!Urga.owner.CheckAlliance(pj.faction))
                {
                    migrationspot = ai.GetSpotTowardCapital(Armee.provinceSpots, Armee);
                
                }
            
            }

            if (migrationspot != null)
            {
                // If the no-move chance is higher than loyalty, the army is pinned and its
                // controller loses 1 energy. A soldier unit with morale 2 or less may also
                // plunder; otherwise the army moves.
                if (Armee.CalculateNoMoveChances()>Armee.loyaute)
                {
                    Armee.Pinned = true;
                    Armee.Controller.Energie--;
                    if (Armee.Soldats && pj.Energie >= 1 && Armee.moral <= 2)
                    {
                       ActionsManager.manager.Plunder(pj, Armee, false);
                        
                    }

                }
                else
                {
                   SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, migrationspot, Armee);
                }
                
            }

            // The second supply step uses three times manpower as its livestock limit: with 500
            // men, it continues while cattle are below 1500.
            if (Armee.provinceSpots.Steppe && Armee.cattle < Armee.manpower*3 && pj.Energie > 0)
            {
                ActionsManager.manager.SeizeLivestock(pj, Armee, false, false);
            }

            else if (!Armee.provinceSpots.Steppe && !Armee.provinceSpots.Desert && Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Armee, false);
            }
        }

    }
    
    
}
