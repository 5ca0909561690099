using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Player fighter. Update reads buttons and starts actions, and FixedUpdate counts the action
/// timers down and moves the body. Timers are clamped to exactly 0 when they run out, because many
/// checks here test "== 0" to mean idle.
/// </summary>
[System.Serializable]
public class FreezaPlayer : MonoBehaviour {


    public bool control;                            //Bool para conseguir controlar o player;
    public bool atacando;                             //Bool para controlar o combo de ataques;

    public int vida;                                  //Inteiro de vida;
    public int resistencia;                           //Inteiro de resistencia de ataques;
    public int resistenciavalue;                      //Inteiro de resistencia de ataques;
    public float recomporresisttimer;                 //Timer de recompor a resistencia;
    public float resistenciacooldown;                 //float de recompor a resistencia;
    /// <summary>
    /// Index 1 is the kiblast cost, 2 the dash cost per second, 3 the special cost.
    /// </summary>
    public int[] gastoEnergy;                         //vetor para gasto de energia de cada ataque;

    public float energia;                               //Banda de energia;
    public float delaytocharge;                         //float de delay para regenarar a barra de energia;
    public bool charge;                                 //Variavel de loading;

    public Transform Player;                          //Transform do player;
    public Transform myTransform;                     //Variavel myTransform;
    public Animation anim;                            //Variavel anim do tipo Animation;
    public float speed;                               //float de velocidade de caminhada;
    public float rotspeed;                            //float de velocidade de rotcao;
    public float dashspeed;                           //float velocidade do dash;

    public float invuneravel;                         //float da resistencia a ataques do player;
    public float invunecooldown;                      //float da resistencia a ataques do player;

    public GameObject target;                         //GameObject target do player;
    public Transform targetray;                       //Transform do targetray do player;                
    public float raydist;                             //float da distancia do raio;


    public float movetoback;                          //float para empurrao quando toma ataque;
    /// <summary>
    /// Index 0 is the pushback time for enemy punches and kiblasts, index 1 for the enemy special.
    /// </summary>
    public float[] movetobackcooldown;                //float para empurrao quando toma ataque;
    public float movetobackforce;                     //float para empurrao quando toma ataque;

    public float rodaraocolidirTime;                  //float para dar volta na colisao;
    public float rodaraocolidirCooldown;              //float para dar volta na colisao;

    public float inattacktimer;                       //timer para controlar o cooldown para o proximo ataque;
    public float atacipationactiontime;               //timer para controlar o cooldown para o proximo ataque;
    public float[] atacipationactioncooldown;         //cooldown para o proximo ataque;
    public int wait;                                  //Inteiro para controlar o cooldown para o proximo ataque;

    public float scapetimer;                          //timer para cooldown da acao de pulina;
    public float scapecooldown;                       //cooldown da acao de pulina;

    public float jumpbacktimer;                       //timer para cooldown da acao de pulina;
    public float jumpbackcooldown;                    //cooldown da acao de pulina;

    public float slide;                               //timer para a acao de slide;
    public float slidecooldown;                       //cooldown para a acao de slide;

    public float Berserker;                           //Timer para o tempo de ativacao da estrela no dash e especial ativada;
    public float Berserkercooldown;                   //cooldown para o tempo de ativacao da estrela no dash e especial ativada;
    public bool destroyed;                            //Player destroyado nao pode fazer acoes;
    public GameObject destroyedObj;                   //Objeto destroyed Inicialmente desativado;


    public float combotimer;                          //float de cooldown para combo;
    public float combocooldown;                       //float de cooldown para combo;
    public GameObject comboObj;                       //Objeto de combo;


    public float dashtimer;                           //timer para a acao de dash;
    public float dashcooldown;                        //cooldown para a acao de dash;
    public GameObject dashObj;                        //Objeto de dash;
    public GameObject dasheffectobj;                  //Objeto do efeito de dash;

    public float afterPP;                             //Tempo de pos acao depois do Dash;
    public float afterPPcooldown;                     //Cooldown de pos acao depois do Dash;

    public float kiblasttimer;                        //timer para a acao de Kiblast;
    public float kiblastcooldown;                     //cooldown para a acao de Kiblast;
    public GameObject kiblastObj;                     //Objeto do Kiblast;

