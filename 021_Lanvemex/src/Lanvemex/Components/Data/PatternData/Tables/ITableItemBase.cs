using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a read only table item.
    /// </summary>
    [CannotApplyEqualityOperator]
    public interface ITableItemBase : IDataContract, ILanvemexCloneable<ITableItemBase>, IComparable
    {
        /// <summary>
        /// Gets the key.
        /// </summary>
        Key16 Key { get; }

        /// <summary>
        /// Gets the main index.
        /// </summary>
        ushort MainIndex { get; }

        /// <summary>
        /// Gets the sub index of item, if no sub index exists zero is returned.
        /// </summary>
        ushort SubIndex { get; }

        /// <summary>
        /// Checks whether the item refers to an opcode (direct value) or an item.
        /// </summary>
        bool IsDirectValue { get; }

        /// <summary>
        /// Checks whether the item is a sub entity (true) or a main item (false)
        /// </summary>
        bool IsSubItem { get; }

        /// <summary>
        /// Gets the color.
        /// </summary>
        [NotNull]
        DataColor ItemColor { get; }

        /// <summary>
        /// Gets the description of the item.
        /// </summary>
        [NotNull]
        string Description { get; }

        /// <summary>
        /// Checks whether the item is readonly (true) or writeable (false).
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Checks whether the item is used (true) or not (false).
        /// </summary>
        bool IsUsed { get; }

        /// <summary>
        /// Checks whether the item is a favorite (true) or not (false).
        /// </summary>
        bool IsFavorite { get; }

        /// <summary>
        /// Checks whether the item can be overwritten (true) or not (false).
        /// </summary>
        bool IsOverwritable { get; }

        /// <summary>
        /// Checks whether the item is an automatic setting (true) or a manual setting (false).
        /// </summary>
        bool IsAutomatic { get; }

        /// <summary>
        /// Checks whether the item refers to a Sintral parameter (true) or not (false).
        /// </summary>
        bool IsSintral { get; }

        /// <summary>
        /// Gets the kind of the current table.
        /// </summary>
        TableKind Kind { get; }

        /// <summary>
        /// Creates a writeable table item.
        /// </summary>
        /// <returns>The writable table item.</returns>
        [NotNull]
        ITableItemBaseRw GetWriteable();

        /// <summary>
        /// Fills a table item with all values from this table item.
        /// </summary>
        /// <param name="item">The writable destination table item.</param>
        void CopyTo([NotNull] ITableItemBaseRw item);
    }
}
