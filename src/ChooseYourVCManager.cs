/*
 * Holds a list of check-mark objects; UncheckAll hides each of them, and Start and Update do
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseYourVCManager : MonoBehaviour
{
    public List<GameObject> ListChecked;

    void Start()
    {
        
    }

    public void UncheckAll()
    {
        foreach(GameObject check in ListChecked)
        {
            check.SetActive(false);
        }
    }

    void Update()
    {
        
    }
}
