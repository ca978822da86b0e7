/*
 * Unlocks content through a typed code and shows its locked or unlocked state. Hovering opens the
 * code console and wires the button to DoCheat; an accepted code is saved in PlayerPrefs, which
 * Start reads on later loads to swap the icons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;

public class UnlockContent : MonoBehaviour, IPointerEnterHandler
{
    public TMP_InputField codeInputField;
    public GameObject cheatConsole;
    public Button GoCheat;
    string cheatcode;

    public GameObject lockedIcon;
    public GameObject unlockedIcon;

    public GameObject PanelScenarDescription;

    // Start is called before the first frame update
    void Start()
    {
        // A missing key returns the empty default, which leaves both icons as set in the scene.
        if (PlayerPrefs.GetString("greengang", "") =="unlocked")
        {
            unlockedIcon.SetActive(true);
            lockedIcon.SetActive(false);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        cheatConsole.SetActive(true);
        codeInputField.ActivateInputField();
        // Removing first keeps repeated hovers from stacking listeners, so one click runs DoCheat
        // once.
        GoCheat.onClick.RemoveListener(DoCheat);
        GoCheat.onClick.AddListener(DoCheat);
    }

    public void DoCheat()
    {
        cheatcode = codeInputField.text;

        if (cheatcode == "catfumi" || cheatcode == "bluelotus")
        {
            PlayerPrefs.SetString("greengang", "unlocked");
            cheatConsole.SetActive(false);
            SoundManager.manager.MakeCymbalesSound();

            unlockedIcon.SetActive(true);
            lockedIcon.SetActive(false);
        }
        else
        {
            SoundManager.manager.MakeNewMessageSound();
            // The message replaces the typed entry, so the player must clear it before retrying.
            codeInputField.text = "WRONG CODE";
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
