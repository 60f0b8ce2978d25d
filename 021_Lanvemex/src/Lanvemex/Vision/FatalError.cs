using System;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The error that stops a load: the cycle item throws it for a key it can't split, with the
    /// fault and what it must be.
    /// </summary>
    internal static class FatalError
    {
        public static Exception Create(string message, string requirement)
        {
            return new InvalidOperationException(message + " " + requirement);
        }
    }
}
