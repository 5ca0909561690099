/*
 * Drives a player-controlled fighter. Update reads CrossPlatformInput buttons and starts the
 * action coroutines: combo, ki blast, special, dash, reflect and charging toward transformation.
 * FixedUpdate counts down the public timers, moves the transform, regenerates energy and copies
 * timers and flags into the CharacterAnimator each step. The timers are the shared state: an
 * action sets its timer to a cooldown, FixedUpdate lowers it and clamps negatives to zero, and
 * most inputs wait for particular timers to be exactly zero. OnTriggerEnter applies damage,
 * resistance loss and knockback from objects named as enemy impulses. Start must run first,
 * because it finds the Player-tagged object and the children every other method uses.
 */
using UnityEngine;
using System.Collections;

using System;

[Serializable]
public class MiraiTrunksPlayerAnimatorSSj1New : MonoBehaviour {

	/// <summary>
	/// Gates input and most of FixedUpdate. It is false for Start's two-second wait, while falling
	/// and once destroyed.
	/// </summary>
	public bool control;
	/// <summary>
	/// When true, stick movement is ignored. The code here only clears it: when stunned and when
	/// attacks finish.
	/// </summary>
	public bool atacando;

	/// <summary>
	/// Clamped to at most 6 each fixed step. At zero or below, destruction starts. The value is
	/// mirrored to PlayerPrefs "Vida".
	/// </summary>
	public int  vida;
	/// <summary>
	/// Kept in 0..100. Spent by dash (per second), ki blast and special, and regenerated at 7.5 per
	/// second once charge is on.
	/// </summary>
	public float energia;
	/// <summary>
	/// Counts down from 3 while not charging and below full energy. On passing zero it switches
	/// charge on and rearms at 3.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Cost table read at index 1 (ki blast, per shot), 2 (dash, per second) and 3 (special, per
	/// use).
	/// </summary>
	public int[]gastoEnergy;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Stun timer. While nonzero it blocks all input in Update, walking, dashing and combo drift.
	/// It is set when resistencia drops below zero.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by hits: 4 for a punch or special impulse, 1 for a ki blast. When it goes below zero
	/// it refills and a stun starts. Example with resistenciavalue 10: punches give 6, 2, then -2,
	/// so the third punch stuns.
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

	/// <summary>
	/// A 5-degree yaw step set in the constructor. Rotating the ray direction by it sweeps the dash
	/// hit check fanwise.
	/// </summary>
	public Quaternion stepAngle;
	public float raydist;

	/// <summary>
	/// Set to an action's cooldown by Combo, Kiblast and Especial. While nonzero it blocks new
	/// actions, walking, turning and the release slide.
	/// </summary>
	public float inattacktimer;

	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;

	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public GameObject dasheffectobj2;

	/// <summary>
	/// After a power punch, the character drifts forward at speed/3 until this reaches zero.
	/// </summary>
	public float afterPP;
	public float afterPPcooldown;

	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;

	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;
	public GameObject especialObj2;
	public GameObject[]especialObjAnim;

	public float movetoback;
	/// <summary>
	/// Knockback durations: index 0 for punch and ki blast hits, index 1 for special hits.
	/// </summary>
	public float[]movetobackcooldown;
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
	/// While positive, it forces invuneravel to zero every control step and makes enemy punch and
	/// ki blast impulses miss. Dash and specials refresh it.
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

	public int randomattack;

	public LayerMask layermask;

	public Vector3 InitialRotaion;

	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public Vector3 movement;

	public GameObject groundeffect;
	public GameObject[]punchseffects;

	public GameObject speedbody;

	public bool pressionaranalogico;
	/// <summary>
	/// Half-second window after the stick is released, during which the slide effect is shown.
	/// </summary>
	public float releasetimer;
	public int release;

	public GameObject slideeefect;

	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;

	public ExSpeedLines exCanvas;

	/// <summary>
	/// Set to 1 by the specials. While positive, the stick can turn the character during a special.
	/// </summary>
	public float clossestenemyTime;

	/// <summary>
	/// Transformation state. Holding Charge fills transformEnergia at 30 per second. After it
	/// reaches 100 and is held one more second, the character transforms for transformTime, which
	/// drains at half speed.
	/// </summary>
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
	/// Latch that lets one hit through per trigger call and ignores further hits until 0.05 s
	/// later.
	/// </summary>
	public int hits;