    public float especialtimer;                       //timer para a acao especial;
    public float especialcooldown;                    //cooldown para a acao especial;
    public GameObject especialObj;                    //Objeto do especial;
    public GameObject especialObjAnim;                //Objeto da animacao de canalizacao de força pra ativar o especial;

    public float dist;                                //float de distancia do target do player;
    public float distMax;                             //float de distancia do target do player;
    public float distMin;                             //float de distancia do target do player;
    public bool pressed;                              //Confirmacao de apertar o botao;
    public bool pressed1;                             //Confirmacao de apertar o botao dois;
    public int randomattack;                          //Sorteio de ataques randomicos;

    public LayerMask layermask;                       //Camadas detectadas pelo raio de detecao de inimigo;
    /// <summary>
    /// The angle between neighbouring rays of the dash sweep.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);                      //angulo de troca para a detecao do raio de detecao de inimigo;
    public Vector3 InitialRotaion;                    //Vetor de posicao inicial;
    public Vector3 poss;                              //Posicao do player;
    public Vector3 pointtomove;                       //Posicoes Para Onde o player Vai;
    public float disttopoint;                         //float de distancia do target do player;

    public float rot;                                 //float para olhar o player;

    public Vector3 posplayer;                         //Posicao do objeto com a tag Player;

    public float newdist;                             //float de distancia do target do player;
    public Vector3 movement;                          //Vetor para armazenar o valor do movimento da entrada do player;

    public GameObject groundeffect;                   //Gameobject do efeito de chao quando player cai;
    public GameObject[] punchseffects;                //Gameobject dos gatilhos de ataques;
    public GameObject speedbody;                      //Gameobject do corpo da estrela do personagem em modo velocidade;

    public bool pressionaranalogico;                  //Verificacao de aperto de analgico;

    public float releasetimer;                        //Tempo pra soltar o botao e o player deslizar pro lado indicando que soltou do analogico;
    public int release;                               //Inteiro para saber se soltou ou nao do analogico;

    public GameObject slideeefect;                    //Efeito de desliza quando o player solta o analogico;
    public float dashantecipationtimer;               //Timer para dar uma breve antecipacao no dash;
    public int dashantecipation;                      //Antecipacao do dash;

    public GameObject dashantecipationeffect;         //Efeito de antecipacao de Dash;

    public GameObject morteControll;                  //GameObject de controle de morte do player;

    public ExSpeedLines exCanvas;                     //Variavel da classe "ExSpeedLines";

    // Use this for initialization
    IEnumerator Start()
    {
        // Needs a GameObject named ExCanvas carrying ExSpeedLines.
        exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();

        //Inicializando energia;                  
        energia = 100;
        delaytocharge = 3;

        //Inicializando as variaveis antes de iniciar o jogo;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        anim = GetComponent<Animation>();

        //Inicializando filhos do player;
        target = Player.transform.Find("target(Player)").gameObject;
        // These children must exist under the Player-tagged object. Find returns null otherwise,
        // and reading .gameObject or .transform from it throws.
        targetray = Player.transform.Find("targetray(Player)").transform;
        dasheffectobj = Player.transform.Find("DashNormal").gameObject;
        destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
        dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
        slideeefect = Player.transform.Find("effectslide").gameObject;
        // Only looked up when not set in the inspector.
        if (speedbody == null) speedbody = Player.transform.Find("BodyNormal").gameObject;

        // punchseffects must already have at least 4 slots from the inspector. These lines fill
        // slots; they don't size the array.
        punchseffects[0] = Player.transform.Find("PunchsFreeza/PunchR").gameObject;
        punchseffects[1] = Player.transform.Find("PunchsFreeza/PunchL").gameObject;
        // Indices 2 and 3 point at the same PunchR and PunchL children as 0 and 1, so switching
        // off 0 and 1 below also switches off 2 and 3.
        punchseffects[2] = Player.transform.Find("PunchsFreeza/PunchR").gameObject;
        punchseffects[3] = Player.transform.Find("PunchsFreeza/PunchL").gameObject;
        punchseffects[0].active = false;
        punchseffects[1].active = false;

        //Resistencia a ataques inicial;
        resistencia = resistenciavalue;

        //Desativando os efeitos;
        destroyedObj.active = false;
        dasheffectobj.active = false;
        slideeefect.active = false;
        dashantecipationeffect.active = false;

        //Para priorizar a camada da animacao;
        anim["dash_001"].layer = -1;
        anim["PowerPunch"].layer = 3;

        //Esperar alguns segundos para iniciar movimentacao (Do player);
        control = false;
        // Input is ignored for the first 2 s.
        yield return new WaitForSeconds(2);
        control = true;
    }

