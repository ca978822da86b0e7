/*
 * Keeps the inspector-assigned data that victory checks read: faction and province references,
 * flags and counters for special conditions, and the end-screen UI. Start publishes the instance
 * through the static field and wires the continue button.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class VictoryManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started; if several instances
    /// exist, the last one to start overwrites it.
    /// </summary>
    public static VictoryManager manager;
    public int VP;

    [Space(3)]
    public TextMeshProUGUI zoneTexteMap;

    public TextMeshProUGUI zoneTexteEcranFinal, zoneTitreEcranFinal;

    [Header("Factions")]
    [Space(10)]
    public FactionManager GMD, Communists, FactionWuPeifu, FactionSunChuanfang, FactionFengtien, factionBandeVerte, factionJapan,
      factionUK, FactionOldGuangxiClique, FactionShenHongying, FactionNewGuangxiClique, FactionYunnan,
      FactionGuizhou, FactionChenJiongming, FactionfactionDengBenYin, FactionYangXimin, FactionTangShengzhi, FactionShanxiClique,
      FactionCliqueZhili, FactionZhejiang, FactionLeftGMD, FactionSpiritSoldiers, FactionMaQi, FactionMaFuxiang, FactionMaAnliang, Guominjun, Anguojun;

    [Header("Useful Provinces to check VC")]
    [Space(10)]
    public Province Shanghai, Guangxi, Hunan, Sichuan, Shanxi, Zhejiang, Xinjiang;

    [Header("Variables spéciales de victoire")]
    [Space(10)]
    public bool ShanghaiUprisingSuccess;
    public bool ShanghaiCCPWinMassacre;
    [Space(5)]
    public bool CantonUprisingSuccess;
    [Space(5)]
    public int HongKongStrikeDamages;
    [Space(5)]
    public int WhiteRaids, GologRaid;
    [Space(5)]
    public int ConsecutiveVictoryTurns;
    [Space(5)]
    public List<ProvinceSpots> ligneHankowAnyang;
    [Space(5)]
    public GameObject ContinueBtn;
    [Space(5)]
    public Button continueBtn;
    [Space(5)]
    public Image VCscreenImage;
    private bool endgamecheat;

    private void Start()
    {
        manager = this;
        // The listener is registered once here, so every later click runs Continue; whatever its
        // state in the scene, the button object ends up hidden.
        ContinueBtn.SetActive(true);
        continueBtn.onClick.AddListener(Continue);
        ContinueBtn.SetActive(false);
    }
}
