/*
 * Back-button handler: a click destroys every object tagged ActionBtn, shows PanelToOpen and hides
 * PanelToClose when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class NavigateBackSubMenu : MonoBehaviour
{
	public Button NavigateBtn;

	public GameObject PanelToOpen;

	[Space(10f)]
	[Header("Panneau à fermer (facultatif)")]
	public GameObject PanelToClose;

	private void Start()
	{
		NavigateBtn.onClick.AddListener(CleanAndNavigateBack);
	}

	private void CleanAndNavigateBack()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("ActionBtn");
		foreach (GameObject obj in array)
		{
			Object.Destroy(obj);
		}
		PanelToOpen.SetActive(value: true);
		if (PanelToClose != null)
		{
			PanelToClose.SetActive(value: false);
		}
	}
}