	public LayerMask layermask2;
	public GameObject[]attack;
	public float raydist2;
	public Quaternion stepAngle2;
	public GameObject destroymagia;
	public GameObject effect;
	/// <summary>
	/// Counts down after a successful reflect. While positive, reflect is true and no new combo can
	/// start.
	/// </summary>
	public float reflecttime;
	public float reflectcooldown;
	public bool reflect;
	public GameObject[]reflectpoints;
	public GameObject groundSmokeSlide;
	public GameObject RockCrushHitImpact;
	/// <summary>
	/// Limits the rock-crush impact to one spawn per knockback. It is reset when the knockback
	/// ends.
	/// </summary>
	public int callrockcrush;

	//cair
	public bool caindo;
	/// <summary>
	/// Only x is a configured target pitch for falling. y and z are overwritten from the current
	/// rotation each falling step.
	/// </summary>
	public Vector3 caindoRotation;
	/// <summary>
	/// 0 means not yet chosen, 1 means falling forward, 2 means falling backward. The direction is
	/// chosen on the first falling step and then kept.
	/// </summary>
	public int caidoDirection;

	/// <summary>
	/// Both sweep steps are 5 degrees about the up axis. The dash sweep's 11 rays therefore span 0
	/// to 50 degrees, and the reflect sweep's 20 rays span 0 to 95 degrees.
	/// </summary>
	public MiraiTrunksPlayerAnimatorSSj1New()
	{
		stepAngle=Quaternion.AngleAxis(5,Vector3.up);
		stepAngle2=Quaternion.AngleAxis(5,Vector3.up);
	}	

