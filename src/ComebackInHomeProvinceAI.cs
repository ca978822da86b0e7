/*
 * Runs the current turn's AI for a character, mostly through its armies. Resolve sends the
 * character to its home province if it is elsewhere. A poor character with no soldiers tops up
 * from the faction's richest member, and one with at most one army recruits local bandit bands.
 * Then every army is handled in a random order: reclaiming or carving out districts, paying or
 * turning bandits into regulars, equipping, plundering, taxing, recruiting coolies, moving out of
 * badly supplied districts and raising troops. Each step checks pj's resources at that moment, so
 * the random order decides which armies get first use of them and of the faction's weapon stock.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ComebackInHomeProvinceAI : MonoBehaviour
{
    /// <summary>
    /// Provides destinations for units leaving poorly supplied districts.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Units of this faction are treated as bandit bands that can be recruited.
    /// </summary>
    public FactionManager Bandits;

    
    public void Resolve(PnjManager pj)
    {
        List<UniteCombattante> MyUnits = pj.GetListArmies();

        // Each army gets a random key from 1 to 9, shuffling the order in which armies are handled
        // this turn.
        MyUnits = MyUnits.OrderByDescending(item => Random.Range(1, 10)).ToList();

        // GERER LARGENT POUR LES AI N AYANT PAS DE TERRITOIRE DU TOUT
        
        if (pj.Localisation != pj.province && pj.Energie > 1)
        {
            // Travelling home needs at least 2 Energie.
            ActionsManager.manager.Voyager(pj, pj.province);
        }
        
        // With no soldiers and under 100 money, the character takes from the richest member.
        if (pj.Argent < 100 && pj.GetNumberOfSoldiers() <= 0)
        {
            PnjManager RichestMan = pj.faction.GetRichestFactionCharacter();

            if (RichestMan != null && RichestMan != pj)
            {
                // Takes 20% of the richest member's money and 10% of its influence, rounded down:
                // 1234 Argent and 57 Influence yield 246 and 5. Nothing moves when pj is itself
                // the richest.
                int richMan = (int)Mathf.Floor(RichestMan.Argent * 0.2f);

                pj.Argent += richMan;
                RichestMan.Argent -= richMan;

                int richInfluence = (int)Mathf.Floor(RichestMan.Influence * 0.1f);

                pj.Influence += richInfluence;
                RichestMan.Influence -= richInfluence;
            }
        }

        // RECRUTER DES BANDITS EN QUANTITE (condition : l'AI doit avoir quitté sa province)
        if (MyUnits.Count <= 1)
        {
            // With at most one army, every affordable band in the current province is recruited.
            // There is no break, so several bands can join in one turn while Energie and Argent
            // last.
            List<UniteCombattante> Ennemis = new List<UniteCombattante>();
            foreach (ProvinceSpots spot in pj.Localisation.ListeDistricts)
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
            if (Ennemis.Count > 0)
            {
                foreach (UniteCombattante bande in Ennemis)
                {
                    if (pj.Energie >= 2 && pj.Argent >= bande.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, bande, false, false);
                    }
                }
            }
        }
        
        // RECONQUERIR LES UNITES
        foreach (UniteCombattante unite in MyUnits)
        {
            // SI ELLE EST EN POSSESSION ENEMIE ATTAQUER
            if (unite.provinceSpots != null && !unite.provinceSpots.Desert && !unite.provinceSpots.owner.CheckAlliance(unite.faction) && !unite.provinceSpots.TestIfEnemyUnit(unite) && pj.Energie >= 3 && unite.manpower > 0)
            {
                // Reclaims the unit's district when a non-ally owns it, it is not desert, no enemy
                // unit is there and the unit has men.
                ActionsManager.manager.ReclaimDistrict(pj, unite);
            }

            else if (pj.warlord || pj.bandit) // voler les autres unités alliées / les récupérer
            {
                // Warlords and bandits take over own-faction districts whose tax collector is
                // someone else. This is tried only when reclaiming did not apply.
                if (unite.provinceSpots != null && unite.provinceSpots.owner == pj.faction  && unite.provinceSpots.TaxeCollector != pj && pj.Energie >= 2 && pj.Influence > 10)
                {
                    ActionsManager.manager.CarveOwnDomain(pj, unite);
                }
            }


            // payer les troupes mercenaires en priorité : 
            if (unite.provinceSpots != null && unite.Paid == false)
            {
                // Unpaid units with loyalty under 60 or morale 4 or less are dealt with. Bandit
                // units are turned into regulars instead of being paid, and both paths require
                // Argent of at least one pay.
                if (unite.loyaute < 60 || unite.moral <= 4)
                {
                    if (unite.Bandits && pj.Energie >= 1 && pj.Argent >= unite.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, unite);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= unite.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, unite);
                    }
                }
            }
            
            // Equiper cette unité

            if (unite.manpower > unite.guns)
            {
                // The first army in this turn's order with fewer guns than men gets the faction's
                // entire gun stock, leaving none for later armies.
                unite.guns += pj.faction.Armes;
                pj.faction.Armes = 0;
            }

            // Heavy weapons need stricter thresholds than guns: over 4000 men, loyalty above 70
            // and morale above 3.
            if (unite.manpower > 4000 && unite.loyaute > 70 && unite.moral > 3)
            {
                unite.mitrailleuses += pj.faction.mitrailleuses;
                pj.faction.mitrailleuses = 0;
                unite.artillerie += pj.faction.artillerie;
                pj.faction.artillerie = 0;
            }


            // pillages
            if (unite.Paid == false && unite.provinceSpots != null)
            {
                // Unpaid units plunder below morale 3 with no Energie check. They may also run
                // TornDownBuddistTemple on their district while pj holds under 500 Argent.
                if (unite.moral < 3)
                {
                    ActionsManager.manager.Plunder(pj, unite);
                }

                // Faire tomber des temples Buddistes
                if (unite.provinceSpots.tornedDownBuddistTemples == false && pj.Energie >= 2 && pj.Influence >= 20 && pj.Argent < 500)
                {
                    ActionsManager.manager.TornDownBuddistTemple(pj, unite.provinceSpots);
                }
            }

            // Si la province recoit suffisamment de ravitaillements, garnir les forces
            if (unite.Paid == false && unite.provinceSpots != null && unite.provinceSpots.TaxeCollector == pj && unite.provinceSpots.vitalite > 25 && pj.Energie >= 2 && pj.Partisans >= 15)
            {
                // Advance tax collection applies only to districts pj collects taxes on with
                // vitalite above 25. Otherwise pj may hand-pick trusted men from the unit while it
                // has 15 partisans or fewer.
                ActionsManager.manager.CollectNextyearsTaxes(pj, unite.provinceSpots);
            }
            

            // trouver des partisans
            else if (pj.Partisans <= 15 && pj.Energie > 0 && pj.Influence >= 5)
            {
                ActionsManager.manager.HandpickTrustedMen(pj, unite);
            }

                // recruter des coolies
                if (unite.coolies < unite.manpower && unite.Soldats == true && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unite);
                }

            // A unit leaves only when its district has vitalite of 25 or less, it is unpaid and it
            // is not already pinned.
            if (unite.provinceSpots != null && unite.provinceSpots.vitalite <= 25 && !unite.Paid && !unite.Pinned)
            {
                ProvinceSpots target1 = ai.GetDestinationBestSupplied(unite);

                // The best-supplied destination is replaced by a random one when none exists, when
                // it is the current district, or every third turn.
                if (target1 == null || target1 == unite.provinceSpots || GameSetUp.setup.Turn % 3 == 0)
                {
                    target1 = ai.GetRandomDestination(unite);
                }

                if(target1 != null)
                {
                    // A destination with more than twice the unit's men in enemies (1000 men avoid
                    // more than 2000) is swapped for an infiltration target, or a random one if
                    // none. The same swap happens for any unit at morale 1 or less.
                    if (target1.NumberOfEnemyMenOnSPot(pj.faction) > unite.manpower * 2 || unite.moral <= 1)
                    {
                        target1 = ai.GetDestinationInfiltration(unite);
                        if (target1 == null) // sinon aller sur distance destination
                        {
                            target1 = ai.GetRandomDestination(unite);
                        }
                    }
                }

                    

            // VERIFIER SI LA CASE EST DESERT OU PAS (ne bouge pas dans le désert a part si l'unité y est déjà)
            if (target1 != null && target1.Desert && !unite.provinceSpots.Desert)
                {
                    target1 = null;
                }

                // FAIRE SE DEPLACER LES UNITE OU PIN LE TOUR
                if (target1 != null && unite != null)
                {
                    // A unit refusing to march is pinned, costing its controller one Energie, and
                    // may then plunder and recruit coolies twice.
                    if (unite.CalculateNoMoveChances() > unite.loyaute)
                    {
                        unite.Pinned = true;
                        unite.Controller.Energie--;


                        if (unite.Soldats == true && pj.Energie >= 1 && unite.moral <= 2)
                        {
                            ActionsManager.manager.Plunder(pj, unite);
                        }

                        if (unite.coolies < unite.manpower && unite.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unite);
                        }
                        if (unite.coolies < unite.manpower && unite.Soldats == true && pj.Energie >= 1)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unite);
                        }
                    }
                    else
                    {
                        if (unite.coolies < unite.manpower && unite.Soldats == true && pj.Energie >= 3)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, unite);
                        }
                        // An obedient unit may recruit coolies once (at 3 Energie), then spawns
                        // its moving token toward the target.
                        SpawnUnitsManager.manager.SpawnMovingToken(unite.provinceSpots, target1, unite);
                    }
                    
                }
            }

            // recruter

            if (unite.Soldats == true && unite.Cavalry == false && unite.manpower < 20000 && pj.Energie >= 2 && pj.Argent >= 100 && unite.moral > 3 && unite.loyaute > 50)
            {
                // Infantry levies grow a unit up to 20000 men, and only while morale is above 3
                // and loyalty above 50.
                ActionsManager.manager.LeverTroupes(pj, unite);
            }
            else if (unite.Cavalry == true && unite.manpower < 3000 && unite.provinceSpots != null && unite.provinceSpots.Steppe && pj.Energie > 0 && pj.Argent >= 5)
            {
                // Cavalry recruits up to 3000 men; on a steppe district it needs 5 Argent,
                // elsewhere 100.
                ActionsManager.manager.RecruitMoreHorsemen(pj, unite);
            }
            else if (unite.Cavalry == true && unite.manpower < 3000 && unite.provinceSpots != null && pj.Energie > 0 && pj.Argent >= 100)
            {
                ActionsManager.manager.RecruitMoreHorsemen(pj, unite);
            }


            // Only cavalry below quality 2 is trained here.
            if (unite.qualite < 2 && pj.Energie >= 2 && unite.Cavalry == true)
            {
                ActionsManager.manager.TrainTroops(pj, unite);
            }
        }
    }

   
}
