using UnityEngine;
using Xunit;

// ProvinceDistrictManager was split over ten files; each field now has one declaration.
public class MergeTests
{
    [Fact]
    public void DistrictActionListingAndPagingWorkOnTheSameLists()
    {
        EngineLoop.Reset();
        ProvinceDistrictManager panel = new GameObject().AddComponent<ProvinceDistrictManager>();
        panel.ArrowHolder = new GameObject();
        panel.BordureAction = new GameObject();
        // listeactions comes from ProvinceDistrictManager.QuickActions.cs with its initialiser: no inspector needed
        for (int i = 0; i < 8; i++) panel.listeactions.Add(new GameObject("action" + i, typeof(RectTransform)));

        panel.DefileActionsDown(); // ProvinceDistrictManager.ButtonsAndNavigation.cs

        Assert.Equal(5, panel.ShowIndex);
        Assert.Equal(3, panel.BordureAction.transform.childCount);
        Assert.True(panel.ArrowHolder.activeSelf);

        panel.activeDistrict = new GameObject().AddComponent<ProvinceSpots>();
        panel.activeDistrict.Desert = true;
        Assert.Equal(0, panel.instantiateActionsSociety(justcompte: true)); // ProvinceDistrictManager.SocietyActions.cs
        Assert.Equal(0, panel.ShowIndex);
        Assert.Empty(panel.listeactions);
    }
}
