/*
 * Drives a menu. Play buttons write PlayerPrefs keys describing the chosen stage and mode, show
 * the transition object and asynchronously load scene index 6, while shop buttons load whatever
 * scene index they are passed. A course counter, nivel, is stepped by the increase and decrease
 * methods, and FixedUpdate shows only Buttons[nivel] for values 1 to 4. Settings toggles a panel's
 * visibility from a flag.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityEngine.SceneManagement;
using UnityScript.Lang;

[Serializable]
public class MenuButtons1 : MonoBehaviour
{
    public string[] gamesmodesnames;

    public GameObject[] Buttons;

    public int maxNivel;

    public int nivel;

    public int level1;

    public int arcadeNivel;

    public string[] NivelName;

    public int survivalNivel;

    public GameObject transition;

    public bool settings;

    public GameObject settingsUI;

    public virtual void Start()
    {
        // Start resets the course to 1 so the first button shown matches nivel.
        nivel = 1;
        Buttons[1].active = true;
        Buttons[2].active = false;
        transition.active = false;
    }

    public virtual void goShop(int level)
    {
        transition.active = true;
        SceneManager.LoadSceneAsync(level);
    }

    public virtual void goPlay()
    {
        transition.active = true;
        SceneManager.LoadSceneAsync(6);
    }

    public virtual void Play(int level)
    {
        if (level == 3)
        {
            PlayerPrefs.SetInt("ArcadeCourseNivel", arcadeNivel);
            // The key joins "ArcadeMode", NivelName[arcadeNivel] and "BatalhaStage"; with
            // NivelName[2] = "X" and arcadeNivel 2 it is "ArcadeModeXBatalhaStage". NivelName
            // needs at least arcadeNivel + 1 entries.
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[arcadeNivel]), "BatalhaStage"), 0);
            PlayerPrefs.SetInt("ArcadeLife", 3);
        }

        // Every play path stores the stage before loading so the next scene can read it.
        PlayerPrefs.SetInt("GoingToStage", level);
        goPlay();
    }

    public virtual void PlaySurvival1(int level)
    {
        PlayerPrefs.SetInt("SurvivalNivel", 1);
        PlayerPrefs.SetInt("GoingToStage", level);
        goPlay();
    }

    public virtual void PlaySurvival2(int level)
    {
        PlayerPrefs.SetInt("SurvivalNivel", 2);
        PlayerPrefs.SetInt("GoingToStage", level);
        goPlay();
    }

    public virtual void Shopping(int level)
    {
        goShop(level);
    }

    public virtual void Quit()
    {
        Application.Quit();
    }

    public virtual void SelectCharacters(int level)
    {
        level1 = level;
    }

    public virtual void FixedUpdate()
    {
        if (nivel == 1)
        {
            Buttons[1].active = true;
            Buttons[2].active = false;
            Buttons[3].active = false;
            Buttons[4].active = false;
        }

        if (nivel == 2)
        {
            Buttons[1].active = false;
            Buttons[2].active = true;
            Buttons[3].active = false;
            Buttons[4].active = false;
        }

        if (nivel == 3)
        {
            Buttons[1].active = false;
            Buttons[2].active = false;
            Buttons[3].active = true;
            Buttons[4].active = false;
        }

        if (nivel == 4)
        {
            Buttons[1].active = false;
            Buttons[2].active = false;
            Buttons[3].active = false;
            Buttons[4].active = true;
        }

        // A value above maxNivel becomes 0 and one below 0 becomes maxNivel; at 0 no branch above
        // matches, so the buttons keep their last state.
        if (nivel > maxNivel) nivel = 0;
        if (nivel < 0) nivel = maxNivel;
    }

    public virtual void changecourseButtonIncreasse()
    {
        // With maxNivel 4, repeated presses go 1, 2, 3, 4, 1; a value above maxNivel is left for
        // FixedUpdate to reset.
        if (nivel == maxNivel)
            nivel = 1;
        else if (nivel < maxNivel) nivel++;
    }

    public virtual void changecourseButtonDecreasse()
    {
        // With maxNivel 4, pressing from 1 gives 4, then 3.
        if (nivel == 1)
            nivel = maxNivel;
        else if (nivel > 0) nivel--;
    }

    public virtual void Settings()
    {
        // The flag is flipped first and then applied, so the panel always mirrors it.
        settings = !settings;
        settingsUI.active = settings;
    }

    public virtual void Main()
    {
    }

    public MenuButtons1() : base()
    {
    }
}
