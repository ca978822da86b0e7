/*
 * Runs one turn of decisions for the armies returned by pj.GetListArmies(), keeping their moves
 * inside pj.Localisation. Armies are first sorted by manpower. The capital district's first army
 * slot is then used to create, reinforce, pay, train and arm a garrison. Next each army may
 * reclaim, convert or plunder, with extra pay, levy and bandit recruitment on every fifth and
 * seventh turn. Finally the two largest armies pick destinations, and any destination outside the
 * home province is dropped. Every step re-reads pj.Energie and pj.Argent instead of caching them,
 * so earlier actions can change which later checks pass.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class AreaDefenderStayInProvince : MonoBehaviour
{
    /// <summary>
    /// Supplies the offensive and compass-side migration destinations used in the movement phase at
    /// the end of Resolve.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Compared by reference against each district unit's faction to collect the bandit units that
    /// can be recruited.
    /// </summary>
    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListArmy = pj.GetListArmies();
        // Sorted largest first, so ListArmy[0] and ListArmy[1] are the two largest armies.
        // OrderByDescending is stable, so equal manpower keeps the order GetListArmies returned.
        ListArmy = ListArmy.OrderByDescending(item => item.manpower).ToList();


        ProvinceSpots capital = null;
        // The capital is the first district flagged CapitaleProvince. If no district has that
        // flag, the whole garrison block below is skipped.
        foreach (ProvinceSpots point in pj.Localisation.ListeDistricts)
            if (point.CapitaleProvince)
            {
                capital = point;
                break;
            }


        if (capital != null)
        {
            // The influence cost rises by 100 for each existing army: with two armies pj needs 300
            // influence. Creation also needs the slot empty, at least 4 energy, 500 money and no
            // more than two armies.
            if (capital.owner.CheckAlliance(pj.faction) && capital.Armee1Token.unit == null && pj.Influence >= pj.GetListArmies().Count * 100 + 100 && pj.Energie >= 4 && ListArmy.Count <= 2 && pj.Argent >= 500)
            {
                ActionsManager.manager.CreateArmy(pj, capital, false);
            }

            // Acts only when the capital's first slot holds a unit that pj itself controls. A unit
            // of an allied faction is left alone.
            if (capital.owner.CheckAlliance(pj.faction) && capital.Armee1Token.unit != null && capital.Armee1Token.unit.Controller == pj)
            {
                UniteCombattante assaillant = capital.Armee1Token.unit;

                // The else-if means troops are levied only once coolies already match manpower.
                // Levying also stops above 6000 manpower.
                if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 1)
                    ActionsManager.manager.RecruitCoolies(pj, assaillant, false);

                else if (assaillant.Soldats && assaillant.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100) //arbitraire parce nous ne savons pas exactement combien pops peuvent soutenir de forces armees
                    ActionsManager.manager.LeverTroupes(pj, assaillant, false);

                // Paying comes first when morale is 3 or less and pj can afford calculatePay().
                // Training is tried only when pay is not chosen.
                if (assaillant.Soldats && pj.Energie >= 1 && pj.Argent >= assaillant.calculatePay() && assaillant.moral <= 3)
                    ActionsManager.manager.PayTroops(pj, assaillant, false);
                else if (assaillant.Soldats && assaillant.qualite < 1 && pj.Energie >= 2)
                    ActionsManager.manager.TrainTroops(pj, assaillant, false);

                // The faction's whole weapon stock goes to this army and the pool is zeroed. guns
                // can end up above manpower, for example 800 guns plus 500 in stock for 1000 men
                // gives 1300.
                if (assaillant.manpower > assaillant.guns)
                {
                    assaillant.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }

                // Machine guns and artillery go only to an army above 1000 manpower with loyalty
                // over 50 and morale over 2. Both faction pools are emptied.
                if (assaillant.manpower > 1000 && assaillant.loyaute > 50 && assaillant.moral > 2)
                {
                    assaillant.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    assaillant.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        // Covers every army, including the capital garrison handled above.
        foreach (UniteCombattante UCn in ListArmy)
        {
            // Reclaiming needs a soldier army with men, standing on a district whose owner is not
            // allied to its faction and holding no enemy unit. A bandit army is converted to
            // regulars only when that reclaim test fails.
            if (UCn.Soldats && UCn.provinceSpots != null && !UCn.provinceSpots.owner.CheckAlliance(UCn.faction) && !UCn.provinceSpots.TestIfEnemyUnit(UCn) && pj.Energie >= 3 && UCn.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, UCn, false);
            else if (UCn.Bandits && pj.Energie >= 1 && pj.Argent >= UCn.calculatePay())
                ActionsManager.manager.TurnIntoRegular(pj, UCn, false);

            // Any army outside the home province plunders if energy allows.
            if (UCn.provinceSpots != null && UCn.provinceSpots.province != pj.Localisation && pj.Energie >= 1)
                ActionsManager.manager.Plunder(pj, UCn, false);
        }

        // Runs on turns divisible by 5, for example 5, 10 and 15.
        if (GameSetUp.setup.Turn % 5 == 0)
        {
            foreach (UniteCombattante UCn in ListArmy)
            {
                // Only unpaid armies with loyalty below 60 are considered for payment.
                if (UCn.provinceSpots != null && !UCn.Paid && UCn.loyaute < 60)
                {
                    if (UCn.Bandits && pj.Energie >= 1 && pj.Argent >= UCn.calculatePay())
                        ActionsManager.manager.TurnIntoRegular(pj, UCn, false);
                    else if (pj.Energie >= 1 && pj.Argent >= UCn.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, UCn, false);
                        UCn.Tresorier = pj;
                        // The break ends the whole loop after the first army is paid. At most one
                        // army is paid per fifth turn, and the armies after it also skip the
                        // coolie and levy steps below.
                        break;
                    }
                }

                if (UCn.coolies < UCn.manpower && UCn.Soldats && pj.Energie >= 1)
                    ActionsManager.manager.RecruitCoolies(pj, UCn, false);
                // This levy allows up to 8000 manpower, higher than the 6000 cap at the capital,
                // but also needs morale over 2 and loyalty over 50.
                if (UCn.Soldats && UCn.manpower < 8000 && pj.Energie >= 2 && pj.Argent >= 100 && UCn.moral > 2 && UCn.loyaute > 50)
                    ActionsManager.manager.LeverTroupes(pj, UCn, false);
            }
        }

        // Runs every seventh turn, or on any turn when pj has no army at all.
        if (GameSetUp.setup.Turn % 7 == 0 || ListArmy.Count <= 0)
        {
            List<UniteCombattante> ListUnitsBandit = new List<UniteCombattante>();
            // Both army slots of each home district are checked, so a district can add up to two
            // bandit units.
            foreach (ProvinceSpots point in pj.Localisation.ListeDistricts)
            {
                if(point.Armee1Token.unit != null && point.Armee1Token.unit.faction == Bandits)
                {
                    ListUnitsBandit.Add(point.Armee1Token.unit);
                }
                if (point.Armee2Token.unit != null && point.Armee2Token.unit.faction == Bandits)
                {
                    ListUnitsBandit.Add(point.Armee2Token.unit);
                }
            }

            // At most one bandit unit is recruited per call, and only while pj has fewer than
            // three armies. The price check is half the pay, so a unit paid 400 needs 200 money.
            if (ListArmy.Count < 3 && ListUnitsBandit.Count > 0)
            {
                foreach (UniteCombattante UCn in ListUnitsBandit)
                {
                    if (pj.Energie >= 2 && pj.Argent >= UCn.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, UCn, false, false);
                        break;
                    }
                }
            }
        }

        if (ListArmy.Count > 0)
        {
            UniteCombattante assaillant = ListArmy[0];
            Province selectedprov = assaillant.province;
            // This default is kept unless the compass logic below replaces it.
            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(assaillant);

            // Redirection by compass side is skipped whenever the army has no spot or an enemy
            // unit is adjacent. The default offensive destination is then kept.
            if (assaillant.provinceSpots != null && !assaillant.provinceSpots.TestIfEnemyUnitInAdjacentSpots(assaillant.faction))
            {
                // Despite the names, these count districts whose owner is not allied with the
                // army's faction, per compass side. A district flagged on two sides adds to both
                // counts.
                int NordAllie = 0;
                int SudAllie = 0;
                int WestAllie = 0;
                int EstAllie = 0;

                foreach (ProvinceSpots province in selectedprov.ListeDistricts)
                {
                    if (!province.owner.CheckAlliance(assaillant.faction))
                    {
                        if (province.locatedSud)
                            SudAllie++;
                        if (province.locatedNord)
                            NordAllie++;
                        if (province.locatedOuest)
                            WestAllie++;
                        if (province.locatedEst)
                            EstAllie++;
                    }
                }

                // The side with the most such districts wins. Ties are resolved in the order Nord,
                // Sud, Est, Ouest, so Nord 2 and Est 2 picks Nord. If every count is zero, the
                // default destination stays.
                if (NordAllie > 0 && NordAllie >= SudAllie && NordAllie >= EstAllie && NordAllie >= WestAllie)
                {
                    // The direction asked for depends on where the army stands. If it already sits
                    // on the chosen side, for example a locatedNord army in the Nord branch, no
                    // case matches and the default stays.
                    if (assaillant.provinceSpots.locatedSud)
                        destination = ai.GetDestinationMigration(assaillant, "Nord");
                    else if (assaillant.provinceSpots.locatedOuest)
                        destination = ai.GetDestinationMigration(assaillant, "NordEst");
                    else if (assaillant.provinceSpots.locatedEst)
                        destination = ai.GetDestinationMigration(assaillant, "NordOuest");
                }
                else if (SudAllie > 0 && SudAllie >= NordAllie && SudAllie >= EstAllie && SudAllie >= WestAllie)
                {
                    if (assaillant.provinceSpots.locatedNord)
                        destination = ai.GetDestinationMigration(assaillant, "Sud");
                    else if (assaillant.provinceSpots.locatedOuest)
                        destination = ai.GetDestinationMigration(assaillant, "SudEst");
                    else if (assaillant.provinceSpots.locatedEst)
                        destination = ai.GetDestinationMigration(assaillant, "SudOuest");
                }
                else if (EstAllie > 0 && EstAllie >= SudAllie && EstAllie >= NordAllie && EstAllie >= WestAllie)
                {
                    if (assaillant.provinceSpots.locatedNord)
                        destination = ai.GetDestinationMigration(assaillant, "SudEst");
                    else if (assaillant.provinceSpots.locatedOuest)
                        destination = ai.GetDestinationMigration(assaillant, "Est");
                    else if (assaillant.provinceSpots.locatedSud)
                        destination = ai.GetDestinationMigration(assaillant, "NordEst");
                }
                else if (WestAllie > 0 && WestAllie >= SudAllie && WestAllie >= NordAllie && WestAllie >= EstAllie)
                {
                    if (assaillant.provinceSpots.locatedNord)
                        destination = ai.GetDestinationMigration(assaillant, "SudOuest");
                    else if (assaillant.provinceSpots.locatedEst)
                        destination = ai.GetDestinationMigration(assaillant, "Ouest");
                    else if (assaillant.provinceSpots.locatedSud)
                        destination = ai.GetDestinationMigration(assaillant, "NordOuest");
                }
            }

            // Migration can return null, and the offensive destination is then asked for again.
            if (destination == null)
                destination = ai.GetDestinationOffensifSoldats(assaillant);

            // This keeps the army inside the home province: any destination elsewhere becomes
            // null, so the army neither moves nor gets pinned.
            if (destination != null && destination.province != pj.Localisation)
                destination = null;

            if (destination != null && assaillant != null)
            {
                // If the no-move chance beats loyalty, for example 70 against 60, the army is
                // pinned and its controller loses one energy directly.
                if (assaillant.CalculateNoMoveChances() > assaillant.loyaute)
                {
                    assaillant.Pinned = true;
                    assaillant.Controller.Energie--;
                    if (assaillant.Soldats && pj.Energie >= 1 && assaillant.moral <= 2)
                        ActionsManager.manager.Plunder(pj, assaillant, false);
                    if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 1)
                        ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                    // The second identical call recruits again if coolies are still short and
                    // energy remains.
                    if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 1)
                        ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                }

                else
                {
                    // The first recruit needs 3 energy and the second needs 2, so recruiting
                    // cannot drain pj below what these thresholds leave before the move.
                    if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 3)
                        ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                    if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 2)
                        ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                    // The move is carried out by spawning a moving token from the army's current
                    // spot to the destination.
                    SpawnUnitsManager.manager.SpawnMovingToken(assaillant.provinceSpots, destination, assaillant);
                }

            }

            // The second army gets no compass redirection, but it also stays in the province.
            if (ListArmy.Count > 1 && pj.Energie > 0)
            {
                assaillant = ListArmy[1];
                // The second army uses only the offensive destination and gets no compass
                // redirection. It is still limited to the home province, and it runs only while pj
                // has energy above zero.
                destination = ai.GetDestinationOffensifSoldats(assaillant);
                if (destination != null && destination.province != pj.Localisation)
                    destination = null;

                if (destination != null && assaillant != null)
                {
                    if (assaillant.CalculateNoMoveChances() > assaillant.loyaute)
                    {
                        assaillant.Pinned = true;
                        assaillant.Controller.Energie--;
                        if (assaillant.Soldats && pj.Energie >= 1 && assaillant.moral <= 2)
                            ActionsManager.manager.Plunder(pj, assaillant, false);
                        if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 1)
                            ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                        if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                            return;
                        }
                    }

                    else
                    {
                        if (assaillant.coolies < assaillant.manpower && assaillant.Soldats && pj.Energie >= 2)
                            ActionsManager.manager.RecruitCoolies(pj, assaillant, false);
                        SpawnUnitsManager.manager.SpawnMovingToken(assaillant.provinceSpots, destination, assaillant);
                    }


                }
            }
        }
    }
}
