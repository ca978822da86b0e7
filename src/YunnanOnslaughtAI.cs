/*
 * Runs one AI turn for a character whose picked army pushes south-east into Guangxi and then
 * fights there. Resolve follows the same order as the Guangdong drive: reclaim with every army,
 * then upkeep, reinforcement and coolies for the unit chosen by ai.PickArmyInList, then movement.
 * Until the unit is in Guangxi it takes up to five south-east steps; once there it makes an
 * offensive move, switching to infiltration against heavy odds. A character with no picked unit
 * tries to found an army, and one with no armies has its IA string set to
 * "ComebackInHomeProvinceAI".
 */
using System.Collections.Generic;
using UnityEngine;

public class YunnanOnslaughtAI : MonoBehaviour
{
    public AIManager ai;
    public Province Yunnan;
    public Province Guangxi;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listA = pj.GetListArmies();
        UniteCombattante Unit = ai.PickArmyInList(listA);
        foreach(UniteCombattante uni in listA)
        {
            if (uni.provinceSpots != null && uni.provinceSpots.owner.CheckAlliance(uni.faction) == false && uni.provinceSpots.TestIfEnemyUnit(uni) == false && pj.Energie >= 3 && uni.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, uni, false);
            }
        }

            // Paying also requires at least 5000 men; smaller low-morale units fall through to
            // plunder or the salute.
            if (Unit != null && Unit.Soldats && pj.Energie >= 1 && pj.Argent >= Unit.calculatePay() && Unit.moral <= 3 && Unit.manpower >= 5000)
            {
                ActionsManager.manager.PayTroops(pj, Unit, false);
            }
            else if (Unit != null && Unit.moral <= 2 && pj.Energie >= 1  && Unit.provinceSpots.province != pj.faction.HomeProvince && Unit.provinceSpots.vitalite > 30)
            {
                ActionsManager.manager.Plunder(pj, Unit, false);
            }
            else if (Unit != null && Unit.loyaute <= 50 && pj.Energie >= 2)
            {
                ActionsManager.manager.TaketheSalute(pj, Unit, false);
            }

            if (Unit != null && Unit.manpower < 8000 && Unit.Soldats && pj.Energie >= 2 && pj.Argent >= 100)
            {
                ActionsManager.manager.LeverTroupes(pj, Unit, false);
            }
            else if(Unit != null && Unit.manpower < 8000 && Unit.Soldats && Unit.province != Yunnan && Unit.provinceSpots.tornedDownBuddistTemples == false)
            {
                if (pj.Energie >= 1 && pj.Influence >= 50)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, Unit.provinceSpots, false);
                }
                else if(pj.Energie >= 2 && pj.Partisans >= 15 && (Unit.provinceSpots.owner == pj.faction))
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, Unit.provinceSpots, false);
                }
            }

            if (Unit != null && Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Unit, false);
            }

            // The heading is always south-east with no offensive fallback before the loop, so a
            // null destination means a pass makes no move.
            ProvinceSpots Destination = ai.GetDestinationMigration(Unit, "SudEst");

            if (Unit != null && Unit.province != Guangxi)
            {
            // Up to five passes. Each pass either pins the unit or moves it one token step, then
            // re-aims south-east. A pin happens when CalculateNoMoveChances exceeds loyalty: it
            // costs the controller 1 Energie and spends the turn levying or training.
            for(int i = 0; Unit.Pinned == false && pj.Energie >= 1 && i < 5 && Unit.province != Guangxi; i++)
            {
                if (Unit.CalculateNoMoveChances() > Unit.loyaute)
                {
                    Unit.Pinned = true;
                    Unit.Controller.Energie--;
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
        else if (Unit != null)
        {
            Destination = ai.GetDestinationOffensifSoldats(Unit);
            if (Destination != null)
            {
                // Odds check: more enemies than twice the unit's manpower, or morale of 1 or
                // lower, switches to infiltration, then to a random destination. Example: 4000 men
                // against 8001 enemies switches.
                if (Destination.NumberOfEnemyMenOnSPot(pj.faction) > Unit.manpower * 2 || Unit.moral <= 1)
                {
                    Destination = ai.GetDestinationInfiltration(Unit);
                    if (Destination == null)
                    {
                        Destination = ai.GetRandomDestination(Unit);
                    }
                }
            }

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
                // With no target, the turn goes to up to two coolie recruitments and two training
                // rounds while quality is 0 or lower.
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
            // Founding a new army needs a safe district around the character's location, 100
            // Argent, 100 Influence and 4 Energie.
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
        // With no armies in the list, the character's IA string changes even if an army was just
        // attempted above.
        if (listA.Count <= 0)
        {
            pj.IA = "ComebackInHomeProvinceAI";
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
