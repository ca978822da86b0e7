/*
 * Runs one AI turn for a character whose armies converge on Guizhou from the surrounding
 * provinces. Resolve sends the character to Guizhou, then walks every army in an order that
 * alternates by turn. Each unit goes through reclaim, levy, pay, coolie and equipment steps before
 * a move is chosen from its current province and from whether Kunming has a non-allied owner. The
 * faction stockpiles of guns, machine guns and artillery go whole to the first qualifying unit in
 * that order. Afterwards a cash-poor character draws funds from the faction's richest character,
 * and one with no armies tries to recruit a bandit unit where it stands.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class YunnanExpeditionIntoGuizhou : MonoBehaviour
{
    public AIManager ai;

    /// <summary>
    /// Faction whose units count as recruitable bandits. Inside Resolve a local list of the same
    /// name shadows it, so there it is read as this.Bandits.
    /// </summary>
    public FactionManager Bandits;
    public Province Sichuan;
    public Province Xikang;
    public Province Hunan;
    public Province Yunnan;
    public Province Guangxi;
    public Province Guizhou;
    /// <summary>
    /// Whether this district's owner is allied with the character's faction sets the heading in
    /// Sichuan, Yunnan and Guangxi; in Xikang and Hunan both branches pick the same heading.
    /// </summary>
    public ProvinceSpots Kunming;
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listA = pj.GetListArmies();
        // Even turns process the most loyal armies first. Odd turns order units by a random key
        // from 1 to 9 each, and the stable LINQ sort keeps tied units in their original order.
        if(GameSetUp.setup.Turn % 2 == 0)
        {
            listA = listA.OrderByDescending(item => item.loyaute).ToList();
        }
        else
        {
            listA = listA.OrderByDescending(item => Random.Range(1,10)).ToList();
        }

        // Travel needs Energie above 1 and happens before any unit acts, so its cost reduces what
        // the units can spend.
        if(pj.Localisation != Guizhou && pj.Energie > 1)
        {
            ActionsManager.manager.Voyager(pj, Guizhou, false);
        }

        foreach (UniteCombattante Unit in listA)
        {
            if(Unit.provinceSpots != null && Unit.provinceSpots.owner.CheckAlliance(Unit.faction) == false && Unit.provinceSpots.TestIfEnemyUnit(Unit) == false && pj.Energie >= 3 && Unit.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, Unit, false);
            }
            // Levy only for units under 10000 men with morale of at least 3 and loyalty above 50.
            if(Unit.Soldats && Unit.manpower < 10000 &&  pj.Energie >= 2 && pj.Argent >= 100 && Unit.moral >= 3 && Unit.loyaute > 50)
            {
                ActionsManager.manager.LeverTroupes(pj, Unit, false);
            }
            // Unpaid units with loyalty under 60 or morale of 4 or lower are paid. Bandit units
            // are turned into regulars instead, which also needs their pay in Argent.
            if (Unit.provinceSpots != null && Unit.Paid == false)
            {
                if (Unit.loyaute < 60 || Unit.moral <= 4)
                {
                    if (Unit.Bandits && pj.Energie >= 1 && pj.Argent >= Unit.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, Unit, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= Unit.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, Unit, false);
                    }
                }
            }

            if (Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
            {
                ActionsManager.manager.RecruitCoolies(pj, Unit, false);
            }

            // The whole gun stockpile goes to the first unit with more men than guns, and the pool
            // drops to zero, so later units in the same pass add nothing. Example: 5000 men, 3000
            // guns and a pool of 4000 leave the unit with 7000 guns and the pool at 0.
            if (Unit.manpower > Unit.guns)
            {
                Unit.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }

            // Machine guns and artillery are handed over the same way, to the first unit with more
            // than 4000 men, loyalty over 70 and morale over 3.
            if (Unit.manpower > 4000 && Unit.loyaute > 70 && Unit.moral > 3)
            {
                Unit.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;
                Unit.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }

            if (Unit.provinceSpots != null)
            {
                // The random destination is the default for provinces not listed below, and the
                // fallback when a directed choice returns null.
                ProvinceSpots Destination = ai.GetRandomDestination(Unit);
                if (Unit.provinceSpots.province == Sichuan)
                {
                    // Kunming counts as hostile only if it has an owner not allied with the
                    // character's faction; an unowned Kunming takes the else branch.
                    if(Kunming.owner != null && !Kunming.owner.CheckAlliance(pj.faction))
                    {
                        Destination = ai.GetDestinationMigration(Unit, "SudOuest");
                    }
                    else
                    {
                        Destination = ai.GetDestinationMigration(Unit, "Sud");
                    }
                }
                else if (Unit.provinceSpots.province == Xikang)
                {
                    if (Kunming.owner != null && !Kunming.owner.CheckAlliance(pj.faction))
                    {
                        Destination = ai.GetDestinationMigration(Unit, "SudEst");
                    }
                    else
                    {
                        Destination = ai.GetDestinationMigration(Unit, "SudEst");
                    }
                }
                else if (Unit.provinceSpots.province == Hunan)
                {
                    if (Kunming.owner != null && !Kunming.owner.CheckAlliance(pj.faction))
                    {
                        Destination = ai.GetDestinationMigration(Unit, "SudOuest");
                    }
                    else
                    {
                        Destination = ai.GetDestinationMigration(Unit, "SudOuest");
                    }
                }
                else if (Unit.provinceSpots.province == Yunnan)
                {

                    if (Kunming.owner != null && !Kunming.owner.CheckAlliance(pj.faction))
                    {
                        Destination = ai.GetSpotTowardCapital(Unit.provinceSpots, Unit);
                    }
                    else
                    {
                        Destination = ai.GetDestinationMigration(Unit, "Est");
                    }
                }
                else if (Unit.provinceSpots.province == Guangxi)
                {
                    if (Kunming.owner != null && !Kunming.owner.CheckAlliance(pj.faction))
                    {
                        Destination = ai.GetDestinationMigration(Unit, "NordOuest");
                    }
                    else
                    {
                        Destination = ai.GetDestinationMigration(Unit, "Nord");
                    }
                }
                else if (Unit.provinceSpots.province == Guizhou)
                {
                    Destination = ai.GetDestinationOffensifSoldats(Unit);
                }
                if(Destination == null)
                {
                    Destination = ai.GetRandomDestination(Unit);
                }

                if (Destination != null)
                {
                    // A target holding more than twice the unit's manpower in enemies, or a unit
                    // with morale of 1 or lower, switches to infiltration, and failing that to a
                    // random destination. Example: 3000 men against 6001 enemies switches, but
                    // against 6000 it does not.
                    if (Destination.NumberOfEnemyMenOnSPot(pj.faction) > Unit.manpower * 2 || Unit.moral <= 1)
                    {
                        Destination = ai.GetDestinationInfiltration(Unit);
                        if (Destination == null)
                        {
                            Destination = ai.GetRandomDestination(Unit);
                        }
                    }
                }

                if (Destination != null && Unit != null)
                {
                    // A refusal pins the unit and costs its controller 1 Energie. The unit may
                    // then plunder (at morale 2 or lower) and recruit coolies up to twice instead
                    // of moving.
                    if (Unit.CalculateNoMoveChances() > Unit.loyaute)
                    {
                        Unit.Pinned = true;
                        Unit.Controller.Energie-=1;
                        if (Unit.Soldats && pj.Energie >= 1 && Unit.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, Unit, false);
                        }
                        if (Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Unit, false);
                        }

                        if (Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, Unit, false);
                        }
                    }
                    else
                    {
                        // A destination equal to the current spot means fighting for this district
                        // rather than moving.
                        if(Unit.provinceSpots == Destination)
                        {
                            // When the "CombatsDialogues" preference is 0 (default 1) and the
                            // controller shares the player's subfaction, the attack goes through a
                            // dialogue with a rifle sound instead of resolving at once. Otherwise
                            // the controller attacks directly.
                            if (PlayerPrefs.GetInt("CombatsDialogues", 1) == 0 && Unit.Controller != null && Unit.Controller.subfaction == GameSetUp.setup.PJ.subfaction)
                            {
                                SoundManager.manager.MakeRifleSound();
                                DialoguesActions.conv.ActiveUnit = Unit;
                                DialoguesManager.manager.PreparerDialogue("AttaqueDistrict");
                            }
                            else
                            {
                                ActionsManager.manager.AttaqueDistrict(Unit.Controller, Unit, false);
                            }
                        }
                        else
                        {
                            // Before moving, coolies are recruited only while at least 3 Energie
                            // remain.
                            if (Unit.coolies < Unit.manpower && Unit.Soldats && pj.Energie >= 3)
                            {
                                ActionsManager.manager.RecruitCoolies(pj, Unit, false);
                            }
                            SpawnUnitsManager.manager.SpawnMovingToken(Unit.provinceSpots, Destination, Unit);
                        }
                    }
                }
                else
                {
                    // No destination at all: on even turns only, train up to twice while quality
                    // is under 2.
                    if(GameSetUp.setup.Turn % 2 == 0)
                    {
                        if (Unit.qualite < 2 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TrainTroops(pj, Unit, false);
                        }

                        if (Unit.qualite < 2 && pj.Energie >= 2)
                        {
                            ActionsManager.manager.TrainTroops(pj, Unit, false);
                        }
                    }
                    
                }

            }

        }

        // A character under 100 Argent takes 20% of the richest faction character's Argent and 10%
        // of its Influence, rounded down; nothing moves if pj is itself the richest. Example: 450
        // Argent and 55 Influence give 90 and 5.
        if(pj.Argent < 100)
        {
            PnjManager PNJ = pj.faction.GetRichestFactionCharacter();
            if(PNJ != null)
            {
                if(PNJ != pj)
                {
                    int Argentfloat = (int)Mathf.Floor(PNJ.Argent * 0.2f);
                    pj.Argent = pj.Argent + Argentfloat;
                    PNJ.Argent = PNJ.Argent - Argentfloat;

                    int Influencefloat = (int)Mathf.Floor(PNJ.Influence * 0.1f);
                    pj.Influence = pj.Influence + Influencefloat;
                    PNJ.Influence = PNJ.Influence - Influencefloat;
                }
            }
        }

        // With no armies, bandit units in either army token of any district of the character's
        // current province are gathered. The first one payable at half its pay with 2 Energie is
        // recruited and Resolve returns, so at most one is recruited per turn.
        if(listA.Count <= 0)
        {
            List<UniteCombattante> Bandits = new List<UniteCombattante>();
            foreach(ProvinceSpots spot in pj.Localisation.ListeDistricts)
            {
                if(spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == this.Bandits)
                {
                    Bandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == this.Bandits)
                {
                    Bandits.Add(spot.Armee2Token.unit);
                }
            }
            if(Bandits.Count > 0)
            {
                foreach(UniteCombattante ban in Bandits)
                {
                    if(pj.Energie >= 2 && pj.Argent >= ban.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, ban, false, false);
                        return;
                    }
                }
            }
        }
    }

}
