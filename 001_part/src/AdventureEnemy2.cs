/*
 * Runs the whole enemy loop in FixedUpdate, switching between two modes chosen by searchMove. In
 * search mode dist is the distance to a random waypoint: the enemy walks there and, on arrival,
 * pauses for tonewpositioncooldown[0] seconds. Otherwise dist is the distance to the player.
 * Inside distMin the enemy winds up facing the player and then runs Attack, which spawns
 * especialObj after a delay. The special timer, the pause timer, dist and the shared kill count
 * link these steps, and the first three are copied into AdventureEnemyAnimator each step.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// Wanders toward random points, pausing at each, and when within distMin of the player winds up
/// and attacks.
/// </summary>
public class AdventureEnemy2 : MonoBehaviour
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
    public float tonewpositiontime;
    public float[] tonewpositioncooldown;
    public float searchnewposition;
    public float[] searchnewpositioncooldown;
    public Transform target;
    public int hits;
    public int wait;
    //common
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    }
    void FixedUpdate()
    {
        // Because this runs in FixedUpdate, every Time.deltaTime below reads the fixed timestep,
        // so each countdown advances once per physics step.
        GetComponent<AdventureEnemyAnimator>().timers[0] = tonewpositiontime; //tempo de avanço direto
        GetComponent<AdventureEnemyAnimator>().timers[1] = especialtimer;
        GetComponent<AdventureEnemyAnimator>().timers[2] = dist;
        #region common
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos"); // verifica objetos compartilhador
        #endregion
        myTransform = transform;
        int value = 0;
        Quaternion bagrego = transform.rotation;
        bagrego.z = value;
        transform.rotation = bagrego;
        #region maluquices
        int valuexrot = 0;
        Quaternion valuex = transform.rotation;
        valuex.x = valuexrot;
        transform.rotation = valuex;
        #endregion
        #region inimigoAntecipaçao inicio
        /////// POST ANIMATION
        if (especialtimer > 0) especialtimer -= Time.deltaTime;
        // atacando is cleared here, when the special timer set by Attack runs out, not inside
        // Attack itself.
        if (especialtimer < 0)
        {
            atacando = false;
            especialtimer = 0;
        }
        // Whichever distance dist holds, while it stays under 10 a new waypoint is rolled every
        // step: a point up to 50 units from the world origin, placed at the player's height.
        if (dist < 10)
        {
            pointtomove = Random.insideUnitSphere * 50; //geral 
            pointtomove.y = Player.position.y;
        }
        ///////// CONTROLE  
        //antecipationaction ultimo comando a ser usado
        if (dist > distMin)
        { //cancela se meter porradaria
            atacando = false;
            searchMove = true;

        }
        // Uses a fresh player distance rather than dist, so a nearby player cancels a search or a
        // pause even while dist holds the waypoint distance.
        if (Vector3.Distance(Player.position, myTransform.position) < distMin)
        { //cancela se meter porradaria
            searchMove = false;// mover somente se estiver fora de range
            tonewpositiontime = 0;
            // Re-arms the latch only when no attack is under way, so a running wind-up is not
            // restarted.
            if (atacando == false) wait = 0;
        }
        if (tonewpositiontime > 0) tonewpositiontime -= Time.deltaTime;
        // A pause ends when its countdown passes below zero; the enemy returns to searching with
        // the latch cleared.
        if (tonewpositiontime < 0)
        { // vraaauuuuuum procurar novas posiçoes
            tonewpositiontime = 0;
            searchMove = true;
            wait = 0;
        }
        // Counted down outside the control check, so a wind-up keeps running even while control is
        // off.
        if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime; // timer antecidping 
        #endregion fim 
        if (control == true)
        {
            if (searchMove == false)
            {
                if (dist < distMin)
                {
                    if (wait == 0)
                    {

                        atacipationactiontime = atacipationactiontimecooldown[0]; //seta tempo que vai durar ataque 
                        tonewpositiontime = 0; //deixa de procurar novas posições
                        searchMove = false;
                        atacando = true; //para nao buscar novas posições
                    }
                    wait = 1;
                    if (atacando == true)
                    {
                        if (atacipationactiontime > 0)
                        { //tempo de se configurar como antecipador de acao
                            Quaternion RotationGizmo = default(Quaternion);
                            if (Player != null) { RotationGizmo = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime); }
                            transform.rotation = Quaternion.Slerp(myTransform.rotation, RotationGizmo, rotspeed * Time.deltaTime);
                        }
                        // Clamped to 0 once the countdown crosses zero, so Attack starts only once
                        // per wind-up.
                        if (atacipationactiontime < 0)
                        { //inic effects e ataque
                            atacipationactiontime = 0;
                            StartCoroutine(Attack());
                            // After an attack close by, a nearer waypoint is chosen, up to 20
                            // units from the origin.
                            if (dist < 10)
                            {
                                pointtomove = Random.insideUnitSphere * 20; //geral 
                                pointtomove.y = Player.position.y;
                            }
                        }
                    }
                }
                dist = Vector3.Distance(Player.position, myTransform.position);
            }
            if (searchMove == true)
            {
                dist = Vector3.Distance(pointtomove, myTransform.position);
                if (!atacando)
                { //enquanto nao atacar ou estiver no perto do player
                    // Movement needs tonewpositiontime to be 0, so a running pause holds the enemy
                    // still.
                    if (dist > distMin && tonewpositiontime == 0)
                    {
                        transform.Translate(Vector3.forward * speed * Time.deltaTime);
                        //rotacao player pra ponto de ataque
                        Quaternion RotationGizmo = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
                        transform.rotation = Quaternion.Slerp(myTransform.rotation, RotationGizmo, rotspeed * Time.deltaTime);
                    }



                    // Reaching within distMin of the waypoint starts the pause only once, guarded
                    // by the wait latch.
                    if (dist < distMin)
                    {
                        if (wait == 0)
                        {
                            tonewpositiontime = tonewpositioncooldown[0];
                            searchMove = false;
                        }
                        wait = 1;
                    }

                }
            }
        }
    }
    public void OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
        {
            hits += 1;
            inimigosmortos += 1;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            Destroy(this.gameObject, 1);
        }
    }
    /// <summary>
    /// Unlike the first enemy, this waits especialtimercooldown seconds before spawning
    /// especialObj, then clears wait; the special timer set first drives the animator and the
    /// atacando reset in FixedUpdate.
    /// </summary>
    public IEnumerator Attack()
    {
        especialtimer = especialtimercooldown;
        yield return new WaitForSeconds(especialtimercooldown);
        Instantiate(especialObj, target.position, target.rotation);
        wait = 0;
    }
}
