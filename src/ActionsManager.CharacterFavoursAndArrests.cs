/*
 * Carries out one character's actions on another: handing over partisans or money, shadowing to
 * gain intelligence, attempting an arrest, three ways of obtaining a release, and a smear
 * campaign. Every method takes the acting character pj and the target pnj, takes energy and a cost
 * from pj, changes stats, relations or arrest state, and returns an empty string. When dialogue is
 * true, it then fills the shared dialogue panel (DialoguesManager.manager, DialoguesActions.conv,
 * NavigationManager.manager) with a result text and leaves choice B as the way out. When Photon is
 * connected, it finally broadcasts the changed values by RPC, so all state changes must happen
 * before the UI and RPC steps read them.
 */
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Moves 25 partisans from pj to pnj and raises both characters' regard for each other by 20.
    /// Nothing here checks that pj has 25 partisans to give.
    /// </summary>
    public string EntrustTroop(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";
        pj.Energie--;
        pj.Partisans = pj.Partisans - 25;
        pnj.Partisans = pnj.Partisans + 25;
        // Each side's relation is clamped to -100..100 on its own, so a relation of 90 becomes 110
        // and is stored as 100.
        pj.relationsPJ[pnj] = Mathf.Clamp(pj.relationsPJ[pnj] + 20, -100, 100);
        pnj.relationsPJ[pj] = Mathf.Clamp(pnj.relationsPJ[pj] + 20, -100, 100);

        // With dialogue false, only the stat, relation and network changes happen and the panel is
        // left as it was.
        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);

            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);

            NavigationManager.manager.TextePanelFondu.text = "";

            // Only choice B stays visible, so the player's single option is to close or continue.
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EntrustTeamDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EntrustTeamBtnB");
        }
        // RpcTarget.All also runs the RPC on the sending client, so every machine applies the same
        // final values. Energy is changed locally but is not among the values sent here.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pnj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pnj.Partisans);
            // The other character is identified by its nom string, so the receiver must resolve
            // that name back to its own relation entry.
            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, pnj.relationsPJ[pj]);
        }
        return voidstring;
    }
    /// <summary>
    /// Same pattern as EntrustTroop, but it transfers 5 money from pj to pnj instead of partisans,
    /// with the same +20 mutual relation gain clamped to -100..100.
    /// </summary>
    public string GiveMoney(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie--;
        pj.Argent = pj.Argent - 5;
        pnj.Argent = pnj.Argent + 5;
        pj.relationsPJ[pnj] = Mathf.Clamp(pj.relationsPJ[pnj] + 20, -100, 100);
        pnj.relationsPJ[pj] = Mathf.Clamp(pnj.relationsPJ[pj] + 20, -100, 100);

        if (dialogue == true)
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

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveMoneyDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveMoneyBtn");
        }
        if (PhotonNetwork.IsConnected == true)
        {
            // Both purses are synced because both changed; the two relation values follow for the
            // same reason.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pnj.photonView.RPC("SetArgentPJ", RpcTarget.All, pnj.Argent);
            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, pnj.relationsPJ[pj]);
        }
        return voidstring;
    }

    /// <summary>
    /// Spends one energy and 3 partisans to try to raise pj's intelligence on pnj. A reward and a
    /// difficulty are built from traits, then one roll decides whether pj gains the reward or loses
    /// 5.
    /// </summary>
    public string Shadow(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie--;
        pj.Partisans = pj.Partisans - 3;

        // difficulty lowers the chance that the roll succeeds; reward is the intelligence gained
        // on success. The target's traits mostly move them in opposite directions.
        int difficulty = 0;
        int reward = 10;

        // A police or spy actor earns more per success; having both traits adds 10.
        if (pj.police == true)
        {
            reward += 5;
        }
        if (pj.spy == true)
        {
            reward += 5;
        }
        // A further +5 applies only while current intelligence is at most 50. At exactly 50 this
        // bonus and the -5 below both apply.
        if (pj.IntelligencePJs[pnj] <= 50)
        {
            if (pj.police == true || pj.spy == true)
            {
                reward += 5;
            }
        }
        // Suspicious or secretive targets add difficulty and cut the reward by the same amount. A
        // target that is both spy and terrorist adds 5 difficulty.
        if (pnj.paranoiaque == true)
        {
            difficulty = difficulty + 2;
            reward -= 2;
        }
        if (pnj.gamgman == true)
        {
            difficulty = difficulty + 1;
            reward -= 1;
        }
        if (pnj.police == true)
        {
            difficulty = difficulty + 1;
            reward -= 1;
        }
        if (pnj.terrorist == true)
        {
            difficulty = difficulty + 2;
            reward -= 2;
        }
        if (pnj.spy == true)
        {
            difficulty = difficulty + 3;
            reward -= 3;
        }
        // playboy and flamboyant targets are easier to follow and yield more, so difficulty can go
        // negative.
        if (pnj.playboy == true)
        {
            difficulty = difficulty - 5;
            reward += 5;
        }
        if (pnj.flamboyant == true)
        {
            difficulty = difficulty - 2;
            reward += 5;
        }
        // Diminishing returns: at intelligence 50 or more the reward drops by 5, and from 25 to 49
        // it drops by 3.
        if (pj.IntelligencePJs[pnj] >= 50)
        {
            reward -= 5;
        }
        else if (pj.IntelligencePJs[pnj] >= 25)
        {
            reward -= 3;
        }
        // However many penalties stack, a successful shadowing always yields at least 1.
        if (reward <= 0)
        {
            reward = 1;
        }

        // Random.Range with ints gives 0..9, so success needs a roll above difficulty. At
        // difficulty 0 that is 9 in 10; at 9 or more it never succeeds; at a negative value it
        // always succeeds. Example: a police actor with intelligence 30 on a spy target gets
        // reward 10+5+5-3-3 = 14 and difficulty 3, so it succeeds on 4..9, 6 in 10.
        if (Random.Range(0, 10) > difficulty)
        {
            pj.IntelligencePJs[pnj] += reward;
            // Only a successful shadowing records pnj in the actor's faction ShadowedCharacters.
            pj.faction.ShadowedCharacters.Add(pnj);
        }
        else
        {
            // reward is reused as the penalty so that the dialogue below can tell failure from
            // success by its sign.
            reward = -5;
            pj.IntelligencePJs[pnj] += reward;
        }

        // The target is angered and receives a report whether or not the shadowing succeeded.
        pnj.EventColere = true;

        // The [joueur] token is filled with the target's own name before the text is stored on the
        // target.
        string temp = I18n.DisplayText("EventShadowed").Replace("[joueur]", I18n.DisplayText(pnj.nom));
        pnj.RapportsAleasPersonnalites.Add(temp);

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);

            // The henchman sent on the job is shown as the speaker, not the target.
            DialoguesManager.manager.ImageInterlocuteur.sprite = Worker;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("henchman");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("henchman", "bio_henchman");

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            // The branches are tested in order on the updated intelligence. Above 50, the "too
            // much intel" text wins even after a failure. Otherwise a positive reward means
            // success, with a separate text for flamboyant targets, and -5 selects the failure
            // text. The number appended is the signed change.
            if (pj.IntelligencePJs[pnj] > 50)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShadowDoneToomuchIntelYet") + reward;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShadowBtnOver");
            }
            else if (reward > 0 && pnj.flamboyant == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShadowDoneFlamboyant") + reward;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShadowBtnreussite");
            }
            else if (reward > 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShadowDone") + reward;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShadowBtnreussite");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShadowDoneParanoid") + reward;
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShadowBtnEchec");
            }
        }

        // Only pj's partisans and its intelligence on pnj are broadcast; the target's anger flag
        // and report stay local.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pj.IntelligencePJs[pnj], pnj.nom);
        }
        return voidstring;
    }

    /// <summary>
    /// Spends one energy and 5 influence on an arrest attempt. Success marks pnj arrested. Failure
    /// costs 20 intelligence and sends pnj either to the gunfight-survivor list or the escaped
    /// list.
    /// </summary>
    public string Arrest(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie--;
        pj.Influence = pj.Influence - 5;

        // difficulty actually works as a success percentage. It starts at pj's intelligence on the
        // target, target vices raise it, and wariness or affiliation lowers it.
        int difficulty = pj.IntelligencePJs[pnj];

        if (pnj.opiomane == true)
        {
            difficulty = difficulty + 30;
        }
        if (pnj.joueur == true)
        {
            difficulty = difficulty + 20;
        }
        if (pnj.sangFroid == true)
        {
            difficulty = difficulty - 5;
        }
        if (pnj.paranoiaque == true)
        {
            difficulty = difficulty - 20;
        }
        if (pnj.spy == true)
        {
            difficulty = difficulty - 15;
        }
        if (pnj.terrorist == true)
        {
            difficulty = difficulty - 15;
        }
        if (pnj.gamgman == true)
        {
            difficulty = difficulty - 15;
        }
        if (pnj.fourbe == true)
        {
            difficulty = difficulty - 10;
        }
        if (pnj.endurant == true)
        {
            difficulty = difficulty - 10;
        }

        // Random.Range with ints gives 1..99, so the chance is difficulty out of 99; 0 or less
        // never succeeds and 99 or more always does. Example: intelligence 60 on a paranoid spy
        // gives 60-20-15 = 25, that is 25 in 99.
        if (Random.Range(1, 100) <= difficulty)
        {
            pnj.Arrested = true;
            // Within the same subfaction the arrested flag is still set, but no subfaction
            // dialogue or arrested-list entry is added.
            if (pj.subfaction != pnj.subfaction)
            {
                // Online, the list and dialogue updates go out as RPCs to every client, local one
                // included; offline the same methods are called directly.
                if (PhotonNetwork.IsConnected == true)
                {
                    pnj.photonView.RPC("AddDialogueTosubFaction", RpcTarget.All, "CharacterArrested");
                    pnj.photonView.RPC("AddToArrestedList", RpcTarget.All);
                }
                else
                {
                    pnj.AddToArrestedList();
                    pnj.AddDialogueTosubFaction("CharacterArrested");
                }
            }
        }
        else
        {
            // The intelligence loss has no floor here, so it can go below zero.
            pj.IntelligencePJs[pnj] = pj.IntelligencePJs[pnj] - 20;
            // An armed flamboyant target turns the failed arrest into a shoot-out and gains 25
            // influence; any other target simply escapes.
            if (pnj.Armes > 0 && pnj.flamboyant == true)
            {
                pnj.Influence = pnj.Influence + 25;
                if (PhotonNetwork.IsConnected == true)
                {
                    pnj.photonView.RPC("AddDialogueTosubFaction", RpcTarget.All, "CharacterSurvivedGunshot");
                    pnj.photonView.RPC("AddToEscapedGunFightList", RpcTarget.All);
                }
                else
                {
                    pnj.AddToEscapedGunFightList();
                    pnj.AddDialogueTosubFaction("CharacterSurvivedGunshot");
                }
            }
            else
            {
                if (PhotonNetwork.IsConnected == true)
                {
                    pnj.photonView.RPC("AddDialogueTosubFaction", RpcTarget.All, "CharacterEscaped");
                    pnj.photonView.RPC("AddToAvoidedEnemyAgentsList", RpcTarget.All);
                }
                else
                {
                    pnj.AddToAvoidedEnemyAgentsList();
                    pnj.AddDialogueTosubFaction("CharacterEscaped");
                }
            }
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The text depends on pnj.Arrested read after the roll. On failure, a target holding
            // the DuYueshangDisciple job gets its own text ahead of the shoot-out and escape
            // texts.
            if (pnj.Arrested == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ArrestDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ArrestBtnReussite");
            }
            else
            {
                if (pnj.TestSiJob("DuYueshangDisciple") == true)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ArrestDoneDiagrammeBandeVerte");
                }
                else
                {
                    if (pnj.Armes > 0 && pnj.flamboyant == true)
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShoutOutDoneEscape");
                    }
                    else
                    {
                        DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ArrestDoneEscape");
                    }

                }
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ArrestBtnEchec");
            }
        }

        // pnj's influence is sent as well because the shoot-out branch may have raised it; the
        // arrested flag is sent in every case.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pj.IntelligencePJs[pnj], pnj.nom);
            pnj.photonView.RPC("SetArrested", RpcTarget.All, pnj.Arrested);
            pnj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pnj.Influence);
        }
        return voidstring;
    }

    /// <summary>
    /// Spends one energy and 25 influence on a chance to free pnj. On success, relations improve
    /// and other factions lose 30 intelligence on the freed character. On failure, an alternative
    /// choice C is offered if pj can afford it.
    /// </summary>
    public string RequestRelease(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie--;
        pj.Influence = pj.Influence - 25;

        // Starts at a 50 percent chance. Persuasive or opaque traits add to it, while wealth and
        // poor temper or blandness reduce it; riche and richissime stack to -30.
        int difficulty = 50;

        if (pj.diplomat == true)
        {
            difficulty = difficulty + 15;
        }
        if (pj.riche == true)
        {
            difficulty = difficulty - 5;
        }
        if (pj.richissime == true)
        {
            difficulty = difficulty - 25;
        }
        if (pj.empathique == true)
        {
            difficulty = difficulty + 5;
        }
        if (pj.charismatique == true)
        {
            difficulty = difficulty + 5;
        }
        if (pj.sociable == true)
        {
            difficulty = difficulty + 5;
        }
        if (pj.indechiffrable == true)
        {
            difficulty = difficulty + 15;
        }

        if (pj.colerique == true)
        {
            difficulty = difficulty - 15;
        }
        if (pj.fade == true)
        {
            difficulty = difficulty - 15;
        }
        // Being in the target's province adds 15, or 25 for gentry when the province is not owned
        // by Communists. Only one of the two bonuses applies.
        if (pj.province == pnj.Localisation && pj.gentry == true && pnj.Localisation.owner != Communists)
        {
            difficulty = difficulty + 25;
        }
        else if (pj.province == pnj.Localisation)
        {
            difficulty = difficulty + 15;
        }


        // Same 1..99 roll as Arrest. Example: a diplomat in the same province, not gentry, gets
        // 50+15+15 = 80, so 80 in 99.
        if (Random.Range(1, 100) <= difficulty)
        {
            pnj.Arrested = false;
            // Faction and personal relations are only capped at the top, since they only rise
            // here. A faction relation of 98 becomes 100.
            pj.faction.relationsFaction[pnj.faction] = pj.faction.relationsFaction[pnj.faction] + 5;
            if (pj.faction.relationsFaction[pnj.faction] > 100)
            {
                pj.faction.relationsFaction[pnj.faction] = 100;
            }
            pj.relationsPJ[pnj] = pj.relationsPJ[pnj] + 20;
            if (pj.relationsPJ[pnj] > 100)
            {
                pj.relationsPJ[pnj] = 100;
            }
            // Nothing checks that pnj was arrested beforehand; success applies the same gains
            // either way.
            pnj.changeIntelligenceForAllOtherFactions(-30);
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Prison;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);

            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);

            NavigationManager.manager.TextePanelFondu.text = "";
            if (pnj.Arrested == false)
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RequestReleaseDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RequestReleaseBtn");
            }
            else
            {
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);

                // Choice C appears only when pj holds at least 10 money; its label comes from
                // RequestReleaseBtnEchecC.
                if (pj.Argent >= 10)
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(true);
                }
                else
                {
                    DialoguesActions.conv.ObjetChoixC.SetActive(false);
                }

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RequestReleaseDoneEchec");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RequestReleaseBtnEchecB");
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("RequestReleaseBtnEchecC");

            }
        }
        // The faction score is sent through pj's faction view, keyed by the other faction's nom.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetArrested", RpcTarget.All, pnj.Arrested);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[pnj.faction], pnj.faction.nom);
        }
        return voidstring;
    }

    /// <summary>
    /// Frees pnj for one energy and 25 influence with no roll, applying the same relation and
    /// intelligence changes as a successful RequestRelease.
    /// </summary>
    public string SecretSocietyRelease(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie--;
        pj.Influence = pj.Influence - 25;

        // Release is unconditional, so the RPC below always broadcasts Arrested as false.
        pnj.Arrested = false;
        pj.faction.relationsFaction[pnj.faction] = pj.faction.relationsFaction[pnj.faction] + 5;
        if (pj.faction.relationsFaction[pnj.faction] > 100)
        {
            pj.faction.relationsFaction[pnj.faction] = 100;
        }
        pj.relationsPJ[pnj] = pj.relationsPJ[pnj] + 20;
        if (pj.relationsPJ[pnj] > 100)
        {
            pj.relationsPJ[pnj] = 100;
        }
        pnj.changeIntelligenceForAllOtherFactions(-30);

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Prison;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);

            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SecretSocietyReleaseDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SecretSocietyReleaseBtn");
        }
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetArrested", RpcTarget.All, pnj.Arrested);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[pnj.faction], pnj.faction.nom);
        }
        return voidstring;
    }

    /// <summary>
    /// Frees pnj unconditionally for one energy and a money price set by the target's rank, then
    /// applies the same relation and intelligence changes as the other release paths.
    /// </summary>
    public string PayforRelease(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie -= 1;
        // Only the first matching rank is charged: legendary 100, main 25, historical 10, anyone
        // else 5. A character flagged both legendary and main costs 100. No balance check is made.
        if (pnj.LegendaryCharacter == true)
        {
            pj.Argent = pj.Argent - 100;
        }
        else if (pnj.MainCharacter == true)
        {
            pj.Argent = pj.Argent - 25;
        }
        else if (pnj.HistoricalCharacter == true)
        {
            pj.Argent = pj.Argent - 10;
        }
        else
        {
            pj.Argent = pj.Argent - 5;
        }
        pnj.Arrested = false;
        pj.faction.relationsFaction[pnj.faction] = pj.faction.relationsFaction[pnj.faction] + 5;
        if (pj.faction.relationsFaction[pnj.faction] > 100)
        {
            pj.faction.relationsFaction[pnj.faction] = 100;
        }
        pj.relationsPJ[pnj] = pj.relationsPJ[pnj] + 20;
        if (pj.relationsPJ[pnj] > 100)
        {
            pj.relationsPJ[pnj] = 100;
        }
        pnj.changeIntelligenceForAllOtherFactions(-30);

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Prison;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);

            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);

            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PayforReleaseDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PayforReleaseBtn");
        }
        // Money replaces influence in the broadcast, since this path spends Argent.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetRelationsPJ", RpcTarget.All, pnj.nom, pj.relationsPJ[pnj]);
            pnj.photonView.RPC("SetArrested", RpcTarget.All, pnj.Arrested);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[pnj.faction], pnj.faction.nom);
        }
        return voidstring;
    }


    /// <summary>
    /// Spends three energy and 5 partisans to cut the target's influence by a trait-based amount of
    /// at least 1. It also angers the target and leaves a report showing the amount.
    /// </summary>
    public string SmearCampaign(PnjManager pj, PnjManager pnj, bool dialogue = true)
    {
        string voidstring = "";

        pj.Energie = pj.Energie - 3;
        pj.Partisans = pj.Partisans - 5;


        // success is the influence the target loses. Rank and blandness protect the target, while
        // a devious or gang actor and a target's vices raise the loss.
        int success = 1;

        if (pnj.LegendaryCharacter == true)
        {
            success = success - 2;
        }
        if (pnj.MainCharacter == true)
        {
            success = success - 1;
        }
        if (pj.fourbe == true)
        {
            success = success + 2;
        }
        if (pj.gamgman == true)
        {
            success = success + 1;
        }
        if (pnj.fade == true)
        {
            success = success - 2;
        }
        if (pnj.fourbe == true)
        {
            success = success + 1;
        }
        if (pnj.opiomane == true)
        {
            success = success + 1;
        }
        if (pnj.joueur == true)
        {
            success = success + 1;
        }
        if (pnj.colerique == true)
        {
            success = success + 1;
        }
        // Exile takes 5 off, which alone pushes the base of 1 down to -4, so the floor below
        // applies.
        if (pnj.Exiled == true)
        {
            success = success - 5;
        }
        // Any total of 0 or below becomes 1, so a smear always costs at least 1 influence.
        // Example: a devious actor against a main character who is an opium user gives 1+2-1+1 =
        // 3.
        if (success <= 0)
        {
            success = 1;
        }


        // No floor is applied to the resulting influence.
        pnj.Influence = pnj.Influence - success;

        pnj.EventColere = true;

        // The report ends with the amount lost, after [joueur] is replaced by the target's name.
        string temp = I18n.DisplayText("EventSlandered").Replace("[joueur]", I18n.DisplayText(pnj.nom)) + " " + success;
        pnj.RapportsAleasPersonnalites.Add(temp);

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);

            DialoguesManager.manager.ImageInterlocuteur.sprite = pnj.portraitdialogue;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(pnj.nom);
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(pnj.nom, pnj.biographie);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SmearCampaignDone") + " " + success;
            // The panel text uses the [player] token, unlike the [joueur] token in the report, and
            // both are filled with the target's name.
            DialoguesManager.manager.TextePrincipal.text = DialoguesManager.manager.TextePrincipal.text.Replace("[player]", I18n.DisplayText(pnj.nom));
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SmearCampaignBtn");
        }

        // Only the actor's partisans and the target's influence are sent; the anger flag and
        // report stay local.
        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pnj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pnj.Influence);

        }
        return voidstring;
    }


}
