/*
 * Deactivates each obj at start, counts down its time each physics step, and activates it when the
 * countdown reaches zero.
 */
using UnityEngine;

public class StartDelay : MonoBehaviour
{
public GameObject[] obj;
public float[] time;

void Start () {
for(var i = 0; i < obj.Length; i++) 
	{
           obj[i].active = false;
	}

}

void FixedUpdate () {

for(var i = 0; i < obj.Length; i++) 
	{
		if (time[i] > 0) {
		time[i] -= Time.deltaTime;
		}

		// Clamping the overshoot to exactly 0 lets the equality test below fire.
		if (time[i] < 0) {
		time[i] = 0;
		}

		if (time[i] == 0) {
		obj[i].active = true;
		}	

	}

}
}
