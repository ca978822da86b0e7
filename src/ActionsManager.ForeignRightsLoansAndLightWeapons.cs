/*
 * Resolves six foreign-power diplomatic actions for a character (pj) in a district: granting
 * exploitation rights to Japan or France, borrowing from British, French or Japanese capitalists,
 * and buying light weapons from Britain, France or Japan. Each method takes its costs up front,
 * computes a score or roll from the character's traits, jobs and faction standing, and applies the
 * effects to the faction, the foreign power and the district. When dialogue is true it then fills
 * the shared DialoguesManager and DialoguesActions UI with the outcome and sets up the district
 * panel. The map is refreshed whether or not dialogue is true. If Photon is connected, the changed
 * values are pushed to other clients by RPC. Every method returns its Info string, which none of
 * them modify.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using TMPro;
using System;
using UnityEngine.Networking;
using ExitGames.Client.Photon.StructWrapping;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Grants Japan exploitation rights in the district if the offer is credible (score above 100)
    /// and the district does not object. dialogue false skips only the UI and the panel refresh, so
    /// the same rules apply when it is called without a conversation.
    /// </summary>
    public string GiveExplotationsRightsToForeignersJapan(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        // The energy and influence costs are paid before any check, so they are spent whether the
        // offer succeeds, is refused or is ignored.
        pj.Energie -= 3;
        pj.Influence -= 10;

        Boolean estCrédible = false;
        Boolean estRefusé = false;

        // The score starts from the district's revenue, and each condition below adds or subtracts
        // a fixed amount.
        int ok = district.TotalRevenues;

        if (district.Roads == true)
        {
            ok += 20;
        }
        if (district.SmugglingHub == true)
        {
            ok += 20;
        }
        if (district.Railways == true)
        {
            ok += 30;
        }
        if (district.PortMajeur == true)
        {
            ok += 30;
        }
        if (pj.diplomat == true)
        {
            ok += 15;
        }
        if (pj.gentry == true)
        {
            ok += 15;
        }
        if (pj.statesman == true)
        {
            ok += 15;
        }
        if (pj.playboy == true)
        {
            ok += 15;
        }
        // Holding either of the two named jobs gives +50. The OR means holding both still counts
        // only once.
        if (pj.TestSiJob("BeijingForeignAffairs") == true || pj.TestSiJob("NanjingForeign") == true)
        {
            ok += 50;
        }
        if (pj.Education == "japonaise")
        {
            ok += 15;
        }
        // The two URSS checks stack: a relation above 75 also passes the >25 test, so it costs -15
        // and -25, which is -40 in total.
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 25)
        {
            ok -= 15;
        }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 75)
        {
            ok -= 25;
        }
        // The Japan bonuses stack the same way: above 75 gives +10 and +15, so +25 in total.
        // Between 51 and 75 only +10 applies.
        if (pj.faction.relationsFaction[SetUpAssociations.setup.Japan] > 50)
        {
            ok += 10;
        }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.Japan] > 75)
        {
            ok += 15;
        }
        // Small factions, with fewer than 5 districts or under 30000 manpower, lose 15 points for
        // each test they fail.
        if (pj.faction.CountFactionDistricts() < 5)
        {
            ok -= 15;
        }
        if (pj.faction.CountFactionManpower() < 30000)
        {
            ok -= 15;
        }

        // The threshold is strict. For example, revenue 40 with roads (+20), railways (+30) and a
        // diplomat (+15) gives 105, which is credible. Exactly 100 is not.
        if (ok > 100)
        {
            estCrédible = true;
        }

        if (estCrédible == true)
        {
            // Refusal is only tested once the offer is credible. Any one of these district
            // conditions is enough: low tradition, poor student relations, weak influence for the
            // faction, or strong Communist influence.
            if (district.tradition < 80 || district.StudentsRelationsFactions[pj.faction] < 40 || district.GetMediumInfluence(pj.faction) < 50 || district.GetMediumInfluence(Communists) > 50)
            {
                estRefusé = true;
            }
        }

        // Success applies the relation change in both directions, Japan toward the faction and the
        // faction toward Japan. It then recomputes scores on both sides so derived relation values
        // match the new numbers.
        if (estCrédible == true && estRefusé == false)
        {
            pj.faction.relationsFaction[SetUpAssociations.setup.Japan] += 10;
            SetUpAssociations.setup.Japan.relationsFaction[pj.faction] += 10;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.Japan.SetRelationScoreWithAllFactions();

            // Workers and merchants gain 5 while students and gentry lose 5.
            // SetAllRelationsWithFaction runs after all four changes so it sees the final values.
            district.WorkersRelationsFactions[pj.faction] += 5;
            district.MerchantsRelationsFactions[pj.faction] += 5;
            district.StudentsRelationsFactions[pj.faction] -= 5;
            district.GentryRelationsFactions[pj.faction] -= 5;

            district.SetAllRelationsWithFaction(pj.faction);

            // The interest flag and the tradition drop are the district-level marks of the
            // concession. Both are sent to other clients below.
            district.InterestJapan = true;
            district.tradition -= 10;

            // The 300 payout is given only on success. The costs taken at the start are not
            // refunded on failure.
            pj.Argent += 300;
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            // Every outcome starts with only choice B visible. The refused branch below
            // additionally turns on C.
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (estCrédible == true && estRefusé == false)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneOK");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneBtn");
                district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("GiveExplotationsRightsToForeignersJapanrapport"));
            }
            else if (estRefusé == true)
            {
                // A refusal swaps the background set just above, offers two follow-up choices with
                // tooltips, and points B and C at their follow-up conversation nodes.
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneTroubles");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneTroublesBtnB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneTroublesBtnC");
                DialoguesManager.manager.SetInfobulleB("GiveExplotationsRightsToForeignersJapanDoneTroublesBtnBInfobulle");
                DialoguesManager.manager.SetInfobulleC("GiveExplotationsRightsToForeignersJapanDoneTroublesBtnCInfobulle");
                // Only this branch writes the conversation node codes. The success and
                // not-interested branches leave them as they were.
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationB = "GiveExplotationsRightsToForeignersJapanDoneTroublesB";
                DialoguesManager.manager.codeNoeudConversationC = "GiveExplotationsRightsToForeignersJapanDoneTroublesC";
            }
            else
            {
                // Reached when the score is 100 or less, since refusal can only happen after the
                // offer is credible.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneNotInterested");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersJapanDoneBtnNotInterested");
            }
        }
        // The map refresh runs even when dialogue is false, so the district's displayed state
        // follows the new flags in either case.
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            // The district panel is only rebuilt when a conversation is shown.
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Argent and Influence go to all clients, including this one, with the values already
            // computed here.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            // Tradition and the interest flag are sent even when nothing changed. OthersBuffered
            // keeps them in the room buffer so clients joining later receive them too.
            district.photonView.RPC("SetTradition", RpcTarget.OthersBuffered, district.tradition);
            district.photonView.RPC("SetInterestJapan", RpcTarget.OthersBuffered, district.InterestJapan);
        }
        // Info is still the empty string it was initialised to.
        return (Info);
    }

    /// <summary>
    /// Same flow as the Japan version, but aimed at France. Only the education and spirituality
    /// bonuses, the relation scores used, and the interest flag differ.
    /// </summary>
    public string GiveExplotationsRightsToForeignersFrance(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        pj.Energie -= 3;
        pj.Influence -= 10;

        Boolean estCrédible = false;
        Boolean estRefusé = false;

        int ok = district.TotalRevenues;

        if (district.Roads == true)
        {
            ok += 20;
        }
        if (district.SmugglingHub == true)
        {
            ok += 20;
        }
        if (district.Railways == true)
        {
            ok += 30;
        }
        if (district.PortMajeur == true)
        {
            ok += 30;
        }
        if (pj.diplomat == true)
        {
            ok += 15;
        }
        if (pj.gentry == true)
        {
            ok += 15;
        }
        if (pj.statesman == true)
        {
            ok += 15;
        }
        if (pj.playboy == true)
        {
            ok += 15;
        }
        if (pj.TestSiJob("BeijingForeignAffairs") == true || pj.TestSiJob("NanjingForeign") == true)
        {
            ok += 50;
        }
        // France rewards a Western education and a Christian spirituality, +15 each. The Japan
        // version has only the Japanese-education bonus.
        if (pj.Education == "occidentale")
        {
            ok += 15;
        }
        if (pj.Spiritualite == "chretienne")
        {
            ok += 15;
        }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 25)
        {
            ok -= 15;
        }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.URSS] > 75)
        {
            ok -= 25;
        }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.France] > 50)
        {
            ok += 10;
        }
        if (pj.faction.relationsFaction[SetUpAssociations.setup.France] > 75)
        {
            ok += 15;
        }
        if (pj.faction.CountFactionDistricts() < 5)
        {
            ok -= 15;
        }
        if (pj.faction.CountFactionManpower() < 30000)
        {
            ok -= 15;
        }

        if (ok > 100)
        {
            estCrédible = true;
        }

        // The refusal conditions are the same as for Japan. They are only checked when the score
        // is above 100.
        if(estCrédible == true)
        {
            if(district.tradition < 80 || district.StudentsRelationsFactions[pj.faction] < 40 || district.GetMediumInfluence(pj.faction) < 50 || district.GetMediumInfluence(Communists) >50)
            {
                estRefusé = true;
            }
        }

        if(estCrédible == true && estRefusé == false)
        {
            pj.faction.relationsFaction[SetUpAssociations.setup.France] += 10;
            SetUpAssociations.setup.France.relationsFaction[pj.faction] += 10;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.France.SetRelationScoreWithAllFactions();

            district.WorkersRelationsFactions[pj.faction] += 5;
            district.MerchantsRelationsFactions[pj.faction] += 5;
            district.StudentsRelationsFactions[pj.faction] -= 5;
            district.GentryRelationsFactions[pj.faction] -= 5;

            district.SetAllRelationsWithFaction(pj.faction);

            // Sets the France interest flag instead of the Japan one. The tradition drop and the
            // 300 payout are the same.
            district.InterestFrance = true;
            district.tradition -= 10;

            pj.Argent += 300;
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (estCrédible == true && estRefusé == false)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneOK");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneBtn");
                district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("GiveExplotationsRightsToForeignersFrancerapport"));
            }
            else if (estRefusé == true)
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneTroubles");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneTroublesBtnB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneTroublesBtnC");
                DialoguesManager.manager.SetInfobulleB("GiveExplotationsRightsToForeignersFranceDoneTroublesBtnBInfobulle");
                DialoguesManager.manager.SetInfobulleC("GiveExplotationsRightsToForeignersFranceDoneTroublesBtnCInfobulle");
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationB = "GiveExplotationsRightsToForeignersFranceDoneTroublesB";
                DialoguesManager.manager.codeNoeudConversationC = "GiveExplotationsRightsToForeignersFranceDoneTroublesC";
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneNotInterested");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveExplotationsRightsToForeignersFranceDoneBtnNotInterested");
            }
        }
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            district.photonView.RPC("SetTradition", RpcTarget.OthersBuffered, district.tradition);
            // Only the France flag is sent here. The Japan flag is untouched by this action.
            district.photonView.RPC("SetInterestFrance", RpcTarget.OthersBuffered, district.InterestFrance);
        }
        return (Info);
    }

    /// <summary>
    /// Borrows from British capitalists. The loan equals three times the faction's income and is
    /// either refused up front for existing debt or decided by a percentage roll.
    /// </summary>
    public string BorrowMoneyToUKCapitalists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        pj.Energie -= 3;
        // The influence cost of 50 is five times that of the exploitation-rights actions. Like the
        // energy cost, it is paid even if the loan fails.
        pj.Influence -= 50;

        // The amount is fixed before any check. For example, an income of 400 gives a loan of
        // 1200.
        int somme = pj.faction.CountFactionIncome() * 3;
        Boolean estCrédible = true;

        // A faction whose borrowed total has reached its income is refused without a roll. After
        // one loan the total grows by three times the income, so another loan needs income to rise
        // above the new total.
        if(pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal)
        {
            estCrédible = false;
        }
        else
        {
            // ok is the failure chance in percent. It starts at 100 minus the UK relation, so a
            // relation of 40 gives 60.
            int ok = 100 - pj.faction.relationsFaction[SetUpAssociations.setup.UK];

            if(pj.diplomat == true)
            {
                ok -= 10;
            }
            if (pj.statesman == true)
            {
                ok -= 10;
            }
            if (pj.gentry == true)
            {
                ok -= 10;
            }
            if (pj.TestSiJob("BeijingForeignAffairs") == true || pj.TestSiJob("NanjingForeign") == true)
            {
                // The job bonus is the largest single reduction. Traits such as riche and
                // richissime are tested separately and can both apply.
                ok -= 50;
            }
            if (pj.riche == true)
            {
                ok -= 5;
            }
            if (pj.playboy == true)
            {
                ok -= 5;
            }
            if (pj.richissime == true)
            {
                ok -= 10;
            }
            if (pj.Education == "occidentale")
            {
                ok -= 20;
            }
            if (pj.Spiritualite == "chretienne")
            {
                ok -= 20;
            }
            // The following checks raise the failure chance: being a player character, already
            // having debt, having no major-port access, or having an income under 500.
            if(pj.joueur == true)
            {
                ok += 10;
            }
            if(pj.faction.BorrowedMoneyTotal > 0)
            {
                ok += 10;
            }
            if(pj.faction.TestAccessToMajorPort() == false)
            {
                ok += 10;
            }
            if(pj.faction.CountFactionIncome() < 500)
            {
                ok += 10;
            }

            // Random.Range with integer bounds returns 1 to 100 inclusive, and the loan fails if
            // the roll is at most ok. For example, ok 60 fails on rolls 1 through 60, which is 60%
            // of the time. ok at or below 0 always succeeds, and ok at or above 100 always fails.
            if (UnityEngine.Random.Range(1, 101) <= ok)
            {
                estCrédible = false;
            }
        }


        if (estCrédible == true)
        {
            // The loan is added to both the character's money and the faction's debt total. The
            // debt total is what the up-front check above compares with income.
            pj.Argent += somme;
            pj.faction.BorrowedMoneyTotal += somme;
            pj.faction.relationsFaction[SetUpAssociations.setup.UK] += 15;
            SetUpAssociations.setup.UK.relationsFaction[pj.faction] += 15;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.UK.SetRelationScoreWithAllFactions();
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (estCrédible == true)
            {
                // The loan amount is appended directly after the localized text.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToUKCapitalistsDone") + somme;
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToUKCapitalistsDoneEchec");
                // This repeats the up-front test. Nothing changes on failure, so the extra
                // explanation is shown only when the refusal came from debt, not from the roll.
                if(pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("BorrowMoneyToUKCapitalistsDoneEchecTooMuch");
                }
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BorrowMoneyToUKCapitalistsBtn");
        }
        // No district values change in a loan, but the map and panel are still refreshed as in the
        // other actions.
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Only money and influence are sent here. The debt total and relation changes are not
            // part of these RPCs.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }
        return (Info);
    }

    /// <summary>
    /// Same loan rules as the British version, with the failure chance based on the France
    /// relation, and France receiving the +15 relation gain on success.
    /// </summary>
    public string BorrowMoneyToFranceCapitalists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        pj.Energie -= 3;
        pj.Influence -= 50;

        int somme = pj.faction.CountFactionIncome() * 3;
        Boolean estCrédible = true;

        if (pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal)
        {
            estCrédible = false;
        }
        else
        {
            // For example, a France relation of 80 gives ok 20. A Western education (-20) brings
            // it to 0, which always succeeds unless later penalties raise it above 0.
            int ok = 100 - pj.faction.relationsFaction[SetUpAssociations.setup.France];

            if (pj.diplomat == true)
            {
                ok -= 10;
            }
            if (pj.statesman == true)
            {
                ok -= 10;
            }
            if (pj.gentry == true)
            {
                ok -= 10;
            }
            if (pj.TestSiJob("BeijingForeignAffairs") == true || pj.TestSiJob("NanjingForeign") == true)
            {
                ok -= 50;
            }
            if (pj.riche == true)
            {
                ok -= 5;
            }
            if (pj.playboy == true)
            {
                ok -= 5;
            }
            if (pj.richissime == true)
            {
                ok -= 10;
            }
            if (pj.Education == "occidentale")
            {
                ok -= 20;
            }
            if (pj.Spiritualite == "chretienne")
            {
                ok -= 20;
            }
            if (pj.joueur == true)
            {
                ok += 10;
            }
            if (pj.faction.BorrowedMoneyTotal > 0)
            {
                ok += 10;
            }
            if (pj.faction.TestAccessToMajorPort() == false)
            {
                ok += 10;
            }
            if (pj.faction.CountFactionIncome() < 500)
            {
                ok += 10;
            }

            // The same 1 to 100 roll as the UK loan: a roll at or below ok means refusal.
            if (UnityEngine.Random.Range(1, 101) <= ok)
            {
                estCrédible = false;
            }
        }


        if (estCrédible == true)
        {
            pj.Argent += somme;
            pj.faction.BorrowedMoneyTotal += somme;
            pj.faction.relationsFaction[SetUpAssociations.setup.France] += 15;
            SetUpAssociations.setup.France.relationsFaction[pj.faction] += 15;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.France.SetRelationScoreWithAllFactions();
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (estCrédible == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToFranceCapitalistsDone") + somme;
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToFranceCapitalistsDoneEchec");
                if (pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("BorrowMoneyToFranceCapitalistsDoneEchecTooMuch");
                }
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BorrowMoneyToFranceCapitalistsBtn");
        }
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }
        return (Info);
    }

    /// <summary>
    /// Same loan rules again, with the Japan relation as the base and Japan-specific background
    /// bonuses.
    /// </summary>
    public string BorrowMoneyToJapanCapitalists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        pj.Energie -= 3;
        pj.Influence -= 50;

        int somme = pj.faction.CountFactionIncome()*3;
        Boolean estCrédible = true;

        if (pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal)
        {
            estCrédible = false;
        }
        else
        {
            int ok = 100 - pj.faction.relationsFaction[SetUpAssociations.setup.Japan];

            if (pj.diplomat == true)
            {
                ok -= 10;
            }
            if (pj.statesman == true)
            {
                ok -= 10;
            }
            if (pj.gentry == true)
            {
                ok -= 10;
            }
            if (pj.TestSiJob("BeijingForeignAffairs") == true || pj.TestSiJob("NanjingForeign") == true)
            {
                ok -= 50;
            }
            if (pj.riche == true)
            {
                ok -= 5;
            }
            if (pj.playboy == true)
            {
                ok -= 5;
            }
            if (pj.richissime == true)
            {
                ok -= 10;
            }
            // Japan rewards a Japanese education and traditional spirituality, -20 each, instead
            // of the Western and Christian bonuses used for Britain and France.
            if (pj.Education == "japonaise")
            {
                ok -= 20;
            }
            if (pj.Spiritualite == "traditionnelle")
            {
                ok -= 20;
            }
            if (pj.joueur == true)
            {
                ok += 10;
            }
            if (pj.faction.BorrowedMoneyTotal > 0)
            {
                ok += 10;
            }
            if (pj.faction.TestAccessToMajorPort() == false)
            {
                ok += 10;
            }
            if (pj.faction.CountFactionIncome() < 500)
            {
                ok += 10;
            }

            // As in the other loans, ok is the percentage chance of refusal.
            if (UnityEngine.Random.Range(1, 101) <= ok)
            {
                estCrédible = false;
            }
        }


        if (estCrédible == true)
        {
            pj.Argent += somme;
            pj.faction.BorrowedMoneyTotal += somme;
            pj.faction.relationsFaction[SetUpAssociations.setup.Japan] += 15;
            SetUpAssociations.setup.Japan.relationsFaction[pj.faction] += 15;
            pj.faction.SetRelationScoreWithAllFactions();
            SetUpAssociations.setup.Japan.SetRelationScoreWithAllFactions();
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if(estCrédible == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToJapanCapitalistsDone") + somme;
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BorrowMoneyToJapanCapitalistsDoneEchec");
                if (pj.faction.CountFactionIncome() <= pj.faction.BorrowedMoneyTotal)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("BorrowMoneyToJapanCapitalistsDoneEchecTooMuch");
                }
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BorrowMoneyToJapanCapitalistsBtn");
        }
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }
        return (Info);
    }

    /// <summary>
    /// Buys light weapons from Britain with no check and no roll. The purchase always goes through
    /// and shifts foreign relations.
    /// </summary>
    public string BuyLightWeaponsUK(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        // Costs 2 energy and 250 money, and adds 1000 Armes and 10 mitrailleuses to the faction.
        pj.Energie -= 2;
        pj.Argent -= 250;
        pj.faction.Armes += 1000;
        pj.faction.mitrailleuses += 10;
        // The inventory update runs after both counts change so it reflects the new totals.
        pj.faction.UpdateArsenalInventory();
        // Britain gains 5 in both directions while the URSS and France each lose 10 in both
        // directions.
        pj.faction.relationsFaction[SetUpAssociations.setup.UK] += 5;
        SetUpAssociations.setup.UK.relationsFaction[pj.faction] += 5;
        pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
        SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
        pj.faction.relationsFaction[SetUpAssociations.setup.France] -= 10;
        SetUpAssociations.setup.France.relationsFaction[pj.faction] -= 10;
        // Scores are recomputed for the buying faction and for each of the three powers whose
        // relations changed.
        pj.faction.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.UK.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.France.SetRelationScoreWithAllFactions();

        if (dialogue == true)
        {
            // The port background is used for all weapon purchases. The loan and rights actions
            // use the concession street.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Port;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyLightWeaponsUKDone");

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyLightWeaponsUKBtn");
        }
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Only money is sent to other clients. The arsenal and relation changes are not sent
            // here.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }
        return (Info);
    }

    /// <summary>
    /// Mirrors the British purchase with France as the seller. France gains 5 while the URSS and
    /// Britain each lose 10.
    /// </summary>
    public string BuyLightWeaponsFrance(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        pj.Energie -= 2;
        pj.Argent -= 250;
        pj.faction.Armes += 1000;
        pj.faction.mitrailleuses += 10;
        pj.faction.UpdateArsenalInventory();
        // The relation changes run in both directions, as in the British version.
        pj.faction.relationsFaction[SetUpAssociations.setup.France] += 5;
        SetUpAssociations.setup.France.relationsFaction[pj.faction] += 5;
        pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
        SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
        pj.faction.relationsFaction[SetUpAssociations.setup.UK] -= 10;
        SetUpAssociations.setup.UK.relationsFaction[pj.faction] -= 10;
        pj.faction.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.UK.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.France.SetRelationScoreWithAllFactions();

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Port;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyLightWeaponsFranceDone");

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyLightWeaponsFranceBtn");
        }
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }
        return (Info);
    }

    /// <summary>
    /// Mirrors the other purchases with Japan as the seller. The powers that lose relations here
    /// are the URSS and the USA.
    /// </summary>
    public string BuyLightWeaponsJapan(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string Info = "";
        pj.Energie -= 2;
        pj.Argent -= 250;
        pj.faction.Armes += 1000;
        pj.faction.mitrailleuses += 10;
        pj.faction.UpdateArsenalInventory();
        pj.faction.relationsFaction[SetUpAssociations.setup.Japan] += 5;
        SetUpAssociations.setup.Japan.relationsFaction[pj.faction] += 5;
        pj.faction.relationsFaction[SetUpAssociations.setup.URSS] -= 10;
        SetUpAssociations.setup.URSS.relationsFaction[pj.faction] -= 10;
        // This is the only purchase that touches the USA, so the USA score is recomputed below in
        // place of Britain or France.
        pj.faction.relationsFaction[SetUpAssociations.setup.USA] -= 10;
        SetUpAssociations.setup.USA.relationsFaction[pj.faction] -= 10;
        pj.faction.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.USA.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.URSS.SetRelationScoreWithAllFactions();
        SetUpAssociations.setup.Japan.SetRelationScoreWithAllFactions();


        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Port;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyLightWeaponsJapanDone");

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyLightWeaponsJapanBtn");
        }
        district.RefreshMapDisplay();
        if (dialogue == true)
        {

            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected)
        {
            // As in the other weapon purchases, only the new money value is sent.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }
        return (Info);
    }
}
