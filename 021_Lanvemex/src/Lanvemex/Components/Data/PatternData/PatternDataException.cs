using System;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The failure of a pattern's data item asked to write a version it has no layout for (the
    /// yarn to colour assignment item). Declared nowhere in the tree: a plain exception with its
    /// message.
    /// </summary>
    public sealed class PatternDataException : Exception
    {
        public PatternDataException(string message) : base(message)
        {
        }
    }
}
