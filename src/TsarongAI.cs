using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component with no behaviour yet; Start and Update are empty.
/// </summary>
public class TsarongAI : MonoBehaviour
{



  
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
