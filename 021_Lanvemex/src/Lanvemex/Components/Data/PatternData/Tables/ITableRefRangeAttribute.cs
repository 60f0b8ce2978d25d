using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// Range area Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefRangeAttribute : ITableRefBase<ITableItemRefRangeAttribute>
    {
        /// <summary>
        /// Returns the next free MainKey.
        /// In FabricPieceFilling only the key numbers 1 - 25 are allowed.
        /// If no key is free anymore, <see cref="Key16.Undefined"/> is returned.
        /// </summary>
        /// <returns>The next free main key.</returns>
        Key16 GetNextFreeMainKey();

        /// <summary>
        /// Returns the next free SubKey.
        /// The main key determines the range of allowed SubKeys (First is 1-25 and second is 26-50).
        /// MainKey is showing the Type (First/Last) and the SubKey is the number in this Type.
        /// KnittingRangeNo (SubKey) for first is 1 - 25 and last is 26 - 50
        /// If no key is free anymore, <see cref="Key16.Undefined"/> is returned.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>The next free sub key.</returns>
        Key16 GetNextFreeSubKey(Key16 mainKey);
    }

    #endregion Interfaces
}
