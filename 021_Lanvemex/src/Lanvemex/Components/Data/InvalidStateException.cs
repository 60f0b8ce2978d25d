using System;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Thrown where data that must be there is missing or inconsistent (a fabric piece or shape line
    /// key a calculation relies on).
    /// </summary>
    public class InvalidStateException : InvalidOperationException
    {
        public InvalidStateException(string message) : base(message)
        {
        }
    }
}
