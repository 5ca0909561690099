/*
 * A simpler fighter on the same input. Update starts a timed dash, or fires a blast and the
 * FinalFlash clip on Jump. FixedUpdate moves by the stick, counts timers down and punches when a
 * single forward ray finds something during a dash. Timers use zero as idle and are clamped back
 * to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerController1 : MonoBehaviour
{
	public virtual void Start()
	{
		dashobj.active = false;
	}

	public virtual void FixedUpdate()
	{
		float horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float vertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		Vector3 move = new Vector3(horizontal * Time.deltaTime * speed, 0f, vertical * Time.deltaTime * speed);
		RaycastHit hit = default(RaycastHit);
		if (attacktimer > 0f)
		{
			attacktimer -= Time.deltaTime;
		}
		if (attacktimer < 0f)
		{
			attacktimer = 0f;
		}
		// dashtime counts down here, so a dash lasts dashtimecooldown seconds. For example, 0.4 at
		// 30 units per second covers 12 units if no punch halves the speed.
		if (dashtime > 0f)
		{
			dashtime -= Time.deltaTime;
			transform.position = transform.position + transform.forward * Time.deltaTime * dashspeed;
			dashobj.active = true;
		}
		if (dashtime < 0f)
		{
			dashtime = 0f;
			dashobj.active = false;
		}
		// Steps by move, which is scaled by the fixed step and speed, so a half-tilted stick moves
		// half as far.
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0f || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0f)
		{
			transform.position = transform.position + move;
			anim.CrossFade("dash_001");
			movemento = true;
		}
		else
		{
			movemento = false;
		}
		// The idle pose plays only with no stick input, no attack timer and no dash.
		if (move == Vector3.zero && attacktimer == 0f && dashtime == 0f)
		{
			anim.CrossFade("pose");
		}
		if (move != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(move);
		}
		Quaternion rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		// Each ray hit while dashing plays PowerPunch, spawns HitPunch 0.3 s later, blocks another
		// punch for 0.5 s and halves dashspeed. A long dash can therefore halve it again.
		if (dashtime > 0f && attacktimer == 0f)
		{
			Debug.DrawRay(targetray.position, targetray.forward * hit.distance, Color.green);
			if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
			{
				anim.CrossFade("PowerPunch");
				anim["PowerPunch"].speed = 2f;
				Debug.Log("Hit");
				StartCoroutine(AttackPunch());
				attacktimer = 0.5f;
				dashspeed /= 2f;
			}
		}
	}

	public virtual void Update()
	{
		// Jump shares attacktimer with the dash punch, so each blocks the other for its cooldown.
		if (attacktimer == 0f && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Jump"))
		{
			anim.CrossFade("FinalFlash");
			anim["FinalFlash"].speed = 3f;
			attacktimer = attackcooldown;
			KiBlast();
		}
		if (dashtime == 0f && UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
		{
			anim.CrossFade("dash_001");
			dashspeed = 30f;
			dashtime = dashtimecooldown;
		}
	}

	public virtual void KiBlast()
	{
		UnityEngine.Object.Instantiate<GameObject>(Kiblast, target.transform.position, target.transform.rotation);
	}

	public virtual System.Collections.IEnumerator AttackPunch()
	{
		yield return new WaitForSeconds(0.3f);
		UnityEngine.Object.Instantiate<GameObject>(HitPunch, target.transform.position, target.transform.rotation);
		yield break;
	}

	public virtual void Main()
	{
	}

	public Animation anim;

	public Transform myTransform;

	public float speed;

	public float rotspeed;

	public bool movemento;

	public float attacktimer;

	public float attackcooldown;

	public GameObject Kiblast;

	public GameObject target;

	public float dashtime;

	public float dashtimecooldown;

	public GameObject dashobj;

	public float dashspeed;

	public bool stopanim;

	public Transform targetray;

	public float raydist;

	public LayerMask layermask;

	public GameObject HitPunch;
}
