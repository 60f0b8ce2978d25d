using System;

namespace Lanvemex.Components.UI
{
    /// <summary>Sets values on an object in a chain of calls, as the context menu commands build their references and commands.</summary>
    public static class FluentExtensions
    {
        /// <summary>Runs <paramref name="set"/> on <paramref name="item"/> and returns the item.</summary>
        public static T Set<T>(this T item, Action<T> set)
        {
            set(item);
            return item;
        }
    }
}
