/*
 * A clickable copy of a district marker. SetUpMirror reads the linked district's name, revenue,
 * owner flag and two army slots and resizes this object to match. Clicking the copy recentres the
 * main camera on the real district. Districts in unplayable provinces are scaled to zero in both
 * Start and SetUpMirror, which hides the copy while the object stays active.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

public class MirrorProvinceSpot : MonoBehaviour
{
   /// <summary>
   /// Source district for every value shown here; it must be assigned before Start runs.
   /// </summary>
   public ProvinceSpots district;

    [Header("Display Informations")]
    [Space(10)]
    // Text Field du Spot
    public GameObject Armee1;
    public ArmyToken Armee1Token;
    public GameObject Armee2;
    public ArmyToken Armee2Token;

    [Space(10)]
    public GameObject cartouchenom;
    
    public TextMeshPro TexteNom;
    public TextMeshPro TexteRevenus;
 
    // Le drapeau du spot
    public SpriteRenderer Drapeau;

    [Space(10)]
    public bool HugeProvince;

    // Use this for initialization
    void Start()
    {
        if (!district.province.playable)
        { 
            // A zero x and y scale makes the marker invisible without deactivating the GameObject.
            gameObject.transform.localScale = new Vector3(0, 0, 1);
        }
    }

    public void SetUpMirror()


    {
        if (!district.province.playable)
        {

            gameObject.transform.localScale = new Vector3(0, 0, 1);
        
        }

        else
        {
            // Huge provinces get a smaller marker: 0.35 rather than the usual 0.5.
            if (HugeProvince)
            {
                gameObject.transform.localScale = new Vector3(0.35f, 0.35f, 1);
            }

            else
            {
                gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);
             }
        }

        TexteNom.text = I18n.DisplayText(district.nom, true);
        TexteRevenus.text = district.TotalRevenues.ToString();

      
         Drapeau.sprite = district.owner.Drapeau;


        // Both tokens reuse the unit references from the district's own tokens, so the copy shows
        // the same armies.
        Armee1Token.unit = district.Armee1Token.unit;
        Armee2Token.unit = district.Armee2Token.unit;



       
            // A slot with no unit is hidden, and a filled slot is shown and redrawn; unselectAll
            // runs only for the first slot.
            if (Armee1Token.unit != null)
            
            {
                Armee1.SetActive(true);
                Armee1Token.unselectAll();
                Armee1Token.Refresh();
            }
            else
            {
                Armee1.SetActive(false);
            }

            if (Armee2Token.unit != null)

            {
                Armee2.SetActive(true);
                Armee2Token.Refresh();
            }
            else
            {
                Armee2.SetActive(false);
            }
    }

    public void Goto()
    {
        // Clicks are ignored while a panel is open or the pointer is over a UI button, so UI
        // clicks do not move the camera.
        if (!NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
        {
            district.province.RefreshProvinceMap();
            Vector3 _gotoplay = district.gameObject.transform.position;
            // Only x and y follow the district; z keeps the camera's depth.
            Camera.main.transform.position = new Vector3(_gotoplay.x, _gotoplay.y, Camera.main.transform.position.z);
        }

    }


    void OnMouseDown()
    {
        Goto();
    }

    void Update()
    {
       
    }
}
