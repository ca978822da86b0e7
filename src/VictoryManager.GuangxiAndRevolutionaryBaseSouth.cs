/*
 * Builds the victory-condition report for several scenario sides and scores each one in victory
 * points. Each public method reads game state from SetUpAssociations.setup, GameSetUp.setup,
 * ListManager.manager and members of this class. It then writes a rich-text summary using Unity
 * <b> and <u> tags, with each row prefixed by VCMet or VCnotMet. Points are tallied in a local VP,
 * copied into the VP field, and followed by the text of VictoryType(). The methods do not call one
 * another, and each one overwrites the VP field, so the last method called sets it.
 */
using UnityEngine;

public partial class VictoryManager : MonoBehaviour
{
	/// <summary>
	/// Yunnan-side score: +3 when Yunnan income is at least 1000, plus one point per 10,000 Yunnan
	/// manpower, minus 2 for each Yunnan district not held by CliqueYunnan, plus 1 for each Guangxi
	/// district held by GameSetUp.setup.PJ's faction. For example, income 1200, manpower 34,000,
	/// one lost district and two Guangxi districts gives 3 + 3 − 2 + 2 = 6.
	/// </summary>
	public string FightForGuangxi_Yunnan()
	{
		string returnText = "";
		int VP = 0;
		// Income counts only the Yunnan province, not everything CliqueYunnan earns elsewhere.
		int YunnanRevenus = SetUpAssociations.setup.CliqueYunnan.CountFactionIncomeForProvince(SetUpAssociations.setup.Yunnan);
		int YunnanForces = SetUpAssociations.setup.CliqueYunnan.CountFactionManpower();
		// The float product is floored before the cast, so 25,000 men gives 2.5 and then 2 points,
		// and anything under 10,000 gives 0.
		int VPforces = (int)Mathf.Floor((float)YunnanForces * 0.0001f);
		int troughPart = 0;
		// Any owner other than CliqueYunnan counts, so each district held by any other faction
		// adds one.
		foreach (ProvinceSpots district in SetUpAssociations.setup.Yunnan.ListeDistricts)
		{
			if (district.owner != SetUpAssociations.setup.CliqueYunnan)
			{
				troughPart++;
			}
		}

		returnText = "<b>"+I18n.DisplayText("VC")+"</b>\n\n";
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiRevenusYunnan") + "</u>\n";
		// The test is strict, so income of exactly 1000 already meets the condition.
		if (YunnanRevenus < 1000)
		{
			returnText = returnText + VCnotMet+ I18n.DisplayText("VCfightGuangxiRevenusYunnanB") + " " + YunnanRevenus.ToString() + "\n";
		}
		else
		{
			returnText = returnText + VCMet + I18n.DisplayText("VCfightGuangxiRevenusYunnanB") + " " + YunnanRevenus.ToString() + "\n";
			VP += 3;
		}

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiForcesYunnan") + "</u>\n";
		// This row is always marked met, because the points scale with manpower rather than
		// passing or failing.
		returnText = returnText + VCMet + "\n" + I18n.DisplayText("VCfightGuangxiForcesYunnanB") + " " + YunnanForces.ToString()+" ("+VPforces.ToString() + I18n.DisplayText("VCpts")+")"+"\n";
		VP += VPforces;

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiLostYunnanTerritories") + "</u>\n";
		// The detail line is shown only when districts were lost. The subtraction below runs every
		// time but removes 0 when none were lost; three lost districts cost 6 points.
		if (troughPart > 0)
		{
			returnText = returnText + VCnotMet + I18n.DisplayText("VCfightGuangxiLostYunnanTerritoriesB") + " " + troughPart.ToString() + " (-"+(troughPart*2).ToString()+ I18n.DisplayText("VCpts")+")"+ "\n";
		}
		VP -= (troughPart * 2);

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts") + "</u>\n";
		int district3 = 0;
		// Guangxi here is a member of this class, not SetUpAssociations.setup.Guangxi. Each
		// district whose owner equals the faction on GameSetUp.setup.PJ adds one point.
		foreach (ProvinceSpots district2 in Guangxi.ListeDistricts)
		{
			if (district2.owner == GameSetUp.setup.PJ.faction)
			{
				district3++;
			}
		}
		returnText = returnText + VCMet + district3.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone") + "\n";
		VP += district3;

		// The local VP shadows the field of the same name. The final tally is stored in the field
		// before VictoryType() is appended.
		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// Guizhou-side score: +1 for each Guizhou district whose drough flag is false, +3 when the
	/// average tradition is at least 90, and −2 for each Guizhou district not owned by
	/// factionGuizhou.
	/// </summary>
	public string FightForGuangxi_Guizhou()
	{
		string returnText = "";
		int VP = 0;
		int FreeOfUnrest = 0;
		int countDrought = 0;
		int traditionTotal = 0;
		int TraditionAverage = 0;
		foreach (ProvinceSpots district in SetUpAssociations.setup.Guizhou.ListeDistricts)
		{
			traditionTotal += district.tradition;
			// The counter goes up for districts where the flag is false, and that count is the
			// points granted for the hunger condition.
			if (!district.drough)
			{
				countDrought++;
			}
		}
		// The average is computed only when the total is positive, which also avoids dividing by
		// an empty district list. Otherwise it stays 0 and fails the 90 test. Integer division
		// truncates, so 95, 90 and 88 give 273 / 3 = 91, which passes.
		if (traditionTotal > 0)
		{
			TraditionAverage = traditionTotal / SetUpAssociations.setup.Guizhou.ListeDistricts.Count;
		}
		int countLostTerrritories = 0;
		// This is a second pass over the same districts, counting those held by any faction other
		// than factionGuizhou.
		foreach (ProvinceSpots district2 in SetUpAssociations.setup.Guizhou.ListeDistricts)
		{
			if (district2.owner != SetUpAssociations.setup.factionGuizhou)
			{
				countLostTerrritories++;
			}
		}
		returnText = "<b>"+I18n.DisplayText("VC")+"</b>\n\n";
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiFreeFromHunger") + "</u>\n";
		returnText = returnText + VCMet + "\n" + I18n.DisplayText("VCfightGuangxiFreeFromHungerB") + " " + countDrought.ToString() + "\n";
		VP += countDrought;

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiRespectTraditions") + "</u>\n";
		if (TraditionAverage < 90)
		{
			returnText = returnText + VCnotMet + I18n.DisplayText("VCfightGuangxiRespectTraditionsB") + " " + TraditionAverage.ToString() + "\n";
		}
		else
		{
			returnText = returnText + VCMet + I18n.DisplayText("VCfightGuangxiRespectTraditionsB") + " " + TraditionAverage.ToString() + "\n";
			VP += 3;
		}

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiLostGuizhouTerritories") + "</u>\n";
		if (countLostTerrritories > 0)
		{
			// The detail line reuses the Yunnan text key, with the count and its doubled penalty.
			returnText = returnText + VCnotMet + I18n.DisplayText("VCfightGuangxiLostYunnanTerritoriesB") + " " + countLostTerrritories.ToString() + " (-"+(countLostTerrritories*2).ToString()+ I18n.DisplayText("VCpts")+")" + "\n";
		}
		VP -= (countLostTerrritories * 2);
		this.VP = VP;

		returnText = returnText + "\n" + VCMet +  VictoryType();
		return returnText;

	}

	/// <summary>
	/// GMD score for Guangdong: +1 per Guangdong district GMD owns, +3 or −6 depending on the Hong
	/// Kong strike damage band, −1 per district where GMD's merchant or gentry relation is under
	/// 50, and −10 if GMD does not own Guangzhou.
	/// </summary>
	public string GMD_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;

		returnText = "<b>"+I18n.DisplayText("VC")+"</b>\n\n";

		int count1 = 0;
		foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
		{
			if (district.owner == SetUpAssociations.setup.GMD)
			{
				count1++;
			}
		}
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCGuangDongControlled") + "</u>\n";
		// There is no else branch, so with zero districts only the heading is shown and 0 points
		// are added.
		if (count1 > 0)
		{
			returnText = returnText + VCMet + count1.ToString() + I18n.DisplayText("VCGuangDongControlleddone") + "\n";
		}
		VP += count1;

		// The three tests split HongKongStrikeDamages into bands where exactly one applies:
		// 1500–2000 inclusive gives +3, below 1500 gives −6 and above 2000 gives −6. Every band's
		// heading is still printed. For example, 1800 scores +3 and 2400 scores −6.
		if( HongKongStrikeDamages>= 1500 && HongKongStrikeDamages <= 2000)
        {
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCHonkKongStrike") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCHonkKongStrikeDone") + HongKongStrikeDamages.ToString() + "\n";
			VP += 3;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCHonkKongStrike") + "</u>\n";
		}
		if (HongKongStrikeDamages < 1500)
        {
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCHonkKongStrikeToLow") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCHonkKongStrikeDone") + HongKongStrikeDamages.ToString() + "\n";
			VP -= 6;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCHonkKongStrikeToLow") + "</u>\n";
		}
		if (HongKongStrikeDamages > 2000)
        {
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCHonkKongStrikeTooMuch") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCHonkKongStrikeDone") + HongKongStrikeDamages.ToString() + "\n";
			VP -= 6;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCHonkKongStrikeTooMuch") + "</u>\n";
		}
		
		int count2 = 0;
		foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
		{
			// Hong Kong and Macao are left out, so only the other Guangdong districts can cost
			// points. Each district whose GMD merchant relation is below 50 removes one point.
			if (district.MerchantsRelationsFactions[SetUpAssociations.setup.GMD] < 50 && district != SetUpAssociations.setup.HongKongDistrict && district != SetUpAssociations.setup.Macao)
			{
				count2++;
			}
		}
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCGuangdongHighInfluenceOverMerchants") + "</u>\n";
		if (count2 > 0)
		{
			// Here VCMet marks that the penalty row applies and points were removed.
			returnText = returnText + VCMet + I18n.DisplayText("VCGuangdongHighInfluenceOverMerchantsdone") + " " + count2.ToString() + "\n";
			VP -= count2;
		}
		else
        {
			returnText = returnText + VCnotMet + I18n.DisplayText("VCGuangdongHighInfluenceOverMerchantsdone") +   count2.ToString() + "\n";
		}

		int count3 = 0;
		foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
		{
			// This mirrors the merchant check using the gentry relation, also under 50, with the
			// same two districts excluded and −1 each.
			if (district.GentryRelationsFactions[SetUpAssociations.setup.GMD] < 50 && district != SetUpAssociations.setup.HongKongDistrict && district != SetUpAssociations.setup.Macao)
			{
				count3++;
			}
		}
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCGuangdongHighInfluenceOverGentry") + "</u>\n";
		if (count3 > 0)
		{
			returnText = returnText + VCMet + I18n.DisplayText("VCGuangdongHighInfluenceOverGentrydone") + count3.ToString() + "\n";
			VP -= count3;
		}
		else
		{
			returnText = returnText + VCnotMet + I18n.DisplayText("VCGuangdongHighInfluenceOverGentrydone") + count3.ToString() + "\n";
		}

		// The −10 applies whenever anyone other than GMD owns Guangzhou.
		if (SetUpAssociations.setup.Guangzhou.owner != SetUpAssociations.setup.GMD)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGuangdongLoseGuangzhou") + "</u>\n";
			VP -= 10;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGuangdongLoseGuangzhou") + "</u>\n";
		}



		// The total is stored in the field before VictoryType() is appended.
		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// Communist score for Guangdong. It sums the Hong Kong damage thresholds, the strike committee
	/// state, relations with the strike committee and the Komintern compound, the average relation
	/// with Hong Kong associations, peasant support in Guangdong districts, and a Guangzhou
	/// ownership penalty.
	/// </summary>
	public string CCP_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;

		returnText = "<b>" + I18n.DisplayText("VC") + "</b>\n\n";

		// The tests here and below are complementary at 2000. Damage of 2000 or more nets +3, and
		// anything lower nets −8.
		if (HongKongStrikeDamages >= 2000)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomy") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomyDone") + HongKongStrikeDamages.ToString() + "\n";
			VP += 3;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomy") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomyDone") + HongKongStrikeDamages.ToString() + "\n";
		}
		if (HongKongStrikeDamages < 2000)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCCCPHonkKongStrikeToLow") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCCPHonkKongStrikeToLowdone") + HongKongStrikeDamages.ToString() + "\n";
			VP -= 8;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCCCPHonkKongStrikeToLow") + "</u>\n";
		}

		// Both conditions must hold: the committee's enGreve flag is set and its vitalite is above
		// zero. Together they grant a single point.
		if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite > 0)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCCCPGuangdongEndlessStrike") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCCPGuangdongEndlessStrikedone") + "\n";
			VP += 1;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCCCPGuangdongEndlessStrike") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCCCPGuangdongEndlessStrikedoneB") + "\n";
		}

		// The +3 needs both relations at 100 or more. Otherwise no points are given, and each of
		// the two relations is listed with its own met or not-met mark.
		if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(Communists) >= 100 && SetUpAssociations.setup.KominternCompound.GetFactionMaxRelation(Communists) >= 100)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCCCPMasterOfCanton") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCCPMasterOfCantonStrikeCommittee") + " " + SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(Communists).ToString() + "\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCCPMasterOfCantonKominternCompound") + " " + SetUpAssociations.setup.KominternCompound.GetFactionMaxRelation(Communists).ToString() + "\n";
			VP += 3;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCCCPMasterOfCanton") + "</u>\n";
			if (SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(Communists) >= 100)
            {
				returnText = returnText + VCMet + I18n.DisplayText("VCCCPMasterOfCantonStrikeCommittee") + " " + SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(Communists).ToString() + "\n";
			}
			else
            {
				returnText = returnText + VCnotMet + I18n.DisplayText("VCCCPMasterOfCantonStrikeCommittee") + " " + SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.GetFactionMaxRelation(Communists).ToString() + "\n";
			}
			if (SetUpAssociations.setup.KominternCompound.GetFactionMaxRelation(Communists) >= 100)
			{
				returnText = returnText + VCMet + I18n.DisplayText("VCCCPMasterOfCantonKominternCompound") + " " + SetUpAssociations.setup.KominternCompound.GetFactionMaxRelation(Communists).ToString() + "\n";
			}
			else
			{
				returnText = returnText + VCnotMet + I18n.DisplayText("VCCCPMasterOfCantonKominternCompound") + " " + SetUpAssociations.setup.KominternCompound.GetFactionMaxRelation(Communists).ToString() + "\n";
			}
		}

		int countAssociation = 0;
		int totalScore = 0;
		int finalaverage = 0;
		// Only associations flagged factory or revolutionary go into the average. All others in
		// HongKong.listAssocs are skipped.
		foreach (AssociationManager assoc in SetUpAssociations.setup.HongKong.listAssocs)
		{
			if (assoc.factory || assoc.revolutionary)
			{
				countAssociation++;
				totalScore += assoc.GetFactionMaxRelation(Communists);
			}
		}
		// With no qualifying associations the average stays 0, which fails the 75 test. Integer
		// division truncates, so scores of 80 and 71 give 151 / 2 = 75, which passes.
		if (countAssociation != 0)
		{
			finalaverage = totalScore / countAssociation;
		}
		if (finalaverage >= 75)
		{
			returnText = returnText + VCMet +"\n<u>" + I18n.DisplayText("VCCCPMasterOfHongKong") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCCPMasterOfHongKongdone") + " " + finalaverage.ToString() + "\n";
			VP += 3;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCCCPMasterOfHongKong") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCCCPMasterOfHongKongdone")+" "+ finalaverage.ToString()+ "\n";
		}


		int countDistricts = 0;
		foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
		{
			// Each Guangdong district other than Hong Kong and Macao where the Communist peasant
			// relation is 75 or more adds one point.
			if (district.PeasantsRelationsFactions[Communists] >= 75 && district != SetUpAssociations.setup.HongKongDistrict && district != SetUpAssociations.setup.Macao)
			{
				countDistricts++;
			}
		}
		if (countDistricts > 0)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCCPMasterOfGuangdong") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCCPMasterOfGuangdongDone")+ " " + countDistricts.ToString()+ "\n";
			VP += countDistricts;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCCPMasterOfGuangdong") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCCPMasterOfGuangdongDone") + " " + countDistricts.ToString() + "%\n";
		}

		// The −10 applies only when Guangzhou belongs to a third party. Ownership by either GMD or
		// SetUpAssociations.setup.Communists avoids it.
		if (SetUpAssociations.setup.Guangzhou.owner != SetUpAssociations.setup.GMD && SetUpAssociations.setup.Guangzhou.owner != SetUpAssociations.setup.Communists)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCCCPGuangdongLoseGuangzhou") + "</u>\n";
			VP -= 10;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCCCPGuangdongLoseGuangzhou") + "</u>\n";
		}



		// The total is stored in the field before VictoryType() is appended.
		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// Yunnan score in the Guangdong scenario: +3 for Yunnan income of at least 1200, +1 per
	/// Guangxi district held by GameSetUp.setup.PJ's faction, −5 if that faction does not own
	/// Guangzhou, and −1 per district GMD holds.
	/// </summary>
	public string Yunnan_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;
		int YunnanRevenus = SetUpAssociations.setup.CliqueYunnan.CountFactionIncomeForProvince(SetUpAssociations.setup.Yunnan);
		int YunnanForces = SetUpAssociations.setup.CliqueYunnan.CountFactionManpower();
		int VPforces = (int)Mathf.Floor((float)YunnanForces * 0.0001f);
		int troughPart = 0;

		foreach (ProvinceSpots district in SetUpAssociations.setup.Yunnan.ListeDistricts)
		{
			if (district.owner != SetUpAssociations.setup.CliqueYunnan)
			{
				troughPart++;
			}
		}

		returnText = "<b>"+I18n.DisplayText("VC")+"</b>\n\n";
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiRevenusYunnan2") + "</u>\n";
		// The threshold here is 1200, higher than the 1000 used in FightForGuangxi_Yunnan, and the
		// text keys carry a 2 suffix.
		if (YunnanRevenus < 1200)
		{
			returnText = returnText + VCnotMet + I18n.DisplayText("VCfightGuangxiRevenusYunnanB2") + " " + YunnanRevenus.ToString() + "\n";
		}
		else
		{
			returnText = returnText + VCMet + I18n.DisplayText("VCfightGuangxiRevenusYunnanB2") + " " + YunnanRevenus.ToString() + "\n";
			VP += 3;
		}

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts") + "</u>\n";
		int district3 = 0;
		foreach (ProvinceSpots district2 in Guangxi.ListeDistricts)
		{
			if (district2.owner == GameSetUp.setup.PJ.faction)
			{
				district3++;
			}
		}
		returnText = returnText + VCMet + district3.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone") + "\n";
		VP += district3;


		// The −5 applies when Guangzhou is owned by anyone but the faction on GameSetUp.setup.PJ.
		if (SetUpAssociations.setup.Guangzhou.owner != GameSetUp.setup.PJ.faction)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCGuangzhouUncontrolled") + "</u>\n";
			VP -= 5;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCGuangzhouUncontrolled") + "</u>\n";
		}
		// CountFactionDistricts() is called three times, for the test, the display and the
		// penalty. GMD holding 4 districts costs 4 points.
		if (SetUpAssociations.setup.GMD.CountFactionDistricts() > 0)
		{
			returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCGMDControlledTerritories") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCGMDControlledTerritoriesDone") + " " + SetUpAssociations.setup.GMD.CountFactionDistricts().ToString() + "\n";
			VP -= SetUpAssociations.setup.GMD.CountFactionDistricts();
		}
		else
		{
			returnText = returnText + VCnotMet + "\n<u>" + I18n.DisplayText("VCGMDControlledTerritories") + "</u>\n";
		}

		this.VP = VP;
		returnText = returnText + "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// Guangxi score in the Guangdong scenario: +1 per Guangxi district held by
	/// GameSetUp.setup.PJ's faction, +3 when NewGuangxiClique's Guangxi income reaches 1000, and −5
	/// if GMD does not own Guangzhou.
	/// </summary>
	public string Guangxi_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;
		// Income is always read for NewGuangxiClique within Guangxi, whichever faction the
		// district count below uses.
		int revenusGuangxi = SetUpAssociations.setup.NewGuangxiClique.CountFactionIncomeForProvince(SetUpAssociations.setup.Guangxi);

		returnText = "<b>" + I18n.DisplayText("VC") + "</b>\n\n";

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts") + "</u>\n";
		int district3 = 0;
		foreach (ProvinceSpots district2 in Guangxi.ListeDistricts)
		{
			if (district2.owner == GameSetUp.setup.PJ.faction)
			{
				district3++;
			}
		}
		returnText = returnText + VCMet + district3.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone") + "\n";
		VP += district3;

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCRevenusGuangxi") + "</u>\n";
		if (revenusGuangxi < 1000)
		{
			returnText = returnText + VCnotMet + I18n.DisplayText("VCRevenusGuangxiB")+ " " + revenusGuangxi.ToString() + "\n";
		}
		else
		{
			returnText = returnText + VCMet + I18n.DisplayText("VCRevenusGuangxiB") + " " + revenusGuangxi.ToString() + "\n";
			VP += 3;
		}
	
		// The −5 applies whenever Guangzhou's owner is not GMD, including when this side holds it.
		if (SetUpAssociations.setup.Guangzhou.owner != SetUpAssociations.setup.GMD)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGMDLosesGuangzhou") + "</u>\n";
			VP -= 5;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGMDLosesGuangzhou") + "</u>\n";

		}




		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// FactionChenJiongming score: +1 per Guangdong district it owns, +3 if it owns Guangzhou, and
	/// −1 per started thousand of manpower among factions allied with GMD.
	/// </summary>
	public string ChenJiongming_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;

		returnText = "<b>" + I18n.DisplayText("VC") + "</b>\n\n";

		int count1 = 0;
		foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
		{
			if (district.owner == SetUpAssociations.setup.FactionChenJiongming)
			{
				count1++;
			}
		}
		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCGuangDongControlled") + "</u>\n";
		// Unlike the GMD method, a count of zero still prints a not-met line.
		if (count1 > 0)
		{
			returnText = returnText + VCMet + count1.ToString() + I18n.DisplayText("VCGuangDongControlleddone") + "\n";
		}
		else
		{
			returnText = returnText + VCnotMet + count1.ToString() + I18n.DisplayText("VCGuangDongControlleddone") + "\n";
		}
		VP += count1;

		if (SetUpAssociations.setup.Guangzhou.owner == SetUpAssociations.setup.FactionChenJiongming)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGuangdongRevolutionaryBaseGuangzhouTaken") + "</u>\n";
			VP += 3;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGuangdongRevolutionaryBaseGuangzhouTaken") + "</u>\n";
		}

		int countGMDForces = 0;
		int countGMDVP = 0;
		// Manpower is summed over every faction in ListManager's list for which CheckAlliance(GMD)
		// returns true.
		foreach (FactionManager faction in ListManager.manager.GetListFactions())
		{
			if (faction.CheckAlliance(GMD))
			{			
				countGMDForces += faction.CountFactionManpower();
			}
		}
		// Adding 999 before dividing rounds up for non-negative totals: 0 gives 0, 1 gives 1, 1000
		// gives 1 and 1001 gives 2. Any remaining allied manpower therefore costs at least one
		// point.
		countGMDVP = (countGMDForces + 999) / 1000;
		if (countGMDVP > 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGuangdongRevolutionaryBaseStillGMDunits") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCGuangdongRevolutionaryBaseStillGMDunitsB") + " " + countGMDForces.ToString() + "\n";
			VP -= countGMDVP;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGuangdongRevolutionaryBaseStillGMDunits") + "</u>\n";
		}


		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	public string DengBenYin_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;

		returnText = "<b>" + I18n.DisplayText("VC") + "</b>\n\n";

		// One point per 100 of income, truncated, so 250 gives 2. When income is zero or less,
		// this section prints nothing and adds nothing.
		int count1 = FactionfactionDengBenYin.CountFactionIncome();
		int count2 = (int)(count1 * 0.01f);
		if (count1 > 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCDengBenYinMonthlyIncome") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCDengBenYinMonthlyIncomeB") + " " + count1.ToString() + "\n";
			VP += count2;
		}

		// These five named districts are checked one by one. Each one not owned by
		// FactionfactionDengBenYin costs one point.
		System.Collections.Generic.List<ProvinceSpots> list = new System.Collections.Generic.List<ProvinceSpots>();
		list.Add(SetUpAssociations.setup.Yangjiang);
		list.Add(SetUpAssociations.setup.Maoming);
		list.Add(SetUpAssociations.setup.Leizhou);
		list.Add(SetUpAssociations.setup.Beihai);
		list.Add(SetUpAssociations.setup.Qinzhou);
		int count3 = 0;
		foreach (ProvinceSpots district in list)
		{
			if (district.owner != FactionfactionDengBenYin)
            {
				count3++;
            }
		}
		if (count3 > 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCDengBenYinHoldingGroundInGuangdong") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCDengBenYinHoldingGroundInGuangdongB") + " " + count3.ToString() + "\n";
			VP -= count3;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCDengBenYinHoldingGroundInGuangdong") + "</u>\n";
		}

		int count4 = 0;
		// Manpower counts every faction for which CheckAlliance(FactionfactionDengBenYin) returns
		// true. A total of 200,000 or more grants +3.
		foreach (FactionManager faction in ListManager.manager.GetListFactions())
		{
			if (faction.CheckAlliance(FactionfactionDengBenYin))
			{
				count4 += faction.CountFactionManpower();
			}
		}
		if (count4 >= 200000)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCDengBenYinStrongArmy") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCDengBenYinStrongArmyB") + " " + count4.ToString() + "\n";
			VP += 3;
		}
		else
        {
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCDengBenYinStrongArmy") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCDengBenYinStrongArmyB") + " " + count4.ToString() + "\n";
		}



		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// YangXimin score: one point per 1000 of combined Argent, one point per started 10,000 of
	/// FactionYangXimin manpower, or −10 when that manpower is gone.
	/// </summary>
	public string YangXimin_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;

		returnText = "<b>"+I18n.DisplayText("VC") + "</b>\n\n";

		// The treasure adds together the Argent of two setup entries, YangXimin and LiuZhenhuan.
		int count1 = SetUpAssociations.setup.YangXimin.Argent + SetUpAssociations.setup.LiuZhenhuan.Argent;
		if (count1 > 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCYangXiminTreasure") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCYangXiminTreasureB") + " " + count1.ToString() + "\n";
			// The cast truncates, so 2,500 gives 2 points and anything under 1000 gives 0.
			VP += (int)(count1 * 0.001f);
		}
		else
        {
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCYangXiminTreasure") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCYangXiminTreasureB") + " " + count1.ToString() + "\n";
		}


		int count2 = FactionYangXimin.CountFactionManpower();
		// Ceil rounds up, so 15,000 men gives 1.5 and then 2 points, and even 1 man gives 1.
		int count3 = (int)Mathf.Ceil(count2 * 0.0001f);
		if (count2 > 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCYangXiminGiantArmy") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCYangXiminGiantArmyB") + " " + count2.ToString() + "\n";
			VP += count3;
			// While any army remains, the annihilation row is printed as not met within this same
			// branch.
			returnText = returnText + VCnotMet + "\n\n<u>"+ I18n.DisplayText("VCYangXiminAnihilatedArmy")+ "</u>\n";
		}
		else
		{
			// A manpower of zero or less takes this branch and costs 10 points, with no army
			// points.
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCYangXiminAnihilatedArmy") + "</u>\n";
			VP -= 10;
		}



		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

	/// <summary>
	/// ShenHongying score: +1 per Guangxi district held by GameSetUp.setup.PJ's faction, one point
	/// per 1000 Argent, and −10 when FactionShenHongying has no manpower left.
	/// </summary>
	public string ShenHongying_GuangdongRevolutionaryBase()
	{
		string returnText = "";
		int VP = 0;

		returnText = "<b>" + I18n.DisplayText("VC") + "</b>\n\n";

		returnText = returnText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts") + "</u>\n";
		int district3 = 0;
		foreach (ProvinceSpots district2 in Guangxi.ListeDistricts)
		{
			if (district2.owner == GameSetUp.setup.PJ.faction)
			{
				district3++;
			}
		}
		returnText = returnText + VCMet + district3.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone") + "\n";
		VP += district3;

		int count1 = SetUpAssociations.setup.ShenHongying.Argent;
		if (count1 > 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCShenHongyingTreasure") + "</u>\n";
			returnText = returnText + VCMet + I18n.DisplayText("VCShenHongyingTreasureB") + " " + count1.ToString() + "\n";
			// The cast truncates, so 1,999 Argent gives 1 point.
			VP += (int)(count1 * 0.001f);
		}
		else
		{
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCShenHongyingTreasure") + "</u>\n";
			returnText = returnText + VCnotMet + I18n.DisplayText("VCShenHongyingTreasureB") + " " + count1.ToString() + "\n";
		}

		// The annihilation row reuses the YangXimin text key. Manpower of zero or less costs 10
		// points.
		if (FactionShenHongying.CountFactionManpower() <= 0)
		{
			returnText = returnText + VCMet + "\n\n<u>" + I18n.DisplayText("VCYangXiminAnihilatedArmy") + "</u>\n";
			VP -= 10;
		}
		else
		{
			returnText = returnText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCYangXiminAnihilatedArmy") + "</u>\n";
		}


		// The total is stored in the field before VictoryType() is appended.
		this.VP = VP;
		returnText += "\n" + VCMet + VictoryType();
		return returnText;
	}

}
