/*
 * Runs a player-controlled fighter, splitting the work between Unity's two per-frame callbacks.
 * Update reads button presses and releases, sets flags and timers, and starts the attack
 * coroutines (Combo, Kiblast, Especial, Especial2) or Reflect. FixedUpdate then counts those
 * timers down, moves and turns the transform, regenerates energy, runs the transformation gauge,
 * and copies the state into CharacterAnimator every step. OnTriggerEnter turns named enemy
 * colliders into lost life, lost resistance and a knockback timer. Most timers count down to
 * exactly 0, which means idle, so each countdown clamps negative values back to 0 before the next
 * exact-zero test.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class GogetaPlayerAnimatorSSJ1New : MonoBehaviour
{
  /// <summary>
  /// Gate for stick movement and every action; false for the first 2 seconds after Start and forced
  /// false while caindo or destroyed.
  /// </summary>
  public bool control;
  /// <summary>
  /// Blocks stick movement while true; timer expiries, stun and the attack coroutines clear it.
  /// </summary>
  public bool atacando;
  /// <summary>
  /// Life, capped at 6 in FixedUpdate and written to PlayerPrefs "Vida" each step; at 0 or below
  /// the object is marked destroyed.
  /// </summary>
  public int vida;
  /// <summary>
  /// Energy in the range 0 to 100; regenerates at 7.5 per second once charge turns on, and is spent
  /// by dash, kiblast and especial.
  /// </summary>
  public float energia;
  public float delaytocharge;
  public bool charge;
  /// <summary>
  /// Indexed by 1 (each kiblast shot), 2 (dash drain per second) and 3 (each especial), so it needs
  /// at least four entries.
  /// </summary>
  public int[] gastoEnergy;
  public Transform Player;
  public Transform myTransform;
  public Animator anim;
  /// <summary>
  /// Stun timer: while above 0 it blocks actions and stick movement, and OnTriggerEnter ignores
  /// every damaging trigger.
  /// </summary>
  public float invuneravel;
  public float invunecooldown;
  /// <summary>
  /// Poise: punch and especial hits take 4, kiblast hits take 1; going below 0 refills it and
  /// starts a stun.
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
  /// <summary>
  /// Action lock set by the attack coroutines; while above 0 the stick does not move the body and
  /// no new attack can start.
  /// </summary>
  public float inattacktimer;
  public float combotimer;
  public float combocooldown;
  public GameObject comboObj;
  public float dashtimer;
  public float dashcooldown;
  public GameObject dashObj;
  public GameObject dasheffectobj;
  public GameObject dasheffectobj2;
  public float afterPP;
  public float afterPPcooldown;
  public float kiblasttimer;
  public float kiblastcooldown;
  public GameObject kiblastObj;
  public float especialtimer;
  public float especialcooldown;
  public GameObject especialObj;
  public GameObject especialObj2;
  public GameObject[] especialObjAnim;
  /// <summary>
  /// Knockback timer: while above 0 the body is pushed backward at movetobackforce, even without
  /// control.
  /// </summary>
  public float movetoback;
  /// <summary>
  /// Index 0 is the knockback length for punch and kiblast hits, index 1 for especial hits.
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
  /// Super armour timer: while above 0 it keeps the stun at 0, and punch or kiblast triggers do no
  /// damage.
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
  /// <summary>
  /// Random.Range with int bounds gives 0 to 3 here.
  /// </summary>
  public int randomattack;
  public LayerMask layermask;
  /// <summary>
  /// A 5-degree turn about world up, applied after each ray of the dash sweep, so 11 rays cover 0
  /// to 50 degrees to one side of targetray.
  /// </summary>
  public Quaternion stepAngle;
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
  public float releasetimer;
  public int release;
  public GameObject slideeefect;
  public float dashantecipationtimer;
  public int dashantecipation;
  public GameObject dashantecipationeffect;
  public GameObject morteControll;
  public ExSpeedLines exCanvas;
  public float clossestenemyTime;
  public bool transformado;
  public float transformTime;
  public bool transformCharging;
  public float transformEnergia;
  public GameObject TransformEffects;
  public GameObject transformBody;
  public float transformDegreaseDelay;
  public float transformActiveDelay;
  public bool pressed2;
  public int hits;
  public LayerMask layermask2;
  public GameObject[] attack;
  public float raydist2;
  /// <summary>
  /// Same 5-degree step for the reflect sweep, whose 20 rays cover 0 to 95 degrees.
  /// </summary>
  public Quaternion stepAngle2;
  public GameObject destroymagia;
  public GameObject effect;
  public float reflecttime;
  public float reflectcooldown;
  public bool reflect;
  public GameObject[] reflectpoints;
  public GameObject groundSmokeSlide;
  public GameObject RockCrushHitImpact;
  public int callrockcrush;
  public bool caindo;
  public Vector3 caindoRotation;
  /// <summary>
  /// 0 means no fall direction chosen yet; 1 falls forward, 2 falls backward.
  /// </summary>
  public int caidoDirection;
  public GogetaPlayerAnimatorSSJ1New()
  {
    // Both sweep steps are built here as fixed rotations; nothing in this class changes them
    // afterwards.
    this.stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
    this.stepAngle2 = Quaternion.AngleAxis(5f, Vector3.up);
  }

  /// <summary>
  /// Finds the child objects of the Player-tagged object, hides the effects, then holds input off
  /// for 2 seconds.
  /// </summary>
  public virtual IEnumerator Start()
  {
    // Needs a scene object named "ExCanvas" carrying ExSpeedLines, used when a special fires.
    this.exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
    this.energia = 100f;
    this.delaytocharge = 3f;
    this.Player = GameObject.FindGameObjectWithTag("Player").transform;
    this.anim = this.GetComponent<Animator>();
    this.target = Player.transform.Find("target(Player)").gameObject;
    this.targetray = Player.transform.Find("targetray(Player)").transform;
    this.dasheffectobj = Player.transform.Find("DashNormal").gameObject;
    this.dasheffectobj2 = Player.transform.Find("DashNormal2").gameObject;
    this.destroyedObj = Player.transform.Find("DestroyedImpulse").gameObject;
    this.dashantecipationeffect = Player.transform.Find("antecipationDash").gameObject;
    this.slideeefect = Player.transform.Find("effectslide").gameObject;
    // Looked up only when the inspector left it empty, so an assigned body object is kept.
    if (this.speedbody == null)
    {
      this.speedbody = Player.transform.Find("BodyNormal").gameObject;
    }
    // punchseffects needs four slots; slots 2 and 3 reuse the PunchR and PunchL objects, so
    // Combo's four punches alternate right and left.
    this.punchseffects[0] = Player.transform.Find("Punchs1/PunchR").gameObject;
    this.punchseffects[1] = Player.transform.Find("Punchs1/PunchL").gameObject;
    this.punchseffects[2] = Player.transform.Find("Punchs1/PunchR").gameObject;
    this.punchseffects[3] = Player.transform.Find("Punchs1/PunchL").gameObject;
    this.punchseffects[0].active = false;
    this.punchseffects[1].active = false;
    // reflectpoints needs three slots, matching Reflect's random index 0 to 2.
    this.reflectpoints[0] = Player.transform.Find("target(Reflect)/Left").gameObject;
    this.reflectpoints[1] = Player.transform.Find("target(Reflect)/Right").gameObject;
    this.reflectpoints[2] = Player.transform.Find("target(Reflect)/Front").gameObject;
    this.resistencia = this.resistenciavalue;
    this.destroyedObj.SetActive(false);
    this.dasheffectobj.SetActive(false);
    this.dasheffectobj2.SetActive(false);
    this.slideeefect.SetActive(false);
    this.dashantecipationeffect.SetActive(false);
    // TransformEffects is not looked up here, so it must be assigned in the inspector.
    this.TransformEffects.SetActive(false);
    this.control = false;
    // Input stays ignored until this wait ends.
    yield return new WaitForSeconds(2);
    this.control = true;
  }

  public virtual void FixedUpdate()
  {
    // Only compared with destroyed below, so that test is just destroyed being true.
    bool flag = true;
    // Pushes this step's timers and flags to CharacterAnimator; its timers array needs at least
    // ten entries, and slots 8 and 9 both receive movetoback.
    this.GetComponent<CharacterAnimator>().timers[1] = this.combotimer;
    this.GetComponent<CharacterAnimator>().timers[2] = this.dashtimer;
    this.GetComponent<CharacterAnimator>().timers[3] = this.kiblasttimer;
    this.GetComponent<CharacterAnimator>().timers[4] = this.especialtimer;
    this.GetComponent<CharacterAnimator>().timers[5] = this.dashantecipationtimer;
    this.GetComponent<CharacterAnimator>().timers[6] = this.recomporresisttimer;
    this.GetComponent<CharacterAnimator>().timers[7] = this.movement.magnitude;
    this.GetComponent<CharacterAnimator>().analogicoprecionado = this.pressionaranalogico;
    this.GetComponent<CharacterAnimator>().timers[8] = this.movetoback;
    this.GetComponent<CharacterAnimator>().timers[9] = this.movetoback;
    this.GetComponent<CharacterAnimator>().dashprecionado = this.pressed1;
    this.GetComponent<CharacterAnimator>().kiblastprecionado = this.pressed;
    this.GetComponent<CharacterAnimator>().chargePressionado = this.transformCharging;
    this.GetComponent<CharacterAnimator>().transformado = this.transformado;
    this.GetComponent<CharacterAnimator>().reflect = this.reflect;
    PlayerPrefs.SetInt("Vida", this.vida);
    PlayerPrefs.SetFloat("Energia", this.energia);
    this.myTransform = this.transform;
    // Pins the height at -1.53 unless falling, so knockback and dashes never change Y.
    if (!this.caindo)
    {
      this.transform.position = new Vector3(this.transform.position.x, -1.53f, this.transform.position.z);
    }
    // Zeroing the x and z parts of the rotation quaternion, one part per assignment, leaves only
    // the turn about the vertical axis.
    Quaternion rotation = this.transform.rotation;
    rotation.z = 0;
    this.transform.rotation = rotation;
    rotation = this.transform.rotation;
    rotation.x = 0;
    this.transform.rotation = rotation;
    // Falling after a DeadZone: control is forced off and the body tilts while sliding forward or
    // backward.
    if (this.caindo)
    {
      this.control = false;
      this.caindoRotation.y = this.transform.rotation.y;
      this.caindoRotation.z = this.transform.rotation.z;
      if (this.movetoback == 0)
      {
        // The first falling step fixes the direction, and it never changes after that: forward
        // when there is no knockback, backward when knocked back or destroyed.
        if (this.caidoDirection == 0 ) this.caidoDirection = 1;
        if (this.caidoDirection == 1)
        {
          float pitch = Mathf.Lerp(this.transform.eulerAngles.x, this.caindoRotation.x, Time.deltaTime * this.speed / 2f);
          float newX = pitch;
          Vector3 eulerAngles = this.transform.eulerAngles;
          eulerAngles.x = newX;
          this.transform.eulerAngles = eulerAngles;
          this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
        }
      }
      if (this.movetoback > 0 || this.destroyed == flag)
      {
        if (this.caidoDirection == 0) this.caidoDirection = 2;
        if (this.caidoDirection == 2)
        {
          // Holding movetoback at 1 keeps the knockback block below pushing backward every step,
          // so it never runs out during the fall.
          this.movetoback = 1;
          float pitchBack = Mathf.LerpAngle(this.transform.eulerAngles.x, -this.caindoRotation.x, Time.deltaTime * this.speed / 2f);
          float newXBack = pitchBack;
          Vector3 eulerAnglesBack = this.transform.eulerAngles;
          eulerAnglesBack.x = newXBack;
          this.transform.eulerAngles = eulerAnglesBack;
          this.transform.Translate(Vector3.back * Time.deltaTime * this.speed);
        }
      }
    }
    // A local copy, rotated by stepAngle inside the dash sweep so each ray points a little further
    // round.
    Vector3 forward = this.targetray.forward;
    RaycastHit raycastHit = new RaycastHit();
    float horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
    float vertical = CrossPlatformInputManager.GetAxis("Vertical");
    // Scaled by deltaTime and speed; only its direction (for LookRotation) and its magnitude
    // (timers[7]) are used.
    this.movement = new Vector3(horizontal * Time.deltaTime * this.speed, 0f, vertical * Time.deltaTime * this.speed);
    clossestenemy closestEnemy = this.GetComponent<clossestenemy>();
    // While a reflect runs, the flag stays true and the combo slot sent to the animator is
    // overwritten with 0.
    if (this.reflecttime > 0)
    {
      this.reflecttime -= Time.deltaTime;
      reflect = true;
      GetComponent<CharacterAnimator>().timers[1] = 0;
    }
    // Clears the small negative overshoot so Update's reflecttime == 0 test can pass again.
    if (reflecttime < 0)
    {
      reflect = false;
      reflecttime = 0;
    }
    PlayerPrefs.SetFloat("TransformEnergia", this.transformEnergia);
    // Regeneration starts 3 seconds after charge turns off and the delay resets to 3 when it
    // starts; for example, 40 energy refills to 100 in 8 seconds after that delay.
    if (!this.charge && this.energia < 100)
    {
      this.delaytocharge -= Time.deltaTime;
      if (this.delaytocharge < 0)
      {
        this.charge = true;
        this.delaytocharge = 3;
      }
    }
    if (this.charge)
    {
      this.energia += Time.deltaTime * 15f / 2f;
    }
    if (this.energia > 100)
    {
      this.charge = false;
      this.energia = 100;
    }
    // Empty energy also ends a dash by clearing the held-dash flag.
    if (this.energia < 0)
    {
      this.energia = 0;
      this.pressed1 = false;
    }
    // MenosVida destroys the object one second after life runs out; until then, destroyed removes
    // control and slides the body backward.
    if (this.vida <= 0)
    {
      StartCoroutine(this.MenosVida());
      this.destroyed = true;
    }
    // A LifeFruit adds 2 without a cap, so 5 becomes 7 and is cut to 6 here.
    if (this.vida >= 6)
    {
      this.vida = 6;
    }
    if (this.destroyed)
    {
      this.control = false;
      this.destroyedObj.SetActive(true);
      this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
    }
    if (!this.destroyed)
    {
      this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
      // Resistance below 0 refills it and starts both the recovery timer and the stun; for
      // example, with resistenciavalue 10, three punches give 10, 6, 2, -2 and trigger this.
      if (this.resistencia < 0)
      {
        Debug.Log("aaaaaa");
        this.recomporresisttimer = this.resistenciacooldown;
        this.resistencia = this.resistenciavalue;
        this.invuneravel = this.invunecooldown;
      }
      if (this.recomporresisttimer > 0)
      {
        this.recomporresisttimer -= Time.deltaTime;
      }
      if (recomporresisttimer < 0) recomporresisttimer = 0;
      if (this.invuneravel > 0)
      {
        // Any stun cancels the attacking flag.
        this.atacando = false;
        this.invuneravel -= Time.deltaTime;
      }
      if (this.invuneravel < 0)
      {
        this.invuneravel = 0;
      }
      // After a dash punch hits, the body keeps sliding forward at a third of speed for
      // afterPPcooldown seconds.
      if (this.afterPP > 0)
      {
        this.transform.Translate(Vector3.forward * this.speed / 3f * Time.deltaTime);
        this.afterPP -= Time.deltaTime;
      }
      if (this.afterPP < 0)
      {
        this.afterPP = 0;
      }
      // Everything up to the knockback block needs control.
      if (this.control)
      {
        if (this.transformEnergia > 100)
        {
          this.transformEnergia = 100;
        }
        if (this.transformEnergia < 0)
        {
          this.transformEnergia = 0;
        }
        if (!this.transformado)
        {
          if (this.transformCharging)
          {
            // Gauge clamps at 100 make this exact test reachable; holding charge with a full gauge
            // for over 1 second transforms, about 4.3 seconds from empty at 30 per second.
            if (this.transformEnergia == 100)
            {
              this.transformActiveDelay += Time.deltaTime;
              if (this.transformActiveDelay > 1)
              {
                GetComponent<CharacterAnimator>().chargeRelease = true;
                this.transformado = true;
                this.transformTime = 10;
                StartCoroutine(Transformation()); //corotina
              }
            }
          }
          else
          {
            // Letting go of charge restarts the one-second hold.
            this.transformActiveDelay = 0;
          }
        }
        if (!this.transformado && this.transformCharging)
        {
          this.transformEnergia += Time.deltaTime * 30;
          this.transformDegreaseDelay = 0;
          this.TransformEffects.SetActive(true);
        }
        // After charge is released the gauge holds for 10 seconds, then drains at 15 per second;
        // the delay stays capped at 10 so the drain continues every step.
        if (!this.transformado && !this.transformCharging)
        {
          this.TransformEffects.SetActive(false);
          if (this.transformEnergia > 0)
          {
            this.transformDegreaseDelay += Time.deltaTime;
            if (this.transformDegreaseDelay > 10)
            {
              this.transformDegreaseDelay = 10;
              this.transformEnergia -= Time.deltaTime * 15;
            }
          }
        }
        if (!this.transformado && this.transformEnergia > 100)
        {
          this.transformEnergia = 100;
        }
        if (!this.transformado)
        {
          this.dasheffectobj2.SetActive(false);
        }
        // transformTime starts at 10 and falls at half speed, so the form lasts 20 seconds, the
        // same time the gauge takes to drain from 100 at 5 per second.
        if (this.transformado)
        {
          this.transformTime -= Time.deltaTime / 2;
          this.TransformEffects.SetActive(false);
          this.transformEnergia -= Time.deltaTime * 5;
        }
        // Expiry returns to the normal form with an empty gauge and no decay delay.
        if (this.transformTime < 0)
        {
          this.transformTime = 0;
          this.transformEnergia = 0;
          this.transformTime = 0;
          this.transformDegreaseDelay = 0;
          this.transformado = false;
        }
        if (this.inattacktimer > 0)
        {
          this.inattacktimer -= Time.deltaTime;
        }
        if (inattacktimer < 0) inattacktimer = 0;
        // The combo moves the body forward at a third of speed; a stun freezes both the motion and
        // the combo countdown.
        if (this.invuneravel == 0)
        {
          if (this.combotimer > 0)
          {
            this.transform.Translate(Vector3.forward * this.speed / 3f * Time.deltaTime);
            this.combotimer -= Time.deltaTime;
          }
        }
        if (combotimer < 0)
        {
          combotimer = 0;
        }
        // During a kiblast the body turns to face the stick, and clossestenemy's especial flag is
        // held on until the timer expires.
        if (kiblasttimer > 0)
        {
          if (movement != Vector3.zero)
          {
            this.transform.rotation = Quaternion.LookRotation(movement);
          }
          this.kiblasttimer -= Time.deltaTime;
          closestEnemy.especial = true;
        }
        if (this.kiblasttimer < 0)
        {
          this.atacando = false;
          this.kiblasttimer = 0;
          closestEnemy.especial = false;
        }
        // The 0.3-second windup set when Dash is pressed; the effect shows only while it runs.
        if (this.dashantecipationtimer > 0)
        {
          this.dashantecipationtimer -= Time.deltaTime;
          this.dashantecipationeffect.SetActive(true);
        }
        if (this.dashantecipationtimer < 0)
        {
          this.dashantecipationtimer = 0;
          this.dashantecipationeffect.SetActive(false);
        }
        if (this.invuneravel == 0)
        {
          // A dash moves only while held, with an active timer and a finished windup; dashtimer
          // does not count down here, so the dash lasts as long as pressed1 stays true.
          if (this.pressed1)
          {
            if (this.dashtimer > 0)
            {
              if (this.dashantecipationtimer == 0)
              {
                this.energia -= Time.deltaTime * this.gastoEnergy[2];
                // Keeps super armour topped up for the whole dash.
                this.Berserker = this.Berserkercooldown;
                if (!this.transformado)
                {
                  this.dasheffectobj.SetActive(true);
                }
                else
                {
                  this.dasheffectobj2.SetActive(true);
                }
                this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
                int num = 0;
                this.posplayer = this.Player.position;
                this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
                // num lets only the first ray that hits start AttackPunch in a given step.
                for (int i = 0; i < 11; i++)
                {
                  Debug.DrawRay(this.targetray.position, forward * this.raydist, Color.green);
                  if (num == 0)
                  {
                    if (Physics.Raycast(this.targetray.position, forward, out raycastHit, this.raydist, this.layermask))
                    {
                      this.StartCoroutine(this.AttackPunch());
                      num = 1;
                    }
                  }
                  forward = stepAngle * forward;
                }
              }
            }
          }
        }
        // A negative dash timer is a one-tick signal: the block below then clears the dash
        // effects, Berserker and wait, and sets the timer back to 0.
        // It waits while a special runs, which keeps its Berserker.
        if (!this.pressed1 && this.especialtimer == 0)
        {
          this.dashtimer = -0.1f;
        }
        if (this.dashtimer < 0)
        {
          this.Berserker = 0;
          if (!this.transformado)
          {
            this.dasheffectobj.SetActive(false);
          }
          else
          {
            this.dasheffectobj2.SetActive(false);
          }
          this.wait = 0;
          this.dashtimer = 0;
        }
        if (this.especialtimer > 0)
        {
          // clossestenemyTime is 1 when a special starts, so the body can be turned with the stick
          // during its first second only.
          if (this.clossestenemyTime < 0) this.clossestenemyTime = 0;
          if (this.clossestenemyTime > 0)
          {
            this.clossestenemyTime -= Time.deltaTime;
            if (movement != Vector3.zero)
            {
              this.transform.rotation = Quaternion.LookRotation(movement);
            }
          }
          this.especialtimer -= Time.deltaTime;
          closestEnemy.especial = true;
        }
        if (this.especialtimer < 0)
        {
          this.atacando = false;
          this.especialtimer = 0;
          closestEnemy.especial = false;
        }
        if (this.Berserker > 0)
        {
          // Super armour cancels any stun each step.
          this.invuneravel = 0;
          this.Berserker -= Time.deltaTime;
        }
        if (Berserker < 0) Berserker = 0;
        // While above 0 the body steps backward at normal speed.
        if (this.jumpbacktimer > 0)
        {
          this.jumpbacktimer -= Time.deltaTime;
          this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
        }
        if (this.jumpbacktimer < 0)
        {
          this.jumpbacktimer = 0;
        }
        // Below 20 energy, the threshold Update needs to start a kiblast, the held-kiblast flag is
        // dropped.
        if (this.energia < 20)
        {
          if (this.pressed)
          {
            this.pressed = false;
          }
        }
      }
    }
    // Runs whether or not there is control, so knockback also moves a destroyed or falling body.
    if (this.movetoback > 0)
    {
      this.movetoback -= Time.deltaTime;
      this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
    }
    // The end of a knockback clears the animator's hit flags and re-arms the rock-crush effect.
    if (this.movetoback < 0)
    {
      this.movetoback = 0;
      GetComponent<CharacterAnimator>().hit = false;
      GetComponent<CharacterAnimator>().hit1 = false;
      GetComponent<CharacterAnimator>().hitImpact = false;
      callrockcrush = 0;
    }
    // Spawns one RockCrushHitImpact per knockback, parented to this body, when less than 0.1
    // seconds of knockback remain and the body is stunned.
    if (this.callrockcrush == 0)
    {
      if (this.invuneravel > 0)
      {
        if (this.movetoback > 0)
        {
          if (this.movetoback < 0.1f)
          {
            this.callrockcrush++;
            GameObject gameObject = UnityEngine.Object.Instantiate(this.RockCrushHitImpact, this.transform.position, this.transform.rotation) as GameObject;
            gameObject.transform.parent = this.transform;
          }
        }
      }
    }
    // The stick moves the body forward along its facing only when idle, unstunned, not in an
    // attack, windup or charge, and not holding kiblast.
    if (this.control)
    {
      if (!this.destroyed)
      {
        if (!this.atacando)
        {
          if (this.invuneravel == 0)
          {
            if (!this.pressed)
            {
              if (this.inattacktimer == 0)
              {
                if (this.dashantecipationtimer == 0)
                {
                  if (!this.transformCharging)
                  {
                    if (CrossPlatformInputManager.GetAxis("Horizontal") != 0 || CrossPlatformInputManager.GetAxis("Vertical") != 0)
                    {
                      this.pressionaranalogico = true;
                      this.release = 0;
                      this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
                    }
                    else
                    {
                      this.pressionaranalogico = false;
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    // Releasing the stick after moving arms a 0.5-second slide effect once; release stays 1 until
    // the stick is pushed again.
    if (this.release == 0)
    {
      if (!this.pressionaranalogico)
      {
        this.releasetimer = 0.5f;
        this.release = 1;
      }
    }
    // The slide countdown pauses during an attack, and the effect stays visible until it ends.
    if (this.inattacktimer == 0)
    {
      if (this.releasetimer > 0)
      {
        this.slideeefect.SetActive(true);
        this.releasetimer -= Time.deltaTime;
      }
    }
    if (this.releasetimer < 0)
    {
      this.slideeefect.SetActive(false);
      this.releasetimer = 0;
    }
    // Turns to face the stick direction under the same idle conditions; the movement block above
    // then walks along that facing.
    if (this.control)
    {
      if (!this.destroyed)
      {
        if (this.invuneravel == 0)
        {
          if (this.inattacktimer == 0)
          {
            if (this.movement != Vector3.zero)
            {
              this.transform.rotation = Quaternion.LookRotation(this.movement);
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Button presses and releases are read here because GetButtonDown and GetButtonUp report per
  /// rendered frame, which a FixedUpdate step can miss.
  /// </summary>
  public virtual void Update()
  {
    Vector3 forward = this.targetray.forward;
    RaycastHit raycastHit = new RaycastHit();
    // A kiblast release is honoured even without control, so pressed cannot stay stuck on.
    if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
    {
      this.pressed = false;
    }
    if (this.control)
    {
      if (!this.destroyed)
      {
        if (CrossPlatformInputManager.GetButtonUp("Dash"))
        {
          // Uses the same -0.1 signal that FixedUpdate turns into the end of a dash.
          this.dashtimer = -0.1f;
          this.pressed1 = false;
        }
        if (this.invuneravel == 0)
        {
          if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
          {
            this.pressed = false;
          }
          if (CrossPlatformInputManager.GetButtonUp("Charge"))
          {
            this.transformCharging = false;
            this.pressed2 = false;
          }
          if (this.invuneravel == 0)
          {
            if (!this.transformCharging)
            {
              // Pressing Dash arms the hold flag and the 0.3-second windup before any movement.
              if (CrossPlatformInputManager.GetButtonDown("Dash"))
              {
                this.pressed1 = true;
                this.dashantecipationtimer = 0.3f;
              }
            }
            // Holding Dash while idle with energy starts the dash timer; if the button is no
            // longer held, the hold flag is dropped.
            if (this.dashtimer == 0)
            {
              if (this.inattacktimer == 0)
              {
                if (this.energia > 0)
                {
                  if (!this.transformCharging)
                  {
                    if (CrossPlatformInputManager.GetButton("Dash"))
                    {
                      this.dashtimer = this.dashcooldown;
                    }
                    else
                    {
                      this.pressed1 = false;
                    }
                  }
                }
              }
            }
            if (this.combotimer == 0)
            {
              // Attack first sweeps 20 rays against layermask2; the first hit is reflected, and
              // because Reflect sets reflecttime, the Combo block below cannot start in the same
              // frame.
              if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
              {
                int forwardrayReaim = 0;
                for (int v = 0; v < 20; v++)
                {
                  Debug.DrawRay(this.targetray.position, forward * this.raydist2, Color.green);
                  if (forwardrayReaim == 0)
                  {
                    if (Physics.Raycast(this.targetray.position, forward, out raycastHit, this.raydist2, this.layermask2))
                    {
                      destroymagia = raycastHit.transform.gameObject;
                      this.Reflect();
                      forwardrayReaim = 1;
                    }
                  }
                  forward = stepAngle2 * forward;
                }
              }
            }
            if (this.reflecttime == 0)
            {
              if (this.dashtimer == 0)
              {
                if (this.inattacktimer == 0)
                {
                  if (this.combotimer == 0)
                  {
                    if (!this.transformCharging)
                    {
                      if (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack"))
                      {
                        // Combo sets combotimer before its first wait, so the combotimer == 0 test
                        // stops it restarting on the next frame while Attack is held.
                        this.StartCoroutine(this.Combo());
                      }
                    }
                  }
                }
              }
            }
            if (this.dashtimer == 0)
            {
              if (this.inattacktimer == 0)
              {
                if (this.kiblasttimer == 0)
                {
                  if (this.energia >= 20)
                  {
                    if (!this.transformCharging)
                    {
                      // Holding Kiblast fires again each time kiblasttimer returns to 0; charge is
                      // turned off so regeneration pauses, and energy is taken only when the shot
                      // spawns.
                      if (CrossPlatformInputManager.GetButton("Kiblast"))
                      {
                        this.charge = false;
                        this.pressed = true;
                        this.StartCoroutine(this.Kiblast());
                      }
                    }
                  }
                }
              }
            }
            if (this.dashtimer == 0)
            {
              if (this.especialtimer == 0)
              {
                if (this.inattacktimer == 0)
                {
                  // A special needs 50 energy at the press; the transformed form uses Especial2.
                  if (this.energia >= 50)
                  {
                    if (!this.transformCharging)
                    {
                      if (CrossPlatformInputManager.GetButtonDown("Especial"))
                      {
                        this.charge = false;
                        if (!this.transformado)
                        {
                          this.StartCoroutine(this.Especial());
                        }
                        else
                        {
                          this.StartCoroutine(this.Especial2());
                        }
                      }
                    }
                  }
                }
              }
            }
            if (!this.transformado)
            {
              if (this.dashtimer == 0)
              {
                if (this.invuneravel == 0)
                {
                  if (this.inattacktimer == 0)
                  {
                    // Charging needs a fresh press (pressed2) followed by a hold; a charge release
                    // or any damaging hit clears both flags.
                    if (CrossPlatformInputManager.GetButtonDown("Charge"))
                    {
                      this.pressed2 = true;
                    }
                  }
                }
              }
            }
            if (!this.transformado)
            {
              if (this.dashtimer == 0)
              {
                if (this.pressed2)
                {
                  if (CrossPlatformInputManager.GetButton("Charge"))
                  {
                    this.transformCharging = true;
                  }
                }
              }
            }
            if (CrossPlatformInputManager.GetButtonDown("Pause"))
            {
              // Debug.Break pauses the editor.
              Debug.Break();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Runs as a coroutine so hits can be reset after a short wait; the first damaging trigger sets
  /// hits to 1 and blocks every other damage and LifeFruit for 0.05 seconds.
  /// </summary>
  public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
  {
    if (colliderTrigger.gameObject.tag == "DeadZone")
    {
      // Falling into a DeadZone sets caindo, and MenosVida destroys the object one second later.
      StartCoroutine(MenosVida());
      caindo = true;
    }
    if (this.hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
    {
      this.vida = this.vida + 2;
    }
    if (this.invuneravel == 0)
    {
      // Punch and kiblast hits are ignored during super armour or while scapetimer is above 0.
      if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0)
      {
        if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
        {
          this.control = false;
          this.combotimer = 0;
          // For punch and kiblast hits the delayed ground effect spawns only if resistance was
          // already at 0 or below before this hit.
          if (this.resistencia <= 0)
          {
            this.StartCoroutine(this.Groundeffect());
          }
          this.vida--;
          this.hits++;
          transformCharging = false;
          pressed2 = false;
          GetComponent<CharacterAnimator>().hit1 = true;
          this.control = true;
          this.resistencia -= 4;
          this.movetoback = this.movetobackcooldown[0];
          UnityEngine.Object.Instantiate(groundSmokeSlide, transform.position, transform.rotation);
        }
      }
      if (this.Berserker == 0 && this.scapetimer == 0 && this.hits == 0)
      {
        if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
        {
          if (this.resistencia <= 0)
          {
            this.StartCoroutine(this.Groundeffect());
          }
          this.resistencia--;
          this.vida--;
          this.hits++;
          transformCharging = false;
          pressed2 = false;
          GetComponent<CharacterAnimator>().hit = true;
          this.movetoback = this.movetobackcooldown[0];
        }
      }
      if (this.hits == 0)
      {
        // Especial hits ignore super armour: they cancel every running action, the dash effect and
        // the charge, then apply the longer knockback.
        if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
        {
          this.dashtimer = 0;
          this.combotimer = 0;
          this.especialtimer = 0;
          this.kiblasttimer = 0;
          this.scapetimer = 0;
          this.pressed = false;
          this.pressed1 = false;
          if (!this.transformado)
          {
            this.dasheffectobj.SetActive(false);
          }
          else
          {
            this.dasheffectobj2.SetActive(false);
          }
          transformCharging = false;
          pressed2 = false;
          this.Berserker = 0;
          // For especial hits the ground effect spawns only while resistance is still above 0.
          if (this.resistencia > 0)
          {
            this.StartCoroutine(this.Groundeffect());
          }
          this.resistencia -= 4;
          this.vida--;
          this.hits++;
          GetComponent<CharacterAnimator>().hitImpact = true;
          this.movetoback = this.movetobackcooldown[1];
        }
      }
    }
    yield return new WaitForSeconds(0.05f);
    this.hits = 0;
  }

  /// <summary>
  /// Sets the combo and action lock to combocooldown at once, spawns comboObj parented to this
  /// body, then shows four punch effects at 0.1 seconds on and 0.1 off, 0.8 seconds in all plus 0.5
  /// seconds of recovery.
  /// </summary>
  public virtual IEnumerator Combo()
  {
    this.combotimer = this.combocooldown;
    this.inattacktimer = combotimer;
    int randanim = 0;
    if (this.control)
    {
      if (this.invuneravel == 0)
      {
        GameObject gameObject = UnityEngine.Object.Instantiate(comboObj, transform.position, target.transform.rotation) as GameObject;
        gameObject.transform.parent = transform;
      }
    }
    for (int i = 0; i < 4; i++)
    {
      // The destroyed and stun checks are made per punch; a skipped punch takes no time and shows
      // no effect.
      if (!this.destroyed)
      {
        if (this.invuneravel == 0)
        {
          this.speedbody.SetActive(false);
          if (i == 0)
          {
            yield return new WaitForSeconds(0.1f);
            this.punchseffects[i].SetActive(true);
          }
          if (i == 1)
          {
            yield return new WaitForSeconds(0.1f);
            this.punchseffects[i].SetActive(true);
          }
          if (i == 2)
          {
            yield return new WaitForSeconds(0.1f);
            this.punchseffects[i].SetActive(true);
          }
          if (i == 3)
          {
            yield return new WaitForSeconds(0.1f);
            this.punchseffects[i].SetActive(true);
          }

          yield return new WaitForSeconds(0.1f);
          this.punchseffects[i].SetActive(false);
          Debug.Log(randanim);
        }
      }
    }
    // The body shown during movement is hidden for the punches and brought back here.
    this.speedbody.SetActive(true);
    this.randomattack = UnityEngine.Random.Range(0, 4);
    yield return new WaitForSeconds(0.5f);
    this.atacando = false;
    this.wait = 0;
  }

  /// <summary>
  /// Like Combo without effects or an action lock: clears combotimer, spawns comboObj at the target
  /// point, then waits 0.8 seconds plus 0.5.
  /// </summary>
  public virtual IEnumerator Punchs()
  {
    this.combotimer = 0;
    int randanim = 0;
    if (this.control)
    {
      if (this.invuneravel == 0)
      {
        GameObject gameObject = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
        gameObject.transform.parent = transform;
      }
    }
    int i = 0;
    while (i < 4)
    {
      yield return new WaitForSeconds(0.2f);
      randanim = UnityEngine.Random.Range(0, 4);
      i++;
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
    yield return new WaitForSeconds(0.5f);
    this.atacando = false;
    this.wait = 0;
  }

  /// <summary>
  /// Locks actions for the whole cooldown, then fires only if still in control and unstunned; a
  /// shot that does not fire costs no energy.
  /// </summary>
  public virtual IEnumerator Kiblast()
  {
    this.kiblasttimer = this.kiblastcooldown;
    this.inattacktimer = this.kiblastcooldown;
    yield return new WaitForSeconds(this.kiblastcooldown);
    if (this.control)
    {
      if (this.invuneravel == 0)
      {
        UnityEngine.Object.Instantiate(this.kiblastObj, this.target.transform.position, this.target.transform.rotation);
        this.energia = this.energia - this.gastoEnergy[1];
      }
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
    this.wait = 0;
  }

  /// <summary>
  /// Gives super armour for Berserkercooldown seconds, locks actions for especialcooldown, shows
  /// the windup object for 1.2 seconds, then fires if in control and unstunned.
  /// </summary>
  public virtual IEnumerator Especial()
  {
    this.clossestenemyTime = 1;
    especialObjAnim[0].SetActive(true);
    this.Berserker = this.Berserkercooldown;
    this.especialtimer = this.especialcooldown;
    this.inattacktimer = this.especialcooldown;
    yield return new WaitForSeconds(1.2f);
    if (this.control)
    {
      if (this.invuneravel == 0)
      {
        exCanvas.ExActive();
        UnityEngine.Object.Instantiate(this.especialObj, this.target.transform.position, this.target.transform.rotation);
        this.energia = this.energia - this.gastoEnergy[3];
      }
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
    especialObjAnim[0].SetActive(false);
    this.wait = 0;
  }

  /// <summary>
  /// Same as Especial with a 0.3-second windup and no windup object.
  /// </summary>
  public virtual IEnumerator Especial2()
  {
    this.clossestenemyTime = 1;
    this.Berserker = this.Berserkercooldown;
    this.especialtimer = this.especialcooldown;
    this.inattacktimer = this.especialcooldown;
    yield return new WaitForSeconds(0.3f);
    if (this.control)
    {
      if (this.invuneravel == 0)
      {
        exCanvas.ExActive();
        UnityEngine.Object.Instantiate(this.especialObj2, this.target.transform.position, this.target.transform.rotation);
        this.energia = this.energia - this.gastoEnergy[3];
      }
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
    this.wait = 0;
  }

  /// <summary>
  /// After a one-second wait, starts super armour, the dash timer and the action lock together.
  /// </summary>
  public virtual IEnumerator Dash()
  {
    yield return new WaitForSeconds(1);
    this.Berserker = this.Berserkercooldown;
    this.dashtimer = this.dashcooldown;
    this.inattacktimer = this.dashcooldown;
  }

  /// <summary>
  /// A dash punch ends the dash at once (pressed1 false, dashtimer 0), so FixedUpdate stops its
  /// sweep, then holds powerPunch on for 0.5 seconds while afterPP slides the body forward.
  /// </summary>
  public virtual IEnumerator AttackPunch()
  {
    this.pressed1 = false;
    this.dashtimer = 0;
    GetComponent<CharacterAnimator>().powerPunch = true;
    if (this.control)
    {
      if (this.invuneravel == 0)
      {
        UnityEngine.Object.Instantiate(dashObj, transform.position, target.transform.rotation);
      }
    }
    this.afterPP = afterPPcooldown;
    yield return new WaitForSeconds(0.5f);
    GetComponent<CharacterAnimator>().powerPunch = false;
    this.atacipationactiontime = 0;
    this.atacando = false;
    this.wait = 0;
    if (!this.transformado)
    {
      this.dasheffectobj.SetActive(false);
    }
    else
    {
      this.dasheffectobj2.SetActive(false);
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
  }

  /// <summary>
  /// Removes this whole object one second after being started.
  /// </summary>
  public virtual IEnumerator MenosVida()
  {
    yield return new WaitForSeconds(1);
    UnityEngine.Object.Destroy(this.gameObject);
  }

  /// <summary>
  /// Spawns groundeffect at this body's place one second after being started.
  /// </summary>
  public virtual IEnumerator Groundeffect()
  {
    yield return new WaitForSeconds(1);
    UnityEngine.Object.Instantiate(this.groundeffect, this.transform.position, this.transform.rotation);
  }

  /// <summary>
  /// Enables TransformationControl, then clears chargeRelease 0.3 seconds later, so the animator
  /// sees the release flag briefly.
  /// </summary>
  public virtual IEnumerator Transformation()
  {
    this.GetComponent<TransformationControl>().enabled = true;
    yield return new WaitForSeconds(0.3f);
    this.GetComponent<CharacterAnimator>().chargeRelease = false;
  }

  /// <summary>
  /// Faces back along the incoming projectile's forward direction, removes the projectile, and
  /// spawns attack[1] at one of the three reflect points.
  /// </summary>
  public virtual void Reflect()
  {
    reflecttime = reflectcooldown;
    transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
    // Object.Destroy is deferred to the end of the frame, so the collider is disabled first to
    // stop further trigger contacts in this frame.
    destroymagia.GetComponent<BoxCollider>().enabled = false;
    UnityEngine.Object.Destroy(destroymagia);
    // Int bounds give an index from 0 to 2, one for each reflect point.
    int reflectpointchoose = UnityEngine.Random.Range(0, 3);
    UnityEngine.Object.Instantiate(attack[1], reflectpoints[reflectpointchoose].transform.position, reflectpoints[reflectpointchoose].transform.rotation);
  }

  public virtual void Main()
  {
  }
}
