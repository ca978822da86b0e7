using UnityEngine;
using TMPro;

//taggé sur les cibles pour les townTriggers. 
//objet type zoneClick
public class HeadOnTrigger : MonoBehaviour
{
    public GameObject headOnPanel;

    public TextMeshProUGUI zoneTitre;

    public TextMeshProUGUI zoneTexte;

    public string title;

    public string texte;

    CursorMode cursorMode = CursorMode.Auto;

    public Texture2D cursorClickable;

    // Start is called before the first frame update
    void Start()
    {
    }

    // clic sur l'objet : ouvre le panel d'informations.
    void OnMouseDown()
    {
        // Every click on the object writes to the console log.
        Debug.Log("yollo");
        // The panel stays shut while another panel is open, so panels never stack.
        if (!NavigationManager.manager.CheckIfPanelOpen())
        {
            this.headOnPanel.SetActive(true);
            // Title and text hold localization keys, which are translated at click time.
            zoneTitre.text = I18n.DisplayText(title);
            zoneTexte.text = I18n.DisplayText(texte);
        }
    }

    void OnMouseOver()
    {
        // The hotspot is the texture's top-left corner.
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
    }
    void OnMouseExit()
    {
        // Passing null puts back the system default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }



    // Update is called once per frame
    void Update()
    {

    }
}
