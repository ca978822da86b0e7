/*
 * Runs one turn for a local warlord character. It picks one main army, measures how much of the
 * current province the faction controls, and sets four flags that choose among administration,
 * military upkeep, bribery and offensive movement. The flags are set once from army size, morale,
 * turn number and a random roll against the controlled share. The strands then run in a fixed
 * order, each spending Energie, Argent or Influence through ActionsManager, so earlier strands can
 * leave nothing for later ones. District reclamation runs both at the start and at the end, and
 * starving armies are moved only within the military strand.
 */
using System.Collections.Generic;
using UnityEngine;


public class LocalBanditWarlord : MonoBehaviour
{
    public AIManager ai;


    void Start()
    {

    }


    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeUnites = pj.GetListArmies();
        // Armee is the only army the decision logic works on; other units take part only in
        // reclamation and in starvation moves.
        UniteCombattante Armee = ai.PickArmyInList(ListeUnites);
        // Chance starts from the character's location and is replaced by the army's own province
        // when the army is on a spot; it is then compared with a 0 to 1 roll as a probability.
        float Chance = ai.PartProvinceControllee(pj.Localisation, pj.faction);

        if (Armee != null && Armee.provinceSpots != null)
        {
            Chance = ai.PartProvinceControllee(Armee.provinceSpots.province, pj.faction);
        }

        // Administrative actions target a single district drawn from the safe provinces; District
        // stays null when there are none.
        List<ProvinceSpots> ListeDistricts = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
        ProvinceSpots District = null;

        if (ListeDistricts.Count > 0)
        {
            District = ai.PickDistrictInList(ListeDistricts);
        }

        bool GoAdm = false;
        bool GoMil = false;
        bool GoPre = false;
        bool GoPay = false;

