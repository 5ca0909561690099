/// <summary>
/// Sets the object's name to newname once, when it starts.
/// </summary>
[System.Serializable]
public class Rename : UnityEngine.MonoBehaviour {
	public string newname;
	
	public virtual void Start () {
		this.gameObject.name = newname;
	}
	
	public virtual void Main () {
	}
}
