/*
 * Runs one turn of a warlord faction's AI around Shanghai and the lower Yangtze provinces. With no
 * armies, the leader tries to raise one at Shanghai and to hire the largest affordable bandit band
 * from Anhui or Jiangsu. The leader may then activate one reserve character. On even turns, armies
 * are paid, reinforced and given the faction's stored weapons. Every turn, each army picks a
 * destination from a priority chain of province goals, then moves or is pinned. Armies are
 * processed largest first, so the biggest unit gets first claim on money, energy and weapon
 * stocks.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SunChanfang1925AI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Bandits;

    [Space(10)]
    public PnjManager FangBenren;
    public PnjManager ZhouYinren;
    public PnjManager XiaChao;
    public PnjManager ChenYi;

    [Space(10)]
    public Province Zheijiang;
    public Province Anhui;
    public Province Jiangsu;

    [Space(10)]
    public ProvinceSpots Shanghai;
    public ProvinceSpots Fuzhou;
    public void Resolve(PnjManager pj)
    {
        var myarmies = pj.GetListArmies();
        if (myarmies.Count == 0)
        {
            // If the count is still zero, the influence term is 0 × 100 + 100. Founding then needs
            // 100 influence, 4 energy, 500 money and an empty first army slot at Shanghai.
            if(Shanghai.owner == pj.faction && Shanghai.Armee1Token.unit == null && pj.Influence >= pj.GetListArmies().Count * 100 + 100 && pj.Energie >= 4 && pj.Argent >= 500)
            {
                ActionsManager.manager.CreateArmy(pj, Shanghai,false);
            }
            var myBanditsList = new List<UniteCombattante>();

            foreach(var item in Anhui.ListeDistricts)
            {
                if(item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    myBanditsList.Add(item.Armee1Token.unit);
                }
                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    myBanditsList.Add(item.Armee2Token.unit); 
                }
            }
            foreach (var item in Jiangsu.ListeDistricts)
            {
                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    myBanditsList.Add(item.Armee1Token.unit);
                }
                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    myBanditsList.Add(item.Armee2Token.unit);
                }
            }

            // Bands are tried largest first, and the loop stops after the first hire, so at most
            // one bandit unit is recruited per call.
            myBanditsList = myBanditsList.OrderByDescending(item => item.manpower).ToList();

            if(myBanditsList.Count > 0)
            {
                foreach(var item in myBanditsList)
                {
                    // Half the band's pay must be on hand: a band whose calculatePay is 400 needs
                    // 200 money.
                    if(pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item, false, true);
                        break;
                    }
                }
            }
        }

        ///Remplacement PnJ
        var lastindex = 0;
        // Cost rises with the number of selected faction members, so 3 members cost 300 influence.
        // Once the count exceeds the length of CoutFaceRecrutementParAI, the cost is fixed at 600;
        // only the list's length is used.
        if(pj.faction.GetListSelectedFactionMembers().Count > ai.CoutFaceRecrutementParAI.Count)
        {
            lastindex = 600;
        }
        else
        {
            lastindex = pj.faction.GetListSelectedFactionMembers().Count * 100;
        }
        // This chain activates at most one character per call, in the order FangBenren,
        // ZhouYinren, ChenYi, XiaChao, and only one of pj's faction. pj pays the influence cost
        // and one energy.
        if(pj.Influence >= lastindex && FangBenren.HorsJeu && FangBenren.Available && pj.Energie > 0 && FangBenren.faction == pj.faction)
        {
            FangBenren.HorsJeu = false;
            FangBenren.Available = false;
            FangBenren.ActifAsPnJ = true;
            pj.Influence -= lastindex;
            pj.Energie--;
        }
        else if(pj.Influence >= lastindex && ZhouYinren.HorsJeu && ZhouYinren.Available && pj.Energie > 0 && ZhouYinren.faction == pj.faction)
        {
            ZhouYinren.HorsJeu = false;
            ZhouYinren.Available = false;
            ZhouYinren.ActifAsPnJ = true;
            pj.Influence -= lastindex;
            pj.Energie--;
        }
        else if (pj.Influence >= lastindex && ChenYi.HorsJeu && ChenYi.Available && pj.Energie > 0 && ChenYi.faction == pj.faction)
        {
            ChenYi.HorsJeu = false;
            ChenYi.Available = false;
            ChenYi.ActifAsPnJ = true;
            pj.Influence -= lastindex;
            pj.Energie--;
        }
        else if (pj.Influence >= lastindex && XiaChao.HorsJeu && XiaChao.Available && pj.Energie > 0 && XiaChao.faction == pj.faction)
        {
            XiaChao.HorsJeu = false;
            XiaChao.Available = false;
            XiaChao.ActifAsPnJ = true;
            pj.Influence -= lastindex;
            pj.Energie--;
        }

        myarmies = myarmies.OrderByDescending(item => item.manpower).ToList();

        if (GameSetUp.setup.Turn % 2 == 0)
        {
            foreach (var item in myarmies)
            {
                // An unpaid army below 60 loyalty is converted to regulars if it is a bandit unit;
                // otherwise it is paid and pj becomes its treasurer.
                if(item.provinceSpots != null && !item.Paid && item.loyaute < 60)
                {
                    if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, item, false);
                    }
                    else if(pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, item, false);
                        item.Tresorier = pj;
                    }
                }
                
                if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, item, false);
                }
                if (item.Soldats && item.manpower < 15000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)//Si l'unité est suffisement haute en moral pour recruter
                {
                    // The break ends the maintenance loop after the first levy. Smaller armies,
                    // and this army's training and weapon steps, wait for a later even turn.
                    ActionsManager.manager.LeverTroupes(pj,item,false);
                    break;
                }
                if(GameSetUp.setup.Turn % 3 == 0 && item.qualite < 2 && item.moral > 4 && item.manpower > 15000)
                {
                    ActionsManager.manager.TrainTroops(pj,item,false);
                }
                // The faction's whole gun stock goes to the first army, in manpower order, that
                // has fewer guns than men, and the stock is then emptied. With 500 guns in stock
                // and two eligible armies, the larger one gets all 500.
                if(item.manpower > item.guns)//Si troupes suffisantes
                {
                    item.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                if (item.manpower > 1000 && item.loyaute > 50 && item.moral > 2)//Si troupes suffisantes et mieux encadrées
                {
                    // Machine guns and artillery follow the same rule, going to the first army
                    // with over 1000 men, loyalty above 50 and morale above 2.
                    item.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;

                    item.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }
        
        foreach (var item in myarmies)
        {
            if(item.Soldats && item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, item, false);
            }

            // The default target is an offensive destination, replaced by infiltration for armies
            // under 3000 men. The province checks below override either one.
            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(item);

            if (item.manpower < 3000)
            {
                destination = ai.GetDestinationInfiltration(item);
            }
            // Armies without a provinceSpots (e.g. in transit) are not moved this turn.
            if (item.provinceSpots == null)
            {
                continue;
            }
            // The checks run in priority order. In Jiangsu with a hostile capital, the army heads
            // for a secondary city; in any other province with a hostile capital, it heads for the
            // capital. Next it marches south-east to take Fuzhou. Then it pushes north from
            // Zheijiang toward Shanghai if it has over 3000 men. Last, it leaves Jiangsu
            // north-west once Shanghai is allied.
            if(item.provinceSpots.province == Jiangsu && !item.provinceSpots.province.capitale.owner.CheckAlliance(pj.faction))
            {
                destination = ai.GetSpotTowardSecondaryCity(item.provinceSpots, item);
            }
            else if(!item.provinceSpots.province.capitale.owner.CheckAlliance(pj.faction))//Destination province si encore des ennemis
            {
                destination = ai.GetSpotTowardCapital(item.provinceSpots, item);
            }
            else if (!Fuzhou.owner.CheckAlliance(pj.faction))
            {
                destination = ai.GetDestinationMigration(item, "SudEst");
            }
            else if (item.provinceSpots.province == Zheijiang && !Shanghai.owner.CheckAlliance(pj.faction) && item.manpower > 3000)
            {
                destination = ai.GetDestinationMigration(item, "Nord");
            }
            else if(item.provinceSpots.province == Jiangsu && Shanghai.owner.CheckAlliance(pj.faction))
            {
                destination = ai.GetDestinationMigration(item, "NordOuest");
            }


            // A null from whichever rule was chosen falls back to a random destination.
            if (destination == null)
            {
                destination = ai.GetRandomDestination(item);
            }

            if (destination != null)
            {
                if (item.CalculateNoMoveChances() > item.loyaute)
                {
                    item.Pinned = true;
                    item.Controller.Energie--;
                }
                else
                {
                    // Hiring coolies before a march needs 2 energy here, while the maintenance
                    // step above asks for only 1.
                    if(item.coolies < item.manpower && item.Soldats && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, item, false);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, destination, item);
                }
            }

        }
    }
}
