using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the character panel filled with the player's own data.
/// </summary>
public class BtnPersonnage : MonoBehaviour
{
    public Button Btn;
    public characterPanel Persopanel;
    public GameObject Panel;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenPanel);
        
    }

    void OpenPanel(){
        SoundManager.manager.MakeClicSound();
        Panel.SetActive(true);
        Persopanel.SetPanelJoueur();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
