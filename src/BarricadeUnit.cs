/*
 * Lets the player order a city unit to build a barricade by clicking this object. A click switches
 * the unit from moving to barricading with progress reset to zero. Hovering swaps the cursor and
 * shows a localized label.
 */
using UnityEngine;
using TMPro;

public class BarricadeUnit : MonoBehaviour
{
    public PionUniteVille pion;
    public GameObject label;
    public string textelabel;
    public TextMeshPro TexteInfo;
    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;

    void Start()
    {

    }
    /// <summary>
    /// A click restarts barricading from zero, even if it was already in progress, and cancels any
    /// movement.
    /// </summary>
    void OnMouseDown()
    {
        pion.Working.SetActive(true);
        SoundManager.manager.MakeShovelSound();
        pion.unite.barricading = true;
        pion.unite.moving = false;
        pion.unite.barricadingProgress = 0;
    }
    private void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        // textelabel is a translation key passed to I18n, not display text.
        TexteInfo.text = I18n.DisplayText(textelabel, true);
        label.SetActive(true);
    }
    private void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);
    }
}
