/*
 * Runs one AI turn for a character. When Guangzhou's owner is allied with the character's faction,
 * it raises, pays and arms GMD combat units in Guangdong and hands surplus partisans and money to
 * fellow faction members. Otherwise it works where the character stands. With no armies it may
 * hire a bandit army present there, and it may move or pin its first army toward a target chosen
 * by the AI manager. It then tries to turn the least loyal hostile army in that province, or to
 * raise that army's loyalty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LiaoZongkhai1920 : MonoBehaviour
{
    public FactionManager GMD;
    public FactionManager Bandits;
    public Province Guangdong;
    public ProvinceSpots Guangzhou;
    public AIManager ai;

    public void Resolve(PnjManager pj)
    {
            if (Guangzhou.owner.CheckAlliance(pj.faction)) //si la province est sous control
            {
                foreach (UniteCombattante unit in ListManager.manager.GetListArmees()) //Upgrader les troupes du personnage
                {


                    // Only GMD units with manpower, a controller and a spot in Guangdong are
                    // handled; units in other provinces are left alone.
                    if (unit.faction == GMD && unit.manpower > 0 && unit.Controller != null && unit.Soldats && unit.provinceSpots != null && unit.province == Guangdong)
                    {
                        if (unit.manpower < 10000 && unit.moral > 2 && unit.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100) //Lever des troupes
                        {
                            ActionsManager.manager.LeverTroupes(pj, unit, false);
                        }
                        if (pj.Energie > 0 && pj.Argent >= unit.calculatePay() && !unit.Paid) //Payer les troupes
                        {
                            ActionsManager.manager.PayTroops(pj, unit, false);

                        }
                        // The whole GMD weapon stock goes to the first qualifying unit and is
                        // zeroed, so later units in the list get nothing from this step in the
                        // same call; machine guns below work the same way.
                        if (unit.manpower > unit.guns) //armer les troupes
                        {
                            unit.guns += GMD.Armes;
                            GMD.Armes = 0;
                        }
                        if (unit.manpower > 1000 && unit.loyaute > 50 && unit.moral > 2) //distribuer réserve infinie
                        {
                            unit.mitrailleuses += GMD.mitrailleuses;
                            GMD.mitrailleuses = 0;
                        }
                    }

                }

                // This test runs once, so transfers go on while the character still has 10 and
                // energy: e.g. with 70 money, 3 energy and two members at 20 money, each gets 10,
                // leaving 50 money and 1 energy.
                if (pj.Partisans > 50 || pj.Argent > 50) //Distribuer les fonds militaires et d'encadrement
                {
                    foreach (PnjManager pjs in GMD.GetListSelectedFactionMembers())
                    {
                        if (pjs != pj)
                        {
                            // Each transfer of 10 costs 1 energy and goes only to members below 50
                            // of that resource.
                            if (pj.Partisans >= 10 && pj.Energie > 0 && pjs.Partisans < 50)
                            {
                                pj.Partisans -= 10;
                                pjs.Partisans += 10;
                                pj.Energie -= 1;
                            }
                            if (pj.Argent >= 10 && pj.Energie > 0 && pjs.Argent < 50)
                            {
                                pj.Argent -= 10;
                                pjs.Argent += 10;
                                pj.Energie -= 1;
                            }
                        }
                    }
                }

            }
            else
            {
                #region LocalisationInconnue
                List<UniteCombattante> localisationconnue = pj.GetListArmies();
                Province localisationinconnue = pj.Localisation;
                List<UniteCombattante> triloyaute = localisationconnue.OrderByDescending(item => item.loyaute).ToList(); //tri par loyaute
                List<UniteCombattante> listarmiesbandits = new List<UniteCombattante>();
                // Both army slots of every district in the character's province are checked for
                // bandit units.
                foreach (ProvinceSpots spot in localisationinconnue.ListeDistricts)
                {
                    if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                    {
                        listarmiesbandits.Add(spot.Armee1Token.unit); //identifier armees de bandits
                    }
                    if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                    {
                        listarmiesbandits.Add(spot.Armee2Token.unit); //identifier armees de bandits
                    }
                }
                if (localisationconnue.Count == 0 && listarmiesbandits.Count > 0)  //si province ennemie, recruter une armnee de bandits
                {

                    foreach (UniteCombattante army in listarmiesbandits)
                    {
                        // Hiring needs 2 energy and half the army's pay; the first affordable
                        // bandit army is hired and the search stops.
                        if (pj.Energie >= 2 && pj.Argent >= army.calculatePay() * 0.5)
                        {
                            ActionsManager.manager.RecruitBandits(pj, army, false, false);
                            break;
                        }
                    }
                }
                // Read again so the step below sees the character's armies as they stand after any
                // hiring.
                localisationconnue = pj.GetListArmies();
                if (localisationconnue.Count > 0)//Si le perso à des armees dans la province
                {
                    UniteCombattante unit = localisationconnue[0];
                    ProvinceSpots spot = ai.GetDestinationContrerEnemy(unit);
                    if (spot != null && unit != null)
                    {
                        // When the no-move chance beats loyalty the army stays put: it is pinned,
                        // its controller (not necessarily this character) loses 1 energy, and it
                        // plunders if the character still has energy.
                        if (unit.CalculateNoMoveChances() > unit.loyaute)
                        {
                            unit.Pinned = true;
                            unit.Controller.Energie -= 1;
                            if (pj.Energie > 0)
                            {
                                ActionsManager.manager.Plunder(pj, unit, false);
                            }
                        }
                        else
                        {
                            SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, spot, unit);
                        }
                    }

                }
                #endregion

                #region TraitsVolontC3A9
                List<UniteCombattante> armPotentielles = new List<UniteCombattante>();
                foreach (UniteCombattante unit in ListManager.manager.GetListArmees()) //recuperer liste armees dans la province
                {
                    // Candidates are armies in the character's province with loyalty below 50,
                    // manpower, a controller and soldiers, whose faction is not allied to the
                    // character's.
                    if (unit.province == pj.Localisation && unit.loyaute < 50 && unit.manpower > 0 && unit.Controller != null && unit.Soldats && !unit.faction.CheckAlliance(pj.faction))
                    {
                        armPotentielles.Add(unit);
                    }

                }
                if (armPotentielles.Count > 0)
                {
                    // Only the least loyal candidate is acted on, and at most one of the three
                    // actions happens per call.
                    List<UniteCombattante> armees = armPotentielles.OrderBy(item => item.loyaute).ToList();
                    // Turning it needs loyalty of 20 or less, relations of at least 70 with the
                    // character's faction, money for its pay, influence 25 and energy 1; failing
                    // that, 25 money buys loyalty, or else 25 influence does.
                    if (armees[0].loyaute <= 20 && armees[0].RelationsFactions[pj.faction] >= 70
                        && pj.Argent >= armees[0].calculatePay() && pj.Influence >= 25 && pj.Energie >= 1)                    //si amenee a faible loyaute, chnager de camp
                    {
                        ActionsManager.manager.SwitchArmySide(pj, armees[0], false);
                    }
                    else
                    if (pj.Argent >= 25 && pj.Energie >= 1)                          //sinon si argent, remonter la loyaute
                    {
                        ActionsManager.manager.BribeWithMoney(pj, armees[0], false);
                    }
                    else
                    if (pj.Influence >= 25 && pj.Energie >= 1)                          //sinon si influence, remonter la loyaute
                    {
                        ActionsManager.manager.BribeWithHonor(pj, armees[0], false);

                    }
                }
                #endregion

            }

    }
}
