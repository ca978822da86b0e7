using UnityEngine;
using TMPro;
/// <summary>
/// Floating status text that rises and destroys itself.
/// </summary>
public class CombatStatus : MonoBehaviour
{
    public Transform combatStatustransform;
    public TextMeshPro TexteInfo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float speed = 0.111f;
        // Moves 0.111 units per second, so a start at y 0 takes about 27 seconds to reach y 3.
        float step = speed * Time.deltaTime;

        Vector3 target = new Vector3(0f, 3f, 0f);

        combatStatustransform.localPosition = Vector3.MoveTowards(combatStatustransform.localPosition, target, step);

        // The object is destroyed once it reaches y 3; its x and z also drift toward zero.
        if (combatStatustransform.localPosition.y >= 3f)
        {
            Destroy(this.gameObject);
        }
    }
}
