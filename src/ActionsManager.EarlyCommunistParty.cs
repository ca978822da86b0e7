/*
 * Each public method carries out one action a character (pj) performs at an association for the
 * early Communist faction, and returns a localized report line. The methods share one sequence:
 * charge the character's stats, register the visit, raise relations and the association's
 * vitalite, then make whatever game-wide changes the action unlocks. If dialogue is true they fill
 * the shared dialogue screen and refresh associationpanel; otherwise they log the report on the
 * association. Every method except PurgeNRA then builds the report and, when connected to Photon,
 * pushes the changed values to all clients. Several actions also remove themselves from the
 * association, so they can be taken once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using Photon.Pun;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Costs 4 Energie and gives 5 Partisans, raises the association's standing with every
    /// character of the actor's faction, and removes itself from the association, so this action
    /// can only be taken once there.
    /// </summary>
    public string ForeignLanguageSchool (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        // Nothing here checks that Energie stays at or above zero, so callers must check it before
        // invoking the action if the cost must be affordable.
        pj.Energie -= 4;
        pj.Partisans += 5;
        association.AddVisiteur(pj);
        // Vitalite is capped at 100: a value of 90 becomes 110 and is then reset to 100.
        association.vitalite += 20;
        if (association.vitalite > 100)
        {
		association.vitalite = 100;
        }
        
        // Applies to every character of the actor's faction, matched by faction name, not only to
        // pj.
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, +10);  

        // Removing the action and shrinking the map button to half size go together: the button
        // for the Shanghai university is reduced once this action has been used.
        association.UnsetSpecificAction (SetUpAssociations.setup.ForeignLanguageSchool);
        SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);

        // Only choice B stays visible, so the player's single way forward is the button whose
        // label is set below; choices A and C are hidden.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueShanghaiConcession;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ForeignLanguageSchoolDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ForeignLanguageSchoolBtn",true);
        }

        // The localized character name is joined directly to the localized action text, and no
        // separator is added here.
        rapport = I18n.DisplayText(pj.nom,true) + I18n.DisplayText("ForeignLanguageSchoolrapport", true);
	// In dialogue mode the outcome is shown on screen instead, so the report is stored on the
	// association only when the action runs without dialogue.
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        // These RPCs carry Influence, Partisans and Argent; Energie is not among the values sent.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            // Sent to Others only, so remote clients receive the report while the local client has
            // already stored it through AddRapport or shown it in the dialogue.
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            // The relation is read back from RelationsInfluenceurs using pj as the key and sent by
            // the character's name.
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        // Runs after every state change and RPC, so the panel is rebuilt last.
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }
    
    /// <summary>
    /// A repeatable action: it does not unset itself, costs the character 1 Energie, 2 Partisans
    /// and 5 Influence, and improves only pj's own relation with the association by 5 while
    /// lowering vitalite.
    /// </summary>
    public string SentYoungsToRussiaForeignLanguageSchool (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 1;
        pj.Partisans -= 2;
        pj.Influence -= 5;
        association.AddVisiteur(pj);
        association.ChangeRelation(pj,5);
        
        // Vitalite has a floor of 1 instead of 0: a value of 2 drops to 0 and is raised to 1; a
        // value of 1 drops to -1 and is also raised to 1.
        association.vitalite -= 2;
        if (association.vitalite <= 0)
        {
		association.vitalite = 1;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SentYoungsToRussiaForeignLanguageSchoolDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SentYoungsToRussiaForeignLanguageSchoolBtn",true);
        }

        rapport = I18n.DisplayText(pj.nom, true) + I18n.DisplayText("SentYoungsToRussiaForeignLanguageSchoolrapport", true);
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }
    
    /// <summary>
    /// One-shot action that improves pj's relation by 15 with both this association and the
    /// Shanghai university, raises vitalite by 15, and brings one more character into play.
    /// </summary>
    public string SocialistYouthLeague (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        // Partisans are lowered by 5 here and raised by 10 below, so the net change is +5: 20
        // becomes 15, then 25.
        pj.Energie -= 4;
        pj.Partisans -= 5;
        pj.Influence -= 5;
        
		pj.Partisans += 10;
        association.AddVisiteur(pj);
        association.ChangeRelation(pj, 15);

        // This second relation change is on another association and is not included in the RPCs at
        // the end, which sync only the acting association.
        SetUpAssociations.setup.UniversiteShanghai.ChangeRelation(pj, 15);

        association.vitalite += 15;
        if (association.vitalite > 100)
        {
		association.vitalite = 100;
        }

        // HorsJeu and Available are both set to true for the unlocked character; the same pair of
        // assignments is used for every character this file brings in.
        SetUpAssociations.setup.ZhangTailei.HorsJeu = true;
        SetUpAssociations.setup.ZhangTailei.Available = true;

         // Removed from the association, so this action cannot be repeated there.
         association.UnsetSpecificAction(SetUpAssociations.setup.SocialistYouthLeague);

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SocialistYouthLeagueDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SocialistYouthLeagueBtn",true);
        }

        rapport = I18n.DisplayText(pj.nom,true) + I18n.DisplayText("SocialistYouthLeaguerapport", true);
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }
    
    /// <summary>
    /// One-shot action costing 4 Energie, 5 Partisans and 5 Argent; it raises the association's
    /// standing with the actor's faction, unlocks a character, reveals several districts and
    /// federations on the map, and changes the AI scripts of two other characters.
    /// </summary>
    public string InformationAndAgitationSection (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 4;
        pj.Partisans -= 5;
        pj.Argent -= 5;
        
                
        // Argent is the only value this file lowers that is also part of the RPC set at the end.
        association.AddVisiteur(pj);
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 15);

        association.vitalite += 10;
        if (association.vitalite > 100)
        {
		association.vitalite = 100;
        }
        
        // Brings one more character into play with the same HorsJeu and Available pair used
        // elsewhere in this file.
        SetUpAssociations.setup.LiDa.HorsJeu = true;
        SetUpAssociations.setup.LiDa.Available = true;

        association.UnsetSpecificAction(SetUpAssociations.setup.InformationAndAgitationSection);
        // Three of the district buttons are reached directly, the fourth and the three federations
        // through SetUpAssociations.setup; all seven are set to the same half size.
        NandaoDistrict.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        PudongDistrict.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);        
        SetUpAssociations.setup.XiaoshaduDistrict.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);        
        ZhabeiDistrict.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        
        SetUpAssociations.setup.FedMarchandsRue.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.FedSalutNat.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.FedDizainesSalutNat.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        
        // The alliance test runs first and the null check second; the AI script is replaced only
        // when the city's owner is not allied with pj's faction and a tax collector exists.
        if (! SetUpAssociations.setup.ShanghaiVille.owner.CheckAlliance(pj.faction) && SetUpAssociations.setup.ShanghaiVille.TaxeCollector != null)
        {
            SetUpAssociations.setup.ShanghaiVille.TaxeCollector.IA = "ShanghaiWarlord1920"; //le collecteur d'impôts de Shanghaiville ne soutient plus le gmd
        }

	// Unlike the characters unlocked above, this one gets HorsJeu, Available and partimer all set
	// to false before its AI script is replaced.
	SetUpAssociations.setup.YuQiaqing.HorsJeu = false;
        SetUpAssociations.setup.YuQiaqing.Available = false;
	SetUpAssociations.setup.YuQiaqing.partimer = false;
	SetUpAssociations.setup.YuQiaqing.IA = "Shanghai1920GMDmerchant"; //il n'est plus suspect mais il soutient les confédérations de citoyens
        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformationAndAgitationSectionDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformationAndAgitationSectionBtn",true);
        }

        rapport = I18n.DisplayText(pj.nom,true) + I18n.DisplayText("InformationAndAgitationSectionrapport", true);
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }
        

    /// <summary>
    /// One-shot action costing 4 Energie and 10 Partisans; it raises standing with the actor's
    /// faction, unlocks two characters, reveals workplaces and labour sites on the map, puts the
    /// Green Gang in play, and sets up one of its characters.
    /// </summary>
    public string OrganizationSection (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 4;
        // Like every stat change in this file, the loss is not clamped here.
        pj.Partisans -= 10;

        
        association.AddVisiteur(pj);
        association.ChangeRelationWithAllCharactersFromFaction(pj.faction.nom, 10);

        association.vitalite += 10;
        if (association.vitalite > 100)
        {
		association.vitalite = 100;
        }

        // Two characters become available with the HorsJeu and Available pair.
        SetUpAssociations.setup.LiSen.HorsJeu = true;
        SetUpAssociations.setup.LiSen.Available = true;
        SetUpAssociations.setup.ZhangGuotao.HorsJeu = true;
        SetUpAssociations.setup.ZhangGuotao.Available = true;

        association.UnsetSpecificAction(SetUpAssociations.setup.OrganizationSection);
        // Eight map buttons are shrunk to half size: five companies here and three sites below.
        SetUpAssociations.setup.BritishAmericanTobacco.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.CommercialPress.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.CompagnieTramwayElectricite.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.NagaiWata.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.ToyodaCottonIndustry.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);

        SetUpAssociations.setup.FedTravailleursMarins.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.GareNordShanghai.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        SetUpAssociations.setup.ArsenalJiangnan.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        // Marks the gang association as in game; the character set up next receives HorsJeu and
        // Available false, a named AI script and riche true.
        SetUpAssociations.setup.GreenGang.inGame = true;

        SetUpAssociations.setup.HuangJinrong.HorsJeu = false;
        SetUpAssociations.setup.HuangJinrong.Available = false;
        SetUpAssociations.setup.HuangJinrong.IA = "HuangJinrong1920";
        SetUpAssociations.setup.HuangJinrong.riche = true;

        //head on tips
        if (GameSetUp.setup.headOnTips)
        {
            // Shown only when head-on tips are enabled in the game setup, and independent of the
            // dialogue flag, so it also appears when the action runs without dialogue.
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("CCPJobMarketheadontitle", true);
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("CCPGangJobMarketheadondescription", true);
        }
        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("OrganizationSectionDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("OrganizationSectionBtn",true);
        }

        rapport = I18n.DisplayText(pj.nom,true) + I18n.DisplayText("OrganizationSectionrapport", true);
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }

    /// <summary>
    /// Repeatable action: it costs 4 Energie, gives 5 Influence, and raises pj's relation and the
    /// association's vitalite by 2 each, with vitalite capped at 100.
    /// </summary>
    public string TranslateAndPublishMarxistDoctrine (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        // The only Influence gain in this file that goes straight to the acting character.
        pj.Energie -= 4;
        pj.Influence += 5;
        
        association.AddVisiteur(pj);
        association.ChangeRelation(pj,2);

        association.vitalite += 2;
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
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("TranslateAndPublishMarxistDoctrineDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("TranslateAndPublishMarxistDoctrineBtn",true);
        }

        rapport = I18n.DisplayText(pj.nom,true) + I18n.DisplayText("TranslateAndPublishMarxistDoctrinerapport", true);
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        // This path sends the built rapport string to other clients. AddRapport is called above,
        // so the report is logged when dialogue is false.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }
    
    /// <summary>
    /// One-shot action that transfers Influence from pj to the local player's faction, brings eight
    /// characters into play, switches fourteen governors to one counter-insurgency AI script,
    /// assigns the general secretary job, and queues a follow-up dialogue.
    /// </summary>
    public string FundChineseCCP (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 4;
        // If pj is one of the faction members rewarded below, the net change is -100: 200 drops to
        // 50, then rises to 100.
        pj.Influence -= 150;
        
        association.AddVisiteur(pj);

        // The members come from the faction of GameSetUp.setup.PJ, not from pj.faction, so the
        // reward goes to the local player's selected faction members.
        foreach (PnjManager pjC in GameSetUp.setup.PJ.faction.GetListSelectedFactionMembers())
        {
            pjC.Influence += 50;
            if (PhotonNetwork.IsConnected)
            {
                // Each member's Influence is synced inside the loop; pj's own value is sent again
                // by the RPC block at the end, so the final value reaches all clients.
                pjC.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pjC.Influence });
            }
        }
            
        // Removed from the association, so the funding can happen only once.
        association.UnsetSpecificAction(SetUpAssociations.setup.FundChineseCCP);

        // The eight characters unlocked here all receive the same HorsJeu and Available pair.
        SetUpAssociations.setup.PengPai.HorsJeu = true;
        SetUpAssociations.setup.PengPai.Available = true;
        SetUpAssociations.setup.TanPingshan.HorsJeu = true;
        SetUpAssociations.setup.TanPingshan.Available = true;
        SetUpAssociations.setup.WangJinmei.HorsJeu = true;
        SetUpAssociations.setup.WangJinmei.Available = true;
        SetUpAssociations.setup.MaoZedong.HorsJeu = true;
        SetUpAssociations.setup.MaoZedong.Available = true;
        SetUpAssociations.setup.ChenGongbo.HorsJeu = true;
        SetUpAssociations.setup.ChenGongbo.Available = true;
        SetUpAssociations.setup.XiaXi.HorsJeu = true;
        SetUpAssociations.setup.XiaXi.Available = true;
        SetUpAssociations.setup.GuoLiang.HorsJeu = true;
        SetUpAssociations.setup.GuoLiang.Available = true;
        SetUpAssociations.setup.DengZhongxia.HorsJeu = true;
        SetUpAssociations.setup.DengZhongxia.Available = true;

        // All fourteen governors below get the same AI script name, so they share one behaviour
        // from this point on.
        SetUpAssociations.setup.MoRongxin.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.LuRongting.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.TangJiyao.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.LiuXianshi.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.TanYankai.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.ChenGuangyuan.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.LiHouji.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.LuYongxiang.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.WangZhanyuan.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.ZhangWensheng.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.TianZhongyu.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.CaoKun.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.YanXishan.IA = "CivilGovernorCounterInsurgency";
        SetUpAssociations.setup.BaoGuiqing.IA = "CivilGovernorCounterInsurgency";

        // The job goes to the named leader while he is neither dead nor arrested; otherwise pj
        // takes it, so exactly one character receives the job in this call.
        if (! SetUpAssociations.setup.ChenDuxiu.isDead && ! SetUpAssociations.setup.ChenDuxiu.Arrested)
        {
            SetUpAssociations.setup.ChenDuxiu.AddJob("generalsecretary");
        }
        else
        {
            pj.AddJob("generalsecretary");
        }

        // Queued whatever the dialogue flag is, so the follow-up conversation is added even when
        // the action runs without dialogue.
        DialoguesManager.manager.ListDialogues.Add("Chen1920PartyDiscipline");

        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("FundChineseCCPDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("FundChineseCCPBtn",true);
        }

        rapport = I18n.DisplayText(pj.nom,true) + I18n.DisplayText("FundChineseCCPrapport", true);
	if (!dialogue)
        {
            association.AddRapport(rapport);
        }

        if (PhotonNetwork.IsConnected)
        {
            // Sent for pj after the loop above, so if pj was a faction member both the loop value
            // and this one reflect the combined change.
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[] { pj.Influence });
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[] { pj.Partisans });
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[] { pj.Argent });
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[] { rapport });
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[] { pj.nom, association.RelationsInfluenceurs[pj] });
            association.photonView.RPC("SetVitalite", RpcTarget.All, new object[] { association.vitalite });
        }

        if (dialogue)
        {
            associationpanel.SetUp();
        }

        return rapport;
    }

    /// <summary>
    /// One-shot action costing 4 Energie, 100 Influence and 50 Partisans that pushes every army of
    /// the GMD faction away from the Communists and the URSS, puts them under GMD surveillance, and
    /// lowers the relation between the GMD and the URSS in both directions.
    /// </summary>
    public string PurgeNRA (PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string rapport = "";

        pj.Energie -= 4;
        pj.Influence -= 100;
        pj.Partisans -= 50;
        
        // Unlike the other actions, pj's standing with the association and its vitalite are not
        // changed here.
        association.AddVisiteur(pj);

        association.UnsetSpecificAction(SetUpAssociations.setup.PurgeNRA);

        // Each army of the GMD faction is changed the same way and gets its own report line.
        foreach (UniteCombattante armee in SetUpAssociations.setup.GMD.GetListFactionArmies())
        {
            // Both relations drop by 25 and are floored at 0 with no upper cap: 10 becomes -15 and
            // is then reset to 0, while 60 becomes 35.
            armee.RelationsFactions[SetUpAssociations.setup.Communists] -= 25;
            armee.RelationsFactions[SetUpAssociations.setup.URSS] -= 25;

            if (armee.RelationsFactions[SetUpAssociations.setup.Communists] < 0)
            {
                armee.RelationsFactions[SetUpAssociations.setup.Communists] = 0;
            }

            if (armee.RelationsFactions[SetUpAssociations.setup.URSS] < 0)
            {
                armee.RelationsFactions[SetUpAssociations.setup.URSS] = 0;
            }

            // Loyalty rises by 20 with a cap at 100: 95 becomes 115 and is reset to 100.
            armee.loyaute += 20;
            if (armee.loyaute > 100)
            {
		armee.loyaute = 100;
            }

            // The Contains checks keep GMD from being listed twice in SpiedBy or UndercoverAgentBy
            // when an army already has it.
            if (!armee.SpiedBy.Contains(SetUpAssociations.setup.GMD))
            {
                armee.SpiedBy.Add(SetUpAssociations.setup.GMD);
            }
            if (!armee.UndercoverAgentBy.Contains(SetUpAssociations.setup.GMD))
            {
                armee.UndercoverAgentBy.Add(SetUpAssociations.setup.GMD);
            }     
            // The report goes to each army, not to the association.
            armee.AddRapport(I18n.DisplayText("PurgeNRArapport",true));
        }

        // The faction-level relation is lowered on both sides, since each faction keeps its own
        // entry for the other; each side is floored at 0 separately.
        SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.URSS] -= 25;
        SetUpAssociations.setup.URSS.relationsFaction[SetUpAssociations.setup.GMD] -= 25;
        
        if (SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.URSS] < 0)
        {
            SetUpAssociations.setup.GMD.relationsFaction[SetUpAssociations.setup.URSS] = 0;
        }
        
        if (SetUpAssociations.setup.URSS.relationsFaction[SetUpAssociations.setup.GMD] < 0)
        {
            SetUpAssociations.setup.URSS.relationsFaction[SetUpAssociations.setup.GMD] = 0;
        }

        // The dialogue uses the execution background; the rest of the screen is set up as in the
        // other actions.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PurgeNRADone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PurgeNRABtn",true);
        }

        // No report is built or logged and no RPC is sent in this method, so the army and faction
        // changes above stay on the local client as far as this code goes.
        if (dialogue)
        {
            associationpanel.SetUp();
        }

        // rapport is never reassigned here, so the caller receives the value it was given at the
        // start of the method.
        return rapport;
    }

    
}
