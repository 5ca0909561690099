/*
 * An enemy AI that runs each physics step as a set of float countdown timers: a positive timer
 * drives a move or attack, and zero means that action is idle. randomattack (0–3) picks the
 * behaviour profile. Profiles 0 and 1 close in and attack inside distMin, while 2 and 3 attack
 * from 15–20 units and dodge when the player comes near. OnTriggerEnter applies hits by the name
 * of the touching object, lowering vida and resistencia and starting movetoback knockback. The
 * coroutines spawn attack objects at target and usually re-roll randomattack, and timer values are
 * mirrored into the sibling EnemyAnimator.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CauliflaEnemyAnimatorNew : MonoBehaviour {

/// <summary>
/// When false, most of FixedUpdate is skipped and the main action timers are cleared; Start holds
/// it false for the first two seconds.
/// </summary>
public bool control;
/// <summary>
/// Set while an attack is committed; it blocks walking and new choices, and is cleared by
/// invulnerability, leaving range, or an attack coroutine finishing.
/// </summary>
public bool atacando;

/// <summary>
/// Each damaging trigger subtracts one; at zero or below FixedUpdate marks the enemy destroyed.
/// </summary>
public int vida;

public Transform Player;

public Transform myTransform;

public Animator anim;

/// <summary>
/// Seconds of invulnerability left; while positive, attacks are cancelled and most triggers deal no
/// damage. Berserker forces it back to zero.
/// </summary>
public float invuneravel = 0;

public float invunecooldown;

/// <summary>
/// Drops by 1 or 4 per hit; below zero it is refilled and a stun begins. Example: resistenciavalue
/// 6 and two ImpulsePunch hits give 6-4=2, then 2-4=-2, which starts the stun.
/// </summary>
public int resistencia;

public int resistenciavalue;

/// <summary>
/// Stun countdown; while positive, control stays off and dist is not refreshed, and crossing below
/// zero starts an escape.
/// </summary>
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

/// <summary>
/// Knockback seconds; while positive the enemy slides backward at movetobackforce, even with
/// control off.
/// </summary>
public float movetoback = 0;

/// <summary>
/// Index 0 is the knockback for punch and kiblast hits (halved for KiBlastStun), index 1 for
/// ImpulseEspecial, so at least two entries are needed.
/// </summary>
public float [] movetobackcooldown;

public float movetobackforce;

public float rodaraocolidirTime;

public float rodaraocolidirCooldown;

public float atacipationactiontime;

/// <summary>
/// Wind-up time indexed by randomattack, so it needs four entries.
/// </summary>
public float [] atacipationactioncooldown;

/// <summary>
/// Latch set to 1 once a wind-up has been loaded in range, so the wind-up is not reloaded every
/// step; attack coroutines reset it to 0.
/// </summary>
public int wait;

public float waitreturn;

/// <summary>
/// Lockout after choosing an action; walking and new decisions wait until it counts back to zero.
/// </summary>
public float antecipationaction = 0;

public float antecipationactioncooldown;

public float scapetimer;

public float scapecooldown;

public float jumpbacktimer;

public float jumpbackcooldown;

public float slide;

public float slidecooldown;

/// <summary>
/// While positive, keeps invuneravel at zero and makes the enemy ignore KiBlastStun, ImpulsePunch
/// and ImpulseKiblast, but not ImpulseEspecial.
/// </summary>
public float Berserker;

public float Berserkercooldown;

public bool destroyed;

public GameObject destroyedObj;

public float dist;

public float distMax;

public float distMin;

/// <summary>
/// Chooses both the attack (0 combo, 1 kiblast, 2 dash, 3 especial) and the movement profile used
/// in FixedUpdate.
/// </summary>
public int randomattack;

public LayerMask layermask;

/// <summary>
/// Each sweep in FixedUpdate turns the ray by this 5-degree yaw per step, so 11 rays fan across 50
/// degrees.
/// </summary>
public Quaternion stepAngle;

public CauliflaEnemyAnimatorNew(){
stepAngle = Quaternion.AngleAxis(5, Vector3.up);}

public Vector3 InitialRotaion;

public Vector3 poss;

public Vector3 pointtomove;

public float disttopoint;

public float rot;

public Vector3 posplayer;

public float newdist;

/// <summary>
/// Finds the Player by tag and gives the enemy a random yaw and a random profile. It picks a first
/// wander point within 15 units of the player on x and z, then keeps control off for two seconds.
/// </summary>
public IEnumerator Start (){
Player = GameObject.FindGameObjectWithTag ("Player").transform;
InitialRotaion = transform.eulerAngles;
InitialRotaion.y = Random.Range (0, 360);
transform.eulerAngles = InitialRotaion;
resistencia = resistenciavalue;
destroyedObj.active = false;
dasheffectobj.active = false;
randomattack = Random.Range (0,4);
pointtomove = new Vector3 (Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y , Random.Range (Player.position.z - 15, Player.position.z + 15));
inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
control = false;
yield return new WaitForSeconds (2);
control = true;}

public GameObject [] punchseffects;

public GameObject speedbody;

public int inimigosmortos;

public int hits;

public GameObject groundSmokeSlide;

public GameObject RockCrushHitImpact;

/// <summary>
/// Latch that lets RockCrushHitImpact spawn only once per knockback; it is reset when movetoback
/// finishes.
/// </summary>
public int callrockcrush;

/// <summary>
/// Set on entering DeadZone; the enemy then tumbles with control off until it is destroyed one
/// second later.
/// </summary>
public bool caindo;

public Vector3 caindoRotation;

/// <summary>
/// Stays 0 until the fall starts, then is fixed at 1 (forward tumble) or 2 (backward tumble) so the
/// direction never flips mid-fall.
/// </summary>
public int caidoDirection;

/// <summary>
/// Per step, in order: mirror the timers, handle falling and death, and run the stun and
/// invulnerability timers. Then count down the action timers and run their motion, walk or dodge,
/// start attacks after the wind-up, and turn toward the player.
/// </summary>
public void FixedUpdate (){

bool bo = true;
// These are last step's values, since they are written before any timer is updated; timers needs
// at least 11 entries, and slots 8 and 9 both get movetoback.
GetComponent<EnemyAnimator> ().timers [1] = combotimer;
GetComponent<EnemyAnimator> ().timers [2] = dashtimer;
GetComponent<EnemyAnimator> ().timers [3] = kiblasttimer;
GetComponent<EnemyAnimator> ().timers [4] = especialtimer;
GetComponent<EnemyAnimator> ().timers [5] = scapetimer;
GetComponent<EnemyAnimator> ().timers [6] = recomporresisttimer;
GetComponent<EnemyAnimator> ().timers [7] = dist;
GetComponent<EnemyAnimator> ().timers [8] = movetoback;
GetComponent<EnemyAnimator> ().timers [9] = movetoback;
GetComponent<EnemyAnimator> ().timers [10] = jumpbacktimer;

inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");


// Timers are zeroed and the attacking flag released while control is off, so no action resumes
// when control returns.
if (!control) {
dashtimer = 0;
combotimer = 0;
especialtimer = 0;
scapetimer = 0;
kiblasttimer = 0;
atacando = false;
}

myTransform = transform;

disttopoint = Vector3.Distance (myTransform.position, pointtomove);



if (!caindo) {
// Pins height to the ground level unless falling, so knockback and dashes never lift the body.
transform.position = new Vector3 (transform.position.x , -1.53f , transform.position.z);
}

// Clearing the quaternion's x and z components strips pitch and roll so only yaw remains on the
// ground.
if (!caindo) transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
if (!caindo) transform.rotation  = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

if (caindo){
control = false;
caindoRotation.y = transform.rotation.y;
caindoRotation.z = transform.rotation.z;
// No knockback running, so the fall tips forward and moves ahead at speed.
if (movetoback == 0){
	if (caidoDirection == 0) {caidoDirection = 1;}
	if (caidoDirection == 1){
		float forwardTilt = Mathf.Lerp(transform.eulerAngles.x , caindoRotation.x , Time.deltaTime * speed/2);
		transform.eulerAngles = new Vector3 (forwardTilt , transform.eulerAngles.y , transform.eulerAngles.z);
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}
	
}
// Knockback or death makes it fall backward; forcing movetoback to 1 keeps this branch selected
// and keeps the knockback slide going.
if (movetoback > 0 || destroyed == bo){
	if (caidoDirection == 0) {caidoDirection = 2;}
	if (caidoDirection == 2){
		movetoback = 1;
		float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x , -caindoRotation.x , Time.deltaTime * speed/2);
		transform.eulerAngles = new Vector3 (backwardTilt , transform.eulerAngles.y , transform.eulerAngles.z);
		transform.Translate(Vector3.back * Time.deltaTime * speed);
	}
	
}

}



// Start of the ray fan; the sweeps below rotate this copy in place.
Vector3 forward = targetray.forward;

RaycastHit hit = new RaycastHit();

if (vida <= 0){
MenosVida();
destroyed = true;
}
if (destroyed == true){
control = false;
destroyedObj.active = true;
// A destroyed enemy keeps sliding backward each step, and dist is zeroed so no range check passes.
transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
dist = 0;
}
// On reaching within 10 units of the wander point, a new one is picked inside a 50-unit sphere
// around the world origin, flattened to the player's height.
if (disttopoint < 10){
pointtomove = Random.insideUnitSphere * 50;
pointtomove.y = Player.position.y;
}

if (destroyed == false){

if (Player != null && recomporresisttimer == 0 && destroyed == false){	
dist = Vector3.Distance (myTransform.position, Player.position);
}

// Stun start: the resistance refills and invulnerability runs alongside the stun.
if (resistencia < 0){
Debug.Log ("aaaaaa");
recomporresisttimer = resistenciacooldown;
resistencia = resistenciavalue;
invuneravel = invunecooldown;

}
if (recomporresisttimer > 0){
recomporresisttimer -= Time.deltaTime;
control = false;
}
// The stun timer has just passed zero. Pick a random heading and escape toward a point 50 units
// along it from the enemy.
if (recomporresisttimer < 0 ){	
transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Random.Range (0, 360), transform.eulerAngles.z);
scapetimer = scapecooldown;
recomporresisttimer = 0;
poss =  transform.position + transform.forward * 50;
control = true;
}
if (invuneravel > 0){
atacando = false;
invuneravel -= Time.deltaTime;
}
if (invuneravel < 0){
invuneravel = 0;
}

if (control){

if (antecipationaction > 0){
antecipationaction -= Time.deltaTime;
}

if (antecipationaction < 0){
antecipationaction = 0;
}


if (inattacktimer > 0){
inattacktimer -= Time.deltaTime;
}

if (inattacktimer < 0){
inattacktimer = 0;
}

// Combo rush: the enemy moves forward and sweeps short rays; the first ray hit starts Punchs and
// ends the sweep.
if (invuneravel == 0 && combotimer > 0){

combotimer -= Time.deltaTime;

int ok = 0;


if (Player != null){
posplayer = Player.position;
}
newdist = Vector3.Distance(this.transform.position, posplayer);
if (ok == 0){
this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
}
for (int i = 0; i < 11; i++)
{


Debug.DrawRay(targetray.position, forward * 1, Color.yellow);

	if (ok == 0){
		if (Physics.Raycast(targetray.position, forward, out hit, 1, layermask)){

		StartCoroutine(Punchs());
			ok = 1;
		}
		        forward = stepAngle * forward;
	}
}

// No ray hit but within 2 units: a small negative timer makes the block below fire Punchs in this
// same step.
if (ok == 0){
if (newdist < 2){

combotimer = -0.1f;
ok = 1;
}
}
}

// A negative combo timer means the rush ran out or got close; Punchs runs once and the timer
// returns to idle.
if (combotimer < 0){

wait = 0;
StartCoroutine(Punchs());
combotimer = 0;

}

if (kiblasttimer > 0){
kiblasttimer -= Time.deltaTime;
}

if (kiblasttimer < 0){
atacando = false;
kiblasttimer = 0;
}


// Dash works like the combo rush but uses dashspeed, rays of length raydist, and AttackPunch as
// the finisher.
if (invuneravel == 0 && dashtimer > 0){

dasheffectobj.active = true;
dashtimer -= Time.deltaTime;
this.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

int ok = 0;


if (Player != null){
posplayer = Player.position;
}
newdist = Vector3.Distance(this.transform.position, posplayer);

for (int i = 0; i < 11; i++)
{


Debug.DrawRay(targetray.position, forward * raydist, Color.green);
		
			
	if (ok == 0){

		if (Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)){

		StartCoroutine(AttackPunch());
			ok = 1;
		}
	}
		        forward = stepAngle * forward;
}

if (ok == 0){
if (newdist < 2){

dashtimer = -0.1f;
ok = 1;
}
}
}

if (dashtimer < 0){

dasheffectobj.active = false;

wait = 0;
StartCoroutine(AttackPunch());
dashtimer = 0;
}

if (especialtimer > 0){

especialtimer -= Time.deltaTime;
}

if (especialtimer < 0){
atacando = false;
especialtimer = 0;
}


if (rodaraocolidirTime > 0){

rodaraocolidirTime -= Time.deltaTime;
}

if (rodaraocolidirTime < 0){

rodaraocolidirTime = 0;
}
if (Berserker > 0){

			invuneravel = 0;

Berserker -= Time.deltaTime;
}


if (Berserker < 0){
Berserker = 0;
}


// Escape only moves and counts down while no other action timer is running, so another action
// pauses it. The Slerp factor Time.deltaTime makes it turn toward poss slowly.
if (scapetimer > 0){
if (combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0){

dasheffectobj.active = true;
this.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
Quaternion targetRotationEscape = Quaternion.LookRotation(poss - myTransform.position , this.transform.up * Time.deltaTime);
transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotationEscape , Time.deltaTime);


scapetimer -= Time.deltaTime;
}
}

if (scapetimer < 0){
dasheffectobj.active = false;
scapetimer = 0;
}

// Past 25 units from the origin on x or z, a jump back is cancelled so backing off cannot push the
// enemy farther out.
if (transform.position.x > 25){
jumpbacktimer = 0;
}
if (transform.position.z > 25){
jumpbacktimer = 0;
}
if (transform.position.x < -25){
jumpbacktimer = 0;
}
if (transform.position.z < -25){
jumpbacktimer = 0;
}

if (jumpbacktimer > 0){

jumpbacktimer -= Time.deltaTime;
this.transform.Translate(-Vector3.forward * Time.deltaTime * speed);

}

if (jumpbacktimer < 0){
jumpbacktimer = 0;
}

// The forward push is five times the remaining slide, so it fades as slide counts down. Example:
// slide 1 moves 5 units per second.
if (slide > 0){
if (combotimer == 0 || dashtimer == 0) {
	this.transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
	slide -= Time.deltaTime;
}

}

if (slide < 0){
slide = 0;
atacando = false;
}
}

// A finished wind-up with no attack in progress releases the wait latch so a new wind-up can be
// loaded.
if (atacando == false){
	if (atacipationactiontime <= 0 && wait > 0){
	atacipationactiontime = 0;
	wait = 0;
	}
if (atacipationactiontime <= 0){
atacipationactiontime = 0;
}
}

// Knockback runs outside the control block, so stunned or hit enemies still slide back.
if (movetoback > 0){
movetoback -= Time.deltaTime;
transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

}

// When knockback ends, the animator hit flags clear and the rock-crush latch rearms.
if (movetoback < 0){
movetoback = 0;
GetComponent<EnemyAnimator>().hit = false;
GetComponent<EnemyAnimator>().hit1 = false;
GetComponent<EnemyAnimator>().hitImpact = false;
callrockcrush = 0;
}

// The impact effect spawns once, in the last 0.1 s of a knockback taken while invulnerable, and is
// parented so it moves with the enemy.
if (callrockcrush == 0){
if (invuneravel > 0){
if (movetoback > 0){
	if (movetoback < 0.1f){

callrockcrush = callrockcrush + 1;
GameObject RockCrowshIpact;
RockCrowshIpact = Instantiate(RockCrushHitImpact,this.transform.position,this.transform.rotation);
RockCrowshIpact.transform.parent = transform;


	}
}
}
}



if (control){
if (antecipationaction == 0){
// Profiles 0 and 1 walk toward the wander point while farther than distMin.
if (randomattack == 0 || randomattack == 1){
if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0)
{
this.transform.Translate(Vector3.forward * speed * Time.deltaTime);

Quaternion targetRotationWalk = Quaternion.LookRotation(pointtomove - myTransform.position , this.transform.up * Time.deltaTime);
transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotationWalk , rot * Time.deltaTime);

}
}




if (randomattack == 2 || randomattack == 3){
	int stopmove = 0;
// Profiles 2 and 3, when the player is inside distMin and every action is idle, randomly escape,
// jump back or start a combo.
if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist < distMin 
	&& scapetimer == 0 && jumpbacktimer == 0 && slide == 0
	&& combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0  && stopmove == 0)
{
 // The integer Random.Range excludes its upper bound, so the choice is 0, 1 or 2.
 int acataque = Random.Range (0,3);
Debug.Log (acataque);
	if (acataque == 0){
	scapetimer = scapecooldown;
	antecipationaction = 2;
	}
	if (acataque == 1){
	jumpbacktimer = jumpbackcooldown;
	antecipationaction = 2;
	}
	if (acataque == 2){
	antecipationaction = 2;
	atacando = true;
	Combo();
	}
	stopmove = stopmove + 1;
	Debug.Log (stopmove);
}



// Otherwise profiles 2 and 3 walk toward the wander point like profiles 0 and 1.
if (!atacando && antecipationaction == 0 && invuneravel == 0 && inattacktimer == 0 && dist > distMin 
	&& scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
{
this.transform.Translate(Vector3.forward * speed * Time.deltaTime);

Quaternion targetRotationWalk = Quaternion.LookRotation(pointtomove - myTransform.position , this.transform.up * Time.deltaTime);
transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotationWalk , rot * Time.deltaTime);

}
}

}
}
if (control){
if (antecipationaction == 0){
if (invuneravel == 0 && scapetimer == 0){	
// Profiles 0 and 1 load the wind-up once on entering distMin and mark the attack committed;
// leaving range clears both.
if (atacipationactiontime == 0) {	
	if (randomattack == 0 || randomattack == 1){
	if (dist < distMin) {

	Debug.Log ("area1");
		if (inattacktimer == 0){

			if (wait == 0){
			atacipationactiontime = atacipationactioncooldown[randomattack];
			atacando = true;
			Debug.Log ("area2");
			}
		wait = 1;
Debug.Log ("area3");
		}
	} else {
	wait = 0;
	atacando = false;
	}
	}
}

	if (atacipationactiontime == 0) {	
	if (randomattack == 2 || randomattack == 3){
	// Profiles 2 and 3 wind up only in the 15–20 unit band around the player.
	if (dist > 15 && dist < 20) {

	Debug.Log ("area1");
		if (inattacktimer == 0){

			if (wait == 0){
			atacipationactiontime = atacipationactioncooldown[randomattack];
			atacando = true;
			Debug.Log ("area2");
			}
		wait = 1;
Debug.Log ("area3");
		}
	} else {
	wait = 0;
	atacando = false;
	}
	}
	}
// After the wind-up drops below zero, the attack matching randomattack fires only if no other
// action timer is running. Because the countdown below runs after this check, the attack fires one
// step after the timer crosses zero.
if (atacando && atacipationactiontime < 0 && inattacktimer == 0){
if (randomattack == 0

&& kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0){
Combo();
}
if (randomattack == 1

&& combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0){
StartCoroutine(Kiblast());
}
if (randomattack == 2

&& combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0){
StartCoroutine(Dash());

}
if (randomattack == 3
&& combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0){
StartCoroutine(Especial());
}
atacipationactiontime = 0;

}
}

if (atacipationactiontime > 0){

atacipationactiontime -= Time.deltaTime;
}}}
if (control){

// Facing: profiles 0 and 1 turn toward the player within distMax, and profiles 2 and 3 within 20
// units, unless hit, attacking or escaping.
if (randomattack == 0 || randomattack == 1){
if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0){
	if (dist < distMax){

	Quaternion targetRotationRotateinIdle = new Quaternion();
	if (Player != null){
	targetRotationRotateinIdle = Quaternion.LookRotation(Player.position - myTransform.position , this.transform.up * Time.deltaTime);
		
	}
transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotationRotateinIdle , rotspeed * Time.deltaTime);
	}
}
}


if (randomattack == 2 || randomattack == 3){
if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0){
	if (dist < 20){

	Quaternion targetRotationRotateinIdle = new Quaternion();
	if (Player != null){
	targetRotationRotateinIdle = Quaternion.LookRotation(Player.position - myTransform.position , this.transform.up * Time.deltaTime);
		
	}
transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotationRotateinIdle , rotspeed * Time.deltaTime);
	}
}
}

// During an uncommitted wind-up the enemy also keeps turning toward the player.
if (atacando == false){
if (invuneravel == 0 && rodaraocolidirTime == 0 && scapetimer == 0 && inattacktimer == 0 && atacipationactiontime > 0) {

	Quaternion targetRotationRotateinIdle = new Quaternion();
	if (Player != null){
	targetRotationRotateinIdle = Quaternion.LookRotation(Player.position - myTransform.position , this.transform.up * Time.deltaTime);
		
	}
transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotationRotateinIdle , rotspeed * Time.deltaTime);
}
}
}}

}

public float newpoint;

public GameObject [] hitsquire;

/// <summary>
/// The hits counter works as a debounce: only one damaging trigger is handled until hits is reset
/// to 0 after 0.05 s.
/// </summary>
public IEnumerator OnTriggerEnter(Collider colliderTrigger){

// DeadZone adds one to the stored kill count, starts the fall, and destroys the object after one
// second.
if (colliderTrigger.gameObject.tag  == "DeadZone" && hits < 1){
hits = hits + 1;
			inimigosmortos = inimigosmortos + 1;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			caindo = true;
			Destroy (this.gameObject, 1);
}
// A Fire touch turns the enemy to a random yaw within 50 degrees of hitrot's yaw, then waits
// rodaraocolidirCooldown before reacting again.
if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire"){
rodaraocolidirTime = rodaraocolidirCooldown;
Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
}
// KiBlastStun applies even while invulnerable; it costs resistance only and gives half the normal
// knockback.
if (Berserker == 0 && scapetimer == 0 
	&& hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){
resistencia = resistencia - 1;
hits = hits + 1;	
movetoback = movetobackcooldown[0]/2;
}

if (invuneravel == 0){
	if (Berserker == 0 && scapetimer == 0 
	&& hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
	control = false;
vida = vida - 1;
hits = hits + 1;

GetComponent<EnemyAnimator>().hit1 = true;
control = true;
resistencia = resistencia - 4;
movetoback = movetobackcooldown[0];
GameObject slidesmoke = (GameObject)Instantiate(groundSmokeSlide,this.transform.position,this.transform.rotation);
slidesmoke.transform.parent = this.transform;
}
if (Berserker == 0 && scapetimer == 0 
	&& hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
resistencia = resistencia - 1;
vida = vida - 1;
hits = hits + 1;
GetComponent<EnemyAnimator>().hit = true;
movetoback = movetobackcooldown[0];
}
// ImpulseEspecial also hits through Berserker and escape, cancels every running action, and uses
// the longer knockback.
if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){
dashtimer = 0;
combotimer = 0;
especialtimer = 0;
kiblasttimer = 0;
jumpbacktimer = 0;
scapetimer = 0;
dasheffectobj.active = false;
Berserker = 0;
atacando = false;
resistencia = resistencia - 4;
vida = vida - 1;
hits = hits + 1;
GetComponent<EnemyAnimator>().hitImpact = true;
movetoback = movetobackcooldown[1];
}


}
yield return new WaitForSeconds(0.05f);
hits = 0;
}


/// <summary>
/// Matching inattacktimer to the combo length blocks other decisions for the whole rush.
/// </summary>
public void Combo(){
antecipationaction = 2;
combotimer = combocooldown;
inattacktimer = combotimer;
}

/// <summary>
/// Flashes four punch effects for 0.1 s each after 0.1 s gaps (0.8 s total), waits 0.5 s, then
/// re-rolls the profile and releases the attack. punchseffects needs at least four entries.
/// </summary>
public IEnumerator Punchs(){
combotimer = 0;

int randanim = 0;
GetComponent<EnemyAnimator>().combo = true;
if (control == true){
if (invuneravel == 0){
GameObject combo;
combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
combo.transform.parent = this.transform;
}
}
for (int r = 0 ; r < 4 ; r++) {
speedbody.active = false;
if (r == 0){
	yield return new WaitForSeconds(0.1f);
		punchseffects [r].active = true;

}
if (r == 1){
	yield return new WaitForSeconds(0.1f);
		punchseffects [r].active = true;

}
if (r == 2){
	yield return new WaitForSeconds(0.1f);
		punchseffects [r].active = true;

}
if (r == 3){
	yield return new WaitForSeconds(0.1f);
		punchseffects [r].active = true;

}
yield return new WaitForSeconds(0.1f);
punchseffects [r].active = false;
Debug.Log (randanim);
}


speedbody.active = true;
randomattack = Random.Range (0, 4);

yield return new WaitForSeconds(0.5f);


atacando = false;

GetComponent<EnemyAnimator>().combo = false;

wait = 0;
}

/// <summary>
/// The blast spawns only after waiting the full kiblastcooldown, and only if the enemy still has
/// control and is not invulnerable. Example: a cooldown of 3 spawns it 3 s after the call.
/// </summary>
public IEnumerator Kiblast(){

antecipationaction = antecipationactioncooldown;
kiblasttimer = kiblastcooldown;
inattacktimer = kiblastcooldown;
yield return new WaitForSeconds(kiblastcooldown);
if (control == true){
if (invuneravel == 0){
GameObject kiblast;
kiblast = Instantiate (kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
}
}
randomattack = Random.Range (0, 4);
wait = 0;
}

/// <summary>
/// Berserker covers the special. The object spawns after 1 s, and the animator flag clears after
/// especialcooldown-2 more seconds. Example: a cooldown of 5 clears it 4 s after the call.
/// </summary>
public IEnumerator Especial(){


antecipationaction = antecipationactioncooldown;
GetComponent<EnemyAnimator>().especial = true;
Berserker = Berserkercooldown;
especialtimer = especialcooldown;
inattacktimer = especialcooldown;

yield return new WaitForSeconds(1);
if (control == true){
if (invuneravel == 0){
GameObject especial;
especial = Instantiate (especialObj, target.transform.position, target.transform.rotation) as GameObject;
}
}
yield return new WaitForSeconds(especialcooldown - 2);
randomattack = Random.Range (0, 4);
GetComponent<EnemyAnimator>().especial = false;

wait = 0;
}



/// <summary>
/// After a 1 s lockout the dash timer starts, and FixedUpdate's sweep then ends the dash through
/// AttackPunch.
/// </summary>
public IEnumerator Dash(){



antecipationaction = antecipationactioncooldown + 1;
yield return new WaitForSeconds(1);
Berserker = Berserkercooldown;
dashtimer = dashcooldown;
inattacktimer = dashcooldown;

}
/// <summary>
/// Spawns the dash hit object, holds powerPunch for 0.5 s, then clears the wind-up and effects and
/// re-rolls the profile.
/// </summary>
public IEnumerator AttackPunch(){
antecipationaction = antecipationactioncooldown;

dashtimer = 0;
GetComponent<EnemyAnimator>().powerPunch = true;
if (control == true){
if (invuneravel == 0){
GameObject dash;
dash = Instantiate (dashObj, target.transform.position, target.transform.rotation) as GameObject;
}
}
yield return new WaitForSeconds(0.5f);
GetComponent<EnemyAnimator>().powerPunch = false;
atacipationactiontime = 0;
atacando = false;
wait = 0;
dasheffectobj.active = false;
randomattack = Random.Range (0, 4);
}
public void MenosVida(){

}
public void Main(){

}

}
