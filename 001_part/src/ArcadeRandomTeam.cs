/*
 * Builds an enemy team of one to three characters and spawns it one second after start. teamChar1
 * is preset, and the other members are drawn at random with one redraw if they match an earlier
 * member. The chosen numbers are written to enemyTeam from slot 1 onward. spawn reads the teamChar
 * fields, and FixedUpdate keeps redrawing duplicates on every physics step, including during the
 * wait.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArcadeRandomTeam : MonoBehaviour {

	public int teamsize;
	/// <summary>
	/// Needs at least teamsize + 1 elements, because slot 0 is left unused.
	/// </summary>
	public int[] enemyTeam;
	public int teamChar1;
	public int teamChar2;
	public int teamChar3;
	public int maxchars;
	public GameObject[] inimigos;
	public GameObject[] target;

	public IEnumerator Start () {
		if(teamsize == 1){
			enemyTeam[1] = teamChar1;
		}
		if(teamsize == 2){
			enemyTeam[1] = teamChar1;
			// The integer Random.Range excludes its upper bound, so with maxchars 10 the result is
			// 1 to 9 and index 0 is never drawn.
			teamChar2 = Random.Range(1,maxchars);
			if(teamChar2 == teamChar1){
				teamChar2 = Random.Range(1,maxchars);
			}
			enemyTeam[2] = teamChar2;
		}
		if(teamsize == 3){
			enemyTeam[1] = teamChar1;
			teamChar2 = Random.Range(1,maxchars);
			if(teamChar2 == teamChar1){
				teamChar2 = Random.Range(1,maxchars);
			}
			enemyTeam[2] = teamChar2;
			teamChar3 = Random.Range(1,maxchars);
			if(teamChar3 == teamChar1 || teamChar3 == teamChar2){
				teamChar3 = Random.Range(1,maxchars);
			}
			enemyTeam[3] = teamChar3;
		}
		// During this second FixedUpdate may change teamChar2 or teamChar3, so the spawned team
		// can differ from enemyTeam.
		yield return new WaitForSeconds(1);
		spawn();
	}

	public void FixedUpdate () {
		if(teamChar2 == teamChar1){
			teamChar2 = Random.Range(1,maxchars);
		}
		if(teamChar3 == teamChar1 || teamChar3 == teamChar2){
			teamChar3 = Random.Range(1,maxchars);
		}
	}

	public void spawn () {
		if(teamsize == 1){
			// target's local position is passed as a world position, and setting the parent
			// afterwards keeps that world position.
			GameObject spawn = Instantiate(inimigos[teamChar1], target[1].transform.localPosition, transform.rotation );
			spawn.transform.parent = transform;
		}
		if(teamsize == 2){
			GameObject spawn1 = Instantiate(inimigos[teamChar1], target[1].transform.localPosition, transform.rotation );
			spawn1.transform.parent = transform;
			GameObject spawn2 = Instantiate(inimigos[teamChar2], target[2].transform.localPosition, transform.rotation );
			spawn2.transform.parent = transform;
		}
		if(teamsize == 3){
			GameObject spawn10 = Instantiate(inimigos[teamChar1], target[1].transform.localPosition, transform.rotation ) as GameObject;
			spawn10.transform.parent = transform;
			GameObject spawn3 = Instantiate(inimigos[teamChar2], target[2].transform.localPosition, transform.rotation ) as GameObject;
			spawn3.transform.parent = transform;
			GameObject spawn4 = Instantiate(inimigos[teamChar3], target[3].transform.localPosition, transform.rotation ) as GameObject;
			spawn4.transform.parent = transform;
		}
	}
}
