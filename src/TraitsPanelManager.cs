/*
 * Drives a Unity character-creation panel in which the player picks an ethnicity, social
 * background, spirituality, education, brotherhoods and personality traits. Each public select
 * method receives a string key from a button, writes the choice into the shared
 * CharacterManager.manager fields, and swaps button sprites to show what is on. Where choices
 * conflict, it also toggles button interactability and clears or replaces conflicting fields.
 * Every select method ends by calling CharacterManager.manager.CalculateTraitPoints so the point
 * total follows each change. On Start the panel registers itself in the static field, computes
 * points once and fills every button label with localized text plus its modifier value.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TraitsPanelManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to the panel, assigned in Start; it stays null until a panel instance has
    /// started, and a later-started instance would overwrite it.
    /// </summary>
    public static TraitsPanelManager manager;

    [Header("Boutons On / Off")]
    [Space(10)]
    public Sprite BtnOn, BtnOnVert, BtnOff;


    [Header("Boutons Ethnie")]
    public Button Han;
    public Button Hui, Minority;
    
    [Header("Boutons Milieu")]
    public Button Militaire, Ouvrier, Paysan, Fonctionnaire, Landlord, Bourgeois, Comprador, Lettre, Pegre;
    
    [Header("Boutons Spiritualite")]
    public Button Traditionnelle, Chretienne, Athee, Musulman;

    [Header("Boutons Education")]
    public Button Occidentale, Japonaise, Classique, Primaire, Rue;

    [Header("Boutons Confreries")]
    public Button Triade, Communiste, Espion, AgentDouble;

    [Header("Boutons Traits")]
    public Button Opiomane, Joueur, SombreSecret, Colerique;
    public Button Fade, Idealiste, Pragmatique;
    public Button Riche, Richissime, Empathique;
    public Button Endurant, Fourbe, SangFroid;
    public Button Charismatique, Sociable, Indechiffrable;
    public Button Maladif, ManiacoDepressif;



    [Header("Textes")]
    public TextMeshProUGUI Title;
    public TextMeshProUGUI Description;
    public TextMeshProUGUI CreationFinie;
    public TextMeshProUGUI TitleBio;
    public TextMeshProUGUI DescriptionBio;

    /// <summary>
    /// Needs CharacterManager.manager to be assigned before this Start runs; otherwise the calls
    /// below throw a NullReferenceException.
    /// </summary>
    void Start()
    {
        // Registered first so anything reached through the following calls can already find this
        // panel via the static field.
        manager = this;
        // Points are computed before the labels are built from CharacterManager's modifier fields.
        CharacterManager.manager.CalculateTraitPoints();
        // Labels are filled once here; the method is public so it can be called again to refresh
        // them.
        SetButnsTxt();
    }

    /// <summary>
    /// The ethnicity is stored first, so the Muslim check below compares against the newly chosen
    /// value. An unknown key still gets stored, but then all three ethnicity buttons show as off.
    /// Example: after picking "hui" then "han", Spiritualite is "musulman" and the ethnicity is no
    /// longer "hui", so it falls back to "traditionnelle" with that button lit.
    /// </summary>
    public void selectEthnie(string ethnie)
    {
        CharacterManager.manager.ethnie = ethnie;
        // Every ethnicity sprite is cleared, and the selected one is lit again in the branches
        // below.
        Han.image.sprite = BtnOff;
        Hui.image.sprite = BtnOff;
        Minority.image.sprite = BtnOff;
        // The spirituality buttons are re-enabled on each call so that leaving hui unlocks them
        // again; Musulman starts disabled and only the hui branch enables it.
        Athee.interactable = true;
        Traditionnelle.interactable = true;
        Chretienne.interactable = true;
        Musulman.interactable = false;
        // Keeps the rule that only hui can be Muslim: a Muslim character switching to another
        // ethnicity is moved to traditional spirituality.
        if (CharacterManager.manager.Spiritualite == "musulman" && CharacterManager.manager.ethnie != "hui" )//Seuls les hui sont musulmans
        {
            CharacterManager.manager.Spiritualite = "traditionnelle";
            Musulman.interactable = false;
            Musulman.image.sprite = BtnOff;
            Traditionnelle.image.sprite = BtnOn;
        }
        if (ethnie == "han")
        {
            Han.image.sprite = BtnOn;
        }
        else if (ethnie == "hui")
        {
            Hui.image.sprite = BtnOn;
            // The hui branch forces the spirituality without going through selectSpiritualite, so
            // it sets all four spirituality sprites itself and leaves Musulman as the only usable
            // button.
            CharacterManager.manager.Spiritualite = "musulman";
            Musulman.image.sprite = BtnOn;
            Athee.image.sprite = BtnOff;
            Chretienne.image.sprite = BtnOff;
            Traditionnelle.image.sprite = BtnOff;
            Athee.interactable = false;//les hui ne peuvent pas être athées
            Traditionnelle.interactable = false;
            Chretienne.interactable = false;
            Musulman.interactable = true;
            

        }
        else if (ethnie == "minority")
        {
            Minority.image.sprite = BtnOn;
        }

        // Recalculated after the ethnicity and the spirituality that may have been forced have
        // both been written.
        CharacterManager.manager.CalculateTraitPoints();
    }

    /// <summary>
    /// The milieu is stored, all nine milieu sprites are cleared, and the matching branch relights
    /// one. Some milieus have side effects: lettre restricts education, and pègre turns the triad
    /// flag on.
    /// </summary>
    public void selectMilieu(string milieu)
    {
        CharacterManager.manager.MilieuSocial = milieu;
        Militaire.image.sprite = BtnOff;
        Ouvrier.image.sprite = BtnOff;
        Paysan.image.sprite = BtnOff;
        Fonctionnaire.image.sprite = BtnOff;
        Landlord.image.sprite = BtnOff;
        Bourgeois.image.sprite = BtnOff;
        Comprador.image.sprite = BtnOff;
        Lettre.image.sprite = BtnOff;
        Pegre.image.sprite = BtnOff;

        // Any milieu other than lettre unlocks Rue and Primaire, undoing the lock placed by the
        // lettre branch below.
        if (milieu != "lettre")
        {
            Rue.interactable = true;
            Primaire.interactable = true;
        }

        if (milieu == "militaire")
        {
            Militaire.image.sprite = BtnOn;
        }
        else if (milieu == "ouvrier")
        {
            Ouvrier.image.sprite = BtnOn;
        }
        else if (milieu == "paysan")
        {
            Paysan.image.sprite = BtnOn;
        }
        else if (milieu == "fonctionnaire")
        {
            Fonctionnaire.image.sprite = BtnOn;
        }
        else if (milieu == "landlord")
        {
            Landlord.image.sprite = BtnOn;
        }
        else if (milieu == "bourgeois")
        {
            Bourgeois.image.sprite = BtnOn;
        }
        else if (milieu == "comprador")
        {
            Comprador.image.sprite = BtnOn;
        }
        else if (milieu == "pègre")
        {
            Pegre.image.sprite = BtnOn;
            // Pègre implies triad membership, so the flag is forced on with the BtnOn sprite.
            // Choosing another milieu afterwards does not clear the flag; only selectConfrerie
            // turns it off.
            Triade.image.sprite = BtnOn;
            CharacterManager.manager.triade = true ;
        }
        else if (milieu == "lettre")
        {
            Lettre.image.sprite = BtnOn;
            // Example: with Education "rue", choosing lettre rewrites Education to "classique",
            // lights Classique and darkens Rue and Primaire; any other education is left as is.
            if(CharacterManager.manager.Education == "rue" || CharacterManager.manager.Education == "primaire")    //Les gens de lettres n'ont pas fait d'écoles primaires ou de rues
            {
                CharacterManager.manager.Education = "classique";
                Primaire.image.sprite = BtnOff;
                Rue.image.sprite = BtnOff;
                Classique.image.sprite = BtnOn;
            }
            // The buttons are locked after the fallback, so while the milieu is lettre the player
            // cannot pick street or primary schooling again.
            Rue.interactable = false;
            Primaire.interactable = false;
        }

        // Recalculated after the milieu and any forced education change.
        CharacterManager.manager.CalculateTraitPoints();
    }

    /// <summary>
    /// Stores the key and relights one button. The three non-Muslim sprites are cleared here; the
    /// Musulman sprite is set by selectEthnie and by the musulman branch below.
    /// </summary>
    public void selectSpiritualite(string spiritualite)
    {
        CharacterManager.manager.Spiritualite = spiritualite;
        Traditionnelle.image.sprite = BtnOff;
        Chretienne.image.sprite = BtnOff;
        Athee.image.sprite = BtnOff;

        if (spiritualite == "traditionnelle")
        {
            Traditionnelle.image.sprite = BtnOn;
        }
        else if (spiritualite == "chretienne")
        {
            Chretienne.image.sprite = BtnOn;
        }
        else if (spiritualite == "athee")
        {
            Athee.image.sprite = BtnOn;
        }
        else if (spiritualite == "musulman")
        {
            Musulman.image.sprite = BtnOn;
        }

        // Recalculated with the new spirituality.
        CharacterManager.manager.CalculateTraitPoints();
    }

    /// <summary>
    /// All five education sprites are cleared, and the matching branch relights one; an unknown key
    /// leaves them all off but is still stored.
    /// </summary>
    public void selectEducation(string education)
    {
        CharacterManager.manager.Education = education;
        Occidentale.image.sprite = BtnOff;
        Japonaise.image.sprite = BtnOff;
        Classique.image.sprite = BtnOff;
        Primaire.image.sprite = BtnOff;
        Rue.image.sprite = BtnOff;
        // Reverse side of the lettre rule in selectMilieu: street or primary education turns a
        // lettre milieu into paysan and swaps those two sprites. Other milieus are left untouched.
        if (education == "primaire" ||  education == "rue") //On transforme un gens de lettres en paysan
        {
            if (CharacterManager.manager.MilieuSocial == "lettre")
            {
                CharacterManager.manager.MilieuSocial = "paysan";
                Lettre.image.sprite = BtnOff;
                Paysan.image.sprite = BtnOn;
            }
        }
        if (education == "occidentale")
        {
            Occidentale.image.sprite = BtnOn;
        }
        else if (education == "japonaise")
        {
            Japonaise.image.sprite = BtnOn;
        }
        else if (education == "classique")
        {
            Classique.image.sprite = BtnOn;
        }
        else if (education == "primaire")
        {
            Primaire.image.sprite = BtnOn;
        }
        else if (education == "rue")
        {
            Rue.image.sprite = BtnOn;
        }

        // Recalculated after the education and any milieu fallback.
        CharacterManager.manager.CalculateTraitPoints();
    }

    /// <summary>
    /// Each known key flips its CharacterManager flag and switches the sprite between BtnOnVert and
    /// BtnOff; an unknown key changes nothing but still triggers a recalculation.
    /// </summary>
    public void selectConfrerie(string confrerie)
    {
        if (confrerie == "triade")
        {
            if(CharacterManager.manager.triade)   //Check si le trait est déjà sélectionné
            {
                CharacterManager.manager.triade = false;
                Triade.image.sprite = BtnOff;
                // Turning the triad off while the milieu is pègre moves the milieu to paysan,
                // because selectMilieu ties pègre to the triad flag.
                if(CharacterManager.manager.MilieuSocial == "pègre")    //L'inverse n'est pas vrai, être dans une triade ne signifie pas être pègre
                {
                    CharacterManager.manager.MilieuSocial = "paysan";
                    Paysan.image.sprite = BtnOn;
                    Pegre.image.sprite = BtnOff;
                }
            }
            else
            {
                CharacterManager.manager.triade = true;
                Triade.image.sprite = BtnOnVert;
            }
        }
        else if (confrerie == "communiste")
        {
            if(CharacterManager.manager.communiste)   //Check si le trait est déjà sélectionné
            {
                CharacterManager.manager.communiste = false;
                Communiste.image.sprite = BtnOff;
            }
            else
            {
                CharacterManager.manager.communiste = true;
                Communiste.image.sprite = BtnOnVert;
            }
        }
        else if (confrerie == "espion")
        {
            // Turning espion off also clears agentdouble and disables its button, so agentdouble
            // is true only while espion is true.
            if(CharacterManager.manager.espion)   //Check si le trait est déjà sélectionné
            {
                CharacterManager.manager.espion = false;
                Espion.image.sprite = BtnOff;
                CharacterManager.manager.agentdouble = false;
                AgentDouble.image.sprite = BtnOff;
                AgentDouble.interactable = false;
            }
            else
            {
                CharacterManager.manager.espion = true;
                Espion.image.sprite = BtnOnVert;
                // Turning espion on only unlocks AgentDouble; the double-agent flag stays off
                // until its own button is pressed.
                AgentDouble.interactable = true;
            }
        }
        else if (confrerie == "agentdouble")
        {
            // Plain toggle; the button can only be pressed while AgentDouble is interactable,
            // which follows the espion flag.
            if(CharacterManager.manager.agentdouble)   //Check si le trait est déjà sélectionné
            {
                CharacterManager.manager.agentdouble = false;
                AgentDouble.image.sprite = BtnOff;
            }
            else
            {
                CharacterManager.manager.agentdouble = true;
                AgentDouble.image.sprite = BtnOnVert;
            }
        }

        CharacterManager.manager.CalculateTraitPoints();
    }

    /// <summary>
    /// Toggles one personality flag per call. The else-if on the negated flag acts as a plain else.
    /// When some traits are turned on, the handler also disables the opposing trait's button,
    /// darkens it and clears its flag; turning that trait off re-enables the opposing button.
    /// Callers must pass the exact keys, including the accents in "colérique", "idéaliste" and
    /// "indéchiffrable" and the key "sombeSecret". An unmatched key changes nothing but still
    /// recalculates.
    /// </summary>
    public void selectPersonalite(string trait)
    {
        if (trait == "opiomane")
        {
            if (CharacterManager.manager.opiomane)   //Check si le trait est déjà sélectionné
            {
                CharacterManager.manager.opiomane = false;
                Opiomane.image.sprite = BtnOff;
            }
            else if (!CharacterManager.manager.opiomane)
            {
                CharacterManager.manager.opiomane = true;
                Opiomane.image.sprite = BtnOnVert;
            }
        }
        else if (trait == "joueur")
        {
            if (CharacterManager.manager.joueur)
            {
                CharacterManager.manager.joueur = false;
                Joueur.image.sprite = BtnOff;
            }
            else if (!CharacterManager.manager.joueur)
            {
                CharacterManager.manager.joueur = true;
                Joueur.image.sprite = BtnOnVert;
            }
        }
        else if (trait == "sombeSecret")
        {
            if (CharacterManager.manager.sombreSecret)
            {
                CharacterManager.manager.sombreSecret = false;
                SombreSecret.image.sprite = BtnOff;
            }
            else if (!CharacterManager.manager.sombreSecret)
            {
                CharacterManager.manager.sombreSecret = true;
                SombreSecret.image.sprite = BtnOnVert;
            }
        }
        else if (trait == "colérique")
        {
            // Colérique and sang-froid exclude each other: turning colérique on clears sangFroid
            // and disables its button.
            if (CharacterManager.manager.colerique)
            {
                CharacterManager.manager.colerique = false;
                Colerique.image.sprite = BtnOff;
                SangFroid.interactable = true;
            }
            else if (!CharacterManager.manager.colerique)
            {
                CharacterManager.manager.colerique = true;
                Colerique.image.sprite = BtnOnVert;
                SangFroid.interactable = false;
                SangFroid.image.sprite = BtnOff;
                CharacterManager.manager.sangFroid = false;
            }
        }
        else if (trait == "fade")
        {
            // Fade and charismatique exclude each other in the same way.
            if (CharacterManager.manager.fade)
            {
                CharacterManager.manager.fade = false;
                Fade.image.sprite = BtnOff;
                Charismatique.interactable = true;
            }
            else if (!CharacterManager.manager.fade)
            {
                CharacterManager.manager.fade = true;
                Fade.image.sprite = BtnOnVert;
                Charismatique.interactable = false;
                Charismatique.image.sprite = BtnOff;
                CharacterManager.manager.charismatique = false;
            }
        }
        else if (trait == "idéaliste")
        {
            if (CharacterManager.manager.idealiste) 
            {
                CharacterManager.manager.idealiste = false;
                Idealiste.image.sprite = BtnOff;
                Pragmatique.interactable = true;
                Fourbe.interactable = true;
            }
            else if (!CharacterManager.manager.idealiste)
            {
                CharacterManager.manager.idealiste = true;
                Idealiste.image.sprite = BtnOnVert;
                Pragmatique.interactable = false;
                Pragmatique.image.sprite = BtnOff;
                CharacterManager.manager.pragmatique = false;
                Fourbe.interactable = false;
                Fourbe.image.sprite = BtnOff;
                CharacterManager.manager.fourbe = false;
            }
        }
        else if (trait == "pragmatique")
        {
            if (CharacterManager.manager.pragmatique) 
            {
                CharacterManager.manager.pragmatique = false;
                Pragmatique.image.sprite = BtnOff;
                Idealiste.interactable = true;
            }
            else if (!CharacterManager.manager.pragmatique)
            {
                CharacterManager.manager.pragmatique = true;
                Pragmatique.image.sprite = BtnOnVert;
                Idealiste.interactable = false;
                Idealiste.image.sprite = BtnOff;
                CharacterManager.manager.idealiste = false;
            }
        }
        else if (trait == "riche")
        {
            // Richissime depends on riche: turning riche off also clears richissime and disables
            // it, and turning riche on only makes Richissime pressable.
            if (CharacterManager.manager.riche)
            {
                CharacterManager.manager.riche = false;
                Riche.image.sprite = BtnOff;
                CharacterManager.manager.richissime = false;
                Richissime.image.sprite = BtnOff;
                Richissime.interactable = false;
            }
            else if (!CharacterManager.manager.riche)
            {
                CharacterManager.manager.riche = true;
                Riche.image.sprite = BtnOnVert;
                Richissime.interactable = true;
            }
        }
        else if (trait == "richissime")
        {
            // Plain toggle, reachable only while the Richissime button is interactable, which
            // follows the riche flag.
            if (CharacterManager.manager.richissime)
            {
                CharacterManager.manager.richissime = false;
                Richissime.image.sprite = BtnOff;
            }
            else if (!CharacterManager.manager.richissime)
            {
                CharacterManager.manager.richissime = true;
                Richissime.image.sprite = BtnOnVert;
            }
        }
        else if (trait == "empathique")
        {
            if (CharacterManager.manager.empathique)
            {
                CharacterManager.manager.empathique = false;
                Empathique.image.sprite = BtnOff;
            }
            else if (!CharacterManager.manager.empathique)
            {
                CharacterManager.manager.empathique = true;
                Empathique.image.sprite = BtnOnVert;
            }
        }
        else if (trait == "endurant")
        {
            // Endurant and maladif exclude each other; each branch clears the other's flag and
            // locks its button.
            if (CharacterManager.manager.endurant)
            {
                CharacterManager.manager.endurant = false;
                Endurant.image.sprite = BtnOff;
                Maladif.interactable = true;
            }
            else if (!CharacterManager.manager.endurant)
            {
                CharacterManager.manager.endurant = true;
                Endurant.image.sprite = BtnOnVert;
                Maladif.interactable = false;
                Maladif.image.sprite = BtnOff;
                CharacterManager.manager.maladif = false;
            }
        }
        else if (trait == "maladif")
        {
            if (CharacterManager.manager.maladif)
            {
                CharacterManager.manager.maladif = false;
                Maladif.image.sprite = BtnOff;
                Endurant.interactable = true;
            }
            else if (!CharacterManager.manager.maladif)
            {
                CharacterManager.manager.maladif = true;
                Maladif.image.sprite = BtnOnVert;
                Endurant.interactable = false;
                Endurant.image.sprite = BtnOff;
                CharacterManager.manager.endurant = false;
            }
        }
        else if (trait == "fourbe")
        {
            // Fourbe excludes only idéaliste, mirroring the other half of the idéaliste branch.
            if (CharacterManager.manager.fourbe) 
            {
                CharacterManager.manager.fourbe = false;
                Fourbe.image.sprite = BtnOff;
                Idealiste.interactable = true;
            }
            else if (!CharacterManager.manager.fourbe)
            {
                CharacterManager.manager.fourbe = true;
                Fourbe.image.sprite = BtnOnVert;
                Idealiste.interactable = false;
                Idealiste.image.sprite = BtnOff;
                CharacterManager.manager.idealiste = false;
            }
        }
        else if (trait == "sangFroid")
        {
            // Sang-froid excludes two traits: turning it on clears colérique and maniacoDepressif
            // and disables both buttons.
            if (CharacterManager.manager.sangFroid)
            {
                CharacterManager.manager.sangFroid = false;
                SangFroid.image.sprite = BtnOff;
                Colerique.interactable = true;
                ManiacoDepressif.interactable = true;
            }
            else if (!CharacterManager.manager.sangFroid)
            {
                CharacterManager.manager.sangFroid = true;
                SangFroid.image.sprite = BtnOnVert;
                Colerique.interactable = false;
                Colerique.image.sprite = BtnOff;
                CharacterManager.manager.colerique = false;
                ManiacoDepressif.interactable = false;
                ManiacoDepressif.image.sprite = BtnOff;
                CharacterManager.manager.maniacoDepressif = false;
            }
        }
        else if (trait == "charismatique")
        {
            if (CharacterManager.manager.charismatique)
            {
                CharacterManager.manager.charismatique = false;
                Charismatique.image.sprite = BtnOff;
                Fade.interactable = true;
            }
            else if (!CharacterManager.manager.charismatique)
            {
                CharacterManager.manager.charismatique = true;
                Charismatique.image.sprite = BtnOnVert;
                Fade.interactable = false;
                Fade.image.sprite = BtnOff;
                CharacterManager.manager.fade = false;
            }
        }
        else if (trait == "sociable")
        {
            // Sociable and indéchiffrable exclude each other.
            if (CharacterManager.manager.sociable)
            {
                CharacterManager.manager.sociable = false;
                Sociable.image.sprite = BtnOff;
                Indechiffrable.interactable = true;
            }
            else if (!CharacterManager.manager.sociable)
            {
                CharacterManager.manager.sociable = true;
                Sociable.image.sprite = BtnOnVert;
                Indechiffrable.interactable = false;
                Indechiffrable.image.sprite = BtnOff;
                CharacterManager.manager.indechiffrable = false;
            }
        }
        else if (trait == "indéchiffrable")
        {
            if (CharacterManager.manager.indechiffrable)
            {
                CharacterManager.manager.indechiffrable = false;
                Indechiffrable.image.sprite = BtnOff;
                Sociable.interactable = true;
            }
            else if (!CharacterManager.manager.indechiffrable)
            {
                CharacterManager.manager.indechiffrable = true;
                Indechiffrable.image.sprite = BtnOnVert;
                Sociable.interactable = false;
                Sociable.image.sprite = BtnOff;
                CharacterManager.manager.sociable = false;
            }
        }
        else if (trait == "maniacoDepressif")
        {
            // ManiacoDepressif excludes only sangFroid, mirroring part of the sangFroid branch.
            if (CharacterManager.manager.maniacoDepressif)
            {
                CharacterManager.manager.maniacoDepressif = false;
                ManiacoDepressif.image.sprite = BtnOff;
                SangFroid.interactable = true;
            }
            else if (!CharacterManager.manager.maniacoDepressif)
            {
                CharacterManager.manager.maniacoDepressif = true;
                ManiacoDepressif.image.sprite = BtnOnVert;
                SangFroid.interactable = false;
                SangFroid.image.sprite = BtnOff;
                CharacterManager.manager.sangFroid = false;
            }
        }

        // One recalculation covers the toggled flag and any opposing flags cleared with it.
        CharacterManager.manager.CalculateTraitPoints();
    }

    /// <summary>
    /// Each label is the localized text for a key, followed by the option's modifier from
    /// CharacterManager in parentheses. Example: if Han_modif is 2, the Han label reads the
    /// localized "han" text followed by " (2)". The label found is the first active TextMeshProUGUI
    /// on the button or its children. Some localization keys differ from the button names, such as
    /// "ecolerue", "proprietaire", "membretriade" and "doubleagent".
    /// </summary>
    public void SetButnsTxt()
    {
        // Header texts use the same localization call as the button labels below.
        Title.text = I18n.DisplayText("choisissezTraits", true);
        Description.text = I18n.DisplayText("effetsTraits", true);
        CreationFinie.text = I18n.DisplayText("jaiFini", true);
        

        // The modifier is shown as whatever value the field holds when this runs, so labels
        // reflect CharacterManager's state at call time.
        Han.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("han", true) + " (" + CharacterManager.manager.Han_modif.ToString() +")";
        Hui.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("hui", true) + " (" + CharacterManager.manager.Hui_modif.ToString() +")";
        Minority.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("minority", true) + " (" + CharacterManager.manager.Minority_modif.ToString() +")";

        Traditionnelle.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("traditionnel", true) + " (" + CharacterManager.manager.Traditionnelle_modif.ToString() +")";
        Chretienne.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("chretien", true) + " (" + CharacterManager.manager.Chretienne_modif.ToString() +")";
        Athee.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("athee", true) + " (" + CharacterManager.manager.Athee_modif.ToString() +")";
        Musulman.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("musulman", true) + " (" + CharacterManager.manager.Musulman_modif.ToString() +")";

        Occidentale.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("occidentale", true) + " (" + CharacterManager.manager.Occidentale_modif.ToString() +")";
        Japonaise.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("japonaise", true) + " (" + CharacterManager.manager.Japonaise_modif.ToString() +")";
        Classique.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("classique", true) + " (" + CharacterManager.manager.Classique_modif.ToString() +")";
        Primaire.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("primaire", true) + " (" + CharacterManager.manager.Primaire_modif.ToString() +")";
        Rue.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("ecolerue", true) + " (" + CharacterManager.manager.Rue_modif.ToString() +")";

        Militaire.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("militaire", true) + " (" + CharacterManager.manager.Militaire_modif.ToString() +")";
        Ouvrier.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("ouvrier", true) + " (" + CharacterManager.manager.Ouvrier_modif.ToString() +")";
        Paysan.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("paysan", true) + " (" + CharacterManager.manager.Paysan_modif.ToString() +")";
        Fonctionnaire.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("fonctionnaire", true) + " (" + CharacterManager.manager.Fonctionnaire_modif.ToString() +")";
        Landlord.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("proprietaire", true) + " (" + CharacterManager.manager.Landlord_modif.ToString() +")";
        Bourgeois.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("bourgeois", true) + " (" + CharacterManager.manager.Bourgeois_modif.ToString() +")";
        Comprador.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("comprador", true) + " (" + CharacterManager.manager.Comprador_modif.ToString() +")";
        Lettre.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("lettre", true) + " (" + CharacterManager.manager.Lettre_modif.ToString() +")";
        Pegre.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("pegre", true) + " (" + CharacterManager.manager.Pegre_modif.ToString() +")";

        // Brotherhood labels use the same format; Triade and AgentDouble use keys that differ from
        // their button names.
        Triade.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("membretriade", true) + " (" + CharacterManager.manager.Triade_modif.ToString() +")";
        Communiste.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("communiste", true) + " (" + CharacterManager.manager.Communiste_modif.ToString() +")";
        Espion.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("espion", true) + " (" + CharacterManager.manager.Espion_modif.ToString() +")";
        AgentDouble.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("doubleagent", true) + " (" + CharacterManager.manager.AgentDouble_modif.ToString() +")";

        // Personality labels follow in field order, from Opiomane through ManiacoDepressif.
        Opiomane.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("opiomane", true) + " (" + CharacterManager.manager.Opiomane_modif.ToString() +")";
        Joueur.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("joueur", true) + " (" + CharacterManager.manager.Joueur_modif.ToString() +")";
        SombreSecret.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("sombresecret", true) + " (" + CharacterManager.manager.SombreSecret_modif.ToString() +")";
        Colerique.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("colerique", true) + " (" + CharacterManager.manager.Colerique_modif.ToString() +")";
        Fade.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("fade", true) + " (" + CharacterManager.manager.Fade_modif.ToString() +")";
        Idealiste.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("idealiste", true) + " (" + CharacterManager.manager.Idealiste_modif.ToString() +")";
        Pragmatique.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("pragmatique", true) + " (" + CharacterManager.manager.Pragmatique_modif.ToString() +")";
        Riche.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("riche", true) + " (" + CharacterManager.manager.Riche_modif.ToString() +")";
        Richissime.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("richissime", true) + " (" + CharacterManager.manager.Richissime_modif.ToString() +")";
        Empathique.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("empathique", true) + " (" + CharacterManager.manager.Empathique_modif.ToString() +")";
        Endurant.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("endurant", true) + " (" + CharacterManager.manager.Endurant_modif.ToString() +")";
        Fourbe.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("fourbe", true) + " (" + CharacterManager.manager.Fourbe_modif.ToString() +")";
        SangFroid.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("sangfroid", true) + " (" + CharacterManager.manager.SangFroid_modif.ToString() +")";
        Charismatique.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("charismatique", true) + " (" + CharacterManager.manager.Charismatique_modif.ToString() +")";
        Sociable.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("sociable", true) + " (" + CharacterManager.manager.Sociable_modif.ToString() +")";
        Indechiffrable.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("indechiffrable", true) + " (" + CharacterManager.manager.Indechiffrable_modif.ToString() +")";
        Maladif.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("maladif", true) + " (" + CharacterManager.manager.Maladif_modif.ToString() +")";
        ManiacoDepressif.gameObject.GetComponentInChildren<TextMeshProUGUI>().text = I18n.DisplayText("maniacodepressif", true) + " (" + CharacterManager.manager.ManiacoDepressif_modif.ToString() +")";
        }

    // Update is called once per frame
    void Update()
    {
        
    }
}
