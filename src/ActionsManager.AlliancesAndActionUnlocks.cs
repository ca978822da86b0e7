/*
 * Holds diplomacy, travel and suppression rules plus Photon RPC handlers that unlock or remove
 * association actions. ProposeAlliance and ReconnaitreGouvernement change faction state locally,
 * push the result to other clients when PhotonNetwork.IsConnected, and optionally fill the shared
 * DialoguesManager panel with a single choice-B button. SetTravelDistance and TestIfActicistCaught
 * are pure rule checks: the first returns a cost of 1, 2 or 10 and the second may kill the
 * character. The [PunRPC] handlers run on every client that receives them, and most first test the
 * local GameSetUp.setup.PJ.faction.nom so only matching factions apply the change.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{ 
    /// <summary>
    /// Pays 3 Energie and 25 Influence before rolling, so the cost applies whether or not the
    /// alliance succeeds. The chance starts from the faction's relation value toward the target and
    /// adds modifiers. For example, relation 30, diplomat +20, compatibility +5, larger target -10
    /// and a shared government +10 gives 55, so 55 of the 99 possible rolls succeed. The returned
    /// string is always empty.
    /// </summary>
    public string ProposeAlliance(PnjManager pj, FactionManager targetFaction, bool dialogue = true)
    {
        string message = "";

        pj.Energie -= 3;
        pj.Influence -= 25;

        int roll = pj.faction.relationsFaction[targetFaction];

        if (pj.diplomat == true)
        {
            roll += 20;
        }

        // The leader may be null. In that case compatibility is skipped, and the dialogue later
        // hides the portrait and ID block.
        PnjManager targetLeader = targetFaction.GetFactionLeader();

        if(targetLeader != null)
        {
            roll += pj.GetCompatibility(targetLeader, true);
        }

        if(targetFaction.CountFactionManpower() > pj.faction.CountFactionManpower())
        {
            roll -= 10;
        }

        // The two manpower checks leave a gap: from 100000 up to 199999 there is no size modifier
        // either way.
        if (pj.faction.CountFactionManpower() < 100000)
        {
            roll -= 10;
        }

        if (pj.faction.CountFactionManpower() >= 200000)
        {
            roll += 10;
        }

        // Two factions with no recognized government compare as equal here, so they also get the
        // +10.
        if(pj.faction.recognizedGovernment == targetFaction.recognizedGovernment)
        {
            roll += 10;

            // Each of the two capital governments controlled by the proposer adds 20, so
            // controlling both adds 40 on top of the 10.
            if (SetUpAssociations.setup.PekinGovernment.Controller == pj.faction)
            {
                roll += 20;
            }
            
            if (SetUpAssociations.setup.CantonGovernment.Controller == pj.faction)
            {
                roll += 20;
            }
        }
        else if( targetFaction.recognizedGovernment != null)
        {
            roll -= 10;
        }

        // UnityEngine's integer Random.Range excludes the maximum, so rnd is 1 to 99. A roll of 99
        // or more always succeeds, and 0 or less never does.
        int rnd = Random.Range(1, 100);
        bool success = false;

        if(rnd <= roll)
        {
            success = true;

            // The alliance is applied locally first. The RPC then replays SetAlliance on the other
            // clients only, so this client does not apply it twice.
            pj.faction.SetAlliance(targetFaction.nom);

            if (PhotonNetwork.IsConnected)
            {
                pj.faction.photonView.RPC("SetAlliance", RpcTarget.Others, targetFaction.nom);
            }
        }

        if (dialogue)
        {
            DiplomacyManager.diplomacy.SetFactionPanel(targetFaction);
        }

        // Only choice B is shown, and its label differs between success and failure.
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
            if (targetLeader == null)
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
                DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            }
            else
            {
                DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
                DialoguesManager.manager.IdInterlocuteur.SetActive(true);
                DialoguesManager.manager.ImageInterlocuteur.sprite = targetLeader.portraitdialogue;
                DialoguesManager.manager.NomInterlocuteur.text = I18n.DisplayText(targetLeader.nom, true);
                DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip(targetLeader.nom, targetLeader.biographie);
            }

            NavigationManager.manager.TextePanelFondu.text = "";

            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);

            if (success)
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProposeAllianceDoneSuccess", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProposeAllianceBtn", true);
            }
            else
            {
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProposeAllianceDoneEchec", true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProposeAllianceBtnEchec", true);
            }
        }

        // Influence and Argent are sent to all clients, this one included, so every copy of pj
        // holds the deducted values.
        if (PhotonNetwork.IsConnected)
        {
            pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, pj.Influence);
            pj.photonView.RPC("SetArgentPJ", RpcTarget.All, pj.Argent);
        }

        return message;
    }

    /// <summary>
    /// Records gov as joueurFaction's recognized government and gives that government's
    /// first-position holder 100 Influence. Relation changes are applied to
    /// GameSetUp.setup.PJ.faction, not to joueurFaction: +25 toward gov's controller and -50 toward
    /// each other active controller. The returned string is always empty.
    /// </summary>
    public string ReconnaitreGouvernement(FactionManager joueurFaction, GovernmentManager gov, bool dialogue = true)
    {
        string message = "";

        joueurFaction.recognizedGovernment = gov;
        // Position 0 is the one treated as leader. An empty list or an unfilled slot skips the
        // influence bonus.
        if(gov.GovernmentPositions.Count > 0)
        {
            if (gov.GovernmentPositions[0].pj != null)
            {
                PnjManager leader = gov.GovernmentPositions[0].pj;
                leader.Influence += 100;
                if (PhotonNetwork.IsConnected)
                {
                    leader.photonView.RPC("SetInfluencePJ", RpcTarget.All, leader.Influence);
                }
            }
        }
        

        if(gov.Controller != null)
        {
            GameSetUp.setup.PJ.faction.ChangeRelationWithFaction(gov.Controller, 25, true);
        }

        // Every active government held by another controller costs 50 relation; the recognized
        // government's controller is skipped.
        foreach (GovernmentManager gv in ListManager.manager.GetListGovernment())
        {
            // Inactive governments are ignored. If gov has no controller, every active government
            // that has one is penalized, because no controller matches null.
            if(gv.isActive == true)
            {
                if(gv.Controller != null && gv.Controller != gov.Controller)
                {
                    GameSetUp.setup.PJ.faction.ChangeRelationWithFaction(gv.Controller, -50, true);
                }
            }
        }
        
        if (dialogue)
        {
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.GMDCongress;
            NavigationManager.manager.TextePanelFondu.text = "";
            
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReconnaitreGouvernementDone", true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReconnaitreGouvernementBtn", true);

            // Refreshes the diplomacy flags and each government entry so the new recognition shows
            // while the dialogue is open.
            diplotop.RefreshFlagDisplay();
            foreach(GovernmentUI item in diplomanager.ListGovernments)
            {
                item.refresh();
            }
        }

        return message;
    }

    /// <summary>
    /// Measures from GameSetUp.setup.PJ.Localisation. Direct neighbours cost 1 from a town and 2
    /// otherwise, neighbours of neighbours cost 2, and anything further, or a null origin, costs
    /// 10. For example, a town origin adjacent to the destination gives 1.
    /// </summary>
    public int SetTravelDistance(Province destination)
    {
        int distance = 2;
        bool neighbour = false;
        Province origine = GameSetUp.setup.PJ.Localisation;

        if (origine != null)
        {
            foreach (Province c in origine.ProvincesVoisines)
            {
                if (c == destination)
                {
                    neighbour = true;
                    if (origine.isTown)
                    {
                        distance = 1;
                    }
                    else
                    {
                        distance = 2;
                    }

                }
            }
        }

        // Only reached when the destination is not a direct neighbour, so a two-step match never
        // overwrites a direct result of 1.
        if (neighbour == false && origine != null)
        {
            foreach (Province prov in origine.ProvincesVoisines)
            {
                foreach (Province super in prov.ProvincesVoisines)
                {
                    if (super == destination)
                    {
                        neighbour = true;
                        distance = 2;
                    }
                }
            }
        }

        if (neighbour == false)
        {
            distance = 10;
        }

        // Travel among Hong Kong, Canton and Shanghai is fixed at 2 after the graph search. This
        // overrides any 1 or 10 found above for those pairs.
        if (origine == SetUpAssociations.setup.HongKong)
        {
            if (destination == SetUpAssociations.setup.Canton || destination == SetUpAssociations.setup.Shanghai)
            {
                distance = 2;
            }
        }

        if (origine == SetUpAssociations.setup.Canton)
        {
            if (destination == SetUpAssociations.setup.HongKong || destination == SetUpAssociations.setup.Shanghai)
            {
                distance = 2;
            }
        }

        if (origine == SetUpAssociations.setup.Shanghai)
        {
            if (destination == SetUpAssociations.setup.HongKong || destination == SetUpAssociations.setup.Canton)
            {
                distance = 2;
            }
        }

        return distance;
    }

    /// <summary>
    /// Pushes all eighteen province relation values (six social groups for each of three camps) to
    /// every client, one RPC per value. Unlike the other broadcasts here, it has no
    /// PhotonNetwork.IsConnected guard.
    /// </summary>
    public void SetRelationsProvincePRC(Province province)
    {
        province.photonView.RPC("SetRelPaysansKMT", RpcTarget.All, province.rel_kmt_peasants);
        province.photonView.RPC("SetRelWorkersKMT", RpcTarget.All, province.rel_kmt_workers);
        province.photonView.RPC("SetRelFunctionariesKMT", RpcTarget.All, province.rel_kmt_functionaries);
        province.photonView.RPC("SetRelStudentsKMT", RpcTarget.All, province.rel_kmt_students);
        province.photonView.RPC("SetRelMerchantsKMT", RpcTarget.All, province.rel_kmt_merchants);
        province.photonView.RPC("SetRelGentryKMT", RpcTarget.All, province.rel_kmt_gentry);

        province.photonView.RPC("SetRelPaysansCom", RpcTarget.All, province.rel_com_peasants);
        province.photonView.RPC("SetRelWorkersCom", RpcTarget.All, province.rel_com_workers);
        province.photonView.RPC("SetRelFunctionariesCom", RpcTarget.All, province.rel_com_functionaries);
        province.photonView.RPC("SetRelStudentsCom", RpcTarget.All, province.rel_com_students);
        province.photonView.RPC("SetRelMerchantsCom", RpcTarget.All, province.rel_com_merchants);
        province.photonView.RPC("SetRelGentryCom", RpcTarget.All, province.rel_com_gentry);

        province.photonView.RPC("SetRelPaysansWarlords", RpcTarget.All, province.rel_warlords_peasants);
        province.photonView.RPC("SetRelWorkersWarlords", RpcTarget.All, province.rel_warlords_workers);
        province.photonView.RPC("SetRelFunctionariesWarlords", RpcTarget.All, province.rel_warlords_functionaries);
        province.photonView.RPC("SetRelStudentsWarlords", RpcTarget.All, province.rel_warlords_students);
        province.photonView.RPC("SetRelMerchantsWarlords", RpcTarget.All, province.rel_warlords_merchants);
        province.photonView.RPC("SetRelGentryWarlords", RpcTarget.All, province.rel_warlords_gentry);
    }

    /// <summary>
    /// Returns true and resolves the character's death when caught. Outside RadicalSuppression
    /// districts the result is always false.
    /// </summary>
    public bool TestIfActicistCaught(PnjManager pj, ProvinceSpots district)
    {
        bool ismurdered = false;
        int malus = 0;

        if (district.RadicalSuppression)
        {
            // An unallied owner sets the base malus to 1. With no owner, malus stays 0 and the
            // roll below can never be lower, so no capture happens.
            if (district.owner != null && district.owner.CheckAlliance(pj.faction) == false)
            {
                malus = 1;
            }
                
            // All further modifiers need a tax collector and an unallied owner. Without a
            // collector, the malus is at most 1, which still gives no capture.
            if(district.TaxeCollector != null && district.owner != null && district.owner.CheckAlliance(pj.faction) == false)
            {
                if(district.TaxeCollector.police == true)
                {
                    malus = malus + 1;
                }
                if(district.TaxeCollector.spy == true)
                {
                    malus = malus + 1;
                }
                if(district.TaxeCollector.gamgman == true)
                {
                    malus = malus + 1;
                }
                if(district.tradition >= 90)
                {
                    malus = malus + 2;
                }
                else if (district.tradition >= 80)
                {
                    malus = malus + 1;
                }
                // Owner influence from 41 to 49 falls through every branch and changes nothing.
                if(district.GetMediumInfluence(district.owner) >= 75)
                {
                    malus = malus + 2;
                }
                else if (district.GetMediumInfluence(district.owner) >= 50)
                {
                    malus = malus + 1;
                } 
                else if(district.GetMediumInfluence(district.owner) <= 40)
                {
                    malus = malus - 3;
                }
                
                if(pj.paranoiaque == true)
                {
                    malus = malus - 3;
                }
                if(pj.flamboyant == true)
                {
                    malus = malus + 3;
                }
                if(pj.spy == true)
                {
                    malus = malus - 2;
                }
                if(pj.gamgman == true)
                {
                    malus = malus - 2;
                }
                // The order matters: at 75 or more the second branch is taken before the 50 check,
                // so -2 and -1 never stack.
                if(district.GetMediumInfluence(pj.faction) <= 40)
                {
                    malus = malus + 2;
                }
                else if(district.GetMediumInfluence(pj.faction) >= 75)
                {
                    malus = malus - 2;
                }
                else if(district.GetMediumInfluence(pj.faction) >= 50)
                {
                    malus = malus - 1;
                }
            }

            // The roll is 1 to 10 and capture needs roll < malus, so the chance is (malus-1)/10.
            // For example, base 1, police +1, tradition 85 +1, owner influence 60 +1 and own
            // influence 60 -1 gives malus 3, a 20% chance. A malus of 11 or more always captures.
            if (Random.Range(1,11) < malus)
            {
                ismurdered = true;
                pj.ResolveCharactersDeadth("LeaderElimineMartyrRevolution", false);
            }
        }

        return ismurdered;
    }

    #region Rpc Functions

    [PunRPC]
    private void SetActionsHongKongCantonStrike()
    {
        // RPCs reach every client, so this faction test decides which clients apply the strike
        // unlocks locally. Other factions ignore the call.
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            foreach(AssociationManager Hkassocs in SetUpAssociations.setup.HongKong.listAssocs)
            {
                // Only factory associations in each city get a strike started. Hong Kong and
                // Canton use different start methods.
                if(Hkassocs.factory == true)
                {
                    SetUpAssociations.setup.StartHongKongStrike(Hkassocs);
                }
            }
            foreach (AssociationManager Gzassocs in SetUpAssociations.setup.Canton.listAssocs)
            {
                if (Gzassocs.factory == true)
                {
                    SetUpAssociations.setup.StartCantonHongKongStrike(Gzassocs);
                }
            }

            // Three associations get SendDelegatesGuangzhou in their seventh bonus slot.
            // UnSetActionsHongKongCantonStrike later removes that action from every Hong Kong and
            // Canton association.
            SetUpAssociations.setup.SunYatSenUniversity.ActionBonus7 = SetUpAssociations.setup.SendDelegatesGuangzhou;
            SetUpAssociations.setup.HongkongChinaEducationStudy.ActionBonus7 = SetUpAssociations.setup.SendDelegatesGuangzhou;
            SetUpAssociations.setup.ConfuciusSociety.ActionBonus7 = SetUpAssociations.setup.SendDelegatesGuangzhou;
        }
    }

    [PunRPC]
    public void UnSetActionsHongKongCantonStrike()
    {
        foreach (AssociationManager Hkassocs in SetUpAssociations.setup.HongKong.listAssocs)
        {
            Hkassocs.UnsetSpecificAction(SetUpAssociations.setup.OrganizeStrikersAccomodation);
            Hkassocs.UnsetSpecificAction(SetUpAssociations.setup.SendDelegatesGuangzhou);
        }
        foreach (AssociationManager Gzassocs in SetUpAssociations.setup.Canton.listAssocs)
        {
            Gzassocs.UnsetSpecificAction(SetUpAssociations.setup.OrganizeStrikersAccomodation);
            Gzassocs.UnsetSpecificAction(SetUpAssociations.setup.SendDelegatesGuangzhou);
        }
    }

    [PunRPC]
    private void ZhabeiTchonCreated()
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            // Sets the map object's scale to half in x and y. The committee's Action2 slot is
            // cleared so the same creation cannot be offered again. NandaoTchonCreated does the
            // same with Action3.
            ZhabeiTchonOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            JiangsuPartyAffairsCommittee.Action2 = null;
        }
    }

    [PunRPC]
    private void NandaoTchonCreated()
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            NandaoTchonOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            JiangsuPartyAffairsCommittee.Action3 = null;
        }
    }

    [PunRPC]
    private void ShanghaiPropagandaCreated(string pj)
    {
        // This and the following creation handlers each clear one of the committee's bonus slots,
        // matching the building that was created.
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            JiangsuPartyAffairsCommittee.ActionBonus1 = null;
        }
    }

    [PunRPC]
    private void ShanghaiForgeryWorkshopCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            JiangsuPartyAffairsCommittee.ActionBonus2 = null;
        }
    }

    [PunRPC]
    private void ArtificierRevolutionShanghaiCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            JiangsuPartyAffairsCommittee.ActionBonus3 = null;
        }
    }

    [PunRPC]
    private void BicyclettesShanghaiEstafettesCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            JiangsuPartyAffairsCommittee.ActionBonus4 = null;
        }
    }

    [PunRPC]
    private void CreerHopitalClandestinShanghaiCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            JiangsuPartyAffairsCommittee.ActionBonus5 = null;
        }
    }

    [PunRPC]
    private void ArmorWorkshopShanghaiCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            JiangsuPartyAffairsCommittee.ActionBonus7 = null;
        }
    }

    [PunRPC]
    private void EcolesPopUniversiteCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            // Opening popular schools also adds the school-creation action to the Zhabei, Nandao
            // and Pudong districts. The per-district handlers below clear that Action2 and set
            // PopularSchool once a school exists there.
            ShanghaiUniversity.ActionBonus5 = null;

            ZhabeiDistrict.Action2 = CreatePopularSchoolprefab;
            NandaoDistrict.Action2 = CreatePopularSchoolprefab;
            PudongDistrict.Action2 = CreatePopularSchoolprefab;
        }
    }

    [PunRPC]
    private void ZhabeiPopularSchoolCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            ZhabeiDistrict.Action2 = null;
            ZhabeiDistrict.PopularSchool = true;
        }
    }

    [PunRPC]
    private void NandaoPopularSchoolCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            NandaoDistrict.Action2 = null;
            NandaoDistrict.PopularSchool = true;
        }
    }

    [PunRPC]
    private void PudongPopularSchoolCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            PudongDistrict.Action2 = null;
            PudongDistrict.PopularSchool = true;
        }
    }

    [PunRPC]
    private void XiaoshaduPopularSchoolCreated(string pj)
    {
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            // Xiaoshadu is reached through SetUpAssociations.setup and is not among the three
            // districts given the school action above.
            SetUpAssociations.setup.XiaoshaduDistrict.Action2 = null;
            SetUpAssociations.setup.XiaoshaduDistrict.PopularSchool = true;
        }
    }


    [PunRPC]
    private void CreateShanghaiAssembly()
    {
        // This unlock also applies to factionBandeVerte, unlike the other creation handlers here.
        if (GameSetUp.setup.PJ.faction.nom == "factionCommuniste" || GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires" || GameSetUp.setup.PJ.faction.nom == "factionBandeVerte")
        {
            MunicipaliteProvisoireSHanghaiOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            SetUpAssociations.setup.GouvernementMunicipalProvisoirShanghai.MakeArrowBlink();
            SetUpAssociations.setup.JiangsuPartyAffairsCommittee.Action2 = null;
            // Gives PickGovMember to the tenth bonus slot of twenty Shanghai associations and
            // districts.
            SetUpAssociations.setup.BritishAmericanTobacco.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.CommercialPress.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.CompagnieTramwayElectricite.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.NagaiWata.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.NandaoDistrict.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.ToyodaCottonIndustry.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.PudongDistrict.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.FedMarchandsRue.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.FedSalutNat.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.FedTravailleursMarins.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.FedDizainesSalutNat.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.SGTshanghai.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.UniversiteShanghai.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.ZhabeiDistrict.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.ShanghaiChamberOfCommerce.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.GareNordShanghai.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.QuianjiangGuildHQ.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.AnhuiGuildHQ.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.YuyunLodge.ActionBonus10 = SetUpAssociations.setup.PickGovMember;
            SetUpAssociations.setup.XiaoshaduDistrict.ActionBonus10 = SetUpAssociations.setup.PickGovMember;

            // Gives PromotePeoplesAssemblee to the second bonus slot of eleven of those same
            // targets.
            SetUpAssociations.setup.NandaoDistrict.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.PudongDistrict.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.FedMarchandsRue.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.FedSalutNat.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.FedDizainesSalutNat.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.ZhabeiDistrict.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.ShanghaiChamberOfCommerce.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.QuianjiangGuildHQ.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.AnhuiGuildHQ.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.YuyunLodge.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
            SetUpAssociations.setup.XiaoshaduDistrict.ActionBonus2 = SetUpAssociations.setup.PromotePeoplesAssemblee;
        }
    }

    [PunRPC]
    public void WesternHillsImplied()
    {
        // Only factionRevolutionnaires applies this. The Western Hills faction's first bonus
        // action is cleared, and the two guild headquarters are scaled on the map with blinking
        // arrows.
        if (GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            SetUpAssociations.setup.FactionCollinesOuestShanghai.ActionBonus1 = null;
            QuianjiangGuildOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            AnhuiGuildOnMap.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            SetUpAssociations.setup.QuianjiangGuildHQ.MakeArrowBlink();
            SetUpAssociations.setup.AnhuiGuildHQ.MakeArrowBlink();
            
        }
    }

    [PunRPC]
    public void RelocateUniversity(string lieu)
    {
        SetUpAssociations.setup.UniversiteShanghai.InShamble = true;
        SetUpAssociations.setup.UniversiteShanghai.MakeArrowBlink();

        if(lieu == "Zhabei")
        {
            SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localPosition = new Vector3(-0.65f, 4.81f, 0f);
            SetUpAssociations.setup.UniversiteShanghai.InternationalSettlement = false;
        }
        else
        {
            SetUpAssociations.setup.UniversiteShanghai.OnMapBtn.transform.localPosition = new Vector3(-0.726f, 1.013f, 0f);
            SetUpAssociations.setup.UniversiteShanghai.InternationalSettlement = true;
        }
    }


    #endregion
}
