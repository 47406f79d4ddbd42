// Stand-in for the Unity engine: Instantiate's deep copy. An object is copied with its children
// and components; fields that point inside the copied hierarchy point to the copies. Scripts keep
// only what Unity serialises (public fields of serialisable types); the
// engine's own components keep all their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(source, null, map, pairs);
            copy.name = source.name + "(Clone)";
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);

            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Engine.Instantiated(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveQuietly(source.activeSelf);
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            if (st is RectTransform sr) ((RectTransform)ct).sizeDelta = sr.sizeDelta;
            if (parent != null) { ct.parentTransform = parent; parent.children.Add(ct); }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.isDestroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.owner = copy;
                copy.components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in st.children) CopyTree(child.gameObject, ct, map, pairs);
            return copy;
        }

        static bool Skipped(FieldInfo f)
        {
            return f.DeclaringType == typeof(Object) || f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour);
        }

        // A script's own serialised fields, and whether it is enabled.
        static bool Kept(FieldInfo f, bool all)
        {
            return !Skipped(f) && (all || f.DeclaringType == typeof(Behaviour) || Serialised(f));
        }

        static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            bool all = source.GetType().Assembly == engine;
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!Kept(f, all)) continue;
                    f.SetValue(target, Copy(f.GetValue(source), map, all));
                }
        }

        static bool Serialised(FieldInfo f)
        {
            // Only public fields count in this stub; Unity also serialises private fields marked
            // SerializeField.
            if (f.IsInitOnly || f.IsNotSerialized || !f.IsPublic) return false;
            Type type = f.FieldType;
            if (type.IsArray) type = type.GetElementType();
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) type = type.GetGenericArguments()[0];
            // IsSerializable lets dictionaries and other generic collections through here, but
            // Unity serialises only arrays and List<T>.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || type.Assembly == engine || type.IsSerializable;
        }

        // A script's serialised fields are never null in Unity: empty strings, arrays, lists and
        // new serialisable objects (events, curves) stand where nothing was set.
        internal static void FillSerialised(Component component)
        {
            if (component.GetType().Assembly == engine) return;
            for (Type t = component.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    Type type = f.FieldType;
                    if (!Serialised(f) || f.GetValue(component) != null || typeof(Object).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type)) continue;
                    if (type == typeof(string)) f.SetValue(component, "");
                    else if (type.IsArray) f.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                    else if (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) f.SetValue(component, Activator.CreateInstance(type));
                }
        }

        static object Copy(object value, Dictionary<object, object> map, bool all)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Object) return value;
            if (value is Delegate d)
            {
                if (d.Target is Object o && map.TryGetValue(o, out object target)) return Delegate.CreateDelegate(d.GetType(), target, d.Method);
                return d;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, all), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                map[value] = copy;
                foreach (object item in list) copy.Add(Copy(item, map, all));
                return copy;
            }
            object clone = RuntimeHelpers.GetUninitializedObject(value.GetType());
            // An object shared by two fields stays shared in the copy here; Unity gives each field
            // its own copy unless SerializeReference is used.
            map[value] = clone;
            for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields)) f.SetValue(clone, Copy(f.GetValue(value), map, all));
            return clone;
        }
    }
}
