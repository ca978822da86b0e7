/*
 * Clicking hands an uprising unit to the current PJ: controller and faction are set, the counter
 * is redrawn with its actions shown, its AI is switched off and the uprising AI is updated.
 * Hovering shows a clickable cursor and a translated label, and leaving restores the default
 * cursor.
 */
using UnityEngine;
using TMPro;

public class TakeOverUnit : MonoBehaviour
{
    public GameObject goPion;
    public PionUniteVille pion;
    public GameObject label;
    public string textelabel;
    public TextMeshPro TexteInfo;
    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;

    void OnMouseDown(){
        pion.unite.Controller = GameSetUp.setup.PJ;
        pion.unite.faction = GameSetUp.setup.PJ.faction;
        pion.SetImages();
        pion.ShowUnitActions();
        SoundManager.manager.MakeSiffletSound();
        pion.descativatedAi = true;
        pion.unite.UpdateUprisingAI();
    }
    void OnMouseOver(){
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        TexteInfo.text = I18n.DisplayText(textelabel, true);
        label.SetActive(true);
    }
      void OnMouseExit(){
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);
    }

    void Update()
    {
        
    }
}
