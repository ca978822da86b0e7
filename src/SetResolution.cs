/*
 * One entry in a resolution list. A click plays a sound, clears the check mark on every entry in
 * menu.Resolutions, marks this one and switches to full screen at the chosen size.
 */
using UnityEngine;
using UnityEngine.UI;


public class SetResolution : MonoBehaviour
{
    public int resolWidth;
    public int resolHeight;
    public bool setTodefault;
    public Button BtnRes;
    public GameObject Checked;
    public MenuManager menu;
    // Start is called before the first frame update
    void Start()
    {
        BtnRes.onClick.AddListener(ChangeRes);
    }

    void ChangeRes()
    {
        SoundManager.manager.MakeClicSound();

        foreach (var item in menu.Resolutions)
        {
            item.Checked.SetActive(false);
        }
        Checked.SetActive(true);

        if(setTodefault == false)
        {
            Screen.SetResolution(resolWidth, resolHeight, true);
	        print(Screen.currentResolution);

        }
        else
        {
        // Uses the saved default size, falling back to the current window size when those keys are
        // absent.
        Screen.SetResolution(PlayerPrefs.GetInt("ScreenDefaultX", Screen.width), PlayerPrefs.GetInt("ScreenDefaultY", Screen.height), true);

        }
    }
}
