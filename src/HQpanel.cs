/*
 * Shows the player's active armies as a scrolling column of up to six buttons, either for one
 * province or for every playable one, and lets the player page through them. Start publishes the
 * instance in the static hq field and wires the close and scroll buttons. SetUp rebuilds the
 * buttons starting from IndexListeArmees, and DefileUp and DefileDown move that index and call
 * SetUp again with the remembered province. ClosePanel hides the panel and redraws the province
 * maps.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Linq;
using TMPro;

public class HQpanel : MonoBehaviour
{
	/// <summary>
	/// Assigned the running instance in Start.
	/// </summary>
	public static HQpanel hq;
	public List<UniteCombattante> listeArmees;
	/// <summary>
	/// First list position shown; SetUp draws positions IndexListeArmees through IndexListeArmees +
	/// 5.
	/// </summary>
	public int IndexListeArmees;
	/// <summary>
	/// Province passed to the last SetUp call, reused when scrolling so the same filter applies
	/// after each rebuild.
	/// </summary>
	private Province provinceAffichee;
	[Space(20)]
	public GameObject PanelInfo;
	[Space(2)]
	public TextMeshProUGUI nomArmy;
	public TextMeshProUGUI infosArmy;
	[Space(20)]
	public ArmyPanel armypanel;
	public SwitchPJ_Hub switchhub;

	public CharacterPoolManager poolmanager;
	public characterPanel character;
	public GameObject characterscreen;
	[Space(20)]
	public GameObject Training;
	public GameObject RecruterSoldats;
	public GameObject RecruterCoolies;
	public GameObject ReclaimDistrict;
	public GameObject Plunder;
	public GameObject PayTroops;
	public GameObject SpyArmy;
	[Space(20)]
	public GameObject SpiritTrain;
	public GameObject SpiritRecruit;
	public GameObject OustMagistrates;
	public GameObject MagicalRituals;
	public GameObject HeavenlyKingdom;
	public GameObject HireBoxingMaster;

	[Space(20)]
	public Button closeBtn;
	[Space(20)]
	public GameObject prefabArmyBtn;
	public GameObject Arrows;
	public Button defileUp;
	public Button defileDown;





	void Start()
	{
		hq = this;
		closeBtn.onClick.AddListener(ClosePanel);
		defileDown.onClick.AddListener(DefileDown);
		defileUp.onClick.AddListener(DefileUp);


	}





	public void ClosePanel()
	{
		armypanel.CloseAmyDetails();

		NavigationManager.manager.is_UI_Hover = false;
		// Only non-town, playable provinces with a map whose x scale is positive are redrawn.
		foreach (Province c in ListManager.manager.GetListProvinces())
		{
			if (!c.isTown && c.playable && c.Map != null && c.Map.transform.localScale.x > 0)
			{
				c.RefreshProvinceMap();
			}
		}
		PanelInfo.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}




	public void SetUp(Province province = null)
	{
		provinceAffichee = province;

		// Every object carrying this tag is destroyed before the list is rebuilt.
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("GiantArmyBtn"))
		{
			Destroy(obj);
		}
		listeArmees = new List<UniteCombattante>();
		foreach (UniteCombattante soldat in ListManager.manager.GetListActiveArmeesForSubfaction(GameSetUp.setup.PJ.subfaction))
		{
			// && binds tighter than ||. With a province, armies in it are kept if it is playable;
			// with null, armies in any playable province are kept.
			if (province != null && soldat.province == province && province.playable || province == null && soldat.province != null && soldat.province.playable)
			{
				listeArmees.Add(soldat);
			}

		}
		// Sorted by controller name descending, then by province name ascending; every kept army
		// has a non-null province.
		listeArmees = listeArmees.OrderByDescending(op => op.Controller.nom).ThenBy(op => op.province.nom).ToList();

		// Scroll arrows appear only when there are six or more armies.
		if (listeArmees.Count >= 6)
		{
			Arrows.SetActive(true);
		}
		else
		{
			Arrows.SetActive(false);
		}

		// y is used as the horizontal coordinate and x as the vertical one. Buttons sit at -774
		// and step down 100 from 230, so six buttons span 230 to -270.
		float y = -774;
		float x = 230;



		int i = 0;
		foreach (UniteCombattante u in listeArmees)
		{

			// Only the six-entry window starting at IndexListeArmees gets a button, but i still
			// counts every army.
			if (i >= IndexListeArmees && i <= IndexListeArmees + 5)
			{
				GameObject pb = Instantiate(prefabArmyBtn, new Vector3(0, 0, 0), Quaternion.identity);
				pb.transform.SetParent(this.gameObject.transform);
				pb.GetComponent<RectTransform>().localPosition = new Vector3(y, x, 0);
				pb.GetComponent<HQArmyBtn>().unit = u;
				pb.GetComponent<HQArmyBtn>().hqpanel = this;
				pb.GetComponent<HQArmyBtn>().SetUp();
				pb.GetComponent<RectTransform>().localScale = new Vector3(0.95f, 0.95f, 0);
				x = x - 100;
			}
			i++;
		}





	}



	void DefileDown()
	{
		IndexListeArmees++;
		defileUp.gameObject.SetActive(true);
		// Wraps back to the top after the last army: with 8 armies, index 7 plus one gives 8 > 7,
		// so it resets to 0.
		if (IndexListeArmees > listeArmees.Count() - 1)
		{
			IndexListeArmees = 0;
		}
		SetUp(provinceAffichee);
	}

	void DefileUp()
	{

		IndexListeArmees--;
		defileUp.gameObject.SetActive(true);
		// Clamped at 0; Update then hides the up button.
		if (IndexListeArmees <= 0)
		{
			IndexListeArmees = 0;

		}
		SetUp(provinceAffichee);
	}


	void Update()
	{
		// Hides the up button every frame while the list is at its start; DefileDown and DefileUp
		// show it again.
		if (IndexListeArmees <= 0)
		{
			defileUp.gameObject.SetActive(false);
		}
	}
}
