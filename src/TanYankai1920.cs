/*
 * Runs one turn of a scripted AI for a single character, passed in as pj, and acts mostly through
 * ActionsManager.manager. Resolve first spends influence to bring TangShengzhi into play and fund
 * him, then arms, pays and raises the faction's armies in Hunan, and breaks with Zhili once. It
 * then sorts the owned districts of pj's location into strike and agitation lists and orders pj's
 * armies by manpower. Next come reclaims, army creation every 6 turns, crackdowns every 4 turns
 * and bandit recruitment every 7 turns. Last, only the largest army moves, toward the side of its
 * province holding the most non-allied districts.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class TanYankai1920 : MonoBehaviour
{
    //Managers which leads this AI
    public AIManager ai;

    /// <summary>
    /// Used as the key when ranking agitated districts by peasant relations during crackdowns.
    /// </summary>
    public FactionManager Communists;
    /// <summary>
    /// Units of this faction found in district army slots are the candidates for RecruitBandits.
    /// </summary>
    public FactionManager Bandits;
    /// <summary>
    /// Districts whose peasant relations with this faction reach 60 count as agitated.
    /// </summary>
    public FactionManager SpiritSoldiers;
    /// <summary>
    /// While pj's faction is still allied to this one from turn 386 on, Resolve triggers the break.
    /// </summary>
    public FactionManager Zhili;

    /// <summary>
    /// Brought into play by Resolve when he is out of game, and given money while he has no armies.
    /// </summary>
    public PnjManager TangShengzhi;
    /// <summary>
    /// Only touched at the Zhili break, where his IA string is switched to "NorthernRush".
    /// </summary>
    public PnjManager ZhaoHengti;

    /// <summary>
    /// Matched against army.province in the equipment loop; the movement and crackdown code uses
    /// pj.Localisation instead.
    /// </summary>
    public Province Hunan;

    /// <summary>
    /// Set when the break with Zhili fires, so the condemnation telegram is sent at most once per
    /// instance.
    /// </summary>
    public bool guerreZhili;

    //ai actions 
    public void Resolve(PnjManager pj)
    {
        // TangShengzhi is only recruited and funded while the faction has fewer than 7 selected
        // members.
        if (pj.faction.GetListSelectedFactionMembers().Count < 7)
        {
            int bonuscout = 175;

            // Costs 175 influence and 1 energy. TangShengzhi must be out of play, available and in
            // pj's faction; e.g. 200 influence leaves 25.
            if (pj.Influence >= bonuscout && TangShengzhi.HorsJeu && TangShengzhi.Available && pj.Energie > 0 && TangShengzhi.faction == pj.faction)
            {
                TangShengzhi.IA = "AreaDefenderStayInProvince";
                TangShengzhi.HorsJeu = false;
                TangShengzhi.Available = false;
                TangShengzhi.ActifAsPnJ = true;
                pj.Influence -= bonuscout;
                pj.Energie -= 1;
            }
            // Gives 100 money to an in-play TangShengzhi who has no armies and under 200 money.
            // Each call gives at most once, so this path tops him out at 299.
            if (!TangShengzhi.HorsJeu && pj.Argent >= 100 && TangShengzhi.GetListArmies().Count <= 0 && TangShengzhi.Argent < 200)
            {
                pj.Argent -= 100;
                TangShengzhi.Argent += 100;
            }
        }

        //Équiper, payer et renforcer les armées de la faction dans le Hunan
        foreach (UniteCombattante army in ListManager.manager.GetListArmees())
        {
            // Only armies in Hunan that belong to pj's faction qualify, and they need men, a
            // controller, the Soldats flag and a district position.
            if (army.province == Hunan && army.faction == pj.faction && army.manpower > 0 && army.Controller != null && army.Soldats && army.provinceSpots != null)
            {
                if (army.manpower > army.guns && army.moral > 2 && army.loyaute > 50 && army.Soldats)
                {
                    // The faction's whole gun stock goes to the first qualifying army and is then
                    // zeroed, so later armies in the same loop get nothing.
                    army.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                if (army.manpower > 1000 && army.loyaute > 50 && army.moral > 2 && army.Soldats)
                {
                    // Machine guns follow the same hand-over rule but need more than 1000 men.
                    army.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                }
                // Bandit armies are turned into regulars when pay is affordable. Otherwise, unpaid
                // armies are paid only if loyalty is below 50 or morale below 4.
                if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
                {
                    ActionsManager.manager.TurnIntoRegular(pj, army);
                }
                else if (pj.Energie > 0 && pj.Argent >= army.calculatePay() && !army.Paid)
                {
                    if (army.loyaute < 50 || army.moral < 4)
                    {
                        ActionsManager.manager.PayTroops(pj, army);
                    }
                }
                // Levies troops for armies under 2000 men; this needs 2 energy and 100 money.
                if (army.manpower < 2000 && army.moral > 2 && army.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, army);
                }
            }
        }

        //Rupture avec la clique du Zhili
        if (!guerreZhili && GameSetUp.setup.Turn >= 386 && pj.faction.CheckAlliance(Zhili))
        {
            // The flag is set before anything else, so the condemnation never repeats even while
            // the alliance check still holds.
            guerreZhili = true;
            ActionsManager.manager.CircularTelegramCondemn(pj, Zhili);
            ZhaoHengti.IA = "NorthernRush";
            // Clamps influence to zero if it is negative after the telegram.
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
        }

        #region GERER LES ARMEES EN FONCTION DE LA SITUATION

        List<ProvinceSpots> listSpotsShips = new List<ProvinceSpots>();
        List<ProvinceSpots> listSpotsStrikes = new List<ProvinceSpots>();
        List<ProvinceSpots> listSpotsActivists = new List<ProvinceSpots>();
        // Despite the local name, the districts scanned are those of pj's current location, not
        // necessarily the Hunan field.
        Province hunan = pj.Localisation;
        foreach (ProvinceSpots district in hunan.ListeDistricts)
        {
            // Only districts owned by pj's faction qualify. A strike counts only when no enemy
            // unit is present there.
            if (district.owner == pj.faction)
            {
                listSpotsShips.Add(district);
                if (district.Strike && !district.TestIfEnemyUnit(pj.faction))
                {
                    listSpotsStrikes.Add(district);
                }
                if (district.CheckIfCommunistAgitation() || district.PeasantsRelationsFactions[SpiritSoldiers] >= 60)
                {
                    listSpotsActivists.Add(district);
                }
            }
        }

        #endregion

        //GERER LES ARMEES EN PRIORITE
        List<UniteCombattante> listArmies = pj.GetListArmies();
        // Largest army first; listArmies[0] is the only army the movement block later moves.
        listArmies = listArmies.OrderByDescending(item => item.manpower).ToList();

        // capital stays null when no district of the location is flagged CapitaleProvince, and
        // that disables the army creation block.
        ProvinceSpots capital = null;
        foreach (ProvinceSpots district in pj.Localisation.ListeDistricts)
        {
            if (district.CapitaleProvince)
            {
                capital = district;
                break;
            }
        }

        //Ai check de combat
        foreach (UniteCombattante army in listArmies)
        {
            // Reclaims the army's district from a non-allied owner when no enemy unit holds it.
            // The 3-energy check is repeated before each army.
            if (army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, army);
            }
        }

        //Création d'armée ou recrue d'unité tous les 6 tours
        if (capital != null && GameSetUp.setup.Turn % 6 == 0)
        {
            #region CREATION D'ARMEES

            // Creates an army at the capital only when pj has no armies and the capital's first
            // slot is empty. It also needs 4 energy, 500 money and influence of 100 per existing
            // army plus 100, i.e. 100 here.
            if (capital.owner.CheckAlliance(pj.faction) && capital.Armee1Token.unit == null && listArmies.Count <= 0 && pj.Influence >= (pj.GetListArmies().Count * 100) + 100 && pj.Energie >= 4 && listArmies.Count <= 2 && pj.Argent >= 500)
            {
                ActionsManager.manager.CreateArmy(pj, capital);
            }
            // The unit in the capital's first slot is tended only if pj controls it.
            if (capital.owner.CheckAlliance(pj.faction) && capital.Armee1Token.unit != null && capital.Armee1Token.unit.Controller == pj)
            {
                UniteCombattante unit = capital.Armee1Token.unit;
                // Coolies are recruited while they number fewer than the men. Troops are levied,
                // up to 6000 men, only once coolies have caught up.
                if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, unit);
                }
                else if (unit.Soldats && unit.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, unit);
                }
                // Pay is chosen at morale 3 or below. Training below quality 1 happens only when
                // pay is not chosen.
                if (unit.Soldats && pj.Energie >= 1 && pj.Argent >= unit.calculatePay() && unit.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, unit);
                }
                else if (unit.Soldats && unit.qualite < 1 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, unit);
                }
                // Unlike the Hunan loop, guns are handed over here without morale or loyalty
                // checks, and artillery is also emptied into the unit below.
                if (unit.manpower > unit.guns)
                {
                    unit.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                if (unit.manpower > 1000 && unit.loyaute > 50 && unit.moral > 2)
                {
                    unit.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    unit.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
            #endregion
        }
        // Every 4th turn pj cracks down on one district of each kind. The strike target is the one
        // with the highest base commerce tax revenue; the agitation target is the one with the
        // highest Communist peasant relations.
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            if (listSpotsStrikes.Count > 0)
            {
                listSpotsStrikes = listSpotsStrikes.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
                if (pj.Energie >= 2 && pj.Influence >= 20)
                {
                    ActionsManager.manager.CrackDownDistrictStrike(pj, listSpotsStrikes[0]);
                }
            }
            if (listSpotsActivists.Count > 0)
            {
                listSpotsActivists = listSpotsActivists.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
                // This crackdown is gated on partisans, not influence.
                if (pj.Energie >= 2 && pj.Partisans >= 20)
                {
                    ActionsManager.manager.CrackDownRadicalActivists(pj, listSpotsActivists[0]);
                }
            }
        }
        // This is a second pass over the same armies. An army that fails the reclaim test is
        // turned into regulars if it is a bandit army and its pay is affordable.
        foreach (UniteCombattante army in listArmies)
        {
            if (army.Soldats && army.provinceSpots != null && !army.provinceSpots.owner.CheckAlliance(army.faction) && !army.provinceSpots.TestIfEnemyUnit(army) && pj.Energie >= 3 && army.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, army);
            }
            else if (army.Bandits && pj.Energie >= 1 && pj.Argent >= army.calculatePay())
            {
                ActionsManager.manager.TurnIntoRegular(pj, army);
            }
        }
        // Gathers Bandits units from both army slots of each district every 7th turn, or on any
        // turn when pj has no armies.
        if (GameSetUp.setup.Turn % 7 == 0 || listArmies.Count <= 0)
        {
            List<UniteCombattante> listBandits = new List<UniteCombattante>();
            foreach (ProvinceSpots spot in hunan.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    listBandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    listBandits.Add(spot.Armee2Token.unit);
                }
            }

            // While pj has fewer than 3 armies, at most one bandit unit is recruited per call. It
            // is the first in district order whose half pay pj can cover; e.g. pay 300 needs 150
            // money.
            if (listArmies.Count < 3 && listBandits.Count > 0)
            {
                foreach (UniteCombattante bandit in listBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= bandit.calculatePay() * 0.5)
                    {
                        ActionsManager.manager.RecruitBandits(pj, bandit);
                        break;
                    }
                }
            }
        }

        #region AI DEPLACEMENT DES ARMEES
        // listArmies was built before this turn's creation and recruitment, so only armies that
        // existed then can move.
        if (listArmies.Count > 0)
        {
            UniteCombattante unit = listArmies[0];
            // hunan is reassigned to the moved army's province, so the side counts below use that
            // province's districts.
            hunan = listArmies[0].province;
            //On comme d'abord un déplacement pour vérifier s'il n'y a pas d'ennemis trop proches
            ProvinceSpots dest = ai.GetDestinationOffensifSoldats(unit);
            if (unit.provinceSpots == capital)
            {
                dest = null;
            }
            //Détermine s'il y a plus de défenses sur le passage de notre unité
            if (unit.provinceSpots != null && !unit.provinceSpots.TestIfEnemyUnitInAdjacentSpots(unit.faction) && unit.provinceSpots != capital)
            {
                // With no enemy adjacent and the army off the capital, non-allied districts are
                // counted per side. One district can count toward several sides.
                int nord = 0;
                int sud = 0;
                int ouest = 0;
                int est = 0;
                foreach (ProvinceSpots pos in hunan.ListeDistricts)
                {
                    if (!pos.owner.CheckAlliance(unit.faction))
                    {
                        if (pos.locatedSud == true)
                        {
                            sud += 1;
                        }
                        if (pos.locatedNord == true)
                        {
                            nord += 1;
                        }
                        if (pos.locatedOuest == true)
                        {
                            ouest += 1;
                        }
                        if (pos.locatedEst == true)
                        {
                            est += 1;
                        }

                    }
                }

                // Ties go to nord, then sud, then est, then ouest, and all-zero counts keep the
                // offensive pick. E.g. nord 2, sud 2, est 1 picks nord, and a unit in the south
                // migrates "Nord"; a unit matching none of the tested flags keeps the offensive
                // pick.
                if (nord > 0 && nord >= sud && nord >= est && nord >= ouest)
                {
                    if (unit.provinceSpots.locatedSud == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "Nord");
                    }
                    else if (unit.provinceSpots.locatedOuest == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "NordEst");
                    }
                    else if (unit.provinceSpots.locatedEst == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "NordOuest");
                    }
                }
                else if (sud > 0 && sud >= nord && sud >= est && sud >= ouest)
                {
                    if (unit.provinceSpots.locatedNord == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "Sud");
                    }
                    else if (unit.provinceSpots.locatedOuest == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "SudEst");
                    }
                    else if (unit.provinceSpots.locatedEst == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "SudOuest");
                    }
                }
                else if (est > 0 && est >= sud && est >= nord && est >= ouest)
                {
                    if (unit.provinceSpots.locatedNord == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "SudEst");
                    }
                    else if (unit.provinceSpots.locatedOuest == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "Est");
                    }
                    else if (unit.provinceSpots.locatedSud == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "NordEst");
                    }
                }
                else if (ouest > 0 && ouest >= sud && ouest >= nord && ouest >= est)
                {
                    if (unit.provinceSpots.locatedNord == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "SudOuest");
                    }
                    else if (unit.provinceSpots.locatedEst == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "Ouest");
                    }
                    else if (unit.provinceSpots.locatedSud == true)
                    {
                        dest = ai.GetDestinationMigration(unit, "NordOuest");
                    }
                }
            }

            //On fait le déplacement
            if (dest != null && unit != null)
            {
                // If CalculateNoMoveChances exceeds loyalty, the army refuses to move. It is
                // pinned, its controller loses 1 energy, it may plunder at morale 2 or less, and
                // up to two coolie recruitments run, the second ending Resolve.
                if (unit.CalculateNoMoveChances() > unit.loyaute)
                {
                    unit.Pinned = true;
                    unit.Controller.Energie -= 1;
                    if (unit.Soldats && pj.Energie >= 1 && unit.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, unit);
                    }
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                        return;
                    }
                }
                else
                {
                    //Recruter des coolies
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }
                    if (unit.coolies < unit.manpower && unit.Soldats && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, unit);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(unit.provinceSpots, dest, unit);
                }
            }
        }
        #endregion

    }


}
