/*
 * Clickable map marker that opens the shared head-on panel filled with the localized CER title and
 * description.
 */
using TMPro;
using UnityEngine;

public class CEROnMap : MonoBehaviour
{
    public Vector3 DefaultSize;

    private float Xs = 0.25f;
    private float Ys = 0.25f;

    void Start()
    {
        DefaultSize = new Vector3(Xs, Ys, 1);
    }

    void OnMouseDown()
    {
        // The click is ignored while another panel is open or the pointer is over a UI button.
        if (!NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
        {
            SoundManager.manager.MakeLightSwitchSound();
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("CERheadontitle");
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("CERheadondescription");
        }
    }
}