    //Movement of player rendering method Loop;
    void FixedUpdate()
    {
        //Setar valores para o player;
        PlayerPrefs.SetInt("Vida", vida);
        PlayerPrefs.SetFloat("Energia", energia);
        myTransform = transform;

        //Fixar altura e rotacao do player;
        transform.position = new Vector3(transform.position.x, -1.53F, transform.position.z);
        // Zeroing the z and then the x component keeps only the rotation about the up axis, so the
        // fighter stays upright whatever turned it.
        transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

        //Variavel de direcao do raio de detecao do inimigo;
        Vector3 direction = targetray.forward;
        RaycastHit hit = new RaycastHit();

        //Acoes de movimentacao;
        float horiz = CrossPlatformInputManager.GetAxis("Horizontal");
        float vert = CrossPlatformInputManager.GetAxis("Vertical");
        // Already scaled by deltaTime and speed, but only used for facing (LookRotation) and zero
        // tests. Walking translates by speed along forward instead.
        movement = new Vector3(horiz * Time.deltaTime * speed, 0, vert * Time.deltaTime * speed);

        //Get de componentes de outros scipts na mesma gameobject;
        clossestenemy getclossestenemy = GetComponent<clossestenemy>();

        //Se estiver invuneravel -> Se for ataque ele nao anima ate completar a resitencia a ataques;
        if (invuneravel > 0)
        {
            // Legacy CrossFade only stops clips on its own layer. Raising the hit and fall clips
            // above the others lets them show over attack and walk clips while invulnerable.
            anim["caido_001"].layer = 9;
            anim["HitImpact"].layer = 10;
            anim["Hit"].layer = 10;
            anim["Hit_001"].layer = 10;
            anim["dash_001"].layer = 10;
        }
        //Se nao tiver invuneravel -> camadas normais das animacoes;
        if (invuneravel <= 0)
        {
            anim["caido_001"].layer = 0;
            anim["HitImpact"].layer = 0;
            anim["Hit"].layer = 0;
            anim["Hit_001"].layer = 0;
            anim["dash_001"].layer = -1;
        }


        //Se nao estiver carregando e a energia nao estiver cheia;
        if (charge == false && energia < 100)
        { //Diminuir o delay de 3 segundos;
            delaytocharge -= Time.deltaTime;

            //Se o delay de 3 segundos acabar -> inicia o Charge
            if (delaytocharge < 0)
            {
                //Inicializar Charge e comecar a aumentar a barra de energia;
                charge = true;
                delaytocharge = 3;
            }
        }

        //Se estiver em charge -> a barra de energia aumenta continuamente;
        if (charge == true) energia = energia + Time.deltaTime * 15 / 2;

        //Se a energia passar do valor maximo -> para o charge e limita a energia;
        if (energia > 100)
        {
            //charge zera e a energia nao aumenta mais;
            charge = false;
            energia = 100;
        }

        //Se a energia ficar negativa;
        if (energia < 0)

        {
            // Running out of energy also drops the held dash, so the dash block stops draining.
            energia = 0;
            pressed1 = false;
        }

        //Morrer se chegar a zero de vida;
        if (vida <= 0)
        {
            //Iniciando a destruicao do player;
            StartCoroutine(MenosVida());

            //Ativando a variavel de destroyed -> bool;
            destroyed = true;
        }

        //Status para nao passar de 6 pontos de vida;
        if (vida >= 6) vida = 6;

        //Animacao de player quando toma algum golpe e cair no chao
        if (destroyed == true)
        {
            //Bloquear movimentos do player;
            control = false;

            //Anima quando player tomar um ataque;
            anim.CrossFade("HitImpact");

            //Efeito de destruicao de corpo do player;
            destroyedObj.active = true;

            //Coreografia do ataque de força no impacto do inimigo;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        //Enquanto o player ainda estiver vivo -> Funcoes de movimentacao funcionam;
        if (destroyed == false)
        {
            dist = Vector3.Distance(this.myTransform.position, Player.position);
            // Resistance below 0 means the guard broke: a knockdown lasting resistenciacooldown
            // seconds, resistance refilled, and invulnerability for invunecooldown seconds.
            // Example: with resistenciavalue 8, two enemy punches (-4 each) give 0 and then -4, so
            // only the second one knocks down.
            if (resistencia < 0)
            {
                Debug.Log("aaaaaa");
                recomporresisttimer = resistenciacooldown;
                resistencia = resistenciavalue;
                invuneravel = invunecooldown;
            }
            if (recomporresisttimer > 0)
            {

               // The fallen clip only plays while the knockdown timer is between 1 and 3 seconds.
               if (1 < recomporresisttimer && recomporresisttimer < 3) anim.CrossFade("caido_001");

                recomporresisttimer -= Time.deltaTime;
            }
            if (recomporresisttimer <= 0) recomporresisttimer = 0;


            if (invuneravel > 0)
            {
                // Being knocked down clears the attack flag and stops the run clip on every step.
                atacando = false;
                anim.Stop("dash_001");
                invuneravel -= Time.deltaTime;
            }
            if (invuneravel <= 0) invuneravel = 0;

            //No fim do tempo de invuneravel -> anima o levantar;
            if (0 < invuneravel && invuneravel < 1) anim.CrossFade("levantar");

            //Enquanto estiver o tempo de afterpp -> nao permite o movimento dependendo do dash mas ele anda devagar;
            if (afterPP > 0)
            {
                anim.Stop("dash_001");

                transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                afterPP -= Time.deltaTime;
            }
            if (afterPP <= 0) afterPP = 0;


            //Se o player tiver controle -> executa as acoes;
            if (control == true)
            {


                //Contador de tempo Animation inAttack;            
                if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
                if (inattacktimer <= 0) inattacktimer = 0;

                //Enquanto estiver o tempo de combo e nao tiver invunerabilidade;
                //O player anda para frente enquanto desfere o combo;
                if (invuneravel == 0 && combotimer > 0)
                {
                    anim.Stop("dash_001");

                    //Efeito de andar para frente enquanto ataca;
                    transform.Translate(Vector3.forward * speed / 3 * Time.deltaTime);
                    combotimer -= Time.deltaTime;

                }
                if (combotimer <= 0) combotimer = 0;



                //Enquanto estiver function de kiblast ele olha para a direcao caso esteja apertando o analogico;
                if (kiblasttimer > 0)
                {
                    // The fighter can still turn with the stick during the kiblast.
                    if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);

                    kiblasttimer -= Time.deltaTime;

                    getclossestenemy.especial = true;
                }
                // Strictly less than 0: after its last decrement the timer lands on a negative
                // value. This one-step cleanup then sets it to 0, releases atacando and clears the
                // clossestenemy especial flag.
                if (kiblasttimer < 0)
                {
                    //Nao tem ataque especial;
                    atacando = false;

                    kiblasttimer = 0;

                    getclossestenemy.especial = false;
                }

                //Antecipacao do dash;
                if (dashantecipationtimer > 0)
                {
                    anim.CrossFade("dashantecipation");
                    anim["dashantecipation"].speed = 1f;
                    anim.Stop("pose");
                    dashantecipationtimer -= Time.deltaTime;
                    dashantecipationeffect.active = true;
                }

                //Terminou a antecipacao do dash;
                if (dashantecipationtimer < 0)
                {
                    dashantecipationtimer = 0;
                    dashantecipationeffect.active = false;
                }



                //Ataque especial 'Dash';
                //Enquanto não estiver invuneravel -> não sendo atacado;
                //Gasta energia enquanto o dash estiver ativo;
                //Player é transportado para frente de acordo com a velocidade do valor vindo da variável dashspeed;
                //Caso Dash esteja ativo -> Animação de dash;    
                if (invuneravel == 0 && pressed1 == true && dashtimer > 0 && dashantecipationtimer == 0)
                {
                    energia -= Time.deltaTime * gastoEnergy[2];
                    anim.Stop("pose");

                    Berserker = Berserkercooldown;


                    dasheffectobj.active = true;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                    if (!atacando) anim.CrossFade("dash_001");
                    int z;

                    int baterDash = 0;
                    posplayer = Player.position;
                    newdist = Vector3.Distance(this.transform.position, posplayer);

                    // Sweeps 11 rays from targetray, each turned 5 degrees (stepAngle) about the
                    // up axis from the one before, so together they cover 50 degrees to one side
                    // of its forward. baterDash lets only the first hit in a step start
                    // AttackPunch.
                    for (z = 0; z <= 10; z++)
                    {
                        Debug.DrawRay(targetray.position, direction * raydist, Color.green);



                        if (baterDash == 0 && Physics.Raycast(targetray.position, direction, out hit, raydist, layermask))
                        {
                            anim.Stop("dash_001");
                            StartCoroutine(AttackPunch());
                            baterDash = 1;
                        }


                        direction = stepAngle * direction;

                    }


                }



                // -0.1 marks a released dash. The block below turns it into the idle 0 and clears
                // the dash effects in the same step.
                if (pressed1 == false && especialtimer == 0) dashtimer = -0.1f;
                if (dashtimer < 0)
                {

                    Berserker = 0;
                    dasheffectobj.active = false;
                    wait = 0;
                    dashtimer = 0;
                }

                if (especialtimer > 0)
                {

                    // Steering is allowed only in the first second of the special. Example: with
                    // especialcooldown 3, only while especialtimer is above 2.
                    if (especialtimer > especialcooldown - 1 && movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
                    especialtimer -= Time.deltaTime;
                    getclossestenemy.especial = true;
                }
                if (especialtimer < 0)
                {
                    //Nao tem ataque especial;
                    atacando = false;
                    especialtimer = 0;

                    getclossestenemy.especial = false;
                }



                //Enquanto o Berserker estiver ativo -> zera o tempo de invuneravel;
                if (Berserker > 0)
                {
                    invuneravel = 0;
                    Berserker -= Time.deltaTime;
                }

                if (Berserker <= 0) Berserker = 0;



                //Jump -> "Scape from the attack"
                if (jumpbacktimer > 0)
                {
                    jumpbacktimer -= Time.deltaTime;

                    anim.CrossFade("jumpBack");
                    transform.Translate(-Vector3.forward * Time.deltaTime * speed);
                }
                if (jumpbacktimer <= 0) jumpbacktimer = 0;









            }
        }



        //Se levando empurrao -> ele para de atacar e sofre a dificuldade do empurrao;
        if (movetoback > 0)
        {
            anim.Stop("dash_001");
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

        }
        if (movetoback <= 0) movetoback = 0;

        //Walking and Animation control...
        //Se nao tiver morto|| se nao estiver em destroyed || nao tiver pressed (kiblast) || se já terminou o ataque || Release (to start other att in combo movement);
        if (control == true && destroyed == false && atacando == false && invuneravel == 0 && pressed == false && inattacktimer == 0 && dashantecipationtimer == 0)
        {

            //se o movimento horizontal e vertical nao for status zero -> para de rodar o idle;
            if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
            {
                pressionaranalogico = true;
                //Aperto de analogico pressionado -> release = 0;
                release = 0;

                //Translate -> Andando para frente;
                transform.Translate(Vector3.forward * speed * Time.deltaTime);

                //Animacao de run -> Mas nao deixa desativar o charging;
                anim.Stop("pose");
                anim.Stop("levantar");

                //Animacao de run -> Mas nao deixa desativar o charging;
                if (afterPP == 0) anim.CrossFade("dash_001");
            }
            else pressionaranalogico = false;
        }




        //Se o botao do analogico nao estiver pressionado e nao tiver soltado ainda...
        if (release == 0 && pressionaranalogico == false)
        {
            releasetimer = 0.5f;
            release = 1;
        }
        //Se soltar o analogico o release passa a ser 1 e inicia a animacao normal;

        if (inattacktimer == 0 && releasetimer > 0)
        {
            slideeefect.active = true;
            anim.Stop("dash_001");
            // The stop-on-ground clip is skipped while dashing.
            if (dashtimer == 0)
            {
                anim.CrossFade("dashStopGround");
                anim["dashStopGround"].speed = 3;
            }
            releasetimer -= Time.deltaTime;
        }

        if (releasetimer < 0)
        {
            slideeefect.active = false;
            releasetimer = 0;
        }
        //Olhar na direcao do movimento na verdade eh so o olhar do analogico;            

        //Enquanto o controle do player estiver ok - e os comandos de desativacao nao estiverem ativados || OLHE PARA A DIRECAO DO MOVIMENTO DO ANALOGICO;
        if (control == true && destroyed == false && invuneravel == 0 && inattacktimer == 0)
        {
            if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(movement);
        }

        //Animacao normal quando nenhuma outra acao estiver ativa;
        if (movement == Vector3.zero && destroyed == false && invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && kiblasttimer == 0 && especialtimer == 0 && combotimer == 0 && releasetimer == 0)
        {
            anim.Stop("dash_001");
            anim.CrossFade("pose");
        }
    }


    void Update()
    {
        if (CrossPlatformInputManager.GetButtonUp("Kiblast")) pressed = false;

        //If player is not destroyed
        if (destroyed == false)
        {

            //Soltar os botoes para desativar os comandos;
            if (CrossPlatformInputManager.GetButtonUp("Dash"))
            {
                // Negative rather than 0, so that the dashtimer < 0 block in FixedUpdate runs
                // once and clears Berserker and the dash effect.
                dashtimer = -0.1f;
                pressed1 = false;
            }


            //enquanto o player nao estiver invuneravel ele pode usar os comandos;       
            if (control && invuneravel == 0)
            {
                //Apenas para ligar o dashantecipation;
                if (CrossPlatformInputManager.GetButtonDown("Dash"))
                {
                    pressed1 = true;
                    dashantecipationtimer = 0.3f;
                }



                //Se o dash nao estiver ligado e player tiver energia ele pode usar o dash;
                if (dashtimer == 0 && energia > 0)
                {
                    //Confirmacao de apertar o botao do dash;
                    if (CrossPlatformInputManager.GetButton("Dash")) dashtimer = dashcooldown;
                    else pressed1 = false;
                }

                //Caso o botao de ataque for pressionado e nao estiver em outra acao -> combo;
                if (dashtimer == 0 && inattacktimer == 0 && combotimer == 0)
                {

                    // GetButton as well as GetButtonDown, so holding Attack starts the next combo
                    // as soon as combotimer and inattacktimer reach 0.
                    if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")) StartCoroutine(Combo());
                }


                //Kiblast: precisa de 20 de energia e nao pode estar em outra acao;
                if (dashtimer == 0 && inattacktimer == 0 && kiblasttimer == 0 && energia >= 20)
                {
                    if (CrossPlatformInputManager.GetButton("Kiblast"))
                    {
                        charge = false;
                        pressed = true;
                        StartCoroutine(Kiblast());
                    }
                }

                //Ativacao do ataque especial, precisa de 50 de energia;
                if (dashtimer == 0 && especialtimer == 0)
                {
                    // The same holds for the special: 50 energy at the press, gastoEnergy[3] taken
                    // 1 s later. Any negative result is clamped to 0 by FixedUpdate.
                    if (energia >= 50 && CrossPlatformInputManager.GetButtonDown("Especial"))
                    {
                        charge = false;
                        StartCoroutine(Especial());
                    }
                }

                //Pause;
                if (CrossPlatformInputManager.GetButtonDown("Pause")) Debug.Break();
            }

        }

    }

    //Collider to control triggers;
    IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        //Contador de hits para nao tomar mais de um golpe na mesma colisao;
        int hits = 0;

        //Morre ao cair na DeadZone e ganha mais vida caso passe por uma fruta;
        if (colliderTrigger.gameObject.tag == "DeadZone") StartCoroutine(MenosVida());
        // FixedUpdate caps life at 6, so a fruit never takes it higher.
        if (hits == 0 && colliderTrigger.gameObject.name == "LifeFruit") vida += 2;

        // While invulnerable, every enemy hit is ignored, the special included.
        if (invuneravel == 0)
        {



            //Enquanto o player não estiver com a estrela ativa e nao estiver usando pulo;
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
            {

                //Nao posso fazer nada apos ser acertado;
                control = false;
                combotimer = 0;

                if (resistencia > 0) anim.CrossFade("Hit_001");

                //plays Animation;
                if (resistencia <= 0)
                {
                    //Plays Animation;
                    anim.CrossFade("caidopreaction");

                    //Plays Fumegant plash on impact;
                    StartCoroutine(Groundeffect());
                }

                //Loses 1 life;
                vida -= 1;
                hits += 1;
                // Control comes back after 1 s. The resistance loss and the pushback also wait for
                // it, so the animation choice above uses the resistance from before this hit.
                yield return new WaitForSeconds(1);
                control = true;
                resistencia -= 4;
                movetoback = movetobackcooldown[0];


            }
            //Enquanto o player não estiver com a estrela ativa e nao estiver usando pulo;
            if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
            {

                //Plays Animation;
                if (resistencia > 0) anim.CrossFade("Hit");

                //plays Animation;
                if (resistencia <= 0)
                {
                    //Plays Animation;
                    anim.CrossFade("caidopreaction");

                    //Plays Fumegant plash on impact;
                    StartCoroutine(Groundeffect());
                }


                //Decrease resistence
                resistencia -= 1;

                //Loses 1 life;
                vida -= 1;
                hits += 1;

                //Move a bit to back normally;            
                movetoback = movetobackcooldown[0];


            }
            //Especial do inimigo -> interrompe todas as acoes do player;
            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
            {


                //Always stop to get hit;               
                dashtimer = 0;
                combotimer = 0;
                especialtimer = 0;
                kiblasttimer = 0;
                scapetimer = 0;
                pressed = false;
                pressed1 = false;
                dasheffectobj.active = false;
                Berserker = 0;

                //Plays Animation;
                if (resistencia > 0)
                {
                    //Anima o impacto;
                    anim.CrossFade("HitImpact");

                    //Plays Groundeffect;
                    StartCoroutine(Groundeffect());
                }


                //Decrease resistence;
                resistencia -= 4;

                //Loses 1 life;
                vida -= 1;
                hits += 1;

                //Move a bit to back normally;            
                movetoback = movetobackcooldown[1];

            }
        }

    }


