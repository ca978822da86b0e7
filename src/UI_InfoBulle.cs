using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.EventSystems; //Permet juste de reconnaitre les évènements (pas de survol etc...)
using TMPro; // pour le textMesh Pro
using UnityEngine.SceneManagement;

public class UI_Infobulle : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{
    /// <summary>
    /// ce script s'attache au boutton
    /// </summary>
    public Button ChoiceBtn; // le composant button de l'objet à décrire
    public GameObject infobulle; // le conteneur de la description, à désactiver
    #region le contenu du conteneur
    public TextMeshProUGUI Description; // l'endroit où on met le texte
    public float ajustInfobulleX;  // la variable pour ajuster par rapport à la souris
    public float ajustInfobulleY;
    public bool getSmallInfobulleByDefault = false;
    public bool getMediumInfobulleByDefault = false;
    public bool getLargeInfobulleByDefault = false;
    public bool getMaxInfobulleByDefault = false;

    [Space(10)]
    public bool adaptFromObjectPosition;
    public bool fixedPosition;
    [Space(10)]
    public bool largescreenAdapt = false;
    public int screenWidthThreshold;
    public float ajustLargeScreenX;
    #endregion


    [Space(10)]
    [Header("Illustration d'infobulle")]
    public Image Illustration;
    public Sprite Illustrationsprite;

    /// <summary>
    /// Subscribing to the button's click means clicking also hides the tooltip, even while the
    /// pointer stays over it.
    /// </summary>
    void Start()
    {
        if (ChoiceBtn != null)
        {
            ChoiceBtn.onClick.AddListener(turnOutInfobulle);
        }
        // Only the first true preset flag applies; any preset replaces the container and text area
        // assigned in the inspector.
        if (getSmallInfobulleByDefault)
        {
            infobulle = NavigationManager.manager.infobulle;
            Description = NavigationManager.manager.zoneTexteInfobulle;
        }
        else if (getMediumInfobulleByDefault)
        {
            infobulle = NavigationManager.manager.infobulleMoyenne;
            Description = NavigationManager.manager.zoneTexteInfobulleMoyenne;
        }
        else if (getLargeInfobulleByDefault)
        {
            infobulle = NavigationManager.manager.infobulleGrande;
            Description = NavigationManager.manager.zoneTexteInfobulleGrande;
        }
        else if (getMaxInfobulleByDefault)
        {
            infobulle = NavigationManager.manager.infobulleMax;
            Description = NavigationManager.manager.zoneTexteInfobulleMax;
        }
        // Runs once at start, so a later resolution change does not swap the horizontal offset.
        if(largescreenAdapt && Screen.width > screenWidthThreshold)
        {
            ajustInfobulleX = ajustLargeScreenX;
        }
    }


    public string InfobulleValue = "";
    public bool getTextFromDictionary = true;

    /// <summary>
    /// An empty InfobulleValue hides the shared container instead of leaving another object's text
    /// showing.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (InfobulleValue != "") //si on a une description
        {
            infobulle.SetActive(true); ; //affiche le conteneur

            //selectionne la position de l'infobulle
            if (adaptFromObjectPosition)
            {
                // Position precedence: object-relative wins over fixed, and fixed wins over
                // mouse-relative.
                infobulle.transform.position = new Vector2(gameObject.transform.position.x + ajustInfobulleX, gameObject.transform.position.y + ajustInfobulleY); //met la position du conteneur par rapport à la position de l'objet
            }
            else if (fixedPosition)
            {
                // Here both offsets are used as absolute coordinates, not as offsets.
                infobulle.transform.position = new Vector2(ajustInfobulleX, ajustInfobulleY); //met le conteneur à une position fixe
            }
            else
            {
                infobulle.transform.position = new Vector2(Input.mousePosition.x + ajustInfobulleX, Input.mousePosition.y + ajustInfobulleY); //met la position du conteneur par rapport à la position de la souris avec ajustement
            }       
            
            if (getTextFromDictionary)
            {
                // When getTextFromDictionary is true, InfobulleValue is a translation key,
                // otherwise it is shown verbatim.
                Description.text = I18n.DisplayText(InfobulleValue, true); //affiche la description   
            }
            else
            {
                Description.text = InfobulleValue; //affiche la description   
            }
           
            // The illustration is shown only when both the image and the sprite are set; otherwise
            // the image keeps its current state.
            if (Illustration != null && Illustrationsprite != null)
            {
                Illustration.sprite = Illustrationsprite;
                Illustration.gameObject.SetActive(true);
            }
        }
        else
        {
            if (infobulle != null)
            {
                infobulle.SetActive(false);  //sinon on désactive le conteneur
                if (Illustration != null)
                {
                    Illustration.gameObject.SetActive(false);
                    Illustration.sprite = null;
                }
            }
        }
    }
    /// <summary>
    /// Always hides the container on exit, whatever the value, and clears the sprite so another
    /// object's illustration does not persist.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        if (infobulle != null)
        {
            infobulle.SetActive(false); // sur aucun cas on désactive le conteneur
        }

        if (Illustration != null)
        {
            Illustration.sprite = null;
            Illustration.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike the pointer handlers, this does not check infobulle for null.
    /// </summary>
    public void turnOutInfobulle()
    {
        infobulle.SetActive(false); // sur aucun cas on désactive le conteneur
    }
}
