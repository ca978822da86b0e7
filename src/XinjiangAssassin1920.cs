/*
 * Has a character spy on, then kill, enemy characters in its own location, and add henchmen from
 * Urumqi refugees. Enemies from the listed factions who share pj's location are ranked by
 * pj.IntelligencePJs, and only the best-known one is targeted. Below 70 intelligence that enemy is
 * shadowed, and at 70 or more assassinated.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using TMPro;


public class XinjiangAssassin1920 : MonoBehaviour
{
	public List<FactionManager> ListFactionsEnnemies;
	public ProvinceSpots Urumqi;

	public void Resolve(PnjManager pj)
	{
		List<PnjManager> ListEnnemies = new List<PnjManager> ();
		foreach (FactionManager faction in ListFactionsEnnemies) {
			foreach (PnjManager pnj in faction.GetListSelectedFactionMembers()) {
				if (pnj.Localisation == pj.Localisation) {
					ListEnnemies.Add (pnj);
				}
			}
		}
		ListEnnemies = ListEnnemies.OrderByDescending (item => pj.IntelligencePJs [item]).ToList ();
		if (ListEnnemies.Count > 0) {
			PnjManager ennemy = ListEnnemies [0];
			if (pj.IntelligencePJs [ennemy] < 70 && pj.Energie > 0 && pj.Partisans >= 3 ) {
				ActionsManager.manager.Shadow (pj, ennemy);
			}
			if (pj.IntelligencePJs [ennemy] >= 70 && pj.Energie >= 4 && pj.Partisans >= 5) {
				ActionsManager.manager.Assassinate (pj, ennemy);
			}
		}
		if (pj.Partisans <= 10 && pj.Argent > 0 && Urumqi.Refugees > 0) {
			ActionsManager.manager.RecruitRefugeeHenchmen(pj, Urumqi);
		}
	}
}
