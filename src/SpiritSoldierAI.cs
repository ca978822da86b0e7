/*
 * Runs one turn of a peasant-rebel leader's AI. It picks the leader's working districts, brings
 * two reserve characters into play at set influence levels, and then spends the leader's energy on
 * actions through ActionsManager. Propaganda and chapter founding run on a random district every
 * third turn, and revolt takeovers run every fourth turn. Army steps run on every call: armies are
 * sorted by manpower, and only the largest one is sent on offensives or upgraded. A last pass
 * spends any leftover energy on the district where the faction's peasant relations are highest.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SpiritSoldierAI : MonoBehaviour
{
    public AIManager ai;
    public FactionManager Rebels;
    public PnjManager newperso;
    public PnjManager newperso2;
    public List<ProvinceSpots> ListeprovinceslotsHubei;
    public List<ProvinceSpots> ListeprovinceslotsSichuan;

    public void Resolve(PnjManager pj)
    {
        // Hubei and Sichuan use the district lists set in the inspector, and any other province
        // uses its own district list.
        var provinceslist = new List<ProvinceSpots>();
        var myarmies = new List<UniteCombattante>();

        // With no Localisation the list stays empty, and the district steps below are skipped.
        if(pj.Localisation != null)
        {
            if (pj.Localisation == SetUpAssociations.setup.Hubei)
            {
                provinceslist = ListeprovinceslotsHubei;
            }
            else if(pj.Localisation == SetUpAssociations.setup.Sichuan)
            {
                provinceslist = ListeprovinceslotsSichuan;
            }
            else provinceslist = pj.Localisation.ListeDistricts;
        }

        // Setting HorsJeu and Available to false means each reserve character is activated at most
        // once, the first time influence reaches 25 or 150.
        if(pj.Influence >= 25 && newperso.HorsJeu && newperso.Available)
        {
            newperso.HorsJeu = false;
            newperso.Available = false;
            newperso.ActifAsPnJ = true;
        }
        if (pj.Influence >= 150 && newperso2.HorsJeu && newperso2.Available)
        {
            newperso2.HorsJeu = false;
            newperso2.Available = false;
            newperso2.ActifAsPnJ = true;
        }
        // Turn 0 also passes this modulo test. Every active rebel peasant army in the leader's
        // province can be taken over in one call, as long as energy, partisans and influence stay
        // high enough at each check.
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            foreach (var item in ListManager.manager.GetListActiveArmees())
            {
                if (item.faction == Rebels && item.province == pj.Localisation && item.Peasants && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10)
                {
                    ActionsManager.manager.SpiritRebelsTakeOverRevolt(pj, item, false);
                }
            }
        }
        if (GameSetUp.setup.Turn % 3 == 0 && provinceslist.Count > 0)
        {
            // Sorting by a random key shuffles a new list, so the inspector lists keep their
            // order. Ties on the 0–99 key keep list order because LINQ ordering is stable.
            provinceslist = provinceslist.OrderByDescending(item => Random.Range(0, 100)).ToList();
            var choice = provinceslist[0];

            // Only one of these branches runs. A district at relation 78, with enough partisans,
            // gets leaflets rather than a chapter. Chapter founding also needs a turn divisible by
            // 6 and a free second army slot.
            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && choice.PeasantsRelationsFactions[pj.faction] < 80)
            {
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, choice, false);
            }
            else if(GameSetUp.setup.Turn % 6 == 0 && choice.PeasantsRelationsFactions[pj.faction] >= 75 && choice.Armee2Token.unit == null && pj.Energie >= 4 && pj.Influence >= 25)
            {
                ActionsManager.manager.FoundingNewChapter(pj, choice, false);
            }
            else if(choice.PeasantsRelationsFactions[pj.faction] >= 75 && choice.Armee2Token.unit == null && pj.Energie >= 1 && pj.Partisans >= 25 && pj.Influence >= 15)
            {
                ActionsManager.manager.GatheringLocalCoalition(pj, choice, false);
            }
        }

        myarmies = pj.GetListArmies();

        // Largest army first, so the offensive and upgrade steps below act on the strongest unit.
        myarmies = myarmies.OrderByDescending(item => item.manpower).ToList();
        foreach (var item in myarmies)
        {
            // Reclaiming needs the army's district to be held by a non-allied owner with no enemy
            // unit present.
            if (item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, item, false);
            }
            if (item.moral <= 3 && pj.Energie >= 1 && item.BoxingMaster)
            {
                ActionsManager.manager.MagicalBattleRituals(pj, item, false);
            }
        }
        if (myarmies.Count > 0)
        {
            var myunit = myarmies[0];
            ProvinceSpots destination = null;

            // && binds tighter than ||, so 3000 men always qualify, while 2600 men qualify only at
            // quality 2 or more.
            if (myunit.manpower >= 3000 || myunit.qualite >= 2 && myunit.manpower >= 2500)
            {
                destination = ai.GetDestinationOffensifSoldats(myunit);
            }

            if (destination != null && myunit != null)//Si le spot exist et l'unité aussi alors
            {
                // When the no-move roll beats loyalty, the unit stays pinned and its Controller,
                // who may not be pj, loses one energy.
                if (myunit.CalculateNoMoveChances() > myunit.loyaute)//Calcul des chances d'arret des troupes
                {
                    myunit.Pinned = true;
                    myunit.Controller.Energie--;
                }
                else
                {
                    if (pj.Energie >= 1 && myunit.moral < 6 && myunit.BoxingMaster)
                    {
                        ActionsManager.manager.MagicalBattleRituals(pj, myunit, false);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(myunit.provinceSpots, destination, myunit);
                }
            }
            if(!myunit.BoxingMaster && !myunit.TemporaryUnit && pj.Energie >= 2 && pj.Argent >= 2 && pj.Influence >= 5)
            {
                ActionsManager.manager.HiringBoxingMaster(pj, myunit, false);
            }
            if (myunit.BoxingMaster && myunit.qualite < 2 && pj.Energie >= 4)
            {
                ActionsManager.manager.TrainSpiritAndBody(pj, myunit, false);
            }
            if(myunit.BoxingMaster && pj.Partisans <= 0 && pj.Influence >= 5 && pj.Energie > 0)
            {
                ActionsManager.manager.HandpickPeasantFollowers(pj, myunit, false);
            }
        }

        if(pj.Energie >= 2 && provinceslist.Count > 0)
        {
            // Unlike the random pick above, this pass targets the district with the highest
            // peasant relation for the leader's faction.
            provinceslist = provinceslist.OrderByDescending(item => item.PeasantsRelationsFactions[pj.faction]).ToList();
            var choice = provinceslist[0];

            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && choice.PeasantsRelationsFactions[pj.faction] < 80)
            {
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, choice, false);
            }
            if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && choice.PeasantsRelationsFactions[pj.faction] < 80)
            {
                ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, choice, false);
            }
            if (choice.PeasantsRelationsFactions[pj.faction] >= 75 && choice.Armee2Token.unit == null && pj.Energie >= 4 && pj.Influence >= 25)
            {
                ActionsManager.manager.FoundingNewChapter(pj, choice, false);
            }
        }
    }
}
