/*
 * Runs a player-controlled character from cross-platform axes and buttons, using a set of
 * countdown timers (combo, dash, ki blast, special, knockback, invulnerability, transformation)
 * that each count down and are clamped back to zero once they go negative. Update turns button
 * presses into timer starts and coroutines. FixedUpdate advances the timers, moves and turns the
 * transform, and copies timers and input flags into the CharacterAnimatorBlue component on the
 * same object every step. OnTriggerEnter applies hits from enemy colliders, identified by name,
 * which lower vida and resistencia and start knockback through movetoback.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class GokuPlayerAnimatorSSJBlueNew : MonoBehaviour
{
	/// <summary>
	/// Gates input and most timer processing. It is false during Start's two-second wait, while
	/// falling and once destroyed.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	/// <summary>
	/// Kept in 0 to 100 by FixedUpdate. Dashing drains it per second, while ki blasts and specials
	/// spend fixed amounts.
	/// </summary>
	public float energia;
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Indices read here: [1] per ki blast, [2] per second of dashing, [3] per special.
	/// </summary>
	public int[] gastoEnergy;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Seconds left of hit immunity. While above zero it forces atacando false and blocks attacks,
	/// movement and most damage, but any running Berserker time forces it back to zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by hits. Once it drops below zero it is refilled from resistenciavalue, and both the
	/// recovery timer and invulnerability start.
	/// </summary>
	public int resistencia;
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
	public GameObject dasheffectobj2;
	public float afterPP;
	public float afterPPcooldown;
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObj2;
	public GameObject[] especialObjAnim;
	public float movetoback;
	/// <summary>
	/// [0] is the knockback length for punch and ki blast hits, [1] for special hits.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
	public float scapetimer;
	public float scapecooldown;
	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;
	/// <summary>
	/// Seconds of super armour. While above zero, invulnerability is held at zero and enemy punch
	/// and ki blast triggers are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public bool pressed;
	public bool pressed1;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so this is always 0 to 3.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// Rotates the dash ray by 5 degrees about the up axis per step. The 11-ray sweep therefore
	/// covers 0 to 50 degrees from targetray.forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public Vector3 movement;
	public GameObject groundeffect;
	public GameObject[] punchseffects;
	public GameObject speedbody;
	public bool pressionaranalogico;
	public float releasetimer;
	/// <summary>
	/// Stays 0 while the stick is held and becomes 1 when the release slide starts, so each release
	/// triggers the slide only once.
	/// </summary>
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	public float clossestenemyTime;
	public bool transformado;
	public float transformTime;
	public bool transformCharging;
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	public float transformDegreaseDelay;
	public float transformActiveDelay;
	public bool pressed2;
	/// <summary>
	/// Non-zero for 0.05 s after a hit lands, which blocks further hits from other triggers in that
	/// window.
	/// </summary>
	public int hits;
	public LayerMask layermask2;
	public GameObject[] attack;
	public float raydist2;
	/// <summary>
	/// The attack sweep casts 20 rays with this step, so with 5 degrees it covers 0 to 95 degrees.
	/// </summary>
	public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
	public GameObject destroymagia;
	public GameObject effect;
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	/// <summary>
	/// Reflect picks one of these three spawn points at random.
	/// </summary>
	public GameObject[] reflectpoints;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits the rock-crush impact to one per knockback. It is reset when movetoback runs out.
	/// </summary>
	public int callrockcrush;
	public bool caindo;
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means undecided, 1 falls forward, 2 falls backward. The value is chosen on the first
	/// falling step and then kept.
	/// </summary>
	public int caidoDirection;
	public float instantHaTimer;
	public float instantcooldown;
	public Vector3 instantHaPos;
	public GameObject instantHaEffect;
	public GameObject instantHaObj;
	public GameObject instantHaObjPoint;

	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine. Everything before the yield happens before
	/// the first Update, so the cached child references exist when the per-frame methods use them.
	/// </summary>
	public IEnumerator Start()
	{

		exCanvas = GameObject.Find ("ExCanvas").gameObject.GetComponent<ExSpeedLines> ();
		energia = 100;
		delaytocharge = 3;
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		anim = GetComponent<Animator> ();

		target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
		dasheffectobj = Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
		destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
		slideeefect = Player.transform.Find("effectslide").gameObject;

		if(speedbody == null)
			speedbody = Player.transform.Find("BodyNormal").gameObject;
		
		// Combo lights slots 0 to 3 in order, so the inspector array needs at least four entries.
		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;

		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

		punchseffects[0].active = false;
		punchseffects[1].active = false;

		reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
		// Resistance starts full, which also means the first refill happens only after it is
		// driven below zero.
		resistencia = resistenciavalue;
		destroyedObj.active =false;
		dasheffectobj.active =false;
		dasheffectobj2.active =false;
		slideeefect.active =false;
		dashantecipationeffect.active =false;
		TransformEffects.active = false;
		control = false;
		// Freezes input and the control-gated timers for the first two seconds after spawn.
		yield return new WaitForSeconds(2);
		control = true;
	}
	public void FixedUpdate(){
		bool ovj = true;
		// The animator reads these values. The timers array must have at least 11 entries, since
		// indices 1 to 10 are written.
		GetComponent<CharacterAnimatorBlue>().timers[1]	=	combotimer;
		GetComponent<CharacterAnimatorBlue>().timers[2]	=	dashtimer;
		GetComponent<CharacterAnimatorBlue>().timers[3]	=	kiblasttimer;
		GetComponent<CharacterAnimatorBlue>().timers[4]	=	especialtimer;
		GetComponent<CharacterAnimatorBlue>().timers[5]	=	dashantecipationtimer;
		GetComponent<CharacterAnimatorBlue>().timers[6]	=	recomporresisttimer;
		GetComponent<CharacterAnimatorBlue>().timers[7]	=	movement.magnitude;
		GetComponent<CharacterAnimatorBlue>().analogicoprecionado	=	pressionaranalogico;
		GetComponent<CharacterAnimatorBlue>().timers[8]	=	movetoback;
		GetComponent<CharacterAnimatorBlue>().timers[9]	=	movetoback;
		GetComponent<CharacterAnimatorBlue>().dashprecionado	=	pressed1;
		GetComponent<CharacterAnimatorBlue>().kiblastprecionado	=	pressed;
		GetComponent<CharacterAnimatorBlue>().chargePressionado	=	transformCharging;
		GetComponent<CharacterAnimatorBlue>().transformado	=	transformado;
		GetComponent<CharacterAnimatorBlue>().reflect	=	reflect;
		GetComponent<CharacterAnimatorBlue> ().timers [10] = instantHaTimer;
		// Stored under the keys "Vida" and "Energia" on every physics step.
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);
		myTransform	=	transform;

        // Pins the height to -1.53 except while falling, so the dead-zone fall can keep its own
        // motion.
        if(!caindo)
        {
        float zpos = -1.53f;
        Vector3 pos =	transform.position;
        pos.y= zpos;
        transform.position = pos;
        }
        
        int zpos3 = 0;
        Quaternion rot3 =	transform.rotation;
        rot3.z= zpos3;
        transform.rotation = rot3;

		int zpos2 = 0;
		Quaternion rot2 =	transform.rotation;
		rot2.x= zpos2;
		transform.rotation = rot2;


        // Falling takes control away. The fall direction depends on the state at the first falling
        // step: no knockback tilts forward and moves forward, while knockback or destruction tilts
        // back and moves backward.
        if(caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            if(movetoback == 0)
            {
                if(caidoDirection == 0)
                    caidoDirection = 1;
                if(caidoDirection == 1)
                {
                    float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime*speed/2);                    
                    Vector3 fallAngles =	transform.eulerAngles;
                    fallAngles.x= forwardTilt;
                    transform.eulerAngles = fallAngles;

                    transform.Translate(Vector3.forward * Time.deltaTime*speed);
                }
            }
            // ovj is always true here, so this test reduces to destroyed being true.
            if(movetoback > 0 || destroyed == ovj)
            {
                if(caidoDirection == 0)
                    caidoDirection = 2;
                if(caidoDirection == 2)
                {
                    // Re-arming movetoback to 1 each step keeps the knockback block at the end
                    // translating backwards, and keeps its end-of-knockback reset from running.
                    movetoback = 1;
                    float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime*speed/2);
                    Vector3 fallAngles =	transform.eulerAngles;
                    fallAngles.x= backwardTilt;
                    transform.eulerAngles = fallAngles;

                    transform.Translate(Vector3.back* Time.deltaTime*speed);
                }
            }
        }

		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();
		float hor = CrossPlatformInputManager.GetAxis("Horizontal");
		float ver = CrossPlatformInputManager.GetAxis("Vertical");
		// Per-step displacement from the stick. Only its direction is used for facing, and its
		// magnitude is reported as timers[7].
		movement = new Vector3(hor * Time.deltaTime*speed, 0, ver * Time.deltaTime*speed);

		clossestenemy clossesten = GetComponent<clossestenemy>();

		// Runs after the animator push above, so while a reflect is active the animator sees
		// timers[1] as 0 instead of combotimer.
		if(reflecttime > 0 )
		{
			reflecttime = reflecttime - Time.deltaTime;
			reflect = true;
			GetComponent<CharacterAnimatorBlue>().timers[1]	=	0;
		}
		if(reflecttime < 0 )
		{
			reflecttime = 0;
			reflect = false;
		}
		PlayerPrefs.SetFloat("TransformEnergia",transformEnergia);

		// Recharge starts only after energy falls below 100 and a 3 s delay passes. It then runs
		// at 15/2 = 7.5 per second until it passes 100. For example, from 40 it takes 3 s of delay
		// plus 60 / 7.5 = 8 s of charging.
		if(!charge && energia < 100)
		{
			delaytocharge = delaytocharge - Time.deltaTime ;
			if(delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
		if(charge)
			energia = energia + Time.deltaTime * 15/2;
		if(energia > 100)
		{
			charge = false;
			energia = 100;
		}
		// An overdrawn dash clamps energy to zero and drops the held-dash flag, which ends the
		// dash.
		if(energia < 0)
		{
			energia = 0;
			pressed1 = false;
		}
		// Once vida reaches zero, MenosVida destroys the object a second later, and the destroyed
		// branch below slides it backwards meanwhile.
		if(vida <= 0)
		{
			StartCoroutine(MenosVida());
			destroyed = true;
		}
		// Caps vida at 6. A LifeFruit adds 2, so the pickup can overshoot for at most one step.
		if(vida >= 6)
			vida = 6;
		if(destroyed)
		{
			control = false;
			destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce*Time.deltaTime);
		}
		if(!destroyed)
		{
		dist = Vector3.Distance(myTransform.position, Player.position);

		// Example: with resistenciavalue 5, a punch (-4) leaves 1 and a second punch leaves -3.
		// That triggers the refill to 5 plus invulnerability and the recovery timer.
		if(resistencia < 0)
		{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
		}
		if(recomporresisttimer > 0)
		{
			recomporresisttimer = recomporresisttimer - Time.deltaTime;
		}
		if(recomporresisttimer < 0)
			recomporresisttimer = 0;
		if(invuneravel > 0 )
		{
			atacando = false;
			invuneravel = invuneravel - Time.deltaTime;
		}
		if(invuneravel < 0 )
			invuneravel = 0;
		// Forward drift after a power punch at a third of walking speed, armed by AttackPunch.
		if(afterPP > 0)
		{
			transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
			afterPP =afterPP - Time.deltaTime;
		}
		if(afterPP < 0)
			afterPP = 0;
		if(control){
			if(transformEnergia > 100)
				transformEnergia = 100;
			if(transformEnergia < 0)
				transformEnergia = 0;
			// Transforming requires holding Charge at full transform energy for more than 1 s.
			// Energy rises 30 per second, so from empty that is about 3.3 s of charging plus the 1
			// s hold.
			if(!transformado)
			if(transformCharging)
			{
				// The exact comparison works because the clamps above and below set the value to
				// exactly 100 once it overshoots.
				if(transformEnergia == 100)
				{
					transformActiveDelay = transformActiveDelay + Time.deltaTime;
					if(transformActiveDelay > 1)
					{
						GetComponent<CharacterAnimatorBlue>().chargeRelease = true;
						transformado = true;
						transformTime = 10;
						StartCoroutine(Transformation());
					}
				}
			}
			else
				transformActiveDelay = 0;

			if(!transformado && transformCharging)
			{
				transformEnergia = transformEnergia + Time.deltaTime * 30 ;
				transformDegreaseDelay = 0;
				TransformEffects.active = true;
			}

			// When charging stops, transform energy is kept for 10 s and then drains at 15 per
			// second. The wait restarts whenever charging resumes.
			if(!transformado && !transformCharging)
			{
				TransformEffects.active = false;
				if(transformEnergia > 0)
				{
					transformDegreaseDelay = transformDegreaseDelay + Time.deltaTime;
					if(transformDegreaseDelay > 10)
					{
						transformDegreaseDelay = 10;
						transformEnergia = transformEnergia - Time.deltaTime * 15;
					}
				}
			}
			if(!transformado)
				if(transformEnergia > 100)
					transformEnergia = 100;
			if(!transformado)
				dasheffectobj2.active = false;
			// transformTime falls at half rate, so the 10 set on transforming lasts 20 s.
			// Transform energy also drains 5 per second meanwhile.
			if(transformado)
			{
				transformTime = transformTime - Time.deltaTime/2;
				TransformEffects.active = false;
				transformEnergia = transformEnergia - Time.deltaTime * 5;
			}
			// Ending the transformation empties transform energy, so a new one needs a full
			// recharge.
			if(transformTime < 0)
			{
				transformTime = 0;
				transformEnergia = 0;
				transformTime = 0;
				transformDegreaseDelay = 0;
				transformado = false;
			}
			if(inattacktimer > 0)
				inattacktimer	= inattacktimer - Time.deltaTime;
			if(inattacktimer < 0)
				inattacktimer	=0;
			// The combo lunges forward at a third of walking speed, but only while not
			// invulnerable. The timer still has to reach zero before another combo starts.
			if(invuneravel == 0)
			if(combotimer > 0)
			{
				transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
				combotimer	= combotimer - Time.deltaTime;
			}
			if(combotimer < 0)
				combotimer	= 0	;
			// During a ki blast the stick can still turn the character, and clossestenemy.especial
			// is set for the duration.
			if(kiblasttimer > 0)
			{
				if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation (movement);
				kiblasttimer	= kiblasttimer - Time.deltaTime;
				clossesten.especial	=	true;
			}
			if(kiblasttimer < 0)
			{
				atacando = false;
				kiblasttimer	= 0	;
				clossesten.especial	=	false;
			}
			if(dashantecipationtimer > 0)
			{
				dashantecipationtimer = dashantecipationtimer - Time.deltaTime;
				dashantecipationeffect.active = true;
			}
			if(dashantecipationtimer < 0)
			{
				dashantecipationtimer = 0;
				dashantecipationeffect.active = false;
			}
			// The dash moves only after the 0.3 s anticipation set on Dash press has elapsed. Each
			// step it drains energy, keeps Berserker topped up, moves at dashspeed and sweeps 11
			// rays, and the first ray to hit starts AttackPunch.
			if(invuneravel == 0)
			if(pressed1)
				if(dashtimer > 0)
					if(dashantecipationtimer == 0)
					{
						energia = energia - Time.deltaTime * gastoEnergy[2];
						Berserker = Berserkercooldown;
						if(!transformado)
							dasheffectobj.active = true;
						else
							dasheffectobj2.active = true;
						transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
						int atackdone = 0;
						posplayer = Player.position;
						newdist = Vector3.Distance(transform.position, posplayer);

						for (int i = 0; i < 11; i++)
						{
							Debug.DrawRay(targetray.position, dir * raydist, Color.green);
							if(atackdone == 0)
								if (Physics.Raycast(targetray.position, dir, out hit, raydist, layermask))
								{
									// AttackPunch clears pressed1 and dashtimer, so a hit ends the
									// dash after this step.
									StartCoroutine(AttackPunch());
									atackdone = 1;
								}
							dir = stepAngle * dir;
						}
					}
			// -0.1 marks a released dash so the block below clears its effects and resets it to 0.
			// It waits while a special runs, which keeps its Berserker.
			if(!pressed1 && especialtimer == 0)
				dashtimer = -0.1f;
			if(dashtimer < 0)
			{
				Berserker = 0;
				if(!transformado)
					dasheffectobj.active = false;
				else
					dasheffectobj2.active = false;
				wait = 0;
				dashtimer = 0;
			}

			// For the first clossestenemyTime seconds of a special (1 s as set by the special
			// coroutines) the stick can re-aim the character.
			if(especialtimer > 0)
			{
				if(clossestenemyTime < 0)
					clossestenemyTime = 0;
				if(clossestenemyTime > 0)
				{
					clossestenemyTime = clossestenemyTime - Time.deltaTime;
					if(movement != Vector3.zero)
						transform.rotation = Quaternion.LookRotation (movement);
				}

				especialtimer = especialtimer - Time.deltaTime;
				clossesten.especial	=	true;
			}
			if(especialtimer < 0)
			{
				atacando = false;
				especialtimer	= 0;
				clossesten.especial	=	false;
			}

			// InstantHa fires only during a special, when some other code has set
			// instantHaObjPoint and its cooldown is zero. InstantHa sets the cooldown and clears
			// the point, so it does not restart on the next step.
			if (especialtimer > 0)
				if (instantHaObjPoint)
					if(instantHaTimer == 0)
						StartCoroutine (InstantHa ());

			if(instantHaTimer > 0)
				instantHaTimer = instantHaTimer - Time.deltaTime;
			if(instantHaTimer < 0)
				instantHaTimer = 0;



			// Super armour cancels invulnerability on every step it runs.
			if(Berserker > 0 )
			{
				invuneravel =0;
				Berserker	=	Berserker - Time.deltaTime;
			}
			if(Berserker < 0 )
				Berserker =	0;

			if(jumpbacktimer > 0)
			{
				jumpbacktimer = jumpbacktimer - Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime * speed);
			}
			if(jumpbacktimer < 0)
				jumpbacktimer = 0;
			// Below 20 energy a held ki blast is released. Update also requires at least 20 to
			// fire.
			if(energia < 20)
				if(pressed)
					pressed = false;
		}

		}
		// Knockback runs outside the control and destroyed gates, so it continues while control is
		// off.
		if(movetoback > 0)
		{
			movetoback = movetoback - Time.deltaTime;
			
            transform.Translate(-Vector3.forward * movetobackforce*Time.deltaTime);
		}
		// The end of knockback clears the animator hit flags and re-arms the rock-crush impact.
		if(movetoback < 0)
		{
			movetoback = 0;
			
			GetComponent<CharacterAnimatorBlue>().hit = false;
			GetComponent<CharacterAnimatorBlue>().hit1 = false;
			GetComponent<CharacterAnimatorBlue>().hitImpact = false;
			callrockcrush = 0;
		}
		// Spawns one rock-crush impact, parented to this object, in the last 0.1 s of an
		// invulnerable knockback.
		if(callrockcrush == 0)
			if(invuneravel > 0)
				if(movetoback > 0)
					if(movetoback < 0.1f)
					{
						callrockcrush = callrockcrush + 1;
						
						GameObject go = Instantiate (RockCrushHitImpact, transform.position, transform.rotation) as GameObject;
						go.transform.parent = transform;
					}

			// Walking moves along the current facing, and the stick sets that facing in the last
			// block of this method. The else belongs to the axis test, so pressionaranalogico
			// keeps its old value whenever the gates above fail.
			if (control)
				if (!destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0 && !transformCharging)
					if(CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
					{
						pressionaranalogico = true;
					release	=	0;						
					transform.Translate(Vector3.forward * speed * Time.deltaTime) ;
				}
				else
					pressionaranalogico = false;
		// The first step after the stick is released starts a 0.5 s slide effect. It counts down
		// only while no attack timer runs.
		if(release == 0)
			if(!pressionaranalogico)
		{
			releasetimer = .5f;
			release	=	1;
		}
		if(inattacktimer == 0)
			if(releasetimer > 0)
		{
			slideeefect.active = true;
			releasetimer = releasetimer - Time.deltaTime;
		}
		if(releasetimer < 0)
		{
			slideeefect.active = false;
			releasetimer = 0;
		}
		if(control)	    
			if(!destroyed)
				if(invuneravel == 0)
					if(inattacktimer == 0)
						if(movement != Vector3.zero)
								transform.rotation = Quaternion.LookRotation(movement);
	}
	/// <summary>
	/// Button down and up events last one rendered frame and can fall between physics steps, so
	/// they are read here. The timers they start are advanced in FixedUpdate.
	/// </summary>
	public void Update(){
		Vector3 dir = targetray.forward;
		RaycastHit hit = new RaycastHit();
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed = false;
		}
		if(control)
		{
			if(!destroyed)
			{
				// -0.1 makes FixedUpdate's reset block turn off the dash effects and zero the
				// timer.
				if(CrossPlatformInputManager.GetButtonUp("Dash"))
				{
					dashtimer = -0.1f;
					pressed1 = false;
				}

				if(invuneravel == 0)
				{
					
					if(CrossPlatformInputManager.GetButtonUp("Kiblast"))
					{
						pressed = false;
					}
					if(CrossPlatformInputManager.GetButtonUp("Charge"))
					{
						transformCharging = false;
						pressed2 = false;
					}
					if(invuneravel ==0)
					{
						// A Dash press starts the 0.3 s anticipation. The dash timer below then
						// starts while the button is held.
						if(!transformCharging)
						if(CrossPlatformInputManager.GetButtonDown("Dash"))
						{
							pressed1 = true;
							dashantecipationtimer = 0.3f;
						}
						// The else belongs to the GetButton test. When all the gates pass but Dash
						// is not held, the held-dash flag is dropped.
						if(dashtimer == 0)
							if (inattacktimer == 0)
								if(energia > 0)
									if(!transformCharging)
										if(CrossPlatformInputManager.GetButton("Dash"))
											dashtimer = dashcooldown;
										else
											pressed1 = false;
						// Attack first sweeps 20 rays for a projectile on layermask2 and reflects
						// the first one found. Reflect sets reflecttime, so the combo check that
						// follows in the same frame is skipped whenever reflectcooldown is
						// positive.
						if(combotimer == 0)
							if(CrossPlatformInputManager.GetButtonDown("Attack") ||CrossPlatformInputManager.GetButton("Attack"))
							{
								int atackdone = 0;
								for (int i = 0; i < 20; i++)
								{
									Debug.DrawRay(targetray.position, dir * raydist2, Color.green);
									if(atackdone == 0)
										if (Physics.Raycast(targetray.position, dir, out hit, raydist2, layermask2))
									{
										destroymagia = hit.transform.gameObject;
										Reflect();
										atackdone = 1;
									}
									dir = stepAngle2 * dir;
								}
							}
						if(reflecttime == 0)
							if(dashtimer == 0)
								if (inattacktimer == 0)
									if(combotimer == 0)
									if(!transformCharging)
										if(CrossPlatformInputManager.GetButtonDown("Attack") ||CrossPlatformInputManager.GetButton("Attack"))
												StartCoroutine(Combo());
						// Holding Ki blast fires repeatedly. kiblasttimer blocks a new shot until
						// the previous cooldown runs out, and clearing charge halts energy
						// recharge.
						if(dashtimer == 0)
							if (inattacktimer == 0)
								if(kiblasttimer == 0)
									if(energia >= 20 )
										if(!transformCharging)
											if(CrossPlatformInputManager.GetButton("Kiblast"))
											{
												charge = false;
												pressed = true;
												StartCoroutine(Kiblast());
											}
						// A special needs 50 energy and a fresh press. The transformed state picks
						// Especial2.
						if(dashtimer == 0)
							if (especialtimer == 0)
								if(inattacktimer == 0)
									if(energia >= 50)
										if(!transformCharging)
											if(CrossPlatformInputManager.GetButtonDown("Especial"))
											{
												charge = false;
												if(!transformado)
													StartCoroutine(Especial());
												else
													StartCoroutine(Especial2());
											}
						// Transform charging needs a fresh Charge press (pressed2) followed by
						// holding the button. Releasing the button clears both flags.
						if(!transformado)
							if(dashtimer == 0)
								if(invuneravel == 0)
									if (inattacktimer == 0)
										if(CrossPlatformInputManager.GetButtonDown("Charge"))
											pressed2 = true;
						if(!transformado)
							if(dashtimer == 0)
								if(pressed2)
								if(CrossPlatformInputManager.GetButton("Charge"))
									transformCharging = true;
						if(CrossPlatformInputManager.GetButtonDown("Pause")){
							Debug.Break();
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Unity allows this trigger handler to be a coroutine. The 0.05 s wait before resetting hits
    /// means triggers entered within that window deal no damage.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Entering a dead zone starts the fall and destroys the object one second later.
        if (colliderTrigger.gameObject.tag == "DeadZone" )
        {
            StartCoroutine(MenosVida());
            caindo = true;
        }
        if (hits == 0)
            if(colliderTrigger.gameObject.name == "LifeFruit")
		    	vida = vida + 2;

        // Enemy punches and ki blasts are ignored during invulnerability, Berserker or escape
        // time. A punch costs 4 resistance and a ki blast 1, and both start the short knockback.
        if (invuneravel == 0)
        {
		    if (Berserker == 0)
		    	if (scapetimer == 0)
		    		if (hits == 0)
        	     	    if ( colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
					    {
						    control = false;
						    combotimer = 0;
						    // The ground effect is chosen from the resistance value before this
						    // hit's cost is subtracted.
						    if (resistencia <= 0)
                                StartCoroutine(Groundeffect());
                            vida = vida - 1;
						    hits = hits + 1;
						    transformCharging = false;
						    pressed2 = false;
						    GetComponent<CharacterAnimatorBlue>().hit1 = true;
						    control = true;
						    resistencia = resistencia - 4;
						    movetoback = movetobackcooldown[0];
						    Instantiate(groundSmokeSlide, transform.position, transform.rotation);
					    }
            if (Berserker == 0)
	        	if (scapetimer == 0)
	        		if (hits == 0)
             	        if ( colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
					    {
						    if (resistencia <= 0)
                                StartCoroutine(Groundeffect());
                            resistencia = resistencia - 1;
						    vida = vida - 1;
						    hits = hits + 1;
						    transformCharging = false;
						    pressed2 = false;
						    GetComponent<CharacterAnimatorBlue>().hit = true;
						    movetoback = movetobackcooldown[0];
	
					    }
            // A special hit is not blocked by Berserker or escape time. It cancels every running
            // action and the Berserker time, costs 4 resistance and applies the longer knockback.
            if (hits == 0)
        	    if ( colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
				    {
					    dashtimer = 0;
					    combotimer = 0;
					    especialtimer = 0;
					    kiblasttimer = 0;
					    scapetimer = 0;
					    pressed = false;
					    pressed1 = false;
					    if(!transformado)
					    	dasheffectobj.active = false;
					    else
					    	dasheffectobj2.active = false;
					    transformCharging = false;
					    pressed2 = false;
					    Berserker = 0;
					    if (resistencia > 0)
                            StartCoroutine(Groundeffect());
                        resistencia = resistencia - 4;
					    vida = vida - 1;
					    hits = hits + 1;
					    //knockback
					    GetComponent<CharacterAnimatorBlue>().hitImpact = true;
					    movetoback = movetobackcooldown[1];

				}
		}
		yield return new WaitForSeconds (0.05f);
		hits = 0;
}

	/// <summary>
	/// Sets both timers to combocooldown before spawning, so Update cannot start a second combo
	/// meanwhile. Each of the four punch effects waits 0.1 s and then shows for 0.1 s, about 0.8 s
	/// in all, and the sequence skips any punch while destroyed or invulnerable.
	/// </summary>
	public IEnumerator Combo()
	{
		combotimer = combocooldown;
		inattacktimer = combotimer;

		int randanim = 0;
		if(control)
			if(invuneravel == 0)
			{
			GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
		{
			if(!destroyed)
				if(invuneravel == 0)
			{
				speedbody.active = false;

					if(i == 0)
				{
						yield return new WaitForSeconds (0.1f);
						punchseffects[i].active = true;
										
				}
				if(i == 1)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if(i == 2)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				if(i == 3)
				{
					yield return new WaitForSeconds (0.1f);
					punchseffects[i].active = true;
				}
				yield return new WaitForSeconds (.1f);
				punchseffects[i].active = false;
				
		
				Debug.Log(randanim);
			}
		}
		// speedbody is hidden while the punches play and shown again afterwards.
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range (0, 4);
		yield return new WaitForSeconds (.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Resets the combo timer and spawns comboObj at the target, then waits four 0.2 s steps and a
	/// further 0.5 s before clearing atacando.
	/// </summary>
	public IEnumerator Punchs()
	{
		combotimer	=	0;
		int randanim = 0;
		if(control)
			if(invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for (int i = 0; i < 4; i++)
		{
			yield return new WaitForSeconds (.2f);
			randanim = UnityEngine.Random.Range (0, 4);
		}
		randomattack = UnityEngine.Random.Range (0, 4);
		yield return new WaitForSeconds (.5f);
		atacando = false;
		wait = 0;
	}
	/// <summary>
	/// Both timers are set to the cooldown before the wait, so the shot spawns when they run out.
	/// The energy is spent only if the shot actually fires, that is with control and no
	/// invulnerability.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control)
			if(invuneravel == 0)
		{
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
			energia = energia - gastoEnergy[1];

		}
		randomattack = UnityEngine.Random.Range (0, 4);
		wait = 0;
	}

	/// <summary>
	/// Gives 5 s of Berserker and 1 s of stick aiming. The projectile fires after 1 s and costs
	/// gastoEnergy[3] only if it spawns.
	/// </summary>
	public IEnumerator Especial()
	{
			clossestenemyTime	=	1;
			Berserker = 5;
			especialtimer = especialcooldown;
			inattacktimer = especialcooldown;
			yield return new WaitForSeconds(1);
			if(control)
			if(invuneravel == 0)
			{
				exCanvas.ExActive ();
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
				energia = energia - gastoEnergy[3];
			}
		randomattack = UnityEngine.Random.Range (0, 4);
		wait = 0;
	}
	/// <summary>
	/// The transformed special locks for a fixed 3 s and fires after 1.5 s. especialObjAnim[0] is
	/// visible only during that wait.
	/// </summary>
	public IEnumerator Especial2()
	{
		clossestenemyTime	=	1;
		especialObjAnim[0].active = true;
		Berserker = Berserkercooldown;
		especialtimer = 3;
		inattacktimer = 3;
		yield return new WaitForSeconds(1.5f);
		if(control)
			if(invuneravel == 0)
		{
			exCanvas.ExActive ();
			Instantiate(especialObj2, target.transform.position, target.transform.rotation);
			energia = energia - gastoEnergy[3];
		}
		randomattack = UnityEngine.Random.Range (0, 4);
		especialObjAnim[0].active = false;
		wait = 0;
	}

	/// <summary>
	/// After a one-second delay, arms Berserker and both dash and attack timers with the dash
	/// cooldown.
	/// </summary>
	public IEnumerator Dash()
	{
			yield return new WaitForSeconds(1);
			Berserker = Berserkercooldown;
			dashtimer = dashcooldown;
			inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash immediately and raises the animator's powerPunch flag for 0.5 s. It also arms
	/// the afterPP forward drift.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1 = false;
		dashtimer = 0;
		GetComponent<CharacterAnimatorBlue>().powerPunch = true;
		if(control)
			if(invuneravel == 0)
			Instantiate(dashObj, transform.position, target.transform.rotation);

		afterPP = afterPPcooldown;
			
		yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimatorBlue>().powerPunch = false;
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		if(!transformado)
			dasheffectobj.active = false;
		else
			dasheffectobj2.active = false;

		randomattack = UnityEngine.Random.Range (0, 4);
	}

    /// <summary>
    /// Destroys this character's object one second after the call.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);

        Destroy(gameObject);
    }

    /// <summary>
    /// Spawns the ground effect one second later, at wherever the character is by then.
    /// </summary>
    public IEnumerator Groundeffect()
    { 
        yield return new WaitForSeconds(1); 
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

	/// <summary>
	/// Enables TransformationControl, then clears the animator's chargeRelease after 0.3 s so the
	/// release plays only briefly.
	/// </summary>
	public IEnumerator Transformation()
	{
		GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f); 
		GetComponent<CharacterAnimatorBlue>().chargeRelease = false;


	}

	/// <summary>
	/// Turns to face back along the projectile's travel, disables its collider and destroys it. It
	/// then spawns attack[1] at a random reflect point, where Random.Range(0, 3) gives 0 to 2.
	/// </summary>
	public void Reflect(){
		reflecttime = reflectcooldown;
		transform.rotation = Quaternion.LookRotation (-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider> ().enabled = false;
		Destroy (destroymagia);
		int random = UnityEngine.Random.Range (0, 3);
				Instantiate(attack[1], reflectpoints[random].transform.position, reflectpoints[random].transform.rotation);
	}
	/// <summary>
	/// Teleports to instantHaPos, leaving an effect at both the old and new positions, and faces
	/// against the point's forward. After 1 s it fires instantHaObj from the target, and clearing
	/// instantHaObjPoint keeps FixedUpdate from starting it again.
	/// </summary>
	public IEnumerator InstantHa(){
		Instantiate(instantHaEffect, transform.position, transform.rotation);
		transform.position = new Vector3(instantHaPos.x, instantHaPos.y, instantHaPos.z);
		transform.rotation = Quaternion.LookRotation (-instantHaObjPoint.transform.forward);
		
		Instantiate(instantHaEffect, transform.position, transform.rotation);
		
		instantHaTimer = instantcooldown;
		
		clossestenemyTime	=	1;
		Berserker = Berserkercooldown;
		yield return new WaitForSeconds(1);
		if(control)
			if(invuneravel == 0)
		{
			exCanvas.ExActive ();
			Instantiate(instantHaObj, target.transform.position, target.transform.rotation);
		}
		instantHaObjPoint = null;
		wait = 0;
	}
}
