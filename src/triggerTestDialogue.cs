/*
 * A test button that hides a menu, opens the dialogue manager on the named conversation with the
 * given type ("Action" by default), starts ChoixAiguillageAction, then destroys every object
 * tagged "TestItem".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class triggerTestDialogue : MonoBehaviour
{
    public Button BtnTest;
    public string nomdialogue;
    public Text txtnomdialogue;
    public GameObject menu;
    public string type = "Action";


    // Start is called before the first frame update
    void Start()
    {

        BtnTest.onClick.AddListener(LaunchTest);

    }

    private void LaunchTest()
    {
        menu.SetActive(false);
        DialoguesManager.manager.OpenDialogue();
        // The conversation name and type are written after OpenDialogue but before
        // ChoixAiguillageAction is called.
        DialoguesManager.manager.nomConversationEnCours = nomdialogue;
        DialoguesManager.manager.typeDialogue = type;
        DialoguesManager.manager.ChoixAiguillageAction();


        // FindGameObjectsWithTag returns only active objects, so inactive objects tagged
        // "TestItem" are not destroyed.
        GameObject[] allGameObjects = GameObject.FindGameObjectsWithTag("TestItem");
        foreach (GameObject monGameObject in allGameObjects)
        {
            Destroy(monGameObject);
        }
    }
       

    // Update is called once per frame
    void Update()
    {
        
    }
}
