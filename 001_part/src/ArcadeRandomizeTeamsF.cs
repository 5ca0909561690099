/*
 * Fills randomizeTeam from its last slot down to slot 1 with numbers picked from value, waiting
 * briefly before each pick. It then saves slots 1 onward under keys ending in the slot number.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArcadeRandomizeTeamsF : MonoBehaviour {

	public int[] value;
	public int[] randomizeTeam;
	public int getv;
	public int go;
	public int[] s;
	public int rnd;
	public int[] equ;

	public void Start () {
		StartCoroutine(sh());
	}

	public IEnumerator sh () {
		var index = randomizeTeam.Length -1;
		while(index>0){
			yield return new WaitForSeconds(0.001f);
			Debug.Log(index);
			// With index 5, the pick is slot 1 to 5 of value.
			rnd = Random.Range(1, index +1);
			s[index] = value[rnd];
			if(s[index] == 0){
					equ[index] = index;
					for(go=1;go < randomizeTeam.Length;go++){
						if(value[go] != 0){
							for(var i = 1;i < randomizeTeam.Length;i++){
								if(equ[i] == i){
									rnd = value[go];							
									s[index] = value[rnd];
								}
							}
						}
					}
			}
			randomizeTeam[index] = s[index];
			getv = randomizeTeam[index];
			// Clears the entry at the position equal to the picked number.
			value[getv]=0;
			index --;
		}
		for(var a=1; a < randomizeTeam.Length; a++){
			PlayerPrefs.SetInt("RandomTeamCourse1Leadear"+a, randomizeTeam[a]);
		}
	}
}
