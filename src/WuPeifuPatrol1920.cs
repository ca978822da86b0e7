/*
 * Runs a turn for a character that controls an armored-train unit and a pool of subfaction armies.
 * It first tries to bring one listed faction character into play, at a price set by the faction's
 * selected-member count. It then creates or strengthens the army in the Hankow spot's first slot
 * and hands it the faction's weapon stockpiles. ArmoredTrainPatrol is reinforced and steered by
 * the direction field, which persists between turns and reverses at fixed spots. Finally, every
 * other eligible subfaction army may reclaim its district, and the top one or two of a randomized
 * ranking go on the offensive.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WuPeifuPatrol1920 : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Handled on its own path and excluded from both the Hankow garrison logic and the subfaction
    /// army pool; Resolve dereferences it without a null test, so it must be assigned.
    /// </summary>
    public UniteCombattante ArmoredTrainPatrol;
    /// <summary>
    /// Kept between calls and passed to GetDestinationMigration; Resolve assigns only Nord, Sud,
    /// Est or Ouest.
    /// </summary>
    public string direction = "Est";
    [Space(10)]
    public Province Henan;
    public Province Hubei;
    public Province Jiangxi;
    public Province Anhui;
    [Space(10)]
    public ProvinceSpots Hankow;
    public ProvinceSpots Zhengzhou;
    public ProvinceSpots Luoyang;
    public ProvinceSpots Shangqiu;
    public ProvinceSpots Xuchang;
    [Space(10)]
    public PnjManager Feng;
    public PnjManager Yan;
    public PnjManager Chen;
    public PnjManager Wang;
    public PnjManager Sun;
    public PnjManager Zhao;
    public PnjManager Xiao;
    public PnjManager ZhangWensheng;

    public void Resolve(PnjManager pj)
    {
        int PriceRecrutementPnj = 0;

        // Beyond the cost table the price is a flat 600; otherwise it is the table entry for the
        // member count.
        if (pj.faction.GetListSelectedFactionMembers().Count >= ai.CoutFaceRecrutementParAI.Count)
        {
            PriceRecrutementPnj = 600;
        }
        else
        {
            // Example: with 3 selected members and a 5-entry table, the price is the entry at
            // index 3; with 5 or more members it is 600.
            PriceRecrutementPnj = ai.CoutFaceRecrutementParAI[pj.faction.GetListSelectedFactionMembers().Count];
        }

        // Recruitment stops once 7 members are selected, and the chain activates at most one
        // character per call, in fixed order. Feng and Yan have no district condition. Zhao and
        // Xiao need 3 or fewer faction districts in Henan, ZhangWensheng 5 or fewer in Anhui, Wang
        // and Sun 4 or fewer in Hubei, and Chen 4 or fewer in Jiangxi.
        if (pj.faction.GetListSelectedFactionMembers().Count < 7)
        {
            // District counts are read once before the chain.
            int NDistrictHenan = pj.faction.CountFactionDistrictsInProvince(Henan);
            int NDistrictHubei = pj.faction.CountFactionDistrictsInProvince(Hubei);
            int NDistrictJiangxi = pj.faction.CountFactionDistrictsInProvince(Jiangxi);
            int NDistrictAnhui = pj.faction.CountFactionDistrictsInProvince(Anhui);
            
            if (pj.Influence >= PriceRecrutementPnj && Feng.HorsJeu == true && Feng.Available == true && pj.Energie > 0 && Feng.faction == pj.faction)
            {
                Feng.HorsJeu = false;
                Feng.Available = false;
                Feng.ActifAsPnJ = true;

                // Every candidate costs the same price, fixed before the chain starts.
                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (pj.Influence >= PriceRecrutementPnj && Yan.HorsJeu == true && Yan.Available == true && pj.Energie > 0 && Yan.faction == pj.faction)
            {
                Yan.HorsJeu = false;
                Yan.Available = false;
                Yan.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (NDistrictHenan <= 3 && pj.Influence >= PriceRecrutementPnj && Zhao.HorsJeu == true && Zhao.Available == true && pj.Energie > 0 && Zhao.faction == pj.faction)
            {
                Zhao.HorsJeu = false;
                Zhao.Available = false;
                Zhao.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (NDistrictAnhui <= 5 && pj.Influence >= PriceRecrutementPnj && ZhangWensheng.HorsJeu == true && ZhangWensheng.Available == true && pj.Energie > 0 && ZhangWensheng.faction == pj.faction)
            {
                ZhangWensheng.HorsJeu = false;
                ZhangWensheng.Available = false;
                ZhangWensheng.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (NDistrictHubei <= 4 && pj.Influence >= PriceRecrutementPnj && Wang.HorsJeu == true && Wang.Available == true && pj.Energie > 0 && Wang.faction == pj.faction)
            {
                Wang.HorsJeu = false;
                Wang.Available = false;
                Wang.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (NDistrictJiangxi <= 4 && pj.Influence >= PriceRecrutementPnj && Chen.HorsJeu == true && Chen.Available == true && pj.Energie > 0 && Chen.faction == pj.faction)
            {
                Chen.HorsJeu = false;
                Chen.Available = false;
                Chen.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (NDistrictHenan <= 3 && pj.Influence >= PriceRecrutementPnj && Xiao.HorsJeu == true && Xiao.Available == true && pj.Energie > 0 && Xiao.faction == pj.faction)
            {
                Xiao.HorsJeu = false;
                Xiao.Available = false;
                Xiao.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
            else if (NDistrictHubei <= 4 && pj.Influence >= PriceRecrutementPnj && Sun.HorsJeu == true && Sun.Available == true && pj.Energie > 0 && Sun.faction == pj.faction)
            {
                Sun.HorsJeu = false;
                Sun.Available = false;
                Sun.ActifAsPnJ = true;

                pj.Influence -= PriceRecrutementPnj;
                pj.Energie--;
            }
        }

        // A new army is created only when Hankow's owner is allied, its first slot is empty,
        // Energie is at least 4 and Influence reaches 100 per current army plus 100. With 2 armies
        // it needs 300.
        if (Hankow.owner.CheckAlliance(pj.faction) == true && Hankow.Armee1Token.unit == null && pj.Influence >= (pj.GetListArmies().Count * 100) + 100 && pj.Energie >= 4)
        {
            ActionsManager.manager.CreateArmy(pj, Hankow);
        }

        // The first-slot garrison is managed only while pj controls it and it is not the armored
        // train.
        if (Hankow.owner.CheckAlliance(pj.faction) == true && Hankow.Armee1Token.unit != null && Hankow.Armee1Token.unit.Controller == pj && Hankow.Armee1Token.unit != ArmoredTrainPatrol)
        {
            UniteCombattante Armee = Hankow.Armee1Token.unit;

            // Coolies come first; troops are levied only once coolies match manpower and while the
            // garrison has 6000 men or fewer.
            if (Armee.coolies < Armee.manpower && Armee.Soldats == true && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Armee);
            }
            else if (Armee.Soldats == true && Armee.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, Armee);
            }

            // Paying wins at moral 3 or below; otherwise training happens only when qualite is
            // below 1.
            if (Armee.Soldats == true && pj.Energie >= 1 && pj.Argent >= Armee.calculatePay() && Armee.moral <= 3)
            {
                ActionsManager.manager.PayTroops(pj, Armee);
            }
            else if (Armee.Soldats == true && Armee.qualite < 1 && pj.Energie >= 2)
            {
                ActionsManager.manager.TrainTroops(pj, Armee);
            }

            // The whole Armes stock goes over while manpower exceeds guns, even beyond the
            // shortfall. Example: manpower 3000, guns 1000 and Armes 5000 give guns 6000 and Armes
            // 0.
            if (Armee.manpower > Armee.guns)
            {
                Armee.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }

            // Machine guns and artillerie are handed over in full, and only to a garrison of over
            // 1000 men with loyaute above 50 and moral above 2.
            if (Armee.manpower > 1000 && Armee.loyaute > 50 && Armee.moral > 2)
            {
                Armee.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;
                Armee.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }
        }

        UniteCombattante ArmoredTrainU = ArmoredTrainPatrol;

        // The train acts only while it is placed on a spot, has men, and is controlled by pj.
        if (ArmoredTrainU.provinceSpots != null && ArmoredTrainU.manpower > 0 && ArmoredTrainU.Controller == pj)
        {
            if (ArmoredTrainU.provinceSpots != null && ArmoredTrainU.provinceSpots.owner.CheckAlliance(ArmoredTrainU.faction) == false && ArmoredTrainU.provinceSpots.TestIfEnemyUnit(ArmoredTrainU) == false && pj.Energie >= 3 && ArmoredTrainU.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, ArmoredTrainU);
            }

            // Paid only when unpaid and either loyaute is under 70 or moral is under 4.
            if (pj.Energie >= 1 && pj.Argent >= ArmoredTrainU.calculatePay() && ArmoredTrainU.Paid == false)
            {
                if (ArmoredTrainU.loyaute < 70 || ArmoredTrainU.moral < 4)
                {
                    ActionsManager.manager.PayTroops(pj, ArmoredTrainU);
                }
            }

            // Below 8000 men the train levies every turn for Argent 100. From 8000 up to under
            // 20000, it levies only on turns divisible by 4 and with Argent 200.
            if (ArmoredTrainU.manpower < 8000 && ArmoredTrainU.moral > 2 && ArmoredTrainU.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, ArmoredTrainU);
            }
            else if (ArmoredTrainU.manpower < 20000 && ArmoredTrainU.moral > 2 && ArmoredTrainU.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 200 && GameSetUp.setup.Turn % 4 == 0)
            {
                ActionsManager.manager.LeverTroupes(pj, ArmoredTrainU);
            }

            // The first matching case sets the heading. With Hankow not allied, the train turns
            // Sud at Zhengzhou, or whenever it is heading Nord and is not at Hankow. At Zhengzhou
            // with Xuchang not allied it turns Sud; at Xuchang with Zhengzhou not allied it turns
            // Nord. Otherwise Hankow sends it Nord, Luoyang Est and Shangqiu Ouest, and elsewhere
            // the previous direction is kept.
            if (Hankow.owner.CheckAlliance(ArmoredTrainU.faction) == false && ArmoredTrainU.provinceSpots == Zhengzhou)
            {
                direction = "Sud";
            }
            else if (Hankow.owner.CheckAlliance(ArmoredTrainU.faction) == false && direction == "Nord" && ArmoredTrainU.provinceSpots != Hankow)
            {
                direction = "Sud";
            }
            else if (Xuchang.owner.CheckAlliance(ArmoredTrainU.faction) == false && ArmoredTrainU.provinceSpots == Zhengzhou)
            {
                direction = "Sud";
            }
            else if (Zhengzhou.owner.CheckAlliance(ArmoredTrainU.faction) == false && ArmoredTrainU.provinceSpots == Xuchang)
            {
                direction = "Nord";
            }
            else if (ArmoredTrainU.provinceSpots == Hankow)
            {
                direction = "Nord";
            }
            else if (ArmoredTrainU.provinceSpots == Luoyang)
            {
                direction = "Est";
            }
            else if (ArmoredTrainU.provinceSpots == Shangqiu)
            {
                direction = "Ouest";
            }

            // Anywhere in Jehol or Zhili the heading is forced to Sud, overriding the choice
            // above.
            if (ArmoredTrainU.provinceSpots.province == SetUpAssociations.setup.Jehol)
            {
                direction = "Sud";
            }
            else if (ArmoredTrainU.provinceSpots.province == SetUpAssociations.setup.Zhili)
            {
                direction = "Sud";
            }

            ProvinceSpots DestinationMigration = null;
        
            DestinationMigration = ai.GetDestinationMigration(ArmoredTrainU, direction);

            if (DestinationMigration != null && ArmoredTrainU != null)
            {
                // A pinned train costs its Controller one Energie; it plunders at moral 2 or below
                // and otherwise recruits coolies.
                if (ArmoredTrainU.CalculateNoMoveChances() > ArmoredTrainU.loyaute)
                {
                    ArmoredTrainU.Pinned = true;

                    ArmoredTrainU.Controller.Energie--;

                    if (ArmoredTrainU.Soldats == true && pj.Energie >= 1 && ArmoredTrainU.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, ArmoredTrainU);
                    }
                    else
                    {
                        if (ArmoredTrainU.coolies < ArmoredTrainU.manpower && ArmoredTrainU.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, ArmoredTrainU);
                        }
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(ArmoredTrainU.provinceSpots, DestinationMigration, ArmoredTrainU);
                }
            }
        }

        // The pool holds the subfaction's active armies other than the train whose Controller is
        // Available or is pj; each may reclaim its spot as it is added, subject to the usual
        // alliance, enemy, manpower and Energie tests.
        List<UniteCombattante> Armees = new();

        foreach (UniteCombattante unit in ListManager.manager.GetListActiveArmeesForSubfaction(pj.subfaction))
        {
            if (unit != ArmoredTrainPatrol)
            {
                if (unit.Controller.Available == true || unit.Controller == pj)
                {
                    Armees.Add(unit);

                    if (unit.provinceSpots != null && unit.provinceSpots.owner.CheckAlliance(unit.faction) == false && unit.provinceSpots.TestIfEnemyUnit(unit) == false && pj.Energie >= 3 && unit.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, unit);
                    }
                }
            }
        }

        if (Armees.Count > 0)
        {
            // Ranking key is a random 0 to 99 plus loyaute plus artillerie, so loyal, well-gunned
            // armies usually lead but a roll can swap close ones. Only the first two entries are
            // moved.
            Armees = Armees.OrderByDescending(item => Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();

            UniteCombattante Armee = Armees[0];

            ProvinceSpots DestinationOffensive = ai.GetDestinationOffensifSoldats(Armee);

            if (DestinationOffensive != null && Armee != null)
            {
                if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                {
                    Armee.Pinned = true;
                    Armee.Controller.Energie--;
                }
                else
                {
                    // Coolies for a moving pool army need Energie of at least 2.
                    if (Armee.coolies < Armee.manpower && Armee.Soldats == true && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, Armee);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, DestinationOffensive, Armee);
                }
            }
            
            // The second army moves only while Energie remains. If it is pinned, its Controller
            // loses one Energie and Resolve returns.
            if (Armees.Count > 1 && pj.Energie > 0)
            {
                Armee = Armees[1];

                DestinationOffensive = ai.GetDestinationOffensifSoldats(Armee);

                if (DestinationOffensive != null && Armee != null)
                {
                    if (Armee.CalculateNoMoveChances() > Armee.loyaute)
                    {
                        Armee.Pinned = true;
                        Armee.Controller.Energie--;
                        
                        return;
                    }

                    if (Armee.coolies < Armee.manpower && Armee.Soldats == true && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, Armee);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(Armee.provinceSpots, DestinationOffensive, Armee);
                }
            }
        }
    }
}
