using UnityEngine;
using TMPro;

public class WhiteRussiansReportOnMap : MonoBehaviour
{
    public ProvinceSpots district;

    public Vector3 DefaultSize;

    /// <summary>
    /// Visible scale of the marker. Update hides it by setting the scale to zero.
    /// </summary>
    private const float Xs = 0.25f;
    private const float Ys = 0.25f;

    // Start is called before the first frame update
    void Start()
    {
        DefaultSize = new Vector3(Xs, Ys, 1f);
    }
    void OnMouseDown()
    {
        //Si la fenêtre de jeu n'est pas déjà ouverte
        if (NavigationManager.manager.CheckIfPanelOpen() == false && NavigationManager.manager.over_UI_Btn == false)
        {
            SoundManager.manager.MakeLightSwitchSound();
            GameSetUp.setup.HeadOnPanel.SetActive(true);

            GameSetUp.setup.zoneTexteHeadOnTitle.text = I18n.DisplayText("WhiteRussiansRiskheadontitle", true);
            GameSetUp.setup.zoneTexteHeadOnDescription.text = I18n.DisplayText("WhiteRussiansRiskheadondescription", true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The marker appears only when the district has at least 1000 bandits and at least 1000
        // bandit guns.
        if (district.BanditGuns >= 1000 && district.Bandits >= 1000)
        {
            this.gameObject.transform.localScale = DefaultSize;
        }
        else
        {
            this.gameObject.transform.localScale = new Vector3(0f, 0f, 1f);
        }
    }
}
