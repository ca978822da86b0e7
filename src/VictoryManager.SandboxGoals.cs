/*
 * Builds the rich-text victory-conditions report for each sandbox goal and computes that goal's
 * victory-point score. Each Sandbox method scans game state (districts from ListManager, the
 * player's faction and subfaction from GameSetUp, key cities from SetUpAssociations, active
 * armies) and tallies a few indicators. It then appends one section per condition, with VCMet
 * before lines that are met and VCnotMet before lines that are not. The total is written to the
 * shared VP field before VictoryType() is appended, so after any of these calls VP holds the score
 * of the goal just built.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// TextMeshPro alpha tags placed before report lines: VCnotMet makes the following text partly
    /// transparent and VCMet restores full opacity, so unmet conditions appear dimmed.
    /// </summary>
    [Header("Rich text Balises")]
    [Space(10)]
    public string VCnotMet = "<alpha=#88>";
    public string VCMet = "<alpha=#FF>";

    public List<AssociationManager> ListeUsinesShanghai = new List<AssociationManager>();
    public List<AssociationManager> ListeQuartiersShanghai = new List<AssociationManager>();
    public List<AssociationManager> ListeUsinesHongKong = new List<AssociationManager>();


    /// <summary>
    /// Modernize goal: a flat 3 points each for a low average tradition and a high average vitality
    /// across the player's districts, plus one point per full 20 districts meeting each threshold.
    /// </summary>
    public string SandboxModernize()
    {
        string texte = "";
        int totalPointsVictoire = 0;

        texte = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //Compte du tradition moyenne des districts contrôlés par le joueur
        int TotalProvincesContrôlées = 0;
        int TotalTraditions = 0;
        int TraditionMoyenne = 0;
        int districtsSousTraditioning50 = 0;
        int totalVitalite = 0;
        int districtsSousVitalite90 = 0;
        // A district counts only when it has a province and a tax collector, the province is
        // playable, and the collector belongs to the player's subfaction; SandboxTradition uses
        // the same filter.
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            if (district.province != null && district.TaxeCollector != null && district.province.playable && district.TaxeCollector.subfaction == GameSetUp.setup.subFaction)
            {
                TotalProvincesContrôlées += 1;
                TotalTraditions += district.tradition;
                totalVitalite += district.vitalite;
                if (district.tradition < 50)
                {
                    districtsSousTraditioning50 += 1;
                }
                // Counts districts strictly above 90 vitality; this total feeds condition 4.
                if (district.vitalite > 90)
                {
                    districtsSousVitalite90 += 1;
                }
            }
        }
        // Avoids dividing by zero when no district is controlled; the averages then stay 0, which
        // meets the tradition condition (+3) but not the vitality one.
        if (TotalProvincesContrôlées > 0)
        {
            // Integer division already truncates before FloorToInt: 250 tradition over 6 districts
            // gives an average of 41.
            TraditionMoyenne = Mathf.FloorToInt(TotalTraditions / TotalProvincesContrôlées);
        }

        //Condition N°1 Tradition < 50
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCModernizeLowTradition", true) + "</u>" + "\n";
        // The average must be strictly below 50 for the flat 3 points; exactly 50 fails.
        if (TraditionMoyenne < 50)
        {
            texte = texte + VCMet + I18n.DisplayText("VCModernizeLowTraditionDone", true) + " " + TraditionMoyenne.ToString() + "\n";
            totalPointsVictoire += 3;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCModernizeLowTraditionDone", true) + " " + TraditionMoyenne.ToString() + "\n";
        }
        //Condition N°2 Nombre de districts avec une tradition < 50
        int totalBonusTraditionNumber = Mathf.FloorToInt(districtsSousTraditioning50 / 20);
        
        // The bonus is one point per full 20 districts under 50 tradition, by integer division: 45
        // such districts give 2 points, while 19 give none and the line shows as unmet.
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCNbreLowTraddistricts", true) + "</u>" + "\n";
        if (totalBonusTraditionNumber > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCNbreLowTraddistrictsDone", true) + " " + districtsSousTraditioning50.ToString() + "\n";
            totalPointsVictoire += totalBonusTraditionNumber;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCNbreLowTraddistrictsDone", true) + " " + districtsSousTraditioning50.ToString() + "\n";
        }
        //Condition N°3 Vitalité > 90 
        int vitaliteMoyenne = 0;
        if (TotalProvincesContrôlées>0)
        {
            // Same floored integer average as for tradition; it stays 0 when no district is
            // controlled, so condition 3 then fails.
            vitaliteMoyenne = Mathf.FloorToInt(totalVitalite / TotalProvincesContrôlées);
        }
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCVitalityHigh", true) + "</u>" + "\n";
        // The average must exceed 90 strictly to earn the flat 3 points.
        if (vitaliteMoyenne > 90)
        {
            texte = texte + VCMet + I18n.DisplayText("VCVitalityHighDOne", true) + " " + vitaliteMoyenne.ToString() + "\n";
            totalPointsVictoire += 3;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCVitalityHighDOne", true) + " " + vitaliteMoyenne.ToString() + "\n";
        }
        //Condition N°4 Nombre de districts avec une vitalité supérieure à 90
        int totalBonusVitaliteDistricts = Mathf.FloorToInt(districtsSousVitalite90 / 20);
        // As in condition 2, one point per full 20 districts above 90 vitality: 60 such districts
        // give 3 points.
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCNbreHighVitalitydistricts", true) + "</u>" + "\n";
        if (totalBonusVitaliteDistricts > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCNbreHighVitalitydistrictsDone", true) + " " + districtsSousVitalite90.ToString() + "\n";
            totalPointsVictoire += totalBonusVitaliteDistricts;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCNbreHighVitalitydistrictsDone", true) + " " + districtsSousVitalite90.ToString() + "\n";
        }

        // The score is stored in the shared VP field before the closing VictoryType line is
        // appended.
        VP = totalPointsVictoire;

        texte = texte + "\n" + VCMet + VictoryType();

        return texte;
    }
    /// <summary>
    /// Model goal: scores the player's target region district by district. Each district reaching
    /// 100 vitality, 90 medium influence or 100 revenue earns one point per threshold, and each
    /// district with the opium plague costs 5, so the total can be negative.
    /// </summary>
    public string SandboxModel()
    {
        string texte = "";
        int totalPointsVictoire = 0;

        texte = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //Definition de la région cible du joueur
        Province RegionCiblée = GameSetUp.setup.PJ.faction.HomeProvince;
        if (GameSetUp.setup.subFaction == "CCPMMP")
        {
            RegionCiblée=SetUpAssociations.setup.Mongolie;
        }

        //Conditions perties dans la région
        int DistrictsAvecVitalite100 = 0;
        int DistrictsAvecInfluence90 = 0;
        int DistrictsAvecRevenus100 = 0;
        int DistrictsAvecOpium = 0;

        // Only districts of that region whose tax collector is in the player's subfaction count;
        // unlike the other district-based goals, province playability is not checked here.
        foreach (ProvinceSpots district in RegionCiblée.ListeDistricts)
        {
            if (district.TaxeCollector != null && district.TaxeCollector.subfaction == GameSetUp.setup.subFaction)
            {
                if (district.vitalite >= 100)
                {
                    DistrictsAvecVitalite100 += 1;
                }
                // Influence is read for the player's faction, while ownership is filtered by
                // subfaction.
                if (district.GetMediumInfluence(GameSetUp.setup.PJ.faction) >= 90)
                {
                    DistrictsAvecInfluence90 += 1;
                }
                if (district.TotalRevenues >= 100)
                {
                    DistrictsAvecRevenus100 += 1;
                }
                if (district.OpiumPlague == true)
                {
                    DistrictsAvecOpium += 1;
                }
            }
        }

        //Condition N°1 Nombre de districts avec une Vitalité >= 100
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCModelProvince", true) + "</u>" + "\n";
        if (DistrictsAvecVitalite100 > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCModelProvinceDone", true) + " " + DistrictsAvecVitalite100.ToString() + "\n";
            // Points equal the district count, so a single qualifying district marks the condition
            // as met.
            totalPointsVictoire += DistrictsAvecVitalite100;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCModelProvinceDone", true) + " " + DistrictsAvecVitalite100.ToString() + "\n";
        }

        //Condition N°2 Nombre de districts avec une Influence moyenne >=90
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VcModelInfluence", true) + "</u>" + "\n";
        if (DistrictsAvecInfluence90 > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VcModelInfluenceDone", true) + " " + DistrictsAvecInfluence90.ToString() + "\n";
            totalPointsVictoire += DistrictsAvecInfluence90;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VcModelInfluenceDone", true) + " " + DistrictsAvecInfluence90.ToString() + "\n";
        }

        //Condition N°3 Nombre de districts avec des revenus >= 100
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VcModelIncome", true) + "</u>" + "\n";
        if (DistrictsAvecRevenus100 > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VcModelIncomeDone", true) + " " + DistrictsAvecRevenus100.ToString() + "\n";
            totalPointsVictoire += DistrictsAvecRevenus100;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VcModelIncomeDone", true) + " " + DistrictsAvecRevenus100.ToString() + "\n";
        }
        //Condition N°4 Empêcher l'opium de fleurir
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCNoOpium", true) + "</u>" + "\n";
        // A positive count shows this line at full opacity yet costs points: counts of 3, 2 and 1
        // for the bonuses with 2 opium districts give 3 + 2 + 1 - 10 = -4.
        if (DistrictsAvecOpium > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCNoOpiumDone", true) + " " + DistrictsAvecOpium.ToString() + "\n";
            totalPointsVictoire -= DistrictsAvecOpium*5;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCNoOpiumDone", true) + " " + DistrictsAvecOpium.ToString() + "\n";
        }
        

        VP = totalPointsVictoire;

        texte = texte + "\n" + VCMet + VictoryType();

        return texte;

    }


    /// <summary>
    /// Conquest goal: fixed points for owning seven cities (5 for Beijing, 4 for Shanghai, 3 each
    /// for Guangzhou and Hankow, 2 each for Lhasa, Urga and Urumqi, 21 in all), minus one point per
    /// full 10,000 manpower in armies not allied with the player.
    /// </summary>
    public string SandboxConquest()
    {
        string texte = "";
        int totalPointsVictoire = 0;

        texte = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //Capitales de provinces
        if (SetUpAssociations.setup.Beijing.owner == GameSetUp.setup.PJ.faction)
        {
            // Ownership is compared with the player's faction itself, not its subfaction as in the
            // district-based goals; the alpha tag comes before the blank lines and the underlined
            // heading.
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestBeijing", true) + "</u>" + "\n";
            totalPointsVictoire += 5;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestBeijing", true) + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.ShanghaiVille.owner == GameSetUp.setup.PJ.faction)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestShanghai", true) + "</u>" + "\n";
            totalPointsVictoire += 4;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestShanghai", true) + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Guangzhou.owner == GameSetUp.setup.PJ.faction)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestGuangzhou", true) + "</u>" + "\n";
            totalPointsVictoire += 3;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestGuangzhou", true) + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Hankow.owner == GameSetUp.setup.PJ.faction)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestHankow", true) + "</u>" + "\n";
            totalPointsVictoire += 3;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCConquestHankow", true) + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Lhasa.owner == GameSetUp.setup.PJ.faction)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCLhasa", true) + "</u>" + "\n";
            totalPointsVictoire += 2;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCLhasa", true) + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Urga.owner == GameSetUp.setup.PJ.faction)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCUrga", true) + "</u>" + "\n";
            totalPointsVictoire += 2;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCUrga", true) + "</u>" + "\n";
        }

        if (SetUpAssociations.setup.Urumqi.owner == GameSetUp.setup.PJ.faction)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCDihua", true) + "</u>" + "\n";
            totalPointsVictoire += 2;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCDihua", true) + "</u>" + "\n";
        }

        //Malus de points de victoire quand un grand nombre d'armées ennemies est détecté
        int manpowerEnnemi = 0;
        int bonus5kArmées = 0;
        // Counts active armies that have a controller, positive manpower and a controller faction
        // not allied with the player's faction; armies whose controller has no faction are skipped
        // rather than treated as enemies.
        foreach (UniteCombattante armee in ListManager.manager.GetListActiveArmees())
        {
            if (armee.Controller != null && armee.manpower > 0 && armee.Controller.faction != null && !armee.Controller.faction.CheckAlliance(GameSetUp.setup.PJ.faction))
            {
                manpowerEnnemi += armee.manpower;
            }
        }

        // Integer division: 25,000 enemy manpower costs 2 points, and 9,999 costs nothing.
        bonus5kArmées = Mathf.FloorToInt(manpowerEnnemi / 10000);

        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCPer5000armies", true) + "</u>" + "\n";
        // As with the opium lines, a triggered penalty is shown at full opacity while it lowers
        // the score.
        if (bonus5kArmées > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCPer5000armiesDone", true) + " " + manpowerEnnemi.ToString() + "\n";
            totalPointsVictoire -= bonus5kArmées;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCPer5000armiesDone", true) + " " + manpowerEnnemi.ToString() + "\n";
        }

        VP = totalPointsVictoire;

        texte = texte + "\n" + VCMet + VictoryType();

        return texte;
    }

    /// <summary>
    /// Tradition goal: 4 points if every controlled district has tradition of at least 100, one
    /// point per full 10 districts with gentry relations at 100 and likewise for peasant relations,
    /// and minus 5 per opium district.
    /// </summary>
    public string SandboxTradition()
    {
        string texte = "";
        int totalPointsVictoire = 0;

        texte = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

        //Compte des indicateurs et des points de victoire associés
        bool traditionVictory = true;
        int GentryRelationsSum = 0;
        int PeasantRelationsSum = 0;
        int districtsAvecOpium = 0;


        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            if (district.province != null && district.TaxeCollector != null && district.province.playable && district.TaxeCollector.subfaction == GameSetUp.setup.subFaction)
            {
                if (district.tradition < 100)
                {
                    traditionVictory = false;
                }
                // Relations are looked up for the faction of the district's own tax collector,
                // which shares the player's subfaction but need not be the player's faction.
                if (district.GentryRelationsFactions[district.TaxeCollector.faction] >= 100)
                {
                    GentryRelationsSum += 1;
                }
                if (district.PeasantsRelationsFactions[district.TaxeCollector.faction] >= 100)
                {
                    PeasantRelationsSum += 1;
                }
                if (district.OpiumPlague == true)
                {
                    districtsAvecOpium += 1;
                }
                
            }
        }

        //Conditions N°1 Préserver et étendre la tradition
        if (traditionVictory)
        {
            texte = texte + VCMet + "\n\n" + "<u>" + I18n.DisplayText("VCKeepTradition", true) + "</u>" + "\n";
            totalPointsVictoire += 4;
        }
        else
        {
            texte = texte + VCnotMet + "\n\n" + "<u>" + I18n.DisplayText("VCKeepTradition", true) + "</u>" + "\n";
        }

        //Condition N°2 Augmenter les relations Nobles
        int bonusGentry = Mathf.FloorToInt(GentryRelationsSum / 10);
        // One point per full 10 districts: 25 districts with gentry relations at 100 give 2
        // points, and 9 give none.
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCGentry", true) + "</u>" + "\n";
        if (bonusGentry > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCGentrydone", true) + " " + GentryRelationsSum.ToString() + "\n";
            totalPointsVictoire += bonusGentry;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCGentrydone", true) + " " + GentryRelationsSum.ToString() + "\n";
        }

        //Condition N°3 Augmenter les relations Paysans
        int bonusPeasants = Mathf.FloorToInt(PeasantRelationsSum / 10);
        // Same per-10 rule as for the gentry, applied to peasant relations.
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCPeasants", true) + "</u>" + "\n";
        if (bonusPeasants > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCPeasantsdone", true) + " " + PeasantRelationsSum.ToString() + "\n";
            totalPointsVictoire += bonusPeasants;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCPeasantsdone", true) + " " + PeasantRelationsSum.ToString() + "\n";
        }

        //Condition N°4 Empêcher l'opium de fleurir
        texte = texte + VCMet + "\n" + "<u>" + I18n.DisplayText("VCNoOpium", true) + "</u>" + "\n";
        // Each opium district costs 5, so a single outbreak outweighs the 4-point tradition bonus.
        if (districtsAvecOpium > 0)
        {
            texte = texte + VCMet + I18n.DisplayText("VCNoOpiumDone", true) + " " + districtsAvecOpium.ToString() + "\n";
            totalPointsVictoire -= districtsAvecOpium*5;
        }
        else
        {
            texte = texte + VCnotMet + I18n.DisplayText("VCNoOpiumDone", true) + " " + districtsAvecOpium.ToString() + "\n";
        }

        VP = totalPointsVictoire;

        texte = texte + "\n" + VCMet + VictoryType();

        return texte;
    }

    /// <summary>
    /// Calls SetVictoryConditionsText every frame.
    /// </summary>
    void Update()
    {
        SetVictoryConditionsText();
    }
}
