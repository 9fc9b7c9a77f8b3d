// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and the inspector attributes. Unity itself is not rebuilt: this keeps the
// hierarchy, components and active/enabled state that the game's scripts read and change; the frame
// driver (Frame.cs) calls their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;
        /// <summary>A component's name is its GameObject's, as in Unity.</summary>
        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objName; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objName = value ?? ""; }
        }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : (o == null && !Alive(this));
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        internal Object ShallowCopy() => (Object)MemberwiseClone();
        /// <summary>Called on a fresh copy made by Instantiate, to copy state it must not share.</summary>
        internal virtual void OnCopied() { }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);

        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = original.ShallowCopy();
                copy.OnCopied();
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone;
            using (Frame.Deferred())
            {
                clone = GameObject.CopyTree(source, null, map);
                clone.name = source.name + "(Clone)";
                if (position.HasValue) clone.transform.position = position.Value;
                if (rotation.HasValue) clone.transform.rotation = rotation.Value;
                foreach (var pair in map) Remap(pair.Value, map);
            }
            return original is GameObject ? clone : map[original];
        }

        // References inside the copy that point into the original tree are pointed into the copy.
        static void Remap(Object copy, Dictionary<Object, Object> map)
        {
            if (!(copy is Component) || copy is Transform) return;
            for (var t = copy.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
                    var v = f.GetValue(copy);
                    if (v is Object o) { if (map.TryGetValue(o, out var n)) f.SetValue(copy, n); }
                    else if (v is Array a)
                    {
                        var na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) na.SetValue(ne, i);
                        f.SetValue(copy, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && !(v is IEnumerator))
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out var ne) ? ne : e);
                        f.SetValue(copy, nl);
                    }
                }
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            Frame.ScheduleDestroy(obj, t);
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Unity keeps root objects only.
            if (go != null && go.transform.parent == null) go.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        /// <summary>
        /// Only components are searched, so asking for typeof(GameObject) gives an empty array in
        /// this stub, while Unity returns the active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray<Object>();
    }

    public sealed class GameObject : Object
    {
        /// <summary>Objects in the running scenes, in creation order (prefabs and assets are not here).</summary>
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool keep;
        /// <summary>A prefab: an asset that never runs; Instantiate makes live copies of it.</summary>
        internal bool asset;
        Transform tr;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool isStatic { get; set; }
        public int layer { get; set; }
        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            asset = Frame.BuildingAsset;
            tr = new Transform();
            Attach(tr);
            if (!asset) live.Add(this);
            foreach (var t in components) AddComponent(t);
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        internal void ReplaceTransform(Transform t)
        {
            var old = tr;
            t.CopyFrom(old);
            components[components.IndexOf(old)] = t;
            t.go = this;
            t.parentTr = old.parentTr;
            tr = t;
            foreach (var child in old.children.ToList()) child.parentTr = t;
            t.children.AddRange(old.children);
            old.children.Clear();
            if (old.parentTr != null) { int i = old.parentTr.children.IndexOf(old); old.parentTr.children[i] = t; }
            old.destroyed = true;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(tr)) return tr;
                var t = (Transform)Activator.CreateInstance(type, true);
                ReplaceTransform(t);
                return t;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.type != null && GetComponent(req.type) == null) AddComponent(req.type);
            c.Created();
            Frame.Wake(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (was != activeInHierarchy) Frame.ActiveChanged(this, !was);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        public T GetComponentInChildren<T>() => tr.GetComponentInChildren<T>();
        public Component GetComponentInChildren(Type type) => tr.GetComponentInChildren(type);
        public T GetComponentInParent<T>() => tr.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => tr.GetComponentInParent(type);
        public T[] GetComponents<T>() => tr.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => tr.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => tr.GetComponentsInChildren(type, includeInactive);

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var parts = name.Trim('/').Split('/');
                var root = live.FirstOrDefault(g => g.tr.parent == null && g.name == parts[0] && g.activeInHierarchy);
                var t = root?.tr.Find(string.Join("/", parts.Skip(1)));
                return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return live.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.destroyed);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal void MarkAsset(bool value)
        {
            foreach (var t in tr.Tree())
            {
                if (t.go.asset == value) continue;
                t.go.asset = value;
                if (value) live.Remove(t.go);
                else
                {
                    live.Add(t.go);
                    foreach (var c in t.go.components) Frame.Wake(c);
                }
            }
        }

        /// <summary>Copies what Unity saves of a script: its public fields of saved types, and enabled.</summary>
        static void CopySaved(Component from, Component to)
        {
            ((Behaviour)to).enabled = ((Behaviour)from).enabled;
            // Only public fields are copied, while Unity also copies non-public fields marked with
            // SerializeField.
            for (var t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && f.IsPublic && Saved(f.FieldType))
                        f.SetValue(to, f.GetValue(from));
        }

        static bool Saved(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Saved(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Saved(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.Assembly == typeof(Object).Assembly && t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>Copies a tree of objects with their components, recording what became what.</summary>
        internal static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            if (source.tr.GetType() != typeof(Transform)) copy.AddComponent(source.tr.GetType());
            copy.tr.CopyFrom(source.tr);
            map[source.tr] = copy.tr;
            if (parent != null) copy.tr.SetParent(parent, false);
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc;
                if (c is MonoBehaviour && c.GetType().Assembly != typeof(Object).Assembly)
                {
                    // A script: a new instance (field initializers run) given the saved fields, as Unity does.
                    cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    CopySaved(c, cc);
                }
                else
                {
                    cc = (Component)c.ShallowCopy();
                    cc.ResetRuntimeState();
                    cc.OnCopied();
                }
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in source.tr.children.ToList()) CopyTree(child.gameObject, copy.tr, map);
            foreach (var c in copy.components) if (!(c is Transform)) Frame.Wake(c);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get { return go.tag; } set { go.tag = value; } }
        /// <summary>Called once the component is attached, before Awake.</summary>
        internal virtual void Created() { }
        internal virtual void ResetRuntimeState() { }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => go.GetComponentInParent(type);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal void CopyFrom(Transform t)
        {
            localPosition = t.localPosition;
            localRotation = t.localRotation;
            localScale = t.localScale;
        }

        public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
        public Transform root => parentTr == null ? this : parentTr.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTr) return;
            bool was = go.activeInHierarchy;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            parentTr?.children.Remove(this);
            parentTr = p;
            p?.children.Add(this);
            if (p != null && p.go.asset != go.asset) go.MarkAsset(p.go.asset);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (was != go.activeInHierarchy) Frame.ActiveChanged(go, !was);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        public Vector3 lossyScale => parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale);
        public Vector3 position
        {
            get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
            set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
            set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        /// <summary>Up the hierarchy one level at a time, as Unity does: each level's scale, then its rotation, then its position.</summary>
        public Vector3 TransformPoint(Vector3 p)
        {
            for (var t = this; t != null; t = t.parentTr) p = t.localPosition + t.localRotation * Vector3.Scale(t.localScale, p);
            return p;
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTr != null) p = parentTr.InverseTransformPoint(p);
            var d = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(d.x, localScale.x), Div(d.y, localScale.y), Div(d.z, localScale.z));
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.go.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal IEnumerable<Transform> Tree()
        {
            yield return this;
            foreach (var c in children.ToList())
                foreach (var d in c.Tree()) yield return d;
        }
        public new T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
        public new Component GetComponentInChildren(Type type) =>
            Tree().Where(t => t.go.activeInHierarchy).Select(t => t.go.GetComponent(type)).FirstOrDefault(c => c != null);
        public new T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public new Component GetComponentInParent(Type type)
        {
            for (var t = this; t != null; t = t.parentTr)
            {
                var c = t.go.GetComponent(type);
                if (c != null && t.go.activeInHierarchy) return c;
            }
            return null;
        }
        public T[] GetComponents<T>() => go.components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public new T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public new Component[] GetComponentsInChildren(Type type, bool includeInactive = false) =>
            Tree().Where(t => includeInactive || t.go.activeInHierarchy)
                .SelectMany(t => t.go.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (awoken && go.activeInHierarchy) Frame.EnabledChanged(this, value);
            }
        }
        internal override void ResetRuntimeState() { awoken = false; started = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Frame.StartCoroutine(this, routine);
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => Frame.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Frame.StopCoroutine(this, routine);
        public void StopCoroutine(string method) => Frame.StopCoroutine(this, method);
        public void InvokeRepeating(string method, float time, float repeatRate) => Frame.Invoke(this, method, time, repeatRate);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The tooltip text is dropped in this stub, while Unity keeps it in the attribute's tooltip
    /// field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    /// <summary>
    /// The min and max arguments are dropped in this stub, while Unity keeps them in the
    /// attribute's min and max fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>
    /// This stub has no constructor taking the old field name, while Unity's attribute is built
    /// with a string oldName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute { }
}
