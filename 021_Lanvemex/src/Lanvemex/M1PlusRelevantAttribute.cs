using System;

namespace Lanvemex
{
    /// <summary>
    /// Only enumerations and their members can carry this marker, and it holds no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field)]
    public sealed class M1PlusRelevantAttribute : Attribute
    {
        public M1PlusRelevantAttribute()
        {
        }
    }
}