	// Use this for initialization
	public IEnumerator Start () {			
		// Runs as a coroutine. punchseffects needs at least 4 slots and reflectpoints at least 3,
		// and TransformEffects must already be assigned, or the lines below throw.
		exCanvas=GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia=100;
		delaytocharge=3;
		Player = GameObject.FindGameObjectWithTag("Player").transform;		        		
		anim = GetComponent<Animator>();
		target=Player.transform.Find("target(Player)").gameObject;
		targetray=Player.transform.Find("targetray(Player)").transform;
		dasheffectobj=Player.transform.Find("DashNormal").gameObject;
		dasheffectobj2=Player.transform.Find("DashNormal2").gameObject;

		destroyedObj=Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect=Player.transform.Find("antecipationDash").gameObject;

		slideeefect=Player.transform.Find("effectslide").gameObject;
		if(speedbody==null)
			speedbody=Player.transform.Find("BodyNormal").gameObject;

		punchseffects[0]=Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1]=Player.transform.Find("Punchs1/PunchL").gameObject;
		// Slots 2 and 3 reuse the right and left punch objects, so the combo alternates R, L, R,
		// L.
		punchseffects[2]=Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3]=Player.transform.Find("Punchs1/PunchL").gameObject;

		// Only slots 0 and 1 are hidden, since 2 and 3 are the same objects.
		punchseffects[0].active=false;
		punchseffects[1].active=false;

		reflectpoints[0]=Player.transform.Find("target(Reflect)/Left").gameObject;
		reflectpoints[1]=Player.transform.Find("target(Reflect)/Right").gameObject;
		reflectpoints[2]=Player.transform.Find("target(Reflect)/Front").gameObject;
		resistencia=resistenciavalue;

		destroyedObj.active=false;
		dasheffectobj.active=false;		
		dasheffectobj2.active=false;		
		slideeefect.active=false;
		dashantecipationeffect.active=false;

		TransformEffects.active=false;

		control=false;
		// Input and timer processing stay off for the first two seconds.
		yield return new WaitForSeconds(2);
		control=true;	
	}
	
	public void FixedUpdate () {
		bool ovj=true;
		// CharacterAnimator.timers needs at least 10 entries. Slots 8 and 9 both receive
		// movetoback.
		GetComponent<CharacterAnimator>().timers[1]=combotimer;
		GetComponent<CharacterAnimator>().timers[2]=dashtimer;
		GetComponent<CharacterAnimator>().timers[3]=kiblasttimer;
		GetComponent<CharacterAnimator>().timers[4]=especialtimer;
		GetComponent<CharacterAnimator>().timers[5]=dashantecipationtimer;
		GetComponent<CharacterAnimator>().timers[6]=recomporresisttimer;
		GetComponent<CharacterAnimator>().timers[7]=movement.magnitude;
		GetComponent<CharacterAnimator>().analogicoprecionado=pressionaranalogico;			
		GetComponent<CharacterAnimator>().timers[8]=movetoback;
		GetComponent<CharacterAnimator>().timers[9]=movetoback;
		GetComponent<CharacterAnimator>().dashprecionado=pressed1;
		GetComponent<CharacterAnimator>().kiblastprecionado=pressed;
		GetComponent<CharacterAnimator>().chargePressionado=transformCharging;
		GetComponent<CharacterAnimator>().transformado=transformado;
		GetComponent<CharacterAnimator>().reflect=reflect;
		PlayerPrefs.SetInt("Vida",vida);
		PlayerPrefs.SetFloat("Energia",energia);
		myTransform = transform;	

		if(caindo==false)
		{
			// The height stays pinned except while falling, so a fall can leave the floor level.
			transform.position=new Vector3(transform.position.x,-1.53f,transform.position.z);		
		}
		// Zeroes the z and then the x component of the rotation quaternion, so only yaw and w
		// remain and the character stays upright.
		transform.rotation=new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
		transform.rotation=new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);
		// Falling takes control away. With no knockback on the first step, the character tips
		// toward caindoRotation.x and walks forward. Otherwise it tips the other way and moves
		// backward.
		if(caindo==true)
		{			
			control=false;
			caindoRotation.y=transform.rotation.y;
			caindoRotation.z=transform.rotation.z;
			if(movetoback==0)
			{
				if(caidoDirection==0)
				{
					caidoDirection=1;
				}
				// Because direction 1 was chosen just above, the forward fall also moves on this
				// same step.
				if(caidoDirection==1)
				{
					float lerpX=Mathf.Lerp(transform.eulerAngles.x,caindoRotation.x,Time.deltaTime*speed/2);
					transform.eulerAngles=new Vector3(lerpX,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(Vector3.forward*Time.deltaTime*speed);	
				}
			}
			if(movetoback>0 || destroyed==ovj)
			{
				if(caidoDirection==0)
				{
					caidoDirection=2;
				}
				if(caidoDirection==2)
				{
					// Holding movetoback at 1 stops the knockback block below from ever finishing,
					// so the backward slide continues.
					movetoback=1;
					float lerpX=Mathf.LerpAngle(transform.eulerAngles.x,-caindoRotation.x,Time.deltaTime*speed/2);
					transform.eulerAngles=new Vector3(lerpX,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.Translate(-Vector3.forward*Time.deltaTime*speed);	
				}
			}		
		}

		Vector3 rayforward = targetray.forward;
		RaycastHit hit;

		float moveHorizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
		float moveZhorital = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");		
		// Scaled by deltaTime and speed. Only its direction (for LookRotation) and its magnitude
		// (timers[7]) are used.
		movement = new Vector3 (moveHorizontal*Time.deltaTime*speed, 0.0f, moveZhorital*Time.deltaTime*speed);

		clossestenemy cle = GetComponent<clossestenemy> ();
		if(reflecttime>0)
		{
			reflecttime-=Time.deltaTime;
			reflect=true;
			// During a reflect, the animator sees a combo timer of zero.
			GetComponent<CharacterAnimator>().timers[1]=0;
		}
		if(reflecttime<0)
		{
			reflecttime=0;
			reflect=false;
		}

		PlayerPrefs.SetFloat("TransformEnergia",transformEnergia);
		// Example: after energy drops to 60, 3 s pass with no charge, then 7.5 per second refills
		// the missing 40 in about 5.3 s. Ki blast and special switch charge off again.
		if(charge==false && energia<100)
		{
			delaytocharge-=Time.deltaTime;
			if(delaytocharge<0)
			{
				charge=true;
				delaytocharge=3;
			}
		}

		if (charge==true) 
		{			
			energia+=Time.deltaTime*15/2;
		}
		if (energia > 100) 
		{			
			charge=false;
			energia = 100;		
		}
		// Empty energy also ends a held dash.
		if(energia < 0) 
		{
			energia = 0;
			pressed1=false;
		}
		if(vida <= 0)
		{
			// Started on every step while vida stays at zero or below. Each coroutine destroys
			// this object one second later.
			StartCoroutine(MenosVida());
			destroyed=true;
		}
		if(vida>=6)
			vida=6;
		if(destroyed == true)
		{
			control=false;
			destroyedObj.active=true;
			// Pushed back at movetobackforce for as long as the object survives.
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);	
		}
		if(destroyed==false)
		{
			dist=Vector3.Distance(myTransform.position,Player.position);			
			// Broken resistance refills it, starts the recovery timer that is reported to the
			// animator, and starts the stun.
			if(resistencia<0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer=resistenciacooldown;
				resistencia=resistenciavalue;
				invuneravel=invunecooldown;
			}
			if(recomporresisttimer>0)
			{
				recomporresisttimer-=Time.deltaTime;
			}
			if(recomporresisttimer<=0)
			{
				recomporresisttimer=0;
			}
			if(invuneravel>0)
			{
				atacando=false;
				invuneravel-=Time.deltaTime;	
			}
			if(invuneravel<0)
			{
				invuneravel=0;
			}

			if(afterPP>0)
			{				
				transform.Translate(Vector3.forward*speed/3*Time.deltaTime);					
				afterPP-=Time.deltaTime;				
			}
			if(afterPP<0)
			{
				afterPP=0;
			}

			if(control==true)
			{
				// Both clamps make the exact comparison with 100 below reachable.
				if(transformEnergia>100)
					transformEnergia=100;
				if(transformEnergia<0)
					transformEnergia=0;
				if(transformado==false)
				{
					if(transformCharging==true)
					{
	        			// Example: from 0 at 30 per second, 100 is reached after about 3.3 s.
	        			// Charge must then be held over 1 more second before the transformation
	        			// starts once.
	        			if(transformEnergia==100)
						{
							transformActiveDelay+=Time.deltaTime;
							if(transformActiveDelay>1)
							{
							GetComponent<CharacterAnimator>().chargeRelease=true;
							transformado=true;
							transformTime=10;
							StartCoroutine(Transformation());
							}
						}						
					}
					else
					transformActiveDelay=0;
				}		
				if(transformado==false)
					if(transformCharging==true)
					{
						transformEnergia+=Time.deltaTime*30;
						transformDegreaseDelay=0;
						TransformEffects.active=true;
					}
				if(transformado==false)
					if(transformCharging==false)
					{		
						TransformEffects.active=false;
				    	// After Charge is released, stored transformation energy holds for 10 s,
				    	// then drains at 15 per second until Charge is pressed again.
				    	if(transformEnergia>0)
						{
							transformDegreaseDelay+=Time.deltaTime;
						if(transformDegreaseDelay>10)
						{
							transformDegreaseDelay=10;	
							transformEnergia-=Time.deltaTime*15;
						}						
						}
						}
				if(transformado==false)
				if(transformEnergia>100)
					transformEnergia=100;
				if(transformado==false)
					dasheffectobj2.active=false;

				if(transformado==true)
				{
					// Example: transformTime 10 at half rate lasts 20 seconds.
					transformTime-=Time.deltaTime/2;
					TransformEffects.active=false;
					transformEnergia-=Time.deltaTime*5;
				}
									
				// Ends the transformation and discards all charged energy, so a new transformation
				// needs a full recharge.
				if(transformTime<0)
				{
					transformTime=0;
					transformEnergia=0;
					transformTime=0;
					transformDegreaseDelay=0;
					transformado=false;
				}

				if(inattacktimer>0)
				{
					inattacktimer-=Time.deltaTime;
				}
				if(inattacktimer<0)
					inattacktimer=0;

					// Braceless chain: combo drift only happens while not stunned, but the clamp
					// after it always runs.
					if(invuneravel==0)
				if(combotimer>0)
					{						
							transform.Translate(Vector3.forward*speed/3*Time.deltaTime);					
							combotimer-=Time.deltaTime;					 
					}
				if(combotimer<0)
				 	combotimer=0;
				if(kiblasttimer>0)
				{
				// During a ki blast the stick can still turn the character, and clossestenemy is
				// told a special is active.
				if(	movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
					kiblasttimer-=Time.deltaTime;
					cle.especial=true;
				}

				if(kiblasttimer<0)
				{
					atacando=false;
					kiblasttimer=0;
					cle.especial=false;
				}

				// The 0.3 s dash wind-up from Update. The dash only moves once this reaches zero.
				if(dashantecipationtimer>0)
				{
					dashantecipationtimer-=Time.deltaTime;
					dashantecipationeffect.active=true;
				}

				if(dashantecipationtimer<0)
				{
					dashantecipationtimer=0;
					dashantecipationeffect.active=false;
				}

				// Dash movement needs no stun, the Dash button held, a dash timer running and the
				// wind-up finished. Energy drains at gastoEnergy[2] per second, and Berserker is
				// refreshed each step.
				if(invuneravel==0 )
				if(pressed1==true)
				if(dashtimer>0)
				if(dashantecipationtimer==0)
				{			
					energia-=Time.deltaTime*gastoEnergy[2];
					Berserker=Berserkercooldown;
					 if(transformado==false)
					dasheffectobj.active=true;
					else
							dasheffectobj2.active=true;
					transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);

				// Casts up to 11 rays from targetray, turning 5 degrees each time. The first hit
				// on layermask starts AttackPunch, and jbv keeps it to one per step. AttackPunch
				// clears pressed1 and dashtimer, which ends the dash.
				int jbv=0;
				posplayer=Player.position;
				newdist=Vector3.Distance(transform.position,posplayer);
					for(int i=0; i < 11;i++)
					{
						Debug.DrawRay(targetray.position,rayforward * raydist,Color.green);
							if (jbv == 0 && Physics.Raycast(targetray.position,rayforward, out hit, raydist,layermask))
						{
							 StartCoroutine(AttackPunch());
								jbv=1;
						}
						rayforward=stepAngle*rayforward;
						}
			    }
				
				// -0.1 works as an end-of-dash marker that the next block turns into cleanup.
				// While a special runs, the dash is left alone.
				if(pressed1==false && especialtimer==0)
				{
					dashtimer=-0.1f;
				}
				if(dashtimer<0)
				{
					Berserker=0;

					if(transformado==false)
					dasheffectobj.active=false;
					else
						dasheffectobj2.active=false;

					wait=0;
					dashtimer=0;
				}
				
				if(especialtimer>0)
				{
					// Turning by stick is allowed only in the first second of a special, set by
					// Especial and Especial2.
					if(clossestenemyTime<0)
					{
						clossestenemyTime=0;
					}
					if(clossestenemyTime>0)
					{
						clossestenemyTime-=Time.deltaTime;
					    if(movement != Vector3.zero)
					transform.rotation = Quaternion.LookRotation(movement);
					}
					especialtimer-=Time.deltaTime;
					cle.especial=true;
				}
				if(especialtimer<0)
				{
					atacando=false;
					especialtimer=0;
					cle.especial=false;
				}
				
				if(Berserker>0)
				{
					invuneravel=0;
					Berserker-=Time.deltaTime;
				}
				if(Berserker<0)
				{
					Berserker=0;
				}
				if(jumpbacktimer>0)
				{
					jumpbacktimer-=Time.deltaTime;
					transform.Translate(-Vector3.forward*Time.deltaTime*speed);
				}
				if(jumpbacktimer<0)
					jumpbacktimer=0;
				
				// Below 20 energy, a held ki blast is released, because firing needs at least 20.
				if(energia<20)
					if(pressed==true)
					{
					pressed=false;
				}
			}								
		}

		// Knockback runs outside the control gate, so it also moves a stunned, falling or
		// destroyed character.
		if(movetoback>0)
		{
			movetoback-=Time.deltaTime;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);			
		}
		// The end of knockback clears all three animator hit flags and re-arms the rock-crush
		// spawn.
		if(movetoback < 0)
		{
			movetoback = 0;
			GetComponent<CharacterAnimator>().hit=false;
			GetComponent<CharacterAnimator>().hit1=false;
			GetComponent<CharacterAnimator>().hitImpact=false;
			callrockcrush=0;
		}
		// Spawns the rock-crush impact once, in the last 0.1 s of a knockback taken while stunned,
		// and parents it to the character.
		if(callrockcrush==0 && invuneravel>0 && movetoback > 0 && movetoback < 0.1f)
		{
			callrockcrush+=1;
			GameObject rockcrush =Instantiate(RockCrushHitImpact,transform.position,transform.rotation);
			rockcrush.transform.parent=transform;
		}
		// Braceless chain: the else pairs with the innermost axis check, so pressionaranalogico is
		// cleared only when every gate passes but the stick is idle. The lines after it run
		// unconditionally.
		if(control ==true)
		if(destroyed==false)
			if(invuneravel==0)	
				if(atacando==false)
					if(pressed==false)
						if(inattacktimer==0)
						if(dashantecipationtimer==0)
				if(transformCharging==false)
					if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0)
			{	
				pressionaranalogico=true;
				release=0;
				transform.Translate(Vector3.forward*speed*Time.deltaTime);	
			}
			else
			{
				pressionaranalogico=false;
			}
			// The moment the stick goes idle, release latches and arms a 0.5 s slide. It is
			// counted down only while no action is running.
			if(release==0 && pressionaranalogico==false)
			{
				releasetimer=0.5f;
				release=1;
			}
			if(inattacktimer==0) 
				if(releasetimer > 0)
			{
				slideeefect.active=true;
				releasetimer-=Time.deltaTime;
			}
			if(releasetimer < 0)
			{
				slideeefect.active=false;
				releasetimer=0;
			}
				// Facing follows the stick whenever walking is allowed, even without moving
				// forward.
				if(control==true)
			if(destroyed==false)
			if(invuneravel==0)	
			if(inattacktimer==0)
			if(	movement != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(movement);			
	}

