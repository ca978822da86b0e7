using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns one scenario icon into the sole selection and resets the choices that depend on it. A
/// click plays a sound, clears the stored character choice, hides every scenario and character
/// highlight, disables each button tagged "LaunchBtn" and hides the objects tagged for cleanup. It
/// then shows this scenario's highlight and its panel.
/// </summary>
public class ScenarioSelection : MonoBehaviour
{
    public Button ChoiceBtn;
    public GameObject SelectedVisual;
    public GameObject PanelScenario;
    
    void Start()
    {
        ChoiceBtn.onClick.AddListener(SelectScenario);
    }

    private void SelectScenario()
    {
        SoundManager.manager.MakeCymbalesSound();
        PlayerPrefs.SetString("PJ", "");
        GameObject[] scenarios = GameObject.FindGameObjectsWithTag("selectscenaricon");

        foreach (GameObject c in scenarios)
        {
            // A missing highlight is only logged; the SetActive call below still runs.
            if (c.GetComponent<ScenarioSelection>().SelectedVisual == null)
            {
                Debug.Log(c + " " + c.transform.parent.name);
            }
            c.GetComponent<ScenarioSelection>().SelectedVisual.SetActive(false);

        }
        if (SelectedVisual == null)
        {
            Debug.Log(this + " " + transform.parent.name);

        }
        SelectedVisual.SetActive(true);

        // Icons without a SelectCharacter component are skipped.
        GameObject[] charactersButtons = GameObject.FindGameObjectsWithTag("selectcharactericon");
        foreach (GameObject c in charactersButtons)
        {

            if (c.GetComponent<SelectCharacter>())
            {
                c.GetComponent<SelectCharacter>().SelectedVisual.SetActive(false);
            }
        }

        GameObject[] Btns = GameObject.FindGameObjectsWithTag("LaunchBtn");
        foreach (GameObject b in Btns)
        {
            if (b.GetComponent<Button>())
            {
                b.GetComponent<Button>().interactable = false;
            }
        }
        // Tag lookups find only active objects, so anything hidden here is not found by later
        // calls until it is shown again.
        GameObject[] fileToClean = GameObject.FindGameObjectsWithTag("FileToClean");
        foreach (GameObject f in fileToClean)
        {
            f.SetActive(false);
        }
        GameObject[] blockToClean = GameObject.FindGameObjectsWithTag("ToTurnOff");
        foreach (GameObject f in blockToClean)
        {
            f.SetActive(false);
        }

        PanelScenario.SetActive(true);
    }

    void Update()
    {
        
    }
}
