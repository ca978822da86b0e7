/*
 * Drives one turn of a computer-controlled character whose armies push north from Guangdong.
 * Resolve walks the character's armies one by one and spends the character's Energie and Argent on
 * actions through ActionsManager. It then sends each army toward a destination that AIManager
 * picks according to the province the army stands in. Each action needs Energie left, so armies
 * earlier in the sorted list get first claim on it. A character with no armies tries to hire
 * bandit units, and at the end a character short of money can draw a tenth of the richest faction
 * member's funds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NorthernExpeditionFromGuangdong : MonoBehaviour
{
    /// <summary>
    /// Every destination below comes from this manager; Resolve only chooses which of its methods
    /// to call.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Cities whose owner, when not allied to the character's faction, sends Hunan and Hubei armies
    /// toward them.
    /// </summary>
    public ProvinceSpots Changsha;
    public ProvinceSpots Hankow;
    public ProvinceSpots Wuchan;
    /// <summary>
    /// Provinces compared with army.province to pick a movement rule; Hunan is also where a
    /// character without armies travels.
    /// </summary>
    public Province Hunan;
    public Province Jiangxi;
    public Province Guangxi;
    public Province Guizhou;
    public Province Hubei;
    public Province Guangdong;
    /// <summary>
    /// Faction whose units count as hireable bandits when the character has no armies.
    /// </summary>
    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        //get all the members of the faction
        List<UniteCombattante> AllArmies = pj.GetListArmies();
        //order them by loyalty and artillery, or randomly
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            // Even turns: the most loyal and best-armed armies act first, so they get first use of
            // the shared Energie and Argent.
            AllArmies = AllArmies.OrderByDescending(item => item.loyaute + item.artillerie).ToList();
        }
        else
        {
            // Odd turns: each army gets a random key from 1 to 10 (the integer Random.Range
            // excludes its upper bound), which shuffles the order.
            AllArmies = AllArmies.OrderByDescending(item => Random.Range(1, 11)).ToList();
        }
        //for all of them, check
        foreach (UniteCombattante army in AllArmies)
        {
            // Retakes the army's district when its owner is not allied to the army's faction and
            // no enemy unit is there; this needs 3 Energie and men in the army.
            if (army.provinceSpots != null && !(army.provinceSpots.owner.CheckAlliance(army.faction)) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
                ActionsManager.manager.ReclaimDistrict(pj, army);
            
            //pay the soldiers
            if (GameSetUp.setup.Turn % 3 == 0)
            {
                // Upkeep only happens on turns divisible by 3, and only for unpaid armies under 60
                // loyalty. Bandit units are turned into regulars and other units are paid, both at
                // the cost calculatePay returns.
                if (army.provinceSpots != null && !(army.Paid) && army.loyaute < 60)
                {
                    if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                        ActionsManager.manager.TurnIntoRegular(pj, army);
                    else if (pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, army);
                        // Tresorier is set to the character that just paid.
                        army.Tresorier = pj;
                    }
                }

                //raise troops if huge short of soldiers
                if (army.Soldats && army.manpower < 10000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral > 3 && army.loyaute > 50)
                {
                    // Two recruitment tiers. Under 10000 men needs morale above 3 and loyalty
                    // above 50, while the else branch takes an army under 2000 men with morale 3
                    // or more and loyalty above 30. An army of 1500 with morale 3 and loyalty 40
                    // fails the first test and passes the second.
                    ActionsManager.manager.LeverTroupes(pj, army);
                }
                else if (army.Soldats && army.manpower < 2000 && pj.Energie >= 2 && pj.Argent >= 100 && army.moral >= 3 && army.loyaute > 30)
                {
                    ActionsManager.manager.LeverTroupes(pj, army);
                }

                // Coolies are recruited whenever they number fewer than the army's men.
                if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, army);
                }
            }
            //find a spot to go
            ProvinceSpots destination = this.ai.GetDestinationMigration(army, "Nord");
            // One roll from 1 to 10 is shared by the branches below, so RDM <= 5 is a 50% chance,
            // RDM <= 7 is 70% and RDM <= 3 is 30%.
            int RDM = Random.Range(1, 11);

            if (army.province == Hunan)
            {
                // In Hunan every fourth turn is an offensive. Otherwise the army heads for the
                // capital while Changsha's owner is not allied, and after that it splits evenly
                // between northeast and northwest.
                if (GameSetUp.setup.Turn % 4 == 0)
                    destination = ai.GetDestinationOffensifSoldats(army);
                else if (!Changsha.owner.CheckAlliance(pj.faction))
                    destination = ai.GetSpotTowardCapital(army.provinceSpots, army);
                else if (RDM <= 5)
                    destination = ai.GetDestinationMigration(army, "NordEst");
                else
                    destination = ai.GetDestinationMigration(army, "NordOuest");
            }
            else if (army.province == Guangdong)
            {
                destination = ai.GetDestinationMigration(army, "NordOuest");
            }
            else if (army.province == Jiangxi)
            {
                if (RDM <= 5)
                    destination = ai.GetDestinationMigration(army, "NordOuest");
                else
                    destination = ai.GetDestinationMigration(army, "Ouest");
            }
            else if (army.province == Guangxi)
            {
                if (RDM <= 7)
                    destination = ai.GetDestinationMigration(army, "NordEst");
            }
            else if (army.province == Guizhou)
            {
                if (RDM <= 7)
                    destination = ai.GetDestinationMigration(army, "Est");
                else
                    destination = ai.GetDestinationMigration(army, "SudEst");
            }
            else if (army.province == Hubei)
            {
                // In Hubei 30% of rolls go on the offensive. The rest head for the capital while
                // Wuchan's owner is not allied, then for the secondary city while Hankow's owner
                // is not, and go on the offensive once both are allied.
                if (RDM <= 3)
                    destination = ai.GetDestinationOffensifSoldats(army);
                else if (!Wuchan.owner.CheckAlliance(pj.faction))
                    destination = ai.GetSpotTowardCapital(army.provinceSpots, army);
                else if (!Hankow.owner.CheckAlliance(pj.faction))
                    destination = ai.GetSpotTowardSecondaryCity(army.provinceSpots, army);
                else
                    destination = ai.GetDestinationOffensifSoldats(army);
            }
            //move units
            if (destination != null && army != null)
            {
                //if the unit is going to get pinned by moving, pin it and remove a energie of the player to avoid moving again
                if (army.CalculateNoMoveChances() > army.loyaute)
                {
                    // When the chance of not moving exceeds loyalty, the army stays where it is
                    // this turn and its Controller loses one Energie.
                    army.Pinned = true;
                    army.Controller.Energie--;

                    //is this unit starting to rebel
                    if (army.Soldats && pj.Energie >= 1 && army.moral <= 2)
                    {
                        // A pinned army with morale 2 or less plunders, if the character still has
                        // 1 Energie.
                        ActionsManager.manager.Plunder(pj, army);
                    }

                    //recruit coolies after pinned
                    if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, army);
                    }

                    //recruit coolies after pinned
                    if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, army);
                    }
                }
                //else go for the green
                else
                {
                    //recruit coolies before moving out
                    if (army.coolies < army.manpower && army.Soldats && pj.Energie >= 3)
                    {
                        // Before moving out, coolies are recruited only if 3 Energie remain,
                        // against 1 when the army is pinned.
                        ActionsManager.manager.RecruitCoolies(pj, army);
                    }

                    // The move itself is a token spawned from the current spot to the destination.
                    SpawnUnitsManager.manager.SpawnMovingToken(army.provinceSpots, destination, army);
                }
            }
        }
        //if no units on field
        if (AllArmies.Count == 0)
        {
            //first return locally
            if (pj.Localisation != Hunan && pj.Energie >= 2)
                ActionsManager.manager.Voyager(pj, Hunan);
            //then buy all the bandits on the map
            List<UniteCombattante> AllBandits = new List<UniteCombattante>();
            // Gathers bandit units from both army slots of every district in the character's
            // current province.
            foreach (ProvinceSpots pi in pj.Localisation.ListeDistricts)
            {
                if (pi.Armee1Token.unit != null && pi.Armee1Token.unit.faction == Bandits)
                {
                    AllBandits.Add(pi.Armee1Token.unit);
                }
                if (pi.Armee2Token.unit != null && pi.Armee2Token.unit.faction == Bandits)
                {
                    AllBandits.Add(pi.Armee2Token.unit);
                }
            }
            //then buy the first one that can be afforded
            if (AllBandits.Count > 0)
            {
                foreach (UniteCombattante armyB in AllBandits)
                {
                    // Bandits cost half their calculatePay, so a pay of 300 needs 150 Argent and 2
                    // Energie. The break stops after the first hire.
                    if (pj.Energie >= 2 && pj.Argent >= armyB.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, armyB);
                        break;
                    }
                }
            }
        }
        //check if any unit needs to be paid
        bool unpaid = false;
        // With no armies none are found unpaid, so only the soldier count below can trigger the
        // transfer.
        foreach (UniteCombattante item in AllArmies)
        {
            if (!item.Paid)
            {
                unpaid = true;
                break;
            }
        }

        if (pj.Argent < 100)
        {
            //if broke, then we might be losing the civil war, and it might be already over
            //take a tenth of the money of the richest character of the faction
            if (unpaid || pj.GetNumberOfSoldiers() < 3000)
            {
                PnjManager tje = pj.faction.GetRichestFactionCharacter();
                if (tje != null && tje != pj)
                {
                    // A tenth of the richest character's money, rounded down: 1234 gives 123, and
                    // anything under 10 gives 0. The check against pj stops a character from
                    // taking from itself.
                    int teik = (int)Mathf.Floor(tje.Argent * 0.1f);
                    pj.Argent += teik;
                    tje.Argent -= teik;
                }
            }
        }
    }

}
