/*
 * Labels a button with the localized destination name and, on click, moves the unit to the
 * destination index, through a Photon RPC when connected or a direct call offline; SetUp needs
 * destination assigned first.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Photon.Pun;


public class ActionMoveInsurrectionBtn : MonoBehaviour
{
    public Button BtnAction;
    public string dialogue;
    public TextMeshProUGUI nomBtn;

    public Quartier destination;
    public Vector3 wayPoint;
    public Vector3 destinationPoint;
    public int indexdestination;

    public UniteCombattante unit;
    public GameObject pionUnit;

    // Start is called before the first frame update
    void Start()
    {
        BtnAction.onClick.AddListener(DoAction);
    }

    public void SetUp()
    {
        nomBtn.text = I18n.DisplayText("MoveTo") + " " + I18n.DisplayText(destination.nom);
    }

    public void DoAction()
    {
        // RpcTarget.All also runs Move on this client, so no separate local call is needed online.
        if (PhotonNetwork.IsConnected)
            unit.photonView.RPC("Move", RpcTarget.All, indexdestination);
        else
            unit.Move(indexdestination);
    }


    // Update is called once per frame
    void Update()
    {
    }
}
