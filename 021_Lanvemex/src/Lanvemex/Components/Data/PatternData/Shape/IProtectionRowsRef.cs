using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// These are the protection row settings. They hold one knitting element or needle action for use
/// with the comb and another for use without it.
/// </summary>
public interface IProtectionRowsRef : IDataContractRef
{
    /// <summary>
    /// CopyTo requires a non-null target.
    /// </summary>
    void CopyTo([NotNull] IProtectionRowsRef target);

    /// <summary>
    /// Gets or sets the protection rows knitting element used with comb.
    /// </summary>
    UnionKeyOrId WithCombKnittingElementOrNeedleAction { get; set; }

    /// <summary>
    /// Gets or sets the protection rows knitting element used without comb.
    /// </summary>
    UnionKeyOrId WithoutCombKnittingElementOrNeedleAction { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [exists one or more times].
    /// </summary>
    bool IsUsed { get; set; }

    /// <summary>
    /// Occurs when a protection rows setting changes.
    /// </summary>
    event System.EventHandler<System.EventArgs<ProtectionRowsRefProperties>> Changed;

    /// <summary>
    /// The template 83's values; kept as set.
    /// </summary>
    bool ActiveState { get; set; }

    int TurnProtectionKindKey { get; set; }

    int TurnProtectionKind2Key { get; set; }

    /// <summary>
    /// The template 84's values; kept as set.
    /// </summary>
    bool ProtectTop { get; set; }

    string UseSeamAllowanceTop { get; set; }

    string UseWholeSeamAllowanceTop { get; set; }

    /// <summary>
    /// The template 134's values; kept as set.
    /// </summary>
    bool IsEnabled { get; set; }

    int RowCount { get; set; }

    int RowOffset { get; set; }

    /// <summary>
    /// Whether the rows are inherited, their discriminating characteristic and exception flag (a
    /// template's, setter 27); each keeps what is set.
    /// </summary>
    bool Inherit { get; set; }

    int DiscriminatingCharacteristic { get; set; }

    int ConsiderExceptionFlag { get; set; }

    /// <summary>
    /// Whether the seam allowance rows are valid and their shape ids (a template's, setter 75); each
    /// keeps what is set.
    /// </summary>
    bool IsValid { get; set; }

    string ShapeID1 { get; set; }

    string ShapeID2 { get; set; }

    /// <summary>
    /// The entity and layer a template (setter 51) gives the protection rows; each keeps what is set.
    /// </summary>
    int EntityId { get; set; }

    string LayerName { get; set; }

    /// <summary>
    /// The start and end rows a template (setter 73) gives the protection rows; each keeps what is
    /// set.
    /// </summary>
    global::Lanvemex.Components.Data.PatternData.UnionKeyOrId StartRow { get; set; }

    global::Lanvemex.Components.Data.PatternData.UnionKeyOrId EndRow { get; set; }

    /// <summary>
    /// The grading points a template (setter 50) gives the protection rows; each keeps what is set.
    /// </summary>
    string GradingPoint { get; set; }

    string SecondGradingPoint { get; set; }
}
