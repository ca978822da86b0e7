using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Router of the story events queued in DialoguesManager.ListDialogues (ChoixAiguillage).
/// </summary>
public partial class DialoguesIntro : MonoBehaviour
{
    public static DialoguesIntro conv;

    public SwitchPJ_Hub switchperso;

    // piquet désarmé par CrackDown, pour le dialogue PCCPlayer_CrackDownPicketDesarmes
    public UniteCombattante disarmedUnit;

    void Start()
    {
        conv = this;
    }

    /// <summary>
    /// Node "" shows the event nomConversationEnCours: its text (key = the event), the player, a
    /// speaker of the player's side, and one choice (key = the event + "Btn") that closes it.
    /// Closing moves on to the next queued event. CharacterAI, queued once for each delegated character
    /// of the player's side in the order of his faction's pjsAIThisTurn (DelegatedAI.cs:1650-1653),
    /// shows that character's AIbio, him as the speaker; CharacterDead, queued once for each character of the player's side who
    /// dies or defects, in the order of his faction's pjsKilledThisTurn (a defector has left the side), shows his deathBio, him as
    /// the speaker.
    /// </summary>
    public void AiguillageConversation()
    {
        DialoguesManager dm = DialoguesManager.manager;
        string nom = dm.nomConversationEnCours;

        if (!string.IsNullOrEmpty(dm.codeNoeudConversation))
        {
            dm.codeNoeudConversation = "";
            dm.CloseDialogue();
            dm.numeroDialogue++;
            dm.verifierSiNouveauDialogue();
            return;
        }

        PnjManager PJ = GameSetUp.setup.PJ;
        dm.DesactivateInfobulles();
        dm.NomJoueur.text = I18n.DisplayText(PJ.nom);
        dm.ImageJoueur.sprite = PJ.portraitdialogue;

        bool dead = nom == "CharacterDead";
        List<PnjManager> delegues = dead ? PJ.faction.pjsKilledThisTurn.FindAll(p => p.faction != PJ.faction || p.subfaction == PJ.subfaction)
            : PJ.faction.pjsAIThisTurn.FindAll(p => p.subfaction == PJ.subfaction);
        PnjManager delegue = nom == "CharacterAI" || dead ? delegues.ElementAtOrDefault(delegues.Count - dm.ListDialogues.Skip(dm.numeroDialogue).Count(d => d == nom)) : null;
        PnjManager interlocuteur = dead && delegue != null ? delegue : dm.PickInterlocutor(delegue, PJ);
        dm.ImageInterlocuteur.gameObject.SetActive(interlocuteur != null);
        dm.IdInterlocuteur.SetActive(interlocuteur != null);
        if (interlocuteur != null)
        {
            dm.ImageInterlocuteur.sprite = interlocuteur.portraitdialogue;
            dm.NomInterlocuteur.text = I18n.DisplayText(interlocuteur.nom);
            dm.InterlocuteurTooltip.SetInterlocuteurTooltip(interlocuteur.nom, interlocuteur.biographie);
        }

        dm.TextePrincipal.text = delegue == null ? I18n.DisplayText(nom) : dead ? delegue.deathBio : delegue.AIbio;
        dm.TexteChoixB.text = I18n.DisplayText(nom + "Btn");
        dm.ObjetChoixA.SetActive(false);
        dm.ObjetChoixB.SetActive(true);
        dm.ObjetChoixC.SetActive(false);
        dm.codeNoeudConversationB = "fin";
    }
}
