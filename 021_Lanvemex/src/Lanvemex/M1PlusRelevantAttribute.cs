using System;

namespace Lanvemex
{
    /// <summary>
    /// Only enumerations can carry this marker, and it holds no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class M1PlusRelevantAttribute : Attribute
    {
        public M1PlusRelevantAttribute()
        {
        }
    }
}
