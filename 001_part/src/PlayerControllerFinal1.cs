/*
 * Drives a player-controlled fighter in Unity. Update reads buttons and starts coroutines for the
 * combo, ki blast and special attacks, and it arms the dash. FixedUpdate counts down the shared
 * timer fields, moves and turns the body, runs the dash sweep and picks the animation. Most of
 * this state is float timers that count down by deltaTime and are clamped to exactly zero, because
 * both loops test "== 0" to mean an action is free. Incoming hits arrive through OnTriggerEnter,
 * which lowers vida and resistencia and sets a knockback; once resistencia goes below zero,
 * FixedUpdate starts a fall-and-recover sequence with invulnerability.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Object = UnityEngine.Object;

[Serializable]
public class PlayerControllerFinal1 : MonoBehaviour 
{
    public bool control;

    public bool atacando;

    public int vida;

    public Transform Player;

    public Transform myTransform;

    public Animation anim;

    /// <summary>
    /// Seconds left of the knockdown window. While it is above zero, OnTriggerEnter ignores all
    /// hits, Update starts no actions and the hit clips move to higher layers; Berserker forces it
    /// back to zero.
    /// </summary>
    public float invuneravel;

    public float invunecooldown;

    /// <summary>
    /// Guard meter. Punches and specials take 4 from it and ki blasts take 1. With resistenciavalue
    /// 10, three punches leave 10, 6, 2 and then -2, so the third punch triggers the fall in
    /// FixedUpdate, which then refills the meter from resistenciavalue.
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

    /// <summary>
    /// Positive while a dash is active. Nothing decrements it, so the dash lasts until release or
    /// until AttackPunch zeroes it; -0.1 is a marker that the reset block in FixedUpdate turns back
    /// into 0 after clearing the dash state.
    /// </summary>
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
    /// Knockback durations: index 0 is used for punch and ki blast hits and index 1 for special
    /// hits, so the array needs at least two entries.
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
    /// Armor time. While it is above zero, FixedUpdate zeroes invuneravel and OnTriggerEnter
    /// ignores punch and ki blast hits; only the special hit still lands.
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

    public Quaternion stepAngle;

    public Vector3 InitialRotaion;
    /// <summary>
    /// Each rotation by stepAngle turns a vector 5 degrees about world up; the dash sweep applies
    /// it after each ray to fan 11 rays across 50 degrees.
    /// </summary>
    public PlayerControllerFinal1() => stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public Vector3 poss;

    public Vector3 pointtomove;

    public float disttopoint;



    public float rot;

    public Vector3 posplayer;

    public float newdist;
    public Vector3 movement;

    // Use this for initialization
    public virtual void Start()
    {
        // Needs an object tagged "Player" to exist when the scene starts.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        resistencia = resistenciavalue;
        destroyedObj.active = false;
        dasheffectobj.active = false;

        // In the legacy Animation component, higher layers take weight first. Attacks (3)
        // therefore override hits (2), hits override movement and getting up (1), and those
        // override the fall (0).
        anim["caido_001"].layer = 0;
        anim["levantar"].layer = 1;
        anim["dash_001"].layer = 1;
        anim["pose"].layer = 1;
        anim["HitImpact"].layer = 2;
        anim["Hit"].layer = 2;
        anim["FinalFlash"].layer = 3;
        anim["SocoL"].layer = 3;
        anim["SocoR"].layer = 3;
        anim["ChuteL"].layer = 3;
        anim["ChuteR"].layer = 3;
        anim["Kiblast"].layer = 3;
        anim["PowerPunch"].layer = 3;
    }

    public virtual void FixedUpdate()
    {
        myTransform = this.transform;
        var position = transform.position;
        // Pins the height and zeroes the quaternion's x and z components on every step, so physics
        // cannot lift or tip the body; only the turn about the vertical axis remains.
        position.y = -1.53f;
        transform.position = position;
        var rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        rotation = transform.rotation;
        rotation.x = 0;
        transform.rotation = rotation;
        var forward = targetray.forward;
        var hit = new RaycastHit();
        var moveHorizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        var moveVertical = CrossPlatformInputManager.GetAxis("Vertical");
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so movement is a small
        // world-space XZ vector; it is used for its direction and for zero checks.
        movement = new Vector3(moveHorizontal * Time.deltaTime * speed, 0, moveVertical * Time.deltaTime * speed);

        // While invulnerable, the hit and fall clips move to layers 9 and 10 so they outrank the
        // levantar get-up clip; afterwards they return to their normal layers.
        if (invuneravel > 0)
        {
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
        }

        if (invuneravel <= 0)
        {
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 2;
            anim["Hit"].layer = 2;
            anim["Hit_001"].layer = 2;
        }

        if (vida <= 0) destroyed = true;

        // Once destroyed, the character keeps replaying HitImpact and sliding backward on every
        // step; nothing shown here clears destroyed.
        if (destroyed)
        {
            anim.CrossFade("HitImpact");
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (!destroyed)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            {
                // The test is strictly below zero, so resistencia of exactly 0 does not trigger
                // the fall.
                if (resistencia < 0)
                {
                    Debug.Log("aaaaaa");
                    recomporresisttimer = resistenciacooldown;
                    resistencia = resistenciavalue;
                    invuneravel = invunecooldown;
                }
            }

            if (recomporresisttimer > 0)
            {
                // With resistenciacooldown 4, the fall clip plays while between 3 and 1 seconds
                // remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3) anim.CrossFade("caido_001");
                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer <= 0) recomporresisttimer = 0;

            if (invuneravel > 0)
            {
                atacando = false;
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel <= 0) invuneravel = 0;

            // The last second of invulnerability plays the get-up clip.
            if (invuneravel > 0 && invuneravel < 1) anim.CrossFade("levantar");

            if (control)
            {
                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer < 0) inattacktimer = 0;
                // The combo's forward drift and countdown run only when not invulnerable, so a
                // knockdown freezes the combo timer until invulnerability ends.
                if (invuneravel == 0)
                    if (combotimer > 0)
                    {
                        transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
                        combotimer -= Time.deltaTime;
                    }
                if (combotimer < 0) combotimer = 0;

                // The character can still be steered while the ki blast winds up; the clamp below
                // also clears atacando.
                if (kiblasttimer > 0)
                {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    kiblasttimer -= Time.deltaTime;
                }
                if (kiblasttimer < 0)
                {
                    atacando = false;
                    kiblasttimer = 0;
                }

                // The dash runs only while the button is held and Update has armed dashtimer.
                // Berserker is reset on every step, so the armor lasts the whole dash.
                if (invuneravel == 0 && pressed1 && dashtimer > 0)
                {
                    Berserker = Berserkercooldown;
                    dasheffectobj.active = true; 
                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                        var Hited = false;
                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);



                        // SE AVISTAR O ENEMIGO ATACA NO DASH
                        {

                            // The sweep starts from targetray.forward, captured at the top of the
                            // method, and rotates it 5 degrees per ray. Hited allows one
                            // PowerPunch per step, and AttackPunch zeroes dashtimer, which ends
                            // the dash.
                            for (var i = 0; i < 11; i++)
                            {
                                Debug.DrawRay(targetray.position, forward * raydist, Color.green);

                                if (Hited == false && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
                                {
                                    anim.CrossFade("PowerPunch");
                                    StartCoroutine(AttackPunch());
                                    Hited = true;
                                }
                                forward = stepAngle * forward;
                            }

                        }

                }
                // With the button up and no special running, dashtimer becomes -0.1, so the block
                // below clears the dash state in this same step.
                if (!pressed1 && especialtimer == 0) dashtimer = -0.1f;
                if (dashtimer < 0)
                {
                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }
            


                if (especialtimer > 0)
                {
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    especialtimer -= Time.deltaTime;
                }
                if (especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;
                }

                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if (Berserker < 0) Berserker = 0;

                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;
                    anim.CrossFade("jumpBack");
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }

                if(jumpbacktimer <0)
                    jumpbacktimer = 0;
            }

           
        }
        // Knockback runs even when destroyed or without control, pushing backward along the
        // current facing for movetoback seconds.
        if (movetoback > 0)
        {
            movetoback -= Time.deltaTime;
           transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if (movetoback < 0) movetoback = 0;


        

        // Walking reuses the dash_001 clip and moves along the current facing. The facing is
        // updated below, so a turn shows in the motion on the next step.
        if (control)
            if (!atacando)
                if (invuneravel == 0)
                    if (inattacktimer == 0)
                        if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
                        {
                            transform.Translate(Vector3.forward * speed * Time.deltaTime);
                            anim.Play("dash_001");
                        }

        if (invuneravel == 0)
            if (inattacktimer == 0)
                if (movement != Vector3.zero)transform.rotation = Quaternion.LookRotation(movement);

        // The idle pose plays only when every action timer is exactly zero, which is why each
        // block above clamps its timer to zero.
        if (movement == Vector3.zero)
            if (destroyed == false)
                if (invuneravel == 0)
                    if (inattacktimer == 0)
                        if (dashtimer == 0)
                            if (kiblasttimer == 0)
                                if (especialtimer == 0)
                                    if (combotimer == 0)
                                        anim.CrossFade("pose");
    }

    public virtual void Update()
    {

        // Releasing Dash sets the -0.1 marker that FixedUpdate turns into a cleared dash.
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
            dashtimer = -0.1f;
            pressed1 = false;
        }
        if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            pressed = false;
        }


        if (invuneravel == 0)
        {
            if (CrossPlatformInputManager.GetButtonDown("Dash"))
            {
                pressed1 = true;
            }
            // The else belongs to the GetButton check. When no dash is armed and the button is not
            // held, pressed1 is dropped, so the press must still be held when dashtimer is free.
            if (dashtimer == 0)
                if (CrossPlatformInputManager.GetButton("Dash"))
                {
                    anim.CrossFade("dash_001");
                    dashtimer = dashcooldown;
                }
                else
                {
                    pressed1 = false;
                }




            // Combo sets combotimer before its first yield, so this guard closes in the same
            // frame. Holding Attack restarts the combo only after FixedUpdate counts the timer
            // back to zero.
            if (combotimer == 0)
                if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());

            // Kiblast sets kiblasttimer before yielding, so the guard closes at once; if
            // kiblastcooldown were zero, a new coroutine would start on each frame the button is
            // held.
            if (kiblasttimer == 0)
                if (CrossPlatformInputManager.GetButton("Kiblast"))
                {
                    pressed = true;
                    StartCoroutine(Kiblast());
                }

            if (especialtimer == 0)
                if (CrossPlatformInputManager.GetButtonDown("Especial")) StartCoroutine(Especial());

            // Debug.Break pauses the editor.
            if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
        }
        
    }


    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator. hits is local and starts at 0
    /// on every call, so the hits == 0 checks make the three name tests act as an else-if chain for
    /// one collider.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        var hits = 0;
        // All hits are ignored while invulnerable. Berserker and scapetimer shield only against
        // punch and ki blast hits, not the special.
        if (invuneravel == 0)
        {

            if (Berserker == 0)
                if (scapetimer == 0)
                {
                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
                        {
                            // Control is taken for one second, and the guard loss and knockback
                            // apply only after that wait. The animation choice therefore uses
                            // resistencia from before this punch's own 4 points are subtracted.
                            control = false;

                            if (resistencia > 0) anim.CrossFade("Hit_001");
                            if (resistencia <= 0) anim.CrossFade("caidopreaction");

                            vida--;
                            hits++;
                            yield return new WaitForSeconds(1);
                            control = true;
                            resistencia -= 4;
                            movetoback = movetobackcooldown[0];
                        }

                    if (hits == 0)
                        if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
                        {

                            if (resistencia > 0) anim.CrossFade("Hit");
                            if (resistencia <= 0) anim.CrossFade("caidopreaction");


                            resistencia--;
                            vida--;
                            hits++;

                            movetoback = movetobackcooldown[0];
                        }
                }

            // The special hit cancels every action timer and the armor, then uses the longer
            // knockback slot.
            if (hits == 0)
                if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
                {
                    dashtimer = 0;
                    combotimer = 0;
                    especialtimer = 0;
                    kiblasttimer = 0;
                    scapetimer = 0;
                    dasheffectobj.active = false;
                    Berserker = 0;

                    if (resistencia > 0) anim.CrossFade("HitImpact");

                    resistencia -= 4;
                    vida--;
                    hits++;

                    movetoback = movetobackcooldown[1];
                }
        }
    }

    public virtual IEnumerator Combo()
    {
        // Both timers are set before any yield, so Update cannot start a second combo, and walking
        // stops until inattacktimer drains.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        var randanim = 0;
        if (control)
            if (invuneravel == 0)
            {
                // The hit object spawns at the target marker and is parented to the player, so it
                // follows the body during the combo.
                var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }

        var r = 0;
        // The first strike is always SocoR because randanim starts at 0; the next three are drawn
        // from 0 to 3, since the integer Range excludes its upper bound.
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
        // Four strikes 0.2 s apart plus this 0.5 s wait clear atacando about 1.3 s after the
        // start.
        yield return new WaitForSeconds(0.5f);

        atacando = false;
        wait = 0;
    }

    public virtual IEnumerator Punchs()
    {
        // Same strike sequence as Combo, but it zeroes combotimer and leaves inattacktimer
        // unchanged, so it neither drifts forward nor blocks walking.
        combotimer = 0;
        var randanim = 0;
        if (control)
            if (invuneravel == 0)
            {
                var combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
                combo.transform.parent = transform;
            }

        var r = 0;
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
    public virtual IEnumerator Kiblast()
    {
        anim.CrossFade("Kiblast");
        anim["Kiblast"].speed = 1;

        kiblasttimer = kiblastcooldown;
        // inattacktimer matches the windup, so walking is blocked while the kiblasttimer block
        // still lets the character turn.
        inattacktimer = kiblastcooldown;
        yield return new WaitForSeconds(kiblastcooldown);

        // The projectile spawns only at the end of the windup, and only if the character has
        // control and is vulnerable at that moment; it is not parented to the player.
        if (control)
            if (invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);



        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Especial()
    {
        // Armor is granted for the windup, so punch and ki blast hits cannot interrupt the
        // special.
        Berserker = Berserkercooldown;

        anim.CrossFade("FinalFlash");
        anim["FinalFlash"].speed = 2;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;
        yield return new WaitForSeconds(especialcooldown);

        if (control)
            if (invuneravel == 0) Instantiate(especialObj, target.transform.position, target.transform.rotation);



        randomattack = UnityEngine.Random.Range(0, 4);
        wait = 0;
    }
    public virtual IEnumerator Dash()
    {
        // After a one-second delay, this arms the dash timers and armor directly, skipping the
        // button checks in Update.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;

        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;

    }


    public virtual IEnumerator AttackPunch()
    {
        // Zeroing dashtimer stops the dash movement and sweep on the next step; Update re-arms the
        // dash if the button is still held.
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        if (control)
            if (invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(0.5f);

        // After the 0.5 s punch, the attack flags and dash effect are cleared.
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;

        dasheffectobj.active = false;
        randomattack = UnityEngine.Random.Range(0, 4);

    }

    

    public virtual void MenosVida()
    {
    }

    public virtual void Main()
    {
    }

}
