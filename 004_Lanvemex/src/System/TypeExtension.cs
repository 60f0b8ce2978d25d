using System.Linq;
using System.Reflection;

namespace System
{
    /// <summary>
    /// Reflection look-ups of the public instance members that TraceExtension dumps.
    /// </summary>
    internal static class TypeExtension
    {
        private const BindingFlags PublicInstance = BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Public instance fields and properties, the inherited ones included.
        /// </summary>
        public static MemberInfo[] GetPublicPropertiesAndFields(this Type type)
        {
            return type.GetMembers(PublicInstance)
                       .Where(member => member.MemberType == MemberTypes.Field || member.MemberType == MemberTypes.Property)
                       .ToArray();
        }

        public static FieldInfo GetPublicFieldValue(this Type type, string name)
        {
            return type.GetField(name, PublicInstance);
        }

        public static PropertyInfo GetPublicPropertyValue(this Type type, string name)
        {
            return type.GetProperty(name, PublicInstance);
        }
    }
}
