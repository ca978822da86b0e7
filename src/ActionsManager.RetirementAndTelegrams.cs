/*
 * Carries out character actions for the ActionsManager partial class: two ways of taking a
 * character out of play, and three diplomatic actions aimed at another faction. Each method first
 * charges the acting character's resources and changes game state such as districts, armies,
 * faction relations, alliances and membership. When the dialogue flag is set, it then fills the
 * shared DialoguesManager and DialoguesActions widgets with localized result text and shows choice
 * B, and EndQuarrels may also show C. When PhotonNetwork is connected, the changed values are
 * pushed to every client through RPCs on the relevant photonView. Each method returns its titre
 * local, which is never reassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Photon.Pun;
using System.Linq;
using TMPro;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Removes the character from play as an exile, charging 5000 money and 3 energy. It then hands
    /// the character's district tax collection and army control to other faction members and
    /// refreshes the map. Passing dialogue as false applies the same effects without touching the
    /// UI.
    /// </summary>
    public string retirepeacefully(PnjManager pj, bool dialogue = true)
    {
        string titre = "";

        pj.Exiled = true;
        pj.HorsJeu = true;
        pj.Available = true;
        pj.Argent -= 5000;
        pj.Energie -= 3;

        // Tax collection goes to the province governor when that governor is a different member of
        // the same faction. Otherwise it goes to the faction's finance controller, when that is
        // someone else and the district has a province. Otherwise the district gets no collector.
        // Example: if the character was both governor and finance controller, the collector ends
        // up null.
        foreach (ProvinceSpots pv in pj.GetListDistricts())
        {
            if (pv.province != null && pv.province.GetGovernor().faction == pj.faction && pv.province.GetGovernor() != pj)
            {
                pv.TaxeCollector = pv.province.GetGovernor();
            }

            else if (pv.province != null && pj.faction.GetFactionFinanceController() != pj)
                pv.TaxeCollector = pj.faction.GetFactionFinanceController();

            else
                pv.TaxeCollector = null;

            pv.RefreshMapDisplay();
        }

        // Control passes to the faction leader, or to the finance controller when the character is
        // the leader. If the character holds both roles, Controller is left unchanged. The
        // character is also removed as treasurer of any army it funded.
        foreach (UniteCombattante uc in pj.GetListArmies())
        {
            if (pj.faction.GetFactionLeader() != pj)
                uc.Controller = pj.faction.GetFactionLeader();

            else if (pj.faction.GetFactionFinanceController() != pj)
                uc.Controller = pj.faction.GetFactionFinanceController();

            if (uc.Tresorier == pj)
                uc.Tresorier = null;

            if (uc.provinceSpots != null)
                uc.provinceSpots.RefreshMapDisplay();
        }

        // The result text and the single choice B button are set before NavigateBack is called;
        // the player portrait fields are filled later, after the resource refresh and list
        // refresh.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The [joueur] placeholder in the localized message is replaced with the character's
            // localized name.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("retirepeacefullyDone", true).Replace("[joueur]", I18n.DisplayText(pj.nom, true));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("retirepeacefullyDoneBtn", true);

            NavigationManager.manager.NavigateBack();
        }

        // Recomputes the character's resources after the exile flags and deductions above, before
        // the health-related flags are broadcast.
        pj.SettAllResources();

        // In a networked game every client receives the current maladif and endurant values, so
        // their copies of this character match.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetSick", RpcTarget.All, pj.maladif);
            pj.photonView.RPC("setEndurant", RpcTarget.All, pj.endurant);
        }

        // Refreshes the character switcher list so it reflects the character's new out-of-play
        // state.
        NavigationManager.manager.pjswitch.RefreshList();

        if (dialogue)
        {
            DialoguesManager.manager.ImageJoueur.sprite = pj.portraitdialogue;
            DialoguesManager.manager.NomJoueur.text = I18n.DisplayText(pj.nom, true);
            DialoguesManager.manager.PersoTooltip.SetInterlocuteurTooltip(pj.nom, pj.biographie);
        }

        return titre;
    }

    /// <summary>
    /// Takes the character out of play at a cost of 1 energy. Unlike the exile path, it leaves
    /// Exiled, money, districts and armies untouched. It follows the same dialogue, resource
    /// refresh, network and list refresh steps.
    /// </summary>
    public string Cultivatehisowngarden(PnjManager pj, bool dialogue = true)
    {
        string titre = "";

        pj.HorsJeu = true;
        pj.Available = true;
        pj.Energie -= 1;

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CultivatehisowngardenDone", true).Replace("[joueur]", I18n.DisplayText(pj.nom, true));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CultivatehisowngardenDoneBtn", true);

            NavigationManager.manager.NavigateBack();
        }

        pj.SettAllResources();

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetSick", RpcTarget.All, pj.maladif);
            pj.photonView.RPC("setEndurant", RpcTarget.All, pj.endurant);
        }

        NavigationManager.manager.pjswitch.RefreshList();

        if (dialogue)
        {
            DialoguesManager.manager.ImageJoueur.sprite = pj.portraitdialogue;
            DialoguesManager.manager.NomJoueur.text = I18n.DisplayText(pj.nom, true);
            DialoguesManager.manager.PersoTooltip.SetInterlocuteurTooltip(pj.nom, pj.biographie);
        }

        return titre;
    }

    /// <summary>
    /// Condemns targetFaction by circular telegram, costing 3 energy plus an influence amount that
    /// drops as the target looks stronger, and makes the two factions enemies. Every other
    /// diplomatic faction then picks a side, which rearranges alliances and relations, and weakly
    /// loyal members may defect. The result is either shown in dialogue or filed as a diplomatic
    /// record for the local player's faction.
    /// </summary>
    public string CircularTelegramCondemn(PnjManager pj, FactionManager targetFaction, bool dialogue = true)
    {
        string titre = "";

        pj.Energie -= 3;

        // The influence cost starts at 500 and loses 100 for each strength sign, so it ranges from
        // 100 to 500. Example: the target runs an active government whose first position holds one
        // of its members (-200), has 150000 manpower (-100) and has 5 provinces (-100), giving
        // 100.
        int dif = 500;

        foreach (GovernmentManager gvm in ListManager.manager.GetListGovernment())
        {
            if (gvm.isActive && gvm.Controller == targetFaction)
            {
                dif -= 100;

                if (gvm.GovernmentPositions.Count > 0 && gvm.GovernmentPositions[0].pj != null && gvm.GovernmentPositions[0].pj.faction == targetFaction)
                {
                    dif -= 100;
                }

                // Only the first active government controlled by the target is counted, so a
                // second one cannot lower the cost further.
                break;
            }
        }

        if (targetFaction.CountFactionManpower() > 100000)
        {
            dif -= 100;
        }

        if (targetFaction.CountFactionProvinces() > 3)
        {
            dif -= 100;
        }

        pj.Influence -= dif;

        // Any alliance is broken first. Both sides' relations then drop by 50, floored at 0, and
        // the target is marked as an enemy of the acting faction.
        if(pj.faction.CheckAlliance(targetFaction))
        {
            pj.faction.BreakAlliance(targetFaction);
        }

        pj.faction.relationsFaction[targetFaction] -= 50;

        if (pj.faction.relationsFaction[targetFaction] < 0)
            pj.faction.relationsFaction[targetFaction] = 0;

        targetFaction.relationsFaction[pj.faction] -= 50;

        if (targetFaction.relationsFaction[pj.faction] < 0)
            targetFaction.relationsFaction[pj.faction] = 0;

        pj.faction.SetEnemies(targetFaction.nom);

        string alliedFaction = "";
        string neutralFaction = "";
        string breakAlliance = "";
        string dismissedPnj = "";

        FactionManager targetFac = null;

        // Each other faction, except those flagged nodiplomacy, gets a side from
        // CircularTelegramChoice: the acting faction, the target, or anything else, which means
        // neither. Each name list built here has a leading space and a trailing comma per entry,
        // so the final comma can be cut later.
        foreach (FactionManager fm in ListManager.manager.GetListInGameFactions())
        {
            if (fm != pj.faction && fm != targetFaction && !fm.nodiplomacy)
            {
                targetFac = CircularTelegramChoice(pj, pj.faction, fm, targetFaction);

                // A faction siding with the acting faction becomes its ally. If CheckAlliance then
                // reports it allied with either party, it also becomes an enemy of the target. An
                // alliance with the target is broken with a 50 relation penalty both ways;
                // otherwise the penalty is 10. Relations never go below 0.
                if (targetFac == pj.faction)
                {
                    neutralFaction = neutralFaction + " " + I18n.DisplayText(fm.nom, true) + ",";
                    pj.faction.SetAlliance(fm.nom);

                    if (fm.CheckAlliance(pj.faction) || fm.CheckAlliance(targetFaction))
                    {
                        fm.SetEnemies(targetFaction.nom);
                        if (PhotonNetwork.IsConnected)
                        {
                            fm.photonView.RPC("SetEnemies", RpcTarget.All, targetFaction.nom);
                        }
                    }

                    if (fm.CheckAlliance(targetFaction))
                    {
                        fm.BreakAlliance(targetFaction);

                        fm.relationsFaction[targetFaction] -= 50;

                        if (fm.relationsFaction[targetFaction] < 0)
                            fm.relationsFaction[targetFaction] = 0;

                        targetFaction.relationsFaction[fm] -= 50;

                        if (targetFaction.relationsFaction[fm] < 0)
                            targetFaction.relationsFaction[fm] = 0;

                        if (PhotonNetwork.IsConnected)
                        {
                            fm.photonView.RPC("BreakAlliance", RpcTarget.All, targetFaction.nom);
                        }
                    }
                    else
                    {
                        fm.relationsFaction[targetFaction] -= 10;

                        if (fm.relationsFaction[targetFaction] < 0)
                            fm.relationsFaction[targetFaction] = 0;

                        targetFaction.relationsFaction[fm] -= 10;

                        if (targetFaction.relationsFaction[fm] < 0)
                            targetFaction.relationsFaction[fm] = 0;
                    }
                }

                else if (targetFac == targetFaction)
                {
                    // This mirrors the branch above for a faction that sides with the target. It
                    // becomes allied to the target and an enemy of the acting faction. An existing
                    // alliance with the acting faction is broken with a 50 penalty both ways;
                    // otherwise the penalty is 10, floored at 0.
                    alliedFaction = alliedFaction + " " + I18n.DisplayText(fm.nom, true) + ",";
                    targetFaction.SetAlliance(fm.nom);

                    if (fm.CheckAlliance(pj.faction) || fm.CheckAlliance(targetFaction))
                    {
                        fm.SetEnemies(pj.faction.nom);
                        if (PhotonNetwork.IsConnected)
                        {
                            fm.photonView.RPC("SetEnemies", RpcTarget.All, pj.faction.nom);
                        }
                    }

                    if (fm.CheckAlliance(pj.faction))
                    {
                        fm.BreakAlliance(pj.faction);

                        fm.relationsFaction[pj.faction] -= 50;

                        if (fm.relationsFaction[pj.faction] < 0)
                            fm.relationsFaction[pj.faction] = 0;

                        pj.faction.relationsFaction[fm] -= 50;

                        if (pj.faction.relationsFaction[fm] < 0)
                            pj.faction.relationsFaction[fm] = 0;

                        if (PhotonNetwork.IsConnected)
                        {
                            fm.photonView.RPC("BreakAlliance", RpcTarget.All, pj.faction.nom);
                        }
                    }
                    else
                    {
                        fm.relationsFaction[pj.faction] -= 10;

                        if (fm.relationsFaction[pj.faction] < 0)
                            fm.relationsFaction[pj.faction] = 0;

                        pj.faction.relationsFaction[fm] -= 10;

                        if (pj.faction.relationsFaction[fm] < 0)
                            pj.faction.relationsFaction[fm] = 0;
                    }
                }

                else
                {
                    // A faction that picks neither side drops any alliance with either party, with
                    // a 50 relation penalty each way, floored at 0. A faction allied with neither
                    // party is left unchanged here.
                    if (fm.CheckAlliance(pj.faction) || fm.CheckAlliance(targetFaction))
                    {
                        breakAlliance = breakAlliance + " " + I18n.DisplayText(fm.nom, true) + ",";

                        if (fm.CheckAlliance(pj.faction))
                        {
                            fm.BreakAlliance(pj.faction);

                            fm.relationsFaction[pj.faction] -= 50;

                            if (fm.relationsFaction[pj.faction] < 0)
                                fm.relationsFaction[pj.faction] = 0;

                            pj.faction.relationsFaction[fm] -= 50;

                            if (pj.faction.relationsFaction[fm] < 0)
                                pj.faction.relationsFaction[fm] = 0;

                            if (PhotonNetwork.IsConnected)
                            {
                                fm.photonView.RPC("BreakAlliance", RpcTarget.All, pj.faction.nom);
                            }
                        }

                        if (fm.CheckAlliance(targetFaction))
                        {
                            fm.BreakAlliance(targetFaction);

                            fm.relationsFaction[targetFaction] -= 50;

                            if (fm.relationsFaction[targetFaction] < 0)
                                fm.relationsFaction[targetFaction] = 0;

                            targetFaction.relationsFaction[fm] -= 50;

                            if (targetFaction.relationsFaction[fm] < 0)
                                targetFaction.relationsFaction[fm] = 0;

                            if (PhotonNetwork.IsConnected)
                            {
                                fm.photonView.RPC("BreakAlliance", RpcTarget.All, targetFaction.nom);
                            }
                        }
                    }
                }

                // Recomputes this faction's relation scores once its alliances and relations for
                // this telegram are settled.
                fm.SetRelationScoreWithAllFactions();
            }
        }

        // Target members defect to the acting faction when their loyalty is at most 10 and their
        // relation to the character is at least 70. Failing that, loyalty of 0 or less sends them
        // to no faction. The leader and sovietniki are exempt. Example: loyalty 5 with relation 60
        // stays, while loyalty 0 with relation 60 leaves for FactionNone.
        foreach (PnjManager pn in targetFaction.GetValidListFactionMembers())
        {
            if (pn.Loyaute <= 10 && pn.relationsPJ.ContainsKey(pj) && pn.relationsPJ[pj] >= 70 && pn.faction.GetFactionLeader() != pn && !pn.sovietniki)
            {
                pn.SwitchSide(pj.faction, true);
                dismissedPnj = dismissedPnj + " " + I18n.DisplayText(pn.nom, true) + ",";
            }

            else if (pn.Loyaute <= 0 && pn.faction.GetFactionLeader() != pn && !pn.sovietniki)
            {
                pn.SwitchSide(SetUpAssociations.setup.FactionNone, true);
                dismissedPnj = dismissedPnj + " " + I18n.DisplayText(pn.nom, true) + ",";
            }
        }

        // The acting faction also loses its own members whose loyalty is 0 or below, except its
        // leader and sovietniki.
        foreach (PnjManager pn in pj.faction.GetValidListFactionMembers())
        {
            if (pn.Loyaute <= 0 && pn.faction.GetFactionLeader() != pn && !pn.sovietniki)
            {
                pn.SwitchSide(SetUpAssociations.setup.FactionNone, true);
                dismissedPnj = dismissedPnj + " " + I18n.DisplayText(pn.nom, true) + ",";
            }
        }

        // Drops the trailing comma from each list. An empty list stays empty and gets no heading
        // below.
        if (alliedFaction.Length > 0)
        {
            alliedFaction = alliedFaction.Substring(0, alliedFaction.Length - 1);
        }

        if (neutralFaction.Length > 0)
        {
            neutralFaction = neutralFaction.Substring(0, neutralFaction.Length - 1);
        }

        if (breakAlliance.Length > 0)
        {
            breakAlliance = breakAlliance.Substring(0, breakAlliance.Length - 1);
        }

        if (dismissedPnj.Length > 0)
        {
            dismissedPnj = dismissedPnj.Substring(0, dismissedPnj.Length - 1);
        }

        // Each non-empty list gains a localized heading, so the report only shows the sections
        // that contain names.
        if (alliedFaction != "")
        {
            alliedFaction = I18n.DisplayText("CircularTelegramCondemnDoneSuiteAutre", true) + " " + alliedFaction;
        }

        if (neutralFaction != "")
        {
            neutralFaction = I18n.DisplayText("CircularTelegramCondemnDoneSuiteVous", true) + " " + neutralFaction;
        }

        if (breakAlliance != "")
        {
            breakAlliance = I18n.DisplayText("CircularTelegramCondemnDoneSuiteNeutral", true) + " " + breakAlliance;
        }

        if (dismissedPnj != "")
        {
            dismissedPnj = I18n.DisplayText("CircularTelegramCondemnDoneTraitors", true) + " " + dismissedPnj;
        }

        // After the alliance changes, the treasurer of each of the two factions' armies is cleared
        // when the treasurer's faction does not pass CheckAlliance against that army's faction.
        foreach (UniteCombattante uc in targetFaction.GetListFactionArmies())
        {
            if (uc.Tresorier != null && !uc.Tresorier.faction.CheckAlliance(targetFaction))
                uc.Tresorier = null;
        }

        foreach (UniteCombattante uc in pj.faction.GetListFactionArmies())
        {
            if (uc.Tresorier != null && !uc.Tresorier.faction.CheckAlliance(pj.faction))
                uc.Tresorier = null;
        }

        // Final relation score refresh for both parties, after all side choices and defections.
        pj.faction.SetRelationScoreWithAllFactions();
        targetFaction.SetRelationScoreWithAllFactions();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            alliedFaction = alliedFaction.Replace("[faction]", I18n.DisplayText(targetFaction.nom, true));

            // The message is built from the headline, the follow-up and the four optional
            // sections. The [faction] and [yourfaction] placeholders are then replaced across the
            // whole text, including those inside section headings.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CircularTelegramCondemnDone", true).Replace("[faction]", I18n.DisplayText(targetFaction.nom, true));
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CircularTelegramCondemnDoneSuite", true).Replace("[faction]", I18n.DisplayText(targetFaction.nom, true));
            DialoguesManager.manager.TextePrincipal.text += alliedFaction;
            DialoguesManager.manager.TextePrincipal.text += neutralFaction;
            DialoguesManager.manager.TextePrincipal.text += breakAlliance;
            DialoguesManager.manager.TextePrincipal.text += dismissedPnj;
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[faction]", I18n.DisplayText(targetFaction.nom, true));
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[yourfaction]", I18n.DisplayText(pj.faction.nom, true));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CircularTelegramCondemnBtn", true);
        }

        // With dialogue, the diplomacy panel switches to the target. Without it, the same text
        // goes into the diplomaticRecords of GameSetUp.setup.PJ's faction, which need not be pj's,
        // and a report dialogue is queued for that character.
        if (dialogue)
        {
            DiplomacyManager.diplomacy.SetFactionPanel(targetFaction);
        }

        else
        {
            string val = I18n.DisplayText("CircularTelegramCondemnRepport", true) + I18n.DisplayText("CircularTelegramCondemnReportSuite", true);
            val += alliedFaction;
            val += neutralFaction;
            val += breakAlliance;
            val += dismissedPnj;
            val = val.Replace("[faction]", I18n.DisplayText(targetFaction.nom, true));
            val = val.Replace("[yourfaction]", I18n.DisplayText(pj.faction.nom, true));
            GameSetUp.setup.PJ.faction.diplomaticRecords.Add(val);
            GameSetUp.setup.PJ.AddDialogueTosubFaction("circulartelegramreport");
        }

        // Broadcasts the character's reduced influence to all clients.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }

        return titre;
    }

    /// <summary>
    /// Attempts to end quarrels with targetFaction for 3 energy, 1 partisan and 50 influence. It
    /// then picks among three outcomes: A is a relation penalty, B means the acting faction holds
    /// an army in the target's home province, and C means the acting faction has a leader. Of
    /// these, only case A changes game state; B and C only shape the dialogue.
    /// </summary>
    public string EndQuarrels(PnjManager pj, FactionManager targetFaction, bool dialogue = true)
    {
        string titre = "";

        pj.Energie -= 3;
        pj.Partisans -= 1;
        pj.Influence -= 50;

        PnjManager targetpj = targetFaction.GetFactionLeader();

        bool caseA = false;

        bool caseB = false;
        bool caseC = false;

        // A choleric character always triggers case A: both sides lose 30 relation and their
        // scores are recomputed.
        if (pj.colerique)
        {
            caseA = true;

            pj.faction.relationsFaction[targetFaction] -= 30;
            targetFaction.relationsFaction[pj.faction] -= 30;

            pj.faction.SetRelationScoreWithAllFactions();
            targetFaction.SetRelationScoreWithAllFactions();
        }

        Province cityOrigine = targetFaction.HomeProvince;

        // Case B needs an acting-faction army with manpower and a controller standing in the
        // target's home province. A target without a home province can never produce B.
        if (cityOrigine != null)
        {
            foreach (UniteCombattante uc in ListManager.manager.GetListArmees())
            {
                if (uc.faction == pj.faction && uc.province == cityOrigine && uc.manpower > 0 && uc.Controller != null)
                {
                    caseB = true;
                    break;
                }
            }
        }

        if (pj.faction.GetFactionLeader() != null)
        {
            caseC = true;
        }

        // When no case applies (not choleric, no such army and no leader), the method falls back
        // to case A and applies the same 30 penalty.
        if (!caseB && !caseA && !caseC)
        {
            caseA = true;

            pj.faction.relationsFaction[targetFaction] -= 30;
            targetFaction.relationsFaction[pj.faction] -= 30;

            pj.faction.SetRelationScoreWithAllFactions();
            targetFaction.SetRelationScoreWithAllFactions();
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;

            if (targetpj == null)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }

            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = targetpj.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(targetpj.nom, true);
                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(targetpj.nom, targetpj.biographie);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // Choice C is offered only in a pure case C, that is, when neither A nor B holds.
            if (!caseA && !caseB)
            {
                if (caseC)
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(true);
                }
            }

            // Text priority is A, then B, then C. For example, a choleric character with an army
            // in place still gets the A text. The fallback above guarantees at least one flag, so
            // the final else is never reached.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EndQuarrelsDone", true);

            if (caseA)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("EndQuarrelsDoneCaseA", true);
            }

            else if (caseB)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("EndQuarrelsDoneCaseB", true);
            }

            else if (caseC)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("EndQuarrelsDoneCaseC", true);
            }

            else
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("EndQuarrelsDoneCaseA", true);
            }

            // Each lookup is substituted only when its result exists; the action logic above
            // tolerates either being null.
            if (pj.faction.GetFactionLeader() != null)
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[factionLeader]", I18n.DisplayText(pj.faction.GetFactionLeader().nom, true));
            if (cityOrigine != null)
                DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[homeprovince]", I18n.DisplayText(cityOrigine.nom, true));

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EndQuarrelsBtnB", true);
            if (pj.faction.GetFactionLeader() != null)
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("EndQuarrelsBtnC", true).Replace("[factionLeader]", I18n.DisplayText(pj.faction.GetFactionLeader().nom, true));
            // The tooltip for choice C is set even when that button stays hidden.
            DialoguesManager.manager.SetInfobulleC("EndQuarrelsBtnCInfobulle", true);
        }

        if (dialogue)
        {
            DiplomacyManager.diplomacy.SetFactionPanel(targetFaction);
        }

        // Syncs the character's influence and partisans to all clients; the relation changes are
        // not sent from here.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
        }

        return titre;
    }

    /// <summary>
    /// Spends money to raise relations with targetFaction. The cost scales with the target's size
    /// and is paid to the target's leader when there is one. Relations on both sides rise by the
    /// same bonus, and both factions' scores are recomputed.
    /// </summary>
    public string CultivateFriendship(PnjManager pj, FactionManager targetFaction, bool dialogue = true)
    {
        string titre = "";

        // The cost is 1% of the target's manpower plus 10 per district, rounded up. Example: 20000
        // manpower and 12 districts give 200 + 120 = 320.
        int val = (int)Mathf.Ceil((targetFaction.CountFactionManpower() * 0.01f) + (targetFaction.CountFactionDistricts() * 10));

        pj.Energie -= 1;
        pj.Argent -= val;

        // The bonus is 10, plus the character's compatibility with the target leader when there is
        // one, plus 15 for a diplomat and 5 for a playboy. Example: compatibility 8 for a diplomat
        // gives 10 + 8 + 15 = 33.
        int relationBonus = 10;

        PnjManager targetpj = targetFaction.GetFactionLeader();

        // Without a leader, the money is still deducted from the character but nobody receives it.
        if (targetpj != null)
        {
            relationBonus += pj.GetCompatibility(targetpj, true);
            targetpj.Argent += val;
            if (PhotonNetwork.IsConnected)
            {
                targetpj.photonView.RPC("SetArgentPJ", RpcTarget.All, targetpj.Argent);
            }
        }

        if (pj.diplomat)
        {
            relationBonus += 15;
        }

        if (pj.playboy)
        {
            relationBonus += 5;
        }

        pj.faction.relationsFaction[targetFaction] += relationBonus;
        targetFaction.relationsFaction[pj.faction] += relationBonus;

        pj.faction.SetRelationScoreWithAllFactions();
        targetFaction.SetRelationScoreWithAllFactions();

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;

            if (targetpj == null)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }

            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = targetpj.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(targetpj.nom, true);
                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(targetpj.nom, targetpj.biographie);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The number shown is the same bonus that was added to both factions' relation tables.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CultivateFriendshipDone", true) + relationBonus.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CultivateFriendshipDonePS", true);

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CultivateFriendshipBtn", true);
        }

        if (dialogue)
        {
            DiplomacyManager.diplomacy.SetFactionPanel(targetFaction);
        }

        // Syncs the character's influence and reduced money to all clients; the leader's money was
        // already synced above.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }

        return titre;
    }
}
