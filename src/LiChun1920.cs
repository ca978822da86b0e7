/*
 * Runs one computer-controlled character's turn in Jiangsu. Resolve shuffles the character's
 * armies and then spends its energy, money, influence and partisans through ActionsManager.manager
 * in a fixed order of phases. Every third turn it reinforces the army at Nanjing; each turn it
 * pays at most one disloyal unpaid army; on even turns each army reclaims, pays, raids, taxes,
 * moves and recruits. It then starts city projects, cracks down on strikes and activists on turns
 * divisible by 3 or 5, and deals with bandits on turns divisible by 7 or when the character has no
 * armies. Every check reads pj's resources after the earlier actions have spent them, so the order
 * of phases decides what later steps can still afford.
 */
using Photon.Pun;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LiChun1920 : MonoBehaviour
{
    /// <summary>
    /// Used only to pick movement destinations for armies that have to relocate.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// Used as the key into each district's PeasantsRelationsFactions to rank districts with
    /// communist agitation.
    /// </summary>
    public FactionManager Communists;

    /// <summary>
    /// Armies whose faction equals this one are gathered as candidates for recruitment and
    /// henchmen.
    /// </summary>
    public FactionManager Bandits;
    public FactionManager Rebels;

    /// <summary>
    /// Limits everything here: paid armies must stand in this province, destinations outside it are
    /// dropped, and only its districts are scanned for targets.
    /// </summary>
    public Province Jiangsu;

    /// <summary>
    /// If Shanghai is not held by an ally or has no army in its first slot, armies march toward the
    /// secondary city. Raiding, temple demolition and handpicking also need it owned with an army
    /// present.
    /// </summary>
    public ProvinceSpots Shanghai;
    public ProvinceSpots Nanjing;
    public ProvinceSpots Xuzhou;

    public void Resolve(PnjManager pj)
    {

        List<UniteCombattante> List = pj.GetListArmies();

        // let's mix up the actions orders 
        List = List.OrderByDescending(item => UnityEngine.Random.Range(1, 11)).ToList();

        List<ProvinceSpots> Propres = new List<ProvinceSpots>();
        List<ProvinceSpots> MyPropresSpots = new List<ProvinceSpots>();
        List<ProvinceSpots> StrikeSpots = new List<ProvinceSpots>();
        List<ProvinceSpots> ActivistsSpots = new List<ProvinceSpots>();

        // Filled from first army slots during the crackdown phase, then rebuilt from both slots in
        // the turn-7 phase.
        List<UniteCombattante> AllBanditsArmies = new List<UniteCombattante>();


        // fill up the armies
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            // A new Nanjing army needs an allied city and an empty first slot. It also needs
            // influence of at least 100 per existing army plus 100 (two armies means 300), 4
            // energy, 500 money and no more than two armies.
            if (Nanjing.owner.CheckAlliance(pj.faction) && Nanjing.Armee1Token.unit == null && pj.Influence >= (pj.GetListArmies().Count * 100) + 100 && pj.Energie >= 4 && List.Count <= 2 && pj.Argent >= 500)
            {
                ActionsManager.manager.CreateArmy(pj, Nanjing);
            }


            // Only pj's own army in Nanjing's first slot is reinforced here.
            if (Nanjing.owner.CheckAlliance(pj.faction) && Nanjing.Armee1Token.unit != null && Nanjing.Armee1Token.unit.Controller == pj)
            {
                UniteCombattante a2 = Nanjing.Armee1Token.unit;
                // raise coolies
                if (a2.coolies < a2.manpower && a2.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, a2);
                }
                // draft troops
                else if (a2.Soldats && (float)a2.manpower <= 10000f && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, a2);
                }

                // pay
                if (a2.Soldats && pj.Energie >= 1 && pj.Argent >= a2.calculatePay() && a2.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, a2);
                }
                // train
                else if (a2.Soldats && a2.qualite < 1 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, a2);
                }
                // Smuggling goes ahead on 150 money when men outnumber rifles. With 500 money it
                // goes ahead even when rifles already suffice.
                if (a2.provinceSpots.SmugglingHub && pj.Energie >= 1 && pj.Argent >= 150 && a2.manpower > a2.guns)
                {
                    ActionsManager.manager.Smugglingrifles(pj, a2.provinceSpots);
                }
                else if (a2.provinceSpots.SmugglingHub && pj.Energie >= 1 && pj.Argent >= 500)
                {
                    ActionsManager.manager.Smugglingrifles(pj, a2.provinceSpots);
                }
                if (a2.manpower > a2.guns)
                {
                    // The faction's whole rifle stock moves into this army. Zeroing it keeps the
                    // same rifles from being handed out twice.
                    a2.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                // Machine guns and artillery go only to a large, loyal army in fair spirits (over
                // 1000 men, loyalty above 50, morale above 2).
                if (a2.manpower > 1000 && a2.loyaute > 50 && a2.moral > 2)
                {
                    a2.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    a2.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        // find out what lonely armies have not been paid
        foreach (UniteCombattante army in List)
        {
            // An army is a candidate if it is pj's faction, placed in Jiangsu, unpaid, and below
            // 40 loyalty. If pj cannot afford an army, the loop tries the next one. The break
            // after a payment limits this to one army per turn.
            if (army.province == Jiangsu && army.faction == pj.faction && army.provinceSpots != null && !army.Paid && army.loyaute < 40)
            {

                Debug.Log("<color=purple>PAY: </color>" + army.name);
                if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                {
                    ActionsManager.manager.PayTroops(pj, army);
                    // Records pj as the army's paymaster.
                    army.Tresorier = pj;
                    break;
                }
            }

        }

        // now do the rounds

        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // USE SOLDIERS
            foreach (UniteCombattante unit in List)
            {
                // pick up where they did not fight yet and reclaim that domain
                if (unit.provinceSpots != null && !unit.provinceSpots.Desert && !unit.provinceSpots.owner.CheckAlliance(unit.faction) && !unit.provinceSpots.TestIfEnemyUnit(unit) && pj.Energie >= 3 && unit.manpower > 0)
                {
                    // Reclaiming needs an occupied, non-desert spot held by a non-ally, with no
                    // enemy unit present. Otherwise a warlord or bandit carves a domain on its own
                    // faction's spot when someone else collects its taxes.
                    Debug.Log("<color=purple>Reclaime: </color>" + unit.name);
                    ActionsManager.manager.ReclaimDistrict(pj, unit);

                }
                else if ((pj.warlord || pj.bandit) && unit.provinceSpots != null && unit.provinceSpots.owner == pj.faction && unit.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                {
                    ActionsManager.manager.CarveOwnDomain(pj, unit);

                }

                // Unpaid armies with loyalty below 50 or morale of 3 or less are handled here.
                // Bandit units are converted to regulars, and any other unit is simply paid.
                if (unit.provinceSpots != null && !unit.Paid)
                {
                    // now pay and turn into regulars
                    if (unit.loyaute < 50 || unit.moral <= 3)
                    {
                        if (unit.Bandits && pj.Energie >= 1 && pj.Argent >= unit.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, unit);

                        }
                        else if (pj.Energie >= 1 && pj.Argent >= unit.calculatePay() && !unit.Paid)
                        {
                            Debug.Log("<color=purple>Pay (l119) : </color>" + unit.name);
                            ActionsManager.manager.PayTroops(pj, unit);
                        }
                    }
                }
                // now go through the orders
                if (!unit.Paid && unit.provinceSpots != null && Shanghai.owner == pj.faction && Shanghai.Armee1Token.unit != null)
                {
                    // Raiding happens only at morale below 3 and never in Nanjing or Shanghai. The
                    // bare unit.provinceSpots test relies on Unity's implicit check that the
                    // object exists.
                    if (unit.moral < 3 && unit.provinceSpots && unit.provinceSpots != Nanjing && unit.provinceSpots != Shanghai)
                    {
                        ActionsManager.manager.Plunder(pj, unit);
                    }
                    // Temples are torn down only while money is below 500.
                    if (!unit.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                    {
                        ActionsManager.manager.TornDownBuddistTemple(pj, unit.provinceSpots);
                        Debug.Log("<color=purple>Torn Down Temple : </color>" + unit.name + " -- QI left: " + pj.Energie);
                    }
                }

                // With exactly 15 partisans both branches qualify. The tax branch wins whenever
                // its own conditions hold.
                if (!unit.Paid && unit.provinceSpots != null && unit.provinceSpots.TaxeCollector == pj && unit.provinceSpots.vitalite > 50 && pj.Energie >= 2 && pj.Partisans >= 15)
                {
                    ActionsManager.manager.CollectNextyearsTaxes(pj, unit.provinceSpots);
                    Debug.Log("<color=purple>Collect Taxes : </color>" + unit.name + " -- QI left: " + pj.Energie);
                }
                else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5 && Shanghai.owner == pj.faction && Shanghai.Armee1Token.unit != null)
                {
                    ActionsManager.manager.HandpickTrustedMen(pj, unit);
                    Debug.Log("<color=purple>Handpick : </color>" + unit.name + " -- QI left: " + pj.Energie);
                }

                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                    Debug.Log("<color=purple>Coolies (l150) : </color>" + unit.name + " -- QI left: " + pj.Energie);
                }

                if (unit.provinceSpots != null)
                {
                    // && binds tighter than ||. So an army moves when its spot is worn out
                    // (vitality 25 or less) and it is unpaid, or whenever Shanghai is lost or
                    // empty, whatever its vitality or pay.
                    if (unit.provinceSpots.vitalite <= 25 && !unit.Paid || !Shanghai.owner.CheckAlliance(pj.faction) || Shanghai.Armee1Token.unit == null)
                    {

                        if (!unit.Pinned)
                        {
                            ProvinceSpots Dest;
                            // Best-supplied is the default destination. It is replaced when
                            // Shanghai or, failing that, Nanjing is not allied.
                            Dest = ai.GetDestinationBestSupplied(unit);

                            if (!Shanghai.owner.CheckAlliance(pj.faction) || Shanghai.Armee1Token.unit == null)
                            {
                                Dest = ai.GetSpotTowardSecondaryCity(unit.provinceSpots, unit);
                            }
                            else if (!Nanjing.owner.CheckAlliance(pj.faction))
                            {
                                Dest = ai.GetSpotTowardCapital(unit.provinceSpots, unit);
                            }

                            Debug.Log("<color=purple>Destination A : </color>" + unit.name + " is: " + Dest);

                            if (Dest == null)
                            {
                                Dest = ai.GetRandomDestination(unit);
                                Debug.Log("<color=purple>Destination B random : </color>" + unit.name + " is: " + Dest);
                            }

                            // Destinations outside Jiangsu are discarded, so the army stays put.
                            if (Dest.province != Jiangsu)
                            {
                                Dest = null;
                            }

                            if (Dest != null && unit != null)
                            {
                                // If the no-move roll beats loyalty, the army is pinned for the
                                // turn. The energy cost is charged to the army's own controller,
                                // not necessarily pj.
                                if (unit.CalculateNoMoveChances() > unit.loyaute)
                                {
                                    unit.Pinned = true;
                                    unit.Controller.Energie -= 1;

                                    if (pj.Energie >= 2)
                                    {
                                        ActionsManager.manager.TaketheSalute(pj, unit);
                                    }
                                }
                                else
                                {
                                    // Recruiting before a march needs 3 energy, stricter than the
                                    // 1 required earlier.
                                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3)
                                    {
                                        ActionsManager.manager.RecruitCoolies(pj, unit);
                                    }

                                    // The move is carried out by spawning a moving token from the
                                    // current spot to Dest.
                                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, Dest, unit);

                                }

                            }
                        }
                    }
                }






                // Levy and training split at 10000 men. Below it, loyal armies in good spirits
                // levy troops; at or above it, armies train up to quality 2.
                if (unit.Soldats && unit.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && unit.moral > 3 && unit.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit);
                    Debug.Log("<color=purple>Lever trrops : </color>" + unit.name + " QI Left: " + pj.Energie);
                }
                if (unit.Soldats && unit.qualite < 2 && pj.Energie >= 2 && unit.manpower >= 10000)
                {
                    ActionsManager.manager.TrainTroops(pj, unit);
                    Debug.Log("<color=purple>Train troops : </color>" + unit.name + " QI Left: " + pj.Energie);
                }


            }
        }


        // BUILD STUFF -- ACTIONS WITH THE REMAINING QI


        Debug.Log("<color=purple>QI left for building stuff : </color>" + pj.Energie);

        // A progression of 0 means the project has not started, so each city project is launched
        // only once.
        if (Nanjing.owner == pj.faction && Nanjing.progression_MerchantMilitia == 0 && pj.Energie >= 2 && pj.Influence >= 25)
        {
            ActionsManager.manager.RaiseMerchantMilitia(pj, Nanjing);
        }
        if (Shanghai.owner == pj.faction && Shanghai.progression_MerchantMilitia == 0 && pj.Energie >= 2 && pj.Influence >= 25)
        {
            ActionsManager.manager.RaiseMerchantMilitia(pj, Shanghai);
        }
        if (Xuzhou.owner == pj.faction && Xuzhou.progression_AssembleesVillageoises == 0 && pj.Energie >= 2 && pj.Influence >= 5)
        {
            ActionsManager.manager.VillageAssembly(pj, Xuzhou);
        }
        // Provincial militia can only be formed once Xuzhou's village assemblies have reached 100.
        if (Xuzhou.owner == pj.faction && Xuzhou.progression_AssembleesVillageoises >= 100 && Xuzhou.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 5)
        {
            ActionsManager.manager.FormerMintuan(pj, Xuzhou);
        }

        // targets of opportunity:

        if (GameSetUp.setup.Turn % 3 == 0 || GameSetUp.setup.Turn % 5 == 0)
        {

            // Runs on turns divisible by 3 or 5, for example turns 3, 5, 6 and 10. Turn 15
            // qualifies both ways but still runs once.
            Debug.Log("<color=purple>QI left for attacking activists : </color>" + pj.Energie);

            foreach (ProvinceSpots district in Jiangsu.ListeDistricts)
            {

                if (district.owner == pj.faction)
                {
                    Propres.Add(district);
                    if (district.TaxeCollector == pj)
                    {
                        MyPropresSpots.Add(district);
                    }
                    // Only strikes in pj's own districts without units hostile to pj's faction are
                    // eligible.
                    if (district.Strike && !district.TestIfEnemyUnit(pj.faction))
                    {
                        StrikeSpots.Add(district);
                    }
                    if (district.CheckIfCommunistAgitation())
                    {
                        ActivistsSpots.Add(district);
                    }
                }
                // Only first army slots are checked here.
                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
                {
                    AllBanditsArmies.Add(district.Armee1Token.unit);
                }
            }

            if (StrikeSpots.Count > 0)
            {
                // Only the single striking district with the highest base commerce tax is
                // suppressed.
                StrikeSpots = StrikeSpots.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                if (pj.Energie >= 2 && pj.Influence >= 20)
                {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, StrikeSpots[0]);
                }
            }
            if (ActivistsSpots.Count > 0)
            {
                // Targets the agitated district whose peasants favour the Communists most.
                ActivistsSpots = ActivistsSpots.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                if (pj.Energie >= 2 && pj.Partisans >= 20)
                {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, ActivistsSpots[0]);
                }
            }
        }



        if (GameSetUp.setup.Turn % 7 == 0 || List.Count <= 0)
        {
            // Rebuilt from scratch, so armies already gathered above are not listed twice, and
            // second slots are now included.
            AllBanditsArmies = new List<UniteCombattante>();
            foreach (ProvinceSpots district in Jiangsu.ListeDistricts)
            {


                if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == Bandits)
                {
                    AllBanditsArmies.Add(district.Armee1Token.unit);
                }
                if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == Bandits)
                {
                    AllBanditsArmies.Add(district.Armee2Token.unit);
                }
            }



            // RAISE BANDIT ARMIES
            if (List.Count <= 0 && AllBanditsArmies.Count > 0)
            {
                // The first bandit army whose half pay pj can afford is recruited, and only that
                // one.
                foreach (UniteCombattante units in AllBanditsArmies)
                {
                    if (pj.Energie >= 2 && pj.Argent >= units.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, units, false);
                        break;
                    }
                }
            }
            // HANDPICK MEN IF PARTISANS ARE PROBLEM
            if ((pj.Partisans < 20) && AllBanditsArmies.Count > 0 && pj.Energie > 0 && pj.Influence >= 5 && pj.Argent >= 5)
            {
                // Always draws henchmen from the first bandit army found in district order.
                ActionsManager.manager.HireBanditsHenchmen(pj, AllBanditsArmies[0]);
            }
        }



    }
}
