/*
 * Runs the game's dialogue box. It keeps a queue of conversation names, opens and closes the panel
 * with its portraits, and sends each step of a conversation to an outside handler picked by the
 * conversation's name. A conversation starts through verifierSiNouveauDialogue for queued list
 * dialogues, OpenNewDialogueAction for action dialogues, or OpenTest. Each opener writes its mode
 * to typeDialogue before calling the matching dispatcher, and that dispatcher reads the name from
 * nomConversationEnCours. Choice buttons copy one stored node code into codeNoeudConversation and
 * re-enter the dispatcher for the current mode. Helper methods pick valid characters for either
 * side of a scene and look up a list of one-time dialogues.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Rendering;

//gestionnaire de tous les dialogues du jeu

public class DialoguesManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so it is still null for any script that reads it before this component's
    /// Start has run. If several instances exist, the last one to start replaces the earlier ones.
    /// </summary>
    public static DialoguesManager manager; //référence du dialogue manager pour y accéder plus facilement

    /// <summary>
    /// Queue of conversation names, read at index numeroDialogue. PreparerDialogue appends to it.
    /// An empty string at the current index opens nothing in verifierSiNouveauDialogue, and in
    /// ChoixAiguillage it leaves the previous name in place.
    /// </summary>
    public List<string> ListDialogues; // nom des Dialogues à "télécharger" dans la boite à dialogues
    /// <summary>
    /// Read by this class but never changed here. verifierSiNouveauDialogue opens a dialogue only
    /// while this index is below ListDialogues.Count, and ChoixAiguillage reads the entry at this
    /// index without checking it again.
    /// </summary>
    public int numeroDialogue; // index de dialogues a afficher
    /// <summary>
    /// This class writes only "Liste", "Action" and "Test". The choice handlers compare against
    /// these exact strings, so any other value makes a button press store its node code and do
    /// nothing more.
    /// </summary>
    public string typeDialogue; // type de dialogue ouvert (Dialogue, Défis, etc)

    /// <summary>
    /// CheckDialogueUnique compares entries here by exact string match. Nothing in this class adds
    /// to the list, so a dialogue counts as already seen only once some caller has appended its
    /// name.
    /// </summary>
    [Header("Dialogues événements uniques")]
    [Space(10)]
    public List<string> listedialoguesuniques = new List<string>(); // Liste des dialogues very spécifique déjà ouverts à ne jamais répéter. 

    //Les boutons de choix de dialogue
    [Space(10)]
    public Button ChoixA;
    /// <summary>
    /// ChoixA, ChoixB and ChoixC are wired to selectA, selectB and selectC in Start. Their Image
    /// sprites switch between DefaulBlacktBtn and RedBtn through DesactivateInfobulles and
    /// SetInfobulleA/B/C.
    /// </summary>
    public Button ChoixB;
    public Button ChoixC;

    public GameObject ObjetChoixA;
    public GameObject ObjetChoixB;
    public GameObject ObjetChoixC;
    //couleur des bouton
    public Sprite DefaulBlacktBtn;
    /// <summary>
    /// SetInfobulleA/B/C put RedBtn on a choice when they give it a tooltip, and
    /// DesactivateInfobulles puts DefaulBlacktBtn back on all three.
    /// </summary>
    public Sprite RedBtn;

    //les infobulles associées
    public UI_Infobulle ChoixAinfobulle;
    /// <summary>
    /// The tooltips of ChoixA to ChoixC. DesactivateInfobulles sets their InfobulleValue to an
    /// empty string, and SetInfobulleA/B/C fill it together with the getTextFromDictionary flag.
    /// </summary>
    public UI_Infobulle ChoixBinfobulle;
    public UI_Infobulle ChoixCinfobulle;

    //Le bouton skip
    [Space(3)]
    public Button ChoixSkip;
    public GameObject SkipButton;

    //Le marque page name tooltip
    [Space(3)]
    public MarquePageTooltip PersoTooltip;
    /// <summary>
    /// PersoTooltip is the only one of the two that this class sets. ChoixAiguillageAction sets it
    /// with the player character's name and biography on every action step.
    /// </summary>
    public MarquePageTooltip InterlocuteurTooltip;

    [Space(10)]
    //Les boutons de choix de dialogue bis
    public Button ChoixAbis;
    /// <summary>
    /// A second set of five choices. Their handlers, selectAbis to selectEbis, also route "Test"
    /// dialogues, which selectA to selectC ignore.
    /// </summary>
    public Button ChoixBbis;
    public Button ChoixCbis;
    public Button ChoixDbis;
    public Button ChoixEbis;

    public GameObject ObjetChoixAbis;
    public GameObject ObjetChoixBbis;
    public GameObject ObjetChoixCbis;
    public GameObject ObjetChoixDbis;
    public GameObject ObjetChoixEbis;

    //Variables stockant la conversation en cours
    public string nomConversationEnCours; // nom de la conversation / dialogue en cours
    /// <summary>
    /// Holds the node code of the choice just taken. Each select handler copies one of the codes
    /// below into it, and skip writes "fin". This happens before the dispatcher is called, so the
    /// field already holds the selection when the outside handler runs.
    /// </summary>
    [Space(10)]
    public string codeNoeudConversation;
    /// <summary>
    /// This class never assigns these three codes. It only copies one of them into
    /// codeNoeudConversation when the matching button is pressed.
    /// </summary>
    public string codeNoeudConversationA; //code de la node conversation si choix A
    public string codeNoeudConversationB; //code de la node conversation si choix B 
    public string codeNoeudConversationC; //code de la node conversation si choix C
    [Space(10)]
    public string codeNoeudConversationAbis; //code de la node conversation si choix Abis
    public string codeNoeudConversationBbis; //code de la node conversation si choix Bbis
    public string codeNoeudConversationCbis; //code de la node conversation si choix Cbis
    public string codeNoeudConversationDbis; //code de la node conversation si choix Dbis
    public string codeNoeudConversationEbis; //code de la node conversation si choix Ebis

    //Variables stockant les infos sur l'interlocuteur
    [Space(10)]
    public Image ImageInterlocuteur; //image de l'interlocuteur
    public TextMeshProUGUI NomInterlocuteur; //nom de l'interlocuteur

    //Variables stockant les infos sur le joueur
    [Space(10)]
    public Image ImageJoueur; //image du joueur
    public TextMeshProUGUI NomJoueur; //nom du joueur

    //les texts de la boite a dialogue
    [Space(10)]
    public TextMeshProUGUI TextePrincipal;
    //texts des boutons choix
    public TextMeshProUGUI TexteChoixA;
    public TextMeshProUGUI TexteChoixB;
    public TextMeshProUGUI TexteChoixC;
    //texts des boutons choix bis
    [Space(10)]
    public TextMeshProUGUI TexteChoixAbis;
    public TextMeshProUGUI TexteChoixBbis;
    public TextMeshProUGUI TexteChoixCbis;
    public TextMeshProUGUI TexteChoixDbis;
    public TextMeshProUGUI TexteChoixEbis;

    //panels
    [Space(10)]
    public GameObject PanelDialogue;

    //fond de la boite a dialogue
    public Image ImageFond;

    //images des dialogues
    [Space(10)]
    public Sprite RueCanton;
    public Sprite Jonque;
    public Sprite Train;
    public Sprite MaisonSunShanghai;
    public Sprite Mahjong;
    public Sprite RueShanghai;
    public Sprite RueShanghaiConcession;
    public Sprite RueRevolution;
    public Sprite Whampoa;
    public Sprite Workers;
    public Sprite MilitiaTraining;
    public Sprite RuralChina;
    public Sprite RedRuralChina;
    public Sprite Coolies;
    public Sprite Executions;
    public Sprite UrbanMilitia;
    public Sprite OpiumDen;
    public Sprite ArmoredTrain;
    public Sprite Prison;
    public Sprite NewYear;
    public Sprite Temple;
    public Sprite CityGate;
    public Sprite Women;
    public Sprite Schooling;
    public Sprite Minutan;
    public Sprite RedMilitia;
    public Sprite Fire;
    public Sprite OpiumField;
    public Sprite GMDCongress;
    public Sprite Port;
    public Sprite WhiteRussians;
    public Sprite Yourth;
    public Sprite YourthB;
    public Sprite Buddist;
    public Sprite Cavalry;
    public Sprite Budda;
    public Sprite HK;
    public Sprite Kashgar;
    public Sprite BolshevikPoster;
    public Sprite Gologs;
    public Sprite Tibet;
    public Sprite Pekin;
    public Sprite War;

    //Panel de droite de la boite a dialogue
    [Space(10)]
    public GameObject PanelDroite;
    //Brodures de gauche de la boite a dialogues
    public GameObject BrodureGauche;

    //infos d'association d'un perso a un dialogue
    public GameObject PanelAssociation;
    public TextMeshProUGUI TextePanelGauche;
    public TextMeshProUGUI TexteTitrePanelGauche;

    //game objet avec les items de l'interlocuteur
    [Space(10)]
    public GameObject IdInterlocuteur;
    /// <summary>
    /// OpenDialogue shows these player-side objects and both close methods hide them.
    /// IdInterlocuteur is switched on or off by each opener instead.
    /// </summary>
    public GameObject ImagePJ;
    public GameObject IdPJ;

    /// <summary>
    /// Inspector reference used by OpenDialogue and verifierSiNouveauDialogue. CloseDialogue,
    /// OpenTest and the select handlers reach the navigation manager through
    /// NavigationManager.manager instead.
    /// </summary>
    [Space(10)]
    //reference au navigation manager
    public NavigationManager navigation;

    /// <summary>
    /// Refreshed only when verifierSiNouveauDialogue does not open a dialogue and resetMaps is
    /// true.
    /// </summary>
    [Space(10)]
    //reference au menu des drapeaux
    public DiplomacyTopMenu flagmenu;

    // Start is called before the first frame update
    void Start()
    {
        // Registered before the listeners are added, so any handler that runs from a click can
        // already find this instance through manager.
        manager = this;

        //boutons choix
        ChoixA.onClick.AddListener(selectA);
        ChoixB.onClick.AddListener(selectB);
        ChoixC.onClick.AddListener(selectC);

        //skip
        ChoixSkip.onClick.AddListener(skip);

        // The panel starts hidden. verifierSiNouveauDialogue opens a dialogue only while
        // PanelDialogue is inactive in the hierarchy, so the first queued dialogue can open.
        PanelDialogue.SetActive(false);
        

    }

    /// <summary>
    /// Click handler for ChoixA. It plays the switch sound, clears is_UI_Hover, stores code A as
    /// the current node and re-enters the dispatcher for the mode in typeDialogue. Only "Liste" and
    /// "Action" are routed. Under "Test" or any other type the code is stored and nothing else
    /// happens.
    /// </summary>
    void selectA()
    {
        SoundManager.manager.MakeLightSwitchSound();
        // Cleared before dispatching. skip and the bis handlers leave this flag unchanged.
        NavigationManager.manager.is_UI_Hover = false;

        // Must come before the dispatch. Neither dispatcher takes a choice argument, so this field
        // is the only value this class hands on as the selection.
        codeNoeudConversation = codeNoeudConversationA;

        if (typeDialogue == "Liste")
        {
            // In list mode ChoixAiguillage reads the queue entry again. That entry keeps the same
            // name unless it is empty or the current name is "fin", so the same conversation
            // handler is called with the new node code.
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action") 
        {
            // For action dialogues OpenNewDialogueAction fixed the name, so between steps only
            // codeNoeudConversation changes.
            ChoixAiguillageAction();
        }
    }

    /// <summary>
    /// Same path as selectA, using codeNoeudConversationB.
    /// </summary>
    void selectB()
    {
        SoundManager.manager.MakeLightSwitchSound();
        NavigationManager.manager.is_UI_Hover = false;

        codeNoeudConversation = codeNoeudConversationB;

        if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }
    /// <summary>
    /// Same path as selectA, using codeNoeudConversationC.
    /// </summary>
    void selectC()
    {
        SoundManager.manager.MakeLightSwitchSound();
        NavigationManager.manager.is_UI_Hover = false;

        codeNoeudConversation = codeNoeudConversationC;

        if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }

    /// <summary>
    /// Ends the conversation by storing "fin" as the chosen node, then re-dispatches like a choice.
    /// It is public, so code other than the ChoixSkip listener can call it. It plays the page sound
    /// instead of the switch sound and leaves is_UI_Hover as it is.
    /// </summary>
    public void skip()
    {
        SoundManager.manager.MakePageSound();
        // The same end word is compared against nomConversationEnCours in ChoixAiguillage and
        // ChoixAiguillageTest, where it stops the name from being replaced.
        codeNoeudConversation = "fin";

        if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }

    }

    /// <summary>
    /// Handler for the first bis choice. Besides "Liste" and "Action" it also forwards "Test"
    /// dialogues. It plays no sound and does not clear is_UI_Hover.
    /// </summary>
    void selectAbis()
    {
        codeNoeudConversation = codeNoeudConversationAbis;

        if (typeDialogue == "Test")
        {
            // Passing nomConversationEnCours back in turns the name update inside
            // ChoixAiguillageTest into a no-op, so only the "poltest" check decides what runs.
            ChoixAiguillageTest(nomConversationEnCours);
        }
        else if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }
    /// <summary>
    /// Same routing as selectAbis, using codeNoeudConversationBbis.
    /// </summary>
    void selectBbis()
    {
        codeNoeudConversation = codeNoeudConversationBbis;

        if (typeDialogue == "Test")
        {
            ChoixAiguillageTest(nomConversationEnCours);
        }
        else if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }
    /// <summary>
    /// Same routing as selectAbis, using codeNoeudConversationCbis.
    /// </summary>
    void selectCbis()
    {
        codeNoeudConversation = codeNoeudConversationCbis;

        if (typeDialogue == "Test")
        {
            ChoixAiguillageTest(nomConversationEnCours);
        }
        else if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }

    /// <summary>
    /// Same routing as selectAbis, using codeNoeudConversationDbis.
    /// </summary>
    void selectDbis()
    {
        codeNoeudConversation = codeNoeudConversationDbis;

        if (typeDialogue == "Test")
        {
            ChoixAiguillageTest(nomConversationEnCours);
        }
        else if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }
    /// <summary>
    /// Same routing as selectAbis, using codeNoeudConversationEbis.
    /// </summary>
    void selectEbis()
    {
        codeNoeudConversation = codeNoeudConversationEbis;

        if (typeDialogue == "Test")
        {
            ChoixAiguillageTest(nomConversationEnCours);
        }
        else if (typeDialogue == "Liste")
        {
            ChoixAiguillage();
        }
        else if (typeDialogue == "Action")
        {
            ChoixAiguillageAction();
        }
    }
    //fermeture juste de la boite à dialogue avec portraits
    public void CloseDialogue()
    {
        // Hides the panel and the player-side portrait, then asks the navigation manager to
        // rebuild the maps through SetCartes. The interlocutor objects are left as they are; each
        // opener sets them again. CloseDialogueNoMap does the same without the SetCartes call.
        PanelDialogue.SetActive(false);
        ImagePJ.SetActive(false);
        IdPJ.SetActive(false);
        NavigationManager.manager.SetCartes();
    }

    public void CloseDialogueNoMap()
    {
        // Leaves the map display untouched and is otherwise identical to CloseDialogue.
        PanelDialogue.SetActive(false);
        ImagePJ.SetActive(false);
        IdPJ.SetActive(false);
    }

    //ouvertuyre juste de la boite à dialogue avec portrait
    public void OpenDialogue()
    {
        // Shared by all three openers. It shows only the player side, so each caller decides
        // afterwards whether the interlocutor portrait and IdInterlocuteur are visible.
        PanelDialogue.SetActive(true);
        ImagePJ.SetActive(true);
        IdPJ.SetActive(true);
        // Hides the navigation tooltip before Fondu is called on the same navigation manager.
        navigation.infobulle.SetActive(false);
        navigation.Fondu();
    }


    /// <summary>
    /// Opens the queued dialogue at numeroDialogue when the panel is closed, and returns true only
    /// in that case. Example: with ListDialogues = {"introSun"} and numeroDialogue = 0, the panel
    /// opens in "Liste" mode and ChoixAiguillage sends "introSun" to DialoguesIntro. With
    /// numeroDialogue = 1 the first test fails and, because resetMaps is true, maps and flags are
    /// refreshed. This method never changes numeroDialogue.
    /// </summary>
    public bool verifierSiNouveauDialogue(bool resetMaps = true)
    {
        bool test = false;

        // Both tests matter. The index test keeps the read below in range, and the
        // activeInHierarchy test keeps a second dialogue from replacing one already on screen.
        // activeInHierarchy is also false when a parent object is inactive, so a panel under a
        // hidden parent counts as closed. If either test fails, control goes to the resetMaps
        // branch.
        if (numeroDialogue < ListDialogues.Count && PanelDialogue.activeInHierarchy == false)
        {
            if (numeroDialogue < ListDialogues.Count+1)
            {
                // An empty entry returns false without opening anything. It also skips the map
                // refresh, because that refresh belongs to the outer else.
                if (ListDialogues[numeroDialogue] != "")
                {
                    test = true;

                    OpenDialogue();
                    // List dialogues show the interlocutor side, which action and test dialogues
                    // hide.
                    ImageInterlocuteur.gameObject.SetActive(true);
                    IdInterlocuteur.SetActive(true);
                    // Set before ChoixAiguillage so that choice buttons pressed during this
                    // conversation route back to the list dispatcher.
                    typeDialogue = "Liste";
                    ChoixAiguillage();
                }
            }
        }
        else if (resetMaps)
        {
            // Reached when the queue is used up or the panel is already open. Passing resetMaps =
            // false checks the queue without touching the map or flag display.
            navigation.SetCartes();
            flagmenu.RefreshFlagDisplay();
        }
        return test;
    }

    //ouvrir dialogues de type ACTION
    public void OpenNewDialogueAction(string nomDialogue) // passage en mode dialogue
    {
       
        //desactivation de tout le panel droite
        PanelDroite.SetActive(false);

        // Mode and name are stored before OpenDialogue and the dispatch. ChoixAiguillageAction
        // takes no argument and reads nomConversationEnCours instead.
        typeDialogue = "Action";
        nomConversationEnCours = nomDialogue;

        OpenDialogue();

        //image interlocuteur en pause
        ImageInterlocuteur.gameObject.SetActive(false);
        // Action dialogues run with the interlocutor side hidden. Only the player portrait opened
        // by OpenDialogue stays visible.
        IdInterlocuteur.SetActive(false);

        PanelDialogue.SetActive(true);

        
        // This opener does not read ListDialogues and does not check whether the panel is already
        // open. Calling it during a list dialogue switches typeDialogue to "Action", so later
        // button presses go to the action dispatcher.
        ChoixAiguillageAction();
    }

    /// <summary>
    /// Starts the fixed "poltest" conversation in "Test" mode. Besides PanelDroite, which
    /// OpenNewDialogueAction also hides, it hides CarteCanton and PanelAssociation.
    /// </summary>
    public void OpenTest() // passage en mode dialogue
    {
        NavigationManager.manager.CarteCanton.SetActive(false);

        //desactivation de tout le panel droite
        PanelDroite.SetActive(false);
        //masquage du petit panel de droite
        PanelAssociation.SetActive(false);

        typeDialogue = "Test";

        // ChoixAiguillageTest recognises only "poltest", so this name must match that check
        // exactly.
        nomConversationEnCours = "poltest";

        OpenDialogue();

        //image interlocuteur en pause
        ImageInterlocuteur.gameObject.SetActive(false);
        IdInterlocuteur.SetActive(false);

        PanelDialogue.SetActive(true);

        ChoixAiguillageTest(nomConversationEnCours);
    }

    /// <summary>
    /// Dispatcher for test mode. A non-empty argument replaces the current name unless the current
    /// name is already "fin"; an empty argument keeps it. Only "poltest" reaches DialoguesTest. Any
    /// other name returns without the error report that the two other dispatchers write.
    /// </summary>
    public void ChoixAiguillageTest(string nomDialogue)
    {
        if (nomConversationEnCours != "fin")
        {
            if (nomDialogue != "")
            {
                nomConversationEnCours = nomDialogue;
            }
        }

        if (nomConversationEnCours == "poltest")
        {
            DialoguesTest.conv.AiguillageConversation();
        }

    }

    //focntions infobulle boutons
    public void DesactivateInfobulles()
    {
        // Resets choices A to C together: their tooltip text is cleared and their sprite goes back
        // to DefaulBlacktBtn, undoing any SetInfobulleA/B/C call. The bis buttons are not touched.
        ChoixAinfobulle.InfobulleValue = "";
        ChoixBinfobulle.InfobulleValue = "";
        ChoixCinfobulle.InfobulleValue = "";

        // GetComponent<Image> runs on every call and needs an Image on the same GameObject as each
        // Button. If it returns null, the sprite assignment throws.
        ChoixA.GetComponent<Image>().sprite = DefaulBlacktBtn;
        ChoixB.GetComponent<Image>().sprite = DefaulBlacktBtn;
        ChoixC.GetComponent<Image>().sprite = DefaulBlacktBtn;
    }

    /// <summary>
    /// Marks choice A with the red sprite and gives its tooltip the value info. The dico flag
    /// defaults to true, so the tooltip's getTextFromDictionary stays true unless a caller passes
    /// false.
    /// </summary>
    public void SetInfobulleA(string info, bool dico = true)
    {
        ChoixA.GetComponent<Image>().sprite = RedBtn;
        ChoixAinfobulle.InfobulleValue = info;
        // Either branch overwrites what an earlier call left, so each call sets the flag again
        // from scratch.
        if (dico)
        {
            ChoixAinfobulle.getTextFromDictionary = true;
        }
        else
        {
            ChoixAinfobulle.getTextFromDictionary = false;
        }
    }
    /// <summary>
    /// Same as SetInfobulleA, applied to ChoixB and its tooltip.
    /// </summary>
    public void SetInfobulleB(string info, bool dico = true)
    {
        ChoixB.GetComponent<Image>().sprite = RedBtn;
        ChoixBinfobulle.InfobulleValue = info;
        if (dico)
        {
            ChoixBinfobulle.getTextFromDictionary = true;
        }
        else
        {
            ChoixBinfobulle.getTextFromDictionary = false;
        }
    }
    /// <summary>
    /// Same as SetInfobulleA, applied to ChoixC and its tooltip.
    /// </summary>
    public void SetInfobulleC(string info, bool dico = true)
    {
        ChoixC.GetComponent<Image>().sprite = RedBtn;
        ChoixCinfobulle.InfobulleValue = info;
        if (dico)
        {
            ChoixCinfobulle.getTextFromDictionary = true;
        }
        else
        {
            ChoixCinfobulle.getTextFromDictionary = false;
        }
    }

    // AIGUILLage des dialogue de mode LISTE
    public void ChoixAiguillage()
    {
        //Vérifie qu'il n'y a pas eu de "fin" et les textes
        string tempoString = "";
        
        // Dispatcher for list mode. It takes the queue entry at numeroDialogue as the conversation
        // name, then looks that name up in a long chain of exact, case-sensitive string
        // comparisons and calls AiguillageConversation on the matching handler. Only an empty list
        // is guarded here.
        if(ListDialogues.Count > 0)
        {
            // Index precondition: verifierSiNouveauDialogue checks the index before the first
            // call, but the choice handlers call this method directly, so numeroDialogue must
            // still be below ListDialogues.Count when a button is pressed.
            tempoString = ListDialogues[numeroDialogue];
        }

        // Once nomConversationEnCours is "fin", the queue entry no longer replaces it. An empty
        // tempoString, from an empty queue or an empty entry, also keeps the previous name.
        // Example: queue {"introSun"} at index 0; pressing A sets the name to "introSun" again and
        // DialoguesIntro is called once more with the new node code.
        if (nomConversationEnCours != "fin")
        {
            if (tempoString != "")
            {
                nomConversationEnCours = tempoString;
            }
        }

        // Most names in this chain go to DialoguesIntro. The Provincial*Move and AttaqueDistrict
        // names further down go to DialoguesActions. The first equal string ends the search.
        if (nomConversationEnCours == "introSun")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "introOncleWang")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjouvrier_intro_1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "niuyongjian_intro_1927")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "zhou_borodine_Dec26")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "zhou_Yinong_Dec26")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PCCPlayer_CrackDownPicketDesarmes")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PCCPlayer_CrackDownInShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Player_Niu_OverInsurrectionIntentions")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LuoYinongVoitinsky26")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhaoHankowJanuary27Incident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhouLuoFevrier27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhouLuo_15Fevrier27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VictoireInsurrectionShanghai") 
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VictoireConcessionsShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DefaiteOwnerInsurrectionShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DefaiteOwnerInsurrectionCanton")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VictoireInsurrectionShanghaiNeutre")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VictoireInsurrectionCantonNeutre")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InsurrectionShanghaiContree")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InsurrectionCantonContree")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InsurrectionShanghaiContreeInsurgents")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InsurrectionCantonContreeInsurgents")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DepartTroupesLiBaozhangCoCo826")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArriveeBiSuchengCoCo828")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArriveeBaiChonqxiCCP")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NiuCCPcontrordre")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CCPShanghaiProvGovControlled")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanghaiUprisingUncontrolledViolence")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BaiChongxiCCPArriveShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LetsOverthrowTKCShanghai27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CCP_NanjingShelling27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CCPVointinsky27Mars")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Wang_DuYueshang28fevrier27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CCPshanghai1927Massacre")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VictoireGMDMassacreShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DefaiteCCPMassacreShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "XueYueLeavesShanghaiCCP")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if(nomConversationEnCours == "WhereisWangShouhua")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CharacterArrested")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Du_Huang_Turn816")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Huang_ForemanTurn817")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Huang_NiuTurn818")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Du_LiBaozhangTurn819")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Du_ZhangXiaolinTurn820")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Du_Fiori824")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StrikeInConcessionSocialPeaceEnforcer")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Du_GreenGangBoss825")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Du_WangShouhua825")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OtherFactionShanghaiUprising")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DUQiaqinq828")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DuArriveeBAICHONGXI830")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HuangTKC832")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Huang_Fiori_Nanjing831")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GreengangSpringFestival")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OPIUMTRADinShamble")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GREENGANGPreFail")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GreenGangFail")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GreenGangShanghai1927Massacre")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiSunSHanghaiUprising1stTurn")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiNiu817")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiFuXiaoanHankow820")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiConcessionCleaning821")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiSun826")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArriveeBiZhang828")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WuBINRAisNear830")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BiZhang830")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NiuWarlordComradesToFree")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WuYu820")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "niu_WuZhihui_Fev27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YANGHUarrival825")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NiuWu827")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NIuCocosGvt828")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NiuBaiChongxi830")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDArriveeBAICHONGXI832")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CharacterEscaped")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CharacterSurvivedGunshot")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialMove")
        {
            // From here the movement and district-attack names go to DialoguesActions even in list
            // mode. ChoixAiguillageAction routes the same names, so they reach that handler
            // whichever way the conversation was opened.
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialBanditMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialCavalryMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialRuralMilitiaMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialPicketMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialRedGuardMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AttaqueDistrict")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanghaiMassacreGMD835")
        {
            // After the DialoguesActions group the chain goes back to DialoguesIntro.
            // "ShanghaiMassacreGMD835" here and "ShanghaiMassacreGMD" further down are different
            // strings, and each has its own branch.
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDTKCHUANG832")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DefaiteGMDMassacreShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VictoireCCPMassacreShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YUNNANGUANGXIWAR_TangJiyao25")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YUNNANGUANGXIWAR_HuHanmin25")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YUNNANGUANGXIWAR_PengHanzhang25")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CharacterDead")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CharacterBackToGMD")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SovietJunction")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CharacterAI")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUHANMIN727")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDYangXimin728")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDLiaoZonkhai745")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDMay30Incident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorodinLiaoTurn738")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDActivistAboutLiao735")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorodinTKC740Shamian")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PortsStillTrading")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MerchantsPissedOfStrikes")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TVSoongTradeDropped")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EugenChenEnglishDiplomat")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LinSenWesternHillsTurn762")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "KominternEndGMDweaponsdelivery")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "KominternEndGMDCashdelivery")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorodinGalen727")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenDuxiuChenYannan728")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorodinChenDuxiu729")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CCPMay30Incident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorodinCCP738")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorodinZOU740Shamian")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Borodin739DengZhongxia")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StrikeCommitteeCCPInternalTroubles")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonChangeGov")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PekinChangeGov")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WuhanChangeGov")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AnguoChangeGov")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NanjingChangeGov")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordsMay30Incident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordsHongKongBoycott")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordSupplyHongKong")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordDengBenYinRevolutionaryBaseIntro")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UKChampionGuangDongRevolutionaryBase")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTARTTangShengzhi_LiuWendao")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTARTTangShengzhiDelay")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTART_FIRSTNRA")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTART_YETINGARRIVE")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTART_FRONTCOMMANDER")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTART_NorhternExpKickOf")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTART_GuizhouJoins")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTARTWuPeifuReinforcements")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HUNANFALSESTARTPriseChangsha")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordHunanFalseStartIntrocutory")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordHunanFalseStartFallOfChangsha")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordHunanFalseStartWuPeifuCounterAttack")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WarlordHunanFalseStartExpeditionKickOf")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DialoguesChenPriseSwatow")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DialoguesChenPriseChaozhou")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DialogueChenPriseHuizhou")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DialogueChenPriseCanton")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenSunReturns")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenGuangxiCounterStrike")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenGuangxiRunAway")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenMaJunwuNewGovernor")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenNorthernGovernmentAgent")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenNorthernExpedition")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenSunSellsChina")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenSunDismissChen")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenWuPeifuAskSunResignation")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenMay16thFinalConfrontation")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenFinalFightInCanton")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunOpeningDialogue1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunBacktoCanton1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunFederalistStatement")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunNorthernExpedition")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunPresidentNegociationChen")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunNegociateAmerican")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunInHunan1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiHoujiChen1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LiHoujiGetTerritoriesBack")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HunanFederalistConstitution")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OldGuangxiCliqueAout1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DialogueOldGuangxiPriseHuizhou")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DialogueOldGuangxiFellApart")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OldGuangxiSunGovernment")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Hunan1920Mutiny")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OldGuizhouNewGuizhouComeBack")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EnOfHongKongStrike")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YunnanArmiesComeBack")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HunanHubeiExpedition")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhejiangFederalism")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "circulartelegramreport")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhangZuolinAfterVictoryOverAnhui")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhangZongchangApplyToFengtian")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SemenovBeatenAtBaikal")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RussianCivilWarFengtian")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UngernIntro")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UngernALegendIsBorn")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UngernTheFallOfUrga")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TheBogdKhanCoronation")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MongolRebelsMarch1921")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RedArmyInMongolia")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DarkOmen")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VoitinskyChen1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Chen1920PartyDiscipline")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MaringSunYatSen1921")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenDuxiuMaring22")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VoitinskyChenJiongMing1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DepartVoitinsky1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArriveeMaring1921")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MMPIrkoutsk1920")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MMPMarch1921")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MPPRedArmyKicksIn")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "IndependenceTuva")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MPPTAKEURGA")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MoscowsMoney1921")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HongKong1922GeneralStrike")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MaringHongKong1922GeneralStrike")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MongolLamaistTracts")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "OrganizingMongolParty")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "SajiLamaPlot")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "BodoVsDanzan")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "HaiyuanEarthquake")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "ClosingWhiteConsulates")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "RedConsulates")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "OiratRebellion")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "XinjiangWhiteWash")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "TheLastPrinceOfHami")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "TheButcherOfKasghar")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "IntroYangZengzin")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "RedsInIli")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "RedsInXinjiang")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "RedsInXinjiangForEveryBody")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "GovernorYangOffer")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "OrenburgClosingWhiteConsulates")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "KazagrandiRallies")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "MaGolokTruce")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "GlokokTruce")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "Tsarong15000menArmy")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "LungsharBeCautious")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "MonlamPrayerFestival")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "NationalAsemblyNoMilitary")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "Late1920LoselingCollege")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "DuanQiriuComeBack")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "SemenovJoins")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "MandateofHeaven")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "PanchenLamaCooP")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GuominjunUSSRSupport")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZuolinReclaimBeijing")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SeizeBritishCattle")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZuolinReclaimJehol")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhongshanIncident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NorthernExpedition1925Early")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YangSenJOINS")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BreachingDikes")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WuhanProletariat")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TheWuhanGovernment")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "JoblessArmy")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BritishHankowConcessions")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NefariousBorodinAgainstChiang")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UnrullyGuangzhouWorkers")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MaoHunanReport")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WorriedHunanOfficers")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WuhanStrippesTheCCPowers")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Hankow1927Incident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NanjingIncident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZheijiangRevoltSunChuanfang")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZheijiangRevolt")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UnlockGRBShanghaiGMD")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UnlockGRBShanghaiCCP")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UnlockGRBShanghaiWarlord")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AnguojunWarlords")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AnguojunOthers")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RevolteGuo")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GuoGuominjun")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NorthenExpedition1925NotGMD")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDArriveShanghai")
        {
            // "GMDArriveShanghai" and "GMDArriveeShanghaiGMD" below differ in spelling. Because
            // matching is exact, a queued name that differs by one letter from every branch
            // reaches the final else instead.
            DialoguesIntro.conv.AiguillageConversation();
        }  
        else if (nomConversationEnCours == "LetsOverthrowGMDShanghai27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GRBunlockWesternHills")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NiuWuGMDCollinesWestRatrappage")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDArriveeShanghaiGMD")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDTKCHUANGGMD")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanghaiMassacreGMD")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhongshanIncidentCCP")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VOITINSKYBORODIN27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "JIANGNINGBOBANKERS")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HKFoodDistribution")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HKLabourControl")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HKDefendWorkers")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "XuCongzhiExile")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FENGBORRODIN1926")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FENGCHOIBOLSAN1926")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FENGXUQIAN1926")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NOTTREASON1926")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BACKTOGUOMINJUN1926")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenJiongmingReturns")
        {
            // "ChenJiongmingReturns" and "ChenJiongMingReturnsAftermath" differ in letter case as
            // well as suffix. The comparison is case-sensitive, so queued names must use the same
            // casing as these branches.
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ChenJiongMingReturnsAftermath")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDNankinWuhanSplit")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StalledOffensiveWuhan")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StalledOffensiveShanghai")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDEndOfUnitedFront")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AugustResignation")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LeftGMDEndOfUnitedFront")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LastLeftClingsToPower")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StalinsTelegram")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CCPEndOfUnitedFront")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NonGMDNankinWuhanSplit")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NonGMDEndofUnitedFront")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SHANXIACCEPTHANFUJUN")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SHANXIFengYuxiangReturns")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanxiRadicals")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanxiCourtedFaction")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunChuanfangToWuRescue")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EndOfHongKongStrikeOct26")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FengtianMonetaryCrisis")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NoFengtianProgressesOctober27")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NorthSouthPeaceConference")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SouthChinaRailwaysDemands")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Huanggutunincident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GuominjunBeijing1927")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "JiangMustResign")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDNorthSouthConferenceZhuangWinning")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TangShengzhiOnTheRun")
        {
            // "TangShengzhiOnTheRun" matches only that exact string. The "B" variant below needs
            // its own queued name.
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TangShengzhiOnTheRunB")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Weddingarrangements")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Japanesearrangements")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDHuanggutunincident")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDCantonWangJingweiCoup")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDCantonCoup")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "QuQiubaiZhouEnlaiNanchangOpening")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhouEnlaiHeLongHunanAlternative")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LongMarchShantou")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LongMarchHunan")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NoShipInShantou")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShipInShantouAlternateHistory")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MaoPengGondaHarvestUprising")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MaoLateAtUprising")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MaoMountainKings")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MountainLordMeeting")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PenPaiReturns")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhangTailei1927Ouverture")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HeinzNeumannJoins")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YeTingJoins")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BigSwordsManchurianCall")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "YangZengxinAssassination")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CoupInCanton")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GuangxiAnabase")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WangJingweiCantonCoup")
        {
            DialoguesIntro.conv.AiguillageConversation();
        }
        else
        {
            // A name with no branch is added to BugManager's errorReport with the name appended.
            // Nothing is opened or closed, so the panel stays as it was.
            BugManager.manager.errorReport.Add("Missing action dialogue : " + nomConversationEnCours);
        }




    }


    //AIGUILLAGE POUR LES DIALOGUES ACTION
    public void ChoixAiguillageAction()
    {
        // Refreshed on every step of an action dialogue with the player character's name and
        // biography. GameSetUp.setup.PJ must be set before any action dialogue runs.
        PersoTooltip.SetInterlocuteurTooltip(GameSetUp.setup.PJ.nom, GameSetUp.setup.PJ.biographie);

        // Dispatcher for action mode. Unlike ChoixAiguillage it does not read ListDialogues, so
        // nomConversationEnCours must already hold the name, as OpenNewDialogueAction sets it. The
        // matching branches in this chain all call DialoguesActions.
        if (nomConversationEnCours == "dialogueActionJouerTigreCouche") // dialogue pour tester les mécaniques d'action
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_coolies1")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_coolies2")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if(nomConversationEnCours == "pjcree_prisecanon1920_majorwang")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_rallierbataillon1")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_rallierbataillon2")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_rallierbataillon3")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_pingyuan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_rallierofficierschantiernaval")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_pirate")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "pjcree_prisecanton1920_coolies3")
        {
            DialoguesActions.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "allerCanton")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "allershanghai")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "recommandationFedSalutNat")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ParticiperFedSalutNat")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "paraineramis")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LegalBusinesses")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FoundZhonghuiBank")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DoingBusiness")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "entrisme")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "creerdissensions")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "recruterpartisanspeu")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ecouterrevendications")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SensibilisationPolitique")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PorterRevendications")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Radicaliser")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PlaceInformants")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if(nomConversationEnCours == "LeverFondsMoyen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EmbaucherPartisansMoyen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "dazibao")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OpiumDen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvisionalCommissionSeat")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EmbarquerPourCanton")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "formermiliceouvriere")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "organiserGreve")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CrackDownStrike")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RaidUnion")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "militer")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "acheterFlinguePolice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "scoutPlace")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PlanUprising")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhabeiTchon")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NandaoTchon")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreatePropagandaShanghai")
        {
            DialoguesActions.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "BoostShanghaiPropaganda")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BicyclettesShanghaiEstafettes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanghaiForgerWorkshop")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ExplosiveWorkshopShanghai")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreerHopitalClandestinShanghai")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArmorWorkshopShanghai")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InspectGarrison")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SanctionsGarrison")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SackGarrisonCommander")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InspectPrecinct")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ExpulsionPatrols")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DeveloppTchonCells")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TchonPoliticalTraining")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GiveGunsTchon")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TchonCombatTraining")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AskUniversityClosure")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CloseUniversity")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EcolesPopUniversite")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvisionalCommissionAdvisors")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateStudentsUnion")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StudentJournal")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateAntiChristianUnion")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateAntiImperialismAssociation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ClubsOuvriers")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PopularSchool")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OrganizePickets")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HelpTheWorkers")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateUnions")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CalmDownWorkers")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DrinkRosterBlood")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FoundAssociation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NRAirregularMilitia")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RedTerrorSquads")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RedTerror")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PartyCell")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RaiseStrikesFunds")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GreveGenerale")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StudentStrikes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DetournementFondsSyndicaux")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "IntroduceToHuangJinrong")
        {
            DialoguesActions.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "InformantsZhabei")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InformantsPudong")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InformantsNandao")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InformantsXiaoshadu")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InformantsArsenal")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InformantPoliceStation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PrimeMauserHolders")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GreenGangDetectives")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RallyMerchants")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BoycottJapanGoods")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StrikeMediation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateprovisionalMunicipality")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromotePeoplesAssemblee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PickGovMember")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BribeProvisionalGov")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ConcessionsGovProvisoir")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PoliticalPropaganda")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StealRifles")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UrbanRevolutionaryTaxes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Recruthuanghenchmen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GreenGangHenchmen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MutualProgressHenchmen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CooperatePolice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SidewalkExecutions")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SearchForCommunistCells")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ApproachHuangpuGunboats")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CorruptSailors")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NegociateWithAdmiral")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanghaiUprising")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonUprising")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CloseUnion")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DefineClaims")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PurgeSyndicat")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AssocierLiberationShanghai")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TrainTroops")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SpendStrikeFunds")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if(nomConversationEnCours == "GiantStrikeMeeting")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BribeWithHonor")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BribeWithMoney")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RenouerContactWesternHills")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PoliticalDpt")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PropagandaSection")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AdministrationSection")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PartyAffairsSection")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DareToDie")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LeverTroupes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitCoolies")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LaunchOperation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Assault")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SoutenirPNJ")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SurveillerPNJ")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FormerMintuan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReformePolice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DevelopperArsenal")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Voyager")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UprisingPicketMess")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitUprisingMilitia")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Sponsor")
        {
            DialoguesActions.conv.AiguillageConversation();
        }

        else if(nomConversationEnCours == "EntrustTeam")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EntrustTroop")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AcheterArmesGreenGang")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GiveMoney")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Shadow")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SpeedUpNRA")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SlowDownNRA")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShanghaiSoviet")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AntiBritishProtest")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SeizePicketsWeapons")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Arrest")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RequestRelease")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if(nomConversationEnCours == "SecretSocietyRelease")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PayforRelease")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MassacreCommunistes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShareInfoGMD")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LootDistrict")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShandongPaperMoney")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TaketheSalute")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PurgePolice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TakeShanghaiChamberLeadership")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HighLife")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReviveConfucean")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CampagneAnciennesCoutumes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PrimarySchooling")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SecondarySchooling")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TornDownBuddistTemple")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GirlsVocationalSchools")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CampaignVirtueHarmony")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LutteconsommationOpium")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RoadBuilding")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PressGangRoadMenders")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CollectNextyearsTaxes")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DistrictChamberCommerce")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DistrictBankSystem")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UniformisationMesures")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "VillageAssembly")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FormationPaysans")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AgriculturalExperimentation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WaterBureau")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PlanterArbres")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NoMove")
        {
            // "NoMove" and the Provincial*Move names below also appear in ChoixAiguillage, except
            // "NoMove", which only this chain routes.
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialBanditMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialCavalryMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialRuralMilitiaMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialPicketMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProvincialRedGuardMove")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AttaqueDistrict")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MobilizeMinutan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromoteOfficer")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReclaimDistrict")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PayTroops")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Plunder")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Smugglingrifles")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SwitchArmySide")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateArmy")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ZhuangSelfGovernment")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromoteOpiumCulture")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "IncreasePoliceForces")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ForcedLoans")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WeaponRepareShop")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Arsenal2")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Arsenal3")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReformeJustice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FormationMagistrats")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Telegraph")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AntiSmugglingBrigade")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MobilizeProvincialPolice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitBandits")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CircularTelegramCondemn")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EndQuarrels")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CultivateFriendship")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProposeAlliance")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SpyArmy")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArmyInformant")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CounterIntelligence")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SpreadRumors")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HelpBuildRoads")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AskForeignRelief")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CommodityPricesCap")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SendReliefs")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CanvassBoardingHouses")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SpreadingBranches")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CultivateTriadsLinks")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AssassinateHostileUnionBosses")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "EntertainmentSociety")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WorkerHousingGuangzhou")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SendDelegatesGuangzhou")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TerrorizeReluctantWorkers")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StrikeCommitteeBureaucracy")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OrganizedArmedPicketCorps")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MobilizeHongKongGuangzhouPickets")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FinanceCommittee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HandpickTrustedMen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TemporaryStrikeCommittee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CommitteeSecretariat")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OrganizeStrikersAccomodation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyaGun")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyRiflesCargo")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Charity")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HongKongFoodRelief")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CounterPropaganda")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ExplosiveWorkshopHongKong")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MakeABomb")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonArmoredTrain")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "KominternMilitaryCommittee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "KominternPoliticalCommittee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "KominternPropagandaDepartement")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MoreAdvisors")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MoreFunds")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MoreWeapons")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromoteSunyatsenistSociety")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromoteUnionMilitaryYouth")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LeadPersonaly")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PayBanditsToMoveEst")
        {
            // The four PayBanditsToMove names differ only by direction and make the same handler
            // call. The direction therefore reaches the handler only as part of
            // nomConversationEnCours.
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PayBanditsToMoveWest")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PayBanditsToMoveNorth")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PayBanditsToMoveSouth")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HireBanditsHenchmen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AntiBanditCampaign")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RequestSovietniki")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RequestFunds")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RequestWeapons")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RequestMoreBudget")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShameenBlockade")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ShameenIncident")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UnifyCantonChambersOfCommerce")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WesternHillCongress")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GMDNationalGovernment")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SmearCampaign")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "IdeologicalConfrontation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StrikeCommitteeBranch")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PropagandaToMasses")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PeasantAssociation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PeasantClinique")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ConciliationBoard")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ruralSchool")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PeasantTrainingInstitute")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PeasantAssociationShowOfForce")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TakeOverRevolt")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CarveOwnDomain")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GiveExplotationsRightsToForeignersUSA")
        {
            // The four GiveExplotationsRightsToForeigners names differ only by country suffix and
            // share one handler call, so the country is carried in nomConversationEnCours alone.
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GiveExplotationsRightsToForeignersUK")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GiveExplotationsRightsToForeignersJapan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GiveExplotationsRightsToForeignersFrance")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecallToMoscow")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SendCerealsToHongKong")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorrowMoneyToUSACapitalists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if(nomConversationEnCours == "BuyLightWeaponsUSA")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyHeavyWeaponsUSA")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorrowMoneyToUKCapitalists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorrowMoneyToFranceCapitalists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BorrowMoneyToJapanCapitalists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyLightWeaponsUK")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyLightWeaponsFrance")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyLightWeaponsJapan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyHeavyWeaponsUK")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyHeavyWeaponsFrance")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyHeavyWeaponsJapan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateDistrictPartyCell")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitCCPActivists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SentYoungsToRussia")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateDistrictWorkersSchool")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateDistrictUnions")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SeekSecretSocietyapproval")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DistrictPickets")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MobilizePickets")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DistrictStrike")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ConsumerCooperative")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StudyLocalLabour")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CrackDownRadicalActivists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CrackDownDistrictStrike")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DistrictStrikeMediation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromoteNorthernExpedition")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SuperviseDistrict")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TeachSoldiersATrade")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DisbandTroops")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SelfGovernment")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RaiseMerchantMilitia")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MobilizeMerchantCorps")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunGatherParliament1920")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DiscussNewGovernment")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Bribe1920ParliamentMembers")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TraitorAnnihilationCorps")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AmbushParliamentaryOpponents")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NorthernExpedition1920")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunPrintPaperMoney")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SunDismissChen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GetInTouch")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InvestigateLoyalty")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MortalBanquet")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Assassinate")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TurnIntoRegular")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReconnaitreGouvernement")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReclaimGovernorship")
        {
            DialoguesActions.conv.AiguillageConversation();
        }       
        else if (nomConversationEnCours == "TrainSpiritAndBody")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MagicalBattleRituals")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HiringBoxingMaster")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReplaceEvilMagistrates")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HeavenlyKingdom")
        {
            DialoguesActions.conv.AiguillageConversation();
        }

        else if (nomConversationEnCours == "SpiritRebelsTakeOverRevolt")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HandpickPeasantFollowers")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SpiritSoldiersLeafletsAndSlogans")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GatheringLocalCoalition")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitNewSpiritWarriors")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FoundingNewChapter")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MoralIndoctrination")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProselytizingChristianity")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PeasantSelfDefenceCorps")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MobilizePeasantSelfDefence")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PunishLandlords")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ProclaimSoviet")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RewardLoyalty")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuildArmoredTrain")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DisarmWhiteRussians")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ReclaimCERPresidency")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WooPrinces")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HanColonists")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SeizeLivestock")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WooLamas")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "HireMongolRiders")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitCavalryRegiment")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CreateCavalryArmy")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitMoreHorsemen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BuyTrucks")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WhipeTheMen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RallyMongolPeople")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RallyMongolRebels")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WorshipTerrorGods")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ForeignLanguageSchool")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SentYoungsToRussiaForeignLanguageSchool")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SocialistYouthLeague")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "InformationAndAgitationSection")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "TranslateAndPublishMarxistDoctrine")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OrganizationSection")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "FundChineseCCP")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "UnitPoliticalWork")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "StudyInUSSR")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AbolishingFeudalRights")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "AbolishBeg")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitWhiteRussians")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RaidRedTerritory")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RecruitRefugeeHenchmen")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "WhiteConsulateAid")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GolokGatherRaidingParty")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GolokPillageCaravans")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GolokPlotRebellion")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "GolokTakeOverRevolt")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MilitaryImam")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PromoteIkhwan")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CallTheMonksToArms")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MonasteryDonation")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RevenueInvestigationOffice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ArbitrateMonasteryConflicts")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Indulge")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PoliticalNetworking")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Paradinginstyle")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SendBackHome")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "MergeUnits")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DirectTaxeControl")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DieOfIllness")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LeaveThatPainfulLife")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "PurgeNRA")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "NorthenExpedition1925launch")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "BigSwordCorps")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "retirepeacefully")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "Cultivatehisowngarden")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonGeneralPoliticalProgram")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonPropagandasection")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonRedFederationOfTradeUnions")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonCommitteeMilitaryCommittee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonClandestinePeasantSchools")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "DistrictsMilitaryCommitee")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonRallyGarrison")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CantonAskCashSovietConsulate")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SettlingManchuria")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "OpiumSuppressionOffice")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "SellingOpiumLicenses")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "LocalPoliticalTakeOver")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "CentralGovernmentControl")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "ConvertToRedGuards")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else if (nomConversationEnCours == "RedGuardsRecruit")
        {
            DialoguesActions.conv.AiguillageConversation();
        }
        else
        {
            // An unrecognised action name is added to errorReport and nothing else changes.
            // PersoTooltip has already been updated by then.
            BugManager.manager.errorReport.Add("Missing intro dialogue : " + nomConversationEnCours);
        }



    }

    //fonctions qui testent si l'interlocuteur est une option viable
    public bool TestInterlocuteurValid(PnjManager interlocuteur)
    {
        // Returns false for a dead character, for the player character itself, or for one flagged
        // ActifAsOtherPlayer, and true otherwise. The else-if chain stops at the first reason that
        // applies. Unlike the overload below, it does not check subfaction or arrest.
        bool test = true;

        if (interlocuteur.isDead)
        {
            test = false;
        }
        else if(interlocuteur == GameSetUp.setup.PJ)
        {
            test = false;
        }
        else if (interlocuteur.ActifAsOtherPlayer)
        {
            test = false;
        }
        


        return test;
    }
    /// <summary>
    /// Checks a proposed interlocutor for personnage's scene and, if it fails, returns a
    /// replacement or null. All four checks run, so one character can log several CASE lines.
    /// Replacements are tried in this order: the player character, if alive, different from
    /// personnage and in personnage's Localisation; then the first living character of the setup
    /// subfaction in that location; then the first such character anywhere.
    /// </summary>
    public PnjManager TestInterlocuteurValid(PnjManager interlocuteur, PnjManager personnage)
    {
        PnjManager Result = interlocuteur;

        bool test = true;

        if (interlocuteur.isDead)
        {
            Debug.Log("CASE A: " + interlocuteur);
            test = false;
        }
        // The comparison is with GameSetUp.setup.subFaction, so a character from any other
        // subfaction fails, even if it is alive and free.
        if (interlocuteur.subfaction != GameSetUp.setup.subFaction)
        {
            Debug.Log("CASE B: " + interlocuteur);

            test = false;
        }
        if (interlocuteur == personnage)
        {
            Debug.Log("CASE C: " + interlocuteur);

            test = false;
        }
        if (interlocuteur.Arrested)
        {
            Debug.Log("CASE D: " + interlocuteur);

            test = false;
        }
        //Vérification si c'est bien la faction du joueur. Si pas bonne, on trouve le meilleur PNJ dans la database
        if (test == false)
        {
            // The player character is tried first with no subfaction check. It only has to be
            // alive, different from personnage and in the same Localisation. Example:
            // interlocuteur arrested and PJ alive in personnage's city, so Result becomes PJ.
            if (GameSetUp.setup.PJ.isDead == false && GameSetUp.setup.PJ != personnage && GameSetUp.setup.PJ.Localisation == personnage.Localisation)
            {
                Result = GameSetUp.setup.PJ;

            }
            else
            {
                // Candidates are collected in the order of ListManager.manager.GetListPersos() and
                // only the first is kept, so that order decides the pick.
                List<PnjManager> TempoList = new List<PnjManager>();

                foreach (PnjManager thing in ListManager.manager.GetListPersos())
                {
                    // The subfaction != null test keeps characters without a subfaction out, even
                    // when setup.subFaction is also null.
                    if (thing.subfaction != null && thing.subfaction == GameSetUp.setup.subFaction && thing != personnage && thing.isDead == false && thing.Localisation == personnage.Localisation)
                    {
                        TempoList.Add(thing);
                    }

                }

                // This second pass runs only when nobody qualified in personnage's location. It
                // drops the place filter, so the result can be somewhere else.
                if (TempoList.Count <= 0)
                {
                    foreach (PnjManager thing in ListManager.manager.GetListPersos())
                    {
                        if (thing.subfaction != null && thing.subfaction == GameSetUp.setup.subFaction && thing != personnage && thing.isDead == false)
                        {
                            TempoList.Add(thing);
                        }

                    }

                }

                if (TempoList.Count > 0)
                {
                    Result = TempoList[0];
                }
                else
                {
                    // Null when no living character of the setup subfaction other than personnage
                    // exists and the player character did not qualify. Callers must handle a null
                    // interlocutor.
                    Result = null;
                }

            }
        }


        return Result;

    }

    /// <summary>
    /// Mirror of the overload above for the acting character: personnage is checked against
    /// interlocuteur, and replacements are searched around interlocuteur's Localisation. The CASE
    /// log lines use the same letters as the overload, so the log alone does not show which method
    /// wrote them.
    /// </summary>
    public PnjManager TestPJValide(PnjManager personnage, PnjManager interlocuteur)
    {
        PnjManager Result = personnage;

        bool test = true;

        if (personnage.isDead)
        {
            Debug.Log("CASE A: " + personnage);
            test = false;
        }
        if (personnage.subfaction != GameSetUp.setup.subFaction)
        {
            Debug.Log("CASE B: " + personnage);

            test = false;
        }
        if (personnage == interlocuteur)
        {
            Debug.Log("CASE C: " + personnage);

            test = false;
        }
        if (personnage.Arrested)
        {
            Debug.Log("CASE D: " + personnage);

            test = false;
        }
        //Vérification si c'est bien la faction du joueur. Si pas bonne, on trouve le meilleur PNJ dans la database
        if (test == false)
        {
            // The player character is chosen when it is alive, is not the interlocutor and stands
            // where the interlocutor is. Its subfaction is not checked here.
            if (GameSetUp.setup.PJ.isDead == false && GameSetUp.setup.PJ != interlocuteur && GameSetUp.setup.PJ.Localisation == interlocuteur.Localisation)
            {
                Result = GameSetUp.setup.PJ;

            }
            else
            {
                // Candidates are collected in the order of GetListPersos(), and the first one
                // collected becomes Result.
                List<PnjManager> TempoList = new List<PnjManager>();

                foreach (PnjManager thing in ListManager.manager.GetListPersos())
                {
                    if (thing.subfaction != null && thing.subfaction == GameSetUp.setup.subFaction && thing != interlocuteur && thing.isDead == false && thing.Localisation == interlocuteur.Localisation)
                    {
                        TempoList.Add(thing);
                    }

                }

                // Runs only when nobody qualified at the interlocutor's location. The place filter
                // is dropped.
                if (TempoList.Count <= 0)
                {
                    foreach (PnjManager thing in ListManager.manager.GetListPersos())
                    {
                        if (thing.subfaction != null && thing.subfaction == GameSetUp.setup.subFaction && thing != interlocuteur && thing.isDead == false)
                        {
                            TempoList.Add(thing);
                        }

                    }

                }

                if (TempoList.Count > 0)
                {
                    Result = TempoList[0];
                }
                else
                {
                    // Null when no other living character of the setup subfaction exists.
                    Result = null;
                }
            }
        }




        return Result;

    }

    /// <summary>
    /// Keeps DefaultInterlocutor if it exists, is alive, is not PJ and is not arrested. Otherwise
    /// it collects candidates in up to two passes and returns the first, or null. Members of the
    /// default's subfaction count only if alive and, in the first pass, in the default's location.
    /// Other characters count if alive and of the setup subfaction in the first pass, or of the
    /// player character's faction in the second.
    /// </summary>
    public PnjManager PickInterlocutor(PnjManager DefaultInterlocutor, PnjManager PJ)
    {
        PnjManager Result = DefaultInterlocutor;

        bool test = true;

        // Null is tested first, so the later checks never dereference it. A null default sends the
        // search straight to the setup-subfaction rule.
        if (DefaultInterlocutor == null)
        {
            test = false;
        }
        else if (DefaultInterlocutor.isDead)
        {
            test = false;
        }
        else if (DefaultInterlocutor == PJ)
        {
            test = false;
        }
        else if (DefaultInterlocutor.Arrested)
        {
            test = false;
        }
        if (test == false)
        {
            List<PnjManager> TempoList = new List<PnjManager>();

            //está a faction do default
            foreach (PnjManager thing in ListManager.manager.GetListPersos())
            {
                //SI default existe
                if (DefaultInterlocutor != null && thing.subfaction != null && thing.subfaction == DefaultInterlocutor.subfaction && thing != PJ)
                {
                    // A character in the default's subfaction that is dead or elsewhere is not
                    // added. It also does not fall through to the else-if, so it cannot enter
                    // through the setup-subfaction rule.
                    if (thing.isDead == false && thing.Localisation == DefaultInterlocutor.Localisation)
                    {
                        TempoList.Add(thing);
                    }
                }
                else if (thing.subfaction != null && thing.subfaction == GameSetUp.setup.subFaction && thing != PJ && thing.isDead == false)
                {
                    // Example: default dead in Canton with subfaction X, setup subfaction Y, and
                    // list order A (X, alive, Shanghai), B (Y, alive), C (X, alive, Canton). A
                    // fails the location test, B enters here and C through the rule above. B is
                    // returned because it comes first.
                    TempoList.Add(thing);
                }

            }

            // This second pass runs only when the first found nobody. It drops the location test
            // and compares faction with GameSetUp.setup.PJ.faction, while the exclusion still uses
            // the PJ parameter.
            if (TempoList.Count == 0)
            {
                foreach (PnjManager thing in ListManager.manager.GetListPersos())
                {
                    //SI default existe
                    if (DefaultInterlocutor != null && thing.subfaction != null && thing.subfaction == DefaultInterlocutor.subfaction && thing != PJ)
                    {
                        if (thing.isDead == false)
                        {
                            TempoList.Add(thing);
                        }
                    }
                    else if (thing.faction == GameSetUp.setup.PJ.faction && thing != PJ && thing.isDead == false)
                    {
                        TempoList.Add(thing);
                    }
                }

            }

            if (TempoList.Count > 0)
            {
                Result = TempoList[0];
            }
            else
            {
                // Null when neither pass found a living candidate.
                Result = null;
            }
        }


        return Result;
    }

    /// <summary>
    /// Same selection as PickInterlocutor, except that every candidate taken from the list must
    /// also have Right set. A default that passes the four tests is kept without a Right check.
    /// </summary>
    public PnjManager PickRightWingInterlocutor(PnjManager DefaultInterlocutor, PnjManager PJ)
    {
        PnjManager Result = DefaultInterlocutor;

        bool test = true;

        if (DefaultInterlocutor == null)
        {
            test = false;
        }
        else if (DefaultInterlocutor.isDead)
        {
            test = false;
        }
        else if (DefaultInterlocutor == PJ)
        {
            test = false;
        }
        else if (DefaultInterlocutor.Arrested)
        {
            test = false;
        }
        if (test == false)
        {
            List<PnjManager> TempoList = new List<PnjManager>();

            //está a faction do default
            foreach (PnjManager thing in ListManager.manager.GetListPersos())
            {
                //SI default existe
                if (DefaultInterlocutor != null && thing.subfaction != null && thing.subfaction == DefaultInterlocutor.subfaction && thing != PJ)
                {
                    // First pass for the default's subfaction: alive, in the default's location
                    // and Right.
                    if (thing.isDead == false && thing.Localisation == DefaultInterlocutor.Localisation && thing.Right)
                    {
                        TempoList.Add(thing);
                    }
                }
                else if (thing.subfaction != null && thing.subfaction == GameSetUp.setup.subFaction && thing != PJ && thing.Right && thing.isDead == false)
                {
                    TempoList.Add(thing);
                }

            }

            if (TempoList.Count == 0)
            {
                foreach (PnjManager thing in ListManager.manager.GetListPersos())
                {
                    //SI default existe
                    if (DefaultInterlocutor != null && thing.subfaction != null && thing.subfaction == DefaultInterlocutor.subfaction && thing != PJ)
                    {
                        // Second pass for the default's subfaction: the location test is dropped
                        // but Right is still required.
                        if (thing.isDead == false && thing.Right)
                        {
                            TempoList.Add(thing);
                        }
                    }
                    else if (thing.faction == GameSetUp.setup.PJ.faction && thing != PJ && thing.isDead == false && thing.Right)
                    {
                        TempoList.Add(thing);
                    }
                }

            }

            if (TempoList.Count > 0)
            {
                Result = TempoList[0];

            }
            else
            {
                Result = null;
            }
        }


        return Result;
    }


    //fonction pour tester si le dialogue n'est pas unique et déjà ouvert
    public bool CheckDialogueUnique(string dialogue)
    {
        // Returns true when dialogue is already in listedialoguesuniques. The loop keeps scanning
        // after a match, so duplicate entries change nothing, and an empty list returns false.
        // This method only reads the list; adding a dialogue to it is up to the caller.
        bool Test = false;

        foreach(string thing in listedialoguesuniques)
        {
            if(thing == dialogue)
            {
                Test = true;
            }
        }

        return Test;
    }

    /// <summary>
    /// Appends the name to the queue and tries to open a dialogue straight away. With an empty
    /// queue and numeroDialogue = 0, the new name sits at index 0 and opens at once. If the panel
    /// is open or the index is past the end, nothing opens, and because resetMaps defaults to true,
    /// maps and flags are refreshed. If an earlier entry sits at numeroDialogue, that entry opens
    /// instead of the new name.
    /// </summary>
    public void PreparerDialogue(string dialogue) // Fonction se rattachant à celle du nav manager. Pas certaine que l'on en ait besoin.
    {
        //ajout du dialogue à la liste
        ListDialogues.Add(dialogue);

        //verification que le nouveau dialogue ne fait pas planter le script
        verifierSiNouveauDialogue();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
