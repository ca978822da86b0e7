using UnityEngine;

/// <summary>
/// Closes the party panel when its collider is clicked.
/// </summary>
public class ClosePartyPanel : MonoBehaviour
{
    public GameObject Panel;
    public GameObject TopMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }


    /// <summary>
    /// OnMouseDown needs a collider on this object; UI buttons do not trigger it.
    /// </summary>
    void OnMouseDown()
    {

        Panel.SetActive(false);
        // Switches the view back to the maps after closing.
        NavigationManager.manager.SetCartes();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
