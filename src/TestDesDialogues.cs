/*
 * Debug screen that offers the test dialogues as buttons. Start registers LaunchTest on BtnTest
 * and fills ListDialoguesActionTest. Each click instantiates one prefabBtn per name under Panel,
 * gives it the name and the menu through its triggerTestDialogue component, and hides the right
 * panel and the China map.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;

public class testDesDialogues : MonoBehaviour
{
    public Button BtnTest;
    public GameObject prefabBtn;
    public List<string> ListDialoguesActionTest;
    public GameObject Panel;
    public GameObject menu;
    public GameObject PanelRight;
    public GameObject CarteChine;
    // Start is called before the first frame update
    void Start()
    {
        BtnTest.onClick.AddListener(LaunchTest);
        ChargerDialogues();
    }
    void LaunchTest()
    {
        // Buttons stack downward from local position (-1500, 800), 40 units apart; e.g. the third
        // sits at y 720.
        float x = -1500;
        float y = 800;
        foreach (string dialogue in ListDialoguesActionTest)
        {
            GameObject btn = Instantiate(prefabBtn, new Vector3(0, 0, 0), Quaternion.identity);
            btn.transform.SetParent(Panel.transform);                                              //on défini le parent de l’objet caller
            btn.GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0f);            
            // prefabBtn must carry a triggerTestDialogue component, since GetComponent returns
            // null when it is absent.
            btn.GetComponent<triggerTestDialogue>().nomdialogue = dialogue;
            btn.GetComponent<triggerTestDialogue>().txtnomdialogue.text = dialogue;
            btn.GetComponent<triggerTestDialogue>().menu = menu;
            y -= 40;
            PanelRight.SetActive(false);
            CarteChine.SetActive(false);
        }
    }
    void ChargerDialogues()
    {
        // Names are appended, so any entries set in the Inspector stay in front of them. Each
        // LaunchTest run creates a fresh button for every name in the list.
        ListDialoguesActionTest.Add("dialogueActionJouerTigreCouche");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920"); 
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_coolies1");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_coolies2");
        ListDialoguesActionTest.Add("pjcree_prisecanon1920_majorwang");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_rallierbataillon1");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_rallierbataillon2");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_rallierbataillon3");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_pingyuan");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_rallierofficierschantiernaval");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_rallierofficierschantiernaval");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_pirate");
        ListDialoguesActionTest.Add("pjcree_prisecanton1920_coolies3");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
