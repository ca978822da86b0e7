/*
 * Plans one turn for a computer character's armies: paying, taxing and reinforcing each one, and
 * moving it along routes set by province when its district runs short of supplies. Resolve first
 * orders the armies. Earlier armies are checked first against the character's shared Energie,
 * Argent, Influence and Partisans, and later checks read those values after any earlier actions.
 * After the loop the character may take a tenth of the richest faction member's money. A character
 * with no armies tries to hire bandit units in the districts of its current province.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Guominjun1926OffensiveAI : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Provinces that each select a fixed movement rule for an army standing in them.
    /// </summary>
    public Province Suiyuang, Gansu, Chahaer, Shaanxi, Shanxi, Hubei, Henan;
    /// <summary>
    /// Faction whose units count as hirable bandits when the character has no armies.
    /// </summary>
    public FactionManager Bandits;
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ls = pj.GetListArmies();


        // Even turns put loyal, well-armed armies first. Odd turns draw a key from 1 to 10 for
        // each army, a shuffle in which tied keys keep their list order.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            ls = ls.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            ls = ls.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }

        foreach (UniteCombattante compagnie in ls)
        {
            // An unpaid army with loyalty under 50 or morale of 3 or less is paid when Energie is
            // at least 1 and Argent covers calculatePay; a bandit army is turned into regulars
            // instead.
            if (compagnie.provinceSpots != null && !compagnie.Paid)
            {
                if (compagnie.loyaute < 50 || compagnie.moral <= 3)
                {
                    if (compagnie.Bandits && pj.Energie >= 1 && pj.Argent >= compagnie.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, compagnie, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= compagnie.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, compagnie, false);
                    }
                }
            }
            // Paid is checked again because the step above may have paid the army. Unpaid armies
            // with morale below 3 plunder, and temples are torn down only while Argent is under
            // 500.
            if (!compagnie.Paid && compagnie.provinceSpots != null)
            {
                if (compagnie.moral < 3)
                {
                    ActionsManager.manager.Plunder(pj, compagnie, false);
                }
                if (!compagnie.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, compagnie.provinceSpots, false);
                }
            }
            // The else branch also runs when the army has no district, so with 15 or fewer
            // Partisans trusted men can be picked for any army.
            if (!compagnie.Paid && compagnie.provinceSpots != null && compagnie.provinceSpots.TaxeCollector == pj && compagnie.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
            {
                ActionsManager.manager.CollectNextyearsTaxes(pj, compagnie.provinceSpots, false);
            }
            else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
            {
                ActionsManager.manager.HandpickTrustedMen(pj, compagnie, false);
            }
            // Reclaiming needs a non-desert district held by a faction not allied to the army,
            // with no enemy unit in it. Failing that, a warlord or bandit character may carve a
            // domain where its faction owns the district but someone else collects the taxes.
            if (compagnie.provinceSpots != null && !compagnie.provinceSpots.Desert && !compagnie.provinceSpots.owner.CheckAlliance(compagnie.faction) && !compagnie.provinceSpots.TestIfEnemyUnit(compagnie) && pj.Energie >= 3 && compagnie.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, compagnie, false);
            }
            else
            {
                if (pj.warlord || pj.bandit)
                {
                    if (compagnie.provinceSpots != null && compagnie.provinceSpots.owner == pj.faction && compagnie.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                    {
                        ActionsManager.manager.CarveOwnDomain(pj, compagnie, false);
                    }
                }
            }
            // First raise, for armies under 12000 men. The raise at the end of the loop uses
            // 20000, so an army under 12000 can be raised twice in one turn if Energie and Argent
            // allow.
            if (compagnie.Soldats && compagnie.manpower < 12000 && pj.Energie >= 2 && pj.Argent >= 100 && compagnie.moral > 3 && compagnie.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, compagnie, false);
            }
            if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
            }
            // Armies move only when their district's vitalite is 25 or less and they are neither
            // paid nor pinned. The best-supplied spot is the default, replaced by the province
            // rules below.
            if (compagnie.provinceSpots != null && compagnie.provinceSpots.vitalite <= 25 && !compagnie.Paid && !compagnie.Pinned)
            {
                ProvinceSpots destination = ai.GetDestinationBestSupplied(compagnie);
                if (compagnie.provinceSpots.province == Suiyuang)
                {
                    destination = ai.GetDestinationMigration(compagnie, "SudOuest");
                }
                else if (compagnie.provinceSpots.province == Gansu && !Gansu.capitale.owner.CheckAlliance(pj.faction))
                {
                    destination = ai.GetSpotTowardCapital(compagnie.provinceSpots, compagnie);
                }
                else if (compagnie.provinceSpots.province == Gansu)
                {
                    destination = ai.GetDestinationMigration(compagnie, "SudEst");
                }
                else if (compagnie.provinceSpots.province == Shaanxi && !Shaanxi.capitale.owner.CheckAlliance(pj.faction))
                {
                    // In Shaanxi the character also travels there if it is elsewhere and has more
                    // than 1 Energie, whether or not the capital is allied.
                    if (pj.Localisation != Shaanxi && pj.Energie > 1)
                    {
                        ActionsManager.manager.Voyager(pj, Shaanxi, false);
                    }
                    destination = ai.GetSpotTowardCapital(compagnie.provinceSpots, compagnie);
                }
                else if (compagnie.provinceSpots.province == Shaanxi)
                {
                    if (pj.Localisation != Shaanxi && pj.Energie > 1)
                    {
                        ActionsManager.manager.Voyager(pj, Shaanxi, false);
                    }
                    destination = ai.GetDestinationMigration(compagnie, "SudEst");
                }
                else if (compagnie.provinceSpots.province == Hubei)
                {
                    destination = ai.GetDestinationMigration(compagnie, "NordEst");
                }
                else if (compagnie.provinceSpots.province == Shanxi)
                {
                    destination = ai.GetDestinationMigration(compagnie, "Est");
                }
                else if (compagnie.provinceSpots.province == Chahaer)
                {
                    // From Chahaer the army heads southwest while Henan's capital is held by a
                    // non-ally, and east otherwise.
                    if (!Henan.capitale.owner.CheckAlliance(pj.faction))
                    {
                        destination = ai.GetDestinationMigration(compagnie, "SudOuest");
                    }
                    else
                    {
                        destination = ai.GetDestinationMigration(compagnie, "Est");
                    }
                }
                else if (compagnie.provinceSpots.province == Henan)
                {
                    // Range(1, 11) gives 1 to 10: 1 to 3 (30%) picks an offensive target, 4 to 6
                    // (30%) heads toward the capital, 7 to 10 (40%) migrates north.
                    int random = UnityEngine.Random.Range(1, 11);
                    if (random <= 3)
                    {
                        destination = ai.GetDestinationOffensifSoldats(compagnie);
                    }
                    else if (random <= 6)
                    {
                        destination = ai.GetSpotTowardCapital(compagnie.provinceSpots, compagnie);
                    }
                    else
                    {
                        destination = ai.GetDestinationMigration(compagnie, "Nord");
                    }
                }
                // Falls back to an offensive target when the province rule found nothing or
                // pointed at the army's own district.
                if (destination == null || destination == compagnie.provinceSpots)
                {
                    destination = ai.GetDestinationOffensifSoldats(compagnie);
                }
                if (destination != null && compagnie != null)
                {
                    // When the no-move roll exceeds loyalty the army stays for the turn: it is
                    // pinned, its controller loses 1 Energie, and it may plunder and make up to
                    // two coolie recruitments.
                    if (compagnie.CalculateNoMoveChances() > compagnie.loyaute)
                    {
                        compagnie.Pinned = true;
                        compagnie.Controller.Energie -= 1;
                        if (compagnie.Soldats && pj.Energie >= 1 && compagnie.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, compagnie, false);
                        }
                        if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                        }
                        if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                        }
                    }
                    else
                    {
                        // A moving army recruits coolies only with at least 3 Energie, before its
                        // moving token is spawned.
                        if (compagnie.coolies < compagnie.manpower && compagnie.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, compagnie, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(compagnie.provinceSpots, destination, compagnie);
                    }
                }
            }
            if (compagnie.Soldats && compagnie.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && compagnie.moral > 3 && compagnie.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, compagnie, false);
            }
            // Armies below quality 2 are trained on every turn, even or odd.
            if (compagnie.qualite < 2 && pj.Energie >= 2)
            {
                ActionsManager.manager.TrainTroops(pj, compagnie, false);
            }
        }

        // True when any army is still unpaid after the loop.
        bool armedMen = false;
        foreach (UniteCombattante compagnie in ls)
        {
            if (!compagnie.Paid)
            {
                armedMen = true;
                break;
            }
        }
        // Example: with Argent at 80 and the richest other member holding 1234, Floor(123.4) moves
        // 123 to this character. Nothing moves if this character is itself the richest or no
        // member is found.
        if (pj.Argent < 100)
        {
            if (armedMen || pj.GetNumberOfSoldiers() < 20000)
            {
                PnjManager presidentFaction = pj.faction.GetRichestFactionCharacter();
                if (presidentFaction != null && presidentFaction != pj)
                {
                    int money = (int)Mathf.Floor((presidentFaction.Argent) * 0.1f);
                    pj.Argent += money;
                    presidentFaction.Argent -= money;
                }
            }
        }
        // With no armies of its own, the character checks both army slots of every district in its
        // current province for bandit units.
        if (ls.Count <= 0)
        {
            List<UniteCombattante> banditsArround = new List<UniteCombattante>();
            foreach (ProvinceSpots prospot in pj.Localisation.ListeDistricts)
            {
                if (prospot.Armee1Token.unit != null && prospot.Armee1Token.unit.faction == Bandits)
                {
                    banditsArround.Add(prospot.Armee1Token.unit);
                }
                if (prospot.Armee2Token.unit != null && prospot.Armee2Token.unit.faction == Bandits)
                {
                    banditsArround.Add(prospot.Armee2Token.unit);
                }
            }
            if (banditsArround.Count > 0)
            {
                foreach (UniteCombattante unite in banditsArround)
                {
                    // Each hire needs 2 Energie and half the unit's pay. The check is made again
                    // for each unit, so hiring stops once resources run short.
                    if (pj.Energie >= 2 && pj.Argent >= unite.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, unite, false, false);
                    }
                }
            }
        }
    }
}
