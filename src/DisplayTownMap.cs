using UnityEngine;

#pragma warning disable 0108

/// <summary>
/// Town marker: a click zooms into the town map if the player is in its province and no province
/// panel is open, otherwise it opens the province panel.
/// </summary>
public class DisplayTownMap : MonoBehaviour
{
    public string TownName = "shanghai";
    public GameObject Town, China, PanelProvince;
    public ProvincePanelManager PanelManager;
    public string townDescription;
    public Sprite imgVille;

    public Province homeProvince;

    // Use this for initialization
    void Start()
    {
        
    }

    private void OnMouseDown()
    {
        if ((PanelProvince.activeInHierarchy == false && GameSetUp.setup.PJ.Localisation == homeProvince))
        {
            //on montre province
            if (Town.activeInHierarchy==false)
            {
                Town.SetActive(true);
            }

            //on cache chine
            China.transform.localScale = new Vector3(0, 0, 1);

            //on reset la position de la map
            NavigationManager.manager.ResetChinaMapCamera();
            // Applied after the camera reset so the town shows at 2.2 scale while the map behind
            // it is scaled to zero.
            Town.transform.localScale = new Vector3(2.2f, 2.2f, 1f);
        }
        else
        {
            PanelProvince.SetActive(true);
            PanelManager.SetUpTown(TownName, townDescription, imgVille,homeProvince); 

        }
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
