using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Menu button that opens the community chat invite in the system browser.
/// </summary>
public class DiscordLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Button CeBouton;

    // Start is called before the first frame update
    void Start()
    {
        CeBouton.onClick.AddListener(InviteDiscord);
    }

    /// <summary>
    /// Leaves the game running; the page opens outside the application.
    /// </summary>
    public void InviteDiscord()
    {
        Application.OpenURL("https://discordapp.com/invite/EXAMPLE");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
