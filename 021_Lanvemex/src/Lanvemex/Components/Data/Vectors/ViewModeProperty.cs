using System;

namespace Lanvemex.Components.Data.Vectors
{

    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    [Flags]
    public enum ViewModeProperty
    {
        /// <summary>
        /// Power-of-two flags, so layers can be combined; for example Background with
        /// MiddleHorizontal gives 5.
        /// </summary>
        Undefined = 0, // default

        Background = 1,
        Foreground = 2,
        MiddleHorizontal = 4,
    }
}
