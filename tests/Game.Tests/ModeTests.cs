/*
 * Exercises the game's mode and world scripts in scripted scenes. Each test builds objects and
 * components with the ModeWorld helpers, seeds PlayerPrefs, advances EngineLoop by a given number
 * of steps, then checks object state, saved PlayerPrefs keys and the active scene name. The arcade
 * tests follow the flow from stage select through opponent pick, battle spawn and finish to
 * victory, game over and reset. Scripts in that flow hand state to each other only through
 * PlayerPrefs keys built from Names. The Run step counts between actions matter, because timed
 * behaviour is only checked after enough steps have passed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Scene helpers for the mode and world tests; each test also checks that no script threw.</summary>
    public abstract class ModeWorld : World
    {
        // The course names the arcade keys are built from ("ArcadeMode" + name + "BatalhaStage").
        protected static readonly string[] Names = { "", "Easy", "Normal", "Hard" };

        /// <summary>
        /// The object initializer sets the tag and the active flag at construction, so one
        /// expression yields a ready object. The default "Untagged" keeps these objects out of the
        /// tag lookups that Count and the checks use.
        /// </summary>
        protected static GameObject Obj(string name, string tag = "Untagged", bool active = true) =>
            new GameObject(name) { tag = tag, active = active };

        /// <summary>
        /// Used for spawn points, targets and markers whose world position the tests later compare
        /// against.
        /// </summary>
        protected static GameObject At(string name, Vector3 position, string tag = "Untagged")
        {
            // The tag is applied before the position, so a tagged marker is already findable by
            // tag when it is placed.
            GameObject go = Obj(name, tag);
            go.transform.position = position;
            return go;
        }

        /// <summary>
        /// Names run Slot0, Slot1 and so on. Scripts switch these placeholders on or off by index,
        /// so Objs(4, false) gives four inactive slots whose active flags the tests read back.
        /// </summary>
        protected static GameObject[] Objs(int count, bool active) =>
            Enumerable.Range(0, count).Select(i => Obj("Slot" + i, "Untagged", active)).ToArray();

        /// <summary>
        /// Names run prefix0, prefix1 and so on, and Unity names an instantiated copy with a
        /// "(Clone)" suffix. So Prefabs(3, "Enemy") lets a test find the copy of index 1 as
        /// "Enemy1(Clone)", keeping the array index visible in the name.
        /// </summary>
        protected static GameObject[] Prefabs(int count, string prefix, string tag = "Untagged") =>
            Enumerable.Range(0, count).Select(i => { GameObject p = EngineLoop.Prefab(prefix + i); p.tag = tag; return p; }).ToArray();

        /// <summary>
        /// Separate Sprite instances let a test tell which one a script chose, through Assert.Same
        /// or Array.IndexOf.
        /// </summary>
        protected static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();

        /// <summary>
        /// Each Image sits on its own Slot object, so a check on image.gameObject.active sees that
        /// slot's flag.
        /// </summary>
        protected static Image[] Images(int count, bool active = true) => Objs(count, active).Select(g => g.AddComponent<Image>()).ToArray();

        /// <summary>
        /// A fresh Text target, so the string a script writes can be compared directly.
        /// </summary>
        protected static Text Label() => new GameObject("Label").AddComponent<Text>();

        /// <summary>What the physics engine hands a trigger: the collider of the object that came in.</summary>
        protected static Collider Touch(string tag) => Obj("Touching", tag).AddComponent<BoxCollider>();

        /// <summary>
        /// The 1e-3 tolerance absorbs float error from rotations and divisions. An example is the
        /// 1/6 scale or a velocity along a rotated forward axis.
        /// </summary>
        protected static void Near(Vector3 expected, Vector3 actual) =>
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);

        /// <summary>
        /// Writes the pairs in order, so a repeated key keeps the last value given.
        /// </summary>
        protected static void Prefs(params (string key, int value)[] pairs)
        {
            // The keys are plain strings. Tests build them the same way the scripts do, e.g.
            // "ArcadeMode" + "Easy" + "BatalhaStage4Complete".
            foreach ((string key, int value) in pairs) PlayerPrefs.SetInt(key, value);
        }

        /// <summary>
        /// Unity's FindGameObjectsWithTag returns only active objects, so an inactive or destroyed
        /// object is not counted.
        /// </summary>
        protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

        /// <summary>
        /// Read after a Run call, because a scene change is seen only once the loop has stepped.
        /// </summary>
        protected static string SceneName => SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// Arcade flow tests. Course level 1 maps to Names[1] "Easy" and level 2 to Names[2] "Normal"
    /// inside every stage key the checks read.
    /// </summary>
    public class ArcadeModeTests : ModeWorld
    {
        /// <summary>
        /// Course level 2 with two lives and Normal stage 3 complete: the select screen must show
        /// only course 2, icons for ten shuffled leaders, the matching stage buttons and two full
        /// hearts.
        /// </summary>
        [Fact]
        public void StageSelectShowsTheCourseTheLeaderIconsTheOpenStagesAndTheHearts()
        {
            // ArcadeCourseNivel 2 picks Names[2], so the completion key that counts here is
            // ArcadeModeNormalBatalhaStage3Complete.
            Prefs(("ArcadeCourseNivel", 2), ("ArcadeLife", 2), ("ArcadeModeNormalBatalhaStage3Complete", 1));
            ArcadeNew course = Make<ArcadeNew>("Course");
            course.Courses = Objs(4, false);
            // The arrays are sized 11 so stages 1 to 10 index them directly; slot 0 is never
            // checked.
            Make<ShuffleArray>("Shuffle").lista = Enumerable.Range(0, 11).ToArray();
            ArcadeRandTextures icons = Make<ArcadeRandTextures>("Icons");
            icons.inimigoNumber = new int[11]; icons.ButtonsImage = Sprites(11); icons.Button = Images(11);
            ArcadeNewSaveBattlePrefs stages = Make<ArcadeNewSaveBattlePrefs>("Stages");
            stages.NivelName = Names; stages.StageNumberComplete = new int[11]; stages.battlestagebutton1 = Objs(11, true);
            ArcadeLifes lifes = Make<ArcadeLifes>("Lifes");
            lifes.Hearts = Images(4); lifes.heartimg = Sprites(2);
            EngineLoop.Run(1);
            // Only Courses[2] is switched on, matching ArcadeCourseNivel 2.
            Assert.Equal(new[] { false, false, true, false }, course.Courses.Select(c => c.active));
            // The ten leader keys must together hold each value from 1 to 10 exactly once.
            int[] leaders = Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("RandomTeamCourse1Leadear" + i)).ToArray();
            Assert.Equal(Enumerable.Range(1, 10), leaders.OrderBy(l => l));
            // Button i must show the icon of stage i's leader. A saved leader 7 for stage 1, for
            // example, puts ButtonsImage[7] on Button[1].
            for (int i = 1; i <= 10; i++) Assert.Same(icons.ButtonsImage[leaders[i - 1]], icons.Button[i].sprite);
            // Stage 3 has its Complete key, so its button is hidden. Stage 2, without one, stays
            // shown.
            Assert.False(stages.battlestagebutton1[3].active);
            Assert.True(stages.battlestagebutton1[2].active);
            // With ArcadeLife 2, hearts 1 and 2 show heartimg[1] and heart 3 shows heartimg[0].
            // Hearts[0] is left out of the check.
            Assert.Equal(new[] { 1, 1, 0 }, lifes.Hearts.Skip(1).Select(h => System.Array.IndexOf(lifes.heartimg, h.sprite)));
        }

        /// <summary>
        /// Easy course with stage 2 already complete: choosing that stage must not start a battle,
        /// while choosing the open stage 4 plays the cloud transition and loads ArcadeBattle.
        /// </summary>
        [Fact]
        public void PickingAnOpponentAndAStageSavesTheBattleAndPlayOpensOnlyAnOpenStage()
        {
            Prefs(("ArcadeCourseNivel", 1), ("ArcadeModeEasyBatalhaStage2Complete", 1));
            ArcadeNewSelectBattle select = Make<ArcadeNewSelectBattle>("Select");
            select.NivelName = Names; select.inimigos = Prefabs(3, "Enemy"); select.team = Prefabs(3, "Team");
            select.target = At("Preview", new Vector3(1f, 0f, 2f));
            ArcadeNewButtons buttons = Make<ArcadeNewButtons>("Buttons");
            buttons.NivelName = Names; buttons.StageNumberComplete = new int[11]; buttons.transitionnuvem = Obj("Clouds", active: false);
            EngineLoop.Run(1);
            // Before OneOrteam is set, the pick is stored as ArcadeEnemy, here 1, and stage 2
            // becomes the battle stage.
            select.SaveEnemyOrTeam(1);
            select.SaveBattlePrefs(2);
            Assert.Equal(1, PlayerPrefs.GetInt("ArcadeEnemy"));
            EngineLoop.Run(1);
            // The saved stage 2 is already complete, and the expected scene afterwards is Splash
            // rather than ArcadeBattle.
            buttons.Play(7);
            EngineLoop.Run(1);
            Assert.Equal("Splash", SceneName);
            // Setting OneOrteam to 1 turns the next pick into a team pick. ArcadeTeam gets 2,
            // ArcadeOneOrteam gets 1 and the Easy stage key gets 4.
            select.OneOrteam = 1;
            select.SaveEnemyOrTeam(2);
            select.SaveBattlePrefs(4);
            Assert.Equal(new[] { 2, 1, 4 }, new[] { "ArcadeTeam", "ArcadeOneOrteam", "ArcadeModeEasyBatalhaStage" }.Select(k => PlayerPrefs.GetInt(k)));
            EngineLoop.Run(1);
            // The enemy preview spawned for the earlier pick is gone, and the team preview stands
            // exactly on the target's position.
            Assert.Null(GameObject.Find("Enemy1(Clone)"));
            Assert.Equal(new Vector3(1f, 0f, 2f), GameObject.Find("Team2(Clone)").transform.position);
            // Stage 4 has no Complete key, so Play switches the cloud transition on at once and
            // the battle scene loads on the next step.
            buttons.Play(7);
            Assert.True(buttons.transitionnuvem.active);
            EngineLoop.Run(1);
            Assert.Equal("ArcadeBattle", SceneName);
        }

        /// <summary>
        /// The leader for stage i is saved as 11 - i, so stage 3 maps to leader 8. The preview and
        /// the later battle spawn are both expected at index 8.
        /// </summary>
        [Fact]
        public void ATeamPickIsSavedWithItsSizeAndTheBattleSpawnsItFromTheShuffledLeaders()
        {
            PlayerPrefs.SetInt("ArcadeCourseNivel", 2);
            for (int i = 1; i <= 10; i++) PlayerPrefs.SetInt("RandomTeamCourse1Leadear" + i, 11 - i);
            ArcadeNewSelectBattleF select = Make<ArcadeNewSelectBattleF>("Select");
            select.NivelName = Names; select.inimigoNumber = new int[11]; select.StageNumberComplete = new int[11];
            select.team1 = Prefabs(11, "Leader"); select.team2 = Prefabs(11, "PairPreview"); select.target = Obj("Preview");
            EngineLoop.Run(1);
            // TeamQuant 2 is saved as ArcadeTeamQuant, and the preview is then drawn from team2.
            select.TeamQuant = 2;
            select.SaveEnemyOrTeam(3);
            select.SaveBattlePrefs(3);
            Assert.Equal(3, PlayerPrefs.GetInt("ArcadeTeam"));
            Assert.Equal(2, PlayerPrefs.GetInt("ArcadeTeamQuant"));
            // Pick 3 with leader 11 - 3 = 8 shows team2[8], whose copy is named
            // PairPreview8(Clone).
            Assert.NotNull(GameObject.Find("PairPreview8(Clone)"));
            // A fresh spawner reads only the saved prefs back. With ArcadeTeamQuant 2, the enemy
            // is expected from EnemyTeam2 at the same leader index 8.
            ArcadeGetBattlePrefF battle = Make<ArcadeGetBattlePrefF>("Spawner");
            battle.NivelName = Names; battle.inimigoNumber1 = new int[11]; battle.EnemyTeam2 = Prefabs(11, "TeamOfTwo", "Enemy");
            EngineLoop.Run(1);
            Assert.Equal("TeamOfTwo8(Clone)", GameObject.FindGameObjectWithTag("Enemy").name);
        }

        /// <summary>
        /// After twenty steps, each of the ten RandomTeamCourse1Leadear keys must hold a distinct
        /// value from 1 to 10.
        /// </summary>
        [Fact]
        public void TheTeamShuffleSavesALeaderForEveryStage()
        {
            ArcadeRandomizeTeamsF shuffle = Make<ArcadeRandomizeTeamsF>("Shuffle");
            shuffle.value = Enumerable.Range(0, 11).ToArray(); shuffle.randomizeTeam = new int[11]; shuffle.s = new int[11]; shuffle.equ = new int[11];
            EngineLoop.Run(20);
            int[] leaders = Enumerable.Range(1, 10).Select(i => PlayerPrefs.GetInt("RandomTeamCourse1Leadear" + i)).ToArray();
            Assert.Equal(Enumerable.Range(1, 10), leaders.OrderBy(l => l));
        }

        /// <summary>
        /// Seeds an Easy-course battle with the given lives, Power 100 and the given stage number.
        /// It returns the finish script with four inactive result objects, so a test can see which
        /// one gets switched on.
        /// </summary>
        private static ArcadeFinish Battle(int life, int stage)
        {
            Prefs(("ArcadeCourseNivel", 1), ("ArcadeLife", life), ("Power", 100), ("ArcadeModeEasyBatalhaStage", stage));
            ArcadeFinish finish = Make<ArcadeFinish>("ArcadeFinish");
            finish.NivelName = Names; finish.NormalStageNumberComplete = new int[11]; finish.tridowns = new int[4]; finish.activeobjects = Objs(4, false);
            return finish;
        }

        /// <summary>
        /// One-on-one battle against saved enemy 1 on Easy stage 4: winning marks the stage,
        /// credits power and opens the result.
        /// </summary>
        [Fact]
        public void ClearingTheSavedEnemyMarksTheStageCreditsPowerAndOpensTheResult()
        {
            Prefs(("ArcadeOneOrteam", 0), ("ArcadeEnemy", 1));
            ArcadeGetBattlePref1 spawner = Make<ArcadeGetBattlePref1>("Spawner");
            spawner.NivelName = Names; spawner.Inimigo = Prefabs(2, "Rival", "Enemy");
            spawner.transform.position = new Vector3(3f, 0f, 0f);
            Obj("Fighter", "Player");
            ArcadeFinish finish = Battle(3, 4);
            // The 60 steps before anyone is removed let the enemy appear at the spawner's
            // position. The single Enemy-tagged object is then read back by tag.
            EngineLoop.Run(60);
            GameObject rival = GameObject.FindGameObjectWithTag("Enemy");
            Assert.Equal("Rival1(Clone)", rival.name);
            Assert.Equal(new Vector3(3f, 0f, 0f), rival.transform.position);
            // The Player-tagged fighter remains, so removing the only Enemy counts as the win.
            Object.Destroy(rival);
            EngineLoop.Run(2);
            Assert.Equal(1, PlayerPrefs.GetInt("ArcadeModeEasyBatalhaStage4Complete"));
            // Power 100 plus the credited 10, also saved as PowerAdquired, gives 110.
            Assert.Equal(10, PlayerPrefs.GetInt("PowerAdquired"));
            Assert.Equal(110, PlayerPrefs.GetInt("Power"));
            Assert.True(finish.activeobjects[3].active);
            // The result scene loads only after a further 110 steps, not right at the win.
            EngineLoop.Run(110);
            Assert.Equal("ResultScreen", SceneName);
        }

        /// <summary>
        /// Easy course with stages 1 to 9 already complete and battle stage 10: the win must lead
        /// to the victory scene.
        /// </summary>
        [Fact]
        public void TheTenthClearedStageOpensTheVictory()
        {
            // Stages 1 to 9 are complete and no Enemy-tagged object exists. Stage 10 is expected
            // to end as a win and, as the tenth, to lead to ArcadeVictory instead of ResultScreen.
            for (int i = 1; i <= 9; i++) PlayerPrefs.SetInt("ArcadeModeEasyBatalhaStage" + i + "Complete", 1);
            Obj("Fighter", "Player");
            Battle(1, 10);
            EngineLoop.Run(160);
            Assert.Equal("ArcadeVictory", SceneName);
        }

        /// <summary>
        /// Each case gives lives before, lives expected after, and the scene that follows. A loss
        /// with 2 lives leaves 1 and goes to ResultScreen; with 1 it leaves 0 and goes to GameOver.
        /// </summary>
        [Theory]
        [InlineData(2, 1, "ResultScreen")]
        [InlineData(1, 0, "GameOver")]
        public void LosingTheFighterTakesALifeAndAtNoneItIsGameOver(int lives, int left, string scene)
        {
            GameObject fighter = Obj("Fighter", "Player");
            Obj("Rival", "Enemy");
            Battle(lives, 4);
            EngineLoop.Run(60);
            Object.Destroy(fighter);
            EngineLoop.Run(2);
            Assert.Equal(left, PlayerPrefs.GetInt("ArcadeLife"));
            // A loss never writes 1 to the stage's Complete key.
            Assert.Equal(0, PlayerPrefs.GetInt("ArcadeModeEasyBatalhaStage4Complete"));
            EngineLoop.Run(110);
            Assert.Equal(scene, SceneName);
        }

        /// <summary>
        /// ArcadeFinish1 on Easy stage 4: when the fighter falls, the stage stays unmarked, no
        /// power is credited, and the result scene still follows.
        /// </summary>
        [Fact]
        public void TheSimpleFinishMarksNoStageWhenTheFighterFalls()
        {
            Prefs(("ArcadeCourseNivel", 1), ("ArcadeModeEasyBatalhaStage", 4));
            GameObject fighter = Obj("Fighter", "Player");
            Obj("Rival", "Enemy");
            ArcadeFinish1 finish = Make<ArcadeFinish1>("ArcadeFinish");
            finish.NivelName = Names; finish.NormalStageNumberComplete = new int[11]; finish.tridowns = new int[4]; finish.activeobjects = Objs(4, false);
            finish.inimigos = new GameObject[0]; finish.desactiveobjects = Objs(3, true); finish.desactiveobjects[2].AddComponent<Canvas>();
            EngineLoop.Run(60);
            Object.Destroy(fighter);
            EngineLoop.Run(2);
            Assert.Equal(0, PlayerPrefs.GetInt("ArcadeModeEasyBatalhaStage4Complete"));
            // HasKey rather than GetInt: the loss must not write PowerAdquired at all, which
            // GetInt returning 0 could not tell apart.
            Assert.False(PlayerPrefs.HasKey("PowerAdquired"));
            EngineLoop.Run(110);
            Assert.Equal("ResultScreen", SceneName);
        }

        /// <summary>
        /// Course 2 victory with Power 50: checks the credited bonus, the labels and the chosen
        /// fighter, then a game over with fighter 1 and form 2.
        /// </summary>
        [Fact]
        public void VictoryCreditsTheCourseBonusAndGameOverShowsTheChosenForm()
        {
            Prefs(("ArcadeCourseNivel", 2), ("Power", 50), ("PlayerSelecionado", 3), ("KugoFormSelecionado", 2));
            ArcadeWin win = Make<ArcadeWin>("Victory");
            // bonus is indexed by course level, so ArcadeCourseNivel 2 selects 7. The check
            // expects Power to go from 50 to 450 and the two labels to read "7" and "20".
            win.playerselectObj = Objs(26, false); win.bonus = new[] { 0, 5, 7, 9 }; win.bonusUI = Label(); win.PowerUI = Label();
            EngineLoop.Run(1);
            Assert.Equal(450, PlayerPrefs.GetInt("Power"));
            Assert.Equal("7", win.bonusUI.text);
            Assert.Equal("20", win.PowerUI.text);
            // PlayerSelecionado 3 switches on playerselectObj[3] in the victory screen.
            Assert.True(win.playerselectObj[3].active);
            // With fighter 1 chosen, KugoFormSelecionado 2 switches on KugoForms[2].
            // playerselectObj[1] is expected to stay off.
            PlayerPrefs.SetInt("PlayerSelecionado", 1);
            ArcadeGameOver over = Make<ArcadeGameOver>("GameOver");
            over.playerselectObj = Objs(26, false); over.KugoForms = Objs(3, false);
            EngineLoop.Run(1);
            Assert.True(over.KugoForms[2].active);
            Assert.False(over.playerselectObj[1].active);
        }

        /// <summary>
        /// After the arcade reset runs, the saved enemy and a Hard stage completion key must both
        /// be zeroed.
        /// </summary>
        [Fact]
        public void DeletingTheArcadePrefsReopensEveryStage()
        {
            Prefs(("ArcadeEnemy", 4), ("ArcadeModeHardBatalhaStage7Complete", 1));
            Make<ArcadeDeletePrefs>("Reset");
            EngineLoop.Run(1);
            // The -1 default tells a missing key from a zeroed one, and the check expects the key
            // to exist with 0.
            Assert.Equal(0, PlayerPrefs.GetInt("ArcadeEnemy", -1));
            Assert.Equal(0, PlayerPrefs.GetInt("ArcadeModeHardBatalhaStage7Complete"));
        }
    }

    /// <summary>
    /// Adventure tests, using one controller per test whose orb images and power label the checks
    /// read.
    /// </summary>
    public class AdventureModeTests : ModeWorld
    {
        /// <summary>
        /// esferaUI gets orbLimit + 1 images so orbs 1 to orbLimit index it directly. A limit of 2
        /// gives three images, all inactive at first.
        /// </summary>
        private static AdventureController Controller(int orbLimit)
        {
            AdventureController controller = Make<AdventureController>("AdventureController");
            controller.esferaLimit = orbLimit; controller.esferaUI = Images(orbLimit + 1, false); controller.powerUI = Label();
            return controller;
        }

        /// <summary>
        /// The intro holds the battle still until beggin is called: time scale 0, controller idle
        /// and a random background sprite.
        /// </summary>
        [Fact]
        public void TheBattleStandsStillUntilBeggin()
        {
            AdventureBegginBattle intro = Make<AdventureBegginBattle>("Intro");
            intro.bg = Images(1)[0]; intro.img = Sprites(3); intro.pause = Obj("Pause", active: false); intro.obj = Obj("Hud", active: false);
            intro.anim = new GameObject("IntroAnim").AddComponent<Animator>();
            AdventureController controller = Controller(3);
            // Even after 100 steps, Time.timeScale stays 0 and the controller's func flag stays
            // false.
            EngineLoop.Run(100);
            Assert.Equal(0f, Time.timeScale);
            Assert.False(controller.func);
            Assert.Contains(intro.bg.sprite, intro.img);
            // Only the beggin call restores the time scale to 1, shows the pause and HUD objects
            // and sets the animator's "beggin" bool.
            intro.beggin();
            Assert.Equal(1f, Time.timeScale);
            Assert.True(intro.pause.active && intro.obj.active);
            Assert.True(intro.anim.GetBool("beggin"));
        }

        /// <summary>
        /// Minions appear at their named spawn points and refill once thinned to minEnemies; one
        /// boss appears and comes back after it is removed.
        /// </summary>
        [Fact]
        public void MinionsAndBossesSpawnAtTheirPointsAndRefill()
        {
            // Minion points sit at x = 10, 20 and 30, and boss points along z. The spawns arrays
            // are left empty except bosses.spawns[0], yet the minions are expected at exactly
            // these x values.
            for (int i = 1; i <= 3; i++) At("NormalEnemySpawn (" + i + ")", new Vector3(10f * i, 0f, 0f));
            for (int i = 0; i <= 9; i++) At("SpawnBossesPoint (" + i + ")", new Vector3(0f, 0f, 10f * i));
            SpawnMedioAdventure minions = Make<SpawnMedioAdventure>("Minions");
            minions.spawns = new GameObject[4]; minions.inimigos = Prefabs(3, "Minion", "Enemy"); minions.effect = EngineLoop.Prefab("Flash");
            minions.maxEnemies = 3; minions.minEnemies = 1;
            SpawnBosses bosses = Make<SpawnBosses>("Bosses");
            bosses.spawns = new GameObject[10]; bosses.spawns[0] = GameObject.Find("SpawnBossesPoint (0)"); bosses.dist = new float[10];
            bosses.distMin = -1f; bosses.loops = 1; bosses.maxEnemies = 1;
            bosses.inimigos = Prefabs(3, "Boss", "Boss"); bosses.activeEnemiesobj = new GameObject[1]; bosses.effect = minions.effect;
            // After 140 steps only the boss has appeared. The minions follow within the next 20
            // steps.
            EngineLoop.Run(140);
            Assert.Equal(0, Count("Enemy"));
            Assert.Equal(1, Count("Boss"));
            EngineLoop.Run(20);
            GameObject[] alive = GameObject.FindGameObjectsWithTag("Enemy");
            Assert.Equal(3, alive.Length);
            Assert.All(alive, e => Assert.Contains(e.transform.position.x, new[] { 10f, 20f, 30f }));
            // Dropping from 3 to 2 minions brings no refill. The wave returns only when the count
            // reaches minEnemies 1, and then tops up to maxEnemies 3.
            Object.Destroy(alive[0]);
            EngineLoop.Run(2);
            Assert.Equal(2, Count("Enemy"));
            // The boss, removed in the same step as the minion, is expected back with maxEnemies
            // 1.
            Object.Destroy(alive[1]); Object.Destroy(GameObject.FindGameObjectWithTag("Boss"));
            EngineLoop.Run(2);
            Assert.Equal(3, Count("Enemy"));
            Assert.Equal(1, Count("Boss"));
        }

        /// <summary>
        /// Power-ups and fruits keep coming on 1-second timers, a crate appears once after its
        /// delay, and the team appears at once on its own targets.
        /// </summary>
        [Fact]
        public void PowerUpsFruitsAndObjectsSpawnOnTheirTimers()
        {
            GameObject[] points = { At("P0", Vector3.zero), At("P1", new Vector3(5f, 0f, 0f)), At("P2", new Vector3(9f, 0f, 0f)) };
            SpawnPowers powers = Make<SpawnPowers>("Powers");
            powers.spawnobject = Prefabs(1, "PowerUp", "Power")[0]; powers.target = points; powers.timMin = powers.timMax = 1f;
            SpawnFruits fruits = Make<SpawnFruits>("Fruits");
            fruits.spawnobject = Prefabs(1, "Fruit", "Fruit")[0]; fruits.target = points; fruits.timMin = fruits.timMax = 1f;
            SpawnObcjects once = Make<SpawnObcjects>("Once");
            once.spawnobject = Prefabs(1, "Crate", "Crate")[0]; once.target = points[1]; once.tim = 0.5f;
            Spawn team = Make<Spawn>("Team");
            team.team = Prefabs(2, "Ally", "Ally"); team.targets = new[] { points[0], points[2] }; team.effect = EngineLoop.Prefab("Flash");
            // The first power-up count is only bounded, 1 to 15, and the later check is relative
            // to it.
            EngineLoop.Run(1);
            int first = Count("Power");
            Assert.InRange(first, 1, 15);
            // Each ally lands on its own target from the first step, Ally0 at x 0 and Ally1 at x
            // 9.
            Assert.Equal(new[] { 0f, 9f }, GameObject.FindGameObjectsWithTag("Ally").Select(a => a.transform.position.x));
            // The crate waits tim 0.5. It is absent after one step and present at points[1] after
            // 30 more.
            Assert.Equal(0, Count("Crate"));
            EngineLoop.Run(30);
            Assert.Equal(new Vector3(5f, 0f, 0f), GameObject.FindGameObjectWithTag("Crate").transform.position);
            Assert.Equal(0, Count("Fruit"));
            EngineLoop.Run(100);
            // Over the next 100 steps, power-ups grow by exactly two and fruits reach two, the
            // same count for both equal timers.
            Assert.Equal(first + 2, Count("Power"));
            Assert.Equal(2, Count("Fruit"));
        }

        /// <summary>
        /// Orbs up to the limit credit the collected power to Power only once, and the result
        /// screen then shows the haul and the orbs gathered.
        /// </summary>
        [Fact]
        public void CollectedOrbsAtTheLimitCreditPowerOnceAndTheResultShowsTheHaul()
        {
            PlayerPrefs.SetInt("Power", 100);
            AdventureController controller = Controller(2);
            GetPower pickup = Obj("Fighter", "Player").AddComponent<GetPower>();
            pickup.adventureController = controller.gameObject;
            EngineLoop.Run(60);
            // SendMessage calls OnTriggerEnter directly with a tagged collider, as a collision
            // would. Three Power touches give the label "+ 3" and leave no Power-tagged object
            // behind.
            for (int i = 0; i < 3; i++) pickup.gameObject.SendMessage("OnTriggerEnter", Touch("Power"));
            pickup.gameObject.SendMessage("OnTriggerEnter", Touch("Esfera"));
            EngineLoop.Run(1);
            Assert.Equal("+ 3", controller.powerUI.text);
            Assert.True(controller.esferaUI[1].gameObject.active);
            Assert.Equal(0, Count("Power"));
            // The second orb reaches esferaLimit 2, moving the lit image from esferaUI[1] to
            // esferaUI[2].
            pickup.gameObject.SendMessage("OnTriggerEnter", Touch("Esfera"));
            EngineLoop.Run(10);
            Assert.True(controller.esferaUI[2].gameObject.active);
            Assert.False(controller.esferaUI[1].gameObject.active);
            // Fifty steps later, AdventureResult loads and the haul of 3 has been added once, 100
            // to 103.
            EngineLoop.Run(50);
            Assert.Equal("AdventureResult", SceneName);
            Assert.Equal(103, PlayerPrefs.GetInt("Power"));
            AdventureResult result = Make<AdventureResult>("Result");
            // PlayerSelecionado was never set, so playerselectObj[0] is the one switched on.
            result.PowerAdquiredUI = Label(); result.esferasUI = Images(3, false); result.playerselectObj = Objs(26, false);
            EngineLoop.Run(1);
            // The result shows "+ 33" and Power rises from 103 to 133. With two orbs, esferasUI[1]
            // and [2] are on and [0] is off.
            Assert.Equal("+ 33", result.PowerAdquiredUI.text);
            Assert.Equal(133, PlayerPrefs.GetInt("Power"));
            Assert.Equal(new[] { false, true, true }, result.esferasUI.Select(e => e.gameObject.active));
            Assert.True(result.playerselectObj[0].active);
        }

        /// <summary>
        /// With no orb limit reached, losing the fighter alone must end the adventure and credit
        /// PowerAdquired.
        /// </summary>
        [Fact]
        public void TheAdventureEndsWhenTheFighterIsGone()
        {
            PlayerPrefs.SetInt("Power", 40);
            Controller(3);
            GameObject fighter = Obj("Fighter", "Player");
            EngineLoop.Run(60);
            // PowerAdquired is set directly after the warm-up. Losing the fighter adds it to
            // Power, 40 + 5 = 45, and AdventureResult loads within 52 steps.
            PlayerPrefs.SetInt("PowerAdquired", 5);
            Object.Destroy(fighter);
            EngineLoop.Run(52);
            Assert.Equal("AdventureResult", SceneName);
            Assert.Equal(45, PlayerPrefs.GetInt("Power"));
        }
    }

    /// <summary>
    /// Survival and training tests.
    /// </summary>
    public class SurvivalAndTrainingModeTests : ModeWorld
    {
        /// <summary>
        /// Survival level 2 is shown, and enemies keep spawning on the three spawn points,
        /// refilling when thinned to minEnemies.
        /// </summary>
        [Fact]
        public void SurvivalShowsItsLevelAndKeepsEnemiesComingAtTheSpawnPoints()
        {
            PlayerPrefs.SetInt("SurvivalNivel", 2);
            SurvivalNivels nivels = Make<SurvivalNivels>("Nivels");
            nivels.NivelObj = Objs(3, false);
            // Spawn points sit at x = 1, 2 and 3.
            for (int i = 1; i <= 3; i++) At("SpawnPoint" + i, new Vector3(i, 0f, 0f));
            Survival survival = Make<Survival>("Survival");
            survival.spawns = new GameObject[4]; survival.inimigos = Prefabs(3, "Rival", "Enemy"); survival.effect = EngineLoop.Prefab("Flash");
            survival.maxEnemies = 4; survival.minEnemies = 1;
            EngineLoop.Run(1);
            Assert.Equal(new[] { false, false, true }, nivels.NivelObj.Select(n => n.active));
            GameObject[] alive = GameObject.FindGameObjectsWithTag("Enemy");
            // maxEnemies 4 with three points means some point is used twice, and every enemy's x
            // still lies within 1 to 3.
            Assert.Equal(4, alive.Length);
            Assert.All(alive, e => Assert.InRange(e.transform.position.x, 1f, 3f));
            Object.Destroy(alive[0]); Object.Destroy(alive[1]);
            EngineLoop.Run(2);
            Assert.Equal(2, Count("Enemy"));
            // At 2 enemies nothing spawns. Falling to minEnemies 1 brings the count back to
            // maxEnemies 4.
            Object.Destroy(alive[2]);
            EngineLoop.Run(2);
            Assert.Equal(4, Count("Enemy"));
        }

        /// <summary>
        /// Without a SurvivalNivel key, the fall is expected to pay as on level 1.
        /// </summary>
        [Fact]
        public void WithNoStoredLevelTheFallenFighterIsPaidAsOnLevelOne()
        {
            Prefs(("InimigosMortos", 3), ("Power", 10));
            SurvivalFinish finish = Make<SurvivalFinish>("Finish");
            finish.activeobjects = Objs(1, false);
            GameObject fighter = Obj("Fighter", "Player");
            EngineLoop.Run(60);
            Object.Destroy(fighter);
            EngineLoop.Run(2);
            // Three kills on that default level turn Power 10 into 40, so 30 is paid.
            Assert.Equal(40, PlayerPrefs.GetInt("Power"));
            EngineLoop.Run(110);
            Assert.Equal("ResultScreen2", SceneName);
        }

        /// <summary>
        /// The kill counter, the best score and the payout by kills are checked across one survival
        /// run on level 2.
        /// </summary>
        [Fact]
        public void DefeatsAndTheBestAreCountedAndTheFallenFighterIsPaidByKills()
        {
            Prefs(("InimigosMortos", 9), ("MaxInimigosMortos", 5), ("SurvivalNivel", 2), ("Power", 10));
            ContadorDeInimigosMortos counter = Make<ContadorDeInimigosMortos>("Counter");
            counter.inimigosmortosUI = Label();
            SurvivalFinish finish = Make<SurvivalFinish>("Finish");
            finish.activeobjects = Objs(1, false);
            GameObject fighter = Obj("Fighter", "Player");
            // The stale 9 from the seeded prefs is neither shown nor taken as a best. The label
            // starts at "0" and the best stays 5.
            EngineLoop.Run(1);
            Assert.Equal("0", counter.inimigosmortosUI.text);
            Assert.Equal(5, PlayerPrefs.GetInt("MaxInimigosMortos"));
            PlayerPrefs.SetInt("InimigosMortos", 7); // as the fallen enemies count themselves
            // A 7 beats the stored best of 5, so MaxInimigosMortos follows it. Nothing is paid
            // while the fighter lives.
            EngineLoop.Run(60);
            Assert.Equal("7", counter.inimigosmortosUI.text);
            Assert.Equal(7, PlayerPrefs.GetInt("MaxInimigosMortos"));
            Assert.Equal(10, PlayerPrefs.GetInt("Power"));
            Object.Destroy(fighter);
            EngineLoop.Run(2);
            // On level 2, 7 kills pay 105, which with Power 10 gives 115. Against the level-1 case
            // (3 kills pay 30), the asserted rate is 15 per kill here and 10 there.
            Assert.Equal(105, PlayerPrefs.GetInt("PowerAdquired"));
            Assert.Equal(115, PlayerPrefs.GetInt("Power"));
            Assert.True(finish.activeobjects[0].active);
            EngineLoop.Run(110);
            Assert.Equal("ResultScreen2", SceneName);
        }

        /// <summary>
        /// Training switches on the chosen fighter's form, and ends with the buttons shown once the
        /// fighter is gone.
        /// </summary>
        [Fact]
        public void TrainingSwitchesOnTheChosenFighterAndEndsWithTheButtonsWhenItIsGone()
        {
            Prefs(("PlayerSelecionado", 2), ("VergeFormSelecionado", 1));
            TreinamentoActivePlayer chosen = Make<TreinamentoActivePlayer>("Chosen");
            chosen.playerselectObj = Objs(26, false); chosen.VergeForms = Objs(2, false);
            Treinamento training = Make<Treinamento>("Training");
            training.desactivUIs = Objs(3, true); training.UIbuttons = Obj("Buttons");
            GameObject fighter = Obj("Fighter", "Player");
            EngineLoop.Run(20);
            // PlayerSelecionado 2 with VergeFormSelecionado 1 switches on VergeForms[1], while
            // playerselectObj[2] is expected to stay off.
            Assert.True(chosen.VergeForms[1].active);
            Assert.False(chosen.playerselectObj[2].active);
            // The -1 default shows that Trainingfinish is written as 0 while training runs, not
            // merely absent.
            Assert.Equal(0, PlayerPrefs.GetInt("Trainingfinish", -1));
            Assert.False(training.UIbuttons.active);
            // Losing the fighter sets Trainingfinish to 1, shows UIbuttons and hides every
            // desactivUIs entry.
            Object.Destroy(fighter);
            EngineLoop.Run(2);
            Assert.Equal(1, PlayerPrefs.GetInt("Trainingfinish"));
            Assert.True(training.UIbuttons.active);
            Assert.All(training.desactivUIs, ui => Assert.False(ui.active));
        }
    }

    /// <summary>
    /// Tests of stage, camera, launcher and effect scripts shared by the modes.
    /// </summary>
    public class WorldTests : ModeWorld
    {
        /// <summary>
        /// A random stage is picked, saved and shown, and a second script shows the same stage from
        /// the saved key.
        /// </summary>
        [Fact]
        public void ARandomStageIsPickedSavedAndShownAgain()
        {
            RandomStage pick = Make<RandomStage>("RandomStage");
            pick.stages = Objs(4, false);
            EngineLoop.Run(1);
            int chosen = PlayerPrefs.GetInt("StagePlatformSelect");
            // With four stages the pick lies in 1 to 3, so stages[0] is never chosen. Exactly the
            // chosen index is switched on.
            Assert.InRange(chosen, 1, 3);
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == chosen), pick.stages.Select(s => s.active));
            // The second component sees the same stage only through the saved StagePlatformSelect
            // key.
            RandomStageGet get = Make<RandomStageGet>("StageGet");
            get.stages = Objs(4, false);
            EngineLoop.Run(1);
            Assert.Equal(Enumerable.Range(0, 4).Select(i => i == chosen), get.stages.Select(s => s.active));
        }

        /// <summary>
        /// Checks the wrap at the stage limits and the clamp of the camera point.
        /// </summary>
        [Fact]
        public void TheStageWrapsAtItsLimitsAndTheCameraPointIsClamped()
        {
            LimiteStageInfinity wrap = Make<LimiteStageInfinity>("Wrap");
            wrap.StageLimitXMin = wrap.StageLimitZMin = -50f; wrap.StageLimitXMax = wrap.StageLimitZMax = 50f; wrap.movepoint = 48f;
            limitCameraMove clamp = Make<limitCameraMove>("Clamp");
            clamp.StageLimitXMin = clamp.StageLimitZMin = -10f; clamp.StageLimitXMax = clamp.StageLimitZMax = 10f;
            EngineLoop.Run(1);
            wrap.transform.position = new Vector3(20f, 3f, -10f);
            EngineLoop.Run(1);
            // A point inside the ±50 limits is left as it was.
            Assert.Equal(new Vector3(20f, 3f, -10f), wrap.transform.position);
            wrap.transform.position = new Vector3(60f, 3f, -55f);
            clamp.transform.position = new Vector3(20f, 5f, -30f);
            EngineLoop.Run(1);
            // Past XMax 50 the x becomes -movepoint, 60 to -48. Below ZMin -50 the z becomes
            // +movepoint, -55 to 48. y is untouched.
            Assert.Equal(new Vector3(-48f, 3f, 48f), wrap.transform.position);
            // The clamp keeps x and z within ±10, 20 to 10 and -30 to -10, and the expected y is 0
            // rather than the 5 that was set.
            Assert.Equal(new Vector3(10f, 0f, -10f), clamp.transform.position);
        }

        /// <summary>
        /// Both launchers fire their timed volleys toward their targets.
        /// </summary>
        [Fact]
        public void TheLaunchersFireTheirTimedVolleys()
        {
            GameObject[] targets = { At("T0", new Vector3(0f, 1f, 0f)), At("T1", new Vector3(4f, 1f, 0f)) };
            // Turning T1 by 90 degrees about y points its forward along +x. The second blast is
            // therefore expected at (10, 0, 0), against (0, 0, 10) along unrotated T0's forward.
            targets[1].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            GameObject[] blasts = Prefabs(2, "Blast", "KiBlast");
            foreach (GameObject b in blasts) b.AddComponent<Rigidbody>();
            Laucher1 carried = Make<Laucher1>("Launcher");
            carried.Kiblast = blasts; carried.target = targets; carried.kb = new GameObject[2]; carried.max = 2;
            carried.timInicial = carried.tim = 0.5f; carried.kiblastvelocity = 10f;
            Laucher3 stepped = Make<Laucher3>("Stepped");
            stepped.Kiblast = Prefabs(2, "Stepped", "Stepped"); stepped.target = targets; stepped.max = 2; stepped.tim = new[] { 0.2f, 1.2f };
            EngineLoop.Run(55);
            Assert.Equal(1, Count("KiBlast"));
            // The newest blast stays a child of the launcher until the next one fires, and then
            // kb[0] is detached.
            Assert.Same(carried.transform, carried.kb[0].transform.parent);
            Assert.Equal(new Vector3(0f, 0f, 10f), carried.kb[0].GetComponent<Rigidbody>().velocity);
            // Laucher3 fires by its own per-shot times, 0.2 and 1.2, giving one stepped shot after
            // the first run and two after the second.
            Assert.Equal(1, Count("Stepped"));
            EngineLoop.Run(30);
            Assert.Equal(2, Count("KiBlast"));
            Assert.Null(carried.kb[0].transform.parent);
            Near(new Vector3(10f, 0f, 0f), carried.kb[1].GetComponent<Rigidbody>().velocity);
            // The second blast starts at T1's position, (4, 1, 0).
            Near(new Vector3(4f, 1f, 0f), carried.kb[1].transform.position);
            Assert.Equal(2, Count("Stepped"));
        }

        /// <summary>
        /// The camera follows the fighter within its limits, and the radar shows only while the
        /// fighter is near.
        /// </summary>
        [Fact]
        public void TheCameraFollowsTheFighterInsideItsLimitsAndTheRadarShowsWhileItIsNear()
        {
            CameraMovement follow = Make<CameraMovement>("Follow");
            follow.transform.position = new Vector3(0f, 10f, 0f);
            follow.stageLimitsLeftRigth = new Vector2(-5f, 5f); follow.stageLimitsUpDown = new Vector2(-3f, 3f);
            GameObject fighter = At("Fighter", new Vector3(2f, 0f, 1f), "Player");
            Radar radar = Make<Radar>("Radar");
            radar.distMin = 5f; radar.radar = Objs(1, false);
            EngineLoop.Run(1);
            // y stays at the camera's own 10, while x and z copy the fighter's (2, 0, 1), which
            // lies inside both limit pairs.
            Assert.Equal(new Vector3(2f, 10f, 1f), follow.transform.position);
            Assert.True(radar.radar[0].active);
            fighter.transform.position = new Vector3(9f, 0f, -7f);
            EngineLoop.Run(1);
            // x is clamped by stageLimitsLeftRigth, 9 to 5, and z by stageLimitsUpDown, -7 to -3.
            Assert.Equal(new Vector3(5f, 10f, -3f), follow.transform.position);
            // The fighter at (9, 0, -7) is expected out of radar range for distMin 5, whereas (2,
            // 0, 1) was in range.
            Assert.False(radar.radar[0].active);
        }

        /// <summary>
        /// The camera frames its targets and zooms by their spread, and a second camera zooms by
        /// the enemies in its trigger.
        /// </summary>
        [Fact]
        public void TheCameraFramesItsTargetsAndZoomsByTheirSpreadAndByTheEnemiesInRange()
        {
            BoundsCamera frame = Make<BoundsCamera>("Frame");
            frame.cam = Obj("Cam").AddComponent<Camera>();
            frame.targets = new[] { At("A", new Vector3(-6f, 0f, 0f)), At("B", new Vector3(6f, 0f, 2f)) };
            frame.maxzoom = 4f; frame.minzoom = 10f; frame.speed = 1f; frame.offset = new Vector3(0f, 2f, -5f);
            ZoomEnemyDistance1 zoom = Make<ZoomEnemyDistance1>("Zoom");
            zoom.cam = Obj("Cam").AddComponent<Camera>();
            zoom.speed = 1f; zoom.zoomMin = 3f; zoom.zoomMax = 9f; zoom.Obj = new GameObject[8];
            EngineLoop.Run(300);
            // The targets' centre is (0, 0, 1), and adding offset (0, 2, -5) gives the expected
            // (0, 2, -4).
            Near(new Vector3(0f, 2f, -4f), frame.transform.position);
            // For targets spread 12 apart in x, the size settles between maxzoom 4 and minzoom 10,
            // at about 8.75.
            Assert.InRange(frame.cam.orthographicSize, 8.7f, 8.8f);
            // With no hits, the zoom camera rests near zoomMin 3.
            Assert.InRange(zoom.cam.orthographicSize, 3f, 3.02f);
            // Enemy and EnemySimple both count as hits, so the five alternating entries give hits
            // 5 and drive the size toward zoomMax 9. The five exits return it to 0 and 3.
            for (int i = 0; i < 5; i++) zoom.gameObject.SendMessage("OnTriggerEnter", Touch(i % 2 == 0 ? "Enemy" : "EnemySimple"));
            EngineLoop.Run(300);
            Assert.Equal(5, zoom.hits);
            Assert.InRange(zoom.cam.orthographicSize, 8.95f, 9f);
            for (int i = 0; i < 5; i++) zoom.gameObject.SendMessage("OnTriggerExit", Touch(i % 2 == 0 ? "Enemy" : "EnemySimple"));
            EngineLoop.Run(300);
            Assert.Equal(0, zoom.hits);
            Assert.InRange(zoom.cam.orthographicSize, 3f, 3.05f);
        }

        /// <summary>
        /// The special turns the fighter only toward an enemy the ray can lock on to.
        /// </summary>
        [Fact]
        public void TheSpecialTurnsTheFighterOnlyTowardARayLockedEnemy()
        {
            clossestenemy aim = Make<clossestenemy>("Fighter");
            aim.targetray = aim.transform; aim.raydist = 10f; aim.mindist = 5f; aim.rotspeed = 5f; aim.layermask = 1; aim.especial = true;
            GameObject simple = At("Simple", new Vector3(2f, 0f, 2f), "EnemySimple");
            // Without a collider the raycast has nothing to hit, so the fighter keeps facing y 0
            // and no script error is raised.
            EngineLoop.Run(5);
            Assert.Empty(EngineLoop.Errors);
            Assert.Equal(0f, aim.transform.eulerAngles.y);
            simple.AddComponent<BoxCollider>();
            EngineLoop.Run(50);
            // Once the collider exists, the fighter turns toward (2, 0, 2), which lies at 45
            // degrees. The 30 to 45.1 range allows for the turn still closing in at rotspeed 5.
            Assert.InRange(aim.transform.eulerAngles.y, 30f, 45.1f);
        }

        /// <summary>
        /// A shake moves the camera, then stops and restores the exact starting position.
        /// </summary>
        [Fact]
        public void TheCameraShakesAndSettlesBack()
        {
            camShake shaker = Make<camShake>("Shaker");
            shaker.transform.localPosition = new Vector3(5f, 2f, 3f);
            shaker.shaketimMax = 0.5f;
            EngineLoop.Run(1);
            shaker.Shaker();
            EngineLoop.Run(10);
            // During the shake x is expected at -1 or 0 and y within 1 of its resting 2.
            Assert.Contains(shaker.transform.localPosition.x, new[] { -1f, 0f });
            Assert.InRange(shaker.transform.localPosition.y, 1f, 3f);
            EngineLoop.Run(20);
            // Once shaketimMax has run out, Shake clears and the exact starting localPosition
            // returns.
            Assert.False(shaker.Shake);
            Assert.Equal(new Vector3(5f, 2f, 3f), shaker.transform.localPosition);
        }

        /// <summary>
        /// Each timed or triggered destroyer removes its object at the right moment; those with
        /// effects spawn them on the spot.
        /// </summary>
        [Fact]
        public void TheTimedDestroyersRemoveTheirObjectsAfterTheirTime()
        {
            DESTROYobjectsTime plain = Make<DESTROYobjectsTime>("Plain");
            DESTROYobjectsTimeeffect withEffect = Make<DESTROYobjectsTimeeffect>("WithEffect");
            withEffect.tempopradestruir = 0.5f; withEffect.effect = EngineLoop.Prefab("Spark");
            withEffect.transform.position = new Vector3(1f, 2f, 3f);
            GameObject owner = Obj("Owner");
            DESTROYobjectsIfNull orphan = Make<DESTROYobjectsIfNull>("Orphan");
            orphan.ifnull = owner;
            Destruct breakable = Make<Destruct>("Breakable");
            breakable.effect = EngineLoop.Prefab("Boom");
            breakable.transform.position = new Vector3(0f, 0f, 9f);
            StartDelay delay = Make<StartDelay>("Delay");
            delay.obj = Objs(2, true); delay.time = new[] { 0.3f, 2f };
            EngineLoop.Run(20);
            // Both objects start active. After 20 steps the one with time 0.3 is on and the one
            // with time 2 is off.
            Assert.Equal(new[] { true, false }, delay.obj.Select(o => o.active));
            // Unity's overloaded == reports a destroyed component as null, and that is how these
            // checks observe destruction.
            Assert.True(withEffect != null && plain != null && orphan != null);
            EngineLoop.Run(10);
            Assert.True(withEffect == null);
            // The spark appears where the destroyed object stood, (1, 2, 3).
            Assert.Equal(new Vector3(1f, 2f, 3f), GameObject.Find("Spark(Clone)").transform.position);
            EngineLoop.Run(25);
            Assert.True(plain == null);
            // The orphan goes once its ifnull owner is destroyed. The breakable goes on a Player
            // touch and leaves Boom at its own position.
            Object.Destroy(owner);
            breakable.gameObject.SendMessage("OnTriggerEnter", Touch("Player"));
            EngineLoop.Run(2);
            Assert.True(orphan == null && breakable == null);
            Assert.Equal(new Vector3(0f, 0f, 9f), GameObject.Find("Boom(Clone)").transform.position);
        }

        /// <summary>
        /// Checks that each trail, line, texture, blend-shape, particle, spin, fade, scale and arc
        /// script changes the value it drives.
        /// </summary>
        [Fact]
        public void TrailsTexturesBlendShapesAndParticlesChangeWhatTheyDrive()
        {
            TrailSize size = Make<TrailSize>("TrailSize");
            size.trail = size.gameObject.AddComponent<TrailRenderer>();
            size.scale = Obj("Aura");
            size.scale.transform.localScale = new Vector3(6f, 1f, 1f);
            TrailPointToPoint line = Make<TrailPointToPoint>("Line");
            line.pointS = new Vector3[2]; line.TrailLine = line.gameObject.AddComponent<LineRenderer>();
            line.pointAB = new[] { At("From", new Vector3(1f, 0f, 0f)), At("To", new Vector3(0f, 0f, 4f)) };
            AnimateTexture texture = Make<AnimateTexture>("Texture");
            texture.animMaterial = new Material(); texture.speedX = 0.5f;
            GameObject body = Obj("Body");
            SkinnedMeshRenderer mesh = body.AddComponent<SkinnedMeshRenderer>();
            body.AddComponent<ShapeKeys>().speed = 50f;
            ParticleSystem system = Obj("Particles").AddComponent<ParticleSystem>();
            system.SetParticles(new[] { new ParticleSystem.Particle() }, 1);
            system.gameObject.AddComponent<ParticleFlow>();
            Make<rot>("Spin").foi = new Vector3(0f, 90f, 0f);
            fnx fade = system.gameObject.AddComponent<fnx>();
            fade.m_System = system; fade.m_Particles1 = new ParticleSystem.Particle[1]; fade.mat = new Material();
            fade.m_Particles = system.gameObject.AddComponent<ParticleSystemRenderer>();
            Make<Unscale>("Label").refObj = size.scale;
            slerpp arc = Make<slerpp>("Arc");
            arc.sunrise = At("Rise", new Vector3(5f, 0f, 0f)).transform; arc.sunset = At("Set", new Vector3(-5f, 0f, 4f)).transform;
            arc.journeyTime = 0.5f;
            EngineLoop.Run(50);
            // A 6-wide aura is expected to give widthMultiplier 2.
            Assert.Equal(2f, size.trail.widthMultiplier);
            // The line's two positions are exactly the two point objects' positions, in order.
            Assert.Equal(line.pointAB.Select(p => p.transform.position), line.TrailLine.positions);
            Assert.Equal(0.5f, texture.animMaterial.textureOffsets["_MainTex"].x, 3);
            // With speed 50, the first blend-shape weight reads 50 after the first run.
            Assert.Equal(50f, mesh.blendShapeWeights[0], 2);
            ParticleSystem.Particle[] particles = new ParticleSystem.Particle[1];
            system.GetParticles(particles);
            Assert.Equal(0.5f, particles[0].velocity.y, 3);
            Assert.Equal(90f, GameObject.Find("Spin").transform.eulerAngles.y, 1);
            Assert.Equal(1f, fade.mat.floats["_Cutoff"], 3);
            // Unscale inverts the reference scale per axis: 6 becomes 1/6 and 1 stays 1.
            Near(new Vector3(1f / 6f, 1f, 1f), GameObject.Find("Label").transform.localScale);
            // With journeyTime 0.5, the arc is expected to have reached the sunset point by now.
            Near(new Vector3(-5f, 0f, 4f), arc.transform.position);
            EngineLoop.Run(52);
            // The weight falls back to between 0 and 3 over the next 52 steps.
            Assert.InRange(mesh.blendShapeWeights[0], 0f, 3f);
        }

        /// <summary>
        /// Each after-image is a frozen copy in the new material with the aura off, and each copy
        /// is removed some steps after it was made.
        /// </summary>
        [Fact]
        public void AfterImagesLeaveFrozenCopiesInTheNewMaterialAndRemoveTheOldOne()
        {
            GameObject body = EngineLoop.Prefab("A17");
            body.AddComponent<Animator>();
            body.AddComponent<A17PlayerAnimatorNew>();
            body.AddComponent<AfterImage>();
            AfterImageChangeMat change = body.AddComponent<AfterImageChangeMat>();
            // The change component is disabled on the body itself, yet each copy is expected with
            // BodyNewMat on Skin and Aura switched off.
            change.enabled = false;
            GameObject skin = new GameObject("Skin");
            skin.transform.parent = body.transform;
            skin.AddComponent<SkinnedMeshRenderer>();
            GameObject aura = new GameObject("Aura");
            aura.transform.parent = body.transform;
            change.Body = new[] { skin };
            change.dasactivob = new[] { aura };
            change.BodyNewMat = new Material();
            AfterImage image = Make<AfterImage>("Fighter");
            image.Body = body;
            image.timercooldown = 0.11f;
            // timer 0.01 makes the first copy appear within two steps, and timercooldown 0.11
            // spaces out the next ones.
            image.timer = 0.01f;

            EngineLoop.Run(2);
            GameObject first = image.obj;
            // The copy's Animator, animator script and AfterImage are all off. Unity skips updates
            // for disabled behaviours, so the copy stays frozen and makes no copies of its own.
            Assert.False(first.GetComponent<Animator>().enabled);
            Assert.False(first.GetComponent<A17PlayerAnimatorNew>().enabled);
            Assert.False(first.GetComponent<AfterImage>().enabled);
            Assert.Same(change.BodyNewMat, first.transform.Find("Skin").GetComponent<Renderer>().material);
            Assert.False(first.transform.Find("Aura").gameObject.active);

            EngineLoop.Run(8);
            // A newer copy replaces image.obj while the first one still exists. The first is then
            // removed within the following 16 steps.
            Assert.NotSame(first, image.obj);
            Assert.True(first != null);
            EngineLoop.Run(16);
            Assert.True(first == null);
        }
    }
}
