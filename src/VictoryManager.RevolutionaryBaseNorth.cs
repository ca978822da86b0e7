/*
 * Builds the victory-condition report and score for one faction per method in a single scenario,
 * each method named for the faction it scores. Each method reads the two scene singletons,
 * SetUpAssociations.setup and GameSetUp.setup, to check who owns given cities, provinces or
 * districts, and how much paid manpower, income or wealth a faction has. It appends one localized
 * line per condition, prefixed with the shared VCMet or VCnotMet markers, and adds points to a
 * local tally. At the end every method writes the tally to the shared VP field, appends
 * VictoryType() and returns the finished rich-text string, so the caller gets the text while the
 * score stays on the object.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class VictoryManager : MonoBehaviour
{
    // WARLORD VICTORY CONDITIONS GUANGDONG


    public string Guominjun_GuangdongRevolutionaryBase()
    {
        // Scores holdings of the faction reached through GameSetUp.setup.PJ: Beijing and Kalgan
        // give 1 point each, a full Henan or Shaanxi gives 3 each, and paid manpower and income
        // add open-ended points. The string starts empty and is then overwritten by the bold
        // header, so the empty start value never reaches the output.
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer Beijing - Kalgan
        if (SetUpAssociations.setup.Beijing.owner == GameSetUp.setup.PJ.faction)
        {
            // A city check is a straight ownership comparison against the faction, so capturing
            // the city mid-game flips it to met on the next call.
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCBeijingB") + "</u>\n";
            victoryPoint++;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCBeijingB") + "</u>\n";
        }

        // Kalgan is tested separately from Beijing, so holding just one of the two still earns 1
        // point instead of nothing.
        if (SetUpAssociations.setup.Kalgan.owner == GameSetUp.setup.PJ.faction)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCKalgan") + "</u>\n";
            victoryPoint++;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCKalgan") + "</u>\n";
        }

        //Conquer Henan
        int provinceOwn = 0;
        // Counts the Henan districts whose owner is the faction; districts held by anyone else, or
        // with no owner, are not counted. Ownership is re-read on every call, so the count follows
        // the live map.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Henan.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceOwn++;
            }
        }
        // Thirteen districts is the bar for the 3-point award; with 11 districts the else branch
        // runs and shows a progress line reading 11/13.
        if (provinceOwn >= 13)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllHenan") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            // Only the not-met branch prints a progress line, so the count shows while the goal is
            // open and disappears once 13 districts are held.
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllHenan") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllHenanDone") + " " + provinceOwn + "/13\n";
        }

        //Conquer Shaanxi
        int provinceOwnW = 0;
        // Shaanxi uses the same counting pattern as Henan, with its own counter and a threshold of
        // 10 districts.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Shaanxi.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceOwnW++;
            }
        }
        // Reaching 10 or more Shaanxi districts adds 3 points; owning more districts past the
        // threshold adds nothing extra.
        if (provinceOwnW >= 10)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShaanxi") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShaanxi") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllShaanxiDone") + " " + provinceOwnW + "/10\n";
        }


        //Paid units
        int manpower = 0;
        // Adds the manpower of every unit in the faction's army list that is both paid and placed
        // on the map; a unit with a null provinceSpots is skipped even when paid.
        foreach (UniteCombattante UC in GameSetUp.setup.PJ.faction.GetListFactionArmies())
        {
            if (UC.provinceSpots != null && UC.Paid)
            {
                manpower = manpower + UC.manpower;
            }
        }
        // manpower / 50000 is integer division, so the fraction is already dropped before
        // Mathf.FloorToInt runs. With 120000 paid manpower this gives 2 and adds 2 points; with
        // 49999 it gives 0 and no points.
        int paidUnitNumber = Mathf.FloorToInt(manpower / 50000);
        if (paidUnitNumber > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
            // Points grow without a cap, one per full 50000 paid manpower, so a large army can
            // outweigh the fixed territorial awards.
            victoryPoint = victoryPoint + paidUnitNumber;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
        }

        //Fiscal base
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // Integer division again: an income of 3500 gives 3 points, 999 gives 0, and a negative
        // income such as -1500 truncates toward zero to -1, which fails the > 0 test, so income
        // never costs points here.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }


        // VP is assigned before VictoryType() is called, so anything that method reads from VP
        // already holds this call's tally.
        VP = victoryPoint;
        // The closing line always carries the VCMet marker, whatever the score.
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }


    /// <summary>
    /// Scores the Fengtien faction by name through SetUpAssociations.setup.FactionFengtien for its
    /// city and province checks, while its manpower and income sections read the faction behind
    /// GameSetUp.setup.PJ. Beijing gives 5 points, holding all three northern provinces together
    /// gives 3, and the total is then reduced by the rivals count.
    /// </summary>
    public string CliqueFengtian_GuangdongRevolutionaryBase()
    {
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer Beijing
        if (SetUpAssociations.setup.Beijing.owner == SetUpAssociations.setup.FactionFengtien)
        {
            // Beijing is worth 5 points here, against 1 in the other methods that score it.
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCBeijingControled") + "</u>\n";
            victoryPoint = victoryPoint + 5;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCBeijingControled") + "</u>\n";
        }

        //King of the North
        if (SetUpAssociations.setup.Fengtien.owner == SetUpAssociations.setup.FactionFengtien
            && SetUpAssociations.setup.Jilin.owner == SetUpAssociations.setup.FactionFengtien
            && SetUpAssociations.setup.Heilongjiang.owner == SetUpAssociations.setup.FactionFengtien)
        {
            // The 3 points need all three provinces at once, because the test joins them with &&;
            // holding two of the three gives nothing.
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCKingOfTheNorth") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCKingOfTheNorth") + "</u>\n";
        }

        // These three checks repeat the single conditions of the combined test, so the player can
        // see which of the three provinces is still missing. They add no points themselves.
        if (SetUpAssociations.setup.Fengtien.owner == SetUpAssociations.setup.FactionFengtien)
        {
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCKingOfTheNorthFengtian") + "\n";
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCKingOfTheNorthFengtian") + "\n";
        }
        if (SetUpAssociations.setup.Jilin.owner == SetUpAssociations.setup.FactionFengtien)
        {
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCKingOfTheNorthJili") + "\n";
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCKingOfTheNorthJili") + "\n";
        }
        if (SetUpAssociations.setup.Heilongjiang.owner == SetUpAssociations.setup.FactionFengtien)
        {
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCKingOfTheNorthHeilongjiang") + "\n";
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCKingOfTheNorthHeilongjiang") + "\n";
        }

        //Paid units
        int manpower = 0;
        // Paid-manpower tally as in the other methods: only units that are paid and have a map
        // position count, summed over the list returned for the faction behind PJ.
        foreach (UniteCombattante UC in GameSetUp.setup.PJ.faction.GetListFactionArmies())
        {
            if (UC.provinceSpots != null && UC.Paid)
            {
                manpower = manpower + UC.manpower;
            }
        }
        // Integer division: 149999 manpower gives 2 points and 150000 gives 3.
        int paidUnitNumber = Mathf.FloorToInt(manpower / 50000);
        if (paidUnitNumber > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
            victoryPoint = victoryPoint + paidUnitNumber;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
        }

        //Fiscal base
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // One point per full 1000 of income; the else branch covers zero and negative income
        // alike.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }

        //Provinces owned by rivals
        int otherFaction = 0;
        // Walks every province from ListManager.manager; only those flagged playable are counted,
        // so non-playable map areas never add to the penalty.
        foreach (Province pro in ListManager.manager.GetListProvinces())
        {
            if(pro.playable)
            {
                // A province counts if its owner is any of the three rival factions compared here;
                // each province is counted at most once, since it has a single owner.
                if(pro.owner == SetUpAssociations.setup.FactionGuominjun 
                    || pro.owner == SetUpAssociations.setup.factionWuPeifu 
                    || pro.owner == SetUpAssociations.setup.WarlordSunChuanfang)
                {
                    otherFaction++;
                }
            }
        }
        // This section has no met/not-met split and always prints the rival count, including when
        // it is zero.
        victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCProvincesRivaux") + "</u>\n";
        victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCProvincesRivauxDone") + " " + otherFaction + "\n";
        // Each rival province costs 2 points: with 4 rival provinces the tally drops by 8, and the
        // total can fall below zero if rivals hold more than the faction has earned.
        victoryPoint = victoryPoint - otherFaction * 2;

        // VP may be negative here because of the rival penalty, unlike in the methods that only
        // add points.
        VP = victoryPoint;
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }


    /// <summary>
    /// Scores Beijing and Kalgan at 1 point each, full Shanxi and full Suiyuan at 3 each, and
    /// income. This method has no paid-manpower section, so army size does not affect its total.
    /// </summary>
    public string CliqueShanxi_GuangdongRevolutionaryBase()
    {
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer Beijing - Kalgan
        if (SetUpAssociations.setup.Beijing.owner == GameSetUp.setup.PJ.faction)
        {
            victoryCombat = victoryCombat + VCMet + "\n<u>" + I18n.DisplayText("VCBeijingB") + "</u>\n";
            victoryPoint++;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCBeijingB") + "</u>\n";
        }
        if (SetUpAssociations.setup.Kalgan.owner == GameSetUp.setup.PJ.faction)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCKalgan") + "</u>\n";
            victoryPoint++;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCKalgan") + "</u>\n";
        }

        //Conquer Shanxi
        int provinceShanxi = 0;
        // Counts Shanxi districts owned by the faction; at least 10 are needed for the 3-point
        // award.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Shanxi.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceShanxi++;
            }
        }
        if (provinceShanxi >= 10)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShanxi") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShanxi") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllShanxiDone") + " " + provinceShanxi + "/10\n";
        }

        //Conquer Suiyuan
        int provinceSuiyuang = 0;
        // The province is reached through the Suiyuang field; its districts are counted the same
        // way, against a lower threshold of 6.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Suiyuang.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceSuiyuang++;
            }
        }
        // Six districts meets the goal; with 4 the progress line reads 4/6 and no points are
        // added.
        if (provinceSuiyuang >= 6)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllSuiyuan") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllSuiyuan") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllSuiyuanDone") + " " + provinceSuiyuang + "/6\n";
        }

        //Fiscal base
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // Income scoring works as in the other methods: 2999 income gives 2 points, and anything
        // under 1000 gives none.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }
        // The tally here is built only from additions, so VP is zero or positive for this method.
        VP = victoryPoint;
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }


    // REGIONAL VICTORY GUANGDONG

    public string SunChuanfang1925_GuangdongRevolutionaryBase()
    {
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer Shanghai
        if (SetUpAssociations.setup.ShanghaiVille.owner == GameSetUp.setup.PJ.faction)
        {
            // Shanghai city ownership alone is worth 2 points.
            victoryCombat = victoryCombat + VCMet + "\n<u>" + I18n.DisplayText("VCShanghai") + "</u>\n";
            victoryPoint = victoryPoint + 2;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n\n<u>" + I18n.DisplayText("VCShanghai") + "</u>\n";
        }

        //Conquer 5 provinces
        bool fiveProvExist = true;
        // The else-if chain stops at the first province the faction does not own, so fiveProvExist
        // stays true only when all five are held. The order of checks changes nothing in the
        // result.
        if (SetUpAssociations.setup.Anhui.owner != GameSetUp.setup.PJ.faction)
        {
            fiveProvExist = false;
        }
        else if (SetUpAssociations.setup.Jiangsu.owner != GameSetUp.setup.PJ.faction)
        {
            fiveProvExist = false;
        }
        else if (SetUpAssociations.setup.Fujian.owner != GameSetUp.setup.PJ.faction)
        {
            fiveProvExist = false;
        }
        else if (SetUpAssociations.setup.Zheijiang.owner != GameSetUp.setup.PJ.faction)
        {
            fiveProvExist = false;
        }
        else if (SetUpAssociations.setup.Jiangxi.owner != GameSetUp.setup.PJ.faction)
        {
            fiveProvExist = false;
        }

        // All five provinces together give 6 points; there is no partial credit for holding some
        // of them.
        if (fiveProvExist)
        {
            victoryCombat = victoryCombat + VCMet + "\n<u>" + I18n.DisplayText("VCFiveProvinceLeague") + "</u>\n";
            victoryPoint = victoryPoint + 6;
        }
        else
        {
            // The per-province list is only built when the goal is not met, and it re-tests each
            // province on its own, because the chain above stops at the first miss and does not
            // record the rest.
            victoryCombat = victoryCombat + VCMet + "\n<u>" + I18n.DisplayText("VCFiveProvinceLeague") + "</u>\n";
            // The list order here, Jiangsu, Fujian, Zheijiang, Anhui, Jiangxi, differs from the
            // chain above, and each line shows its own met or not-met marker.
            if (SetUpAssociations.setup.Jiangsu.owner != GameSetUp.setup.PJ.faction)
            {
                victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiveProvinceLeagueDoneJiangsu") + "\n";
            }
            else
            {
                victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiveProvinceLeagueDoneJiangsu") + "\n";
            }
            if (SetUpAssociations.setup.Fujian.owner != GameSetUp.setup.PJ.faction)
            {
                victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiveProvinceLeagueDoneFujian") + "\n";
            }
            else
            {
                victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiveProvinceLeagueDoneFujian") + "\n";
            }
            if (SetUpAssociations.setup.Zheijiang.owner != GameSetUp.setup.PJ.faction)
            {
                victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiveProvinceLeagueDoneZheijiang") + "\n";
            }
            else
            {
                victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiveProvinceLeagueDoneZheijiang") + "\n";
            }
            if (SetUpAssociations.setup.Anhui.owner != GameSetUp.setup.PJ.faction)
            {
                victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiveProvinceLeagueDoneAnhui") + "\n";
            }
            else
            {
                victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiveProvinceLeagueDoneAnhui") + "\n";
            }
            if (SetUpAssociations.setup.Jiangxi.owner != GameSetUp.setup.PJ.faction)
            {
                victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiveProvinceLeagueDoneJiangxi") + "\n";
            }
            else
            {
                victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiveProvinceLeagueDoneJiangxi") + "\n";
            }
        }

        //Paid units
        int manpower = 0;
        // Same paid-manpower rule as elsewhere: unplaced units are skipped whether they are paid
        // or not.
        foreach (UniteCombattante UC in GameSetUp.setup.PJ.faction.GetListFactionArmies())
        {
            if (UC.provinceSpots != null && UC.Paid)
            {
                manpower = manpower + UC.manpower;
            }
        }
        // With 75000 paid manpower, 75000 / 50000 gives 1, so 1 point is added.
        int paidUnitNumber = Mathf.FloorToInt(manpower / 50000);
        if (paidUnitNumber > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
            victoryPoint = victoryPoint + paidUnitNumber;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
        }

        //Fiscal base
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // Income points are added on top of the territorial and army points; 2000 income adds 2.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }


        // The total stored in VP combines Shanghai, the five-province award, manpower and income.
        VP = victoryPoint;
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }

    /// <summary>
    /// Scores full control of Henan, Anhui and Shandong at 3 points each, measured by district
    /// counts, then paid manpower and income. No city checks are made in this method.
    /// </summary>
    public string WuPeifu1925_GuangdongRevolutionaryBase()
    {
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer Henan
        int provinceOwn = 0;
        // The Henan threshold here matches the first method, 13 owned districts.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Henan.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceOwn++;
            }
        }
        if (provinceOwn >= 13)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllHenan") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllHenan") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllHenanDone") + " " + provinceOwn + "/13\n";
        }

        //Conquer Anhui
        int provinceAnhui = 0;
        // Anhui is scored by counting its districts, not by the single owner field used in the
        // five-province check.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Anhui.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceAnhui++;
            }
        }
        // Ten owned Anhui districts are needed; with 9 the progress line reads 9/10.
        if (provinceAnhui >= 10)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllAnhui") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllAnhui") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllAnhuiDone") + " " + provinceAnhui + "/10\n";
        }

        //Conquer Shandong
        int provinceshandong = 0;
        // Shandong needs the most districts of the three, 12, for the same 3 points.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Shandong.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceshandong++;
            }
        }
        if (provinceshandong >= 12)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShandong") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShandong") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllShandongDone") + " " + provinceshandong + "/12\n";
        }

        //Paid units
        int manpower = 0;
        foreach (UniteCombattante UC in GameSetUp.setup.PJ.faction.GetListFactionArmies())
        {
            if (UC.provinceSpots != null && UC.Paid)
            {
                manpower = manpower + UC.manpower;
            }
        }
        // Integer division drops the remainder: 99999 manpower gives 1 point.
        int paidUnitNumber = Mathf.FloorToInt(manpower / 50000);
        if (paidUnitNumber > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
            victoryPoint = victoryPoint + paidUnitNumber;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
        }

        //Fiscal base
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // The income award is unbounded; 12000 income adds 12 points, more than all three province
        // awards together.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }


        // The score stored here is at most 9 from territory, plus manpower and income points.
        VP = victoryPoint;
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }

    /// <summary>
    /// Scores full control of Henan, Shaanxi and Suiyuan at 3 points each, using the same district
    /// thresholds as the other methods (13, 10 and 6), then paid manpower and income.
    /// </summary>
    public string LiuZhenhua_GuangdongRevolutionaryBase()
    {
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer Henan
        int provinceOwn = 0;
        // Each province block has its own counter and loop, so the counts do not mix.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Henan.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceOwn++;
            }
        }
        if (provinceOwn >= 13)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllHenan") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllHenan") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllHenanDone") + " " + provinceOwn + "/13\n";
        }

        //Conquer Shaanxi
        int provinceOwnW = 0;
        // Shaanxi needs 10 owned districts for its 3 points.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Shaanxi.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceOwnW++;
            }
        }
        if (provinceOwnW >= 10)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShaanxi") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllShaanxi") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllShaanxiDone") + " " + provinceOwnW + "/10\n";
        }


        //Conquer Suiyuan
        int provinceOwnqw = 0;
        // Suiyuan districts are read through the Suiyuang field; 6 of them earn 3 points.
        foreach (ProvinceSpots proSpots in SetUpAssociations.setup.Suiyuang.ListeDistricts)
        {
            if (proSpots.owner == GameSetUp.setup.PJ.faction)
            {
                provinceOwnqw++;
            }
        }
        // With all three province goals met the territorial part reaches 9 points.
        if (provinceOwnqw >= 6)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllSuiyuan") + "</u>\n";
            victoryPoint = victoryPoint + 3;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCAllSuiyuan") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCAllSuiyuanDone") + " " + provinceOwnqw + "/6\n";
        }

        //Paid units
        int manpower = 0;
        foreach (UniteCombattante UC in GameSetUp.setup.PJ.faction.GetListFactionArmies())
        {
            if (UC.provinceSpots != null && UC.Paid)
            {
                manpower = manpower + UC.manpower;
            }
        }
        // One point per full 50000 paid manpower; 0 to 49999 gives none.
        int paidUnitNumber = Mathf.FloorToInt(manpower / 50000);
        if (paidUnitNumber > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
            victoryPoint = victoryPoint + paidUnitNumber;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCPerPaid50000") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCPerPaid50000Done") + " " + manpower + "\n";
        }

        //Fiscal base
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // Income below 1000, including zero or negative, adds nothing and shows the not-met
        // marker.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }

        // VP gets the sum of all sections, written before the closing line is built.
        VP = victoryPoint;
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }


    /// <summary>
    /// Scores by province count, the summed wealth of the faction's active characters, and income.
    /// Holding 2 or more provinces gives a flat 4 points, and wealth and income each add a point
    /// per full thousand.
    /// </summary>
    public string Anhui1925_GuangdongRevolutionaryBase()
    {
        string victoryCombat = "";
        int victoryPoint = 0;
        victoryCombat = "<b>" + I18n.DisplayText("VC") + "</b>\n";

        //Conquer 2 provinces
        int provincesNumber = GameSetUp.setup.PJ.faction.CountFactionProvinces();
        // The count comes from CountFactionProvinces on the faction, so any two provinces satisfy
        // the goal; holding more than two adds nothing.
        if (provincesNumber >= 2)
        {
            victoryCombat = victoryCombat + VCMet + "\n<u>" + I18n.DisplayText("VCAnhui2Provinces") + "</u>\n";
            victoryPoint = victoryPoint + 4;
        }
        else
        {
            victoryCombat = victoryCombat + VCnotMet + "\n<u>" + I18n.DisplayText("VCAnhui2Provinces") + "</u>\n";
        }

        //money owned
        int moneyOwned = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        // The wealth section always prints its heading and total with the met marker; there is no
        // threshold and no not-met branch.
        victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCMoneyOwnedFaction") + "</u>\n";
        victoryCombat = victoryCombat + VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne") + " " + moneyOwned + "\n";

        // The wealth total is turned into points by scaling with 0.001f and flooring: 2500 gives
        // 2.5 and so 2 points. Mathf.FloorToInt floors toward negative infinity, so a wealth of
        // -1500 would give -2 and lower the total.
        moneyOwned = Mathf.FloorToInt(moneyOwned * 0.001f);
        // Wealth is added after the displayed amount, so the text shows the raw wealth while the
        // score gets the scaled value.
        victoryPoint = victoryPoint + moneyOwned;

        // Income here goes through integer division rather than the float scaling used for wealth,
        // so negative income truncates toward zero and is ignored by the > 0 test.
        int GI = GameSetUp.setup.PJ.faction.CountFactionIncome();
        // An income of 4200 gives 4 points under this division.
        int fiscalBase = Mathf.FloorToInt(GI / 1000);
        if (fiscalBase > 0)
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
            victoryPoint = victoryPoint + fiscalBase;
        }
        else
        {
            victoryCombat = victoryCombat + VCMet + "\n\n<u>" + I18n.DisplayText("VCFiscalBase") + "</u>\n";
            victoryCombat = victoryCombat + VCnotMet + I18n.DisplayText("VCFiscalBaseDone") + " " + GI + "\n";
        }


        // VP may include a negative wealth contribution, since that term is added without a check.
        VP = victoryPoint;
        victoryCombat = victoryCombat + "\n" + VCMet + VictoryType();
        return victoryCombat;
    }

}
