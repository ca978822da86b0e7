/*
 * Handles clicks on an association's map object and keeps its small status icons up to date. When
 * the association's locality has an uprising shown (its proof object scaled above zero on x), a
 * click only shows a timed message. Otherwise, when no panel is open and the pointer isn't over a
 * UI button, the click plays a sound, hands this association to the shared association panel and
 * to DialoguesActions, passes the lieu and calls SetUp. Every frame, Update hides all icons when
 * either of two zones is shown or the camera is zoomed out. Otherwise it switches each icon on or
 * off from the association's flags.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GenerateActionsAssociations : MonoBehaviour
{

    //references
    public AssociationManager association;
    public string lieu;
    /// <summary>
    /// Shared panel that receives this association and lieu on click and then rebuilds itself
    /// through SetUp.
    /// </summary>
    public PanelAssociationManager panelAssociation;
    public GameObject PanelAction;
    public GameObject PanelAssociation;
    public GameObject PanelRapports;

    // Détails sur l'Association
    [Header("Informations sur l'Association")]
    [Space(10)]
    public TextMeshProUGUI zoneTexte;
    public TextMeshProUGUI zoneTitre;
    public TextMeshProUGUI zoneConditions;
    public TextMeshProUGUI zoneScoreRelations;
    public TextMeshProUGUI zoneScoreVitalite;

    // Permettre l'instantiation des Rapports
    [Header("Prefab Management")]
    [Space(10)]
    public float posX;
    public float posY;
    public GameObject PrefabRapport;

    // Influence
    [Header("Influence Zone")]
    [Space(10)]
    public GameObject InfluenceZone;

    // status de la prefecture
    [Header("mini status icones")]
    [Space(10)]
    public GameObject iconTroupe;
    public GameObject iconGMDunion;
    public GameObject iconCPPunion;
    public GameObject iconDelegate;
    public GameObject iconSoviet;
    [Space(3)]
    public GameObject DisplaynbreActions;
    public TextMeshPro nbreActions;

    private void Start()
    {}
        

    void OnMouseDown()
      {
        // Effet d'un uprising en cours
        if (association.localization.UprisingProofObject != null && association.localization.UprisingProofObject.transform.localScale.x > 0)
        {
            // The unframed tooltip is placed at the mouse and shown with a localized message, and
            // SetTimeOut is then called on it.
            NavigationManager.manager.infobulleUnframed.GetComponent<PositionInfobulle>().PositionOnmouse();
            NavigationManager.manager.infobulleUnframed.SetActive(true);
            NavigationManager.manager.zoneTexteInfobulleUnframed.text = I18n.DisplayText("nointeractionsduringuprisings");
            NavigationManager.manager.infobulleUnframed.GetComponent<PositionInfobulle>().SetTimeOut();
        }
        else
        { 
        // Clicks are ignored while another panel is open or the pointer is over a UI button.
        if(NavigationManager.manager.CheckIfPanelOpen() == false && NavigationManager.manager.over_UI_Btn == false)
        {
            SoundManager.manager.MakeLightSwitchSound();
            // SetUp is called only after the association and lieu have been assigned, so it works
            // with this association's values.
            panelAssociation.association = association;
            DialoguesActions.conv.ActiveAssociation = association;
            // Mise a jour de lieu
            panelAssociation.lieu = lieu;
            // Mise a jour des textes et données de l'association
            panelAssociation.SetUp();
            // mini fleche disparait si a été cliqué
            if (association.TutoArrow != null)
            {
                // The tutorial arrow is hidden once this association has been clicked.
                association.TutoArrow.SetActive(false);
            }
        }
        }    
    }
    
    private void Update()
    {
        // Affichage de statuts
        // Désactiver si l'on zoom loin
        if (SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0 || SetUpAssociations.setup.ZONE_Shameen.transform.localScale.x > 0 || Camera.main.orthographicSize >= 12)
        {
            // Troupes
            if (iconTroupe != null)
            {
            // Each icon is null-checked, so an association object with only some of the icons
            // still works.
            iconTroupe.SetActive(false);
            }
            // GMD union
            if (iconGMDunion != null)
            {
            iconGMDunion.SetActive(false);
            }
            // Prole Union
            if (iconCPPunion != null)
            {
            iconCPPunion.SetActive(false);
            }
            // Déleguées
            if (iconDelegate != null)
            {
            iconDelegate.SetActive(false);
            }
            // Soviet
            if (iconSoviet != null)
            {
            iconSoviet.SetActive(false);
            }
            
        }
        else
        {
            // troupes
            if (iconTroupe != null && association.unitRecrut1 != null && association.unitRecrut1.Controller != null && association.unitRecrut1.manpower > 0)
            {
            iconTroupe.SetActive(true);
            iconTroupe.GetComponent<SpriteRenderer>().sprite = association.unitRecrut1.logounite;
            }
            else if (iconTroupe != null)
            {
            iconTroupe.SetActive(false);
            }

            // GMD union
            if (iconGMDunion != null && association.GMDunion == true)
            {
            // The union, delegate and soviet icons each mirror one boolean on the association and
            // are switched off when it is false.
            iconGMDunion.SetActive(true);
            }
            else if (iconGMDunion != null)
            {
            iconGMDunion.SetActive(false);
            }
            // Prole Union
            if (iconCPPunion != null && association.CPPunion == true)
            {
            iconCPPunion.SetActive(true);
            }
            else if (iconCPPunion != null)
            {
            iconCPPunion.SetActive(false);
            }
            // Déleguées
            if (iconDelegate != null && association.DelegateSent == true)
            {
            iconDelegate.SetActive(true);
            }
            else if (iconDelegate != null)
            {
            iconDelegate.SetActive(false);
            }
            // Soviet
            if (iconSoviet != null && association.SovietCreated == true)
            {
            iconSoviet.SetActive(true);
            }
            else if (iconSoviet != null)
            {
            iconSoviet.SetActive(false);
            }
        }


    }
}
