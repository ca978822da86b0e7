/*
 * Makes a button act as a scenario option. A click plays a sound, clears every check through the
 * chooser, stores optionName as the scenario to launch, and then shows this option's own check.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionalVC : MonoBehaviour
{
    public LaunchScenario Launch;
    public ChooseYourVCManager ChooseManager;
    public Button chooseBtn;
    public GameObject check;
    public string optionName;
    
    
    void Start()
    {
        chooseBtn.onClick.AddListener(SetOption);
    }

    void SetOption()
    {
        SoundManager.manager.MakeClicSound();
        ChooseManager.UncheckAll();
        Launch.scenarioName = optionName;
        check.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
