/*
 * Shows a marker on the map for one district's agitation, strike or repression. Each frame, Update
 * picks the sprite and tooltip key from the district's flags, and it hides the marker by scaling
 * it to zero when there is neither agitation nor repression. Clicking the marker opens the
 * district panel on its Communist activity view, as long as no panel is open and the pointer is
 * not over a UI button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class ActivismOnMapReport : MonoBehaviour
{

    public SpriteRenderer image;
    [Space(2)]
    public Sprite CommunistSprite;
    public Sprite StrikeSprite;
    public Sprite Repression;
    [Space(10)]
    public ProvinceSpots district;
    public Vector3 DefaultSize;
    const float Xs = 0.25f;
    const float Ys = 0.25f;
    [Space(10)]
    public MapElementsUi infobullemanager;
    void Start()
    {
        // This overrides any inspector value.
        DefaultSize = new Vector3(Xs, Ys, 1f);
    }
    /// <summary>
    /// The panel receives its district, SetUp and ShowCCPActivity before it is activated, so it
    /// appears already filled.
    /// </summary>
    void OnMouseDown()
    {
        if (!NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
        {
            SoundManager.manager.MakeLightSwitchSound();
            NavigationManager.manager.districtPanelManager.activeDistrict = district;
            NavigationManager.manager.districtPanelManager.SetUp(district);
            NavigationManager.manager.districtPanelManager.ShowCCPActivity();
            NavigationManager.manager.districtPanelManager.gameObject.SetActive(true);
        }
    }
    void Update()
    {
        // Under agitation, RadicalSuppression takes precedence over Strike, which takes precedence
        // over plain Communist activity.
        if (district.CheckIfCommunistAgitation())
        {
            gameObject.transform.localScale = DefaultSize;
            if (district.RadicalSuppression)
            {
                // When the sprite is missing, Update logs and returns after the scale is set, so
                // the sprite and tooltip key from the last frame stay in place.
                if (Repression == null)
				{
                    
                    Debug.Log("<color=red>REPRESSION ICON MISSING: </color>" + district + " " + district.province);
                    return;
                }
                image.sprite = image.sprite = Repression;
                infobullemanager.texteInfobulle = "RepressionActivity";
            }
            else if (district.Strike)
            {
                image.sprite = StrikeSprite;
                infobullemanager.texteInfobulle = "StrikeActivity";
            }
            else
            {
                image.sprite = CommunistSprite;
                infobullemanager.texteInfobulle = "CommunistActivity";
            }

        }
        else if (district.RadicalSuppression)
        {
            // Repression without agitation restores the default scale, as agitation does.
            gameObject.transform.localScale = DefaultSize;
            if (Repression == null)
            {
                Debug.Log("<color=red>REPRESSION ICON MISSING: </color>" + district + " " + district.province);
                return;
            }
            image.sprite = image.sprite = Repression;
            infobullemanager.texteInfobulle = "RepressionActivity";
        }
        else
        {
            // Scaling to zero hides the marker while the object stays active. Update therefore
            // keeps running and can show it again when the flags change.
            gameObject.transform.localScale = new Vector3(0f, 0f, 1f);
        }
    }
}
