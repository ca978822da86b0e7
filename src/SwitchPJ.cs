/*
 * Drives one character icon in the roster bar, bound to a character through SetUp by SwitchPJ_Hub.
 * A click makes that character the active one via the hub's SetNewPJ and highlights only this
 * icon. A second click within 0.4 s opens the character sheet. Right-click also reveals three
 * shortcut buttons, and middle-click opens the character list panel for this icon's character.
 * Update redraws the status badges every frame from the character's flags. Icons find each other
 * through the "SwitchPJbtn" tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System;

public class SwitchPJ : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler 
{
    public Button btn;
    public Image img;
    public Image badgeMainJob;
    public GameObject IAactivated;
    public GameObject SelectedAura;
    public GameObject SelectedArrow;
    public GameObject Arrested;
    public GameObject Sante;
    public GameObject Opium;
    public GameObject Argent;
    public GameObject Colere;
    public SwitchPJ_Hub switchHub;
    public PnjManager perso;
    public TextMeshProUGUI nomtxt;
    public GameObject nameobj;
	public TextMeshProUGUI influencetxt;
	public GameObject influenceobj;
    /// <summary>
    /// Clicks counted inside the current double-click window; it goes back to 0 when
    /// mCheckMouseClick finishes or OpenCharacterPanel runs.
    /// </summary>
    private int intClickCount;

    [Space(10)]
    public Button OpenCharPanel;
    public Button OpenMap;
    public Button OpenActions;

    [Space(10)]
    public GameObject panelInteractionBtns;
    public TextMeshProUGUI InteractionBtnstxt;
    /// <summary>
    /// Set once the hover help has been shown numberOfpanelInteractionDisplays times, after which
    /// hovering no longer shows it.
    /// </summary>
    private bool panelInteractionShown;
    private int numberTimepanelInteractionShown;
    public int numberOfpanelInteractionDisplays;

    void Start()
    {
        // A button click fires ChangePJ, so left clicks select the character here, while
        // OnPointerClick handles the right and middle buttons.
        btn.onClick.AddListener(ChangePJ);

        OpenCharPanel.onClick.AddListener(OpenCharacterPanel);
        OpenMap.onClick.AddListener(ShowOnMap);
        OpenActions.onClick.AddListener(OpenActionsPanel);
    }
   
    public void ChangePJ()
    {
        // The hub sets the global PJ and refreshes any open panels before the icons are restyled
        // below.
        switchHub.SetNewPJ(perso);
        SoundManager.manager.MakeLightSwitchSound();

        // Every tagged icon is deselected first, which also hides its shortcut buttons; only then
        // is this icon highlighted, so exactly one icon keeps the selected look.
        foreach (GameObject btn in GameObject.FindGameObjectsWithTag("SwitchPJbtn"))
        {
            btn.GetComponent<SwitchPJ>().DesactivateLook();
        }
        ActivateLook();

        // Only the first click of a window starts the coroutine; later clicks just raise the count
        // it checks after its wait. The coroutine is started by its name string, so that name must
        // match the method.
        if (intClickCount == 0){
            intClickCount++;
            StartCoroutine("mCheckMouseClick");
        }else{
            intClickCount++;
        }
    }

    public void ActivateLook()
    {
        SelectedAura.SetActive(true);
        SelectedArrow.SetActive(true);
        // A selected icon sits at local y 4.6, one unit above the resting y of 3.6 that the hub
        // uses when it places icons.
        btn.GetComponent<RectTransform>().localPosition = new Vector3(btn.GetComponent<RectTransform>().localPosition.x, 4.6f, 0);
    }

    public void DesactivateLook()
    {
        SelectedArrow.SetActive(false);
        SelectedAura.SetActive(false);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(btn.GetComponent<RectTransform>().localPosition.x, 3.6f, 0);
        TurnOffBtns();
    }

    public void TurnOffBtns()
    {
        OpenCharPanel.gameObject.SetActive(false);
        OpenMap.gameObject.SetActive(false);
        OpenActions.gameObject.SetActive(false);
    }

    /// <summary>
    /// Binds the icon to a character and fills its picture, job badge and name, and must run before
    /// Update reads perso.
    /// </summary>
    public void SetUp(PnjManager pnj)
    {
        perso = pnj;
        // Falls back to the dialogue portrait when no mini portrait is set.
        if (perso.miniPortrait != null){
            img.sprite = perso.miniPortrait;
        }else{
            img.sprite = perso.portraitdialogue;
        }

        badgeMainJob.sprite =  perso.MainJobIcon;
        nomtxt.text = I18n.DisplayText(perso.nom, true);
        // Adds the character's location on a second line, in brackets, only when one is set.
        if (perso.Localisation != null)
        {
            nomtxt.text += "\n(" + I18n.DisplayText(perso.Localisation.nom, true) + ")";
        }
    }
   
    public void OnPointerEnter(PointerEventData eventData)
    {
        nameobj.SetActive(true);
        NavigationManager.manager.mouseOnPj = true;

        // With numberOfpanelInteractionDisplays at 3, the help shows on hovers 1, 2 and 3; the
        // third hover sets the flag, so from the fourth on it stays hidden.
        if (!panelInteractionShown)
        {
            numberTimepanelInteractionShown++;
            if (numberTimepanelInteractionShown >= numberOfpanelInteractionDisplays)
            {
                panelInteractionShown = true;
            }

            panelInteractionBtns.SetActive(true);
            InteractionBtnstxt.text = I18n.DisplayText("explainBtns", true);
        }

        }

    public void OnPointerExit(PointerEventData eventData)
    {
        nameobj.SetActive(false);
        NavigationManager.manager.mouseOnPj = false;
        panelInteractionBtns.SetActive(false);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Shows the shortcut buttons only after ChangePJ, because its deselect pass turns them off
        // on every tagged icon. mouseOnPj is then cleared even while the pointer is still over the
        // icon.
        if (eventData.button == PointerEventData.InputButton.Right){
            ChangePJ();
            OpenCharPanel.gameObject.SetActive(true);
            OpenMap.gameObject.SetActive(true);
            OpenActions.gameObject.SetActive(true);
            NavigationManager.manager.mouseOnPj = false;
        }
         // Closes every open panel and opens the character list on this icon's character, not on
         // the global PJ, without changing the selection.
         if (eventData.button == PointerEventData.InputButton.Middle){
            Debug.Log("<color=white><b>MIDDLE CLICK!</b></color>");
            foreach (GameObject panel in NavigationManager.manager.ListePanels) {
                if (panel.activeInHierarchy == true)
                {
                    panel.SetActive(false);
                }
            }
            NavigationManager.manager.CharacterListPanel.SetActive(true);
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(perso);
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().InstantiateActions(perso);

            TurnOffBtns();
         }

        // The help panel is hidden on any click, not only on right and middle clicks.
        panelInteractionBtns.SetActive(false);
    }

    public void OpenCharacterPanel()
    {
        intClickCount = 0;
        switchHub.charactersheet.gameObject.SetActive(true);
        switchHub.charactersheet.SetPanelJoueur();
        TurnOffBtns();
    }

    /// <summary>
    /// Uses the global PJ rather than this icon's character. Every map except the one holding the
    /// PJ's location is scaled to zero, which hides it, and that one is shown at 1.8 and refreshed.
    /// </summary>
    public void ShowOnMap()
    {
        foreach (GameObject panel in NavigationManager.manager.ListePanels)
        {
            if(panel.activeInHierarchy == true)
            {
                panel.SetActive(false);
            }
        }
        foreach (GameObject carte in NavigationManager.manager.ListeCartes)
        {
            if (GameSetUp.setup.PJ.Localisation.Map != carte)
            {
                carte.transform.localScale = new Vector3(0, 0, 1);
            }else
            {
                GameSetUp.setup.PJ.Localisation.Map.transform.localScale = new Vector3(1.8f, 1.8f, 1);
                GameSetUp.setup.PJ.Localisation.RefreshProvinceMap();

                    NavigationManager.manager.zoneTexteTitlepanel.text = I18n.DisplayText(GameSetUp.setup.PJ.Localisation.nom, true);
            }
        }
        TurnOffBtns();
    }

    /// <summary>
    /// Closes every open panel and opens the character list showing details and actions for the
    /// global PJ.
    /// </summary>
    public void OpenActionsPanel()
    {
        foreach (GameObject panel in NavigationManager.manager.ListePanels)
        {
            if (panel.activeInHierarchy == true)
            {
                panel.SetActive(false);
            }
        }
            NavigationManager.manager.CharacterListPanel.SetActive(true);
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPanel();
           NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(GameSetUp.setup.PJ);
            NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().InstantiateActions(GameSetUp.setup.PJ);

                TurnOffBtns();
    }

    /// <summary>
    /// Runs once per click window. After 0.4 s, a count above 1 means a second click landed in
    /// time, and the sheet opens unless it is already open. The count is reset in both branches so
    /// the next click starts a new window.
    /// </summary>
    IEnumerator mCheckMouseClick(){
		Debug.Log("test double click");
		if (intClickCount == 1){
            Debug.Log("yo");
            yield return new WaitForSeconds(0.4f);
			if (intClickCount > 1 && switchHub.charactersheet.gameObject.activeInHierarchy == false){
				Debug.Log("Double Clicked");
                intClickCount = 0;
                switchHub.charactersheet.gameObject.SetActive(true);
                switchHub.charactersheet.SetPanelJoueur();
		    }else{
				Debug.Log("Single Clicked");
                intClickCount = 0;
			}
		}
	}

    void Update()
    {
                // Half transparency marks a character with no energy left or one who is arrested.
                // The arrest check comes second, so it dims the icon even when energy is positive.
                if (perso.Energie <= 0){
                    img.color = new Color(img.color.r, img.color.g, img.color.b, 0.5f);
                }else{
                    img.color = new Color(img.color.r, img.color.g, img.color.b, 1f);
                }
                if (perso.Arrested == true){
                    img.color = new Color(img.color.r, img.color.g, img.color.b, 0.5f);
                    Arrested.SetActive(true);
                }else{
                    Arrested.SetActive(false);
                }
                if (perso.EventArgent == true){
                    Argent.SetActive(true);
                }else{
                    Argent.SetActive(false);
                }
                if (perso.EventSante == true){
                    Sante.SetActive(true);
                }else{
                    Sante.SetActive(false);
                }
                if (perso.EventOpium == true){
                    Opium.SetActive(true);
                }else{
                    Opium.SetActive(false);
                }
                if (perso.EventColere == true){
                    Colere.SetActive(true);
                }else{
                    Colere.SetActive(false);
                }
                 // The influence percentage appears only while the association panel is open and
                 // an association is active, tinted with the current PJ's faction colour. It reads
                 // this character's entry in that association's influence table.
                 if (NavigationManager.manager.AssociationPanel.activeInHierarchy == true && DialoguesActions.conv.ActiveAssociation != null){
					Color col = new Color(GameSetUp.setup.PJ.faction.factionColor.r, GameSetUp.setup.PJ.faction.factionColor.g, GameSetUp.setup.PJ.faction.factionColor.b, 1);
					influenceobj.GetComponent<Image>().color = col;
                    influencetxt.text = DialoguesActions.conv.ActiveAssociation.RelationsInfluenceurs[perso].ToString() + "%";
                    influenceobj.SetActive(true);
				}else{	
					influenceobj.SetActive(false);
				}
            }
}
