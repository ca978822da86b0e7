using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Button version of HeadOnTrigger; unlike the map object, it opens the panel even while another
/// panel is already open.
/// </summary>
public class HeadOnTrigger_UI : MonoBehaviour
{
    //taggé sur les cibles pour les townTriggers. 
    //objet type bouton  

    public GameObject headOnPanel;

    public TextMeshProUGUI zoneTitre;

    public TextMeshProUGUI zoneTexte;

    public string title;

    public string texte;

    public Button btn;

    // Start is called before the first frame update
    void Start()
    {
        // Registered once in Start; btn must be assigned or Start throws.
        this.btn.onClick.AddListener(OpenHeadOn);
    }

    // on veut ouvrir le panel d'informations
    void OpenHeadOn()
    {
        this.headOnPanel.SetActive(true);
        zoneTitre.text = I18n.DisplayText(title);
        zoneTexte.text = I18n.DisplayText(texte);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
