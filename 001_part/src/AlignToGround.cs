/*
 * Drives a character in FixedUpdate. While control is set, it snaps the character onto the
 * "WorldGround" surface below, moves it forward, turns it with the Horizontal axis, and punches
 * whatever targetray hits. A Fire1 press-and-upward-slide, captured in Update and checked in
 * FixedUpdate, or a Fire3 press spawns a Kiblast at target. An "EnemyAttack" trigger starts a
 * knockdown through impact. The countdowns attacktimer, clickslidetime and impact are shared
 * between the two update methods.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class AlignToGround : MonoBehaviour
{
	public Animation anim;
	public Transform targetray;
	public float raydist;
	public LayerMask layermask; 
	public float spd;
	
	public float rotspeed;
	
	public Quaternion rot;
	public float attacktimer = 0;
	public float attackcooldown;
	//Projeteis****************
	public GameObject Kiblast;
	
	public GameObject target;
	
	public Vector3 force;
	
	public float impact;//Controle de Impacto
	
	public float impactcooldown;//Tempo de Impacto
	
	public Vector3 hitrot;//Rotaçao ao Tomar Um Golpe
	
	public bool control;//Libera Movimento
	
	public GameObject body;//Referencia a renderização do Corpo do Personagem
	
	public Vector3 bodyinicialrot;
	
	public GameObject dash;
	
	public GameObject HitPunch;
	
	public Vector2 clickPos;
	
	public Vector2 releaseclickPos;
	
	public float clickslidetime;
	public float clickslidetimecooldown;
	public bool kiblastataque = false;
	

#region Start1
	public void  Start ()
	{
		bodyinicialrot = body.transform.rotation.eulerAngles;
	}
#endregion
	
	#region FixedUpdate

	public  void FixedUpdate ()
	{
		//clickslide
		if(clickslidetime > 0)
		{
			clickslidetime -= Time.deltaTime;
			// The release must be more than three times higher than the press. For example, a
			// press at y=100 needs a release above y=300 within the window. releaseclickPos is
			// zero until Update records a release, so the test fails before then.
			if(releaseclickPos.y > clickPos.y*3)
			{
				//KiBlast
				anim.CrossFade("FinalFlash_001");
				anim["FinalFlash_001"].speed = 5;
				KiBlast();
				
				clickslidetime = 0;
				kiblastataque = true;
				
				// Both positions are cleared so the same slide cannot fire a second blast.
				releaseclickPos = new Vector2(0,0);
				clickPos = new Vector2(0,0);
			}
		}
		
		// The negative remainder is clamped to 0 so the check in Update can accept a new press. This
		// also ends the blast state.
		if(clickslidetime < 0) 
		{
			clickslidetime = 0;
			kiblastataque = false;
		}
		
		force = GetComponent<Rigidbody>().velocity;
		
		// The countdown is clamped to exactly zero because movement and punching test attacktimer
		// == 0.
		if(attacktimer > 0)
		{
			attacktimer -= Time.deltaTime;
		}
		
		if(attacktimer < 0)
		{
			attacktimer = 0;
		}
		
		if(control == true)
		{
			RaycastHit hit;
			
			Debug.DrawRay(transform.position, -transform.up*20, Color.green);
			
			// This ray uses the "WorldGround" layer, not layermask, and reaches 20 units.
			if(Physics.Raycast(transform.position, -transform.up, out hit, 20, 1 << LayerMask.NameToLayer("WorldGround")))
			{
				float dist = hit.distance;
				
				// FromToRotation turns the current up onto the surface normal. Slerp with t=1
				// returns the target, so the alignment is instant. The body is then placed 0.2
				// units off the surface.
				Quaternion targetRotation=Quaternion.FromToRotation(transform.up, hit.normal)* transform.rotation;
				transform.rotation= Quaternion.Slerp(transform.rotation, targetRotation,1);
				transform.position = hit.point + hit.normal*0.2f;
			}
			
			
			//Player Movement
			if(attacktimer == 0)
			{
				anim.CrossFade("dash_001");
				//Smoot movement
				transform.position = transform.position + (transform.forward * Time.deltaTime * spd);
			}
			//Player Rotation
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0)transform.Rotate(transform.rotation.x, CrossPlatformInputManager.GetAxis("Horizontal") * rotspeed, transform.rotation.z);
			
			//PunchAttack  
			if(attacktimer == 0)
			{
				RaycastHit hit2;
				
				Debug.DrawRay(targetray.position, targetray.forward*raydist, Color.green);
				
				// A hit starts the punch animation, spawns HitPunch 0.3 s later through
				// AttackPunch, and sets a 0.5 s cooldown that also halts forward movement.
				if(Physics.Raycast(targetray.position, targetray.forward, out hit2, raydist, layermask))
				{
					
					anim.CrossFade("PowerPunch");
					anim["PowerPunch"].speed = 2;
					Debug.Log("Hit");
					StartCoroutine(AttackPunch());
					
					attacktimer = 0.5f;
				}
			}
		}
		
		if(control != true)
		{
			dash.active = false;
		}
#region Impactrotation
		//Colisão e movimento de Impacto
		if(impact > 0)
		{
			dash.active = false;
			
			control = false;
			
			impact -= Time.deltaTime;
			anim.CrossFade("HitImpact");
			if(GetComponent<Rigidbody>().velocity != Vector3.zero)body.transform.rotation= Quaternion.LookRotation(-hitrot);
			
		}
		
		// Once impact goes below zero, it keeps counting down with the body tilted 35 degrees.
		// Control returns after about two more seconds, so impactcooldown 1 gives roughly 3 s in
		// total.
		if(impact < 0)
		{
			impact -= Time.deltaTime;
			body.transform.localEulerAngles = new Vector3(35,0,0);
			anim.CrossFade("GroundFly");
		}
		
		if(impact < -2)
		{
			dash.active = true;
			control = true;
			impact = 0;
		}
#endregion


	}
#endregion
	
	


#region KiBlast
	public void Update()
	{
		// A new press is taken only when no slide window is open.
		if(clickslidetime == 0)
		{
			if(Input.GetButtonDown("Fire1"))
			{
				clickPos = Input.mousePosition;
				releaseclickPos = new Vector2(0,0);
				clickslidetime = clickslidetimecooldown;
			}
		}
		
		if(kiblastataque == false)
		{
			if(Input.GetButtonUp("Fire1"))
			{
				releaseclickPos = Input.mousePosition;
			}
		}
		
		if(CrossPlatformInputManager.GetButtonDown("Fire3"))//Kiblast
		{
			anim.CrossFade("FinalFlash_001");
			
			// Setting the cooldown pauses forward movement and punching until it runs out.
			attacktimer = attackcooldown;
			KiBlast();
		}
		
		
	}
	
	/// <summary>
	/// target serves as the spawn point and orientation for the projectile.
	/// </summary>
	public virtual void KiBlast()
	{
		Instantiate(Kiblast,  target.transform.position, target.transform.rotation);
		
	}
#endregion
	
	
	
	public virtual IEnumerator AttackPunch()
	{
		
		yield return new WaitForSeconds(0.3f);
		
		Instantiate(HitPunch,  target.transform.position, target.transform.rotation);
	}
	

#region Collision
	/// <summary>
	/// hitrot is the unit vector from the attacker toward this object. For example, an attacker at
	/// (0,0,5) and this object at the origin give (0,0,-1), so the body looks toward the attacker.
	/// The character is unparented one second after the hit.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		if(colliderTrigger.gameObject.tag == "EnemyAttack")
		{
			hitrot = colliderTrigger.transform.position - transform.position;
			hitrot = -hitrot.normalized;
			
			impact = impactcooldown;
			
			yield return new WaitForSeconds(1);
			transform.parent = null;
		}
	}
#endregion
}
