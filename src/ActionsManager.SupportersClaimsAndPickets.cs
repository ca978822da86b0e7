/*
 * Carries out the actions an influencer (pj) takes at an association: recruiting partisans,
 * posting a dazibao, hearing or carrying claims, radicalising, raising funds, forming a militia
 * and organising pickets. Each method follows the same path: register the visit, adjust
 * intelligence, spend energy and other stats, move pj to the association, then compute an effect
 * from pj traits and association.ScoreAffinite. It then either fills the dialogue panel or, when
 * dialogue is false, logs a report on the association. Every method builds and returns a narrative
 * string, pushes changed values to other clients through Photon RPCs when connected, and refreshes
 * associationpanel last. The shared state is association.RelationsInfluenceurs, read and written
 * with pj as key, and most methods clamp it to at most 100 after a change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{

    /// <summary>
    /// Recruits partisans for pj at a cost of 1 energy and 10 money. The gain is 15 if pj is
    /// charismatique or affinity is at least 2, and 10 otherwise. Nothing is gained when
    /// association vitality is 10 or below, but the costs are still paid. With dialogue false the
    /// UI is untouched and the narrative goes into the association's minor reports.
    /// </summary>
    public string EmbaucherPartisansMoyen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        // Passes 1, the smallest amount used in this file; dazibao and formermiliceouvriere pass 5
        // and PorterRevendications 10.
        pj.ChangeIntelligenceAllKnownOrga(1, association);

        pj.Energie -= 1;
        pj.Argent -= 10;
        pj.Localisation = association.localization;

        // This method never changes the relation, so the clamp only trims a value already above
        // 100 before it is read again for report visibility below.
        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Shared dialogue setup: street background, no speaker portrait or id, faded panel text
        // cleared, and only choice B shown, which receives the result button text set below.
        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        //Effet action
        int scoreaffinite = association.ScoreAffinite(pj);


        // Vitality is tested first, so a depleted association blocks recruiting even for a
        // charismatique pj.
        if (association.vitalite <= 10)
        {
            if (dialogue)
            {
              DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("recruterpartisanspeuDoneC", true);
              DialoguesManager.manager.TexteChoixB.text =  I18n.DisplayText("recruterpartisanspeuDoneBtnC", true);
            }
        }
        else if (pj.charismatique || scoreaffinite >= 2)
        {

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EmbaucherPartisansMoyenDone", true) + " 15";
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EmbaucherPartisansMoyenDoneBtn", true);
            }

            pj.Partisans += 15;
        }
        else
        {
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("EmbaucherPartisansMoyenDone", true) + " 10";
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("EmbaucherPartisansMoyenDoneBtn", true);
            }

            pj.Partisans += 10;
        }


        // The narrative is built whether or not dialogue is shown, since it is both the return
        // value and the text sent to other players.
        naratif = I18n.DisplayText("recruterpartisanspeuParIA1", true) + I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("recruterpartisanspeuParIA2", true);

        // In dialogue mode the result is shown on screen instead, so the report is only logged
        // locally when the call runs without dialogue.
        if (!dialogue)
        {
            association.AddRapportMineur(naratif);
        }

        // RpcTarget.All also runs the setters on this client, so every machine applies the same
        // values. Reports go to Others because this client records the report itself, and only
        // when dialogue is false.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            // Report visibility depends on pj traits, with flamboyant checked first. A flamboyant
            // pj sends a major report and a pj that is not fade sends a minor one. A fade pj is
            // reported only once its relation with the association reaches 50, so a fade pj below
            // 50 sends nothing.
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }
        }

        // Refreshing the panel last lets it read the stats and relation already updated above.
        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;



    }


    /// <summary>
    /// Posts a dazibao for 1 energy. The outcome comes from a roll of 0 to 9, plus affinity, plus 2
    /// for each matching trait: politicalworker, theorist, lettre social milieu, classique
    /// education, and a propaganda job while the association is in Shanghai. A total of 10 or more
    /// gives +3 influence and +3 relation. Otherwise an affinity of 2 or more gives +1 influence,
    /// and anything else gives nothing.
    /// </summary>
    public string dazibao(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(5, association);

        pj.Energie -= 1;

        pj.Localisation = association.localization;

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        //Effet action
        int scoreaffinite = association.ScoreAffinite(pj);

        // Random.Range with int arguments excludes the upper bound, so the roll is 0 to 9.
        // Example: roll 4, affinity 2, theorist and classique education give 4 + 2 + 2 + 2 = 10,
        // enough for the bonus result.
        int rand = Random.Range(0, 10);
        rand += scoreaffinite;
        if (pj.politicalworker)
        {
            rand += 2;
        }
        if (pj.theorist)
        {
            rand += 2;
        }
        if (pj.MilieuSocial == "lettre")
        {
            rand += 2;
        }
        if (pj.Education == "classique")
        {
            rand += 2;
        }
        // Either of the two job names counts once, and only when the association itself is located
        // in Shanghai.
        if (pj.TestSiJob("HeadOfShanghaiPropaganda") || pj.TestSiJob("HeadOfShanghaiPropaganda2"))
        {
            if (association.localization == Shanghai)
            {
                rand += 2;
            }
        }

        if (rand >= 10)
        {
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("dazibaoDonebonus", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("dazibaoBtnA", true);
            }

            pj.Influence += 3;

            // Only the bonus branch raises the relation, which is why the clamp below runs after
            // all three branches.
            association.RelationsInfluenceurs[pj] += 3;
        }
        else if (scoreaffinite >= 2)
        {

            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("dazibaoDone", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("dazibaoBtnA", true);
            }

            pj.Influence += 1;
        }
        else
        {
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("dazibaoDoneNoEffect", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("dazibaoBtnA", true);
            }
        }


        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        // Unlike the other actions, this narrative does not include pj's name, and without
        // dialogue it goes into the major reports via AddRapport.
        naratif = I18n.DisplayText("dazibaoDoneParIA", true);

        if (!dialogue)
        {
            association.AddRapport(naratif);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            // Dazibao is always broadcast as a major report to others, whatever pj's flamboyant or
            // fade traits.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;



    }


    /// <summary>
    /// Hears the association's claims for 1 energy and no money, raising pj's relation by a score
    /// built from traits and affinity. The score starts at 1 and is floored at 0, so the relation
    /// never falls here; it can only be capped at 100.
    /// </summary>
    public string ecouterrevendications(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        pj.Energie -= 1;
        pj.Localisation = association.localization;

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }

        //Effet action
        int score = 1;

        if (association.RelationsInfluenceurs[pj] < 5)
        {
            if (pj.empathique)
            {
                score += 8;
            }
            if (pj.sociable)
            {
                score += 2;
            }
            if (pj.pragmatique)
            {
                score += 4;
            }
            if (pj.indechiffrable)
            {
                score -= 1;
            }

        }
        else
        {
            if (pj.empathique)
            {
                score += 1;
            }
            if (pj.sociable)
            {
                score += 1;
            }

            if (pj.idealiste)
            {
                score -= 1;
            }

        }

        // Affinity is added after the trait branches and before the floor, so the floor covers the
        // indechiffrable and idealiste penalties together with any affinity.
        score += association.ScoreAffinite(pj);

        if (score < 0)
        {
            score = 0;
        }

        if (association.RelationsInfluenceurs[pj] > 5)
        {
            if (dialogue)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ecouterrevendicationsDoneA", true) + score.ToString();
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ecouterrevendicationsDoneBtn", true);
            }
        }
        else
        {
            if (pj.empathique)
            {
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ecouterrevendicationsDoneB", true) + score.ToString();
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ecouterrevendicationsDoneBtn", true);
                }
            }
            else if (pj.pragmatique)
            {
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ecouterrevendicationsDoneC", true) + score.ToString();
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ecouterrevendicationsDoneBtn", true);
                }
            }
            else
            {
                if (dialogue)
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ecouterrevendicationsDoneD", true) + score.ToString();
                    DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ecouterrevendicationsDoneBtn", true);
                }
            }
        }



        // The score shown in the dialogue is the same one added here before clamping, so the text
        // can name a gain larger than what fits under the cap.
        association.RelationsInfluenceurs[pj] += score;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        naratif = I18n.DisplayText("ecouterrevendicationsParIA1", true) + I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("ecouterrevendicationsParIA2", true);

        if (!dialogue)
        {
            association.AddRapportMineur(naratif);
        }

        if (PhotonNetwork.IsConnected)
        {
            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
              
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }
            // Unlike the report, the relation is sent regardless of traits so every client keeps
            // the same value.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;


    }


    /// <summary>
    /// Carries the association's claims, costing 1 energy and 10 influence. In return pj gets a
    /// relation gain that starts at 25 and shrinks as the relation grows.
    /// </summary>
    public string PorterRevendications(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(10, association);

        pj.Energie -= 1;
        pj.Influence -= 10;
        pj.Localisation = association.localization;

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        //Effet action
        int score = 25;

        if (pj.charismatique)
        {
            score += 5;
        }

        // The two thresholds stack, so at 70 or more both apply for a total of -20. Example:
        // relation 72, charismatique, affinity 1 gives 25 + 5 - 5 - 15 + 1 = 11, so the relation
        // becomes 83.
        if (association.RelationsInfluenceurs[pj] >= 50)
        {
            score -= 5;
        }

        if (association.RelationsInfluenceurs[pj] >= 70)
        {
            score -= 15;
        }

        score += association.ScoreAffinite(pj);

        // The floor means this action can raise the relation or leave it unchanged, never lower
        // it.
        if (score < 0)
        {
            score = 0;
        }


        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PorterRevendicationsDone", true) + score.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PorterRevendicationsDoneBtn", true);
        }


        association.RelationsInfluenceurs[pj] += score;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        naratif = I18n.DisplayText("PorterRevendicationsParIA1", true) + I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("PorterRevendicationsParIA2", true);

        if (!dialogue)
        {
            association.AddRapport(naratif);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            // Like dazibao, this action is always broadcast as a major report, regardless of pj's
            // traits.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;

    }

    /// <summary>
    /// Radicalises the association for 1 energy and 5 influence. pj's relation rises by 5, plus 2
    /// each for fourbe and charismatique, plus affinity, and association vitality drops by 5. Every
    /// listed influencer whose faction differs from pj's loses 5 relation. All effects are applied
    /// before any dialogue is drawn.
    /// </summary>
    public string Radicaliser(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(1, association);

        pj.Energie -= 1;

        pj.Influence -= 5;

        int score = 5;
        if (pj.fourbe)
        {
            score += 2;
        }
        if (pj.charismatique)
        {
            score += 2;
        }

        score += association.ScoreAffinite(pj);

        pj.Localisation = association.localization;
       
        association.RelationsInfluenceurs[pj] += score;

        association.vitalite -= 5;

        if (association.RelationsInfluenceurs[pj] > 100)
        {
            association.RelationsInfluenceurs[pj] = 100;
        }

        //--MALUS SI AUTRE FACTION

        List<PnjManager> tmplist = new List<PnjManager>();

        // Keys are copied into tmplist first so the second loop can write new values into
        // RelationsInfluenceurs without iterating over it at the same time.
        foreach (KeyValuePair<PnjManager, int> kvp in association.RelationsInfluenceurs)
        {
            tmplist.Add(kvp.Key);
        }

        foreach (PnjManager infl in tmplist)
        {
            // pj and others of its faction are skipped, so only rival factions lose relation.
            // Example: a rival at 3 drops to -2 and is clamped to 0, while one at 60 drops to 55.
            if (infl.faction != pj.faction)
            {
                association.RelationsInfluenceurs[infl] -= 5;

                if (association.RelationsInfluenceurs[infl] < 0)
                {
                    association.RelationsInfluenceurs[infl] = 0;
                }

                // After a decrease of 5 this clamp only triggers if the value was already above
                // 100; together with the lower clamp it keeps each rival's stored value within 0
                // to 100.
                if (association.RelationsInfluenceurs[infl] > 100)
                {
                    association.RelationsInfluenceurs[infl] = 100;
                }

                if (PhotonNetwork.IsConnected)
                {
                    // Each penalised influencer's relation is sent by name as soon as it changes,
                    // inside the loop.
                    association.photonView.RPC("SetRelationsPJ", RpcTarget.All, infl.nom, association.RelationsInfluenceurs[infl]);
                }
            }

        }

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RadicaliserDone", true) + score.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RadicaliserDoneBtn", true);
        }

        naratif = I18n.DisplayText("RadicaliserParIA1", true) + I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("RadicaliserParIA2", true);

        if (!dialogue)
        {
            association.AddRapportMineur(naratif);
        }


        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);

            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            // Vitality is sent to all clients so the -5 above reaches every one of them.
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;


    }

    /// <summary>
    /// Raises money for pj. The sum starts at a random 70 to 89 and is adjusted by pj traits, the
    /// relation and association vitality, then added to Argent. pj pays 1 energy, 25 influence and
    /// 33 relation for it.
    /// </summary>
    public string LeverFondsMoyen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(1, association);

        pj.Localisation = association.localization;

        // Example: roll 80, charismatique +20, riche +15, relation 95 +20, vitality 20 -20,
        // affinity 1 times 5 = +5, and a non-Wealthy association give 120.
        int score = UnityEngine.Random.Range(70, 90);

        if (pj.Honneur >= 100)
        {
            score += 40;
        }

        if (pj.charismatique)
        {
            score += 20;
        }

        // richissime and riche do not stack; richissime takes precedence.
        if (pj.richissime)
        {
            score += 30;
        }
        else if (pj.riche)
        {
            score += 15;
        }

        if (pj.fourbe)
        {
            score -= 20;
        }

        // The relation thresholds stack, so a relation of exactly 100 adds 30 in total; likewise
        // vitality at 10 or below subtracts 40 in total.
        if (association.RelationsInfluenceurs[pj] >= 90)
        {
            score += 20;
        }

        if (association.RelationsInfluenceurs[pj] == 100)
        {
            score += 10;
        }

        if (association.vitalite <= 25)
        {
            score -= 20;
        }

        if (association.vitalite <= 10)
        {
            score -= 20;
        }

        score += association.ScoreAffinite(pj) * 5;

        // A Wealthy association adds its current vitality directly to the sum.
        if (association.Wealthy)
        {
            score += association.vitalite;
        }



        pj.Energie -= 1;

        pj.Influence -= 25;


        // The relation cost is taken after the score is computed, so the relation bonuses above
        // use the value from before this fund raising.
        association.RelationsInfluenceurs[pj] -= 33;

        // The score is added exactly as computed, and the same figure is shown in the dialogue
        // text.
        pj.Argent += score;

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LeverFondsMoyenDone", true) + score.ToString();
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LeverFondsMoyenDoneBtn", true);
        }


        naratif = I18n.DisplayText("LeverFondsMoyenParIA1", true) + I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("LeverFondsMoyenParIA2", true);

        if (!dialogue)
        {
            association.AddRapportMineur(naratif);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);

            if (pj.flamboyant)
            {
                association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            }
            else if (!pj.fade)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }
            else if (pj.fade && association.RelationsInfluenceurs[pj] >= 50)
            {
                association.photonView.RPC("SetMinorReport", RpcTarget.Others, naratif);
            }

            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }


        return naratif;


    }



    // --ACTION SPE--//

    public string formermiliceouvriere(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        // Forms a workers' militia. For 1 energy and 25 partisans, pj takes control of the
        // association's unitRecrut1, which also takes pj's faction and has its icons refreshed.
        // Uses the militia background and logs a major report when dialogue is false.
        string naratif = "";
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(5, association);

        pj.Energie -= 1;
        pj.Partisans -= 25;

        // Controller and faction are set locally first. The RPCs below then replay the controller,
        // by pj.nom, and the icon update on the other clients only, since this client already has
        // them.
        association.unitRecrut1.Controller = pj;
        association.unitRecrut1.faction = pj.faction;
        association.unitRecrut1.UpdateUnitIcons();

        pj.Localisation = association.localization;

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.UrbanMilitia;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("formermiliceouvriereDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("formermiliceouvriereBtnA", true);
        }

        naratif = I18n.DisplayText("formermiliceouvriereParIA1", true) + I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("formermiliceouvriereParIA2", true);

        if (!dialogue)
        {
            association.AddRapport(naratif);
        }


        if (PhotonNetwork.IsConnected)
        {
            association.unitRecrut1.photonView.RPC("SetController", RpcTarget.Others, pj.nom);
            association.unitRecrut1.photonView.RPC("UpdateUnitIcons", RpcTarget.Others);
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            // Influence, partisans and arms are all resent, so other clients receive this client's
            // current values for each.
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);

        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;


    }

    /// <summary>
    /// Organises pickets with the same costs as formermiliceouvriere, 1 energy and 25 partisans,
    /// and also hands unitRecrut1 to pj. It sets only the controller, not the faction, and does not
    /// refresh icons. Its narrative starts with pj's name followed by a single text key.
    /// </summary>
    public string OrganizePickets(PnjManager pj, AssociationManager association, bool dialogue = true)
    {

        string naratif = "";
        association.AddVisiteur(pj);

        pj.ChangeIntelligenceAllKnownOrga(1, association);

        pj.Energie -= 1;
        pj.Partisans -= 25;

        association.unitRecrut1.Controller = pj;

        pj.Localisation = association.localization;

        if (dialogue)//si dialogue
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;

            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OrganizePicketsDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("OrganizePicketsBtnA", true);
        }

        naratif = I18n.DisplayText(pj.nom, true) + " " + I18n.DisplayText("OrganizePicketsIA", true);

        if (!dialogue)
        {
            association.AddRapport(naratif);
        }


        if (PhotonNetwork.IsConnected)
        {
            // SetController goes to all clients here, including this one, which already set the
            // controller directly above.
            association.unitRecrut1.photonView.RPC("SetController", RpcTarget.All, pj.nom);

            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, naratif);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
        }

        if (dialogue)//si dialogue
        {
            associationpanel.SetUp();
        }

        return naratif;
    }
}
