/*
 * Implements the actions a character (pj) can carry out at an association. Each one charges the
 * character's costs and registers it as a visitor with AddVisiteur, then changes stats, relations
 * and sometimes armies or recruits. With dialogue true it fills the dialogue panel, leaving only
 * choice B visible, and refreshes associationpanel. With dialogue false it logs the report on the
 * association instead. When connected to Photon it pushes the changed values over RPC, some to all
 * clients and some only to the master client, and finally returns the report text.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.SceneManagement;
using Photon.Realtime;
using TMPro;
public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Looting gives the character 20 money and costs 25 influence, floored at 0 (e.g. 10 becomes
    /// -15, then 0). It also costs morale to the character's own faction's armies in the
    /// association's province.
    /// </summary>
    public string LootDistrict(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent += 20;
        pj.Influence -= 25;
        if (pj.Influence < 0)
        {
            pj.Influence = 0;
        }
        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {
            // Only armies standing in the association's province that still have manpower and
            // belong to pj's faction are hit. The Controller null test comes before the faction
            // read.
            if (armee.province == association.localization && armee.manpower > 0 && armee.Controller != null && armee.Controller.faction == pj.faction)
            {
                armee.moral -= 2;
                // Morale is floored at 1, not 0: morale 2 drops to 0 and is raised back to 1.
                if (armee.moral < 1)
                {
                    armee.moral = 1;
                }
                // Each affected army is synced on its own RPC, and only when connected, so offline
                // play changes just the local values.
                if (PhotonNetwork.IsConnected)
                {
                    armee.photonView.RPC("SetMoral", RpcTarget.All, armee.moral);
                }
            }
        }
        // Relations shift three ways: the province's warlords -20, characters of pj's faction -20,
        // and characters of "factionCommuniste" +20.
        association.localization.ChangeRelAllWarords(-20);
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, -20);
        association.ChangeRelationWithAllCharactersFromFaction("factionCommuniste", 20);
        association.InShamble = true;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LootDistrictDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LootDistrictBtn");
        }
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("LootDistrictBtnAI");
        // The report is stored on the association only when no dialogue is shown (the
        // non-interactive path). The dialogue path refreshes the panel instead.
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        // Influence and money go to all clients. The report and the province's relation update go
        // only to the master client.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, rapport);
            association.localization.photonView.RPC("SendGlobalRelationsUpdateRPC", RpcTarget.MasterClient);
            association.photonView.RPC("SetInShamble", RpcTarget.All, association.InShamble);
        }
        return rapport;
    }
    /// <summary>
    /// Paper money pays out according to the association's vitalite as it was before this action
    /// lowers it, then drains 10 vitalite.
    /// </summary>
    public string ShandongPaperMoney(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        association.AddVisiteur(pj);
        int moneyToMake = 5;
        // The payout is 5 plus a bonus: vitalite of 100 or more gives 25, 75 or more gives 15, 50
        // or more gives 10, and anything lower gives 5. For example, vitalite 80 pays 15 and then
        // drops to 70.
        if(association.vitalite >= 100)
        {
            moneyToMake += 20;
        }
        else if(association.vitalite >= 75)
        {
            moneyToMake += 10;
        }
        else if (association.vitalite >= 50)
        {
            moneyToMake += 5;
        }
        pj.Energie--;
        pj.Argent += moneyToMake;
        pj.Influence -= 15;
        if (pj.Influence < 0)
        {
            pj.Influence = 0;
        }
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, -20);
        association.vitalite -= 10;
        // Vitalite is floored at 1: 8 minus 10 gives -2, which is raised to 1.
        if (association.vitalite < 1)
        {
            association.vitalite = 1;
        }
        association.localization.ChangeRelAllWarords(-5);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The amount earned is appended to the localized text, so the player sees the actual
            // payout.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ShandongPaperMoneyDone") + moneyToMake.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ShandongPaperMoneyBtn");
        }
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("ShandongPaperMoneyAI");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, rapport);
            association.localization.photonView.RPC("SendGlobalRelationsUpdateRPC", RpcTarget.MasterClient);
            // Vitalite is synced to all clients because this action changes it.
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }
        return rapport;
    }
    /// <summary>
    /// A purge costs 25 partisans with no floor and raises pj's own faction's relations by 25. It
    /// cuts every other faction's influencer standing by 50, marks the association in shambles and
    /// halves its recruit unit.
    /// </summary>
    public string PurgePolice(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Partisans -= 25;
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 25);
        // The keys are copied into a list first, so the dictionary can be written through its
        // indexer inside the loop while no enumeration of it is active.
        List<PnjManager> keys = new List<PnjManager>();
        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            keys.Add(kvp.Key);
        }
        foreach(PnjManager key in keys)
        {
            if(key.faction != pj.faction)
            {
                // Relations are clamped into 0..100 after the cut: 30 becomes -20, then 0.
                association.RelationsInfluenceurs[key] -= 50;
                if (association.RelationsInfluenceurs[key] < 0)
                {
                    association.RelationsInfluenceurs[key] = 0;
                }
                if (association.RelationsInfluenceurs[key] > 100)
                {
                    association.RelationsInfluenceurs[key] = 100;
                }
                if (PhotonNetwork.IsConnected)
                {
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, key.nom, association.RelationsInfluenceurs[key]);
                }
            }
        }
        association.InShamble = true;
        if(association.unitRecrut1 != null)
        {
            // The manpower is halved and rounded up, with a minimum of 5. So 15 becomes 8, 9
            // becomes 5, and 4 becomes 2 and is then raised to 5.
            association.unitRecrut1.manpower = Mathf.CeilToInt((association.unitRecrut1.manpower * 0.5f));
            if(association.unitRecrut1.manpower <= 5)
            {
                association.unitRecrut1.manpower = 5;
            }
            if (PhotonNetwork.IsConnected)
            {
                association.unitRecrut1.photonView.RPC("SetManpower", RpcTarget.All, association.unitRecrut1.manpower);
            }
        }
        if(dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PurgePoliceDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PurgePoliceBtn");
        }

        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("PurgePoliceAI");
        if(!dialogue)
        {
            association.AddRapport(rapport);
        }
        if(dialogue)
        {
            associationpanel.SetUp();
        }
        if (PhotonNetwork.IsConnected)
        {
            // The shambles flag and partisans go to all clients, and the report goes to the master
            // client.
            association.photonView.RPC("SetInShamble", RpcTarget.All, association.InShamble);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, rapport);
        }
        return rapport;
    }
    /// <summary>
    /// Taking the chamber's leadership costs 3 energy, 100 money and 150 influence, none of them
    /// floored. The job is stripped from every character listed in the association's influencers
    /// and then given to pj.
    /// </summary>
    public string TakeShanghaiChamberLeadership(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        association.AddVisiteur(pj);
        pj.Energie -= 3;
        pj.Argent -= 100;
        pj.Influence -= 150;
        List<PnjManager> keys = new List<PnjManager>();
        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            keys.Add(kvp.Key);
        }
        foreach (PnjManager key in keys)
        {
            // The loop removes the job from pj too if pj is a key. pj still ends up holding the
            // job because AddJob runs only after the loop.
            key.RemoveJob("HeadShanghaiChamberOfCommerce");
            if (PhotonNetwork.IsConnected)
            {
                key.photonView.RPC("RemoveJob", RpcTarget.MasterClient, "HeadShanghaiChamberOfCommerce");
            }
            if (key.faction != pj.faction)
            {
                // Other factions lose 20, clamped into 0..100. Here the RPC goes only to the
                // master client, unlike in PurgePolice.
                association.RelationsInfluenceurs[key] -= 20;
                if (association.RelationsInfluenceurs[key] < 0)
                {
                    association.RelationsInfluenceurs[key] = 0;
                }
                if (association.RelationsInfluenceurs[key] > 100)
                {
                    association.RelationsInfluenceurs[key] = 100;
                }
                if (PhotonNetwork.IsConnected)
                {
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.MasterClient, key.nom, association.RelationsInfluenceurs[key]);
                }
            }

        }
        // Granting the job after the loop is the step that makes pj the single holder among the
        // influencers.
        pj.AddJob("HeadShanghaiChamberOfCommerce");
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("AddJob", RpcTarget.MasterClient, "HeadShanghaiChamberOfCommerce");
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TakeShanghaiChamberLeadershipDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TakeShanghaiChamberLeadershipBtn");
        }
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("TakeShanghaiChamberLeadershipAi");
        if (!dialogue)
        {
            association.AddRapport(rapport);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        if (PhotonNetwork.IsConnected)
        {
            // Money and influence are synced to all clients, and the report goes to the master
            // client.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.MasterClient, rapport);

        }
        return rapport;
    }
    /// <summary>
    /// HighLife acts as a counter that grows with every visit: +1 always, +1 more if flamboyant or
    /// maniacoDepressif, and +1 more if gamgman. A higher counter makes the excess branch below
    /// more likely.
    /// </summary>
    public string HighLife(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent -= 2;
        pj.HighLife++;
        if(pj.flamboyant || pj.maniacoDepressif)
        {
            pj.HighLife++;
        }
        if(pj.gamgman)
        {
            pj.HighLife++;
        }
        // The integer Random.Range excludes its upper bound, so the roll is 1..99 and excess
        // happens when the roll is below HighLife. For example, a counter of 4 lets rolls 1 to 3
        // through, a 3 in 99 chance.
        if(Random.Range(1, 100) < pj.HighLife)
        {
            if (dialogue)
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HighLifeDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HighLifeBtn");
            }
            // The roll is 1..20. The opium trait takes 11..20 if it is not already set, the
            // gambler trait takes 1..9, and a roll of 10 adds nothing. At most one new trait is
            // gained per call, and each new trait grants +1 influence.
            int rndAddict = Random.Range(1, 21);
            if (!pj.opiomane && rndAddict > 10)
            {
                pj.opiomane = true;
                pj.Influence ++;
                if(dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HighLifeOpium");
                }
            }
            else if(!pj.joueur && rndAddict < 10)
            {
                pj.joueur = true;
                pj.Influence++;
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HighLifeGambler");
                }
            }
            else if (!pj.maladif && rndAddict >= 18)
            {
                pj.maladif = true;
                pj.Influence++;
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HighLifeDesease");
                }
            }
            // Above 10 the character becomes a wreck. The text is replaced (= instead of +=),
            // which drops any trait message added above. Money, energy and influence fall, each
            // floored at 0, and the counter drops by 5.
            if (pj.HighLife > 10)
            {
                if (dialogue)
                {
                    DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.OpiumDen;
                    NavigationManager.manager.TextePanelFondu.text = "";
                    DialoguesActions.conv.ObjetChoixA.SetActive(false);
                    DialoguesActions.conv.ObjetChoixB.SetActive(true);
                    DialoguesActions.conv.ObjetChoixC.SetActive(false);
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HighLifeHumanwreck");
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HighLifeBtn");
                }
                pj.Argent -= 2;
                if (pj.Argent < 0)
                {
                    pj.Argent = 0;
                }
                pj.Energie -= 2;
                if (pj.Energie < 0)
                {
                    pj.Energie = 0;
                }
                pj.Influence -= 5;
                if (pj.Influence < 0)
                {
                    pj.Influence = 0;
                }
                pj.HighLife -= 5;
            }
            else
            {
                // Below the threshold, excess adds +1 influence and 3 to the counter, which pushes
                // it toward the wreck branch: 9 becomes 12.
                pj.Influence ++;
                pj.HighLife += 3;
            }
        }
        else
        {
            if (dialogue)
            {
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.NewYear;
                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesActions.conv.ObjetChoixA.SetActive(false);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HighLifeDone");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HighLifeBtn");
            }
            // Without excess, a playboy or gamgman gets +5 standing, capped at 100. The indexer
            // read requires pj to already be a key in RelationsInfluenceurs.
            if(pj.TestSiJob("playboy") || pj.gamgman)
            {
                association.RelationsInfluenceurs[pj] += 5;
                if (association.RelationsInfluenceurs[pj] >= 100)
                {
                    association.RelationsInfluenceurs[pj] = 100;
                }
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HighLifeWisdom");
                }
                // Partisans rise only for sociable or charismatic characters, but the second
                // wisdom text is appended either way.
                if(pj.sociable || pj.charismatique)
                {
                    pj.Partisans ++;
                }
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HighLifeWisdom2");
                }
            }
            // Once the counter passes 5, a character who is not fade and not yet a playboy gains
            // the job. Because the check above ran first, the new playboy gets no +5 on this call.
            if(!pj.TestSiJob("playboy") && !pj.fade && pj.HighLife > 5)
            {
                pj.AddJob("playboy");
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("HighLifePlayboy");
                }
                if (PhotonNetwork.IsConnected)
                {
                    pj.photonView.RPC("AddJob", RpcTarget.MasterClient, "playboy");
                }
            }        
            pj.Influence++;
        }
        // The keys are snapshotted again. Any influencer in the same location who is gamgman,
        // police or a playboy learns 20 intelligence about pj, capped at 100. infl.IntelligencePJs
        // must already contain pj.
        List<PnjManager> listInfluencers = new List<PnjManager>();
        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            listInfluencers.Add(kvp.Key);
        }
        foreach(PnjManager infl in listInfluencers)
        {
            if(infl.Localisation == pj.Localisation)
            {
                if(infl.gamgman || infl.police || infl.TestSiJob("playboy"))
                {
                    infl.IntelligencePJs[pj] += 20;
                    if (infl.IntelligencePJs[pj] > 100)
                    {
                        infl.IntelligencePJs[pj] = 100;
                    }
                    if (PhotonNetwork.IsConnected)
                    {
                        // The RPC is sent on pj's view with the observer's name, so the receiver
                        // can find which character's intelligence to set.
                        pj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.MasterClient, infl.IntelligencePJs[pj],infl.nom);
                    }
                }
            }
        }
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("HighLifeAI");
        if (!dialogue)
        {
            // HighLife logs a minor report, unlike the four actions above, which log major ones.
            association.AddRapportMineur(rapport);
        }
        if(dialogue)
        {
            associationpanel.SetUp();
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, rapport);
            // The three trait flags go only to the master client, while influence, partisans and
            // money go to all clients.
            pj.photonView.RPC("SetJoueur", RpcTarget.MasterClient, pj.joueur);
            pj.photonView.RPC("SetOpioman", RpcTarget.MasterClient, pj.opiomane);
            pj.photonView.RPC("SetSick", RpcTarget.MasterClient, pj.maladif);
        }
        return rapport;
    }
    /// <summary>
    /// Canvassing costs 3 energy and raises pj's own faction's relations by 1, plus 1 for each of
    /// endurant, sociable, charismatique and empathique, giving 1..5. For example, sociable and
    /// empathique give 3.
    /// </summary>
    public string CanvassBoardingHouses(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        pj.Energie -= 3;
        association.AddVisiteur(pj);
        int influenceRecruited = 1;
        if(pj.endurant)
        {
            influenceRecruited++;
        }
        if(pj.sociable)
        {
            influenceRecruited++;
        }
        if(pj.charismatique)
        {
            influenceRecruited++;
        }
        if(pj.empathique)
        {
            influenceRecruited++;
        }
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, influenceRecruited);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Jonque;
            // The interlocutor portrait and id are hidden, since this scene has no conversation
            // partner.
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CanvassBoardingHousesDone") + influenceRecruited.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CanvassBoardingHousesBtn");
        }
        // Unlike the other reports, this one puts a space between the character's name and the
        // text.
        rapport = I18n.DisplayText(pj.nom) + " "  + I18n.DisplayText("CanvassBoardingHousesIA");
        if(!dialogue)
        {
            association.AddRapportMineur(rapport);
        }
        // Syncing happens before the panel refresh here, while the earlier actions refresh first.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, rapport);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }

    /// <summary>
    /// Spreading branches costs 2 energy and 5 partisans, with no floor. It raises own-faction
    /// relations by 10 plus 2 per trait among endurant, sociable, charismatique and empathique,
    /// giving 10..18.
    /// </summary>
    public string SpreadingBranches(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        pj.Energie -= 2;
        pj.Partisans -= 5;
        association.AddVisiteur(pj);
        int influenceRecruited = 10;
        if (pj.endurant)
        {
            influenceRecruited += 2;
        }
        if (pj.sociable)
        {
            influenceRecruited += 2;
        }
        if (pj.charismatique)
        {
            influenceRecruited += 2;
        }
        if (pj.empathique)
        {
            influenceRecruited += 2;
        }
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, influenceRecruited);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpreadingBranchesDone") + influenceRecruited.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpreadingBranchesBtn");
        }
        // This report carries no character name, only the localized text.
        rapport = I18n.DisplayText("SpreadingBranchesIA");
        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Partisans are synced because this action spends them.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans); 
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, rapport);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return rapport;
    }
    /// <summary>
    /// Cultivating triad links costs 3 energy and 15 influence, and clears this specific action on
    /// the association through UnsetSpecificAction before anything else.
    /// </summary>
    public string CultivateTriadsLinks(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";
        pj.Energie -= 3;
        pj.Influence -= 15;
        association.UnsetSpecificAction(SetUpAssociations.setup.CultivateTriadsLinks);
        association.AddVisiteur(pj);
        // The base gain of 20 gets +10 for gamgman, +3 for sociable, +5 for charismatique and +2
        // for empathique, giving 20..40. For example, gamgman plus charismatique gives 35.
        int influenceRecruited = 20;
        if (pj.gamgman)
        {
            influenceRecruited += 10;
        }
        if (pj.sociable)
        {
            influenceRecruited += 3;
        }
        if (pj.charismatique)
        {
            influenceRecruited += 5;
        }
        if (pj.empathique)
        {
            influenceRecruited += 2;
        }
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, influenceRecruited);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Mahjong;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The computed gain is appended to the shown text, so the player sees the relation
            // increase.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CultivateTriadsLinksDone") + influenceRecruited.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CultivateTriadsLinksBtn");
        }
        rapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("CultivateTriadsLinksIA");
        if (!dialogue)
        {
            association.AddRapportMineur(rapport);
        }
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            // Influence goes to all clients and the minor report to the master client. The panel
            // refreshes only afterwards, on the dialogue path.
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, rapport);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        
        return rapport;
    }
}
