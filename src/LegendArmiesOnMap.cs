using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map legend that shows only on the turn this object first sees, and while the map has a positive
/// scale.
/// </summary>
public class LegendArmiesOnMap : MonoBehaviour
{
    public Transform ChinaMap;
    private int firstturn;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameSetUp.setup)
        {
            // Zero means the start turn is not yet recorded; the first turn read from the setup
            // becomes the reference.
            if (firstturn == 0)
            {
                firstturn = GameSetUp.setup.Turn;
            }
            // Once deactivated, Update no longer runs, so the legend does not come back on its
            // own.
            if (ChinaMap.localScale.x <= 0 || GameSetUp.setup.Turn > firstturn)
            {
                gameObject.SetActive(false);
            }
            else if (GameSetUp.setup.Turn == firstturn)
            {
                gameObject.SetActive(true);
            }
        }
    }

    
}
