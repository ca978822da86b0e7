/*
 * Builds the text and panels shown for one district on a Unity MonoBehaviour.
 * DisplayPoliciesProgress walks a fixed series of per-policy progress values on a ProvinceSpots
 * and sorts each one into an ongoing text or a completed text, writing the two counts back onto
 * the district; ShowDetailedPolicies calls it in long form to fill the policies panel.
 * DisplayReports joins the district's report strings into one text, and ShowCCPActivity fills the
 * communist activity panel, colouring each relation value with GetColorCCP. Most methods read the
 * shared field activeDistrict, so it has to reference a district before they run. ClosePanel
 * resets the action mode, hides the sub-panels and deactivates this object, while
 * AjustActionBtnsPolicyPos advances the shared layout counters nbreBtns, posX and posY once per
 * button.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class ProvinceDistrictManager : MonoBehaviour
{
    //Gestion des boutons et de leur positionnement/apparition/disparition et action

    /// <summary>
    /// Method that creates the Policies List & Completed List
    /// </summary>
    /// <param name="district"></param>
    public string DisplayPoliciesProgress(ProvinceSpots district, bool longtext = false)
    {
        // The two texts start empty so the checks after the policy blocks can tell whether any
        // entry was added; entries are appended with no separator between them, and only the three
        // peasant entries near the end prepend a newline.
        string currentPolicies = "";
        string completedPolicies = "";
        // The two counters are kept apart from the strings because the strings may be replaced by
        // placeholder text; they are written onto the district just before returning.
        int currentPoliciesAdded = 0;
        int CompletedPoliciesAdded = 0;

        // PUBLIC WORKS INFRASTRUCTURES
        // ROADS
        if (district.progression_Routes > 0 && district.progression_Routes < 100)
        {
            // The rule for every policy block: a value strictly between 0 and 100 goes to the
            // ongoing text, a value of 100 or more goes to the completed text, and 0 or a negative
            // value is left out of both. For example, roads at 45 adds the translated label, a
            // space and "45%" to the ongoing text and raises the ongoing count to 1.
            currentPolicies += I18n.DisplayText("policyRoads", true) + " " + district.progression_Routes + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_Routes >= 100)
        {
            // The completed entry shows the raw value and is not capped, so a value of 120 is
            // listed as 120%, not 100%.
            completedPolicies += I18n.DisplayText("policyRoads", true) + " " + district.progression_Routes + "%";
            CompletedPoliciesAdded++;
        }
        //MINES
        if (district.progression_Mines > 0 && district.progression_Mines < 100)
        {
            // Each policy is tested on its own, so a district can have any number of entries in
            // both texts at once; entries always appear in the order of these blocks, not sorted
            // by progress.
            currentPolicies += I18n.DisplayText("policyMines", true) + " " + district.progression_Mines + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_Mines >= 100)
        {
            completedPolicies += I18n.DisplayText("policyMines", true) + " " + district.progression_Mines + "%";
            CompletedPoliciesAdded++;
        }
        //NEW LANDS - POLICIES BATCH 1
        if (district.progression_NouvellesTerres > 0 && district.progression_NouvellesTerres < 100)
        {
            // A value of exactly 100 fails the first test (< 100) and lands in the else branch, so
            // it counts as completed.
            currentPolicies += I18n.DisplayText("policyNewLands", true) + " " + district.progression_NouvellesTerres + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_NouvellesTerres >= 100)
        {
            completedPolicies += I18n.DisplayText("policyNewLands", true) + " " + district.progression_NouvellesTerres + "%";
            CompletedPoliciesAdded++;
        }
        //OPIUM LANDS - POLICIES BATCH 2
        if (district.progression_CultureOpium > 0 && district.progression_CultureOpium < 100)
        {
            currentPolicies += I18n.DisplayText("policyNewOpiumLands", true) + " " + district.progression_CultureOpium + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_CultureOpium >= 100)
        {
            completedPolicies += I18n.DisplayText("policyNewOpiumLands", true) + " " + district.progression_CultureOpium + "%";
            CompletedPoliciesAdded++;
        }
        //EDUCATE FARMERS - POLICIES BATCH 4
        if (district.progression_FormationPaysans > 0 && district.progression_FormationPaysans < 100)
        {
            // Example: with training at 99 the ongoing text gains the label and "99%"; raising it
            // to 100 on a later call moves the entry to the completed text and shifts one from the
            // ongoing count to the completed count.
            currentPolicies += I18n.DisplayText("policyEducatePeasants", true) + " " + district.progression_FormationPaysans + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_FormationPaysans >= 100)
        {
            completedPolicies += I18n.DisplayText("policyEducatePeasants", true) + " " + district.progression_FormationPaysans + "%";
            CompletedPoliciesAdded++;
        }
        //WINTER STUDIES - POLICIES BATCH 7 
        if (district.progression_EtudesHivers > 0 && district.progression_EtudesHivers < 100)
        {
            currentPolicies += I18n.DisplayText("policyWinterStudies", true) + " " + district.progression_EtudesHivers + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_EtudesHivers >= 100)
        {
            completedPolicies += I18n.DisplayText("policyWinterStudies", true) + " " + district.progression_EtudesHivers + "%";
            CompletedPoliciesAdded++;
        }
        //FIGHT OPIUM CONSUMPTION - POLICIES BATCH 7-8
        if (district.progression_LutteConsommationOpium > 0 && district.progression_LutteConsommationOpium < 100)
        {
            currentPolicies += I18n.DisplayText("policyFightOpiumConsumption", true) + " " + district.progression_LutteConsommationOpium + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_LutteConsommationOpium >= 100)
        {
            completedPolicies += I18n.DisplayText("policyFightOpiumConsumption", true) + " " + district.progression_LutteConsommationOpium + "%";
            CompletedPoliciesAdded++;
        }
        //VERTU - POLICIES BATCH 6-7
        if (district.progression_CampagneVertu > 0 && district.progression_CampagneVertu < 100)
        {
            currentPolicies += I18n.DisplayText("policyVertu", true) + " " + district.progression_CampagneVertu + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_CampagneVertu >= 100)
        {
            completedPolicies += I18n.DisplayText("policyVertu", true) + " " + district.progression_CampagneVertu + "%";
            CompletedPoliciesAdded++;
        }
        //ANCIENNES COUTUMES - POLICIES BATCH 6-7
        if (district.progression_CampagneAncienneCoutumes > 0 && district.progression_CampagneAncienneCoutumes < 100)
        {
            currentPolicies += I18n.DisplayText("policyAnciennesCoutumes", true) + " " + district.progression_CampagneAncienneCoutumes + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_CampagneAncienneCoutumes >= 100)
        {
            completedPolicies += I18n.DisplayText("policyAnciennesCoutumes", true) + " " + district.progression_CampagneAncienneCoutumes + "%";
            CompletedPoliciesAdded++;
        }
        //ECOLES POUR FILLES - POLICIES BATCH 4-5
        if (district.progression_ScolariserFemmes1 > 0 && district.progression_ScolariserFemmes1 < 100)
        {
            // The two girls' schooling stages are read from separate fields, so both can appear at
            // the same time, each in its own list.
            currentPolicies += I18n.DisplayText("policyScolariserFemmes1", true) + " " + district.progression_ScolariserFemmes1 + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ScolariserFemmes1 >= 100)
        {
            completedPolicies += I18n.DisplayText("policyScolariserFemmes1", true) + " " + district.progression_ScolariserFemmes1 + "%";
            CompletedPoliciesAdded++;
        }
        if (district.progression_ScolariserFemmes2 > 0 && district.progression_ScolariserFemmes2 < 100)
        {
            // The second stage is checked no matter what the first stage's progress is; this
            // method does not enforce any order between the two.
            currentPolicies += I18n.DisplayText("policyScolariserFemmes2", true) + " " + district.progression_ScolariserFemmes2 + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ScolariserFemmes2 >= 100)
        {
            completedPolicies += I18n.DisplayText("policyScolariserFemmes2", true) + " " + district.progression_ScolariserFemmes2 + "%";
            CompletedPoliciesAdded++;
        }
        //SOINS MODERNES - POLICIES BATCH 5
        if (district.progression_SoinsModernes > 0 && district.progression_SoinsModernes < 100)
        {
            currentPolicies += I18n.DisplayText("policySoinsModernes", true) + " " + district.progression_SoinsModernes + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_SoinsModernes >= 100)
        {
            completedPolicies += I18n.DisplayText("policySoinsModernes", true) + " " + district.progression_SoinsModernes + "%";
            CompletedPoliciesAdded++;
        }
        //REFORMES MATCHO - POLICIES BATCH 5
        if (district.progression_AssembleesVillageoises > 0 && district.progression_AssembleesVillageoises < 100)
        {
            currentPolicies += I18n.DisplayText("policyAssembleesVillageoises", true) + " " + district.progression_AssembleesVillageoises + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_AssembleesVillageoises >= 100)
        {
            completedPolicies += I18n.DisplayText("policyAssembleesVillageoises", true) + " " + district.progression_AssembleesVillageoises + "%";
            CompletedPoliciesAdded++;
        }
        // RAISE MILITIAS
        if (district.progression_MilicesProvinciales > 0 && district.progression_MilicesProvinciales < 100)
        {
            // The label key here stands as written and is the only link between this field and the
            // displayed text.
            currentPolicies += I18n.DisplayText("policyMinutan", true) + " " + district.progression_MilicesProvinciales + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_MilicesProvinciales >= 100)
        {
            completedPolicies += I18n.DisplayText("policyMinutan", true) + " " + district.progression_MilicesProvinciales + "%";
            CompletedPoliciesAdded++;
        }
        // REFORMES JUSTICE ET REDISTRIBUTION
        if (district.progression_ReformeJustice > 0 && district.progression_ReformeJustice < 100)
        {
            currentPolicies += I18n.DisplayText("policyReformJustice", true) + " " + district.progression_ReformeJustice + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ReformeJustice >= 100)
        {
            completedPolicies += I18n.DisplayText("policyReformJustice", true) + " " + district.progression_ReformeJustice + "%";
            CompletedPoliciesAdded++;
        }
        // INTERDICTION DES SOCIETES SECRETES
        if (district.progression_ProhibitionSectes > 0 && district.progression_ProhibitionSectes < 100)
        {
            currentPolicies += I18n.DisplayText("policyBanSecretSocieties", true) + " " + district.progression_ProhibitionSectes + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ProhibitionSectes >= 100)
        {
            completedPolicies += I18n.DisplayText("policyBanSecretSocieties", true) + " " + district.progression_ProhibitionSectes + "%";
            CompletedPoliciesAdded++;
        }
        // FORMATION DE MAGISTRATS PROVINCIAUX
        if (district.progression_FormationMagistrats > 0 && district.progression_FormationMagistrats < 100)
        {
            currentPolicies += I18n.DisplayText("policyFormationMagistrats", true) + " " + district.progression_FormationMagistrats + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_FormationMagistrats >= 100)
        {
            completedPolicies += I18n.DisplayText("policyFormationMagistrats", true) + " " + district.progression_FormationMagistrats + "%";
            CompletedPoliciesAdded++;
        }
        // CAMPAGNES CONTRE LA GENTRY
        if (district.progression_CampagnesContreGentry > 0 && district.progression_CampagnesContreGentry < 100)
        {
            currentPolicies += I18n.DisplayText("policyCapagnecontreGentry", true) + " " + district.progression_CampagnesContreGentry + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_CampagnesContreGentry >= 100)
        {
            completedPolicies += I18n.DisplayText("policyCapagnecontreGentry", true) + " " + district.progression_CampagnesContreGentry + "%";
            CompletedPoliciesAdded++;
        }
        // REFORMES AGRAIRES
        if (district.progression_RedistributionTerres > 0 && district.progression_RedistributionTerres < 100)
        {
            currentPolicies += I18n.DisplayText("policyLandReform", true) + " " + district.progression_RedistributionTerres + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_RedistributionTerres >= 100)
        {
            completedPolicies += I18n.DisplayText("policyLandReform", true) + " " + district.progression_RedistributionTerres + "%";
            CompletedPoliciesAdded++;
        }
        //CHAMBRES DE COMMERCE
        if (district.progression_ChambresCommercesDistrict > 0 && district.progression_ChambresCommercesDistrict < 100)
        {
            currentPolicies += I18n.DisplayText("policyChambresDistrict", true) + " " + district.progression_ChambresCommercesDistrict + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ChambresCommercesDistrict >= 100)
        {
            completedPolicies += I18n.DisplayText("policyChambresDistrict", true) + " " + district.progression_ChambresCommercesDistrict + "%";
            CompletedPoliciesAdded++;
        }
        //HOUSSE ET MESURES
        if (district.progression_PoidsEtMesures > 0 && district.progression_PoidsEtMesures < 100)
        {
            currentPolicies += I18n.DisplayText("policyPoidsEtMesures", true) + " " + district.progression_PoidsEtMesures + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_PoidsEtMesures >= 100)
        {
            completedPolicies += I18n.DisplayText("policyPoidsEtMesures", true) + " " + district.progression_PoidsEtMesures + "%";
            CompletedPoliciesAdded++;
        }
        //SYSTEM BANCAIRE
        if (district.progression_SystemBancaireProvincial > 0 && district.progression_SystemBancaireProvincial < 100)
        {
            currentPolicies += I18n.DisplayText("policySystemBancaireprovincial", true) + " " + district.progression_SystemBancaireProvincial + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_SystemBancaireProvincial >= 100)
        {
            completedPolicies += I18n.DisplayText("policySystemBancaireprovincial", true) + " " + district.progression_SystemBancaireProvincial + "%";
            CompletedPoliciesAdded++;
        }
        //REVIVE CONFUCEAN LEGACY
        if (district.progression_ReviveConfuceanLegacy > 0 && district.progression_ReviveConfuceanLegacy < 100)
        {
            currentPolicies += I18n.DisplayText("policyReviveConfuceanLegacy", true) + " " + district.progression_ReviveConfuceanLegacy + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ReviveConfuceanLegacy >= 100)
        {
            completedPolicies += I18n.DisplayText("policyReviveConfuceanLegacy", true) + " " + district.progression_ReviveConfuceanLegacy + "%";
            CompletedPoliciesAdded++;
        }
        //PRIMARY SCHOOLING
        if (district.progression_PrimarySchooling > 0 && district.progression_PrimarySchooling < 100)
        {
            currentPolicies += I18n.DisplayText("policyPrimarySchooling", true) + " " + district.progression_PrimarySchooling + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_PrimarySchooling >= 100)
        {
            completedPolicies += I18n.DisplayText("policyPrimarySchooling", true) + " " + district.progression_PrimarySchooling + "%";
            CompletedPoliciesAdded++;
        }
        //SECONDARRY SCHOOLING
        if (district.progression_SecondarySchooling > 0 && district.progression_SecondarySchooling < 100)
        {
            currentPolicies += I18n.DisplayText("policySecondarySchooling", true) + " " + district.progression_SecondarySchooling + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_SecondarySchooling >= 100)
        {
            completedPolicies += I18n.DisplayText("policySecondarySchooling", true) + " " + district.progression_SecondarySchooling + "%";
            CompletedPoliciesAdded++;
        }
        //AgriculturalExperimentations
        if (district.progression_AgriculturalExperimentations > 0 && district.progression_AgriculturalExperimentations < 100)
        {
            currentPolicies += I18n.DisplayText("policyAgriculturalExperimentations", true) + " " + district.progression_AgriculturalExperimentations + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_AgriculturalExperimentations >= 100)
        {
            completedPolicies += I18n.DisplayText("policyAgriculturalExperimentations", true) + " " + district.progression_AgriculturalExperimentations + "%";
            CompletedPoliciesAdded++;
        }
        //WaterBureau
        if (district.progression_WaterBureau > 0 && district.progression_WaterBureau < 100)
        {
            currentPolicies += I18n.DisplayText("policyWaterBureau", true) + " " + district.progression_WaterBureau + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_WaterBureau >= 100)
        {
            completedPolicies += I18n.DisplayText("policyWaterBureau", true) + " " + district.progression_WaterBureau + "%";
            CompletedPoliciesAdded++;
        }
        //PLANTS TREES
        if (district.progression_PlanterArbres > 0 && district.progression_PlanterArbres < 100)
        {
            currentPolicies += I18n.DisplayText("policyTrees", true) + " " + district.progression_PlanterArbres + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_PlanterArbres >= 100)
        {
            completedPolicies += I18n.DisplayText("policyTrees", true) + " " + district.progression_PlanterArbres + "%";
            CompletedPoliciesAdded++;
        }
        // REFORMES DE LA POLICE MUNICIPALE 
        if (district.progression_reformePolice > 0 && district.progression_reformePolice < 100)
        {
            currentPolicies += I18n.DisplayText("policyreformePolice", true) + " " + district.progression_reformePolice + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_reformePolice >= 100)
        {
            completedPolicies += I18n.DisplayText("policyreformePolice", true) + " " + district.progression_reformePolice + "%";
            CompletedPoliciesAdded++;
        }
        //INCREASE POLICEMEN
        if (district.progression_IncreasePoliceForces > 0 && district.progression_IncreasePoliceForces < 100)
        {
            currentPolicies += I18n.DisplayText("policyIncreasePoliceForces", true) + " " + district.progression_IncreasePoliceForces + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_IncreasePoliceForces >= 100)
        {
            completedPolicies += I18n.DisplayText("policyIncreasePoliceForces", true) + " " + district.progression_IncreasePoliceForces + "%";
            CompletedPoliciesAdded++;
        }
        // WEAPONS ARSENAL
        if (district.progression_WeaponRepareShop > 0 && district.progression_WeaponRepareShop < 100)
        {
            currentPolicies += I18n.DisplayText("policyWeaponRepareShop", true) + " " + district.progression_WeaponRepareShop + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_WeaponRepareShop >= 100)
        {
            completedPolicies += I18n.DisplayText("policyWeaponRepareShop", true) + " " + district.progression_WeaponRepareShop + "%";
            CompletedPoliciesAdded++;
        }
        //DEVELOPP ARSENAL
        if (district.progression_DevelopperArsenal > 0 && district.progression_DevelopperArsenal < 100)
        {
            currentPolicies += I18n.DisplayText("policyDevelopperArsenal", true) + " " + district.progression_DevelopperArsenal + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_DevelopperArsenal >= 100)
        {
            completedPolicies += I18n.DisplayText("policyDevelopperArsenal", true) + " " + district.progression_DevelopperArsenal + "%";
            CompletedPoliciesAdded++;
        }
        //DEVELOPP HAN ARSENAL 2
        if (district.progression_Arsenal2 > 0 && district.progression_Arsenal2 < 100)
        {
            currentPolicies += I18n.DisplayText("policyArsenal2", true) + " " + district.progression_Arsenal2 + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_Arsenal2 >= 100)
        {
            completedPolicies += I18n.DisplayText("policyArsenal2", true) + " " + district.progression_Arsenal2 + "%";
            CompletedPoliciesAdded++;
        }
        //DEVELOPP HAN ARSENAL 3
        if (district.progression_Arsenal3 > 0 && district.progression_Arsenal3 < 100)
        {
            currentPolicies += I18n.DisplayText("policyArsenal3", true) + " " + district.progression_Arsenal3 + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_Arsenal3 >= 100)
        {
            completedPolicies += I18n.DisplayText("policyArsenal3", true) + " " + district.progression_Arsenal3 + "%";
            CompletedPoliciesAdded++;
        }
        //Telegraph
        if (district.progression_Telegraph > 0 && district.progression_Telegraph < 100)
        {
            currentPolicies += I18n.DisplayText("policyTelegraph", true) + " " + district.progression_Telegraph + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_Telegraph >= 100)
        {
            completedPolicies += I18n.DisplayText("policyTelegraph", true) + " " + district.progression_Telegraph + "%";
            CompletedPoliciesAdded++;
        }
        //HUNTING DOWN SMUGGLERS
        if (district.progression_AntiSmugglingBrigade > 0 && district.progression_AntiSmugglingBrigade < 100)
        {
            currentPolicies += I18n.DisplayText("policyAntiSmugglingBrigade", true) + " " + district.progression_AntiSmugglingBrigade + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_AntiSmugglingBrigade >= 100)
        {
            completedPolicies += I18n.DisplayText("policyAntiSmugglingBrigade", true) + " " + district.progression_AntiSmugglingBrigade + "%";
            CompletedPoliciesAdded++;
        }
        //ARMORED TRAINS AND ARMY
        if (district.progression_ArmoredTrain > 0 && district.progression_ArmoredTrain < 100)
        {
            // This label key has no "policy" prefix, unlike most of the others; the lookup uses
            // the key exactly as written.
            currentPolicies += I18n.DisplayText("ArmorTrainConstruction", true) + " " + district.progression_ArmoredTrain + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_ArmoredTrain >= 100)
        {
            completedPolicies += I18n.DisplayText("ArmorTrainConstruction", true) + " " + district.progression_ArmoredTrain + "%";
            CompletedPoliciesAdded++;
        }
        //LOCAL MILITIAS
        if (district.progression_MerchantMilitia > 0 && district.progression_MerchantMilitia < 100)
        {
            currentPolicies += I18n.DisplayText("policyMerchantMilitia", true) + " " + district.progression_MerchantMilitia + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_MerchantMilitia >= 100)
        {
            completedPolicies += I18n.DisplayText("policyMerchantMilitia", true) + " " + district.progression_MerchantMilitia + "%";
            CompletedPoliciesAdded++;
        }
        //HAN COLONISATION OF THE HINTERLANDS
        if (district.progression_HanColonists > 0 && district.progression_HanColonists < 100)
        {
            // The colonists and Manchuria settling blocks below read different progress fields but
            // look up the same label key.
            currentPolicies += I18n.DisplayText("policyHanColonists", true) + " " + district.progression_HanColonists + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_HanColonists >= 100)
        {
            completedPolicies += I18n.DisplayText("policyHanColonists", true) + " " + district.progression_HanColonists + "%";
            CompletedPoliciesAdded++;
        }
        //HAN SETTLING OF MANCHURIA BORDERS
        if (district.progression_SettlingManchuria > 0 && district.progression_SettlingManchuria < 100)
        {
            // Because it shares the label key with the colonists entry, a district with both in
            // progress shows two lines with the same label and different percentages.
            currentPolicies += I18n.DisplayText("policyHanColonists", true) + " " + district.progression_SettlingManchuria + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_SettlingManchuria >= 100)
        {
            completedPolicies += I18n.DisplayText("policyHanColonists", true) + " " + district.progression_SettlingManchuria + "%";
            CompletedPoliciesAdded++;
        }
        //ProblÃ¨mes peasants start
        //Peasants
        //Investigatin landlords for tax fraud : abolish beg
        if (district.progression_AbolishBeg > 0 && district.progression_AbolishBeg < 100)
        {
            // The peasant entries start with a newline, so they begin on a new line after whatever
            // was appended before them, even when they are the first entry in the text.
            currentPolicies += "\n" + I18n.DisplayText("AbolishBeg", true) + " " + district.progression_AbolishBeg + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_AbolishBeg >= 100)
        {
            completedPolicies += "\n" + I18n.DisplayText("AbolishBeg", true) + " " + district.progression_AbolishBeg + "%";
            CompletedPoliciesAdded++;
        }
        //Investigatin landlords for tax fraud : tax revenue
        if (district.progression_RevenueInvestigationOffice > 0 && district.progression_RevenueInvestigationOffice < 100)
        {
            // When this entry is the first one added, the text starts with an empty line, because
            // the newline is prepended without checking what came before.
            currentPolicies += "\n" + I18n.DisplayText("RevenueInvestigationOffice", true) + " " + district.progression_RevenueInvestigationOffice + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_RevenueInvestigationOffice >= 100)
        {
            completedPolicies += "\n" + I18n.DisplayText("RevenueInvestigationOffice", true) + " " + district.progression_RevenueInvestigationOffice + "%";
            CompletedPoliciesAdded++;
        }
        //Investigatin landlords for tax fraud : Sanctions for opium smoker
        if (district.progression_OpiumSuppressionOffice > 0 && district.progression_OpiumSuppressionOffice < 100)
        {
            // This is the last policy block; anything added after this point is placeholder or
            // layout text and does not change the counts.
            currentPolicies += "\n" + I18n.DisplayText("OpiumSuppressionOffice", true) + " " + district.progression_OpiumSuppressionOffice + "%";
            currentPoliciesAdded++;
        }
        else if (district.progression_OpiumSuppressionOffice >= 100)
        {
            completedPolicies += "\n" + I18n.DisplayText("OpiumSuppressionOffice", true) + " " + district.progression_OpiumSuppressionOffice + "%";
            CompletedPoliciesAdded++;
        }
        //ProblÃ¨mes peasants end
        if (currentPolicies == "")
        {
            // The placeholder replaces only the text; currentPoliciesAdded stays 0, so the count
            // stored on the district still reports no ongoing policy.
            currentPolicies = I18n.DisplayText("nocurrentpolicy");
        }
        // The completed text gets its own placeholder, which appears in output only in long form,
        // because the short form never includes the completed text.
        if (completedPolicies == "")
        {
            completedPolicies = I18n.DisplayText("nocompletedpolicy");
        }
        if (longtext == true)
        {
            // Long form appends a line of asterisks, a translated heading and the completed list
            // after the ongoing list; in short form the completed text is built but dropped.
            currentPolicies += "\n******************************" + "\n" + I18n.DisplayText("DistrictApplyingPolicies") + "\n" + completedPolicies;
        }
        // The counts are written in both modes, so even a short call used only for display updates
        // OngoingPolicies and CompletedPolicies on the district.
        district.OngoingPolicies = currentPoliciesAdded;
        district.CompletedPolicies = CompletedPoliciesAdded;
        // Only the ongoing text (with the completed text appended in long form) is returned;
        // callers get the counts by reading the district.
        return currentPolicies;
    }

    public void DisplayReportsAgain()
    {
        // Re-renders the reports for whichever district is currently active, with the same rules
        // as a direct call.
        DisplayReports(activeDistrict);
    }

    /// <summary>
    /// Method called by the button to open the reports panel from a district
    /// </summary>
    public void DisplayReports(ProvinceSpots district)
    {
        // With no reports the method returns without touching FullReport, the arrows or the panel,
        // so whatever the panel last showed stays as it was.
        if (district.ListeRapports.Count > 0)
        {
            // FullReport is a field, so it is cleared before the rebuild; otherwise reports from
            // an earlier call would remain at the front.
            FullReport = "";
            // List.Reverse works in place on the district's own list, so the reversal persists.
            // Because rapportLu is set true below, it happens only on the first opening while the
            // flag is false, and later openings keep that order instead of flipping it back.
            if (district.rapportLu == false)
            {
                district.ListeRapports.Reverse();
            }
            // Each report is followed by a newline, a dashed separator and another newline, so the
            // text also ends with a separator after the last report.
            foreach (string rapport in district.ListeRapports)
            {
                FullReport += rapport + "\n" + "     -----     " + "\n";
            }
            // The threshold counts every character of the assembled string, separators included;
            // for example, three reports of 380 characters each plus three 17-character separators
            // make 1191 characters, so the arrows stay hidden.
            if (FullReport.Length > 1200)
            {
                DefileTextArrows.SetActive(true);
            }
            else
            {
                DefileTextArrows.SetActive(false);
            }
            // Marking the district as read is what stops the list from being reversed again on the
            // next call.
            district.rapportLu = true;
            txtRapports.text = FullReport;
            // The panel is shown only after its text is set, so it never opens showing stale
            // content from another district.
            PanelReports.SetActive(true);
        }
    }

    // *********************************************************** ACTIVISTS ********************************************

    /// <summary>
    /// Method called from the UI button to open the active panel
    /// </summary>
    public void ShowCCPActivity()
    {
        // The active district is read once into a local, and every label and icon below describes
        // that same district.
        ProvinceSpots district = activeDistrict;
        // The district's nom field is passed to I18n as a lookup key, not shown directly, so the
        // title is the translated text for that key.
        txtTitleCCPActivism.text = I18n.DisplayText("CommunistActivismTitle") + " - " + I18n.DisplayText(district.nom);
        txtTitleCCPActivismRelations.text = I18n.DisplayText("CommunistInfluence");

        string color = "";
        // Communists is used as the index into each social class's relation collection. Each value
        // gets a colour prefix from GetColorCCP and a closing </color> tag; for values from 40 to
        // 59 the prefix is empty, so only the closing tag is added.
        color = GetColorCCP(district.WorkersRelationsFactions[Communists]);
        txtCCP_RelationsWorkers.text = color + I18n.DisplayText("relationWorkers") + " " + district.WorkersRelationsFactions[Communists].ToString() + "</color>";
        // Example: a peasants relation of 30 yields "<color=yellow>" plus the translated label, a
        // space, "30" and "</color>".
        color = GetColorCCP(district.PeasantsRelationsFactions[Communists]);
        txtCCP_RelationsPeasants.text = color + I18n.DisplayText("relationPeasants") + " " + district.PeasantsRelationsFactions[Communists].ToString() + "</color>";
        color = GetColorCCP(district.GentryRelationsFactions[Communists]);
        txtCCP_RelationsGentry.text = color + I18n.DisplayText("relationGentry") + " " + district.GentryRelationsFactions[Communists].ToString() + "</color>";
        color = GetColorCCP(district.MerchantsRelationsFactions[Communists]);
        txtCCP_RelationsMerchants.text = color + I18n.DisplayText("relationMerchants") + " " + district.MerchantsRelationsFactions[Communists].ToString() + "</color>";
        color = GetColorCCP(district.StudentsRelationsFactions[Communists]);
        txtCCP_RelationsStudents.text = color + I18n.DisplayText("relationStudents") + " " + district.StudentsRelationsFactions[Communists].ToString() + "</color>";

        // Every icon is hidden first, so an icon whose flag has become false since the panel last
        // opened does not stay visible; the checks below then turn back on only the icons whose
        // flags are currently true.
        iconRepression.SetActive(false);

        // This group of peasant-side and strike-committee icons is reset together with the worker
        // and rural groups that follow; the grouping affects only reading order, not behaviour.
        iconStrikeCommitteeBranch.SetActive(false);
        iconPeasantAssociation.SetActive(false);
        iconPeasantClinique.SetActive(false);
        iconConciliatoryboard.SetActive(false);
        iconRuralSchool.SetActive(false);

        iconPartyCell.SetActive(false);
        iconWorkersSchool.SetActive(false);
        iconUnion.SetActive(false);
        iconSecretSocietyOath.SetActive(false);
        iconPickets.SetActive(false);
        iconStrike.SetActive(false);
        iconConsumerCooperative.SetActive(false);
        iconNorthernExpedition.SetActive(false);

        iconPeasantDefenseCorps.SetActive(false);
        iconLandlordsPunished.SetActive(false);
        iconSoviet.SetActive(false);


        // Each flag turns on its own icon independently, so any combination of icons can be
        // visible at once, including none.
        if (district.RadicalSuppression == true)
        {
            iconRepression.SetActive(true);
        }
        if (district.CCPcell == true)
        {
            iconPartyCell.SetActive(true);
        }
        if (district.CCPoathSecretSociety == true)
        {
            iconSecretSocietyOath.SetActive(true);
        }
        if (district.Strike == true)
        {
            iconStrike.SetActive(true);
        }
        if (district.CCPunion == true)
        {
            iconUnion.SetActive(true);
        }
        if (district.WorkersSchools == true)
        {
            iconWorkersSchool.SetActive(true);
        }
        if (district.StrikePickets == true)
        {
            iconPickets.SetActive(true);
        }
        if (district.ConsumerCooperative == true)
        {
            iconConsumerCooperative.SetActive(true);
        }
        if (district.NorthernExpeditionPromoted == true)
        {
            iconNorthernExpedition.SetActive(true);
        }
        // From here on some flags are tested directly and others with == true; for bool fields
        // both forms behave the same.
        if (district.strikeCommitteeBranche)
        {
            iconStrikeCommitteeBranch.SetActive(true);
        }

        if (district.peasantAssociation)
        {
            iconPeasantAssociation.SetActive(true);
        }
        if (district.peasantclinic)
        {
            iconPeasantClinique.SetActive(true);
        }
        if (district.peasantconciliation)
        {
            iconConciliatoryboard.SetActive(true);
        }
        if (district.peasantruralschool)
        {
            iconRuralSchool.SetActive(true);
        }
        if (district.PeasantSelfDefence)
        {
            iconPeasantDefenseCorps.SetActive(true);
        }
        if (district.LandlordsPurged == true)
        {
            iconLandlordsPunished.SetActive(true);
        }
        if (district.Soviet == true)
        {
            iconSoviet.SetActive(true);
        }

        // The panel is activated after all text and icons are set, so it opens already filled.
        CommunistPanel.SetActive(true);

        // The tip appears only when head-on tips are enabled in the game setup, and only while the
        // tutorial manager has not recorded it as done.
        if (GameSetUp.setup.headOnTips && !TutoManager.manager.CommunistActivityTipDone)
        {
            // The done flag is set before the tip is shown, so later openings of this panel skip
            // the tip even if the player closes it right away.
            TutoManager.manager.CommunistActivityTipDone = true;
            TutoManager.manager.HeadOnTipPanel.SetActive(true);
            TutoManager.manager.zoneTexteHeadOnTitle.text = I18n.DisplayText("CommunistActivismheadontitle");
            TutoManager.manager.zoneTexteHeadOnDescription.text = I18n.DisplayText("CommunistActivismheadondescription");
        }

    }

    /// <summary>
    /// Method called to change text color depending on value
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    private string GetColor(int score)
    {
        // Maps a score to an opening rich-text colour tag in four bands: below 25 gives the
        // #A31800 tag, 25 to 39 gives yellow, 60 or more gives the #007F0E tag, and 40 to 59 gives
        // an empty string. For example, 10 gives #A31800, 39 gives yellow and 59 gives "".
        string color = "";

        if (score < 25)
        {
            color = "<color=#A31800>";
        }
        else if (score < 40)
        {
            color = "<color=yellow>";
        }
        else if (score >= 60)
        {
            // This branch is reached only for scores of 40 or more, so the test for 60 is what
            // separates the top band from the empty middle band.
            color = "<color=#007F0E>";
        }
        else
        {
            color = "";
        }
        // The caller adds the text and any closing tag itself; an empty result leaves the text in
        // its default colour.
        return color;
    }

    /// <summary>
    /// Method called to change text color depending on value
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    private string GetColorCCP(int score)
    {
        // Uses the same four bands as GetColor but with different hex values for the low and high
        // bands: below 25 gives #FF783A, 25 to 39 gives yellow, 60 or more gives #6BFF70, and 40
        // to 59 gives an empty string.
        string color = "";

        if (score < 25)
        {
            // Example: a relation of 0 or any negative score falls in this lowest band, since the
            // only test is being below 25.
            color = "<color=#FF783A>";
        }
        else if (score < 40)
        {
            color = "<color=yellow>";
        }
        else if (score >= 60)
        {
            color = "<color=#6BFF70>";
        }
        else
        {
            color = "";
        }
        // ShowCCPActivity always appends "</color>" after the value, so an empty result from this
        // method leaves that closing tag without an opening one.
        return color;
    }

    /// <summary>
    /// Method called to close the current panel
    /// </summary>
    public void ClosePanel()
    {
        // The action type goes back to its menu value first, so the next opening starts in the
        // base menu mode and not in whatever action was last chosen.
        ResetCurrentActionType();
        // Refreshes the map display of the district being left before the panels are hidden;
        // activeDistrict has to reference a district here, or this call throws.
        activeDistrict.RefreshMapDisplay();
        PanelRessources.SetActive(false);
        CommunistPanel.SetActive(false);
        // Army details are closed through the armypanel reference, which is expected to be
        // assigned; this line does not check it for null.
        armypanel.CloseAmyDetails();
        // Clears the hover flag because the panel under the pointer is going away, so the
        // navigation code no longer treats the pointer as being over UI.
        NavigationManager.manager.is_UI_Hover = false;
        // The dialogue manager is optional here; a Unity object reference tests false when it is
        // null or destroyed, so the dialogue check is skipped in that case.
        if (DialoguesManager.manager)
        {
            DialoguesManager.manager.verifierSiNouveauDialogue();
        }
        // Tooltips opened from this panel's buttons are turned off explicitly, since hiding the
        // panel does not reset the navigation manager's tooltip state.
        NavigationManager.manager.TurnOffAllTooltips();
        // Deactivating this object is the last step; all the cleanup above runs first.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// method called by the button to show the detailed revenus of the district in another panel
    /// </summary>
    public void ShowDetailedRessources()
    {
        // The district's nom is translated as a key, joined with a dash to the translated heading
        // for revenue details.
        txtDetailedRessourcestitle.text = I18n.DisplayText(activeDistrict.nom) + " - " + I18n.DisplayText("detailsDistrictsRevenus");
        // The whole revenue text comes from the district's CalculateRevenus call; this method only
        // places it in the panel and shows it.
        txtDetailedRessourcescontent.text = activeDistrict.CalculateRevenus();
        PanelRessources.SetActive(true);
    }
    /// <summary>
    /// method called by the button to show the detailed policies of the district in the other panel
    /// </summary>
    public void ShowDetailedPolicies()
    {
        // Calls the long form of DisplayPoliciesProgress, which includes the completed list under
        // a separator and also refreshes the district's stored policy counts.
        PanelPolicies.SetActive(true);
        txtDetailedPoliciestitle.text = I18n.DisplayText(activeDistrict.nom) + " - " + I18n.DisplayText("detailsDistrictsPolicies");
        txtDetailedPoliciescontent.text = DisplayPoliciesProgress(activeDistrict, true);
    }

    private void AjustActionBtnsPolicyPos(GameObject btn)
    {
        // The counter goes up before the checks, so the first button placed is number 1 and the
        // fifth call is the first to hit the reset branch.
        nbreBtns += 1;
        // Each button must carry a UI_Infobulle component, since GetComponent returns null without
        // one and the assignment would then throw; every button receives the same shared tooltip
        // and description.
        btn.GetComponent<UI_Infobulle>().infobulle = infobulle;
        btn.GetComponent<UI_Infobulle>().Description = infobulleDescription;
        // Buttons are enlarged only when the screen is both shorter than 800 and narrower than
        // 1050 pixels; a screen that is small in only one direction keeps the default scale.
        if (Screen.height < 800 && Screen.width < 1050)
        {
            btn.transform.localScale = new Vector3(1.5f, 1.5f, 1.8f);
        }
        // Every fifth button (5, 10, 15 and so on) resets posY to 275 and posX to 210; every other
        // call lowers posY by 70. If posY starts at 275, calls 1 to 4 take it to 205, 135, 65 and
        // -5, and call 5 sets it back to 275.
        if (nbreBtns % 5 == 0 && nbreBtns != 0)
        {
            posY = 275f;
            posX = 210f;
        }
        else
        {
            // The method only updates posX and posY for the next placement; it never moves the
            // button passed in.
            posY -= 70f;
        }
    }

    public void ResetCurrentActionType()
    {
        // The action type is compared as a string, so it must be set to this exact spelling,
        // capitalisation included; ClosePanel calls this first.
        CurrentActionType = "MenuACtions";
    }
}
