/*
 * Copies data between objects in three ways: by reflection over matching properties, by a
 * Newtonsoft JSON round trip into a new object, and by Newtonsoft populate into an existing
 * object. Populating reuses List and Dictionary instances already in the target and adds to them.
 * Populate can avoid that: it first serializes the source, reads the property names with
 * System.Text.Json, and clears the target's matching List<T> and Dictionary<K,V> values, so those
 * collections are replaced rather than merged. Reflection copies are shallow, so reference values
 * end up shared by source and destination.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace DalleVel
{
    public static class SRCopy
    {
        private static  bool IsNullableType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        /// <summary>
        /// Copies each non-null public source property value onto the destination property with the
        /// same name, if that property is writable; source properties with no namesake or a null
        /// value leave the destination untouched.
        /// </summary>
        public static void FromTo<T1, T2>(T1 sourceObject, T2 destination)
            where T1 : class
            where T2 : class
        {
            if (sourceObject == null || destination == null) { return; }

            var srcType = (sourceObject as object).GetType();
            var destType = destination.GetType();

            var destProperties = destType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
            var srcProperties = srcType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);

            foreach (PropertyInfo property in srcProperties)
            {
                object value = property.GetValue(sourceObject, null);

                if(value == null) { continue; }

                PropertyInfo property2 = destProperties.FirstOrDefault(x => x.Name == property.Name);

                if (property2 == null) { continue; }
                if (property2.CanWrite == false) { continue; }

                Type t = property2.PropertyType;
                // Only destination types whose direct base is Object, or Nullable<> types, are
                // assigned: string and int? pass, while int, enums, arrays, interfaces and classes
                // deriving from another class are skipped.
                if(t.BaseType!=typeof(Object) && !IsNullableType(t))
                {
                    continue;
                }

                property2.SetValue(destination, value, null);
            }
        }

        /// <summary>
        /// Serializes the source with default Newtonsoft settings and deserializes it as T2 with
        /// the shared deserializer settings, so properties match by JSON name rather than by
        /// declared type; a null source yields a fresh T2.
        /// </summary>
        public static T2 FromTo<T1, T2>(T1 sourceObject) 
            where T1 : class
            where T2 : class, new()
        {
            T2 destination = new T2();

            if(sourceObject!=null)
            {
                destination = JsonConvert.DeserializeObject<T2>(JsonConvert.SerializeObject(sourceObject), GarratroGlobals.JSON_DESERIALIZER_SETTINGS);
            }

            return destination;
        }

        /// <summary>
        /// Serializes src with default settings and populates dst from it, so lists already in dst
        /// keep their items and gain the source's items.
        /// </summary>
        public static void AppendTo<T1, T2>(T1 src, T2 dst)
        {
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(src), dst);
        }

        /// <summary>
        /// Returns a shallow copy of every read/write, non-indexer property that typeof(T) reports,
        /// public or not; private properties declared on base classes are not reported and keep
        /// their defaults. A null source gives a default-constructed T.
        /// </summary>
        public static T Ctor<T>(T source)
           where T : new()
        {
            T destination = new T();

            if (source == null)
            {
                return destination;
            }

            PropertyInfo[] properties = typeof(T).GetProperties(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            foreach (PropertyInfo property in properties)
            {
                if (!IsCopyable(property)) { continue; }

                var value = property.GetValue(source);

                property.SetValue(destination, value);
            }

            return destination;
        }

        /// <summary>
        /// Fills a new TBase with the properties declared by TDerived's direct base type, read from
        /// d; properties found only on TDerived are dropped.
        /// </summary>
        public static TBase Up<TBase, TDerived>(TDerived d)
            where TBase : new()
            where TDerived : TBase
        {
            TBase destination = new TBase();

            if (d == null)
            {
                return destination;
            }

            Type sourceType = typeof(TDerived);
            var s = sourceType.BaseType;

            PropertyInfo[] properties = s.GetProperties(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            foreach (PropertyInfo property in properties)
            {
                if (!IsCopyable(property)) { continue; }

                var value = property.GetValue(d);

                property.SetValue(destination, value);
            }

            return destination;
        }


        /// <summary>
        /// Creates a TDerived and fills only the properties TBase exposes, read from b; properties
        /// found only on TDerived keep what its constructor set.
        /// </summary>
        public static TDerived Down<TDerived, TBase>(TBase b)
            where TDerived : TBase, new()
        {
            TDerived destination = new TDerived();

            if (b == null)
            {
                return destination;
            }

            Type baseType = typeof(TBase);

            PropertyInfo[] properties = baseType.GetProperties(
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            foreach (PropertyInfo property in properties)
            {
                if (!IsCopyable(property)) { continue; }

                var value = property.GetValue(b);

                property.SetValue(destination, value);
            }

            return destination;
        }

        /// <summary>
        /// Only a plain property that can be both read and written is copied; indexers are skipped.
        /// </summary>
        private static bool IsCopyable(PropertyInfo property)
        {
            return property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0;
        }

        /// <summary>
        /// Wraps json as the value of key, so key "tags" with json "[1,2]" gives {"tags": [1,2]};
        /// an empty json string becomes an empty object.
        /// </summary>
        private static string WrapJson(string key, string json)
        {
            return "{\""+key+"\": " + (json == "" ? "{}" : json) + "}";
        }

        /// <summary>
        /// Populates only target's property named key, with default serializer settings, so an
        /// existing list under that key keeps its items.
        /// </summary>
        public static void PopulateJsonKey(dynamic target, string key, string json)
        {
            new Newtonsoft.Json.JsonSerializer().Populate(new StringReader(WrapJson(key, json)), target);
        }

        /// <summary>
        /// With shallowReplace false this merges like AppendTo, but with the shared serializer
        /// settings; with true, the target's collections that the source names are emptied first
        /// and then refilled by the populate.
        /// </summary>
        public static  void Populate(dynamic target, dynamic source, bool shallowReplace=true)
        {
            if (shallowReplace)
            {
                // This serialization uses the same global serializer settings as the populate below,
                // so only the property names that get written are cleared; a null source value
                // leaves the target's collection as it is.
                CheckObjectLists(target, JsonConvert.SerializeObject(source, GarratroGlobals.JSON_SERIALIZER_SETTING));
            }

            new Newtonsoft.Json.JsonSerializer().Populate(new StringReader(JsonConvert.SerializeObject(source, GarratroGlobals.JSON_SERIALIZER_SETTING)), target);
        }

        /// <summary>
        /// A null source returns the new T1 without populating it.
        /// </summary>
        public static T1 PopulateNew<T1>(dynamic source, bool shallowReplace = true) 
            where T1 : class, new()
        {
            T1 target = new T1();

            if (source != null)
            {
                Populate(target, source, shallowReplace);
            }

            return target;
        }

        /// <summary>
        /// Target arrives here as dynamic from Populate, so T binds to target's runtime type, and
        /// that type's properties are the ones looked up.
        /// </summary>
        private static void CheckObjectLists<T>(T target, string jsonSource)
            where T : class
        {
            CheckObject(target, jsonSource, typeof(T));
        }

        private static void CheckClearProperty<T>(T target, JsonProperty updatedProperty)
              where T : class
        {
            CheckClearProperty(target, updatedProperty, typeof(T));
        }

        /// <summary>
        /// A JSON array at the root means the source itself was a collection, so the target is
        /// cleared if it is a List or Dictionary. Otherwise only the top-level property names are
        /// checked, and nested collections are left alone.
        /// </summary>
        private static void CheckObject(dynamic target, string jsonSource, Type type)
        {
            JsonElement root = JsonDocument.Parse(jsonSource).RootElement;

            if (root.ValueKind == JsonValueKind.Array)
            {
                ConditionalClear(target);
            }

            EnumerateObject(target, root, type);   
        }


        private static void EnumerateObject(dynamic target, JsonElement element, Type type)
        {
            if (element.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty p in element.EnumerateObject())
                {
                    CheckClearProperty(target, p, type);
                }
            }
        }

        /// <summary>
        /// The generic definition must be List&lt;&gt; itself: List&lt;string&gt; passes, while a
        /// type deriving from List&lt;T&gt; or merely implementing IList does not.
        /// </summary>
        private static bool IsList(object o)
        {
            if (o == null) return false;
            return o is IList &&
                   o.GetType().IsGenericType &&
                   o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>));
        }

        /// <summary>
        /// The same test for Dictionary&lt;,&gt;: Dictionary&lt;string,int&gt; passes, while
        /// SortedDictionary or a subclass does not.
        /// </summary>
        private static bool IsDictionary(object o)
        {
            if (o == null) return false;
            return o is IDictionary &&
                   o.GetType().IsGenericType &&
                   o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(Dictionary<,>));
        }

        /// <summary>
        /// The JSON name is looked up as a case-sensitive C# property name, so a property renamed
        /// by serializer settings or attributes finds no match and is not cleared. Value-type
        /// properties are skipped because they hold no collection.
        /// </summary>
        private static  void CheckClearProperty(object target, JsonProperty updatedProperty, Type type)
        {
            PropertyInfo p = type.GetProperty(updatedProperty.Name);

            if (p == null) { return; }

            if (!p.PropertyType.IsValueType)
            {
                ConditionalClear(p.GetValue(target));
            }
        }

        // Hack to support list handling on merge instead of appending from source deserialization
        // Stock Merge will append to lists
        // Also, overwrite dictionaries too
        private static void ConditionalClear(dynamic value)
        {
            // Clear is bound at runtime on the concrete List or Dictionary; null and every other
            // value fail both tests and are left untouched.
            if (IsList(value))
            {
                value.Clear();
            }
            else if (IsDictionary(value))
            {
                value.Clear();
            }
        }
    }

}
