// Stand-in for the Unity engine: serialized fields, used to copy a hierarchy and to fill an asset from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Serialization
    {
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>
        /// Public or [SerializeField] instance fields of a serializable type, as Unity saves them.
        /// </summary>
        internal static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var cached)) return cached;
            var fields = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool marked = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    if (marked && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && IsSerializable(f.FieldType)) fields.Add(f);
                }
            }
            return fieldCache[type] = fields.ToArray();
        }

        private static bool IsSerializable(Type t)
        {
            // Any struct passes here, unlike Unity, which serializes a custom struct only when it
            // is marked Serializable.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return IsSerializable(t.GetElementType());
            // Nested lists and arrays of arrays pass this recursion here; Unity does not serialize
            // them.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static object NewInstance(Type t) =>
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);

        #region copy
        /// <summary>
        /// New objects and new component instances first, then the serialized fields, with references
        /// into the copied hierarchy pointing at the copies.
        /// </summary>
        internal static GameObject CloneHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var copy = CopyObjects(source, map);
            foreach (var pair in map.ToArray())
            {
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            }
            return copy;
        }

        private static GameObject CopyObjects(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform, false)
            {
                tag = source.tag,
                layer = source.layer,
                selfActive = source.selfActive,
                isAsset = false
            };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rect) ((RectTransform)go.transform).sizeDelta = rect.sizeDelta;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyObjects(child.gameObject, map);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            foreach (var f in Fields(source.GetType())) f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map));
        }

        private static object CopyValue(object value, Type type, Dictionary<object, object> map)
        {
            // A null plain-class field stays null here, and a struct is returned whole, so
            // references inside it are not remapped to the copies; Unity fills a null serializable
            // class field with a new instance and remaps references inside structs too.
            if (value == null || type.IsValueType || value is string) return value;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (type.IsArray)
            {
                var source = (Array)value;
                var copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), type.GetElementType(), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in list) copy.Add(CopyValue(item, type.GetGenericArguments()[0], map));
                return copy;
            }
            // The copy takes the value's runtime type here; Unity rebuilds a plain serializable
            // class as the field's declared type.
            var instance = NewInstance(value.GetType());
            CopyFields(value, instance, map);
            return instance;
        }
        #endregion

        #region JSON
        /// <summary>
        /// Sets each serialized field that the JSON object names; the others keep their values.
        /// </summary>
        internal static void Fill(object target, JsonElement json)
        {
            foreach (var f in Fields(target.GetType()))
            {
                if (json.TryGetProperty(f.Name, out var value)) f.SetValue(target, FromJson(value, f.FieldType));
            }
        }

        private static object FromJson(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText();
            if (type.IsEnum) return Enum.Parse(type, json.GetRawText().Trim('"'));
            if (type.IsPrimitive) return Convert.ChangeType(json.ValueKind == JsonValueKind.String ? json.GetString() : json.GetRawText(), type, System.Globalization.CultureInfo.InvariantCulture);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = json.EnumerateArray().Select(e => FromJson(e, elementType)).ToList();
                if (!type.IsArray)
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (var item in items) list.Add(item);
                    return list;
                }
                var array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            var instance = NewInstance(type);
            Fill(instance, json);
            return instance;
        }
        #endregion
    }
}
