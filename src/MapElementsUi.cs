/*
 * Shows a tooltip while the mouse is over this object. On hover it sets the clickable cursor,
 * activates `infobulle` offset from the mouse, and fills its text either through `I18n` or
 * verbatim. On exit it restores the default cursor and hides the tooltip.
 */
using TMPro;
using UnityEngine;

public class MapElementsUi : MonoBehaviour
{
	private CursorMode cursorMode;

	public Texture2D cursorClickable;

	public GameObject infobulle;

	public float ajustInfobulleX = 55f;

	public float ajustInfobulleY = 30f;

	public string texteInfobulle;

	public TextMeshProUGUI TexteInfo;

	public GameObject PanelOuvert;

	public bool DesactiverSiPanelOuvert = true;

	public bool getTextFromDictionary = true;

	private void Start()
	{
	}

	private void OnMouseOver()
	{
		bool flag = false;
		if (PanelOuvert == null)
		{
			flag = true;
		}
		else if (!DesactiverSiPanelOuvert || !NavigationManager.manager.CheckIfPanelOpen())
		{
			flag = true;
		}
		if (flag)
		{
			Cursor.SetCursor(cursorClickable, Vector2.zero, cursorMode);
			infobulle.SetActive(value: true);
			// With the default offsets, a mouse at (100, 200) places the tooltip at (155, 230).
			infobulle.GetComponent<PositionInfobulle>().posInfoBulle.position = new Vector2(Input.mousePosition.x + ajustInfobulleX, Input.mousePosition.y + ajustInfobulleY);
			if (getTextFromDictionary)
			{
				TexteInfo.text = I18n.DisplayText(texteInfobulle);
			}
			else
			{
				TexteInfo.text = texteInfobulle;
			}
		}
	}

	private void OnMouseExit()
	{
		bool flag = false;
		if (PanelOuvert == null)
		{
			flag = true;
		}
		else if (!DesactiverSiPanelOuvert || !PanelOuvert.activeSelf)
		{
			flag = true;
		}
		if (flag)
		{
			Cursor.SetCursor(null, Vector2.zero, cursorMode);
			infobulle.SetActive(value: false);
		}
	}

	private void Update()
	{
	}
}
