/*
 * Wires a character button: a click sets this button's PnjManager as the pool manager's selected
 * character and then redraws its right panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class PickAvailableCharacter : MonoBehaviour
{
    public Button btn;
    public Image portrait;
    public Image iconFonction;
    public TextMeshProUGUI txtcost;
    public TextMeshProUGUI txtnom;
    public TextMeshProUGUI txtexiled;
    public PnjManager pj;
    public CharacterPoolManager poolmanager;
    public Image flag;
    public GameObject iconeAi;

    // Start is called before the first frame update
    void Start()
    {
        btn.onClick.AddListener(() =>
        {
            SetCharPanel();
        });
    }

    void SetCharPanel()
    {

        // Set before SetCharacterRightPanel so that the panel reads this button's character.
        poolmanager.selectedpj = pj;
        poolmanager.SetCharacterRightPanel();
    }
    void Update()
    {

    }
}
