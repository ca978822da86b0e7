/*
 * Runs one AI character's turn, tied to Hunan, Jiangxi and Changsha. Armies are shuffled first.
 * Every third turn the character polices the districts its faction owns in pj.Localisation, and
 * every seventh turn it targets the Communists member it knows best in the same location. Each
 * turn every army with a district reclaims, recruits, pays, raises coolies and then holds or moves
 * within Hunan and Jiangxi. When pj has no army or 20 Partisans or fewer, it ends by recruiting or
 * hiring Bandits units found in its location. Each action checks pj's current resources, so
 * earlier steps limit later ones.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZhouLan1927AI : MonoBehaviour
{
    /// <summary>
    /// Destination provider for every movement choice below.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Moves are kept inside Hunan and Jiangxi; Changsha's owner decides whether armies retreat.
    /// </summary>
    public Province Hunan;
    public Province Jiangxi;
    public ProvinceSpots Changsha;
    /// <summary>
    /// Communists drives agitation priority and the spy hunt; Bandits filters tokens for the last
    /// block.
    /// </summary>
    public FactionManager Communists;
    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        // Each army then gets one random key from 1 to 10, evaluated once and stably sorted, which
        // shuffles the processing order.
        List<UniteCombattante> listeUnites = pj.GetListArmies();

        // RANDM ORDER ++
        listeUnites = listeUnites.OrderByDescending(item => Random.Range(1, 11)).ToList();

        // LICK ASS INFLUENCE
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            List<ProvinceSpots> lickit = new List<ProvinceSpots>();
            List<ProvinceSpots> taxjob = new List<ProvinceSpots>();
            List<ProvinceSpots> strikejob = new List<ProvinceSpots>();
            List<ProvinceSpots> radicaljob = new List<ProvinceSpots>();
            List<ProvinceSpots> policejob = new List<ProvinceSpots>();



            // CHECK ALL OWNED PROVINCES
            foreach (ProvinceSpots item in pj.Localisation.ListeDistricts)
            {
                // Only districts owned by pj's faction itself count; allied owners are excluded.
                if (item.owner == pj.faction)
                {
                    lickit.Add(item);

                    //TAXES
                    if (item.TaxeCollector == pj)
                    {
                        taxjob.Add(item);
                    }

                    //GREVE
                    if (item.Strike && !item.TestIfEnemyUnit(pj.faction))
                    {
                        // A striking district is listed only when no unit hostile to pj's faction
                        // stands in it.
                        strikejob.Add(item);
                    }

                    // AGITATION COMMUNISTE
                    if (item.CheckIfCommunistAgitation())
                    {
                        radicaljob.Add(item);
                    }

                    //OORDRE URAIN
                    if (item.progression_IncreasePoliceForces >= 100)
                    {
                        policejob.Add(item);
                    }
                }
            }
            // ELIMINER LES MANIFS
            if (strikejob.Count > 0)
            {
                // Only the strike district with the highest Base_revenusTaxesCommerce is cracked
                // down on per run.
                List<ProvinceSpots> priotitySpots = strikejob.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();

                if (pj.Energie >= 2 && pj.Influence >= 20)
                {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, priotitySpots[0], false);
                }
            }
            // RADICAL ACTIVISTS
            if (radicaljob.Count > 0)
            {
                // Targets the district whose peasants rate Communists highest; one crackdown per
                // run.
                List<ProvinceSpots> priotitySpots = radicaljob.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();

                if (pj.Energie >= 2 && pj.Partisans >= 20)
                {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, priotitySpots[0], false);
                }
            }

            //UPGRADE MILITIA
            if (policejob.Count > 0 && pj.Energie >= 1 && pj.Influence >= 25)
            {
                // Uses the first police-ready district in ListeDistricts order.
                ActionsManager.manager.MobilizeProvincialPolice(pj, policejob[0], false);
            }

            // CHECH PARTISAN
            if (pj.Partisans <= 20)
            {
                // Entered at 20 Partisans or fewer, but the inner gate is rechecked for each army.
                // Calls continue until Partisans exceed 25 or Energie or Influence run short.
                foreach (UniteCombattante item in listeUnites)
                {
                    // SHADOW
                    if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5)
                    {
                        ActionsManager.manager.HandpickTrustedMen(pj, item, false);
                    }
                }
            }
        }


        // ESPIONAGE DENONCER 
        if (GameSetUp.setup.Turn % 7 == 0)
        {
            List<PnjManager> listeAgents = new List<PnjManager>();

            // Only Communists members in the same location as pj are candidates.
            foreach (PnjManager pnj in Communists.GetListSelectedFactionMembers())
            {
                if (pnj.Localisation == pj.Localisation)
                {
                    listeAgents.Add(pnj);
                }
            }
            // The agent pj knows best comes first; every candidate needs an entry in
            // IntelligencePJs.
            listeAgents = listeAgents.OrderByDescending(pnj => pj.IntelligencePJs[pnj]).ToList();

            if (listeAgents.Count > 0)
            {
                PnjManager mainEspion = listeAgents[0];
                // Below 70 intelligence the agent is shadowed. At 65, with Energie above 0 and 3
                // Partisans, only Shadow runs.
                if (pj.IntelligencePJs[mainEspion] < 70 && pj.Energie > 0 && pj.Partisans >= 3)
                {
                    ActionsManager.manager.Shadow(pj, mainEspion, false);
                }
                if (pj.IntelligencePJs[mainEspion] >= 70 && pj.Energie >= 4 && pj.Partisans >= 5)
                {
                    // At 70 or more, assassination needs 4 Energie and 5 Partisans.
                    ActionsManager.manager.Assassinate(pj, mainEspion, false);
                }
            }

            // CHECH PARTISAN
            if (pj.Partisans <= 20)
            {
                foreach (UniteCombattante item in listeUnites)
                {
                    // SHADOW
                    if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5)
                    {
                        ActionsManager.manager.HandpickTrustedMen(pj, item, false);
                    }
                }
            }
        }

        //COMMERCE
        foreach (UniteCombattante item in listeUnites)
        {
            // Armies without a district skip every order in this loop.
            if (item.provinceSpots != null)
            {
                // RECUPERER CONTROLE
                if (!item.provinceSpots.Desert && item.provinceSpots != null && !item.provinceSpots.owner.CheckAlliance(item.faction) && !item.provinceSpots.TestIfEnemyUnit(item) && pj.Energie >= 3 && item.manpower > 0)
                {
                    // Reclaims inhabited, non-allied districts that hold no enemy unit.
                    ActionsManager.manager.ReclaimDistrict(pj, item, false);
                }


                // RECRUTER 
                if (item.Soldats && item.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50 && item.provinceSpots != null)
                {
                    // First levy applies to armies under 2000 men with morale above 3 and loyalty
                    // above 50.
                    ActionsManager.manager.LeverTroupes(pj, item, false);
                }

                // PAYER TURN +
                if (GameSetUp.setup.Turn % 2 == 0 && item.provinceSpots != null && !item.Paid)
                {
                    // On even turns a wavering army is paid: Bandits units become regulars, and
                    // others are paid with pj recorded as Tresorier.
                    if (item.loyaute < 50 || item.moral <= 3)
                    {
                        if (item.Bandits && pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, item, false);
                        }

                        else if (pj.Energie >= 1 && pj.Argent >= item.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, item, false);
                            item.Tresorier = pj;
                        }
                    }
                }

                //RECRUTER COOLIES
                if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, item, false);
                }



                // ATTAQUE OU REPLIER VERS CAPITALE
                if (item.provinceSpots != null && !item.Pinned)
                {
                    ProvinceSpots attackSpot = ai.GetDestinationBestSupplied(item);

                    // RETREAT TOWARD CAPITAL
                    if (!Changsha.owner.CheckAlliance(pj.faction) && item.provinceSpots.province == Hunan)
                    {
                        // While Changsha is not held by pj's faction or an ally, Hunan armies head
                        // for the capital and Jiangxi armies migrate west; otherwise the army
                        // takes an offensive target.
                        attackSpot = ai.GetSpotTowardCapital(item.provinceSpots, item);
                    }
                    else if (!Changsha.owner.CheckAlliance(pj.faction) && item.provinceSpots.province == Jiangxi)
                    {
                        attackSpot = ai.GetDestinationMigration(item, "Ouest");
                    }
                    else
                    {
                        attackSpot = ai.GetDestinationOffensifSoldats(item);
                    }


                    if (attackSpot == null)
                    {
                        // A random destination is the fallback when no target is found.
                        attackSpot = ai.GetRandomDestination(item);
                    }

                    // VALIDE CA WEST DU TONG
                    if (attackSpot != null && attackSpot.province != Hunan && attackSpot.province != Jiangxi)
                    {
                        // A target outside Hunan and Jiangxi is dropped, so the army neither moves
                        // nor holds this turn.
                        attackSpot = null;
                    }


                    if (attackSpot != null && item != null)
                    {
                        // RESTER EN D2FEND SI RISQUE BANDITS
                        if (item.CalculateNoMoveChances() > item.loyaute)
                        {
                            // When the no-move chance exceeds loyalty, the army holds: it is
                            // pinned and one Energie is charged to its Controller.
                            item.Pinned = true;
                            item.Controller.Energie--;

                            if (item.moral < 3)
                            {
                                // Plunder here depends on morale below 3 alone.
                                ActionsManager.manager.Plunder(pj, item, false);
                            }
                            if (!item.provinceSpots.tornedDownBuddistTemples && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                            {
                                // The temple is torn down once per district, when pj has under 500
                                // Argent.
                                ActionsManager.manager.TornDownBuddistTemple(pj, item.provinceSpots, false);
                            }

                            //PRESSGANG
                            if (!item.Paid && item.provinceSpots != null && item.provinceSpots.TaxeCollector == pj && item.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
                            {
                                // Next year's taxes are collected early only where pj is the tax
                                // collector and vitalite is above 25; otherwise trusted men may be
                                // handpicked.
                                ActionsManager.manager.CollectNextyearsTaxes(pj, item.provinceSpots, false);
                            }
                            // CHECH PARTISAN
                            else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
                            {
                                ActionsManager.manager.HandpickTrustedMen(pj, item, false);
                            }
                        }
                        //OU ATTAQUE
                        else
                        {
                            if (item.coolies < item.manpower && item.Soldats && pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, item, false);
                            }

                            // Before marching, coolies are topped up only if 3 Energie remains.
                            SpawnUnitsManager.manager.SpawnMovingToken(item.provinceSpots, attackSpot, item);
                        }
                    }
                }

                // RECRUTER 
                if (item.Soldats && item.manpower < 6000 && pj.Energie >= 2 && pj.Argent >= 100 && item.moral > 3 && item.loyaute > 50)
                {
                    // Second levy lets well-disciplined armies grow up to 6000 men.
                    ActionsManager.manager.LeverTroupes(pj, item, false);
                }

                // CHECH PARTISAN
                if (pj.Partisans <= 25 && pj.Energie > 0 && pj.Influence >= 5)
                {
                    // Runs once per army while Partisans stay at 25 or fewer.
                    ActionsManager.manager.HandpickTrustedMen(pj, item, false);
                }
            }
        }

        // DUMMYASS PAYE DESERERTEURS
        if (listeUnites.Count <= 0 || pj.Partisans <= 20)
        {
            // RECRUTER LES BANDITES
            List<UniteCombattante> basesBandits = new List<UniteCombattante>();
            // Collects Bandits units from both token slots of each district in pj's location.
            foreach (ProvinceSpots item in pj.Localisation.ListeDistricts)
            {
                if (item.Armee1Token.unit != null && item.Armee1Token.unit.faction == Bandits)
                {
                    basesBandits.Add(item.Armee1Token.unit);
                }
                if (item.Armee2Token.unit != null && item.Armee2Token.unit.faction == Bandits)
                {
                    basesBandits.Add(item.Armee2Token.unit);
                }
            }
            if (basesBandits.Count > 0)
            {
                foreach (UniteCombattante add in basesBandits)
                {
                    // With no armies, a Bandits unit is recruited for half its pay (calculatePay
                    // 200 needs Argent 100); otherwise henchmen are hired for 5 Argent. There is
                    // no break, so every listed unit can be acted on.
                    if (listeUnites.Count <= 0 && pj.Energie >= 2 && pj.Argent >= add.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, add, false, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= 5)
                    {
                        ActionsManager.manager.HireBanditsHenchmen(pj, add, false);
                    }
                }
            }
        }
    }
}
