using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Inserts and removes start commands in a state region. StateData, StartKeyOrId, Kind,
    /// RegionIndex, FromPos and Length describe the insert and must be set before InsertStart runs.
    /// With DoReplace false the insert is only calculated, so the row queries can be answered
    /// without changing the state. InsertKeys is consumed lazily, so a caller may enumerate only
    /// part of it, but the start command itself is yielded only when the first start command is.
    /// The doubling properties matter only while UseDoubling is set; UseInverseDoubling inverts the
    /// start colors and reinverts the resulting doubling colors. Errors is declared non-null, so
    /// callers may enumerate it without a null check. GetFirstAndLastRowOfInsertedStart writes its
    /// ref arguments for a start that was inserted earlier and returns whether it was found; on
    /// false, the values passed in should not be relied on. RemoveStart uses region index 0 when
    /// none is given.
    /// </summary>
    [Guid("E3B8E00B-2820-4F82-9B8C-C6A7F6B656EF")]
    public interface IReplaceStart
    {
        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        IStateDataBase StateData { get; set; }

        /// <summary>
        /// Gets or sets the start key or id.
        /// </summary>
        /// <value>
        /// The start key id.
        /// </value>
        UnionKeyOrId StartKeyOrId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether doubling should be used or not.
        /// </summary>
        bool UseDoubling { get; set; }

        /// <summary>
        /// Gets or sets the insert keys.
        /// the replace method uses an IEnumarable, so that the insert command can be processed partially or completely
        /// note that the start command is only be yielded if the first start command is yielded.
        /// </summary>
        /// <value>
        /// The insert key ids.
        /// </value>
        IEnumerable<Key16> InsertKeys { get; set; }

        /// <summary>
        /// Gets or sets the kind.
        /// </summary>
        /// <value>
        /// The kind.
        /// </value>
        StartKind Kind { get; set; }

        /// <summary>
        /// Gets or sets the index of the region.
        /// </summary>
        /// <value>
        /// The index of the region.
        /// </value>
        int RegionIndex { get; set; }

        /// <summary>
        /// Gets or sets the 1st dimension of the selection for insert.
        /// </summary>
        /// <value>
        /// From (in the 1st dimension).
        /// </value>
        int FromPos { get; set; }

        /// <summary>
        /// Gets or sets the complete length (in the 1st dimension) of the insert.
        /// </summary>
        /// <value>
        /// The length (in the 1st dimension).
        /// </value>
        int Length { get; set; }

        /// <summary>
        /// Gets or sets the doubling exceeds left.
        /// </summary>
        /// <value>
        /// The doubling exceeds left.
        /// </value>
        int DoublingExceedsLeft { get; set; }

        /// <summary>
        /// Gets or sets the doubling exceeds right.
        /// </summary>
        /// <value>
        /// The doubling exceeds right.
        /// </value>
        int DoublingExceedsRight { get; set; }

        /// <summary>
        /// Gets or sets the doubling key id.
        /// </summary>
        /// <value>
        /// The doubling key id.
        /// </value>
        UnionKeyOrId DoublingKeId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the insert and remove should be executed or just calculated.
        /// </summary>
        bool DoReplace { get; set; }

        /// <summary>
        /// Gets or sets the height of start telrozo.
        /// </summary>
        /// <value>
        /// The height of start telrozo.
        /// </value>
        int HeightOfStartTelrozo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to do doubling with inverted colors(of the start itself) and reinverted locations (resulting doubling colors).
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use inverse doubling]; otherwise, <c>false</c>.
        /// </value>
        bool UseInverseDoubling { get; set; }

        /// <summary>
        /// Gets or sets the shape to support the calc needs.
        /// </summary>
        Data.PatternData.Shape.ISingleShape SingleShape { get; set; }

        /// <summary>
        /// Removes the row ranges of the given kind for the given start.
        /// </summary>
        /// <param name="keKeyStart">The row range grouper KEs key start.</param>
        /// <param name="kind">The row range grouper kind.</param>
        /// <param name="regionIndex">Index of the region.</param>
        /// <returns></returns>
        bool RemoveStart(FKey16 keKeyStart, StartKind kind, int regionIndex = 0);

        /// <summary>
        /// Inserts a completely new start command into the selected sprinkle.
        /// </summary>
        void InsertStart();

        /// <summary>
        /// Gets the errors.
        /// </summary>
        [NotNull]
        IEnumerable<Infrastructure.IEvidenceMessageBase> Errors { get; }

        /// <summary>
        /// Queries the first and last controldata row index of a previously inserted start.
        /// </summary>
        /// <param name="keKeyStart">The key.</param>
        /// <param name="firstRow">The first row.</param>
        /// <param name="lastRow">The last row.</param>
        bool GetFirstAndLastRowOfInsertedStart(FKey16 keKeyStart, ref int firstRow, ref int lastRow);

        /// <summary>
        /// replaces the doubling execeeds
        /// </summary>
        /// <param name="insertKeys">The insert ke keys.</param>
        /// <param name="regionizedKe">The regionized ke.</param>
        /// <param name="is1x1">if set to <c>true</c> [is1x1].</param>
        /// <returns></returns>
        /// <summary>Sets the pattern the start is replaced in.</summary>
        void SetPattern(Data.PatternData.Pattern.IPatternData patternData);

        /// <summary>Gives the rows of the start element for a new form item; false where it has none.</summary>
        bool CalculateRpForNewFormItem(FKey16 keKeyStart, ref int startRow, ref int endRow);

        IEnumerable<Data.PatternData.State.ControlDataRange> GetMarkRowRangesToInsert(IList<Data.Key16> insertKeys, Data.PatternData.KnittingElement.IRegionizedKnittingElementData regionizedKe, bool is1x1);
    }


}
