/*
 * Runs one automated turn for a PnjManager handed to Resolve by drawing a single role at random
 * and carrying it out through calls to ActionsManager, SpawnUnitsManager and the ai field's
 * destination lookups. Resolve first clears pj.AIbio and applies a loyalty penalty. It then builds
 * a weighted list of role strings from pj's flags, draws one, and runs the matching block; the
 * peasantleader role is passed to peasantleaderAI instead. Most blocks gather districts, foreign
 * characters or Bandits units in pj.Localisation, then call actions in sequence, each gated on
 * pj's current Energie, Argent, Influence or Partisans and often on GameSetUp.setup.Turn modulo a
 * small number. Afterwards, Loyaute at or below zero carries a 5 in 100 chance of a switch to
 * FactionNone, and any non-empty AIbio queues pj in its faction's pjsAIThisTurn.
 */
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour holding the faction and helper references that Resolve compares against and calls
/// into. It declares no Unity message methods, so its work happens only when another component
/// calls Resolve.
/// </summary>
public class DelegatedAI : MonoBehaviour
{

    /// <summary>
    /// All army destination lookups go through this reference: GetDestinationBestSupplied,
    /// GetDestinationOffensifSoldats, GetDestinationInfiltration, GetSpotTowardCapital and
    /// GetRandomDestination. When a lookup returns null, Resolve either falls back to another
    /// lookup or leaves the army where it is.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Compared by reference with pj.faction. It gates the politicalworker, unionist and
    /// peasantleader roles, keeps that faction out of the diplomat's foreign-rights deals, and is
    /// the key used to rank agitation districts by PeasantsRelationsFactions.
    /// </summary>
    public FactionManager Communists;
    /// <summary>
    /// Compared by reference with the faction of units standing in district army slots. Matching
    /// units form armiesBandits, the pool used by RecruitBandits and HireBanditsHenchmen.
    /// </summary>
    public FactionManager Bandits;

    /// <summary>
    /// Takes over the whole turn when the drawn role is peasantleader. Resolve still runs its
    /// low-loyalty and AIbio steps for that character afterwards.
    /// </summary>
    public Hunan1927peasantleaderAI peasantleaderAI;


    //mirror the resolution of an AI controlled char as a player

