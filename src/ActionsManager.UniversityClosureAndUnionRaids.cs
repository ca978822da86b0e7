/*
 * Carries out one association action per method for a character (pj) acting on an association.
 * Each method charges the character's costs, records the visit, changes vitality, relations or
 * flags with clamping, and builds a localized report string. When dialogue is true it fills the
 * dialogue screen and refreshes the association panel; when false the report is usually added to
 * the association's log instead. When Photon is connected, the changed values are sent as absolute
 * numbers over RPCs. AskUniversityClosure and CloseUniversity each install the other as the
 * association's next action, so the university toggles between two locations.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Realtime;
using ExitGames.Client.Photon;
using UnityEngine.EventSystems;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Costs 1 energy and 25 influence, lowers vitality by 20 and pj's relation by 25 (both floored
    /// at 0), and lowers every province's student–warlord relation by 15. It then marks the
    /// association as in shambles, moves its map button, clears InternationalSettlement and
    /// relocates the university to "Zhabei". For example, vitality 12 becomes -8 and is then
    /// floored to 0.
    /// </summary>
    public string AskUniversityClosure(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Influence -= 25;

        association.AddVisiteur(pj);

        association.vitalite -= 20;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        association.RelationsInfluenceurs[pj] -= 25;
        if (association.RelationsInfluenceurs[pj] < 0)
        {
            association.RelationsInfluenceurs[pj] = 0;
        }

        foreach(Province p in ListManager.manager.GetListProvinces())
        {
            p.rel_warlords_students -= 15;
            if (p.rel_warlords_students < 0)
            {
                p.rel_warlords_students = 0;
            }

            // The local province value is already updated above, so only the other clients receive
            // the new value.
            if (PhotonNetwork.IsConnected)
            {
                p.photonView.RPC("SetRelStudentsWarlords", RpcTarget.Others, p.rel_warlords_students);
            }
        }

        association.InShamble = true;

        association.OnMapBtn.transform.localPosition = new Vector3(-0.65f, 4.81f, 0);

        association.InternationalSettlement = false;

        // Both action slots now point to CloseUniversity, so the next visit offers the opposite
        // toggle. The slots change only in dialogue mode; the AI path leaves them as they were.
        if (dialogue)
        {
            association.Action0 = SetUpAssociations.setup.CloseUniversity;
            association.Action1 = SetUpAssociations.setup.CloseUniversity;
        }

        // Shows a single-choice screen: only choice B is visible, and it is labelled with the
        // closure button text below.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AskUniversityClosureDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AskUniversityClosureBtn");
        }

        // The report is built in both modes, but only the AI path stores it in the association's
        // log; in dialogue mode it is only returned.
        rapport = I18n.DisplayText("AskUniversityClosureIA"); 
        if(dialogue == false)
        {
            association.AddRapport(rapport);
        }

        // RpcTarget.All includes this client, so each value is resent as an absolute number and
        // applied here again. Energy is not synchronized by this method.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);

            // The relocation goes out only as an RPC. When offline, this method never calls it,
            // and only the arrow blink runs.
            photonView.RPC("RelocateUniversity", RpcTarget.All, "Zhabei");
        }
        else
        {
            association.MakeArrowBlink();
        }

        // The panel is refreshed last, after every value it shows has been changed.
        if(dialogue) associationpanel.SetUp();

        return rapport;
    }


    /// <summary>
    /// Mirrors AskUniversityClosure, but with no influence cost. It sets InternationalSettlement to
    /// true, moves the map button to a different spot, installs AskUniversityClosure in both action
    /// slots and relocates the university to "Concessions". Influence is unchanged here, so no
    /// SetInfluencePJ RPC is sent.
    /// </summary>
    public string CloseUniversity(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;

        association.AddVisiteur(pj);

        association.vitalite -= 20;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        association.RelationsInfluenceurs[pj] -= 25;
        if (association.RelationsInfluenceurs[pj] < 0)
        {
            association.RelationsInfluenceurs[pj] = 0;
        }

        foreach (Province p in ListManager.manager.GetListProvinces())
        {
            p.rel_warlords_students -= 15;
            if (p.rel_warlords_students < 0)
            {
                p.rel_warlords_students = 0;
            }

            if (PhotonNetwork.IsConnected)
            {
                p.photonView.RPC("SetRelStudentsWarlords", RpcTarget.Others, p.rel_warlords_students);
            }
        }

        association.InShamble = true;

        // The button position differs from the one set in AskUniversityClosure, so the marker
        // follows the university's current location.
        association.OnMapBtn.transform.localPosition = new Vector3(-0.726f, 1.013f, 0);

        association.InternationalSettlement = true;

        if (dialogue)
        {
            association.Action0 = SetUpAssociations.setup.AskUniversityClosure;
            association.Action1 = SetUpAssociations.setup.AskUniversityClosure;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CloseUniversityDone");
            // The button label reuses the AskUniversityClosure key rather than a
            // CloseUniversity-specific one.
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AskUniversityClosureBtn");
        }

        rapport = I18n.DisplayText("CloseUniversityIA");
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);

            photonView.RPC("RelocateUniversity", RpcTarget.All, "Concessions");
        }
        else
        {
            association.MakeArrowBlink();
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 1 energy and 25 partisans. The result depends on whether a recruited union unit stands
    /// guard. With no guard, vitality falls by 5 and the association is put in shambles. With a
    /// guard, the raid meets a picket: vitality falls by only 1, and in dialogue mode Action3 is
    /// cleared.
    /// </summary>
    public string RaidUnion(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Partisans -= 25;

        association.AddVisiteur(pj);

        // The checks run left to right and stop at the first false one, so a null unitRecrut1 or
        // Controller is never dereferenced. The unit counts only when manpower is above 25. A
        // controlled unit with manpower 25 still leaves UnionInAction true, while manpower 30
        // makes it false.
        bool UnionInAction = true;
        if (association.unitRecrut1 != null && association.unitRecrut1.Controller != null && association.unitRecrut1.manpower > 25)
        {
            UnionInAction = false;
        }

        if (UnionInAction)
        {
            association.vitalite -= 5;

            association.InShamble = true;
        }
        else
        {
            association.vitalite -= 1;
            if (dialogue)
            {
                association.Action3 = null;
            }
        }

        // One floor at 0 covers both branches, because either branch can push vitality below zero.
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Dialogue mode sets the screen text and the report from the same branch. The AI block
        // below picks the same report keys and also logs the report.
        if (dialogue)
        {
            if (UnionInAction)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaidUnionDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RaidUnionBtn");

                rapport = I18n.DisplayText("RaidUnionIA");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaidUnionPicket");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RaidUnionPicketBtn");

                rapport = I18n.DisplayText("RaidUnionPicketIA");
            }
        }
        
        if(dialogue == false)
        {
            if (UnionInAction)
            {
                rapport = I18n.DisplayText("RaidUnionIA");
            }
            else
            {
                rapport = I18n.DisplayText("RaidUnionPicketIA");
            }

            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Influence is resent even though this method does not change it. InShamble is sent as
            // it currently stands, so in the picket case it keeps whatever value it had before.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);

            association.photonView.RPC("SetInShamble", RpcTarget.All, association.InShamble);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 3 energy, 3 partisans and 25 influence. It marks the association as created, raises
    /// pj's relation by 50 and vitality by 15 (both capped at 100), and raises the relation of each
    /// member of pj's faction by 1. It then removes FoundAssociation from the offered actions so
    /// the association cannot be founded twice. A relation of 60 becomes 110 and is capped to 100.
    /// </summary>
    public string FoundAssociation(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 3;
        pj.Partisans -= 3;
        pj.Influence -= 25;

        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(15, association);

        association.notCreated = false;

        association.RelationsInfluenceurs[pj] += 50;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        association.vitalite += 15;
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
        }

        // If pj is among the faction members, pj receives this +1 on top of the +50 and is capped
        // again.
        foreach (PnjManager memberPJ in pj.faction.GetListFactionMembers())
        {
            association.RelationsInfluenceurs[memberPJ] += 1;
            if (association.RelationsInfluenceurs[memberPJ] > 100)
            {
                association.RelationsInfluenceurs[memberPJ] = 100;
            }
        }

        // This is removed in both modes, unlike the toggle actions above, which only change their
        // slots in dialogue mode.
        association.UnsetSpecificAction(SetUpAssociations.setup.FoundAssociation);
        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FoundAssociationDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FoundAssociationBtn");
        }

        // The character's name goes through I18n as a key and is placed before the localized
        // report text.
        rapport = I18n.DisplayText(pj.nom) + " " + I18n.DisplayText("FoundAssociationIA");
        if (dialogue == false)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            // The major report and the creation flag go only to the other clients, because
            // notCreated and the report were already handled locally. Of the relations, only pj's
            // is broadcast; the +1 changes for faction members are not sent here.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, rapport);

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);

            association.photonView.RPC("CreateAssociation", RpcTarget.Others);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 1 energy and 5 influence and lowers vitality by 5 (floored at 0). Every faction other
    /// than pj's loses 10 relation with this association, applied by faction name.
    /// </summary>
    public string CalmDownWorkers(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Influence -= 5;

        association.AddVisiteur(pj);

        association.vitalite -= 5;
        if (association.vitalite < 0)
        {
            association.vitalite = 0;
        }

        foreach (FactionManager faction in ListManager.manager.GetListFactions())
        {
            // The comparison is by reference, so pj's own faction is skipped and every other
            // faction in the list is penalized.
            if (faction != pj.faction) association.ChangeRelationWithAllCharactersFromFaction(faction.nom, -10);
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CalmDownWorkersDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CalmDownWorkersBtn");
        }

        rapport = I18n.DisplayText("CalmDownWorkersIA");
        if (dialogue == false)
        {
            // This action writes to the minor log (AddRapportMineur), and other clients receive it
            // through SetMinorReport rather than the major-report RPC.
            association.AddRapportMineur(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);

            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 1 energy and 5 influence, sets CCPswornBrothers and raises the relation of every
    /// character in the faction named "factionBandeVerte" by 10. Action4 is cleared only in
    /// dialogue mode, so the AI path can pick this action again.
    /// </summary>
    public string DrinkRosterBlood(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Influence -= 5;

        association.AddVisiteur(pj);

        association.CCPswornBrothers = true;

        if (dialogue)
        {
            association.Action4 = null;
        }

        // The faction is addressed by its name string, the same way the loops in CalmDownWorkers
        // and HelpTheWorkers pass faction.nom.
        association.ChangeRelationWithAllCharactersFromFaction("factionBandeVerte", 10);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DrinkRosterBloodDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DrinkRosterBloodBtn");
        }

        rapport = I18n.DisplayText("DrinkRosterBloodIA");
        if (dialogue == false)
        {
            association.AddRapportMineur(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 1 energy and 1 partisan and raises pj's relation by an amount that is larger when the
    /// current relation is lower, plus role bonuses, capped at 100. It writes no report and returns
    /// an empty string in both modes.
    /// </summary>
    public string PlaceInformants(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        association.AddVisiteur(pj);

        pj.Energie -= 1;
        pj.Partisans -= 1;

        // The starting 1 is replaced in every branch. The tiers are: 75 and above gives 1, 50–74
        // gives 2, 25–49 gives 5, and below 25 gives 25.
        int relationplus = 1;
        if(association.RelationsInfluenceurs[pj] >= 75)
        {
            relationplus = 1;
        }
        else if (association.RelationsInfluenceurs[pj] >= 50)
        {
            relationplus = 2;
        }
        else if (association.RelationsInfluenceurs[pj] >= 25)
        {
            relationplus = 5;
        }
        else
        {
            relationplus = 25;
        }

        // The police bonus is 5 when both sides are police and 2 when only pj is. The
        // factory/unionist, spy and gamgman bonuses add up independently. For example, relation 20
        // with a police pj at a police association who is also a spy: 25+5+2 = 32, so 20 becomes
        // 52.
        if (association.police && pj.police)
        {
            relationplus += 5;
        }
        else if (pj.police)
        {
            relationplus += 2;
        }

        if (association.factory && pj.unionist)
        {
            relationplus += 5;
        }

        if (pj.spy)
        {
            relationplus += 2;
        }

        if (pj.gamgman)
        {
            relationplus += 2;
        }

        association.RelationsInfluenceurs[pj] += relationplus;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);


            // The computed gain is appended to the localized text so the player sees the number.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PlaceInformantsDone") + relationplus;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PlaceInformantsBtn");
        }

        if (PhotonNetwork.IsConnected)
        {
            // Influence is resent unchanged. Energy is not synced here.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 1 energy and 5 money, gives 2 influence and raises pj's relation by 5 (capped at 100).
    /// Every other faction loses 3 relation with this association.
    /// </summary>
    public string HelpTheWorkers(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Argent -= 5;
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(1, association);

        // The influence gain comes after the costs; influence has no cap in this method.
        pj.Influence += 2;

        association.RelationsInfluenceurs[pj] += 5;
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        foreach (FactionManager faction in ListManager.manager.GetListFactions())
        {
            if (faction != pj.faction) association.ChangeRelationWithAllCharactersFromFaction(faction.nom, -3);
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HelpTheWorkersDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HelpTheWorkersBtn");
        }

        // This report key ends in "AI", while the other actions in this file use "IA".
        rapport = I18n.DisplayText("HelpTheWorkersAI");
        if (dialogue == false)
        {
            association.AddRapportMineur(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }

    /// <summary>
    /// Costs 1 energy, 5 money and 5 influence and grants partisans based on pj's relation, which
    /// this method reads but does not change. The base is 5, plus 15 at 90 or above, 10 at 75–89
    /// and 5 at 50–74. A relation of 40 or below overrides the total to 2.
    /// </summary>
    public string GreenGangHenchmen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Argent -= 5;
        pj.Influence -= 5;

        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(1, association);

        int partisansplus = 5;
        if(association.RelationsInfluenceurs[pj] >= 90)
        {
            partisansplus += 15;
        }
        else if  (association.RelationsInfluenceurs[pj] >= 75)
        {
            partisansplus += 10;
        }
        else if (association.RelationsInfluenceurs[pj] >= 50)
        {
            partisansplus += 5;
        }

        // This override is checked after the tiers. Relation 40 gives 2, relation 45 keeps the
        // base 5, and relation 80 gives 15.
        if (association.RelationsInfluenceurs[pj] <= 40)
        {
            partisansplus = 2;
        }

        pj.Partisans += partisansplus;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // With a low relation, the screen offers follow-up conversation nodes instead of
            // closing. Choice B is always shown. Choice A appears only if influence is still at
            // least 25 after this action's cost, and choice C only if partisans are at least 5
            // after the gain.
            if (association.RelationsInfluenceurs[pj] <= 40)
            {
                // These checks use values after the costs above. Influence of 28 before the action
                // becomes 23, so choice A stays hidden.
                if (pj.Influence >= 25)
                {
                    DialoguesActions.conv.ObjetChoixA.SetActive(true);
                }

                if (pj.Partisans >= 5)
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(true);
                }

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GreenGangHenchmenDoneBof");
                DialoguesManager.manager.TexteChoixA.text = I18n.DisplayText("GreenGangHenchmenBtnA");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreenGangHenchmenBtnB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("GreenGangHenchmenBtnC");

                // The empty current node plus the A/B/C codes route each button to its follow-up
                // node. The tooltips explain each option.
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationA = "GreenGangHenchmenA";
                DialoguesManager.manager.codeNoeudConversationB = "GreenGangHenchmenB";
                DialoguesManager.manager.codeNoeudConversationC = "GreenGangHenchmenC";
                DialoguesManager.manager.SetInfobulleA("GreenGangHenchmenInfobulleA");
                DialoguesManager.manager.SetInfobulleB("GreenGangHenchmenInfobulleB");
                DialoguesManager.manager.SetInfobulleC("GreenGangHenchmenInfobulleC");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GreenGangHenchmenDone") + partisansplus;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GreenGangHenchmenBtn");

                DialoguesManager.manager.codeNoeudConversation = "";
                // With a good relation, the single button leads to the "fin" node, and the screen
                // shows the partisan gain.
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
        }

        // The same report is used whichever relation branch was taken.
        rapport = I18n.DisplayText("GreenGangHenchmenIA");
        if (dialogue == false)
        {
            association.AddRapportMineur(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);

            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            association.photonView.RPC("SetMinorReport", RpcTarget.Others, rapport);
        }

        if (dialogue) associationpanel.SetUp();

        return rapport;
    }
}
