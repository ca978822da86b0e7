/*
 * A clickable label for a neighbouring province: Setup shows the translated province name and
 * hides it for provinces that are not playable. A click refreshes that province's map and
 * recentres the camera at zoom 16, unless a panel is open or the pointer is over a UI button.
 */
using UnityEngine;
using TMPro;

public class ProvinceVoisine : MonoBehaviour
{
    public Province province;
    public TextMeshPro TexteNom;
    CursorMode cursorMode;
    public Texture2D cursorClickable;
    // Start is called before the first frame update
    void Start()
    {
        
        Setup();
    }

    /// <summary>
    /// Setup is public, so it can be run again after the province changes.
    /// </summary>
    public void Setup()
    {
        TexteNom.text = I18n.DisplayText(province.nom);
        if (!province.playable)
        {
            TexteNom.gameObject.SetActive(false);
            return;
        }
        TexteNom.gameObject.SetActive(true);
    }

    public void Goto()
    {
        if (!NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
        {
            province.RefreshProvinceMap();
            // The camera keeps its current z, so the orthographic camera still sees the map plane.
            Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
            Camera.main.orthographicSize = 16f;
        }
    }

    private void OnMouseDown()
    {
        Goto();
    }

    private void OnMouseOver()
    {
        // cursorMode is never assigned, so it holds the enum default, CursorMode.Auto.
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
