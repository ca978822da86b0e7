/*
 * Runs one turn for a scripted commander whose armies act in random order. Each army reclaims
 * unallied districts, may raise troops, is paid or made regular on even turns, hires coolies,
 * moves by province, and may raise troops again. When the commander has no armies, it instead
 * recruits Bandits-faction units found in the districts of its own location. All actions draw on
 * pj.Energie and pj.Argent, so the random order decides which armies get served.
 */
using System.Linq;
using UnityEngine;

public class HeJian1927AI : MonoBehaviour
{
  public AIManager ai;

  public Province Anhui;
  public Province Jiangsu;
  public ProvinceSpots Shanghai;
  public FactionManager Bandits;



  public void Resolve(PnjManager pj)
  {


    var armees = pj.GetListArmies();

    //armées.

    armees = armees.OrderByDescending(item => Random.Range(1, 11)).ToList();

    foreach (var a in armees)
    {
      //Occupe toutes les districts ennemis dans le domaine de chaque armées avec la possibilité de s'y approvisionner y si possible.
      if (a.provinceSpots != null && !a.provinceSpots.Desert && !a.provinceSpots.owner.CheckAlliance(a.faction))
      {
        if (!a.provinceSpots.TestIfEnemyUnit(a))
        {
          if (pj.Energie >= 3 && a.manpower > 0)
          {
            ActionsManager.manager.ReclaimDistrict(pj, a);
          }
        }
      }

      // This early raise applies only to armies under 2000 men. The later raise after movement
      // uses a 15000 cap and does not check the spot, so one army can raise twice in a pass if
      // energy and money allow.
      if (a.Soldats && a.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && a.moral > 3 && a.loyaute > 50 && a.provinceSpots != null)
      {
        ActionsManager.manager.LeverTroupes(pj, a);
      }

      // On even turns, an unpaid army with loyalty under 50 or morale at most 3 is either made
      // regular, if it is a bandit unit, or paid. Both actions need money at least equal to its
      // pay.
      if (GameSetUp.setup.Turn % 2 == 0 && a.provinceSpots != null && !a.Paid)
      {
        if (a.loyaute < 50 || a.moral <= 3)
        {
          if (a.Bandits && pj.Energie >= 1 && pj.Argent >= a.calculatePay())
          {
            ActionsManager.manager.TurnIntoRegular(pj, a);
          }
          else if (pj.Energie >= 1 && pj.Argent >= a.calculatePay())
          {
            ActionsManager.manager.PayTroops(pj, a);
          }
        }
      }

      if (a.coolies < a.manpower && a.Soldats && pj.Energie >= 1)
      {
        ActionsManager.manager.RecruitCoolies(pj, a);
      }

      if (a.provinceSpots != null && !a.Pinned)
      {
        ProvinceSpots destinationArmee = ai.GetDestinationBestSupplied(a);

        // Anhui armies head "NordEst", and Jiangsu armies close on the Shanghai spot only while it
        // is not allied to the commander. All other armies take the offensive target, and a null
        // result falls back to a random destination.
        if (a.provinceSpots.province == this.Anhui)
        {
          destinationArmee = ai.GetDestinationMigration(a, "NordEst");
        }
        else if (a.provinceSpots.province == this.Jiangsu && !this.Shanghai.owner.CheckAlliance(pj.faction))
        {
          destinationArmee = ai.GetSpotTowardSecondaryCity(a.provinceSpots, a);
        }
        else
        {
          destinationArmee = ai.GetDestinationOffensifSoldats(a);
        }


        if (destinationArmee == null)
        {
          destinationArmee = ai.GetRandomDestination(a);
        }

        if (destinationArmee != null && a != null)
        {
          //si l'unité veut bouger
          //peut il bouger - Pinnage
          if (a.CalculateNoMoveChances() > a.loyaute)
          {
            a.Pinned = true;
            a.Controller.Energie--;
            // arretez l'ai d'agir
            //Démoralise
            if (a.moral < 3)
            {
              ActionsManager.manager.Plunder(pj, a);
            }          
          }
          else
          {
            //Hire des coolies.
            if (a.coolies < a.manpower && a.Soldats && pj.Energie >= 3)
            {
              ActionsManager.manager.RecruitCoolies(pj, a);
            }
            SpawnUnitsManager.manager.SpawnMovingToken(a.provinceSpots, destinationArmee, a);
          }
        }
      }

      if (a.Soldats && a.manpower < 15000 && pj.Energie >= 2 && pj.Argent >= 100 && a.moral > 3 && a.loyaute > 50)
      {
        ActionsManager.manager.LeverTroupes(pj, a);
      }


    }

    // This runs only when there are no armies at all. Both army tokens of every district in the
    // commander's location are scanned for Bandits-faction units, and each is recruited while 2
    // energy and half its pay remain; for example, a pay of 300 needs 150 money.
    if (armees.Count <= 0)
    {

      var listArmyBandits = new System.Collections.Generic.List<UniteCombattante>();

      foreach (var ds in pj.Localisation.ListeDistricts)
      {
        if (ds.Armee1Token.unit != null && ds.Armee1Token.unit.faction == this.Bandits)
        {
          listArmyBandits.Add(ds.Armee1Token.unit);
        }
        if (ds.Armee2Token.unit != null && ds.Armee2Token.unit.faction == this.Bandits)
        {
          listArmyBandits.Add(ds.Armee2Token.unit);
        }
      }

      if (listArmyBandits.Count > 0)
      {
        foreach (var a in listArmyBandits)
        {
          if (pj.Energie >= 2 && pj.Argent >= a.calculatePay() * 0.5)
          {
            ActionsManager.manager.RecruitBandits(pj, a, false, false);
          }
        }
      }
    }
  }
}
