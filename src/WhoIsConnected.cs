using UnityEngine;
using TMPro;
using Photon.Pun;
using Photon.Realtime;

/// <summary>
/// Shows the connected player list. When a player leaves, the leave notice is shown for 500 frames
/// first.
/// </summary>
public class WhoIsConnected : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI zoneTexte;

    private int temporarymessagecountdown;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Called when a remote player left the room. This PhotonPlayer is already removed from the playerlist at this time.
    /// </summary>
    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        SoundManager.manager.MakeNewMessageSound();
        // This concatenation relies on Player.ToString, so the text depends on Photon's formatting
        // rather than on NickName.
        zoneTexte.text = "! " + otherPlayer + " " + I18n.DisplayText("PlayersLeftRoom", true) + " !";
        // The countdown is in frames, not seconds, so how long the notice stays depends on the
        // frame rate.
        this.temporarymessagecountdown = 500;
    }

    // Update is called once per frame
    void Update()
    {
        // The list is rebuilt from scratch every frame while connected and the countdown has run
        // out.
        if (PhotonNetwork.IsConnected && this.temporarymessagecountdown <= 0)
        {
            zoneTexte.text = I18n.DisplayText("PlayersConnected", true) + ": ";
            int alt = 0;

            foreach (Player pj in PhotonNetwork.PlayerList)
            {   
                // A comma is written before every name except the first.
                if (alt>0)
                {
                    zoneTexte.text = zoneTexte.text + ", ";
                }
                zoneTexte.text = zoneTexte.text + pj.NickName;
                alt += 1;
            }
        }
        else
        {
            if (this.temporarymessagecountdown > 0)
            {
                this.temporarymessagecountdown -= 1;
            }
            else
            {
                // Once disconnected with no notice pending, the text is cleared.
                zoneTexte.text = "";
            }
        }
    }
}
