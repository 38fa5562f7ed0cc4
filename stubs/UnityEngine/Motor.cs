// Stand-in of the Unity engine's player loop, driven by the host: the scene, frames on simulated time,
// Start/Update, coroutines, trigger and collision messages, Destroy at the end of the frame, Instantiate,
// scene loads through registered builders, and the logs (exceptions, sounds) that the host reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public static float paso = 0.02f;
        public static readonly List<GameObject> raices = new List<GameObject>();
        public static readonly List<Touch> toques = new List<Touch>();
        public static Vector3 raton;
        public static readonly List<string> errores = new List<string>();
        public static readonly List<string> sonidos = new List<string>();
        internal static double tiempo;
        internal static readonly List<Rutina> rutinas = new List<Rutina>();
        static readonly List<Object> porDestruir = new List<Object>();
        static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        static string escenaPendiente;

        public static void Registrar(string escena, Action construir) => escenas[escena] = construir;

        public static void Cargar(string escena)
        {
            foreach (var g in raices.ToArray()) Marcar(g);
            raices.Clear();
            rutinas.Clear();
            porDestruir.Clear();
            escenas[escena]();
        }

        internal static void PedirEscena(string escena)
        {
            if (!escenas.ContainsKey(escena)) throw new ArgumentException("Scene '" + escena + "' is not registered");
            escenaPendiente = escena;
        }

        public static void Prefab(GameObject g)
        {
            if (g.transform.parent != null) g.transform.SetParent(null, true);
            raices.Remove(g);
        }

        // Every object of the scene, in hierarchy order.
        public static IEnumerable<GameObject> Todos()
        {
            var lista = new List<GameObject>();
            foreach (var r in raices.ToArray()) Recorrer(r.transform, lista);
            return lista;
        }

        // An object that becomes active plays its sources marked playOnAwake.
        internal static void Despertar(GameObject g)
        {
            if (!EnEscena(g)) return;
            foreach (var h in Bajo(g))
                if (h.activeInHierarchy && h.GetComponent<AudioSource>() is AudioSource a && a.playOnAwake && a.enabled) a.Play();
        }

        internal static List<GameObject> Bajo(GameObject raiz)
        {
            var lista = new List<GameObject>();
            Recorrer(raiz.transform, lista);
            return lista;
        }

        static void Recorrer(Transform t, List<GameObject> lista)
        {
            lista.Add(t.gameObject);
            foreach (var h in t.hijos.ToArray()) Recorrer(h, lista);
        }

        /// <summary>
        /// Unlike Unity, only Start and Update run in a frame here; Awake, OnEnable, OnDisable,
        /// FixedUpdate and LateUpdate are never called.
        /// </summary>
        public static void Frame()
        {
            tiempo += paso;
            Time.deltaTime = paso;
            Time.time = (float)tiempo;
            var activos = new List<MonoBehaviour>();
            foreach (var g in Todos())
                if (g.activeInHierarchy)
                    foreach (var c in g.componentes.ToArray())
                        if (c is MonoBehaviour m) activos.Add(m);
            foreach (var m in activos)
                if (m.enabled && !m.iniciado && Vivo(m)) { m.iniciado = true; Llamar(m, "Start"); }

            var camara = Camera.main;
            foreach (var t in toques.ToArray())
                if (t.phase == TouchPhase.Began && camara != null && Physics.Raycast(camara.ScreenPointToRay(t.position), out RaycastHit hit, float.MaxValue))
                    Enviar(hit.collider.gameObject, "OnMouseDown");
            foreach (var m in activos)
                if (m.enabled && m.iniciado && Vivo(m)) Llamar(m, "Update");

            foreach (var r in rutinas.ToArray())
            {
                if (!rutinas.Contains(r)) continue;
                if (!Vivo(r.duenio)) { rutinas.Remove(r); continue; }
                if (tiempo + 1e-6 >= r.hasta) Avanzar(r);
            }

            foreach (var o in porDestruir.ToArray()) Quitar(o);
            porDestruir.Clear();
            if (escenaPendiente != null) { var e = escenaPendiente; escenaPendiente = null; Cargar(e); }
        }

        static bool Vivo(Component c) => !c.destruido && c.gameObject.activeInHierarchy && EnEscena(c.gameObject);
        static bool EnEscena(GameObject g) => raices.Contains(g.transform.root.gameObject);

        // Calls a message method (public or not) on a component; a coroutine method is started.
        public static object Llamar(Component c, string metodo, params object[] args)
        {
            var m = Metodo(c.GetType(), metodo, args.Length);
            if (m == null) return null;
            try
            {
                var r = m.Invoke(c, args);
                if (r is IEnumerator it && c is MonoBehaviour mb) return mb.StartCoroutine(it);
                return r;
            }
            catch (TargetInvocationException e) { Registrar(e.InnerException); }
            catch (Exception e) { Registrar(e); }
            return null;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> metodos = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Metodo(Type tipo, string nombre, int parametros)
        {
            if (metodos.TryGetValue((tipo, nombre, parametros), out var hallado)) return hallado;
            for (var t = tipo; t != null && t != typeof(MonoBehaviour) && hallado == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == nombre && m.GetParameters().Length == parametros) { hallado = m; break; }
            return metodos[(tipo, nombre, parametros)] = hallado;
        }

        static void Registrar(Exception e)
        {
            errores.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static void Enviar(GameObject g, string metodo, params object[] args)
        {
            foreach (var c in g.componentes.ToArray())
                if (c is MonoBehaviour m && !m.destruido) Llamar(m, metodo, args);
        }

        // Only enabled colliders on active objects get contact messages.
        static bool Tocan(Collider a, Collider b) =>
            a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;

        public static void Trigger(Collider a, Collider b, bool entra)
        {
            if (!Tocan(a, b)) return;
            string metodo = entra ? "OnTriggerEnter" : "OnTriggerExit";
            Enviar(a.gameObject, metodo, b);
            Enviar(b.gameObject, metodo, a);
        }

        public static void Colision(Collider a, Collider b, bool entra)
        {
            if (!Tocan(a, b)) return;
            string metodo = entra ? "OnCollisionEnter" : "OnCollisionExit";
            Enviar(a.gameObject, metodo, new Collision(b));
            Enviar(b.gameObject, metodo, new Collision(a));
        }

        internal class Rutina
        {
            public MonoBehaviour duenio;
            public readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
            public double hasta;
            public readonly Coroutine coroutine = new Coroutine();
        }

        internal static Coroutine Iniciar(MonoBehaviour duenio, IEnumerator it)
        {
            var r = new Rutina { duenio = duenio };
            r.pila.Push(it);
            Avanzar(r);
            if (!r.coroutine.terminada) rutinas.Add(r);
            return r.coroutine;
        }

        // Runs a coroutine to its next yield; nested enumerators run inside it.
        static void Avanzar(Rutina r)
        {
            while (r.pila.Count > 0)
            {
                bool sigue;
                try { sigue = r.pila.Peek().MoveNext(); }
                catch (Exception e) { Registrar(e); sigue = false; r.pila.Clear(); break; }
                if (!sigue) { r.pila.Pop(); continue; }
                object actual = r.pila.Peek().Current;
                if (actual is IEnumerator anidado) { r.pila.Push(anidado); continue; }
                // Any other yielded value, a Coroutine included, resumes on the next frame; Unity
                // instead holds a coroutine that yields a Coroutine until that one finishes.
                r.hasta = actual is WaitForSeconds w ? tiempo + w.segundos : tiempo + paso / 2;
                return;
            }
            r.coroutine.terminada = true;
            rutinas.Remove(r);
        }

        internal static void Destruir(Object o)
        {
            if (o is null || o.destruido || porDestruir.Contains(o)) return;
            porDestruir.Add(o);
        }

        /// <summary>
        /// Unlike Unity, no OnDestroy or OnDisable message is sent; the object and everything under
        /// it are only unlinked and marked destroyed.
        /// </summary>
        static void Quitar(Object o)
        {
            if (o.destruido) return;
            if (o is GameObject g)
            {
                if (g.transform.parent != null) g.transform.parent.hijos.Remove(g.transform);
                else raices.Remove(g);
                Marcar(g);
            }
            else if (o is Component c)
            {
                c.gameObject.componentes.Remove(c);
                c.destruido = true;
            }
            else o.destruido = true;
        }

        static void Marcar(GameObject g)
        {
            g.destruido = true;
            foreach (var c in g.componentes) c.destruido = true;
            foreach (var h in g.transform.hijos) Marcar(h.gameObject);
        }

        // Copies a hierarchy with its components; references inside the copy point at the copy.
        internal static T Clonar<T>(T original, Vector3? posicion, Quaternion? rotacion) where T : Object
        {
            GameObject origen = original is Component oc ? oc.gameObject : original as GameObject;
            if (origen == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var mapa = new Dictionary<object, object>();
            var copia = Copiar(origen, mapa);
            copia.name = origen.name + "(Clone)";
            // Unlike Unity, an active copy starts none of its playOnAwake audio sources, since
            // only SetActive calls Despertar.
            raices.Add(copia);
            copia.transform.localPosition = posicion ?? origen.transform.position;
            copia.transform.localRotation = rotacion ?? origen.transform.rotation;
            foreach (var nuevo in mapa.Values)
                if (nuevo is Component comp) Reapuntar(comp, mapa);
            return (T)mapa[original];
        }

        static GameObject Copiar(GameObject g, Dictionary<object, object> mapa)
        {
            var copia = new GameObject(g.name) { tag = g.tag };
            raices.Remove(copia);
            copia.SetActive(g.activeSelf);
            copia.componentes.Clear();
            mapa[g] = copia;
            foreach (var c in g.componentes)
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, while
                // Unity's Instantiate copies only serialized fields and leaves the rest at their
                // initial values.
                var n = (Component)c.Clonar();
                n.gameObject = copia;
                copia.componentes.Add(n);
                mapa[c] = n;
                if (n is Transform t) { copia._transform = t; t.hijos = new List<Transform>(); t.padre = null; }
                if (n is MonoBehaviour m) m.iniciado = false;
                if (n is Renderer r) r.propio = false;
            }
            foreach (var h in g.transform.hijos)
            {
                var hc = Copiar(h.gameObject, mapa);
                hc.transform.SetParent(copia.transform, false);
                raices.Remove(hc);
            }
            return copia;
        }

        static void Reapuntar(Component c, Dictionary<object, object> mapa)
        {
            for (var t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "padre" || f.Name == "<gameObject>k__BackingField") continue;
                    var v = f.GetValue(c);
                    if (v is Object o && mapa.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Object[] arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var copiaArr = (Object[])arr.Clone();
                        for (int i = 0; i < copiaArr.Length; i++)
                            if (copiaArr[i] != null && mapa.TryGetValue(copiaArr[i], out var m)) copiaArr[i] = (Object)m;
                        f.SetValue(c, copiaArr);
                    }
                }
        }
    }
}
