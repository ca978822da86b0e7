/*
 * Advances every district policy that is under way by one step and applies its effect once when it
 * completes. ResolvePolicies handles each policy the same way. A counter strictly between 0 and
 * 100 gets the amount from its matching Resolve_ method, is clamped to 1..100, and is sent to the
 * other Photon clients when connected. When it reaches 100, it changes the district's state:
 * faction relations per social group, tradition, vitality, flags, or revenue bonuses worked out
 * from the base revenues at that moment. A counter at 0 or 100 fails the guard, so the step is
 * skipped on every later call.
 */
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Rendering;
using Random = System.Random;
using UnityEngine.UI;
using UnityEngine.ResourceManagement.AsyncOperations;
using TMPro;
using UnityEngine.SceneManagement;
using Photon.Pun;

public partial class ProvinceSpots : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Runs through the policies in a fixed order, top to bottom. Each block reads and writes only
    /// its own counter plus shared district state, so a completion applied earlier in the same call
    /// is already visible to blocks further down.
    /// </summary>
    public void ResolvePolicies()
    {
        // The open interval is what marks a policy as active: 0 means not started and 100 means
        // finished, and both are skipped.
        if (progression_Routes > 0 && progression_Routes < 100)
        {
            // Resolve_Routes supplies this turn's increment; its result is added, not assigned, so
            // progress accumulates across calls.
            progression_Routes = progression_Routes + Resolve_Routes();
            // The lower bound of 1 keeps a started policy active even if the increment is
            // negative, e.g. 5 + (-10) = -5 becomes 1, not 0. The upper bound caps overshoot, e.g.
            // 95 + 12 becomes 100.
            progression_Routes = Mathf.Clamp(progression_Routes, 1, 100);
            // Only the counter is sent here, and only when connected; offline play keeps the value
            // local.
            if (PhotonNetwork.IsConnected)
            {
                photonView.RPC("Setprogression_Routes", RpcTarget.Others, progression_Routes);
            }
            // Reached in just one call, because from then on the counter sits at 100 and fails the
            // outer guard.
            if (progression_Routes >= 100)
            {
                Roads = true;
                
                // Tradition is lowered only when it is above 75; at 75 or below, finishing the
                // roads leaves it unchanged.
                if (tradition > 75)
                {
                    ChangeTradition(-10);
                }
                // Assigned, not added, from the base commerce taxes at this moment, rounded up: a
                // base of 47 gives 9.4, stored as 10. A base of 0 gives 0.
                BonusTradeRoads = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.2f);
                // Called after the bonus field is stored, so it sees the new value.
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
                {
                    photonView.RPC("SetRoads", RpcTarget.Others, true);
                }
            }
        }
		if (progression_AssembleesVillageoises > 0 && progression_AssembleesVillageoises < 100)
		{
			progression_AssembleesVillageoises = progression_AssembleesVillageoises + Resolve_AssembleesVillageoises();
			progression_AssembleesVillageoises = Mathf.Clamp(progression_AssembleesVillageoises, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_AssembleesVillageoises", RpcTarget.Others, progression_AssembleesVillageoises);
			}
			if (progression_AssembleesVillageoises >= 100)
			{
				ChangeVitalite(5);
				// Credits the gentry relation of the promoter's faction, not the district owner's,
				// and then refreshes relations for that faction only.
				GentryRelationsFactions[promoteur_AssembleesVillageoises.faction]+=10;
				SetAllRelationsWithFaction(promoteur_AssembleesVillageoises.faction);
			}
		}
		if (progression_FormationPaysans > 0 && progression_FormationPaysans < 100)
		{
			progression_FormationPaysans = progression_FormationPaysans + Resolve_FormationPaysans();
			progression_FormationPaysans = Mathf.Clamp(progression_FormationPaysans, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_FormationPaysans", RpcTarget.Others, progression_FormationPaysans);
			}
			if (progression_FormationPaysans >= 100)
			{
				ChangeTradition(-5);
			}
		}
		if (progression_LutteConsommationOpium > 0 && progression_LutteConsommationOpium < 100)
		{
			progression_LutteConsommationOpium = progression_LutteConsommationOpium + Resolve_LutteconsommationOpium();
			progression_LutteConsommationOpium = Mathf.Clamp(progression_LutteConsommationOpium, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_LutteConsommationOpium", RpcTarget.Others, progression_LutteConsommationOpium);
			}
			if (progression_LutteConsommationOpium >= 100)
			{
				OpiumPlague = false;
				if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetOpiumPlague", RpcTarget.Others, OpiumPlague);
				}
			}
		}
		if (progression_CampagneVertu > 0 && progression_CampagneVertu < 100)
		{
			progression_CampagneVertu = progression_CampagneVertu + Resolve_CampagneVertu();
			progression_CampagneVertu = Mathf.Clamp(progression_CampagneVertu, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_CampagneVertu", RpcTarget.Others, progression_CampagneVertu);
			}
			if (progression_CampagneVertu >= 100)
			{
                // On completion the owner gains 20 with all five social groups, and vitality rises
                // by 5.
                WorkersRelationsFactions[owner]+=20;
                PeasantsRelationsFactions[owner]+=20;
                GentryRelationsFactions[owner]+=20;
                MerchantsRelationsFactions[owner]+=20;
                StudentsRelationsFactions[owner]+=20;
                ChangeVitalite(5);
                SetAllRelationsWithFaction(owner);
                // Accumulates with +=, unlike the road bonus: a base of 35 adds ceil(3.5) = 4 each
                // time a completion lands here.
                LostTradeRevenuesDuToVirtuePolicies += (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.1f);
                if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetLostTradeRevenuesDuToVirtuePolicies", RpcTarget.Others, LostTradeRevenuesDuToVirtuePolicies);
				}
			}
		}
		if (progression_CampagneAncienneCoutumes > 0 && progression_CampagneAncienneCoutumes < 100)
		{
			progression_CampagneAncienneCoutumes = progression_CampagneAncienneCoutumes + Resolve_CampagneAncienneCoutumes();
			progression_CampagneAncienneCoutumes = Mathf.Clamp(progression_CampagneAncienneCoutumes, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_CampagneAnciennesCoutumes", RpcTarget.Others, progression_CampagneAncienneCoutumes);
			}
			if (progression_CampagneAncienneCoutumes >= 100)
			{
                ChangeTradition(-15);
			}
		}
		if (progression_ScolariserFemmes1 > 0 && progression_ScolariserFemmes1 < 100)
		{
			progression_ScolariserFemmes1 = progression_ScolariserFemmes1 + Resolve_ScolariserFemmes1();
			progression_ScolariserFemmes1 = Mathf.Clamp(progression_ScolariserFemmes1, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_ScolariserFemmes1", RpcTarget.Others, progression_ScolariserFemmes1);
			}
			if (progression_ScolariserFemmes1 >= 100)
			{
				ChangeTradition(-5);
				ChangeVitalite(10);
			}
		}
		if (progression_ChambresCommercesDistrict > 0 && progression_ChambresCommercesDistrict < 100)
		{
			progression_ChambresCommercesDistrict = progression_ChambresCommercesDistrict + Resolve_ChambresCommercesDistrict();
			progression_ChambresCommercesDistrict = Mathf.Clamp(progression_ChambresCommercesDistrict, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_ChambresCommercesDistrict", RpcTarget.Others, progression_ChambresCommercesDistrict);
			}
			if (progression_ChambresCommercesDistrict >= 100)
            {
                // Gentry and merchants gain 10 with the owner. The three bonuses are each set to
                // 10% of their base revenue, rounded up, and then sent one RPC each.
                GentryRelationsFactions[owner]+=10;
                MerchantsRelationsFactions[owner]+=10;
                ChangeVitalite(10);
                SetAllRelationsWithFaction(owner);
                // Plain assignment, so a repeated completion would overwrite rather than stack
                // these three values.
                BonusChambreCommerceTrade = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.1f);
                BonusChambreCommerceMines = (int)Mathf.Ceil(Base_revenusMines * 0.1f);
                BonusChambreCommerceIndustrie = (int)Mathf.Ceil(Base_revenusIndustrie * 0.1f);
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
                {
                    photonView.RPC("SetBonusChambreCommerceTrade", RpcTarget.Others, BonusChambreCommerceTrade);
                    photonView.RPC("SetBonusChambreCommerceMines", RpcTarget.Others, BonusChambreCommerceMines);
                    photonView.RPC("SetBonusChambreCommerceIndustrie", RpcTarget.Others, BonusChambreCommerceIndustrie);
                }
			}
		}
		if (progression_PoidsEtMesures > 0 && progression_PoidsEtMesures < 100)
		{
			progression_PoidsEtMesures = progression_PoidsEtMesures + Resolve_PoidsEtMesures();
			progression_PoidsEtMesures = Mathf.Clamp(progression_PoidsEtMesures, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_PoidsEtMesures", RpcTarget.Others, progression_PoidsEtMesures);
			}
			if (progression_PoidsEtMesures >= 100)
			{
                MerchantsRelationsFactions[owner]+=10;
                SetAllRelationsWithFaction(owner);
                // 5% of base commerce, rounded up: a base of 20 gives exactly 1, and a base of 21
                // gives ceil(1.05) = 2.
                BonusPoidsEtMesuresTrade = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.05f);
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetBonusPoidsEtMesuresTrade", RpcTarget.Others, BonusPoidsEtMesuresTrade);
				}
			}
		}
		if (progression_SystemBancaireProvincial > 0 && progression_SystemBancaireProvincial < 100)
		{
			progression_SystemBancaireProvincial = progression_SystemBancaireProvincial + Resolve_SystemBancaireProvincial();
			progression_SystemBancaireProvincial = Mathf.Clamp(progression_SystemBancaireProvincial, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_SystemBancaireProvincial", RpcTarget.Others, progression_SystemBancaireProvincial);
			}
			if (progression_SystemBancaireProvincial >= 100)
			{
                // A split outcome: workers and peasants gain 15 with the owner while gentry and
                // merchants lose 20, before the four bank bonuses are added.
                WorkersRelationsFactions[owner]+=15;
                PeasantsRelationsFactions[owner]+=15;
                GentryRelationsFactions[owner]-=20;
                MerchantsRelationsFactions[owner]-=20;
                ChangeVitalite(10);
                SetAllRelationsWithFaction(owner);
                // The four bank bonuses use += and so add to any earlier value; each is 10% of its
                // own base, rounded up.
                BonusBankTrade += (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.1f);
                BonusBankMines += (int)Mathf.Ceil(Base_revenusMines * 0.1f);
                BonusBankIndustrie += (int)Mathf.Ceil(Base_revenusIndustrie * 0.1f);
                BonusBankAgriculture += (int)Mathf.Ceil(Base_revenusAgriculture * 0.1f);
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
                {
                    photonView.RPC("SetBonusBankTrade", RpcTarget.Others, BonusBankTrade);
                    photonView.RPC("SetBonusBankMines", RpcTarget.Others,BonusBankMines);
                    photonView.RPC("SetBonusBankIndustrie", RpcTarget.Others, BonusBankIndustrie);
                    photonView.RPC("SetBonusBankAgriculture", RpcTarget.Others, BonusBankAgriculture);
                }
            }
		}
		if (progression_ReviveConfuceanLegacy > 0 && progression_ReviveConfuceanLegacy < 100)
		{
			progression_ReviveConfuceanLegacy = progression_ReviveConfuceanLegacy + Resolve_ReviveConfuceanLegacy();
			progression_ReviveConfuceanLegacy = Mathf.Clamp(progression_ReviveConfuceanLegacy, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_ReviveConfuceanLegacy", RpcTarget.Others, progression_ReviveConfuceanLegacy);
			}
			if (progression_ReviveConfuceanLegacy >= 100)
            {
                // Raises gentry and student standing and tradition for the owner, then, as a
                // separate step, lowers three groups' relations with the faction held in
                // SetUpAssociations.setup.Communists.
                GentryRelationsFactions[owner]+=20;
                StudentsRelationsFactions[owner]+=10;
                ChangeTradition(15);
                SetAllRelationsWithFaction(owner);
                // Taken from the shared setup object at completion time; the same district then
                // gets a second relations refresh for this faction.
                FactionManager faction = SetUpAssociations.setup.Communists;
                GentryRelationsFactions[faction]-=20;
                MerchantsRelationsFactions[faction]-=20;
                StudentsRelationsFactions[faction]-=20;
                SetAllRelationsWithFaction(faction);
            }
		}
		if (progression_PrimarySchooling > 0 && progression_PrimarySchooling < 100)
		{
			progression_PrimarySchooling = progression_PrimarySchooling + Resolve_PrimarySchooling();
			progression_PrimarySchooling = Mathf.Clamp(progression_PrimarySchooling, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_PrimarySchooling", RpcTarget.Others, progression_PrimarySchooling);
			}
			if (progression_PrimarySchooling >= 100)
			{
				// Primary schooling only lowers tradition by 5; secondary schooling below adds a
				// student relation gain for the owner.
				ChangeTradition(-5);
			}
		}
		if (progression_SecondarySchooling > 0 && progression_SecondarySchooling < 100)
		{
			progression_SecondarySchooling = progression_SecondarySchooling + Resolve_SecondarySchooling();
			progression_SecondarySchooling = Mathf.Clamp(progression_SecondarySchooling, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_SecondarySchooling", RpcTarget.Others, progression_SecondarySchooling);
			}
			if (progression_SecondarySchooling >= 100)
			{
				ChangeTradition(-5);
                StudentsRelationsFactions[owner]+=30;
                SetAllRelationsWithFaction(owner);
            }
		}
		if (progression_AgriculturalExperimentations > 0 && progression_AgriculturalExperimentations < 100)
		{
			progression_AgriculturalExperimentations = progression_AgriculturalExperimentations + Resolve_AgriculturalExperimentations();
			progression_AgriculturalExperimentations = Mathf.Clamp(progression_AgriculturalExperimentations, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_AgriculturalExperimentations", RpcTarget.Others, progression_AgriculturalExperimentations);
			}
			if (progression_AgriculturalExperimentations >= 100)
			{
				ChangeTradition(-10);
                // Adds 5% of base agriculture, rounded up, to the bonus, then refreshes revenues
                // and syncs the bonus.
                BonusExperimentationAgriculture += (int)Mathf.Ceil(Base_revenusAgriculture * 0.05f);
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetBonusExperimentationAgriculture", RpcTarget.Others, BonusExperimentationAgriculture);
				}
			}
		}
		if (progression_WaterBureau > 0 && progression_WaterBureau < 100)
		{
			progression_WaterBureau = progression_WaterBureau + Resolve_WaterBureau();
			progression_WaterBureau = Mathf.Clamp(progression_WaterBureau, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_WaterBureau", RpcTarget.Others, progression_WaterBureau);
			}
			if (progression_WaterBureau >= 100)
			{
                BonusAgricultureWaterBureau += (int)Mathf.Ceil(Base_revenusAgriculture * 0.1f);
                // The risk value is reduced by a fixed amount with no lower bound here, and sent
                // to the others next to the bonus.
                droughRisk -= 200;
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetBonusAgricultureWaterBureau", RpcTarget.Others, BonusAgricultureWaterBureau);
					photonView.RPC("SetdroughRisk", RpcTarget.Others, droughRisk);
				}
			}
		}
		if (progression_PlanterArbres > 0 && progression_PlanterArbres < 100)
		{
			progression_PlanterArbres = progression_PlanterArbres + Resolve_PlanterArbres();
			progression_PlanterArbres = Mathf.Clamp(progression_PlanterArbres, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_PlanterArbres", RpcTarget.Others, progression_PlanterArbres);
			}
			if (progression_PlanterArbres >= 100)
			{
                // Same pattern as the water bureau, with a smaller agriculture bonus; the flood
                // risk drops by 1.
                BonusAgricultureArbres += (int)Mathf.Ceil(Base_revenusAgriculture * 0.05f);
                floodRisk -= 1;
                SetAllRevenuesBonus();
                if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetBonusAgricultureArbres", RpcTarget.Others, BonusAgricultureArbres);
					photonView.RPC("SetfloodRisk", RpcTarget.Others, floodRisk);
				}
			}
		}
		if (progression_MilicesProvinciales > 0 && progression_MilicesProvinciales < 100)
		{
			progression_MilicesProvinciales = progression_MilicesProvinciales + Resolve_MilicesProvinciales();
			progression_MilicesProvinciales = Mathf.Clamp(progression_MilicesProvinciales, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_MilicesProvinciales", RpcTarget.Others, progression_MilicesProvinciales);
			}
			if (progression_MilicesProvinciales >= 100)
			{
				// Completion only sets the flag and syncs it; nothing else in this method reads
				// it.
				Minutan = true;
				if (PhotonNetwork.IsConnected)
				{
					photonView.RPC("SetMinutan", RpcTarget.Others, Minutan);
				}
			}
        }
        if (progression_CultureOpium > 0 && progression_CultureOpium < 100)
        {
            progression_CultureOpium = progression_CultureOpium + Resolve_CultureOpium();
            progression_CultureOpium = Mathf.Clamp(progression_CultureOpium, 1, 100);
            if (PhotonNetwork.IsConnected)
            {
                photonView.RPC("Setprogression_CultureOpium", RpcTarget.Others, progression_CultureOpium);
            }
            if (progression_CultureOpium >= 100)
            {
                // Completion sets both opium flags, raises drought and plague risk by 1 each, and
                // adds 100 to base opium revenue. All five values are synced.
                OpiumCulture = true;
                OpiumPlague = true;
                droughRisk += 1;
				plagueRisk += 1;
				Base_revenusOpium += 100;
                if (PhotonNetwork.IsConnected)
                {
                    photonView.RPC("SetBase_revenusOpium", RpcTarget.Others, Base_revenusOpium);
					photonView.RPC("SetplagueRisk", RpcTarget.Others, plagueRisk);
                    photonView.RPC("SetdroughRisk", RpcTarget.Others, droughRisk);
                    photonView.RPC("SetOpiumCulture", RpcTarget.Others, OpiumCulture);
                    photonView.RPC("SetOpiumPlague", RpcTarget.Others, OpiumPlague);
                }
            }
        }
        // Unlike most blocks, the completion effects here run before the sync, so the RPCs carry
        // the final values.
        if (progression_reformePolice > 0 && progression_reformePolice < 100)
		{
		    progression_reformePolice += Resolve_ReformePolice();
			progression_reformePolice = Mathf.Clamp(progression_reformePolice, 1, 100);
			if (progression_reformePolice >= 100)
			{
				// The promoter gains 75 influence once, when the reform completes.
				promoteur_reformePolice.Influence += 75;
				// The effect spreads to every district of the province, not just this one, and
				// each district refreshes its own relations.
				foreach (ProvinceSpots district in province.ListeDistricts)
				{
					district.WorkersRelationsFactions[owner]+=20;
                    district.PeasantsRelationsFactions[owner]+=20;
                    district.GentryRelationsFactions[owner]+=20;
                    district.MerchantsRelationsFactions[owner]+=20;
                    district.StudentsRelationsFactions[owner]+=20;
                    district.SetAllRelationsWithFaction(owner);
				// Every listed faction other than the promoter's loses 10 with each group. If the
				// owner is listed and differs from the promoter's faction, its +20 becomes a net
				// +10, e.g. 40 becomes 50.
				foreach (FactionManager faction in ListManager.manager.GetListFactions())
					{

						if (faction != promoteur_reformePolice.faction)
						{
							district.WorkersRelationsFactions[faction]-=10;
                            district.PeasantsRelationsFactions[faction]-=10;
                            district.GentryRelationsFactions[faction]-=10;
                            district.MerchantsRelationsFactions[faction]-=10;
                            district.StudentsRelationsFactions[faction]-=10;
                            district.SetAllRelationsWithFaction(faction);
						}
					}
					
				}
			}
		    // Runs on every turn the reform is active, so the promoter's influence is sent even
		    // before completion.
		    if (PhotonNetwork.IsConnected)
		    {
		        // Goes through the promoter's own photonView, since influence lives on that object
		        // rather than on this district.
		        promoteur_reformePolice.photonView.RPC("SetInfluencePJ", RpcTarget.Others, promoteur_reformePolice.Influence);
		        photonView.RPC("Setprogression_reformePolice", RpcTarget.Others, progression_reformePolice);
		    }
		}
		if (progression_IncreasePoliceForces > 0 && progression_IncreasePoliceForces < 100)
		{
            progression_IncreasePoliceForces += Resolve_IncreasePoliceForces();
			progression_IncreasePoliceForces = Mathf.Clamp(progression_IncreasePoliceForces, 1, 100);
			// Same province-wide spread as the police reform but with a +10 gain. An owner that
			// differs from the promoter's faction nets 0, e.g. 40 becomes 50 and then 40 again.
			if (progression_IncreasePoliceForces >= 100)
			{
				foreach (ProvinceSpots district in province.ListeDistricts)
				{
                    district.WorkersRelationsFactions[owner]+=10;
                    district.PeasantsRelationsFactions[owner]+=10;
                    district.GentryRelationsFactions[owner]+=10;
                    district.MerchantsRelationsFactions[owner]+=10;
                    district.StudentsRelationsFactions[owner]+=10;
                    district.SetAllRelationsWithFaction(owner);
					foreach (FactionManager faction in ListManager.manager.GetListFactions())
					{

						// Compares against promoteur_IncreasePoliceForces.faction, so the promoter
						// field is read at completion.
						if (faction != promoteur_IncreasePoliceForces.faction)
						{
                            district.WorkersRelationsFactions[faction]-=10;
                            district.PeasantsRelationsFactions[faction]-=10;
                            district.GentryRelationsFactions[faction]-=10;
                            district.MerchantsRelationsFactions[faction]-=10;
                            district.StudentsRelationsFactions[faction]-=10;
                            district.SetAllRelationsWithFaction(faction);
						}
					}
					
				}
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.Others, progression_IncreasePoliceForces);
			}
		}
		// This block and the next three only advance and sync their counters; completing them
		// changes nothing here.
		if (progression_WeaponRepareShop > 0 && progression_WeaponRepareShop < 100)
		{
			progression_WeaponRepareShop = progression_WeaponRepareShop + Resolve_WeaponRepareShop();
			progression_WeaponRepareShop = Mathf.Clamp(progression_WeaponRepareShop, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_WeaponRepareShop", RpcTarget.Others, progression_WeaponRepareShop);
			}
		}
		if (progression_DevelopperArsenal > 0 && progression_DevelopperArsenal < 100)
		{
			progression_DevelopperArsenal = progression_DevelopperArsenal + Resolve_DevelopperArsenal();
			progression_DevelopperArsenal = Mathf.Clamp(progression_DevelopperArsenal, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_DevelopperArsenal", RpcTarget.Others, progression_DevelopperArsenal);
			}
		}
		if (progression_Arsenal2 > 0 && progression_Arsenal2 < 100)
		{
			progression_Arsenal2 = progression_Arsenal2 + Resolve_Arsenal2();
			progression_Arsenal2 = Mathf.Clamp(progression_Arsenal2, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_Arsenal2", RpcTarget.Others, progression_Arsenal2);
			}
		}
		if (progression_Arsenal3 > 0 && progression_Arsenal3 < 100)
		{
			progression_Arsenal3 = progression_Arsenal3 + Resolve_Arsenal3();
			progression_Arsenal3 = Mathf.Clamp(progression_Arsenal3, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_Arsenal3", RpcTarget.Others, progression_Arsenal3);
			}
		}
		if (progression_ReformeJustice > 0 && progression_ReformeJustice < 100)
		{
			progression_ReformeJustice = progression_ReformeJustice + Resolve_ReformeJustice();
			progression_ReformeJustice = Mathf.Clamp(progression_ReformeJustice, 1, 100);
			// Only peasants and workers gain standing with the owner; the counter is synced after
			// the effect.
			if (progression_ReformeJustice >= 100)
			{
				PeasantsRelationsFactions[owner]+=20;
                WorkersRelationsFactions[owner]+=20;
                SetAllRelationsWithFaction(owner);
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_ReformeJustice", RpcTarget.Others, progression_ReformeJustice);
			}
		}
		// Advances and syncs only, with no completion effect in this method.
		if (progression_FormationMagistrats > 0 && progression_FormationMagistrats < 100)
		{
			progression_FormationMagistrats = progression_FormationMagistrats + Resolve_FormationMagistrats();
			progression_FormationMagistrats = Mathf.Clamp(progression_FormationMagistrats, 1, 100);
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_FormationMagistrats", RpcTarget.Others, progression_FormationMagistrats);
			}
		}
		if (progression_Telegraph > 0 && progression_Telegraph < 100)
		{
			progression_Telegraph = progression_Telegraph + Resolve_Telegraph();
			progression_Telegraph = Mathf.Clamp(progression_Telegraph, 1, 100);
			// Requires a promoter. If it is null when the counter hits 100, the effect is skipped
			// and never retried, because the counter now stays at 100.
			if (progression_Telegraph >= 100 && promoteur_Telegraph != null)
			{
				WorkersRelationsFactions[owner]+=5;
                PeasantsRelationsFactions[owner]+=5;
                GentryRelationsFactions[owner]+=5;
                MerchantsRelationsFactions[owner]+=5;
                StudentsRelationsFactions[owner]+=5;
                SetAllRelationsWithFaction(owner);
                // Assigned from base commerce like the road bonus: a base of 30 gives ceil(1.5) =
                // 2.
                BonusTelegraph = (int)Mathf.Ceil(Base_revenusTaxesCommerce * 0.05f);
                SetAllRevenuesBonus();
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_Telegraph", RpcTarget.Others, progression_Telegraph);
			}
		}
		if (progression_AntiSmugglingBrigade > 0 && progression_AntiSmugglingBrigade < 100)
		{
			progression_AntiSmugglingBrigade = progression_AntiSmugglingBrigade + Resolve_AntiSmugglingBrigade();
			progression_AntiSmugglingBrigade = Mathf.Clamp(progression_AntiSmugglingBrigade, 1, 100);
			// Same null promoter rule: reaching 100 without a promoter ends the policy with no
			// relation gain.
			if (progression_AntiSmugglingBrigade >= 100 && promoteur_AntiSmugglingBrigade != null)
			{
				MerchantsRelationsFactions[owner]+=10;
                SetAllRelationsWithFaction(owner);
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_AntiSmugglingBrigade", RpcTarget.Others, progression_AntiSmugglingBrigade);
			}
		}
		if (progression_ArmoredTrain > 0 && progression_ArmoredTrain < 100)
		{
			progression_ArmoredTrain = progression_ArmoredTrain + Resolve_ArmoredTrain();
			progression_ArmoredTrain = Mathf.Clamp(progression_ArmoredTrain, 1, 100);
			if (progression_ArmoredTrain >= 100 && promoteur_ArmoredTrain != null)
			{
                // The armored train count is kept on the owner, so it is raised and synced only
                // when an owner exists; the merchant gain below goes to the promoter's faction
                // either way.
                if(owner != null)
                {
                owner.armoredTrain++;
                }
                MerchantsRelationsFactions[promoteur_ArmoredTrain.faction]+=10;
                SetAllRelationsWithFaction(promoteur_ArmoredTrain.faction);
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_ArmoredTrain", RpcTarget.Others, progression_ArmoredTrain);
                // Sends the owner's whole count, not an increment, so receivers simply overwrite
                // their value.
                if(owner != null)
                {
                owner.photonView.RPC("SetarmoredTrain", RpcTarget.Others, owner.armoredTrain);
                }
			}
		}
		if (progression_MerchantMilitia > 0 && progression_MerchantMilitia < 100)
		{
			progression_MerchantMilitia = progression_MerchantMilitia + Resolve_MerchantMilitia();
			progression_MerchantMilitia = Mathf.Clamp(progression_MerchantMilitia, 1, 100);
			if (progression_MerchantMilitia >= 100 && promoteur_MerchantMilitia != null)
			{
				// Only merchants gain standing, and only with the promoter's faction.
				MerchantsRelationsFactions[promoteur_MerchantMilitia.faction]+=10;
                SetAllRelationsWithFaction(promoteur_MerchantMilitia.faction);
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_MerchantMilitia", RpcTarget.Others, progression_MerchantMilitia);
			}
		}
		if (progression_HanColonists > 0 && progression_HanColonists < 100)
		{
			progression_HanColonists = progression_HanColonists + Resolve_HanColonists();
			progression_HanColonists = Mathf.Clamp(progression_HanColonists, 1, 100);
			if (progression_HanColonists >= 100 && promoteur_HanColonists != null)
			{
				// Merchants gain 10 while the four other groups lose 3 each, all with the
				// promoter's faction.
				MerchantsRelationsFactions[promoteur_HanColonists.faction]+=10;	
				GentryRelationsFactions[promoteur_HanColonists.faction]-=3;
				StudentsRelationsFactions[promoteur_HanColonists.faction]-=3;
				PeasantsRelationsFactions[promoteur_HanColonists.faction]-=3;
				WorkersRelationsFactions[promoteur_HanColonists.faction]-=3;
				SetAllRelationsWithFaction(promoteur_HanColonists.faction);
				// Base revenues and vitality change directly, not through the bonus fields.
				// Vitality is capped at 100 by hand: 99 + 2 gives 100.
				Base_revenusAgriculture+=5;
				Base_revenusTaxesCommerce+=1;
				vitalite+=2;
				if(vitalite>100)
				{
					vitalite=100;
				}
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_HanColonists", RpcTarget.Others, progression_HanColonists);
			}
		}
		if (progression_SettlingManchuria > 0 && progression_SettlingManchuria < 100)
		{
			progression_SettlingManchuria = progression_SettlingManchuria + Resolve_SettlingManchuria();
			progression_SettlingManchuria = Mathf.Clamp(progression_SettlingManchuria, 1, 100);
			if (progression_SettlingManchuria >= 100 && promoteur_SettlingManchuria != null)
			{
				// Three peasant factions taken from the shared setup each gain 15 here,
				// independent of who promoted the policy.
				PeasantsRelationsFactions[SetUpAssociations.setup.FactionRedSpears]+=15;	
				PeasantsRelationsFactions[SetUpAssociations.setup.FactionHeavenlyGate]+=15;
				PeasantsRelationsFactions[SetUpAssociations.setup.FactionBigSword]+=15;
				SetAllRelationsWithFaction(SetUpAssociations.setup.FactionRedSpears);
				SetAllRelationsWithFaction(SetUpAssociations.setup.FactionHeavenlyGate);
				SetAllRelationsWithFaction(SetUpAssociations.setup.FactionBigSword);
				// Lowers relations both ways between the promoter's faction and the faction in
				// setup.Japan, with each side floored at 0: 3 - 5 gives 0, not -2.
				promoteur_SettlingManchuria.faction.relationsFaction[SetUpAssociations.setup.Japan]-=5;
                SetUpAssociations.setup.Japan.relationsFaction[promoteur_SettlingManchuria.faction]-=5;
                if(promoteur_SettlingManchuria.faction.relationsFaction[SetUpAssociations.setup.Japan]<0)
                {
                    promoteur_SettlingManchuria.faction.relationsFaction[SetUpAssociations.setup.Japan] = 0;
                }
                if(SetUpAssociations.setup.Japan.relationsFaction[promoteur_SettlingManchuria.faction]<0)
                {
                    SetUpAssociations.setup.Japan.relationsFaction[promoteur_SettlingManchuria.faction] = 0;
                }
				
				
				Base_revenusAgriculture+=15;
				Base_revenusTaxesCommerce+=1;
				// Same hand-made cap as the colonists block: vitality 97 + 5 gives 100.
				vitalite+=5;
				if(vitalite>100)
				{
					vitalite=100;
				}
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_SettlingManchuria", RpcTarget.Others, progression_SettlingManchuria);
			}
		}
		if (progression_AbolishBeg > 0 && progression_AbolishBeg < 100)
		{
			progression_AbolishBeg = progression_AbolishBeg + Resolve_AbolishBeg();
			progression_AbolishBeg = Mathf.Clamp(progression_AbolishBeg, 1, 100);
			// The else branch covers every call where the counter is still below 100, and also a
			// counter at 100 with no promoter. In both cases the revolt flag is set.
			if (progression_AbolishBeg >= 100 && promoteur_AbolishBeg != null)
			{
				// Completion clears the flag, gives +3 with all five groups to the promoter's
				// faction, and logs a localized report.
				Khanate = false;
				MerchantsRelationsFactions[promoteur_AbolishBeg.faction]+=3;	
				GentryRelationsFactions[promoteur_AbolishBeg.faction]+=3;
				StudentsRelationsFactions[promoteur_AbolishBeg.faction]+=3;
				PeasantsRelationsFactions[promoteur_AbolishBeg.faction]+=3;
				WorkersRelationsFactions[promoteur_AbolishBeg.faction]+=3;
				AddRapport(I18n.DisplayText("AbolishBegRapport", true));
			}
			else
			{
				
				// Set on each turn the abolition is still in progress, not once.
				checkRevolte = true;
				
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_AbolishBeg", RpcTarget.Others, progression_AbolishBeg);
			}
		}
		if (progression_RevenueInvestigationOffice > 0 && progression_RevenueInvestigationOffice < 100)
		{
			progression_RevenueInvestigationOffice = progression_RevenueInvestigationOffice + Resolve_RevenueInvestigationOffice();
			progression_RevenueInvestigationOffice = Mathf.Clamp(progression_RevenueInvestigationOffice, 1, 100);
			if (progression_RevenueInvestigationOffice >= 100 && promoteur_RevenueInvestigationOffice != null)
			{
				// Tradition and the monk count each drop by 3 but never below 0: 2 - 3 gives 0.
				tradition -=3;
				if(tradition<0)
				{
					tradition=0;
				}
				TibetanMonks-=3;
				if(TibetanMonks<0)
				{
					TibetanMonks=0;
				}
				// Raises the base itself by 10%, rounded up: 50 becomes 55 and 51 becomes
				// ceil(56.1) = 57. Bonuses already stored from the old base are not recomputed
				// here.
				Base_revenusAgriculture = (int)Mathf.Ceil(Base_revenusAgriculture*1.1f);
				Base_revenusTaxesCommerce = (int)Mathf.Ceil(Base_revenusTaxesCommerce*1.1f);
				AddRapport(I18n.DisplayText("RevenueInvestigationOfficeRapport", true));
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_RevenueInvestigationOffice", RpcTarget.Others, progression_RevenueInvestigationOffice);
			}
		}
		if (progression_OpiumSuppressionOffice > 0 && progression_OpiumSuppressionOffice < 100)
		{
			progression_OpiumSuppressionOffice = progression_OpiumSuppressionOffice + Resolve_OpiumSuppressionOffice();
			progression_OpiumSuppressionOffice = Mathf.Clamp(progression_OpiumSuppressionOffice, 1, 100);
			if (progression_OpiumSuppressionOffice >= 100 && promoteur_OpiumSuppressionOffice != null)
			{
				// Completion adds 5 to base opium revenue and logs a localized report.
				Base_revenusOpium+=5;
				AddRapport(I18n.DisplayText("OpiumSuppressionOfficeRapport", true));
			}
			if (PhotonNetwork.IsConnected)
			{
				photonView.RPC("Setprogression_OpiumSuppressionOffice", RpcTarget.Others, progression_OpiumSuppressionOffice);
				// Base opium revenue is sent on every turn this policy is active, not only when it
				// completes.
				photonView.RPC("SetBase_revenusOpium", RpcTarget.Others, Base_revenusOpium);
			}
		}
	}
}
