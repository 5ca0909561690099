/*
 * Turns cross-platform input into player movement, attacks, damage and knockback. Update reads
 * buttons and starts the Combo, Kiblast and Especial coroutines, plus a raycast scan that calls
 * Reflect. FixedUpdate counts down the per-action timers, moves and turns the transform,
 * regenerates energia, and copies its state into the sibling CharacterAnimator on every physics
 * step. The timers are the shared state: a positive value means an action is running, a value that
 * falls below zero is clamped back to zero, and most branches treat exactly zero as idle.
 * OnTriggerEnter applies hits by collider tag or name and lets through one hit per 0.05-second
 * window.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[Serializable]
public class ZamasuPlayerAnimatorNew : MonoBehaviour
{
  /// <summary>
  /// Gates input, walking and turning. It is false for two seconds after Start, while caindo is
  /// set, and once destroyed is set.
  /// </summary>
  public bool control = false;
  public bool atacando = false;
  public int vida = 0;
  public float energia = 0.0f;
  public float delaytocharge = 0.0f;
  public bool charge = false;
  /// <summary>
  /// Read at index 1 (one-off Kiblast cost), index 2 (Dash drain per second) and index 3 (Especial
  /// cost), so it needs at least four entries.
  /// </summary>
  public int[] gastoEnergy;
  public Transform Player;
  public Transform myTransform;
  public Animator anim;
  /// <summary>
  /// Countdown in seconds, started from invunecooldown when resistencia drops below zero. While it
  /// is positive, atacando is cleared and most input is refused. A running Berserker forces it back
  /// to zero.
  /// </summary>
  public float invuneravel = 0.0f;
  public float invunecooldown = 0.0f;
  /// <summary>
  /// Punch and Especial hits take 4 and Kiblast hits take 1. With resistenciavalue 6, two punches
  /// give 6-4=2 and then 2-4=-2, which refills resistencia to 6 and starts invuneravel.
  /// </summary>
  public int resistencia = 0;
  public int resistenciavalue = 0;
  public float recomporresisttimer = 0.0f;
  public float resistenciacooldown = 0.0f;
  public float speed = 0.0f;
  public float rotspeed = 0.0f;
  public float dashspeed = 0.0f;
  public GameObject target;
  public Transform targetray;
  public float raydist = 0.0f;
  /// <summary>
  /// Lock set by Combo, Kiblast and Especial to their action length. While it is nonzero, walking,
  /// turning, dashing and starting another action are refused.
  /// </summary>
  public float inattacktimer = 0.0f;
  public float combotimer = 0.0f;
  public float combocooldown = 0.0f;
  public GameObject comboObj;
  public float dashtimer = 0.0f;
  public float dashcooldown = 0.0f;
  public GameObject dashObj;
  public GameObject dasheffectobj;
  /// <summary>
  /// Seconds of forward drift at a third of speed, started by AttackPunch.
  /// </summary>
  public float afterPP = 0.0f;
  public float afterPPcooldown = 0.0f;
  public float kiblasttimer = 0.0f;
  public float kiblastcooldown = 0.0f;
  public GameObject kiblastObj;
  public float especialtimer = 0.0f;
  public float especialcooldown = 0.0f;
  public GameObject especialObj;
  public GameObject[] especialObjAnim;
  public float movetoback = 0.0f;
  /// <summary>
  /// Knockback durations: index 0 for punch and kiblast hits, index 1 for especial hits.
  /// </summary>
  public float[] movetobackcooldown;
  public float movetobackforce = 0.0f;
  public float rodaraocolidirTime = 0.0f;
  public float rodaraocolidirCooldown = 0.0f;
  public float atacipationactiontime = 0.0f;
  public float[] atacipationactioncooldown;
  public int wait = 0;
  public float scapetimer = 0.0f;
  public float scapecooldown = 0.0f;
  public float jumpbacktimer = 0.0f;
  public float jumpbackcooldown = 0.0f;
  public float slide = 0.0f;
  public float slidecooldown = 0.0f;
  public float Berserker = 0.0f;
  public float Berserkercooldown = 0.0f;
  public bool destroyed = false;
  public GameObject destroyedObj;
  public float dist = 0.0f;
  public float distMax = 0.0f;
  public float distMin = 0.0f;
  public bool pressed = false;
  public bool pressed1 = false;
  public int randomattack = 0;
  public LayerMask layermask;
  /// <summary>
  /// The dash scan casts 11 rays and turns the direction by this step after each one, so the rays
  /// sit at 0, 5, …, 50 degrees from targetray.forward.
  /// </summary>
  public Quaternion stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
  public Vector3 InitialRotaion = new Vector3();
  public Vector3 poss = new Vector3();
  public Vector3 pointtomove = new Vector3();
  public float disttopoint = 0.0f;
  public float rot = 0.0f;
  public Vector3 posplayer = new Vector3();
  public float newdist = 0.0f;
  public Vector3 movement = new Vector3();
  public GameObject groundeffect;
  public GameObject[] punchseffects;
  public GameObject speedbody;
  public bool pressionaranalogico = false;
  public float releasetimer = 0.0f;
  /// <summary>
  /// Becomes 0 while the stick is held and 1 once the slide has been armed, so each release of the
  /// stick starts releasetimer only once.
  /// </summary>
  public int release = 0;
  public GameObject slideeefect;
  public float dashantecipationtimer = 0.0f;
  public int dashantecipation = 0;
  public GameObject dashantecipationeffect;
  public GameObject morteControll;
  public ExSpeedLines exCanvas;
  public float clossestenemyTime = 0.0f;
  public int hits = 0;
  public LayerMask layermask2;
  public GameObject[] attack;
  public float raydist2 = 0.0f;
  /// <summary>
  /// The attack scan casts 20 rays with this step, covering 0 to 95 degrees.
  /// </summary>
  public Quaternion stepAngle2 = Quaternion.AngleAxis(5f, Vector3.up);
  public GameObject destroymagia;
  public GameObject effect;
  public float reflecttime = 0.0f;
  public float reflectcooldown = 0.0f;
  public bool reflect = false;
  /// <summary>
  /// Filled in Start with the Left, Right and Front children. Reflect picks one of the three at
  /// random.
  /// </summary>
  public GameObject[] reflectpoints;
  public GameObject groundSmokeSlide;
  public GameObject RockCrushHitImpact;
  /// <summary>
  /// Limits RockCrushHitImpact to one spawn per knockback. It is reset when movetoback runs out.
  /// </summary>
  public int callrockcrush = 0;
  public bool caindo = false;
  public Vector3 caindoRotation = new Vector3();
  /// <summary>
  /// 0 means not yet chosen, 1 means falling forward and 2 means falling backward. Once set, it
  /// stays the same for the rest of the fall.
  /// </summary>
  public int caidoDirection = 0;

  /// <summary>
  /// Runs as a coroutine. The child lookups happen before the first yield, and the two-second wait
  /// at the end holds control off.
  /// </summary>
  public virtual IEnumerator Start()
  {
    // The canvas is found by the object name "ExCanvas". Especial calls ExActive on it when the
    // special fires.
    this.exCanvas = GameObject.Find("ExCanvas").gameObject.GetComponent<ExSpeedLines>();
    this.energia = 100f;
    this.delaytocharge = 3f;
    this.Player = GameObject.FindGameObjectWithTag("Player").transform;
    this.anim = this.GetComponent<Animator>();
    this.target = this.Player.transform.Find("target(Player)").gameObject;
    this.targetray = this.Player.transform.Find("targetray(Player)").transform;
    this.dasheffectobj = this.Player.transform.Find("DashNormal").gameObject;
    this.destroyedObj = this.Player.transform.Find("DestroyedImpulse").gameObject;
    this.dashantecipationeffect = this.Player.transform.Find("antecipationDash").gameObject;
    this.slideeefect = this.Player.transform.Find("effectslide").gameObject;
    if ((UnityEngine.Object) this.speedbody == (UnityEngine.Object) null)
      this.speedbody = this.Player.transform.Find("BodyNormal").gameObject;
    // Slots 0 and 2 hold PunchR, and slots 1 and 3 hold PunchL, so Combo alternates right and left
    // punches. The array must already have four slots.
    this.punchseffects[0] = this.Player.transform.Find("PunchsKaio/PunchR").gameObject;
    this.punchseffects[1] = this.Player.transform.Find("PunchsKaio/PunchL").gameObject;
    this.punchseffects[2] = this.Player.transform.Find("PunchsKaio/PunchR").gameObject;
    this.punchseffects[3] = this.Player.transform.Find("PunchsKaio/PunchL").gameObject;
    // Only slots 0 and 1 are switched off, because slots 2 and 3 are the same two objects.
    this.punchseffects[0].active = false;
    this.punchseffects[1].active = false;
    this.reflectpoints[0] = this.Player.transform.Find("target(Reflect)/Left").gameObject;
    this.reflectpoints[1] = this.Player.transform.Find("target(Reflect)/Right").gameObject;
    this.reflectpoints[2] = this.Player.transform.Find("target(Reflect)/Front").gameObject;
    this.resistencia = this.resistenciavalue;
    this.destroyedObj.active = false;
    this.dasheffectobj.active = false;
    this.slideeefect.active = false;
    this.dashantecipationeffect.active = false;
    this.control = false;
    // control stays false for two seconds after spawn, which blocks every input branch in Update
    // but the Kiblast and Dash releases, and FixedUpdate.
    yield return (object) new WaitForSeconds(2f);
    this.control = true;
  }

  public virtual void FixedUpdate()
  {
    // Every step copies the action timers and press flags into CharacterAnimator. Slots 8 and 9
    // both receive movetoback, and slot 7 receives the size of the stick vector.
    CharacterAnimator component = (CharacterAnimator) this.GetComponent(typeof (CharacterAnimator));
    component.timers[1] = this.combotimer;
    component.timers[2] = this.dashtimer;
    component.timers[3] = this.kiblasttimer;
    component.timers[4] = this.especialtimer;
    component.timers[5] = this.dashantecipationtimer;
    component.timers[6] = this.recomporresisttimer;
    component.timers[7] = this.movement.magnitude;
    component.analogicoprecionado = this.pressionaranalogico;
    component.timers[8] = this.movetoback;
    component.timers[9] = this.movetoback;
    component.dashprecionado = this.pressed1;
    component.kiblastprecionado = this.pressed;
    component.reflect = this.reflect;
    // vida and energia are written to PlayerPrefs on every physics step.
    PlayerPrefs.SetInt("Vida", this.vida);
    PlayerPrefs.SetFloat("Energia", this.energia);
    this.myTransform = this.transform;
    // Pins the height at -1.53 unless the character is falling, so knockback and dash translations
    // stay on the floor plane.
    if (!this.caindo)
    {
      Vector3 position = this.transform.position;
      position.y = -1.53f;
      this.transform.position = position;
    }
    // Clears the z and then the x component of the rotation quaternion. Only y and w are left,
    // which is a pure turn about the vertical axis.
    Quaternion rotation = this.transform.rotation;
    rotation.z = 0.0f;
    this.transform.rotation = rotation;
    rotation = this.transform.rotation;
    rotation.x = 0.0f;
    this.transform.rotation = rotation;
    // Falling takes control away. With no knockback running the fall goes forward (direction 1).
    // With knockback or destruction it goes backward (direction 2). The first case met fixes the
    // direction.
    if (this.caindo)
    {
      this.control = false;
      this.caindoRotation.y = this.transform.rotation.y;
      this.caindoRotation.z = this.transform.rotation.z;
      if ((double) this.movetoback == 0.0)
      {
        if (this.caidoDirection == 0)
          this.caidoDirection = 1;
        if (this.caidoDirection == 1)
        {
          float forwardTilt = Mathf.Lerp(this.transform.eulerAngles.x, this.caindoRotation.x, Time.deltaTime * this.speed / 2f);
          Vector3 eulerAngles1 = this.transform.eulerAngles;
          eulerAngles1.x = forwardTilt;
          this.transform.eulerAngles = eulerAngles1;
          this.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
        }
      }
      if ((double) this.movetoback > 0.0 || this.destroyed)
      {
        if (this.caidoDirection == 0)
          this.caidoDirection = 2;
        if (this.caidoDirection == 2)
        {
          // Holds movetoback at 1 during a backward fall, so the knockback branch further down
          // keeps pushing the body back every step.
          this.movetoback = 1f;
          float backwardTilt = Mathf.LerpAngle(this.transform.eulerAngles.x, -this.caindoRotation.x, Time.deltaTime * this.speed / 2f);
          Vector3 eulerAngles2 = this.transform.eulerAngles;
          eulerAngles2.x = backwardTilt;
          this.transform.eulerAngles = eulerAngles2;
          this.transform.Translate(Vector3.back * Time.deltaTime * this.speed);
        }
      }
    }
    Vector3 forward = this.targetray.forward;
    RaycastHit hitInfo = new RaycastHit();
    float axis1 = CrossPlatformInputManager.GetAxis("Horizontal");
    float axis2 = CrossPlatformInputManager.GetAxis("Vertical");
    // Scaled by deltaTime and speed. Only its direction (for LookRotation) and its size (for
    // animator timer 7) are used.
    this.movement = new Vector3(axis1 * Time.deltaTime * this.speed, 0.0f, axis2 * Time.deltaTime * this.speed);
    clossestenemy component1 = this.GetComponent<clossestenemy>();
    // While a reflect runs, animator timer 1 is zeroed here, which overrides the combotimer value
    // copied earlier in the same step.
    if ((double) this.reflecttime > 0.0)
    {
      this.reflecttime -= Time.deltaTime;
      this.reflect = true;
      ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).timers[1] = 0;
    }
    if ((double) this.reflecttime < 0.0)
    {
      this.reflecttime = 0.0f;
      this.reflect = false;
    }
    // Regeneration starts 3 seconds after energia first falls below 100 and then adds 7.5 per
    // second. From 40, it starts after 3 s and reaches 100 after 8 more seconds. Pressing Kiblast
    // or Especial clears charge, which restarts the 3-second wait.
    if (!this.charge && (double) this.energia < 100.0)
    {
      this.delaytocharge -= Time.deltaTime;
      if ((double) this.delaytocharge < 0.0)
      {
        this.charge = true;
        this.delaytocharge = 3f;
      }
    }
    if (this.charge)
      this.energia += Time.deltaTime * 15f / 2f;
    if ((double) this.energia > 100.0)
    {
      this.charge = false;
      this.energia = 100f;
    }
    // At negative energia, the value is clamped and pressed1 is cleared, which ends a dash that
    // was being paid for.
    if ((double) this.energia < 0.0)
    {
      this.energia = 0.0f;
      this.pressed1 = false;
    }
    // Starts MenosVida, which destroys this object one second later, and marks it destroyed.
    if (this.vida <= 0)
    {
      this.StartCoroutine(this.MenosVida());
      this.destroyed = true;
    }
    // Caps vida at 6. LifeFruit adds 2 at a time.
    if (this.vida >= 6)
      this.vida = 6;
    // A destroyed character loses control and slides backward at movetobackforce until MenosVida
    // removes it.
    if (this.destroyed)
    {
      this.control = false;
      this.destroyedObj.active = true;
      this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
    }
    if (!this.destroyed)
    {
      this.dist = Vector3.Distance(this.myTransform.position, this.Player.position);
      // Resistance break: resistencia refills, its recovery timer starts, and invulnerability
      // begins.
      if (this.resistencia < 0)
      {
        Debug.Log((object) "aaaaaa");
        this.recomporresisttimer = this.resistenciacooldown;
        this.resistencia = this.resistenciavalue;
        this.invuneravel = this.invunecooldown;
      }
      if ((double) this.recomporresisttimer > 0.0)
        this.recomporresisttimer -= Time.deltaTime;
      if ((double) this.recomporresisttimer < 0.0)
        this.recomporresisttimer = 0.0f;
      if ((double) this.invuneravel > 0.0)
      {
        this.atacando = false;
        this.invuneravel -= Time.deltaTime;
      }
      if ((double) this.invuneravel < 0.0)
        this.invuneravel = 0.0f;
      if ((double) this.afterPP > 0.0)
      {
        this.transform.Translate(Vector3.forward * this.speed / 3f * Time.deltaTime);
        this.afterPP -= Time.deltaTime;
      }
      if ((double) this.afterPP < 0.0)
        this.afterPP = 0.0f;
      if (this.control)
      {
        if ((double) this.inattacktimer > 0.0)
          this.inattacktimer -= Time.deltaTime;
        if ((double) this.inattacktimer < 0.0)
          this.inattacktimer = 0.0f;
        // Forward drift at a third of speed during a combo. It pauses while invuneravel runs, and
        // the combo timer pauses with it.
        if ((double) this.invuneravel == 0.0 && (double) this.combotimer > 0.0)
        {
          this.transform.Translate(Vector3.forward * this.speed / 3f * Time.deltaTime);
          this.combotimer -= Time.deltaTime;
        }
        if ((double) this.combotimer < 0.0)
          this.combotimer = 0.0f;
        // While a kiblast runs, the stick can still turn the character, and clossestenemy is told
        // a special is active.
        if ((double) this.kiblasttimer > 0.0)
        {
          if (this.movement != Vector3.zero)
            this.transform.rotation = Quaternion.LookRotation(this.movement);
          this.kiblasttimer -= Time.deltaTime;
          component1.especial = true;
        }
        if ((double) this.kiblasttimer < 0.0)
        {
          this.atacando = false;
          this.kiblasttimer = 0.0f;
          component1.especial = false;
        }
        // The 0.3-second windup started by a Dash press shows its effect. The dash movement below
        // waits until the windup reaches zero.
        if ((double) this.dashantecipationtimer > 0.0)
        {
          this.dashantecipationtimer -= Time.deltaTime;
          this.dashantecipationeffect.active = true;
        }
        if ((double) this.dashantecipationtimer < 0.0)
        {
          this.dashantecipationtimer = 0.0f;
          this.dashantecipationeffect.active = false;
        }
        // Dash step: it drains gastoEnergy[2] per second, keeps Berserker topped up, and moves at
        // dashspeed. It then scans 11 rays on layermask. The first ray that hits starts
        // AttackPunch, which clears pressed1 and dashtimer and so ends the dash. The flag allows
        // only one AttackPunch per step.
        if ((double) this.invuneravel == 0.0 && this.pressed1 && ((double) this.dashtimer > 0.0 && (double) this.dashantecipationtimer == 0.0))
        {
          this.energia -= Time.deltaTime * (float) this.gastoEnergy[2];
          this.Berserker = this.Berserkercooldown;
          this.dasheffectobj.active = true;
          this.transform.Translate(Vector3.forward * Time.deltaTime * this.dashspeed);
          bool flag = false;
          this.posplayer = this.Player.position;
          this.newdist = Vector3.Distance(this.transform.position, this.posplayer);
          for (int index = 0; index < 11; ++index)
          {
            Debug.DrawRay(this.targetray.position, forward * this.raydist, Color.green);
            if (!flag && Physics.Raycast(this.targetray.position, forward, out hitInfo, this.raydist, (int) this.layermask))
            {
              this.StartCoroutine(this.AttackPunch());
              flag = true;
            }
            forward = this.stepAngle * forward;
          }
        }
        // A dash timer of -0.1 sends it through the reset branch below on the same step, which
        // clears Berserker and the dash effect. It waits while a special runs, which keeps its
        // Berserker.
        if (!this.pressed1 && (double) this.especialtimer == 0.0)
          this.dashtimer = -0.1f;
        if ((double) this.dashtimer < 0.0)
        {
          this.Berserker = 0.0f;
          this.dasheffectobj.active = false;
          this.wait = 0;
          this.dashtimer = 0.0f;
        }
        // During a special the stick can turn the character only for clossestenemyTime, which
        // Especial sets to 1 second.
        if ((double) this.especialtimer > 0.0)
        {
          if ((double) this.clossestenemyTime < 0.0)
            this.clossestenemyTime = 0.0f;
          if ((double) this.clossestenemyTime > 0.0)
          {
            this.clossestenemyTime -= Time.deltaTime;
            if (this.movement != Vector3.zero)
              this.transform.rotation = Quaternion.LookRotation(this.movement);
          }
          this.especialtimer -= Time.deltaTime;
          component1.especial = true;
        }
        if ((double) this.especialtimer < 0.0)
        {
          this.atacando = false;
          this.especialtimer = 0.0f;
          component1.especial = false;
        }
        // Berserker keeps invuneravel at zero. OnTriggerEnter also ignores punch and kiblast hits
        // while Berserker is positive.
        if ((double) this.Berserker > 0.0)
        {
          this.invuneravel = 0.0f;
          this.Berserker -= Time.deltaTime;
        }
        if ((double) this.Berserker < 0.0)
          this.Berserker = 0.0f;
        if ((double) this.jumpbacktimer > 0.0)
        {
          this.jumpbacktimer -= Time.deltaTime;
          this.transform.Translate(-Vector3.forward * Time.deltaTime * this.speed);
        }
        if ((double) this.jumpbacktimer < 0.0)
          this.jumpbacktimer = 0.0f;
        // Holding Kiblast stops counting once energia falls under the 20 needed to fire.
        if ((double) this.energia < 20.0 && this.pressed)
          this.pressed = false;
      }
    }
    // Knockback sits outside the control and destroyed checks, so it keeps moving the body during
    // lockouts and falls.
    if ((double) this.movetoback > 0.0)
    {
      this.movetoback -= Time.deltaTime;
      this.transform.Translate(-Vector3.forward * this.movetobackforce * Time.deltaTime);
    }
    // When knockback ends, the animator's hit flags are cleared and the rock-crush spawn is
    // rearmed.
    if ((double) this.movetoback < 0.0)
    {
      this.movetoback = 0.0f;
      ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).hit = false;
      ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).hit1 = false;
      ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).hitImpact = false;
      this.callrockcrush = 0;
    }
    // In the last 0.1 s of a knockback that came with a resistance break, RockCrushHitImpact is
    // spawned once as a child. For example, it spawns at movetoback 0.05 when invuneravel is above
    // zero.
    if (this.callrockcrush == 0 && (double) this.invuneravel > 0.0 && ((double) this.movetoback > 0.0 && (double) this.movetoback < 0.10000000149011612))
    {
      ++this.callrockcrush;
      GameObject gameObject = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) this.RockCrushHitImpact, this.transform.position, this.transform.rotation);
      gameObject.transform.parent = this.transform;
    }
    // Walking happens only when no action, lock or windup is active. The body moves along its
    // facing, and the last line of this method turns that facing toward the stick.
    if (this.control && !this.destroyed && (!this.atacando && (double) this.invuneravel == 0.0) && (!this.pressed && (double) this.inattacktimer == 0.0 && (double) this.dashantecipationtimer == 0.0))
    {
      if ((double) CrossPlatformInputManager.GetAxis("Horizontal") != 0.0 || (double) CrossPlatformInputManager.GetAxis("Vertical") != 0.0)
      {
        this.pressionaranalogico = true;
        this.release = 0;
        this.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
      }
      else
        this.pressionaranalogico = false;
    }
    // Releasing the stick starts a 0.5-second slide effect.
    if (this.release == 0 && !this.pressionaranalogico)
    {
      this.releasetimer = 0.5f;
      this.release = 1;
    }
    // The slide countdown pauses while an action lock runs.
    if ((double) this.inattacktimer == 0.0 && (double) this.releasetimer > 0.0)
    {
      this.slideeefect.active = true;
      this.releasetimer -= Time.deltaTime;
    }
    if ((double) this.releasetimer < 0.0)
    {
      this.slideeefect.active = false;
      this.releasetimer = 0.0f;
    }
    // Faces the world-space stick direction, with Horizontal on x and Vertical on z. It is skipped
    // while locked.
    if (this.control && !this.destroyed && ((double) this.invuneravel == 0.0 && (double) this.inattacktimer == 0.0) && this.movement != Vector3.zero)
      this.transform.rotation = Quaternion.LookRotation(this.movement);
  }

  public virtual void Update()
  {
    Vector3 forward = this.targetray.forward;
    RaycastHit hitInfo = new RaycastHit();
    // The Kiblast and Dash releases are read before the control check, so letting go always clears
    // the press state, even during a lockout.
    if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
      this.pressed = false;
    if (CrossPlatformInputManager.GetButtonUp("Dash"))
    {
      // -0.1 sends dashtimer through the reset branch in FixedUpdate, which clears Berserker and
      // the dash effect.
      this.dashtimer = -0.1f;
      this.pressed1 = false;
    }
    if (this.control && !this.destroyed && (double) this.invuneravel == 0.0)
    {
      if (CrossPlatformInputManager.GetButtonUp("Kiblast"))
        this.pressed = false;
      // The press itself only starts the 0.3-second windup. Holding the button is handled in the
      // next block.
      if ((double) this.invuneravel == 0.0 && CrossPlatformInputManager.GetButtonDown("Dash"))
      {
        this.pressed1 = true;
        this.dashantecipationtimer = 0.3f;
      }
      // When idle with energia above zero, holding Dash starts dashtimer. Otherwise pressed1 is
      // dropped, so a press made while busy does not dash later.
      if ((double) this.dashtimer == 0.0 && (double) this.inattacktimer == 0.0 && (double) this.energia > 0.0)
      {
        if (CrossPlatformInputManager.GetButton("Dash"))
          this.dashtimer = this.dashcooldown;
        else
          this.pressed1 = false;
      }
      // While Attack is held and no combo runs, 20 rays on layermask2 look for a projectile. The
      // first hit is stored in destroymagia and passed to Reflect.
      if ((double) this.combotimer == 0.0 && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
      {
        bool flag = false;
        for (int index = 0; index < 20; ++index)
        {
          Debug.DrawRay(this.targetray.position, forward * this.raydist2, Color.green);
          if (!flag && Physics.Raycast(this.targetray.position, forward, out hitInfo, this.raydist2, (int) this.layermask2))
          {
            this.destroymagia = ((Component) hitInfo.transform).gameObject;
            this.Reflect();
            flag = true;
          }
          forward = this.stepAngle2 * forward;
        }
      }
      // Requires reflecttime to be zero. A Reflect earlier in this same frame therefore blocks the
      // combo whenever reflectcooldown is positive.
      if ((double) this.reflecttime == 0.0 && (double) this.dashtimer == 0.0 && ((double) this.inattacktimer == 0.0 && (double) this.combotimer == 0.0) && (CrossPlatformInputManager.GetButtonDown("Attack") || CrossPlatformInputManager.GetButton("Attack")))
        this.StartCoroutine(this.Combo());
      // Kiblast sets kiblasttimer and inattacktimer at once, so holding the button starts the next
      // shot only after the current one ends.
      if ((double) this.dashtimer == 0.0 && (double) this.inattacktimer == 0.0 && ((double) this.kiblasttimer == 0.0 && (double) this.energia >= 20.0) && CrossPlatformInputManager.GetButton("Kiblast"))
      {
        this.charge = false;
        this.pressed = true;
        this.StartCoroutine(this.Kiblast());
      }
      // Especial needs 50 energia and a fresh press, not a held button.
      if ((double) this.dashtimer == 0.0 && (double) this.especialtimer == 0.0 && ((double) this.inattacktimer == 0.0 && (double) this.energia >= 50.0) && CrossPlatformInputManager.GetButtonDown("Especial"))
      {
        this.charge = false;
        this.StartCoroutine(this.Especial());
      }
      if (CrossPlatformInputManager.GetButtonDown("Pause"))
        Debug.Break();
    }
  }

  /// <summary>
  /// Runs as a coroutine so that hits can be reset after 0.05 s. Any hit taken raises hits to 1,
  /// which blocks further hits and LifeFruit pickups until the reset.
  /// </summary>
  public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
  {
    // A DeadZone starts the one-second destroy and the falling motion handled in FixedUpdate.
    if (colliderTrigger.gameObject.tag == "DeadZone")
    {
      this.StartCoroutine(this.MenosVida());
      this.caindo = true;
    }
    if (this.hits == 0 && colliderTrigger.gameObject.name == "LifeFruit")
      this.vida += 2;
    if ((double) this.invuneravel == 0.0)
    {
      // Punch hit, ignored during Berserker or scapetimer. The ground effect is scheduled only if
      // resistencia was already at or below zero before this hit. control ends up true again
      // within the same call.
      if ((double) this.Berserker == 0.0 && (double) this.scapetimer == 0.0 && (this.hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunchEnemy"))
      {
        this.control = false;
        this.combotimer = 0.0f;
        if (this.resistencia <= 0)
          this.StartCoroutine(this.Groundeffect());
        --this.vida;
        ++this.hits;
        ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).hit1 = true;
        this.control = true;
        this.resistencia -= 4;
        this.movetoback = this.movetobackcooldown[0];
        UnityEngine.Object.Instantiate((UnityEngine.Object) this.groundSmokeSlide, this.transform.position, this.transform.rotation);
      }
      // Kiblast hit: costs 1 resistencia and 1 vida and sets the animator's plain hit flag.
      if ((double) this.Berserker == 0.0 && (double) this.scapetimer == 0.0 && (this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"))
      {
        if (this.resistencia <= 0)
          this.StartCoroutine(this.Groundeffect());
        --this.resistencia;
        --this.vida;
        ++this.hits;
        ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).hit = true;
        this.movetoback = this.movetobackcooldown[0];
      }
      // Especial hit, not blocked by Berserker. It cancels every running action and press. Unlike
      // the other hits, it schedules the ground effect when resistencia is still positive.
      if (this.hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
      {
        this.dashtimer = 0.0f;
        this.combotimer = 0.0f;
        this.especialtimer = 0.0f;
        this.kiblasttimer = 0.0f;
        this.scapetimer = 0.0f;
        this.pressed = false;
        this.pressed1 = false;
        this.dasheffectobj.active = false;
        this.Berserker = 0.0f;
        if (this.resistencia > 0)
          this.StartCoroutine(this.Groundeffect());
        this.resistencia -= 4;
        --this.vida;
        ++this.hits;
        ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).hitImpact = true;
        this.movetoback = this.movetobackcooldown[1];
      }
    }
    yield return (object) new WaitForSeconds(0.05f);
    this.hits = 0;
  }

  /// <summary>
  /// Locks both combotimer and inattacktimer for combocooldown. The comboObj child is spawned at
  /// this position, facing the target's rotation. Uninterrupted, the four punches take 0.8 s: each
  /// effect comes on after 0.1 s and goes off 0.1 s later. A punch is skipped if the character is
  /// destroyed or invulnerable.
  /// </summary>
  public virtual IEnumerator Combo()
  {
    this.combotimer = this.combocooldown;
    this.inattacktimer = this.combotimer;
    int randanim = 0;
    if (this.control && (double) this.invuneravel == 0.0)
    {
      GameObject gameObject = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) this.comboObj, this.transform.position, this.target.transform.rotation);
      gameObject.transform.parent = this.transform;
    }
    for (int index = 0; index < 4; ++index)
    {
      if (!this.destroyed && (double) this.invuneravel == 0.0)
      {
        this.speedbody.active = false;
        if (index == 0)
        {
          yield return (object) new WaitForSeconds(0.1f);
          this.punchseffects[index].active = true;
        }
        if (index == 1)
        {
          yield return (object) new WaitForSeconds(0.1f);
          this.punchseffects[index].active = true;
        }
        if (index == 2)
        {
          yield return (object) new WaitForSeconds(0.1f);
          this.punchseffects[index].active = true;
        }
        if (index == 3)
        {
          yield return (object) new WaitForSeconds(0.1f);
          this.punchseffects[index].active = true;
        }
        yield return (object) new WaitForSeconds(0.1f);
        this.punchseffects[index].active = false;
        Debug.Log((object) randanim);
      }
    }
    this.speedbody.active = true;
    // Random.Range with ints excludes the upper bound, so randomattack is 0 to 3.
    this.randomattack = UnityEngine.Random.Range(0, 4);
    yield return (object) new WaitForSeconds(0.5f);
    this.atacando = false;
    this.wait = 0;
  }

  /// <summary>
  /// Like Combo but with no timers or punch effects. The comboObj child is spawned at the target's
  /// position, then it waits 4 × 0.2 s plus 0.5 s before clearing atacando and wait.
  /// </summary>
  public virtual IEnumerator Punchs()
  {
    this.combotimer = 0.0f;
    int num = 0;
    if (this.control && (double) this.invuneravel == 0.0)
    {
      GameObject gameObject = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) this.comboObj, this.target.transform.position, this.target.transform.rotation);
      gameObject.transform.parent = this.transform;
    }
    for (int index = 0; index < 4; ++index)
    {
      yield return (object) new WaitForSeconds(0.2f);
      num = UnityEngine.Random.Range(0, 4);
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
    yield return (object) new WaitForSeconds(0.5f);
    this.atacando = false;
    this.wait = 0;
  }

  /// <summary>
  /// Both timers are set before the first yield, so the lock starts in the same frame. The shot
  /// fires after kiblastcooldown, and only if control is still held and there is no
  /// invulnerability. A skipped shot costs no energia.
  /// </summary>
  public virtual IEnumerator Kiblast()
  {
    this.kiblasttimer = this.kiblastcooldown;
    this.inattacktimer = this.kiblastcooldown;
    yield return (object) new WaitForSeconds(this.kiblastcooldown);
    if (this.control && (double) this.invuneravel == 0.0)
    {
      UnityEngine.Object.Instantiate((UnityEngine.Object) this.kiblastObj, this.target.transform.position, this.target.transform.rotation);
      this.energia -= (float) this.gastoEnergy[1];
    }
    this.randomattack = UnityEngine.Random.Range(0, 4);
    this.wait = 0;
  }

  /// <summary>
  /// Windup of 1.3 s under Berserker, so punch and kiblast hits are ignored. The special then fires
  /// and gastoEnergy[3] is charged. The effect objects stay on for 1.3 s more. especialObjAnim
  /// needs at least two entries.
  /// </summary>
  public virtual IEnumerator Especial()
  {
    this.clossestenemyTime = 1f;
    this.especialObjAnim[0].active = true;
    this.especialObjAnim[1].active = true;
    this.Berserker = this.Berserkercooldown;
    this.especialtimer = this.especialcooldown;
    this.inattacktimer = this.especialcooldown;
    yield return (object) new WaitForSeconds(1.3f);
    if (this.control && (double) this.invuneravel == 0.0)
    {
      this.exCanvas.ExActive();
      UnityEngine.Object.Instantiate((UnityEngine.Object) this.especialObj, this.target.transform.position, this.target.transform.rotation);
      this.energia -= (float) this.gastoEnergy[3];
    }
    yield return (object) new WaitForSeconds(1.3f);
    this.especialObjAnim[0].active = false;
    this.especialObjAnim[1].active = false;
    this.randomattack = UnityEngine.Random.Range(0, 4);
    this.wait = 0;
  }

  /// <summary>
  /// After 1 second, starts Berserker and locks dashtimer and inattacktimer for dashcooldown.
  /// </summary>
  public virtual IEnumerator Dash()
  {
    yield return (object) new WaitForSeconds(1f);
    this.Berserker = this.Berserkercooldown;
    this.dashtimer = this.dashcooldown;
    this.inattacktimer = this.dashcooldown;
  }

  /// <summary>
  /// Ends the dash right away by clearing pressed1 and dashtimer. It then holds the animator's
  /// powerPunch for 0.5 s and starts the afterPP forward drift.
  /// </summary>
  public virtual IEnumerator AttackPunch()
  {
    this.pressed1 = false;
    this.dashtimer = 0.0f;
    ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).powerPunch = true;
    if (this.control && (double) this.invuneravel == 0.0)
      UnityEngine.Object.Instantiate((UnityEngine.Object) this.dashObj, this.transform.position, this.target.transform.rotation);
    this.afterPP = this.afterPPcooldown;
    yield return (object) new WaitForSeconds(0.5f);
    ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).powerPunch = false;
    this.atacipationactiontime = 0.0f;
    this.atacando = false;
    this.wait = 0;
    this.dasheffectobj.active = false;
    this.randomattack = UnityEngine.Random.Range(0, 4);
  }

  /// <summary>
  /// The object is destroyed one second after each call.
  /// </summary>
  public virtual IEnumerator MenosVida()
  {
    yield return (object) new WaitForSeconds(1f);
    UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject);
  }

  /// <summary>
  /// The effect appears where the body is after the one-second wait, not where it was hit.
  /// </summary>
  public virtual IEnumerator Groundeffect()
  {
    yield return (object) new WaitForSeconds(1f);
    UnityEngine.Object.Instantiate((UnityEngine.Object) this.groundeffect, this.transform.position, this.transform.rotation);
  }

  /// <summary>
  /// Enables the TransformationControl component, then clears the animator's chargeRelease 0.3 s
  /// later.
  /// </summary>
  public virtual IEnumerator Transformation()
  {
    ((Behaviour) this.GetComponent(typeof (TransformationControl))).enabled = true;
    yield return (object) new WaitForSeconds(0.3f);
    ((CharacterAnimator) this.GetComponent(typeof (CharacterAnimator))).chargeRelease = false;
  }

  /// <summary>
  /// destroymagia must be set by the caller before this runs. The character turns to face against
  /// the projectile's forward direction, disables the projectile's collider and destroys it.
  /// attack[1] is then spawned at one of the three reflect points, since Range(0, 3) gives 0 to 2.
  /// </summary>
  public virtual void Reflect()
  {
    this.reflecttime = this.reflectcooldown;
    this.transform.rotation = Quaternion.LookRotation(-this.destroymagia.transform.forward);
    this.destroymagia.GetComponent<BoxCollider>().enabled = false;
    UnityEngine.Object.Destroy((UnityEngine.Object) this.destroymagia);
    int index = UnityEngine.Random.Range(0, 3);
    UnityEngine.Object.Instantiate((UnityEngine.Object) this.attack[1], this.reflectpoints[index].transform.position, this.reflectpoints[index].transform.rotation);
  }
}
