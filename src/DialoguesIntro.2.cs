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
    /// Closing moves on to the next queued event.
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

        PnjManager interlocuteur = dm.PickInterlocutor(null, PJ);
        dm.ImageInterlocuteur.gameObject.SetActive(interlocuteur != null);
        dm.IdInterlocuteur.SetActive(interlocuteur != null);
        if (interlocuteur != null)
        {
            dm.ImageInterlocuteur.sprite = interlocuteur.portraitdialogue;
            dm.NomInterlocuteur.text = I18n.DisplayText(interlocuteur.nom);
            dm.InterlocuteurTooltip.SetInterlocuteurTooltip(interlocuteur.nom, interlocuteur.biographie);
        }

        dm.TextePrincipal.text = I18n.DisplayText(nom);
        dm.TexteChoixB.text = I18n.DisplayText(nom + "Btn");
        dm.ObjetChoixA.SetActive(false);
        dm.ObjetChoixB.SetActive(true);
        dm.ObjetChoixC.SetActive(false);
        dm.codeNoeudConversationB = "fin";
    }
}
