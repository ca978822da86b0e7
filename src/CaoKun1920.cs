/*
 * Runs one faction leader's AI turn in a 1920 scenario. It first prices forced recruitment. It
 * then reacts once to a southern trigger (GMD holding over 3 provinces) and once to a northern
 * trigger (Fengtian owning Beijing): it condemns a still-allied enemy, switches listed followers'
 * IA strings, and brings a reserve character into play. When it controls the Peking government it
 * dismisses a foreign finance minister and fills empty posts. On some turns it courts factions and
 * investigates followers' loyalty, and it can reward Wu Peifu and bring in reserve characters by
 * province district counts. Finally it acts with every army and moves only the largest one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using TMPro;

public class CaoKun1920 : MonoBehaviour
{
    public AIManager ai;

    [Space(10)]
    public FactionManager Fengtian;
    public FactionManager GMD;


    [Space(10)]
    public bool guerreSud;
    public bool guerreNord;

    [Space(10)]
    public List<PnjManager> SbiresAEnvoyerSud;
    public List<PnjManager> SbiresAEnvoyerNord;

    [Space(10)]
    public List<FactionManager> FactionsACourtiser;

    [Space(10)]
    public List<PnjManager> SbiresToBribe;

    [Space(5)]
    public PnjManager FinanceGuy;
    [Space(5)]
    public PnjManager Chen;
    public PnjManager Tian;
    public PnjManager WuPeifu;

    [Space(5)]
    public PnjManager ZhangWensheng;
    public PnjManager QiXieyuan;

    [Space(5)]
    public ProvinceSpots Beijing;

    [Space(5)]
    public GovernmentManager govPekin;
    public GovPostManagement president;
    public GovPostManagement finance;


    [Space(5)]
    public Province Anhui;
    public Province Jiangsu;
    public Province Shandong;

    /// <summary>
    /// Every action spends the character's energy, influence or money, so later steps in this
    /// method run only with what earlier steps left.
    /// </summary>
    public void Resolve(PnjManager pj)
    {

        // Forced recruitment costs 600 influence once the faction has more selected members than
        // the cost table covers; otherwise it costs the table value for the current member count.
        int coutForceRecrutement = 0;
        if(pj.faction.GetListSelectedFactionMembers().Count >= ai.CoutFaceRecrutementParAI.Count)
        {
            coutForceRecrutement = 600;
        }
        else
        {
            // Example: with a five-entry cost table and three selected members, the cost is entry
            // 3.
            coutForceRecrutement = ai.CoutFaceRecrutementParAI[pj.faction.GetListSelectedFactionMembers().Count];
        }



        // guerreSud is set before the checks below, so the condemnation and recruitment are tried
        // only on the turn the trigger first fires, even if they cannot be afforded.
        if (!guerreSud && GMD.CountFactionProvinces() > 3)
        {
            guerreSud = true;
            if (pj.faction.CheckAlliance(GMD) && pj.Influence >= 500)
            {
                // The condemnation is sent only while the two factions are still allied and 500
                // influence is available.
                ActionsManager.manager.CircularTelegramCondemn(pj, GMD, false);
            }

            foreach(PnjManager u in SbiresAEnvoyerSud)
            {
                // Changing the IA string hands these followers to another AI routine on later
                // resolutions; nothing in this class switches them back.
                u.IA = "SouthernRush";
            }

            // Bringing a reserve character into play clears HorsJeu and Available, sets
            // ActifAsPnJ, and costs the recruitment influence plus one energy. It needs fewer than
            // 7 selected members and the character still in this faction.
            if(pj.faction.GetListSelectedFactionMembers().Count < 7 && pj.Influence >= coutForceRecrutement && Chen.HorsJeu && Chen.Available && pj.Energie > 0 && Chen.faction == pj.faction)
            {
                Chen.HorsJeu = false;
                Chen.Available = false;
                Chen.ActifAsPnJ = true;
                pj.Influence = pj.Influence - coutForceRecrutement;
                pj.Energie--;
            }
        }

        // guerreNord latches the same way as guerreSud, triggered when Fengtian owns the Beijing
        // district.
        if (!guerreNord && Beijing.owner == Fengtian)
        {
            guerreNord = true;
            if (pj.faction.CheckAlliance(Fengtian) && pj.Influence >= 500)
            {
                ActionsManager.manager.CircularTelegramCondemn(pj, Fengtian, false);
            }

            foreach (PnjManager u in SbiresAEnvoyerNord)
            {
                u.IA = "NorthernRush";
            }

            if (pj.faction.GetListSelectedFactionMembers().Count < 7 && pj.Influence >= coutForceRecrutement && Tian.HorsJeu && Tian.Available && pj.Energie > 0 && Tian.faction == pj.faction)
            {
                Tian.HorsJeu = false;
                Tian.Available = false;
                Tian.ActifAsPnJ = true;
                pj.Influence = pj.Influence - coutForceRecrutement;
                pj.Energie--;
            }
        }





        // From turn 380, a finance minister from another faction is dismissed. The check asks for
        // 2 energy, but the price paid here is FaceCostToFire influence.
        if(GameSetUp.setup.Turn >= 380 && govPekin.isActive && govPekin.Controller == pj.faction)
        {
            if(finance.pj != null && finance.pj.faction != pj.faction) 
            {
                if (pj.Energie >= 2)
                {
                    if(pj.Influence >= finance.FaceCostToFire)
                    {
                        pj.Influence = pj.Influence - finance.FaceCostToFire;
                        // The post is cleared so the filling loop below can hand it to this
                        // faction in the same call.
                        finance.pj.RemoveJob("Beijingfinanceminister");
                        finance.pj = null;
                    }
                }
            }
        }


        if(govPekin.isActive && govPekin.Controller == pj.faction)
        {
            
            // Each post is set up first; an empty presidency goes to the leader himself, and any
            // other empty post gets a random member of the leader's faction.
            foreach(GovPostManagement g in govPekin.GovernmentPositions)
            {
                g.SetUp();
                if(g.pj == null)
                {
                    if(g == president)
                    {
                        pj.AddJob("BeijingPresidentOfChina");
                    }
                    else
                    {
                        govPekin.NameRandomDude(g, pj.faction);
                    }
                }
            }
        }



        // Courting runs on turns divisible by 3 or 5 (3, 5, 6, 9, 10, 12, 15, ...), in a freshly
        // shuffled order so spending favours different factions each time.
        if (GameSetUp.setup.Turn % 3 == 0 || GameSetUp.setup.Turn % 5 == 0)
        {
            FactionsACourtiser = FactionsACourtiser.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();
            foreach (FactionManager f in FactionsACourtiser)
            {
                // Example: 20000 manpower and 12 districts give ceil(200 + 120) = 320 money.
                int baseCost = (int)Mathf.Ceil(f.CountFactionManpower() * 0.01f + f.CountFactionDistricts() * 10);
                
                

                // Only factions whose relation is 80 or less are courted.
                if (pj.faction.relationsFaction[f] <= 80 && pj.Energie >= 3 && pj.Argent >= baseCost)
                {
                    ActionsManager.manager.CultivateFriendship(pj, f, false);
                }
            }
        }

        if(GameSetUp.setup.Turn % 4 == 0 || GameSetUp.setup.Turn % 7 == 0)
        {
            // Least loyal followers come first, so they are investigated while energy and
            // influence remain; this runs on turns divisible by 4 or 7.
            SbiresToBribe = SbiresToBribe.OrderBy(item => item.Loyaute).ToList();

            foreach(PnjManager p in SbiresToBribe)
            {
                if (p.Loyaute > 0 && pj.Energie >= 2 && pj.Influence >=25)
                {
                    ActionsManager.manager.InvestigateLoyalty(pj, p, false);   
                }
            }
        }

        if (WuPeifu.Loyaute < 20 && WuPeifu.faction == pj.faction)
        {
            int numberSoldiers = WuPeifu.GetNumberOfSoldiers();
            int numberDistricts = WuPeifu.GetListDistricts().Count;

            // Example: 5000 soldiers and 4 districts give 250 + 50 + 100 = 400, and money must be
            // strictly above that.
            int cout = (int)Mathf.Ceil(250 + numberSoldiers * 0.01f + numberDistricts * 25);
            

            if (pj.Energie > 0 && pj.Argent > cout)
            {
                ActionsManager.manager.RewardLoyalty(pj, WuPeifu, false);
            }
        }

        // At most one reserve character joins per turn. Because availability is part of each
        // condition, an unavailable Qi Xieyuan falls through to Tian (Shandong under 5 districts)
        // and then to Zhang Wensheng (Anhui under 6).
        if (pj.faction.GetListSelectedFactionMembers().Count < 7)
        {
            int JiangsuCount = pj.faction.CountFactionDistrictsInProvince(Jiangsu);
            int AnhuiCount = pj.faction.CountFactionDistrictsInProvince(Anhui);
            int ShandongCount = pj.faction.CountFactionDistrictsInProvince(Shandong);

            if (JiangsuCount < 8 && pj.Influence >= coutForceRecrutement && QiXieyuan.HorsJeu && QiXieyuan.Available && pj.Energie > 0 && QiXieyuan.faction == pj.faction)
            {
                QiXieyuan.HorsJeu = false;
                QiXieyuan.Available = false;
                QiXieyuan.ActifAsPnJ = true;
                pj.Influence = pj.Influence - coutForceRecrutement;
                pj.Energie--;
            }

            else if (ShandongCount < 5 && pj.Influence >= coutForceRecrutement && Tian.HorsJeu && Tian.Available && pj.Energie > 0 && Tian.faction == pj.faction)
            {
                Tian.HorsJeu = false;
                Tian.Available = false;
                Tian.ActifAsPnJ = true;
                pj.Influence = pj.Influence - coutForceRecrutement;
                pj.Energie--;
            }

            else if (AnhuiCount < 6 && pj.Influence >= coutForceRecrutement && ZhangWensheng.HorsJeu && ZhangWensheng.Available && pj.Energie > 0 && ZhangWensheng.faction == pj.faction)
            {
                ZhangWensheng.HorsJeu = false;
                ZhangWensheng.Available = false;
                ZhangWensheng.ActifAsPnJ = true;
                pj.Influence = pj.Influence - coutForceRecrutement;
                pj.Energie--;
            }
        }
        

        List<UniteCombattante> listArmy = pj.GetListArmies();

        // Sorting by manpower, largest first, makes listArmy[0] the biggest army, which is the
        // only one moved below.
        listArmy = listArmy.OrderByDescending(item => item.manpower).ToList();

        foreach (UniteCombattante u in listArmy)
        {
            

            // Reclaiming runs as its own pass over all armies, so it claims energy before any
            // payment or recruitment.
            if (u.Soldats && u.provinceSpots != null && !u.provinceSpots.owner.CheckAlliance(u.faction) && !u.provinceSpots.TestIfEnemyUnit(u) && pj.Energie >= 3 && u.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, u, false);
            }
        }
        foreach (UniteCombattante u in listArmy)
        {
            

            // Armies with loyalty under 60 are paid; Tresorier is set to the leader only when pay
            // goes through PayTroops, not when a bandit unit is turned regular.
            if (u.provinceSpots != null && !u.Paid && u.loyaute < 60)
            {
                if (u.Bandits && pj.Energie >= 1 && pj.Argent >= u.calculatePay())
                {
                    ActionsManager.manager.TurnIntoRegular(pj, u, false);
                  
                }
                else
                {
                    if (pj.Energie >= 1 && pj.Argent >= u.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, u, false);
                        u.Tresorier = pj;
                    }
                }
            }

            // Coolies are recruited while they number under half the manpower. Example: 4000 men
            // with 1500 coolies gives 3000 < 4000, so they recruit.
            if (u.coolies*2 < u.manpower && u.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, u, false);

            }

            // Troops are raised only for armies under 3000 men with morale above 3 and loyalty
            // above 50.
            if (u.Soldats && u.manpower < 3000 && pj.Energie >= 2 && pj.Argent >= 100 && u.moral > 3 && u.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, u, false);
            }
        }

        if (listArmy.Count>0 && listArmy[0].provinceSpots != null && !listArmy[0].Pinned)
        {
            UniteCombattante u = listArmy[0];
            ProvinceSpots destination = ai.GetDestinationOffensifSoldats(u);
            ProvinceSpots capital = null;

           

            // Finds the first district of the army's province flagged as provincial capital.
            foreach(ProvinceSpots distri in u.province.ListeDistricts)
            {
                if(distri.CapitaleProvince == true)
                {
                    capital = distri;
                    break;
                }
            }

            // If that capital is held by a non-allied faction, the army heads toward it instead of
            // to the offensive target.
            if(capital != null && !capital.owner.CheckAlliance(pj.faction))
            {
                destination = ai.GetSpotTowardCapital(u.provinceSpots, u);
            }
            
            // The offensive lookup is repeated only when the capital route gives nothing.
            if (destination == null)
            {
                destination = ai.GetDestinationOffensifSoldats(u);
            }

            if (destination != null && u != null)
            {
                // As in the other AI routines, a no-move chance above loyalty pins the army and
                // costs one energy; otherwise it moves.
                if (u.CalculateNoMoveChances() > u.loyaute)
                {
                    u.Pinned = true;
                    u.Controller.Energie--;

                    if (u.Soldats && pj.Energie >= 1 && u.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, u, false);
                    }

                    if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, u, false);

                    }

                    if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, u, false);

                    }


                }
                else
                {
                    if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, u, false);

                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(u.provinceSpots, destination, u);
                }

            }
        }

        
    }
}
