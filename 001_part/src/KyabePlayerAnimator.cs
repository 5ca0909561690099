/*
 * Drives a Unity character from cross-platform input, moving it along its own forward axis and
 * turning it toward the stick direction. Update turns button edges into state: it arms the dash
 * timer or starts the Combo, Kiblast and Especial coroutines. FixedUpdate then counts down the
 * shared float timers, moves and rotates the transform, regenerates energy, and copies the timers
 * to a CharacterAnimator component. Most actions start only when the timers they check are exactly
 * zero, so every countdown is clamped back to 0 once it goes negative. OnTriggerEnter applies
 * damage and knockback chosen by the other collider's name. Start's lookups under the object
 * tagged "Player" run before its first yield, and later code depends on them.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;
using System;

[Serializable]
public class KyabePlayerAnimator : MonoBehaviour {
/// <summary>
/// Gates input and most movement; Start clears it for two seconds, a punch hit clears it for one
/// second, and destruction clears it for good.
/// </summary>
public bool control;
/// <summary>
/// While true, stick movement is blocked; the shown code only ever sets it back to false.
/// </summary>
public bool atacando;
/// <summary>
/// Clamped to at most 6 each physics step; at 0 or below the object is destroyed one second later.
/// </summary>
public int vida;

/// <summary>
/// Kept within 0–100 by FixedUpdate; the dash drains it per second, and Kiblast and Especial
/// subtract a fixed cost.
/// </summary>
public float energia;
/// <summary>
/// Seconds that energy must stay below 100, with regeneration off, before regeneration switches on;
/// reset to 3 each time.
/// </summary>
public float delaytocharge;
public bool charge;
/// <summary>
/// Indices read: 1 is the Kiblast cost, 2 the dash drain per second, 3 the Especial cost, so the
/// array needs at least four entries.
/// </summary>
public int[] gastoEnergy;
public Transform Player;
public Transform myTransform;
public Animator anim;
/// <summary>
/// While positive it counts down, clears atacando and blocks input, movement, rotation and damage;
/// it is set from invunecooldown when resistencia drops below zero.
/// </summary>
public float invuneravel;
public float invunecooldown;
/// <summary>
/// Lowered by hits; once below zero it is refilled from resistenciavalue and an invulnerability
/// window starts.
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
/// Index 0 is the knockback time for punch and kiblast hits, index 1 for especial hits.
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
/// While positive it forces invuneravel to 0 every step and makes the character ignore punch and
/// kiblast hits.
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
/// <summary>
/// A 5 degree step about Y; the dash check rotates its ray by this angle, so 11 rays cover 0 to 50
/// degrees from targetray.forward.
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
/// <summary>
/// Must hold four slots; Start fills all four, and Combo indexes 0 to 3.
/// </summary>
public GameObject[] punchseffects;
public GameObject speedbody;
public bool pressionaranalogico;
public float releasetimer;
/// <summary>
/// 0 while the stick is held; set to 1 once the slide timer is armed, so the slide effect starts
/// only once per stick release.
/// </summary>
public int release;
public GameObject slideeefect;
public float dashantecipationtimer;
public int dashantecipation;
public GameObject dashantecipationeffect;
public GameObject morteControll;
public ExSpeedLines exCanvas;
public float clossestenemyTime;
public int hits;





public virtual IEnumerator Start(){
exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
energia = 100;
delaytocharge = 3;
Player = GameObject.FindGameObjectWithTag("Player").transform;
anim = GetComponent<Animator>();
target = Player.transform.Find("target(Player)").gameObject;
targetray = Player.transform.Find("targetray(Player)").transform;
dasheffectobj = Player.transform.Find("DashNormal").gameObject;
destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
slideeefect = Player.transform.Find("effectslide").gameObject;
if(speedbody == null){
    speedbody = Player.transform.Find("BodyNormal").gameObject;
}
// Slots 2 and 3 point at the same children as slots 0 and 1, so Combo toggles those two objects
// twice each.
punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
punchseffects[0].active = false;
punchseffects[1].active = false;
resistencia = resistenciavalue;
destroyedObj.active = false;
dasheffectobj.active = false;
slideeefect.active = false;
dashantecipationeffect.active = false;
control = false;
// Input stays off for the first two seconds after spawning.
yield return new WaitForSeconds (2);
control = true;
}

public virtual void FixedUpdate() {

// The CharacterAnimator on this object must exist and have a timers array of at least 10 entries;
// it receives the values every physics step.
GetComponent<CharacterAnimator>().timers[1] = combotimer;
GetComponent<CharacterAnimator>().timers[2] = dashtimer;
GetComponent<CharacterAnimator>().timers[3] = kiblasttimer;
GetComponent<CharacterAnimator>().timers[4] = especialtimer;
GetComponent<CharacterAnimator>().timers[5] = dashantecipationtimer;
GetComponent<CharacterAnimator>().timers[6] = recomporresisttimer;
GetComponent<CharacterAnimator>().timers[7] = movement.magnitude;
GetComponent<CharacterAnimator>().analogicoprecionado = pressionaranalogico;
GetComponent<CharacterAnimator>().timers[8] = movetoback;
GetComponent<CharacterAnimator>().timers[9] = movetoback;
GetComponent<CharacterAnimator>().dashprecionado = pressed1;

// Health and energy are written to PlayerPrefs on every physics step.
PlayerPrefs.SetInt("Vida",vida);
PlayerPrefs.SetFloat("Energia",energia);
myTransform = transform;

// Pins the height to -1.53 and zeroes the x and z quaternion parts, so the character keeps its yaw
// and stays on one plane.
Vector3 fixedPosition = transform.position;
fixedPosition.y = -1.53f;
transform.position = fixedPosition;

Quaternion rotationZ = transform.rotation;
rotationZ.z = 0;
transform.rotation = rotationZ;

Quaternion rotationX = transform.rotation;
rotationX.x = 0;
transform.rotation = rotationX;

// The first ray of the dash fan; the loop below rotates this vector in place.
Vector3 direction = targetray.forward;
RaycastHit hit = new RaycastHit();

		float horizontalAxis = CrossPlatformInputManager.GetAxis("Horizontal"); //axis movement
		float verticalAxis = CrossPlatformInputManager.GetAxis("Vertical");     //axis movement
        // Used only to pick a facing direction and as a magnitude for the animator; the actual
        // translation always goes along transform forward.
        movement = new Vector3(horizontalAxis * Time.deltaTime * speed, 0, verticalAxis * Time.deltaTime * speed);
clossestenemy clossestenemy = GetComponent<clossestenemy>();








   // Regeneration: after 3 seconds below 100 with charge off, charge turns on and adds 7.5 per
   // second until energy passes 100. Example: from 50, the refill takes about 3 + 50/7.5 ≈ 9.7
   // seconds.
   if (charge == false)
	{
		if (energia < 100)
		{
			delaytocharge -= Time.deltaTime;
			if (delaytocharge < 0)
			{
				charge = true;
				delaytocharge = 3;
			}
		}
	}

	if (charge == true)
		energia += Time.deltaTime * 15 / 2;

	if (energia > 100)
	{
		charge = false;
		energia = 100;

	}

	// When energy runs out it is clamped at zero and the dash hold is cancelled, which ends dash
	// drain and movement.
	if (energia < 0)
	{
		energia = 0;
		pressed1 = false;

	}


	

	// This starts the one-second MenosVida countdown and sets destroyed, which stops control and
	// pushes the character backwards each step.
	if (vida <= 0)
	{
		StartCoroutine (MenosVida ());
		destroyed = true;

	}

	if (vida >= 6)
	{
		vida = 6;
	}


	if (destroyed == true)
	{
		control = false;
		destroyedObj.active = true;

		transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
	}

	if (destroyed == false)
	{

		dist = Vector3.Distance (myTransform.position, Player.position);




		// Breaking resistance refills it and starts both the recovery timer and the
		// invulnerability window.
		if (resistencia < 0)
		{
			Debug.Log ("aaaaaa");
			recomporresisttimer = resistenciacooldown;
			resistencia = resistenciavalue;
			invuneravel = invunecooldown;
		}

		if (recomporresisttimer > 0)
		{
			recomporresisttimer -= Time.deltaTime;

		}
		if (recomporresisttimer < 0)
		{
			recomporresisttimer = 0;
		}


		// Invulnerability also cancels any attack state while it counts down.
		if (invuneravel > 0)
		{
            atacando = false;
			invuneravel -= Time.deltaTime;

		}
		if (invuneravel < 0)
		{
			invuneravel = 0;
		}

		// Set by AttackPunch: the character keeps drifting forward at a third of speed after a
		// power punch.
		if (afterPP > 0)
		{
			transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
			afterPP -= Time.deltaTime;
		}
		if (afterPP < 0)
		{
			afterPP = 0;
		}


		if (control == true)
		{

			// While positive, stick movement and base rotation are blocked.
			if (inattacktimer > 0)
			{
				inattacktimer -= Time.deltaTime;
			}
			if (inattacktimer < 0)
			{
				inattacktimer = 0;
			}
			//combo cooldown
			if (invuneravel == 0 && combotimer > 0)
			{
				transform.Translate (Vector3.forward * speed / 3 * Time.deltaTime);
				combotimer -= Time.deltaTime;
			}

			if (combotimer < 0)
				combotimer = 0;


			// While a kiblast runs, the character faces the stick direction and the clossestenemy
			// component is flagged; the flag clears when the timer ends.
			if (kiblasttimer > 0)
			{

                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                
				kiblasttimer -= Time.deltaTime;
                 clossestenemy.especial = true;
			}
			if (kiblasttimer < 0)
			{
                atacando = false;
				kiblasttimer = 0;
				 clossestenemy.especial = false;
			}
		

			// Armed at 0.3 seconds by pressing Dash; the effect shows while it counts, and dash
			// motion waits until it reaches exactly 0.
			if (dashantecipationtimer > 0)
			{
				dashantecipationtimer -= Time.deltaTime;
				dashantecipationeffect.active = true;


			}

			if (dashantecipationtimer < 0)
			{
				dashantecipationtimer = 0;
				dashantecipationeffect.active = false;

			}

			// The dash moves forward, drains energy and keeps Berserker full, so damage from
			// punches and kiblasts is ignored while dashing.
			if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
			{

                //* SPEED DRAINER*/
				energia -= Time.deltaTime * gastoEnergy [2];
				Berserker = Berserkercooldown;
				dasheffectobj.active = true;
				transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);


 //* KINETIC HIT*/

				int att =0;

				posplayer = Player.position;
	
				newdist = Vector3.Distance (transform.position, posplayer);
	

  

				// Casts up to 11 rays against layermask; att makes sure AttackPunch starts at most
				// once per step even when several rays hit.
				for (int r = 0; r < 11; r++) {
					Debug.DrawRay (targetray.position, direction * raydist, Color.green);
					if (att == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask)) {
						StartCoroutine (AttackPunch());
						att = 1;
					}
		
					direction = stepAngle * direction;

				}


			}

			// Letting go of Dash ends the dash unless an especial is running; the -0.1 lets the
			// clamp below reset it to 0.
			if (pressed1 == false && especialtimer == 0)
			{
				dashtimer = (float) - 0.1f;
			}
			//dash cooldown
			if (dashtimer < 0)
			{
				// Ending the dash clears Berserker and hides the dash effect.
				Berserker = 0;
				dasheffectobj.active = false;
				wait = 0;
				dashtimer = 0;

			}

		

			// During the first second of an especial (clossestenemyTime), the character turns
			// toward the stick direction; the clossestenemy flag stays on for the whole especial.
			if(especialtimer > 0){
                if(clossestenemyTime < 0){
                    clossestenemyTime = 0;
                }
                if(clossestenemyTime > 0){
                    clossestenemyTime -= Time.deltaTime;
                     if (movement != Vector3.zero)				
				transform.rotation = Quaternion.LookRotation(movement);
                    
				}
                  especialtimer -= Time.deltaTime;
                  clossestenemy.especial = true;
            }
            if(especialtimer < 0){
                atacando = false;
                especialtimer = 0;
                clossestenemy.especial = false;
            }


			//invunerabilidade
			if (Berserker > 0)
			{
				// Berserker overrides any invulnerability, so a dash or especial is not blocked by
				// the invuneravel gates.
				invuneravel = 0;
				Berserker -= Time.deltaTime;

			}
			if (Berserker < 0)
				Berserker = 0;

			// While positive it moves the character backwards at normal speed.
			if (jumpbacktimer > 0) {
				jumpbacktimer -= Time.deltaTime;
				transform.Translate (-Vector3.forward * Time.deltaTime * speed);

			}
			if (jumpbacktimer < 0) {
				jumpbacktimer = 0;
			}

		}


	}

	// Knockback runs even with control off or when destroyed; when it ends, the animator hit flags
	// are cleared.
	if (movetoback > 0)
	{
		movetoback -= Time.deltaTime;
		transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
	}

	if (movetoback < 0)
	{
		movetoback = 0;
		GetComponent<CharacterAnimator>().hit = false;
		GetComponent<CharacterAnimator>().hit1 = false;
		GetComponent<CharacterAnimator>().hitImpact = false;
	}



    // Stick movement requires every blocking state to be clear, including a held Kiblast (pressed)
    // and a pending dash anticipation.
    if (control == true && destroyed == false && atacando == false && (invuneravel == 0) && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
    {
        //*MOVENT CONTROL*/
        if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            pressionaranalogico = true;
            release = 0;
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
        else
        {
            pressionaranalogico = false;
        }
    }


    #region RELEASE
    // On stick release a 0.5 second slide window starts, shown by the slide effect.
    if (release == 0 && pressionaranalogico == false)
    {
        releasetimer = 0.5f;
        release = 1;



    }

    // The slide counts down only outside attacks, so an attack pauses it.
    if (inattacktimer == 0 && releasetimer > 0)
    {
        slideeefect.active = true;
        releasetimer -= Time.deltaTime;

    }
    if (releasetimer < 0)
    {
        slideeefect.active = false;
        releasetimer = 0;

    }

    #endregion

    //*BASE ROTATION*/
    if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0)
    {
        // Faces the stick direction only when no attack or invulnerability is active.
        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
    }
}
	
