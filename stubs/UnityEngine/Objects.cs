// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// RectTransform, Behaviour, MonoBehaviour, ScriptableObject. Life-cycle messages (Awake, OnEnable,
// Start, Update, OnDisable, OnDestroy, OnApplicationFocus) are sent by reflection as the engine
// does; the frame loop that drives them is in Engine.cs. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string mName;

        public virtual string name { get => mName; set => mName = value; }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        /// <summary>
        /// The root is marked, so calling this on a child keeps its whole hierarchy; Unity acts
        /// only on root objects and only warns for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Only components are searched, so asking for GameObject or a ScriptableObject type finds
        /// nothing here, unlike Unity.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();

        /// <summary>Clones the whole hierarchy with its components and serialized fields; references
        /// inside the copied hierarchy point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // The name field is declared on Object and never copied, so such a clone gets no
                // "(Clone)" name here; Unity appends it.
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                Serialization.CopyFields(original, copy, new Dictionary<Object, Object>());
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            Engine.suppressAwake++;
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component)
                    Serialization.CopyFields(pair.Key, pair.Value, map);
            }
            if (parent != null)
                clone.transform.SetParent(parent, false);
            Engine.suppressAwake--;
            Engine.Activate(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            clone.mActive = source.mActive;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                map[component] = clone.AddComponentRaw(component.GetType());
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(clone.transform, false);
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool mActive = true;
        internal bool keepOnLoad;

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponentRaw(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public Transform transform { get; }
        public bool activeSelf => mActive;
        public bool activeInHierarchy => !destroyed && mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            mActive = value;
            if (!was && activeInHierarchy)
                Engine.Activate(this);
            else if (was && !activeInHierarchy)
                Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the components named by RequireComponent first, then this one; on an
        /// active object it is woken at once.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(require.type) == null)
                    AddComponent(require.type);
            }
            Component component = AddComponentRaw(type);
            if (component is Behaviour behaviour)
                Engine.Wake(behaviour);
            return component;
        }

        internal Component AddComponentRaw(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            Component own = GetComponent(typeof(T));
            if (own != null)
                return (T)(object)own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        /// <summary>
        /// Only an exact name matches here; Unity also reads a name containing '/' as a path down
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;
        [SerializeField] Vector3 mLocalPosition;
        [SerializeField] Quaternion mLocalRotation = Quaternion.identity;
        [SerializeField] Vector3 mLocalScale = Vector3.one;

        public Vector3 localPosition { get => mLocalPosition; set => mLocalPosition = value; }
        public Quaternion localRotation { get => mLocalRotation; set => mLocalRotation = value; }
        public Vector3 localScale { get => mLocalScale; set => mLocalScale = value; }
        public Transform parent { get => mParent; set => SetParent(value); }
        public Transform root => mParent == null ? this : mParent.root;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>
        /// Rotation can only be read here; in Unity it can also be set.
        /// </summary>
        public Quaternion rotation => mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation;
        public Vector3 lossyScale => mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale);

        public Vector3 position
        {
            get => mParent == null ? mLocalPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, mLocalPosition);
            set
            {
                if (mParent == null)
                {
                    mLocalPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
                Vector3 scale = mParent.lossyScale;
                mLocalPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        /// <summary>
        /// With worldPositionStays only the world position is kept here; Unity also keeps world
        /// rotation and scale.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 world = position;
            mParent?.children.Remove(this);
            mParent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
            if (!wasActive && gameObject.activeInHierarchy)
                Engine.Activate(gameObject);
            else if (wasActive && !gameObject.activeInHierarchy)
                Engine.Deactivate(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            // A root transform stays where it is here; Unity reorders root objects in the scene.
            if (mParent == null)
                return;
            mParent.children.Remove(this);
            mParent.children.Insert(Math.Min(Math.Max(index, 0), mParent.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        [SerializeField] Vector2 mSize = new Vector2(100, 100);

        /// <summary>
        /// The rect is the size alone, placed at (0, 0); Unity places it by the pivot, so with a
        /// centred pivot the default 100 by 100 rect starts at (-50, -50).
        /// </summary>
        public Rect rect => new Rect { size = mSize };

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal)
                mSize.x = size;
            else
                mSize.y = size;
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool mEnabled = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get => mEnabled;
            set
            {
                if (mEnabled == value)
                    return;
                mEnabled = value;
                if (value)
                    Engine.Wake(this);
                else
                    Engine.Disable(this);
            }
        }

        public bool isActiveAndEnabled => mEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// There is no check on an inactive object here; Unity logs an error and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Advance(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        /// <summary>Calls the parameterless method of that name after the delay.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, Engine.FindMessage(GetType(), methodName), Time.now + time));
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable is sent here; Unity sends both on creation.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int yieldFrame;
        internal double resumeTime;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    static class Serialization
    {
        /// <summary>Copies the fields the engine serializes: public or [SerializeField], not
        /// delegates, not readonly, not [NonSerialized].</summary>
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute)) || !(field.IsPublic || field.IsDefined(typeof(SerializeField))))
                        continue;
                    if (TryCopy(field.GetValue(from), field.FieldType, map, out object value))
                        field.SetValue(to, value);
                }
            }
        }

        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, out object result)
        {
            result = value;
            if (value == null || value is string || type.IsValueType)
                return !typeof(Delegate).IsAssignableFrom(type);
            if (value is Object obj)
            {
                result = map.TryGetValue(obj, out Object copy) ? copy : obj;
                return true;
            }
            if (value is IList list && (type.IsArray || type.IsGenericType))
            {
                Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList copy = type.IsArray ? Array.CreateInstance(elementType, list.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < list.Count; i++)
                {
                    TryCopy(list[i], elementType, map, out object element);
                    if (type.IsArray)
                        copy[i] = element;
                    else
                        copy.Add(element);
                }
                result = copy;
                return true;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false))
                return false;
            // The copy takes the runtime type of the value, and a null field stays null; Unity's
            // serializer uses the declared field type and fills such a null field with a new
            // instance.
            result = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, result, map);
            return true;
        }
    }
}
