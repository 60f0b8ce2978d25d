using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The argument check the default dimensioning templates (104, 105) begin with: the shape they
    /// fill must be the one they were written for.
    /// </summary>
    internal static class Arguments
    {
        internal static void RequireEqual<T>(T value, T expected)
        {
            if (!EqualityComparer<T>.Default.Equals(value, expected))
            {
                throw new ArgumentException("Expected " + expected + ", got " + value + ".");
            }
        }
    }

    /// <summary>
    /// The shape ids the templates are written for. D02 is the empty id,
    /// which a new shape carries until the template manager sets its id after the templates.
    /// </summary>
    internal static class ShapeIds
    {
        internal static readonly Guid D02 = Guid.Empty;
    }

    internal static class StringConstants
    {
        internal const string GuidZeroBraces = "{00000000-0000-0000-0000-000000000000}";
    }
}
