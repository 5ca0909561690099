/*
 * Drives the player fighter MonoBehaviours frame by frame with the virtual stick and buttons, and
 * checks their movement, combo, energy, hit, fall, death and transformation behaviour, as well as
 * the projectile and hit helper scripts. Rig builds each fighter on an inactive Player-tagged
 * object that has the child objects and companion components the fighters expect, fills its public
 * fields by reflection, then activates it. Press, Release and Touch feed input or trigger contacts
 * and advance EngineLoop by a set number of frames. Shot and Count let tests place targets and
 * count spawned clones by name. The sweep tests reset EngineLoop before each fighter type and
 * gather failing names, so one run reports all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

namespace Game.Tests
{
    /// <summary>The player fighters on a rig carrying what their Start looks up, driven by the virtual stick and buttons.</summary>
    public class PlayerFighterTests : World
    {
        /// <summary>
        /// Layers for test enemies and enemy shots. Settings turns them into masks: layermask is 1
        /// &lt;&lt; 8 = 256 and layermask2 is 1 &lt;&lt; 9 = 512. A Shot placed on EnemyLayer or
        /// ShotLayer falls inside those masks, while Touch objects on layer 0 do not.
        /// </summary>
        const int EnemyLayer = 8, ShotLayer = 9;

        /// <summary>
        /// Child paths Rig creates under every fighter. A slash path such as target(Reflect)/Left
        /// builds the parent and then the child, and later paths with the same prefix reuse that
        /// parent.
        /// </summary>
        static readonly string[] Parts =
        {
            "target(Player)", "targetray(Player)", "DashNormal", "DashNormal2", "DestroyedImpulse", "antecipationDash",
            "effectslide", "BodyNormal", "HairNormal", "HairSSJ", "ReleaseEffect", "target(Reflect)/Left", "target(Reflect)/Right",
            "target(Reflect)/Front", "Kick/Kick1", "Kick/Kick2", "Kick/Kick3", "Kick/Kick4",
        };
        /// <summary>
        /// Each punch set becomes four children (PunchR, PunchL, PunchR1 and PunchL1), so the seven
        /// sets add 28 paths on top of Parts.
        /// </summary>
        static readonly string[] PunchSets = { "Punchs1", "PunchsKaio", "PunchsFreeza", "PunchsUub", "PunchsNamek", "PunchsHitto", "PunchsBuu" };

        // What the scene's inspector sets on a fighter.
        static readonly Dictionary<string, object> Settings = new Dictionary<string, object>
        {
            ["vida"] = 6, ["speed"] = 10f, ["dashspeed"] = 20f, ["raydist"] = 5f, ["raydist2"] = 5f,
            ["combocooldown"] = 1f, ["dashcooldown"] = 1f, ["kiblastcooldown"] = 0.5f, ["especialcooldown"] = 2f,
            ["resistenciavalue"] = 10, ["invunecooldown"] = 1f, ["resistenciacooldown"] = 1f, ["movetobackforce"] = 2f,
            ["reflectcooldown"] = 0.5f, ["afterPPcooldown"] = 0.5f, ["Berserkercooldown"] = 0.5f,
            ["layermask"] = (LayerMask)(1 << EnemyLayer), ["layermask2"] = (LayerMask)(1 << ShotLayer),
            ["gastoEnergy"] = new[] { 0, 20, 10, 50 }, ["movetobackcooldown"] = new[] { 0.5f, 1f, 0.5f, 0.5f },
        };

        /// <summary>
        /// Walks the path one segment at a time from root, reusing a child that Find returns and
        /// creating a missing one at local position zero, and returns the last segment's object.
        /// Calling it again with the same path returns the same object, which is how Rig fetches
        /// ReleaseEffect, HairSSJ and HairNormal after building them.
        /// </summary>
        static GameObject Part(Transform root, string path)
        {
            foreach (string name in path.Split('/'))
            {
                Transform next = root.Find(name);
                if (next == null)
                {
                    next = new GameObject(name).transform;
                    next.parent = root;
                    next.localPosition = Vector3.zero;
                }
                root = next;
            }
            return root.gameObject;
        }

        /// <summary>
        /// Picks the animator companion for a fighter type: the two SSJ Blue types get
        /// CharacterAnimatorBlue, GokuPlayerAnimatorUINew gets CharacterAnimatorUI, and every other
        /// type gets CharacterAnimator. Tests later fetch that component by the same type.
        /// </summary>
        static Type AnimatorFor(Type fighter)
        {
            if (fighter == typeof(GokuPlayerAnimatorSSJBlueNew) || fighter == typeof(VegetaPlayerAnimatorSSJBlueNew)) return typeof(CharacterAnimatorBlue);
            return fighter == typeof(GokuPlayerAnimatorUINew) ? typeof(CharacterAnimatorUI) : typeof(CharacterAnimator);
        }

        /// <summary>The fighter tagged Player with its parts, the ExCanvas, and its fields set as a scene sets them.</summary>
        static MonoBehaviour Rig(Type type)
        {
            // The ExCanvas and its speedLines object, named SpeedLines, exist before the fighter
            // is activated; the energy test later finds SpeedLines by that name.
            Make<ExSpeedLines>("ExCanvas").speedLines = new GameObject("SpeedLines");
            GameObject go = new GameObject("Fighter");
            go.tag = "Player";
            // The object stays inactive while components are added and fields are set. Unity runs
            // Awake, OnEnable and Start for components on an inactive object only once it is
            // activated at the end, so those see the finished rig.
            go.SetActive(false);
            // Builds every path in Parts plus the four punch children of each punch set.
            foreach (string path in Parts.Concat(PunchSets.SelectMany(s => new[] { s + "/PunchR", s + "/PunchL", s + "/PunchR1", s + "/PunchL1" })))
                Part(go.transform, path);
            go.AddComponent<Animator>();
            go.AddComponent<Animation>();
            // The animator companion, the Animator and the Animation are all on the object before
            // the fighter component is added.
            go.AddComponent(AnimatorFor(type));
            go.AddComponent<clossestenemy>().targetray = go.transform.Find("targetray(Player)");
            TransformationControl form = go.AddComponent<TransformationControl>();
            form.releaseEffect = Part(go.transform, "ReleaseEffect");
            form.activeObjects = new[] { Part(go.transform, "HairSSJ") };
            form.desactiveObjects = new[] { Part(go.transform, "HairNormal") };
            // TransformationControl starts disabled. The transformation test expects it to be
            // enabled after the fighter transforms, with HairSSJ shown and HairNormal hidden, as
            // these two arrays list.
            form.enabled = false;
            // Only the Ultra Instinct type gets an UltraInstinctMode. It is added disabled with a
            // two-entry movetobackcooldown, and the dodge test expects it to be enabled once
            // UImode is on.
            if (type == typeof(GokuPlayerAnimatorUINew))
            {
                UltraInstinctMode dodge = go.AddComponent<UltraInstinctMode>();
                dodge.movetobackcooldown = new[] { 0.5f, 1f };
                dodge.enabled = false;
            }
            MonoBehaviour fighter = (MonoBehaviour)go.AddComponent(type);
            // Each public instance field is filled by the first branch that matches, in this
            // order: a Settings entry of a fitting type, a GameObject field still null (given the
            // prefab EngineLoop.Prefab returns for the field's name), a field named targetray or
            // target, an Animation or Animator field (given the component added above), a
            // GameObject array of six prefabs named field name plus 0 to 5, a float array of four
            // 0.3 values, and an int array. Fields that no branch takes keep their defaults.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // IsInstanceOfType checks the boxed value, so an entry lands only on a field of
                // compatible type. For example, vida is boxed as int 6: it fills an int field,
                // while a float vida field skips this branch. Arrays are cloned so one fighter's
                // changes never reach the shared static arrays used by the next rig.
                if (Settings.TryGetValue(f.Name, out object value) && f.FieldType.IsInstanceOfType(value))
                    f.SetValue(fighter, value is Array a ? a.Clone() : value);
                else if (f.FieldType == typeof(GameObject) && f.GetValue(fighter) == null)
                    f.SetValue(fighter, EngineLoop.Prefab(f.Name));
                else if (f.Name == "targetray" || f.Name == "target")
                    f.SetValue(fighter, f.FieldType == typeof(Transform) ? go.transform.Find("targetray(Player)") : Part(go.transform, "target(Player)"));
                else if (f.FieldType == typeof(Animation) || f.FieldType == typeof(Animator))
                    f.SetValue(fighter, go.GetComponent(f.FieldType));
                else if (f.FieldType == typeof(GameObject[]))
                    f.SetValue(fighter, Enumerable.Range(0, 6).Select(i => EngineLoop.Prefab(f.Name + i)).ToArray());
                else if (f.FieldType == typeof(float[]))
                    f.SetValue(fighter, new[] { 0.3f, 0.3f, 0.3f, 0.3f });
                else if (f.FieldType == typeof(int[]))
                    f.SetValue(fighter, new[] { 0, 20, 10, 50 });
            }
            // Activation comes last, once every field is set.
            go.SetActive(true);
            return fighter;
        }

        /// <summary>
        /// Typed shortcut over Rig(Type) for tests that touch the fighter's own fields directly.
        /// </summary>
        static T Rig<T>() where T : MonoBehaviour
        {
            return (T)Rig(typeof(T));
        }

        /// <summary>
        /// Sets the virtual button down and advances frames. Nothing releases it here, so it stays
        /// held through later Run calls until Release; the hold-to-charge tests rely on this.
        /// </summary>
        static void Press(string button, int frames = 1)
        {
            CrossPlatformInputManager.SetButtonDown(button);
            EngineLoop.Run(frames);
        }

        /// <summary>
        /// Lets the button go, then advances frames so the fighter reacts to the release.
        /// </summary>
        static void Release(string button, int frames = 1)
        {
            CrossPlatformInputManager.SetButtonUp(button);
            EngineLoop.Run(frames);
        }

        /// <summary>
        /// Counts objects tagged Untagged whose name is exactly the one given. Clones carry the
        /// (Clone) suffix that Instantiate adds, so callers pass names such as kiblastObj(Clone).
        /// The Player-tagged fighter and any other tagged object are never counted.
        /// </summary>
        static int Count(string name)
        {
            return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name);
        }

        /// <summary>
        /// Makes an object with a box collider at the given name, layer and position. It advances
        /// no frames, so a fighter can only notice the object on the next Run.
        /// </summary>
        static GameObject Shot(string name, int layer, Vector3 at)
        {
            GameObject shot = new GameObject(name);
            shot.layer = layer;
            shot.transform.position = at;
            shot.AddComponent<BoxCollider>();
            return shot;
        }

        /// <summary>
        /// Reproduces a trigger contact without physics. A layer 0 object with the given name and
        /// tag is made at the target's position, and its collider is sent to OnTriggerEnter through
        /// SendMessage, which reaches every component on the target's object. Three frames then run
        /// so the reaction is visible to the asserts.
        /// </summary>
        static void Touch(MonoBehaviour target, string name, string tag = "Untagged")
        {
            GameObject other = Shot(name, 0, target.transform.position);
            other.tag = tag;
            target.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<BoxCollider>());
            EngineLoop.Run(3);
        }

        /// <summary>
        /// With the stick held right from the first frame, the fighter must still be at x 0 after
        /// 95 frames. By frame 115 it must have moved past x 1, be facing +x and sit at height
        /// -1.53. Later tests run 110 frames before acting so they begin after this hold.
        /// </summary>
        [Fact]
        public void AfterTheStartDelayTheFighterTurnsToTheStickWalksAndDashesIntoAPowerPunch()
        {
            GokuPlayerAnimatorNew goku = Rig<GokuPlayerAnimatorNew>();
            CrossPlatformInputManager.SetAxis("Horizontal", 1f);
            EngineLoop.Run(95);
            Assert.Equal(0f, goku.transform.position.x, 3);

            EngineLoop.Run(20);
            Assert.True(goku.transform.position.x > 1f);
            Assert.True(goku.transform.forward.x > 0.99f);
            Assert.Equal(-1.53f, goku.transform.position.y, 3);

            // The stick is let go first, so the dash starts from rest. Across 12 held frames x
            // stays put. Within the following 15 frames the fighter gains more than 3 units,
            // energia drops into the open range 90 to 100, and no power punch is set yet.
            CrossPlatformInputManager.SetAxis("Horizontal", 0f);
            EngineLoop.Run(5);
            float before = goku.transform.position.x;
            Press("Dash", 12);
            Assert.Equal(before, goku.transform.position.x, 3);
            EngineLoop.Run(15);
            Assert.True(goku.transform.position.x > before + 3f);
            Assert.True(goku.energia < 100f && goku.energia > 90f);
            Assert.False(goku.GetComponent<CharacterAnimator>().powerPunch);

            // An enemy 4 units ahead on EnemyLayer, nearer than the raydist of 5 from Settings,
            // turns the dash into a power punch within two frames. Exactly one dashObj clone is
            // spawned and pressed1 is cleared.
            Shot("Enemy", EnemyLayer, goku.transform.position + new Vector3(1f, 0f, 0f) * 4f);
            EngineLoop.Run(2);
            Assert.True(goku.GetComponent<CharacterAnimator>().powerPunch);
            Assert.Equal(1, Count("dashObj(Clone)"));
            Assert.False(goku.pressed1);
        }

        /// <summary>
        /// One attack tap spawns a single combo and shows PunchR of the first punch set. A ki blast
        /// held and released during the next 80 frames must spawn nothing, and by then the punch
        /// child is hidden again.
        /// </summary>
        [Fact]
        public void AttackRunsTheComboAndLocksOtherActionsButReflectsAShotInTheFan()
        {
            GokuPlayerAnimatorNew goku = Rig<GokuPlayerAnimatorNew>();
            EngineLoop.Run(110);
            Press("Attack");
            Release("Attack", 6);
            Assert.Equal(1, Count("comboObj(Clone)"));
            Assert.True(goku.transform.Find("Punchs1/PunchR").gameObject.active);
            Press("Kiblast", 20);
            Release("Kiblast", 60);
            Assert.Equal(0, Count("kiblastObj(Clone)"));
            Assert.False(goku.transform.Find("Punchs1/PunchR").gameObject.active);

            // An enemy shot 3 units straight ahead on ShotLayer must be removed by the next attack
            // tap, which spawns attack1 once and sets reflect without starting a second combo. The
            // null comparison uses Unity's overloaded equality, which is true for a destroyed
            // object.
            GameObject incoming = Shot("KiblastEnemy", ShotLayer, goku.transform.position + goku.transform.forward * 3f);
            Press("Attack", 2);
            Release("Attack", 2);
            Assert.True(incoming == null);
            Assert.Equal(1, Count("attack1(Clone)"));
            Assert.Equal(1, Count("comboObj(Clone)"));
            Assert.True(goku.reflect);
        }

        /// <summary>
        /// Energy thresholds, traced. At 19, neither the ki blast nor the special fires. At 49,
        /// only the ki blast fires, and energia ends at 29, a cost of 20. At 100, the special fires
        /// and leaves 50, a cost of 50. Both costs are entries of gastoEnergy in Settings.
        /// </summary>
        [Fact]
        public void KiBlastAndSpecialNeedTheirEnergyFlashTheLinesAndEnergyRefillsWhenIdle()
        {
            GokuPlayerAnimatorNew goku = Rig<GokuPlayerAnimatorNew>();
            GameObject lines = GameObject.Find("SpeedLines");
            EngineLoop.Run(110);
            goku.energia = 19f;
            // Every try sets delaytocharge to 3 right before pressing, so each try starts from the
            // same value.
            goku.delaytocharge = 3f;
            Press("Kiblast", 2);
            Release("Kiblast", 40);
            Press("Especial", 60);
            Assert.Equal(0, Count("kiblastObj(Clone)") + Count("especialObj(Clone)"));

            goku.energia = 49f;
            goku.delaytocharge = 3f;
            Press("Especial", 60);
            Assert.Equal(0, Count("especialObj(Clone)"));
            Press("Kiblast", 2);
            Release("Kiblast", 40);
            Assert.Equal(1, Count("kiblastObj(Clone)"));
            Assert.Equal(29f, goku.energia, 3);

            goku.energia = 100f;
            goku.delaytocharge = 3f;
            Press("Especial", 52);
            Assert.Equal(1, Count("especialObj(Clone)"));
            Assert.Equal(50f, goku.energia, 3);
            // SpeedLines, the object Rig hangs on ExCanvas, is on right after the special and off
            // again 30 frames later.
            Assert.True(lines.active);
            EngineLoop.Run(30);
            Assert.False(lines.active);

            // After the special, energia holds at exactly 50 through the 30 and 100 frames that
            // follow, and rises past 55 only within the next 80.
            EngineLoop.Run(100);
            Assert.Equal(50f, goku.energia, 3);
            EngineLoop.Run(80);
            Assert.True(goku.energia > 55f);
            // The saved Energia may trail the live value by up to 0.2, but must not exceed it.
            Assert.InRange(PlayerPrefs.GetFloat("Energia"), goku.energia - 0.2f, goku.energia);
        }

        [Fact]
        public void HitsTakeLifeAndResistanceSetTheHitFlagsAndTheHeartsShowWhatIsSaved()
        {
            // Starting from vida 6 and resistencia 10: a punch must leave (5, 6), a ki blast (4,
            // 5) and a special (3, 1). Each hit raises its own flag on CharacterAnimator.
            GokuPlayerAnimatorNew goku = Rig<GokuPlayerAnimatorNew>();
            // Three hearts show six points of vida. At 3, the asserts expect the third heart
            // hidden and the second at half fill; at 4, the second is back at full fill.
            Vida hearts = Make<Vida>("Hearts");
            hearts.hearts = new[] { Make<Image>("Heart1"), Make<Image>("Heart2"), Make<Image>("Heart3") };
            CharacterAnimator flags = goku.GetComponent<CharacterAnimator>();
            EngineLoop.Run(110);

            Touch(goku, "ImpulsePunchEnemy");
            Assert.True(flags.hit1);
            Assert.Equal((5, 6), (goku.vida, goku.resistencia));
            Touch(goku, "ImpulseKiblastEnemy");
            Assert.True(flags.hit);
            Assert.Equal((4, 5), (goku.vida, goku.resistencia));
            Touch(goku, "ImpulseEspecialEnemy");
            Assert.True(flags.hitImpact);
            Assert.Equal((3, 1), (goku.vida, goku.resistencia));
            // The vida after the three hits is also saved to PlayerPrefs as Vida.
            Assert.Equal(3, PlayerPrefs.GetInt("Vida"));
            Assert.False(hearts.hearts[2].gameObject.active);
            Assert.Equal(0.5f, hearts.hearts[1].fillAmount);

            // Sixty frames later, every hit flag has cleared.
            EngineLoop.Run(60);
            Assert.False(flags.hit || flags.hit1 || flags.hitImpact);
            // One overlap counts once.
            goku.gameObject.SendMessage("OnTriggerEnter", Shot("ImpulsePunchEnemy", 0, Vector3.zero).GetComponent<BoxCollider>());
            // The SendMessage just above runs no frames, so it and this Touch land together, yet
            // vida must drop only from 3 to 2.
            Touch(goku, "ImpulsePunchEnemy");
            Assert.Equal(2, goku.vida);
            // Resistance below zero breaks the stagger: it refills and the next hit finds the fighter invulnerable.
            EngineLoop.Run(2);
            // That punch took resistencia from 1 to below zero. Two frames later it is back at the
            // full 10 of resistenciavalue, and the following ki blast leaves vida at 2.
            Assert.Equal(10, goku.resistencia);
            Touch(goku, "ImpulseKiblastEnemy");
            Assert.Equal(2, goku.vida);
            // LifeFruit takes vida from 2 to 4, which the hearts show as a full second heart.
            Touch(goku, "LifeFruit");
            Assert.Equal(4, goku.vida);
            Assert.True(hearts.hearts[1].gameObject.active && hearts.hearts[1].fillAmount == 1f);
        }

        /// <summary>
        /// Each fighter named here is rebuilt in a fresh EngineLoop, pressed into its special for 5
        /// frames and then punched. Any fighter whose vida changes is added to the failure message
        /// instead of stopping the loop.
        /// </summary>
        [Fact]
        public void APunchDuringTheSpecialsWindUpDoesNotLand()
        {
            List<string> failed = new List<string>();
            foreach (string name in new[] { "A17PlayerAnimatorNew", "A18PlayerAnimator", "A18PlayerAnimatorNew", "BlackPlayerAnimator",
                "BlackPlayerAnimatorNew", "BlackPlayerAnimatorSSJRose", "BlackPlayerAnimatorSSJRoseNew", "BrolyPlayerAnimator",
                "BrolyPlayerAnimatorNew", "BrolyPlayerAnimatorSSJ1New", "BrolyPlayerAnimatorSSJLNew", "CaulilflaPlayerAnimator",
                "CaulilflaPlayerAnimatorNew", "FreezaPlayerAnimator", "FreezaPlayerAnimatorGoldenNew", "FreezaPlayerAnimatorNew",
                "GogetaPlayerAnimatorNew", "GogetaPlayerAnimatorSSJ1New", "GogetaPlayerAnimatorSSJBlueNew1", "GohanPlayerAnimator",
                "GohanPlayerAnimatorSSJ", "GohanPlayerAnimatorSSJ1New", "GokuPlayerAnimator", "GokuPlayerAnimator1",
                "GokuPlayerAnimatorNew", "GokuPlayerAnimatorSSJ", "GokuPlayerAnimatorSSJ1New", "GokuPlayerAnimatorSSJ3",
                "GokuPlayerAnimatorSSJ3New", "GokuPlayerAnimatorSSJBlueNew", "GokuPlayerAnimatorSSJGodNew", "GokuPlayerAnimatorUINew",
                "GotenksPlayerAnimator", "GotenksPlayerAnimatorNew", "GotenksPlayerAnimatorSSJ", "GotenksPlayerAnimatorSSJ1New",
                "HittoPlayerAnimator", "HittoPlayerAnimatorNew", "JirenFullPowerPlayerAnimatorNew", "JirenPlayerAnimatorNew",
                "KamePlayerAnimator", "KamePlayerAnimatorNew", "KeeruPlayerAnimator", "KeeruPlayerAnimatorNew", "KidBuuPlayerAnimator",
                "KidBuuPlayerAnimatorNew", "KuririnPlayerAnimator", "KuririnPlayerAnimatorNew", "KyabePlayerAnimator",
                "KyabePlayerAnimatorNew", "MiraiTrunksPlayerAnimator", "MiraiTrunksPlayerAnimatorNew", "MiraiTrunksPlayerAnimatorSSj1New",
                "PiccoloPlayerAnimator", "PiccoloPlayerAnimatorNew", "TenShinHanPlayerAnimator", "UubPlayerAnimator",
                "UubPlayerAnimatorNew", "VegetaPlayerAnimator", "VegetaPlayerAnimatorNew", "VegetaPlayerAnimatorSSJ",
                "VegetaPlayerAnimatorSSJ1New", "VegetaPlayerAnimatorSSJ3", "VegetaPlayerAnimatorSSJ3New", "VegetaPlayerAnimatorSSJBlueNew",
                "VegitoPlayerAnimator", "VegitoPlayerAnimatorNew", "VegitoPlayerAnimatorSSJ", "VegitoPlayerAnimatorSSJ1New",
                "VidelPlayerAnimator", "VidelPlayerAnimatorNew", "ZamasuPlayerAnimator", "ZamasuPlayerAnimator1",
                "ZamasuPlayerAnimatorNew", "TenShinHanPlayerAnimatorNew" })
            {
                Type type = typeof(GokuPlayerAnimatorNew).Assembly.GetType(name);
                EngineLoop.Reset();
                MonoBehaviour fighter = Rig(type);
                FieldInfo vida = type.GetField("vida");
                EngineLoop.Run(110);
                int life = (int)vida.GetValue(fighter);
                Press("Especial", 5);
                Touch(fighter, "ImpulsePunchEnemy");
                if (life != (int)vida.GetValue(fighter)) failed.Add(name);
            }
            Assert.True(failed.Count == 0, string.Join(" ", failed));
        }

        /// <summary>
        /// A touch tagged DeadZone sets caindo and clears control, and the fighter object is gone
        /// 50 frames later. The second half uses a fresh world with vida set to 1: one punch sets
        /// destroyed and shows the DestroyedImpulse child. The fighter is removed within 50 frames
        /// and 0 is saved as Vida.
        /// </summary>
        [Fact]
        public void TheDeadZoneStartsTheFallAndTheLastLifeRemovesTheFighter()
        {
            GokuPlayerAnimatorNew goku = Rig<GokuPlayerAnimatorNew>();
            EngineLoop.Run(110);
            Touch(goku, "Edge", "DeadZone");
            Assert.True(goku.caindo);
            Assert.False(goku.control);
            EngineLoop.Run(50);
            Assert.True(goku == null);

            EngineLoop.Reset();
            goku = Rig<GokuPlayerAnimatorNew>();
            EngineLoop.Run(110);
            goku.vida = 1;
            Touch(goku, "ImpulsePunchEnemy");
            Assert.True(goku.destroyed);
            Assert.True(goku.transform.Find("DestroyedImpulse").gameObject.active);
            EngineLoop.Run(50);
            Assert.True(goku == null);
            Assert.Equal(0, PlayerPrefs.GetInt("Vida"));
        }

        /// <summary>
        /// Holding Charge for 100 frames must leave the saved TransformEnergia between 55 and 65,
        /// with the bar fill equal to that value over 100 (60 gives 0.6). At that point the bar's
        /// full effect is still off, while TransformEffects and chargePressionado are on.
        /// </summary>
        [Fact]
        public void HoldingChargeFillsTheMeterThenTheFighterTransforms()
        {
            GokuPlayerAnimatorSSJ1New goku = Rig<GokuPlayerAnimatorSSJ1New>();
            TransformationBar bar = Make<TransformationBar>("Bar");
            bar.bar = Make<Image>("Fill");
            bar.Effect = new GameObject("Full");
            TransformationControl form = goku.GetComponent<TransformationControl>();
            EngineLoop.Run(110);

            Press("Charge", 100);
            Assert.InRange(PlayerPrefs.GetFloat("TransformEnergia"), 55f, 65f);
            Assert.Equal(PlayerPrefs.GetFloat("TransformEnergia") / 100f, bar.bar.fillAmount, 3);
            Assert.False(bar.Effect.active);
            Assert.True(goku.TransformEffects.active);
            Assert.True(goku.GetComponent<CharacterAnimator>().chargePressionado);

            // By frame 175 of the hold, the bar's full effect shows, but the fighter transforms
            // only within the next 50 frames. It then enables TransformationControl, shows
            // ReleaseEffect and swaps HairNormal for HairSSJ. ReleaseEffect is off again 110
            // frames later.
            EngineLoop.Run(75);
            Assert.True(bar.Effect.active);
            Assert.False(goku.transformado);
            EngineLoop.Run(50);
            Assert.True(goku.transformado && goku.GetComponent<CharacterAnimator>().transformado);
            Assert.True(form.enabled && form.releaseEffect.active);
            Assert.True(goku.transform.Find("HairSSJ").gameObject.active);
            Assert.False(goku.transform.Find("HairNormal").gameObject.active);
            EngineLoop.Run(110);
            Assert.False(form.releaseEffect.active);
        }

        /// <summary>
        /// Holding Charge for 230 frames transforms this type, and a fresh two-frame press turns on
        /// UImode and enables the UltraInstinctMode that Rig added disabled. A punch in that mode
        /// sets hitUI on CharacterAnimatorUI and on the Animator but leaves vida at 6. Letting go
        /// of Charge clears hitUI.
        /// </summary>
        [Fact]
        public void InTheUltraInstinctFormTheDodgeModeTakesTheHitAsHitUI()
        {
            GokuPlayerAnimatorUINew goku = Rig<GokuPlayerAnimatorUINew>();
            EngineLoop.Run(110);
            Press("Charge", 230);
            Assert.True(goku.transformado);
            Release("Charge");
            Press("Charge", 2);
            Assert.True(goku.UImode && goku.GetComponent<UltraInstinctMode>().enabled);

            Touch(goku, "ImpulsePunchEnemy");
            Assert.True(goku.GetComponent<CharacterAnimatorUI>().hitUI);
            Assert.True(goku.GetComponent<Animator>().GetBool("hitUI"));
            Assert.Equal(6, goku.vida);
            Release("Charge", 2);
            Assert.False(goku.GetComponent<CharacterAnimatorUI>().hitUI);
        }

        /// <summary>
        /// Animator parameters checked in turn: analogicoprecionado and movement while the vertical
        /// stick is held; combotimer after an attack tap with the stick released; then hit1 and
        /// movetoback after a punch.
        /// </summary>
        [Fact]
        public void TheAnimatorReceivesTheTimersAndFlagsWhileTheFighterActs()
        {
            GokuPlayerAnimatorNew goku = Rig<GokuPlayerAnimatorNew>();
            Animator anim = goku.GetComponent<Animator>();
            EngineLoop.Run(110);
            CrossPlatformInputManager.SetAxis("Vertical", 1f);
            EngineLoop.Run(3);
            Assert.True(anim.GetBool("analogicoprecionado"));
            Assert.True(anim.GetFloat("movement") > 0f);
            CrossPlatformInputManager.SetAxis("Vertical", 0f);
            Press("Attack");
            Release("Attack", 3);
            Assert.True(anim.GetFloat("combotimer") > 0f);
            Assert.False(anim.GetBool("analogicoprecionado"));
            Touch(goku, "ImpulsePunchEnemy");
            Assert.True(anim.GetBool("hit1"));
            Assert.True(anim.GetFloat("movetoback") > 0f);
        }

        /// <summary>
        /// A ProjectilVelocity with spd 10, turned to face +x, must be 10 units along x after 50
        /// frames. Each hit helper then gets tagname Enemy, a Spark prefab as its effect, and
        /// destroy set. A Player-tagged touch must leave the shot alone, while an Enemy-tagged
        /// touch removes it and spawns exactly one Spark clone.
        /// </summary>
        [Fact]
        public void ShotsFlyForwardAndTheHitHelpersSpawnTheirEffectAndRemoveTheShotOnTheirTag()
        {
            ProjectilVelocity flying = Make<ProjectilVelocity>("Kiblast");
            flying.spd = 10f;
            flying.transform.rotation = Quaternion.LookRotation(new Vector3(1f, 0f, 0f));
            EngineLoop.Run(50);
            Assert.Equal(10f, flying.transform.position.x, 2);

            foreach (Type helper in new[] { typeof(hit), typeof(hit1), typeof(HitOld), typeof(ClashHit) })
            {
                // Each helper runs in a world reset first, with its shot one unit along z.
                EngineLoop.Reset();
                GameObject shot = Shot("Shot", 0, Vector3.forward);
                MonoBehaviour script = (MonoBehaviour)shot.AddComponent(helper);
                helper.GetField("tagname").SetValue(script, "Enemy");
                helper.GetField("effect").SetValue(script, EngineLoop.Prefab("Spark"));
                helper.GetField("destroy").SetValue(script, true);
                Touch(script, "Wall", "Player");
                Assert.True(shot != null, helper.Name);
                Touch(script, "Enemy", "Enemy");
                Assert.True(shot == null, helper.Name);
                Assert.Equal(1, Count("Spark(Clone)"));
            }
        }

        /// <summary>
        /// For each listed type, a ki blast held for 5 frames is interrupted by a ki blast hit with
        /// resistencia set to 0, which must leave invuneravel above 0. After the button is let go
        /// and 120 frames pass, 20 frames of stick to the right must move the fighter more than 1
        /// unit. A failing type stops the loop, with its name in the assertion message.
        /// </summary>
        [Fact]
        public void AKiblastLetGoWhileStaggeredNoLongerHoldsTheFighterStill()
        {
            foreach (Type type in new[] { typeof(A18PlayerAnimatorNew), typeof(BrolyPlayerAnimator), typeof(CaulilflaPlayerAnimator), typeof(FreezaPlayerAnimator),
                typeof(GohanPlayerAnimator), typeof(GokuPlayerAnimator), typeof(GokuPlayerAnimatorSSJ), typeof(GokuPlayerAnimatorSSJ1New), typeof(GokuPlayerAnimatorSSJ3),
                typeof(BlackPlayerAnimatorNew), typeof(GohanPlayerAnimatorNew), typeof(JirenFullPowerPlayerAnimatorNew), typeof(PiccoloPlayerAnimatorNew),
                typeof(A17PlayerAnimatorNew), typeof(BlackPlayerAnimator), typeof(BlackPlayerAnimatorSSJRoseNew), typeof(BrolyPlayerAnimatorNew),
                typeof(BrolyPlayerAnimatorSSJ1New), typeof(BrolyPlayerAnimatorSSJLNew), typeof(CaulilflaPlayerAnimatorNew),
                typeof(FreezaPlayerAnimatorGoldenNew), typeof(FreezaPlayerAnimatorNew), typeof(GogetaPlayerAnimatorNew),
                typeof(GogetaPlayerAnimatorSSJ1New), typeof(GogetaPlayerAnimatorSSJBlueNew1), typeof(GohanPlayerAnimatorSSJ1New),
                typeof(GokuPlayerAnimatorNew), typeof(GokuPlayerAnimatorSSJ3New), typeof(GokuPlayerAnimatorSSJBlueNew),
                typeof(GokuPlayerAnimatorSSJGodNew), typeof(GokuPlayerAnimatorUINew), typeof(GotenksPlayerAnimatorNew),
                typeof(GotenksPlayerAnimatorSSJ1New), typeof(HittoPlayerAnimatorNew), typeof(JirenPlayerAnimatorNew), typeof(KamePlayerAnimatorNew),
                typeof(KeeruPlayerAnimatorNew), typeof(KidBuuPlayerAnimatorNew), typeof(KuririnPlayerAnimatorNew),
                typeof(MiraiTrunksPlayerAnimatorNew), typeof(MiraiTrunksPlayerAnimatorSSj1New), typeof(UubPlayerAnimatorNew),
                typeof(VegetaPlayerAnimatorNew), typeof(VegetaPlayerAnimatorSSJ1New), typeof(VegitoPlayerAnimator), typeof(VegitoPlayerAnimatorNew),
                typeof(VegitoPlayerAnimatorSSJ), typeof(VidelPlayerAnimatorNew), typeof(ZamasuPlayerAnimatorNew), typeof(TenShinHanPlayerAnimatorNew),
                typeof(A18PlayerAnimator), typeof(BlackPlayerAnimatorSSJRose), typeof(GohanPlayerAnimatorSSJ),
                typeof(GotenksPlayerAnimator), typeof(GotenksPlayerAnimatorSSJ), typeof(HittoPlayerAnimator), typeof(KamePlayerAnimator),
                typeof(KidBuuPlayerAnimator), typeof(KyabePlayerAnimatorNew), typeof(TenShinHanPlayerAnimator), typeof(VegetaPlayerAnimator),
                typeof(VegetaPlayerAnimatorSSJ), typeof(VegetaPlayerAnimatorSSJ3), typeof(ZamasuPlayerAnimator), typeof(ZamasuPlayerAnimator1),
                typeof(KeeruPlayerAnimator), typeof(KuririnPlayerAnimator), typeof(KyabePlayerAnimator), typeof(MiraiTrunksPlayerAnimator),
                typeof(PiccoloPlayerAnimator), typeof(UubPlayerAnimator), typeof(VegetaPlayerAnimatorSSJ3New), typeof(VegetaPlayerAnimatorSSJBlueNew),
                typeof(VegitoPlayerAnimatorSSJ1New), typeof(VidelPlayerAnimator) })
            {
                EngineLoop.Reset();
                MonoBehaviour fighter = Rig(type);
                EngineLoop.Run(110);
                Press("Kiblast", 5);
                // The ki blast hit breaks the last resistance: the fighter is staggered when the button is let go.
                type.GetField("resistencia").SetValue(fighter, 0);
                Touch(fighter, "ImpulseKiblastEnemy");
                Assert.True((float)type.GetField("invuneravel").GetValue(fighter) > 0f, type.Name);
                Release("Kiblast", 120);
                float x = fighter.transform.position.x;
                CrossPlatformInputManager.SetAxis("Horizontal", 1f);
                EngineLoop.Run(20);
                Assert.True(fighter.transform.position.x > x + 1f, type.Name);
            }
        }

        /// <summary>
        /// For each listed type, a two-frame dash press must start dashtimer. invuneravel is then
        /// forced to 0.5 and Dash is let go. After 60 frames invuneravel must be back at 0. Any
        /// type still showing pressed1 or a non-zero dashtimer is collected.
        /// </summary>
        [Fact]
        public void ADashLetGoWhileInvulnerableDoesNotResumeAfterwards()
        {
            List<string> failed = new List<string>();
            foreach (Type type in new[]
            {
                typeof(A17PlayerAnimatorNew),
                typeof(A18PlayerAnimator),
                typeof(A18PlayerAnimatorNew),
                typeof(BlackPlayerAnimator),
                typeof(BlackPlayerAnimatorNew),
                typeof(BlackPlayerAnimatorSSJRose),
                typeof(BrolyPlayerAnimator),
                typeof(BrolyPlayerAnimatorNew),
                typeof(BrolyPlayerAnimatorSSJ1New),
                typeof(CaulilflaPlayerAnimatorNew),
                typeof(FreezaPlayerAnimator),
                typeof(FreezaPlayerAnimatorGoldenNew),
                typeof(FreezaPlayerAnimatorNew),
                typeof(GogetaPlayerAnimatorNew),
                typeof(GogetaPlayerAnimatorSSJ1New),
                typeof(GogetaPlayerAnimatorSSJBlueNew1),
                typeof(GohanPlayerAnimator),
                typeof(GohanPlayerAnimatorSSJ),
                typeof(GohanPlayerAnimatorSSJ1New),
                typeof(GokuPlayerAnimator),
                typeof(GokuPlayerAnimatorSSJ3),
                typeof(GokuPlayerAnimatorSSJBlueNew),
                typeof(GokuPlayerAnimatorUINew),
                typeof(GotenksPlayerAnimator),
                typeof(GotenksPlayerAnimatorNew),
                typeof(GotenksPlayerAnimatorSSJ),
                typeof(HittoPlayerAnimator),
                typeof(JirenFullPowerPlayerAnimatorNew),
                typeof(JirenPlayerAnimatorNew),
                typeof(KamePlayerAnimator),
                typeof(KeeruPlayerAnimator),
                typeof(KidBuuPlayerAnimator),
                typeof(KidBuuPlayerAnimatorNew),
                typeof(KuririnPlayerAnimator),
                typeof(KuririnPlayerAnimatorNew),
                typeof(KyabePlayerAnimator),
                typeof(KyabePlayerAnimatorNew),
                typeof(MiraiTrunksPlayerAnimator),
                typeof(MiraiTrunksPlayerAnimatorNew),
                typeof(MiraiTrunksPlayerAnimatorSSj1New),
                typeof(PiccoloPlayerAnimator),
                typeof(PiccoloPlayerAnimatorNew),
                typeof(TenShinHanPlayerAnimator),
                typeof(TenShinHanPlayerAnimatorNew),
                typeof(UubPlayerAnimator),
                typeof(UubPlayerAnimatorNew),
                typeof(VegetaPlayerAnimator),
                typeof(VegetaPlayerAnimatorNew),
                typeof(VegetaPlayerAnimatorSSJ),
                typeof(VegetaPlayerAnimatorSSJ1New),
                typeof(VegetaPlayerAnimatorSSJ3),
                typeof(VegetaPlayerAnimatorSSJ3New),
                typeof(VegetaPlayerAnimatorSSJBlueNew),
                typeof(VegetaPlayerAnimatorTransform),
                typeof(VegitoPlayerAnimatorNew),
                typeof(VegitoPlayerAnimatorSSJ),
                typeof(VegitoPlayerAnimatorSSJ1New),
                typeof(VidelPlayerAnimator),
                typeof(VidelPlayerAnimatorNew),
                typeof(ZamasuPlayerAnimator),
                typeof(ZamasuPlayerAnimator1),
                typeof(ZamasuPlayerAnimatorNew),
            })
            {
                EngineLoop.Reset();
                MonoBehaviour fighter = Rig(type);
                EngineLoop.Run(110);
                Press("Dash", 2);
                Assert.True((float)type.GetField("dashtimer").GetValue(fighter) > 0f, type.Name);
                type.GetField("invuneravel").SetValue(fighter, 0.5f);
                Release("Dash", 60);
                Assert.Equal(0f, (float)type.GetField("invuneravel").GetValue(fighter));
                if ((bool)type.GetField("pressed1").GetValue(fighter) || (float)type.GetField("dashtimer").GetValue(fighter) != 0f) failed.Add(type.Name);
            }
            Assert.True(failed.Count == 0, string.Join(" ", failed));
        }

        /// <summary>
        /// The same pattern for the transform charge: transformCharging must be set after 2 frames
        /// and cleared 60 frames after the release, by which time invuneravel is back at 0.
        /// </summary>
        [Fact]
        public void AChargeLetGoWhileInvulnerableDoesNotKeepCharging()
        {
            VegetaPlayerAnimatorTransform vegeta = Rig<VegetaPlayerAnimatorTransform>();
            EngineLoop.Run(110);
            Press("Charge", 2);
            Assert.True(vegeta.transformCharging);
            vegeta.invuneravel = 0.5f;
            Release("Charge", 60);
            Assert.Equal(0f, vegeta.invuneravel);
            Assert.False(vegeta.transformCharging);
        }

        /// <summary>
        /// A wall contact sent in the same frame as the punch must not disturb the hit. The punch
        /// takes vida from 6 to 5, and a second punch 13 frames later (3 frames in the first Touch
        /// plus 10) must leave vida at 5.
        /// </summary>
        [Fact]
        public void AfterAPunchLandsAnotherTouchDoesNotCutItsOneSecondHitWindowShort()
        {
            foreach (Type type in new[] { typeof(BrolyPlayerAnimator), typeof(CaulilflaPlayerAnimator), typeof(FreezaPlayerAnimator), typeof(GohanPlayerAnimator),
                typeof(GokuPlayerAnimator), typeof(GokuPlayerAnimatorSSJ), typeof(GokuPlayerAnimatorSSJ3), typeof(BlackPlayerAnimator),
                typeof(VegitoPlayerAnimator), typeof(VegitoPlayerAnimatorSSJ), typeof(KeeruPlayerAnimator), typeof(KuririnPlayerAnimator),
                typeof(KyabePlayerAnimator), typeof(MiraiTrunksPlayerAnimator), typeof(PiccoloPlayerAnimator), typeof(UubPlayerAnimator),
                typeof(VidelPlayerAnimator), typeof(TenShinHanPlayerAnimator), typeof(VegetaPlayerAnimator), typeof(VegetaPlayerAnimatorSSJ),
                typeof(VegetaPlayerAnimatorSSJ3), typeof(ZamasuPlayerAnimator), typeof(ZamasuPlayerAnimator1) })
            {
                EngineLoop.Reset();
                MonoBehaviour fighter = Rig(type);
                EngineLoop.Run(110);
                FieldInfo vida = type.GetField("vida");
                // The fighter brushes a wall in the frame the punch lands, then the next punch comes in.
                fighter.gameObject.SendMessage("OnTriggerEnter", Shot("Wall", 0, Vector3.zero).GetComponent<BoxCollider>());
                Touch(fighter, "ImpulsePunchEnemy");
                Assert.Equal(5, (int)vida.GetValue(fighter));
                EngineLoop.Run(10);
                Touch(fighter, "ImpulsePunchEnemy");
                Assert.True(5 == (int)vida.GetValue(fighter), type.Name);
            }
        }

        /// <summary>
        /// Sweeps every MonoBehaviour in the fighters' assembly whose name contains PlayerAnimator,
        /// in any letter case. The count of 78 is asserted, so adding or removing a matching type
        /// fails here until the number is updated.
        /// </summary>
        [Fact]
        public void EveryPlayerFighterRunsWithStickAndButtonsWithoutThrowing()
        {
            Type[] fighters = typeof(GokuPlayerAnimatorNew).Assembly.GetTypes()
                .Where(t => t.Name.IndexOf("PlayerAnimator", StringComparison.OrdinalIgnoreCase) >= 0 && typeof(MonoBehaviour).IsAssignableFrom(t))
                .ToArray();
            Assert.Equal(78, fighters.Length);
            List<string> failed = new List<string>();
            foreach (Type type in fighters)
            {
                EngineLoop.Reset();
                MonoBehaviour fighter = Rig(type);
                EngineLoop.Run(110);
                CrossPlatformInputManager.SetAxis("Horizontal", 1f);
                EngineLoop.Run(20);
                // Charge first and long enough that the form copies transform, then the rest in that form.
                Press("Charge", 240);
                // transformEnergia is checked only on types that declare it. A value of zero after
                // 240 held frames is recorded as a failure.
                FieldInfo meter = type.GetField("transformEnergia");
                if (meter != null && (float)meter.GetValue(fighter) == 0f) failed.Add(type.Name + ": Charge held, the form's meter is empty");
                Release("Charge", 10);
                // Each button is held for 40 frames and released for 60, so the four take 400
                // frames before the special check.
                foreach (string button in new[] { "Attack", "Dash", "Kiblast", "Especial" })
                {
                    Press(button, 40);
                    Release(button, 60);
                }
                // The special of the form the fighter is in has fired; the computer-controlled one reads no buttons.
                EngineLoop.Run(10);
                if (type != typeof(KuririnPlayerAnimator1) && Count("especialObj(Clone)") + Count("especialObj2(Clone)") == 0)
                    failed.Add(type.Name + ": Especial fired nothing");
                // Only the first error EngineLoop recorded for this type is reported.
                if (EngineLoop.Errors.Count > 0) failed.Add(type.Name + ": " + EngineLoop.Errors[0]);
            }
            // Failures are joined with blank lines so each type's reason stands apart in the
            // message.
            Assert.True(failed.Count == 0, string.Join("\n\n", failed));
        }
    }
}
