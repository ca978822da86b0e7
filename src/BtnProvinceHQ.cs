using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the district HQ for a playable province.
/// </summary>
public class BtnProvinceHQ : MonoBehaviour
{
    public Button Btn;
    public DistrictHQManager provinceHQ;
    // Start is called before the first frame update
    void Start()
    {
        Btn.onClick.AddListener(SetPanel);
    }

    void SetPanel()
    {
        
        Province cetteprov = DialoguesActions.conv.ActiveProvince;
        // Falls back to the player's location when no province is active or the active one is not
        // playable; nothing opens if neither is playable.
        if(cetteprov == null || !cetteprov.playable){
            cetteprov = GameSetUp.setup.PJ.Localisation;
        }

        if(cetteprov != null && cetteprov.playable){
            provinceHQ.SetListCharacters(cetteprov);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
