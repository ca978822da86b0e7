/*
 * Scores scenario victory conditions: each public method reads the current game state (district
 * owners and flags, army tokens, faction wealth or manpower, cattle, a strike-damage counter, the
 * turn number) from the GameSetUp.setup and SetUpAssociations.setup singletons. It adds up a
 * signed point total and stores it in VP. It returns a rich-text summary whose lines are localized
 * through I18n.DisplayText and prefixed with VCMet or VCnotMet. The methods do not call one
 * another and share no state besides VP, so VP holds the score of whichever method ran last. On
 * penalty lines VCMet means the penalty was applied, not that the player did well.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// Scores wealth plus oasis towns for the player's faction. Example: 12,345 total wealth gives
    /// 12 points, and three oasis-town districts add 3, for a VP of 15.
    /// </summary>
    public string littlemodelChinaMinorXinjiang()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
        int wealth = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        // This heading is always marked met; only the oasis-town count further down switches
        // between VCMet and VCnotMet.
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCMoneyOwnedFaction", true) + "</u>\n";
        // The raw wealth is written into the text before it is scaled, so the player sees the full
        // amount rather than the point value.
        description = description + VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne", true) + " " + wealth.ToString() + "\n";
        // One point per full 1,000 of wealth, rounded down: 999 gives 0 and 2,500 gives 2.
        wealth = (int)Mathf.Floor((float)wealth * 0.001f);
        points += wealth;
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCperOasisTowns", true) + "</u>\n";
        int oasisTowns = 0;
        // Each district the player's faction holds with OasisTown set adds one point. No other
        // check is made, so there is no cap beyond the number of such districts.
        foreach (ProvinceSpots district in GameSetUp.setup.PJ.faction.GetListFactionDistrict())
        {
            if (district.OasisTown)
            {
                oasisTowns++;
            }
        }
        points += oasisTowns;
        // Only the marker depends on the count; with zero towns the line still appears, showing 0
        // under VCnotMet.
        if (oasisTowns > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCperOasisTownsDone", true) + " " + oasisTowns.ToString() + "\n";
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCperOasisTownsDone", true) + " " + oasisTowns.ToString() + "\n";
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Awards 3 points for each of the three cities held directly by the player (Lanzhou, Guisui,
    /// Xian), plus one point per oasis-town district. Example: holding Lanzhou and Xian and two
    /// oasis towns gives 3 + 3 + 2 = 8.
    /// </summary>
    public string littlemodelChinaMinorGansu()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
        // This is a plain reference comparison of the owner, so a city held by an ally does not
        // count here.
        if (SetUpAssociations.setup.Lanzhou.owner == GameSetUp.setup.PJ.faction)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCGansuControled", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGansuControled", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Guisui.owner == GameSetUp.setup.PJ.faction)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VcSuiyuanControled", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VcSuiyuanControled", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Xian.owner == GameSetUp.setup.PJ.faction)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VcShaanxiControled", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VcShaanxiControled", true) + "</u>\n";
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCperOasisTowns", true) + "</u>\n";
        int oasisTowns = 0;
        // This is the same oasis-town count as in littlemodelChinaMinorXinjiang, over every
        // district the player's faction holds, including those outside Gansu.
        foreach (ProvinceSpots district in GameSetUp.setup.PJ.faction.GetListFactionDistrict())
        {
            if (district.OasisTown)
            {
                oasisTowns++;
            }
        }
        points += oasisTowns;
        if (oasisTowns > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCperOasisTownsDone", true) + " " + oasisTowns.ToString() + "\n";
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCperOasisTownsDone", true) + " " + oasisTowns.ToString() + "\n";
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Mixes bonuses and penalties: +3 for Xining, +1 per player-held Qinghai district, −3 per
    /// Golog-held Qinghai district, −5 if Lanzhou's owner fails CheckAlliance with the player, and
    /// −5 if no faction member holds the QinghaiGovernor job. Example: Xining held, 4 Qinghai
    /// districts, 1 Golog district, Lanzhou allied, governor present gives 3 + 4 − 3 = 4.
    /// </summary>
    public string littlemodelChinaMaQi()
    {
        string description = "";
        int points = 0;
        // This header ends with a single newline, unlike the Xinjiang and Gansu variants; every
        // condition line that follows starts with its own blank lines.
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        if (SetUpAssociations.setup.Xining.owner == GameSetUp.setup.PJ.faction)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCXiningControlled", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCXiningControlled", true) + "</u>\n";
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCLocationsQinghai", true) + "</u>\n";
        int controlledDistricts = 0;
        int gologDistricts = 0;
        // One pass over Qinghai fills both counters. A district counts toward at most one of them,
        // because it has only one owner.
        foreach (ProvinceSpots district in SetUpAssociations.setup.Qinghai.ListeDistricts)
        {
            if (district.owner == GameSetUp.setup.PJ.faction)
            {
                controlledDistricts++;
            }
            if (district.owner == SetUpAssociations.setup.FactionGolog)
            {
                gologDistricts++;
            }
        }
        if (controlledDistricts > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCLocationsQinghaiControled", true) + " " + controlledDistricts.ToString() + "\n";
            points += controlledDistricts;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCLocationsQinghaiControled", true) + " " + controlledDistricts.ToString() + "\n";
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCGolokUntammed", true) + "</u>\n";
        // On this penalty, VCMet marks that Golog districts remain and points were deducted, and
        // VCnotMet marks that none remain.
        if (gologDistricts > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCGolokUntammedControlled", true) + " " + gologDistricts.ToString() + "\n";
            points -= gologDistricts * 3;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCGolokUntammedControlled", true) + " " + gologDistricts.ToString() + "\n";
        }
        // The −5 applies when Lanzhou's owner does not pass CheckAlliance against the player. That
        // includes the case where Lanzhou's owner is the player's own faction only if
        // CheckAlliance returns false for it.
        if (!SetUpAssociations.setup.Lanzhou.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCAlliedInGansu", true) + "</u>\n";
            points -= 5;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCAlliedInGansu", true) + "</u>\n";
        }
        bool hasGovernor = false;
        // The loop does not stop at the first match. A single member holding QinghaiGovernor is
        // enough, and extra holders change nothing.
        foreach (PnjManager member in GameSetUp.setup.PJ.faction.GetListFactionMembers())
        {
            if (member.TestSiJob("QinghaiGovernor"))
            {
                hasGovernor = true;
            }
        }
        // The markers are inverted here: holding the governor job shows VCnotMet, since the −5
        // penalty did not fire.
        if (hasGovernor)
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCGansuGovernor", true) + "</u>\n";
        }
        else
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCGansuGovernor", true) + "</u>\n";
            points -= 5;
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Scores the Golog faction itself rather than the player's faction. Every check compares
    /// against SetUpAssociations.setup.FactionGolog, so the result does not depend on who is
    /// playing.
    /// </summary>
    public string littlemodelChinaGoloks()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
        int gologDistricts = 0;
        foreach (ProvinceSpots district in SetUpAssociations.setup.Qinghai.ListeDistricts)
        {
            // A district counts only if Golog owns it and its ethnie is exactly "golok". A
            // Golog-held district with any other ethnie value adds nothing.
            if (district.owner == SetUpAssociations.setup.FactionGolog && district.ethnie == "golok")
            {
                gologDistricts++;
            }
        }
        // Sichuan districts are added to the same counter, so Qinghai and Sichuan contribute one
        // point each to a single total.
        foreach (ProvinceSpots district in SetUpAssociations.setup.Sichuan.ListeDistricts)
        {
            if (district.owner == SetUpAssociations.setup.FactionGolog && district.ethnie == "golok")
            {
                gologDistricts++;
            }
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCGolokDistricts", true) + "</u>\n";
        if (gologDistricts > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCGolokDistrictsDone", true) + " " + gologDistricts.ToString() + "\n";
            points += gologDistricts;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCGolokDistrictsDone", true) + " " + gologDistricts.ToString() + "\n";
        }
        // Losing AmnyeMachen to anyone else costs 10, which outweighs holding both Labrang and
        // Yushu (+2 each).
        if (SetUpAssociations.setup.AmnyeMachen.owner != SetUpAssociations.setup.FactionGolog)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCSacredMountainLost", true) + "</u>\n";
            points -= 10;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCSacredMountainLost", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Labrang.owner == SetUpAssociations.setup.FactionGolog)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCLabrang", true) + "</u>\n";
            points += 2;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCLabrang", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Yushu.owner == SetUpAssociations.setup.FactionGolog)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCYushu", true) + "</u>\n";
            points += 2;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCYushu", true) + "</u>\n";
        }
        int cattle = 0;
        int cattlePoints = 0;
        // Cattle are summed across every army Golog fields, not across districts.
        foreach (UniteCombattante army in SetUpAssociations.setup.FactionGolog.GetListFactionArmies())
        {
            cattle += army.cattle;
        }
        // One point per full 10,000 cattle, rounded down. 87,500 gives 8 points, and 9,999 gives 0
        // and is shown as not met.
        cattlePoints = (int)Mathf.Floor((float)cattle * 0.0001f);
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCThousandsSheeps", true) + "</u>\n";
        // The met/not-met test uses the uncapped value. The cap of 15 applies only to the points
        // added, so 200,000 cattle (20 before the cap) add 15 while the text still shows the full
        // 200,000.
        if (cattlePoints > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCThousandsSheepsDone", true) + " " + cattle.ToString() + "\n";
            if (cattlePoints > 15)
            {
                cattlePoints = 15;
            }
            points += cattlePoints;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCThousandsSheepsDone", true) + " " + cattle.ToString() + "\n";
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Scores FactionTibet regardless of who is playing: +3 each for Labrang, Yushu and Kumbum, +1
    /// per Tibet-held district with TotalRevenues of 30 or more in Tibet, Xikang or Qinghai, and −3
    /// per district in Tibet or Xikang held by anyone else.
    /// </summary>
    public string littlemodelChinaTibet()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        if (SetUpAssociations.setup.Labrang.owner == SetUpAssociations.setup.FactionTibet)
        {
            description = description + VCMet + "\n<u>" + I18n.DisplayText("VCLabrang", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCLabrang", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Yushu.owner == SetUpAssociations.setup.FactionTibet)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCYushu", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCYushu", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Kumbum.owner == SetUpAssociations.setup.FactionTibet)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCKumBum", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCKumBum", true) + "</u>\n";
        }
        // lostDistricts covers only Tibet and Xikang, while richDistricts also covers Qinghai. A
        // non-Tibetan Qinghai district costs nothing.
        int lostDistricts = 0;
        int richDistricts = 0;
        foreach (ProvinceSpots district in SetUpAssociations.setup.Tibet.ListeDistricts)
        {
            if (district.owner != SetUpAssociations.setup.FactionTibet)
            {
                lostDistricts++;
            }
            // The revenue threshold is inclusive: a district earning exactly 30 counts as rich.
            if (district.TotalRevenues >= 30 && district.owner == SetUpAssociations.setup.FactionTibet)
            {
                richDistricts++;
            }
        }
        foreach (ProvinceSpots district in SetUpAssociations.setup.Xikang.ListeDistricts)
        {
            if (district.owner != SetUpAssociations.setup.FactionTibet)
            {
                lostDistricts++;
            }
            if (district.TotalRevenues >= 30 && district.owner == SetUpAssociations.setup.FactionTibet)
            {
                richDistricts++;
            }
        }
        foreach (ProvinceSpots district in SetUpAssociations.setup.Qinghai.ListeDistricts)
        {
            if (district.TotalRevenues >= 30 && district.owner == SetUpAssociations.setup.FactionTibet)
            {
                richDistricts++;
            }
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCIncomeTibet", true) + "</u>\n";
        if (richDistricts > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCIncomeTibetNbre", true) + " " + richDistricts.ToString() + "\n";
            points += richDistricts;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCIncomeTibetNbre", true) + " " + richDistricts.ToString() + "\n";
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCTibetanSanctuary", true) + "</u>\n";
        // VCMet here means districts were lost and the penalty applied. Example: 2 lost districts
        // cost 6, so 3 holy sites and 4 rich districts give 9 + 4 − 6 = 7.
        if (lostDistricts > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCTibetanSanctuaryDone", true) + " " + lostDistricts.ToString() + "\n";
            points -= 3 * lostDistricts;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCTibetanSanctuaryDone", true) + " " + lostDistricts.ToString() + "\n";
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Counts the player's districts in Sichuan and Xikang at one point each, with no penalties.
    /// Both lines are always marked met, even when a count is zero.
    /// </summary>
    public string littlemodelChinaChenXialing()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCSichuanProvinces", true) + "</u>\n";
        int sichuanDistricts = 0;
        // Sichuan is read from this class's own member, not through SetUpAssociations.setup as
        // Xikang is below.
        foreach (ProvinceSpots district in Sichuan.ListeDistricts)
        {
            if (district.owner == GameSetUp.setup.PJ.faction)
            {
                sichuanDistricts++;
            }
        }
        // The count line reuses the VCXikangProvincesdone text key, so both provinces show the
        // same label text.
        description = description + VCMet + I18n.DisplayText("VCXikangProvincesdone", true) + " " + sichuanDistricts.ToString() + "\n";
        points += sichuanDistricts;
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCXikangProvinces", true) + "</u>\n";
        int xikangDistricts = 0;
        foreach (ProvinceSpots district in SetUpAssociations.setup.Xikang.ListeDistricts)
        {
            if (district.owner == GameSetUp.setup.PJ.faction)
            {
                xikangDistricts++;
            }
        }
        description = description + VCMet + I18n.DisplayText("VCXikangProvincesdone", true) + " " + xikangDistricts.ToString() + "\n";
        points += xikangDistricts;
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Counts the player's districts. The Soviet Union and the Mongol People's Party pool their
    /// holdings: whichever of the two the player controls also adds the other's district count.
    /// Example: 12 of its own plus 6 from the partner gives 18 points and avoids the penalty.
    /// </summary>
    public string WildMongoliaAll()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
        // GetListFactionDistrict covers every district the faction holds, not only those in a
        // particular province.
        int districtCount = GameSetUp.setup.PJ.faction.GetListFactionDistrict().Count;
        if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.URSS)
        {
            districtCount += SetUpAssociations.setup.FactionMongolPeoplesParty.GetListFactionDistrict().Count;
        }
        else if (GameSetUp.setup.PJ.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
        {
            districtCount += SetUpAssociations.setup.URSS.GetListFactionDistrict().Count;
        }
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCMongoliaDistrict", true) + "</u>\n";
        if (districtCount > 0)
        {
            description = description + VCMet + I18n.DisplayText("VCMongoliaDistrictDone", true) + " " + districtCount.ToString() + "\n";
            points += districtCount;
        }
        else
        {
            description = description + VCnotMet + I18n.DisplayText("VCMongoliaDistrictDone", true) + " " + districtCount.ToString() + "\n";
        }
        // Only the subfaction "CCPMMP" is exempt from the minimum. Any other player with fewer
        // than 17 pooled districts loses 10 points, so 16 districts score 16 − 10 = 6.
        if (GameSetUp.setup.PJ.subfaction != "CCPMMP")
        {
            if (districtCount < 17)
            {
                description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCMongoliaDistrictFailed", true) + "</u>\n";
                points -= 10;
            }
            else
            {
                description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCMongoliaDistrictFailed", true) + "</u>\n";
            }
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Adds one point per player-held district in Hubei, Hunan and Shaanxi, then subtracts 2 for
    /// each army token in those three provinces whose unit belongs to another faction. Example: 10
    /// districts and 3 hostile armies give 10 − 6 = 4.
    /// </summary>
    public string SpiritSoldiers_NorthernExpedition()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        int freedDistricts = 0;
        foreach (ProvinceSpots district in SetUpAssociations.setup.Hubei.ListeDistricts)
        {
            if (district.owner == GameSetUp.setup.PJ.faction)
            {
                freedDistricts++;
            }
        }
        foreach (ProvinceSpots district in SetUpAssociations.setup.Hunan.ListeDistricts)
        {
            if (district.owner == GameSetUp.setup.PJ.faction)
            {
                freedDistricts++;
            }
        }
        foreach (ProvinceSpots district in SetUpAssociations.setup.Shaanxi.ListeDistricts)
        {
            if (district.owner == GameSetUp.setup.PJ.faction)
            {
                freedDistricts++;
            }
        }
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCFreedDistrictsD", true) + "</u>\n";
        description = description + VCMet + I18n.DisplayText("VCFreeddistrictsdone", true) + " " + freedDistricts.ToString() + "\n";
        points += freedDistricts;
        int enemyArmies = 0;
        // Each district exposes two army slots, Armee1Token and Armee2Token, and both are checked.
        // A district holding two foreign armies costs 4 points.
        foreach (ProvinceSpots district in SetUpAssociations.setup.Hubei.ListeDistricts)
        {
            Debug.Log("from VC refresh maj");
            // RefreshMapDisplay runs only while the province's map object is inactive in the
            // hierarchy. The army tokens are read right after this call.
            if (!SetUpAssociations.setup.Hubei.Map.activeInHierarchy)
            {
                district.RefreshMapDisplay();
            }
            // These Debug.Log calls run only in the Hubei loop and do not affect scoring.
            if (district.Armee1Token.unit != null)
            {
                Debug.Log("SPOT : " + district.Armee1Token.unit.faction);
                Debug.Log("PLAYER FACTION : " + GameSetUp.setup.PJ.faction);
            }
            // Units with a null faction are skipped. Checking unit first keeps the faction access
            // from running on an empty slot.
            if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction != null)
            {
                Debug.Log("ARMY : " + district.Armee1Token.unit);
                if (district.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
                {
                    enemyArmies++;
                }
            }
            if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction != null && district.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
            {
                enemyArmies++;
            }
        }
        // Shaanxi and Hunan repeat the Hubei army count without logging. Any unit not of the
        // player's faction counts as enemy, allied or not.
        foreach (ProvinceSpots district in SetUpAssociations.setup.Shaanxi.ListeDistricts)
        {
            if (!SetUpAssociations.setup.Shaanxi.Map.activeInHierarchy)
            {
                district.RefreshMapDisplay();
            }
            if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction != null && district.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
            {
                enemyArmies++;
            }
            if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction != null && district.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
            {
                enemyArmies++;
            }
        }
        foreach (ProvinceSpots district in SetUpAssociations.setup.Hunan.ListeDistricts)
        {
            if (!SetUpAssociations.setup.Hunan.Map.activeInHierarchy)
            {
                district.RefreshMapDisplay();
            }
            if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction != null && district.Armee1Token.unit.faction != GameSetUp.setup.PJ.faction)
            {
                enemyArmies++;
            }
            if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction != null && district.Armee2Token.unit.faction != GameSetUp.setup.PJ.faction)
            {
                enemyArmies++;
            }
        }
        Debug.Log("ENEMIES: " + enemyArmies);
        description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCSpiritSoldiersEnemyArmiesD", true) + "</u>\n";
        description = description + VCMet + I18n.DisplayText("VCSpiritSoldiersEnemyArmiesdone", true) + " " + enemyArmies.ToString() + "\n";
        points -= enemyArmies * 2;
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Scores the Communists, the member used throughout, not necessarily the player: +3 if
    /// HongKongStrikeDamages has reached 5000, +1 per qualifying province with a red base, and −5
    /// each if Shanghai or Hankow is held by an owner that fails CheckAlliance with Communists.
    /// </summary>
    public string CCP_NorthernExpedition()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";
        // The threshold is inclusive: exactly 5000 damage earns the 3 points.
        if (HongKongStrikeDamages >= 5000)
        {
            description = description + VCMet + "\n<u>" + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomy", true) + "</u>\n";
            description = description + VCMet + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomyDoneB", true) + HongKongStrikeDamages.ToString() + "\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n<u>" + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomy", true) + "</u>\n";
            description = description + VCnotMet + I18n.DisplayText("VCCCPGuangdongDammagesDoneHkEconomyDoneB", true) + HongKongStrikeDamages.ToString() + "\n";
        }
        int redBases = 0;
        // Provinces that are not playable, or that are towns, are skipped entirely.
        foreach (Province province in ListManager.manager.GetListProvinces())
        {
            if (!province.playable || province.isTown)
            {
                continue;
            }
            foreach (ProvinceSpots district in province.ListeDistricts)
            {
                // A province qualifies once it has any Soviet district where
                // TestIfEnemyUnit(Communists) is false. The break stops after the first such
                // district, so each province scores at most 1 however many soviets it holds.
                if (!district.TestIfEnemyUnit(Communists) && district.Soviet)
                {
                    redBases++;
                    break;
                }
            }
        }
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCRedBases", true) + "</u>\n";
        description = description + VCMet + I18n.DisplayText("VCRedBasesexplained", true) + "\n";
        description = description + VCMet + I18n.DisplayText("VCRedBasesB", true) + redBases.ToString() + "\n";
        points += redBases;
        // VCMet on these two lines marks that the −5 penalty applied because the city's owner is
        // not allied with Communists.
        if (!SetUpAssociations.setup.ShanghaiVille.owner.CheckAlliance(Communists))
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCShanghaiControlledB", true) + "</u>\n";
            points -= 5;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCShanghaiControlledB", true) + "</u>\n";
        }
        if (!SetUpAssociations.setup.Hankow.owner.CheckAlliance(Communists))
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCHankowControlledB", true) + "</u>\n";
            points -= 5;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCHankowControlledB", true) + "</u>\n";
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Scores allied control of five cities with unequal weights: Beijing 5, Guangzhou 2, Shanghai
    /// 4, Nanjing 1, Hankow 4, for at most 16. It then adjusts by turn number. Ownership is tested
    /// with CheckAlliance against the player, so cities held by allies also count.
    /// </summary>
    public string MilitaryNorthernExpedition()
    {
        string description = "";
        int points = 0;
        int citiesHeld = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        if (SetUpAssociations.setup.Beijing.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            description = description + VCMet + "\n\n" + I18n.DisplayText("VCBeijingControledAllied", true) + "\n";
            points += 5;
            citiesHeld++;
        }
        else
        {
            description = description + VCnotMet + "\n\n" + I18n.DisplayText("VCBeijingControledAllied", true) + "\n";
        }
        if (SetUpAssociations.setup.Guangzhou.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            description = description + VCMet + "\n\n" + I18n.DisplayText("VCGuangzhouControledAllied", true) + "\n";
            points += 2;
            citiesHeld++;
        }
        else
        {
            description = description + VCnotMet + "\n\n" + I18n.DisplayText("VCGuangzhouControledAllied", true) + "\n";
        }
        if (SetUpAssociations.setup.ShanghaiVille.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            description = description + VCMet + "\n\n" + I18n.DisplayText("VCShanghaiControledAllied", true) + "\n";
            citiesHeld++;
            points += 4;
        }
        else
        {
            description = description + VCnotMet + "\n\n" + I18n.DisplayText("VCShanghaiControledAllied", true) + "\n";
        }
        if (SetUpAssociations.setup.Nanjing.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            description = description + VCMet + "\n\n" + I18n.DisplayText("VCNanjingControledAllied", true) + "\n";
            citiesHeld++;
            points++;
        }
        else
        {
            description = description + VCnotMet + "\n\n" + I18n.DisplayText("VCNanjingControledAllied", true) + "\n";
        }
        if (SetUpAssociations.setup.Hankow.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            description = description + VCMet + "\n\n" + I18n.DisplayText("VCHankowControledAllied", true) + "\n";
            citiesHeld++;
            points += 4;
        }
        else
        {
            description = description + VCnotMet + "\n\n" + I18n.DisplayText("VCHankowControledAllied", true) + "\n";
        }
        // The turn bands are tested from latest to earliest, so only one applies: turn 900 takes
        // −15 alone, not −15 and −10. Turns 871–896 take −10.
        description = description + VCMet + "\n\n<u><b>" + I18n.DisplayText("VCHold3Turns", true) + "</b></u>";
        if (GameSetUp.setup.Turn > 896)
        {
            description = description + VCMet + "\n\n<b>" + I18n.DisplayText("VCapres896", true) + "</b>\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCavant836", true) + "\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCapres870", true) + "\n";
            points -= 15;
        }
        else if (GameSetUp.setup.Turn > 870)
        {
            description = description + VCMet + "\n\n<b>" + I18n.DisplayText("VCapres870", true) + "</b>\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCavant836", true) + "\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCapres896", true) + "\n";
            points -= 10;
        }
        else if (GameSetUp.setup.Turn < 836 && citiesHeld >= 5)
        {
            description = description + VCMet + "\n\n<b>" + I18n.DisplayText("VCavant836", true) + "</b>\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCapres870", true) + "\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCapres896", true) + "\n";
            points += 5;
        }
        else
        {
            description = description + VCnotMet + "\n\n" + I18n.DisplayText("VCavant836", true) + "\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCapres870", true) + "\n";
            description = description + VCnotMet + "\n" + I18n.DisplayText("VCapres896", true) + "\n";
        }
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Counts every Soviet district in Guangdong at one point each, whoever owns it, and adds 3 if
    /// Communists own Shantou. Example: 4 soviets with Shantou held gives 7.
    /// </summary>
    public string Nanchang1927RedBases()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        int soviets = 0;
        foreach (ProvinceSpots district in SetUpAssociations.setup.Guangdong.ListeDistricts)
        {
            if (district.Soviet)
            {
                soviets++;
            }
        }
        // The owner comparison is by reference against Communists, so a city held by an ally gives
        // nothing.
        if (SetUpAssociations.setup.Shantou.owner == Communists)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCShantou", true) + "</u>\n";
            points += 3;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCShantou", true) + "</u>\n";
        }
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCGuangzhouSoviets", true) + "</u>\n";
        description = description + VCMet + I18n.DisplayText("VCGuangzhouSovietsDone", true) + " " + soviets.ToString() + "\n";
        points += soviets;
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }

    /// <summary>
    /// Adds 2 each for Communist-held Changsha and Jinggangshan, 2 for manpower of at least 20,000,
    /// and one per Soviet district in Hunan. Example: Changsha held, 25,000 men and 3 soviets give
    /// 2 + 2 + 3 = 7.
    /// </summary>
    public string Mao1927RedBases()
    {
        string description = "";
        int points = 0;
        description = "<b>" + I18n.DisplayText("VC", true) + "</b>\n";
        // Manpower is counted for the Communists' "Mao1927" subfaction, unless the player's
        // subfaction is "NanchangHunan", in which case that subfaction's manpower replaces it.
        int manpower = Communists.CountSubfactionManpower("Mao1927");
        if (GameSetUp.setup.PJ.subfaction == "NanchangHunan")
        {
            manpower = Communists.CountSubfactionManpower("NanchangHunan");
        }
        int soviets = 0;
        foreach (ProvinceSpots district in SetUpAssociations.setup.Hunan.ListeDistricts)
        {
            if (district.Soviet)
            {
                soviets++;
            }
        }
        if (SetUpAssociations.setup.Changsha.owner == Communists)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCChangsha", true) + "</u>\n";
            points += 2;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCChangsha", true) + "</u>\n";
        }
        if (SetUpAssociations.setup.Jinggangshan.owner == Communists)
        {
            description = description + VCMet + "\n\n<u>" + I18n.DisplayText("VCJinggangshan", true) + "</u>\n";
            points += 2;
        }
        else
        {
            description = description + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCJinggangshan", true) + "</u>\n";
        }
        // Both manpower lines are marked met whatever the figure. Only the points below depend on
        // reaching 20,000, with 20,000 itself qualifying.
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCmoreThan20kmen", true) + "</u>\n";
        description = description + VCMet + I18n.DisplayText("VCmoreThan20kmenDone", true) + " " + manpower.ToString() + "\n";
        if (manpower >= 20000)
        {
            points += 2;
        }
        description = description + VCMet + "\n<u>" + I18n.DisplayText("VCHunanSoviets", true) + "</u>\n";
        description = description + VCMet + I18n.DisplayText("VCHunanSovietsDone", true) + " " + soviets.ToString() + "\n";
        // Hunan soviets count regardless of who owns the district, as in Nanchang1927RedBases.
        points += soviets;
        VP = points;
        return description + "\n" + VCMet + VictoryType();
    }
}
