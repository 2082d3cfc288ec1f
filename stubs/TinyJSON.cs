/*
 * Stand-in for TinyJSON, which no package registry serves: Load parses with Newtonsoft.Json, and Make
 * decodes into a type by the names its DecodeAlias attributes give, skipping members marked Exclude.
 * Keys are matched without regard to case, which covers the all-lowercase aliases.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace TinyJSON
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DecodeAlias : Attribute
    {
        public string[] Names { get; }

        public DecodeAlias(params string[] names)
        {
            Names = names;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class Exclude : Attribute
    {
    }

    public static class JSON
    {
        public static Variant Load(string json) => new Variant(JToken.Parse(json));
    }

    public class Variant
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new AliasResolver() });

        private readonly JToken token;

        internal Variant(JToken token)
        {
            this.token = token;
        }

        public T Make<T>() => token.ToObject<T>(Serializer);

        private class AliasResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Ignored |= member.GetCustomAttribute<Exclude>() != null;
                DecodeAlias alias = member.GetCustomAttribute<DecodeAlias>();
                if (alias != null) property.PropertyName = alias.Names[0];
                return property;
            }
        }
    }
}
