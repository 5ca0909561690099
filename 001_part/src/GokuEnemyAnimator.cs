/*
 * Runs one enemy fighter's AI in FixedUpdate as a set of countdown timers that move or turn the
 * enemy, and when a timer drops below zero they fire the follow-up action. randomattack picks one
 * of four attacks: 0 and 1 close to distMin for a combo or ki blast, while 2 and 3 hold at 15–20
 * units for a dash or special, or escape, jump back or combo when too close. The attack coroutines
 * set timers, spawn prefabs, then draw a new randomattack and clear wait. OnTriggerEnter applies
 * hits by collider name, and when resistencia falls below zero the enemy is stunned, made
 * invulnerable, then escapes on a random heading. The timers are copied into EnemyAnimator.timers,
 * and the kill count is shared through the PlayerPrefs key "InimigosMortos".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GokuEnemyAnimator : MonoBehaviour {

	IEnumerator Start () {
		// Needs an object tagged "Player" in the scene; the enemy also starts on a random yaw.
		Player = GameObject.FindGameObjectWithTag("Player").transform; 
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;

		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);

		// The integer overload excludes the maximum, so randomattack is 0, 1, 2 or 3.
		randomattack = Random.Range( 0,4 );

		// The first wander point lies in a 30×30 square around the player: a player at (10, 0, -5)
		// gives x in [-5, 25] and z in [-20, 10].
		pointtomove = new Vector3( Random.Range( Player.position.x -15 , Player.position.x + 15) , Player.position.y , Random.Range( Player.position.z -15 , Player.position.z + 15) );

		inimigosmortos = 	PlayerPrefs.GetInt("InimigosMortos");

		control = false;
		// For the first 2 seconds control is false, so FixedUpdate keeps the attack timers at zero
		// and no AI branch runs.
		yield return new WaitForSeconds ( 2 );
		control = true;
	}

	void FixedUpdate () {
		// EnemyAnimator.timers must hold at least 11 entries; index 7 carries the player distance
		// rather than a timer.
		GetComponent<EnemyAnimator>().timers[1] = combotimer;
		GetComponent<EnemyAnimator>().timers[2] = dashtimer;
		GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
		GetComponent<EnemyAnimator>().timers[4] = especialtimer;
		GetComponent<EnemyAnimator>().timers[5] = scapetimer;
		GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
		GetComponent<EnemyAnimator>().timers[7] = dist;

		GetComponent<EnemyAnimator>().timers[8] = movetoback;

		GetComponent<EnemyAnimator>().timers[9] = movetoback;
		GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;
		inimigosmortos = 	PlayerPrefs.GetInt("InimigosMortos");

		// While control is off, every attack timer and atacando are reset, so stuns and the start
		// delay cancel any attack in progress.
		if( !control )
		{
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;

				disttopoint = Vector3.Distance( myTransform.position , pointtomove);

		// The height is pinned to -1.53 every step, so translations never lift or sink the enemy.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;

		// Zeroing the quaternion's x and z parts leaves only its y and w parts, keeping the enemy
		// upright.
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;

		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;

		// FORWAD is the ray direction for the combo and dash sweeps; stepAngle turns it 5° about
		// the up axis per step, so 11 rays cover 0° to 50° to one side.
		var FORWAD = targetray.forward;
				RaycastHit hit;

		// Once destroyed, the block below runs every step: control stays off and the body drifts
		// backward at movetobackforce.
		if( vida <= 0 )
		{
		MenosVida();
			destroyed = true;
		}

		if( destroyed )
		{
			control = false;
			destroyedObj.SetActive(true);
			transform.Translate( -Vector3.forward * movetobackforce * Time.deltaTime );
			dist =0;
		}

		// Within 10 units of the wander point, a new one is drawn inside a radius of 50 around the
		// world origin, not the player, at the player's height.
		if( disttopoint < 10 )
		{
		pointtomove = Random.insideUnitSphere *50;
		pointtomove.y = Player.position.y;
		}

		if( !destroyed )
		{
		// During stun recovery dist keeps its last value.
		if(Player != null &&  recomporresisttimer == 0 && !destroyed)
		dist = Vector3.Distance( myTransform.position  , Player.position);

		// With resistenciavalue 5, two ImpulsePunch hits (-4 each) bring resistencia to -3, which
		// starts a stun of resistenciacooldown and invulnerability of invunecooldown.
		if( resistencia < 0 )
		{
		Debug.Log("aaaaaa");
		recomporresisttimer = resistenciacooldown;
		resistencia = resistenciavalue;
		invuneravel = invunecooldown;
		}

			// Stun forces control off each step until the timer passes below zero, which triggers
			// the escape below.
			if( recomporresisttimer > 0 ){ recomporresisttimer -= Time.deltaTime;
			control = false;
			}

		if(  recomporresisttimer < 0 ){

		Vector3 angles = transform.eulerAngles;
		angles.y = Random.Range(0,360);

		transform.eulerAngles = angles;

		scapetimer = scapecooldown;
		recomporresisttimer =0;

		// poss is the point 50 units ahead along the new facing, and the escape steers toward it.
		// Facing +z from the origin, for example, gives the point (0, 0, 50).
		poss = transform.position + transform.forward * 50;
		control = true;
		}

		// Invulnerability also holds atacando false, so no attack starts until it reaches zero.
		if( invuneravel > 0 ){ 
			atacando = false;
			invuneravel -=Time.deltaTime;
		}

		if( invuneravel < 0 )
		invuneravel = 0;

		if( control )
		{

		if( antecipationaction > 0 ) antecipationaction -= Time.deltaTime;
		if( antecipationaction < 0 ) antecipationaction = 0;	

		if( inattacktimer > 0 ) inattacktimer -= Time.deltaTime;
		if( inattacktimer < 0 ) inattacktimer = 0;	

//SOCO COMBO
		if( invuneravel == 0 )
		{
		// Combo approach: the enemy walks forward and sweeps its 1-unit rays; the first hit on
		// layermask starts Punchs, which zeroes combotimer and ends the approach.
		if( combotimer > 0 ){ combotimer -= Time.deltaTime;

		var combo = 0;

		if(Player != null)	
		posplayer = Player.position;

		newdist = Vector3.Distance( transform.position , posplayer);

		if( combo == 0 )
		transform.Translate( Vector3.forward * Time.deltaTime * speed);

		for( var pivo =0 ; pivo < 11; pivo++)
		{

		Debug.DrawRay(targetray.position, FORWAD *1 , Color.yellow  );	
			if( combo == 0 )
			{
		if( Physics.Raycast( targetray.position, FORWAD, out hit ,1, layermask) )
		{
			StartCoroutine( Punchs() );
			combo = 1;
		}
		FORWAD = stepAngle * FORWAD;
			}

		}

	// With no ray hit but the player within 2 units, -0.1 makes the check below start Punchs in
	// this same step.
	if( combo == 0 && newdist < 2 )
	{
		combotimer = -0.1f;
		combo = 1;
	}

	}
		}

		// Reached either by that shortcut or by the countdown running out with no hit, so a combo
		// always ends in Punchs.
		if( combotimer < 0 ){ 
			wait = 0;
			StartCoroutine( Punchs() );
			combotimer = 0; }

//ATAQUE KIBLAST
		if( kiblasttimer > 0 ) kiblasttimer -= Time.deltaTime;
		if( kiblasttimer < 0 ){ 
			atacando = false;
			kiblasttimer = 0; }

//DASH
		if( invuneravel  == 0 )
		{
		// Dash works like the combo approach but at dashspeed with rays of raydist, and it ends in
		// AttackPunch.
		if( dashtimer > 0 ){ dashtimer -= Time.deltaTime;
			dasheffectobj.SetActive(true);
			transform.Translate( Vector3.forward * Time.deltaTime * dashspeed);

			var dash = 0;

			if(Player != null)	
			posplayer = Player.position;

			newdist = Vector3.Distance( transform.position , posplayer);

			for( var pivo =0 ; pivo < 11; pivo++)
			{

		Debug.DrawRay(targetray.position, FORWAD * raydist , Color.green  );	
			if( dash == 0 )
			{
		if( Physics.Raycast( targetray.position, FORWAD, out hit , raydist, layermask) )
		{
			StartCoroutine( AttackPunch() );
			dash = 1;
		}
			}
		FORWAD = stepAngle * FORWAD;

		}

if( dash == 0 && newdist < 2 )
{
	dashtimer = -0.1f;
	dash = 1;
}

		}
		}

		if( dashtimer < 0 ){ 
			dasheffectobj.SetActive(false);
			wait = 0;
			StartCoroutine( AttackPunch() );
			dashtimer = 0; }

//ATAQUE ESPECIAL
		if( especialtimer > 0 ) especialtimer -= Time.deltaTime;
		if( especialtimer < 0 ){ 
			atacando = false;
			especialtimer = 0; }

//TIMER COLISAO RODAR PARA LADO OPOSTO
		if( rodaraocolidirTime > 0 ) rodaraocolidirTime -= Time.deltaTime;
	
		if( rodaraocolidirTime < 0 ) rodaraocolidirTime = 0;

//Berserker
	if( Berserker > 0 ){ 
		invuneravel = 0;
		Berserker -= Time.deltaTime;}

	if( Berserker < 0 ) Berserker = 0;

//SCAPE

if( scapetimer > 0 )
{
// Escape runs forward at dashspeed while turning toward poss with a slerp factor of
// Time.deltaTime.
dasheffectobj.SetActive(true);
			transform.Translate( Vector3.forward * Time.deltaTime * dashspeed);
	Quaternion rotacaoparaleftright = Quaternion.LookRotation( poss - myTransform.position , transform.up * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( myTransform.rotation , rotacaoparaleftright, Time.deltaTime ); 
	scapetimer -= Time.deltaTime;
}

		if( scapetimer < 0 )
		{dasheffectobj.SetActive(false);
			scapetimer = 0;}

//JUMPBACK
if(transform.position.x > 25 )
jumpbacktimer = 0;

if(transform.position.z > 25 )
jumpbacktimer = 0;

if(transform.position.x < -25 )
jumpbacktimer = 0;

if(transform.position.z < -25 )
jumpbacktimer = 0;

				// Outside ±25 on x or z the checks above cancel any jump back, so backing away
				// stops at that bound.
				if( jumpbacktimer > 0 )
		{
			jumpbacktimer -= Time.deltaTime;
	
   	transform.Translate( -Vector3.forward * Time.deltaTime * speed);
		}

		if( jumpbacktimer < 0 )
		jumpbacktimer =0;

//SLIDE
		if( slide > 0 )if( combotimer == 0 || dashtimer == 0)
		{
			// Slide speed is slide × 5 and fades as slide counts down: slide 0.4 starts at 2 units
			// per second.
			transform.Translate( Vector3.forward * Time.deltaTime * slide * 5);
		slide -= Time.deltaTime;
		}

		if( slide < 0 ){ 
		slide = 0;
		atacando = false;}

		}

//FISICA MOVEMENTO

		if( !atacando && atacipationactiontime <=0 && wait >0  ){
			// wait clears only with no attack running and no wind-up left, which lets FOCO start a
			// new wind-up.
			atacipationactiontime = 0;
			wait = 0;
		}

		// Knockback drives the enemy backward; when it ends, the hit flags on EnemyAnimator are
		// cleared.
		if( movetoback > 0 ){
			movetoback -= Time.deltaTime;
			
			transform.Translate( -Vector3.forward * movetobackforce *Time.deltaTime  );
		}

		if(movetoback < 0 ){ movetoback =0;
		GetComponent<EnemyAnimator>().hit = false;
		GetComponent<EnemyAnimator>().hit1 = false;
		GetComponent<EnemyAnimator>().hitImpact = false;
		}

//MOVEMENTO
		if( control && antecipationaction == 0)
		{

		// Attack types 0 and 1 walk toward the wander point until the player is within distMin.
		if( randomattack == 0 || randomattack == 1)
		if( !atacando && invuneravel == 0 && inattacktimer == 0  && dist > distMin && scapetimer == 0 && slide == 0)
		{
transform.Translate( Vector3.forward * speed * Time.deltaTime);
	Quaternion rotacao = Quaternion.LookRotation( pointtomove - myTransform.position , transform.up * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( myTransform.rotation , rotacao, rot * Time.deltaTime );
		}

		if( randomattack == 2 || randomattack == 3)
		{
			if( !atacando && invuneravel == 0 && inattacktimer == 0  && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
			{
			
			// Gives 0, 1 or 2: escape, jump back or a combo after a 1 s delay.
			var randoscape = Random.Range( 0, 3 );
			Debug.Log(randoscape);
			if( randoscape == 0 )
			scapetimer = scapecooldown;

			if( randoscape == 1 )
			jumpbacktimer = jumpbackcooldown;

			if( randoscape == 2 )
			{
			StartCoroutine( Combo() );
			atacando = true;
			}	
			}

		if( !atacando && invuneravel == 0 && inattacktimer == 0  && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
		{
		transform.Translate( Vector3.forward * speed * Time.deltaTime);
	Quaternion rotacaoz = Quaternion.LookRotation( pointtomove - myTransform.position , transform.up * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( myTransform.rotation , rotacaoz, rot * Time.deltaTime );
		}
		}

		}

		if( control && antecipationaction == 0)
		{
//FOCO
		if( invuneravel == 0 && scapetimer == 0 )
		{

		if( randomattack == 0 || randomattack == 1)
		if( dist < distMin && inattacktimer == 0 )
		{

		if( wait == 0 )
		{
		// wait makes the wind-up start once; atacipationactioncooldown needs at least four
		// entries, indexed by randomattack.
		atacipationactiontime = atacipationactioncooldown[randomattack];
		atacando = true;
		}
		wait = 1;
		}

		if( randomattack == 2 || randomattack == 3) 
			if( dist > 15 &&  dist < 20  && inattacktimer == 0 )
			{

		if( wait == 0 )
		{
		atacipationactiontime = atacipationactioncooldown[randomattack];
		atacando = true;
		}
		wait = 1;
			}

//ATAQUES

		if( atacando && atacipationactiontime < 0 )
		{
		// The attack fires once the wind-up counted down below passes zero, and only if that
		// attack's own timer is idle; the reset below keeps it from firing again.
		if( randomattack == 0 && combotimer == 0 )
		StartCoroutine( Combo() );

		if( randomattack == 1 && kiblasttimer == 0 )
		StartCoroutine( Kiblast() );

		if( randomattack == 2 && dashtimer == 0 )
		StartCoroutine( Dash() );

		if( randomattack == 3 && especialtimer == 0 )
		StartCoroutine( Especial() );

		atacipationactiontime = 0;

		}

		}

		if( atacipationactiontime > 0 )
		atacipationactiontime -= Time.deltaTime;
		}

//ROTACAO
		if( control )
		{

		// Attack types 0 and 1 turn to face the player within distMax, types 2 and 3 within 20,
		// and only while no attack or escape timer runs.
		if( randomattack == 0 || randomattack == 1)
		if( invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)
		{

		Quaternion rotacao = default(Quaternion);
		if( Player != null )
		rotacao = Quaternion.LookRotation( Player.position - myTransform.position , transform.up * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( myTransform.rotation , rotacao, rotspeed * Time.deltaTime ); 
		}

		if( randomattack == 2 || randomattack == 3)
		if( invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20)
		{

		Quaternion rotaca = default(Quaternion);
		if( Player != null )
		rotaca = Quaternion.LookRotation( Player.position - myTransform.position , transform.up * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( myTransform.rotation , rotaca, rotspeed * Time.deltaTime ); 
		}

		// During a wind-up the enemy also keeps turning toward the player.
		if( !atacando && invuneravel ==0 && rodaraocolidirTime == 0 && inattacktimer == 0 )
		{
		if( atacipationactiontime > 0 )
		{
		Quaternion rotacaor = default(Quaternion);
		if( Player != null )
		rotacaor = Quaternion.LookRotation( Player.position - myTransform.position , transform.up * Time.deltaTime );
				transform.rotation = Quaternion.Slerp( myTransform.rotation , rotacaor, rotspeed * Time.deltaTime ); 
		}
		}

		}
		}
	}

//ATAQUES ESPECIFICOS
	IEnumerator OnTriggerEnter( Collider colliderTrigger ){
		// Unity runs OnTriggerEnter as a coroutine; hitsAtEntry lets the delayed reset at the end
		// clear hits only when this call raised it.
		int hitsAtEntry = hits;

//PARA LADO OPOSTO QUANDO COLIDE
		if( colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted  )
		{
			// deadZoneCounted makes the kill count rise only once, even if more DeadZone contacts
			// arrive before the one-second Destroy.
			deadZoneCounted = true;
			hits ++;
			inimigosmortos ++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy( this.gameObject , 1 );
		}
		
		if(  rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire" ){
		// The new yaw lies within 50° either side of the heading toward the world origin;
		// rodaraocolidirTime blocks repeats until it runs down.
		rodaraocolidirTime = rodaraocolidirCooldown;
		var hitrot = Quaternion.LookRotation( -transform.position, colliderTrigger.transform.position );
		transform.rotation = Quaternion.Euler(
      transform.rotation.x, 
      Random.Range( hitrot.eulerAngles.y - 50   , hitrot.eulerAngles.y + 50 ) , 
      transform.rotation.z
    );
    	}

//colisao golpes
    if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun" )
    {
    	// A stun shot costs only resistencia, not vida, and pushes back for half of the first
    	// knockback duration.
    	resistencia --;
    	hits ++;
    	movetoback = movetobackcooldown[0]/2;
    }

    if( invuneravel == 0)
    {
//SOCO IMPULSE
    if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch" )
    {
    	// The enemy is frozen for 1 s before resistencia drops and knockback starts, and hits
    	// stays raised for that whole time, so other hits are ignored.
    	control = false;

    	this.vida -= 1;

    	hits ++;

    	GetComponent<EnemyAnimator>().hit1 = true;

    	yield return new WaitForSeconds ( 1 );

    	control =true;

    	resistencia -= 4;
    	movetoback = movetobackcooldown[0];

    }

//BALL IMPULSE

    if( Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast" )
    {
    	resistencia --;
    	this.vida -=1;
    	hits ++;
  GetComponent<EnemyAnimator>().hit =true;
    	movetoback = movetobackcooldown[0];

    }

//ESPECIAL IMPULSE
    if(  hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial" )
    {
    	// This hit ignores Berserker and escape, cancels every attack and effect, and uses the
    	// second knockback duration, so movetobackcooldown needs two entries.
    	dashtimer =0;
    	combotimer =0;
    	especialtimer =0;
    	kiblasttimer =0;

    	scapetimer =0;
    	dasheffectobj.SetActive(false);

    	Berserker =0;
    	atacando = false;

    	resistencia -= 4;
    	this.vida -=1;
    	hits ++;
    	GetComponent<EnemyAnimator>().hitImpact = true;
    	movetoback = movetobackcooldown[1];

    }

    }

    	// hits stays nonzero until the call that set it runs this, so one burst of trigger contacts
    	// registers once. After an ImpulsePunch this point comes about 1.05 s later, because that
    	// branch waits 1 s first.
    	yield return new WaitForSeconds ( 0.05f );
    	if (hits > hitsAtEntry) hits = 0;
}

	/// <summary>
	/// After a 1 s delay this arms the combo approach; inattacktimer matches it, so walking and
	/// FOCO pause for its length.
	/// </summary>
	IEnumerator Combo() {
		yield return new WaitForSeconds ( 1 );
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Four punch effects each wait 0.1 s, show for 0.1 s and hide, for 0.8 s in all; after a
	/// further 0.5 s the attack state clears. punchseffects needs at least four entries.
	/// </summary>
	IEnumerator Punchs() {
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo =true;
		int randanim = 0;
		if( control == true && invuneravel == 0)
	{
		// Parenting keeps the spawned combo object moving with the enemy.
		GameObject combo = Instantiate( comboObj , target.transform.position , target.transform.rotation);
		combo.transform.parent = transform;
	}

		for( var r =0 ; r < 4; r++)
		{

		speedbody.SetActive(false);
		
		if( r == 0){
		yield return new WaitForSeconds ( 0.1f );

		punchseffects[r].SetActive(true);
		}
		if( r == 1){
		yield return new WaitForSeconds ( 0.1f );
		punchseffects[r].SetActive(true);
		}
		if( r == 2){
		yield return new WaitForSeconds ( 0.1f );
		punchseffects[r].SetActive(true);
		}
		if( r == 3){
		yield return new WaitForSeconds ( 0.1f );
		punchseffects[r].SetActive(true);
		}
		yield return new WaitForSeconds ( 0.1f );
		punchseffects[r].SetActive(false);
	

		Debug.Log(randanim);
		}
		speedbody.SetActive(true);

		randomattack = Random.Range( 0,4 );
		yield return new WaitForSeconds ( 0.5f );

		atacando = false;
		
		GetComponent<EnemyAnimator>().combo =false;

			wait = 0;
	}
	

	/// <summary>
	/// The ki blast spawns after kiblastcooldown, and only if the enemy is not stunned or
	/// invulnerable by then.
	/// </summary>
	IEnumerator Kiblast() {

		antecipationaction = antecipationactioncooldown;

		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds ( kiblastcooldown );


		if( control == true && invuneravel == 0)
		Instantiate (kiblastObj , target.transform.position , target.transform.rotation);

		randomattack = Random.Range( 0,4 );

			wait = 0;
	}

	/// <summary>
	/// With especialcooldown 3, the special spawns at 1 s and the animation flag clears at 3 s, and
	/// Berserker armour runs from the start.
	/// </summary>
	IEnumerator Especial() {
		antecipationaction = antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial =true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds ( 1 );
		

		if( control == true && invuneravel == 0)

		Instantiate (especialObj , target.transform.position , target.transform.rotation);

		yield return new WaitForSeconds ( especialcooldown-1 );
		randomattack = Random.Range( 0,4 );

		GetComponent<EnemyAnimator>().especial = false;

		wait = 0;
	}

	/// <summary>
	/// After a 1 s delay this arms the dash approach and Berserker armour together.
	/// </summary>
	IEnumerator Dash() {
		antecipationaction = antecipationactioncooldown;

		yield return new WaitForSeconds ( 1 );
		
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	
	}

	/// <summary>
	/// The power punch flag stays on for 0.5 s, after which the attack state clears and a new
	/// attack is drawn.
	/// </summary>
	IEnumerator AttackPunch() {
		antecipationaction = antecipationactioncooldown;

		dashtimer = 0;
		
		GetComponent<EnemyAnimator>().powerPunch = true;

		if( control == true && invuneravel == 0)

		Instantiate (dashObj , target.transform.position , target.transform.rotation);

		yield return new WaitForSeconds ( 0.5f );
		GetComponent<EnemyAnimator>().powerPunch = false;


		atacipationactiontime = 0;
		randomattack = Random.Range( 0,4 );
		atacando = false;
		wait = 0;

		dasheffectobj.SetActive(false);
		
	}

		void MenosVida(){
	}

	/// <summary>
	/// Master switch for AI movement and attacks; off during the start delay, stuns, the
	/// ImpulsePunch freeze and destruction.
	/// </summary>
	public bool control;
	public bool atacando;

	public int vida;
	public Transform Player;

	public Transform myTransform;
	public Animator anim;

	public float invuneravel;
	public float  invunecooldown;
	public int resistencia;
	public int  resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;

	public float speed;
	public float rotspeed;
	public float dashspeed;
	/// <summary>
	/// 5° about the up axis: the angular step between rays in the combo and dash sweeps.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);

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


//COLISAO
	public float movetoback;
	/// <summary>
	/// Index 0 is the normal knockback duration, index 1 the one for the special hit.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	public float atacipationactiontime;
	public float[] atacipationactioncooldown;



	/// <summary>
	/// 1 once a wind-up has been started for the current approach; the attack coroutines set it
	/// back to 0.
	/// </summary>
	public int wait;

	public float antecipationaction;
	public float antecipationactioncooldown;

		public float scapetimer;
	public float scapecooldown;

	public float jumpbacktimer;
	public float jumpbackcooldown;
	public float slide;
	public float slidecooldown;

	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed = false;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	public int randomattack;
	public LayerMask layermask;



	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	/// <summary>
	/// Nonzero blocks the named hits in OnTriggerEnter until that call's delayed reset.
	/// </summary>
	public int hits;
	private bool deadZoneCounted;
}
