using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the chat and clears the unread alert.
/// </summary>
public class BtnChat : MonoBehaviour
{
    public Button Btn;
    public GameObject Panel;
    public GameObject Alert;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(OpenPanel);
        
    }

    void OpenPanel(){
        SoundManager.manager.MakeClicSound();
        Panel.SetActive(true);
        Alert.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
