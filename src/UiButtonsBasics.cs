/*
 * Shows a clickable cursor while the pointer is over this UI element and reports hovering to
 * NavigationManager.manager.is_UI_Hover. On a Button only interactable ones change the cursor.
 * Exiting always restores the default cursor.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class UiButtonsBasics : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if(gameObject.GetComponent<Button>())
        {
            if(gameObject.GetComponent<Button>().interactable==true)
            {
                Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
            }
        }
        else
        {
            Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        }
        
        // The manager may be absent in a scene, so the flag is only written when it exists.
        if(NavigationManager.manager)
        {
           NavigationManager.manager.is_UI_Hover = true;
        }
         
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        // A null texture restores the system default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        if(NavigationManager.manager)
        {
            NavigationManager.manager.is_UI_Hover = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
