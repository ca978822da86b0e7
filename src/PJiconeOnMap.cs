/*
 * Each frame, copies the player character's icon sprite onto a renderer and places an icon object
 * on the sprite of the character's current location, shifted diagonally for towns.
 */
using UnityEngine;

public class PJiconeOnMap : MonoBehaviour
{
    public GameObject Icon;
    public SpriteRenderer ImageIcon;

    void Start()
    {

    }

    void Update()
    {



        ImageIcon.sprite = GameSetUp.setup.PJ.icone;
        // With no location set, only the sprite updates and the icon stays where it was last
        // placed.
        if (GameSetUp.setup.PJ.Localisation != null)
        {
            float X = GameSetUp.setup.PJ.Localisation.provinceSR.transform.position.x;
            float Y = GameSetUp.setup.PJ.Localisation.provinceSR.transform.position.y;
            if (!GameSetUp.setup.PJ.Localisation.isTown)
            {
                Icon.transform.position = new Vector2(X, Y);
            }
            else
            {
                // A town at (2, 3) puts the icon at (2.1, 3.1).
                Icon.transform.position = new Vector2(X + 0.1f, Y + 0.1f);
            }
        }
    }
}
