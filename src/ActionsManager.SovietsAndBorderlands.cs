/*
 * Applies one in-game action per public method, each taking a character and a target district.
 * Each method first deducts its costs from the character (Energie plus some mix of Influence,
 * Argent and Partisans). It then changes the district or faction: per-class relation tables,
 * progress counters, tradition, or a newly spawned army unit. When the dialogue flag is true, it
 * fills the shared dialogue panel with localized texts and rebuilds the district panel; when
 * false, only game state changes. Some methods also push changed values to other clients through
 * Photon RPCs, and every method returns an empty string.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Photon.Realtime;
using System;
using System.Linq;
using Random = UnityEngine.Random;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    // Action
    public string ProclaimSoviet(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        // The returned string is never filled in, so callers get an empty string; the results show
        // up as state changes and dialogue text.
        string answer = "";
        // Costs are subtracted without any balance check in this method, so nothing here stops
        // Energie, Partisans or Influence from dropping below zero.
        pj.Energie -= 4;
        pj.Partisans -= 25;
        pj.Influence -= 25;
        //
        district.Soviet = true;
        // Only peasants, workers and students gain 20 for the acting faction; merchants and gentry
        // are left as they are. The indexer needs an entry for pj.faction in each table, or it
        // throws.
        district.PeasantsRelationsFactions[pj.faction] += 20;
        district.WorkersRelationsFactions[pj.faction] += 20;
        district.StudentsRelationsFactions[pj.faction] += 20;
        // Runs after the three class values change, so anything it derives for the faction uses
        // the raised numbers.
        district.SetAllRelationsWithFaction(pj.faction);
        //
        foreach (FactionManager factionFor in ListManager.manager.GetListFactions())
        {
            // Every faction from GetListFactions other than the proclaimer's loses 20 with all
            // classes, and its derived relations are recomputed straight after.
            if (factionFor != pj.faction)
            {
                district.ChangeRelationWithAllClasses(factionFor, -20);
                district.SetAllRelationsWithFaction(factionFor);
            }
        }
        // Dialogue
        if (dialogue)
        {
            // The dialogue flag gates all panel work, so calls without dialogue change only game
            // and map state.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RedMilitia; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            // Only choice B stays visible, and its node code "fin" ends the conversation.
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProclaimSovietDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProclaimSovietBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }
        //
        district.RefreshMapDisplay();
        if (dialogue)
        {
            // Passing false rebuilds the masses action list before SetUp reloads the district
            // data.
            this.districtpanel.instantiateActionsMasses(false);
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        // setMultiplayer
        if (PhotonNetwork.IsConnected == true)
        {
            // RpcTarget.Others is used because this client has already applied the changes. Only
            // the Soviet flag, Partisans and Influence are sent.
            district.photonView.RPC("SetSoviet", RpcTarget.Others, new object[] { district.Soviet });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.Others, new object[] { pj.Partisans });
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.Others, new object[] { pj.Influence });
        }
        //
        return answer;
    }

    // Action
    public string BuildArmoredTrain(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 4 Energie, 1000 Argent and 100 Partisans, but gives the character 20 Influence
        // back.
        pj.Energie -= 4;
        pj.Argent -= 1000;
        pj.Partisans -= 100;
        // Each call adds one step of progress. The promoter is overwritten, so the last character
        // to act is the one recorded.
        district.progression_ArmoredTrain += 1;
        district.promoteur_ArmoredTrain = pj;
        pj.Influence += 20;
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.ArmoredTrain; // Changer image de fond
                                                                                               //
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            // Hides both the interlocutor portrait and its ID object, so the panel shows only the
            // background and text.
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuildArmoredTrainDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CantonArmoredTrainBtn", true);
        }
        // setMultiplayer
        if (PhotonNetwork.IsConnected == true)
        {
            // RpcTarget.All includes this client, which re-applies values it has already set, so
            // the setters see the same numbers on every machine.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            // The progress and promoter RPCs target the Guangzhou spot held by SetUpAssociations.
            // The promoter goes out as the character's nom string rather than as an object
            // reference.
            SetUpAssociations.setup.Guangzhou.photonView.RPC("Setprogression_ArmoredTrain", RpcTarget.Others, new object[] { SetUpAssociations.setup.Guangzhou.progression_ArmoredTrain });
            SetUpAssociations.setup.Guangzhou.photonView.RPC("Setpromoteur_ArmoredTrain", RpcTarget.Others, new object[] { pj.nom });
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsDefence(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // Action 1911
    public string ReclaimCERPresidency(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 3 Energie and 25 Influence, and gives no money or partisan effect.
        pj.Energie -= 3;
        pj.Influence -= 25;
        //
        foreach (PnjManager pjFor in ListManager.manager.GetListPersos())
        {
            // The job is stripped from every character in the list, including pj, before pj gets
            // it. This order leaves pj as the only listed holder; adding first would let the loop
            // remove it again.
            pjFor.RemoveJob("CERpresident");
        }
        pj.AddJob("CERpresident");
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Train; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReclaimCERPresidencyDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReclaimCERPresidencyBtn", true);
        }
        //
        if (dialogue)
        {
            // Rebuilds the economy action list, unlike the soviet and train actions.
            this.districtpanel.instantiateActionsEconomy(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // Action 1915 (et déclarations du printemps 1915)
    public string WooPrinces(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 2 Energie, 10 Influence and 25 Argent, charged whatever the outcome is.
        pj.Energie -= 2;
        pj.Influence -= 10;
        pj.Argent -= 25;
        // The gentry gain starts at 1, and each matching condition below adds to it or takes from
        // it.
        int relationChange = 1;
        // Marks the case where the gentry relation is not changed here and the player chooses
        // between two request outcomes instead.
        bool NoAutoEffectsBeacauseWiththerequests = false;
        //
        if (pj.diplomat == true)
        {
            relationChange += 1;
        }
        if (pj.ethnie == "mongol")
        {
            relationChange += 2;
        }
        //
        if (pj.ethnie == "mongol" && pj.gentry == true)
        {
            // This stacks with the +2 above, so a Mongol gentry character gains 5 from ethnicity
            // and rank together.
            relationChange += 3;
        }
        //
        if (pj.TestSiJob("BogdKhan") == true)
        {
            // The BogdKhan job gives the largest bonus, 10, so holding it outweighs every other
            // modifier.
            relationChange += 10;
        }
        //
        if (pj.province == SetUpAssociations.setup.Mongolie)
        {
            relationChange += 1;
        }
        //
        if (pj.ethnie == "han")
        {
            relationChange -= 1;
        }
        //
        if (district.Armee1Token.unit != null && district.Armee1Token.unit.faction == pj.faction)
        {
            // The else-if grants the army bonus only once, even when both army tokens hold units
            // of pj's faction.
            relationChange += 1;
        }
        else if (district.Armee2Token.unit != null && district.Armee2Token.unit.faction == pj.faction)
        {
            relationChange += 1;
        }
        //
        if (district.owner == pj.faction)
        {
            relationChange += 1;
        }
        //
        if (district.MerchantsRelationsFactions.ContainsKey(pj.faction) == true && district.MerchantsRelationsFactions[pj.faction] >= 60)
        {
            // Merchant support of 60 or more costs 2 points; the ContainsKey guard skips factions
            // with no entry.
            relationChange -= 2;
        }
        //
        if (relationChange < 0)
        {
            // Floors the gain at zero. Example: a Han character with no other bonuses and
            // merchants at 70 gives 1 − 1 − 2 = −2, which becomes 0. A Mongol gentry diplomat
            // outside Mongolia in an unowned district with no army gets 1 + 1 + 2 + 3 = 7.
            relationChange = 0;
        }
        //
        if (district.MerchantsRelationsFactions.ContainsKey(pj.faction) == true && district.MerchantsRelationsFactions[pj.faction] >= 20 && district.GentryRelationsFactions[pj.faction] < 50)
        {
            // Merchants at 20 or more while gentry sits below 50 triggers the request path.
            // Example: merchants 30 and gentry 40 leave the gentry value untouched and open the
            // two-choice dialogue.
            NoAutoEffectsBeacauseWiththerequests = true;
        }
        else
        {
            if (relationChange > 0 && district.MerchantsRelationsFactions.ContainsKey(pj.faction) == true)
            {
                // This branch reads the gentry entry once the merchants key is found, so both
                // tables need an entry for the faction. The result is capped at 100; for example,
                // 95 + 7 becomes 100.
                district.GentryRelationsFactions[pj.faction] += relationChange;
                if (district.GentryRelationsFactions[pj.faction] > 100)
                {
                    district.GentryRelationsFactions[pj.faction] = 100;
                }
            }
        }
        //
        district.SetAllRelationsWithFaction(pj.faction);
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Yourth; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The four outcomes are tested in order, so the request case takes priority over any
            // gain value.
            if (NoAutoEffectsBeacauseWiththerequests == true)
            {
                // Shows choice C next to B; each leads to its own node, one settling in favour and
                // one against.
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                //
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WooPrincesAddedRequests", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WooPrincesAddedRequestsBtnA", true);
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("WooPrincesAddedRequestsBtnB", true);
                //
                DialoguesManager.manager.SetInfobulleB("WooPrincesAddedRequestsBtnAInfobulle", true);
                DialoguesManager.manager.SetInfobulleC("WooPrincesAddedRequestsBtnBInfobulle", true);
                DialoguesManager.manager.codeNoeudConversationB = "WooPrincesDoneSettledInFavor";
                DialoguesManager.manager.codeNoeudConversationC = "WooPrincesDoneSettledAgainst";
            }
            else if (relationChange <= 1 && pj.Argent >= 100)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WooPrincesDone", true) + " " + relationChange.ToString();
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("WooPrincesDoneMore", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WooPrincesDoneMoreBtn", true);
                DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("WooPrincesBtn", true);
                //
                DialoguesManager.manager.SetInfobulleB("WooPrincesDoneMoreBtnInfobulle", true);
                DialoguesManager.manager.codeNoeudConversationB = "WooPrincesDoneB";
                DialoguesManager.manager.codeNoeudConversationC = "fin";
            }
            else if (relationChange <= 0)
            {
                // Only reached when the gain is 0 and less than 100 Argent remains, because a gain
                // of 0 with enough money is caught by the branch above.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WooPrincesDoneEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WooPrincesBtnB", true);
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
            else
            {
                // Reached for a gain of 2 or more, which the text shows next to the "done"
                // message.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WooPrincesDone", true) + " " + relationChange.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WooPrincesBtn", true);
                DialoguesManager.manager.codeNoeudConversationB = "fin";
            }
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsDefence(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // Action 1913
    public string HanColonists(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 3 Energie, 10 Partisans and 50 Argent.
        pj.Energie -= 3;
        pj.Partisans -= 10;
        pj.Argent -= 50;
        // Progress goes up by 10 per call, and the promoter is overwritten by the latest caller,
        // as with the other progress-based actions.
        district.progression_HanColonists += 10;
        district.promoteur_HanColonists = pj;
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Yourth; // Changer image de fond
                                                                                         //
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HanColonistsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HanColonistsBtn", true);
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsEconomy(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // Action 1941
    public string WooLamas(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 1 Energie, 75 Argent and 25 Influence.
        pj.Energie -= 1;
        pj.Argent -= 75;
        pj.Influence -= 25;
        // The relations raised and recomputed below are those of pj's faction.
        district.MerchantsRelationsFactions[pj.faction] += 10;
        district.WorkersRelationsFactions[pj.faction] += 10;
        district.PeasantsRelationsFactions[pj.faction] += 10;
        district.StudentsRelationsFactions[pj.faction] += 10;
        district.SetAllRelationsWithFaction(pj.faction);
        // Tradition rises by 5 and is clamped to 100; for example, 98 becomes 100.
        district.tradition += 5;
        if (district.tradition > 100)
        {
            district.tradition = 100;
        }
        // Dialogue
        if (dialogue)
        {
            // Rebuilds the society action list once the dialogue is filled.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Buddist; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WooLamasDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WooLamasBtn", true);
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsSociety(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // Action 1921
    public string HireMongolRiders(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        pj.Energie -= 3;
        // The base is 25 per existing army plus 100, and the loop then adds another 100 per army,
        // so the total is 125 × armies + 100. Example: 2 armies give 350.
        int part1 = pj.GetListArmies().Count * 25 + 100;
        foreach (UniteCombattante armee in pj.GetListArmies())
        {
            part1 += 100;
        }
        if (pj.ethnie != "mongol")
        {
            // A non-Mongol character pays double, and a faction whose home province lacks the
            // Mongolia flag doubles it again.
            part1 = part1 * 2;
        }
        if (pj.faction.HomeProvince.Mongolia == false)
        {
            part1 = part1 * 2;
        }
        if (part1 > 500)
        {
            // Caps the Influence cost at 500. Example: 2 armies for a non-Mongol character give
            // 700, which drops to 500.
            part1 = 500;
        }
        pj.Influence -= part1;
        pj.Argent -= 50;
        // The army is spawned only after the costs are paid; the gentry key check below covers
        // only the loyalty assignment.
        UniteCombattante MongolianArmySpawned = SpawnUnitsManager.manager.SpawnMongolRidersArmy(district, pj);
        if (district.GentryRelationsFactions.ContainsKey(pj.faction) == true)
        {
            // Loyalty copies the gentry relation with the hiring faction. Without an entry, the
            // unit keeps whatever loyalty the spawner set.
            MongolianArmySpawned.loyaute = district.GentryRelationsFactions[pj.faction];
        }
        // Sets the display name key for the spawned unit.
        MongolianArmySpawned.nomUsage = "MongolAuxiliaries";
        // Dialogue
        if (dialogue)
        {
            // Unlike most actions here, this dialogue does not clear TextePanelFondu or hide the
            // interlocutor.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Buddist; // Changer image de fond
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HireMongolRidersDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HireMongolRidersBtn", true);
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsDefence(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        // Refreshes the province stored on the spawned unit, read from the unit itself and not
        // from the district parameter.
        MongolianArmySpawned.provinceSpots.RefreshMapDisplay();
        //
        return answer;
    }

    // Action 1931
    public string CreateCavalryArmy(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        pj.Energie -= 4;
        // The count is taken before spawning, so the new cavalry is not part of it.
        int part1 = pj.GetListArmies().Count;
        // Influence cost is 100 per existing army plus 100. Example: 2 armies cost 300 Influence,
        // and 200 Argent is taken as well.
        pj.Influence -= part1 * 100 + 100;
        pj.Argent -= 200;
        UniteCombattante CavalryArmySpawned = SpawnUnitsManager.manager.SpawnCavalry(district, pj);
        if (CavalryArmySpawned != null)
        {
            // Loyalty falls as the faction's army count grows: 0–1 armies give 100, 2–3 give 75,
            // 4–6 give 50 and 7 or more give 40.
            if (part1 <= 1)
            {
                CavalryArmySpawned.loyaute = 100;
            }
            else if (part1 <= 3)
            {
                CavalryArmySpawned.loyaute = 75;
            }
            else if (part1 <= 6)
            {
                CavalryArmySpawned.loyaute = 50;
            }
            else
            {
                CavalryArmySpawned.loyaute = 40;
            }
        }
        //
        if (district.OpiumPlague == true)
        {
            // A district with the opium plague marks the new cavalry as addicted.
            CavalryArmySpawned.OpiumAddict = true;
        }
        //
        int fusilcount = 250;
        // Rifles handed over are the smaller of 250 and the faction's stock. Example: with 180
        // Armes, 180 are moved and the stock ends at 0.
        if (fusilcount > pj.faction.Armes)
        {
            fusilcount = pj.faction.Armes;
        }
        pj.faction.Armes -= fusilcount;
        if (pj.faction.Armes < 0)
        {
            // Floors the faction's arms stock at zero after the transfer.
            pj.faction.Armes = 0;
        }
        // Strength and appearance are recomputed after the guns are added, so both reflect the new
        // rifle count.
        CavalryArmySpawned.guns += fusilcount;
        CavalryArmySpawned.UpdateUniteStrenght();
        CavalryArmySpawned.SetApparence();
        // A unit standing in a province its own faction owns, with secondary schooling at 100 or
        // more, gains 250 manpower, 10 loyalty and a morale change.
        if (CavalryArmySpawned.provinceSpots.owner == CavalryArmySpawned.faction && CavalryArmySpawned.provinceSpots.progression_SecondarySchooling >= 100)
        {
            CavalryArmySpawned.manpower += 250;
            CavalryArmySpawned.loyaute += 10;
            CavalryArmySpawned.ChangeMoral(1, 0, true);
        }
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Cavalry; // Changer image de fond
                                                                                          //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CreateCavalryArmyDone", true);
            // The same condition is tested again so the extra schooling text appears only when
            // that bonus was applied.
            if (CavalryArmySpawned.provinceSpots.owner == CavalryArmySpawned.faction && CavalryArmySpawned.provinceSpots.progression_SecondarySchooling >= 100)
            {
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneH", true) + I18n.DisplayText("LeverTroupesDoneH1", true);
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CreateArmyBtn", true);
        }
        //
        CavalryArmySpawned.provinceSpots.RefreshMapDisplay();
        if (dialogue)
        {
            this.districtpanel.instantiateActionsDefence(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // Action 1932
    public string BuyTrucks(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 1 Energie and 25 Argent for 5 trucks for the whole faction.
        pj.Energie -= 1;
        pj.Argent -= 25;
        pj.faction.trucks += 5;
        // Called after the truck count changes, so the arsenal inventory reflects the new total.
        pj.faction.UpdateArsenalInventory();
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Port; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("BuyTrucksDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("BuyTrucksBtn", true);
        }
        //
        district.RefreshMapDisplay();
        if (dialogue)
        {
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        if (PhotonNetwork.IsConnected == true)
        {
            // Only Argent is sent, to all clients including this one; the truck count is not part
            // of the RPC.
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
        }
        //
        return answer;
    }

    // 1911, 1912, 1913
    public string RallyMongolPeople(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 2 Energie and 5 Influence.
        pj.Energie -= 2;
        pj.Influence -= 5;
        // The base gain is 5 per class.
        int part1 = 5;
        if (pj.province == district.province)
        {
            part1 += 2;
        }
        // The else-if gives the +2 either for a shared non-Han ethnicity or for being in Mongolia,
        // never both.
        if (pj.ethnie == district.ethnie && district.ethnie != "han")
        {
            part1 += 2;
        }
        else if (pj.province == SetUpAssociations.setup.Mongolie)
        {
            part1 += 2;
        }
        if (pj.charismatique == true)
        {
            part1 += 5;
        }
        if (pj.faction.HomeProvince != SetUpAssociations.setup.Mongolie)
        {
            // A faction whose home province is not Mongolie loses 4. Example: a charismatic
            // character in the same province and sharing a Mongol ethnicity, in such a faction,
            // gets 5 + 2 + 2 + 5 − 4 = 10.
            part1 -= 4;
        }
        if (district.WorkersRelationsFactions.ContainsKey(pj.faction) == true)
        {
            // Only the workers table is checked for the key, so the gentry, peasants and students
            // tables need the same faction entries.
            district.WorkersRelationsFactions[pj.faction] += part1;
            district.GentryRelationsFactions[pj.faction] += part1;
            district.PeasantsRelationsFactions[pj.faction] += part1;
            district.StudentsRelationsFactions[pj.faction] += part1;
            district.SetAllRelationsWithFaction(pj.faction);
        }
        // Rival factions come from GetListInGameFactions, and each one with an entry loses 10 with
        // all four classes.
        foreach (FactionManager faction in ListManager.manager.GetListInGameFactions())
        {
            if (faction != pj.faction && district.WorkersRelationsFactions.ContainsKey(faction) == true)
            {
                district.WorkersRelationsFactions[faction] -= 10;
                district.GentryRelationsFactions[faction] -= 10;
                district.PeasantsRelationsFactions[faction] -= 10;
                district.StudentsRelationsFactions[faction] -= 10;
                district.SetAllRelationsWithFaction(faction);
            }
        }
        if (district.owner != pj.faction && district.owner != SetUpAssociations.setup.Rebels)
        {
            // A district owned by neither the acting faction nor the Rebels is flagged for a
            // revolt check.
            district.checkRevolte = true;
        }
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Yourth; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // Communists and the Mongol People's Party faction get different dialogue text, report
            // text and action list from other factions.
            if (pj.faction == Communists || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMongolPeopleDone", true) + " " + part1.ToString();
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RallyMongolPeopleDoneNonCoco", true) + " " + part1.ToString();
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RallyMongolPeopleBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }
        //
        if (pj.faction == Communists || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
        {
            // The report is added in every case, with or without dialogue, and its text depends on
            // the same faction test.
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("RallyMongolPeoplerapport", true));
        }
        else
        {
            district.AddRapportAndSetMultiplayerRapports(I18n.DisplayText("RallyMongolPeoplerapportB", true));
        }
        //
        TestIfActicistCaught(pj, district);
        district.RefreshMapDisplay();
        if (dialogue)
        {
            if (pj.faction == Communists || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
            {
                this.districtpanel.instantiateActionsMasses(false);
            }
            else
            {
                this.districtpanel.instantiateActionsDefence(false);
            }
            this.districtpanel.SetUp(district); // Affichage des données de la province
        }
        //
        return answer;
    }

    // 1913
    public string AbolishingFeudalRights(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs only 2 Energie, with no Influence or money.
        pj.Energie -= 2;
        // Tradition drops by 5 and is floored at zero; for example, 3 becomes 0.
        district.tradition -= 5;
        if (district.tradition < 0)
        {
            district.tradition = 0;
        }
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Yourth; // Changer image de fond
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AbolishingFeudalRightsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AbolishingFeudalRightsBtn", true);
            DialoguesManager.manager.codeNoeudConversationB = "fin";
        }
        //
        district.RefreshMapDisplay();
        if (dialogue)
        {
            // Uses the same faction test as RallyMongolPeople to choose between the masses and
            // defence action lists.
            if (pj.faction == Communists || pj.faction == SetUpAssociations.setup.FactionMongolPeoplesParty)
            {
                this.districtpanel.instantiateActionsMasses(false);
            }
            else
            {
                this.districtpanel.instantiateActionsDefence(false);
            }
            this.districtpanel.SetUp(district); // Affichage des données de la province
        }
        //
        return answer;
    }

    // 1912
    public string AbolishBeg(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 2 Energie and 10 Influence.
        pj.Energie -= 2;
        pj.Influence -= 10;
        // Adds 10 progress and records the caller as promoter, replacing any earlier one.
        district.progression_AbolishBeg += 10;
        district.promoteur_AbolishBeg = pj;
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Kashgar; // Changer image de fond
                                                                                          //
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AbolishBegDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AbolishBegBtn", true);
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsSociety(false);
            this.districtpanel.SetUp(district); // Affichage des données de la province
        }
        //
        return answer;
    }

    // 1921
    public string RecruitRefugeeHenchmen(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Trades 1 Energie and 1 Argent for 3 Partisans.
        pj.Energie -= 1;
        pj.Argent -= 1;
        pj.Partisans += 3;
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.YourthB; // Changer image de fond
                                                                                          //
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitRefugeeHenchmenDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitRefugeeHenchmenBtn", true);
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsSociety(false); // Suppression des anciennes actions.
            this.districtpanel.SetUp(district); // Affichage des données de la province.
        }
        //
        return answer;
    }

    // 1924
    public string WhiteConsulateAid(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 2 Energie and 5 Influence.
        pj.Energie -= 2;
        pj.Influence -= 5;
        // Raises the acting faction's standing with all classes by 2.
        district.ChangeRelationWithAllClasses(pj.faction, 2);
        // Unity's integer Random.Range excludes its maximum, so the money gain is 5–24 and the
        // rifle gain is 10–49.
        int part1 = Random.Range(5, 25);
        int part2 = Random.Range(10, 50);
        pj.Argent += (part1);
        // Rifles go to the faction's Armes stock, while money goes to the character.
        pj.faction.Armes += (part2);
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Kashgar; // Changer image de fond
                                                                                          //
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            //
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The dialogue shows both random amounts so the player sees what was received.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("WhiteConsulateAidDone", true) + " " + part1.ToString();
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("WhiteConsulateAidRiflesDone", true) + " " + part2.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("WhiteConsulateAidBtn", true);
        }
        //
        if (dialogue)
        {
            this.districtpanel.instantiateActionsSociety(false);
            this.districtpanel.SetUp(district); // Affichage des données de la province
        }
        //
        return answer;
    }

    // 1911
    public string GolokGatherRaidingParty(PnjManager pj, ProvinceSpots district, bool dialogue = true)
    {
        string answer = "";
        // Costs 2 Energie and 15 Influence.
        pj.Energie -= 2;
        pj.Influence -= 15;
        // The raider unit is spawned before the relation penalty is applied.
        UniteCombattante GolokRaidingGangSpawned = SpawnUnitsManager.manager.SpawnGolokRaiders(district, pj);
        // The Golog faction must have an entry in the district's gentry table, or the indexer
        // throws. Its relation drops by 20 and is floored at 0; for example, 15 becomes 0.
        district.GentryRelationsFactions[SetUpAssociations.setup.FactionGolog] -= 20;
        if (district.GentryRelationsFactions[SetUpAssociations.setup.FactionGolog] < 0)
        {
            district.GentryRelationsFactions[SetUpAssociations.setup.FactionGolog] = 0;
        }
        // The district refresh runs first, and the spawned unit's own province is refreshed again
        // after the panel work.
        district.RefreshMapDisplay();
        // Dialogue
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Gologs; // Changer image de fond
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GolokGatherRaidingPartyDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GolokGatherRaidingPartyBtn", true);
        }
        //
        if (dialogue)
        {
            // Rebuilds the masses action list once the dialogue is shown.
            this.districtpanel.instantiateActionsMasses(false);
            this.districtpanel.SetUp(district); // Affichage des données de la province
        }
        //
        GolokRaidingGangSpawned.provinceSpots.RefreshMapDisplay();
        //
        return answer;
    }
}
