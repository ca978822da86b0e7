/*
 * Sets up three scenario starts on the shared GameSetUp object. Each method fixes Turn and
 * EndTurn, shows the localized date and fills the head-on tips panel when headOnTips allows it. It
 * then changes characters and factions through associationSetup, types the context text into the
 * context panel and resets the China map. The pj string decides which extra dialogues are queued,
 * and in the Hunan scenario which factions go into multifactions. Dialogues are added to
 * ListDialogues before verifierSiNouveauDialogue(true) runs at the end of each method.
 */
using System;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class GameSetUp : MonoBehaviourPunCallbacks
{
    private void SetUpFightForGuangxi(){
        // Turn must be set before the date line, because the date key is built from it: Turn 685
        // gives the key "turn685".
        Turn=685;
        EndTurn=708;
        DateUI.text = I18n.DisplayText("turn"+Turn.ToString());
        // The head-on panel gets scenario-specific title and description keys when headOnTips is
        // true; otherwise it is deactivated.
        if (headOnTips) {
            HeadOnPanel.SetActive(true);
            zoneTexteHeadOnTitle.text = I18n.DisplayText("FightForGuangxiheadontitle");
            zoneTexteHeadOnDescription.text = I18n.DisplayText("FightForGuangxiheadondescription");
        } else {
            HeadOnPanel.SetActive(false);
        }
        associationSetup.LuRongting.HorsJeu = false;
        associationSetup.TanHaoming.HorsJeu = false;
        associationSetup.ShenHongying.HorsJeu = false;
        associationSetup.BaiChongxi.HorsJeu = false;
        // BaiChongxi is the only character here that also gets ActifAsPnJ set to true; the others
        // only have HorsJeu cleared.
        associationSetup.BaiChongxi.ActifAsPnJ = true;
        associationSetup.LiZongren.HorsJeu = false;
        associationSetup.HuangShaohong.HorsJeu = false;
        associationSetup.FactionShenHongying.inGame = true;

        associationSetup.NewGuangxiClique.inGame = true;
        associationSetup.OldGuangxiClique.inGame = true;
        associationSetup.NewGuangxiClique.politicalDepartment = true;
        // The title is assigned directly, but the content only reaches the screen through
        // ContextMachine, so textToType has to be set before Type() is called.
        ContextImage.sprite = WarscenariosPicture;
        ContextPanel.SetActive(true);
        ContextTitre.text = I18n.DisplayText("ContextFightForGuangxi_Title");
        ContextMachine.textToType = I18n.DisplayText("ContextFightForGuangxi_Content");
        ContextMachine.Type();
        // The map is activated and its scale is reset to navigation.ChinaSize before SetCartes
        // runs.
        navigation.CarteChine.SetActive(true);
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();
        // This is called last, so it runs after every flag above has been set.
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }

    private void SetUpYunnanGuangxiWar(){
        Turn=727;
        EndTurn=757;
        DateUI.text = I18n.DisplayText("turn"+Turn.ToString());
        if (headOnTips) {
            HeadOnPanel.SetActive(true);
            zoneTexteHeadOnTitle.text = I18n.DisplayText("YunnanGuangxiheadontitle");
            zoneTexteHeadOnDescription.text = I18n.DisplayText("YunnanGuangxiheadondescription");
        } else {
                HeadOnPanel.SetActive(false);
            }
        // Only these three pj values queue a scenario dialogue; any other pj adds none.
        if (pj=="CliqueYunnan1925") { 
            DialoguesManager.manager.ListDialogues.Add("YUNNANGUANGXIWAR_TangJiyao25");
        } else if (pj=="NewGuangxi1924") {
            DialoguesManager.manager.ListDialogues.Add("YUNNANGUANGXIWAR_HuHanmin25");       
        } else if (pj=="CliqueGuizhou25") {
            DialoguesManager.manager.ListDialogues.Add("YUNNANGUANGXIWAR_PengHanzhang25");       
        }
        associationSetup.ShenHongying.HorsJeu = false;
        associationSetup.BaiChongxi.HorsJeu = false;
        associationSetup.BaiChongxi.ActifAsPnJ = true;
        associationSetup.LiZongren.HorsJeu = false;
        associationSetup.HuangShaohong.HorsJeu = false;
        // BaiChongxi copies LiZongren's faction and subfaction as they stand at this point and is
        // placed in associationSetup.Guangxi.
        associationSetup.BaiChongxi.faction = associationSetup.LiZongren.faction;
        associationSetup.BaiChongxi.subfaction = associationSetup.LiZongren.subfaction;
        associationSetup.BaiChongxi.Localisation=associationSetup.Guangxi;
        associationSetup.TangJiyao.HorsJeu = false;
        associationSetup.LongYun.HorsJeu = false;
        associationSetup.HuRuoyu.HorsJeu = false;
        // ZhangBanghan is set HorsJeu true together with Available true, the reverse of the other
        // characters in this method.
        associationSetup.ZhangBanghan.HorsJeu = true;
        associationSetup.ZhangBanghan.Available = true;
        // WangTianpei, PengHanzhang and ZhouXicheng each get Localisation Guizhou, the subfaction
        // string "factionGuizhou" and HorsJeu false.
        associationSetup.WangTianpei.Localisation = associationSetup.Guizhou;
        associationSetup.WangTianpei.subfaction = "factionGuizhou";
        associationSetup.WangTianpei.HorsJeu = false;
        associationSetup.PengHanzhang.Localisation = associationSetup.Guizhou;
        associationSetup.PengHanzhang.subfaction = "factionGuizhou";
        associationSetup.PengHanzhang.HorsJeu = false;
        // PengHanzhang also receives the "GuizhouGovernor" job.
        associationSetup.PengHanzhang.AddJob("GuizhouGovernor");
        associationSetup.ZhouXicheng.Localisation = associationSetup.Guizhou;
        associationSetup.ZhouXicheng.subfaction = "factionGuizhou";
        associationSetup.ZhouXicheng.HorsJeu = false;
        associationSetup.CliqueYunnan.inGame = true;
        associationSetup.FactionShenHongying.inGame = true;                
        associationSetup.NewGuangxiClique.inGame = true;
        associationSetup.factionGuizhou.inGame = true;                
        associationSetup.NewGuangxiClique.politicalDepartment = true;
        ContextImage.sprite = WarscenariosPicture;
        ContextPanel.SetActive(true);
        ContextTitre.text = I18n.DisplayText("ContextYunnanGuangxi_Title");
        ContextMachine.textToType = I18n.DisplayText("ContextYunnanGuangxi_Content");
        ContextMachine.Type();
        navigation.CarteChine.SetActive(true);
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }

    private void SetUpFalsestartinHunan(){
        Turn=773;
        EndTurn=803;
        DateUI.text=I18n.DisplayText("turn"+Turn.ToString());
        // Bribing and assassinating characters are both switched off for this scenario.
        BribeCharactersEnabled=false;
        AssassinateCharactersEnabled=false;
        // Every character from ListManager is first set HorsJeu true. The assignments below clear
        // it only for the characters this scenario needs, so this loop has to come before them.
        foreach (PnjManager personnage in ListManager.manager.GetListPersos()){
            personnage.HorsJeu = true;
        }
        associationSetup.TangShengzhi.HorsJeu = false;
        associationSetup.TangShengzhi.Available = false;
        associationSetup.TangShengzhi.subfaction = "HunanCCPGMD";
        // Within HunanCCPGMD the characters are split: OuyangQiupu, GuoLiang and TanYankai get
        // HorsJeu true with Available true, while TangShengzhi, XiaXi and LiuWendao get both set
        // to false.
        associationSetup.OuyangQiupu.HorsJeu = true;
        associationSetup.OuyangQiupu.Available = true;
        associationSetup.OuyangQiupu.subfaction = "HunanCCPGMD";
        associationSetup.GuoLiang.HorsJeu = true;
        associationSetup.GuoLiang.Available = true;
        associationSetup.GuoLiang.subfaction = "HunanCCPGMD";
        associationSetup.XiaXi.HorsJeu = false;
        associationSetup.XiaXi.Available = false;
        associationSetup.XiaXi.subfaction = "HunanCCPGMD";
        associationSetup.LiuWendao.HorsJeu = false;
        associationSetup.LiuWendao.Available = false;
        associationSetup.LiuWendao.subfaction = "HunanCCPGMD";
        associationSetup.TanYankai.HorsJeu = true;
        associationSetup.TanYankai.Available = true;
        associationSetup.TanYankai.subfaction = "HunanCCPGMD";
        // For GMD, gentry creation is turned off and peasant-leader creation is turned on.
        associationSetup.GMD.createGentry = false;
        associationSetup.GMD.createPeasantLeader = true;
        associationSetup.ZhaoHengti.HorsJeu = false;
        associationSetup.ZhaoHengti.Available = false;
        // The subfaction string "ZhaoHengti" is shared by ZhaoHengti, HeYaozu and YeKaixin; only
        // ZhaoHengti receives the "HunanGovernor" job.
        associationSetup.ZhaoHengti.subfaction = "ZhaoHengti";
        associationSetup.ZhaoHengti.AddJob("HunanGovernor");
        associationSetup.HeYaozu.HorsJeu = false;
        associationSetup.HeYaozu.Available = false;
        associationSetup.HeYaozu.subfaction = "ZhaoHengti";
        associationSetup.YeKaixin.HorsJeu = false;
        associationSetup.YeKaixin.Available = false;
        associationSetup.YeKaixin.subfaction = "ZhaoHengti";
        associationSetup.GMD.promoteNorthernExpedition = true;
        associationSetup.Communists.promoteNorthernExpedition = true;
        // When pj is "CCPGMDfalsestart", GMD, Communists and factionTangShengzhi are added to
        // multifactions; for any other pj this method leaves multifactions unchanged.
        if (pj=="CCPGMDfalsestart") {
            multifactions.Add(associationSetup.GMD);
            multifactions.Add(associationSetup.Communists);
            multifactions.Add(associationSetup.factionTangShengzhi);
        }
        associationSetup.factionTangShengzhi.inGame = true;
        associationSetup.factionWuPeifu.inGame = true;
        associationSetup.GMD.politicalDepartment = true;
        // CantonGovernment is made inactive.
        associationSetup.CantonGovernment.isActive = false;        
        // Checking the same pj again queues its opening dialogue and fills the head-on text. There
        // is no else branch, so when headOnTips is false the panel's active state is left as it
        // was.
        if (pj=="CCPGMDfalsestart") {
            DialoguesManager.manager.ListDialogues.Add("HUNANFALSESTARTTangShengzhi_LiuWendao");
            if (headOnTips) {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("MultifactionHunanheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("MultifactionHunanheadondescription");
            }
        }
        // When pj is "ZhaoHengti", a different introductory dialogue is queued and different
        // head-on keys are used; any other pj queues neither dialogue.
        if (pj=="ZhaoHengti") {
            DialoguesManager.manager.ListDialogues.Add("WarlordHunanFalseStartIntrocutory");            
            if (headOnTips) {
                HeadOnPanel.SetActive(true);
                zoneTexteHeadOnTitle.text = I18n.DisplayText("AltShortCutheadontitle");
                zoneTexteHeadOnDescription.text = I18n.DisplayText("AltShortCutheadondescription");
            }
        }
        // This scenario shows ProvincePicture rather than the WarscenariosPicture used by the
        // other two.
        ContextImage.sprite = ProvincePicture;
        ContextPanel.SetActive(true);
        ContextTitre.text = I18n.DisplayText("ContextFalseStartInHunan_Title");
        ContextMachine.textToType = I18n.DisplayText("ContextFalseStartInHunan_Content");
        ContextMachine.Type();
        navigation.CarteChine.SetActive(true);
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();
        // This runs after the pj checks above have added their dialogues to ListDialogues.
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }
}
