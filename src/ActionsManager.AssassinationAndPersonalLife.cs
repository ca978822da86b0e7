/*
 * Resolves character actions on the shared ActionsManager: a killing attempt, a paid loyalty
 * reward, sending a character out of play, an indulgence visit, local networking, a public parade,
 * and two ways for the acting character to die. Each method takes the acting character pj, and
 * sometimes a target pnj, and charges pj's Energie and often money, influence or partisans. It
 * then changes stats and the per-character IntelligencePJs and relationsPJ dictionaries. When
 * dialogue is true it fills the shared DialoguesManager panel with localized text and a single B
 * button. Several methods finish with pj.SettAllResources, a refresh of the character switch list,
 * or Photon RPCs when connected; every method returns an empty string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using Random = UnityEngine.Random;
public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Tries to remove pnj. A random roll, shifted by pnj's and pj's traits, is the result; pj
    /// succeeds when the result is no higher than pj's intelligence score on pnj
    /// (pj.IntelligencePJs[pnj]). Success exiles or kills pnj, and failure leaves pnj alive but
    /// alters pnj's records. The costs are paid before any check, so they are spent even on
    /// failure.
    /// </summary>
    public string Assassinate(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        // Charged unconditionally up front. Neither value is clamped here, so they can go below
        // zero.
        pj.Energie -= 4;
        pj.Partisans -= 5;
        bool accepted = false;
        // Random.Range with ints excludes the upper bound, so this is 1, 2 or 3. One value picks
        // both the death text stored on pnj and the text shown in the dialogue, so the two always
        // match.
        int rdmVariant = Random.Range(1, 4);
        // The base roll is 0 to 100 inclusive; a lower final value makes success easier.
        int intelligence = Random.Range(0, 101);
        // A roll of 99 or 100 becomes 599 or 600. That is far above the 0–100 band the other
        // methods here clamp intelligence to, so the attempt is all but certain to fail.
        if (intelligence >= 99)
        {
            intelligence += 500;
        }
        // Only one of these three status adjustments applies: legendary (+50) takes precedence
        // over main (+25), and only a character with neither flag and not historical gets −10.
        if (pnj.LegendaryCharacter == true)
        {
            intelligence += 50;
        }
        else if (pnj.MainCharacter == true)
        {
            intelligence += 25;
        }
        else if (pnj.HistoricalCharacter == false)
        {
             intelligence -= 10;
        }
        // The target's traits raise the result when they make the target guarded (sangFroid,
        // paranoiaque, generalissimo, warlord, spy) and lower it for distracted ones (opiomane,
        // playboy, joueur, flamboyant).
        if (pnj.sangFroid == true)
        {
            intelligence += 10;
        }
        if (pnj.paranoiaque == true)
        {
            intelligence += 25;
        }
        if (pnj.opiomane == true)
        {
            intelligence -= 5;
        }
   
        if (pnj.playboy == true)
        {
            intelligence -= 10;
        }
        if (pnj.joueur == true)
        {
            intelligence -= 5;
        }
        if (pnj.flamboyant == true)
        {
            intelligence -= 5;
        }
        if (pnj.generalissimo == true)
        {
            intelligence += 15;
        }
        if (pnj.warlord == true)
        {
            intelligence += 5;
        }
        if (pnj.spy == true)
        {
            intelligence += 5;
        }
        
        // The assassin's own traits lower the result, which makes success more likely.
        if (pj.fourbe == true)
        {
            intelligence -= 10;
        }
        if (pj.sangFroid == true)
        {
            intelligence -= 10;
        }
        if (pj.pragmatique == true)
        {
            intelligence -= 5;
        }
        string spoofing = "";
        // Worked example: roll 40, main character +25 = 65, paranoiaque +25 = 90, assassin fourbe
        // −10 = 80. If pj.IntelligencePJs[pnj] is 85, then 80 <= 85 and the attempt succeeds.
        if (intelligence <= pj.IntelligencePJs[pnj])
        {
            accepted = true;
            // A successful result above 50 exiles a target without sangFroid instead of killing
            // it; in the example above, 80 > 50 gives exile. A target with sangFroid is always
            // killed on success, whatever the result.
            if (intelligence > 50 && pnj.sangFroid != true)
            {
                spoofing = I18n.DisplayText("AssassinateDoneExile").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                // Exile also drops every character's intelligence on pnj by 100 through
                // changeIntelligenceForAll.
                pnj.ResolveCharactersExile(spoofing, true);
                pnj.changeIntelligenceForAll(-100);
            }
            else
            {
                spoofing = "";
                if (rdmVariant == 1)
                {
                    spoofing = I18n.DisplayText("AssassinateDoneAnarchistBomber").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                }
                else if (rdmVariant == 2)
                {
                    spoofing = I18n.DisplayText("AssassinateDoneGunner").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                }
                else
                {
                    spoofing = I18n.DisplayText("AssassinateDoneChosenExVictime").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                }
                // The death path stores the chosen text as the cause through
                // ResolveCharactersDeadth; it makes no intelligence change here.
                pnj.ResolveCharactersDeadth(spoofing, true);
            }
        }
        else
        {
            // On failure pnj is not passed to ResolveCharactersDeadth. pnj still loses others'
            // intelligence on it, gets the failure text as deathBio, is added to the turn's killed
            // list and queues a CharacterDead dialogue for its sub-faction.
            spoofing = I18n.DisplayText("AssassinateDoneBadTiming").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));

            pnj.changeIntelligenceForAll(-100);
            pnj.deathBio = spoofing;
            pnj.AddTopjsKilledThisTurn();
            pnj.AddDialogueTosubFaction("CharacterDead");
        }
        // The panel shows pnj as the interlocutor on the fire background and leaves only choice B
        // active.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Fire;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            // The message is rebuilt from pnj.isDead rather than reused from the stored text. A
            // success that left pnj alive therefore shows the exile text, and the same rdmVariant
            // picks the death variant.
            if (accepted)
            {
                if (pnj.isDead == true )
                {
                    if (rdmVariant == 1)
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssassinateDoneAnarchistBomber").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                    }
                    else if (rdmVariant == 2)
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssassinateDoneGunner").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                    }
                    else
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssassinateDoneChosenExVictime").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                    }
                }
                else
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssassinateDoneExile").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
                }
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AssassinateDoneBadTiming").Replace("[victime]", I18n.DisplayText(pnj.nom)).Replace("[assassin]", I18n.DisplayText(pj.nom));
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AssassinateBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        // Pushes the resource changes applied above, including the up-front costs, through pj's
        // own resource update.
        pj.SettAllResources();
        if (PhotonNetwork.IsConnected)
        {
            // Sends pj's current intelligence on pnj, with pj.nom, to the other clients only; the
            // local client already holds the value.
            pnj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.Others, pj.IntelligencePJs[pnj], pj.nom);
        }

        return result;
    }

    /// <summary>
    /// Pays money and one Energie to raise pj's standing with pnj: pj's intelligence on pnj, the
    /// mutual relation scores and pnj's Loyaute. The gains depend on both characters' traits.
    /// </summary>
    public string RewardLoyalty(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        // Runs before the dictionary lookups below, which index pj.IntelligencePJs, pj.relationsPJ
        // and pnj.relationsPJ directly.
        pj.QuickCharacterDictionayCheckAndFix(pnj);
        string result = "";
        int soldiersCount = pj.GetNumberOfSoldiers();
        int iFills = pj.GetListDistricts().Count;
        // The cost grows with army and territory. Example: 1200 soldiers and 3 districts give
        // ceil(250 + 12 + 75) = 337. With no soldiers and no districts it is 250.
        int value = ((int)Mathf.Ceil(250f + (float)soldiersCount * 0.01f + (float)iFills * 25f));
        pj.Energie--;
        // Money is subtracted without checking the balance, so Argent can go below zero.
        pj.Argent -= value;
        int intelligenceGain = 1;
        int relationGain = 10;
        int loyaltyGain = 10;
        // Social traits on pj add to loyalty and relation. Empathique adds intelligence and
        // relation instead, and spy adds intelligence only.
        if (pj.diplomat == true)
        {
            loyaltyGain += 5;
            relationGain += 5;
        }
        if (pj.charismatique == true)
        {
            loyaltyGain += 5;
            relationGain += 5;
        }
        if (pj.sociable == true)
        {
            loyaltyGain += 5;
            relationGain += 5;
        }
        if (pj.empathique == true)
        {
            intelligenceGain += 5;
            relationGain += 5;
        }
        if (pj.spy == true)
        {
            intelligenceGain += 5;
        }
        // A playboy target always gives +5 intelligence and +5 loyalty, through this block and the
        // one two blocks down. If pj is also a playboy, relation gains another +10 and loyalty
        // another +5. Example: a diplomat pj with a playboy pnj gives loyalty 20, relation 15 and
        // intelligence 6.
        if (pnj.playboy == true)
        {
            intelligenceGain += 5;
        }
        if ( pnj.playboy == true && pj.playboy == true)
        {
            relationGain += 10;
            loyaltyGain += 5;

        }
        if (pnj.playboy == true)
        {
            loyaltyGain += 5;
        }
        // Unlike the indulgence and networking actions, these additions are not capped at 100.
        pj.IntelligencePJs[pnj] += intelligenceGain;
        pj.relationsPJ[pnj] += relationGain;
        pnj.relationsPJ[pj] += relationGain;
        pnj.Loyaute += loyaltyGain;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RewardLoyaltyDone").Replace("[joueur]", I18n.DisplayText(pnj.nom));
            // Appends the raw gain numbers after the localized phrases, so the translated strings
            // must carry their own spacing.
            DialoguesManager.manager.TextePrincipal.text += " " + loyaltyGain.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneRelationGained") + relationGain.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("InvestigateLoyaltyDoneIntelligenceGained") + intelligenceGain.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RewardLoyaltyBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        pj.SettAllResources();
        if (PhotonNetwork.IsConnected)
        {
            // Only the intelligence value is broadcast; the relation and loyalty changes made here
            // are not sent by this method.
            pnj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.Others, pj.IntelligencePJs[pnj],pj.nom);
        }

        return result;
    }
    /// <summary>
    /// Takes pnj out of play and marks it available and exiled, and gives pj one Energie for +10
    /// Influence and full loyalty. The panel text is set before the state changes because it
    /// depends only on pnj's name.
    /// </summary>
    public string StudyInUSSR(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Port;
            // No interlocutor portrait is shown for this outcome.
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("StudyInUSSRDone").Replace("[joueur]", I18n.DisplayText(pnj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("StudyInUSSRBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        pj.Energie--;
        pj.Influence += 10;
        // Sets pj's loyalty to exactly 100 rather than adding to it.
        pj.Loyaute = 100;
        pnj.HorsJeu = true;
        pnj.Available = true;
        pnj.Exiled = true;
        if (PhotonNetwork.IsConnected)
        {
            // RpcTarget.All includes the sender, so the local copy also receives these three flags
            // through the RPC handlers.
            pnj.photonView.RPC("SetHorsJeu", RpcTarget.All, pnj.HorsJeu);
            pnj.photonView.RPC("SetAvailable", RpcTarget.All, pnj.Available);
            pnj.photonView.RPC("SetExiled", RpcTarget.All, pnj.Exiled);
        }
        // Rebuilds the character switch list, which picks up pnj's new out-of-play state.
        NavigationManager.manager.pjswitch.RefreshList();
        return result;
    }
    /// <summary>
    /// Costs pj 2 Energie and 10 money for +10 Influence. pnj's loyalty rises by 50 when both share
    /// a faction and falls by 50 otherwise. Mutual intelligence and relation each rise by 25.
    /// </summary>
    public string Indulge(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 2;
        pj.Argent -= 10;
        pj.Influence += 10;
        // The factions are compared by reference, not through CheckEnemy, so any different faction
        // loses loyalty, allied or not.
        if (pnj.faction == pj.faction)
        {
            pnj.Loyaute += 50;
        }
        else
        {
            pnj.Loyaute -= 50;
        }
        // Keeps pnj.Loyaute within 0–100. Example: 70 + 50 = 120 is stored as 100, and 30 − 50 =
        // −20 is stored as 0.
        if (pnj.Loyaute > 100)
        {
            pnj.Loyaute = 100;
        }
        if (pnj.Loyaute < 0)
        {
            pnj.Loyaute = 0;
        }
        // Both directions are raised, so each dictionary must already hold the other character as
        // a key.
        pj.IntelligencePJs[pnj] += 25;
        pnj.IntelligencePJs[pj] += 25;
        pj.relationsPJ[pnj] += 25;
        pnj.relationsPJ[pj] += 25;
        // Only the upper bound is enforced; these values only go up here.
        if (pj.IntelligencePJs[pnj] > 100)
        {
            pj.IntelligencePJs[pnj] = 100;
        }
        if (pnj.IntelligencePJs[pj] > 100)
        {
            pnj.IntelligencePJs[pj] = 100;
        }
        if (pj.relationsPJ[pnj] > 100)
        {
            pj.relationsPJ[pnj] = 100;
        }
        if (pnj.relationsPJ[pj] > 100)
        {
            pnj.relationsPJ[pj] = 100;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("IndulgeDone").Replace("[joueur]", I18n.DisplayText(pj.nom));
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[target]", I18n.DisplayText(pnj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("IndulgeBtn");
            AutresPersosPanel.panel.InstantiateActions(pnj);
        }
        // Broadcasts three state flags to every client, including this one, through pnj's view.
        if (PhotonNetwork.IsConnected)
        {
            pnj.photonView.RPC("SetHorsJeu", RpcTarget.All, pj.HorsJeu);
            pnj.photonView.RPC("SetAvailable", RpcTarget.All, pnj.Available);
            pnj.photonView.RPC("SetExiled", RpcTarget.All, pnj.Exiled);
        }
        NavigationManager.manager.pjswitch.RefreshList();
        return result;
    }
    /// <summary>
    /// Spends 3 Energie, 5 Influence and 5 money for +1 Partisans and an influence gain. It
    /// improves relations and pj's intelligence with non-enemy characters in the same location, and
    /// every co-located character learns more about pj. pj can also lose some loyalty.
    /// </summary>
    public string PoliticalNetworking(PnjManager pj, bool dialogue = true)
    {
        string result = "";
        pj.Energie -= 3;
        pj.Influence -= 5;
        pj.Argent -= 5;
        // These are the starting gains before traits. They are influence (ingeceMin), relation
        // (ingRelMin), intelligence (ingintMin) and loyalty loss (ingloyMin).
        int ingeceMin = 1;
        int ingRelMin = 1;
        int ingintMin = 1;
        // The base loyalty loss is 0 to 4, since the int overload of Random.Range excludes the
        // upper bound.
        int ingloyMin = Random.Range(0, 5);
        List<string> roomies = new List<string>();
        List<string> stalkies = new List<string>();
        // The influence gain has no cap. With charismatique, sociable, empathique and
        // opportunistic together it reaches 1 + 5 + 3 + 3 + 5 = 17.
        if (pj.charismatique == true)
        {
            ingeceMin += 5;
            ingRelMin++;
        }
        if (pj.sociable == true)
        {
            ingeceMin += 3;
            ingRelMin++;
        }
        if (pj.empathique == true)
        {
            ingeceMin += 3;
            ingRelMin++;
        }
        if (pj.opportunistic == true)
        {
            ingeceMin += 5;
            ingRelMin++;
            // Opportunistic adds 1–4 more loyalty loss and ambitious adds 1–2.
            ingloyMin += Random.Range(1, 5);
        }
        if (pj.ambitious == true)
        {
            ingloyMin += Random.Range(1, 3);
        }
        if (pj.spy == true)
        {
            ingintMin += 2;
        }
        if (pj.police == true)
        {
            ingintMin += 2;
        }
        if (pj.fourbe == true)
        {
            ingintMin++;
            ingloyMin++;
        }
        if (pj.diplomat == true)
        {
            ingRelMin += 2;
        }
        // Relation and intelligence gains cap at 5 and loyalty loss at 10. Example: a spy and
        // police pj gets 1 + 2 + 2 = 5, and adding fourbe would make 6, which is capped back to 5.
        if (ingRelMin > 5)
        {
            ingRelMin = 5;
        }
        if (ingintMin > 5)
        {
            ingintMin = 5;
        }
        if (ingloyMin > 10)
        {
            ingloyMin = 10;
        }
        pj.Partisans++;
        pj.Influence += ingeceMin;

        List<PnjManager> ListPersos = ListManager.manager.GetListPersosInGame();
        // Only characters whose Localisation is the same object as pj's are affected.
        foreach (PnjManager relship in ListPersos)
        {
            if (relship.Localisation == pj.Localisation)
            {

                // Relations change only for characters pj already has a relation entry for and
                // whose faction pj's faction does not mark as an enemy. The reverse lookup on
                // relship.relationsPJ assumes relship already holds pj as a key.
                if (pj.relationsPJ.ContainsKey(relship) && pj.faction.CheckEnemy(relship.faction) == false)
                {
                    pj.relationsPJ[relship] += ingRelMin;

                    relship.relationsPJ[pj] += ingRelMin;

                    if (pj.relationsPJ[relship] > 100)
                    {
                        pj.relationsPJ[relship] = 100;
                    }

                    if (relship.relationsPJ[pj] > 100)
                    {
                        relship.relationsPJ[pj] = 100;
                    }

                    // The names are stored with a leading comma after the first, so appending the
                    // entries in order gives a readable list.
                    if (roomies.Count <= 0)
                    {
                        roomies.Add(I18n.DisplayText(relship.nom));
                    }
                    else
                    {
                        roomies.Add(", " + I18n.DisplayText(relship.nom));
                    }
                }

                // The intelligence block runs for any co-located character pj tracks, enemy or
                // not, independently of the relation check above.
                if (pj.IntelligencePJs.ContainsKey(relship))
                {
                    // A per-target copy is used so that one guarded character's penalties do not
                    // reduce the gain for the next one.
                    int ingintMin2 = ingintMin;
                    if (relship.spy == true)
                    {
                        ingintMin2 -= 3;
                    }
                    if (relship.terrorist == true)
                    {
                        ingintMin2 -= 2;
                    }
                    if (relship.paranoiaque == true)
                    {
                        ingintMin2 -= 3;
                    }
                    // Example: base 5 against a paranoid spy gives 5 − 3 − 3 = −1, so pj gains
                    // nothing and the name is not listed. Against a plain character the full 5 is
                    // added.
                    if (ingintMin2 > 0)
                    {
                        pj.IntelligencePJs[relship] += ingintMin2;

                        if (pj.IntelligencePJs[relship] > 100)
                        {
                            pj.IntelligencePJs[relship] = 100;
                        }

                        if (stalkies.Count <= 0)
                        {
                            stalkies.Add(I18n.DisplayText(relship.nom));
                        }
                        else
                        {
                            stalkies.Add(", " + I18n.DisplayText(relship.nom));
                        }
                    }

                    // Whatever pj gains, each tracked co-located character's intelligence on pj
                    // rises by 20, capped at 100. The lookup assumes relship already holds pj as a
                    // key.
                    relship.IntelligencePJs[pj] += 20;
                    if (relship.IntelligencePJs[pj] > 100)
                    {
                        relship.IntelligencePJs[pj] = 100;
                    }
                }
            }
        }

        // The loss is applied to pj's own loyalty and floored at 0.
        if (ingloyMin > 0)
        {
            pj.Loyaute -= ingloyMin;
            if (pj.Loyaute < 0)
            {
                pj.Loyaute = 0;
            }
        }

        if (dialogue)
        {

            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            // The text is built in order: opening phrase, influence gain, the relation names, the
            // intelligence names, closing phrase, and a loyalty note only when some loyalty was
            // lost.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PoliticalNetworkingDone").Replace("[joueur]", I18n.DisplayText(pj.nom));
            DialoguesManager.manager.TextePrincipal.text += ingeceMin.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PoliticalNetworkingDoneB");

            foreach (string mme in roomies)
            {
                DialoguesManager.manager.TextePrincipal.text += mme;
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PoliticalNetworkingDoneC");
            foreach (string woman in stalkies)
            {
                DialoguesManager.manager.TextePrincipal.text += woman;
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PoliticalNetworkingDoneD");
            if (ingloyMin > 0)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("PoliticalNetworkingDoneF");
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PoliticalNetworkingBtn");
            AutresPersosPanel.panel.InstantiateActions(pj);
        }
        NavigationManager.manager.pjswitch.RefreshList();
        return result;
    }
    /// <summary>
    /// Spends one Energie on a public show in pj's location. Success depends on the faction's
    /// average influence in the districts it controls there.
    /// </summary>
    public string Paradinginstyle(PnjManager pj, bool dialogue = true)
    {
        string result = "";
        pj.Energie--;
        // Thresholds: below 20 always fails, 40 and above always succeeds, and 20–39 rolls against
        // the value.
        int havePeopleStandards = pj.Localisation.GetMediumInfluenceInControlledDistricts(pj.faction);
        bool doitBien = true;
        if (havePeopleStandards < 20)
        {
            doitBien = false;
        }
        else if (havePeopleStandards < 40)
        {
            // The roll is 0 to 50 inclusive. Example: at 30, a roll of 35 fails and a roll of 25
            // succeeds, so higher influence makes failure less likely.
            int drawThem = Random.Range(0, 51);
            if (drawThem > havePeopleStandards)
            {
                doitBien = false;
            }
        }

        if (doitBien == true)
        {
            // Success gives +3 Influence, but every co-located character gains 20 intelligence on
            // pj, capped at 100. Every district in the location still loses 1 relation with all
            // classes.
            pj.Influence += 3;


            List<PnjManager> ListPersos = ListManager.manager.GetListPersosInGame();
            foreach (PnjManager relship in ListPersos)
            {
                if (relship.Localisation == pj.Localisation)
                {


                    // This indexes each co-located character's dictionary by pj directly, so each
                    // must already hold pj as a key.
                    relship.IntelligencePJs[pj] += 20;
                    if (relship.IntelligencePJs[pj] > 100)
                    {
                        relship.IntelligencePJs[pj] = 100;
                    }

                }
            }

            foreach (ProvinceSpots visited in pj.Localisation.ListeDistricts)
            {
                visited.ChangeRelationWithAllClasses(pj.faction, -1);
            }
        }
        else
        {
            // Failure costs 15 Influence, floored at 0, and five times the district relation loss
            // of a success.
            pj.Influence -= 15;
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
            foreach (ProvinceSpots visited in pj.Localisation.ListeDistricts)
            {
                visited.ChangeRelationWithAllClasses(pj.faction, -5);
            }
        }

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);

            if (doitBien == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ParadinginstyleDone").Replace("[joueur]", I18n.DisplayText(pj.nom));
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ParadinginstyleBtn");
            }
            else
            {
                // The background is replaced after the shared setup above, so failure shows the
                // executions scene instead of the city gate.
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ParadinginstyleDoneEchec").Replace("[joueur]", I18n.DisplayText(pj.nom));
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ParadinginstyleBtnB");
            }

            AutresPersosPanel.panel.InstantiateActions(pj);
        }
        NavigationManager.manager.pjswitch.RefreshList();
        return result;
    }
    /// <summary>
    /// Kills pj with a localized cause of death, shows the outcome on the temple background,
    /// navigates back, and pushes resources, health flags and the character list.
    /// </summary>
    public string DieOfIllness(PnjManager pj,  bool dialogue = true)
    {
        string result = "";
        string spoofing = I18n.DisplayText("DieOfIllnessPrimarycause").Replace("[joueur]", I18n.DisplayText(pj.nom));
        // The cause text stored on pj uses its own key, separate from the text shown in the
        // dialogue below.
        pj.ResolveCharactersDeadth(spoofing, true);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DieOfIllnessDone").Replace("[joueur]", I18n.DisplayText(pj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DieOfIllnessDoneBtn");
             // Navigation happens inside the dialogue branch, so a call with dialogue false stays
             // on the current screen.
             NavigationManager.manager.NavigateBack();
        }
        pj.SettAllResources();
        if (PhotonNetwork.IsConnected)
        {
            // Sends pj's current maladif and endurant values to every client, including this one.
            pj.photonView.RPC("SetSick", RpcTarget.All, pj.maladif);
            pj.photonView.RPC("setEndurant", RpcTarget.All, pj.endurant);
        }
        NavigationManager.manager.pjswitch.RefreshList();
        

        // The player slot is filled with pj's portrait, name and biography only after navigation
        // and the list refresh, so any value those calls set there is replaced by pj's.
        if (dialogue)
        {

            DialoguesManager.manager.ImageJoueur.sprite = pj.portraitdialogue;
            DialoguesManager.manager.NomJoueur.text = I18n.DisplayText(pj.nom);
            DialoguesManager.manager.PersoTooltip.SetInterlocuteurTooltip(pj.nom, pj.biographie);
        }
        return result;
    }

    /// <summary>
    /// Same flow as DieOfIllness: pj dies, the temple dialogue shows, navigation goes back,
    /// resources and health flags are pushed, and the list refreshes. Here the stored cause of
    /// death is the same localized text the dialogue shows.
    /// </summary>
    public string LeaveThatPainfulLife(PnjManager pj, bool dialogue = true)
    {
        string result = "";
        string spoofing = I18n.DisplayText("LeaveThatPainfulLifeDone").Replace("[joueur]", I18n.DisplayText(pj.nom));
        pj.ResolveCharactersDeadth(spoofing, true);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Temple;
            DialoguesManager.manager.ImageInterlocuteur.transform.gameObject.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.gameObject.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.gameObject.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.gameObject.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LeaveThatPainfulLifeDone").Replace("[joueur]", I18n.DisplayText(pj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LeaveThatPainfulLifeBtn");
            // As in the illness death, navigation happens only when dialogue is true.
            NavigationManager.manager.NavigateBack();
        }
        pj.SettAllResources();
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetSick", RpcTarget.All, pj.maladif);
            pj.photonView.RPC("setEndurant", RpcTarget.All, pj.endurant);
        }
        NavigationManager.manager.pjswitch.RefreshList();

        // Placed after the list refresh so that pj's portrait and tooltip are the last values
        // written to the player slot.
        if (dialogue)
        {

            DialoguesManager.manager.ImageJoueur.sprite = pj.portraitdialogue;
            DialoguesManager.manager.NomJoueur.text = I18n.DisplayText(pj.nom);
            DialoguesManager.manager.PersoTooltip.SetInterlocuteurTooltip(pj.nom, pj.biographie);
        }
        return result;
    }
}
