/*
 * Drives a character from cross-platform input axes and buttons. Update turns button presses into
 * timers and starts attack coroutines. FixedUpdate counts those timers down, moves and turns the
 * transform, and picks animation clips. OnTriggerEnter applies incoming hits, chosen by the name
 * of the touching collider. Nearly all state lives in public timers that count down and are
 * snapped to exactly 0, because many branches test for == 0. vida falls on hits, and at 0 or below
 * the object is marked destroyed and scene 0 reloads; resistencia falls too, and going below 0
 * starts a knockdown with a spell of invuneravel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerControllerFinal : MonoBehaviour
{
    /// <summary>
    /// Gates the dash, all timer handling in FixedUpdate, movement, turning and object spawning; a
    /// punch hit turns it off for one second.
    /// </summary>
    public bool control = default(bool);
    public bool atacando = default(bool);
    /// <summary>
    /// Written to PlayerPrefs "Vida" every physics tick; at 0 or below FixedUpdate marks the object
    /// destroyed.
    /// </summary>
    public int vida = default(int);
    public Transform Player = default(Transform);
    public Transform myTransform = default(Transform);
    public Animation anim = default(Animation);
    /// <summary>
    /// Seconds of knockdown left. While above 0, Update ignores every button, OnTriggerEnter
    /// ignores every hit, and the hit clips are lifted to a higher animation layer.
    /// </summary>
    public float invuneravel = default(float);
    public float invunecooldown = default(float);
    /// <summary>
    /// Drained by hits (4 per punch or special, 1 per kiblast) and refilled from resistenciavalue;
    /// the knockdown starts only once it goes below 0, not at 0.
    /// </summary>
    public int resistencia = default(int);
    public int resistenciavalue = default(int);
    public float recomporresisttimer = default(float);
    public float resistenciacooldown = default(float);
    public float speed = default(float);
    public float rotspeed = default(float);
    public float dashspeed = default(float);
    public GameObject target = default(GameObject);
    public Transform targetray = default(Transform);
    public float raydist = default(float);
    public float inattacktimer = default(float);
    public float combotimer = default(float);
    public float combocooldown = default(float);
    public GameObject comboObj = default(GameObject);
    public float dashtimer = default(float);
    public float dashcooldown = default(float);
    public GameObject dashObj = default(GameObject);
    public GameObject dasheffectobj = default(GameObject);
    public float afterPP = default(float);
    public float afterPPcooldown = default(float);
    public float kiblasttimer = default(float);
    public float kiblastcooldown = default(float);
    public GameObject kiblastObj = default(GameObject);
    public float especialtimer = default(float);
    public float especialcooldown = default(float);
    public GameObject especialObj = default(GameObject);
    public float movetoback = default(float);
    /// <summary>
    /// OnTriggerEnter reads index 0 for punch and kiblast hits and index 1 for special hits, so the
    /// array needs at least two entries.
    /// </summary>
    public float[] movetobackcooldown = default(float[]);
    public float movetobackforce = default(float);
    public float rodaraocolidirTime = default(float);
    public float rodaraocolidirCooldown = default(float);
    public float atacipationactiontime = default(float);
    public float[] atacipationactioncooldown = default(float[]);
    public int wait = default(int);
    public float scapetimer = default(float);
    public float scapecooldown = default(float);
    public float jumpbacktimer = default(float);
    public float jumpbackcooldown = default(float);
    public float slide = default(float);
    public float slidecooldown = default(float);
    public float Berserker = default(float);
    public float Berserkercooldown = default(float);
    public bool destroyed = default(bool);
    public GameObject destroyedObj = default(GameObject);
    public float dist = default(float);
    public float distMax = default(float);
    public float distMin = default(float);
    /// <summary>
    /// True while the Dash button is held; FixedUpdate only moves the dash while this is true and
    /// dashtimer is above 0.
    /// </summary>
    public bool pressed = default(bool);
    public bool pressed1 = default(bool);
    public System.Int32 randomattack = default(System.Int32);
    public LayerMask layermask = default(LayerMask);
    /// <summary>
    /// Turn step between the rays of the dash sweep.
    /// </summary>
    public Quaternion stepAngle = default(Quaternion);
    public Vector3 InitialRotaion = default(Vector3);
    public Vector3 poss = default(Vector3);
    public Vector3 pointtomove = default(Vector3);
    public float disttopoint = default(float);
    public float rot = default(float);
    public Vector3 posplayer = default(Vector3);
    public float newdist = default(float);
    /// <summary>
    /// Used only for its direction and for checks against Vector3.zero; the actual translation in
    /// FixedUpdate uses speed * Time.deltaTime along the forward axis instead.
    /// </summary>
    public Vector3 movement = default(Vector3);
    public GameObject groundeffect = default(GameObject);

    public PlayerControllerFinal()
    {
        // A 5 degree turn about the vertical axis, applied once per ray, so the 11 rays of the
        // dash sweep fan out from 0 to 50 degrees off targetray.forward.
        stepAngle = Quaternion.AngleAxis(5, Vector3.up);
    }
    
    public virtual void Start()
    {
        // Throws if no object carries the "Player" tag, since .transform is read from the result
        // directly.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        // In legacy Animation, clips on higher layers take weight first. Putting dash_001 at -1
        // lets any other clip override the run, and PowerPunch at 3 sits above the base clips.
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;
    }
    
    public virtual void FixedUpdate()
    {

        // Saves vida every physics tick so other code can read it from PlayerPrefs.
        PlayerPrefs.SetInt("Vida", vida);

        myTransform = transform;

        Vector3 fwd = default(Vector3);
        RaycastHit hit = default(RaycastHit);
        float moveHorizontal = default(float);
        float moveVertical = default(float);
        int x = default(int);
        int i = default(int);

        // Pins the height to a fixed value, so the character never leaves the ground plane
        // whatever a translation does.
        transform.position = new Vector3(transform.position.x, -1.53f, transform.position.z);
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        // Together with the line above, this zeroes the x and z parts of the rotation and keeps
        // only y and w. That leaves a turn about the vertical axis, so the body stays upright.
        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        fwd = targetray.forward;
        hit = new RaycastHit();
        moveHorizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        moveVertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
        // Example: axes (1, 0), deltaTime 0.02 and speed 5 give (0.1, 0, 0), so the character
        // faces +x.
        movement = new Vector3(moveHorizontal * Time.deltaTime * speed, 0, moveVertical * Time.deltaTime * speed);

        // Layer
        if (invuneravel > 0)
        {
            // While knocked down, the hit and fall clips jump to layers 9 and 10 so they win over
            // any attack clip still playing. The else branch puts them back to 0 and dash_001 back
            // to -1.
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
            anim["dash_001"].layer = 10;
        }
        if (invuneravel <= 0)
        {
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
            anim["dash_001"].layer = -1;
        }

        // Morte
        if (vida <= 0)
        {
            // Runs on every tick while vida stays at or below 0, and each run starts another
            // MenosVida; the scene reload comes after two seconds.
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        if (destroyed == true)
        {
            control = false;
            anim.CrossFade("HitImpact");
            destroyedObj.active = true;

            // Once destroyed, control is off for good and the body keeps drifting backwards at
            // movetobackforce until the reload.
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            // Resistencia
            if (resistencia < 0)
            {
                // Starts a knockdown. resistencia is refilled at once, recomporresisttimer runs
                // the fall pose, and invuneravel runs the untouchable span. Example:
                // resistenciavalue 10 drops 10→6→2→-2 over three punches, and the third triggers
                // this.
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
            {
                // Shows caido_001 only while between 3 and 1 seconds of the recovery timer remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                {
                    anim.CrossFade("caido_001");
                }

                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer < 0)
            {
                recomporresisttimer = 0;
            }

            // Invunerabilidade
            if (invuneravel > 0)
            {
                atacando = false;
                anim.Stop("dash_001");

                invuneravel -= Time.deltaTime;
            }
            // Countdowns overshoot below 0 by up to one deltaTime; snapping to 0 is what lets the
            // == 0 checks elsewhere open again.
            if (invuneravel < 0)
            {
                invuneravel = 0;
            }
            // Plays the getting-up clip during the last second of invulnerability.
            if (invuneravel > 0 && invuneravel < 1)
            {
                anim.CrossFade("levantar");
            }

            // Andar apos Punch
            if (afterPP > 0)
            {
                anim.Stop("dash_001");

                // After a PowerPunch the character slides forward at a third of walk speed for
                // afterPPcooldown seconds.
                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP < 0)
            {
                afterPP = 0;
            }

            // Controles
            if (control == true)
            {
                // Timer de Ataques
                if (inattacktimer > 0)
                {
                    inattacktimer -= Time.deltaTime;
                }
                if (inattacktimer < 0)
                {
                    inattacktimer = 0;
                }

                // Combo Timer
                if (invuneravel == 0)
                {
                    // Also drifts forward at a third of speed during a combo, but only when not
                    // knocked down.
                    if (combotimer > 0)
                    {
                        anim.Stop("dash_001");

                        transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                }
                if (combotimer < 0)
                {
                    combotimer = 0;
                }

                // Kiblast Timer
                if (kiblasttimer > 0)
                {
                    // During a kiblast the character can still turn toward the stick but does not
                    // walk, because the movement block needs inattacktimer at 0.
                    if (movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    kiblasttimer -= Time.deltaTime;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // Dash
                if (invuneravel == 0)
                {
                    if (pressed1 == true)
                    {
                        // dashtimer is not counted down here. The dash lasts until the button is
                        // released, which sets -0.1 in Update, or until AttackPunch sets it to 0.
                        // Each dash tick also refreshes Berserker.
                        if (dashtimer > 0)
                        {
                            anim.Stop("pose");

                            Berserker = Berserkercooldown;
                            dasheffectobj.active = true;
                            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                            if (atacando == false)
                            {
                                anim.CrossFade("dash_001");
                            }
                            x = 0;
                            posplayer = Player.position;
                            newdist = Vector3.Distance(transform.position, posplayer);
                            // Casts the 11 rays of the fan on layermask. x keeps AttackPunch to a
                            // single start per tick even when several rays hit, while the
                            // remaining rays are still drawn in the scene view.
                            for (i = 0; i < 11; ++i)
                            {
                                Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
                                if (x == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask))
                                {
                                    anim.Stop("dash_001");
                                    // AttackPunch clears pressed1 and dashtimer right away, so the
                                    // dash stops on the next tick.
                                    StartCoroutine(AttackPunch());
                                    x = 1;
                                }
                                fwd = stepAngle * fwd;
                            }
                        }
                    }
                }
                if (pressed1 == false && especialtimer == 0)
                {
                    // -0.1 marks the dash as ended. The check below then clears Berserker, the
                    // dash effect and wait, and sets dashtimer back to 0. It waits while a
                    // special runs, which keeps its Berserker.
                    dashtimer = -0.1f;
                }
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                // Especial timer
                if (especialtimer > 0)
                {
                    if (movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation(movement);
                    }
                    especialtimer -= Time.deltaTime;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                // Berserker timer
                if (Berserker > 0)
                {
                    // While Berserker runs, any knockdown is cancelled every tick, and
                    // OnTriggerEnter skips punch and kiblast hits; special hits still land and
                    // zero Berserker.
                    invuneravel = 0;

                    Berserker -= Time.deltaTime;
                }

                if (Berserker < 0)
                {
                    Berserker = 0;
                }

                // JumpBack
                if (jumpbacktimer > 0)
                {
                    // Jumps backwards at walk speed for as long as the timer runs.
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack");
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if (jumpbacktimer < 0)
                {
					jumpbacktimer = 0;
                }
            }
        }

        // Move to back
        if (movetoback > 0)
        {
            // Knockback: pushes the body backwards at movetobackforce for the duration
            // OnTriggerEnter set. It runs outside the control check, so it still works while
            // control is off.
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (movetoback < 0)
        {
            movetoback = 0;
        }

        // Movement
        if (control && destroyed == false && atacando == false && invuneravel == 0 && inattacktimer == 0)
        {
            // Walks forward only when no action is running, facing the direction set by the
            // turning block below; after a PowerPunch the run clip is held back until afterPP
            // ends.
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.Stop("pose");
                if (afterPP == 0)
                {
                    anim.CrossFade("dash_001");
                }
            }
        }

        // Rot
        if (control && destroyed == false && invuneravel == 0 && inattacktimer == 0)
        {
            // Turning is allowed even while atacando is set, unlike walking, but not during an
            // attack timer or a knockdown.
            if (movement != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(movement);
            }
        }

        // Pose
        if (movement == Vector3.zero && destroyed == false && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0)
        {
            // Falls back to the idle pose only when the stick is centred and every action timer
            // has reached exactly 0.
            anim.Stop("dash_001");
            anim.CrossFade("pose");
        }
    }
    
    public virtual void Update()
    {

        // Buttons
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            // Release always ends the dash, even while knocked down; the negative value makes
            // FixedUpdate clear the dash effect, Berserker and wait.
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }

        if (invuneravel == 0)
        {
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
            {
                pressed1 = true;
            }
            // Holding Dash while dashtimer is 0 starts a dash; otherwise pressed1 is cleared so a
            // stale press cannot revive one later.
            if (dashtimer == 0)
            {
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                {
                    dashtimer = dashcooldown;
                }
                else
                {
                    pressed1 = false;
                }
            }

            if (combotimer == 0)
            {
                // Combo sets combotimer before its first yield, so holding the button does not
                // start it again on later frames until the timer is back to 0.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
                {
                    StartCoroutine(Combo());
                }
            }
            if (kiblasttimer == 0)
            {
                // Kiblast likewise sets kiblasttimer before its first yield, which blocks repeats
                // while the button stays held.
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    pressed = true;
                    StartCoroutine(Kiblast());
                }
            }
            if (especialtimer == 0)
            {
                if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
                {
                    StartCoroutine(Especial());
                }
            }
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
            {
                // Pauses the editor; this has no effect outside the editor.
                Debug.Break();
            }
        }

    }
    /// <summary>
    /// Written as a coroutine, so the punch branch can wait one second before finishing. Only
    /// collider names "ImpulsePunchEnemy", "ImpulseKiblastEnemy" and "ImpulseEspecialEnemy" have an
    /// effect, and only while not knocked down.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Local to this call, so it starts at 0 on every trigger and guards only the branches of
        // the same call.
        var hits = default(int);

        if (invuneravel == 0)
        {
            if (this.Berserker == 0 && this.scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                // Control is off for one second, which stops movement and all timer handling in
                // FixedUpdate; the clip depends on resistencia before this hit is counted.
                control = false;
                if (resistencia > 0)
                {
                    anim.CrossFade("Hit_001");
                }

                if (resistencia <= 0)
                {
                    anim.CrossFade("caidopreaction");
                    StartCoroutine(Groundeffect());
                }
                vida -= 1;
                hits++;

                // resistencia and the knockback are applied only after this wait, so the knockdown
                // check in FixedUpdate sees the punch a second late.
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            // Kiblast hits do not take control away and cost only 1 resistencia, applied at once.
            if (this.Berserker == 0 && this.scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if (resistencia > 0)
                {
                    anim.CrossFade("Hit");
                }

                if (resistencia <= 0)
                {
                    anim.CrossFade("caidopreaction");
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 1;
                vida -= 1;
                hits++;
                movetoback = movetobackcooldown[0];
            }

            // Special hits ignore Berserker and scapetimer. They cancel every running action and
            // its dash effect and cost 4 resistencia and 2 vida.
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;

                // The impact clip and ground effect play only if resistencia was still above 0
                // before this hit.
                if (resistencia > 0)
                {
                    anim.CrossFade("HitImpact");
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
				vida -= 2;
				hits++;
                movetoback = movetobackcooldown[1];
			}
		}
	}
	/// <summary>
	/// Sets combotimer and inattacktimer to combocooldown first, which blocks walking and new
	/// combos. It then spawns comboObj at target as a child, so it moves with the character.
	/// </summary>
	public virtual IEnumerator Combo()
    {
        combotimer = combocooldown;
        inattacktimer = combotimer;

        var randanim = default(int);

        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }


        // Four strikes 0.2 seconds apart at speed 5. The first is always SocoR because randanim
        // starts at 0, and later ones are drawn from 0 to 3, since Range's upper bound is excluded
        // for ints.
        int r = 0;
        while (r < 4)
        {
            if (randanim == 0)
            {
                anim.Play("SocoR", PlayMode.StopSameLayer);
                anim["SocoR"].speed = 5;
            }
            if (randanim == 1)
            {
                anim.Play("SocoL", PlayMode.StopSameLayer);
                anim["SocoL"].speed = 5;
            }
            if (randanim == 2)
            {
                anim.Play("ChuteR", PlayMode.StopSameLayer);
                anim["ChuteR"].speed = 5;
            }
            if (randanim == 3)
            {
                anim.Play("ChuteL", PlayMode.StopSameLayer);
                anim["ChuteL"].speed = 5;
            }
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
            r++;
        }

        // After about 0.8 seconds of strikes and a 0.5 second wait, atacando and wait are cleared.
        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Same strike sequence as Combo, but it blends with CrossFade instead of stopping same-layer
    /// clips, resets combotimer to 0 and leaves inattacktimer alone.
    /// </summary>
    public virtual IEnumerator Punchs()
    {
        combotimer = 0;

        var randanim = default(int);

        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
                combo.transform.parent = transform;
            }
        }


        int r = 0;
        while (r < 4)
        {
            if (randanim == 0)
            {
                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5;
            }
            if (randanim == 1)
            {
                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5;
            }
            if (randanim == 2)
            {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5;
            }
            if (randanim == 3)
            {
                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5;
            }
            yield return new WaitForSeconds(0.2f);
            randanim = UnityEngine.Random.Range(0, 4);
            r++;
        }

        randomattack = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;
    }
    /// <summary>
    /// Plays Kiblast at double speed and blocks walking for kiblastcooldown seconds. The projectile
    /// is spawned at target only after the wait, and only if control is still on and no knockdown
    /// began.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        anim.CrossFade("Kiblast");
        anim["Kiblast"].speed = 2;


        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject kiblast = Instantiate(kiblastObj, target.transform.position, target.transform.rotation) as GameObject;
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// Starts Berserker first, so punch and kiblast hits are ignored during the wind-up. While
    /// especialtimer runs, FixedUpdate also holds off ending the dash.
    /// </summary>
    public virtual IEnumerator Especial()
    {

        Berserker = Berserkercooldown;
        anim.CrossFade("FinalFlash");
        anim["FinalFlash"].speed = 2;


        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(especialcooldown);
        if (control == true)
        {
            if (invuneravel == 0)
            {
                // Spawned after the full especialcooldown wait, at target's pose, and not
                // parented.
                GameObject kiblast = Instantiate(especialObj, target.transform.position, target.transform.rotation) as GameObject;
            }
        }
        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    /// <summary>
    /// After one second, sets dash, Berserker and attack timers to their full cooldowns.
    /// </summary>
    public virtual IEnumerator Dash()
    {
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    /// <summary>
    /// Started from the dash ray sweep. It ends the dash at once, plays PowerPunch at double speed,
    /// spawns dashObj at target and starts the afterPP forward slide.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        dashtimer = 0;

        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        if (control == true)
        {
            if (invuneravel == 0)
            {
                GameObject dashObjj = Instantiate(dashObj, target.transform.position, target.transform.rotation) as GameObject;
            }
        }

        afterPP = afterPPcooldown;

        // Half a second later it clears the attack flags and hides the dash effect.
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);
    }
    /// <summary>
    /// Reloads the scene at build index 0 after two seconds.
    /// </summary>
    public virtual IEnumerator MenosVida()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Spawns groundeffect one second after a knockdown or special hit, at the character's position
    /// at that moment.
    /// </summary>
    public virtual IEnumerator Groundeffect()
    {
        yield return new WaitForSeconds(1);
        GameObject groundeffectt = Instantiate(groundeffect, transform.position, transform.rotation) as GameObject;
    }
    
    public virtual void Main()
    {
    }
}
