/*
 * Runs one AI turn for a character (pj) whose army is driven south-east toward Guangdong. Resolve
 * first lets every army reclaim districts it stands in, then manages one army chosen by
 * ai.PickArmyInList: morale and loyalty upkeep, reinforcement or fund-raising, coolies, then up to
 * five movement steps toward Guangdong, followed by an offensive move. Each action spends the
 * character's Energie, Argent, Influence or Partisans through ActionsManager, so earlier steps can
 * leave too little for later ones. If no army is picked, it tries to raise a new one in a safe
 * district.
 */
using System.Collections.Generic;
using UnityEngine;

public class YunnanDriveTowardsGuangdong_AI : MonoBehaviour
{
    public AIManager ai;
    /// <summary>
    /// Province where temple demolition and tax collection are never used to fund reinforcements.
    /// </summary>
    public Province Yunnan;
    /// <summary>
    /// Reaching this province ends the movement loop in Resolve.
    /// </summary>
    public Province Guangdong;

    /// <summary>
    /// District where the south-east route turns: a unit standing here migrates toward "Est"
    /// instead.
    /// </summary>
    public ProvinceSpots Wuzhou;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        // Reclaiming runs for every army, not just the picked one, and before anything else, so it
        // uses Energie first (3 or more per reclaim).
        List<UniteCombattante> listA = pj.GetListArmies();
        UniteCombattante Unit = ai.PickArmyInList(listA);
        foreach(UniteCombattante uni in listA)
        {
            if (uni.provinceSpots != null && uni.provinceSpots.owner.CheckAlliance(uni.faction) == false && uni.provinceSpots.TestIfEnemyUnit(uni) == false && pj.Energie >= 3 && uni.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, uni, false);
            }
        }

            // Upkeep chain, of which at most one step runs. Pay when morale is 3 or lower and
            // affordable; plunder only at morale 2 or lower, outside the home province, in a
            // district with vitalite above 30; otherwise take the salute when loyalty is 50 or
            // lower.
            if (Unit != null && Unit.Soldats && pj.Energie >= 1 && pj.Argent >= Unit.calculatePay() && Unit.moral <= 3)
            {
                ActionsManager.manager.PayTroops(pj, Unit, false);
            }
            else if (Unit != null && Unit.moral <= 2 && pj.Energie >= 1 && Unit.provinceSpots.province != pj.faction.HomeProvince && Unit.provinceSpots.vitalite > 30)
            {
                ActionsManager.manager.Plunder(pj, Unit, false);
            }
            else if (Unit != null && Unit.loyaute <= 50 && pj.Energie >= 2)
            {
                ActionsManager.manager.TaketheSalute(pj, Unit, false);
            }

            // Reinforcement chain: levy when under 8000 men with 100 Argent. Otherwise, outside
            // Yunnan and with 100 Argent or less, tear down the district's temple (needs 50
            // Influence) or, failing that, collect next year's taxes in an owned district.
            if (Unit != null && Unit.manpower < 8000 && Unit.Soldats && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, Unit, false);
            }
            else if(Unit != null && Unit.manpower < 8000 && Unit.Soldats && Unit.province != Yunnan && Unit.provinceSpots.tornedDownBuddistTemples == false && pj.Argent <= 100)
            {
                if (pj.Energie >= 1 && pj.Influence >= 50)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, Unit.provinceSpots, false);
                }
                else if(pj.Energie >= 2 && pj.Partisans >= 15 && Unit.provinceSpots.owner == pj.faction)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, Unit.provinceSpots, false);
                }
            }
        else if(Unit != null && Unit.Soldats && Unit.manpower < 8000 && Unit.province != Yunnan && pj.Energie >= 2 && pj.Partisans >= 15 && Unit.provinceSpots.owner == pj.faction && pj.Argent <= 100)
        {
            ActionsManager.manager.CollectNextyearsTaxes(pj, Unit.provinceSpots, false);
        }

            if (Unit != null && Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Unit, false);
            }

            // The default heading is south-east; at Wuzhou it becomes east, and if no migration
            // target exists it falls back to an offensive target.
            ProvinceSpots Destination = ai.GetDestinationMigration(Unit, "SudEst");
            if (Unit != null && Unit.provinceSpots == Wuzhou)
            {
                Destination = ai.GetDestinationMigration(Unit, "Est");
            }

            if (Unit != null && Destination == null)
            {
                Destination = ai.GetDestinationOffensifSoldats(Unit);
            }
            if (Unit != null && Unit.province != Guangdong)
            {
            // Each pass either pins the unit or sends a moving token, then re-aims south-east
            // without the Wuzhou or offensive fallbacks. The loop stops after five passes, when
            // the unit is pinned, when Energie runs out, or when the unit is in Guangdong.
            for(int i = 0; Unit.Pinned == false && pj.Energie >= 1 && i < 5 && Unit.province != Guangdong; i++)
            {
                // When CalculateNoMoveChances exceeds loyalty, the unit refuses to move. It is
                // pinned, its controller loses 1 Energie, and the turn is spent levying (if the
                // district can supply the troops) or training low-quality troops. Example: a
                // chance of 60 against loyalty 45 pins the unit.
                if (Unit.CalculateNoMoveChances() > Unit.loyaute)
                {
                    Unit.Pinned = true;
                    Unit.Controller.Energie-=1;
                    if (Unit.Soldats && Unit.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, Unit, false);
                    }
                    else if (Unit.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, Unit, false);
                    }
                }
                else if (Destination != null)
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(Unit.provinceSpots, Destination, Unit);
                }
                Destination = ai.GetDestinationMigration(Unit, "SudEst");
            }
        }
        // Runs for any picked unit, whether or not it reached Guangdong or was pinned in the loop,
        // and repeats the same refusal check for the offensive move.
        if (Unit != null)
        {
            Destination = ai.GetDestinationOffensifSoldats(Unit);
            if (Destination != null)
            {
                if (Unit.CalculateNoMoveChances() > Unit.loyaute)
                {
                    Unit.Pinned = true;
                    Unit.Controller.Energie-=1;
                    if (Unit.Soldats && Unit.provinceSpots.SpotCanSupplyCurrentTroops() && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, Unit, false);
                    }
                    else if (Unit.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, Unit, false);
                    }
                }
                else
                {
                    SpawnUnitsManager.manager.SpawnMovingToken(Unit.provinceSpots, Destination, Unit);
                }
            }
            else
            {
                // With no offensive target, the turn goes to upkeep: up to two coolie recruitments
                // and two training rounds while quality is 0 or lower, each re-checking Energie.
                if (Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Unit, false);
                }

                if (Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, Unit, false);
                }

                if (pj.Energie >= 2 && Unit.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, Unit, false);
                }

                if (pj.Energie >= 2 && Unit.qualite <= 0)
                {
                    ActionsManager.manager.TrainTroops(pj, Unit, false);
                }
            }
        }

        if(Unit == null)
        {
            // Fallback when no army was picked: choose a safe district around the character's
            // location and found an army there, given 100 Argent, 100 Influence and 4 Energie.
            List<ProvinceSpots> ListSpotsGoEat = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);
            ProvinceSpots SpotGoEat = null;

            if (ListSpotsGoEat.Count > 0)
            {
                SpotGoEat = ai.PickDistrictInList(ListSpotsGoEat);
            }
            if (SpotGoEat != null && pj.Argent >= 100 && pj.Influence >= 100 && pj.Energie >= 4)
            {
                ActionsManager.manager.CreateArmy(pj, SpotGoEat, false);
                Debug.Log("BINGO!");
            }

        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
