/*
 * Implements actions a character takes at an association: raising district relations, gaining
 * partisans, buying weapons for the faction, and three repression actions against the association,
 * its communist members and its union. Each action method follows the same order. It records the
 * visit, spends energy and sometimes money or influence, and applies relation and stat changes.
 * When dialogue is true it fills the shared DialoguesManager panel and choice buttons. When
 * connected it broadcasts the changed values over Photon RPCs, and with dialogue on it refreshes
 * associationpanel. With dialogue false the three repression actions store their report on the
 * association through AddRapport, and the first five actions always return an empty report.
 */
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using UnityEngine;
using static DialoguesActions;
using UnityEngine.UI;
using TMPro;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Costs one energy and 5 money and raises the association's relation by 10 through
    /// ChangeRelation; the Pudong district gain depends on where the character's relation with it
    /// already stands, and BritishAmericanTobacco gains 1 either way.
    /// </summary>
    public string InformantsPudong(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        // report is never filled in this method, so callers always get an empty string back.
        string report = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent -= 5;
        association.ChangeRelation(pj, 10);
        // Below 15 the relation is raised by a flat 25 written straight into the dictionary, e.g.
        // 10 becomes 35; at 15 or more the smaller 5 goes through ChangeRelation instead, so a low
        // relation catches up fast and later visits add less.
        if (PudongDistrict.RelationsInfluenceurs[pj] < 15)
        {
            PudongDistrict.RelationsInfluenceurs[pj] += 25;
            if (dialogue) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsPudongDone");
        }
        else
        {
            PudongDistrict.ChangeRelation(pj, 5);
            if (dialogue) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsPudongDoneB");
        }
        SetUpAssociations.setup.BritishAmericanTobacco.ChangeRelation(pj, 1);
        // The dialogue panel is shared with the other actions, so each visible element is set
        // again here: background, the HuangJinrong portrait, name and tooltip, the fade panel
        // text, and the choice buttons, of which only B stays visible.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = HuangJinrong;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("HuangJinrong");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue) DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformantsPudongDoneBtn");
        // Broadcasts to all clients, the sender included, the character's influence and money and
        // the current relation scores with the three associations touched above.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            PudongDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, PudongDistrict.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.BritishAmericanTobacco.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.BritishAmericanTobacco.RelationsInfluenceurs[pj]);
        }
        // Refreshes the association panel after the changes; only done when dialogue is on.
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// Same flow and costs as InformantsPudong, applied to the Nandao district, without the
    /// BritishAmericanTobacco side effect.
    /// </summary>
    public string InformantsNandao(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string report = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent -= 5;
        association.ChangeRelation(pj, 10);
        // Same threshold rule: a relation of 14 jumps to 39, while 15 or more only gets
        // ChangeRelation(pj, 5).
        if (NandaoDistrict.RelationsInfluenceurs[pj] < 15)
        {
            NandaoDistrict.RelationsInfluenceurs[pj] += 25;
            if (dialogue) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsNandaoDone");
        }
        else
        {
            NandaoDistrict.ChangeRelation(pj, 5);
            if (dialogue) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsNandaoDoneB");
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = HuangJinrong;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("HuangJinrong");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue) DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformantsNandaoDoneBtn");
        // Beside the visited association, only the Nandao district relation is synced, matching
        // the two relations changed above.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            NandaoDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, NandaoDistrict.RelationsInfluenceurs[pj]);
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// Same shape as the other district actions, but the Xiaoshadu district is reached through
    /// SetUpAssociations.setup rather than a field of this class, and a low relation also nudges
    /// NagaiWata and ToyodaCottonIndustry.
    /// </summary>
    public string InformantsXiaoshadu(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string report = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent -= 5;
        association.ChangeRelation(pj, 10);
        // Under 15 the district gets +25 and each of the two other associations +1; at 15 or more
        // the district gets +5. All these writes go straight into RelationsInfluenceurs, so here
        // the +5 does not pass through ChangeRelation as it does for Pudong and Nandao.
        if (SetUpAssociations.setup.XiaoshaduDistrict.RelationsInfluenceurs[pj] < 15)
        {
            SetUpAssociations.setup.XiaoshaduDistrict.RelationsInfluenceurs[pj] += 25;
            if (dialogue) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsXiaoshaduDone");
            SetUpAssociations.setup.NagaiWata.RelationsInfluenceurs[pj] += 1;
            SetUpAssociations.setup.ToyodaCottonIndustry.RelationsInfluenceurs[pj] += 1;
        }
        else
        {
            SetUpAssociations.setup.XiaoshaduDistrict.RelationsInfluenceurs[pj] += 5;
            if (dialogue) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsXiaoshaduDoneB");
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = HuangJinrong;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("HuangJinrong");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
        }
        // The button key here has no Done in it, unlike the matching keys of the other two
        // district actions.
        if (dialogue) DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformantsXiaoshaduBtn");
        // NagaiWata and ToyodaCottonIndustry are synced on both branches, even though they only
        // change under the low-relation branch.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.XiaoshaduDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.XiaoshaduDistrict.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.NagaiWata.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.NagaiWata.RelationsInfluenceurs[pj]);
            SetUpAssociations.setup.ToyodaCottonIndustry.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, SetUpAssociations.setup.ToyodaCottonIndustry.RelationsInfluenceurs[pj]);
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// Pays 15 money and one energy for 10 partisans and 10 relation with the association; no
    /// district relation is changed.
    /// </summary>
    public string Recruthuanghenchmen(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string report = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent -= 15;
        association.ChangeRelation(pj, 10);
        pj.Partisans += 10;
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = HuangJinrong;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("HuangJinrong");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
        }
        // The main text and the button label come from the RecruthuanghenchmenDone keys, set after
        // the common layout block.
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruthuanghenchmenDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruthuanghenchmenDoneBtn");
        }
        // Sends partisans and money, the association relation and the current Nandao district
        // relation, which this method leaves as it was.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            NandaoDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, NandaoDistrict.RelationsInfluenceurs[pj]);
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// Pays 25 money and one energy; the 100 weapons are added to the character's faction rather
    /// than to the character, and the association relation rises by 10.
    /// </summary>
    public string AcheterArmesGreenGang(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string report = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        pj.Argent -= 25;
        pj.faction.Armes += 100;
        association.ChangeRelation(pj, 10);
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
            DialoguesManager.manager.IdInterlocuteur.SetActive(true);
            DialoguesManager.manager.ImageInterlocuteur.sprite = HuangJinrong;
            DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText("HuangJinrong");
            DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("AcheterArmesGreenGangDone");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("AcheterArmesGreenGangbtnB");
        }
        // The sync block matches the one in Recruthuanghenchmen plus an Armes update read from the
        // character object.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
            pj.photonView.RPC("SetArmesPJ", RpcTarget.All, pj.Armes);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            NandaoDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, NandaoDistrict.RelationsInfluenceurs[pj]);
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// A repression action with no money cost: it lowers the association's relation and vitality,
    /// shifts the character's faction relations, and lowers the province's warlord relations with
    /// workers, students and merchants.
    /// </summary>
    public string SidewalkExecutions(PnjManager pj, AssociationManager association, Province province, bool dialogue = true)
    {
        string report = "";
        association.AddVisiteur(pj);
        pj.Energie--;
        // This relation drop is written directly and has no lower bound here, unlike vitalite just
        // below.
        association.RelationsInfluenceurs[pj] -= 3;
        // Vitality is floored at 1, not 0, e.g. 2 falls to -1 and is put back to 1.
        association.vitalite -= 3;
        if (association.vitalite < 1) association.vitalite = 1;
        //factions reactions
        pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] + 1, -100, 100);
        pj.faction.relationsFaction[France] = Mathf.Clamp(pj.faction.relationsFaction[France] + 1, -100, 100);
        pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] + 1, -100, 100);
        pj.faction.relationsFaction[Communists] = Mathf.Clamp(pj.faction.relationsFaction[Communists] - 3, -100, 100);
        pj.faction.relationsFaction[USSR] = Mathf.Clamp(pj.faction.relationsFaction[USSR] - 3, -100, 100);
        // The GMD penalty is skipped when the character's faction is GMD itself or when GMD is
        // allied with the Communists; every faction score in this block is held within -100 to 100
        // by Mathf.Clamp.
        if (pj.faction != GMD && GMD.CheckAlliance(Communists) == false) pj.faction.relationsFaction[GMD] = Mathf.Clamp(pj.faction.relationsFaction[GMD] - 3, -100, 100);
        // Each of the three province relations drops by 3 and is floored at 0, so 2 ends at 0
        // rather than -1.
        province.rel_warlords_workers -= 3;
        province.rel_warlords_students -= 3;
        province.rel_warlords_merchants -= 3;
        if (province.rel_warlords_workers < 0) province.rel_warlords_workers = 0;
        if (province.rel_warlords_students < 0) province.rel_warlords_students = 0;
        if (province.rel_warlords_merchants < 0) province.rel_warlords_merchants = 0;
        // No interlocutor is shown for this scene; choices B and C are both offered, each with its
        // own label.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(true);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SidewalkExecutionsDone");
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("SidewalkExecutionsDoneBtnA");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SidewalkExecutionsDoneBtnB");
        }
        // The report is built on every call; without dialogue it is stored on the association, and
        // when connected it is sent to the other clients as a major report either way.
        report = I18n.DisplayText("SidewalkExecutionsIA");
        if (!dialogue) association.AddRapport(report);
        // Every score changed above is pushed to all clients: the association relation and
        // vitality, six faction relation scores keyed by faction name, and the three province
        // warlord relations.
        if (PhotonNetwork.IsConnected)
        {
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, report);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[UK], UK.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[France], France.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[Japan], Japan.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[Communists], Communists.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[GMD], GMD.nom);
            pj.faction.photonView.RPC("SetRelationScoreWithFaction", RpcTarget.All, pj.faction.relationsFaction[USSR], USSR.nom);
            province.photonView.RPC("SetRelWorkersWarlords", RpcTarget.All, province.rel_warlords_workers);
            province.photonView.RPC("SetRelStudentsWarlords", RpcTarget.All, province.rel_warlords_students);
            province.photonView.RPC("SetRelMerchantsWarlords", RpcTarget.All, province.rel_warlords_merchants);
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// Costs two energy and rolls for success against the character's relation with the
    /// association; a success hits communist members of the association and can clear its communist
    /// cell.
    /// </summary>
    public string SearchForCommunistCells(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string report = "";
        pj.Energie -= 2;
        association.AddVisiteur(pj);
        // The integer overload of Random.Range excludes its maximum, so the roll is 1 to 99.
        int random = Random.Range(1, 100);
        bool success = false;
        // When the association has a linked precinct whose CPPindic is set, 25 is added to the
        // roll; since success needs the roll to stay below the relation, with a relation of 40 a
        // roll of 20 succeeds without the bonus and becomes 45, a failure, with it.
        if (association.LinkedPrecinct != null && association.LinkedPrecinct.CPPindic == true) random += 25;
        // Ties fail: with a relation of 30 a roll of 30 is not a success.
        if (random < association.RelationsInfluenceurs[pj]) success = true;
        // A failed search still raises the relation by 1 and drains vitality by 1, with no bounds
        // applied on this branch.
        if (success == false)
        {
            association.RelationsInfluenceurs[pj] += 1;
            association.vitalite -= 1;
        }
        else
        {
            // Success gives +5 relation and -5 vitality, then moves faction scores: +2 with UK,
            // France and Japan and -10 with Communists and USSR, each clamped to -100..100.
            association.RelationsInfluenceurs[pj] += 5;
            association.vitalite -= 5;
            //factions reactions
            pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] + 2, -100, 100);
            pj.faction.relationsFaction[France] = Mathf.Clamp(pj.faction.relationsFaction[France] + 2, -100, 100);
            pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] + 2, -100, 100);
            pj.faction.relationsFaction[Communists] = Mathf.Clamp(pj.faction.relationsFaction[Communists] - 10, -100, 100);
            pj.faction.relationsFaction[USSR] = Mathf.Clamp(pj.faction.relationsFaction[USSR] - 10, -100, 100);
            // Only the lower bound of 0 is applied to the character's own relation on this branch.
            if (association.RelationsInfluenceurs[pj] < 0) association.RelationsInfluenceurs[pj] = 0;
            // Keys are copied into a separate list first so the loop below can write relation
            // values back without changing the collection it is enumerating.
            List<PnjManager> tempList = new List<PnjManager>();
            foreach (KeyValuePair<PnjManager, int> pair in association.RelationsInfluenceurs)
            {
                tempList.Add(pair.Key);
            }
            foreach (PnjManager member in tempList)
            {
                // Members are matched by their faction's name string; each match loses 5 relation,
                // clamped to 0..100, and is synced on its own when connected.
                if (member.faction.nom == "factionCommuniste")
                {
                    association.RelationsInfluenceurs[member] -= 5;
                    if (association.RelationsInfluenceurs[member] < 0) association.RelationsInfluenceurs[member] = 0;
                    if (association.RelationsInfluenceurs[member] > 100) association.RelationsInfluenceurs[member] = 100;
                    if (PhotonNetwork.IsConnected)
                    {
                        association.photonView.RPC("SetRelationsPJ", RpcTarget.All, member.nom, association.RelationsInfluenceurs[member]);
                    }
                }
            }
            // The cell is cleared only when vitality ends below 10, e.g. 12 drops to 7 on a
            // success and CPPcell becomes false; a failed search never clears it.
            if (association.vitalite < 10)
            {
                association.CPPcell = false;
                if (PhotonNetwork.IsConnected) association.photonView.RPC("SetCPPcell", RpcTarget.All, association.CPPcell);
            }
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Executions;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
        }
        // On failure the text depends on the association's own CPPindic flag, not the linked
        // precinct's flag used for the roll bonus.
        if (dialogue)
        {
            if (success == true) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SearchForCommunistCellsDone");
            else if (association.CPPindic == true) DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SearchForCommunistCellsDoneEchec");
            else DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SearchForCommunistCellsDoneEchecB");
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SearchForCommunistCellsBtnB");
        }
        if (success == true) report = I18n.DisplayText("SearchForCommunistCellsIA");
        else report = I18n.DisplayText("SearchForCommunistCellsIAechec");
        if (!dialogue) association.AddRapport(report);
        // Faction scores go through SetRelationScoreWithAllFactions rather than one RPC per
        // faction, and that call is made only when connected.
        if (PhotonNetwork.IsConnected)
        {
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, report);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.faction.SetRelationScoreWithAllFactions();
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
    /// <summary>
    /// Costs one energy and 5 influence and drains 5 vitality before the outcome is decided, so the
    /// test below sees the reduced vitality.
    /// </summary>
    public string CloseUnion(PnjManager pj, AssociationManager association, bool dialogue = true)
    {
        string report = "";
        pj.Energie--;
        pj.Influence -= 5;
        association.AddVisiteur(pj);
        association.vitalite -= 5;
        bool success = false;
        // success marks the case where the union holds out: vitality above 50 after the drain, or
        // enGreve set. That case costs a further 5 influence, floored at 0; the first 5 taken
        // above is not floored.
        if (association.vitalite > 50 || association.enGreve)
        {
            success = true;
            pj.Influence -= 5;
            if (pj.Influence < 0) pj.Influence = 0;
        }
        else
        {
            // When the closure goes through, only the first matching interest counts, Japanese
            // before UK before France, each worth +3 to that faction relation.
            if (association.JapaneseInterests) pj.faction.relationsFaction[Japan] = Mathf.Clamp(pj.faction.relationsFaction[Japan] + 3, -100, 100);
            else if (association.UkInterests) pj.faction.relationsFaction[UK] = Mathf.Clamp(pj.faction.relationsFaction[UK] + 3, -100, 100);
            else if (association.FranceInterests) pj.faction.relationsFaction[France] = Mathf.Clamp(pj.faction.relationsFaction[France] + 3, -100, 100);
        }
        // The union flag is cleared only when the closure goes through, and is synced at once when
        // connected.
        if (success == false)
        {
            association.CPPunion = false;
            if (PhotonNetwork.IsConnected) association.photonView.RPC("SetCPPunion", RpcTarget.All, association.CPPunion);
        }
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            conv.ObjetChoixA.SetActive(false);
            conv.ObjetChoixB.SetActive(true);
            conv.ObjetChoixC.SetActive(false);
            // Choice C is shown only when the union held out, though its label is set in both
            // cases.
            if (success == true) conv.ObjetChoixC.SetActive(true);
        }
        if (dialogue)
        {
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CloseUnionDoneBtnB");
            // On the held-out path the Echec text and the Bbis button label replace the defaults,
            // and choices B and C are bound to the CloseUnionB and CloseUnionC conversation nodes
            // with their tooltips.
            if (success == true)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CloseUnionDoneEchec");
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("CloseUnionDoneBtnBbis");
                DialoguesManager.manager.codeNoeudConversationB = "CloseUnionB";
                DialoguesManager.manager.codeNoeudConversationC = "CloseUnionC";
                DialoguesManager.manager.SetInfobulleB("CloseUnionDoneinfobulleB", true);
                DialoguesManager.manager.SetInfobulleC("CloseUnionDoneBinfobulleC", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("CloseUnionDone");
                // When the closure works, the NagaiWata and BritishAmericanTobacco associations,
                // matched by name, get an extra paragraph appended to the main text.
                if (association.nom == "NagaiWata") DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CloseUnionDoneNagaiWata");
                else if (association.nom == "BritishAmericanTobacco") DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("CloseUnionDoneBritishAmericanTobacco");
            }
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("CloseUnionDoneBtnC");
        }
        // The same report key is used for both outcomes.
        report = I18n.DisplayText("CloseUnionIA");
        if (!dialogue) association.AddRapport(report);
        // Syncs influence, the report to the other clients, the association relation and vitality,
        // and the faction scores through SetRelationScoreWithAllFactions.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            association.photonView.RPC("SetMajorReport", RpcTarget.Others, report);
            association.photonView.RPC("SetRelationsPJ", RpcTarget.All, pj.nom, association.RelationsInfluenceurs[pj]);
            association.photonView.RPC("SetVitalite", RpcTarget.All, association.vitalite);
            pj.faction.SetRelationScoreWithAllFactions();
        }
        if (dialogue) associationpanel.SetUp();
        return report;
    }
}
