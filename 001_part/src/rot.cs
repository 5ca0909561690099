/// <summary>
/// Turns the object each frame by foi degrees per second about its local axes.
/// </summary>
[System.Serializable]
public class rot : UnityEngine.MonoBehaviour {
	public UnityEngine.Vector3 foi;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		this.transform.Rotate(foi * UnityEngine.Time.deltaTime);
	}
	
	public virtual void Main () {
	}
}
