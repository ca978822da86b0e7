/*
 * Turns a map object into a clickable shelling target. Hovering swaps the cursor and shows a
 * translated label. A click plays the gun flashes and shelling sound, marks the target unit as
 * fighting, and applies the shelling effect. If a gunboat is assigned it is the source; otherwise
 * the armored-train effect is used and one uprising ammo is taken from the shelling unit.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;

public class BombardOnCityMap : MonoBehaviour {
    public string textelabel;
    public TextMeshPro TexteInfo;
    public GameObject label;
    [Space(5)]
    private CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;
    [Space(5)]
    public UniteCombattante uniteCible;
    [Space(5)]
    public GunboatOnCityMap gunboat;
    public UniteCombattante shellingunit;

    void Start()
    {
        
    }
    /// <summary>
    /// A gunboat is checked first. The shelling unit and its ammo count are only touched when no
    /// gunboat is set, so a component with both assigned never spends ammo.
    /// </summary>
    void OnMouseDown()
    {   
    Debug.Log("boum");

        uniteCible.pionInsurrection.ShellAction.SetActive(false);
        uniteCible.pionInsurrection.GunflashesAnimation();
        SoundManager.manager.MakeShellingSound();

        uniteCible.fighting = true;

        if(gunboat != null) //The shelling unit is a gunboat
        {
            gunboat.BusyShelling();
            uniteCible.ShelledByGunboat();
        
        }else   //The shelling unit is the armored train
        {
            uniteCible.ShelledbyArmoredTrain();
            if(shellingunit != null)
            {
                shellingunit.uprisingAmmos = shellingunit.uprisingAmmos - 1; //reduce up rising shell by 1;
                // With uprisingAmmos at 1, the decrement leaves 0, so the value is clamped and the
                // low-ammo status is spawned. The clamp and the message both need the unit's
                // insurrection pawn; without one the counter keeps decreasing below zero.
                if(shellingunit.uprisingAmmos <= 0 && shellingunit.pionInsurrection != null){
                    shellingunit.uprisingAmmos = 0;
                    shellingunit.pionInsurrection.spawnStatus(I18n.DisplayText("lowuprisingammo", true)); 
                }
            }
        }
                        
    }

    void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);

        TexteInfo.text = I18n.DisplayText(textelabel, true);
        label.SetActive(true);
    }
    void OnMouseExit()
    {
        // A null texture puts back the default system cursor, undoing the clickable cursor set
        // while hovering.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        label.SetActive(false);

    }

    void Update()
    {
        
    }
}
