/*
 * Tests the interstitial, banner and in-app purchase scripts. Each test builds the needed objects
 * in code, loads scenes by build index and steps the engine loop. It then reads the
 * InterstitialAd.Shown count, the EngineLoop log or PlayerPrefs keys. Intersticial builds the
 * persistent object that the ad scripts act through, and Compra and Compra1 build shop buttons
 * that point at an IAPManager's object. A test's expected counts follow from the order of its
 * Visit calls, so reordering those calls changes the numbers the asserts need.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class AdsTests : World
    {
        public AdsTests()
        {
            // IAPManager keeps the store in statics, which live as long as the app: start each test
            // as a fresh app would.
            foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
                typeof(IAPManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>The menu's "Intersticial" object, kept over scene loads.</summary>
        private static AControl Intersticial()
        {
            // interst is pointed at the object itself. DontDestroyOnLoad keeps the object and its
            // calls count alive through every later Visit.
            AControl control = Make<AControl>("Intersticial");
            control.gameObject.AddComponent<CallAd>();
            control.interst = control.gameObject;
            Object.DontDestroyOnLoad(control.gameObject);
            return control;
        }

        private static void Visit(int scene)
        {
            // The scene is loaded by build index. The load is async, so five loop steps run before
            // any assert, to let the scene switch and its scripts start.
            SceneManager.LoadSceneAsync(scene);
            EngineLoop.Run(5);
        }

        /// <summary>A shop button wired to the store's object, as the shop scene wires it.</summary>
        private static compra Compra(IAPManager store, int select, int form)
        {
            // Both button helpers name the object "Buy". They pass the store's GameObject, not the
            // IAPManager component, into iapmaneger.
            compra button = Make<compra>("Buy");
            button.Select = select;
            button.Form = form;
            button.iapmaneger = store.gameObject;
            return button;
        }

        private static compra1 Compra1(IAPManager store, int select)
        {
            compra1 button = Make<compra1>("Buy");
            button.Select = select;
            button.iapmaneger = store.gameObject;
            return button;
        }

        [Fact]
        public void AdScenesShowOneInterstitialPerVisitAndTheOtherScenesRearmIt()
        {
            // With only the persistent object and no scene loaded, the count must stay 0.
            Intersticial();
            EngineLoop.Run(5);
            Assert.Equal(0, InterstitialAd.Shown);

            // Worked sequence: 7 raises the count to 1 and 8 straight after adds nothing. 9
            // followed by 10 raises it to 2, and 2 followed by 14 raises it to 3.
            Visit(7);
            Assert.Equal(1, InterstitialAd.Shown);
            Visit(8);
            Assert.Equal(1, InterstitialAd.Shown);
            Visit(9);
            Visit(10);
            Assert.Equal(2, InterstitialAd.Shown);
            Visit(2);
            Visit(14);
            Assert.Equal(3, InterstitialAd.Shown);
        }

        [Fact]
        public void TrainingShowsAnInterstitialOnlyOnceTrainingIsFinished()
        {
            AControl control = Intersticial();
            // In scene 12 nothing is shown while Trainingfinish is unset.
            Visit(12);
            Assert.Equal(0, InterstitialAd.Shown);

            // Two more steps let the running scene see the new key. The count and AControl's calls
            // both become 1, so the request went through that object once.
            PlayerPrefs.SetInt("Trainingfinish", 1);
            EngineLoop.Run(2);
            Assert.Equal(1, InterstitialAd.Shown);
            Assert.Equal(1, control.calls);
        }

        [Fact]
        public void CalladsShowsTheInterstitialWhenItsSceneStarts()
        {
            Intersticial();
            Make<Callads>("Ad");
            EngineLoop.Run(1);
            Assert.Equal(1, InterstitialAd.Shown);
        }

        [Fact]
        public void TheAdSceneAfterACalladsSceneStillShowsAnInterstitial()
        {
            Intersticial();
            Make<Callads>("Ad");
            EngineLoop.Run(1);

            // Callads already raised the count to 1, so the visit to scene 7 must still raise it
            // to 2.
            Visit(7);
            Assert.Equal(2, InterstitialAd.Shown);
        }

        [Fact]
        public void Callads22ShowsTheInterstitialAndSkipsAMissingOne()
        {
            // No Intersticial object exists yet. This start must neither throw nor add to the
            // count.
            Make<Callads22>("Ad");
            EngineLoop.Run(1);

            Intersticial();
            Make<Callads22>("Ad");
            EngineLoop.Run(1);
            Assert.Equal(1, InterstitialAd.Shown);
        }

        [Fact]
        public void BannerLoadsWhenItStarts()
        {
            Make<Banner>("Banner");
            EngineLoop.Run(1);
            Assert.Contains("HandleAdLoaded event received", EngineLoop.Log);
        }

        [Fact]
        public void AnUnpaidPurchaseUnlocksNothingAndIsLogged()
        {
            IAPManager store = Make<IAPManager>("IAPManager");
            // Select 3 with Form 0 asks for the plain character.
            compra button = Compra(store, 3, 0);
            EngineLoop.Run(1);
            Assert.Contains("OnInitialized: PASS", EngineLoop.Log);

            // No PayNextPurchase precedes this press, so the purchase is declined and logged, and
            // Character3Unlocked stays 0.
            button.PressButton();
            Assert.Contains("OnPurchaseFailed: FAIL. Product: 'char_han', PurchaseFailureReason: PaymentDeclined", EngineLoop.Log);
            Assert.Equal(0, PlayerPrefs.GetInt("Character3Unlocked"));
        }

        [Fact]
        public void APaidPurchaseUnlocksTheCharacterOrFormOfTheButton()
        {
            IAPManager store = Make<IAPManager>("IAPManager");
            compra form = Compra(store, 1, 2);
            compra1 plain = Compra1(store, 3);
            EngineLoop.Run(1);

            // Each paid purchase needs its own PayNextPurchase before the press.
            UnityPurchasing.PayNextPurchase();
            form.PressButton();
            // Form 2 of character 1 sets only the form key; the character's own key stays 0.
            Assert.Equal(1, PlayerPrefs.GetInt("CharacterKugoForm2Unlocked"));
            Assert.Equal(0, PlayerPrefs.GetInt("Character1Unlocked"));

            UnityPurchasing.PayNextPurchase();
            plain.PressButton();
            Assert.Equal(1, PlayerPrefs.GetInt("Character3Unlocked"));
        }

        [Fact]
        public void CompraPairsFormsOnlyWhereTheCharacterHasThem()
        {
            IAPManager store = Make<IAPManager>("IAPManager");
            compra noSuchForm = Compra(store, 3, 2);
            compra noForms = Compra(store, 7, 3);
            EngineLoop.Run(1);

            // Character 3 with form 2 starts no purchase, so no "Purchasing product" line appears.
            // Character 7 with form 3 is still bought as its plain character product.
            noSuchForm.PressButton();
            Assert.DoesNotContain(EngineLoop.Log, line => line.StartsWith("Purchasing product"));
            noForms.PressButton();
            Assert.Contains("Purchasing product asychronously: 'char_kiri'", EngineLoop.Log);
        }

        [Fact]
        public void BuyingBeforeTheStoreHasInitialisedChangesNothing()
        {
            IAPManager store = Make<IAPManager>("IAPManager");
            compra1 button = Compra1(store, 3);
            // No loop step has run, so the store has not initialised. The press fails before any
            // payment is taken, and nothing is unlocked.
            UnityPurchasing.PayNextPurchase();

            button.PressButton();
            Assert.Contains("BuyProductID FAIL. Not initialized.", EngineLoop.Log);
            Assert.Equal(0, PlayerPrefs.GetInt("Character3Unlocked"));
        }
    }
}
