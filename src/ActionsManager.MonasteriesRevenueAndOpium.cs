/*
 * Carries out the personal mission actions a character (pj) can take in a district or toward
 * another character. Each action first deducts its costs, so they are paid even when a roll later
 * fails. It then works out a score from the character's traits and the district's state and
 * applies the effects: class relations, tradition, monks, tax collector, progress counters or a
 * new unit. When dialogue is true, it fills the shared dialogue panel (background, choice buttons
 * A/B/C, localized text) and then rebuilds the district panel's action list for that category.
 * Sponsor and EntrustTeam target another character instead of a district and, when Photon is
 * connected, broadcast the changed values to every client by RPC.
 */
using Photon.Pun;
using UnityEngine;
using TMPro;
using Photon.Realtime;
using ExitGames.Client.Photon;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    #region Actions Personnelles pour les Missions

    // Actions Globales
    public string GolokPlotRebellion(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        // Title is never filled in by any action here, so every method returns an empty string.
        string title = "";

        // Les cout en Energie, Influence
        pj.Energie -= 3;
        pj.Influence -= 5;

        // Verification eventuelle si exposÃ©
        TestIfActicistCaught(pj, district);


        // Base score 10, plus 10 for a charismatic character and 10 in AmnyeMachen, so a
        // charismatic character there scores 30.
        int Score = 10;
        if (pj.charismatique) { Score += 10; }

        if (district == SetUpAssociations.setup.AmnyeMachen) {Score += 10;}

        // The penalty skips FactionGolog rather than pj.faction. A character of another faction
        // therefore loses 5 here and then gains Score below, a net +5 with the base score of 10.
        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (faction != SetUpAssociations.setup.FactionGolog)
            {
                district.ChangeRelationWithAllClasses(faction, -5);
            }
        }

        district.ChangeRelationWithAllClasses(pj.faction, Score);
        // Raises checkRevolte on the district; MonasteryDonation clears the same flag and a
        // successful DirectTaxeControl raises it again.
        district.checkRevolte = true;
        district.RefreshMapDisplay();

        // Only choice B is shown, acting as a single close button, and the score is appended after
        // a space.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Gologs;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GolokPlotRebellionDone") + " " + Score.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GolokPlotRebellionBtn");
        }

        // The panel is rebuilt after the dialogue is set, here with the masses action list.
        if (dialogue) { districtpanel.instantiateActionsMasses(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Costs 3 energy and 5 influence, gives pj's faction a small relation gain with all classes,
    /// makes every other in-game faction lose 3, and raises district tradition by one.
    /// </summary>
    public string PromoteIkhwan(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence
        pj.Energie -= 3;
        pj.Influence -= 5;

        // Verification eventuelle si exposÃ©
        if (district.owner != null && district.owner != null && district.owner != pj.faction)
        {
            // The exposure test runs only when the district has an owner that is not pj's faction;
            // unowned districts and pj's own districts skip it.
            TestIfActicistCaught(pj, district);
        }

        // Base 2, and each trait or an ethnic match adds up to 5 more, so the score ranges from 2
        // to 7.
        int Score = 2;
        if (pj.charismatique) { Score += 2; }
        if (pj.empathique) { Score += 1; }
        if (pj.sociable) { Score += 1; }
        if (pj.ethnie == district.ethnie) { Score += 1; }

        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (faction != pj.faction)
            {
                district.ChangeRelationWithAllClasses(faction, -3);
            }
        }

        // Tradition rises by one per call and is capped at 100; CallTheMonksToArms gives a bonus
        // only at exactly 100.
        district.tradition++;
        if (district.tradition > 100) { district.tradition = 100; }

        district.ChangeRelationWithAllClasses(pj.faction, Score);
        district.RefreshMapDisplay();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Kashgar;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteIkhwanDone") + " " + Score.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromoteIkhwanBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsSociety(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Costs 2 energy and 10 influence, rolls against a score built from gentry relations, monks
    /// and traits, and on success spawns a fighting monks unit owned by pj.
    /// </summary>
    public string CallTheMonksToArms(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence
        pj.Energie -= 2;
        pj.Influence -= 10;

        // Calcul score de success

        int Score = district.GentryRelationsFactions[pj.faction] + district.TibetanMonks;

        // Score starts from the gentry's relation with pj's faction plus the district's
        // TibetanMonks. Example: relation 40 + monks 10 + charismatic 20 + diplomat 25 = 95.
        if (pj.charismatique) { Score += 20; }
        if (pj.empathique) { Score += 10; }
        if (pj.sociable) { Score += 10; }
        if (pj.diplomat) { Score += 25; }
        if (pj.colerique) { Score -= 10; }
        if (pj.officer) { Score -= 20; }
        // The tradition bonus applies only when tradition sits at exactly 100.
        if (district.tradition == 100) { Score += 15; }
        // Each army slot already holding a FightingMonks unit takes 75 off, so raising a second or
        // third unit in the same district is much harder.
        if (district.Armee1Token.unit != null && district.Armee1Token.unit.nomUsage == "FightingMonks") { Score -= 75; }
        if (district.Armee2Token.unit != null && district.Armee2Token.unit.nomUsage == "FightingMonks") { Score -= 75; }

        // Random.Range(0, 150) on ints yields 0 to 149 and success needs result <= Score. The
        // chance is (Score+1)/150, so a score of 95 succeeds 96 times in 150, a negative score
        // never succeeds and 149 or more always does.
        int result = Random.Range(0, 150);
        bool success = false;

        if (result <= Score)
        {
            //success
            success = true;

            // Crée l'unité des Moines de combat
            UniteCombattante newunit = SpawnUnitsManager.manager.SpawnMonks(district);
            // The spawned unit is handed to pj and its faction and marked non-rebel before its
            // strength and appearance are recalculated, so those recalculations see the final
            // owner.
            newunit.Controller = pj;
            newunit.faction = pj.faction;
            newunit.Rebels = false;
            newunit.UpdateUniteStrenght();
            newunit.SetApparence();
            district.RefreshMapDisplay();

            // Success costs 15 gentry relation and 3 monks and failure costs 20 gentry relation.
            // All are floored at 0.
            district.GentryRelationsFactions[pj.faction] -= 15;
            if (district.GentryRelationsFactions[pj.faction] < 0) { district.GentryRelationsFactions[pj.faction] = 0; }
            district.TibetanMonks -= 3;
            if (district.TibetanMonks < 0) { district.TibetanMonks = 0; }
        }
        else
        {
            // Echec
            district.GentryRelationsFactions[pj.faction] -= 20;
            if (district.GentryRelationsFactions[pj.faction] < 0) { district.GentryRelationsFactions[pj.faction] = 0; }
        }

        // The outcome sentence is appended directly to the base text with no separator.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Tibet;

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CallTheMonksToArmsDone");
            if (success) { DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CallTheMonksToArmsDoneSuccess"); }
            else { DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CallTheMonksToArmsDoneFailure"); }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CallTheMonksToArmsBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsDefence(false); districtpanel.SetUp(district); }
        return title;
    }

    /// <summary>
    /// Needs no roll. It spends 1 energy and 25 money and gains 5 influence. Gentry relation rises
    /// 5 (capped at 100) and TibetanMonks rises 1 (capped at 50).
    /// </summary>
    public string MonasteryDonation(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie et Argent
        pj.Energie -= 1;
        pj.Argent -= 25;
        pj.Influence += 5;
        district.GentryRelationsFactions[pj.faction] += 5;
        district.TibetanMonks += 1;
        if (district.TibetanMonks > 50) { district.TibetanMonks = 50; }
        if (district.GentryRelationsFactions[pj.faction] > 100) { district.GentryRelationsFactions[pj.faction] = 100; }
        // Clears the revolt flag that GolokPlotRebellion and a successful DirectTaxeControl set.
        district.checkRevolte = false;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Tibet;

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MonasteryDonationDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MonasteryDonationBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsEconomy(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Adds a trait-based score to the district's revenue office progress counter and records pj as
    /// its promoter. The counter accumulates across calls.
    /// </summary>
    public string RevenueInvestigationOffice(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence & Partisans
        pj.Energie -= 4;
        pj.Partisans -= 5;
        pj.Influence -= 10;

        // Calcul du score

        int Score = 10;
        // Base 10, plus up to 30 from traits, so each call adds 10 to 40 points, shown to the
        // player as a percentage.
        if (pj.statesman) { Score += 10; }
        if (pj.endurant) { Score += 10; }
        if (pj.pragmatique) { Score += 5; }
        if (pj.fourbe) { Score += 5; }

        district.progression_RevenueInvestigationOffice += Score;
        // Every call overwrites the promoter, so the latest caller is recorded even if earlier
        // callers contributed more progress.
        district.promoteur_RevenueInvestigationOffice = pj;

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Tibet;
            // Hides the interlocutor portrait and clears the fade text, since no other character
            // takes part in this scene.
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false); DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RevenueInvestigationOfficeDone") + " " + Score.ToString() + "%";
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RevenueInvestigationOfficeBtn");
        }

        // Rafraichir UI
        if (dialogue) { districtpanel.instantiateActionsEconomy(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Pays 3 energy and 5 influence and makes no district change of its own. With dialogue on, it
    /// only opens a scene with all three choices A, B and C visible, each with its own tooltip key.
    /// </summary>
    public string ArbitrateMonasteryConflicts(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence
        pj.Energie -= 3;
        pj.Influence -= 5;

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Tibet;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false); DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(true);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(true);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ArbitrateMonasteryConflictsDone");
            DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("ArbitrateMonasteryConflictsBtnA");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ArbitrateMonasteryConflictsBtnB");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("ArbitrateMonasteryConflictsBtnC");
            DialoguesManager.manager.SetInfobulleA("ArbitrateMonasteryConflictsBtnAInfobulle");
            DialoguesManager.manager.SetInfobulleB("ArbitrateMonasteryConflictsBtnBInfobulle");
            DialoguesManager.manager.SetInfobulleC("ArbitrateMonasteryConflictsBtnCInfobulle");
        }

        // Rafraichir UI
        if (dialogue) { districtpanel.instantiateActionsSociety(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Costs 2 energy, 10 influence and 10 partisans and rolls to replace the district's tax
    /// collector with pj. The current collector loses loyalty on either outcome.
    /// </summary>
    public string DirectTaxeControl(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence & Partisans
        pj.Energie -= 2;
        pj.Influence -= 10;
        pj.Partisans -= 10;

        // Score is the success threshold and LoyaltyDeduction is how much the current collector's
        // loyalty drops on success. Collector traits lower the first and raise the second.
        int Score = 10;
        bool success = false;
        int LoyaltyDeduction = 10;
        string TaxeCollectorName = "";

        // Calcul des scores
        if (district.TaxeCollector != null) { TaxeCollectorName = I18n.DisplayText(district.TaxeCollector.nom); }
        else { TaxeCollectorName = I18n.DisplayText("localoverlord"); }

        // Example: an ambitious collector from the same province in a district with revenues 200
        // gives Score 10-3-2-5 = 0 and deduction 10+5+10+15 = 40. With no collector, Score becomes
        // 60, which beats any roll.
        if (district.TaxeCollector != null)
        {
            if (district.TaxeCollector.ambitious) { Score -= 3; LoyaltyDeduction += 5; }
            if (district.TaxeCollector.opportunistic) { Score -= 1; LoyaltyDeduction += 5; }
            if (district.TaxeCollector.bandit) { Score -= 2; LoyaltyDeduction += 5; }
            if (district.TaxeCollector.warlord) { Score -= 2; LoyaltyDeduction += 5; }
            if (district.TaxeCollector.gamgman) { Score -= 2; }
            if (district.TaxeCollector.province == district.province) { Score -= 2; LoyaltyDeduction += 10; }
            // The revenue tiers are exclusive, so only the highest matching bracket applies; 300
            // or less but above 150 gives -5 and +15.
            if (district.TotalRevenues > 300) { Score -= 8; LoyaltyDeduction += 25; }
            else if (district.TotalRevenues > 150) { Score -= 5; LoyaltyDeduction += 15; }
            else if (district.TotalRevenues > 100) { Score -= 3; LoyaltyDeduction += 10; }
            else if (district.TotalRevenues > 50) { Score -= 2; LoyaltyDeduction += 5; }
        }
        else { Score += 50; }

        // Units controlled by the collector subtract 8 each and units controlled by pj add 10
        // each. When there is no collector, these first two checks compare against null, so units
        // with no controller also subtract 8.
        if (district.Armee1Token.unit != null && district.Armee1Token.unit.Controller == district.TaxeCollector) { Score -= 8; }
        if (district.Armee2Token.unit != null && district.Armee2Token.unit.Controller == district.TaxeCollector) { Score -= 8; }
        if (district.Armee1Token.unit != null && district.Armee1Token.unit.Controller == pj) { Score += 10; }
        if (district.Armee2Token.unit != null && district.Armee2Token.unit.Controller == pj) { Score += 10; }

        //Resultat
        int result = Random.Range(0, 21);
        // The roll is 0 to 20 and success needs result < Score, so the chance is Score/21. A score
        // of 10 wins 10 times in 21, and a score of 0 or less never wins.
        if (result < Score)
        {
            success = true;

            // The deduction is capped at 50 before it is applied, and loyalty is floored at 0.
            if (LoyaltyDeduction > 50) { LoyaltyDeduction = 50; }
            if (district.TaxeCollector != null)
            {
                district.TaxeCollector.Loyaute -= LoyaltyDeduction;
                if (district.TaxeCollector.Loyaute < 0) { district.TaxeCollector.Loyaute = 0; }
                // The relation penalty applies only when pj already holds an entry for the
                // collector. It then takes 10 from both directions, each floored at 0.
                if (pj.relationsPJ.ContainsKey(district.TaxeCollector))
                {
                    pj.relationsPJ[district.TaxeCollector] -= 10;
                    district.TaxeCollector.relationsPJ[pj] -= 10;
                    if (pj.relationsPJ[district.TaxeCollector] < 0) { pj.relationsPJ[district.TaxeCollector] = 0; }
                    if (district.TaxeCollector.relationsPJ[pj] < 0) { district.TaxeCollector.relationsPJ[pj] = 0; }
                }
            }

            // pj becomes the collector only after the old collector has been penalised, so the
            // penalties above hit the displaced character.
            district.checkRevolte = true;
            district.TaxeCollector = pj;
        }
        else
        {
            // On failure the collector keeps the post but loses 5 loyalty and the same relation
            // penalty; checkRevolte is left as it was.
            if(district.TaxeCollector != null)
            {
                // Echec, charge la deloyaute, mais pas la revolte
                district.TaxeCollector.Loyaute -= 5;
                if (district.TaxeCollector.Loyaute < 0) { district.TaxeCollector.Loyaute = 0; }
                if (pj.relationsPJ.ContainsKey(district.TaxeCollector))
                {
                    pj.relationsPJ[district.TaxeCollector] -= 10;
                    district.TaxeCollector.relationsPJ[pj] -= 10;
                    if (pj.relationsPJ[district.TaxeCollector] < 0) { pj.relationsPJ[district.TaxeCollector] = 0; }
                    if (district.TaxeCollector.relationsPJ[pj] < 0) { district.TaxeCollector.relationsPJ[pj] = 0; }
                }
            }
        }

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The [joueur] placeholder gets the name captured before the handover, so the text
            // names the previous collector or the local overlord.
            if(success) { DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DirectTaxeControlDone").Replace("[joueur]", TaxeCollectorName); }
            else { DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DirectTaxeControlDoneEchec").Replace("[joueur]", TaxeCollectorName); }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DirectTaxeControlBtn");
        }

        // Rafraichir UI
        district.RefreshMapDisplay();
        // The map refresh above runs even without dialogue, because the tax collector may have
        // changed.
        if (dialogue) { districtpanel.instantiateActionsEconomy(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Spends 2 energy and 20 money to add 5 progress to the district's Manchuria settlement
    /// counter, or 20 for a peasant leader, and records pj as promoter.
    /// </summary>
    public string SettlingManchuria(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie & Argent
        pj.Energie -= 2;
        pj.Argent -= 20;

        // Calcul du score

        int Score = 5;
        if (pj.peasantleader) { Score += 15; }

        district.progression_SettlingManchuria += Score;
        district.promoteur_SettlingManchuria = pj;

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The score is appended with no space before it and shown as a percentage.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SettlingManchuriaDone") + Score.ToString() + "%";
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SettlingManchuriaBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsEconomy(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Spends 2 energy, 10 partisans and 10 influence to add progress to the district's opium
    /// suppression counter and records pj as promoter.
    /// </summary>
    public string OpiumSuppressionOffice(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence & Partisans
        pj.Energie -= 2;
        pj.Partisans -= 10;
        pj.Influence -= 10;

        // Calcul du score

        int Score = 5;
        // Base 5, and police and gamgman add 25 each, so one call adds 5, 30 or 55 points.
        if (pj.police) { Score += 25; }
        if (pj.gamgman) { Score += 25; }

        district.progression_OpiumSuppressionOffice += Score;
        district.promoteur_OpiumSuppressionOffice = pj;

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.OpiumDen;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OpiumSuppressionOfficeDone") + Score.ToString() + "%";
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("OpiumSuppressionOfficeBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsDefence(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Needs no roll. It pays pj three times the district's trade tax revenue, so revenue 40 yields
    /// 120 money, and sets OpiumPlague.
    /// </summary>
    public string SellingOpiumLicenses(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie
        pj.Energie -= 1;

        // Calcul du score
        int Score = district.revenusTaxesCommerce * 3;
        // Vitality drops 5 (floored at 0) and pj's faction loses 5 relation with all classes,
        // applied on every call.
        district.vitalite -= 5;
        if (district.vitalite < 0) { district.vitalite = 0; }
        district.ChangeRelationWithAllClasses(pj.faction, -5);
        district.OpiumPlague = true;
        pj.Argent += Score;

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.OpiumDen;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SellingOpiumLicensesDone") + Score.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SellingOpiumLicensesBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsDefence(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Tries to make pj the district's tax collector through a randomised political score that must
    /// reach 225. On failure, only the costs are paid.
    /// </summary>
    public string LocalPoliticalTakeOver(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence
        pj.Energie -= 3;
        // The influence cost grows with trade tax revenue: revenue 30 costs 40 influence.
        pj.Influence -= 10 + district.revenusTaxesCommerce;

        // Calcul du score

        bool success = false;
        // The current collector is captured before anything changes so the displaced character can
        // be penalised after a success.
        PnjManager oldTaxeCollector = district.TaxeCollector;

        // Score starts as the sum of the gentry's and the merchants' relations with pj's faction,
        // each of which is capped at 100 elsewhere in this class.
        int Score = district.GentryRelationsFactions[pj.faction] + district.MerchantsRelationsFactions[pj.faction];
        if (pj.diplomat) { Score += 50; }
        if (pj.gamgman) { Score += 50; }
        if (pj.LegitimateOfficials) { Score += 50; }
        if (pj.empathique) { Score += 25; }
        if (pj.sociable) { Score += 25; }
        if(pj.charismatique) { Score += 25; }

        // An ethnic mismatch costs 50. A match earns 50 only outside "han" districts, so a han
        // character in a han district gets neither.
        if(pj.ethnie != district.ethnie) { Score -= 50; }
        if(district.ethnie != "han" && pj.ethnie == district.ethnie) { Score += 50; }

        // Each army slot with a unit controlled by someone else subtracts 100, and each one
        // controlled by pj adds 200. Units with no controller count for nothing.
        if(district.Armee1Token.unit != null && district.Armee1Token.unit.Controller != null && district.Armee1Token.unit.Controller != pj) { Score -= 100; }
        if (district.Armee2Token.unit != null && district.Armee2Token.unit.Controller != null && district.Armee2Token.unit.Controller != pj) { Score -= 100; }
        if (district.Armee1Token.unit != null && district.Armee1Token.unit.Controller != null && district.Armee1Token.unit.Controller == pj) { Score += 200; }
        if (district.Armee2Token.unit != null && district.Armee2Token.unit.Controller != null && district.Armee2Token.unit.Controller == pj) { Score += 200; }

        // Integer Random.Range excludes its upper bound, so the swing is -100 to +100 inclusive.
        Score += Random.Range(-100, 101);

        // Example: relations 60+40, diplomat 50 and one own army 200 make 350, which succeeds even
        // on a -100 roll. The same character without the army has 150 and needs a roll of at least
        // 75.
        if (Score >= 225)
        {
            success = true;

            // A displaced collector loses 30 relation both ways if pj already has an entry for
            // them, and 10 loyalty. All are floored at 0.
            if (oldTaxeCollector != null)
            {
                if (pj.relationsPJ.ContainsKey(oldTaxeCollector))
                {
                    pj.relationsPJ[oldTaxeCollector] -= 30;
                    oldTaxeCollector.relationsPJ[pj] -= 30;
                    if (pj.relationsPJ[oldTaxeCollector] < 0) { pj.relationsPJ[oldTaxeCollector] = 0; }
                    if (oldTaxeCollector.relationsPJ[pj] < 0) { oldTaxeCollector.relationsPJ[pj] = 0; }
                }
                oldTaxeCollector.Loyaute -= 10;
                if (oldTaxeCollector.Loyaute < 0) { oldTaxeCollector.Loyaute = 0; }
            }

            district.TaxeCollector = pj;
        }

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if(success)
            {
                // [Player] is replaced with pj's localized name in both the success and the
                // failure text.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LocalPoliticalTakeOverDone").Replace("[Player]", I18n.DisplayText(pj.nom)); }
            else { DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LocalPoliticalTakeOverDoneEchec").Replace("[Player]", I18n.DisplayText(pj.nom)); }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LocalPoliticalTakeOverBtn");
        }
        if (dialogue) { districtpanel.instantiateActionsSociety(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Needs no roll. It spends 2 energy and 10 influence and makes pj the collector outright, with
    /// no penalty to the previous collector.
    /// </summary>
    public string CentralGovernmentControl(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string title = "";

        // Les cout en Energie, Influence
        pj.Energie -= 2;
        pj.Influence -= 10;

        district.TaxeCollector = pj;
        // As the price of the takeover, gentry and merchant relations with pj's faction each drop
        // 10, floored at 0.
        district.GentryRelationsFactions[pj.faction] -= 10;
        district.MerchantsRelationsFactions[pj.faction] -= 10;
        if (district.GentryRelationsFactions[pj.faction] < 0) { district.GentryRelationsFactions[pj.faction] = 0; }
        if (district.MerchantsRelationsFactions[pj.faction] < 0) { district.MerchantsRelationsFactions[pj.faction] = 0; }

        // Dialogue si joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CentralGovernmentControlDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CentralGovernmentControlBtn");
        }

        if (dialogue) { districtpanel.instantiateActionsEconomy(false); districtpanel.SetUp(district); }

        return title;
    }

    /// <summary>
    /// Moves 10 influence from pj to the other character and improves their mutual relations.
    /// </summary>
    public string Sponsor(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string title = "";

        // Les cout en énergie and Influence
        pj.Energie -= 1;
        // pj's loss and pnj's gain are equal, so the total influence between the two is unchanged.
        pj.Influence -= 10;
        pnj.Influence += 10;

        // Score
        pj.relationsPJ[pnj] = Mathf.Clamp(pj.relationsPJ[pnj] + 20, -100, 100);
        pnj.relationsPJ[pj] = Mathf.Clamp(pnj.relationsPJ[pj] + 20, -100, 100);

        // Dialogue if joueur
        if (dialogue)
        {
            // Unlike the district actions, the interlocutor portrait, name and biography tooltip
            // of pnj are shown.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true); DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SponsorDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SponsorBtnB");
        }

        // When connected, RpcTarget.All sends the new influence values and both relation values to
        // every client including this one. Each relation is keyed by the other character's nom.
        // Offline, the changes stay local.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pnj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pnj.Influence);

            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, pnj.relationsPJ[pj]);
        }

        return title;
    }

    /// <summary>
    /// Same pattern as Sponsor, but it moves 5 partisans from pj to the other character instead of
    /// influence.
    /// </summary>
    public string EntrustTeam(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string title = "";

        // Les cout en énergie and Partisans
        pj.Energie -= 1;
        pj.Partisans -= 5;
        pnj.Partisans += 5;

        // Score
        pj.relationsPJ[pnj] = Mathf.Clamp(pj.relationsPJ[pnj] + 20, -100, 100);
        // Both relations rise 20 within -100..100, exactly as in Sponsor.
        pnj.relationsPJ[pj] = Mathf.Clamp(pnj.relationsPJ[pj] + 20, -100, 100);

        // Dialogue if joueur
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true); DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true); DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EntrustTeamDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EntrustTeamBtnB");
        }

        // The partisan counts are broadcast instead of influence, and the relations are sent the
        // same way as in Sponsor.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pnj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pnj.Partisans);

            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, pnj.relationsPJ[pj]);
        }



        return title;

    }

    #endregion
}
