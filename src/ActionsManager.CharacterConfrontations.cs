/*
 * Resolves four actions in which an acting character (pj) targets another character (pnj): an
 * ideological debate, a recall that takes the target out of play, secret contacts that probe
 * intelligence and loyalty, and a banquet that may kill the target. Each method first charges the
 * acting side's Energie and other resources. It then rolls dice or tallies trait modifiers and
 * writes the outcome into both characters' stats. When dialogue is true, it also fills the shared
 * dialogue panel with a background, the target's portrait and localized result text. When
 * PhotonNetwork is connected, the changed values are sent to other clients by RPC after the local
 * change, and every method returns an empty string.
 */
using Photon.Pun;
using System.Linq;
using System.Runtime.CompilerServices;
using TMPro;
using TMPro.SpriteAssetUtilities;
using UnityEngine;
using UnityEngine.Rendering;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Rolls a score for each side and the higher score wins. A tie leaves both sides with only the
    /// opening cost paid, which is 3 Energie and 10 Influence from the acting side whatever the
    /// outcome.
    /// </summary>
    public string IdeologicalConfrontation(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 3;
        pj.Influence -= 10;
        // UnityEngine's integer Random.Range excludes the upper bound, so each base roll is 1 to
        // 5, and the trait modifiers widen the possible scores to -2 through 14. Example: a
        // theorist flamboyant pj rolling 2 scores 6, and a charismatique pnj rolling 1 also scores
        // 6, which is a draw.
        int pjscore = Random.Range(1, 6);
        int pnjscore = Random.Range(1, 6);
        if (pj.theorist) { pjscore += 3; }
        if (pj.fade) { pjscore -= 3; }
        if (pj.charismatique) { pjscore += 5; }
        if (pj.flamboyant) { pjscore++; }
        if (pnj.theorist) { pnjscore += 3; }
        if (pnj.fade) { pnjscore -= 3; }
        if (pnj.charismatique) { pnjscore += 5; }
        if (pnj.flamboyant) { pnjscore++; }
        

        // winner stays null on a tie, and the dialogue below reads that as a draw. The winner
        // gains 25 Influence and 10 Partisans, the loser loses 25 Influence, and only the winner
        // gets EventColere and a victory report naming it.
        PnjManager winner = null;
        if (pnjscore>pjscore)
        {
            winner = pnj;
            pnj.EventColere = true;
            string rapport = I18n.DisplayText("EventVictoireIdeologicalConfrontation").Replace("[joueur]", I18n.DisplayText(pnj.nom));
            pnj.RapportsAleasPersonnalites.Add(rapport);
            pnj.Influence += 25;
            pnj.Partisans += 10;
            pj.Influence -= 25;

        }
        else if (pjscore >pnjscore)
        {
            winner = pj;
            pj.EventColere = true;
            string rapport = I18n.DisplayText("EventVictoireIdeologicalConfrontation").Replace("[joueur]", I18n.DisplayText(pj.nom));
            pj.RapportsAleasPersonnalites.Add(rapport);
            pnj.Influence -= 25;
            pj.Partisans += 10;
            pj.Influence += 25;

        }


        // Only choice B is shown, labelled with the action's button text. The base text is
        // followed by exactly one of the win, lose or draw texts, worded from the pj's side.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("IdeologicalConfrontation");
            if (winner == pj)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("IdeologicalConfrontationDoneYouWin");
            }
            else if (winner == pnj)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("IdeologicalConfrontationDoneYouLose");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("IdeologicalConfrontationDoneDraw");
            }
            // The "[player]" token in the combined text is always filled with the opponent's name,
            // whichever side won.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[player]", I18n.DisplayText(pnj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("IdeologicalConfrontationBtn");
        }
        // RpcTarget.All also delivers these calls to the sending client. Partisans and Influence
        // are sent for both sides even after a draw.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pnj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pnj.Influence);
            pnj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pnj.Partisans);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
        }
        return result;
    }


    /// <summary>
    /// Takes the target out of play with no roll, at a cost of 1 Energie to the acting side.
    /// HorsJeu, Available and Exiled are all set true and then sent to every client.
    /// </summary>
    public string RecallToMoscow(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 1;
        pnj.HorsJeu = true;
        pnj.Available = true;
        pnj.Exiled = true;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecallToMoscowDone").Replace("[joueur]", I18n.DisplayText(pnj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecallToMoscowBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        if (PhotonNetwork.IsConnected)
        {
            pnj.photonView.RPC("SetHorsJeu", RpcTarget.All, pnj.HorsJeu);
            pnj.photonView.RPC("SetAvailable", RpcTarget.All, pnj.Available);
            pnj.photonView.RPC("SetExiled", RpcTarget.All, pnj.Exiled);
        }
        // The character switch list is refreshed whether or not dialogue is shown.
        NavigationManager.manager.pjswitch.RefreshList();
        return result;
    }

    

    /// <summary>
    /// Costs 2 Energie and 10 Influence and always adds 5 to the pj's intelligence on the target.
    /// The lookup in pj.IntelligencePJs happens without the QuickCharacterDictionayCheckAndFix call
    /// that InvestigateLoyalty makes first.
    /// </summary>
    public string GetInTouch(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 2;
        pj.Influence -= 10;
        pj.IntelligencePJs[pnj] += 5;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GetInTouchDone").Replace("[interlocuteur]", I18n.DisplayText(pnj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GetInTouchBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        // SettAllResources runs after the costs are deducted and before the network sync.
        pj.SettAllResources();
        if (PhotonNetwork.IsConnected)
        {
            // Only the new intelligence value and the acting character's name are sent, and only
            // to other clients, because this client already holds the value.
            pnj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.Others, pj.IntelligencePJs[pnj], pj.nom);
        }
        // The target is flagged and given a secret-discussions report in both display modes, so
        // the contact is recorded even when dialogue is off.
        pnj.EventColere = true;
        string rapport = I18n.DisplayText("EventSecretDiscussions").Replace("[joueur]", I18n.DisplayText(pnj.nom));
        pnj.RapportsAleasPersonnalites.Add(rapport);
        return result;
    }

    /// <summary>
    /// Lowers the target's loyalty while building relation and intelligence, using three tallies:
    /// pjeffect (intelligence gained), relationgain (relation added in both directions) and
    /// Loyaltypnjlost (loyalty removed). pj.faction's manpower and districts are read without a
    /// null check, so the acting character must belong to a faction.
    /// </summary>
    public string InvestigateLoyalty(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        // Runs before every lookup below in relationsPJ and IntelligencePJs.
        pj.QuickCharacterDictionayCheckAndFix(pnj);
        string result = "";
        pj.Energie -= 2;
        pj.Influence -= 25;
        // pjeffect starts at 1, gains from empathique, fourbe, spy and a shared playboy trait, and
        // loses 2 each for a paranoiaque or indechiffrable target before being floored at 0.
        // Example: an empathique pj against a paranoiaque indechiffrable target gets 1+2-2-2 = -1,
        // which is raised to 0.
        int pjeffect = 1;
        int relationgain = 1;
        int Loyaltypnjlost = 0;
        // Compatibility is queried as pnj against pj; the result is floored at
        // 0 below.
        relationgain += pnj.GetCompatibility(pj, true);
        if (relationgain< 0 ) { relationgain = 0; }
        if (pj.empathique) { pjeffect += 2; }
        if (pj.fourbe) { pjeffect += 1; }
        if (pnj.paranoiaque) { pjeffect -= 2; }
        if (pnj.indechiffrable) { pjeffect -= 2; }
        if (pnj.playboy && pj.playboy) { pjeffect += 2; relationgain += 5; }
        // A target whose faction equals its loyaltofaction resists by 2. It resists by 2 more when
        // that faction is also the one held by GameSetUp.setup.PJ, which is not necessarily the
        // acting pj.
        if (pnj.faction != null && pnj.faction == pnj.loyaltofaction) { Loyaltypnjlost -= 2; if(pnj.faction==GameSetUp.setup.PJ.faction) { Loyaltypnjlost -= 2; } }
        if (pj.diplomat) { relationgain += 2; }
        if (pj.spy) { pjeffect += 2; }
        if (pjeffect < 0) { pjeffect = 0; }
        // Intelligence is read here before this call adds pjeffect, so only intelligence above 25
        // gathered by earlier actions counts.
        if (pj.IntelligencePJs[pnj] > 25) { Loyaltypnjlost += 1; }
        // Uses the same null check on pnj.faction as above, so a factionless pnj skips the leader
        // penalty.
        if (pnj.faction != null && pnj.faction.GetFactionLeader() == pnj) { Loyaltypnjlost -= 3; }
        // The two loyalty bands stack: a target below 25 adds 2 in total, and one from 25 to 74
        // adds 1.
        if (pnj.Loyaute < 75) { Loyaltypnjlost += 1; }
        if (pnj.Loyaute < 25) { Loyaltypnjlost += 1; }
        // A factionless target counts as 0 manpower and 0 districts, so only the absolute
        // thresholds limit these bonuses. Example: pj manpower 60000 against 10000 passes both
        // tests (over 20000 and over 20000, then over 50000 and over 50000) for +2.
        int pjfacscore = pj.faction.CountFactionManpower();
        int pnjfacscore = pnj.faction != null ? pnj.faction.CountFactionManpower() : 0;
        if (pjfacscore > pnjfacscore * 2 && pjfacscore > 20000) { Loyaltypnjlost += 1; }
        if (pjfacscore > pnjfacscore * 5 && pjfacscore > 50000) { Loyaltypnjlost += 1; }

        int pjterscore = pj.faction.CountFactionDistricts();
        int pnjterscore = pnj.faction != null ? pnj.faction.CountFactionDistricts() : 0;
        if (pjterscore > pnjterscore * 2 && pjterscore > 10) { Loyaltypnjlost += 1; }
        if (pjterscore > pnjterscore * 5 && pjterscore > 20) { Loyaltypnjlost += 1; }
        if (pnj.opportunistic) { Loyaltypnjlost += 1; }
        if (pnj.bandit) { Loyaltypnjlost += 1; }
        // The warlord bonus applies only when the tally already exceeds 3 at this point, which is
        // before the floor below.
        if (pnj.warlord && Loyaltypnjlost >3) { Loyaltypnjlost += 1; }
        // Negative tallies from faction loyalty or leadership become 0, so this action never
        // raises loyalty. Example: a non-leader opportunistic target at loyalty 60 with pj
        // intelligence 30 and no faction or size bonuses gets 1+1+1 = 3 and drops to 57.
        if (Loyaltypnjlost < 0) { Loyaltypnjlost = 0; }

        // The same relationgain is added to both characters' relationsPJ entries.
        pj.IntelligencePJs[pnj] += pjeffect;
        pj.relationsPJ[pnj] += relationgain;
        pnj.relationsPJ[pj] += relationgain;
        pnj.Loyaute -= Loyaltypnjlost;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InvestigateLoyaltyDone").Replace("[interlocuteur]", I18n.DisplayText(pnj.nom));
            // The too-weak note needs both conditions, manpower under 20000 and districts under
            // 10. Passing either threshold suppresses it.
            if (pjfacscore < 20000 && pjterscore < 10)
            {
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyYouAreTooweak");
                }
            }
            // The estimate is picked in this order: indechiffrable hides it, opportunistic or
            // bandit reads as easy to bribe, then 99 or more is unlikely and 50 or less likely.
            // Loyalty from 51 to 98 adds no estimate text.
            if (pnj.indechiffrable)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneEstimateLoyaltyPokerFace");
            }
            else
            {
                if (pnj.opportunistic || pnj.bandit)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneEstimateLoyaltyEasyToBribe");
                }
                else
                {
                    if (pnj.Loyaute >= 99)
                    {
                        DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneUnlikely").Replace("[interlocuteur]", I18n.DisplayText(pnj.nom));
                    }
                    else if (pnj.Loyaute <= 50)
                    {
                        DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneLikely").Replace("[interlocuteur]", I18n.DisplayText(pnj.nom));
                    }
                } 
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneRelationGained") + relationgain.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneIntelligenceGained") + pjeffect.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneLoyaltyLost") + Loyaltypnjlost.ToString();
            // Success is reported when loyalty is 0 or below and the target's relation toward the
            // pj is at least 75, counting this call's changes. Otherwise the exact loyalty is
            // shown, or "?" for an indechiffrable target.
            if (pnj.Loyaute <= 0 && pnj.relationsPJ[pj] >= 75)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneSuccess");
            }
            else if (!pnj.indechiffrable)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneEstimateLoyalty") + pnj.Loyaute.ToString();
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneEstimateLoyalty") + " ?";
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InvestigateLoyaltyBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        // From here the method matches GetInTouch: resources are updated, intelligence is synced
        // to other clients, and the target gets the flag and the secret-discussions report.
        pj.SettAllResources();
        if (PhotonNetwork.IsConnected)
        {
            pnj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.Others, pj.IntelligencePJs[pnj], pj.nom);
        }
        pnj.EventColere = true;
        string rapport = I18n.DisplayText("EventSecretDiscussions").Replace("[joueur]", I18n.DisplayText(pnj.nom));
        pnj.RapportsAleasPersonnalites.Add(rapport);
        return result;
    }

    /// <summary>
    /// Holds a banquet against the target for 3 Energie, 10 Influence and 10 Argent. If the target
    /// sees through it (Cunning), relations drop by 75 each way. Otherwise the target dies, which
    /// costs the host 250 Influence and strains relations with allied characters.
    /// </summary>
    public string MortalBanquet(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 3;
        pj.Influence -= 10;
        pj.Argent -= 10;
        bool Poisonned= false;
        bool Cunning = false;
        bool Survive = false;
        if (pj.warlord || pj.officer) { Poisonned = false; } else { Poisonned = false; }
        // The detection threshold is a roll of 0 to 100 shifted by traits, and Cunning is set when
        // it exceeds the pj's relation toward the target. Example: a roll of 40, +25 for a
        // paranoiaque target and -5 for a diplomat host gives 60, which beats a relation of 50 but
        // not 70.
        int cunningsuccesstreshold = Random.Range(0, 101);
        if (pnj.fourbe) { cunningsuccesstreshold += 10; }
        if (pnj.paranoiaque) { cunningsuccesstreshold += 25; }
        if (pnj.joueur) { cunningsuccesstreshold -= 10; }
        if (pnj.opiomane) { cunningsuccesstreshold -= 10; }
        if (pnj.flamboyant) { cunningsuccesstreshold -= 10; }
        if (pnj.playboy) { cunningsuccesstreshold -= 10; }
        if(pj.sociable) { cunningsuccesstreshold -= 5; }
        if (pj.diplomat) { cunningsuccesstreshold -= 5; }
        if (pj.fourbe) { cunningsuccesstreshold -= 5; }
        // Rank weighs most: legendary +35, otherwise main +20, otherwise non-historical -20.
        // Historical characters that are neither legendary nor main get no change.
        if (pnj.LegendaryCharacter) { cunningsuccesstreshold += 35; }
        else if (pnj.MainCharacter) { cunningsuccesstreshold += 20; }
        else if (!pnj.HistoricalCharacter) { cunningsuccesstreshold -= 20; }

        // A host that already holds the Deadlyhost job is always seen through, and the death
        // branch grants that job. While the job is held, every later banquet by the same host
        // therefore ends in Cunning.
        if (pj.TestSiJob("Deadlyhost"))
        {
            Cunning = true;
        }
        else if (cunningsuccesstreshold > pj.relationsPJ[pnj])
        {
            Cunning = true;
        }
        if (Poisonned)
        {
            if (pnj.endurant)
            {
                Survive = true;
            }
        }

        // Without Cunning, the target dies in the first branch unless it was poisoned and
        // survived.
        if (!Cunning)
        {
            if ((Poisonned && !Survive) || !Poisonned)
            {
                pj.Influence -= 250;
                if (pj.Influence < 0) { pj.Influence = 0; }
                // Every other character in the game whose faction is allied with the host's loses
                // 20 relation with the host in both directions, floored at 0. This reads
                // currentpj.faction without a null check, so every listed character needs a
                // faction.
                foreach (PnjManager currentpj in ListManager.manager.GetListPersosInGame())
                {
                    if (currentpj.faction.CheckAlliance(pj.faction) && currentpj != pj)
                    {
                        currentpj.relationsPJ[pj] -= 20;
                        pj.relationsPJ[currentpj] -= 20;
                        if (currentpj.relationsPJ[pj] <0) { currentpj.relationsPJ[pj] = 0; }
                        if (pj.relationsPJ[currentpj] < 0) { pj.relationsPJ[currentpj] = 0; }
                        // Members of the host's own faction also gain 50 loyalty, capped at 100,
                        // and are synced together with the relation changes.
                        if (currentpj.faction==pj.faction)
                        {
                            currentpj.Loyaute += 50; 
                            if (currentpj.Loyaute > 100) { currentpj.Loyaute = 100; }
                        }
                        if (PhotonNetwork.IsConnected)
                        {
                            currentpj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pj.nom, currentpj.relationsPJ[pj]);
                            pj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, currentpj.nom, pj.relationsPJ[currentpj]);
                            currentpj.photonView.RPC("SetLoyaute", RpcTarget.Others, currentpj.Loyaute);
                        }

                    }

                }
                // The job is added and sent to others only when missing, so a repeated kill does
                // not add a second entry.
                if (!pj.TestSiJob("Deadlyhost"))
                { 
                    pj.AddJob("Deadlyhost"); 
                    if (PhotonNetwork.IsConnected)
                    {
                        pj.photonView.RPC("AddJob", RpcTarget.Others, "Deadlyhost");
                    }
                }
                // The death cause names both victim and host and is passed to
                // ResolveCharactersDeadth with true.
                string cause = I18n.DisplayText("MortalBanquetPrimarycause").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                pnj.ResolveCharactersDeadth(cause, true);
            }
            else if (Poisonned)
            {
                if (Survive)
                {
                    pnj.endurant = false;
                    pnj.maladif = true;
                    pnj.Energie = 0;
                    
                    pj.Influence -= 250;
                    if (pj.Influence < 0) { pj.Influence = 0; }
                    pnj.relationsPJ[pj] = 0;
                    pj.relationsPJ[pnj] = 0;
                    if (PhotonNetwork.IsConnected)
                    {
                        pnj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pj.nom, 0);
                        pj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pnj.nom, 0);
                    }
                    if (!pj.TestSiJob("Deadlyhost"))
                    {
                        pj.AddJob("Deadlyhost");
                        if (PhotonNetwork.IsConnected)
                        {
                            pj.photonView.RPC("AddJob", RpcTarget.Others, "Deadlyhost");
                        }
                    }

                    string cause = I18n.DisplayText("MortalBanquetPrimarycauseSurvived").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                    pnj.deathBio = cause;
                    pnj.AddTopjsKilledThisTurn();
                    pnj.AddDialogueTosubFaction("CharacterDead");
                }


            }
        }
        // Relations are floored at 0, so a relation of 40 ends at 0 on both sides.
        if (Cunning)
        {
            pnj.relationsPJ[pj] -= 75;
            pj.relationsPJ[pnj] -= 75;
            if (pnj.relationsPJ[pj] < 0) { pnj.relationsPJ[pj] = 0; }
            if (pj.relationsPJ[pnj] < 0) { pj.relationsPJ[pnj] = 0; }
            if (PhotonNetwork.IsConnected)
            {
                pnj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pj.nom, pnj.relationsPJ[pj]);
                pj.photonView.RPC("SetRelationsPJ", RpcTarget.Others, pnj.nom, pj.relationsPJ[pnj]);
            }
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // Cunning takes precedence over every other outcome text.
            if (Cunning)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MortalBanquetDoneCunning").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom)); 
            }
            else if (Poisonned && pnj.endurant)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MortalBanquetDonePoisonningFailed").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
            }
            else
            {
                if (Poisonned)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MortalBanquetDonePoison").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));

                }
                else
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MortalBanquetDone").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                }
                
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MortalBanquetBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        pj.SettAllResources();
        // maladif and endurant are sent to all clients in every outcome, not only when they
        // changed.
        if (PhotonNetwork.IsConnected)
        {
            pnj.photonView.RPC("SetSick", RpcTarget.All, pnj.maladif);
            pnj.photonView.RPC("setEndurant", RpcTarget.All, pnj.endurant);
        }
        return result;
    }

}
