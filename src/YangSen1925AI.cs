/*
 * Runs one turn for a character whose plans turn on the districts Dhazou and WuGorges and on
 * Changsha between Hubei and Hunan. On every fourth turn each army may be raised, paid or
 * converted, given coolies, or left to plunder. After that, at most one army moves: the army in
 * Dhazou into WuGorges when that district is empty or held by another faction, otherwise a single
 * army picked by the AIManager and routed by fixed province rules. If pj has no armies left, it
 * travels to Hunan and its IA string is switched to another routine's name.
 */
using UnityEngine;

public class YangSen1925AI : MonoBehaviour
{
    public AIManager ai;

    /// <summary>
    /// Dhazou and WuGorges are the pair of districts the first movement rule watches; DhazouJump is
    /// the board that move starts from.
    /// </summary>
    public ProvinceSpots Dhazou;
    public ProvinceSpots WuGorges;
    public JumpBoard DhazouJump;

    //--Changsha & Accesses--//        
    public Province Hubei;
    public Province Hunan;
    public ProvinceSpots Changsha;
    public void Resolve(PnjManager pj)
    {
        var ListeArmees = pj.GetListArmies();
        var Provence = pj.Localisation;

        // Apart from the army in Dhazou, this single army is the only one given a movement
        // decision.
        var ArmeeOne = ai.PickArmyInList(ListeArmees);

        #region Payments And Demobilize

        //Taxes and Payments and Army Scraping
        if (GameSetUp.setup.Turn % 4 == 0)
        {
            foreach (UniteCombattante armeeObj in ListeArmees)
            {
                // Raising is skipped for cavalry, for armies over 8000 men and for armies standing
                // in desert districts.
                if (armeeObj.Cavalry == false && armeeObj.Soldats == true && armeeObj.manpower <= 8000 && pj.Energie >= 2 && pj.Argent >= 100 && armeeObj.provinceSpots != null && armeeObj.provinceSpots.Desert == false)
                {
                    ActionsManager.manager.LeverTroupes(pj, armeeObj, false);
                }
                // An unpaid army under 60 loyalty is turned into regulars if it is a bandit unit,
                // otherwise paid with pj recorded as treasurer; both need Argent at least equal to
                // its calculated pay.
                if (armeeObj.provinceSpots != null && armeeObj.Paid == false && armeeObj.loyaute < 60)
                {
                    if (armeeObj.Bandits && pj.Energie >= 1 && pj.Argent >= armeeObj.calculatePay())
                    {
                        ActionsManager.manager.TurnIntoRegular(pj, armeeObj, false);
                    }
                    else if (pj.Energie >= 1 && pj.Argent >= armeeObj.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, armeeObj, false);
                        armeeObj.Tresorier = pj;
                    }
                }
                if (armeeObj.coolies < armeeObj.manpower && armeeObj.Soldats == true && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, armeeObj, false);
                }
                // Any army still unpaid with morale 4 or less plunders, so one that could not be
                // paid above may plunder instead.
                if (armeeObj.Soldats == true && pj.Energie >= 1 && armeeObj.moral <= 4 && armeeObj.Paid == false)
                {
                    ActionsManager.manager.Plunder(pj, armeeObj, false);
                }
            }
        }

        #endregion

        #region Movement        

        //ArmyOne Stays in Dhazhou to hold the access as must-hold.
        if (Dhazou.Armee1Token.unit != null && (WuGorges.Armee1Token.unit == null || (WuGorges.Armee1Token.unit != null && WuGorges.Armee1Token.unit.faction != pj.faction)))
        {
            SpawnUnitsManager.manager.SpawnMovingTokenFromJumpboard(DhazouJump, WuGorges, Dhazou.Armee1Token.unit);
        }

        //Other Specific Armies have other movement decisions
        else if (ArmeeOne != null && ArmeeOne.provinceSpots != null) //-Other_Armies
        {
            //SpotReclaim
            if (ArmeeOne.provinceSpots != null && ArmeeOne.provinceSpots.owner.CheckAlliance(ArmeeOne.faction) == false && ArmeeOne.provinceSpots.TestIfEnemyUnit(ArmeeOne) == false && pj.Energie >= 3 && ArmeeOne.manpower > 0)
            {
                ActionsManager.manager.ReclaimDistrict(pj, ArmeeOne, false);
            }

            // An army standing in Dhazou is left where it is.
            if (ArmeeOne.provinceSpots != Dhazou) //Don't take the neglection of the Admin into count.
            {
                ProvinceSpots DestinationOne = ai.GetDestinationOffensifSoldats(ArmeeOne);

                // While Changsha is not allied, a Hubei army migrates south-east and a Hunan army
                // heads for the capital; otherwise a Hubei army goes for Hubei's secondary city if
                // unallied, and an army outside Hubei migrates north-east. A null result falls
                // back to a random destination.
                if (Changsha.owner.CheckAlliance(pj.faction) == false && ArmeeOne.province == Hubei)
                {
                    DestinationOne = ai.GetDestinationMigration(ArmeeOne, "SudEst"); //Changshadistrict                
                }
                else if (Changsha.owner.CheckAlliance(pj.faction) == false && ArmeeOne.province == Hunan)
                {
                    DestinationOne = ai.GetSpotTowardCapital(ArmeeOne.provinceSpots, ArmeeOne); //Changshadistrict
                }
                else if (Hubei.villeSecondaire.owner.CheckAlliance(ArmeeOne.faction) == false && ArmeeOne.province == Hubei && ArmeeOne.provinceSpots != Hubei.villeSecondaire)
                {
                    DestinationOne = ai.GetSpotTowardSecondaryCity(ArmeeOne.provinceSpots, ArmeeOne);
                }
                else if (ArmeeOne.province != Hubei)
                {
                    DestinationOne = ai.GetDestinationMigration(ArmeeOne, "NordEst"); //NordEst = Hubei <<-- Dhazhou.
                }
                if (DestinationOne == null)
                {
                    DestinationOne = ai.GetRandomDestination(ArmeeOne);
                }

                // A pinned army does not move; a refusing army is pinned for 1 of its controller's
                // Energie and may gather coolies or plunder in place.
                if (DestinationOne != null && ArmeeOne.Pinned == false)
                {
                    if (ArmeeOne.CalculateNoMoveChances() > ArmeeOne.loyaute)
                    {
                        ArmeeOne.Pinned = true;
                        ArmeeOne.Controller.Energie -= 1;
                        if (ArmeeOne.coolies < ArmeeOne.manpower && ArmeeOne.Soldats == true && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, ArmeeOne, false);
                        }
                        if (ArmeeOne.Soldats && pj.Energie >= 1 && ArmeeOne.moral <= 2 && ArmeeOne.Paid == false)
                        {
                            ActionsManager.manager.Plunder(pj, ArmeeOne, false);
                        }
                    }
                    else
                    {
                        if (ArmeeOne.Soldats == true && pj.Energie >= 2)
                        {
                            ActionsManager.manager.RecruitCoolies(pj, ArmeeOne, false);
                        }
                        SpawnUnitsManager.manager.SpawnMovingToken(ArmeeOne.provinceSpots, DestinationOne, ArmeeOne);
                    }
                }
            }
        }

        #endregion

        // With no armies, pj heads to Hunan if it is elsewhere, and pj.IA is set to another
        // routine's name.
        if (ListeArmees.Count <= 0)
        {
            if (pj.Localisation != Hunan)
            {
                ActionsManager.manager.Voyager(pj, Hunan, false);
            }

            pj.IA = "ZhangFakuiBuildUpAI"; //In the event that Yang Sen has lost all his armies
        }
    }
}
