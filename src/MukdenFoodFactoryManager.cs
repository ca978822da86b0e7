/*
 * Each frame shows the spot at defaultsize when its owner has MukdenFoodFactory and is the
 * player's faction, else hides it with zero x and y scale.
 */
using UnityEngine;

public class MukdenFoodFactoryManager : MonoBehaviour
{
	public ProvinceSpots spot;
	public Transform spotTransform;
	public Vector3 defaultsize;



	void Start()
	{
	}


	void Update()
	{
		if (spot.owner.MukdenFoodFactory && spot.owner == GameSetUp.setup.PJ.faction)
		{
			spotTransform.localScale = defaultsize;
		}
		else
		{
			spotTransform.localScale = new Vector3(0, 0, 1);
		}

	}
}
