/*
 * Restores the saved state of every province spot from a PlayerData object whose fields are
 * parallel arrays, one entry per spot in ListeProvinceSpots order. The method walks the list once,
 * with a running index. For each playable spot it copies plain values, turns saved name strings
 * back into objects through DicoPJs and DicoFactions, and rebuilds the per-group faction relation
 * dictionaries and the report list. Arrays that a save may lack are checked for null first, and
 * those spots keep their current values. Both lookup dictionaries must already be filled before
 * this runs. Any exception stops the whole load, and the catch block logs it and records an error
 * report.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using TinyJson;


public partial class SaveManager : MonoBehaviour
{
    //=================================        LOAD FUNCTION    ============================================

    private void LoadProvinceSpots(PlayerData data)
    {
        // A single try covers the whole loop, so one bad entry ends loading for every spot after
        // it. Spots already handled keep their new values, the failing spot may be only partly
        // updated, and the spots after it are left as they were.
        try
        {
            // Position in the saved arrays. It counts every spot in ListeProvinceSpots, not only
            // playable ones, so the arrays must hold an entry for each spot in the same order used
            // when saving.
            int index = 0;
            // The spot order here must match the order of the saved arrays exactly; reordering or
            // inserting spots in ListeProvinceSpots would shift every later spot onto another
            // spot's data.
            foreach (ProvinceSpots ps in ListeProvinceSpots)
            {
                // Non-playable spots are skipped but still use up an array slot. Example: with
                // spots A (playable), B (not) and C (playable), A reads entry 0, B reads nothing,
                // and C reads entry 2.
                if (ps.province.playable)
                {
                    // Plain values are copied straight from the entry at the current index; a
                    // missing array or a short one throws and ends the load in the catch block.
                    ps.nom = data.ProvinceSpots_nom[index];
                    // The literal text "null" stands for no collector. Any other string, including
                    // an empty one, is treated as a DicoPJs key, so a name absent from DicoPJs
                    // throws KeyNotFoundException.
                    if (data.ProvinceSpots_TaxeCollector[index] == "null")
                    {
                        ps.TaxeCollector = null;
                    }
                    else
                    {
                        // The collector is resolved by name, so DicoPJs must hold every name that
                        // was saved before this method is called.
                        ps.TaxeCollector = DicoPJs[data.ProvinceSpots_TaxeCollector[index]];
                    }
                    // Owner uses the same "null" text rule as the collector, but its names are
                    // looked up in DicoFactions instead.
                    if (data.ProvinceSpots_owner[index] == "null")
                    {
                        ps.owner = null;
                    }
                    else
                    {
                        // An owner name missing from DicoFactions throws here and stops the load
                        // for this spot and for all later spots.
                        ps.owner = DicoFactions[data.ProvinceSpots_owner[index]];
                    }
                    // From here on, each required field is read without a null check on its array,
                    // so a save without one of these arrays fails with a NullReferenceException.
                    ps.tradition = data.ProvinceSpots_tradition[index];
                    ps.vitalite = data.ProvinceSpots_vitalite[index];
                    // The check is on the whole array, not on this spot's entry. When a save has
                    // no TibetanMonks array, the spot keeps whatever value it held before loading.
                    if (data.ProvinceSpots_TibetanMonks != null)
                    {
                        ps.TibetanMonks = data.ProvinceSpots_TibetanMonks[index];
                    }

                    // Current revenues are restored as saved values; nothing in this method
                    // recomputes them from the base figures or the bonuses below.
                    ps.revenusAgriculture = data.ProvinceSpots_revenusAgriculture[index];
                    ps.revenusTaxesCommerce = data.ProvinceSpots_revenusTaxesCommerce[index];
                    ps.revenusOpium = data.ProvinceSpots_revenusOpium[index];
                    ps.revenusMines = data.ProvinceSpots_revenusMines[index];
                    ps.revenusIndustrie = data.ProvinceSpots_revenusIndustrie[index];

                    // Base revenues are restored next to the current ones, so both sets come back
                    // as stored and stay as consistent as they were when saved.
                    ps.Base_revenusAgriculture = data.ProvinceSpots_Base_revenusAgriculture[index];
                    ps.Base_revenusTaxesCommerce = data.ProvinceSpots_Base_revenusTaxesCommerce[index];
                    ps.Base_revenusOpium = data.ProvinceSpots_Base_revenusOpium[index];
                    ps.Base_revenusMines = data.ProvinceSpots_Base_revenusMines[index];
                    ps.Base_revenusIndustrie = data.ProvinceSpots_Base_revenusIndustrie[index];

                    // Totals are also taken directly from the save rather than summed from the
                    // revenue and upkeep fields here.
                    ps.TotalRevenues = data.ProvinceSpots_TotalRevenues[index];
                    ps.TotalUpkeep = data.ProvinceSpots_TotalUpkeep[index];


                    // Copied as saved, with no null check on its array, like the other required
                    // fields.
                    ps.LostTradeRevenuesDuToVirtuePolicies = data.ProvinceSpots_LostTradeRevenuesDuToVirtuePolicies[index];



                    // Bonus fields are read one-to-one from their arrays; each array needs an
                    // entry at this index.
                    ps.BonusTelegraph = data.ProvinceSpots_BonusTelegraph[index];
                    ps.BonusTradeRoads = data.ProvinceSpots_BonusTradeRoads[index];
                    ps.BonusChambreCommerceTrade = data.ProvinceSpots_BonusChambreCommerceTrade[index];
                    ps.BonusChambreCommerceMines = data.ProvinceSpots_BonusChambreCommerceMines[index];
                    ps.BonusChambreCommerceIndustrie = data.ProvinceSpots_BonusChambreCommerceIndustrie[index];
                    ps.BonusPoidsEtMesuresTrade = data.ProvinceSpots_BonusPoidsEtMesuresTrade[index];
                    ps.BonusBankTrade = data.ProvinceSpots_BonusBankTrade[index];
                    ps.BonusBankMines = data.ProvinceSpots_BonusBankMines[index];
                    ps.BonusBankIndustrie = data.ProvinceSpots_BonusBankIndustrie[index];
                    ps.BonusBankAgriculture = data.ProvinceSpots_BonusBankAgriculture[index];
                    ps.BonusExperimentationAgriculture = data.ProvinceSpots_BonusExperimentationAgriculture[index];
                    ps.BonusAgricultureWaterBureau = data.ProvinceSpots_BonusAgricultureWaterBureau[index];
                    ps.BonusAgricultureArbres = data.ProvinceSpots_BonusAgricultureArbres[index];

                    // Upkeep fields follow the same rule: every array must exist and reach this
                    // index.
                    ps.UpkeepRoads = data.ProvinceSpots_UpkeepRoads[index];
                    ps.UpkeepPavedRoads = data.ProvinceSpots_UpkeepPavedRoads[index];
                    ps.UpkeepPrimarySchooling = data.ProvinceSpots_UpkeepPrimarySchooling[index];
                    ps.UpkeepSecondarySchooling = data.ProvinceSpots_UpkeepSecondarySchooling[index];
                    ps.UpkeepGirlsVocationalSchools = data.ProvinceSpots_UpkeepGirlsVocationalSchools[index];
                    ps.UpkeepFormationPaysans = data.ProvinceSpots_UpkeepFormationPaysans[index];
                    ps.UpkeepWaterBureau = data.ProvinceSpots_UpkeepWaterBureau[index];
                    ps.UpkeepProvincialePolice = data.ProvinceSpots_UpkeepProvincialePolice[index];
                    ps.UpkeepWeaponRepareShop = data.ProvinceSpots_UpkeepWeaponRepareShop[index];
                    ps.UpkeepArsenal = data.ProvinceSpots_UpkeepArsenal[index];
                    ps.UpkeepArsenal2 = data.ProvinceSpots_UpkeepArsenal2[index];
                    ps.UpkeepArsenal3 = data.ProvinceSpots_UpkeepArsenal3[index];
                    ps.UpkeepMagistrates = data.ProvinceSpots_UpkeepMagistrates[index];
                    ps.UpkeepAntiSmugglingBrigade = data.ProvinceSpots_UpkeepAntiSmugglingBrigade[index];

                    // Second index into the value list that pairs with each key list. Keys and
                    // values are parallel lists per spot: key k goes with value k.
                    int index2 = 0;
                    // A new dictionary replaces the old one, so relations held before loading
                    // never mix with the saved ones.
                    ps.WorkersRelationsFactions = new Dictionary<FactionManager, int>();
                    // The loop runs over this spot's saved faction names; the value list at the
                    // same spot index must be at least as long, or the value read throws.
                    foreach (string str in data.ProvinceSpots_WorkersRelationsFactionsKey[index])
                    {
                        // Workers are the only group that tolerates an unknown faction name: it is
                        // logged and skipped instead of ending the load.
                        if (DicoFactions.ContainsKey(str))
                        {
                            // Add throws ArgumentException if the same faction name appears twice
                            // in the key list, which ends the load in the catch block.
                            ps.WorkersRelationsFactions.Add(DicoFactions[str], data.ProvinceSpots_WorkersRelationsFactionsValue[index][index2]);
                        }
                        else
                        {
                            // Logged in bold using Unity console rich-text tags; the unknown name
                            // is appended so the missing faction can be spotted in the log.
                            Debug.Log("<b>DEFAULT DE FACTION !!!!!!!" + str + "</b>");
                        }
                        // The increment sits outside the if, so a skipped name still uses up its
                        // value. Example: keys ["X", "Z", "Y"] with values [5, 7, 9] and Z unknown
                        // give X→5 and Y→9.
                        index2++;
                    }

                    // Each relation group gets a new dictionary, so an empty saved key list leaves
                    // the group empty rather than keeping old entries.
                    ps.PeasantsRelationsFactions = new Dictionary<FactionManager, int>();
                    index2 = 0;
                    foreach (string str in data.ProvinceSpots_PeasantsRelationsFactionsKey[index])
                    {
                        // Unlike the workers loop, there is no ContainsKey check here. An unknown
                        // faction name throws KeyNotFoundException, and a repeated one makes Add
                        // throw; either one ends the load.
                        ps.PeasantsRelationsFactions.Add(DicoFactions[str], data.ProvinceSpots_PeasantsRelationsFactionsValue[index][index2]);
                        index2++;
                    }

                    // Gentry relations are rebuilt the same way as peasants, with the same
                    // parallel key and value lists.
                    ps.GentryRelationsFactions = new Dictionary<FactionManager, int>();
                    index2 = 0;
                    foreach (string str in data.ProvinceSpots_GentryRelationsFactionsKey[index])
                    {
                        ps.GentryRelationsFactions.Add(DicoFactions[str], data.ProvinceSpots_GentryRelationsFactionsValue[index][index2]);
                        index2++;
                    }

                    // Merchants follow the same pattern: a fresh dictionary, direct DicoFactions
                    // lookup, and index2 reset to 0 before the loop.
                    ps.MerchantsRelationsFactions = new Dictionary<FactionManager, int>();
                    index2 = 0;
                    foreach (string str in data.ProvinceSpots_MerchantsRelationsFactionsKey[index])
                    {
                        ps.MerchantsRelationsFactions.Add(DicoFactions[str], data.ProvinceSpots_MerchantsRelationsFactionsValue[index][index2]);
                        index2++;
                    }

                    // Students are the last relation group and follow the same rules as the three
                    // groups above.
                    ps.StudentsRelationsFactions = new Dictionary<FactionManager, int>();
                    index2 = 0;
                    foreach (string str in data.ProvinceSpots_StudentsRelationsFactionsKey[index])
                    {
                        ps.StudentsRelationsFactions.Add(DicoFactions[str], data.ProvinceSpots_StudentsRelationsFactionsValue[index][index2]);
                        index2++;
                    }

                    // Bandit and militia counts and the campaign countdown are restored as stored,
                    // with no range checks.
                    ps.Bandits = data.ProvinceSpots_Bandits[index];
                    ps.BanditGuns = data.ProvinceSpots_BanditGuns[index];

                    ps.AntiBanditCampaignCountDown = data.ProvinceSpots_AntiBanditCampaignCountDown[index];
                    ps.Minutan = data.ProvinceSpots_Minutan[index];
                    ps.MinutanGuns = data.ProvinceSpots_MinutanGuns[index];

                    // Required flags and values; each array must exist and have an entry for every
                    // spot index.
                    ps.missionCatholique = data.ProvinceSpots_missionCatholique[index];
                    ps.missionProtestante = data.ProvinceSpots_missionProtestante[index];
                    ps.tribal = data.ProvinceSpots_tribal[index];
                    ps.university = data.ProvinceSpots_university[index];
                    ps.tornedDownBuddistTemples = data.ProvinceSpots_tornedDownBuddistTemples[index];
                    ps.selfgovernment = data.ProvinceSpots_selfgovernment[index];

                    ps.strikeCommitteeBranche = data.ProvinceSpots_strikeCommitteeBranche[index];
                    ps.peasantAssociation = data.ProvinceSpots_peasantAssociation[index];
                    ps.peasantclinic = data.ProvinceSpots_peasantclinic[index];
                    ps.peasantconciliation = data.ProvinceSpots_peasantconciliation[index];
                    ps.peasantruralschool = data.ProvinceSpots_peasantruralschool[index];
                    // Only PeasantSelfDefence is tested. When that array is present, the three
                    // arrays read after it are assumed present too, so a save has to carry all
                    // four together or none of them.
                    if (data.ProvinceSpots_PeasantSelfDefence != null)
                    {
                        ps.PeasantSelfDefence = data.ProvinceSpots_PeasantSelfDefence[index];
                        ps.PeasantSoviet = data.ProvinceSpots_PeasantSoviet[index];
                        ps.LandlordsPurged = data.ProvinceSpots_LandlordsPurged[index];
                        ps.Soviet = data.ProvinceSpots_Soviet[index];
                    }

                    // When the save has no Khanate array, the spot keeps its current Khanate
                    // value.
                    if (data.ProvinceSpots_Khanate != null)
                    {
                        ps.Khanate = data.ProvinceSpots_Khanate[index];
                    }


                    // Back to required arrays: every field down to foodreliefsent is read without
                    // any null check.
                    ps.CapitaleProvince = data.ProvinceSpots_CapitaleProvince[index];
                    ps.ModelDistrict = data.ProvinceSpots_ModelDistrict[index];
                    ps.OpiumPlague = data.ProvinceSpots_OpiumPlague[index];
                    ps.OpiumCulture = data.ProvinceSpots_OpiumCulture[index];
                    ps.PavedRoads = data.ProvinceSpots_PavedRoads[index];
                    ps.Roads = data.ProvinceSpots_Roads[index];
                    ps.Railways = data.ProvinceSpots_Railways[index];
                    ps.Jungle = data.ProvinceSpots_Jungle[index];
                    ps.Montagne = data.ProvinceSpots_Montagne[index];
                    ps.SmugglingHub = data.ProvinceSpots_SmugglingHub[index];
                    ps.SmugglingIndochina = data.ProvinceSpots_SmugglingIndochina[index];
                    ps.PortMajeur = data.ProvinceSpots_PortMajeur[index];
                    ps.ForeignRelief = data.ProvinceSpots_ForeignRelief[index];
                    ps.CommodityPricesCap = data.ProvinceSpots_CommodityPricesCap[index];
                    ps.FrenchConsulat = data.ProvinceSpots_FrenchConsulat[index];
                    ps.UKConsulat = data.ProvinceSpots_UKConsulat[index];
                    ps.JapanConsulat = data.ProvinceSpots_JapanConsulat[index];
                    ps.checkRevolte = data.ProvinceSpots_checkRevolte[index];
                    ps.flood = data.ProvinceSpots_flood[index];
                    ps.drough = data.ProvinceSpots_drough[index];
                    ps.plague = data.ProvinceSpots_plague[index];
                    ps.hearthquake = data.ProvinceSpots_hearthquake[index];
                    ps.foodreliefsent = data.ProvinceSpots_foodreliefsent[index];
                    // The CCPcell array gates the nine fields in this block. Its presence is taken
                    // to mean all nine arrays exist; if any one of the others is missing, the read
                    // throws.
                    if (data.ProvinceSpots_CCPcell != null)
                    {
                        ps.CCPcell = data.ProvinceSpots_CCPcell[index];
                        ps.CCPoathSecretSociety = data.ProvinceSpots_CCPoathSecretSociety[index];
                        ps.Strike = data.ProvinceSpots_Strike[index];
                        ps.CCPunion = data.ProvinceSpots_CCPunion[index];
                        ps.WorkersSchools = data.ProvinceSpots_WorkersSchools[index];
                        ps.StrikePickets = data.ProvinceSpots_StrikePickets[index];
                        ps.ConsumerCooperative = data.ProvinceSpots_ConsumerCooperative[index];
                        ps.RadicalSuppression = data.ProvinceSpots_RadicalSuppression[index];
                        ps.NorthernExpeditionPromoted = data.ProvinceSpots_NorthernExpeditionPromoted[index];
                    }

                    // InterestUK gates all five interest arrays in the same way; a save without it
                    // leaves all five interests unchanged on the spot.
                    if (data.ProvinceSpots_InterestUK != null)
                    {
                        ps.InterestUK = data.ProvinceSpots_InterestUK[index];
                        ps.InterestFrance = data.ProvinceSpots_InterestFrance[index];
                        ps.InterestJapan = data.ProvinceSpots_InterestJapan[index];
                        ps.InterestUSA = data.ProvinceSpots_InterestUSA[index];
                        ps.InterestURSS = data.ProvinceSpots_InterestURSS[index];
                    }


                    // Disaster risks and countdowns are required arrays and are copied as stored.
                    ps.floodRisk = data.ProvinceSpots_floodRisk[index];
                    ps.droughRisk = data.ProvinceSpots_droughRisk[index];
                    ps.plagueRisk = data.ProvinceSpots_plagueRisk[index];
                    ps.earthquakeRisk = data.ProvinceSpots_earthquakeRisk[index];
                    ps.plagueCountDown = data.ProvinceSpots_plagueCountDown[index];
                    ps.droughCountDown = data.ProvinceSpots_droughCountDown[index];


                    // Progress values from Routes through ArmoredTrain are required; the entries
                    // after them each have their own null check.
                    ps.progression_Routes = data.ProvinceSpots_progression_Routes[index];
                    ps.progression_Mines = data.ProvinceSpots_progression_Mines[index];
                    ps.progression_NouvellesTerres = data.ProvinceSpots_progression_NouvellesTerres[index];
                    ps.progression_CultureOpium = data.ProvinceSpots_progression_CultureOpium[index];
                    ps.progression_FormationPaysans = data.ProvinceSpots_progression_FormationPaysans[index];
                    ps.progression_EtudesHivers = data.ProvinceSpots_progression_EtudesHivers[index];
                    ps.progression_LutteConsommationOpium = data.ProvinceSpots_progression_LutteConsommationOpium[index];
                    ps.progression_CampagneVertu = data.ProvinceSpots_progression_CampagneVertu[index];
                    ps.progression_CampagneAncienneCoutumes = data.ProvinceSpots_progression_CampagneAncienneCoutumes[index];
                    ps.progression_ScolariserFemmes1 = data.ProvinceSpots_progression_ScolariserFemmes1[index];
                    ps.progression_ScolariserFemmes2 = data.ProvinceSpots_progression_ScolariserFemmes2[index];
                    ps.progression_SoinsModernes = data.ProvinceSpots_progression_SoinsModernes[index];
                    ps.progression_AssembleesVillageoises = data.ProvinceSpots_progression_AssembleesVillageoises[index];
                    ps.progression_MilicesProvinciales = data.ProvinceSpots_progression_MilicesProvinciales[index];
                    ps.progression_ReformeJustice = data.ProvinceSpots_progression_ReformeJustice[index];
                    ps.progression_ProhibitionSectes = data.ProvinceSpots_progression_ProhibitionSectes[index];
                    ps.progression_FormationMagistrats = data.ProvinceSpots_progression_FormationMagistrats[index];
                    ps.progression_CampagnesContreGentry = data.ProvinceSpots_progression_CampagnesContreGentry[index];
                    ps.progression_RedistributionTerres = data.ProvinceSpots_progression_RedistributionTerres[index];
                    ps.progression_ChambresCommercesDistrict = data.ProvinceSpots_progression_ChambresCommercesDistrict[index];
                    ps.progression_PoidsEtMesures = data.ProvinceSpots_progression_PoidsEtMesures[index];
                    ps.progression_SystemBancaireProvincial = data.ProvinceSpots_progression_SystemBancaireProvincial[index];
                    ps.progression_ReviveConfuceanLegacy = data.ProvinceSpots_progression_ReviveConfuceanLegacy[index];
                    ps.progression_PrimarySchooling = data.ProvinceSpots_progression_PrimarySchooling[index];
                    ps.progression_SecondarySchooling = data.ProvinceSpots_progression_SecondarySchooling[index];
                    ps.progression_AgriculturalExperimentations = data.ProvinceSpots_progression_AgriculturalExperimentations[index];
                    ps.progression_WaterBureau = data.ProvinceSpots_progression_WaterBureau[index];
                    ps.progression_PlanterArbres = data.ProvinceSpots_progression_PlanterArbres[index];
                    ps.progression_reformePolice = data.ProvinceSpots_progression_reformePolice[index];
                    ps.progression_IncreasePoliceForces = data.ProvinceSpots_progression_IncreasePoliceForces[index];
                    ps.progression_WeaponRepareShop = data.ProvinceSpots_progression_WeaponRepareShop[index];
                    ps.progression_DevelopperArsenal = data.ProvinceSpots_progression_DevelopperArsenal[index];
                    ps.progression_Arsenal2 = data.ProvinceSpots_progression_Arsenal2[index];
                    ps.progression_Arsenal3 = data.ProvinceSpots_progression_Arsenal3[index];
                    ps.progression_Telegraph = data.ProvinceSpots_progression_Telegraph[index];
                    ps.progression_AntiSmugglingBrigade = data.ProvinceSpots_progression_AntiSmugglingBrigade[index];
                    ps.progression_ArmoredTrain = data.ProvinceSpots_progression_ArmoredTrain[index];
                    // Each optional progression array is checked on its own. Any that is absent
                    // leaves the spot's matching progress unchanged while the others still load.
                    if (data.ProvinceSpots_progression_MerchantMilitia != null)
                    {
                        ps.progression_MerchantMilitia = data.ProvinceSpots_progression_MerchantMilitia[index];
                    }
                    if (data.ProvinceSpots_progression_HanColonists != null)
                    {
                        ps.progression_HanColonists = data.ProvinceSpots_progression_HanColonists[index];
                    }
                    if (data.ProvinceSpots_progression_SettlingManchuria != null)
                    {
                        ps.progression_SettlingManchuria = data.ProvinceSpots_progression_SettlingManchuria[index];
                    }
                    if (data.ProvinceSpots_progression_OpiumSuppressionOffice != null)
                    {
                        ps.progression_OpiumSuppressionOffice = data.ProvinceSpots_progression_OpiumSuppressionOffice[index];
                    }
                    if (data.ProvinceSpots_progression_AbolishBeg != null)
                    {
                        ps.progression_AbolishBeg = data.ProvinceSpots_progression_AbolishBeg[index];
                    }
                    if (data.ProvinceSpots_progression_RevenueInvestigationOffice != null)
                    {
                        ps.progression_RevenueInvestigationOffice = data.ProvinceSpots_progression_RevenueInvestigationOffice[index];
                    }






                    // Like TaxeCollector and owner, a promoter that was saved as "null" ends up
                    // empty: each field is cleared first and only then set from the save. The
                    // previous reference is not kept. Any other text must be a
                    // DicoPJs key, or the load stops.
                    ps.promoteur_Routes = null;
                    if (data.ProvinceSpots_promoteur_Routes[index] != "null")
                    {
                        ps.promoteur_Routes = DicoPJs[data.ProvinceSpots_promoteur_Routes[index]];
                    }
                    ps.promoteur_Mines = null;
                    if (data.ProvinceSpots_promoteur_Mines[index] != "null")
                    {
                        ps.promoteur_Mines = DicoPJs[data.ProvinceSpots_promoteur_Mines[index]];
                    }
                    ps.promoteur_NouvellesTerres = null;
                    if (data.ProvinceSpots_promoteur_NouvellesTerres[index] != "null")
                    {
                        ps.promoteur_NouvellesTerres = DicoPJs[data.ProvinceSpots_promoteur_NouvellesTerres[index]];
                    }
                    ps.promoteur_CultureOpium = null;
                    if (data.ProvinceSpots_promoteur_CultureOpium[index] != "null")
                    {
                        ps.promoteur_CultureOpium = DicoPJs[data.ProvinceSpots_promoteur_CultureOpium[index]];
                    }
                    ps.promoteur_FormationPaysans = null;
                    if (data.ProvinceSpots_promoteur_FormationPaysans[index] != "null")
                    {
                        ps.promoteur_FormationPaysans = DicoPJs[data.ProvinceSpots_promoteur_FormationPaysans[index]];
                    }
                    ps.promoteur_EtudesHivers = null;
                    if (data.ProvinceSpots_promoteur_EtudesHivers[index] != "null")
                    {
                        ps.promoteur_EtudesHivers = DicoPJs[data.ProvinceSpots_promoteur_EtudesHivers[index]];
                    }
                    ps.promoteur_LutteConsommationOpium = null;
                    if (data.ProvinceSpots_promoteur_LutteConsommationOpium[index] != "null")
                    {
                        ps.promoteur_LutteConsommationOpium = DicoPJs[data.ProvinceSpots_promoteur_LutteConsommationOpium[index]];
                    }
                    ps.promoteur_CampagneVertu = null;
                    if (data.ProvinceSpots_promoteur_CampagneVertu[index] != "null")
                    {
                        ps.promoteur_CampagneVertu = DicoPJs[data.ProvinceSpots_promoteur_CampagneVertu[index]];
                    }
                    ps.promoteur_CampagneAncienneCoutumes = null;
                    if (data.ProvinceSpots_promoteur_CampagneAncienneCoutumes[index] != "null")
                    {
                        ps.promoteur_CampagneAncienneCoutumes = DicoPJs[data.ProvinceSpots_promoteur_CampagneAncienneCoutumes[index]];
                    }
                    ps.promoteur_ScolariserFemmes1 = null;
                    if (data.ProvinceSpots_promoteur_ScolariserFemmes1[index] != "null")
                    {
                        ps.promoteur_ScolariserFemmes1 = DicoPJs[data.ProvinceSpots_promoteur_ScolariserFemmes1[index]];
                    }
                    ps.promoteur_ScolariserFemmes2 = null;
                    if (data.ProvinceSpots_promoteur_ScolariserFemmes2[index] != "null")
                    {
                        ps.promoteur_ScolariserFemmes2 = DicoPJs[data.ProvinceSpots_promoteur_ScolariserFemmes2[index]];
                    }
                    ps.promoteur_SoinsModernes = null;
                    if (data.ProvinceSpots_promoteur_SoinsModernes[index] != "null")
                    {
                        ps.promoteur_SoinsModernes = DicoPJs[data.ProvinceSpots_promoteur_SoinsModernes[index]];
                    }
                    ps.promoteur_AssembleesVillageoises = null;
                    if (data.ProvinceSpots_promoteur_AssembleesVillageoises[index] != "null")
                    {
                        ps.promoteur_AssembleesVillageoises = DicoPJs[data.ProvinceSpots_promoteur_AssembleesVillageoises[index]];
                    }
                    ps.promoteur_MilicesProvinciales = null;
                    if (data.ProvinceSpots_promoteur_MilicesProvinciales[index] != "null")
                    {
                        ps.promoteur_MilicesProvinciales = DicoPJs[data.ProvinceSpots_promoteur_MilicesProvinciales[index]];
                    }
                    ps.promoteur_ReformeJustice = null;
                    if (data.ProvinceSpots_promoteur_ReformeJustice[index] != "null")
                    {
                        ps.promoteur_ReformeJustice = DicoPJs[data.ProvinceSpots_promoteur_ReformeJustice[index]];
                    }
                    ps.promoteur_ProhibitionSectes = null;
                    if (data.ProvinceSpots_promoteur_ProhibitionSectes[index] != "null")
                    {
                        ps.promoteur_ProhibitionSectes = DicoPJs[data.ProvinceSpots_promoteur_ProhibitionSectes[index]];
                    }
                    ps.promoteur_FormationMagistrats = null;
                    if (data.ProvinceSpots_promoteur_FormationMagistrats[index] != "null")
                    {
                        ps.promoteur_FormationMagistrats = DicoPJs[data.ProvinceSpots_promoteur_FormationMagistrats[index]];
                    }
                    ps.promoteur_CampagnesContreGentry = null;
                    if (data.ProvinceSpots_promoteur_CampagnesContreGentry[index] != "null")
                    {
                        ps.promoteur_CampagnesContreGentry = DicoPJs[data.ProvinceSpots_promoteur_CampagnesContreGentry[index]];
                    }
                    ps.promoteur_RedistributionTerres = null;
                    if (data.ProvinceSpots_promoteur_RedistributionTerres[index] != "null")
                    {
                        ps.promoteur_RedistributionTerres = DicoPJs[data.ProvinceSpots_promoteur_RedistributionTerres[index]];
                    }
                    ps.promoteur_ChambresCommercesDistrict = null;
                    if (data.ProvinceSpots_promoteur_ChambresCommercesDistrict[index] != "null")
                    {
                        ps.promoteur_ChambresCommercesDistrict = DicoPJs[data.ProvinceSpots_promoteur_ChambresCommercesDistrict[index]];
                    }
                    ps.promoteur_PoidsEtMesures = null;
                    if (data.ProvinceSpots_promoteur_PoidsEtMesures[index] != "null")
                    {
                        ps.promoteur_PoidsEtMesures = DicoPJs[data.ProvinceSpots_promoteur_PoidsEtMesures[index]];
                    }
                    ps.promoteur_SystemBancaireProvincial = null;
                    if (data.ProvinceSpots_promoteur_SystemBancaireProvincial[index] != "null")
                    {
                        ps.promoteur_SystemBancaireProvincial = DicoPJs[data.ProvinceSpots_promoteur_SystemBancaireProvincial[index]];
                    }
                    ps.promoteur_ReviveConfuceanLegacy = null;
                    if (data.ProvinceSpots_promoteur_ReviveConfuceanLegacy[index] != "null")
                    {
                        ps.promoteur_ReviveConfuceanLegacy = DicoPJs[data.ProvinceSpots_promoteur_ReviveConfuceanLegacy[index]];
                    }
                    ps.promoteur_PrimarySchooling = null;
                    if (data.ProvinceSpots_promoteur_PrimarySchooling[index] != "null")
                    {
                        ps.promoteur_PrimarySchooling = DicoPJs[data.ProvinceSpots_promoteur_PrimarySchooling[index]];
                    }
                    ps.promoteur_SecondarySchooling = null;
                    if (data.ProvinceSpots_promoteur_SecondarySchooling[index] != "null")
                    {
                        ps.promoteur_SecondarySchooling = DicoPJs[data.ProvinceSpots_promoteur_SecondarySchooling[index]];
                    }
                    ps.promoteur_AgriculturalExperimentations = null;
                    if (data.ProvinceSpots_promoteur_AgriculturalExperimentations[index] != "null")
                    {
                        ps.promoteur_AgriculturalExperimentations = DicoPJs[data.ProvinceSpots_promoteur_AgriculturalExperimentations[index]];
                    }
                    ps.promoteur_WaterBureau = null;
                    if (data.ProvinceSpots_promoteur_WaterBureau[index] != "null")
                    {
                        ps.promoteur_WaterBureau = DicoPJs[data.ProvinceSpots_promoteur_WaterBureau[index]];
                    }
                    ps.promoteur_PlanterArbres = null;
                    if (data.ProvinceSpots_promoteur_PlanterArbres[index] != "null")
                    {
                        ps.promoteur_PlanterArbres = DicoPJs[data.ProvinceSpots_promoteur_PlanterArbres[index]];
                    }
                    ps.promoteur_reformePolice = null;
                    if (data.ProvinceSpots_promoteur_reformePolice[index] != "null")
                    {
                        ps.promoteur_reformePolice = DicoPJs[data.ProvinceSpots_promoteur_reformePolice[index]];
                    }
                    ps.promoteur_IncreasePoliceForces = null;
                    if (data.ProvinceSpots_promoteur_IncreasePoliceForces[index] != "null")
                    {
                        ps.promoteur_IncreasePoliceForces = DicoPJs[data.ProvinceSpots_promoteur_IncreasePoliceForces[index]];
                    }
                    ps.promoteur_WeaponRepareShop = null;
                    if (data.ProvinceSpots_promoteur_WeaponRepareShop[index] != "null")
                    {
                        ps.promoteur_WeaponRepareShop = DicoPJs[data.ProvinceSpots_promoteur_WeaponRepareShop[index]];
                    }
                    ps.promoteur_DevelopperArsenal = null;
                    if (data.ProvinceSpots_promoteur_DevelopperArsenal[index] != "null")
                    {
                        ps.promoteur_DevelopperArsenal = DicoPJs[data.ProvinceSpots_promoteur_DevelopperArsenal[index]];
                    }
                    ps.promoteur_Arsenal2 = null;
                    if (data.ProvinceSpots_promoteur_Arsenal2[index] != "null")
                    {
                        ps.promoteur_Arsenal2 = DicoPJs[data.ProvinceSpots_promoteur_Arsenal2[index]];
                    }
                    ps.promoteur_Arsenal3 = null;
                    if (data.ProvinceSpots_promoteur_Arsenal3[index] != "null")
                    {
                        ps.promoteur_Arsenal3 = DicoPJs[data.ProvinceSpots_promoteur_Arsenal3[index]];
                    }
                    ps.promoteur_Telegraph = null;
                    if (data.ProvinceSpots_promoteur_Telegraph[index] != "null")
                    {
                        ps.promoteur_Telegraph = DicoPJs[data.ProvinceSpots_promoteur_Telegraph[index]];
                    }
                    ps.promoteur_AntiSmugglingBrigade = null;
                    if (data.ProvinceSpots_promoteur_AntiSmugglingBrigade[index] != "null")
                    {
                        ps.promoteur_AntiSmugglingBrigade = DicoPJs[data.ProvinceSpots_promoteur_AntiSmugglingBrigade[index]];
                    }
                    ps.promoteur_ArmoredTrain = null;
                    if (data.ProvinceSpots_promoteur_ArmoredTrain[index] != "null")
                    {
                        ps.promoteur_ArmoredTrain = DicoPJs[data.ProvinceSpots_promoteur_ArmoredTrain[index]];
                    }
                    // Unlike the required promoters above, this field is cleared only when the
                    // save has the array. Without it, the spot keeps its current promoter instead
                    // of being emptied.
                    if (data.ProvinceSpots_promoteur_MerchantMilitia != null) ps.promoteur_MerchantMilitia = null;
                    // The null test comes first in the && so that a missing array is never
                    // indexed; the "null" text rule then works as for the required promoters.
                    if (data.ProvinceSpots_promoteur_MerchantMilitia != null && data.ProvinceSpots_promoteur_MerchantMilitia[index] != "null")
                    {
                        ps.promoteur_MerchantMilitia = DicoPJs[data.ProvinceSpots_promoteur_MerchantMilitia[index]];
                    }
                    // HanColonists uses the same two-step pattern: clear only if the array exists,
                    // then look up by name unless the text is "null".
                    if (data.ProvinceSpots_promoteur_HanColonists != null) ps.promoteur_HanColonists = null;
                    if (data.ProvinceSpots_promoteur_HanColonists != null && data.ProvinceSpots_promoteur_HanColonists[index] != "null")
                    {
                        ps.promoteur_HanColonists = DicoPJs[data.ProvinceSpots_promoteur_HanColonists[index]];
                    }
                    // SettlingManchuria follows the same optional pattern; a name missing from
                    // DicoPJs still throws.
                    if (data.ProvinceSpots_promoteur_SettlingManchuria != null) ps.promoteur_SettlingManchuria = null;
                    if (data.ProvinceSpots_promoteur_SettlingManchuria != null && data.ProvinceSpots_promoteur_SettlingManchuria[index] != "null")
                    {
                        ps.promoteur_SettlingManchuria = DicoPJs[data.ProvinceSpots_promoteur_SettlingManchuria[index]];
                    }
                    // OpiumSuppressionOffice is handled like the other optional promoters above.
                    if (data.ProvinceSpots_promoteur_OpiumSuppressionOffice != null) ps.promoteur_OpiumSuppressionOffice = null;
                    if (data.ProvinceSpots_promoteur_OpiumSuppressionOffice != null && data.ProvinceSpots_promoteur_OpiumSuppressionOffice[index] != "null")
                    {
                        ps.promoteur_OpiumSuppressionOffice = DicoPJs[data.ProvinceSpots_promoteur_OpiumSuppressionOffice[index]];
                    }
                    // AbolishBeg uses the same conditional clear followed by a guarded lookup.
                    if (data.ProvinceSpots_promoteur_AbolishBeg != null) ps.promoteur_AbolishBeg = null;
                    if (data.ProvinceSpots_promoteur_AbolishBeg != null && data.ProvinceSpots_promoteur_AbolishBeg[index] != "null")
                    {
                        ps.promoteur_AbolishBeg = DicoPJs[data.ProvinceSpots_promoteur_AbolishBeg[index]];
                    }
                    // RevenueInvestigationOffice is the last optional promoter and follows the
                    // same rules.
                    if (data.ProvinceSpots_promoteur_RevenueInvestigationOffice != null) ps.promoteur_RevenueInvestigationOffice = null;
                    if (data.ProvinceSpots_promoteur_RevenueInvestigationOffice != null && data.ProvinceSpots_promoteur_RevenueInvestigationOffice[index] != "null")
                    {
                        ps.promoteur_RevenueInvestigationOffice = DicoPJs[data.ProvinceSpots_promoteur_RevenueInvestigationOffice[index]];
                    }















                    // Report values from Routes through ArmoredTrain are required arrays, in the
                    // same order as the progression and promoter blocks.
                    ps.rapport_Routes = data.ProvinceSpots_rapport_Routes[index];
                    ps.rapport_Mines = data.ProvinceSpots_rapport_Mines[index];
                    ps.rapport_NouvellesTerres = data.ProvinceSpots_rapport_NouvellesTerres[index];
                    ps.rapport_CultureOpium = data.ProvinceSpots_rapport_CultureOpium[index];
                    ps.rapport_FormationPaysans = data.ProvinceSpots_rapport_FormationPaysans[index];
                    ps.rapport_EtudesHivers = data.ProvinceSpots_rapport_EtudesHivers[index];
                    ps.rapport_LutteConsommationOpium = data.ProvinceSpots_rapport_LutteConsommationOpium[index];
                    ps.rapport_CampagneVertu = data.ProvinceSpots_rapport_CampagneVertu[index];
                    ps.rapport_CampagneAncienneCoutumes = data.ProvinceSpots_rapport_CampagneAncienneCoutumes[index];
                    ps.rapport_ScolariserFemmes1 = data.ProvinceSpots_rapport_ScolariserFemmes1[index];
                    ps.rapport_ScolariserFemmes2 = data.ProvinceSpots_rapport_ScolariserFemmes2[index];
                    ps.rapport_SoinsModernes = data.ProvinceSpots_rapport_SoinsModernes[index];
                    ps.rapport_AssembleesVillageoises = data.ProvinceSpots_rapport_AssembleesVillageoises[index];
                    ps.rapport_MilicesProvinciales = data.ProvinceSpots_rapport_MilicesProvinciales[index];
                    ps.rapport_ReformeJustice = data.ProvinceSpots_rapport_ReformeJustice[index];
                    ps.rapport_ProhibitionSectes = data.ProvinceSpots_rapport_ProhibitionSectes[index];
                    ps.rapport_FormationMagistrats = data.ProvinceSpots_rapport_FormationMagistrats[index];
                    ps.rapport_CampagnesContreGentry = data.ProvinceSpots_rapport_CampagnesContreGentry[index];
                    ps.rapport_RedistributionTerres = data.ProvinceSpots_rapport_RedistributionTerres[index];
                    ps.rapport_ChambresCommercesDistrict = data.ProvinceSpots_rapport_ChambresCommercesDistrict[index];
                    ps.rapport_PoidsEtMesures = data.ProvinceSpots_rapport_PoidsEtMesures[index];
                    ps.rapport_SystemBancaireProvincial = data.ProvinceSpots_rapport_SystemBancaireProvincial[index];
                    ps.rapport_ReviveConfuceanLegacy = data.ProvinceSpots_rapport_ReviveConfuceanLegacy[index];
                    ps.rapport_PrimarySchooling = data.ProvinceSpots_rapport_PrimarySchooling[index];
                    ps.rapport_SecondarySchooling = data.ProvinceSpots_rapport_SecondarySchooling[index];
                    ps.rapport_AgriculturalExperimentations = data.ProvinceSpots_rapport_AgriculturalExperimentations[index];
                    ps.rapport_WaterBureau = data.ProvinceSpots_rapport_WaterBureau[index];
                    ps.rapport_PlanterArbres = data.ProvinceSpots_rapport_PlanterArbres[index];
                    ps.rapport_reformePolice = data.ProvinceSpots_rapport_reformePolice[index];
                    ps.rapport_IncreasePoliceForces = data.ProvinceSpots_rapport_IncreasePoliceForces[index];
                    ps.rapport_WeaponRepareShop = data.ProvinceSpots_rapport_WeaponRepareShop[index];
                    ps.rapport_DevelopperArsenal = data.ProvinceSpots_rapport_DevelopperArsenal[index];
                    ps.rapport_Arsenal2 = data.ProvinceSpots_rapport_Arsenal2[index];
                    ps.rapport_Arsenal3 = data.ProvinceSpots_rapport_Arsenal3[index];
                    ps.rapport_Telegraph = data.ProvinceSpots_rapport_Telegraph[index];
                    ps.rapport_AntiSmugglingBrigade = data.ProvinceSpots_rapport_AntiSmugglingBrigade[index];
                    ps.rapport_ArmoredTrain = data.ProvinceSpots_rapport_ArmoredTrain[index];
                    // Optional report arrays are each checked on their own; a missing one keeps
                    // the spot's current report for that item.
                    if (data.ProvinceSpots_rapport_MerchantMilitia != null)
                    {
                        ps.rapport_MerchantMilitia = data.ProvinceSpots_rapport_MerchantMilitia[index];
                    }
                    if (data.ProvinceSpots_rapport_HanColonists != null)
                    {
                        ps.rapport_HanColonists = data.ProvinceSpots_rapport_HanColonists[index];
                    }
                    if (data.ProvinceSpots_rapport_SettlingManchuria != null)
                    {
                        ps.rapport_SettlingManchuria = data.ProvinceSpots_rapport_SettlingManchuria[index];
                    }
                    if (data.ProvinceSpots_rapport_OpiumSuppressionOffice != null)
                    {
                        ps.rapport_OpiumSuppressionOffice = data.ProvinceSpots_rapport_OpiumSuppressionOffice[index];
                    }
                    if (data.ProvinceSpots_rapport_AbolishBeg != null)
                    {
                        ps.rapport_AbolishBeg = data.ProvinceSpots_rapport_AbolishBeg[index];
                    }
                    if (data.ProvinceSpots_rapport_RevenueInvestigationOffice != null)
                    {
                        ps.rapport_RevenueInvestigationOffice = data.ProvinceSpots_rapport_RevenueInvestigationOffice[index];
                    }
                    // A new list is built, so reports from before loading are dropped. The saved
                    // strings are added one by one in their saved order.
                    ps.ListeRapports = new List<string>();
                    // This spot's entry must be a list, even an empty one: a null entry makes the
                    // foreach throw NullReferenceException and ends the load.
                    foreach (string str in data.ProvinceSpots_ListeRapports[index])
                    {
                        ps.ListeRapports.Add(str);
                    }
                }
                // Placed outside the playable check, so skipped spots still advance the index and
                // later spots keep their alignment with the saved arrays.
                index++;
            }
            // Reached only when every spot finished without an exception, so this line confirms a
            // full load.
            Debug.Log("<color=yellow><b> Load Province spots</b></color> ==> OK");


        }
        catch (System.Exception e)
        {
            // The exception is caught and the method returns normally, so the caller gets no
            // exception. Only the logs and the error report show that loading stopped partway.
            Debug.Log("<color=red><b>Problem Load Province spots</b></color> ==> " + e);

            // LogError also writes the exception at error level, so it appears in the error log as
            // well as the plain message above.
            Debug.LogError(e);
            // Adds the exception text to BugManager's shared error report list before that list is
            // written to a file.
            BugManager.manager.errorReport.Add("Problem Load Districts! ==> " + e);
            // Called after the entry is added, so the written log file includes this failure.
            BugManager.manager.CreateErrorLogFile();
        }
    }
}
