/*
 * Scores victory conditions for several Shanghai-uprising factions and two Guangxi scenarios, and
 * builds the rich-text panel that reports them. Each scenario method reads game state through the
 * GameSetUp.setup, SetUpAssociations.setup and ListManager.manager singletons, appends localized
 * lines from I18n.DisplayText, and adds up points in a local counter. It then writes the total
 * into the shared VP field and calls VictoryType, which turns VP into a rank line and may show or
 * hide ContinueBtn. VP must be assigned before VictoryType runs, because VictoryType reads only
 * the field. Continue prolongs two scenarios by raising EndTurn and switching the scenario to
 * "Bacasable".
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// Extends a finished game in place: in either of two scenarios it pushes EndTurn further out
    /// and moves the game to the "Bacasable" scenario, which neither check here matches.
    /// </summary>
    public void Continue()
    {
        // The scenario is reassigned inside this branch, so the second check below cannot also
        // fire in the same call. Example: EndTurn 300 becomes 350, not 410.
        if (GameSetUp.setup.scenario == "littlemodelChina"){
            // Once EndTurn has moved past the current Turn, the Turn == EndTurn tests in
            // VictoryType no longer match, so that method stops changing ContinueBtn.
            GameSetUp.setup.EndTurn = GameSetUp.setup.EndTurn + 50;
            GameSetUp.setup.scenario = "Bacasable";
        }

        // Same pattern with a 60-turn extension. It is reached only if the scenario was
        // "RevolutionaryBase1925" on entry.
        if (GameSetUp.setup.scenario == "RevolutionaryBase1925"){
            GameSetUp.setup.EndTurn = GameSetUp.setup.EndTurn + 60;
            GameSetUp.setup.scenario = "Bacasable";
        }
    }
    
    /// <summary>
    /// Maps the VP total, set just before by a scenario method, to one bold rank line "RANK  N
    /// pts". Bands: 18 and above total victory, 14–17 major, 8–13 minor, 5–7 draw, 2–4 minor
    /// defeat, 0–1 major defeat, below 0 total defeat. Example: VP 15 gives the major-victory
    /// label.
    /// </summary>
    public string VictoryType()
                {
                    // Exactly one branch of the chain below appends, so the result always holds a
                    // single rank line.
                    string VCText = ""; //display

                    // The bands are tested from the highest threshold down, so each VP value lands
                    // in the first band it reaches. The final VP < 0 test is always true when it
                    // is reached.
                    if (VP >= 18 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCTotalVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}
                    else if (VP >= 14 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCMajorVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}
                    else if (VP >= 8 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCMinorVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}
                    else if (VP >= 5 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCDrawVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}
                    else if (VP >= 2 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCMinorDefeatVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}
                    else if (VP >= 0 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCMajorDefeatVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}

                    else if (VP < 0 ){VCText = VCText + "<b><uppercase>" + I18n.DisplayText("VCTotalDefeatVictory", true) + "</uppercase>  " + VP.ToString() + I18n.DisplayText("VCpts", true) + "</b>";}
                    // ContinueBtn is shown only on the last turn of the two extendable scenarios,
                    // and only with at least a minor victory (VP >= 8). On the last turn of any
                    // other case it is hidden. Before the last turn it is left as it was.
                    if (VP >= 8 && GameSetUp.setup.scenario == "littlemodelChina" && GameSetUp.setup.Turn == GameSetUp.setup.EndTurn) {ContinueBtn.SetActive(true);}
                    else if (VP >= 8 && GameSetUp.setup.scenario == "RevolutionaryBase1925" && GameSetUp.setup.Turn == GameSetUp.setup.EndTurn) {ContinueBtn.SetActive(true);}

                    else if (GameSetUp.setup.EndTurn == GameSetUp.setup.Turn) {ContinueBtn.SetActive(false);}

                    // Callers append this line after their condition list, so it is the last line
                    // of the panel.
                    return VCText;
                }

    //VC PCC

      
    //Conditions de Victoire du Parti Communiste Chinois à Shanghai
    public string ShanghaiUprising_Communists()
    {
        {
            // Each scenario method follows the same shape: build the text and a local point total,
            // then copy the total to VP and append VictoryType().
            string VCText = ""; //display
            // Possible total: 6 + floor(men/1000) + 2 + 3 + 10 + 10 points. Nothing is ever
            // subtracted, so the result is never negative.
            int VCpts = 0; //PV
            // Scoring: 6 points for a successful uprising, 1 point per full 1000 eligible
            // Communist men in Shanghai, 2 points for the SGTshanghai association, 3 for the
            // provisional municipal government, 10 for returned concessions and 10 for the April
            // massacre flag.
            VCText = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

            // The uprising flag adds 6 points. When it is false, only the heading is shown.
            VCText = VCText + "<u>" + I18n.DisplayText("VCshanghaiUprising", true) + "</u>\n";
            //Condition 1 : Shanghai

            if (ShanghaiUprisingSuccess == true){VCpts = VCpts + 6; VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingDone", true);}

            //Condition 2 : Nombre d'hommes

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprising1000men", true) + "</u>\n";

            // Sums manpower of Communist units in Shanghai that have a Controller, are not Mob
            // units and have positive manpower. The same filter is repeated in
            // ShanghaiUprising_Warlord and ShanghaiUprising_GMD.
            int NbreMen = 0;

            // The whole army list is scanned on every call, so the cost grows with the number of
            // units in the game.
            foreach (UniteCombattante PotentialArmy in ListManager.manager.GetListArmees())
            {
                // Units with zero or negative manpower are skipped, so they can never lower the
                // sum.
                if (PotentialArmy.province == Shanghai && PotentialArmy.faction == Communists && PotentialArmy.manpower >0 && PotentialArmy.Controller !=null && PotentialArmy.Mob == false)
                {NbreMen = NbreMen + PotentialArmy.manpower;}
            }

            // One point per full thousand men, rounded down. Example: 2500 men gives 2.5, which
            // floors to 2 points; 999 men gives 0.
            int NbreEtoiles = (int)Mathf.Floor(NbreMen * 0.001f);
            // With zero points the line is marked not met and shows only the head count. Otherwise
            // the points are shown in brackets.
            if (NbreEtoiles <=0) {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingNumberofMen", true) + NbreMen.ToString() + "\n\n";}
            else {VCText = VCText + I18n.DisplayText("VCshanghaiUprisingNumberofMen", true) + NbreMen.ToString() + "  (" + NbreEtoiles.ToString() + I18n.DisplayText("VCpts", true) + ")\n\n";}
            // Adding after the text is built means the text and the total use the same NbreEtoiles
            // value.
            VCpts = VCpts + NbreEtoiles;

            //Condition 3 : Chef de groupe intact

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingSGT", true) + "</u>\n";

            // Both vitality and the Communist relation of SGTshanghai are shown separately. The 2
            // points need both at 75 or above, which the check further down enforces.
            if (SetUpAssociations.setup.SGTshanghai.vitalite <75)
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingSGTVitalite", true) + " " + SetUpAssociations.setup.SGTshanghai.vitalite.ToString() + "% " + I18n.DisplayText("VC75", true) + "\n";}
            else
            {VCText = VCText + I18n.DisplayText("VCshanghaiUprisingSGTVitalite", true) + " " + SetUpAssociations.setup.SGTshanghai.vitalite.ToString() + "%\n";}

            // GetFactionMaxRelation is called again for each use, so the value shown and the value
            // tested come from separate reads.
            if (SetUpAssociations.setup.SGTshanghai.GetFactionMaxRelation(Communists) < 75)
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingSGTRelation", true) + " " + SetUpAssociations.setup.SGTshanghai.GetFactionMaxRelation(Communists).ToString() + "% " + I18n.DisplayText("VC75", true) + "\n\n";}
            else
            {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingSGTRelation", true) + " " + SetUpAssociations.setup.SGTshanghai.GetFactionMaxRelation(Communists).ToString() + "%\n\n";}

            // Both thresholds must hold together. Example: vitality 80 with relation 70 shows one
            // line as met but scores nothing.
            if (SetUpAssociations.setup.SGTshanghai.vitalite >= 75 && SetUpAssociations.setup.SGTshanghai.GetFactionMaxRelation(Communists) >= 75) {VCpts = VCpts + 2;}

            //Condition 4 : Gouvernement intact

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingProvGov", true) + "</u>\n";

            // Same two-part test as the SGTshanghai check, applied to the provisional municipal
            // government. It is worth 3 points when both values are at least 75.
            if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite <75)
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGovVitalite", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite.ToString() + "% " + I18n.DisplayText("VC75", true) + "\n";}
            else
            {VCText = VCText + I18n.DisplayText("VCshanghaiUprisingGovVitalite", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite.ToString() + "%\n";}

            // A relation below 75 appends the VC75 label after the percentage, as the vitality
            // line does.
            if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists) < 75)
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGovRelation", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists).ToString() + "% " + I18n.DisplayText("VC75", true) + "\n\n";}
            else
            {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGovRelation", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists).ToString() + "%\n\n";}

            // Both conditions are required together, in the same way as the 2-point SGTshanghai
            // check above.
            if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite >= 75 && SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists) >= 75) {VCpts = VCpts + 3;}

            //Condition 5 : Concessions réclamées

            VCText = VCText +  VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiConcessionsreclamed", true) + "</u>\n";
            // The concession flag sits on the Shanghai province object, not on this manager.
            if (Shanghai.ConcessionsReturned == true){VCpts = VCpts + 10; VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiConcessionsreclamedDone", true);}

            //Condition 6 : Massacre du 12 avril

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiMassacreCCPgained", true) + "</u>\n";
            // The massacre flag is a field of this manager, so whatever code sets it controls
            // these 10 points.
            if (ShanghaiCCPWinMassacre == true){VCpts = VCpts + 10; VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiMassacreCCPgainedDone", true);}

            //Activation de l'interface

            VP = VCpts;

            // VP was just assigned, so VictoryType ranks this method's total.
            VCText = VCText + "\n" + VCMet + VictoryType();

            // The caller receives the full panel text. VP and possibly ContinueBtn have already
            // been updated as side effects.
            return VCText;
        }
    }

    //VC Green Gang

    //Conditions de Victoire de la Green Gang à Shanghai
    public string ShanghaiUprising_GreenGang()
    {
        {
            // Scoring: plus 1 per Shanghai factory or district where the Green Gang leads, minus 1
            // per one where the Communists lead, plus 1 for opium dens with an alliance, plus 2
            // for the French consulate and plus 3 for the chamber of commerce. The total can be
            // negative.
            string VCText = ""; //display
            int VCpts = 0; //PV
            VCText = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

            //Condition 1 : contrôle d'organisations dirigeantes

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingFactories", true) + "</u>\n";
            // This conditions line is always prefixed with VCnotMet, whatever the counts turn out
            // to be.
            VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingFactoriesConditions", true) + "\n";

            // The counters are reused for the Communist-led count below, so they are reset to zero
            // there.
            int NbreUsines = 0;
            int NbreQuartiers = 0;

            // A factory counts for the Green Gang only at relation 75 or more and strictly above
            // the Communist relation. A tie counts for neither side.
            foreach (AssociationManager SpecificAssociation in ListeUsinesShanghai) //Usines
            {
                if (SpecificAssociation.GetFactionMaxRelation(factionBandeVerte) >= 75 && SpecificAssociation.GetFactionMaxRelation(factionBandeVerte) > SpecificAssociation.GetFactionMaxRelation(Communists)) {NbreUsines++;}
            }

            // Districts use the same rule as factories. Each list is walked once per pass.
            foreach (AssociationManager SpecificAssociation in ListeQuartiersShanghai) //Districts
            {
                if (SpecificAssociation.GetFactionMaxRelation(factionBandeVerte) >= 75 && SpecificAssociation.GetFactionMaxRelation(factionBandeVerte) > SpecificAssociation.GetFactionMaxRelation(Communists)) {NbreQuartiers++;}
            }

            // The factory and district tallies are reported on separate lines but feed one score.
            if (NbreUsines >0) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingFactoriesscore", true) + NbreUsines.ToString() + "\n";}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingFactoriesscore", true) + NbreUsines.ToString() + "\n";}

            // A zero count is shown as not met, but it still contributes nothing rather than a
            // penalty.
            if (NbreQuartiers >0) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingDistrictscore", true) + NbreQuartiers.ToString() + "\n";}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingDistrictscore", true) + NbreQuartiers.ToString() + "\n";}

            // Example: 3 factories and 2 districts led by the Green Gang add 5 points.
            VCpts = VCpts + NbreUsines;
            VCpts = VCpts + NbreQuartiers;

            //Condition 2 : Organisations dirigeantes contrôlées par le PC (-)

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingFactoriesRed", true) + "</u>\n";
            // As in the first condition, this line is always marked VCnotMet.
            VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingFactoriesConditionsRed", true) + "\n";

            // Resetting here drops the Green Gang counts, which have already been added to VCpts.
            NbreUsines = 0;
            NbreQuartiers = 0;

            foreach (AssociationManager SpecificAssociation in ListeUsinesShanghai) //Usines
            {
                // This is the mirror test, with the Communists at 75 or more and strictly ahead of
                // factionBandeVerte. A single association cannot count in both passes.
                if (SpecificAssociation.GetFactionMaxRelation(Communists) >= 75 && SpecificAssociation.GetFactionMaxRelation(Communists) > SpecificAssociation.GetFactionMaxRelation(factionBandeVerte)) {NbreUsines++;}
            }

            // The district list is scanned again with the mirrored test.
            foreach (AssociationManager SpecificAssociation in ListeQuartiersShanghai) //Districts
            {
                if (SpecificAssociation.GetFactionMaxRelation(Communists) >= 75 && SpecificAssociation.GetFactionMaxRelation(Communists) > SpecificAssociation.GetFactionMaxRelation(factionBandeVerte)) {NbreQuartiers++;}
            }

            // These lines report the Communist-led counts that are subtracted below.
            if (NbreUsines >0) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingFactoriesscoreRed", true) + NbreUsines.ToString() + "\n";}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingFactoriesscoreRed", true) + NbreUsines.ToString() + "\n";}

            // The district line follows the same met or not-met rule on a count above zero.
            if (NbreQuartiers >0) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingDistrictscoreRed", true) + NbreQuartiers.ToString() + "\n";}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingDistrictscoreRed", true) + NbreQuartiers.ToString() + "\n";}

            // The deduction line appears only when there is something to subtract.
            if (NbreUsines + NbreQuartiers >0) {VCText = VCText + VCMet + "==> -" + (NbreUsines + NbreQuartiers).ToString();}

            // Example: with 5 points from above, 1 red factory and 0 red districts leave 4.
            VCpts = VCpts - NbreUsines;
            VCpts = VCpts - NbreQuartiers;

            //Condition 3.1 : Alliance avec le propriétaire de Shanghai

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingOpiumDens", true) + "</u>\n";

            // The Shanghai owner's alliance and the opium-den influence are reported as two lines
            // but scored as one point.
            if (Shanghai.owner.CheckAlliance(factionBandeVerte)) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingOpiumDensconditionAllied", true) + "\n";}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingOpiumDensconditionAllied", true) + "\n";}

            //Condition 3.2 : Influence sur la concession française

            if (SetUpAssociations.setup.FrenchConcessionOpiumDens.GetFactionMaxRelation(factionBandeVerte) >= 100) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingOpiumDenscondition100", true) + SetUpAssociations.setup.FrenchConcessionOpiumDens.GetFactionMaxRelation(factionBandeVerte).ToString() + "%\n";}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingOpiumDenscondition100", true) + SetUpAssociations.setup.FrenchConcessionOpiumDens.GetFactionMaxRelation(factionBandeVerte).ToString() + "%\n";}
            // The point needs both the alliance with the Shanghai owner and the full 100 influence
            // in the French Concession opium dens.
            if (Shanghai.owner.CheckAlliance(factionBandeVerte) && SetUpAssociations.setup.FrenchConcessionOpiumDens.GetFactionMaxRelation(factionBandeVerte) >= 100) {VCpts = VCpts + 1;}

            //Condition 4.1 : allié du consulat général français

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCShanghaiUprisingFrenchConsulate", true) + "</u>\n";

            // The score is added inside the met branch, so the text and the points cannot
            // disagree.
            if (SetUpAssociations.setup.ConsulatGeneralDeFrance.GetFactionMaxRelation(factionBandeVerte) >= 100) {VCText = VCText + VCMet + I18n.DisplayText("VCShanghaiUprisingFrenchConsulateInfluence", true) + SetUpAssociations.setup.ConsulatGeneralDeFrance.GetFactionMaxRelation(factionBandeVerte).ToString() + "%\n"; VCpts = VCpts + 2;}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCShanghaiUprisingFrenchConsulateInfluence", true) + SetUpAssociations.setup.ConsulatGeneralDeFrance.GetFactionMaxRelation(factionBandeVerte).ToString() + "%\n";}

            //Condition 4.2 : allié de la CCSDLT

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCShanghaiUprisingClimbingtheDragonGate", true) + "</u>\n";
            // Full 100 influence over the chamber of commerce is worth 3 points, the largest
            // single Green Gang condition.
            if (SetUpAssociations.setup.ShanghaiChamberOfCommerce.GetFactionMaxRelation(factionBandeVerte) >= 100) {VCText = VCText + VCMet + I18n.DisplayText("VCShanghaiUprisingClimbingtheDragonGateInfluence", true) + SetUpAssociations.setup.ShanghaiChamberOfCommerce.GetFactionMaxRelation(factionBandeVerte).ToString() + "%\n"; VCpts = VCpts + 3;}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCShanghaiUprisingClimbingtheDragonGateInfluence", true) + SetUpAssociations.setup.ShanghaiChamberOfCommerce.GetFactionMaxRelation(factionBandeVerte).ToString() + "%\n";}

            //Activation de l'interface

            VP = VCpts;

            // VP is set to the Green Gang total, which may be below zero and then ranks as total
            // defeat.
            VCText = VCText + "\n" + VCMet + VictoryType();

            // The panel text is returned after VP and ContinueBtn have been updated.
            return VCText;

        }
    }

    //VC Hegemonie du seigneur de guerre à Shanghai

    //Conditions de Victoire de l'hégémonie du seigneur de guerre à Shanghai
    public string ShanghaiUprising_Warlord()
    {
        {
            // Scoring: 2 points each for relations of 75 or more with Japan and the UK, 3 points
            // each for the LiBaozhang and BiShusheng checks, 0 to 3 points for few Communist men,
            // and minus 6 if the Communists own Shanghai.
            string VCText = ""; //display
            int VCpts = 0; //PV
            VCText = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

            //Condition 1 : Relations avec le Japon au-dessus de 75%

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingGoodRelationShipJapan", true) + "</u>\n";

            // FactionSunChuanfang.relationsFaction is indexed by faction, and the same entry is
            // read again for display.
            if (FactionSunChuanfang.relationsFaction[factionJapan] >=75) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationShipJapanConditions", true) + " " + FactionSunChuanfang.relationsFaction[factionJapan].ToString() + "%\n"; VCpts = VCpts + 2;}

            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationShipJapanConditions", true) + " " + FactionSunChuanfang.relationsFaction[factionJapan].ToString() + "%\n";}

            //Condition 1.1 : Relations avec la UK au-dessus de 75%

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingGoodRelationShipUK", true) + "</u>\n";

            // The UK relation is scored the same way as Japan's, 2 points at 75 or more.
            if (FactionSunChuanfang.relationsFaction[factionUK] >=75) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationShipUKConditions", true) + " " + FactionSunChuanfang.relationsFaction[factionUK].ToString() + "%\n"; VCpts = VCpts + 2;}

            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationShipUKConditions", true) + " " + FactionSunChuanfang.relationsFaction[factionUK].ToString() + "%\n";}


            //Condition 2 : Relations avec des seigneurs de la guerre : Libaozhang ou Bi Shusheng

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianLi", true) + "</u>\n";
            // This counts how many of the two LiBaozhang sub-conditions hold. Either one is enough
            // for the 3 points.
            int scorerelw = 0;

            // This reads LiBaozhang's relation toward NiuYongjian through relationsPJ, indexed by
            // character.
            if (SetUpAssociations.setup.LiBaozhang.relationsPJ[SetUpAssociations.setup.NiuYongjian] >=75) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianLiConditions", true) + " " + SetUpAssociations.setup.LiBaozhang.relationsPJ[SetUpAssociations.setup.NiuYongjian].ToString() + "%\n"; scorerelw++;}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianLiConditions", true) + " " + SetUpAssociations.setup.LiBaozhang.relationsPJ[SetUpAssociations.setup.NiuYongjian].ToString() + "%\n";}

            // The money test uses LiBaozhang.Argent with a threshold of 300. It is shown with a
            // dollar prefix.
            if (SetUpAssociations.setup.LiBaozhang.Argent >=300) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianLiConditions2", true) + " $" + SetUpAssociations.setup.LiBaozhang.Argent.ToString() + "\n"; scorerelw++;}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianLiConditions2", true) + " $" + SetUpAssociations.setup.LiBaozhang.Argent.ToString() + "\n";}

            // One or two met sub-conditions both give 3 points, so meeting both earns nothing
            // extra.
            if (scorerelw >=1) {VCpts = VCpts + 3;}

            // The same either-or scheme follows for BiShusheng, with its own counter.
            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianBi", true) + "</u>\n";
            // This counter is separate from the LiBaozhang one, so the two groups of 3 points are
            // awarded independently.
            int scorercw = 0;

            // This reads BiShusheng's relation toward NiuYongjian, at the same threshold of 75.
            if (SetUpAssociations.setup.BiShusheng.relationsPJ[SetUpAssociations.setup.NiuYongjian] >=75) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianBiConditions", true) + " " + SetUpAssociations.setup.BiShusheng.relationsPJ[SetUpAssociations.setup.NiuYongjian].ToString() + "%\n"; scorercw++;}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianBiConditions", true) + " " + SetUpAssociations.setup.BiShusheng.relationsPJ[SetUpAssociations.setup.NiuYongjian].ToString() + "%\n";}

            // The money threshold of 300 matches the LiBaozhang check.
            if (SetUpAssociations.setup.BiShusheng.Argent >=300) {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianBiConditions2", true) + " $" + SetUpAssociations.setup.BiShusheng.Argent.ToString() + "\n"; scorercw++;}
            else {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGoodRelationsNiuYiongjianBiConditions2", true) + " $" + SetUpAssociations.setup.BiShusheng.Argent.ToString() + "\n";}

            // Up to 6 points in total can come from the two warlord groups.
            if (scorercw >=1) {VCpts = VCpts + 3;}

            //Condition 3 : effectifs PCC >= 2000

            int NbreMen = 0;

            // The same eligible Communist unit filter as in ShanghaiUprising_Communists.
            foreach (UniteCombattante PotentialArmy in ListManager.manager.GetListArmees())
            {
                // Only manpower in Shanghai province with a Controller and not a Mob unit is
                // counted.
                if (PotentialArmy.province == Shanghai && PotentialArmy.faction == Communists && PotentialArmy.manpower >0 && PotentialArmy.Controller !=null && PotentialArmy.Mob == false)
                {NbreMen = NbreMen + PotentialArmy.manpower;}
            }

            // Fewer Communist men score higher here, the reverse of the Communist scenario.
            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingLowPickets", true) + "</u>\n";
            // Bands: 2000 or more gives 0, 1001–1999 gives 1, 501–1000 gives 2, and 500 or fewer
            // gives 3. Example: 1200 men gives 1 point; exactly 1000 gives 2. The last test is
            // always true when reached.
            if (NbreMen >= 2000 ) {VCText = VCText + VCnotMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditions", true) + " " + NbreMen.ToString() + "\n";}
            else if (NbreMen > 1000) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditions", true) + " " + NbreMen.ToString() + "\n"; VCpts++;}

            else if (NbreMen > 500) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditionsB", true) + " " + NbreMen.ToString() + "\n"; VCpts = VCpts + 2;}

            else if (NbreMen <= 500) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditionsC", true) + " " + NbreMen.ToString() + "\n"; VCpts = VCpts + 3;}

            //Condition 4 : Shanghai pas contrôlée par le PCC

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingCommunistTakeOver", true) + "</u>\n";

            // Communist ownership of Shanghai costs 6 points and is the only deduction in this
            // scenario.
            if (Shanghai.owner == Communists) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingCommunistTakeOverCityLost", true) + "\n"; VCpts = VCpts - 6;}

            //Activation de l'interface

            VP = VCpts;

            // The warlord total becomes VP before ranking.
            VCText = VCText + "\n" + VCMet + VictoryType();

            // The panel text is returned to the caller.
            return VCText;
        }
    }

    //VC Victoire du GMD à Shanghai
    public string ShanghaiUprising_GMD()
    {
        {
            // Scoring: 3 points for chamber of commerce control, 3 for a weakened provisional
            // government, 0 to 3 for few Communist men, 1 point per 2000 GMD militia or picket
            // men, and minus 6 if the Communists own Shanghai.
            string VCText = ""; //display
            int VCpts = 0; //PV
            VCText = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

            //Condition 1 : Contrôle des principales institutions

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCShanghaiUprisingCHamberCommerceGMD", true) + "</u>\n";

            // Vic1 counts the two chamber of commerce sub-conditions, and both are required.
            int Vic1 = 0;

            // The same influence label as the Green Gang scenario is reused here, but with the GMD
            // relation.
            if (SetUpAssociations.setup.ShanghaiChamberOfCommerce.GetFactionMaxRelation(GMD) >=100)
            {VCText = VCText + VCMet + I18n.DisplayText("VCShanghaiUprisingClimbingtheDragonGateInfluence", true) + SetUpAssociations.setup.ShanghaiChamberOfCommerce.GetFactionMaxRelation(GMD).ToString() + "%\n"; Vic1++;}

            else
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCShanghaiUprisingClimbingtheDragonGateInfluence", true) + SetUpAssociations.setup.ShanghaiChamberOfCommerce.GetFactionMaxRelation(GMD).ToString() + "%\n";}

            // The second half is met only when YuQiaqing passes TestSiJob for
            // "HeadShanghaiChamberOfCommerce".
            if (SetUpAssociations.setup.YuQiaqing.TestSiJob("HeadShanghaiChamberOfCommerce") == true)
            {VCText = VCText + VCMet + I18n.DisplayText("VCShanghaiUprisingCHamberCommerceGMDYU", true) + "\n"; Vic1++;}
            else
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCShanghaiUprisingCHamberCommerceGMDYU", true) + "\n";}

            // A threshold of 2 makes this an AND: the full 100 GMD influence alone scores nothing.
            if (Vic1 >=2) {VCpts = VCpts + 3;}


            //Condition 2 : Municipalité Provisoire

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingProvGovGMD", true) + "</u>\n";

            // Vic2 counts the two provisional-government sub-conditions, but unlike Vic1 one is
            // enough.
            int Vic2 = 0;

            // The GMD wants the government weak, so vitality 5 or above is not met and below 5 is
            // met. The met branch adds no VCMet prefix.
            if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite >= 5)
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGovVitaliteGMD", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite.ToString() + "% \n";}
            else
            {VCText = VCText + I18n.DisplayText("VCshanghaiUprisingGovVitaliteGMD", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite.ToString() + "%\n"; Vic2++;}

            // A Communist relation under 20 with the government counts as met.
            if (SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists) >= 20)
            {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingGovRelationGMD", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists).ToString() + "%\n\n";}
            else
            {VCText = VCText + VCMet + I18n.DisplayText("VCshanghaiUprisingGovRelationGMD", true) + " " + SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.GetFactionMaxRelation(Communists).ToString() + "%\n\n"; Vic2++;}

            // One or both met gives 3 points. Example: vitality 10 with Communist relation 15
            // still scores 3.
            if (Vic2 >= 1) {VCpts = VCpts + 3;}

            //Condition 3 : effectifs PCC <2000 et effectifs du GMD et de ses milices>1000

            int NbreMenPCC = 0;

            // This pass uses the Communist unit filter also found in the Communist and warlord
            // scenarios.
            foreach (UniteCombattante PotentialArmy in ListManager.manager.GetListArmees())
            {
                // Units must be in Shanghai, Communist, with positive manpower, a Controller and
                // not Mob.
                if (PotentialArmy.province == Shanghai && PotentialArmy.faction == Communists && PotentialArmy.manpower >0 && PotentialArmy.Controller !=null && PotentialArmy.Mob == false)
                {NbreMenPCC = NbreMenPCC + PotentialArmy.manpower;}
            }

            // The same low-picket bands as the warlord scenario apply to NbreMenPCC.
            VCText = VCText + VCMet + "<u>" + I18n.DisplayText("VCshanghaiUprisingLowPickets", true) + "</u>\n";
            // Scores 0, 1, 2 or 3 points as the Communist head count falls below 2000, 1000 and
            // 500 or fewer.
            if (NbreMenPCC >= 2000 ) {VCText = VCText + VCnotMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditions", true) + " " + NbreMenPCC.ToString() + "\n";}
            else if (NbreMenPCC > 1000) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditions", true) + " " + NbreMenPCC.ToString() + "\n"; VCpts++;}

            else if (NbreMenPCC > 500) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditionsB", true) + " " + NbreMenPCC.ToString() + "\n"; VCpts = VCpts + 2;}

            else if (NbreMenPCC <= 500) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingLowPicketsConditionsC", true) + " " + NbreMenPCC.ToString() + "\n"; VCpts = VCpts + 3;}

            //Conditions 4 : effectifs du GMD > 1000

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprising1000menGMD", true) + "</u>\n";

            // Only GMD units flagged Milice or Picket count, on top of the same location,
            // manpower, Controller and Mob filter.
            int NbreMenGMD = 0;

            // This is a second full scan of the army list, separate from the Communist pass above.
            foreach (UniteCombattante PotentialArmy in ListManager.manager.GetListArmees())
            {
                if (PotentialArmy.province == Shanghai && PotentialArmy.faction == GMD && PotentialArmy.manpower >0 && PotentialArmy.Controller !=null && PotentialArmy.Mob == false)
                {
                    // A unit flagged both Milice and Picket is still added once.
                    if (PotentialArmy.Milice == true || PotentialArmy.Picket == true) {NbreMenGMD = NbreMenGMD + PotentialArmy.manpower;}
                }
            }

            // One point per full 2000 men, since 0.0005 is 1/2000. Example: 4500 men gives 2.25,
            // floored to 2 points; 1999 gives 0.
            int NbreEtoilesGMD = (int)Mathf.Floor(NbreMenGMD * 0.0005f);

            // Zero points marks the line not met. Otherwise the points are shown in brackets, as
            // in the Communist scenario.
            if (NbreEtoilesGMD <=0) {VCText = VCText + VCnotMet + I18n.DisplayText("VCshanghaiUprisingNumberofMen", true) + NbreMenGMD.ToString() + "\n\n";}
            else {VCText = VCText + I18n.DisplayText("VCshanghaiUprisingNumberofMen", true) + NbreMenGMD.ToString() + "  (" + NbreEtoilesGMD.ToString() + I18n.DisplayText("VCpts", true) + ")\n\n";}
            // These points have no upper bound and grow with GMD militia size.
            VCpts = VCpts + NbreEtoilesGMD;


            //Condition 5 : Shanghai pas contrôlée par le PCC

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCshanghaiUprisingCommunistTakeOver", true) + "</u>\n";

            // The same 6-point penalty as the warlord scenario applies when the Communists own
            // Shanghai.
            if (Shanghai.owner == Communists) {VCText = VCText + VCMet + "\n" + I18n.DisplayText("VCshanghaiUprisingCommunistTakeOverCityLost", true) + "\n"; VCpts = VCpts - 6;}

            //Activation de l'interface

            VP = VCpts;

            // The GMD total is ranked by VictoryType.
            VCText = VCText + "\n" + VCMet + VictoryType();

            // The panel text is returned after VP has been set.
            return VCText;
        }
    }

    // Guangxi

    //Conditions de Victoire de la conquête du Guangxi en 1924
    public string FightForGuangxi()
    {
        {
            // Scoring: 1 point per Guangxi district owned by the player's faction, plus 3 if all
            // 12 are held before turn 700.
            string VCText = ""; //display
            int VCpts = 0; //PV
            VCText = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

            //Condition 1 : 12 districts du Guangxi

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts", true) + "</u>\n";

            // Ownership is compared with GameSetUp.setup.PJ.faction, so the count follows
            // whichever faction the player controls.
            int NbreDistrictsClique = 0;
            // This walks every district in Guangxi.ListeDistricts once.
            foreach (ProvinceSpots SpecificDistrict in Guangxi.ListeDistricts)
            {
                if (SpecificDistrict.owner == GameSetUp.setup.PJ.faction) {NbreDistrictsClique++;}
            }

            // The count is always shown with the met prefix, even at zero.
            VCText = VCText + VCMet + NbreDistrictsClique.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone", true) + "\n";
            // Example: 11 districts gives 11 points, which ranks as a minor victory.
            VCpts = VCpts + NbreDistrictsClique;

            //Condition 2 : Victoire avant septembre

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiWinBeforeSeptember", true) + "</u>\n";

            // The 3 bonus points need exactly 12 districts and Turn under 700. Example: 12
            // districts at turn 650 gives 15 points, a major victory; 12 districts at turn 700
            // gives 12 points.
            if (NbreDistrictsClique == 12 && GameSetUp.setup.Turn < 700) {VCText = VCText + VCMet + NbreDistrictsClique.ToString() + I18n.DisplayText("VCfightGuangxiWinBeforeSeptemberdone", true) + "\n"; VCpts = VCpts + 3;}

            //Activation de l'interface

            VP = VCpts;

            // VP holds the district count plus any bonus before ranking.
            VCText = VCText + "\n" + VCMet + VictoryType();

            // The panel text is returned to the caller.
            return VCText;

        }
    }

    //Conditions de Victoire de la conquête du Guangxi pour un joueur joue dans le nouveau clique du Guangxi en 1925
    public string YunnanGuangxiWarForGuangxi()
    {
        {
            // Scoring: 1 point per Guangxi district owned by the player's faction, plus 3 if the
            // NewGuangxiClique income for the Guangxi province reaches 1000.
            string VCText = ""; //display
            int VCpts = 0; //PV

            //Revenus du nouveau clique de Guangxi

            int IncomeGuangxiNewClique = SetUpAssociations.setup.NewGuangxiClique.CountFactionIncomeForProvince(SetUpAssociations.setup.Guangxi);

            // The income is computed before the text is started and is used only in the second
            // condition.
            VCText = "<b>" + I18n.DisplayText("VC", true) + "</b>\n\n";

            //Condition 1 : 12 districts du Guangxi

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCfightGuangxiNbreDistricts", true) + "</u>\n";

            // Districts are matched to the player's faction, not to NewGuangxiClique directly.
            int NbreDistrictsClique = 0;
            // The district list comes from this manager's Guangxi field, while the income above
            // uses SetUpAssociations.setup.Guangxi.
            foreach (ProvinceSpots SpecificDistrict in Guangxi.ListeDistricts)
            {
                // Each district owned by the player's faction adds 1 to the count.
                if (SpecificDistrict.owner == GameSetUp.setup.PJ.faction) {NbreDistrictsClique++;}
            }

            // The count line always carries the met prefix.
            VCText = VCText + VCMet + NbreDistrictsClique.ToString() + I18n.DisplayText("VCfightGuangxiNbreDistrictsdone", true) + "\n";
            // Example: 8 districts with income 1200 gives 8 + 3 = 11 points.
            VCpts = VCpts + NbreDistrictsClique;


            //Condition 2 : Montant des revenus

            VCText = VCText + VCMet + "\n<u>" + I18n.DisplayText("VCRevenusGuangxi", true) + "</u>\n";
            // Income below 1000 is not met and scores 0. Exactly 1000 or more adds 3 points.
            if (IncomeGuangxiNewClique < 1000) {VCText = VCText + VCnotMet + I18n.DisplayText("VCRevenusGuangxiB", true) + " " + IncomeGuangxiNewClique.ToString() + "\n";}
            else {VCText = VCText + VCMet + I18n.DisplayText("VCRevenusGuangxiB", true) + " " + IncomeGuangxiNewClique.ToString() + "\n"; VCpts = VCpts + 3;}

            //Activation de l'interface

            VP = VCpts;

            // VP is set to this total and ranked by VictoryType.
            VCText = VCText + "\n" + VCMet + VictoryType();

            // The panel text is returned to the caller.
            return VCText;
        }
    }
}
