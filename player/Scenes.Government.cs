// The Beijing government in the game scene's world (its capital district Beijing, in Zhili, between Datong and Baoding;
// its controller, the Zhili clique; its logo) and the diplomacy panel's government pages: one card per government (the manage
// and recognise buttons, the flags), its page (the posts, the chart, the close button) and the Beijing candidates. The
// governments not in the world get a blank stand-in, their buttons inside their closed card and page.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // SetUpAssociations' field, DiplomacyManager's government, card (GovernmentUI), left slot, manage buttons, page and close button
    static readonly string[][] governmentPages =
    {
        new[] { "CantonGovernment", "CantonGvt", "CantonGovUI", null, "ManageCantonGvt", "ManageCantonGvtCenterBtn", "PanelCanton1", "CloseCantonGvtBtn" },
        new[] { "CantonGovernment1920", "CantonGvt1920", "CantonGov1920UI", null, "ManageCanton1920Gvt", null, "Panel1920Canton1", "CloseCanton1920GvtBtn" },
        new[] { "WuhanGovernment", "WuhanGvt", "WuhanGovUI", null, "ManageWuhanGvt", "ManageWuhanGvtCenterBtn", "PanelWuhan1", "CloseWuhanGvtBtn" },
        new[] { "PekinGovernment", "PekinGvt", "PekinGovUI", "PekingBtnLeft", "ManagePekinGvt", "ManagePekinGvtCenterBtn", "PanelPekin1", "ClosePekinGvtBtn" },
        new[] { "AnguoGovernment", "AnguoGvt", "AnguoGovUI", "AnguoBtnLeft", "ManageAnguoGvt", "ManageAnguoGvtCenterBtn", "PanelAnguo1", "CloseAnguoGvtBtn" },
        new[] { "NanjingGovernment", "Nanjinggov", "NanjingGovUI", "NanjingBtnLeft", "ManageNanjingGvt", "ManageNanjingGvtCenterBtn", "PanelNanjing1", "CloseNanjingGvtBtn" },
    };
    // the Beijing posts (ManageBeijing1920Government.ResetFaceToFire): its field, the post, its weight (the chart's shares make 20)
    static readonly (string field, string post, int weight)[] beijingPosts =
    {
        ("postPresident", "BeijingPresidentOfChina", 4), ("postPrimeMinister", "BeijingPrimeMinister", 4), ("postForeignAffairs", "BeijingForeignAffairs", 2),
        ("postFinance", "Beijingfinanceminister", 2), ("postArmyChief", "Beijingarmychief", 2), ("postInterior", "BeijingMinisterInterior", 2),
        ("postTransport", "BejingTrafficChief", 2), ("postAttorney", "BeijingAttorneyGeneral", 2),
    };

    /// <summary>Beijing, the government's seat, and the government, held by the Zhili clique, which recognises it.</summary>
    static partial void GovernmentWorld(GameObject world)
    {
        var zhiliClique = Get<FactionManager>(world, "FactionCliqueZhili");
        ProvinceSpots datong = Get<ProvinceSpots>(world, "Datong"), baoding = Get<ProvinceSpots>(world, "Baoding");
        var beijing = District(Get<Province>(world, "Zhili"), "Beijing", zhiliClique);
        beijing.TaxeCollector = Get<PnjManager>(world, "CaoKun");
        beijing.Ouest = datong; datong.Est = beijing;
        beijing.Sud = baoding; baoding.Nord = beijing;
        Moves(beijing);
        foreach (var d in new[] { datong, baoding }) // the arrow to Beijing beside the neighbours' others
        {
            var arrow = Child(d.gameObject, "MoveToBeijing", typeof(SpriteRenderer));
            var move = (ArmyProvincialMove)Add(arrow, typeof(ArmyProvincialMove));
            move.StartingSpot = d;
            move.destinationSpot = beijing;
            arrow.SetActive(false);
            d.Armee1Token.movesList.Add(arrow); // one list for both tokens
        }
        var gov = (GovernmentManager)Add(Child(world.transform.Find("listeGovstranform").gameObject, "PekinGovernment"), typeof(GovernmentManager));
        gov.nom = "PekinGovernment";
        gov.isActive = true;
        gov.Capitale = beijing;
        beijing.SiegeGouvernement = gov;
        gov.Controller = zhiliClique;
        zhiliClique.recognizedGovernment = gov;
        gov.Logo = new Sprite { name = "LogoPekinGovernment" };
        gov.EventNameChangeGov = "PekinChangeGov"; // the story event DialoguesManager routes for it
    }

    /// <summary>The government pages of the diplomacy panel, the Beijing posts and candidates, the top bar's badge of the
    /// recognised government (OpenGov) and the top bar's diplomacy button.</summary>
    static partial void GovernmentScene(GameObject managersRoot, GameObject world)
    {
        var diplo = Get<DiplomacyManager>(managersRoot, "DiplomacyManager");
        var assoc = Get<SetUpAssociations>(managersRoot, "SetUpAssociations");
        var inWorld = world.transform.Find("listeGovstranform");
        foreach (var row in governmentPages)
        {
            // one government for both fields, the world's of that name; one not in the world is a blank stand-in
            var gov = (GovernmentManager)FieldValue(assoc, row[0]) ?? (GovernmentManager)FieldValue(diplo, row[1]) ?? inWorld.Find(row[0])?.GetComponent<GovernmentManager>();
            if (gov == null)
            {
                var blank = new GameObject(row[0]);
                blank.SetActive(false);
                gov = blank.AddComponent<GovernmentManager>();
            }
            Set(assoc, row[0], gov);
            Set(diplo, row[1], gov);
            // the card that SetDefaultPanel opens (GovObject, and the left slot where the code names one): the manage buttons, the flags, recognition
            var card = Child(diplo.Diplomacypanel, row[2].Replace("UI", ""), typeof(GovernmentUI));
            card.SetActive(false);
            var ui = card.GetComponent<GovernmentUI>();
            ui.Government = gov;
            ui.GovObject = card;
            ui.ancreController = Child(card, "ancreController");
            ui.ancreAffiliated = Child(card, "ancreAffiliated");
            ui.recognizedGov = Child(card, "recognizedGov");
            ui.recognizedGov.SetActive(false);
            ui.btnRconnaitre = Child(card, "btnRconnaitre", typeof(Image), typeof(Button)).GetComponent<Button>();
            Set(diplo, row[4], ui.btnManage = Child(card, row[4], typeof(Image), typeof(Button)).GetComponent<Button>());
            if (row[5] != null) Set(diplo, row[5], ui.btnManageCentre = Child(card, row[5], typeof(Image), typeof(Button)).GetComponent<Button>());
            if (row[3] != null) Set(diplo, row[3], card);
            Set(diplo, row[2], ui);
            if (gov.transform.parent == inWorld) (diplo.ListGovernments ??= new List<GovernmentUI>()).Add(ui);
            // the page that Open*Gvt opens; the cards and pages are pages of the diplomacy panel, which it closes as it opens one (ListPanels)
            var page = Child(diplo.Diplomacypanel, row[6]);
            page.SetActive(false);
            Set(diplo, row[6], page);
            Set(diplo, row[7], Child(page, row[7], typeof(Image), typeof(Button)).GetComponent<Button>());
            (diplo.ListPanels ??= new List<GameObject>()).AddRange(new[] { card, page });
        }
        BeijingPages(diplo, world);

        // the top bar: the recognised government's badge, which opens its page, and the diplomacy panel's button
        var top = roots.First(r => r.name == "DiplomacyTopMenu");
        var badge = Child(top, "OpenGov", typeof(Image), typeof(Button), typeof(UI_Infobulle));
        var topMenu = top.GetComponent<DiplomacyTopMenu>();
        topMenu.Government = badge;
        topMenu.OpenGov = badge.GetComponent<Button>();
        var btnDiplomacy = (BtnDiplomacy)Add(Child(top, "BtnDiplomacy", typeof(Image), typeof(Button)), typeof(BtnDiplomacy));
        btnDiplomacy.Panel = diplo.Diplomacypanel;
        // the diplomacy menus that ShanghaiUprising hides (GameSetUp.cs:332-333): the top menu, and the button to the factions, whose
        // state the saves keep as the diplomacy's (SaveManager.cs:270)
        var setup = roots.First(r => r.name == "GameSetUp").GetComponent<GameSetUp>();
        (setup.TopMenuDiplo, setup.BtnFactions) = (top, btnDiplomacy.gameObject);
    }

    /// <summary>Beijing's page: its eight posts and its chart; its second page: the candidates (four groups of five) and the balance.</summary>
    static void BeijingPages(DiplomacyManager diplo, GameObject world)
    {
        var gov = diplo.PekinGvt;
        gov.camembos = (Camembert)Add(Child(diplo.PanelPekin1, "CamembertPekin"), typeof(Camembert));
        gov.camembos.gov = gov;
        var page2 = Panel(diplo.Diplomacypanel, "PanelPekin2");
        diplo.ListPanels.Add(page2);
        var manager = (ManageBeijing1920Government)Add(page2, typeof(ManageBeijing1920Government));
        diplo.PanelPekin2 = page2;
        diplo.PekinManager = manager;
        manager.Pekingov = gov;
        manager.Zhilifaction = Get<FactionManager>(world, "FactionCliqueZhili");
        manager.CCP = Get<FactionManager>(world, "factionCommuniste");
        gov.GovernmentPositions = beijingPosts.Select(p =>
        {
            var post = (GovPostManagement)Add(Child(diplo.PanelPekin1, p.field), typeof(GovPostManagement));
            post.gov = gov;
            post.post = p.post;
            post.postweight = p.weight;
            post.vacancytext = "vacantpost";
            foreach (var t in new[] { "TexteNameMan", "TextePost", "TexteCostToFire" }) Set(post, t, Child(post.gameObject, t, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            foreach (var i in new[] { "portrait", "FactionWeight", "flag" }) Set(post, i, Child(post.gameObject, i, typeof(Image)).GetComponent<Image>());
            post.BtnHire = Child(post.gameObject, "BtnHire", typeof(Image), typeof(Button));
            post.Hire = post.BtnHire.GetComponent<Button>();
            post.BtnFire = Child(post.gameObject, "BtnFire", typeof(Image), typeof(Button), typeof(UI_Infobulle));
            post.Fire = post.BtnFire.GetComponent<Button>();
            post.FireInfobulle = post.BtnFire.GetComponent<UI_Infobulle>();
            Set(manager, p.field, post);
            return post;
        }).ToList();
        manager.President = manager.president = manager.postPresident;
        manager.premierMinistre = manager.postPrimeMinister;
        manager.finance = manager.postFinance;
        diplo.BalancePekin = manager.Balance = Child(page2, "BalancePekin");
        manager.Balancedetail = Child(manager.Balance, "Balancedetail", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        diplo.CandidatesPekin = manager.Candidats = Child(page2, "CandidatesPekin");
        // a candidate's slot is its button (ResoleveMaxPosts), holding its portrait, flag, name and colour; a group's arrows hold their buttons
        foreach (var group in new[] { "Player", "MajorCliques", "LegitimateOfficials", "Others" })
        {
            for (int n = 1; n <= 5; n++)
            {
                string name = "Candidate" + group + n;
                var slot = Child(manager.Candidats, name, typeof(Image), typeof(Button), typeof(UI_Infobulle));
                slot.SetActive(false);
                Set(manager, name, slot);
                Set(manager, name + "Btn", slot.GetComponent<Button>());
                foreach (var i in group == "Player" ? new[] { name + "Img", name + "Flag", "ColorPlayer" + n } : new[] { name + "Img", name + "Flag" }) // the player's group is coloured
                    Set(manager, i, Child(slot, i, typeof(Image)).GetComponent<Image>());
                Set(manager, name + "name", Child(slot, name + "name", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            }
            foreach (var side in new[] { "A", "B" })
            {
                var arrow = Child(manager.Candidats, "Arrow" + group + side, typeof(Image), typeof(Button));
                arrow.SetActive(false);
                Set(manager, "Arrow" + group + side, arrow);
                Set(manager, "BtnArrow" + group + side, arrow.GetComponent<Button>());
            }
        }
    }

    static object FieldValue(object target, string name) => target.GetType().GetField(name).GetValue(target);
}
