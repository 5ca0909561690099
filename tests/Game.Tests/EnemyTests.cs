/*
 * Tests the enemy fighter scripts. Each enemy is assembled in code the way its prefab is wired,
 * next to a tagged player at the same height. The engine loop is then stepped, and attacks arrive
 * as OnTriggerEnter messages. Player must be called before Enemy, because Wire fills any public
 * Transform named Player with the object tagged Player. Enemy adds the collider, Animator and
 * animator script first; Wire then fills the enemy's public fields by type and name, taking
 * numbers from Settings. Tests assert on timers, flags, Animator parameters, PlayerPrefs and
 * object destruction after set step counts. Theories reach shared field names by reflection across
 * many enemy types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EnemyTests : World
    {
        // What a scene gives an enemy prefab: speeds, cooldowns, life and reach.
        private static readonly Dictionary<string, object> Settings = new Dictionary<string, object>
        {
            { "vida", 3 }, { "maxvida", 4 }, { "resistenciavalue", 5 }, { "speed", 5f }, { "rotspeed", 5f }, { "rot", 5f },
            { "dashspeed", 10f }, { "raydist", 2f }, { "distMin", 5f }, { "distMax", 30f }, { "invunecooldown", 0.5f },
            { "resistenciacooldown", 0.5f }, { "combocooldown", 1f }, { "dashcooldown", 1f }, { "kiblastcooldown", 0.5f },
            { "especialcooldown", 1.5f }, { "scapecooldown", 0.5f }, { "jumpbackcooldown", 0.5f }, { "slidecooldown", 0.3f },
            { "Berserkercooldown", 0.5f }, { "antecipationactioncooldown", 0.3f }, { "movetobackforce", 2f },
            { "rodaraocolidirCooldown", 0.5f }, { "especialtimercooldown", 0.5f }, { "areasize", 20f },
            { "moveinfixedarea", true }, { "inicialdistMin", 5f }, { "tim", 0.5f },
        };

        /// <summary>The fighter the enemies look for: tagged "Player", on layer 8 with a collider the rays can meet.</summary>
        private static Transform Player(float z)
        {
            // Layer 8 matches the LayerMask that Wire gives each enemy (1 << 8 = 256). The y of
            // -1.53 equals the enemy's height, so a level ray from an enemy can meet this
            // collider.
            GameObject player = new GameObject("Player") { tag = "Player", layer = 8 };
            player.AddComponent<BoxCollider>();
            player.transform.position = new Vector3(0f, -1.53f, z);
            return player.transform;
        }

        /// <summary>An enemy at the origin with its collider, Animator and animator script, every field wired as its prefab is.</summary>
        private static T Enemy<T>(Type animator) where T : MonoBehaviour
        {
            // The cast holds because Enemy adds a component of exactly typeof(T).
            return (T)Enemy(typeof(T), animator);
        }

        private static MonoBehaviour Enemy(Type type, Type animator)
        {
            GameObject go = new GameObject("Enemy");
            // Every enemy starts at the origin, so a player at z 10 is 10 units away.
            go.transform.position = new Vector3(0f, -1.53f, 0f);
            go.AddComponent<BoxCollider>();
            go.AddComponent<Animator>();
            // A null animator type adds only the Animator component, with no animator script.
            if (animator != null) go.AddComponent(animator);
            // The intro script is added and wired before the enemy script, so it is already on the
            // object when the enemy script is added.
            if (typeof(EnemyAnimatorAdventure) == animator) Wire(go.AddComponent<InicialAnimAdventureMode>());
            MonoBehaviour enemy = (MonoBehaviour)go.AddComponent(type);
            Wire(enemy);
            return enemy;
        }

        private static void Wire(MonoBehaviour script)
        {
            GameObject go = script.gameObject;
            // Only public instance fields are visited. A field whose type and name fit no branch
            // keeps its default.
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Branches are tried in order and the first match wins. That is why a Transform
                // named Player never reaches the general Transform branch.
                Type t = f.FieldType;
                // A GameObject field gets a child named after the field. A GameObject[] gets four
                // children named field0 to field3, so indexes 0 to 3 are valid. A Transform named
                // Player gets the tagged player, myTransform gets the object itself, and any other
                // Transform gets a child. Float arrays get four 0.3 values, Animator fields get
                // the object's Animator, and LayerMask fields get layer 8 only. A Settings value
                // is used only when its boxed type equals the field type exactly, so an int field
                // named speed would keep 0 rather than take 5f.
                if (t == typeof(GameObject)) f.SetValue(script, Child(go, f.Name));
                else if (t == typeof(GameObject[])) f.SetValue(script, Enumerable.Range(0, 4).Select(i => Child(go, f.Name + i)).ToArray());
                else if (t == typeof(Transform) && f.Name == "Player") f.SetValue(script, GameObject.FindGameObjectWithTag("Player").transform);
                else if (t == typeof(Transform)) f.SetValue(script, f.Name == "myTransform" ? go.transform : Child(go, f.Name).transform);
                else if (t == typeof(float[])) f.SetValue(script, new[] { 0.3f, 0.3f, 0.3f, 0.3f });
                else if (t == typeof(Animator)) f.SetValue(script, go.GetComponent<Animator>());
                else if (t == typeof(LayerMask)) f.SetValue(script, (LayerMask)(1 << 8));
                else if (Settings.TryGetValue(f.Name, out object v) && v.GetType() == t) f.SetValue(script, v);
            }
        }

        private static GameObject Child(GameObject parent, string name)
        {
            // Children sit at the parent's origin, so any position read from a child equals the
            // enemy's own.
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            child.transform.localPosition = Vector3.zero;
            return child;
        }

        /// <summary>What the physics engine sends when one of the player's attacks meets the enemy.</summary>
        private static void Hit(MonoBehaviour enemy, string name, string tag = "Untagged")
        {
            // The new object stays in the scene after the call. SendMessage calls OnTriggerEnter
            // on every script on the enemy's object, so the enemy script and its animator script
            // can both receive the same collider.
            GameObject attack = new GameObject(name) { tag = tag };
            enemy.gameObject.SendMessage("OnTriggerEnter", attack.AddComponent<BoxCollider>());
        }

        private static GameObject Tagged(string tag)
        {
            // Tagging the prefab lets its clones be found and counted with FindGameObjectsWithTag.
            GameObject prefab = EngineLoop.Prefab(tag);
            prefab.tag = tag;
            return prefab;
        }

        private static Type AnimatorFor(Type enemy)
        {
            // Only AdventureEnemy and AdventureEnemy2 get AdventureEnemyAnimator, so
            // AdventureEnemy1 falls through to EnemyAnimator. The name checks go by substring, so
            // any type containing either text gets EnemyAnimatorAdventure.
            if (enemy == typeof(AdventureEnemy) || enemy == typeof(AdventureEnemy2)) return typeof(AdventureEnemyAnimator);
            if (enemy.Name.Contains("EnemyAnimatorAdventure") || enemy.Name.Contains("EnemyAnimatorNewAdventure")) return typeof(EnemyAnimatorAdventure);
            return typeof(EnemyAnimator);
        }

        [Fact]
        public void EnemyHoldsForTwoSecondsThenAdvancesOnThePlayer()
        {
            Player(30f);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            EngineLoop.Run(1);
            // After the first step, randomattack is pinned to 0 and the rotation reset, so only
            // the hold decides when the enemy moves.
            enemy.randomattack = 0;
            enemy.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            // The player starts at z 30, equal to distMax. After 94 steps the enemy is still at z
            // 0, and within 50 more it is past z 2.
            EngineLoop.Run(93);
            Assert.Equal(0f, enemy.transform.position.z);
            EngineLoop.Run(50);
            Assert.True(enemy.transform.position.z > 2f);
        }

        [Theory]
        [InlineData(0, 3f, "comboObj(Clone)")]
        [InlineData(1, 3f, "kiblastObj(Clone)")]
        [InlineData(2, 17f, "dashObj(Clone)")]
        [InlineData(3, 17f, "especialObj(Clone)")]
        public void EnemyAttacksByItsPickAfterItsWindUp(int pick, float playerAt, string shot)
        {
            // Picks 0 and 1 are checked with the player at 3, inside distMin 5. Picks 2 and 3 are
            // checked at 17, between distMin 5 and distMax 30. No clone of the picked shot exists
            // after 112 steps, and one exists after 262; Instantiate adds "(Clone)" to the
            // prefab's name.
            Player(playerAt);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            EngineLoop.Run(1);
            enemy.randomattack = pick;

            EngineLoop.Run(111);
            Assert.Null(GameObject.Find(shot));
            EngineLoop.Run(150);
            Assert.NotNull(GameObject.Find(shot));
        }

        [Fact]
        public void DashFighterAtCloseRangeEscapesJumpsBackOrCombos()
        {
            // Pick 2 with the player at 3, inside distMin, passes if any of the scape, jumpback or
            // combo timers is running after 104 steps.
            Player(3f);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            EngineLoop.Run(1);
            enemy.randomattack = 2;

            EngineLoop.Run(103);
            Assert.True(enemy.scapetimer > 0f || enemy.jumpbacktimer > 0f || enemy.combotimer > 0f);
        }

        [Fact]
        public void HitsTakeLifeAndResistanceUntilTheEnemyIsDown()
        {
            Player(10f);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            EnemyAnimator flags = enemy.GetComponent<EnemyAnimator>();
            EngineLoop.Run(1);

            // A punch and a kiblast in the same step take vida from 3 to 2 and leave resistencia
            // at 1, with hit1 set.
            Hit(enemy, "ImpulsePunch");
            Hit(enemy, "ImpulseKiblast");
            Assert.Equal((2, 1), (enemy.vida, enemy.resistencia));
            Assert.True(flags.hit1);
            EngineLoop.Run(5);
            // Five steps later another kiblast gives (1, 0) and sets hit.
            Hit(enemy, "ImpulseKiblast");
            Assert.Equal((1, 0), (enemy.vida, enemy.resistencia));
            Assert.True(flags.hit);
            EngineLoop.Run(5);
            // The especial sets hitImpact at once, but destroyed turns true only on the next step,
            // with destroyedObj active.
            Hit(enemy, "ImpulseEspecial");
            Assert.True(flags.hitImpact);
            Assert.False(enemy.destroyed);
            EngineLoop.Run(1);
            Assert.True(enemy.destroyed);
            Assert.True(enemy.destroyedObj.active);
        }

        [Fact]
        public void BrokenResistanceStaggersThenEscapesAndOnlyStunsLandMeanwhile()
        {
            Player(10f);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            EngineLoop.Run(1);
            // Two punches five steps apart start recomporresisttimer and invuneravel. Three steps
            // later resistencia is back at resistenciavalue 5.
            Hit(enemy, "ImpulsePunch");
            EngineLoop.Run(5);
            Hit(enemy, "ImpulsePunch");
            EngineLoop.Run(3);
            Assert.True(enemy.recomporresisttimer > 0f && enemy.invuneravel > 0f);
            Assert.Equal(5, enemy.resistencia);

            // While those timers run, a punch still takes vida to 1 and a KiBlastStun lowers
            // resistencia to 4. Thirty steps later scapetimer is running.
            Hit(enemy, "ImpulsePunch");
            Assert.Equal(1, enemy.vida);
            Hit(enemy, "KiBlastStun");
            Assert.Equal(4, enemy.resistencia);
            EngineLoop.Run(30);
            Assert.True(enemy.scapetimer > 0f);
        }

        [Fact]
        public void FallingOnTheDeadZoneCountsOneKillAndRemovesTheEnemy()
        {
            Player(10f);
            // The kill counter starts at 2 and the DeadZone contact is sent twice. The counter
            // must read 3, not 4, so a repeated contact counts one kill.
            PlayerPrefs.SetInt("InimigosMortos", 2);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            EngineLoop.Run(1);

            Hit(enemy, "Floor", "DeadZone");
            Hit(enemy, "Floor", "DeadZone");
            EngineLoop.Run(25);
            Assert.Equal(3, PlayerPrefs.GetInt("InimigosMortos"));
            // The enemy still exists and is caindo after 25 steps, and is gone 30 steps later.
            Assert.True(enemy != null && enemy.caindo);
            EngineLoop.Run(30);
            Assert.True(enemy == null);
        }

        [Theory]
        [InlineData(typeof(KameEnemyAnimatorNew1))]
        [InlineData(typeof(ZamasuEnemyAnimator))]
        [InlineData(typeof(UubEnemyAnimator))]
        [InlineData(typeof(VegetaEnemyAnimatorNew1))]
        [InlineData(typeof(VidelEnemyAnimator))]
        [InlineData(typeof(VidelEnemyAnimatorNew1))]
        [InlineData(typeof(ZamasuEnemyAnimatorNew1))]
        [InlineData(typeof(awa))]
        [InlineData(typeof(gw))]
        [InlineData(typeof(KidBuuEnemyAnimator))]
        [InlineData(typeof(KidBuuEnemyAnimatorNew1))]
        [InlineData(typeof(KuririnEnemyAnimator))]
        [InlineData(typeof(KyabeEnemyAnimator))]
        [InlineData(typeof(KyabeEnemyAnimatorNew1))]
        [InlineData(typeof(MiraiTrunksEnemyAnimator))]
        [InlineData(typeof(MiraiTrunksEnemyAnimatorNew1))]
        [InlineData(typeof(PiccoloEnemyAnimatorNew1))]
        [InlineData(typeof(TenShinHanEnemyAnimator))]
        [InlineData(typeof(TenShinHanEnemyAnimatorNew1))]
        [InlineData(typeof(A18EnemyAnimator))]
        [InlineData(typeof(A18EnemyAnimatorNew1))]
        [InlineData(typeof(BlackEnemyAnimator))]
        [InlineData(typeof(BlackEnemyAnimatorNew1))]
        [InlineData(typeof(BrolyEnemyAnimator))]
        [InlineData(typeof(BrolyEnemyAnimatorNew1))]
        [InlineData(typeof(CauliflaEnemyAnimator))]
        [InlineData(typeof(CauliflaEnemyAnimatorNew1))]
        [InlineData(typeof(FreezaEnemyAnimator))]
        [InlineData(typeof(FreezaEnemyAnimatorNew1))]
        [InlineData(typeof(GohanEnemyAnimator))]
        [InlineData(typeof(GohanEnemyAnimatorNew1))]
        [InlineData(typeof(GokuEnemyAnimator))]
        [InlineData(typeof(GokuEnemyAnimatorNew1))]
        [InlineData(typeof(GotenksEnemyAnimator))]
        [InlineData(typeof(GotenksEnemyAnimatorNew1))]
        [InlineData(typeof(HittoEnemyAnimator))]
        [InlineData(typeof(KameEnemyAnimator))]
        [InlineData(typeof(KeeruEnemyAnimator))]
        [InlineData(typeof(KeeruEnemyAnimator1))]
        [InlineData(typeof(KeeruEnemyAnimatorNew1))]
        public void AFallWhileAPunchIsStillBeingTakenCountsTheKillAndRemovesTheEnemy(Type type)
        {
            Player(10f);
            PlayerPrefs.SetInt("InimigosMortos", 2);
            // Every type in this theory is paired with EnemyAnimator.
            MonoBehaviour enemy = Enemy(type, typeof(EnemyAnimator));
            EngineLoop.Run(1);

            // The DeadZone contact arrives five steps after a punch, while the punch reaction is
            // still running. It must still count one kill, 2 to 3, and destroy the enemy within 65
            // steps.
            Hit(enemy, "ImpulsePunch");
            EngineLoop.Run(5);
            Hit(enemy, "Floor", "DeadZone");
            EngineLoop.Run(5);
            Assert.Equal(3, PlayerPrefs.GetInt("InimigosMortos"));
            EngineLoop.Run(60);
            Assert.True(enemy == null);
        }

        [Fact]
        public void AFallingEnemyTopplesOverAsItFalls()
        {
            Player(10f);
            BrolyEnemyAnimatorNew enemy = Enemy<BrolyEnemyAnimatorNew>(typeof(EnemyAnimator));
            // The yaw of 70 is set after the first step. After a fall, pitch lies between 40 and
            // 80 toward caindoRotation's 80, while yaw stays 70 and roll 0 to one decimal place.
            enemy.caindoRotation = new Vector3(80f, 0f, 0f);
            EngineLoop.Run(1);
            enemy.transform.rotation = Quaternion.Euler(0f, 70f, 0f);

            Hit(enemy, "Floor", "DeadZone");
            EngineLoop.Run(25);
            Assert.InRange(enemy.transform.eulerAngles.x, 40f, 80f);
            Assert.Equal(70f, enemy.transform.eulerAngles.y, 1);
            Assert.Equal(0f, enemy.transform.eulerAngles.z, 1);

            BrolyEnemyAnimatorNew knocked = Enemy<BrolyEnemyAnimatorNew>(typeof(EnemyAnimator));
            knocked.caindoRotation = new Vector3(80f, 0f, 0f);
            EngineLoop.Run(1);
            // With movetoback at 1 the enemy tilts the other way. eulerAngles reports 0 to 360, so
            // a pitch of -40 to -80 reads as 280 to 320. Reading once more a step later checks
            // that the pitch holds in that range.
            knocked.movetoback = 1;
            Hit(knocked, "Floor", "DeadZone");
            EngineLoop.Run(25);
            float pitch = knocked.transform.eulerAngles.x;
            EngineLoop.Run(1);
            Assert.InRange(pitch, 280f, 320f);
            Assert.InRange(knocked.transform.eulerAngles.x, 280f, 320f);
        }

        [Theory]
        [InlineData(typeof(A18EnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(BlackEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(GotenksEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(UubEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(UubEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(UubEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(UubEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(UubEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(VegetaEnemyAnimator1), "ImpulseEspecial")]
        [InlineData(typeof(VegetaEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(VegetaEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(VegetaEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(VegitoEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(VegitoEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(VegitoEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(VegitoEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(VegitoEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(VidelEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(VidelEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(VidelEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(VidelEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(VidelEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(ZamasuEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(ZamasuEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(ZamasuEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(ZamasuEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(ZamasuEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(VegetaEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(VegetaEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(awa), "ImpulsePunch")]
        [InlineData(typeof(awa), "ImpulseEspecial")]
        [InlineData(typeof(gw), "ImpulsePunch")]
        [InlineData(typeof(gw), "ImpulseEspecial")]
        [InlineData(typeof(KidBuuEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(KidBuuEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(KuririnEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(KyabeEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(KyabeEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(MiraiTrunksEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(MiraiTrunksEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(PiccoloEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(TenShinHanEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(TenShinHanEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(KuririnEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(KyabeEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(MiraiTrunksEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(TenShinHanEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(A17EnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(A18EnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(A18EnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(AdventureEnemyMedio), "ImpulseEspecial")]
        [InlineData(typeof(AdventureEnemyMedio1), "ImpulseEspecial")]
        [InlineData(typeof(BlackEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(BrolyEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(CauliflaEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(CauliflaEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(FreezaEnemyAnimator), "ImpulseEspecial")]
        [InlineData(typeof(FreezaEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(FreezaEnemyAnimatorNew1), "ImpulseEspecial")]
        [InlineData(typeof(A18EnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(BlackEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(BrolyEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(CauliflaEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(FreezaEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(GokuEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(GokuEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(GotenksEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(GotenksEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(HittoEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(KameEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(KameEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(KeeruEnemyAnimator), "ImpulsePunch")]
        [InlineData(typeof(KeeruEnemyAnimator1), "ImpulsePunch")]
        [InlineData(typeof(KeeruEnemyAnimatorNew1), "ImpulsePunch")]
        [InlineData(typeof(GohanEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(GokuEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(KameEnemyAnimatorNew), "ImpulseEspecial")]
        [InlineData(typeof(KeeruEnemyAnimatorNew), "ImpulseEspecial")]
        public void AnEnemyHitOutOfItsComboAttacksAgain(Type type, string attack)
        {
            Player(3f);
            MonoBehaviour enemy = Enemy(type, typeof(EnemyAnimator));
            // The fields are fetched from the concrete type because each type in the theory
            // declares its own randomattack and combotimer. The casts assume combotimer is a
            // float.
            FieldInfo pick = type.GetField("randomattack"), combo = type.GetField("combotimer");
            EngineLoop.Run(1);
            int frame = 0;
            // randomattack is forced to 0 before every step so the enemy keeps choosing the combo.
            // A combo must start within 300 steps.
            for (; frame < 300 && (float)combo.GetValue(enemy) == 0f; frame++)
            {
                pick.SetValue(enemy, 0);
                EngineLoop.Run(1);
            }
            Assert.True(frame < 300);

            Hit(enemy, attack);
            bool again = false;
            for (frame = 0; frame < 400 && !again; frame++)
            {
                pick.SetValue(enemy, 0);
                EngineLoop.Run(1);
                // Steps 0 to 60 after the hit are not counted, so a combotimer left over from the
                // interrupted combo cannot pass. A new combo must start within 400 steps.
                again = frame > 60 && (float)combo.GetValue(enemy) > 0f;
            }
            Assert.True(again);
        }

        [Theory]
        [InlineData(typeof(CauliflaEnemyAnimatorNew1))]
        [InlineData(typeof(A18EnemyAnimator))]
        [InlineData(typeof(KidBuuEnemyAnimator))]
        [InlineData(typeof(KidBuuEnemyAnimatorNew1))]
        [InlineData(typeof(KuririnEnemyAnimator))]
        [InlineData(typeof(KyabeEnemyAnimator))]
        [InlineData(typeof(KyabeEnemyAnimatorNew1))]
        [InlineData(typeof(MiraiTrunksEnemyAnimator))]
        [InlineData(typeof(MiraiTrunksEnemyAnimatorNew1))]
        [InlineData(typeof(PiccoloEnemyAnimatorNew1))]
        [InlineData(typeof(TenShinHanEnemyAnimator))]
        [InlineData(typeof(TenShinHanEnemyAnimatorNew1))]
        [InlineData(typeof(A18EnemyAnimatorNew1))]
        [InlineData(typeof(BlackEnemyAnimatorNew1))]
        [InlineData(typeof(BrolyEnemyAnimatorNew1))]
        [InlineData(typeof(CauliflaEnemyAnimator))]
        [InlineData(typeof(FreezaEnemyAnimator))]
        [InlineData(typeof(FreezaEnemyAnimatorNew1))]
        [InlineData(typeof(GokuEnemyAnimator))]
        [InlineData(typeof(GokuEnemyAnimatorNew1))]
        [InlineData(typeof(GotenksEnemyAnimator))]
        [InlineData(typeof(GotenksEnemyAnimatorNew1))]
        [InlineData(typeof(HittoEnemyAnimator))]
        [InlineData(typeof(KameEnemyAnimator))]
        [InlineData(typeof(KeeruEnemyAnimator))]
        [InlineData(typeof(KeeruEnemyAnimator1))]
        [InlineData(typeof(KeeruEnemyAnimatorNew1))]
        [InlineData(typeof(KameEnemyAnimatorNew1))]
        [InlineData(typeof(VegitoEnemyAnimator))]
        [InlineData(typeof(UubEnemyAnimator))]
        [InlineData(typeof(VegetaEnemyAnimatorNew1))]
        [InlineData(typeof(VidelEnemyAnimator))]
        [InlineData(typeof(VidelEnemyAnimatorNew1))]
        [InlineData(typeof(ZamasuEnemyAnimatorNew1))]
        [InlineData(typeof(awa))]
        [InlineData(typeof(gw))]
        public void APunchStunLetsNoOtherHitInUntilItEnds(Type type)
        {
            Player(10f);
            MonoBehaviour enemy = Enemy(type, typeof(EnemyAnimator));
            FieldInfo vida = type.GetField("vida");
            EngineLoop.Run(1);

            // vida starts at 3 and the punch takes it to 2. The kiblasts 5 and 10 steps later take
            // nothing while the punch stun lasts, and one 50 steps after that takes vida to 1.
            Hit(enemy, "ImpulsePunch");
            EngineLoop.Run(5);
            Hit(enemy, "ImpulseKiblast");
            EngineLoop.Run(5);
            Hit(enemy, "ImpulseKiblast");
            Assert.Equal(2, vida.GetValue(enemy));
            EngineLoop.Run(50);
            Hit(enemy, "ImpulseKiblast");
            Assert.Equal(1, vida.GetValue(enemy));
        }

        [Fact]
        public void AnimatorGetsTheEnemysTimersAndFlagsEveryFrame()
        {
            Player(10f);
            GokuEnemyAnimatorNew enemy = Enemy<GokuEnemyAnimatorNew>(typeof(EnemyAnimator));
            Animator anim = enemy.GetComponent<Animator>();
            EngineLoop.Run(1);

            // One step after a punch, the Animator holds hit1 and a positive movetoback. dist is
            // 10 with 0.1 either side: enemy at z 0, player at z 10, same height. Twenty steps
            // later both are cleared.
            Hit(enemy, "ImpulsePunch");
            EngineLoop.Run(1);
            Assert.True(anim.GetBool("hit1"));
            Assert.True(anim.GetFloat("movetoback") > 0f);
            Assert.InRange(anim.GetFloat("dist"), 9.9f, 10.1f);
            EngineLoop.Run(20);
            Assert.False(anim.GetBool("hit1"));
            Assert.Equal(0f, anim.GetFloat("movetoback"));
        }

        [Fact]
        public void BossPlaysItsIntroInRangeThenFightsAndDropsItsOrbOnce()
        {
            // The player at 3 is in the boss's range from the start. Five steps in, the intro
            // plays with its first obj active, while control is off and the collider disabled.
            Player(3f);
            GokuEnemyAnimatorAdventureBoss boss = Enemy<GokuEnemyAnimatorAdventureBoss>(typeof(EnemyAnimatorAdventure));
            InicialAnimAdventureMode intro = boss.GetComponent<InicialAnimAdventureMode>();
            BoxCollider body = boss.GetComponent<BoxCollider>();
            Animator anim = boss.GetComponent<Animator>();
            boss.esfera = Tagged("Orb");

            EngineLoop.Run(5);
            Assert.True(anim.GetBool("initialanimation") && intro.obj[0].active);
            Assert.False(boss.control || body.enabled);
            // Thirty steps later the intro is over and its script disabled, and the boss fights
            // with its collider on.
            EngineLoop.Run(30);
            Assert.False(anim.GetBool("initialanimation") || intro.enabled);
            Assert.True(boss.control && body.enabled);

            // vida 1 and one especial end the fight. One Orb exists after 10 steps while the boss
            // remains; 45 steps later the boss is gone and there is still a single Orb.
            boss.vida = 1;
            Hit(boss, "ImpulseEspecial");
            EngineLoop.Run(10);
            Assert.Single(GameObject.FindGameObjectsWithTag("Orb"));
            Assert.True(boss != null);
            EngineLoop.Run(45);
            Assert.True(boss == null);
            Assert.Single(GameObject.FindGameObjectsWithTag("Orb"));
        }

        [Fact]
        public void MinionsWakeAsThePlayerNearsAndFallToOneHit()
        {
            Transform player = Player(30f);
            AdventureEnemy minion = Enemy<AdventureEnemy>(typeof(AdventureEnemyAnimator));
            // The two minions use different animator scripts and activation scripts, each with
            // inicialdistMin 5.
            minion.gameObject.AddComponent<ActiveEnemy>().inicialdistMin = 5f;
            AdventureEnemyMedio medio = Enemy<AdventureEnemyMedio>(typeof(EnemyAnimator));
            medio.gameObject.AddComponent<ActiveEnemy1>().inicialdistMin = 5f;
            medio.vida = 1;
            medio.item = new[] { Tagged("Item"), Tagged("Item") };

            // With the player at 30, neither enemy script is enabled.
            EngineLoop.Run(2);
            Assert.False(minion.enabled || medio.enabled);
            // At 10 both scripts are enabled but their colliders stay off. At 3 the colliders turn
            // on, and the minion's Animator dist reads 3 to three decimals.
            player.position = new Vector3(0f, -1.53f, 10f);
            EngineLoop.Run(1);
            Assert.True(minion.enabled && medio.enabled);
            Assert.False(minion.GetComponent<BoxCollider>().enabled || medio.GetComponent<BoxCollider>().enabled);
            player.position = new Vector3(0f, -1.53f, 3f);
            EngineLoop.Run(2);
            Assert.True(minion.GetComponent<BoxCollider>().enabled && medio.GetComponent<BoxCollider>().enabled);
            Assert.Equal(3f, minion.GetComponent<Animator>().GetFloat("dist"), 3);

            // One punch each ends both. Exactly one Item is found 5 steps later, and both enemies
            // are destroyed within 50 more steps.
            Hit(minion, "ImpulsePunch");
            Hit(medio, "ImpulsePunch");
            EngineLoop.Run(5);
            Assert.Single(GameObject.FindGameObjectsWithTag("Item"));
            Assert.True(minion != null && medio != null);
            EngineLoop.Run(50);
            Assert.True(minion == null && medio == null);
        }

        [Fact]
        public void TrainingDummyReactsOnlyToPlayerAttacks()
        {
            // No player is created here, so the dummy's fields are wired without one.
            TrainingEnemy dummy = Enemy<TrainingEnemy>(typeof(EnemyAnimator));
            Animator anim = dummy.GetComponent<Animator>();
            EngineLoop.Run(1);

            // Rock keeps the default tag and must not set hit. The same kind of object tagged
            // PlayerAttack sets it, and hit clears 20 steps later.
            Hit(dummy, "Rock");
            EngineLoop.Run(1);
            Assert.False(anim.GetBool("hit"));
            Hit(dummy, "ImpulsePunch", "PlayerAttack");
            EngineLoop.Run(1);
            Assert.True(anim.GetBool("hit"));
            EngineLoop.Run(20);
            Assert.False(anim.GetBool("hit"));
        }

        [Fact]
        public void SparringEnemyReflectsKiBlastsItSeesAndCountersASpecial()
        {
            // TransporteTarget sits at x 5, which is where the especial later moves the enemy.
            new GameObject("TransporteTarget").transform.position = new Vector3(5f, -1.53f, 5f);
            TreinamentoInimigo dummy = Enemy<TreinamentoInimigo>(typeof(EnemyAnimator));
            dummy.attack = new[] { EngineLoop.Prefab("Counter0"), EngineLoop.Prefab("Counter1") };
            // The ki blast is on layer 8 with a collider, so enemy rays masked to layer 8 can meet
            // it. It is placed 1.5 in front of the enemy, and a layer-8 wall 1.5 behind.
            GameObject kiBlast = EngineLoop.Prefab("KiBlast");
            kiBlast.layer = 8;
            kiBlast.AddComponent<BoxCollider>();
            GameObject blast = UnityEngine.Object.Instantiate(kiBlast, new Vector3(0f, -1.53f, 1.5f), Quaternion.Euler(0f, 0f, 0f));
            GameObject wall = new GameObject("Wall") { layer = 8 };
            wall.AddComponent<BoxCollider>();
            wall.transform.position = new Vector3(0f, -1.53f, -1.5f);

            // Within one step the enemy reacts with hit1 and disables the blast's collider.
            EngineLoop.Run(1);
            Assert.True(dummy.GetComponent<EnemyAnimator>().hit1);
            Assert.False(blast.GetComponent<BoxCollider>().enabled);
            // Within six more steps the blast is destroyed and Counter1 is spawned.
            EngineLoop.Run(6);
            Assert.True(blast == null);
            // The wall the turned enemy's rays meet meanwhile is not the blast, and stays.
            Assert.True(wall != null);
            Assert.NotNull(GameObject.Find("Counter1(Clone)"));

            // The especial moves the enemy to x 5 at once, but Counter0 appears only 25 steps
            // later.
            Hit(dummy, "ImpulseEspecial");
            Assert.Equal(5f, dummy.transform.position.x);
            Assert.Null(GameObject.Find("Counter0(Clone)"));
            EngineLoop.Run(25);
            Assert.NotNull(GameObject.Find("Counter0(Clone)"));
        }

        [Fact]
        public void EveryEnemyFightsAPlayerWithoutThrowing()
        {
            // The three animator scripts that enemies sit on are excluded. Every other type whose
            // name contains EnemyAnimator, plus the listed names, is exercised.
            Type[] own = { typeof(EnemyAnimator), typeof(EnemyAnimatorAdventure), typeof(AdventureEnemyAnimator) };
            string[] others = { "awa", "gw", "AdventureEnemy", "AdventureEnemy1", "AdventureEnemy2", "AdventureEnemyMedio", "AdventureEnemyMedio1", "TrainingEnemy", "TreinamentoInimigo", "Car" };
            Type[] enemies = typeof(EnemyAnimator).Assembly.GetTypes()
                .Where(t => (t.Name.Contains("EnemyAnimator") && !own.Contains(t)) || others.Contains(t.Name)).ToArray();
            // The fixed count of 107 makes adding or removing a matching type fail here until the
            // number is changed.
            Assert.Equal(107, enemies.Length);
            List<string> failures = new List<string>();
            foreach (Type type in enemies)
            {
                // Reset runs before each type, and a new player at 3 and a TransporteTarget are
                // created each time.
                EngineLoop.Reset();
                Player(3f);
                new GameObject("TransporteTarget");
                MonoBehaviour enemy = Enemy(type, AnimatorFor(type));
                EngineLoop.Run(1);
                // The newer fighters, set to combo with the player in reach, launch it after the hold and the wind-up, and their Animator shows it.
                bool combos = type.Name.Contains("EnemyAnimatorNew");
                if (combos) type.GetField("randomattack").SetValue(enemy, 0);
                float combo = 0f;
                // Steps 149 times, keeping the highest combotimer the Animator held. A combo type
                // that never shows one is recorded as a failure.
                for (int frame = 1; frame < 150; frame++)
                {
                    EngineLoop.Run(1);
                    if (combos) combo = Math.Max(combo, enemy.GetComponent<Animator>().GetFloat("combotimer"));
                }
                if (combos && combo == 0f) failures.Add(type.Name + ": no combo reached its Animator");
                foreach (string attack in new[] { "KiBlastStun", "ImpulsePunch", "ImpulseKiblast", "ImpulseEspecial" })
                {
                    // A destroyed enemy compares equal to null under Unity's object equality, so
                    // hits stop once it is gone. Twenty steps separate the attacks.
                    if (enemy != null) Hit(enemy, attack);
                    EngineLoop.Run(20);
                }
                // The last contact carries the Fire tag, and 50 steps follow it.
                if (enemy != null) Hit(enemy, "Fire", "Fire");
                EngineLoop.Run(50);
                // Only the first error is reported per type. Failures are gathered rather than
                // asserted at once, so every type runs and all failures show together.
                if (EngineLoop.Errors.Count > 0) failures.Add(type.Name + ": " + EngineLoop.Errors[0]);
            }
            Assert.Empty(failures);
        }
    }
}
