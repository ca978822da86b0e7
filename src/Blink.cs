/*
 * Flashes obj by switching its scale between fullSize and zero every waitTime seconds, in a
 * coroutine that MakeBlink starts once at a time. In a game, flashing stops when the turn changes,
 * after maxIteration + 1 cycles, or when isblinking is cleared, and paused time counts no cycles.
 * It ends with obj at zero scale and isblinking false.
 */
using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour {

	public GameObject obj;
	public bool isblinking = false;
	public float waitTime = 1.5f;
	public int maxIteration = 32;
	public bool blinkAtStart = false;
	public float fullSize = 2f;

	void Start () {
		if(blinkAtStart)
		{
			MakeBlink ();
		}
	}

	public void MakeBlink()
	{
        // The isblinking guard prevents overlapping coroutines, and the active check avoids
        // starting a coroutine on an inactive object, which Unity refuses.
        if (!isblinking && gameObject.activeInHierarchy)
			StartCoroutine ("AnimBlink");
	}

	public IEnumerator AnimBlink()
    {
		isblinking = true;

		int iteration = 0;

        if (GameSetUp.setup)
        {
            int TurnSetter = GameSetUp.setup.Turn;

            // With the defaults this is up to 33 cycles of 3 seconds each, about 99 seconds.
            while (TurnSetter == GameSetUp.setup.Turn && iteration <= maxIteration)
            {
                if (NavigationManager.manager && !NavigationManager.manager.pause)
                {
                    obj.transform.localScale = new Vector3(fullSize, fullSize, obj.transform.localScale.z);
                    yield return new WaitForSeconds(waitTime);

                    obj.transform.localScale = new Vector3(0, 0, obj.transform.localScale.z);
                    yield return new WaitForSeconds(waitTime);
                    iteration++;
                }
                else
                {
                    yield return new WaitForSeconds(waitTime);
                }

                // Clearing isblinking from outside stops the loop only after the current waits
                // finish.
                if (!isblinking)
                {
                    obj.transform.localScale = new Vector3(0, 0, obj.transform.localScale.z);
                    break;
                }
            }
        }
        else
        {
            while (iteration <= maxIteration)
            {
                obj.transform.localScale = new Vector3(fullSize, fullSize, obj.transform.localScale.z);
                yield return new WaitForSeconds(waitTime);

                obj.transform.localScale = new Vector3(0, 0, obj.transform.localScale.z);
                yield return new WaitForSeconds(waitTime);
                iteration++;

                if (!isblinking)
                {
                    obj.transform.localScale = new Vector3(0, 0, obj.transform.localScale.z);
                    break;
                }
            }
		}

		obj.transform.localScale = new Vector3(0, 0, obj.transform.localScale.z);

		isblinking = false;
		yield return new WaitForSeconds(waitTime);
	}

	void Update()
	{		
	}
}
