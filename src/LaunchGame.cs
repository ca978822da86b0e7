/*
 * Wires the launch button so a click plays a cymbal sound, hides the menu panel, shows the map and
 * switches off the shared BoutonMenu menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;


public class LaunchGame : MonoBehaviour
{
    public Button LauchGameBtn;
    public GameObject PanelMenu;
    public GameObject Map;

    void Start()
    {
        LauchGameBtn.onClick.AddListener(PlayGame);
    }

    void PlayGame()
    {
        SoundManager.manager.MakeCymbalesSound();

        PanelMenu.SetActive(false);
        Map.SetActive(true);
        BoutonMenu.menu.ToggleOffMenu();
    }

    // Update is called once per frame
    void Update()
    {
    }

}
