using UnityEngine;

[System.Serializable]
public class slerpp : MonoBehaviour
{
	public Transform sunrise;
	public Transform sunset;
	public float journeyTime;
	private float startTime;

    public slerpp() {
		this.journeyTime = 1;
	}
	
	public virtual void  Start (){startTime = Time.time;}
	
	/// <summary>
	/// The position arcs between the two transforms about a centre shifted 0.3 on x; fracComplete
	/// reaches 1 journeyTime seconds after Start.
	/// </summary>
	public virtual void  Update (){
		
		// Calculate the middle point.
		
		Vector3 centrePoint = (sunrise.position + sunset.position) * 0.5f;
		
		// Set the middle point a bit lower.
		
		centrePoint -= new Vector3(0.3f,0,0);
		
		// Describe the start of the Slerp.
		
		Vector3 startRelCenter = sunrise.position - centrePoint;
		
		// Describe the end of the Slerp.
		
		Vector3 endRelCenter = sunset.position - centrePoint;
		
		// Sample 0 to 1, or 0 to journeyTime.
		
		var fracComplete = (Time.time - startTime) / journeyTime;
		
		// Log progress.
		
		Debug.Log(fracComplete);
		
		// Perform the Slerp relative to the centrePoint.
		
		transform.position = Vector3.Slerp( startRelCenter, endRelCenter, fracComplete );
		transform.position += centrePoint;
	}
}
