using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class BoutonMenuLight : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public static BoutonMenuLight menu;
    private bool BtnOn;
    public Button CeBouton;
    public Button SoundBtn;
    public Button QuitBtn;
    public Button BackLandingPageBtn;
    public Button CreditsBtn;
    public Button CompleteMenuBtn;

    public GameObject SoundOnOff;
    public GameObject Quit;
    public GameObject BackLandingPage;
    public GameObject Musique1;
    public GameObject Credit;
    

    public GameObject CreditPanel;
    public GameObject MenuPanel;
    public Image ImgBtn;
    public Sprite DefaultSprite;
    public Sprite HoveringSprite;
    public SoundManager SoundMgt;

    // Start is called before the first frame update
    void Start()
    {
        menu = this;
        if(PlayerPrefs.GetString("MusiqueOnOff", "on") == "off")
        {
            ShutDownTracks();
            SoundMgt.SoundsOn = false;
        }
       
             
        CeBouton.onClick.AddListener(ToggleMenu);
        SoundBtn.onClick.AddListener(ToggleSound);
        QuitBtn.onClick.AddListener(QuitGame);
        BackLandingPageBtn.onClick.AddListener(Reload);
        if(CreditsBtn != null)
        {
            CreditsBtn.onClick.AddListener(OpenCredits); 
        }
        if(CompleteMenuBtn != null)
        {
            CompleteMenuBtn.onClick.AddListener(OpenCompleteMenu);
        }
        
        
    }

    public void ToggleMenu(){
        SoundManager.manager.MakeClicSound();
        if(BtnOn == false){
            BtnOn = true;
            SoundOnOff.SetActive(true);
            Quit.SetActive(true);
            BackLandingPage.SetActive(true);
            if(Credit != null)
            {
                Credit.SetActive(true);
            }

            if(CompleteMenuBtn != null)
            {
                CompleteMenuBtn.gameObject.SetActive(true);
            }
            
        }else{
            BtnOn = false;
            SoundOnOff.SetActive(false);
            Quit.SetActive(false);
            BackLandingPage.SetActive(false);
             if(Credit != null)
            {
                Credit.SetActive(false);
            }

            if(CompleteMenuBtn != null)
            {
                CompleteMenuBtn.gameObject.SetActive(false);
            }
        }
        
    }

    
    void ShutDownTracks(){
        PlayerPrefs.SetString("MusiqueOnOff", "off");
        Musique1.SetActive(false);
    }

    public void ToggleOffMenu(){
        BtnOn = false;
        SoundOnOff.SetActive(false);
        Quit.SetActive(false);
        BackLandingPage.SetActive(false);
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
    
    public void QuitGame(){
        #if UNITY_EDITOR
        UnityEditor.EditorApplication.isPlaying = false;
        #else
        Application.Quit();
        #endif
    }

    public void Reload(){
        SceneManager.LoadScene("menu");
    }

    public void OnPointerEnter(PointerEventData eventData){
        ImgBtn.sprite = HoveringSprite;
    }

     public void OnPointerExit(PointerEventData eventData){
        ImgBtn.sprite = DefaultSprite;
    }

    public void OpenCredits(){
        CreditPanel.SetActive(true);
    }

    public void OpenCompleteMenu(){
        MenuPanel.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
