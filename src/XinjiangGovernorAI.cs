/*
 * Runs one turn of decisions for the computer-controlled character passed to Resolve, acting only
 * in the province it currently stands in. Resolve first scans that province's districts into
 * working lists of striking districts, agitated districts and bandit units. It then runs fixed
 * sections in order: bringing Mashaowu into play, a banquet against a nearby character, troop pay,
 * army building, banditry, crackdowns and finally the movement of the two strongest armies. Many
 * sections fire only on turns divisible by 2, 3, 5 or 7, and every action is gated on pj's
 * Energie, Influence, Argent or Partisans, so earlier sections can leave too little for later
 * ones.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class XinjiangGovernorAI : MonoBehaviour
{
    /// <summary>
    /// Supplies the destination searches used in the movement section.
    /// </summary>
    public AIManager ai;
    /// <summary>
    /// Faction whose standing with the peasants ranks districts for the radical-activist crackdown.
    /// </summary>
    public FactionManager Communists;        
    /// <summary>
    /// Units of this faction found in the province are the candidates to recruit or hire as
    /// bandits.
    /// </summary>
    public FactionManager Bandits;
    public FactionManager Rebels;
    /// <summary>
    /// Annenkov, Dutov and MaFengzing are the banquet targets, tried in that order on turns
    /// divisible by 7.
    /// </summary>
    public PnjManager Annenkov;
    public PnjManager Dutov;
    public PnjManager MaFengzing;
    /// <summary>
    /// Brought into play by pj in the first step of Resolve; once in play it also opens MaFengzing
    /// as a banquet target.
    /// </summary>
    public PnjManager Mashaowu;

    //--Mashaowu Toggle--//      
    public void Resolve(PnjManager pj)
    {
        // ListeStrike gets owned striking districts with no enemy unit present, and CommieList
        // gets owned districts with communist agitation.
        var ListeCommerce = new List<ProvinceSpots>();
        var ListeStrike = new List<ProvinceSpots>();
        var StrikeList = new List<ProvinceSpots>();
        var CommieList = new List<ProvinceSpots>();
        var ListeBandits = new List<UniteCombattante>();

        var ListeArmees = pj.GetListArmies();
        // Sorting by manpower, largest first, makes ListeArmees[0] and [1] the two strongest
        // armies moved at the end; armies of 4000, 9000 and 2500 men become 9000, 4000, 2500.
        ListeArmees = ListeArmees.OrderByDescending(item => item.manpower).ToList();

        // Takes the first district flagged as provincial capital; if none is flagged, Capital
        // stays null and the pay and expansion sections are skipped entirely.
        ProvinceSpots Capital = null;
        foreach (ProvinceSpots vil in pj.Localisation.ListeDistricts)
        {
            if (vil.CapitaleProvince == true)
            {
                Capital = vil;
                break;
            }
        }

        var Provence = pj.Localisation;

        // Spends 75 Influence and 1 Energie to put Mashaowu in play, only while he is out of play,
        // available and on pj's faction; clearing Available stops this branch from repeating.
        if (pj.Influence >= 75 && Mashaowu.HorsJeu == true && Mashaowu.Available == true && pj.Energie > 0 && Mashaowu.faction == pj.faction)
        {
            Mashaowu.HorsJeu = false;
            Mashaowu.Available = false;
            Mashaowu.ActifAsPnJ = true;
            pj.Influence = pj.Influence - 75;
            pj.Energie = pj.Energie - 1;
        }        

        // DANS SA PROVINCE //
        if (GameSetUp.setup.Turn % 7 == 0 && Annenkov.HorsJeu == false && Annenkov.isDead == false && Annenkov.Localisation == pj.Localisation)
        {
            // Only the first target in the chain that is in play, alive and in pj's province is
            // considered; if its alliance or cost check fails, the later targets are not tried
            // this turn.
            if (Annenkov.faction.CheckAlliance(pj.faction) == true && pj.Energie >= 3 && pj.Influence >= 10 && pj.Argent >= 10)
            {
                ActionsManager.manager.MortalBanquet(pj, Annenkov, false);
            }
        }
        else if (GameSetUp.setup.Turn % 7 == 0 && Dutov.HorsJeu == false && Dutov.isDead == false && Dutov.Localisation == pj.Localisation)
        {
            if (Dutov.faction.CheckAlliance(pj.faction) == true && pj.Energie >= 3 && pj.Influence >= 10 && pj.Argent >= 10)
            {
                ActionsManager.manager.MortalBanquet(pj, Dutov, false);
            }
        }
        else if (Mashaowu.HorsJeu == false && GameSetUp.setup.Turn % 7 == 0 && MaFengzing.HorsJeu == false && MaFengzing.isDead == false && MaFengzing.Localisation == pj.Localisation)
        {
            // This branch is reached only once Mashaowu is in play (HorsJeu false), on top of the
            // same alliance and cost checks.
            if (MaFengzing.faction.CheckAlliance(pj.faction) == true && pj.Energie >= 3 && pj.Influence >= 10 && pj.Argent >= 10)
            {
                ActionsManager.manager.MortalBanquet(pj, MaFengzing, false);
            }
        }

        // Only districts owned by pj's faction feed the strike and agitation lists, while bandit
        // units are taken from any district whatever its owner.
        foreach (ProvinceSpots prov in Provence.ListeDistricts)
        {
            if (prov.owner == pj.faction)
            {
                ListeCommerce.Add(prov);
                if (prov.TaxeCollector == pj)
                {
                    StrikeList.Add(prov);
                }
                if (prov.Strike == true && prov.TestIfEnemyUnit(pj.faction) == false)
                {
                    ListeStrike.Add(prov);
                }
                if (prov.CheckIfCommunistAgitation() == true)
                {
                    CommieList.Add(prov);
                }
            }
            if (prov.Armee1Token.unit != null && prov.Armee1Token.unit.faction == Bandits)
            {
                ListeBandits.Add(prov.Armee1Token.unit);
            }
        }

        #region Payments And Demobilize

        //Taxes and Payments
        if (Capital != null && GameSetUp.setup.Turn % 2 == 0)
        {
            // Pays at most one army per even turn: the largest unpaid army of pj's faction with
            // loyalty under 40 that stands on a district of this province, recording pj as its
            // treasurer; the break stops after that first payment.
            foreach (UniteCombattante armeeObj in ListeArmees)
            {
                if (armeeObj.province == Provence && armeeObj.faction == pj.faction && armeeObj.provinceSpots != null && armeeObj.Paid == false
                    && armeeObj.loyaute < 40 && pj.Energie >= 1 && pj.Argent >= armeeObj.calculatePay())
                {
                    ActionsManager.manager.PayTroops(pj, armeeObj, false);
                    armeeObj.Tresorier = pj;
                    break;
                }
            }
        }

        #endregion 

        #region Expansion

        // On turns divisible by 3, building and reinforcing happen only at the capital, and only
        // while its owner is allied with pj's faction.
        if (Capital != null && GameSetUp.setup.Turn % 3 == 0)
        {                   
            //Create Army    
            if (Capital.owner.CheckAlliance(pj.faction) && Capital.Armee1Token.unit == null && pj.Influence >= (pj.GetListArmies().Count * 100) + 100 && pj.Energie >= 4 && ListeArmees.Count <= 2 && pj.Argent >= 500)
            {
                ActionsManager.manager.CreateArmy(pj, Capital, false);
            }

            //Rank and File
            if (Capital.owner.CheckAlliance(pj.faction) && Capital.Armee1Token.unit != null && Capital.Armee1Token.unit.Controller == pj)
            {
                var armee = Capital.Armee1Token.unit;
                //Coolies
                if (armee.coolies < armee.manpower && armee.Soldats == true && pj.Energie >= 1)
                {
                    ActionsManager.manager.RecruitCoolies(pj, armee, false);
                }
                //Troops                    
                else if (armee.Soldats == true && armee.manpower <= 6000 && pj.Energie >= 2 && pj.Argent >= 100)
                {
                    ActionsManager.manager.LeverTroupes(pj, armee, false);
                }
                // Paying takes priority when morale is 3 or lower; training runs only otherwise,
                // while qualite is below 1.
                if (armee.Soldats == true && pj.Energie >= 1 && pj.Argent >= armee.calculatePay() && armee.moral <= 3)
                {
                    ActionsManager.manager.PayTroops(pj, armee, false);
                }
                else if (armee.Soldats == true && armee.qualite < 1 && pj.Energie >= 2)
                {
                    ActionsManager.manager.TrainTroops(pj, armee, false);
                }
                // Whenever the army has fewer guns than men, the faction's whole Armes stock is
                // moved into it and zeroed, even if that overshoots: 3000 men, 2000 guns and 1500
                // Armes give 3500 guns and 0 Armes.
                if (armee.manpower > armee.guns)
                {
                    armee.guns += pj.faction.Armes;
                    pj.faction.Armes = 0;
                }
                // Machine guns and artillery are emptied from the faction pool the same way, but
                // only into an army over 1000 men with loyalty above 50 and morale above 2.
                if (armee.manpower > 1000 && armee.loyaute > 50 && armee.moral > 2)
                {
                    armee.mitrailleuses += pj.faction.mitrailleuses;
                    pj.faction.mitrailleuses = 0;
                    armee.artillerie += pj.faction.artillerie;
                    pj.faction.artillerie = 0;
                }
            }
        }

        #endregion 

        #region Banditisme

        //Banditisme
        if (GameSetUp.setup.Turn % 5 == 0 || ListeArmees.Count <= 0 )
        {      
            // Rebuilt from scratch, this time checking both army slots of every district, so a
            // district holding two bandit units contributes both.
            ListeBandits = new List<UniteCombattante>();
            foreach (ProvinceSpots spot in Provence.ListeDistricts)
            {
                if (spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(spot.Armee1Token.unit);
                }
                if (spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits)
                {
                    ListeBandits.Add(spot.Armee2Token.unit);
                }
            }

            // With no armies of its own, pj recruits the first bandit unit it can afford at half
            // that unit's pay and then stops; a unit whose pay is 80 needs 40 Argent.
            if (ListeArmees.Count <= 0 && ListeBandits.Count > 0)
            {
                foreach (UniteCombattante Bandit in ListeBandits)
                {
                    if (pj.Energie >= 2 && pj.Argent >= Bandit.calculatePay() * 0.5)
                    {                                        
                            ActionsManager.manager.RecruitBandits(pj, Bandit, false, false);
                            break;                                     
                    }
                }
            }

            //Toggle
            if (pj.Partisans < 20 && ListeBandits.Count > 0 && pj.Energie > 0f && pj.Influence >= 5 && pj.Argent >= 5)
            {
                ActionsManager.manager.HireBanditsHenchmen(pj, ListeBandits[0], false);
            }
        }

        #endregion

        #region Strikes
        
        //Strikes
        if (ListeStrike.Count > 0)
        {
            // Ordering by base commerce tax revenue puts the most valuable striking district
            // first; only that one is cracked down on per turn.
            ListeStrike = ListeStrike.OrderByDescending(item => item.Base_revenusTaxesCommerce).ToList();
            if (pj.Energie >= 2 && pj.Influence >= 20)
            {
                ActionsManager.manager.CrackDownDistrictStrike(pj, ListeStrike[0], false);
            }
        }

        if (CommieList.Count > 0)
        {
            // Sorting by the Communists' standing with the peasants puts the district where they
            // are strongest first.
            CommieList = CommieList.OrderByDescending(item => item.PeasantsRelationsFactions[Communists]).ToList();
            if (pj.Energie >= 2 && pj.Partisans >= 20)
            {                     
               ActionsManager.manager.CrackDownRadicalActivists(pj, CommieList[0], false);
            }
        }

        #endregion 
       
        #region Movement

        //Movement
        if (ListeArmees.Count > 0 && pj.Energie > 0)
        {
            // ArmeeOne is the largest army; its offensive target stands unless the direction count
            // below picks a migration route.
            UniteCombattante ArmeeOne = ListeArmees[0];
            ProvinceSpots DestinationOne = ai.GetDestinationOffensifSoldats(ArmeeOne);

            if (ArmeeOne.provinceSpots != null && !ArmeeOne.provinceSpots.TestIfEnemyUnitInAdjacentSpots(ArmeeOne.faction))
            {
                // Counts the province's districts not allied with the army's faction under each
                // compass flag; each flag is tested separately, so one district can count toward
                // two directions.
                int NordDecompte = 0;
                int SudDecompte = 0;
                int OuestDecompte = 0;
                int EstDecompte = 0;

                foreach (ProvinceSpots spot in Provence.ListeDistricts)
                {
                    if (!spot.owner.CheckAlliance(ArmeeOne.faction))
                    {
                        if (spot.locatedSud) { SudDecompte++; };
                        if (spot.locatedNord) { NordDecompte++; };
                        if (spot.locatedOuest) { OuestDecompte++; };
                        if (spot.locatedEst) { EstDecompte++; };
                    }
                }

                // The highest count wins and ties go to the earlier branch (Nord, Sud, Est,
                // Ouest); with Nord 2, Sud 2, Est 1, an army in a southern district migrates
                // "Nord". If every count is zero or the army's district lacks the tested flags,
                // the offensive target is kept.
                if (NordDecompte > 0 && NordDecompte >= SudDecompte && NordDecompte >= EstDecompte && NordDecompte >= OuestDecompte)
                {
                    if (ArmeeOne.provinceSpots.locatedSud) { //Nord                       
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "Nord");
                    }
                    else if (ArmeeOne.provinceSpots.locatedOuest) { //NordEst                          
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "NordEst");
                    }
                    else if (ArmeeOne.provinceSpots.locatedEst) { //NordOuest                        
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "NordOuest");
                    }
                }
                else if (SudDecompte > 0 && SudDecompte >= NordDecompte && SudDecompte >= EstDecompte && SudDecompte >= OuestDecompte)
                {
                    if (ArmeeOne.provinceSpots.locatedNord) { //Sud                       
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "Sud");
                    }
                    else if (ArmeeOne.provinceSpots.locatedOuest) { //SudEst                          
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "SudEst");
                    }
                    else if (ArmeeOne.provinceSpots.locatedEst) { //SudOuest                        
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "SudOuest");
                    }
                }
                else if (EstDecompte > 0 && EstDecompte >= SudDecompte && EstDecompte >= NordDecompte && EstDecompte >= OuestDecompte)
                {
                    if (ArmeeOne.provinceSpots.locatedNord) { //SudEst                       
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "SudEst");
                    }
                    else if (ArmeeOne.provinceSpots.locatedOuest) { //Est                          
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "Est");
                    }
                    else if (ArmeeOne.provinceSpots.locatedSud) { //NordEst                        
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "NordEst");
                    }
                }
                else if (OuestDecompte > 0 && OuestDecompte >= SudDecompte && OuestDecompte >= NordDecompte && OuestDecompte >= EstDecompte)
                {
                    if (ArmeeOne.provinceSpots.locatedNord) { //SudOuest                       
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "SudOuest");
                    }
                    else if (ArmeeOne.provinceSpots.locatedEst) { //Ouest                          
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "Ouest");
                    }
                    else if (ArmeeOne.provinceSpots.locatedSud) { //NordOuest                        
                        DestinationOne = ai.GetDestinationMigration(ArmeeOne, "NordOuest");
                    }
                }
            }

            // Any destination outside pj's current province is dropped, so the largest army never
            // leaves the province.
            if (DestinationOne != null)
            {
                if (DestinationOne.province != pj.Localisation)
                {
                    DestinationOne = null;
                }
            }

            if (DestinationOne != null && ArmeeOne != null && ArmeeOne.provinceSpots != null)
            {
                // When the no-move chance exceeds loyalty the army refuses to march: it is pinned,
                // its controller loses 1 Energie, and it may plunder at morale 2 or less and take
                // on coolies instead.
                if (ArmeeOne.CalculateNoMoveChances() > ArmeeOne.loyaute)
                {
                    ArmeeOne.Pinned = true;
                    ArmeeOne.Controller.Energie -= 1;
                    if (ArmeeOne.Soldats && pj.Energie >= 1 && ArmeeOne.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, ArmeeOne, false);
                    }
                    if (ArmeeOne.coolies < ArmeeOne.manpower && ArmeeOne.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeOne, false);
                    }
                    if (ArmeeOne.coolies < ArmeeOne.manpower && ArmeeOne.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeOne, false);
                    }
                }
                else
                {
                    // Coolies for a marching army are gated on 3 and then 2 Energie, leaving
                    // Energie for the move itself.
                    if (ArmeeOne.coolies < ArmeeOne.manpower && ArmeeOne.Soldats == true && pj.Energie >= 3)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeOne, false);
                    }
                    if (ArmeeOne.coolies < ArmeeOne.manpower && ArmeeOne.Soldats == true && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeOne, false);
                    }
                    SpawnUnitsManager.manager.SpawnMovingToken(ArmeeOne.provinceSpots, DestinationOne, ArmeeOne);
                }
            }

            // The second-largest army goes straight for its offensive target, without the
            // direction count or the same-province filter.
            if (ListeArmees.Count > 1 && pj.Energie > 0)
            {
                UniteCombattante ArmeeTwo = ListeArmees[1];
                ProvinceSpots DestinationTwo = ai.GetDestinationOffensifSoldats(ArmeeTwo);

              if (DestinationTwo != null && ArmeeTwo != null)
              {
                  if (ArmeeTwo.CalculateNoMoveChances() > ArmeeTwo.loyaute)
                  {
                    ArmeeTwo.Pinned = true;
                    ArmeeTwo.Controller.Energie -= 1;
                    if (ArmeeTwo.Soldats && pj.Energie >= 1 && ArmeeTwo.moral <= 2)
                    {
                        ActionsManager.manager.Plunder(pj, ArmeeTwo, false);
                    }
                    if (ArmeeTwo.coolies < ArmeeTwo.manpower && ArmeeTwo.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeTwo, false);
                    }
                    if (ArmeeTwo.coolies < ArmeeTwo.manpower && ArmeeTwo.Soldats == true && pj.Energie >= 1)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeTwo, false);
                        return;
                    }
                  }
                  else
                  {
                    if (ArmeeTwo.coolies < ArmeeTwo.manpower && ArmeeTwo.Soldats == true && pj.Energie >= 2)
                    {
                        ActionsManager.manager.RecruitCoolies(pj, ArmeeTwo, false);
                    }

                    SpawnUnitsManager.manager.SpawnMovingToken(ArmeeTwo.provinceSpots, DestinationTwo, ArmeeTwo);
                  }
               }
            }
        }

        #endregion
    }
}
