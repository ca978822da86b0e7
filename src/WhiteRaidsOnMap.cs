/*
 * When this map object is clicked, and no panel is open and the pointer is not over a UI button,
 * plays a sound and opens the head-on panel with its localized title and description.
 */
using UnityEngine;
using TMPro;

public class WhiteRaidsOnMap : MonoBehaviour
{
    void OnMouseDown()
    {
        //Si la fenêtre de jeu n'est pas déjà ouverte
        if (NavigationManager.manager.CheckIfPanelOpen() == false && NavigationManager.manager.over_UI_Btn == false)
        {
            SoundManager.manager.MakeLightSwitchSound();
            GameSetUp.setup.HeadOnPanel.SetActive(true);

            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("WhiteRedheadontitle", true);
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("WhiteRedheadondescription", true);
        }
    }
}
