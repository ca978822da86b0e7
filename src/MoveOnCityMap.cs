/*
 * A clickable destination on the uprising city map. Hovering shows a clickable cursor and a
 * translated label. Clicking with a unit assigned may, the first time, open the picket mess
 * dialogue for that unit by random chance. Otherwise it sends the unit toward this spot, ends any
 * barricading, and hides the action buttons on every unit piece. In both cases the unit's
 * InitialMessChecked flag is set, so the dialogue can appear at most once per unit.
 */
using UnityEngine;
using TMPro;

public class MoveOnCityMap : MonoBehaviour
{

    public string textelabel;
    public TextMeshPro TexteInfo;
    public GameObject label;

    [Space(5)]

    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;

    [Space(5)]
    public UprisingMapSpot spot;
    public UniteCombattante unit;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnMouseDown()
    {
        if (unit != null)
        {
            Debug.Log(unit.nom); 

            // The integer Random.Range excludes its maximum, so the roll is 1 to 9: a roll of 8 or
            // less has 8 chances in 9, and 2 or less has 2 chances in 9.
            int statuspnj = Random.Range(1, 10);

            // Mob units get the dialogue 8 times in 9 and pickets with quality 0 or less 2 times
            // in 9, but only if not already checked and without bicycle couriers.
            if (unit.Mob && statuspnj <= 8 && !unit.InitialMessChecked && !unit.bycicleEstafettes)
            {
                // The controller and active unit are set before the dialogue opens, so the
                // dialogue acts on this unit.
                GameSetUp.setup.PJ = unit.Controller;
                DialoguesActions.conv.ActiveUnit = unit;
                DialoguesManager.manager.OpenNewDialogueAction("UprisingPicketMess");
                unit.InitialMessChecked = true;
                   
            }

            else if (unit.Picket && unit.qualite <= 0 && statuspnj <= 2 && !unit.InitialMessChecked && !unit.bycicleEstafettes)
            {
                GameSetUp.setup.PJ = unit.Controller;
                DialoguesActions.conv.ActiveUnit = unit;
                DialoguesManager.manager.OpenNewDialogueAction("UprisingPicketMess");
                unit.InitialMessChecked = true;

            }

            else
            {
                // On this one route-to-landing pair, the parent of the unit's piece is placed at a
                // fixed local position before the move.
                if (unit.uprisingSpot.name == "UprisingMapSpot_RoutesEstWusongGarrison" && spot.name == "UprisingMapSpot_PudongEmbarcaderesEst")
                {
                    unit.pionInsurrection.transform.parent.gameObject.transform.localPosition = new Vector3(10.77f, 2.26f, 0);
                }

                // The target spot, its coordinates and the moving flag are set together; any
                // barricade in progress is dropped and its progress reset to 0.
                unit.destinationspot = spot;
                unit.coordDestination = spot.gameObject.transform.localPosition;
                unit.moving = true;
                unit.barricading = false;
                unit.barricadingProgress = 0;
                unit.uprisingSpot.ToggleOffActionsOnMap();
                // Buttons are hidden on every object tagged UnitOnMap that has a PionUniteVille,
                // not just the clicked unit's piece.
                var taggedarmies = GameObject.FindGameObjectsWithTag("UnitOnMap");
                foreach (GameObject obj in taggedarmies)
                {
                    if (obj.GetComponent<PionUniteVille>())
                    {
                        obj.GetComponent<PionUniteVille>().AttackAction.SetActive(false);
                        obj.GetComponent<PionUniteVille>().Action1.SetActive(false);
                        obj.GetComponent<PionUniteVille>().ActionBarricader.SetActive(false);
                        obj.GetComponent<PionUniteVille>().ActionFortifier.SetActive(false);
                        obj.GetComponent<PionUniteVille>().ActionDisband.SetActive(false);
                    }
                }
                unit.InitialMessChecked = true;
                if (unit.pionInsurrection != null)
                {
                    unit.pionInsurrection.cleanSpawnStatus();
                }
            }
        }

        else

        {
            Debug.LogError("a pa unit");
        }

    }

    void OnMouseOver()
    {
            // The hotspot is Vector2.zero, the cursor texture's top-left corner.
            Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);

            TexteInfo.text = I18n.DisplayText(textelabel, true);
            label.SetActive(true);
        
    }

    void OnMouseExit()
    {

            // A null texture restores the default system cursor.
            Cursor.SetCursor(null, Vector2.zero, cursorMode);
            label.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
