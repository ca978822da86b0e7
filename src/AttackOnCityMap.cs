/*
 * Turns a map object into a clickable attack target for the unit in `unit`, aimed at `uniteCible`.
 * A click either opens a one-time picket dialogue or gives the unit an order. The order is an
 * attack if the target already pins the unit, and otherwise a move toward it. Either order then
 * cancels barricading, hides every unit's action buttons and resets spawn status. Hovering shows a
 * translated label and a custom cursor, and leaving restores both.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;

public class AttackOnCityMap : MonoBehaviour
{
    public string textelabel;
    public TextMeshPro TexteInfo;
    public GameObject label;

    [Space(5)]
    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;

    [Space(5)]
    public UprisingMapSpot spot;
    public UniteCombattante uniteCible;
    public UniteCombattante unit;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnMouseDown()
    {
        if (unit != null)
        {

            // The integer overload of Random.Range excludes its upper bound, so the roll is 1 to 9
            // and the `<= 2` test below succeeds 2 times in 9.
            int randomEvent = Random.Range(1, 10);

            // When this fires, it replaces the move or attack for this click. Both branches set
            // InitialMessChecked, so the dialogue can appear at most once per unit.
            if (unit.Picket && unit.qualite <= 0 && randomEvent <=2 && !unit.InitialMessChecked && !unit.bycicleEstafettes)
            {
                GameSetUp.setup.PJ = unit.Controller;
                DialoguesActions.conv.ActiveUnit = unit;
                DialoguesManager.manager.OpenNewDialogueAction("UprisingPicketMess");
                unit.InitialMessChecked = true;
            }
            else
            {
                bool combatAuthorised = false;
                // Combat is allowed only against a target already listed in this unit's pinning
                // contacts.
                foreach (UniteCombattante u in unit.pionInsurrection.pinningContacts)
                {
                    if (u == uniteCible)
                    {
                        combatAuthorised = true;
                    }
                }

                if (!combatAuthorised)
                {
                    // The move order targets the target's spot and the local position of its
                    // pawn's parent node.
                    unit.destinationspot = uniteCible.uprisingSpot;
                    unit.coordDestination = uniteCible.pionInsurrection.transform.parent.gameObject.transform.localPosition;
                    unit.moving = true;
                }
                else
                {
                    unit.UprisingCombat(uniteCible);
                }

                // Any order, whether move or attack, stops barricading and resets its progress to
                // zero.
                unit.barricading = false;
                unit.barricadingProgress = 0;

                unit.uprisingSpot.ToggleOffActionsOnMap();

                GameObject[] unitButtons;
                unitButtons = GameObject.FindGameObjectsWithTag("UnitOnMap");
                // Only tagged objects that carry PionUniteVille have their five action buttons
                // hidden, so no stale menu stays open after the order.
                foreach (GameObject songeenlint in unitButtons)
                {
                    if (songeenlint.GetComponent<PionUniteVille>())
                    {
                        songeenlint.GetComponent<PionUniteVille>().AttackAction.SetActive(false);
                        songeenlint.GetComponent<PionUniteVille>().Action1.SetActive(false);
                        songeenlint.GetComponent<PionUniteVille>().ActionBarricader.SetActive(false);
                        songeenlint.GetComponent<PionUniteVille>().ActionFortifier.SetActive(false);
                        songeenlint.GetComponent<PionUniteVille>().ActionDisband.SetActive(false);
                    }
                }

                // If dialogue is displaying, we want it to cancel at first action.
                unit.InitialMessChecked = true;

                unit.pionInsurrection.cleanSpawnStatus();
            }
        }
        else
        {
            Debug.Log("a pa unit");
        }

     
    }

    void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        // The label text is looked up through I18n with `textelabel` as the key on each hover
        // frame.
        TexteInfo.text = I18n.DisplayText(textelabel, true);
        label.SetActive(true);

    }
    private void OnMouseExit()
    {
        // Passing null restores the system default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
