/*
 * A trait-choice button: when clicked it plays a click sound, writes its localized title and
 * description into two shared text panels, then passes its traitValue to one of the traits panel
 * manager's selection methods, chosen by its traitType string. Start has to run before any click,
 * because it both hooks up the listener and finds the panels.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Trait_Btn : MonoBehaviour
{

    public string traitType;
    public string traitValue;

    public Button BtnTrait;

    public string titre;
    public string description;
    public TextMeshProUGUI zoneTexteTitre;
    public TextMeshProUGUI zoneTexteDescription;

    // Start is called before the first frame update
    void Start()
    {
        BtnTrait.onClick.AddListener(selectTrait);

        // The inspector values of these two fields are replaced by looking up objects named
        // "TitlePanelRight" and "DescriptionPanelRight". GameObject.Find returns null when no such
        // object exists, so GetComponent would then throw.
        zoneTexteTitre = GameObject.Find("TitlePanelRight").GetComponent<TextMeshProUGUI>();
        zoneTexteDescription = GameObject.Find("DescriptionPanelRight").GetComponent<TextMeshProUGUI>();

    }

    public void selectTrait()
    {
        SoundManager.manager.MakeClicSound();

        //titre et description
        zoneTexteTitre.text = I18n.DisplayText(titre,true);
        zoneTexteDescription.text = I18n.DisplayText(description, true);

        // Type strings must match exactly, accent included ("personalité"). Each branch returns,
        // so at most one selection runs, and a type that matches none of the six only updates the
        // text panels.
        if (traitType == "ethnie")
        {
            TraitsPanelManager.manager.selectEthnie(traitValue);
            return;
        }

        if (traitType == "milieu")
        {
            TraitsPanelManager.manager.selectMilieu(traitValue);
            return;
        }

        if (traitType == "spiritualite")
        {
            TraitsPanelManager.manager.selectSpiritualite(traitValue);
            return;
        }

        if (traitType == "education")
        {
            TraitsPanelManager.manager.selectEducation(traitValue);
            return;
        }

        if (traitType == "confrerie")
        {
            TraitsPanelManager.manager.selectConfrerie(traitValue);
            return;
        }

        if (traitType == "personalité")
        {
            TraitsPanelManager.manager.selectPersonalite(traitValue);
        }

    }

    private void OnMouseDown()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
