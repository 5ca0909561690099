/*
 * Runs a character's knockback and hit reactions through flags on its CharacterAnimatorUI
 * component. Update counts the movetoback timer down, clears hitUI when it runs out, and slides
 * the object backward while the hit flag is true. OnTriggerEnter picks a reaction by the
 * collider's tag or exact object name: it restarts the timer from movetobackcooldown and may
 * teleport the object and spawn effect or attack prefabs at target's position. Reflect turns away
 * from destroymagia, disables its collider, destroys it and spawns attack[1].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class UltraInstinctMode1 : MonoBehaviour
{
  public float movetoback;
  
  public float[] movetobackcooldown;
  
  public float movetobackforce;
  
  public Transform Transporte;
  
  public GameObject[] attack;
  
  public GameObject target;
  
  public Quaternion stepAngle;
  
  public Transform targetray;
  
  public float raydist;
  
  public LayerMask layermask;
  
  public GameObject destroymagia;
  
  public float dist;
  
  public Transform respawnPoint;
  
  public GameObject effect;
  
  public UltraInstinctMode1()
  {
    // A 5-degree turn about the world vertical axis.
    this.stepAngle = Quaternion.AngleAxis(5, Vector3.up);
  }
  
  public virtual void Start()
  {
  }
  
  public virtual void Update()
  {
    var usePushBack = true;
    // The timer only counts down while positive; for example, 0.5 with a deltaTime of 0.2 gives
    // 0.3, then 0.1, then -0.1.
    if (!(this.movetoback <= 0))
    {
      this.movetoback -= Time.deltaTime;
    }
    if (this.movetoback >= 0)
    {
    }
    else
    {
      // Only a timer that has gone below zero is clamped and clears hitUI, so an exact 0 leaves
      // hitUI unchanged.
      this.movetoback = 0;
      (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hitUI = false;
    }
    if ((this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hit == usePushBack)
    {
      // Translate works in local space, so this moves opposite the object's own facing at
      // movetobackforce units per second.
      this.transform.Translate((-Vector3.forward * this.movetobackforce) * Time.deltaTime);
    }
  }
  
  /// <summary>
  /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits delay the later steps
  /// without blocking the frame.
  /// </summary>
  public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
  {
    var f = 0.3f;
    var f1 = 0.1f;
    if (colliderTrigger.tag == "DeadZone")
    {
      (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hitImpact = true;
      Instantiate(this.effect, this.target.transform.position, this.transform.rotation);
      // The first effect plays before the 0.3 second wait and the move to respawnPoint, and the
      // second plays after it.
      yield return new WaitForSeconds(f);
      this.transform.position = this.respawnPoint.position;
      Instantiate(this.effect, this.target.transform.position, this.transform.rotation);
    }
    if (colliderTrigger.gameObject.name == "KiBlastStunEnemy")
    {
      (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hitUI = true;
      // Index 0 holds the shorter stun. The array needs at least two entries because the special
      // hit and Reflect read index 1.
      this.movetoback = this.movetobackcooldown[0];
    }
    if (colliderTrigger.gameObject.name == "ImpulsePunchEnemy")
    {
      (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hitUI = true;
      this.movetoback = this.movetobackcooldown[0];
    }
    if (colliderTrigger.gameObject.name == "ImpulseKiblastEnemy")
    {
      (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hitUI = true;
      this.movetoback = this.movetobackcooldown[0];
      Instantiate(this.attack[1], this.target.transform.position, this.transform.rotation);
    }
    if (colliderTrigger.gameObject.name == "ImpulseEspecialEnemy")
    {
      (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hitUI = true;
      this.movetoback = this.movetobackcooldown[1];
      Instantiate(this.effect, this.target.transform.position, this.transform.rotation);
      // After the jump to Transporte and a 0.1 second wait, the object turns 180 degrees, then
      // attacks 0.3 seconds later.
      this.transform.position = this.Transporte.position;
      yield return new WaitForSeconds(f1);
      this.transform.rotation = Quaternion.LookRotation(-this.transform.forward);
      Instantiate(this.effect, this.target.transform.position, this.transform.rotation);
      yield return new WaitForSeconds(f);
      Instantiate(this.attack[0], this.target.transform.position, this.transform.rotation);
    }
  }
  
  public virtual IEnumerator Reflect()
  {
    var f = 0.1f;
    this.transform.rotation = Quaternion.LookRotation(-this.destroymagia.transform.forward);
    (this.GetComponent<CharacterAnimatorUI>() as CharacterAnimatorUI).hit1 = true;
    this.movetoback = this.movetobackcooldown[1];
    (this.destroymagia.GetComponent<BoxCollider>() as BoxCollider).enabled = false;
    yield return new WaitForSeconds(f);
    Destroy(this.destroymagia);
    Instantiate(this.attack[1], this.target.transform.position, this.transform.rotation);
  }
  
  public virtual void Main()
  {
  }
}
