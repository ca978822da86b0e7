// The scenario Tutorial in the start (GameSetUp.SetUpTutorial): its menu button with Tang Shengzhi, the province of Hunan on
// its own map CarteHunan with the GMD, Wu Peifu's faction and the Canton government, and the tutorial's steps in the panels
// TutorialManager opens.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The Tutorial with the character SetUpPJ sets up for it ("TangShengzhi").</summary>
    static partial void TutorialScenario(GameObject scenarioPanel) => Scenario(scenarioPanel, "Tutorial", ("TangShengzhi", "TangShengzhi"));

    /// <summary>Hunan on the map CarteHunan, closed until the Tutorial opens it: Changsha and Yueyang held by Wu Peifu's
    /// faction under Zhao Hengti, Hengyang by the GMD's Tang Shengzhi with Bai Chongxi, an army each side (Wu Peifu's in
    /// Yueyang, north of the capital the Tutorial asks for); the province itself sits, closed, in the provinces' list, playable
    /// as the map's other provinces (the code switches on only the city provinces). Wu Peifu's faction is out of play and the
    /// Canton government in office (the setups that want it off switch it off) until the Tutorial's setup turns them round.</summary>
    static partial void HunanWorld(GameObject world)
    {
        GameObject In(string n) => world.transform.Find(n).gameObject;
        var gmd = Get<FactionManager>(In("listeFactionstranform"), "factionRevolutionnaires");
        var wu = Faction(In("listeFactionstranform"), "factionWuPeifu");
        wu.inGame = false;
        gmd.Enemies.Add(wu);
        wu.Enemies.Add(gmd);

        var carte = Child(world, "CarteHunan");
        var hunan = Province(In("listeProvincestranform"), "Hunan", wu);
        hunan.Map = carte; // its map, where the moving armies' tokens go
        var changsha = District(hunan, "Changsha", wu);
        var yueyang = District(hunan, "Yueyang", wu);
        var hengyang = District(hunan, "Hengyang", gmd);
        yueyang.Sud = changsha; changsha.Nord = yueyang;
        hengyang.Nord = changsha; changsha.Sud = hengyang;
        hunan.capitale = changsha;
        changsha.CapitaleProvince = true;
        foreach (var d in hunan.ListeDistricts)
        {
            Moves(d);
            d.transform.SetParent(carte.transform, false);
        }
        hunan.gameObject.SetActive(false);
        carte.SetActive(false);
        carte.transform.localScale = new Vector3(0, 0, 1); // hidden by its scale as the other maps, until the Tutorial shows it

        var persos = In("listePersostranform");
        var tang = Perso(persos, "TangShengzhi", gmd, "TangShengzhi", hunan);
        tang.warlord = true; tang.officer = true; tang.factionleadership = 10;
        Perso(persos, "BaiChongxi", gmd, "TangShengzhi", hunan).officer = true;
        var zhao = Perso(persos, "ZhaoHengti", wu, "ZhaoHengti", hunan);
        zhao.warlord = true; zhao.statesman = true; zhao.factionleadership = 10;
        changsha.TaxeCollector = yueyang.TaxeCollector = zhao;
        hengyang.TaxeCollector = tang;
        Army(In("listeArmeestranform"), "TangShengzhi4thDivision", gmd, hengyang, tang);
        Army(In("listeArmeestranform"), "HunanDiv1", wu, yueyang, zhao);

        var canton = (GovernmentManager)Add(Child(In("listeGovstranform"), "CantonGovernment"), typeof(GovernmentManager));
        canton.nom = "CantonGovernment";
        canton.Controller = gmd;
        canton.isActive = true;
    }

    /// <summary>The tutorial's panel Tutopanel, closed, and in it each step's panel, closed, holding the step's texts and
    /// button (TutorialManager's fields from panelWelcome to ReclaimBtn, a GameObject opening a step); the blinking
    /// marks and the game's panels it reaches are the inspector's.</summary>
    static partial void TutorialScene(GameObject managersRoot, GameObject world)
    {
        var tuto = Get<TutorialManager>(managersRoot, "TutorialManager");
        tuto.Tutopanel = Child(tuto.gameObject, "Tutopanel");
        tuto.TutorialTitle = Child(tuto.Tutopanel, "TutorialTitle", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        GameObject step = null;
        var fields = typeof(TutorialManager).GetFields().ToList();
        foreach (var f in fields.Skip(fields.FindIndex(f => f.Name == "panelWelcome")).TakeWhile(f => f.Name != "switchhub"))
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(tuto, step = Child(tuto.Tutopanel, f.Name));
            else if (f.FieldType == typeof(TextMeshProUGUI)) f.SetValue(tuto, Child(step, f.Name, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            else if (f.FieldType == typeof(Button)) f.SetValue(tuto, Child(step, f.Name, typeof(Image), typeof(Button)).GetComponent<Button>());
            step.SetActive(false);
        }
        tuto.Tutopanel.SetActive(false);
    }
}
