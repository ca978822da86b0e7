/*
 * Each method applies one game action that a character (pj) takes at an organization or on a unit.
 * It deducts costs such as Energie, Influence and Argent, records the visit, and changes relations
 * through shared singletons. When the dialogue flag is true, it fills the dialogue screen, may
 * swap the association's next action, and ends by refreshing associationpanel. When the flag is
 * false, it logs the report string on the association instead. When Photon is connected, every
 * method sends the changed values to the other clients after all local changes are made, so each
 * RPC carries the final numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Costs 1 energy and 5 influence whatever the association is. Only the three police HQ
    /// associations tested below get extra relation effects: +2 for pj with the local
    /// organizations, and -2 with the characters of every faction other than pj's. Any other
    /// association pays the cost and gets the report, with no relation changes.
    /// </summary>
    public string CooperatePolice(PnjManager pj, AssociationManager association, bool dialogue=true)
    {
        string TxtRapport = "";
        pj.Energie -= 1;
        pj.Influence -= 5;
        association.AddVisiteur(pj);
        // Called with the acted-on association and an amount of 1; the other methods here pass
        // larger amounts (5, 25, 50) for bigger actions.
        pj.ChangeIntelligenceAllKnownOrga(1, association);



        // Fetched once before the branches and reused by each HQ branch's faction loop.
        List<FactionManager> listefactions= ListManager.manager.GetListFactions();
        if (association==SetUpAssociations.setup.ShanghaiWusongPoliceHQ)
        {
            SetUpAssociations.setup.NandaoDistrict.ChangeRelation(pj, 2);
            SetUpAssociations.setup.FedMarchandsRue.ChangeRelation(pj, 2);

            foreach (FactionManager factionenlisteFact in listefactions)
            {
                // pj's own faction is skipped, so only rival factions take the -2. For example,
                // with four factions and pj in one of them, the loop applies -2 three times per
                // organization, once for each of the other three factions.
                if (factionenlisteFact != pj.faction)
                {
                    SetUpAssociations.setup.NandaoDistrict.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    SetUpAssociations.setup.FedMarchandsRue.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                }
            }
            // Only pj's own relation entry for each affected organization is sent. The values come
            // from RelationsInfluenceurs after the +2 above, so the other clients get the
            // post-change number.
            if (PhotonNetwork.IsConnected) //network
            {
                SetUpAssociations.setup.NandaoDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.NandaoDistrict.RelationsInfluenceurs[pj]);
                SetUpAssociations.setup.FedMarchandsRue.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.FedMarchandsRue.RelationsInfluenceurs[pj]);
            }
        }
        else if (association == SetUpAssociations.setup.PudongPoliceHQ)
        {
            SetUpAssociations.setup.PudongDistrict.ChangeRelation(pj, 2);
            SetUpAssociations.setup.BritishAmericanTobacco.ChangeRelation(pj, 2);
            foreach (FactionManager factionenlisteFact in listefactions)
            {
                if (factionenlisteFact != pj.faction)
                {
                    SetUpAssociations.setup.PudongDistrict.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    SetUpAssociations.setup.BritishAmericanTobacco.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                }
            }
            if (PhotonNetwork.IsConnected) //network
            {
                SetUpAssociations.setup.PudongDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.PudongDistrict.RelationsInfluenceurs[pj]);
                SetUpAssociations.setup.BritishAmericanTobacco.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.BritishAmericanTobacco.RelationsInfluenceurs[pj]);
            }
        }

        else if (association == SetUpAssociations.setup.ZhabeiPoliceHQ)
        {
            // The university takes part only while its map button sits at exactly this local x
            // position. The same exact float test is repeated inside the faction loop below.
            if (SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localPosition.x == -0.650f)
            {
                SetUpAssociations.setup.UniversiteShanghai.ChangeRelation(pj, 2);
            }
            SetUpAssociations.setup.ZhabeiDistrict.ChangeRelation(pj, 2);
            SetUpAssociations.setup.GareNordShanghai.ChangeRelation(pj, 2);
            SetUpAssociations.setup.CommercialPress.ChangeRelation(pj, 2);
            SetUpAssociations.setup.SGTshanghai.ChangeRelation(pj, 2);
            foreach (FactionManager factionenlisteFact in listefactions)
            {
                if (factionenlisteFact != pj.faction)
                {
                    SetUpAssociations.setup.ZhabeiDistrict.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    SetUpAssociations.setup.GareNordShanghai.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    SetUpAssociations.setup.CommercialPress.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    SetUpAssociations.setup.SGTshanghai.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    if (SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localPosition.x == -0.650f)
                    {
                        SetUpAssociations.setup.UniversiteShanghai.ChangeRelationWithAllCharactersFromFaction(factionenlisteFact.nom, -2);
                    }
                }
            }
            if (PhotonNetwork.IsConnected) //network
            {
                // This RPC for UniversiteShanghai is sent whether or not the position test above
                // passed.
                SetUpAssociations.setup.UniversiteShanghai.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.UniversiteShanghai.RelationsInfluenceurs[pj]);
                SetUpAssociations.setup.ZhabeiDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.ZhabeiDistrict.RelationsInfluenceurs[pj]);
                SetUpAssociations.setup.GareNordShanghai.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.GareNordShanghai.RelationsInfluenceurs[pj]);
                SetUpAssociations.setup.CommercialPress.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.CommercialPress.RelationsInfluenceurs[pj]);
                SetUpAssociations.setup.SGTshanghai.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.SGTshanghai.RelationsInfluenceurs[pj]);
            }
        }


        // Sets up the shared result screen: street background, no interlocutor portrait or id,
        // empty fade text, and only choice B visible. The main text is chosen by the same
        // three-way HQ test as the relation changes. For any other association, TextePrincipal
        // keeps its previous text.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if (association == SetUpAssociations.setup.ShanghaiWusongPoliceHQ)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CooperateNandaoPoliceDone");
            }
            else if (association == SetUpAssociations.setup.PudongPoliceHQ)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CooperatePudongPoliceDone");
            }
            else if (association == SetUpAssociations.setup.ZhabeiPoliceHQ)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CooperateZhabeiPoliceDone");
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CooperatePoliceBtn");
        }




        // The report holds only the localized action text, without pj's name, unlike most methods
        // below.
        TxtRapport = I18n.DisplayText("CooperatePoliceAI");
        // On the dialogue path the report is not stored locally. It is still sent as a major
        // report to the other clients below.
        if (!dialogue)
        {
            association.AddRapport(TxtRapport);
        }
        if (PhotonNetwork.IsConnected) //network
        {
            // Argent is sent even though this action does not change it, keeping the same sync set
            // as the other actions.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, TxtRapport);
        }
        if (dialogue)
        {
            // Runs last so the panel rebuilds from the already updated values.
            associationpanel.SetUp();
        }
        return TxtRapport;
    }

    /// <summary>
    /// Costs 3 energy, 100 influence and 250 money. It raises the relation with this association by
    /// 15 and passes 25 to the intelligence change. The report is minor, stored with
    /// AddRapportMineur and sent as SetMinorReport.
    /// </summary>
    public string LegalBusinesses(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string TxtRapport = "";
        pj.Energie -= 3;
        pj.Influence -= 100;
        pj.Argent -= 250;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        association.ChangeRelation(pj, 15);
        // Only on the dialogue path is Action1 replaced with
        // SetUpAssociations.setup.FoundZhonghuiBank. The non-dialogue path leaves Action1
        // unchanged.
        if (dialogue)
        {
            association.Action1 = SetUpAssociations.setup.FoundZhonghuiBank;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("LegalBusinessesDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("LegalBusinessesBtn");
        }
        // Both parts go through localization: the character's name is passed to DisplayText as a
        // key, then the action text is appended.
        TxtRapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("LegalBusinessesAI");
        if (!dialogue)
        {
            association.AddRapportMineur(TxtRapport);
        }
        if (PhotonNetwork.IsConnected) //network
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, TxtRapport);
            // The relation entry is read after the +15 above, so remote clients get the new value.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return TxtRapport;
    }

    /// <summary>
    /// Costs 3 energy, 100 influence and 100 money. It raises the relation by 20, passes 50 to the
    /// intelligence change, and gives pj the richissime flag and the RespectedBanker title. The
    /// report is major and stored with AddRapport.
    /// </summary>
    public string FoundZhonghuiBank(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string TxtRapport = "";
        pj.Energie -= 3;
        pj.Influence -= 100;
        pj.Argent -= 100;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(50, association);
        association.ChangeRelation(pj, 20);
        // Only on the dialogue path does Action1 advance to SetUpAssociations.setup.DoingBusiness,
        // after LegalBusinesses set it to the FoundZhonghuiBank entry.
        if (dialogue)
        {
            association.Action1 = SetUpAssociations.setup.DoingBusiness;
        }

        // These two changes are made on both the dialogue and non-dialogue paths. Their matching
        // RPCs are the last two calls in the network block below.
        pj.richissime = true;
        pj.TitlesAndJobs.Add("RespectedBanker");

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text= I18n.DisplayText("FoundZhonghuiBankDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FoundZhonghuiBankBtn");
        }
        TxtRapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("FoundZhonghuiBankAI");
        if (!dialogue)
        {
            association.AddRapport(TxtRapport);
        }
        if (PhotonNetwork.IsConnected) //network
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, TxtRapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, association.RelationsInfluenceurs[pj]);
            // Sent with AllViaServer, which also delivers the RPC to the sending client.
            pj.photonView.RPC("AddJob", RpcTarget.AllViaServer, "RespectedBanker");
            pj.photonView.RPC("SetRichissime", RpcTarget.AllViaServer, true);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return TxtRapport;
    }

    /// <summary>
    /// A repeatable action: costs 1 energy and 25 money, and gives back 5 influence. It raises the
    /// relation by 5 and adds 5 to the association's vitalite. The report reuses the
    /// LegalBusinessesAI text as a minor report.
    /// </summary>
    public string DoingBusiness(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string TxtRapport = "";
        pj.Energie -= 1;
        pj.Argent -= 25;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(5, association);
        association.ChangeRelation(pj, 5);
        pj.Influence += 5;
        association.vitalite += 5;
        // Caps vitalite at 100. For example, 98 + 5 = 103 is set back to 100. There is no lower
        // bound check, since this method only adds.
        if (association.vitalite > 100)
        {
            association.vitalite = 100;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DoingBusinessDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DoingBusinessBtn");
        }
        TxtRapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("LegalBusinessesAI");
        if (!dialogue)
        {
            association.AddRapportMineur(TxtRapport);
        }
        if (PhotonNetwork.IsConnected) //network
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetMinorReport", RpcTarget.Others, TxtRapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, association.RelationsInfluenceurs[pj]);
            // Sent after the cap so remote clients never see a value above 100.
            association.photonView.RPC("SetVitalite", RpcTarget.AllViaServer, association.vitalite);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return TxtRapport;
    }

    /// <summary>
    /// Costs 1 energy and 25 money and adds 5 relation first. The tier tests below then use the
    /// raised value. For example, a relation of 72 becomes 77 and falls in the top tier. The
    /// returned report is always the empty string, and nothing is logged for this association
    /// itself.
    /// </summary>
    public string OpiumDen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string TxtRapport = "";
        pj.Energie -= 1;
        pj.Argent -= 25;
        association.AddVisiteur(pj);
        association.ChangeRelation(pj, 5);
        // Top tier (relation 75 or more): pj loses 5 influence, and every organization and unit
        // whose location equals Shanghai is weakened by 1.
        if (association.RelationsInfluenceurs[pj] >= 75)
        {
            pj.Influence -= 5;
            // Floors influence at 0. For example, 3 - 5 = -2 is set to 0.
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
            foreach (AssociationManager orga in ListManager.manager.GetListAssociations())
            {
                if (orga.localization == Shanghai)
                {
                    orga.vitalite -= 1;
                    // Vitality is floored at 1, not 0. For example, 1 - 1 = 0 is reset to 1, so
                    // this action never leaves a Shanghai organization at zero.
                    if (orga.vitalite <= 0)
                    {
                        orga.vitalite = 1;
                    }
                    // The same localized text is added as a minor report to every Shanghai
                    // organization hit. It is also sent to the other clients inside the loop, one
                    // RPC pair per organization.
                    orga.AddRapportMineur(I18n.DisplayText("OpiumDenAI"));
                    if (PhotonNetwork.IsConnected) //network
                    {
                        orga.photonView.RPC("SetVitalite", RpcTarget.AllViaServer, orga.vitalite);
                        orga.photonView.RPC("SetMinorReport", RpcTarget.Others, I18n.DisplayText("OpiumDenAI"));
                    }
                }
            }
            foreach (UniteCombattante unite in ListManager.manager.GetListArmees())
            {
                if (unite.province == Shanghai)
                {
                    unite.moral -= 1;
                    // Morale is floored at 0. For example, 0 - 1 = -1 is set back to 0.
                    if (unite.moral < 0)
                    {
                        unite.moral = 0;
                    }
                    if (PhotonNetwork.IsConnected) //network
                    {
                        unite.photonView.RPC("SetMoral", RpcTarget.AllViaServer, unite.moral);
                    }
                }
            }
        }
        else if (association.RelationsInfluenceurs[pj] >= 50)
        {
            pj.Influence -= 5;
            if (pj.Influence < 0)
            {
                pj.Influence = 0;
            }
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.OpiumDen;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The text tiers reuse the same thresholds on the same updated relation. The shown
            // text therefore matches the tier applied above.
            if (association.RelationsInfluenceurs[pj] >= 75)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OpiumDenC");
            }
            else if (association.RelationsInfluenceurs[pj] >= 50)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OpiumDenB");
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OpiumDenA");
            }
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("OpiumDenBtn");
        }
        if (PhotonNetwork.IsConnected) //network
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, association.RelationsInfluenceurs[pj]);
        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return TxtRapport;
    }


    /// <summary>
    /// Costs 2 energy and 25 influence. It raises the relation with this association by 20 and with
    /// ConsulatGeneralDeFrance by 15, and passes 1 to the intelligence change.
    /// </summary>
    public string ProvisionalCommissionAdvisors(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string TxtRapport = "";
        pj.Energie -= 2;
        pj.Influence -= 25;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(1, association);
        association.ChangeRelation(pj, 20);
        SetUpAssociations.setup.ConsulatGeneralDeFrance.ChangeRelation(pj, 15);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text= I18n.DisplayText("ProvisionalCommissionAdvisorsDone");
            DialoguesManager.manager.TexteChoixB.text= I18n.DisplayText("ProvisionalCommissionAdvisorsBtn");
        }


        TxtRapport = I18n.DisplayText("ProvisionalCommissionAdvisorsAI");
        // Off the dialogue path, the same major report is stored in both this association and the
        // consulate. Both are also sent to the other clients below.
        if (!dialogue)
        {
            association.AddRapport(TxtRapport);
            SetUpAssociations.setup.ConsulatGeneralDeFrance.AddRapport(TxtRapport);
        }
        if (PhotonNetwork.IsConnected) //network
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, TxtRapport);
            SetUpAssociations.setup.ConsulatGeneralDeFrance.photonView.RPC("SetMajorReport", RpcTarget.Others, TxtRapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, association.RelationsInfluenceurs[pj]);
            // Each organization sends its own relation entry for pj, read after the +20 and +15
            // above.
            SetUpAssociations.setup.ConsulatGeneralDeFrance.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.ConsulatGeneralDeFrance.RelationsInfluenceurs[pj]);

        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return TxtRapport;
    }

    /// <summary>
    /// Costs 2 energy and 25 influence, passes 25 to the intelligence change, gives pj the
    /// FrenchConcessionProvisionalCommissionMember title, and raises the relation with
    /// ConsulatGeneralDeFrance by 25. The relation with this association itself is not changed, but
    /// its current value is still sent below.
    /// </summary>
    public string ProvisionalCommissionSeat(PnjManager pj, AssociationManager association, bool dialogue=true)
    {
        string TxtRapport = "";
        pj.Energie -= 2;
        pj.Influence -= 25;
        association.AddVisiteur(pj);
        pj.ChangeIntelligenceAllKnownOrga(25, association);
        // Only on the dialogue path is ActionBonus9 cleared. The non-dialogue path leaves the
        // bonus action in place.
        if (dialogue)
        {
            association.ActionBonus9 = null;
        }
        // The title is added on both paths. On the network the AddJob RPC goes out as well.
        pj.TitlesAndJobs.Add("FrenchConcessionProvisionalCommissionMember");
        SetUpAssociations.setup.ConsulatGeneralDeFrance.ChangeRelation(pj, 25);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            // Unlike the other actions here, both choice B and choice C stay visible, each with
            // its own button text.
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProvisionalCommissionSeatDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProvisionalCommissionSeatBtnB");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("ProvisionalCommissionSeatBtnC");
        }


        TxtRapport = I18n.DisplayText(pj.nom) + I18n.DisplayText("ProvisionalCommissionSeatIA");
        if (!dialogue)
        {
            association.AddRapport(TxtRapport);
            SetUpAssociations.setup.ConsulatGeneralDeFrance.AddRapport(TxtRapport);
        }
        if (PhotonNetwork.IsConnected) //network
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.AllViaServer, pj.Influence);
            pj.photonView.RPC("AddJob", RpcTarget.AllViaServer, "FrenchConcessionProvisionalCommissionMember");
            pj.photonView.RPC("SetArgentPJ", RpcTarget.AllViaServer, pj.Argent);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, TxtRapport);
            SetUpAssociations.setup.ConsulatGeneralDeFrance.photonView.RPC("SetMajorReport", RpcTarget.Others, TxtRapport);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, association.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.ConsulatGeneralDeFrance.photonView.RPC("SetRelationsPJ", RpcTarget.AllViaServer, pj.nom, SetUpAssociations.setup.ConsulatGeneralDeFrance.RelationsInfluenceurs[pj]);

        }
        if (dialogue)
        {
            associationpanel.SetUp();
        }
        return TxtRapport;
    }



    /// <summary>
    /// Acts on a combat unit, not an association. It lowers its morale by 1, floored at 0, so a
    /// unit at 0 stays at 0. There is no energy, influence or money cost. The returned report is
    /// always the empty string.
    /// </summary>
    public string UprisingPicketMess(PnjManager pj, UniteCombattante unit, bool dialogue = true)
    {
        string TxtRapport = "";
        unit.moral--;
        if (unit.moral < 0) 
        {
            unit.moral = 0;
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            // Choice C is shown only while GameSetUp.setup.PJ has energy left. This reads the
            // global player character, not the pj argument.
            if (GameSetUp.setup.PJ.Energie > 0)
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(true);
            }
            else
            {
                DialoguesActions.conv.ObjetChoixC.SetActive(false);
            }
            DialoguesManager.manager.TextePrincipal.text= I18n.DisplayText("UprisingPicketMess");
            DialoguesManager.manager.TexteChoixB.text= I18n.DisplayText("UprisingPicketMessBtnB");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("UprisingPicketMessBtnC");
        }
        if (PhotonNetwork.IsConnected) //network
        {
            // Sends the morale after the floor, so remote clients never get a negative value.
            unit.photonView.RPC("SetMoral", RpcTarget.AllViaServer, unit.moral);
        }
        return TxtRapport;
    }

}
