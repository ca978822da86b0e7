/*
 * Starts the Canton uprising by turning the city map into live unit tokens. LaunchCantonUprising
 * disables the next-turn and China buttons, then brings out forces in a fixed order: association
 * recruits (or a fallback mob), the gunboat, strike crowds, garrison units and armored trains,
 * police and guard posts, the mechanics' unit and the government guard. It finishes by hiding the
 * district buttons and rebuilding the province's uprising unit list. Each token made here with
 * Instantiate follows one pattern: it is created from UprisingUnitPrefab under CarteCanton and
 * placed at the unit's spawnCoords, the PionUniteVille and the unit are linked both ways through
 * unite and pionInsurrection, and an AI routine is often started. testPoliceLoyalty decides
 * whether a police or guard post turns out.
 */
using Photon.Pun;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Called once to set up the uprising board. Setting pionInsurrection on a unit marks it as
    /// already on the map, and the garrison loops further down rely on that mark to skip units that
    /// already have a token.
    /// </summary>
    public void LaunchCantonUprising()
    {
        // Resets the Shameen zone to full scale so it shows on the uprising map.
        SetUpAssociations.setup.ZONE_Shameen.transform.localScale =new Vector3 (1f, 1f, 1f);

        SoundManager.manager.PlayUprising();

        // The turn cannot be advanced from here while the uprising is being played; nothing in
        // this method turns the button back on.
        NextTurnResolve.nextTurn.btnNextTurn.interactable = false;

        SetUpAssociations.setup.Canton.RefreshProvinceMap();

        // Fixed zoom level that frames the Canton city map.
        Camera.main.orthographicSize = 16f;

        UprisingManager.manager.BtnChina.GetComponent<Button>().interactable = false;

        //association
        bool SpawnCantonUprising = false;
        // Each association in listeInsurgesCanton whose recruited unit has a controller puts that
        // unit on the map. Associations with no recruit, or with an uncontrolled recruit, add
        // nothing.
        foreach (AssociationManager element in listeInsurgesCanton)
        {
            if (element.unitRecrut1 != null && element.unitRecrut1.Controller != null)
            {
                // A striking association adds twice its vitality to its recruit's manpower; for
                // example, vitalite 15 gives +30.
                if (element.enGreve) { element.unitRecrut1.manpower += element.vitalite * 2; }
                // The unit takes its controller's faction before SetApparence, so the token is
                // drawn in the controller's colours.
                element.unitRecrut1.faction = element.unitRecrut1.Controller.faction;
                element.unitRecrut1.SetApparence();
                GameObject g = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
                g.transform.localPosition = element.unitRecrut1.spawnCoords;
                g.GetComponentInChildren<PionUniteVille>().unite = element.unitRecrut1;
                g.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
                g.GetComponentInChildren<PionUniteVille>().SetUnit();
                element.unitRecrut1.pionInsurrection = g.GetComponentInChildren<PionUniteVille>();
                // Any association unit spawned here sets the flag, which stops the fallback mob
                // below from appearing.
                element.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
                SpawnCantonUprising = true;
            }
        }

        // garbage can insurection
        if (SpawnCantonUprising == false)
        {
            // The first active Communist member in Canton takes control. If there is none, the
            // crowd leaders take control and the unit's faction is left unchanged. This comes
            // before SetApparence so the crowd and its token show the new faction's colours.
            if (Communists.GetListActiveFactionMembersInProvince(SetUpAssociations.setup.Canton).Count > 0)
            {
                SetUpAssociations.setup.CantonUprisingMobC.faction = Communists;
                SetUpAssociations.setup.CantonUprisingMobC.Controller = Communists.GetListActiveFactionMembersInProvince(SetUpAssociations.setup.Canton)[0];
            }
            else
            {
                SetUpAssociations.setup.CantonUprisingMobC.Controller = SetUpAssociations.setup.Crowdleaders;
            }

            SetUpAssociations.setup.CantonUprisingMobC.SetApparence();
            // The fallback mob gets a token in the same way as an association recruit, but no AI
            // routine is started for it here.
            GameObject g = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            g.transform.localPosition = SetUpAssociations.setup.CantonUprisingMobC.spawnCoords;
            g.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.CantonUprisingMobC;
            g.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            g.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.CantonUprisingMobC.pionInsurrection = g.GetComponentInChildren<PionUniteVille>();
        }

        //gunboats
        Dictionary<FactionManager, int> dico = new Dictionary<FactionManager, int>();
        // Every faction starts at 0, so the lookups below find an entry for each faction in the
        // list.
        foreach (FactionManager item in ListManager.manager.GetListFactions())
        {
            dico.Add(item, 0);
        }
        // Keeps, for each faction, the highest gunboat relation held by any of its characters who
        // are alive and still in play. For example, members at 30 and 60 give that faction 60.
        foreach (PnjManager element in ListManager.manager.GetListPersos())
        {
            if (!element.isDead && !element.HorsJeu && SetUpAssociations.setup.CantonGunboats.RelationsInfluenceurs[element] > dico[element.faction])
            {
                dico[element.faction] = SetUpAssociations.setup.CantonGunboats.RelationsInfluenceurs[element];
            }
        }
        // The province owner keeps the gunboat by default.
        FactionManager gunttest = Canton.owner;
        // The owner loses the gunboat only if its best relation is 25 or less.
        if (dico[gunttest] <= 25)
        {
            foreach (FactionManager item in ListManager.manager.GetListFactions())
            {
                // A rival needs at least 75 and must beat the current pick, and the pick is
                // updated as the loop runs. So the strongest rival at 75 or more wins, and on a
                // tie the one earlier in the list wins. For example, owner 20, A 80 and B 90 gives
                // B; owner 20 and A 70 leaves the owner.
                if (item != gunttest && dico[item] > dico[gunttest] && dico[item] >= 75){gunttest = item;}
            }
        }
        // Both the zoomed and zoomed-out icons are switched to the chosen faction's art before the
        // gunboat is shown.
        CantonGunboatOnMap.icone.sprite = gunttest.GunboatIcon;
        CantonGunboatOnMap.imgZoomed = gunttest.GunboatIcon;
        CantonGunboatOnMap.imgZoomedOut = gunttest.ZoomOutIcon;
        CantonGunboatOnMap.gunboatFaction = gunttest;
            
        CantonGunboatOnMap.gameObject.SetActive(true);
        CantonGunboatOnMap.reInitialiserGunboat();

        // The AI drives the gunboat only when its faction is neither the local player's faction
        // nor played by any human.
        if (CantonGunboatOnMap.gunboatFaction != GameSetUp.setup.PJ.faction && GameSetUp.setup.FactionIsPlayedByHuman(CantonGunboatOnMap.gunboatFaction) == false) 
        {
            CantonGunboatOnMap.ActivateGunBoatAI();
        }

        //crowd
        int manpowerCapital = 0;
        // Each striking district adds vitalite × (best relation with the Communists) × 0.1,
        // truncated to an int. For example, vitality 20 and relation 30 give 60. Non-striking
        // districts add nothing.
        if (SetUpAssociations.setup.CantonMainGare.enGreve)     { manpowerCapital += (int)(SetUpAssociations.setup.CantonMainGare.vitalite * SetUpAssociations.setup.CantonMainGare.GetFactionMaxRelation(Communists) * 0.1f); }
        if (SetUpAssociations.setup.CantonHankowGare.enGreve)   { manpowerCapital += (int)(SetUpAssociations.setup.CantonHankowGare.vitalite * SetUpAssociations.setup.CantonHankowGare.GetFactionMaxRelation(Communists) * 0.1f); }
        if (SetUpAssociations.setup.WongshaDistrict.enGreve)    { manpowerCapital += (int)(SetUpAssociations.setup.WongshaDistrict.vitalite * SetUpAssociations.setup.WongshaDistrict.GetFactionMaxRelation(Communists) * 0.1f); }
        if (SetUpAssociations.setup.CantonBundDistrict.enGreve) { manpowerCapital += (int)(SetUpAssociations.setup.CantonBundDistrict.vitalite * SetUpAssociations.setup.CantonBundDistrict.GetFactionMaxRelation(Communists) * 0.1f); }
        if (SetUpAssociations.setup.CantonNewCityDistrict.enGreve) { manpowerCapital += (int)(SetUpAssociations.setup.CantonNewCityDistrict.vitalite * SetUpAssociations.setup.CantonNewCityDistrict.GetFactionMaxRelation(Communists) * 0.1f); }
        if (SetUpAssociations.setup.CantonOldCityDistrict.enGreve) { manpowerCapital += (int)(SetUpAssociations.setup.CantonOldCityDistrict.vitalite * SetUpAssociations.setup.CantonOldCityDistrict.GetFactionMaxRelation(Communists) * 0.1f); }
        if (SetUpAssociations.setup.CantonXiguanDistrict.enGreve)  { manpowerCapital += (int)(SetUpAssociations.setup.CantonXiguanDistrict.vitalite * SetUpAssociations.setup.CantonXiguanDistrict.GetFactionMaxRelation(Communists) * 0.1f); }

        // A crowd appears only when the summed manpower reaches 50; below that these strikes
        // produce no unit.
        if (manpowerCapital >= 50)
        {
            GameObject h = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            h.transform.localPosition = SetUpAssociations.setup.CantonUprisingMob.spawnCoords;
            h.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.CantonUprisingMob;
            h.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            h.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.CantonUprisingMob.pionInsurrection = h.GetComponentInChildren<PionUniteVille>();
            // Manpower is set from the sum, replacing any earlier value, and the crowd is run by
            // the Crowd AI under the crowd leaders as a mob rather than a picket.
            SetUpAssociations.setup.CantonUprisingMob.manpower = manpowerCapital;
            SetUpAssociations.setup.CantonUprisingMob.pionInsurrection.ActivateCraowdAI();
            SetUpAssociations.setup.CantonUprisingMob.Mob = true;
            SetUpAssociations.setup.CantonUprisingMob.Picket = false;
            SetUpAssociations.setup.CantonUprisingMob.Controller = SetUpAssociations.setup.Crowdleaders;
        }

        // Honan is counted on its own with the same formula, and it has its own crowd and its own
        // 50 threshold.
        int manpowerHonan = 0;
        if (SetUpAssociations.setup.CantonHonanDistrict.enGreve) { manpowerHonan += (int)(SetUpAssociations.setup.CantonHonanDistrict.vitalite * SetUpAssociations.setup.CantonHonanDistrict.GetFactionMaxRelation(Communists) * 0.1f); }

        if (manpowerHonan >= 50)
        {
            GameObject i = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            i.transform.localPosition = SetUpAssociations.setup.CantonUprisingMobB.spawnCoords;
            i.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.CantonUprisingMobB;
            i.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            i.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.CantonUprisingMobB.pionInsurrection = i.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.CantonUprisingMobB.manpower = manpowerHonan;
            SetUpAssociations.setup.CantonUprisingMobB.pionInsurrection.ActivateCraowdAI();
            SetUpAssociations.setup.CantonUprisingMobB.Mob = true;
            SetUpAssociations.setup.CantonUprisingMobB.Picket = false;
            SetUpAssociations.setup.CantonUprisingMobB.Controller = SetUpAssociations.setup.Crowdleaders;
        }

        //garrison
        SetUpAssociations.setup.Canton.UpdateGarnison();

        //black gard
        List<PnjManager> tempBlackGuard = UprisingManager.manager.CantonUprisingFaction.GetListActiveFactionMembersInProvince(SetUpAssociations.setup.Canton);
        // The commander for defecting units is the uprising faction's active member in Canton who
        // ranks highest on officer after the descending sort. If there is no such member, it stays
        // null and no unit can defect to it.
        PnjManager officerBlackGard = null;
        if (tempBlackGuard.Count > 0)
        {
            tempBlackGuard = tempBlackGuard.OrderByDescending(op => op.officer).ToList();
            officerBlackGard = tempBlackGuard[0];
        }

        // The loyalty checks below read relations and loyalty from these two Guangzhou army units:
        // a for the first garrison list and b for the second, not from each garrison unit.
        var a = SetUpAssociations.setup.Guangzhou.Armee1Token.unit;
        var b = SetUpAssociations.setup.Guangzhou.Armee2Token.unit;

        //garrison
        foreach (UniteCombattante units in SetUpAssociations.setup.Canton.listGarrisonUnits)
        {
            // A unit is skipped if it already has a token, has no controller or has no manpower
            // left.
            if (units.pionInsurrection == null  && units.Controller != null && units.manpower > 0)
            {
                // Only units belonging to Canton or Guangdong are spawned from this list.
                if (units.province == Canton || units.province == SetUpAssociations.setup.Guangdong)
                {
                    GameObject k = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
                    k.transform.localPosition = units.spawnCoords;
                    k.GetComponentInChildren<PionUniteVille>().unite = units;
                    k.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
                    k.GetComponentInChildren<PionUniteVille>().SetUnit();
                    units.pionInsurrection = k.GetComponentInChildren<PionUniteVille>();

                    // Any unit with armored trains is flagged TrainBlinde and moved from its spawn
                    // point to station spot A, with that spot recorded as its uprising spot.
                    if (units.TrainBlinde || units.armoredTrain > 0)
                    {
                        units.TrainBlinde = true;
                        k.transform.localPosition = SetUpAssociations.setup.Canton.CoordsSpotGareA;
                        units.uprisingSpot = SetUpAssociations.setup.Canton.SpotGareA;
                    }

                    // A defection roll happens only when army a likes the uprising faction more
                    // than 50, has loyalty under 50, and is not already of that faction.
                    if (a.RelationsFactions[UprisingManager.manager.CantonUprisingFaction] > 50 && a.loyaute < 50 && a.faction != UprisingManager.manager.CantonUprisingFaction)
                    {
                        // Random.Range with ints excludes the upper bound, so the roll is 0 to
                        // 100.
                        int testLoyalty = UnityEngine.Random.Range(0, 101);
                        Debug.Log("test loyauté : " + testLoyalty);

                        // The roll must be at most the relation and above the loyalty. For
                        // example, relation 70 and loyalty 30 succeed on rolls 31 to 70, which is
                        // 40 of the 101 values.
                        if (testLoyalty <= a.RelationsFactions[UprisingManager.manager.CantonUprisingFaction] && testLoyalty > a.loyaute)
                        {
                            // An even successful roll hands the unit to the black-guard officer,
                            // with the uprising faction's colours and loyalty 80; this branch
                            // starts no AI routine for the unit.
                            if (testLoyalty % 2 == 0 && officerBlackGard != null)
                            {
                                units.Controller = officerBlackGard;
                                units.faction = UprisingManager.manager.CantonUprisingFaction;
                                units.loyaute = 80;
                                units.SetApparence();
                                Debug.Log("test loyauté : SUCCESS A");
                            }
                            else
                            {
                                // An odd roll, or an even roll with no officer, keeps the unit
                                // loyal but weakened: manpower is halved and rounded down (for
                                // example, 75 becomes 37) and morale drops by 2, never below 0.
                                units.manpower = (int)Mathf.Floor(units.manpower * 0.5f);
                                units.moral -= 2;
                                if (units.moral < 0) { units.moral = 0; }
                                // The army's relation to the uprising faction is copied into the
                                // unit only if the unit has no entry for it yet.
                                if (!units.RelationsFactions.ContainsKey(UprisingManager.manager.CantonUprisingFaction)) { units.RelationsFactions.Add(UprisingManager.manager.CantonUprisingFaction, a.RelationsFactions[UprisingManager.manager.CantonUprisingFaction]); }
                                Debug.Log("test loyauté : SUCCESS B");
                                if (units.TrainBlinde || units.armoredTrain > 0)
                                {
                                    k.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI();
                                }
                                else
                                {
                                    k.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
                                }
                            }
                        }
                        else
                        {
                            // A failed roll leaves the unit as it is; it just gets its normal
                            // train or garrison AI.
                            Debug.Log("test loyauté : DO NOT APPLY ==>" + a.RelationsFactions[UprisingManager.manager.CantonUprisingFaction] + " / " + a.loyaute);
                            if (units.TrainBlinde || units.armoredTrain > 0) { k.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI(); }
                            else { k.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI(); }
                        }
                    }
                    else
                    {
                        // When the conditions for a roll are not met, the unit also gets its
                        // normal AI.
                        Debug.Log("test loyauté : DO NOT APPLY ==>" + a.RelationsFactions[UprisingManager.manager.CantonUprisingFaction] + " / " + a.loyaute);
                        if (units.TrainBlinde || units.armoredTrain > 0) { k.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI(); }
                        else { k.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI(); }
                    }
                }
            }
        }

        // Same pass for the second garrison list, using army b and station spot B.
        foreach (UniteCombattante units in SetUpAssociations.setup.Canton.listGarrisonUnitsB)
        {
            if ( units.pionInsurrection == null && units.Controller != null && units.manpower > 0)
            {
                if (units.province == Canton || units.province == SetUpAssociations.setup.Guangdong)
                {
                    GameObject k = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
                    k.transform.localPosition = units.spawnCoords;
                    k.GetComponentInChildren<PionUniteVille>().unite = units;
                    k.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
                    k.GetComponentInChildren<PionUniteVille>().SetUnit();
                    units.pionInsurrection = k.GetComponentInChildren<PionUniteVille>();

                    if (units.TrainBlinde || units.armoredTrain > 0)
                    {
                        units.TrainBlinde = true;
                        // Armored trains from this list go to station spot B instead of A.
                        k.transform.localPosition = SetUpAssociations.setup.Canton.CoordsSpotGareB;
                        units.uprisingSpot = SetUpAssociations.setup.Canton.SpotGareB;
                    }

                    // The same defection rules as above, read from army b.
                    if (b.RelationsFactions[UprisingManager.manager.CantonUprisingFaction] > 50 && b.loyaute < 50 && b.faction != UprisingManager.manager.CantonUprisingFaction)
                    {
                        int testLoyalty = UnityEngine.Random.Range(0, 101);
                        Debug.Log("test loyauté : " + testLoyalty);

                        if (testLoyalty <= b.RelationsFactions[UprisingManager.manager.CantonUprisingFaction] && testLoyalty > b.loyaute)
                        {
                            if (testLoyalty % 2 == 0 && officerBlackGard != null)
                            {
                                units.Controller = officerBlackGard;
                                units.faction = UprisingManager.manager.CantonUprisingFaction;
                                units.loyaute = 80;
                                units.SetApparence();
                                Debug.Log("test loyauté : SUCCESS A");
                            }
                            else
                            {
                                units.manpower = (int)Mathf.Floor(units.manpower * 0.5f);
                                units.moral -= 2;
                                if (units.moral < 0) { units.moral = 0; }
                                if (!units.RelationsFactions.ContainsKey(UprisingManager.manager.CantonUprisingFaction)) { units.RelationsFactions.Add(UprisingManager.manager.CantonUprisingFaction, b.RelationsFactions[UprisingManager.manager.CantonUprisingFaction]); }
                                Debug.Log("test loyauté : SUCCESS B");
                                if (units.TrainBlinde || units.armoredTrain > 0)
                                {
                                    k.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI();
                                }
                                else
                                {
                                    k.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
                                }
                            }
                        }
                        else
                        {
                            if (units.TrainBlinde || units.armoredTrain > 0) { k.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI(); }
                            else { k.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI(); }
                        }
                    }
                    else
                    {
                        if (units.TrainBlinde || units.armoredTrain > 0) { k.GetComponentInChildren<PionUniteVille>().ActivateArmoredTrainAI(); }
                        else { k.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI(); }
                    }
                }
            }
        }

        // police
        if (SetUpAssociations.setup.Guangdong.playable && SetUpAssociations.setup.Guangzhou.TaxeCollector != null)
        {
            // When Guangdong is playable and has a tax collector, the city police and the
            // ammo-dump garrison follow the tax collector's faction, and Li Jishen's guards follow
            // his faction, before their loyalty is tested.
            SetUpAssociations.setup.PoliceCantonMainPrecinct.Controller = SetUpAssociations.setup.Guangzhou.TaxeCollector;
            SetUpAssociations.setup.PoliceCantonBundPoliceStation.Controller = SetUpAssociations.setup.Guangzhou.TaxeCollector;
            SetUpAssociations.setup.GarrisonCantonAmmodump.Controller = SetUpAssociations.setup.Guangzhou.TaxeCollector;
            SetUpAssociations.setup.GuardsLiJishen.Controller = SetUpAssociations.setup.LiJishen;
            SetUpAssociations.setup.PoliceCantonMainPrecinct.faction = SetUpAssociations.setup.Guangzhou.TaxeCollector.faction;
            SetUpAssociations.setup.PoliceCantonBundPoliceStation.faction = SetUpAssociations.setup.Guangzhou.TaxeCollector.faction;
            SetUpAssociations.setup.GarrisonCantonAmmodump.faction = SetUpAssociations.setup.Guangzhou.TaxeCollector.faction;
            SetUpAssociations.setup.GuardsLiJishen.faction = SetUpAssociations.setup.LiJishen.faction;
            SetUpAssociations.setup.PoliceCantonMainPrecinct.SetApparence();
            SetUpAssociations.setup.PoliceCantonBundPoliceStation.SetApparence();
            SetUpAssociations.setup.GarrisonCantonAmmodump.SetApparence();
            SetUpAssociations.setup.GuardsLiJishen.SetApparence();
        }

        //police
        

        if (testPoliceLoyalty(SetUpAssociations.setup.CantonPoliceStation, Canton, UprisingManager.manager.CantonUprisingFaction) && SetUpAssociations.setup.PoliceCantonMainPrecinct != null && SetUpAssociations.setup.PoliceCantonMainPrecinct.Controller != null && SetUpAssociations.setup.PoliceCantonMainPrecinct.manpower > 0)
        {
            GameObject l = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            l.transform.localPosition = SetUpAssociations.setup.PoliceCantonMainPrecinct.spawnCoords;
            l.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PoliceCantonMainPrecinct;
            l.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            l.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.PoliceCantonMainPrecinct.pionInsurrection = l.GetComponentInChildren<PionUniteVille>();
            l.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
        }

        if (testPoliceLoyalty(SetUpAssociations.setup.CantonBundPoliceStation, Canton, UprisingManager.manager.CantonUprisingFaction) && SetUpAssociations.setup.PoliceCantonBundPoliceStation.Controller != null && SetUpAssociations.setup.PoliceCantonBundPoliceStation.manpower > 0)
        {
            GameObject m = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            m.transform.localPosition = SetUpAssociations.setup.PoliceCantonBundPoliceStation.spawnCoords;
            m.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PoliceCantonBundPoliceStation;
            m.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            m.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.PoliceCantonBundPoliceStation.pionInsurrection = m.GetComponentInChildren<PionUniteVille>();
            m.GetComponentInChildren<PionUniteVille>().ActivateGarrisonAI();
        }

        // The ammo-dump and Li Jishen guard tokens are placed and linked like the others, but no
        // AI routine is started for them here.
        if (testPoliceLoyalty(SetUpAssociations.setup.CantonAmmoDump, Canton, UprisingManager.manager.CantonUprisingFaction) && SetUpAssociations.setup.GarrisonCantonAmmodump.Controller != null && SetUpAssociations.setup.GarrisonCantonAmmodump.manpower > 0)
        {
            GameObject n = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            n.transform.localPosition = SetUpAssociations.setup.GarrisonCantonAmmodump.spawnCoords;
            n.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.GarrisonCantonAmmodump;
            n.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            n.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.GarrisonCantonAmmodump.pionInsurrection = n.GetComponentInChildren<PionUniteVille>();
        }

        //LiJishenHouse
        if (testPoliceLoyalty(SetUpAssociations.setup.LiJishenHouse, Canton, UprisingManager.manager.CantonUprisingFaction) && SetUpAssociations.setup.GuardsLiJishen.Controller != null && SetUpAssociations.setup.GuardsLiJishen.manpower > 0) 
        {
            GameObject o = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            o.transform.localPosition = SetUpAssociations.setup.GuardsLiJishen.spawnCoords;
            o.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.GuardsLiJishen;
            o.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            o.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.GuardsLiJishen.pionInsurrection = o.GetComponentInChildren<PionUniteVille>();
        }

        //mechanics
        if (SetUpAssociations.setup.MechanicsCanton.unitRecrut1 != null && SetUpAssociations.setup.MechanicsCanton.unitRecrut1.Controller != null)
        {
            // The mechanics' recruit gains vitalite × (best relation with its controller's
            // faction) × 0.1, truncated; for example, 10 and 50 give +50.
            SetUpAssociations.setup.MechanicsCanton.unitRecrut1.manpower += (int)(SetUpAssociations.setup.MechanicsCanton.vitalite * SetUpAssociations.setup.MechanicsCanton.GetFactionMaxRelation(SetUpAssociations.setup.MechanicsCanton.unitRecrut1.Controller.faction) * 0.1f);
            SetUpAssociations.setup.MechanicsCanton.unitRecrut1.faction = SetUpAssociations.setup.MechanicsCanton.unitRecrut1.Controller.faction;
            SetUpAssociations.setup.MechanicsCanton.unitRecrut1.SetApparence();
            GameObject p = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            p.transform.localPosition = SetUpAssociations.setup.MechanicsCanton.unitRecrut1.spawnCoords;
            p.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.MechanicsCanton.unitRecrut1;
            p.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            p.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.MechanicsCanton.unitRecrut1.pionInsurrection = p.GetComponentInChildren<PionUniteVille>();
            SetUpAssociations.setup.MechanicsCanton.unitRecrut1.pionInsurrection.ActivateGarrisonAI();
        }

        //taxe collector
        SetUpAssociations.setup.PoliceCantonGovernment.Controller = SetUpAssociations.setup.Guangzhou.TaxeCollector;
        if (SetUpAssociations.setup.Guangzhou.TaxeCollector != null)
        {
            SetUpAssociations.setup.PoliceCantonGovernment.faction = SetUpAssociations.setup.Guangzhou.TaxeCollector.faction;
            SetUpAssociations.setup.PoliceCantonGovernment.SetApparence();
            GameObject o = Instantiate(UprisingUnitPrefab, CarteCanton.transform);
            o.transform.localPosition = SetUpAssociations.setup.PoliceCantonGovernment.spawnCoords;
            o.GetComponentInChildren<PionUniteVille>().unite = SetUpAssociations.setup.PoliceCantonGovernment;
            o.GetComponentInChildren<PionUniteVille>().armypanel = armypanel;
            o.GetComponentInChildren<PionUniteVille>().SetUnit();
            SetUpAssociations.setup.PoliceCantonGovernment.pionInsurrection = o.GetComponentInChildren<PionUniteVille>();
        }

        // The government button is shrunk to half size and kept, while the buttons below are
        // scaled to zero, which hides them without deactivating them.
        SetUpAssociations.setup.GuangzhouGovernment.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1f);

        //annulations

        SetUpAssociations.setup.GuangdongCCPCommittee.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.WongshaDistrict.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.CantonBundDistrict.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.CantonHonanDistrict.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.CantonNewCityDistrict.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.CantonOldCityDistrict.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.CantonXiguanDistrict.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        SetUpAssociations.setup.CantonGunboats.OnMapBtn.transform.localScale = new Vector3(0f, 0f, 1f);

        // Rebuilds the province's uprising unit list after all tokens exist, so it covers every
        // unit spawned above.
        SetUpAssociations.setup.Canton.ListeUnitesUprising = UprisingManager.manager.SetListUnites(SetUpAssociations.setup.Canton, SetUpAssociations.setup.Canton.ListeUnitesUprising);
    }

    /// <summary>
    /// A post is loyal unless its best relation with the rioters is strictly greater than its best
    /// relation with the province owner. Ties count as loyal; for example, owner 40 and rioters 40
    /// gives true, and rioters 41 gives false.
    /// </summary>
    private bool testPoliceLoyalty(AssociationManager association, Province province, FactionManager rioters)
    {
        bool IsLoyal = true;

        int maxRelationLoyal = association.GetFactionMaxRelation(province.owner);

        if (association.GetFactionMaxRelation(rioters) > maxRelationLoyal) { IsLoyal = false; }

        Debug.Log("POLICE LOYALTY CHECK turn" + GameSetUp.setup.Turn + " & " + association + " is loyal?: " + IsLoyal);
        return IsLoyal;
    }
}
