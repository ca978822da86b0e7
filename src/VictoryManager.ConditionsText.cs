/*
 * Builds the victory-conditions text for the current game and writes it into three text fields:
 * the map panel, the end-screen body and the end-screen title. SetVictoryConditionsText first
 * reads the scenario name from the shared GameSetUp.setup object. It then narrows the choice by
 * the player's faction field or subfaction string and picks one scenario-specific text builder.
 * That builder's result goes to zoneTexteMap and zoneTexteEcranFinal, while the title in every
 * branch comes from VictoryType(). In the Little Model China scenarios the method can also open
 * the shared head-on panel, at most once, guarded by the endgamecheat flag. The method returns
 * whatever the map field holds after the dispatch.
 */
using UnityEngine;
using TMPro;

using UnityEngine.SceneManagement;
using UnityEngine.UI;


//La class VictoryManager permet de définir les conditions de victoires et d'afficher les victoires.

public partial class VictoryManager : MonoBehaviour
{
// C'est la méthode SetVictoryConditionsText() qui permet de determiner les conditions de victoire
// elle met à jours les objets à l'écran qui sont visibles par le joueur, le titre venant de la méthode VictoryType().


    public string SetVictoryConditionsText()
    {
        // Shanghai Uprising

        if (GameSetUp.setup.scenario == "ShanghaiUprising")
        {
            // Shanghai Uprising tests the faction with four separate if statements, not an else-if
            // chain, so every comparison runs. If more than one faction field compared equal to
            // the player's faction, each matching block would write in turn, and the last one's
            // texts would be what remain.
            if (GameSetUp.setup.PJ.faction == Communists)
            {
                // Each matching block calls its text builder twice, once for each target field,
                // instead of reusing one result. Any work inside the builder therefore happens
                // twice per call, and each field holds the output of its own call.
                zoneTexteMap.text = ShanghaiUprising_Communists();

                // The end-screen body is filled by the same builder as the map text, so the map
                // and the final screen show the same conditions.
                zoneTexteEcranFinal.text = ShanghaiUprising_Communists();
                // The title is not chosen per branch. Every block in this method fills it from the
                // same VictoryType() call, so only the body text varies with the branch taken.
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == factionBandeVerte)
            {
                zoneTexteMap.text = ShanghaiUprising_GreenGang();

                zoneTexteEcranFinal.text = ShanghaiUprising_GreenGang();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionSunChuanfang)
            {
                zoneTexteMap.text = ShanghaiUprising_Warlord();

                zoneTexteEcranFinal.text = ShanghaiUprising_Warlord();
                zoneTitreEcranFinal.text = VictoryType();
            }


            // GMD is the last of the four checks. A faction equal to none of them leaves all three
            // fields untouched, and the method then returns the previous map text.
            if (GameSetUp.setup.PJ.faction == GMD)
            {
                zoneTexteMap.text = ShanghaiUprising_GMD();

                zoneTexteEcranFinal.text = ShanghaiUprising_GMD();
                zoneTitreEcranFinal.text = VictoryType();
            }


        }

        // Fight for Guangxi

        else if (GameSetUp.setup.scenario == "FightForGuangxi")
        {
            // Fight for Guangxi also uses independent if statements on the faction field, so every
            // check is evaluated.
            if (GameSetUp.setup.PJ.faction == FactionOldGuangxiClique)
            {
                // The old Guangxi clique, Shen Hongying and the new Guangxi clique all share
                // FightForGuangxi(). A change to that builder alters the text for all three
                // factions here, and also for Shen Hongying in the border war branch below.
                zoneTexteMap.text = FightForGuangxi();

                zoneTexteEcranFinal.text = FightForGuangxi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionShenHongying)
            {
                zoneTexteMap.text = FightForGuangxi();

                zoneTexteEcranFinal.text = FightForGuangxi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionNewGuangxiClique)
            {
                zoneTexteMap.text = FightForGuangxi();

                zoneTexteEcranFinal.text = FightForGuangxi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            // Yunnan and Guizhou get builders of their own. The border war branch reuses both
            // unchanged, and the Guangdong base branch reuses the Guizhou one.
            if (GameSetUp.setup.PJ.faction == FactionYunnan)
            {
                zoneTexteMap.text = FightForGuangxi_Yunnan();

                zoneTexteEcranFinal.text = FightForGuangxi_Yunnan();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionGuizhou)
            {
                zoneTexteMap.text = FightForGuangxi_Guizhou();

                zoneTexteEcranFinal.text = FightForGuangxi_Guizhou();
                zoneTitreEcranFinal.text = VictoryType();
            }


        }

        // Yunnan Guangxi Border War

        else if (GameSetUp.setup.scenario == "YunnanGuangxiWar")
        {
            // The border war branch mostly reuses Fight for Guangxi texts. Shen Hongying still
            // gets FightForGuangxi(), while the new Guangxi clique switches to
            // YunnanGuangxiWarForGuangxi(). No block here tests the old Guangxi clique field, so
            // that faction leaves the fields as they were.
            if (GameSetUp.setup.PJ.faction == FactionShenHongying)
            {
                zoneTexteMap.text = FightForGuangxi();

                zoneTexteEcranFinal.text = FightForGuangxi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionNewGuangxiClique)
            {
                zoneTexteMap.text = YunnanGuangxiWarForGuangxi();

                zoneTexteEcranFinal.text = YunnanGuangxiWarForGuangxi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionYunnan)
            {
                zoneTexteMap.text = FightForGuangxi_Yunnan();

                zoneTexteEcranFinal.text = FightForGuangxi_Yunnan();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.faction == FactionGuizhou)
            {
                zoneTexteMap.text = FightForGuangxi_Guizhou();

                zoneTexteEcranFinal.text = FightForGuangxi_Guizhou();
                zoneTitreEcranFinal.text = VictoryType();
            }


        }

        // Guangdong Revolutionary Base

        else if (GameSetUp.setup.scenario == "RevolutionaryBase1925" || GameSetUp.setup.scenario == "GRBsandboxHistorical")
        {
            // This branch serves the 1925 scenario and its historical sandbox. It is a single
            // else-if chain, so the first match wins and later checks are skipped. Nine faction
            // field comparisons come first. The subfaction string checks further down are only
            // reached when the player's faction equals none of those nine fields.
            if (GameSetUp.setup.PJ.faction == GMD)
            {
                zoneTexteMap.text = GMD_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = GMD_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == Communists)
            {
                zoneTexteMap.text = CCP_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = CCP_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == FactionYunnan)
            {
                zoneTexteMap.text = Yunnan_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = Yunnan_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == FactionGuizhou)
            {
                // Guizhou is given the Fight for Guangxi Guizhou text here rather than a builder
                // named for this scenario.
                zoneTexteMap.text = FightForGuangxi_Guizhou();

                zoneTexteEcranFinal.text = FightForGuangxi_Guizhou();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == FactionNewGuangxiClique)
            {
                // The new Guangxi clique has its own text for this scenario, unlike its shared
                // text in the Fight for Guangxi branch.
                zoneTexteMap.text = Guangxi_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = Guangxi_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == FactionChenJiongming)
            {
                zoneTexteMap.text = ChenJiongming_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = ChenJiongming_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }



            else if (GameSetUp.setup.PJ.faction == FactionfactionDengBenYin)
            {
                zoneTexteMap.text = DengBenYin_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = DengBenYin_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == FactionYangXimin)
            {
                zoneTexteMap.text = YangXimin_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = YangXimin_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == FactionShenHongying)
            {
                // Shen Hongying is the last faction field check in the chain, so it is only
                // reached when the player's faction matched none of the eight earlier fields.
                zoneTexteMap.text = ShenHongying_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = ShenHongying_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Guominjun")
            {
                // From here on the player is matched by subfaction string. C# string equality is
                // ordinal and case-sensitive, so a subfaction spelled or cased differently from
                // these literals falls through every block.
                zoneTexteMap.text = Guominjun_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = Guominjun_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueFengtian")
            {
                // Each single-literal block from here to the spirit soldiers maps one subfaction
                // to a builder made for this scenario. The blocks after that reuse builders shared
                // with other scenarios.
                zoneTexteMap.text = CliqueFengtian_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = CliqueFengtian_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueShanxi")
            {
                zoneTexteMap.text = CliqueShanxi_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = CliqueShanxi_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "SunChuanfang1925")
            {
                zoneTexteMap.text = SunChuanfang1925_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = SunChuanfang1925_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "WuPeifu1925")
            {
                zoneTexteMap.text = WuPeifu1925_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = WuPeifu1925_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "LiuZhenhua")
            {
                zoneTexteMap.text = LiuZhenhua_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = LiuZhenhua_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Anhui1925")
            {
                zoneTexteMap.text = Anhui1925_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = Anhui1925_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "SpiritSoldiers")
            {
                zoneTexteMap.text = SpiritSoldiers_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = SpiritSoldiers_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "BigSword1925" ||
            GameSetUp.setup.PJ.subfaction == "Heavenlygate1925" ||
            GameSetUp.setup.PJ.subfaction == "RedSpears1925")
            {
                // Three subfactions share the BigSword1925 builder. The Northern Expedition and
                // Red Bases branches send the same three names to it too.
                zoneTexteMap.text = BigSword1925_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = BigSword1925_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YangZengxin")
            {
                // YangZengxin gets the sandbox tradition text here and in the Red Bases branch,
                // but gets littlemodelChinaYangZengxin() in the Little Model China branch.
                zoneTexteMap.text = SandboxTradition();

                zoneTexteEcranFinal.text = SandboxTradition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "MaLinQi")
            {
                // This block and those after it reuse Little Model China builders. A change to one
                // of those builders therefore also changes the text shown here for the same
                // subfaction.
                zoneTexteMap.text = littlemodelChinaMaQi();

                zoneTexteEcranFinal.text = littlemodelChinaMaQi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Tibet")
            {
                zoneTexteMap.text = littlemodelChinaTibet();

                zoneTexteEcranFinal.text = littlemodelChinaTibet();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Goloks")
            {
                zoneTexteMap.text = littlemodelChinaGoloks();

                zoneTexteEcranFinal.text = littlemodelChinaGoloks();
                zoneTitreEcranFinal.text = VictoryType();
            }


            else if (GameSetUp.setup.PJ.subfaction == "LiuWenhui" ||
            GameSetUp.setup.PJ.subfaction == "DengXihou" ||
            GameSetUp.setup.PJ.subfaction == "TianSongyao" ||
            GameSetUp.setup.PJ.subfaction == "LiuCunhou" ||
            GameSetUp.setup.PJ.subfaction == "LiuXiang"
            )
            {
                // Five Sichuan subfactions share the Sichuanese Scrum text. In the Little Model
                // China branch, LiuCunhou and LiuXiang go to littlemodelChinaSichuaneseP()
                // instead.
                zoneTexteMap.text = SichuaneseScrumVP();

                zoneTexteEcranFinal.text = SichuaneseScrumVP();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "WuTongren" ||
            GameSetUp.setup.PJ.subfaction == "MaTingyu" ||
            GameSetUp.setup.PJ.subfaction == "MaFuxiang" ||
            GameSetUp.setup.PJ.subfaction == "LuHongtao" ||
            GameSetUp.setup.PJ.subfaction == "KongFanjin"
            )
            {
                // This Gansu list has five names. The Little Model China list adds PeiJianzhun and
                // ZhangGuangjian, and the Red Bases list keeps only three, so the same builder
                // covers a different set of players in each scenario.
                zoneTexteMap.text = littlemodelChinaMinorGansu();

                zoneTexteEcranFinal.text = littlemodelChinaMinorGansu();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YangSen")
            {
                zoneTexteMap.text = littlemodelChinaYangSen();

                zoneTexteEcranFinal.text = littlemodelChinaYangSen();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "LiuChengxun")
            {
                // LiuChengxun is routed to the ChenXialing builder, both here and in the Red Bases
                // branch.
                zoneTexteMap.text = littlemodelChinaChenXialing();

                zoneTexteEcranFinal.text = littlemodelChinaChenXialing();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "KumulKhanate")
            {
                // Only KumulKhanate reaches the Xinjiang builder in this chain, while Little Model
                // China also sends MaFuxing to it. A subfaction matching nothing in this branch
                // leaves every field unwritten.
                zoneTexteMap.text = littlemodelChinaMinorXinjiang();

                zoneTexteEcranFinal.text = littlemodelChinaMinorXinjiang();
                zoneTitreEcranFinal.text = VictoryType();
            }



        }

        else if (GameSetUp.setup.scenario == "SichuaneseScrum")
        {
            // Sichuanese Scrum, the tutorial, Wild Mongolia, the Bacasable scenario and Shanxi
            // Training do not look at the player at all. Every player in them gets the text of one
            // single builder.
            zoneTexteMap.text = SichuaneseScrumVP();

            zoneTexteEcranFinal.text = SichuaneseScrumVP();
            zoneTitreEcranFinal.text = VictoryType();
        }

        else if (GameSetUp.setup.scenario == "Tutorial")
        {
            zoneTexteMap.text = TutoVP();

            zoneTexteEcranFinal.text = TutoVP();
            zoneTitreEcranFinal.text = VictoryType();
        }

        else if (GameSetUp.setup.scenario == "falsestartinHunan")
        {
            // The two Hunan checks are separate if statements. Because they test one string
            // against two different literals, at most one of them can run. Any other subfaction
            // leaves the fields unchanged.
            if (GameSetUp.setup.PJ.subfaction == "HunanCCPGMD")
            {
                zoneTexteMap.text = HunanCCPGMD();

                zoneTexteEcranFinal.text = HunanCCPGMD();
                zoneTitreEcranFinal.text = VictoryType();
            }

            if (GameSetUp.setup.PJ.subfaction == "ZhaoHengti")
            {
                zoneTexteMap.text = HunanZhaoHengti();

                zoneTexteEcranFinal.text = HunanZhaoHengti();
                zoneTitreEcranFinal.text = VictoryType();
            }


        }

        // Little Model China

        else if (GameSetUp.setup.scenario == "littlemodelChina" || GameSetUp.setup.scenario == "LMCsandboxHistorical")
        {


            // Little Model China and its historical sandbox use a subfaction-only else-if chain
            // with no faction field check. The string alone decides, and the first matching
            // literal wins.
            if (GameSetUp.setup.PJ.subfaction == "LiHouji")
            {
                zoneTexteMap.text = littlemodelChinaLiHouji();

                zoneTexteEcranFinal.text = littlemodelChinaLiHouji();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Jiangxi1920")
            {
                zoneTexteMap.text = littlemodelChinaJiangxi1920();

                zoneTexteEcranFinal.text = littlemodelChinaJiangxi1920();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "zhiliclique")
            {
                zoneTexteMap.text = littlemodelChinaZhiliclique();

                zoneTexteEcranFinal.text = littlemodelChinaZhiliclique();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Hunan1920")
            {
                zoneTexteMap.text = littlemodelChinaHunan1920();

                zoneTexteEcranFinal.text = littlemodelChinaHunan1920();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Guangxi1920")
            {
                zoneTexteMap.text = littlemodelChinaGuangxi1920();

                zoneTexteEcranFinal.text = littlemodelChinaGuangxi1920();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "XiongKewu" ||
            GameSetUp.setup.PJ.subfaction == "LiuCunhou" ||
            GameSetUp.setup.PJ.subfaction == "LuChao" ||
            GameSetUp.setup.PJ.subfaction == "LiuXiang"
            )
            {
                // Four Sichuan subfactions share this builder. LiuCunhou and LiuXiang appear here,
                // while in the Guangdong base branch they get the Sichuanese Scrum text.
                zoneTexteMap.text = littlemodelChinaSichuaneseP();

                zoneTexteEcranFinal.text = littlemodelChinaSichuaneseP();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "OldGuizhou")
            {
                zoneTexteMap.text = littlemodelChinaOldGuizhou();

                zoneTexteEcranFinal.text = littlemodelChinaOldGuizhou();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YoungGuizhou")
            {
                zoneTexteMap.text = littlemodelChinaYoungGuizhou();

                zoneTexteEcranFinal.text = littlemodelChinaYoungGuizhou();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YunnanSichuanArmy")
            {
                zoneTexteMap.text = littlemodelChinaYunnanSichuanArmy();

                zoneTexteEcranFinal.text = littlemodelChinaYunnanSichuanArmy();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "FactionShenHongying")
            {
                zoneTexteMap.text = littlemodelChinaFactionShenHongying();

                zoneTexteEcranFinal.text = littlemodelChinaFactionShenHongying();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "FactionHuangShaohong")
            {
                zoneTexteMap.text = littlemodelChinaFactionHuangShaohong();

                zoneTexteEcranFinal.text = littlemodelChinaFactionHuangShaohong();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "chenjiongming")
            {
                zoneTexteMap.text = littlemodelChinachenjiongming();

                zoneTexteEcranFinal.text = littlemodelChinachenjiongming();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueYunnan")
            {
                zoneTexteMap.text = littlemodelChinaCliqueYunnan();

                zoneTexteEcranFinal.text = littlemodelChinaCliqueYunnan();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "GMD1920")
            {
                zoneTexteMap.text = littlemodelChinaGMD1920();

                zoneTexteEcranFinal.text = littlemodelChinaGMD1920();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "NationPacifyingArmy" ||
            GameSetUp.setup.PJ.subfaction == "GuoJian" ||
            GameSetUp.setup.PJ.subfaction == "ChenShufan"
            )
            {
                // Three Shaanxi subfactions share one builder.
                zoneTexteMap.text = littlemodelChinaShaanxiFaction1920();

                zoneTexteEcranFinal.text = littlemodelChinaShaanxiFaction1920();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "LiTiancai")
            {
                zoneTexteMap.text = littlemodelChinaLiTiancai();

                zoneTexteEcranFinal.text = littlemodelChinaLiTiancai();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YangSen")
            {
                // YangSen appears once in this chain and reaches littlemodelChinaYangSen(). The
                // Guangdong base and Red Bases branches send YangSen to the same builder.
                zoneTexteMap.text = littlemodelChinaYangSen();

                zoneTexteEcranFinal.text = littlemodelChinaYangSen();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "SpiritSoldiers")
            {
                zoneTexteMap.text = littlemodelChinaSpiritSoldiers();

                zoneTexteEcranFinal.text = littlemodelChinaSpiritSoldiers();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueShanxi")
            {
                zoneTexteMap.text = littlemodelChinaCliqueShanxi();

                zoneTexteEcranFinal.text = littlemodelChinaCliqueShanxi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueZhejiang")
            {
                zoneTexteMap.text = littlemodelChinaCliqueZhejiang();

                zoneTexteEcranFinal.text = littlemodelChinaCliqueZhejiang();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueFengtian")
            {
                zoneTexteMap.text = littlemodelChinaCliqueFengtian();

                zoneTexteEcranFinal.text = littlemodelChinaCliqueFengtian();
                zoneTitreEcranFinal.text = VictoryType();
            }


            else if (GameSetUp.setup.PJ.subfaction == "JaLama")
            {
                // JaLama, Ungern and NortEasternArmy each map one literal to one builder.
                zoneTexteMap.text = littlemodelChinaJaLama();

                zoneTexteEcranFinal.text = littlemodelChinaJaLama();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Ungern")
            {
                zoneTexteMap.text = littlemodelChinaUngern();

                zoneTexteEcranFinal.text = littlemodelChinaUngern();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "NortEasternArmy")
            {
                zoneTexteMap.text = littlemodelChinaNortEasternArmy();

                zoneTexteEcranFinal.text = littlemodelChinaNortEasternArmy();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CCPMMP")
            {
                // CCPMMP and CCP are distinct literals with distinct builders. The exact string
                // decides between littlemodelChinaCCP() and littlemodelChinaCCPalone().
                zoneTexteMap.text = littlemodelChinaCCP();

                zoneTexteEcranFinal.text = littlemodelChinaCCP();
                zoneTitreEcranFinal.text = VictoryType();
            }
            else if (GameSetUp.setup.PJ.subfaction == "CCP")
            {
                zoneTexteMap.text = littlemodelChinaCCPalone();

                zoneTexteEcranFinal.text = littlemodelChinaCCPalone();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YangZengxin")
            {
                zoneTexteMap.text = littlemodelChinaYangZengxin();

                zoneTexteEcranFinal.text = littlemodelChinaYangZengxin();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "OrenburgWhiteRussians")
            {
                zoneTexteMap.text = littlemodelChinaOrenburgWhiteRussians();

                zoneTexteEcranFinal.text = littlemodelChinaOrenburgWhiteRussians();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "MaFuxing" || GameSetUp.setup.PJ.subfaction == "KumulKhanate")
            {
                // Two subfactions share the Xinjiang builder here, one more than in the other
                // branches that use it.
                zoneTexteMap.text = littlemodelChinaMinorXinjiang();

                zoneTexteEcranFinal.text = littlemodelChinaMinorXinjiang();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "WuTongren" ||
            GameSetUp.setup.PJ.subfaction == "MaTingyu" ||
            GameSetUp.setup.PJ.subfaction == "MaFuxiang" ||
            GameSetUp.setup.PJ.subfaction == "LuHongtao" ||
            GameSetUp.setup.PJ.subfaction == "PeiJianzhun" ||
            GameSetUp.setup.PJ.subfaction == "KongFanjin" ||
            GameSetUp.setup.PJ.subfaction == "ZhangGuangjian"
            )
            {
                // This is the widest Gansu list, with seven names, all sent to
                // littlemodelChinaMinorGansu().
                zoneTexteMap.text = littlemodelChinaMinorGansu();

                zoneTexteEcranFinal.text = littlemodelChinaMinorGansu();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "MaLinQi")
            {
                zoneTexteMap.text = littlemodelChinaMaQi();

                zoneTexteEcranFinal.text = littlemodelChinaMaQi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Goloks")
            {
                zoneTexteMap.text = littlemodelChinaGoloks();

                zoneTexteEcranFinal.text = littlemodelChinaGoloks();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Tibet")
            {
                zoneTexteMap.text = littlemodelChinaTibet();

                zoneTexteEcranFinal.text = littlemodelChinaTibet();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "ChenXialing")
            {
                // ChenXialing gets the builder that LiuChengxun uses in the Guangdong base and Red
                // Bases branches.
                zoneTexteMap.text = littlemodelChinaChenXialing();

                zoneTexteEcranFinal.text = littlemodelChinaChenXialing();
                zoneTitreEcranFinal.text = VictoryType();
            }

            // This check runs after the subfaction chain, whether or not any subfaction matched,
            // and exists only in this scenario branch. All four conditions must hold: VP of at
            // least 17, head-on tips enabled, endgamecheat still false, and a current turn
            // strictly below EndTurn minus 2. For example, with EndTurn 30 the check passes up to
            // turn 27 and fails from turn 28 on.
            if (VP >= 17 && GameSetUp.setup.headOnTips && !endgamecheat && GameSetUp.setup.Turn < GameSetUp.setup.EndTurn - 2)
            {

                // The flag is set before the panel is shown and is never cleared in this method.
                // Later calls therefore fail the endgamecheat test and do not reopen the panel.
                endgamecheat = true;
                // The panel and its title and description fields all belong to the shared
                // GameSetUp.setup object. Both strings come from I18n.DisplayText with a
                // localization key and true as the second argument.
                GameSetUp.setup.HeadOnPanel.SetActive(true);
                GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("EndGameCheatCodesheadontitle", true);
                GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("EndGameCheatCodesheadondescription", true);
            }
        }

        else if (GameSetUp.setup.scenario == "WildMongolia")
        {
            // Wild Mongolia shows one text for every player.
            zoneTexteMap.text = WildMongoliaAll();

            zoneTexteEcranFinal.text = WildMongoliaAll();
            zoneTitreEcranFinal.text = VictoryType();
        }

        else if (GameSetUp.setup.scenario == "Bacasable")
        {
            // The Bacasable builder gives one text for all players. It is also used below for the
            // Guangdong base and Red Bases conquest sandboxes.
            zoneTexteMap.text = Bacasable();

            zoneTexteEcranFinal.text = Bacasable();
            zoneTitreEcranFinal.text = VictoryType();
        }

        //BACASABLES

        else if (GameSetUp.setup.scenario == "LMCsandboxModern" || GameSetUp.setup.scenario == "GRBsandboxModern" || GameSetUp.setup.scenario == "RedBasessandboxModern")
        {
            // The three modern sandbox variants, one per map prefix, share SandboxModernize().
            zoneTexteMap.text = SandboxModernize();

            zoneTexteEcranFinal.text = SandboxModernize();
            zoneTitreEcranFinal.text = VictoryType();
        }


        else if (GameSetUp.setup.scenario == "LMCsandboxModel" || GameSetUp.setup.scenario == "GRBsandboxModel" || GameSetUp.setup.scenario == "RedBasessandboxModel")
        {
            // The three model sandbox variants share SandboxModel().
            zoneTexteMap.text = SandboxModel();

            zoneTexteEcranFinal.text = SandboxModel();
            zoneTitreEcranFinal.text = VictoryType();
        }

        else if (GameSetUp.setup.scenario == "LMCsandboxConquest" || GameSetUp.setup.scenario == "GRBsandboxConquest" || GameSetUp.setup.scenario == "RedBasessandboxConquest")
        {
            // Of the three conquest sandboxes, only the Little Model China one gets
            // SandboxConquest(). The Guangdong base and Red Bases versions take the else path and
            // receive Bacasable().
            if (GameSetUp.setup.scenario == "LMCsandboxConquest")
            {
                zoneTexteMap.text = SandboxConquest();

                zoneTexteEcranFinal.text = SandboxConquest();
                zoneTitreEcranFinal.text = VictoryType();
            }
            else
            {
                zoneTexteMap.text = Bacasable();

                zoneTexteEcranFinal.text = Bacasable();
                zoneTitreEcranFinal.text = VictoryType();
            }

        }

        else if (GameSetUp.setup.scenario == "LMCsandboxTrdition" || GameSetUp.setup.scenario == "GRBsandboxTrdition" || GameSetUp.setup.scenario == "RedBasessandboxTrdition")
        {
            // These literals are compared ordinally, so the stored scenario name must match them
            // exactly, character for character. SandboxTradition() is also reused for YangZengxin
            // in two historical branches.
            zoneTexteMap.text = SandboxTradition();

            zoneTexteEcranFinal.text = SandboxTradition();
            zoneTitreEcranFinal.text = VictoryType();
        }



        //NORTHERN EXPEDITION

        else if (GameSetUp.setup.scenario == "NorthernExpedition")
        {
            // Northern Expedition tests two GMD subfactions before the Communists faction field. A
            // player with either subfaction gets the military text even if their faction also
            // equals Communists.
            if (GameSetUp.setup.PJ.subfaction == "GMDGuangzhou" || GameSetUp.setup.PJ.subfaction == "GMDWuhan")
            {
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.faction == Communists)
            {
                // The Communists get their own text. Most other subfactions listed in this branch
                // share MilitaryNorthernExpedition().
                zoneTexteMap.text = CCP_NorthernExpedition();

                zoneTexteEcranFinal.text = CCP_NorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Guominjun")
            {
                // Guominjun, Fengtian, Shandong, Shanxi, Sun Chuanfang and Wu Peifu all map to the
                // same builder as the two GMD subfactions. This branch thus yields four texts:
                // military, CCP, spirit soldiers and the BigSword group.
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueFengtian")
            {
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueShandong")
            {
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueShanxi")
            {
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "SunChuanfang1925")
            {
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "WuPeifu1925")
            {
                zoneTexteMap.text = MilitaryNorthernExpedition();

                zoneTexteEcranFinal.text = MilitaryNorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "SpiritSoldiers")
            {
                // Spirit soldiers get a Northern Expedition builder here, while the Red Bases
                // branch gives them the Little Model China one.
                zoneTexteMap.text = SpiritSoldiers_NorthernExpedition();

                zoneTexteEcranFinal.text = SpiritSoldiers_NorthernExpedition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "BigSword1925" ||
            GameSetUp.setup.PJ.subfaction == "Heavenlygate1925" ||
            GameSetUp.setup.PJ.subfaction == "RedSpears1925")
            {
                // The BigSword group reuses the Guangdong base builder in this scenario as well.
                zoneTexteMap.text = BigSword1925_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = BigSword1925_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

        }


        else if (GameSetUp.setup.scenario == "ShanxiTraining")
        {
            // Shanxi Training shows one text for every player.
            zoneTexteMap.text = ShanxiTraining();

            zoneTexteEcranFinal.text = ShanxiTraining();
            zoneTitreEcranFinal.text = VictoryType();
        }

        else if (GameSetUp.setup.scenario == "1927RedBases" || GameSetUp.setup.scenario == "RedBasessandboxHistorical")
        {
            // Red Bases and its historical sandbox use one else-if chain on subfaction strings
            // only, so the first matching literal wins.
            if (GameSetUp.setup.PJ.subfaction == "Nanchang1927")
            {
                zoneTexteMap.text = Nanchang1927RedBases();

                zoneTexteEcranFinal.text = Nanchang1927RedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Mao1927" ||
            GameSetUp.setup.PJ.subfaction == "NanchangHunan"
            )
            {
                // Two subfactions share Mao1927RedBases().
                zoneTexteMap.text = Mao1927RedBases();

                zoneTexteEcranFinal.text = Mao1927RedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CCPGuangdong1927")
            {
                zoneTexteMap.text = CCPGuangdong1927RedBases();

                zoneTexteEcranFinal.text = CCPGuangdong1927RedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CCPHubei1927")
            {
                zoneTexteMap.text = CCPHubei1927RedBases();

                zoneTexteEcranFinal.text = CCPHubei1927RedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Goloks")
            {
                // Goloks, Tibet and the spirit soldiers reuse Little Model China builders here.
                zoneTexteMap.text = littlemodelChinaGoloks();

                zoneTexteEcranFinal.text = littlemodelChinaGoloks();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Tibet")
            {
                zoneTexteMap.text = littlemodelChinaTibet();

                zoneTexteEcranFinal.text = littlemodelChinaTibet();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "SpiritSoldiers")
            {
                zoneTexteMap.text = littlemodelChinaSpiritSoldiers();

                zoneTexteEcranFinal.text = littlemodelChinaSpiritSoldiers();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "BigSword1925" ||
            GameSetUp.setup.PJ.subfaction == "Heavenlygate1925" ||
            GameSetUp.setup.PJ.subfaction == "RedSpears1925")
            {
                zoneTexteMap.text = BigSword1925_GuangdongRevolutionaryBase();

                zoneTexteEcranFinal.text = BigSword1925_GuangdongRevolutionaryBase();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "GMDNanjing")
            {
                // GMDNanjing, WangJingwei, TangShengzhi, Guominjun, the Shanxi clique and Anguojun
                // each have a Red Bases builder of their own.
                zoneTexteMap.text = GMDRedBases();

                zoneTexteEcranFinal.text = GMDRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "WangJingwei")
            {
                zoneTexteMap.text = WangJingweiRedBases();

                zoneTexteEcranFinal.text = WangJingweiRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "TangShengzhi")
            {
                zoneTexteMap.text = TangShengzhiRedBases();

                zoneTexteEcranFinal.text = TangShengzhiRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Guominjun")
            {
                zoneTexteMap.text = GuominjunRedBases();

                zoneTexteEcranFinal.text = GuominjunRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueShanxi")
            {
                zoneTexteMap.text = CliqueShanxiRedBases();

                zoneTexteEcranFinal.text = CliqueShanxiRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "Anguojun")
            {
                zoneTexteMap.text = AnguojunRedBases();

                zoneTexteEcranFinal.text = AnguojunRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }


            else if (GameSetUp.setup.PJ.subfaction == "ZhouXicheng" ||
            GameSetUp.setup.PJ.subfaction == "LiShen"
            )
            {
                // ZhouXicheng and LiShen share one builder.
                zoneTexteMap.text = ZhouXichengRedBases();

                zoneTexteEcranFinal.text = ZhouXichengRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YangZengxin")
            {
                zoneTexteMap.text = SandboxTradition();

                zoneTexteEcranFinal.text = SandboxTradition();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "CliqueYunnan" ||
            GameSetUp.setup.PJ.subfaction == "TangJiyu" ||
            GameSetUp.setup.PJ.subfaction == "ZhangRuji" ||
            GameSetUp.setup.PJ.subfaction == "HuRuoyu")
            {
                // Four Yunnan subfactions share YunnanRedBases().
                zoneTexteMap.text = YunnanRedBases();

                zoneTexteEcranFinal.text = YunnanRedBases();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "LiuWenhui" ||
            GameSetUp.setup.PJ.subfaction == "DengXihou" ||
            GameSetUp.setup.PJ.subfaction == "TianSongyao")
            {
                // Three Sichuan subfactions get the Sichuanese Scrum text here, two fewer than the
                // Guangdong base list.
                zoneTexteMap.text = SichuaneseScrumVP();

                zoneTexteEcranFinal.text = SichuaneseScrumVP();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "YangSen")
            {
                zoneTexteMap.text = littlemodelChinaYangSen();

                zoneTexteEcranFinal.text = littlemodelChinaYangSen();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "LiuChengxun")
            {
                zoneTexteMap.text = littlemodelChinaChenXialing();

                zoneTexteEcranFinal.text = littlemodelChinaChenXialing();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "MaTingyu" ||
            GameSetUp.setup.PJ.subfaction == "MaFuxiang" ||
            GameSetUp.setup.PJ.subfaction == "PeiJianzhun"
            )
            {
                // Only three Gansu subfactions are listed in this branch.
                zoneTexteMap.text = littlemodelChinaMinorGansu();

                zoneTexteEcranFinal.text = littlemodelChinaMinorGansu();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "MaLinQi")
            {
                zoneTexteMap.text = littlemodelChinaMaQi();

                zoneTexteEcranFinal.text = littlemodelChinaMaQi();
                zoneTitreEcranFinal.text = VictoryType();
            }

            else if (GameSetUp.setup.PJ.subfaction == "KumulKhanate")
            {
                // KumulKhanate is the last check. An unmatched subfaction leaves all three fields
                // unchanged.
                zoneTexteMap.text = littlemodelChinaMinorXinjiang();

                zoneTexteEcranFinal.text = littlemodelChinaMinorXinjiang();
                zoneTitreEcranFinal.text = VictoryType();
            }

        }

        // The map text doubles as the return value. When a branch ran, it holds the first of that
        // branch's two builder results. When no check matched, it is whatever the map field held
        // before this call, because the method never clears it.
        return zoneTexteMap.text;
    }
}