/// <summary>
/// Reads button presses and releases here, because GetButtonDown and GetButtonUp hold only for the
/// frame in which they happen.
/// </summary>
public virtual void Update()
{

	if (destroyed == false)
    {
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // -0.1 rather than 0 lets FixedUpdate's clamp run its dash cleanup on the next step.
            dashtimer = (float) - 0.1f;
            pressed1 = false;
        }
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }

        if (control && invuneravel == 0)
        {
            if (CrossPlatformInputManager.GetButtonDown("Dash"))
            {
                pressed1 = true;
                dashantecipationtimer = 0.3f;


            }
            // Holding Dash with energy left arms dashtimer; the motion itself waits for the 0.3
            // second anticipation in FixedUpdate.
            if (dashtimer == 0 && energia > 0)
            {

                if (CrossPlatformInputManager.GetButton("Dash"))
                {
                    dashtimer = dashcooldown;

                }
                else
                {
                    pressed1 = false;
                }
            }
            // A combo starts only when no dash, attack or previous combo is running; holding
            // Attack repeats it once combotimer is back to 0.
            if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
            {
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                {
                    StartCoroutine(Combo());
                }
            }


            // Kiblast needs at least 20 energy; setting charge to false stops regeneration, so the
            // 3 second regen delay starts again.
            if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
            {

                if (CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    charge = false;
                    pressed = true;
                    StartCoroutine(Kiblast());

                }
            }

            // Especial needs at least 50 energy and reacts only to the press frame.
            if (dashtimer == 0 && especialtimer == 0 && energia >= 50)
            {

                if (CrossPlatformInputManager.GetButtonDown("Especial"))
                {
                    charge = false;
                    StartCoroutine(Especial());
                }
            }
            if (CrossPlatformInputManager.GetButtonDown("Pause"))
            {
                // Debug.Break pauses the game in the Unity editor.
                UnityEngine.Debug.Break();
            }


        }

    }


	

}