        foreach (UniteCombattante unite in ListeUnites)
        {
            if (unite.provinceSpots != null && !unite.provinceSpots.owner.CheckAlliance(unite.faction) &&
                !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3 && unite.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unite, false);
            }
        }


        // Armies under 1000 men levy troops before any decision is made, at a cost of 2 Energie
        // and 100 Argent.
        if (Armee != null && Armee.manpower < 1000 && Armee.Soldats && pj.Energie >= 2 && pj.Argent >= 100)
        {
            ActionsManager.manager.LeverTroupes(pj, Armee, false);
        }

        // A large, confident army (15000 men, morale 4) always goes on the offensive, and a
        // 4000-man army with morale 2 does so one turn in five. Otherwise the roll decides. With
        // Chance 0.7 and dice 0.4, the admin, military and, with money, pay strands are set. With
        // Chance 0.3 and dice 0.2, pay and offensive are set. A failed roll sets military and
        // offensive, and because the offensive block requires !GoMil, only military runs.
        float dice = Random.Range(0f, 1f);

        if (Armee != null && Armee.manpower >= 15000 && Armee.moral >= 4)
        {
            GoPre = true;
        }
        else if (Armee != null && Armee.manpower >= 4000 && Armee.moral >= 2 && GameSetUp.setup.Turn % 5 == 0)
        {
            GoPre = true;
        }
        else if (dice <= Chance && Chance > 0.5f)
        {
            if (District != null)
            {
                GoAdm = true;
            }
            if (Armee != null)
            {
                GoMil = true;
            }
            if (pj.Argent >= 200)
            {
                GoPay = true;

            }
        }
        else if (dice <= Chance && Chance <= 0.5f)
        {
            if (pj.Argent >= 200)
            {
                GoPay = true;
            }
            if (Armee != null)
            {
                GoPre = true;
            }
        }
        else if (Armee != null)
        {
            GoMil = true;
            GoPre = true;
        }


        // Only the first matching improvement in the chain is attempted: roads when there are
        // none, then a chamber of commerce, then press-ganged menders while road progress is
        // between 1 and 100 (exclusive), then weights and measures once the chamber reaches 100.
        // The Zhuang self-government check stands apart and can run as well.
        if (GoAdm && District != null)
        {
            if (pj.Energie >= 2 && District.ethnie == "zhuang" && pj.faction.nom == "OldGuangxiClique" && !District.selfgovernment)
            {
                ActionsManager.manager.ZhuangSelfGovernment(pj, District, false);
            }

            if (District.progression_Routes <= 0 && pj.Energie >= 2 && pj.Argent >= 25)
            {
                ActionsManager.manager.RoadBuilding(pj, District, false);
            }

            else if (District.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 &&
              pj.Influence >= 50)
            {
                ActionsManager.manager.DistrictChamberCommerce(pj, District, false);
            }

            else if (District.progression_Routes > 1 && District.progression_Routes < 100 &&
              pj.Energie >= 2 && pj.Partisans >= 15)
            {
                ActionsManager.manager.PressGangRoadMenders(pj, District, false);
            }

            else if (District.progression_PoidsEtMesures <= 0 && District.progression_ChambresCommercesDistrict >= 100 &&
              pj.Energie >= 1 && pj.Argent >= 5 && pj.Influence >= 10)
            {
                ActionsManager.manager.UniformisationMesures(pj, District, false);
            }

        }

        if (GoMil)
        {
            // Recruiting coolies (up to twice) comes before levying, and levying applies only up
            // to 5000 men. After that, at most one of these runs: pay (morale 3 or less), plunder
            // (morale 2 or less, outside the home province, vitality above 30) or taking the
            // salute (loyalty 20 or less).
            if (Armee != null && Armee.manpower > 0)
            {
                if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Armee, false);
                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, Armee, false);
                    }
                }

                else if (Armee.Soldats && Armee.manpower <= 5000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, Armee, false);

                }

                if (Armee.Soldats && pj.Energie >= 1 && pj.Argent >= Armee.calculatePay() && Armee.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, Armee, false);
                }

                else if (Armee.moral <= 2 && pj.Energie >= 1 && Armee.provinceSpots != null && Armee.provinceSpots.province != pj.faction.HomeProvince &&
                  Armee.provinceSpots.vitalite > 30)
                {
                    ActionsManager.manager.Plunder(pj, Armee, false);
                }

                else if (Armee.loyaute <= 20 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TaketheSalute(pj, Armee, false);
                }
            }

            // Applies to every unit in the list, not just Armee, after the main army's actions.
            MoveStarvingArmies(ListeUnites);
        }

        if (GoPay)
        {
            // hq is the least loyal enemy unit in the character's province. Switching its side is
            // tried first when Influence and Argent allow; otherwise a 25-Argent bribe is tried.
            UniteCombattante hq = ai.GetLowestLoyaltyEnemyUnitInProvince(pj.Localisation, pj.faction);

            if (hq != null && pj.Energie >= 1 && pj.Influence >= 25 && pj.Argent >= hq.calculatePay())
            {
                ActionsManager.manager.SwitchArmySide(pj, hq, false);
            }
            else if (hq != null && pj.Energie >= 1 && pj.Argent >= 25)
            {
                ActionsManager.manager.BribeWithMoney(pj, hq, false);
            }

            ProvinceSpots DistrictCtrlee = ai.PickRandomControlledDistrictInProvince(pj.Localisation, pj.faction);

            if (DistrictCtrlee != null)
            {
                // Temple demolition is limited to characters holding under 1000 Argent; rifle
                // smuggling needs a smuggling hub and faction arms of 1000 or less.
                if (!DistrictCtrlee.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 1000)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, DistrictCtrlee, false);
                }

                if (DistrictCtrlee.SmugglingHub && pj.Energie >= 1 && pj.Argent >= 100 && pj.faction.Armes <= 1000)
                {
                    ActionsManager.manager.Smugglingrifles(pj, DistrictCtrlee, false);
                }
            }

            // A second bribe can follow in the same turn while the target is below 40 loyalty and
            // belongs to another faction.
            if (hq != null && hq.loyaute < 40 && hq.faction != pj.faction && pj.Energie >= 1 && pj.Argent >= 25)
            {
                ActionsManager.manager.BribeWithMoney(pj, hq, false);
            }
        }

        // GoPre is only ever set together with a non-null Armee, so Armee can be used here without
        // a null check.
        if (GoPre && !GoMil)
        {
            if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Armee, false);
            }

            // Fallback chain: the offensive target, then a counter-enemy target. If that spot
            // holds more than twice the army's men, or morale is 1 or less, the target becomes
            // infiltration and then a random spot. For example, 3000 men facing 7000 enemies (more
            // than 6000) forces the switch.
            ProvinceSpots Destination = ai.GetDestinationOffensifSoldats(Armee);

            if (Destination == null)
            {
                Destination = ai.GetDestinationContrerEnemy(Armee);
            }

            if (Destination != null)
            {
                if (Destination.NumberOfEnemyMenOnSPot(pj.faction) > Armee.manpower * 2 || Armee.moral <= 1)
                {
                    Destination = ai.GetDestinationInfiltration(Armee);

                    if (Destination == null)
                    {
                        Destination = ai.GetRandomDestination(Armee);
                    }
                }
            }

            if (Destination != null)
            {
                // A pinned army spends the turn levying when its spot can feed the current troops,
                // or else training when quality is below 2.
                if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                {
                    Armee.Pinned = true;
                    Armee.Controller.Energie--;
                    if (Armee.Soldats && Armee.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, Armee, false);
                    }
                    else if (Armee.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, Armee, false);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, Destination, Armee);
                }
            }
            else
            {
                // With no destination, the army gets two coolie recruits and two training rounds,
                // each rechecked so they stop once the conditions or Energie run out.
                if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Armee, false);
                }
                if (Armee.coolies < Armee.manpower && Armee.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Armee, false);
                }

                if (pj.Energie >= 2 && Armee.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, Armee, false);
                }
                if (pj.Energie >= 2 && Armee.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, Armee, false);
                }
            }
        }

        // Repeats the opening reclamation under the same conditions, using whatever Energie is
        // left.
        foreach (UniteCombattante unite in ListeUnites)
        {
            if (unite.manpower > 0 && unite.provinceSpots != null && !unite.provinceSpots.owner.CheckAlliance(unite.faction) &&
                !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unite, false);
            }
        }
    }


    /// <summary>
    /// Moves each unit whose spot cannot supply it to the best-supplied neighbouring spot. Units
    /// already pinned, and units whose controller has no Energie, are skipped. A lost no-move roll
    /// pins the unit and costs its controller one Energie instead.
    /// </summary>
    void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {

        foreach (UniteCombattante unite in listeUnites)
        {
            if (unite.manpower > 0 && unite.provinceSpots != null && !unite.Pinned && !unite.provinceSpots.SpotCanSupplyCurrentTroops() && unite.Controller.Energie > 0)
            {
                if (unite.CalculateNoMoveChances() > unite.loyaute)
                {
                    unite.Pinned = true;
                    unite.Controller.Energie--;
                }
                else
                {
                    ProvinceSpots destination = ai.GetBestSuppliedSpotVoisin(unite.provinceSpots);

                    if (destination != null)
                    {
                        // The token is spawned only when the destination has a free army slot,
                        // meaning either of its two tokens is empty.
                        if (destination.Armee1Token.unit == null || destination.Armee2Token.unit == null)
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(unite.provinceSpots, destination, unite);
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
