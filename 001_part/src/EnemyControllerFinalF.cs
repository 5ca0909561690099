/*
 * Runs an enemy fighter on the physics step: a set of countdown timers (wind-up, combo, dash, ki
 * blast, special, escape, jump-back, slide, knockback, invulnerability, recovery) are decremented
 * in FixedUpdate and clamped to zero, and most behaviour is chosen by testing whether a timer is
 * exactly zero or still positive. FixedUpdate pins the body to a fixed height, wanders toward
 * pointtomove or turns toward the Player, and when in range starts a wind-up whose end launches
 * the coroutine picked by randomattack. Those coroutines set the attack timers after a delay and,
 * when done, reroll randomattack and clear wait and atacando so the cycle repeats. OnTriggerEnter
 * applies hits from named colliders, lowering vida and resistencia; resistencia going below zero
 * causes a knockdown, then recovery, then an escape dash. control gates attacking and most
 * movement.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyControllerFinalF : MonoBehaviour
{
	
	
	public bool control;
	
	public bool atacando;
	
	public int vida;
	
	public Transform Player;
	
	public Transform myTransform;
	
	public Animation anim;
	
	/// <summary>
	/// Seconds of invulnerability. While positive, attacks are cancelled and hit animations use
	/// high layers. Many branches require exactly 0, which the clamp in FixedUpdate guarantees once
	/// it runs out.
	/// </summary>
	public float invuneravel;
	
	public float invunecooldown;
	
	public int resistencia;
	
	/// <summary>
	/// Refill value for resistencia, applied in Start and after each knockdown.
	/// </summary>
	public int resistenciavalue;
	
	public float recomporresisttimer;
	
	public float resistenciacooldown;
	
	public float speed;
	
	public float rotspeed;
	
	public float dashspeed;
	
	public GameObject target;
	
	public Transform targetray;
	
	public float raydist;
	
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
	/// Index 0 is the knockback for punch and ki blast hits, index 1 for special hits, so at least
	/// two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	
	public float movetobackforce;
	
	public float rodaraocolidirTime;
	
	public float rodaraocolidirCooldown;
	
	public float atacipationactiontime;
	
	/// <summary>
	/// Indexed by randomattack (0 to 3), so four entries are needed.
	/// </summary>
	public float[] atacipationactioncooldown;
	
	/// <summary>
	/// Set to 1 once a wind-up has begun for the current approach, so the wind-up is not restarted
	/// every step. Coroutines and the idle check reset it to 0.
	/// </summary>
	public int wait;
	
	public float scapetimer;
	
	public float scapecooldown;
	
	public float jumpbacktimer;
	
	public float jumpbackcooldown;
	
	public float slide;
	
	public float slidecooldown;
	
	public float Berserker;
	
	public float Berserkercooldown;
	
	public bool destroyed;
	
	public GameObject destroyedObj;
	
	public float dist;
	
	public float distMax;
	
	public float distMin;
	
	/// <summary>
	/// Selects the attack: 0 combo, 1 ki blast, 2 dash, 3 special. Values 0 and 1 close to within
	/// distMin; values 2 and 3 keep a 15 to 20 unit range.
	/// </summary>
	public int randomattack;
	
	public LayerMask layermask;
	
	/// <summary>
	/// Turns the probe ray 5 degrees about the vertical per cast. The 11 casts in a sweep cover
	/// directions from 0 to 50 degrees off targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Vector3 InitialRotaion;
	
	public Vector3 poss;
	
	public Vector3 pointtomove;
	
	public float disttopoint;
	
	public float rot;
	
	public Vector3 posplayer;
	
	public float newdist;
	
	public virtual void Start()
	{
		// FindGameObjectWithTag returns null when nothing has the tag, so .transform would then
		// throw. A Player-tagged object must exist before Start.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// The first wander target lies within 15 units of the Player on x and z, at the Player's
		// height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		// Layer -1 puts the run animation below every other clip, so attacks and hits blend over
		// it.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
	}
	
	public virtual void FixedUpdate()
	{
		// While invulnerable, fall and hit clips move up to layers 9 and 10 so they override
		// attack animations. Otherwise they return to layer 0, and the run clip returns to -1.
		if( !( invuneravel <= 0 ) )
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if( !( invuneravel > 0 ) )
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Locks the height to -1.53 and zeroes the x and z components of the rotation quaternion,
		// leaving only the y and w parts.
		float trans1 = -1.53f;
		Vector3 local1 = transform.position;
		
		float trans2;
		local1.y = trans2 = trans1;
		Vector3 local2;
		
		transform.position = local2 = local1;
		
		int cameraOrbitY1 = 0;
		Quaternion local3 = transform.rotation;
		
		float cameraOrbitY2;
		local3.z = cameraOrbitY2 = cameraOrbitY1;
		Quaternion local4;
		
		transform.rotation = local4 = local3;
		
		int cameraOrbitX1 = 0;
		Quaternion local5 = transform.rotation;
		
		float cameraOrbitX2;
		local5.x = cameraOrbitX2 = cameraOrbitX1;
		Quaternion local6;
		
		transform.rotation = local6 = local5;
		Vector3 theForward = targetray.forward;
		RaycastHit hit;
		
		// A destroyed enemy stays destroyed. From then on, each step only plays the impact clip
		// and drifts backwards, because every other branch is under !destroyed.
		if( vida <= 0 )
		{
			MenosVida();
			destroyed = true;
		}
		if( destroyed )
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f);
			destroyedObj.active = true;
			transform.Translate(- Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// Once within 10 units of the target, a new one is picked inside a radius of 50 around the
		// world origin, not around the Player, at the Player's height.
		if( !( disttopoint >= 10 ) )
		{
			pointtomove = (Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}
		if( !destroyed )
		{
			dist = Vector3.Distance(myTransform.position, Player.position);
			// A knockdown refills resistencia, starts the recovery countdown and grants
			// invulnerability.
			if( resistencia < 0 )
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if( !( recomporresisttimer <= 0 ) )
			{
				// The fall clip plays only while recovery has between 1 and 3 seconds left.
				if( !( recomporresisttimer <= 1 ) && !( recomporresisttimer >= 3 ) )
				{
					anim.CrossFade("caido_001", 0.3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			// This runs only on the step the recovery timer drops below zero. Resetting it to 0
			// stops a repeat. poss is 50 units ahead of the enemy along the new random heading,
			// and the escape dash steers toward it.
			if( !( recomporresisttimer >= 0 ) )
			{
				int transY2 = Random.Range(0, 360);
				Vector3 localY1 = transform.eulerAngles;
				
				float localY2;
				localY1.y = localY2 = transY2;
				Vector3 localY3;
				
				transform.eulerAngles = localY3 = localY1;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
			}
			if( !( invuneravel <= 0 ) )
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if( !( invuneravel >= 0 ) )
			{
				invuneravel = 0;
			}
			// The getting-up clip plays in the last second of invulnerability.
			if( !( invuneravel <= 0 ) && !( invuneravel >= 1 ) )
			{
				anim.CrossFade("levantar", 0.3f);
			}
			if( control )
			{
				if( !( inattacktimer <= 0 ) )
				{
					inattacktimer -= Time.deltaTime;
				}
				if( !( inattacktimer >= 0 ) )
				{
					inattacktimer = 0;
				}
				// Combo chase: run forward and sweep short 1-unit rays. A hit starts Punchs. If
				// nothing is hit but the Player is under 2 units away, combotimer is set to -0.1
				// so the branch below fires Punchs in this same step.
				if( invuneravel == 0 && !( combotimer <= 0 ) )
				{
					combotimer -= Time.deltaTime;
					int hit2 = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					if( hit2 == 0 )
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", 0.3f);
					}
					for( int dd = 0; dd < 11; dd++ )
					{
						Debug.DrawRay(targetray.position, theForward * 1, Color.yellow);
						if( hit2 == 0 )
						{
							if( Physics.Raycast(targetray.position, theForward, out hit, 1, layermask) )
							{
								anim.Stop("dash_001");
								StartCoroutine(Punchs());
								hit2 = 1;
							}
							theForward = stepAngle * theForward;
						}
					}
					if( hit2 == 0 && !( newdist >= 2 ) )
					{
						combotimer = -0.1f;
						hit2 = 1;
					}
				}
				// Also covers the chase timing out. When a ray hit already started Punchs,
				// StartCoroutine ran it up to its first yield, which set combotimer to 0, so this
				// branch does not fire a second time.
				if( !( combotimer >= 0 ) )
				{
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if( !( kiblasttimer <= 0 ) )
				{
					kiblasttimer -= Time.deltaTime;
				}
				if( !( kiblasttimer >= 0 ) )
				{
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash chase, same pattern as the combo chase but with raydist-long rays and
				// AttackPunch as the finisher. AttackPunch zeroes dashtimer at once.
				if( invuneravel == 0 && !( dashtimer <= 0 ) )
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", 0.3f);
					int hit3 = 0;
					posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for( int cc = 0; cc < 11; cc++ )
					{
						Debug.DrawRay(targetray.position, theForward * raydist, Color.green);
						if( hit3 == 0 && Physics.Raycast(targetray.position, theForward, out hit, raydist, layermask) )
						{
							anim.CrossFade("PowerPunch", 0.3f);
							StartCoroutine(AttackPunch());
							hit3 = 1;
						}
						theForward = stepAngle * theForward;
					}
					if( hit3 == 0 && !( newdist >= 2 ) )
					{
						dashtimer = -0.1f;
						hit3 = 1;
					}
				}
				if( !( dashtimer >= 0 ) )
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if( !( especialtimer <= 0 ) )
				{
					especialtimer -= Time.deltaTime;
				}
				if( !( especialtimer >= 0 ) )
				{
					atacando = false;
					especialtimer = 0;
				}
				if( !( rodaraocolidirTime <= 0 ) )
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if( !( rodaraocolidirTime >= 0 ) )
				{
					rodaraocolidirTime = 0;
				}
				// While Berserker is positive, invulnerability is forced off each step, and
				// OnTriggerEnter ignores punch and ki blast hits. Dash and Especial start it.
				if( !( Berserker <= 0 ) )
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if( !( Berserker >= 0 ) )
				{
					Berserker = 0;
				}
				if( !( scapetimer <= 0 ) )
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", 0.3f);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					// The blend factor is only Time.deltaTime, so the escape dash curves slowly
					// toward poss while it runs.
					Quaternion tempRot = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, tempRot, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if( !( scapetimer >= 0 ) )
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				if( !( jumpbacktimer <= 0 ) )
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(- Vector3.forward * Time.deltaTime * speed);
				}
				if( !( jumpbacktimer >= 0 ) )
				{
					jumpbacktimer = 0;
				}
				if( !( slide <= 0 ) )
				{
					// Moves at 5 times the remaining slide value, so the slide slows as it counts
					// down. It advances only while combotimer or dashtimer is idle.
					if( combotimer == 0 || dashtimer == 0 )
					{
						transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if( !( slide >= 0 ) )
				{
					slide = 0;
					atacando = false;
				}
			}
			// Once idle with no wind-up pending, wait is cleared so the next approach can start a
			// fresh wind-up.
			if( !atacando && !( atacipationactiontime > 0 ) && wait > 0 )
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			// Knockback runs even without control, so hits still push the enemy back while it is
			// stunned.
			if( !( movetoback <= 0 ) )
			{
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate(- Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if( !( movetoback >= 0 ) )
			{
				movetoback = 0;
			}
			if( control )
			{
				if( randomattack == 0 || randomattack == 1 )
				{
					// Melee types walk toward pointtomove while farther than distMin. Within
					// distMax, the later turn toward the Player in this same step also pulls the
					// heading toward it.
					if( !atacando && invuneravel == 0 && inattacktimer == 0 && !( dist <= distMin ) && scapetimer == 0 && slide == 0 )
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						Quaternion tempRot2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, tempRot2, this.rot * Time.deltaTime);
					}
				}
				if( randomattack == 2 || randomattack == 3 )
				{
					if( !atacando && invuneravel == 0 && inattacktimer == 0 && !( dist >= distMin ) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 )
					{
						// Random.Range with ints excludes the upper bound, so this picks 0, 1 or
						// 2: escape dash, jump back or combo.
						int randgoback = Random.Range(0, 3);
						Debug.Log(randgoback);
						if( randgoback == 0 )
						{
							scapetimer = scapecooldown;
						}
						if( randgoback == 1 )
						{
							jumpbacktimer = jumpbackcooldown;
						}
						if( randgoback == 2 )
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if( !atacando && invuneravel == 0 && inattacktimer == 0 && !( dist <= distMin ) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 )
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						Quaternion tempRot3 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, tempRot3, this.rot * Time.deltaTime);
					}
				}
			}
			if( control )
			{
				if( invuneravel == 0 && scapetimer == 0 )
				{
					if( randomattack == 0 || randomattack == 1 )
					{
						// Melee types start a wind-up inside distMin; ranged types start one only
						// when strictly between 15 and 20 units away.
						if( !( dist >= distMin ) && inattacktimer == 0 )
						{
							if( wait == 0 )
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if( randomattack == 2 || randomattack == 3 )
					{
						if( !( dist <= 15 ) && !( dist >= 20 ) && inattacktimer == 0 )
						{
							if( wait == 0 )
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					// Fires on the step the wind-up counts just below zero. For example, a 0.5 s
					// wind-up at 0.02 s per step gets there after about 25 steps. The chosen
					// coroutine starts only if its own timer is idle, and the wind-up is then
					// zeroed.
					if( atacando && !( atacipationactiontime >= 0 ) )
					{
						if( randomattack == 0 && combotimer == 0 )
						{
							StartCoroutine(Combo());
						}
						if( randomattack == 1 && kiblasttimer == 0 )
						{
							StartCoroutine(Kiblast());
						}
						if( randomattack == 2 && dashtimer == 0 )
						{
							StartCoroutine(Dash());
						}
						if( randomattack == 3 && especialtimer == 0 )
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0;
					}
				}
				if( !( atacipationactiontime <= 0 ) )
				{
					anim.CrossFade("dashStop", 0.3f);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if( control )
			{
				if( randomattack == 0 || randomattack == 1 )
				{
					// Turning toward the Player happens only when every attack and escape timer is
					// idle and the Player is within distMax (melee) or 20 units (ranged).
					if( invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !( dist >= distMax ) )
					{
						Quaternion tempRot4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, tempRot4, rotspeed * Time.deltaTime);
					}
				}
				if( randomattack == 2 || randomattack == 3 )
				{
					if( invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !( dist >= 20 ) )
					{
						Quaternion tempRot5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, tempRot5, rotspeed * Time.deltaTime);
					}
				}
				if( !atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !( atacipationactiontime <= 0 ) )
				{
					Quaternion tempRot6 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, tempRot6, rotspeed * Time.deltaTime);
				}
			}
		}
	}
	
	/// <summary>
	/// An IEnumerator return makes Unity run this as a coroutine, so the punch branch can wait a
	/// second before restoring control.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter( Collider colliderTrigger  )
	{
		// Hitting a Fire-tagged trigger turns the enemy to a random yaw within 50 degrees either
		// side of hitrot's yaw. rodaraocolidirTime then blocks both repeats and turning toward the
		// Player until it runs out.
		if( rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire" )
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(- transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		int hits = 0;
		if( invuneravel == 0)
		{
			// vida drops at once, but resistencia drops by 4 only after the 1 s stun. The clip is
			// chosen from resistencia before that drop. With resistenciavalue 10, three punches go
			// 10, 6, 2, -2, and the next step brings a knockdown.
			if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch" )
			{
				control = false;
				if( resistencia > 0 )
				{
					anim.CrossFade("Hit_001", 0.3f);
				}
				if( resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
				}
				vida--;
				hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			// A ki blast costs 1 resistencia and does not remove control.
			if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast" )
			{
				if( resistencia > 0 )
				{
					anim.CrossFade("Hit", 0.3f);
				}
				if( resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
				}
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			// The special lands even through Berserker or an escape dash. It cancels every active
			// attack timer and the dash effect, and uses the stronger knockback entry.
			if( hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial" )
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				if( resistencia > 0)
				{
					anim.CrossFade("HitImpact", 0.3f);
				}
				resistencia -= 4;
				vida--;
				hits++;
				movetoback = movetobackcooldown[1];
			}
		}
	}
	
	/// <summary>
	/// After a 1 s delay, starts the combo chase; inattacktimer gets the same length, which blocks
	/// walking and turning meanwhile.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	
	public virtual IEnumerator Punchs()
	{
		// Zeroed first so the combo chase in FixedUpdate stops on this step.
		combotimer = 0;
		int randanim = 0;
		if( control && invuneravel == 0 )
		{
			// The spawned hit object is parented to the enemy, so it follows it during the
			// strikes.
			GameObject combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		// Four strikes 0.2 s apart. The first is always SocoR, and each later one is random,
		// because Random.Range(0, 4) gives 0 to 3.
		for( int h = 0; h < 4; h++ )
		{
			if( randanim == 0 )
			{
				anim.CrossFade("SocoR");
				anim["SocoR"].speed = 5;
			}
			if( randanim == 1 )
			{
				anim.CrossFade("SocoL");
				anim["SocoL"].speed = 5;
			}
			if( randanim == 2 )
			{
				anim.CrossFade("ChuteR");
				anim["ChuteR"].speed = 5;
			}
			if( randanim == 3 )
			{
				anim.CrossFade("ChuteL");
				anim["ChuteL"].speed = 5;
			}
			yield return new WaitForSeconds(0.2f);
			randanim = Random.Range(0, 4);
		}
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// Waits 1 s, then plays the clip, and spawns the projectile after another kiblastcooldown
	/// seconds if still in control and not invulnerable. atacando is cleared by FixedUpdate when
	/// kiblasttimer runs out, not here.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		yield return new WaitForSeconds(1);
		anim.CrossFade("Kiblast", 0.3f);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if( control && invuneravel == 0 )
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// Like Kiblast, but it also grants Berserker armour for the windup, and the spawned object is
	/// especialObj.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		anim.CrossFade("FinalFlash", 0.3f);
		anim["FinalFlash"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(especialcooldown);
		if( control && invuneravel == 0 )
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}
	
	/// <summary>
	/// After a 1 s delay, grants Berserker armour and starts the dash chase that FixedUpdate runs.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	
	public virtual IEnumerator AttackPunch()
	{
		// Zeroed first so the dash chase stops before the finisher plays.
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if( control && invuneravel == 0 )
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		// Half a second after the finisher, all attack state is cleared and a new attack type is
		// rolled.
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}
	
	/// <summary>
	/// Called on every step while vida is at or below zero, just before destroyed is set. It is
	/// empty here and virtual, so a subclass can override it.
	/// </summary>
	public virtual void MenosVida()
	{
		
	}
	
	public virtual void Main()
	{
		
	}
}
