/*
 * Runs a player character: it reads cross-platform input, moves and turns the body, and manages
 * health, energy, a timed transformation and several attacks (combo, ki blast, two specials, a
 * dash punch and a reflect). Update runs each frame and only turns button presses into flags,
 * timers and started coroutines. FixedUpdate runs each physics step and counts those timers down,
 * moves the body, toggles effects, and copies the state to CharacterAnimator and PlayerPrefs. The
 * attack coroutines set their timers at once, wait, and then spawn a prefab and take energy.
 * OnTriggerEnter applies damage and knockback according to the tag or name of the collider that
 * enters.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class FreezaPlayerAnimatorGoldenNew : MonoBehaviour
{
    /// <summary>
    /// Gates input and most actions. Start holds it false for 2 s, and FixedUpdate forces it false
    /// while caindo or destroyed.
    /// </summary>
    public bool control;
    /// <summary>
    /// Analog movement in FixedUpdate runs only while this is false. Attack coroutines and
    /// invulnerability clear it.
    /// </summary>
    public bool atacando;

    /// <summary>
    /// FixedUpdate caps this at 6 and writes it to PlayerPrefs "Vida". At 0 or below, the object is
    /// flagged destroyed and removed.
    /// </summary>
    public int vida;

    /// <summary>
    /// Kept in the range 0 to 100. The ki blast needs at least 20, a special needs at least 50, and
    /// a dash needs more than 0.
    /// </summary>
    public float energia;

    /// <summary>
    /// Seconds that energia must stay below 100, with no regeneration running, before regeneration
    /// starts. It resets to 3 each time regeneration starts.
    /// </summary>
    public float delaytocharge;
    /// <summary>
    /// While true, energia regains 7.5 per second. It clears on reaching 100 and whenever a ki
    /// blast or special is fired.
    /// </summary>
    public bool charge;
    //ATAQUES---------------------
    //dashcost kiblastcost speccost
    public int[] gastoEnergy;
    //---------------------
    public Transform Player;
    public Transform myTransform;
    public Animator anim;
    /// <summary>
    /// Invulnerability countdown in seconds. While above 0 it blocks input, damage from triggers,
    /// combo drift and walking. A positive Berserker forces it back to 0 every step.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;

    /// <summary>
    /// Stagger budget. A punch hit takes 4, a ki blast hit 1, a special hit 4. Once it drops below
    /// 0, FixedUpdate refills it to resistenciavalue and grants invunecooldown seconds of
    /// invulnerability.
    /// </summary>
    public int resistencia;
    public int resistenciavalue;
    /// <summary>
    /// Recovery countdown started when resistencia breaks. It is only mirrored to CharacterAnimator
    /// timers[6].
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    public float speed;
    public float rotspeed;
    public float dashspeed;

    public GameObject target;
    public Transform targetray;
    public float raydist;

    //COMBO---------------------
    public float inattacktimer;

    /// <summary>
    /// While above 0 and the body is not invulnerable, the body drifts forward at a third of speed.
    /// </summary>
    public float combotimer;
    public float combocooldown;
    public GameObject comboObj;
    //COMBO---------------------
    //DASH---------------------
    public float dashtimer;
    public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    public GameObject dasheffectobj2;
	/// <summary>
	/// After a dash punch lands, this counts down while the body drifts forward at a third of
	/// speed.
	/// </summary>
	public float afterPP;
	public float afterPPcooldown;
	public GameObject kiblastObj;
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject especialObj;
    public GameObject especialObj2;
    public GameObject[] especialObjAnim;
    public float especialtimer;
    public float especialcooldown;
    //DASH---------------------
    public float movetoback;
    /// <summary>
    /// Knockback durations: index 0 is used for punch and ki blast hits, index 1 for special hits.
    /// </summary>
    public float[] movetobackcooldown;
    /// <summary>
    /// Backward drift speed used during knockback and while destroyed.
    /// </summary>
    public float movetobackforce;

    //SCAPE---------------------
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

    public float Berserker;
    public float Berserkercooldown;

    //SCAPE---------------------
    public bool destroyed;
    public GameObject destroyedObj;

    public float dist, distMax, distMin;
    /// <summary>
    /// Ki blast held flag. It clears on release of the button and whenever energia is below 20.
    /// </summary>
    public bool pressed;
    /// <summary>
    /// Dash held flag. It clears on release, when energia runs out, when a dash punch connects, and
    /// when a special hit lands.
    /// </summary>
    public bool pressed1;
    public int randomattack;

    public LayerMask layermask;
    /// <summary>
    /// A 5 degree turn about the up axis. The dash fan applies it 10 times across 11 rays, so the
    /// fan covers 0 to 50 degrees from targetray's forward.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    /// <summary>
    /// Used by the reflect scan: 20 rays 5 degrees apart, covering 0 to 95 degrees from targetray's
    /// forward.
    /// </summary>
    public Quaternion stepAngle2 = Quaternion.AngleAxis(5, Vector3.up);
    public Vector3 InitialRotaion;
    public Vector3 poss;
    //----
    public Vector3 pointtomove;
    public float disttopoint;
    public float rot;
    public Vector3 posplayer;
    public float newdist;

    public Vector3 movement;

    public GameObject groundeffect;

    public GameObject[] punchseffects;
    public GameObject[] punchseffects1;

    public GameObject speedbody;
    public GameObject speedbody1;

    /// <summary>
    /// True while the stick is off centre and walking is allowed. When the walking gate is closed
    /// it keeps its last value.
    /// </summary>
    public bool pressionaranalogico;

    /// <summary>
    /// Time left on the 0.5 s slide effect that plays after the stick is released.
    /// </summary>
    public float releasetimer;
    /// <summary>
    /// Latch: 0 while the stick is held, 1 once the slide for the current release has been armed,
    /// so each release arms the slide only once.
    /// </summary>
    public int release;

    public GameObject slideeefect;

    /// <summary>
    /// Wind-up before dash movement. A dash press sets it to 0.3 s, and the dash does not move the
    /// body until it reaches 0.
    /// </summary>
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;
	/// <summary>
	/// Window at the start of a special during which the body turns toward the stick. Both specials
	/// set it to 1 s.
	/// </summary>
	public float clossestenemyTime;
	public bool transformado;
	/// <summary>
	/// Set to 10 when transforming and reduced at half the rate of real time, so the form lasts
	/// about 20 s.
	/// </summary>
	public float transformTime;
	public bool transformCharging;
	/// <summary>
	/// Transformation gauge, capped at 100. It fills at 30 per second while charging, so it goes
	/// from empty to full in about 3.3 s.
	/// </summary>
	public float transformEnergia;
	public GameObject TransformEffects;
	public GameObject transformBody;
	/// <summary>
	/// Seconds spent idle without charging. After 10 s it stays at 10, and the gauge then drains at
	/// 15 per second.
	/// </summary>
	public float transformDegreaseDelay;
    public float transformActiveDelay;
    public bool pressed2;
    /// <summary>
    /// Counts trigger hits. A hit is only taken while this is 0, and it resets 0.05 s after each
    /// trigger, so overlapping hits in that window count once.
    /// </summary>
    public int hits;
    public GameObject destroymagia;
    public LayerMask layermask2;
    public GameObject[] attack;
    public float raydist2;
    public GameObject effect;
    public float reflecttime;
    public float reflectcooldown;
    public bool reflect;
    public GameObject[] reflectpoints;
    public GameObject groundSmokeSlide;
    public GameObject RockCrushHitImpact;
    /// <summary>
    /// Latch so that only one RockCrushHitImpact spawns per knockback. It is re-armed when
    /// movetoback ends.
    /// </summary>
    public int callrockcrush;
    /// <summary>
    /// Set by entering a DeadZone trigger. It releases the height lock and drives the fall motion.
    /// </summary>
    public bool caindo;
    public Vector3 caindoRotation;
    /// <summary>
    /// 0 while undecided, 1 for falling forward, 2 for falling backward. It is chosen once, on the
    /// first falling step, and kept after that.
    /// </summary>
    public int caidoDirection;
    /// <summary>
    /// Every lookup runs before the first yield, so it completes in the first frame, before any
    /// Update reads targetray. Only after that does control stay off for 2 s. The inspector must
    /// size punchseffects and punchseffects1 to at least 4 and reflectpoints to at least 3, because
    /// indices are assigned directly.
    /// </summary>
    public IEnumerator Start()
    {
        // GameObject.Find returns null when the name is absent, so a scene without ExCanvas throws
        // here.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
        energia = 100;
        delaytocharge = 3;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animator>();

        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;

        // A body assigned in the inspector is kept. The child lookup is only a fallback.
        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        punchseffects[0] = Player.transform.Find("PunchsFreeza/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsFreeza/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("PunchsFreeza/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsFreeza/PunchL").gameObject;

        // Indices 2 and 3 were found by the same paths as 0 and 1, so switching off 0 and 1 hides
        // all four.
        punchseffects[0].gameObject.SetActive(false);
        punchseffects[1].gameObject.SetActive(false);

        punchseffects1[0] = Player.transform.Find("PunchsFreeza/PunchR1").gameObject;
        punchseffects1[1] = Player.transform.Find("PunchsFreeza/PunchL1").gameObject;
        punchseffects1[2] = Player.transform.Find("PunchsFreeza/PunchR1").gameObject;
        punchseffects1[3] = Player.transform.Find("PunchsFreeza/PunchL1").gameObject;

        punchseffects1[0].gameObject.SetActive(false);
        punchseffects1[1].gameObject.SetActive(false);

        reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
        reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
        reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;

        // Starts with a full stagger budget.
        resistencia = resistenciavalue;

        destroyedObj.SetActive(false);
        dasheffectobj.gameObject.SetActive(false);
        dasheffectobj2.gameObject.SetActive(false);
        slideeefect.gameObject.SetActive(false);
        dashantecipationeffect.gameObject.SetActive(false);
        TransformEffects.gameObject.SetActive(false);

        control = false;

        yield return new WaitForSeconds(2);
        control = true;
    }

    /// <summary>
    /// The animator is fed at the top of the step, before this step's countdowns, so it sees the
    /// timer values left by the previous step.
    /// </summary>
    public void FixedUpdate()
    {
        // ovj is always true, so the later test destroyed == ovj is true exactly when destroyed is
        // set.
        var ovj = true;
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
        GetComponent<CharacterAnimator>().kiblastprecionado = pressed;
        GetComponent<CharacterAnimator>().chargePressionado = transformCharging;
        GetComponent<CharacterAnimator>().transformado = transformado;
        GetComponent<CharacterAnimator>().reflect = reflect;

        // These PlayerPrefs keys are written every physics step, so other code can read the
        // current values from them.
        PlayerPrefs.SetInt("Vida", vida);

        PlayerPrefs.SetFloat("Energia", (float)energia);

        myTransform = transform;

		// Pins the body to a fixed height instead of using gravity. Only falling releases it.
		if (!caindo) {
        	transform.position = new Vector3 (transform.position.x, -1.53f, transform.position.z);
		}
        // Zeroing the z and then the x component of the rotation quaternion leaves only the y and
        // w parts, so the upright yaw is kept.
        transform.rotation = new Quaternion (transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        // During a fall, input is cut and the direction is decided once. With no knockback
        // pending, the body tips and moves forward. With knockback or destruction it moves
        // backward, and movetoback is pinned at 1 so the knockback block further down also keeps
        // pushing it.
        if (caindo) {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;

            if(movetoback == 0){
                if(caidoDirection == 0)
                    caidoDirection = 1;

                if (caidoDirection == 1) {
                    // Each step closes a fraction of the remaining tilt equal to deltaTime times
                    // speed / 2.
                    var forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(forwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }

            if(movetoback > 0 || destroyed == ovj){
                if(caidoDirection == 0)
                    caidoDirection = 2;

                if (caidoDirection == 2) {
                movetoback = 1f;
                    var backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * speed / 2);
                    transform.eulerAngles = new Vector3(backwardTilt, transform.eulerAngles.y, transform.eulerAngles.z);
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }

        Vector3 forward = targetray.transform.forward;
        var hit = new RaycastHit();
        float x = CrossPlatformInputManager.GetAxis("Horizontal");
        float y = CrossPlatformInputManager.GetAxis("Vertical");
        // Only the direction of this vector is used for turning. Its magnitude is sent to animator
        // timers[7].
        movement = new Vector3(x * Time.deltaTime * speed, 0f, y * Time.deltaTime * speed);

        var clossestenemyscript = GetComponent<clossestenemy>();

        // While a reflect is active, the combo timer sent to the animator is overridden with 0.
        if (reflecttime > 0)
        {
            reflecttime -= Time.deltaTime;
            reflect = true;
            GetComponent<CharacterAnimator>().timers[1] = 0;
        }
        if (reflecttime < 0)
        {
            reflecttime = 0;
            reflect = false;
        }

        PlayerPrefs.SetFloat("TransformEnergia", transformEnergia);

        // Example: after spending energy down to 40, regeneration waits 3 s, then gains 7.5 per
        // second, reaching 100 after another 8 s.
        if (!charge && energia < 100) {
            delaytocharge -= Time.deltaTime;

            if (delaytocharge < 0) {
                charge = true;
                delaytocharge = 3;
            }
        }

        if (charge)
            energia += Time.deltaTime * 15 / 2;

        // Clamping to 100 also stops regeneration, so the next spend has to wait out the 3 s delay
        // again.
        if (energia > 100) {
            charge = false;
            energia = 100;
        }

        // Running dry drops the dash hold, which lets the release handling end the dash.
        if (energia < 0) {
            energia = 0;
            pressed1 = false;
        }

        // While vida stays at or below 0, each step starts another MenosVida. The first of these
        // to finish removes the object after 1 s.
        if (vida <= 0) {
            StartCoroutine(MenosVida());
            destroyed = true;
        }

        if (vida >= 6)
            vida = 6;

        // A destroyed body loses control and drifts backward until MenosVida removes it.
        if (destroyed) {
            control = false;
            destroyedObj.SetActive(true);
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (!destroyed) {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // A broken stagger budget refills at once, but the break opens an invulnerability
            // window and a recovery timer.
            if (resistencia < 0) {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
                recomporresisttimer -= Time.deltaTime;

            if (recomporresisttimer < 0)
                recomporresisttimer = 0;

            // Invulnerability also cancels the attacking flag each step.
            if (invuneravel > 0) {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }

            if (invuneravel < 0)
                invuneravel = 0;

            if (afterPP > 0){
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime); 

				afterPP -= Time.deltaTime;
			}

            if (afterPP < 0)
                afterPP = 0;

            if (control) {

                //PODER DE TRANSFORMAÇÃO---------------
                if (transformEnergia > 100)
                    transformEnergia = 100;

                if (transformEnergia < 0)
                    transformEnergia = 0;

                // Transforming needs the gauge at exactly 100 plus more than 1 s of continued
                // holding. The clamps keep it capped at exactly 100, so the equality test holds.
                // Releasing the hold resets the extra second.
                if (!transformado) {
                if (transformCharging) {
                    if(transformEnergia == 100) {
                        transformActiveDelay += Time.deltaTime;

                        if(transformActiveDelay > 1){
                        GetComponent<CharacterAnimator>().chargeRelease = true;
                        transformado = true;
                        transformTime = 10f;
                    StartCoroutine(Transformation());
                    }
                    }
                }
                else
                    transformActiveDelay = 0;
                }

                // Example: from empty, holding for about 3.3 s fills the gauge. About 1 s more of
                // holding then triggers the transformation, roughly 4.3 s in total.
                if (!transformado && transformCharging){                    
                    transformEnergia += Time.deltaTime * 30f;
                    transformDegreaseDelay = 0;
                    TransformEffects.gameObject.SetActive(true);
                }

                // When not charging, the charge aura is hidden. The gauge is only drained after 10
                // s without charging.
                if (!transformado && !transformCharging) {
                    TransformEffects.gameObject.SetActive(false);

                    if (transformEnergia > 0) {
                        transformDegreaseDelay += Time.deltaTime;

                        if (transformDegreaseDelay > 10) {
                            transformDegreaseDelay = 10;
                            transformEnergia -= Time.deltaTime * 15f;
                        }
                    }
                }

                if (!transformado && transformEnergia > 100){
                    transformEnergia = 100;
                }

                if (!transformado)
                    dasheffectobj2.gameObject.SetActive(false);

                // The gauge drains at 5 per second while transformTime drains at 0.5 per second.
                // From 100 and 10, both reach 0 after about 20 s.
                if (transformado) {
					transformTime -= Time.deltaTime / 2;
                    TransformEffects.gameObject.SetActive(false);
					transformEnergia -= Time.deltaTime * 5;
				}

                // End of the form: the gauge and timers are reset and the transformed punch
                // effects are hidden.
                if (transformTime < 0) {
                    transformTime = 0;
                    transformEnergia = 0;
                    transformTime = 0;
                    transformDegreaseDelay = 0;
                    punchseffects1[0].gameObject.SetActive(false);
                    punchseffects1[1].gameObject.SetActive(false);
                    transformado = false;
                }

                if (inattacktimer > 0)
                    inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0)
                    inattacktimer = 0;

                // Combo drift pauses while the body is invulnerable, so a hit freezes the forward
                // push.
                if (invuneravel == 0 && combotimer > 0) {
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
					combotimer -= Time.deltaTime;
				}

                if (combotimer < 0)
                    combotimer = 0;


                // During a ki blast the body faces the stick direction, and clossestenemy is
                // flagged to treat it as special.
                if (kiblasttimer > 0) {
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                    clossestenemyscript.especial = true;
                }

                if (kiblasttimer < 0) {
                    atacando = false;
                    kiblasttimer = 0;
                    clossestenemyscript.especial = false;
                }

                // The wind-up effect shows for as long as the dash anticipation timer runs.
                if (dashantecipationtimer > 0) {
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.gameObject.SetActive(true);
                }

                if (dashantecipationtimer < 0) {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.gameObject.SetActive(false);
                }

                // Dash movement starts only after the wind-up. Each step it drains energy,
                // refreshes Berserker (which keeps invulnerability at 0), moves at dashspeed and
                // casts the 11-ray fan.
                if (invuneravel == 0 && pressed1 && dashtimer > 0 && dashantecipationtimer == 0) {
                    energia -= Time.deltaTime * gastoEnergy[2];

                    Berserker = Berserkercooldown;

                    if (!transformado)
                        dasheffectobj.gameObject.SetActive(true);
                    else
                        dasheffectobj2.gameObject.SetActive(true);

                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                    // once lets only the first ray that hits start AttackPunch in a step, even
                    // when several rays hit.
                    int once = 0;

                    posplayer = Player.position; 
                    newdist = Vector3.Distance(transform.position, posplayer);

                    for (int i = 0; i < 11; i++) {
                        Debug.DrawRay(targetray.position, forward * raydist, Color.green);

						// AttackPunch clears pressed1 and dashtimer, so one hit ends the dash by
						// the next step.
						if (once == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask)) {
							StartCoroutine(AttackPunch());
							once = 1;
						}

						forward = stepAngle * forward;
                    }
                }

                // Letting go of dash forces the timer negative so the reset block below clears the
                // dash state in the same step.
                // It waits while a special runs, which keeps its Berserker.
                if (!pressed1 && especialtimer == 0)
                    dashtimer = -0.1f;

                // Dash teardown: Berserker is cleared, the effect matching the current form is
                // hidden, and the timer returns to 0.
                if (dashtimer < 0) {
                    Berserker = 0;
                    if (!transformado)
                        dasheffectobj.gameObject.SetActive(false);
                    else
                        dasheffectobj2.gameObject.SetActive(false);
                    wait = 0;
                    dashtimer = 0;
                }

                // A special keeps counting down even without stick input. clossestenemyTime only
                // limits how long the body keeps turning toward the stick.
                if (especialtimer > 0) {

                    if(clossestenemyTime < 0) 
                        clossestenemyTime = 0;

                    if(clossestenemyTime > 0){
                        clossestenemyTime -= Time.deltaTime;
                    if (movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation(movement);
                    }



                    especialtimer -= Time.deltaTime;
                    clossestenemyscript.especial = true;
                }

                if (especialtimer < 0) {
                    atacando = false;
                    especialtimer = 0;
                    clossestenemyscript.especial = false;
                }

                // Berserker does not make the body immune to everything. It cancels
                // invulnerability, and OnTriggerEnter ignores punch and ki blast hits while it is
                // positive, but not special hits.
                if (Berserker > 0) {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                    Berserker = 0;

                if (jumpbacktimer > 0) {
                    jumpbacktimer -= Time.deltaTime;
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                    jumpbacktimer = 0;

                // Holding ki blast stops counting once energia falls under the 20 needed to fire.
                if (energia < 20 && pressed == true)
                    pressed = false;
            }
        }

        // Knockback runs outside the control and destroyed checks, so it also moves a falling or
        // destroyed body.
        if (movetoback > 0) {
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        } 

        // The end of knockback clears the animator hit flags and re-arms the rock crush latch.
        if (movetoback < 0) {
            movetoback = 0;
            GetComponent<CharacterAnimator>().hit = false;
            GetComponent<CharacterAnimator>().hit1 = false;
            GetComponent<CharacterAnimator>().hitImpact = false;
            callrockcrush = 0;
        }

        // Only a knockback that broke resistencia (leaving invuneravel above 0) spawns the impact,
        // and only once, in its last 0.1 s. Parenting keeps the impact attached to the body.
        if(callrockcrush==0 && invuneravel > 0 && movetoback > 0 && movetoback < 0.1f){
            callrockcrush++;
            var rockcrush = Instantiate(RockCrushHitImpact, transform.position , transform.rotation);
            rockcrush.transform.parent = transform;
        }

        //--------------------------------
        if (control && !destroyed && atacando == false && invuneravel == 0 && pressed == false && 
            inattacktimer == 0 && dashantecipationtimer == 0 && transformCharging == false) {
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0) {

                pressionaranalogico = true;
                release = 0;

                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            } else
                pressionaranalogico = false;
        }


        // The first step with the stick idle arms a 0.5 s slide. The latch then holds until the
        // stick moves again.
        if (release == 0 && pressionaranalogico == false) {
            releasetimer = 0.5f;
            release = 1;
        }

        // The slide countdown pauses during attacks, so the effect can outlast 0.5 s of real time.
        if(inattacktimer == 0 && releasetimer > 0){
            slideeefect.gameObject.SetActive(true);
                releasetimer -= Time.deltaTime;               
        }

        if(releasetimer < 0){
            slideeefect.gameObject.SetActive(false);
            releasetimer = 0;
        }

        // Turning is done last in the step, so the next step's forward moves follow the stick.
        if (control && !destroyed && invuneravel == 0 && inattacktimer == 0 && movement != Vector3.zero)
            transform.rotation = Quaternion.LookRotation(movement);
    }

    /// <summary>
    /// Button edges such as GetButtonDown are only reliable per frame, so Update records them and
    /// FixedUpdate acts on them.
    /// </summary>
    public void Update()
    {
      var forward = targetray.transform.forward;

        var hit = new RaycastHit();


        // Handled before the control check so that a release during a no-control period still
        // clears the ki blast hold.
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
            pressed = false;
        // Nothing else responds to input while control is off (the 2 s intro, falling, death).
        if (!control) return;

        // Releasing dash does not depend on the state below, so a dash always ends on release,
        // while control is on.
        if (CrossPlatformInputManager.GetButtonUp("Dash")) {
            dashtimer = -0.1f;
            pressed1 = false;
        }

        if (!destroyed && invuneravel == 0) {

            if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
                pressed = false;

            if (CrossPlatformInputManager.GetButtonUp("Charge")){
                transformCharging = false;
                pressed2 = false;
            }

            if (invuneravel == 0) {
                if (transformCharging == false) {
                    // A fresh press arms the 0.3 s wind-up. The later GetButton check then starts
                    // the dash timer.
                    if (CrossPlatformInputManager.GetButtonDown("Dash")) {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }
                }

                // If dash is no longer held when a dash could start, the stale press is dropped.
                if (dashtimer == 0 && inattacktimer == 0 && energia > 0 && transformCharging == false) {
                    if (CrossPlatformInputManager.GetButton("Dash")) {
                        dashtimer = dashcooldown;
                    } else
                        pressed1 = false;
                }

                // The reflect scan runs before the combo check. A hit sets reflecttime, which
                // keeps the combo below from starting in the same frame.
                if (combotimer == 0) {
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
                        var once = 0;

                        for (int i = 0; i < 20; i++) {
                            Debug.DrawRay(targetray.position, forward * raydist2, Color.green);

                            // Only the first projectile found on layermask2 is reflected per
                            // frame.
                            if (once == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist2, layermask2)) {
                                destroymagia = hit.transform.gameObject;
                                Reflect();
                                once = 1;
                            }

                            forward = stepAngle2 * forward;
                        }
                    }
                }

                if (reflecttime == 0 && dashtimer == 0 && inattacktimer == 0 && combotimer == 0 && transformCharging == false) {
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) {
                        StartCoroutine(Combo());
                    }
                }

                // GetButton means a held key fires again each time kiblasttimer returns to 0,
                // until energia drops below 20. Firing stops regeneration and restarts its delay.
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20 && transformCharging == false) {
                    if (CrossPlatformInputManager.GetButton("Kiblast")) {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                }

                // The special variant follows the form: Especial normally, Especial2 when
                // transformed.
                if (dashtimer == 0 && especialtimer == 0 && inattacktimer == 0 && energia >= 50 && transformCharging == false) {
                    if (CrossPlatformInputManager.GetButtonDown("Especial")) {
                        charge = false;
                        if(!transformado)
                        StartCoroutine(Especial());
                        else
                        StartCoroutine(Especial2());
                    }
                }

                // The press is latched in pressed2. Charging then needs the button to stay held,
                // and it ends on release or on any hit.
                if (transformado == false && dashtimer == 0 && invuneravel == 0 && inattacktimer == 0){
                if (CrossPlatformInputManager.GetButtonDown ("Charge")) {
					pressed2 = true;
				}
                }

				if (transformado == false && dashtimer == 0 && pressed2 && CrossPlatformInputManager.GetButton ("Charge")) {
					transformCharging = true;
				}


                // Debug.Break pauses the player in the Unity editor.
                if (CrossPlatformInputManager.GetButtonDown("Pause")) {
                    Debug.Break();
                }
            }
        }
    }

    /// <summary>
    /// Written as a coroutine so that the hit counter can be reset 0.05 s after the trigger.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // A dead zone starts the fall and removes the object 1 s later, whatever its health.
        if(colliderTrigger.gameObject.tag == "DeadZone"){
            StartCoroutine(MenosVida());
            caindo = true;
        }

        // Each fruit adds 2 health, and FixedUpdate caps the total at 6.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") {
            vida += 2;
        }

        if (invuneravel == 0) {
            // A punch hit needs no Berserker and no escape timer. The ground effect spawns only
            // when resistencia was already at 0 or below before this hit.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy") {
                control = false;
                combotimer = 0;

                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());

                vida -= 1;
                hits ++;
                transformCharging = false;
                pressed2 = false;
                GetComponent<CharacterAnimator>().hit1 = true;
                control = true;
                resistencia -= 4;
                // The knockback length comes from movetobackcooldown[0]. FixedUpdate drives the
                // actual motion.
                movetoback = movetobackcooldown[0];
                Instantiate(groundSmokeSlide, transform.position , transform.rotation);
            }

            // A ki blast hit staggers less (1 point) but uses the same knockback length as a
            // punch.
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy") {

                if (resistencia <= 0)
                    StartCoroutine(Groundeffect());

                resistencia -= 1;
                vida -= 1;
                hits ++;
                transformCharging = false;
                pressed2 = false;
                GetComponent<CharacterAnimator>().hit = true;
                movetoback = movetobackcooldown[0];
            }

            // A special hit ignores Berserker and the escape timer, and cancels every running
            // action timer and hold. Unlike the other hits, it spawns the ground effect when
            // resistencia is still above 0.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy") {
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;

                pressed = false;
                pressed1 = false;
                if (!transformado)
                dasheffectobj.gameObject.SetActive(false);
                else
                dasheffectobj2.gameObject.SetActive(false);
                
                transformCharging = false;
                pressed2 = false;
                Berserker = 0;

                if (resistencia > 0)
                    StartCoroutine(Groundeffect());

				resistencia -= 4;
                vida -= 1;
                hits += 1;
                GetComponent<CharacterAnimator>().hitImpact = true;
                // Special hits use the longer entry of the knockback table.
                movetoback = movetobackcooldown[1];
            }
        }
        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    /// <summary>
    /// Sets combotimer and inattacktimer to the same cooldown, which blocks movement and other
    /// attacks and drives the forward drift. It then plays four punches. Example: each punch waits
    /// 0.1 s, shows effect i and hides it 0.1 s later, so the four take 0.8 s, followed by a 0.5 s
    /// tail.
    /// </summary>
    public IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;
        var randanim = 0;

        // The combo prefab is parented to the body so that it follows the drift.
        if (control && invuneravel == 0) {
            var combo = Instantiate(comboObj, transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }
        for (int i = 0; i < 4; i++) {

            // Checked on each of the four punches. A hit or destruction mid-combo skips the
            // remaining punches, but the tail still runs.
            if (!destroyed && invuneravel == 0) {

                speedbody.gameObject.SetActive(false);
                speedbody1.gameObject.SetActive(false);
				
				if(i == 0) {
                    yield return new WaitForSeconds(0.1f);

                    if (!transformado)
                        punchseffects[i].gameObject.SetActive(true);
                    if (transformado)
                        punchseffects1[i].gameObject.SetActive(true);

                }

                if(i == 1) {
                    yield return new WaitForSeconds(0.1f);

                    if (!transformado)
                    punchseffects[i].gameObject.SetActive(true);
                    if (transformado)
                    punchseffects1[i].gameObject.SetActive(true);
                }

                if(i == 2) {
                    yield return new WaitForSeconds(0.1f);

                    if (!transformado)
                    punchseffects[i].gameObject.SetActive(true);
                    if (transformado)
                    punchseffects1[i].gameObject.SetActive(true);
                }

                if(i == 3) {
                    yield return new WaitForSeconds(0.1f);

                    if (!transformado)
                    punchseffects[i].gameObject.SetActive(true);
                    if (transformado)
                    punchseffects1[i].gameObject.SetActive(true);
                }

                yield return new WaitForSeconds(0.1f);
                if (!transformado)
                    punchseffects[i].gameObject.SetActive(false);
                if (transformado)
                    punchseffects1[i].gameObject.SetActive(false);

                Debug.Log(randanim);

            }
        }
        // The body shown again matches the form at the end of the combo, even if the form changed
        // during it.
        if (!transformado) {
            speedbody.gameObject.SetActive(true);
            speedbody1.gameObject.SetActive(false);
        }

        if (transformado) {
        speedbody1.gameObject.SetActive(true);
        speedbody.gameObject.SetActive(false);
        }
        
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Clears combotimer, spawns comboObj at the target, then waits four 0.2 s steps and 0.5 s
    /// before clearing atacando.
    /// </summary>
    public IEnumerator Punchs()
    {
        combotimer = 0;
        var randanim = 0;

        if (control && invuneravel == 0) {
            var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }

        var i = 0;
        while (i < 4) {
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0, 4);
            i++;
        }
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;
    }

    /// <summary>
    /// Both timers are set to the full cooldown before waiting. The shot spawns, and its energy is
    /// charged, only if control is on and the body is not invulnerable when the wait ends.
    /// </summary>
    public IEnumerator Kiblast()
    {
        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        if (control && invuneravel == 0) {
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// Berserker starts at once, so the 0.3 s wind-up already ignores punch and ki blast hits.
    /// Energy is only spent if the projectile actually spawns.
    /// </summary>
    public IEnumerator Especial()
    {
        clossestenemyTime = 1;
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(0.3f);

        if (control && invuneravel == 0) {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    /// <summary>
    /// The transformed special shows its animation object during a 1 s wind-up and hides it
    /// afterward, whether or not the shot spawned.
    /// </summary>
    public IEnumerator Especial2()
    {
        clossestenemyTime = 1;
        especialObjAnim[0].gameObject.SetActive(true);
        Berserker = Berserkercooldown;
        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(1);

        if (control && invuneravel == 0) {
            exCanvas.ExActive();
            Instantiate(especialObj2, target.transform.position, target.transform.rotation);
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        especialObjAnim[0].gameObject.SetActive(false);
        wait = 0;
    }

    /// <summary>
    /// After 1 s, sets Berserker and both dash timers to their cooldowns.
    /// </summary>
    public IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /// <summary>
    /// Ends the dash at once by clearing pressed1 and dashtimer. afterPP then gives a short forward
    /// drift, and the animator's powerPunch flag is held for 0.5 s.
    /// </summary>
    public IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;
        GetComponent<CharacterAnimator>().powerPunch = true;

        if (control && invuneravel == 0)
            Instantiate(dashObj, transform.position, target.transform.rotation);
		
        afterPP = afterPPcooldown;
		
		yield return new WaitForSeconds(0.5f);

        GetComponent<CharacterAnimator>().powerPunch = false;
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        // The dash effect matching the current form is hidden when the punch ends.
        if (!transformado)
        dasheffectobj.gameObject.SetActive(false);
        else
        dasheffectobj2.gameObject.SetActive(false);
        randomattack = Random.Range(0, 4);
    }

    /// <summary>
    /// Shared by death and dead zones: removes this object 1 s after being started.
    /// </summary>
    public IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }

    /// <summary>
    /// The ground effect appears 1 s after the hit, at the body's position at that later time.
    /// </summary>
    public IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

    /// <summary>
    /// Turns on the transformed body and TransformationControl, and pulses the animator's
    /// chargeRelease flag for 0.3 s.
    /// </summary>
    public IEnumerator Transformation() {
        speedbody1.gameObject.SetActive(true);
        GetComponent<TransformationControl>().enabled = true;
		yield return new WaitForSeconds(0.3f);
        GetComponent<CharacterAnimator>().chargeRelease = false;
    }

    /// <summary>
    /// Turns the body to face back along the projectile's path, removes the projectile, and spawns
    /// attack[1] at one of the three reflect points.
    /// </summary>
    public void Reflect() {
        reflecttime = reflectcooldown;
        transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
        // The collider is disabled first because Destroy takes effect at the end of the frame.
        destroymagia.GetComponent<BoxCollider>().enabled = false;
        GameObject.Destroy(destroymagia.gameObject);

        // Random.Range with int bounds excludes the upper bound, so this picks 0, 1 or 2, matching
        // the three reflect points.
        int a = Random.Range(0, 3);

        var initattack = Instantiate(attack[1], reflectpoints[a].transform.position, reflectpoints[a].transform.rotation);
    }

    public void Main()
    {
    }
}
