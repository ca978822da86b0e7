/*
 * Builds the victory-condition report and the score for each faction of a set of China scenarios,
 * with one public method per faction. Each method starts a points total at zero and reads map
 * districts, provinces, association buildings or faction armies. For every condition it appends an
 * underlined heading and a line with a count, prefixed by VCMet or VCnotMet, using localized
 * strings from I18n.DisplayText. Conditions add or subtract points, so a total can end below zero.
 * The only field any method writes is VP, set just before VictoryType() is appended and the
 * finished rich-text string is returned, so each call recomputes everything from the current map.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// Scores the Shanxi clique. It gives one point per Shanxi district the faction owns with
    /// vitalite of 100 or more, three points when its relation to the Zhili clique is at least 75,
    /// and one point per full thousand of wealth reported for the active characters of
    /// GameSetUp.setup.PJ.faction. Example: 4 such districts, a relation of 80 and 2,499 wealth
    /// give 4 + 3 + 2 = 9.
    /// </summary>
    public string littlemodelChinaCliqueShanxi()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we cound the districts with 100+ Vitality
        int CountVitalityDistricts = 0;
        // A district counts only when ownership and vitality both hold. A district at 100 owned by
        // another faction adds nothing, and neither does an owned district at 99.
        foreach (ProvinceSpots o in Shanxi.ListeDistricts)
        {
            if (o.owner == FactionShanxiClique && o.vitalite >= 100)
            {
                CountVitalityDistricts++;
            }
        }
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCSHanxiVitality", true) + "</u>\n";
        // The count is added to the score whichever branch runs. The branch only picks the met or
        // not-met prefix, so zero districts shows not met and adds zero.
        if (CountVitalityDistricts > 0)
        {
            text += VCMet + I18n.DisplayText("VCSHanxiVitalityDone", true) + " " + CountVitalityDistricts + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCSHanxiVitalityDone", true) + " " + CountVitalityDistricts + "\n";
        }
        PointsDeVictoire += CountVitalityDistricts;

        //we count the relationw with Beijing.
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCBeijingGoodFriends", true) + "</u>\n";
        // relationsFaction is indexed by the other faction. The threshold is inclusive, so exactly
        // 75 earns the three points and 74 earns none. The raw relation value is shown in both
        // branches.
        if (FactionShanxiClique.relationsFaction[FactionCliqueZhili] >= 75)
        {
            text += VCMet + I18n.DisplayText("VCBeijingGoodFriendsDOne", true) + " " + FactionShanxiClique.relationsFaction[FactionCliqueZhili] + "\n";
            PointsDeVictoire += 3;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCBeijingGoodFriendsDOne", true) + " " + FactionShanxiClique.relationsFaction[FactionCliqueZhili] + "\n";
        }

        //we count the money of the active PCs of the faction.
        int WealhyCharacters = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCMoneyOwnedFaction", true) + "</u>\n";
        // The displayed figure is the raw wealth before it is scaled down on the next step. This
        // condition has no not-met branch and is shown with the met prefix.
        text += VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne", true) + " " + WealhyCharacters + "\n";
        // Multiplying by 0.001f and flooring keeps only whole thousands: 2,499 becomes 2.499 and
        // then 2, and anything from 0 to 999 gives no point. A negative total floors away from
        // zero, so -500 gives -1.
        WealhyCharacters = (int)Mathf.Floor(WealhyCharacters * 0.001f);
        PointsDeVictoire += WealhyCharacters;

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        // VP is assigned before VictoryType() is called, so the stored total already includes
        // every condition above when that call runs. Its text is appended last.
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores Zhejiang with two per-district counts over the Zhejiang province, each worth one
    /// point. The first counts owned districts with vitalite of at least 100. The second counts
    /// owned districts where GetMediumInfluence for Zhejiang is at least 70. A district meeting
    /// both conditions scores twice, so 3 districts that all meet both give 6.
    /// </summary>
    public string littlemodelChinaCliqueZhejiang()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we cound the districts with 100+ Vitality
        int CountVitalityDistricts = 0;
        foreach (ProvinceSpots o in Zhejiang.ListeDistricts)
        {
            if (o.owner == FactionZhejiang && o.vitalite >= 100)
            {
                CountVitalityDistricts++;
            }
        }
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCZhejiangVitality", true) + "</u>\n";
        if (CountVitalityDistricts > 0)
        {
            text += VCMet + I18n.DisplayText("VCZhejiangVitalityDone", true) + " " + CountVitalityDistricts + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCZhejiangVitalityDone", true) + " " + CountVitalityDistricts + "\n";
        }
        PointsDeVictoire += CountVitalityDistricts;

        //Gathering the districts with suffiscient influence.
        int MediumInfluenceController = 0;
        foreach (ProvinceSpots o in Zhejiang.ListeDistricts)
        {
            // Ownership is tested first, and && short-circuits, so GetMediumInfluence is only
            // called for districts Zhejiang owns.
            if (o.owner == FactionZhejiang && o.GetMediumInfluence(FactionZhejiang) >= 70)
            {
                MediumInfluenceController++;
            }
        }
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCZhejiangInfluence", true) + "</u>\n";
        if (MediumInfluenceController > 0)
        {
            text += VCMet + I18n.DisplayText("VCZhejiangInfluenceDone", true) + " " + MediumInfluenceController + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCZhejiangInfluenceDone", true) + " " + MediumInfluenceController + "\n";
        }
        // As with vitality, the influence count is added no matter which prefix was chosen above.
        PointsDeVictoire += MediumInfluenceController;

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores the Fengtian clique. It gives five points for holding Beijing, three for holding all
    /// of Fengtien, Jilin and Heilongjiang, and one point per thousand of wealth. It takes away two
    /// points for each playable province the Zhili clique owns. Example: Beijing held, Jilin lost,
    /// 3,200 wealth and 4 Zhili provinces give 5 + 0 + 3 - 8 = 0.
    /// </summary>
    public string littlemodelChinaCliqueFengtian()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we cound the Capital.
        if (SetUpAssociations.setup.Beijing.owner == SetUpAssociations.setup.FactionFengtien)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCBeijingControled", true) + "</u>\n";
            //Victory Point.
            PointsDeVictoire += 5;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCBeijingControled", true) + "</u>\n";
        }

        //We count Manchuria then:
        if (SetUpAssociations.setup.Fengtien.owner == SetUpAssociations.setup.FactionFengtien && SetUpAssociations.setup.Jilin.owner == SetUpAssociations.setup.FactionFengtien && SetUpAssociations.setup.Heilongjiang.owner == SetUpAssociations.setup.FactionFengtien)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCKingOfTheNorth", true) + "</u>\n";
            //Victory Point.
            PointsDeVictoire += 3;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCKingOfTheNorth", true) + "</u>\n";
        }
        // The three checks below list each Manchurian province on its own line, so the player sees
        // which one blocks the three-point bonus. They add no points themselves.
        if (SetUpAssociations.setup.Fengtien.owner == SetUpAssociations.setup.FactionFengtien)
        {
            text += VCMet + I18n.DisplayText("VCKingOfTheNorthFengtian", true) + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCKingOfTheNorthFengtian", true) + "\n";
        }
        if (SetUpAssociations.setup.Jilin.owner == SetUpAssociations.setup.FactionFengtien)
        {
            text += VCMet + I18n.DisplayText("VCKingOfTheNorthJili", true) + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCKingOfTheNorthJili", true) + "\n";
        }
        if (SetUpAssociations.setup.Heilongjiang.owner == SetUpAssociations.setup.FactionFengtien)
        {
            text += VCMet + I18n.DisplayText("VCKingOfTheNorthHeilongjiang", true) + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCKingOfTheNorthHeilongjiang", true) + "\n";
        }

        //we count the money of the active PCs of the faction.
        int WealhyCharacters = GameSetUp.setup.PJ.faction.CountFactionActiveCharactersTotalWealth();
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCMoneyOwnedFaction", true) + "</u>\n";
        text += VCMet + "\n" + I18n.DisplayText("VCMoneyOwnedFactionDOne", true) + " " + WealhyCharacters + "\n";
        // Same scaling as in the Shanxi scoring: 3,200 becomes 3 points, and under 1,000 gives
        // none.
        WealhyCharacters = (int)Mathf.Floor(WealhyCharacters * 0.001f);
        PointsDeVictoire += WealhyCharacters;

        //We look at provinces in military governements
        int ProvincesInZhili = 0;
        // Only provinces flagged playable are counted, so a non-playable province owned by the
        // Zhili clique costs nothing.
        foreach (Province provi in ListManager.manager.GetListProvinces())
        {
            if (provi.playable == true && provi.owner == SetUpAssociations.setup.FactionCliqueZhili)
            {
                ProvincesInZhili++;
            }
        }
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("ZhiliControledProvinces", true) + "</u>\n";
        text += VCMet + I18n.DisplayText("ZhiliControledProvincesDone", true) + " " + ProvincesInZhili + "\n";
        // This is the only deduction in this method, and it can take VP below zero: with no other
        // condition met, 3 Zhili provinces give -6.
        PointsDeVictoire -= ProvincesInZhili * 2;

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores Ja Lama. It gives five points for owning Urga and one point per district carrying
    /// MongolBanner. It takes away five points for each army in a Mongolie district whose faction
    /// is not allied with Ja Lama. Example: Urga held, 4 banners and 2 hostile armies give 5 + 4 -
    /// 10 = -1.
    /// </summary>
    public string littlemodelChinaJaLama()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we cound the Capital.
        if (SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionJaLama)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VcUrgaControlled", true) + "</u>\n";
            //Victory Point.
            PointsDeVictoire += 5;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VcUrgaControlled", true) + "</u>\n";
        }

        //count the MongolBanners
        int CountMongolBanners = 0;
        // Banners are counted over the districts returned by GetListFactionDistrict for this
        // faction, not over the Mongolie districts, and no ownership test is made here.
        foreach (ProvinceSpots o in SetUpAssociations.setup.FactionJaLama.GetListFactionDistrict())
        {
            if (o.MongolBanner)
            {
                CountMongolBanners++;
            }
        }
        text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCMongolBanners", true) + "</u>\n";
        if (CountMongolBanners > 0)
        {
            text += VCMet + I18n.DisplayText("VCMongolBannersDone", true) + " " + CountMongolBanners + "\n";
            PointsDeVictoire += CountMongolBanners;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCMongolBannersDone", true) + " " + CountMongolBanners + "\n";
        }

        // We count enemy armies in Mongolia
        text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCEnemiesInMongolia", true) + "</u>\n";
        int CountEnemiesInMongolia = 0;
        foreach (ProvinceSpots o in SetUpAssociations.setup.Mongolie.ListeDistricts)
        {
            // Each district has two army slots, checked one after the other, so one district can
            // add up to two enemies. An empty slot, or a unit with no faction, is skipped before
            // CheckAlliance is called.
            if (o.Armee1Token.unit != null)
            {
                if (o.Armee1Token.unit.faction != null)
                {
                    // Hostility is decided by CheckAlliance alone: a unit whose faction returns
                    // true for Ja Lama is not counted.
                    if (o.Armee1Token.unit.faction.CheckAlliance(SetUpAssociations.setup.FactionJaLama) == false)
                    {
                        CountEnemiesInMongolia++;
                    }
                }
            }
            if (o.Armee2Token.unit != null)
            {
                if (o.Armee2Token.unit.faction != null)
                {
                    if (o.Armee2Token.unit.faction.CheckAlliance(SetUpAssociations.setup.FactionJaLama) == false)
                    {
                        CountEnemiesInMongolia++;
                    }
                }
            }

        }
        if (CountEnemiesInMongolia > 0)
        {
            text += VCMet + I18n.DisplayText("VCEnemiesInMongoliaDone", true) + " " + CountEnemiesInMongolia + "\n";
            // Each hostile army costs five points. The not-met branch runs only when none were
            // found, and then the score is unchanged.
            PointsDeVictoire -= CountEnemiesInMongolia * 5;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCEnemiesInMongoliaDone", true) + " " + CountEnemiesInMongolia + "\n";
        }

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores Ungern. It gives five points each for Urga and Kiathka and one point per banner
    /// district in the faction's district list. It takes away eight points per army in Mongolie
    /// belonging to Communists, URSS or FactionMongolPeoplesParty. Example: both cities, 2 banners
    /// and 1 such army give 10 + 2 - 8 = 4.
    /// </summary>
    public string littlemodelChinaUngern()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we cound the Capitals.
        if (SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionUngern)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VcUrgaControlled", true) + "</u>\n";
            //Victory Point.
            PointsDeVictoire += 5;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VcUrgaControlled", true) + "</u>\n";
        }
        // The two cities are scored independently, so holding only one still earns five.
        if (SetUpAssociations.setup.Kiathka.owner == SetUpAssociations.setup.FactionUngern)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VcKiathkaControlled", true) + "</u>\n";
            //Victory Point.
            PointsDeVictoire += 5;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VcKiathkaControlled", true) + "</u>\n";
        }

        //count the MongolBanners
        int CountMongolBanners = 0;
        foreach (ProvinceSpots o in SetUpAssociations.setup.FactionUngern.GetListFactionDistrict())
        {
            if (o.MongolBanner)
            {
                CountMongolBanners++;
            }
        }
        text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCMongolBanners", true) + "</u>\n";
        if (CountMongolBanners > 0)
        {
            text += VCMet + I18n.DisplayText("VCMongolBannersDone", true) + " " + CountMongolBanners + "\n";
            PointsDeVictoire += CountMongolBanners;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCMongolBannersDone", true) + " " + CountMongolBanners + "\n";
        }

        // We count enemy armies in Mongolia
        text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCCommunistsEnemies", true) + "</u>\n";
        int CountCommunistsInMongolia = 0;
        foreach (ProvinceSpots o in SetUpAssociations.setup.Mongolie.ListeDistricts)
        {
            if (o.Armee1Token.unit != null)
            {
                if (o.Armee1Token.unit.faction != null)
                {
                    // Factions are compared by identity rather than through CheckAlliance. A unit
                    // of any faction other than these three is ignored, however hostile.
                    if (o.Armee1Token.unit.faction == SetUpAssociations.setup.Communists || o.Armee1Token.unit.faction == SetUpAssociations.setup.URSS || o.Armee1Token.unit.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
                    {
                        CountCommunistsInMongolia++;
                    }
                }
            }
            if (o.Armee2Token.unit != null)
            {
                if (o.Armee2Token.unit.faction != null)
                {
                    if (o.Armee2Token.unit.faction == SetUpAssociations.setup.Communists || o.Armee2Token.unit.faction == SetUpAssociations.setup.URSS || o.Armee2Token.unit.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
                    {
                        CountCommunistsInMongolia++;
                    }
                }
            }

        }
        if (CountCommunistsInMongolia > 0)
        {
            text += VCMet + I18n.DisplayText("VCCommunistsEnemiesDone", true) + " " + CountCommunistsInMongolia + "\n";
            // The eight-point loss per army is applied only in the branch where at least one was
            // found.
            PointsDeVictoire -= CountCommunistsInMongolia * 8;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCCommunistsEnemiesDone", true) + " " + CountCommunistsInMongolia + "\n";
        }

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores FactionNorthFronteerArmy with the same three conditions as Ja Lama: Urga for five,
    /// one point per banner district from its own district list, and minus five per army in
    /// Mongolie whose faction is not allied with it.
    /// </summary>
    public string littlemodelChinaNortEasternArmy()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we cound the Capital.
        if (SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionNorthFronteerArmy)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VcUrgaControlled", true) + "</u>\n";
            //Victory Point.
            PointsDeVictoire += 5;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VcUrgaControlled", true) + "</u>\n";
        }

        //count the MongolBanners
        int CountMongolBanners = 0;
        foreach (ProvinceSpots o in SetUpAssociations.setup.FactionNorthFronteerArmy.GetListFactionDistrict())
        {
            if (o.MongolBanner)
            {
                CountMongolBanners++;
            }
        }
        text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCMongolBanners", true) + "</u>\n";
        if (CountMongolBanners > 0)
        {
            text += VCMet + I18n.DisplayText("VCMongolBannersDone", true) + " " + CountMongolBanners + "\n";
            PointsDeVictoire += CountMongolBanners;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCMongolBannersDone", true) + " " + CountMongolBanners + "\n";
        }

        // We count enemy armies in Mongolia
        text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCEnemiesInMongolia", true) + "</u>\n";
        int CountEnemiesInMongolia = 0;
        // Both army slots of each Mongolie district are tested, and null units or factions are
        // skipped, as in the Ja Lama scoring.
        foreach (ProvinceSpots o in SetUpAssociations.setup.Mongolie.ListeDistricts)
        {
            if (o.Armee1Token.unit != null)
            {
                if (o.Armee1Token.unit.faction != null)
                {
                    if (o.Armee1Token.unit.faction.CheckAlliance(SetUpAssociations.setup.FactionNorthFronteerArmy) == false)
                    {
                        CountEnemiesInMongolia++;
                    }
                }
            }
            if (o.Armee2Token.unit != null)
            {
                if (o.Armee2Token.unit.faction != null)
                {
                    if (o.Armee2Token.unit.faction.CheckAlliance(SetUpAssociations.setup.FactionNorthFronteerArmy) == false)
                    {
                        CountEnemiesInMongolia++;
                    }
                }
            }

        }
        if (CountEnemiesInMongolia > 0)
        {
            text += VCMet + I18n.DisplayText("VCEnemiesInMongoliaDone", true) + " " + CountEnemiesInMongolia + "\n";
            PointsDeVictoire -= CountEnemiesInMongolia * 5;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCEnemiesInMongoliaDone", true) + " " + CountEnemiesInMongolia + "\n";
        }

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores the Communists in the combined scenario. It sums the best Communist relation from
    /// every Shanghai factory and quarter, plus five named buildings, into a percentage. It counts
    /// union flags across Shanghai, all province spots and Hong Kong factories, then adds Urga
    /// control and subtracts the armies of Ungern and the Orenburg White Russians.
    /// </summary>
    public string littlemodelChinaCCP()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First the cells in the city usines.
        int RelationTotal = 0;
        int Victoire1920 = 0;
        int CountUnions = 0;
        foreach (AssociationManager o in ListeUsinesShanghai)
        {
            // GetFactionMaxRelation for Communists is added for every entry, union or not, so
            // RelationTotal grows with the number of buildings as well as with their relations.
            RelationTotal += o.GetFactionMaxRelation(Communists);
            if (o.CPPunion == true)
            {
                CountUnions++;
                // Unions in Shanghai and Hong Kong factories are written to the Unity console.
                // Quarter, university and district unions are counted without logging.
                Debug.Log("UNION AT " + o);
            }
        }
        foreach (AssociationManager r in ListeQuartiersShanghai)
        {
            RelationTotal += r.GetFactionMaxRelation(Communists);
            if (r.CPPunion == true)
            {
                CountUnions++;
            }
        }
        //we include the university and other major buildings.
        RelationTotal += SetUpAssociations.setup.RevolutionaryOffice1920.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.FedSalutNat.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.FedDizainesSalutNat.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.FedMarchandsRue.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.UniversiteShanghai.GetFactionMaxRelation(Communists);
        // The university adds both a relation and a possible union. The other four buildings add a
        // relation only.
        if (SetUpAssociations.setup.UniversiteShanghai.CPPunion == true)
        {
            CountUnions++;
        }
        // Dividing by 15f and rounding up turns the summed relations into the shown percentage. A
        // total of 1,120 gives 74.67 and then 75, which meets the inclusive threshold and earns
        // three points. A total of 1,110 gives exactly 74 and misses it.
        Victoire1920 = (int)Mathf.Ceil(RelationTotal / 15f);
        if (Victoire1920 >= 75)
        {
            text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCCommunists1920ShanghaiUsines", true) + "</u>\n";
            text += VCMet + "\n" + I18n.DisplayText("VCCommunists1920ShanghaiUsinesDone", true) + " " + Victoire1920 + "%";
            PointsDeVictoire += 3;
        }
        else
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCommunists1920ShanghaiUsines", true) + "</u>\n";
            text += VCnotMet + "\n" + "+" + I18n.DisplayText("VCCommunists1920ShanghaiUsinesDone", true) + " " + Victoire1920 + "%";
        }
        //we add a little somter for the next objective.
        text += VCnotMet + "\n" + I18n.DisplayText("VCCommunists1920ShanghaiUsinesDoneB", true);

        //we look for CPPunion in the districts
        foreach (ProvinceSpots o in ListManager.manager.GetListProvinceSpot())
        {
            // Province spots are tested on their CCPunion field, while association buildings use
            // CPPunion. Both feed the same CountUnions total.
            if (o.CCPunion == true)
            {
                CountUnions++;
            }
        }
        //Hong Kong factories increase Victory Points
        foreach (AssociationManager o in ListeUsinesHongKong)
        {
            if (o.CPPunion == true)
            {
                CountUnions++;
                Debug.Log("UNION AT " + o);
            }
        }
        //now we apply the VP
        if (CountUnions > 10)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCommunists1920SpreadingParty", true) + "</u>\n";
            text += VCMet + "\n" + I18n.DisplayText("VCCommunists1920SpreadingPartyDone", true) + " " + CountUnions;
            // Only unions beyond the tenth score: 13 unions give 3 points, and 10 or fewer give
            // none, although the count is still shown.
            PointsDeVictoire += CountUnions - 10;
        }
        else
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCommunists1920SpreadingParty", true) + "</u>\n";
            text += VCnotMet + "\n" + I18n.DisplayText("VCCommunists1920SpreadingPartyDone", true) + " " + CountUnions;
        }


        //We build on controlled cities
        if (SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.Communists || SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionMongolPeoplesParty || SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.URSS)
        {
            // Urga counts when owned by any one of Communists, FactionMongolPeoplesParty or URSS,
            // and is worth two points.
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCUrgaCCPControlled", true) + "</u>\n";

            PointsDeVictoire += 2;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCUrgaCCPControlled", true) + "</u>\n";
        }


        //We add some VP if there's no White Russians
        int CountWhiteRussians = SetUpAssociations.setup.FactionUngern.CountFactionArmies();
        // Armies of both factions are pooled, and each costs three points: 2 Ungern armies and 1
        // Orenburg army remove 9. The VCMet branch runs and subtracts when any such army exists.
        // With none, VCnotMet is shown and the score is unchanged.
        CountWhiteRussians += SetUpAssociations.setup.FactionOrenburgWhiteRussians.CountFactionArmies();
        if (CountWhiteRussians > 0)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCNoWhiteRussians", true) + "</u>\n";
            text += VCMet + "\n" + I18n.DisplayText("VCNoWhiteRussiansDone", true) + " " + CountWhiteRussians;
            PointsDeVictoire -= CountWhiteRussians * 3;
        }
        else
        {
            text += VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCNoWhiteRussians", true) + "</u>\n";
            text += VCnotMet + "\n" + I18n.DisplayText("VCNoWhiteRussiansDone", true) + " " + CountWhiteRussians + "\n";
        }

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores the Communists when playing alone. The Shanghai relation percentage and the union
    /// count work exactly as in littlemodelChinaCCP, but Urga and White Russian armies are not
    /// scored. Instead, one point is lost for each province capital spot without a CCPcell.
    /// Example: 75% (+3), 14 unions (+4) and 5 capitals without a cell (-5) give 2.
    /// </summary>
    public string littlemodelChinaCCPalone()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First the cells in the city usines.
        int RelationTotal = 0;
        int Victoire1920 = 0;
        int CountUnions = 0;
        int CountNotPresence = 0;
        foreach (AssociationManager o in ListeUsinesShanghai)
        {
            RelationTotal += o.GetFactionMaxRelation(Communists);
            if (o.CPPunion == true)
            {
                CountUnions++;
                Debug.Log("UNION AT " + o);
            }
        }
        foreach (AssociationManager r in ListeQuartiersShanghai)
        {
            RelationTotal += r.GetFactionMaxRelation(Communists);
            if (r.CPPunion == true)
            {
                CountUnions++;
            }
        }
        //we include the university and other major buildings.
        RelationTotal += SetUpAssociations.setup.RevolutionaryOffice1920.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.FedSalutNat.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.FedDizainesSalutNat.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.FedMarchandsRue.GetFactionMaxRelation(Communists);
        RelationTotal += SetUpAssociations.setup.UniversiteShanghai.GetFactionMaxRelation(Communists);
        if (SetUpAssociations.setup.UniversiteShanghai.CPPunion == true)
        {
            CountUnions++;
        }
        // Same rounding as in the combined scenario: the relation sum is divided by 15 and rounded
        // up, and 75 or more earns three points.
        Victoire1920 = (int)Mathf.Ceil(RelationTotal / 15f);
        if (Victoire1920 >= 75)
        {
            text += VCMet + "\n" + "<u>" + I18n.DisplayText("VCCommunists1920ShanghaiUsines", true) + "</u>\n";
            text += VCMet + "\n" + I18n.DisplayText("VCCommunists1920ShanghaiUsinesDone", true) + " " + Victoire1920 + "%";
            PointsDeVictoire += 3;
        }
        else
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCommunists1920ShanghaiUsines", true) + "</u>\n";
            text += VCnotMet + "\n" + "+" + I18n.DisplayText("VCCommunists1920ShanghaiUsinesDone", true) + " " + Victoire1920 + "%";
        }
        //wwe add a little somter for the next objective.
        text += VCnotMet + "\n" + I18n.DisplayText("VCCommunists1920ShanghaiUsinesDoneB", true);

        //we look for CPPunion in the districts and for controlled capitals
        foreach (ProvinceSpots o in ListManager.manager.GetListProvinceSpot())
        {
            if (o.CCPunion == true)
            {
                CountUnions++;
            }
            // The capital test runs in the same pass over all province spots as the union count. A
            // capital with a cell costs nothing, and a spot that is not a capital is never counted
            // here.
            if (o.CapitaleProvince && o.CCPcell == false)
            {
                CountNotPresence++;
            }
        }
        //Hong Kong factories increase Victory Points
        foreach (AssociationManager o in ListeUsinesHongKong)
        {
            if (o.CPPunion == true)
            {
                CountUnions++;
                Debug.Log("UNION AT " + o);
            }
        }
        //now we apply the VP
        if (CountUnions > 10)
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCommunists1920SpreadingParty", true) + "</u>\n";
            text += VCMet + "\n" + I18n.DisplayText("VCCommunists1920SpreadingPartyDone", true) + " " + CountUnions;
            // The same rule as in the combined scenario: only unions past the tenth add points.
            PointsDeVictoire += CountUnions - 10;
        }
        else
        {
            text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCommunists1920SpreadingParty", true) + "</u>\n";
            text += VCnotMet + "\n" + I18n.DisplayText("VCCommunists1920SpreadingPartyDone", true) + " " + CountUnions;
        }


        //Malus for capitals with no presence.
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCCCP190cells", true) + "</u>\n";
        text += VCMet + "\n" + I18n.DisplayText("VCCCP190cellsNumbers", true) + " " + CountNotPresence;
        // This deduction is applied without a threshold and shown with the met prefix. Zero
        // capitals without presence leaves the score unchanged.
        PointsDeVictoire -= CountNotPresence;

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores Yang Zengxin in a single pass over the districts of Xinjiang that gathers three
    /// counts. Districts he owns add one each, districts with a CCPcell subtract one each, and
    /// armies of any other faction subtract five each. Example: 6 districts, 1 cell and 2 foreign
    /// armies give 6 - 1 - 10 = -5.
    /// </summary>
    public string littlemodelChinaYangZengxin()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //check how many controlled districts in Xinjiang.
        int CountDistricts = 0;
        int CountCCPCells = 0;
        int CountEnemyArmies = 0;
        foreach (ProvinceSpots o in Xinjiang.ListeDistricts)
        {
            if (o.owner == SetUpAssociations.setup.FactionYangZengxin)
            {
                CountDistricts++;
            }
            // A cell counts whoever owns the district, so an owned district with a cell both adds
            // and removes a point.
            if (o.CCPcell == true)
            {
                CountCCPCells++;
            }
            // Any unit whose faction differs from Yang Zengxin's counts as an enemy, because no
            // alliance check is made. Both slots count separately, and null units or factions are
            // skipped by the && short-circuit.
            if (o.Armee1Token.unit != null && o.Armee1Token.unit.faction != null && o.Armee1Token.unit.faction != SetUpAssociations.setup.FactionYangZengxin)
            {
                CountEnemyArmies++;
            }
            if (o.Armee2Token.unit != null && o.Armee2Token.unit.faction != null && o.Armee2Token.unit.faction != SetUpAssociations.setup.FactionYangZengxin)
            {
                CountEnemyArmies++;
            }
        }
        //We add some VP for controlled districts
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCXinjiangDistricts", true) + "</u>\n";
        if (CountDistricts > 0)
        {
            text += VCMet + I18n.DisplayText("VCXinjiangDistrictsDone", true) + " " + CountDistricts + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCXinjiangDistrictsDone", true) + " " + CountDistricts + "\n";
        }
        PointsDeVictoire += CountDistricts;

        //We also check if there's CCP in Xinjiang yet.
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCXinjiangCCPcell", true) + "</u>\n";
        if (CountCCPCells > 0)
        {
            text += VCMet + I18n.DisplayText("VCXinjiangDistrictsDone", true) + " " + CountCCPCells + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCXinjiangDistrictsDone", true) + " " + CountCCPCells + "\n";
        }
        PointsDeVictoire -= CountCCPCells;

        //We cound enemy armies
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCxinjiangEnemyArmies", true) + "</u>\n";
        if (CountEnemyArmies > 0)
        {
            text += VCMet + I18n.DisplayText("VCxinjiangEnemyArmiesDone", true) + " " + CountEnemyArmies + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCxinjiangEnemyArmiesDone", true) + " " + CountEnemyArmies + "\n";
        }
        // Each foreign army costs five points, applied after the not-met prefix has already been
        // chosen for zero armies.
        PointsDeVictoire -= CountEnemyArmies * 5;




        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }

    /// <summary>
    /// Scores the Orenburg White Russians. The WhiteRaids field adds one point per raid, holding
    /// both Urga and Kobdo adds five, and owning at least three Xinjiang districts adds five. Each
    /// army of Communists, FactionMongolPeoplesParty or URSS removes three. Example: 2 raids, both
    /// cities, 3 districts and 1 such army give 2 + 5 + 5 - 3 = 9.
    /// </summary>
    public string littlemodelChinaOrenburgWhiteRussians()
    {
        string text = "";
        int PointsDeVictoire = 0;
        text = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //First we count the raid in Xinjiang
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCOrenburgRaids", true) + "</u>\n";
        if (WhiteRaids > 0)
        {
            text += VCMet + I18n.DisplayText("VCOrenburgRaidsDone", true) + " " + WhiteRaids + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCOrenburgRaidsDone", true) + " " + WhiteRaids + "\n";
        }
        // WhiteRaids is only read here, not changed, and is added in full even when it is zero.
        PointsDeVictoire += WhiteRaids;

        //We count Urga and Kobdo
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCKhovdUndUrga", true) + "</u>\n";
        int UrgaKobdo = 0;
        // A null owner is checked before the faction comparison and shown as not met. Ownership by
        // either Ungern or Orenburg satisfies each city.
        if (SetUpAssociations.setup.Urga.owner != null)
        {
            if (SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionUngern || SetUpAssociations.setup.Urga.owner == SetUpAssociations.setup.FactionOrenburgWhiteRussians)
            {
                text += VCMet + I18n.DisplayText("VCKhovdUndUrgaUrga", true) + "\n";
                UrgaKobdo++;
            }
            else
            {
                text += VCnotMet + I18n.DisplayText("VCKhovdUndUrgaUrga", true) + "\n";
            }
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCKhovdUndUrgaUrga", true) + "\n";
        }
        if (SetUpAssociations.setup.Kobdo.owner != null)
        {
            if (SetUpAssociations.setup.Kobdo.owner == SetUpAssociations.setup.FactionUngern || SetUpAssociations.setup.Kobdo.owner == SetUpAssociations.setup.FactionOrenburgWhiteRussians)
            {
                text += VCMet + I18n.DisplayText("VCKhovdUndUrgaKhovd", true) + "\n";
                UrgaKobdo++;
            }
            else
            {
                text += VCnotMet + I18n.DisplayText("VCKhovdUndUrgaKhovd", true) + "\n";
            }
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCKhovdUndUrgaKhovd", true) + "\n";
        }
        // Points come only when both cities count. Holding just one shows that city as met but
        // adds nothing.
        if (UrgaKobdo >= 2)
        {
            PointsDeVictoire += 5;
        }

        //Xinjiang base
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCOrenburgXinjiangBase", true) + "</u>\n";
        int bases = 0;
        foreach (ProvinceSpots o in Xinjiang.ListeDistricts)
        {
            if (o.owner == SetUpAssociations.setup.FactionOrenburgWhiteRussians)
            {
                bases++;
            }
        }
        // Three or more owned Xinjiang districts earn a flat five, and more districts add nothing
        // further. The district count itself is not displayed.
        if (bases >= 3)
        {
            text += VCMet + I18n.DisplayText("VCOrenburgXinjiangBaseDone", true) + "\n";
            PointsDeVictoire += 5;
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCOrenburgXinjiangBaseDone", true) + "\n";
        }

        //No Russians nor Mongol Peoples in Mongolia
        text += VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCNoBolsheviks", true) + "</u>\n";
        // CountFactionArmies is summed over the three factions without any limit to Mongolia, and
        // each army costs three points: 2 Communist armies and 1 URSS army remove 9.
        int RussianGovernment = SetUpAssociations.setup.Communists.CountFactionArmies();
        int MongolPeoples = SetUpAssociations.setup.FactionMongolPeoplesParty.CountFactionArmies();
        int URSSArmies = SetUpAssociations.setup.URSS.CountFactionArmies();
        int BolchevicArmies = RussianGovernment + MongolPeoples + URSSArmies;
        if (BolchevicArmies > 0)
        {
            text += VCMet + I18n.DisplayText("VCNoBolsheviksDOne", true) + " " + BolchevicArmies + "\n";
        }
        else
        {
            text += VCnotMet + I18n.DisplayText("VCNoBolsheviksDOne", true) + " " + BolchevicArmies + "\n";
        }
        PointsDeVictoire -= BolchevicArmies * 3;

        //Victory points update at the end to count everything
        VP = PointsDeVictoire;
        text += "\n" + VCMet + VictoryType();

        return text;
    }
}
