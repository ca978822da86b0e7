/*
 * Makes a unit marker clickable on the map. Clicking opens the detail panel of its unit; hovering
 * swaps the cursor and shows a localized label.
 */
using TMPro;
using UnityEngine;

public class OpenUnitPanel : MonoBehaviour
{
    public PionUniteVille pion;
    public ArmyToken piontoken;

    public GameObject label;
    public string textelabel;
    public TextMeshPro TexteInfo;
    CursorMode cursorMode;
    public Texture2D cursorClickable;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnMouseDown()
    {
        SoundManager.manager.MakeClicSound();
        // The city unit pion wins when both are set; the army token is used only when pion is
        // null.
        if (pion != null)
        {
            pion.armypanel.SetUprisingUnitDetailPanel(pion.unite);
        }
        else if (piontoken != null)
        {
            Debug.Log("open unit panel" + piontoken.unit);
            piontoken.armypanel.RefreshDetails(piontoken.unit);
        }
    }

    private void OnMouseOver()
    {
        // The hotspot is the image's top-left corner. cursorMode is never assigned, so it keeps
        // its default, CursorMode.Auto.
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        TexteInfo.text = I18n.DisplayText(textelabel);
        label.SetActive(true);
    }

    private void OnMouseExit()
    {
        // Passing null restores the system default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
