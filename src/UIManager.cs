using UnityEngine;

using TMPro;

/// <summary>
/// Gives shared access to the three tooltip sizes and their texts through the static manager.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager manager;

    public GameObject SmallInfobulle;
    public GameObject Infobulle;
    public GameObject MediumInfobulle;
    public TextMeshProUGUI SmallInfobulleTexte;
    public TextMeshProUGUI InfobulleTexte;
    public TextMeshProUGUI MediumInfobulleTexte;

    // Start is called before the first frame update
    void Start()
    {
        // Assigned in Start, so a caller that reads UIManager.manager earlier in the first frame
        // finds it unset.
        manager = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
