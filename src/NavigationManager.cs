using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Ce script permet de naviguer dans les cartes
// Il permet de Zoomer/Dezommer
// Il gère l'affichage des cartes

public class NavigationManager : MonoBehaviour
{

	public static NavigationManager manager;

    // Ce script est toujours actif dans le menu principal, il permet de gérer la navigation quand on sort des limites des cartes
    // On veut qu'on ait un grand champs, mais qu'on ne sorte pas quand même pas de l'écran	
	private float nextUpdate=0.25f;

	public Button ChooseProvince;
	[Header("General UI")]
	[Space(10)]
	public GameObject LeftPanel;	
	public GameObject ImageLeftPanel;
	public GameObject TraitButtonsPanel;
	public GameObject ButtonCreationFinie;
	public GameObject BarreInfoActions;
	public GameObject CharacterPanel;
	public GameObject CharacterListPanel;
	public GameObject DialoguePanel;
	public GameObject AssociationPanel;
	public GameObject AssociationListPanel;
	public GameObject DiplomacyPanel;

	[Space(5)]
	public SwitchPJ_Hub pjswitch; // pj switching panel

	public ProvinceDistrictManager districtPanelManager;

	[Space(5)]
	public DiplomacyTopMenu FlagMenu;

	[Space(5)]
	public GameObject ChatPanel;
	public GameObject MenuPanel;
    public GameObject ContextPanel;
    public GameObject Tutopanel;

    [Space (5)]
	public GameObject ScenarioDescriptionPanel;
	public GameObject CheatConsole;
	public CheatCodes Cheat;

	public TextMeshProUGUI zoneTexteRight;
	public TextMeshProUGUI zoneTexteTitreRight;
	public TextMeshProUGUI TextePanelFondu;

	public bool is_UI_Hover = false; // Sert a détecter si le curseur de la souris passe au dessus d'un élément d'UI, dans certains cas (le fond), ça sert à reconnaitre quand cliquer sur un fond de l'UI, provoque la fermeture d'un panel
	public bool over_UI_Btn = false; // fondamentalement la même chose que is_UI_Hover, sauf que ça marche en conjonction avec CheckIfPanelIsOpen et OpenPanelMouseExit pour gérer l'affichage de certains panels seulement dans certaines conditions
//Tooltips
	[Header("Infobulles")]
	[Space(10)]
	public GameObject infobulle;
	public TextMeshProUGUI zoneTexteInfobulle;
	public GameObject infobulleMoyenne;
	public TextMeshProUGUI zoneTexteInfobulleMoyenne;
	public GameObject infobulleGrande;
	public TextMeshProUGUI zoneTexteInfobulleGrande;
	public GameObject infobulleMax;
	public TextMeshProUGUI zoneTexteInfobulleMax;
	public GameObject infobulleUnframed;
	public TextMeshProUGUI zoneTexteInfobulleUnframed;

	[Header("Choose Origin Province")]
	[Space(10)]
	public GameObject Map; // la carte représentant les provinces
	public GameObject MapBtn; // le bouton permettant d'interagir avec la map

	[Header("Blinking Ui arrows")]
	[Space(10)]
	public GameObject ArmyBtnArrow;  // arrow pointing to army button		
	public Blink ArmyBtnArrowBlink;  // turns it on if no army set			

	[Header("Cursor")]
	[Space(10)]
	public CursorMode cursorMode = CursorMode.Auto;
	public Texture2D cursorClickable; // Curseur -- Juste pour les trucs clickables
	public Vector2 hotSpot = Vector2.zero; // Que le pointeur soit bien aligné avec le bout de la flèche/cercle

	// Gestion du fondu de transition
	[Header("Gestion du Fondu de transition")]
	[Space(10)]
	public GameObject PanelFondu;
	public Image ImageFondu;
	public IEnumerator coroutine;	


	// Cartes et Lieux de jeu
	[Header("Cartes et lieux de jeu")]
	[Space(10)]
	public GameObject RecapVictoire;
	public GameObject FondRecapVictoire;	
	public GameObject CarteCanton;
	public GameObject CarteShanghai;
	public GameObject CarteHongKong;
	public GameObject CarteChine;
	public Vector3 CantonSize;
	public Vector3 ShanghaiSize;
	public Vector3 ChinaSize;


	[Header("Liste des panels")]	
	[Space(10)] 
	public List<GameObject> ListeCartes = new List<GameObject>(); // chaque carte dans cette liste: si leur échelle n'est pas 0, alors elle s'affiche, sinon elle est cachée

	public void TurnOffAllTooltips(){
	foreach (GameObject Tooltip in ListeTooltips)
	{
		Tooltip.SetActive(false);
	}
	}

	public List<GameObject> ListePanels = new List<GameObject>(); // chaque panel dans cette liste sera caché lorsqu'on clique sur retour, ou que le fond est cliqué

	public List<GameObject> ListeTooltips = new List<GameObject>(); // chaque panel dans cette liste sera caché lorsqu'on clique sur retour, ou que le fond est cliqué

	// Toutes les variables spécifiques aux cartes, mouvements, etc...

	public Province lastHoveredProvince;
	public int ZommedOuttimer;
	int intClickCount = 0;

