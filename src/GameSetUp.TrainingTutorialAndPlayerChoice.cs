/*
 * Prepares the starting state of a game session. One routine builds the Shanxi practice scenario,
 * one builds the Hunan tutorial, and SetUpPJ turns the player key held in pj into a subFaction
 * value and a controlled character. SetUpPJ first marks every character from listmanager as
 * HorsJeu. It then tests pj against a long run of independent if blocks, and each match sets
 * subFaction and calls a per-character helper or setUpCharacter. Most helpers share one pattern:
 * find the character's GameObject by name, copy its icon into the character button and map
 * influence images, clear its ActifAsPnJ flag, and store its PnjManager in the shared PJ field.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon;
using Photon.Pun;
using Photon.Chat;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine.Serialization;
using TMPro;


public partial class GameSetUp : MonoBehaviourPunCallbacks
{

    //Set up shanxitraining - practice session with Yan Xishan

    void setUpShanxiTraining()
    {
        // Limits the practice session to turns 341 through 444. The turn number also builds the
        // localisation key, so the date label shows the text stored under "turn341".
        Turn = 341;
        EndTurn = 444;
        DateUI.text = I18n.DisplayText("turn" + Turn.ToString());
        // Both hostile character actions are switched on for this practice session, whereas the
        // tutorial switches them off.
        BribeCharactersEnabled = true;
        AssassinateCharactersEnabled = true;

        // Yan Xishan gets HorsJeu and Available both false plus the Shanxi governor job. The three
        // characters below are left HorsJeu and Available but are placed in the same CliqueShanxi
        // subfaction.
        associationSetup.YanXishan.HorsJeu = false;
        associationSetup.YanXishan.Available = false;
        associationSetup.YanXishan.subfaction = "CliqueShanxi";
        associationSetup.YanXishan.AddJob("shanxiGovernor");

        associationSetup.HHKung.HorsJeu = true;
        associationSetup.HHKung.Available = true;
        associationSetup.HHKung.subfaction = "CliqueShanxi";

        associationSetup.ZhaoDaiwen.HorsJeu = true;
        associationSetup.ZhaoDaiwen.Available = true;
        associationSetup.ZhaoDaiwen.subfaction = "CliqueShanxi";

        associationSetup.NanGuixin.HorsJeu = true;
        associationSetup.NanGuixin.Available = true;
        associationSetup.NanGuixin.subfaction = "CliqueShanxi";

        // Only the Shanxi clique faction is flagged in game by this routine.
        associationSetup.FactionShanxiClique.inGame = true;
        // Shows the China map and scales it to navigation.ChinaSize before SetCartes is called.
        navigation.CarteChine.SetActive(true);
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();
        // The dialogue check runs with true after the faction and map state above are in place,
        // the same call the tutorial makes.
        DialoguesManager.manager.verifierSiNouveauDialogue(true);

        // Fills the context panel with a picture, a title and body text. The body goes into
        // ContextMachine.textToType and is displayed only when Type() runs, so it must be assigned
        // before that call.
        ContextImage.sprite = ProvincePicture;
        ContextPanel.SetActive(true);
        ContextTitre.text = I18n.DisplayText("ContextLittleModelChinaYanXishanPractice_Title");
        ContextMachine.textToType = I18n.DisplayText("ContextLittleModelChinaYanXishanPractice");
        ContextMachine.Type();


        // The head-on hint panel opens only when headOnTips is true. When it is false this routine
        // leaves the panel as it was rather than hiding it.
        if (headOnTips == true)
        {
            HeadOnPanel.SetActive(true);
            zoneTexteHeadOnTitle.text = I18n.DisplayText("practicescenarioheadontitle");
            zoneTexteHeadOnDescription.text = I18n.DisplayText("practicescenarioheadondescription");

        }
    }


    //Tutorial scenario

    private void SetUpTutorial()
    {
        // The tutorial runs from turn 786 to 803, and again "turn" plus the number is the date
        // label's localisation key, e.g. "turn786".
        Turn = 786;
        EndTurn = 803;
        DateUI.text = I18n.DisplayText("turn" + Turn.ToString());
        // Bribery and assassination are both disabled for the tutorial.
        BribeCharactersEnabled = false;
        AssassinateCharactersEnabled = false;
        // Tang Shengzhi and Bai Chongxi join the GMD under the TangShengzhi subfaction, and Bai
        // Chongxi is also moved to Hunan. Zhao Hengti keeps his faction but gets a subfaction of
        // his own. All three get HorsJeu and Available false.
        associationSetup.TangShengzhi.HorsJeu = false;
        associationSetup.TangShengzhi.Available = false;
        associationSetup.TangShengzhi.faction = associationSetup.GMD;
        associationSetup.TangShengzhi.subfaction = "TangShengzhi";
        associationSetup.BaiChongxi.Localisation = associationSetup.Hunan;
        associationSetup.BaiChongxi.HorsJeu = false;
        associationSetup.BaiChongxi.Available = false;
        associationSetup.BaiChongxi.faction = associationSetup.GMD;
        associationSetup.BaiChongxi.subfaction = "TangShengzhi";
        associationSetup.ZhaoHengti.HorsJeu = false;
        associationSetup.ZhaoHengti.Available = false;
        associationSetup.ZhaoHengti.subfaction = "ZhaoHengti";
        // Turns on GMD and factionWuPeifu and sets the Canton government inactive.
        associationSetup.GMD.inGame = true;
        associationSetup.factionWuPeifu.inGame = true;
        associationSetup.CantonGovernment.isActive = false;
        // Uses the Hunan map instead of the China map but scales it with the same ChinaSize. The
        // province map is refreshed before SetCartes runs.
        CarteHunan.SetActive(true);
        CarteHunan.transform.localScale = navigation.ChinaSize;
        associationSetup.Hunan.RefreshProvinceMap();
        navigation.SetCartes();
        // Sets the main camera to a fixed orthographic size of 8.
        Camera.main.orthographicSize = 8f;
        // tutorialOn is raised before the dialogue check and before StartTuto, so both run with
        // the tutorial flag already set. StartTuto comes last, after the whole board is prepared.
        tutorialOn = true;
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
        tutomanager.StartTuto();

    }




    /// <summary>
    /// Maps the player choice string pj to a subFaction and a controlled character held in PJ. The
    /// ifs are not chained with else, so every block whose test matches runs, in source order.
    /// Comparisons are exact and case-sensitive, e.g. "gmdshanghai" matches nothing. When pj
    /// matches no key, subFaction and PJ keep whatever they held before, and the HorsJeu loop is
    /// the only effect.
    /// </summary>
    private void SetUpPJ()
    {
        // Runs first, whatever pj holds, and flags every character from the list manager as
        // HorsJeu.
        foreach(PnjManager pnj in listmanager.GetListPersos())
        {
            pnj.HorsJeu = true;
        }
        // SetUpNiuYongjian sets PJ and the icons. Afterwards both NiuYongjian and YuQiaqing
        // receive the GMDshanghai subfaction, but YuQiaqing's ActifAsPnJ is not changed.
        if (pj == "GMDshanghai")
        {
            subFaction = "GMDshanghai";
            SetUpNiuYongjian();
            GameObject.Find("NiuYongjian").GetComponent<PnjManager>().subfaction = "GMDshanghai";
            GameObject.Find("YuQiaqing").GetComponent<PnjManager>().subfaction = "GMDshanghai";

        }
        // This branch sets PJ and two icons itself because SetUpZhouEnlai only clears ActifAsPnJ.
        // ZhouEnlai, WangShouhua and LuoYinong all end with ActifAsPnJ false. ZhaoShiyan only
        // receives the subfaction, and the Canton and HongKong images are not set here.
        if (pj == "CPPShanghai")
        {
            subFaction = "CPPShanghai";
            PJ = GameObject.Find("ZhouEnlai").GetComponent<PnjManager>();
            BtnPersonnage.sprite = GameObject.Find("ZhouEnlai").GetComponent<PnjManager>().icone;
            InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ZhouEnlai").GetComponent<PnjManager>().icone;
            SetUpZhouEnlai();
            SetUpWangShouhua();
            SetUpLuoYinong();
            GameObject.Find("ZhouEnlai").GetComponent<PnjManager>().subfaction = "CPPShanghai";
            GameObject.Find("LuoYinong").GetComponent<PnjManager>().subfaction = "CPPShanghai";
            GameObject.Find("WangShouhua").GetComponent<PnjManager>().subfaction = "CPPShanghai";
            GameObject.Find("ZhaoShiyan").GetComponent<PnjManager>().subfaction = "CPPShanghai";
        }
        // SetUpDuYuesheng sets PJ and all four icons. This branch then only tags DuYuesheng with
        // the subfaction.
        if (pj == "GreenGangShanghai")
        {
            subFaction = "GreenGangShanghai";
            SetUpDuYuesheng();
            GameObject.Find("DuYuesheng").GetComponent<PnjManager>().subfaction = "GreenGangShanghai";

        }
        // The key spells "SunChuenfeng" and reaches the LiBaozhang helper. The stored subFaction
        // is the key itself.
        if (pj == "SunChuenfengShanghai")
        {
            subFaction = "SunChuenfengShanghai";
            SetUpLiBaozhang();
            GameObject.Find("LiBaozhang").GetComponent<PnjManager>().subfaction = "SunChuenfengShanghai";

        }
        // The key and the stored subFaction need not match: "CliqueYunnan1925" stores
        // "CliqueYunnan". Many blocks below rename the same way.
        if (pj == "CliqueYunnan1925")
        {
            subFaction = "CliqueYunnan";
            SetUpTangJiyao();

        }
        if (pj == "OldGuangxi1924")
        {
            subFaction = "OldGuangxi";
            SetUpLuRongting();

        }
        if (pj == "ShenHongyingFaction")
        {
            subFaction = "ShenHongyingFaction";
            SetUpShenHongying();
        }
        if (pj == "NewGuangxi1924")
        {
            subFaction = "NewGuangxiClique";
            SetUpLiZongren24();
        }
        // Chooses the helper by scenario. "NorthernExpedition" goes through
        // setUpCharacter("JiangJieshi"), and any other scenario calls SetUpJiangJieshiRevBase,
        // which reads the XuChongzhi object.
        if (pj == "GMDrevbase")
        {
            subFaction = "GMDGuangzhou";
            if (scenario == "NorthernExpedition")
            {
                setUpCharacter("JiangJieshi");
            }
            else
            {
                SetUpJiangJieshiRevBase();
            }

        }
        // These six single-character keys set no subFaction, so it keeps its prior value. For
        // "WangShouhua" and "ZhouEnlai" the helpers also set neither PJ nor any icon.
        if (pj == "NiuYongjian")
        {
            SetUpNiuYongjian();
        }
        if (pj == "WangShouhua")
        {
            SetUpWangShouhua();
        }
        if (pj == "ZhouEnlai")
        {
            SetUpZhouEnlai();
        }
        if (pj == "DuYuesheng")
        {
            SetUpDuYuesheng();
        }
        if (pj == "BiShusheng")
        {
            SetUpBiShusheng();
        }
        if (pj == "LiBaozhang")
        {
            SetUpLiBaozhang();
        }
        if (pj == "DengBenYin25")
        {
            subFaction = "factionDengBenYin";
            SetUpDengBenYin25();
        }
        if (pj == "CliqueGuizhou25")
        {
            subFaction = "factionGuizhou";
            SetUpWangTianpei();
        }
        // "factionChenJiongming" and "ChenJiongming1920" below end in the same state: subFaction
        // "chenjiongming" and a call to SetUpChenJiongming.
        if (pj == "factionChenJiongming")
        {
            subFaction = "chenjiongming";
            SetUpChenJiongming();
        }
        if (pj == "KominternCCP25")
        {
            subFaction = "KominternCCP25";
            SetUpBorodine();
        }
        if (pj == "YangXiminrevbase")
        {
            subFaction = "factionGMDprotectors";
            SetUpYangXimin();
        }
        if (pj == "TangShengzhi")
        {
            subFaction = "TangShengzhi";
            SetUpTangShengzhi();
        }
        // Reuses the Tang Shengzhi setup, so PJ becomes TangShengzhi. Only the subFaction differs:
        // "HunanCCPGMD" instead of "TangShengzhi".
        if (pj == "CCPGMDfalsestart")
        {
            subFaction = "HunanCCPGMD";
            SetUpTangShengzhi();
        }
        if (pj == "ZhaoHengti")
        {
            subFaction = "ZhaoHengti";
            SetUpZhaoHengti();
        }
        if (pj == "LiHouji")
        {
            subFaction = "LiHouji";
            SetUpLiHouji();
        }
        // Calls the same helper as "OldGuangxi1924" but stores a different subFaction,
        // "Guangxi1920".
        if (pj == "Guangxi1920")
        {
            subFaction = "Guangxi1920";
            SetUpLuRongting();
        }
        if (pj == "ChenJiongming1920")
        {
            subFaction = "chenjiongming";
            SetUpChenJiongming();
        }
        if (pj == "WangWenhua")
        {
            subFaction = "YoungGuizhou";
            SetUpWangWenhua();
        }
        if (pj == "LiuXianshi")
        {
            subFaction = "OldGuizhou";
            SetUpLiuXianshi();
        }
        if (pj == "XiongKewu")
        {
            subFaction = "XiongKewu";
            SetUpXiongKewu();
        }
        if (pj == "LiuCunhou")
        {
            subFaction = "LiuCunhou";
            SetUpLiuCunhou();
        }
        if (pj == "LuChao")
        {
            subFaction = "LuChao";
            SetUpLuChao();
        }
        if (pj == "LiuXiang")
        {
            subFaction = "LiuXiang";
            SetUpLiuXiang();
        }
        if (pj == "GuPinzhen")
        {
            subFaction = "YunnanSichuanArmy";
            SetUpGuPinzhen();
        }
        if (pj == "Hunan1920")
        {
            subFaction = "Hunan1920";
            SetUpTanYankai();
        }
        if (pj == "Jiangxi1920")
        {
            subFaction = "Jiangxi1920";
            SetUpChenGuangyuan();
        }
        if (pj == "SunYatSen")
        {
            subFaction = "GMD1920";
            SetUpSunYatSen();
        }
        if (pj == "YuYouren")
        {
            subFaction = "NationPacifyingArmy";
            SetUpYuYouren();
        }
        if (pj == "GuoJian")
        {
            subFaction = "GuoJian";
            SetUpGuoJian();
        }
        if (pj == "ChenShufan")
        {
            subFaction = "ChenShufan";
            SetUpChenShufan();
        }
        if (pj == "SpiritSoldiers")
        {
            subFaction = "SpiritSoldiers";
            SetUpSpiritSoldiers();
        }
        if (pj == "LiTiancai")
        {
            subFaction = "LiTiancai";
            SetUpLiTiancai();
        }
        if (pj == "YangSen")
        {
            subFaction = "YangSen";
            SetUpYangSen();
        }
        if (pj == "zhiliclique")
        {
            subFaction = "zhiliclique";
            SetUpWuPeifu();
        }
        // Either of the two keys gives the same result. The two blocks that follow also accept two
        // keys each.
        if (pj == "YanXishan1920" || pj == "YanXishan1925")
        {
            subFaction = "CliqueShanxi";
            SetUpYanXishan();
        }
        if (pj == "LuYongxiang")
        {
            subFaction = "CliqueZhejiang";
            SetUpLuYongxiang();
        }
        if (pj == "ZhangZuolin1920" || pj == "Fengtian1925")
        {
            subFaction = "CliqueFengtian";
            SetUpZhangZuolin();
        }
        if (pj == "Ungern" || pj == "Ungern1921")
        {
            subFaction = "Ungern";
            SetUpUngern();
        }
        if (pj == "NortEasternArmy")
        {
            subFaction = "NortEasternArmy";
            SetUpChenYi();
        }
        if (pj == "JaLama")
        {
            subFaction = "JaLama";
            SetUpJaLama();
        }
        // "CCPMMP" and "MPP1921" store the same subFaction, "CCPMMP", but call different setup
        // methods.
        if (pj == "CCPMMP")
        {
            subFaction = "CCPMMP";
            SetUpCCPMMP();
        }
        if (pj == "MPP1921")
        {
            subFaction = "CCPMMP";
            SetUpMMP();
        }
        if (pj == "CCP")
        {
            subFaction = "CCP";
            SetUpCCP();
        }
        if (pj == "YangZengxin")
        {
            subFaction = "YangZengxin";
            setUpYangZengxin();
        }
        if (pj == "MaFuxing")
        {
            subFaction = "MaFuxing";
            setUpMaFuxing();
        }
        if (pj == "KumulKhanate")
        {
            subFaction = "KumulKhanate";
            setUpMaqsudShah();
        }
        if (pj == "OrenburgWhiteRussians")
        {
            subFaction = "OrenburgWhiteRussians";
            setUpAndreiBakich();
        }
        if (pj == "WuTongren")
        {
            subFaction = "WuTongren";
            setUpWuTongren();
        }
        if (pj == "MaLinQi")
        {
            subFaction = "MaLinQi";
            setUpMaLin();
        }
        if (pj == "MaTingyu")
        {
            subFaction = "MaTingyu";
            setUpMaTingyu();
        }
        if (pj == "ZhangGuangjian")
        {
            subFaction = "ZhangGuangjian";
            setUpZhangGuangjian();
        }
        if (pj == "MaFuxiang")
        {
            subFaction = "MaFuxiang";
            setUpMaFuxiang();
        }
        if (pj == "LuHongtao")
        {
            subFaction = "LuHongtao";
            setUpLuHongtao();
        }
        if (pj == "PeiJianzhun")
        {
            subFaction = "PeiJianzhun";
            setUpPeiJianzhun();
        }
        if (pj == "KongFanjin")
        {
            subFaction = "KongFanjin";
            setUpKongFanjin();
        }
        if (pj == "Goloks")
        {
            subFaction = "Goloks";
            setUpKluSdes();
        }
        if (pj == "ChenXialing")
        {
            subFaction = "ChenXialing";
            setUpChenXialing();
        }
        if (pj == "Tibet1920")
        {
            subFaction = "Tibet";
            setUpDalaiLama();
        }
        // From here on most branches go through setUpCharacter with a character name instead of a
        // dedicated helper. The name passed can differ from the key, e.g. "Guominjun" passes
        // "FengYuxiang1925".
        if (pj == "Guominjun")
        {
            subFaction = "Guominjun";
            setUpCharacter("FengYuxiang1925");
        }
        if (pj == "SunChuanfang1925")
        {
            subFaction = "SunChuanfang1925";
            setUpCharacter("SunChuanfang");
        }
        if (pj == "WuPeifu1925")
        {
            subFaction = "WuPeifu1925";
            setUpCharacter("XiaoYaonan");
        }
        if (pj == "LiuZhenhua")
        {
            subFaction = "LiuZhenhua";
            setUpCharacter("LiuZhenhua");
        }
        if (pj == "RedSpears1925")
        {
            subFaction = "RedSpears1925";
            setUpCharacter("LouBaixun");
        }
        if (pj == "Heavenlygate1925")
        {
            subFaction = "Heavenlygate1925";
            setUpCharacter("ZhuHongdeng");
        }


        if (pj == "BigSword1925")
        {
            subFaction = "BigSword1925";
            setUpCharacter("YuZhanghai");
        }
        if (pj == "Anhui1925")
        {
            subFaction = "Anhui1925";
            setUpCharacter("ZhengShiqi");
        }
        // The key "ZhangZongchang" stores the subFaction "CliqueShandong".
        if (pj == "ZhangZongchang")
        {
            subFaction = "CliqueShandong";
            setUpCharacter("ZhangZongchang");
        }
        if (pj == "WuPeifu1925")
        {
            subFaction = "WuPeifu1925";
            setUpCharacter("WuPeifu");
        }
        if (pj == "Mao1927")
        {
            subFaction = "Mao1927";
            setUpCharacter("MaoZedong1927");
        }
        if (pj == "Nanchang1927")
        {
            subFaction = "Nanchang1927";
            SetUpHeLong();
        }
        if (pj == "CCPGuangdong1927")
        {
            subFaction = "CCPGuangdong1927";
            setUpCharacter("ZhangTailei1927");
        }
        if (pj == "CCPHubei1927")
        {
            subFaction = "CCPHubei1927";
            setUpCharacter("FuXiangyi");
        }
        // Later keys can reuse an earlier subFaction: "Golog1927" stores "Goloks", and
        // "Heavenlygate1927" below stores "Heavenlygate1925".
        if (pj == "Golog1927")
        {
            subFaction = "Goloks";
            setUpCharacter("RaloDorje");
        }
        if (pj == "Heavenlygate1927")
        {
            subFaction = "Heavenlygate1925";
            setUpCharacter("HanYuming");
        }
        if (pj == "GMDNanjing")
        {
            subFaction = "GMDNanjing";
            setUpCharacter("LiZongren");
        }
        if (pj == "WangJingwei")
        {
            subFaction = "WangJingwei";
            setUpCharacter("WangJingwei");
        }
        if (pj == "TangShengzhi1927")
        {
            subFaction = "TangShengzhi";
            setUpCharacter("TangShengzhi");
        }
        // Gives the same subFaction and the same setUpCharacter argument as the "Guominjun" block,
        // so the two keys end identically.
        if (pj == "Guominjun1927")
        {
            subFaction = "Guominjun";
            setUpCharacter("FengYuxiang1925");
        }
        if (pj == "Anguojun")
        {
            subFaction = "Anguojun";
            setUpCharacter("ZhangZuolin");
        }
        if (pj == "Guizhou1927")
        {
            subFaction = "ZhouXicheng";
            setUpCharacter("ZhouXicheng");
        }
        if (pj == "Yunnan1927")
        {
            subFaction = "CliqueYunnan";
            setUpCharacter("LongYun");
        }
        if (pj == "TangJiyu")
        {
            subFaction = "TangJiyu";
            setUpCharacter("TangJiyu");
        }
        if (pj == "ZhangRuji")
        {
            subFaction = "ZhangRuji";
            setUpCharacter("ZhangRuji");
        }
        if (pj == "HuRuoyu")
        {
            subFaction = "HuRuoyu";
            setUpCharacter("HuRuoyu");
        }
        if (pj == "LiuWenhui")
        {
            subFaction = "LiuWenhui";
            setUpCharacter("LiuWenhui");
        }
        if (pj == "DengXihou")
        {
            subFaction = "DengXihou";
            setUpCharacter("DengXihou");
        }
        if (pj == "TianSongyao")
        {
            subFaction = "TianSongyao";
            setUpCharacter("TianSongyao");
        }
        if (pj == "LiuChengxun")
        {
            subFaction = "LiuChengxun";
            setUpCharacter("LiuChengxun");
        }
        if (pj == "LiShen")
        {
            subFaction = "LiShen";
            setUpCharacter("LiShen");
        }
        // Shares the "Anguojun" subFaction with the "Anguojun" key but passes "SunChuanfang"
        // instead of "ZhangZuolin".
        if (pj == "Anguojun1927")
        {
            subFaction = "Anguojun";
            setUpCharacter("SunChuanfang");
        }
    }
    /// <summary>
    /// Takes the icon from the Icon_NiuYongjian field rather than the character's icone and sets
    /// all four images: button, Shanghai, Canton and HongKong. It then clears ActifAsPnJ and stores
    /// PJ. GameObject.Find returns only active objects and null otherwise, so if NiuYongjian is
    /// inactive or named differently these calls throw a NullReferenceException.
    /// </summary>
    private void SetUpNiuYongjian()
    {
        BtnPersonnage.sprite = Icon_NiuYongjian;
        InfluencePersonnageCarteShanghai.sprite = Icon_NiuYongjian;
        InfluencePersonnageCarteCanton.sprite = Icon_NiuYongjian;
        InfluencePersonnageCarteHongKong.sprite = Icon_NiuYongjian;
        GameObject.Find("NiuYongjian").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("NiuYongjian").GetComponent<PnjManager>();


    }
    /// <summary>
    /// Only clears ActifAsPnJ and leaves PJ and every icon unchanged, so a caller that needs them
    /// must set them itself.
    /// </summary>
    private void SetUpWangShouhua()
    {

        GameObject.Find("WangShouhua").GetComponent<PnjManager>().ActifAsPnJ = false;
    }

    /// <summary>
    /// Only clears ActifAsPnJ on LuoYinong. It is called from the CPPShanghai branch.
    /// </summary>
    private void SetUpLuoYinong()
    {
        GameObject.Find("LuoYinong").GetComponent<PnjManager>().ActifAsPnJ = false;
    }
    /// <summary>
    /// Only clears ActifAsPnJ. The CPPShanghai branch assigns PJ and the icons from ZhouEnlai
    /// before calling this.
    /// </summary>
    private void SetUpZhouEnlai()
    {
        GameObject.Find("ZhouEnlai").GetComponent<PnjManager>().ActifAsPnJ = false;
    }
    /// <summary>
    /// Copies the character's own icone into all four images, then clears ActifAsPnJ and stores PJ.
    /// Each line calls GameObject.Find again, so every line does a fresh scene search by name.
    /// </summary>
    private void SetUpDuYuesheng()
    {
        BtnPersonnage.sprite = GameObject.Find("DuYuesheng").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("DuYuesheng").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("DuYuesheng").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteHongKong.sprite = GameObject.Find("DuYuesheng").GetComponent<PnjManager>().icone;
        GameObject.Find("DuYuesheng").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("DuYuesheng").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Follows the same four-image pattern. It is reached only through pj "BiShusheng", which sets
    /// no subFaction.
    /// </summary>
    private void SetUpBiShusheng()
    {
        BtnPersonnage.sprite = GameObject.Find("BiShusheng").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("BiShusheng").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("BiShusheng").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteHongKong.sprite = GameObject.Find("BiShusheng").GetComponent<PnjManager>().icone;
        GameObject.Find("BiShusheng").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("BiShusheng").GetComponent<PnjManager>();
    }

    /// <summary>
    /// Follows the same four-image pattern. It is used by both the "SunChuenfengShanghai" and
    /// "LiBaozhang" keys.
    /// </summary>
    private void SetUpLiBaozhang()
    {
        BtnPersonnage.sprite = GameObject.Find("LiBaozhang").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiBaozhang").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiBaozhang").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteHongKong.sprite = GameObject.Find("LiBaozhang").GetComponent<PnjManager>().icone;
        GameObject.Find("LiBaozhang").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("LiBaozhang").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Sets only the button and Shanghai images, so the Canton and HongKong images keep their
    /// earlier sprites.
    /// </summary>
    private void SetUpTangJiyao()
    {
        BtnPersonnage.sprite = GameObject.Find("TangJiyao").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("TangJiyao").GetComponent<PnjManager>().icone;
        GameObject.Find("TangJiyao").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("TangJiyao").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Sets the button, Shanghai and Canton images and leaves HongKong untouched. It is shared by
    /// the "OldGuangxi1924" and "Guangxi1920" keys.
    /// </summary>
    private void SetUpLuRongting()
    {
        BtnPersonnage.sprite = GameObject.Find("LuRongting").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LuRongting").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("LuRongting").GetComponent<PnjManager>().icone;
        GameObject.Find("LuRongting").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("LuRongting").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Follows the three-image pattern (button, Shanghai, Canton) for the ShenHongying object.
    /// </summary>
    private void SetUpShenHongying()
    {
        BtnPersonnage.sprite = GameObject.Find("ShenHongying").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ShenHongying").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("ShenHongying").GetComponent<PnjManager>().icone;
        GameObject.Find("ShenHongying").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("ShenHongying").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Looks up the object named "LiZongren", not "LiZongren24", and applies the three-image
    /// pattern.
    /// </summary>
    private void SetUpLiZongren24()
    {
        BtnPersonnage.sprite = GameObject.Find("LiZongren").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiZongren").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiZongren").GetComponent<PnjManager>().icone;
        GameObject.Find("LiZongren").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("LiZongren").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Every value here comes from the object named "XuChongzhi", so PJ becomes that character's
    /// PnjManager and its icone fills the three images.
    /// </summary>
    private void SetUpJiangJieshiRevBase()
    {
        BtnPersonnage.sprite = GameObject.Find("XuChongzhi").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("XuChongzhi").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("XuChongzhi").GetComponent<PnjManager>().icone;
        GameObject.Find("XuChongzhi").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("XuChongzhi").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Looks up the object named "DengBenYin" and applies the three-image pattern. It is reached by
    /// the "DengBenYin25" key.
    /// </summary>
    private void SetUpDengBenYin25()
    {
        BtnPersonnage.sprite = GameObject.Find("DengBenYin").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("DengBenYin").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("DengBenYin").GetComponent<PnjManager>().icone;
        GameObject.Find("DengBenYin").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("DengBenYin").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to WangTianpei. It is reached by the "CliqueGuizhou25" key.
    /// </summary>
    private void SetUpWangTianpei()
    {
        BtnPersonnage.sprite = GameObject.Find("WangTianpei").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("WangTianpei").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("WangTianpei").GetComponent<PnjManager>().icone;
        GameObject.Find("WangTianpei").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("WangTianpei").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to ChenJiongming. It is reached by both ChenJiongming keys.
    /// </summary>
    private void SetUpChenJiongming()
    {
        BtnPersonnage.sprite = GameObject.Find("ChenJiongming").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ChenJiongming").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("ChenJiongming").GetComponent<PnjManager>().icone;
        GameObject.Find("ChenJiongming").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("ChenJiongming").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to Borodine. It is reached by the "KominternCCP25" key.
    /// </summary>
    private void SetUpBorodine()
    {
        BtnPersonnage.sprite = GameObject.Find("Borodine").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("Borodine").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("Borodine").GetComponent<PnjManager>().icone;
        GameObject.Find("Borodine").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("Borodine").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to YangXimin. It is reached by the "YangXiminrevbase" key.
    /// </summary>
    private void SetUpYangXimin()
    {
        BtnPersonnage.sprite = GameObject.Find("YangXimin").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("YangXimin").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("YangXimin").GetComponent<PnjManager>().icone;
        GameObject.Find("YangXimin").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("YangXimin").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to TangShengzhi and is reached by the "TangShengzhi" and
    /// "CCPGMDfalsestart" keys. "TangShengzhi1927" goes through setUpCharacter instead.
    /// </summary>
    private void SetUpTangShengzhi()
    {
        BtnPersonnage.sprite = GameObject.Find("TangShengzhi").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("TangShengzhi").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("TangShengzhi").GetComponent<PnjManager>().icone;
        GameObject.Find("TangShengzhi").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("TangShengzhi").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Follows the same three-image pattern for the LiuWendao object: it copies the icone, clears
    /// ActifAsPnJ and stores PJ.
    /// </summary>
    private void SetUpLiuWendao()
    {
        BtnPersonnage.sprite = GameObject.Find("LiuWendao").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiuWendao").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiuWendao").GetComponent<PnjManager>().icone;
        GameObject.Find("LiuWendao").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("LiuWendao").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to ZhaoHengti. It is reached by the "ZhaoHengti" key, which
    /// stores the subFaction "ZhaoHengti".
    /// </summary>
    private void SetUpZhaoHengti()
    {
        BtnPersonnage.sprite = GameObject.Find("ZhaoHengti").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("ZhaoHengti").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("ZhaoHengti").GetComponent<PnjManager>().icone;
        GameObject.Find("ZhaoHengti").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("ZhaoHengti").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to LiHouji. It is reached by the "LiHouji" key.
    /// </summary>
    private void SetUpLiHouji()
    {
        BtnPersonnage.sprite = GameObject.Find("LiHouji").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiHouji").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiHouji").GetComponent<PnjManager>().icone;
        GameObject.Find("LiHouji").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("LiHouji").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to WangWenhua. It is reached by the "WangWenhua" key, which
    /// stores "YoungGuizhou".
    /// </summary>
    private void SetUpWangWenhua()
    {
        BtnPersonnage.sprite = GameObject.Find("WangWenhua").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("WangWenhua").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("WangWenhua").GetComponent<PnjManager>().icone;
        GameObject.Find("WangWenhua").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("WangWenhua").GetComponent<PnjManager>();
    }
    /// <summary>
    /// Applies the three-image pattern to LiuXianshi. It is reached by the "LiuXianshi" key, which
    /// stores "OldGuizhou".
    /// </summary>
    private void SetUpLiuXianshi()
    {
        BtnPersonnage.sprite = GameObject.Find("LiuXianshi").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteShanghai.sprite = GameObject.Find("LiuXianshi").GetComponent<PnjManager>().icone;
        InfluencePersonnageCarteCanton.sprite = GameObject.Find("LiuXianshi").GetComponent<PnjManager>().icone;
        GameObject.Find("LiuXianshi").GetComponent<PnjManager>().ActifAsPnJ = false;
        PJ = GameObject.Find("LiuXianshi").GetComponent<PnjManager>();
    }
}
