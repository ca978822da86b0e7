/*
 * Builds the localized victory-condition summary for each faction's scenario and works out that
 * faction's current victory-point total. Every method has the same shape: it tallies districts or
 * cities by owner, flag or vitality; it adds one VCMet or VCnotMet marker line plus an I18n label
 * per condition, using TextMeshPro rich-text tags for bold and underline; and it adds or subtracts
 * points in a local Vscore. Each method then writes the total into the shared VP field and appends
 * the text from VictoryType(). Each method recomputes everything from the current map state and
 * keeps no totals between calls.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// Scores the Guangdong 1927 Communist subfaction: 3 points each for Shantou, Guangzhou,
    /// Shanwei and a fully held Hainan, 2 for reaching 20,000 manpower, and 1 per major port held
    /// anywhere on the map. Example: Shantou and Guangzhou held, 25,000 men and 2 ports gives
    /// 3+3+2+2 = 10.
    /// </summary>
    public string CCPGuangdong1927RedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;
        // The bold heading replaces the empty initial value, so every later line is appended after
        // it.
        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";

        // Reads the manpower figure for the "CCPGuangdong1927" subfaction key; it is only compared
        // against 20,000 and printed, never scaled.
        int Manpower = Communists.CountSubfactionManpower("CCPGuangdong1927");
        int VCPorts = 0;
        // Scans every province spot on the map rather than one province, so a major port held by
        // the Communists counts wherever it lies.
        foreach (ProvinceSpots Ville in ListManager.manager.GetListProvinceSpot())
		{
			if (Ville.owner == Communists && Ville.PortMajeur)
            {
                VCPorts++;
            }

		}
        // Starts true and is cleared by the first Hainan district with any other owner, with the
        // loop stopping there. If the district list is empty, the flag stays true and the 3 points
        // are awarded.
        bool Hainan = true;
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Hainan.ListeDistricts)
        {
            if (Ville.owner != Communists)
            {
                Hainan = false;
                break;
            }
        }
        // The three city checks test for exact ownership by the Communists faction, not for
        // alliance, and each is worth 3 points.
        if (SetUpAssociations.setup.Shantou.owner == Communists)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCShantou") + "</u>" + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCShantou") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Guangzhou.owner == Communists)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCGuangzhou") + "</u>" + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCGuangzhou") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Shanwei.owner == Communists)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCHailufeng") + "</u>" + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCHailufeng") + "</u>" + "\n";
        }

        if (Hainan)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCSovietHainan") + "</u>" + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCSovietHainan") + "</u>" + "\n";
        }

        // The manpower heading and the current total are printed every time; only the points
        // depend on the threshold. 20,000 men earns 2 points, while 19,999 earns none.
        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCmoreThan20kmen") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCmoreThan20kmenDone") + " " + Manpower.ToString() + "\n";
        if (Manpower >= 20000) 
        {
            Vscore = Vscore + 2;
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCMajorPorts") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCMajorPortsDone") + " " + VCPorts.ToString() + "\n";
        // Ports carry no cap or threshold, so each major port held adds exactly 1 point.
        Vscore = Vscore + VCPorts;

        // The total goes into the shared VP field before VictoryType() is called, so anything that
        // call reads from VP sees this evaluation's score.
        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the Hubei 1927 Communist subfaction: 3 points for Hankow, 2 for at least 20,000
    /// manpower and 1 per Hubei district flagged as a soviet. Example: Hankow held, 18,000 men and
    /// 4 soviets gives 3+0+4 = 7.
    /// </summary>
    public string CCPHubei1927RedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;
        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";

        int Manpower = Communists.CountSubfactionManpower("CCPHubei1927");
        int VCSoviets = 0;
        // Counts districts by their Soviet flag alone, without checking the owner, so a soviet
        // district still counts while someone else holds it.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Hubei.ListeDistricts)
        {
            if (Ville.Soviet)
            {
                VCSoviets++;
            }
        }

        // Hankow must be owned outright by the Communists faction; allied ownership does not
        // satisfy it.
        if (SetUpAssociations.setup.Hankow.owner == Communists)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCHankow3") + "</u>" + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCHankow3") + "</u>" + "\n";
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCmoreThan20kmen") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCmoreThan20kmenDone") + " " + Manpower.ToString() + "\n";
        if (Manpower >= 20000)
        {
            Vscore = Vscore + 2;
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCHubeiSoviets") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCHubeiSovietsDone") + " " + VCSoviets.ToString() + "\n";
        // Each soviet adds one point; no threshold or cap applies.
        Vscore = Vscore + VCSoviets;

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the GMD side: 10 points for Beijing, then 2, 4, 1 and 4 for Guangzhou, Shanghai,
    /// Nanjing and Hankow when held by any faction allied with the player. It loses 1 point per
    /// spot held by the three rival factions.
    /// </summary>
    public string GMDRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;
        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";

        int pertes = 0;
        // Counts only spots whose province is playable. A spot owned by any of the Communists,
        // Tang Shengzhi or Left GMD factions adds one to the loss tally.
        foreach (ProvinceSpots Ville in ListManager.manager.GetListProvinceSpot())
		{
            if (Ville.province.playable)
            {
                if (Ville.owner == Communists || Ville.owner == FactionTangShengzhi || Ville.owner == FactionLeftGMD)
                {
                    pertes++;
                }
            }			
		}

        // Beijing needs exact ownership by GMD, whereas the following four cities accept any owner
        // that CheckAlliance reports as allied with the player's faction.
        if (SetUpAssociations.setup.Beijing.owner == GMD)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCBeijing10") + "\n";
            Vscore = Vscore + 10;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCBeijing10") + "\n";
        }

        // CheckAlliance is called on the city's owner, so each of these cities must have a
        // non-null owner when this method runs.
        if (SetUpAssociations.setup.Guangzhou.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCGuangzhouControledAllied") + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCGuangzhouControledAllied") + "\n";
        }

        if (SetUpAssociations.setup.ShanghaiVille.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCShanghaiControledAllied") + "\n";
            Vscore = Vscore + 4;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCShanghaiControledAllied") + "\n";
        }

        if (SetUpAssociations.setup.Nanjing.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCNanjingControledAllied") + "\n";
            Vscore = Vscore + 1;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCNanjingControledAllied") + "\n";
        }

        if (SetUpAssociations.setup.Hankow.owner.CheckAlliance(GameSetUp.setup.PJ.faction))
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCHankowControledAllied") + "\n";
            Vscore = Vscore + 4;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCHankowControledAllied") + "\n";
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCPerGMDRivals") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCPerGMDRivalsDone") + " " + pertes.ToString() + "\n";
        // Example: Beijing and Shanghai allied-held with 4 rival spots gives 10+4-4 = 10; enough
        // losses can push the score below zero.
        Vscore = Vscore - pertes;

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the Left GMD leader within Guangdong: 6 points for holding Guangzhou, +1 per
    /// Guangdong district the Left GMD owns, and −3 per district the Communists own there.
    /// </summary>
    public string WangJingweiRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;
        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";

        int LeftatHome = 0;
        int CCPatHome = 0;
        // One pass feeds both tallies. The else-if is safe because one owner cannot be both
        // factions, and districts held by anyone else count toward neither.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Guangdong.ListeDistricts)
		{
            if (Ville.owner == FactionLeftGMD)
            {
                LeftatHome++;
            }
            else if (Ville.owner == Communists)
            {
                CCPatHome++;
            }

        }

        // Only the Left GMD faction itself counts here; alliance with the player does not.
        if (SetUpAssociations.setup.Guangzhou.owner == FactionLeftGMD)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCGuangzhou6") + "\n";
            Vscore = Vscore + 6;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCGuangzhou6") + "\n";
        }
        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCGuangzhouDistricts") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCGuangzhouDistrictsDone") + " " + LeftatHome.ToString() + "\n";
        Vscore = Vscore + LeftatHome;
        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCPerCCPRivalsInGuangdong") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCPerCCPRivalsInGuangdongDone") + " " + CCPatHome.ToString() + "\n";
        // Example: Guangzhou held, 5 Left GMD districts and 2 Communist districts gives 6+5-6 = 5.
        Vscore = Vscore - (CCPatHome*3);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores Tang Shengzhi's faction: fixed points for owning Changsha, Hankow, Wuchang, Nanjing,
    /// Nanchang and Shanghai. It then loses 5 points per district in Hubei or Hunan held by the
    /// Communists or the Spirit Soldiers.
    /// </summary>
    public string TangShengzhiRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;
        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";

        int GMDatHome = 0;
        
        // Hubei and Hunan feed one shared counter, so a hostile district costs the same 5 points
        // in either province.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Hubei.ListeDistricts)
        {
            if (Ville.owner == Communists || Ville.owner == FactionSpiritSoldiers)
            {
                GMDatHome++;
            }

        }

        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Hunan.ListeDistricts)
        {
            if (Ville.owner == Communists || Ville.owner == FactionSpiritSoldiers)
            {
                GMDatHome++;
            }

        }

        // Each city check requires the Tang Shengzhi faction itself as owner. The points added
        // here (2, 5, 2, 2, 2, 5) are what Vscore actually receives, whatever the label key shows.
        if (SetUpAssociations.setup.Changsha.owner == FactionTangShengzhi)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCChangsha") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCChangsha") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Hankow.owner == FactionTangShengzhi)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCHankow5") + "</u>" + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCHankow5") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Wuchang.owner == FactionTangShengzhi)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCWuchang3") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCWuchang3") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Nanjing.owner == FactionTangShengzhi)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCNanjing3") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCNanjing3") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Nanchang.owner == FactionTangShengzhi)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCNanchang3") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCNanchang3") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.ShanghaiVille.owner == FactionTangShengzhi)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCShanghai5") + "</u>" + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCShanghai5") + "</u>" + "\n";
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCPerCCPRivalsInHunanHubei") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCPerGMDRivalsDone") + " " + GMDatHome.ToString() + "\n";
        // Example: Changsha and Hankow held with 3 hostile districts gives 2+5-15 = -8.
        Vscore = Vscore - (GMDatHome*5);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the Guominjun: 10 points for Beijing and 3 each for Tianjin, Kalgan, Taishan and
    /// Qingdao when owned by Guominjun. It loses 3 points per Gansu district held by any of the
    /// three Ma factions.
    /// </summary>
    public string GuominjunRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;

        int LeftatHome = 0;
        // The three Ma factions share one counter, so it does not matter which of them holds a
        // given Gansu district.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Gansu.ListeDistricts)
        {
            if (Ville.owner == FactionMaQi || 
                Ville.owner == FactionMaAnliang || 
                Ville.owner == FactionMaFuxiang)
            {
                LeftatHome++;
            }
        }
        // The counting loop does not touch the text, so building the heading after it leaves the
        // output unchanged.
        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";
        if (SetUpAssociations.setup.Beijing.owner == Guominjun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCBeijing10") + "\n";
            Vscore = Vscore + 10;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCBeijing10") + "\n";
        }

        if (SetUpAssociations.setup.Tianjin.owner == Guominjun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCTianjin3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCTianjin3") + "\n";
        }

        if (SetUpAssociations.setup.Kalgan.owner == Guominjun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCKalgan3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCKalgan3") + "\n";
        }

        if (SetUpAssociations.setup.Taishan.owner == Guominjun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCTaishan3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCTaishan3") + "\n";
        }

        if (SetUpAssociations.setup.Qingdao.owner == Guominjun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCQingdao3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCQingdao3") + "\n";
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCperMas") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCPerGMDRivalsDone") + " " + LeftatHome.ToString() + "\n";
        // Example: Beijing and Tianjin held with 2 Ma-held districts in Gansu gives 10+3-6 = 7.
        Vscore = Vscore - (LeftatHome*3);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the Shanxi clique: 10 points for Beijing, 3 each for Tianjin and Kalgan, and 5 for
    /// Guisui when owned by the clique. It loses 3 points per Shanxi district held by anyone else.
    /// </summary>
    public string CliqueShanxiRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;

        int Enemy = 0;
        // Every Shanxi district not owned by the Shanxi clique counts as an enemy, whatever
        // faction holds it.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Shanxi.ListeDistricts)
        {
            if (Ville.owner != FactionShanxiClique)
            {
                Enemy++;
            }
        }

        if (SetUpAssociations.setup.Beijing.owner == FactionShanxiClique)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCBeijing10") + "\n";
            Vscore = Vscore + 10;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCBeijing10") + "\n";
        }
        if (SetUpAssociations.setup.Tianjin.owner == FactionShanxiClique)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCTianjin3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCTianjin3") + "\n";
        }
        if (SetUpAssociations.setup.Kalgan.owner == FactionShanxiClique)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCKalgan3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCKalgan3") + "\n";
        }
        if (SetUpAssociations.setup.Guisui.owner == FactionShanxiClique)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCGuisui5") + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCGuisui5") + "\n";
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCroguesInSHanxi") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCPerGMDRivalsDone") + " " + Enemy.ToString() + "\n";
        // Example: Beijing and Guisui held while 2 Shanxi districts are lost gives 10+5-6 = 9.
        Vscore = Vscore - (Enemy*3);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the Anguojun: points for holding Taiyuan, Zhengzhou, Xuzhou, Nanjing, Hankow and
    /// Shanghai, offset by a 20-point penalty whenever Beijing is not held.
    /// </summary>
    public string AnguojunRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;
        

        if (SetUpAssociations.setup.Taiyuan.owner == Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCTaiyuan2") + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCTaiyuan2") + "\n";
        }
        if (SetUpAssociations.setup.Zhengzhou.owner == Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCZhengzhou3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCZhengzhou3") + "\n";
        }
        if (SetUpAssociations.setup.Xuzhou.owner == Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCXuzhou3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCXuzhou3") + "\n";
        }
        if (SetUpAssociations.setup.Nanjing.owner == Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCNanjing3") + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCNanjing3") + "\n";
        }
        if (SetUpAssociations.setup.Hankow.owner == Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCHankow5") + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCHankow5") + "\n";
        }
        if (SetUpAssociations.setup.ShanghaiVille.owner == Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCShanghai5") + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCShanghai5") + "\n";
        }
        // This condition is a penalty, so it is inverted: the VCMet marker and the −20 apply when
        // Beijing's owner is not Anguojun. Example: Hankow and Shanghai held with Beijing lost
        // gives 5+5-20 = -10.
        if (SetUpAssociations.setup.Beijing.owner != Anguojun)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + I18n.DisplayText("VCBeijingLost") + "\n";
            Vscore = Vscore - 20;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + I18n.DisplayText("VCBeijingLost") + "\n";
        }

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores a Guizhou scenario against whichever faction the player controls: +1 per Guizhou
    /// district the player owns, 5 for Chongqing, 3 for Kunming, and −5 per Guizhou district held
    /// by the Communists or the Spirit Soldiers.
    /// </summary>
    public string ZhouXichengRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;

        int Ennnemi = 0;
        // The hostile count is separate from the player's own count, so a district held by a third
        // faction affects neither.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Guizhou.ListeDistricts)
        {
            if (Ville.owner == Communists || Ville.owner == FactionSpiritSoldiers)
            {
                Ennnemi++;
            }
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("OldGuizhou1920provinces") + "</u>" + "\n";
        int CurrentPC = 0;
        // Ownership is compared to the player's faction rather than a fixed faction, so the score
        // follows whoever the player is.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Guizhou.ListeDistricts)
        {
            if (Ville.owner == GameSetUp.setup.PJ.faction)
            {
                CurrentPC++;
            }
        }
        // The number is written before the localized label on this line, unlike the other count
        // lines, which put the label first.
        VictoryConditions = VictoryConditions + VCMet + CurrentPC.ToString() + I18n.DisplayText("VCGuizhouDistrictsdone") + "\n";
        Vscore = Vscore + CurrentPC;

        
        if (SetUpAssociations.setup.Chongqing.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCChongqing5") + "</u>" + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n" + "<u>" + I18n.DisplayText("VCChongqing5") + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Kunming.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCKunming3") + "</u>" + "\n";
            Vscore = Vscore + 3;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n" + "<u>" + I18n.DisplayText("VCKunming3") + "</u>" + "\n";
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCPerCCPRivalsInGuizhou") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCPerGMDRivalsDone") + " " + Ennnemi.ToString() + "\n";
        // Example: 6 player districts, Chongqing held, Kunming lost and 1 hostile district gives
        // 6+5+0-5 = 6.
        Vscore = Vscore - (Ennnemi * 5);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores a Yunnan scenario for the player's faction: +1 per player-held district in Yunnan or
    /// Guizhou, −3 per player-held Yunnan district with vitality under 70, and −10 if Kunming is
    /// not the player's.
    /// </summary>
    public string YunnanRedBases()
    {
        string VictoryConditions = "";
        int Vscore = 0;

        int CurrentPC = 0;
        int Devellopée = 0;
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Yunnan.ListeDistricts)
        {
            if (Ville.owner == GameSetUp.setup.PJ.faction)
            {
                CurrentPC++;
                // Only districts the player owns are tested for low vitality, so weak districts
                // held by others cost nothing. Vitality of exactly 70 escapes the penalty.
                if (Ville.vitalite < 70)
                {
                    Devellopée++;
                }
            }
        }

        // Guizhou districts add to the holdings count only; their vitality is never checked.
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Guizhou.ListeDistricts)
        {
            if (Ville.owner == GameSetUp.setup.PJ.faction)
            {
                CurrentPC++;
            }
        }

        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCYunnanGuizhoudistricts") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCGuangzhouDistrictsDone") + " " + CurrentPC.ToString() + "\n";
        Vscore = Vscore + CurrentPC;
        VictoryConditions = VictoryConditions + VCMet + "\n" + "<u>" + I18n.DisplayText("VCUnderdevelopped") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCGuangzhouDistrictsDone") + " " + Devellopée.ToString() + "\n";
        // Example: 8 Yunnan and 2 Guizhou districts held, 3 of them below 70 vitality, with
        // Kunming held gives 10-9 = 1.
        Vscore = Vscore - (Devellopée*3);

        // Kunming is a penalty condition, so VCMet and the −10 appear when the player does not own
        // it.
        if (SetUpAssociations.setup.Kunming.owner != GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCKunmingNotControlled") + "</u>" + "\n";
            Vscore = Vscore - 10;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCKunmingNotControlled") + "</u>" + "\n";
        }

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores a Shanxi management scenario with no ownership checks at all. Each Shanxi district
    /// earns 1 point when free of both plague and drought and 1 when its vitality is at least 100.
    /// Each bandit unit in either of its two army tokens costs 3 points.
    /// </summary>
    public string ShanxiTraining()
    {
        string VictoryConditions = "";
        int Vscore = 0;

        int Cultivees = 0;
        int Brigands = 0;
        int Sobres = 0;
        foreach (ProvinceSpots Ville in SetUpAssociations.setup.Shanxi.ListeDistricts)
        {
            // A district with either plague or drought earns nothing here; both flags must be
            // false.
            if (!Ville.plague && !Ville.drough)
            {
                Cultivees++;
            }
            if (Ville.vitalite >= 100)
            {
                Sobres++;
            }
            // An empty token slot is skipped. A district with bandits in both army tokens adds two
            // to the bandit count.
            if (Ville.Armee1Token.unit != null)
            {
                if (Ville.Armee1Token.unit.Bandits)
                {
                    Brigands++;
                }
            }

            if (Ville.Armee2Token.unit != null)
            {
                if (Ville.Armee2Token.unit.Bandits)
                {
                    Brigands++;
                }
            }			
		}

        // The heading starts with a newline, unlike the other methods, and is assigned after the
        // loop, which does not touch the text.
        VictoryConditions = "\n" + "<b>" + I18n.DisplayText("VC") + "</b>" + "\n";

        VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + "<b>" + I18n.DisplayText("VCProvincePracticeDrought") + "</b>" + "</u>";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCProvincePracticeDroughtdone") + " " + Cultivees.ToString() + "\n";
        Vscore = Vscore + Cultivees;


        VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + "<b>" + I18n.DisplayText("VCProvincePractice100vitality") + "</b>" + "</u>";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCProvincePractice100vitalitydone") + " " + Sobres.ToString() + "\n";
        Vscore = Vscore + Sobres;


        VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + "<b>" + I18n.DisplayText("VCProvincePracticeBandits") + "</b>" + "</u>";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCProvincePracticeBanditsDone") + " " + Brigands.ToString() + "\n";
        // Example: 10 healthy districts, 4 at vitality 100 or more and 2 bandit units gives 10+4-6
        // = 8.
        Vscore = Vscore - (Brigands*3);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }

    /// <summary>
    /// Scores the sandbox for the player's faction: 5 points each for Beijing and Guangzhou, 2 each
    /// for Shanghai, Nanjing and Hankow, minus 3 per playable non-town province whose owner is not
    /// allied with the player.
    /// </summary>
    public string Bacasable()
    {
        string VictoryConditions = "";
        int Vscore = 0;

        VictoryConditions = "<b>" + I18n.DisplayText("VC") + "</b>" + "\n\n";
        // The city checks need exact ownership by the player's faction, while the province penalty
        // below accepts any ally.
        if (SetUpAssociations.setup.Beijing.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCBeijingControled") + "</u>" + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCBeijingControled") + "</u>" + "\n";
        }
        if (SetUpAssociations.setup.Guangzhou.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCanton") + "</u>" + "\n";
            Vscore = Vscore + 5;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCCanton") + "</u>" + "\n";
        }
        if (SetUpAssociations.setup.ShanghaiVille.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCShanghai") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCShanghai") + "</u>" + "\n";
        }
        if (SetUpAssociations.setup.Nanjing.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCNanjing") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCNanjing") + "</u>" + "\n";
        }
        if (SetUpAssociations.setup.Hankow.owner == GameSetUp.setup.PJ.faction)
        {
            VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCHankow") + "</u>" + "\n";
            Vscore = Vscore + 2;
        }
        else
        {
            VictoryConditions = VictoryConditions + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCHankow") + "</u>" + "\n";
        }

        int Pertes = 0;
        // Iterates whole provinces rather than province spots, so each province counts at most
        // once regardless of how many spots it has.
        foreach (Province Prov in ListManager.manager.GetListProvinces())
		{
            // All three tests must pass: the province is playable, its owner is not allied with
            // the player's faction, and it is not a town. CheckAlliance is called on the owner, so
            // every playable province needs a non-null owner.
            if (Prov.playable && !Prov.owner.CheckAlliance(GameSetUp.setup.PJ.faction) && !Prov.isTown)
            {
                Pertes++;
            }

		}
        VictoryConditions = VictoryConditions + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCEnemyProvinces") + "</u>" + "\n";
        VictoryConditions = VictoryConditions + VCMet + I18n.DisplayText("VCEnemyProvincesDone") + " " + Pertes.ToString() + "\n";
        // Example: Beijing and Shanghai held with 4 enemy provinces gives 5+2-12 = -5.
        Vscore = Vscore - (Pertes*3);

        VP = Vscore;

        VictoryConditions = VictoryConditions + "\n" + VCMet + VictoryType();

        return VictoryConditions;
    }
}
