using System;

namespace Lanvemex.Resources
{
    /// <summary>
    /// On an enumeration member: the translation key of its display text and the key group it
    /// belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LocKeyAttribute : Attribute
    {
        public LocKeyAttribute(string key, string group)
        {
        }
    }
}
