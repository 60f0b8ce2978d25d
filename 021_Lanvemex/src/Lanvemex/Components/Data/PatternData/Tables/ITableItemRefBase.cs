using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefBase : IDataContractRef, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        #region Constraints

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        Key16 Key { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is used.
        /// </summary>
        bool IsUsed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the item is used for save.
        /// </summary>
        bool IsUsedForSave { get; set; }

        /// <summary>
        /// Gets the kind of the table.
        /// </summary>
        TableKind Kind { get; }

        /// <summary>
        /// Gets a value indicating whether it is a bare table item.
        /// </summary>
        bool IsBare { get; }

        /// <summary>
        /// Gets the table.
        /// </summary>
        [CanBeNull]
        ITableRefBase Table { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Indicated whether <see cref="other"/> is equal to this <see cref="ITableItemRefBase" />.
        /// </summary>
        /// <param name="other">The item to check.</param>
        /// <returns>True if items are considered to be equal.</returns>
        bool IsEqual(ITableItemRefBase other);

        /// <summary>
        /// Indicates whether an ITableItemRefBase instance can be written to item.
        /// </summary>
        /// <param name="item">The instance that shall be copied to.</param>
        /// <returns>True if the current object can be copied to item.</returns>
        bool CanCopyTo([NotNull] ITableItemRefBase item);

        /// <summary>
        /// Copies the current object to the item.
        /// </summary>
        /// <param name="item">The destination object.</param>
        /// <param name="withKey">Indicates whether the key is copied as well.</param>
        void CopyTo([NotNull] ITableItemRefBase item, bool withKey);

        #endregion
    }
}
