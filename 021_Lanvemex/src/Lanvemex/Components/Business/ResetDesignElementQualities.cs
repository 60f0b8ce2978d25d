using System;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The design elements a fabric piece's reset takes off its marks.
    /// </summary>
    [Flags]
    internal enum ResetDesignElementQualities
    {
        None = 0,
        InnerSeamDesignElement = 1,
    }
}
