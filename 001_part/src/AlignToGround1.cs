/*
 * Moves a character by setting its Rigidbody velocity rather than snapping it to ground. It turns
 * with the Horizontal axis and fires a Kiblast on Fire2. An "EnemyAttack" trigger pushes it along
 * the attacker's forward direction until impact runs out.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public   class AlignToGround1 : MonoBehaviour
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
	
	
#region Start1
	public void  Start ()
	{
		bodyinicialrot = body.transform.rotation.eulerAngles;
	}
#endregion
	
	#region FixedUpdate

	public  void FixedUpdate ()
	{
		if(control == true)
		{
			force = GetComponent<Rigidbody>().velocity;
			
			//Player Movement
			if(attacktimer == 0)
			{
				anim.CrossFade("dash_001");
				// The velocity is overwritten every step, so other forces only act while
				// attacktimer is counting.
				GetComponent<Rigidbody>().velocity = transform.forward * spd;
			}
			
			// The cooldown only counts down while control is set, so it stays paused during a
			// knockback.
			if(attacktimer > 0)
			{
				attacktimer -= Time.deltaTime;
			}
			if(attacktimer < 0)
			{
				attacktimer = 0;
			}
			//Player Rotation
			if(CrossPlatformInputManager.GetAxis("Horizontal") != 0)transform.Rotate(transform.rotation.x, CrossPlatformInputManager.GetAxis("Horizontal") * rotspeed, transform.rotation.z);
			
			//PunchAttack  
			RaycastHit hit;
			
			Debug.DrawRay(targetray.position, targetray.forward*raydist, Color.green);
			
			if(Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
			{
			}
		}
#region Impactrotation
		//Colisão e movimento de Impacto
		if(impact > 0)
		{
			control = false;
			
			impact -= Time.deltaTime;
			anim.CrossFade("HitImpact");
			// While moving, the body is pushed at speed spd along hitrot and faces the opposite
			// direction.
			if(GetComponent<Rigidbody>().velocity != Vector3.zero)
			{
				GetComponent<Rigidbody>().velocity = hitrot * spd;
				body.transform.rotation= Quaternion.LookRotation(-hitrot);
			}
		}
		
		
		// Control returns as soon as impact drops below zero, roughly impactcooldown seconds after
		// the hit.
		if(impact < 0)
		{
			body.transform.localEulerAngles = new Vector3(35,0,0);
			control = true;
			impact = 0;
		}
#endregion


	}
#endregion
	
	

#region KiBlast
	public void Update()
	{
		
		if(CrossPlatformInputManager.GetButtonDown("Fire2"))//Kiblast
		{
			anim.CrossFade("FinalFlash_001");
			attacktimer = attackcooldown;
			KiBlast();
		}
	}
	
	public virtual void KiBlast()
	{
		Instantiate(Kiblast,  target.transform.position, target.transform.rotation);
		
	}
#endregion
	

#region Collision
	public virtual void OnTriggerEnter( Collider colliderTrigger)
	{
		if(colliderTrigger.gameObject.tag == "EnemyAttack")
		{
			
			// The attacker's forward axis is unit length, so the knockback speed equals spd.
			hitrot = colliderTrigger.transform.forward;
			
			impact = impactcooldown;
		}
	}
#endregion
}
