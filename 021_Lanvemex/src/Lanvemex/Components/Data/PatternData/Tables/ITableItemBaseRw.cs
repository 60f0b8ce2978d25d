using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a table item.
    /// </summary>
    [CannotApplyEqualityOperator]
    public interface ITableItemBaseRw : IDataContract, ILanvemexCloneable<ITableItemBaseRw>
    {
        /// <summary>
        /// Gets this item as read only.
        /// </summary>
        /// <returns>The read only item.</returns>
        ITableItemBase AsReadOnly();

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        Key16 Key { get; set; }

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
        /// Gets or sets the color.
        /// </summary>
        DataColor ItemColor { get; set; }

        /// <summary>
        /// Gets or sets the description of the item.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Indicates whether the item is readonly.
        /// </summary>
        bool IsReadOnly { get; set; }

        /// <summary>
        /// Checks whether the item is used (true) or not (false).
        /// </summary>
        bool IsUsed { get; set; }

        /// <summary>
        /// Checks whether the item is a favorite (true) or not (false).
        /// </summary>
        bool IsFavorite { get; set; }

        /// <summary>
        /// Checks whether the item can be overwritten (true) or not (false).
        /// </summary>
        bool IsOverwritable { get; set; }

        /// <summary>
        /// Checks whether the item is an automatic setting (true) or a manual setting (false).
        /// </summary>
        bool IsAutomatic { get; set; }

        /// <summary>
        /// Checks whether the item refers to a Sintral parameter (true) or not (false).
        /// </summary>
        bool IsSintral { get; set; }

        /// <summary>
        /// Gets the kind of the current table.
        /// </summary>
        TableKind Kind { get; }

        /// <summary>
        /// Fills a table item with all values from this table item.
        /// </summary>
        /// <param name="item">The writable destination table item.</param>
        void CopyTo(ITableItemBaseRw item);
    }
}
