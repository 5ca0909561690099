/*
 * Runs the older fighter, enemy and runner scripts frame by frame through EngineLoop and checks
 * what they do. Stage builds the player, the enemy and the scene objects they use. Fighter adds
 * one script and Wire fills its empty public fields. Hitbox makes trigger colliders that are sent
 * to a fighter with SendMessage, and Press toggles CrossPlatformInput buttons. Each test sets
 * fields, steps frames, then checks which Animation clip is playing, which "(Clone)" objects exist
 * and the script's own fields. Tests that loop over many types call EngineLoop.Reset before each
 * pass and gather failures so one run reports every type that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

namespace Game.Tests
{
    /// <summary>The older fighters: clips on the legacy Animation, enemy controllers, the runner prototype.</summary>
    public class OlderFighterTests : World
    {
        /// <summary>
        /// Each name becomes a child of the player with its own PunchR and PunchL children, so the
        /// player gets seven such groups.
        /// </summary>
        private static readonly string[] PunchSets = { "Punchs1", "PunchsUub", "PunchsNamek", "PunchsKaio", "PunchsHitto", "PunchsFreeza", "PunchsBuu" };

        /// <summary>
        /// Makes an empty object with the given name under parent; a single transform.Find call on
        /// parent then finds it by that name.
        /// </summary>
        private static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }

        /// <summary>
        /// The stage as a battle scene has it: the "Player" fighter with the children the fighters
        /// look up, the "ExCanvas" speed lines, "MorteControll" (off) and an "Enemy" 3 units ahead.
        /// </summary>
        private static GameObject Stage(out GameObject enemy)
        {
            // The tag is set on creation, so code that searches by the "Player" tag can find this
            // object.
            GameObject player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<Animation>();
            player.AddComponent<Rigidbody>();
            // These children exist only so they can be found by name under the player; they have
            // no components.
            foreach (string name in new[] { "target(Player)", "targetray(Player)", "DashNormal", "DestroyedImpulse", "antecipationDash", "effectslide", "BodyNormal" })
                Child(player, name);
            foreach (string set in PunchSets)
            {
                GameObject punches = Child(player, set);
                Child(punches, "PunchR");
                Child(punches, "PunchL");
            }
            // The Find must run after the loop above, which creates "targetray(Player)"; before
            // that it would find nothing.
            player.AddComponent<clossestenemy>().targetray = player.transform.Find("targetray(Player)");

            // The first test reads the active flag of this SpeedLines object once the special has
            // started.
            new GameObject("ExCanvas").AddComponent<ExSpeedLines>().speedLines = new GameObject("SpeedLines");
            // Starts disabled so the death tests can check that a lethal hit or a DeadZone turns
            // it on.
            new GameObject("MorteControll").AddComponent<morteControll>().enabled = false;

            enemy = new GameObject("Enemy") { tag = "Enemy" };
            // This puts the enemy 3 units ahead on z and 1.53 below the player at the origin, a
            // straight-line distance of about 3.37.
            enemy.transform.position = new Vector3(0, -1.53f, 3);
            enemy.AddComponent<Animation>();
            enemy.AddComponent<Rigidbody>();
            enemy.AddComponent<BoxCollider>();
            // The knock-back test reads its movetoback and movetobackforce fields.
            enemy.AddComponent<MoveToback>();
            return player;
        }

        /// <summary>Fills what the scene wires and the script does not find itself.</summary>
        private static void Wire(Component script)
        {
            // Only public instance fields are visited. The else-if chain below gives each field at
            // most one rule, chosen by its type, or by the name vida for an int.
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // The current value is read first, so a reference or array the script already
                // holds is kept; only null ones, and arrays that are null or empty, are replaced.
                object value = f.GetValue(script);
                Type t = f.FieldType;
                // Rules in order: a null GameObject becomes EngineLoop.Prefab(field name), so a
                // field comboObj gets Prefab("comboObj"); a null Transform becomes a new child
                // with the field's name; a null Animation becomes the object's own Animation;
                // every LayerMask is set to -1, with all bits on; empty GameObject and Transform
                // arrays get 13 entries named field name plus 0 to 12; empty float arrays get {1,
                // 1, 1, 1}; empty int arrays get {10, 10, 10, 10}; a null string becomes "pose";
                // an int named vida is always set to 6.
                if (t == typeof(GameObject) && (GameObject)value == null) f.SetValue(script, EngineLoop.Prefab(f.Name));
                else if (t == typeof(Transform) && (Transform)value == null) f.SetValue(script, Child(script.gameObject, f.Name).transform);
                else if (t == typeof(Animation) && (Animation)value == null) f.SetValue(script, script.GetComponent<Animation>());
                else if (t == typeof(LayerMask)) f.SetValue(script, (LayerMask)(-1));
                else if (t == typeof(GameObject[]) && (value == null || ((Array)value).Length == 0))
                    f.SetValue(script, Enumerable.Range(0, 13).Select(i => EngineLoop.Prefab(f.Name + i)).ToArray());
                else if (t == typeof(Transform[]) && (value == null || ((Array)value).Length == 0))
                    f.SetValue(script, Enumerable.Range(0, 13).Select(i => Child(script.gameObject, f.Name + i).transform).ToArray());
                else if (t == typeof(float[]) && (value == null || ((Array)value).Length == 0)) f.SetValue(script, new float[] { 1, 1, 1, 1 });
                else if (t == typeof(int[]) && (value == null || ((Array)value).Length == 0)) f.SetValue(script, new int[] { 10, 10, 10, 10 });
                else if (t == typeof(string) && value == null) f.SetValue(script, "pose");
                else if (f.Name == "vida" && t == typeof(int)) f.SetValue(script, 6);
            }
        }

        /// <summary>
        /// A named trigger source with a BoxCollider and an ImpulseTime of 0.5. Tests may raise
        /// tempodeimpulso afterwards, and tag picks the tag-based cases such as DeadZone or
        /// PlayerAttack.
        /// </summary>
        private static GameObject Hitbox(string name, string tag = "Untagged")
        {
            GameObject box = new GameObject(name) { tag = tag };
            box.AddComponent<BoxCollider>();
            box.AddComponent<ImpulseTime>().tempodeimpulso = 0.5f;
            return box;
        }

        /// <summary>
        /// Holds the button down for the given number of frames, then up for as many again, so
        /// Press(b, 1) takes 2 frames and Press(b, 40) takes 80.
        /// </summary>
        private static void Press(string button, int frames)
        {
            CrossPlatformInputManager.SetButtonDown(button);
            EngineLoop.Run(frames);
            CrossPlatformInputManager.SetButtonUp(button);
            EngineLoop.Run(frames);
        }

        /// <summary>
        /// Typed form of Fighter for tests that know the class at compile time; the cast cannot
        /// fail because AddComponent was given typeof(T).
        /// </summary>
        private static T Fighter<T>(GameObject on) where T : Component
        {
            return (T)Fighter(on, typeof(T));
        }

        /// <summary>
        /// Call this after Stage: Wire copies the object's Animation into Animation fields, so the
        /// Animation must already be on the object. Fields set by the test after this call replace
        /// what Wire put in.
        /// </summary>
        private static Component Fighter(GameObject on, Type type)
        {
            Component script = on.AddComponent(type);
            Wire(script);
            return script;
        }

        /// <summary>
        /// Finds objects by exact name, so a spawned copy must be looked up with its "(Clone)"
        /// suffix.
        /// </summary>
        private static bool Exists(string name)
        {
            return GameObject.Find(name) != null;
        }

        /// <summary>
        /// One PlayerControllerFinalF run in sequence through idle, movement, combo, ki blast,
        /// special and dash punch, each step starting from where the one before left it.
        /// </summary>
        [Fact]
        public void OlderPlayerMovesCombosFiresAndDashPunchesWithItsClips()
        {
            // The out variable is kept for the final step, which moves the enemy into the dash
            // ray's reach.
            GameObject player = Stage(out GameObject enemy);
            PlayerControllerFinalF fighter = Fighter<PlayerControllerFinalF>(player);
            fighter.speed = 5;
            fighter.dashspeed = 10;
            fighter.raydist = 5;
            fighter.dashcooldown = 1;
            fighter.combocooldown = 1;
            fighter.kiblastcooldown = 0.5f;
            fighter.especialcooldown = 2;
            // The energy checks below depend on these costs: after the special the expected value
            // drops from 80 to 30, which is the 50 in the fourth slot.
            fighter.gastoEnergy = new[] { 0, 20, 10, 50 };
            Animation anim = player.GetComponent<Animation>();
            // 110 frames of idle are expected to end with control on and the pose clip looping.
            EngineLoop.Run(110);
            Assert.True(fighter.control);
            Assert.True(anim.IsPlaying("pose_001"));

            // Forward input for 10 frames has to move the player more than 0.5 along z and play
            // the dash clip. The axis is then reset so later steps start from rest.
            CrossPlatformInputManager.SetAxis("Vertical", 1);
            EngineLoop.Run(10);
            Assert.True(player.transform.position.z > 0.5f);
            Assert.True(anim.IsPlaying("dash_001"));
            CrossPlatformInputManager.SetAxis("Vertical", 0);
            EngineLoop.Run(30);

            // The combo may open with either hand, so either punch clip passes. Its spawned object
            // must be parented to the player.
            Press("Attack", 1);
            Assert.True(anim.IsPlaying("SocoR_001") || anim.IsPlaying("SocoL_001"));
            Assert.Equal(player.transform, GameObject.Find("comboObj(Clone)").transform.parent);
            EngineLoop.Run(80);

            // The kiblast clip must be playing right after the press. The blast object appears
            // during the 25 frames that follow.
            Press("Kiblast", 1);
            Assert.True(anim.IsPlaying("Kiblast"));
            EngineLoop.Run(25);
            Assert.True(Exists("kiblastObj(Clone)"));
            Assert.Equal(80, fighter.energia);

            Press("Especial", 1);
            EngineLoop.Run(50);
            Assert.True(anim.IsPlaying("FinalFlash"));
            Assert.True(Exists("especialObj(Clone)"));
            // The special must have turned on the speed lines held by ExSpeedLines on the ExCanvas
            // built by Stage.
            Assert.True(GameObject.Find("ExCanvas").GetComponent<ExSpeedLines>().speedLines.active);
            Assert.Equal(30, fighter.energia);
            EngineLoop.Run(100);

            // The enemy is placed 5 units in front, the same as raydist, so the dash ray can reach
            // it. Dash is pressed and never released in this test.
            enemy.transform.position = player.transform.position + new Vector3(0, 0, 5);
            CrossPlatformInputManager.SetButtonDown("Dash");
            EngineLoop.Run(20);
            Assert.True(anim.IsPlaying("PowerPunch"));
            Assert.True(Exists("dashObj(Clone)"));
        }

        /// <summary>
        /// PlayerController5 must stay parented to an enemy special beam for that beam's impulse
        /// time and then be set free.
        /// </summary>
        [Fact]
        public void EnemyHitboxCarriesThePlayerForItsImpulseTime()
        {
            GameObject player = Stage(out _);
            PlayerController5 fighter = Fighter<PlayerController5>(player);
            // tempodeimpulso is raised to 2 so the hold lasts long enough to check both before and
            // after it ends.
            GameObject beam = Hitbox("ImpulseEspecialEnemy");
            beam.GetComponent<ImpulseTime>().tempodeimpulso = 2;
            EngineLoop.Run(5);
            // The player is parented to the beam before the trigger, as a hit would leave it. The
            // test then checks that the script keeps that parent and later clears it.
            player.transform.parent = beam.transform;
            player.SendMessage("OnTriggerEnter", beam.GetComponent<Collider>());

            Assert.True(fighter.Stunned);
            Assert.True(player.GetComponent<Animation>().IsPlaying("HitImpact"));
            // 100 frames after the script was added the parent must still be the beam; by 10
            // frames later it must be null.
            EngineLoop.Run(95);
            Assert.Equal(beam.transform, player.transform.parent);
            EngineLoop.Run(10);
            Assert.Null(player.transform.parent);
        }

        /// <summary>
        /// With Berserker above zero, the enemy punch and ki blast must cost no life and leave
        /// control on. The enemy special must still land.
        /// </summary>
        [Fact]
        public void DashingPlayerShrugsOffPunchesButNotTheEnemySpecial()
        {
            GameObject player = Stage(out _);
            PlayerControllerFinalF fighter = Fighter<PlayerControllerFinalF>(player);
            fighter.movetobackcooldown = new[] { 0.5f, 2f };
            // movetobackcooldown's second entry, 2, is the value movetoback is expected to take
            // from the special below.
            fighter.resistenciavalue = 10;
            EngineLoop.Run(110);
            fighter.Berserker = 5;
            player.SendMessage("OnTriggerEnter", Hitbox("ImpulsePunchEnemy").GetComponent<Collider>());
            player.SendMessage("OnTriggerEnter", Hitbox("ImpulseKiblastEnemy").GetComponent<Collider>());
            // 6 is the vida that Wire set, so no damage was taken.
            Assert.Equal(6, fighter.vida);
            Assert.True(fighter.control);

            player.SendMessage("OnTriggerEnter", Hitbox("ImpulseEspecialEnemy").GetComponent<Collider>());
            // The special costs one point of life, drops Berserker to 0 and starts a knock-back of
            // movetobackcooldown[1].
            Assert.Equal(5, fighter.vida);
            Assert.Equal(0, fighter.Berserker);
            Assert.Equal(2f, fighter.movetoback);
            Assert.True(player.GetComponent<Animation>().IsPlaying("HitImpact"));
        }

        /// <summary>
        /// A lethal hit on Goku must enable morteControll, destroy the player, and lead to the
        /// survival result scene.
        /// </summary>
        [Fact]
        public void PlayerOutOfLifeEnablesMorteControllWhichEndsTheBattle()
        {
            // SurvivalNivel is set to 1 before SurvivalFinish is made, so the finish has a level
            // to read. ResultPanel fills its activeobjects.
            PlayerPrefs.SetInt("SurvivalNivel", 1);
            SurvivalFinish finish = Make<SurvivalFinish>("SurvivalFinish");
            finish.activeobjects = new[] { new GameObject("ResultPanel") };
            GameObject player = Stage(out _);
            Goku goku = Fighter<Goku>(player);
            // With vida at 1, one enemy ki blast is enough to kill.
            goku.vida = 1;
            EngineLoop.Run(110);
            morteControll morte = GameObject.Find("MorteControll").GetComponent<morteControll>();
            // morteControll must still be off after the idle frames, so any later change comes
            // from the hit.
            Assert.False(morte.enabled);

            player.SendMessage("OnTriggerEnter", Hitbox("ImpulseKiblastEnemy").GetComponent<Collider>());
            EngineLoop.Run(1);
            Assert.True(morte.enabled);
            Assert.True(goku.destroyed);
            // The object must still exist 49 frames after the hit and be gone by 52; Unity's ==
            // returns true against null for a destroyed object.
            EngineLoop.Run(48);
            Assert.True(player != null);
            EngineLoop.Run(3);
            Assert.True(player == null);
            EngineLoop.Run(110);
            // After a further 110 frames the active scene must be ResultScreen2.
            Assert.Equal("ResultScreen2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        /// <summary>
        /// A DeadZone must still kill a player who is invulnerable.
        /// </summary>
        [Fact]
        public void DeadZoneHandsOverEvenWhileInvulnerable()
        {
            GameObject player = Stage(out _);
            PlayerControllerFinal4 fighter = Fighter<PlayerControllerFinal4>(player);
            EngineLoop.Run(110);
            // invuneravel is set to 3 only after the idle frames, so the player is invulnerable at
            // the moment it touches the pit.
            fighter.invuneravel = 3;
            player.SendMessage("OnTriggerEnter", Hitbox("Pit", "DeadZone").GetComponent<Collider>());
            Assert.True(GameObject.Find("MorteControll").GetComponent<morteControll>().enabled);
            // Life stays at Wire's 6: the pit hands over to morteControll without subtracting
            // life, and the object is gone within 55 frames.
            Assert.Equal(6, fighter.vida);
            EngineLoop.Run(55);
            Assert.True(player == null);
        }

        /// <summary>
        /// EnemyControllerFinalF must dash toward a player beyond distMin, then stop and combo once
        /// inside it.
        /// </summary>
        [Fact]
        public void EnemyChasesFromAfarAndCombosUpClose()
        {
            GameObject player = Stage(out GameObject enemy);
            // At z 20 the enemy is about 20.06 from the player, well outside distMin 3 and inside
            // distMax 30.
            enemy.transform.position = new Vector3(0, -1.53f, 20);
            EnemyControllerFinalF foe = Fighter<EnemyControllerFinalF>(enemy);
            foe.control = true;
            foe.speed = 5;
            foe.distMin = 3;
            foe.distMax = 30;
            foe.rotspeed = 50;
            foe.combocooldown = 1;
            // Four short wind-ups of 0.2, one for each attack slot the array describes.
            foe.atacipationactioncooldown = new[] { 0.2f, 0.2f, 0.2f, 0.2f };
            EngineLoop.Run(10);
            Assert.True(enemy.GetComponent<Animation>().IsPlaying("dash_001"));
            // Below 19.5 means the enemy closed at least about 0.56 units in 10 frames.
            Assert.True(Vector3.Distance(player.transform.position, enemy.transform.position) < 19.5f);
            Assert.False(foe.atacando);

            // Moved to z 2, about 2.54 away, which is inside distMin 3, so the enemy must switch
            // to attacking and play dashStop.
            enemy.transform.position = new Vector3(0, -1.53f, 2);
            EngineLoop.Run(5);
            Assert.True(foe.atacando);
            Assert.True(enemy.GetComponent<Animation>().IsPlaying("dashStop"));
            EngineLoop.Run(100);
            // The combo object is found by name and must be parented to the enemy, not the player.
            Assert.Equal(enemy.transform, GameObject.Find("comboObj(Clone)").transform.parent);
        }

        /// <summary>
        /// With randomattack forced to 1, each of these three enemy types must fire a ki blast
        /// within 150 frames.
        /// </summary>
        [Fact]
        public void FinalEnemiesLaunchTheirPickedAttackWhileThePlayerStaysInReach()
        {
            foreach (Type type in new[] { typeof(EnemyControllerFinal), typeof(EnemyControllerFinal2), typeof(EnemyControllerFinal3) })
            {
                // Each type gets its own EngineLoop.Reset and a fresh stage.
                EngineLoop.Reset();
                Stage(out GameObject enemy);
                Component foe = Fighter(enemy, type);
                // distMin 5 is more than the stage distance of about 3.37, so the player stays in
                // reach the whole time. The fields are set by reflection because the three types
                // share no shown base class.
                type.GetField("distMin").SetValue(foe, 5f);
                type.GetField("distMax").SetValue(foe, 30f);
                type.GetField("randomattack").SetValue(foe, 1);
                EngineLoop.Run(150);
                Assert.True(Exists("kiblastObj(Clone)"), type.Name + " never launched its ki blast");
            }
        }

        /// <summary>
        /// With the player at about 3.37 units, inside distMin 5, EnemyController1 must have
        /// exactly one blast out after 75 frames.
        /// </summary>
        [Fact]
        public void CloseEnemyFiresOneKiBlastAtATime()
        {
            Stage(out GameObject enemy);
            EnemyController1 foe = Fighter<EnemyController1>(enemy);
            foe.distMin = 5;
            EngineLoop.Run(75);
            // Only objects tagged Untagged are searched, and Assert.Single fails on zero matches
            // as well as on two or more.
            Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "KiblastObj(Clone)");
        }

        /// <summary>
        /// A punch must knock EnemyController3 about movetobackforce units back. A ki blast must
        /// then hold it for the blast's impulse time.
        /// </summary>
        [Fact]
        public void PunchKnocksTheEnemyBackThroughMoveTobackAndKiBlastCarriesItForItsImpulseTime()
        {
            Stage(out GameObject enemy);
            EnemyController3 foe = Fighter<EnemyController3>(enemy);
            MoveToback knockback = enemy.GetComponent<MoveToback>();
            knockback.movetobackforce = 5;
            // One frame lets the script start before the starting z is recorded.
            EngineLoop.Run(1);
            float z = enemy.transform.position.z;

            enemy.SendMessage("OnTriggerEnter", Hitbox("ImpulsePunch").GetComponent<Collider>());
            // The punch sets movetoback to 1 at once. After 60 frames it must be back to 0.
            Assert.Equal(1, knockback.movetoback);
            EngineLoop.Run(60);
            Assert.Equal(0, knockback.movetoback);
            // The distance is taken from the start point at height -1.53. With movetobackforce 5,
            // the enemy must end between 4.8 and 5.2 units away.
            Assert.InRange(Vector3.Distance(new Vector3(0, -1.53f, z), enemy.transform.position), 4.8f, 5.2f);

            GameObject blast = Hitbox("ImpulseKiblast");
            blast.GetComponent<ImpulseTime>().tempodeimpulso = 1.5f;
            enemy.transform.parent = blast.transform;
            enemy.SendMessage("OnTriggerEnter", blast.GetComponent<Collider>());
            // impulsetime takes the blast's tempodeimpulso of 1.5. The enemy must then stay
            // parented for 70 frames and be freed by 80.
            Assert.Equal(1.5f, foe.impulsetime);
            EngineLoop.Run(70);
            Assert.Equal(blast.transform, enemy.transform.parent);
            EngineLoop.Run(10);
            Assert.Null(enemy.transform.parent);
        }

        /// <summary>
        /// The runner prototypes fire on Jump and on an upward swipe, and PlayerController1 punches
        /// out of a dash.
        /// </summary>
        [Fact]
        public void RunnerPrototypeFiresOnJumpAndSwipeAndPunchesOutOfADash()
        {
            GameObject player = Stage(out GameObject enemy);
            // The enemy is raised to y 0, level with the player and 3 units ahead.
            enemy.transform.position = new Vector3(0, 0, 3);
            PlayerController1 runner = Fighter<PlayerController1>(player);
            runner.dashtimecooldown = 1;
            runner.raydist = 1;
            runner.attackcooldown = 1;
            Animation anim = player.GetComponent<Animation>();
            EngineLoop.Run(1);
            // One press of Jump must play FinalFlash and spawn a Kiblast copy at once.
            Press("Jump", 1);
            Assert.True(anim.IsPlaying("FinalFlash"));
            Assert.True(Exists("Kiblast(Clone)"));
            EngineLoop.Run(50);

            Press("Dash", 1);
            EngineLoop.Run(2);
            // Two frames after Dash, the dash object is on, PowerPunch is playing and dashspeed is
            // 15. A HitPunch copy appears within the next 15 frames.
            Assert.True(runner.dashobj.active);
            Assert.True(anim.IsPlaying("PowerPunch"));
            Assert.Equal(15, runner.dashspeed);
            EngineLoop.Run(15);
            Assert.True(Exists("HitPunch(Clone)"));

            // A second runner, AlignToGround, is put on its own object with no stage children, so
            // only what Wire creates is under it.
            GameObject other = new GameObject("Runner");
            other.AddComponent<Animation>();
            other.AddComponent<Rigidbody>();
            AlignToGround swiper = Fighter<AlignToGround>(other);
            swiper.clickslidetimecooldown = 0.5f;
            EngineLoop.Run(1);
            // Fire1 is pressed at y 100 and released at y 400, a 300-pixel upward drag over 2
            // frames.
            Input.mousePosition = new Vector3(0, 100, 0);
            Input.PressButton("Fire1");
            EngineLoop.Run(2);
            Input.mousePosition = new Vector3(0, 400, 0);
            Input.ReleaseButton("Fire1");
            EngineLoop.Run(2);
            Assert.True(other.GetComponent<Animation>().IsPlaying("FinalFlash_001"));
            // Two Kiblast copies: one from PlayerController1's jump earlier and one from this
            // swipe.
            Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Kiblast(Clone)"));
        }

        /// <summary>
        /// Each side must ignore its own side's attack tag and be stunned by the other's:
        /// AlignToGround reacts to EnemyAttack, Inimigo to PlayerAttack.
        /// </summary>
        [Fact]
        public void RunnerPrototypeTakesOnlyTheOtherSidesAttackTag()
        {
            GameObject runnerObject = new GameObject("Runner");
            runnerObject.AddComponent<Animation>();
            runnerObject.AddComponent<Rigidbody>();
            AlignToGround runner = Fighter<AlignToGround>(runnerObject);
            runner.control = true;
            runner.impactcooldown = 1;
            Stage(out GameObject enemyObject);
            Inimigo enemy = Fighter<Inimigo>(enemyObject);
            enemy.control = true;
            enemy.impactcooldown = 1;
            EngineLoop.Run(1);

            // Same-side tags first; both must still have control a frame later.
            runnerObject.SendMessage("OnTriggerEnter", Hitbox("Attack", "PlayerAttack").GetComponent<Collider>());
            enemyObject.SendMessage("OnTriggerEnter", Hitbox("Attack", "EnemyAttack").GetComponent<Collider>());
            EngineLoop.Run(1);
            Assert.True(runner.control && enemy.control);

            // Cross-side tags: both must lose control and play HitImpact. Then GroundFly plays at
            // 60 frames, and control returns by 160 with impactcooldown 1.
            runnerObject.SendMessage("OnTriggerEnter", Hitbox("Attack", "EnemyAttack").GetComponent<Collider>());
            enemyObject.SendMessage("OnTriggerEnter", Hitbox("Attack", "PlayerAttack").GetComponent<Collider>());
            EngineLoop.Run(1);
            Assert.False(runner.control || enemy.control);
            Assert.True(runnerObject.GetComponent<Animation>().IsPlaying("HitImpact"));
            Assert.True(enemyObject.GetComponent<Animation>().IsPlaying("HitImpact"));
            EngineLoop.Run(60);
            Assert.True(runnerObject.GetComponent<Animation>().IsPlaying("GroundFly"));
            EngineLoop.Run(100);
            Assert.True(runner.control && enemy.control);
        }

        /// <summary>
        /// While invulnerable, each listed fighter must keep its Hit clip on layer 10 and then move
        /// it below 10 once invulnerability runs out.
        /// </summary>
        [Fact]
        public void HitClipsDropBackFromTheirHighLayersOnceInvulnerabilityRunsOut()
        {
            string[] fighters =
            {
                "A18Enemy", "CauliflaEnemy", "GohanEnemy", "GotenksEnemy", "HittoEnemy", "KameEnemy", "KeeruEnemy", "KidBuuEnemy",
                "KuririnEnemy", "KyabeEnemy", "PiccoloEnemy", "TenShinHanEnemy", "TienShinHanEnemy", "UubEnemy", "VegetaEnemy",
                "VidelEnemy", "ZamasuEnemy", "PlayerControllerFinal", "PlayerControllerFinal1", "PlayerControllerFinal3",
                "PlayerControllerFinal4", "PlayerControllerFinalF",
            };
            // Failures are gathered rather than asserted one by one, so a single run names every
            // fighter that fails.
            List<string> failures = new List<string>();
            foreach (string name in fighters)
            {
                EngineLoop.Reset();
                GameObject player = Stage(out GameObject enemy);
                // Classes are looked up by name in Goku's assembly. Names containing Enemy go on
                // the enemy object and the rest on the player.
                Type type = typeof(Goku).Assembly.GetType(name);
                Component script = Fighter(name.Contains("Enemy") ? enemy : player, type);
                Animation anim = script.GetComponent<Animation>();
                EngineLoop.Run(5);
                // 0.5 of invulnerability; the layer is read 5 frames in and again 50 frames later.
                type.GetField("invuneravel").SetValue(script, 0.5f);
                EngineLoop.Run(5);
                int during = anim["Hit"].layer;
                EngineLoop.Run(50);
                // Fails if the layer during invulnerability is anything but 10, or if it is still
                // 10 or higher afterwards.
                if (during != 10 || anim["Hit"].layer >= 10) failures.Add(name + ": Hit on layer " + during + " while invulnerable, " + anim["Hit"].layer + " after");
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        /// <summary>
        /// When Dash is let go while invulnerable, each listed player must leave the dash fully
        /// cleared after the invulnerability ends.
        /// </summary>
        [Fact]
        public void ADashLetGoWhileInvulnerableDoesNotResumeAfterwards()
        {
            foreach (Type type in new[]
            {
                typeof(A18),
                typeof(Caulilfla),
                typeof(FreezaPlayer),
                typeof(GohanPlayer),
                typeof(Gotenks),
                typeof(Hitto),
                typeof(KamePlayer),
                typeof(Keeru),
                typeof(KidBuu),
                typeof(Kuririn),
                typeof(Kyabe),
                typeof(MiraiTrunks),
                typeof(PiccoloPlayer),
                typeof(PlayerControllerFinal4),
                typeof(PlayerControllerFinalF),
                typeof(TenShinHan),
                typeof(Uub),
                typeof(Vegeta),
                typeof(VegetaTransformation),
                typeof(Videl),
                typeof(Zamasu),
            })
            {
                EngineLoop.Reset();
                GameObject player = Stage(out _);
                Component fighter = Fighter(player, type);
                type.GetField("dashcooldown").SetValue(fighter, 1f);
                EngineLoop.Run(110);

                CrossPlatformInputManager.SetButtonDown("Dash");
                EngineLoop.Run(2);
                // dashtimer above 0 two frames after the press shows the dash started before
                // invulnerability is set.
                Assert.True((float)type.GetField("dashtimer").GetValue(fighter) > 0f);
                type.GetField("invuneravel").SetValue(fighter, 0.5f);
                CrossPlatformInputManager.SetButtonUp("Dash");
                // After 60 frames invuneravel must be exactly 0 and both pressed1 and dashtimer
                // cleared; the type name marks which class failed.
                EngineLoop.Run(60);
                Assert.Equal(0f, (float)type.GetField("invuneravel").GetValue(fighter));
                Assert.False((bool)type.GetField("pressed1").GetValue(fighter), type.Name);
                Assert.Equal(0f, (float)type.GetField("dashtimer").GetValue(fighter));
            }
        }

        /// <summary>
        /// A second special pressed inside the 5-unit cooldown must not spawn a second blast.
        /// </summary>
        [Fact]
        public void TheSpecialWaitsForItsCooldown()
        {
            foreach (Type type in new[] { typeof(PlayerController), typeof(PlayerController3), typeof(PlayerController4), typeof(PlayerController5) })
            {
                EngineLoop.Reset();
                GameObject player = Stage(out _);
                Component fighter = Fighter(player, type);
                // The prefab is tagged Especial so spawned copies can be counted by tag.
                GameObject blast = EngineLoop.Prefab("especial");
                blast.tag = "Especial";
                type.GetField("especial").SetValue(fighter, blast);
                type.GetField("especialcooldown").SetValue(fighter, 5f);
                EngineLoop.Run(110);

                // The presses start about 22 frames apart, well inside especialcooldown 5. After
                // 150 more frames, exactly one Especial object may exist.
                Press("Especial", 1);
                EngineLoop.Run(20);
                Press("Especial", 1);
                EngineLoop.Run(150);
                Assert.True(GameObject.FindGameObjectsWithTag("Especial").Length == 1, type.Name);
            }
        }

        /// <summary>
        /// After a knock-down the dash clip must go back to layer -1. A punch landing during the
        /// special's wind-up must cost no life.
        /// </summary>
        [Fact]
        public void OlderPlayerFightersDropTheHitClipsAfterAKnockDownAndKeepTheSpecialWindUpArmoured()
        {
            List<string> failures = new List<string>();
            foreach (string name in new[] { "Goku", "GokuPlayer", "Vegeta", "VegetaTransformation", "PiccoloPlayer", "GohanPlayer", "A18",
                "Caulilfla", "FreezaPlayer", "Gotenks", "Hitto", "KidBuu", "MiraiTrunks", "TenShinHan", "Uub", "Videl", "Zamasu",
                "KamePlayer", "Keeru", "Kuririn", "Kyabe", "GokuPlayerAnimator1", "PlayerControllerFinal4", "PlayerControllerFinalF" })
            {
                EngineLoop.Reset();
                GameObject player = Stage(out _);
                Type type = typeof(Goku).Assembly.GetType(name);
                Component script = Fighter(player, type);
                // Berserkercooldown and especialcooldown are set by reflection, so every listed
                // type must declare these public fields.
                type.GetField("Berserkercooldown").SetValue(script, 0.5f);
                type.GetField("especialcooldown").SetValue(script, 2f);
                Animation anim = player.GetComponent<Animation>();
                EngineLoop.Run(110);

                // One unit of invulnerability, then 60 frames, stands in for the knock-down before
                // the dash clip's layer is read.
                type.GetField("invuneravel").SetValue(script, 1f);
                EngineLoop.Run(60);
                if (anim["dash_001"].layer != -1) failures.Add(name + ": dash clip left on layer " + anim["dash_001"].layer + " after the knock-down");

                // Especial is held 2 frames and released 2 frames before the punch, so the hit
                // arrives during the wind-up.
                CrossPlatformInputManager.SetButtonDown("Especial");
                EngineLoop.Run(2);
                CrossPlatformInputManager.SetButtonUp("Especial");
                EngineLoop.Run(2);
                player.SendMessage("OnTriggerEnter", Hitbox("ImpulsePunchEnemy").GetComponent<Collider>());
                EngineLoop.Run(1);
                // vida is boxed, so it is compared with 6.Equals; anything but Wire's 6 means the
                // punch did damage.
                if (!6.Equals(type.GetField("vida").GetValue(script))) failures.Add(name + ": a punch landed in the special's wind-up");
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        /// <summary>
        /// Even when the dash rays meet the player more than once, EnemyControllerFinal1 must spawn
        /// one dash attack.
        /// </summary>
        [Fact]
        public void AnEnemyDashThatSeveralRaysMeetSpawnsOneAttack()
        {
            GameObject player = Stage(out GameObject enemy);
            // The player is put on layer 8 and given a 6-unit-wide box at z 5. Its near face at z
            // 4.5 is 1.5 from the enemy, well within raydist 5.
            player.layer = 8;
            player.AddComponent<BoxCollider>().size = new Vector3(6, 1, 1);
            player.transform.position = new Vector3(0, -1.53f, 5);
            EnemyControllerFinal1 dasher = Fighter<EnemyControllerFinal1>(enemy);
            // 1 << 8 is 256, a mask that lets the rays hit layer 8 only.
            dasher.layermask = 1 << 8;
            dasher.raydist = 5f;
            dasher.targetray.position = enemy.transform.position;
            EngineLoop.Run(1);
            // dashtimer is forced to 1 after the first frame, and the copies are counted one frame
            // later.
            dasher.dashtimer = 1f;
            EngineLoop.Run(1);
            Assert.Equal(1, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "dashObj(Clone)"));
        }

        /// <summary>
        /// Every older fighter class name, looked up by reflection in the smoke test below.
        /// </summary>
        private static readonly string[] Classes =
        {
            "Goku", "GokuPlayer", "GokuPlayerAnimator1", "Vegeta", "VegetaTransformation", "Kuririn", "Kuririn1",
            "KuririnPlayerAnimator1", "GohanPlayer", "FreezaPlayer", "PiccoloPlayer", "KamePlayer", "A18", "Caulilfla",
            "Gotenks", "Hitto", "Keeru", "KidBuu", "Kyabe", "MiraiTrunks", "TenShinHan", "Uub", "Videl", "Zamasu",
            "PlayerController", "PlayerController1", "PlayerController2", "PlayerController3", "PlayerController4",
            "PlayerController5", "PlayerControllerFinal", "PlayerControllerFinal1", "PlayerControllerFinal3",
            "PlayerControllerFinal4", "PlayerControllerFinalF", "AlignToGround", "AlignToGround1", "AnimationTeste", "PoseAnim",
            "EnemyController", "EnemyController1", "EnemyController2", "EnemyController3", "EnemyController4",
            "EnemyController5", "EnemyController6", "EnemyControllerFinal", "EnemyControllerFinal1", "EnemyControllerFinal2",
            "EnemyControllerFinal3", "EnemyControllerFinal4", "EnemyControllerFinalF", "EnemyControllerFinalF1",
            "A18Enemy", "CauliflaEnemy", "GohanEnemy", "GokuEnemy", "GotenksEnemy", "HittoEnemy", "KameEnemy", "KeeruEnemy",
            "KidBuuEnemy", "KuririnEnemy", "KyabeEnemy", "PiccoloEnemy", "TenShinHanEnemy", "TienShinHanEnemy", "TrunksEnemy",
            "UubEnemy", "VegetaEnemy", "VidelEnemy", "ZamasuEnemy", "Inimigo", "Inimigo1",
        };

        /// <summary>
        /// Smoke test: every class in Classes runs through movement, every button, a swipe, every
        /// hit source and a DeadZone, and no exception may reach EngineLoop.Errors.
        /// </summary>
        [Fact]
        public void EveryOlderFighterRunsItsMovesAndHitsWithoutThrowing()
        {
            List<string> failures = new List<string>();
            foreach (string name in Classes)
            {
                EngineLoop.Reset();
                GameObject player = Stage(out GameObject enemy);
                Type type = typeof(Goku).Assembly.GetType(name);
                // Enemy scripts go on the enemy: names containing Enemy or starting with Inimigo.
                bool isEnemy = name.Contains("Enemy") || name.StartsWith("Inimigo");
                Component script = Fighter(isEnemy ? enemy : player, type);
                // control is turned on only for types that have the field, so types without it are
                // still run.
                if (type.GetField("control") != null) type.GetField("control").SetValue(script, true);

                CrossPlatformInputManager.SetAxis("Vertical", 1);
                EngineLoop.Run(120);
                CrossPlatformInputManager.SetAxis("Vertical", 0);
                EngineLoop.Run(30);
                foreach (string button in new[] { "Attack", "Kiblast", "Especial", "Dash", "Jump", "Fire3", "Fire2", "Charge" })
                {
                    // Each button is held 40 frames and released for 40.
                    Press(button, 40);
                }
                // The null-conditional gives null for types without transformCharging, and "is
                // true" is then false, so only a stuck true is reported.
                if (type.GetField("transformCharging")?.GetValue(script) is true) failures.Add(name + ": still charging after Charge was let go");
                Input.PressButton("Fire1");
                EngineLoop.Run(2);
                Input.mousePosition = new Vector3(0, 500, 0);
                Input.ReleaseButton("Fire1");
                EngineLoop.Run(10);
                // Every hit source is sent to the object the script is on, with OnTriggerEnter and
                // then OnTriggerStay, and 25 frames between sources.
                GameObject target = isEnemy ? enemy : player;
                foreach (GameObject box in new[] {
                    Hitbox("ImpulsePunch"), Hitbox("ImpulseKiblast"), Hitbox("ImpulseEspecial"), Hitbox("ImpulsePunchEnemy"),
                    Hitbox("ImpulseKiblastEnemy"), Hitbox("ImpulseEspecialEnemy"), Hitbox("KiBlastStun"), Hitbox("LifeFruit"),
                    Hitbox("AreaLonga"), Hitbox("AreaMedia"), Hitbox("AreaPerto"), Hitbox("LimiteDaFaseUp"), Hitbox("Flame", "Fire"),
                    Hitbox("Attack", isEnemy ? "PlayerAttack" : "EnemyAttack") })
                {
                    // A hit can destroy the target, so it is checked before each message; Unity's
                    // == returns true against null once the object is destroyed.
                    if (target != null) target.SendMessage("OnTriggerEnter", box.GetComponent<Collider>());
                    if (target != null) target.SendMessage("OnTriggerStay", box.GetComponent<Collider>());
                    EngineLoop.Run(25);
                }
                if (target != null) target.SendMessage("OnTriggerEnter", Hitbox("Pit", "DeadZone").GetComponent<Collider>());
                EngineLoop.Run(150);
                // Errors are grouped by message and one of each is reported, with the first
                // stack-trace line containing " in " to show where it was thrown.
                foreach (Exception e in EngineLoop.Errors.GroupBy(e => e.Message).Select(g => g.First()))
                    failures.Add(name + ": " + e.GetType().Name + " " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(" in ")));
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
