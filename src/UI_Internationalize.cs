/*
 * Sets a TextMeshPro text to the I18n translation of key, both on Start and each time the object
 * is enabled.
 */
using UnityEngine;
using TMPro;

public class UI_Internationalize : MonoBehaviour
{
    public string key;
    public TextMeshProUGUI TexteZone;
    // Start is called before the first frame update
    void Start()
    {
        if (TexteZone == null)
        {
            TexteZone = gameObject.GetComponent<TextMeshProUGUI>();
        }
        if (TexteZone == null)
        {
            TexteZone = transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>();
        }     
        setText();
    }

    private void OnEnable()
    {
        setText();
    }

    public void setText()
    {
        // OnEnable can run before Start, so setText finds the text itself: first on this object,
        // then on its first child.
        if (TexteZone == null)
        {
            TexteZone = gameObject.GetComponent<TextMeshProUGUI>();
        }
        if (TexteZone == null)
        {
            TexteZone = transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>();
        }
        TexteZone.text = I18n.DisplayText(key, true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
