/*
 * Sets up the Wild Mongolia scenario on GameSetUp. It sets the start and end turns and the date
 * label, turns on bribery and assassination, gives each scenario character its flags, subfaction
 * and jobs, and marks four factions as in game. It then shows the context panel with a translated
 * title and typed intro text. Depending on pj, it either queues an intro dialogue or opens the
 * head-on tips panel.
 */
using UnityEngine;
using TMPro;
using System;
using PROGRESSION.DATA;
using UnityEngine.UI;
using Photon.Pun;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
/*
Interforum de WildMongolia  
*/
using Photon.Realtime;
using Random = UnityEngine.Random;

public partial class GameSetUp : MonoBehaviourPunCallbacks
{
    //========================================================================================================
    //========================================================================================================
    //                                                   SET UP WILD MONGOLIA
    //========================================================================================================
    //========================================================================================================

    private void SetUpWildMongolia()
    {
        //2020 : mis à jour avec les personnages actifs du scénario "WILD MONGOLIA"

        //---------Date
        Turn = 372;
        // EndTurn is fifty turns after the starting Turn of 372.
        EndTurn = 422;
        // The lookup key is built from Turn, so with Turn at 372 it is "turn372"; Turn must be
        // assigned first or the label reads the previous turn.
        DateUI.text = I18n.DisplayText("turn" + Turn.ToString(), true);

        BribeCharactersEnabled = true;
        //--------Assassinats

        AssassinateCharactersEnabled = true;


        //---------Association

        //ROI
        associationSetup.Ungern.HorsJeu = false;
        // Ungern gets both flags false and three jobs, one more than BayarGun below.
        associationSetup.Ungern.Available = false;
        associationSetup.Ungern.subfaction = "Ungern";
        associationSetup.Ungern.AddJob("godofwar");
        associationSetup.Ungern.AddJob("Duke");
        associationSetup.Ungern.AddJob("OutstandingProsperousStateHero");

        // Sipaylov and BogdKhan are the only characters here with HorsJeu and Available set to
        // true.
        associationSetup.Sipaylov.HorsJeu = true;
        associationSetup.Sipaylov.Available = true;
        associationSetup.Sipaylov.subfaction = "Ungern";

        associationSetup.BogdKhan.HorsJeu = true;
        associationSetup.BogdKhan.Available = true;
        associationSetup.BogdKhan.subfaction = "Ungern";

        associationSetup.Kazagrandi.HorsJeu = false;
        associationSetup.Kazagrandi.Available = false;
        associationSetup.Kazagrandi.subfaction = "Ungern";

        associationSetup.BayarGun.HorsJeu = false;
        associationSetup.BayarGun.Available = false;
        associationSetup.BayarGun.subfaction = "Ungern";
        // BayarGun shares Ungern's Duke and OutstandingProsperousStateHero jobs but not godofwar.
        associationSetup.BayarGun.AddJob("Duke");
        associationSetup.BayarGun.AddJob("OutstandingProsperousStateHero");

        //Le BOG en tetu
        associationSetup.BogdKhan.AddJob("BogdKhan");

        //NEA
        associationSetup.ChenYi.HorsJeu = false;
        associationSetup.ChenYi.Available = false;
        // Subfaction strings are compared as written, so "NortEasternArmy" must keep this exact
        // spelling.
        associationSetup.ChenYi.subfaction = "NortEasternArmy";


        //JALAMA
        associationSetup.JaLama.HorsJeu = false;
        associationSetup.JaLama.Available = false;
        associationSetup.JaLama.subfaction = "JaLama";


        //CCPMMP
        associationSetup.DamdinSukhbaatar.HorsJeu = false;
        associationSetup.DamdinSukhbaatar.Available = false;
        associationSetup.DamdinSukhbaatar.subfaction = "CCPMMP";

        associationSetup.HorloogiynChoybalsan.HorsJeu = false;
        associationSetup.HorloogiynChoybalsan.Available = false;
        associationSetup.HorloogiynChoybalsan.subfaction = "CCPMMP";





        // Four factions are marked in game, and the characters above use four subfaction strings.
        associationSetup.FactionUngern.inGame = true;
        associationSetup.FactionNorthFronteerArmy.inGame = true;
        associationSetup.FactionJaLama.inGame = true;
        associationSetup.FactionMongolPeoplesParty.inGame = true;





        //NOTES et Messages
        ContextImage.sprite = BuddhistPicture;
        ContextPanel.SetActive(true);


        ContextTitre.text = I18n.DisplayText("ContextWildMongolia_Title", true);
        // textToType must be assigned before Type() is called, or the machine types whatever text
        // it held before.
        ContextMachine.textToType = I18n.DisplayText("ContextWildMongolia", true);
        ContextMachine.Type();




        //--------- Les Dialogues (exit le tutoriel)
        if (pj == "Ungern1921")
        {
            // Only the "Ungern1921" player value queues this intro dialogue.
            DialoguesManager.manager.ListDialogues.Add("UngernIntro");
        }



        //----------Le Tutoriel en HEAD ON (Option pour le joueur)
        if (pj == "MPP1921" && headOnTips)
        {
            // Both conditions are needed, and this branch cannot run together with the Ungern
            // dialogue because pj cannot hold both values.
            HeadOnPanel.SetActive(true);
            zoneTexteHeadOnTitle.text = I18n.DisplayText("MPPStrategyheadontitle", true);
            zoneTexteHeadOnDescription.text = I18n.DisplayText("MPPStrategyheadondescription", true);
        }


    }
}
