/*
 * Opens a place's action panel when its object is clicked. The click hides the tooltip and title
 * panels, shows the main and action panels, hides any button children already under the main panel
 * and titles the panel from the localized lieu key. Each assigned button prefab is then
 * instantiated under the main panel and stacked downward. A button is made non-interactable when
 * its energy, money or influence cost exceeds the player's current values.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GenerateActions : MonoBehaviour
{

    /// <summary>
    /// Localization key that I18n turns into the panel title.
    /// </summary>
    public string lieu;

    // references
    public GameObject PanelPrincipal;
    public GameObject PanelAction;
    public TextMeshProUGUI zoneTexte;
    public TextMeshProUGUI zoneTitre;
    public GameObject ClosePanelBtn;

    // Définir les boutons d'actions à lier
    [Header("Boutons action a instancier")]
    [Space(10)]
    public GameObject BtnDefaut1;
    public GameObject BtnDefaut2;
    [Space(10)]
    public GameObject BtnJouerTigreCouche;
    public GameObject BtnDialogueTuoGuyong;
    public GameObject BtnDialogueCooliesBund;
    public GameObject BtnDialogueCooliesBundTwo;
    // Gérer le placement des objets instantiés
    [Header("Prefab Management")]
    [Space(10)]
    public float posX;
    public float posY;

    private void Start()
    {}

    void OnMouseDown()
    {
        // The panel only opens while the action panel is inactive, so clicking again with it open
        // adds no duplicate buttons.
        if (PanelAction.activeInHierarchy == false)
        {
            NavigationManager.manager.infobulle.SetActive(false);
            NavigationManager.manager.titlepanel.SetActive(false);

            PanelPrincipal.SetActive(true);
            PanelAction.SetActive(true);
            // Buttons left from an earlier opening are hidden before the new ones are created.
            // Only children that carry a Button component are affected; other panel children stay
            // as they are.
            ToggleOffAllBtns();

            zoneTexte.text = "";
            zoneTitre.text = I18n.DisplayText(lieu);
            
            instantiateBtns();
            
            ClosePanelBtn.SetActive(true);
        }

        
    }


    
    /// Instantier les actions choisis dans le Inspector
    
    private void ToggleOffAllBtns()
    {
        // Désactiver tous les bouttons
        foreach (Transform child in PanelPrincipal.transform)
            {
                GameObject childobject = child.gameObject;
                if (childobject.GetComponent<Button>() != null) // Focus sur le bouton (Pour x raisons, l'objet Button ne fonctionnait plus)
                {
                    childobject.SetActive(false);
                }
            }
    }

    private void instantiateBtns()
    {
        // The first button goes at (102.5, 48) and each following one 112 lower, giving y values
        // of 48, -64, -176 and so on.
        posX = 102.5f;
        posY = 48f;

        if (BtnDefaut1 != null)
        {
            // Empty prefab slots are skipped without advancing the cursor, so the buttons that are
            // created stay evenly spaced.
            GameObject a = Instantiate(BtnDefaut1, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(a);
        }

        if (BtnDefaut2 != null)
        {
            GameObject a = Instantiate(BtnDefaut2, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(a);
            
        }

        if (BtnJouerTigreCouche != null)
        {
            GameObject a = Instantiate(BtnJouerTigreCouche, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(a);
        }

        if (BtnDialogueTuoGuyong != null)
        {
            GameObject a = Instantiate(BtnDialogueTuoGuyong, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(a);
        }

        if (BtnDialogueCooliesBund != null)
        {
            GameObject a = Instantiate(BtnDialogueCooliesBund, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(a);
        }
        
        if (BtnDialogueCooliesBundTwo != null)
        {
            GameObject a = Instantiate(BtnDialogueCooliesBundTwo, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(a);
        }

       
    }

    // Regulation de l'affichage des boutons

    bool testInteractable(GameObject btn)
    {
        bool interactable = true;

        // Each cost on the button's ActionBtn is compared with CharacterManager's value. A cost
        // equal to the available amount still counts as affordable, while any single excess
        // disables the button.
        if (btn.GetComponent<ActionBtn>().coutEnergie > CharacterManager.manager.Energie)
        {
            interactable = false;
        }

        if (btn.GetComponent<ActionBtn>().coutArgent > CharacterManager.manager.Argent)
        {
            interactable = false;
        }

        if (btn.GetComponent<ActionBtn>().coutInfluence > CharacterManager.manager.Influence)
        {
            interactable = false;
        }
        
        // Only the disabled case is written; affordable buttons keep the interactable state of
        // their freshly instantiated prefab.
        if (interactable == false)
        {
            btn.GetComponent<Button>().interactable = false;
        }
        
        return interactable;
    }
    
    private void AjustActionBtnsPos(GameObject btn)
    {
        // After parenting, localPosition is overwritten, so the final position is measured from
        // the panel's origin.
        btn.transform.SetParent(PanelPrincipal.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);
        posY -= 112f;
        testInteractable(btn);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
