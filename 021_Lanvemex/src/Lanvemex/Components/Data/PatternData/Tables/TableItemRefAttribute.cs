using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Marks a class as a table item of a reference table (the shape mark item carries it).
    /// Nothing of the tree reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class TableItemRefAttribute : Attribute
    {
    }
}
