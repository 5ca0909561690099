/*
 * Checks the start of the game: the Loading splash waits about a second before loading the Menu,
 * and a return to the menu still shows just one interstitial ad.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StartTests : World
    {
        [Fact]
        public void SplashLoadsTheMenuAfterItsWait()
        {
            Loading loading = Make<Loading>("Loading");
            loading.tim = 1f;
            loading.level = 1;

            EngineLoop.Run(45);
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
            // Unity's overloaded == makes a destroyed component equal null, which shows the splash
            // is removed by the load.
            Assert.True(loading != null);

            EngineLoop.Run(10);
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.True(loading == null);
        }

        [Fact]
        public void AReturnToTheMenuStillShowsOneInterstitialPerAdScene()
        {
            Program.Main();
            SceneManager.LoadSceneAsync(1);
            EngineLoop.Run(5);
            SceneManager.LoadSceneAsync(7);
            EngineLoop.Run(5);
            Assert.Equal(1, InterstitialAd.Shown);
        }
    }
}
