// The lists in their closed panels, played from the start: the army, characters' and associations' lists, the district
// panel's action list, quick buttons and report arrows, the province HQ rows, the battle records.
using System.Linq;
using UnityEngine;
using Xunit;

public class ClosedListsTests
{
    const string Start = "click btnSolo\nclick ShanxiTraining\nclick YanXishan1920\nclick Launch\nkey Escape\n";

    // at launch none of the lists' buttons and labels is on screen; each works once its panel opens (the army's details by its
    // token, the characters' list by OpenActionsBtn, the associations' by F11, Escape closing each), and the details close without the army list
    [Fact]
    public void ListsOpenWithTheirPanels()
    {
        var closed = new[] { "Yours", "byMen", "QuitPanelBtn", "EquipArmyBtn", "ActionArrowDown", "byFace", "ClosePJDetailsBtn", "Factory", "byVitality" };
        string screen = PlayerTests.Play(Start + string.Concat(closed.Select(n => "click " + n + "\n")) + "click Taiyuan/Armee1Token\nclick Inspect\n"
            + "click OrganizeBtn\nclick ActionArrowDown\nclick CloseAmyDetailsBtn\nclick OpenActionsBtn\nclick Enemies\nkey Escape\nkey F11\nclick Factory\n");

        foreach (var n in closed) Assert.Contains("nothing to click named " + n, screen);
        Assert.DoesNotContain("[txtTitreSelectByFaction]", screen.Substring(0, screen.IndexOf("> click OpenActionsBtn")));
        Assert.Equal(5, ArmyDetailPanel.manager.armypanel.ShowActionIndex);
        Assert.False(ArmyDetailPanel.manager.armypanel.TexteNomUnite.gameObject.activeInHierarchy);
        Assert.DoesNotContain("[TexteListe]", screen);
        Assert.Equal("enemies", AutresPersosPanel.panel.type);
        Assert.False(AutresPersosPanel.panel.gameObject.activeSelf); // closed by Escape
        Assert.Equal("factory", PanelListesOrgas.panel.type);
    }

    // Datong after Escape from Taiyuan's list offers none of Taiyuan's actions, no WooPrincesQuick, and no text arrows on Taiyuan's short report
    [Fact]
    public void DistrictPanelHoldsItsListAndArrows()
    {
        string screen = PlayerTests.Play(Start + "click btnNextTurn\nclick Taiyuan\nclick DefileTextUp\nclick EconomyBtn\nkey Escape\nclick Datong\n"
            + "click CollectNextyearsTaxes\nclick WooPrincesQuick\n");

        Assert.Contains("[txtRapports] ~cooliehunger", screen);
        foreach (var n in new[] { "DefileTextUp", "CollectNextyearsTaxes", "WooPrincesQuick" }) Assert.Contains("nothing to click named " + n, screen);
    }

    // Zhili's HQ after Shanxi's shows no Shanxi row's text, nor an army where none stands
    [Fact]
    public void ProvinceHQRowsHideWithTheirFlag()
    {
        string screen = PlayerTests.Play(Start + "click OpenProvinceHQBtn\nclick ShowDistrictsBtns\nclick NextProvinceBtn\nshow\n");

        screen = screen.Substring(screen.LastIndexOf("> show"));
        Assert.Contains("[DistrictNameTxt] Baoding", screen);
        Assert.DoesNotContain("[DistrictNameTxt] Yuncheng", screen);
        Assert.DoesNotContain("[ArmeeAManpowerTxt] 3k", screen);
    }

    // battle reports (Baoding's attack, the move to Taiyuan) are clickable only in an open record, which lists its district's own
    [Fact]
    public void BattleRecordListsItsOwnReports()
    {
        string screen = PlayerTests.Play(Start + "click Taiyuan/Armee1Token\nclick MoveToBaoding\nframes 100\nclick ChoixB\nclick Datong/Armee1Token\n"
            + "click MoveToTaiyuan\nframes 100\nclick battlereport\nclick Taiyuan/Battlerapport\nclick close\nclick battlereport\nclick Baoding/Battlerapport\n");

        Assert.Equal(2, screen.Split("nothing to click named battlereport").Length - 1);
        var record = Object.FindObjectOfType<BattleRepportPanelManager>();
        Assert.Equal(record.source.ListeBattleRapports, record.PanelBtnsTransform.Cast<Transform>().Where(t => t.localScale.x > 0).Select(t => t.gameObject));
    }
}
