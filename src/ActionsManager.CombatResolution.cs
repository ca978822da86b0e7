/*
 * Resolves combat outcomes for single units. Retreat picks a destination spot in three tiers of
 * preference and hands the move to SpawnUnitsManager. CalculateShellingPower and
 * CalculerCapaciteCombat turn a unit's manpower, equipment, traits and its controller's traits
 * into integer strengths. The GetLost* methods give equipment losses when equipment outnumbers the
 * men left, and they clamp a negative manpower to zero on the unit itself. ResolveNoRetreat
 * decides whether a unit that could not retreat is wiped out, defects together with its commander,
 * or passes to the opponent, while CircularTelegramChoice scores which side a third faction backs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Returns true once a moving token toward the chosen spot has been spawned. It returns false
    /// when no spot qualifies or the unit has no manpower left, and in that case it only refreshes
    /// the map display and does nothing else to the unit. Only the first element of the candidate
    /// list is ever used, so the tiers and sort orders below decide the destination.
    /// </summary>
    public bool Retreat(UniteCombattante unit, ProvinceSpots forbiddenSpot = null)
    {
        //initial status
        bool result = true;
        // Holds the candidate destinations. The first tier adds at most one spot, while the later
        // tiers may add several.
        List<ProvinceSpots> listretreatToperform = new();
        //check SpotThe unit came from first
        if (unit.movingFromSpot != null && unit.movingFromSpot != unit.provinceSpots && !unit.movingFromSpot.TestIfEnemyUnit(unit) 
            && unit.movingFromSpot.GetListUnitsOnSpot().Count < 2)
        {
            // First tier is the spot the unit came from. It counts only when it differs from the
            // current spot, holds no enemy of the unit and has fewer than two units on it.
            if(unit.movingFromSpot != forbiddenSpot)
            {
                listretreatToperform.Add(unit.movingFromSpot);
            }

        }
        // Second tier is used only when the origin spot failed. It takes neighbours that are held
        // by an ally of the unit's faction, hold no enemy, have fewer than two units, pass
        // testIfUnitCanGoToSpot and are not the current spot.
        if (listretreatToperform.Count <= 0)
        {
            //si pas d'endroit vide, on prend le spot le plus approprié d'alliés
            foreach (ProvinceSpots op in unit.provinceSpots.GetListSpotsVoisins())
            {
                // This loop is the only one that calls UpdateArmyTokens on each neighbour before
                // testing it.
                op.UpdateArmyTokens();
                if (!op.TestIfEnemyUnit(unit) && op.GetListUnitsOnSpot().Count < 2)
                {
                    if (op.owner.CheckAlliance(unit.faction))
                    {
                        if(op != forbiddenSpot)
                        {
                            //Dont choose the same spot where the unit come from
                            if (op.testIfUnitCanGoToSpot(unit) && op != unit.provinceSpots)
                            {
                                listretreatToperform.Add(op);
                            }
                        }
                        
                    }
                }
            }
        }
        //must choose where retreat has some spot to retreat on
        listretreatToperform = listretreatToperform.OrderByDescending(op => op.GetNumberOfTroopsCanSupport()).ToList();//sort by most loose spot
        // The descending sort just above puts the allied spot that supports the most troops first.
        // When neither the origin nor any allied spot qualified, a third tier takes every
        // neighbour that passes the same tests, whoever owns it.
        if (listretreatToperform.Count <= 0)
        {
            foreach (ProvinceSpots op in unit.provinceSpots.GetListSpotsVoisins())
            {
                if (!op.TestIfEnemyUnit(unit) && op.GetListUnitsOnSpot().Count < 2)
                {
                    if(op != forbiddenSpot)
                    {
                        //Dont choose the same spot where the unit come from
                        if (op.testIfUnitCanGoToSpot(unit) && op != unit.provinceSpots)
                        {
                            listretreatToperform.Add(op);
                        }
                    }
                }
            }
            // This tier sorts in the opposite direction, smallest support capacity first. For
            // example, with neighbours that can support 3 and 1 troops, the unit goes to the one
            // that supports 1.
            if(listretreatToperform.Count > 0)
            {
                //sort by less loose spot
                listretreatToperform = listretreatToperform.OrderBy(op => op.GetNumberOfTroopsCanSupport()).ToList();
            }
        }

        if(forbiddenSpot != null)
        {
            listretreatToperform.Remove(forbiddenSpot);
        }
        //check solution retreated troops to the spot, or disband
        if (listretreatToperform.Count > 0 && unit.manpower > 0)
        {
            // Manpower is checked as well as the candidate count, so a unit with zero or negative
            // manpower takes the false branch even when a spot is free. The movement itself is
            // carried out by SpawnUnitsManager from the current spot to the first candidate.
            SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, listretreatToperform[0], unit);
        }
        else
        {
            // No destination was found, so the map display is refreshed and the caller receives
            // false.
            unit.provinceSpots.RefreshMapDisplay();
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Returns the artillery strength of a unit. The gun count is capped twice, first at a fifth of
    /// manpower and then at CheckShellHunger, before it is turned into shells. Example: manpower
    /// 100, artillerie 30, CheckShellHunger 15 and qualite 1 give a cap of 20, then min(30, 20) is
    /// 20, then min(20, 15) is 15. That makes 15 × 50 = 750, and the quality bonus raises it to
    /// 825.
    /// </summary>
    public int CalculateShellingPower(UniteCombattante unit)
    {
        int power = (int)Mathf.Floor(unit.manpower*0.2f);
        //La puissance d'artillerie dépend du nb de troupes
        //Chaque canon permet de tirer 50 obus
        int numberINeed = unit.artillerie;
        // Guns beyond one per five men are not counted.
        if (numberINeed > power)
        {
            numberINeed = power;
        }
        // CheckShellHunger is called once for the test and once for the assignment, and its result
        // acts as a second cap on the gun count.
        if (numberINeed > unit.CheckShellHunger())
        {
            numberINeed = unit.CheckShellHunger();
        }
        power = numberINeed * 50;
        // A qualite of 1 adds 10% and a qualite of 2 adds 25%, each rounded up; any other value
        // leaves the power unchanged.
        if(unit.qualite == 1)
        {
            power = (int)Mathf.Ceil(power * 1.1f);
        }
        else if(unit.qualite == 2)
        {
            power = (int)Mathf.Ceil(power * 1.25f);
        }
        // Either the TrainBlinde flag or at least one armored train, together with at least 25
        // men, doubles the power and adds 250. For example, 825 becomes 1900.
        if ((unit.TrainBlinde || unit.armoredTrain > 0) && unit.manpower >= 25)
        {
            power = power * 2 + 250;
        }
        // This is added whether or not the doubling above applied, so one train adds 50 more.
        // Following the example, 1900 becomes 1950.
        power += unit.armoredTrain * 50;
        // The officer ×1.25, the SageofBeiyangCannon job ×1.5 and the rail supply ×1.5 stack in
        // this order, each rounded up. Together they multiply the power by about 2.81.
        if (unit.Controller != null && unit.Controller.officer)
        {
            power = (int)Mathf.Ceil(power * 1.25f);
        }
        if (unit.Controller != null && unit.Controller.TestSiJob("SageofBeiyangCannon"))
        {
            power = (int)Mathf.Ceil(power * 1.5f);
        }
        if (unit.provinceSpots.testRailSUpplyOk(unit.faction))
        {
            power = (int)Mathf.Ceil(power * 1.5f);
        }
        // A negative manpower makes the fifth-of-manpower cap negative, and the product with it.
        // This check returns zero in that case.
        if (power < 0)
        {
            power = 0;
        }
        return power;
    }

    //Calcule de la capacité de combat d'une unité
    public int CalculerCapaciteCombat(UniteCombattante unit, bool isAttaquant)
    {
        // The base is 5% of manpower rounded down, and each trait then multiplies it in turn.
        // Example: 1000 men gives 50. BoxingMaster doubles it to 100, a moral of 5 or more doubles
        // it again to 200, and DareToDie, BigSwordsCorps (×1.5) and Cavalry stack on top.
        int power = (int)Mathf.Floor(unit.manpower * 0.05f);
        if (unit.BoxingMaster)
        {
            power *= 2;
        }
        if (unit.moral >= 5)
        {
            power = (int)Mathf.Ceil(power * 2);
        }
        if (unit.DareToDie)
        {
            power *= 2;
        }
        if (unit.BigSwordsCorps)
        {
            power = (int)Mathf.Ceil(power * 1.5f);
        }
        if (unit.Cavalry)
        {
            power *= 2;
        }
        // When the controller personally leads this unit, the base is replaced by twice the
        // manpower, which drops every trait multiplier applied above. For example, 1000 men gives
        // 2000.
        if (unit.Controller != null && unit.Controller.leadPersonally == unit)
        {
            power = (int)Mathf.Floor(unit.manpower * 2);
            if (unit.Controller.flamboyant)
            {
                power = (int)Mathf.Floor(unit.manpower * 2);
            }
        }
        // These two nomUsage values double the base only while the unit stands on the AmnyeMachen
        // spot.
        if (unit.nomUsage == "GolokRaiders" || unit.nomUsage == "GolokRebels")
        {
            if (unit.provinceSpots != null)
            {
                if (unit.provinceSpots == SetUpAssociations.setup.AmnyeMachen)
                {
                    power *= 2;
                }
            }
        }
        // The rifle part counts guns only up to the number of men and is worth a quarter of that
        // count. Example: 1200 guns and 1000 men give 1000, which becomes 250. Cavalry that is not
        // MongolRiders halves it to 125.
        int powerInfantry = unit.guns;
        if (unit.guns > unit.manpower)
        {
            powerInfantry = unit.manpower;
        }
        powerInfantry = (int)Mathf.Floor(powerInfantry * 0.25f);
        if (unit.Cavalry && !unit.MongolRiders)
        {
            powerInfantry = (int)Mathf.Floor(powerInfantry * 0.5f);
        }
        // Machine guns are also capped at manpower, and each one adds 25 to the infantry part. For
        // example, 4 machine guns add 100.
        int powerMachineGuns = unit.mitrailleuses;
        if (unit.mitrailleuses > unit.manpower)
        {
            powerMachineGuns = unit.manpower;
        }
        powerInfantry += (powerMachineGuns * 25);
        // Commander bonuses apply only when the unit has a controller.
        if (unit.Controller != null && unit.Controller.officer)
        {
            // These controller multipliers touch only the infantry part. Because stratege
            // multiplies the whole total again further down, a strategist's infantry part is
            // scaled by 1.5 twice.
            powerInfantry = (int)Mathf.Ceil(powerInfantry * 1.25f);
        }
        if (unit.Controller != null && unit.Controller.stratege)
        {
            powerInfantry = (int)Mathf.Ceil(powerInfantry * 1.5f);
        }
        if (unit.Controller != null && unit.Controller.leadPersonally == unit)
        {
            powerInfantry = (int)Mathf.Ceil(powerInfantry * 1.25f);
        }

        // A qualite of 0 or below cuts the infantry part to a quarter, 2 or more raises it by
        // half, and 1 leaves it as is.
        if (unit.qualite <= 0)
        {
            powerInfantry = (int)Mathf.Ceil(powerInfantry * 0.25f);
        }
        if (unit.qualite >= 2)
        {
            powerInfantry = (int)Mathf.Ceil(powerInfantry * 1.5f);
        }
        // An attacker's infantry part is halved before it joins the base.
        if (isAttaquant)
        {
            powerInfantry = (int)Mathf.Ceil(powerInfantry * 0.5f);
        }
        power += powerInfantry;
        // The mountain or jungle penalty for attackers applies to the combined total. It comes
        // before armored cars are added, so those are not reduced by it.
        if (isAttaquant)
        {
            if (unit.provinceSpots.Montagne || unit.provinceSpots.Jungle)
            {
                power = (int)Mathf.Ceil(power * 0.75f);
            }
        }
        // Each armored car adds 10 on a mountain or jungle spot and 50 elsewhere, for attacker and
        // defender alike.
        if (unit.provinceSpots.Montagne || unit.provinceSpots.Jungle)
        {
            power += unit.automitrailleuse * 10;
        }
        else
        {
            power += unit.automitrailleuse * 50;
        }
		// The last three modifiers act on the whole total, each rounded up: strategist ×1.5,
		// OpiumAddict ×0.9, and Masse or Mob ×0.75.
		if(unit.Controller != null && unit.Controller.stratege)
		{
			power = (int)(Mathf.Ceil(power * 1.5f));
		}
		if (unit.OpiumAddict)
		{
			power = (int)Mathf.Ceil(power * 0.9f);
		}
		if (unit.Masse || unit.Mob)
		{
			power = (int)Mathf.Ceil(power * 0.75f);
		}

		return power;
    }

    //Calcule des pertes de guns
    public int GetLostRifles(UniteCombattante unit)
    {
        // This clamp writes to the unit, so its manpower stays at zero after the call. Each of the
        // three methods below does the same.
        if (unit.manpower < 0)
        {
            unit.manpower = 0;
        }
        //On retire les rifles en trop par rapport aux hommes
        int lostGuns = (int)Mathf.Floor((unit.guns - unit.manpower) * 0.2f);
        // A fifth of the rifles in excess of the men are lost, rounded down. For example, 500 guns
        // and 300 men lose 40. When the men equal or outnumber the guns, the loss is zero.
        if(lostGuns < 0)
        {
            lostGuns = 0;
        }
        return lostGuns;
    }

    /// <summary>
    /// Each machine gun counts as five men. The excess is divided by 5 in integer arithmetic before
    /// the 0.5 factor is applied. Example: 10 guns and 23 men give 50 − 23 = 27, then 27 / 5 = 5,
    /// then 5 × 0.5 = 2.5, so 2 are lost.
    /// </summary>
    public int GetLostMachineGuns(UniteCombattante unit)
    {
        if (unit.manpower < 0)
        {
            unit.manpower = 0;
        }
        //On perd un bataillon chaque fois que la perte de guns est supérieure aux hommes restants
        int lostGuns = (int)Mathf.Floor((((unit.mitrailleuses*5) - unit.manpower)/5) * 0.5f);
        if (lostGuns < 0)
        {
            lostGuns = 0;
        }
        return lostGuns;
    }

    /// <summary>
    /// Each gun counts as 25 men, the division is an integer one and a 0.8 factor follows. Example:
    /// 4 guns and 40 men give 100 − 40 = 60, then 60 / 25 = 2, then 1.6, so 1 is lost.
    /// </summary>
    public int GetLostArtillery(UniteCombattante unit)
    {
        if (unit.manpower < 0)
        {
            unit.manpower = 0;
        }
        //On perd un bataillon chaque fois que la perte de guns est supérieure aux hommes restants
        int lostGuns = (int)Mathf.Floor((((unit.artillerie*25) - unit.manpower)/25) * 0.8f);
        if (lostGuns < 0)
        {
            lostGuns = 0;
        }
        return lostGuns;
    }
    /// <summary>
    /// Each train counts as 25 men, with no extra factor. Example: 3 trains and 30 men give 75 − 30
    /// = 45, then 45 / 25 = 1 train lost.
    /// </summary>
    public int GetLostArmoredTrain(UniteCombattante unit)
    {
        if (unit.manpower < 0)
        {
            unit.manpower = 0;
        }
        //On perd un bataillon chaque fois que la perte de guns est supérieure aux hommes restants
        int lostGuns = (int)Mathf.Floor((((unit.armoredTrain * 25) - unit.manpower) / 25));
        if (lostGuns < 0)
        {
            lostGuns = 0;
        }
        return lostGuns;
    }

    /// <summary>
    /// There are three outcomes, tried in order. The unit can be wiped out, it can change sides
    /// together with its commander, or it can pass to the opponent's controller and faction.
    /// </summary>
    public void ResolveNoRetreat(UniteCombattante unit, UniteCombattante opposant)
    {
        if (unit.faction != null)
        {
            // When either side's faction is a nodiplomacy or foreignpower faction, no defection
            // happens. The unit's manpower is set to zero instead.
            if (unit.faction.nodiplomacy || unit.faction.foreignpower || opposant.faction.nodiplomacy || opposant.faction.foreignpower)
            {
                unit.manpower = 0;
                return;
            }
        }

        // Commander defection is considered only when all of these hold. The controller is alive
        // and not generalissimo, and it is loyal to a faction other than its own. The opponent has
        // both a controller and a faction, and the controller commands at most one army.
        if (unit.Controller != null && !unit.Controller.isDead && !unit.Controller.generalissimo && unit.Controller.loyaltofaction != unit.Controller.faction && opposant.Controller != null && opposant.faction != null && unit.Controller.GetListArmies().Count <= 1)
        {//If commander owe allegiance to other faction
            // Against any faction other than Communists, the controller defects when its Loyaute
            // is below 70 or it is opportunistic. Against Communists, it needs a Loyaute of 10 or
            // less and must be neither warlord nor Right.
            if ((opposant.faction != Communists && (unit.Controller.Loyaute < 70 || unit.Controller.opportunistic)) || (opposant.faction == Communists && unit.Controller.Loyaute <= 10 && !unit.Controller.warlord && !unit.Controller.Right))
            {
                // The commander switches to the opponent's controller, and the unit takes the
                // opponent's faction and refreshes its appearance to match.
                unit.Controller.SwitchSide(opposant.Controller);
                unit.faction = opposant.faction;
                unit.SetApparence();
                string report = I18n.DisplayText("UnitSwitchSidesWithCommander", true);
                unit.AddRapport(report);
                // The deathBio starts from the localized TreasonAfterCombat template. Its [leader]
                // and [newfaction] placeholders are then replaced with the localized commander and
                // faction names.
                unit.Controller.deathBio = I18n.DisplayText("TreasonAfterCombat", true);
                unit.Controller.deathBio = unit.Controller.deathBio.Replace("[leader]", I18n.DisplayText(unit.Controller.nom, true));
                unit.Controller.deathBio = unit.Controller.deathBio.Replace("[newfaction]", I18n.DisplayText(opposant.faction.nom, true));
                // The defection is reported through the killed-this-turn list and the
                // CharacterDead dialogue key.
                unit.Controller.AddTopjsKilledThisTurn();
                unit.Controller.AddDialogueTosubFaction("CharacterDead");
                // These checks pick the AI profile of the defected commander, and their order
                // decides it. The Gansu or Suiyuang province wins first. Next comes the unit's
                // origin province, which gives GuerillaBanditWarlord below 5000 men or for Bandits
                // and AreaDefenderStayInProvince otherwise. A North province gives
                // MarchOnBeijingAI, and anything else gives ImprovedWarlord.
                if(unit.province == SetUpAssociations.setup.Gansu || unit.province == SetUpAssociations.setup.Suiyuang)
                {
                    unit.Controller.IA = "MaWarlord";
                }
                else if(unit.province != null && unit.province == unit.origine)
                {
                    //if small warlord, area defender
                    if(unit.manpower < 5000 || unit.Bandits)
                    {
                        unit.Controller.IA = "GuerillaBanditWarlord";
                    }
                    else
                    {
                        unit.Controller.IA = "AreaDefenderStayInProvince";
                    }
                }
                else if (unit.province != null && unit.province.North)
                {
                    unit.Controller.IA = "MarchOnBeijingAI";
                }
                else
                {
                    unit.Controller.IA = "ImprovedWarlord";
                }
                
                // Returning here skips the fallback below, which would otherwise overwrite the
                // controller just set.
                return;
            }
        }

        // The fallback keeps the unit's own commander where it is. Only the unit goes over, taking
        // the opponent's controller and faction and producing the same report key.
        unit.Controller = opposant.Controller;
        unit.faction = opposant.faction;
        unit.SetApparence();
        string report2 = I18n.DisplayText("UnitSwitchSidesWithCommander", true);
        unit.AddRapport(report2);
    }

    /// <summary>
    /// Returns factionAsker, factionTargeted or null, where null means no side is backed. The score
    /// starts random and is then shifted by legitimacy, relations, relative strength, traits and
    /// geography. A low score backs the asker and a high score backs the target. pj only
    /// contributes its compatibility with the asked leader and its diplomat trait.
    /// </summary>
    public FactionManager CircularTelegramChoice(PnjManager pj, FactionManager factionAsker, FactionManager factionAsked, FactionManager factionTargeted)
    {
        Debug.Log("circular launched");
        FactionManager factionSupported = null;
        PnjManager leaderAsked = factionAsked.GetFactionLeader();
        // Random.Range with int arguments excludes the upper bound, so the starting score lies
        // between 0 and 99.
        int result = Random.Range(0, 100);

        //déterminer le camp le plus légitime de ce point de vue

        foreach(var government in ListManager.manager.GetListGovernment())
        {
            // Only the first active government controlled by the target is counted, because of the
            // break. It lowers the score by 50, by 20 more if the asked faction does not recognize
            // it, and by 20 more if the holder of its first position belongs to the target.
            if(government.isActive && government.Controller == factionTargeted)
            {
                result -= 50;
                if(factionAsked.recognizedGovernment != government)
                {
                    result -= 20;
                }
                if(government.GovernmentPositions.Count > 0 && government.GovernmentPositions[0].pj != null && government.GovernmentPositions[0].pj.faction == factionTargeted)
				{
                    result -= 20;
				}
                break;
            }
        }
        foreach (var government in ListManager.manager.GetListGovernment())
        {
            // For the asker's first active government, the score drops by 20 if the asked faction
            // recognizes it. It rises by 50 if the asked faction recognizes no government, and by
            // 75 if it recognizes another one.
            if (government.isActive && government.Controller == factionAsker)
            {
                if (factionAsked.recognizedGovernment == government)
                {
                    result -= 20;
                    break;
                }
                else if(factionAsked.recognizedGovernment == null)
                {
                    result += 50;
                    break;
                }
                else
				{
                    result += 75;
                    break;
                }
            }
        }
        //Peur du plus grand, surprotection pour les forts faibles
        if (factionTargeted.CountFactionManpower() > 100000)
        {
            // A target with more than 100000 men lowers the score by 10 when the asked faction's
            // relation toward it is under 25 and toward the asker is 25 or more, or by 5 when only
            // the first holds. The province check below works the same way, and the two asker
            // checks mirror it upward.
            if(factionAsked.relationsFaction[factionTargeted] < 25 && factionAsked.relationsFaction[factionAsker] >= 25)
			{
                result -= 10;
			}
            else if (factionAsked.relationsFaction[factionTargeted] < 25)
            {
                result -= 5;
            }
        }
        if (factionTargeted.CountFactionProvinces() > 8)
        {
            if (factionAsked.relationsFaction[factionTargeted] < 25 && factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 10;
            }
            else if (factionAsked.relationsFaction[factionTargeted] < 25)
            {
                result -= 5;
            }
        }
        if (factionAsker.CountFactionManpower() > 100000)
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25 && factionAsked.relationsFaction[factionAsker] < 25)
            {
                result += 10;
            }
            else if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 5;
            }
        }
        if (factionAsker.CountFactionProvinces() > 8)
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25 && factionAsked.relationsFaction[factionAsker] < 25)
            {
                result += 10;
            }
            else if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 5;
            }
        }

        // Ownership of the asked faction's home province moves the score by 75, down when the
        // target holds it and up when the asker holds it.
        if (factionAsked.HomeProvince != null && factionAsked.HomeProvince.owner == factionTargeted)
        {
            result -= 75;
        }
        else if (factionAsked.HomeProvince != null && factionAsked.HomeProvince.owner == factionAsker)
        {
            result += 75;
        }
        // An enemy relation shifts the score by 200, which outweighs most other terms. An asker
        // among the enemies raises it, and a target among them lowers it.
        foreach (FactionManager ei in factionAsked.Enemies)
        {
            if (ei == factionAsker)
            {
                result += 200;
            }
            if (ei == factionTargeted)
            {
                result -= 200;
            }
        }
        // A leader who is opportunistic or fourbe cancels the ally term, and an idealiste leader
        // doubles it. A leader with both kinds of trait ends at the plain ±25.
        foreach (FactionManager ai in factionAsked.Allies)
        {
            if (ai == factionTargeted)
            {
                result += 25;
            }
            if (ai == factionAsker)
            {
                result -= 25;
            }
            //wolf in the dark or idealist king
            if (leaderAsked != null)
            {
                if (leaderAsked.opportunistic || leaderAsked.fourbe)
                {
                    if (ai == factionTargeted)
                    {
                        result -= 25;
                    }
                    if (ai == factionAsker)
                    {
                        result += 25;
                    }
                }
                if (leaderAsked.idealiste)
                {
                    if (ai == factionTargeted)
                    {
                        result += 25;
                    }
                    if (ai == factionAsker)
                    {
                        result -= 25;
                    }
                }
            }
        }
        // Two factions that both recognize no government count as sharing one, so the score drops
        // by 10.
        if (factionAsker.recognizedGovernment != factionAsked.recognizedGovernment)
        {
            result += 10;
        }
        else
        {
            result -= 10;
        }

        // The raw relations go straight in. Example: a relation of 40 toward the target and 10
        // toward the asker adds 30.
        result += factionAsked.relationsFaction[factionTargeted];
        result -= factionAsked.relationsFaction[factionAsker];

        // Only the first manpower band that matches applies. An asker below half the target gives
        // the larger rises, and an asker below the target gives the smaller ones. An asker above
        // double the target gives the larger drops, and an asker merely above the target gives the
        // smaller ones. Equal manpower changes nothing.
        if (factionAsker.CountFactionManpower() * 2 < factionTargeted.CountFactionManpower())
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 25;
            }
            else
            {
                result += 10;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.flamboyant)
                {
                    result -= 25;
                }
                else if(leaderAsked.stratege)
                {
                    result += 20;
                }
                if (leaderAsked.pragmatique)
                {
                    result += 20;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 20;
                }
            }
        }
        else if (factionAsker.CountFactionManpower() < factionTargeted.CountFactionManpower())
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 10;
            }
            else
            {
                result += 5;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.flamboyant)
                {
                    result -= 5;
                }
                else if (leaderAsked.stratege)
                {
                    result += 5;
                }
                if (leaderAsked.pragmatique)
                {
                    result += 5;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 5;
                }
            }
        }
        else if (factionAsker.CountFactionManpower() > factionTargeted.CountFactionManpower() * 2)
        {
            if (factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 25;
            }
            else
            {
                result -= 10;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.flamboyant)
                {
                    result += 25;
                }
                else if (leaderAsked.stratege)
                {
                    result -= 20;
                }
                if (leaderAsked.pragmatique)
                {
                    result -= 20;
                }
                if (leaderAsked.opportunistic)
                {
                    result -= 20;
                }
            }
        }
        else if (factionAsker.CountFactionManpower() > factionTargeted.CountFactionManpower())
        {
            if (factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 10;
            }
            else
            {
                result -= 5;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.flamboyant)
                {
                    result -= 5;
                }
                else if (leaderAsked.stratege)
                {
                    result += 5;
                }
                if (leaderAsked.pragmatique)
                {
                    result += 5;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 5;
                }
            }
        }

        // Districts use the same four ordered bands, with statesman and opportunistic as the
        // leader traits.
        if (factionAsker.CountFactionDistricts() * 2 < factionTargeted.CountFactionDistricts())
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 25;
            }
            else
            {
                result += 10;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.statesman)
                {
                    result += 20;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 20;
                }
            }
        }
        else if (factionAsker.CountFactionDistricts() < factionTargeted.CountFactionDistricts())
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 10;
            }
            else
            {
                result += 5;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.statesman)
                {
                    result += 5;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 5;
                }
            }
        }
        else if (factionAsker.CountFactionDistricts() > factionTargeted.CountFactionDistricts() * 2)
        {
            if (factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 25;
            }
            else
            {
                result -= 10;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.statesman)
                {
                    result -= 20;
                }
                if (leaderAsked.opportunistic)
                {
                    result -= 20;
                }
            }
        }
        else if (factionAsker.CountFactionDistricts() > factionTargeted.CountFactionDistricts())
        {
            if (factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 10;
            }
            else
            {
                result -= 5;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.statesman)
                {
                    result -= 5;
                }
                if (leaderAsked.opportunistic)
                {
                    result -= 5;
                }
            }
        }

        // Income uses the same four ordered bands, with bandit, gamgman, warlord and opportunistic
        // each adding or removing the leader's share.
        if (factionAsker.CountFactionIncome() * 2 < factionTargeted.CountFactionIncome())
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 25;
            }
            else
            {
                result += 10;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.bandit)
                {
                    result += 10;
                }
                if (leaderAsked.gamgman)
                {
                    result += 10;
                }
                if (leaderAsked.warlord)
                {
                    result += 10;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 10;
                }
            }
        }
        else if (factionAsker.CountFactionIncome() < factionTargeted.CountFactionIncome())
        {
            if (factionAsked.relationsFaction[factionTargeted] >= 25)
            {
                result += 10;
            }
            else
            {
                result += 5;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.bandit)
                {
                    result += 3;
                }
                if (leaderAsked.gamgman)
                {
                    result += 3;
                }
                if (leaderAsked.warlord)
                {
                    result += 3;
                }
                if (leaderAsked.opportunistic)
                {
                    result += 3;
                }
            }
        }
        else if (factionAsker.CountFactionIncome() > factionTargeted.CountFactionIncome() * 2)
        {
            if (factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 25;
            }
            else
            {
                result -= 10;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.bandit)
                {
                    result -= 10;
                }
                if (leaderAsked.gamgman)
                {
                    result -= 10;
                }
                if (leaderAsked.warlord)
                {
                    result -= 10;
                }
                if (leaderAsked.opportunistic)
                {
                    result -= 10;
                }
            }
        }
        else if (factionAsker.CountFactionIncome() > factionTargeted.CountFactionIncome())
        {
            if (factionAsked.relationsFaction[factionAsker] >= 25)
            {
                result -= 10;
            }
            else
            {
                result -= 5;
            }
            if (leaderAsked != null)
            {
                if (leaderAsked.bandit)
                {
                    result -= 3;
                }
                if (leaderAsked.gamgman)
                {
                    result -= 3;
                }
                if (leaderAsked.warlord)
                {
                    result -= 3;
                }
                if (leaderAsked.opportunistic)
                {
                    result -= 3;
                }
            }
        }

        if (factionAsker.HomeProvince != null && factionAsked.HomeProvince != null && factionTargeted.HomeProvince != null)
        {
            // All three home provinces are known here.
            if (factionAsker.HomeProvince.North == factionAsked.HomeProvince.North && factionTargeted.HomeProvince.North != factionAsked.HomeProvince.North)
            {
                // An asker on the same North side as the asked faction, facing a target on the
                // other side, lowers the score by 40 when relations with the asker are 25 or more,
                // and by 10 otherwise.
                if (factionAsked.relationsFaction[factionAsker] >= 25)
                {
                    result -= 40;
                }
                else
                {
                    result -= 10;
                }
            }
            // In the reverse case the score rises by 40 when relations with the target are 25 or
            // more or those with the asker are under 25, and by 10 otherwise.
            if (factionAsker.HomeProvince.North != factionAsked.HomeProvince.North && factionTargeted.HomeProvince.North == factionAsked.HomeProvince.North)
            {
                if (factionAsked.relationsFaction[factionTargeted] >= 25 || factionAsked.relationsFaction[factionAsker] < 25)
                {
                    result += 40;
                }
                else
                {
                    result += 10;
                }
            }
        }

        if (factionTargeted.Allies.Count > 5)
        {
            result -= 10;
        }
        if (factionAsker.Allies.Count > 5)
        {
            result += 10;
        }
        if (leaderAsked != null)
        {
            // Higher compatibility between pj and the asked leader lowers the score, and so does a
            // diplomat pj by 20.
            result -= pj.GetCompatibility(leaderAsked, false);
        }
        if (pj.diplomat)
        {
            result -= 20;
        }
        // This measures the target as 1% of its manpower plus 10 per district, rounded up.
        // Example: 3000 men and 4 districts give 30 + 40 = 70, which is under 75. A score of 90
        // then drops to 40, and a score of 10 rises to 60, so an extreme answer is pulled back
        // toward the no-support middle.
        int forceFactionTarget = (int)Mathf.Ceil(factionTargeted.CountFactionManpower()* 0.01f + factionTargeted.CountFactionDistricts()*10);
        if (forceFactionTarget < 75 && result > 75)
        {
            result -= 50;
        }
        else if (forceFactionTarget < 75 && result < 25)
        {
            result += 50;
        }
        else if (forceFactionTarget < 150 && result > 75)
        {
            result -= 25;
        }
        else if (forceFactionTarget < 150 && result < 25)
        {
            result += 25;
        }

        if (factionAsked == SetUpAssociations.setup.FactionNone || factionAsked.mysticalRebelsFaction || factionAsked.falseFaction || factionAsked.foreignpower)
        {
            // A score of 50 lies inside the no-support range of every branch below, so these
            // factions back no side. The forced outcome and the player bypass further down still
            // apply.
            result = 50;
        }
        //Special case head of rep: let them be for Communists and ShanxiClique
        if (factionAsked == SetUpAssociations.setup.FactionShanxiClique || factionAsked == SetUpAssociations.setup.Communists)
        {
            // For these two factions the score must fall below −50 or rise above 150 before they
            // back anyone.
            if (result < -50)
            {
                factionSupported = factionAsker;
            }
            else if (result > 150)
            {
                factionSupported = factionTargeted;
            }
        }
        //special case seperatist: Shandong lean to Zhending, while Hunan to Changsha
        else if (factionAsker.HomeProvince != null && factionTargeted.HomeProvince != null && factionAsked.HomeProvince != null && factionAsker.HomeProvince.North && factionTargeted.HomeProvince.North && factionAsked.HomeProvince.South)
        {
            // A South faction asked about two North factions, or a North faction asked about two
            // South factions in the next branch, backs someone only below −25 or above 125.
            if (result < -25)
            {
                factionSupported = factionAsker;
            }
            else if (result > 125)
            {
                factionSupported = factionTargeted;
            }
        }
        else if (factionAsker.HomeProvince != null && factionTargeted.HomeProvince != null && factionAsked.HomeProvince != null && factionAsker.HomeProvince.South && factionTargeted.HomeProvince.South && factionAsked.HomeProvince.North)
        {
            if (result < -25)
            {
                factionSupported = factionAsker;
            }
            else if (result > 125)
            {
                factionSupported = factionTargeted;
            }
        }
        else if (result < 0)
        {
            // In the default case a score from 0 to 100 inclusive returns null.
            factionSupported = factionAsker;
        }
        else if (result > 100)
        {
            factionSupported = factionTargeted;
        }
        //event
        if (factionAsker == SetUpAssociations.setup.GMD && factionAsked == SetUpAssociations.setup.Communists && GameSetUp.setup.Turn >= 466 && GameSetUp.setup.Turn <= 834)
        {
            // Inside this turn window the asker is backed whatever the score was.
            factionSupported = factionAsker;
        }
        //Bypass pour le joueur
        if(factionAsked == GameSetUp.setup.PJ.faction)
		{
            // This check comes last, so a request to the player's faction always returns null and
            // never receives an automatic answer.
            factionSupported = null;
        }
        // The debug log shows the asked faction and its final score.
        Debug.Log("<color=yellow><b>" + factionAsked + "</b></color>" + result);
        return factionSupported;
    }
}
