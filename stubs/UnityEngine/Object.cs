// Stand-in for Unity written for this project: Object (destroyed-object null, Instantiate, Destroy), GameObject, Component, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;     // 已被移除: 之后 == null
        [NonSerialized] internal bool markedDestroy; // 本帧末移除
        [NonSerialized] internal long order = ++counter; // 创建顺序
        static long counter;
        public virtual string name { get; set; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives only the name here; Unity's ToString also appends the type in brackets.
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false, default, default);

        static T Instantiate<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject clone = Cloner.Clone(source, parent, place, position, rotation);
            if (original is GameObject) return clone as T;
            return (T)(object)clone.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            obj.markedDestroy = true;
            EngineLoop.pendingDestroy.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T t) list.Add(t);
                else foreach (Component c in go.components) if (c is T tc && !c.destroyed) list.Add(tc);
            }
            return list.ToArray();
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool asset;
        bool active = true;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform();
            Attach(transform);
            EngineLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsAsset => transform.root.gameObject.asset;
        internal bool Live => !destroyed && !IsAsset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            // Deactivating sends no OnDisable here, unlike Unity.
            active = value;
            if (!before && activeInHierarchy && !IsAsset) EngineLoop.Activate(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !IsAsset) EngineLoop.Wake(mb);
            return c;
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        /// <summary>按名字调用这个对象上各个脚本的方法（主机用它调用动画事件）</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) EngineLoop.Send(mb, methodName);
        }

        public static GameObject Find(string name)
        {
            // Names are compared whole here; Unity treats a name containing '/' as a path through
            // the hierarchy.
            foreach (GameObject go in EngineLoop.SceneObjects()) if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.SceneObjects()) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in EngineLoop.SceneObjects()) if (go.activeInHierarchy && go.tag == tag) list.Add(go);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectField;
        public GameObject gameObject { get => gameObjectField; internal set => gameObjectField = value; }
        public Transform transform => gameObjectField.transform;
        public string tag { get => gameObjectField.tag; set => gameObjectField.tag = value; }
        public override string name { get => gameObjectField?.name; set => gameObjectField.name = value; }
        public T GetComponent<T>() where T : class => gameObjectField.GetComponent<T>();
        /// <summary>
        /// An undefined tag just gives false here, without the error Unity reports.
        /// </summary>
        public bool CompareTag(string t) => gameObjectField.tag == t;
        public void SendMessage(string methodName) => gameObjectField.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                // Disabling sends no OnDisable here, unlike Unity.
                if (value && this is MonoBehaviour mb && mb.awoken && gameObject.Live) EngineLoop.Send(mb, "OnEnable");
            }
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentField;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        Quaternion rot = Quaternion.identity;

        public Transform parent { get => parentField; set => SetParent(value); }
        public Transform root => parentField == null ? this : parentField.root;
        public int childCount => children.Count;

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);
        public Vector3 position
        {
            // Only the parent's position and scale apply; Unity also applies the parent's
            // rotation.
            get => parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition);
            set
            {
                if (parentField == null) { localPosition = value; return; }
                Vector3 s = parentField.lossyScale, d = value - parentField.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        /// <summary>
        /// The same value serves as local and world rotation here; Unity's rotation is world space,
        /// including the parents'.
        /// </summary>
        public Quaternion rotation { get => rot; set => rot = value; }
        /// <summary>只算绕 z 的角（2D）, 0 到 360</summary>
        public Vector3 eulerAngles => new Vector3(0, 0, (float)((Math.Atan2(rot.z, rot.w) * 360 / Math.PI + 360) % 360));

        public void Rotate(float x, float y, float z) { rot = rot * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 axis, float angle) { rot = rot * Quaternion.AngleAxis(angle, axis); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rot = q * rot;
        }
        public void Translate(Vector3 translation) { position = position + rot * translation; }
        public Vector3 TransformPoint(Vector3 p) => position + rot * Vector3.Scale(lossyScale, p);
    }

    /// <summary>Instantiate 的复制: 复制层级与组件, 层级内的引用指向副本</summary>
    static class Cloner
    {
        public static GameObject Clone(GameObject source, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = Copy(source, map, true);
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            if (parent != null) clone.transform.SetParent(parent, false);
            if (place) { clone.transform.position = position; clone.transform.rotation = rotation; }
            if (clone.activeInHierarchy && !clone.IsAsset) EngineLoop.Activate(clone);
            return clone;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map, bool root)
        {
            var go = new GameObject(root ? src.name + "(Clone)" : src.name) { layer = src.layer, tag = src.tag };
            if (!src.activeSelf) go.SetActive(false);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.rotation = src.transform.rotation;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.gameObject.destroyed) continue;
                GameObject cc = Copy(child.gameObject, map, false);
                cc.transform.parentField = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Project-defined [Serializable] classes and structs are skipped here, though Unity
            // copies them when cloning.
            return t.IsValueType && t.Namespace == "UnityEngine";
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case Array a:
                    var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                    return copy;
                case IList l when value.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in l) list.Add(Remap(item, map));
                    return list;
                default: return value;
            }
        }
    }
}
