/*
 * Drives a player-controlled fighter in Unity. Update reads button presses and starts timed
 * actions (combo, ki blast, special, dash), and FixedUpdate counts the action timers down, moves
 * and turns the character from the movement axes, regenerates energy and picks animations. Most
 * shared state is public float timers that drop by Time.deltaTime, are clamped to zero and are
 * compared with zero to gate other actions, so an action is running while its timer is positive.
 * Coroutines set those timers, spawn prefabs at the "target(Player)" child and spend energy after
 * a delay. OnTriggerEnter applies enemy hits by object name, lowering vida and resistencia and
 * pushing the character back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Vegeta : MonoBehaviour 
{
    /// <summary>
    /// Master gate for input, walking and the timed actions. It is false for the first two seconds
    /// after Start, for one second after a punch hit, and for good once destroyed.
    /// </summary>
    public bool control;
    public bool atacando;
    public int vida;
    /// <summary>
    /// Kept between 0 and 100 by FixedUpdate, which also regenerates it.
    /// </summary>
    public float energia;
    /// <summary>
    /// Seconds of waiting before regeneration starts. It counts only while charge is false and
    /// energy is below 100, and is reset to 3.
    /// </summary>
    public float delaytocharge;
    public bool charge;
    /// <summary>
    /// Index 1 is the ki blast cost, index 2 is the drain per second while dashing and index 3 is
    /// the special cost.
    /// </summary>
    public int[] gastoEnergy;
    public Transform Player;
    public Transform myTransform;
    public Animation anim;
    /// <summary>
    /// Seconds left of knockdown invulnerability. While positive, Update accepts no action input
    /// and hit clips are raised to higher animation layers.
    /// </summary>
    public float invuneravel;
    public float invunecooldown;
    /// <summary>
    /// Poise that hits subtract from. When it falls below zero, FixedUpdate refills it from
    /// resistenciavalue and starts a knockdown.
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
    public GameObject especialObjAnim;
    public float movetoback;
    /// <summary>
    /// Index 0 is the push-back time for punch and ki blast hits, and index 1 is the time for a
    /// special hit.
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
    /// While positive, FixedUpdate forces invuneravel to zero each step, and OnTriggerEnter ignores
    /// punch and ki blast hits.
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
    /// A 5 degree turn about world Y, applied repeatedly to build the dash ray fan.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5,Vector3.up);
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
    /// Length of the slide played after the stick is released. release is a latch so each release
    /// starts it only once.
    /// </summary>
    public float releasetimer;
    public int release;
    public GameObject slideeefect;
    public float dashantecipationtimer;
    public int dashantecipation;
    public GameObject dashantecipationeffect;
    public GameObject morteControll;
    public ExSpeedLines exCanvas;

    // Use this for initialization
    public virtual IEnumerator Start() 
    {
        // Referências ExCanvas
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        // Start runs as a coroutine, so everything before the yield happens on the first frame.
        energia = 100;
        delaytocharge = 3;

        // Referência obtidas dinamicamente
        Player = GameObject.FindGameObjectWithTag("Player").transform;

        anim = GetComponent<Animation>();

        // These effects are children looked up by path under the Player-tagged object, not under
        // this one.
        target = Player.transform.Find("target(Player)").gameObject;
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;
        // Looked up only when nothing was assigned in the Inspector.
        if (speedbody == null)
            speedbody = Player.transform.Find("BodyNormal").gameObject;

        // The array must already have at least four slots. Slots 2 and 3 hold the same objects as
        // 0 and 1, so the four combo punches alternate right and left effects.
        punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
        punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;

        ///////////////////////////////////
        /**Auxiliares para ativar efeitos de toque (inicia desligado)**/
        punchseffects[0].gameObject.active = false;
        punchseffects[1].gameObject.active = false;
        ///////////////////////////////////

        /**valor da resistencia**/
        resistencia = resistenciavalue;
        /**desativa efeito de destruição**/
        destroyedObj.active = false;
        /**desativa efeito do dash**/
        dasheffectobj.active = false;
        /**desativa efeito de deslize**/
        slideeefect.active = false;
        /**desativa efeito de antecipação do dash**/
        dashantecipationeffect.active = false;

        /**Configuração das camadas de animações**/
        anim["dash_001"].layer = -1;
        // PowerPunch on layer 3 plays over locomotion, while dash_001 sits on layer -1 below the
        // default layer 0.
        anim["PowerPunch"].layer = 3;
        control = false;
        // Input and walking stay blocked for two seconds after spawning.
        yield return new WaitForSeconds(2);
        control = true;
    }

    public virtual void FixedUpdate() 
    {
        /**Configuração da Vida e Energia para o salvamento das prefs**/
        PlayerPrefs.SetInt("Vida", vida);
        // Written every physics step, so the saved values follow the latest life and energy.
        PlayerPrefs.SetFloat("Energia", energia);

        // Refreshed each step and used for the distance to the player.
        myTransform = transform;

        /**sistema**/
        Vector3 forwardRayDir = targetray.forward;
        RaycastHit hitRayAuto= new RaycastHit();
        float horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") ;
        float vertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
        // A per-step displacement used mainly for its direction and its zero test. For example,
        // with speed 10 and a 0.02 step, full right on the stick gives (0.2, 0, 0).
        movement = new Vector3(horizontal * Time.deltaTime * speed, 0.0f, vertical * Time.deltaTime * speed);
        /**sistema**/

        /** Gravidade [Eixo X e Y] **/
        Vector3 pos = transform.position;
        // Height is pinned at -1.53 every step, whatever physics did.
        float my = pos.y = -1.53f;
        transform.position = pos;
        
        // Zeroes the raw z and then x components of the rotation quaternion (these are not Euler
        // angles). A turn about Y alone already has both at zero, so this removes tilt.
        Quaternion rotz = transform.rotation;
        int myRot = 0;
        float myRoty = rotz.z = myRot;
        transform.rotation = rotz;
        
        Quaternion my1 = transform.rotation;
        int myRot1 = 0;
        float myRotx = my1.x = myRot1;
        transform.rotation = my1;
        /** Gravidade [Eixo X e Y] **/

        /**Condições de invuneralidade(Anim)**/
        if(invuneravel > 0)
        {
            // While invulnerable, the knockdown and hit clips move to layers 9 and 10 so they
            // override locomotion. Otherwise they drop back to layer 0 and dash_001 drops back to
            // -1.
            anim ["caido_001"].layer = 9;
            anim ["HitImpact"].layer = 10;
            anim ["Hit"].layer = 10;
            anim ["Hit_001"].layer = 10;
            anim ["dash_001"].layer = 10;
        }
        if(invuneravel <= 0)
        {
            anim ["caido_001"].layer = 0;
            anim ["HitImpact"].layer = 0;
            anim ["Hit"].layer = 0;
            anim ["Hit_001"].layer = 0;
            anim ["dash_001"].layer = -1;
        }

        /**Quando a variavel estiver em FALSO ele carrega a energia
         * e se a energia for MAXIMO ele mantém FALSO**/
        if(charge == false && energia < 100)
        {
            // Kiblast and Especial clear charge. After three seconds without charging and below
            // the cap, regeneration turns on again.
            delaytocharge -= Time.deltaTime;
            if(delaytocharge < 0)
            {
                charge = true;
                delaytocharge = 3;
            }        
        }
        // 15 / 2 gives 7.5 energy per second, so a refill from 0 to 100 takes about 13.3 seconds.
        if(charge == true)
            energia += Time.deltaTime *15 / 2;        
        // Reaching the cap turns charging off, so the next drain again waits the three-second
        // delay.
        if(energia > 100)
        {
            charge = false;
            energia = 100;
        }
        /**energia nao minima de gasta menos que 0%**/
        if(energia < 0)
        {
            // Dash drain can push energy below zero. Clearing pressed1 here also ends a held dash.
            energia = 0;
            pressed1 = false;
        }
        /**vida e destroi o inimigo**/
        if(vida <= 0)
        {
            // A new MenosVida coroutine starts on every step while this holds. Each one destroys
            // the object one second later.
            StartCoroutine(MenosVida());
            destroyed = true;
        }
        // Caps life at 6. For example, a LifeFruit taken at 5 gives 7, which is clamped back to 6.
        if(vida >= 6)
            vida = 6;
        /**se inimigo estiver destruido, ele ativa uma animação de cabeça explodindo**/
        if(destroyed)
        {
            // Once destroyed, the character loses control, loops the hit-impact clip and slides
            // backward until MenosVida removes it.
            control = false;

            anim.CrossFade("HitImpact",0.3f, PlayMode.StopSameLayer);
            destroyedObj.active = true;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if(!destroyed)
        {
            /**DIstancia**/
            dist = Vector3.Distance(myTransform.position, Player.position);

            /**resistencia**/
            if(resistencia < 0)
            {
                // Knockdown: the recovery timer is started, resistencia is refilled and
                // invulnerability lasts invunecooldown seconds.
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }

            /**Se o player deixar cair o inimigo ele se recupera**/
            if(recomporresisttimer > 0)
            {
                // The fallen clip is forced only while the recovery timer is between 1 and 3
                // seconds.
                if(recomporresisttimer > 1 && recomporresisttimer < 3)
                    anim.CrossFade("caido_001",0.3f, PlayMode.StopSameLayer);
                recomporresisttimer -= Time.deltaTime;
            }
            if(recomporresisttimer < 0)
                recomporresisttimer = 0;

            /**timer de invuneralidade**/
            if(invuneravel > 0)
            {
                // Every invulnerable step clears atacando and stops the run clip. A running
                // Berserker later in this step zeroes invuneravel again.
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if(invuneravel < 0)
                invuneravel = 0;

            /**Levanta imediatamente depois de sair de ser combado**/
            if(invuneravel > 0 && invuneravel < 1)
                anim.CrossFade("levantar",0.3f, PlayMode.StopSameLayer);

            /**timer do controle depois de dar um hit final no combo**/
            if(afterPP > 0)
            {
                // After the dash PowerPunch, the character glides forward at a third of speed for
                // afterPPcooldown seconds.
                anim.Stop("dash_001");
                transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if(afterPP < 0)
                afterPP = 0;

            if(control)
            {
                /**timer dos ataques**/
                if(inattacktimer > 0)
                {
                    // Set by Combo, Kiblast and Especial. While positive it blocks walking,
                    // turning, the slide and new actions.
                    inattacktimer -= Time.deltaTime;
                }
                if(inattacktimer < 0)
                    inattacktimer = 0;

                /**combo**/
                if(invuneravel == 0)
                {
                    // The combo lunge and its countdown run only while not invulnerable, so a
                    // knockdown pauses the combo timer instead of draining it.
                    if(combotimer > 0)
                    {
                        anim.Stop("dash_001");
                        transform.Translate(Vector3.forward * speed/3 * Time.deltaTime);

                        combotimer -= Time.deltaTime;
                    }
                }
                if(combotimer < 0)
                    combotimer = 0;                

                /**kiblast**/
                if(kiblasttimer > 0)
                {
                    // The player can still turn with the stick while a ki blast is winding up.
                    if(movement != Vector3.zero)
                        transform.rotation = Quaternion.LookRotation (movement);

                    kiblasttimer -= Time.deltaTime;

                    ///////////////
                    /**COnfigura o comportamento do inimigo**/
                    clossestenemy combate = GetComponent<clossestenemy>();
                    // The clossestenemy component on this same object is told that a ranged action
                    // is active. It is looked up each step and cleared when the timer ends.
                    combate.especial = true;
                    ///////////////
                }
                if(kiblasttimer < 0)
                {
                    // Each timer is clamped to zero right after going negative, so these "< 0"
                    // blocks act as one-shot end handlers.
                    atacando = false;
                    kiblasttimer = 0;

                    ///////////////
                    /**COnfigura o comportamento do inimigo**/
                    clossestenemy combate = GetComponent<clossestenemy>();
                    combate.especial = false;
                    ///////////////
                }

                /**Antecipation da aceleração**/
                if(dashantecipationtimer > 0)
                {
                    // A Dash press sets 0.3 seconds of anticipation. The dash itself does not move
                    // until this reaches zero.
                    anim.CrossFade("dashantecipation",0.3f, PlayMode.StopSameLayer);
                    anim["dashantecipation"].speed = 1;
                    anim.Stop("pose_001");
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }
                if(dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }
                    
                /**dash**/
                if(invuneravel == 0 && pressed1 == true)
                {
                    // The dash moves only while the button is held (pressed1) and after the
                    // anticipation ends. It drains gastoEnergy[2] per second, and Berserker is
                    // refilled each step, so the dasher stays immune to punches and ki blasts.
                    if(dashtimer > 0 && dashantecipationtimer == 0)
                    {
                        /**energia**/
                        energia -= Time.deltaTime * gastoEnergy[2];

                        anim.Stop("pose_001");

                        Berserker = Berserkercooldown;
                        dasheffectobj.active = true;

                        transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

                        if(atacando == false)
                            anim.CrossFade("dash_001",0.3f);

                        // Makes only the first ray that hits in the fan start AttackPunch.
                        int dashpunch = 0;

                        /**Ele verifica o player e manda uma raycast para ele, baseado nisso ele decide se acerta ou não seus ataques
                         * que normalmente é executado para um fim realista, sendo assim ele segue o player de forma realista, o ataque e eterno.
                        Assim funcionaria a forma realista de mandar raycasts, porém ela logo foi alterada para 
                         facilitar a jogabilidade.**/
                        posplayer = Player.position;
                        newdist = Vector3.Distance(transform.position, posplayer);
                        // Casts 11 rays from targetray, starting straight ahead and turning 5
                        // degrees about world Y after each. The fan covers 0 to 50 degrees on one
                        // side: b = 0 is ahead and b = 10 is 50 degrees off.
                        for (int b = 0; b < 11; b++)
                        {
                            Debug.DrawRay(targetray.position, forwardRayDir * raydist, Color.green );

                            if (dashpunch == 0 && Physics.Raycast(targetray.position, forwardRayDir, out hitRayAuto, raydist, layermask))
                            {
                                anim.Stop("dash_001");
                                StartCoroutine(AttackPunch());
                                dashpunch = 1;
                            }

                            forwardRayDir = stepAngle * forwardRayDir;
                        }
                    }
                }
                // Letting go of the dash, or energy running out, pushes dashtimer below zero so
                // the cleanup block below runs once.
                if(pressed1 == false)
                    dashtimer = -0.1f;

                if(dashtimer < 0)
                {
                    // Ending a dash also ends Berserker, so immunity from dashing does not outlast
                    // it. A running special keeps its own Berserker.
                    if(especialtimer == 0)
                        Berserker = 0;
                    // The dash effect and wait are cleared, and dashtimer returns to 0 so Update
                    // can start a new dash.
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                /**especial**/
                if(especialtimer > 0)
                {
                    // Turning is allowed only during the first second of the special. For example,
                    // with especialcooldown 3 it is allowed while the timer is between 3 and 2.
                    if(especialtimer > especialcooldown -1 && movement != Vector3.zero)
                    {
                        transform.rotation = Quaternion.LookRotation (movement);
                    }
                    especialtimer -= Time.deltaTime;

                    ////////////////
                    /**Configura o comportamento do inimigo**/
                    clossestenemy combate = GetComponent<clossestenemy>();
                    combate.especial = true;
                    ////////////////
                }
                if(especialtimer < 0)
                {
                    atacando = false;
                    especialtimer = 0;

                    ///////////////
                    /**COnfigura o comportamento do inimigo**/
                    clossestenemy combate = GetComponent<clossestenemy>();
                    combate.especial = false;
                    ///////////////
                }

                /**Berserker**/
                if(Berserker > 0)
                {
                    // Berserker cancels any invulnerability on each step it runs.
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }
                if(Berserker < 0)
                    Berserker = 0;            

                /**Salto de tras**/
                if(jumpbacktimer > 0)
                {
                    // While positive, the character backs away at walking speed with the jumpBack
                    // clip.
                    jumpbacktimer -= Time.deltaTime;

                    anim.CrossFade("jumpBack",0.3f, PlayMode.StopSameLayer);

                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if(jumpbacktimer < 0)
                    jumpbacktimer = 0;
            }
        }

        /**Mover para tras por conta de hit**/
        if(movetoback > 0)
        {
            // Knockback sits outside the control block, so it still pushes the character back
            // while stunned.
            anim.Stop("dash_001");

            movetoback -= Time.deltaTime;
            
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }
        if(movetoback < 0)
            movetoback = 0;

        /**Andar**/
        if(control && !destroyed && !atacando && invuneravel == 0 && !pressed && inattacktimer == 0 && dashantecipationtimer == 0)
        {
            // Walking always translates along the current facing. The rotation block below turns
            // the character toward the stick.
            if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 ||
                UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                // Clearing release arms the slide latch for the next time the stick is let go.
                pressionaranalogico = true;
                release = 0;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);

                anim.Stop("pose_001");
                anim.Stop("levantar");
                // dash_001 doubles as the run clip. It is held back during the post-punch glide.
                if(afterPP == 0)
                    anim.CrossFade("dash_001",0.3f);
            }
            else
            {
                pressionaranalogico = false;
            }
        }

        /**Quando soltar é executado uma animação de deslize**/
        if(release == 0 && pressionaranalogico == false)
        {
            // pressionaranalogico changes only while walking is allowed, so the slide starts on
            // the first step without input after walking, once per release.
            releasetimer = 0.5f;
            release = 1;

        }
        /**Faz a transição de soltar o analogico ou soltar a tecla Direcional limitando as animações**/
        if(inattacktimer == 0 && releasetimer > 0)
        {
            // The slide shows only outside attacks. The stop clip plays at triple speed, and only
            // when no dash is active.
            slideeefect.active = true;
            anim.Stop("dash_001");
            if(dashtimer == 0)
            {
                anim.CrossFade("dashStopGround",0.3f, PlayMode.StopSameLayer);
                anim["dashStopGround"].speed = 3;
            }
            releasetimer -= Time.deltaTime;
        }
        if(releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }

        /**Rotaciona o personagem**/
        if(control && !destroyed && invuneravel == 0 &&  inattacktimer == 0)
        {
            // Faces the stick direction only when free to act.
            if (movement != Vector3.zero)  						
                transform.rotation = Quaternion.LookRotation (movement);
        }

        /**Você fica parado caso não tenha nenhuma tecla direcional apertada**/
        if(movement == Vector3.zero && !destroyed && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
        {
            // The idle pose needs no stick input and every action timer at zero.
            anim.Stop("dash_001");
            anim.CrossFade("pose_001");
        }
    }

    // Update is called once per frame
    public virtual void Update () 
    {
        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
        {
            // Releasing Kiblast clears pressed. While pressed is set, walking is blocked.
            pressed = false;
        }

        if(!destroyed)
        {
            if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                // Checked even while invulnerable, so a release during a knockdown still ends the
                // dash.
                dashtimer = -0.1f;
                pressed1 = false;
            }

            if(invuneravel == 0)
            {
                /**inputs**/
                if(control && invuneravel == 0)
                {
                    // On the press frame GetButton is also true, so the next check sets dashtimer
                    // in the same frame if energy is above zero.
                    if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Dash"))
                    {
                        pressed1 = true;
                        dashantecipationtimer = 0.3f;
                    }
                    // Nothing shown here counts dashtimer down, so a started dash lasts until
                    // release or until energy runs out.
                    if(dashtimer == 0 && energia > 0)
                    {
                        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                        {
                            dashtimer = dashcooldown;
                        }
                        else
                            pressed1 = false;
                    }

                    // GetButton means holding Attack starts a new combo as soon as the combo and
                    // attack timers are back at zero.
                    if(dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                    {
                        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") ||
                            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
                        {
                            StartCoroutine(Combo());
                        }
                    }

                    // Needs 20 energy to start, but the actual cost is gastoEnergy[1], taken when
                    // the blast fires.
                    if(dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                    {
                        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast"))
                        {
                            charge = false;
                            pressed = true;
                            StartCoroutine(Kiblast());
                        }
                    }

                    // Needs 50 energy and a fresh press. The cost gastoEnergy[3] is taken one
                    // second later.
                    if(dashtimer == 0 && especialtimer == 0 && energia >= 50)
                    {
                        if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial"))
                        {
                            charge = false;
                            StartCoroutine(Especial());
                        }
                    }

                    if(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
                    {
                        // Pauses the editor when running there.
                        Debug.Break();
                    }
               }
           }
        }
    }

    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {        
        // hits is local to one trigger call. After one branch applies, it only stops later
        // branches in the same call.
        int hits = 0;
        // Touching a DeadZone destroys the character one second later.
        if(colliderTrigger.gameObject.tag == "DeadZone")			
            StartCoroutine(MenosVida());

        if(hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
        {
            // Adds 2 life, which FixedUpdate caps at 6.
            vida +=2;
        }
        /***HITS BY ENEMY***/
        if(invuneravel == 0)
        {
            // The animation is chosen from resistencia before this hit subtracts from it. With
            // resistenciavalue 10, three hits take it 10, 6, 2, -2. All three play Hit_001, and
            // the third triggers the knockdown in FixedUpdate. Life drops at once, but the -4 and
            // the push-back apply only after the one-second stun.
            if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {
                control = false;
                combotimer = 0;

                if(resistencia > 0)
                    anim.CrossFade("Hit_001",0.3f, PlayMode.StopSameLayer);
                if(resistencia <= 0)
                {
                    anim.CrossFade("caidopreaction",0.3f, PlayMode.StopSameLayer);
                    StartCoroutine(Groundeffect());
                }
                vida--;
                hits++;
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];
            }
            // A ki blast hit causes no stun and takes only 1 resistencia.
            if(Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {
                if(resistencia > 0)
                    anim.CrossFade("Hit");
                if(resistencia <= 0)
                {
                    anim.CrossFade("caidopreaction",0.3f, PlayMode.StopSameLayer);
                    StartCoroutine(Groundeffect());
                }
                resistencia--;
                vida--;
                hits++;
                movetoback = movetobackcooldown[0];
            }
            // A special hit ignores Berserker and scapetimer. It cancels every running action and
            // uses the longer push-back at index 1.
            if(hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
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
                if(resistencia > 0)
                {
                    anim.CrossFade("HitImpact",0.3f, PlayMode.StopSameLayer);
                    StartCoroutine(Groundeffect());
                }
                resistencia -= 4;
                vida--;
                hits++;
                movetoback = movetobackcooldown[1];
            }
        }
    }
    /**COMBO**/
    public virtual IEnumerator Combo()
    {        
        // The combo and attack timers both take combocooldown. The spawned comboObj is parented to
        // this object, so it moves with the character.
        combotimer = combocooldown;
        inattacktimer = combotimer;
        int randanim = 0;
        if(control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position , target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }

        // Four punches of 0.2 seconds each: 0.1 seconds before the effect turns on and 0.1 seconds
        // before it turns off. A punch is skipped without waiting if the character is destroyed or
        // invulnerable.
        for(int r = 0; r < 4; r++)
        {

            if(destroyed == false && invuneravel == 0)
            {
                // The normal body effect is hidden during the punches and restored after the loop.
                speedbody.active = false;
                if(r == 0)
                {
                    anim.Play("SocoR_001",PlayMode.StopSameLayer);
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].gameObject.active = true;
                }
                if(r == 1)
                {
                    anim.Play("SocoL_001",PlayMode.StopSameLayer);
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].gameObject.active = true;
                }
                if(r == 2)
                {
                    anim.Play("SocoR_001",PlayMode.StopSameLayer);
                    anim["SocoR_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].gameObject.active = true;
                }
                if(r == 3)
                {
                    anim.Play("SocoL_001",PlayMode.StopSameLayer);
                    anim["SocoL_001"].speed = 5;
                    yield return new WaitForSeconds(0.1f);
                    punchseffects[r].gameObject.active = true;
                }
                yield return new WaitForSeconds(0.1f);
                punchseffects[r].gameObject.active = false;
                Debug.Log(randanim);
            }

        }
        speedbody.active = true;
        // The integer overload excludes the upper bound, so this picks 0 to 3.
        randomattack = Random.Range(0,4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;        
    }

    public virtual IEnumerator Punchs()
    {
        // The first punch is always SocoR because randanim starts at 0. Each later one is a random
        // pick of four clips, 0.2 seconds apart.
        combotimer = 0;
        int randanim = 0;
        if(control && invuneravel == 0)
        {
            GameObject combo = Instantiate(comboObj, target.transform.position , target.transform.rotation) as GameObject;
            combo.transform.parent = transform;
        }


        for(int r = 0; r < 4; r++)
        {
            if(randanim == 0)
            {
                anim.CrossFade("SocoR");
                anim["SocoR"].speed = 5;
            }
            if(randanim == 1)
            {
                anim.CrossFade("SocoL");
                anim["SocoL"].speed = 5;
            }
            if(randanim == 2)
            {
                anim.CrossFade("ChuteR");
                anim["ChuteR"].speed = 5;
            }
            if(randanim == 3)
            {
                anim.CrossFade("ChuteL");
                anim["ChuteL"].speed = 5;
            }
            yield return new WaitForSeconds(0.2f);
            randanim = Random.Range(0,4);
        }
        randomattack = Random.Range(0,4);
        yield return new WaitForSeconds(0.5f);
        atacando = false;
        wait = 0;        
    }

    /**KIBLAST**/
    public virtual IEnumerator Kiblast()
    {        
        // The shot spawns and energy is spent only after the full cooldown, and only if the
        // character is still in control and not invulnerable. A knockdown during the windup
        // cancels both.
        anim.CrossFade("Kiblast",0.3f, PlayMode.StopSameLayer);
        anim["Kiblast"].speed = 1;

        kiblasttimer = kiblastcooldown;
        inattacktimer = kiblastcooldown;

        yield return new WaitForSeconds(kiblastcooldown);

        if(control && invuneravel == 0)
        {
            Instantiate(kiblastObj, target.transform.position , target.transform.rotation);

            /**energia**/
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0,4);
        wait = 0;
    }

    /**ESPECIAL**/
    public virtual IEnumerator Especial()
    {        
        // Berserker starts at once, so the character is immune to punch and ki blast hits during
        // the windup.
        especialObjAnim.active = true;
        Berserker = Berserkercooldown;

        anim.CrossFade("FinalFlash",0.3f, PlayMode.StopSameLayer);
        anim["FinalFlash"].speed = 2;

        especialtimer = especialcooldown;
        inattacktimer = especialcooldown;


        yield return new WaitForSeconds(1);


        // After one second, the speed-line canvas effect runs and the beam spawns, but only if the
        // character is still in control and not invulnerable.
        if(control && invuneravel == 0)
        {
            exCanvas.ExActive();
            Instantiate(especialObj, target.transform.position , target.transform.rotation);

            /**energia**/
            energia -= gastoEnergy[3];
        }

        randomattack = Random.Range(0, 4);
        especialObjAnim.active = false;
        wait = 0;        
    }

    /**DASH**/
    public virtual IEnumerator Dash()
    {
        // Sets dash state only after a one-second delay.
        yield return new WaitForSeconds(1);
        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }

    /**Punch no dash**/
    public virtual IEnumerator AttackPunch()
    {
        pressed1 = false;
        // dashtimer goes to 0 rather than below it, so the dash cleanup block in FixedUpdate does
        // not run. The dash effect is turned off here after half a second instead.
        dashtimer = 0;
        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;
        if(control && invuneravel == 0)
            Instantiate(dashObj, target.transform.position , target.transform.rotation);

        /**Coloquei essa variavel para controlar os comandos depois do Punch apenas**/
        afterPP = afterPPcooldown;
        yield return new WaitForSeconds(0.5f);
        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0,4);
    }
    /**Menos vida**/
    public virtual IEnumerator MenosVida()
    {
        // Destroys the whole character one second after being started.
        yield return new WaitForSeconds(1);
        Destroy (gameObject);
    }

    /**Groundeffect**/
    public virtual IEnumerator Groundeffect()
    {
        // Spawns the ground effect one second after a knockdown hit, at wherever the character is
        // by then.
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position , transform.rotation);
    }
}
