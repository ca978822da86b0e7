/*
 * Switches the view to the China map. Every map in the navigation list is hidden by scaling it to
 * zero, China is activated and scaled to 1.8, and all provinces recolor. DisplayChinaMap resets
 * the camera through the navigation manager. DisplayChinaMapCenteredOnProvince instead zooms to
 * orthographic size 4 over the active dialogue province, and uses the plain view when none is set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BtnChina : MonoBehaviour
{
    public Button Btn;
    public GameObject China;
    public GameObject Canton;
    public GameObject Shanghai;
    public NavigationManager navigation;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(DisplayChinaMap);
        
    }

    public void DisplayChinaMap()
    {
        SoundManager.manager.MakeClicSound();
        foreach (GameObject itemMap in navigation.ListeCartes)
        {

             // Zero scale hides maps while leaving them active; China's scale is set after this
             // loop, so the loop must run first.
             itemMap.transform.localScale = new Vector3(0f, 0f, 1f);
        }
        
        if(China.activeInHierarchy == false)
        {
            China.SetActive(true);
        }
       
        China.transform.localScale = new Vector3(1.8f, 1.8f, 1f);

        NavigationManager.manager.ResetChinaMapCamera();

        NavigationManager.manager.zoneTexteTitlepanel.text = I18n.DisplayText("China", true);

        foreach (Province item in ListManager.manager.GetListProvinces())
        {
            // Provinces recolor on every switch, so the China map shows their current state.
            item.SetColor();
        }
    }

    public void DisplayChinaMapCenteredOnProvince()
    {
        if(DialoguesActions.conv.ActiveProvince == null)
        {
            DisplayChinaMap();
        }else{
            foreach (GameObject itemMap in navigation.ListeCartes)
            {

                itemMap.transform.localScale = new Vector3(0f, 0f, 1f);
            }
        
            if(China.activeInHierarchy == false)
            {
                China.SetActive(true);
            }
        
            China.transform.localScale = new Vector3(1.8f, 1.8f, 1f);

            Camera.main.orthographicSize = 4;
            // Only x and y follow the province; the camera keeps its z so it stays at the same
            // depth in front of the map.
            Camera.main.transform.position = new Vector3(DialoguesActions.conv.ActiveProvince.transform.position.x,
            DialoguesActions.conv.ActiveProvince.transform.position.y,
            Camera.main.transform.position.z);

            NavigationManager.manager.zoneTexteTitlepanel.text = I18n.DisplayText("China", true);

            foreach (Province item in ListManager.manager.GetListProvinces())
            {
                item.SetColor();
            }
        }


    }
}
