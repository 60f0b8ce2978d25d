using System;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Thrown where a value reaches a branch that has no case for it, as the take-down attributes
    /// throw it for a storage schema version they don't write.
    /// </summary>
    public class WrongIfElseValueException : Exception
    {
        public WrongIfElseValueException(string message)
            : base(message)
        {
        }

        /// <summary>The exception with its message formatted from the given values.</summary>
        public static WrongIfElseValueException New(string format, params object[] args)
        {
            return new WrongIfElseValueException(string.Format(format, args));
        }
    }
}
