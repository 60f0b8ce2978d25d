namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for color parameterization.
    /// </summary>
    public interface ITableItemColorParameterRw : ITableItemBaseRw
    {
        /// <summary>
        /// Gets or sets the item's name, whether it counts as changed, and whether it uses the yarn map.
        /// </summary>
        string Name { get; set; }

        bool IsDirty { get; set; }

        bool UseYarnMap { get; set; }

        #region Properties

        /// <summary>
        /// Gets or sets the 'CombineYarnCarrier' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        CombineYc? CombineYarnCarrier { get; set; }

        /// <summary>
        /// Gets or sets the 'SwingYarnCarrier' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        SwingYc? SwingYarnCarrier { get; set; }

        /// <summary>
        /// Gets or sets the 'FirstKnittingDirectionYarnCarrier' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        FirstKnittingDirection? FirstKnittingDirectionYarnCarrier { get; set; }

        /// <summary>
        /// Gets or sets the 'OptimizedYarnCarrier' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        bool? OptimizedYarnCarrier { get; set; }

        /// <summary>
        /// The 'KnittingElementKnitIn' value.
        /// </summary>
        /// <remarks>
        /// The identification value IDKNITIN is stored in the transaction as 2byte ID (UInt16) where the 5 lowest bits 
        /// are used to specify the index of the linked knitting element. The range of index numbers to ID knitting elements 
        /// used for feeding is 0...27 (0...11 from the mapping table YpiMapping mapped to nos. 0...27 and 12...25 (14) according
        /// to the customer specification KnittingElementKnitOutCustom). To map indexes to IDs, the enumeration KnittingElementKnitOut is used. 
        /// </remarks>
        /// <seealso cref="KnittingElementKnitOutCustom"/>
        UnionKeyOrId? KnittingElementKnitIn { get; set; }

        /// <summary>
        /// Gets or sets the 'KnittingElementKnitInRepetionWidth' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies whether a repetition is to be executed when using the knitting element KI.
        /// The maximum width is limited to the area between the corrected strip edges.
        /// The meaning of the bits in detail is as follows:
        /// Bit 0 – 2:
        /// Number of repetitions.
        /// Assigned values:
        /// 0: no repetition. 1...4: 1...4 repetitions.
        /// Bit 3 – 4:
        /// Reserved.
        /// Bit 5 – 7: Wrapping.
        /// Assigned values:
        /// 0: no wrapping.
        /// 1...2: maximum number of wraps per repetition.
        /// </remarks>
        byte? KnittingElementKnitInRepetionWidth { get; set; }

        /// <summary>
        /// The 'KnittingElementKnitInMoveRowOffset' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies the presetting for the kw position active when using the knitting element KI.
        /// The KI can be displaced in height by one row.
        /// </remarks>
        byte? KnittingElementKnitInMoveRowOffset { get; set; }

        /// <summary>
        /// The 'PriorityKnitIn' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Defines the highest priority with which the present knitting element KI is fed. This means that the KI knitting element 
        /// defined here is knitted at the edge when it is split.
        /// </remarks>
        byte? PriorityKnitIn { get; set; }

        /// <summary>
        /// Gets or sets the 'KnitInRowOffset' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        short? KnitInRowOffset { get; set; }

        /// <summary>
        /// Gets or sets the 'KnitInRowPlacement' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// The option KnitOutRowPlacement allows to identify whether the KI knitting course is to be knitted at the beginning 
        /// or at the end of the row or between the knitting course (yarn carrier). This information is critical to calculating 
        /// the size of the knitting element winding and to define the maximum winding.
        /// </remarks>
        KnittingRowPlacement? KnitInRowPlacement { get; set; }

        /// <summary>
        /// The 'KnittingElementBindingColorFieldBegin' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies whether the right binding is set at the beginning of a color field.		
        /// </remarks>
        UnionKeyOrId? KnittingElementBindingColorFieldBegin { get; set; }

        /// <summary>
        /// Gets or sets the 'BindingFieldBegin' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        TypeBindingFieldBeginAndEnd? BindingFieldBegin { get; set; }

        /// <summary>
        /// Gets or sets the 'KnotColumnOffsetKnitIn' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        short? KnotColumnOffsetKnitIn { get; set; }

        /// <summary>
        /// Gets or sets the 'CountColumnsUsedForKnitIn' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies how often a color field will be knitted in succession.
        /// 0, 1: The field is only knitted once.
        /// 2...16: The field is knitted 2..16 times in succession.
        /// </remarks>
        ushort? CountColumnsUsedForKnitIn { get; set; }

        /// <summary>
        /// Gets or sets the 'DirectionKnitOut' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        KnitOutDirection? DirectionKnitOut { get; set; }

        /// <summary>
        /// Gets or sets the 'KnitOutPosition' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        short? KnitOutPosition { get; set; }

        /// <summary>
        /// The 'KnittingElementKnitOut' value.
        /// </summary>
        /// <remarks>
        /// The identification value IDKNITOUT is stored in the transaction as 2byte ID (UInt16) where the 5 lowest bits 
        /// are used to specify the index of the linked knitting element. The range of index numbers to ID knitting elements 
        /// used for feeding is 12...24 (12) resp. 12...25 (14). To map indexes to IDs, an enumeration <see cref="KnittingElementKnitOutCustom"/> is used.
        /// eg.: OR 0x3e For 12 only possible weft thread guides.
        /// </remarks>
        UnionKeyOrId? KnittingElementKnitOut { get; set; }

        /// <summary>
        /// Gets or sets the 'KnittingElementKnitOutRepetionWidth' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies whether a repetition is to be executed when using the knitting element KO.
        /// The maximum width is limited to the area between the corrected strip edges.
        /// </remarks>
        byte? KnittingElementKnitOutRepetionWidth { get; set; }

        /// <summary>
        /// The 'KnittingElementKnitOutMoveRowOffset' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies the presetting for the kw position active when using the knitting element KO. Like the knitting element KI, 
        /// the KI can also be displaced in height by 1 row. If higher during KI, it must also be higher during KO.
        /// </remarks>
        byte? KnittingElementKnitOutMoveRowOffset { get; set; }

        /// <summary>
        /// The 'PriorityKnitOut' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Defines the highest priority with which the present knitting element KO is fed. This means that the KO knitting element
        /// defined here is knitted at the edge when it is split for an optimized edge withdrawal.
        /// </remarks>
        byte? PriorityKnitOut { get; set; }

        /// <summary>
        /// Gets or sets the 'KnitOutRowOffset' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        short? KnitOutRowOffset { get; set; }

        /// <summary>
        /// Gets or sets the 'KnitOutRowPlacement' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// The option KnitOutRowPlacement allows to identify whether the KI knitting course is to be knitted at the beginning 
        /// or at the end of the row or between the knitting course (yarn carrier). This information is critical to calculating 
        /// the size of the knitting element winding and to define the maximum winding.
        /// </remarks>
        KnittingRowPlacement? KnitOutRowPlacement { get; set; }

        /// <summary>
        /// The 'KnittingElementBindingColorFieldEnd' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies whether the right binding is set at the end of a color field.		
        /// </remarks>
        UnionKeyOrId? KnittingElementBindingColorFieldEnd { get; set; }

        /// <summary>
        /// Gets or sets the 'BindingFieldEnd' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        TypeBindingFieldBeginAndEnd? BindingFieldEnd { get; set; }

        /// <summary>
        /// Gets or sets the 'KnotColumnOffsetKnitOut' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        short? KnotColumnOffsetKnitOut { get; set; }

        /// <summary>
        /// Gets or sets the 'CountRowsNotUsedForKnitOut' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Number of rows in which a color field is not used after the last section.
        /// </remarks>
        ushort? CountRowsNotUsedForKnitOut { get; set; }

        /// <summary>
        /// Gets or sets the 'BindingLeft' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        BindingType? BindingLeft { get; set; }

        /// <summary>
        /// Gets or sets the 'BindingRight' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        BindingType? BindingRight { get; set; }

        /// <summary>
        /// Gets or sets the 'BindingDirectionLeft' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        DirectionBinding? BindingDirectionLeft { get; set; }

        /// <summary>
        /// Gets or sets the 'BindingDirectionRight' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        DirectionBinding? BindingDirectionRight { get; set; }

        /// <summary>
        /// The 'KnittingElementBindingLeftSide' value.
        /// </summary>
        /// <remarks>
        /// The identification value IKNITINGELEMENTIDBLS is stored in the transaction as 2byte ID (UInt16) where the 5 lowest bits 
        /// are used to specify the index of the linked knitting element. The range of index numbers to ID knitting elements 
        /// used for feeding is 12...24 (12) and 12...25 (14). To map indexes to IDs, the enumeration KnittingElementKnitOut is used,
        /// The values 0x21-0x25 are only allowed with the cs70.
        /// eg.: OR 0x1f For 12 possible knitting elements: 0 and 12 ... 23.
        /// </remarks>
        UnionKeyOrId? KnittingElementBindingLeftSide { get; set; }

        /// <summary>
        /// The 'KnittingElementBindingRightSide' value.
        /// </summary>
        /// <remarks>
        /// The identification value KnittingElementBindingColorFieldEnd is stored in the transaction as 2byte ID (UInt16) where the 5 lowest bits 
        /// are used to specify the index of the linked knitting element. The range of index numbers to ID knitting elements 
        /// used for feeding is 12...24 (12) and 12...25 (14). To map indexes to IDs, the enumeration KnittingElementKnitOut is used, 
        /// The values 0x21-0x25 are only allowed with the cs70.
        /// eg.: OR 0x1f For 12 possible knitting elements: 0 and 12 ... 23.
        /// </remarks>
        UnionKeyOrId? KnittingElementBindingRightSide { get; set; }

        /// <summary>
        /// Gets or sets the 'StepBorderLeft' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Set scope in which a color field is used before it is completely knitted.
        /// </remarks>
        byte? StepBorderLeft { get; set; }

        /// <summary>
        /// Gets or sets the 'StepBorderRight' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Set scope in which a color field is used before it is completely knitted.
        /// </remarks>
        byte? StepBorderRight { get; set; }

        /// <summary>
        /// The 'KnittingElementBorderCorrectingLeft' value.
        /// </summary>
        /// <remarks>
        /// The identification value KnittingElementBorderCorrectingLeft is stored in the transaction as 2byte ID (UInt16) 
        /// where the 5 lowest bits are used to specify the index of the linked knitting element. The range of index numbers 
        /// to ID knitting elements used for feeding is 12...24 (12) and 12...25 (14). To map indexes to IDs, the enumeration 
        /// KnittingElementKnitOut is used, the values 0x21-0x25 are only allowed with the cs70. The KnittingElementBorderCorrectingLeftShortening
        /// bit controlls, if the seam is in the interior of the knit.
        ///	eg.: OR 0x1f For 12 possible knitting elements: 0 and 12 ... 23.
        ///</remarks>
        UnionKeyOrId? KnittingElementBorderCorrectingLeft { get; set; }

        /// <summary>
        /// The 'IsKnittingElementBorderCorrectingLeftShortening' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// If set: Correction is done for shortening at the border.
        /// If not set: Correction is done for length stabilization at the border by keeping the density constant. 
        /// (Eg. if a seam is done, the interior of the knit gets tight to stay the same width).
        ///</remarks>
        bool IsKnittingElementBorderCorrectingLeftShortening { get; set; }

        /// <summary>
        /// The 'KnittingElementBorderCorrectingRight' value.
        /// </summary>
        /// <remarks>
        /// The identification value idIDControlBorderCorRight is stored in the transaction as 2byte ID (UInt16) where the 5 lowest bits 
        /// are used to specify the index of the linked knitting element. . The range of index numbers to ID knitting elements 
        /// used for feeding is 12...24 (12) and 12...25 (14). To map indexes to IDs, the enumeration KnittingElementKnitOut is used, 
        /// the values 0x21-0x25 are only allowed with the cs70. The KnittingElementBorderCorrectingLeftShortening bit controlls, 
        /// if the seam is in the interior of the knit.
        /// eg.: OR 0x1f For 12 possible knitting elements: 0 and 12 ... 23.
        /// </remarks>
        UnionKeyOrId? KnittingElementBorderCorrectingRight { get; set; }

        /// <summary>
        /// The 'IsKnittingElementBorderCorrectingRightShortening' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// If set: Correction is done for shortening at the border.
        /// If not set: Correction is done for length stabilization at the border by keeping the density constant. 
        /// (Eg. if a seam is done, the interior of the knit gets tight to stay the same width).
        /// </remarks>
        bool IsKnittingElementBorderCorrectingRightShortening { get; set; }

        /// <summary>
        /// Gets or sets the 'ClampSetting' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// </remarks>
        Clamp? ClampSetting { get; set; }

        /// <summary>
        /// Gets or sets the 'ClampRowOffset' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specifies the number of knitting courses in which the clamp opening (LS1) may be raised before a pattern section 
        /// with color parameterization begins (offset to the first row).
        /// </remarks>
        ushort? ClampRowOffset { get; set; }

        /// <summary>
        /// Gets or sets the 'ClampOpenSetting' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// </remarks>
        ClampOpen? ClampOpenSetting { get; set; }

        /// <summary>
        /// Gets or sets the 'ClampOpenRowOffset' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        ushort? ClampOpenRowOffset { get; set; }

        /// <summary>
        /// Gets or sets the 'BorderPosSetting' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        BorderPos? BorderPosSetting { get; set; }

        /// <summary>
        /// Gets or sets the 'BorderPosNeedleOffset' value.
        /// </summary>
        /// <remarks>
        /// If null, this value is not specified.
        /// Specify a stitch width respectively the number of stitches by which the line boundaries should be moved. 
        /// Maximum value: 60. If the value = BorderPospOS, the number of stitches is relative to the middle of the strip.
        /// </remarks>
        short? BorderPosNeedleOffset { get; set; }

        /// <summary>
        /// Gets or sets the 'YarnCarrierInSystem' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        YcInSystem? YarnCarrierInSystem { get; set; }

        /// <summary>
        /// Gets or sets the 'MultiGaugeSetting' value.
        /// </summary>
        /// <remarks>If null, this value is not specified.</remarks>
        Multigauge? MultiGaugeSetting { get; set; }

        /// <summary>
        /// Gets or sets the index of the table entry of type <see cref="ITableItemPlating"/>.
        /// </summary>
        Key16? YpiIndex { get; set; }

        #endregion
    }
}
