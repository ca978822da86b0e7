/*
 * On start, hooks the button to the tutorial's StartTuto and sets the tutorial flag on the game
 * setup.
 */
using UnityEngine.Assertions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class testScript : MonoBehaviour
{
    public Button btntst;

    public TutorialManager manager;

    public GameSetUp setup;

    bool fait;

    void Start()
    {
        btntst.onClick.AddListener(manager.StartTuto);
        setup.tutorialOn = true;
    }

    // Update is called once per frame
    void Update()
    {
    }


    
}
