/*
 * Drives one enemy through a state machine built from countdown timers, which FixedUpdate lowers
 * each physics step and clamps back to zero. When the enemy gets close to the Player, it waits out
 * an anticipation delay and then starts one of four attack coroutines picked by randomattack. Each
 * coroutine sets the timers that FixedUpdate then acts on. Hits arrive through OnTriggerEnter,
 * which lowers resistencia and vida and pushes the enemy back. Once resistencia drops below zero,
 * FixedUpdate runs a fall, get-up and escape sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyControllerFinal4 : UnityEngine.MonoBehaviour
{
	public bool control;
	/// <summary>
	/// Set when an attack is being prepared or run; cleared when the combo, ki blast, dash or
	/// special timer runs out.
	/// </summary>
	public bool atacando;
	public int vida;
	public UnityEngine.Transform Player;
	public UnityEngine.Transform myTransform;
	public UnityEngine.Animation anim;
	/// <summary>
	/// Seconds left before the enemy is hittable again after a fall. While it is above zero,
	/// movement, attacks and spawned projectiles are all suppressed.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hits left before a fall. Punches and ki blasts take 1, the special takes 4, and the fall
	/// starts only when the value goes below zero.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public UnityEngine.Transform targetray;
	public float raydist;
	/// <summary>
	/// Seconds an attack keeps the enemy busy. While it is nonzero the enemy neither walks forward
	/// nor chooses a new attack.
	/// </summary>
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public float movetoback;
	/// <summary>
	/// Pushback durations: index 0 for punch and ki blast hits, index 1 for the special.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Anticipation delays indexed by randomattack, so the array needs at least four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that makes the anticipation delay load only once per approach; each attack clears it
	/// when it ends.
	/// </summary>
	public int wait;
	public float scapetimer;
	public float scapecooldown;
	/// <summary>
	/// While above zero, it forces invuneravel to 0 each step and makes OnTriggerEnter ignore hits,
	/// so dashes and specials cannot be interrupted.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	
	/// <summary>
	/// Values 0 to 3 select combo, ki blast, dash or special. Each attack rerolls it with
	/// Random.Range(0,4).
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Each dash ray turns by this 5 degree yaw step, so 11 rays cover 0 to 50 degrees.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);
	
	public Vector3 InitialRotaion;
	public Vector3 poss;
	
	
	/// <summary>
	/// Caches the Player, gives the enemy a random starting heading, and fills resistencia from
	/// resistenciavalue.
	/// </summary>
	public virtual void  Start (){
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);
		// In the legacy Animation component, higher layers override lower ones, so hit reactions
		// win over get-up, and get-up wins over lying down.
		anim["caido_001"].layer = 0;
		anim["levantar"].layer = 1;
		anim["HitImpact"].layer = 2;
		anim["Hit"].layer = 2;
	}
	
	public virtual void  FixedUpdate (){
		myTransform = transform;
		Vector3 fixedPos = transform.position;
		// Keeps the enemy on a fixed floor height, and zeroes the x and z parts of the rotation so
		// it stays upright.
		fixedPos.y = -1.53f;
		transform.position = fixedPos;
		Quaternion fixedRot = transform.rotation;
		fixedRot.z = 0;
		transform.rotation = fixedRot;
		fixedRot = transform.rotation;
		fixedRot.x = 0;
		transform.rotation = fixedRot;
		Vector3 direction = targetray.forward;
		RaycastHit hit = new RaycastHit();
		// A destroyed enemy only plays the impact animation and drifts backwards. All AI below is
		// skipped.
		if (destroyed == true){
			anim.CrossFade("HitImpact");
			destroyedObj.active=true;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		}
		
		if (destroyed == false){
			dist = Vector3.Distance(myTransform.position, Player.position);
			// With resistenciavalue 3, hits at 3, 2 and 1 play "Hit", the hit at 0 plays
			// "caidopreaction", and the value reaches -1, which starts the fall here.
			if (resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;	
			}
			if (recomporresisttimer > 0){
				// "caido_001" plays only while the timer is strictly between 1 and 3 seconds.
				if (!(recomporresisttimer <=1)&&!(recomporresisttimer >=3))
				anim.CrossFade("caido_001");
				recomporresisttimer-=Time.deltaTime;
			}
			// This runs once per fall, because the timer is then zeroed. poss is a point 50 units
			// ahead of the enemy along the new random heading.
			if (recomporresisttimer < 0){
				Vector3 escapeAngles = transform.eulerAngles;
				escapeAngles.y = Random.Range(0,360);
				transform.eulerAngles = escapeAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward *50;
			}
			if (invuneravel > 0){
				invuneravel-=Time.deltaTime;
			}	
			if(invuneravel < 0){
				invuneravel=0;
			}
			// The get-up animation fills the last second of invulnerability.
			if (invuneravel > 0 && invuneravel < 1){
				anim.CrossFade("levantar");
			}
			if (inattacktimer > 0){
				inattacktimer-=Time.deltaTime;
			}
			if(inattacktimer < 0){
				inattacktimer=0;
			}
			// Combo phase: the enemy rushes in while inside distMin and throws punches once within
			// 2 units.
			if (invuneravel == 0 && combotimer > 0){
				combotimer-=Time.deltaTime;
				if (dist < distMin){
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
					anim.CrossFade("dash_001");
				}
				if (dist < 2){
					StartCoroutine(Punchs());
				}
			}
			// Punchs sets combotimer to -0.1, so this reset runs in the same step and stops the
			// combo after its first punch.
			if(combotimer < 0){
				atacando = false;
				wait = 0;
				combotimer = 0;
			}
			if (kiblasttimer > 0){
				kiblasttimer-=Time.deltaTime;
			}
			if(kiblasttimer < 0){
				atacando =false;
				kiblasttimer = 0;
			}
			if (invuneravel == 0 && dashtimer > 0){
				dasheffectobj.SetActive(true);
				dashtimer-=Time.deltaTime;
	            transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
				int dashOn = 0;
				// Fans 11 rays from targetray. The first hit lands the dash punch; dashOn blocks
				// any further casts in this step.
				for (int i = 0; i < 11; i++){
					Debug.DrawRay(targetray.position, direction * raydist,Color.green);
					if (dashOn == 0){
				        if (Physics.Raycast(targetray.position, direction, out hit, raydist,layermask)){
				        	anim.CrossFade("PowerPunch");
							AttackPunch();
							dashOn = 1;
				        }
					}
				    direction = stepAngle * direction;	
				}
			}
			if(dashtimer < 0){
				dasheffectobj.SetActive(false);
				atacando = false;
				dashtimer = 0;
				wait = 0;
			}
			if (especialtimer > 0){
				especialtimer-=Time.deltaTime;
			}
			if(especialtimer < 0){
				atacando =false;
				especialtimer = 0;
			}
			if (rodaraocolidirTime > 0){
				rodaraocolidirTime-=Time.deltaTime;
			}
			if(rodaraocolidirTime < 0){
				rodaraocolidirTime=0;
			}
			if (Berserker > 0){
				invuneravel = 0;
				Berserker-=Time.deltaTime;
			}
			if(Berserker < 0){
				Berserker=0;
			}
			// Escape: dashes forward while turning slowly toward poss.
			if (scapetimer > 0){
				dasheffectobj.SetActive(true);
				anim.CrossFade("dash_001");
				transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
				Debug.Log(poss);
	            Quaternion rot = Quaternion.LookRotation(poss - myTransform.position,transform.up*Time.deltaTime);
	            transform.rotation = Quaternion.Slerp(myTransform.rotation,rot, Time.deltaTime);
				scapetimer-=Time.deltaTime;
			}
			if(scapetimer < 0){
				dasheffectobj.SetActive(false);
				scapetimer=0;
			}
			if(movetoback > 0){
				movetoback-=Time.deltaTime;
				transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
			}
			if(movetoback < 0){
				movetoback=0;
			}
			// Walks toward the player only when idle, beyond distMin and not escaping.
			if (invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer ==0) {
				transform.Translate(Vector3.forward*speed*Time.deltaTime);
				anim.CrossFade("dash_001");
					
			}
			if (invuneravel == 0 && scapetimer == 0){
				if (dist < distMin &&  inattacktimer == 0){
					// Inside distMin, this loads the anticipation delay for the chosen attack. It
					// counts down below, and the attack fires on the first step it reads negative.
					if (wait == 0){
						atacipationactiontime = atacipationactioncooldown[randomattack];
						atacando = true;
					}
					wait = 1;
					
				}
				if (atacando == true && atacipationactiontime < 0){
					if (randomattack == 0 && combotimer == 0)
					StartCoroutine(Combo());
					if (randomattack == 1 && kiblasttimer == 0)
					StartCoroutine(Kiblast());
					if (randomattack == 2 && dashtimer == 0)
					StartCoroutine(Dash());
					if (randomattack == 3 && especialtimer == 0)
					StartCoroutine(Especial());
					// Zeroing the delay stops the attack from firing again until wait is cleared.
					atacipationactiontime = 0;
				}
				
			}
			if(atacipationactiontime > 0){
				atacipationactiontime-=Time.deltaTime;
			}
		    // Turns toward the player only when fully idle and within distMax; the next block also
		    // turns during anticipation.
		    if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer ==0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
				//Look at Target
	            Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position,transform.up*Time.deltaTime);
	            transform.rotation = Quaternion.Slerp(myTransform.rotation,rot, rotspeed*Time.deltaTime);
	        }
	        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
				//Look at Target
	            Quaternion rot = Quaternion.LookRotation(Player.position - myTransform.position,transform.up*Time.deltaTime);
	            transform.rotation = Quaternion.Slerp(myTransform.rotation,rot, rotspeed*Time.deltaTime);
	        }
		}
	}
	
	/// <summary>
	/// A "Fire" trigger turns the enemy to a random yaw within 50 degrees of the look rotation's
	/// yaw. rodaraocolidirTime then blocks turning toward the player, so this heading holds for a
	/// while.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider colliderTrigger   ){
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion look = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position );
			transform.rotation = Quaternion.Euler(transform.rotation.x,Random.Range(look.eulerAngles.y - 50,look.eulerAngles.y + 50),transform.rotation.z); 
		}
		// sistem lets at most one damage branch apply per trigger.
		int sistem = 0;
		if (invuneravel == 0 && Berserker == 0){
			if (sistem == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				if (resistencia > 0)
				anim.CrossFade("Hit");
				if (resistencia <= 0)
				anim.CrossFade("caidopreaction");
				resistencia -= 1;
				vida-=1;
				sistem +=1;
				movetoback = movetobackcooldown[0];
			}		
			if (sistem == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				if (resistencia > 0)
				anim.CrossFade("Hit");
				if (resistencia <= 0)
				anim.CrossFade("caidopreaction");
				resistencia -= 1;
				vida-=1;
				sistem +=1;
				movetoback = movetobackcooldown[0];
			}
			if (sistem == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				if (resistencia > 0)
				anim.CrossFade("HitImpact");
				resistencia -= 4;
				vida-=1;
				sistem +=1;
				movetoback = movetobackcooldown[1];
			}
		}
	}
	
	/// <summary>
	/// Starts the combo 0.5 seconds after anticipation ends; inattacktimer matches combotimer so
	/// the enemy stays busy.
	/// </summary>
	public virtual IEnumerator  Combo (){
		yield return new WaitForSeconds(0.5f);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	/// <summary>
	/// Ends the combo at once, then spawns comboObj at target after 0.5 seconds unless the enemy
	/// has fallen, and rerolls the attack.
	/// </summary>
	public virtual IEnumerator  Punchs (){
		combotimer = -0.1f;
		anim.CrossFade("SocoL");
		yield return new WaitForSeconds(0.5f);
		if (invuneravel == 0)
		Instantiate(comboObj,target.transform.position,target.transform.rotation);
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	
	public virtual IEnumerator  Kiblast (){
		yield return new WaitForSeconds(0.5f);
		anim.CrossFade("Kiblast");
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (invuneravel == 0)
		Instantiate(kiblastObj,target.transform.position,target.transform.rotation);
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	
	/// <summary>
	/// Sets Berserker first, so the enemy is immune through the wind-up and the cast. The
	/// projectile spawns after especialcooldown seconds.
	/// </summary>
	public virtual IEnumerator  Especial (){
		Berserker = Berserkercooldown;
		yield return new WaitForSeconds(0.5f);
		anim.CrossFade("FinalFlash");
		anim["FinalFlash"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(especialcooldown);
		if (invuneravel == 0)
		Instantiate(especialObj,target.transform.position,target.transform.rotation);
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	
	/// <summary>
	/// The dash itself runs in FixedUpdate while dashtimer is positive. The next attack is rolled
	/// now, but wait stays set until the dash ends.
	/// </summary>
	public virtual IEnumerator  Dash (){
		Berserker =  Berserkercooldown;
		yield return new WaitForSeconds(0.5f);
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		randomattack = Random.Range(0,4);
	}
	
	/// <summary>
	/// Ends the dash at once, with the same -0.1 trick that Punchs uses on the combo, and spawns
	/// dashObj at target.
	/// </summary>
	public virtual void  AttackPunch (){
		dashtimer = -0.1f;
			if (invuneravel == 0)
			Instantiate(dashObj,target.transform.position,target.transform.rotation);
			wait = 0;
	}
	
	public virtual void  MenosVida (){
		
	}
	
	public virtual void  Main (){
	}
}
