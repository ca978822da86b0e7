using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One chat channel of ChatManager.ListeCanaux, known by its GameObject name (ChatGeneral,
/// ChatGMDCCP ...). GameSetUp opens or closes it for the played side; a click makes it the channel
/// messages are sent on.
/// </summary>
public class ChatCanalBtn : MonoBehaviour
{
    public Button Btn;
    public ChatManager chat;

    void Start()
    {
        Btn.onClick.AddListener(Select);
    }

    /// <summary>
    /// The first channel opened (ChatGeneral in GameSetUp) is selected by default.
    /// </summary>
    public void Activate()
    {
        gameObject.SetActive(true);
        if (chat.CanalActif == null) { chat.CanalActif = this; }
    }

    public void Desactivate()
    {
        gameObject.SetActive(false);
        if (chat.CanalActif == this) { chat.CanalActif = null; }
    }

    void Select()
    {
        SoundManager.manager.MakeClicSound();
        chat.CanalActif = this;
    }
}
