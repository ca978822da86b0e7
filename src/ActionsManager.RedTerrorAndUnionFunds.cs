/*
 * Applies one character's chosen action to an association and returns the report text for it. Each
 * method first records the character as a visitor with AddVisiteur, then spends the character's
 * Energie and other stats and changes relations, vitalite or money. If dialogue is true, it fills
 * the shared dialogue panel and shows only choice B. If dialogue is false, it files the report
 * text with AddRapport instead; IntroduceToHuangJinrong and InformantsZhabei file no report and
 * return an empty string. When Photon is connected, the changed values are sent to every client by
 * RPC, and on the dialogue path associationpanel.SetUp() then refreshes the panel with the final
 * values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using Photon.Pun;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;


public partial class ActionsManager : MonoBehaviourPunCallbacks
{
	
	/// <summary>
	/// Costs 1 Energie and 5 Partisans and raises pj's own relation by 5, capped at 100. It then
	/// cuts by 15 the relation of every influencer from the faction tied to the association's city:
	/// factionBandeVerte in Shanghai, factionRevolutionnaires in Canton, factionUK in HongKong.
	/// pj's own entry is in that loop too, so a pj of the targeted faction ends 10 lower overall.
	/// </summary>
	public string RedTerror(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		pj.Energie--;
		
		pj.Partisans -= 5;
		
		association.RelationsInfluenceurs[pj] +=5;
		if(association.RelationsInfluenceurs[pj] > 100)
		{
			association.RelationsInfluenceurs[pj] = 100;
		}

		
		// Takes a snapshot of the keys so the loop below can write to RelationsInfluenceurs
		// without enumerating the collection it is changing.
		List<PnjManager> keyList = new List<PnjManager>();

		foreach (var key in association.RelationsInfluenceurs)
		{
			keyList.Add(key.Key);

		} 

		foreach(PnjManager ListedCitizen in keyList)
		{
			

			
			// The city test compares localization with the setup's Shanghai, Canton and HongKong
			// references, so an association in any other place changes no influencer here.
			if(ListedCitizen.faction.nom == "factionBandeVerte" && association.localization == SetUpAssociations.setup.Shanghai)
			{
				// Each cut is clamped to the range 0 to 100; for example a relation of 10 drops to
				// -5 and is then set to 0.
				association.RelationsInfluenceurs[ListedCitizen] -=15;
				if(association.RelationsInfluenceurs[ListedCitizen] < 0)
				{
					association.RelationsInfluenceurs[ListedCitizen] = 0;
				}
				if(association.RelationsInfluenceurs[ListedCitizen] > 100)
				{
					association.RelationsInfluenceurs[ListedCitizen] = 100;
				}
				// Every changed influencer is sent in its own SetRelationsPJ call, keyed by its
				// nom.
				if(PhotonNetwork.IsConnected)
				{
					association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});
				}
				
			}
			else if(ListedCitizen.faction.nom == "factionRevolutionnaires" && association.localization == SetUpAssociations.setup.Canton)
			{
				association.RelationsInfluenceurs[ListedCitizen] -=15;
				if(association.RelationsInfluenceurs[ListedCitizen] < 0)
				{
					association.RelationsInfluenceurs[ListedCitizen] = 0;
				}
				if(association.RelationsInfluenceurs[ListedCitizen] > 100)
				{
					association.RelationsInfluenceurs[ListedCitizen] = 100;
				}
				if(PhotonNetwork.IsConnected)
				{
					association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});
				}
			}			
			else if(ListedCitizen.faction.nom == "factionUK" && association.localization == SetUpAssociations.setup.HongKong)
			{
				association.RelationsInfluenceurs[ListedCitizen] -=15;
				if(association.RelationsInfluenceurs[ListedCitizen] < 0)
				{
					association.RelationsInfluenceurs[ListedCitizen] = 0;
				}
				if(association.RelationsInfluenceurs[ListedCitizen] > 100)
				{
					association.RelationsInfluenceurs[ListedCitizen] = 100;
				}
				if(PhotonNetwork.IsConnected)
				{
					association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});
				}
			}
			


		}

		

		// Sets up the panel for a plain report: Workers background, no interlocutor portrait or
		// name block, an empty fade text and only choice B visible.
		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(false);
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		// If the association is in none of the three cities, no branch runs and TextePrincipal
		// keeps its previous text.
		if(dialogue)
		{
			if(association.localization == SetUpAssociations.setup.Shanghai)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedTerrorDone", true);
			}
			else if(association.localization == SetUpAssociations.setup.Canton)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedTerrorDoneCanton", true);
			}
			else if(association.localization == SetUpAssociations.setup.HongKong)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RedTerrorDoneHK", true);
			}
			
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RedTerrorDoneBtn", true);
		}

		// The report text does not name pj, unlike the texts of RaiseStrikesFunds and
		// DetournementFondsSyndicaux.
		textdisplay = I18n.DisplayText("RedTerrorIA", true);
		

		
		if(!dialogue)
		{
			association.AddRapport(textdisplay);
		}



		// SetMajorReport goes to Others, while the stat updates go to All. Vitalite is sent even
		// though this method leaves it unchanged.
		if(PhotonNetwork.IsConnected)
		{
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[]{pj.Partisans});
			association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[]{textdisplay});
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
			association.photonView.RPC("SetVitalite", RpcTarget.All, new object[]{association.vitalite});
		}
		
		
		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

	/// <summary>
	/// Costs 1 Energie, 10 Influence and 5 Partisans and lowers pj's relation by 5 with no clamp.
	/// It adds 5 to pj's intelligence on all known organisations and pays pj money based on strikes
	/// in Shanghai.
	/// </summary>
	public string RaiseStrikesFunds(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		pj.ChangeIntelligenceAllKnownOrga(5, association);
		pj.Energie--;
		pj.Influence -= 10;
		pj.Partisans -= 5;
		association.RelationsInfluenceurs[pj] -=5;

		

		// Starts at 1 so pj gets at least 1 even with no strike. Each striking association adds to
		// it by this association's vitalite, not the striker's: 15 at 90 or more, 10 at 75 or
		// more, 5 at 50 or more, otherwise 2.
		int sum = 1;
		bool greve = false;

		// Example: two striking Shanghai associations and a vitalite of 80 give 1+10+10 = 21. A
		// charismatique triade pj then gets 21*2*2 = 84.
		foreach (AssociationManager assoc in  SetUpAssociations.setup.ListeAssocs)
		{
			if(assoc.localization.nom == "VilleShanghai" && assoc.enGreve)
			{
				if(association.vitalite >= 90)
				{
					sum += 15;
				}
				else if(association.vitalite >= 75)
				{
					sum += 10;
				}
				else if(association.vitalite >= 50)
				{
					sum += 5;
				}
				else
				{
					sum += 2;
				}
				
				greve = true;
			}
		}

		if(pj.charismatique)
		{
			sum*=2;
		}

		if(pj.triade)
		{
			sum*=2;
		}

		
		pj.Argent += sum;

		

		
		
		// The payout above used vitalite from before this 5-point drop, and no lower clamp
		// follows.
		association.vitalite -= 5;
		


		

		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(false);
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		if(dialogue)
		{
			// The text tiers read vitalite after the drop. For example, 78 paid at the 75 tier but
			// shows text B, since 73 is below 75.
			if(!greve)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaiseStrikesFundsDoneD", true)+sum.ToString();
			}
			else if(association.vitalite >= 75)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaiseStrikesFundsDoneA", true)+sum.ToString();
			}
			else if(association.vitalite >= 50)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaiseStrikesFundsDoneB", true)+sum.ToString();
			}
			else
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("RaiseStrikesFundsDoneC", true)+sum.ToString();
			}
			
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("RaiseStrikesFundsBtn", true);
		}



		// The report text starts with pj's translated name.
		textdisplay = I18n.DisplayText(pj.nom, true)+" "+I18n.DisplayText("RaiseStrikesFundsIA", true);
		

		
		if(!dialogue)
		{
			association.AddRapport(textdisplay);
		}



		if(PhotonNetwork.IsConnected)
		{
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[]{pj.Influence});
			pj.photonView.RPC("SetPartisansPJ", RpcTarget.All, new object[]{pj.Partisans});
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[]{pj.Argent});
			association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[]{textdisplay});
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
			association.photonView.RPC("SetVitalite", RpcTarget.All, new object[]{association.vitalite});
		}
		
		
		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

	/// <summary>
	/// Costs 1 Energie and 5 Influence and rolls n from 0 to 9, because Random.Range with ints
	/// excludes the maximum. Fourbe and fade each add 1 and flamboyant takes 1, so n ranges from -1
	/// to 11. A roll of 2 or less means pj is caught. Otherwise the branches are, in order:
	/// flamboyant, triade, then the ordinary case.
	/// </summary>
	public string DetournementFondsSyndicaux(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		
		pj.Energie--;
		pj.Influence -= 5;

		int n = UnityEngine.Random.Range(0, 10);

		if(pj.fourbe)
		{
			n += 1;
		}

		if(pj.fade)
		{
			n += 1;
		}

		// Kept before the ordinary branch can make pj flamboyant. The dialogue and report then
		// follow the trait pj had at the start, not the one just gained.
		bool wasFlamboyant = pj.flamboyant;

		if(pj.flamboyant)
		{
			n -= 1;
		}


		// Caught: pj still gains 10 money, but loses 25 relation and 25 Influence, clamped at 0.
		// The association is flagged InShamble. A plain pj is caught on rolls 0, 1 and 2, so 3
		// rolls in 10.
		if(n <= 2)
		{
			pj.Argent += 10;
			association.RelationsInfluenceurs[pj] -= 25;
			association.InShamble = true;
			pj.Influence -=25;
			if(pj.Influence < 0)
			{
				pj.Influence = 0;
			}
		}
		else if(pj.flamboyant)
		{
			pj.Argent += 10;
			association.RelationsInfluenceurs[pj] -=5;		
			association.vitalite -=20;

			if(!pj.joueur)
			{
				pj.joueur = true;
			}
		}
		else if(pj.triade)
		{
			pj.Argent += 10;
			association.RelationsInfluenceurs[pj] -=5;

			
			
			association.vitalite -=20;
		}
		else
		{
			// The ordinary case pays only 5 and costs the association 10 vitalite instead of 20.
			pj.Argent += 5;
			
			association.vitalite -=10;

			// n equal to 3 shifts pj's personality and always clears idealiste. A fourbe pj
			// becomes indechiffrable, and otherwise a fade pj becomes fourbe. Otherwise pj becomes
			// flamboyant and loses fade; for example a pj with no traits rolling 3 becomes
			// flamboyant.
			if(n == 3)
			{
				pj.idealiste = false;

				if(pj.fourbe)
				{
					pj.indechiffrable = true;
				}
				else if(pj.fade)
				{
					pj.fourbe = true;
				}
				else
				{
					pj.flamboyant = true;
					pj.fade = false;
				}
			}


		}

		

		// Only vitalite is clamped at 0 here; pj's relation may go below 0.
		if(association.vitalite < 0)
		{
			association.vitalite = 0;
		}
		
		
		

		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(false);
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		if(dialogue)
		{
			if(n <= 2)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DetournementFondsSyndicauxDoneCaught", true);
			}
			else if(wasFlamboyant)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DetournementFondsSyndicauxDoneA", true);
			}
			else if(pj.triade)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DetournementFondsSyndicauxDoneB", true);
			}
			else
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DetournementFondsSyndicauxDoneC", true);

				// The extra text appears only in the ordinary branch, the only place n equal to 3
				// changes the personality.
				if(n == 3)
				{
					DialoguesManager.manager.TextePrincipal.text += I18n.DisplayText("DetournementFondsSyndicauxDoneChangePersonalite", true);
				}
			}
			
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DetournementFondsSyndicauxBtn", true);
		}



		// Only the caught case and the case of a pj flamboyant from the start fill textdisplay. In
		// the other cases it stays empty, nothing is filed and an empty string is returned.
		if(n <= 2)
		{
			textdisplay = I18n.DisplayText(pj.nom, true)+" "+I18n.DisplayText("DetournementFondsSyndicauxIAB", true);
			

		
			if(!dialogue)
			{
				association.AddRapport(textdisplay);
			}
		}

		// A pj who was flamboyant at the start and was not caught files this text instead.
		else if(wasFlamboyant)
		{
			textdisplay = I18n.DisplayText(pj.nom, true)+" "+I18n.DisplayText("DetournementFondsSyndicauxIA", true);
			

		
			if(!dialogue)
			{
				association.AddRapport(textdisplay);
			}
		}

		

		if(PhotonNetwork.IsConnected)
		{
			// All personality flags are sent, whether or not this call changed them.
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[]{pj.Influence});
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[]{pj.Argent});
			pj.photonView.RPC("setIdealiste", RpcTarget.All, new object[]{pj.idealiste});
			pj.photonView.RPC("SetJoueur", RpcTarget.All, new object[]{pj.joueur});
			pj.photonView.RPC("setFlamboyant", RpcTarget.All, new object[]{pj.flamboyant});
			pj.photonView.RPC("setFade", RpcTarget.All, new object[]{pj.fade});
			pj.photonView.RPC("setFourbe", RpcTarget.All, new object[]{pj.fourbe});
			pj.photonView.RPC("setIndechiffrable", RpcTarget.All, new object[]{pj.indechiffrable});
			// Matches the two cases that filled textdisplay, so other clients never get an empty
			// major report.
			if(wasFlamboyant || n <= 2)
			{
				association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[]{textdisplay});
			}
			
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
			association.photonView.RPC("SetVitalite", RpcTarget.All, new object[]{association.vitalite});
		}
		

		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

	/// <summary>
	/// Costs 1 Energie and 15 Influence and adds 25 to pj's intelligence on all known
	/// organisations. It raises pj's relation by 25 and vitalite by 50, neither clamped here.
	/// </summary>
	public string DefineClaims(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		pj.ChangeIntelligenceAllKnownOrga(25, association);
		pj.Energie--;
		
		
		
		pj.Influence -= 15;

		association.RelationsInfluenceurs[pj] += 25;
		association.vitalite += 50;
		

		// Every unionist character in pj's faction gets 25 relation through ChangeRelation. This
		// includes pj when pj is a unionist, so pj's total gain is then 50 before the final send.
		foreach(PnjManager ListedCitizen in ListManager.manager.GetListPersos())
		{
			if(ListedCitizen.unionist && ListedCitizen.faction == pj.faction)
			{
				association.ChangeRelation(ListedCitizen, 25);

				if(PhotonNetwork.IsConnected)
				{
					association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});
				}
			}
		}

		
		
		// ActionBonus4 is cleared only on the dialogue path; the non-dialogue call leaves it set.
		if(dialogue)
		{
			association.ActionBonus4 = null;
		}
			


		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(false);
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		if(dialogue)
		{
			
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("DefineClaimsDone", true);
			
			
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("DefineClaimsBtn", true);
		}

		textdisplay = I18n.DisplayText("DefineClaimsIA", true);
		

		
		if(!dialogue)
		{
			association.AddRapport(textdisplay);
		}


		if(PhotonNetwork.IsConnected)
		{
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[]{pj.Influence});
			association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[]{textdisplay});
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
			association.photonView.RPC("SetVitalite", RpcTarget.All, new object[]{association.vitalite});
		}
		
		
		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

	/// <summary>
	/// Costs 1 Energie and 10 Influence, then acts on every influencer in factionBandeVerte,
	/// whatever the association's city. The effect depends on pj's trait, checked in order:
	/// paranoiaque, then sangFroid, then the default. pj's own changes are applied once per
	/// matching influencer, so they add up.
	/// </summary>
	public string PurgeSyndicat(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		
		pj.Energie--;
		pj.Influence -= 10;

		List<PnjManager> keyList = new List<PnjManager>();

		

		foreach (var key in association.RelationsInfluenceurs)
		{
			keyList.Add(key.Key);
			
		} 

		foreach(PnjManager ListedCitizen in keyList)
		{
			if(ListedCitizen.faction.nom == "factionBandeVerte")
			{
				// Paranoiaque: each match costs pj 10 relation, drops the target by 100 and takes
				// 50 vitalite. If vitalite goes below 0 it is set to 1, not 0; for example 60 with
				// two matches goes 10, then -40, then 1.
				if(pj.paranoiaque)
				{
					association.RelationsInfluenceurs[pj] -= 10;
					association.RelationsInfluenceurs[ListedCitizen] -= 100;

				
					association.vitalite -= 50;

					if(association.RelationsInfluenceurs[ListedCitizen] < 0)
					{
						association.RelationsInfluenceurs[ListedCitizen] = 0;
					}
					if(association.RelationsInfluenceurs[ListedCitizen] > 100)
					{
						association.RelationsInfluenceurs[ListedCitizen] = 100;
					}
					if(association.vitalite < 0)
					{
						association.vitalite = 1;
					}

					if(PhotonNetwork.IsConnected)
					{
						association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});
					}
				}
				else if(pj.sangFroid)
				{
					association.RelationsInfluenceurs[pj] += 20;
					association.RelationsInfluenceurs[ListedCitizen] -=50;

					pj.Influence +=25;

				
					association.vitalite += 10;

					if(association.RelationsInfluenceurs[ListedCitizen] < 0)
					{
						association.RelationsInfluenceurs[ListedCitizen] = 0;
					}
					if(association.RelationsInfluenceurs[ListedCitizen] > 100)
					{
						association.RelationsInfluenceurs[ListedCitizen] = 100;
					}
					if(association.vitalite > 100)
					{
						association.vitalite = 100;
					}

					if(PhotonNetwork.IsConnected)
					{
						association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});

					}
				}
				else
				{
					association.RelationsInfluenceurs[pj] += 10;
					association.RelationsInfluenceurs[ListedCitizen] -=30;

					if(association.RelationsInfluenceurs[ListedCitizen] < 0)
					{
						association.RelationsInfluenceurs[ListedCitizen] = 0;
					}
					if(association.RelationsInfluenceurs[ListedCitizen] > 100)
					{
						association.RelationsInfluenceurs[ListedCitizen] = 100;
					}
					if(PhotonNetwork.IsConnected)
					{
						association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{ListedCitizen.nom,association.RelationsInfluenceurs[ListedCitizen]});

					}
				}
			}
		}

		// pj's relation is capped at 100 only once, after every match, and has no lower bound. So
		// three paranoiaque matches simply take 30 off it.
		if(association.RelationsInfluenceurs[pj] > 100)
		{
			association.RelationsInfluenceurs[pj] = 100;
		}
		
		

		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.Workers;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(false);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(false);
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		if(dialogue)
		{
			// The text follows pj's trait even when no influencer of that faction was found and
			// nothing changed.
			if(pj.paranoiaque)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PurgeSyndicatDoneA", true);
			}
			else if(pj.sangFroid)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PurgeSyndicatDoneB", true);
			}
			else
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("PurgeSyndicatDoneC", true);
			}
			
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("PurgeSyndicatBtn", true);
		}

		textdisplay = I18n.DisplayText("PurgeSyndicatIA", true);
		

		
		if(!dialogue)
		{
			association.AddRapport(textdisplay);
		}



		if(PhotonNetwork.IsConnected)
		{
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[]{pj.Influence});
			association.photonView.RPC("SetMajorReport", RpcTarget.Others, new object[]{textdisplay});
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
			
			association.photonView.RPC("SetVitalite", RpcTarget.All, new object[]{association.vitalite});
		}
		
		
		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

	/// <summary>
	/// Costs 2 Energie and 10 Influence and raises pj's relation by 10 with no cap. It shows the
	/// HuangJinrong portrait, name and tooltip over the MaisonSunShanghai background. It files no
	/// report and returns an empty string.
	/// </summary>
	public string IntroduceToHuangJinrong(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		
		pj.Energie-=2;
		pj.Influence-=10;
		association.RelationsInfluenceurs[pj] +=10;
		

		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(true);

			DialoguesManager.manager.ImageInterlocuteur.sprite	= HuangJinrong;
			DialoguesManager.manager.NomInterlocuteur.text 		= I18n.DisplayText("HuangJinrong", true);
			DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		if(dialogue)
		{
			
			DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("IntroduceToHuangJinrongDone", true);
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("IntroduceToHuangJinrongDoneBtn", true);
		}
		


		// Only Influence and the relation are sent; this method sends no major report and no
		// vitalite.
		if(PhotonNetwork.IsConnected)
		{
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[]{pj.Influence});
			
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
		}
		
		
		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

	/// <summary>
	/// Costs 1 Energie and 5 money and adds 10 relation with this association through
	/// ChangeRelation. It also raises pj's standing in ZhabeiDistrict and adds 1 with
	/// CommercialPress and NagaiWata. It files no report and returns an empty string.
	/// </summary>
	public string InformantsZhabei(PnjManager pj,AssociationManager association, bool dialogue = true)
	{
		string textdisplay = "";

		
		
		association.AddVisiteur(pj);
		
		pj.Energie--;
		pj.Argent -=5;

		association.ChangeRelation(pj, 10);

		// A relation under 15 is raised by 25 by direct writing, bypassing ChangeRelation; for
		// example 10 becomes 35. A relation of 15 or more gets only 5 through ChangeRelation.
		if(ZhabeiDistrict.RelationsInfluenceurs[pj] < 15)
		{
			ZhabeiDistrict.RelationsInfluenceurs[pj] += 25;

			// The main text is chosen here, before the panel set-up below, which leaves
			// TextePrincipal untouched.
			if(dialogue)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsZhabeiDone", true);
			}
		}
		else
		{
			ZhabeiDistrict.ChangeRelation(pj, 5);

			if(dialogue)
			{
				DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("InformantsZhabeiDoneB", true);
			}
		}

		SetUpAssociations.setup.CommercialPress.ChangeRelation(pj, 1);

		SetUpAssociations.setup.NagaiWata.ChangeRelation(pj, 1);

		if(dialogue)
		{
			DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.MaisonSunShanghai;
			
			DialoguesManager.manager.ImageInterlocuteur.gameObject.SetActive(true);
			
			DialoguesManager.manager.IdInterlocuteur.SetActive(true);

			DialoguesManager.manager.ImageInterlocuteur.sprite	= HuangJinrong;
			DialoguesManager.manager.NomInterlocuteur.text 		= I18n.DisplayText("HuangJinrong", true);
			DialoguesManager.manager.InterlocuteurTooltip.SetInterlocuteurTooltip("HuangJinrong", "bio_HuangJinrong");
			
			NavigationManager.manager.TextePanelFondu.text ="";

			DialoguesActions.conv.ObjetChoixA.SetActive(false);
			DialoguesActions.conv.ObjetChoixB.SetActive(true);
			DialoguesActions.conv.ObjetChoixC.SetActive(false);
		}


		if(dialogue)
		{
			
			DialoguesManager.manager.TexteChoixB.text = I18n.DisplayText("InformantsZhabeiDoneBtn", true);
		}
		


		if(PhotonNetwork.IsConnected)
		{
			// Influence is sent although this method does not change it. Each of the four
			// associations touched sends pj's relation through its own photonView.
			pj.photonView.RPC("SetInfluencePJ", RpcTarget.All, new object[]{pj.Influence});
			pj.photonView.RPC("SetArgentPJ", RpcTarget.All, new object[]{pj.Argent});
			association.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,association.RelationsInfluenceurs[pj]});
			ZhabeiDistrict.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,ZhabeiDistrict.RelationsInfluenceurs[pj]});
			SetUpAssociations.setup.CommercialPress.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,SetUpAssociations.setup.CommercialPress.RelationsInfluenceurs[pj]});
			SetUpAssociations.setup.NagaiWata.photonView.RPC("SetRelationsPJ", RpcTarget.All, new object[]{pj.nom,SetUpAssociations.setup.NagaiWata.RelationsInfluenceurs[pj]});
		}
		
		
		

		if(dialogue)
		{
			associationpanel.SetUp();
		}

		return textdisplay;

	}

}
