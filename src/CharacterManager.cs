/*
 * Holds the player character being built: its chosen origin, education, social background, secret
 * societies and personal traits, plus the starting scores and portrait sprites.
 * CalculateTraitPoints recomputes the remaining trait-point budget and the biography text from the
 * current string choices and trait flags, and it enables the finish button only when the budget is
 * not negative. generateBio then shows that biography in the traits panel and swaps the creation
 * buttons for the reroll and political-test buttons. SetGame comes last: it applies the final
 * score bonuses, queues the opening dialogue and sets up a new default game.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to this component, assigned in Start; it stays null until this object's Start
    /// has run.
    /// </summary>
    public static CharacterManager manager;
    public Province Localisation;

    /// <summary>
    /// Remaining budget, rebuilt from StartingTraitPoints on every CalculateTraitPoints call, so
    /// values never build up across calls.
    /// </summary>
    public int TraitPoints;

    public int StartingTraitPoints;
    public TextMeshProUGUI TexteTraitPoints;

    public string nom;
    public string bio;

    public Button ButtonStartTestPolitique;
    public Button ButtonCreationFinie;
    public Button ButtonReroll;

    public Button BeginPlay;
    public TextMeshProUGUI TexteBeginPlayBtn;

    public GameObject BtnChoixNom;
    public GameObject BtnChoixLook;

    [Header("Scores")]
    [Space(10)]
    public int Energie = 3;
    public int Partisans;
    public int Influence = 5;
    public int Argent = 25;
    public int Honneur;
    public int Armes;

    [Header("Origin Province")]
    [Space(10)]
    public Province province;

    /// <summary>
    /// Compared by exact string in CalculateTraitPoints: "han", "hui" or "minority"; any other
    /// value adds no points and no biography text.
    /// </summary>
    public string ethnie = "han";

    [Header("Spiritualite")]
    [Space(10)]
    public string Spiritualite = "traditionnelle";

    [Header("Education")]
    [Space(10)]
    public string Education = "primaire";

    /// <summary>
    /// These flags are read only by SetCharacterFinalPersonalStats, while CalculateTraitPoints
    /// reads the MilieuSocial string instead, so both must be set for one background to count in
    /// points and in stats.
    /// </summary>
    [Header("Traits Enablers Milieu social")]
    [Space(10)]
    public bool Compador;
    public bool Militaire;
    public bool Ouvrier;
    public bool Paysan;
    public bool Fonctionnaire;
    public bool Landlord;
    public bool Bourgeois;
    public bool Eclesiastique;
    public bool Lettre;
    public bool Artistique;
    public bool Triades;
    public string MilieuSocial;

    [Header("Confréries")]
    [Space(10)]

    public bool triade;
    public string nomtriade = "cinetik_bandeverte";
    public bool communiste;
    public bool espion;
    public bool agentdouble;
    public FactionManager faction;

    [Header("Traits")]
    [Space(10)]
    public bool opiomane;
    public bool joueur;
    public bool sombreSecret;
    public bool colerique;
    public bool fade;
    public bool idealiste;
    public bool pragmatique;
    public bool riche;
    public bool richissime;
    public bool empathique;
    public bool endurant;
    public bool fourbe;
    public bool sangFroid;
    public bool charismatique;
    public bool sociable;
    public bool indechiffrable;
    public bool maladif;
    public bool maniacoDepressif;

    [Header("Traits récoltés en jeu")]
    [Space(10)]
    public bool blessurelegere;

    /// <summary>
    /// Points added to TraitPoints when the matching choice or trait is active; a negative value
    /// makes that choice cost points.
    /// </summary>
    [Header("Valeur des traits")]

    public int Han_modif;
    public int Hui_modif;
    public int Minority_modif;

    public int Militaire_modif;
    public int Ouvrier_modif;
    public int Paysan_modif;
    public int Fonctionnaire_modif;
    public int Landlord_modif;
    public int Bourgeois_modif;
    public int Comprador_modif;
    public int Lettre_modif;
    public int Pegre_modif;

    public int Traditionnelle_modif;
    public int Chretienne_modif;
    public int Athee_modif;
    public int Musulman_modif;

    public int Occidentale_modif;
    public int Japonaise_modif;
    public int Classique_modif;
    public int Primaire_modif;
    public int Rue_modif;

    public int Triade_modif;
    public int Communiste_modif;
    public int Espion_modif;
    public int AgentDouble_modif;

    public int Opiomane_modif;
    public int Joueur_modif;
    public int SombreSecret_modif;
    public int Colerique_modif;
    public int Fade_modif;
    public int Idealiste_modif;
    public int Pragmatique_modif;
    public int Riche_modif;
    public int Richissime_modif;
    public int Empathique_modif;
    public int Endurant_modif;
    public int Fourbe_modif;
    public int SangFroid_modif;
    public int Charismatique_modif;
    public int Sociable_modif;
    public int Indechiffrable_modif;
    public int Maladif_modif;
    public int ManiacoDepressif_modif;

    [Header("Portraits")]
    [Space(10)]
    public Sprite aspect_1;
    public Sprite aspect_2;
    public Sprite aspect_3;
    public Sprite aspect_4;
    public Sprite aspect_5;
    public Sprite aspect_6;
    public Sprite aspect_7;
    public Sprite aspect_8;
    public Sprite aspect_9;
    public Sprite aspect_10;
    public Sprite aspect_11;
    public Sprite aspect_12;
    public Sprite aspect_13;
    public Sprite SelectedAspect;
    public Sprite icone;

    void Start()
    {
        manager = this;
    }


    /// <summary>
    /// Rebuilds TraitPoints and bio from scratch, adding each active choice's modifier and
    /// localized text in a fixed order: origin, spirituality, education, background, societies,
    /// traits. Example: with StartingTraitPoints 5 and only joueur set, with Joueur_modif -6,
    /// TraitPoints ends at -1 and the finish button is disabled.
    /// </summary>
    public void CalculateTraitPoints()
    {
        TraitPoints = StartingTraitPoints;
        bio = "";

        // This check stands apart from the hui/minority chain, and "han" adds biography text but
        // no points.
        if (ethnie == "han")
        {
            bio += I18n.DisplayText("han_bio");
        }
        if (ethnie == "hui")
        {
            TraitPoints += Hui_modif;
            bio += I18n.DisplayText("hui_bio");
        }
        else if (ethnie == "minority")
        {
            TraitPoints += Minority_modif;
            bio += I18n.DisplayText("minority_bio");
        }

        // Spirituality adds only text, with no points, and it is appended without a leading
        // newline, so it runs straight on from the origin text.
        if (Spiritualite == "traditionnelle")
        {
            bio += I18n.DisplayText("traditionnel_bio");
        }
        else if (Spiritualite == "chretienne")
        {
            bio += I18n.DisplayText("chretien_bio");
        }
        else if (Spiritualite == "athee")
        {
            bio += I18n.DisplayText("athee_bio");
        }
        else if (Spiritualite == "musulman")
        {
            bio += I18n.DisplayText("musulman_bio");
        }

        if (Education == "rue")
        {
            TraitPoints += Rue_modif;
            bio += "\n" + I18n.DisplayText("ecolerue_bio");
        }
        else if (Education == "primaire")
        {
            TraitPoints += Primaire_modif;
            bio += "\n" + I18n.DisplayText("primaire_bio");
        }
        else if (Education == "classique")
        {
            TraitPoints += Classique_modif;
            bio += "\n" + I18n.DisplayText("classique_bio");
        }
        else if (Education == "occidentale")
        {
            TraitPoints += Occidentale_modif;
            bio += "\n" + I18n.DisplayText("occidentale_bio");
        }
        else if (Education == "japonaise")
        {
            TraitPoints += Japonaise_modif;
            bio += "\n" + I18n.DisplayText("japonaise_bio");
        }

        // Values must match exactly, including the accented "pègre"; an unmatched background adds
        // neither points nor text.
        if (MilieuSocial == "militaire")
        {
            TraitPoints += Militaire_modif;
            bio += "\n" + I18n.DisplayText("militaire_bio");
        }
        else if (MilieuSocial == "ouvrier")
        {
            TraitPoints += Ouvrier_modif;
            bio += "\n" + I18n.DisplayText("ouvrier_bio");
        }
        else if (MilieuSocial == "paysan")
        {
            TraitPoints += Paysan_modif;
            bio += "\n" + I18n.DisplayText("paysan_bio");
        }
        else if (MilieuSocial == "fonctionnaire")
        {
            TraitPoints += Fonctionnaire_modif;
            bio += "\n" + I18n.DisplayText("fonctionnaire_bio");
        }
        else if (MilieuSocial == "landlord")
        {
            TraitPoints += Landlord_modif;
            bio += "\n" + I18n.DisplayText("proprietaire_bio");
        }
        else if (MilieuSocial == "bourgeois")
        {
            TraitPoints += Bourgeois_modif;
            bio += "\n" + I18n.DisplayText("bourgeois_bio");
        }
        else if (MilieuSocial == "comprador")
        {
            TraitPoints += Comprador_modif;
            bio += "\n" + I18n.DisplayText("comprador_bio");
        }
        else if (MilieuSocial == "pègre")
        {
            TraitPoints += Pegre_modif;
            bio += "\n" + I18n.DisplayText("pegre_bio");
        }
        else if (MilieuSocial == "lettre")
        {
            TraitPoints += Lettre_modif;
            bio += "\n" + I18n.DisplayText("lettre_bio");
        }

        // Societies and traits are independent flags, so any combination stacks its modifiers and
        // text lines.
        if (triade == true)
        {
            TraitPoints += Triade_modif;
            bio += "\n" + I18n.DisplayText("membretriade_bio");

        }
        if (communiste == true)
        {
            TraitPoints += Communiste_modif;
            bio += "\n" + I18n.DisplayText("communiste_bio");

        }

        if (espion == true)
        {
            TraitPoints += Espion_modif;
            bio += "\n" + I18n.DisplayText("espion_bio");
        }

        if (agentdouble == true)
        {
            TraitPoints += AgentDouble_modif;
            bio += "\n" + I18n.DisplayText("doubleagent_bio");
        }

        if (opiomane == true)
        {
            TraitPoints += Opiomane_modif;
            bio += "\n" + I18n.DisplayText("opiomane_bio");
        }
        if (joueur == true)
        {
            TraitPoints += Joueur_modif;
            bio += "\n" + I18n.DisplayText("joueur_bio");
        }
        if (sombreSecret == true)
        {
            TraitPoints += SombreSecret_modif;
            bio += "\n" + I18n.DisplayText("sombresecret_bio");
        }
        if (colerique == true)
        {
            TraitPoints += Colerique_modif;
            bio += "\n" + I18n.DisplayText("colerique_bio");
        }
        if (fade == true)
        {
            TraitPoints += Fade_modif;
            bio += "\n" + I18n.DisplayText("fade_bio");
        }
        if (idealiste == true)
        {
            TraitPoints += Idealiste_modif;
            bio += "\n" + I18n.DisplayText("idealiste_bio");
        }
        if (pragmatique == true)
        {
            TraitPoints += Pragmatique_modif;
            bio += "\n" + I18n.DisplayText("pragmatique_bio");
        }
        if (riche == true)
        {
            TraitPoints += Riche_modif;
            bio += "\n" + I18n.DisplayText("riche_bio");
        }
        if (richissime == true)
        {
            TraitPoints += Richissime_modif;
            bio += "\n" + I18n.DisplayText("richissime_bio");
        }
        if (empathique == true)
        {
            TraitPoints += Empathique_modif;
            bio += "\n" + I18n.DisplayText("empathique_bio");
        }
        if (endurant == true)
        {
            TraitPoints += Endurant_modif;
            bio += "\n" + I18n.DisplayText("endurant_bio");
        }

        if (maladif == true)
        {
            TraitPoints += Maladif_modif;
            bio += "\n" + I18n.DisplayText("maladif_bio");
        }
        if (fourbe == true)
        {
            TraitPoints += Fourbe_modif;
            bio += "\n" + I18n.DisplayText("fourbe_bio");
        }
        if (sangFroid == true)
        {
            TraitPoints += SangFroid_modif;
            bio += "\n" + I18n.DisplayText("sangfroid_bio");
        }
        if (charismatique == true)
        {
            TraitPoints += Charismatique_modif;
            bio += "\n" + I18n.DisplayText("charismatique_bio");
        }
        if (sociable == true)
        {
            TraitPoints += Sociable_modif;
            bio += "\n" + I18n.DisplayText("sociable_bio");
        }
        if (indechiffrable == true)
        {
            TraitPoints += Indechiffrable_modif;
            bio += "\n" + I18n.DisplayText("indechiffrable_bio");
        }
        if (maniacoDepressif == true)
        {
            TraitPoints += ManiacoDepressif_modif;
            bio += "\n" + I18n.DisplayText("maniacodepressif_bio");
        }

        TexteTraitPoints.text = TraitPoints.ToString() + "\n Pts";

        // A negative budget blocks finishing the character, while zero is allowed.
        if (TraitPoints < 0)
        {
            ButtonCreationFinie.interactable = false;
        }
        else
        {
            ButtonCreationFinie.interactable = true;
        }
    }

   
   

    /// <summary>
    /// Shows the finished character's name and biography, hides the trait selection and left
    /// panels, and replaces the finish button with the reroll and political-test buttons. It relies
    /// on bio having been filled by CalculateTraitPoints beforehand.
    /// </summary>
    public void generateBio()
    {

        TraitsPanelManager.manager.TitleBio.text = nom;
        TraitsPanelManager.manager.DescriptionBio.text = bio;
        TraitsPanelManager.manager.Title.text = "";
        TraitsPanelManager.manager.Description.text = I18n.DisplayText("creationPersoFinie");
        NavigationManager.manager.TraitButtonsPanel.SetActive(false);
        NavigationManager.manager.LeftPanel.SetActive(false);

        ButtonCreationFinie.gameObject.SetActive(false);
        ButtonReroll.gameObject.SetActive(true);
        ButtonStartTestPolitique.gameObject.SetActive(true);
        TexteBeginPlayBtn.text = I18n.DisplayText("commencerJeu");

    }

    public void TestPol()
    {
        DialoguesManager.manager.OpenTest();
    }
    /// <summary>
    /// Ends character creation: the stats are finalized before the opening "introSun" dialogue is
    /// queued and checked, and before the new game world is set up.
    /// </summary>
    public void SetGame()
    {
        SoundManager.manager.MakeCymbalesSound();
        BtnChoixNom.SetActive(false);
        BtnChoixLook.SetActive(false);
        // This adds bonuses onto the current scores, so a second SetGame call would apply them
        // again.
        SetCharacterFinalPersonalStats();

        DialoguesManager.manager.ListDialogues.Add("introSun");
        DialoguesManager.manager.verifierSiNouveauDialogue(true);
 

        SetGameUnivers.manager.SetNewDefautGame();
    }

    /// <summary>
    /// Applies background and trait effects to the scores in sequence, and the order changes the
    /// result. Example: from Argent 25 with riche and richissime, 25+500=525, then 525+500=1025,
    /// then ×5=5125; adding joueur next gives ceil(5125×0.33)=1692. Only Influence and Argent are
    /// clamped at zero at the end; Energie and Partisans may go negative.
    /// </summary>
    private void SetCharacterFinalPersonalStats()
    {

        if (Compador == true)
        {
            Argent += 500;
            Influence += 10;

        }
        if (Fonctionnaire == true)
        {
            Argent += 5;
            Influence += 10;

        }
        if (Landlord == true)
        {
            Argent += 250;
        }

        if (Bourgeois == true)
        {
            Argent += 100;
        }

        if (Lettre == true)
        {
            Influence += 100;
        }

        if (Triades == true)
        {
            Partisans += 3;
        }
        if (Education == "rue")
        {
            Energie += 1;
        }

        if (fade == true)
        {
            Influence -= 5;
        }

        if (riche == true)
        {
            Argent += 500;
            Influence += 5;
        }

        if (richissime == true)
        {
            Argent += 500;
            // The multiplication comes after this trait's own +500 and after every bonus applied
            // above it, so all of those bonuses are multiplied too.
            Argent *= 5;
            Influence += 100;
            Partisans += 5;
        }

        if (idealiste == true)
        {
            Argent -= 5;
        }

        if (joueur == true)
        {
            // Rounds up, so the default 25 becomes ceil(8.25)=9 and a small positive amount never
            // drops to 0.
            Argent = (int)Mathf.Ceil(Argent * 0.33f);
        }

        if (opiomane == true)
        {
            Argent -= 5;
            // Clamped here as well as at the end.
            if (Argent < 0)
            {
                Argent = 0;
            }
        }

        if (endurant == true)
        {
            Energie += 1;
        }

        if (maladif == true)
        {
            Energie -= 1;
        }

        if (charismatique == true)
        {
            Partisans += 3;
            Influence += 25;
        }

        if (Influence < 0)
        {
            Influence = 0;
        }

        if (Argent < 0)
        {
            Argent = 0;
        }
    }
    private void Reload()
    {
        // Reloads the scene by name, which resets every scene object, this one included.
        SceneManager.LoadScene("SampleScene");
    }
    void Update()
    {
        
    }
    
}
