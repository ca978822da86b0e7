/*
 * Runs one turn of decisions for a character whose armies push south through Hunan. Resolve first
 * moves units waiting on the Linxiang jumpboard into Yueyang. Next it lets every army reclaim
 * districts. It then rolls a die to choose one of three modes: moving the lead army, keeping it
 * supplied where it stands, or managing districts and bandits in the character's province. Each
 * condition re-reads pj.Energie, pj.Argent and similar values, so anything an earlier action takes
 * from them can block a later one.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Hunan1926PushSouth : MonoBehaviour
{
    public AIManager ai;
    public JumpBoard Linxiang;
    public ProvinceSpots Yueyang;
    public FactionManager Communists;
    public FactionManager Bandits;
    /// <summary>
    /// Holds the ranked army list from the latest Resolve call; it is the same list object used in
    /// that call, so index 0 is the army that acted.
    /// </summary>
    public List<UniteCombattante> listeTemoin = new List<UniteCombattante>();

    public void Resolve(PnjManager pj)
    {
        Debug.Log("Resolve Hunan1926PushSouth " + pj.nom);
        List<UniteCombattante> listeUnit = pj.GetListArmies();
        Province localisation = pj.Localisation;
        // Each army gets one random roll from 0 to 99, added to its loyalty and artillery, and the
        // list is sorted highest first. For example, loyalty 6 and artillery 3 with a roll of 40
        // gives a key of 49. The random-mode branches below act only on index 0.
        listeUnit = listeUnit.OrderByDescending(item => Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();
        listeTemoin = listeUnit;
        foreach (UniteCombattante item in listeUnit)
        {
            Debug.Log("*" + item + " (IA Hunan1926PushSouth");
        }
        // A unit in the jumpboard's first slot enters Yueyang only when Yueyang's second slot is
        // empty or its first slot holds a unit of another faction; otherwise it stays on the
        // jumpboard this turn.
        if (Linxiang.Armee1Token.unit != null)
        {
            if (Yueyang.Armee2Token.unit == null || (Yueyang.Armee1Token.unit != null && Yueyang.Armee1Token.unit.faction != pj.faction))
            {
                // Movement roll: when the unit's no-move chance exceeds its loyalty, it is pinned
                // and its controller pays one energy instead of moving.
                if (Linxiang.Armee1Token.unit.CalculateNoMoveChances() > Linxiang.Armee1Token.unit.loyaute)
                {
                    Linxiang.Armee1Token.unit.Pinned = true;
                    Linxiang.Armee1Token.unit.Controller.Energie--;
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Linxiang, Yueyang, Linxiang.Armee1Token.unit);
                }
            }
        }
        // Same entry rule for the jumpboard's second slot, with the Yueyang test evaluated again
        // after the first slot was handled.
        if (Linxiang.Armee2Token.unit != null)
        {
            if (Yueyang.Armee2Token.unit == null || (Yueyang.Armee1Token.unit != null && Yueyang.Armee1Token.unit.faction != pj.faction))
            {
                if (Linxiang.Armee2Token.unit.CalculateNoMoveChances() > Linxiang.Armee2Token.unit.loyaute)
                {
                    Linxiang.Armee2Token.unit.Pinned = true;
                    Linxiang.Armee2Token.unit.Controller.Energie--;
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(Linxiang, Yueyang, Linxiang.Armee2Token.unit);
                }
            }
        }
        // Every army standing in a district whose owner is not allied to it, with no enemy unit
        // there, tries to reclaim it; pj.Energie is re-read for each army, so later armies are
        // skipped if it has fallen below 3.
        foreach (UniteCombattante item in listeUnit)
        {
            if (item.provinceSpots != null)
            {
                if (!item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item))
                {
                    if(pj.Energie >= 3 && item.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, item);
                    }
                }
            }
        }
        // The int overload of Random.Range excludes the upper bound, so rnd is 1 to 4. A roll of 1
        // or 2 (half the time) moves the lead army, 3 (a quarter) keeps it supplied, and 4 or an
        // empty army list falls to district management.
        int rnd = Random.Range(1, 5);

        // During turns 781 to 790, rnd becomes 0 to 3, so the movement branch is taken three times
        // in four and district management runs only when there are no armies.
        if (GameSetUp.setup.Turn >= 781 && GameSetUp.setup.Turn <= 790)
        {
            rnd--;
        }
        if (listeUnit.Count > 0 && rnd <= 2)
        {
            UniteCombattante armytopick = listeUnit[0];
            Debug.Log("<color=green><b>SPOT : </b></color>" + listeUnit.Count.ToString() + " " + (listeUnit[0])?.ToString() + "     **********");
            // Troops are paid only when they are soldiers, their morale is 4 or less and they are
            // not already paid, and pj holds at least one energy and their full pay.
            if (armytopick.Soldats && pj.Energie >= 1 && pj.Argent >= armytopick.calculatePay())
            {
                if (armytopick.moral <= 4 && armytopick.Paid == false)
                {
                    ActionsManager.manager.PayTroops(pj, armytopick);
                }
            }
            if (armytopick.coolies < armytopick.manpower && armytopick.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, armytopick);
            }
            // Destinations are tried in a fixed priority: southward migration, an offensive
            // target, a spot that counters an enemy, then north-east migration; the first non-null
            // result is used.
            ProvinceSpots best = ai.GetDestinationMigration(armytopick, "Sud");
            if (best == null)
            {
                best = ai.GetDestinationOffensifSoldats(armytopick);
            }
            if (best == null)
            {
                best = ai.GetDestinationContrerEnemy(armytopick);
            }
            if (best == null)
            {
                best = ai.GetDestinationMigration(armytopick, "NordEst");
            }
            if (best != null)
            {
                // A pinned army spends its turn where it stands: it levies troops if its spot can
                // supply them and pj has 2 energy and 100 money; otherwise it trains when its
                // quality is below 2.
                if (armytopick.CalculateNoMoveChances() > armytopick.loyaute)
                {
                    armytopick.Pinned = true;
                    armytopick.Controller.Energie--;
                    if (armytopick.Soldats && armytopick.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
                    {
						ActionsManager.manager.LeverTroupes(pj, armytopick);
					}
                    else if(armytopick.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, armytopick);
                    }
                }
                else if (best != null)
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(armytopick.provinceSpots, best, armytopick);
                }
            }
        }
        else if (listeUnit.Count > 0 && rnd <= 3)
        {
            // Supply branch: the lead army is paid and given coolies under the same rules as in
            // the movement branch, but it moves only when its current spot cannot supply it.
            UniteCombattante armytopick = listeUnit[0];
            if (armytopick.Soldats && pj.Energie >= 1 && pj.Argent >= armytopick.calculatePay()  )
            {
                if (armytopick.moral <= 4 && armytopick.Paid == false)
                {
                    ActionsManager.manager.PayTroops(pj, armytopick);
                }
            }
            if(armytopick.coolies < armytopick.manpower && armytopick.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, armytopick);
            }
            // Relocation needs manpower, a known spot, no pin from earlier this turn, a spot that
            // cannot feed the troops, and a controller with energy left for the movement roll.
            if(armytopick.manpower > 0 && armytopick.provinceSpots != null && !armytopick.Pinned && !armytopick.provinceSpots.SpotCanSupplyCurrentTroops() && armytopick.Controller.Energie > 0)
            {
                if(armytopick.CalculateNoMoveChances() > armytopick.loyaute)
                {
                    armytopick.Pinned = true;
                    armytopick.Controller.Energie--;
                }
                else
                {
                    ProvinceSpots better = ai.GetBestSuppliedSpotVoisin(armytopick.provinceSpots);
                    if(better != null)
                    {
                        // The best-supplied neighbour is used only if at least one of its two army
                        // slots is free.
                        if(better.Armee1Token.unit == null || better.Armee2Token.unit == null)
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(armytopick.provinceSpots, better, armytopick);
                        }
                    }
                }
            }
            if (armytopick.Soldats && armytopick.provinceSpots != null && armytopick.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
            {
            
                ActionsManager.manager.LeverTroupes(pj, armytopick);
                
            }
            if (armytopick.qualite < 2 && pj.Energie >= 2)
            {
                ActionsManager.manager.TrainTroops(pj, armytopick);
            }
        }
        else
        {
            // District branch: only districts owned by pj's faction are scanned. Striking
            // districts with an enemy unit present and districts with communist agitation go into
            // separate lists, and one district can be in both. The strike crackdown then targets
            // the district with the highest base trade tax revenue.
            List<ProvinceSpots> listeMuting = new List<ProvinceSpots>();
            List<ProvinceSpots> listeRadicals = new List<ProvinceSpots>();
            foreach (ProvinceSpots item in localisation.ListeDistricts)
            {
                if(item.owner == pj.faction)
                {
                    if(item.Strike && item.TestIfEnemyUnit(pj.faction))
                    {
                        listeMuting.Add(item);
                    }
                    if (item.CheckIfCommunistAgitation())
                    {
                        listeRadicals.Add(item);
                    }
                }
            }
            if(listeMuting.Count > 0)
            {
                listeMuting = listeMuting.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                if (pj.Energie >= 2 && pj.Influence >= 20)
                {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, listeMuting[0]);
                }
            }
            if (listeRadicals.Count > 0)
            {
                // Radical districts are ranked by a random 0 to 99 roll plus the peasants'
                // relation with the Communists faction, so stronger communist ties make a district
                // likelier to be chosen.
                listeRadicals = listeRadicals.OrderByDescending(item => Random.Range(0, 100) + item.PeasantsRelationsFactions[Communists]).ToList();
                if (pj.Energie >= 2 && pj.Partisans >= 20)
                {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, listeRadicals[0]);
                }
            }
            if(listeUnit.Count > 0)
            {
                UniteCombattante armytopick = listeUnit[0];
                
                if(pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, listeUnit[0]);
                }
                if(pj.Energie >= 2)
                {
                    ActionsManager.manager.AntiBanditCampaign(pj, listeUnit[0]);
                }
                if (armytopick.coolies < armytopick.manpower && armytopick.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, armytopick);
                    return;
                }
            }
            else
            {
                // With no armies, every Bandits-faction unit in either slot of any district in
                // pj's province is gathered for recruitment.
                List<UniteCombattante> armytopick = new List<UniteCombattante>();
                foreach (ProvinceSpots item in localisation.ListeDistricts)
                {
                    if(item.Armee1Token.unit != null)
                    {
                        if(item.Armee1Token.unit.faction == Bandits)
                        {
                            armytopick.Add(item.Armee1Token.unit);
                        }
                    }
                    if (item.Armee2Token.unit != null)
                    {
                        if (item.Armee2Token.unit.faction == Bandits)
                        {
                            armytopick.Add(item.Armee2Token.unit);
                        }
                    }
                }
                if(armytopick.Count > 0)
                {
                    foreach (UniteCombattante item in armytopick)
                    {
                        // Each bandit unit needs half its pay: a unit whose pay is 80 needs
                        // pj.Argent of at least 40, plus pj.Energie of at least 2, and both are
                        // re-read for each unit.
                        if(pj.Energie >= 2 && pj.Argent >= item.calculatePay() * 0.5)
                        {
                            ActionsManager.manager.RecruitBandits(pj, item);
                        }
                    }
                }
            }
        }
    }
}
