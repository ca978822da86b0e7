/*
 * Leaves the Photon room from a close button. The click disables the button, shows a waiting
 * message and requests the leave, and once Photon reports the room left the client disconnects and
 * loads the menu scene.
 */
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LeaveMulti : MonoBehaviourPunCallbacks
{
    public Button BtnClose;
    public bool leaving;
    public TextMeshProUGUI txtSatusConnexion;
    // Start is called before the first frame update
    void Start()
    {
        BtnClose.onClick.AddListener(LeaveRoom);
    }

    public override void OnLeftRoom()
    {
        PhotonNetwork.Disconnect();
        Debug.Log("disconnecting...");
        SceneManager.LoadScene("menu");
    }

    private void OnPhotonPlayerDisconnected()
    {
        Debug.Log("disconnecting...done V2");
    }

    public void OnDisconnected()
    {
        Debug.Log("disconnecting...done V1");

    }
    public void LeaveRoom()
    {
        leaving = true;
        // Disabled so repeated clicks cannot request the leave again while it is pending.
        BtnClose.interactable = false;
        txtSatusConnexion.text = "Leaving the room... Please Wait.";
        PhotonNetwork.LeaveRoom();
    }
}
