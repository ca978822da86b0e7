/*
 * Shows the player's tax collector for a map spot as a small portrait and opens the matching panel
 * when it is clicked. Update finds the parent ProvinceSpots on first need. It then either shows
 * the portrait at half scale each frame or hides the figure by scaling it to zero, based on a
 * player setting, the collector's subfaction and camera zoom. OnMouseDown routes to the character
 * sheet, the character pool or the details list, depending on whether the collector is out of play
 * and dead. The hover handlers swap the cursor.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

#pragma warning disable 0108 

public class DisplayTaxCollectorOnMap : MonoBehaviour
{
    /// <summary>
    /// Found lazily in Update from the parent object; stays null until Update has run.
    /// </summary>
    private ProvinceSpots spot;
    public SpriteRenderer figure;

    private CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;

    // Start is called before the first frame update
    void Start()
    {
        // Fixed offset from the parent spot, so the figure sits at the same place on every spot.
        Vector3 positionLocale = new Vector3(-0.8f, 0.43f, 1); 
        this.transform.localPosition = positionLocale; 
    }


    private void OnMouseDown()
    {
        
        // Clicks are ignored while the cursor is over either army token on the spot, while a panel
        // is open, or while it is over a UI button.
        if(!spot.Armee1Token.overed && !spot.Armee2Token.overed && !NavigationManager.manager.CheckIfPanelOpen() && !NavigationManager.manager.over_UI_Btn)
        
            {
                //reset du cursor
                Cursor.SetCursor(null, Vector2.zero, cursorMode);
      
                // There are three cases. In play opens the collector's character sheet; out of
                // play but alive opens the character pool; out of play and dead opens the
                // other-characters list on the collector's details.
                if(spot.TaxeCollector.HorsJeu==false)
                {
                    //on charge la fiche personnage du joueur
                    NavigationManager.manager.pjswitch.charactersheet.gameObject.SetActive(true);
                    NavigationManager.manager.pjswitch.SetNewPJ(spot.TaxeCollector);
                    NavigationManager.manager.pjswitch.RefreshList();
                    NavigationManager.manager.pjswitch.charactersheet.SetPanelJoueur();
                }
                else if (spot.TaxeCollector.HorsJeu == true && !spot.TaxeCollector.isDead)
                {
                    NavigationManager.manager.pjswitch.CharacterPool.SetActive(true);
                    NavigationManager.manager.pjswitch.poolmanager.SetCharacterPool();
                }
                else
                {
                    NavigationManager.manager.CharacterListPanel.SetActive(true);
                    NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(spot.TaxeCollector);
                }
                
            }
    }
    private void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode); 
    }
    //Mouse events
    private void OnMouseExit()
    {
        //reset du cursor
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

    // Update is called once per frame
    void Update()
    {
        //on recupere la valeur sur l'option des chars sur la map 
        if (PlayerPrefs.GetInt("CharOnMap", 1) == 1) {
           
            if(spot == null)
            {
                // Looked up only while null, so the parent search stops once it has succeeded.
                spot = this.transform.parent.gameObject.GetComponent<ProvinceSpots>();
            }
            // Only the collector of the player's own subfaction is drawn; other collectors and
            // empty spots stay hidden.
            if (spot!= null && spot.TaxeCollector!=null && spot.TaxeCollector.subfaction == GameSetUp.setup.PJ.subfaction)
            {
                //si on zoome on affiche les chars
                if (Camera.main.orthographicSize >= 6)
                {
                    //on definit l'icone a afficher 
                    figure.sprite = spot.TaxeCollector.miniPortrait;
                    //on change le scale vers la normal 
                    gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                }
                else
                {
                    // Below zoom 6 the figure collapses to zero scale instead of being disabled,
                    // so the object stays active and Update keeps running on it.
                    gameObject.transform.localScale = new Vector3(0, 0, 1);
                }
            }
            else
            {
                gameObject.transform.localScale = new Vector3(0, 0, 1);
            }
        }

        else
        {
            // A CharOnMap setting other than 1 hides the figure; a missing key counts as 1, so
            // figures show by default.
            gameObject.transform.localScale = new Vector3(0, 0, 1);
        }
    }
}
