/*
 * Button showing a character's mini portrait that, when clicked, opens the character list panel on
 * that character's details.
 */
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PersonnageBtn : MonoBehaviour
{
    public Button Btn;
    public PnjManager pj;
    public Image ImgPortrait;

    void Start()
    {
        Btn.onClick.AddListener(OpenCharPanel);
    }

    void OpenCharPanel()
    {
        NavigationManager.manager.CharacterListPanel.SetActive(true);
        NavigationManager.manager.CharacterListPanel.GetComponent<AutresPersosPanel>().SetPNJDetailsPanel(pj);
    }

    /// <summary>
    /// Must run before a click, since OpenCharPanel passes the stored pj on.
    /// </summary>
    public void SetUp(PnjManager pnj)
    {
        pj = pnj;
        ImgPortrait.sprite = pnj.miniPortrait;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
