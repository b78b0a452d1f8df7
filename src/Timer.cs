using UnityEngine;
using System.Collections;

/// <summary>
/// Counts the seconds of a level. Level's countdown sets timeon; the count then runs each second of
/// game time while timemilli is set.
/// </summary>
public class Timer : MonoBehaviour
{
	public int i;
	public int scoreL;
	public bool timeon;
	public bool timemilli;

	void Update ()
	{
		// timeon is cleared at once, so GoTimer starts only once per countdown.
		if (timeon) {
			timeon = false;
			timemilli = true;
			StartCoroutine ("GoTimer");
		}
	}

	/// <summary>
	/// Pausing clears timemilli and holds the count; parking and failing stop this coroutine.
	/// </summary>
	IEnumerator GoTimer ()
	{
		while (true) {
			yield return new WaitForSeconds (1);
			if (timemilli) {
				i++;
				scoreL--;
			}
		}
	}
}
