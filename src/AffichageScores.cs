using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Counter for one player resource chosen by type; refreshes every frame and shows a translated
/// tooltip while the pointer is over it.
/// </summary>
public class AffichageScores : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    /// <summary>
    /// Nom a afficher en UI
    /// </summary>
    public TextMeshProUGUI scorename;
    /// <summary>
    /// variable specifiant la description de l'attribut a afficher
    /// </summary>
    public string InfobulleValue = "";
    /// <summary>
    /// infobulle affichee au survol
    /// </summary>
    public GameObject infobulle;
    /// <summary>
    /// Description du score
    /// </summary>
    public TextMeshProUGUI Description;
    /// <summary>
    /// type d'attribut a afficher
    /// </summary>
    public string type = "";

    // Lancement
    void Start()
    {
        
    }

    /// <summary>
    /// affiche l'infobulle avec la description traduite sous le curseur
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("survol");
        infobulle.SetActive(true);
        Description.text= I18n.DisplayText(InfobulleValue,true);
        // Positioned after activation, 100 pixels below the cursor in screen space, so the tooltip
        // does not sit under the pointer.
        infobulle.transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y - 100);

    }

    /// <summary>
    /// Hides the tooltip; its text and position are reset on the next enter.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {

        infobulle.SetActive(false);
    }
    
    // Boucle de jeu
    void Update()
    {
        // type must match one of these four strings exactly, case included; any other value,
        // including empty, leaves the text unchanged.
        if(type == "Energie")
        {
            scorename.text = GameSetUp.setup.PJ.Energie.ToString();
        }
        else if (type == "Argent")
        {
            scorename.text = GameSetUp.setup.PJ.Argent.ToString();
        }
        else if (type == "Influence")
        {
            scorename.text = GameSetUp.setup.PJ.Influence.ToString();
        }
        else if (type == "Partisans")
        {
            scorename.text = GameSetUp.setup.PJ.Partisans.ToString();
        }
    }
}
