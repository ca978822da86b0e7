/*
 * Applies unit-level actions chosen by a player character (`pj`): combat training, red terror
 * squads, political training, handing out guns, and adding sections to a unit. Each method deducts
 * the character's resources and then changes the unit or association. When `dialogue` is true it
 * also fills the dialogue panel with a localized result and a single close button (choice B). When
 * Photon is connected it broadcasts the changed values through buffered RPCs. In the two training
 * methods the message is chosen before promotion and capping, so it describes the outcome about to
 * be applied. Only `GiveGunsTchon` returns a non-empty string.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;


public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Entraîne l'unité militaire et renvoie un message.
    /// </summary>
    public string TrainTroops(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        // Never reassigned here, so callers always get an empty string back from this method.
        string message = "";

        // No energy check is made here, so any availability test must happen before the call.
        pj.Energie -= 2;

        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            // Dialogue layout: training background, interlocutor portrait and id hidden, fade text
            // cleared, and only choice B left visible as the close button.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Calcul des bonnus et malus

        int GainEntrainement = 0;
        // Filled only by the desertion branch and reported only in the zero-gain message.
        int ManpowerPerdu = 0;

        // The base gain comes from the first matching source: foreign instructor 2, instructor 1,
        // military background 1, otherwise 0. The sources do not add up.
        if (unit.InstructeurEtranger == true)
        {
            GainEntrainement = 2;
        }
        else if (unit.Instructeur == true)
        {
            GainEntrainement = 1;
        }
        else if (pj.MilieuSocial == "militaire")
        {
            GainEntrainement = 1;
        }
        else
        {
            GainEntrainement = 0;
        }

        // Low-quality units learn faster. A foreign instructor on a quality-1 unit gives 2 + 1 =
        // 3.
        if (unit.qualite <= 1) GainEntrainement += 1;

        // Morale drops only when nothing was learned. The gain cannot be negative in this method.
        if (GainEntrainement <= 0) unit.moral -= 1;
        // Morale never goes below 1 here.
        if (unit.moral < 1) unit.moral = 1;
        if (unit.moral <= 0)
        {
            // Ten percent of manpower, rounded down. For example, 125 manpower gives 12 deserters.
            ManpowerPerdu = (int)Mathf.Floor(unit.manpower * 0.1f);
            unit.manpower -= ManpowerPerdu;
        }

        // Application des gains

        unit.entrainement += GainEntrainement;

        // Message

        if (dialogue == true)
        {
            // Checked in order: no gain, imminent promotion, maximum quality, plain gain. The
            // promotion test here mirrors the one applied further down.
            if (GainEntrainement <= 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingnulDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
                // The deserter count is appended after the localized text only when manpower was
                // actually lost.
                if (ManpowerPerdu > 0) DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("Deserteurs", true) + " " + ManpowerPerdu.ToString();
            }
            else if (unit.entrainement > 3 && unit.qualite < 2)
            {
                // For example, training 3 plus a gain of 1 gives 4, above 3, at quality 1, so this
                // branch shows the level-up text.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingGainLevelDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
            else if (unit.qualite >= 2)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingMaxDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
            else
            {
                // The numeric gain is appended directly after the localized text.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingDone", true) + GainEntrainement.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
        }

        // Promotion: training above 3 with quality below 2 raises quality by one and resets
        // training to 0. Quality 1 with training 4 becomes quality 2 with training 0. At most one
        // level is gained per call.
        if (unit.entrainement > 3 && unit.qualite < 2)
        {
            unit.qualite += 1;
            unit.entrainement = 0;
        }
        // Quality is capped at 2.
        if (unit.qualite > 2)
        {
            unit.qualite = 2;
        }
        // Once quality is 2, extra training is lost at the cap. Quality 2 with training 5 ends at
        // 3.
        if (unit.entrainement > 3)
        {
            unit.entrainement = 3;
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            // AllBuffered sends the values to every client and keeps them for players who join
            // later. Manpower is sent even when unchanged.
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetQualite", RpcTarget.AllBuffered, unit.qualite);
            unit.photonView.RPC("SetManpower", RpcTarget.AllBuffered, unit.manpower);
            unit.photonView.RPC("SetEntrainement", RpcTarget.AllBuffered, unit.entrainement);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string set at the top.
        return message;
    }

    /// <summary>
    /// Forme un escadron de la terreur rouge et renvoie un message.
    /// </summary>
    public string RedTerrorSquads(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 1 energy, 2 partisans and 1 arms, with no check of current amounts.
        pj.Energie -= 1;

        pj.Partisans -= 2;
        pj.Armes -= 1;

        // Replaces the parent association's fourth action slot with `RedTerrorPrefab`.
        unit.ParentAssociation.Action4 = RedTerrorPrefab;

        // Sets the flag on both the association and the unit.
        unit.ParentAssociation.DagouduiSquads = true;
        unit.RedTerrorSquads = true;

        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            // Unlike the training screens, this uses the workers background.
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue == true)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedTerrorSquadsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RedTerrorSquadsDoneBtn", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            // Influence and morale are not changed by this method, so these calls resend their
            // current values.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);

            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);

            pj.photonView.RPC("SetPartisansPJ", RpcTarget.AllBuffered, pj.Partisans);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.AllBuffered, pj.Armes);

            // Sends the association-level flag set above.
            unit.ParentAssociation.photonView.RPC("SetDagouduiSquads", RpcTarget.AllBuffered, unit.ParentAssociation.DagouduiSquads);
        }

        // Actualisation du panel unité

        armypanel.RefreshDetails(unit);

        // Returns the empty string. The army panel above is refreshed even when `dialogue` is
        // false.
        return message;
    }

    /// <summary>
    /// Formation politique de l'unité et renvoie un message.
    /// </summary>
    public string TchonPoliticalTraining(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 1 energy.
        pj.Energie -= 1;

        // Calcul des bonnus et malus

        unit.moral += 1;
        // Morale gains 1 as a base, plus 1 if charismatic and 1 if idealist, then is capped at 6.
        // Morale 5 with both traits gives 8, which becomes 6.
        if (pj.charismatique == true) unit.moral += 1;
        if (pj.idealiste == true) unit.moral += 1;
        if (unit.moral > 6) unit.moral = 6;


        // Loyalty rises by 5 within 0..100. 98 becomes 100.
        unit.loyaute += 5;
        unit.loyaute = Mathf.Clamp(unit.loyaute, 0, 100);
        // The unit's relation with the character's own faction rises by 5, clamped to 0..100 on
        // the next line.
        unit.RelationsFactions[pj.faction] += 5;

        unit.RelationsFactions[pj.faction] = Mathf.Clamp(unit.RelationsFactions[pj.faction], 0, 100);


        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
            // Units flagged `Soldats` get the training background instead of the workers one.
            if (unit.Soldats == true) DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Message

        if (dialogue == true)
        {
            // Members of the faction named "factionRevolutionnaires" get a variant text. Everyone
            // else gets the generic one.
            if (pj.faction.nom == ("factionRevolutionnaires"))
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TchonPoliticalTrainingGMDDone", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TchonPoliticalTrainingDone", true);
            }

            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TchonPoliticalTrainingDoneBtn", true);
            // An extra sentence is appended when morale has reached the cap of 6.
            if (unit.moral >= 6) DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("TchonPoliticalTrainingDoneC", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetLoyalty", RpcTarget.AllBuffered, unit.loyaute);
            // The faction is sent by its name, together with the updated relation value.
            unit.photonView.RPC("SetRelationsFaction", RpcTarget.AllBuffered, pj.faction.nom, unit.RelationsFactions[pj.faction]);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        return message;
    }

    /// <summary>
    /// Donne des armes à l'unité de l'association et renvoie un message.
    /// </summary>
    public string GiveGunsTchon(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // Costs 1 energy and 5 arms, with no check that the character holds 5 arms.
        string message = "";
        pj.Energie -= 1;
        pj.Armes -= 5;

        // Always equips the association's `unitRecrut1`.
        UniteCombattante unit = association.unitRecrut1;

        // The unit gains the same 5 guns the character spent.
        unit.guns += 5;

        // Calcul des dégâts de relations

        association.RelationsInfluenceurs[pj] += 10;
        // The relation to the giver is kept within 0..100. 95 + 10 = 105 becomes 100.
        if (association.RelationsInfluenceurs[pj] < 0) association.RelationsInfluenceurs[pj] = 0;
        if (association.RelationsInfluenceurs[pj] > 100) association.RelationsInfluenceurs[pj] = 100;

        // Keys are copied into a separate list so the loop can assign values without changing the
        // collection it is enumerating.
        List<PnjManager> listekeys = new List<PnjManager>();
        foreach (var item in association.RelationsInfluenceurs)
        {
            listekeys.Add(item.Key);
        }

        foreach (PnjManager unitPNJ in listekeys)
        {
            if (unitPNJ.faction.nom != "factionRevolutionnaires" && unitPNJ.faction.nom != "factionCommuniste" && pj.paranoiaque == false && pj.pragmatique == false)
            {
                association.RelationsInfluenceurs[unitPNJ] += 1;
                if (association.RelationsInfluenceurs[unitPNJ] < 0) association.RelationsInfluenceurs[unitPNJ] = 0;
                if (association.RelationsInfluenceurs[unitPNJ] > 100) association.RelationsInfluenceurs[unitPNJ] = 100;
                if (PhotonNetwork.IsConnected == true)
                {
                    // Each changed relation is broadcast from inside the loop.
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.AllBuffered, unitPNJ.nom, association.RelationsInfluenceurs[unitPNJ]);
                }
            }
        }
        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Message

        if (dialogue == true)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("GiveGunsTchonDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("GiveGunsTchonDoneBtn", true);
        }

        // This text is both recorded as a minor report on the association and returned to the
        // caller.
        message = I18n.DisplayText("GiveGunsTchonIA", true);
        // Stores the same localized text in the association's minor reports locally.
        association.AddRapportMineur(message);

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            unit.photonView.RPC("SetGuns", RpcTarget.AllBuffered, unit.guns);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.AllBuffered, pj.Armes);

            // Sent to the master client only and not buffered, unlike the other calls.
            association.photonView.RPC("SetMinorReport", RpcTarget.MasterClient, message);
            // Sent after the loop, so the value includes any +1 added there.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllBuffered, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        // Actualisation du panel unité

        armypanel.RefreshDetails(unit);

        // Returns the report text, not an empty string. The panel is refreshed even without
        // dialogue.
        return message;
    }

    /// <summary>
    /// Entraîne l'unité militaire (version Tchon) et renvoie un message.
    /// </summary>
    public string TchonCombatTraining(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 2 energy. Unlike `TrainTroops`, this version never lowers morale or manpower.
        pj.Energie -= 2;

        // Calcul des bonnus et malus

        int GainEntrainement = 0;

        // The gain adds up: +1 for a military background, +1 for quality 0 or 1, and −1 with no
        // guns, floored at 0 so it ranges over 0..2.
        if (pj.MilieuSocial == "militaire") GainEntrainement += 1;

        if (unit.qualite <= 1) GainEntrainement += 1;

        // For example, a military-background character with a quality-2 unit and no guns gets 1 +
        // 0 − 1 = 0.
        if (unit.guns <= 0) GainEntrainement -= 1;

        // Keeps the training value from decreasing. A non-military character, a quality-2 unit and
        // no guns would otherwise give −1.
        if (GainEntrainement < 0) GainEntrainement = 0;

        // Application des gains

        unit.entrainement += GainEntrainement;

        // Message

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        if (dialogue == true)
        {
            // The no-guns case is tested first so it gets its own poor-result text. Any other zero
            // gain falls to the next branch.
            if (GainEntrainement == 0 && unit.guns <= 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingTchonPoorResultsBDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
            else if (GainEntrainement == 0)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingTchonPoorResultsDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }


            else if (unit.entrainement > 3 && unit.qualite < 2)
            {
                // Shown when the promotion below will apply. The later branches mirror
                // `TrainTroops`.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingGainLevelDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
            else if (unit.qualite >= 2)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingMaxDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
            else
            {
                // The numeric gain is appended directly after the localized text.
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TrainingDone", true) + GainEntrainement.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TrainingDoneBtn", true);
            }
        }

        // Same promotion and caps as `TrainTroops`: above 3 training with quality below 2 promotes
        // and resets training to 0, and quality and training are then capped at 2 and 3.
        if (unit.entrainement > 3 && unit.qualite < 2)
        {
            unit.qualite += 1;
            unit.entrainement = 0;
        }
        if (unit.qualite > 2)
        {
            unit.qualite = 2;
        }
        if (unit.entrainement > 3)
        {
            unit.entrainement = 3;
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            // Morale and manpower are unchanged here and arms are not spent, so these calls resend
            // current values.
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetQualite", RpcTarget.AllBuffered, unit.qualite);
            unit.photonView.RPC("SetManpower", RpcTarget.AllBuffered, unit.manpower);
            unit.photonView.RPC("SetEntrainement", RpcTarget.AllBuffered, unit.entrainement);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.AllBuffered, pj.Armes);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string.
        return message;
    }

    /// <summary>
    /// Crée un département politique et renvoie un message.
    /// </summary>
    public string PoliticalDpt(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 2 energy, 5 influence and 5 partisans.
        pj.Energie -= 2;
        pj.Influence -= 5;
        pj.Partisans -= 5;


        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Effets sur l'unité

        unit.DepartementPolitique = true;

        // Loyalty +5 and faction relation +15, each clamped to 0..100.
        unit.loyaute += 5;
        unit.loyaute = Mathf.Clamp(unit.loyaute, 0, 100);
        unit.RelationsFactions[pj.faction] += 15;
        unit.RelationsFactions[pj.faction] = Mathf.Clamp(unit.RelationsFactions[pj.faction], 0, 100);

        // Morale +1 within 0..6. Morale 6 stays 6.
        unit.moral += 1;
        unit.moral = Mathf.Clamp(unit.moral, 0, 6);


        if (dialogue == true)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PoliticalDptDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PoliticalDptDoneBtn", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.AllBuffered, pj.Partisans);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetLoyalty", RpcTarget.AllBuffered, unit.loyaute);
            // The flag is sent as the integer 1, not as a bool.
            unit.photonView.RPC("SetDepartementPolitique", RpcTarget.AllBuffered, 1);
            unit.photonView.RPC("SetRelationsFaction", RpcTarget.AllBuffered, pj.faction.nom, unit.RelationsFactions[pj.faction]);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string.
        return message;
    }

    /// <summary>
    /// Crée le département de propagande et renvoie un message.
    /// </summary>
    public string PropagandaSection(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 2 energy, 5 influence and 15 partisans. The unit effects below match those of
        // `PoliticalDpt`.
        pj.Energie -= 2;
        pj.Influence -= 5;
        pj.Partisans -= 15;


        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Effets sur l'unité

        unit.PropagandaSection = true;

        // Loyalty +5 and faction relation +15, each clamped to 0..100.
        unit.loyaute += 5;
        unit.loyaute = Mathf.Clamp(unit.loyaute, 0, 100);
        unit.RelationsFactions[pj.faction] += 15;
        unit.RelationsFactions[pj.faction] = Mathf.Clamp(unit.RelationsFactions[pj.faction], 0, 100);

        // Morale +1 within 0..6.
        unit.moral += 1;
        unit.moral = Mathf.Clamp(unit.moral, 0, 6);


        if (dialogue == true)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PropagandaSectionDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PropagandaSectionDoneBtn", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.AllBuffered, pj.Partisans);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetLoyalty", RpcTarget.AllBuffered, unit.loyaute);
            // The section flag is sent as the integer 1.
            unit.photonView.RPC("SetPropagandaSection", RpcTarget.AllBuffered, 1);
            unit.photonView.RPC("SetRelationsFaction", RpcTarget.AllBuffered, pj.faction.nom, unit.RelationsFactions[pj.faction]);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string.
        return message;
    }

    /// <summary>
    /// Crée le département administratif et renvoie un message.
    /// </summary>
    public string AdministrationSection(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 2 energy, 15 influence and 20 partisans. Only the section flag changes on the
        // unit.
        pj.Energie -= 2;
        pj.Influence -= 15;
        pj.Partisans -= 20;


        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Effets sur l'unité

        unit.AdministrativeSection = true;

        if (dialogue == true)
        {
            // Localized confirmation and button text for the new section.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AdministrationSectionDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AdministrationSectionDoneBtn", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
            // Morale, loyalty and faction relation are not changed by this method, so these calls
            // resend current values.
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetLoyalty", RpcTarget.AllBuffered, unit.loyaute);
            unit.photonView.RPC("SetAdministrativeSection", RpcTarget.AllBuffered, 1);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.AllBuffered, pj.Partisans);
            unit.photonView.RPC("SetRelationsFaction", RpcTarget.AllBuffered, pj.faction.nom, unit.RelationsFactions[pj.faction]);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string.
        return message;
    }

    /// <summary>
    /// Crée le département des Affaires du Parti et renvoie un message.
    /// </summary>
    public string PartyAffairsSection(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 2 energy, 50 influence and 15 partisans, the largest influence cost in this file.
        pj.Energie -= 2;
        pj.Influence -= 50;
        pj.Partisans -= 15;


        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Effets sur l'unité

        unit.PartyAffairsSection = true;

        // Loyalty +20, the largest loyalty gain here, clamped to 0..100. 85 becomes 100.
        unit.loyaute += 20;
        unit.loyaute = Mathf.Clamp(unit.loyaute, 0, 100);
        // Faction relation +15, clamped to 0..100.
        unit.RelationsFactions[pj.faction] += 15;
        unit.RelationsFactions[pj.faction] = Mathf.Clamp(unit.RelationsFactions[pj.faction], 0, 100);

        // Morale +1 within 0..6.
        unit.moral += 1;
        unit.moral = Mathf.Clamp(unit.moral, 0, 6);


        if (dialogue == true)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PartyAffairsSectionDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PartyAffairsSectionDoneBtn", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
            unit.photonView.RPC("SetMoral", RpcTarget.AllBuffered, unit.moral);
            unit.photonView.RPC("SetLoyalty", RpcTarget.AllBuffered, unit.loyaute);
            // The section flag is sent as the integer 1.
            unit.photonView.RPC("SetPartyAffairsSection", RpcTarget.AllBuffered, 1);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.AllBuffered, pj.Partisans);
            unit.photonView.RPC("SetRelationsFaction", RpcTarget.AllBuffered, pj.faction.nom, unit.RelationsFactions[pj.faction]);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string.
        return message;
    }

    /// <summary>
    /// Crée un bataillon de dare to die et renvoie un message.
    /// </summary>
    public string DareToDie(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string message = "";

        // Costs 1 energy and 5 influence. Only the flag changes on the unit.
        pj.Energie -= 1;
        pj.Influence -= 5;


        // Politique par défaut si le dialogue a lieu

        if (dialogue == true)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        // Effets sur l'unité

        unit.DareToDie = true;

        if (dialogue == true)
        {
            // Localized confirmation and button text.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DareToDieDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DareToDieDoneBtn", true);
        }

        // Valeurs du réseau

        if (PhotonNetwork.IsConnected == true)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllBuffered, pj.Influence);
            // The flag is sent as the integer 1. Only influence is sent for the character.
            unit.photonView.RPC("SetDareToDie", RpcTarget.AllBuffered, 1);
        }

        // Actualisation du panel unité

        if (dialogue == true) armypanel.RefreshDetails(unit);

        // Returns the empty string.
        return message;
    }
}
