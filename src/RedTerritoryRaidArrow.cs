/*
 * Offers a raid action on the map between two army tokens. Each frame, Update shows the arrow only
 * when one of the tokens is selected and its unit qualifies. Hovering swaps the cursor and shows a
 * localized label, and a click hands the selected unit to the dialogue system. Token A is checked
 * before token B in both places, so when both are selected, A's unit is the one used.
 */
using UnityEngine;
using TMPro;

public class RedTerritoryRaidArrow : MonoBehaviour
{
    public Transform arrowtransform;
    public ArmyToken ArmyA;
    public ArmyToken ArmyB;
    public TextMeshPro Texte;
    public GameObject RaidDone;
    /// <summary>
    /// Never assigned here, so it keeps the enum default, CursorMode.Auto.
    /// </summary>
    private CursorMode cursorMode;
    public Texture2D cursorClickable;
    public GameObject label;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnMouseDown()
    {
        SoundManager.manager.MakeRifleSound();
        UniteCombattante army = null;
        if (ArmyA.selected.activeInHierarchy)
        {
            army = ArmyA.unit;
        }else if (ArmyB.selected.activeInHierarchy)
        {
            army = ArmyB.unit;
        }
       
        DialoguesActions.conv.ActiveUnit = army;
        DialoguesManager.manager.OpenNewDialogueAction("RaidRedTerritory");
        label.SetActive(false);
    }

    private void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
        
        Texte.text = I18n.DisplayText("RaidRedTerritory");
        label.SetActive(true);
    }

    private void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);
    }

        // Update is called once per frame
        void Update()
    {
        if (ArmyA.selected.activeInHierarchy || ArmyB.selected.activeInHierarchy)
        {
            if (GameSetUp.setup.PJ.faction.recruitWhiteRussians)
            {
                UniteCombattante army = null;
                if (ArmyA.selected.activeInHierarchy)
                {
                    army = ArmyA.unit;
                }
                else if (ArmyB.selected.activeInHierarchy)
                {
                    army = ArmyB.unit;
                }

                // Shown at half scale only when the player's faction and the unit's faction both
                // have recruitWhiteRussians set, the player controls the unit and the player has
                // at least 4 Energie; with 3 Energie it is hidden. The arrow is hidden by setting
                // its scale to zero, not by deactivating the object.
                if (army.faction != null && army.faction.recruitWhiteRussians && army.Controller != null && army.Controller == GameSetUp.setup.PJ && GameSetUp.setup.PJ.Energie >= 4)
                {
                    arrowtransform.localScale = new Vector3(0.5f, 0.5f, 1f);
                    RaidDone.SetActive(false);
                }
                else
                {
                    arrowtransform.localScale = new Vector3(0f, 0f, 1f);
                }
            }
        }
        else
        {
            arrowtransform.localScale = new Vector3(0f, 0f, 1f);
        }
    }
}
