using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class BoutonMenu : MonoBehaviour
{
    public static BoutonMenu menu;
    private bool BtnOn;
    public Button CeBouton;
    public Button SoundBtn;
    public Button TrackBtn;
    public Button QuitBtn;
    public Button BackLandingPageBtn;

    public GameObject FR;
    public GameObject EN;
    public GameObject SoundOnOff;
    public GameObject ChangeTrackBtn;
    public GameObject Musique1;
    public GameObject Musique2;
    public GameObject Musique3;
    public GameObject Musique4; 
    public GameObject Musique5;
    public GameObject Quit;
    public GameObject BackLandingPage;
    public TextMeshProUGUI TexteBtn1;
    
    public int Track = 1;

    // Start is called before the first frame update
    void Start()
    {
        menu = this;
        CeBouton.onClick.AddListener(ToggleMenu);
        SoundBtn.onClick.AddListener(ToggleSound);
        TrackBtn.onClick.AddListener(ChangeTrack);
        QuitBtn.onClick.AddListener(QuitGame);
        BackLandingPageBtn.onClick.AddListener(Reload);
    }

    public void ToggleMenu(){
        SoundManager.manager.MakeClicSound();
        if(BtnOn == false){
            BtnOn = true;
            FR.SetActive(true);
            EN.SetActive(true);
            SoundOnOff.SetActive(true);
            ChangeTrackBtn.SetActive(true);
            Quit.SetActive(true);
            BackLandingPage.SetActive(true);
        }else{
            BtnOn = false;
            FR.SetActive(false);
            EN.SetActive(false);
            SoundOnOff.SetActive(false);
            ChangeTrackBtn.SetActive(false);
            Quit.SetActive(false);
            BackLandingPage.SetActive(false);
        }
        
    }

    public void ToggleOffMenu(){

    }

    void ToggleSound(){
        if(SoundManager.manager.SoundsOn){
            SoundManager.manager.SoundsOn = false;
            ShutDownTracks();
        }else{
            SoundManager.manager.SoundsOn = true;
            Musique1.SetActive(true);
            PlayerPrefs.SetString("MusiqueOnOff", "on");
        }
    }

    void ChangeTrack(){
        ShutDownTracks();
        switch (Track)
        {
            case 1:
                Musique2.SetActive(true);
                Track = 2;
                break;
            case 2:
                Musique3.SetActive(true);
                Track = 3;
                break;
            case 3:
                Musique4.SetActive(true);
                Track = 4;
                break;
            case 4:
                Musique5.SetActive(true);
                Track = 5;
                break;
            case 5:
                Musique1.SetActive(true);
                Track = 1;
                break;
            default:
                Musique1.SetActive(true);
                Track = 1;
                break;
        }
        PlayerPrefs.SetString("MusiqueOnOff", "on");
    }

    void ShutDownTracks(){
        PlayerPrefs.SetString("MusiqueOnOff", "off");
        Musique1.SetActive(false);
        Musique2.SetActive(false);
        Musique3.SetActive(false);
        Musique4.SetActive(false);
        Musique5.SetActive(false);
    }

    public void setUpTexts(){
        TexteBtn1.text = I18n.DisplayText("menucreatecharacter", true);
    }

    public void QuitGame(){
        #if UNITY_EDITOR
        UnityEditor.EditorApplication.isPlaying = false;
        #else
        Application.Quit();
        #endif
    }

    public void Reload(){
        SceneManager.LoadScene("SampleScene");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
