/*
 * Runs one turn for a guerrilla NPC. On even turns, or when it has no armies, it picks one random
 * district of its home province and tries a chain of peasant-organising actions, each gated by
 * energy, partisans, influence and peasant relations. Every army then acts each turn: it reclaims
 * districts, gets political work, and Red Guard units recruit while militias are converted into
 * Red Guards. Finally each army moves by infiltration, or every fifth turn to a random spot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RedGuerilla1927 : MonoBehaviour
{
    public AIManager ai;


    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> ListeDArmes = pj.GetListArmies();
        // The random key is computed once per army, but with only 10 values ties are common, and
        // the stable sort keeps tied armies in their original order.
        ListeDArmes = ListeDArmes.OrderByDescending(item => Random.Range(1, 11)).ToList();
        Province capital = pj.Localisation;
        
        // On odd turns with at least one army, only the army loop below runs.
        if (GameSetUp.setup.Turn % 2 == 0 || ListeDArmes.Count <= 0)
        {
            List<ProvinceSpots> ListeDistricts = capital.ListeDistricts;

            if (ListeDistricts.Count > 0 )
            {
                ProvinceSpots ARM1D = null;
                // All the actions below target this one randomly chosen district. Each condition
                // is read after the previous action has run, so changes made by one action can
                // enable or block the next. Indexing PeasantsRelationsFactions throws if the
                // faction has no entry.
                ListeDistricts = ListeDistricts.OrderBy(item => Random.Range(0, 100)).ToList();

                ARM1D = ListeDistricts[0];
                //SOIT LA CONVERSION EN REVOLTE EST EN PRIORITE
                if (ARM1D.Armee1Token.unit != null && ARM1D.PeasantsRelationsFactions[pj.faction] >= 90 &&
                    pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && ARM1D.Armee1Token.unit.Peasants &&
                    ARM1D.Armee1Token.unit.Rebels && ARM1D.Armee1Token.unit.faction.nom== "factionPeasantRebels")
                {
                    // A takeover needs a peasant rebel unit in the first slot, relations of at
                    // least 90, energy of at least 2, and partisans and influence of at least 10.
                    ActionsManager.manager.TakeOverRevolt(pj, ARM1D.Armee1Token.unit);
                }
                
                //puis l'autodéfense populaire
                if (pj.faction.killLandlords)
                {
                    // Self-defence needs relations of at least 75, energy of at least 4 and
                    // partisans of at least 25. Landlords are punished only once self-defence
                    // exists and they have not yet been purged.
                    if (ARM1D.peasantAssociation && !ARM1D.PeasantSelfDefence &&
                        (ARM1D.PeasantsRelationsFactions[pj.faction] >= 75) && pj.Energie >= 4 && pj.Partisans >= 25)
                    {
                        ActionsManager.manager.PeasantSelfDefenceCorps(pj, ARM1D);
                    }

                    if (ARM1D.peasantAssociation && ARM1D.PeasantSelfDefence && !ARM1D.LandlordsPurged &&
                        pj.Energie >= 1 && pj.Partisans >= 25)
                    {
                        ActionsManager.manager.PunishLandlords(pj, ARM1D);
                    }
                }
                
                //créer une assoc de paysans
                if (!ARM1D.peasantAssociation && pj.Energie >= 4 && pj.Influence >= 5)
                {
                    ActionsManager.manager.PeasantAssociation(pj, ARM1D);
                }

                

                //propagande pour faire monter les paysans
                //augmente les relations paysanne mais pas plus de 50.
                if (ARM1D.PeasantsRelationsFactions[pj.faction] >= 20 && ARM1D.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
                {
                    // The bounds are inclusive, so relations between 20 and 50 qualify for this
                    // round of propaganda.
                    ActionsManager.manager.PropagandaToMasses(pj, ARM1D);
                }

                //insérer les propagandistes (les 4 actions)
                    if (ARM1D.peasantAssociation && pj.Energie > 0 && pj.Influence >= 5 && pj.Partisans<10)
                    {
                        // The training institute is used only while partisans are below 10.
                        ActionsManager.manager.PeasantTrainingInstitute(pj, ARM1D);
                    }

                    if (ARM1D.peasantAssociation && !ARM1D.peasantconciliation && pj.Energie >= 2 && pj.Partisans >= 5)
                    {
                        ActionsManager.manager.ConciliationBoard(pj, ARM1D);
                    }

                    if (ARM1D.peasantAssociation && !ARM1D.peasantruralschool && pj.Energie >= 2 && pj.Partisans >= 5)
                    {
                        ActionsManager.manager.ruralSchool(pj, ARM1D);
                    }

                    if (ARM1D.peasantAssociation  && pj.Energie >= 3 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.PeasantAssociationShowOfForce(pj, ARM1D);
                    }

                    if (pj.Partisans <= 25 && pj.Energie >= 3)
                    {
                        // This recruitment test is repeated below with the same condition, so
                        // recruitment can run twice in one turn when state does not change in
                        // between.
                        ActionsManager.manager.RecruitCCPActivists(pj, ARM1D);
                    }

                    //propagande pour faire monter les paysans si on n'a pas l'autodéfense
                    //augmente les relations paysanne mais pas plus de 75.
                    if (ARM1D.peasantAssociation && !ARM1D.PeasantSelfDefence &&
                        ARM1D.PeasantsRelationsFactions[pj.faction] < 75 && pj.Energie > 2 && pj.Partisans >= 5)
                    {
                        // This second round of propaganda targets districts with an association
                        // but no self-defence, and relations under 75.
                        ActionsManager.manager.PropagandaToMasses(pj, ARM1D);
                    }
                    
                    //recrutement d'activistes de partis ou bien envoi en région rouge
                    if (pj.Partisans <= 25 && pj.Energie >= 3)
                    {
                        // When partisans are above 25, young members are sent away instead.
                        // Example: partisans 30 and energy 2 skip recruitment and reach the second
                        // branch.
                        ActionsManager.manager.RecruitCCPActivists(pj, ARM1D);
                    }
                    else if (pj.Partisans>25 && pj.Energie >= 1)
                    {
                        ActionsManager.manager.SentYoungsToRussia(pj, ARM1D);
                    }
            }
        }
        ///Actions sur les unités
            
            //on met en place l'auto défense et à côté on trie la crème des milices en gardes rouges
            //gardes rouges
            foreach (var arme in ListeDArmes)
            {
                //on conserve un contrôle sur la région
                    if (arme.provinceSpots != null && !arme.provinceSpots.Desert && !arme.provinceSpots.owner.CheckAlliance(arme.faction) && !arme.provinceSpots.TestIfEnemyUnit(arme) && pj.Energie>=3 && arme.manpower>0)
                    {
                        // Reclaiming happens for any army in a non-desert spot that is not allied
                        // and holds no enemy unit, with energy of at least 3 and manpower above 0.
                        ActionsManager.manager.ReclaimDistrict(pj, arme);
                    }

                    if (arme.RedGuards && arme.moral <= 3 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.UnitPoliticalWork(pj, arme);
                    }

                    if (arme.RedGuards && arme.manpower <= 8000 && GameSetUp.setup.Turn % 3 == 0 && pj.Energie >= 2 && pj.Influence>=5)
                    {
                        // Red Guards with 8000 manpower or less recruit only on turns divisible by
                        // 3.
                        ActionsManager.manager.RedGuardsRecruit(pj, arme);
                    }


                    if (!arme.RedGuards && arme.Milice && pj.Energie >= 4 && pj.Partisans >= 10)
                    {
                        ActionsManager.manager.ConvertToRedGuards(pj, arme);
                    }
                    
                //Mouvements    
                    if (arme.provinceSpots != null && !arme.Pinned)
                    {
                        // Infiltration is tried first. A random destination is the fallback only
                        // every fifth turn, so on other turns an army with no infiltration target
                        // stays put.
                        ProvinceSpots dest = null;
                        //on cherche une destination en cas d'infiltration
                        dest = ai.GetDestinationInfiltration(arme);
                        
                        //ou bien une destination au hasard
                        if (dest == null && GameSetUp.setup.Turn % 5==0)
                        {
                            dest = ai.GetRandomDestination(arme);
                        }

                        //puis on met l'unité en mouvement 
                        if (dest != null && arme != null)
                        {
                            // If the no-move chance beats loyalty, the army is pinned and its
                            // controller loses one energy instead of moving.
                            if (arme.CalculateNoMoveChances() > arme.loyaute)
                            {
                                arme.Pinned = true;
                                arme.Controller.Energie--;
                            }
                            else
                            {
                                SpawnUnitsManager.manager.SpawnMovingToken(arme.provinceSpots, dest, arme);
                            }
                        }
                    }
                }

            
            
            
        
    }
}
