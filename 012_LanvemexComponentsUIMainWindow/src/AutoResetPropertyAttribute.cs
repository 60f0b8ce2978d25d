using System;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Marks the lazily created command field behind a property. It holds no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class AutoResetPropertyAttribute : Attribute
    {
    }
}
