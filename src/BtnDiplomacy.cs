using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the diplomacy panel and resets it to its default view.
/// </summary>
public class BtnDiplomacy : MonoBehaviour
{
    public Button Btn;
    public DiplomacyManager diplopanel;
    public GameObject Panel;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenPanel);
        
    }

    void OpenPanel(){
        SoundManager.manager.MakeClicSound();
        Panel.SetActive(true);
        diplopanel.SetDefaultPanel();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