/// <summary>
/// Runs as a coroutine; hits keeps a single contact from counting twice until this call resets it.
/// </summary>
public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger){
    bool counted = false;
	if (colliderTrigger.gameObject.tag == "DeadZone")
    {
        StartCoroutine(MenosVida());
    }

    // A LifeFruit adds 2 health; FixedUpdate caps the total at 6.
    if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit"){
        vida += 2;
    }

	


    if (invuneravel == 0)
    {


        // Punch hit: health drops at once, control is off for one second, and only after that wait
        // does resistance fall by 4 and knockback start. The ground effect spawns only if
        // resistance was already at or below zero.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
        {
            control = false;
            combotimer = 0;
            if(resistencia <= 0){ 
                StartCoroutine(Groundeffect ());
            }
            vida--;
            hits++;
            counted = true;
            GetComponent<CharacterAnimator>().hit1 = true;
            yield return new WaitForSeconds(1);
            control = true;
            resistencia -= 4;
            movetoback = movetobackcooldown[0];


        }
        // Kiblast hit: resistance drops by 1 with no loss of control, and knockback uses the same
        // duration as a punch.
        if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
        {
            if(resistencia <= 0){
                StartCoroutine(Groundeffect ());
            }
            resistencia--;
            vida--;
            hits++;
            counted = true;
            GetComponent<CharacterAnimator>().hit = true;
            movetoback = movetobackcooldown[0];

        }



        // An especial hit ignores Berserker and scapetimer, cancels every action timer and input
        // hold, and uses the longer knockback from index 1.
        if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
        {
            dashtimer = 0;
            combotimer = 0;
            especialtimer = 0;
            kiblasttimer = 0;
            scapetimer = 0;
            pressed = false;
            pressed1 = false;
            dasheffectobj.active = false;
            Berserker = 0;
            if (resistencia > 0)
            {
                StartCoroutine(Groundeffect ());
            }
            resistencia -= 4;
            vida--;
            hits++;
            counted = true;
            GetComponent<CharacterAnimator>().hitImpact = true;
            movetoback = movetobackcooldown[1];

        }






    }
    
    // Only the call that counted a hit resets hits; after a punch hit this happens about 1.05
    // seconds after contact.
    yield return new WaitForSeconds(0.05f);
    if (counted) hits = 0;


}



