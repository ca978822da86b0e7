/*
 * A clickable map marker: hovering shows the clickable cursor and a localized label from
 * textelabel, and leaving restores the default cursor and hides the label. Clicking calls
 * gunboat.Leaving and deactivates the marker.
 */
using UnityEngine;
using TMPro;

public class BombardNavy : MonoBehaviour
{
    public GunboatOnCityMap gunboat;
    public string textelabel;
    public TextMeshPro TexteInfo;
    public GameObject label;
    [Space(5)]
    private CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;

    // Start is called before the first frame update
    void Start()
    {
     
    }

    private void OnMouseDown()
    {
        gunboat.Leaving();
        // Deactivating means the click acts once until something reactivates this object.
        gameObject.SetActive(false);
    }

    private void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        TexteInfo.text = I18n.DisplayText(textelabel, true);
        label.SetActive(true);
    }

    private void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
