using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// On the scene object "MorteControll", off until a fighter that does not remove itself (Goku,
/// PlayerControllerFinal4) runs out of life or falls into the DeadZone and enables it. Like the
/// other fighters' own MenosVida it removes the player a second later, so that the mode's finish
/// (ArcadeFinish, SurvivalFinish, AdventureController), which waits for the "Player" to be gone,
/// goes on to its result scene.
/// </summary>
[Serializable]
public class morteControll : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		Destroy(GameObject.FindGameObjectWithTag("Player"));
	}
}
