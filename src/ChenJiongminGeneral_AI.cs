/*
 * Runs one turn for a Chen Jiongming faction general: it picks one army through AIManager,
 * reclaims districts, chooses a destination by that army's size, and then moves the army or trains
 * it. The general's money and influence are then pooled into the ChenJiongming character. A
 * general with no armies tries to create one or to raise local police or militia.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class ChenJiongminGeneral_AI : MonoBehaviour
{
    public AIManager ai;
    
    public PnjManager ChenJiongming;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> combattants = pj.GetListArmies();
        UniteCombattante Soldats = ai.PickArmyInList(combattants);


        foreach(UniteCombattante expedition in combattants)
        {
            if (expedition.provinceSpots != null)
            {
                if (!expedition.provinceSpots.owner.CheckAlliance(expedition.faction) && !(expedition.provinceSpots.TestIfEnemyUnit(expedition)) && pj.Energie >= 3 && expedition.manpower > 0) { ActionsManager.manager.ReclaimDistrict(pj, expedition, false); }
            }
        }
        if (Soldats != null && Soldats.coolies < Soldats.manpower && Soldats.Soldats && pj.Energie >= 1) { ActionsManager.manager.RecruitCoolies(pj, Soldats, false); }

        // The westward default is overridden by size. At 6000 manpower or less the army counters
        // an enemy, falling back north-east; at 12000 or more it goes on the offensive, falling
        // back south-west; sizes in between keep the west target.
        var destination = ai.GetDestinationMigration(Soldats, "Ouest");

        if (Soldats != null && Soldats.manpower <= 6000) { destination = ai.GetDestinationContrerEnemy(Soldats);
            if (destination == null) { destination = ai.GetDestinationMigration(Soldats, "NordEst"); }
        }
        else if (Soldats != null && Soldats.manpower >= 12000) { destination = ai.GetDestinationOffensifSoldats(Soldats); 
            if(destination == null) { destination = ai.GetDestinationMigration(Soldats, "SudOuest"); }
        }
       

        

        if (Soldats != null && destination != null)
        { if (!Soldats.Pinned && pj.Energie >= 1)
            {
                if (Soldats.CalculateNoMoveChances() > Soldats.loyaute) { Soldats.Pinned = true; Soldats.Controller.Energie--;
                    if (Soldats.qualite < 2 && pj.Energie >= 2) { ActionsManager.manager.TrainTroops(pj, Soldats, false); }

                }
                else if (destination != null) { SpawnUnitsManager.manager.SpawnMovingToken(Soldats.provinceSpots, destination, Soldats); }
            }


        }
        else if (Soldats != null && pj.Energie >= 2)  { ActionsManager.manager.TrainTroops(pj, Soldats, false); }


        if (Soldats != null && Soldats.loyaute <= 50 && pj.Energie >= 2) { ActionsManager.manager.TaketheSalute(pj, Soldats, false); }
        // Runs only while the general has Energie, ChenJiongming is alive and in the same faction,
        // and the general has armies. Everything the general holds moves over, so 300 Argent here
        // adds 300 there and leaves 0.
        if(pj.Energie >= 1 && !ChenJiongming.isDead && pj.faction == ChenJiongming.faction && combattants.Count > 0)
        {
            ChenJiongming.Argent += pj.Argent; ChenJiongming.Influence += pj.Influence; pj.Argent = 0; pj.Influence = 0;
            pj.SettAllResources(); ChenJiongming.SettAllResources();

        }
        
        // With no armies the general uses the first safe district. Creating an army also sets IA
        // to "LocalBanditWarlord"; otherwise an empty second army slot lets it mobilize police or
        // militia.
        if(combattants.Count == 0)
        {
            var spots = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);

             if(pj.Energie >= 4 && pj.Argent >= 100 && spots.Count > 0) { ActionsManager.manager.CreateArmy(pj, spots[0], false); pj.IA = "LocalBanditWarlord"; }
             else if(spots.Count > 0 && spots[0].Armee2Token.unit == null)
            {

                 if(spots[0].progression_IncreasePoliceForces >= 100 && pj.Energie > 0 && pj.Influence >= 25) { ActionsManager.manager.MobilizeProvincialPolice(pj, spots[0], false); }
                else if(spots[0].Minutan && pj.Energie > 0 && pj.Influence >= 10 && pj.Partisans >= 10) { ActionsManager.manager.MobilizeMinutan(pj, spots[0], false); }
                
            }      
            

        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
