/*
 * Fills the district detail panel from a ProvinceSpots district and keeps the rest of the UI in
 * step with it. SetUp first closes the side panels and makes the district the active one, both
 * here and in the dialogue system. It then calls DisplayScores, which recalculates revenues before
 * printing the player's relations, revenues and tax collector. Next it resets and re-enables the
 * terrain, event, feature and trait icons and the quick-travel and quick-action controls. It ends
 * by refreshing whichever sub-panels are open, so those panels follow the new activeDistrict.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class ProvinceDistrictManager : MonoBehaviour
{ 
	/// <summary>
	/// Expects district.province, both army tokens and ListeRapports to be non-null, because each
	/// is dereferenced below without a check.
	/// </summary>
	public void SetUp(ProvinceSpots district)
	{
		HeadOnTipPanel.SetActive(false);
		PanelAction.SetActive(false);
		policiWiki.CloseAllPanels();
		// activeDistrict must be set here, before the quick-travel check reads
		// activeDistrict.province.
		activeDistrict = district;
		DialoguesActions.conv.ActiveDistrict = district;
		// The title is built by appending: the localized name, then a self-government suffix, then
		// a smaller yellow capital line on its own row.
		zoneTitre.text = I18n.DisplayText(district.nom, true);
		if(district.selfgovernment)
		{
			zoneTitre.text = zoneTitre.text + I18n.DisplayText("selfgoverned", true);
		}
		if(district.CapitaleProvince)
		{
			zoneTitre.text = zoneTitre.text + "\n" + "<color=yellow><size=60%>" + I18n.DisplayText("capitaleprovince", true) + "</size></color>";
		}
		// Ethnicity is shown in red only for a non-empty value other than "han"; otherwise the
		// field is cleared so text from the previously shown district does not remain.
		if(district.ethnie != "han" && district.ethnie != "")
		{
			zoneEthnie.text = "<color=red>" + I18n.DisplayText(district.ethnie, true) + "</color>";
		}
		else
		{
			zoneEthnie.text = "";
		}
		// The enter-city button appears only when a linked city exists and is flagged playable.
		if(district.LinkedCity != null && district.LinkedCity.playable)
		{
			EnterCity.SetActive(true);
		}
		else
		{
			EnterCity.SetActive(false);
		}
		// Scores and revenues are refreshed before the icons, and DisplayScores may also assign
		// the district's tax collector.
		DisplayScores(district);
		if(district.CheckIfCommunistAgitation())
		{
			BtnDisplayCommunistActivity.gameObject.SetActive(true);
		}
		else
		{
			BtnDisplayCommunistActivity.gameObject.SetActive(false);
		}
		if(district.RadicalSuppression)
		{
			BtnDisplayRepressionActivity.gameObject.SetActive(true);
		}
		else
		{
			BtnDisplayRepressionActivity.gameObject.SetActive(false);
		}
		
		// With no reports the report button is hidden; a single report is enough to show it.
		if(district.ListeRapports.Count == 0)
		{
			OpenReport.gameObject.SetActive(false);
		}
		else
		{
			OpenReport.gameObject.SetActive(true);
		}
		//Si le rapport n'a pas déjà été lu, ouvrir le panel de rapport
		if(!district.rapportLu && PlayerPrefs.GetInt("DoNotOpenCityReports", 0) == 0)
		{
			// Reports open automatically only if unread and the DoNotOpenCityReports preference is
			// 0, which is also its value when the key was never saved.
			DisplayReports(district);
		}

		// An unowned district shows the bandit logo instead of a faction flag.
		if(district.owner != null)
			ImageLogoFaction.sprite = district.owner.Drapeau;
		else
			ImageLogoFaction.sprite = BanditLogo;
		// Both map images reuse the province's SpriteRenderer sprite, so the province object must
		// carry that component.
		ImageDistrict.sprite = district.gameObject.GetComponent<SpriteRenderer>().sprite;
		ImageCarte.sprite = district.province.GetComponent<SpriteRenderer>().sprite;
		ImageCarteContour.sprite = district.province.GetComponent<SpriteRenderer>().sprite;

		textProvinceBtn.text = I18n.DisplayText("clickfordetailsaboutprovince", true);

		// The button starts hidden and only reappears when the player is in another province. For
		// example, a distance of 2 costs 2 energy and no money, and a distance of 5 costs 5 of
		// each. It stays visible but becomes non-interactable when either cost exceeds what the
		// player holds.
		BtnQuickVoyage.gameObject.SetActive(false);
		if(GameSetUp.setup.PJ.Localisation != activeDistrict.province)
		{
			BtnQuickVoyage.gameObject.SetActive(true);
			int dist = ActionsManager.manager.SetTravelDistance(activeDistrict.province);
			int argentCost = 0;
			if(dist>2)
			{
				argentCost = dist;
			}
			txtCoutQiVoyage.text = dist.ToString();
			txtCoutArgentVoyage.text = argentCost.ToString();
			if(argentCost>GameSetUp.setup.PJ.Argent || dist > GameSetUp.setup.PJ.Energie)
			{
				BtnQuickVoyage.interactable = false;
			}else{
				BtnQuickVoyage.interactable = true;
			}
		}
		
		// Every overlay icon is switched off first, so the checks below only ever need to turn one
		// on; without this reset the icons of the previously viewed district would linger.
		TroupeA.SetActive(false);
		TroupeB.SetActive(false);
		Flood.SetActive(false);
		Earthquake.SetActive(false);
		Pest.SetActive(false);
		Drought.SetActive(false);
		Refugees.SetActive(false);
		ComboPestDrought.SetActive(false);
		ComboPestEarthquake.SetActive(false);
		ComboPestFlood.SetActive(false);		
		ComboPestRefugees.SetActive(false);
		ComboEarthquakeRefugees.SetActive(false);
		Rails.SetActive(false);
		Route.SetActive(false);
		OpiumFleau.SetActive(false);
		OpiumCulture.SetActive(false);
		Universite.SetActive(false);
		Industry.SetActive(false);
		Schooling.SetActive(false);
		Assemblees.SetActive(false);
		ChambreCommerce.SetActive(false);
		PortMajeur.SetActive(false);
		SmugglingHub.SetActive(false);
		ForeignRelief.SetActive(false);
		Missions.SetActive(false);
		MongolBanner.SetActive(false);
		Steppe.SetActive(false);
		TibetanHighlands.SetActive(false);
		Desert.SetActive(false);
		OasisTown.SetActive(false);
		Khanate.SetActive(false);
		HolyMountain.SetActive(false);
		Hui.SetActive(false);
		WhiteRussians.SetActive(false);
		MajorMonastery.SetActive(false);
		InfluenceUK.SetActive(false);
		InfluenceFrance.SetActive(false);
		InfluenceJapan.SetActive(false);
		InfluenceUSA.SetActive(false);
		InfluenceURSS.SetActive(false);

		// Réinitialiser les affichages
		if(district.progression_reformePolice >= 100)
		{
			traitReformePolice.SetActive(true);
		}else{
			traitReformePolice.SetActive(false);
		}

		// As with police reform above, each trait marker shows at progression 100 or more and is
		// hidden otherwise; both branches are needed because these markers are not part of the
		// reset list.
		if(district.progression_IncreasePoliceForces >= 100)
		{
			traitAugmenterPolice.SetActive(true);
		}else{
			traitAugmenterPolice.SetActive(false);
		}

		if(district.progression_AssembleesVillageoises >= 100)
		{
			traitAssembleesVillageoises.SetActive(true);
		}else{
			traitAssembleesVillageoises.SetActive(false);
		}
		if(district.progression_ScolariserFemmes1 >= 100)
		{
			traitSchoolFemmes.SetActive(true);
		}else{
			traitSchoolFemmes.SetActive(false);
		}
		if(district.progression_PrimarySchooling >= 100)
		{
			traitSchool1.SetActive(true);
		}else{
			traitSchool1.SetActive(false);
		}
		if(district.progression_SecondarySchooling >= 100)
		{
			traitSchool2.SetActive(true);
		}else{
			traitSchool2.SetActive(false);
		}
		if(district.progression_FormationPaysans >= 100)
		{
			traitschoolpaysans.SetActive(true);
		}else{
			traitschoolpaysans.SetActive(false);
		}
		if(district.progression_Routes >= 100)
		{
			traitRoutes.SetActive(true);
		}else{
			traitRoutes.SetActive(false);
		}
		// The rail trait uses the Railways flag rather than a progression value.
		if(district.Railways == true)
		{
			traitRail.SetActive(true);
		}else{
			traitRail.SetActive(false);
		}
		if(district.progression_AgriculturalExperimentations >= 100)
		{
			traitAgriculturalExperimentationStation.SetActive(true);
		}else{
			traitAgriculturalExperimentationStation.SetActive(false);
		}
		if(district.progression_WaterBureau >= 100)
		{
			traitWaterBureau.SetActive(true);
		}else{
			traitWaterBureau.SetActive(false);
		}
		if(district.progression_PlanterArbres >= 100)
		{
			traittree.SetActive(true);
		}else{
			traittree.SetActive(false);
		}
		if(district.progression_ChambresCommercesDistrict >= 100)
		{
			traitchambrecommerce.SetActive(true);
		}else{
			traitchambrecommerce.SetActive(false);
		}
		if(district.progression_SystemBancaireProvincial >= 100)
		{
			traitbanque.SetActive(true);
		}else{
			traitbanque.SetActive(false);
		}
		// Only the highest arsenal tier reached is shown. For example, with Arsenal2 and the
		// repair shop both at 100, only traitArsenal2 is active.
		if(district.progression_Arsenal3 >= 100)
		{
			traitArsenal3.SetActive(true);
			traitArsenal2.SetActive(false);
			traitArsenal.SetActive(false);
			traitGunRepairShop.SetActive(false);
		}
		else if(district.progression_Arsenal2 >= 100)
		{
			traitArsenal3.SetActive(false);
			traitArsenal2.SetActive(true);
			traitArsenal.SetActive(false);
			traitGunRepairShop.SetActive(false);
		}
		else if(district.progression_DevelopperArsenal >= 100)
		{
			traitArsenal3.SetActive(false);
			traitArsenal2.SetActive(false);
			traitArsenal.SetActive(true);
			traitGunRepairShop.SetActive(false);
		}else if(district.progression_WeaponRepareShop >= 100)
		{
			traitArsenal3.SetActive(false);
			traitArsenal2.SetActive(false);
			traitArsenal.SetActive(false);
			traitGunRepairShop.SetActive(true);
		}else{
			traitArsenal3.SetActive(false);
			traitArsenal2.SetActive(false);
			traitArsenal.SetActive(false);
			traitGunRepairShop.SetActive(false);
		}
		if(district.progression_PoidsEtMesures >= 100)
		{
			traitpoidsetmesures.SetActive(true);
		}else{
			traitpoidsetmesures.SetActive(false);
		}
		// Magistrate training takes precedence over the basic justice reform, so at most one
		// justice marker is visible.
		if(district.progression_FormationMagistrats >= 100)
		{
			traitReformeJustice2.SetActive(true);
			traitReformeJustice.SetActive(false);
		}
		else if(district.progression_ReformeJustice >= 100)
		{
			traitReformeJustice2.SetActive(false);
			traitReformeJustice.SetActive(true);
		}else{
			traitReformeJustice2.SetActive(false);
			traitReformeJustice.SetActive(false);
		}
		if(district.progression_Telegraph >= 100)
		{
			traitTelegraph.SetActive(true);
		}else{
			traitTelegraph.SetActive(false);
		}
		if(district.progression_AntiSmugglingBrigade >= 100)
		{
			traitAntismugglingBrigade.SetActive(true);
		}else{
			traitAntismugglingBrigade.SetActive(false);
		}

		// These three trait markers are always hidden here, whatever the district holds.
		traitUniversity.SetActive(false);
		traitIndustry.SetActive(false);
		traitMines.SetActive(false);

		// The troop slots were hidden by the reset; each is re-shown with its unit's logo only
		// when a unit occupies the token.
		if(district.Armee1Token.unit != null)
		{
			TroupeA.SetActive(true);
			TroupeA.GetComponent<Image>().sprite = district.Armee1Token.unit.logounite;
		}
		if(district.Armee2Token.unit != null)
		{
			TroupeB.SetActive(true);
			TroupeB.GetComponent<Image>().sprite = district.Armee2Token.unit.logounite;
		}

		//Gérer si inondations, etc
		if(district.plague && district.flood){
			// At most one disaster icon is shown, and combinations are tested before single
			// events. Plague, flood and drought together give only ComboPestFlood. Earthquake plus
			// flood without plague gives only Earthquake, because earthquake is tested before
			// flood.
			ComboPestFlood.SetActive(true);
		}else if(district.hearthquake && district.plague){
			ComboPestEarthquake.SetActive(true);
		}
		else if(district.drough && district.plague){
			ComboPestDrought.SetActive(true);
			// The combo tooltip joins the drought description, the countdown label and
			// droughCountDown.
			DroughInfobulleCombo.InfobulleValue = I18n.DisplayText("drought_descr", true) + I18n.DisplayText("drought_CountDown", true) + " " + district.droughCountDown.ToString() + "</b></color>";
		}
		else if(district.plague && district.Refugees > 0){
			// Refugees count as present when their number is above zero, and the count itself is
			// written into the tooltip.
			ComboPestRefugees.SetActive(true);
			RefugeeInfobulleComboPlague.InfobulleValue = I18n.DisplayText("refugees_descr", true) + I18n.DisplayText("refugee_Count", true) + " " + district.Refugees.ToString() + "</b>" + I18n.DisplayText("refugge_countNote", true);
		}
		else if(district.hearthquake && district.Refugees > 0){
			ComboEarthquakeRefugees.SetActive(true);
			RefugeeInfobulleComboEathquake.InfobulleValue = I18n.DisplayText("refugees_descr", true) + I18n.DisplayText("refugee_Count", true) + " " + district.Refugees.ToString() + "</b>" + I18n.DisplayText("refugge_countNote", true);
		}
		else if(district.hearthquake){
			Earthquake.SetActive(true);
		}else if(district.flood){
			Flood.SetActive(true);
		}else if(district.plague){
			Pest.SetActive(true);
		}else if(district.drough){
			Drought.SetActive(true);
			DroughInfobulle.InfobulleValue = I18n.DisplayText("drought_descr", true) + I18n.DisplayText("drought_CountDown", true) + " " + district.droughCountDown.ToString() + "</b></color>";
		}else if(district.Refugees > 0){
			Refugees.SetActive(true);
			RefugeeInfobulle.InfobulleValue = I18n.DisplayText("refugees_descr", true) + I18n.DisplayText("refugee_Count", true) + " " + district.Refugees.ToString() + "</b>" + I18n.DisplayText("refugge_countNote", true);
		}

		//Route
		if(district.Roads == true)
		{
			// Unlike disasters, these feature icons are independent, so several can show at once.
			Route.SetActive(true);
		}
		if(district.Railways == true)
		{
			Rails.SetActive(true);
		}
		if(district.OpiumPlague == true)
		{
			OpiumFleau.SetActive(true);
		}
		if(district.OpiumCulture == true)
		{
			OpiumCulture.SetActive(true);
		}
		if(district.university == true)
		{
			Universite.SetActive(true);
		}
		if(district.SmugglingHub == true)
		{
			SmugglingHub.SetActive(true);
		}
		if(district.PortMajeur == true)
		{
			PortMajeur.SetActive(true);
		}
		if(district.ForeignRelief == true)
		{
			ForeignRelief.SetActive(true);
		}
		// Catholic and Protestant missions share a single icon.
		if(district.missionCatholique == true || district.missionProtestante == true)
		{
			Missions.SetActive(true);
		}
		if(district.MongolBanner == true)
		{
			MongolBanner.SetActive(true);
		}
		if(district.Steppe == true)
		{
			Steppe.SetActive(true);
		}
		if(district.TibetanHighlands == true)
		{
			TibetanHighlands.SetActive(true);
		}
		if(district.Desert == true)
		{
			Desert.SetActive(true);
		}
		if(district.OasisTown == true)
		{
			OasisTown.SetActive(true);
		}
		if(district.Khanate == true)
		{
			Khanate.SetActive(true);
		}
		// The holy mountain is recognised by reference equality with one specific district held by
		// SetUpAssociations, not by a flag.
		if(district == SetUpAssociations.setup.AmnyeMachen)
		{
			HolyMountain.SetActive(true);
		}
		if(district.Hui == true)
		{
			Hui.SetActive(true);
		}
		// Any positive monk count shows the monastery icon and puts the count in both its tooltip
		// and its score label.
		if(district.TibetanMonks > 0)
		{
			MajorMonastery.SetActive(true);
			MajorMonasteryInfobulle.InfobulleValue = I18n.DisplayText("Monasterytooltip", true) + " " + district.TibetanMonks.ToString();
			MajorMonasteryMonkScore.text = district.TibetanMonks.ToString();

		}
		// White Russians are displayed only while the game turn is below 414.
		if(district.WhiteRussians == true && GameSetUp.setup.Turn < 414)
		{
			WhiteRussians.SetActive(true);
		}
		if(district.InterestUK == true)
		{
			InfluenceUK.SetActive(true);
		}
		if(district.InterestFrance == true)
		{
			InfluenceFrance.SetActive(true);
		}
		if(district.InterestJapan == true)
		{
			InfluenceJapan.SetActive(true);
		}
		if(district.InterestUSA == true)
		{
			InfluenceUSA.SetActive(true);
		}
		if(district.InterestURSS == true)
		{
			InfluenceURSS.SetActive(true);
		}

		
		//Remplacer l'affichage des actions par le contenu nécessaire
		HideAllQuickActions();
		// Each instantiateActions call returns how many actions its category offers; the category
		// icon and its counter show only for a count above zero.
		int nbreActionsDef = instantiateActionsDefence(true);
		if(nbreActionsDef>0)
		{
			iconDefence.SetActive(true);
			nbreActionsDefence.text = nbreActionsDef.ToString();
		}else{
			iconDefence.SetActive(false);
		}
		int nbreActionsSoc = instantiateActionsSociety(true);
		if(nbreActionsSoc>0)
		{
			iconSociete.SetActive(true);
			nbreActionsSociete.text = nbreActionsSoc.ToString();
		}else{
			iconSociete.SetActive(false);
		}
		int nbreActionsEco = instantiateActionsEconomy(true);
		if(nbreActionsEco>0)
		{
			iconEconomy.SetActive(true);
			nbreActionsEconomy.text = nbreActionsEco.ToString();
		}else{
			iconEconomy.SetActive(false);
		}
		int nbreActionsFor = instantiateActionsForeign(true);
		if(nbreActionsFor>0)
		{
			iconForeign.SetActive(true);
			nbreActionsForeign.text = nbreActionsFor.ToString();
		}else{
			iconForeign.SetActive(false);
		}
		int nbreActionsMas = instantiateActionsMasses(true);
		if(nbreActionsMas>0)
		{
			iconMasses.SetActive(true);
			nbreActionsMasses.text = nbreActionsMas.ToString();
		}else{
			iconMasses.SetActive(false);
		}
		
		// Tooltips are updated after all five categories have been rebuilt.
		UpdateQuickActionsInfobulles();

		// The masses button appears for the communist or Soviet faction (matched by name), for
		// mystical rebel factions, for GMD Wuhan once killLandlords is set, or for factions with
		// the Gologs flag.
		if(GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionSovietUnion" || GameSetUp.setup.PJ.faction.mysticalRebelsFaction || (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.GMDWuhan && SetUpAssociations.setup.GMDWuhan.killLandlords))
		{
			MassesBtn.gameObject.SetActive(true);
		}
		else if(GameSetUp.setup.PJ.faction.Gologs)
		{
			MassesBtn.gameObject.SetActive(true);
		}else
		{
			MassesBtn.gameObject.SetActive(false);
		}
		// An open resources panel takes precedence over the policies panel in this first refresh.
		if(PanelRessources.activeInHierarchy)
		{
			ShowDetailedRessources();
		}else if(PanelPolicies.activeInHierarchy)
		{
			ShowDetailedPolicies();
		}
		// tutodone makes the district tutorial fire only once for this manager instance.
		if(GameSetUp.setup.tutorialOn && !tutodone)
		{
			tutodone = true;
			tutomanager.tutoDistricts();
		}
		if(district.province.owner != null)
		{
			// An unowned province gets a blue tint with alpha 0, which makes it fully transparent.
			provinceSR.color = district.province.owner.factionColor;
		}else
		{
			provinceSR.color = new Color(0.078f,0.560f,1,0);
		}
		



		if(GameSetUp.setup.headOnTips)
		{
			// At most one head-on tip opens per call, with the steppe tip checked first. Neither
			// tip opens while the tip panel is already active, and the monastery tip needs at
			// least 10 monks.
			if(district.Steppe && !TutoManager.manager.SteppeTipDone && !TutoManager.manager.HeadOnTipPanel.activeInHierarchy)
			{
				TutoManager.manager.SteppeTipDone = true;
				TutoManager.manager.HeadOnTipPanel.SetActive(true);
				TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("Steppeheadontitle", true);
				TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("Steppeheadondescription", true);
			}
			else if(district.TibetanMonks >= 10 && !TutoManager.manager.MonasterTipDone && !TutoManager.manager.HeadOnTipPanel.activeInHierarchy)
			{ 
				TutoManager.manager.SteppeTipDone = true;
				TutoManager.manager.HeadOnTipPanel.SetActive(true);
				TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("MonasteriesHeadonTitle", true);
				TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("MonasteriesHeadonTexte", true);
				TutoManager.manager.MonasterTipDone = true;
			}

		}
		//refresh all affichages
		if(PanelProvince.activeInHierarchy)
		{
			// Any sub-panels still open are redrawn so they reflect the newly active district.
			DisplayProvinceDatas();
		}
		if(PanelRessources.activeInHierarchy)
		{
			ShowDetailedRessources();
		}		
		if(PanelPolicies.activeInHierarchy)
		{
			ShowDetailedPolicies();
		}
		if(CommunistPanel.activeInHierarchy)
		{
			ShowCCPActivity();
		}
	}



	/// <summary>
	/// Every relation lookup is indexed by the player's faction, so that faction must be a key in
	/// all five relation dictionaries.
	/// </summary>
	public void DisplayScores(ProvinceSpots district)
	{
		string leColor = "";
		//Score Travailleurs
		leColor = GetColor(district.WorkersRelationsFactions[GameSetUp.setup.PJ.faction]);
		// Each relation line is wrapped between the GetColor prefix and a closing color tag, so
		// the colour depends on the score value.
		txtRelationsWorkers.text = leColor + I18n.DisplayText("relationWorkers", true) + " " + district.WorkersRelationsFactions[GameSetUp.setup.PJ.faction].ToString() + "</color>";
		//Score Paysans
		leColor = GetColor(district.PeasantsRelationsFactions[GameSetUp.setup.PJ.faction]);
		txtRelationsPeasants.text = leColor + I18n.DisplayText("relationPeasants", true) + " " + district.PeasantsRelationsFactions[GameSetUp.setup.PJ.faction].ToString() + "</color>";
		//Score Gentry
		leColor = GetColor(district.GentryRelationsFactions[GameSetUp.setup.PJ.faction]);
		txtRelationsGentry.text = leColor + I18n.DisplayText("relationGentry", true) + " " +  district.GentryRelationsFactions[GameSetUp.setup.PJ.faction].ToString() + "</color>";
		//Score merchants
		leColor = GetColor(district.MerchantsRelationsFactions[GameSetUp.setup.PJ.faction]);
		txtRelationsMerchants.text = leColor + I18n.DisplayText("relationMerchants", true) + " " + district.MerchantsRelationsFactions[GameSetUp.setup.PJ.faction].ToString() + "</color>";
		//Score students
		leColor = GetColor(district.StudentsRelationsFactions[GameSetUp.setup.PJ.faction]);
		txtRelationsStudents.text = leColor + I18n.DisplayText("relationStudents", true) + " " + district.StudentsRelationsFactions[GameSetUp.setup.PJ.faction].ToString() + "</color>";

		txtVitalite.text = I18n.DisplayText("districtvitalite", true) + " " +  district.vitalite.ToString() + "%";
		txtTradition.text = I18n.DisplayText("districttradition", true) + " " +  district.tradition.ToString()+ "%";
		// Shows the troop capacity computed by the district.
		txtNbreSupportedTroops.text = district.GetNumberOfTroopsCanSupport().ToString();
		// Display Bandits
		if(district.Bandits <= 0)
		{
			// A zero or negative bandit count is shown as the localized "none" text rather than a
			// number.
			txtNbreBandits.text = I18n.DisplayText("BanditNone", true);
		}
		else{
			txtNbreBandits.text = district.Bandits.ToString();
		}

		// Display Progress
		string progressPolicies = DisplayPoliciesProgress(district, false);
		// The progress text comes from DisplayPoliciesProgress called with false and is appended
		// directly after the localized heading.
		txtPolicies.text = I18n.DisplayText("DistrictPolicies", true) + progressPolicies;		

		//Display Revenues
		district.CalculateRevenus();
		// CalculateRevenus runs just before this so the totals and per-sector revenues printed
		// here are current.
		txtRevenues.text = I18n.DisplayText("districtrevenustitle", true);
		txtRevenues.text = txtRevenues.text + "\n\n<b>" + I18n.DisplayText("districtrevenustotal", true) + district.TotalRevenues.ToString() +"</b>\n";
		txtRevenues.text = txtRevenues.text + I18n.DisplayText("EntretienBase", true) + district.TotalUpkeep.ToString() +"</b>\n";
		txtRevenues.text = txtRevenues.text + I18n.DisplayText("districtrevenusagriculture", true) + district.revenusAgriculture.ToString() +"\n";
		txtRevenues.text = txtRevenues.text + I18n.DisplayText("districtrevenuscommerce", true) + district.revenusTaxesCommerce.ToString() +"\n";
		txtRevenues.text = txtRevenues.text + I18n.DisplayText("districtrevenusopium", true) + district.revenusOpium.ToString() +"\n";
		txtRevenues.text = txtRevenues.text + I18n.DisplayText("districtrevenusmines", true) + district.revenusMines.ToString() +"\n";
		txtRevenues.text = txtRevenues.text + I18n.DisplayText("districtrevenusindustrie", true) + district.revenusIndustrie.ToString() +"\n";

		// A missing tax collector on an owned district is filled in with the owner's faction
		// leader, and this is stored on the district, not just displayed.
		if(district.TaxeCollector == null && district.owner != null)
		{
			district.TaxeCollector = district.owner.GetFactionLeader();
		}

		// The collector can still be null when the district is unowned or the leader lookup
		// returns null; the portrait block is then hidden.
		if(district.TaxeCollector == null)
		{
			txtTaxCollector.text = I18n.DisplayText("taxecollectornone", true);
			TaxCollector.SetActive(false);
		}else{
			txtTaxCollector.text =  I18n.DisplayText("taxecollector", true) + I18n.DisplayText(district.TaxeCollector.nom, true);
			ImgTaxCollector.sprite = district.TaxeCollector.miniPortrait;
			TaxCollector.SetActive(true);
		}
	}
}
