/*
 * Runs one portrait tile on the character-select screen. Clicking the tile selects its character
 * and stores nomPerso under the "PJ" key in PlayerPrefs. Offline, a click only moves the highlight
 * and enables Launch. Online through Photon, a click claims the tile with the local nickname and
 * sends RefreshCharacterDisplay to every client. That RPC rebuilds every tile's label and lock
 * state from its nomJoueur. It also lets the master client enable Launch once all players have
 * claimed a tile. TocToc, AligneView and SendPlayerName resend the master's owner names to all
 * clients. Tiles find each other by the "selectcharactericon" tag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.EventSystems;

public class SelectCharacter : MonoBehaviourPunCallbacks, IPointerExitHandler, IPointerEnterHandler
{
    public Button ChoiceBtn;
    public GameObject SelectedVisual;
    public TextMeshProUGUI TexteNom;
    public Button Launch;
    public GameObject BlinkArrow;


    [Space(5)]
    public GameObject CartoucheNom;

    [Space(5)]
    [SerializeField] public string nomPerso;
    /// <summary>
    /// Nickname of the player who claimed this tile; null or empty means the tile is free.
    /// </summary>
    [SerializeField] public string nomJoueur;

    [Space(5)]
    public Sprite ChineseStreamerLogo;

    void Start()
    {
        ChoiceBtn.onClick.AddListener(SelectPJ);

	if(ChineseStreamerLogo != null)
	{
		// The pref defaults to 0, so the alternate sprite is only used when it was explicitly set
		// to 1.
		if(PlayerPrefs.GetInt("ChineseStreamer",0) == 1)
		{
			gameObject.GetComponent<Image>().sprite = ChineseStreamerLogo;
		}
	}
    }

    void SelectPJ()
    {
        if(BlinkArrow != null)
        {
            BlinkArrow.SetActive(false);
        }


        // Without a PhotonView on this tile, a connected client still takes the local path.
        if (PhotonNetwork.IsConnected && gameObject.GetComponent<PhotonView>())
        {

            foreach (var p in PhotonNetwork.PlayerList)
            {
                SoundManager.manager.MakeCymbalesSound();
                // Clears this nickname from every tile before claiming this one, so locally a
                // player owns at most one portrait.
                var PersoIcons = GameObject.FindGameObjectsWithTag("selectcharactericon");
                foreach (var item in PersoIcons)
                {
                    item.GetComponent<SelectCharacter>().SelectedVisual.SetActive(false);
                    if (item.GetComponent<SelectCharacter>().nomJoueur == PhotonNetwork.NickName)
                    {
                        item.GetComponent<SelectCharacter>().nomJoueur = null;
                    }
                }
                SelectedVisual.SetActive(true);
                PlayerPrefs.SetString("PJ", nomPerso);
                nomJoueur = PhotonNetwork.NickName;
                TexteNom.text = PhotonNetwork.NickName;
                // RpcTarget.All includes the sender, so this client also runs the refresh with its
                // own nickname.
                this.photonView.RPC("RefreshCharacterDisplay", RpcTarget.All, nomJoueur);
            }
        }
        else
        {
            SoundManager.manager.MakeClicSound();

            var PersoIcons = GameObject.FindGameObjectsWithTag("selectcharactericon");
            foreach (var item in PersoIcons)
            {

                item.GetComponent<SelectCharacter>().SelectedVisual.SetActive(false);
            }
            SelectedVisual.SetActive(true);
            // Offline, choosing any portrait is enough to allow launching.
            Launch.interactable = true;
            if(Launch.gameObject.GetComponent<UI_Infobulle>())
            {
               Launch.gameObject.GetComponent<UI_Infobulle>().InfobulleValue = "clicktolaunch";
            }
            PlayerPrefs.SetString("PJ", nomPerso);

        }


    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (CartoucheNom != null)
        {
            CartoucheNom.SetActive(true);
        }

    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (CartoucheNom != null)
        {
            CartoucheNom.SetActive(false);
        }

    }

    /// <summary>
    /// Asks the master client to rebroadcast its portraits' current owners, which realigns late or
    /// desynced views.
    /// </summary>
    [PunRPC]
    private void TocToc()
    {
        // Forwards the request so only the master client answers with its view of ownership.
        this.photonView.RPC("AligneView", RpcTarget.MasterClient);
    }

    [PunRPC]
    private void AligneView()
    {
        var PersoIcons = GameObject.FindGameObjectsWithTag("selectcharactericon");
        foreach (var item in PersoIcons)
        {


            var toto = item.GetComponent<SelectCharacter>().nomJoueur;

            // Each name goes through that tile's own PhotonView, so SendPlayerName updates the
            // matching tile on every client.
            item.GetComponent<SelectCharacter>().photonView.RPC("SendPlayerName", RpcTarget.All, toto);
        }
    }

    [PunRPC]
    private void SendPlayerName(string nom)
    {
        // A null or empty name frees the tile: the button becomes clickable again and the label is
        // cleared.
        if (nom != "" && nom != null)
        {
            nomJoueur = nom;
            gameObject.GetComponent<Button>().interactable = false;


            TexteNom.text = nomJoueur;
        }
        else
        {
            gameObject.GetComponent<Button>().interactable = true;
            TexteNom.text = "";
        }
    }

    [PunRPC]
    private void RefreshCharacterDisplay(string nom)
    {
        int counter = 0;
        var PersoIcons = GameObject.FindGameObjectsWithTag("selectcharactericon");

        // A name that is present is removed from every other tile first, so one nickname ends up
        // on one tile only.
        if (nom != "" && nom != null)
        {

            print("NOM ==> " + nom);
            foreach (var item in PersoIcons)
            {
                if (item.GetComponent<SelectCharacter>().nomJoueur == nom)
                {
                    if (item.GetComponent<SelectCharacter>() != this)
                    {
                        item.GetComponent<SelectCharacter>().nomJoueur = null;
                    }
                }
            }
            nomJoueur = nom;
        }
        else
        {
            print("NOM ==> no name " + nom);
        }
        // Second pass rebuilds every tile's label and clickability from nomJoueur and counts
        // claimed tiles.
        foreach (var item in PersoIcons)
        {

            item.GetComponent<SelectCharacter>().TexteNom.text = "";
            if (item.GetComponent<SelectCharacter>().nomJoueur == null || item.GetComponent<SelectCharacter>().nomJoueur == "")
            {
                item.GetComponent<Button>().interactable = true;
                item.GetComponent<SelectCharacter>().TexteNom.text = item.GetComponent<SelectCharacter>().nomJoueur;
            }
            else if (item.GetComponent<SelectCharacter>().nomJoueur != null && item.GetComponent<SelectCharacter>().nomJoueur != "")
            {
                item.GetComponent<Button>().interactable = false;
                item.GetComponent<SelectCharacter>().TexteNom.text = item.GetComponent<SelectCharacter>().nomJoueur;

                counter++;
            }
            else
            {
                item.GetComponent<Button>().interactable = true;
                item.GetComponent<SelectCharacter>().TexteNom.text = "";
            }
        }


        int NbPlayer;

        NbPlayer = 0;
        foreach (var item in PhotonNetwork.PlayerList)
        {
            NbPlayer++;
        }
        // Example: two players, both tiles claimed, gives counter 2 == NbPlayer 2 > 1, so the
        // master enables Launch. A one-player room never enables it here, and this code never
        // disables it.
        if (counter == NbPlayer && NbPlayer > 1 && PhotonNetwork.IsMasterClient == true)
        {
            Launch.interactable = true;
        }


    }
    void Update()
    {
	// Also applies the alternate sprite if the pref becomes 1 after Start.
	if(ChineseStreamerLogo != null)
	{
		if(gameObject.GetComponent<Image>().sprite != ChineseStreamerLogo)
		{

			if(PlayerPrefs.GetInt("ChineseStreamer",0) == 1)
			{
				gameObject.GetComponent<Image>().sprite = ChineseStreamerLogo;
			}
		}
	}

    }
}
