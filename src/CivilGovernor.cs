/*
 * Runs one turn for a civil governor in the province where the character currently is. One scan of
 * that province's districts gathers four lists: owned districts, owned districts on strike with no
 * enemy unit, owned districts with communist agitation, and Bandits units in any district. The
 * governor then pays at most one unit and cracks down on one strike and one agitated district. It
 * pays bandits to move away and applies development and schooling steps to one random owned
 * district. Each action is gated on energy, influence, money or partisans, checked again right
 * before it.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class CivilGovernor : MonoBehaviour
{
    public FactionManager Communists, Bandits, Rebels;

    public void Resolve(PnjManager pj)
    {
        List<ProvinceSpots> provinceiunitsfreedistricts = new List<ProvinceSpots>();
        List<ProvinceSpots> provinceiunitstokeepstrikes = new List<ProvinceSpots>();
        List<ProvinceSpots> provinceiunitsredaheckeepCommunistsAgites = new List<ProvinceSpots>();
        List<UniteCombattante> ListebanditsToChase = new List<UniteCombattante>();

        // The character's current province decides where the governor acts.
        Province prov = pj.Localisation;

        foreach (ProvinceSpots district in prov.ListeDistricts)
        {
            if (district.owner == pj.faction)
            {
                provinceiunitsfreedistricts.Add(district);

                if (district.Strike && !district.TestIfEnemyUnit(pj.faction))
                {
                    provinceiunitstokeepstrikes.Add(district);
                }

                if (district.CheckIfCommunistAgitation())
                {
                    provinceiunitsredaheckeepCommunistsAgites.Add(district);
                }

            }

            // Only the first army slot is checked for bandits, in every district whether owned or
            // not.
            if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
            {
                ListebanditsToChase.Add(district.Armee1Token.unit);
            }
        }

        List<UniteCombattante> ListeArmeeAll = ListManager.manager.GetListActiveArmees();
        // Largest units come first and the loop stops after one payment, so the biggest eligible
        // unit is paid. Eligible means in the province, same faction, placed on a district,
        // unpaid, loyalty under 60 and affordable.
        ListeArmeeAll = ListeArmeeAll.OrderByDescending(item => item.manpower).ToList();

        foreach (UniteCombattante armypicked in ListeArmeeAll)
        {
            if (armypicked.province == prov && armypicked.faction == pj.faction && armypicked.provinceSpots != null && armypicked.Paid == false && armypicked.loyaute < 60 && pj.Energie >= 1 && pj.Argent >= armypicked.calculatePay())
            {
                ActionsManager.manager.PayTroops(pj, armypicked);
                // After paying, the governor is recorded as the unit's Tresorier.
                armypicked.Tresorier = pj;
                break;
            }
        }

        if (provinceiunitstokeepstrikes.Count > 0)
        {
            // The strike with the highest Base_revenusTaxesCommerce is targeted; at most one
            // strike crackdown happens per turn.
            provinceiunitstokeepstrikes = provinceiunitstokeepstrikes.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
            if (pj.Energie >= 2 && pj.Influence >= 20)
            {
                ActionsManager.manager.CrackDownDistrictStrike(pj, provinceiunitstokeepstrikes[0]);
            }
        }
        if (provinceiunitsredaheckeepCommunistsAgites.Count > 0)
        {
            // The district with the strongest peasant relations toward Communists is targeted
            // first.
            provinceiunitsredaheckeepCommunistsAgites = provinceiunitsredaheckeepCommunistsAgites.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
            if (pj.Energie >= 2 && pj.Partisans >= 20)
            {
                ActionsManager.manager.CrackDownRadicalActivists(pj, provinceiunitsredaheckeepCommunistsAgites[0]);
            }
        }

        //buy off bandit leader

        if (ListebanditsToChase.Count > 0)
        {
            foreach (UniteCombattante unit in ListebanditsToChase)
            {
                if (pj.Energie > 0 && pj.Argent >= 10)
                {
                    // Directions are tried north, east, west, then south. The first neighbor that
                    // fits gets the bandits: it must exist, not be held by Bandits or Rebels, have
                    // an owner not allied to the governor, and lie in a playable province. Each
                    // bandit unit is therefore pushed at most once, and each push needs at least 1
                    // energy and 10 money.
                    if (unit.provinceSpots.Nord != null && unit.provinceSpots.Nord.owner != Bandits && unit.provinceSpots.Nord.owner != Rebels &&
                        !unit.provinceSpots.Nord.owner.CheckAlliance(pj.faction) && unit.provinceSpots.Nord.province.playable)
                    {
                        ActionsManager.manager.PayBanditsToMoveNorth(pj, unit);
                    }
                    else if (unit.provinceSpots.Est != null && unit.provinceSpots.Est.owner != Bandits && unit.provinceSpots.Est.owner != Rebels &&
                        !unit.provinceSpots.Est.owner.CheckAlliance(pj.faction) && unit.provinceSpots.Est.province.playable)
                    {
                        ActionsManager.manager.PayBanditsToMoveEst(pj, unit);
                    }
                    else if (unit.provinceSpots.Ouest != null && unit.provinceSpots.Ouest.owner != Bandits && unit.provinceSpots.Ouest.owner != Rebels &&
                        !unit.provinceSpots.Ouest.owner.CheckAlliance(pj.faction) && unit.provinceSpots.Ouest.province.playable)
                    {
                        ActionsManager.manager.PayBanditsToMoveWest(pj, unit);
                    }
                    else if (unit.provinceSpots.Sud != null && unit.provinceSpots.Sud.owner != Bandits && unit.provinceSpots.Sud.owner != Rebels &&
                        !unit.provinceSpots.Sud.owner.CheckAlliance(pj.faction) && unit.provinceSpots.Sud.province.playable)
                    {
                        ActionsManager.manager.PayBanditsToMoveSouth(pj, unit);
                    }
                }
            }
        }

        if (provinceiunitsfreedistricts.Count > 0)
        {
            // Shuffled by random keys, so provkept is a random owned district.
            provinceiunitsfreedistricts = provinceiunitsfreedistricts.OrderBy(item => Random.Range(0,100)).ToList();

            ProvinceSpots provkept = provinceiunitsfreedistricts[0];
            // Peasant training sits outside the ladder below, so it can run in the same turn as a
            // development step.
            if (provkept.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15)
            {
                ActionsManager.manager.FormationPaysans(pj, provkept);
            }

            // Else-if ladder: only the first step whose prerequisites and costs are met is tried.
            if(provkept.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
            {
                ActionsManager.manager.DistrictChamberCommerce(pj, provkept);
            }
            else if (!provkept.Roads && provkept.progression_Routes == 0 && pj.Energie >= 2)
            {
                ActionsManager.manager.RoadBuilding(pj, provkept);
            }
            else if (provkept.progression_SystemBancaireProvincial <= 0 && provkept.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
            {
                ActionsManager.manager.DistrictBankSystem(pj, provkept);
            }
            else if (provkept.progression_PoidsEtMesures <= 0 && provkept.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
            {
                ActionsManager.manager.UniformisationMesures(pj, provkept);
            }
            else if (provkept.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
            {
                ActionsManager.manager.FormerMintuan(pj, provkept);
            }
            else if (provkept.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
            {
                ActionsManager.manager.ReformePolice(pj, provkept);
            }
            else if (provkept.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500)
            {
                ActionsManager.manager.IncreasePoliceForces(pj, provkept);
            }            

            // Each schooling action ends the turn at once, so at most one of the two runs. Girls'
            // vocational schools need primary schooling complete at 100 or more.
            if(provkept.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10)
            {
                ActionsManager.manager.PrimarySchooling(pj, provkept);
                return;
            }

            if(provkept.progression_PrimarySchooling >= 100 && provkept.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5)
            {
                ActionsManager.manager.GirlsVocationalSchools(pj, provkept);
                return;
            }
        }
    }
}
