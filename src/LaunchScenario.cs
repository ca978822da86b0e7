/*
 * Starts a scenario. A click records the scenario name in PlayerPrefs and loads the scene
 * asynchronously while showing progress. When connected to Photon it also sends the name, a
 * return-to-menu check and each frame's progress text to the other clients by RPC. Only the master
 * client or an offline player sees the button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using System.Collections;


public class LaunchScenario : MonoBehaviourPunCallbacks
{
    public Button LauchGameBtn;
    public string scenename;
    public string scenarioName;

    public TextMeshProUGUI TexteLoading;

    void Start()
    {
        LauchGameBtn.onClick.AddListener(Launch);

    }

    void Launch()
    {
        SoundManager.manager.MakeCymbalesSound();
        if (gameObject.GetComponent<UI_Infobulle>())
        {
            gameObject.GetComponent<UI_Infobulle>().infobulle.SetActive(false);
        }
        if (TexteLoading != null)
        {
            TexteLoading.text = "LOADING PLEASE WAIT...";
        }

        PlayerPrefs.SetString("scenario", scenarioName);

        StartCoroutine(LoadYourAsyncScene());


    }

    IEnumerator LoadYourAsyncScene()
    {
        if (TexteLoading != null)
        {
            TexteLoading.text = "LOADING PLEASE WAIT...";
        }



        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetScenarioName", RpcTarget.Others, scenarioName);
            photonView.RPC("CheckRetourMenu", RpcTarget.Others);
        }

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scenename);

        while (!asyncLoad.isDone)
        {
            // Progress is shown as a floored percent, e.g. 0.456 shows 45%; at zero the preparing
            // message appears instead.
            if (Mathf.Floor(asyncLoad.progress * 100) > 0)
            {
                TexteLoading.text = "LOADING PLEASE WAIT    " + Mathf.Floor(asyncLoad.progress * 100) + "%";
            }
            else
            {
                TexteLoading.text = "PREPARING THE GAME, PLEASE WAIT...";
            }
            
            if (PhotonNetwork.IsConnected)
            {
                // Remote clients get the same text every frame, so their loading message mirrors
                // the host's.
                photonView.RPC("UpdateLoadingText", RpcTarget.Others, TexteLoading.text);
            }
            yield return null;
        }


        
    }

    [PunRPC]
    void CheckRetourMenu()
    {
        SoundManager.manager.MakeCymbalesSound();

        // A client with no stored PJ value leaves the room and returns to the menu; one that has
        // it waits with the preparing message.
        if (PlayerPrefs.GetString("PJ", "") == "")
        {
            PhotonNetwork.LeaveRoom();
            SceneManager.LoadScene("menu");
        }
        else
        {
            TexteLoading.text = "PREPARING THE GAME, PLEASE WAIT...";
        }
        
    }

    [PunRPC]
    void UpdateLoadingText(string loadingtxt)
    {
        TexteLoading.text = loadingtxt;
    }

    [PunRPC]
    void SetScenarioName(string scenario)
    {
        PlayerPrefs.SetString("scenario", scenario);
    }

    void Update()
    {
        // Connected non-master clients cannot launch; the master client and an offline player both
        // can.
        if (PhotonNetwork.IsConnected && PhotonNetwork.IsMasterClient)
        {
            LauchGameBtn.gameObject.SetActive(true);
        }
        else if (PhotonNetwork.IsConnected && !PhotonNetwork.IsMasterClient)
        {
            LauchGameBtn.gameObject.SetActive(false);
        }
        else
        {
            LauchGameBtn.gameObject.SetActive(true);
        }
    }

}
