/*
 * Runs one AI turn for the character passed to Resolve, spending its Energie, Argent, Influence
 * and Partisans on a fixed sequence of actions. A single scan over the districts of the
 * character's own province builds lists of owned, striking, agitated and golok districts and
 * collects bandit units. The turn then works through these steps in order: bringing MaLin into
 * play, troop pay, district reclaiming, army creation and reinforcement at the capital district,
 * bandit recruitment, crackdowns, and finally movement of the two largest armies. Many steps run
 * only on turns divisible by 2, 3, 4 or 5, so different actions fire on different turns. Each
 * check reads the character's resources as they stand at that point, so an earlier step that
 * spends them can block a later one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MaQiQinghai1920 : MonoBehaviour
{
    /// <summary>
    /// Chooses destinations for armies. The movement section first asks it for an offensive target
    /// and may then replace that target with a migration in a compass direction.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// Faction references are compared by identity. Communists keys the peasant relations used when
    /// sorting agitated districts.
    /// </summary>
    public FactionManager Communists;
    /// <summary>
    /// A unit counts as a bandit band when its faction is this reference.
    /// </summary>
    public FactionManager Bandits;
    public FactionManager Rebels;

    /// <summary>
    /// Passed to GetMediumInfluence when ordering golok districts.
    /// </summary>
    public FactionManager Goloks;

    /// <summary>
    /// A second character that Resolve can bring into play. Doing so costs pj 75 Influence and 1
    /// Energie.
    /// </summary>
    public PnjManager MaLin;

    [Space(5)]
    public Province Qinghai;
    public Province Xinjiang;
    public Province Suiyuan;
    public Province Mongolie;
    public Province Shaanxi;
    public Province Sichuan;

    /// <summary>
    /// Reads pj.Localisation and its district list without null checks, so the character must have
    /// a province. The capital district found there gates the pay and army-creation steps.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        // Minimum Argent needed before a new army is created at the capital district.
        const int MONEY_TO_ENGAGE = 500;

        List<ProvinceSpots> mylocs = new();
        List<ProvinceSpots> GuanDominatedDistricts = new();
        List<ProvinceSpots> StrikeList = new();
        List<ProvinceSpots> AgitationList = new();
        List<ProvinceSpots> GolokList = new();

        List<UniteCombattante> listeBandes = new();
        // The armies are sorted by manpower, largest first, so that index 0 and index 1 later pick
        // the two biggest armies for movement. The list is taken once, before any action below
        // creates or changes armies.
        List<UniteCombattante> listOfArmyPjManager = pj.GetListArmies();
        listOfArmyPjManager = listOfArmyPjManager.OrderByDescending(item => item.manpower).ToList();

        ProvinceSpots HometownSpot = null;

        // Takes the first district flagged as a provincial capital. If none is found, HometownSpot
        // stays null, and the even-turn pay and the capital-district steps are skipped.
        foreach (ProvinceSpots Spot in pj.Localisation.ListeDistricts)
        {
            if (Spot.CapitaleProvince)
            {
                HometownSpot = Spot;
                break;
            }
        }

        Province Guansai = pj.Localisation;

        // A single pass over the province. Only districts owned by pj's faction feed the four
        // action lists, but bandit units are collected from districts of any owner.
        foreach (ProvinceSpots drt in Guansai.ListeDistricts)
        {
            if (drt.owner == pj.faction)
            {
                mylocs.Add(drt);

                if (drt.TaxeCollector == pj)
                {
                    GuanDominatedDistricts.Add(drt);
                }

                // A striking district that holds an enemy unit is left out, so strike crackdowns
                // only target districts without enemies.
                if (drt.Strike && drt.TestIfEnemyUnit(pj.faction) == false)
                {
                    StrikeList.Add(drt);
                }

                if (drt.CheckIfCommunistAgitation())
                {
                    AgitationList.Add(drt);
                }

                if (drt.ethnie == "golok")
                {
                    GolokList.Add(drt);
                }
            }

            // Only the first army slot is checked here. The bandit step further down rebuilds this
            // list from both slots.
            if (drt.Armee1Token.unit != null && drt.Armee1Token.unit.faction == Bandits)
            {
                listeBandes.Add(drt.Armee1Token.unit);
            }
        }

        // MaLin enters play only when he is out of play, available and in pj's faction, and pj has
        // at least 100 Influence and some Energie. For example, 120 Influence and 3 Energie become
        // 45 and 2. HorsJeu is then false, so this block does not fire again while it stays that
        // way.
        if (pj.Influence >= 100 && MaLin.HorsJeu && MaLin.Available && pj.Energie > 0 && MaLin.faction == pj.faction)
        {
            MaLin.HorsJeu = false;
            MaLin.Available = false;
            MaLin.ActifAsPnJ = true;
            pj.Influence -= 75;
            pj.Energie -= 1;
        }

        if (HometownSpot != null)
        {
            // On even turns this pays at most one army. The largest-first loop stops at the first
            // army in the home province that is in a district, unpaid, has loyalty under 40, and
            // that pj can afford.
            if (GameSetUp.setup.Turn % 2 == 0)
            {
                foreach (UniteCombattante army in listOfArmyPjManager)
                {
                    if (army.province == Guansai && army.faction == pj.faction && army.provinceSpots != null && army.Paid == false
                        && army.loyaute < 40 && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, army, false);
                        // Records pj as the treasurer of the army just paid.
                        army.Tresorier = pj;
                        break;
                    }
                }
            }
        }

        // Each army standing in a district whose owner is not allied with its faction, and which
        // holds no enemy unit, tries to reclaim that district while pj keeps at least 3 Energie.
        foreach (UniteCombattante armee in listOfArmyPjManager)
        {
            if (armee.provinceSpots != null)
            {
                if (armee.provinceSpots.owner.CheckAlliance(armee.faction) == false && armee.provinceSpots.TestIfEnemyUnit(armee) == false
                    && pj.Energie >= 3 && armee.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, armee, false);
                }
            }
        }

        if (HometownSpot != null)
        {
            // Every third turn, the capital district is used to raise the army stationed there or
            // to strengthen it.
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                // A new army needs 100 Influence per current army plus 100; for example, two
                // armies need 300. It also needs 4 Energie, 500 Argent, an empty first slot, and
                // at most two armies in the list taken at the start.
                if (HometownSpot.owner.CheckAlliance(pj.faction) && HometownSpot.Armee1Token.unit == null && pj.Influence >= ((pj.GetListArmies().Count * 100) + 100)
                     && pj.Energie >= 4 && listOfArmyPjManager.Count <= 2 && pj.Argent >= MONEY_TO_ENGAGE)
                {
                    ActionsManager.manager.CreateArmy(pj, HometownSpot, false);
                }

                if (HometownSpot.owner.CheckAlliance(pj.faction) && HometownSpot.Armee1Token.unit != null && HometownSpot.Armee1Token.unit.Controller == pj)
                {
                    // Reinforcement tries livestock, then coolies, then a new levy, and at most
                    // one of these three runs. It then runs either pay or training, never both,
                    // with pay taking priority when moral is 3 or less.
                    UniteCombattante ToAddTo = HometownSpot.Armee1Token.unit;

                    // chiffre des animaux
                    if (ToAddTo.cattle < ToAddTo.manpower && pj.Energie > 0
                        && (ToAddTo.provinceSpots.Steppe || ToAddTo.provinceSpots.OasisTown || ToAddTo.provinceSpots.TibetanHighlands))
                    {
                        ActionsManager.manager.SeizeLivestock(pj, ToAddTo, false);
                    }
                    // chiffre des coolies
                    else if (ToAddTo.coolies < ToAddTo.manpower && ToAddTo.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ToAddTo, false);
                    }
                    // nouvelle reserve
                    else if (ToAddTo.Soldats && ToAddTo.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, ToAddTo, false);
                    }

                    // paiement
                    if (ToAddTo.Soldats && pj.Energie >= 1 && pj.Argent >= ToAddTo.calculatePay() && ToAddTo.moral <= 3)
                    {
                        ActionsManager.manager.PayTroops(pj, ToAddTo, false);
                    }
                    // entrainement
                    else if (ToAddTo.Soldats && ToAddTo.qualite < 1 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, ToAddTo, false);
                    }

                    // When the army has fewer guns than men, it receives the faction's whole stock
                    // of guns, and the pool is emptied even if it holds more than the shortfall.
                    if (ToAddTo.manpower > ToAddTo.guns)
                    {
                        ToAddTo.guns += pj.faction.Armes;
                        pj.faction.Armes = 0;
                    }

                    // Machine guns and artillery go to the army only when it has over 1000 men,
                    // loyalty above 50 and moral above 2. The faction pool is emptied in the same
                    // way as for guns.
                    if (ToAddTo.manpower > 1000 && ToAddTo.loyaute > 50 && ToAddTo.moral > 2)
                    {
                        ToAddTo.mitrailleuses += pj.faction.mitrailleuses;
                        pj.faction.mitrailleuses = 0;
                        ToAddTo.artillerie += pj.faction.artillerie;
                        pj.faction.artillerie = 0;
                    }
                }
            }
        }

        // bandes
        if (GameSetUp.setup.Turn % 5 == 0 || listOfArmyPjManager.Count <= 0)
        {
            // Runs every fifth turn, or whenever pj had no armies at the start. The list is
            // rebuilt from both army slots of every district in the province, whatever the owner.
            listeBandes = new List<UniteCombattante>();

            // identification
            foreach (ProvinceSpots drt in Guansai.ListeDistricts)
            {
                if (drt.Armee1Token.unit != null && drt.Armee1Token.unit.faction == Bandits)
                {
                    listeBandes.Add(drt.Armee1Token.unit);
                }

                if (drt.Armee2Token.unit != null && drt.Armee2Token.unit.faction == Bandits)
                {
                    listeBandes.Add(drt.Armee2Token.unit);
                }
            }

            if (listeBandes.Count > 0)
            {
                // The break ends the loop after the first band, whether or not that band was
                // recruited, so only listeBandes[0] is considered. For example, with 40 Argent, a
                // band whose pay is 100 is skipped because half its pay is 50.
                foreach (UniteCombattante army in listeBandes)
                {
                    if (pj.Energie >= 2 && (pj.Argent >= (army.calculatePay() * 0.5)))
                    {
                        ActionsManager.manager.RecruitBandits(pj, army, false, true);
                    }
                    break;
                }
            }

            // With fewer than 20 Partisans, pj also hires henchmen from the first band found.
            if (pj.Partisans < 20 && listeBandes.Count > 0 && pj.Energie > 0 && pj.Influence >= 5 && pj.Argent >= 5)
            {
                ActionsManager.manager.HireBanditsHenchmen(pj, listeBandes[0], false);
            }
        }

        // goloks

        if (GolokList.Count > 0 && GameSetUp.setup.Turn % 4 == 0)
        {
            List<ProvinceSpots> Prov = GolokList.OrderByDescending(item => item.GetMediumInfluence(Goloks)).ToList();

            // Every fourth turn, pj cracks down on the first golok district in scan order,
            // provided it has 2 Energie and 20 Influence.
            if (pj.Energie >= 2 && pj.Influence >= 20)
            {
                ActionsManager.manager.CrackDownDistrictStrike(pj, GolokList[0], false);
            }
        }

        // greves

        if (StrikeList.Count > 0)
        {
            List<ProvinceSpots> SortedByTaxRevenueProv = StrikeList.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();

            // Unlike the other crackdowns, this one is not tied to the turn number. It takes the
            // first qualifying striking district in scan order.
            if (pj.Energie >= 2 && pj.Influence >= 20)
            {
                ActionsManager.manager.CrackDownDistrictStrike(pj, StrikeList[0], false);
            }
        }

        // agitateur
        if (AgitationList.Count > 0 && GameSetUp.setup.Turn % 5 == 0)
        {
            List<ProvinceSpots> SortedByTaxRevenueProv = AgitationList.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();

            // Every fifth turn, pj targets the first district showing communist agitation. This
            // crackdown is gated on Partisans rather than Influence.
            if (pj.Energie >= 2 && pj.Partisans >= 20)
            {
                ActionsManager.manager.CrackDownRadicalActivists(pj, AgitationList[0], false);
            }
        }

        // SOLDATS
        if (listOfArmyPjManager.Count > 0 && pj.Energie > 0)
        {
            // Only the largest army goes through the direction logic below. Its default target is
            // an offensive destination.
            UniteCombattante SoldateAction = listOfArmyPjManager[0];
            ProvinceSpots PosAction = ai.GetDestinationOffensifSoldats(SoldateAction);

            // Outside Qinghai, the army's province, or failing that its district terrain, picks
            // one fixed migration heading. If none of these applies, the offensive target stays.
            if (SoldateAction.province != Qinghai)
            {
                if (SoldateAction.province == Suiyuan || SoldateAction.province == Mongolie)
                {
                    PosAction = ai.GetDestinationMigration(SoldateAction, "SudOuest");
                }
                else if (SoldateAction.province == Xinjiang)
                {
                    PosAction = ai.GetDestinationMigration(SoldateAction, "SudEst");
                }
                else if (SoldateAction.province == Shaanxi)
                {
                    PosAction = ai.GetDestinationMigration(SoldateAction, "NordOuest");
                }
                else if (SoldateAction.province == Sichuan)
                {
                    PosAction = ai.GetDestinationMigration(SoldateAction, "NordEst");
                }
                else if (SoldateAction.provinceSpots != null && SoldateAction.provinceSpots.Desert)
                {
                    PosAction = ai.GetDestinationMigration(SoldateAction, "SudOuest");
                }
                else if (SoldateAction.provinceSpots != null && SoldateAction.provinceSpots.TibetanHighlands)
                {
                    PosAction = ai.GetDestinationMigration(SoldateAction, "Nord");
                }
            }
            else
            {
                // Inside Qinghai, and with no enemy next to its district, the army turns toward
                // the side of the province that has the most districts not allied to its faction.
                if (SoldateAction.provinceSpots != null && SoldateAction.provinceSpots.TestIfEnemyUnitInAdjacentSpots(SoldateAction.faction) == false)
                {
                    // Counts hostile districts per side. A district flagged on two sides counts
                    // for both.
                    int EnemyNord = 0;
                    int EnemySud = 0;
                    int EnemyOuest = 0;
                    int EnemyEst = 0;

                    foreach (ProvinceSpots drt in Guansai.ListeDistricts)
                    {
                        if (drt.owner.CheckAlliance(SoldateAction.faction) == false)
                        {
                            if (drt.locatedSud)
                            {
                                EnemySud += 1;
                            }

                            if (drt.locatedNord)
                            {
                                EnemyNord += 1;
                            }

                            if (drt.locatedOuest)
                            {
                                EnemyOuest += 1;
                            }

                            if (drt.locatedEst)
                            {
                                EnemyEst += 1;
                            }
                        }
                    }

                    // Ties resolve in the order Nord, Sud, Est, Ouest, because each later branch
                    // runs only when the earlier ones failed. For example, Nord 2, Est 2 and Sud 1
                    // picks Nord. If every count is zero, or the army's district carries none of
                    // the tested side flags, the offensive target is kept.
                    if (EnemyNord > 0 && EnemyNord >= EnemySud && EnemyNord >= EnemyEst && EnemyNord >= EnemyOuest)
                    {
                        if (SoldateAction.provinceSpots.locatedSud)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "Nord");
                        }
                        else if (SoldateAction.provinceSpots.locatedOuest)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "NordEst");
                        }
                        else if (SoldateAction.provinceSpots.locatedEst)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "NordOuest");
                        }
                    }
                    else if (EnemySud > 0 && EnemySud >= EnemyNord && EnemySud >= EnemyEst && EnemySud >= EnemyOuest)
                    {
                        if (SoldateAction.provinceSpots.locatedNord)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "Sud");
                        }
                        else if (SoldateAction.provinceSpots.locatedOuest)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "SudEst");
                        }
                        else if (SoldateAction.provinceSpots.locatedEst)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "SudOuest");
                        }
                    }
                    else if (EnemyEst > 0 && EnemyEst >= EnemySud && EnemyEst >= EnemyNord && EnemyEst >= EnemyOuest)
                    {
                        if (SoldateAction.provinceSpots.locatedNord)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "SudEst");
                        }
                        else if (SoldateAction.provinceSpots.locatedOuest)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "Est");
                        }
                        else if (SoldateAction.provinceSpots.locatedSud)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "NordEst");
                        }
                    }
                    else if (EnemyOuest > 0 && EnemyOuest >= EnemySud && EnemyOuest >= EnemyEst && EnemyOuest >= EnemyNord)
                    {
                        if (SoldateAction.provinceSpots.locatedNord)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "SudOuest");
                        }
                        else if (SoldateAction.provinceSpots.locatedEst)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "Ouest");
                        }
                        else if (SoldateAction.provinceSpots.locatedSud)
                        {
                            PosAction = ai.GetDestinationMigration(SoldateAction, "NordOuest");
                        }
                    }
                }
            }

            // A destination in any province other than pj.Localisation is dropped, so this army
            // only moves within that province.
            if (PosAction != null && PosAction.province != pj.Localisation)
            {
                PosAction = null;
            }

            if (PosAction != null && SoldateAction != null)
            {
                // When the no-move chance beats the army's loyalty, the army is pinned and its
                // controller loses 1 Energie, and it gathers supplies where it stands. Otherwise
                // it gathers supplies and then moves.
                if (SoldateAction.CalculateNoMoveChances() > SoldateAction.loyaute)
                {
                    SoldateAction.Pinned = true;
                    SoldateAction.Controller.Energie -= 1;

                    // chiffre des animaux
                    if (SoldateAction.cattle < SoldateAction.manpower && pj.Energie > 0)
                    {
                        if (SoldateAction.provinceSpots.Steppe || SoldateAction.provinceSpots.OasisTown || SoldateAction.provinceSpots.TibetanHighlands)
                        {
                            ActionsManager.manager.SeizeLivestock(pj, SoldateAction, false);
                        }
                    }

                    // chiffre des coolies
                    if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                    }

                    // chiffre des coolies
                    if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 1)
                    {
                        // A second identical check lets coolies be recruited twice in one turn
                        // while the army is still short and Energie remains.
                        ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                    }
                }
                else
                {
                    // chiffre des animaux
                    if (SoldateAction.cattle < SoldateAction.manpower && pj.Energie > 0)
                    {
                        if (SoldateAction.provinceSpots.Steppe || SoldateAction.provinceSpots.OasisTown || SoldateAction.provinceSpots.TibetanHighlands)
                        {
                            ActionsManager.manager.SeizeLivestock(pj, SoldateAction, false);
                        }
                    }

                    // chiffre des coolies
                    if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 3)
                    {
                        // Before a move, the first coolie call needs 3 Energie and the second
                        // needs 2, unlike the thresholds of 1 in the pinned branch.
                        ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                    }

                    // chiffre des coolies
                    if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                    }

                    // The move is issued as a moving token from the army's current district to the
                    // chosen one.
                    SpawnUnitsManager.manager.SpawnMovingToken(SoldateAction.provinceSpots, PosAction, SoldateAction);
                }
            }

            if (listOfArmyPjManager.Count > 1 && pj.Energie > 0)
            {
                // The second-largest army only gets the offensive destination. It has no province
                // filter or direction logic, so it can leave pj's province.
                SoldateAction = listOfArmyPjManager[1];
                PosAction = ai.GetDestinationOffensifSoldats(SoldateAction);

                if (PosAction != null && SoldateAction != null)
                {
                    if (SoldateAction.CalculateNoMoveChances() > SoldateAction.loyaute)
                    {
                        SoldateAction.Pinned = true;
                        SoldateAction.Controller.Energie -= 1;

                        // loot?
                        if (SoldateAction.Soldats && pj.Energie >= 1 && SoldateAction.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, SoldateAction, false);
                        }

                        // chiffre des coolies
                        if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                        }

                        // chiffre des coolies
                        if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                        }
                    }
                    else
                    {
                        // chiffre des coolies
                        if (SoldateAction.coolies < SoldateAction.manpower && SoldateAction.Soldats && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, SoldateAction, false);
                        }

                        SpawnUnitsManager.manager.SpawnMovingToken(SoldateAction.provinceSpots, PosAction, SoldateAction);
                    }
                }
            }
        }
    }
}
