/*
 * Each frame, shows the Hong Kong strike damage count and makes its holder visible only while
 * damages are positive and the strike committee is on strike with vitality left.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine.EventSystems;

public class HKStrikeDisplayCounter : MonoBehaviour {

    public TMPro.TextMeshPro zoneScore;
    public GameObject scoreholder;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
         if (VictoryManager.manager.HongKongStrikeDamages > 0 && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.enGreve && SetUpAssociations.setup.GuangzhouHongkongStrikeCommittee.vitalite>0){
            zoneScore.text = VictoryManager.manager.HongKongStrikeDamages.ToString();
            scoreholder.transform.localScale = new Vector3(0.33f,0.33f,1);
        }
        else {

            // Zero x and y scale hides the holder; the label text is left as it was.
            scoreholder.transform.localScale = new Vector3(0,0,1);
        }
    }
}
