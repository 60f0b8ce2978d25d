using System;

namespace Lanvemex
{
    /// <summary>
    /// The product's general exception: the Vision setup import throws it for a carrier key of an
    /// unknown side letter.
    /// </summary>
    public class LanvemexException : Exception
    {
        public LanvemexException()
        {
        }
    }
}
