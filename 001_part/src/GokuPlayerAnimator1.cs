/*
 * Drives a player-controlled fighter: Update turns button presses into timers and coroutines, and
 * FixedUpdate counts those timers down each physics step, moving, turning and animating the
 * character from them. Most timers are floats that input or a coroutine sets to a cooldown, that
 * FixedUpdate decrements and clamps to 0, and that block new actions until they are exactly 0.
 * Energy recharges after a delay and is spent by dash, ki blast and special. OnTriggerEnter lowers
 * vida and resistencia on enemy impulse hits, and vida at or below 0 destroys the object a second
 * later. Start needs an "ExCanvas" object and a "Player"-tagged object with the named children,
 * and holds control off for 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GokuPlayerAnimator1 : MonoBehaviour
{


	/// <summary>
	/// Gates walking, attacks and button handling; false during Start's first 2 seconds, while
	/// destroyed, and for 1 second after an "ImpulsePunchEnemy" hit.
	/// </summary>
	public bool control;

	public bool atacando;
	/// <summary>
	/// Written to PlayerPrefs "Vida" every physics step and capped at 6 there; each enemy hit
	/// subtracts 1, and 0 or less starts MenosVida.
	/// </summary>
	public int vida;
	/// <summary>
	/// Kept between 0 and 100 by FixedUpdate. Dash needs more than 0, ki blast at least 20 and
	/// special at least 50.
	/// </summary>
	public float energia;
	/// <summary>
	/// Seconds energy must sit below 100 without charging before recharge starts; refilled to 3
	/// each time charging begins.
	/// </summary>
	public float delaytocharge;
	public bool charge;
	/// <summary>
	/// Index 2 is drained per second while dashing, index 1 per ki blast and index 3 per special,
	/// so the array needs at least four entries.
	/// </summary>
	public int[] gastoEnergy;

    public Transform Player;
	public Transform myTransform;
    public Animation anim;



	/// <summary>
	/// Seconds left of the knocked-down state. While above 0, input, attacks and most hits are
	/// ignored; Berserker forces it back to 0.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Hit points of guard. Punch and special hits take 4, ki blast hits take 1, and going below 0
	/// starts the fall and recovery.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;


	public float speed;
	public float rotspeed;
	public float dashspeed;

	public GameObject target;
	/// <summary>
	/// Origin and first direction of the ray fan the dash uses to find something to hit.
	/// </summary>
	public Transform targetray;
	public float raydist;
	

	/// <summary>
	/// Set to an attack's duration by the coroutines; while above 0 it blocks new attacks, walking,
	/// turning and the slide.
	/// </summary>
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

    public float movetoback;
	/// <summary>
	/// Index 0 is used for punch and ki blast hits, index 1 for special hits.
	/// </summary>
	public float[] movetobackcooldown ;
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
    public float Berserker ;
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

    /// <summary>
    /// Each dash ray is turned 5 degrees about the up axis, so the eleven rays cover 0 to 50
    /// degrees.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);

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
/// <summary>
/// releasetimer runs the 0.5 second stop slide; release latches so the slide starts only once per
/// stick release.
/// </summary>
public float releasetimer;
public int release;
public  GameObject slideeefect;

public float dashantecipationtimer;
public int dashantecipation;
public GameObject dashantecipationeffect;
public GameObject morteControll;

    public ExSpeedLines exCanvas;


    public virtual IEnumerator Start () {

exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();



energia=100;
delaytocharge=3;
		Player =  GameObject.FindGameObjectWithTag("Player").transform;

		anim = GetComponent<Animation>();
                target = Player.transform.Find("target(Player)").gameObject;
		targetray = Player.transform.Find("targetray(Player)").transform;
                dasheffectobj = Player.transform.Find("DashNormal").gameObject;                
                destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
		dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
	slideeefect = Player.transform.Find("effectslide").gameObject;


	// Only looked up when the Inspector left it empty; Combo hides it during punches.
	if(speedbody==null)
		{speedbody = Player.transform.Find("BodyNormal").gameObject;}


	//------Ativar efeitos punch------


		punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
		// The array must already hold at least four slots from the Inspector, because Combo
		// toggles entry r for r from 0 to 3.
		punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
		punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
		punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

        punchseffects[0].active = false;
        punchseffects[1].active = false;

		resistencia=resistenciavalue;




		destroyedObj.active  = false;
        dasheffectobj.active = false;
	slideeefect.active = false;
	dashantecipationeffect.active = false;

        // Layer -1 keeps the run clip beneath every other clip, so hits and PowerPunch override
        // it.
        anim["dash_001"].layer = -1 ;
        anim["PowerPunch"].layer = 3 ;
        control = false;
        // Start runs as a coroutine, so control comes back 2 seconds after spawning.
        yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void FixedUpdate () {

 // Written every physics step so other scripts can read the current values through PlayerPrefs.
 PlayerPrefs.SetInt("Vida", vida);
PlayerPrefs.SetFloat("Energia",energia);


	myTransform = transform;
    
// Pins the height to -1.53 and zeroes the x and z components of the rotation quaternion every
// step.
float px=-1.53f;
Vector3 position =this.transform.position;
        position.y=px;
       this.transform.position=position;
       int pz=0;
       Quaternion rotation=this.transform.rotation;
       rotation.z=pz;
       this.transform.rotation=rotation;


       int px1=0;
       Quaternion rotation1=this.transform.rotation;
       rotation1.x=px1;
       this.transform.rotation=rotation1;


       
        // Local copy that the dash loop rotates, so the fan always restarts from targetray's
        // forward.
        Vector3 fwd = targetray.forward;
        RaycastHit hit = new RaycastHit();
       
       




		float x = CrossPlatformInputManager.GetAxis ("Horizontal");
		float z = CrossPlatformInputManager.GetAxis ("Vertical");

// Used only for facing (LookRotation) and as a zero test; walking itself translates along the
// character's forward.
movement =new Vector3(x*Time.deltaTime* speed, 0, z*Time.deltaTime* speed);



	
			// Its especial flag is held true while a ki blast or special timer runs and cleared
			// when that timer ends.
			clossestenemy script = GetComponent<clossestenemy>();


// While invulnerable, the hit and fall clips are raised to layers 9 and 10 so they override
// everything else. They return to their normal layers whenever the timer is not above 0.
if(invuneravel>0)
		{
	anim["caido_001"].layer = 9 ;
	anim["HitImpact"].layer = 10 ;
    anim["Hit"].layer = 10 ;
	anim["Hit_001"].layer = 10 ;
	anim["dash_001"].layer = 10 ;
}
			if(invuneravel<=0)
		 {
	anim["caido_001"].layer = 0 ;
	anim["HitImpact"].layer = 0 ;
	anim["Hit"].layer = 0 ;
    anim["Hit_001"].layer = 0 ;
	anim["dash_001"].layer = -1 ;



		}







	// Recharge example: at 40 energy with no charging, after 3 seconds charge turns on and adds
	// 15/2 = 7.5 per second, so reaching 100 takes 8 more seconds, then charge turns off and
	// energy is clamped.
	if(!charge&&energia<100)
		{
			delaytocharge-= Time.deltaTime;

			if(delaytocharge<0)
			{
			charge=true;
			delaytocharge=3;
			}

		}
		if(charge==true)
		{
			


		energia+=Time.deltaTime*15/2;

		}
		
		if(energia>100)
		{
			charge=false;
			energia=100;
		}

		// The dash drain can push energy below 0; clearing pressed1 here stops the dash on the
		// next step.
		if(energia<0)
		{
			energia=0;

			pressed1=false;

		}





// Starts MenosVida, which destroys this object a second later; meanwhile destroyed keeps the
// knockback running.
if(vida<=0)
{
	StartCoroutine(MenosVida());
	destroyed=true;

}



if(vida>=6)
{
	vida =6;
}

		if(destroyed)
		{
			control=false;
			 anim.CrossFade("HitImpact" , 0.3f);
		destroyedObj.active = true;

		transform.Translate (-Vector3.forward * Time.deltaTime*movetobackforce);

		}





		if(!destroyed)
		{
		dist = Vector3.Distance (myTransform.position, Player.position);


			// Only strictly negative guard triggers the fall: guard is refilled, a recovery timer
			// of resistenciacooldown starts and invulnerability of invunecooldown begins.
			if(resistencia<0)
			{
			Debug.Log ("aaaaaa");
			recomporresisttimer=resistenciacooldown;
			resistencia=resistenciavalue;
			invuneravel=invunecooldown;

			}

			if(recomporresisttimer>0)
			{

				// The fall clip plays only while between 1 and 3 seconds of recovery remain.
				if(recomporresisttimer>1&&recomporresisttimer<3)
				{
				anim.CrossFade("caido_001" , 0.3f);
				}
			recomporresisttimer-= Time.deltaTime;




			}


			if(recomporresisttimer<=0)
			{
				
			recomporresisttimer=0;
			}




			if(invuneravel>0)
			{
					atacando=false;
			anim.Stop("dash_001");
			invuneravel-= Time.deltaTime;



			}
			
			if(invuneravel<0)
			{
				
			invuneravel=0;
			}


// In the last second of invulnerability the get-up clip plays.
if(invuneravel>0&&invuneravel<1)
			{
				
				
				
				
				
				 anim.CrossFade("levantar" , 0.3f);

			}


// After a power punch the character drifts forward at a third of walking speed for afterPPcooldown
// seconds.
if(afterPP>0)
			{
				
				
				 anim.Stop("dash_001");
            transform.Translate(Vector3.forward *speed/3* Time.deltaTime);

			afterPP-= Time.deltaTime;
			}
			
			if(afterPP<0)
			{
				
			afterPP=0;
			}



			if(control==true)
			{
		if(inattacktimer>0)
			{
			
			inattacktimer-= Time.deltaTime;
			

			}
			
			if(inattacktimer<0)
			{
				
			inattacktimer=0;

			}
			//~~~~~~~~~ combo attack ~~~~~~~~~~~
			if(invuneravel==0)
			{
			// The combo drift runs only while not invulnerable; the clamp below still zeroes a
			// negative timer either way.
			if(combotimer>0)
			{
                anim.Stop("dash_001");
                transform.Translate(Vector3.forward *speed/3* Time.deltaTime);
			combotimer-= Time.deltaTime;
			

			}
			}
			
			if(combotimer<0)
			{
				
			combotimer=0;
			

			}
			//~~~~~~~~~ kiblast ~~~~~~~~~~~

			if(kiblasttimer>0)
			{
			
			
               // During a ki blast the character keeps turning toward the stick direction.
               if(movement != Vector3.zero)
			{transform.rotation = Quaternion.LookRotation(movement);}


			kiblasttimer-= Time.deltaTime;
			script.especial=true;
			
			}


			if(kiblasttimer<0)
			{
			atacando=false;
			kiblasttimer=0;

			script.especial=false;
			}




// The 0.3 seconds set by the Dash button press play the anticipation clip and effect; the dash
// only moves after this reaches 0.
if(dashantecipationtimer>0)
			{
			
				
			
				anim.CrossFade("dashantecipation" , 0.3f);
				anim["dashantecipation"].speed = 1f;
				
					anim.Stop("pose_005");
				

			dashantecipationtimer-= Time.deltaTime;

			dashantecipationeffect.active=true;
			
			}


			if(dashantecipationtimer<0)
			{
			
			dashantecipationtimer=0;
				dashantecipationeffect.active=false;

			}



//~~~~~~~~~ DASH ~~~~~~~~~~~

				if(invuneravel==0)
				{
// Held dash: energy drains at gastoEnergy[2] per second, so with 10 per second a full 100 lasts 10
// seconds. Berserker is refilled every step, so it stays full for the whole dash.
if(pressed1&&dashtimer>0&&dashantecipationtimer==0)
{
energia-=Time.deltaTime* gastoEnergy[2];
				//~~~MODELO PANCADA DASH TUDO APERTADO
				anim.Stop("pose_005");
				Berserker=Berserkercooldown;
				dasheffectobj.active = true;

                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                 if(atacando==false)
				 {
				 anim.CrossFade("dash_001" , 0.3f);
				 }
                int count;
                int found = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(transform.position, posplayer);
                    // Casts eleven rays, turning fwd each time; found limits it to one AttackPunch
                    // per step even when several rays hit.
                    for(count = 0; count <= 10; count += 1)
                    {
                        Debug.DrawRay(targetray.position, fwd * raydist, Color.green);

                        if (found == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist,layermask))
                        {
							
                            anim.Stop("dash_001");
                            StartCoroutine(AttackPunch());
                            found = 1;
                        }
                        fwd = stepAngle * fwd;
                    }


			
}
				}
					if(pressed1==false && especialtimer==0)
					{
						
					// Any negative dashtimer is a signal for the reset below, which sets it back
					// to 0 and turns off the dash effect and Berserker. Update uses the same -0.1
					// value on button release.
					// It waits while a special runs, which keeps its Berserker.
					dashtimer=-0.1f;
					}
				// Clears the dash state: Berserker, the dash effect and wait, then sets dashtimer
				// back to 0 so Update can start a new dash.
				if(dashtimer<0)
				{
						
						Berserker=0;
					dasheffectobj.active = false;
				wait=0;
						
				dashtimer=0;


				}
				



//~~~~~~~~~ especial ~~~~~~~~~~~

if(especialtimer>0)
			{
				
			
				     // Turning follows the stick only during the special's first second, while the
				     // timer is still above especialcooldown - 1.
				     if(!(especialtimer <= (especialcooldown-1))&&movement != Vector3.zero)
				{transform.rotation = Quaternion.LookRotation(movement);}
			
		

			especialtimer-= Time.deltaTime;
			script.especial=true;
			
			}


			if(especialtimer<0)
			{
			atacando=false;
			especialtimer=0;
			script.especial=false;
			}




// While above 0 it cancels invulnerability every step, and OnTriggerEnter ignores punch and ki
// blast hits.
if(Berserker>0)
{
	invuneravel=0;
	Berserker-= Time.deltaTime;
}

if(Berserker<0)
{
	Berserker=0;
}



if(jumpbacktimer>0)
{
	jumpbacktimer-= Time.deltaTime;
    anim.CrossFade("jumpBack" , 0.3f);
	transform.Translate(-Vector3.forward * Time.deltaTime*speed);
}

if(jumpbacktimer<0)
{
	jumpbacktimer=0;
}




			}








			}


// Knockback from hits runs whether or not control is on, pushing backward at movetobackforce.
if(movetoback>0)
{

        anim.Stop("dash_001");

    movetoback-= Time.deltaTime;

	transform.Translate(-Vector3.forward * Time.deltaTime*movetobackforce);
}


if(movetoback<0)
{

	movetoback=0;
}


//~~~~~ sem ataque ~~~~~
if(control && !destroyed && !atacando && invuneravel==0 && !pressed && inattacktimer==0&&dashantecipationtimer==0 )
		{
			if(CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || CrossPlatformInputManager.GetAxis ("Vertical") != 0)
			{
            pressionaranalogico = true;
			release=0;
			 transform.Translate(Vector3.forward * speed * Time.deltaTime);
			anim.Stop("pose_005");
			anim.Stop("levantar");

			
			if(afterPP==0)
			{
			anim.CrossFade("dash_001" , 0.3f);
			}
			} else {
			pressionaranalogico = false;
			}
		
		}



		// Pushing the stick sets release to 0; the first step with the stick released starts one
		// 0.5 second slide.
		if(release==0)
		{
			if(pressionaranalogico==false)
			{
				releasetimer=0.5f;
		
             release=1;
			}
		} 



		if(inattacktimer==0)
		{
			if(releasetimer > 0)
			{
				slideeefect.active = true;
				anim.Stop("dash_001");
				// The stop clip plays at triple speed only when no dash is active.
				if (dashtimer==0)
				{
				anim.CrossFade("dashStopGround" , 0.3f);
				anim["dashStopGround"].speed = 3f;

			}
			releasetimer-= Time.deltaTime;

			}
		
		}
	

		
		if(releasetimer <0)
		{
		slideeefect.active = false;
		releasetimer =0;
		}


		if(control && !destroyed && invuneravel==0 && inattacktimer==0)
		{
			if(movement != Vector3.zero)
			{transform.rotation = Quaternion.LookRotation(movement);}
		}


		// Idle pose plays only when nothing is moving or counting down.
		if(movement == Vector3.zero&&!destroyed && invuneravel==0 && inattacktimer==0 && dashtimer==0&&kiblasttimer==0 && especialtimer==0&&combotimer==0&&releasetimer==0)
		{
		anim.Stop("dash_001");
         anim.CrossFade("pose_005" );
		

		}


	}

	// Update is called once per frame
	public virtual void Update () {



		if(!destroyed)
		{
// Releasing Dash ends the dash through the -0.1 reset signal that FixedUpdate handles.
if(CrossPlatformInputManager. GetButtonUp("Dash"))
{
dashtimer=-0.1f;

pressed1=false;
}

if(CrossPlatformInputManager. GetButtonUp("Kiblast"))
{



pressed=false;
}

			
			
			

			if(control && invuneravel==0)
			{
			


if(CrossPlatformInputManager. GetButtonDown("Dash"))
{
pressed1=true;
// Starts the 0.3 second anticipation that FixedUpdate runs before dash movement.
dashantecipationtimer=0.3f;

}




			// FixedUpdate never counts dashtimer down: it stays at dashcooldown until the button
			// is released, AttackPunch clears it or a special hit zeroes it.
			if(dashtimer==0&&energia>0)
			{
				if(CrossPlatformInputManager. GetButton("Dash"))
				{
				
					dashtimer=dashcooldown;
				}
				else
				{
					pressed1=false;
				}
		
		}

		//~~~~~combo attack~~~~~		
			if(dashtimer==0)
			{
			if(inattacktimer==0)
			{
				if(combotimer==0)
				{
				// Holding Attack restarts Combo each time combotimer and inattacktimer return to
				// 0.
				if(CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
			{
            
			StartCoroutine(Combo());
			
			}
				}
			}
			}


			//~~~~~kiblast attack~~~~~

			if(dashtimer==0)
			{
			if(inattacktimer==0)
			{
				if(kiblasttimer==0)
				{
					if(energia>=20)
					{
// Held Kiblast starts a shot whenever its timer is free; the energy is only spent after the shot
// delay, so the 20 check happens before spending.
if(CrossPlatformInputManager. GetButton("Kiblast"))
			{
			charge=false;
				
				pressed=true;
			StartCoroutine(Kiblast());
			
			}
					}
				}
			}
			}

//~~~~~especial attack~~~~~

			if(dashtimer==0)
			{
			if(especialtimer==0)
			{
				if(energia>=50)
				{
if(CrossPlatformInputManager. GetButtonDown("Especial"))
			{
				charge=false;
			StartCoroutine(Especial());
			
			}
				}
			}
			}




if(CrossPlatformInputManager.GetButtonDown("Pause"))
{
// Debug.Break pauses the Unity editor.
Debug.Break() ;
}
			}

		}




	}

	public virtual IEnumerator OnTriggerEnter (Collider colliderTrigger ){
    // Local per trigger, so at most one damaging branch runs per trigger event.
    int hits=0;
	if(colliderTrigger.gameObject.tag=="DeadZone")
		{

		StartCoroutine(MenosVida());
		}

	if(hits==0&&colliderTrigger.gameObject.name=="LifeFruit")
		{
		// Can exceed 6 for one step; FixedUpdate caps it.
		vida+=2;
		}



if(invuneravel==0)
{

     // Punch example: guard 5 plays Hit_001 and after 1 second drops to 1; a second hit drops it
     // to -3, and the next FixedUpdate starts the fall. Guard and knockback change only after the
     // 1 second wait.
     if(Berserker==0&&scapetimer==0&&hits==0&&colliderTrigger.gameObject.name=="ImpulsePunchEnemy"
		)
		{
			control=false;
			combotimer=0;
			
			
			if(resistencia>0)
			{
			anim.CrossFade("Hit_001", 0.3f);
			}
			if(resistencia<=0)
			{
				anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine(Groundeffect());
			}

			vida--;
			hits++;
			yield return new WaitForSeconds (1);
			control=true;
			resistencia-=4;
			movetoback=movetobackcooldown[0];
		}

		 // Ki blast hits apply their guard loss and knockback at once, without a control lockout.
		 if(Berserker==0&&scapetimer==0&&hits==0&&colliderTrigger.gameObject.name=="ImpulseKiblastEnemy"
		)
		{
			
			if(resistencia>0)
			{
			 anim.CrossFade("Hit");
			}
			if(resistencia<=0)
			{
				anim.CrossFade("caidopreaction", 0.3f);
				StartCoroutine(Groundeffect());
			}
			resistencia--;
			vida--;
			hits++;
			

			movetoback=movetobackcooldown[0];

		}

		// Special hits ignore Berserker and scapetimer and cancel every running action before
		// taking 4 guard and using the longer knockback.
		if(hits==0&&colliderTrigger.gameObject.name=="ImpulseEspecialEnemy")
		{

			dashtimer=0;
			combotimer=0;
			especialtimer=0;
			kiblasttimer=0;
			scapetimer=0;
			pressed=false;
			pressed1=false;
			dasheffectobj.active = false;
			Berserker=0;

			if(resistencia>0)
			{
			anim.CrossFade("HitImpact", 0.3f);
			StartCoroutine(Groundeffect());
			}
			resistencia-=4;
			vida--;
			hits++;
			

			movetoback=movetobackcooldown[1];

		}
		}
		}

    /// <summary>
    /// Sets combotimer and inattacktimer to combocooldown, spawns comboObj at target as a child,
    /// then plays four alternating punches; each shows its effect 0.1 seconds in and hides it 0.1
    /// seconds later, about 0.8 seconds plus a 0.5 second tail. Being destroyed or invulnerable
    /// skips the remaining punches.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;

            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r += 1)
        {
            if (!destroyed && invuneravel == 0)
            {

				speedbody.active = false;
                if (r == 0)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5f;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }


                if (r == 1)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5f;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if (r == 2)
                {
                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5f;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }
                if (r == 3)
                {
                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5f;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].active = true;
                }


            yield return new WaitForSeconds(0.1f);
            punchseffects[r].active = false;
            Debug.Log(randanim);
            }
        }
        speedbody.active = true;
        randomattack = Random.Range(0, 4);

		yield return new WaitForSeconds (0.5f);
		atacando=false;
		wait=0;
    }

    /// <summary>
    /// Four cross-fades 0.2 seconds apart; the first is always SocoR and later ones are picked at
    /// random from four clips.
    /// </summary>
    public virtual IEnumerator Punchs()
    {  
		combotimer=0;
        int randanim = 0;
        if (control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;

            combo.transform.parent = transform;
        }

        for (int r = 0; r < 4; r += 1)
        {
            if (randanim == 0)
            {

                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5f;
            }

            if (randanim == 1)
            {

                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5f;
            }
            if (randanim == 2)
            {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5f;
            }
            if (randanim == 3)
            {
                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5f;
            }

            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);
        }
        randomattack = Random.Range(0, 4);

		yield return new WaitForSeconds (0.5f);
		atacando=false;
		wait=0;
    }

	/// <summary>
	/// Timers are set before the wait so FixedUpdate blocks other actions; after kiblastcooldown
	/// seconds the shot spawns and costs gastoEnergy[1] only if the character can still act.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
anim.CrossFade("Kiblast" , 0.3f);
				anim["Kiblast"].speed = 1f;

kiblasttimer=kiblastcooldown;
		inattacktimer=kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);

if(control && invuneravel==0)
			{
		Instantiate (kiblastObj,target.transform.position,target.transform.rotation);
		energia-=gastoEnergy[1];
			}
		randomattack = Random.Range (0, 4);
			wait=0;

	}

    /// <summary>
    /// Berserker starts at once, giving hit protection during the wind-up; after 1 second the
    /// special spawns, the canvas effect fires and gastoEnergy[3] is spent if the character can
    /// still act.
    /// </summary>
    public virtual IEnumerator Especial()
    {
Berserker=Berserkercooldown;
anim.CrossFade("Kameha" , 0.3f);
				anim["Kameha"].speed = 2f;

especialtimer=especialcooldown;
		inattacktimer=especialcooldown;
		yield return new WaitForSeconds (1);

				if(control && invuneravel==0)
			{
	exCanvas.ExActive();
		Instantiate (especialObj,target.transform.position,target.transform.rotation);
		energia-=gastoEnergy[3];
			}
		randomattack = Random.Range (0, 4);
			wait=0;

	}
	/// <summary>
	/// After 1 second sets Berserker, dashtimer and inattacktimer to their cooldowns.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		yield return new WaitForSeconds (1);


		




Berserker=Berserkercooldown;
			

dashtimer=dashcooldown;
		inattacktimer=dashcooldown;


	}


   public virtual IEnumerator AttackPunch()
    {


// Clearing pressed1 and dashtimer first stops the dash branch and ray fan from running again next
// step.
pressed1=false;
dashtimer=0;

		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2f;

if(control && invuneravel==0)
			{

		Instantiate (dashObj,target.transform.position,target.transform.rotation);
			}
		afterPP=afterPPcooldown;
        yield return new WaitForSeconds(0.5f);

        atacipationactiontime=0;
        atacando = false;
        wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range (0, 4);




    }


	/// <summary>
	/// Destroys this game object 1 second after being started.
	/// </summary>
	public virtual IEnumerator MenosVida()
	{
		yield return new WaitForSeconds (1);
	
		Destroy(gameObject);

	}

	/// <summary>
	/// Spawns groundeffect 1 second later at the character's position at that moment.
	/// </summary>
	public virtual IEnumerator Groundeffect()
	{


        yield return new WaitForSeconds (1);

		Instantiate (groundeffect,transform.position,transform.rotation);




	}

}
