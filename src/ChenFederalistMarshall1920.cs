/*
 * Runs one turn of decisions for a Chen Jiongming faction character in Guangdong, spending the
 * character's Energie, Argent and Influence through ActionsManager calls. Order matters because
 * each call can drain resources that later checks test. The turn first sends the character to
 * Guangdong and handles an army stuck in Fujian or Hunan, then rolls a number that switches on up
 * to two of four programmes: district government, fund raising, army building and buying off enemy
 * units. It then re-reads the character's armies, moves or attacks with each, and finally tops up
 * a poor character from the faction's richest member.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

public class ChenFederalistMarshall1920 : MonoBehaviour
{
    public AIManager ai;
    public FactionManager GMD;
    public FactionManager OldGuangxi;
    public FactionManager ChenJiongming;
    public Province Guangdong;
    public PnjManager MaYuhang;
    public ProvinceSpots ZhangZhou;
    public ProvinceSpots Guangzhou;
    public Province Hunan;
    public Province Fujian;
    public FactionManager Bandits;

    public void Resolve(PnjManager pj)
    {
        // MaYuhang is taken only when available, in the same faction and affordable; the price is
        // subtracted after Available and HorsJeu are cleared.
        if (MaYuhang.Available && pj.Influence >= MaYuhang.CalculateRecruitPrice() && MaYuhang.faction == pj.faction) { MaYuhang.Available = false; MaYuhang.HorsJeu = false; pj.Influence -= MaYuhang.CalculateRecruitPrice(); }

        if (pj.Localisation != Guangdong)
        {
            // Characters outside Guangdong are sent there first; every district action below
            // targets Guangdong districts.
            ActionsManager.manager.Voyager(pj, Guangdong, false);    
        }


        // These are the candidate districts for the government programme. One is picked at random
        // further down and stored in CityMarshGuangzhou, so that district is not necessarily the
        // Guangzhou field.
        List<ProvinceSpots> CombatDistricts = ai.GetListOfSafeProvinces(Guangdong, ChenJiongming);
        List<ProvinceSpots> TaxDistricts = new List<ProvinceSpots> { };
        List<ProvinceSpots> SmugglingHub = new List<ProvinceSpots> { };
        
        List<UniteCombattante> combattants = pj.GetListArmies();
       

        // These stay null when no candidate exists, and each programme that uses one checks it for
        // null before acting.
        ProvinceSpots CityMarshGuangzhou = null;
        ProvinceSpots TaxGuangdong = null;
        ProvinceSpots SmugglingHubGd = null;

        bool activeGov = false;
        bool marshall = false;
        bool BuildArmy = false;
        bool BuildMinutan = false;
        bool SellPower = false;



        // Only the first army is handled here, and only while another faction holds ZhangZhou. If
        // that army sits in Fujian or Hunan, it is paid when morale is 3 or less or loyalty is
        // under 60, and then marched south.
        if (ZhangZhou.owner != pj.faction && combattants.Count > 0)
        {
            UniteCombattante SoldatsZhangmen = combattants[0];




            if (SoldatsZhangmen.province == Fujian || SoldatsZhangmen.province == Hunan)
            {


                var destinationzhangmen = ai.GetDestinationMigration(SoldatsZhangmen, "Sud");
               
                if (SoldatsZhangmen != null)
                {
                    if(SoldatsZhangmen.moral <= 3 || SoldatsZhangmen.loyaute < 60)
                    {
                        if(SoldatsZhangmen.Soldats && pj.Energie >= 1 && pj.Argent >= SoldatsZhangmen.calculatePay())
                        {
                            ActionsManager.manager.PayTroops(pj, SoldatsZhangmen, false);
                        }
                    }

                }
                
                // CalculateNoMoveChances is compared with loyalty. A roll of 70 against loyalty 60
                // pins the army for the turn, costs its controller one Energie and spends the turn
                // on coolies. A roll at or below loyalty spawns the move token instead.
                if (destinationzhangmen != null && SoldatsZhangmen != null)
                { if (SoldatsZhangmen.CalculateNoMoveChances() > SoldatsZhangmen.loyaute) { SoldatsZhangmen.Pinned = true; SoldatsZhangmen.Controller.Energie--;
                // The same check runs twice, so up to two coolie recruitments happen while coolies
                // stay below manpower and Energie lasts.
                if (SoldatsZhangmen.coolies < SoldatsZhangmen.manpower && SoldatsZhangmen.Soldats && pj.Energie >= 1) { ActionsManager.manager.RecruitCoolies(pj, SoldatsZhangmen, false); }
                if (SoldatsZhangmen.coolies < SoldatsZhangmen.manpower && SoldatsZhangmen.Soldats && pj.Energie >= 1) { ActionsManager.manager.RecruitCoolies(pj, SoldatsZhangmen, false); }


                }
                else { SpawnUnitsManager.manager.SpawnMovingToken(SoldatsZhangmen.provinceSpots, destinationzhangmen, SoldatsZhangmen); }
                }




            }
        }

        // Any army on a district whose owner is not allied and that holds no enemy unit reclaims
        // it, at a minimum of 3 Energie each.
        foreach (UniteCombattante expedition in combattants)
        {

            if (expedition.provinceSpots != null)
            {
                if (!expedition.provinceSpots.owner.CheckAlliance(expedition.faction) && !(expedition.provinceSpots.TestIfEnemyUnit(expedition)) && pj.Energie >= 3 && expedition.manpower > 0) { ActionsManager.manager.ReclaimDistrict(pj, expedition, false); }
            }
        }

        // Integer Range excludes the upper bound, so value runs from 1 to 10. Values 1 to 7 each
        // switch on two programmes, while 8 to 10 fall to the default and leave every flag false,
        // so about three turns in ten skip the programmes.
        var value = UnityEngine.Random.Range(1, 11);

        switch (value)
        {
            case 1:
                activeGov = true;
                marshall = true;
                break;

            case 2:
                marshall = true;
                BuildArmy = true;
                break;

            case 3:
                marshall = true;
                BuildMinutan = true;
                break;

            case 4:
                marshall = true;
                SellPower = true;
                break;

            case 5:
                BuildArmy = true;
                SellPower = true;
                break;

            case 6:
                activeGov = true;
                SellPower = true;
                break;

            case 7:
                activeGov = true;
                BuildArmy = true;;
                break;

            default:
                BuildArmy = false;
                break;
        }
        // Only districts owned by the ChenJiongming faction count, and a tax district needs its
        // provincial bank progression at 100 or more.
        foreach (ProvinceSpots spot in Guangdong.ListeDistricts)
        {
            if (spot.progression_SystemBancaireProvincial >= 100 && spot.owner == ChenJiongming) { TaxDistricts.Add(spot); }

            if (spot.SmugglingHub && spot.owner == ChenJiongming) { SmugglingHub.Add(spot); }
            
        }

        if (TaxDistricts.Count > 0)
        {
            // The tax district with the best merchant relation to the faction comes first, and
            // that is the one forced loans target.
            TaxDistricts = TaxDistricts.OrderByDescending(item => item.MerchantsRelationsFactions[ChenJiongming]).ToList();
            TaxGuangdong = TaxDistricts[0];
        }
        if (SmugglingHub.Count > 0)
        {
            SmugglingHubGd = SmugglingHub[0];
        }
        if (CombatDistricts.Count > 0)
        {
            // Sorting by a fresh random key per element shuffles the list, so the government
            // district can change from turn to turn.
            CombatDistricts = CombatDistricts.OrderBy(item => UnityEngine.Random.Range(0, 100)).ToList();
            CityMarshGuangzhou = CombatDistricts[0];
        }


        // Self-government and supervision (even turns only) are independent checks. The else-if
        // chain after them runs at most one project, in this priority: chamber of commerce, roads,
        // bank, weights and measures, militia, police reform, police forces. The bank and weights
        // steps need the chamber at 100.
        if (activeGov && CityMarshGuangzhou != null)
        {
            if (!CityMarshGuangzhou.selfgovernment && pj.Energie >= 2 && pj.Influence >= 10) { ActionsManager.manager.SelfGovernment (pj, CityMarshGuangzhou, false); }
            if (pj.Energie >= 3 && GameSetUp.setup.Turn % 2 == 0) { ActionsManager.manager.SuperviseDistrict(pj, CityMarshGuangzhou, false); }
            if (CityMarshGuangzhou.progression_ChambresCommercesDistrict <= 0 && pj.Energie >= 3 && pj.Influence >= 50) { ActionsManager.manager.DistrictChamberCommerce(pj, CityMarshGuangzhou, false); }
            else if (!CityMarshGuangzhou.Roads && CityMarshGuangzhou.progression_Routes == 0 && pj.Energie >= 2) { ActionsManager.manager.RoadBuilding(pj, CityMarshGuangzhou, false); }
            else if (CityMarshGuangzhou.progression_SystemBancaireProvincial <= 0 && CityMarshGuangzhou.progression_ChambresCommercesDistrict >= 100 && pj.Influence >= 100 && pj.Energie >= 3 && pj.Argent >= 200) { ActionsManager.manager.DistrictBankSystem(pj, CityMarshGuangzhou, false); }
            else if (CityMarshGuangzhou.progression_PoidsEtMesures <= 0 && CityMarshGuangzhou.progression_ChambresCommercesDistrict >= 100 && pj.Energie >= 1 && pj.Influence >= 10 && pj.Argent >= 5) { ActionsManager.manager.UniformisationMesures(pj, CityMarshGuangzhou, false); }
            else if (CityMarshGuangzhou.progression_MilicesProvinciales == 0 && pj.Energie >= 2 && pj.Influence >= 25) { ActionsManager.manager.FormerMintuan(pj, CityMarshGuangzhou, false); }
            else if (CityMarshGuangzhou.progression_reformePolice <= 0 && pj.Energie >= 2 && pj.Influence >= 25 && pj.Argent >= 75) { ActionsManager.manager.ReformePolice(pj, CityMarshGuangzhou, false); }
            else if (CityMarshGuangzhou.progression_IncreasePoliceForces <= 0 && pj.Energie >= 2  && pj.Argent >= 50 && ChenJiongming.Armes >= 500) { ActionsManager.manager.IncreasePoliceForces(pj, CityMarshGuangzhou, false); }
        }

        // Forced loans run only while Argent is under 1000, and rifle smuggling only while the
        // faction's Armes stock is under 500.
        if (marshall)
        {
            if (pj.Argent < 1000 && TaxGuangdong != null && pj.Energie >= 2 && pj.Influence >= 25) { ActionsManager.manager.ForcedLoans(pj, TaxGuangdong, false); }
            if(SmugglingHubGd != null && ChenJiongming.Armes < 500 && pj.Energie >= 1 && pj.Argent >= 500) { ActionsManager.manager.Smugglingrifles(pj, SmugglingHubGd, false); }
        }

        if (BuildArmy)
        {
            // Walks every active army on the map, keeping those of the ChenJiongming faction that
            // have soldiers, manpower and a controller.
            foreach (UniteCombattante faction in ListManager.manager.GetListActiveArmees()) 
            {
               if(faction.faction == ChenJiongming && faction.manpower > 0  && faction.Controller != null && faction.Soldats)
                {
                    // A merge needs both army slots of the spot held by CitizenSoldiers units
                    // under one controller. After one merge the loop stops, so no further army is
                    // paid, levied or armed this turn.
                    if(faction.nomUsage == "CitizenSoldiers" && faction.provinceSpots != null && faction.provinceSpots.Armee1Token.unit != null && faction.provinceSpots.Armee2Token.unit != null && faction.provinceSpots.Armee1Token.unit.Controller == faction.provinceSpots.Armee2Token.unit.Controller && faction.provinceSpots.Armee1Token.unit.nomUsage == "CitizenSoldiers" && faction.provinceSpots.Armee2Token.unit.nomUsage == "CitizenSoldiers" && pj.Energie >= 2 && pj.Influence >= 10)
                    {
                        ActionsManager.manager.MergeUnits(pj,faction,false,true);
                        break;
                    }
                    else if (faction.Bandits && pj.Energie >= 1 && pj.Argent >= faction.calculatePay()) { ActionsManager.manager.TurnIntoRegular(pj,faction,false); }
                   else if ( pj.Energie > 0 && !faction.Paid && pj.Argent >= faction.calculatePay())
                    {
                        ActionsManager.manager.PayTroops(pj, faction, false);
                        faction.Tresorier = pj;
                    }
                    // Levies go only to units under 10000 manpower with morale above 2 and loyalty
                    // above 50.
                    if (faction.manpower < 10000 && faction.moral > 2 && faction.loyaute > 50 && pj.Energie >= 2 && pj.Argent >= 100)
                    {
                        ActionsManager.manager.LeverTroupes(pj, faction, false);
                    }
                    // The faction's whole Armes stock goes to the first army with more manpower
                    // than guns and is then zeroed, so later armies add 0. With a stock of 800 and
                    // two under-armed armies, the first gets 800 and the second none. Machine guns
                    // are handed out the same way.
                    if (faction.manpower > faction.guns) { faction.guns += ChenJiongming.Armes; ChenJiongming.Armes = 0; }
                    if (faction.manpower > 1000 && faction.loyaute > 50 && faction.moral > 2 ) { faction.mitrailleuses += ChenJiongming.mitrailleuses; ChenJiongming.mitrailleuses = 0; }
                    
                }  
            }
        }

        if (BuildMinutan)
        {
            // Police or minutan are raised only into an empty second army slot, and provincial
            // police take priority once police forces reach 100.
            if(CityMarshGuangzhou != null && CityMarshGuangzhou.Armee2Token.unit == null)
            {
                if (CityMarshGuangzhou.progression_IncreasePoliceForces >= 100 && pj.Energie > 0 && pj.Influence >= 25) { ActionsManager.manager.MobilizeProvincialPolice(pj, CityMarshGuangzhou, false); }
                else if(CityMarshGuangzhou.Minutan && pj.Energie > 0 && pj.Influence >= 10 && pj.Partisans >= 10) { ActionsManager.manager.MobilizeMinutan(pj, CityMarshGuangzhou, false); }
            }

            // Gathers bandit units from both army slots of every Guangdong district.
            List<UniteCombattante> listebanditsGD = new List<UniteCombattante> { };
            foreach (ProvinceSpots spot in Guangdong.ListeDistricts)
            {
                if(spot.Armee1Token.unit != null && spot.Armee1Token.unit.faction == Bandits) { listebanditsGD.Add(spot.Armee1Token.unit); }
                if(spot.Armee2Token.unit != null && spot.Armee2Token.unit.faction == Bandits) { listebanditsGD.Add(spot.Armee2Token.unit); }
                
            }

            foreach(UniteCombattante unit in listebanditsGD)
            {
                // The first bandit unit whose half pay is affordable is recruited and the loop
                // stops, so at most one joins per turn. A pay of 300 needs at least 150 Argent.
                if(pj.Energie >= 2 && pj.Argent >= unit.calculatePay() * 0.5) { ActionsManager.manager.RecruitBandits(pj, unit, false, false); break; }
                
            }

        }

        if (SellPower)
        {
            List<UniteCombattante> GmdUnits = new List<UniteCombattante> { };

            foreach(UniteCombattante unit in ListManager.manager.GetListActiveArmees())
            {
                // Candidates are GMD or OldGuangxi armies in Guangdong with loyalty below 50.
                if(unit.province == Guangdong && unit.loyaute < 50 && unit.manpower > 0 && unit.Controller != null && unit.Soldats )
                {
                    if(unit.faction == GMD || unit.faction == OldGuangxi) { GmdUnits.Add(unit); }
                }
            }

            if(GmdUnits.Count> 0)
            {
                // The least loyal unit is the only target. Defection needs loyalty of 20 or less
                // and a relation to ChenJiongming of 70 or more. Otherwise a money bribe (25
                // Argent) is tried, then an honour bribe (25 Influence).
                GmdUnits = GmdUnits.OrderBy(item => item.loyaute).ToList();
                UniteCombattante Vendu = GmdUnits[0];
                if (Vendu.loyaute <= 20 && Vendu.RelationsFactions[ChenJiongming] >= 70 && pj.Argent >= Vendu.calculatePay() && pj.Influence >= 25 && pj.Energie >= 1)
                { ActionsManager.manager.SwitchArmySide(pj, Vendu, false); }
                else if (pj.Argent >= 25 && pj.Energie >= 1)
                { ActionsManager.manager.BribeWithMoney(pj, Vendu, false); }
                else if (pj.Influence >= 25 && pj.Energie >= 1) { ActionsManager.manager.BribeWithHonor(pj, Vendu, false); }
            }
        }

        // The list is re-read because merges, bandit recruitment and conversions above can change
        // the character's armies.
        combattants = pj.GetListArmies();

        // On even turns the most loyal armies act first, while Energie is still left; on odd turns
        // the order is shuffled with keys from 1 to 9.
        if (GameSetUp.setup.Turn % 2 == 0)
        {
            combattants = combattants.OrderByDescending(item => item.loyaute).ToList();
        }else combattants = combattants.OrderByDescending(item => UnityEngine.Random.Range(1, 10)).ToList();

        foreach (UniteCombattante troupes in combattants)
        {
            if(troupes.provinceSpots != null)
            {
                // Every fourth turn the offensive target is replaced by a random one. With no
                // target, the army heads for the provincial capital if its owner is not allied,
                // then the secondary city, then on even turns the best-supplied neighbour, and
                // otherwise a random spot.
                ProvinceSpots destination = ai.GetDestinationOffensifSoldats(troupes);
                if (GameSetUp.setup.Turn % 4 == 0) { destination = ai.GetRandomDestination(troupes); }
                 if(destination == null) { 
                    if (!troupes.province.capitale.owner.CheckAlliance(pj.faction)) { destination = ai.GetSpotTowardCapital(troupes.provinceSpots, troupes); } 
                    else if (!troupes.province.villeSecondaire.owner.CheckAlliance(pj.faction)) { destination = ai.GetSpotTowardSecondaryCity(troupes.provinceSpots, troupes); }
                    else if (GameSetUp.setup.Turn % 2 == 0) { destination = ai.GetBestSuppliedSpotVoisin(troupes.provinceSpots); }
                    else destination = ai.GetRandomDestination(troupes);
                    
                }
                // The same pin roll as above applies here. A pinned army plunders when its morale
                // is 2 or less and recruits up to two coolie batches.
                if (destination != null && troupes != null)
                { if (troupes.CalculateNoMoveChances() > troupes.loyaute) { troupes.Pinned = true; troupes.Controller.Energie--;
                if (troupes.Soldats && pj.Energie >= 1 && troupes.moral <= 2) { ActionsManager.manager.Plunder(pj, troupes , false); }
                if (troupes.coolies < troupes.manpower && troupes.Soldats && pj.Energie >= 1) { ActionsManager.manager.RecruitCoolies(pj, troupes, false); }
                if (troupes.coolies < troupes.manpower && troupes.Soldats && pj.Energie >= 1) { ActionsManager.manager.RecruitCoolies(pj, troupes, false); }


                    
                }
                else if (troupes.provinceSpots == destination) 
                { if(PlayerPrefs.GetInt("CombatsDialogues", 1) == 0 && troupes.Controller != null && troupes.Controller.subfaction == GameSetUp.setup.PJ.subfaction) { SoundManager.manager.MakeRifleSound(); DialoguesActions.conv.ActiveUnit = troupes; DialoguesManager.manager.PreparerDialogue("AttaqueDistrict"); } else { ActionsManager.manager.AttaqueDistrict(troupes.Controller, troupes, false); } } 
                    else { 
                // A moving army recruits coolies only with 3 Energie left, a higher threshold than
                // the pinned case.
                if (troupes.coolies < troupes.manpower && troupes.Soldats && pj.Energie >= 3) { ActionsManager.manager.RecruitCoolies(pj, troupes, false); }
                SpawnUnitsManager.manager.SpawnMovingToken(troupes.provinceSpots, destination, troupes); }

                }
                else { 
                    // With no destination at all, the army trains, twice while quality stays under
                    // 2 and 2 Energie remain.
                    if (troupes.qualite < 2 && pj.Energie >= 2) { ActionsManager.manager.TrainTroops(pj, troupes, false); }
                    if (troupes.qualite < 2 && pj.Energie >= 2) { ActionsManager.manager.TrainTroops(pj, troupes, false); }

                        }
            }
            
        }




        // A character under 500 Argent takes half of the richest faction member's Argent and a
        // tenth of their Influence, both floored. For example, 301 Argent and 47 Influence yield
        // 150 and 4.
        if(pj.Argent < 500)
        {
            PnjManager richest = pj.faction.GetRichestFactionCharacter();
            if (richest != null && richest != pj)
            {
                int ArgentPioche = (int)Mathf.Floor(richest.Argent * 0.5f);
                pj.Argent += ArgentPioche;
                richest.Argent -= ArgentPioche;

                int influencePioche = (int)Mathf.Floor(richest.Influence * 0.1f);
                pj.Influence += influencePioche;
                richest.Influence -= influencePioche;
            }
        }
    }
}
