/*
 * Sets up a scenario inside GameSetUp. It fixes the first and last turn, then sets the HorsJeu and
 * Available flags and the subfaction of each listed leader, and marks six factions as in game.
 * Last, it opens the context panel, shows the China map and asks the dialogue manager to check for
 * new dialogue. All of this works on shared fields such as associationSetup, navigation and the UI
 * references.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using TMPro;
using System;

public partial class GameSetUp : MonoBehaviourPunCallbacks
{
    private void SetUpSichuaneseScrum()
    {
        // The scenario runs from turn 341 to 361, a span of 20 turns; the date label uses the key
        // "turn" plus the number, so "turn341" here.
        Turn = 341;
        EndTurn = 361;
        DateUI.text = I18n.DisplayText("turn" + Turn, true);

        associationSetup.WangWenhua.HorsJeu = false;
        associationSetup.WangWenhua.Available = false;
        associationSetup.WangWenhua.subfaction = "YoungGuizhou";

        associationSetup.HeYingqin.HorsJeu = true;
        associationSetup.HeYingqin.Available = true;
        associationSetup.HeYingqin.subfaction = "YoungGuizhou";
        associationSetup.LuTao.HorsJeu = true;
        associationSetup.LuTao.Available = true;
        associationSetup.LuTao.subfaction = "YoungGuizhou";
        associationSetup.GuZhenglun.HorsJeu = true;
        associationSetup.GuZhenglun.Available = true;
        associationSetup.GuZhenglun.subfaction = "YoungGuizhou";

        associationSetup.XiongKewu.HorsJeu = false;
        associationSetup.XiongKewu.Available = false;
        associationSetup.XiongKewu.subfaction = "XiongKewu";

        associationSetup.LiuCunhou.HorsJeu = false;
        associationSetup.LiuCunhou.Available = false;
        associationSetup.LiuCunhou.subfaction = "LiuCunhou";

        associationSetup.LuChao.HorsJeu = false;
        associationSetup.LuChao.Available = false;
        associationSetup.LuChao.subfaction = "LuChao";

        associationSetup.LiuXiang.HorsJeu = false;
        associationSetup.LiuXiang.Available = false;
        associationSetup.LiuXiang.subfaction = "LiuXiang";

        associationSetup.GuPinzhen.HorsJeu = false;
        associationSetup.GuPinzhen.Available = false;
        associationSetup.GuPinzhen.subfaction = "YunnanSichuanArmy";

        associationSetup.TangJiyao.HorsJeu = true;
        associationSetup.TangJiyao.Available = true;
        // TangJiyao gets GuPinzhen's faction as it stands at this moment. A later change to
        // GuPinzhen's faction does not carry over.
        associationSetup.TangJiyao.faction = associationSetup.GuPinzhen.faction;
        associationSetup.TangJiyao.subfaction = "YunnanSichuanArmy";

        associationSetup.factionYoungGuizhou.inGame = true;
        associationSetup.FactionLuChao.inGame = true;
        associationSetup.FactionXiongKewu.inGame = true;
        associationSetup.FactionLiuCunhou.inGame = true;
        associationSetup.CliqueYunnanSichuan.inGame = true;
        associationSetup.FactionLiuXiang.inGame = true;

        // The panel is made visible and textToType is filled with the scenario text before Type()
        // is called.
        ContextImage.sprite = WarscenariosPicture;
        ContextPanel.SetActive(true);
        ContextTitre.text = I18n.DisplayText("ContextSichuaneseScrum_Title", true);
        ContextMachine.textToType = I18n.DisplayText("ContextSichuaneseScrum_Content", true);
        ContextMachine.Type();

        navigation.CarteChine.SetActive(true);
        // The map's scale is set to ChinaSize before SetCartes runs.
        navigation.CarteChine.transform.localScale = navigation.ChinaSize;
        navigation.SetCartes();

        // This call comes last, after every leader, faction and panel field above has been set.
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
    }
}