/// <summary>
/// Combo sets combotimer and inattacktimer to combocooldown; FixedUpdate pushes the character
/// forward while combotimer counts down.
/// </summary>
public virtual IEnumerator Combo(){
    combotimer = combocooldown;
    inattacktimer = combotimer;
    int randanim = 0;


    if (control == true && invuneravel == 0)
    {
        // Parented to this transform so the combo object follows the character.
        GameObject combo = Instantiate(comboObj, transform.position, target.transform.rotation);
        combo.transform.parent = transform;


    }

    // Each of the four rounds waits 0.1 s, shows a punch effect, waits 0.1 s and hides it, about
    // 0.8 s in all; a round is skipped when destroyed or invulnerable.
    for(int r= 0; r < 4;r ++){
        if(destroyed == false && invuneravel == 0)
     {
            speedbody.active = false;
            if(r == 0){    
                yield return new WaitForSeconds (0.1f);
                punchseffects[r].active = true;
            }
            if(r == 1){
                yield return new WaitForSeconds (0.1f);
                punchseffects[r].active = true;
            }
            if(r == 2){
                yield return new WaitForSeconds (0.1f);
                punchseffects[r].active = true;
            }
            if(r == 3){
                yield return new WaitForSeconds (0.1f);
                punchseffects[r].active = true;
            }
            yield return new WaitForSeconds (0.1f);
            punchseffects[r].active = false;
            Debug.Log (randanim);
        }




    }
    speedbody.active = true;
    randomattack = UnityEngine.Random.Range(0, 4);
    yield return new WaitForSeconds(0.5f);
    atacando = false;
    wait = 0;

}

    /// <summary>
    /// Spawns the combo object at the target and then only waits: 4 × 0.2 s plus 0.5 s before
    /// clearing atacando.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;
        int randanim = 0;

        if (control == true && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;


        }

        for(int r= 0; r < 4;r ++){

            yield return new WaitForSeconds(0.2f);
            randanim =  UnityEngine.Random.Range(0, 4);
        

        }

        randomattack = UnityEngine.Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;

    }


    /// <summary>
    /// The kiblast spawns after kiblastcooldown seconds, and energy is charged only if it spawns.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true && invuneravel == 0)
        {
            Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy [1];

        }

        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;


    }

    /// <summary>
    /// Berserker is filled at once, so incoming punches and kiblasts are ignored during the one
    /// second wind-up before the especial object spawns.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);
        if (control == true && invuneravel == 0)
        {
            exCanvas.ExActive();
            

            Instantiate (especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy [3];

        }

        


        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;


    }

    /// <summary>
    /// Arms the dash timers and Berserker after a one second delay.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;



    }


    /// <summary>
    /// Started by the dash ray fan: it ends the dash, plays powerPunch for 0.5 s, and starts the
    /// afterPP forward drift.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {

        pressed1 = false;

        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;
        if (control == true && invuneravel == 0)
        {

            Instantiate(dashObj, transform.position, target.transform.rotation);

        }




        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);

    }








	/// <summary>
	/// Destroys this object one second after being started.
	/// </summary>
	public virtual IEnumerator MenosVida(){
		yield return new WaitForSeconds(1);
		Destroy (gameObject);

	}

    /// <summary>
    /// The effect spawns one second later, at the position the character has at that time.
    /// </summary>
    public virtual IEnumerator Groundeffect(){
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }
  


	public virtual void Main() {}
}
