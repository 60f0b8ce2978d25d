using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The errors the cycle item throws: an operation its state forbids, and a row that holds no
    /// value; each names the item's table kind.
    /// </summary>
    internal static class Core
    {
        public static Exception CorruptedOperation(TableKind itemType)
        {
            return new InvalidOperationException(itemType.ToString());
        }

        public static Exception InvalidReference(TableKind itemType, string message)
        {
            return new InvalidOperationException(itemType + ": " + message);
        }
    }
}
