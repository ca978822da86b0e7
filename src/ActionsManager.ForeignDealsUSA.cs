/*
 * Resolves district actions that a character performs, most of them trades or deals with the USA
 * and UK. Each method takes Energie from the character and usually Influence or Argent as well,
 * then edits faction-to-faction or district relation tables. When the dialogue flag is set it then
 * fills the shared dialogue panel. It refreshes the map and district panel, and finally sends the
 * changed character and district values to other clients through Photon RPCs. The dialogue flag
 * only gates UI work, so game state changes the same way with or without it. After each block of
 * relation edits the code calls SetRelationScoreWithAllFactions or SetAllRelationsWithFaction, so
 * derived scores match the raw tables before anything is shown or sent.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;
using UnityEngine.Rendering;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Applies a peasant show of force with no roll. The character always pays energy and partisans
    /// for influence, and the district's tradition drops by one. Peasants warm to the faction while
    /// gentry and merchants turn against it.
    /// </summary>
    public string PeasantAssociationShowOfForce(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 3;
        pj.Partisans -= 10;
        pj.Influence += 15;
        district.tradition -= 1;
        // This revolt check runs with tradition already lowered, and before the floor at zero is
        // applied below.
        district.UpdateCheckRevolte(true);
        district.PeasantsRelationsFactions[pj.faction] += 15;
        district.GentryRelationsFactions[pj.faction] -= 10;
        district.MerchantsRelationsFactions[pj.faction] -= 10;
        // The owner penalty applies only when another faction holds the district. Without this
        // check, an owner who is the acting faction would take a second -10 on the same gentry and
        // merchant entries.
        if (district.owner != pj.faction)
        {
            district.GentryRelationsFactions[district.owner] -= 10;
            district.MerchantsRelationsFactions[district.owner] -= 10;
        }
        // Tradition is floored at zero. A district at 0 goes to -1 on the line above and is reset
        // here.
        if (district.tradition < 0) { district.tradition = 0; }
        // Both the acting faction's and the owner's relation scores are rebuilt from the edited
        // tables. When they are the same faction the rebuild simply runs twice.
        district.SetAllRelationsWithFaction(pj.faction);
        district.SetAllRelationsWithFaction(district.owner);
        TestIfActicistCaught(pj, district);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PeasantAssociationShowOfForceDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PeasantAssociationShowOfForceBtn", true);
        }
        // The report is recorded whether or not the dialogue is shown, so AI-driven calls with
        // dialogue false still leave a trace in the district.
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("PeasantAssociationShowOfForcerapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.instantiateActionsMasses(false);
			districtpanel.SetUp(district);
        }
        // Partisans and influence go to all clients, including this one. Tradition goes only to
        // the others, since it has already been changed locally.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            district.photonView.RPC("SetTradition", RpcTarget.Others, new object[] { district.tradition });
        }
        return result;
    }
    /// <summary>
    /// Offers mining rights in a district to US interests. A score built from district revenue,
    /// infrastructure, character traits and diplomatic standing must exceed 100. Even then, local
    /// conditions can turn the deal into unrest. The energy and influence cost is paid in every
    /// outcome.
    /// </summary>
    public string GiveExplotationsRightsToForeignersUSA(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 3;
        pj.Influence -= 10;
        bool success = false;
        bool failure = false;
        // The score starts from the district's total revenue, so rich districts need fewer bonuses
        // to pass.
        int score = district.TotalRevenues;
        if (district.Roads) { score += 20; }
        if (district.SmugglingHub) { score += 20; }
        if (district.Railways) { score += 30; }
        if (district.PortMajeur) { score += 30; }
        if (pj.diplomat) { score += 15; }
        if (pj.gentry) { score += 15; }
        if (pj.statesman) { score += 15; }
        if (pj.playboy) { score += 15; }
        // Holding either foreign affairs post is the largest single bonus, worth +50.
        if (pj.TestSiJob("BeijingForeignAffairs")||pj.TestSiJob("NanjingForeign")) { score += 50; }
        if (pj.Education == "occidentale") { score += 15; }
        if (pj.Spiritualite == "chretienne") { score += 15; }
        // The URSS thresholds stack. A relation of 80 passes both tests, for -40 in total, while
        // 30 gives only -15.
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 25) { score -= 15; }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 75) { score -= 25; }
        // The USA bonuses also stack: above 50 gives +10, and above 75 gives +25 in total.
        if (pj.faction.relationsFaction[SetUpAssociations.setup.USA] > 50) { score += 10; }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.USA] > 75) { score += 15; }
        // Small factions are penalised. Fewer than five districts or fewer than 30000 manpower
        // each cost 15.
        if (pj.faction.CountFactionDistricts()<5) { score -= 15; }
        if (pj.faction.CountFactionManpower()<30000) { score -= 15; }
        // The test is strictly greater than 100. For example, revenue 40 plus roads 20, railways
        // 30 and a diplomat 15 makes 105 and passes, while exactly 100 does not.
        if (score > 100) { success = true; }
        if (success)
        {
            // Unrest is checked only after the score passes, and any one condition is enough. The
            // conditions are tradition under 80, student relations under 40, the faction's medium
            // influence under 50, or Communist medium influence over 50.
            if (district.tradition < 80 || district.StudentsRelationsFactions[pj.faction] < 40 || district.GetMediumInfluence(pj.faction) < 50 || district.GetMediumInfluence(Communists) > 50) { failure = true; }
        }
        // This gives three outcomes: a deal, unrest when the score passed but local conditions
        // failed, or no interest when the score never passed.
        if (success && !failure)
        {
            // The US relation rises on both sides, and both factions' scores are recomputed so the
            // change shows up in their aggregate standing.
            pj.faction.relationsFaction[SetUpAssociations.setup.USA] += 10;
            SetUpAssociations.setup.USA.relationsFaction[pj.faction] += 10;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.USA.SetRelationScoreWithAllFactions();
            district.WorkersRelationsFactions[pj.faction] += 5;
            district.MerchantsRelationsFactions[pj.faction] += 5;
            district.StudentsRelationsFactions[pj.faction] -= 5;
            district.GentryRelationsFactions[pj.faction] -= 5;
            district.SetAllRelationsWithFaction(pj.faction);
            // The InterestUSA flag marks the district as holding US interests and is sent to other
            // clients at the end of the method.
            district.InterestUSA = true;
            district.tradition -= 10;
            pj.Argent += 300;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The dialogue branches follow the same three outcomes as the effects above.
            if (success && !failure)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneOK", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneBtn", true);
                // The district report is written only on success, and only inside the dialogue
                // block.
                district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("GiveExplotationsRightsToForeignersUSArapport", true));
            }
            else if (failure)
            {
                // Unrest uses a street background and opens two follow-up choices, B and C.
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneTroubles", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneTroublesBtnB", true);
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneTroublesBtnC", true);
                DialoguesManager.manager.SetInfobulleB("GiveExplotationsRightsToForeignersUSADoneTroublesBtnBInfobulle", true);
                DialoguesManager.manager.SetInfobulleC("GiveExplotationsRightsToForeignersUSADoneTroublesBtnCInfobulle", true);
                // Node A is cleared and nodes B and C are set, so the player's choice continues
                // into one of the two unrest conversations.
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationB = "GiveExplotationsRightsToForeignersUSADoneTroublesB";
                DialoguesManager.manager.codeNoeudConversationC = "GiveExplotationsRightsToForeignersUSADoneTroublesC";
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneNotInterested", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUSADoneBtnNotInterested", true);
            }
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.SetUp(district);
        }
        // Argent, influence, tradition and the interest flag are sent even when the deal failed.
        // In that case they carry the unchanged or cost-only values.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            district.photonView.RPC("SetTradition", RpcTarget.Others, new object[] { district.tradition });
            district.photonView.RPC("SetInterestUSA", RpcTarget.Others, new object[] { district.InterestUSA });
        }
        return result;
    }
    /// <summary>
    /// Ships cereals to Hong Kong during the strike. The payment scales with the current strike
    /// damage, UK relations improve, and relations with the GMD and the Communists worsen.
    /// </summary>
    public string SendCerealsToHongKong(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 3;
        pj.Influence -= 10;
        // Payment tiers: damage above 1800 pays 200, above 1000 pays 100, and anything else pays
        // 75. For example, 1500 pays 100.
        if (VictoryManager.manager.HongKongStrikeDamages > 1800) { pj.Argent += 200; }
        else if (VictoryManager.manager.HongKongStrikeDamages > 1000) { pj.Argent += 100; }
        else { pj.Argent += 75; }
        // The UK relation is capped at 100 on both sides. A relation of 90 plus 20 becomes 100,
        // not 110.
        pj.faction.relationsFaction[UK] += 20;
        if (pj.faction.relationsFaction[UK] > 100) { pj.faction.relationsFaction[UK] = 100; }
        SetUpAssociations.setup.UK.relationsFaction[pj.faction] += 20;
        if (SetUpAssociations.setup.UK.relationsFaction[pj.faction] > 100) { SetUpAssociations.setup.UK.relationsFaction[pj.faction] = 100; }
        // Both sides are lowered first, then each of the four entries is floored at zero. A
        // relation of 15 ends at 0, not -5.
        pj.faction.relationsFaction[GMD] -= 20;
        pj.faction.relationsFaction[Communists] -= 20;
        GMD.relationsFaction[pj.faction] -= 20;
        Communists.relationsFaction[pj.faction] -= 20;
        if (pj.faction.relationsFaction[GMD] < 0) { pj.faction.relationsFaction[GMD] = 0; }
        if (pj.faction.relationsFaction[Communists] < 0) { pj.faction.relationsFaction[Communists] = 0; }
        if (GMD.relationsFaction[pj.faction] < 0) { GMD.relationsFaction[pj.faction] = 0; }
        if (Communists.relationsFaction[pj.faction] < 0) { Communists.relationsFaction[pj.faction] = 0; }
        // All four factions touched by the edits recompute their scores.
        UK.SetRelationScoreWithAllFactions();
        Communists.SetRelationScoreWithAllFactions();
        GMD.SetRelationScoreWithAllFactions();
        pj.faction.SetRelationScoreWithAllFactions();
        // Strike damage falls by 5 only after the payout tier was read above.
        VictoryManager.manager.HongKongStrikeDamages -= 5;
        // Together with the earlier 10, this action costs 60 influence, floored at zero. For
        // example, 45 drops to 35, then to -15, and is reset to 0.
        pj.Influence -= 50;
        if (pj.Influence < 0) { pj.Influence = 0; }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SendCerealsToHongKongDone", true);
            // The text tiers use the same thresholds as the payment. They read the damage value
            // after the 5-point decrease.
            if (VictoryManager.manager.HongKongStrikeDamages > 1800) { DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SendCerealsToHongKongDoneBonus2", true); }
            else if (VictoryManager.manager.HongKongStrikeDamages > 1000) { DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SendCerealsToHongKongDoneBonus1", true); }
            else { DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SendCerealsToHongKongDoneBonus0", true); }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SendCerealsToHongKongBtn", true);
        }
        district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("SendCerealsToHongKongrapport", true));
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.SetUp(district);
        }
        // Only Argent and Influence are sent. The faction relations and the strike damage are not
        // part of these RPCs.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
        }
        return result;
    }
    /// <summary>
    /// Tries to borrow three times the faction's income from US capitalists. The loan is refused
    /// outright when income is already covered by past loans. Otherwise a percentage roll decides,
    /// weighted by the US relation and the character's profile.
    /// </summary>
    public string BorrowMoneyToUSACapitalists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 3;
        pj.Influence -= 50;
        // The amount is fixed before any checks. For example, an income of 400 gives a loan of
        // 1200.
        int moneyborrowed = pj.faction.CountFactionIncome() * 3;
        bool success = true;
        // Debt cap: once BorrowedMoneyTotal reaches the income, every further attempt fails
        // without a roll. After the 1200 loan above, 400 <= 1200 blocks any new loan.
        if (pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal) { success = false; }
        else
        {
            // The score is the failure chance in percent. It starts at 100 minus the US relation,
            // so a relation of 60 gives 40, and a diplomat lowers that to 30.
            int score = 100 - (pj.faction.relationsFaction[SetUpAssociations.setup.USA]);
            if (pj.diplomat) { score -= 10; }
            if (pj.TestSiJob("BeijingForeignAffairs")||pj.TestSiJob("NanjingForeign")) { score -= 50; }
            if (pj.statesman) { score -= 10; }
            if (pj.gentry) { score -= 10; }
            if (pj.riche) { score -= 5; }
            if (pj.playboy) { score -= 5; }
            if (pj.richissime) { score -= 10; }
            if (pj.Education == "occidentale") { score -= 20; }
            if (pj.Spiritualite == "chretienne") { score -= 20; }
            // These terms raise the failure chance: being a player character, already owing money,
            // lacking major port access, or having income under 500.
            if (pj.joueur) { score += 10; }
            if (pj.faction.BorrowedMoneyTotal > 0) { score += 10; }
            if (!pj.faction.TestAccessToMajorPort()) { score += 10; }
            if (pj.faction.CountFactionIncome() < 500) { score += 10; }
            // Random.Range with integer bounds excludes the maximum, so the roll falls between 1
            // and 100. A score of 30 fails on rolls 1 to 30, a 30% chance. Scores of 0 or less
            // never fail the roll, and scores of 100 or more always do.
            int roll = Random.Range(1, 101);
            if (roll <= score) { success = false; }
        }
        if (success)
        {
            // The debt total grows by the same amount as the money received, and this total feeds
            // the cap check on later attempts.
            pj.Argent += moneyborrowed;
            pj.faction.BorrowedMoneyTotal += moneyborrowed;
            pj.faction.relationsFaction[SetUpAssociations.setup.USA] += 15;
            SetUpAssociations.setup.USA.relationsFaction[pj.faction] += 15;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.USA.SetRelationScoreWithAllFactions();
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (success)
            {
                // On success, the borrowed amount is appended to the translated text.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToUSACapitalistsDone", true)+moneyborrowed.ToString();
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToUSACapitalistsDoneEchec", true);
                // Nothing changes on failure, so this test repeats the cap check. It adds the
                // too-much-debt explanation only when the cap, not the roll, caused the refusal.
                if (pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal) { DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("BorrowMoneyToUSACapitalistsDoneEchecTooMuch", true); }
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BorrowMoneyToUSACapitalistsBtn", true);
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
        }
        return result;
    }
    /// <summary>
    /// Buys light weapons from the USA at a fixed price of 250, with no checks. Guns and machine
    /// guns are added to the faction's stock. The US relation rises while the URSS and Japan
    /// relations fall.
    /// </summary>
    public string BuyLightWeaponsUSA(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 2;
        pj.Argent -= 250;
        // The arsenal inventory is rebuilt after the raw counts change, so it reflects the new
        // weapons.
        pj.faction.Armes += 1000;
        pj.faction.mitrailleuses += 10;
        pj.faction.UpdateArsenalInventory();
        pj.faction.relationsFaction[SetUpAssociations.setup.USA] += 5;
        SetUpAssociations.setup.USA.relationsFaction[pj.faction] += 5;
        // The URSS and Japan each lose 10 on both sides of the relation, twice the US gain. None
        // of these relations is clamped here.
        pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
        SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
        pj.faction.relationsFaction[SetUpAssociations.setup.Japan] -= 10;
        SetUpAssociations.setup.Japan.relationsFaction[pj.faction] -= 10;
        pj.faction.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.USA.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.Japan.SetRelationScoreWithAllFactions();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Port;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyLightWeaponsUSADone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyLightWeaponsUSABtn", true);
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Only Argent is sent to other clients. The weapons and relation changes are not
            // included in this RPC.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
        }
        return result;
    }
    /// <summary>
    /// Buys heavy weapons from the USA for 500. This adds 10 artillery and applies the same
    /// relation shifts as the light weapons purchase.
    /// </summary>
    public string BuyHeavyWeaponsUSA(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 3;
        pj.Argent -= 500;
        // Artillery is raised before the inventory rebuild, so the rebuild sees the new count.
        pj.faction.artillerie += 10;
        pj.faction.UpdateArsenalInventory();
        pj.faction.relationsFaction[SetUpAssociations.setup.USA] += 5;
        SetUpAssociations.setup.USA.relationsFaction[pj.faction] += 5;
        pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
        SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
        pj.faction.relationsFaction[SetUpAssociations.setup.Japan] -= 10;
        SetUpAssociations.setup.Japan.relationsFaction[pj.faction] -= 10;
        pj.faction.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.USA.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.Japan.SetRelationScoreWithAllFactions();
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyHeavyWeaponsUSADone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyHeavyWeaponsUSABtn", true);
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            // As with light weapons, only the money change is sent over the network.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
        }
        return result;
    }
    /// <summary>
    /// Offers mining rights to UK interests. It uses the same scoring, unrest test and three
    /// outcomes as the US version, but with the UK relation as the bonus and InterestUK as the
    /// flag.
    /// </summary>
    public string GiveExplotationsRightsToForeignersUK(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";
        
        pj.Energie -= 3;
        pj.Influence -= 10;
        bool success = false;
        bool failure = false;
        int score = district.TotalRevenues;
        if (district.Roads) { score += 20; }
        if (district.SmugglingHub) { score += 20; }
        if (district.Railways) { score += 30; }
        if (district.PortMajeur) { score += 30; }
        if (pj.diplomat) { score += 15; }
        if (pj.gentry) { score += 15; }
        if (pj.statesman) { score += 15; }
        if (pj.playboy) { score += 15; }
        if (pj.TestSiJob("BeijingForeignAffairs")||pj.TestSiJob("NanjingForeign")) { score += 50; }
        if (pj.Education == "occidentale") { score += 15; }
        if (pj.Spiritualite == "chretienne") { score += 15; }
        // The URSS penalties still apply here: -15 above 25, and a further -25 above 75.
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 25) { score -= 15; }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 75) { score -= 25; }
        // The UK relation replaces the US one in the bonus: +10 above 50, and +25 in total above
        // 75.
        if (pj.faction.relationsFaction[SetUpAssociations.setup.UK] > 50) { score += 10; }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.UK] > 75) { score += 15; }
        if (pj.faction.CountFactionDistricts()<5) { score -= 15; }
        if (pj.faction.CountFactionManpower()<30000) { score -= 15; }
        if (score > 100) { success = true; }
        if (success)
        {
            // These are the same four unrest conditions as the US deal. Any one of them turns a
            // passing score into unrest.
            if (district.tradition < 80 || district.StudentsRelationsFactions[pj.faction] < 40 || district.GetMediumInfluence(pj.faction) < 50 || district.GetMediumInfluence(Communists) > 50) { failure = true; }
        }
        if (success && !failure)
        {
            pj.faction.relationsFaction[SetUpAssociations.setup.UK] += 10;
            SetUpAssociations.setup.UK.relationsFaction[pj.faction] += 10;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.UK.SetRelationScoreWithAllFactions();
            district.WorkersRelationsFactions[pj.faction] += 5;
            district.MerchantsRelationsFactions[pj.faction] += 5;
            district.StudentsRelationsFactions[pj.faction] -= 5;
            district.GentryRelationsFactions[pj.faction] -= 5;
            district.SetAllRelationsWithFaction(pj.faction);
            // InterestUK is set only on a successful deal and is sent to the other clients below.
            district.InterestUK = true;
            district.tradition -= 10;
            pj.Argent += 300;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (success && !failure)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneOK", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneBtn", true);
                district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("GiveExplotationsRightsToForeignersUKrapport", true));
            }
            else if (failure)
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneTroubles", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneTroublesBtnB", true);
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneTroublesBtnC", true);
                DialoguesManager.manager.SetInfobulleB("GiveExplotationsRightsToForeignersUKDoneTroublesBtnBInfobulle", true);
                DialoguesManager.manager.SetInfobulleC("GiveExplotationsRightsToForeignersUKDoneTroublesBtnCInfobulle", true);
                // The UK unrest conversation nodes B and C are set and node A is cleared, so the
                // two choices lead into the follow-up dialogue.
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationB = "GiveExplotationsRightsToForeignersUKDoneTroublesB";
                DialoguesManager.manager.codeNoeudConversationC = "GiveExplotationsRightsToForeignersUKDoneTroublesC";
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneNotInterested", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersUKDoneBtnNotInterested", true);
            }
        }
        district.RefreshMapDisplay();
        if (dialogue)
        {
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            district.photonView.RPC("SetTradition", RpcTarget.Others, new object[] { district.tradition });
            // The interest flag and tradition go only to other clients, because this client
            // already holds the values.
            district.photonView.RPC("SetInterestUK", RpcTarget.Others, new object[] { district.InterestUK });
        }
        return result;
    }
}
