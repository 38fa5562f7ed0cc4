// Stand-in of the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour. Hierarchy, names, tags, Find through inactive children, Instantiate that copies a
// hierarchy with its components, Destroy at the end of the frame, and destroyed objects equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;
        string nombre = string.Empty;
        public virtual string name { get => nombre; set => nombre = value ?? string.Empty; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destruido, bn = b is null || b.destruido;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destruido;
        public override bool Equals(object o) => o is Object u && this == u;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;
        internal object Clonar() => MemberwiseClone();

        public static void Destroy(Object o) => Motor.Destruir(o);

        public static T Instantiate<T>(T original) where T : Object => Motor.Clonar(original, null, null);
        public static T Instantiate<T>(T original, Vector3 posicion, Quaternion rotacion) where T : Object =>
            Motor.Clonar(original, posicion, rotacion);
    }

    public sealed class GameObject : Object
    {
        internal Transform _transform;
        internal readonly List<Component> componentes = new List<Component>();
        bool activo = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string nombre)
        {
            name = nombre;
            _transform = new Transform();
            Unir(_transform);
            Motor.raices.Add(this);
        }

        internal void Unir(Component c) { c.gameObject = this; componentes.Add(c); }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && (_transform.parent is null || _transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, turning an object on or off calls no Awake, OnEnable or OnDisable; only
        /// playOnAwake audio sources react, through Despertar.
        /// </summary>
        public void SetActive(bool valor)
        {
            bool antes = activeInHierarchy;
            activo = valor;
            if (!antes && activeInHierarchy) Motor.Despertar(this);
        }

        /// <summary>
        /// Unlike Unity, the new component gets no Awake or OnEnable call when it is added.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(T) == typeof(RectTransform))
            {
                var rt = new RectTransform();
                rt.Copiar(_transform);
                componentes[componentes.IndexOf(_transform)] = rt;
                rt.gameObject = this;
                _transform = rt;
                return rt as T;
            }
            var c = new T();
            Unir(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in componentes)
                if (c is T t && !c.destruido) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            var lista = new List<T>();
            foreach (var c in componentes)
                if (c is T t && !c.destruido) lista.Add(t);
            return lista.ToArray();
        }

        // In hierarchy order; a name after a leading '/' is looked up among the root objects only.
        public static GameObject Find(string nombre)
        {
            // A name with a '/' after its start is compared whole against object names and so
            // finds nothing, while Unity walks it as a path from parent to child.
            var todos = nombre.StartsWith("/") ? Motor.raices.ToArray() : Motor.Todos();
            foreach (var g in todos)
                if (g.name == nombre.TrimStart('/') && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string t)
        {
            var lista = new List<GameObject>();
            foreach (var g in Motor.Todos())
                if (g.tag == t && g.activeInHierarchy) lista.Add(g);
            return lista.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject._transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        public Coroutine StartCoroutine(IEnumerator rutina) => Motor.Iniciar(this, rutina);
        public static void print(object mensaje) => Debug.Log(mensaje);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform padre;
        internal List<Transform> hijos = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal void Copiar(Transform t)
        {
            padre = t.padre;
            if (padre != null) padre.hijos[padre.hijos.IndexOf(t)] = this;
            hijos.AddRange(t.hijos);
            foreach (var h in hijos) h.padre = this;
            localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
        }

        public Transform parent
        {
            get => padre;
            set => SetParent(value, true);
        }

        public void SetParent(Transform nuevo) => SetParent(nuevo, true);
        /// <summary>
        /// Only world position and rotation are kept; Unity also changes localScale so that the
        /// world scale stays the same.
        /// </summary>
        public void SetParent(Transform nuevo, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (padre != null) padre.hijos.Remove(this); else Motor.raices.Remove(gameObject);
            padre = nuevo;
            if (padre != null) padre.hijos.Add(this); else Motor.raices.Add(gameObject);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Transform root => padre == null ? this : padre.root;
        public int childCount => hijos.Count;
        public Transform GetChild(int i) => hijos[i];
        public IEnumerator GetEnumerator() => hijos.ToArray().GetEnumerator();

        public Transform Find(string ruta)
        {
            Transform t = this;
            foreach (var parte in ruta.Split('/'))
            {
                Transform hallado = null;
                foreach (var h in t.hijos)
                    if (h.name == parte) { hallado = h; break; }
                if (hallado == null) return null;
                t = hallado;
            }
            return t;
        }

        public Vector3 lossyScale => padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale);

        public Vector3 position
        {
            get => padre == null ? localPosition : padre.TransformPoint(localPosition);
            set => localPosition = padre == null ? value : padre.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => padre == null ? localRotation : padre.rotation * localRotation;
            set => localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void Rotate(Vector3 grados) => localRotation = localRotation * Quaternion.Euler(grados);
        public void LookAt(Transform objetivo) => rotation = Quaternion.LookRotation(objetivo.position - position, Vector3.up);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal bool terminada;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float segundos;
        public WaitForSeconds(float segundos) { this.segundos = segundos; }
    }
}
