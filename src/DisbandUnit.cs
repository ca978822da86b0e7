/*
 * Disbands a city unit pawn when it is clicked, after clearing every unit's action buttons and
 * detaching the unit from the pawn; hovering swaps in a clickable cursor and shows a translated
 * label.
 */
using UnityEngine;
using TMPro;

public class DisbandUnit : MonoBehaviour
{
public GameObject goPion;
public PionUniteVille pion;

public GameObject label;
public string textelabel;
public TextMeshPro TexteInfo;

CursorMode cursorMode = CursorMode.Auto;
public Texture2D cursorClickable;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        // Hides the map actions first, then the action buttons of every tagged unit pawn, so no
        // action stays open once this pawn is gone.
        pion.unite.uprisingSpot.ToggleOffActionsOnMap();

        foreach (GameObject u in GameObject.FindGameObjectsWithTag("UnitOnMap"))
        {
            if (u.GetComponent<PionUniteVille>())
            {
                u.GetComponent<PionUniteVille>().AttackAction.SetActive(false);
                u.GetComponent<PionUniteVille>().Action1.SetActive(false);
                u.GetComponent<PionUniteVille>().ActionBarricader.SetActive(false);
                u.GetComponent<PionUniteVille>().ActionFortifier.SetActive(false);
                u.GetComponent<PionUniteVille>().ActionDisband.SetActive(false);
            }
        }

        SoundManager.manager.MakeSiffletSound();
        // Resets the unit's barricade and movement state and drops its link to this pawn, which is
        // destroyed below.
        pion.unite.barricading = false;
        pion.unite.moving = false;
        pion.unite.barricadingProgress = 0;
        pion.unite.pionInsurrection = null;

        Cursor.SetCursor(null, Vector2.zero, cursorMode);

        label.SetActive(false);
        Destroy(goPion);
    }

    /// <summary>
    /// Runs every frame while the pointer hovers, so the label text is re-translated on each frame.
    /// </summary>
    void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        TexteInfo.text = I18n.DisplayText(textelabel, true);

        label.SetActive(true);
    }

    void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);


        label.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
