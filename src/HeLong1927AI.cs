/*
 * Plays one turn for a scripted commander over all active armies of its subfaction, taken in
 * random order. Each army may get morale training, reclaim districts, hire coolies, move and raise
 * troops. The province fields steer routes and limit where reclaiming and raising happen, so
 * armies in Guangdong reclaim and raise troops more freely than elsewhere.
 */
using System.Linq;
using UnityEngine;

public class HeLong1927AI : MonoBehaviour
{
  public AIManager ai;
  public Province Jiangxi;
  public Province Guangdong;
  public Province Fujian;
  public Province Zheijiang;

  public void Resolve(PnjManager pj)
  {

    // An ascending sort on random keys from 1 to 10 only scrambles the order, and armies earlier
    // in the list get first use of the shared energy.
    var listOfSoldat = ListManager.manager.GetListActiveArmeesForSubfaction(pj.subfaction).OrderBy(item => Random.Range(1, 11)).ToList();

    foreach (var a in listOfSoldat)
    {

      if (a.moral <= 3 && pj.Energie >= 1 && a.PropagandaSection)
      {
        ActionsManager.manager.TchonPoliticalTraining(pj, a);
      }

      if (a.provinceSpots != null && !a.provinceSpots.Desert && !a.provinceSpots.owner.CheckAlliance(a.faction))
      {

        if (!a.provinceSpots.TestIfEnemyUnit(a))
        {
          if (pj.Energie >= 3 && a.manpower > 0)
          {
            // Outside Guangdong, reclaiming happens only on turns divisible by 5, for example on
            // turn 10 but not on turn 11.
            if (GameSetUp.setup.Turn % 5 == 0 || a.provinceSpots.province == this.Guangdong)
            {
              ActionsManager.manager.ReclaimDistrict(pj, a);
            }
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

        // Jiangxi and Fujian armies migrate "SudEst" and Zheijiang armies migrate "Sud". The rest
        // seek an offensive target, with a random destination as fallback.
        if (a.provinceSpots.province == this.Jiangxi || a.provinceSpots.province == this.Fujian)
        {
          destinationArmee = ai.GetDestinationMigration(a, "SudEst");
        }
        else if (a.provinceSpots.province == this.Zheijiang)
        {
          destinationArmee = ai.GetDestinationMigration(a, "Sud");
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

      // Troops are raised only in Guangdong and only below 10000 men, with 2 energy, 100 money,
      // morale above 3 and loyalty above 50.
      if (a.provinceSpots != null && a.provinceSpots.province == this.Guangdong && a.Soldats && a.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && a.moral > 3 && a.loyaute > 50)
      {
        ActionsManager.manager.LeverTroupes(pj, a);
      }


    }
  }

}
