// Stand-in of the Unity engine's components and services that the scripts call: camera and raycast,
// colliders and rigidbodies (data only: the host plays the physics), audio, animation, renderers and
// materials, lights, 3D text, input, time, screen, application, PlayerPrefs, Debug and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum SystemLanguage { English, Spanish }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum LightShadows { None, Hard, Soft }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static bool backButtonLeavesApp;
        public static Touch[] touches => Motor.toques.ToArray();
        public static int touchCount => Motor.toques.Count;
        public static Vector3 mousePosition => Motor.raton;
        /// <summary>
        /// Always zero in this stub, unlike Unity, which reports the device accelerometer.
        /// </summary>
        public static Vector3 acceleration => Vector3.zero;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed, writable value here; in Unity, Time.deltaTime is read-only and measured each
        /// frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 unless assigned; Unity reports the real, read-only screen size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English;

        public static string persistentDataPath
        {
            get
            {
                string ruta = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(ruta))
                    ruta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "juego");
                Directory.CreateDirectory(ruta);
                return ruta;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje) => Console.WriteLine(mensaje);
        /// <summary>
        /// Draws nothing here, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 desde, Vector3 hasta, Color color) { }
    }

    public static class Resources
    {
        // No art ships: every resource is missing.
        public static T Load<T>(string ruta) where T : Object => null;
    }

    // Kept in one file under Application.persistentDataPath, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> valores;
        static string archivo;

        static Dictionary<string, object> Valores()
        {
            string ruta = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (valores != null && archivo == ruta) return valores;
            archivo = ruta;
            valores = new Dictionary<string, object>();
            if (File.Exists(ruta))
                foreach (var linea in File.ReadAllLines(ruta))
                {
                    var p = linea.Split('\t');
                    if (p.Length != 3) continue;
                    string v = Uri.UnescapeDataString(p[2]);
                    valores[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                }
            return valores;
        }

        static void Poner(string clave, object valor)
        {
            Valores()[clave] = valor;
            var lineas = new List<string>();
            foreach (var kv in valores)
            {
                string tipo = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : kv.Value.ToString();
                lineas.Add(tipo + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(v));
            }
            File.WriteAllLines(archivo, lineas);
        }

        public static void SetInt(string clave, int valor) => Poner(clave, valor);
        public static void SetFloat(string clave, float valor) => Poner(clave, valor);
        public static void SetString(string clave, string valor) => Poner(clave, valor ?? string.Empty);
        public static int GetInt(string clave) => Valores().TryGetValue(clave, out var v) && v is int i ? i : 0;
        public static float GetFloat(string clave) => Valores().TryGetValue(clave, out var v) && v is float f ? f : 0f;
        public static string GetString(string clave) => Valores().TryGetValue(clave, out var v) && v is string s ? s : string.Empty;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origen, Vector3 direccion) { origin = origen; direction = direccion.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider == null ? null : collider.transform;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main
        {
            get
            {
                foreach (var g in Motor.Todos())
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float Tangente => (float)Math.Tan(fieldOfView * Math.PI / 360.0);

        /// <summary>
        /// The ray starts at the camera's position in this stub, while Unity starts it on the near
        /// clip plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pantalla)
        {
            float nx = pantalla.x / Screen.width * 2 - 1, ny = pantalla.y / Screen.height * 2 - 1;
            var local = new Vector3(nx * Tangente * aspect, ny * Tangente, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 punto)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (punto - transform.position);
            return new Vector3((l.x / l.z / (Tangente * aspect) + 1) / 2 * Screen.width, (l.y / l.z / Tangente + 1) / 2 * Screen.height, l.z);
        }
    }

    public static class Physics
    {
        // The nearest enabled collider's box that the ray enters ahead of its origin.
        public static bool Raycast(Ray rayo, out RaycastHit hit, float distanciaMax)
        {
            hit = default;
            float mejor = distanciaMax;
            foreach (var g in Motor.Todos())
            {
                if (!g.activeInHierarchy) continue;
                var c = g.GetComponent<BoxCollider>();
                if (c == null || !c.enabled) continue;
                // The box is taken as axis-aligned in world space, so a rotated collider's box is
                // not turned, and only BoxColliders are tested; Unity tests the oriented shape of
                // every collider type.
                Vector3 centro = c.transform.TransformPoint(c.center), medio = Vector3.Scale(c.transform.lossyScale, c.size) / 2;
                float t0 = 0, t1 = float.MaxValue;
                if (!Eje(rayo.origin.x, rayo.direction.x, centro.x, Math.Abs(medio.x), ref t0, ref t1)) continue;
                if (!Eje(rayo.origin.y, rayo.direction.y, centro.y, Math.Abs(medio.y), ref t0, ref t1)) continue;
                if (!Eje(rayo.origin.z, rayo.direction.z, centro.z, Math.Abs(medio.z), ref t0, ref t1)) continue;
                if (t0 <= 0 || t0 >= mejor) continue;
                mejor = t0;
                hit = new RaycastHit { collider = c, point = rayo.origin + rayo.direction * t0, distance = t0 };
            }
            return hit.collider != null;
        }

        static bool Eje(float o, float d, float centro, float medio, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-8f) return o >= centro - medio && o <= centro + medio;
            float a = (centro - medio - o) / d, b = (centro + medio - o) / d;
            if (a > b) (a, b) = (b, a);
            t0 = Math.Max(t0, a); t1 = Math.Min(t1, b);
            return t0 <= t1;
        }
    }

    public class PhysicMaterial : Object
    {
        public PhysicMaterial() { }
        public PhysicMaterial(string nombre) { name = nombre; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collision(Collider otro) { collider = otro; }
        public Collider collider { get; }
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public bool isKinematic;
        public float mass = 1f;
        public float maxAngularVelocity = 7f;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 fuerza)
        {
            // The velocity changes at once, by force over mass times the fixed step; Unity applies
            // the force at the next physics step.
            if (!isKinematic) velocity += fuerza / mass * Time.fixedDeltaTime;
        }

        public void AddTorque(Vector3 torque, ForceMode modo)
        {
            if (isKinematic) return;
            // Divides by mass, not by the inertia tensor that Unity uses for torque.
            angularVelocity += modo == ForceMode.Impulse ? torque / mass : torque / mass * Time.fixedDeltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string nombre, int muestras, int canales, int frecuencia, bool stream) =>
            new AudioClip { name = nombre, length = (float)muestras / frecuencia };
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop, while Unity sets it false when the clip ends; the call is
            // only logged, never heard.
            isPlaying = true;
            Motor.sonidos.Add(name + ": " + (clip == null ? "-" : clip.name) + " (" + volume.ToString("0.##", CultureInfo.InvariantCulture) + ")");
        }

        public void Stop() => isPlaying = false;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
        // Stand-in extra: the clip last played or cross-faded, for the host to show.
        public string reproduciendo = string.Empty;
        /// <summary>
        /// Stays true until Stop or a Play with no clip; Unity's turns false when the animation
        /// ends.
        /// </summary>
        public bool isPlaying => reproduciendo.Length > 0;

        public void AddClip(AnimationClip c, string nombre) => estados[nombre] = new AnimationState { name = nombre, clip = c };
        public AnimationState this[string nombre] => estados.TryGetValue(nombre, out var e) ? e : null;
        public bool Play() { reproduciendo = clip == null ? string.Empty : clip.name; return clip != null; }
        public void CrossFade(string nombre) { if (estados.ContainsKey(nombre)) reproduciendo = nombre; }
        public void Stop() => reproduciendo = string.Empty;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> booleanos = new Dictionary<string, bool>();
        public void SetBool(string nombre, bool valor) => booleanos[nombre] = valor;
        public bool GetBool(string nombre) => booleanos.TryGetValue(nombre, out var v) && v;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Never null here, unlike Unity, which returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string nombre) => new Shader { name = nombre };
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int ancho, int alto) { width = ancho; height = alto; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// Rect and pivot are ignored; the sprite takes the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D textura, Rect rect, Vector2 pivote) => new Sprite { texture = textura, name = textura.name };
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Material(Shader shader) { }
        public Material(Material origen) { name = origen.name; color = origen.color; mainTexture = origen.mainTexture; mainTextureOffset = origen.mainTextureOffset; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        internal bool propio;

        // Each renderer gets its own copy of the shared material on first use, as in the engine.
        public Material material
        {
            get
            {
                if (!propio) { sharedMaterial = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial); propio = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; propio = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Canvas : Behaviour { }
}
