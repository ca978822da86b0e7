using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// Plays the click sound when the assigned button is pressed.
/// </summary>
public class ClickSoundWhenClicked : MonoBehaviour
{
    public SoundManager soundmanager;
    public Button BtnOpen;
    // Start is called before the first frame update
    void Start()
    {
        // Listener is added in Start, so BtnOpen must be assigned before the first frame.
        BtnOpen.onClick.AddListener(DoClickSound);
    }

    void DoClickSound()
    {
        soundmanager.MakeClicSound();
    }
}
