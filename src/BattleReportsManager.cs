/*
 * Map object that opens the battle report panel when clicked and shows a counter badge for the
 * stored reports. The report list itself lives here, and the panel manager reads it through its
 * source field.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class BattleReportsManager : MonoBehaviour
{
    /// <summary>
    /// Report entries in display order; the panel pages through this list.
    /// </summary>
    public List<GameObject> ListeBattleRapports = new List<GameObject>();
    public BattleRepportPanelManager manager;
    CursorMode cursorMode = CursorMode.Auto;
    public Texture2D cursorClickable;
    public GameObject Tooltip;
    public TextMeshPro TexteInfo;
    public GameObject NbreReports;
    public TextMeshPro txtnbre;
    void Start()
    {
    }
    void OnMouseDown()
    {
        // Clicks are ignored while another panel is open.
        if(NavigationManager.manager.CheckIfPanelOpen()== false)
        {
            SoundManager.manager.MakeLightSwitchSound();
            // Must be assigned before SetReports, which lays out source.ListeBattleRapports.
            manager.source = this;
            manager.SetReports();
        }
    }
    void OnMouseOver()
    {
        Tooltip.SetActive(true);
        TexteInfo.text = I18n.DisplayText("battlerecord", true);
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
    }
    void OnMouseExit()
    {
        Tooltip.SetActive(false);
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

    void Update()
    {

        // The badge appears only with two or more reports; with zero or one it is hidden.
        if(ListeBattleRapports.Count > 1)
        {
            txtnbre.text = ListeBattleRapports.Count.ToString();
            NbreReports.SetActive(true);
        }
        else
        {
            NbreReports.SetActive(false);
        }

    }
}
