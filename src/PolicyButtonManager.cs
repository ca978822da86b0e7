/*
 * Unity component holding an inspector-assigned TextMeshPro label and UI_Infobulle reference; its
 * Start and Update hooks do nothing.
 */
using UnityEngine;
using TMPro;

public class PolicyButtonManager : MonoBehaviour
{
    public TextMeshProUGUI titre;
    public UI_Infobulle Infobulle;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
