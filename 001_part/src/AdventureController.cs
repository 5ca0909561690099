/*
 * Runs an adventure stage through PlayerPrefs: Start zeroes the saved spheres and acquired power,
 * and each physics step rereads them to refresh the sphere icons and the power text. After a
 * one-second delay, func arms two end checks: losing the Player, or reaching esferaLimit spheres.
 * Whichever fires first clears func and starts a coroutine that adds the acquired power to Power
 * and loads AdventureResult.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AdventureController : MonoBehaviour
{
    public int esfera;

    public int esferaLimit;

    public Image[] esferaUI;

    public int power;

    public int PowerAdquired;

    public Text powerUI;

    public GameObject player;

    public bool func;

    public GameObject adObj;

    public virtual IEnumerator Start()
    {
        PlayerPrefs.SetInt("PowerAdquired", 0);
        PlayerPrefs.SetInt("Esfera", 0);
        power = PlayerPrefs.GetInt("Power");
        PowerAdquired = PlayerPrefs.GetInt("PowerAdquired");
        yield return new WaitForSeconds(1);
        func = true;
    }

    public virtual void FixedUpdate()
    {
        esfera = PlayerPrefs.GetInt("Esfera");
        if (esfera > 0)
        {
            // Shows icon esfera and hides the one before it, so Esfera 2 shows esferaUI[2] and
            // hides esferaUI[1]; the array needs at least esfera+1 entries.
            esferaUI[esfera].gameObject.active = true;
            esferaUI[esfera - 1].gameObject.active = false;
        }

        power = PlayerPrefs.GetInt("Power");
        PowerAdquired = PlayerPrefs.GetInt("PowerAdquired");
        powerUI.text = RuntimeServices.op_Addition("+ ", PowerAdquired.ToString("0"));
        if (func)
        {
            // A destroyed player compares equal to null, so a new search runs; finding none leaves
            // it null and starts GameOver.
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag("Player");
            }

            if (!player)
            {
                StartCoroutine(GameOver());
                func = false;
            }
        }

        // Guarded by func like the check above, so CompleteStage starts only once.
        if (func && esfera == esferaLimit)
        {
            StartCoroutine(CompleteStage());
            func = false;
        }
    }

    public virtual IEnumerator CompleteStage()
    {
        power += PowerAdquired;
        PlayerPrefs.SetInt("Power", power);
        PlayerPrefs.SetInt("Esfera", esfera);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("AdventureResult");
    }

    public virtual IEnumerator GameOver()
    {
        power += PowerAdquired;
        PlayerPrefs.SetInt("Power", power);
        PlayerPrefs.SetInt("Esfera", esfera);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("AdventureResult");
    }

    public virtual void Main()
    {
    }
}
