using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-turn AI for a railway general: pays, reinforces and moves its armies, with armoured trains
/// shuttling between the Manzhouli and Mukden termini.
/// </summary>
public class CERpatrol : MonoBehaviour
{

    public AIManager ai;
    [Space(5)]

    public ProvinceSpots Manzhouli;
    public ProvinceSpots Harbin;
    public ProvinceSpots Mukden;
    public ProvinceSpots ActualTerminus;
    [Space(2)]

    public List<ProvinceSpots> Railways; 

    [Space(5)]

    public Province Jilin;
    public Province Fengtian;
    [Space(2)]

    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        if(ActualTerminus == null)
        {
            // The first patrol heads toward Manzhouli when no terminus is set yet.
            ActualTerminus = Manzhouli;
        }

        List<UniteCombattante> ArmeesPerso = pj.GetListArmies();
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // On even turns the most loyal and best-armed units act first and get first call on
            // Energie and Argent; on odd turns the order is random.
            ArmeesPerso = ArmeesPerso.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            ArmeesPerso = ArmeesPerso.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }
        foreach (UniteCombattante unit in ArmeesPerso)
        {
            // vérifier s'il y a un district libre ou pas encore à nous à reprendre en premier quand on a le timing optimal
            // MISE EN SERVICE DE L4ACTION RECLAMER == ENERGIE 3
            if(unit.provinceSpots!= null && !unit.provinceSpots.Desert && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0){
                ActionsManager.manager.ReclaimDistrict(pj,unit);
            }

            // on rééquipe les armées sur rail que l'on trouve dans les provincespots
            if (unit.provinceSpots != null && unit.armoredTrain > 0)
            {
                if (!unit.Paid)
                {
                    ActionsManager.manager.PayTroops(pj, unit);
                    unit.Tresorier = pj;
                }

                if (unit.Soldats && unit.armoredTrain > 0 && unit.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit); // POSSIBILITE PERMANENTE
                }

                // Example: training is attempted on turns 5, 10 and 15 for units of qualite 0 or
                // 1, with no Energie check here.
                if (GameSetUp.setup.Turn % 5 == 0 /*POSSIBILITE PERMANENTE*/ && unit.qualite < 2)
                {
                    ActionsManager.manager.TrainTroops(pj, unit);
                }
                if (GameSetUp.setup.Turn % 2 == 0 && unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                }
            }
            else if(GameSetUp.setup.Turn % 3 == 0)
            {
                // SI LES TROUPES N'ONT PAS ETE PAYEE RECENTMENTS
                if (unit.provinceSpots != null && !unit.Paid && unit.loyaute < 60)
                {
                    // Bandit units are turned into regulars instead of simply paid when the pay is
                    // affordable.
                    if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, unit);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unit);
                        unit.Tresorier = pj;
                    }
                }

                #region CAV
                if (unit.Cavalry)
                {
                    // on recrute des cavaliers
                    if (unit.manpower < 1000 && unit.provinceSpots != null && unit.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
                    {
                        ActionsManager.manager.RecruitMoreHorsemen(pj, unit);
                    }

                    // on prend du bétail pour nourrir les cavaliers
                    if (unit.cattle < unit.manpower && pj.Energie > 0 && unit.provinceSpots != null && unit.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.SeizeLivestock(pj, unit);
                    }
                }
                #endregion
                else
                {
                    // on recrute des hommes si les troupes sont payées
                    if (unit.Soldats && unit.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50)
                    {
                        ActionsManager.manager.LeverTroupes(pj, unit);
                    }
                    else if (unit.Soldats && unit.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral >= 3 && unit.loyaute > 30)
                    {
                        ActionsManager.manager.LeverTroupes(pj, unit);
                    }

                    // on recrute des coolies pour faciliter le déplacement
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                }
            }

            

            // on cherche un déplacement
            ProvinceSpots destination = null;
            #region TRAINS
            // on regarde les possibilités de destination avec priorité aux ferreux
            if (unit.armoredTrain > 0 && Railways.IndexOf(unit.provinceSpots)>=0)
            {
                destination = ai.GetRailPatrolOffensiveDestination(unit, Railways);

                if (destination == null)
                {
                    // On reaching a terminus the patrol turns round; a hostile Harbin seen from
                    // Jilin or Fengtian, or a hostile Mukden, then overrides the direction.
                    if (unit.provinceSpots == Manzhouli)
                    {
                        ActualTerminus = Mukden;
                    }

                    if (unit.provinceSpots == Mukden)
                    {
                        ActualTerminus = Manzhouli;
                    }

                    if (!Harbin.owner.CheckAlliance(pj.faction) && (unit.province == Jilin || unit.province == Fengtian))
                    {
                        ActualTerminus = Manzhouli;
                    }
                    else
                    {
                        if (!Mukden.owner.CheckAlliance(pj.faction))
                        {
                            ActualTerminus = Mukden;
                        }
                    }

                    destination = ai.GetRailPatrolDestination(unit, ActualTerminus, Railways);
                    Debug.Log("DESTINATION TRAIN: " + destination);

                    if (destination == null)
                    {
                        if (unit.provinceSpots == Manzhouli)
                        {
                            ActualTerminus = Mukden;
                        }

                        if (unit.provinceSpots == Mukden)
                        {
                            ActualTerminus = Manzhouli;
                        }
                    }
                }
            }
            #endregion
            #region NON-TRAINS
            else
            {
                if (!unit.Paid)
                {
                    // si les troupes sont impayées on essaye de les faire migrer vers le SO
                    destination = ai.GetDestinationMigration(unit, "SudOuest");
                }
                else
                {
                    // sinon on essaye de les faire se rendre sur un front préférentiellement hors concessions
                    destination = ai.GetDestinationInfiltration(unit);
                }

                // Non-cavalry units are not sent into desert; they fall back to an offensive
                // target and then toward the capital.
                if (destination == null || (destination.Desert && !unit.Cavalry))
                {
                    destination = ai.GetDestinationOffensifSoldats(unit);
                }

                if (destination == null)
                {
                    // sinon on les replace en direction de la capitale
                    destination = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
                }
            }
            #endregion
            if (destination != null && unit!=null)
            {
                // When the no-move roll beats loyalty the unit stays pinned and costs its
                // Controller 1 Energie; the Controller may differ from pj.
                if (unit.CalculateNoMoveChances() > unit.loyaute)
                {
                    unit.Pinned = true;
                    unit.Controller.Energie -= 1;

                    if (unit.Soldats && pj.Energie >= 1 && unit.moral<=2 && unit.provinceSpots.province.owner != pj.faction)
                    {
                        ActionsManager.manager.Plunder(pj, unit);
                    }

                    // on prend du bétail pour nourrir les cavaliers
                    if (unit.Cavalry && unit.cattle < unit.manpower && pj.Energie > 0 && unit.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.SeizeLivestock(pj, unit);
                    }

                    // This block and the next are identical, so a pinned unit can recruit coolies
                    // twice in one turn.
                    if (!unit.Cavalry && unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }

                    // on recrute des coolies pour faciliter le déplacement
                    if (!unit.Cavalry && unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                }
                else
                {
                    // on prend du bétail pour nourrir les cavaliers
                    if (unit.Cavalry && unit.cattle < unit.manpower && pj.Energie > 0 && unit.provinceSpots.Steppe)
                    {
                        ActionsManager.manager.SeizeLivestock(pj, unit);                        
                    }
                    else if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }                    

                    // on spawn le déplacement si il y en a un possible
                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, destination, unit);
                }
            }
        }

        // on vérifie si des unités ne sont pas payées
        bool unpaidTroops=false;
        foreach (UniteCombattante unit in ArmeesPerso)
        {
            if (!unit.Paid)
            {
                unpaidTroops = true;
                break;
            }
        }

        // si le joueur n'a pas d'argent
        if (pj.Argent < 100)
        {
            // et qu'il y a des troupes pas payées ou qu'il a moins de 3000 soldats
            if (unpaidTroops || pj.GetNumberOfSoldiers() < 3000)
            {
                // on extrait 10% des capitaux du personnage le plus riche de la faction
                PnjManager riche = pj.faction.GetRichestFactionCharacter();

                if(riche != null && riche != pj)
                {
                    // Example: a richest member holding 1,250 gives FloorToInt(125.0) = 125 to pj.
                    // Nothing moves when pj is already the richest.
                    int cashtoget = Mathf.FloorToInt(riche.Argent*0.10f);
                    pj.Argent = pj.Argent + cashtoget;
                    riche.Argent = riche.Argent -cashtoget;
                }
            }
        }


        // si le général n'a pas de QG ou de garnison, il enrole des bandits
        if (ArmeesPerso.Count <= 1)
        {
            List<UniteCombattante> ListeBandits = new List<UniteCombattante>();
            foreach (ProvinceSpots item in pj.Localisation.ListeDistricts)
            {
                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(item.Armee1Token.unit);
                }
                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(item.Armee2Token.unit);
                }
            }

            if(ListeBandits.Count > 0)
            {
                foreach (UniteCombattante item in ListeBandits)
                {
                    // Bandit hire needs half their pay in Argent; the return stops after the first
                    // hire and ends Resolve.
                    if (pj.Energie >= 2 && pj.Argent >= item.calculatePay()*0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, item);
                        return;
                    }
                }
            }
        }


    }
}