    //Ataques que executam as funcoes para ataques;
    IEnumerator Combo()
    {

        // inattacktimer matches combotimer, so walking, stick turning and a new combo or kiblast
        // all wait for it.
        combotimer = combocooldown;
        inattacktimer = combotimer;

        int randanim = 0;

        //Enquanto o player estiver com controle e sem invunerabilidade;
        if (control == true && invuneravel == 0)
        {
            //Instancia o objeto de combo;
            GameObject combo = (GameObject)Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            // Parented so the combo object follows the fighter.
            combo.transform.parent = transform;


        }



        int r;
        // Four punches, right-left-right-left, each taking 0.1 s to switch its effect on and 0.1 s
        // to switch it off: 0.8 s in all, then 0.5 s before atacando clears. A punch is skipped
        // without waiting if the fighter is destroyed or invulnerable.
        for (r = 0; r < 4; r++)
        {
            if (destroyed == false && invuneravel == 0)
            {

                //To disable speed expressions;
                speedbody.active = false;

                if (r == 0)
                {

                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;

                    //Esperar alguns segundos para ativar o effect do golpe;                   
                    yield return new WaitForSeconds(0.1F);
                    punchseffects[r].active = true;


                }
                if (r == 1)
                {

                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;

                    //Esperar alguns segundos para ativar o effect do golpe;                   
                    yield return new WaitForSeconds(0.1F);
                    punchseffects[r].active = true;

                }
                if (r == 2)
                {

                    anim.Play("SocoR_001");
                    anim["SocoR_001"].speed = 5;

                    //Esperar alguns segundos para ativar o effect do golpe;                   
                    yield return new WaitForSeconds(0.1F);
                    punchseffects[r].active = true;

                }
                if (r == 3)
                {

                    anim.Play("SocoL_001");
                    anim["SocoL_001"].speed = 5;

                    //Esperar alguns segundos para ativar o effect do golpe;                   
                    yield return new WaitForSeconds(0.1F);
                    punchseffects[r].active = true;

                }

                //Desactiva o efeito do golpe;
                yield return new WaitForSeconds(0.1F);
                punchseffects[r].active = false;
                Debug.Log(randanim);


            }
        }
        //Ativando os efeitos da estrela na velocidade;
        speedbody.active = true;
        // Random.Range with ints excludes the top value, so this gives 0 to 3.
        randomattack = Random.Range(0, 4);

        yield return new WaitForSeconds(0.5F);


        //Terminou qualquer ataque;
        atacando = false;
        wait = 0;


    }

