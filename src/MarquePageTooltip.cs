/*
 * Shows a tooltip panel while the pointer is over this object and slides the panel upward from
 * StartingPosition toward MaxVerticalPosition. On enter, the panel is reset, activated and filled
 * with text, translated through I18n when getTextFromDictionary is set. On exit it is hidden and
 * reset. SetInterlocuteurTooltip supplies the text, and an empty InfobulleValue keeps the panel
 * hidden.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;

public class MarquePageTooltip : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler
{

    public GameObject ChoiceBtn;
    public GameObject infobulle;
    public TextMeshProUGUI Description;
    public TextMeshProUGUI Title;
    public string InfobulleValue = "";
    public string titleValue = "";

    public float ajustInfobulleX;
    public float ajustInfobulleY = 500f;

    public bool adaptFromObjectPosition;

    public bool getTextFromDictionary = true;
    public float MaxVerticalPosition;
    public float HorizontalSpeed = 1f;
    RectTransform rectTransform;
    public bool triggerAtStart;
    public bool isComing;
    public Vector2 StartingPosition;

    // Start is called before the first frame update
    void Start()
    {
        rectTransform = infobulle.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Stores the text only. It appears on the next pointer enter.
    /// </summary>
    public void SetInterlocuteurTooltip(string nom, string bio)
    {
        InfobulleValue = bio;
        titleValue = nom;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        // An empty description hides the panel instead of showing it.
        if (InfobulleValue != "")
        {
            infobulle.SetActive(true);


            // The reset comes before the slide is armed, so each hover starts the panel from
            // StartingPosition.
            ResetMarquePage();
            isComing = true;

            if (getTextFromDictionary)
            {
                Description.text = I18n.DisplayText(InfobulleValue);
                Title.text = I18n.DisplayText(titleValue);
            }
            else
            {
                // Without translation only the description is replaced, and Title keeps its
                // previous text.
                Description.text = InfobulleValue;
            }
        }
        else
        {
            if (infobulle != null)
            {
                infobulle.SetActive(false);
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (infobulle != null)
        {
            infobulle.SetActive(false);
            ResetMarquePage();
        }
    }

    public void turnOutInfobulle()
    {
        infobulle.SetActive(false);
        ResetMarquePage();
    }

    public void ResetMarquePage()
    {
        rectTransform.anchoredPosition = StartingPosition;
    }
    public void TriggerMarquePage()
    {
        isComing = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (isComing)
        {
            Vector2 tempPosition = rectTransform.anchoredPosition;

            if (tempPosition.y < MaxVerticalPosition)
            {
                // HorizontalSpeed scales this vertical step; at 1 and 60 fps, y rises by about
                // 1.67 per frame.
                tempPosition.y += HorizontalSpeed * Time.deltaTime * 100;

                rectTransform.anchoredPosition = tempPosition;
            }
        }
    }
}
