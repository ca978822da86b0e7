/*
 * Runs one turn for a character trying to hold and retake Hubei with its armies. With no armies,
 * Resolve sends the character to Henan and tries to recruit one local bandit unit; otherwise it
 * sends the character to Hubei. Each army is then handled in order. It may reclaim its district,
 * then gets a full logistics pass every third turn or a lighter one otherwise. Finally it chooses
 * a destination from its current province and is either pinned in place or given a moving token.
 * ai supplies every destination choice, and the province fields identify where each army stands.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class HubeiTakeBack : MonoBehaviour
{
    public AIManager ai;
    public Province Shaanxi;
    public Province Shanxi;
    public Province Henan;
    public Province Sichuan;
    public Province Hunan;
    public Province Anhui;
    public Province Jiangxi;
    public Province Hubei;

    public FactionManager Bandits;
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> Units = pj.GetListArmies();

        // Even turns put the most loyal armies first and odd turns use a random order. This order
        // decides which army receives the faction's equipment stocks below.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            Units = Units.OrderByDescending(item => item.loyaute).ToList();
        }
        else
        {
            Units = Units.OrderByDescending(item => Random.Range(1, 10)).ToList();
        }
        if (Units.Count <= 0)
        {
            if (pj.Localisation != Henan)
            {
                ActionsManager.manager.Voyager(pj, Henan);
            }
            List<UniteCombattante> Banditos = new List<UniteCombattante>();
            // Gathers Bandits units from both army tokens of every district in the character's
            // current province.
            foreach (ProvinceSpots pv in pj.Localisation.ListeDistricts)
            {
                if (pv.Armee1Token.unit != null && pv.Armee1Token.unit.faction == Bandits)
                {
                    Banditos.Add(pv.Armee1Token.unit);
                }
                if (pv.Armee2Token.unit != null && pv.Armee2Token.unit.faction == Bandits)
                {
                    Banditos.Add(pv.Armee2Token.unit);
                }
            }

            if (Banditos.Count > 0)
            {
                foreach (UniteCombattante u in Banditos)
                {
                    // Recruits the first bandit unit affordable at half its pay with at least 2
                    // energy, then stops, so at most one is recruited per turn.
                    if (pj.Energie >= 2 && pj.Argent >= u.calculatePay() * .5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, u, false, false);
                        break;
                    }
                }
            }



        }
        else
        {
            if (pj.Localisation != Hubei)
            {
                ActionsManager.manager.Voyager(pj, Hubei);
            }
        }

        foreach (UniteCombattante u in Units)
        {
            // Reclaims only outside the desert, in a spot whose owner is not allied to the army
            // and that holds no enemy unit.
            if (u.provinceSpots != null && !u.provinceSpots.Desert && !u.provinceSpots.owner.CheckAlliance(u.faction) && !u.provinceSpots.TestIfEnemyUnit(u) && pj.Energie >= 3&& u.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, u);
            }
            // The full pay, recruitment and equipment pass runs every third turn (turns 0, 3, 6
            // and so on).
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                if (pj.Argent < u.calculatePay())
                {
                    PnjManager perso = pj.faction.GetRichestFactionCharacter();
                    if (perso != null && perso != pj)
                    {
                        // Takes 20% of the richest other faction member's money, rounded down: 57
                        // gives Floor(11.4) = 11.
                        int a = (int)Mathf.Floor((float)perso.Argent * .2f);
                        pj.Argent += a;
                        perso.Argent -= a;
                    }
                }

                if (u.provinceSpots != null && !u.Paid)
                {
                    // An unpaid army with loyalty under 60 or morale of 4 or less is turned
                    // regular if it is bandits, or else paid. Both need money for one full pay.
                    if (u.loyaute < 60 || u.moral <= 4)
                    {
                        if (u.Bandits && pj.Energie >= 1 && pj.Argent >= u.calculatePay())
                        {
                            ActionsManager.manager.TurnIntoRegular(pj, u);

                        }
                        else if (pj.Energie >= 1 && pj.Argent >= u.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, u);
                            // Records the paying character in Tresorier.
                            u.Tresorier = pj;
                        }
                    }
                }



                if (u.Soldats && u.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && u.moral > 2 && u.loyaute > 50)
                {
                    ActionsManager.manager.LeverTroupes(pj, u);
                }
                if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, u);
                }
                // Hands the faction's whole Armes stock to the first army in order with more men
                // than guns and zeroes it, so later armies get nothing this turn.
                if (u.manpower > u.guns)
                {
                    u.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }

                // Machine guns and artillery likewise go whole to the first army over 4000 men
                // with loyalty above 70 and morale above 3.
                if (u.manpower > 4000 && u.loyaute > 70 && u.moral > 3)

                {
                    u.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    u.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;

                }
            }
            else
            {
                // On other turns an army is paid only at morale 0 or below; otherwise small
                // soldier armies under 2000 men may raise troops.
                if (pj.Energie >= 1 && pj.Argent >= u.calculatePay() && u.moral <= 0)
                {
                    ActionsManager.manager.PayTroops(pj, u);
                }
                else if (u.Soldats && u.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && u.moral > 1)
                {
                    ActionsManager.manager.LeverTroupes(pj, u);
                }
            }

            if (u.provinceSpots != null)
            {
                // Starts from a random destination. The province branches replace it with a fixed
                // migration direction, and armies in Hubei look for an offensive target.
                ProvinceSpots DestinationProvince = ai.GetRandomDestination(u);

                if (u.provinceSpots.province == Sichuan)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "Est");
                }
                else if (u.provinceSpots.province == Shaanxi)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "SudEst");
                }
                else if (u.provinceSpots.province == Shanxi)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "Sud");
                }
                else if (u.provinceSpots.province == Henan)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "Sud");
                }
                else if (u.provinceSpots.province == Hunan)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "NordOuest");
                }
                else if (u.provinceSpots.province == Anhui)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "SudOuest");
                }
                else if (u.provinceSpots.province == Jiangxi)
                {
                    DestinationProvince = ai.GetDestinationMigration(u, "NordOuest");
                }
                else if (u.provinceSpots.province == Hubei)
                {
                    DestinationProvince = ai.GetDestinationOffensifSoldats(u);
                }

                // A branch that finds nothing falls back to a random destination.
                if (DestinationProvince == null)
                {
                    DestinationProvince = ai.GetRandomDestination(u);
                }

                if (DestinationProvince != null)
                {                   
                    // Too strong an enemy force or low morale switches to infiltration: with 3000
                    // men, 7000 enemy men exceed 6000 and trigger it.
                    if (DestinationProvince.NumberOfEnemyMenOnSPot(pj.faction) > u.manpower * 2 || u.moral <= 1)
                    {
                        DestinationProvince = ai.GetDestinationInfiltration(u);
                        if (DestinationProvince == null)
                        {
                            DestinationProvince = ai.GetRandomDestination(u);
                        }
                    }
                }

                // An army outside the desert never moves into a desert spot; the move is dropped.
                if (DestinationProvince != null && DestinationProvince.Desert && u.provinceSpots.Desert == false)
                {
                    DestinationProvince = null;
                }

                if (DestinationProvince != null && u != null)
                {
                    // When the no-move chance beats loyalty the army is pinned, and its
                    // controller, not necessarily pj, loses one energy.
                    if (u.CalculateNoMoveChances() > u.loyaute)
                    {
                        u.Pinned = true;
                        u.Controller.Energie--;
                        // Plunder needs a soldier army with morale of 2 or less outside Hubei.
                        if (u.Soldats && pj.Energie >= 1 && u.moral <= 2 && u.provinceSpots.province != Hubei)
                        {
                            ActionsManager.manager.Plunder(pj, u);
                        }

                        // The coolie test repeats, so a pinned army can recruit coolies twice in
                        // one turn if it is still short.
                        if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, u);
                        }
                        if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, u);
                        }
                    }
                    else
                    {
                        // A moving army recruits coolies only when at least 3 energy remains, and
                        // its moving token is spawned either way.
                        if (u.coolies < u.manpower && u.Soldats && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, u);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(u.provinceSpots, DestinationProvince, u);
                    }
                    
                }
            }
        }

    }
}