    //Sequencia de golpes aleatorios;
    IEnumerator Punchs()
    {
        combotimer = 0;

        //Animacao sorteada;
        int randanim = 0;

        //Enquanto o player estiver com controle e sem invunerabilidade;
        if (control == true && invuneravel == 0)
        {

            //Instancia o objeto de combo;
            GameObject combo = (GameObject)Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
            combo.transform.parent = transform;
        }



        //Sequencia de socos e chutes;
        int r = 0;
        while (r < 4)
        {


            // randanim starts at 0, so the first strike is always SocoR. The next three are picked
            // at random among the four clips, 0.2 s apart.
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


            yield return new WaitForSeconds(0.2F);

            randanim = Random.Range(0, 4);

            r++;
        }
        randomattack = Random.Range(0, 4);
        yield return new WaitForSeconds(0.5F);

        //Terminou os ataques;
        atacando = false;
        wait = 0;


    }



    //Para o ataque Kiblast que o player manda pro inimigo;
    IEnumerator Kiblast()
    {
        anim.CrossFade("Kiblast");
        anim["Kiblast"].speed = 1;
        kiblasttimer = kiblastcooldown;

        // inattacktimer blocks walking and the general stick turning during the wind-up. The
        // kiblast block in FixedUpdate still turns the fighter with the stick.
        inattacktimer = kiblastcooldown;

        //Esperar o tempo do kiblast antes de lancar;
        yield return new WaitForSeconds(kiblastcooldown);

        //Enquanto o player estiver com controle e sem invunerabilidade;
        if (control == true && invuneravel == 0)
        {

            //Instanciar o kiblast em cima do player target e a mesma rotacao do player;
            Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

            //Loses some energy;
            energia -= gastoEnergy[1];
        }
        randomattack = Random.Range(0, 4);
        wait = 0;

    }
    //Ataque especial SuperNova;
    IEnumerator Especial()
    {

        especialObjAnim.active = true;

        // Berserker makes the fighter ignore enemy punches and kiblasts during the wind-up.
        Berserker = Berserkercooldown;

        //"SuperNova" animation for ultimate attack;
        anim.CrossFade("SuperNova");
        anim["SuperNova"].speed = 2;
        especialtimer = especialcooldown;

        inattacktimer = especialcooldown;

        //Esperar alguns segundos até a animacao acumular a força rajada "SuperNova";
        yield return new WaitForSeconds(1);

        //Enquanto o player estiver com controle e sem invunerabilidade;
        if (control == true && invuneravel == 0)
        {
            exCanvas.ExActive();

            //Ativa o especial Rajada;
            Instantiate(especialObj, target.transform.position, target.transform.rotation);

            //Loses some energy;
            energia -= gastoEnergy[3];
        }
        randomattack = Random.Range(0, 4);
        especialObjAnim.active = false;
        wait = 0;

    }

