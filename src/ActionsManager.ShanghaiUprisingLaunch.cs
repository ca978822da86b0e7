/*
 * Runs the Shanghai uprising as one Photon RPC: it locks turn controls, shows the city map, then
 * fills it with pawns by instantiating UprisingUnitPrefab under CarteShanghai for each unit that
 * qualifies. Most spawns share one core order: create the pawn, place it at the unit's
 * spawnCoords, give it the unit and the army panel, call SetUnit, store the pawn in the unit's
 * pionInsurrection, and usually start a garrison, crowd or armored-train AI. Pawns are added in
 * this order: association recruits, garrison lists, loyal police and allied thugs, relation-driven
 * district mobs, Bai Chongxi's divisions, Japanese forces, then Green Gang thugs. The method also
 * picks the gunboat's faction, hides association map buttons, applies planning-committee bonuses,
 * may queue a dialogue and finally rebuilds the province's uprising unit list. Nearly all state
 * lives on the SetUpAssociations.setup and UprisingManager.manager singletons, which are read and
 * written directly.
 */
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Gestionnaire des évenements du scenario 
/// </summary>
public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// déclenche le soulèvement de Shanghai
    /// </summary>
    [PunRPC] public void LaunchShanghaiUprising()
    {
        // affiche la carte de la ville
        SoundManager.manager.PlayUprising();
        // Turn advance is disabled for the whole uprising set-up; nothing in this method turns it
        // back on.
        NextTurnResolve.nextTurn.btnNextTurn.interactable = false;
        // Redraws the Shanghai province map and zooms the main camera to an orthographic size of 8
        // before any pawns are added; the same two steps are repeated after the dialogue check
        // near the end.
        SetUpAssociations.setup.Shanghai.RefreshProvinceMap();
        Camera.main.orthographicSize = 8;
        // The China button on the uprising manager is locked together with the turn button while
        // the uprising runs.
        UprisingManager.manager.BtnChina.GetComponent<Button>().interactable = false;

        // Both concession zones are set to unit scale so they show on the city map; further down,
        // a scale of (0,0,1) is used to hide association map buttons, so scale acts as the
        // visibility switch in this method.
        SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale = new Vector3(1f, 1f, 1f);
        SetUpAssociations.setup.ZONE_concessionFrancaise.transform.localScale = new Vector3(1f, 1f, 1f);

        // spawn les unites de mob dans Shanghai 
        if (SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1 != null && SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.Controller != null)
        {
            // A recruited unit takes the faction of its current controller before SetApparence
            // runs, so its look follows whoever holds it now. A recruit that is null or has no
            // controller is skipped and gets no pawn. The same pattern repeats below for each
            // association's unitRecrut1.
            SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.faction = SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.SetApparence();
            // The pawn is created as a child of CarteShanghai, so the spawnCoords written to
            // localPosition are relative to the city map, not to world space.
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.spawnCoords; //ajout ultérieur
            // GetComponentInChildren also searches the prefab's children, so the PionUniteVille
            // does not have to sit on the root; every call in a block returns the same first-found
            // component.
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            // SetUnit is called only after both unite and armypanel have been assigned on the
            // pawn, and the garrison AI is started last.
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            // Storing the pawn on the unit is what lets the garrison loops further down skip this
            // unit, because they only spawn units whose pionInsurrection is still null.
            SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.BritishAmericanTobacco.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        // Commercial Press recruit, same sequence as above: faction copied from the controller,
        // appearance refreshed, pawn spawned at its spawnCoords, linked both ways and set to
        // garrison AI.
        if (SetUpAssociations.setup.CommercialPress.unitRecrut1 != null && SetUpAssociations.setup.CommercialPress.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.CommercialPress.unitRecrut1.faction = SetUpAssociations.setup.CommercialPress.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.CommercialPress.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.CommercialPress.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.CommercialPress.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.CommercialPress.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.CommercialPress.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        // The faction copy happens each time this method runs, so a recruit always takes the
        // faction of whatever controller it holds at launch.
        if (SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1 != null && SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.faction = SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.CompagnieTramwayElectricite.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.NagaiWata.unitRecrut1 != null && SetUpAssociations.setup.NagaiWata.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.NagaiWata.unitRecrut1.faction = SetUpAssociations.setup.NagaiWata.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.NagaiWata.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.NagaiWata.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.NagaiWata.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.NagaiWata.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.NagaiWata.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1 != null && SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.faction = SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ToyodaCottonIndustry.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }

        if (SetUpAssociations.setup.GareNordShanghai.unitRecrut1 != null && SetUpAssociations.setup.GareNordShanghai.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.GareNordShanghai.unitRecrut1.faction = SetUpAssociations.setup.GareNordShanghai.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.GareNordShanghai.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.GareNordShanghai.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.GareNordShanghai.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.GareNordShanghai.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.GareNordShanghai.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1 != null && SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.Controller != null)
        {

            SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.faction = SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.FedTravailleursMarins.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        // District recruits (Nandao, Pudong, Zhabei, Xiaoshadu) use the same recruit sequence and
        // get the garrison AI, while the district mobs built later for the same districts get the
        // crowd AI.
        if (SetUpAssociations.setup.NandaoDistrict.unitRecrut1 != null && SetUpAssociations.setup.NandaoDistrict.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.NandaoDistrict.unitRecrut1.faction = SetUpAssociations.setup.NandaoDistrict.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.NandaoDistrict.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.NandaoDistrict.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.NandaoDistrict.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.NandaoDistrict.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.NandaoDistrict.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.PudongDistrict.unitRecrut1 != null && SetUpAssociations.setup.PudongDistrict.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.PudongDistrict.unitRecrut1.faction = SetUpAssociations.setup.PudongDistrict.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.PudongDistrict.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.PudongDistrict.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PudongDistrict.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.PudongDistrict.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.PudongDistrict.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1 != null && SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.faction = SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ZhabeiDistrict.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1 != null && SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.faction = SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.XiaoshaduDistrict.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        // Guild and lodge recruits, and the western hills faction after them, follow the recruit
        // pattern unchanged.
        if (SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1 != null && SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.faction = SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.QuianjiangGuildHQ.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.YuyunLodge.unitRecrut1 != null && SetUpAssociations.setup.YuyunLodge.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.YuyunLodge.unitRecrut1.faction = SetUpAssociations.setup.YuyunLodge.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.YuyunLodge.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.YuyunLodge.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.YuyunLodge.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.YuyunLodge.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.YuyunLodge.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1 != null && SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.faction = SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.AnhuiGuildHQ.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }
        if (SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1 != null && SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.Controller != null)
        {
            SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.faction = SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.FactionCollinesOuestShanghai.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }

        // The merchant militia is itself the unit rather than an association holding a recruit, so
        // only its Controller is checked. Its garrison AI is started through the freshly fetched
        // component, which is the same pawn just stored in pionInsurrection.
        if (SetUpAssociations.setup.ShanghaiMerchantMilitia.Controller != null)
        {
            SetUpAssociations.setup.ShanghaiMerchantMilitia.faction = SetUpAssociations.setup.ShanghaiMerchantMilitia.Controller.faction;
            SetUpAssociations.setup.ShanghaiMerchantMilitia.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ShanghaiMerchantMilitia.spawnCoords; //ajout ultérieur
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ShanghaiMerchantMilitia;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ShanghaiMerchantMilitia.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
        }

        // UpdateGarnison runs on the Shanghai province before its two garrison lists are walked
        // below.
        SetUpAssociations.setup.Shanghai.UpdateGarnison();

        // List A garrisons: a unit qualifies only when it has no pawn yet, has a controller and
        // more than 0 manpower, and its province is the Shanghai field or Jiangsu. A recruit
        // spawned above is skipped here because its pionInsurrection is already set, and a unit at
        // 0 manpower stays off the map.
        foreach (UniteCombattante uw in SetUpAssociations.setup.Shanghai.listGarrisonUnits)
        {
            if (uw.pionInsurrection == null && uw.Controller != null && uw.manpower > 0)
            {
                if (uw.province == Shanghai || uw.province == SetUpAssociations.setup.Jiangsu)
                {
                    GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                    spawnedMob.transform.localPosition = uw.spawnCoords; //ajout ultérieur
                    spawnedMob.GetComponentInChildren<PionUniteVille>().unite = uw;
                    spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                    spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                    uw.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                    // A unit counts as an armored train if its TrainBlinde flag is set or it has
                    // at least one armoredTrain; the flag is then forced true so both agree. Its
                    // pawn is moved from spawnCoords to the station spot A coordinates, its
                    // uprisingSpot becomes SpotGareA, and it gets the armored train AI instead of
                    // the garrison AI. Example: TrainBlinde false with armoredTrain 2 ends with
                    // TrainBlinde true at station A.
                    if (uw.TrainBlinde || uw.armoredTrain > 0)
                    {
                        uw.TrainBlinde = true;
                        spawnedMob.transform.localPosition = SetUpAssociations.setup.Shanghai.CoordsSpotGareA; //ajout ultérieur
                        uw.uprisingSpot = SetUpAssociations.setup.Shanghai.SpotGareA;
                        spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI();
                    }
                    else
                    {
                        spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
                    }
                }
            }
        }
        // List B uses the same rules as list A; the only difference is that armored trains from
        // this list are placed at station spot B, so trains from the two lists start at different
        // stations.
        foreach (UniteCombattante uw in SetUpAssociations.setup.Shanghai.listGarrisonUnitsB)
        {
            if (uw.pionInsurrection == null && uw.Controller != null && uw.manpower > 0)
            {
                if (uw.province == Shanghai || uw.province == SetUpAssociations.setup.Jiangsu)
                {
                    GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                    spawnedMob.transform.localPosition = uw.spawnCoords; //ajout ultérieur
                    spawnedMob.GetComponentInChildren<PionUniteVille>().unite = uw;
                    spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                    spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                    uw.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                    if (uw.TrainBlinde || uw.armoredTrain > 0)
                    {
                        uw.TrainBlinde = true;
                        spawnedMob.transform.localPosition = SetUpAssociations.setup.Shanghai.CoordsSpotGareB; //ajout ultérieur
                        uw.uprisingSpot = SetUpAssociations.setup.Shanghai.SpotGareB;
                        spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI();
                    }
                    else
                    {
                        spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
                    }
                }
            }
        }

        // When Jiangsu is playable and ShanghaiVille has a tax collector, the three police thug
        // units and the four police units are all handed to that collector: Controller first, then
        // faction copied from the collector, then SetApparence. This runs before the police spawn
        // checks below, so those pawns are created under the new controller. With no tax collector
        // the units keep their current controller.
        if (SetUpAssociations.setup.Jiangsu.playable)
        {
            if (SetUpAssociations.setup.ShanghaiVille.TaxeCollector != null)
            {
                SetUpAssociations.setup.ThugsPoliceNandao.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.ThugsPoliceZhabei.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.ThugsPolicePudong.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.ThugsPoliceNandao.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.ThugsPoliceZhabei.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.ThugsPolicePudong.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.ThugsPoliceNandao.SetApparence();
                SetUpAssociations.setup.ThugsPoliceZhabei.SetApparence();
                SetUpAssociations.setup.ThugsPolicePudong.SetApparence();
                //Police
                SetUpAssociations.setup.PoliceShanghaiWusong.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.PoliceArsenal.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.PolicePudong.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.PoliceZhabei.Controller = SetUpAssociations.setup.ShanghaiVille.TaxeCollector;
                SetUpAssociations.setup.PoliceShanghaiWusong.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.PoliceArsenal.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.PolicePudong.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.PoliceZhabei.faction = SetUpAssociations.setup.ShanghaiVille.TaxeCollector.faction;
                SetUpAssociations.setup.PoliceShanghaiWusong.SetApparence();
                SetUpAssociations.setup.PoliceArsenal.SetApparence();
                SetUpAssociations.setup.PolicePudong.SetApparence();
                SetUpAssociations.setup.PoliceZhabei.SetApparence();
            }
        }

        //police
        if (testPoliceLoyalty(SetUpAssociations.setup.ShanghaiWusongPoliceHQ, Shanghai, UprisingManager.manager.ShanghaiUprisingFaction))
        {
            // Police units are spawned only inside a passed testPoliceLoyalty check for their
            // headquarters, and each also needs a controller and positive manpower. The
            // Shanghai-Wusong headquarters covers two units, PoliceShanghaiWusong and
            // PoliceArsenal.
            if (SetUpAssociations.setup.PoliceShanghaiWusong != null && SetUpAssociations.setup.PoliceShanghaiWusong.Controller != null && SetUpAssociations.setup.PoliceShanghaiWusong.manpower > 0)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.PoliceShanghaiWusong.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PoliceShanghaiWusong;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.PoliceShanghaiWusong.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
            }
            // PoliceArsenal shares the Shanghai-Wusong loyalty test but is placed at its own
            // spawnCoords.
            if (SetUpAssociations.setup.PoliceArsenal != null && SetUpAssociations.setup.PoliceArsenal.Controller != null && SetUpAssociations.setup.PoliceArsenal.manpower > 0)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.PoliceArsenal.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PoliceArsenal;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.PoliceArsenal.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
            }
            // The morale loss is applied only by the master client when connected, or by the
            // single instance when offline, so an RPC that runs on several clients applies the
            // penalty once rather than once per client. The condition reads as (IsConnected &&
            // IsMasterClient) || !IsConnected, since && binds tighter than ||.
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient || !PhotonNetwork.IsConnected)
            {
                // If the headquarters' best relation with Shanghai's owner faction is under 25,
                // each police unit it covers loses 1 morale; a relation of exactly 25 avoids the
                // penalty.
                if (SetUpAssociations.setup.ShanghaiWusongPoliceHQ.GetFactionMaxRelation(Shanghai.owner) < 25)
                {
                    SetUpAssociations.setup.PoliceShanghaiWusong.ChangeMoral(-1, 0, true);
                    SetUpAssociations.setup.PoliceArsenal.ChangeMoral(-1, 0, true);
                }
            }

            // A best relation of 50 or more between the headquarters and the Green Gang adds a
            // thug crowd; this is checked separately from the police spawns above.
            if (SetUpAssociations.setup.ShanghaiWusongPoliceHQ.GetFactionMaxRelation(SetUpAssociations.setup.GreenGang) >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsPoliceNandao.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsPoliceNandao;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ThugsPoliceNandao.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                // A thug unit at zero or negative manpower is given 75, and one at zero or
                // negative morale is given 3, before its crowd AI starts; positive values are kept
                // as they are.
                if (SetUpAssociations.setup.ThugsPoliceNandao.manpower <= 0)
                {
                    SetUpAssociations.setup.ThugsPoliceNandao.manpower = 75;
                }
                if (SetUpAssociations.setup.ThugsPoliceNandao.moral <= 0)
                {
                    SetUpAssociations.setup.ThugsPoliceNandao.moral = 3;
                }
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateCraowdAI();
            }
        }
        // Pudong headquarters covers one police unit, PolicePudong, and the Pudong thug crowd; its
        // thresholds match the Shanghai-Wusong block.
        if (testPoliceLoyalty(SetUpAssociations.setup.PudongPoliceHQ, Shanghai, UprisingManager.manager.ShanghaiUprisingFaction))
        {
            // PolicePudong is spawned only with a controller and positive manpower, and is placed
            // at its own spawnCoords.
            if (SetUpAssociations.setup.PolicePudong.Controller != null && SetUpAssociations.setup.PolicePudong.manpower > 0)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.PolicePudong.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PolicePudong;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.PolicePudong.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
            }
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient || !PhotonNetwork.IsConnected)
            {
                if (SetUpAssociations.setup.PudongPoliceHQ.GetFactionMaxRelation(Shanghai.owner) < 25)
                {
                    SetUpAssociations.setup.PolicePudong.ChangeMoral(-1, 0, true);
                }
            }

            if (SetUpAssociations.setup.PudongPoliceHQ.GetFactionMaxRelation(SetUpAssociations.setup.GreenGang) >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsPolicePudong.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsPolicePudong;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ThugsPolicePudong.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                if (SetUpAssociations.setup.ThugsPolicePudong.manpower <= 0)
                {
                    SetUpAssociations.setup.ThugsPolicePudong.manpower = 75;
                }
                if (SetUpAssociations.setup.ThugsPolicePudong.moral <= 0)
                {
                    SetUpAssociations.setup.ThugsPolicePudong.moral = 3;
                }
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateCraowdAI();
            }
        }
        // Zhabei headquarters follows the same three steps: spawn PoliceZhabei if it qualifies,
        // apply the master-side morale penalty under a relation of 25, and add the Zhabei thug
        // crowd at a Green Gang relation of 50 or more.
        if (testPoliceLoyalty(SetUpAssociations.setup.ZhabeiPoliceHQ, Shanghai, UprisingManager.manager.ShanghaiUprisingFaction))
        {
            if (SetUpAssociations.setup.PoliceZhabei != null && SetUpAssociations.setup.PoliceZhabei.Controller != null && SetUpAssociations.setup.PoliceZhabei.manpower > 0)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.PoliceZhabei.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PoliceZhabei;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.PoliceZhabei.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
            }
            if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient || !PhotonNetwork.IsConnected)
            {
                if (SetUpAssociations.setup.ZhabeiPoliceHQ.GetFactionMaxRelation(Shanghai.owner) < 25)
                {
                    SetUpAssociations.setup.PoliceZhabei.ChangeMoral(-1, 0, true);
                }
            }

            if (SetUpAssociations.setup.ZhabeiPoliceHQ.GetFactionMaxRelation(SetUpAssociations.setup.GreenGang) >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsPoliceZhabei.spawnCoords; //ajout ultérieur
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsPoliceZhabei;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ThugsPoliceZhabei.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                if (SetUpAssociations.setup.ThugsPoliceZhabei.manpower <= 0)
                {
                    SetUpAssociations.setup.ThugsPoliceZhabei.manpower = 75;
                }
                if (SetUpAssociations.setup.ThugsPoliceZhabei.moral <= 0)
                {
                    SetUpAssociations.setup.ThugsPoliceZhabei.moral = 3;
                }
                spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateCraowdAI();
            }
        }

        //verification de quelle faction peut prendre le controle de la canonniere
        //on recupere les relations de la canonniere avec chaque personnage
        Dictionary<FactionManager, int> factionSummsRelations = new Dictionary<FactionManager, int>();

        //on initie les valeurs de comptage pour chaque faction
        foreach (FactionManager fc in ListManager.manager.GetListFactions())
        {
            // Every faction starts at 0, so a faction with no character holding a positive
            // relation stays at 0, and negative relations never lower an entry.
            factionSummsRelations.Add(fc, 0);
        }

        // Each entry ends up holding the highest single relation between NavyHuangpu and a living,
        // in-play character of that faction, not a sum. Example: characters of one faction at 30,
        // 60 and 45 leave that faction at 60. Dead characters and those flagged HorsJeu are
        // ignored.
        foreach (PnjManager pc in ListManager.manager.GetListPersos())
        {
            if (!pc.isDead && !pc.HorsJeu)
            {
                if (SetUpAssociations.setup.NavyHuangpu.RelationsInfluenceurs[pc] > factionSummsRelations[pc.faction])
                {
                    factionSummsRelations[pc.faction] = SetUpAssociations.setup.NavyHuangpu.RelationsInfluenceurs[pc];
                }
            }
        }


        //on determine quelle faction à le controle
        FactionManager factionControle = Shanghai.owner;
        // Shanghai's owner keeps the gunboat unless its best relation is 25 or less. Only then can
        // another faction take it, and only with a best relation of at least 75 that beats the
        // current pick. Because each comparison is against the running choice, the result is the
        // highest qualifying faction, with the earliest in list order winning ties. Example: owner
        // 20, faction A 80, faction B 90 gives B in either order; an owner at 30 keeps it even if
        // another faction has 100.
        if (factionSummsRelations[factionControle] <= 25)
        {
            foreach (FactionManager fc in ListManager.manager.GetListFactions())
            {
                if (fc != factionControle)
                {
                    if (factionSummsRelations[fc] > factionSummsRelations[factionControle] && factionSummsRelations[fc] >= 75)
                    {
                        factionControle = fc;
                    }
                }
            }
        }
        // The gunboat takes its icons and faction from the chosen faction and is activated;
        // reInitialiserGunboat is called only after the faction and icons are set.
        ShanghaiGunboat.icone.sprite = factionControle.GunboatIcon;
        ShanghaiGunboat.imgZoomed = factionControle.GunboatIcon;
        ShanghaiGunboat.imgZoomedOut = factionControle.ZoomOutIcon;
        ShanghaiGunboat.gunboatFaction = factionControle;
        ShanghaiGunboat.gameObject.SetActive(true);
        ShanghaiGunboat.reInitialiserGunboat();
        // The gunboat AI is started only when its faction is neither the local player's faction
        // nor any faction played by a human, so a human-held gunboat gets no AI.
        if (ShanghaiGunboat.gunboatFaction != GameSetUp.setup.PJ.faction && !GameSetUp.setup.FactionIsPlayedByHuman(ShanghaiGunboat.gunboatFaction))
        {
            ShanghaiGunboat.ActivateGunBoatAI();
        }

        // set up population
        if (UprisingManager.manager.ShanghaiUprisingFaction.GetListFactionMembersInProvince(Shanghai).Count > 0)
        {
            // check unions first
            int personalXiaoshaduRelation = 0;
            // District mobs are built only when the uprising faction has at least one member in
            // Shanghai. For each district, a score adds the vitalite of every listed association
            // whose best relation with the uprising faction is 50 or more, plus 100 for each of
            // those on strike; a striking association below 50 relation adds nothing. Example for
            // Xiaoshadu: the district at vitalite 30 on strike gives 130, NagaiWata at 20 not on
            // strike adds 20, and Toyoda below 50 relation adds nothing, for a total of 150.
            if (SetUpAssociations.setup.XiaoshaduDistrict.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalXiaoshaduRelation += SetUpAssociations.setup.XiaoshaduDistrict.vitalite;
                if (SetUpAssociations.setup.XiaoshaduDistrict.enGreve)
                {
                    personalXiaoshaduRelation += 100;
                }
            }
            if (SetUpAssociations.setup.NagaiWata.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalXiaoshaduRelation += SetUpAssociations.setup.NagaiWata.vitalite;
                if (SetUpAssociations.setup.NagaiWata.enGreve)
                {
                    personalXiaoshaduRelation += 100;
                }
            }
            if (SetUpAssociations.setup.ToyodaCottonIndustry.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalXiaoshaduRelation += SetUpAssociations.setup.ToyodaCottonIndustry.vitalite;
                if (SetUpAssociations.setup.ToyodaCottonIndustry.enGreve)
                {
                    personalXiaoshaduRelation += 100;
                }
            }

            // A score of 50 or more spawns the district mob, whose manpower is set to ten times
            // the score, so 150 gives 1500; below 50 no mob appears. The mob is flagged Mob,
            // cleared of Picket and handed to Crowdleaders, all after its crowd AI has been
            // started.
            if (personalXiaoshaduRelation >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                // The mob units are preset units; only their manpower, flags and controller are
                // rewritten here, and each is placed at its own spawnCoords.
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.spawnCoords;
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.manpower = personalXiaoshaduRelation * 10;
                SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.pionInsurrection.ActivateCraowdAI();
                SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.Mob = true;
                SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.Picket = false;
                SetUpAssociations.setup.ShanghaiUprisingMobXiaoxadu.Controller = SetUpAssociations.setup.Crowdleaders;
            }
            int personalNandaoRelation = 0;
            if (SetUpAssociations.setup.NandaoDistrict.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalNandaoRelation += SetUpAssociations.setup.NandaoDistrict.vitalite;
                if (SetUpAssociations.setup.NandaoDistrict.enGreve)
                {
                    personalNandaoRelation += 100;
                }
            }
            // For Nandao, the two federations add only their vitalite: unlike the district itself,
            // a strike gives them no bonus. Example: the district at 10 on strike (110) plus
            // FedMarchandsRue at 25 gives 135, so 1350 manpower.
            if (SetUpAssociations.setup.FedMarchandsRue.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalNandaoRelation += SetUpAssociations.setup.FedMarchandsRue.vitalite;
            }
            if (SetUpAssociations.setup.FedDizainesSalutNat.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalNandaoRelation += SetUpAssociations.setup.FedDizainesSalutNat.vitalite;
            }

            if (personalNandaoRelation >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ShanghaiUprisingMobNandao.spawnCoords;
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ShanghaiUprisingMobNandao;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ShanghaiUprisingMobNandao.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                SetUpAssociations.setup.ShanghaiUprisingMobNandao.manpower = personalNandaoRelation * 10;
                SetUpAssociations.setup.ShanghaiUprisingMobNandao.pionInsurrection.ActivateCraowdAI();
                SetUpAssociations.setup.ShanghaiUprisingMobNandao.Mob = true;
                SetUpAssociations.setup.ShanghaiUprisingMobNandao.Picket = false;
                SetUpAssociations.setup.ShanghaiUprisingMobNandao.Controller = SetUpAssociations.setup.Crowdleaders;
            }
            // Zhabei draws on four sources (the district, Commercial Press, the university and the
            // north station), and each one adds 100 more when on strike.
            int personalZhabeiRelation = 0;
            if (SetUpAssociations.setup.ZhabeiDistrict.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalZhabeiRelation += SetUpAssociations.setup.ZhabeiDistrict.vitalite;
                if (SetUpAssociations.setup.ZhabeiDistrict.enGreve)
                {
                    personalZhabeiRelation += 100;
                }
            }
            if (SetUpAssociations.setup.CommercialPress.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalZhabeiRelation += SetUpAssociations.setup.CommercialPress.vitalite;
                if (SetUpAssociations.setup.CommercialPress.enGreve)
                {
                    personalZhabeiRelation += 100;
                }
            }
            if (SetUpAssociations.setup.UniversiteShanghai.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalZhabeiRelation += SetUpAssociations.setup.UniversiteShanghai.vitalite;
                if (SetUpAssociations.setup.UniversiteShanghai.enGreve)
                {
                    personalZhabeiRelation += 100;
                }
            }
            if (SetUpAssociations.setup.GareNordShanghai.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalZhabeiRelation += SetUpAssociations.setup.GareNordShanghai.vitalite;
                if (SetUpAssociations.setup.GareNordShanghai.enGreve)
                {
                    personalZhabeiRelation += 100;
                }
            }

            if (personalZhabeiRelation >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ShanghaiUprisingMobZhabei.spawnCoords;
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ShanghaiUprisingMobZhabei;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ShanghaiUprisingMobZhabei.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                SetUpAssociations.setup.ShanghaiUprisingMobZhabei.manpower = personalZhabeiRelation * 10;
                SetUpAssociations.setup.ShanghaiUprisingMobZhabei.pionInsurrection.ActivateCraowdAI();
                SetUpAssociations.setup.ShanghaiUprisingMobZhabei.Mob = true;
                SetUpAssociations.setup.ShanghaiUprisingMobZhabei.Picket = false;
                SetUpAssociations.setup.ShanghaiUprisingMobZhabei.Controller = SetUpAssociations.setup.Crowdleaders;
            }
            // Pudong uses two sources, the district and British American Tobacco, both with the
            // strike bonus.
            int personalPudongRelation = 0;
            if (SetUpAssociations.setup.PudongDistrict.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalPudongRelation += SetUpAssociations.setup.PudongDistrict.vitalite;
                if (SetUpAssociations.setup.PudongDistrict.enGreve)
                {
                    personalPudongRelation += 100;
                }
            }
            if (SetUpAssociations.setup.BritishAmericanTobacco.GetFactionMaxRelation(UprisingManager.manager.ShanghaiUprisingFaction) >= 50)
            {
                personalPudongRelation += SetUpAssociations.setup.BritishAmericanTobacco.vitalite;
                if (SetUpAssociations.setup.BritishAmericanTobacco.enGreve)
                {
                    personalPudongRelation += 100;
                }
            }
            if (personalPudongRelation >= 50)
            {
                GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
                spawnedMob.transform.localPosition = SetUpAssociations.setup.ShanghaiUprisingMobPudong.spawnCoords;
                spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ShanghaiUprisingMobPudong;
                spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
                spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
                SetUpAssociations.setup.ShanghaiUprisingMobPudong.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
                SetUpAssociations.setup.ShanghaiUprisingMobPudong.manpower = personalPudongRelation * 10;
                SetUpAssociations.setup.ShanghaiUprisingMobPudong.pionInsurrection.ActivateCraowdAI();
                SetUpAssociations.setup.ShanghaiUprisingMobPudong.Mob = true;
                SetUpAssociations.setup.ShanghaiUprisingMobPudong.Picket = false;
                SetUpAssociations.setup.ShanghaiUprisingMobPudong.Controller = SetUpAssociations.setup.Crowdleaders;
            }
        }
        // check Bai Chongxi
        if (SetUpAssociations.setup.BaiChongxiHQ.vitalite >= 100 && Shanghai.owner != GMD)
        {
            // Reached only when BaiChongxiHQ has a vitalite of 100 or more and Shanghai is not
            // held by GMD; at 99 nothing here runs. BaiChongxi's subfaction is set to the
            // GMDshanghai tag, and both XueYue 1st division units are spawned, given BaiChongxi as
            // controller, placed in Shanghai and given the garrison AI.
            SetUpAssociations.setup.BaiChongxi.subfaction = "GMDshanghai";
            GameObject spawnedMob;
            spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.XueYue1stDiv_1.spawnCoords;
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.XueYue1stDiv_1;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.XueYue1stDiv_1.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.XueYue1stDiv_1.Controller = SetUpAssociations.setup.BaiChongxi;
            // Setting province to Shanghai makes the division match checks of province ==
            // Shanghai, such as the committee bonus loop below, if the unit is in that loop's
            // list.
            SetUpAssociations.setup.XueYue1stDiv_1.province = Shanghai;
            spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
            // The same local variable is reused for the second division; the first pawn is already
            // fully set up, so only the reference is replaced.
            spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.XueYue1stDiv_2.spawnCoords;
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.XueYue1stDiv_2;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.XueYue1stDiv_2.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.XueYue1stDiv_2.Controller = SetUpAssociations.setup.BaiChongxi;
            SetUpAssociations.setup.XueYue1stDiv_2.province = Shanghai;
            spawnedMob.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
        }

        // check if Japan is nominally at peace, then the navy moves into the city in the event of uprising
        if (UprisingManager.manager.ShanghaiUprisingFaction.relationsFaction[Japan] <= 0 || Shanghai.owner.relationsFaction[Japan] <= 0)
        {
            // Japanese forces enter when either the uprising faction or Shanghai's owner has a
            // relation with Japan of 0 or less. The navy unit gets the littleTokyo spot as both
            // its uprisingSpot and its destinationspot, with coordDestination set to that spot's
            // local position and moving set to true, and it is given no garrison or crowd AI here.
            GameObject spawnedJNavy;
            spawnedJNavy = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedJNavy.transform.localPosition = SetUpAssociations.setup.JapanNavy_Shanghai_1.spawnCoords;
            spawnedJNavy.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.JapanNavy_Shanghai_1;
            spawnedJNavy.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedJNavy.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.JapanNavy_Shanghai_1.pionInsurrection = spawnedJNavy.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.JapanNavy_Shanghai_1.uprisingSpot = littleTokyo;
            SetUpAssociations.setup.JapanNavy_Shanghai_1.province = Shanghai;
            SetUpAssociations.setup.JapanNavy_Shanghai_1.coordDestination = littleTokyo.gameObject.transform.localPosition;
            SetUpAssociations.setup.JapanNavy_Shanghai_1.destinationspot = littleTokyo;
            SetUpAssociations.setup.JapanNavy_Shanghai_1.moving = true;
            spawnedJNavy = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            // The Japanese thug crowd also takes littleTokyo as its uprisingSpot; if empty it is
            // refilled to 50 manpower and 3 morale, after its crowd AI has already been started.
            spawnedJNavy.transform.localPosition = SetUpAssociations.setup.ShanghaiJapanThugs1.spawnCoords;
            spawnedJNavy.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ShanghaiJapanThugs1;
            spawnedJNavy.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedJNavy.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ShanghaiJapanThugs1.pionInsurrection = spawnedJNavy.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ShanghaiJapanThugs1.uprisingSpot = littleTokyo;
            SetUpAssociations.setup.ShanghaiJapanThugs1.pionInsurrection.ActivateCraowdAI();
            SetUpAssociations.setup.ShanghaiJapanThugs1.province = Shanghai;
            if (SetUpAssociations.setup.ShanghaiJapanThugs1.manpower <= 0)
            {
                SetUpAssociations.setup.ShanghaiJapanThugs1.manpower = 50;
            }
            if (SetUpAssociations.setup.ShanghaiJapanThugs1.moral <= 0)
            {
                SetUpAssociations.setup.ShanghaiJapanThugs1.moral = 3;
            }
        }

        // GREEN GANG
        if (SetUpAssociations.setup.ThugsGreengangA.manpower > 0 && SetUpAssociations.setup.ThugsGreengangA.province == Shanghai && SetUpAssociations.setup.ThugsGreengangA.Controller != null)
        {
            // Each of the four Green Gang thug units is spawned only with positive manpower, a
            // controller and Shanghai as its province. Unlike the recruits above, its faction is
            // not recopied from the controller; only SetApparence runs before the pawn is made,
            // and it gets the crowd AI.
            SetUpAssociations.setup.ThugsGreengangA.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsGreengangA.spawnCoords;
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsGreengangA;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ThugsGreengangA.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ThugsGreengangA.pionInsurrection.ActivateCraowdAI();
        }
        if (SetUpAssociations.setup.ThugsGreengangB.manpower > 0 && SetUpAssociations.setup.ThugsGreengangB.province == Shanghai && SetUpAssociations.setup.ThugsGreengangB.Controller != null)
        {
            SetUpAssociations.setup.ThugsGreengangB.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsGreengangB.spawnCoords;
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsGreengangB;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ThugsGreengangB.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ThugsGreengangB.pionInsurrection.ActivateCraowdAI();
        }
        if (SetUpAssociations.setup.ThugsGreengangC.manpower > 0 && SetUpAssociations.setup.ThugsGreengangC.province == Shanghai && SetUpAssociations.setup.ThugsGreengangC.Controller != null)
        {
            SetUpAssociations.setup.ThugsGreengangC.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsGreengangC.spawnCoords;
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsGreengangC;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ThugsGreengangC.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ThugsGreengangC.pionInsurrection.ActivateCraowdAI();
        }
        if (SetUpAssociations.setup.ThugsGreengangD.manpower > 0 && SetUpAssociations.setup.ThugsGreengangD.province == Shanghai && SetUpAssociations.setup.ThugsGreengangD.Controller != null)
        {
            SetUpAssociations.setup.ThugsGreengangD.SetApparence();
            GameObject spawnedMob = Instantiate(UprisingUnitPrefab, CarteShanghai.transform);
            spawnedMob.transform.localPosition = SetUpAssociations.setup.ThugsGreengangD.spawnCoords;
            spawnedMob.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.ThugsGreengangD;
            spawnedMob.GetComponentInChildren<PionUniteVille>().armypanel = this.armypanel;
            spawnedMob.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.ThugsGreengangD.pionInsurrection = spawnedMob.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.ThugsGreengangD.pionInsurrection.ActivateCraowdAI();
        }

        // DEPLETE PRESTATEURS
        SetUpAssociations.setup.FrenchConcessionOpiumDens.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        // A localScale of (0,0,1) collapses each association's map button to nothing in x and y
        // while keeping z at 1, hiding it while the uprising map is shown;
        // FrenchConcessionOpiumDens just above gets the same treatment.
        SetUpAssociations.setup.CornucopiaTeaHouse.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.JiangsuPartyAffairsCommittee.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.ChineseRatePayerAssociation.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.PudongDistrict.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.XiaoshaduDistrict.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.FedMarchandsRue.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.FedSalutNat.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.FedTravailleursMarins.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.FedDizainesSalutNat.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.ZhabeiDistrict.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.QuianjiangGuildHQ.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.YuyunLodge.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.AnhuiGuildHQ.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.ShanghaiChamberOfCommerce.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.FactionCollinesOuestShanghai.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.ConsulatGeneralDeFrance.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);
        SetUpAssociations.setup.BaiChongxiHQ.OnMapBtn.transform.localScale = new Vector3(0, 0, 1);

        // do modifiers
        List<UniteCombattante> listUnites = ListManager.manager.GetListArmees();
        // Only units in Shanghai with a controller and positive manpower get committee bonuses.
        // doneFac1 and doneFac2 limit each committee's armored truck workshop to at most one extra
        // automitrailleuse, given to the first qualifying Communist unit and the first qualifying
        // GMD unit in list order.
        bool doneFac1 = false;
        bool doneFac2 = false;
        foreach (UniteCombattante uw in listUnites)
        {
            if (uw.province == Shanghai && uw.Controller != null && uw.manpower > 0)
            {
                // Communist units read the CCP committee and GMD units read the GMD committee;
                // units of any other faction get no bonus here.
                if (uw.faction == Communists && Shanghai.CCPUprisingPlanningComitee.ExplosiveWorkshop)
                {
                    uw.grenades = true;
                }
                if (uw.faction == Communists && Shanghai.CCPUprisingPlanningComitee.ClandestineHospital)
                {
                    // The clandestine hospital adds 1 morale, capped at 6: a unit at 6 goes to 7
                    // and is set back to 6, while one at 4 ends at 5.
                    uw.moral += 1;
                    if (uw.moral > 6)
                    {
                        uw.moral = 6;
                    }
                }
                if (uw.faction == Communists && Shanghai.CCPUprisingPlanningComitee.BicycleEstafettes)
                {
                    uw.bycicleEstafettes = true;
                }
                if (uw.faction == Communists && Shanghai.CCPUprisingPlanningComitee.ArmoredTruckWorkshop && !doneFac1)
                {
                    doneFac1 = true;
                    // The +1 is added to any armored cars the unit already has.
                    uw.automitrailleuse += 1;
                }
                if (uw.faction == GMD && Shanghai.GMDUprisingPlanningComitee.ExplosiveWorkshop)
                {
                    uw.grenades = true;
                }
                if (uw.faction == GMD && Shanghai.GMDUprisingPlanningComitee.ClandestineHospital)
                {
                    uw.moral += 1;
                    if (uw.moral > 6)
                    {
                        uw.moral = 6;
                    }
                }
                if (uw.faction == GMD && Shanghai.GMDUprisingPlanningComitee.BicycleEstafettes)
                {
                    uw.bycicleEstafettes = true;
                }
                if (uw.faction == GMD && Shanghai.GMDUprisingPlanningComitee.ArmoredTruckWorkshop && !doneFac2)
                {
                    doneFac2 = true;
                    uw.automitrailleuse += 1;
                }
            }

        }

        // mettre le dialogue ici
        if (!DialoguesManager.manager.PanelDialogue.activeInHierarchy && UprisingManager.manager.ShanghaiUprisingFaction != GameSetUp.setup.PJ.faction)
        {
            // When the dialogue panel is not already shown and the uprising faction is not the
            // local player's, the uprising-start dialogue key is queued and
            // verifierSiNouveauDialogue(true) is asked to process it; the map redraw and the
            // camera zoom of 8 are then applied again.
            DialoguesManager.manager.ListDialogues.Add("OtherFactionShanghaiUprising");  //Nouveau dialogue : début du soulèvement de Shanghai

            DialoguesManager.manager.verifierSiNouveauDialogue(true);
            SetUpAssociations.setup.Shanghai.RefreshProvinceMap();
            Camera.main.orthographicSize = 8;
        }

        //actualise la liste d'unites pour les afficher sur la carte
        SetUpAssociations.setup.Shanghai.ListeUnitesUprising = UprisingManager.manager.SetListUnites(SetUpAssociations.setup.Shanghai, SetUpAssociations.setup.Shanghai.ListeUnitesUprising);
    }
}
