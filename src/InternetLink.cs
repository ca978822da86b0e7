using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button that opens targetUrl in the platform's default handler.
/// </summary>
public class InternetLink : MonoBehaviour {
    public Button CeBouton;
    public string targetUrl;
	// Use this for initialization
	void Start () {
        CeBouton.onClick.AddListener(OpenLink);
	}
    public void OpenLink()
    {
        Application.OpenURL(targetUrl);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
