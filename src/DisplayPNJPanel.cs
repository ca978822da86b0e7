/*
 * Fills the character detail panel for one non-player character and builds that character's action
 * buttons. DisplayInfosLeftPanel is the entry point: it shows the panel, writes localized labels,
 * the portrait, the faction logo and colour-coded stats, then calls instantiateBtns.
 * instantiateBtns clears old buttons and picks which prefab buttons apply from the player's
 * energy, the relation and honour. It then clones each one, and AjustActionBtnsPos parents every
 * clone to PanelAction and stacks it under the previous one, using posX and posY as a shared
 * cursor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using TMPro;
using Photon.Pun;

#pragma warning disable 0108

public class DisplayPNJPanel : MonoBehaviour
{
    /// <summary>
    /// Static handle to this panel, assigned in Start, so it stays null until this object's Start
    /// has run.
    /// </summary>
    public static DisplayPNJPanel manager;

    public GameObject PnjPanel;

    public Image IconPNJ, IconFaction;

    public TextMeshProUGUI zoneTexteNomPNJ, zoneTexteTraitsPNJ, zoneTexteProvincePNJ, zoneTexteClasseSocialePNJ;

    public TextMeshProUGUI zoneTexteReligionPNJ, zoneTexteEducationPNJ;


    public TextMeshProUGUI zoneTexteRelationsPNJ, zoneTexteCompatibilitePNJ, zoneTexteFactionPNJ, zoneTexteHonneurPNJ;
    public TextMeshProUGUI zoneTextePartisansPNJ, zoneTexteBioPNJ;



    [Header("Boutons action a instancier"), Space(10)]
    public TextMeshProUGUI TexteInfoPanelActions;
    public GameObject PanelAction;
    /// <summary>
    /// Rebuilt on every call to instantiateBtns; holds the prefab buttons chosen for the current
    /// character, not their clones.
    /// </summary>
    public List<GameObject> ListeActions;
    /// <summary>
    /// posX and posY are the placement cursor for the next cloned button in PanelAction's local
    /// space; instantiateBtns resets them and AjustActionBtnsPos moves them down.
    /// </summary>
    [Space(5)]
    public float posX;
    public float posY;
    [Space(5)]
    public GameObject BtnActionSupport, BtnActionSurveiller;

    // Use this for initialization
    void Start()
    {
        manager = this;
    }

    public void DisplayInfosLeftPanel(PnjManager pnj)
    {
        // Hands the shown character to the shared DialoguesActions.conv object before the panel is
        // filled.
        DialoguesActions.conv.pnj = pnj;


        //on active le pnj panel
        PnjPanel.SetActive(true);

        //sprite
        IconPNJ.sprite = pnj.icone;

        //on change le logo de faction
        IconFaction.sprite = pnj.GetFactionLogo();

        //textes
        zoneTexteNomPNJ.text = I18n.DisplayText(pnj.nom);
        zoneTexteProvincePNJ.text = I18n.DisplayText("province") + ": " + I18n.DisplayText(pnj.province.nom);
        zoneTexteClasseSocialePNJ.text = I18n.DisplayText("milieu") + ": " + I18n.DisplayText(pnj.MilieuSocial);
        zoneTexteEducationPNJ.text = I18n.DisplayText("education") + ": " + I18n.DisplayText(pnj.Education);
        zoneTexteReligionPNJ.text = I18n.DisplayText("spiritualite") + ": " + I18n.DisplayText(pnj.Spiritualite);
        // Traits, and the player relations below, are inserted as PnjManager returns them, without
        // passing through I18n.DisplayText like the other values.
        zoneTexteTraitsPNJ.text = I18n.DisplayText("personnalite") + ": " + pnj.GetListTraits();
        zoneTexteBioPNJ.text = "<b>" + I18n.DisplayText("biography") + ":</b>\n " + I18n.DisplayText(pnj.biographie);

        zoneTexteRelationsPNJ.text = I18n.DisplayText("relationsJoueur") + ": " + pnj.GetTextRelationsPJ();

        //compatibilite PJ
        if (pnj.GetCompatibility(false) >= 2)
        {
            // A compatibility of 2 or more is drawn in yellow with an extra translated remark; 3
            // gives the yellow line, while 1 falls to the plain line. GetCompatibility(false) is
            // called again for each text.
            zoneTexteCompatibilitePNJ.text = "<color=#FBFF21>" + I18n.DisplayText("atomescrochus") + ": " + pnj.GetCompatibility(false).ToString() + " " + I18n.DisplayText("faitpourentente") + "</color>";
        }
        else
        {
            zoneTexteCompatibilitePNJ.text = I18n.DisplayText("atomescrochus") + ": " + pnj.GetCompatibility(false).ToString();
        }

        //faction 
        zoneTexteFactionPNJ.text = I18n.DisplayText(pnj.faction.nom);

        //honneur
        if (pnj.Honneur >= 500)
        {
            // Honour picks one of three styles: 500 and up is yellow, 100 to 499 is green, and
            // anything lower is plain; 250, for example, fails the first test and is shown in
            // green.
            zoneTexteHonneurPNJ.text = I18n.DisplayText("Honneur") + ": <color=#FBFF21>" + pnj.Honneur.ToString() + "</color>";
        }
        else if (pnj.Honneur >= 100)
        {
            zoneTexteHonneurPNJ.text = I18n.DisplayText("Honneur") + ": <color=#399E17>" + pnj.Honneur.ToString() + "</color>";
        }
        else
        {
            zoneTexteHonneurPNJ.text = I18n.DisplayText("Honneur") + ": " + pnj.Honneur.ToString();
        }

        //Partisans
        if (pnj.Partisans >= 100)
        {
            // Same three-tier scheme with lower thresholds: 100 and up is yellow, 10 to 99 is
            // green, and below 10 is plain.
            zoneTextePartisansPNJ.text = I18n.DisplayText("Partisans") + ": <color=#FBFF21>" + pnj.Partisans.ToString() + "</color>";
        }
        else if (pnj.Partisans >= 10)
        {
            zoneTextePartisansPNJ.text = I18n.DisplayText("Partisans") + ": <color=#399E17>" + pnj.Partisans.ToString() + "</color>";
        }
        else
        {
            zoneTextePartisansPNJ.text = I18n.DisplayText("Partisans") + ": " + pnj.Partisans.ToString();
        }

        // Buttons are rebuilt last, after all text, so each display of a character replaces the
        // previous set.
        instantiateBtns(pnj);

    }

    void instantiateBtns(PnjManager pnj)
    {

        // Removes every object in the scene tagged FileToClean, wherever it sits, before new
        // buttons are cloned.
        foreach (GameObject child in GameObject.FindGameObjectsWithTag("FileToClean"))
            GameObject.Destroy(child);

        ListeActions = new List<GameObject>();
        posX = -129.5f;
        // The first button lands at (-129.5, 335) in PanelAction's local space; each later one
        // sits 112 lower.
        posY = 210 + 125;

        // With no energy left, only the explanatory message is shown and the list stays empty, so
        // no buttons appear.
        if (CharacterManager.manager.Energie <= 0)
        {
            TexteInfoPanelActions.text = I18n.DisplayText("textepluspointsaction");
        }
        else
        {
            TexteInfoPanelActions.text = "";

            //si le joueur a une relation assez bonne et que le pnj a l'honneur suffisant pour influencer le panel
            if (pnj.relationsPersonnage > -25 && pnj.Honneur > CharacterManager.manager.Honneur)
            {
                // Support is offered when the relation with the player is above -25 and this
                // character's honour is strictly higher than the player's; a relation of exactly
                // -25, or equal honour, excludes it.
                ListeActions.Add(BtnActionSupport);
            }

            //surveiller
            if (CharacterManager.manager.Energie >= 3)
            {
                // Watching needs at least 3 energy, so with 1 or 2 energy only Support can appear.
                ListeActions.Add(BtnActionSurveiller);
            }
        }



        GameObject g;
        foreach (GameObject item in ListeActions)
        {
            // Clones are created at the world origin and only placed once AjustActionBtnsPos
            // reparents them.
            g = Instantiate(item, new Vector3(0, 0, 0), Quaternion.identity);
            AjustActionBtnsPos(g);

        }

    }

    void AjustActionBtnsPos(GameObject btn)
    {
        // Instantiate copies the active state of its source, so the clone is switched on
        // explicitly.
        btn.SetActive(true);
        btn.transform.SetParent(PanelAction.transform);
        // localPosition is set after SetParent, so the position is read in PanelAction's space and
        // overrides the world position kept by reparenting.
        btn.GetComponent<RectTransform>().localPosition = new Vector3(posX, posY, 0);

        // Moves the cursor down one slot, so two buttons end up at y 335 and y 223.
        posY -= 112;
    }


    // Update is called once per frame
    void Update()
    {
    }
}
