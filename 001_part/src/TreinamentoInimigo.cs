/*
 * Training enemy that sweeps a fan of rays for ki blast projectiles and reflects them. It is
 * knocked back by named trigger objects and respawns after touching a dead zone. Update, Reflect
 * and OnTriggerEnter share destroymagia, the last hit projectile, and movetoback, a knockback
 * timer. While the EnemyAnimator hit flag is set, the enemy slides backward until the timer runs
 * out. The timer's expiry clears all hit flags.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class TreinamentoInimigo : MonoBehaviour 
{
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;
	public Transform Transporte;
	public GameObject[] attack;
	public GameObject target;
	public Quaternion stepAngle;
	public Transform targetray;
	public float raydist;
	public LayerMask layermask;
	public GameObject destroymagia;
	public float dist;
	public Transform respawnPoint;
	public GameObject effect;
	public TreinamentoInimigo()
	{
		// The 20 rays in Update are spaced 5 degrees apart, a fan spanning 95 degrees from
		// targetray.forward.
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}
	public virtual void Start()
	{
		// Needs an object named TransporteTarget in the scene at Start. It is the teleport
		// destination for ImpulseEspecial.
		Transporte = GameObject.Find("TransporteTarget").transform;
	}
	public virtual void Update()
	{
		bool x = true;
		if (destroymagia)
		{
			dist = Vector3.Distance(this.transform.position, destroymagia.transform.position);
			// A ki blast that still got within 3 units is destroyed and answered with attack[1].
			if (!(dist >= 3))
			if (destroymagia.name == "KiBlast(Clone)" || destroymagia.name == "KiBlastAssault(Clone)")
			{
				Destroy(destroymagia);
				Instantiate(attack[1], target.transform.position, this.transform.rotation);
			}
		}
		var forward = targetray.forward;
		var hit = new RaycastHit();
		var reflected = 0;
		for (var i = 0; i < 20; i++)
		{
			Debug.DrawRay(targetray.position, forward * raydist, Color.green);
			// After one reflection, further rays this frame are skipped.
			if (reflected == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
			{
				destroymagia = hit.transform.gameObject;
				if (destroymagia.name == "KiBlast(Clone)" || destroymagia.name == "KiBlastAssault(Clone)")
				{
					StartCoroutine(Reflect());
					reflected = 1;
				}
			}
			forward = stepAngle * forward;
		}
		if (!(movetoback <= 0))
		movetoback -= Time.deltaTime;
		// Example: a cooldown of 0.5 makes the enemy slide for half a second, then the hit flags
		// are cleared.
		if (!(movetoback >= 0))
		{
			movetoback = 0;
			this.GetComponent<EnemyAnimator>().hit = false;
			this.GetComponent<EnemyAnimator>().hit1 = false;
			this.GetComponent<EnemyAnimator>().hitImpact = false;
		}
		if (this.GetComponent<EnemyAnimator>().hit == x)
		this.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
	}
	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine, so the waits below delay the
	/// teleports.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if (colliderTrigger.tag == "DeadZone")
		{
			this.GetComponent<EnemyAnimator>().hitImpact = true;
			Instantiate(effect, target.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.3f);
			this.transform.position = respawnPoint.position;
			Instantiate(effect, target.transform.position, this.transform.rotation);
		}
		if (colliderTrigger.gameObject.name == "KiBlastStun")
		{
			this.GetComponent<EnemyAnimator>().hit = true;
			movetoback = movetobackcooldown[0];
		}
		if (colliderTrigger.gameObject.name == "ImpulsePunch")
		{
			this.GetComponent<EnemyAnimator>().hit = true;
			movetoback = movetobackcooldown[0];
		}
		if (colliderTrigger.gameObject.name == "ImpulseKiblast")
		{
			this.GetComponent<EnemyAnimator>().hit1 = true;
			movetoback = movetobackcooldown[0];
			Instantiate(attack[1], target.transform.position, this.transform.rotation);
		}
		if (colliderTrigger.gameObject.name == "ImpulseEspecial")
		{
			this.GetComponent<EnemyAnimator>().hitImpact = true;
			// ImpulseEspecial uses the longer cooldown[1]. The enemy teleports, turns around after
			// 0.1s and fires attack[0] 0.3s later.
			movetoback = movetobackcooldown[1];
			Instantiate(effect, target.transform.position, this.transform.rotation);
			this.transform.position = Transporte.position;
			yield return new WaitForSeconds(0.1f);
			this.transform.rotation = Quaternion.LookRotation(-this.transform.forward);
			Instantiate(effect, target.transform.position, this.transform.rotation);
			yield return new WaitForSeconds(0.3f);
			Instantiate(attack[0], target.transform.position, this.transform.rotation);
		}
	}
	public virtual IEnumerator Reflect()
	{
		// Turns to face back along the incoming projectile's path.
		this.transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		this.GetComponent<EnemyAnimator>().hit1 = true;
		movetoback = movetobackcooldown[1];
		// The local copy keeps the later Destroy aimed at this projectile even if Update reassigns
		// destroymagia during the wait. Disabling its collider stops it from hitting in that time.
		var magia = destroymagia;
		magia.GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		Destroy(magia);
		Instantiate(attack[1], target.transform.position, this.transform.rotation);
	}
	public virtual void Main()
	{
    }
}
