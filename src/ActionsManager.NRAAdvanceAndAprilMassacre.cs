/*
 * Each public method carries out one association action for the character pj. It records pj as a
 * visitor, takes its costs, builds a roll or picks a branch, and changes pj, the association and
 * shared SetUpAssociations objects. It can then fill the dialogue panel and, when Photon is
 * connected, send the new values to clients by RPC. When dialogue is false the UI is skipped, and
 * most methods store the report with AddRapport instead. Each method returns that report string,
 * which stays empty in SpeedUpNRA, SlowDownNRA and ShareInfoGMD. Local state is always changed
 * before the RPCs that carry it.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    // Speed Up National Revolutionary Army
    public string SpeedUpNRA(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // The report string is never filled here, so this action returns an empty string and
        // leaves no report entry even when dialogue is false.
        string texterapport = "";

        association.AddVisiteur(pj);

        // Costs are paid before the roll. The relation is raised by 10 first, so the relation
        // tiers below read the new value: a relation of 40 becomes 50 and earns the +10 tier.
        pj.Energie -= 2;
        pj.Influence -= 5;
        association.RelationsInfluenceurs[pj] += 10;

        // Base roll. Every modifier below only adds, so the roll is at least 10 before
        // ScoreAffinite is added.
        int jetProgresNRA = 10;

        if (pj.officer)
        {
            jetProgresNRA += 5;
        }

        if (pj.faction == GMD)
        {
            jetProgresNRA += 5;
        }

        // The turn tiers exclude each other: turn 832 or later gives +20, turn 831 alone gives +5,
        // and earlier turns give nothing.
        if (GameSetUp.setup.Turn >= 832)
        {
            jetProgresNRA += 20;
        }
        else if (GameSetUp.setup.Turn >= 831)
        {
            jetProgresNRA += 5;
        }

        // Relation tiers: 50 or more gives +10, 25 to 49 gives +5, and below 25 gives nothing.
        if (association.RelationsInfluenceurs[pj] >= 50)
        {
            jetProgresNRA += 10;
        }
        else if (association.RelationsInfluenceurs[pj] >= 25)
        {
            jetProgresNRA += 5;
        }

        // Worked example: an officer (+5) of the GMD faction (+5) on turn 831 (+5), with relation
        // 20 raised to 30 (+5) and affinity 3, gives 10+5+5+5+5+3 = 33.
        jetProgresNRA += association.ScoreAffinite(pj);

        // Vitality is kept within 0..100. With the example roll of 33, a vitality of 60 becomes 93
        // and a vitality of 80 becomes 100.
        association.vitalite = Mathf.Clamp(association.vitalite + jetProgresNRA, 0, 100);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = BaiChongxi;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("BaiChongxi", true);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("BaiChongxi", "bio_BaiChongxi");
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Reaching 90 clears BaiChongxi's HorsJeu flag whether or not dialogue is shown. The same
        // threshold gates the SetHorsJeu RPC below.
        if (association.vitalite >= 90)
        {
            SetUpAssociations.setup.BaiChongxi.HorsJeu = false;
        }

        if (dialogue)
        {
            // The text follows the clamped vitality. 100 also opens option C; up to 50 shows text
            // A; 51 to 90 shows text B; 91 to 99 shows text C without the roll. The example's 93
            // takes the last branch. Exactly 90 shows text B even though HorsJeu was cleared.
            if (association.vitalite >= 100)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpeedUpNRADoneD", true) + jetProgresNRA;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpeedUpNRABtnB", true);
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("SpeedUpNRABtnC", true);
                DialoguesManager.manager.SetInfobulleC("SpeedUpNRAInfobulle", true);
            }
            else if (association.vitalite <= 50)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpeedUpNRADoneA", true) + jetProgresNRA;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpeedUpNRABtn", true);
            }
            else if (association.vitalite <= 90)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpeedUpNRADoneB", true) + jetProgresNRA;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpeedUpNRABtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpeedUpNRADoneC", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpeedUpNRABtn", true);
            }
        }

        // Only the values changed here are broadcast. Energie is lowered locally but never sent.
        // The SetHorsJeu(false) RPC is sent only when vitality reached 90.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            if (association.vitalite >= 90)
            {
                SetUpAssociations.setup.BaiChongxi.photonView.RPC("SetHorsJeu", RpcTarget.All, false);
            }
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            // The association panel is refreshed only for interactive calls, after all local
            // values are final.
            associationpanel.SetUp();
        }

        return texterapport;
    }

    // Slow Down National Revolutionary Army
    public string SlowDownNRA(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // This mirrors SpeedUpNRA: same costs and same +10 relation gain, but every modifier
        // subtracts. The roll is therefore -10 or lower before the affinity term.
        string texterapport = "";

        association.AddVisiteur(pj);

        pj.Energie -= 2;
        pj.Influence -= 5;
        association.RelationsInfluenceurs[pj] += 10;

        int jetProgresNRA = -10;

        if (pj.officer)
        {
            jetProgresNRA -= 5;
        }

        if (pj.faction == GMD)
        {
            jetProgresNRA -= 5;
        }

        if (GameSetUp.setup.Turn >= 832)
        {
            jetProgresNRA -= 20;
        }
        else if (GameSetUp.setup.Turn >= 831)
        {
            jetProgresNRA -= 5;
        }

        // The relation tiers use the value already raised by 10 above, just as SpeedUpNRA does.
        if (association.RelationsInfluenceurs[pj] >= 50)
        {
            jetProgresNRA -= 10;
        }
        else if (association.RelationsInfluenceurs[pj] >= 25)
        {
            jetProgresNRA -= 5;
        }

        // Affinity is subtracted here. Example: officer (-5), relation 30 (-5) and affinity 2 give
        // -10-5-5-2 = -22.
        jetProgresNRA -= association.ScoreAffinite(pj);

        // The lower bound is 1, so slowing never brings vitality to 0: a vitality of 15 with a
        // roll of -22 ends at 1.
        association.vitalite = Mathf.Clamp(association.vitalite + jetProgresNRA, 1, 100);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = BaiChongxi;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("BaiChongxi", true);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("BaiChongxi", "bio_BaiChongxi");
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
        {
            // There is a single outcome text. The number appended is the roll, which is negative,
            // e.g. -22.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SlowDownNRADone", true) + jetProgresNRA;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SlowDownNRABtn", true);
        }

        // There is no HorsJeu change here, so only influence, relation and vitality are broadcast.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return texterapport;
    }

    // Shanghai Soviet
    public string ShanghaiSoviet(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Marks a soviet as created on this association, strengthens
        // GouvernementMunicipalProvisoirShanghai, and turns the association's vitality into
        // partisans for pj.
        string texterapport = "";

        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(5, association);

        pj.Energie -= 2;
        pj.Influence -= 5;

        association.SovietCreated = true;
        // This +10 is added without a clamp. The resulting value reaches all clients through the
        // SetVitalite RPC below.
        SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite += 10;
        // The relation change is aimed at every character of pj's own faction, looked up by the
        // faction's nom.
        SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 10);

        // Partisans grow by the full current vitality, e.g. a vitality of 70 adds 70 partisans.
        // The association's vitality itself is left unchanged.
        pj.Partisans += association.vitalite;

        // The recruited unit is optional. Its local change here and its RPCs below share the same
        // null check, so a missing unit skips both.
        if (association.unitRecrut1 != null)
        {
            association.unitRecrut1.ChangeMoral(1, 0, true);
            association.unitRecrut1.manpower += 100;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShanghaiSovietDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShanghaiSovietBtn", true);
        }

        // The report is built in every case. With dialogue false it is also stored locally through
        // AddRapport.
        texterapport = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("ShanghaiSovietAI", true);

        if (!dialogue)
        {
            association.AddRapport(texterapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            if (association.unitRecrut1 != null)
            {
                association.unitRecrut1.photonView.RPC("SetMoral", RpcTarget.All, association.unitRecrut1.moral);
                association.unitRecrut1.photonView.RPC("SetManpower", RpcTarget.All, association.unitRecrut1.manpower);
            }
            // The report and the soviet flag go to Others because the local copy is already set
            // here, while vitalities go to All.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, texterapport);
            SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetMajorReport", RpcTarget.Others, texterapport);
            association.photonView.RPC("SeSovietCreated", RpcTarget.Others, true);
            SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.photonView.RPC("SetVitalite", RpcTarget.All, SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.vitalite);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return texterapport;
    }

    // Anti-british Protest
    public string AntiBritishProtest(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Scores a protest from vitality, relation and pj's traits, then applies one of three
        // reward tiers. It costs one energy and no influence.
        string texterapport = "";

        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(20, association);

        pj.Energie--;

        // Each tenth is floored on its own: vitality 47 gives 4 and relation 58 gives 5, a
        // starting score of 9.
        int jetProtestationAntiBritish = Mathf.FloorToInt(association.vitalite * 0.1f);
        jetProtestationAntiBritish += Mathf.FloorToInt(association.RelationsInfluenceurs[pj] * 0.1f);

        // Trait modifiers stack: charismatique +5, flamboyant +3, idealiste +3, fade -5.
        if (pj.charismatique)
        {
            jetProtestationAntiBritish += 5;
        }

        if (pj.flamboyant)
        {
            jetProtestationAntiBritish += 3;
        }

        if (pj.idealiste)
        {
            jetProtestationAntiBritish += 3;
        }

        if (pj.fade)
        {
            jetProtestationAntiBritish -= 5;
        }

        // In Canton or HongKong a score above 20 is forced down to 11. It then lands in the
        // ordinary success tier and the dialogue shows the success text, not the hyper-success
        // one.
        if (jetProtestationAntiBritish > 20)
        {
            if (association.localization == SetUpAssociations.setup.Canton || association.localization == SetUpAssociations.setup.HongKong)
            {
                jetProtestationAntiBritish = 11;
            }
        }

        // Example: vitality 80 and relation 60 give 8+6, and charismatique plus flamboyant add 8,
        // making 22. That takes this branch when ConcessionsReturned is false in pj's location.
        // Otherwise 22 falls to the next branch, whose effects are the same.
        if (jetProtestationAntiBritish > 20 && pj.Localisation.ConcessionsReturned == false) // hyper succès (succès critique)
        {
            pj.Influence += 5;
            pj.Partisans += 25;
            association.vitalite = Mathf.Clamp(association.vitalite + 10, 0, 100);
            pj.faction.relationsFaction[SetUpAssociations.setup.UK] -= 5;
        }
        else if (jetProtestationAntiBritish > 10) // succès
        {
            pj.Influence += 5;
            pj.Partisans += 25;
            association.vitalite = Mathf.Clamp(association.vitalite + 10, 0, 100);
            pj.faction.relationsFaction[SetUpAssociations.setup.UK] -= 5;
        }
        else // faible succès
        {
            // The low tier gives small gains and leaves the faction's relation with UK unchanged.
            pj.Influence += 1;
            pj.Partisans += 5;
            association.vitalite = Mathf.Clamp(association.vitalite + 2, 0, 100);
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The text tier reads only the score, not ConcessionsReturned, so any score above 20
            // shows the hyper-success text and option C.
            if (jetProtestationAntiBritish > 20)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AntiBritishProtestDoneHyperSuccess", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AntiBritishProtestBtnB", true);
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("AntiBritishProtestBtnC", true);
                DialoguesManager.manager.SetInfobulleC("AntiBritishProtestBtnCinfobulle", true);
            }
            else if (jetProtestationAntiBritish > 10)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AntiBritishProtestDoneSuccess", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AntiBritishProtestBtnB", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AntiBritishProtestDoneFailure", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AntiBritishProtestBtnB", true);
            }
        }

        texterapport = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("AntiBritishProtestAI", true);

        if (!dialogue)
        {
            association.AddRapport(texterapport);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, texterapport);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            // The UK relation is sent on every run, including the low tier where it did not
            // change.
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[SetUpAssociations.setup.UK], SetUpAssociations.setup.UK.nom);
        }

        return texterapport;
    }

    // Seize the Pickets' Weapons
    public string SeizePicketsWeapons(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Moves part of the unit's guns to pj's faction. It requires association.unitRecrut1 to be
        // non-null, since its guns are read directly.
        string texterapport = "";

        pj.Energie -= 1;
        pj.Influence -= 5;

        association.AddVisiteur(pj);

        int jetSaisirArmes = Mathf.FloorToInt(association.unitRecrut1.guns * 0.5f);

        if (association.unitRecrut1.WeaponsHidden)
        {
            jetSaisirArmes = Mathf.FloorToInt(jetSaisirArmes * 0.5f);
        }

        // Both trait checks guard against a null Controller, and a controller with both traits
        // gets both reductions.
        if (association.unitRecrut1.Controller != null && association.unitRecrut1.Controller.fourbe)
        {
            jetSaisirArmes = Mathf.FloorToInt(jetSaisirArmes * 0.5f);
        }

        if (association.unitRecrut1.Controller != null && association.unitRecrut1.Controller.pragmatique)
        {
            jetSaisirArmes = Mathf.FloorToInt(jetSaisirArmes * 0.8f);
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The comparison uses the guns count before the seizure is subtracted. With 30 guns,
            // an unmodified seizure of 15 is not below 12, so text B shows. A reduced 2 is below
            // 12, and so is a seizure of 0 (1 gun floors to 0), so the first text shows.
            if (jetSaisirArmes < association.unitRecrut1.guns * 0.4 || jetSaisirArmes <= 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SeizePicketsWeaponsDone", true) + jetSaisirArmes;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SeizePicketsWeaponsBtnB", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SeizePicketsWeaponsB", true) + jetSaisirArmes;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SeizePicketsWeaponsBtnB", true);
            }
        }

        // WeaponsHidden is set after the seizure, so a repeat seizure on the same unit is halved
        // again. For example, 15 remaining guns give 7, then 3.
        association.unitRecrut1.guns -= jetSaisirArmes;
        pj.faction.Armes += jetSaisirArmes;
        association.unitRecrut1.WeaponsHidden = true;

        texterapport = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("SeizePicketsWeaponsAI", true);

        if (!dialogue)
        {
            association.AddRapport(texterapport);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, texterapport);
            association.unitRecrut1.photonView.RPC("SetGuns", RpcTarget.All, association.unitRecrut1.guns);
            pj.faction.photonView.RPC("SetArmes", RpcTarget.All, pj.faction.Armes);
            // WeaponsHidden is sent to Others because it is already true locally.
            association.unitRecrut1.photonView.RPC("SetWeaponsHidden", RpcTarget.Others, true);
        }

        return texterapport;
    }

    // Mutual Progress Henchmen
    public string MutualProgressHenchmen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Makes pj the controller of the first free ThugsGreengang unit, checking A, B, C and D in
        // that order, and places that unit in Shanghai.
        string texterapport = "";

        association.AddVisiteur(pj);

        // The costs are paid whether or not a free unit exists. If all four units already have a
        // controller, nothing is assigned and the main text is left as it was.
        pj.Influence -= 20;
        pj.Argent -= 50;
        pj.Energie -= 1;

        if (SetUpAssociations.setup.ThugsGreengangA.Controller == null)
        {
            SetUpAssociations.setup.ThugsGreengangA.Controller = pj;
            SetUpAssociations.setup.ThugsGreengangA.province = SetUpAssociations.setup.Shanghai;
            // The province is set before TransferUprisingLocationsDatas is called, so that call
            // runs with Shanghai already assigned.
            SetUpAssociations.setup.ThugsGreengangA.TransferUprisingLocationsDatas();

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MutualProgressHenchmenDoneA", true);
            }
        }
        else if (SetUpAssociations.setup.ThugsGreengangB.Controller == null)
        {
            SetUpAssociations.setup.ThugsGreengangB.Controller = pj;
            SetUpAssociations.setup.ThugsGreengangB.province = SetUpAssociations.setup.Shanghai;
            SetUpAssociations.setup.ThugsGreengangB.TransferUprisingLocationsDatas();

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MutualProgressHenchmenDoneB", true);
            }
        }
        else if (SetUpAssociations.setup.ThugsGreengangC.Controller == null)
        {
            SetUpAssociations.setup.ThugsGreengangC.Controller = pj;
            SetUpAssociations.setup.ThugsGreengangC.province = SetUpAssociations.setup.Shanghai;
            SetUpAssociations.setup.ThugsGreengangC.TransferUprisingLocationsDatas();

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MutualProgressHenchmenDoneC", true);
            }
        }
        else if (SetUpAssociations.setup.ThugsGreengangD.Controller == null)
        {
            SetUpAssociations.setup.ThugsGreengangD.Controller = pj;
            SetUpAssociations.setup.ThugsGreengangD.province = SetUpAssociations.setup.Shanghai;
            SetUpAssociations.setup.ThugsGreengangD.TransferUprisingLocationsDatas();

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MutualProgressHenchmenDoneD", true);
            }

            // Action1 is cleared only when the last slot, D, is taken.
            association.Action1 = null;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MutualProgressHenchmenBtn", true);
        }

        texterapport = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("MutualProgressHenchmenAI", true);

        if (!dialogue)
        {
            association.AddRapport(texterapport);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        if (PhotonNetwork.IsConnected)
        {
            // Controllers and provinces of the units are changed only locally here. The RPCs carry
            // influence, money and the report.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, texterapport);
        }

        return texterapport;
    }

    // Massacre du 12 avril 1927
    public string MassacreCommunistes(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // pj loses 25 partisans and two energy. The association's relation with characters of
        // factionCommuniste drops by 30, its vitality falls by 20, and it is flagged InShamble.
        string texterapport = "";

        association.AddVisiteur(pj);

        pj.Partisans -= 25;
        pj.Energie -= 2;
        association.ChangeRelationWithAllCharactersFromFaction("factionCommuniste", -30);
        association.vitalite -= 20;

        // Vitality is floored at 1: a vitality of 15 minus 20 gives -5, which is reset to 1.
        if (association.vitalite <= 0)
        {
            association.vitalite = 1;
        }

        // Runs once per Communists member found in pj's location. If none are found, no
        // intelligence changes.
        foreach (PnjManager PJcible in Communists.GetListFactionMembersInProvince(pj.Localisation))
        {
            PJcible.changeIntelligenceForAllInFaction(15, "factionBandeVerte");
        }

        association.InShamble = true;

        if (association.unitRecrut1 != null && association.unitRecrut1.manpower > 0)
        {
            // Manpower is halved rounding up, e.g. 7 becomes 4 and 1 stays 1, so a unit with
            // manpower keeps at least 1. Its RPC is sent right away inside this block.
            association.unitRecrut1.manpower = Mathf.CeilToInt(association.unitRecrut1.manpower * 0.5f);

            if (PhotonNetwork.IsConnected)
            {
                association.unitRecrut1.photonView.RPC("SetManpower", RpcTarget.All, association.unitRecrut1.manpower);
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MassacreCommunistesDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MassacreCommunistesBtn", true);
        }

        texterapport = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("MassacreCommunistesAI", true);

        if (!dialogue)
        {
            association.AddRapport(texterapport);
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        if (PhotonNetwork.IsConnected)
        {
            // Partisans, report, vitality and InShamble are sent here. Manpower was already sent
            // above.
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, texterapport);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            association.photonView.RPC("SetInShamble", RpcTarget.All, association.InShamble);
        }

        return texterapport;
    }

    // Niu Yongjian's secret intelligence source
    public string ShareInfoGMD(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Trades information with NiuYongjian if he is in pj's location and neither dead nor
        // arrested. How much is gained depends on the association's best relation with GMD.
        string texterapport = "";

        association.AddVisiteur(pj);

        pj.Energie--;

        // When any check fails, only the energy and the visit are spent. The RPCs below still run
        // and resend the unchanged values.
        if (SetUpAssociations.setup.NiuYongjian.Localisation != pj.Localisation || SetUpAssociations.setup.NiuYongjian.isDead || SetUpAssociations.setup.NiuYongjian.Arrested)
        {
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShareInfoGMDFail", true);
            }
        }
        else if (association.GetFactionMaxRelation(GMD) < 20)
        {
            // Relation and intelligence rise by 10 in both directions, each capped at 100, e.g. 95
            // becomes 100.
            pj.relationsPJ[SetUpAssociations.setup.NiuYongjian] += 10;
            pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian] += 10;

            if (pj.relationsPJ[SetUpAssociations.setup.NiuYongjian] > 100)
            {
                pj.relationsPJ[SetUpAssociations.setup.NiuYongjian] = 100;
            }

            if (pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian] > 100)
            {
                pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian] = 100;
            }

            SetUpAssociations.setup.NiuYongjian.relationsPJ[pj] += 10;
            SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj] += 10;

            if (SetUpAssociations.setup.NiuYongjian.relationsPJ[pj] > 100)
            {
                SetUpAssociations.setup.NiuYongjian.relationsPJ[pj] = 100;
            }

            if (SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj] > 100)
            {
                SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj] = 100;
            }

            association.ChangeRelationWithAllCharactersFromFaction(SetUpAssociations.setup.NiuYongjian.faction.nom, 5);

            // The extra +2 toward Communists characters applies only while Communists and GMD are
            // allied.
            if (SetUpAssociations.setup.Communists.CheckAlliance(SetUpAssociations.setup.GMD))
            {
                association.ChangeRelationWithAllCharactersFromFaction(SetUpAssociations.setup.Communists.nom, 2);
            }

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShareInfoGMDDone", true);
        }
        else
        {
            // The small gain is +2 each way with the same cap of 100, plus +1 with NiuYongjian's
            // faction, and no Communists bonus.
            pj.relationsPJ[SetUpAssociations.setup.NiuYongjian] += 2;
            pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian] += 2;

            if (pj.relationsPJ[SetUpAssociations.setup.NiuYongjian] > 100)
            {
                pj.relationsPJ[SetUpAssociations.setup.NiuYongjian] = 100;
            }

            if (pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian] > 100)
            {
                pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian] = 100;
            }

            SetUpAssociations.setup.NiuYongjian.relationsPJ[pj] += 2;
            SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj] += 2;

            if (SetUpAssociations.setup.NiuYongjian.relationsPJ[pj] > 100)
            {
                SetUpAssociations.setup.NiuYongjian.relationsPJ[pj] = 100;
            }

            if (SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj] > 100)
            {
                SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj] = 100;
            }

            association.ChangeRelationWithAllCharactersFromFaction(SetUpAssociations.setup.NiuYongjian.faction.nom, 1);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShareInfoGMDDonepoorInfo", true);
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShareInfoGMDBtn", true);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Both sides of the pair are sent, so each character's relation and intelligence
            // toward the other match on every client.
            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, SetUpAssociations.setup.NiuYongjian.nom, pj.relationsPJ[SetUpAssociations.setup.NiuYongjian]);
            SetUpAssociations.setup.NiuYongjian.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.NiuYongjian.relationsPJ[pj]);

            pj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pj.IntelligencePJs[SetUpAssociations.setup.NiuYongjian], SetUpAssociations.setup.NiuYongjian.nom);
            SetUpAssociations.setup.NiuYongjian.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, SetUpAssociations.setup.NiuYongjian.IntelligencePJs[pj], pj.nom);
        }

        return texterapport;
    }
}
