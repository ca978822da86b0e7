/*
 * Holds one character's state in a Photon-synchronised strategy game. That state covers status
 * flags, resources, traits, roles, faction and subfaction, and two per-character dictionaries of
 * relations and intelligence. From it the class derives compatibility, loyalty tests, income,
 * recruit price and leadership scores. GameSetUp.setup.PJ serves as this client's reference
 * character: compatibility, dialogue delivery and list refreshes are keyed on it. Changes made on
 * one client are copied to the others through the [PunRPC] methods on the same photonView;
 * receiving handlers find other characters with GameObject.Find on their nom, so each character's
 * GameObject must carry that name. Side switches, death and exile rewrite faction and
 * availability, hand districts and armies over, and then broadcast the outcome, while the
 * change-intelligence methods expect dictionary entries that the generators and
 * AddToAllDictionaries create beforehand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Photon.Pun;
using Photon.Realtime;
using System.Linq;
using Photon.Chat;

/// <summary>
/// One component per character; inheriting MonoBehaviourPunCallbacks gives it the photonView used
/// by every RPC call below.
/// </summary>
public class PnjManager : MonoBehaviourPunCallbacks
{

    [Header("Qui contrôle le personnage? IA ou Joueur")]
    [Space(10)]
    public bool ActifAsPnJ = true;
    /// <summary>
    /// These status flags are read together by the filters below. TestEventAvailability rejects a
    /// dead, exiled or arrested character, and the personal-bound filters keep a character who is
    /// alive, not arrested, and either in play (HorsJeu false) or Available.
    /// </summary>
    public bool isDead = false;
    public bool HorsJeu = false;
    public bool Available = false;
    public bool Arrested = false;
    public bool Exiled = false;
    public bool NoIA = false;
    public bool ActifAsOtherPlayer = false;
    public bool HasFinishedTurn = false;
    public string IA = "";

    [Space(2)]
    public int factionleadership = 0;

    public string nom = "";
    public string nomchinois = "";
    [Space(2)]
    public string Shortname = "";

    public ChatCanalBtn chatCanal;
    public FactionManager faction;
    public string subfaction;
    public Province Localisation;

    /// <summary>
    /// TitlesAndJobs is matched by exact string in TestSiJob. Each entry lowers the TestLoyaute
    /// threshold by 20 and adds 3 to CalculateLeadershipScore. Death and exile replace it with an
    /// empty list.
    /// </summary>
    public List<string> TitlesAndJobs = new List<string>();
    [Space(10)]
    public FactionManager loyaltofaction;

    [Header("Portraits")]
    [Space(10)]
    public Sprite portraitdialogue;
    public Sprite portrait;
    public Sprite miniPortrait;
    public Sprite icone;
    public Sprite iconeFaction;

    [Header("Biographie")]
    [Space(10)]
    public string biographie = "";
    public string oneLineBio = "";
    public string deathBio = "";
    public string AIbio = "";
    public bool AIlowLoyaltyDone = false;

    [Space(10)]
    public string ethnie = "han";
    public string Education = "classique";
    public string MilieuSocial = "";
    public string Spiritualite = "";

    [Space(3)]
    public bool LegendaryCharacter = false;
    public bool MainCharacter = false;
    public bool HistoricalCharacter = false;

    [Header("Roles ==> set which actions cacn be performed")]
    [Space(10)]
    public Sprite MainJobIcon;
    public bool statesman = false;
    public bool politicalworker = false;
    public bool unionist = false;
    public bool officer = false;
    public bool generalissimo = false;
    public bool diplomat = false;
    public bool spy = false;
    public bool gamgman = false;
    public bool terrorist = false;
    public bool police = false;
    public bool gentry = false;
    public bool theorist = false;
    public bool peasantleader = false;
    public bool warlord = false;
    public bool bandit = false;
    public bool sovietniki = false;
    public bool playboy = false;

    //special faction charactres variables
    [Space(10)]
    [Header("Traits")]
    public int relationsPersonnage = 0;
    /// <summary>
    /// Update floors Influence, Armes, Partisans and Energie at 0 every frame. Argent is floored
    /// only by ChangeMoney.
    /// </summary>
    public int Influence;
    public int Honneur;
    public int Argent;
    public int Partisans;
    public int Energie;
    public int Armes;
    /// <summary>
    /// Loyaute is compared with the random threshold in TestLoyaute, and the character stays only
    /// if the threshold does not exceed it. Side switches reset it to 50-99, or 25-74 when
    /// opportunistic. GetListReadyToDefect picks characters at 0 or below.
    /// </summary>
    public int Loyaute;

    [Space(3)]
    public bool ExchangeDone = false;
    public Province province;
    public UniteCombattante leadPersonally;

    [Space(3)]
    public bool opiomane = false;
    public bool joueur = false;    
    public bool sombreSecret = false;
    public bool colerique = false;
    public bool fade = false;
    public bool idealiste = false;
    public bool pragmatique = false;
    public bool riche = false;
    public bool richissime = false;
    public bool empathique = false;
    public bool endurant = false;
    public bool fourbe = false;
    public bool sangFroid = false;
    public bool charismatique = false;
    public bool sociable = false;
    public bool indechiffrable = false;
    public bool maladif = false;
    public bool maniacoDepressif = false;
    public bool flamboyant = false;
    public bool paranoiaque = false;
    public bool partimer = false;
    public bool stratege = false;
    public bool sunyatsenFamily = false;
    public bool ambitious = false;
    public bool opportunistic = false;
    public bool dyssentry = false;


    [Header("Internal Faction Opinions")]
    [Space(10)]
    public bool Left = false;
    public bool Center = false;
    public bool Right = false;

    [Space(5)]
    public bool Federalist = false;
    public bool GMD_loyalist = false;
    public bool LegitimateOfficials = false;

    [Header("Confréries")]
    [Space(10)]
    public int HighLife = 0;
    public bool triade = false;
    public bool communiste = false;
    public bool espion = false;
    public bool agentdouble = false;
    public bool AntiCommuniste = false;

    [Header("Associations")]
    [Space(10)]
    public bool shittyvariable = false;

    //intelligence datas
    public Dictionary<PnjManager, int> IntelligencePJs = new Dictionary<PnjManager, int>();
    //alliances et ennemis
    public Dictionary<PnjManager, int> relationsPJ = new Dictionary<PnjManager, int>();
    [Space(10)]
    public List<string> RapportsAleasPersonnalites = new List<string>();
    [Space(10)]
    [Header("Personal Bounds")]
    public List<PnjManager> personalBounds;
    //Events
    public bool EventArgent = false;
    public bool EventSante = false;
    public bool EventOpium = false;
    public bool EventColere = false;
    public bool EventRead = false;
    //IA
    [Space(10)]
    public bool AI_delegated = false;
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Adds modif to Influence and floors the result at 0. For example, Influence 5 with modif -8
    /// gives 0, not -3.
    /// </summary>
    public void ChangeFace(int modif)
    {
        Influence = Influence + modif;
        if(Influence < 0)
        {
            Influence = 0;
        }
    }

    /// <summary>
    /// Applies the same floor-at-zero rule to Argent, which Update does not clamp.
    /// </summary>
    public void ChangeMoney(int modif)
    {
        Argent = Argent + modif;
        if (Argent < 0)
        {
            Argent = 0;
        }
    }

    //Compatibilité étant le calcul de se qu'un personnage pense d'un autre personnage
    public int GetCompatibility(bool scoresVariablesInclus = true)
    {
        // Scores how this character rates GameSetUp.setup.PJ by summing fixed bonuses and
        // penalties. It repeats, rule for rule, the overload that takes a PnjManager, with the
        // reference character in place of pj, so a change to one rule must be made in both.
        int Compatibility = 0;

        // The +3 needs a non-null province on the reference side, so two characters without a
        // province don't earn it.
        if (GameSetUp.setup.PJ.province != null && GameSetUp.setup.PJ.province == province)
        {
            Compatibility = Compatibility + 3;
        }
        if (GameSetUp.setup.PJ.ethnie == this.ethnie)
        {
            Compatibility = Compatibility + 1;
        }
        if (GameSetUp.setup.PJ.Education == Education)
        {
            Compatibility = Compatibility + 1;
        }
        // A different MilieuSocial costs 2. A "lettre" character facing a non-"lettre" one loses 2
        // more, so -4 in all.
        if (GameSetUp.setup.PJ.MilieuSocial != MilieuSocial)
        {
            Compatibility = Compatibility - 2;
        }
        if (MilieuSocial == "lettre" && GameSetUp.setup.PJ.MilieuSocial != "lettre")
        {
            Compatibility = Compatibility - 2;
        }
        // Equal spiritualities give +1, or +3 in all when both are "chretienne"; two empty strings
        // also count as equal. Otherwise, either side being "chretienne" costs 1.
        if (GameSetUp.setup.PJ.Spiritualite == this.Spiritualite)
        {
            Compatibility = Compatibility + 1;
            if (this.Spiritualite == "chretienne")
            {
                Compatibility = Compatibility + 2;
            }
        }
        else if (GameSetUp.setup.PJ.Spiritualite == "chretienne")
        {
            Compatibility = Compatibility - 1;
        }
        else if (this.Spiritualite == "chretienne")
        {
            Compatibility = Compatibility - 1;

        }
        // The two empathy checks run in opposite directions, so each side can add at most 1.
        if (this.empathique == true && GameSetUp.setup.PJ.indechiffrable == false)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.indechiffrable == false && GameSetUp.setup.PJ.empathique == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.idealiste == true && GameSetUp.setup.PJ.pragmatique == true)
        {
            Compatibility = Compatibility - 2;
        }
        if (this.pragmatique == true && GameSetUp.setup.PJ.idealiste == true)
        {
            Compatibility = Compatibility - 2;
        }
        if (this.joueur == true && GameSetUp.setup.PJ.joueur == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.sociable == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (GameSetUp.setup.PJ.sociable == true)
        {
            Compatibility = Compatibility + 1;
        }
        // Because of the else, only one -5 applies even when both pairings hold.
        if (this.AntiCommuniste == true && GameSetUp.setup.PJ.communiste == true)
        {
            Compatibility = Compatibility - 5;
        }
        else if (this.communiste == true && GameSetUp.setup.PJ.AntiCommuniste == true)
        {
            Compatibility = Compatibility - 5;
        }
        if (GameSetUp.setup.PJ.charismatique == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (GameSetUp.setup.PJ.Influence > 100)
        {
            Compatibility = Compatibility + 1;
        }
        if (GameSetUp.setup.PJ.faction == faction && faction != null)
        {
            Compatibility = Compatibility + 2;
        }
        // With scoresVariablesInclus, each maniacoDepressif side adds the integer Random.Range(-3,
        // 3), which returns -3 to 2. Repeated calls can therefore differ; pass false for a stable
        // value.
        if (scoresVariablesInclus == true)
        {
            if (this.maniacoDepressif == true)
            {
                Compatibility = Compatibility + UnityEngine.Random.Range(-3, 3);
            }
            if (GameSetUp.setup.PJ.maniacoDepressif == true)
            {
                Compatibility = Compatibility + UnityEngine.Random.Range(-3, 3);
            }
        }
        return Compatibility;
    }

    //Compatibilité étant le calcul de se qu'un personnage pense d'un autre personnage
    public int GetCompatibility(PnjManager pj, bool scoresVariablesInclus = true)
    {
        // Worked example: same non-null province +3, same ethnie +1, different Education 0, same
        // MilieuSocial 0, both "chretienne" +3, this sociable +1, pj charismatique +1, same
        // non-null faction +2, and no other trait gives 11. The score is not symmetric, since
        // terms such as the "lettre" penalty look at only one side.
        int Compatibility = 0;

        if (pj.province != null && pj.province == province)
        {
            Compatibility = Compatibility + 3;
        }
        if (pj.ethnie == this.ethnie)
        {
            Compatibility = Compatibility + 1;
        }
        if (pj.Education == Education)
        {
            Compatibility = Compatibility + 1;
        }
        if (pj.MilieuSocial != MilieuSocial)
        {
            Compatibility = Compatibility - 2;
        }
        if (MilieuSocial == "lettre" && pj.MilieuSocial != "lettre")
        {
            Compatibility = Compatibility - 2;
        }
        if (pj.Spiritualite == this.Spiritualite)
        {
            Compatibility = Compatibility + 1;
            if (this.Spiritualite == "chretienne")
            {
                Compatibility = Compatibility + 2;
            }
        }
        else if (pj.Spiritualite == "chretienne")
        {
            Compatibility = Compatibility - 1;
        }
        else if (this.Spiritualite == "chretienne")
        {
            Compatibility = Compatibility - 1;

        }
        if (this.empathique == true && pj.indechiffrable == false)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.indechiffrable == false && pj.empathique == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.idealiste == true && pj.pragmatique == true)
        {
            Compatibility = Compatibility - 2;
        }
        if (this.pragmatique == true && pj.idealiste == true)
        {
            Compatibility = Compatibility - 2;
        }
        if (this.joueur == true && pj.joueur == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.sociable == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (pj.sociable == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (this.AntiCommuniste == true && pj.communiste == true)
        {
            Compatibility = Compatibility - 5;
        }
        else if (this.communiste == true && pj.AntiCommuniste == true)
        {
            Compatibility = Compatibility - 5;
        }
        if (pj.charismatique == true)
        {
            Compatibility = Compatibility + 1;
        }
        if (pj.Influence > 100)
        {
            Compatibility = Compatibility + 1;
        }
        if (pj.faction == faction && faction != null)
        {
            Compatibility = Compatibility + 2;
        }
        if (scoresVariablesInclus == true)
        {
            if (this.maniacoDepressif == true)
            {
                Compatibility = Compatibility + UnityEngine.Random.Range(-3, 3);
            }
            if (pj.maniacoDepressif == true)
            {
                Compatibility = Compatibility + UnityEngine.Random.Range(-3, 3);
            }
        }
        return Compatibility;
    }

    public Sprite GetFactionLogo()
    {
        // Finds the faction's GameObject by faction.nom and reads the logo from its
        // FactionManager, so the object's name must match faction.nom.
        return GameObject.Find(faction.nom).GetComponent<FactionManager>().logo;
    }

    public void GenerateDictionaryIntelligence()
    {
        // Builds IntelligencePJs only while it is empty, so a second call keeps existing values.
        // RestetAllDictionaries replaces the dictionary first to force a rebuild.
        if (IntelligencePJs.Count <= 0)
        {
            int basevalue = 0;

            foreach (Transform pnj in GameSetUp.setup.ListePnj)
            {
                // && binds tighter than ||, so the test reads: same faction, or same non-empty
                // subfaction. Those characters start at 50 and everyone else at 1. Dictionary.Add
                // throws if ListePnj yields the same character twice.
                if (pnj.gameObject.GetComponent<PnjManager>().faction == faction || pnj.gameObject.GetComponent<PnjManager>().subfaction == this.subfaction && subfaction != "")
                {
                    basevalue = 50;
                }
                else
                {
                    basevalue = 1;
                }
                IntelligencePJs.Add(pnj.gameObject.GetComponent<PnjManager>(), basevalue);
            }
        }
    }

    public void GenerateDictionaryRelationsPJ()
    {
        // Uses the same build-once rule for relationsPJ. Same faction or same subfaction gives 30,
        // and an empty subfaction also matches here. A faction this one is allied with gives 20,
        // and anyone else 0.
        if (relationsPJ.Count <= 0)
        {
            int basevalue = 0;

            foreach (Transform pnj in GameSetUp.setup.ListePnj)
            {
                if (pnj.gameObject.GetComponent<PnjManager>().faction == faction || pnj.gameObject.GetComponent<PnjManager>().subfaction == this.subfaction)
                {
                    basevalue = 30;
                }
                else if (faction != null && faction.CheckAlliance(pnj.gameObject.GetComponent<PnjManager>().faction))
                {
                    basevalue = 20;
                }
                else
                {
                    basevalue = 0;
                }
                relationsPJ.Add(pnj.gameObject.GetComponent<PnjManager>(), basevalue);
            }
        }
    }

    public void RestetAllDictionaries()
    {
        // Fresh empty dictionaries make the Count guards in both generators pass, so both are
        // rebuilt from the current ListePnj.
        IntelligencePJs = new Dictionary<PnjManager, int>();
        relationsPJ = new Dictionary<PnjManager, int>();
        GenerateDictionaryIntelligence();
        GenerateDictionaryRelationsPJ();
    }

    /// <summary>
    /// Inserts this character into every other character's dictionaries, dead ones included, with
    /// relation 0 and intelligence 1. It also adds the character to every association's
    /// RelationsInfluenceurs with 0. Existing entries are left alone. Without these keys, the
    /// indexer reads in the change-intelligence methods have nothing to find.
    /// </summary>
    public void AddToAllDictionaries(bool resetDico = true)
    {

        // With resetDico, the character's own two dictionaries are rebuilt first.
        if (resetDico)
        {
            RestetAllDictionaries();
        }

        foreach(PnjManager pnj in ListManager.manager.GetListPersosDeadAndAlive())
        {
            if (pnj != this && pnj.relationsPJ.ContainsKey(this) == false)
            {
                pnj.relationsPJ.Add(this, 0);
            }
            if (pnj != this && pnj.IntelligencePJs.ContainsKey(this) == false)
            {
                pnj.IntelligencePJs.Add(this, 1);
            }
        }
        foreach(Province prov in ListManager.manager.GetListProvinces())
        {
            foreach(AssociationManager assos in prov.listAssocs)
            {
                if(assos.RelationsInfluenceurs.ContainsKey(this) == false)
                {
                    assos.RelationsInfluenceurs.Add(this, 0);
                }
            }
        }
    }

    public string GetListTraits()
    {
        // Each localized trait name is followed by ", ", so a non-empty result ends with that
        // separator and a character with none of these traits gets an empty string.
        string TraitList = "";
        if (opiomane == true)
        {
            TraitList = TraitList + I18n.DisplayText("opiomane", true) + ", ";
        }
        if (joueur == true)
        {
            TraitList = TraitList + I18n.DisplayText("joueur", true) + ", ";
        }
        if (colerique == true)
        {
            TraitList = TraitList + I18n.DisplayText("colerique", true) + ", ";
        }
        if (fade == true)
        {
            TraitList = TraitList + I18n.DisplayText("fade", true) + ", ";
        }
        if (idealiste == true)
        {
            TraitList = TraitList + I18n.DisplayText("idealiste", true) + ", ";
        }
        if (pragmatique == true)
        {
            TraitList = TraitList + I18n.DisplayText("pragmatique", true) + ", ";
        }
        if (empathique == true)
        {
            TraitList = TraitList + I18n.DisplayText("empathique", true) + ", ";
        }
        if (endurant == true)
        {
            TraitList = TraitList + I18n.DisplayText("endurant", true) + ", ";
        }
        if (fourbe == true)
        {
            TraitList = TraitList + I18n.DisplayText("fourbe", true) + ", ";
        }
        if (sangFroid == true)
        {
            TraitList = TraitList + I18n.DisplayText("sangfroid", true) + ", ";
        }
        if (charismatique == true)
        {
            TraitList = TraitList + I18n.DisplayText("charismatique", true) + ", ";
        }
        if (sociable == true)
        {
            TraitList = TraitList + I18n.DisplayText("sociable", true) + ", ";
        }
        if (maladif == true)
        {
            TraitList = TraitList + I18n.DisplayText("maladif", true) + ", ";
        }
        if (maniacoDepressif == true)
        {
            TraitList = TraitList + I18n.DisplayText("maniacodepressif", true) + ", ";
        }
        if (indechiffrable == true)
        {
            TraitList = TraitList + I18n.DisplayText("indechiffrable", true) + ", ";
        }
        if (partimer == true)
        {
            TraitList = TraitList + I18n.DisplayText("partimer", true) + ", ";
        }
        if (flamboyant == true)
        {
            TraitList = TraitList + I18n.DisplayText("flamboyant", true) + ", ";
        }
        if (stratege == true)
        {
            TraitList = TraitList + I18n.DisplayText("stratege", true) + ", ";
        }
        if (sunyatsenFamily == true)
        {
            TraitList = TraitList + I18n.DisplayText("sunyatsenFamily", true) + ", ";
        }
        if (ambitious == true)
        {
            TraitList = TraitList + I18n.DisplayText("ambitieux", true) + ", ";
        }
        if (opportunistic == true)
        {
            TraitList = TraitList + I18n.DisplayText("opportunistic", true) + ", ";
        }
        // richissime takes precedence, so a character with both wealth flags is listed only as
        // richissime.
        if (richissime == true)
        {
            TraitList = TraitList + I18n.DisplayText("richissime", true) + ", ";
        }
        else if (riche == true)
        {
            TraitList = TraitList + I18n.DisplayText("riche", true) + ", ";
        }
        if (dyssentry == true)
        {
            TraitList = TraitList + I18n.DisplayText("dyssentry", true) + ", ";
        }
        return TraitList;
    }

    public string GetTextRelationsPJ()
    {
        string textrelation ;
        // Bands by localization key: -10 to 10 is "relationsneutres" (0 and above shown with "+"),
        // 11-24 "relationsbienveillantes", 25-49 "relationscordiales", 50-74 "relationsamicales",
        // 75 and up "relationsalliance". Below that: -11 to -49 "relationsméfiance", -50 to -74
        // "relationsglaciales", -75 and below "relationsennemis". Example: 30 fails the first
        // test, is not below 25 and is below 50, so it gets the cordial label " +30" in #00DD21.
        if (relationsPersonnage <= 10 && relationsPersonnage >= -10)
        {
            if (relationsPersonnage >= 0)
            {
                textrelation = "<color=#F1FFE0>" + I18n.DisplayText("relationsneutres", true) + ": +" + relationsPersonnage.ToString() + "</color>";
            }
            else
            {
                textrelation = "<color=#F1FFE0>" + I18n.DisplayText("relationsneutres", true) + " " + relationsPersonnage.ToString() + "</color>";
            }
        }
        else if (relationsPersonnage < 25 && relationsPersonnage > 0)
        {
            textrelation = "<color=#42FFB5>" + I18n.DisplayText("relationsbienveillantes", true) + " +" + relationsPersonnage.ToString() + "</color>";
        }
        else if (relationsPersonnage < 50 && relationsPersonnage > 0)
        {
            textrelation = "<color=#00DD21>" + I18n.DisplayText("relationscordiales", true) + " +" + relationsPersonnage.ToString() + "</color>";
        }
        else if (relationsPersonnage < 75 && relationsPersonnage > 0)
        {
            textrelation = "<color=#399E17>" + I18n.DisplayText("relationsamicales", true) + " +" + relationsPersonnage.ToString() + "</color>";
        }
        else if (relationsPersonnage >= 75)
        {
            textrelation = "<color=#FBFF21>" + I18n.DisplayText("relationsalliance", true) + " +" + relationsPersonnage.ToString() + "</color>";
        }
        else if (relationsPersonnage <= -75)
        {
            textrelation = "<color=#A551FF>" + I18n.DisplayText("relationsennemis", true) + " " + relationsPersonnage.ToString() + "</color>";
        }
        else if (relationsPersonnage <= -50)
        {
            textrelation = "<color=#DD8EFF>" + I18n.DisplayText("relationsglaciales", true) + " " + relationsPersonnage.ToString() + "</color>";
        }
        else if (relationsPersonnage <= -10)
        {
            textrelation = "<color=#FFCCED>" + I18n.DisplayText("relationsméfiance", true) + " " + relationsPersonnage.ToString() + "</color>";
        }
        else
        {
            textrelation = "";
        }
        return textrelation;
    }

    public bool TestSiJob(string job)
    {
        // Linear scan with exact, case-sensitive comparison. It keeps looping after a match, but
        // the result is the same.
        bool test = false;
        foreach(string titles in TitlesAndJobs)
        {
            if (titles == job)
            {
                test = true;
            }
        }
        return test;
    }

    public bool TestSiRole(string role)
    {

        // Maps a role name to its flag, and "theoriste" and "theorist" both read theorist. The log
        // line is written whenever no branch succeeds, which includes a known name whose flag is
        // false. The result is then false.
        bool test = false;
        
        if (role == "statesman" && statesman == true)
        {
            test =  true;
        }
        else if (role == "politicalworker" && politicalworker == true)
        {
            test = true;
        }
        else if (role == "unionist" && unionist == true)
        {
            test = true;
        }
        else if (role == "officer" && officer == true)
        {
            test = true;
        }
        else if (role == "generalissimo" && generalissimo == true)
        {
            test = true;
        }
        else if (role == "diplomat" && diplomat == true)
        {
            test = true;
        }
        else if (role == "gamgman" && gamgman == true)
        {
            test = true;
        }
        else if (role == "spy" && spy == true)
        {
            test = true;
        }
        else if (role == "terrorist" && terrorist == true)
        {
            test = true;
        }
        else if (role == "police" && police == true)
        {
            test = true;
        }
        else if (role == "gentry" && gentry == true)
        {
            test = true;
        }
        else if (role == "theoriste" && theorist == true)
        {
            test = true;
        }
        else if (role == "theorist" && theorist == true)
        {
            test = true;
        }
        else if (role == "warlord" && warlord == true)
        {
            test = true;
        }
        else if (role == "bandit" && bandit == true)
        {
            test = true;
        }else
        {
            Debug.Log("INEXISTING ROLE " + role);
        }
        return test;

    }

    public int CountRoles()
    {
        // Counts the fourteen role flags tested below; peasantleader, sovietniki and playboy are
        // not among them.
        int cpt = 0;
        if (statesman == true)
        {
            cpt++;
        }
        if (politicalworker == true)
        {
            cpt++;
        }
        if (unionist == true)
        {
            cpt++;
        }
        if (officer == true)
        {
            cpt++;
        }
        if (generalissimo == true)
        {
            cpt++;
        }
        if (diplomat == true)
        {
            cpt++;
        }
        if (gamgman == true)
        {
            cpt++;
        }
        if (spy == true)
        {
            cpt++;
        }
        if (terrorist == true)
        {
            cpt++;
        }
        if (police == true)
        {
            cpt++;
        }
        if (gentry == true)
        {
            cpt++;
        }
        if (theorist == true)
        {
            cpt++;
        }
        if (warlord == true)
        {
            cpt++;
        }
        if (bandit == true)
        {
            cpt++;
        }
        return cpt;
    }

    public List<UniteCombattante> GetListArmies()
    {
        // Collects armies controlled by this character that still have manpower and stand in a
        // province. Others are left out of GetNumberOfSoldiers, CalculateLeadershipScore and the
        // hand-over at death and exile.
        List<UniteCombattante> armies = new List<UniteCombattante>();

        foreach(UniteCombattante armee in ListManager.manager.GetListArmees())
        {
            if(armee.Controller == this && armee.manpower > 0 && armee.province != null)
            {
                armies.Add(armee);
            }
        }

        return armies;
    }

    public int GetNumberOfSoldiers()
    {
        // Sums manpower over GetListArmies.
        int soldiers = 0;

        foreach(UniteCombattante armee in GetListArmies())
        {
            soldiers = soldiers + armee.manpower;
        }

        return soldiers;
    }

    public List<ProvinceSpots> GetListDistricts()
    {
        // Collects districts whose TaxeCollector is this character, looking only inside playable
        // provinces.
        List<ProvinceSpots> districts = new List<ProvinceSpots>();

        foreach (Province province in ListManager.manager.GetListProvinces())
        {
            if (province.playable == true)
            {
                foreach(ProvinceSpots spots in province.ListeDistricts)
                {
                    if (spots.TaxeCollector == this)
                    {
                        districts.Add(spots);
                    }
                }
            }
        }

        return districts;
    }

    public bool TestLoyaute(FactionManager autrefaction)
    {
        // Returns false when the character would defect to autrefaction. A threshold starts at
        // Random.Range(1, 75), that is 1 to 74. It grows with the other side's advantages and with
        // ambition or opportunism, and shrinks by 20 per title and when the other faction is
        // already crowded. The character stays loyal only if the threshold does not exceed
        // Loyaute. Both faction and autrefaction must be non-null.
        bool VaResterLoyal = true;
        int MaxLoyaleNumber = UnityEngine.Random.Range(1, 75);
        int MoneyAscore = faction.CountFactionIncome();
        int MoneyBScore = autrefaction.CountFactionIncome();
        // More than five times the income adds 25; otherwise, more than twice adds 10. An
        // opportunistic character adds another 10 whenever the other side has more than twice the
        // income.
        if(MoneyAscore * 5 < MoneyBScore)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 25;
        }
        else if (MoneyAscore * 2 < MoneyBScore)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 10;
        }
        if (opportunistic == true && MoneyAscore * 2 < MoneyBScore)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 10;
        }
        
            // Manpower follows the same scale as income.
            int ManpowerAscore = faction.CountFactionManpower();
            int ManpowerBScore = autrefaction.CountFactionManpower();
            if (ManpowerAscore * 5 < ManpowerBScore)
            {
                MaxLoyaleNumber = MaxLoyaleNumber + 25;
            }
            else if (ManpowerAscore * 2 < ManpowerBScore)
            {
                MaxLoyaleNumber = MaxLoyaleNumber + 10;
            }
        
        if (opportunistic == true && ManpowerAscore * 2 < ManpowerBScore)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 10;
        }
        int AlliesAsize = faction.Allies.Count;
        int AlliesBsize = autrefaction.Allies.Count;
        // A faction with no allies loses this comparison to any allied rival, because 0 × 2 < 1
        // adds 10.
        if (AlliesAsize * 2 < AlliesBsize)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 10;
        }
        
        // Each title costs 20, so characters holding posts are harder to lure.
        foreach (string job in TitlesAndJobs)
        {
            MaxLoyaleNumber = MaxLoyaleNumber - 20;
        }
        // An ambitious character with no title adds 20, and 20 more if Available. An opportunistic
        // Available character adds another 20 on top.
        if (ambitious == true && TitlesAndJobs.Count == 0)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 20;
            if (Available == true)
            {
                MaxLoyaleNumber = MaxLoyaleNumber + 20;
            }
        }
        if (opportunistic == true && Available == true)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 20;
           
        }
        if (faction.GetValidListFactionMembers().Count >= 5 && Available == true)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 20;
        }
        // A rival with five or more valid members is less attractive: -10, plus -20 each for
        // ambition and opportunism.
        if (autrefaction.GetValidListFactionMembers().Count >= 5)
        {
            MaxLoyaleNumber = MaxLoyaleNumber - 10;
            if (ambitious == true)
            {
                MaxLoyaleNumber = MaxLoyaleNumber - 20;
            }
            if (opportunistic == true)
            {
                MaxLoyaleNumber = MaxLoyaleNumber - 20;
            }
        }
        if (autrefaction.GetValidListFactionMembers().Count <= 3 && opportunistic == true && TitlesAndJobs.Count == 0)
        {
            MaxLoyaleNumber = MaxLoyaleNumber + 15;
        }
        // Worked example: roll 40, rival three times richer +10, six times the manpower +25, equal
        // allies, one title -20, neither ambitious nor opportunistic, not Available, rival with 6
        // members -10. That gives a threshold of 45. With Loyaute 50 the character stays; with
        // Loyaute 40 it defects.
        if (MaxLoyaleNumber > Loyaute)
        {
            VaResterLoyal = false;
        }

        return VaResterLoyal;
    }

    public void SetTroopsAndDistricts(bool unsettresorier = false)
    {
        // Copies the character's current faction onto the districts it collects tax in, and onto
        // the province when such a district is the capital and faction isn't null, then refreshes
        // their map display. It then copies the faction onto the armies the character controls.
        // Call it after the faction field changes.
        foreach(Province prov in ListManager.manager.GetListProvinces())
        {
            if (prov.playable == true)
            {
                foreach (ProvinceSpots district in prov.ListeDistricts)
                {
                    if (district.TaxeCollector == this)
                    {
                        district.owner = faction;
                        if (district.CapitaleProvince == true && faction != null)
                        {
                            district.province.owner = faction;
                        }
                        district.RefreshMapDisplay();
                    }
                }
            }
            else
            {
                Debug.Log(prov + " pas playable " + prov.playable);
            }
        }
        // Every army with this Controller is updated, including those GetListArmies leaves out for
        // having no manpower or no province. With unsettresorier, they also drop their treasurer.
        foreach (UniteCombattante armee in ListManager.manager.GetListArmees())
        {
            if (armee.Controller == this)
            {
                armee.faction = faction;
                armee.SetApparence();
                if(unsettresorier == true)
                {
                    armee.UnsetTresorier();
                }
            }
        }
    }

    //test si le personnage est bien PJ à un moment donné
    public bool TestEventAvailability(FactionManager testfaction = null)
    {
        // Returns true unless the character is dead, exiled or arrested. When testfaction is
        // given, it must also be the character's faction. HorsJeu and Available play no part.
        bool test = true;
        if (isDead == true || Exiled == true || Arrested == true)
        {
            test = false;
        }
        if (testfaction != null && faction != testfaction)
        {
            test = false;
        }
        return test;
    }

    //RPC change camp
    //fonction pour les traitres par corruption
    public void SwitchSide(PnjManager corrupter)
    {

        // Moves the character to the corrupter's faction and subfaction, out of play but
        // Available, with a new Loyaute. It then re-owns districts and armies, recolours playable
        // provinces, and replays the move on other clients through the string overload. A null
        // corrupter only logs and writes an error report.
        if (corrupter != null)
        {
            // Both comparisons with the reference character's faction are made before faction is
            // overwritten, because the old side can't be compared afterwards.
            bool updateB = false;
            AI_delegated = false;
            if (faction == GameSetUp.setup.PJ.faction)
            {
                updateB = true;
            }
            if (corrupter.faction == GameSetUp.setup.PJ.faction)
            {
                updateB = true;
            }

            faction = corrupter.faction;
            subfaction = corrupter.subfaction;
            //faction Corrupter change pas, c'est le changement du leader qui met rt change l'alignment du groupe avec lui
            HorsJeu = true;
            Available = true;
            // Random.Range(50, 100) gives 50-99, so an opportunistic character ends at 25-74.
            Loyaute = UnityEngine.Random.Range(50, 100);
            if (opportunistic == true)
            {
                Loyaute = Loyaute - 25;
            }

            if (updateB == true)
            {
                NavigationManager.manager.pjswitch.RefreshList();
            }
            // This must follow the faction assignment, since SetTroopsAndDistricts copies the
            // current faction; true also clears army treasurers.
            SetTroopsAndDistricts(true);
            foreach (Province prov in ListManager.manager.GetListProvinces())
            {
                if (prov.playable == true)
                {
                    prov.SetColor();
                }
            }
            if (PhotonNetwork.IsConnected)
            {
                // Receivers run SwitchSide(string), which finds the corrupter by GameObject name.
                photonView.RPC("SwitchSide", RpcTarget.Others, corrupter.nom);
            }
        }
        else
        {
            Debug.LogError("SwitchSide(PnjManager corrupter) lancé sur " + this + " avec un corrupteur null");
            BugManager.manager.errorReport.Add("SwitchSide(PnjManager corrupter) lancé sur " + this + " avec un corrupteur null");
            BugManager.manager.CreateErrorLogFile();
        }
        
    }

    public void SwitchSide(FactionManager corrupter, bool selected = true)
    {
        // Joins a faction directly. subfaction becomes the faction's nom and the faction is marked
        // inGame. With selected true the character is in play and not Available; with false it is
        // out of play and Available.
        bool updateB = false;
        AI_delegated = false;
        if (faction == GameSetUp.setup.PJ.faction)
        {
            updateB = true;
        }
        if (corrupter == GameSetUp.setup.PJ.faction)
        {
            updateB = true;
        }

        faction = corrupter;
        subfaction = corrupter.nom;
        corrupter.inGame = true;
        //faction Corrupter change pas, c'est le changement du leader qui met rt change l'alignment du groupe avec lui
        if (selected == false)
        {
            HorsJeu = true;
            Available = true;
        }else
        {
            HorsJeu = false;
            Available = false;
        }
        Loyaute = UnityEngine.Random.Range(50, 100);
        if(opportunistic == true)
        {
            Loyaute = Loyaute - 25;
        }

        if(updateB == true)
        {
            NavigationManager.manager.pjswitch.RefreshList();
        }
        SetTroopsAndDistricts(true);
        foreach (Province prov in ListManager.manager.GetListProvinces())
        {
            if (prov.playable == true)
            {
                prov.SetColor();
            }
        }
        if (PhotonNetwork.IsConnected)
        {
            // Other clients are told through the leader's name, because the string overload copies
            // faction and subfaction from that character. With no leader, or when the leader is
            // this character, no SwitchSide RPC is sent. UpdateAvailability then sends this
            // client's HorsJeu, Available and subfaction on the same photonView after that RPC.
            PnjManager leaderCorrupter = corrupter.GetFactionLeader();
            if (leaderCorrupter != null && leaderCorrupter != this)
            {
                photonView.RPC("SwitchSide", RpcTarget.Others, leaderCorrupter.nom);
            }
            UpdateAvailability();
            // The faction's inGame flag is mirrored on the faction's own photonView.
            corrupter.photonView.RPC("SetinGame", RpcTarget.Others, corrupter.inGame);
        }
    }

    [PunRPC]
    public void SwitchSide(string nomplayer)
    {
        // Runs on receiving clients, and nomplayer must name the corrupter's GameObject. It
        // repeats the sender's faction, flag and map updates but sends no RPC of its own, so the
        // change does not echo back.
        PnjManager corrupter = GameObject.Find(nomplayer).GetComponent<PnjManager>();
        bool updateB = false;
        AI_delegated = false;
        if (faction == GameSetUp.setup.PJ.faction)
        {
            updateB = true;
        }
        if (corrupter.faction == GameSetUp.setup.PJ.faction)
        {
            updateB = true;
        }
        faction = corrupter.faction;
        subfaction = corrupter.subfaction;
        //faction Corrupter change pas, c'est le changement du leader qui met rt change l'alignment du groupe avec lui
        HorsJeu = true;
        Available = true;
        SetTroopsAndDistricts(true);
        foreach (Province prov in ListManager.manager.GetListProvinces())
        {
            if (prov.playable == true)
            {
                prov.SetColor();
            }
        }

        if (updateB == true)
        {
            NavigationManager.manager.pjswitch.RefreshList();
        }
    }

    [PunRPC]
    public void SetIA(string ia)
    {
        IA = ia;
    }

    
    public void changeIntelligenceForAll(int variation)
    {
        // Adds variation to what every character under PJList knows about this one, clamped to
        // 0-100, then broadcasts the value to All, this client included. Each such character must
        // already hold this one as a key, or the indexer read throws KeyNotFoundException.
        // Example: 95 + 10 becomes 100, and 4 - 10 becomes 0.
        foreach (Transform pnj in NextTurnResolve.nextTurn.PJList.transform)
        {
            if (pnj.GetComponent<PnjManager>())
            {
                pnj.GetComponent<PnjManager>().IntelligencePJs[this] = pnj.GetComponent<PnjManager>().IntelligencePJs[this] + variation;
                if (pnj.GetComponent<PnjManager>().IntelligencePJs[this] > 100)
                {
                    pnj.GetComponent<PnjManager>().IntelligencePJs[this] = 100;
                }
                if (pnj.GetComponent<PnjManager>().IntelligencePJs[this] < 0)
                {
                    pnj.GetComponent<PnjManager>().IntelligencePJs[this] = 0;
                }
                if (PhotonNetwork.IsConnected)
                {
                    pnj.GetComponent<PnjManager>().photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pnj.GetComponent<PnjManager>().IntelligencePJs[this], this.nom);
                }
            }
        }
    }

    public void changeIntelligenceForAllOtherFactions(int variation)
    {
        // Works like changeIntelligenceForAll, but only for characters from ListManager whose
        // faction differs from this one's.
        foreach (PnjManager pnj in ListManager.manager.GetListPersos())
        {
            if (pnj.faction != faction)
            {
                pnj.IntelligencePJs[this] = pnj.IntelligencePJs[this] + variation;
                if(pnj.IntelligencePJs[this] < 0)
                {
                    pnj.IntelligencePJs[this] = 0;
                }
                if (pnj.IntelligencePJs[this] > 100)
                {
                    pnj.IntelligencePJs[this] = 100;
                }
                if (PhotonNetwork.IsConnected)
                {
                    pnj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pnj.IntelligencePJs[this], this.nom);
                }
            }
        }
    }

    public void ChangeIntelligenceAllSameLocation(int variation)
    {
        // Only characters in the same Localisation are changed, and only the upper bound of 100 is
        // applied.
        foreach (Transform pnj in NextTurnResolve.nextTurn.PJList.transform)
        {
            if (pnj.GetComponent<PnjManager>() && pnj.GetComponent<PnjManager>().Localisation == Localisation)
            {
                pnj.GetComponent<PnjManager>().IntelligencePJs[this] = pnj.GetComponent<PnjManager>().IntelligencePJs[this] + variation;
                if (pnj.GetComponent<PnjManager>().IntelligencePJs[this] > 100)
                {
                    pnj.GetComponent<PnjManager>().IntelligencePJs[this] = 100;
                }
                if (PhotonNetwork.IsConnected)
                {
                    pnj.GetComponent<PnjManager>().photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pnj.GetComponent<PnjManager>().IntelligencePJs[this], this.nom);
                }
            }
        }
    }

    public void ChangeIntelligenceAllKnownOrga(int variation, AssociationManager assoc)
    {
        // Builds the association's influencer entries first when it has none yet.
        if(assoc.RelationsInfluenceurs.Count == 0)
        {
            assoc.GenerateDictionaryInfluencers();
        }

        foreach (Transform pnj in NextTurnResolve.nextTurn.PJList.transform)
        {
            // A character learns about this one only if it is in the same Localisation and stands
            // at 25 or more with the association; each character read here needs a key in
            // RelationsInfluenceurs.
            if (pnj.GetComponent<PnjManager>() && pnj.GetComponent<PnjManager>().Localisation == Localisation && assoc.RelationsInfluenceurs[pnj.GetComponent<PnjManager>()] >= 25)
            {
                pnj.GetComponent<PnjManager>().IntelligencePJs[this] = pnj.GetComponent<PnjManager>().IntelligencePJs[this] + variation;
                if (pnj.GetComponent<PnjManager>().IntelligencePJs[this] > 100)
                {
                    pnj.GetComponent<PnjManager>().IntelligencePJs[this] = 100;
                }
                if (PhotonNetwork.IsConnected)
                {
                    pnj.GetComponent<PnjManager>().photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.All, pnj.GetComponent<PnjManager>().IntelligencePJs[this], this.nom);
                }
            }
        }
    }

    public void changeIntelligenceForAllInFaction(int variation, string nomfaction)
    {
        // Selects characters by faction name and skips those without a faction. The RPC goes to
        // Others, because the new value is already written locally.
        foreach (PnjManager pnj in ListManager.manager.GetListPersos())
        {
            if (pnj.faction != null && pnj.faction.nom == nomfaction)
            {
                pnj.IntelligencePJs[this] = pnj.IntelligencePJs[this] + variation;
                if (pnj.IntelligencePJs[this] < 0)
                {
                    pnj.IntelligencePJs[this] = 0;
                }
                if (pnj.IntelligencePJs[this] > 100)
                {
                    pnj.IntelligencePJs[this] = 100;
                }
                if (PhotonNetwork.IsConnected)
                {
                    pnj.photonView.RPC("SetIntelligenceForOtherCharacter", RpcTarget.Others, pnj.IntelligencePJs[this], this.nom);
                }
            }
        }
    }

    public int CountValidPersonalBounds()
    {
        // Counts exactly what GetValidPersonalBoundsList returns: characters who are alive, not
        // arrested, in play or Available, and outside this character's subfaction.
        int cpt = 0;
        foreach(PnjManager pnj in personalBounds)
        {
            if (pnj.isDead == false && pnj.Arrested == false)
            {
                if (pnj.HorsJeu == false || pnj.Available == true)
                {
                    if (pnj.subfaction != this.subfaction)
                    {
                        cpt++;
                    }
                }
            }
        }
        return cpt;
    }


    public List<PnjManager> GetValidPersonalBoundsList()
    {
        // Applies the same filter as CountValidPersonalBounds and returns the characters
        // themselves.
        List<PnjManager> personalBoundsList = new List<PnjManager>();
        foreach (PnjManager pnj in personalBounds)
        {
            if (pnj.isDead == false && pnj.Arrested == false)
            {
                if (pnj.HorsJeu == false || pnj.Available == true)
                {
                    if (pnj.subfaction != this.subfaction)
                    {
                        personalBoundsList.Add(pnj);
                    }
                }
            }
        }
        return personalBoundsList;
    }

    public bool TestIfPersonalBound(PnjManager pnj)
    {
        // Compares by reference and returns at the first match.
        bool test = false;
        foreach(PnjManager bounds in personalBounds)
        {
            if (bounds == pnj)
            {
                test = true;
                return test;
            }
        }
        return test;
    }

    public List<PnjManager> GetListReadyToDefect()
    {
        // Candidates are in-game characters with Loyaute 0 or below whom this character rates at
        // least 75 in relationsPJ and who belong to another subfaction. The ContainsKey check
        // skips characters missing from the dictionary.
        List<PnjManager> candidates = new List<PnjManager>();
        foreach (PnjManager pnj in ListManager.manager.GetListPersosInGame())
        {
            if (pnj.Loyaute <= 0 && relationsPJ.ContainsKey(pnj) && relationsPJ[pnj]>=75 && pnj.subfaction != subfaction)
            {
                candidates.Add(pnj);
            }
        }
        return candidates;
    }

    public void UpdateAvailability()
    {
        // Mirrors six status values to other clients and does nothing offline. A true isDead also
        // triggers the SetisDead reset on the receivers.
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetHorsJeu", RpcTarget.Others, HorsJeu);
            photonView.RPC("SetArrested", RpcTarget.Others, Arrested);
            photonView.RPC("SetExiled", RpcTarget.Others, Exiled);
            photonView.RPC("SetAvailable", RpcTarget.Others, Available);
            photonView.RPC("SetisDead", RpcTarget.Others, isDead);
            photonView.RPC("SetSubfaction", RpcTarget.Others, subfaction);
        }
    }

    public void QuickCharacterDictionayCheckAndFix(PnjManager buddy)
    {
        // Makes both characters know each other in both directions. A missing relation starts at
        // 20 and a missing intelligence value at 1. Existing values are not overwritten.
        if (this.relationsPJ.ContainsKey(buddy) == false)
        {
            this.relationsPJ.Add(buddy, 20);
        }
        if (this.IntelligencePJs.ContainsKey(buddy) == false)
        {
            this.IntelligencePJs.Add(buddy, 1);
        }
        if (buddy.relationsPJ.ContainsKey(this) == false)
        {
            buddy.relationsPJ.Add(this, 20);
        }
        if (buddy.IntelligencePJs.ContainsKey(this) == false)
        {
            buddy.IntelligencePJs.Add(this, 1);
        }
    }

    // PUN 
    //fonction pour les changements de joueurs. Pas besoin de savoir player et non player, les AI personnages vont enlever se flag eux meme dans le calcul de losse d'actions
    [PunRPC]
    void SetHorsJeu(bool ishorsjeu)
    {
        HorsJeu = ishorsjeu;
    }
    [PunRPC]
    void SetArrested(bool isarrested)
    {
        Arrested = isarrested;
    }
    [PunRPC]
    void SetExiled(bool isexiled)
    {
        Exiled = isexiled;
    }

    [PunRPC]
    void SetAvailable(bool isavailable)
    {
        Available = isavailable;
    }

    [PunRPC]
    public void SetisDead(bool isisded)
    {
        // A death also takes the character out of play, zeroes Energie, Argent and Partisans,
        // clears titles and refreshes the character switch list. Setting false only clears the
        // flag.
        isDead = isisded;
        if (isDead == true)
        {
            Available = false;
            HorsJeu = true;
            Energie = 0;
            Argent = 0;
            Partisans = 0;
            TitlesAndJobs = new List<string>();
            NavigationManager.manager.pjswitch.RefreshList();
        }
    }

    [PunRPC]
    void SetisExiled(bool isExiled)
    {
        // Exile keeps money and partisans but sets Available and HorsJeu, zeroes Energie and
        // clears titles.
        Exiled = isExiled;
        if (Exiled == true)
        {
            Available = true;
            HorsJeu = true;
            Energie = 0;
            TitlesAndJobs = new List<string>();
            NavigationManager.manager.pjswitch.RefreshList();
        }
    }

    //fonction pour les loyaltés dans les factions
    [PunRPC]
    void SetGeneralissimo(bool score)
    {
        generalissimo = score;
    }

    [PunRPC]
    void SetAsNonAIFaction()
    {
        // Both lists are appended to without a membership check, so each call adds another entry.
        GameSetUp.setup.PlayedFactions.Add(faction);
        GameSetUp.setup.PlayedSubFactions.Add(subfaction);
    }

    [PunRPC]
    void SetLocalisationPJ(string local)
    {
        //Le personnage n'est localisé que si c'est une province, quand c'est un pays ou association
        if (GameObject.Find(local).GetComponent<Province>())
        {
            // Localisation changes only when the named object carries a Province; otherwise the
            // previous value stays.
            Localisation = GameObject.Find(local).GetComponent<Province>();
        }
    }

    public void SettAllResources()
    {
        // Mirrors the five resources to other clients and does nothing offline.
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetEnergiePJ", RpcTarget.Others, Energie);
            photonView.RPC("SetInfluencePJ", RpcTarget.Others, Influence);
            photonView.RPC("SetPartisansPJ", RpcTarget.Others, Partisans);
            photonView.RPC("SetArgentPJ", RpcTarget.Others, Argent);
            photonView.RPC("SetArmesPJ", RpcTarget.Others, Armes);
        }
    }

    [PunRPC]
    void SetEnergiePJ(int score)
    {
        Energie = score;
    }
    [PunRPC]
    void SetInfluencePJ(int score)
    {
        Influence = score;
    }
    [PunRPC]
    void SetPartisansPJ(int score)
    {
        Partisans = score;
    }
    [PunRPC]
    void SetArgentPJ(int score)
    {
        Argent = score;
    }
    [PunRPC]
    void SetArmesPJ(int score)
    {
        Armes = score;
    }

    [PunRPC]
    void SetLoyaute(int score)
    {
        Loyaute = score;
    }

    [PunRPC]
    void SetRichissime(bool isRichissime)
    {
        richissime = isRichissime;
    }

    [PunRPC]
    void setIdealiste(bool isIdealiste)
    {
        idealiste = isIdealiste;
    }

    #region set traits
    [PunRPC]
    void SetJoueur(bool isJoueur)
    {
        joueur = isJoueur;
    }

    [PunRPC]
    void SetOpioman(bool isIt)
    {
        opiomane = isIt;
    }

    [PunRPC]
    void SetSick(bool isIt)
    {
        maladif = isIt;
    }

    [PunRPC]
    void setEndurant(bool isIt)
    {
        endurant = isIt;
    }

    [PunRPC]
    void setFlamboyant(bool isFlamboyant)
    {
        flamboyant = isFlamboyant;
    }

    [PunRPC]
    void setFade(bool isFade)
    {
        fade = isFade;
    }
    
    [PunRPC]
    void setFourbe(bool isFourbe)
    {
        fourbe = isFourbe;
    }

    [PunRPC]
    void setIndechiffrable(bool isIndechiffrable)
    {
        indechiffrable = isIndechiffrable;
    }
    #endregion

    [PunRPC]
    void SetIsOtherPJ(int score)
    {
        // Only 1 turns the flag on; any other value turns it off.
        if (score == 1)
        {
            ActifAsOtherPlayer = true;
        }
        else
        {
            ActifAsOtherPlayer = false;
        }
    }

    #region Titles Gestion
    [PunRPC]
    public void AddJob(string job) 
    { 
        // Duplicates are allowed, and each copy counts in TestLoyaute and
        // CalculateLeadershipScore.
        TitlesAndJobs.Add(job);               
    }

    [PunRPC]
    public void ReplaceJob(string oldjob, string newjob)
    {
        // Only the first occurrence of oldjob is replaced; nothing happens when it is absent.
        int findIT = TitlesAndJobs.IndexOf(oldjob);
        if (findIT != -1)
        {
            TitlesAndJobs[findIT] = newjob;
        }              
    }

    [PunRPC]
    public void RemoveJob(string job)
    {
        // List.Remove drops only the first matching entry.
        TitlesAndJobs.Remove(job);      
    }

    [PunRPC]
    public void RemoveAllJob()
    {
        TitlesAndJobs = new List<string>(); 
    }
    #endregion

    #region faction edits
    [PunRPC]
    void SetAntiCommuniste(bool anticoco)
    {
        AntiCommuniste = anticoco;
    }
    [PunRPC]
    void SetSubfaction(string subf)
    {
        subfaction = subf;
    }
    [PunRPC]
    void SetLeft(bool pol)
    {
        Left = pol;
    }
    [PunRPC]
    void SetCenter(bool pol)
    {
        Center = pol;
    }
    [PunRPC]
    void SetRight(bool pol)
    {
        Right = pol;
    }

    public void SetAllPolitic()
    {
        // Mirrors the anti-communist flag, subfaction and the Left, Center and Right opinions to
        // other clients.
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("SetAntiCommuniste", RpcTarget.Others, AntiCommuniste);
            photonView.RPC("SetSubfaction", RpcTarget.Others, subfaction);
            photonView.RPC("SetLeft", RpcTarget.Others, Left);
            photonView.RPC("SetCenter", RpcTarget.Others, Center);
            photonView.RPC("SetRight", RpcTarget.Others, Right);
        }
    }
    #endregion

    //fonctions pour savoir qui a fini son tour
    [PunRPC]
    void SendTurnFinished(bool turnfinished)
    {
        // Every client records the flag. Only the master client then advances the turn when all
        // players have finished, or starts the countdown when more than half have.
        HasFinishedTurn = turnfinished;

        if (PhotonNetwork.IsMasterClient)
        {
            if (NextTurnResolve.nextTurn.CheckIfAllPlayersHaveFinishedTheirTurns() == true)
            {
                NextTurnResolve.nextTurn.MultiplayerChangeTurn();
            }
            else if (NextTurnResolve.nextTurn.CheckIfMoreThanHalfOfPlayersHaveFinishedTheirTurns() == true)
            {
                NextTurnResolve.nextTurn.MasterStartsCountDown();
            }
        }
    }
    #region exchanges de Ressources
    [PunRPC]
    void SetIntelligenceScoreForOtherPlayer(int variation)
    {
        // The receiver applies the change itself, and changeIntelligenceForAll then broadcasts the
        // resulting values when connected.
        changeIntelligenceForAll(variation);
    }

    [PunRPC]
    void SetIntelligenceForOtherCharacter(int score, string nomplayer)
    {
        // this is the observer and nomplayer names the observed character. The indexer setter adds
        // the key when it is missing.
        PnjManager pnj = GameObject.Find(nomplayer).GetComponent<PnjManager>();
        this.IntelligencePJs[pnj] = score;
    }

    //update relations
    [PunRPC]
    public void SetRelationsPJ(string nom, int score)
    {
        // this is the one holding the opinion and nom the one judged; a missing key is added.
        PnjManager pnj = GameObject.Find(nom).GetComponent<PnjManager>();
        this.relationsPJ[pnj] = score;
    }
    #endregion

    #region Event Gestion
    //Demande de soutient
    [PunRPC]
    public void AddDialogueUnique(string dialogue)
    {
        // Only the client whose reference character is this one takes the dialogue, and only once,
        // because the unique list blocks repeats. A new dialogue goes into both lists.
        if (this == GameSetUp.setup.PJ)
        {
            bool alreadyThere = false;
            foreach (string name in DialoguesManager.manager.listedialoguesuniques)
            {
                if (name == dialogue)
                {
                    alreadyThere = true;
                }
            }

            if (alreadyThere == false)
            {
                DialoguesManager.manager.listedialoguesuniques.Add(dialogue);
                DialoguesManager.manager.ListDialogues.Add(dialogue);
            }
        }
    }

    [PunRPC]
    public void SetleadPersonally(string nomArmee="")
    {
        // leadPersonally is cleared for a null or empty name, a name no object carries, or an
        // object without a UniteCombattante.
        if (nomArmee != null && nomArmee != "")
        {
            GameObject armee = GameObject.Find(nomArmee);
            if (armee != null && armee.GetComponent<UniteCombattante>())
            {
                UniteCombattante unite = armee.GetComponent<UniteCombattante>();
                leadPersonally = unite;
            }
            else
            {
                leadPersonally = null;
            }
        }
        else
        {
            leadPersonally = null;
        }
    }

    [PunRPC]
    public void SetdeathBio(string bio)
    {
        deathBio = bio;
    }

    [PunRPC]
    public void SetDisarmedUnit(string nom)
    {
        // Both the named object and the conversation instance must exist, using Unity's object
        // truthiness.
        if (GameObject.Find(nom) && DialoguesIntro.conv){
            DialoguesIntro.conv.disarmedUnit = GameObject.Find(nom).GetComponent<UniteCombattante>();
        }
    }

    //register as valid target for drug report
    [PunRPC]
    public void AddToArrestedList()
    {
        // Registers the character in its faction's per-turn list; with no faction nothing is
        // recorded. The same pattern applies to the three lists below, and entries are not
        // de-duplicated.
        if (faction != null)
        {
            faction.pjsArrestedThisTurn.Add(this);
        }
    }

    [PunRPC]
    public void AddToAvoidedEnemyAgentsList()
    {
        if (faction != null)
        {
            faction.pjsAvoidedEnemyThisTurn.Add(this);
        }
    }

    [PunRPC]
    public void AddToEscapedGunFightList()
    {
        if (faction != null)
        {
            faction.pjsEscapedGunFightThisTurn.Add(this);
        }
    }

    [PunRPC]
    public void AddTopjsKilledThisTurn()
    {
        if (faction != null)
        {
            faction.pjsKilledThisTurn.Add(this);
        }
    }

    [PunRPC]
    public void AddDialogueTosubFaction(string dialogue)
    {
        // Delivered only on clients whose reference character shares this subfaction. A
        // new-dialogue check runs at once unless a panel is open.
        if (GameSetUp.setup.PJ.subfaction == subfaction)
        {
            DialoguesManager.manager.ListDialogues.Add(dialogue);
            if (NavigationManager.manager.CheckIfPanelOpen() == false)
            {
                DialoguesManager.manager.verifierSiNouveauDialogue(true);
            }
        }
    }

    public string ResolveCharactersDeadth(string primarycause, bool useDirectlytext = false)
    {
        // Resolves the character's death and returns the narrative text. Its armies are reassigned
        // and its districts rechecked for revolt. If it led its subfaction, the faction drops all
        // enmities and disloyal subfaction members may defect. The character's state is then
        // cleared and broadcast. faction must be non-null.
        string deathdetail = ""; ;
        // With useDirectlytext the cause is used verbatim. Otherwise it is a localization key
        // whose [leader] placeholder takes the localized nom.
        if (useDirectlytext == false)
        {
            deathdetail = I18n.DisplayText(primarycause, true);
            deathdetail = deathdetail.Replace("[leader]", I18n.DisplayText(nom, true));
        }
        else
        {
            deathdetail = primarycause;
        }
        // Leadership is recorded before isDead changes and before anyone leaves; it drives the
        // enmity and defection step further down.
        bool leaderOfSubfaction = false;
        if (faction.GetSubFactionLeader(subfaction) == this)
        {
            leaderOfSubfaction = true;
        }
        // isDead is set before the army loop, so when this character leads an army's faction, case
        // A sees a dead leader and won't hand the army back.
        isDead = true;
        string description = "";
        foreach (UniteCombattante armee in GetListArmies())
        {
            // Army cases, in order. A: loyalty above 75 with a living faction leader; the leader
            // takes the army at 25 less loyalty. B: loyalty above 25, or a faction with no
            // enemies; the army turns rebel at 75. C: the province's first in-game faction is
            // another one; the locally richest faction's leader takes it, or it turns rebel if
            // that faction is its own. D: the richest enemy's leader takes it. Example: 80 goes to
            // the leader at 55, while 50 turns rebel.
            if (armee.loyaute > 75 && armee.faction.GetFactionLeader() != null && armee.faction.GetFactionLeader().isDead == false)
            {
                Debug.Log("case A");
                armee.Controller = armee.faction.GetFactionLeader();
                armee.Tresorier = null;
                armee.loyaute = armee.loyaute - 25;
                if (armee.Controller == null)
                {
                    armee.Controller = SetUpAssociations.setup.RebelLeader;
                    armee.Tresorier = null;
                    armee.faction = SetUpAssociations.setup.Rebels;
                }
                if (PhotonNetwork.IsConnected)
                {
                    armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                    armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
                }
            }
            else if (armee.loyaute > 25 || armee.faction.Enemies.Count == 0)
            {
                Debug.Log("case B");
                description = I18n.DisplayText("LeaderElimineEnCombatTurnedBandit", true);
                description = description.Replace("[army]", armee.GetDisplayedName());
                deathdetail = deathdetail + description;
                armee.Controller = SetUpAssociations.setup.RebelLeader;
                armee.Tresorier = null;
                armee.faction = SetUpAssociations.setup.Rebels;
                armee.loyaute = 75;
                armee.SetApparence();
                if (PhotonNetwork.IsConnected)
                {
                    armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                    armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
                    armee.photonView.RPC("SetApparence", RpcTarget.Others);
                }
            }
            else if (ListManager.manager.GetListInGameFactionsFromProvince(armee.province).Count > 0
                && ListManager.manager.GetListInGameFactionsFromProvince(armee.province)[0] != armee.faction)
            {
                // Reaching here means loyalty is at most 25 and the faction has enemies.
                Debug.Log("case C");
                List<FactionManager> locallywealthiestfaction = ListManager.manager.GetListInGameFactionsFromProvince(armee.province)
                    .OrderByDescending(a => a.CountFactionIncome()).ToList();
                FactionManager wealthiestfaction = locallywealthiestfaction[0];
                if (locallywealthiestfaction[0] == armee.faction)
                {
                    description = I18n.DisplayText("LeaderElimineEnCombatTurnedBandit", true);
                    description = description.Replace("[army]", armee.GetDisplayedName());
                    deathdetail = deathdetail + description;
                    armee.Controller = SetUpAssociations.setup.RebelLeader;
                    armee.Tresorier = null;
                    armee.faction = SetUpAssociations.setup.Rebels;
                    armee.loyaute = 75;
                    armee.SetApparence();
                    if (PhotonNetwork.IsConnected)
                    {
                        armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                        armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
                        armee.photonView.RPC("SetApparence", RpcTarget.Others);
                    }
                }
                else if (wealthiestfaction.GetFactionLeader() != null)
                {
                    description = I18n.DisplayText("LeaderElimineEnCombatTurnedFriend", true);
                    description = description.Replace("[army]", I18n.DisplayText(armee.nom, true));
                    deathdetail = deathdetail + description;
                    armee.Controller = wealthiestfaction.GetFactionLeader();
                    armee.Tresorier = null;
                    armee.SetApparence();
                    // Loyalty rises by 10 and is capped at 100, so 95 becomes 100.
                    armee.loyaute = armee.loyaute + 10;
                    if (armee.loyaute > 100)
                    {
                        armee.loyaute = 100;
                    }
                    if (armee.Controller == null)
                    {
                        armee.Controller = SetUpAssociations.setup.RebelLeader;
                        armee.Tresorier = null;
                        armee.faction = SetUpAssociations.setup.Rebels;
                    }
                    if (PhotonNetwork.IsConnected)
                    {
                        armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                        armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
                        armee.photonView.RPC("SetApparence", RpcTarget.Others);
                    }
                }
            }
            else if (armee.faction.Enemies.Count > 0)
            {
                Debug.Log("case D");
                // The faction's Enemies list is replaced by a copy sorted by income, richest
                // first, and that order stays on the faction after this call.
                armee.faction.Enemies = armee.faction.Enemies.OrderByDescending(a => a.CountFactionIncome()).ToList();
                FactionManager wealthiestfaction = armee.faction.Enemies[0];
                if (wealthiestfaction.GetFactionLeader() != null)
                {
                    description = I18n.DisplayText("LeaderElimineEnCombatTurnedEnemy", true);
                    // The name shown is nomCustom when set, else the localized nomUsage, else the
                    // localized nom.
                    if (armee.nomCustom != "")
                    {
                        description = description.Replace("[army]", armee.nomCustom);
                    }
                    else if (armee.nomUsage != "")
                    {
                        description = description.Replace("[army]", I18n.DisplayText(armee.nomUsage, true));
                    }
                    else
                    {
                        description = description.Replace("[army]", I18n.DisplayText(armee.nom, true));
                    }
                    deathdetail = deathdetail + description;
                    armee.Controller = wealthiestfaction.GetFactionLeader();
                    armee.Tresorier = null;
                    armee.SetApparence();
                    armee.loyaute = armee.loyaute + 10;
                    if (armee.loyaute > 100)
                    {
                        armee.loyaute = 100;
                    }
                    if (armee.Controller == null)
                    {
                        armee.Controller = SetUpAssociations.setup.RebelLeader;
                        armee.Tresorier = null;
                        armee.faction = SetUpAssociations.setup.Rebels;
                    }
                    if (PhotonNetwork.IsConnected)
                    {
                        armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                        armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
                        armee.photonView.RPC("SetApparence", RpcTarget.Others);
                    }
                }
            }
            else
            {
                Debug.Log("case E");
                description = I18n.DisplayText("LeaderElimineEnCombatTurnedBandit", true);
                description = description.Replace("[army]", armee.GetDisplayedName());
                deathdetail = deathdetail + description;
                armee.Controller = SetUpAssociations.setup.RebelLeader;
                armee.Tresorier = null;
                armee.faction = SetUpAssociations.setup.Rebels;
                armee.loyaute = 75;
                armee.SetApparence();
                if (PhotonNetwork.IsConnected)
                {
                    armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                    armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
                    armee.photonView.RPC("SetApparence", RpcTarget.Others);
                }
            }
        }
        foreach (ProvinceSpots district in this.GetListDistricts())
        {
            // Districts are rechecked while this character is still their TaxeCollector.
            district.UpdateCheckRevolte(true);
        }
        // Allies and enemies are pooled and sorted by income. The richest is picked before the
        // enmities below are removed, so it may be a faction that was an enemy.
        List<FactionManager> BestallyOrEnemyFaction = faction.Allies.Concat(faction.Enemies).ToList();
        BestallyOrEnemyFaction = BestallyOrEnemyFaction.OrderByDescending(a => a.CountFactionIncome()).ToList();
        FactionManager richestAlly = null;
        if (BestallyOrEnemyFaction.Count > 0)
        {
            richestAlly = BestallyOrEnemyFaction[0];
        }
        if (leaderOfSubfaction == true)
        {
            foreach(FactionManager enemy in faction.Enemies)
            {
                faction.UnsetEnemies(enemy.nom);
                deathdetail = deathdetail + I18n.DisplayText("LeaderElimineeasedwithfaction", true) + " " + I18n.DisplayText(enemy.nom, true);
            }
            if(richestAlly != null && richestAlly.GetFactionLeader() != null)
            {
                foreach (PnjManager pnj in faction.GetListSubFactionFactionMembers(subfaction))
                {
                    // Each other member of the subfaction who fails TestLoyaute against that
                    // faction, and doesn't lead its own faction, defects to its leader through
                    // SwitchSide, which broadcasts by itself.
                    if (pnj != this && pnj.TestLoyaute(richestAlly) == false && pnj.faction.GetFactionLeader() != pnj)
                    {
                        pnj.SwitchSide(richestAlly.GetFactionLeader());
                        deathdetail = deathdetail + I18n.DisplayText("LeaderElimineSwitchfaction", true) + " " + I18n.DisplayText(pnj.nom, true);
                    }
                }
            }
        }
        // deathBio is assigned after every army and defection line has been appended, so it equals
        // the returned text.
        deathBio = deathdetail;

        Available = false;
        HorsJeu = true;
        Energie = 0;
        Argent = 0;
        Partisans = 0;
        Influence = 0;
        TitlesAndJobs = new List<string>();
        // If this was the client's reference character, the reference moves to whoever
        // GetSubFactionLeader now returns.
        if (this == GameSetUp.setup.PJ && faction.GetSubFactionLeader(subfaction) != null)
        {
            GameSetUp.setup.PJ = faction.GetSubFactionLeader(subfaction);
        }
        if (PhotonNetwork.IsConnected)
        {
            // Online, the dialogue and killed-list RPCs go to All, so this client runs them too.
            // SetisDead goes to Others because the state is already set here. Offline, the two
            // handlers are called directly.
            photonView.RPC("AddDialogueTosubFaction", RpcTarget.All, "CharacterDead");
            photonView.RPC("AddTopjsKilledThisTurn", RpcTarget.All);
            photonView.RPC("SetisDead", RpcTarget.Others, true);
        }
        else
        {
            AddTopjsKilledThisTurn();
            AddDialogueTosubFaction("CharacterDead");
        }
        NavigationManager.manager.pjswitch.RefreshList();
        return deathdetail;
    }

    public string ResolveCharactersExile(string primarycause, bool useDirectlytext = false)
    {
        // Handles exile like a death, with the same text building and leadership check. The
        // character stays Available and out of play, keeps money, partisans and influence, and no
        // member is asked to defect.
        string deathdetail = "";
        if (useDirectlytext == false)
        {
            deathdetail = I18n.DisplayText(primarycause, true);
            deathdetail = deathdetail.Replace("[leader]", I18n.DisplayText(nom, true));
        }
        else
        {
            deathdetail = primarycause;
        }
        bool leaderOfSubfaction = false;
        if (faction.GetSubFactionLeader(subfaction) == this)
        {
            leaderOfSubfaction = true;
        }
        Exiled = true;
        HorsJeu = true;
        Available = true;
        // deathBio is assigned before the enmity lines are appended. It holds only the opening
        // text, while the returned string carries those lines too.
        deathBio = deathdetail;

        foreach (UniteCombattante armee in GetListArmies())
        {
            // Every army goes to its faction's leader with 25 less loyalty, or turns rebel when
            // there is no leader or the leader is this character. Example: loyalty 60 under
            // another leader ends at 35.
            armee.Controller = armee.faction.GetFactionLeader();
            armee.loyaute = armee.loyaute - 25;
            if (armee.Controller == null || armee.Controller == this)
            {
                armee.Controller = SetUpAssociations.setup.RebelLeader;
                armee.Tresorier = null;
                armee.faction = SetUpAssociations.setup.Rebels;
            }
            if (PhotonNetwork.IsConnected)
            {
                armee.photonView.RPC("SetController", RpcTarget.Others, armee.Controller.nom);
                armee.photonView.RPC("SetLoyalty", RpcTarget.Others, armee.loyaute);
            }
        }

        if (leaderOfSubfaction == true)
        {
            foreach (FactionManager enemy in faction.Enemies)
            {
                faction.UnsetEnemies(enemy.nom);
                deathdetail = deathdetail + I18n.DisplayText("LeaderExiledeasedwithfaction", true) + " " + I18n.DisplayText(enemy.nom, true);
            }
        }

        Energie = 0;
        TitlesAndJobs = new List<string>();

        if(this == GameSetUp.setup.PJ && faction.GetSubFactionLeader(subfaction) != null){
            GameSetUp.setup.PJ = faction.GetSubFactionLeader(subfaction);
        }
        if (PhotonNetwork.IsConnected)
        {
            photonView.RPC("AddDialogueTosubFaction", RpcTarget.All, "CharacterDead");
            // Uses the same killed-list entry and dialogue key as a death, with SetisExiled
            // mirroring the state on other clients.
            photonView.RPC("AddTopjsKilledThisTurn", RpcTarget.All);
            photonView.RPC("SetisExiled", RpcTarget.Others, true);
        }
        else
        {
            AddTopjsKilledThisTurn();
            AddDialogueTosubFaction("CharacterDead");
        }
        NavigationManager.manager.pjswitch.RefreshList();
        return deathdetail;
    }
    #endregion

    //Recrutements
    public int CalculateRecruitPrice()
    {
        // Costs 50 plus 25 per member of the character's subfaction; 3 members give 125. Without a
        // faction or subfaction the price stays 50.
        int cost = 50;
        if (faction != null && subfaction != null)
        {
            cost = cost + (faction.GetListSubFactionFactionMembers(subfaction).Count) * 25;
        }
        return cost;
    }

    //calcul du score de placé dans le gouvernement
    public int CountGovernmentPosts()
    {
        // Counts the recognised government's positions whose post appears among this character's
        // titles; faction must be non-null.
        int cpt = 0;
        if(faction.recognizedGovernment != null)
        {
            
            foreach (GovPostManagement foo in faction.recognizedGovernment.GovernmentPositions)
            {
                if (TestSiJob(foo.post) == true)
                {
                    cpt++;
                }
            }
        }
        return cpt;
    }

    public void UnsetGovernmentPosts()
    {
        if (faction.recognizedGovernment != null)
        {
            // Each held post is removed locally and then on other clients.
            foreach (GovPostManagement gov in faction.recognizedGovernment.GovernmentPositions)
            {
                if (TestSiJob(gov.post) == true)
                {
                    RemoveJob(gov.post);
                    if (PhotonNetwork.IsConnected)
                    {
                        photonView.RPC("RemoveJob", RpcTarget.Others, gov.post);
                    }
                }
            }
        }
    }

    public int calculateIncome()
    {
        // Sums TotalRevenues over districts in playable provinces where this character is
        // TaxeCollector, then adds the fixed 3015 tied to the "Beijingfinanceminister" title.
        int income = 0;
        foreach (ProvinceSpots district in ListManager.manager.GetListProvinceSpot())
        {
            if (district.province.playable == true && district.TaxeCollector == this)
            {
                income = income + district.TotalRevenues;
            }
        }
        if (TestSiJob("Beijingfinanceminister"))
        {
            income = income + 3015;
        }
        return income;
    }

    public int CalculateLeadershipScore()
    {
        // Example: generalissimo 25, MainCharacter 10, two titles 6, Influence 350 adds 5, 60,000
        // soldiers adds 5, three armies add 3, for 54. Only armies from GetListArmies count, both
        // for soldiers and for the per-army point.
        int score = 0;
        if (generalissimo == true)
        {
            score = score + 25;
        }
        if (LegendaryCharacter == true)
        {
            score = score + 20;
        }
        if (MainCharacter == true)
        {
            score = score + 10;
        }
        score = score + TitlesAndJobs.Count * 3;
        if (Influence > 300)
        {
            score = score + 5;
        }
        if (Argent > 3000)
        {
            score = score + 5;
        }
        if (Partisans > 100)
        {
            score = score + 5;
        }
        if (GetNumberOfSoldiers() > 100000)
        {
            score = score + 10;
        }else if(GetNumberOfSoldiers() > 50000)
        {
            score = score + 5;
        }
        score = score + GetListArmies().Count;
        return score;
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame, floors Armes, Influence, Partisans and Energie at 0. Argent and Loyaute are
        // not clamped here.
        if(this.Armes < 0)
        {
            Armes = 0;
        }
        if (this.Influence < 0)
        {
            Influence = 0;
        }
        if (this.Partisans < 0)
        {
            Partisans = 0;
        }
        if (this.Energie < 0)
        {
            Energie = 0;
        }
    }
}