	[Header("Scroll & Camera")]
	[Space(10)] 
	public string scrolldirection;
	bool isScrolling;
	public int CameraMax = 18;
	public float lateralMax = 16f;
	public int ZoomingInTime = 0;
	public Vector3 worldPosition;
	public Vector3 DestinationCamera = new Vector3(0,0,0);
	Vector3 DefaultDestinationCamera = new Vector3(0,0,0);

	[Space(10)] 
	public bool ArrowUp;
	public bool ArrowDown;
	public bool ArrowLeft;
	public bool ArrowRight;

	[Space(5)] 
	public bool ZoomPlus;
	public bool ZoomMinus;

	void Start(){
		manager = this;
	}

	/// <summary>
	/// OnGUI can run several times in one frame, so everything below may run more than once per
	/// frame. The scroll delta is read only on the repaint event, once per frame.
	/// </summary>
	void OnGUI()
	{
		var scrollDelta = Event.current.type == EventType.Repaint ? Input.mouseScrollDelta.y : 0f;
		bool HongKongZoomedOut = false;
		// Wheel zoom is ignored while any panel in ListePanels is open.
		if (scrollDelta != 0 && !CheckIfPanelOpen())
		{
            // Zooming out ends the mouse anchor, so the next zoom-in picks a new point under the
            // cursor.
            if (scrollDelta < 0 ){ZoomingInTime =0;}
            // When the ZoomOnMouse preference is 1, the first zoom-in captures the world point
            // under the cursor. Later zoom-ins keep that point until ZoomingInTime drops back to
            // 0.
            if (ZoomingInTime <= 0 && scrollDelta > 0 && PlayerPrefs.GetInt("ZoomOnMouse", 0) == 1)
            {
	            worldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	            ZoomingInTime = 1;
	            // The anchor is clamped to ±lateralMax on x and ±5.5 on y, so the camera cannot
	            // jump past the map edges.
	            if (worldPosition.x > lateralMax){worldPosition.x = lateralMax;}
	            if (worldPosition.x < -lateralMax){worldPosition.x = -lateralMax;}
	            if (worldPosition.y > 5.5f){worldPosition.y = 5.5f;}
	            if (worldPosition.y < -5.5f){worldPosition.y = -5.5f;}
            }

            if (ZoomingInTime > 0)
            {
	            Camera.main.transform.position = worldPosition;
            }
            
            // The step per wheel notch depends on the current size: 0.25 up to 5, 1 below 12, 0.5
            // below 18, and 0.25 from 18 up. For example, size 10 with a delta of -1 becomes 11.
            if (Camera.main.orthographicSize <= 5){Camera.main.orthographicSize -= scrollDelta * 0.25f;}
            else if (Camera.main.orthographicSize < 12){Camera.main.orthographicSize -= scrollDelta;}
            else if (Camera.main.orthographicSize < 18){Camera.main.orthographicSize -= scrollDelta * 0.5f;}
            else {Camera.main.orthographicSize -= scrollDelta * 0.25f;};
            // This is checked before the clamp, so it catches an attempt to zoom below 4 on the
            // China map even though the clamp then holds the size at 4.
            if (CarteChine.transform.localScale.x > 0 && Camera.main.orthographicSize < 4f){HongKongZoomedOut = true;}
            // The size always stays within 4 to 22. Reaching 22 triggers the map switch further
            // down.
            Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 4f, 22f);
        }

		//*** ci dessous le Kwtfhack pour écraser le bug ou on arrive pas a coller une province ***//		
		if (HongKongZoomedOut && DialoguesActions.conv.ActiveProvince != null)
		{
			// This branch is taken while the timer set by the China map switch is still running,
			// or when no province was hovered. In that case the active dialogue province is
			// restored instead.
			if (ZommedOuttimer > 0 || lastHoveredProvince == null)
			{
				if (DialoguesActions.conv.ActiveProvince != null)
				{
					DialoguesActions.conv.ActiveProvince.ZoomedInBack();
				}
			}
			else
			{
				lastHoveredProvince.ZoomedInBack();
			}
		}

		// Any zoom-out at size 12 or more recentres the camera on (1, 1) and drops the mouse
		// anchor.
		if(Camera.main.orthographicSize >= 12 && scrollDelta < 0)
		{
			Camera.main.transform.position = new Vector3(1, 1, Camera.main.transform.position.z);
			ZoomingInTime = 0;
		}

		// At maximum zoom-out, the Canton or Hong Kong map goes back to the Guangdong province map
		// at size 7. Otherwise the China map opens centred on the province.
		if(Camera.main.orthographicSize >= 22)
		{
			// Maps count as shown when their x scale is above 0, not when their GameObject is
			// active.
			if(CarteCanton.transform.localScale.x>0 && SetUpAssociations.setup.Guangdong.playable)
			{
				SetUpAssociations.setup.Guangdong.RefreshProvinceMap();
				Camera.main.orthographicSize = 7; 
			}
			else if(CarteHongKong.transform.localScale.x>0 && SetUpAssociations.setup.Guangdong.playable)
			{
				SetUpAssociations.setup.Guangdong.RefreshProvinceMap();
				Camera.main.orthographicSize = 7; 
			}
			else if(GoChinaMap.Btn.gameObject.activeInHierarchy)
			{
				if (GoChinaMap.China.transform.localScale.x <= 0)
				{
					GoChinaMap.DisplayChinaMapCenteredOnProvince(); 
					// This is counted down once per frame in Update, so it covers the next 15
					// frames.
					ZommedOuttimer = 15;
				}			
			}	
		} 

