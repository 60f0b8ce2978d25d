using System;

namespace Lanvemex
{
    /// <summary>
    /// On an interface: DependencyInjectionFactory hands out one shared instance of its
    /// implementation instead of a new one per request.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, Inherited = false)]
    public sealed class SingletonAttribute : Attribute
    {
    }
}