    public void Resolve(PnjManager pj) {

        // Cleared first so that only text written during this call decides whether pj is queued in
        // pjsAIThisTurn and gets a CharacterAI dialogue at the end. A string left over from an
        // earlier turn would otherwise queue it again.
        pj.AIbio = "";

        //loyalty hit if playing for an other faction
        if (pj.loyaltofaction != pj.faction)
        {

            // The penalty equals the count returned by CountFactionAIdelegatedCharacters on
            // pj.faction. It applies on every call while loyaltofaction differs from faction and
            // is floored at zero. Example: Loyaute 12 with a count of 5 becomes 7. With a count of
            // 15 the result would be -3, so it is clamped to 0, which then exposes pj to the
            // treason roll at the end.
            pj.Loyaute = pj.Loyaute - pj.faction.CountFactionAIdelegatedCharacters();
            if (pj.Loyaute < 0)
                pj.Loyaute = 0;
        }

        // pj's own units, shuffled. Each unit gets one random key from 1 to 10, because Unity's
        // integer Random.Range excludes the upper bound. OrderByDescending computes each key once
        // and keeps ties in their earlier order, so the order in which armies act varies from turn
        // to turn. Several role blocks iterate this list, and the statesman block replaces it.
        List<UniteCombattante> armies = pj.GetListArmies();
        armies = armies.OrderByDescending(item => Random.Range(1, 11)).ToList();

        // Working lists for the role blocks: owned districts in pj.Localisation, those with pj as
        // TaxeCollector, striking ones without units hostile to pj.faction, and those with
        // communist agitation. Only one role block runs per call, so these start empty for
        // whichever block uses them.
        List<ProvinceSpots> Districts = new List<ProvinceSpots>();
        List<ProvinceSpots> DistrictsCrack = new List<ProvinceSpots>();
        List<ProvinceSpots> DistrictsStrike = new List<ProvinceSpots>();
        List<ProvinceSpots> DistrictsAgitation = new List<ProvinceSpots>();
        List<UniteCombattante> armiesBandits = new List<UniteCombattante>();
        List<PnjManager> persos = new List<PnjManager>();

        // Role weights come from repetition: each entry is one ticket in the draw below, and
        // "idle" starts with one ticket. Example: an officer who is also a diplomat gets idle,
        // officer three times, diplomat and idle again. Officer is then drawn 3 times in 6 and
        // idle 2 times in 6.
        List<string> actions = new List<string>();
        actions.Add("idle");
        if (pj.statesman)
        {
            actions.Add("statesman");
        }
        // politicalworker, unionist and peasantleader are offered only when pj.faction is the
        // Communists reference. A character with those flags in another faction draws from its
        // other roles.
        if (pj.politicalworker && pj.faction == Communists)
        {
            actions.Add("politicalworker");
        }

        if (pj.unionist && pj.faction == Communists)
        {
            actions.Add("unionist");
        }

        if (pj.peasantleader && pj.faction == Communists)
        {
            actions.Add("peasantleader");
        }

        // The officer role takes three tickets, so with no other flags it is drawn 3 times in 4.
        if (pj.officer)
        {
            //if he is a leader he is more prone to action
            actions.Add("officer");
            actions.Add("officer");
            actions.Add("officer");
        }
        // diplomat, spy, gangman, terrorist, gentry, theorist and bandit each add one idle ticket
        // alongside their own. Each of those roles on its own is therefore drawn 1 time in 3.
        if (pj.diplomat)
        {
            actions.Add("diplomat");
            actions.Add("idle");
        }
        if (pj.spy)
        {
            actions.Add("spy");
            actions.Add("idle");
        }
        if (pj.gamgman)
        {
            actions.Add("gangman");
            actions.Add("idle");
        }
        if (pj.terrorist)
        {
            actions.Add("terrorist");
            actions.Add("idle");
        }
        // police adds no extra idle ticket, so on its own it is drawn 1 time in 2.
        if (pj.police)
        {
            actions.Add("police");
        }
        if (pj.gentry)
        {
            actions.Add("gentry");
            actions.Add("idle");
        }
        if (pj.theorist)
        {
            actions.Add("theorist");
            actions.Add("idle");
        }
        // warlord takes two tickets, so on its own it is drawn 2 times in 3.
        if (pj.warlord)
        {
            //if he is a leader he is more prone to action
            actions.Add("warlord");
            actions.Add("warlord");
        }
        if (pj.bandit)
        {
            //if he is a leader he is more prone to action
            actions.Add("bandit");
            actions.Add("idle");
        }
        // playboy adds only an idle ticket, raising the chance that nothing but the loyalty and
        // AIbio steps run this turn.
        if (pj.playboy)
        {
            actions.Add("idle");
        }
        // With ints, Random.Range(0, max + 1) returns 0 to max inclusive, so every index of
        // actions can be drawn. actions always holds at least the initial idle entry, so the Count
        // check always passes, and "idle" matches none of the blocks below.
        int max = actions.Count - 1;
        int choice = Random.Range(0, max + 1);
        string action = "idle";
        if (actions.Count > 0)
        {
            action = actions[choice];
        }

        // Only one of the role blocks below runs, because action is a single string compared for
        // equality.
        if (action == "officer")
        {
            // First pass: an army reclaims its district when the district is not desert, its owner
            // is not allied with the army's faction, it holds no enemy unit, pj.Energie is 3 or
            // more and manpower is above 0. This pass runs before any movement, so armies act on
            // the district they occupy at the start of the turn.
            foreach (UniteCombattante army in armies)
            {
                if (army.provinceSpots != null && !army.provinceSpots.Desert && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                {
                    ActionsManager.manager.ReclaimDistrict(pj, army, false);
                }
            }

            // Second pass handles upkeep and movement for each army in shuffled order, so earlier
            // armies get first use of pj's Energie and Argent.
            foreach (UniteCombattante army in armies)
            {
                //pays troops for moral
                if (!army.Paid && army.loyaute < 50) {
                    // An unpaid unit below 50 loyaute is turned into regulars if it is a Bandits
                    // unit, and paid otherwise. Both need Energie 1 and Argent of at least
                    // calculatePay(). Only the plain payment records pj as Tresorier.
                    if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay()) {
                        ActionsManager.manager.TurnIntoRegular(pj, army, false);
                    } else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, army, false);
                        army.Tresorier = pj;
                    }
                }

                // Recruiting, levying and training are skipped in steppe and desert districts.
                // Levying wins for soldier units at or below 10000 manpower when pj has 100
                // Argent. Otherwise training runs only on turns divisible by 3, for units of 8000
                // or more with qualite under 1. Example: on turn 6 a 9000-strong unit with qualite
                // 0.5 is trained if Argent is 50, and levied instead if Argent is 150.
                if (army.provinceSpots != null && !army.provinceSpots.Steppe && !army.provinceSpots.Desert) {

                    // Coolies are topped up only for non-cavalry soldier units whose coolies
                    // number less than their manpower.
                    if (army.coolies < army.manpower && army.Soldats && ! army.Cavalry && pj.Energie >= 1 && army.provinceSpots != null) {
                        ActionsManager.manager.RecruitCoolies(pj, army, false);
                    }

                    if (army.Soldats && army.manpower <= 10000 && pj.Energie >= 2 && pj.Argent >= 100) {
                        ActionsManager.manager.LeverTroupes(pj, army, false);
                    } else if (GameSetUp.setup.Turn % 3 == 0 && army.manpower >= 8000 && army.qualite < 1 && pj.Energie >= 2)
                    {
                        ActionsManager.manager.TrainTroops(pj, army, false);
                    }
                }

                // Movement: pj first travels to the army's province when its Energie exceeds 1,
                // then a destination is chosen by army size.
                if (army.provinceSpots != null)
                {
                    if (pj.Energie > 1 && army.provinceSpots.province != pj.Localisation) {

                        ActionsManager.manager.Voyager(pj, army.provinceSpots.province, false);
                    }

                    // Best-supplied is the default. Manpower of 6000 or more switches to an
                    // offensive target, and 3000 or less to infiltration. Example: 5000 keeps
                    // best-supplied, 7000 goes offensive, 2500 infiltrates. The offensive or
                    // infiltration result replaces the default even when it is null, and
                    // GetSpotTowardCapital is then tried.
                    ProvinceSpots spot = ai.GetDestinationBestSupplied(army);
                    if (army.manpower >= 6000 ){
                        spot = ai.GetDestinationOffensifSoldats(army);
                    } else if (army.manpower <= 3000)
                    {
                        spot = ai.GetDestinationInfiltration(army);
                    }
                    if (spot == null)
                    {
                        spot = ai.GetSpotTowardCapital(army.provinceSpots, army);
                    }
                    if (spot != null)
                    {
                        // The army stays put when CalculateNoMoveChances() exceeds its loyaute. It
                        // is marked Pinned, its Controller loses one Energie, and pj may plunder
                        // (moral 2 or less) and recruit coolies. Otherwise SpawnMovingToken sends
                        // it from its current district toward spot. Example: chances of 60 against
                        // loyaute 45 pin it, while against loyaute 70 it moves.
                        if (army.CalculateNoMoveChances() > army.loyaute)
                        {
                            army.Pinned = true;
                            army.Controller.Energie -= 1;
                            //if hungry get food
                            if (army.Soldats && pj.Energie >= 1 && army.moral <= 2 )
                            {
                                ActionsManager.manager.Plunder(pj, army, false);
                            }
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, army, false);
                            }
                        }
                        else
                        {

                            SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spot, army);
                        }
                    }
                }
            }
            // With no units of its own, the officer looks for Bandits units in either army slot of
            // each district in pj.Localisation. It recruits the first one it can afford at half
            // its calculatePay(), and the break limits this to one recruitment per turn. Example:
            // a band whose calculatePay() is 80 needs Argent 40 and Energie 2.
            if (armies.Count <= 0) {
                armiesBandits = new List<UniteCombattante>();
                foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts) {
                    if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits) {
                        armiesBandits.Add(spot.Armee1Token.unit);
                    }
                    if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                    {
                        armiesBandits.Add(spot.Armee2Token.unit);
                    }
                }
                if (armies.Count <= 0 && armiesBandits.Count > 0)
                {
                    foreach (UniteCombattante triad in armiesBandits)
                    {
                        if (pj.Energie >= 2 && pj.Argent >= triad.calculatePay() *0.5)
                        {
                            ActionsManager.manager.RecruitBandits(pj, triad, false, false);
                            break;
                        }
                    }
                }
            }
        }
        // Statesman: gathers the owned districts of the current location, develops one randomly
        // chosen district, pays at most one army and may network for loyalty.
        if (action == "statesman")
        {
            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                // Only districts owned by pj.faction go into Districts and the sub-lists. The
                // Bandits check below looks at every district, but only at its first army slot.
                if (spot.owner == pj.faction)
                {
                    Districts.Add(spot);
                    if (spot.TaxeCollector == pj)
                    {
                        DistrictsCrack.Add(spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                    {
                        DistrictsStrike.Add(spot);
                    }
                    if (spot.CheckIfCommunistAgitation())
                    {
                        DistrictsAgitation.Add(spot);
                    }
                }
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
            }


            //everything happens in the district
            if (Districts.Count > 0 && pj.Localisation != null)
            {
                // Random.Range(0, 100) gives each district one key from 0 to 99. Taking the first
                // element after OrderBy picks one district with roughly equal odds, with ties
                // going to the earlier one.
                List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots choicespot = Provincesspots[0];
                // Village assembly and peasant training are independent checks, so both may start
                // on the same district in one turn. The assembly needs its progression to be
                // exactly 0, and peasant training needs 0 or less.
                if (choicespot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    ActionsManager.manager.VillageAssembly(pj, choicespot, false);
                }
                if (choicespot.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15)
                {
                    ActionsManager.manager.FormationPaysans(pj, choicespot, false);

                }

                //development
                if (choicespot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    // Development is an else-if chain, so at most one step starts per turn, in
                    // this priority: chamber of commerce, roads, bank system, weights and
                    // measures, militia, police reform, police forces. The bank system and weights
                    // and measures open only once the chamber of commerce progression reaches 100.
                    // IncreasePoliceForces also needs the faction's Armes at 500 or more.
                    ActionsManager.manager.DistrictChamberCommerce(pj, choicespot, false);

                } else if (! choicespot.Roads && choicespot.progression_Routes == 0 && pj.Energie >= 2)
                {
                    ActionsManager.manager.RoadBuilding(pj, choicespot, false);
                } else if (choicespot.progression_SystemBancaireProvincial <= 0 && choicespot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
                {
                    ActionsManager.manager.DistrictBankSystem(pj, choicespot, false);

                }else if (choicespot.progression_PoidsEtMesures <= 0 && choicespot.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
                {
                    ActionsManager.manager.UniformisationMesures(pj, choicespot, false);

                } else if (choicespot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, choicespot, false);
                }
                else if (choicespot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
                {
                    ActionsManager.manager.ReformePolice(pj, choicespot, false);
                }

                else if (choicespot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500)
                {
                    ActionsManager.manager.IncreasePoliceForces(pj, choicespot, false);
                }


                //social
                if (choicespot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10)
                {
                    // Social chain: primary schooling comes first, and girls' vocational schools
                    // follow only once primary schooling progression reaches 100. Otherwise, with
                    // Energie 3 or more, SuperviseDistrict runs. This chain is separate from the
                    // development chain, so one development step and one social step can both
                    // start in the same turn.
                    ActionsManager.manager.PrimarySchooling(pj, choicespot, false);

                }
                else if (choicespot.progression_PrimarySchooling >= 100 && choicespot.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5)
                {
                    ActionsManager.manager.GirlsVocationalSchools(pj, choicespot, false);

                } else if (pj.Energie >= 3){

                    ActionsManager.manager.SuperviseDistrict(pj, choicespot, false);
                }


            } else if (Districts.Count <= 0 && pj.Localisation != pj.province)  {
                // Without an owned district here, pj heads for pj.province, or, if it is already
                // there, for the faction's HomeProvince. If the location matches both, nothing
                // happens.
                ActionsManager.manager.Voyager(pj, pj.province, false);

            } else if (Districts.Count <= 0 && pj.Localisation != pj.faction.HomeProvince)
            {
                ActionsManager.manager.Voyager(pj, pj.faction.HomeProvince, false);

            }

            if (pj.Argent > 100)
            {
                // Above 100 Argent the statesman pays troops from the whole active army list, not
                // only its own. It pays the first unit in pj.Localisation that belongs to
                // pj.faction, is unpaid, has loyaute under 60 and is affordable, taking the
                // largest manpower first. The break stops after one payment. This reassignment of
                // armies replaces the shuffled own-army list for the rest of the block.
                armies = ListManager.manager.GetListActiveArmees();
                armies = armies.OrderByDescending(item => (item.manpower)).ToList();
                foreach (UniteCombattante army in armies)
                {
                    if (army.province == pj.Localisation && army.faction == pj.faction && army.provinceSpots != null && !army.Paid && army.loyaute < 60 && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, army, false);
                        army.Tresorier = pj;
                        break;

                    }
                }
            }

            // Networking for low loyalty runs only on turns divisible by 3 and needs Loyaute under
            // 30. It writes AIbio, with [Player] replaced by pj's localized nom, which makes pj
            // appear in pjsAIThisTurn.
            if (pj.Loyaute < 30 && pj.Energie >= 3 && pj.Influence >= 5 && pj.Argent >= 5 && GameSetUp.setup.Turn % 3 == 0)
            {
                ActionsManager.manager.PoliticalNetworking(pj, false);
                pj.AIbio = I18n.DisplayText("Activepoliticalnetworking").Replace("[Player]", I18n.DisplayText(pj.nom));
            }


        }

        // Diplomat: collects characters in pj.Localisation from other factions, shuffles them with
        // keys from 1 to 10, and acts on at most one of them.
        if (action == "diplomat")
        {
            foreach (PnjManager perso in ListManager.manager.GetListPersosInGame())
            {
                //we collect PJs of enemy nations
                if (perso.Localisation == pj.Localisation && perso.faction != pj.faction)
                {
                    persos.Add(perso);
                }
            }

            persos = persos.OrderByDescending(item => Random.Range(1, 11)).ToList();

            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.owner == pj.faction)
                {
                    Districts.Add(spot);
                    if (spot.TaxeCollector == pj)
                    {
                        DistrictsCrack.Add(spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                    {
                        DistrictsStrike.Add(spot);
                    }
                    if (spot.CheckIfCommunistAgitation())
                    {
                        DistrictsAgitation.Add(spot);
                    }
                }
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
            }

            //find loyalty
            if (pj.Loyaute < 30 && pj.Energie >= 3 && pj.Influence >= 5 && pj.Argent >= 5 && GameSetUp.setup.Turn % 2 == 0)
            {
                // For a diplomat the networking check runs on even turns rather than every third
                // turn, with the same Loyaute and resource thresholds.
                ActionsManager.manager.PoliticalNetworking(pj, false);
                pj.AIbio = I18n.DisplayText("Activepoliticalnetworking").Replace("[Player]", I18n.DisplayText(pj.nom));
            }

            //everything happens in the district
            if (Districts.Count > 0 && pj.Localisation != null && GameSetUp.setup.Turn % 10 == 0 && pj.faction != Communists)
            {
                // Foreign exploitation rights are considered only every tenth turn and never for
                // the Communists faction. A district whose province is North and that is not yet
                // of Japanese interest goes to Japan. Otherwise a South district not of US
                // interest goes to the USA. A district that is neither gets nothing. Both deals
                // write AIbio naming pj and the district.
                List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots choicespot = Provincesspots[0];

                if (choicespot.province.North && pj.faction != Communists && ! choicespot.InterestJapan && pj.Influence >= 10 && pj.Energie >= 2)
                {
                    ActionsManager.manager.GiveExplotationsRightsToForeignersJapan(pj, choicespot, false);
                    pj.AIbio = I18n.DisplayText("ActiveSellingJapan").Replace("[Player]", I18n.DisplayText(pj.nom)).Replace("[spot]", I18n.DisplayText(choicespot.nom));
                } else if (choicespot.province.South && pj.faction != Communists && !choicespot.InterestUSA && pj.Influence >= 10 && pj.Energie >= 2)
                {
                    ActionsManager.manager.GiveExplotationsRightsToForeignersUSA(pj, choicespot, false);
                    pj.AIbio = I18n.DisplayText("ActiveSellingUSA").Replace("[Player]", I18n.DisplayText(pj.nom)).Replace("[spot]", I18n.DisplayText(choicespot.nom));
                }
            }

            // The loop body ends in an unconditional break, so only the first shuffled character
            // is handled. GetInTouch runs when pj's IntelligencePJs value for that character is 5
            // or less. InvestigateLoyalty then runs if Energie is still at least 2 and Influence
            // at least 25. Example: intelligence 3, Energie 4 and Influence 30 call GetInTouch,
            // then InvestigateLoyalty if those thresholds still hold afterwards.
            foreach (PnjManager perso in persos)
            {
                if (pj.IntelligencePJs[perso] <= 5 && pj.Energie >= 2 && pj.Influence >= 10)
                {
                    ActionsManager.manager.GetInTouch(pj, perso, false);
                }
                if (pj.Energie < 2 || pj.Influence < 25)
                {
                    break;
                }
                ActionsManager.manager.InvestigateLoyalty(pj, perso, false);
                break;
            }
        }
        // Spy: works in pj.Localisation against characters of other factions and against enemy
        // soldier units, and guards its own weakest unit.
        if (action == "spy")
        {

            foreach (PnjManager perso in ListManager.manager.GetListPersosInGame())
            {
                //we collect PJs of enemy nations
                if (perso.Localisation == pj.Localisation && perso.faction != pj.faction)
                {
                    persos.Add(perso);
                }
            }

            persos = persos.OrderByDescending(item => Random.Range(1, 11)).ToList();

            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                // Unlike the statesman's scan, this one checks both army slots of each district.
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee2Token.unit);
                }
            }

            //recruit lackeys
            if (armiesBandits.Count > 0 && pj.Partisans < 3)
            {
                // The Partisans under 3 test is made once, before the loop. Inside the loop only
                // Argent 5 and Energie above 0 are rechecked, and there is no break, so several
                // bands can be hired from in one turn.
                foreach (UniteCombattante triad in armiesBandits)
                {
                    if (pj.Argent >= 5 && pj.Energie > 0)
                    {
                        ActionsManager.manager.HireBanditsHenchmen(pj, triad, false);
                    }
                }
            }


            //shadow
            foreach (PnjManager perso in persos)
            {
                // Shadowing needs at least 3 Partisans and is tried on every shuffled foreign
                // character while Energie stays above 0. The Partisans test is read after the
                // hiring step, so it sees whatever that step left.
                if (pj.Energie > 0 && pj.Partisans >= 3)
                {
                    ActionsManager.manager.Shadow(pj, perso, false);

                }
            }

            //turn armies
            {
                // Candidates are soldier units of other factions in the same province with loyaute
                // under 50, manpower above 0 and a Controller. After sorting by loyaute, the least
                // loyal becomes the target.
                List<UniteCombattante> ennemies = new List<UniteCombattante>();
                foreach (UniteCombattante bribes in ListManager.manager.GetListArmees())
                {
                    if (bribes.province == pj.Localisation && bribes.loyaute < 50 && bribes.manpower > 0 && bribes.Controller != null && bribes.Soldats && bribes.faction != pj.faction)
                    {
                        ennemies.Add(bribes);
                    }
                }

                if (ennemies.Count > 0)
                {
                    ennemies = ennemies.OrderBy(item => item.loyaute).ToList();
                    UniteCombattante ennemi = ennemies[0];


                    // The options are tried in order. Switch sides when the target's loyaute is 20
                    // or less, its relation to pj.faction is at least 70, Argent covers its
                    // calculatePay() and Influence is 25. Otherwise bribe with Argent 25, or else
                    // with Influence 25. Example: loyaute 15 and relation 80 with enough Argent
                    // switches the unit, while loyaute 35 falls through to a money bribe.
                    if (ennemi.loyaute <= 20 && ennemi.RelationsFactions[pj.faction] >= 70 && pj.Argent >= ennemi.calculatePay() && pj.Influence >= 25 && pj.Energie >= 1)
                    {
                        ActionsManager.manager.SwitchArmySide(pj, ennemi, false);
                    }
                    else if (pj.Argent >= 25 && pj.Energie >= 1)
                    {
                        ActionsManager.manager.BribeWithMoney(pj, ennemi, false);
                    }
                    else if (pj.Influence >= 25 && pj.Energie >= 1)
                    {
                        ActionsManager.manager.BribeWithHonor(pj, ennemi, false);
                    }
                }
            }

            //counter intel
            {
                // Counter-intelligence covers the least loyal of pj.faction's own soldier units in
                // the province, only on even turns and with Energie 4 or more.
                List<UniteCombattante> friends = new List<UniteCombattante>();


                foreach (UniteCombattante bribes in ListManager.manager.GetListArmees())
                {
                    if (bribes.province == pj.Localisation && bribes.manpower > 0 && bribes.Controller != null && bribes.Soldats && bribes.faction == pj.faction)
                    {
                        friends.Add(bribes);
                    }
                }

                if (friends.Count > 0 && pj.Energie >= 4 && GameSetUp.setup.Turn % 2 == 0)
                {
                    friends = friends.OrderBy(c => c.loyaute).ToList();

                    ActionsManager.manager.CounterIntelligence(pj, friends[0], false);
                    // Writes the chosen unit to the Unity console with blue bold rich-text markup.
                    Debug.Log("<color=blue><b>" + friends[0] + "<color=blue><b>");
                }
            }
        }


        // Gangman: recruits a Bandits unit on even turns, works one random owned district, then
        // moves pj's own units toward infiltration targets.
        if (action == "gangman")
        {

            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.owner == pj.faction)
                {
                    Districts.Add(spot);
                    if (spot.TaxeCollector == pj)
                    {
                        DistrictsCrack.Add(spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                    {
                        DistrictsStrike.Add(spot);
                    }
                    if (spot.CheckIfCommunistAgitation())
                    {
                        DistrictsAgitation.Add(spot);
                    }
                }
                // Only the first army slot is scanned here.
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
            }

            //recruit bandits
            if ( GameSetUp.setup.Turn % 2 == 0)
            {
                // At most one band is recruited, for half its calculatePay(), and only when the
                // turn number is even.
                foreach (UniteCombattante triad in armiesBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= triad.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, triad, false, false);
                        break;
                    }
                }
            }
            //everything happens in the district
            if (Districts.Count > 0 && pj.Localisation != null)
            {
                List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots choicespot = Provincesspots[0];
                // Opium promotion needs progression exactly 0 and writes AIbio naming the
                // province. Rifle smuggling is a separate check that needs a SmugglingHub and 100
                // Argent, so both can happen on the same district.
                if (choicespot.progression_CultureOpium == 0 && pj.Energie >= 2 && pj.Influence >= 10)
                {
                    ActionsManager.manager.PromoteOpiumCulture(pj, choicespot, false);
                    pj.AIbio = I18n.DisplayText("OpiumAIpromoted").Replace("[Player]", I18n.DisplayText(pj.nom)).Replace("[province]", I18n.DisplayText(choicespot.province.nom));
                }
                if (choicespot.SmugglingHub && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.Smugglingrifles(pj, choicespot, false);

                }
            }

            // Own units reclaim uncontested non-allied districts, and pj travels to them. Each
            // unit then targets an infiltration spot only, and a null result leaves it where it is
            // with no fallback.
            foreach (UniteCombattante army in armies)
            {
                if (army.provinceSpots != null)
                {

                    if (army.provinceSpots != null && !army.provinceSpots.Desert && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, army, false);
                    }

                    if (pj.Energie > 1 && army.provinceSpots.province != pj.Localisation)
                    {

                        ActionsManager.manager.Voyager(pj, army.provinceSpots.province, false);
                    }


                    ProvinceSpots spot = ai.GetDestinationInfiltration(army);
                    if (spot != null)
                    {
                        // Same pin-or-move test as the officer's. A gangman's pinned unit may
                        // plunder but does not recruit coolies.
                        if (army.CalculateNoMoveChances() > army.loyaute)
                        {
                            army.Pinned = true;
                            army.Controller.Energie -= 1;
                            //if hungry get food
                            if (army.Soldats && pj.Energie >= 1 && army.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, army, false);
                            }
                        }
                        else
                        {

                            SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spot, army);
                        }
                    }
                }
            }
        }

        // Terrorist: targets members of factions not allied with pj.faction who share
        // pj.Localisation, then builds up henchmen.
        if (action == "terrorist")
        {
            List<PnjManager> persosennemies = new List<PnjManager>();


            List<FactionManager> factionsennemies = new List<FactionManager>();

            foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
            {
                // Enemy factions are those whose CheckAlliance with pj.faction is false.
                // GetListSelectedFactionMembers supplies the candidates, and each is kept only if
                // it is in pj.Localisation.
                if (!faction.CheckAlliance(pj.faction))
                {
                    factionsennemies.Add(faction);
                }
            }

            foreach (FactionManager pays in factionsennemies)
            {
                foreach (PnjManager member in pays.GetListSelectedFactionMembers())
                {
                    if (member.Localisation == pj.Localisation)
                    {
                        persosennemies.Add(member);
                    }
                }
            }
            {
                // Enemies are sorted by pj's IntelligencePJs value, highest first, so the
                // best-known one becomes the target. Below 70 it is shadowed (Energie above 0,
                // Partisans 3 or more). At 70 or more it can be assassinated (Energie 4, Partisans
                // 5). The second check reads the value again after the first call.
                persosennemies = persosennemies.OrderByDescending(pnj => pj.IntelligencePJs[pnj]).ToList();
                if (persosennemies.Count > 0)
                {
                    PnjManager target = persosennemies[0];
                    if (pj.IntelligencePJs[target] < 70 && pj.Energie > 0 && pj.Partisans >= 3)
                    {
                        ActionsManager.manager.Shadow(pj, target, false);
                    }
                    if (pj.IntelligencePJs[target] >= 70 && pj.Energie >= 4 && pj.Partisans >= 5)
                    {
                        ActionsManager.manager.Assassinate(pj, target, false);
                    }
                }
            }

            // Bandits units from both slots feed a henchmen step with a higher ceiling than the
            // spy's. The Partisans under 10 test is made once before the loop, and inside it only
            // Argent 5 and Energie above 0 are rechecked.
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee2Token.unit);
                }
            }

            //recruit lackeys
            if (armiesBandits.Count > 0 && pj.Partisans < 10)
            {
                foreach (UniteCombattante triad in armiesBandits)
                {
                    if (pj.Argent >= 5 && pj.Energie > 0)
                    {
                        ActionsManager.manager.HireBanditsHenchmen(pj, triad, false);
                    }
                }
            }
        }

        // Warlord: on even turns armies are ordered by loyaute plus artillerie, highest sum first,
        // so those units get first use of pj's resources. On odd turns the order is shuffled
        // again.
        if (action == "warlord")
        {
            //prioritize diermient move
            if (GameSetUp.setup.Turn % 2 == 0)
            {
                //prioritize diermient move
                armies = armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
            } else
            {
                armies = armies.OrderByDescending(item => Random.Range(1, 11)).ToList();
            }

            //we bribe and switch
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                //find relevant districts
                foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
                {
                    // Only on turns divisible by 3 does the warlord collect districts and work
                    // them: opium and smuggling on one random owned district, then crackdowns on
                    // strikes and agitation.
                    if (spot.owner == pj.faction)
                    {
                        Districts.Add(spot);
                        if (spot.TaxeCollector == pj)
                        {
                            DistrictsCrack.Add(spot);
                        }
                        if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                        {
                            DistrictsStrike.Add(spot);
                        }
                        if (spot.CheckIfCommunistAgitation())
                        {
                            DistrictsAgitation.Add(spot);
                        }
                    }
                    if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                    {
                        armiesBandits.Add(spot.Armee1Token.unit);
                    }
                }



                //everything happens in the district
                if (Districts.Count > 0 && pj.Localisation != null)
                {

                    List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                    ProvinceSpots choicespot = Provincesspots[0];
                    if (choicespot.progression_CultureOpium == 0 && pj.Energie >= 2 && pj.Influence >= 10)
                    {
                        ActionsManager.manager.PromoteOpiumCulture(pj, choicespot, false);
                        pj.AIbio = I18n.DisplayText("OpiumAIpromoted").Replace("[Player]", I18n.DisplayText(pj.nom)).Replace("[province]", I18n.DisplayText(choicespot.province.nom));
                    }
                    if (choicespot.SmugglingHub && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.Smugglingrifles(pj, choicespot, false);

                    }

                }
                {
                    // The strike crackdown targets the striking district with the highest
                    // Base_revenusTaxesCommerce. The strike list already excludes districts where
                    // TestIfEnemyUnit returned true for pj.faction.
                    if (DistrictsStrike.Count > 0)
                    {
                        List<ProvinceSpots> Provincesspots = DistrictsStrike.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                        if (pj.Energie >= 2 && pj.Influence >= 20)
                        {
                            ActionsManager.manager.CrackDownDistrictStrike(pj, Provincesspots[0], false);

                        }
                    }
                }
                {
                    if (DistrictsAgitation.Count > 0)
                    {
                        // Agitated districts are ranked by their peasants' relation to the
                        // Communists, highest first. Crushing activists there needs Partisans 20
                        // or more.
                        List<ProvinceSpots> Provincesspots = DistrictsAgitation.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                        if (pj.Energie >= 2 && pj.Partisans >= 20)
                        {
                            ActionsManager.manager.CrackDownRadicalActivists(pj, Provincesspots[0], false);

                        }
                    }
                }
            }

            // For each army, in the order chosen above: travel, pay, levy, plunder and temple
            // demolition, taxes or trusted men, reclaim or carve, coolies, movement, a second levy
            // and training. Each step rechecks pj's resources at that moment.
            foreach (UniteCombattante army in armies)
            {

                // army.provinceSpots is tested for null before it is read here.
                if (army.provinceSpots != null && pj.Energie > 1 && army.provinceSpots.province != pj.Localisation)
                {

                    ActionsManager.manager.Voyager(pj, army.provinceSpots.province, false);
                }

                if (army.provinceSpots != null && !army.Paid)
                {

                    // Unpaid units are paid, or regularised if they are Bandits units, when
                    // loyaute is under 50 or moral is 3 or less. Unlike the officer's payment,
                    // this one does not record pj as Tresorier.
                    if (army.loyaute < 50 || army.moral <= 3)
                    {
                        if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, army, false);
                        }
                        else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, army, false);
                        }
                    }
                }

                //lever troops
                if (army.Soldats && army.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    // The first levy fills units under 6000 manpower. The later levy raises the
                    // cap to 30000 but also requires moral above 3 and loyaute above 50.
                    ActionsManager.manager.LeverTroupes(pj, army, false);
                }

                //loot if hungry
                if (!army.Paid && army.provinceSpots != null)
                {
                    // This plunder is gated only on the unit being unpaid, standing in a district
                    // and having moral under 3.
                    if (army.moral < 3)
                    {
                        ActionsManager.manager.Plunder(pj, army, false);
                    }

                    // Temple demolition is skipped once tornedDownBuddistTemples is set for the
                    // district, and runs only while pj holds less than 500 Argent.
                    if (! army.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                    {
                        ActionsManager.manager.TornDownBuddistTemple(pj, army.provinceSpots, false);
                    }

                }

                // When pj is TaxeCollector in the unit's district, vitalite is above 25 and
                // Partisans are 15 or more, next year's taxes are collected. Otherwise trusted men
                // are handpicked while Partisans are 25 or fewer. Example: with Partisans 20, a
                // collector in a district with vitalite 40 collects, and a non-collector
                // handpicks.
                if (!army.Paid && army.provinceSpots != null && army.provinceSpots.TaxeCollector == pj && army.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, army.provinceSpots, false);
                } else if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, army, false);
                }

                //while we have full control we refresh bandits
                if (army.provinceSpots != null && !army.provinceSpots.Desert && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                {
                    // Reclaiming takes precedence, and only when it is not possible does the
                    // warlord try to carve a domain out of a district of its own faction whose
                    // TaxeCollector is someone else. pj.warlord is always true in this block,
                    // because the warlord role is only offered with that flag, so the carve check
                    // is reached whenever reclaiming is not possible. Carving also writes AIbio
                    // naming the district.
                    ActionsManager.manager.ReclaimDistrict(pj, army, false);
                }
                else if (pj.warlord || pj.bandit)
                {
                    if (army.provinceSpots != null && army.provinceSpots.owner == pj.faction && army.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                    {
                        ActionsManager.manager.CarveOwnDomain(pj,army,false);
                        pj.AIbio = I18n.DisplayText("AICarvingOwnDomain").Replace("[Player]", I18n.DisplayText(pj.nom)).Replace("[spot]", I18n.DisplayText(army.provinceSpots.nom));

                    }
                }
                //find aim
                //recruit coolies
                if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army, false);
                }

                // Movement is considered only when the current district has vitalite 25 or less
                // and the unit is unpaid and not already Pinned. The best-supplied spot is tried
                // first. If it is null or is the current district, a random destination is used,
                // but it is discarded when its vitalite is 10 or less or it is desert or steppe.
                // Example: a random spot with vitalite 8 means no move.
                if (army.provinceSpots != null && army.provinceSpots.vitalite <= 25 && !army.Paid && !army.Pinned)
                {
                    ProvinceSpots spot = ai.GetDestinationBestSupplied(army);
                    if (spot == null || spot == army.provinceSpots)
                    {
                        spot = ai.GetRandomDestination(army);
                        if (spot != null)
                        {
                            if (spot.vitalite <= 10 || spot.Desert || spot.Steppe)
                            {
                                spot = null;
                            }
                        }

                    }

                    if (spot != null && army != null)
                    {
                        // A pinned unit costs its Controller one Energie and may plunder or
                        // recruit coolies. A moving unit recruits coolies only with Energie 3 or
                        // more, before SpawnMovingToken is called.
                        if (army.CalculateNoMoveChances() > army.loyaute)
                        {
                            army.Pinned = true;
                            army.Controller.Energie -= 1;

                            //if hungry get food
                            if (army.Soldats && pj.Energie >= 1 && army.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, army, false);
                            }
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, army, false);
                            }
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, army, false);
                            }
                        }
                        else
                        {
                            if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, army, false);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spot, army);
                        }
                    }
                }
                if (army.Soldats && army.manpower < 30000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, army, false);
                }
                // Training runs every turn for units with qualite under 2, unlike the officer's
                // every-third-turn rule.
                if (army.qualite < 2 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, army, false);
                }
            }

            // Fallback when pj has no units: recruit one Bandits band at half its calculatePay().
            // armiesBandits is filled only on turns divisible by 3, so on other turns this finds
            // nothing.
            if (armies.Count <= 0 && armies.Count <= 0 && armiesBandits.Count > 0)
            {
                foreach (UniteCombattante triad in armiesBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= triad.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, triad, false, false);
                        break;
                    }
                }
            }
        }
        // Bandit: uses the same army ordering as the warlord, recruits at most one band every
        // turn, smuggles rifles every fourth turn, then moves its units toward infiltration
        // targets.
        if (action == "bandit")
        {
            //prioritize diermient move
            if (GameSetUp.setup.Turn % 2 == 0)
            {
                //prioritize diermient move
                armies = armies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
            }
            else
            {
                armies = armies.OrderByDescending(item => Random.Range(1, 11)).ToList();
            }

            {
                //find relevant districts
                foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
                {
                    if (spot.owner == pj.faction)
                    {
                        Districts.Add(spot);
                        if (spot.TaxeCollector == pj)
                        {
                            DistrictsCrack.Add(spot);
                        }
                        if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                        {
                            DistrictsStrike.Add(spot);
                        }
                        if (spot.CheckIfCommunistAgitation())
                        {
                            DistrictsAgitation.Add(spot);
                        }
                    }
                    if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                    {
                        armiesBandits.Add(spot.Armee1Token.unit);
                    }
                }

                //recruit bandits
                foreach (UniteCombattante triad in armiesBandits)
                {
                    // Recruitment here has no turn condition. The first band that is affordable at
                    // half its calculatePay() is taken.
                    if (pj.Energie >= 2 && pj.Argent >= triad.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, triad, false, false);
                        break;
                    }
                }

                //everything happens in the district
                if (Districts.Count > 0 && pj.Localisation != null && GameSetUp.setup.Turn % 4 == 0)
                {
                    // Rifle smuggling is the only district action here, and it runs when the turn
                    // number is divisible by 4.
                    List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                    ProvinceSpots choicespot = Provincesspots[0];
                    if (choicespot.SmugglingHub && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.Smugglingrifles(pj, choicespot, false);

                    }

                }


            }
            foreach (UniteCombattante army in armies)
            {
                if (army.provinceSpots != null)
                {
                    if (army.provinceSpots != null && !army.provinceSpots.Desert && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                    {
                        ActionsManager.manager.ReclaimDistrict(pj, army, false);
                    }

                    if (pj.Energie > 1 && army.provinceSpots.province != pj.Localisation)
                    {

                        ActionsManager.manager.Voyager(pj, army.provinceSpots.province, false);
                    }



                    if (army.provinceSpots != null && !army.Paid)
                    {

                        if (army.loyaute < 50 || army.moral <= 3)
                        {
                            if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                            {
                                ActionsManager.manager.TurnIntoRegular(pj, army, false);
                            }
                            else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                            {
                                ActionsManager.manager.PayTroops(pj, army, false);
                            }
                        }
                    }
                    // Infiltration is tried first. If it is null or the current district, a random
                    // destination is tried and discarded when its vitalite is 10 or less or it is
                    // desert or steppe. Example: infiltration returns the current district and the
                    // random pick is a steppe, so the unit stays.
                    ProvinceSpots spot = ai.GetDestinationInfiltration(army);
                    if (spot == null || spot == army.provinceSpots)
                    {
                        spot = ai.GetRandomDestination(army);
                        if (spot != null)
                        {
                            if (spot.vitalite <= 10 || spot.Desert || spot.Steppe)
                            {
                                spot = null;
                            }
                        }

                    }
                    if (spot != null)
                    {
                        // Pin-or-move as elsewhere: a pinned unit costs its Controller one Energie
                        // and may plunder at moral 2 or less.
                        if (army.CalculateNoMoveChances() > army.loyaute)
                        {
                            army.Pinned = true;
                            army.Controller.Energie -= 1;

                            //if hungry get food
                            if (army.Soldats && pj.Energie >= 1 && army.moral <= 2)
                            {
                                ActionsManager.manager.Plunder(pj, army, false);
                            }
                        }
                        else
                        {

                            SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, spot, army);
                        }
                    }
                }
            }



        }
        // Police: handpicks trusted men, runs a one-step chain on one random owned district, and
        // cracks down on strikes and agitation on every turn this role is drawn.
        if (action == "police")
        {
            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.owner == pj.faction)
                {
                    Districts.Add(spot);
                    if (spot.TaxeCollector == pj)
                    {
                        DistrictsCrack.Add(spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                    {
                        DistrictsStrike.Add(spot);
                    }
                    if (spot.CheckIfCommunistAgitation())
                    {
                        DistrictsAgitation.Add(spot);
                    }
                }
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
            }
            //we handpick trusted men
            foreach (UniteCombattante army in armies)
            {
                // Handpicking is tried once per own unit while Partisans are 25 or fewer, so a
                // character with several units can handpick several times in one turn.
                if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, army, false);
                }
            }

            //everything happens in the district
            if (Districts.Count > 0 && pj.Localisation != null)
            {
                List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots choicespot = Provincesspots[0];

                // At most one step per turn, in this order: village assembly, militia, police
                // reform, police forces. The last step needs the faction's Armes at 500 or more.
                if (choicespot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    ActionsManager.manager.VillageAssembly(pj, choicespot, false);
                }
                else if (choicespot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, choicespot, false);
                } else if (choicespot.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75)
                {
                    ActionsManager.manager.ReformePolice(pj, choicespot, false);
                }

                else if (choicespot.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2 && pj.Argent >= 50 && pj.faction.Armes >= 500)
                {
                    ActionsManager.manager.IncreasePoliceForces(pj, choicespot, false);
                }


            }

            {
                // Same strike crackdown as the warlord's: the richest striking district by
                // Base_revenusTaxesCommerce, with Energie 2 and Influence 20.
                if (DistrictsStrike.Count > 0)
                {
                    List<ProvinceSpots> Provincesspots = DistrictsStrike.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                    if (pj.Energie >= 2 && pj.Influence >= 20)
                    {
                        ActionsManager.manager.CrackDownDistrictStrike(pj, Provincesspots[0], false);

                    }
                }
            }
            {
                if (DistrictsAgitation.Count > 0)
                {
                    List<ProvinceSpots> Provincesspots = DistrictsAgitation.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                    if (pj.Energie >= 2 && pj.Partisans >= 20)
                    {
                        ActionsManager.manager.CrackDownRadicalActivists(pj, Provincesspots[0], false);

                    }
                }
            }
        }
        // Gentry: handpicks trusted men, works one random owned district through an order chain
        // and a development chain, cracks down, and hires henchmen when short of Partisans.
        if (action == "gentry")
        {
            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.owner == pj.faction)
                {
                    Districts.Add(spot);
                    if (spot.TaxeCollector == pj)
                    {
                        DistrictsCrack.Add(spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                    {
                        DistrictsStrike.Add(spot);
                    }
                    if (spot.CheckIfCommunistAgitation())
                    {
                        DistrictsAgitation.Add(spot);
                    }
                }
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
            }
            //we handpick trusted men
            foreach (UniteCombattante army in armies)
            {
                if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, army, false);
                }
            }

            //everything happens in the district
            if (Districts.Count > 0 && pj.Localisation != null)
            {
                List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots choicespot = Provincesspots[0];

                // Assembly or militia forms one chain, and development is a second, separate chain
                // without the militia and police steps the statesman has, so one step from each
                // can start in the same turn.
                if (choicespot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    ActionsManager.manager.VillageAssembly(pj, choicespot, false);
                }
                else if (choicespot.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25)
                {
                    ActionsManager.manager.FormerMintuan(pj, choicespot, false);
                }

                //development
                if (choicespot.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50)
                {
                    ActionsManager.manager.DistrictChamberCommerce(pj, choicespot, false);

                }
                else if (!choicespot.Roads && choicespot.progression_Routes == 0 && pj.Energie >= 2)
                {
                    ActionsManager.manager.RoadBuilding(pj, choicespot, false);

                } else if (choicespot.progression_SystemBancaireProvincial <= 0 && choicespot.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200)
                {
                    ActionsManager.manager.DistrictBankSystem(pj, choicespot, false);

                }else if (choicespot.progression_PoidsEtMesures <= 0 && choicespot.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5)
                {
                    ActionsManager.manager.UniformisationMesures(pj, choicespot, false);

                }
            }

            {
                if (DistrictsStrike.Count > 0)
                {
                    List<ProvinceSpots> Provincesspots = DistrictsStrike.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                    if (pj.Energie >= 2 && pj.Influence >= 20)
                    {
                        ActionsManager.manager.CrackDownDistrictStrike(pj, Provincesspots[0], false);

                    }
                }
            }
            {
                if (DistrictsAgitation.Count > 0)
                {
                    List<ProvinceSpots> Provincesspots = DistrictsAgitation.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                    if (pj.Energie >= 2 && pj.Partisans >= 20)
                    {
                        ActionsManager.manager.CrackDownRadicalActivists(pj, Provincesspots[0], false);

                    }
                }
            }

            {
                // A second scan adds Bandits units from both slots to the armiesBandits list built
                // above. Henchmen are then hired while Partisans are under 3, tested once before
                // the loop.
                foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
                {
                    if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                    {
                        armiesBandits.Add(spot.Armee1Token.unit);
                    }
                    if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                    {
                        armiesBandits.Add(spot.Armee2Token.unit);
                    }
                }

                //recruit lackeys
                if (armiesBandits.Count > 0 && pj.Partisans < 3)
                {
                    foreach (UniteCombattante triad in armiesBandits)
                    {
                        if (pj.Argent >= 5 && pj.Energie > 0)
                        {
                            ActionsManager.manager.HireBanditsHenchmen(pj, triad, false);
                        }
                    }
                }
            }

        }

        // Theorist: confronts one random enemy-faction member in pj.Localisation, then works one
        // random owned district on schooling, assemblies and peasant training.
        if (action == "theorist")
        {

            List<PnjManager> persosennemies = new List<PnjManager>();


            List<FactionManager> factionsennemies = new List<FactionManager>();

            foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
            {
                if (!faction.CheckAlliance(pj.faction))
                {
                    factionsennemies.Add(faction);
                }
            }

            foreach (FactionManager pays in factionsennemies)
            {
                foreach (PnjManager member in pays.GetListSelectedFactionMembers())
                {
                    if (member.Localisation == pj.Localisation)
                    {
                        persosennemies.Add(member);
                    }
                }
            }
            {
                // Random keys from 1 to 10 pick the target, and the confrontation needs Energie 3
                // and Influence 10.
                persosennemies = persosennemies.OrderByDescending(item => Random.Range(1, 11)).ToList();
                if (persosennemies.Count > 0)
                {
                    PnjManager target = persosennemies[0];
                    if (pj.Energie >= 3 && pj.Influence >= 10)
                    {
                        ActionsManager.manager.IdeologicalConfrontation(pj, target, false);
                    }
                }
            }
            //find relevant districts
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.owner == pj.faction)
                {
                    Districts.Add(spot);
                    if (spot.TaxeCollector == pj)
                    {
                        DistrictsCrack.Add(spot);
                    }
                    if (spot.Strike && !spot.TestIfEnemyUnit(pj.faction))
                    {
                        DistrictsStrike.Add(spot);
                    }
                    if (spot.CheckIfCommunistAgitation())
                    {
                        DistrictsAgitation.Add(spot);
                    }
                }
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
            }
            //everything happens in the district
            if (Districts.Count > 0 && pj.Localisation != null)
            {
                List<ProvinceSpots> Provincesspots = Districts.OrderBy(item => Random.Range(0, 100)).ToList();
                ProvinceSpots choicespot = Provincesspots[0];
                // Schooling is a chain, with girls' schools waiting for primary schooling to reach
                // 100. Assembly and peasant training are separate checks, so up to three steps can
                // start on the district in one turn.
                if (choicespot.progression_PrimarySchooling <= 0 && pj.Energie >= 3 && pj.Argent >= 15 && pj.Influence >= 10)
                {
                    ActionsManager.manager.PrimarySchooling(pj, choicespot, false);

                }
                else if (choicespot.progression_PrimarySchooling >= 100 && choicespot.progression_ScolariserFemmes1 <= 0 && pj.Energie >= 2 && pj.Argent >= 5 && pj.Influence >= 5)
                {
                    ActionsManager.manager.GirlsVocationalSchools(pj, choicespot, false);

                }
                if (choicespot.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5)
                {
                    ActionsManager.manager.VillageAssembly(pj, choicespot, false);
                }
                if (choicespot.progression_FormationPaysans <= 0 && pj.Energie >= 2 && pj.Argent >= 15 && pj.Influence >= 15)
                {
                    ActionsManager.manager.FormationPaysans(pj, choicespot, false);

                }

            }

        }

        // Political worker: smears and confronts one random enemy-faction member, then hires
        // henchmen when Partisans are under 3.
        if (action == "politicalworker")
        {

            List<PnjManager> persosennemies = new List<PnjManager>();
            List<FactionManager> factionsennemies = new List<FactionManager>();

            foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
            {
                if (!faction.CheckAlliance(pj.faction))
                {
                    factionsennemies.Add(faction);
                }
            }

            foreach (FactionManager pays in factionsennemies)
            {
                foreach (PnjManager member in pays.GetListSelectedFactionMembers())
                {
                    if (member.Localisation == pj.Localisation)
                    {
                        persosennemies.Add(member);
                    }
                }
            }
            {
                persosennemies = persosennemies.OrderByDescending(item => Random.Range(1, 11)).ToList();
                if (persosennemies.Count > 0)
                {
                    PnjManager target = persosennemies[0];
                    // The smear and the confrontation target the same character and are
                    // independent checks. The second one reads Energie after the smear call.
                    if (pj.Energie >= 3 && pj.Partisans >= 5)
                    {
                        ActionsManager.manager.SmearCampaign(pj, target, false);
                    }
                    if (pj.Energie >= 3 && pj.Influence >= 10)
                    {
                        ActionsManager.manager.IdeologicalConfrontation(pj, target, false);
                    }
                }
            }

            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    armiesBandits.Add(spot.Armee2Token.unit);
                }
            }

            //recruit lackeys
            if (armiesBandits.Count > 0 && pj.Partisans < 3)
            {
                foreach (UniteCombattante triad in armiesBandits)
                {
                    if (pj.Argent >= 5 && pj.Energie > 0)
                    {
                        ActionsManager.manager.HireBanditsHenchmen(pj, triad, false);
                    }
                }
            }
        }

        // Unionist: picks one random district of pj.Localisation, whatever its owner, and works
        // through it step by step: party cell, workers' school, propaganda, union, pickets,
        // strike, then mobilising pickets. Each step is its own check, made after the calls before
        // it.
        if (action == "unionist")
        {
            
            //let's choose a location
            List<ProvinceSpots> availableDistricts = pj.Localisation.ListeDistricts;
            ProvinceSpots choicespot = null;

            // Keys from 0 to 99 shuffle the districts and the first is chosen. With no districts,
            // the whole block is skipped.
            availableDistricts = availableDistricts.OrderBy(item => (int)(Random.Range(0, 100))).ToList();
            if (availableDistricts.Count > 0)
            {
                choicespot = availableDistricts[0];
                // pj travels first when the chosen district's province is not its current
                // location.
                if (pj.Localisation != choicespot.province)
                {
                    ActionsManager.manager.Voyager(pj, choicespot.province, false);
                }

                //special events


                //peasants are still little philosophical and technical
                if (choicespot.Armee1Token.unit != null && choicespot.PeasantsRelationsFactions[pj.faction] >= 90 && pj.Energie >= 2 && pj.Partisans >= 10 && pj.Influence >= 10 && choicespot.Armee1Token.unit.Peasants && choicespot.Armee1Token.unit.Rebels && choicespot.Armee1Token.unit.faction.nom == "factionPeasantRebels") {
                    // The revolt is taken over only when slot one holds a unit that is both
                    // Peasants and Rebels, whose faction nom is "factionPeasantRebels", and the
                    // district's peasants rate pj.faction at 90 or more. It also needs Energie 2,
                    // Partisans 10 and Influence 10.
                    ActionsManager.manager.TakeOverRevolt(pj, choicespot.Armee1Token.unit, false);
                } 

                //invest northern expedition
                if (!choicespot.NorthernExpeditionPromoted && pj.faction.promoteNorthernExpedition && pj.Energie >= 4)
                {
                    // Runs only while pj.faction has promoteNorthernExpedition set and the
                    // district is not yet NorthernExpeditionPromoted.
                    ActionsManager.manager.PromoteNorthernExpedition(pj, choicespot, false);
                }

                //create cell
                if (!choicespot.CCPcell && pj.Energie >= 3)
                {
                    ActionsManager.manager.CreateDistrictPartyCell(pj, choicespot, false);
                }
                //create school for workers
                if (!choicespot.WorkersSchools && pj.Energie >= 3 && pj.Argent >= 5 && pj.Partisans >= 5)
                {
                    ActionsManager.manager.CreateDistrictWorkersSchool(pj, choicespot, false);
                }

                //cary ouf a betray propaganda campaign
                if (choicespot.WorkersRelationsFactions[pj.faction] >= 20 && choicespot.PeasantsRelationsFactions[pj.faction] <= 50 && pj.Energie > 2 && pj.Partisans >= 5)
                {
                    // Propaganda targets districts where workers already rate pj.faction at 20 or
                    // more but peasants at 50 or less. Example: workers 30 and peasants 40
                    // qualifies, while peasants 60 does not.
                    ActionsManager.manager.PropagandaToMasses(pj, choicespot, false);
                }

                //unionise workers
                if (!choicespot.CCPunion && pj.Energie >= 3 && pj.Partisans >= 15 && pj.Influence >= 10)
                {
                    // Union, pickets, strike and mobilisation form a ladder. Pickets need
                    // CCPunion, a strike needs the union, pickets and no current strike, and
                    // mobilising needs a strike with pickets and both army slots empty.
                    ActionsManager.manager.CreateDistrictUnions(pj, choicespot, false);

                }

                //put strike pickets
                if (choicespot.CCPunion && !choicespot.StrikePickets && pj.Energie >= 1 && pj.Partisans >= 25)
                {
                    ActionsManager.manager.DistrictPickets(pj, choicespot, false);
                }
                if (choicespot.CCPunion && choicespot.StrikePickets && !choicespot.Strike && pj.Energie >= 4 && pj.Partisans >= 15 && pj.Influence >= 15)
                {
                    ActionsManager.manager.DistrictStrike(pj, choicespot, false);
                } 
                if (choicespot.Strike && choicespot.StrikePickets && pj.Energie >= 1 && pj.Influence >= 20 && choicespot.Armee1Token.unit == null && choicespot.Armee2Token.unit == null)
                {
                    ActionsManager.manager.MobilizePickets(pj, choicespot, false);
                }
                //recruit cadres

                if (pj.Partisans <= 25 && pj.Energie >= 3)
                {
                    // Activist recruitment is checked here and again after re-engagement, each
                    // time for Partisans 25 or fewer and Energie 3.
                    ActionsManager.manager.RecruitCCPActivists(pj, choicespot, false);
                }

                //re-engage districts
                List<UniteCombattante> armies2 = pj.GetListArmies();
                if (armies2.Count > 0)
                {
                    foreach (UniteCombattante army in armies2)
                    {
                        // For each own unit, reclaims a district whose owner is not allied with
                        // the unit and that holds no enemy unit, with Energie 3 and manpower above
                        // 0.
                        if (army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                        {
                            ActionsManager.manager.ReclaimDistrict(pj, army, false);
                        }
                    }
                }

                if (pj.Partisans <= 25 && pj.Energie >= 3)
                {
                    ActionsManager.manager.RecruitCCPActivists(pj, choicespot, false);
                }
                //send youngs to russia

                if (pj.Partisans > 25 && pj.Energie >= 1)
                {
                    // Sending youngsters needs more than 25 Partisans, the opposite threshold from
                    // the recruitment test, so at the moment each check is made only one of the
                    // two can pass.
                    ActionsManager.manager.SentYoungsToRussia(pj, choicespot, false);
                }
            }



        }

        if (action == "peasantleader")
        {
            // Hands the turn to peasantleaderAI. The loyalty and AIbio steps below still run
            // afterwards.
            peasantleaderAI.Resolve(pj);
        }



        // Below 10 Loyaute: at 0 or less, Random.Range(1, 101) gives 1 to 100, so each call has a
        // 5 in 100 chance of treason. Otherwise (Loyaute 1 to 9, or a failed roll) a notice is
        // written once, guarded by AIlowLoyaltyDone, which this code sets and never clears.
        // Example: Loyaute 0 and a roll of 42 write the notice if it has not been written yet.
        if (pj.Loyaute < 10)
        {
            if (pj.Loyaute <= 0 && Random.Range(1,101) <= 5)
            {
                pj.deathBio = I18n.DisplayText("TreasonNeutral");
                pj.deathBio = pj.deathBio.Replace("[leader]", I18n.DisplayText(pj.nom));
                // Records the death text and registers pj as killed this turn. The control
                // handover below reads pj.faction and subfaction before SwitchSide moves pj to
                // FactionNone.
                pj.AddTopjsKilledThisTurn();
                pj.AddDialogueTosubFaction("CharacterDead");
                // When pj is GameSetUp.setup.PJ and its subfaction has a leader, setup.PJ is
                // reassigned to that leader before the side switch.
                if (pj == GameSetUp.setup.PJ && GameSetUp.setup.PJ.faction.GetSubFactionLeader(GameSetUp.setup.PJ.subfaction) != null)
                {
                    GameSetUp.setup.PJ = GameSetUp.setup.PJ.faction.GetSubFactionLeader(GameSetUp.setup.PJ.subfaction);
                }
                pj.SwitchSide(SetUpAssociations.setup.FactionNone, true);

            } else if (! pj.AIlowLoyaltyDone)
            {
                pj.AIbio = I18n.DisplayText("answersnomorethecalls").Replace("[Player]", I18n.DisplayText(pj.nom));
                pj.AIlowLoyaltyDone = true;
            }
        }


        // Any AIbio text written during this call queues pj in its faction's pjsAIThisTurn and
        // adds a CharacterAI dialogue to its subfaction. Because AIbio was reset at the start,
        // turns that write no text queue nothing.
        if (pj.AIbio != "")
        {
            pj.faction.pjsAIThisTurn.Add(pj);
            pj.AddDialogueTosubFaction("CharacterAI");
        }
    }






}