		// The victory recap is shown only at size 16 or more and hidden below it.
		if(Camera.main.orthographicSize >= 16){RecapVictoire.SetActive(true); FondRecapVictoire.SetActive(true);}
	    else {RecapVictoire.SetActive(false); FondRecapVictoire.SetActive(false);} // On affiche pas le score quand il est trop grand
	}

	/// <summary>
	/// This only acts when the China map is the one shown. It then resets the camera to size 16 at
	/// the origin.
	/// </summary>
	public void ResetChinaMapCamera()
	{
		if(CarteChine.transform.localScale.x>0){
			Camera.main.orthographicSize = 16;
			Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
		}
	}

	/// <summary>
	/// The first click starts this coroutine. If another click arrives within 0.4 s, the camera
	/// centres on the cursor at size 6. Otherwise the count resets and the click is dropped.
	/// </summary>
	IEnumerator mCheckMouseClick() // Mouvement clickthroug pour recentrer la carte au même niveau de zoom sur le prochain click
    {
    	// This only runs after exactly one click and while the game map is in view.
    	if (!CheckforMapview()) { intClickCount = 0; }
    	if (intClickCount == 1 && CheckforMapview())
		{
			yield return new WaitForSeconds(0.4f);
			if (intClickCount > 1)
	    	{
	        intClickCount = 0;
	        
	        Vector3 mousePos = Input.mousePosition;
			// ScreenToWorldPoint needs a depth, so the cursor is projected 20 units in front of
			// the camera.
			mousePos.z=20;
			mousePos = Camera.main.ScreenToWorldPoint(mousePos);

			Camera.main.transform.position = new Vector3(mousePos.x, mousePos.y, Camera.main.transform.position.z);
	        Camera.main.orthographicSize = 6;
	        }	
	        else
	        {
	        intClickCount = 0;	    
	        }	
		}	
	}

	/// <summary>
	/// Despite its name, this is called every frame while scrolling is active. See the nextUpdate
	/// handling in Update.
	/// </summary>
	void UpdateEverySecond()
	{
		var ModifiedLateralMax = lateralMax; // ça devrait être config de la map

		// When zoomed in to 6 or less, the horizontal limit is widened by 2, so the default 16
		// becomes 18.
		if (Camera.main.orthographicSize <= 6 )
		{
			ModifiedLateralMax = ModifiedLateralMax + 2;
		}	

		if(scrolldirection=="up" && Camera.main.orthographicSize < CameraMax && Camera.main.transform.position.y < 14.25f){
			// The speed scales with the orthographic size, so it stays constant on screen. For
			// example, size 8 at 60 fps moves about 0.13 units per frame.
			Camera.main.transform.position = Camera.main.transform.position + new Vector3(0, Camera.main.orthographicSize, 0) * Time.deltaTime;
		}

		if(scrolldirection=="down" && Camera.main.orthographicSize < CameraMax && Camera.main.transform.position.y > -10.5f){
			Camera.main.transform.position = Camera.main.transform.position + new Vector3(0, -Camera.main.orthographicSize, 0) * Time.deltaTime;
		}

		if(scrolldirection=="right" && Camera.main.orthographicSize < CameraMax && Camera.main.transform.position.x < ModifiedLateralMax){
			Camera.main.transform.position = Camera.main.transform.position + new Vector3(Camera.main.orthographicSize, 0, 0) * Time.deltaTime;
		}
		if(scrolldirection=="left" && Camera.main.orthographicSize < CameraMax && Camera.main.transform.position.x > -ModifiedLateralMax){
			Camera.main.transform.position = Camera.main.transform.position + new Vector3(-Camera.main.orthographicSize, 0, 0) * Time.deltaTime;
		}
	}

	/// <summary>
	/// Returns false when ListePanels is empty. Only active-in-hierarchy counts, so a panel under
	/// an inactive parent is treated as closed.
	/// </summary>
	public bool CheckIfPanelOpen()
	{
		bool PanelOpen = false;
		foreach(var Panel in ListePanels)
		{
			if(Panel.activeInHierarchy == true)
			    {
			    PanelOpen = true;
				break; // Evite de check les autres panels une fois que l'un est trouvé actif
			    }
		}
		return PanelOpen;
	}

	public void loadCharacterCreationPanel(){
           
           	SoundManager.manager.MakeClicSound();
           	
		    Map.SetActive(false);		    
		    LeftPanel.SetActive(true);
		    TraitButtonsPanel.SetActive(true);
		    ButtonCreationFinie.SetActive(true);		    
		    MapBtn.SetActive(false);
		    ImageLeftPanel.SetActive(false);
		    zoneTexteTitreRight.text = I18n.DisplayText("choosetraits");
            zoneTexteRight.text = I18n.DisplayText("choosetraitsdetail");

            // A null texture restores the system cursor.
            Cursor.SetCursor(null, Vector2.zero, cursorMode);
            
	}	

	/// <summary>
	/// Only the last started fade is kept in coroutine, but earlier fades are not stopped here.
	/// </summary>
	public void Fondu() // on appelle le fondu de transition, permet d'avoir un temps de latence
	{
    coroutine = AnimFondu(0.1f);
    StartCoroutine(coroutine);
	}

	/// <summary>
	/// The fade starts from the current alpha, or from 1 if it is already transparent. Alpha then
	/// drops by 0.1 every waitTime. With 0.1 s steps from 1, this takes about 1.1 s.
	/// </summary>
	public IEnumerator AnimFondu(float waitTime)
 	{
 	    PanelFondu.SetActive(true);
 	    // The image stops catching clicks during the fade and catches them again at the end, once
 	    // the panel is hidden.
 	    ImageFondu.raycastTarget = false;

        float opacityscore = ImageFondu.color.a;
        
        if (ImageFondu.color.a > 0){opacityscore = ImageFondu.color.a;}
        else {opacityscore = 1;}
        
        ImageFondu.color = new Color( ImageFondu.color.r,  ImageFondu.color.g,  ImageFondu.color.b,  opacityscore );        
        yield return new WaitForSeconds(waitTime);
        
        while (opacityscore > 0)
        {
            yield return new WaitForSeconds(waitTime);
            ImageFondu.color = new Color( ImageFondu.color.r,  ImageFondu.color.g,  ImageFondu.color.b,  opacityscore );
            opacityscore = opacityscore - 0.1f;
            
            // The text is cleared from 0.6 opacity and below, so it is not shown while the image
            // is nearly faded out.
            if (opacityscore <= 0.6f){TextePanelFondu.text="";} // on empeche le reapparition du text du fondu			
        }
        ImageFondu.color = new Color( ImageFondu.color.r,  ImageFondu.color.g,  ImageFondu.color.b,  0 );
        ImageFondu.raycastTarget = true;
        PanelFondu.SetActive(false);  
        is_UI_Hover = false; // remet a false au cas ou passage direct d'un "is_UI_Hover" en touchant un des éléments d'UI, sans passage par l'état OnMouseExit (si autre panel est derriere)
        over_UI_Btn = false;
        TextePanelFondu.text="";
 	}

 	/// <summary>
 	/// Maps are hidden by setting their scale to 0, not by deactivating them. The z scale stays 1.
 	/// </summary>
 	public void ResetCartes()
 	{
        foreach (GameObject Carte in ListeCartes) // on désactive toutes les cartes actives d'abord
        {
        	Carte.transform.localScale = new Vector3(0, 0, 1);
        }
 	}


	// Menu Déroulant
	public void SetCartes()
	{
	    // faire une condition qui va vérifier si une carte est déjà affichée
	    bool CarteActive = false;
	    foreach (GameObject Carte in ListeCartes)
        {
        	if (Carte.transform.localScale.x > 0)
        	{
        		CarteActive = true;
        	}
        }

	    BarreInfoActions.SetActive(true);
		if (GameSetUp.setup.PJ.Localisation == Shanghai) // Si le personnage est a Shangai, on affiche la carte de Shangai
		{
			CarteShanghai.transform.localScale = ShanghaiSize;
			CarteHongKong.transform.localScale = new Vector3(0, 0, 1);
			CarteCanton.transform.localScale = new Vector3(0, 0, 1);
			CarteChine.transform.localScale = new Vector3(0, 0, 1);
            zoneTexteTitlepanel.text = I18n.DisplayText("VilleShanghai");
        }
		else if(GameSetUp.setup.PJ.Localisation == Canton) // Si le personnage est a Canton, on affiche la carte de Canton
		{
			CarteCanton.transform.localScale = CantonSize;
			CarteHongKong.transform.localScale = new Vector3(0, 0, 1);
			CarteShanghai.transform.localScale = new Vector3(0, 0, 1);
			CarteChine.transform.localScale = new Vector3(0, 0, 1);
            zoneTexteTitlepanel.text = I18n.DisplayText("VilleCanton");
        }
		else if(GameSetUp.setup.PJ.Localisation == HongKong) // Si le personnage est a Hong Kong, on affiche la carte de Hong Kong
		{
			// Hong Kong is shown at the Canton scale, since it has no scale of its own.
			CarteHongKong.transform.localScale = CantonSize;
			CarteCanton.transform.localScale = new Vector3(0, 0, 1);
			CarteShanghai.transform.localScale = new Vector3(0, 0, 1);
			CarteChine.transform.localScale = new Vector3(0, 0, 1);
			zoneTexteTitlepanel.text = I18n.DisplayText("cinetik_carteCanton");
		}
		else if (CarteChine.transform.localScale.x > 0) // Si la carte de Chine est affiche, on affiche la carte de chine
		{
            CarteChine.transform.localScale = ChinaSize;
            zoneTexteTitlepanel.text = I18n.DisplayText("China");
            ResetChinaMapCamera();
        }
		else if (CarteActive == false) // si aucune carte n'est active, on montre la carte de la province associé au lieu
		{
			// Only the map that belongs to the location is shown, at scale 1.8. All others are set
			// to 0.
			foreach (GameObject Carte in ListeCartes) // on désactive toutes les cartes actives d'abord
	        {
	        	if(GameSetUp.setup.PJ.Localisation.Map != Carte) {
	            	Carte.transform.localScale = new Vector3(0, 0, 1);
	            }
	            else // on met en focus la seule carte non désactivé
	            {
		            GameSetUp.setup.PJ.Localisation.Map.transform.localScale = new Vector3(1.8f, 1.8f, 1);
		            GameSetUp.setup.PJ.Localisation.RefreshProvinceMap();
		            zoneTexteTitlepanel.text = I18n.DisplayText(GameSetUp.setup.PJ.Localisation.nom);
	            }
	        }
		}

		CarteChine.SetActive(true);
		over_UI_Btn = false;
		titlepanel.SetActive(true);	
        BtnNextTurn.SetActive(true);
        if (menu != null) {menu.GetComponent<BoutonMenu>().ToggleOffMenu();}
        
        int NumberOfMaps = 0;
        foreach (GameObject Carte in ListeCartes)
        {
            if (Carte.transform.localScale.x > 0) 
            {
                NumberOfMaps = NumberOfMaps + 1;
            }
        }
        
        // This pass ensures exactly one map ends up shown. If none or several are visible, only
        // the location's map is kept.
        if (NumberOfMaps > 1 || NumberOfMaps == 0) // fix pour kick les cas inattendus
        {
        foreach (GameObject Carte in ListeCartes) // on désactive toutes les cartes actives d'abord
	        {
	        	if(GameSetUp.setup.PJ.Localisation.Map != Carte) {
	            	Carte.transform.localScale = new Vector3(0, 0, 1);
	            }
	            else // on met en focus la seule carte non désactivé
	            {
		            GameSetUp.setup.PJ.Localisation.Map.transform.localScale = new Vector3(1.8f, 1.8f, 1);
		            GameSetUp.setup.PJ.Localisation.RefreshProvinceMap();
		            zoneTexteTitlepanel.text = I18n.DisplayText(GameSetUp.setup.PJ.Localisation.nom);
	            }
	        }
        }

	}

	public void CloseMaps()
	{
		CarteShanghai.SetActive(false);
		CarteCanton.SetActive(false);
		BtnNextTurn.SetActive(false);
	}

	/// <summary>
	/// The fade check comes first so that no map interaction happens during a transition. Whatever
	/// happens, Canton or Shanghai must be active, or this returns false.
	/// </summary>
	public bool CheckforMapview()
	{
		bool Question = true;
		if (PanelFondu.activeInHierarchy == true){Question = false;} // important de l'avoir en premier pour que le fondu se fasse sans affichage des cartes
		else if (CharacterPanel.activeInHierarchy == true){Question = false;}
		else if (DialoguePanel.activeInHierarchy == true){Question = false;}		
		else if (AssociationPanel.activeInHierarchy == true){Question = false;}	

		if (CarteCanton.activeSelf==false && CarteShanghai.activeSelf==false){Question = false;} // On vérifie quand même qu'on est sur la map du jeu pour autoriser le scroll sur la map
		return Question;
	}

	/// <summary>
	/// Closes every tooltip and panel except the dialogue panel and the tutorial panel. The page
	/// sound plays once even if several panels close.
	/// </summary>
	public void NavigateBack()
	{
		Debug.Log("<b><color=blue>Navigate back</color></b>!!!!!!!!");
	    bool SfxDejaPlay;
        foreach (GameObject Tooltip in ListeTooltips)
        {
        	Tooltip.SetActive(false);
        }
	    SfxDejaPlay = false;
        foreach (GameObject Panel in ListePanels)
        {
            if (Panel != DialoguesManager.manager.PanelDialogue && Panel != Tutopanel)
            {
                if(Panel.activeInHierarchy == true && SfxDejaPlay == false){ SoundManager.manager.MakePageSound(); SfxDejaPlay = true; }
                Panel.SetActive(false);
            }
        }

        if (SkipButton.activeInHierarchy==true)
        {
            DialoguesManager.manager.skip();
        }

        // Units and gunboats are found by tag. Objects with the tag but without the component are
        // skipped.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("UnitOnMap");
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].GetComponent<PionUniteVille>())
            {
	            objs[i].GetComponent<PionUniteVille>().selected.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().AttackAction.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().ShellAction.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().Action1.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().ActionBarricader.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().ActionFortifier.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().ActionDisband.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().ActionTakeRifles.SetActive(false);
	            objs[i].GetComponent<PionUniteVille>().selected.SetActive(false);
            }

            if (objs[i].GetComponent<GunboatOnCityMap>())
            {
	            objs[i].GetComponent<GunboatOnCityMap>().selected.SetActive(false);
            }
        }

        GameObject[] arrows = GameObject.FindGameObjectsWithTag("MilitarySpot");
        for (int i = 0; i < arrows.Length; i++)
		{
			if (arrows[i].GetComponent<UprisingMapSpot>())
			{
				arrows[i].GetComponent<UprisingMapSpot>().ToggleOffActions();
			}
		}

		GameObject[] armytokens = GameObject.FindGameObjectsWithTag("Armytokens");
        for (int i = 0; i < armytokens.Length; i++)
		{
			if (armytokens[i].GetComponent<ArmyToken>())
			{
				armytokens[i].GetComponent<ArmyToken>().unselectArmyToken();
			}
		}

        over_UI_Btn = false;
        FlagMenu.RefreshFlagDisplay();
		Cursor.SetCursor(cursorScrollTexture, hotSpot, cursorMode);

		if (tutomanager.Tutopanel.activeInHierarchy)
		{
			tutomanager.Tutopanel.SetActive(false);
		}
	}

	[Header("Next Turn")]
	[Space(10)] 
	public GameObject BtnNextTurn;
	public GameObject titlepanel;
	public TextMeshProUGUI zoneTexteTitlepanel;

	public BoutonMenu menu;

	[Header("Special localisations")]
	[Space(10)] 
	public Province Shanghai;
	public Province Canton;
	public Province HongKong;
	bool ReturnPressed;

	[Header("Skip Dialogues")]
	[Space(10)] 
	public GameObject SkipButton;

	[Header("Pause")]
	[Space(10)] 
	public bool pause = false;
	public TextMeshProUGUI zoneTextePause;

	[Header("Draggable map")]
	[Space(10)] 
    public Texture2D cursorDragTexture;
    public Texture2D cursorScrollTexture;
    float newX;
	float newY;
	Vector3 dragOrigin;
	bool isDraging = false;
    public float dragSpeed;

	/// <summary>
	/// Several blocks below reset isScrolling, isDraging and ReturnPressed each frame, so their
	/// order matters.
	/// </summary>
	void Update()
	{
		if (ZommedOuttimer > 0)
		{
			ZommedOuttimer--;
		}

 	    // Automatic travel toward DestinationCamera is paused while edge or key scrolling is
 	    // active. Any new scroll clears the destination.
 	    if (DestinationCamera != DefaultDestinationCamera && isScrolling == false)
 	    {
 	    	float DestiMSXa=0;
 	    	float DestiMSYa=0;	

 	    	// Arrival is accepted within 4.5 units on each axis, so the camera stops near the
 	    	// target rather than on it.
 	    	if(Camera.main.transform.position.x >= DestinationCamera.x - 4.5 && Camera.main.transform.position.x <= DestinationCamera.x + 4.5 && Camera.main.transform.position.y >= DestinationCamera.y - 4.5 && Camera.main.transform.position.y <= DestinationCamera.y + 4.5)
 	    	{
 	    		DestinationCamera = DefaultDestinationCamera;
 	    	}
			
			else {

				// The camera moves 1.33 units per second on each axis. Within 3 units of the
				// target on an axis, it still moves in the positive direction.
				if (DestinationCamera.x > Camera.main.transform.position.x - 3f) {
					    DestiMSXa = 1.33f;	            	    					
				} else if (DestinationCamera.x < Camera.main.transform.position.x + 3f) {
					    DestiMSXa = -1.33f;	            	    					
				}

				if (DestinationCamera.y > Camera.main.transform.position.y - 3f) {
					    DestiMSYa = 1.33f;	            	    					
				} else if (DestinationCamera.y < Camera.main.transform.position.y + 3f) {
					    DestiMSYa = -1.33f;	            	    					
				}	            	    					

 	    		Camera.main.transform.position += new Vector3(DestiMSXa, DestiMSYa, 0) * Time.deltaTime;
 	    	}  

            if (Camera.main.transform.position == DestinationCamera) { // Si on est arrivé a destination, on arrête.
                DestinationCamera = DefaultDestinationCamera;
            }          
 	    }

		if (ZoomingInTime > 0)
		{
			ZoomingInTime++;
			// The mouse anchor for zooming expires after 1000 frames.
			if(ZoomingInTime > 1000){ZoomingInTime = 0;}
	    }


		var ArrowsPressed = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
        {
       		// Double-click recentring is only counted while the Canton map is active.
       		if (CarteCanton.activeSelf)
       		{  	
	            if (intClickCount == 0)
	            {
	                intClickCount++;
	                StartCoroutine("mCheckMouseClick");
	            }
	            else{
	                intClickCount++;
	            }
	        }
        }

        // After the first run, nextUpdate holds a frame duration, not a future time, so this fires
        // every frame while scrolling.
        if (isScrolling == true && Time.time >= nextUpdate){
        	nextUpdate = Time.deltaTime;
        	UpdateEverySecond(); 
        }

        // The screen edge zones are 5 px wide on the sides and 2.5 px at the top and bottom. Only
        // one direction applies per frame, in the order left, right, down, up. Dragging turns edge
        // scrolling off.
        if ((ArrowsPressed.x < 5 || ArrowLeft == true) && CheckforMapview() == true && isDraging == false)
        {
        	isScrolling = true; scrolldirection = "left"; DestinationCamera = DefaultDestinationCamera;
        }else if ((ArrowsPressed.x > Screen.width - 5 || ArrowRight == true) && CheckforMapview() == true && isDraging == false)
        {
        	isScrolling = true; scrolldirection = "right"; DestinationCamera = DefaultDestinationCamera;
        }else if ((ArrowsPressed.y < 2.5f || ArrowDown == true) && CheckforMapview() == true && isDraging == false)
        {
        	isScrolling = true; scrolldirection = "down"; DestinationCamera = DefaultDestinationCamera;
        }else if ((ArrowsPressed.y > Screen.height - 2.5f || ArrowUp == true) && CheckforMapview() == true && isDraging == false)
        {
        	isScrolling = true; scrolldirection = "up"; DestinationCamera = DefaultDestinationCamera;
        }else{isScrolling = false;}

		if (ZoomPlus == true) {
		    if (CheckforMapview() == true)
		    {   		    
			    float end = 4;
			    // While the key is held, keypad zoom moves at 15 size units per second toward 4 or
			    // 18.
			    float newOrthoSize = Mathf.MoveTowards(Camera.main.orthographicSize, end, 15 * Time.deltaTime);
			    Camera.main.orthographicSize = newOrthoSize;			    
		    }		    
		}

		if (ZoomMinus == true) {		    
		    if (CheckforMapview() == true)
		    {
			    float end = 18;
			    float newOrthoSize = Mathf.MoveTowards(Camera.main.orthographicSize, end, 15 * Time.deltaTime);
			    Camera.main.orthographicSize = newOrthoSize;
		    }
		    
		}

		if (Input.GetKeyDown(KeyCode.Return))
        {
        	// Return runs the cheat console when it is open and chat is closed. Otherwise it
        	// confirms an army rename in progress.
        	if(CheatConsole.activeInHierarchy == true && ChatPanel.activeInHierarchy == false){
	        	Cheat.DoCheat();
	        } else if (armydetail.renameInputField.gameObject.activeInHierarchy==true){
            	armydetail.ChangeName();
            }
        }

		// Because && binds tighter than ||, the conditions on the pointer and the China map apply
		// only to the right mouse button. Backspace passes while chat is closed; Escape always passes.
		if ((Input.GetKeyDown("backspace") && ChatPanel.activeInHierarchy == false) || Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(1) && !mouseOnPj && CarteChine.transform.localScale.x <= 0) // retour
        {
        	// ReturnPressed lets one press act only once. It is cleared on any frame without back
        	// input.
        	if (ReturnPressed == false)
        	{        		
        		if (ContextPanel.activeInHierarchy)
	            {
	                ContextPanel.SetActive(false);
	                if (manager.CheckIfPanelOpen() == false)
	                {                                  
	                    over_UI_Btn = false;
	                }
	                // Closing the context panel also recentres the camera on the origin.
	                Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
	            } else if (CheatConsole.activeInHierarchy == false && armydetail.renameInputField.gameObject.activeInHierarchy==false){NavigateBack();}        	
	            ReturnPressed = true;
	        }        
		} else {ReturnPressed = false;}

		if (Input.GetKeyDown(KeyCode.Space) && ChatPanel.activeInHierarchy == false && armydetail.renameInputField.gameObject.activeInHierarchy==false)
		{
			// Pause can only be turned on when not connected to Photon. Space always turns it off.
			if (pause == false && PhotonNetwork.IsConnected == false)
			{
				pause = true;
	            zoneTextePause.text = I18n.DisplayText("pausepressed");
	            
			} else
			{
				pause = false;
				zoneTextePause.text = "";
			}
		}

		if (Input.GetKeyDown(KeyCode.C) && CheatConsole.activeInHierarchy == false && ChatPanel.activeInHierarchy == false && armydetail.renameInputField.gameObject.activeInHierarchy==false)
        {
            CheatConsole.SetActive(true);
            Cheat.resetCheatConsole();
        } 

        if (Input.GetKeyDown(KeyCode.M) && ChatPanel.activeInHierarchy == false && CheatConsole.activeInHierarchy == false && armydetail.renameInputField.gameObject.activeInHierarchy==false)
        {
            MenuPanel.SetActive(true);
        } 

        // This requires a character whose location is playable. It closes the panels and shows
        // that location's map at size 16.
        if (Input.GetKeyDown(KeyCode.P) && ChatPanel.activeInHierarchy == false && CheatConsole.activeInHierarchy == false && armydetail.renameInputField.gameObject.activeInHierarchy==false && GameSetUp.setup.PJ != null && GameSetUp.setup.PJ.Localisation != null && GameSetUp.setup.PJ.Localisation.playable)
        {
            // on ferme tous les panels ouverts
            foreach (GameObject Panel in ListePanels)
            {
                if (Panel.activeInHierarchy == true)
                {
                    Panel.SetActive(false);
                }
            }

            // on active le centrage sur la localisation, comme si le personnage etait la province du jeu
            foreach (GameObject Carte in ListeCartes) // on désactive toutes les cartes actives d'abord
            {
                if (GameSetUp.setup.PJ.Localisation.Map != Carte)
                {
                    Carte.transform.localScale = new Vector3(0, 0, 1);
                }
                else // on met en focus la seule carte non désactivé
                {
                    GameSetUp.setup.PJ.Localisation.Map.transform.localScale = new Vector3(1.8f, 1.8f, 1);
                    GameSetUp.setup.PJ.Localisation.RefreshProvinceMap();
                    zoneTexteTitlepanel.text = I18n.DisplayText(GameSetUp.setup.PJ.Localisation.nom);
                    Camera.main.orthographicSize = 16;
                }
            }              
        } 

        if (Input.GetKeyDown(KeyCode.F11) && AssociationListPanel.activeInHierarchy == false)
        {
            // The association list opens only when no panel is open, or when it replaces the
            // association panel.
            if (CheckIfPanelOpen() == false || AssociationPanel.activeInHierarchy == true)
            {
                AssociationListPanel.GetComponent<PanelListesOrgas>().SetPanel();
                AssociationListPanel.SetActive(true);
            }
        }

        if (Input.GetKeyDown(KeyCode.UpArrow)){ArrowUp = true;}
        if (Input.GetKeyUp(KeyCode.UpArrow)){ArrowUp = false;}
        // WASD keys are ignored while typing in the rename field or cheat console, but releasing
        // them always clears the flag.
        if (Input.GetKeyDown(KeyCode.W) && armydetail.renameInputField.gameObject.activeInHierarchy==false && CheatConsole.activeInHierarchy == false){ArrowUp = true;}
        if (Input.GetKeyUp(KeyCode.W)){ArrowUp = false;}

        if (Input.GetKeyDown(KeyCode.DownArrow)){ArrowDown = true;}
        if (Input.GetKeyUp(KeyCode.DownArrow)){ArrowDown = false;}
        if (Input.GetKeyDown(KeyCode.S) && armydetail.renameInputField.gameObject.activeInHierarchy==false && CheatConsole.activeInHierarchy == false){ArrowDown = true;}
        // Releasing S while Ctrl is held leaves the down scroll on.
        if (Input.GetKeyUp(KeyCode.S) && !Input.GetKey(KeyCode.RightControl) && !Input.GetKey(KeyCode.LeftControl)){ArrowDown = false;}

        if (Input.GetKeyDown(KeyCode.LeftArrow)){ArrowLeft = true;}
        if (Input.GetKeyUp(KeyCode.LeftArrow)){ArrowLeft = false;}
        if (Input.GetKeyDown(KeyCode.A) && armydetail.renameInputField.gameObject.activeInHierarchy==false && CheatConsole.activeInHierarchy == false){ArrowLeft = true;}
        if (Input.GetKeyUp(KeyCode.A)){ArrowLeft = false;}

        if (Input.GetKeyDown(KeyCode.RightArrow)){ArrowRight = true;}
        if (Input.GetKeyUp(KeyCode.RightArrow)){ArrowRight = false;}
        if (Input.GetKeyDown(KeyCode.D) && armydetail.renameInputField.gameObject.activeInHierarchy==false && CheatConsole.activeInHierarchy == false){ArrowRight = true;}
        if (Input.GetKeyUp(KeyCode.D)){ArrowRight = false;} 

        if (Input.GetKeyDown(KeyCode.KeypadPlus)){ZoomPlus = true;}
        if (Input.GetKeyUp(KeyCode.KeypadPlus)){ZoomPlus = false;}
        if (Input.GetKeyDown(KeyCode.KeypadMinus)){ZoomMinus = true;}
        if (Input.GetKeyUp(KeyCode.KeypadMinus)){ZoomMinus = false;}

        if (Input.GetMouseButton(1))
        {
        	// Dragging starts only when zoomed in below 16, with no panel open and no edge scroll.
        	if(Camera.main.orthographicSize < 16 && CheckIfPanelOpen() == false && isScrolling == false)
        	{
        		Cursor.SetCursor(cursorDragTexture, hotSpot, cursorMode);
                isDraging = true;
        	}

        }else if (!Input.GetMouseButton(1)) {
        if (isDraging == true)
        {
        	Cursor.SetCursor(cursorScrollTexture, hotSpot, cursorMode);
        	Debug.Log("RELEASED!");
        }
        isDraging = false; // Then we need to make isDragging false so that new drag fromScreenPos works.
        // While the button is up, the drag origin follows the cursor, so a new drag starts from
        // where it was pressed.
        dragOrigin = Input.mousePosition;       
    }

        if (isDraging == true){
            // A dragSpeed of 0 is replaced with 2.
            if (dragSpeed == 0){dragSpeed = 2f;}
            float newX = (Input.mousePosition.x - dragOrigin.x) * dragSpeed * Time.deltaTime;
            float newY= (Input.mousePosition.y - dragOrigin.y) * dragSpeed * Time.deltaTime;
            // The motion is scaled by 0.01 and reversed, so the map follows the cursor. For
            // example, a 100 px move at speed 2 and 0.016 s gives 3.2, which moves the camera by
            // 0.032. The camera stays within x -13 to 11 and y -9 to 7.
            float CameraposX = Mathf.Clamp(Camera.main.transform.position.x - (newX * 0.01f), -13f, 11f);
            float CameraposY = Mathf.Clamp(Camera.main.transform.position.y - (newY * 0.01f), -9f, 7f);
           
            Camera.main.transform.position = new Vector3(CameraposX, CameraposY, Camera.main.transform.position.z);
            dragOrigin = Input.mousePosition;
        }

        if (Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightAlt) || Input.GetKeyDown(KeyCode.LeftAlt))
        {
	        // Pressing Tab in the same frame as Ctrl or Alt clears CtrlPressed, so Alt+Tab does
	        // not leave district actions showing.
	        if (Input.GetKeyDown(KeyCode.Tab))
	        {
	        	CtrlPressed = false;
	        }
	        else if (!CheckIfPanelOpen())
	        {
	        	CtrlPressed = true;
	        }
        }

        if (Input.GetKeyUp(KeyCode.RightControl) || Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightAlt) || Input.GetKeyUp(KeyCode.LeftAlt))
	    {
	        districtPanelManager.HideDistrictActions();
	        CtrlPressed = false;            
	    }

	    // District actions are shown again every frame while Ctrl or Alt is held and no panel is
	    // open.
	    if (CtrlPressed == true && !CheckIfPanelOpen())
	    {
	        districtPanelManager.ShowDistrictsActions();                       
	    }
	}

	[Space(10)] 
	public bool CtrlPressed = false;
	public BtnChina GoChinaMap;
	public bool mouseOnPj = false;
	public TutorialManager tutomanager;

	[Space(10)] 
	public ArmyDetailPanel armydetail;
}
