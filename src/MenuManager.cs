/*
 * Runs an in-game options and save menu. Start wires each button to a handler and sets each
 * checkmark object from values stored in PlayerPrefs. Most toggle handlers then flip the stored
 * value and the checkmark together, so the two stay in step across sessions. The five save
 * handlers write game state to separate data files through SaveManager and store a
 * faction-and-turn label under a matching PlayerPrefs key; Start later shows that label as the
 * slot's tooltip. Music volume lives on the assigned AudioSource, moves in 0.1 steps and is saved
 * under "musicvolume". Returning to the main menu or quitting first disconnects from Photon and
 * waits until the connection is gone.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
 public Button btnMainMenu;
 public Button btnQuit;
 public Button OpenFolder;
 public Button SaveBtn;
 public Button SaveBtnB;
 public Button SaveBtnC;
 public Button SaveBtnD;
 public Button SaveBtnE;
 public Button AutosaveBtn;
 /// <summary>
 /// Each Button here is paired with a GameObject that acts as its checkmark. Showing or hiding that
 /// object is the only visual state a toggle has.
 /// </summary>
 public GameObject AutosaveChecked;
 public TextMeshProUGUI SavedTexte;
 public TextMeshProUGUI SavedTexteB;
 public TextMeshProUGUI SavedTexteC;
 public TextMeshProUGUI SavedTexteD;
 public TextMeshProUGUI SavedTexteE;
 public TextMeshProUGUI zoneTexte;
 public Button WindowedMode;
 public GameObject WindowedModeChecked;
 public Button ZoomOnMouse;
 public GameObject ZoomOnMouseChecked;
 public Button HideImpossibleActionsbtn;
 public GameObject HideImpossibleActionsChecked;
 public Button HeadOnTipsbtn;
 /// <summary>
 /// Despite its name, this is the checkmark for HeadOnTipsbtn. It is read and written under the
 /// "HeadOnTips" key.
 /// </summary>
 public GameObject ZoomOnHeadOnTips;
 public Button CharOnMapbtn;
 public GameObject CharOnMapChecked;
 public Button FastMovesbtn;
 public GameObject FastMovesChecked;
 public Button MaskMoveDialoguesbtn;
 public GameObject MaskMoveDialogueschecked;
 public Button MaskCombatsDialoguesbtn;
 public GameObject MaskCombatsDialogueschecked;
 public Button DarkDialoguebtn;
 public GameObject DarkDialogueChecked;
 public Image DialoguePanel;
 public Sprite DarkDialoguePanel;
 public Sprite WhiteDialoguePanel;
 public TextMeshProUGUI DialogueTxt;
 public Button KeepColoredAreasbtn;
 public GameObject KeepColoredAreasChecked;
 public Button RightClickToMovebtn;
 public GameObject RightClickToMoveChecked;
 public Button DoNotOpenCityReportsbtn;
 public GameObject DoNotOpenCityReportsChecked;
 public Button DoNotOpenArmyReportsbtn;
 public GameObject DoNotOpenArmyReportsChecked;
 public Button ChineseStreamerbtn;
 public GameObject ChineseStreamerChecked;
 public Button Subduedsoundsbtn;
 public GameObject SubduedsoundsChecked;
 public Button MusicOnOffbtn;
 public GameObject MusicOnchecked;
 public AudioSource Musique;
 public Button SoundOnOffbtn;
 public GameObject SoundOnchecked;
 public Button SoundVolumeUp;
 public Button SoundVolumeDown;
 public TextMeshProUGUI texteVolume;
 public List<SetResolution> Resolutions = new List<SetResolution>();

 /// <summary>
 /// Used only when the ChineseStreamer option is switched on. It may be left unassigned, because
 /// that call is guarded by a null check.
 /// </summary>
 public SetUpAssociations setupassoc;

 private void Start()
 {
  // The current screen size is stored every time this menu starts, overwriting whatever was stored
  // before.
  PlayerPrefs.SetInt("ScreenDefaultX", Screen.width);
  PlayerPrefs.SetInt("ScreenDefaultY", Screen.height);
  btnQuit.onClick.AddListener(Quit);
  btnMainMenu.onClick.AddListener(LoadMain);
  // The save slot buttons are optional, but each assigned one must carry a UI_Infobulle component,
  // because the GetComponent result is used without a check.
  if (SaveBtn != null)
  {
   SaveBtn.onClick.AddListener(Save);
   // Shows the label the matching Save method stored earlier. If the "saveA" key was never
   // written, it shows "Empty slot".
   string infobulleValue = PlayerPrefs.GetString("saveA", "Empty slot");
   SaveBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = infobulleValue;
  }
  if (SaveBtnB != null)
  {
   SaveBtnB.onClick.AddListener(SaveB);
   SaveBtnB.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PlayerPrefs.GetString("saveB", "Empty slot");
  }
  if (SaveBtnC != null)
  {
   SaveBtnC.onClick.AddListener(SaveC);
   SaveBtnC.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PlayerPrefs.GetString("saveC", "Empty slot");
  }
  if (SaveBtnD != null)
  {
   SaveBtnD.onClick.AddListener(SaveD);
   SaveBtnD.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PlayerPrefs.GetString("saveD", "Empty slot");
  }
  if (SaveBtnE != null)
  {
   SaveBtnE.onClick.AddListener(SaveE);
   SaveBtnE.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = PlayerPrefs.GetString("saveE", "Empty slot");
  }
  WindowedMode.onClick.AddListener(ToggleWindowMode);
  ZoomOnMouse.onClick.AddListener(ToggleZoomOnMouse);
  HeadOnTipsbtn.onClick.AddListener(ToggleHeadOnTips);
  if (CharOnMapbtn != null)
  {
   CharOnMapbtn.onClick.AddListener(ToggleCharOnMap);
  }
  if (FastMovesbtn != null)
  {
   FastMovesbtn.onClick.AddListener(ToggleFastMoves);
  }
  if (DarkDialoguebtn != null)
  {
   DarkDialoguebtn.onClick.AddListener(ToggleDarkBoxes);
  }
  if (AutosaveBtn != null)
  {
   AutosaveBtn.onClick.AddListener(ToggleAutosave);
  }
  HideImpossibleActionsbtn.onClick.AddListener(ToggleHideImpossibleActions);
  MaskMoveDialoguesbtn.onClick.AddListener(ToggleMoveDialogues);
  MaskCombatsDialoguesbtn.onClick.AddListener(ToggleCombatsDialogues);
  if (ChineseStreamerbtn != null)
  {
   ChineseStreamerbtn.onClick.AddListener(ToggleChineseStreamer);
   if (PlayerPrefs.GetInt("ChineseStreamer", 0) == 1)
   {
    ChineseStreamerChecked.SetActive(true);
   }
   else
   {
    ChineseStreamerChecked.SetActive(false);
   }
  }
  // This one null check guards five buttons and their checkmarks. Assigning KeepColoredAreasbtn
  // therefore requires RightClickToMove, both report options and Subduedsounds to be assigned as
  // well.
  if (KeepColoredAreasbtn != null)
  {
   KeepColoredAreasbtn.onClick.AddListener(ToggleKeepColoredAreas);
   RightClickToMovebtn.onClick.AddListener(ToggleRightClickToMove);
   DoNotOpenCityReportsbtn.onClick.AddListener(ToggleDoNotOpenCityReports);
   DoNotOpenArmyReportsbtn.onClick.AddListener(ToggleDoNotOpenArmyReports);
   Subduedsoundsbtn.onClick.AddListener(ToggleSubduedsounds);
   if (PlayerPrefs.GetInt("KeepColoredAreas", 0) == 1)
   {
    KeepColoredAreasChecked.SetActive(true);
   }
   else
   {
    KeepColoredAreasChecked.SetActive(false);
   }
   if (PlayerPrefs.GetInt("RightClickToMove", 0) == 1)
   {
    RightClickToMoveChecked.SetActive(true);
   }
   else
   {
    RightClickToMoveChecked.SetActive(false);
   }
   // Applies the stored choice to SoundManager with the same 0.3 and 1 volumes that
   // ToggleSubduedsounds uses, so a restart keeps the effect.
   if (PlayerPrefs.GetInt("Subduedsounds", 0) == 1)
   {
    SubduedsoundsChecked.SetActive(true);
    SoundManager.manager.SoundVolume = 0.3f;
   }
   else
   {
    SubduedsoundsChecked.SetActive(false);
    SoundManager.manager.SoundVolume = 1f;
   }
   if (PlayerPrefs.GetInt("DoNotOpenCityReports", 0) == 1)
   {
    DoNotOpenCityReportsChecked.SetActive(true);
   }
   else
   {
    DoNotOpenCityReportsChecked.SetActive(false);
   }
   if (PlayerPrefs.GetInt("DoNotOpenArmyReports", 0) == 1)
   {
    DoNotOpenArmyReportsChecked.SetActive(true);
   }
   else
   {
    DoNotOpenArmyReportsChecked.SetActive(false);
   }
  }
  SoundVolumeUp.onClick.AddListener(SoundUp);
  SoundVolumeDown.onClick.AddListener(SoundDown);
  // A volume saved by SoundUp or SoundDown overrides the inspector value. If nothing was saved,
  // the current AudioSource volume is passed back as the default and stays unchanged.
  Musique.volume = PlayerPrefs.GetFloat("musicvolume", Musique.volume);
  // The label shows tenths of full volume, rounded down. For example, a volume of 0.75 gives
  // Floor(7.5) = 7.
  int volume = (int)Mathf.Floor(Musique.volume * 10f);
  texteVolume.text = I18n.DisplayText("musicvolume", true) + " " + volume.ToString();
  if (OpenFolder != null)
  {
   OpenFolder.onClick.AddListener(DoOpenFolder);
  }
  MusicOnOffbtn.onClick.AddListener(ToggleMusique);
  SoundOnOffbtn.onClick.AddListener(ToggleSounds);
  // Each default read here must match the default its toggle handler reads. HeadOnTips, CharOnMap,
  // MoveDialogues, CombatsDialogues and PlayMusic default to 1 (on); the rest default to 0.
  if (PlayerPrefs.GetInt("ZoomOnMouse", 0) == 0)
  {
   ZoomOnMouseChecked.SetActive(value: false);
  }
  else
  {
   ZoomOnMouseChecked.SetActive(value: true);
  }
  if (PlayerPrefs.GetInt("HeadOnTips", 1) == 0)
  {
   ZoomOnHeadOnTips.SetActive(value: false);
  }
  else
  {
   ZoomOnHeadOnTips.SetActive(value: true);
  }
  // The null check is repeated in the else branch, so a missing checkmark skips both branches
  // instead of throwing.
  if (PlayerPrefs.GetInt("CharOnMap", 1) == 0 && CharOnMapChecked != null)
  {
   CharOnMapChecked.SetActive(value: false);
  }
  else if (CharOnMapChecked != null)
  {
   CharOnMapChecked.SetActive(value: true);
  }
  if (PlayerPrefs.GetInt("FastMoves", 0) == 0 && FastMovesChecked != null)
  {
   FastMovesChecked.SetActive(value: false);
  }
  else if (FastMovesChecked != null)
  {
   FastMovesChecked.SetActive(value: true);
  }
  if (PlayerPrefs.GetInt("DarkDialogues", 0) == 0 && DarkDialogueChecked != null)
  {
   DarkDialogueChecked.SetActive(value: false);
  }
  else if (DarkDialogueChecked != null)
  {
   DarkDialogueChecked.SetActive(value: true);
  }
  if (PlayerPrefs.GetInt("MoveDialogues", 1) == 1)
  {
   MaskMoveDialogueschecked.SetActive(value: true);
  }
  else
  {
   MaskMoveDialogueschecked.SetActive(value: false);
  }
  if (PlayerPrefs.GetInt("Autosave", 0) == 0 && AutosaveChecked != null)
  {
   AutosaveChecked.SetActive(value: false);
  }
  else if (AutosaveChecked != null)
  {
   AutosaveChecked.SetActive(value: true);
  }
  if (PlayerPrefs.GetInt("CombatsDialogues", 1) == 1)
  {
   MaskCombatsDialogueschecked.SetActive(value: true);
  }
  else
  {
   MaskCombatsDialogueschecked.SetActive(value: false);
  }
  // Besides setting the checkmark, this actually starts or stops the music, so the stored
  // preference takes effect when the menu starts.
  if (PlayerPrefs.GetInt("PlayMusic", 1) == 1)
  {
   Musique.Play();
   MusicOnchecked.SetActive(value: true);
  }
  else
  {
   Musique.Stop();
   MusicOnchecked.SetActive(value: false);
  }
  if (PlayerPrefs.GetInt("HideImpossibleActions", 0) == 0)
  {
   HideImpossibleActionsChecked.SetActive(value: false);
  }
  else
  {
   HideImpossibleActionsChecked.SetActive(value: true);
  }
 }

 private void OnEnable()
 {
  // Runs every time the menu is enabled and puts the slot labels back from "Saved!" to "Save
  // Game". Labels C is only reset when B is assigned, and D and E are not reset here.
  if (SavedTexte != null)
  {
   SavedTexte.text = "Save Game";
   if (SavedTexteB != null)
   {
    SavedTexteB.text = "Save Game";
    SavedTexteC.text = "Save Game";
   }
  }
 }

 /// <summary>
 /// If Photon is connected, quitting is handed to a coroutine so that the disconnect can finish
 /// first. Otherwise the application quits at once.
 /// </summary>
 private void Quit()
 {
  zoneTexte.text = "Preparing to quit application...";
  if (PhotonNetwork.IsConnected)
  {
   StartCoroutine(WaitForDisconnectToQuit());
  }
  else
  {
   Application.Quit();
  }
 }

 /// <summary>
 /// Follows the same route as Quit, but ends by loading the "menu" scene.
 /// </summary>
 private void LoadMain()
 {
  zoneTexte.text = "Loading main menu...";
  if (PhotonNetwork.IsConnected)
  {
   StartCoroutine(WaitForDisconnectToMainMenu());
  }
  else
  {
   SceneManager.LoadScene("menu");
  }
 }

 /// <summary>
 /// Writes the game to the slot file, then builds a label from the player's faction name and the
 /// current turn, both translated, joined by a newline. The label is stored under "saveA" so the
 /// next Start can show it, and it is also set on the tooltip straight away.
 /// </summary>
 private void Save()
 {
  SaveManager.saveSystem.SaveData("/Data.dat");
  SavedTexte.text = "Saved!";
  PlayerPrefs.SetString("saveA", I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true));
  SaveBtn.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
 }

 /// <summary>
 /// Same steps as Save, for slot B, with "/DataB.dat" and the "saveB" key.
 /// </summary>
 private void SaveB()
 {
  SaveManager.saveSystem.SaveData("/DataB.dat");
  SavedTexteB.text = "Saved!";
  PlayerPrefs.SetString("saveB", I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true));
  SaveBtnB.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
 }

 /// <summary>
 /// Same steps as Save, for slot C, with "/DataC.dat" and the "saveC" key.
 /// </summary>
 private void SaveC()
 {
  SaveManager.saveSystem.SaveData("/DataC.dat");
  SavedTexteC.text = "Saved!";
  PlayerPrefs.SetString("saveC", I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true));
  SaveBtnC.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
 }

 /// <summary>
 /// Same steps as Save, for slot D, with "/DataD.dat" and the "saveD" key.
 /// </summary>
 private void SaveD()
 {
  SaveManager.saveSystem.SaveData("/DataD.dat");
  SavedTexteD.text = "Saved!";
  PlayerPrefs.SetString("saveD", I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true));
  SaveBtnD.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
 }

 /// <summary>
 /// Same steps as Save, for slot E, with "/DataE.dat" and the "saveE" key.
 /// </summary>
 private void SaveE()
 {
  SaveManager.saveSystem.SaveData("/DataE.dat");
  SavedTexteE.text = "Saved!";
  PlayerPrefs.SetString("saveE", I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true));
  SaveBtnE.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true);
 }

 /// <summary>
 /// Writes to its own file and stores its label under "saveAutosave". It updates no button or text.
 /// </summary>
 private void AutoSave()
 {
  SaveManager.saveSystem.SaveData("/DataAutosave.dat");
  PlayerPrefs.SetString("saveAutosave", I18n.DisplayText(GameSetUp.setup.PJ.faction.nom, true) + "\n" + I18n.DisplayText("turn" + GameSetUp.setup.Turn, true));
 }

 /// <summary>
 /// Requests the disconnect, then yields one frame at a time until PhotonNetwork.IsConnected turns
 /// false. Only then does it load the "menu" scene.
 /// </summary>
 private IEnumerator WaitForDisconnectToMainMenu()
 {
  PhotonNetwork.Disconnect();
  while (PhotonNetwork.IsConnected)
  {
   yield return null;
  }
  SceneManager.LoadScene("menu");
 }

 /// <summary>
 /// Same wait as the main-menu coroutine, ending in Application.Quit.
 /// </summary>
 private IEnumerator WaitForDisconnectToQuit()
 {
  PhotonNetwork.Disconnect();
  while (PhotonNetwork.IsConnected)
  {
   yield return null;
  }
  Application.Quit();
 }

 /// <summary>
 /// Unlike most toggles, this one stores nothing in PlayerPrefs. It flips Screen.fullScreen and
 /// inverts the checkmark based on whether the checkmark is currently active, so the two can drift
 /// apart if fullscreen is changed elsewhere.
 /// </summary>
 private void ToggleWindowMode()
 {
  SoundManager.manager.MakeStampSound();
  Screen.fullScreen = !Screen.fullScreen;
  if (WindowedModeChecked.activeInHierarchy)
  {
   WindowedModeChecked.SetActive(value: false);
  }
  else
  {
   WindowedModeChecked.SetActive(value: true);
  }
 }

 private void ToggleZoomOnMouse()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("ZoomOnMouse", 0) == 0)
  {
   PlayerPrefs.SetInt("ZoomOnMouse", 1);
   ZoomOnMouseChecked.SetActive(value: true);
  }
  else
  {
   PlayerPrefs.SetInt("ZoomOnMouse", 0);
   ZoomOnMouseChecked.SetActive(value: false);
  }
 }

 /// <summary>
 /// Besides flipping the stored value, this pushes it into GameSetUp.setup.headOnTips, so running
 /// game code sees the change without reading PlayerPrefs.
 /// </summary>
 private void ToggleHeadOnTips()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("HeadOnTips", 1) == 1)
  {
   ZoomOnHeadOnTips.SetActive(value: false);
   PlayerPrefs.SetInt("HeadOnTips", 0);
   GameSetUp.setup.headOnTips = false;
  }
  else
  {
   ZoomOnHeadOnTips.SetActive(value: true);
   PlayerPrefs.SetInt("HeadOnTips", 1);
   GameSetUp.setup.headOnTips = true;
  }
 }

 private void ToggleCharOnMap()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("CharOnMap", 1) == 1)
  {
   CharOnMapChecked.SetActive(value: false);
   PlayerPrefs.SetInt("CharOnMap", 0);
  }
  else
  {
   CharOnMapChecked.SetActive(value: true);
   PlayerPrefs.SetInt("CharOnMap", 1);
  }
 }

 private void ToggleFastMoves()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("FastMoves", 0) == 1)
  {
   FastMovesChecked.SetActive(value: false);
   PlayerPrefs.SetInt("FastMoves", 0);
  }
  else
  {
   FastMovesChecked.SetActive(value: true);
   PlayerPrefs.SetInt("FastMoves", 1);
  }
 }

 /// <summary>
 /// Swaps the dialogue panel sprite and text colour immediately. Start only restores the checkmark
 /// from "DarkDialogues", not the sprite or the colour.
 /// </summary>
 private void ToggleDarkBoxes()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("DarkDialogues", 0) == 1)
  {
   DarkDialogueChecked.SetActive(value: false);
   PlayerPrefs.SetInt("DarkDialogues", 0);
   DialoguePanel.sprite = WhiteDialoguePanel;
   DialogueTxt.color = new Color32(12, 12, 12, byte.MaxValue);
  }
  else
  {
   DarkDialogueChecked.SetActive(value: true);
   PlayerPrefs.SetInt("DarkDialogues", 1);
   DialoguePanel.sprite = DarkDialoguePanel;
   DialogueTxt.color = new Color32(225, 223, 185, byte.MaxValue);
  }
 }

 private void ToggleAutosave()
 {
  // The logged value is the one before the toggle.
  Debug.Log("TOGGLE AUTOSAVE " + PlayerPrefs.GetInt("Autosave", 0));
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("Autosave", 0) == 1)
  {
   AutosaveChecked.SetActive(value: false);
   PlayerPrefs.SetInt("Autosave", 0);
  }
  else
  {
   AutosaveChecked.SetActive(value: true);
   PlayerPrefs.SetInt("Autosave", 1);
  }
 }

 private void ToggleHideImpossibleActions()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("HideImpossibleActions", 0) == 1)
  {
   HideImpossibleActionsChecked.SetActive(value: false);
   PlayerPrefs.SetInt("HideImpossibleActions", 0);
  }
  else
  {
   HideImpossibleActionsChecked.SetActive(value: true);
   PlayerPrefs.SetInt("HideImpossibleActions", 1);
  }
 }

 private void ToggleMoveDialogues()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("MoveDialogues", 1) == 1)
  {
   MaskMoveDialogueschecked.SetActive(value: false);
   PlayerPrefs.SetInt("MoveDialogues", 0);
  }
  else
  {
   MaskMoveDialogueschecked.SetActive(value: true);
   PlayerPrefs.SetInt("MoveDialogues", 1);
  }
 }

 private void ToggleCombatsDialogues()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("CombatsDialogues", 1) == 1)
  {
   MaskCombatsDialogueschecked.SetActive(value: false);
   PlayerPrefs.SetInt("CombatsDialogues", 0);
  }
  else
  {
   MaskCombatsDialogueschecked.SetActive(value: true);
   PlayerPrefs.SetInt("CombatsDialogues", 1);
  }
 }

 private void ToggleKeepColoredAreas()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("KeepColoredAreas", 0) == 1)
  {
   KeepColoredAreasChecked.SetActive(value: false);
   PlayerPrefs.SetInt("KeepColoredAreas", 0);
  }
  else
  {
   KeepColoredAreasChecked.SetActive(value: true);
   PlayerPrefs.SetInt("KeepColoredAreas", 1);
  }
 }

 private void ToggleRightClickToMove()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("RightClickToMove", 0) == 1)
  {
   RightClickToMoveChecked.SetActive(value: false);
   PlayerPrefs.SetInt("RightClickToMove", 0);
  }
  else
  {
   RightClickToMoveChecked.SetActive(value: true);
   PlayerPrefs.SetInt("RightClickToMove", 1);
  }
 }

 private void ToggleDoNotOpenCityReports()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("DoNotOpenCityReports", 0) == 1)
  {
   DoNotOpenCityReportsChecked.SetActive(value: false);
   PlayerPrefs.SetInt("DoNotOpenCityReports", 0);
  }
  else
  {
   DoNotOpenCityReportsChecked.SetActive(value: true);
   PlayerPrefs.SetInt("DoNotOpenCityReports", 1);
  }
 }

 private void ToggleDoNotOpenArmyReports()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("DoNotOpenArmyReports", 0) == 1)
  {
   DoNotOpenArmyReportsChecked.SetActive(value: false);
   PlayerPrefs.SetInt("DoNotOpenArmyReports", 0);
  }
  else
  {
   DoNotOpenArmyReportsChecked.SetActive(value: true);
   PlayerPrefs.SetInt("DoNotOpenArmyReports", 1);
  }
 }

 /// <summary>
 /// SetupChineseStreamer on setupassoc is called only when the option is turned on. Turning it off
 /// just clears the flag and the checkmark.
 /// </summary>
 private void ToggleChineseStreamer()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("ChineseStreamer", 0) == 1)
  {
   ChineseStreamerChecked.SetActive(value: false);
   PlayerPrefs.SetInt("ChineseStreamer", 0);
  }
  else
  {
   ChineseStreamerChecked.SetActive(value: true);
   PlayerPrefs.SetInt("ChineseStreamer", 1);
   if (setupassoc != null)
   {
    setupassoc.SetupChineseStreamer();
   }
  }
 }

 /// <summary>
 /// Sets SoundManager's volume to 0.3 when subdued and back to 1 otherwise, and stores the choice
 /// for Start to reapply.
 /// </summary>
 private void ToggleSubduedsounds()
 {
  SoundManager.manager.MakeClicSound();
  if (PlayerPrefs.GetInt("Subduedsounds", 0) == 1)
  {
   SubduedsoundsChecked.SetActive(value: false);
   PlayerPrefs.SetInt("Subduedsounds", 0);
   SoundManager.manager.SoundVolume = 1f;
  }
  else
  {
   SubduedsoundsChecked.SetActive(value: true);
   PlayerPrefs.SetInt("Subduedsounds", 1);
   SoundManager.manager.SoundVolume = 0.3f;
  }
 }

 /// <summary>
 /// Toggles the "PlayMusic" key, plays or stops the AudioSource, and also sets
 /// SoundManager.SoundsOn to the same state, so muting music changes that flag too.
 /// </summary>
 private void ToggleMusique()
 {
  SoundManager.manager.MakeStampSound();
  if (PlayerPrefs.GetInt("PlayMusic", 1) == 1)
  {
   PlayerPrefs.SetInt("PlayMusic", 0);
   Musique.Stop();
   MusicOnchecked.SetActive(value: false);
   SoundManager.manager.SoundsOn = false;
   int volume2 = (int)Mathf.Floor(Musique.volume * 10f);
   texteVolume.text = I18n.DisplayText("musicvolume", true) + " " + volume2.ToString();
   // "PlayMusic" was set to 0 just above, so this check holds and the muted suffix is always
   // appended on this branch.
   if (PlayerPrefs.GetInt("PlayMusic", 1) == 0)
   {
    texteVolume.text += I18n.DisplayText("musicmuted", true);
   }
  }
  else
  {
   PlayerPrefs.SetInt("PlayMusic", 1);
   Musique.Play();
   MusicOnchecked.SetActive(value: true);
   SoundManager.manager.SoundsOn = true;
   int volume = (int)Mathf.Floor(Musique.volume * 10f);
   texteVolume.text = I18n.DisplayText("musicvolume", true) + " " + volume.ToString();
  }
 }

 /// <summary>
 /// Like the window toggle, this is driven by the checkmark's activeInHierarchy and not by
 /// PlayerPrefs. The MinorSoundsOn choice is therefore not stored between sessions.
 /// </summary>
 private void ToggleSounds()
 {
  SoundManager.manager.MakeStampSound();
  if (SoundOnchecked.activeInHierarchy)
  {
   SoundOnchecked.SetActive(value: false);
   SoundManager.manager.MinorSoundsOn = false;
  }
  else
  {
   SoundOnchecked.SetActive(value: true);
   SoundManager.manager.MinorSoundsOn = true;
  }
 }

 /// <summary>
 /// Converts forward slashes in the persistent data path to backslashes, then passes the path to
 /// Process.Start to open that folder.
 /// </summary>
 private void DoOpenFolder()
 {
  SoundManager.manager.MakeClicSound();
  string path = Application.persistentDataPath;
  path = path.Replace("/", "\\");
  Process.Start(path);
 }

 /// <summary>
 /// Raises the volume by 0.1 and clamps it at 1. For example, 0.95 + 0.1 = 1.05, which is clamped
 /// to 1; the label then reads 10 and gets the "musicmax" suffix. The new value is saved so Start
 /// restores it.
 /// </summary>
 private void SoundUp()
 {
  Musique.volume += 0.1f;
  if (Musique.volume > 1f)
  {
   Musique.volume = 1f;
  }
  int volume = (int)Mathf.Floor(Musique.volume * 10f);
  texteVolume.text = I18n.DisplayText("musicvolume", true) + " " + volume.ToString();
  if (volume >= 10)
  {
   texteVolume.text = texteVolume.text + " " + I18n.DisplayText("musicmax", true);
  }
  // The volume changes even while music is muted, so the label notes the muted state.
  if (PlayerPrefs.GetInt("PlayMusic", 1) == 0)
  {
   texteVolume.text += I18n.DisplayText("musicmuted", true);
  }
  PlayerPrefs.SetFloat("musicvolume", Musique.volume);
 }

 /// <summary>
 /// Lowers the volume by 0.1 and clamps it at 0. For example, 0.05 - 0.1 = -0.05, which becomes 0
 /// and shows as 0. The result is saved under "musicvolume".
 /// </summary>
 private void SoundDown()
 {
  Musique.volume -= 0.1f;
  if (Musique.volume < 0f)
  {
   Musique.volume = 0f;
  }
  int volume = (int)Mathf.Floor(Musique.volume * 10f);
  texteVolume.text = I18n.DisplayText("musicvolume", true) + " " + volume.ToString();
  if (PlayerPrefs.GetInt("PlayMusic", 1) == 0)
  {
   texteVolume.text += I18n.DisplayText("musicmuted", true);
  }
  PlayerPrefs.SetFloat("musicvolume", Musique.volume);
 }

 private void Update()
 {
 }
}