    //Ativa o dash apos um segundo;
    IEnumerator Dash()
    {
        // The dash is armed only after 1 s.
        yield return new WaitForSeconds(1);

        Berserker = Berserkercooldown;
        dashtimer = dashcooldown;
        inattacktimer = dashcooldown;
    }
    //Quando o dash acerta -> animation de murro;
    IEnumerator AttackPunch()
    {
        // Ends the dash at once, so the ray sweep stops starting new punches.
        pressed1 = false;
        dashtimer = 0;

        anim.CrossFade("PowerPunch");
        anim["PowerPunch"].speed = 2;

        //Ativando o objeto de impulso;
        if (control == true && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);

        // After the punch, the fighter drifts forward at a third of walking speed for
        // afterPPcooldown seconds.
        afterPP = afterPPcooldown;

        yield return new WaitForSeconds(0.5F);


        atacipationactiontime = 0;
        atacando = false;
        wait = 0;
        dasheffectobj.active = false;
        randomattack = Random.Range(0, 4);

    }



    //Destroi o player apos um segundo;  
    IEnumerator MenosVida()
    {
        //Esperar um segundo antes de destruir;
        yield return new WaitForSeconds(1);

        //Destroi o player;
        Destroy(gameObject);
    }
    IEnumerator Groundeffect()
    {
        //Ativacao do efeito com atraso para coincidir com a queda;
        yield return new WaitForSeconds(1);
        Instantiate(groundeffect, transform.position, transform.rotation);
    }

}
