/*
 * Opens a party committee panel when clicked and fills in the committee's translated name and
 * description. It then lays out one portrait icon per filled member slot, in a row under
 * HoldericonePnj. All icons share the one tooltip object and description text held by this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[ExecuteAlways]
public class DisplayComite : MonoBehaviour
{
public GameObject PanelComite;
public OrganesParti Organe;
public TextMeshProUGUI TexteNomOrgane;
public TextMeshProUGUI TexteDescriptionOrgane;


[Space(10)]
public GameObject iconePnj;
public GameObject HoldericonePnj;

public GameObject infobulle;
public TextMeshProUGUI infobulleDescription;

/// <summary>
/// Position of the first icon, local to HoldericonePnj; each placed icon moves the next one 108
/// units to the right.
/// </summary>
public float iconeX = -170;
public float iconeY = -79.3f;

void Start()
{
    
}

    void OnMouseDown()
    {
        PanelComite.SetActive(true);
        TexteNomOrgane.text = I18n.DisplayText(Organe.nom,true);
        TexteDescriptionOrgane.text = I18n.DisplayText(Organe.description, true); 
        AddIconesPnj();        
    }

void AddIconesPnj()
    {
        Debug.Log("Initiate");
        var locaX=iconeX;
        var locaY=iconeY;


        // Empty slots are skipped without leaving a gap: with membre1 and membre3 set and membre2
        // null, the icons sit at X = -170 and -62.
        if (Organe.membre1 != null)
        {
        InstantiateIconePNJ(Organe.membre1,locaX, locaY);
        locaX += 108;
        Debug.Log("Vu");
        }
        if (Organe.membre2 != null)
        {
        InstantiateIconePNJ(Organe.membre2, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre3 != null)
        {
        InstantiateIconePNJ(Organe.membre3, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre4 != null)
        {
        InstantiateIconePNJ(Organe.membre4, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre5 != null)
        {
        InstantiateIconePNJ(Organe.membre5, locaX, locaY);
        locaX += 108;
        } 
        if (Organe.membre6 != null)
        {
        InstantiateIconePNJ(Organe.membre6, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre7 != null)
        {
        InstantiateIconePNJ(Organe.membre7, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre8 != null)
        {
        InstantiateIconePNJ(Organe.membre8, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre9 != null)
        {
        InstantiateIconePNJ(Organe.membre9, locaX, locaY);
        locaX += 108;
        }
        if (Organe.membre10 != null)
        {
        InstantiateIconePNJ(Organe.membre10, locaX, locaY);
        locaX += 108;
        }
    }

    /// <summary>
    /// Clones the icon at the origin, parents it, then sets its local position, so x and y are
    /// relative to the holder. The portrait, compatibility value and tooltip name come from pnj,
    /// and the shared tooltip objects come from this component.
    /// </summary>
    void InstantiateIconePNJ(PnjManager pnj,float x, float y)
    {
    GameObject icone =Instantiate(iconePnj,new Vector3(0f,0f,0f), Quaternion.identity);
    icone.transform.SetParent(HoldericonePnj.transform);
    icone.GetComponent<BtnPnJ>().Portrait.sprite = pnj.icone;
    icone.GetComponent<BtnPnJ>().setUpCompatibility(pnj.GetCompatibility(true));
    
    icone.GetComponent<BtnPnJ>().infobulle = infobulle;
    icone.GetComponent<BtnPnJ>().InfobulleValue = pnj.nom;
    icone.GetComponent<BtnPnJ>().Description = infobulleDescription;
    icone.GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0);

    Debug.Log(pnj.icone);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
