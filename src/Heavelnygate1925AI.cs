/*
 * Plays one turn for a scripted commander. It may take over rebel peasant armies, work on peasant
 * relations in one spot from its defence list, and act with its armies. Leftover energy goes to
 * the listed spot with the best relations. Turn numbers divisible by 4, 3 and 6 gate separate
 * blocks, so turn 12 runs all of them. Only the army with the most manpower moves, and it is the
 * one given a boxing master, training and followers.
 */
using System.Linq;
using UnityEngine;

public class Heavelnygate1925AI : MonoBehaviour
{
  public AIManager ai;

  public FactionManager Rebels;

  [Space(3)]

  public System.Collections.Generic.List<ProvinceSpots> ListeprovincesToDefend;

  public void Resolve(PnjManager pj)
  {

    // This pick is reused by the every-third-turn block, which is skipped when it returns null.
    var spots = ai.PickSpotInList(this.ListeprovincesToDefend);

    // Every fourth turn, each active Rebels-faction peasant army in the commander's own province
    // is taken over while 2 energy and at least 10 partisans and influence remain.
    if (GameSetUp.setup.Turn % 4 == 0)
    {

      var listArmyRebels = ListManager.manager.GetListActiveArmees();

      foreach (var a in listArmyRebels)
      {
        if (a.faction == this.Rebels && a.province == pj.Localisation && a.Peasants && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10)
        {
          ActionsManager.manager.SpiritRebelsTakeOverRevolt(pj, a);
        }
      }
    }


    if (GameSetUp.setup.Turn % 3 == 0 && spots != null)
    {


      // The relation actions below run whether or not this travel happened.
      if (spots != null && spots.province != pj.Localisation && pj.Energie > 1)
      {
        ActionsManager.manager.Voyager(pj, spots.province);
      }

      // Only one of three actions runs. Leaflets come first while relations are under 80.
      // Otherwise, with relations at 75 or more and an empty second army token, a new chapter is
      // founded on turns divisible by 6, or else a local coalition is gathered. A relation of 77
      // with too few partisans for leaflets can therefore still reach the later branches.
      if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && spots.PeasantsRelationsFactions[pj.faction] < 80)
      {
        ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, spots);
      }
      else if (GameSetUp.setup.Turn % 6 == 0 && spots.PeasantsRelationsFactions[pj.faction] >= 75 && spots.Armee2Token.unit == null
      && pj.Energie >= 4 && pj.Influence >= 25)
      {
        ActionsManager.manager.FoundingNewChapter(pj, spots);
      }
      else if (spots.PeasantsRelationsFactions[pj.faction] >= 75 && spots.Armee2Token.unit == null
      && pj.Energie >= 1 && pj.Partisans >= 25 && pj.Influence >= 15)
      {
        ActionsManager.manager.GatheringLocalCoalition(pj, spots);
      }

    }


    var armees = pj.GetListArmies();

    //armées.

    armees = armees.OrderByDescending(item => item.manpower).ToList();

    foreach (var a in armees)
    {

      //Occupe toutes les districts ennemis dans le domaine de chaque armées avec la possibilité de s'y approvisionner y si possible.
      if (a.provinceSpots != null && !a.provinceSpots.owner.CheckAlliance(a.faction))
      {
        if (!a.provinceSpots.TestIfEnemyUnit(a))
        {
          if (pj.Energie >= 3 && a.manpower > 0)
          {
            ActionsManager.manager.ReclaimDistrict(pj, a);
          }
        }
      }

      if (a.moral <= 3 && pj.Energie >= 1 && a.BoxingMaster)
      {
        ActionsManager.manager.MagicalBattleRituals(pj, a);
      }


      // Once energy falls below 2 the loop stops, leaving later, smaller armies without reclaiming
      // or rituals this turn.
      if (pj.Energie < 2)
      {
        break;
      }

    }


    if (armees.Count > 0)
    {
      //premiere armée bouge.
      UniteCombattante armeeActive1 = armees[0];
      ProvinceSpots destinationArmee = ai.GetDestinationInfiltration(armeeActive1);

      // The && binds tighter than ||, so 3000 men is enough on its own, or 2500 with quality 2.
      // For example, 2600 men at quality 2 takes the offensive target, while at quality 1 it
      // infiltrates.
      if (armeeActive1.manpower >= 3000 || armeeActive1.qualite >= 2 && armeeActive1.manpower >= 2500)
      {
        destinationArmee = ai.GetDestinationOffensifSoldats(armeeActive1);
      }

      if (destinationArmee != null && armeeActive1 != null)
      {
        //si l'unité veut bouger
        //peut il bouger - Pinnage
        if (armeeActive1.CalculateNoMoveChances() > armeeActive1.loyaute)
        {
          armeeActive1.Pinned = true;
          armeeActive1.Controller.Energie = armeeActive1.Controller.Energie - 1;
          // arretez l'ai d'agir                       
        }
        else
        {

          if (pj.Energie > 1 && armeeActive1.moral < 6 && armeeActive1.BoxingMaster)
          {
            ActionsManager.manager.MagicalBattleRituals(pj, armeeActive1);
          }
          //il bouge et ping le tech
          SpawnUnitsManager.manager.SpawnMovingToken(armeeActive1.provinceSpots, destinationArmee, armeeActive1);

        }
      }
      // These upgrades apply whether the first army moved, was pinned or found no destination.
      if (!armeeActive1.BoxingMaster && !armeeActive1.TemporaryUnit && pj.Energie >= 2 && pj.Argent >= 2 && pj.Influence >= 5)
      {
        ActionsManager.manager.HiringBoxingMaster(pj, armeeActive1);
      }

      if (armeeActive1.BoxingMaster && armeeActive1.qualite < 2 && pj.Energie >= 4)
      {
        ActionsManager.manager.TrainSpiritAndBody(pj, armeeActive1);
      }

      if (armeeActive1.BoxingMaster && pj.Partisans <= 0 && pj.Influence >= 5 && pj.Energie > 0)
      {
        ActionsManager.manager.HandpickPeasantFollowers(pj, armeeActive1);
      }

    }

    if (pj.Energie >= 2)
    {
      // The field itself is reordered by relation, highest first, and keeps that order; taking
      // element 0 then needs a non-empty list.
      this.ListeprovincesToDefend = this.ListeprovincesToDefend.OrderByDescending(item => item.PeasantsRelationsFactions[pj.faction]).ToList();
      spots = this.ListeprovincesToDefend[0];

      if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && spots.PeasantsRelationsFactions[pj.faction] < 80)
      {
        ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, spots);
      }

      // The leaflet check repeats, with values re-read after the first call has spent resources,
      // so leaflets can be handed out twice in one turn.
      if (pj.Energie >= 2 && pj.Partisans >= 5 && pj.Influence >= 5 && spots.PeasantsRelationsFactions[pj.faction] < 80)
      {
        ActionsManager.manager.SpiritSoldiersLeafletsAndSlogans(pj, spots);
      }

      // Founding a chapter here has no turn condition, unlike the every-sixth-turn branch above.
      if (spots.PeasantsRelationsFactions[pj.faction] >= 75 && spots.Armee2Token.unit == null
      && pj.Energie >= 4 && pj.Influence >= 25)
      {
        ActionsManager.manager.FoundingNewChapter(pj, spots);
      }

    }


  }
}
