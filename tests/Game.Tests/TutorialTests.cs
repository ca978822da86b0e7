// The scenario Tutorial as the start plays it: from the menu, its steps, its district and army tips, the head-on tips toggle.
using Xunit;

public class TutorialTests
{
    const string Launch = "click btnSolo\nclick Tutorial\nclick TangShengzhi\nclick Launch\n";

    // the menu's Tutorial with Tang Shengzhi opens the Hunan map at turn 786 and the tutorial's welcome, its only step shown
    [Fact]
    public void MenuStartsTheTutorialWithItsWelcome()
    {
        string screen = PlayerTests.Play(Launch);

        Assert.Equal("TangShengzhi", GameSetUp.setup.PJ.nom);
        Assert.Equal(786, GameSetUp.setup.Turn);
        Assert.True(GameSetUp.setup.CarteHunan.activeSelf);
        Assert.False(SetUpAssociations.setup.CantonGovernment.isActive);
        Assert.Contains("[panelWelcomeTitle] ~TUTO_welcome_title", screen);
        Assert.Contains("+panelWelcomeBtn", screen);
        Assert.DoesNotContain("CharacterScreenTutoBtn", screen);
    }

    // each step's button opens the next step and closes its own; the last one closes the tutorial
    [Fact]
    public void StepsFollowOneAnother()
    {
        string screen = PlayerTests.Play(Launch + "click panelWelcomeBtn\nclick panelYouplayfactionBtn\nclick CharacterScreenTutoBtn\n"
            + "click CharacterScreenTraitsBtn\nclick CharacterScreenResourcesBtn\nclick CharacterScreenQIBtn\nclick CharacterScreenFaceBtn\n"
            + "click CharacterScreenMoneyBtn\nclick CharacterScreenSupportersBtn\nclick CharacterScreenTradeBtn\nclick CharacterScreenTradeBBtn\n"
            + "click CharacterPoolTuto/CharacterPoolBtn\nclick MainGamingLoopBtn\nclick ActionsBtn\nclick ActionsMoreBtn\nclick OneMoreThingBtn\n");

        Assert.Contains("clickable: +panelYouplayfactionBtn -panelWelcomeBtn", screen);
        Assert.Contains("[OneMoreThingTexteHeadOn] ~TUTO_OneMoreThing_HeadOntexte", screen);
        Assert.Contains("clickable: -OneMoreThingBtn", screen);
        Assert.False(GameSetUp.setup.tutomanager.Tutopanel.activeSelf);
    }

    // while the tutorial is on, the first district and the first army opened show their tips
    [Fact]
    public void DistrictAndArmyTips()
    {
        string screen = PlayerTests.Play(Launch + "click Changsha\nclick DistrictsBtn\nkey Escape\nclick Hengyang/Armee1Token\nclick Inspect\n");

        Assert.Contains("[DistrictsTitle] ~TUTO_District1_title", screen);
        Assert.Contains("[UnitTitle] ~TUTO_ArmyPanel1_title", screen);
    }

    // the game menu's head-on tips toggle: off, the top bar's exchange opens without its tip; on again, with it
    [Fact]
    public void HeadOnTipsToggle()
    {
        string screen = PlayerTests.Play(Launch + "key M\nclick HeadOnTipsbtn\nclick ArgentBtn\nclick HeadOnTipsbtn\nclick ArgentBtn\n");

        int on = screen.LastIndexOf("> click HeadOnTipsbtn");
        Assert.DoesNotContain("Ressourcesheadontitle", screen.Substring(0, on));
        Assert.Contains("[zoneTexteHeadOnTitle] ~Ressourcesheadontitle", screen.Substring(on));
    }

    // Hunan is playable as the map's other provinces: Tang Shengzhi's army moves from Hengyang to Changsha, takes the district
    // (QuickReclaimBtn), and the victory conditions count the Tutorial's (Changsha held by the player's faction: 15 points)
    [Fact]
    public void ArmyTakesChangshaForTheVictoryCondition()
    {
        string screen = PlayerTests.Play(Launch + "click Hengyang/Armee1Token\nclick MoveToChangsha\nclick Changsha/Armee1Token\nclick Inspect\n"
            + "click QuickReclaimBtn\nclick BtnVC\n");

        Assert.Contains("clickable: +Inspect +MoveToChangsha", screen);
        Assert.Same(SetUpAssociations.setup.GMD, SetUpAssociations.setup.Changsha.owner);
        Assert.Contains("~VCMajorVictory  15~VCpts", screen);
    }

    // ShanxiTraining leaves Hunan out of play (its map closed, its factions and men out), though its province is playable
    [Fact]
    public void ShanxiTrainingLeavesHunanOut()
    {
        string screen = PlayerTests.Play("click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\n");

        Assert.False(GameSetUp.setup.CarteHunan.activeSelf);
        Assert.True(SetUpAssociations.setup.Hunan.playable);
        Assert.False(SetUpAssociations.setup.factionWuPeifu.inGame);
        Assert.True(SetUpAssociations.setup.TangShengzhi.HorsJeu);
        Assert.DoesNotContain("Changsha", screen);
    }

    // Guominjun's Taishan goal is scored from Taishan: held (Hengyang) with Kalgan lost (Changsha), it gives its 3 points
    [Fact]
    public void GuominjunTaishanGoalReadsTaishan()
    {
        int vp = 0;
        PlayerTests.Play(out _, Launch, (System.Action)(() =>
        {
            var s = SetUpAssociations.setup;
            (s.Beijing, s.Tianjin, s.Kalgan, s.Qingdao, s.Taishan, s.Gansu) = (s.Changsha, s.Changsha, s.Changsha, s.Changsha, s.Hengyang, s.Hunan);
            VictoryManager.manager.Guominjun = s.GMD;
            VictoryManager.manager.GuominjunRedBases();
            vp = VictoryManager.manager.VP;
        }));
        Assert.Equal(3, vp);
    }

    // the Zhili clique's "Hankow not lost" is met while Hankow (Hengyang) is held, and not met, with its penalty, once lost (Changsha)
    [Fact]
    public void ZhiliHankowNotLostIsMetWhileHeld()
    {
        string held = null, lost = null;
        PlayerTests.Play(out _, Launch, (System.Action)(() =>
        {
            var (s, v) = (SetUpAssociations.setup, VictoryManager.manager);
            v.ligneHankowAnyang = new System.Collections.Generic.List<ProvinceSpots>();
            s.Hankow = s.Hengyang;
            held = v.littlemodelChinaZhiliclique();
            s.Hankow = s.Changsha;
            lost = v.littlemodelChinaZhiliclique();
        }));
        string line = "\n\n<u>" + I18n.DisplayText("HankownotLost");
        Assert.Contains(VictoryManager.manager.VCMet + line, held);
        Assert.Contains(VictoryManager.manager.VCnotMet + line, lost);
    }

    // Huang Shaohong's personal fortune goal reads his own money: 10000 give its 5 points
    [Fact]
    public void HuangShaohongFortuneIsHis()
    {
        int vp = 0;
        PlayerTests.Play(out _, Launch, (System.Action)(() =>
        {
            var (s, v) = (SetUpAssociations.setup, VictoryManager.manager);
            (s.HuangShaohong = GameSetUp.setup.PJ).Argent = 10000;
            (v.Guangxi, s.Baise, s.FactionHuangShaohong) = (s.Shanxi, s.Changsha, s.GMD);
            v.littlemodelChinaFactionHuangShaohong();
            vp = v.VP;
        }));
        Assert.Equal(5, vp);
    }
}
