// Stand-in for the UnityEngine inspector and component attributes (read by Instantiate, the scene fill and AddComponent).
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    // AddComponent adds the required components first.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type required;
        public RequireComponent(Type requiredComponent) { required = requiredComponent; }
    }
}
