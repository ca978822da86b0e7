// The game scene's character panels: the roster bar's entry prefab, the pool rows' and HQ cards' own widgets, the resource
// exchange (its six rows and its fixed trades), the gift action, the faction list and a faction's panel, the chat button, the wiki
// and the head-on panel.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void CharacterPanels(GameObject managersRoot, GameObject world)
    {
        var prefabs = Child(managersRoot, "CharacterPrefabs"); // closed: the prefabs run nothing, their copies are active
        // the roster bar's entry: its own look and its three buttons (shown on a right click), tagged as CleanBtns finds it
        var entry = Child(prefabs, "PrefabBtn", typeof(Image), typeof(Button));
        entry.tag = "SwitchPJbtn";
        var sw = (SwitchPJ)Add(entry, typeof(SwitchPJ));
        Own(sw, entry, "", "img", "badgeMainJob", "IAactivated", "SelectedAura", "SelectedArrow", "Arrested", "Sante", "Opium", "Argent", "Colere",
            "nomtxt", "nameobj", "influencetxt", "influenceobj", "panelInteractionBtns", "InteractionBtnstxt", "OpenCharPanel", "OpenMap", "OpenActions");
        foreach (var b in new[] { sw.OpenCharPanel, sw.OpenMap, sw.OpenActions }) b.gameObject.SetActive(false);
        Get<SwitchPJ_Hub>(managersRoot, "SwitchPJ_Hub").PrefabBtn = entry;

        // the pool's rows and the HQ's cards, each with its own texts and images (named after the row: other panels' fields
        // of the same names are not theirs)
        foreach (var row in Get<CharacterPoolManager>(managersRoot, "CharacterPoolManager").ListBtnsPJ)
            Own(row.GetComponent<PickAvailableCharacter>(), row, row.name, "portrait", "iconFonction", "txtcost", "txtnom", "txtexiled", "flag", "iconeAi");
        // the pool's panel (the hub's CharacterPool, closed until CharacterPoolBtn opens it, closed by Escape as the other panels)
        // holds the rows, its texts and flag, the create buttons (each holding its cost), the page arrows, the buttons to the
        // personal bounds' and the traitors' panels (each holding its title) and back, and the selected character's panel, which
        // holds his texts, his roles' icons, the delegation button and the recruit button
        var pool = Get<CharacterPoolManager>(managersRoot, "CharacterPoolManager");
        var hub = Get<SwitchPJ_Hub>(managersRoot, "SwitchPJ_Hub");
        var poolPanel = hub.CharacterPool = hub.panelCharacterPool = Get<TutorialManager>(managersRoot, "TutorialManager").PanelCharacterPool = Child(pool.gameObject, "CharacterPool");
        var nav = Get<NavigationManager>(managersRoot, "NavigationManager");
        nav.ListePanels.Add(poolPanel);
        foreach (var row in pool.ListBtnsPJ) row.transform.SetParent(poolPanel.transform, false);
        pool.rightCharacterPanel = hub.panelCharacterPoolRightDetails = Child(poolPanel, "rightCharacterPanel");
        pool.delegateToAIBtn = Child(pool.rightCharacterPanel, "delegateToAIBtn", typeof(Image), typeof(Button)).GetComponent<Button>();
        Own(pool, pool.rightCharacterPanel, "", "SelectBtn", "FalseBtn", "portrait", "TexteNomCharacter", "TexteBioCharacter", "TextePostes", "TexteTraits");
        foreach (var role in Own(pool, pool.rightCharacterPanel, "", "Role1", "Role2", "Role3", "Role4", "Role5")) Add(role.gameObject, typeof(UI_Infobulle)); // his roles' icons, each with its tooltip (CharacterPoolManager.cs:703-737)
        foreach (var create in Own(pool, poolPanel, "", "btnCreatePoliceman", "btnCreateSpy", "btnCreateOfficer", "btnCreateUnionist", "btnCreatePoliticalWorker",
            "btnCreateGentry", "btnCreateStatesman", "btnCreateDiplomat", "btnCreateTerrorist", "btnCreatePeasantLeader"))
            Own(pool, create.gameObject, "", "coutCreate" + create.name.Substring("btnCreate".Length));
        Own(pool, poolPanel, "", "DefileRight", "DefileLeft", "TexteCharacterPool", "TexteCharacterPoolEmpty", "Drapeau", "btnPersonalBounds", "btnInfoPersonalBounds",
            "btnTraitors", "btnInfoTraitors", "btnFactionPool");
        Own(pool, pool.PersonalBoundspanel = Panel(poolPanel, "PersonalBoundspanel"), "", "PersonalBoundsTitle");
        Own(pool, pool.Traitorspanel = Panel(poolPanel, "Traitorspanel"), "", "TraitorsTitle");
        pool.rightCharacterPanel.SetActive(false);
        poolPanel.SetActive(false);
        // character creation's trait panel (NavigationManager.loadCharacterCreationPanel opens it): TraitsPanelManager's object, closed,
        // holding the trait buttons and their labels, its texts (the inspector's, on it) and CharacterManager's points
        var traits = Get<TraitsPanelManager>(managersRoot, "TraitsPanelManager").gameObject;
        nav.TraitButtonsPanel = traits;
        Own(Get<CharacterManager>(managersRoot, "CharacterManager"), traits, "", "TexteTraitPoints");
        traits.SetActive(false);
        var hq = Get<DistrictHQManager>(managersRoot, "DistrictHQManager");
        foreach (var card in hq.ListCharJoueurBtns.Concat(hq.ListCharAlliesBtns).Concat(hq.ListCharEnnemisBtns))
        {
            Own(card, card.gameObject, card.name, "PnjNameTxt", "Flag", "Portrait", "PanelInfo", "Role1", "Role2", "Role3", "Role4", "Role5", "Aidelegated");
            Own(card, card.PanelInfo, card.name, "PanelInfoTxt");
            card.PanelInfo.SetActive(false); // shown while the pointer is over the card
        }

        // the resource exchange: the player's values, six rows (an ally's values and the +/- that move the player's to him), the fixed trades
        var exchange = Get<ExchangePanel>(managersRoot, "PanelExchange");
        exchange.panel = Get<SwitchPJ_Hub>(managersRoot, "SwitchPJ_Hub").panelRessouresExchange = exchange.gameObject;
        Own(exchange, exchange.gameObject, "", "FaceSelectedCharacter", "MoneySelectedCharacter", "SupportersSelectedCharacter", "IntercharacterTransfer");
        exchange.infobulle = (UI_Infobulle)Add(exchange.IntercharacterTransfer.gameObject, typeof(UI_Infobulle)); // the transfer's tooltip
        exchange.ListeCharacterTrade = Enumerable.Range(1, 6).Select(i =>
        {
            var row = Child(exchange.gameObject, "exchangesCharacter" + i);
            var trade = (InterCharacterTrade)Add(row, typeof(InterCharacterTrade));
            Set(exchange, "exchangesCharacter" + i, row);
            Set(exchange, "trade" + i, trade);
            var values = Own(exchange, row, "", "Character" + i + "Image", "NameCharacter" + i, "FaceCharacter" + i, "MoneyCharacter" + i, "SupportersCharacter" + i);
            foreach (var b in Own(trade, row, "", "FacePlus", "FaceMinus", "MoneyPlus", "MoneyMinus", "PartisansPlus", "PartisansMinus")) Add(b.gameObject, typeof(Ui_ContinuousPress));
            (trade.Facetxt, trade.MoneyTxt, trade.PartisansTxt) = ((TextMeshProUGUI)values[2], (TextMeshProUGUI)values[3], (TextMeshProUGUI)values[4]);
            (trade.MainCharFacetxt, trade.MainCharMoneyTxt, trade.MainCharPartisansTxt) = (exchange.FaceSelectedCharacter, exchange.MoneySelectedCharacter, exchange.SupportersSelectedCharacter);
            row.SetActive(false); // shown as an ally fills it
            return trade;
        }).ToList();
        // name, face, money, partisans traded; money, partisans, actions gained
        foreach (var (n, face, money, partisans, moneyGained, partisansGained, actions) in new[] {
            ("TradeFace1", 1, 0, 0, 5, 0, 0), ("TradeFace2", 1, 0, 0, 0, 5, 0), ("TradeFace3", 1, 0, 0, 0, 0, 1),
            ("TradeMoney1", 0, 5, 0, 0, 5, 0), ("TradeMoney2", 0, 5, 0, 0, 0, 1), ("TradeMoney3", 0, 10, 0, 0, 0, 2),
            ("TradePartisans1", 0, 0, 5, 5, 0, 0), ("TradePartisans2", 0, 0, 5, 0, 0, 1), ("TradePartisans3", 0, 0, 10, 0, 0, 2), ("TradePartisans4", 0, 0, 15, 0, 0, 3) })
        {
            var trade = (ExchangeRessources)Add(Own(exchange, exchange.gameObject, "", n)[0].gameObject, typeof(ExchangeRessources));
            (trade.FaceTraded, trade.MoneyTraded, trade.PartisansTraded, trade.MoneyGained, trade.PartisansGained, trade.ActionsGained) = (face, money, partisans, moneyGained, partisansGained, actions);
        }

        // the gift to another character: an action button that opens the transfer panel (its copies are cleared as the actions are)
        var give = Child(prefabs, "GiveRessources", typeof(Image), typeof(Button), typeof(UI_Infobulle));
        give.tag = "ActionBtn";
        var open = (OpenGiveRessourcesPanel)Add(give, typeof(OpenGiveRessourcesPanel));
        open.nomaction = "GiveRessources";
        open.shortdescription = "GiveRessourcesTexte";
        Own(open, give, "", "nomBtn");
        Get<AutresPersosPanel>(managersRoot, "AutresPersosPanel").GiveRessources = give;

        // the diplomacy panel (BtnDiplomacy's, closed; DiplomacyManager stays on the managers, its Start runs at launch): the faction
        // list's rows and its arrows sit in its Panel_C_Gauche, which the list opens; the arrows to the next faction in a faction's
        // panel, Panel_B_Gauche
        var diplomacy = Get<DiplomacyManager>(managersRoot, "DiplomacyManager");
        diplomacy.Diplomacypanel = Panel(diplomacy.gameObject, "Diplomacypanel");
        diplomacy.Panel_C_Gauche = Panel(diplomacy.Diplomacypanel, "Panel_C_Gauche");
        diplomacy.PanelFactions = Child(diplomacy.Panel_C_Gauche, "PanelFactions");
        Own(diplomacy, diplomacy.Panel_C_Gauche, "", "DefileFactionUp", "DefileFactionDown");
        Own(diplomacy, diplomacy.Panel_B_Gauche = Panel(diplomacy.Diplomacypanel, "Panel_B_Gauche"), "", "DefileFactionNext", "DefileFactionPrevious");

        // the chat button GameSetUp shows online only
        var setup = roots.First(r => r.name == "GameSetUp").GetComponent<GameSetUp>();
        setup.ChatBtn = Get<BtnChat>(managersRoot, "BtnChat").gameObject;

        // the wiki: its button, its panel (the entries, each group's entries in the group's panel, the topic shown), closed by a Close button
        var wiki = (WikiManager)Add(Child(managersRoot, "PanelWiki"), typeof(WikiManager));
        ((BtnWiki)Add(Child(managersRoot, "BtnWiki", typeof(Image), typeof(Button)), typeof(BtnWiki))).Panel = wiki.gameObject;
        var close = (Close)Add(Child(wiki.gameObject, "CloseWikiBtn", typeof(Image), typeof(Button)), typeof(Close));
        close.ObjectToClose = wiki.gameObject;
        Own(wiki, wiki.gameObject, "", "DefaultRightTitle", "DefaultRightContent", "Cheatbtn", "ShortCutsbtn", "MapNavigationbtn", "Characterbtn", "Uprisingbtn",
            "Associationsbtn", "Provincesbtn", "Armiesbtn", "WikiData");
        Own(wiki, wiki.WikiData, "", "WikiDataTitle", "WikiIllustration", "WikiDataTexte", "DefileTextUp", "DefileTextDown");
        wiki.DefileTextUp.gameObject.SetActive(false); // shown for a long text
        wiki.DefileTextDown.gameObject.SetActive(false);
        var sheet = Get<characterPanel>(managersRoot, "characterPanel"); // the character sheet's text arrows, in the holder it shows for a long biography
        Own(sheet, sheet.DefileTextArrows = Panel(sheet.gameObject, "DefileTextArrows"), "", "DefileTextUp", "DefileTextDown");
        var groups = new[] {
            ("CharacterWikiPanel", new[] { "CharacterTraitsbtn", "CharacterRolesbtn", "CharacterTitlesbtn", "QIbtn", "Facebtn", "Supportersbtn" }),
            ("UprisingWikiPanel", new[] { "UprisingBasicsbtn", "UprisingStepsbtn", "UprisingPolicebtn", "Uprisingmobsbtn", "Uprisingconcessionsbtn", "Uprisingbribingbtn", "UprisingArmingbtn", "UprisingMovingUnitsbtn" }),
            ("AssociationsPanel", new[] { "AssociationsBasicsbtn", "AssociationsVitalitybtn", "AssociationsInfluencebtn" }),
            ("ProvincesPanel", new[] { "ProvinceVitalitybtn", "ProvinceTraditionbtn", "ProvincialPoliciesbtn", "ProvincialRebelsAndBanditsbtn", "ProvincialDisastersbtn", "ProvincialCorruptionbtn", "ProvincialSupplybtn", "ProvincialInfluencebtn" }),
            ("ArmyPanel", new[] { "ArmiesCreateNewArmybtn", "ArmiesEquipArmybtn", "ArmiesMovingArmiesbtn", "ArmiesPayingArmiesbtn", "ArmiesBribingArmybtn", "ArmiesSupplyingArmybtn", "ArmiesLoyaltybtn", "ArmiesQuickActionsbtn" }) };
        var panels = groups.Select(g =>
        {
            var panel = Own(wiki, wiki.gameObject, "", g.Item1)[0].gameObject;
            Own(wiki, panel, "", g.Item2);
            panel.SetActive(false);
            return panel;
        }).ToList();
        wiki.RightPanels = panels.ToList();
        wiki.RightPanelsList = panels;
        wiki.WikiData.SetActive(false);
        wiki.gameObject.SetActive(false);

        // the game's head-on panel holds its title, its text and its close button; the tutorial's head-on panels and the tips' panel (TutoManager's, closed
        // by the panels that open over it) are this one
        setup.HeadOnPanel = Panel(setup.gameObject, "HeadOnPanel");
        Own(setup, setup.HeadOnPanel, "", "zoneTexteHeadOnTitle", "zoneTexteHeadOnDescription");
        ((Close)Add(Child(setup.HeadOnPanel, "CloseHeadOnBtn", typeof(Image), typeof(Button)), typeof(Close))).ObjectToClose = setup.HeadOnPanel;
        var tutorial = Get<TutorialManager>(managersRoot, "TutorialManager");
        var tips = Get<TutoManager>(managersRoot, "TutoManager");
        tutorial.IngameHeadOn = tutorial.HeadonPanel = tips.HeadOnTipPanel = Get<ProvinceDistrictManager>(managersRoot, "PanelDistrict").HeadOnTipPanel
            = Get<ProvincePanelManager>(managersRoot, "ProvincePanelManager").HeadOnTipPanel = Get<PanelAssociationManager>(managersRoot, "PanelAssociationManager").HeadOnTipPanel = setup.HeadOnPanel;
        (tips.zoneTexteHeadOnTitle, tips.zoneTexteHeadOnDescription) = (setup.zoneTexteHeadOnTitle, setup.zoneTexteHeadOnDescription);
        // head-on tips: a zone on Shanxi's map (the province control tip) and a button on the exchange panel (the exchange's tip), both in the game's head-on panel
        var zone = (HeadOnTrigger)Add(Child(world.transform.Find("listeProvincestranform/Shanxi").gameObject, "HeadOnShanxi", typeof(SpriteRenderer)), typeof(HeadOnTrigger));
        (zone.headOnPanel, zone.zoneTitre, zone.zoneTexte, zone.title, zone.texte) = (setup.HeadOnPanel, setup.zoneTexteHeadOnTitle, setup.zoneTexteHeadOnDescription, "AutomaticProvinceControlheadontitle", "AutomaticProvinceControlheadondescription");
        var tip = (HeadOnTrigger_UI)Add(Child(exchange.gameObject, "BtnHeadOnTooltipRessources", typeof(Image), typeof(Button)), typeof(HeadOnTrigger_UI));
        (tip.headOnPanel, tip.zoneTitre, tip.zoneTexte, tip.title, tip.texte) = (setup.HeadOnPanel, setup.zoneTexteHeadOnTitle, setup.zoneTexteHeadOnDescription, "Ressourcesheadontitle", "Ressourcesheadondescription");
        prefabs.SetActive(false);
    }

    /// <summary>Gives each named field of the component an object of its own, a child of parent named after the field (after the prefix) (a
    /// GameObject or an image: an Image; a button: an Image and a Button; a text: the text); returns what it set.</summary>
    static List<Component> Own(Component owner, GameObject parent, string prefix, params string[] fields) => fields.Select(n =>
    {
        var t = owner.GetType().GetField(n).FieldType;
        var go = Child(parent, prefix + n, t == typeof(GameObject) || t == typeof(Image) ? new[] { typeof(Image) } : t == typeof(Button) ? new[] { typeof(Image), t } : new[] { t });
        var c = go.GetComponents<Component>().First(t == typeof(GameObject) ? typeof(Transform).IsInstanceOfType : t.IsInstanceOfType);
        Set(owner, n, t == typeof(GameObject) ? go : c);
        return c;
    }).ToList();

    static void Set(object owner, string field, object value) => owner.GetType().GetField(field).SetValue(owner, value);
}
