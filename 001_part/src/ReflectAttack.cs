/// <summary>
/// While the Attack button is held, each frame casts up to 20 rays from targetray, turning
/// stepAngle between casts, and the first hit on layermask goes to Reflect. Reflect faces this
/// object against the hit object's forward, removes that object, spawns attack[1] at target and
/// starts the reflect timer. Update counts the timer down and copies the reflect flag to
/// CharacterAnimator.
/// </summary>
[System.Serializable]
public class ReflectAttack : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject[] attack;
	public UnityEngine.GameObject target;
	public UnityEngine.Quaternion stepAngle;
	public UnityEngine.Transform targetray;
	public float raydist;
	public UnityEngine.LayerMask layermask;
	public UnityEngine.GameObject destroymagia;
	public float dist;
	public UnityEngine.Transform respawnPoint;
	public UnityEngine.GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	
	public ReflectAttack () {
		// Five degrees about the up axis per step, so the 20 rays span 0 to 95 degrees from
		// targetray's forward.
		this.stepAngle = UnityEngine.Quaternion.AngleAxis(5, UnityEngine.Vector3.up);
	}
	
	public virtual void Start () {
	}

	public virtual void Update () {
		this.GetComponent<CharacterAnimator>().reflect = reflect;
		if (!(reflecttime <= 0)) {
			reflecttime = reflecttime - UnityEngine.Time.deltaTime;
			reflect = true;
			// Held at zero on every frame while the reflect timer runs.
			this.GetComponent<CharacterAnimator>().timers[1] = 0;
		}
		if (!(reflecttime >= 0)) {
			// Clamps overshoot; a timer at 0.01 with a 0.02 frame ends at -0.01, then resets here.
			reflecttime = 0;
			reflect = false;
		}
		var forwardvec = targetray.forward;
		var hit = new UnityEngine.RaycastHit();
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack")) {
			{
				var i = 0;
				var found = 0;
				for (; i < 20; i++) {
					UnityEngine.Debug.DrawRay(targetray.position, forwardvec * raydist, UnityEngine.Color.green);
					// found keeps later rays from reflecting again, though every ray is still
					// drawn.
					if (found == 0 && UnityEngine.Physics.Raycast(targetray.position, forwardvec, out hit, raydist, layermask)) {
						destroymagia = hit.transform.gameObject;
						Reflect();
						found = 1;
					}
					forwardvec = stepAngle * forwardvec;
				}
			}
		}
	}
	
	public virtual void Reflect () {
		reflecttime = reflectcooldown;
		this.transform.rotation = UnityEngine.Quaternion.LookRotation(-destroymagia.transform.forward);
		// The hit object must have a BoxCollider.
		destroymagia.GetComponent<UnityEngine.BoxCollider>().enabled = false;
		UnityEngine.Object.Destroy(destroymagia);
		UnityEngine.Object.Instantiate(attack[1], target.transform.position, this.transform.rotation);
	}
	
	public virtual void Main () {
	}
}
