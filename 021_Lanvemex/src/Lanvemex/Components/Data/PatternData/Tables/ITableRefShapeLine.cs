using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    #region Interfaces

    /// <summary>
    /// A collection of shape line reference table items.
    /// </summary>
    public interface ITableRefShapeLine : ITableRefBase<ITableItemRefShapeLine>
    {
        /// <summary>
        /// Determines whether the reference table contains a sub shape line item for a specified key.
        /// </summary>
        /// <remarks>
        /// Implicitly the shape line function 'Beh' will contain sub shape line items (e.g. items with key 1051 and 1052).
        /// This can be used to check if the item is a main or a sub main item.
        /// </remarks>
        /// <param name="key">The key.</param>
        /// <returns>Yes / No</returns>
        bool HasSubItems(Key16 key);

        /// <summary>
        /// Gets a new line item of the table (<c>CreateItem</c>), which a template (setter 53) fills
        /// and then adds; each read gives a new one.
        /// </summary>
        ITableItemRefShapeLine ShapeLineSegmentRel { get; }

        /// <summary>
        /// Determines whether the reference table contains a sub shape line item for a specified item.
        /// </summary>
        /// <remarks>
        /// Implicitly the shape line function 'Beh' will contain sub shape line items (e.g. items with key 1051 and 1052).
        /// This can be used to check if the item is a main or a sub main item.
        /// </remarks>
        /// <param name="item">The item.</param>
        /// <returns>Yes / No</returns>
        bool HasSubItems([NotNull] ITableItemRefShapeLine item);

        /// <summary>
        /// Will return the main line for a shape line (basically any sub line of type 1051, 1052, etc).
        /// </summary>
        /// <param name="subLine">The subline.</param>
        /// <returns>The according main line.</returns>
        [CanBeNull]
        ITableItemRefShapeLine GetMainLine(ITableItemRefShapeLine subLine);

        #region Methods

        /// <summary>
        /// Gets the next free main key for shape lines.
        /// If no key is available <see cref="Key16.Undefined"/> will be returned.
        /// </summary>
        /// <returns>The new key.</returns>
        Key16 GetFreeMainKey();

        /// <summary>
        /// Gets the next free main keys for shape lines, e.g. 2 pieces.
        /// </summary>
        /// <param name="key1">The firs main key.</param>
        /// <param name="key2">The second main key.</param>
        /// <returns>True if two free keys are available otherwise false.</returns>
        bool GetFreeMainKeys(out Key16 key1, out Key16 key2);

        /// <summary>
        /// Gets the next free sub key for shape lines for a main item.
        /// <exception cref="LanvemexException">Exception is thrown if main item is no main shape line!</exception>
        /// If no key is available <see cref="Key16.Undefined"/> will be returned.
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <returns>The new key (e.g. main key = 1001 sub key is 1011).</returns>
        Key16 GetFreeSubKey(Key16 mainKey);

        /// <summary>
        /// Gets the next free sub keys for shape lines, e.g. 2 pieces
        /// </summary>
        /// <param name="mainKey">The main key.</param>
        /// <param name="key1">The firs free key.</param>
        /// <param name="key2">The second free key.</param>
        /// <returns>True if two free keys are available, otherwise false.</returns>
        bool GetFreeSubKeys(Key16 mainKey, out Key16 key1, out Key16 key2);

        /// <summary>
        /// Find out if a shape line has widening and its information.
        /// </summary>
        /// <param name="shapeLineKey">The key of the shape line which has to be tested for widening information.</param>
        /// <param name="wideningKey">The widening key.</param>
        /// <param name="shapeFlags">The shape flags.</param>
        /// <param name="wideningWidth">The widening width.</param>
        /// <param name="isMultiStepWidening">Yes / No</param>
        /// <param name="subShapeLine">The special flag "BMS" shape line.</param>
        /// <returns>True if shape line is a widening item, otherwise false.</returns>
        bool FindWideningInformation(Key16 shapeLineKey, ref FKey16 wideningKey, ref ShapeFlags shapeFlags, ref ushort wideningWidth, ref bool isMultiStepWidening, out ITableItemRefShapeLine subShapeLine);


        /// <summary>
        /// Whether the line type is a top or bottom line of a shape (a bind off).
        /// </summary>
        bool isTypTB(Shape.ShapeMainLineType mainLineType);

        /// <summary>
        /// The key of the table's last main line, empty without one.
        /// </summary>
        Key16 GetLastMainLine();

        /// <summary>
        /// Releases the line group of the given number (the shape line business's ungrouping):
        /// the table is marked changed.
        /// </summary>
        void Unlock(ushort lineGroup);
        #endregion Methods
    }

    #endregion Interfaces
}
