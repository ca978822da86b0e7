/*
 * Holds inspector data for a button: an object to activate, its label, an action name and a short
 * description; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ActivateObject : MonoBehaviour
{
    public GameObject ObjectToActivate;
    public TMPro.TextMeshProUGUI nomBtn;
    public string nomaction;
    [Space(3)]
    public string shortdescription;

    void Start()
    {

    }

    void Update()
    {

    }
}
