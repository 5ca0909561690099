// The start: does what the Unity engine does when the game opens, and no more. It creates the
// splash scene with the real Loading component, runs frames until it loads the menu, then
// creates the menu scene's objects with the game's real components, wiring the fields that the
// scene would have wired (with its ad objects: interstitial, banner, store), and runs a few
// frames, printing what the game logs.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        EngineLoop.Reset();
        EngineLoop.SceneLoaded += scene =>
        {
            if (scene.name == "Menu") BuildMenu();
        };

        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        Loading loading = new GameObject("Loading").AddComponent<Loading>();
        loading.tim = 2f;
        loading.level = 1;
        for (int frame = 0; frame < 500 && SceneManager.GetActiveScene().buildIndex == 0; frame++)
            EngineLoop.Run(1);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + " after " + Time.time.ToString("F2") + " s");

        EngineLoop.Run(10);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ", quality shown: "
            + GameObject.Find("QualityText").GetComponent<Text>().text + ", errors: " + EngineLoop.Errors.Count);
    }

    private static void BuildMenu()
    {
        GameObject menu = new GameObject("Menu");
        menu.SetActive(false);
        MenuButtons1 buttons = menu.AddComponent<MenuButtons1>();
        buttons.Buttons = new GameObject[5];
        for (int i = 0; i < buttons.Buttons.Length; i++) buttons.Buttons[i] = new GameObject("Course" + i);
        buttons.transition = new GameObject("Transition");
        buttons.settingsUI = new GameObject("SettingsUI");

        SettingsControll settings = menu.AddComponent<SettingsControll>();
        settings.Qualitytext = new GameObject("QualityText").AddComponent<Text>();
        menu.AddComponent<Social>();
        menu.SetActive(true);

        // The menu's ad objects: the interstitial follows the player's scene visits, so it is kept
        // over scene loads; the banner and the store start with the menu.
        if (GameObject.Find("Intersticial") == null)
        {
            GameObject intersticial = new GameObject("Intersticial");
            intersticial.AddComponent<CallAd>();
            intersticial.AddComponent<AControl>().interst = intersticial;
            UnityEngine.Object.DontDestroyOnLoad(intersticial);
        }
        new GameObject("Banner").AddComponent<Banner>();
        new GameObject("IAPManager").AddComponent<IAPManager>();
    }
}
