/*
 * Runs one AI character's turn around a main army picked from its armies sorted by manpower. It
 * may bring the TangShengzhi character into play for Influence, turns pj against Zhili once a turn
 * threshold passes, reclaims districts, and recruits Bandits units in Sichuan when there is no
 * main army. Every third turn it pays, plunders and reinforces each army, then moves the non-main
 * armies that cannot be supplied. Finally the main army takes the faction's weapons and either
 * marches, holds or trains. guerreZhili is the only state kept across calls and makes the Zhili
 * break fire once per component.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZhaoHengti1920 : MonoBehaviour
{
    /// <summary>
    /// Provides all army, district and destination picks; it must be assigned for Resolve to run.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// Bandits filters tokens found in Sichuan; Zhili is the faction whose alliance triggers the
    /// break.
    /// </summary>
    [Space(5)]
    public FactionManager Bandits;
    public FactionManager Zhili;

    /// <summary>
    /// Being in one of these six provinces sets a fixed migration direction for the main army, each
    /// province with its own.
    /// </summary>
    [Space(5)]
    public Province Sichuan;
    public Province Guangdong;
    public Province Guizhou;
    public Province Guangxi;
    public Province Hubei;
    public Province Jianxi;
    public Province Hunan;

    /// <summary>
    /// Whether these two cities are held by pj's faction or an ally decides the capital or
    /// secondary-city fallback for the main army.
    /// </summary>
    [Space(5)]
    public ProvinceSpots Yueyang;
    public ProvinceSpots Changsha;

    /// <summary>
    /// Reserve character that Resolve can activate for Influence.
    /// </summary>
    [Space(5)]
    public PnjManager TangShengzhi;

    /// <summary>
    /// Set to true when the Zhili break fires and never cleared here; as a public field it is
    /// serialized, so an Inspector value also suppresses the break.
    /// </summary>
    [Space(10)]
    public bool guerreZhili;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listeUnites = pj.GetListArmies();

        if (listeUnites.Count > 0)
        {
            // ORDRE VERS PEACH
            listeUnites = listeUnites.OrderByDescending(item => item.manpower).ToList();
        }

        // Picked from a list ordered by manpower descending, so 3000 comes before 800; the final
        // choice belongs to PickArmyInList.
        UniteCombattante main = ai.PickArmyInList(listeUnites);


        // DEFENDER CITY
        List<ProvinceSpots> defendableList = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
        ProvinceSpots defenseSpot = null;

        if (defendableList.Count > 0)
        {
            // defenseSpot is the district PickDistrictInList returns from pj's safe provinces, or
            // null when that list is empty.
            defenseSpot = ai.PickDistrictInList(defendableList);
        }

        //RAJLLIER RESTE DU JEU
        int TangShengzhiCost = 175;

        if (
            pj.Influence >= TangShengzhiCost && TangShengzhi.HorsJeu && TangShengzhi.Available && pj.Energie > 0
            && TangShengzhi.faction == pj.faction
            )
        {
            // Activation costs 175 Influence and one Energie. It needs the character out of play,
            // Available and in pj's faction, and clearing Available and HorsJeu keeps this block
            // from charging again.
            TangShengzhi.IA = "AreaDefenderStayInProvince";
            TangShengzhi.HorsJeu = false;
            TangShengzhi.Available = false;
            TangShengzhi.ActifAsPnJ = true;
            pj.Influence -= TangShengzhiCost;
            pj.Energie--;
        }

        // REGIONAL CONTROL
        if (!guerreZhili && GameSetUp.setup.Turn >= 387 && pj.faction.CheckAlliance(Zhili))
        {
            // From turn 387 onward, the first Resolve that finds pj's faction allied with Zhili
            // condemns it once and switches pj.IA to NorthernRush. The flag is set before the
            // action so it cannot repeat.
            guerreZhili = true;
            ActionsManager.manager.CircularTelegramCondemn(pj, Zhili, false);
            pj.IA = "NorthernRush";
            if (pj.Influence < 0)
            {
                // Floors Influence at zero, in case the condemnation leaves it negative.
                pj.Influence = 0;
            }
        }
        foreach (UniteCombattante item in listeUnites)
        {
            // RECUPERER CONTROLE
            if (item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
            {
                // Reclaims each army's district when its owner is not allied and no enemy unit is
                // there, as long as 3 Energie remains.
                ActionsManager.manager.ReclaimDistrict(pj, item, false);
            }

        }

        if (main != null && main.manpower < 1000 && main.Soldats && pj.Energie >= 2 && pj.Argent >= 100)
        {
            // The main army is topped up only while under 1000 men.
            ActionsManager.manager.LeverTroupes(pj, main, false);
        }



        // RECRUTER LES BANDITES
        if (listeUnites.Count <= 0 || main == null)
        {
            // Both token slots of every Sichuan district are checked, so a district can contribute
            // two Bandits units.
            List<UniteCombattante> basesBandits = new List<UniteCombattante>();
            foreach (ProvinceSpots item in Sichuan.ListeDistricts)
            {
                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    basesBandits.Add(item.Armee1Token.unit);
                }
                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    basesBandits.Add(item.Armee2Token.unit);
                }
            }
            if (basesBandits.Count > 0)
            {
                foreach (UniteCombattante add in basesBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= add.calculatePay() * 0.5)
                    {
                        // Needs half the unit's pay: calculatePay 300 requires Argent 150. The
                        // break stops after the first affordable recruitment.
                        ActionsManager.manager.RecruitBandits(pj, add, false, false);
                        break;
                    }
                }
            }
        }



        //COMMERCE
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            // PAYER TROUPES
            foreach (UniteCombattante item in listeUnites)
            {
                // PAYER TURN +
                if (item.provinceSpots != null && !item.Paid)
                {
                    if (item.loyaute < 60 && item.loyaute < 60)
                    {
                        if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                        {
                            // Bandits units are converted to regulars instead of paid. There is no
                            // break here, so the loop goes on.
                            ActionsManager.manager.TurnIntoRegular(pj, item, false);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                        {
                            // A regular payment ends the whole loop through the break below, so
                            // later armies get no plunder, coolies or levies that turn.
                            ActionsManager.manager.PayTroops(pj, item, false);
                            item.Tresorier = pj;
                            break;
                        }
                    }
                }
                // Plunder needs a province spot; armies without one skip it.
                if (item.provinceSpots != null && item.moral <= 3 && pj.Energie >= 1 && item.provinceSpots.province != pj.faction.HomeProvince && item.provinceSpots.vitalite > 30)
                {
                    // Plunder happens only outside the faction's home province, in a district with
                    // vitalite above 30.
                    ActionsManager.manager.Plunder(pj, item, false);
                }
                else if (item.loyaute <= 20 && pj.Energie >= 2)
                {
                    // TaketheSalute is tried only when plunder was not chosen.
                    ActionsManager.manager.TaketheSalute(pj, item, false);
                }

                // Coolies and levies are raised in the unit's district.
                if (item.provinceSpots == null)
                {
                    continue;
                }

                //RECRUTER COOLIES
                if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                {
                    // A second coolie recruitment follows when Energie still allows it after the
                    // first.
                    ActionsManager.manager.RecruitCoolies(pj, item, false);

                    if (pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, item, false);
                    }
                }
                // RECRUTER 
                else if (item.Soldats && item.manpower <= 5000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    // This levy is reached only when no coolies were needed, for armies up to 5000
                    // men.
                    ActionsManager.manager.LeverTroupes(pj, item, false);
                }
            }

            //FAIM COLERE 
            MoveStarvingArmies(listeUnites.Where(u => u != main).ToList());

        }




        // MAIN COMBATTANTE
        if (main != null)
        {
            // PRIORITE ARMES
            if (main.manpower > main.guns)
            {
                // When men outnumber guns, the whole faction stock moves to main: manpower 2000,
                // guns 1500, Armes 800 gives guns 2300 and Armes 0.
                main.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }
            //RECRUTER COOLIES
            if (main.coolies < main.manpower && main.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, main, false);
            }

            // ATTAQUE OU REPLIER VERS CAPITALE
            ProvinceSpots attackSpot = ai.GetDestinationOffensifSoldats(main);

            if (attackSpot == null)
            {
                // A counter-enemy target is the fallback when there is no offensive target.
                attackSpot = ai.GetDestinationContrerEnemy(main);
            }

            // RETREAT TOWARD CAPITAL
            if (main.provinceSpots.province == Sichuan)
            {
                // The province chain replaces any earlier target. Each of the six provinces has a
                // fixed direction. Elsewhere, a non-allied Changsha sends main toward the capital,
                // and otherwise a non-allied Yueyang sends it toward the secondary city. If none
                // applies, the offensive or counter target stands.
                attackSpot = ai.GetDestinationMigration(main, "SudEst");
            }
            else if (main.provinceSpots.province == Guangdong)
            {
                attackSpot = ai.GetDestinationMigration(main, "Nord");
            }
            else if (main.provinceSpots.province == Guizhou)
            {
                attackSpot = ai.GetDestinationMigration(main, "Est");
            }
            else if (main.provinceSpots.province == Guangxi)
            {
                attackSpot = ai.GetDestinationMigration(main, "NordEst");
            }
            else if (main.provinceSpots.province == Hubei)
            {
                attackSpot = ai.GetDestinationMigration(main, "Sud");
            }
            else if (main.provinceSpots.province == Jianxi)
            {
                attackSpot = ai.GetDestinationMigration(main, "Ouest");
            }
            else if (!Changsha.owner.CheckAlliance(pj.faction))
            {
                attackSpot = ai.GetSpotTowardCapital(main.provinceSpots, main);
            }
            else if (!Yueyang.owner.CheckAlliance(pj.faction))
            {
                attackSpot = ai.GetSpotTowardSecondaryCity(main.provinceSpots, main);
            }

            if (attackSpot != null)
            {
                // RESTER EN D2FEND SI RISQUE BANDITS
                if (main.CalculateNoMoveChances() > main.loyaute)
                {
                    // When the no-move chance exceeds loyalty, main holds: it is pinned and its
                    // Controller pays one Energie.
                    main.Pinned = true;
                    main.Controller.Energie--;

                    if (main.Soldats && pj.Energie >= 1 && main.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, main, false);
                    }

                    //RECRUTER COOLIES
                    if (main.coolies < main.manpower && main.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, main, false);
                    }

                    // A second coolie recruitment runs if men still outnumber coolies and Energie
                    // remains.
                    if (main.coolies < main.manpower && main.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, main, false);
                    }
                }
                //OU ATTAQUE
                else
                {
                    // Spawns the march token toward the chosen target.
                    SpawnUnitsManager.manager.SpawnMovingToken(main.provinceSpots, attackSpot, main);
                }
            }
            else
            {
                // TRAIN
                if (pj.Energie >= 2 && main.qualite <= 0)
                {
                    // With no target, training and coolie recruitment are each tried twice.
                    // Training needs qualite 0 or less and 2 Energie, and every repeat rechecks
                    // its gate.
                    ActionsManager.manager.TrainTroops(pj, main, false);
                }
                //RECRUTER COOLIES
                if (main.coolies < main.manpower && main.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, main, false);
                }

                // TRAIN
                if (pj.Energie >= 2 && main.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, main, false);
                }
                //RECRUTER COOLIES
                if (main.coolies < main.manpower && main.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, main, false);
                }
            }
        }
    }

    /// <summary>
    /// Called every third turn with every army except main. An unpinned army with men whose
    /// district cannot supply it, and whose Controller has Energie, either holds at the cost of one
    /// Energie or moves to the best-supplied neighbour.
    /// </summary>
    void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        foreach (UniteCombattante item in listeUnites)
        {
            if (item.manpower > 0 && item.provinceSpots != null && !item.Pinned && !item.provinceSpots.SpotCanSupplyCurrentTroops() && item.Controller.Energie > 0)
            {

                if (item.CalculateNoMoveChances() > item.loyaute)
                {
                    item.Pinned = true;
                    item.Controller.Energie--;
                }
                else
                {
                    ProvinceSpots attackSpot = ai.GetBestSuppliedSpotVoisin(item.provinceSpots);

                    if (attackSpot != null)
                    {
                        // Moves only if at least one of the neighbour's two army slots is empty.
                        if (attackSpot.Armee1Token.unit == null || attackSpot.Armee2Token.unit == null)
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, attackSpot, item);
                        }
                    }
                }
            }
        }
    }
}
