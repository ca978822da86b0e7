using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the other characters panel with the transfer pane hidden.
/// </summary>
public class BtnAutresJoueurs : MonoBehaviour
{
    public Button Btn;
    public AutresPersosPanel AutresPersos;
    public GameObject Panel;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenPanel);
        
    }

    void OpenPanel(){
        SoundManager.manager.MakeClicSound();
        // The transfer pane is closed first so the panel never reopens on it.
        AutresPersos.PaneauTransfer.SetActive(false);
        Panel.SetActive(true);
        AutresPersos.SetPanel();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
