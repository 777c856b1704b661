/*
 * Json.NET contract resolver that lets members of types from namespaces starting with "Zenvodor"
 * serialize and blocks all others.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
//---------
namespace Zenvodor.XQuestARPG1.Engine.Serializer
{
    public class IncludeIgnoreContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            //Fix for Android IL2CPP
            if (!member.DeclaringType.Namespace.StartsWith("Zenvodor"))
            {
                property.ShouldSerialize = instance => { return false; };
            }
            // Resetting Ignored undoes attribute-based ignores set by the base resolver, so only
            // ShouldSerialize decides.
            property.Ignored = false;
            return property;
        }
    }
}
