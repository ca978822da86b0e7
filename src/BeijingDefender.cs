/*
 * Runs one turn of orders for an AI character defending the area around Beijing. Each army from
 * pj.GetListArmies is visited in an order that depends on the turn. Each army is given looting,
 * tax, merge, pay, levy and supply actions through ActionsManager.manager, and then a destination
 * chosen from its province and from whether pj's faction is allied with Guominjun. Most actions
 * check pj's Energie, Influence, Argent or Partisans, read again at each check, so armies earlier
 * in the order can use up what later ones need. A character with no armies heads to Shandong to
 * hire bandit units, and a poor character without soldiers takes a share of silver and influence
 * from the faction's richest member.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BeijingDefender : MonoBehaviour
{
    /// <summary>
    /// Supplies destination choices for moves; the Province and spot fields below are only compared
    /// with a unit's location to pick a direction.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Units of this faction found in Shandong's districts are the ones offered for hire when pj
    /// has no armies.
    /// </summary>
    public FactionManager Bandits;
    public FactionManager Guominjun;
    public ProvinceSpots Beijing;
    public Province Zhili;
    public Province Fengtian;
    public Province Jehol;
    public Province Chahaer;
    public Province Shanxi;
    public Province Henan;
    public Province Shandong;
    public Province Anhui;
    public Province Jiangsu;
    public void Resolve(PnjManager pj)
    {        
        List<UniteCombattante> Armies = pj.GetListArmies();

        // Even turns put first the armies with the highest loyaute plus artillerie. Odd turns sort
        // by a random key from 1 to 10, drawn once per army, so tied armies keep their list order.
        if (GameSetUp.setup.Turn % 2 == 0)
            Armies = Armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        else
            Armies = Armies.OrderByDescending(item => Random.Range(1, 11)).ToList();

        foreach (UniteCombattante UC in Armies)
        {

            // Unpaid armies outside Zhili and Fengtian may loot when morale is below 3. They tear
            // down temples only while silver is under 500, so armies in those two provinces do
            // neither here.
            if (!UC.Paid && UC.provinceSpots != null && UC.provinceSpots.province != Zhili && UC.provinceSpots.province != Fengtian)
            {
                if (UC.moral < 3)
                    ActionsManager.manager.Plunder(pj, UC, false);

                if (!UC.provinceSpots.tornedDownBuddistTemples
                    && pj.Energie >= 2
                    && pj.Influence >= 20
                    && pj.Argent < 500)
                    ActionsManager.manager.TornDownBuddistTemple(pj, UC.provinceSpots, false);
            }

            // Next year's taxes are taken only where pj is the spot's tax collector and vitalite
            // exceeds 25.
            if (!UC.Paid && UC.provinceSpots != null && UC.provinceSpots.TaxeCollector == pj && UC.provinceSpots.vitalite > 25 && pj.Energie >= 2 &&
                pj.Partisans >= 15)
                ActionsManager.manager.CollectNextyearsTaxes(pj, UC.provinceSpots, false);

            // The null check on provinceSpots comes before the Desert check, so an army without a
            // spot skips this step.
            if (UC.provinceSpots != null && !UC.provinceSpots.Desert && !UC.provinceSpots.owner.CheckAlliance(UC.faction) && !UC.provinceSpots.TestIfEnemyUnit(UC) && pj.Energie >= 3 && UC.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, UC, false);

            if (UC.nomUsage == "CitizenSoldiers" &&
                UC.provinceSpots != null &&
                UC.provinceSpots.Armee1Token.unit != null && UC.provinceSpots.Armee2Token.unit != null
                && UC.provinceSpots.Armee1Token.unit.Controller == UC.provinceSpots.Armee2Token.unit.Controller
                && UC.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers"
                && UC.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers"
                && pj.Energie >= 2 && pj.Influence >= 10)
            {
                ActionsManager.manager.MergeUnits(pj, UC, false, true);
                // The break ends the whole army loop, so armies after this one get no orders or
                // moves in this call; the no-army and silver-sharing steps below still run.
                break;
            }
           

             // Unpaid armies below 60 loyalty are handled only if pj can cover calculatePay:
             // bandit units are turned regular, and other units are paid and get pj recorded as
             // their Tresorier.
             if (UC.provinceSpots != null && !UC.Paid && UC.loyaute < 60)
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

            }

            // Levies run only for soldier armies under 9000 men with morale above 3 and loyalty
            // above 50.
            if (UC.Soldats && UC.manpower < 9000 && pj.Energie >= 2 && pj.Argent >= 100 && UC.moral > 3 && UC.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, UC, false);
            }

            if (UC.coolies < UC.manpower && UC.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, UC, false);
            }

            // The faction's whole weapon stock goes to the first army in this order whose manpower
            // exceeds its guns, so later armies find zero.
            if (UC.manpower > UC.guns)
            {
                UC.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }

            // Machine guns and artillery are pooled the same way, but only into armies over 4000
            // men with loyalty above 50 and morale above 2.
            if (UC.manpower > 4000 && UC.loyaute > 50 && UC.moral > 2)
            {
                UC.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;
                UC.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }

            ProvinceSpots destinationSpots = null;

            // When allied with Guominjun the default direction is southeast, replaced by province:
            // Zhili goes south, Jiangsu and Anhui northwest, Henan northeast and Shanxi east.
            if (pj.faction.CheckAlliance(Guominjun))
            {
                destinationSpots = ai.GetDestinationMigration(UC, "SudEst");

                if (UC.provinceSpots.province == Zhili)
                    destinationSpots = ai.GetDestinationMigration(UC, "Sud");
                else if (UC.provinceSpots.province == Jiangsu)
                    destinationSpots = ai.GetDestinationMigration(UC, "NordOuest");
                else if (UC.provinceSpots.province == Anhui)
                    destinationSpots = ai.GetDestinationMigration(UC, "NordOuest");
                else if (UC.provinceSpots.province == Henan)
                    destinationSpots = ai.GetDestinationMigration(UC, "NordEst");
                else if (UC.provinceSpots.province == Shanxi)
                    destinationSpots = ai.GetDestinationMigration(UC, "Est");
            }
            else
            {
                // Random.Range with ints excludes 11, giving 1 to 10. A roll of 1-5 (50%) sets
                // pj.IA to LocalBanditWarlord, 6-8 (30%) to ImprovedWarlord and 9-10 (20%) to
                // AreaDefenderStayInProvince. This can happen once for each army standing in
                // Zhili.
                if (UC.provinceSpots.province == Zhili && Beijing.owner == pj.faction)
                {
                    int random = Random.Range(1, 11);

                    if (random <= 5)
                        pj.IA = "LocalBanditWarlord";
                    else if (random <= 8)
                        pj.IA = "ImprovedWarlord";
                    else pj.IA = "AreaDefenderStayInProvince";
                }

                if (UC.provinceSpots.province == Zhili)
                {
                    // An army at Beijing itself seeks an offensive target. Elsewhere in Zhili it
                    // heads toward a secondary city, falling back to an offensive target if none
                    // is found.
                    if (UC.provinceSpots == Beijing)
                        destinationSpots = ai.GetDestinationOffensifSoldats(UC);
                    else destinationSpots = ai.GetSpotTowardSecondaryCity(UC.provinceSpots, UC);

                    if (destinationSpots == null)
                        destinationSpots = ai.GetDestinationOffensifSoldats(UC);
                }
                else if (UC.provinceSpots.province == Shandong || UC.provinceSpots.province == Jiangsu)
                    destinationSpots = ai.GetDestinationMigration(UC, "NordOuest");
                else if (UC.provinceSpots.province == Anhui || UC.provinceSpots.province == Shanxi)
                    destinationSpots = ai.GetDestinationMigration(UC, "Est");
                else if (UC.provinceSpots.province == Fengtian || UC.provinceSpots.province == Jehol)
                    destinationSpots = ai.GetDestinationMigration(UC, "Sud");
                else if (UC.provinceSpots.province == Henan)
                    destinationSpots = ai.GetDestinationMigration(UC, "Nord");
                else
                {
                    // Provinces not listed above, Chahaer among them, use the offensive target.
                    destinationSpots = ai.GetDestinationOffensifSoldats(UC);
                }

            }

            if (destinationSpots != null)
            {
                // A unit whose CalculateNoMoveChances exceeds its loyaute refuses to move. It is
                // pinned, its controller loses one Energie, and it recruits coolies with no energy
                // check, then loots and tears down temples under the same limits as before.
                if (UC.CalculateNoMoveChances() > UC.loyaute)
                {
                    UC.Pinned = true;
                    UC.Controller.Energie--;

                    ActionsManager.manager.RecruitCoolies(pj, UC, false);

                    if (UC.moral < 3)
                        ActionsManager.manager.Plunder(pj, UC, false);

                    if (!UC.provinceSpots.tornedDownBuddistTemples
                        && pj.Energie >= 2
                        && pj.Influence >= 20
                        && pj.Argent < 500)
                        ActionsManager.manager.TornDownBuddistTemple(pj, UC.provinceSpots, false);

                }
                else
                    SpawnUnitsManager.manager.SpawnMovingToken(UC.provinceSpots, destinationSpots, UC);
            }
        }

        // With no armies pj first travels to Shandong, and only once there hires units of the
        // Bandits faction from that province's districts.
        if (Armies.Count == 0)
        {
            if (pj.Localisation != Shandong)
            {
                ActionsManager.manager.Voyager(pj, Shandong, false);
            }

            else
            {
                List<UniteCombattante> BanditsInProvince = new List<UniteCombattante>();

                foreach (ProvinceSpots ps in pj.Localisation.ListeDistricts)
                {
                    if (ps.Armee1Token.unit != null && ps.Armee1Token.unit.faction == Bandits) BanditsInProvince.Add(ps.Armee1Token.unit);
                    if (ps.Armee2Token.unit != null && ps.Armee2Token.unit.faction == Bandits) BanditsInProvince.Add(ps.Armee2Token.unit);
                }

                if (BanditsInProvince.Count > 0)
                {
                    foreach (UniteCombattante UC in BanditsInProvince)
                    {
                        // Hiring needs half the unit's pay in silver, for example 150 for a pay of
                        // 300, checked again for each bandit unit.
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

        // A leader with under 100 silver and no soldiers receives 10% of the richest
        // member's silver and influence.
        if (pj.Argent < 100
            && pj.GetNumberOfSoldiers() == 0)
        {
            PnjManager richest = pj.faction.GetRichestFactionCharacter();

            if (richest != null && richest != pj)
            {
                // Both transfers floor 10% of the richest member's amount: 455 silver gives 45 to
                // pj and leaves 410. Nothing moves when pj is itself the richest.
                float a = richest.Argent * 0.1f;
                int b = (int)Mathf.Floor(a);
                pj.Argent += b;
                richest.Argent -= b;

                float influence = richest.Influence * 0.1f;
                int _influence = (int)Mathf.Floor(influence);
                pj.Influence += _influence;
                richest.Influence -= _influence;
            }


        }
    }
}
