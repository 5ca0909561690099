/*
 * Drives an enemy that spawns facing a random direction, walks toward pointtomove and, once within
 * distMin of the player, turns toward it during a wind-up before Attack spawns especialObj. Update
 * holds every timer and state change. When resistencia drops below zero a stun begins, in which
 * control is off and dist stops updating. When the stun ends the enemy takes a random heading and
 * regains control. FixedUpdate copies timers into EnemyAnimator and reloads the shared kill count,
 * and a DeadZone trigger records a kill, starts a fall and destroys the object a second later.
 */
using System.Collections;
using UnityEngine;
public class AdventureEnemy1 : MonoBehaviour
{
    public bool control;
    public bool atacando = false;
    public bool searchMove;
    public int inimigosmortos;
    public float speed;
    public float rotspeed;
    public float dist;//Distancia 
    public float distMin;
    public float distMax;
    public Transform Player;
    public Transform myTransform; //esse inimigo
    public Vector3 pointtomove;
    public Vector3 InitialRotaion;
    public float atacipationactiontime;
    public float[] atacipationactiontimecooldown;
    public float especialtimer;
    public float especialtimercooldown;
    public GameObject especialObj;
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
    public bool destroyed;
    public GameObject destroyedObj;
    public Transform target;
    public Animator anim;
    public float invuneravel;
    public float invunecooldown;
    public int resistencia;
    public int resistenciavalue;
    public float recomporresisttimer;
    public float resistenciacooldown;
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    public Vector3 poss;
    public bool caindo;
    public Vector3 caindoRotation;
    public int caidoDirection;
    public int hits;
    public int wait;
    //common
    void Start()
    {
        // An object tagged Player must exist when the enemy starts.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Only the yaw is randomized, from 0 to 359, since the int overload of Random.Range
        // excludes its upper bound.
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }
    void FixedUpdate()
    {
        // Indices 8 and 9 of the animator's timers both receive movetoback.
        GetComponent<EnemyAnimator>().timers[4] = especialtimer;
        GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
        GetComponent<EnemyAnimator>().timers[7] = dist;
        GetComponent<EnemyAnimator>().timers[8] = movetoback;
        GetComponent<EnemyAnimator>().timers[9] = movetoback;
        #region common
        // Reloaded every physics step so that kills saved by any enemy are counted before this one
        // adds its own in OnTriggerEnter.
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos"); // verifica objetos compartilhador
        #endregion
    }
    void Update()
    {
        #region allBehaviour
        bool boll = true;
        myTransform = transform;
        if (especialtimer > 0) especialtimer -= Time.deltaTime;
        if (especialtimer < 0) especialtimer = 0;
        // Outside a fall the height is pinned to -1.53 every frame, so only a fall can change y.
        if (!caindo)
        {
            float fix = -1.53f;
            Vector3 pos = transform.position;
            pos.y = fix;
            transform.position = pos;
        }
        Quaternion rotZ = transform.rotation;
        rotZ.z = 0;
        transform.rotation = rotZ;
        Quaternion rotX = transform.rotation;
        rotX.x = 0;
        transform.rotation = rotX;
        if (caindo)
        {
            control = false;
            caindoRotation.y = transform.rotation.y;
            caindoRotation.z = transform.rotation.z;
            // The fall direction is fixed on the first falling frame. With movetoback at 0 it
            // becomes 1 (forward), so the backward branch is skipped even when destroyed, and it
            // becomes 2 only if movetoback is positive at that moment.
            if (movetoback == 0)
            {
                if (caidoDirection == 0) caidoDirection = 1;
                if (caidoDirection == 1)
                { //cair de frente
                    // Lerp moves the x angle a fraction of the remaining gap each frame, so the
                    // tilt eases in; with speed 4 and a 0.02 s frame that fraction is 0.04.
                    float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime * (speed / 2));
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = forwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.forward * Time.deltaTime * speed);
                }
            }
            if (movetoback > 0 || destroyed == boll)
            {
                if (caidoDirection == 0) caidoDirection = 2;
                if (caidoDirection == 2)
                { // ser atingido cai de trás 
                    // Forcing movetoback to 1 keeps this branch's condition true on later frames.
                    movetoback = 1;
                    float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime * (speed / 2));
                    Vector3 fallAngles = transform.eulerAngles;
                    fallAngles.x = backwardTilt;
                    transform.eulerAngles = fallAngles;
                    transform.Translate(Vector3.back * Time.deltaTime * speed);
                }
            }
        }
        // During a stun or after destruction dist keeps its last value, which is what the
        // animator's timers[7] receives.
        if (Player != null && recomporresisttimer == 0 && !destroyed) dist = Vector3.Distance(myTransform.position, Player.position); // recebe valor da distancia             
        #region dano
        // Resistance below zero refills the stun timer, the resistance pool and the
        // invulnerability window together.
        if (resistencia < 0)
        {
            Debug.Log("aaaaaa");
            recomporresisttimer = resistenciacooldown;
            resistencia = resistenciavalue;
            invuneravel = invunecooldown; //ativa sensor invunerabilidade
        }
        if (recomporresisttimer > 0)
        { //tempo de desordem inimiga 
            recomporresisttimer -= Time.deltaTime;
            control = false;
        }
        // The stun ends on the frame its countdown passes below zero; a value of exactly 0 is the
        // idle state and skips both branches.
        if (recomporresisttimer < 0)
        { //volta ao normal 
            int value = Random.Range(0, 360);
            Vector3 bagrego = transform.eulerAngles;
            bagrego.y = value;
            transform.eulerAngles = bagrego;
            scapetimer = scapecooldown; // tempo de fuga do player
            recomporresisttimer = 0;
            poss = transform.position + transform.forward * 50; //nova posição de avanço 
            control = true;
        }

        #endregion dano
        if (invuneravel > 0)
        {
            atacando = false; // enquanto invuneravel nao iniciar ataque
            // A hit during a wind-up clears the wait latch, so a new wind-up can start once
            // invulnerability runs out.
            if (atacipationactiontime > 0) wait = 0;
            invuneravel -= Time.deltaTime;
        }
        if (invuneravel < 0) invuneravel = 0;
        #endregion
        #region Behaviours
        if (control == true)
        {
            if (dist < distMin)
            {
                // wait is a latch set right after the wind-up starts and cleared by Attack or
                // invulnerability, so staying in range does not restart the wind-up every frame.
                if (wait == 0)
                {
                    atacipationactiontime = atacipationactiontimecooldown[0]; //seta tempo que vai durar ataque
                    atacando = true;
                }
                wait = 1;
                if (atacando == true)
                {
                    if (atacipationactiontime > 0)
                    {
                        atacipationactiontime -= Time.deltaTime;
                        Quaternion RotationGizmo = default(Quaternion);
                        if (Player != null) { RotationGizmo = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); }
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, RotationGizmo, rotspeed * Time.deltaTime);
                    }
                    // Clamping to 0 when the countdown crosses zero makes Attack start only once
                    // per wind-up.
                    if (atacipationactiontime < 0)
                    {
                        atacipationactiontime = 0;
                        StartCoroutine(Attack());
                    }
                }
            }
            dist = Vector3.Distance(Player.position, myTransform.position);
            if (!atacando && !(dist <= distMin))
            { //enquanto nao atacar ou estiver no perto do player
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                Quaternion RotationGizmo2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, RotationGizmo2, rotspeed * Time.deltaTime);
            }
        }
        #endregion
    }
    /// <summary>
    /// hits stops a second DeadZone contact from counting the same enemy again during the
    /// one-second delay before destruction.
    /// </summary>
    public void OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
        {
            hits += 1;
            inimigosmortos += 1;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            caindo = true;
            Destroy(this.gameObject, 1);
        }
    }
    /// <summary>
    /// Spawns especialObj at target at once, keeps atacando set for especialtimercooldown seconds,
    /// then clears wait to re-arm the wind-up.
    /// </summary>
    public IEnumerator Attack()
    {
        especialtimer = especialtimercooldown;
        Instantiate(especialObj, target.position, target.rotation);
        yield return new WaitForSeconds(especialtimercooldown);
        atacando = false;
        wait = 0;
    }

}
