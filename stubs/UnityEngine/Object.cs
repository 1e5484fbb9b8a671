// Stand-in for the Unity engine (not the engine itself): the base of engine objects, with
// Instantiate and Destroy as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Copies a game object, or the object of a component, with its children, its components and
        /// their serialized fields (public or [SerializeField]); references into the copied hierarchy
        /// point at the copies. The copy wakes at once.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Wake(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.activeSelf = source.activeSelf;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components)
            {
                if (component is Transform) continue;
                var c = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(c);
                map[component] = c;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                if (type == typeof(MonoBehaviour)) continue;
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic ? !field.IsDefined(typeof(NonSerializedAttribute)) : field.IsDefined(typeof(SerializeField));
                    if (!serialized || field.IsInitOnly) continue;
                    object value = field.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    field.SetValue(to, value);
                }
            }
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>
        /// Ends the object after t seconds of scaled time, at the end of a frame; of repeated calls
        /// the earliest time wins.
        /// </summary>
        public static void Destroy(Object obj, float t) => Host.Schedule(obj, t);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
