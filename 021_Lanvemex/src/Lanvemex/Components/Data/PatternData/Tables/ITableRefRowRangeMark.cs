using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Row range mark Collection
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public interface ITableRefRowRangeMark : ITableRefBase<ITableItemRefRowRangeMark>
    {
        /// <summary>
        /// Returns the next free sub key of the specific row range mark (main) key.
        /// Every main row range mark key is represented with a range of max 100 sub keys.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>The next free sub key.</returns>
        Key16 GetNextFreeSubKey(Key16 mainKey);

        /// <summary>
        /// Returns the next free row range mark table item main key the table.
        /// Row range marks are used for important row ranges such as body, berna, mat knot, breast ...
        /// In FabricPieceVM for all main keys there are different ranges defined:
        /// - For body, sleeve and ... the keys are from - to
        /// - For icons the keys are from - to
        /// - For single mark the main keys are from - to
        /// - Unclassified use 11 - 24.
        /// If no key is free anymore, <see cref="Key16.Undefined"/> is returned.
        /// </summary>
        /// <returns>The key.</returns>
        Key16 GetNextFreeMainKey();
    }
}
