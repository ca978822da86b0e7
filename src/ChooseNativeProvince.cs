/*
 * Makes a province on the map clickable: while the main menu is hidden, a click fills the
 * description text with the localized province name and texts, and shows the choose button and the
 * province's landscape. The hui button can be used only for provinces flagged hui. Hovering swaps
 * the cursor to the clickable texture, and leaving restores the default cursor.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChooseNativeProvince : MonoBehaviour
{

    public TextMeshProUGUI zoneTexte;
    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;
    public string nomProvince;
    public string texteprovince1;
    public string texteprovince2;
    public GameObject ChooseButton;
    public GameObject MenuPrincipal;
    public GameObject LandscapeObject;
    public Image ProvinceLandscape;
    public Sprite Landscape;
    public bool hui;
    public Button btnhui;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnMouseDown()
    {
        // Clicks are ignored while the main menu is open.
        if (!MenuPrincipal.activeSelf)
        {
            SoundManager.manager.MakeClicSound();
            // The name, centered and in upper case, comes first, then two localized paragraphs
            // joined with no separator.
            zoneTexte.text = "<align=center>" + I18n.DisplayText(nomProvince).ToUpper() + "</align>" + "\n\n" + I18n.DisplayText(texteprovince1) + I18n.DisplayText(texteprovince2);
            ChooseButton.SetActive(true);
            LandscapeObject.SetActive(true);
            ProvinceLandscape.sprite = Landscape;
            if (hui)
            {
                btnhui.interactable = true;
            }
            else
            {
                btnhui.interactable = false;
            }
        }

    }
    private void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
    }
    private void OnMouseExit()
    {
        // Passing null restores the system default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
