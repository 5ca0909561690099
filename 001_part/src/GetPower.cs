/*
 * Counts pickups that touch this object's trigger: each collider tagged Power or Esfera is
 * destroyed, its counter rises by one, and the new total is saved to PlayerPrefs. Start sets both
 * saved totals to zero. Every physics step copies power into the AdventureController on
 * adventureController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class GetPower : MonoBehaviour {
	public int power;
	public GameObject adventureController;
	public int esfera;
	public int esferaLimit;



	// Use this for initialization
	public virtual void Start () {
		PlayerPrefs.SetInt ("PowerAdquired",0);
		PlayerPrefs.SetInt ("Esfera",0);
	}
	public virtual void FixedUpdate () {
		adventureController.GetComponent<AdventureController> ().power = power;
	}

	public virtual void OnTriggerEnter(Collider colliderTrigger){
		if (colliderTrigger.gameObject.tag == "Power") {
			Destroy (colliderTrigger.gameObject);
			power += 1;
			PlayerPrefs.SetInt ("PowerAdquired",power);
		}
		if (colliderTrigger.gameObject.tag == "Esfera") {
			Destroy (colliderTrigger.gameObject);
			esfera += 1;
			PlayerPrefs.SetInt ("Esfera",esfera);
		}
	}
	public virtual IEnumerator CompleteStage(){
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("Menu");
	}

}
