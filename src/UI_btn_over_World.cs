/*
 * Raises NavigationManager's over_UI_Btn while the pointer is over this element and clears it on
 * exit. Both steps are skipped when no manager exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_btn_over_World : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler
{
    void Start()
    {
        
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (NavigationManager.manager)
        {
            NavigationManager.manager.over_UI_Btn = true;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (NavigationManager.manager)
        {
            NavigationManager.manager.over_UI_Btn = false;
        }
    }

    void Update()
    {
        
    }
}
