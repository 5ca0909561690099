/*
 * Drives the game's menu, character-select, shop and result components through EngineLoop and
 * checks the PlayerPrefs keys, active objects and loaded scenes they leave behind. MenuScene
 * builds each component with Make and fills its public fields the way a scene would. Each test
 * sets PlayerPrefs, builds its objects, then calls EngineLoop.Run with a frame count so Start,
 * Update and coroutines run before the asserts. Several tests hook EngineLoop.SceneLoaded to build
 * the next scene's objects when a load finishes, so one flow can be followed across scenes.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The menu side's scenes, built from the game's real components as a scene wires them.</summary>
    public abstract class MenuScene : World
    {
        /// <summary>
        /// Read fresh on each use, so an assert after Run sees any load that finished during those
        /// frames.
        /// </summary>
        protected static Scene Active => SceneManager.GetActiveScene();

        /// <summary>An array the Inspector leaves unwired is empty, not null.</summary>
        protected static T Wired<T>(T component) where T : Component
        {
            // Only public instance fields are visited; non-array fields and arrays already set are
            // left alone, and GetElementType gives, say, a GameObject[] field a zero-length
            // GameObject[]. The same component is returned so the call can wrap Make inline.
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType.IsArray && f.GetValue(component) == null)
                    f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            return component;
        }

        /// <summary>
        /// Each object is named with its index appended, so Objects("Course", 3) gives Course0,
        /// Course1 and Course2; the active flag lets panels that a test expects to light up start
        /// hidden.
        /// </summary>
        protected static GameObject[] Objects(string name, int count, bool active = true)
            => Enumerable.Range(0, count).Select(i => new GameObject(name + i)).Select(g => { g.SetActive(active); return g; }).ToArray();

        /// <summary>
        /// Each prefab gets its index appended and the Player tag, which its clones copy; tests
        /// then find spawned copies under Unity's "(Clone)" names, such as "Preview1(Clone)".
        /// </summary>
        protected static GameObject[] Prefabs(string name, int count)
            => Enumerable.Range(0, count).Select(i => EngineLoop.Prefab(name + i)).Select(g => { g.tag = "Player"; return g; }).ToArray();

        /// <summary>
        /// Distinct instances, so Assert.Same can tell which array a button's sprite was taken
        /// from.
        /// </summary>
        protected static Sprite[] Sprites(int count)
            => Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();

        /// <summary>
        /// Each Image sits on its own object and starts with no sprite, so a button no rule touches
        /// still reads null.
        /// </summary>
        protected static Image[] Images(int count)
            => Enumerable.Range(0, count).Select(i => new GameObject("Button" + i).AddComponent<Image>()).ToArray();

        protected static Text Label(string name)
            => new GameObject(name).AddComponent<Text>();

        /// <summary>
        /// Five course buttons with maxNivel 4; the one frame run here lets Start show the first
        /// course, Buttons[1], before the test begins.
        /// </summary>
        protected static MenuButtons1 MainMenu()
        {
            MenuButtons1 menu = Make<MenuButtons1>("Menu");
            menu.Buttons = Objects("Course", 5);
            menu.maxNivel = 4;
            menu.NivelName = new[] { "Easy", "Normal", "Hard" };
            menu.transition = new GameObject("Transition");
            menu.settingsUI = new GameObject("SettingsUI");
            menu.settingsUI.SetActive(false);
            EngineLoop.Run(1);
            return menu;
        }

        /// <summary>
        /// No frame is run here, so callers set unlock keys first and their own Run lets Start read
        /// them. The target at (2, 0, 0) lets tests check that a preview is placed on it.
        /// </summary>
        protected static SelectCharacter SelectScreen()
        {
            SelectCharacter select = Wired(Make<SelectCharacter>("SelectCharacter"));
            select.target = new GameObject("Target");
            select.target.transform.position = new Vector3(2f, 0f, 0f);
            select.Players = Prefabs("Preview", 4);
            select.CharactersUnlocked = new int[4];
            select.KugoForms = Prefabs("PreviewKugo", 4);
            select.KugoFormsCharactersUnlocked = new int[4];
            return select;
        }

        /// <summary>
        /// Both transitions start hidden so a test can see which one Next lights: transition on the
        /// way to Arcade, transitionnuvem on the way to Training.
        /// </summary>
        protected static SelectCharacterButtons SelectButtons()
        {
            SelectCharacterButtons buttons = Make<SelectCharacterButtons>("SelectButtons");
            buttons.transition = new GameObject("Transition");
            buttons.transition.SetActive(false);
            buttons.transitionnuvem = new GameObject("TransitionClouds");
            buttons.transitionnuvem.SetActive(false);
            return buttons;
        }

        /// <summary>
        /// The effect prefab lets tests find "Effect(Clone)" once a fighter spawns; callers move
        /// the target to check where the fighter lands.
        /// </summary>
        protected static SpawnPlayerSelecionado Spawner()
        {
            SpawnPlayerSelecionado spawn = Wired(Make<SpawnPlayerSelecionado>("Spawn"));
            spawn.target = new GameObject("SpawnPoint");
            spawn.effect = EngineLoop.Prefab("Effect");
            spawn.Players = Prefabs("Fighter", 4);
            spawn.KugoForms = Prefabs("FighterKugo", 4);
            return spawn;
        }
    }

    public class MenuMainTests : MenuScene
    {
        [Fact]
        public void ArcadePlayResetsTheCourseAndCharacterSelectGoesOnToArcade()
        {
            MenuButtons1 menu = MainMenu();
            SelectCharacterButtons next = null;
            // SelectButtons is built only once the SelectCharacter scene loads, as that scene's
            // own object would be, so next stays null until the load.
            EngineLoop.SceneLoaded += scene => { if (scene.name == "SelectCharacter") next = SelectButtons(); };
            menu.arcadeNivel = 1;
            // Stale stage progress and one life left, so the reset done by an arcade Play can be
            // seen.
            PlayerPrefs.SetInt("ArcadeModeNormalBatalhaStage", 4);
            PlayerPrefs.SetInt("ArcadeLife", 1);

            // The transition lights on the call itself; the scene load needs the following frame.
            menu.Play(3);
            Assert.True(menu.transition.active);
            EngineLoop.Run(1);

            // Play(3) copies arcadeNivel 1 into the course key, clears the stage to 0, restores
            // three lives and records 3 as GoingToStage.
            Assert.Equal(1, PlayerPrefs.GetInt("ArcadeCourseNivel"));
            Assert.Equal(0, PlayerPrefs.GetInt("ArcadeModeNormalBatalhaStage"));
            Assert.Equal(3, PlayerPrefs.GetInt("ArcadeLife"));
            Assert.Equal(3, PlayerPrefs.GetInt("GoingToStage"));
            Assert.Equal("SelectCharacter", Active.name);

            // Next reads the GoingToStage of 3 and goes on to Arcade.
            next.Next();
            Assert.True(next.transition.active);
            EngineLoop.Run(1);
            Assert.Equal("Arcade", Active.name);
        }

        [Fact]
        public void OtherModesKeepArcadeProgressAndSurvivalStoresItsLevel()
        {
            MenuButtons1 menu = MainMenu();
            PlayerPrefs.SetInt("ArcadeLife", 1);

            // A non-arcade Play only records GoingToStage: the one life left is kept and no course
            // key is written.
            menu.Play(4);
            Assert.Equal(1, PlayerPrefs.GetInt("ArcadeLife"));
            Assert.False(PlayerPrefs.HasKey("ArcadeCourseNivel"));
            Assert.Equal(4, PlayerPrefs.GetInt("GoingToStage"));

            // Each survival button stores its own level, 1 or 2, and records its argument, 5, as
            // GoingToStage; the loaded scene is build index 6, the index other tests load as
            // SelectCharacter.
            menu.PlaySurvival1(5);
            Assert.Equal(1, PlayerPrefs.GetInt("SurvivalNivel"));
            menu.PlaySurvival2(5);
            Assert.Equal(2, PlayerPrefs.GetInt("SurvivalNivel"));
            Assert.Equal(5, PlayerPrefs.GetInt("GoingToStage"));
            EngineLoop.Run(1);
            Assert.Equal(6, Active.buildIndex);
        }

        [Fact]
        public void SettingsTogglesQuitLogsAndShopLoads()
        {
            MenuButtons1 menu = MainMenu();

            // Two calls return the panel to hidden.
            menu.Settings();
            Assert.True(menu.settingsUI.active);
            menu.Settings();
            Assert.False(menu.settingsUI.active);
            // Quitting is read back from EngineLoop.Log, since no scene change shows it.
            menu.Quit();
            Assert.Contains("Application.Quit", EngineLoop.Log);

            // goShop(2) lights the transition and loads build index 2, the same Shop scene
            // MenuButtons.Play(2) loads at once.
            menu.goShop(2);
            Assert.True(menu.transition.active);
            EngineLoop.Run(1);
            Assert.Equal("Shop", Active.name);
        }

        [Fact]
        public void CoursePagingShowsOneCourseAndWrapsBothWays()
        {
            MenuButtons1 menu = MainMenu();
            Assert.True(menu.Buttons[1].active);

            // The counter changes on the call, but the shown button only follows after a frame,
            // hence Run before each visibility check.
            menu.changecourseButtonIncreasse();
            EngineLoop.Run(1);
            Assert.True(menu.Buttons[2].active);
            Assert.False(menu.Buttons[1].active);

            // From 2 the counter goes 3, 4 and then wraps past maxNivel 4 back to 1; Buttons[0] is
            // never shown.
            menu.changecourseButtonIncreasse();
            menu.changecourseButtonIncreasse();
            menu.changecourseButtonIncreasse();
            Assert.Equal(1, menu.nivel);

            // Stepping down from 1 wraps to maxNivel, 4, hiding the button shown before.
            menu.changecourseButtonDecreasse();
            EngineLoop.Run(1);
            Assert.Equal(4, menu.nivel);
            Assert.True(menu.Buttons[4].active);
            Assert.False(menu.Buttons[2].active);
        }

        [Fact]
        public void SelectCharactersFadesAndLoadsAfterOneSecond()
        {
            MenuButtons buttons = Make<MenuButtons>("Buttons");
            buttons.fadeobj = new GameObject("Fade");
            buttons.fadeobj.SetActive(false);
            buttons.anim = buttons.fadeobj.AddComponent<Animator>();

            // The fade object and the "fadeInMove" state are set on the call itself, before any
            // frame runs.
            buttons.SelectCharacters(6);
            Assert.True(buttons.fadeobj.active);
            Assert.Equal("fadeInMove", buttons.anim.currentState);
            // The 45-frame run stays short of the one-second wait and six more frames pass it, as
            // in the splash test.
            EngineLoop.Run(45);
            Assert.Equal(0, Active.buildIndex);
            EngineLoop.Run(6);
            Assert.Equal("SelectCharacter", Active.name);
        }

        [Fact]
        public void SettingsStepsQualityWithinTheSixLevels()
        {
            SettingsControll settings = Make<SettingsControll>("Settings");
            settings.Qualitytext = Label("QualityText");
            EngineLoop.Run(1);
            // Start shows the current level's name, "High", level 3 of the six levels 0 to 5.
            Assert.Equal("High", settings.Qualitytext.text);

            // Three steps up from 3 would reach 6, but the level is held at 5, "Ultra".
            for (int i = 0; i < 3; i++) settings.GrafficsIncreaseButton();
            EngineLoop.Run(1);
            Assert.Equal("Ultra", settings.Qualitytext.text);
            Assert.Equal(5, QualitySettings.GetQualityLevel());

            // Seven steps down from 5 go past 0 and are held at 0, "Very Low".
            for (int i = 0; i < 7; i++) settings.GrafficsDecreaseButton();
            EngineLoop.Run(1);
            Assert.Equal("Very Low", settings.Qualitytext.text);
        }

        [Fact]
        public void SocialOpensLinksKeepsTheScreenOnAndPausesTime()
        {
            // Set to 0 first so NeverSleep right after Make shows the component set it on
            // creation, without a frame.
            Screen.sleepTimeout = 0;
            Social social = Make<Social>("Social");
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

            // Opening a link is read back from EngineLoop.Log, as a logged OpenURL line.
            social.youT();
            Assert.Contains("OpenURL https://www.youtube.com/user/SampleStudioVideos/videos", EngineLoop.Log);

            // A pause stops time: Time.time does not move across five frames until the resume puts
            // timeScale back to 1.
            social.gameObject.SendMessage("OnApplicationPause", true);
            Assert.Equal(0f, Time.timeScale);
            float before = Time.time;
            EngineLoop.Run(5);
            Assert.Equal(before, Time.time);
            social.gameObject.SendMessage("OnApplicationPause", false);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    public class MenuSelectTests : MenuScene
    {
        [Fact]
        public void SelectPlayerTakesOnlyUnlockedFightersAndIgnoresQuickRepeats()
        {
            PlayerPrefs.SetInt("Character1Unlocked", 1);
            PlayerPrefs.SetInt("Character3Unlocked", 1);
            // Form 2 is saved but never unlocked, so the screen's start clears it to 0 and picks
            // the first unlocked fighter, 1, placing its preview on the target.
            PlayerPrefs.SetInt("KugoFormSelecionado", 2);
            SelectCharacter select = SelectScreen();
            EngineLoop.Run(1);
            Assert.Equal(1, PlayerPrefs.GetInt("PlayerSelecionado"));
            Assert.Equal(0, PlayerPrefs.GetInt("KugoFormSelecionado"));
            Assert.Equal(new Vector3(2f, 0f, 0f), GameObject.Find("Preview1(Clone)").transform.position);

            // Fighter 2 is locked: fifteen frames later neither the saved choice nor the preview
            // has changed.
            select.SelectPlayer(2);
            EngineLoop.Run(15);
            Assert.Equal(1, PlayerPrefs.GetInt("PlayerSelecionado"));
            Assert.Null(GameObject.Find("Preview2(Clone)"));

            // Two picks in the same frame: the second, fighter 1, is ignored as a quick repeat, so
            // fighter 3 is saved and its preview replaces Preview1.
            select.SelectPlayer(3);
            select.SelectPlayer(1);
            EngineLoop.Run(1);
            Assert.Equal(3, PlayerPrefs.GetInt("PlayerSelecionado"));
            Assert.NotNull(GameObject.Find("Preview3(Clone)"));
            Assert.Null(GameObject.Find("Preview1(Clone)"));
        }

        [Fact]
        public void FormsAreTakenOnlyWhenUnlockedAndLightTheStagesTransformationButtons()
        {
            PlayerPrefs.SetInt("Character1Unlocked", 1);
            PlayerPrefs.SetInt("CharacterKugoForm2Unlocked", 1);
            SelectCharacter select = SelectScreen();
            EngineLoop.Run(1);

            // Only form 2 is unlocked, so asking for form 3 changes nothing even after fifteen
            // frames.
            select.SelectKugoTransform(3);
            EngineLoop.Run(15);
            Assert.Equal(0, PlayerPrefs.GetInt("KugoFormSelecionado"));
            Assert.Null(GameObject.Find("PreviewKugo3(Clone)"));

            select.SelectKugoTransform(2);
            // Both UI components are built after the pick, so their first frame reads the saved
            // form 2; each is expected to light its second entry.
            ActiveTranformationUI ui = Make<ActiveTranformationUI>("Ui");
            ui.Uis = Objects("Ui", 2, false);
            ActiveTranformationUI1 ui1 = Make<ActiveTranformationUI1>("Ui1");
            ui1.Uis = Objects("Ui1-", 2, false);
            EngineLoop.Run(1);
            // Taking form 2 keeps fighter 1 saved but swaps the plain preview for the form's
            // preview.
            Assert.Equal(2, PlayerPrefs.GetInt("KugoFormSelecionado"));
            Assert.Equal(1, PlayerPrefs.GetInt("PlayerSelecionado"));
            Assert.NotNull(GameObject.Find("PreviewKugo2(Clone)"));
            Assert.Null(GameObject.Find("Preview1(Clone)"));
            Assert.True(ui.Uis[1].active && ui1.Uis[1].active);
        }

        [Fact]
        public void LockedFightersShowLockedBlocksUntilUnlocked()
        {
            PlayerPrefs.SetInt("Character3Unlocked", 1);
            LockSelectChar locks = Make<LockSelectChar>("Locks");
            locks.CharactersUnlocked = new int[4];
            locks.CharactersButtons = Images(4);
            locks.BlocoLockedImgs = Sprites(4);
            locks.BlocoUnlockedImgs = Sprites(4);
            EngineLoop.Run(1);
            // Fighter 1's key is written as unlocked though the test never set it.
            Assert.Equal(1, PlayerPrefs.GetInt("Character1Unlocked"));
            Assert.Same(locks.BlocoLockedImgs[2], locks.CharactersButtons[2].sprite);
            Assert.Same(locks.BlocoUnlockedImgs[3], locks.CharactersButtons[3].sprite);

            // Unlocking fighter 2 later turns its button within one frame, so the check runs on
            // each frame, not just at start.
            PlayerPrefs.SetInt("Character2Unlocked", 1);
            EngineLoop.Run(1);
            Assert.Same(locks.BlocoUnlockedImgs[2], locks.CharactersButtons[2].sprite);
        }

        [Fact]
        public void FormBlocksFollowTheirOwnKeysAndKugoTakesLaterValues()
        {
            // Both form keys hold 2, not 1: with it, Kugo form 2's button turns unlocked, while
            // Han form 1's button gets no sprite at all.
            PlayerPrefs.SetInt("CharacterKugoForm2Unlocked", 2);
            PlayerPrefs.SetInt("CharacterHanForm1Unlocked", 2);
            // Wired empties the component's other arrays, which this test leaves unset.
            LockSelectCharTransformation locks = Wired(Make<LockSelectCharTransformation>("FormLocks"));
            locks.KugoFormCharactersUnlocked = new int[3];
            locks.KugoFormCharactersButtons = Images(3);
            locks.KugoFormBlocoLockedImgs = Sprites(3);
            locks.KugoFormBlocoUnlockedImgs = Sprites(3);
            locks.HanFormCharactersUnlocked = new int[2];
            locks.HanFormCharactersButtons = Images(2);
            locks.HanFormBlocoLockedImgs = Sprites(2);
            locks.HanFormBlocoUnlockedImgs = Sprites(2);
            EngineLoop.Run(1);

            Assert.Same(locks.KugoFormBlocoLockedImgs[1], locks.KugoFormCharactersButtons[1].sprite);
            Assert.Same(locks.KugoFormBlocoUnlockedImgs[2], locks.KugoFormCharactersButtons[2].sprite);
            Assert.Null(locks.HanFormCharactersButtons[1].sprite);
        }

        [Fact]
        public void NeedToUnlockLabelsHideOnceTheFighterIsUnlocked()
        {
            PlayerPrefs.SetInt("Character3Unlocked", 1);
            TextNeedToUnlock labels = Make<TextNeedToUnlock>("Labels");
            // Twenty-six entries in each list: Character3Unlocked hides texts[3] while texts[2]
            // stays lit.
            labels.CharactersUnlocked = new int[26];
            labels.texts = Objects("Text", 26);
            labels.textsSSJ3 = Objects("TextSSJ3", 26);
            labels.textsSSJGod = Objects("TextSSJGod", 26);
            labels.textsSSJBlue = Objects("TextSSJBlue", 26);
            EngineLoop.Run(1);
            Assert.False(labels.texts[3].active);
            Assert.True(labels.texts[2].active);

            // A fighter unlocked later has its labels hidden on the next frame, in the SSJ3 list
            // as well.
            PlayerPrefs.SetInt("Character24Unlocked", 1);
            EngineLoop.Run(1);
            Assert.False(labels.texts[24].active);
            Assert.False(labels.textsSSJ3[24].active);
        }

        [Fact]
        public void NextLoadsOnlyTheKnownStages()
        {
            SelectCharacterButtons next = SelectButtons();
            // 9 is not a stage Next knows: no scene loads and neither transition lights.
            PlayerPrefs.SetInt("GoingToStage", 9);
            next.Next();
            EngineLoop.Run(1);
            Assert.Equal(0, Active.buildIndex);
            Assert.False(next.transition.active || next.transitionnuvem.active);

            // 12 lights the cloud transition and loads Training.
            PlayerPrefs.SetInt("GoingToStage", 12);
            next.Next();
            Assert.True(next.transitionnuvem.active);
            EngineLoop.Run(1);
            Assert.Equal("Training", Active.name);
        }

        [Fact]
        public void TheFighterPickedAtSelectIsTheOneTheStageSpawns()
        {
            PlayerPrefs.SetInt("Character1Unlocked", 1);
            PlayerPrefs.SetInt("Character3Unlocked", 1);
            PlayerPrefs.SetInt("GoingToStage", 3);
            SelectCharacter select = SelectScreen();
            SelectCharacterButtons next = SelectButtons();
            // When Arcade loads, a Spawner is built and its spawn point moved to (0, 0, 5), so the
            // spawned fighter's position shows it used the target.
            EngineLoop.SceneLoaded += scene => { if (scene.name == "Arcade") Spawner().target.transform.position = new Vector3(0f, 0f, 5f); };
            EngineLoop.Run(1);

            // Picking fighter 3 and pressing Next carries the choice through the Arcade load into
            // the spawner.
            select.SelectPlayer(3);
            next.Next();
            EngineLoop.Run(2);
            Assert.Equal("Arcade", Active.name);
            Assert.Equal(new Vector3(0f, 0f, 5f), GameObject.Find("Fighter3(Clone)").transform.position);
            Assert.NotNull(GameObject.Find("Effect(Clone)"));
        }

        [Fact]
        public void SpawnTakesTheSavedFormOnlyForItsOwnFighter()
        {
            // Fighter 1 with form 2 saved spawns FighterKugo2 in place of Fighter1.
            PlayerPrefs.SetInt("PlayerSelecionado", 1);
            PlayerPrefs.SetInt("KugoFormSelecionado", 2);
            Spawner();
            EngineLoop.Run(1);
            Assert.NotNull(GameObject.Find("FighterKugo2(Clone)"));
            Assert.Null(GameObject.Find("Fighter1(Clone)"));

            // With fighter 2 the same saved form 2 is not used and the plain Fighter2 spawns.
            PlayerPrefs.SetInt("PlayerSelecionado", 2);
            Spawner();
            EngineLoop.Run(1);
            Assert.NotNull(GameObject.Find("Fighter2(Clone)"));
        }

        [Fact]
        public void ChangeCharZoomSwitchesTheShownFighterAndZooms()
        {
            GameObject shown = new GameObject("Shown");
            // An object outside chars carries the Player tag, so hiding it shows activeChar hides
            // other Player-tagged objects too.
            shown.tag = "Player";
            ChangeCharZoom zoom = Make<ChangeCharZoom>("Zoom");
            zoom.chars = Objects("Char", 19, false);
            foreach (GameObject c in zoom.chars) c.tag = "Player";
            zoom.cam = new GameObject("Camera").AddComponent<Camera>();
            zoom.zoom = 0.5f;
            EngineLoop.Run(1);

            // Showing fighter 1 hides the other tagged object.
            zoom.activeChar(1);
            Assert.True(zoom.chars[1].active);
            Assert.False(shown.active);
            // Two calls with 0, starting from fighter 1, end on the last of the 19, chars[18],
            // with 0 and 1 hidden.
            zoom.activeChar(0);
            zoom.activeChar(0);
            Assert.True(zoom.chars[18].active);
            Assert.False(zoom.chars[0].active || zoom.chars[1].active);

            // Each call adds steps times zoom to the camera's default size of 5: 5 + 2 × 0.5 = 6,
            // then 6 − 1 × 0.5 = 5.5.
            zoom.Zoom(2);
            Assert.Equal(6f, zoom.cam.orthographicSize);
            zoom.Zoom(-1);
            Assert.Equal(5.5f, zoom.cam.orthographicSize);
        }
    }

    public class MenuShopTests : MenuScene
    {
        private static UnlockCharacter Shop()
        {
            GameObject screen = new GameObject("Shop");
            // The AudioSource sits on the shop's own object; purchases are counted through
            // PurChaseAudio.timesPlayed.
            screen.AddComponent<AudioSource>();
            UnlockCharacter shop = Wired(screen.AddComponent<UnlockCharacter>());
            shop.CharactersUnlocked = new int[4];
            shop.CharactersButtons = Images(4);
            shop.BlocoLockedImgs = Sprites(4);
            shop.BlocoUnlockedImgs = Sprites(4);
            shop.BlocoPrice = Objects("Price", 4);
            shop.CharUnlockCanvas = Objects("Panel", 4, false);
            // Fighters 2 and 3 cost 600 and 900, and Verge form 1 costs 299; price tags start
            // shown and unlock panels hidden.
            shop.UnlockCharPrice = new[] { 0, 0, 600, 900 };
            shop.VergeFormsCharactersUnlocked = new int[2];
            shop.VergeFormsCharactersButtons = Images(2);
            shop.VergeFormsBlocoLockedImgs = Sprites(2);
            shop.VergeFormsBlocoUnlockedImgs = Sprites(2);
            shop.VergeFormsBlocoPrice = Objects("VergePrice", 2);
            shop.VergeFormsUnlockCharPrice = new[] { 0, 299 };
            return shop;
        }

        [Fact]
        public void BuyingAFighterTakesItsPriceOnceAndTurnsItsButton()
        {
            PlayerPrefs.SetInt("Power", 1300);
            UnlockCharacter shop = Shop();
            ShoppingUI power = shop.gameObject.AddComponent<ShoppingUI>();
            power.powerUI = Label("Power");
            UnlockPrice prices = Make<UnlockPrice>("Prices");
            prices.CharPrice = new[] { "", "", "600", "900" };
            prices.PriceButton = Enumerable.Range(0, 4).Select(i => Label("Price" + i)).ToArray();
            // One frame shows the locked block, the power total and each price label taken from
            // CharPrice.
            EngineLoop.Run(1);
            Assert.Same(shop.BlocoLockedImgs[2], shop.CharactersButtons[2].sprite);
            Assert.Equal("1300", power.powerUI.text);
            Assert.Equal("600", prices.PriceButton[2].text);

            // A second purchase of an owned fighter takes nothing: 1300 − 600 = 700, with one
            // sound played.
            shop.UnlockCharacters(2);
            shop.UnlockCharacters(2);
            EngineLoop.Run(1);

            Assert.Equal(700, PlayerPrefs.GetInt("Power"));
            Assert.Equal(1, PlayerPrefs.GetInt("Character2Unlocked"));
            Assert.Same(shop.BlocoUnlockedImgs[2], shop.CharactersButtons[2].sprite);
            Assert.False(shop.BlocoPrice[2].active);
            Assert.Equal(1, shop.PurChaseAudio.timesPlayed);
            Assert.Equal("700", power.powerUI.text);
        }

        [Fact]
        public void TooLittlePowerOrAMissingBaseFighterBuysNothing()
        {
            PlayerPrefs.SetInt("Power", 899);
            UnlockCharacter shop = Shop();
            EngineLoop.Run(1);

            // 899 is below fighter 3's 900, and Verge form 1 is refused while its base fighter is
            // missing; no keys, sound or power change follow.
            shop.UnlockCharacters(3);
            shop.UnlockCharacterVergeForm(1);
            EngineLoop.Run(15);
            Assert.Equal(899, PlayerPrefs.GetInt("Power"));
            Assert.False(PlayerPrefs.HasKey("Character3Unlocked"));
            Assert.False(PlayerPrefs.HasKey("CharacterVergeForm1Unlocked"));
            Assert.Equal(0, shop.PurChaseAudio.timesPlayed);

            // Buying fighter 2 leaves 899 − 600 = 299, which then pays exactly for Verge form 1,
            // leaving 0.
            shop.UnlockCharacters(2);
            EngineLoop.Run(1);
            shop.UnlockCharacterVergeForm(1);
            EngineLoop.Run(1);
            Assert.Equal(0, PlayerPrefs.GetInt("Power"));
            Assert.Equal(1, PlayerPrefs.GetInt("CharacterVergeForm1Unlocked"));
            Assert.Same(shop.VergeFormsBlocoUnlockedImgs[1], shop.VergeFormsCharactersButtons[1].sprite);
            Assert.False(shop.VergeFormsBlocoPrice[1].active);
        }

        [Fact]
        public void PurchaseCorrectionCopiesOnlySetOldFlags()
        {
            // An old flag for fighter 5 is copied into Character5Unlocked, an already set key
            // stays 1, and no key is created for a fighter with neither flag.
            PlayerPrefs.SetInt("PlayerAberto5", 1);
            PlayerPrefs.SetInt("Character6Unlocked", 1);
            PurcheiCorrect correct = Make<PurcheiCorrect>("Correct");
            correct.a = new int[22];
            correct.b = new int[22];
            EngineLoop.Run(1);

            Assert.Equal(1, PlayerPrefs.GetInt("Character5Unlocked"));
            Assert.Equal(1, PlayerPrefs.GetInt("Character6Unlocked"));
            Assert.False(PlayerPrefs.HasKey("Character7Unlocked"));
        }
    }

    public class MenuResultTests : MenuScene
    {
        private static Result ArcadeResult()
        {
            Result result = Wired(Make<Result>("Result"));
            result.NivelName = new[] { "Easy", "Normal" };
            result.NormalStageNumberComplete = new int[4];
            result.winlooseimg = new[] { new Sprite(), new Sprite() };
            result.winlooseUI = Images(2);
            result.PowerAdquiredUI = Label("PowerText");
            result.playerselectObj = Objects("Player", 3, false);
            result.KugoForms = Objects("Kugo", 3, false);
            return result;
        }

        [Fact]
        public void AWonArcadeStageShowsThePowerAndTheChosenForm()
        {
            // Stage 2 of course 1 is marked complete, so the result reads as a win and shows the
            // 30 power gained.
            PlayerPrefs.SetInt("ArcadeCourseNivel", 1);
            PlayerPrefs.SetInt("ArcadeModeNormalBatalhaStage", 2);
            PlayerPrefs.SetInt("ArcadeModeNormalBatalhaStage2Complete", 1);
            PlayerPrefs.SetInt("PowerAdquired", 30);
            PlayerPrefs.SetInt("PlayerSelecionado", 1);
            PlayerPrefs.SetInt("KugoFormSelecionado", 2);
            Result result = ArcadeResult();
            EngineLoop.Run(1);

            Assert.Equal("+ 30", result.PowerAdquiredUI.text);
            // On a win the second sprite goes to the first image; form 2 shows its form object in
            // place of the fighter's.
            Assert.Same(result.winlooseimg[1], result.winlooseUI[0].sprite);
            Assert.True(result.KugoForms[2].active);
            Assert.False(result.playerselectObj[1].active);

            // The argument 6 is the scene loaded, SelectCharacter, while GoingToStage is set back
            // to 3 for Arcade.
            result.Play(6);
            EngineLoop.Run(1);
            Assert.Equal(3, PlayerPrefs.GetInt("GoingToStage"));
            Assert.Equal("SelectCharacter", Active.name);
        }

        [Fact]
        public void ALostArcadeStageShowsNoPower()
        {
            // With no course or stage keys the stage reads as lost: the 30 power is shown as "+ 0"
            // and the first sprite goes to the second image.
            PlayerPrefs.SetInt("PowerAdquired", 30);
            PlayerPrefs.SetInt("PlayerSelecionado", 2);
            Result result = ArcadeResult();
            EngineLoop.Run(1);

            Assert.Equal("+ 0", result.PowerAdquiredUI.text);
            Assert.Same(result.winlooseimg[0], result.winlooseUI[1].sprite);
            Assert.True(result.playerselectObj[2].active);
        }

        [Fact]
        public void SurvivalResultsShowPowerAndKillsAndReplaySurvival()
        {
            PlayerPrefs.SetInt("PowerAdquired", 120);
            PlayerPrefs.SetInt("InimigosMortos", 12);
            PlayerPrefs.SetInt("MaxInimigosMortos", 20);
            PlayerPrefs.SetInt("PlayerSelecionado", 2);
            // Both survival result screens read the same keys and show the same three labels and
            // fighter.
            Result1 result1 = Wired(Make<Result1>("Result1"));
            result1.PowerAdquiredUI = Label("Power1");
            result1.inimigosmortosUI = Label("Kills1");
            result1.MaxinimigosmortosUI = Label("Best1");
            result1.playerselectObj = Objects("Player1-", 3, false);
            Result2 result2 = Make<Result2>("Result2");
            result2.PowerAdquiredUI = Label("Power2");
            result2.inimigosmortosUI = Label("Kills2");
            result2.MaxinimigosmortosUI = Label("Best2");
            result2.playerselectObj = Objects("Player2-", 3, false);
            EngineLoop.Run(1);

            Assert.Equal(new[] { "+ 120", "12", "20" }, new[] { result1.PowerAdquiredUI.text, result1.inimigosmortosUI.text, result1.MaxinimigosmortosUI.text });
            Assert.Equal(new[] { "+ 120", "12", "20" }, new[] { result2.PowerAdquiredUI.text, result2.inimigosmortosUI.text, result2.MaxinimigosmortosUI.text });
            Assert.True(result1.playerselectObj[2].active);
            Assert.True(result2.playerselectObj[2].active);

            // Replay from survival records 5 as GoingToStage and loads SelectCharacter.
            result2.Play(6);
            EngineLoop.Run(1);
            Assert.Equal(5, PlayerPrefs.GetInt("GoingToStage"));
            Assert.Equal("SelectCharacter", Active.name);
        }

        [Fact]
        public void PlainLoadButtonsLoadAtOnce()
        {
            // These buttons load in one frame, with no fade or transition.
            Make<MenuButtons>("Buttons").Play(2);
            EngineLoop.Run(1);
            Assert.Equal("Shop", Active.name);
            Make<GameOver>("GameOver").load(1);
            EngineLoop.Run(1);
            Assert.Equal("Menu", Active.name);
        }
    }
}
