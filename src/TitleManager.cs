/*
 * UI entry for a title. Setup writes the localised name, prefixed with an asterisk, into
 * Description. Hovering shows NavigationManager's shared large tooltip near the mouse with the
 * localised tooltip text, and leaving hides it.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TitleManager : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    public TextMeshProUGUI Description;
    public float ajustInfobulleX = 200f;
    public float ajustInfobulleY = -15f;
    public string nom;
    public string tooltip;
    private void Start()
    {
    }
    public void Setup()
    {
        Description.text = "*" + I18n.DisplayText(nom);
    }


    public void OnPointerEnter(PointerEventData eventData)
    {
        NavigationManager.manager.infobulleGrande.SetActive(true);
        // With the default offsets the tooltip sits 200 pixels right of and 15 below the cursor.
        NavigationManager.manager.infobulleGrande.transform.position = new Vector2(Input.mousePosition.x + ajustInfobulleX, Input.mousePosition.y + ajustInfobulleY);
        NavigationManager.manager.zoneTexteInfobulleGrande.text = I18n.DisplayText(tooltip);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        NavigationManager.manager.infobulleGrande.SetActive(false);
    }

    private void Update()
    {
    }
}
