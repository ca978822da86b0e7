/*
 * Sets a TextMeshPro label's text at Start from I18n.Fields using its TextId.
 */
using UnityEngine;
using TMPro;

public class I18nTextTranslator : MonoBehaviour
{
    public bool isUI = true;

    public string TextId;
    public TextMeshProUGUI zoneTexte;

    public TextMeshPro zoneTexteMonde;

    void Start()
    {
        AfficheTexte();
    }

    private void Awake()
    {
    }


    void AfficheTexte()
    {

        // The direct indexer throws for an absent id, with no backup fallback or placeholder
        // substitution.
        if (isUI)
        {

            zoneTexte.text = I18n.Fields[TextId];


        }

        else
        {

            zoneTexteMonde.text = I18n.Fields[TextId];


        }
    }

    void Update(){}
}
