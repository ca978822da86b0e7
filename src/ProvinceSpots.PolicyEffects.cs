/*
 * Applies the effects of district policies that have reached full progression, advances every
 * policy that is still in progress, and works out the per-turn progress of the village assembly
 * and road building policies. SetEffectsPolicies runs only offline or on the master client. It
 * changes this district's faction relation tables, tradition, vitality, revenue bonuses and
 * disaster risks, and the police policies change every district in the province. Changed values go
 * to the other clients through Photon RPCs whose string names must match receiver methods.
 * IncreaseAllPoliciesScore moves started policies forward but caps them at 99, then broadcasts all
 * progressions. The Resolve_ methods build a localized report, store it with AddRapport, broadcast
 * it and return a bonus percentage without adding it to the progression field themselves.
 */
using UnityEngine;
using Photon.Realtime;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using ExitGames.Client.Photon.Chat.Demo;
using PathologicalGames;
using UnityEngine.Rendering;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Checks each policy progression field against the 100 threshold and applies its effect. A
    /// block runs again on every call while its progression stays at or above 100. Blocks that
    /// assign with = (roads, chamber of commerce, weights and measures, telegraph) recompute the
    /// same value each time. Blocks that use += or -= (bank, virtue losses, water bureau, opium
    /// revenue, relations, risks) keep adding to it on every call.
    /// </summary>
    public void SetEffectsPolicies()
    {
		// Only the authoritative copy applies effects: a single-player game or the Photon master
		// client. Other clients get the results through the RPCs sent below and do nothing
		// themselves when they reach this point.
		if(PhotonNetwork.IsConnected == false || PhotonNetwork.IsMasterClient == true)
		{
		if(progression_Routes >= 100)
        {
            Roads = true;
            // Tradition is cut only while it is above 75, so a district at 75 or below keeps its
            // tradition from this policy.
            if(tradition > 75)
			{
				ChangeTradition(-10);
			}
            
            // The bonus is 20% of base trade tax, rounded up. For example, a base of 12 gives 2.4,
            // which rounds up to 3. A base of 0 gives 0.
            BonusTradeRoads = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.20f);
            // The bonus field is set before this call, so the recomputation sees the new value.
            SetAllRevenuesBonus();
            
			if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetRoads",RpcTarget.Others, Roads);
			}
		}

        if(progression_AssembleesVillageoises >= 100)
        {
			ChangeVitalite(5);
			// Relation tables are indexed by faction. After any change, SetAllRelationsWithFaction
			// is called for that faction so the new values are applied. No range check is made
			// here.
			GentryRelationsFactions[owner] += 10;
			SetAllRelationsWithFaction(owner);
        }

		if(progression_FormationPaysans >= 100)
		{
			ChangeTradition(-5);
		}
		
		if(progression_LutteConsommationOpium >= 100)
		{
			// Completing the opium fight clears the plague flag. The opium culture block further
			// down runs later in the same call and sets the flag back to true, so the later block
			// wins when both are complete.
			OpiumPlague = false;
			
            if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetOpiumPlague",RpcTarget.Others, OpiumPlague);
			}
		}
		
		if(progression_CampagneVertu >= 100)
        {
			// All five social groups gain 20 toward the owner. Vitality is raised by 5 in the same
			// step.
			WorkersRelationsFactions[owner] += 20;
			PeasantsRelationsFactions[owner] += 20;
			GentryRelationsFactions[owner] += 20;
			MerchantsRelationsFactions[owner] += 20;
			StudentsRelationsFactions[owner] += 20;
			ChangeVitalite(5);
			SetAllRelationsWithFaction(owner);
            
            // Accumulates: each call adds another 10% of base trade tax, rounded up. For example,
            // a base of 25 adds 3 per call, giving 3, then 6, then 9.
            LostTradeRevenuesDuToVirtuePolicies += (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.10f);
            
            if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetLostTradeRevenuesDuToVirtuePolicies", RpcTarget.Others, LostTradeRevenuesDuToVirtuePolicies);
			}
		}
		
		if(progression_CampagneAncienneCoutumes >= 100)
		{
			ChangeTradition(-15);
		}
		
		if(progression_ScolariserFemmes1 >= 100)
		{
			ChangeTradition(-5);
			ChangeVitalite(10);
		}
        
        if(progression_ChambresCommercesDistrict >= 100)
        {
			GentryRelationsFactions[owner] += 10;
			MerchantsRelationsFactions[owner] += 10;
			ChangeVitalite(10);
			SetAllRelationsWithFaction(owner);
            
            // Each of the three bonuses is 10% of its own base, rounded up. For example, a mines
            // base of 25 gives 2.5, which rounds up to 3. They are overwritten, not accumulated.
            BonusChambreCommerceTrade = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.10f);
            BonusChambreCommerceMines = (int)Mathf.Ceil(Base_revenusMines * 0.10f);
            BonusChambreCommerceIndustrie = (int)Mathf.Ceil(Base_revenusIndustrie * 0.10f);
            
            SetAllRevenuesBonus();
            
            if(PhotonNetwork.IsConnected == true)
			{
				// Each bonus has its own RPC, so receivers must expose the three methods named
				// here.
				photonView.RPC("SetBonusChambreCommerceTrade", RpcTarget.Others, BonusChambreCommerceTrade);
                photonView.RPC("SetBonusChambreCommerceMines", RpcTarget.Others, BonusChambreCommerceMines);
                photonView.RPC("SetBonusChambreCommerceIndustrie", RpcTarget.Others, BonusChambreCommerceIndustrie);
			}
		}
		
		if(progression_PoidsEtMesures >= 100)
		{
			MerchantsRelationsFactions[owner] += 10;
			SetAllRelationsWithFaction(owner);
            
            
            // Weights and measures gives 5% of base trade tax, rounded up. For example, a base of
            // 30 gives 1.5, which rounds up to 2.
            BonusPoidsEtMesuresTrade = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.05f);
            
            SetAllRevenuesBonus();
            
			if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetBonusPoidsEtMesuresTrade",RpcTarget.Others, BonusPoidsEtMesuresTrade);
			}
		}
		
		if(progression_SystemBancaireProvincial >= 100)
		{
			// Banking trades support: workers and peasants gain 15, while gentry and merchants
			// lose 20 toward the owner.
			WorkersRelationsFactions[owner] += 15;
			PeasantsRelationsFactions[owner] += 15;
			GentryRelationsFactions[owner] -= 20;
			MerchantsRelationsFactions[owner] -= 20;
			ChangeVitalite(10);
			SetAllRelationsWithFaction(owner);
            
            // These four bonuses use +=, so they grow by another 10% of each base on every call
            // while the policy is complete.
            BonusBankTrade += (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.10f);
            BonusBankMines += (int)Mathf.Ceil(Base_revenusMines * 0.10f);
            BonusBankIndustrie += (int)Mathf.Ceil(Base_revenusIndustrie * 0.10f);
            BonusBankAgriculture += (int)Mathf.Ceil(Base_revenusAgriculture * 0.10f);
            
            SetAllRevenuesBonus();
            
            if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetBonusBankTrade", RpcTarget.Others, BonusBankTrade);
                photonView.RPC("SetBonusBankMines", RpcTarget.Others, BonusBankMines);
                photonView.RPC("SetBonusBankIndustrie", RpcTarget.Others, BonusBankIndustrie);
				photonView.RPC("SetBonusBankAgriculture",RpcTarget.Others, BonusBankAgriculture);
			}
		}
		
		if(progression_ReviveConfuceanLegacy >= 100)
		{
			GentryRelationsFactions[owner] += 20;
			StudentsRelationsFactions[owner] += 10;
			ChangeTradition(+15);
			SetAllRelationsWithFaction(owner);
			// The Communists faction comes from the shared SetUpAssociations.setup instance. All
			// five groups in this district lose 20 toward it, and its relations are then refreshed
			// separately from the owner's.
			FactionManager Communists = SetUpAssociations.setup.Communists;
			WorkersRelationsFactions[Communists] -= 20;
			PeasantsRelationsFactions[Communists] -= 20;
			GentryRelationsFactions[Communists] -= 20;
			MerchantsRelationsFactions[Communists] -= 20;
			StudentsRelationsFactions[Communists] -= 20;
			SetAllRelationsWithFaction(Communists);
		}
		
		if(progression_PrimarySchooling >= 100)
		{
			ChangeTradition(-5);
		}
		
		if(progression_SecondarySchooling >= 100)
		{
			ChangeTradition(-5);
			StudentsRelationsFactions[owner] += 30;
			SetAllRelationsWithFaction(owner);
		}
        
        if(progression_AgriculturalExperimentations >= 100)
        {
			ChangeTradition(-10);
            
            // Accumulates 5% of base agriculture, rounded up, per call.
            BonusExperimentationAgriculture += (int)Mathf.Ceil(Base_revenusAgriculture * 0.05f);
            SetAllRevenuesBonus();
            if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetBonusExperimentationAgriculture", RpcTarget.Others, BonusExperimentationAgriculture);
			}
        }
        
        if(progression_WaterBureau >= 100)
        {
			BonusAgricultureWaterBureau += (int)Mathf.Ceil(Base_revenusAgriculture * 0.10f);
            
            // Drought risk falls by 200 per call, while the tree planting block lowers flood risk
            // by only 1.
            droughRisk -= 200;
            
			SetAllRevenuesBonus();
            
            if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetBonusAgricultureWaterBureau",RpcTarget.Others, BonusAgricultureWaterBureau);
				// Risk values are sent together with the bonus so remote copies match the master's
				// numbers.
				photonView.RPC("SetdroughRisk",RpcTarget.Others, droughRisk);
			}
        }
        
        if(progression_PlanterArbres >= 100)
        {
			BonusAgricultureArbres += (int)Mathf.Ceil(Base_revenusAgriculture * 0.05f);
            
            floodRisk--;
            
			SetAllRevenuesBonus();
            
            if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetBonusAgricultureArbres",RpcTarget.Others, BonusAgricultureArbres);
				photonView.RPC("SetfloodRisk",RpcTarget.Others, floodRisk);
			}
        }
        
        if(progression_MilicesProvinciales >= 100)
        {
            // The militia flag is only ever set to true here, and it is sent to the other clients
            // when connected.
            Minutan = true;
            
            if(PhotonNetwork.IsConnected == true)
            {
                photonView.RPC("SetMinutan", RpcTarget.Others, Minutan);
            }
        }
        
        if(progression_CultureOpium >= 100)
        {
			OpiumCulture = true;
            
            // Opium culture sets plague back to true and adds 1 to both drought and plague risk on
            // every call.
            OpiumPlague = true;
            droughRisk ++;
            plagueRisk ++;
            
            // Base opium revenue grows by 100 on each call while the policy is complete. This is
            // the base value, not a bonus field, so SetAllRevenuesBonus is not called.
            Base_revenusOpium += 100;
            
            
			if(PhotonNetwork.IsConnected == true)
			{
				photonView.RPC("SetBase_revenusOpium", RpcTarget.Others, Base_revenusOpium);
				photonView.RPC("SetplagueRisk", RpcTarget.Others, plagueRisk);
                photonView.RPC("SetdroughRisk", RpcTarget.Others, droughRisk);
                photonView.RPC("SetOpiumCulture", RpcTarget.Others, OpiumCulture);
				photonView.RPC("SetOpiumPlague", RpcTarget.Others, OpiumPlague);
            }
        }
        
        if(progression_reformePolice >= 100)
        {
            // Police reform changes every district listed in the province, not only this one. The
            // faction that gains is this district's owner.
            foreach(ProvinceSpots districtloop in province.ListeDistricts)
            {
                districtloop.WorkersRelationsFactions[owner] += 20;
                districtloop.PeasantsRelationsFactions[owner] += 20;
                districtloop.GentryRelationsFactions[owner] += 20;
                districtloop.MerchantsRelationsFactions[owner] += 20;
                districtloop.StudentsRelationsFactions[owner] += 20;
                districtloop.SetAllRelationsWithFaction(owner);
                
                // Every other faction in the global faction list loses 10 with all five groups in
                // each district. The owner is skipped, so it only gets the +20.
                foreach(FactionManager others in ListManager.manager.GetListFactions())
                {
                    if(others != owner)
                    {
                        districtloop.WorkersRelationsFactions[others] -= 10;
                        districtloop.PeasantsRelationsFactions[others] -= 10;
                        districtloop.GentryRelationsFactions[others] -= 10;
                        districtloop.MerchantsRelationsFactions[others] -= 10;
                        districtloop.StudentsRelationsFactions[others] -= 10;
                        
                        districtloop.SetAllRelationsWithFaction(others);
                    }
                }
            }
        }
        
        if(progression_IncreasePoliceForces >= 100)
        {
            // Same pattern as police reform, but the owner gains only 10 while every other faction
            // still loses 10 in each district.
            foreach(ProvinceSpots districtloop in province.ListeDistricts)
            {
                districtloop.WorkersRelationsFactions[owner] += 10;
                districtloop.PeasantsRelationsFactions[owner] += 10;
                districtloop.GentryRelationsFactions[owner] += 10;
                districtloop.MerchantsRelationsFactions[owner] += 10;
                districtloop.StudentsRelationsFactions[owner] += 10;
                districtloop.SetAllRelationsWithFaction(owner);
                
                foreach(FactionManager others in ListManager.manager.GetListFactions())
                {
                    if(others != owner)
                    {
                        districtloop.WorkersRelationsFactions[others] -= 10;
                        districtloop.PeasantsRelationsFactions[others] -= 10;
                        districtloop.GentryRelationsFactions[others] -= 10;
                        districtloop.MerchantsRelationsFactions[others] -= 10;
                        districtloop.StudentsRelationsFactions[others] -= 10;
                        
                        districtloop.SetAllRelationsWithFaction(others);
                    }
                }
            }
        }
        
        if(progression_ReformeJustice >= 100)
        {
            WorkersRelationsFactions[owner] += 20;
            PeasantsRelationsFactions[owner] += 20;
            SetAllRelationsWithFaction(owner);
        }
        
        if(progression_Telegraph >= 100)
        {
			// Telegraph effects apply only when a promoter is assigned. Progression alone is not
			// enough.
			if(promoteur_Telegraph != null)
			{
			    WorkersRelationsFactions[owner] += 5;
                PeasantsRelationsFactions[owner] += 5;
                GentryRelationsFactions[owner] += 5;
                MerchantsRelationsFactions[owner] += 5;
                StudentsRelationsFactions[owner] += 5;
                SetAllRelationsWithFaction(owner);
                
                // Telegraph bonus is 5% of base trade tax, rounded up, and it is assigned, not
                // accumulated.
                BonusTelegraph = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.05f);
                SetAllRevenuesBonus();
            }
        }
        
        if(progression_AntiSmugglingBrigade >= 100)
        {
			if(promoteur_AntiSmugglingBrigade != null)
			{
                MerchantsRelationsFactions[owner] += 10;
                SetAllRelationsWithFaction(owner);
            }
        }
        
        if(progression_MerchantMilitia >= 100)
        {
			if(promoteur_MerchantMilitia != null)
			{
                // Merchant militia raises merchant relations toward the promoter's faction rather
                // than toward the district owner.
                MerchantsRelationsFactions[promoteur_MerchantMilitia.faction] += 10;
                SetAllRelationsWithFaction(promoteur_MerchantMilitia.faction);
            }
        }
		
		if(progression_HanColonists >= 100)
		{
			if(promoteur_HanColonists != null)
			{
				// Han colonists give merchants +10 toward the promoter's faction and take 3 from
				// each of the other four groups.
				MerchantsRelationsFactions[promoteur_HanColonists.faction] += 10;
				GentryRelationsFactions[promoteur_HanColonists.faction] -= 3;
                StudentsRelationsFactions[promoteur_HanColonists.faction] -= 3;
                PeasantsRelationsFactions[promoteur_HanColonists.faction] -= 3;
                WorkersRelationsFactions[promoteur_HanColonists.faction] -= 3;
                
                SetAllRelationsWithFaction(promoteur_HanColonists.faction);
			}
            
            // This flag is raised whenever the policy is complete, whether or not a promoter
            // exists.
            checkRevolte = true;
            
            // Base agriculture grows by 5 and base trade tax by 1 on every call.
            Base_revenusAgriculture += 5;
            Base_revenusTaxesCommerce += 1;
            
            // Vitality is raised directly, not through ChangeVitalite, and capped at 100. For
            // example, 99 goes to 101 and is then set to 100.
            vitalite += 2;
            if(vitalite > 100)
				vitalite = 100;
		}
		
		if(progression_SettlingManchuria >= 100)
		{
			// Three factions from the setup instance each gain 15 peasant support in this
			// district, and each is refreshed on its own.
			PeasantsRelationsFactions[SetUpAssociations.setup.FactionRedSpears] += 15;
            PeasantsRelationsFactions[SetUpAssociations.setup.FactionHeavenlyGate] += 15;
            PeasantsRelationsFactions[SetUpAssociations.setup.FactionBigSword] += 15;
            
            SetAllRelationsWithFaction(SetUpAssociations.setup.FactionRedSpears);
            SetAllRelationsWithFaction(SetUpAssociations.setup.FactionHeavenlyGate);
            SetAllRelationsWithFaction(SetUpAssociations.setup.FactionBigSword);
			
			if(promoteur_SettlingManchuria != null)
			{
			// The promoter's faction and Japan each lose 5 toward the other, and each side is
			// floored at 0. For example, 3 becomes -2, which is then raised to 0.
			promoteur_SettlingManchuria.faction.relationsFaction[SetUpAssociations.setup.Japan] -= 5;
			SetUpAssociations.setup.Japan.relationsFaction[promoteur_SettlingManchuria.faction] -= 5;
			
			if(promoteur_SettlingManchuria.faction.relationsFaction[SetUpAssociations.setup.Japan] < 0)
				promoteur_SettlingManchuria.faction.relationsFaction[SetUpAssociations.setup.Japan] = 0;
			
			if(SetUpAssociations.setup.Japan.relationsFaction[promoteur_SettlingManchuria.faction] < 0)
				SetUpAssociations.setup.Japan.relationsFaction[promoteur_SettlingManchuria.faction] = 0;
			}
			
            // The same base revenue and vitality gains as Han colonists, with vitality again
            // capped at 100.
            Base_revenusAgriculture += 5;
            Base_revenusTaxesCommerce ++;
            
            vitalite += 2;
            if(vitalite > 100)
				vitalite = 100;
		}
		
		if(progression_OpiumSuppressionOffice >= 100)
		{
			// Base opium revenue grows by 5 per call while this office is complete.
			Base_revenusOpium += 5;
		}
		}
    }

    /// <summary>
    /// Advances only the policies that are started and unfinished, meaning progression strictly
    /// between 0 and 100. Not-started policies at 0 and completed ones at 100 or more are left
    /// alone. Results are clamped to 0..99, so this method can never complete a policy. For
    /// example, 97 with a bonus of 5 gives 102, which becomes 99. A negative bonus can push a
    /// policy back to 0: 3 with a bonus of -5 gives -2, which becomes 0, and the policy is then
    /// skipped as not started on later calls.
    /// </summary>
    public void IncreaseAllPoliciesScore(int bonus)
    {
        if(progression_ReviveConfuceanLegacy > 0 && progression_ReviveConfuceanLegacy < 100)
			progression_ReviveConfuceanLegacy = Mathf.Clamp(progression_ReviveConfuceanLegacy += bonus, 0, 99);
		if(progression_CampagneAncienneCoutumes > 0 && progression_CampagneAncienneCoutumes < 100)
			progression_CampagneAncienneCoutumes = Mathf.Clamp(progression_CampagneAncienneCoutumes += bonus, 0, 99);
		if(progression_PrimarySchooling > 0 && progression_PrimarySchooling < 100)
			progression_PrimarySchooling = Mathf.Clamp(progression_PrimarySchooling += bonus, 0, 99);
		if(progression_SecondarySchooling > 0 && progression_SecondarySchooling < 100)
			progression_SecondarySchooling = Mathf.Clamp(progression_SecondarySchooling += bonus, 0, 99);
		if(progression_ScolariserFemmes1 > 0 && progression_ScolariserFemmes1 < 100)
			progression_ScolariserFemmes1 = Mathf.Clamp(progression_ScolariserFemmes1 += bonus, 0, 99);
		if(progression_CampagneVertu > 0 && progression_CampagneVertu < 100)
			progression_CampagneVertu = Mathf.Clamp(progression_CampagneVertu += bonus, 0, 99);
		if(progression_LutteConsommationOpium > 0 && progression_LutteConsommationOpium < 100)
			progression_LutteConsommationOpium = Mathf.Clamp(progression_LutteConsommationOpium += bonus, 0, 99); 
		if(progression_Routes > 0 && progression_Routes < 100)
			progression_Routes = Mathf.Clamp(progression_Routes += bonus, 0, 99); 
		if(progression_ChambresCommercesDistrict > 0 && progression_ChambresCommercesDistrict < 100)
       		progression_ChambresCommercesDistrict = Mathf.Clamp(progression_ChambresCommercesDistrict += bonus, 0, 99); 
        if(progression_SystemBancaireProvincial > 0 && progression_SystemBancaireProvincial < 100)
			progression_SystemBancaireProvincial = Mathf.Clamp(progression_SystemBancaireProvincial += bonus, 0, 99); 
		if(progression_PoidsEtMesures > 0 && progression_PoidsEtMesures < 100)
			progression_PoidsEtMesures = Mathf.Clamp(progression_PoidsEtMesures += bonus, 0, 99); 
		if(progression_AssembleesVillageoises > 0 && progression_AssembleesVillageoises < 100)
			progression_AssembleesVillageoises = Mathf.Clamp(progression_AssembleesVillageoises += bonus, 0, 99); 
		if(progression_FormationPaysans > 0 && progression_FormationPaysans < 100)
			progression_FormationPaysans = Mathf.Clamp(progression_FormationPaysans += bonus, 0, 99); 
		if(progression_AgriculturalExperimentations > 0 && progression_AgriculturalExperimentations < 100)
       		 progression_AgriculturalExperimentations = Mathf.Clamp(progression_AgriculturalExperimentations += bonus, 0, 99); 
        if(progression_WaterBureau > 0 && progression_WaterBureau < 100)
           progression_WaterBureau = Mathf.Clamp(progression_WaterBureau += bonus, 0, 99);
        if(progression_PlanterArbres > 0 && progression_PlanterArbres < 100)
           progression_PlanterArbres = Mathf.Clamp(progression_PlanterArbres += bonus, 0, 99);
        if(progression_MilicesProvinciales > 0 && progression_MilicesProvinciales < 100)
       		 progression_MilicesProvinciales = Mathf.Clamp(progression_MilicesProvinciales += bonus, 0, 99); 
        if(progression_CultureOpium > 0 && progression_CultureOpium < 100)
			progression_CultureOpium = Mathf.Clamp(progression_CultureOpium += bonus, 0, 99); 
        if(progression_reformePolice > 0 && progression_reformePolice < 100)
        	progression_reformePolice = Mathf.Clamp(progression_reformePolice += bonus, 0, 99); 
        if(progression_IncreasePoliceForces > 0 && progression_IncreasePoliceForces < 100)
        	progression_IncreasePoliceForces = Mathf.Clamp(progression_IncreasePoliceForces += bonus, 0, 99); 
		if(progression_FormationMagistrats > 0 && progression_FormationMagistrats< 100)
         	progression_FormationMagistrats = Mathf.Clamp(progression_FormationMagistrats += bonus, 0, 99); 
       		if(progression_WeaponRepareShop > 0 && progression_WeaponRepareShop < 100)
         	progression_WeaponRepareShop = Mathf.Clamp(progression_WeaponRepareShop += bonus, 0, 99); 
		if(progression_Arsenal2 > 0 && progression_Arsenal2 < 100)
        	progression_Arsenal2 = Mathf.Clamp(progression_Arsenal2 += bonus, 0, 99); 
		if(progression_Arsenal3 > 0 && progression_Arsenal3 < 100)
         	progression_Arsenal3 = Mathf.Clamp(progression_Arsenal3 += bonus, 0, 99); 
        if(progression_ReformeJustice > 0 && progression_ReformeJustice < 100)
        	progression_ReformeJustice = Mathf.Clamp(progression_ReformeJustice += bonus, 0, 99);
        if(progression_Telegraph > 0 && progression_Telegraph < 100)
        	progression_Telegraph = Mathf.Clamp(progression_Telegraph += bonus, 0, 99);
        if(progression_AntiSmugglingBrigade > 0 && progression_AntiSmugglingBrigade < 100)
        	progression_AntiSmugglingBrigade = Mathf.Clamp(progression_AntiSmugglingBrigade += bonus, 0, 99);
        if(progression_ArmoredTrain > 0 && progression_ArmoredTrain < 100)
        	progression_ArmoredTrain = Mathf.Clamp(progression_ArmoredTrain += bonus, 0, 99);
        if(progression_MerchantMilitia > 0 && progression_MerchantMilitia < 100)
        	progression_MerchantMilitia = Mathf.Clamp(progression_MerchantMilitia += bonus, 0, 99);
        if(progression_HanColonists > 0 && progression_HanColonists < 100)
        	progression_HanColonists = Mathf.Clamp(progression_HanColonists += bonus, 0, 99);
        if(progression_SettlingManchuria > 0 && progression_SettlingManchuria < 100)
        	progression_SettlingManchuria = Mathf.Clamp(progression_SettlingManchuria += bonus, 0, 99);
        if(progression_AbolishBeg > 0 && progression_AbolishBeg < 100)
        	progression_AbolishBeg = Mathf.Clamp(progression_AbolishBeg += bonus, 0, 99);
        if(progression_RevenueInvestigationOffice > 0 && progression_RevenueInvestigationOffice < 100)
        	progression_RevenueInvestigationOffice = Mathf.Clamp(progression_RevenueInvestigationOffice += bonus, 0, 99);
        if(progression_OpiumSuppressionOffice > 0 && progression_OpiumSuppressionOffice < 100)
        	progression_OpiumSuppressionOffice = Mathf.Clamp(progression_OpiumSuppressionOffice += bonus, 0, 99);

        // This method caps every progression at 99, so this check passes only for a road
        // progression that was already 100 or more before the call.
        if(progression_Routes >= 100)
        {
            Roads = true;
        }

        // Every progression is sent, changed or not, one RPC per policy. Each string must match
        // the receiving method's name exactly, including spellings that differ from the field,
        // such as Setprogression_CampagneAnciennesCoutumes.
        if(PhotonNetwork.IsConnected == true)
		{
            photonView.RPC("Setprogression_ReviveConfuceanLegacy", RpcTarget.Others, progression_ReviveConfuceanLegacy);
            photonView.RPC("Setprogression_CampagneAnciennesCoutumes", RpcTarget.Others, progression_CampagneAncienneCoutumes);
            photonView.RPC("Setprogression_PrimarySchooling", RpcTarget.Others, progression_PrimarySchooling);
           	photonView.RPC("Setprogression_SecondarySchooling", RpcTarget.Others, progression_SecondarySchooling);
            photonView.RPC("Setprogression_ScolariserFemmes1", RpcTarget.Others, progression_ScolariserFemmes1);
            photonView.RPC("Setprogression_CampagneVertu", RpcTarget.Others, progression_CampagneVertu);
            photonView.RPC("Setprogression_LutteConsommationOpium", RpcTarget.Others, progression_LutteConsommationOpium);
            photonView.RPC("Setprogression_Routes", RpcTarget.Others, progression_Routes);
            photonView.RPC("Setprogression_ChambresCommercesDistrict", RpcTarget.Others, progression_ChambresCommercesDistrict);
            photonView.RPC("Setprogression_SystemBancaireProvincial", RpcTarget.Others, progression_SystemBancaireProvincial);
            photonView.RPC("Setprogression_PoidsEtMesures", RpcTarget.Others, progression_PoidsEtMesures);
            photonView.RPC("Setprogression_AssembleesVillageoises", RpcTarget.Others, progression_AssembleesVillageoises);
            photonView.RPC("Setprogression_FormationPaysans", RpcTarget.Others, progression_FormationPaysans);
            photonView.RPC("Setprogression_AgriculturalExperimentations", RpcTarget.Others, progression_AgriculturalExperimentations);
			photonView.RPC("Setprogression_WaterBureau", RpcTarget.Others, progression_WaterBureau);
			photonView.RPC("Setprogression_PlanterArbres", RpcTarget.Others, progression_PlanterArbres);
            photonView.RPC("Setprogression_MilicesProvinciales", RpcTarget.Others, progression_MilicesProvinciales);
            photonView.RPC("Setprogression_CultureOpium", RpcTarget.Others, progression_CultureOpium);
			photonView.RPC("Setprogression_reformePolice", RpcTarget.Others, progression_reformePolice);
			photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, progression_IncreasePoliceForces);
            photonView.RPC("Setprogression_WeaponRepareShop", RpcTarget.Others, progression_WeaponRepareShop);
            photonView.RPC("Setprogression_Arsenal2", RpcTarget.Others, progression_Arsenal2);
            photonView.RPC("Setprogression_Arsenal3", RpcTarget.Others, progression_Arsenal3);
            photonView.RPC("Setprogression_ReformeJustice", RpcTarget.Others, progression_ReformeJustice);
            photonView.RPC("Setprogression_Telegraph", RpcTarget.Others, progression_Telegraph);
            photonView.RPC("Setprogression_AntiSmugglingBrigade", RpcTarget.Others, progression_AntiSmugglingBrigade);
			photonView.RPC("Setprogression_ArmoredTrain",RpcTarget.Others, progression_ArmoredTrain);
			photonView.RPC("Setprogression_MerchantMilitia",RpcTarget.Others, progression_MerchantMilitia);
            photonView.RPC("Setprogression_FormationMagistrats", RpcTarget.Others, progression_FormationMagistrats);
            photonView.RPC("Setprogression_HanColonists", RpcTarget.Others, progression_HanColonists);
            photonView.RPC("Setprogression_SettlingManchuria", RpcTarget.Others, progression_SettlingManchuria);
            photonView.RPC("Setprogression_AbolishBeg", RpcTarget.Others, progression_AbolishBeg);
            photonView.RPC("Setprogression_RevenueInvestigationOffice", RpcTarget.Others, progression_RevenueInvestigationOffice);
            photonView.RPC("Setprogression_OpiumSuppressionOffice", RpcTarget.Others, progression_OpiumSuppressionOffice);
        }
    }
	
	/// <summary>
	/// Builds the village assembly report and returns this turn's progress. The base is 5. A
	/// statesman promoter adds 3. Gentry support of 50 or more adds 5, and more than 75 adds
	/// another 5. For example, a statesman with gentry at 80 gives 5+3+5+5 = 18. No statesman and
	/// gentry at 40 gives 5.
	/// </summary>
	public int Resolve_AssembleesVillageoises()
	{
		int bonus = 5;
		rapport_AssembleesVillageoises = "<color=yellow>" + I18n.DisplayText("VillageAssembly") + "</color>\n";
		
		// With no promoter, or a non-statesman promoter, the else branch runs.
		if(promoteur_AssembleesVillageoises != null && promoteur_AssembleesVillageoises.statesman == true)
		{
			bonus += 3;
			rapport_AssembleesVillageoises = rapport_AssembleesVillageoises + I18n.DisplayText(promoteur_AssembleesVillageoises.nom) + " " + I18n.DisplayText("rapportassembleesvillageoisesstatesman");
		}
		else
		{
			// The owner is checked for null before indexing the relation table. A district without
			// an owner gets no slow-progress note and no gentry bonus.
			if(owner != null && GentryRelationsFactions[owner] < 50)
			{
				rapport_AssembleesVillageoises += I18n.DisplayText("rapportassembleesvillageoisesslowproress");
			}
		}
		
		if(owner != null && GentryRelationsFactions[owner] >= 50)
		{
			bonus += 5;
			// The 75 check is nested, so the extra 5 needs both at least 50 and more than 75. A
			// value of exactly 75 gives only +5.
			if(GentryRelationsFactions[owner] > 75)
			{
				bonus += 5;
			}
			rapport_AssembleesVillageoises += I18n.DisplayText("rapportassembleesvillageoisesgentry");
		}
		
		// The report ends with the final bonus as a percentage.
		rapport_AssembleesVillageoises = rapport_AssembleesVillageoises + "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + bonus.ToString() + "%</color>";
		AddRapport(rapport_AssembleesVillageoises);
		
		
		if(PhotonNetwork.IsConnected == true)
		{
			// Progression is sent unchanged, since this method does not apply the bonus. The
			// report is sent twice, once as the policy report and once as the major report.
			photonView.RPC("Setprogression_AssembleesVillageoises", RpcTarget.Others, progression_AssembleesVillageoises);
			photonView.RPC("Setrapport_AssembleesVillageoises", RpcTarget.Others, rapport_AssembleesVillageoises);
			photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_AssembleesVillageoises);
		}
		return bonus;
	} 
	
	/// <summary>
	/// Builds the road report and returns this turn's progress, which can be negative. Paved roads
	/// start at 3 and unpaved at 5. Plague and jungle or mountain terrain take 2 each, and foreign
	/// interest adds 15. For example, unpaved with plague and mountains gives 5-2-2 = 1, and with
	/// foreign aid 16.
	/// </summary>
	public int Resolve_Routes()
	{
		int bonus = 5;
		rapport_Routes = "<color=yellow>" + I18n.DisplayText("RoadBuilding") + "</color>\n";
		if(PavedRoads == true)
		{
			bonus = 3;
			rapport_Routes += I18n.DisplayText("rapportroutespavees");
		}
		else
		{
			rapport_Routes += I18n.DisplayText("rapportroutesnonpavees");
		}
		
		if(plague == true)
		{
			bonus -= 2;
			rapport_Routes += I18n.DisplayText("rapportroutesplague");
		}
		
		if(Jungle == true || Montagne == true)
		{
			bonus -= 2;
			rapport_Routes += I18n.DisplayText("rapportroutesterraindifficile");
		}
		
		if(CheckIfForeignInterest() == true)
		{
			bonus += 15;
			rapport_Routes += I18n.DisplayText("rapportroutesAidEtrangere");
		}
		
		// The floor at 0 applies only to the ordinary modifiers. The disaster penalties below come
		// after it and can make the result negative.
		if(bonus < 0)
		{
			bonus = 0;
		}
		
		// A flood costs 10 with paved roads and 35 without. For example, an unpaved district with
		// no other modifiers gives 5-35 = -30.
		if(flood == true)
		{
			if(PavedRoads == true)
			{
				bonus -= 10;
			}
			else
			{
				bonus -= 35;
			}
			
			// The report is reassigned here, so the header and modifier notes built above are
			// replaced by the flood text.
			rapport_Routes = I18n.DisplayText("rapportroutesflood");
		}
		
		// An earthquake is a separate penalty, so a flood and an earthquake together stack. For
		// example, paved roads give 3-10-10 = -17.
		if(hearthquake == true)
		{
			if(PavedRoads == true)
			{
				bonus -= 10;
			}
			else
			{
				bonus -= 35;
			}
			
			// This also reassigns the report, so when both disasters occur only the earthquake
			// text is kept before the total line.
			rapport_Routes = I18n.DisplayText("rapportroutesheartquake");
		}
		
		// Only adds a message when applying the bonus would take road progression below zero. The
		// progression itself is not changed here.
		if(progression_Routes + bonus < 0)
		{
			rapport_Routes += I18n.DisplayText("rapportroutesalllost");
		}
		
		rapport_Routes = rapport_Routes + "\n<color=yellow>" + I18n.DisplayText("rapportprogress") + bonus.ToString() + "%</color>";
		// The report is stored locally before it is broadcast, and the same text goes out as both
		// the road report and the major report.
		AddRapport(rapport_Routes);
		
		if(PhotonNetwork.IsConnected == true)
		{
			photonView.RPC("Setprogression_Routes", RpcTarget.Others, progression_Routes);
			photonView.RPC("Setrapport_Routes", RpcTarget.Others, rapport_Routes);
			photonView.RPC("SetMajorReport", RpcTarget.Others, rapport_Routes);
		}
		
		return bonus;
	} 
	
}
