// Stand-in for Unity's UnityEngine.JsonUtility on Newtonsoft.Json: the fields Unity serializes (public ones and
// [SerializeField] ones, private ones of base classes too; no properties, delegates or object references),
// enums as numbers, and FromJsonOverwrite replacing lists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            DateParseHandling = DateParseHandling.None
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            if (typeof(Object).IsAssignableFrom(type)) throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + "'.");
            return JsonConvert.DeserializeObject(json, type, s_Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json) || objectToOverwrite == null) return;
            JsonConvert.PopulateObject(json, objectToOverwrite, s_Settings);
        }

        private sealed class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                var names = new HashSet<string>();
                var chain = new List<Type>();
                for (var t = objectType; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                {
                    chain.Insert(0, t);
                }
                foreach (var t in chain)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true))) continue;
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), true)) continue;
                        // Unity leaves out fields whose own class or struct type lacks
                        // [Serializable], and Dictionary fields; neither is checked here, so such
                        // fields are written and read through Newtonsoft's own contracts.
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                        if (names.Add(f.Name)) members.Add(f);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }

            // Objects are made by their parameterless (or all-optional) constructor, else without one.
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (objectType.IsClass && objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    var ctor = objectType.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(c => c.GetParameters().All(p => p.IsOptional));
                    contract.DefaultCreator = ctor != null
                        ? () => ctor.Invoke(ctor.GetParameters().Select(p => p.DefaultValue).ToArray())
                        : () => RuntimeHelpers.GetUninitializedObject(objectType);
                    contract.OverrideCreator = null;
                    contract.CreatorParameters.Clear();
                }
                return contract;
            }
        }
    }
}
