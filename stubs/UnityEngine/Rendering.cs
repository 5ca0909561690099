// Stand-in for UnityEngine's rendering, sound and effect components (the Unity engine does not
// run here): nothing is drawn or heard; each keeps the values the game sets so they can be read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                return EngineLoop.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>How often Play was asked for; nothing is heard.</summary>
        public int timesPlayed;

        public void Play()
        {
            timesPlayed++;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            textureOffsets[name] = value;
        }
    }

    public class Renderer : Component
    {
        // Each renderer's material is its own, as Unity copies it on first use; a copy of the
        // object does not share it.
        [System.NonSerialized]
        private Material ownMaterial;

        /// <summary>Without meshes a renderer's bounds are the point where it stands.</summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material { name = name }); }
            set { ownMaterial = value; }
        }
    }

    public class TrailRenderer : Renderer
    {
        public float widthMultiplier = 1f;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];

        public void SetPositions(Vector3[] newPositions)
        {
            positions = (Vector3[])newPositions.Clone();
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public readonly Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();

        public void SetBlendShapeWeight(int index, float value)
        {
            blendShapeWeights[index] = value;
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    /// <summary>No particles are simulated: the system holds those the game sets.</summary>
    public class ParticleSystem : Component
    {
        private Particle[] particles = new Particle[0];
        internal int maxParticles = 1000;

        public struct Particle
        {
            public Vector3 velocity { get; set; }
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public int maxParticles
            {
                get { return system.maxParticles; }
                set { system.maxParticles = value; }
            }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public int GetParticles(Particle[] buffer)
        {
            int count = System.Math.Min(buffer.Length, particles.Length);
            System.Array.Copy(particles, buffer, count);
            return count;
        }

        public void SetParticles(Particle[] buffer, int size)
        {
            particles = buffer.Take(System.Math.Min(size, maxParticles)).ToArray();
        }
    }

    /// <summary>Editor-view drawing; nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    /// <summary>No device input: the host sets the mouse position and buttons.</summary>
    public static class Input
    {
        private static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();
        private static readonly Dictionary<string, int> upFrame = new Dictionary<string, int>();

        public static Vector3 mousePosition { get; set; }

        internal static void Reset()
        {
            downFrame.Clear();
            upFrame.Clear();
            mousePosition = Vector3.zero;
        }

        /// <summary>Host side: the button goes down; GetButtonDown is true during the next frame.</summary>
        public static void PressButton(string name)
        {
            downFrame[name] = Time.frameCount;
        }

        /// <summary>Host side: the button comes up; GetButtonUp is true during the next frame.</summary>
        public static void ReleaseButton(string name)
        {
            upFrame[name] = Time.frameCount;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return downFrame.TryGetValue(buttonName, out int f) && f == Time.frameCount - 1;
        }

        public static bool GetButtonUp(string buttonName)
        {
            return upFrame.TryGetValue(buttonName, out int f) && f == Time.frameCount - 1;
        }
    }
}
