/*
 * Builds the rich-text victory-condition report for the player's faction in a set of China
 * scenarios, and computes that faction's victory-point score. Each method stands alone and follows
 * the same path. It starts from an empty string and a local score of zero, then appends localized
 * condition lines, each prefixed with VCMet or VCnotMet. Points are added or subtracted per
 * condition as it goes. At the end it writes the total into the class's VP field and appends
 * VictoryType(). All methods read shared game state through GameSetUp.setup.PJ.faction,
 * SetUpAssociations.setup and ListManager.manager. The only field they assign is VP.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// Scores the Sichuan scenario: one point per Sichuan district the player owns, three each for
    /// Chengdu and Chongqing, and two off per hostile non-town province still on the map.
    /// </summary>
    public string littlemodelChinaSichuaneseP()
    {
        string ogText = "";
        // This local shadows the VP field, which is why the final store has to go through this.VP.
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";


        // The heading is always marked VCMet because it introduces a count rather than a pass/fail
        // test; the number itself goes on the next line.
        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumNbreDistrictsB", true) + "</u>" + "\n";

        int factionSichuanSpots = 0;
        // Reads the Sichuan field directly rather than through SetUpAssociations.setup. Only
        // districts whose owner is exactly the player faction count, so districts held by allies
        // add nothing.
        foreach (ProvinceSpots ps in Sichuan.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionSichuanSpots++; }
        }
        ogText = ogText + VCMet + factionSichuanSpots.ToString() + I18n.DisplayText("VCSichuanDistrictsdone", true) + "\n";
        // One point per owned district, for example six owned districts give +6.
        VP = VP + factionSichuanSpots;

        //7.2. Take Chengu
        if (SetUpAssociations.setup.Chengdu.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChengdu", true) + "</u>" + "\n";
            // Chengdu only counts when the player faction owns it outright; an ally holding it
            // scores nothing.
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChengdu", true) + "</u>" + "\n";
        }

        //7.3. Take Chongqing
        if (SetUpAssociations.setup.Chongqing.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChongqing", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChongqing", true) + "</u>" + "\n";
        }

        //7.4. Take down warlords

        int warlordsLeft = 0;
        // Counts rival provinces: playable, not a town, and whose owner is not allied with the
        // player according to CheckAlliance. Provinces held by the player or its allies are
        // skipped.
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";
        // Each remaining rival costs two points, so three rivals give -6. The total can go below
        // zero when few gains are made.
        VP = VP - (warlordsLeft * 2);


        //Apply VictoryProgression
        this.VP = VP;
        // The field is updated before VictoryType() is appended, so anything that call reads from
        // this.VP reflects this evaluation rather than the previous one.
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Guizhou scenario: one point per owned Guizhou district, three if the districts'
    /// average tradition reaches 90, five for Chongqing, and two off per rival province.
    /// </summary>
    public string littlemodelChinaOldGuizhou()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        int factionGuizhouSpots = 0;
        int tradition = 0;
        int averageTradition = 0;

        //WIN
        //1. Hold the districts of Guizhou
        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("OldGuizhou1920provinces", true) + "</u>" + "\n";
        int numberofspostsOwned = 0;

        // A single pass both counts the player's districts and totals tradition and district count
        // across every Guizhou district, whoever owns them.
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Guizhou.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { numberofspostsOwned = numberofspostsOwned + 1; }

            // Incremented for every district regardless of owner, so this is the divisor for the
            // average, not the player's holdings.
            factionGuizhouSpots = factionGuizhouSpots + 1;
            tradition = tradition + ps.tradition;
        }
        ogText = ogText + VCMet + numberofspostsOwned.ToString() + I18n.DisplayText("VCGuizhouDistrictsdone", true) + "\n";
        VP = VP + numberofspostsOwned;

        // If the list is empty, the tradition total stays 0 and the division is skipped, which
        // avoids dividing by zero; the average then stays 0 and the condition fails.
        if (tradition > 0)
        {
            // Integer division truncates. Four districts with a total of 370 give 92 and pass; a
            // total of 359 gives 89 and fails.
            averageTradition = tradition / (factionGuizhouSpots);
        }

        //2. The districts have to respect their traditions
        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiRespectTraditions", true) + "</u>" + "\n";
        // The threshold is inclusive: an average of exactly 90 passes and earns +3. The detail
        // line shows the average either way.
        if (averageTradition < 90)
        {
            ogText = ogText + VCnotMet + I18n.DisplayText("VCfightGuangxiRespectTraditionsB", true) + " " + averageTradition.ToString() + "\n";
        }
        else
        {
            ogText = ogText + VCMet + I18n.DisplayText("VCfightGuangxiRespectTraditionsB", true) + " " + averageTradition.ToString() + "\n";
            VP = VP + 3;
        }

        //1.3 Chongqing
        if (SetUpAssociations.setup.Chongqing.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCOldGuizhou1920Congqing", true) + "</u>" + "\n";
            // Chongqing is worth five points here, against three in the Sichuan scenarios.
            VP = VP + 5;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("VCOldGuizhou1920Congqing", true) + "</u>" + "\n";
        }

        //1.4 Take down warlords

        int warlordsLeft = 0;
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";
        VP = VP - (warlordsLeft * 2);

        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Same structure as the Sichuan scoring, but the city objective is Guiyang at five points.
    /// Chongqing stays at three and the rival-province penalty is unchanged.
    /// </summary>
    public string littlemodelChinaYoungGuizhou()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";


        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumNbreDistrictsB", true) + "</u>" + "\n";

        int factionSichuanSpots = 0;
        foreach (ProvinceSpots ps in Sichuan.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionSichuanSpots++; }
        }
        ogText = ogText + VCMet + factionSichuanSpots.ToString() + I18n.DisplayText("VCSichuanDistrictsdone", true) + "\n";
        VP = VP + factionSichuanSpots;

        //7.2. Take Guiyang
        if (SetUpAssociations.setup.Guiyang.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("YoungGuizhouGuiyang", true) + "</u>" + "\n";
            VP = VP + 5;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("YoungGuizhouGuiyang", true) + "</u>" + "\n";
        }

        //7.3. Take Chongqing
        if (SetUpAssociations.setup.Chongqing.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChongqing", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChongqing", true) + "</u>" + "\n";
        }

        //7.4. Take down warlords

        int warlordsLeft = 0;
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";
        VP = VP - (warlordsLeft * 2);


        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Yunnan-in-Sichuan scenario: Sichuan districts one point each, Chengdu three,
    /// keeping Kunming five, minus two per rival province.
    /// </summary>
    public string littlemodelChinaYunnanSichuanArmy()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";


        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumNbreDistrictsB", true) + "</u>" + "\n";

        int factionSichuanSpots = 0;
        foreach (ProvinceSpots ps in Sichuan.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionSichuanSpots++; }
        }
        ogText = ogText + VCMet + factionSichuanSpots.ToString() + I18n.DisplayText("VCSichuanDistrictsdone", true) + "\n";
        VP = VP + factionSichuanSpots;

        //7.2. Take Chengu
        if (SetUpAssociations.setup.Chengdu.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChengdu", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("VCSichuanScrumChengdu", true) + "</u>" + "\n";
        }

        //7.3. Keep Kunming
        if (SetUpAssociations.setup.Kunming.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("YunnanInSichuanKunming", true) + "</u>" + "\n";
            // Kunming must still be owned by the player faction at the moment of evaluation;
            // losing it simply removes the five points.
            VP = VP + 5;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("YunnanInSichuanKunming", true) + "</u>" + "\n";
        }

        //7.4. Take down warlords

        int warlordsLeft = 0;
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";

        VP = VP - (warlordsLeft * 2);

        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Shen Hongying scenario: one point per Guangxi district owned, six for Guilin, and
    /// three for an army of at least 70,000. This scenario has no rival-province penalty.
    /// </summary>
    public string littlemodelChinaFactionShenHongying()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";


        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts", true) + "</u>" + "\n";

        int factionGuangxiSpots = 0;
        // Uses the Guangxi field directly. Only districts owned by the player faction itself are
        // counted.
        foreach (ProvinceSpots ps in Guangxi.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionGuangxiSpots++; }
        }
        ogText = ogText + VCMet + factionGuangxiSpots.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone", true) + "\n";
        VP = VP + factionGuangxiSpots;


        //6.2 Have the city of Guilin
        if (SetUpAssociations.setup.Guilin.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCShenGuilin", true) + "</u>" + "\n";
            // Guilin is worth six points, the largest single award in this method.
            VP = VP + 6;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCShenGuilin", true) + "</u>" + "\n";
        }

        //6.3. Have tremendous soldiers
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCShenBigArmy", true) + "</u>" + "\n";
        // The comparison is inclusive, so exactly 70,000 soldiers earns +3. GetNumberOfSoldiers is
        // called again when building the text, so the shown figure comes from a second call.
        if (SetUpAssociations.setup.ShenHongying.GetNumberOfSoldiers() >= 70000)
        {
            ogText = ogText + VCMet + factionGuangxiSpots.ToString() + I18n.DisplayText("VCShenBigArmyDone", true) + SetUpAssociations.setup.ShenHongying.GetNumberOfSoldiers().ToString() + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + factionGuangxiSpots.ToString() + I18n.DisplayText("VCShenBigArmyDone", true) + SetUpAssociations.setup.ShenHongying.GetNumberOfSoldiers().ToString() + "\n";
        }

        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }


    /// <summary>
    /// Scores the Huang Shaohong scenario: Guangxi districts one point each, Baise three, two per
    /// smuggling hub, and five for a personal fortune of at least 10,000. There is no
    /// rival-province penalty.
    /// </summary>
    public string littlemodelChinaFactionHuangShaohong()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //Districts of Guangxi in player hands
        
        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts", true) + "</u>" + "\n";

        int factionGuangxiSpots = 0;
        foreach (ProvinceSpots ps in Guangxi.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionGuangxiSpots++; }
        }
        ogText = ogText + VCMet + factionGuangxiSpots.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone", true) + "\n";
        VP = VP + factionGuangxiSpots;

        //If you have Baise
        if (SetUpAssociations.setup.Baise.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHuangBaise", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCHuangBaise", true) + "</u>" + "\n";
        }

        //If you have opium hubs
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCOpiumTradeRoads", true) + "</u>" + "\n";
        // Hubs are counted on FactionHuangShaohong. The fortune check further down reads
        // HuangShaohong, which is a different member of the setup.
        int opiumhubCount = SetUpAssociations.setup.FactionHuangShaohong.CountSmugglingHubs();

        if (opiumhubCount > 0)
        {
            ogText = ogText + VCMet + "<u>" + I18n.DisplayText("VCOpiumTradeRoadsDone", true) + " " + opiumhubCount.ToString() + "</u>" + "\n";
        }
        else
        {
            ogText = ogText + VCnotMet + "<u>" + I18n.DisplayText("VCOpiumTradeRoadsDone", true) + " " + opiumhubCount.ToString() + "</u>" + "\n";
        }

        // Scored outside the if/else, so three hubs give +6 and zero hubs add nothing. The branch
        // above only picks the marker.
        VP = VP + opiumhubCount * 2;

        //Fortune
        if (SetUpAssociations.setup.HuangShaohong.Argent >= 10000)
        {
            // Argent of 10,000 or more passes. When it passes, only the heading is shown, without
            // the amount.
            ogText = ogText + "\n\n" + VCMet + I18n.DisplayText("VCYunnan1920personalFortune", true) + "\n";
            VP = VP + 5;
        }
        else
        {
            ogText = ogText + "\n\n" + VCnotMet + I18n.DisplayText("VCYunnan1920personalFortune", true) + "\n";
            // The current Argent appears only when the target is missed, as a shortfall line under
            // the heading.
            ogText = ogText + VCnotMet + I18n.DisplayText("Jiangxi1920personalFortunedone", true) + SetUpAssociations.setup.HuangShaohong.Argent.ToString() + "\n";
        }

        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Chen Jiongming scenario: one point per Guangdong district owned, six for the
    /// model-province test, minus one per district still held by the old Guangxi clique, and minus
    /// two per rival province.
    /// </summary>
    public string littlemodelChinachenjiongming()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        int factionGuangdongSpots = 0;
        int factionGuangxiSpots = 0;
        int provinceVitalite = 0;
        int provInfluence = 0;
        // Left unassigned here; both averages are set unconditionally after the loop, before any
        // read.
        int vitalitéGuangdong;
        int InfluenceGuandong;

        //WIN
        //1. Have Guangdong with Elev+Vitality above 90 and influence 70
        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCChenGuangdong", true) + "</u>" + "\n";

        // Ownership is counted over every Guangdong district, while vitality and influence are
        // summed under a narrower filter inside the same loop.
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Guangdong.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionGuangdongSpots = factionGuangdongSpots + 1; }

            // Hong Kong and Macao are left out of the vitality and influence sums but still count
            // toward ownership above.
            if (ps != SetUpAssociations.setup.HongKongDistrict && ps != SetUpAssociations.setup.Macao)
            {
                provinceVitalite = provinceVitalite + ps.vitalite;
                // Influence is taken from the player faction's point of view, whoever owns the
                // district.
                provInfluence = provInfluence + ps.GetMediumInfluence(GameSetUp.setup.PJ.faction);
            }
        }


        ogText = ogText + VCMet + I18n.DisplayText("VCYunnan1920provincesdone", true) + factionGuangdongSpots.ToString() + "\n";
        VP = VP + factionGuangdongSpots;

        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCChenModelProvince", true) + "</u>" + "\n";
        // Both sums are divided by a fixed 17, not by the number of districts actually summed.
        // Integer division truncates, so a vitality total of 1,530 gives 90, which does not pass
        // the strict test below.
        vitalitéGuangdong = provinceVitalite / 17;
        InfluenceGuandong = provInfluence / 17;

        // Strictly greater than 90 is required; the same strict rule applies to influence above
        // 70.
        if (vitalitéGuangdong > 90)
        {
            ogText = ogText + VCMet + I18n.DisplayText("VCChenModelProvinceVitality", true) + vitalitéGuangdong.ToString() + "\n";
        }
        else
        {
            ogText = ogText + VCnotMet + I18n.DisplayText("VCChenModelProvinceVitality", true) + vitalitéGuangdong.ToString() + "\n";
        }

        if (InfluenceGuandong > 70)
        {
            ogText = ogText + VCMet + I18n.DisplayText("VCChenModelProvinceInfluence", true) + InfluenceGuandong.ToString() + "\n";
        }
        else
        {
            ogText = ogText + VCnotMet + I18n.DisplayText("VCChenModelProvinceInfluence", true) + InfluenceGuandong.ToString() + "\n";
        }

        // Score
        if (vitalitéGuangdong > 90 && InfluenceGuandong > 70)
        {
            // The six points need both averages to pass together; passing one alone gives only its
            // VCMet line and no points.
            VP = VP + 6;
        }
        

        //2. Kill Guangxi (districts still held by the old Guangxi clique)

        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCChenGuangxi", true) + "</u>" + "\n";

        // The count comes from the old Guangxi clique faction itself, replacing the unused zero
        // the variable was declared with.
        factionGuangxiSpots = SetUpAssociations.setup.OldGuangxiClique.CountFactionDistricts();

        // Reuses the Yunnan district-count label for this line; each remaining clique district
        // then costs one point.
        ogText = ogText + VCMet + I18n.DisplayText("VCYunnan1920provincesdone", true) + factionGuangxiSpots.ToString() + "\n";
        VP = VP - factionGuangxiSpots;

        //3. Kill Warlords
        int warlordsLeft = 0;
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";
        VP = VP - (warlordsLeft * 2);


        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType();

        return ogText;
    }

    /// <summary>
    /// Scores the Yunnan clique scenario: one point per Yunnan district owned, two per smuggling
    /// hub counted on CliqueYunnan, and minus two per rival province.
    /// </summary>
    public string littlemodelChinaCliqueYunnan()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //1. Have original Yunnan Province
        ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCYunnan1920provinces", true) + "</u>" + "\n";

        int factionYunnanSpots = 0;

        // Only ownership is tallied here, with no averages.
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Yunnan.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            { factionYunnanSpots = factionYunnanSpots + 1; }

        }

        ogText = ogText + VCMet + I18n.DisplayText("VCYunnan1920provincesdone", true) + " " + factionYunnanSpots.ToString() + "\n";
        VP = VP + factionYunnanSpots;
        //2. Opium roads, 2 opium corridors

        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCOpiumTradeRoads", true) + "</u>" + "\n";

        int opiumhubCount = SetUpAssociations.setup.CliqueYunnan.CountSmugglingHubs(); 

        if (opiumhubCount > 0)
        {
            ogText = ogText + VCMet + "<u>" + I18n.DisplayText("VCOpiumTradeRoadsDone", true) + " " + opiumhubCount.ToString() + "</u>" + "\n";
        }
        else
        {
            ogText = ogText + VCnotMet + "<u>" + I18n.DisplayText("VCOpiumTradeRoadsDone", true) + " " + opiumhubCount.ToString() + "</u>" + "\n";
        }

        // Two points per hub regardless of the marker chosen above, for example four hubs give +8.
        VP = VP + opiumhubCount * 2;


        //5. Take down warlords
        int warlordsLeft = 0;
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";
        VP = VP - (warlordsLeft * 2);

        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType();

        return ogText;
    }

    /// <summary>
    /// Scores the Canton government scenario: four if CantonGovernment1920 is active, five for
    /// Yueyang or Nanchang, three for holding both Nanning and Guilin, and a manpower bonus.
    /// </summary>
    public string littlemodelChinaGMD1920()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //1. Make Canton Government the present authority

        if (SetUpAssociations.setup.CantonGovernment1920.isActive)
        {
            // Tests the government's isActive flag rather than any territory.
            ogText = ogText + VCMet + "\n<u>" + I18n.DisplayText("VCGMD1920NewGov", true) + "</u>" + "\n";
            VP = VP + 4;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n<u>" + I18n.DisplayText("VCGMD1920NewGov", true) + "</u>" + "\n";
        }

        //need to take Yueyand or Nanchang

        if (SetUpAssociations.setup.Yueyang.owner == GameSetUp.setup.PJ.faction
            || SetUpAssociations.setup.Nanchang.owner == GameSetUp.setup.PJ.faction)
        {
            // Either city is enough; holding both still gives only five.
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGMD1920NorthernExpedition", true) + "</u>" + "\n";
            VP = VP + 5;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGMD1920NorthernExpedition", true) + "</u>" + "\n";
        }

        //3. Kill Guangxi (take the capitals)

        if (SetUpAssociations.setup.Nanning.owner == GameSetUp.setup.PJ.faction && SetUpAssociations.setup.Guilin.owner == GameSetUp.setup.PJ.faction)
        {
            // Both Nanning and Guilin must be owned by the player faction; one alone scores
            // nothing.
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGMD1920KillingOldGuangxiClique", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGMD1920KillingOldGuangxiClique", true) + "</u>" + "\n";
        }
        
        int factionManpower = 0;

        // Manpower is summed over every faction in the player faction's Allies collection.
        foreach (FactionManager fm in GameSetUp.setup.PJ.faction.Allies)
        {
            factionManpower += fm.CountFactionManpower();
        }
        // The total is scaled by 0.00001 and floored, so 250,000 manpower gives 2.5, then 2
        // points; anything under 100,000 gives 0.
        int thousands = (int)Mathf.Floor((float)factionManpower * 0.000010f);

        // With zero points the heading still shows VCMet and only the detail line switches to
        // VCnotMet; the raw manpower is shown in both cases.
        if (thousands > 0)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGMD1920PerThousands", true) + "</u>" + "\n";
            ogText = ogText + VCMet + I18n.DisplayText("VCGMD1920PerThousandsDone", true) + factionManpower.ToString() + "\n";
            VP = VP + thousands;
        }
        else
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCGMD1920PerThousands", true) + "</u>" + "\n";
            ogText = ogText + VCnotMet + I18n.DisplayText("VCGMD1920PerThousandsDone", true) + factionManpower.ToString() + "\n";
        }


        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Zhili clique scenario: five for owning every district on the ligneHankowAnyang
    /// line, minus eight if Hankow is not owned, two per owned province capital, and minus two per
    /// rival province.
    /// </summary>
    public string littlemodelChinaZhiliclique()
    {
        string ogText = "";
        int VP = 0;

        //Victory Conditions
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //WIN
        //1. Have control of Hankow-Anyang Railways

        bool ligneHankowShanghaiConnected = true;
        // All or nothing: the loop stops at the first district the player faction does not own. An
        // empty line list leaves the flag true and passes.
        foreach (ProvinceSpots ps in ligneHankowAnyang)
        {
            if (ps.owner != GameSetUp.setup.PJ.faction)
            {
                ligneHankowShanghaiConnected = false;
                break;
            }
        }
        if(ligneHankowShanghaiConnected == false)
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("HankowAnyangRailways", true) + "</u>" + "\n";
        }
        else
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("HankowAnyangRailways", true) + "</u>" + "\n";
            VP = VP + 5;
        }

        //If you loose Hankow, penalties

        if(SetUpAssociations.setup.Hankow.owner != GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("HankownotLost", true) + "</u>" + "\n";
            // Losing Hankow costs eight points, which can outweigh the railway bonus on its own.
            VP = VP - 8;
        }
        else
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("HankownotLost", true) + "</u>" + "\n";
        }

        //2.+ ; have all province capitals
        int nbrprovcapitals = 0;
        // Counts playable provinces owned directly by the player faction. Unlike the rival count
        // below, towns are not excluded, and allied holdings do not count.
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner == GameSetUp.setup.PJ.faction)
            {
                nbrprovcapitals++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("ByCapitalControlled", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCProvinceCapitalsOwnedDone", true) + " " + nbrprovcapitals.ToString() + "\n";
        // Two points per capital, for example five capitals give +10.
        VP = VP + nbrprovcapitals * 2;

        //4. Take down warlords
        int warlordsLeft = 0;
        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            if (p.playable && p.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == false && p.isTown == false)
            {
                warlordsLeft++;
            }
        }
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHostileProvinces", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCHostileProvincesDone", true) + " " + warlordsLeft.ToString() + "\n";
        VP = VP - (warlordsLeft * 2);

        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType();

        return ogText;
    }

    /// <summary>
    /// Scores the Shaanxi scenario: three for Xi'an, two for holding every Shaanxi district, and
    /// one point per 1,000 of wealth held by the faction's active characters.
    /// </summary>
    public string littlemodelChinaShaanxiFaction1920()
    {
        string ogText = "";
        int VP = 0;

        // Victory condition
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //3. Control Xi'an
        if (SetUpAssociations.setup.Xian.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCXianControlled", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCXianControlled", true) + "</u>" + "\n";
        }

        //4. Control Shaanxi
        bool shaanxiControlled = true;
        // Stops at the first Shaanxi district not owned by the player faction; an empty list would
        // count as full control.
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Shaanxi.ListeDistricts)
        {
            if (ps.owner != GameSetUp.setup.PJ.faction)
            {
                shaanxiControlled = false;
                break;
            }
        }
        if (shaanxiControlled)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCShaanxiControlled", true) + "</u>" + "\n";
            VP = VP + 2;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCShaanxiControlled", true) + "</u>" + "\n";
        }

        //5.Accumulate Cash
        int FactionMoney = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        // The raw wealth is shown to the player before it is scaled down for scoring.
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCMoneyOwnedFaction", true) + "</u>" + "\n";
        ogText = ogText + VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne", true) + " " + FactionMoney.ToString() + "\n";

        // Floors wealth / 1,000, so 12,500 becomes 12 points and anything under 1,000 adds
        // nothing. The variable is reused for the points value.
        FactionMoney = (int)Mathf.Floor((float)FactionMoney * 0.001f);


        VP = VP + FactionMoney;


        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Li Tiancai scenario: five for Hankow, one if Wu Gorge is in allied hands, and one
    /// point per 1,000 of character wealth.
    /// </summary>
    public string littlemodelChinaLiTiancai()
    {
        string ogText = "";
        int VP = 0;

        // Victory condition
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //3. Control Hankow
        if (SetUpAssociations.setup.Hankow.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHankowTaken", true) + "</u>" + "\n";
            VP = VP + 5;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCHankowTaken", true) + "</u>" + "\n";
        }


        //4. Control Wu Gorge

        if (SetUpAssociations.setup.WuGorge.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            // Wu Gorge passes here if its owner is allied with the player according to
            // CheckAlliance, not only if the player owns it.
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCWuGorgeInAlliedHands", true) + "</u>" + "\n";
            VP = VP + 1;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCWuGorgeInAlliedHands", true) + "</u>" + "\n";
        }

        //5.Accumulate Cash
        int FactionMoney = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCMoneyOwnedFaction", true) + "</u>" + "\n";
        ogText = ogText + VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne", true) + " " + FactionMoney.ToString() + "\n";

        FactionMoney = (int)Mathf.Floor((float)FactionMoney * 0.001f);

        VP = VP + FactionMoney;


        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Yang Sen scenario: two each for Hankow, Wu Gorge and Chengdu, all by direct
    /// ownership, plus one point per 1,000 of character wealth.
    /// </summary>
    public string littlemodelChinaYangSen()
    {
        string ogText = "";
        int VP = 0;

        // Victory condition
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //3. Control Hankow
        if (SetUpAssociations.setup.Hankow.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCHankowControlled", true) + "</u>" + "\n";
            VP = VP + 2;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCHankowControlled", true) + "</u>" + "\n";
        }


        //4. Control Wu Gorge

        if (SetUpAssociations.setup.WuGorge.owner == GameSetUp.setup.PJ.faction)
        {
            // Unlike the Li Tiancai scoring, an allied holder of Wu Gorge does not satisfy this
            // condition.
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCWuGorge", true) + "</u>" + "\n";
            VP = VP + 2;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCWuGorge", true) + "</u>" + "\n";
        }

        //5. Control Chengdu

        if (SetUpAssociations.setup.Chengdu.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCChegduControlled", true) + "</u>" + "\n";
            VP = VP + 2;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCChegduControlled", true) + "</u>" + "\n";
        }


        //5.Accumulate Cash
        int FactionMoney = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCMoneyOwnedFaction", true) + "</u>" + "\n";
        ogText = ogText + VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne", true) + " " + FactionMoney.ToString() + "\n";

        // Same floor-per-1,000 scaling as the other wealth conditions: 999 gives 0 and 2,000 gives
        // 2.
        FactionMoney = (int)Mathf.Floor((float)FactionMoney * 0.001f);

        VP = VP + FactionMoney;


        //Apply VictoryProgression
        this.VP = VP;
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

    /// <summary>
    /// Scores the Spirit Soldiers scenario: three for owning Wu Gorge plus one point per owned
    /// district across Hubei, Shaanxi, Sichuan and Hunan. There is no penalty term.
    /// </summary>
    public string littlemodelChinaSpiritSoldiers()
    {
        string ogText = "";
        int VP = 0;

        // Victory condition
        ogText = "<b>" + I18n.DisplayText("VC", true) + "</b>" + "\n\n";

        //3. Control Wu Gorge

        if (SetUpAssociations.setup.WuGorge.owner == GameSetUp.setup.PJ.faction)
        {
            ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCWuGorgeSpirit", true) + "</u>" + "\n";
            VP = VP + 3;
        }
        else
        {
            ogText = ogText + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCWuGorgeSpirit", true) + "</u>" + "\n";
        }


        //5. Control districts
        int Districtscount = 0;
        // The four province lists are walked one after another into one counter, so a district
        // that appears in more than one list would be counted once per list.
        foreach(ProvinceSpots ps in SetUpAssociations.setup.Hubei.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            {
                Districtscount++;
            }
        }
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Shaanxi.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            {
                Districtscount++;
            }
        }
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Sichuan.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            {
                Districtscount++;
            }
        }
        foreach (ProvinceSpots ps in SetUpAssociations.setup.Hunan.ListeDistricts)
        {
            if (ps.owner == GameSetUp.setup.PJ.faction)
            {
                Districtscount++;
            }
        }

        ogText = ogText + VCMet + "\n\n<u>" + I18n.DisplayText("VCFreedDistricts", true) + "</u>" + "\n";
        ogText = ogText + VCMet + I18n.DisplayText("VCFreedDistrictsdone", true) + " " + Districtscount.ToString() + "\n";

        // One point per district from the combined tally, for example 5 + 2 + 3 + 0 owned gives
        // +10.
        VP = VP + Districtscount;


        //Apply VictoryProgression
        this.VP = VP;
        // As in the other methods, the score is stored in the field before VictoryType() is
        // appended to the text.
        ogText = ogText + "\n" + VCMet + VictoryType() + "";

        return ogText;
    }

}
