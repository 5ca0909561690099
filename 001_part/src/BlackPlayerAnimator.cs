/*
 * Drives a character from cross-platform input. Start caches effect objects found under the object
 * tagged Player and holds control off for two seconds. Update turns button presses into timer
 * values and starts the combo, ki blast and special coroutines. FixedUpdate counts those timers
 * down and moves, turns and shows effects for each timer above zero, and a timer set to -0.1 is
 * reset on the next check, which clamps it to zero and undoes its effects. Trigger hits from enemy
 * impulses lower vida and resistencia and start knockback, and FixedUpdate copies timers, vida and
 * energia to the CharacterAnimator component and PlayerPrefs every step.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class BlackPlayerAnimator : MonoBehaviour {
	
	public bool control;
	public bool atacando;
	public int vida;
	/// <summary>
	/// Energy from 0 to 100. FixedUpdate clamps it to that range and refills it at 7.5 per second
	/// while charge is set, and the dash, ki blast and special spend it.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds left before recharging starts. It counts down only while not charging and below 100,
	/// then resets to 3.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Energy costs by index: [2] is drained per second of dash, [1] per ki blast and [3] per
	/// special.
	/// </summary>
	public int []gastoEnergy;
	
	public Transform Player;
	public Transform myTransform; 			//cached transform of the player
	public Animator anim;				//reference to the animator component
	
	/// <summary>
	/// Seconds of stun after resistencia drops below zero. While above zero, enemy triggers are
	/// ignored, input and most timers pause, and atacando is cleared.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;

	/// <summary>
	/// Guard value lowered by each hit. Once below zero, FixedUpdate refills it from
	/// resistenciavalue and starts invuneravel.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	
	public float speed;				//how fast the player moves
	public float rotspeed;			//how fast the player rotates/turn speed
	public float dashspeed;
	
	public GameObject target;
	
	public Transform targetray;					//crosshair target object
	public float raydist;
	
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	public GameObject comboObj;
	public float dashtimer;
	public float dashcooldown;
	public GameObject dashObj;
	public GameObject dasheffectobj;
	public float afterPP;
	public float afterPPcooldown;
	
	public float kiblasttimer;
	public float kiblastcooldown;
	public GameObject kiblastObj;
	
	public float especialtimer;
	public float especialcooldown;
	public GameObject especialObj;		
	
	/// <summary>
	/// Knockback seconds left. While positive it pushes the body backward by movetobackforce per
	/// second, and when it drops below zero it clears the animator hit flags.
	/// </summary>
	public float movetoback;
	/// <summary>
	/// Knockback lengths: [0] for punch and ki blast hits, [1] for special hits.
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
	/// While above zero it forces invuneravel back to zero each step. Dash and special set it.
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
	
	public LayerMask layermask;							//which layers our targeting ray should hit (usually everything except the player or the target effect)

	/// <summary>
	/// The dash sweep casts 11 rays, one per step of this angle, covering 0 to 50 degrees on one
	/// side of targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);  //the angle each step of our sweep is
	public Vector3 InitialRotaion;

	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	public Vector3 movement;
	public GameObject groundeffect;
	public GameObject []punchseffects;
	public GameObject speedbody;
	/// <summary>
	/// True while a movement axis is non-zero. Its change to false arms the release slide.
	/// </summary>
	public bool pressionaranalogico;
	public float releasetimer;
	public int release;
	public GameObject slideeefect;
	public float dashantecipationtimer;
	public int dashantecipation;
	public GameObject dashantecipationeffect;
	public GameObject morteControll;
	public ExSpeedLines exCanvas;
	public float clossestenemyTime;
	public int hits;
	
	
	IEnumerator Start () {
		exCanvas=GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
		energia=100;
		delaytocharge=3;
		Player=GameObject.FindGameObjectWithTag("Player").transform;	//find the player from the tag we have given the player in the editor
		anim = GetComponent<Animator>();
		target=Player.transform.Find("target(Player)").gameObject;			//find the target by looking at it's name
		targetray=Player.transform.Find("targetray(Player)").transform;
		dasheffectobj=Player.transform.Find("DashNormal").gameObject;
		destroyedObj=Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect=Player.transform.Find("antecipationDash").gameObject;
		slideeefect=Player.transform.Find("effectslide").gameObject;
		if(speedbody==null){
			speedbody=Player.transform.Find("BodyNormal").gameObject;
		}
		// Slots 2 and 3 reuse the right and left punch objects of slots 0 and 1, so Combo's four
		// punches alternate right, left, right, left. The array needs at least four elements.
		punchseffects[0]=Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[1]=Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2]=Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3]=Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[0].active=false;
		punchseffects[1].active=false;
		resistencia=resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		slideeefect.active=false;
		dashantecipationeffect.active=false;
		

		control=false;
		yield return new WaitForSeconds(2);
		control=true;
	}


void FixedUpdate()
	{
		// Copies state to CharacterAnimator each step. Slots 8 and 9 both receive movetoback, so
		// timers needs at least 10 entries.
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
		
		
		// Writes vida and energia to PlayerPrefs under the keys Vida and Energia on every physics
		// step.
		PlayerPrefs.SetInt ("Vida", vida);
		PlayerPrefs.SetFloat ("Energia", energia);
		
		myTransform = this.transform;
			
		// Pins the body to a fixed height every step.
		float y=-1.53f;
		transform.position= new Vector3(transform.position.x,y,transform.position.z);
		// Zeroes the quaternion's z and then its x component, leaving y and w, which describe a
		// turn about the vertical axis.
		transform.rotation =new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
		
		transform.rotation =new Quaternion(0,transform.rotation.y,transform.rotation.z,transform.rotation.w);
		
		// The dash sweep rotates this copy, so each step the sweep starts again from targetray's
		// direction.
		var forward = targetray.forward;  								//hold the current direction each frame
		RaycastHit hit;									//hold hit information
		
		
		float translationX = CrossPlatformInputManager.GetAxis("Horizontal");					//player controls
		float translationZ = CrossPlatformInputManager.GetAxis("Vertical");						//player controls
		// Scaled by speed and step time. Its direction sets facing and its magnitude goes to the
		// animator.
		movement= new Vector3 (translationX*Time.deltaTime*speed,0, translationZ*Time.deltaTime*speed);
		
		
		clossestenemy cs=GetComponent<clossestenemy>();
		
		
		// Example: after spending stops, 3 seconds pass before charge turns on. From 0 it then
		// takes about 13.3 seconds at 7.5 per second to reach 100, when charge turns off.
		if(!charge&&energia<100){
			delaytocharge-=Time.deltaTime;
			if(delaytocharge<0){
			charge=true;
			delaytocharge=3;
			}
		}
		if(charge)energia+=Time.deltaTime*15/2;
		if(energia>100){
			charge=false;
			energia=100;
		}
		// Running out of energy ends a held dash by clearing pressed1.
		if(energia<0){
			energia=0;
			pressed1=false;
		}
		// MenosVida destroys this object one second later. Meanwhile destroyed removes control and
		// drifts the body backward.
		if(vida<=0){
			StartCoroutine(MenosVida());
			destroyed=true;
		}
		
		// Example: picking up LifeFruit at 5 gives 7, which is cut back to 6 here.
		if(vida>=6)vida=6;
		
		
		if(destroyed){
			control=false;
		destroyedObj.active=true;
		transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);}
		
		
		if(!destroyed){
			
			dist=Vector3.Distance(myTransform.position, Player.position);
                // Guard break: starts the recovery timer and stun, and refills resistencia.
                if(resistencia<0){
			Debug.Log("aaaaaa");
			recomporresisttimer=resistenciacooldown;
			resistencia=resistenciavalue;
			invuneravel=invunecooldown;
		}
		if(recomporresisttimer>0)recomporresisttimer-=Time.deltaTime;
		if(recomporresisttimer<0)recomporresisttimer=0;
		if(invuneravel>0){
			atacando=false;
			invuneravel-=Time.deltaTime;
		}
		
		if(invuneravel<0)invuneravel=0;
		
		if(afterPP>0){
			transform.Translate(Vector3.forward*speed/3*Time.deltaTime);
			afterPP-=Time.deltaTime;
		}
		if(afterPP<0)afterPP=0;
		if(control){
		
		if(inattacktimer>0)inattacktimer-=Time.deltaTime;
		if(inattacktimer<0)inattacktimer=0;
		
		// Combo lunge: moves forward at a third of speed while combotimer runs, but only outside
		// stun.
		if(invuneravel==0){
		if(combotimer>0){
			transform.Translate(Vector3.forward*speed/3*Time.deltaTime);
			combotimer-=Time.deltaTime;
		}
		}
		if(combotimer<0)combotimer=0;
		
		// During a ki blast the character turns toward input without moving.
		if(kiblasttimer>0){
			if(movement!=Vector3.zero) transform.rotation = Quaternion.LookRotation (movement);
			kiblasttimer-=Time.deltaTime;
			cs.especial=true;
		}
		
		
		if(kiblasttimer<0){
			atacando=false;
			kiblasttimer=0;
			cs.especial=false;
			}
		
		
		if(dashantecipationtimer>0){dashantecipationtimer-=Time.deltaTime;
			dashantecipationeffect.active=true;
		}
		
		if(dashantecipationtimer<0){dashantecipationtimer=0;
			dashantecipationeffect.active=false;
		}
		
		
		// The dash runs only outside stun and after the 0.3 s anticipation ends. It drains
		// gastoEnergy[2] per second and refreshes Berserker each step. Then the ray sweep starts
		// AttackPunch when a ray hits anything in layermask, and AttackPunch ends the dash.
		if(invuneravel==0 && pressed1 && dashtimer>0 && dashantecipationtimer==0){
			energia-=Time.deltaTime*gastoEnergy[2];
			Berserker=Berserkercooldown;
			dasheffectobj.active=true;
			transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
			
			
			int direcao=0;
			
			posplayer=Player.position;
			newdist=Vector3.Distance(transform.position, posplayer);			//find the distance to the target
			
			// direcao limits the sweep to one AttackPunch per step even when several rays hit.
			for(int i=0;i<11;i++){
				Debug.DrawRay (targetray.position, forward * raydist, Color.green);	//draw the ray
				if(direcao==0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)){	//if we hit an enemy
					StartCoroutine(AttackPunch());
					direcao=1;
				}	
				forward = stepAngle*forward;  //move to the next ray
			}
		}
		// -0.1 is a marker below zero so the reset block just below runs in this same step,
		// turning off the dash effect and clearing Berserker.
		// It waits while a special runs, which keeps its Berserker.
		if(!pressed1 && especialtimer == 0) dashtimer=-0.1f;
			
		// Reset path for the dash, reached through the -0.1 marker. It also clears Berserker.
		if(dashtimer<0){
		Berserker=0;
		dasheffectobj.active=false;
		wait=0;	
		dashtimer=0;	
			}
		
		
		// clossestenemyTime, set to 1 by Especial, allows turning toward input during the
		// special's first second.
		if(especialtimer>0){
			if(clossestenemyTime<0)clossestenemyTime=0;
			if(clossestenemyTime>0){
				clossestenemyTime-=Time.deltaTime;
				if(movement!=Vector3.zero) transform.rotation = Quaternion.LookRotation (movement);
			}
			especialtimer-=Time.deltaTime;
			cs.especial=true;
		}
		
		
		if(especialtimer<0){
			atacando=false;
			especialtimer=0;
			cs.especial=false;
		}
		
		// Berserker overrides stun: while it runs, invuneravel is forced back to zero.
		if(Berserker>0){
			invuneravel=0;
			Berserker-=Time.deltaTime;
		}
		if(Berserker<0)		Berserker=0;
		
		// Jump-back moves the body backward at full speed until its timer runs out.
		if(jumpbacktimer>0){
			
			jumpbacktimer-=Time.deltaTime;
			transform.Translate(-Vector3.forward*Time.deltaTime*speed);
			}
		if(jumpbacktimer<0)jumpbacktimer=0;
		}
		}
		
		
		// Knockback sits outside the control check, so it still plays while a punch hit has taken
		// control away.
		if(movetoback>0){
			movetoback-=Time.deltaTime;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		

		}
		if(movetoback<0){
			movetoback=0;
			GetComponent<CharacterAnimator>().hit=false;
			GetComponent<CharacterAnimator>().hit1=false;
			GetComponent<CharacterAnimator>().hitImpact=false;
		}
		
		// Walking moves along the current facing. Facing itself is set from movement at the end of
		// the step.
		if(control && !destroyed && !atacando){
			if(invuneravel==0 && !pressed && inattacktimer==0  && dashantecipationtimer==0){
			
			
			if(CrossPlatformInputManager.GetAxis ("Horizontal") !=0 ||CrossPlatformInputManager.GetAxis ("Vertical") !=0){
			pressionaranalogico=true;
			release=0;
			transform.Translate(Vector3.forward*speed*Time.deltaTime);
			}
			else
			pressionaranalogico=false;
			}
		}
		
		// When the stick is released, release goes from 0 to 1 and a 0.5 s slide effect starts.
		// The next move input sets release back to 0, so each release triggers once.
		if(release==0 && pressionaranalogico==false){
			releasetimer=0.5f;
			release=1;
		}
		
		// The slide countdown pauses while an attack keeps inattacktimer running.
		if(inattacktimer==0 && releasetimer>0){
			slideeefect.active=true;
	
			releasetimer-=Time.deltaTime;
		}
			
			if(releasetimer<0){
				slideeefect.active=false;
			 releasetimer=0;
			} 
		
		// Facing follows input only when there is no stun and no attack in progress.
		if(control && !destroyed && invuneravel==0 && inattacktimer==0 && movement!=Vector3.zero){
			transform.rotation  = Quaternion.LookRotation(movement);
			
		}
	}
	
	
	
	/// <summary>
	/// Button edges are read here every frame. FixedUpdate consumes the flags and timers set here.
	/// </summary>
	void Update() {
		if(CrossPlatformInputManager.GetButtonUp("Kiblast"))	pressed=false;
		// Releasing Dash sets dashtimer to -0.1, so the next FixedUpdate runs the dash reset.
		if(CrossPlatformInputManager.GetButtonUp("Dash")) {
			dashtimer=-0.1f;
			pressed1=false;
		}
		if(!destroyed && invuneravel==0){
			
			if(CrossPlatformInputManager.GetButtonUp("Kiblast"))	pressed=false;
			
			
			if(control && invuneravel==0){
				// Pressing Dash starts a 0.3 s anticipation. During it FixedUpdate shows the
				// anticipation effect and holds back dash movement and walking.
				if(CrossPlatformInputManager.GetButtonDown("Dash")){
					pressed1=true;
					dashantecipationtimer=0.3f;
				}
			// If Dash is held and energy remains, dashtimer starts at dashcooldown. Otherwise
			// pressed1 is cleared.
			if(dashtimer==0 && energia>0){
				if(CrossPlatformInputManager.GetButton("Dash"))	dashtimer=dashcooldown;
				else pressed1=false;
			}
			
			if(dashtimer==0 && inattacktimer==0 && combotimer==0){
			
			
				// A combo starts only when no dash, attack lock or earlier combo is running.
				// Holding Attack repeats it once combotimer returns to zero.
				if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))	StartCoroutine(Combo());
			
			}
			
				if(dashtimer==0 && inattacktimer==0 && kiblasttimer==0){
					// A ki blast needs at least 20 energy and stops recharging. Its cost,
					// gastoEnergy[1], is taken when the shot fires.
					if(energia>=20 && CrossPlatformInputManager.GetButton("Kiblast"))
					{
						charge=false;
						pressed=true;
						StartCoroutine(Kiblast());
					}
			}
			
			if(dashtimer==0 && especialtimer==0){
					// The special needs at least 50 energy and triggers on the press, not on a
					// hold.
					if(energia>=50 && CrossPlatformInputManager.GetButtonDown("Especial"))
					{
						charge=false;
						StartCoroutine(Especial());
					}
			}
			
			if (CrossPlatformInputManager.GetButtonDown("Pause")) {
				// Pauses the editor.
				Debug.Break();
			}
			
			}
	}	

	
	
	
}
	
	/**
	 * Trigger collision
	 * 
	 * @param colliderTrigger Collider
	 */
	IEnumerator OnTriggerEnter(Collider colliderTrigger){
		// hitsBefore lets this call reset hits only if this call counted the hit.
		int hitsBefore=hits;
		// A DeadZone trigger destroys the object after one second, whatever vida is.
		if(colliderTrigger.gameObject.tag=="DeadZone") StartCoroutine(MenosVida());
		// LifeFruit heals by 2 unless a hit is being counted, and FixedUpdate caps vida at 6.
		if(hits==0 && colliderTrigger.gameObject.name=="LifeFruit"){
			vida+=2;
		}
		
		// hits lets only one enemy hit count per 0.05 s window, because it is reset at the end of
		// the coroutine that counted the hit.
		if(invuneravel==0){
			// A punch hit removes control for one second and then applies the loss of 4
			// resistencia and the knockback. Groundeffect runs only if resistencia was already at
			// or below zero.
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name=="ImpulsePunchEnemy"){
				control=false;
				combotimer=0;
				
				if(resistencia<=0) StartCoroutine(Groundeffect());
				
				vida-=1;
				hits+=1;
				GetComponent<CharacterAnimator>().hit1 = true;
				
				yield return new WaitForSeconds (1);
				control=true;	
				resistencia-=4;	
				movetoback=movetobackcooldown[0];
			}
			
			// A ki blast hit costs 1 resistencia and knocks back at once, without taking control.
			if(Berserker==0 && scapetimer==0 && hits==0 && colliderTrigger.gameObject.name=="ImpulseKiblastEnemy"){

				if(resistencia<=0) StartCoroutine(Groundeffect());
				
				resistencia-=1;
				vida-=1;
				hits+=1;
				GetComponent<CharacterAnimator>().hit=true;
				movetoback=movetobackcooldown[0];
			}
			
			// A special hit ignores Berserker and scapetimer, cancels every action timer and the
			// dash, and uses the longer knockback. Here Groundeffect runs while resistencia is
			// still above zero.
			if(hits==0 && colliderTrigger.gameObject.name=="ImpulseEspecialEnemy"){
				dashtimer=0;
				combotimer=0;
				especialtimer=0;
				kiblasttimer=0;
				scapetimer=0;
				pressed=false;
				pressed1=false;
				dasheffectobj.active=false;
				Berserker=0;
				
				if(resistencia>0) StartCoroutine(Groundeffect());
				
				resistencia-=4;
				vida-=1;
				hits+=1;
				GetComponent<CharacterAnimator>().hitImpact=true;
				movetoback=movetobackcooldown[1];
			}
		}
		// For a punch hit the one-second wait above comes first, so hits stays set for about 1.05
		// s.
		bool tookHit=hits>hitsBefore;
		yield return new WaitForSeconds(0.05f);
		if(tookHit) hits=0;
	}

	/// <summary>
	/// Locks other attacks for combocooldown and spawns comboObj as a child. It then lights each
	/// punch effect for 0.1 s after a 0.1 s gap, about 0.8 s in all, and skips steps while
	/// destroyed or stunned.
	/// </summary>
	IEnumerator Combo (){
		combotimer=combocooldown;
		inattacktimer=combotimer;
		int randanim=0;
		if(control && invuneravel==0){
			GameObject combo = Instantiate(comboObj,transform.position,target.transform.rotation) as GameObject;
			combo.transform.parent=transform;
			
		}
		
		
		
		for(int i=0; i<4 ; i++){
			if(destroyed==false && invuneravel==0){
			
				// The normal body is hidden while punches play and shown again afterwards.
				speedbody.active=false;
			if(i==0){
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active=true;
			}
			if(i==1){
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active=true;
			}
			if(i==2){
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active=true;
			}
			if(i==3){
				yield return new WaitForSeconds (0.1f);
				punchseffects[i].active=true;
			}
			yield return new WaitForSeconds (0.1f);
			punchseffects[i].active=false;
			
			Debug.Log(randanim);
		}
		}
		speedbody.active=true;
		randomattack= Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando=false;
		wait=0;
	}
	
	/// <summary>
	/// Spawns comboObj at the target without starting the combo lunge, then waits 0.8 s and 0.5 s
	/// before clearing atacando.
	/// </summary>
	IEnumerator Punchs (){
		combotimer=0;
		int randanim=0;
		if(control && invuneravel==0){
			GameObject combo = Instantiate(comboObj,target.transform.position,target.transform.rotation) as GameObject;
			combo.transform.parent=transform;
			
		}
		
		for(int i=0; i<4 ; i++){
			yield return new WaitForSeconds (0.2f);
			randanim= Random.Range(0,4);
		}
		randomattack= Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando=false;
		wait=0;
	}
	
	/// <summary>
	/// Fires at the end of a kiblastcooldown wait, and only if control remains and there is no
	/// stun. Energy is charged only when the shot fires.
	/// </summary>
	IEnumerator Kiblast (){
		kiblasttimer=kiblastcooldown;
		inattacktimer=kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control && invuneravel==0){
			GameObject kiblast = Instantiate(kiblastObj,target.transform.position,target.transform.rotation) as GameObject;
			energia-=gastoEnergy[1];
		}
		randomattack= Random.Range(0,4);
		wait=0;
	}
	
	/// <summary>
	/// Example: with especialcooldown 4, especialtimer and inattacktimer become 3. The shot spawns
	/// after 1 s, together with the ExCanvas speed lines, and the special state then lasts about 2
	/// more seconds.
	/// </summary>
	IEnumerator Especial (){
		clossestenemyTime=1;
		Berserker=Berserkercooldown;
		especialtimer=especialcooldown-1;
		inattacktimer=especialcooldown-1;
		yield return new WaitForSeconds(1);
		if(control && invuneravel==0){
		exCanvas.ExActive();
		GameObject kiblast = Instantiate(especialObj,target.transform.position,target.transform.rotation) as GameObject;
		energia-=gastoEnergy[3];
		}
		randomattack= Random.Range(0,4);
		wait=0;
	}
	
	/// <summary>
	/// After one second sets Berserker, dashtimer and inattacktimer from their cooldowns.
	/// </summary>
	IEnumerator Dash (){
		yield return new WaitForSeconds(1);
		Berserker=Berserkercooldown;
		dashtimer=dashcooldown;
		
		inattacktimer=dashcooldown;
	}
	
	/// <summary>
	/// Ends the dash at once and raises powerPunch for 0.5 s. It spawns dashObj and sets afterPP,
	/// so FixedUpdate carries the body forward at a third of speed for afterPPcooldown seconds.
	/// </summary>
	IEnumerator AttackPunch(){
		pressed1=false;
		dashtimer=0;
		GetComponent<CharacterAnimator>().powerPunch=true;
		
		if(control && invuneravel==0)Instantiate(dashObj,transform.position,target.transform.rotation);
		afterPP =afterPPcooldown;
		yield return new WaitForSeconds (0.5f);
		GetComponent<CharacterAnimator>().powerPunch=false;
		
		atacipationactiontime=0;
		atacando=false;
		wait=0;
		dasheffectobj.active=false;
		randomattack= Random.Range(0,4);
	}
	
	
		/// <summary>
		/// Destroys this game object after a one-second delay.
		/// </summary>
		IEnumerator MenosVida(){
		yield return new WaitForSeconds (1);
		Destroy(gameObject);
	
	}
	
	
	/// <summary>
	/// Spawns groundeffect at the current pose one second after the hit.
	/// </summary>
	IEnumerator Groundeffect (){
		yield return new WaitForSeconds(1);
		Instantiate(groundeffect, transform.position, transform.rotation);
		
	}
}
