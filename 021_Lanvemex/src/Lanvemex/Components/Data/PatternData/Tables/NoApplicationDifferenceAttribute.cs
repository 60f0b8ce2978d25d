using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Marks a reference table whose content is the same in every application (the readable
    /// tables carry it: background images, cycle, stitch length, take-down). Nothing reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class NoApplicationDifferenceAttribute : Attribute
    {
    }
}
