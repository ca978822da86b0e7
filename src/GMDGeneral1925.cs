/*
 * Runs one turn for a general character of the Canton government. Resolve first claims vacant war
 * and finance posts, switching the character's IA to GMDGeneralissimo1925 when it holds or takes
 * the war post. It then reclaims districts, recruits coolies, and sends one picked army east, west
 * or on the offensive depending on its size. Afterwards it raises loyalty and hands all Argent and
 * Influence to a separate finance minister of the same faction. When the character has no armies,
 * it tries to create one or build forces in the first safe province.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GMDGeneral1925 : MonoBehaviour
{
    public AIManager ai;

    /// <summary>
    /// Queried by role name to find who currently holds the war and finance posts.
    /// </summary>
    public GovernmentManager govCanton;
    /// <summary>
    /// Post objects whose pj is set to this character when it takes the matching vacant role.
    /// </summary>
    public GovPostManagement Finances;
    public GovPostManagement War;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Resolve(PnjManager pj)
    {
        // The IA string changes here, but the rest of Resolve still runs this turn.
        if (pj.generalissimo)
        {
            pj.IA = "GMDGeneralissimo1925";
        }
        else if (govCanton.GetPjForRole("GuangzhouMinisterOfWar") == null)
        {
            // A vacant war ministry is claimed: the job is added, the War post points to this
            // character, and it becomes generalissimo.
            pj.AddJob("GuangzhouMinisterOfWar");
            War.pj = pj;
            pj.generalissimo = true;
            pj.IA = "GMDGeneralissimo1925";
        }


        // The finance ministry is claimed independently, so one character can take both posts in
        // the same turn.
        if (govCanton.GetPjForRole("GuangzhouFinanceMinistry") == null)
        {
            pj.AddJob("GuangzhouFinanceMinistry");
            Finances.pj = pj;
        }

        List<UniteCombattante> listArmees = pj.GetListArmies();

        // Later branches test this pick for null before reading its fields.
        UniteCombattante dudeToHandle = ai.PickArmyInList(listArmees);


        // Every army may reclaim a district at 3 Energie or more, when the spot's owner is not
        // allied with its faction and it holds no enemy unit.
        foreach (UniteCombattante usticheTroupiere in listArmees)
        {
            if(usticheTroupiere.provinceSpots != null && !usticheTroupiere.provinceSpots.owner.CheckAlliance(usticheTroupiere.faction) 
                && !usticheTroupiere.provinceSpots.TestIfEnemyUnit(usticheTroupiere) && pj.Energie >= 3
                && usticheTroupiere.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, usticheTroupiere, false);
            }
        }

        //Viatique
        if (dudeToHandle != null && dudeToHandle.coolies < dudeToHandle.manpower
            && dudeToHandle.Soldats && pj.Energie >= 1)
        {
            ActionsManager.manager.RecruitCoolies(pj, dudeToHandle, false);
        }

        // The default destination is eastward migration. The size branches below replace it
        // whenever an army was picked.
        ProvinceSpots jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Est");
        Debug.Log("general 1925 cas Est default");

        //Si l'armée du jour est faible
        if (dudeToHandle != null && dudeToHandle.manpower < 2000)
        {
            // Under 2000 manpower, the army counters enemies and falls back to westward migration.
            // An army of 1500 men with no enemy target goes west.
            jasagTarget = ai.GetDestinationContrerEnemy(dudeToHandle);

            if (jasagTarget == null)
            {
                jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Ouest");
                Debug.Log("general 1925 cas Ouest");
            }
        }
        //S'il est fort
        else if (dudeToHandle != null && dudeToHandle.manpower >= 2000)
        {
            // At 2000 manpower or more, it takes an offensive destination and falls back to
            // eastward migration.
            jasagTarget = ai.GetDestinationOffensifSoldats(dudeToHandle);

            if (jasagTarget == null)
            {
                jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Est");
                Debug.Log("general 1925 cas Est");
            }
        }

        // Logs only; the move itself is handled below.
        if(jasagTarget == SetUpAssociations.setup.Guangzhou && dudeToHandle != null)
		{
			// dudeToHandle is dereferenced here, only when it is not null.
			Debug.Log("<color=purple><b>CAS CANTON</b></color> " + dudeToHandle + " moving from " + dudeToHandle.provinceSpots 
			+ " à canton il y a " + SetUpAssociations.setup.Guangzhou.GetListUnitsOnSpot().Count + " unités");
		}


        if (dudeToHandle != null && jasagTarget != null) 
        {
            // Moving needs an unpinned unit and at least 1 Energie. Otherwise the reason is logged
            // and no training is tried here.
            if (!dudeToHandle.Pinned && pj.Energie >= 1)
            {
                // A no-move chance above loyaute pins the unit and costs its Controller 1 Energie.
                // Training is then tried if quality is below 2.
                if (dudeToHandle.CalculateNoMoveChances() > dudeToHandle.loyaute)
                {
                    dudeToHandle.Pinned = true;
                    dudeToHandle.Controller.Energie--;

                    if (dudeToHandle.qualite < 2 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, dudeToHandle, false);
                    }
                }
                else if (jasagTarget != null)
                {
                    Debug.Log("<color=purple><b>" + " JIANG : MOVE! " + jasagTarget + "<b></color>");
                    SpawnUnitsManager.manager.SpawnMovingToken(dudeToHandle.provinceSpots, jasagTarget, dudeToHandle);
                }
            }
            else
            {
                Debug.Log("<color=purple><b>" + " JIANG : Unit pinned? " + dudeToHandle.Pinned + "<b></color>");
                Debug.Log("<color=purple><b>" + " JIANG : Energie " + pj.Energie + "<b></color>");
            }
        }

        else if(dudeToHandle != null && pj.Energie >= 2)
        {
            // With no target at all, the picked army trains instead.
            ActionsManager.manager.TrainTroops(pj, dudeToHandle, false);
        }


        //Loyauté
        if (dudeToHandle != null && dudeToHandle.loyaute <= 50 
        && pj.Energie >= 2)
        {
            // Runs after the movement step whatever its outcome, for loyalty 50 or below.
            ActionsManager.manager.TaketheSalute(pj, dudeToHandle, false);
        }

        // Read after the posts may have been claimed above, so the minister can be this same
        // character.
        PnjManager ministreFinances = govCanton.GetPjForRole("GuangzhouFinanceMinistry");

        // When the general has armies, all its Argent and Influence go to a living finance
        // minister of the same faction other than this character.
        if (ministreFinances != null && ministreFinances != pj && pj.Energie >= 1 
        && !ministreFinances.isDead && pj.faction == ministreFinances.faction && listArmees.Count > 0)
        {
            // The transfer is skipped if this character is the minister, the minister is dead or
            // of another faction, or the character has no armies. SettAllResources runs on both
            // characters after the change.
            ministreFinances.Argent += pj.Argent;
            ministreFinances.Influence += pj.Influence;
            pj.Argent = 0;
            pj.Influence = 0;
            pj.SettAllResources();
            ministreFinances.SettAllResources();
        }

        // With no armies, nothing was transferred above, so Argent is still available for
        // CreateArmy.
        if(listArmees.Count == 0) // si j'ai pas d'armee en jeu
        {
            // Only the first safe province around the character's location is ever used.
            List<ProvinceSpots> listJasagTarget = ai.GetListOfSafeProvinces(pj.Localisation, pj.faction);

            if(pj.Energie >= 4 && pj.Argent >= 100 && listJasagTarget.Count > 0) // si j'ai de l'énergie
            {
                // Creating an army needs 4 Energie and 100 Argent, and ends Resolve.
                ActionsManager.manager.CreateArmy(pj, listJasagTarget[0], false);
                return;
            }

            // JOB - autres moyens
            else if(listJasagTarget.Count > 0 && listJasagTarget[0].Armee2Token.unit == null)
            {
                // JOB - Forces policières
                if(listJasagTarget[0].progression_IncreasePoliceForces >= 100 && pj.Energie > 0 && pj.Influence >= 25)
                {
                    // Police mobilisation needs the province's police progress at 100 or more and
                    // 25 Influence; it also ends Resolve.
                    ActionsManager.manager.MobilizeProvincialPolice(pj, listJasagTarget[0], false);
                    return;
                }

                // Rifle smuggling needs Minutan on the spot, 10 Influence and 10 Partisans, and an
                // empty second army slot.
                if(listJasagTarget[0].Minutan && pj.Energie > 0 && pj.Influence >= 10 && pj.Partisans >= 10)
                {
                    ActionsManager.manager.Smugglingrifles(pj, listJasagTarget[0], false);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
