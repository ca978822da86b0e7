using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ActionBtn : MonoBehaviour
{
    public Button BtnAction;
    public string dialogue;
    public TextMeshProUGUI nomBtn;
    [Space(3)]
    public string nomaction;
    [Space(3)]
    public string shortdescription;
    [Space(3)]
    public AudioClip actionsound;
    
    [Space(10)]
    public bool NameNotFromDictionary; // Si le nom est directement le script - et pas composé du dictionnaire

    public bool ArmyAction; // Si le bouton est attaché à un panneau d'armée
    public bool MustControlArmy; // S'il faut que le perso du joueur controle l'armée sélectionnée
    public bool PnjAction;
    public bool DistrictAction;

    // Les couts de l'action
    [Header("Couts")]
    [Space(10)]
    public int coutEnergie;
    public int coutArgent;
    public int coutInfluence;
    public int coutPartisans;
    public int coutArmes;

    // Les couts de l'action sur les ressources de la faction
    [Header("Couts sur ressource de la Faction")]
    [Space(10)]
    public int coutArgentFaction;
    public int coutArmesFaction;

    // Les roles pour lesquels l'action est valide
    [Header("Roles that can perform this action")]
    [Space(10)]
    public bool statesman;
    public bool politicalworker;
    public bool unionist;
    public bool officer;
    public bool generalissimo;
    public bool diplomat;
    public bool spy;
    public bool gamgman;
    public bool terrorist;
    public bool police;
    public bool gentry;
    public bool theorist;
    public bool warlord;
    public bool bandit;
    public bool sovietniki;
    public bool peasantleader;
    public bool playboy;

    // Métiers nécessaires ou exclus pour cette action
    public string jobneeded;
    public string jobexcluded;

    // Les autres conditions
    [Header("Autres Conditions Associations")]
    [Space(10)]

    // Association pas de voûte de frères noire et jaune
    public bool noCCPswornBrothers;

    // Si le PJ connait la cellule CPP ou GMD
    public bool isCPPcell;

    // Si le PJ n'a pas la cellule CPP ou GMD connue
    public bool noCPPcell;

    // Si le PJ connait l'union CPP ou GMD
    public bool isCPPunion;

    // Si le PJ connait l'union CPP ou GMD
    public bool isGMDunion;

    // Si la cellule clandestine a été infiltrée
    public bool isScouted;

    // Si la cellule CPP clandestine a été infiltrée et a déclenché une proto-insurrection gréviste
    public bool isEnGreve;

    // Si la cellule CPP clandestine n'a pas déclenché une proto-insurrection gréviste
    public bool isNotEnGreve;

    // Pas dans le Shanghai Settlement (zone de grève)
    public bool isNotInternationalSettlement;

    // Dans le Shanghai Settlement (zone de grève)
    public bool isInternationalSettlement;

    // Pas de délègué envoyé par l'association
    public bool DelegateNotSent;
    // Village sans Soviet
    public bool SovietNotCreated;
    // Association inactive ou pas de l'union
    public bool NoUnion;
    // Pas d'insurrection
    public bool NoShanghaiUprising;
    // versus Is created
    public bool NotCreated;

    // Action can only be done if Associtaion unit can produce units & is in the right location
    public bool isAssocActiveUnit;

    // Action nécessite que le perso du joueur y soit (provinceAction 3)
    [Space(5)]
    public bool isInProvince;

    // Action nécessite que le perso du joueur y soit (provinceAction 3)
    [Space(5)]
    public bool isInUnitProvince;

    // Les autres conditions
    [Header("Autres Conditions Personnages")]
    [Space(10)]

    // Si la relation du personnage est suffisante
    public bool isRelationMinimum;
    public int RelationMinimum;

    // Si l'intelligence du personnage est suffisante
    public bool isIntelligenceMinimum;
    public int IntelligenceMinimum;

    // Si le perso n'est pas suivi
    public bool isNotShadowed;

    // Si le pnj doit être dans le même lieu que le personnage du joueur
    public bool isSameLocation;

    // Si le personnage est arrété
    public bool isArrested;

    // Si le territoire est sous controle
    public bool locationIsControled;

    // Si le district est sous controle
    public bool districtIsControlled;



    [Header("Zones textes")]
    [Space(10)]

    // A mettre uniquement pour la formation des associations où le coût change
    public TextMeshProUGUI txtscoreEnergie;

    public TextMeshProUGUI txtscoreArgent;

    public TextMeshProUGUI txtscoreInfluence;


    [Header("Variables pour opérations et autres cas spéciaux")]
    [Space(10)]
    // Les opérations
    public Operation operation;
    public Province destinationOperation;

    [Header("Variables pour Districts")]
    [Space(10)]

    // Il ne doit pas y avoir d'unité dans zone sinon on ne peut pas l'ajouter
    public bool ThereIsEmptyArmyTokenSlot;

    // Pas d'intérêt étranger
    public bool ThereIsNoForeignInterest;

    // Pas d'unitécommuniste
    public bool ThereIsNoActiveCommunistUnit;

    public bool ThereIs_Canton_EmptyArmyTokenSlot;

    [Space(10)]
    public string ethnie; // pour les actions de conservation ou d'abandon d'ethnie (footbinding etc...)


    [Header("Variables pour Armees")]
    [Space(10)]

    // Action impossible si armée pinned
    public bool isNotPinned;

    // Action possible si l'armée est dans sa province d'origine
    public bool isInArmyHomeProvince;

    // Action nécessite que l'unité du joueur ait une bonne relation avec sa faction
    public bool UnitHasHighRelationWithPlayerFaction;

    // Action nécessite qu'une unité ait le même général que l'unité sélectionnée
    public bool isAnotherUnitWithSameCommander;

    public bool isSoldiers;

    [Header("Variables pour Armees OU districts")]
    [Space(10)]

    // Action nécessite que l'unité ou le district du joueur ait une bonne relation avec les paysans
    public bool HighRelationWithPeasants;

    // Action nécessite que l'unité ou le district du joueur ait une bonne relation avec les gentilshommes
    public bool HighRelationWithGentry;

    // Si c'est bien la province d'origine du PJ
    public bool isHomeProvince;


    [Header("Variables d'opinions politiques")]
    [Space(10)]
    // test de l'opinion pour des messages spécifiques par exemple
    public bool isLeft;
    public bool isRight;

    [Header("Variables d'alliance et de personnages")]
    [Space(10)]
    public bool isAlliedToChenJiongming;
    public bool ChenJiongmingIsInGame; // Chen Jiongming quitte la partie au Massacre du nouvel an Chinois

    void Awake()
    {
        // The button label is set in Awake so it is ready before any later setup reads it.
        if (nomaction != null)
            setUp();
    }

    // Start is called before the first frame update
    void Start()
    {
        // The click listener is added in code, so DoAction runs once per click.
        BtnAction.onClick.AddListener(DoAction);
    }

    void DoAction()
    {
        // With no specific sound set, the generic click sound is played.
        if (actionsound == null)
            SoundManager.manager.MakeClicSound();
        else
            SoundManager.manager.MakeSound(actionsound);

        // The operation and its destination are handed to the dialogue system before the dialogue
        // opens, so the dialogue can read them.
        if (operation != null)
            DialoguesActions.conv.ActiveOperation = operation;

        if (destinationOperation != null)
            DialoguesActions.conv.ActiveOperationDestination = destinationOperation;

        DialoguesManager.manager.OpenNewDialogueAction(dialogue);
    }

    /// <summary>
    /// The label is used as-is when NameNotFromDictionary is set. Otherwise nomaction is a
    /// dictionary key.
    /// </summary>
    public void setUp()
    {
        if (nomBtn != null && nomaction != null)
        {
             if (NameNotFromDictionary == true)   
                nomBtn.text = nomaction;
            else
                nomBtn.text = I18n.DisplayText(nomaction);
        }
    }


    /// <summary>
    /// Checks every condition set on this button against the player's character and builds the
    /// tooltip explaining each failure. It returns true only if all checks pass. With desactivate
    /// false, the button's interactable state is left alone and only the tooltip text is built.
    /// </summary>
    public bool testInteractable(AssociationManager association = null, bool desactivate = true)
    {
        // The association is filled in before any test runs, because the creation, shamble,
        // vitality and association-condition checks below all read it.
        if(association == null) // si pas d'association spécifiée on met celle du dialogue en cours par défaut
        // sinon certains test seront biaisés.
            association = DialoguesActions.conv.ActiveAssociation;


        PnjManager PJ = GameSetUp.setup.PJ;

        // The checks never return early. Every failed condition clears result and appends its own
        // message, so the tooltip lists all reasons at once.
        bool result = true;

        UI_Infobulle UIinfobulle = this.gameObject.GetComponent<UI_Infobulle>();
        UIinfobulle.infobulle = UIManager.manager.MediumInfobulle;
        UIinfobulle.Description = UIManager.manager.MediumInfobulleTexte ;
        UIinfobulle.getTextFromDictionary = false; // le texte de l'infobulle est défini par le script et pas par le dictionnaire
        // The tooltip always starts with the action name in bold yellow. Each failure message is
        // appended after it, and the short description comes last.
        if (NameNotFromDictionary == true)   
            UIinfobulle.InfobulleValue = "<b><color=yellow>" + nomaction + "</color></b>\n\n";
        else
            UIinfobulle.InfobulleValue = "<b><color=yellow>" + I18n.DisplayText(nomaction) + "</color></b>\n\n";
        UIinfobulle.ajustInfobulleX = -350;
        UIinfobulle.ajustInfobulleY = 0;


        // Si PAS d'ACTION POUR PNJ - OU D'ARMEE - OU DE DISTRICT
        if (ArmyAction == false && PnjAction == false && DistrictAction == false && association != null)
        {
            if (association.notCreated == false && NotCreated == true)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("createdYet");
            }

            if (association.InShamble == true)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("inshamble");
            }
            if (association.vitalite <= 0)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("nomorevitality");
            }

        }
        else if (MustControlArmy == true && DialoguesActions.conv.ActiveUnit.Controller != GameSetUp.setup.PJ)// le fait de pouvoir controler l'armée
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("youmustcontrolthatunit");
        }



        // Les conditions propres aux armées
        if (ArmyAction == true)
        {
            if (isNotPinned == true && DialoguesActions.conv.ActiveUnit.Pinned == true)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("notPinned");
            }
            if (isInArmyHomeProvince == true && DialoguesActions.conv.ActiveUnit.province != null && DialoguesActions.conv.ActiveUnit.province != DialoguesActions.conv.ActiveUnit.origine)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("notInHomeProvince");
            }
            if (isAnotherUnitWithSameCommander == true)
            {
                // The second token slot is read as the companion unit. It must exist and share the
                // controller of the first slot's unit.
                if (DialoguesActions.conv.ActiveUnit.provinceSpots != null && DialoguesActions.conv.ActiveUnit.provinceSpots.Armee2Token.unit == null)
                {
                    result = false;
                    UIinfobulle.InfobulleValue += I18n.DisplayText("needAnotherUnitWithSameOfficer");
                }

                else if (DialoguesActions.conv.ActiveUnit.provinceSpots != null && DialoguesActions.conv.ActiveUnit.provinceSpots.Armee2Token.unit.Controller != DialoguesActions.conv.ActiveUnit.provinceSpots.Armee1Token.unit.Controller)
                {
                    result = false;
                    UIinfobulle.InfobulleValue += I18n.DisplayText("needAnotherUnitWithSameOfficer");
                }
            }
            if (isSoldiers == true && DialoguesActions.conv.ActiveUnit.Soldats == false)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("mustbesoldiers");
            }
        }
        // On teste si on a les ressources nécessaires à générer l'action
        if (coutEnergie > PJ.Energie)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("notenoughenergy");
        }
        if (coutArgent > PJ.Argent)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("notenoughmoney");
        }
        if (coutInfluence > PJ.Influence)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("notenoughface");
        }
        if (coutPartisans > PJ.Partisans)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("notenoughpartisans");
        }
        if (coutArmes > PJ.Armes)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("notenoughweapons");
        }
        // Faction costs are compared with the faction's stock, not the character's.
        if (coutArgentFaction > PJ.faction.Argent)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Factionnotenoughmoney");
        }
        if (coutArmesFaction > PJ.faction.Armes)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Factionnotenougharmes");
        }

        // A role-based action needs at least one role flag set here. If none is set, trouveRole
        // stays false and the action is always refused.
        bool trouveRole = false;
        string roles = I18n.DisplayText("enabledroles");

        // On teste que le personnage qui fait l'action puisse le faire
        if (statesman == true)
            roles = roles + I18n.DisplayText("enabledrolesstatesman");
        if (politicalworker == true)
            roles = roles + I18n.DisplayText("enabledrolespoliticalworker");
        if (unionist == true)
            roles = roles + I18n.DisplayText("enabledrolesunionist");
        if (officer == true)
            roles = roles + I18n.DisplayText("enabledrolesofficer");
        if (generalissimo == true)
            roles = roles + I18n.DisplayText("enabledrolesgeneralissimo");
        if (diplomat == true)
            roles = roles + I18n.DisplayText("enabledrolesdiplomate");
        if (spy == true)
            roles = roles + I18n.DisplayText("enabledrolesspy");
        if (gamgman == true)
            roles = roles + I18n.DisplayText("enabledrolesgamgman");
        if (terrorist == true)
            roles = roles + I18n.DisplayText("enabledrolesterrorist");
        if (police == true)
            roles = roles + I18n.DisplayText("enabledrolespolice");
        if (gentry == true)
            roles = roles + I18n.DisplayText("enabledrolesgentry");
        if (theorist == true)
            roles = roles + I18n.DisplayText("enabledrolestheorist");
        if (warlord == true)
            roles = roles + I18n.DisplayText("enabledroleswarlord");
        if (bandit == true)
            roles = roles + I18n.DisplayText("enabledrolesbandit");
        if (sovietniki == true)
            roles = roles + I18n.DisplayText("enabledsovietniki");
        if (peasantleader == true)
            roles = roles + I18n.DisplayText("enabledpeasantleader");
        if (playboy == true)
            roles = roles + I18n.DisplayText("enabledplayboy");

        // Any single role shared between the button and the character is enough. The else-if chain
        // stops at the first match.
        if (statesman == true && PJ.statesman == true)
            trouveRole = true;
        else if (politicalworker == true && PJ.politicalworker == true)
            trouveRole = true;
        else if (unionist == true && PJ.unionist == true)
            trouveRole = true;
        else if (officer == true && PJ.officer == true)
            trouveRole = true;
        else if (generalissimo == true && PJ.generalissimo == true)
            trouveRole = true;
        else if (diplomat == true && PJ.diplomat == true)
            trouveRole = true;
        else if (spy == true && PJ.spy == true)
            trouveRole = true;
        else if (gamgman == true && PJ.gamgman == true)
            trouveRole = true;
        else if (terrorist == true && PJ.terrorist == true)
            trouveRole = true;
        else if (police == true && PJ.police == true)
            trouveRole = true;
        else if (gentry == true && PJ.gentry == true)
            trouveRole = true;
        else if (theorist == true && PJ.theorist == true)
            trouveRole = true;
        else if (warlord == true && PJ.warlord == true)
            trouveRole = true;
        else if (bandit == true && PJ.bandit == true)
            trouveRole = true;
        else if (sovietniki == true && PJ.sovietniki == true)
            trouveRole = true;
        else if (peasantleader == true && PJ.peasantleader == true)
            trouveRole = true;
        else if (playboy == true && PJ.playboy == true)
            trouveRole = true;



        if (trouveRole == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("nottherightrole") + roles;
        }

        // The association conditions from here form one else-if chain: only the first failing one
        // is reported and counted, so the order of these branches decides which message the player
        // sees when several apply.
        if (NoShanghaiUprising == true && SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0)
            Debug.Log("Insurrection en cours");
        /////////////// CONDITIONS  /////////////////////  CONDITIONS //////////////////////////// CONDITIONS ////////////////
        if (isCPPcell == true && association.CPPcell == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("noKnowCell");
        }
        else if (noCPPcell == true && association.CPPcell == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("yetCPPcell");
        }
        else if (isCPPunion == true && association.CPPunion == false && association.GLU == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("noKnowUnion");
        }
        else if (isGMDunion == true && association.GMDunion == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("noKnowUnion");
        }
        else if (isScouted == true && association.scouted == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("scoutedneeded");
        }
        else if (isEnGreve == true && association.enGreve == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("strikeneeded");
        }
        else if (isNotEnGreve == true && association.enGreve == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("alreadystriking");
        }
        else if (DelegateNotSent == true && association.DelegateSent == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("delegatesendedyet");
        }
        else if (SovietNotCreated == true && association.SovietCreated == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("SovietCreatedyet");
        }
        else if (NoUnion == true && association.CPPunion == true && GameSetUp.setup.PJ.faction.nom == "factionCommuniste")
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("UnionExistsYet");
        }
        else if (NoUnion == true && association.GMDunion == true && GameSetUp.setup.PJ.faction.nom == "factionRevolutionnaires")
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("UnionExistsYet");
        }
        else if (isNotInternationalSettlement == true && association.InternationalSettlement == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("NotAllowedInInternationalSettlement");
        }
        else if (NoShanghaiUprising == true && SetUpAssociations.setup.ZONE_concessionInternationale.transform.localScale.x > 0)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("AnUprisingIsAllreadyOn");
        }
        else if (NoShanghaiUprising == true && SetUpAssociations.setup.Shanghai.owner.CheckAlliance(GameSetUp.setup.PJ.faction) == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Cityalreadycontrolled");
        }
        else if (isInternationalSettlement == true && association.InternationalSettlement == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("OnlyAllowedInInternationalSettlement");
        }
        else if (noCCPswornBrothers == true && association.CCPswornBrothers == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("NotWhenSwornBrothers");
        }
        else if (isAssocActiveUnit == true)
        {
            if (association.unitRecrut1 == null)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("NoUnitLinked");
            }
            else if (association.unitRecrut1.Controller == null || association.unitRecrut1.province == null || association.unitRecrut1.manpower <= 0)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("NoUnitLinked");
            }

        }

        // Le perso de territoire
        if (isRelationMinimum == true && PJ.relationsPJ[DialoguesActions.conv.ActivePnj] < RelationMinimum)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Notenoughrelations");
        }
        if (isIntelligenceMinimum == true && PJ.IntelligencePJs[DialoguesActions.conv.ActivePnj] < IntelligenceMinimum)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Notenoughintelligence");
        }
        if (isNotShadowed == true && PJ.faction.testIfShadowed(DialoguesActions.conv.ActivePnj) == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Shadowedalready");
        }
        if (isSameLocation == true && PJ.Localisation != DialoguesActions.conv.ActivePnj.Localisation)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Targetmustbeinsamelocation");
        }

        // An arrested character can only use buttons flagged isArrested. The flag does not
        // restrict free characters.
        if (PJ.Arrested == true && isArrested == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("Arrestedyet");
        }

        // An empty or null job string means no job condition applies.
        if (jobneeded != null && jobneeded != "" && PJ.TestSiJob(jobneeded) == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("jobneeded") + " " + I18n.DisplayText(jobneeded);
        }

        if (jobexcluded != null && jobexcluded != "" && PJ.TestSiJob(jobexcluded) == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("jobexclued");
        }
        
        if (locationIsControled == true && PJ.Localisation.owner != PJ.faction)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("youdontwontheplace");
        }
        if (districtIsControlled == true && DialoguesActions.conv.ActiveDistrict != null && DialoguesActions.conv.ActiveDistrict.owner != PJ.faction)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("youdontcontroldistrict");
        }

        // Il ne doit pas y avoir d'unités sinon on ne peut pas ajouter une unité
        if (ThereIsEmptyArmyTokenSlot == true && DialoguesActions.conv.ActiveDistrict.Armee2Token.unit != null)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("toomanyarmiesalready");
        }

        if(ThereIs_Canton_EmptyArmyTokenSlot == true && SetUpAssociations.setup.Guangzhou.Armee2Token.unit != null)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("toomanyarmiesalready");
        }


        // l'ethnie du PJ peut rendre l'action possible ou pas :
        // ethnie des Provinces Centrales ou du Hunan Shu : correspond à l'ouigour et tibétain - vu que 2 Soviétiques ont été James Bondisés
        // ethnie du guangdong : correspond au Footbinding - pratique abandonnée à Guangdong mais conservée ailleurs
        if (ethnie != "" && ethnie != null && GameSetUp.setup.PJ.ethnie != ethnie)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("mustbeofethnie") + " " + I18n.DisplayText(ethnie);
        }

        // If either location is unknown, the location test is skipped rather than failed.
        if (isInProvince == true && DialoguesActions.conv.ActiveProvince != null && PJ.Localisation != null && PJ.Localisation != DialoguesActions.conv.ActiveProvince)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("youmustmovehere");
        }

        if (isInUnitProvince == true && DialoguesActions.conv.ActiveUnit.province != null && PJ.Localisation != null && PJ.Localisation != DialoguesActions.conv.ActiveUnit.province)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("youmustmovehere");
        }

        // Il ne doit pas y avoir d'intérêts étrangers sinon on ne peut pas envoyer de conseiller
        if (ThereIsNoForeignInterest == true && DialoguesActions.conv.ActiveDistrict != null && DialoguesActions.conv.ActiveDistrict.CheckIfForeignInterest() == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("alreadyForeignInterests");
        }

        // Il ne doit pas y avoir d'unités communistes pour envoyer des gardes
        if (ThereIsNoActiveCommunistUnit == true && DialoguesActions.conv.ActiveDistrict != null && DialoguesActions.conv.ActiveDistrict.TestIfUnitFromFaction(SetUpAssociations.setup.Communists) == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("ThereIsCommunistUnit");
        }

        // Le PJ doit être à gauche pour faire certaines actions
        if (isLeft == true && PJ.Left == false && PJ.faction != SetUpAssociations.setup.Communists)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("mustbeleftist");
        }
        // Le PJ doit être à droite pour faire certaines actions
        if (isRight == true && PJ.Right == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("mustberightist");
        }
        if (isAlliedToChenJiongming == true && PJ.faction.CheckAlliance(SetUpAssociations.setup.FactionChenJiongming) == false)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("isAlliedToChenJiongming");
        }
        if (ChenJiongmingIsInGame == true && SetUpAssociations.setup.ChenJiongming.HorsJeu == true)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("ChenJiongmingIsInGame");
        }

        // The unit's relation with the player's faction must be at least 70. For example, 69 fails
        // and 70 passes.
        if (ArmyAction == true && UnitHasHighRelationWithPlayerFaction == true && DialoguesActions.conv.ActiveUnit.RelationsFactions[PJ.faction] < 70)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("needsHigerRelationWithUnit");
        }


        // Action soit d'armée, soit de district
        if (ArmyAction == true && HighRelationWithPeasants == true && DialoguesActions.conv.ActiveUnit.provinceSpots != null)
        {
            if (DialoguesActions.conv.ActiveUnit.provinceSpots.PeasantsRelationsFactions[PJ.faction] < 75)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("needsHigerRelationWithPeasant");
            }
        }
        else if(HighRelationWithPeasants == true && DialoguesActions.conv.ActiveDistrict != null)
        {
            if (DialoguesActions.conv.ActiveDistrict.PeasantsRelationsFactions[PJ.faction] < 75)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("needsHigerRelationWithPeasant");
            }
        }

        if (ArmyAction == true && HighRelationWithGentry == true && DialoguesActions.conv.ActiveUnit.provinceSpots != null)
        {
            if (DialoguesActions.conv.ActiveUnit.provinceSpots.GentryRelationsFactions[PJ.faction] < 75)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("needsHigerRelationWithGentry");
            }
        }
        else if(HighRelationWithGentry == true && DialoguesActions.conv.ActiveDistrict != null)
        {
            if (DialoguesActions.conv.ActiveDistrict.GentryRelationsFactions[PJ.faction] < 75)
            {
                result = false;
                UIinfobulle.InfobulleValue += I18n.DisplayText("needsHigerRelationWithGentry");
            }
        }

        if (isHomeProvince == true && DialoguesActions.conv.ActiveDistrict != null && DialoguesActions.conv.ActiveDistrict.province != GameSetUp.setup.PJ.province)
        {
            result = false;
            UIinfobulle.InfobulleValue += I18n.DisplayText("needsHomeProvince");
        }

        // When the button is disabled, the tooltip is forced to its maximum size and a separator
        // is put before the description.
        if (result == false && desactivate == true)
        {
            BtnAction.interactable = false;

            UIinfobulle.getMaxInfobulleByDefault = true;
            UIinfobulle.InfobulleValue += "\n----\n\n" + I18n.DisplayText(shortdescription);
        }
        else if (result == true && desactivate == true)
        {
            BtnAction.interactable = true;

            // When the result is true, a null description is not appended, unlike on the failure
            // path.
            if (shortdescription != null)
                UIinfobulle.InfobulleValue += I18n.DisplayText(shortdescription);
        }
        else if (shortdescription != null)
            UIinfobulle.InfobulleValue += I18n.DisplayText(shortdescription);

        return result;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
