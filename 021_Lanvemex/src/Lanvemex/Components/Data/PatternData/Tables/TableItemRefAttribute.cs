using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Marks a class as a table item of a reference table (the shape mark item carries it).
    /// Nothing reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class TableItemRefAttribute : Attribute
    {
    }
}