/// <summary>
/// Button down and up transitions are read here, once per rendered frame, so presses are not missed
/// between fixed steps.
/// </summary>
public void Update () {

		Vector3 rayforward = targetray.forward;
		RaycastHit hit;

		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
		{
			pressed=false;
		}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
				{
					// Marks the dash as ended, and FixedUpdate's dashtimer<0 block does the
					// cleanup.
					dashtimer=-0.1f;	
					pressed1=false;
				}
		// Everything in the braces below needs control, no destruction and no stun.
		if(control ==true)
			if(destroyed==false)
			if(invuneravel==0)		
		{
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
			{
				pressed=false;
			}
		if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Charge"))
			{
				transformCharging=false;
				pressed2=false;
		}
		if(invuneravel==0)
		{
			// Pressing Dash starts the 0.3 s wind-up and marks the dash button as held.
			if(transformCharging==false)
				if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
					{
						pressed1=true;					
						dashantecipationtimer=0.3f;
					}
			// Holding Dash with energy starts the dash timer. The else pairs with the GetButton
			// check, so the held flag clears when the button is up and the other gates pass.
			if(dashtimer==0)
				if(inattacktimer==0)
				         if(energia>0)
							if(transformCharging==false)
				           if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
					{
						dashtimer = dashcooldown;
					}
						else
							{
								pressed1=false;
							}

			if(combotimer==0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
				{
						int aff =0;
						for(int i=0; i < 20;i++)
						{
							Debug.DrawRay(targetray.position,rayforward * raydist2,Color.green);
							if (aff == 0 && Physics.Raycast(targetray.position,rayforward, out hit, raydist2,layermask2))
							{
								destroymagia=hit.transform.gameObject;
								Reflect();
								aff=1;
							}
							rayforward=stepAngle2*rayforward;
						}
				}
			// Reflect has just set reflecttime, so a successful reflect stops a combo in the same
			// frame.
			if(reflecttime==0)
			if(dashtimer==0)
			if(inattacktimer==0)
			if(combotimer==0)
			if(transformCharging==false)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
				{
					StartCoroutine(Combo());
				}
			// Holding Kiblast fires again each time kiblasttimer returns to zero, as long as at
			// least 20 energy remains.
			if(dashtimer==0)
				if(inattacktimer==0)
				   if(kiblasttimer==0)
					        if(energia >= 20)
					      if(transformCharging==false)
				              if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
				{
							charge=false;
					pressed=true;
					StartCoroutine (Kiblast());
				}
			// A special needs 50 energy. Transformed characters use Especial2.
			if(dashtimer==0)
				if(especialtimer==0)
					if(inattacktimer==0)
					   if(energia >= 50)
					     if(transformCharging==false)
					        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
								{
								charge=false;
									if(transformado==false)
									StartCoroutine (Especial());
									else
										StartCoroutine (Especial2());
								}
			
			// A Charge press is latched in pressed2, and only a latched, held Charge sets
			// transformCharging. Releasing Charge clears both.
			if(transformado==false)
			if(dashtimer==0)
			if(invuneravel==0)
			if(inattacktimer==0)
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Charge"))
			{
				pressed2=true;
			}
			if(transformado==false)
			if(dashtimer==0)
			if(pressed2==true)
				    if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Charge"))
			{
				transformCharging=true;
			}
			if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
				{
					// Pauses the editor.
					Debug.Break();
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so the hits latch can be cleared 0.05 s after each contact.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		// A dead zone starts the fall and destroys the object one second later.
		if(colliderTrigger.gameObject.tag == "DeadZone")
		{
			StartCoroutine(MenosVida());
			caindo=true;
		}
		if(hits==0)
		if(colliderTrigger.gameObject.name == "LifeFruit")
		{
			vida+=2;		
		}
		if(invuneravel==0)
		{
			// Punch impulses miss during Berserker or a nonzero scapetimer. The ground effect
			// fires only if resistance was already at or below zero before this hit.
			if(Berserker==0)
				if(scapetimer==0)
				if(hits==0)
				if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
				{
					control=false;
					combotimer=0;
					if(resistencia <= 0)
					{
						StartCoroutine(Groundeffect());
					}
					vida-=1;
					hits+=1;
					transformCharging=false;
					pressed2=false;
					GetComponent<CharacterAnimator>().hit1=true;
					control=true;
					resistencia-= 4;	
					movetoback = movetobackcooldown[0];
					GameObject impaactgro=Instantiate(groundSmokeSlide,transform.position,transform.rotation)as GameObject;
				}
			if(Berserker==0)
				if(scapetimer==0)
						if(hits==0)
						if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
				{
					if(resistencia <= 0)
					{
						StartCoroutine(Groundeffect());
					}
					resistencia-= 1;
					vida-=1;
					hits+=1;
					transformCharging=false;
					pressed2=false;
					GetComponent<CharacterAnimator>().hit=true;					
					movetoback = movetobackcooldown[0];
				}
			// Special impulses ignore Berserker and scapetimer and cancel every running action.
			// Unlike the other hits, they play the ground effect while resistance is still
			// positive.
			if(hits==0)
			if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
			{
				dashtimer=0;
				combotimer=0;
				especialtimer=0;
				kiblasttimer=0;
				scapetimer=0;
				pressed=false;
				pressed1=false;
						if(transformado==false)
							dasheffectobj.active=false;
						else
							dasheffectobj2.active=false;

				transformCharging=false;
				pressed2=false;
				Berserker=0;
				if(resistencia > 0)	
					StartCoroutine(Groundeffect());
				resistencia-= 4;
				vida-=1;
				hits+=1;
				GetComponent<CharacterAnimator>().hitImpact=true;
				movetoback= movetobackcooldown[1];
			}
	   }
		// Clears the latch. Hits that enter during the 0.05 s wait are ignored.
		yield return new WaitForSeconds(0.05f);
		hits=0;
	}

	
	
	/// <summary>
	/// Runs the four-punch combo. Timing is 0.1 s wait, show effect, 0.1 s wait, hide effect per
	/// punch, so 0.8 s in all. Each punch is skipped once the character is destroyed or stunned.
	/// After 0.5 s more, attack state is reset.
	/// </summary>
	public IEnumerator Combo()
	{		
        combotimer= combocooldown;    
        inattacktimer=combotimer;
		int randanim=0;
		if(control==true)
			if(invuneravel==0)		
		{					
			GameObject combo = Instantiate (comboObj, transform.position ,target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}

		for(int i=0;i<4;i++)
		if(destroyed==false)
		if(invuneravel==0)
		{
			speedbody.active=false;
			if(i==0)
			{
				yield return new WaitForSeconds(0.1f);	
				punchseffects[i].active=true;
			}
			if(i==1)
			{
				yield return new WaitForSeconds(0.1f);			
				punchseffects[i].active=true;
			}
			if(i==2)
			{
				yield return new WaitForSeconds(0.1f);						
				punchseffects[i].active=true;
			}
			if(i==3)
			{
				yield return new WaitForSeconds(0.1f);					
				punchseffects[i].active=true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active=false;
				Debug.Log(randanim);
		}	
		speedbody.active=true;

		// Random.Range with ints excludes the upper bound, so the result is 0 to 3.
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando=false;
		wait=0;
	}

/// <summary>
/// Spawns the combo object at the target's position, then waits four 0.2 s steps before resetting
/// attack state.
/// </summary>
public IEnumerator Punchs()
	{
		combotimer=0; 
		int randanim=0;
		if(control==true)
			if(invuneravel==0)		
		{
			GameObject combo = Instantiate (comboObj, target.transform.position ,target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}
		for(int i=0;i<4;i++)	
		{			
			yield return new WaitForSeconds(0.2f);	
			randanim = UnityEngine.Random.Range(0, 4);		
		}	
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando=false;
		wait=0;
	}
	/// <summary>
	/// Locks actions for kiblastcooldown. The shot is spawned and paid for only if the character is
	/// still in control and not stunned at that moment. Example: cost 20 at energy 20 leaves 0.
	/// </summary>
	public IEnumerator Kiblast()
	{
		kiblasttimer=kiblastcooldown;
		inattacktimer=kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control==true)		
			if(invuneravel==0)
		{
			GameObject kiblast =Instantiate (kiblastObj ,target.transform.position,target.transform.rotation) as GameObject;
		energia-=gastoEnergy[1];
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait=0;
	} 
	
	/// <summary>
	/// Berserker protects the one-second wind-up. The special is fired and paid for only if control
	/// remains.
	/// </summary>
	public IEnumerator Especial ()
	{		
		clossestenemyTime=1;
		Berserker=Berserkercooldown;
		especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds(1);
		if(control==true)		
			if(invuneravel==0)
		{
			exCanvas.ExActive();
			GameObject especial =Instantiate (especialObj,target.transform.position,target.transform.rotation) as GameObject;
		energia-=gastoEnergy[3];
		}		
		randomattack = UnityEngine.Random.Range(0, 4);
		wait=0;
	}

	/// <summary>
	/// Same as Especial, with a 0.7 s wind-up, a different projectile and a further 1.5 s before
	/// resetting.
	/// </summary>
	public IEnumerator Especial2 ()
	{		
		clossestenemyTime=1;
		Berserker=Berserkercooldown;
		especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds(0.7f);
		if(control==true)		
			if(invuneravel==0)
		{
			exCanvas.ExActive();
			GameObject especial =Instantiate (especialObj2,target.transform.position,target.transform.rotation) as GameObject;
		energia-=gastoEnergy[3];
		}
		yield return new WaitForSeconds(1.5f);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait=0;
	}

	/// <summary>
	/// Sets the dash and action timers after a one-second delay.
	/// </summary>
	public IEnumerator Dash()
	{		
	yield return new WaitForSeconds(1);
		Berserker=Berserkercooldown;
        dashtimer=dashcooldown;    
        inattacktimer=dashcooldown;        
	}

	/// <summary>
	/// Ends the dash, shows the power-punch animation for 0.5 s and spawns the dash attack when
	/// able. afterPP is set whether or not the attack spawned, since only the Instantiate line is
	/// inside the checks.
	/// </summary>
	public IEnumerator AttackPunch()
	{
		pressed1=false;
		dashtimer=0;
		GetComponent<CharacterAnimator> ().powerPunch=true;				
		if(control==true)
			if(invuneravel==0)
				Instantiate(dashObj,transform.position,target.transform.rotation);
			afterPP=afterPPcooldown;				
			yield return new WaitForSeconds(0.5f);
		GetComponent<CharacterAnimator> ().powerPunch=false;
		atacipationactiontime=0;
			atacando=false;
		wait=0;

		if(transformado==false)
		dasheffectobj.active=false;
		else
			dasheffectobj2.active=false;

		randomattack = UnityEngine.Random.Range(0, 4);
	}

	
/// <summary>
/// Destroys this character one second after being called.
/// </summary>
public IEnumerator MenosVida()
	{
		yield return new WaitForSeconds(1);
			Destroy(gameObject);
	}

	/// <summary>
	/// Spawns the ground impact one second later, at the position held then.
	/// </summary>
	public IEnumerator Groundeffect()
	{
		yield return new WaitForSeconds(1);
		GameObject baque =Instantiate (groundeffect,transform.position,transform.rotation) as GameObject;				
	}
	/// <summary>
	/// Enables TransformationControl and pulses the animator's chargeRelease flag for 0.3 s.
	/// </summary>
	public IEnumerator Transformation()
	{
				GetComponent<TransformationControl>().enabled=true;
		yield return new WaitForSeconds(0.3f);		
		GetComponent<CharacterAnimator>().chargeRelease=false;
	}
	/// <summary>
	/// Turns the character to face against the hit object's forward and disables its BoxCollider,
	/// so it cannot hit anything before the deferred Destroy. It then fires attack[1] from one of
	/// three reflect points, index 0 to 2.
	/// </summary>
	public void Reflect()
	{
		reflecttime=reflectcooldown;
		transform.rotation=Quaternion.LookRotation(-destroymagia.transform.forward);
		destroymagia.GetComponent<BoxCollider>().enabled=false;
		Destroy(destroymagia);
		int randp=UnityEngine.Random.Range(0, 3);
		Instantiate(attack[1],reflectpoints[randp].transform.position,reflectpoints[randp].transform.rotation);
	}
}
