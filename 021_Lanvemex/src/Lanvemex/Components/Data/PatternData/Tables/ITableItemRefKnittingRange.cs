using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Dynamic;
using System.Xml.Serialization;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefKnittingRange : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
#pragma warning disable 1591

    #region Methods

    /// <summary>
    /// Returns the clone typed as this interface rather than as ITableItemRefBase.
    /// </summary>
    [NotNull]
    ITableItemRefKnittingRange LanvemexClone();

    #endregion
    #region Properties

    [NotNull]
    DataColor ItemColor { get; set; }

    int Index { get; set; }

    /// <summary>
    /// Only the getter is marked not null, so callers may read Description without a null check.
    /// </summary>
    string Description { [NotNull] get; set; }
    int Factor { get; set; }
    UnionKeyOrId FillId { get; set; }
    /// <summary>
    /// Height can come from a measurement key, a formula key, a stitch count or a linear height in
    /// cm; each is nullable, so each may be unset.
    /// </summary>
    Key16? HeightByMeasurementKey { get; set; }
    Key16? HeightByFormulaKey { get; set; }
    int? HeightInStitches { get; set; }
    KnittingRangeEnd? KnittingRangeEnd { get; set; }
    bool IsRoundedOnTours { get; set; }
    double? LinearHeightInCm { get; set; }
    Key16 StitchDensityKey { get; set; }
    Key16 StitchLengthFrontKey { get; set; }
    Key16 StitchLengthRearKey { get; set; }
    Key16 YarnColorKey { get; set; }
    Key16 AdditionalYarnColor1Key { get; set; }
    Key16 AdditionalYarnColor2Key { get; set; }
    Key16 AdditionalYarnColor3Key { get; set; }

    /// <summary>
    /// Excluded from XML serialization, so this array is not written or read through XmlSerializer;
    /// it is declared not null.
    /// </summary>
    [XmlIgnore]
    [NotNull]
    IControlDataBaseRw[] ControlData { get; set; }

    // The knitting range business of the grading view sets these on a new sub range (taken over
    // from its main range); they keep the value set and are not saved.
    Guid UniqueId { get; set; }
    Key16? StartSyringeId { get; set; }
    Key16? EndSyringeId { get; set; }
    Key16 YarnId { get; set; }
    Key16 YarnCarrierId { get; set; }
    Key16 TakeDownId { get; set; }
    Key16 SpeedId { get; set; }

    #endregion
#pragma warning restore 1591
    event EventHandler<EventArgs<TableItemRefKnittingRangeProperties>> TableItemChanged;
}
