/*
 * Runs one turn of orders for an AI character holding the Beijing area. Armies are sorted largest
 * first and pass through four stages. A reclaim-or-carve step runs every call and an upkeep and
 * recruiting pass on turns divisible by 3. An administrative step runs for the largest army on
 * turns divisible by 4, and a movement pass picks a direction from the army's province and from
 * whether a friendly unit holds Beijing. A character without armies instead hires units of the
 * Bandits faction found in its current province, taking silver from the faction's richest member
 * first if short.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;


public class BeijingVultureGuardian : MonoBehaviour
{
    /// <summary>
    /// Supplies destinations; the spot and Province fields below are only compared with a unit's
    /// location to choose a direction.
    /// </summary>
    public AIManager ai;
    public ProvinceSpots Beijing;
    public ProvinceSpots Tianjin;
    public ProvinceSpots Baoding;
    public ProvinceSpots Kalgan;
    [Space(5)]
    public Province Zhili;
    public Province Chahaer;
    public Province Jehol;
    public Province Fengtian;
    public Province Shandong;
    public Province Henan;
    public Province Shanxi;
    public Province Suiyuan;
    public Province Mongolia;
    public Province Heilongjiang;
    [Space(5)]
    public FactionManager Bandits;
    public void Resolve(PnjManager pj)
    {        
        List<UniteCombattante> Armies = pj.GetListArmies();

        // Sorting by manpower makes Armies[0] the largest army, and it is the only one the
        // administrative step examines.
        Armies = Armies.OrderByDescending(item => item.manpower).ToList();

        foreach (UniteCombattante UC in Armies)
        {
            // Reclaiming applies to soldier armies. Only when its conditions fail does a warlord
            // or bandit character carve its own domain, on a spot its faction owns where pj is not
            // the tax collector.
            if (UC.Soldats && UC.provinceSpots != null &&  !UC.provinceSpots.owner.CheckAlliance(UC.faction) && !UC.provinceSpots.TestIfEnemyUnit(UC) && pj.Energie >= 3 && UC.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, UC, false);

            else if (pj.warlord || pj.bandit)
            {
                if (UC.provinceSpots != null && UC.provinceSpots.owner == pj.faction && UC.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                {
                    ActionsManager.manager.CarveOwnDomain(pj, UC, false);
                }
            }
           
        }

        if (GameSetUp.setup.Turn % 3 == 0)
        {
            foreach (UniteCombattante UC in Armies)
            {

                // Loyalty under 80 triggers upkeep: bandits are turned regular or the army is paid
                // if silver covers calculatePay, and otherwise soldier armies with morale at most
                // 3 loot.
                if (UC.provinceSpots != null && !UC.Paid && UC.loyaute < 80)
                {
                    if (UC.Bandits && pj.Energie >= 1 && pj.Argent >= UC.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, UC, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= UC.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, UC, false);
                        UC.Tresorier = pj;
                    }
                    else if (UC.Soldats && pj.Energie >= 1 && UC.moral <= 3)
                        ActionsManager.manager.Plunder(pj, UC, false);
                }

                // Cavalry armies skip coolie recruitment in this pass.
                if (UC.coolies < UC.manpower && UC.Soldats && !UC.Cavalry && pj.Energie >= 1)
                    ActionsManager.manager.RecruitCoolies(pj, UC, false);

                // The share is floored, so 20% of 1004 silver gives 200. The check is repeated for
                // each army, so pj can draw again if later actions bring its silver back under
                // 100.
                if (UC.manpower < 6000 && pj.Argent < 100)
                {
                    PnjManager richest = pj.faction.GetRichestFactionCharacter();

                    if (richest != null && richest != pj)
                    {
                        float a = richest.Argent * 0.2f;
                        int b = (int)Mathf.Floor(a);
                        pj.Argent += b;
                        richest.Argent -= b;
                    }


                }

                // Cavalry tops up horsemen below 1500 men and other soldier armies levy below
                // 20000 men; both need morale above 3 and loyalty above 50.
                if (UC.Soldats && UC.Cavalry && UC.manpower < 1500 && pj.Energie >= 2 && pj.Argent >= 100 && UC.moral > 3 && UC.loyaute > 50)
                {
                    ActionsManager.manager.RecruitMoreHorsemen(pj, UC, false);
                }
                else if (UC.Soldats && !UC.Cavalry && UC.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && UC.moral > 3 && UC.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, UC, false);
                }

            }
        }

        //Les actions d'administration se font en alternance
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            // Runs only if the largest army is unpaid with morale at most 3.
            if (Armies.Count > 0 && !Armies[0].Paid && Armies[0].moral <= 3)
            {
                UniteCombattante unite = Armies[0];

                if (!unite.Paid && unite.provinceSpots != null)
                {
                    // Looting needs morale strictly below 3 and is skipped in Beijing and Tianjin,
                    // so at morale exactly 3 only the temple step can run.
                    if (unite.moral < 3 && unite.provinceSpots != Beijing && unite.provinceSpots != Tianjin)
                        ActionsManager.manager.Plunder(pj, unite, false);

                    if (!unite.provinceSpots.tornedDownBuddistTemples
                        && pj.Energie >= 2
                        && pj.Influence >= 20
                        && pj.Argent < 500)
                        ActionsManager.manager.TornDownBuddistTemple(pj, unite.provinceSpots, false);
                }

                // When taxes can't be collected, a character with 15 or fewer partisans handpicks
                // trusted men instead.
                if (!unite.Paid && unite.provinceSpots != null && unite.provinceSpots.TaxeCollector == pj && unite.provinceSpots.vitalite > 25 && pj.Energie >= 2
                    && pj.Partisans >= 15)
                    ActionsManager.manager.CollectNextyearsTaxes(pj, unite.provinceSpots, false);
                else
                {
                    if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
                        ActionsManager.manager.HandpickTrustedMen(pj, unite, false);
                }
            }
        }

        if (Armies.Count > 0)
        {
            foreach (UniteCombattante UC in Armies)
            {
                Province pr = UC.province;

                // The offensive destination is the default, and the provinces below replace it. A
                // Zhili army already at Beijing keeps it, and so does a Chahaer army at Kalgan
                // while Beijing has a friendly unit.
                ProvinceSpots destinationSpots = ai.GetDestinationOffensifSoldats(UC);

                if (pr == Zhili && UC.provinceSpots != Beijing && !Beijing.TestIfFriendlyUnit(pj.faction))
                    destinationSpots = ai.GetSpotTowardSecondaryCity(UC.provinceSpots, UC);
                else if (pr == Chahaer && !Beijing.TestIfFriendlyUnit(pj.faction))
                    destinationSpots = ai.GetDestinationMigration(UC, "SudEst");
                else if (pr == Chahaer && UC.provinceSpots != Kalgan)
                    destinationSpots = ai.GetSpotTowardCapital(UC.provinceSpots, UC);
                else if (pr == Jehol)
                    destinationSpots = ai.GetDestinationMigration(UC, "Sud");
                else if (pr == Fengtian)
                    destinationSpots = ai.GetDestinationMigration(UC, "Sud");
                else if (pr == Shanxi)
                    destinationSpots = ai.GetDestinationMigration(UC, "NordEst");
                else if (pr == Henan)
                    destinationSpots = ai.GetDestinationMigration(UC, "Nord");
                else if (pr == Shandong)
                    destinationSpots = ai.GetDestinationMigration(UC, "NordOuest");
                else if (pr == Suiyuan)
                    destinationSpots = ai.GetDestinationMigration(UC, "Est");
                else if (pr == Mongolia)
                    destinationSpots = ai.GetDestinationMigration(UC, "SudEst");
                else if (pr == Heilongjiang)
                    destinationSpots = ai.GetDestinationMigration(UC, "Sud");

                // Pinned units are skipped, so a unit pinned earlier neither moves nor acts here.
                if (destinationSpots != null && UC != null && !UC.Pinned)
                {
                    // A refusal pins the unit and costs its controller one Energie; it may still
                    // loot at morale 2 or less and recruit coolies.
                    if (UC.CalculateNoMoveChances() > UC.loyaute)
                    {
                        UC.Pinned = true;
                        UC.Controller.Energie--;

                        if (UC.Soldats && pj.Energie >= 1 && UC.moral <= 2)
                            ActionsManager.manager.Plunder(pj, UC, false);

                        if (UC.coolies < UC.manpower && UC.Soldats && pj.Energie >= 1)
                            ActionsManager.manager.RecruitCoolies(pj, UC, false);

                        if (UC.coolies < UC.manpower && UC.Soldats && pj.Energie >= 1)
                            ActionsManager.manager.RecruitCoolies(pj, UC, false);

                    }
                    else
                    {
                        // Before moving, coolies are recruited only while pj has at least 3
                        // Energie.
                        if (UC.coolies < UC.manpower && UC.Soldats && pj.Energie >= 3)
                            ActionsManager.manager.RecruitCoolies(pj, UC, false);

                        SpawnUnitsManager.manager.SpawnMovingToken(UC.provinceSpots, destinationSpots, UC);
                    }
                }

               
            }
        }

        if (Armies.Count <= 0)
        {
            // Collects each Bandits-faction unit from either army slot of every district in pj's
            // current province.
            List<UniteCombattante> Guerrillas = new List<UniteCombattante>();

            foreach (ProvinceSpots ps in pj.Localisation.ListeDistricts)
            {
                if (ps.Armee1Token.unit != null && ps.Armee1Token.unit.faction == Bandits) Guerrillas.Add(ps.Armee1Token.unit);
                if (ps.Armee2Token.unit != null && ps.Armee2Token.unit.faction == Bandits) Guerrillas.Add(ps.Armee2Token.unit);
            }

            // A character under 100 silver first takes a floored 20% of the richest member's
            // silver before any hiring.
            if (Guerrillas.Count > 0 && pj.Argent < 100)
            {
                PnjManager richest = pj.faction.GetRichestFactionCharacter();

                if (richest != null && richest != pj)
                {
                    float a = richest.Argent * 0.2f;
                    int b = (int)Mathf.Floor(a);
                    pj.Argent += b;
                    richest.Argent -= b;
                }
            }

            if (Guerrillas.Count > 0)
            {
                foreach (UniteCombattante UC in Guerrillas)
                {
                    // Each hire needs 2 Energie and silver of at least half the unit's
                    // calculatePay.
                    if (pj.Energie >= 2 &&
                        pj.Argent >= UC.calculatePay() * 0.5f
                        )
                    {
                        ActionsManager.manager.RecruitBandits(pj, UC, false);
                    }

                }

            }
        }
    }
}
