using UnityEngine;
using UnityEngine.UI;


public class SetLanguage : MonoBehaviour
{

    public string Langue;
    public Button CeBouton;
    public GameObject PanelTraitsChoice;

    // Start is called before the first frame update
    void Start()
    {
        CeBouton.onClick.AddListener(SetLangue);
    }


    /// <summary>
    /// The language is saved before the texts reload so loading picks up the new choice; the menu
    /// texts are then rebuilt.
    /// </summary>
    void SetLangue()
    {
        PlayerPrefs.SetString("langue", Langue);

        I18n.LoadLanguage();

	SoundManager.manager.MakeClicSound();
	
	BoutonMenu.menu.setUpTexts();

	// Trait button labels are refreshed only while that panel is open.
	if(PanelTraitsChoice.activeSelf == true)
	{
		TraitsPanelManager.manager.SetButnsTxt();
	}
    }





    // Update is called once per frame
    void Update()
    {

    }
}
