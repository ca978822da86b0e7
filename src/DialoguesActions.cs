using System.Reflection;
using UnityEngine;

/// <summary>
/// Router of the action dialogues (DialoguesManager.ChoixAiguillageAction, and the queued move and
/// attack dialogues of ChoixAiguillage). Holds the targets that the panels pick for the actions.
/// </summary>
public class DialoguesActions : MonoBehaviour
{
    public static DialoguesActions conv;

    public GameObject ObjetChoixA;
    public GameObject ObjetChoixB;
    public GameObject ObjetChoixC;

    // cibles des actions, posées par les panneaux avant l'ouverture du dialogue
    public UniteCombattante ActiveUnit;
    public ProvinceSpots ActiveDistrict;
    public PnjManager ActivePnj;
    public PnjManager pnj;
    public Province ActiveProvince;
    public AssociationManager ActiveAssociation;
    public FactionManager ActiveFaction;
    public GovernmentManager ActiveGovernment;
    public Operation ActiveOperation;
    public Province ActiveOperationDestination;
    public string ActiveTown;

    public GameObject PrefabCreerDissensions;
    public GameObject PrefabEntrisme;

    void Start()
    {
        conv = this;
    }

    /// <summary>
    /// Node "" is the first step: the ActionsManager method named like the dialogue runs for the
    /// player's character and the active target of its type; it writes the texts and the buttons.
    /// Any other node is a choice: the dialogue closes and the next queued dialogue opens.
    /// </summary>
    public void AiguillageConversation()
    {
        DialoguesManager dm = DialoguesManager.manager;
        PnjManager PJ = GameSetUp.setup.PJ;
        string nom = dm.nomConversationEnCours;

        ObjetChoixA = dm.ObjetChoixA;
        ObjetChoixB = dm.ObjetChoixB;
        ObjetChoixC = dm.ObjetChoixC;

        // "fin", "finHideMoveDialogues" and the follow-up nodes the methods set (their own step is not in the code)
        if (!string.IsNullOrEmpty(dm.codeNoeudConversation))
        {
            if (dm.codeNoeudConversation == "finHideMoveDialogues")
            {
                PlayerPrefs.SetInt(nom == "AttaqueDistrict" ? "CombatsDialogues" : "MoveDialogues", 1);
            }
            dm.codeNoeudConversation = "";
            dm.CloseDialogue();
            if (dm.typeDialogue == "Liste")
            {
                dm.numeroDialogue++;
            }
            dm.verifierSiNouveauDialogue();
            return;
        }

        dm.DesactivateInfobulles();
        dm.codeNoeudConversationA = "fin";
        dm.codeNoeudConversationB = "fin";
        dm.codeNoeudConversationC = "fin";

        MethodInfo action = typeof(ActionsManager).GetMethod(nom, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (action != null && action.ReturnType == typeof(string))
        {
            object[] arguments = System.Array.ConvertAll(action.GetParameters(), p => Cible(p, action));
            action.Invoke(ActionsManager.manager, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
        else if (nom == "allerCanton" || nom == "EmbarquerPourCanton")
        {
            ActionsManager.manager.Voyager(PJ, ActionsManager.manager.Canton);
        }
        else if (nom == "allershanghai")
        {
            ActionsManager.manager.Voyager(PJ, ActionsManager.manager.Shanghai);
        }
        else if (nom == "CreatePropagandaShanghai")
        {
            ActionsManager.manager.CreateShanghaiPropagandaOffice(PJ, ActiveAssociation);
        }
        else // dialogueActionJouerTigreCouche, pjcree_prisecanton1920*, SoutenirPNJ, SurveillerPNJ: a text and a closing choice
        {
            dm.TextePrincipal.text = I18n.DisplayText(nom);
            dm.TexteChoixB.text = I18n.DisplayText(nom + "Btn");
            ObjetChoixA.SetActive(false);
            ObjetChoixB.SetActive(true);
            ObjetChoixC.SetActive(false);
        }
    }

    // argument of an action method, picked by its type among the active targets
    object Cible(ParameterInfo p, MethodInfo action)
    {
        System.Type type = p.ParameterType;
        if (type == typeof(PnjManager)) return p.Position == 0 ? GameSetUp.setup.PJ : (ActivePnj != null ? ActivePnj : pnj);
        if (type == typeof(FactionManager)) return p.Position == 0 ? GameSetUp.setup.PJ.faction : ActiveFaction;
        if (type == typeof(AssociationManager)) return ActiveAssociation;
        if (type == typeof(ProvinceSpots)) return ActiveDistrict;
        if (type == typeof(UniteCombattante)) return ActiveUnit;
        if (type == typeof(GovernmentManager)) return ActiveGovernment;
        if (type == typeof(Operation)) return ActiveOperation;
        if (type == typeof(Province)) return ProvinceCible(action);
        return p.DefaultValue;
    }

    // the province of the panel the action was picked in
    Province ProvinceCible(MethodInfo action)
    {
        NavigationManager nav = NavigationManager.manager;
        System.Type[] types = System.Array.ConvertAll(action.GetParameters(), p => p.ParameterType);
        if (System.Array.IndexOf(types, typeof(Operation)) >= 0) return ActiveOperationDestination;
        if (ActiveAssociation != null && (System.Array.IndexOf(types, typeof(AssociationManager)) >= 0 || nav.AssociationPanel.activeSelf)) return ActiveAssociation.localization;
        if (ActiveDistrict != null && nav.districtPanelManager.gameObject.activeSelf) return ActiveDistrict.province;
        if (ActiveUnit != null && nav.armydetail.gameObject.activeSelf) return ActiveUnit.province;
        if (ActionsManager.manager.provincepanel.gameObject.activeSelf) return ActionsManager.manager.provincepanel.activeProvince;
        return ActiveProvince;
    }
}
