/*
 * Runs an in-game developer console that maps typed code words onto direct edits of the game
 * state. Start wires the GoCheat button to DoCheat, which reads the input field once and tests the
 * text against a flat series of independent if blocks. Each block reaches into the shared
 * singletons (GameSetUp.setup, SetUpAssociations.setup, ListManager.manager,
 * UprisingManager.manager, ActionsManager.manager, DialoguesManager.manager, I18n) to change
 * owners, characters, armies, turns or queued dialogues, then usually plays the cheat sound and
 * hides the console. A few diagnostic codes instead write their result back into the input field
 * or the log, and leave the console open so that result can be read.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the console widgets and the scene references that the cheats need. Matching is exact and
/// case-sensitive, because each code is compared with ==, so "Bogdbreaksfree" and
/// "themanfromJiangxi" must be typed with their capital letters.
/// </summary>
public class CheatCodes : MonoBehaviour
{
    /// <summary>
    /// Serves as both input and output: DoCheat reads the typed code from it, and countchar,
    /// countcantonunit, comparefiles and comparetwofiles write their results back into it.
    /// </summary>
    public TMP_InputField codeInputField;
    public TextMeshProUGUI cheatcodeTmp;
    /// <summary>
    /// Snapshot of the input text taken at the start of DoCheat. Blocks that overwrite
    /// codeInputField.text therefore do not change which later blocks match.
    /// </summary>
    private string cheatcode;
    /// <summary>
    /// Root object of the console. Most codes deactivate it once their edits are applied.
    /// </summary>
    public GameObject cheatConsole;
    /// <summary>
    /// Gets DoCheat as its click listener in Start. No other trigger is shown.
    /// </summary>
    public Button GoCheat;

    /// <summary>
    /// Sprite that showspots assigns to every MilitarySpot marker.
    /// </summary>
    public Sprite DarkSpot;
    /// <summary>
    /// Gunboat flotilla used by inthenavy and trafalgars. Both codes check it for null first, so
    /// the scene may leave it unassigned.
    /// </summary>
    public GunboatOnCityMap shanghaigunboats;
    /// <summary>
    /// First of the two garrison units that harosurpekin hands to the player. Neither garrison
    /// reference is null-checked.
    /// </summary>
    public UniteCombattante PekinGarrison;
    public UniteCombattante PekinGarrisonB;

    /// <summary>
    /// Refreshed at the end of wuhangov so the flag display reflects the changed recognized
    /// governments.
    /// </summary>
    public DiplomacyTopMenu diplotopmenu;
    /// <summary>
    /// Source of the TextsToTest keys that the three test codes display in the four testedtext
    /// labels inside ChineseTestPanel.
    /// </summary>
    public ChineseTranslation chinesetranslate;
    public GameObject ChineseTestPanel;
    public TextMeshProUGUI testedtext1;
    public TextMeshProUGUI testedtext2;
    public TextMeshProUGUI testedtext3;
    public TextMeshProUGUI testedtext4;

    [Space(2)]

    public NextTurnResolve nexturn;

    /// <summary>
    /// Its list is refreshed by 1927mao when the player character record is replaced.
    /// </summary>
    public SwitchPJ_Hub switchHub;

    [Space(5)]

    public List<string> ListEvents;

    




    // Start is called before the first frame update
    void Start()
    {
        // Registers the listener once per component lifetime. Adding it again elsewhere would make
        // one click run DoCheat twice.
        GoCheat.onClick.AddListener(DoCheat);
    }

    /// <summary>
    /// Empties the input field and gives it keyboard focus so a new code can be typed without
    /// clicking into it first.
    /// </summary>
    public void resetCheatConsole ()
	{
        codeInputField.text = "";
        codeInputField.ActivateInputField();
    }

    public void DoCheat ()
	{
        // The code is read once here, so every comparison below sees the same text.
        cheatcode = codeInputField.text;
        // Runs before any match, so the UI-hover flag is cleared even when the typed text matches
        // no code.
        NavigationManager.manager.is_UI_Hover = false;

        // Every code is tested with its own if rather than else-if. Since no two codes share text,
        // at most one block acts per call, the gologqueen/golokqueen and yollo pairs apart.
        if (cheatcode == "redsu")
        {
            // Uprising faction is set before the launch call. redsu fixes it to the Communists,
            // while su and rsu use the player's faction.
            UprisingManager.manager.ShanghaiUprisingFaction = SetUpAssociations.setup.Communists;
            ActionsManager.manager.LaunchShanghaiUprising();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "su")
        {
            UprisingManager.manager.ShanghaiUprisingFaction = GameSetUp.setup.PJ.faction;
            ActionsManager.manager.LaunchShanghaiUprising();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);           
        }

        if (cheatcode == "rsu")
        {
            UprisingManager.manager.ShanghaiUprisingFaction = GameSetUp.setup.PJ.faction;
            ActionsManager.manager.LaunchShanghaiUprising();
            // rsu adds the concession reclaim on top of what su does, called after the uprising
            // has been launched.
            ActionsManager.manager.ReclaimShanghaiConcessions();
            SoundManager.manager.MakeCheatSound();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        // The null check on ShanghaiUprisingFaction limits resolvesu, rfos and shanghaicarnage to
        // a moment when an uprising faction has been set.
        if (cheatcode == "resolvesu" && UprisingManager.manager.ShanghaiUprisingFaction != null)
        {
            SoundManager.manager.MakeCheatSound();
            UprisingManager.manager.ClickConcludeSHanghaiUprising();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        // Either of two spellings triggers the same grant.
        if (cheatcode == "yollo" || cheatcode == "约洛")
        {
            // Touches only characters whose faction equals the player's faction, which includes
            // the player. Sound and console hiding sit inside the if, so they run once per
            // matching character, and the console stays open when none match.
            foreach (PnjManager blabla in ListManager.manager.GetListPersos())
            {
                if (blabla.faction == GameSetUp.setup.PJ.faction)
                {
                    blabla.Energie = 99;
                    blabla.Argent = 1000;
                    blabla.Partisans = 1000;
                    blabla.Influence = 1000;
                    SoundManager.manager.MakeCheatSound();
                    cheatConsole.gameObject.SetActive(false);
                }
            }                
        }

        // Hands the gunboats to the player: the faction changes first, and the three sprites are
        // then read from that new faction's GunboatIcon and ZoomOutIcon, so the order matters.
        // descativatedAi is set to true as well.
        if (cheatcode == "inthenavy" && shanghaigunboats != null)
        {
            shanghaigunboats.gunboatFaction = GameSetUp.setup.PJ.faction;
            shanghaigunboats.icone.sprite = shanghaigunboats.gunboatFaction.GunboatIcon;
            shanghaigunboats.imgZoomed = shanghaigunboats.gunboatFaction.GunboatIcon;
            shanghaigunboats.imgZoomedOut = shanghaigunboats.gunboatFaction.ZoomOutIcon;
            shanghaigunboats.descativatedAi = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "rfos" && UprisingManager.manager.ShanghaiUprisingFaction != null)
        {
            // rfos and shanghaicarnage differ only in the bool passed to EndShanghaiUprising: true
            // for rfos, false for shanghaicarnage.
            UprisingManager.manager.EndShanghaiUprising(true);
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }
        if (cheatcode == "shanghaicarnage" && UprisingManager.manager.ShanghaiUprisingFaction != null)
        {
            UprisingManager.manager.EndShanghaiUprising(false);
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "lacavaleriearrive")
        {
            // Shrinks the map button to half size on x and y while keeping z at 1, and sets
            // vitalite to 99.
            SetUpAssociations.setup.BaiChongxiHQ.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            SetUpAssociations.setup.BaiChongxiHQ.vitalite = 99;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "showspots")
        {
            // Every object tagged MilitarySpot must carry an UprisingMapSpot component. Sound and
            // hiding sit inside the loop, so with no tagged objects the console stays open.
            foreach (GameObject mapspots in GameObject.FindGameObjectsWithTag("MilitarySpot")) 
			{
                mapspots.GetComponent<UprisingMapSpot>().SpotImage.sprite = DarkSpot;
                SoundManager.manager.MakeCheatSound();
                cheatConsole.gameObject.SetActive(false);
            }
        }

        if (cheatcode == "trafalgars" && shanghaigunboats != null)
        {
            shanghaigunboats.Leaving();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "falluk")
        {
            // Each UnitOnMap object whose PionUniteVille unit is British, French or Japanese has
            // its parent object destroyed, not the tagged object itself. Objects without a
            // PionUniteVille are skipped. Unity completes Destroy at the end of the frame.
            foreach (GameObject units in GameObject.FindGameObjectsWithTag("UnitOnMap"))
			{
                if (units.GetComponent<PionUniteVille>())
                {
                    if (units.GetComponent<PionUniteVille>().unite.British || units.GetComponent<PionUniteVille>().unite.French || units.GetComponent<PionUniteVille>().unite.Japanese)
                    {
                        Destroy(units.transform.parent.gameObject);
                    }
                }
            }
                // Runs once after the loop, whether or not anything was destroyed.
                SoundManager.manager.MakeCheatSound();
                cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "run!")
        {
            // Retreats whatever unit DialoguesActions.conv.ActiveUnit currently holds, passing
            // null as the second argument.
            ActionsManager.manager.Retreat(DialoguesActions.conv.ActiveUnit, null);
            Debug.Log("run!");
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "bluecanton")
        {
            SoundManager.manager.MakeCheatSound();
            // Changes the owner, clears TaxeCollector, and then refreshes the display so it draws
            // the new owner. chencanton repeats this pattern with a different faction.
            SetUpAssociations.setup.Guangzhou.owner = SetUpAssociations.setup.GMD;
            SetUpAssociations.setup.Guangzhou.TaxeCollector = null;
            SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "chencanton")
        {
            SoundManager.manager.MakeCheatSound();
            SetUpAssociations.setup.Guangzhou.owner = SetUpAssociations.setup.FactionChenJiongming;
            SetUpAssociations.setup.Guangzhou.TaxeCollector = null;
            SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "oldsouth")
        {
            SoundManager.manager.MakeCheatSound();
            // Swaps which Canton government object is active. wuhangov later deactivates both of
            // these.
            SetUpAssociations.setup.CantonGovernment.isActive = false;
            SetUpAssociations.setup.CantonGovernment1920.isActive = true;
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "hongkongstrike")
        {
            SoundManager.manager.MakeCheatSound();
            // Same half-size scaling as lacavaleriearrive, but vitalite is set to 5 instead of 99.
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.OnMapBtn.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite = 5;
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "shenornothing")
        {
            // Acts only if the character is not HorsJeu or is still Available. Otherwise the whole
            // block, sound and hiding included, is skipped.
            if(!SetUpAssociations.setup.ShenHongying.HorsJeu || SetUpAssociations.setup.ShenHongying.Available)
			{
                // Moves the character to its own faction and marks that faction in game. The flags
                // are written before UpdateAvailability so that call sees them.
                SetUpAssociations.setup.ShenHongying.SwitchSide(SetUpAssociations.setup.FactionShenHongying, true);
                SetUpAssociations.setup.FactionShenHongying.inGame = true;
                SetUpAssociations.setup.ShenHongying.HorsJeu = false;
                SetUpAssociations.setup.ShenHongying.Available = false;
                SetUpAssociations.setup.ShenHongying.UpdateAvailability();
                SetUpAssociations.setup.ShenHongying.ActifAsPnJ = false;
                // This subFaction value is overwritten a few steps below with the faction's nom,
                // so the later assignment is the one that remains.
                GameSetUp.setup.subFaction = SetUpAssociations.setup.ShenHongying.subfaction;
                // Guilin changes hands only when OldGuangxiClique currently owns it. Any other
                // owner keeps it.
                if (SetUpAssociations.setup.Guilin.owner == SetUpAssociations.setup.OldGuangxiClique)
                {
                    SetUpAssociations.setup.Guilin.owner = SetUpAssociations.setup.FactionShenHongying;
                    SetUpAssociations.setup.Guilin.TaxeCollector = null;
                    SetUpAssociations.setup.Guilin.RefreshMapDisplay();
                }
                // Makes this character the player. The switch list refresh, HongKong unlock,
                // action associations and map cards that follow are all set up for the new player.
                GameSetUp.setup.PJ = SetUpAssociations.setup.ShenHongying;
                GameSetUp.setup.subFaction = SetUpAssociations.setup.FactionShenHongying.nom;
                DialoguesIntro.conv.switchperso.RefreshList();
                SetUpAssociations.setup.HongKong.playable = true;
                SetUpAssociations.setup.SetActionsAssociationsShenHongying();
                NavigationManager.manager.SetCartes();
                SoundManager.manager.MakeCheatSound();
                cheatConsole.gameObject.SetActive(false);
            }
        }

        if (cheatcode == "sepuku")
        {
            SoundManager.manager.MakeCheatSound();
            // Kills the player character through the normal death path, with a message built from
            // its name, for example "X died of Dysentery!" when nom is "X".
            GameSetUp.setup.PJ.ResolveCharactersDeadth(GameSetUp.setup.PJ.nom + " died of Dysentery!", true);
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "Bogdbreaksfree")
        {
            SoundManager.manager.MakeCheatSound();
            // Urga goes to the Rebels, and each of the two army tokens that holds a unit has that
            // unit zeroed and detached from province and spot before the map refresh.
            SetUpAssociations.setup.Urga.owner = SetUpAssociations.setup.Rebels;
            SetUpAssociations.setup.Urga.TaxeCollector = null;

            if (SetUpAssociations.setup.Urga.Armee1Token.unit != null)
            {
                SetUpAssociations.setup.Urga.Armee1Token.unit.manpower = 0;
                SetUpAssociations.setup.Urga.Armee1Token.unit.province = null;
                SetUpAssociations.setup.Urga.Armee1Token.unit.provinceSpots = null;
            }

            if (SetUpAssociations.setup.Urga.Armee2Token.unit != null)
            {
                SetUpAssociations.setup.Urga.Armee2Token.unit.manpower = 0;
                SetUpAssociations.setup.Urga.Armee2Token.unit.province = null;
                SetUpAssociations.setup.Urga.Armee2Token.unit.provinceSpots = null;
            }
            SetUpAssociations.setup.Urga.RefreshMapDisplay();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "wearefamily")
        {
            foreach (PnjManager blabla in ListManager.manager.GetListPersos())
            {
                // Sets Loyaute to 100 on every character of the player's faction. Sound and hiding
                // run once after the loop.
                if (blabla.faction == GameSetUp.setup.PJ.faction)
                {
                    blabla.Loyaute = 100;
                }
            }
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }
        if (cheatcode == "tycoon")
        {
            foreach (ProvinceSpots bidule in ListManager.manager.GetListProvinceSpot())
            {
                // For each province spot owned by the player's faction,
                // IncreaseAllPoliciesScore(100) is called. Spots with no owner are skipped.
                if (bidule.owner != null && bidule.owner == GameSetUp.setup.PJ.faction)
                {
                    bidule.IncreaseAllPoliciesScore(100);
                }
            }
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "coin1920")
        {
            // Gives the same IA string to fourteen fixed character records listed below.
            SetUpAssociations.setup.MoRongxin.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.LuRongting.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.TangJiyao.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.LiuXianshi.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.TanYankai.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.ChenGuangyuan.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.LiHouji.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.LuYongxiang.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.WangZhanyuan.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.ZhangWensheng.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.TianZhongyu.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.CaoKun.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.YanXishan.IA = "CivilGovernorCounterInsurgency";
            SetUpAssociations.setup.BaoGuiqing.IA = "CivilGovernorCounterInsurgency";
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "punksinpekin")
        {
            // Sets police progression to 100 in Beijing and sets checkRevolte there.
            SetUpAssociations.setup.Beijing.progression_IncreasePoliceForces = 100;
            SetUpAssociations.setup.Beijing.checkRevolte = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "gologqueen" || cheatcode == "golokqueen")
        {
            // Adds a job and three trait flags to the character, then sets the raider unit to 7000
            // manpower, 7000 guns and 21000 cattle. The map refresh runs only if the unit sits on
            // a spot.
            SetUpAssociations.setup.KluSdes.AddJob("goddesreincarnated");
            SetUpAssociations.setup.KluSdes.charismatique = true;
            SetUpAssociations.setup.KluSdes.stratege = true;
            SetUpAssociations.setup.KluSdes.warlord = true;
            SetUpAssociations.setup.GolokRaidersA.manpower = 7000;
            SetUpAssociations.setup.GolokRaidersA.guns = 7000;
            SetUpAssociations.setup.GolokRaidersA.cattle = 21000;

            if (SetUpAssociations.setup.GolokRaidersA.provinceSpots != null)
            {
                SetUpAssociations.setup.GolokRaidersA.provinceSpots.RefreshMapDisplay();
            }
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "angrylama")
        {
            // For each district of Xikang: monks go up by 10, tradition is set to 0, and gentry
            // and peasant relations toward that district's current owner are set to 0 before
            // checkRevolte is flagged.
            foreach(ProvinceSpots district in SetUpAssociations.setup.Xikang.ListeDistricts)
			{
                district.TibetanMonks += 10;
                district.tradition = 0;
                district.GentryRelationsFactions[district.owner] = 0;
                district.PeasantsRelationsFactions[district.owner] = 0;
                district.checkRevolte = true;
            }

            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);        
        }

        if (cheatcode == "endgame")
        {
            // Puts the game one turn before its end. For example, with EndTurn 120, Turn becomes
            // 119 and the date label is looked up with the key "turn119".
            GameSetUp.setup.Turn = GameSetUp.setup.EndTurn-1;
            GameSetUp.setup.DateUI.text = I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);

        }

        if (cheatcode == "nearendgame")
        {
            // Three turns before the end instead of one. With EndTurn 120, Turn becomes 117.
            GameSetUp.setup.Turn = GameSetUp.setup.EndTurn - 3;
            GameSetUp.setup.DateUI.text = I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);

        }

        if (cheatcode == "endgamesandbox")
        {
            // Turn is derived from EndTurn before EndTurn is raised by 60. With EndTurn 120, Turn
            // becomes 119 and EndTurn 180, leaving 61 turns, and the scenario is switched to
            // Bacasable.
            GameSetUp.setup.Turn = GameSetUp.setup.EndTurn - 1;
            GameSetUp.setup.DateUI.text = I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
            GameSetUp.setup.EndTurn = GameSetUp.setup.EndTurn+60;
            GameSetUp.setup.scenario = "Bacasable";
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);

        }

        // Moves the character into the player's faction and subfaction. Four more codes below
        // follow the same pattern.
        if (cheatcode == "duanqirui")
        {
            SetUpAssociations.setup.DuanQirui.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.DuanQirui.faction = GameSetUp.setup.PJ.faction;

            // With seven or more entries in listePersos, the character is flagged HorsJeu and
            // Available. With fewer, both flags are cleared. isDead is cleared either way, and the
            // switch list is then rebuilt so it shows the change.
            if (DialoguesIntro.conv.switchperso.listePersos.Count >= 7)
            {
                SetUpAssociations.setup.DuanQirui.HorsJeu = true;
                SetUpAssociations.setup.DuanQirui.Available = true;
                SetUpAssociations.setup.DuanQirui.isDead = false;
            }
            else
            {
                SetUpAssociations.setup.DuanQirui.HorsJeu = false;
                SetUpAssociations.setup.DuanQirui.Available = false;
                SetUpAssociations.setup.DuanQirui.isDead = false;
            }
            DialoguesIntro.conv.switchperso.RefreshList();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        // Same recruit pattern as duanqirui, including the seven-entry threshold, applied to
        // another character record.
        if (cheatcode == "choekyinyima")
        {
            SetUpAssociations.setup.ChoekyiNyima.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.ChoekyiNyima.faction = GameSetUp.setup.PJ.faction;

            if (DialoguesIntro.conv.switchperso.listePersos.Count >= 7)
            {
                SetUpAssociations.setup.ChoekyiNyima.HorsJeu = true;
                SetUpAssociations.setup.ChoekyiNyima.Available = true;
                SetUpAssociations.setup.ChoekyiNyima.isDead = false;
            }
            else
            {
                SetUpAssociations.setup.ChoekyiNyima.HorsJeu = false;
                SetUpAssociations.setup.ChoekyiNyima.Available = false;
                SetUpAssociations.setup.ChoekyiNyima.isDead = false;
            }
            DialoguesIntro.conv.switchperso.RefreshList();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        // Same recruit pattern as duanqirui, including the seven-entry threshold, applied to
        // another character record.
        if (cheatcode == "grigorisemenov")
        {
            SetUpAssociations.setup.GrigoriSemenov.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.GrigoriSemenov.faction = GameSetUp.setup.PJ.faction;

            if (DialoguesIntro.conv.switchperso.listePersos.Count >= 7)
            {
                SetUpAssociations.setup.GrigoriSemenov.HorsJeu = true;
                SetUpAssociations.setup.GrigoriSemenov.Available = true;
                SetUpAssociations.setup.GrigoriSemenov.isDead = false;
            }
            else
            {
                SetUpAssociations.setup.GrigoriSemenov.HorsJeu = false;
                SetUpAssociations.setup.GrigoriSemenov.Available = false;
                SetUpAssociations.setup.GrigoriSemenov.isDead = false;
            }
            DialoguesIntro.conv.switchperso.RefreshList();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        // Same recruit pattern as duanqirui, including the seven-entry threshold, applied to
        // another character record.
        if (cheatcode == "puyi")
        {
            SetUpAssociations.setup.Puyi.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.Puyi.faction = GameSetUp.setup.PJ.faction;

            if (DialoguesIntro.conv.switchperso.listePersos.Count >= 7)
            {
                SetUpAssociations.setup.Puyi.HorsJeu = true;
                SetUpAssociations.setup.Puyi.Available = true;
                SetUpAssociations.setup.Puyi.isDead = false;
            }
            else
            {
                SetUpAssociations.setup.Puyi.HorsJeu = false;
                SetUpAssociations.setup.Puyi.Available = false;
                SetUpAssociations.setup.Puyi.isDead = false;
            }
            DialoguesIntro.conv.switchperso.RefreshList();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "harosurpekin")
        {
            // Both garrisons get the player as Controller, the player's faction, and no Tresorier.
            // SetApparence runs before each map refresh, and each refresh happens only when the
            // unit is on a spot.
            PekinGarrison.Controller = GameSetUp.setup.PJ;
            PekinGarrison.faction = GameSetUp.setup.PJ.faction;
            PekinGarrison.Tresorier = null;
            PekinGarrison.SetApparence();

            if (PekinGarrison.provinceSpots != null)
            {
                PekinGarrison.provinceSpots.RefreshMapDisplay();
            }

            PekinGarrisonB.Controller = GameSetUp.setup.PJ;
            PekinGarrisonB.faction = GameSetUp.setup.PJ.faction;
            PekinGarrisonB.Tresorier = null;
            PekinGarrisonB.SetApparence();

            if (PekinGarrisonB.provinceSpots != null)
            {
                PekinGarrisonB.provinceSpots.RefreshMapDisplay();
            }

            // Beijing itself is handed to the Rebels, not to the player, and the city display is
            // not refreshed here.
            SetUpAssociations.setup.Beijing.owner = SetUpAssociations.setup.Rebels;
            SetUpAssociations.setup.Beijing.TaxeCollector = null;

            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);

        }

        if(cheatcode == "youdieofdisentery")
		{
            // Sets the player's maladif flag. suicideispainless just below sets maniacoDepressif
            // in the same way.
            GameSetUp.setup.PJ.maladif = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }
        if (cheatcode == "suicideispainless")
        {
            GameSetUp.setup.PJ.maniacoDepressif = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "wuhangov")
		{
            // Activates the Wuhan government and deactivates both Canton government objects.
            SetUpAssociations.setup.WuhanGovernment.isActive = true;
            SetUpAssociations.setup.CantonGovernment1920.isActive = false;
            SetUpAssociations.setup.CantonGovernment.isActive = false;

            // Every Hubei district goes to the GMD with its TaxeCollector cleared and its display
            // refreshed one by one.
            foreach(ProvinceSpots spot in SetUpAssociations.setup.Hubei.ListeDistricts)
			{
                spot.owner = SetUpAssociations.setup.GMD;
                spot.TaxeCollector = null;
                spot.RefreshMapDisplay();
                
            }

            // Any unit on Hankow's first army token is zeroed and detached. The second token is
            // left as is.
            if (SetUpAssociations.setup.Hankow.Armee1Token.unit != null)
            {
                SetUpAssociations.setup.Hankow.Armee1Token.unit.manpower = 0;
                SetUpAssociations.setup.Hankow.Armee1Token.unit.Controller = null;
                SetUpAssociations.setup.Hankow.Armee1Token.unit.provinceSpots = null;
                SetUpAssociations.setup.Hankow.Armee1Token.unit.province = null;
            }

            // Both factions then recognize the Wuhan government. The province color and the
            // diplomacy flags are refreshed last, after all the ownership changes.
            SetUpAssociations.setup.GMD.recognizedGovernment = SetUpAssociations.setup.WuhanGovernment;
            SetUpAssociations.setup.Communists.recognizedGovernment = SetUpAssociations.setup.WuhanGovernment;
            SetUpAssociations.setup.Hubei.SetColor();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
            diplotopmenu.RefreshFlagDisplay();
        }

        if (cheatcode == "myshanghai")
        {
            SoundManager.manager.MakeCheatSound();
            // Sets the owner of both the province object and the city spot, but only the city spot
            // has its TaxeCollector cleared and its display refreshed.
            SetUpAssociations.setup.Shanghai.owner = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.ShanghaiVille.owner = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.ShanghaiVille.TaxeCollector = null;
            SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "countchar")
		{
            SoundManager.manager.MakeCheatSound();
            // Writes the character count into the input field and leaves the console open so the
            // number stays readable. For 250 characters the field shows "250".
            codeInputField.text = "" + ListManager.manager.GetListPersos().Count;
        }

        if(cheatcode == "testchinese")
		{
            SoundManager.manager.MakeCheatSound();
            ChineseTestPanel.SetActive(true);
            // Loads the translation data, then fills up to four labels in order. Each label shows
            // the key in yellow followed by its DisplayText result. With only two keys, labels
            // three and four keep their old text.
            chinesetranslate.LoadChinese();
            if (chinesetranslate.TextsToTest.Count > 0)
            {
                testedtext1.text = "<color=yellow>" + chinesetranslate.TextsToTest[0] + "</color>:\n" + I18n.DisplayText(chinesetranslate.TextsToTest[0], true);
                
            }
            if (chinesetranslate.TextsToTest.Count > 1)
            {
                testedtext2.text = "<color=yellow>" + chinesetranslate.TextsToTest[1] + "</color>:\n" + I18n.DisplayText(chinesetranslate.TextsToTest[1], true);             
            }
            if (chinesetranslate.TextsToTest.Count > 2)
            {
                testedtext3.text = "<color=yellow>" + chinesetranslate.TextsToTest[2] + "</color>:\n" + I18n.DisplayText(chinesetranslate.TextsToTest[2], true);
            }
            if (chinesetranslate.TextsToTest.Count > 3)
            {
                testedtext4.text = "<color=yellow>" + chinesetranslate.TextsToTest[3] + "</color>:\n" + I18n.DisplayText(chinesetranslate.TextsToTest[3], true);
            }

            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "testchinesebackup")
        {
            SoundManager.manager.MakeCheatSound();
            ChineseTestPanel.SetActive(true);
            chinesetranslate.LoadChinese();
            if (chinesetranslate.TextsToTest.Count > 0)
            {
                // Uses the Chinese backup lookup instead of DisplayText, and also logs the first
                // result.
                testedtext1.text = "<color=yellow>" + chinesetranslate.TextsToTest[0] + "</color>:\n" + I18n.DisplayTextChineseBackup(chinesetranslate.TextsToTest[0]);
                Debug.Log(I18n.DisplayTextChineseBackup(chinesetranslate.TextsToTest[0]));

            }
            if (chinesetranslate.TextsToTest.Count > 1)
            {
                testedtext2.text = "<color=yellow>" + chinesetranslate.TextsToTest[1] + "</color>:\n" + I18n.DisplayTextChineseBackup(chinesetranslate.TextsToTest[1]);
            }
            if (chinesetranslate.TextsToTest.Count > 2)
            {
                testedtext3.text = "<color=yellow>" + chinesetranslate.TextsToTest[2] + "</color>:\n" + I18n.DisplayTextChineseBackup(chinesetranslate.TextsToTest[2]);
            }
            if (chinesetranslate.TextsToTest.Count > 3)
            {
                testedtext4.text = "<color=yellow>" + chinesetranslate.TextsToTest[3] + "</color>:\n" + I18n.DisplayTextChineseBackup(chinesetranslate.TextsToTest[3]);
            }

            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "testenglishbackup")
        {
            SoundManager.manager.MakeCheatSound();
            ChineseTestPanel.SetActive(true);
            // Skips LoadChinese, so it reads whatever TextsToTest currently holds, and uses the
            // English backup lookup.
            if (chinesetranslate.TextsToTest.Count > 0)
            {
                testedtext1.text = "<color=yellow>" + chinesetranslate.TextsToTest[0] + "</color>:\n" + I18n.DisplayTextEnglishBackup(chinesetranslate.TextsToTest[0]);

            }
            if (chinesetranslate.TextsToTest.Count > 1)
            {
                testedtext2.text = "<color=yellow>" + chinesetranslate.TextsToTest[1] + "</color>:\n" + I18n.DisplayTextEnglishBackup(chinesetranslate.TextsToTest[1]);
            }
            if (chinesetranslate.TextsToTest.Count > 2)
            {
                testedtext3.text = "<color=yellow>" + chinesetranslate.TextsToTest[2] + "</color>:\n" + I18n.DisplayTextEnglishBackup(chinesetranslate.TextsToTest[2]);
            }
            if (chinesetranslate.TextsToTest.Count > 3)
            {
                testedtext4.text = "<color=yellow>" + chinesetranslate.TextsToTest[3] + "</color>:\n" + I18n.DisplayTextEnglishBackup(chinesetranslate.TextsToTest[3]);
            }

            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode =="unlockshanghai")
		{
            // Marks Shanghai playable, then recolors it so the map shows the new state.
            SetUpAssociations.setup.Shanghai.playable = true;
            SetUpAssociations.setup.Shanghai.SetColor();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "greenfriend")
		{
            // Copies only the subfaction, not the faction. The player's faction is allied with the
            // Green Gang by its nom, and the police HQ's relation toward the character is set to
            // 100 before the seven-entry recruit check.
            SetUpAssociations.setup.HuangJinrong.subfaction = GameSetUp.setup.PJ.subfaction; 
            GameSetUp.setup.PJ.faction.SetAlliance(SetUpAssociations.setup.GreenGang.nom);
            SetUpAssociations.setup.ShanghaiWusongPoliceHQ.RelationsInfluenceurs[SetUpAssociations.setup.HuangJinrong] = 100;
            if (DialoguesIntro.conv.switchperso.listePersos.Count >= 7)
            {
                SetUpAssociations.setup.HuangJinrong.HorsJeu = true;
                SetUpAssociations.setup.HuangJinrong.Available = true;
                SetUpAssociations.setup.HuangJinrong.isDead = false;
            }
            else
            {
                SetUpAssociations.setup.HuangJinrong.HorsJeu = false;
                SetUpAssociations.setup.HuangJinrong.Available = false;
                SetUpAssociations.setup.HuangJinrong.isDead = false;
            }
            DialoguesIntro.conv.switchperso.RefreshList();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "hkturbostrike")
		{
            // Adds 100 to the strike damage total, sets the committee on strike, and sets its
            // vitalite to 100.
            VictoryManager.manager.HongKongStrikeDamages = VictoryManager.manager.HongKongStrikeDamages + 100;
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve = true;
            SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite = 100;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "countcantonunit")
        {
            SoundManager.manager.MakeCheatSound();
            // With more than two units, the field shows the count followed by the third unit, at
            // index 2, in parentheses. With 4 units it reads "4 (" + units[2] + ")". With 2 or
            // fewer it shows the count alone. The console stays open.
            List<UniteCombattante> canardo = SetUpAssociations.setup.Guangzhou.GetListUnitsOnSpot();
            if (canardo.Count > 2)
            {
                codeInputField.text = "" + canardo.Count + " (" + canardo[2] + ")";
            }
            else codeInputField.text = "" + canardo.Count;
        }

        if (cheatcode == "evacuatecanton")
        {
            // Logs each unit on the Guangzhou spot and retreats it, passing null as the second
            // argument.
            foreach (UniteCombattante unit in SetUpAssociations.setup.Guangzhou.GetListUnitsOnSpot())
            {
                Debug.Log(unit);
                ActionsManager.manager.Retreat(unit, null);
            }
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "biggun")
        {
            // Adds fixed amounts to the player faction's stocks: 100000 Armes and 2000 of each
            // other type.
            GameSetUp.setup.PJ.faction.Armes = GameSetUp.setup.PJ.faction.Armes + 100000;
            GameSetUp.setup.PJ.faction.artillerie = GameSetUp.setup.PJ.faction.artillerie + 2000;
            GameSetUp.setup.PJ.faction.mitrailleuses = GameSetUp.setup.PJ.faction.mitrailleuses + 2000;
            GameSetUp.setup.PJ.faction.automitrailleuse = GameSetUp.setup.PJ.faction.automitrailleuse + 2000;
            GameSetUp.setup.PJ.faction.armoredTrain = GameSetUp.setup.PJ.faction.armoredTrain + 2000;
            GameSetUp.setup.PJ.faction.trucks = GameSetUp.setup.PJ.faction.trucks + 2000;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "starthkstrike")
        {
            // Queues a dialogue id. The queue is processed elsewhere, as bluelagoon's explicit
            // check shows.
            DialoguesManager.manager.ListDialogues.Add("BorodinCCP738");
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "debuglang")
        {
            // Points ActiveUnit at each army in turn and runs a lookup of its name plus "
            // [NOM_UNIT]". The returned text is discarded, and ActiveUnit is left on the last army
            // once the loop ends.
            foreach (UniteCombattante instance in ListManager.manager.GetListArmees())
            {
                DialoguesActions.conv.ActiveUnit = instance;
                I18n.DisplayText(instance.nom + " [NOM_UNIT]", true);
            }
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "testarmynames")
		{
            // Relocates one army record to Xinjiang and its capital spot without refreshing any
            // display.
            SetUpAssociations.setup.ShandongArmy1925B.province = SetUpAssociations.setup.Xinjiang;
            SetUpAssociations.setup.ShandongArmy1925B.provinceSpots = SetUpAssociations.setup.Xinjiang.capitale;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode =="megayollo")
		{
            // Same as yollo with Argent, Partisans and Influence set to 10000, and the same
            // once-per-match sound and hiding.
            foreach (PnjManager blabla in ListManager.manager.GetListPersos())
            {
                if (blabla.faction == GameSetUp.setup.PJ.faction)
                {
                    blabla.Energie = 99;
                    blabla.Argent = 10000;
                    blabla.Partisans = 10000;
                    blabla.Influence = 10000;
                    SoundManager.manager.MakeCheatSound();
                    cheatConsole.gameObject.SetActive(false);
                }
            }
        }

        if(cheatcode == "bluesu")
		{
            // Queues a dialogue, sets the relation to 100, clears the character's HorsJeu and
            // Available flags and rebuilds the switch list. The GMD then allies with the Green
            // Gang and breaks with the warlord faction, and any units on the Shanghai city tokens
            // drop to 0 manpower before the refresh.
            DialoguesManager.manager.ListDialogues.Add("UnlockGRBShanghaiGMD");
            SetUpAssociations.setup.JiangsuPartyAffairsCommittee.RelationsInfluenceurs[SetUpAssociations.setup.NiuYongjian] = 100;
            SetUpAssociations.setup.NiuYongjian.HorsJeu = false;
            SetUpAssociations.setup.NiuYongjian.Available = false;
            DialoguesIntro.conv.switchperso.RefreshList();
            SetUpAssociations.setup.GMD.SetAlliance(SetUpAssociations.setup.GreenGang.nom);
            SetUpAssociations.setup.GMD.BreakAlliance(SetUpAssociations.setup.WarlordSunChuanfang);

            if(SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit !=null)
			{
                SetUpAssociations.setup.ShanghaiVille.Armee1Token.unit.manpower = 0;
            }
            if (SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit != null)
            {
                SetUpAssociations.setup.ShanghaiVille.Armee2Token.unit.manpower = 0;
            }
            SetUpAssociations.setup.ShanghaiVille.RefreshMapDisplay();
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "whitepekin")
		{
            // The government controller changes first, then Beijing's owner and display, and two
            // dialogues are queued in order.
            SetUpAssociations.setup.PekinGovernment.ChangeGovController(SetUpAssociations.setup.FactionUngern);
            SetUpAssociations.setup.Beijing.owner = SetUpAssociations.setup.FactionUngern;
            SetUpAssociations.setup.Beijing.TaxeCollector = null;
            SetUpAssociations.setup.Beijing.RefreshMapDisplay();
            DialoguesManager.manager.ListDialogues.Add("MandateofHeaven");
            DialoguesManager.manager.ListDialogues.Add("SemenovJoins");
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "testdialogue" )
		{
            // Queues three dialogue ids in this order for testing.
            DialoguesManager.manager.ListDialogues.Add("ShanghaiMassacreGMD");
            DialoguesManager.manager.ListDialogues.Add("MandateofHeaven");
            DialoguesManager.manager.ListDialogues.Add("SemenovJoins");
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "testevents")
		{
			// Queues each ListEvents entry in inspector order. An empty list queues nothing but
			// still hides the console.
			foreach (string instance in ListEvents)
			{
                DialoguesManager.manager.ListDialogues.Add(instance);
            }
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "jackofalltrades")
		{
            // Turns on all seventeen role flags on the player character.
            GameSetUp.setup.PJ.statesman = true;
            GameSetUp.setup.PJ.politicalworker = true;
            GameSetUp.setup.PJ.unionist = true;
            GameSetUp.setup.PJ.officer = true;
            GameSetUp.setup.PJ.generalissimo = true;
            GameSetUp.setup.PJ.diplomat = true;
            GameSetUp.setup.PJ.spy = true;
            GameSetUp.setup.PJ.gamgman = true;
            GameSetUp.setup.PJ.terrorist = true;
            GameSetUp.setup.PJ.police = true;
            GameSetUp.setup.PJ.gentry = true;
            GameSetUp.setup.PJ.theorist = true;
            GameSetUp.setup.PJ.peasantleader = true;
            GameSetUp.setup.PJ.warlord = true;
            GameSetUp.setup.PJ.bandit = true;
            GameSetUp.setup.PJ.sovietniki = true;
            GameSetUp.setup.PJ.playboy = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }


        if (cheatcode == "comparefiles")
        {
            // Clears and reloads eleven dictionary sections into BackupFields with "zh" and the
            // same eleven into BackupChinese with "aa". Both sides are cleared first, so repeated
            // runs do not mix old entries into the comparison.
            I18n.BackupFields.Clear();
            I18n.LoadBackUpDictionary("", "zh");
            I18n.LoadBackUpDictionary("tuto", "zh");
            I18n.LoadBackUpDictionary("citations", "zh");
            I18n.LoadBackUpDictionary("dialoguesA", "zh");
            I18n.LoadBackUpDictionary("UI", "zh");
            I18n.LoadBackUpDictionary("actions", "zh");
            I18n.LoadBackUpDictionary("cinetiktouch", "zh");
            I18n.LoadBackUpDictionary("personnages", "zh");
            I18n.LoadBackUpDictionary("roles", "zh");
            I18n.LoadBackUpDictionary("associations", "zh");
            I18n.LoadBackUpDictionary("politiques", "zh");
            I18n.BackupChinese.Clear();
            I18n.LoadBackUpChineseDictionary("", "aa");
            I18n.LoadBackUpChineseDictionary("tuto", "aa");
            I18n.LoadBackUpChineseDictionary("citations", "aa");
            I18n.LoadBackUpChineseDictionary("dialoguesA", "aa");
            I18n.LoadBackUpChineseDictionary("UI", "aa");
            I18n.LoadBackUpChineseDictionary("actions", "aa");
            I18n.LoadBackUpChineseDictionary("cinetiktouch", "aa");
            I18n.LoadBackUpChineseDictionary("personnages", "aa");
            I18n.LoadBackUpChineseDictionary("roles", "aa");
            I18n.LoadBackUpChineseDictionary("associations", "aa");
            I18n.LoadBackUpChineseDictionary("politiques", "aa");
            // The sizes go into the input field, and the console is left open. For example, 9000
            // and 8990 give "Liste sizes compared: 9000 vs 8990", and the logged difference is 10.
            int backupfields = I18n.BackupFields.Count;
            int backupchinese = I18n.BackupChinese.Count;
            string text1 = "Liste sizes compared: " + backupfields.ToString() + " vs " + backupchinese.ToString();
            codeInputField.text = text1;

            

            Debug.LogError("<color=purple><b>VERIFICATION DES LISTES</b></color>");
            Debug.LogError("<color=purple><b>-----------------------</b></color>");
            Debug.LogError("<color=purple><b>différence: </b></color>" + (backupfields - backupchinese));
            Debug.LogError("<color=purple><b>-----------------------</b></color>");

            // Keys present only in BackupChinese are logged in yellow. Keys present in both whose
            // values differ are logged in red.
            foreach (var element in I18n.BackupChinese)
            {
                if (!I18n.BackupFields.ContainsKey(element.Key))
                {
                    Debug.LogError("<color=yellow>Missing entry in Backupfiels zh</color>" + element.Key);
                }
                else if (I18n.BackupChinese[element.Key] != I18n.BackupFields[element.Key])
                {
                    Debug.LogError("<color=red>Changes made at</color>" + element.Key);                   
                }
            }

            Debug.LogError("<color=purple><b>-----------------------</b></color>");

            // Second pass the other way: keys present only in BackupFields are logged in green.
            foreach (var element in I18n.BackupFields)
            {
                if (!I18n.BackupChinese.ContainsKey(element.Key))
                {
                    Debug.LogError("<color=green>Missing entry in BackupChinese aa</color>" + element.Key);
                }
            }

            Debug.LogError("<color=purple><b>-----------------------</b></color>");
            // Reads one fixed key directly, so that key must be present in BackupChinese.
            Debug.LogError("<color=purple><b>Last  dico word (aa) : </b></color>" + I18n.BackupChinese["CERStrike"]);
        }


        if(cheatcode =="downwithlandlords")
		{
            // Sets killLandlords on the player's faction.
            GameSetUp.setup.PJ.faction.killLandlords = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "redarmy")
        {
            // Enables the political department, then moves five character records into the
            // player's faction and subfaction as HorsJeu, Available and alive. The plain YeTing
            // record is marked dead before its 1927-suffixed record is enabled.
            GameSetUp.setup.PJ.faction.politicalDepartment = true;
            SetUpAssociations.setup.ZhouEnlai.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.ZhouEnlai.faction = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.ZhouEnlai.HorsJeu = true;
            SetUpAssociations.setup.ZhouEnlai.Available = true;
            SetUpAssociations.setup.ZhouEnlai.isDead = false;

            SetUpAssociations.setup.YeTing.isDead = true;
            SetUpAssociations.setup.YeTing1927.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.YeTing1927.faction = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.YeTing1927.HorsJeu = true;
            SetUpAssociations.setup.YeTing1927.Available = true;
            SetUpAssociations.setup.YeTing1927.isDead = false;

            SetUpAssociations.setup.ZhuDe.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.ZhuDe.faction = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.ZhuDe.HorsJeu = true;
            SetUpAssociations.setup.ZhuDe.Available = true;
            SetUpAssociations.setup.ZhuDe.isDead = false;

            SetUpAssociations.setup.HeLong.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.HeLong.faction = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.HeLong.HorsJeu = true;
            SetUpAssociations.setup.HeLong.Available = true;
            SetUpAssociations.setup.HeLong.isDead = false;

            SetUpAssociations.setup.Galen.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.Galen.faction = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.Galen.HorsJeu = true;
            SetUpAssociations.setup.Galen.Available = true;
            SetUpAssociations.setup.Galen.isDead = false;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "1927mao")
		{
            // The plain record joins the player's faction, and the 1927-suffixed record is marked
            // dead.
            SetUpAssociations.setup.MaoZedong.subfaction = GameSetUp.setup.PJ.subfaction;
            SetUpAssociations.setup.MaoZedong.faction = GameSetUp.setup.PJ.faction;
            SetUpAssociations.setup.MaoZedong.HorsJeu = true;
            SetUpAssociations.setup.MaoZedong.Available = true;
            SetUpAssociations.setup.MaoZedong.isDead = false;

            SetUpAssociations.setup.MaoZedong1927.isDead = true;
            SetUpAssociations.setup.MaoZedong1927.HorsJeu = true;
            SetUpAssociations.setup.MaoZedong1927.Available = true;

            // If the player was the 1927-suffixed record, control passes to the plain one, whose
            // HorsJeu and Available flags are then cleared, and switchHub rebuilds its list. The
            // dialogue is queued in both cases.
            if (GameSetUp.setup.PJ == SetUpAssociations.setup.MaoZedong1927)
            {
                GameSetUp.setup.PJ = SetUpAssociations.setup.MaoZedong;
                SetUpAssociations.setup.MaoZedong.HorsJeu = false;
                SetUpAssociations.setup.MaoZedong.Available = false;
                switchHub.RefreshList();
            }

            DialoguesManager.manager.ListDialogues.Add("MaoHunanReport");
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "comparetwofiles")
        {
            I18n.BackupFields.Clear();
            // Compares just two files with "en". Every key in BackupChinese is logged either as
            // missing from BackupFields or, if present, as "Modified text" without comparing
            // values.
            I18n.LoadBackUpDictionary("associations", "en");

            I18n.BackupChinese.Clear();
            I18n.LoadBackUpChineseDictionary("associationsB", "en");

            int backupfields = I18n.BackupFields.Count;
            int backupchinese = I18n.BackupChinese.Count;
            string text1 = "Liste sizes compared: " + backupfields.ToString() + " vs " + backupchinese.ToString();
            codeInputField.text = text1;



            Debug.LogError("<color=purple><b>VERIFICATION DES LISTES</b></color>");
            Debug.LogError("<color=purple><b>-----------------------</b></color>");
            Debug.LogError("<color=purple><b>différence: </b></color>" + (backupfields - backupchinese));
            Debug.LogError("<color=purple><b>-----------------------</b></color>");

            foreach (var element in I18n.BackupChinese)
            {
                if (!I18n.BackupFields.ContainsKey(element.Key))
                {
                    Debug.LogError("<color=yellow>Missing entry in Backupfields </color>" + element.Key);
                }
                else
                {
                    Debug.LogError("<color=green>Modified text</color>" + element.Key);
                }
            }

            Debug.LogError("<color=purple><b>-----------------------</b></color>");

            foreach (var element in I18n.BackupFields)
            {
                if (!I18n.BackupChinese.ContainsKey(element.Key))
                {
                    Debug.LogError("<color=green>Missing entry in BackupChinese aa</color>" + element.Key);
                }
            }

            Debug.LogError("<color=purple><b>-----------------------</b></color>");


        }


        if(cheatcode == "massmurder")
		{
			// For each in-game character other than the player, intelligence is set to 100 in both
			// directions before Assassinate is called with false.
			foreach (PnjManager instance in ListManager.manager.GetListPersosInGame())
			{
				if(instance != GameSetUp.setup.PJ)
				{
                    GameSetUp.setup.PJ.IntelligencePJs[instance] = 100;
                    instance.IntelligencePJs[GameSetUp.setup.PJ] = 100;
                    ActionsManager.manager.Assassinate(GameSetUp.setup.PJ, instance, false);
                }
			}
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }


        if (cheatcode == "cantonragtime")
        {
            // Sets the uprising faction first. Each insurgent association is then put on strike
            // and hands its first recruited unit, if any, to the fixed controller character.
            UprisingManager.manager.CantonUprisingFaction = SetUpAssociations.setup.Communists;

			foreach (AssociationManager workersunion in ActionsManager.manager.listeInsurgesCanton )
			{
                if(workersunion.unitRecrut1 != null)
				{
                    workersunion.unitRecrut1.Controller = SetUpAssociations.setup.ZhangTailei1927;
                }
                workersunion.enGreve = true;
            }
            SetUpAssociations.setup.Guangzhou.RefreshMapDisplay();
            // Units on both Guangzhou tokens get a relation of 75 toward the Communists and a
            // loyalty of 10. LaunchCantonUprising runs last, after all this setup, and this code
            // plays no cheat sound.
            if(SetUpAssociations.setup.Guangzhou.Armee1Token.unit != null)
			{
                SetUpAssociations.setup.Guangzhou.Armee1Token.unit.RelationsFactions[SetUpAssociations.setup.Communists] = 75;
                SetUpAssociations.setup.Guangzhou.Armee1Token.unit.loyaute = 10;
            }
            if (SetUpAssociations.setup.Guangzhou.Armee2Token.unit != null)
            {
                SetUpAssociations.setup.Guangzhou.Armee2Token.unit.RelationsFactions[SetUpAssociations.setup.Communists] = 75;
                SetUpAssociations.setup.Guangzhou.Armee2Token.unit.loyaute = 10;
            }

            ActionsManager.manager.LaunchCantonUprising();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "bluelagoon")
		{
            DialoguesManager.manager.ListDialogues.Add("ShipInShantouAlternateHistory");
            SoundManager.manager.MakeCheatSound();
            // Queues the dialogue and asks DialoguesManager to check for new dialogues right away
            // instead of waiting.
            DialoguesManager.manager.verifierSiNouveauDialogue(true);
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode =="miamivice")
		{
            // Sets both anti-smuggling progressions to 100 in every district of the player's
            // faction, and turns on the faction's bureau flag.
            foreach(ProvinceSpots district in GameSetUp.setup.PJ.faction.GetListFactionDistrict())
			{
                district.progression_AntiSmugglingBrigade = 100;
                district.progression_OpiumSuppressionOffice = 100;
            }
            GameSetUp.setup.PJ.faction.OpiumSuppressionBureau = true;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if (cheatcode == "thepartyneverends")
        {
            // Extends the game by 100 turns, capped at 1500. With EndTurn 1450 and Turn 100,
            // EndTurn becomes 1500 and the label shows 1400 turns left on a second line at 65%
            // size.
            GameSetUp.setup.EndTurn = GameSetUp.setup.EndTurn + 100;
            if(GameSetUp.setup.EndTurn > 1500)
			{
                GameSetUp.setup.EndTurn = 1500;
            }
            int turnsleft = GameSetUp.setup.EndTurn - GameSetUp.setup.Turn;
            nexturn.DateUI.text = I18n.DisplayText("turn" + GameSetUp.setup.Turn, false) + "\n<size=65%>" + I18n.DisplayText("turnsleft", true) + ": " + turnsleft + "</size>";
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "redvanguard")
		{
			// Sets both the RedGuards and Commissars flags on every army returned by the player's
			// GetListArmies.
			foreach (UniteCombattante unit in GameSetUp.setup.PJ.GetListArmies())
			{
                unit.RedGuards = true;
                unit.Commissars = true;
            }

            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }

        if(cheatcode == "themanfromJiangxi")
		{
            // Only the province field is reassigned. No spot or display is updated.
            GameSetUp.setup.PJ.province = SetUpAssociations.setup.Jiangxi;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }
        if(cheatcode == "duskofyuyun")
		{
            // Clears the controller of the association's first recruited unit.
            SetUpAssociations.setup.YuyunLodge.unitRecrut1.Controller = null;
            SoundManager.manager.MakeCheatSound();
            cheatConsole.gameObject.SetActive(false);
        }
	}

    

        // Update is called once per frame
        void Update()
    {
        
    }
}
