/*
 * Lets the player collect the rifles stored at the unit's uprising spot by clicking. The whole
 * stock is added to the unit's guns and a status line is shown above its counter. The stock is
 * then emptied and the action hidden. Hovering shows a clickable cursor and a translated label.
 */
using UnityEngine;
using TMPro;

public class TakeRifles : MonoBehaviour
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

    void OnMouseDown(){
        // Nothing happens without an uprising spot or when the stock is zero.
        if (pion.unite.uprisingSpot != null)
        {
            if (pion.unite.uprisingSpot.RiflesStock > 0)
            {
                SoundManager.manager.MakeShovelSound();
                string text = "\n<color=blue>" + I18n.DisplayText("guns", true) + " +" + pion.unite.uprisingSpot.RiflesStock.ToString() + "</color>";
                pion.spawnStatus(text);
                pion.unite.guns += pion.unite.uprisingSpot.RiflesStock;

                // The ammo bonus reads the stock before it is emptied below. Example: 150 rifles
                // give +150 guns and +3 ammo, 50 give +1, and 10 give no ammo.
                if (pion.unite.uprisingSpot.RiflesStock > 100){
                    pion.unite.uprisingAmmos += 3;
                }else if(pion.unite.uprisingSpot.RiflesStock >= 20){
                    pion.unite.uprisingAmmos += 1;
                }

                pion.unite.uprisingSpot.RiflesStock = 0;
                pion.ActionTakeRifles.SetActive(false);
            }
        }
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
}
