/*
 * Fills one candidate-commander entry in the army detail panel and handles its selection.
 * SetButton hides the entry when commander is null, and otherwise shows the portrait, a localized
 * bio, role icons and the soldier count. A click clears every highlight in
 * ArmyDetailPanel.manager.ListSelectedCommanders, highlights this entry, stores commander as
 * selectedNewOfficer and shows the validate button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class NewCommander : MonoBehaviour
{
	public Button CommanderBtn;

	public PnjManager commander;

	public Image commanderPortrait;

	public TextMeshProUGUI commanderBio;

	public TextMeshProUGUI nbreTroupes;

	public GameObject IconGeneralissimo;

	public GameObject IconOfficer;

	public GameObject IconPolice;

	public GameObject IconBandit;

	public GameObject Selected;

	public GameObject WholeObject;

	private void Start()
	{
		CommanderBtn.onClick.AddListener(Pick);
	}

	/// <summary>
	/// Always clears Selected first, so a refreshed entry starts unhighlighted. Assign commander
	/// before calling this.
	/// </summary>
	public void SetButton()
	{
		Selected.SetActive(value: false);
		if (commander != null)
		{
			WholeObject.SetActive(value: true);
			commanderPortrait.sprite = commander.icone;
			// The bio opens with the bold orange name, then the location name, each followed by a
			// blank line. One line starting with "*" follows for each trait, with opportunistic,
			// ambitious and part-timer traits shown in red.
			string text = "<b><color=orange>" + I18n.DisplayText(commander.nom, true) + "</color></b>\n\n";
			text = text + I18n.DisplayText(commander.Localisation.nom, true) + "\n\n";
			if (commander.stratege)
			{
				text = text + "*" + I18n.DisplayText("stratege", true) + "\n";
			}
			if (commander.charismatique)
			{
				text = text + "*" + I18n.DisplayText("charismatique", true) + "\n";
			}
			if (commander.sangFroid)
			{
				text = text + "*" + I18n.DisplayText("sangfroid", true) + "\n";
			}
			if (commander.endurant)
			{
				text = text + "*" + I18n.DisplayText("endurant", true) + "\n";
			}
			if (commander.fourbe)
			{
				text = text + "*" + I18n.DisplayText("fourbe", true) + "\n";
			}
			if (commander.opportunistic)
			{
				text = text + "*<color=red>" + I18n.DisplayText("opportunistic", true) + "</color>\n";
			}
			if (commander.ambitious)
			{
				text = text + "*<color=red>" + I18n.DisplayText("ambitieux", true) + "</color>\n";
			}
			if (commander.partimer)
			{
				text = text + "*<color=red>" + I18n.DisplayText("partimer", true) + "</color>\n";
			}
			commanderBio.text = text;
			// Each role icon is switched explicitly on or off, so an entry reused for another
			// commander does not keep the previous commander's icons.
			if (commander.generalissimo)
			{
				IconGeneralissimo.SetActive(value: true);
			}
			else
			{
				IconGeneralissimo.SetActive(value: false);
			}
			if (commander.police)
			{
				IconPolice.SetActive(value: true);
			}
			else
			{
				IconPolice.SetActive(value: false);
			}
			if (commander.officer)
			{
				IconOfficer.SetActive(value: true);
			}
			else
			{
				IconOfficer.SetActive(value: false);
			}
			if (commander.bandit)
			{
				IconBandit.SetActive(value: true);
			}
			else
			{
				IconBandit.SetActive(value: false);
			}
			nbreTroupes.text = commander.GetNumberOfSoldiers().ToString();
		}
		else
		{
			WholeObject.SetActive(value: false);
		}
	}

	private void Pick()
	{
		// Every highlight in the panel's shared list is turned off before this entry's Selected is
		// shown, so only one pick is marked at a time.
		foreach (GameObject listSelectedCommander in ArmyDetailPanel.manager.ListSelectedCommanders)
		{
			listSelectedCommander.SetActive(value: false);
		}
		Selected.SetActive(value: true);
		ArmyDetailPanel.manager.selectedNewOfficer = commander;
		ArmyDetailPanel.manager.validateOfficerBtn.gameObject.SetActive(value: true);
	}

	private void Update()
	{
	}
}
