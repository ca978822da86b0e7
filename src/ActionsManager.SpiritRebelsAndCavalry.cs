/*
 * Runs army actions from dialogues. Each method takes the acting character pj and a combat unit,
 * and always charges pj energy. Depending on the action it also takes influence, partisans or
 * money, and changes the unit, its district spot, the faction or the province. It then returns an
 * empty string. When dialogue is true it also fills DialoguesManager's background, main text and
 * choice buttons through I18n keys and refreshes the army panel. When PhotonNetwork is connected,
 * seven of the methods push the changed values through RPCs, either to All or only to Others,
 * since this client has already set them. DialoguesActions.AiguillageConversation finds these
 * methods by the conversation name, so each must be a public instance method declared here that
 * returns string. It fills the arguments by type: the player's character at position 0, ActiveUnit
 * for the unit, and the declared default for the bool flags, so that path gets dialogue true and
 * quick false.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.SceneManagement;

public partial class ActionsManager : MonoBehaviourPunCallbacks
{
    //  Remplacer les magistrats corrompus
    public string ReplaceEvilMagistrates(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        // Costs 2 energy and gives pj 25 influence and pj's faction 5 weapons;
        // UpdateArsenalInventory runs after Armes changes, so it sees the new count.
        string mystring = "";
        pj.Energie -= 2;
        pj.Influence += 25;
        pj.faction.Armes += 5;
        pj.faction.UpdateArsenalInventory();
        // The spot goes to the unit's faction, not pj's, and the tax collector becomes the unit's
        // controller; owner is null when the unit has no faction.
        unit.provinceSpots.owner = unit.faction;
        unit.provinceSpots.TaxeCollector = unit.Controller;
        // Relations change in two passes: +25 for pj's faction, then -20 for every faction other
        // than the unit's. When pj and the unit share a faction, pj's faction nets +25. When they
        // differ, or the unit has no faction, it is hit by both passes and nets +5 (25 - 20).
        unit.provinceSpots.ChangeRelationWithAllClasses(pj.faction, 25);
        foreach(FactionManager bro in ListManager.manager.GetListFactions()){
            if(bro != unit.faction){
                unit.provinceSpots.ChangeRelationWithAllClasses(bro, -20);
            }
        }
        // A seat of government on the spot passes to pj's faction, whatever faction the unit has.
        if(unit.provinceSpots.SiegeGouvernement != null){
            unit.provinceSpots.SiegeGouvernement.ChangeGovController(pj.faction);
        }
        // Only a provincial capital spot carries the whole province with it, and only when the
        // unit has a faction; SetColor repaints the province afterwards.
        if(unit.provinceSpots.CapitaleProvince && unit.faction != null){
            unit.provinceSpots.province.owner = unit.faction;
            unit.provinceSpots.province.SetColor();
        }

        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.CityGate;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ReplaceEvilMagistratesDone",true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ReplaceEvilMagistratesBtn",true);
        }
        if(PhotonNetwork.IsConnected){
            pj.photonView.RPC("SetInfluencePJ",RpcTarget.All, pj.Influence);
            // owner is null when the unit has no faction, so it is sent only when set;
            // TaxeCollector is dereferenced for its name and must be set before this call.
            if(unit.provinceSpots.owner != null){
                unit.provinceSpots.photonView.RPC("SetOwner", RpcTarget.All, unit.provinceSpots.owner.nom);
            }
            unit.provinceSpots.photonView.RPC("SetTaxeCollector", RpcTarget.All, unit.provinceSpots.TaxeCollector.nom);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        // Runs even when dialogue is false, so the map shows the new owner after silent calls too.
        unit.provinceSpots.RefreshMapDisplay();
        return mystring;
    }

    //Declare Heavenly Kingdom
    public string HeavenlyKingdom(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // Costs 1 energy and 100 influence. Morale and loyalty rise and are then clamped: morale 5
        // + 2 = 7 becomes 6, and loyalty 70 + 50 = 120 becomes 100.
        pj.Energie --;
        pj.Influence -= 100;
        unit.moral += 2;
        if(unit.moral > 6){
            unit.moral = 6;
        }
        unit.loyaute += 50;
        if(unit.loyaute > 100){
            unit.loyaute = 100;
        }
        unit.HeavenlyKingdom = true;
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HeavenlyKingdomDone",true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HeavenlyKingdomBtn",true);
        }
        if(PhotonNetwork.IsConnected){
            unit.photonView.RPC("SetMoral",RpcTarget.All, unit.moral);
            unit.photonView.RPC("SetLoyalty",RpcTarget.All, unit.loyaute);
            unit.photonView.RPC("SetHeavenlyKingdom",RpcTarget.All, unit.HeavenlyKingdom);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        // A unit off the map has no spot, so the refresh is skipped for it.
        if(unit.provinceSpots != null){
            unit.provinceSpots.RefreshMapDisplay();
        }
        return mystring;
    }

    //Spirit Rebels taking over Revolt
    public string SpiritRebelsTakeOverRevolt(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // The 2 energy, 10 partisans and 10 influence are paid before the roll, so they are spent
        // whether or not the takeover works.
        pj.Energie -= 2;
        pj.Partisans -= 10;
        pj.Influence -= 10;
        bool Success = true;
        // randTir is the success chance in percent: a third of the spot's peasant and gentry
        // relations with pj's faction plus its tradition, then trait bonuses and origin penalties.
        // For example, peasants 60, tradition 30 and gentry 45 give floor(135 / 3) = 45. A
        // charismatic pj adds 15 for 60, and an ethnic mismatch then takes 30, leaving 30.
        int randTir = 0;
        if(unit.provinceSpots != null){
            randTir += unit.provinceSpots.PeasantsRelationsFactions[pj.faction];
            randTir += unit.provinceSpots.tradition;
            randTir += unit.provinceSpots.GentryRelationsFactions[pj.faction];
        }
        randTir = (int)Mathf.Floor(randTir * 0.333f);
        if(pj.charismatique){
            randTir += 15;
        }
        if(pj.empathique){
            randTir += 5;
        }
        if(pj.gamgman){
            randTir += 5;
        }
        // Subtracts 10 when pj's province is not the province the unit was raised in.
        if(pj.province != unit.origine){
            randTir -= 10;
        }
        // The next check reads unit.province without a null test, though the block above guards
        // provinceSpots against null.
        if(unit.provinceSpots != null && pj.ethnie != unit.provinceSpots.ethnie){
            randTir -= 30;
        }
        // Being on different sides of the North/South split costs 50, more than all three trait
        // bonuses together (15 + 5 + 5 = 25) can make up.
        if(pj.province != null && pj.province.South != unit.province.South){
            randTir -= 50;
        }
        // Random.Range with ints excludes the upper bound, so the roll is 1 to 99. A chance of 45
        // succeeds on 45 of 99 rolls, a chance of 0 or less never succeeds, and 99 or more always
        // does.
        if(Random.Range(1,100) <= randTir){ //Success
            // On success the unit passes to pj and pj's faction, and SetApparence redraws it for
            // its new owner.
            unit.Controller = pj;
            unit.faction = pj.faction;
            unit.SetApparence();
            if(unit.provinceSpots != null){
                unit.provinceSpots.GentryRelationsFactions[pj.faction] += 20; //Increases relations with the rebels faction
                unit.provinceSpots.PeasantsRelationsFactions[pj.faction] += 20;
                unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
            }
        }else{ // Reduce relations with the rebels factions
            Success = false;
            if(unit.provinceSpots != null){
                unit.provinceSpots.GentryRelationsFactions[pj.faction] -= 5; 
                unit.provinceSpots.PeasantsRelationsFactions[pj.faction] -= 5;
                unit.provinceSpots.SetAllRelationsWithFaction(pj.faction);
            }
        }
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            if(!Success){
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpiritRebelsTakeOverRevoltDoneEchec",true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpiritRebelsTakeOverRevoltBtn",true);
            }else{
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SpiritRebelsTakeOverRevoltDone",true);
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SpiritRebelsTakeOverRevoltBtn",true);
            }
        }
        if(PhotonNetwork.IsConnected){
            // Most values go to Others, since this client set them above; partisans go to All. On
            // failure the unit keeps its previous controller, whose name is what gets sent.
            unit.photonView.RPC("SetController",RpcTarget.Others, unit.Controller.nom);
            unit.photonView.RPC("SetApparence",RpcTarget.Others);
            unit.photonView.RPC("SetLoyalty",RpcTarget.Others, unit.loyaute);
            pj.photonView.RPC("SetInfluencePJ",RpcTarget.Others, pj.Influence);
            pj.photonView.RPC("SetPartisansPJ",RpcTarget.All, pj.Partisans);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        if(unit.provinceSpots != null){
            unit.provinceSpots.RefreshMapDisplay();
        }
        return mystring;
    }

    //Handpick guerrillero
    public string HandpickPeasantFollowers(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // Costs 1 energy and 5 influence. The number of partisans gained starts at 1 and then
        // depends on the unit's loyalty and pj's traits.
        pj.Energie --;
        pj.Influence -= 5;
        // Loyalty tiers add 5 at 100, 3 from 75 and 1 from 50. Paranoid takes 1, flamboyant adds
        // 1, and charisma doubles the total. Loyalty 80 with flamboyant gives 1 + 3 + 1 = 5, and a
        // charismatic pj doubles that to 10. The possible range is 0 to 14.
        int randTir = 1;
        if(unit.loyaute >= 100){
            randTir+=5;
        }else if(unit.loyaute >= 75){
            randTir+=3;
        }else if(unit.loyaute >= 50){
            randTir++;
        }
        if(pj.paranoiaque){
            randTir--;
        }
        if(pj.flamboyant){
            randTir++;
        }
        if(pj.charismatique){
            randTir *= 2;
        }
        // A unit under 100 men yields exactly 1, overriding every bonus including the doubling
        // above.
        if(unit.manpower < 100){
            randTir = 1;
        }
        if(randTir < 0){
            randTir = 1;
        }
        pj.Partisans += randTir;
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The gained count is appended after a space to the done text.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("HandpickPeasantFollowersDone",true)+" "+randTir;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("HandpickPeasantFollowersBtn",true);
        }
        if(PhotonNetwork.IsConnected){
            pj.photonView.RPC("SetPartisansPJ",RpcTarget.All, pj.Partisans);
            pj.photonView.RPC("SetInfluencePJ",RpcTarget.All, pj.Influence);
            unit.photonView.RPC("SetLoyalty",RpcTarget.Others, unit.loyaute);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        return mystring;
    }

    //Recruit New Spirit Warriors
    public string RecruitNewSpiritWarriors(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // Costs 1 energy, 5 influence and 5 partisans for a flat 100 men, with no check on the
        // spot or the unit's state.
        pj.Energie --;
        pj.Influence -= 5;
        pj.Partisans -= 5;
        unit.manpower += 100;
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Minutan;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitNewSpiritWarriorsDone",true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitNewSpiritWarriorsBtn",true);
        }
        if(PhotonNetwork.IsConnected){
            unit.photonView.RPC("SetManpower",RpcTarget.All, unit.manpower);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        if(unit.provinceSpots != null){
            unit.provinceSpots.RefreshMapDisplay();
        }
        return mystring;
    }

    //Moral Indoctrination
    public string MoralIndoctrination(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // Costs 1 energy. Morale drops by 1, floored at 0, unless ProselytizingChristianity has
        // set ChristianSoldiers on the unit, which spares it the loss.
        pj.Energie --;
        if(unit.ChristianSoldiers == false){
            unit.moral--;
            if(unit.moral < 0){
                unit.moral = 0;
            }
        }
        // Loyalty rises by 10, capped at 100, so 95 becomes 100.
        unit.loyaute += 10;
        if(unit.loyaute > 100){
            unit.loyaute = 100;
        }
        bool Opiumfreed = false;
        // Random.Range(1,21) rolls 1 to 20, so an addicted unit is cured on 2 of 20 rolls, or 10
        // percent.
        if(unit.OpiumAddict && Random.Range(1,21) <= 2){
            unit.OpiumAddict = false;
            Opiumfreed = true;
        }
        // The relation gain goes to the unit's faction, not pj's, and only when the unit is on a
        // spot and has a faction.
        if(unit.provinceSpots != null && unit.faction != null){
            unit.provinceSpots.ChangeRelationWithAllClasses(unit.faction, 2);
        }
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("MoralIndoctrinationDone",true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("MoralIndoctrinationBtn",true);
            // The cure note is appended after the main text is set, so it follows it.
            if(Opiumfreed){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("MoralIndoctrinationDoneOpiumFree",true);
            }
        }
        if(PhotonNetwork.IsConnected){
            unit.photonView.RPC("SetLoyalty",RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral",RpcTarget.Others, unit.moral);
            unit.photonView.RPC("SetOpiumAddict",RpcTarget.Others, unit.OpiumAddict);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        return mystring;
    }

    //Proselytizing Christianity
    public string ProselytizingChristianity(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // Costs 2 energy and 25 influence. Morale rises by 2, capped at 6, and loyalty by 20,
        // capped at 100.
        pj.Energie -=2;
        pj.Influence -= 25;
        unit.moral += 2;
        if(unit.moral > 6){
            unit.moral = 6;
        }
        unit.loyaute += 20;
        if(unit.loyaute > 100){
            unit.loyaute = 100;
        }
        // Once this is set, MoralIndoctrination no longer lowers this unit's morale.
        unit.ChristianSoldiers = true;
        // The conversion costs the unit's faction 10 relations with every class of the spot.
        if(unit.provinceSpots != null && unit.faction != null){
            unit.provinceSpots.ChangeRelationWithAllClasses(unit.faction, -10);
        }
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MilitiaTraining;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("ProselytizingChristianityDone",true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("ProselytizingChristianityBtn",true);
        }
        if(PhotonNetwork.IsConnected){
            unit.photonView.RPC("SetLoyalty",RpcTarget.Others, unit.loyaute);
            unit.photonView.RPC("SetMoral",RpcTarget.Others, unit.moral);
            unit.photonView.RPC("SetChristianSoldiers",RpcTarget.Others, unit.ChristianSoldiers);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        return mystring;
    }

    /// <summary>
    /// Moves every bandit gun on the unit's spot into pj's faction arsenal and removes as many
    /// bandits, floored at 0. BanditGuns 40 with 25 Bandits gives +40 Armes and 0 Bandits.
    /// provinceSpots is read without a null test, so the unit must be on a spot, and nothing is
    /// sent over the network.
    /// </summary>
    public string DisarmWhiteRussians(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        int randTir = 0;
        pj.Energie --;
        randTir += unit.provinceSpots.BanditGuns;
        unit.provinceSpots.BanditGuns = 0;
        unit.provinceSpots.Bandits -= randTir;
        if(unit.provinceSpots.Bandits < 0){
            unit.provinceSpots.Bandits = 0;
        }
        pj.faction.Armes += randTir;
        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.WhiteRussians;
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            // The count is appended to the text with no separator.
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DisarmWhiteRussiansDone",true)+randTir;
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DisarmWhiteRussiansBtn",true);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        return mystring;
    }

    /// <summary>
    /// Takes cattle from the unit's spot into the unit. With quick set, the sound still plays
    /// without the dialogue, and the relation penalties and revolt checks are applied at once. The
    /// dialogue path instead ends with a paid choice and an unpaid choice.
    /// </summary>
    public string SeizeLivestock(PnjManager pj, UniteCombattante unit, bool dialogue = true, bool quick = false){
        string mystring = "";
        if(dialogue || quick){
            SoundManager.manager.MakeLambSound();
        }
        pj.Energie --;
        // randTir is the cap on the catch: vitality × 100, scaled by pj's faction's medium
        // influence × 0.025 and rounded up. Vitality 10 and influence 20 give 1000 × 0.5 = 500.
        // Influence 0 gives a cap of 0, so nothing is seized.
        int randTir = unit.provinceSpots.vitalite * 100;
        unit.provinceSpots.GetMediumInfluence(pj.faction);
        randTir = (int)Mathf.Ceil((float)randTir * ((float)unit.provinceSpots.GetMediumInfluence(pj.faction)*0.025f));

        // randTir2 is the raw catch: (vitality + influence) × 5. It adds the full manpower for a
        // cavalry unit, or a fifth of it rounded up for attached cavalry. Vitality 10, influence
        // 20 and a 500-man cavalry unit give 150 + 500 = 650.
        int randTir2 = (unit.provinceSpots.vitalite+unit.provinceSpots.GetMediumInfluence(pj.faction))*5;
        if(unit.Cavalry){
            randTir2 += unit.manpower;
        }else if(unit.AttachedCavalry){
            randTir2 += (int)Mathf.Ceil(unit.manpower*0.2f);
        }
        // A desert spot cuts the catch to a tenth, truncated, and an oasis town then triples it;
        // both apply when a spot is both.
        if(unit.provinceSpots.Desert){
            randTir2 = (int)(randTir2 * 0.1f);
        }
        if(unit.provinceSpots.OasisTown){
            randTir2*=3;
        }
        // Vitality falls by 5 only after both amounts have used the old value.
        unit.provinceSpots.vitalite -= 5;
        if(unit.provinceSpots.vitalite < 0){
            unit.provinceSpots.vitalite = 0;
        }
        // The catch is capped by randTir, so 650 against a cap of 500 yields 500 head.
        if(randTir2 > randTir){
            randTir2 = randTir;
        }
        unit.cattle += randTir2;
        // Only the quick path changes relations here: -5 with every class on the spot and on each
        // neighbouring steppe spot, and each of them is flagged for a revolt check.
        if(quick){
            ProvinceSpots s = unit.provinceSpots;
            s.ChangeRelationWithAllClasses(pj.faction, -5);
            s.checkRevolte = true;
                foreach(ProvinceSpots z in s.GetListSpotsVoisins()){
                if(z.Steppe){
                    z.ChangeRelationWithAllClasses(pj.faction, -5);
                    z.checkRevolte = true;
                }
                }
        }
        
        // A catch of 5 or less shows the no-more-cattle tip, but only when tips are enabled and
        // the action is run with dialogue or quick.
        if(randTir2 <= 5){
            if(dialogue || quick){
                if(GameSetUp.setup.headOnTips){
                GameSetUp.setup.HeadOnPanel.SetActive(true);
                GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("NoMoreCattleheadontitle",true);
                GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("NoMoreCattleheadondescription",true);
                }
            }
        }

        if(dialogue){
            if(unit.provinceSpots.OasisTown){
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Kashgar;
            }else{
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Yourth;
            }
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(false);
            DialoguesActions.conv.ObjetChoixC.SetActive(true);
            if(unit.provinceSpots.OasisTown){
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SeizeLivestockDoneOasis",true)+randTir2;
            }else if(unit.provinceSpots.TibetanHighlands){
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SeizeLivestockTibetanHighlands",true)+randTir2;
            }else{
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("SeizeLivestockDone",true)+randTir2;
            }
            DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("SeizeLivestockDoneb",true);
            // Choice B, the paid one, appears only when pj has 15 money or more; choice C is
            // always shown.
            if(pj.Argent >= 15){
                DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("SeizeLivestockBtnB",true);
                DialoguesActions.conv.ObjetChoixB.SetActive(true);
            }
            DialoguesManager.manager.TexteChoixC.text = I18n.DisplayText("SeizeLivestockBtnC",true);
            DialoguesManager.manager.SetInfobulleB("SeizeLivestockBtnBInfobulle", true);
            DialoguesManager.manager.SetInfobulleC("SeizeLivestockBtnCInfobulle", true);
            // Picking either choice sets a non-empty node code, and AiguillageConversation then
            // closes the dialogue and opens the next queued one.
            DialoguesManager.manager.codeNoeudConversationB = "SeizeLivestockDonePaid";
            DialoguesManager.manager.codeNoeudConversationC = "SeizeLivestockDoneNotPaid";
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        return mystring;
    }

    /// <summary>
    /// Attaches a cavalry regiment: +300 men and the AttachedCavalry flag, which makes
    /// SeizeLivestock count a fifth of the unit's manpower. A spot in a southern province costs 4
    /// energy, 25 influence and 200 money; anywhere else costs 3, 25 and 75. A unit with no spot
    /// pays the lower price, and no RPC is sent.
    /// </summary>
    public string RecruitCavalryRegiment(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        if(unit.provinceSpots != null && unit.provinceSpots.province.South){
            pj.Energie -= 4;
            pj.Influence -= 25;
            pj.Argent -= 200;
        }else{
            pj.Energie -= 3;
            pj.Influence -= 25;
            pj.Argent -= 75;
        }
        unit.AttachedCavalry = true;
        unit.manpower += 300;

        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Cavalry;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            // Hides the speaker portrait and ID and clears the fade text before the cavalry
            // dialogue shows.
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitCavalryRegimentDone",true);
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitCavalryRegimentBtn",true);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        return mystring;
    }

    /// <summary>
    /// Adds horsemen and guns to the unit, with an amount that is rolled and then scaled by the
    /// spot and by pj. A southern province costs 4 energy, 5 influence and 100 money; a steppe spot
    /// costs 1 energy and 5 money; anywhere else costs 2 energy and 100 money.
    /// </summary>
    public string RecruitMoreHorsemen(PnjManager pj, UniteCombattante unit, bool dialogue = true){
        string mystring = "";
        // A unit with no spot has no district to recruit from: nothing is paid or recruited.
        if(unit.provinceSpots == null){
            return mystring;
        }
        if(unit.provinceSpots != null && unit.provinceSpots.province.South){
            pj.Energie -= 4;
            pj.Influence -= 5;
            pj.Argent -= 100;
        }else if(unit.provinceSpots.Steppe){
            pj.Argent -= 5;
            pj.Energie--;
        }else{
            pj.Argent -= 100;
            pj.Energie -= 2;
        }
        int drawback = 0;
        bool calamity = false; bool origine = false;
        // Random.Range with ints rolls 75 to 349, and spots that are neither southern, steppe nor
        // desert double the roll.
        int bonusqualite = Random.Range(75,350);
        if(!unit.provinceSpots.province.South && !unit.provinceSpots.Steppe && !unit.provinceSpots.Desert){
            bonusqualite*=2;
        }
        if(unit.provinceSpots != null){
            // A flood, drought or earthquake halves the amount and adds the calamity note to the
            // text.
            if(unit.provinceSpots.flood || unit.provinceSpots.drough || unit.provinceSpots.hearthquake){
            bonusqualite = (int)(bonusqualite*0.5f);
            calamity = true;
            }
        }
        // Each multiplier below truncates to int. For example, a roll of 200 doubled to 400,
        // peasants at 80 (× 1.5) gives 600, gentry at 10 (× 0.75) gives 450, and a charismatic pj
        // (× 1.5) gives 675.
        if(unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 90){
            bonusqualite = (int)(bonusqualite*1.75f);
        }else if(unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 75){
            bonusqualite = (int)(bonusqualite*1.5f);
        }else if(unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 50){
            bonusqualite = (int)(bonusqualite*1.25f);
        }else if(unit.provinceSpots.PeasantsRelationsFactions[pj.faction] >= 25){
            bonusqualite = (int)(bonusqualite*1.1f);
        }
        if(unit.provinceSpots.GentryRelationsFactions[pj.faction] <= 15){
            bonusqualite = (int)(bonusqualite*0.75f);
        }else if(unit.provinceSpots.GentryRelationsFactions[pj.faction] >= 50){
            bonusqualite = (int)(bonusqualite*1.2f);
        }
        if(unit.DepartementPolitique){
            bonusqualite = (int)(bonusqualite*1.1f);
        }
        if(unit.PropagandaSection){
            bonusqualite = (int)(bonusqualite*1.1f);
        }
        if(unit.AdministrativeSection){
            bonusqualite = (int)(bonusqualite*1.2f);
        }
        if(pj.charismatique){
            bonusqualite = (int)(bonusqualite*1.5f);
        }
        if(pj.pragmatique){
            bonusqualite = (int)(bonusqualite*1.1f);
        }
        // Mongol banner spots halve the amount unless the gentry relation is 75 or more.
        if(unit.provinceSpots.MongolBanner && unit.provinceSpots.GentryRelationsFactions[pj.faction]<75){
            bonusqualite = (int)(bonusqualite*0.5f);
        }
        // The terrain cuts come last: steppe × 0.25, desert × 0.05 and South × 0.2. A roll of 200
        // on a steppe spot with no other modifier gives 50.
        if(unit.provinceSpots.Steppe){
            bonusqualite = (int)(bonusqualite*0.25f);
        }
        if(unit.provinceSpots.Desert){
            bonusqualite = (int)(bonusqualite*0.05f);
        }
        if(unit.provinceSpots != null && unit.provinceSpots.province.South){
            bonusqualite = (int)(bonusqualite*0.2f);
        }
        // Truncation can reach 0 (13 × 0.05 gives 0), and this floor keeps the levy at one man or
        // more.
        if(bonusqualite <= 0){
            bonusqualite = 1;
        }

        bool csuapply = false;
        // Full secondary schooling on a spot that the unit's faction owns adds 10 percent and
        // waives the drawbacks below.
        if(unit.provinceSpots.owner == unit.faction && unit.provinceSpots.progression_SecondarySchooling >= 100){
            csuapply = true;
            bonusqualite = (int)(bonusqualite*1.1f);
        }

        // Outside Mongol banner spots, a levy that is large against the unit's manpower before the
        // addition degrades the unit. Over half of it gives the heavy drawback, and over a fifth
        // gives the light one. With manpower 400, 250 recruits exceed 200 and give the heavy one,
        // while 100 recruits exceed 80 and give the light one.
        if(!unit.provinceSpots.MongolBanner){
            if(bonusqualite > (int)(unit.manpower * 0.5f) && !csuapply){
            drawback = 50;
            unit.qualite-=1;
            if(unit.qualite < 0){
                unit.qualite = 0;
            }
            // On the heavy drawback, the unit's origin is reset to the province it stands in and
            // flagged for the text; a null origin stays null.
            if(unit.origine != null && unit.origine != unit.province){
                unit.origine = unit.province;
                origine = true;
            }
            unit.loyaute -= 10;
            if(unit.loyaute < 0){
                unit.loyaute = 0;
            }
            unit.moral-=2;
            // Morale floors at 1 here, unlike MoralIndoctrination, where it floors at 0.
            if(unit.moral < 1){
                unit.moral = 1;
            }
        }else if(bonusqualite > (int)(unit.manpower*0.2f) && !csuapply){
            drawback = 20;
            unit.qualite-=1;
            if(unit.qualite < 0){
                unit.qualite = 0;
            }
            unit.loyaute -= 5;
            if(unit.loyaute < 0){
                unit.loyaute = 0;
            }
            unit.moral-=1;
            if(unit.moral < 1){
                unit.moral = 1;
            }
        }
        }
        
        // Guns follow the recruits but are limited by the faction's arsenal, so 450 recruits with
        // 300 Armes give 300 guns and leave the arsenal at 0.
        int gunqualite = bonusqualite;
        if(bonusqualite > pj.faction.Armes){
            gunqualite = pj.faction.Armes;
        }
        pj.faction.Armes -= gunqualite;
        if(pj.faction.Armes < 0){
            pj.faction.Armes = 0;
        }
        unit.manpower += bonusqualite;
        unit.guns += gunqualite;

        if(dialogue){
            DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Cavalry;
            DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
            DialoguesManager.manager.IdInterlocuteur.SetActive(false);
            NavigationManager.manager.TextePanelFondu.text = "";
            DialoguesActions.conv.ObjetChoixA.SetActive(false);
            DialoguesActions.conv.ObjetChoixB.SetActive(true);
            DialoguesActions.conv.ObjetChoixC.SetActive(false);
        }
        if(dialogue){
            DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitMoreHorsemenDone",true)+bonusqualite;
            // The South text replaces the done text instead of appending to it; the notes below
            // are appended to whichever text is set.
            if(unit.provinceSpots != null && unit.provinceSpots.province.South){
                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RecruitMoreHorsemenSouth",true)+bonusqualite;
            }
            if(calamity){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitMoreHorsemenCalamity",true);
            }
            if(unit.provinceSpots.Steppe){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitMoreHorsemenSteppe",true);
            }
            if(unit.provinceSpots.MongolBanner && unit.provinceSpots.GentryRelationsFactions[pj.faction]<75){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("RecruitMoreHorsemenMongolPrinces",true);
            }
            // The drawback notes reuse the LeverTroupes text keys.
            if(drawback == 50 && !csuapply){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneE1",true);
            }else if(drawback == 20 && !csuapply){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneE",true);
            }
            if(origine){
                DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("LeverTroupesDoneE1bis",true);
            }
            
            DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RecruitMoreHorsemenBtn",true);
        }
        if(dialogue){
            armypanel.RefreshDetails(unit);
        }
        // Runs even without dialogue; the early return for a null spot is what lets this line
        // dereference provinceSpots without a test.
        unit.provinceSpots.RefreshMapDisplay();
        return mystring;
    }
}
