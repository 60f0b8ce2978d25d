using System;

namespace Lanvemex
{
    /// <summary>
    /// Marks a class or member that may be called from any thread. It holds no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class ThreadSafeAttribute : Attribute
    {
    }
}
