/*
 * Fills the operation panel for activeOperation, which must be set before Setup runs. Setup writes
 * the title, progress, faction names and logos. It then sorts the children of ListeTroupes into
 * attacker and defender lists and builds one small army button per unit. Buttons from the previous
 * Setup are destroyed first, so reopening the panel does not stack them. posX and posY serve as a
 * layout cursor that the build loop moves between calls to the positioning helpers.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OperationPanelManager : MonoBehaviour
{
    public Operation activeOperation;

    [Header("Affichage des données")]
    [Space(10)]

    public TextMeshProUGUI zoneTitre;
    public TextMeshProUGUI zoneProgression;
    public Image logoFactionAttaquant;
    public Image logoFactionDefenseur;
    public TextMeshProUGUI attaquantFactionName;
    public TextMeshProUGUI defenseurFactionName;
    public Image minilogoFactionAttaquant;
    public Image minilogoFactionDefenseur;

    [Space(10)]
    public Sprite LogoKMT;
    public Sprite LogoPCC;
    public Sprite LogoWarlords;

    [Header("Gestion des Prefabs")]
    [Space(10)]

    public ArmyPanel armyPanel;
    public float posX;
    public float posY;
    public Transform attaquantForces;
    public Transform defenseurForces;
    public GameObject ArmyPrefab;

    [Header("Listes de données")]
    [Space(10)]

    public Transform ListeTroupes;
    public List<UniteCombattante> ListeAttaquants;
    public List<UniteCombattante> ListeDefenseurs;

    private List<GameObject> armyButtons = new List<GameObject>();

    private void Start()
    {
        
    }

    /// <summary>
    /// Faction names are read directly, so both factions must be non-null here, although
    /// GetFactionLogo accepts null. Rewriting the names on every call also clears a no-unit suffix
    /// left by an earlier call.
    /// </summary>
    public void Setup()
    {
        zoneTitre.text = I18n.DisplayText(activeOperation.Goal.nom, true) + " " + I18n.DisplayText("offensive", true);
        zoneProgression.text = activeOperation.progression.ToString() + "%";
        logoFactionAttaquant.sprite = GetFactionLogo(activeOperation.ownerFaction);
        logoFactionDefenseur.sprite = GetFactionLogo(activeOperation.defenderFaction);
        attaquantFactionName.text = I18n.DisplayText(activeOperation.ownerFaction.nom, true);
        defenseurFactionName.text = I18n.DisplayText(activeOperation.defenderFaction.nom, true);
        minilogoFactionAttaquant.sprite = GetFactionLogo(activeOperation.ownerFaction);
        minilogoFactionDefenseur.sprite = GetFactionLogo(activeOperation.defenderFaction);

        // The lists must be rebuilt before InstantiateArmies iterates them.
        populateTroopsLists();
        InstantiateArmies();
        

    }

    /// <summary>
    /// Each child of ListeTroupes is expected to carry a UniteCombattante. Units in this operation
    /// go to the attackers for the owner faction and to the defenders for the defender faction; all
    /// other units are ignored.
    /// </summary>
    private void populateTroopsLists()
    {
        ListeAttaquants = new List<UniteCombattante>();
        ListeDefenseurs = new List<UniteCombattante>();
        foreach (Transform unit in ListeTroupes)
        {
            UniteCombattante uniteCombattante = unit.GetComponent<UniteCombattante>();
            if (activeOperation.ownerFaction == uniteCombattante.faction && uniteCombattante.operation == activeOperation)
            {
                ListeAttaquants.Add(uniteCombattante);
            }
            else if (activeOperation.defenderFaction == uniteCombattante.faction && uniteCombattante.operation == activeOperation)
            {
                ListeDefenseurs.Add(uniteCombattante);
            }
        }
    }

    /// <summary>
    /// A null faction falls back to LogoWarlords.
    /// </summary>
    private Sprite GetFactionLogo(FactionManager faction)
    {
        Sprite logo = LogoWarlords;
        if (faction != null) { logo = faction.logo; }
        return logo;
    }

    private void InstantiateArmies()
    {
        foreach (GameObject btn in armyButtons)
        {
            if (btn != null) { Destroy(btn); }
        }
        armyButtons.Clear();

        // Initialisation
        posX = -95f;
        // Layout origin in the container's local space, so the first button sits at (-95, -78).
        posY = -78f;

        //Création des armées pour les attaquants
        GameObject go;
        int nbArmAtt = 0;
        int nbArmDef = 0;
        // Cas particulier : aucune armée attaquante
        if (ListeAttaquants.Count <= 0)
        {
            // The suffix is appended to the name written in Setup; defenders have no matching
            // message.
            attaquantFactionName.text += " " + I18n.DisplayText("nounit", true);
           
        }
        else
        {
            foreach (UniteCombattante unit in ListeAttaquants)
            {
                
                    go = Instantiate(ArmyPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
                    armyButtons.Add(go);
                    nbArmAtt++;



                    //On ajuste Pos à Attaquants Forces
                    AjustAttaquantsBtnsPos(go);
                    // The unit and the panel are assigned before SetUp is called on the button.
                    go.gameObject.GetComponent<SetUpBtnArmeeSmall>().unit = unit;
                    go.gameObject.GetComponent<SetUpBtnArmeeSmall>().armypanel = armyPanel;
                    go.gameObject.GetComponent<SetUpBtnArmeeSmall>().SetUp();

                    // Buttons step 80 to the right, so the first seven land at x -95, -15, 65,
                    // 145, 225, 305 and 385 on y -78. After the seventh, the cursor jumps to (-95,
                    // -182), where the eighth starts the second row. Only a count of exactly seven
                    // wraps, so buttons after the fourteenth keep extending the second row.
                    if (nbArmAtt == 7)
                    {
                        posX = -95f;
                        posY = -182f;
                    }
                    else
                    {
                        posX += 80f;
                    }

                }
            }
            
        

        //Création des armées pour les défenseurs

        posX = -95f;
        // The cursor is reset so that defender buttons use the same grid, counted separately.
        posY = -78f;
        foreach (UniteCombattante unit in ListeDefenseurs)

        {
            go = Instantiate(ArmyPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity);
            armyButtons.Add(go);
            nbArmDef++;

            //On ajuste Pos à Défenseurs Forces
            AjustDefenseursBtnsPos(go);
            go.gameObject.GetComponent<SetUpBtnArmeeSmall>().unit = unit;
            go.gameObject.GetComponent<SetUpBtnArmeeSmall>().armypanel = armyPanel;
            go.gameObject.GetComponent<SetUpBtnArmeeSmall>().SetUp();

            if (nbArmDef == 7)
            {
                posX = -95f;
                posY = -182f;
            }
            else
            {
                posX += 80f;
            }
        }
    }

    /// <summary>
    /// The button is parented first so that posX and posY are taken relative to attaquantForces.
    /// </summary>
    private void AjustAttaquantsBtnsPos(GameObject btn)
    {
        btn.transform.SetParent(attaquantForces.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0f);
    }

    private void AjustDefenseursBtnsPos(GameObject btn)
    {
        btn.transform.SetParent(defenseurForces.transform);
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0f);
    }

    private void ToggleOffAllArmiesBtns()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
