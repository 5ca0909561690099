/*
 * Shows the results screen after an adventure stage. Start reads the saved orb count, power and
 * gain from PlayerPrefs, adds 15 power per orb, writes the new totals back, and shows the gain
 * plus one image per orb. It then shows the selected character in its saved form, or its plain
 * object when no form is saved. Play stores a value under GoingToStage and loads a scene by build
 * index.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class AdventureResult : MonoBehaviour
{
    public int power;

    public int esferaspower;

    public int PowerAdquired;

    public Text PowerAdquiredUI;

    public int esferas;

    public UnityEngine.UI.Image[] esferasUI;

    /// <summary>
    /// Character id read from PlayerPrefs. It picks which form array is used and also indexes
    /// playerselectObj, so that array must be longer than the highest id used (25).
    /// </summary>
    public int PlayerSelecionado;

    public UnityEngine.GameObject[] playerselectObj;

    /// <summary>
    /// In each form array, index 0 is never shown, because a saved form of 0 means the character
    /// has no form and falls through to playerselectObj.
    /// </summary>
    public UnityEngine.GameObject[] KugoForms;

    public int KugoFormSelecionado;

    public UnityEngine.GameObject[] VergeForms;

    public int VergeFormSelecionado;

    public UnityEngine.GameObject[] HanForms;

    public int HanFormSelecionado;

    public UnityEngine.GameObject[] MiraiForms;

    public int MiraiFormSelecionado;

    public UnityEngine.GameObject[] TenkoForms;

    public int TenkoFormSelecionado;

    public UnityEngine.GameObject[] FuriForms;

    public int FuriFormSelecionado;

    public UnityEngine.GameObject[] KuroForms;

    public int KuroFormSelecionado;

    public UnityEngine.GameObject[] GettoForms;

    public int GettoFormSelecionado;

    public UnityEngine.GameObject[] BrowForms;

    public int BrowFormSelecionado;

    public UnityEngine.GameObject[] GojiForms;

    public int GojiFormSelecionado;

    public UnityEngine.GameObject[] JinForms;

    public int JinFormSelecionado;

    /// <summary>
    /// Set only when a form object is activated; it stops the plain character object from also
    /// being shown.
    /// </summary>
    public bool CharForm;

    public virtual void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save gives no orbs, no power
        // and player 0.
        esferas = PlayerPrefs.GetInt("Esfera");
        power = PlayerPrefs.GetInt("Power");
        // Each orb is worth 15 power.
        esferaspower = esferas * (15);
        PowerAdquired = PlayerPrefs.GetInt("PowerAdquired");
        // The stage already added the stored power-ups to Power, so only the orbs' value is added
        // below, while the label shows the whole gain. Example: stored 30 and 2 orbs show + 60,
        // and Power rises by 30.
        PowerAdquired += esferaspower;
        PlayerPrefs.SetInt("PowerAdquired", PowerAdquired);
        power = power + esferaspower;
        PlayerPrefs.SetInt("Power", power);
        PowerAdquiredUI.text = (RuntimeServices.op_Addition("+ ", PowerAdquired.ToString("0")));
        // Counting starts at 1, so element 0 is never activated. With 3 orbs, elements 1 to 3 are
        // shown, and the array needs at least esferas + 1 entries or this throws
        // IndexOutOfRangeException.
        for (int i = 1; i <= esferas; i++)
        {
            esferasUI[i].gameObject.active = true;
        }
        PlayerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
        KugoFormSelecionado = PlayerPrefs.GetInt("KugoFormSelecionado");
        HanFormSelecionado = PlayerPrefs.GetInt("HanFormSelecionado");
        VergeFormSelecionado = PlayerPrefs.GetInt("VergeFormSelecionado");
        MiraiFormSelecionado = PlayerPrefs.GetInt("MiraiFormSelecionado");
        TenkoFormSelecionado = PlayerPrefs.GetInt("TenkoFormSelecionado");
        FuriFormSelecionado = PlayerPrefs.GetInt("FuriFormSelecionado");
        KuroFormSelecionado = PlayerPrefs.GetInt("KuroFormSelecionado");
        GettoFormSelecionado = PlayerPrefs.GetInt("GettoFormSelecionado");
        BrowFormSelecionado = PlayerPrefs.GetInt("BrowFormSelecionado");
        GojiFormSelecionado = PlayerPrefs.GetInt("GojiFormSelecionado");
        JinFormSelecionado = PlayerPrefs.GetInt("JinFormSelecionado");
        // Only one of these checks can match, because each tests a different value of
        // PlayerSelecionado. Ids with no form array here always use playerselectObj.
        if (PlayerSelecionado == (1) && KugoFormSelecionado != (0))
        {
            CharForm = true;
            KugoForms[KugoFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (2) && VergeFormSelecionado != (0))
        {
            CharForm = true;
            VergeForms[VergeFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (3) && HanFormSelecionado != (0))
        {
            CharForm = true;
            HanForms[HanFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (4) && MiraiFormSelecionado != (0))
        {
            CharForm = true;
            MiraiForms[MiraiFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (5) && TenkoFormSelecionado != (0))
        {
            CharForm = true;
            TenkoForms[TenkoFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (14) && FuriFormSelecionado != (0))
        {
            CharForm = true;
            FuriForms[FuriFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (21) && KuroFormSelecionado != (0))
        {
            CharForm = true;
            KuroForms[KuroFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (22) && GettoFormSelecionado != (0))
        {
            CharForm = true;
            GettoForms[GettoFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (23) && BrowFormSelecionado != (0))
        {
            CharForm = true;
            BrowForms[BrowFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (24) && GojiFormSelecionado != (0))
        {
            CharForm = true;
            GojiForms[GojiFormSelecionado].active = true;
        }
        if (PlayerSelecionado == (25) && JinFormSelecionado != (0))
        {
            CharForm = true;
            JinForms[JinFormSelecionado].active = true;
        }
        // Example: player 3 with HanFormSelecionado 0 skips the Han check, so playerselectObj[3]
        // is shown.
        if (!CharForm)
            playerselectObj[PlayerSelecionado].active = true;
    }

    /// <summary>
    /// Level is a build index passed to Application.LoadLevel. The GoingToStage value is saved
    /// first so it is already stored when the next scene starts.
    /// </summary>
    public virtual void Play(int level)
    {
        PlayerPrefs.SetInt("GoingToStage", 13);
        Application.LoadLevel(level);
    }
}
