/*
 * Copies the province list held by SaveManager into the parallel arrays of a PlayerData object, so
 * that province state can be written out with the rest of a save. SaveProvinceSpots first replaces
 * every ProvinceSpots_ array on the data with a new array sized to the province count. It then
 * walks the list once and writes each province's values into slot num of every array, so one index
 * ties together all fields of one province. References to other objects are reduced to their nom
 * text, with the literal "null" when a reference is absent, and faction relation collections are
 * split into matching key and value lists. Any exception stops the copy and is logged to the Unity
 * console and to BugManager's error report, but it is not passed on to the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SaveManager : MonoBehaviour
{
		/// <summary>
		/// Takes the PlayerData to fill and returns nothing; its only result is the arrays it
		/// assigns on data. It reads ListeProvinceSpots from this object and never writes to the
		/// provinces themselves. Each call replaces whatever ProvinceSpots_ arrays data held
		/// before, so calling it twice keeps only the second snapshot. The catch block swallows
		/// every error, so the return gives the caller no sign of whether the arrays are complete;
		/// only the console, the error report and the log file show a failure.
		/// </summary>
		private void SaveProvinceSpots(PlayerData data)
		{
			// Everything sits inside this try, including the read of ListeProvinceSpots.Count. A
			// null list, a null nested collection or a null faction key therefore ends in the
			// catch below instead of leaving this method. After such a failure, data keeps what
			// was already assigned. Arrays allocated before the error stay in place and provinces
			// already visited are filled. Later slots hold the array defaults: null for strings
			// and lists, 0 for ints and false for bools.
			try
			{
				// Write index shared by every array. It advances once per province, at the end of
				// the loop body, so the k-th province in enumeration order lands in slot k of all
				// arrays. Example: for provinces A, B and C in that order, A fills slot 0, B slot
				// 1 and C slot 2 of ProvinceSpots_nom, ProvinceSpots_tradition and every other
				// array.
				int num = 0;
				// The count is read once, before the loop, and every array below is allocated with
				// exactly this length. The foreach writes one slot per item, so the arrays stay
				// aligned with the provinces only if the list yields exactly count items. With an
				// empty list every array is allocated with length zero, the loop body never runs,
				// and the success message is still logged.
				int count = this.ListeProvinceSpots.Count;
				// From here to the ListeRapports allocation, every array on data is replaced
				// before any value is copied, so no slot from an earlier save survives into this
				// one. The order of the allocations does not affect the copy. Each one must come
				// before the loop, though, because the loop writes straight into these arrays and
				// would throw on an array still null.
				data.ProvinceSpots_nom = new string[count];
				// The tax collector is saved as text rather than as a reference: the loop writes
				// the collector's nom, or the string "null" when there is none.
				data.ProvinceSpots_TaxeCollector = new string[count];
				// The owner uses the same encoding as the tax collector: a name, or the text
				// "null".
				data.ProvinceSpots_owner = new string[count];
				// Plain integer fields of each province start here. Their values are copied
				// unchanged, with no scaling, clamping or checking, so the save holds whatever
				// range the live province holds.
				data.ProvinceSpots_tradition = new int[count];
				data.ProvinceSpots_vitalite = new int[count];
				data.ProvinceSpots_TibetanMonks = new int[count];
				data.ProvinceSpots_revenusAgriculture = new int[count];
				data.ProvinceSpots_revenusTaxesCommerce = new int[count];
				data.ProvinceSpots_revenusOpium = new int[count];
				data.ProvinceSpots_revenusMines = new int[count];
				data.ProvinceSpots_revenusIndustrie = new int[count];
				// The Base_ revenue arrays are kept separate from the current revenue arrays
				// above. Both figures of each revenue kind are therefore stored side by side, and
				// neither is derived from the other at save time.
				data.ProvinceSpots_Base_revenusAgriculture = new int[count];
				data.ProvinceSpots_Base_revenusTaxesCommerce = new int[count];
				data.ProvinceSpots_Base_revenusOpium = new int[count];
				data.ProvinceSpots_Base_revenusMines = new int[count];
				data.ProvinceSpots_Base_revenusIndustrie = new int[count];
				// Totals are stored as they stand on the province and are not recomputed here from
				// the revenue, bonus and upkeep arrays. A saved total therefore matches the
				// province's own total field, whether or not it equals the sum of the parts saved
				// next to it.
				data.ProvinceSpots_TotalRevenues = new int[count];
				data.ProvinceSpots_TotalUpkeep = new int[count];
				// Another int taken directly from the matching province field, with no adjustment.
				data.ProvinceSpots_LostTradeRevenuesDuToVirtuePolicies = new int[count];
				// Bonus figures follow, one int array per named bonus, and each is a direct copy
				// of the province field with the same suffix.
				data.ProvinceSpots_BonusTelegraph = new int[count];
				data.ProvinceSpots_BonusTradeRoads = new int[count];
				data.ProvinceSpots_BonusChambreCommerceTrade = new int[count];
				data.ProvinceSpots_BonusChambreCommerceMines = new int[count];
				data.ProvinceSpots_BonusChambreCommerceIndustrie = new int[count];
				data.ProvinceSpots_BonusPoidsEtMesuresTrade = new int[count];
				data.ProvinceSpots_BonusBankTrade = new int[count];
				data.ProvinceSpots_BonusBankMines = new int[count];
				data.ProvinceSpots_BonusBankIndustrie = new int[count];
				data.ProvinceSpots_BonusBankAgriculture = new int[count];
				data.ProvinceSpots_BonusExperimentationAgriculture = new int[count];
				data.ProvinceSpots_BonusAgricultureWaterBureau = new int[count];
				data.ProvinceSpots_BonusAgricultureArbres = new int[count];
				// Upkeep figures follow, again one int array per named upkeep, filled by a direct
				// copy in the loop.
				data.ProvinceSpots_UpkeepRoads = new int[count];
				data.ProvinceSpots_UpkeepPavedRoads = new int[count];
				data.ProvinceSpots_UpkeepPrimarySchooling = new int[count];
				data.ProvinceSpots_UpkeepSecondarySchooling = new int[count];
				data.ProvinceSpots_UpkeepGirlsVocationalSchools = new int[count];
				data.ProvinceSpots_UpkeepFormationPaysans = new int[count];
				data.ProvinceSpots_UpkeepWaterBureau = new int[count];
				data.ProvinceSpots_UpkeepProvincialePolice = new int[count];
				data.ProvinceSpots_UpkeepWeaponRepareShop = new int[count];
				data.ProvinceSpots_UpkeepArsenal = new int[count];
				data.ProvinceSpots_UpkeepArsenal2 = new int[count];
				data.ProvinceSpots_UpkeepArsenal3 = new int[count];
				data.ProvinceSpots_UpkeepMagistrates = new int[count];
				data.ProvinceSpots_UpkeepAntiSmugglingBrigade = new int[count];
				// Each of the five relation groups (workers, peasants, gentry, merchants,
				// students) gets two arrays of lists: one for faction names and one for the
				// matching integers. The outer arrays are sized here by province count. Their
				// inner lists are created per province inside the loop, so a slot stays null until
				// the loop reaches it.
				data.ProvinceSpots_WorkersRelationsFactionsKey = new List<string>[count];
				// The value side of the pair. Its list at slot k must line up entry for entry with
				// the key list at slot k.
				data.ProvinceSpots_WorkersRelationsFactionsValue = new List<int>[count];
				data.ProvinceSpots_PeasantsRelationsFactionsKey = new List<string>[count];
				data.ProvinceSpots_PeasantsRelationsFactionsValue = new List<int>[count];
				data.ProvinceSpots_GentryRelationsFactionsKey = new List<string>[count];
				data.ProvinceSpots_GentryRelationsFactionsValue = new List<int>[count];
				data.ProvinceSpots_MerchantsRelationsFactionsKey = new List<string>[count];
				data.ProvinceSpots_MerchantsRelationsFactionsValue = new List<int>[count];
				data.ProvinceSpots_StudentsRelationsFactionsKey = new List<string>[count];
				data.ProvinceSpots_StudentsRelationsFactionsValue = new List<int>[count];
				// Bandit and militia figures mix int and bool arrays. Each array's element type
				// must match the province field it receives, because the loop assigns without
				// conversion.
				data.ProvinceSpots_Bandits = new int[count];
				data.ProvinceSpots_BanditGuns = new int[count];
				data.ProvinceSpots_AntiBanditCampaignCountDown = new int[count];
				// From here through the InterestURSS array, each province flag is stored in its
				// own bool array and copied directly in the loop.
				data.ProvinceSpots_Minutan = new bool[count];
				data.ProvinceSpots_MinutanGuns = new int[count];
				data.ProvinceSpots_missionCatholique = new bool[count];
				data.ProvinceSpots_missionProtestante = new bool[count];
				data.ProvinceSpots_tribal = new bool[count];
				data.ProvinceSpots_university = new bool[count];
				data.ProvinceSpots_tornedDownBuddistTemples = new bool[count];
				data.ProvinceSpots_selfgovernment = new bool[count];
				data.ProvinceSpots_strikeCommitteeBranche = new bool[count];
				data.ProvinceSpots_peasantAssociation = new bool[count];
				data.ProvinceSpots_peasantclinic = new bool[count];
				data.ProvinceSpots_peasantconciliation = new bool[count];
				data.ProvinceSpots_peasantruralschool = new bool[count];
				data.ProvinceSpots_PeasantSelfDefence = new bool[count];
				data.ProvinceSpots_PeasantSoviet = new bool[count];
				data.ProvinceSpots_LandlordsPurged = new bool[count];
				data.ProvinceSpots_Soviet = new bool[count];
				data.ProvinceSpots_Khanate = new bool[count];
				data.ProvinceSpots_CapitaleProvince = new bool[count];
				data.ProvinceSpots_ModelDistrict = new bool[count];
				data.ProvinceSpots_OpiumPlague = new bool[count];
				data.ProvinceSpots_OpiumCulture = new bool[count];
				data.ProvinceSpots_PavedRoads = new bool[count];
				data.ProvinceSpots_Roads = new bool[count];
				data.ProvinceSpots_Railways = new bool[count];
				data.ProvinceSpots_Jungle = new bool[count];
				data.ProvinceSpots_Montagne = new bool[count];
				data.ProvinceSpots_SmugglingHub = new bool[count];
				data.ProvinceSpots_SmugglingIndochina = new bool[count];
				data.ProvinceSpots_PortMajeur = new bool[count];
				data.ProvinceSpots_ForeignRelief = new bool[count];
				data.ProvinceSpots_CommodityPricesCap = new bool[count];
				data.ProvinceSpots_FrenchConsulat = new bool[count];
				data.ProvinceSpots_UKConsulat = new bool[count];
				data.ProvinceSpots_JapanConsulat = new bool[count];
				data.ProvinceSpots_checkRevolte = new bool[count];
				data.ProvinceSpots_flood = new bool[count];
				data.ProvinceSpots_drough = new bool[count];
				data.ProvinceSpots_plague = new bool[count];
				data.ProvinceSpots_hearthquake = new bool[count];
				data.ProvinceSpots_foodreliefsent = new bool[count];
				data.ProvinceSpots_CCPcell = new bool[count];
				data.ProvinceSpots_CCPoathSecretSociety = new bool[count];
				data.ProvinceSpots_Strike = new bool[count];
				data.ProvinceSpots_CCPunion = new bool[count];
				data.ProvinceSpots_WorkersSchools = new bool[count];
				data.ProvinceSpots_StrikePickets = new bool[count];
				data.ProvinceSpots_ConsumerCooperative = new bool[count];
				data.ProvinceSpots_RadicalSuppression = new bool[count];
				data.ProvinceSpots_NorthernExpeditionPromoted = new bool[count];
				data.ProvinceSpots_InterestUK = new bool[count];
				data.ProvinceSpots_InterestFrance = new bool[count];
				data.ProvinceSpots_InterestJapan = new bool[count];
				data.ProvinceSpots_InterestUSA = new bool[count];
				data.ProvinceSpots_InterestURSS = new bool[count];
				// Risk values are ints and are saved as they stand.
				data.ProvinceSpots_floodRisk = new int[count];
				data.ProvinceSpots_droughRisk = new int[count];
				data.ProvinceSpots_plagueRisk = new int[count];
				data.ProvinceSpots_earthquakeRisk = new int[count];
				// Countdowns are saved at their current value; this method neither advances nor
				// resets them.
				data.ProvinceSpots_plagueCountDown = new int[count];
				data.ProvinceSpots_droughCountDown = new int[count];
				// The progression, promoteur and rapport groups below list the same 43 project
				// names in the same order: one int progress array, one promoteur name array and
				// one rapport text array per project. A new project needs an entry in each of the
				// three allocation groups and in each of the three matching copy blocks inside the
				// loop. Otherwise its field is never saved, or the loop writes into an array still
				// null and throws.
				data.ProvinceSpots_progression_Routes = new int[count];
				data.ProvinceSpots_progression_Mines = new int[count];
				data.ProvinceSpots_progression_NouvellesTerres = new int[count];
				data.ProvinceSpots_progression_CultureOpium = new int[count];
				data.ProvinceSpots_progression_FormationPaysans = new int[count];
				data.ProvinceSpots_progression_EtudesHivers = new int[count];
				data.ProvinceSpots_progression_LutteConsommationOpium = new int[count];
				data.ProvinceSpots_progression_CampagneVertu = new int[count];
				data.ProvinceSpots_progression_CampagneAncienneCoutumes = new int[count];
				data.ProvinceSpots_progression_ScolariserFemmes1 = new int[count];
				data.ProvinceSpots_progression_ScolariserFemmes2 = new int[count];
				data.ProvinceSpots_progression_SoinsModernes = new int[count];
				data.ProvinceSpots_progression_AssembleesVillageoises = new int[count];
				data.ProvinceSpots_progression_MilicesProvinciales = new int[count];
				data.ProvinceSpots_progression_ReformeJustice = new int[count];
				data.ProvinceSpots_progression_ProhibitionSectes = new int[count];
				data.ProvinceSpots_progression_FormationMagistrats = new int[count];
				data.ProvinceSpots_progression_CampagnesContreGentry = new int[count];
				data.ProvinceSpots_progression_RedistributionTerres = new int[count];
				data.ProvinceSpots_progression_ChambresCommercesDistrict = new int[count];
				data.ProvinceSpots_progression_PoidsEtMesures = new int[count];
				data.ProvinceSpots_progression_SystemBancaireProvincial = new int[count];
				data.ProvinceSpots_progression_ReviveConfuceanLegacy = new int[count];
				data.ProvinceSpots_progression_PrimarySchooling = new int[count];
				data.ProvinceSpots_progression_SecondarySchooling = new int[count];
				data.ProvinceSpots_progression_AgriculturalExperimentations = new int[count];
				data.ProvinceSpots_progression_WaterBureau = new int[count];
				data.ProvinceSpots_progression_PlanterArbres = new int[count];
				data.ProvinceSpots_progression_reformePolice = new int[count];
				data.ProvinceSpots_progression_IncreasePoliceForces = new int[count];
				data.ProvinceSpots_progression_WeaponRepareShop = new int[count];
				data.ProvinceSpots_progression_DevelopperArsenal = new int[count];
				data.ProvinceSpots_progression_Arsenal2 = new int[count];
				data.ProvinceSpots_progression_Arsenal3 = new int[count];
				data.ProvinceSpots_progression_Telegraph = new int[count];
				data.ProvinceSpots_progression_AntiSmugglingBrigade = new int[count];
				data.ProvinceSpots_progression_ArmoredTrain = new int[count];
				data.ProvinceSpots_progression_MerchantMilitia = new int[count];
				data.ProvinceSpots_progression_HanColonists = new int[count];
				data.ProvinceSpots_progression_SettlingManchuria = new int[count];
				data.ProvinceSpots_progression_OpiumSuppressionOffice = new int[count];
				data.ProvinceSpots_progression_AbolishBeg = new int[count];
				data.ProvinceSpots_progression_RevenueInvestigationOffice = new int[count];
				// Promoteur arrays hold names, not references. The loop stores the promoteur's
				// nom, or the text "null" when the project has no promoteur.
				data.ProvinceSpots_promoteur_Routes = new string[count];
				data.ProvinceSpots_promoteur_Mines = new string[count];
				data.ProvinceSpots_promoteur_NouvellesTerres = new string[count];
				data.ProvinceSpots_promoteur_CultureOpium = new string[count];
				data.ProvinceSpots_promoteur_FormationPaysans = new string[count];
				data.ProvinceSpots_promoteur_EtudesHivers = new string[count];
				data.ProvinceSpots_promoteur_LutteConsommationOpium = new string[count];
				data.ProvinceSpots_promoteur_CampagneVertu = new string[count];
				data.ProvinceSpots_promoteur_CampagneAncienneCoutumes = new string[count];
				data.ProvinceSpots_promoteur_ScolariserFemmes1 = new string[count];
				data.ProvinceSpots_promoteur_ScolariserFemmes2 = new string[count];
				data.ProvinceSpots_promoteur_SoinsModernes = new string[count];
				data.ProvinceSpots_promoteur_AssembleesVillageoises = new string[count];
				data.ProvinceSpots_promoteur_MilicesProvinciales = new string[count];
				data.ProvinceSpots_promoteur_ReformeJustice = new string[count];
				data.ProvinceSpots_promoteur_ProhibitionSectes = new string[count];
				data.ProvinceSpots_promoteur_FormationMagistrats = new string[count];
				data.ProvinceSpots_promoteur_CampagnesContreGentry = new string[count];
				data.ProvinceSpots_promoteur_RedistributionTerres = new string[count];
				data.ProvinceSpots_promoteur_ChambresCommercesDistrict = new string[count];
				data.ProvinceSpots_promoteur_PoidsEtMesures = new string[count];
				data.ProvinceSpots_promoteur_SystemBancaireProvincial = new string[count];
				data.ProvinceSpots_promoteur_ReviveConfuceanLegacy = new string[count];
				data.ProvinceSpots_promoteur_PrimarySchooling = new string[count];
				data.ProvinceSpots_promoteur_SecondarySchooling = new string[count];
				data.ProvinceSpots_promoteur_AgriculturalExperimentations = new string[count];
				data.ProvinceSpots_promoteur_WaterBureau = new string[count];
				data.ProvinceSpots_promoteur_PlanterArbres = new string[count];
				data.ProvinceSpots_promoteur_reformePolice = new string[count];
				data.ProvinceSpots_promoteur_IncreasePoliceForces = new string[count];
				data.ProvinceSpots_promoteur_WeaponRepareShop = new string[count];
				data.ProvinceSpots_promoteur_DevelopperArsenal = new string[count];
				data.ProvinceSpots_promoteur_Arsenal2 = new string[count];
				data.ProvinceSpots_promoteur_Arsenal3 = new string[count];
				data.ProvinceSpots_promoteur_Telegraph = new string[count];
				data.ProvinceSpots_promoteur_AntiSmugglingBrigade = new string[count];
				data.ProvinceSpots_promoteur_ArmoredTrain = new string[count];
				data.ProvinceSpots_promoteur_MerchantMilitia = new string[count];
				data.ProvinceSpots_promoteur_HanColonists = new string[count];
				data.ProvinceSpots_promoteur_SettlingManchuria = new string[count];
				data.ProvinceSpots_promoteur_OpiumSuppressionOffice = new string[count];
				data.ProvinceSpots_promoteur_AbolishBeg = new string[count];
				data.ProvinceSpots_promoteur_RevenueInvestigationOffice = new string[count];
				// Rapport arrays take the province's value directly, without the null test used
				// for promoteurs. A missing rapport is therefore stored as a real null entry, not
				// as the text "null".
				data.ProvinceSpots_rapport_Routes = new string[count];
				data.ProvinceSpots_rapport_Mines = new string[count];
				data.ProvinceSpots_rapport_NouvellesTerres = new string[count];
				data.ProvinceSpots_rapport_CultureOpium = new string[count];
				data.ProvinceSpots_rapport_FormationPaysans = new string[count];
				data.ProvinceSpots_rapport_EtudesHivers = new string[count];
				data.ProvinceSpots_rapport_LutteConsommationOpium = new string[count];
				data.ProvinceSpots_rapport_CampagneVertu = new string[count];
				data.ProvinceSpots_rapport_CampagneAncienneCoutumes = new string[count];
				data.ProvinceSpots_rapport_ScolariserFemmes1 = new string[count];
				data.ProvinceSpots_rapport_ScolariserFemmes2 = new string[count];
				data.ProvinceSpots_rapport_SoinsModernes = new string[count];
				data.ProvinceSpots_rapport_AssembleesVillageoises = new string[count];
				data.ProvinceSpots_rapport_MilicesProvinciales = new string[count];
				data.ProvinceSpots_rapport_ReformeJustice = new string[count];
				data.ProvinceSpots_rapport_ProhibitionSectes = new string[count];
				data.ProvinceSpots_rapport_FormationMagistrats = new string[count];
				data.ProvinceSpots_rapport_CampagnesContreGentry = new string[count];
				data.ProvinceSpots_rapport_RedistributionTerres = new string[count];
				data.ProvinceSpots_rapport_ChambresCommercesDistrict = new string[count];
				data.ProvinceSpots_rapport_PoidsEtMesures = new string[count];
				data.ProvinceSpots_rapport_SystemBancaireProvincial = new string[count];
				data.ProvinceSpots_rapport_ReviveConfuceanLegacy = new string[count];
				data.ProvinceSpots_rapport_PrimarySchooling = new string[count];
				data.ProvinceSpots_rapport_SecondarySchooling = new string[count];
				data.ProvinceSpots_rapport_AgriculturalExperimentations = new string[count];
				data.ProvinceSpots_rapport_WaterBureau = new string[count];
				data.ProvinceSpots_rapport_PlanterArbres = new string[count];
				data.ProvinceSpots_rapport_reformePolice = new string[count];
				data.ProvinceSpots_rapport_IncreasePoliceForces = new string[count];
				data.ProvinceSpots_rapport_WeaponRepareShop = new string[count];
				data.ProvinceSpots_rapport_DevelopperArsenal = new string[count];
				data.ProvinceSpots_rapport_Arsenal2 = new string[count];
				data.ProvinceSpots_rapport_Arsenal3 = new string[count];
				data.ProvinceSpots_rapport_Telegraph = new string[count];
				data.ProvinceSpots_rapport_AntiSmugglingBrigade = new string[count];
				data.ProvinceSpots_rapport_ArmoredTrain = new string[count];
				data.ProvinceSpots_rapport_MerchantMilitia = new string[count];
				data.ProvinceSpots_rapport_HanColonists = new string[count];
				data.ProvinceSpots_rapport_SettlingManchuria = new string[count];
				data.ProvinceSpots_rapport_OpiumSuppressionOffice = new string[count];
				data.ProvinceSpots_rapport_AbolishBeg = new string[count];
				data.ProvinceSpots_rapport_RevenueInvestigationOffice = new string[count];
				// ListeRapports is the only per-province collection that is not split into key and
				// value lists; each slot gets its own list of strings inside the loop.
				data.ProvinceSpots_ListeRapports = new List<string>[count];
				// The enumeration order of ListeProvinceSpots decides each province's slot.
				// Nothing else links a slot to its province except that position and the name
				// stored in ProvinceSpots_nom at the same index.
				foreach (ProvinceSpots provinceSpots in this.ListeProvinceSpots)
				{
					// The name is copied as is, with no null test, unlike the tax collector and
					// owner just below.
					data.ProvinceSpots_nom[num] = provinceSpots.nom;
					// A missing tax collector becomes the text "null" rather than a null entry, so
					// the saved array holds only strings. That text is the one value that stands
					// for "no collector", so a collector whose nom were literally "null" would be
					// saved the same way. Example: province A with collector X and province B with
					// none give ["X", "null"].
					if (provinceSpots.TaxeCollector == null)
					{
						data.ProvinceSpots_TaxeCollector[num] = "null";
					}
					else
					{
						// nom is read only in this branch, where the collector is known to be
						// present.
						data.ProvinceSpots_TaxeCollector[num] = provinceSpots.TaxeCollector.nom;
					}
					// The owner gets the same treatment: its nom, or "null" when no owner is set.
					// Example: of three provinces, only the second lacks an owner, giving an owner
					// array of [owner of first, "null", owner of third].
					if (provinceSpots.owner == null)
					{
						data.ProvinceSpots_owner[num] = "null";
					}
					else
					{
						// As with the collector, nom is read only after the null test has passed.
						data.ProvinceSpots_owner[num] = provinceSpots.owner.nom;
					}
					// Scalar fields are copied straight across. Each line writes its own array at
					// slot num, so the order of these lines has no effect on the result.
					data.ProvinceSpots_tradition[num] = provinceSpots.tradition;
					data.ProvinceSpots_vitalite[num] = provinceSpots.vitalite;
					data.ProvinceSpots_TibetanMonks[num] = provinceSpots.TibetanMonks;
					// Current revenue for each kind, saved next to its Base_ counterpart a few
					// lines down.
					data.ProvinceSpots_revenusAgriculture[num] = provinceSpots.revenusAgriculture;
					data.ProvinceSpots_revenusTaxesCommerce[num] = provinceSpots.revenusTaxesCommerce;
					data.ProvinceSpots_revenusOpium[num] = provinceSpots.revenusOpium;
					data.ProvinceSpots_revenusMines[num] = provinceSpots.revenusMines;
					data.ProvinceSpots_revenusIndustrie[num] = provinceSpots.revenusIndustrie;
					// Base_ revenue for each kind, copied from the province's own Base_ fields
					// without reference to the current figures above.
					data.ProvinceSpots_Base_revenusAgriculture[num] = provinceSpots.Base_revenusAgriculture;
					data.ProvinceSpots_Base_revenusTaxesCommerce[num] = provinceSpots.Base_revenusTaxesCommerce;
					data.ProvinceSpots_Base_revenusOpium[num] = provinceSpots.Base_revenusOpium;
					data.ProvinceSpots_Base_revenusMines[num] = provinceSpots.Base_revenusMines;
					data.ProvinceSpots_Base_revenusIndustrie[num] = provinceSpots.Base_revenusIndustrie;
					data.ProvinceSpots_TotalRevenues[num] = provinceSpots.TotalRevenues;
					data.ProvinceSpots_TotalUpkeep[num] = provinceSpots.TotalUpkeep;
					data.ProvinceSpots_LostTradeRevenuesDuToVirtuePolicies[num] = provinceSpots.LostTradeRevenuesDuToVirtuePolicies;
					// Bonus values for each source, read from the province without change.
					data.ProvinceSpots_BonusTelegraph[num] = provinceSpots.BonusTelegraph;
					data.ProvinceSpots_BonusTradeRoads[num] = provinceSpots.BonusTradeRoads;
					data.ProvinceSpots_BonusChambreCommerceTrade[num] = provinceSpots.BonusChambreCommerceTrade;
					data.ProvinceSpots_BonusChambreCommerceMines[num] = provinceSpots.BonusChambreCommerceMines;
					data.ProvinceSpots_BonusChambreCommerceIndustrie[num] = provinceSpots.BonusChambreCommerceIndustrie;
					data.ProvinceSpots_BonusPoidsEtMesuresTrade[num] = provinceSpots.BonusPoidsEtMesuresTrade;
					data.ProvinceSpots_BonusBankTrade[num] = provinceSpots.BonusBankTrade;
					data.ProvinceSpots_BonusBankMines[num] = provinceSpots.BonusBankMines;
					data.ProvinceSpots_BonusBankIndustrie[num] = provinceSpots.BonusBankIndustrie;
					data.ProvinceSpots_BonusBankAgriculture[num] = provinceSpots.BonusBankAgriculture;
					data.ProvinceSpots_BonusExperimentationAgriculture[num] = provinceSpots.BonusExperimentationAgriculture;
					data.ProvinceSpots_BonusAgricultureWaterBureau[num] = provinceSpots.BonusAgricultureWaterBureau;
					data.ProvinceSpots_BonusAgricultureArbres[num] = provinceSpots.BonusAgricultureArbres;
					// Upkeep values for each building or service are plain copies, like the
					// bonuses.
					data.ProvinceSpots_UpkeepRoads[num] = provinceSpots.UpkeepRoads;
					data.ProvinceSpots_UpkeepPavedRoads[num] = provinceSpots.UpkeepPavedRoads;
					data.ProvinceSpots_UpkeepPrimarySchooling[num] = provinceSpots.UpkeepPrimarySchooling;
					data.ProvinceSpots_UpkeepSecondarySchooling[num] = provinceSpots.UpkeepSecondarySchooling;
					data.ProvinceSpots_UpkeepGirlsVocationalSchools[num] = provinceSpots.UpkeepGirlsVocationalSchools;
					data.ProvinceSpots_UpkeepFormationPaysans[num] = provinceSpots.UpkeepFormationPaysans;
					data.ProvinceSpots_UpkeepWaterBureau[num] = provinceSpots.UpkeepWaterBureau;
					data.ProvinceSpots_UpkeepProvincialePolice[num] = provinceSpots.UpkeepProvincialePolice;
					data.ProvinceSpots_UpkeepWeaponRepareShop[num] = provinceSpots.UpkeepWeaponRepareShop;
					data.ProvinceSpots_UpkeepArsenal[num] = provinceSpots.UpkeepArsenal;
					data.ProvinceSpots_UpkeepArsenal2[num] = provinceSpots.UpkeepArsenal2;
					data.ProvinceSpots_UpkeepArsenal3[num] = provinceSpots.UpkeepArsenal3;
					data.ProvinceSpots_UpkeepMagistrates[num] = provinceSpots.UpkeepMagistrates;
					data.ProvinceSpots_UpkeepAntiSmugglingBrigade[num] = provinceSpots.UpkeepAntiSmugglingBrigade;
					// Each relation group is rebuilt here as two new lists for this slot. The
					// saved lists share nothing with the province's own collection, so a later
					// change to the province's relations does not alter them. Both lists are
					// filled in the same pass, so index i of the key list and index i of the value
					// list always describe the same faction.
					data.ProvinceSpots_WorkersRelationsFactionsKey[num] = new List<string>();
					data.ProvinceSpots_WorkersRelationsFactionsValue[num] = new List<int>();
					// Each entry's FactionManager key is reduced to its nom. Example: relations
					// {F1: 10, F2: -5}, enumerated in that order, give keys [F1's nom, F2's nom]
					// and values [10, -5]. There is no "null" fallback as for the tax collector: a
					// null key makes the nom read throw and sends the whole province copy into the
					// catch.
					foreach (KeyValuePair<FactionManager, int> keyValuePair in provinceSpots.WorkersRelationsFactions)
					{
						// Key and value are added together, so both lists end with as many entries
						// as the province collection yielded.
						data.ProvinceSpots_WorkersRelationsFactionsKey[num].Add(keyValuePair.Key.nom);
						// This value belongs with the key just added and keeps the two lists at
						// the same length.
						data.ProvinceSpots_WorkersRelationsFactionsValue[num].Add(keyValuePair.Value);
					}
					// The peasants group uses the same two-list split as workers, with new lists
					// for this slot.
					data.ProvinceSpots_PeasantsRelationsFactionsKey[num] = new List<string>();
					data.ProvinceSpots_PeasantsRelationsFactionsValue[num] = new List<int>();
					foreach (KeyValuePair<FactionManager, int> keyValuePair2 in provinceSpots.PeasantsRelationsFactions)
					{
						data.ProvinceSpots_PeasantsRelationsFactionsKey[num].Add(keyValuePair2.Key.nom);
						data.ProvinceSpots_PeasantsRelationsFactionsValue[num].Add(keyValuePair2.Value);
					}
					// The gentry group follows: keys are faction names and values are the
					// integers, aligned by index.
					data.ProvinceSpots_GentryRelationsFactionsKey[num] = new List<string>();
					data.ProvinceSpots_GentryRelationsFactionsValue[num] = new List<int>();
					foreach (KeyValuePair<FactionManager, int> keyValuePair3 in provinceSpots.GentryRelationsFactions)
					{
						data.ProvinceSpots_GentryRelationsFactionsKey[num].Add(keyValuePair3.Key.nom);
						data.ProvinceSpots_GentryRelationsFactionsValue[num].Add(keyValuePair3.Value);
					}
					// The merchants group is handled exactly like the groups above.
					data.ProvinceSpots_MerchantsRelationsFactionsKey[num] = new List<string>();
					data.ProvinceSpots_MerchantsRelationsFactionsValue[num] = new List<int>();
					foreach (KeyValuePair<FactionManager, int> keyValuePair4 in provinceSpots.MerchantsRelationsFactions)
					{
						data.ProvinceSpots_MerchantsRelationsFactionsKey[num].Add(keyValuePair4.Key.nom);
						data.ProvinceSpots_MerchantsRelationsFactionsValue[num].Add(keyValuePair4.Value);
					}
					// The students group is the last of the five. After it, every relation array
					// holds a non-null pair of lists at this slot.
					data.ProvinceSpots_StudentsRelationsFactionsKey[num] = new List<string>();
					data.ProvinceSpots_StudentsRelationsFactionsValue[num] = new List<int>();
					foreach (KeyValuePair<FactionManager, int> keyValuePair5 in provinceSpots.StudentsRelationsFactions)
					{
						// As in every group, the value is added right after its key to keep the
						// two lists aligned.
						data.ProvinceSpots_StudentsRelationsFactionsKey[num].Add(keyValuePair5.Key.nom);
						data.ProvinceSpots_StudentsRelationsFactionsValue[num].Add(keyValuePair5.Value);
					}
					// Bandit counts, bandit guns and the anti-bandit countdown are copied as they
					// stand.
					data.ProvinceSpots_Bandits[num] = provinceSpots.Bandits;
					data.ProvinceSpots_BanditGuns[num] = provinceSpots.BanditGuns;
					data.ProvinceSpots_AntiBanditCampaignCountDown[num] = provinceSpots.AntiBanditCampaignCountDown;
					// Flags from here to InterestURSS take one bool per array slot. A false slot
					// can mean the province flag is false or, after a caught failure, that the
					// loop never reached this province.
					data.ProvinceSpots_Minutan[num] = provinceSpots.Minutan;
					data.ProvinceSpots_MinutanGuns[num] = provinceSpots.MinutanGuns;
					data.ProvinceSpots_missionCatholique[num] = provinceSpots.missionCatholique;
					data.ProvinceSpots_missionProtestante[num] = provinceSpots.missionProtestante;
					data.ProvinceSpots_tribal[num] = provinceSpots.tribal;
					data.ProvinceSpots_university[num] = provinceSpots.university;
					data.ProvinceSpots_tornedDownBuddistTemples[num] = provinceSpots.tornedDownBuddistTemples;
					data.ProvinceSpots_selfgovernment[num] = provinceSpots.selfgovernment;
					data.ProvinceSpots_strikeCommitteeBranche[num] = provinceSpots.strikeCommitteeBranche;
					data.ProvinceSpots_peasantAssociation[num] = provinceSpots.peasantAssociation;
					data.ProvinceSpots_peasantclinic[num] = provinceSpots.peasantclinic;
					data.ProvinceSpots_peasantconciliation[num] = provinceSpots.peasantconciliation;
					data.ProvinceSpots_peasantruralschool[num] = provinceSpots.peasantruralschool;
					data.ProvinceSpots_PeasantSelfDefence[num] = provinceSpots.PeasantSelfDefence;
					data.ProvinceSpots_PeasantSoviet[num] = provinceSpots.PeasantSoviet;
					data.ProvinceSpots_LandlordsPurged[num] = provinceSpots.LandlordsPurged;
					data.ProvinceSpots_Soviet[num] = provinceSpots.Soviet;
					data.ProvinceSpots_Khanate[num] = provinceSpots.Khanate;
					data.ProvinceSpots_CapitaleProvince[num] = provinceSpots.CapitaleProvince;
					data.ProvinceSpots_ModelDistrict[num] = provinceSpots.ModelDistrict;
					data.ProvinceSpots_OpiumPlague[num] = provinceSpots.OpiumPlague;
					data.ProvinceSpots_OpiumCulture[num] = provinceSpots.OpiumCulture;
					data.ProvinceSpots_PavedRoads[num] = provinceSpots.PavedRoads;
					data.ProvinceSpots_Roads[num] = provinceSpots.Roads;
					data.ProvinceSpots_Railways[num] = provinceSpots.Railways;
					data.ProvinceSpots_Jungle[num] = provinceSpots.Jungle;
					data.ProvinceSpots_Montagne[num] = provinceSpots.Montagne;
					data.ProvinceSpots_SmugglingHub[num] = provinceSpots.SmugglingHub;
					data.ProvinceSpots_SmugglingIndochina[num] = provinceSpots.SmugglingIndochina;
					data.ProvinceSpots_PortMajeur[num] = provinceSpots.PortMajeur;
					data.ProvinceSpots_ForeignRelief[num] = provinceSpots.ForeignRelief;
					data.ProvinceSpots_CommodityPricesCap[num] = provinceSpots.CommodityPricesCap;
					data.ProvinceSpots_FrenchConsulat[num] = provinceSpots.FrenchConsulat;
					data.ProvinceSpots_UKConsulat[num] = provinceSpots.UKConsulat;
					data.ProvinceSpots_JapanConsulat[num] = provinceSpots.JapanConsulat;
					data.ProvinceSpots_checkRevolte[num] = provinceSpots.checkRevolte;
					data.ProvinceSpots_flood[num] = provinceSpots.flood;
					data.ProvinceSpots_drough[num] = provinceSpots.drough;
					data.ProvinceSpots_plague[num] = provinceSpots.plague;
					data.ProvinceSpots_hearthquake[num] = provinceSpots.hearthquake;
					data.ProvinceSpots_foodreliefsent[num] = provinceSpots.foodreliefsent;
					data.ProvinceSpots_CCPcell[num] = provinceSpots.CCPcell;
					data.ProvinceSpots_CCPoathSecretSociety[num] = provinceSpots.CCPoathSecretSociety;
					data.ProvinceSpots_Strike[num] = provinceSpots.Strike;
					data.ProvinceSpots_CCPunion[num] = provinceSpots.CCPunion;
					data.ProvinceSpots_WorkersSchools[num] = provinceSpots.WorkersSchools;
					data.ProvinceSpots_StrikePickets[num] = provinceSpots.StrikePickets;
					data.ProvinceSpots_ConsumerCooperative[num] = provinceSpots.ConsumerCooperative;
					data.ProvinceSpots_RadicalSuppression[num] = provinceSpots.RadicalSuppression;
					data.ProvinceSpots_NorthernExpeditionPromoted[num] = provinceSpots.NorthernExpeditionPromoted;
					data.ProvinceSpots_InterestUK[num] = provinceSpots.InterestUK;
					data.ProvinceSpots_InterestFrance[num] = provinceSpots.InterestFrance;
					data.ProvinceSpots_InterestJapan[num] = provinceSpots.InterestJapan;
					data.ProvinceSpots_InterestUSA[num] = provinceSpots.InterestUSA;
					data.ProvinceSpots_InterestURSS[num] = provinceSpots.InterestURSS;
					// Risk figures and countdowns are copied without adjustment.
					data.ProvinceSpots_floodRisk[num] = provinceSpots.floodRisk;
					data.ProvinceSpots_droughRisk[num] = provinceSpots.droughRisk;
					data.ProvinceSpots_plagueRisk[num] = provinceSpots.plagueRisk;
					data.ProvinceSpots_earthquakeRisk[num] = provinceSpots.earthquakeRisk;
					data.ProvinceSpots_plagueCountDown[num] = provinceSpots.plagueCountDown;
					data.ProvinceSpots_droughCountDown[num] = provinceSpots.droughCountDown;
					// Progress values for the 43 projects, in the same order as their allocations.
					// A value is stored even when the project has no promoteur, since this copy
					// does not depend on the promoteur test below.
					data.ProvinceSpots_progression_Routes[num] = provinceSpots.progression_Routes;
					data.ProvinceSpots_progression_Mines[num] = provinceSpots.progression_Mines;
					data.ProvinceSpots_progression_NouvellesTerres[num] = provinceSpots.progression_NouvellesTerres;
					data.ProvinceSpots_progression_CultureOpium[num] = provinceSpots.progression_CultureOpium;
					data.ProvinceSpots_progression_FormationPaysans[num] = provinceSpots.progression_FormationPaysans;
					data.ProvinceSpots_progression_EtudesHivers[num] = provinceSpots.progression_EtudesHivers;
					data.ProvinceSpots_progression_LutteConsommationOpium[num] = provinceSpots.progression_LutteConsommationOpium;
					data.ProvinceSpots_progression_CampagneVertu[num] = provinceSpots.progression_CampagneVertu;
					data.ProvinceSpots_progression_CampagneAncienneCoutumes[num] = provinceSpots.progression_CampagneAncienneCoutumes;
					data.ProvinceSpots_progression_ScolariserFemmes1[num] = provinceSpots.progression_ScolariserFemmes1;
					data.ProvinceSpots_progression_ScolariserFemmes2[num] = provinceSpots.progression_ScolariserFemmes2;
					data.ProvinceSpots_progression_SoinsModernes[num] = provinceSpots.progression_SoinsModernes;
					data.ProvinceSpots_progression_AssembleesVillageoises[num] = provinceSpots.progression_AssembleesVillageoises;
					data.ProvinceSpots_progression_MilicesProvinciales[num] = provinceSpots.progression_MilicesProvinciales;
					data.ProvinceSpots_progression_ReformeJustice[num] = provinceSpots.progression_ReformeJustice;
					data.ProvinceSpots_progression_ProhibitionSectes[num] = provinceSpots.progression_ProhibitionSectes;
					data.ProvinceSpots_progression_FormationMagistrats[num] = provinceSpots.progression_FormationMagistrats;
					data.ProvinceSpots_progression_CampagnesContreGentry[num] = provinceSpots.progression_CampagnesContreGentry;
					data.ProvinceSpots_progression_RedistributionTerres[num] = provinceSpots.progression_RedistributionTerres;
					data.ProvinceSpots_progression_ChambresCommercesDistrict[num] = provinceSpots.progression_ChambresCommercesDistrict;
					data.ProvinceSpots_progression_PoidsEtMesures[num] = provinceSpots.progression_PoidsEtMesures;
					data.ProvinceSpots_progression_SystemBancaireProvincial[num] = provinceSpots.progression_SystemBancaireProvincial;
					data.ProvinceSpots_progression_ReviveConfuceanLegacy[num] = provinceSpots.progression_ReviveConfuceanLegacy;
					data.ProvinceSpots_progression_PrimarySchooling[num] = provinceSpots.progression_PrimarySchooling;
					data.ProvinceSpots_progression_SecondarySchooling[num] = provinceSpots.progression_SecondarySchooling;
					data.ProvinceSpots_progression_AgriculturalExperimentations[num] = provinceSpots.progression_AgriculturalExperimentations;
					data.ProvinceSpots_progression_WaterBureau[num] = provinceSpots.progression_WaterBureau;
					data.ProvinceSpots_progression_PlanterArbres[num] = provinceSpots.progression_PlanterArbres;
					data.ProvinceSpots_progression_reformePolice[num] = provinceSpots.progression_reformePolice;
					data.ProvinceSpots_progression_IncreasePoliceForces[num] = provinceSpots.progression_IncreasePoliceForces;
					data.ProvinceSpots_progression_WeaponRepareShop[num] = provinceSpots.progression_WeaponRepareShop;
					data.ProvinceSpots_progression_DevelopperArsenal[num] = provinceSpots.progression_DevelopperArsenal;
					data.ProvinceSpots_progression_Arsenal2[num] = provinceSpots.progression_Arsenal2;
					data.ProvinceSpots_progression_Arsenal3[num] = provinceSpots.progression_Arsenal3;
					data.ProvinceSpots_progression_Telegraph[num] = provinceSpots.progression_Telegraph;
					data.ProvinceSpots_progression_AntiSmugglingBrigade[num] = provinceSpots.progression_AntiSmugglingBrigade;
					data.ProvinceSpots_progression_ArmoredTrain[num] = provinceSpots.progression_ArmoredTrain;
					data.ProvinceSpots_progression_MerchantMilitia[num] = provinceSpots.progression_MerchantMilitia;
					data.ProvinceSpots_progression_HanColonists[num] = provinceSpots.progression_HanColonists;
					data.ProvinceSpots_progression_SettlingManchuria[num] = provinceSpots.progression_SettlingManchuria;
					data.ProvinceSpots_progression_OpiumSuppressionOffice[num] = provinceSpots.progression_OpiumSuppressionOffice;
					data.ProvinceSpots_progression_AbolishBeg[num] = provinceSpots.progression_AbolishBeg;
					data.ProvinceSpots_progression_RevenueInvestigationOffice[num] = provinceSpots.progression_RevenueInvestigationOffice;
					// From here to the RevenueInvestigationOffice block, each project's promoteur
					// goes through the same test: a missing promoteur writes "null", and a present
					// one writes its nom. Example: a province whose only promoted project is
					// Routes, promoted by P, stores P's nom in ProvinceSpots_promoteur_Routes at
					// this slot and "null" in the other 42 promoteur arrays.
					if (provinceSpots.promoteur_Routes == null)
					{
						// Writing the text "null" instead of a null entry keeps every promoteur
						// slot a real string.
						data.ProvinceSpots_promoteur_Routes[num] = "null";
					}
					else
					{
						// Only the name is kept; the promoteur object itself is not stored here.
						data.ProvinceSpots_promoteur_Routes[num] = provinceSpots.promoteur_Routes.nom;
					}
					if (provinceSpots.promoteur_Mines == null)
					{
						data.ProvinceSpots_promoteur_Mines[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_Mines[num] = provinceSpots.promoteur_Mines.nom;
					}
					if (provinceSpots.promoteur_NouvellesTerres == null)
					{
						data.ProvinceSpots_promoteur_NouvellesTerres[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_NouvellesTerres[num] = provinceSpots.promoteur_NouvellesTerres.nom;
					}
					if (provinceSpots.promoteur_CultureOpium == null)
					{
						data.ProvinceSpots_promoteur_CultureOpium[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_CultureOpium[num] = provinceSpots.promoteur_CultureOpium.nom;
					}
					if (provinceSpots.promoteur_FormationPaysans == null)
					{
						data.ProvinceSpots_promoteur_FormationPaysans[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_FormationPaysans[num] = provinceSpots.promoteur_FormationPaysans.nom;
					}
					if (provinceSpots.promoteur_EtudesHivers == null)
					{
						data.ProvinceSpots_promoteur_EtudesHivers[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_EtudesHivers[num] = provinceSpots.promoteur_EtudesHivers.nom;
					}
					if (provinceSpots.promoteur_LutteConsommationOpium == null)
					{
						data.ProvinceSpots_promoteur_LutteConsommationOpium[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_LutteConsommationOpium[num] = provinceSpots.promoteur_LutteConsommationOpium.nom;
					}
					if (provinceSpots.promoteur_CampagneVertu == null)
					{
						data.ProvinceSpots_promoteur_CampagneVertu[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_CampagneVertu[num] = provinceSpots.promoteur_CampagneVertu.nom;
					}
					if (provinceSpots.promoteur_CampagneAncienneCoutumes == null)
					{
						data.ProvinceSpots_promoteur_CampagneAncienneCoutumes[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_CampagneAncienneCoutumes[num] = provinceSpots.promoteur_CampagneAncienneCoutumes.nom;
					}
					if (provinceSpots.promoteur_ScolariserFemmes1 == null)
					{
						data.ProvinceSpots_promoteur_ScolariserFemmes1[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ScolariserFemmes1[num] = provinceSpots.promoteur_ScolariserFemmes1.nom;
					}
					if (provinceSpots.promoteur_ScolariserFemmes2 == null)
					{
						data.ProvinceSpots_promoteur_ScolariserFemmes2[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ScolariserFemmes2[num] = provinceSpots.promoteur_ScolariserFemmes2.nom;
					}
					if (provinceSpots.promoteur_SoinsModernes == null)
					{
						data.ProvinceSpots_promoteur_SoinsModernes[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_SoinsModernes[num] = provinceSpots.promoteur_SoinsModernes.nom;
					}
					if (provinceSpots.promoteur_AssembleesVillageoises == null)
					{
						data.ProvinceSpots_promoteur_AssembleesVillageoises[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_AssembleesVillageoises[num] = provinceSpots.promoteur_AssembleesVillageoises.nom;
					}
					if (provinceSpots.promoteur_MilicesProvinciales == null)
					{
						data.ProvinceSpots_promoteur_MilicesProvinciales[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_MilicesProvinciales[num] = provinceSpots.promoteur_MilicesProvinciales.nom;
					}
					if (provinceSpots.promoteur_ReformeJustice == null)
					{
						data.ProvinceSpots_promoteur_ReformeJustice[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ReformeJustice[num] = provinceSpots.promoteur_ReformeJustice.nom;
					}
					if (provinceSpots.promoteur_ProhibitionSectes == null)
					{
						data.ProvinceSpots_promoteur_ProhibitionSectes[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ProhibitionSectes[num] = provinceSpots.promoteur_ProhibitionSectes.nom;
					}
					if (provinceSpots.promoteur_FormationMagistrats == null)
					{
						data.ProvinceSpots_promoteur_FormationMagistrats[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_FormationMagistrats[num] = provinceSpots.promoteur_FormationMagistrats.nom;
					}
					if (provinceSpots.promoteur_CampagnesContreGentry == null)
					{
						data.ProvinceSpots_promoteur_CampagnesContreGentry[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_CampagnesContreGentry[num] = provinceSpots.promoteur_CampagnesContreGentry.nom;
					}
					if (provinceSpots.promoteur_RedistributionTerres == null)
					{
						data.ProvinceSpots_promoteur_RedistributionTerres[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_RedistributionTerres[num] = provinceSpots.promoteur_RedistributionTerres.nom;
					}
					if (provinceSpots.promoteur_ChambresCommercesDistrict == null)
					{
						data.ProvinceSpots_promoteur_ChambresCommercesDistrict[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ChambresCommercesDistrict[num] = provinceSpots.promoteur_ChambresCommercesDistrict.nom;
					}
					if (provinceSpots.promoteur_PoidsEtMesures == null)
					{
						data.ProvinceSpots_promoteur_PoidsEtMesures[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_PoidsEtMesures[num] = provinceSpots.promoteur_PoidsEtMesures.nom;
					}
					if (provinceSpots.promoteur_SystemBancaireProvincial == null)
					{
						data.ProvinceSpots_promoteur_SystemBancaireProvincial[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_SystemBancaireProvincial[num] = provinceSpots.promoteur_SystemBancaireProvincial.nom;
					}
					if (provinceSpots.promoteur_ReviveConfuceanLegacy == null)
					{
						data.ProvinceSpots_promoteur_ReviveConfuceanLegacy[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ReviveConfuceanLegacy[num] = provinceSpots.promoteur_ReviveConfuceanLegacy.nom;
					}
					if (provinceSpots.promoteur_PrimarySchooling == null)
					{
						data.ProvinceSpots_promoteur_PrimarySchooling[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_PrimarySchooling[num] = provinceSpots.promoteur_PrimarySchooling.nom;
					}
					if (provinceSpots.promoteur_SecondarySchooling == null)
					{
						data.ProvinceSpots_promoteur_SecondarySchooling[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_SecondarySchooling[num] = provinceSpots.promoteur_SecondarySchooling.nom;
					}
					if (provinceSpots.promoteur_AgriculturalExperimentations == null)
					{
						data.ProvinceSpots_promoteur_AgriculturalExperimentations[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_AgriculturalExperimentations[num] = provinceSpots.promoteur_AgriculturalExperimentations.nom;
					}
					if (provinceSpots.promoteur_WaterBureau == null)
					{
						data.ProvinceSpots_promoteur_WaterBureau[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_WaterBureau[num] = provinceSpots.promoteur_WaterBureau.nom;
					}
					if (provinceSpots.promoteur_PlanterArbres == null)
					{
						data.ProvinceSpots_promoteur_PlanterArbres[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_PlanterArbres[num] = provinceSpots.promoteur_PlanterArbres.nom;
					}
					if (provinceSpots.promoteur_reformePolice == null)
					{
						data.ProvinceSpots_promoteur_reformePolice[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_reformePolice[num] = provinceSpots.promoteur_reformePolice.nom;
					}
					if (provinceSpots.promoteur_IncreasePoliceForces == null)
					{
						data.ProvinceSpots_promoteur_IncreasePoliceForces[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_IncreasePoliceForces[num] = provinceSpots.promoteur_IncreasePoliceForces.nom;
					}
					if (provinceSpots.promoteur_WeaponRepareShop == null)
					{
						data.ProvinceSpots_promoteur_WeaponRepareShop[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_WeaponRepareShop[num] = provinceSpots.promoteur_WeaponRepareShop.nom;
					}
					if (provinceSpots.promoteur_DevelopperArsenal == null)
					{
						data.ProvinceSpots_promoteur_DevelopperArsenal[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_DevelopperArsenal[num] = provinceSpots.promoteur_DevelopperArsenal.nom;
					}
					if (provinceSpots.promoteur_Arsenal2 == null)
					{
						data.ProvinceSpots_promoteur_Arsenal2[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_Arsenal2[num] = provinceSpots.promoteur_Arsenal2.nom;
					}
					if (provinceSpots.promoteur_Arsenal3 == null)
					{
						data.ProvinceSpots_promoteur_Arsenal3[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_Arsenal3[num] = provinceSpots.promoteur_Arsenal3.nom;
					}
					if (provinceSpots.promoteur_Telegraph == null)
					{
						data.ProvinceSpots_promoteur_Telegraph[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_Telegraph[num] = provinceSpots.promoteur_Telegraph.nom;
					}
					if (provinceSpots.promoteur_AntiSmugglingBrigade == null)
					{
						data.ProvinceSpots_promoteur_AntiSmugglingBrigade[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_AntiSmugglingBrigade[num] = provinceSpots.promoteur_AntiSmugglingBrigade.nom;
					}
					if (provinceSpots.promoteur_ArmoredTrain == null)
					{
						data.ProvinceSpots_promoteur_ArmoredTrain[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_ArmoredTrain[num] = provinceSpots.promoteur_ArmoredTrain.nom;
					}
					if (provinceSpots.promoteur_MerchantMilitia == null)
					{
						data.ProvinceSpots_promoteur_MerchantMilitia[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_MerchantMilitia[num] = provinceSpots.promoteur_MerchantMilitia.nom;
					}
					if (provinceSpots.promoteur_HanColonists == null)
					{
						data.ProvinceSpots_promoteur_HanColonists[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_HanColonists[num] = provinceSpots.promoteur_HanColonists.nom;
					}
					if (provinceSpots.promoteur_SettlingManchuria == null)
					{
						data.ProvinceSpots_promoteur_SettlingManchuria[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_SettlingManchuria[num] = provinceSpots.promoteur_SettlingManchuria.nom;
					}
					if (provinceSpots.promoteur_OpiumSuppressionOffice == null)
					{
						data.ProvinceSpots_promoteur_OpiumSuppressionOffice[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_OpiumSuppressionOffice[num] = provinceSpots.promoteur_OpiumSuppressionOffice.nom;
					}
					if (provinceSpots.promoteur_AbolishBeg == null)
					{
						data.ProvinceSpots_promoteur_AbolishBeg[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_AbolishBeg[num] = provinceSpots.promoteur_AbolishBeg.nom;
					}
					if (provinceSpots.promoteur_RevenueInvestigationOffice == null)
					{
						data.ProvinceSpots_promoteur_RevenueInvestigationOffice[num] = "null";
					}
					else
					{
						data.ProvinceSpots_promoteur_RevenueInvestigationOffice[num] = provinceSpots.promoteur_RevenueInvestigationOffice.nom;
					}
					// Rapport values go in without any null test, in the same project order as the
					// progression and promoteur groups.
					data.ProvinceSpots_rapport_Routes[num] = provinceSpots.rapport_Routes;
					data.ProvinceSpots_rapport_Mines[num] = provinceSpots.rapport_Mines;
					data.ProvinceSpots_rapport_NouvellesTerres[num] = provinceSpots.rapport_NouvellesTerres;
					data.ProvinceSpots_rapport_CultureOpium[num] = provinceSpots.rapport_CultureOpium;
					data.ProvinceSpots_rapport_FormationPaysans[num] = provinceSpots.rapport_FormationPaysans;
					data.ProvinceSpots_rapport_EtudesHivers[num] = provinceSpots.rapport_EtudesHivers;
					data.ProvinceSpots_rapport_LutteConsommationOpium[num] = provinceSpots.rapport_LutteConsommationOpium;
					data.ProvinceSpots_rapport_CampagneVertu[num] = provinceSpots.rapport_CampagneVertu;
					data.ProvinceSpots_rapport_CampagneAncienneCoutumes[num] = provinceSpots.rapport_CampagneAncienneCoutumes;
					data.ProvinceSpots_rapport_ScolariserFemmes1[num] = provinceSpots.rapport_ScolariserFemmes1;
					data.ProvinceSpots_rapport_ScolariserFemmes2[num] = provinceSpots.rapport_ScolariserFemmes2;
					data.ProvinceSpots_rapport_SoinsModernes[num] = provinceSpots.rapport_SoinsModernes;
					data.ProvinceSpots_rapport_AssembleesVillageoises[num] = provinceSpots.rapport_AssembleesVillageoises;
					data.ProvinceSpots_rapport_MilicesProvinciales[num] = provinceSpots.rapport_MilicesProvinciales;
					data.ProvinceSpots_rapport_ReformeJustice[num] = provinceSpots.rapport_ReformeJustice;
					data.ProvinceSpots_rapport_ProhibitionSectes[num] = provinceSpots.rapport_ProhibitionSectes;
					data.ProvinceSpots_rapport_FormationMagistrats[num] = provinceSpots.rapport_FormationMagistrats;
					data.ProvinceSpots_rapport_CampagnesContreGentry[num] = provinceSpots.rapport_CampagnesContreGentry;
					data.ProvinceSpots_rapport_RedistributionTerres[num] = provinceSpots.rapport_RedistributionTerres;
					data.ProvinceSpots_rapport_ChambresCommercesDistrict[num] = provinceSpots.rapport_ChambresCommercesDistrict;
					data.ProvinceSpots_rapport_PoidsEtMesures[num] = provinceSpots.rapport_PoidsEtMesures;
					data.ProvinceSpots_rapport_SystemBancaireProvincial[num] = provinceSpots.rapport_SystemBancaireProvincial;
					data.ProvinceSpots_rapport_ReviveConfuceanLegacy[num] = provinceSpots.rapport_ReviveConfuceanLegacy;
					data.ProvinceSpots_rapport_PrimarySchooling[num] = provinceSpots.rapport_PrimarySchooling;
					data.ProvinceSpots_rapport_SecondarySchooling[num] = provinceSpots.rapport_SecondarySchooling;
					data.ProvinceSpots_rapport_AgriculturalExperimentations[num] = provinceSpots.rapport_AgriculturalExperimentations;
					data.ProvinceSpots_rapport_WaterBureau[num] = provinceSpots.rapport_WaterBureau;
					data.ProvinceSpots_rapport_PlanterArbres[num] = provinceSpots.rapport_PlanterArbres;
					data.ProvinceSpots_rapport_reformePolice[num] = provinceSpots.rapport_reformePolice;
					data.ProvinceSpots_rapport_IncreasePoliceForces[num] = provinceSpots.rapport_IncreasePoliceForces;
					data.ProvinceSpots_rapport_WeaponRepareShop[num] = provinceSpots.rapport_WeaponRepareShop;
					data.ProvinceSpots_rapport_DevelopperArsenal[num] = provinceSpots.rapport_DevelopperArsenal;
					data.ProvinceSpots_rapport_Arsenal2[num] = provinceSpots.rapport_Arsenal2;
					data.ProvinceSpots_rapport_Arsenal3[num] = provinceSpots.rapport_Arsenal3;
					data.ProvinceSpots_rapport_Telegraph[num] = provinceSpots.rapport_Telegraph;
					data.ProvinceSpots_rapport_AntiSmugglingBrigade[num] = provinceSpots.rapport_AntiSmugglingBrigade;
					data.ProvinceSpots_rapport_ArmoredTrain[num] = provinceSpots.rapport_ArmoredTrain;
					data.ProvinceSpots_rapport_MerchantMilitia[num] = provinceSpots.rapport_MerchantMilitia;
					data.ProvinceSpots_rapport_HanColonists[num] = provinceSpots.rapport_HanColonists;
					data.ProvinceSpots_rapport_SettlingManchuria[num] = provinceSpots.rapport_SettlingManchuria;
					data.ProvinceSpots_rapport_OpiumSuppressionOffice[num] = provinceSpots.rapport_OpiumSuppressionOffice;
					data.ProvinceSpots_rapport_AbolishBeg[num] = provinceSpots.rapport_AbolishBeg;
					data.ProvinceSpots_rapport_RevenueInvestigationOffice[num] = provinceSpots.rapport_RevenueInvestigationOffice;
					// Each slot gets a new list filled by copying each report in turn, so the
					// saved list is separate from the province's own list. Reports added to the
					// province after this call do not appear in the save. A province with no
					// reports gets an empty list, not null.
					data.ProvinceSpots_ListeRapports[num] = new List<string>();
					// Report order is kept: item i of the province list becomes item i of the
					// saved list. A null ListeRapports throws here and ends the copy in the catch.
					foreach (string item in provinceSpots.ListeRapports)
					{
						// Strings are added one by one to the list created just above for this
						// slot.
						data.ProvinceSpots_ListeRapports[num].Add(item);
					}
					// num advances last. A failure anywhere in this body leaves num on the
					// half-filled slot, and every slot after it keeps its default values.
					num++;
				}
				// This message is logged only when the whole loop finished without an exception.
				// The color and bold tags are Unity rich text for the console.
				Debug.Log("<color=green><b>Save Province Spots </b></color> ==> OK");
			}
			catch (Exception ex)
			{
				// The first of three reports of the same failure: a console line with the red
				// header followed by the exception text.
				Debug.Log("<color=red><b>Erreur Save Province Spots </b></color> ==> " + ((ex != null) ? ex.ToString() : null));
				// The exception object is logged again, this time at error level, so it shows as
				// an error in the Unity console.
				Debug.LogError(ex);
				// The same header and exception text are appended to BugManager's shared
				// errorReport list, so the failure is recorded outside the console too. The
				// exception is not rethrown, and the caller carries on with data as partly filled.
				List<string> errorReport = BugManager.manager.errorReport;
				string str = "<color=red><b>Erreur Save Province Spots </b></color> ==> ";
				Exception ex2 = ex;
				errorReport.Add(str + ((ex2 != null) ? ex2.ToString() : null));
				// CreateErrorLogFile is called only after the new entry has been added to
				// errorReport.
				BugManager.manager.CreateErrorLogFile();
			}
		}
}
