/*
 * Drives an enemy fighter from FixedUpdate using float countdown timers that tick down by
 * Time.deltaTime and clamp at zero; a timer at zero means that state is idle. The enemy walks to
 * the tagged Player and turns toward it. Inside distMin it arms a wind-up and then starts a combo,
 * kiblast, dash or especial coroutine chosen by randomattack, and each coroutine sets the timers
 * FixedUpdate then drains. OnTriggerEnter applies hits that wear down resistencia. Once it goes
 * below zero, the enemy is knocked down, becomes invulnerable and then escapes, steering toward a
 * point chosen ahead of it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class EnemyControllerFinal3 : MonoBehaviour {

    //CONTROLLER
    public bool control;
    /// <summary>
    /// True from wind-up arming until an attack timer expires below zero; launching an attack
    /// requires it.
    /// </summary>
    public bool atacando;

    //VARIAVEIS
    //VIDA
    public int vida;
    public Transform Player;
    public Transform myTransform;
    public Animation anim;
    /// <summary>
    /// Invulnerability countdown; all action and damage checks compare it with exactly 0, which the
    /// clamp in FixedUpdate guarantees.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    public int resistencia;
    /// <summary>
    /// Resistance that a knockdown restores.
    /// </summary>
    public int resistenciavalue;
    /// <summary>
    /// Knockdown countdown; when it crosses below zero the escape starts.
    /// </summary>
    public float recomporresisttimer;
    public float resistenciacooldown;

    //MOVIMENT
    public float speed;
    public float rotspeed;
    public float dashspeed;
    public GameObject target;
    public Transform targetray;
    public float raydist;
    /// <summary>
    /// Time left on the current attack; while above zero the enemy does not walk, arm a wind-up or
    /// face the player.
    /// </summary>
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

    public float movetoback;
    /// <summary>
    /// Needs at least two entries: index 0 for punch and kiblast hits, 1 for especial hits.
    /// </summary>
    public float[] movetobackcooldown;
    public float movetobackforce;

    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;


    public float atacipationactiontime;
    /// <summary>
    /// Wind-up seconds per randomattack value 0 to 3, so four entries are needed; an entry of 0
    /// never launches, because launching requires a negative countdown.
    /// </summary>
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Prevents re-arming the wind-up every step while the player stays within distMin.
    /// </summary>
    public int wait;

    public float scapetimer;
    public float scapecooldown;
    /// <summary>
    /// While above zero, FixedUpdate forces invuneravel to 0 and OnTriggerEnter ignores all hits.
    /// </summary>
    public float Berserker;
    public float Berserkercooldown;

    //object
    public bool destroyed;
    public GameObject destroyedObj;

    //DISTANCE
    public float dist;
    public float distMax;
    public float distMin;
    //DISTANCE


    public int randomattack = 0;

    //layermask
    public LayerMask layermask;

    //angle
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    //behaviour
    public Vector3 InitialRotaion;
    /// <summary>
    /// Escape destination, set when a knockdown ends and steered toward while scapetimer runs.
    /// </summary>
    public Vector3 poss; //Scape



    // Use this for initialization
    public virtual void Start() 
    {

        // Requires an object tagged "Player" to exist at start.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Random.Range with ints gives a whole-degree yaw from 0 to 359.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        resistencia = resistenciavalue;

        destroyedObj.active = false;
        dasheffectobj.active = false;

        // Higher layers win, so hit clips (layer 2) override getting up (1) and lying down (0);
        // all four clip names must exist on anim.
        anim["caido_001"].layer = 0;
        anim["levantar"].layer = 1;
        anim["HitImpact"].layer = 2;
        anim["Hit"].layer = 2;
        

    }

    // Update is called once per frame
    public virtual void FixedUpdate()
    {
        myTransform = transform;

        Vector3 heading;
        RaycastHit hit;

        //behaviour fix rotation
        var FixedY = -1.53f;
        // Holds the enemy at a fixed height every physics step.
        var Position = transform.position;
        Position.y = FixedY;
        transform.position = Position;

        var FixedZ = 0;
        // With the quaternion's x and z parts zeroed, only its y and w parts remain, keeping the
        // enemy to a turn about the vertical axis.
        var rot = transform.rotation;
        rot.z = FixedZ;
        transform.rotation = rot;

        var FixedX = 0;
        var rot2 = transform.rotation;
        rot2.x = FixedX;
        transform.rotation = rot2;

        //behaviour fix rotation

        heading = targetray.forward;

        hit = new RaycastHit();

        // While destroyed, the enemy only plays the impact clip, shows destroyedObj and drifts
        // backward.
        if (destroyed)
        {
            anim.CrossFade("HitImpact");
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (destroyed == false)
        {
            dist = Vector3.Distance(myTransform.position, Player.position);

            //RESISTÊNCIA

            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");

                // Resistance fell below zero: start the knockdown, refill resistance and begin
                // invulnerability. For example, from resistenciavalue 3 it takes four punch or
                // kiblast hits, or one especial hit (-4), to get here.
                recomporresisttimer = resistenciacooldown;

                resistencia = resistenciavalue; //resetar a resistencia, não sei porquê mas sem isso ela resistência dobra

                invuneravel = invunecooldown;
            }

            if (recomporresisttimer > 0)
            {
                // The lying-down clip plays only while 1 to 3 seconds of the knockdown remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                {
                    anim.CrossFade("caido_001");
                }
                    
                recomporresisttimer -= Time.deltaTime;
            }


            if (recomporresisttimer < 0)
            {
                //reset rotation
                var deg = Random.Range(0, 360);
                var eul = transform.eulerAngles;
                eul.y = deg;
                transform.eulerAngles = eul;
                //reset rotation

                scapetimer = scapecooldown;
                
                // The escape target is 50 units ahead of the enemy's current position along the
                // random yaw just set.
                recomporresisttimer = 0;

                // poss is the enemy's position plus the direction times 50, so the point lies 50 units
                // from the world origin along the new random facing. The escape steers toward it.
                poss = transform.position + transform.forward * 50;
            }


            //RESISTÊNCIA




            if (invuneravel > 0)
                invuneravel -= Time.deltaTime;

            // The exact zero that the invuneravel == 0 checks rely on.
            if (invuneravel <= 0)
                invuneravel = 0;


            // The final second of invulnerability plays the getting-up clip.
            if (invuneravel > 0 && invuneravel < 1)
            {
                anim.CrossFade("levantar");
            }

            if (inattacktimer > 0)
                inattacktimer -= Time.deltaTime;

            // Clamps to exactly 0, so the inattacktimer == 0 checks work.
            if (inattacktimer <= 0)
                inattacktimer = 0;


            //PUNCHS/####=========
            if (invuneravel == 0 && combotimer > 0)
            {
                // Combo phase, lasting combocooldown seconds; the enemy dashes forward only while
                // already inside distMin.
                combotimer -= Time.deltaTime;

                int hitted = 0; //apenas um hit

                if (dist <= distMin) //ir em direção ao jogador
                {
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    anim.CrossFade("dash_001");
                }

                if (dist <= 2)
                {
                    // Punchs sets combotimer to -0.1 before its first yield, so the block below
                    // ends the combo phase on this step and the punch is started once.
                    StartCoroutine(Punchs());
                    hitted = 1;
                }
            }


            // Ending the combo phase also clears wait, so a fresh wind-up can be armed even if the
            // punch never happened.
            if (combotimer < 0)
            {
                atacando = false;
                wait = 0;

                combotimer = 0;
            }
            //PUNCHS/####=========





            //KIBLAST/####=========
            if (kiblasttimer > 0)
                kiblasttimer -= Time.deltaTime;



            if (kiblasttimer < 0)
            {
                atacando = false;

                kiblasttimer = 0;
            }

            //KIBLAST/####=========

            if (invuneravel == 0 && dashtimer > 0)
            {
                dasheffectobj.active = true;

                dashtimer -= Time.deltaTime;

                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                int hitted = 0; //apenas um hit

                // Casts 11 rays fanned 5 degrees apart by stepAngle, from targetray's forward out
                // to 50 degrees to one side.
                for (int i = 0; i < 11; ++i)
                {

                    Debug.DrawRay(targetray.position, heading * raydist, Color.green);

                    // The first ray to hit layermask lands the power punch, and hitted stops any
                    // later ray on this step from spawning another.
                    if (hitted == 0 && Physics.Raycast(targetray.position, heading, out hit, raydist, layermask)) //layermask
                    {
                        anim.CrossFade("PowerPunch");

                        AttackPunch();
                        hitted = 1;

                    }

                    heading = stepAngle * heading;
                }

            }


            // Runs when the dash time runs out, or on the same step AttackPunch pushed dashtimer
            // to -0.1.
            if (dashtimer < 0)
            {
                dasheffectobj.active = false;

                atacando = false;

                dashtimer = 0;
                wait = 0;
            }



            //ESPECIAL/####=========
            if (especialtimer > 0)
                especialtimer -= Time.deltaTime;

            if (especialtimer < 0)
            {
                atacando = false;

                especialtimer = 0;
            }

            //ESPECIAL/####=========




            //RODAR AO COLIDIR/####=========

            if (rodaraocolidirTime > 0)
                rodaraocolidirTime -= Time.deltaTime;


            if (rodaraocolidirTime <= 0)
                rodaraocolidirTime = 0;

            //RODAR AO COLIDIR/####=========




            //BERSERKER/####=========


            if (Berserker > 0)
            {
                // Berserk overrides invulnerability each step, so the enemy can act during a
                // knockdown.
                invuneravel = 0;

                Berserker -= Time.deltaTime;

            }


            if (Berserker <= 0)
                Berserker = 0;

            //BERSERKER/####=========




            //Scape/####=========

            if (scapetimer > 0)
            {
                // Escape: runs forward with the dash effect while slowly turning toward poss,
                // turning by the fraction Time.deltaTime of the remaining angle each step.
                dasheffectobj.active = true;
                anim.CrossFade("dash_001");
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                Debug.Log(poss);

                var targetRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);

                // Smoothly rotate towards the target point.
                transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime);

                scapetimer -= Time.deltaTime;
            }


            if (scapetimer <= 0)
            {
                // The dash effect is switched off on every idle step, which also hides it once the
                // escape ends.
                dasheffectobj.active = false;
                scapetimer = 0;
            }
            //Scape/####=========




            //MOVETOBACK/####=========

            if (movetoback > 0)
            {
                movetoback -= Time.deltaTime;
                // Knock-back after a hit, for the duration taken from movetobackcooldown.
                transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
            }



            if (movetoback <= 0)
                movetoback = 0;

            //MOVETOBACK/####=========



            if (invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0) //ir em direção ao jogador
            {
                // Approach the player only when idle, outside distMin and not escaping.
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.CrossFade("dash_001");
            }


            if (invuneravel == 0 && scapetimer == 0)
            {
                if (dist < distMin && inattacktimer == 0)
                {
                    if (wait == 0)
                    {

                        // Arms the wind-up once per approach, using the randomattack value the
                        // last attack re-rolled.
                        atacipationactiontime = atacipationactioncooldown[randomattack];
                        atacando = true;
                    }

                    wait = 1;
                }


                // Launches when the countdown has gone below zero, then zeroes it so it cannot
                // fire again before wait is cleared and a new wind-up is armed.
                if (atacando == true && atacipationactiontime < 0 ) //eu tive q fazer <0 pq ele tava passando duas vezes exatamente IGUAIS na mesma linha, por algum motivo algum codigo ou outro ta mandando executar o codigo
                {
                    if (randomattack == 0 && combotimer == 0)
                        StartCoroutine(Combo());

                    if (randomattack == 1 && kiblasttimer == 0)
                    {
                        StartCoroutine(Kiblast());
                    }
                        

                    if (randomattack == 2 && dashtimer == 0)
                    {
                        StartCoroutine(Dash());
                    }
                        

                    if (randomattack == 3 && especialtimer == 0)
                    {
                        StartCoroutine(Especial());
                    }
                        

                    atacipationactiontime = 0;
                }
            }


            // Counted down after the launch check, so the launch happens on the step after it
            // crosses zero.
            if (atacipationactiontime > 0)
                atacipationactiontime -= Time.deltaTime;




            //DIST

            if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax)//ROTAÇÃO PARA O JOGADOR
            {
                // Faces the player only when fully idle, including no combo phase, and within
                // distMax.
                var targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                // Smoothly rotate towards the target point.
                transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
            }

            // Keeps turning toward the player during a wind-up, whatever the distance.
            if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)//ROTAÇÃO PARA O JOGADOR
            {
                var targetRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);

                // Smoothly rotate towards the target point.
                transform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotspeed * Time.deltaTime);
            }

            //DIST



        }

    }

    public virtual void OnTriggerEnter(Collider colliderTrigger) //trigger
    { 

        // Rate-limited by rodaraocolidirCooldown; the new yaw lies within 50 degrees either side
        // of the direction from the enemy to the world origin.
        if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;

            var targetRotation = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);

            transform.rotation = Quaternion.Euler( transform.rotation.x, Random.Range(targetRotation.eulerAngles.y - 50, targetRotation.eulerAngles.y + 50), transform.rotation.z);
        
        }
            

        int hitted = 0;

        // Damage applies only when neither invulnerable nor berserk. The hit kind comes from the
        // collider's object name, and hitted allows only one case per trigger.
        if(invuneravel == 0 && Berserker == 0)
        {
        if (hitted == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
        {
            if (resistencia > 0)
                anim.CrossFade("Hit");

            if (resistencia <= 0)
                anim.CrossFade("caidopreaction");

            resistencia -= 1; //diminui a resistência

            vida -= 1;
            hitted++;

            movetoback = movetobackcooldown[0];
        }

        if (hitted == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
        {
            if (resistencia > 0)
                anim.CrossFade("Hit");

            if (resistencia <= 0)
                anim.CrossFade("caidopreaction");

            resistencia -= 1; //diminui a resistência

            vida -= 1;
            hitted++;

            movetoback = movetobackcooldown[0];
        }

        if (hitted == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
        {
            if (resistencia > 0)
                anim.CrossFade("HitImpact");

            // An especial hit removes four resistance and uses the longer knock-back entry.
            resistencia -= 4; //diminui a resistência

            vida -= 1;
            hitted++;

            movetoback = movetobackcooldown[1];
        }
        }



    }

    public virtual IEnumerator Combo()
    {

        yield return new WaitForSeconds(0.5f);

        // After the 0.5 second delay the combo phase starts, and inattacktimer matches it so other
        // actions stay blocked.
        combotimer = combocooldown;
        inattacktimer = combotimer;

    }

    public virtual IEnumerator Punchs()
    {
        // Set negative immediately so FixedUpdate ends the combo phase on this step; the punch
        // object spawns 0.5 seconds later if not invulnerable.
        combotimer = -0.1f;

        anim.CrossFade("SocoL");

        yield return new WaitForSeconds(0.5f);

        if (invuneravel == 0)
            Instantiate(comboObj, target.transform.position, target.transform.rotation);
        
        // Picks the next attack from 0 to 3 and frees the wind-up latch.
        randomattack = Random.Range(0, 4);
        wait = 0;

    }


    public virtual IEnumerator Kiblast()
    {

        // The 0.5 second delay happens before kiblasttimer or inattacktimer is set, so both are
        // still 0 meanwhile.
        yield return new WaitForSeconds(0.5f);

        anim.CrossFade("Kiblast");

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);

        if (invuneravel == 0)
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range(0, 4);
        wait = 0;
    }


    public virtual IEnumerator Especial()
    {
        Berserker = Berserkercooldown; //berserk

        yield return new WaitForSeconds(0.5f);

        anim.CrossFade("FinalFlash");

        // Plays the especial clip at double speed.
        anim["FinalFlash"].speed = 2;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;

        yield return new WaitForSeconds(especialcooldown);
        if (invuneravel == 0)
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

        randomattack = Random.Range(0, 4);
        wait = 0;
    }

    public virtual IEnumerator Dash()
    {

        // Berserk starts before the 0.5 second pause, so the enemy cannot be hit while preparing
        // the dash.
        Berserker = Berserkercooldown; //berserk

        yield return new WaitForSeconds(0.5f);

        dashtimer = dashcooldown;
        // randomattack is re-rolled as the dash starts; wait is cleared only when the dash expires
        // or lands.
        inattacktimer = dashcooldown;

        randomattack = Random.Range(0, 4);
    }

    public virtual void AttackPunch()
    {
        // Ends the dash on this step through the dashtimer < 0 reset in FixedUpdate.
        dashtimer = -0.1f;

        if (invuneravel == 0)
            Instantiate(dashObj, target.transform.position, target.transform.rotation);

        wait = 0;

    }


    public virtual void MenosVida()
	{
		
	}


    public virtual void Main()
    {

    }


    
}
