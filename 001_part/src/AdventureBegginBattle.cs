/*
 * Forces Time.timeScale to 0 from each physics step; beggin restores it to 1, activates pause and
 * obj, and sets the animator's beggin bool.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AdventureBegginBattle : MonoBehaviour
{
    public GameObject obj;

    public Animator anim;

    public GameObject pause;

    public Image bg;

    public Sprite[] img;

    public virtual void Start()
    {
        // The integer Range excludes 3, so one of img[0] to img[2] is chosen.
        bg.sprite = img[UnityEngine.Random.Range(0, 3)];
    }

    public virtual void FixedUpdate()
    {
        Time.timeScale = 0;
    }

    public virtual void beggin()
    {
        Time.timeScale = 1;
        pause.active = true;
        obj.active = true;
        anim.SetBool("beggin", true);
    }

    public virtual void Main()
    {
    }
}
