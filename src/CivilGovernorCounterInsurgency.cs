/*
 * Runs the current turn's AI decisions for a character governing the province it is in. Resolve
 * sorts the character's armies and sorts the owned districts into work lists (all owned, striking,
 * with communist agitation). It then goes through fixed stages in order: paying troops, raising
 * and equipping a force at the provincial capital, recruiting or hiring bandits, breaking one
 * strike, arresting agitators, developing one district, and moving up to two armies. Some stages
 * fire only on certain turns (even turns, multiples of 3, 5 or 7). On turn 30, for example, the
 * pay, raising and bandit stages all run. Every action first checks the character's Energie,
 * Argent, Influence or Partisans at that moment, so the stage order decides which actions get
 * first call on them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Its public fields are assigned through the Unity inspector, and it keeps no state of its own
/// between calls to Resolve.
/// </summary>
public class CivilGovernorCounterInsurgency : MonoBehaviour
{
    /// <summary>
    /// Provides the destination searches used when armies are moved at the end of Resolve.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Used only as the key into each district's PeasantsRelationsFactions when choosing which
    /// agitated district to crack down on.
    /// </summary>
    public FactionManager Communists;
    /// <summary>
    /// Units of this faction are treated as bandit bands that can be recruited or hired from.
    /// </summary>
    public FactionManager Bandits;
    public FactionManager Rebels;
    /// <summary>
    /// pj is the acting character: its Localisation is the province worked on, and every cost is
    /// checked against pj's own resources.
    /// </summary>
    public void Resolve(PnjManager pj)
    {
        // Districts owned by pj's own faction, not its allies; later shuffled to pick one for
        // development.
        List<ProvinceSpots> DistrictSpots = new List<ProvinceSpots>();
        List<ProvinceSpots> MyTaxedSpot = new List<ProvinceSpots>();
        // Owned districts on strike with no enemy unit present.
        List<ProvinceSpots> BreakStrike = new List<ProvinceSpots>();
        // Owned districts showing communist agitation.
        List<ProvinceSpots> DealInfiltrators = new List<ProvinceSpots>();
        List<UniteCombattante> Ennemis = new List<UniteCombattante>();
        // The first two entries are the armies moved at the end of Resolve, so the sort below
        // decides which armies act.
        List<UniteCombattante> MyUnits = pj.GetListArmies();

        // On even turns the army with the most manpower comes first and becomes the main moving
        // army; on odd turns the order is shuffled.
        if ((GameSetUp.setup.Turn % 2) == 0)
        {
            MyUnits = MyUnits.OrderByDescending(item => item.manpower).ToList();
        }
       
        else
        {
            // Each army gets one random key from 1 to 4, since the integer upper bound is
            // exclusive. LINQ ordering is stable, so armies with equal keys keep their previous
            // relative order.
            MyUnits = MyUnits.OrderByDescending(item => Random.Range(1, 5)).ToList();
        }

        // chercher la capitale provinciale
        ProvinceSpots DistrictCapitale = null;
        // If no district is flagged as capital, DistrictCapitale stays null and the pay and
        // raising stages are skipped.
        foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
        {
            if (spot.CapitaleProvince)
            {
                DistrictCapitale = spot;
                break;
            }
        }
        Province province = pj.Localisation;
        foreach (ProvinceSpots spot in province.ListeDistricts)
        {
            if (spot.owner == pj.faction)
            {
                DistrictSpots.Add(spot);

                if (spot.TaxeCollector == pj)
                {
                    MyTaxedSpot.Add(spot);
                }
                if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                {
                    BreakStrike.Add(spot);
                }
                if (spot.CheckIfCommunistAgitation())
                {
                    DealInfiltrators.Add(spot);
                }
            }
            // trouver les compagnies ennemies bandits
            if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
            {
                Ennemis.Add(spot.Armee1Token.unit);
            }
        }

        // Paying runs only on even turns and only when a capital exists. The break below limits it
        // to one unit per turn.
        if (DistrictCapitale != null && GameSetUp.setup.Turn % 2 == 0)
        {
            // Gérer les paies ( forces de chef nationaliste modéré)

            foreach (UniteCombattante bde in MyUnits)
            {
                // A unit qualifies if it belongs to pj's faction, stands on a district of this
                // province, is unpaid and has loyalty below 40. Units are tried in MyUnits order,
                // so on even turns the largest eligible army is paid first.
                if (bde.province == province && bde.faction == pj.faction && bde.provinceSpots != null && !bde.Paid && bde.loyaute < 40 && pj.Energie >= 1 && pj.Argent >= bde.calculatePay())
                {
                    if (pj.Energie >= 1 && pj.Argent >= bde.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, bde);
                        // Records pj as the paying character of the unit.
                        bde.Tresorier = pj;
                        break;
                    }
                }
            }
        }
           
        // Convoquer des forces (créer compagnies, recruter, payer, etc...)

        if (DistrictCapitale != null && GameSetUp.setup.Turn % 3 == 0)
        {
            // A new army is raised only if an ally of pj holds the capital, the capital's first
            // army slot is empty and pj has at most two armies. The influence needed grows with
            // army count: 2 armies need 2*100+100 = 300, no army needs 100.
            if (DistrictCapitale.owner.CheckAlliance(pj.faction) && DistrictCapitale.Armee1Token.unit == null && pj.Influence >= ((pj.GetListArmies().Count * 100) + 100) && pj.Energie >= 4 && MyUnits.Count <= 2 && pj.Argent >= 500)
            {
                ActionsManager.manager.CreateArmy(pj, DistrictCapitale);
            }
            // The rest of this stage manages the army in the capital's first slot, and only if pj
            // controls it.
            if (DistrictCapitale.owner.CheckAlliance(pj.faction) && DistrictCapitale.Armee1Token.unit != null && DistrictCapitale.Armee1Token.unit.Controller == pj)
            {
                UniteCombattante hq = DistrictCapitale.Armee1Token.unit;

                // Coolies are topped up before levies. New troops (up to 6000 manpower) are raised
                // only when the coolie step does not apply.
                if (hq.coolies < hq.manpower && hq.Soldats == true && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, hq);
                }
                else if (hq.Soldats == true && hq.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, hq);

                }

                // Pay is chosen when morale is 3 or less; otherwise a unit below quality 1 is
                // trained.
                if (hq.Soldats == true && pj.Energie >= 1 && pj.Argent >= hq.calculatePay() && hq.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, hq);
                }
                else if (hq.Soldats == true && hq.qualite < 1 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, hq);
                }

                // Hands over the faction's whole gun stock, not just the shortfall, and empties
                // it. With 3000 men, 2500 guns and 800 in stock, the army ends with 3300 guns and
                // the faction with 0.
                if (hq.manpower > hq.guns)
                {
                    hq.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }

                // Machine guns and artillery go only to an army with more than 1000 men, loyalty
                // over 50 and morale over 2, again emptying the faction's stock.
                if (hq.manpower > 1000 && hq.loyaute > 50 && hq.moral > 2)
                {
                    hq.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    hq.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        //  Convoquer les bandits / recruter des hommes de main bandits
        if (GameSetUp.setup.Turn % 5 == 0 || MyUnits.Count <= 0)
        {
          // Rebuilt here so it holds bandits from both army slots of every district in the
          // province.
          Ennemis = new List<UniteCombattante>();
            foreach (ProvinceSpots spot in province.ListeDistricts)
            {
                
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    Ennemis.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    Ennemis.Add(spot.Armee2Token.unit);
                }
            }
            // Bandits are recruited only when pj has no army. The first band affordable at half
            // its pay is taken (pay 400 needs 200 Argent), then the loop stops.
            if (MyUnits.Count <= 0 && Ennemis.Count > 0)
            {
                foreach (UniteCombattante bande in Ennemis)
                {
                    if (pj.Energie >= 2 && pj.Argent >= bande.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, bande, false, false);
                        break;
                    }
                }
            }
            // Henchmen are hired from the first band found, in district order, while pj has fewer
            // than 20 partisans.
            if (pj.Partisans < 20 && Ennemis.Count > 0 && pj.Energie > 0 && pj.Influence >= 5 && pj.Argent >= 5)
            {
                ActionsManager.manager.HireBanditsHenchmen(pj, Ennemis[0]);
            }
        }

        // Contrer les grèves (uniquement après avoir fait ce qui est dans les deux actions précédantes)
        if (BreakStrike.Count > 0)
        {
            // Only one strike is broken per turn: the one in the striking district with the
            // highest base commerce tax revenue.
            ProvinceSpots target = BreakStrike.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList()[0];

            if (pj.Energie >= 2 && pj.Influence >= 20)
            {
                ActionsManager.manager.CrackDownDistrictStrike(pj, target);
            }
        }

        // Garde nationaliste : chercher à prendre les agitateurs (chefs communistes) avec ses forces de gardes et les envoyer en prison
        if (DealInfiltrators.Count > 0)
        {
            // Targets the agitated district whose peasants rate the communists highest. It needs
            // 20 partisans, the same number below which bandit henchmen are hired above.
            ProvinceSpots target = DealInfiltrators.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList()[0];

            if (pj.Energie >= 2 && pj.Partisans >= 20)
            {
                ActionsManager.manager.CrackDownRadicalActivists(pj, target);
            }
        }


        // faire les actions sur le district
        if (DistrictSpots.Count > 0)
        {
            if ((GameSetUp.setup.Turn % 7) == 0)
            {
                // Random keys from 0 to 99 shuffle the list, and element 0 becomes the district to
                // develop.
                DistrictSpots = DistrictSpots.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots districtspot = DistrictSpots[0];



                // Three independent decisions are made on the picked district: peasant training
                // alone, then one action from the commerce, roads, bank, measures, militia and
                // police chain, then one from the schooling chain. Up to three actions can
                // therefore fire in one turn.
                if (districtspot.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15)
                {
                    ActionsManager.manager.FormationPaysans(pj, districtspot);
                }
                // The chain order sets priority. The bank and weights-and-measures steps also
                // require the chamber of commerce to be at 100 progress.
                if (districtspot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    ActionsManager.manager.DistrictChamberCommerce(pj, districtspot);
                }
                else if (districtspot.Roads == false && districtspot.progression_Routes == 0 && pj.Energie >= 2)
                {
                    ActionsManager.manager.RoadBuilding(pj, districtspot);
                }
                else if (districtspot.progression_SystemBancaireProvincial <= 0 && districtspot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
                {
                    ActionsManager.manager.DistrictBankSystem(pj, districtspot);
                }
                else if (districtspot.progression_PoidsEtMesures <= 0 && districtspot.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
                {
                    ActionsManager.manager.UniformisationMesures(pj, districtspot);
                }
                else if (districtspot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, districtspot);
                }
                // augmenter force de police
                else if (districtspot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
                {
                    ActionsManager.manager.ReformePolice(pj, districtspot);
                }
                else if (districtspot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500)
                {
                    ActionsManager.manager.IncreasePoliceForces(pj, districtspot);
                }
                // Girls' vocational schools require primary schooling to reach 100 progress first.
                if (districtspot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10)
                {
                    ActionsManager.manager.PrimarySchooling(pj, districtspot);
                }
                else if (districtspot.progression_PrimarySchooling >= 100 && districtspot.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5)
                {
                    ActionsManager.manager.GirlsVocationalSchools(pj, districtspot);
                }
            }
        }

        // les unités se déplacent(unités non bandit) // déplacement défensif
        if (MyUnits.Count > 0 && pj.Energie > 0)
        {
            UniteCombattante HQarmy = MyUnits[0];

            // The offensive destination is the default and is kept unless a directional move below
            // replaces it.
            ProvinceSpots target1 = ai.GetDestinationOffensifSoldats(HQarmy);


            // Repositioning is considered only when no enemy unit stands in a spot next to the
            // army.
            if (HQarmy.provinceSpots != null && !HQarmy.provinceSpots.TestIfEnemyUnitInAdjacentSpots(HQarmy.faction))
            {
                // Calculer les district au sud nord est et ouest

                int NumberNord = 0;
                int NumberSud = 0;
                int NumberEst = 0;
                int NumberOuest = 0;

                // Counts districts held by non-allies in each compass area. A district with
                // several location flags counts toward each of them.
                foreach (ProvinceSpots spot in province.ListeDistricts)
                {
                    if (!spot.owner.CheckAlliance(HQarmy.faction))
                    {
                        if (spot.locatedSud)
                        {
                            NumberSud++;
                        }
                        if (spot.locatedNord)
                        {
                            NumberNord++;
                        }
                        if (spot.locatedOuest)
                        {
                            NumberOuest++;
                        }
                        if (spot.locatedEst)
                        {
                            NumberEst++;
                        }
                    }
                }

                // VERIFIER SI LA PROVINCE DISPOSE DE DISTRICT ENNEMI A ATTAQUER AU NORD, SI IL N'Y A PAS D'ENNEMIS AU NORD, CHERCHER AUTRE CHOSE.
                if (NumberNord > 0 && NumberNord >= NumberSud && NumberNord >= NumberEst && NumberNord >= NumberOuest)
                {
                    // The area with the most hostile districts wins, and ties go to Nord, then
                    // Sud, Est, Ouest by the order of these checks (Nord 2, Sud 2, Est 1 picks
                    // Nord). The direction passed depends on where the army stands. An army
                    // already in the winning area matches no branch and keeps the offensive
                    // target.
                    if (HQarmy.provinceSpots.locatedSud)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "Nord");
                    }
                    else if (HQarmy.provinceSpots.locatedOuest)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "NordEst");
                    }
                    else if (HQarmy.provinceSpots.locatedEst)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "NordOuest");
                    }
                }

                else if (NumberSud > 0 && NumberSud >= NumberNord && NumberSud >= NumberEst && NumberSud >= NumberOuest)
                {
                    if (HQarmy.provinceSpots.locatedNord)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "Sud");
                    }
                    else if (HQarmy.provinceSpots.locatedOuest)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "SudEst");
                    }
                    else if (HQarmy.provinceSpots.locatedEst)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "SudOuest");
                    }
                }

                else if (NumberEst > 0 && NumberEst >= NumberSud && NumberEst >= NumberNord && NumberEst >= NumberOuest)
                {
                    if (HQarmy.provinceSpots.locatedNord)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "SudEst");
                    }
                    else if (HQarmy.provinceSpots.locatedOuest)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "Est");
                    }
                    else if (HQarmy.provinceSpots.locatedSud)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "NordEst");
                    }
                }

                else if (NumberOuest > 0 && NumberOuest >= NumberSud && NumberOuest >= NumberEst && NumberOuest >= NumberNord)
                {
                    if (HQarmy.provinceSpots.locatedNord)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "SudOuest");
                    }
                    else if (HQarmy.provinceSpots.locatedEst)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "Ouest");
                    }
                    else if (HQarmy.provinceSpots.locatedSud)
                    {
                        target1 = ai.GetDestinationMigration(HQarmy, "NordOuest");
                    }
                }
               
            }

            if (target1 == null)
            {
                // Falls back to a random destination when none was found.
                target1 = ai.GetRandomDestination(HQarmy);
            }
            // A destination outside pj's current province is dropped, so the main army stays put
            // this turn.
            if (target1 != null && target1.province != pj.Localisation)
            {
                target1 = null;
            }
            if (target1 != null && HQarmy != null)
            {
                // When the no-move chance exceeds loyalty, the army refuses to march: it is pinned
                // and its controller, who need not be pj, loses one Energie.
                if (HQarmy.CalculateNoMoveChances() > HQarmy.loyaute)
                {
                    HQarmy.Pinned = true;
                    HQarmy.Controller.Energie--;


                    // A pinned army plunders at morale 2 or less, then may recruit coolies twice
                    // in the same turn.
                    if (HQarmy.Soldats == true && pj.Energie >= 1 && HQarmy.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, HQarmy);
                    }

                    if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                    }
                    if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                    }
                }
                else
                {
                    // Before marching, up to two coolie recruitments are tried; the first needs 3
                    // Energie, the second 2.
                    if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                    }
                    if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                    }
                    // Moves the army by spawning a moving token from its current district to the
                    // target.
                    SpawnUnitsManager.manager.SpawnMovingToken(HQarmy.provinceSpots, target1, HQarmy);
                }
            }
            // Deuxième armée

            if (MyUnits.Count > 1 && pj.Energie > 0)
            {
                // The second army in the list takes the offensive destination directly. It gets no
                // directional choice and no check that the target lies in this province.
                HQarmy = MyUnits[1];

                target1 = ai.GetDestinationOffensifSoldats(HQarmy);



                if (target1 != null && HQarmy != null)
                {
                    if (HQarmy.CalculateNoMoveChances() > HQarmy.loyaute)
                    {
                        HQarmy.Pinned = true;
                        HQarmy.Controller.Energie--;


                        if (HQarmy.Soldats == true && pj.Energie >= 1 && HQarmy.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, HQarmy);
                        }

                        if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                        }
                        if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                            return;
                        }
                    }
                    else
                    {
                        // An obedient second army tries one coolie recruitment (2 Energie) before
                        // moving.
                        if (HQarmy.coolies < HQarmy.manpower && HQarmy.Soldats == true && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, HQarmy);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(HQarmy.provinceSpots, target1, HQarmy);
                    }
                }

            }
        }
    }










}
