using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the wiki panel and fills it.
/// </summary>
public class BtnWiki : MonoBehaviour
{
    public Button Btn;
    public WikiManager wiki;
    public GameObject Panel;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenPanel);
        
    }

    void OpenPanel(){
        SoundManager.manager.MakeClicSound();
        Panel.SetActive(true);
        wiki.SetPanelWiki();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
