/*
 * Player-chosen district actions for the game's economy, defence, justice and foreign panels, each
 * charging the acting character and changing one district, then reporting the outcome and sharing
 * the new values over Photon. Most actions follow one shape: deduct energy, influence, money or
 * faction weapons from pj, add a step to one of the district's progression counters and record pj
 * as its promoter. When dialogue is true, they fill the shared dialogue panel and rebuild the
 * district panel. When connected, they push the changed values through RPCs on the character,
 * faction or district PhotonView. Every method returns an empty string, so callers get the outcome
 * only from the changed state and the dialogue text.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;
using Photon.Realtime;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Pushes the district's opium-culture progression by 1 at a steep influence cost to pj and to
    /// every member of pj's faction. With dialogue false it changes the game state and sends RPCs
    /// without touching the UI.
    /// </summary>
    public string PromoteOpiumCulture(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 2;
        pj.Influence -= 10;

        // Influence drops by 10 and then by 50, so 60 in total, and the clamp to zero applies only
        // after both. For example, Influence 40 becomes 30, then -20, and ends at 0.
        pj.Influence -= 50;
        if (pj.Influence < 0) { pj.Influence = 0; }
        // Each faction member loses 25 influence, floored at 0, and is synced inside the loop.
        // pj's own value is sent once, after the dialogue and panel steps.
        foreach (PnjManager mb in pj.faction.GetListFactionMembers())
        {
            mb.Influence -= 25;
            if (mb.Influence < 0) { mb.Influence = 0; }
            if (PhotonNetwork.IsConnected) { mb.photonView.RPC("SetInfluencePJ", RpcTarget.All, mb.Influence); }
        }

        int amount = 1;

        // The progression is added to, not set, so repeated calls accumulate one step each. The
        // dialogue shows the step with a percent sign.
        district.progression_CultureOpium += amount;
        // The promoter is replaced on each call, so the last character to act becomes the recorded
        // promoter.
        district.promoteur_CultureOpium = pj;

        // Reuses the global dialogue panel: the background is set, the fade panel text is cleared,
        // and only choice B is shown, carrying the localized button label.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.OpiumField;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PromoteOpiumCultureDone") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PromoteOpiumCultureDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PromoteOpiumCultureBtn");
        }

        // Rebuilds the district panel's action list and then calls SetUp, so the panel reflects
        // the district values changed above.
        if (dialogue)
        {
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }

        // RpcTarget.All also runs the setter on this client, which already holds the value, so
        // every client converges on the same number.
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }

        // District values go to OthersBuffered, which skips this client (already updated) and
        // keeps the call in Photon's buffer for players who join later. The promoter goes out as
        // pj.nom, a string, rather than the PnjManager reference.
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_CultureOpium", RpcTarget.OthersBuffered, district.progression_CultureOpium); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_CultureOpium", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Adds police-force progression to the district, paid with money and 500 of the faction's
    /// weapons. The step grows when pj shares both ethnicity and province with the district.
    /// </summary>
    public string IncreasePoliceForces(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 2;
        pj.Argent -= 50;
        // The weapon stock is floored at 0, so a faction with 200 weapons ends at 0 rather than
        // -300. Argent has no floor here.
        pj.faction.Armes -= 500;
        if (pj.faction.Armes < 0)
        {
            pj.faction.Armes = 0;
        }

        int amount = 1;

        //Bonus si solidarité ethnique
        if(pj.ethnie == district.ethnie && pj.province == district.province)
        {
            // A matching ethnicity and province turns the step from 1 into 21 and also gives pj 25
            // partisans.
            amount += 20;
            pj.Partisans += 25;
        }

        district.progression_IncreasePoliceForces += amount;
        district.promoteur_IncreasePoliceForces = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("IncreasePoliceForcesDone") + " " + amount.ToString() + "%";
            // In the solidarity case this assignment replaces the "done N%" text instead of
            // appending to it, so the number is not shown. The "100%" line is appended in both
            // cases.
            if(pj.ethnie == district.ethnie && pj.province == district.province)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("IncreasePoliceForcesDoneEthnicSolidarity");
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("IncreasePoliceForcesDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("IncreasePoliceForcesBtn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }

        // Influence is sent even though this method does not change it. Partisans, money and the
        // faction's weapon count go to all clients.
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.OthersBuffered, district.progression_IncreasePoliceForces); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_IncreasePoliceForces", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Extracts money from the district, with the amount drawn from its vitality and from the
    /// merchants' and gentry's relations with pj's faction. Those relations and the district's
    /// vitality then drop, and the revolt check is run.
    /// </summary>
    public string ForcedLoans(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 2;
        pj.Influence -= 25;
        // Both relation dictionaries are indexed by pj.faction, so a faction missing from either
        // one throws KeyNotFoundException. Example: vitalite 50, merchants 20 and gentry 30 give a
        // base amount of 100.
        int amount = district.vitalite + district.MerchantsRelationsFactions[pj.faction] + district.GentryRelationsFactions[pj.faction];
        if (pj.fourbe)
        {
            // A trait bonus rounds up; the gangman bonus below applies to the already increased
            // amount. Tracing 100: fourbe adds 20 to reach 120, and gamgman then adds
            // CeilToInt(30) to reach 150.
            amount += Mathf.CeilToInt(amount * 0.20f);
        }
        if (pj.gamgman)
        {
            amount += Mathf.CeilToInt(amount * 0.25f);
        }

        // The penalties come after the payout is computed, so the payout uses the relations as
        // they stood before this action. Moving these lines above the amount calculation would
        // shrink the payout by 20.
        district.GentryRelationsFactions[pj.faction] -= 10;
        district.MerchantsRelationsFactions[pj.faction] -= 10;
        district.ChangeVitalite(-5);
        // Called after both relation dictionaries and the vitality change, so the district's
        // faction relations are refreshed from the lowered values.
        district.SetAllRelationsWithFaction(pj.faction);

        district.UpdateCheckRevolte(true);

        // The whole computed amount goes to pj with no cap. The amount is also shown in the
        // dialogue, directly after the localized text.
        pj.Argent += amount;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ForcedLoansDone") + amount.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ForcedLoansDoneGangster");

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ForcedLoansBtn");
        }

        district.UpdateCheckRevolte(true);

        if (dialogue)
        {
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }

        // Only pj's values are sent here. The district relation and vitality changes are left to
        // the district methods called above.
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        return result;
    }

    /// <summary>
    /// A cheap defence project: 1 energy and 10 money buy a fixed 20-point step, so five calls take
    /// the counter from 0 to 100.
    /// </summary>
    public string WeaponRepareShop(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 1;
        pj.Argent -= 10;

        int amount = 20;

        district.progression_WeaponRepareShop += amount;
        district.promoteur_WeaponRepareShop = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WeaponRepareShopDone") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("WeaponRepareShopDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WeaponRepareShopBtn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_WeaponRepareShop", RpcTarget.OthersBuffered, district.progression_WeaponRepareShop); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_WeaponRepareShop", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Second arsenal tier: costs 4 energy, 100 influence and 1000 money, yet moves its progression
    /// by only 1 per call. Neither influence nor money is floored at zero.
    /// </summary>
    public string Arsenal2(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 4;
        pj.Influence -= 100;
        pj.Argent -= 1000;

        int amount = 1;

        district.progression_Arsenal2 += amount;
        district.promoteur_Arsenal2 = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("Arsenal2Done") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("Arsenal2Done100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("Arsenal2Btn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_Arsenal2", RpcTarget.OthersBuffered, district.progression_Arsenal2); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_Arsenal2", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Third arsenal tier: same flow as Arsenal2 with higher costs (500 influence, 3000 money) and
    /// the same 1-point step.
    /// </summary>
    public string Arsenal3(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 4;
        pj.Influence -= 500;
        pj.Argent -= 3000;

        int amount = 1;

        district.progression_Arsenal3 += amount;
        district.promoteur_Arsenal3 = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("Arsenal3Done") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("Arsenal3Done100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("Arsenal3Btn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_Arsenal3", RpcTarget.OthersBuffered, district.progression_Arsenal3); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_Arsenal3", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Advances justice reform by 25 points, reduced by 10 for each of pj's warlord, bandit and
    /// gangman traits.
    /// </summary>
    public string ReformeJustice(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 2;
        pj.Influence -= 25;

        int amount = 25;

        if (pj.warlord)
        {
            amount -= 10;
        }
        if (pj.bandit)
        {
            amount -= 10;
        }
        if (pj.gamgman)
        {
            amount -= 10;
        }
        // With one trait the step is 15 and with two it is 5. With all three it is 25 - 30 = -5,
        // which this branch turns into 1, so the progression never moves backwards. The value 0
        // cannot arise from these steps.
        if (amount < 0)
        {
            amount = 1;
        }

        district.progression_ReformeJustice += amount;
        district.promoteur_ReformeJustice = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReformeJusticeDone") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("ReformeJusticeDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReformeJusticeBtn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        // Partisans and money are sent although this method changes neither of them.
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_ReformeJustice", RpcTarget.OthersBuffered, district.progression_ReformeJustice); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_ReformeJustice", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Magistrate training uses the same trait-reduced step as ReformeJustice (25, 15, 5 or 1) and
    /// also costs 5 money.
    /// </summary>
    public string FormationMagistrats(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 2;
        pj.Influence -= 25;

        pj.Argent -= 5;

        int amount = 25;

        if (pj.warlord)
        {
            amount -= 10;
        }
        if (pj.bandit)
        {
            amount -= 10;
        }
        if (pj.gamgman)
        {
            amount -= 10;
        }
        if (amount < 0)
        {
            amount = 1;
        }

        district.progression_FormationMagistrats += amount;
        district.promoteur_FormationMagistrats = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FormationMagistratsDone") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("FormationMagistratsDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FormationMagistratsBtn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_FormationMagistrats", RpcTarget.OthersBuffered, district.progression_FormationMagistrats); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_FormationMagistrats", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Telegraph construction moves its progression by a fixed 10 per call for 1 energy and 10
    /// money, and it refreshes the economy list rather than the defence list.
    /// </summary>
    public string Telegraph(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 1;
        pj.Argent -= 10;

        int amount = 10;

        district.progression_Telegraph += amount;
        district.promoteur_Telegraph = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Coolies;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TelegraphDone") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("TelegraphDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TelegraphBtn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsEconomy(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_Telegraph", RpcTarget.OthersBuffered, district.progression_Telegraph); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_Telegraph", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Costs 25 money and 50 faction weapons, floored at 0. The step is 10, or 25 when pj has the
    /// police flag.
    /// </summary>
    public string AntiSmugglingBrigade(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 2;
        pj.Argent -= 25;
        pj.faction.Armes -= 50;
        if (pj.faction.Armes < 0)
        {
            pj.faction.Armes = 0;
        }

        // Example: a police-flagged character adds 25, so four calls move the counter from 0 to
        // 100; without the flag it takes ten calls.
        int amount = 10;

        if (pj.police)
        {
            amount += 15;
        }

        district.progression_AntiSmugglingBrigade += amount;
        district.promoteur_AntiSmugglingBrigade = pj;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AntiSmugglingBrigadeDone") + " " + amount.ToString() + "%";
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("AntiSmugglingBrigadeDone100%");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AntiSmugglingBrigadeBtn");
        }

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        if (PhotonNetwork.IsConnected) { pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes); }

        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_AntiSmugglingBrigade", RpcTarget.OthersBuffered, district.progression_AntiSmugglingBrigade); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setpromoteur_AntiSmugglingBrigade", RpcTarget.OthersBuffered, pj.nom); }

        return result;
    }

    /// <summary>
    /// Creates a provincial police unit in the district instead of adding progression. The unit's
    /// strength and appearance are computed right after the spawn call returns it.
    /// </summary>
    public string MobilizeProvincialPolice(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 1;
        pj.Influence -= 25;

        // The returned unit is used immediately, so a null return from the spawn manager would
        // throw on the next line.
        UniteCombattante unite = SpawnUnitsManager.manager.SpawnProvincialPolice(district, pj);
        unite.UpdateUniteStrenght();
        unite.SetApparence();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MobilizeProvincialPoliceDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MobilizeProvincialPoliceBtn");
        }

        // The map refresh runs after the unit exists and after the dialogue text is set, but
        // before the district panel is rebuilt.
        district.RefreshMapDisplay();

        if (dialogue)
        {
            districtpanel.instantiateActionsDefence(false);
            districtpanel.SetUp(district);
        }

        // The police-forces progression is sent as it already stands; nothing in this method
        // modifies it.
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("Setprogression_IncreasePoliceForces", RpcTarget.OthersBuffered, district.progression_IncreasePoliceForces); }

        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); }
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent); }

        return result;
    }

    /// <summary>
    /// Brings foreign relief to a district: it sets both mission flags and the relief flag, eases
    /// the drought and plague countdowns and the refugee count, lowers tradition, and improves pj's
    /// faction relations with three foreign powers.
    /// </summary>
    public string AskForeignRelief(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string result = "";

        pj.Energie -= 1;
        pj.Influence -= 25;

        // Both mission flags are set together on every call, whatever their earlier values.
        district.missionCatholique = true;
        district.missionProtestante = true;

        // Roads or railways give the larger effect: 50 off the drought countdown, 5 off plague and
        // 150 refugees, against 10, 2 and 75 without them. Example: 120 refugees end at 0 with
        // roads, and at 45 without.
        if (district.Roads || district.Railways)
        {
            district.droughCountDown -= 50;
            district.plagueCountDown -= 5;
            district.Refugees -= 150;
            if (district.Refugees < 0)
            {
                district.Refugees = 0;
            }
        }
        else
        {
            district.droughCountDown -= 10;
            district.plagueCountDown -= 2;
            district.Refugees -= 75;
            if (district.Refugees < 0)
            {
                district.Refugees = 0;
            }
        }

        // Tradition drops by 5 and is floored at 0, so a district at 3 ends at 0.
        district.tradition -= 5;
        if (district.tradition < 0)
        {
            district.tradition = 0;
        }

        district.ForeignRelief = true;

        // The three keys come from the shared setup object, and the faction's relation dictionary
        // must already contain each of them or the indexer throws.
        pj.faction.relationsFaction[SetUpAssociations.setup.UK] += 10;
        pj.faction.relationsFaction[SetUpAssociations.setup.France] += 10;
        pj.faction.relationsFaction[SetUpAssociations.setup.USA] += 10;

        // Runs after all three increments, so the faction's overall relation scores are recomputed
        // once from the updated dictionary.
        pj.faction.SetRelationScoreWithAllFactions();

        // Runs after the countdowns and refugee count are lowered, so the catastrophe state is
        // evaluated on the reduced values.
        district.UpdateAllCatastrophes();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RuralChina;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The text branch repeats the roads-or-railways test, so the message matches the
            // effect size applied above.
            if (district.Roads || district.Railways)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AskForeignReliefDone");
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("AskForeignReliefDoneB");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AskForeignReliefDoneLackofRoads");
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("AskForeignReliefDoneC");
            }


            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AskForeignReliefBtn");
        }

        // The map refresh follows the catastrophe update and the flag changes, so the map is
        // redrawn from the district's final state.
        district.RefreshMapDisplay();

        if (dialogue)
        {
            districtpanel.instantiateActionsForeign(false);
            districtpanel.SetUp(district);
        }

        // The flags, tradition and refugees go out as buffered RPCs; the countdowns went out with
        // UpdateAllCatastrophes. The faction relations are not sent by this method.
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("SetForeignRelief", RpcTarget.OthersBuffered, district.ForeignRelief); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("SetRefugees", RpcTarget.OthersBuffered, district.Refugees); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("SetTradition", RpcTarget.OthersBuffered, district.tradition); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("SetMissionsCatholiques", RpcTarget.OthersBuffered, district.missionCatholique); }
        if (PhotonNetwork.IsConnected) { district.photonView.RPC("SetMissionsProtestante", RpcTarget.OthersBuffered, district.missionProtestante); }


        // Only influence is sent for pj, since the energy change is not sent by any RPC in this
        // method.
        if (PhotonNetwork.IsConnected) { pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence); }

        return result;
    }
}
