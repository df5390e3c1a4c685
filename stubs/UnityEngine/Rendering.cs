// Stand-in for the game engine's drawing and animation parts: Camera, Animator, renderers, Material,
// ParticleSystem, AnimationCurve, Gizmos, textures, ScriptableObject. They keep their state and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Scene.objects)
                {
                    Camera c = !g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy ? g.GetComponent<Camera>() : null;
                    if (c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // Pixels from the bottom left of the screen; z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(Screen.width * 0.5f + p.x / p.z * f, Screen.height * 0.5f + p.y / p.z * f, p.z);
        }
    }

    public static class RenderSettings
    {
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
        public static Color fogColor { get; set; }
    }

    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state != null && (name == state || name == "Base Layer." + state); }
    }

    // Its state is the one last played; parameters are kept.
    public class Animator : Behaviour
    {
        string state;
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }

        public void Play(string stateName) { state = stateName; }
        /// <summary>
        /// The layer and normalizedTime arguments are ignored in this stub; Unity starts the state
        /// on that layer at that normalized time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// The trigger stays true here until it is set again, whereas Unity resets a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        /// <summary>
        /// This stub ignores layerIndex and reports the last played state at once; in Unity, a
        /// state started with Play shows here only after the animator's next update.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        internal Material()
        {
            name = "Default-Material";
        }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : new Color(0f, 0f, 0f, 0f); }
        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    // Values a renderer lays over its material's.
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    // Starts with a material of its own; copies share it. material gives this renderer its own copy.
    public class Renderer : Component
    {
        [NonSerialized]
        Material own;
        [NonSerialized]
        readonly MaterialPropertyBlock block = new MaterialPropertyBlock();

        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; } = new Material();

        public Material material
        {
            get
            {
                if (own == null)
                {
                    own = sharedMaterial = new Material(sharedMaterial);
                }
                return own;
            }
            set { own = sharedMaterial = value; }
        }

        public void GetPropertyBlock(MaterialPropertyBlock properties) { CopyColors(block, properties); }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { CopyColors(properties, block); }

        static void CopyColors(MaterialPropertyBlock from, MaterialPropertyBlock to)
        {
            to.colors.Clear();
            foreach (KeyValuePair<string, Color> c in from.colors)
            {
                to.colors[c.Key] = c.Value;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        bool playing = true;
        bool emitting = true;

        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Straight lines between its keys; the first and last values hold outside them.
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0)
            {
                return 0f;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    // Unity gives keys built from only a time and a value flat tangents and eases
                    // between them; here the value moves in a straight line.
                    return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    // Editor drawing: nothing is drawn.
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawRay(Vector3 from, Vector3 direction)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        internal readonly byte[] data;

        internal Texture2D(byte[] data)
        {
            this.data = data;
        }
    }

    public class ScriptableObject : Object
    {
    }
}
