/*
 * When the scene starts, spawns the effect prefab and then the team prefab at each matching entry
 * of targets; targets needs at least as many entries as team.
 */
using UnityEngine;

[System.Serializable]
public class Spawn : MonoBehaviour
{
	public GameObject [] team;
	
	public GameObject [] targets;
	
	public GameObject effect;
	
	public virtual void  Start (){
		
		for(var i = 0; i < team.Length; i++)
		{
			Instantiate(effect, targets[i].transform.position,targets[i].transform.rotation);
			Instantiate(team[i], targets[i].transform.position,targets[i].transform.rotation);
		}
	}
}
