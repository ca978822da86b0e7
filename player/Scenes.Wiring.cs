// The game scene's wiring that the district panel's code reads across its objects: the quick-action slots (each holding
// the quick buttons, with their tooltips, that ProvinceDistrictManager shows right after hiding that slot, hidden until it
// shows one; the two it never shows, each in its kin's slot: WooPrincesQuick with WooLamasQuick, SpiritSoldiersLeafletsAndSlogansQuick
// with PropagandaToMassesQuick) and the city button, one object with what the code hides when the district has no playable city.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static partial void GameWiring(GameObject managersRoot, GameObject world)
    {
        var district = Get<ProvinceDistrictManager>(managersRoot, "PanelDistrict");
        var slots = new[]
        {
            "MonasteryDonationQuick WeaponRepareShopQuick DevelopperArsenalQuick Arsenal2Quick Arsenal3Quick",
            "AgriculturalExperimentationQuick ArbitrateMonasteryConflictsQuick ConciliationBoardQuick FormationPaysansQuick HanColonistsQuick PeasantAssociationQuick PeasantSelfDefenceCorpsQuick ProclaimSovietQuick PunishLandlordsQuick VillageAssemblyQuick WaterBureauQuick ruralSchoolQuick FormerMintuanQuick",
            "WooLamasQuick WooPrincesQuick AntiSmugglingBrigadeQuick FormationMagistratsQuick IncreasePoliceForcesQuick ReformeJusticeQuick ReformePoliceQuick",
            "CampagneAnciennesCoutumesQuick GirlsVocationalSchoolsQuick PrimarySchoolingQuick RevenueInvestigationOfficeQuick SecundarySchoolingQuick",
            "CreateDistrictPartyCellQuick CreateDistrictUnionsQuick CreateDistrictWorkersSchoolQuick DistrictBankSystemQuick DistrictChamberCommerceQuick DistrictPicketsQuick RoadBuildingQuick TelegraphQuick RaiseMerchantMilitiaQuick",
            "AbolishBegQuick AskForeignReliefQuick GolokPlotRebellionQuick PropagandaToMassesQuick SendReliefsQuick StrikeCommitteeBranchQuick SuperviseDistrictQuick SmugglingriflesQuick SpiritSoldiersLeafletsAndSlogansQuick",
        };
        for (int i = 0; i < slots.Length; i++)
            Set(district, "QuickActionsSlot" + (i + 1), Own(district, district.gameObject, "", slots[i].Split(' ')).Select(b =>
            {
                Add(b.gameObject, typeof(UI_Infobulle)); // the tooltip UpdateQuickActionsInfobulles copies from the action's own
                b.gameObject.SetActive(false);
                return b.gameObject;
            }).ToList());
        district.EnterCity = Own(district, district.gameObject, "", "EnterCityBtn")[0].gameObject;
    }
}
