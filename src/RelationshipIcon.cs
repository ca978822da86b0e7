/*
 * Shows the player's relation score toward FactionB on an icon, but only while the player plays
 * FactionA, and opens the shared head-on panel with localized texts when clicked.
 */
using TMPro;
using UnityEngine;

public class RelationshipIcon : MonoBehaviour
{
    public FactionManager FactionA;
    public FactionManager FactionB;
    public TextMeshPro txtscore;
    public GameObject ScorePanel;
    public string headontitle;
    public string headontexte;
    private CursorMode cursorMode;
    public Texture2D cursorClickable;

    private void OnMouseOver()
    {
        Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
    }

    private void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

    private void OnMouseDown()
    {
        // Both strings are passed to I18n as keys, but only the title is tested before the panel
        // opens.
        if (headontitle != null)
        {
            GameSetUp.setup.HeadOnPanel.SetActive(true);
            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText(headontitle);
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText(headontexte);
        }
    }

    private void Update()
    {
        if (GameSetUp.setup.PJ.faction == FactionA)
        {
            ScorePanel.SetActive(true);
            var score = FactionA.relationsFaction[FactionB];

            // Below 20 the score shows red, 50 and above shows green, and anything between is
            // plain; for example, 35 stays uncoloured. The colours rely on TextMeshPro rich-text
            // tags.
            if (score < 20)
            {
                txtscore.text = "<color=red>"+score.ToString()+"</color>";
            }
            else if (score >= 50)
            {
                txtscore.text = "<color=green>" + score.ToString() + "</color>";
            }
            else
            {
                txtscore.text = score.ToString();
            }

        }
        else
        {
            ScorePanel.SetActive(false);
        }
    }
}
