/*
 * Runs a branching questionnaire in the shared dialogue panel and turns its answers into the
 * player's starting faction. AiguillageConversation is the entry point: each call reads the
 * current node code from DialoguesManager.manager, sets the choice buttons and text, and stores a
 * next code in each of the five alternate choice slots, using the same strings a later call
 * compares against. Each answer adjusts five axis fields on this component. After the last answer,
 * calculerFaction folds the axes and the character's background flags into seven faction scores
 * and picks the highest, which is stored in CharacterManager.manager.faction.nom before
 * CharacterManager.manager.SetGame is called.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Keeps the running axis totals and faction scores between calls, so one instance has to live for
/// the whole questionnaire. Nothing in this class resets them, so a second run would start from the
/// totals the first one left.
/// </summary>
public class DialoguesTest : MonoBehaviour
{
    /// <summary>
    /// Static handle to this component, assigned in Start; it is null until then.
    /// </summary>
    public static DialoguesTest conv;

    /// <summary>
    /// Alternate choice buttons A to E. They are overwritten from DialoguesManager.manager at the
    /// top of every AiguillageConversation call, so whatever is assigned in the Inspector is
    /// replaced before use.
    /// </summary>
    public GameObject ObjetChoixAbis;
    public GameObject ObjetChoixBbis;
    public GameObject ObjetChoixCbis;
    public GameObject ObjetChoixDbis;
    public GameObject ObjetChoixEbis;

    /// <summary>
    /// Political axes built up by the answers, starting from the value the component already holds.
    /// A single answer moves an axis by at most 5, and calculerFaction adjusts them again before
    /// sorting them into bands at 5 and 10.
    /// </summary>
    public int Nationalisme;
    public int Centralisme;
    public int Revolution;
    public int Militariste;
    public int Communiste;

    /// <summary>
    /// Faction scores, changed only inside calculerFaction. Each one matches the dictionary key
    /// there that has the same name without the score prefix.
    /// </summary>
    public int scoreParlementaires;
    public int scoreRegionalistes;
    public int scoreCliqueYunnan;
    public int scoreIndependants;
    public int scoreMilitaristesBureaucrates;
    public int scoreRevolutionnaires;
    public int scoreCliquePrince;

    /// <summary>
    /// Faction icon, shown by calculerFaction and by the skip branch and hidden again on testQ12.
    /// ImageFaction receives the sprite of the chosen faction.
    /// </summary>
    public GameObject IconeFaction;
    public Image ImageFaction;
    /// <summary>
    /// One sprite per faction key. calculerFaction copies the one matching the winning key into
    /// ImageFaction, and the skip branch always uses ImgIndependants.
    /// </summary>
    public Sprite ImgParlementaire;
    public Sprite ImgRegionalistes;
    public Sprite ImgCliqueYunnan;

    public Sprite ImgIndependants;

    public Sprite ImgMilitaristesBureaucrates;

    public Sprite ImgRevolutionnaires;

    public Sprite ImgCliquePrince;

    // Start is called before the first frame update
    void Start()
    {
        // Registered in Start rather than Awake, so conv is still null while any Awake method
        // runs.
        conv = this;
    }

    /// <summary>
    /// Dispatches on DialoguesManager.manager.codeNoeudConversation, which acts as a one-shot
    /// token: every handled branch resets it to the empty string after reading it, and each
    /// question branch stores its follow-up codes in codeNoeudConversationAbis to Ebis, one per
    /// button. The node "fin" closes the dialogue for any conversation. Every other node is handled
    /// only while nomConversationEnCours is "poltest".
    /// </summary>
    public void AiguillageConversation()
    {
        // Read again on each call so the buttons toggled below are always the manager's current
        // objects.
        ObjetChoixAbis = DialoguesManager.manager.ObjetChoixAbis;
        ObjetChoixBbis = DialoguesManager.manager.ObjetChoixBbis;
        ObjetChoixCbis = DialoguesManager.manager.ObjetChoixCbis;
        ObjetChoixDbis = DialoguesManager.manager.ObjetChoixDbis;
        ObjetChoixEbis = DialoguesManager.manager.ObjetChoixEbis;

        // Checked before the conversation name, so "fin" ends any conversation. The code is
        // cleared before verifierSiNouveauDialogue runs, so that call already sees an empty node.
        if (DialoguesManager.manager.codeNoeudConversation == "fin")
        {
            DialoguesManager.manager.CloseDialogue();
            DialoguesManager.manager.codeNoeudConversation = "";
            DialoguesManager.manager.verifierSiNouveauDialogue();
        }
        else if (DialoguesManager.manager.nomConversationEnCours == "poltest")
        {

            // The questionnaire uses only the five alternate buttons, so the regular A, B and C
            // buttons are hidden on every call.
            DialoguesManager.manager.ObjetChoixA.SetActive(false);
            DialoguesManager.manager.ObjetChoixB.SetActive(false);
            DialoguesManager.manager.ObjetChoixC.SetActive(false);

            // Default layout for a question, with all five answers visible. The intro, result,
            // skip and final branches below override this afterwards, so this block has to stay
            // ahead of them.
            ObjetChoixAbis.SetActive(true);
            ObjetChoixBbis.SetActive(true);
            ObjetChoixCbis.SetActive(true);
            ObjetChoixDbis.SetActive(true);
            ObjetChoixEbis.SetActive(true);

            // A five-step agreement scale from A, full agreement, to E, full disagreement. The
            // scoring branches follow this order: C adds nothing, B and D move an axis by 3, and A
            // and E usually move it by 5.
            DialoguesManager.manager.TexteChoixAbis.text = I18n.DisplayText("toutafaitdaccord");
            DialoguesManager.manager.TexteChoixBbis.text = I18n.DisplayText("plutotdaccord");
            DialoguesManager.manager.TexteChoixCbis.text = I18n.DisplayText("nesaitpas");
            DialoguesManager.manager.TexteChoixDbis.text = I18n.DisplayText("plutotpasdaccord");
            DialoguesManager.manager.TexteChoixEbis.text = I18n.DisplayText("absolumentpasdaccord");

            // An empty node is the start of the test. Only C, which starts, and E, which skips,
            // are shown; C leads to testQ1 and E to testSkipped.
            if (DialoguesManager.manager.codeNoeudConversation == "")
            {
                NavigationManager.manager.TextePanelFondu.text = "";
                DialoguesManager.manager.ImageFond.sprite = DialoguesManager.manager.RueRevolution;
                ObjetChoixAbis.SetActive(false);
                ObjetChoixBbis.SetActive(false);
                ObjetChoixCbis.SetActive(true);
                ObjetChoixDbis.SetActive(false);
                ObjetChoixEbis.SetActive(true);

                DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("introtestpol");

                DialoguesManager.manager.TexteChoixCbis.text = I18n.DisplayText("commencertest");
                DialoguesManager.manager.TexteChoixEbis.text = I18n.DisplayText("skiptest");

                // The node is already empty here. Together with the length check below, this keeps
                // the question branches from running on this same call.
                DialoguesManager.manager.codeNoeudConversation = "";
                DialoguesManager.manager.codeNoeudConversationCbis = "testQ1";
                DialoguesManager.manager.codeNoeudConversationEbis = "testSkipped";
            }
            // Guards every question branch. An empty code, as left by the intro branch just above,
            // skips them all, so the intro stays on screen until a later call arrives with a
            // non-empty code.
            if (DialoguesManager.manager.codeNoeudConversation.Length >= 5)
            {
                // testQ1 is matched by equality because it carries no answer letter. It only shows
                // the first question and maps A to E onto testQ2A to testQ2E.
                if (DialoguesManager.manager.codeNoeudConversation == "testQ1")
                {
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq1");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    // These five codes are exactly what the next branch tests. Renaming one means
                    // changing the matching comparison in the following branch as well.
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ2A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ2B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ2C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ2D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ2E";

                }
                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ2")
                {

                    // Scoring for question 1's answer. C ('don't know') has no branch, so it
                    // leaves every score unchanged but still moves on to the next question.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ2A")
                    {
                        // Worked example: answering A to the first question gives node testQ2A, so
                        // Nationalisme drops by 5, Revolution rises by 1 and Communiste falls by
                        // 1, and question 2 is shown next.
                        Nationalisme = Nationalisme - 5;
                        Revolution = Revolution + 1;
                        Communiste = Communiste - 1;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ2B")
                    {
                        Nationalisme = Nationalisme - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ2D")
                    {
                        Nationalisme = Nationalisme + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ2E")
                    {
                        Nationalisme = Nationalisme + 5;
                        Revolution = Revolution - 1;
                        Communiste = Communiste - 1;
                    }
                    // The next question is shown after scoring, whatever the answer was. Each
                    // following branch repeats the same steps: score the previous answer, show the
                    // question, clear the node, link the five follow-ups.
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq2");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ3A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ3B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ3C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ3D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ3E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ3")
                {

                    // Scores the answer to question 2 on Militariste. A and E move it by 5 and
                    // move Centralisme by 2 in the opposite direction, B and D move it by 3, and C
                    // leaves both axes alone.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ3A")
                    {
                        Militariste = Militariste - 5;
                        Centralisme = Centralisme + 2;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ3B")
                    {
                        Militariste = Militariste - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ3D")
                    {
                        Militariste = Militariste + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ3E")
                    {
                        Militariste = Militariste + 5;
                        Centralisme = Centralisme - 2;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq3");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ4A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ4B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ4C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ4D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ4E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ4")
                {

                    // Answer to question 3: agreement raises Revolution (A by 5 with Centralisme
                    // +2, B by 3), and disagreement lowers both by the same amounts.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ4A")
                    {
                        Revolution = Revolution + 5;
                        Centralisme = Centralisme + 2;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ4B")
                    {
                        Revolution = Revolution + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ4D")
                    {
                        Revolution = Revolution - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ4E")
                    {
                        Revolution = Revolution - 5;
                        Centralisme = Centralisme - 2;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq4");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ5A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ5B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ5C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ5D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ5E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ5")
                {

                    // Answer to question 4: agreement lowers Centralisme, A by 5 along with
                    // Nationalisme by 2, and B by 3. D and E raise them by the same amounts.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ5A")
                    {
                        Centralisme = Centralisme - 5;
                        Nationalisme = Nationalisme - 2;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ5B")
                    {
                        Centralisme = Centralisme - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ5D")
                    {
                        Centralisme = Centralisme + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ5E")
                    {
                        Centralisme = Centralisme + 5;
                        Nationalisme = Nationalisme + 2;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq5");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ6A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ6B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ6C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ6D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ6E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ6")
                {

                    // Answer to question 5 on Communiste: A adds 5 and takes 2 from Centralisme, B
                    // adds 3, D subtracts 3, and E subtracts 5 and adds 2 to Centralisme.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ6A")
                    {
                        Communiste = Communiste + 5;
                        Centralisme = Centralisme - 2;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ6B")
                    {
                        Communiste = Communiste + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ6D")
                    {
                        Communiste = Communiste - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ6E")
                    {
                        Communiste = Communiste - 5;
                        Centralisme = Centralisme + 2;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq6");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ7A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ7B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ7C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ7D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ7E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ7")
                {

                    // Answer to question 6: agreement lowers Revolution and disagreement raises
                    // it, and Communiste follows by 2 on the strongest answers, A and E.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ7A")
                    {
                        Revolution = Revolution - 5;
                        Communiste = Communiste - 2;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ7B")
                    {
                        Revolution = Revolution - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ7D")
                    {
                        Revolution = Revolution + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ7E")
                    {
                        Revolution = Revolution + 5;
                        Communiste = Communiste + 2;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq7");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ8A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ8B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ8C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ8D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ8E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ8")
                {

                    // Answer to question 7: A adds 5 to Nationalisme and 1 each to Revolution and
                    // Communiste, E subtracts the same amounts, and B and D move only
                    // Nationalisme, by 3.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ8A")
                    {
                        Nationalisme = Nationalisme + 5;
                        Revolution = Revolution + 1;
                        Communiste = Communiste + 1;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ8B")
                    {
                        Nationalisme = Nationalisme + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ8D")
                    {
                        Nationalisme = Nationalisme - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ8E")
                    {
                        Nationalisme = Nationalisme - 5;
                        Revolution = Revolution - 1;
                        Communiste = Communiste - 1;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq8");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ9A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ9B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ9C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ9D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ9E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 6) == "testQ9")
                {

                    // Answer to question 8, with uneven weights: A subtracts 5 from Communiste and
                    // adds 1 to Revolution and Centralisme, B subtracts 3 from Communiste, D only
                    // subtracts 1 from Revolution, and E subtracts 3 from Revolution, adds 1 to
                    // Communiste and removes 1 from Centralisme.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ9A")
                    {
                        Communiste = Communiste - 5;
                        Revolution = Revolution + 1;
                        Centralisme = Centralisme + 1;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ9B")
                    {
                        Communiste = Communiste - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ9D")
                    {
                        Revolution = Revolution - 1;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ9E")
                    {
                        Revolution = Revolution - 3;
                        Communiste = Communiste + 1;
                        Centralisme = Centralisme - 1;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq9");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ10A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ10B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ10C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ10D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ10E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 7) == "testQ10")
                {

                    // Two-digit questions are matched on seven characters. The first six
                    // characters of testQ10A through testQ12 are "testQ1", which none of the
                    // six-character tests above look for, so these codes fall through to here.
                    // Answer to question 9: Centralisme moves by 5 or 3, and Militariste by 2 on A
                    // and E.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ10A")
                    {
                        Centralisme = Centralisme + 5;
                        Militariste = Militariste + 2;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ10B")
                    {
                        Centralisme = Centralisme + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ10D")
                    {
                        Centralisme = Centralisme - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ10E")
                    {
                        Centralisme = Centralisme - 5;
                        Militariste = Militariste - 2;
                    }
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq10");
                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationAbis = "testQ11A";
                    DialoguesManager.manager.codeNoeudConversationBbis = "testQ11B";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ11C";
                    DialoguesManager.manager.codeNoeudConversationDbis = "testQ11D";
                    DialoguesManager.manager.codeNoeudConversationEbis = "testQ11E";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 7) == "testQ11")
                {
                    // The result screen keeps only button C, which is relabelled below to start
                    // play.
                    ObjetChoixAbis.SetActive(false);
                    ObjetChoixBbis.SetActive(false);
                    ObjetChoixCbis.SetActive(true);
                    ObjetChoixDbis.SetActive(false);
                    ObjetChoixEbis.SetActive(false);

                    // Answer to question 10, the last one scored: A adds 5 to Militariste and 1 to
                    // Centralisme, B adds 3, D subtracts 3, and E subtracts 3 and 1.
                    if (DialoguesManager.manager.codeNoeudConversation == "testQ11A")
                    {
                        Militariste = Militariste + 5;
                        Centralisme = Centralisme + 1;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ11B")
                    {
                        Militariste = Militariste + 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ11D")
                    {
                        Militariste = Militariste - 3;
                    }

                    else if (DialoguesManager.manager.codeNoeudConversation == "testQ11E")
                    {
                        Militariste = Militariste - 3;
                        Centralisme = Centralisme - 1;
                    }

                    // calculerFaction runs only after this last score is applied, because it reads
                    // the final axis values. It also changes the axes and scores and shows the
                    // icon, so a second call would add onto the same totals.
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq11") + "\n\n " + calculerFaction();


                    // This label replaces the agreement label written for C at the top of the
                    // method.
                    DialoguesManager.manager.TexteChoixCbis.text = I18n.DisplayText("JouerMaintenant");

                    DialoguesManager.manager.codeNoeudConversation = "";

                    // Only C gets a follow-up code. A, B, D and E keep their earlier codes but are
                    // hidden above.
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ12";
                }

                else if (DialoguesManager.manager.codeNoeudConversation == "testSkipped")
                {
                    // Skipping the test bypasses calculerFaction entirely. The axes and scores
                    // stay as they are, and the player gets Independants with the same result
                    // layout as the scored path.
                    ObjetChoixAbis.SetActive(false);
                    ObjetChoixBbis.SetActive(false);
                    ObjetChoixCbis.SetActive(true);
                    ObjetChoixDbis.SetActive(false);
                    ObjetChoixEbis.SetActive(false);
                    // The sprite is set here directly because the skip path never reaches the
                    // mapping in calculerFaction.
                    ImageFaction.sprite = ImgIndependants;
                    DialoguesManager.manager.TextePrincipal.text = I18n.DisplayText("testq11") + "\n\n <b>" + I18n.DisplayText("factionIndependants") + "</b>\n\n" + I18n.DisplayText("factionIndependantsDescription");
                    DialoguesManager.manager.TexteChoixCbis.text = I18n.DisplayText("JouerMaintenant");

                    IconeFaction.SetActive(true);
                    // This is the same key calculerFaction writes when Independants wins, so both
                    // paths leave the same faction name.
                    CharacterManager.manager.faction.nom = "factionIndependants";

                    DialoguesManager.manager.codeNoeudConversation = "";
                    DialoguesManager.manager.codeNoeudConversationCbis = "testQ12";
                }

                else if (DialoguesManager.manager.codeNoeudConversation.Substring(0, 7) == "testQ12")
                {

                    // Final node, reached from either the result screen or the skip screen. Every
                    // questionnaire button and the faction icon are hidden before the dialogue is
                    // closed.
                    ObjetChoixAbis.SetActive(false);
                    ObjetChoixBbis.SetActive(false);
                    ObjetChoixCbis.SetActive(false);
                    ObjetChoixDbis.SetActive(false);
                    ObjetChoixEbis.SetActive(false);

                    IconeFaction.SetActive(false);
                    // The node is cleared before CharacterManager.manager.SetGame runs, so no node
                    // is pending while that call runs.
                    DialoguesManager.manager.CloseDialogueNoMap();
                    DialoguesManager.manager.codeNoeudConversation = "";
                    // By this point faction.nom has been set, either by calculerFaction or by the
                    // skip branch.
                    CharacterManager.manager.SetGame();
                }
            }

        }

    }

    private string calculerFaction()
    {
        // Holds first the winning dictionary key, then the display text built from that key.
        string factionText = "";
        // Background adjustments are applied before any threshold test, so they can push an axis
        // into another band. Example: a Compador landlord loses 8 from Communiste and 3 from
        // Nationalisme.
        if (CharacterManager.manager.Compador == true)
        {
            Communiste = Communiste - 3;
            Nationalisme = Nationalisme - 3;
        }
        if(CharacterManager.manager.Landlord == true)
        {
            Communiste = Communiste - 5;
        }
        if (CharacterManager.manager.Bourgeois == true)
        {
            Communiste = Communiste - 5;
        }
        if(CharacterManager.manager.Lettre == true)
        {
            Revolution = Revolution - 2;
            Nationalisme = Nationalisme + 2;
        }
        if(CharacterManager.manager.Militaire == true)
        {
            Militariste = Militariste + 5;
        }
        // Education is compared by exact string. Either of the two values costs 3 Nationalisme,
        // and any other value, including null, changes nothing.
        if(CharacterManager.manager.Education == "occidentale" || CharacterManager.manager.Education == "japonaise")
        {
            Nationalisme = Nationalisme - 3;
        }
        if(CharacterManager.manager.Spiritualite == "chretienne")
        {
            Nationalisme = Nationalisme - 3;
        }
        // The communiste flag adds 10 to the Communiste axis. Without it, the CliqueYunnan score,
        // not an axis, starts 10 lower.
        if(CharacterManager.manager.communiste == true)
        {
            Communiste = Communiste + 10;
        }
        else
        {
            scoreCliqueYunnan = scoreCliqueYunnan - 10;
        }
        // Idealiste pushes each axis already beyond 3 in either direction 2 further out. An axis
        // from -3 to 3 inclusive is left alone. Example: Nationalisme 4 becomes 6, which moves it
        // from the middle band into the 5-to-9 band.
        if(Communiste > 3 && CharacterManager.manager.idealiste == true)
        {
            Communiste = Communiste + 2;
        }
        if(Nationalisme > 3 && CharacterManager.manager.idealiste == true)
        {
            Nationalisme = Nationalisme + 2;
        }
        if(Centralisme > 3 && CharacterManager.manager.idealiste == true)
        {
            Centralisme = Centralisme + 2;
        }
        if(Militariste > 3 && CharacterManager.manager.idealiste == true)
        {
            Militariste = Militariste + 2;
        }
        if(Revolution > 3 && CharacterManager.manager.idealiste == true)
        {
            Revolution = Revolution + 2;
        }
        if(Communiste < -3 && CharacterManager.manager.idealiste == true)
        {
            Communiste = Communiste - 2;
        }
        if(Nationalisme < -3 && CharacterManager.manager.idealiste == true)
        {
            Nationalisme = Nationalisme - 2;
        }
        if(Centralisme < -3 && CharacterManager.manager.idealiste == true)
        {
            Centralisme = Centralisme - 2;
        }
        if(Militariste < -3 && CharacterManager.manager.idealiste == true)
        {
            Militariste = Militariste - 2;
        }
        if(Revolution < -3 && CharacterManager.manager.idealiste == true)
        {
            Revolution = Revolution - 2;
        }
        if(Communiste > 3 && CharacterManager.manager.pragmatique == true)
        {
            Communiste = Communiste - 2;
        }
        if(Nationalisme > 3 && CharacterManager.manager.pragmatique == true)
        {
            Nationalisme = Nationalisme - 2;
        }
        if(Centralisme > 3 && CharacterManager.manager.pragmatique == true)
        {
            Centralisme = Centralisme - 2;
        }
        if(Militariste > 3 && CharacterManager.manager.pragmatique == true)
        {
            Militariste = Militariste - 2;
        }
        if(Revolution > 3 && CharacterManager.manager.pragmatique == true)
        {
            Revolution = Revolution - 2;
        }
        if(Communiste < -3 && CharacterManager.manager.pragmatique == true)
        {
            Communiste = Communiste + 2;
        }
        if(Nationalisme < -3 && CharacterManager.manager.pragmatique == true)
        {
            Nationalisme = Nationalisme + 2;
        }
        if(Centralisme < -3 && CharacterManager.manager.pragmatique == true)
        {
            Centralisme = Centralisme + 2;
        }
        if(Militariste < -3 && CharacterManager.manager.pragmatique == true)
        {
            Militariste = Militariste + 2;
        }
        if(Revolution < -3 && CharacterManager.manager.pragmatique == true)
        {
            Revolution = Revolution + 2;
        }
        if(CharacterManager.manager.pragmatique == true)
        {
            scoreCliquePrince = scoreCliquePrince + 3;
        }
        if(CharacterManager.manager.Bourgeois == true)
        {
            scoreCliquePrince = scoreCliquePrince + 3;
        }

        // Each axis falls into one band and adds to several faction scores: 10 or more, 5 to 9, -4
        // to 4, -10 or less, and -9 to -6. The -10 test comes before the below -5 test, so -12
        // takes the stronger branch, and a value of exactly -5 matches none of them. For
        // Communiste, 7 adds 5 each to Independants, Revolutionnaires, Parlementaires and
        // Regionalistes.
        if (Communiste >= 10) {
            scoreRegionalistes = scoreRegionalistes + 10;
            scoreCliqueYunnan = scoreCliqueYunnan - 5;
            scoreCliquePrince = scoreCliquePrince - 5;
        }
        else if (Communiste >= 5) {
            scoreIndependants = scoreIndependants + 5;
            scoreRevolutionnaires = scoreRevolutionnaires + 5;
            scoreParlementaires = scoreParlementaires + 5;
            scoreRegionalistes = scoreRegionalistes + 5;

        }
        else if (Communiste < 5 && Communiste > -5) {
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 5;


        }
        else if (Communiste <= -10) {
            scoreCliqueYunnan = scoreCliqueYunnan + 5;
            scoreCliquePrince = scoreCliquePrince + 10;
            scoreRegionalistes = scoreRegionalistes - 5;
            scoreIndependants = scoreIndependants - 5;
            scoreRevolutionnaires = scoreRevolutionnaires - 5;
            scoreParlementaires = scoreParlementaires - 5;
            scoreRegionalistes = scoreRegionalistes - 5;
        }
        else if (Communiste < -5) {
            scoreCliqueYunnan = scoreCliqueYunnan + 10;
            scoreCliquePrince = scoreCliquePrince + 5;
            scoreRegionalistes = scoreRegionalistes - 10;
        }

        // Same bands for Nationalisme. The 5-to-9 band gives CliqueYunnan and Regionalistes 10
        // each, more than the 10-or-more band gives them, and only the 10-or-more band takes
        // points from Parlementaires and CliquePrince.
        if (Nationalisme >= 10) {
            scoreRevolutionnaires = scoreRevolutionnaires + 10;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 10;
            scoreCliqueYunnan = scoreCliqueYunnan + 5;
            scoreRegionalistes = scoreRegionalistes + 5;
            scoreParlementaires = scoreParlementaires - 5;
            scoreCliquePrince = scoreCliquePrince - 5;
        }
        else if (Nationalisme >= 5) {
            scoreRevolutionnaires = scoreRevolutionnaires + 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 5;
            scoreCliqueYunnan = scoreCliqueYunnan + 10;
            scoreRegionalistes = scoreRegionalistes + 10;

        }
        else if (Nationalisme < 5 && Nationalisme > -5) {
            scoreIndependants = scoreIndependants + 5;


        }
        else if (Nationalisme <= -10) {
            scoreParlementaires = scoreParlementaires + 5;
            scoreCliquePrince = scoreCliquePrince + 10;
            scoreRevolutionnaires = scoreRevolutionnaires - 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates - 5;
            scoreCliqueYunnan = scoreCliqueYunnan - 5;
            scoreRegionalistes = scoreRegionalistes - 5;
        }
        else if (Nationalisme < -5) {
            scoreParlementaires = scoreParlementaires + 10;
            scoreCliquePrince = scoreCliquePrince + 5;
        }

        // Centralisme at 10 or more gives Revolutionnaires 10, while 5 to 9 gives CliquePrince and
        // MilitaristesBureaucrates 10 each. The negative bands favour CliqueYunnan, Regionalistes
        // and Parlementaires.
        if (Centralisme >= 10) {
            scoreRevolutionnaires = scoreRevolutionnaires + 10;
            scoreCliquePrince = scoreCliquePrince + 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 5;
            scoreParlementaires = scoreParlementaires - 5;
            scoreCliqueYunnan = scoreCliqueYunnan - 5;
            scoreRegionalistes = scoreRegionalistes - 5;
        }
        else if (Centralisme >= 5) {
            scoreCliquePrince = scoreCliquePrince + 10;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 10;
            scoreRevolutionnaires = scoreRevolutionnaires + 5;

        }
        else if (Centralisme < 5 && Centralisme > -5) {
            scoreIndependants = scoreIndependants + 5;


        }
        else if (Centralisme <= -10) {
            scoreCliqueYunnan = scoreCliqueYunnan + 10;
            scoreRegionalistes = scoreRegionalistes + 10;
            scoreParlementaires = scoreParlementaires + 5;
            scoreRevolutionnaires = scoreRevolutionnaires - 5;
            scoreCliquePrince = scoreCliquePrince - 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates - 5;
        }
        else if (Centralisme < -5) {
            scoreParlementaires = scoreParlementaires + 10;
            scoreCliqueYunnan = scoreCliqueYunnan + 5;
            scoreRegionalistes = scoreRegionalistes + 5;
        }

        // Militariste gives MilitaristesBureaucrates the most at 10 or more, and Revolutionnaires
        // and CliqueYunnan the most at 5 to 9. Its middle band adds 5 to Independants, as the
        // Nationalisme and Centralisme middle bands do.
        if (Militariste >= 10) {
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 10;
            scoreRevolutionnaires = scoreRevolutionnaires + 5;
            scoreCliqueYunnan = scoreCliqueYunnan + 5;
            scoreParlementaires = scoreParlementaires - 5;
            scoreCliquePrince = scoreCliquePrince - 5;
            scoreRegionalistes = scoreRegionalistes - 5;
        }
        else if (Militariste >= 5) {
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 5;
            scoreRevolutionnaires = scoreRevolutionnaires + 10;
            scoreCliqueYunnan = scoreCliqueYunnan + 10;

        }
        else if (Militariste < 5 && Militariste > -5) {
            scoreIndependants = scoreIndependants + 5;


        }
        else if (Militariste <= -10) {
            scoreParlementaires = scoreParlementaires + 10;
            scoreCliquePrince = scoreCliquePrince + 5;
            scoreRegionalistes = scoreRegionalistes + 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates - 5;
            scoreRevolutionnaires = scoreRevolutionnaires - 5;
            scoreCliqueYunnan = scoreCliqueYunnan - 5;
        }
        else if (Militariste < -5) {
            scoreParlementaires = scoreParlementaires + 5;
            scoreCliquePrince = scoreCliquePrince + 10;
            scoreRegionalistes = scoreRegionalistes + 10;
        }

        // Revolution is the only axis whose middle band adds to two scores, Parlementaires 10 and
        // Independants 5. Worked example with every axis at 0, no flags set and all scores
        // starting at 0: CliqueYunnan ends at -10 from the missing communiste flag, and the middle
        // bands give MilitaristesBureaucrates 5, Parlementaires 10 and Independants 20, so
        // Independants wins.
        if (Revolution >= 10) {
            scoreRevolutionnaires = scoreRevolutionnaires + 10;
            scoreCliquePrince = scoreCliquePrince + 5;
            scoreCliqueYunnan = scoreCliqueYunnan - 5;
            scoreRegionalistes = scoreRegionalistes - 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates - 5;
        }
        else if (Revolution >= 5) {
            scoreRevolutionnaires = scoreRevolutionnaires + 5;
            scoreCliquePrince = scoreCliquePrince + 10;

        }
        else if (Revolution < 5 && Revolution > -5) {
            scoreParlementaires = scoreParlementaires + 10;
            scoreIndependants = scoreIndependants + 5;


        }
        else if (Revolution <= -10) {
            scoreCliqueYunnan = scoreCliqueYunnan + 5;
            scoreRegionalistes = scoreRegionalistes + 5;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 10;
            scoreRevolutionnaires = scoreRevolutionnaires - 5;
            scoreCliquePrince = scoreCliquePrince - 5;
        }
        else if (Revolution < -5) {
            scoreCliqueYunnan = scoreCliqueYunnan + 10;
            scoreRegionalistes = scoreRegionalistes + 10;
            scoreMilitaristesBureaucrates = scoreMilitaristesBureaucrates + 5;
        }
        // The seven scores are copied into a dictionary keyed by faction names without the score
        // prefix. Add throws on a repeated key, so each faction may appear only once.
        Dictionary<string, int> reuslatsTest = new Dictionary<string, int>();
        reuslatsTest.Add("Parlementaires", scoreParlementaires);
        reuslatsTest.Add("Regionalistes", scoreRegionalistes);
        reuslatsTest.Add("CliqueYunnan", scoreCliqueYunnan);
        reuslatsTest.Add("Independants", scoreIndependants);
        reuslatsTest.Add("MilitaristesBureaucrates", scoreMilitaristesBureaucrates);
        reuslatsTest.Add("Revolutionnaires", scoreRevolutionnaires);
        reuslatsTest.Add("CliquePrince", scoreCliquePrince);
        // Takes the key with the highest score. OrderByDescending is a stable sort, so among equal
        // top scores the ordered sequence keeps insertion order, with Parlementaires first.
        // ToDictionary copies that sequence before ElementAt(0) reads its first key.
        factionText = reuslatsTest.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value).ElementAt(0).Key;

        // Shown on the result screen and hidden again by the testQ12 branch.
        IconeFaction.SetActive(true);

        // Each block replaces factionText with rich text that starts with <b>, so no later
        // comparison can match and exactly one block runs for the winning key. Each block sets the
        // faction name key, the icon sprite, and the bold title followed by the description.
        if (factionText == "Parlementaires")
        {
            CharacterManager.manager.faction.nom = "factionParlementaire";
            ImageFaction.sprite = ImgParlementaire;
            factionText = "<b>" + I18n.DisplayText("factionParlementaire") + "</b>\n\n" + I18n.DisplayText("factionParlementaireDescription");
        }
        if (factionText == "Regionalistes")
        {
            CharacterManager.manager.faction.nom = "factionRegionaliste";
            ImageFaction.sprite = ImgRegionalistes;
            factionText = "<b>" + I18n.DisplayText("factionRegionaliste") + "</b>\n\n" + I18n.DisplayText("factionRegionalisteDescription");
        }
        if (factionText == "CliqueYunnan")
        {
            CharacterManager.manager.faction.nom = "factionCliqueYunnan";
            ImageFaction.sprite = ImgCliqueYunnan;
            factionText = "<b>" + I18n.DisplayText("factionCliqueYunnan") + "</b>\n\n" + I18n.DisplayText("factionCliqueYunnanDescription");
        }
        if (factionText == "Independants")
        {
            CharacterManager.manager.faction.nom = "factionIndependants";
            ImageFaction.sprite = ImgIndependants;
            factionText = "<b>" + I18n.DisplayText("factionIndependants") + "</b>\n\n" + I18n.DisplayText("factionIndependantsDescription");
        }
        if (factionText == "MilitaristesBureaucrates")
        {
            CharacterManager.manager.faction.nom = "factionMilitaristesBureaucrates";
            ImageFaction.sprite = ImgMilitaristesBureaucrates;
            factionText = "<b>" + I18n.DisplayText("factionMilitaristesBureaucrates") + "</b>\n\n" + I18n.DisplayText("factionMilitaristesBureaucratesDescription");
        }
        if (factionText == "Revolutionnaires")
        {
            CharacterManager.manager.faction.nom = "factionRevolutionnaires";
            ImageFaction.sprite = ImgRevolutionnaires;
            factionText = "<b>" + I18n.DisplayText("factionRevolutionnaires") + "</b>\n\n" + I18n.DisplayText("factionRevolutionnairesDescription");
        }
        if (factionText == "CliquePrince")
        {
            CharacterManager.manager.faction.nom = "factionCliquePrince";
            ImageFaction.sprite = ImgCliquePrince;
            factionText = "<b>" + I18n.DisplayText("factionCliquePrince") + "</b>\n\n" + I18n.DisplayText("factionCliquePrinceDescription");
        }
        // The title and description returned here are appended after the testq11 text by
        // AiguillageConversation.
        return factionText;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
