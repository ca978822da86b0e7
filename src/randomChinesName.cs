/*
 * Builds random names from a surname array and a given-name array. changeName stores the result on
 * the character manager and shows it in the label. SetRandomPlayeeName returns a name with a
 * numeric suffix and does not store it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class randomChinesName : MonoBehaviour
{
    public TextMeshProUGUI texteNom;
    public Button BtnShuffleNames;
    // Start is called before the first frame update
    void Start()
    {
        if (BtnShuffleNames!=null)
        {
            // The shuffle button is wired only when one is assigned.
            BtnShuffleNames.onClick.AddListener(changeName);
        }
    }

    public void changeName()
    {

        string[] noms = new string[]{
            "Wang", "Li", "Zhang", "Liu", "Chen", "Yang", "Huang", "Zhao", "Wu", "Zhou", "Ma"
        };
        string[] prenoms = new string[]{"Ai", "Aiguo", "Bai", "Bingwen", "Bo", "Bohai", "Bojing",
            "Bolin", "Boqin", "Chang", "Changing", "Changpu", "Chao", "Chen", "Cheng", "Chonglin",
            "Chuanli", "Da", "Delun", "Deming", "Dingxiang", "Dong", "Donghai", "Duyi", "Enlai",
            "Fa", "Fan", "Fang", "Shunyuan", "You", "Zhiqiang", "Zhaohui","Zhen","Qiqiang","Guozhi","Jingguo","Jiang","Liqing","Hong"};
        // Random.Range with ints excludes the maximum, so 0 to 10 covers all 11 surnames. The last
        // surname is kept only when Spiritualite is "musulman". Otherwise index 10 becomes 0, so
        // the first surname comes up 2 times in 11.
        int i = Random.Range(0, 11);
        if (i==10 && CharacterManager.manager.Spiritualite!="musulman")
        {
            i = 0;
        }
        // 0 to 38 covers exactly the 39 given names, so adding a name means raising this bound.
        int j = Random.Range(0, 39);
        CharacterManager.manager.nom = noms[i] + " " + prenoms[j];

        texteNom.text = CharacterManager.manager.nom;
    }

    public string SetRandomPlayeeName()
    {
        string[] noms = new string[]{
                "Wang", "Li", "Zhang", "Liu", "Chen", "Yang", "Huang", "Zhao", "Wu", "Zhou", "Ma"
            };
        string[] prenoms = new string[]{"Ai", "Aiguo", "Bai", "Bingwen", "Bo", "Bohai", "Bojing",
                    "Bolin", "Boqin", "Chang", "Changing", "Changpu", "Chao", "Chen", "Cheng", "Chonglin",
                    "Chuanli", "Da", "Delun", "Deming", "Dingxiang", "Dong", "Donghai", "Duyi", "Enlai",
                    "Fa", "Fan", "Fang", "Shunyuan", "You", "Zhiqiang", "Zhaohui","Zhen","Qiqiang","Guozhi","Jingguo","Jiang","Liqing","Hong"};
        // Unlike changeName, this method applies no Spiritualite check, so all 11 surnames are
        // equally likely.
        int i = Random.Range(0, 11);
        int j = Random.Range(0, 39);
       // The suffix runs from 0 to 9998 after an underscore, so the same full name can still come
       // up twice.
       return noms[i] + " " + prenoms[j] + "_" + Random.Range(0, 9999).ToString();

    }




    // Update is called once per frame
    void Update()
    {
        
    }
}
