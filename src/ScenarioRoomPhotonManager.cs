/*
 * Handles Photon room callbacks on the scenario and character selection screen. It keeps each
 * character icon's claimed player name (nomJoueur) in step with who is in the room, and it asks
 * every client to refresh the icons through RPCs sent via the first icon tagged
 * "selectcharactericon". Each of these methods indexes that tag's results at [0], so at least one
 * active icon must exist when they run.
 */
using Photon.Chat;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ScenarioRoomPhotonManager : MonoBehaviourPunCallbacks
{
    public TextMeshProUGUI ZoomStatusTxt;

    void Awake()
    {
        // Lets the master client's level loads carry the other clients in the room to the same
        // scene.
        PhotonNetwork.AutomaticallySyncScene = true;
        // Clears any stored character choice whenever this screen loads.
        PlayerPrefs.SetString("PJ", "");
    }

    /// <summary>
    /// Releases every icon this client had claimed, then sends RefreshCharacterDisplay to all
    /// clients, with the master client's nickname as argument.
    /// </summary>
    public override void OnLeftRoom()
    {
        GameObject[] characterToClean = GameObject.FindGameObjectsWithTag("selectcharactericon");
        foreach (GameObject c in characterToClean)
        {
            if (c.GetComponent<SelectCharacter>().nomJoueur == PhotonNetwork.NickName)
            {
                // Sets null here, whereas OnPlayerLeftRoom sets an empty string; comparisons
                // elsewhere must treat both as unclaimed.
                c.GetComponent<SelectCharacter>().nomJoueur = null;
            }
        }
        foreach (Player p in PhotonNetwork.PlayerList)
        {
            if (p.IsMasterClient)
            {
                characterToClean[0].GetComponent<SelectCharacter>().photonView.RPC("RefreshCharacterDisplay", RpcTarget.All, p.NickName);
            }
        }
    }

    public override void OnJoinedRoom()
    {
        ZoomStatusTxt.text = "You entered in " + PhotonNetwork.CurrentRoom.Name + " Room";
        // Sends TocToc to the master client only.
        GameObject.FindGameObjectsWithTag("selectcharactericon")[0].GetComponent<SelectCharacter>().photonView.RPC("TocToc", RpcTarget.MasterClient);
    }

    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        Debug.Log("***********YOLLO ROOM ENTERED********");
        ZoomStatusTxt.text = newPlayer.NickName + " joined the room";
    }

    /// <summary>
    /// Clears the leaving player's claims, then shows the selected highlight only on icons this
    /// client still holds.
    /// </summary>
    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        ZoomStatusTxt.text = otherPlayer.NickName + " left the room";

        GameObject[] characterToClean = GameObject.FindGameObjectsWithTag("selectcharactericon");
        foreach (GameObject c in characterToClean)
        {
            if (c.GetComponent<SelectCharacter>().nomJoueur == otherPlayer.NickName)
            {
                c.GetComponent<SelectCharacter>().nomJoueur = "";
            }
            if (c.GetComponent<SelectCharacter>().nomJoueur == PhotonNetwork.NickName)
            {
                c.GetComponent<SelectCharacter>().SelectedVisual.SetActive(true);
            }
            else
            {
                c.GetComponent<SelectCharacter>().SelectedVisual.SetActive(false);
            }
        }
        foreach (Player p in PhotonNetwork.PlayerList)
        {
            if (p.IsMasterClient)
            {
                characterToClean[0].GetComponent<SelectCharacter>().photonView.RPC("RefreshCharacterDisplay", RpcTarget.All, p.NickName);
            }
        }
    }
    void RefreshPlayersDisplay()
    {
        GameObject.FindGameObjectsWithTag("selectcharactericon")[0].GetComponent<SelectCharacter>().photonView.RPC("TocToc", RpcTarget.MasterClient);
    }

    void Update()
    {

    }

}
