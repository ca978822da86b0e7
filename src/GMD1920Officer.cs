/*
 * Drives one AI character's armies each turn. Resolve ranks the character's armies with a partly
 * random score and lets any army on unfriendly, enemy-free ground reclaim its district. Every
 * third turn it then runs MoveStarvingArmies and a chain of upkeep actions on one picked army. On
 * other turns it sends the top-ranked army toward a destination chosen from its province and from
 * who holds Guangzhou. Each action is gated on the character's Energie, Argent or Influence. A
 * move becomes a pin instead when the unit's no-move roll beats its loyalty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GMD1920Officer : MonoBehaviour
{
    /// <summary>
    /// Supplies army picking and the destination queries: migration by direction, toward the
    /// capital or secondary city, countering enemies, and best-supplied neighbour.
    /// </summary>
    public AIManager ai;

    /// <summary>
    /// Both factions are compared in alliance checks when choosing where armies march. GMD is also
    /// tested against the current owner of Guangzhou.
    /// </summary>
    public FactionManager FactionChenJiongming;
    public FactionManager GMD;
    /// <summary>
    /// Together with Govassoc, decides whether the second set of destinations applies.
    /// GovCanton1920 must be active and the association's ActionBonus9 must not be the
    /// NorthernExpedition1920 value.
    /// </summary>
    public GovernmentManager GovCanton1920;
    public AssociationManager Govassoc;

    [Space(5.0f)]
    public ProvinceSpots Guangzhou;
    public ProvinceSpots Shantou;
    public ProvinceSpots Nanning;

    [Space(5.0f)]
    public Province Fujian;
    public Province Hunan;
    public Province Guangdong;
    public Province Guangxi;
    public Province Jiangxi;

    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> listArmees = pj.GetListArmies();
        // The sort key is a random 0–99 plus loyaute plus artillerie, drawn per item, so a loyal,
        // well-gunned army usually but not always leads. Loyalty 60 with 10 artillery scores
        // between 70 and 169, and can lose to a weaker army with a high roll.
        listArmees = listArmees.OrderByDescending(item => Random.Range(0, 100) + item.loyaute + item.artillerie).ToList();
        // Picked from the sorted list. On turns that are not multiples of three, this choice is
        // replaced by the top of the list before it is used.
        UniteCombattante dudeToHandle = ai.PickArmyInList(listArmees);

       

        // Every army is checked, not only the picked one. Reclaiming needs at least 3 Energie,
        // manpower, and a spot whose owner is not allied with the army's faction and holds no
        // enemy unit.
        foreach (UniteCombattante unitChargee in listArmees)
        {
            if(unitChargee.provinceSpots != null && !unitChargee.provinceSpots.owner.CheckAlliance(unitChargee.faction) 
                && !unitChargee.provinceSpots.TestIfEnemyUnit(unitChargee) && pj.Energie >= 3
                && unitChargee.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, unitChargee, false);
            }
        }

        // Turns 3, 6, 9 and so on are upkeep turns; all other turns are movement turns for the
        // top-ranked army.
        if (GameSetUp.setup.Turn % 3 == 0)
        {
            // Runs before the upkeep chain and takes the whole sorted list, so starving armies can
            // move whatever happens to the picked army.
            MoveStarvingArmies(listArmees);


            // Two independent chains follow. The first recruits coolies or raises troops; the
            // second converts bandits, plunders, pays, salutes or trains.
            if(listArmees.Count > 0 && dudeToHandle != null
                && dudeToHandle.manpower > 0)
            {
                //Recrutement
                if (dudeToHandle.coolies < dudeToHandle.manpower && dudeToHandle.Soldats 
                    && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, dudeToHandle, false);
                }

                //Développement factionnel
                else if (dudeToHandle.Soldats && dudeToHandle.manpower <= 12000 
                && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    // Reached only when the coolie branch above was not taken. Raising is capped
                    // at 12000 manpower and needs 2 Energie and 100 Argent.
                    ActionsManager.manager.LeverTroupes(pj, dudeToHandle, false);
                }

                //Bandite
                //DispatchBanditsFirst
                if (dudeToHandle.Bandits && pj.Energie >= 1
                    && pj.Argent >= dudeToHandle.calculatePay())
                {
                    // Bandit units are converted to regulars ahead of every other action in this
                    // chain, provided Argent covers their pay.
                    ActionsManager.manager.TurnIntoRegular(pj, dudeToHandle, false);
                }
                //Marasme moral-finance
                else if (dudeToHandle.Soldats && pj.Energie >= 1 && dudeToHandle.moral <= 2
                && dudeToHandle.province != Guangdong)
                {
                    // Plunder beats pay at moral 2 or less, except in Guangdong. A moral-2 unit in
                    // Guangxi plunders; the same unit in Guangdong falls through to PayTroops if
                    // Argent covers calculatePay().
                    ActionsManager.manager.Plunder(pj, dudeToHandle, false);
                }
                else if (dudeToHandle.Soldats && pj.Energie >= 1 
                && pj.Argent >= dudeToHandle.calculatePay() && dudeToHandle.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, dudeToHandle, false);
                }

                //Loyauté
                else if (dudeToHandle.loyaute <= 20 && pj.Energie >= 2)
                { ActionsManager.manager.TaketheSalute(pj, dudeToHandle, false); }

                //Ancienneté
                else if (dudeToHandle.Soldats && dudeToHandle.qualite < 2 && pj.Energie >= 2)
                { ActionsManager.manager.TrainTroops(pj, dudeToHandle, false); }

                //Ancienneté(remastérisée)
                if (dudeToHandle.Soldats
                    && dudeToHandle.qualite < 2 && pj.Energie >= 2
                    )
                { ActionsManager.manager.TrainTroops(pj, dudeToHandle, false); }
            }
        }

        else if(listArmees.Count > 0)
        {
            // Movement turns use the highest-scoring army from the sort rather than the
            // PickArmyInList result.
            dudeToHandle = listArmees[0];

            // This default target stays in force when the unit plunders, or when neither Guangzhou
            // case below applies.
            ProvinceSpots jasagTarget = ai.GetDestinationContrerEnemy(dudeToHandle);

            // On every fifth turn that is not an upkeep turn (5, 10, 20, 25...), trusted men are
            // picked here. The call at the end of Resolve can repeat this if Energie and Influence
            // remain.
            if (GameSetUp.setup.Turn % 5 == 0 && pj.Energie > 0 && pj.Influence >= 5)
            {
                ActionsManager.manager.HandpickTrustedMen(pj, dudeToHandle, false);
            }

            // At moral 1 or less outside Guangdong, plundering takes the place of choosing a new
            // destination.
            if (dudeToHandle.Soldats && pj.Energie >= 1 && dudeToHandle.moral <= 1
                && dudeToHandle.province != Guangdong)
            {
                ActionsManager.manager.Plunder(pj, dudeToHandle, false);
            }
            else if(!Guangzhou.owner.CheckAlliance(GMD))
            {
                // Guangzhou is held outside GMD's alliance, so armies head toward it: east from
                // Guangxi, toward the capital within Guangdong, and south from Fujian, Hunan and
                // Jiangxi.
                if(dudeToHandle.province == Guangxi)
                {
                    jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Est");
                }

                if(dudeToHandle.province == Guangdong)
                {
                    jasagTarget = ai.GetSpotTowardCapital(dudeToHandle.provinceSpots, dudeToHandle);
                }

                if(dudeToHandle.province == Fujian)
                {
                    jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Sud");
                }

                if(dudeToHandle.province == Hunan)
                {
                    jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Sud");
                }

                if(dudeToHandle.province == Jiangxi)
                {
                    jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Sud");
                }

                // Falls back to countering enemies when the province query returned null, or when
                // the default computed earlier was null.
                if(jasagTarget == null)
                {
                    jasagTarget = ai.GetDestinationContrerEnemy(dudeToHandle);
                }
            }
            else if (GovCanton1920.isActive 
            && Govassoc.ActionBonus9 != SetUpAssociations.setup.NorthernExpedition1920
            && FactionChenJiongming.CheckAlliance(GMD))
            {
               // Guangzhou is allied with GMD, the Canton government is active, the northern
               // expedition bonus is not set, and FactionChenJiongming is allied with GMD. Armies
               // fan outward: north-east from Guangxi, north-west from Guangdong, west from
               // Fujian, and toward the secondary city or capital from Hunan and Jiangxi.
               if(dudeToHandle.province == Guangxi)
               {
                   jasagTarget = ai.GetDestinationMigration(dudeToHandle, "NordEst");
               }

               if(dudeToHandle.province == Guangdong)
               {
                    jasagTarget = ai.GetDestinationMigration(dudeToHandle, "NordOuEst");
               }

               if(dudeToHandle.province == Fujian)
               {
                    jasagTarget = ai.GetDestinationMigration(dudeToHandle, "Ouest");
               }
                
                if(dudeToHandle.province == Hunan)
                {
                   jasagTarget = ai.GetSpotTowardSecondaryCity(dudeToHandle.provinceSpots, dudeToHandle);
                }

                if(dudeToHandle.province == Jiangxi)
                {
                   jasagTarget = ai.GetSpotTowardCapital(dudeToHandle.provinceSpots, dudeToHandle);
                }

                if(jasagTarget == null)
                {
                    jasagTarget = ai.GetDestinationContrerEnemy(dudeToHandle);
                }
            }
            

            // Pinned units are skipped entirely, so a unit pinned earlier this turn neither moves
            // nor recruits here.
            if (jasagTarget != null && dudeToHandle != null && !dudeToHandle.Pinned)
            {
                // Movement roll: when CalculateNoMoveChances() exceeds loyaute the unit stays. For
                // example, chances of 60 against loyalty 45 pin it, while loyalty 70 lets it move.
                if (dudeToHandle.CalculateNoMoveChances() > dudeToHandle.loyaute)
                {
                    dudeToHandle.Pinned = true;
                    // The Energie spent belongs to the unit's Controller, not necessarily pj. The
                    // coolie recruiting that follows checks pj's Energie and can run twice.
                    dudeToHandle.Controller.Energie--;

                    if (dudeToHandle.coolies < dudeToHandle.manpower && dudeToHandle.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, dudeToHandle, false);
                    }
                    
                    if (dudeToHandle.coolies < dudeToHandle.manpower && dudeToHandle.Soldats && pj.Energie >= 1 )
                    {
                        ActionsManager.manager.RecruitCoolies(pj, dudeToHandle, false);
                    }
                }
                else
                {
                    // The move itself is a moving token spawned from the unit's current spot to
                    // the target.
                    SpawnUnitsManager.manager.SpawnMovingToken(dudeToHandle.provinceSpots, jasagTarget, dudeToHandle);
                }
            }
        }

        // Runs for whichever army ended up selected, on both kinds of turn, while Energie is above
        // 0 and Influence is at least 5.
        if (dudeToHandle != null && pj.Energie > 0 && pj.Influence >= 5)
        {
            ActionsManager.manager.HandpickTrustedMen(pj, dudeToHandle, false);
        }
    }

	// PROCESSUS -- Geston des armées affamées !
    /// <summary>
    /// Bouge les unité qui n'ont plus de quoi subvenir à leur propre sustentation.
    /// </summary>
    /// <param name="listeUnites">La liste des unités bonnes pour bouger.</param>
    /// 
    private void MoveStarvingArmies(List<UniteCombattante> listeUnites)
    {
        // A unit leaves only if it has manpower, sits on a spot and is not pinned, and that spot
        // cannot supply its current troops or has plague.
        foreach (UniteCombattante usticheTroupiere in listeUnites)
        {
            if (usticheTroupiere.manpower > 0 && usticheTroupiere.provinceSpots != null && !usticheTroupiere.Pinned)
            {
			if(!usticheTroupiere.provinceSpots.SpotCanSupplyCurrentTroops() || usticheTroupiere.provinceSpots.plague)
			{
				// The roll needs the unit's Controller to have Energie. Without it, the starving
				// unit stays put without rolling.
				if (usticheTroupiere.Controller.Energie > 0)
				{
					if (usticheTroupiere.CalculateNoMoveChances() > usticheTroupiere.loyaute)
					{
						// Losing the roll pins the unit and costs its Controller 1 Energie, just
						// like the movement roll in Resolve.
						usticheTroupiere.Pinned = true;
						usticheTroupiere.Controller.Energie--;
					}
					else
					{
						// The target is the best-supplied neighbour. The move is dropped if that
						// neighbour is null, has no free army slot, has plague, or
						// testIfUnitCanGoToSpot rejects the unit.
						ProvinceSpots voisinSafe = ai.GetBestSuppliedSpotVoisin(usticheTroupiere.provinceSpots);
						if(voisinSafe != null)
						{
							// At least one of the neighbour's two army token slots must be free.
							if(voisinSafe.Armee1Token.unit == null || voisinSafe.Armee2Token.unit == null)
							{
								if(voisinSafe.plague == false && voisinSafe.testIfUnitCanGoToSpot(usticheTroupiere))
								{
									SpawnUnitsManager.manager.SpawnMovingToken(usticheTroupiere.provinceSpots, voisinSafe, usticheTroupiere);
								}
							}
						}
					}
				}
			}
            }
        }
    }
	// FIN -- Geston des armées affamées.

}
