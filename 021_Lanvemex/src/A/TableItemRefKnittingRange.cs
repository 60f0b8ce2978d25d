/*
 * Holds the settings of one knitting range table entry: yarn color keys, fill id, height in
 * stitches, centimetres, by measurement or by formula, stitch density and lengths, range end kind,
 * color, index, description and control data. A setter ignores a value equal to the stored one;
 * otherwise it passes old and new value to ZA, stores the value, calls cap?.SetModified() and
 * raises TableItemChanged. Process replays a recorded change by pushing the task's old or new
 * value back through the same setter. Save writes schema version 2 XML with default values left
 * out. Load reads versions 1 and 2, mostly into the backing fields so that loading raises no
 * change events. QC, CopyTo and UC copy the saved values, cloning control data item by item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using Lanvemex.Vision;

namespace A
{
    /// <summary>
    /// Table entry of kind KnittingRangeType; the base class FJD supplies Key, the base properties
    /// and the base Save/Load that this class nests under a child element.
    /// </summary>
    internal sealed class TableItemRefKnittingRange : FJD, ITableItemRefKnittingRange
    {
        /// <summary>
        /// Version value for which Save writes nothing and returns null.
        /// </summary>
        private const int NotSaved = 0;
        /// <summary>
        /// Older schema with single-letter attribute names; only Load understands it, and Save
        /// throws NotSupportedException when asked for it.
        /// </summary>
        private const int SchemaVersion1 = 1;
        /// <summary>
        /// Current schema; the only version Save writes and the one Load reads with the t and m
        /// attribute names.
        /// </summary>
        private const int SchemaVersion2 = 2;

        #region Events
        /// <summary>
        /// Backing store for TableItemChanged; the event accessors below only forward subscriptions
        /// to it, and OnTableItemChanged is the single place that fires it.
        /// </summary>
        private readonly WeakEvent _tableItemChanged = new WeakEvent();

        /// <summary>
        /// Raised with the identifier of the changed property after the new value is already
        /// stored, so a handler that reads the property sees the new value.
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefKnittingRangeProperties>> TableItemChanged
        {
            add { _tableItemChanged.Add(value); }
            remove { _tableItemChanged.Remove(value); }
        }
        #endregion Events

        /// <summary>
        /// The owner goes to the base class unchanged; QC passes null here for a detached clone.
        /// </summary>
        public TableItemRefKnittingRange(TableRefCollectionBase owner) : base(owner) { }

        public override TableKind Kind { get => TableKind.KnittingRangeType; }


        /// <summary>
        /// Applies one recorded change: Undo assigns the task's OldValue, any other ProcessType
        /// assigns its NewValue, always through the public setter.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Base properties are handled first; a task whose Property is not a
            // TableItemRefKnittingRangeProperties value is left entirely to the base class.
            base.Process(dataTaskRef, processType);
            if (dataTaskRef.Property is TableItemRefKnittingRangeProperties prop)
            {
                switch (prop)
                {
                    case TableItemRefKnittingRangeProperties.ItemColor:
                        // Each cast must match the property's type (DataColor here, Key16 for yarn
                        // keys and so on); a task created with another type argument throws
                        // InvalidCastException. Because the setter is used, the assignment is
                        // dropped when the value equals the stored one, and otherwise ZA,
                        // SetModified and TableItemChanged run again.
                        ItemColor = processType == ProcessType.Undo ? ((IDataTaskRef<DataColor>)dataTaskRef).OldValue : ((IDataTaskRef<DataColor>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.YarnColorKey:
                        YarnColorKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.FillId:
                        FillId = processType == ProcessType.Undo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.Index:
                        Index = processType == ProcessType.Undo ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.Description:
                        Description = processType == ProcessType.Undo ? ((IDataTaskRef<string>)dataTaskRef).OldValue : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.IsRoundedOnTours:
                        IsRoundedOnTours = processType == ProcessType.Undo ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.Factor:
                        Factor = processType == ProcessType.Undo ? ((IDataTaskRef<int>)dataTaskRef).OldValue : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.HeightInStitches:
                        HeightInStitches = processType == ProcessType.Undo ? ((IDataTaskRef<int?>)dataTaskRef).OldValue : ((IDataTaskRef<int?>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.LinearHeightInCm:
                        LinearHeightInCm = processType == ProcessType.Undo ? ((IDataTaskRef<double?>)dataTaskRef).OldValue : ((IDataTaskRef<double?>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.HeightByMeasurementKey:
                        HeightByMeasurementKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.HeightByFormulaKey:
                        HeightByFormulaKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16?>)dataTaskRef).OldValue : ((IDataTaskRef<Key16?>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.StitchDensityKey:
                        StitchDensityKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.StitchLengthFrontKey:
                        StitchLengthFrontKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.StitchLengthRearKey:
                        StitchLengthRearKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.KnittingRangeEnd:
                        KnittingRangeEnd = processType == ProcessType.Undo ? ((IDataTaskRef<KnittingRangeEnd?>)dataTaskRef).OldValue : ((IDataTaskRef<KnittingRangeEnd?>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.AdditionalYarnColor1Key:
                        AdditionalYarnColor1Key = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.AdditionalYarnColor2Key:
                        AdditionalYarnColor2Key = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.AdditionalYarnColor3Key:
                        AdditionalYarnColor3Key = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefKnittingRangeProperties.ControlData:
                        // Restores the array reference held by the task, so the control data
                        // objects come back as that same array instance rather than as copies.
                        ControlData = processType == ProcessType.Undo ? ((IDataTaskRef<IControlDataBaseRw[]>)dataTaskRef).OldValue : ((IDataTaskRef<IControlDataBaseRw[]>)dataTaskRef).NewValue;
                        break;
                    default:
                        // Reached for an enum value not listed above, so a new property added to
                        // the enum needs its own case here or undo and redo of it will throw.
                        throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
                }
            }
        }

        #region properties
        /// <summary>
        /// Starts as DataColor.Empty; GC replaces Empty with a color derived from Key, and Save
        /// leaves the m7 attribute out while the color is Empty.
        /// </summary>
        private DataColor _itemColor = DataColor.Empty;
        /// <summary> item color </summary>
        public DataColor ItemColor
        {
            get => _itemColor;
            set
            {
                if (_itemColor != value)
                {
                    // The old value is passed before the field is overwritten; swapping these two
                    // lines would hand ZA the new value twice.
                    this.ZA(_itemColor, value, TableItemRefKnittingRangeProperties.ItemColor);
                    _itemColor = value;

                    // Skipped when cap is null, for example on a clone created by QC with no
                    // owner; the event below is still raised.
                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.ItemColor);
                }
            }
        }


        /// <summary>
        /// Key16 is a value type (it is used as Key16?), so this starts as default(Key16); Save
        /// writes the key only when its Key member is not 0.
        /// </summary>
        private Key16 _yarnColorKey;
        /// <summary> reference key for the yarn color</summary>
        public Key16 YarnColorKey
        {
            get => _yarnColorKey;
            set
            {
                // Only the Key member is compared: a value with the same Key but other differing
                // members is not stored and raises no event.
                if (_yarnColorKey.Key != value.Key)
                {
                    this.ZA(_yarnColorKey, value, TableItemRefKnittingRangeProperties.YarnColorKey);
                    _yarnColorKey = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.YarnColorKey);
                }
            }
        }

        /// <summary>
        /// Starts as null; Save writes m9 only for a non-empty string, so null and "" both reload
        /// as an unset description.
        /// </summary>
        private string _description;
        /// <summary> description of the range </summary>
        public string Description
        {
            get => _description;
            set
            {
                // String inequality compares content, so assigning an equal string held in a
                // different instance is ignored.
                if (_description != value)
                {
                    this.ZA(_description, value, TableItemRefKnittingRangeProperties.Description);
                    _description = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.Description);
                }
            }
        }

        /// <summary>
        /// Save leaves t1 out when FillId equals new UnionKeyOrId(0), so that value and a missing
        /// attribute load the same way.
        /// </summary>
        private UnionKeyOrId _fillId;
        /// <summary> Id of this color range </summary>
        public UnionKeyOrId FillId
        {
            get => _fillId;
            set
            {
                // Uses UnionKeyOrId's own inequality operator, unlike the Key-only comparison of
                // the Key16 properties.
                if (_fillId != value)
                {
                    this.ZA(_fillId, value, TableItemRefKnittingRangeProperties.FillId);
                    _fillId = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.FillId);
                }
            }
        }

        /// <summary>
        /// Saved as m8 only when not 0; schema version 1 has no attribute for it and derives it
        /// from Key at the end of Load.
        /// </summary>
        private int _index;
        /// <summary> index of the range </summary>
        public int Index
        {
            get => _index;
            set
            {
                if (_index != value)
                {
                    this.ZA(_index, value, TableItemRefKnittingRangeProperties.Index);
                    _index = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.Index);
                }
            }
        }

        /// <summary>
        /// Written as t2 only when true, so false and a missing attribute are the same on reload.
        /// </summary>
        private bool _isRoundedOnTours;
        /// <summary> a flag whether the range should be rounded on tours </summary>
        public bool IsRoundedOnTours
        {
            get => _isRoundedOnTours;
            set
            {
                if (_isRoundedOnTours != value)
                {
                    this.ZA(_isRoundedOnTours, value, TableItemRefKnittingRangeProperties.IsRoundedOnTours);
                    _isRoundedOnTours = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.IsRoundedOnTours);
                }
            }
        }

        /// <summary>
        /// Starts at int.MaxValue rather than 0; Save writes any non-zero Factor, so an untouched
        /// instance saves t3 as 2147483647.
        /// </summary>
        private int _factor = int.MaxValue;
        /// <summary> factor to compute the height </summary>
        public int Factor
        {
            get => _factor;
            set
            {
                if (_factor != value)
                {
                    this.ZA(_factor, value, TableItemRefKnittingRangeProperties.Factor);
                    _factor = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.Factor);
                }
            }
        }

        /// <summary>
        /// Null means no height in stitches; nullable inequality treats null and null as equal and
        /// null and 5 as different, and Save writes t4 only when a value is present.
        /// </summary>
        private int? _heightInStitches;
        /// <summary> for dynamic range this integer will not be used </summary>
        public int? HeightInStitches
        {
            get => _heightInStitches;
            set
            {
                if (_heightInStitches != value)
                {
                    this.ZA(_heightInStitches, value, TableItemRefKnittingRangeProperties.HeightInStitches);
                    _heightInStitches = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.HeightInStitches);
                }
            }
        }

        /// <summary>
        /// Compared with nullable double inequality, which is exact: 1.0 and 1.0000001 count as
        /// different, and a stored NaN never equals a new NaN.
        /// </summary>
        private double? _linearHeightInCm;
        /// <summary> for dynamic range this value will not be used </summary>
        public double? LinearHeightInCm
        {
            get => _linearHeightInCm;
            set
            {
                if (_linearHeightInCm != value)
                {
                    this.ZA(_linearHeightInCm, value, TableItemRefKnittingRangeProperties.LinearHeightInCm);
                    _linearHeightInCm = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.LinearHeightInCm);
                }
            }
        }

        /// <summary>
        /// Nullable Equals treats two nulls as equal and otherwise compares the whole Key16, not
        /// only its Key member as the non-nullable key setters do.
        /// </summary>
        private Key16? _heightByMeasurementKey;
        /// <summary> for non-dynamic range this value is not used </summary>
        public Key16? HeightByMeasurementKey
        {
            get => _heightByMeasurementKey;
            set
            {
                if (!_heightByMeasurementKey.Equals(value))
                {
                    this.ZA(_heightByMeasurementKey, value, TableItemRefKnittingRangeProperties.HeightByMeasurementKey);
                    _heightByMeasurementKey = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.HeightByMeasurementKey);
                }
            }
        }

        /// <summary>
        /// Saved as m6 in schema version 2; in version 1 the single H attribute fills both this key
        /// and HeightByMeasurementKey.
        /// </summary>
        private Key16? _heightByFormulaKey;
        /// <summary> reference key of the formula for the height </summary>
        public Key16? HeightByFormulaKey
        {
            get => _heightByFormulaKey;
            set
            {
                if (!_heightByFormulaKey.Equals(value))
                {
                    this.ZA(_heightByFormulaKey, value, TableItemRefKnittingRangeProperties.HeightByFormulaKey);
                    _heightByFormulaKey = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.HeightByFormulaKey);
                }
            }
        }

        /// <summary>
        /// Same Key-only comparison as YarnColorKey; saved as t7 (D in version 1) when Key is not
        /// 0.
        /// </summary>
        private Key16 _stitchDensityKey;
        /// <summary> the id of the stitch density </summary>
        public Key16 StitchDensityKey
        {
            get => _stitchDensityKey;
            set
            {
                if (_stitchDensityKey.Key != value.Key)
                {
                    this.ZA(_stitchDensityKey, value, TableItemRefKnittingRangeProperties.StitchDensityKey);
                    _stitchDensityKey = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.StitchDensityKey);
                }
            }
        }



        /// <summary>
        /// Saved as t8 (T in version 1) when Key is not 0.
        /// </summary>
        private Key16 _stitchLengthFrontKey;
        /// <summary> the id of the front stitch length </summary>
        public Key16 StitchLengthFrontKey
        {
            get => _stitchLengthFrontKey;
            set
            {
                if (_stitchLengthFrontKey.Key != value.Key)
                {
                    this.ZA(_stitchLengthFrontKey, value, TableItemRefKnittingRangeProperties.StitchLengthFrontKey);
                    _stitchLengthFrontKey = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.StitchLengthFrontKey);
                }
            }
        }



        /// <summary>
        /// Saved as t9 (E in version 1) when Key is not 0.
        /// </summary>
        private Key16 _stitchLengthRearKey;
        /// <summary> the id of the rear stitch length </summary>
        public Key16 StitchLengthRearKey
        {
            get => _stitchLengthRearKey;
            set
            {
                if (_stitchLengthRearKey.Key != value.Key)
                {
                    this.ZA(_stitchLengthRearKey, value, TableItemRefKnittingRangeProperties.StitchLengthRearKey);
                    _stitchLengthRearKey = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.StitchLengthRearKey);
                }
            }
        }
        /// <summary>
        /// Null means no range end kind; Save writes the enum name as m2 only when a value is set.
        /// </summary>
        private KnittingRangeEnd? _knittingRangeEnd;
        /// <summary> dynamic or static range </summary>
        public KnittingRangeEnd? KnittingRangeEnd
        {
            get => _knittingRangeEnd;
            set
            {
                var value1= _knittingRangeEnd;
                var value2= value;
                // Compares enum names as text: Static against Dynamic differs, null against null
                // is equal, and null against any value differs.
                if (value1?.ToString() != value2?.ToString())
                {
                    this.ZA(_knittingRangeEnd, value, TableItemRefKnittingRangeProperties.KnittingRangeEnd);
                    _knittingRangeEnd = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.KnittingRangeEnd);
                }
            }
        }
        /// <summary>
        /// Saved as m3 in both schema versions when Key is not 0; m4 and m5 below work the same
        /// way.
        /// </summary>
        private Key16 _additionalYarnColor1Key;
        /// <summary> Reference key of the first additional yarn colour </summary>
        public Key16 AdditionalYarnColor1Key
        {
            get => _additionalYarnColor1Key;
            set
            {
                if (_additionalYarnColor1Key.Key != value.Key)
                {
                    this.ZA(_additionalYarnColor1Key, value, TableItemRefKnittingRangeProperties.AdditionalYarnColor1Key);
                    _additionalYarnColor1Key = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.AdditionalYarnColor1Key);
                }
            }
        }

        private Key16 _additionalYarnColor2Key;
        /// <summary> Reference key of the second additional yarn colour </summary>
        public Key16 AdditionalYarnColor2Key
        {
            get => _additionalYarnColor2Key;
            set
            {
                if (_additionalYarnColor2Key.Key != value.Key)
                {
                    this.ZA(_additionalYarnColor2Key, value, TableItemRefKnittingRangeProperties.AdditionalYarnColor2Key);
                    _additionalYarnColor2Key = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.AdditionalYarnColor2Key);
                }
            }
        }


        private Key16 _additionalYarnColor3Key;
        /// <summary> Reference key of the third additional yarn colour </summary>
        public Key16 AdditionalYarnColor3Key
        {
            get => _additionalYarnColor3Key;
            set
            {
                if (_additionalYarnColor3Key.Key != value.Key)
                {
                    this.ZA(_additionalYarnColor3Key, value, TableItemRefKnittingRangeProperties.AdditionalYarnColor3Key);
                    _additionalYarnColor3Key = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.AdditionalYarnColor3Key);
                }
            }
        }

        /// <summary>
        /// Starts as an empty array so Save and UC can enumerate it without a null check.
        /// </summary>
        private IControlDataBaseRw[] _controlData = new IControlDataBaseRw[0];
        /// <summary> collection of control data </summary>
        public IControlDataBaseRw[] ControlData 
        { 
            get => _controlData;
            set
            {
                // Reference comparison: a new array with the same elements counts as a change,
                // while changing an element inside the current array does not reach this setter.
                if(_controlData != value)
                {
                    this.ZA(_controlData, value, TableItemRefKnittingRangeProperties.ControlData);
                    _controlData = value;

                    cap?.SetModified();
                    OnTableItemChanged(TableItemRefKnittingRangeProperties.ControlData);
                }
            }
        }

        /// <summary> values the knitting range business hands from a main range to its first sub range (not saved) </summary>
        public Guid UniqueId { get; set; }
        /// <summary>
        /// Like UniqueId these are plain auto-properties: no ZA call, no SetModified, no event, and
        /// UC does not copy them, so a QC clone starts with their defaults.
        /// </summary>
        public Key16? StartSyringeId { get; set; }
        public Key16? EndSyringeId { get; set; }
        public Key16 YarnId { get; set; }
        public Key16 YarnCarrierId { get; set; }
        public Key16 TakeDownId { get; set; }
        public Key16 SpeedId { get; set; }
        #endregion properties

        #region Save
        /// <summary>
        /// Member names are used verbatim as XML attribute and element names via ToString and are
        /// matched back with a case-sensitive Enum.TryParse, so renaming a member changes the file
        /// format.
        /// </summary>
        private enum XmlName : int
        {
            /// <summary>
            /// The t0 to t9 names are the schema version 2 attributes for yarn color, fill id,
            /// rounding flag, factor, the stitch and centimetre heights, measurement key and the
            /// three stitch keys.
            /// </summary>
            t0 = 0,
            /// <summary>
            /// The single letters Y, K, R, F, S, L, H, D, T and E are the schema version 1 names
            /// for those same values.
            /// </summary>
            Y = 1,
            t1 = 2,
            K = 3,
            t2 = 4,
            R = 5,
            t3 = 6,
            F = 7,
            t4 = 8,
            S = 9,
            t5 = 10,
            L = 11,
            t6 = 12,
            H = 13,
            t7 = 14,
            D = 15,
            t8 = 16,
            T = 17,
            t9 = 18,
            E = 19,
            /// <summary>
            /// m0 and m1 are accepted and ignored in version 1; m2 to m5 are read in both versions,
            /// and m6 to m9 are only read in version 2.
            /// </summary>
            m0 = 20,
            m1 = 21,
            m2 = 22,
            m3 = 23,
            m4 = 24,
            m5 = 25,
            m6 = 26,
            m7 = 27,
            m8 = 28,
            m9 = 29,
            n0 = 30,
            b = 31,
            /// <summary>
            /// Name of the child element that groups the saved control data items.
            /// </summary>
            pb = 32,
            /// <summary>
            /// Used both as the version attribute on the item node and as the name of the child
            /// element that holds the base class data.
            /// </summary>
            v = 33,
        }
        #endregion Save

        #region overrides / other functions
        /// <summary>
        /// Writes this entry's attributes onto targetNode and appends the control data and base
        /// data as child elements; the node is returned to the caller.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version comes from the storage schema for UOV.KnittingRangeTable, not from this
            // object, so the caller chooses which format is written.
            int version = schema.GetVersion(UOV.KnittingRangeTable);
            switch (version)
            {
                case NotSaved:
                    // Nothing is written at all, not even the base data, and the caller receives
                    // null instead of targetNode.
                    return null;

                case SchemaVersion2:
                    {
                        // The version attribute is written first so Load can choose the matching
                        // branch.
                        targetNode.SetAttributeValue(XmlName.v.ToString(), version);

                        // Each value is written only when it differs from its default, so a
                        // missing attribute on reload leaves the field as it is.
                        if (YarnColorKey.Key != 0)
                            targetNode.SetAttributeValue(XmlName.t0.ToString(), YarnColorKey);

                        if (!FillId.Equals(new UnionKeyOrId(0)))
                            targetNode.SetAttributeValue(XmlName.t1.ToString(), FillId);

                        if (IsRoundedOnTours)
                            targetNode.SetAttributeValue(XmlName.t2.ToString(), IsRoundedOnTours);

                        if (Factor != 0)
                            targetNode.SetAttributeValue(XmlName.t3.ToString(), Factor);

                        if (HeightInStitches.HasValue)
                            targetNode.SetAttributeValue(XmlName.t4.ToString(), HeightInStitches);

                        if (LinearHeightInCm.HasValue)
                            targetNode.SetAttributeValue(XmlName.t5.ToString(), LinearHeightInCm);

                        if (HeightByMeasurementKey.HasValue)
                            targetNode.SetAttributeValue(XmlName.t6.ToString(), HeightByMeasurementKey.Value);

                        if (StitchDensityKey.Key != 0)
                            targetNode.SetAttributeValue(XmlName.t7.ToString(), StitchDensityKey);

                        if (StitchLengthFrontKey.Key != 0)
                            targetNode.SetAttributeValue(XmlName.t8.ToString(), StitchLengthFrontKey);

                        if (StitchLengthRearKey.Key != 0)
                            targetNode.SetAttributeValue(XmlName.t9.ToString(), StitchLengthRearKey);

                        // The enum is written by its name, which Load turns back into the value
                        // with Enum.TryParse.
                        if (KnittingRangeEnd.HasValue)
                            targetNode.SetAttributeValue(XmlName.m2.ToString(), KnittingRangeEnd.Value);

                        if (AdditionalYarnColor1Key.Key != 0)
                            targetNode.SetAttributeValue(XmlName.m3.ToString(), AdditionalYarnColor1Key);

                        if (AdditionalYarnColor2Key.Key != 0)
                            targetNode.SetAttributeValue(XmlName.m4.ToString(), AdditionalYarnColor2Key);

                        if (AdditionalYarnColor3Key.Key != 0)
                            targetNode.SetAttributeValue(XmlName.m5.ToString(), AdditionalYarnColor3Key);

                        if (HeightByFormulaKey.HasValue)
                            targetNode.SetAttributeValue(XmlName.m6.ToString(), HeightByFormulaKey.Value);

                        // Stored as a hex string from ToHex; Load reads it back with
                        // DataColor.Parse.
                        if (ItemColor != DataColor.Empty)
                            targetNode.SetAttributeValue(XmlName.m7.ToString(), ItemColor.ToHex());

                        if (Index != 0)
                            targetNode.SetAttributeValue(XmlName.m8.ToString(), Index);

                        if (!string.IsNullOrEmpty(Description))
                            targetNode.SetAttributeValue(XmlName.m9.ToString(), Description);

                        var data = new XElement(XmlName.pb.ToString());
                        // Going through a set means an item that appears twice in the array is
                        // written only once.
                        foreach (var item in ControlData.ToHashSet())
                        {
                            // Each item writes itself into an element named after its Kind; Load
                            // turns that name back into a ControlDataKind to recreate the item.
                            data.Add(item.Save(schema, new XElement(item.Kind.ToString())));
                        }
                        // An empty pb element is not added, so an entry without control data
                        // produces no pb child and Load keeps its current array.
                        if (data.IsEmpty == false)
                        {
                            targetNode.Add(data);
                        }
                        break;
                    }
                default:
                    // Version 1 also ends here: it can be loaded but never written.
                    throw new NotSupportedException(GetType().Name + ": Save() not implemented for " + version);
            }
            // Only reached for version 2; the base class data goes into its own child element
            // named v, which Load passes to base.Load.
            targetNode.Add(base.Save(schema, new XElement(XmlName.v.ToString())));
            return targetNode;
        }

        /// <summary>
        /// Fills this entry from a node written in schema version 1 or 2 and returns false for a
        /// missing or unknown version or a fatal parse error; other bad values are logged and
        /// skipped.
        /// </summary>
        public override bool Load(XElement node)
        {
            // A missing attribute gives null; an attribute that is not an integer makes the
            // explicit conversion throw FormatException instead of returning false.
            int? version = (int?)node.Attribute(XmlName.v.ToString());
            if (version.HasValue == false)
            {
                // Logged without halting, and the entry is left unchanged.
                node.Name.ToString().Log(node.Name.LocalName, ErrorType.DataError, halt: false);
                return false;
            }
            switch (version.Value)
            {
                // Version 1: single-letter attributes, plus designation, color and description
                // taken from a v child element instead of base.Load.
                case SchemaVersion1:
                    {
                        foreach (var attribute in node.Attributes())
                        {
                            // An attribute whose name is not an XmlName member is logged as
                            // unknown and the rest of the node is still read.
                            if (!Enum.TryParse(attribute.Name.ToString(), out XmlName attributeName))
                            {
                                node.Name.ToString().Log(attribute.Name.ToString(), WarningType.UnknownElement);
                                continue;
                            }
                            switch (attributeName)
                            {
                                case XmlName.m0:
                                case XmlName.m1:
                                case XmlName.v:
                                    break;
                                case XmlName.Y:
                                    // Parsing directly into the field means a failed TryParse
                                    // still overwrites the field with whatever its out value is;
                                    // for F, a failed int.TryParse sets _factor to 0 and for R it
                                    // sets false.
                                    if (!Key16.TryParse(attribute.Value, out _yarnColorKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.K:
                                    if (!UnionKeyOrId.TryParse(attribute.Value, out _fillId))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.R:
                                    if (!bool.TryParse(attribute.Value, out _isRoundedOnTours))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.F:
                                    if (!int.TryParse(attribute.Value, out _factor))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.S:
                                    // Parsed into a local first, so a bad value such as "abc" logs
                                    // a warning and keeps the previous height.
                                    if (!int.TryParse(attribute.Value, out int heightInStitches))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        _heightInStitches = heightInStitches;
                                    break;
                                case XmlName.L:
                                    // Invariant culture with NumberStyles.Float: "12.5" gives 12.5
                                    // on any machine, while "12,5" fails. The value is then
                                    // assigned through the setter, so unlike S it raises
                                    // TableItemChanged.
                                    if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double linearHeightInCm))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        LinearHeightInCm = linearHeightInCm;
                                    break;
                                case XmlName.H:
                                    if (!Key16.TryParse(attribute.Value, out Key16 heightKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                    {
                                        // Version 1 has one height key, so both the measurement
                                        // key and the formula key receive it, through their
                                        // setters.
                                        HeightByMeasurementKey = heightKey;
                                        HeightByFormulaKey = heightKey;
                                    }
                                    break;
                                case XmlName.D:
                                    if (!Key16.TryParse(attribute.Value, out _stitchDensityKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.T:
                                    if (!Key16.TryParse(attribute.Value, out _stitchLengthFrontKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.E:
                                    if (!Key16.TryParse(attribute.Value, out _stitchLengthRearKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m2:
                                    // Enum.TryParse also accepts numeric text and numbers without
                                    // a defined name, so "7" parses even when no member has that
                                    // value.
                                    if (!Enum.TryParse(attribute.Value, out KnittingRangeEnd knittingRangeEnd))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                    {
                                        _knittingRangeEnd = knittingRangeEnd;
                                        // Folds the parsed value into the two kinds this class
                                        // keeps: Static stays Static, while Dynamic and Sleeve
                                        // both become Dynamic.
                                        switch (_knittingRangeEnd.Value.ToString())
                                        {
                                            case nameof(Lanvemex.Components.Data.PatternData.Tables.KnittingRangeEnd.Static):
                                                _knittingRangeEnd = Lanvemex.Components.Data.PatternData.Tables.KnittingRangeEnd.Static;
                                                break;
                                            case nameof(Lanvemex.Components.Data.PatternData.Tables.KnittingRangeEnd.Dynamic):
                                            case nameof(Lanvemex.Components.Data.PatternData.Tables.KnittingRangeEnd.Sleeve):
                                                _knittingRangeEnd = Lanvemex.Components.Data.PatternData.Tables.KnittingRangeEnd.Dynamic;
                                                break;
                                            default:
                                                // Any other value, for example one parsed from
                                                // numeric text, is logged but remains stored in
                                                // _knittingRangeEnd.
                                                node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                                break;
                                        }
                                    }
                                    break;
                                case XmlName.m3:
                                    if (!Key16.TryParse(attribute.Value, out _additionalYarnColor1Key))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m4:
                                    if (!Key16.TryParse(attribute.Value, out _additionalYarnColor2Key))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m5:
                                    if (!Key16.TryParse(attribute.Value, out _additionalYarnColor3Key))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                default:
                                    // Reached for XmlName members that version 1 does not use, for
                                    // example a t0 attribute, which is logged as unknown and
                                    // ignored.
                                    node.Name.ToString().Log(attributeName.ToString(), WarningType.UnknownElement);
                                    break;
                            }
                        }
                        // Only a child element named v is read; children with other names are
                        // logged and skipped.
                        foreach (var childNode in node.Elements())
                        {
                            if (!Enum.TryParse(childNode.Name.ToString(), out XmlName elementName))
                            {
                                node.Name.ToString().Log(childNode.Name.ToString(), WarningType.UnknownElement);
                                continue;
                            }
                            if (elementName != XmlName.v)
                            {
                                node.Name.ToString().Log(elementName.ToString(), WarningType.UnknownElement);
                                continue;
                            }
                            // Attributes of the v child other than the three below are ignored
                            // without a log entry.
                            foreach (var attribute in childNode.Attributes())
                            {
                                switch (attribute.Name.ToString())
                                {
                                    case "designation":
                                        // A bad designation stops the whole load with false, while
                                        // the values already read from the attributes stay in
                                        // place.
                                        if (!Key16.TryParse(attribute.Value, out Key16 key))
                                        {
                                            node.Name.ToString().Log(elementName, ErrorType.DataError, halt: false);
                                            return false;
                                        }
                                        // Assigned through the base Key property; the index at the
                                        // end of this branch is derived from this key.
                                        Key = key;
                                        break;
                                    case "ii_color":
                                        // DataColor.Parse reports bad input by throwing, so the
                                        // exception is caught and logged and the load continues
                                        // with the previous color.
                                        try
                                        {
                                            _itemColor = DataColor.Parse(attribute.Value);
                                        }
                                        catch (Exception ex)
                                        {
                                            node.Name.ToString().Log(elementName, ErrorType.DataError, attribute.Value + "\r\nType Error:" + typeof(DataColor) + "\r\n" + ex.Message, halt: false);
                                        }
                                        break;
                                    case "float_description":
                                        // Assigned through the setter, unlike version 2 which
                                        // writes _description directly.
                                        Description = attribute.Value;
                                        break;
                                }
                            }
                        }
                        // Version 1 keeps the index inside the key: the sub number becomes _index
                        // and the table key output is discarded. If the key cannot be split,
                        // _index is unchanged.
                        if (Key.GetKnittingRangeTypeMainAndSubNumber(out ushort tableKey, out ushort index))
                        {
                            _index = index;
                        }
                        break;
                    }

                // Version 2: the attributes written by Save, a pb element with control data and a
                // v element with the base data.
                case SchemaVersion2:
                    {
                        foreach (var attribute in node.Attributes())
                        {
                            if (!Enum.TryParse(attribute.Name.ToString(), out XmlName attributeName))
                            {
                                node.Name.ToString().Log(attribute.Name.ToString(), WarningType.UnknownElement);
                                continue;
                            }
                            switch (attributeName)
                            {
                                case XmlName.v:
                                    break;
                                case XmlName.t0:
                                    // Same direct out-to-field parsing as in version 1; a failed
                                    // int or bool parse for t3 or t2 leaves 0 or false in the
                                    // field.
                                    if (!Key16.TryParse(attribute.Value, out _yarnColorKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.t1:
                                    if (!UnionKeyOrId.TryParse(attribute.Value, out _fillId))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.t2:
                                    if (!bool.TryParse(attribute.Value, out _isRoundedOnTours))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.t3:
                                    if (!int.TryParse(attribute.Value, out _factor))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.t4:
                                    if (!int.TryParse(attribute.Value, out int heightInStitches))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        _heightInStitches = heightInStitches;
                                    break;
                                case XmlName.t5:
                                    if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double linearHeightInCm))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        _linearHeightInCm = linearHeightInCm;
                                    break;
                                case XmlName.t6:
                                    if (!Key16.TryParse(attribute.Value, out Key16 heightByMeasurementKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        _heightByMeasurementKey = heightByMeasurementKey;
                                    break;
                                case XmlName.t7:
                                    if (!Key16.TryParse(attribute.Value, out _stitchDensityKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.t8:
                                    if (!Key16.TryParse(attribute.Value, out _stitchLengthFrontKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.t9:
                                    if (!Key16.TryParse(attribute.Value, out _stitchLengthRearKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m2:
                                    // No folding of kinds here, unlike version 1: any value
                                    // Enum.TryParse accepts is stored as is.
                                    if (!Enum.TryParse(attribute.Value, out KnittingRangeEnd knittingRangeEnd))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        _knittingRangeEnd = knittingRangeEnd;
                                    break;
                                case XmlName.m3:
                                    if (!Key16.TryParse(attribute.Value, out _additionalYarnColor1Key))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m4:
                                    if (!Key16.TryParse(attribute.Value, out _additionalYarnColor2Key))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m5:
                                    if (!Key16.TryParse(attribute.Value, out _additionalYarnColor3Key))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m6:
                                    if (!Key16.TryParse(attribute.Value, out Key16 heightByFormulaKey))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    else
                                        _heightByFormulaKey = heightByFormulaKey;
                                    break;
                                case XmlName.m7:
                                    {
                                        // A color that fails to parse is logged and the previous
                                        // color kept; the rest of the node is still read.
                                        try
                                        {
                                            _itemColor = DataColor.Parse(attribute.Value);
                                        }
                                        catch (Exception ex)
                                        {
                                            node.Name.ToString().Log(attributeName, ErrorType.DataError, attribute.Value + "\r\nType Error:" + typeof(DataColor) + "\r\n" + ex.Message, halt: false);
                                        }
                                        break;
                                    }
                                case XmlName.m8:
                                    // A non-numeric m8 logs a warning and leaves _index at 0,
                                    // because int.TryParse sets its out value to 0 on failure.
                                    if (!int.TryParse(attribute.Value, out _index))
                                        node.Name.ToString().Log(attribute.Name.ToString(), WarningType.DataError);
                                    break;
                                case XmlName.m9:
                                    // Taken verbatim without any check, so an empty m9 attribute
                                    // yields "" rather than null.
                                    _description = attribute.Value;
                                    break;
                                default:
                                    node.Name.ToString().Log(attributeName.ToString(), WarningType.UnknownElement);
                                    break;
                            }
                        }
                        foreach (var childNode in node.Elements())
                        {
                            if (!Enum.TryParse(childNode.Name.ToString(), out XmlName elementName))
                            {
                                node.Name.ToString().Log(childNode.Name.ToString(), WarningType.UnknownElement);
                                continue;
                            }
                            switch (elementName)
                            {
                                case XmlName.pb:
                                    {
                                        // Built separately and assigned only after every item has
                                        // loaded, so an item that fails leaves the current
                                        // _controlData untouched.
                                        var controlDataList = new List<IControlDataBaseRw>();
                                        foreach (var item in childNode.Elements())
                                        {
                                            ControlDataBase dictionaryEntry;
                                            // The element name is tried as a ControlDataKind name
                                            // first and then with its first character removed; a
                                            // one-character name becomes "" and fails both tries.
                                            if (Enum.TryParse(item.Name.ToString(), out ControlDataKind controlDataKind))
                                            {
                                                dictionaryEntry = ControlDataTypeFactory.Create(controlDataKind);
                                            }
                                            else if (Enum.TryParse(item.Name.ToString().Substring(1), out controlDataKind))
                                            {
                                                dictionaryEntry = ControlDataTypeFactory.Create(controlDataKind);
                                            }
                                            else
                                            {
                                                // An element that matches neither form is logged and
                                                // skipped, and loading continues with the next item.
                                                node.Name.ToString().Log(item.Name.ToString(), ErrorType.UnknownElement, halt: false);
                                                continue;
                                            }
                                            // One item that fails to load aborts the whole Load
                                            // with false.
                                            if (!dictionaryEntry.Load(item))
                                            {
                                                return false;
                                            }
                                            // The list receives a clone of the loaded item, not
                                            // the instance the factory created.
                                            controlDataList.Add(dictionaryEntry.LanvemexClone());
                                        }
                                        // Replaces the whole array; if the node held several pb
                                        // elements, the last one wins.
                                        _controlData = controlDataList.ToArray();
                                        break;
                                    }
                                case XmlName.v:
                                    // The base class data lives in the v child element that Save
                                    // appended; a failure there fails the whole load.
                                    if (!base.Load(childNode))
                                    {
                                        return false;
                                    }
                                    break;
                                default:
                                    {
                                        node.Name.ToString().Log(elementName.ToString(), WarningType.UnknownElement);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                default:
                    // Any version other than 1 and 2, including 0, is rejected without changing
                    // the entry.
                    node.Name.ToString().Log("not implemented schema type", ErrorType.UnknownElement, halt: false);
                    return false;
            }
            // True even when warnings were logged for skipped or malformed attributes.
            return true;
        }

        /// <summary>
        /// Creates a detached copy without owner and copies this entry's values into it, Key
        /// included.
        /// </summary>
        public override ITableItemRefBase QC()
        {
            var clone = new TableItemRefKnittingRange(null);
            // Because the clone has no owner and therefore no cap, the setters UC runs on it skip
            // SetModified.
            UC(clone, true);
            return clone;
        }

        /// <summary>
        /// Typed shortcut for QC; the cast holds because QC always builds a
        /// TableItemRefKnittingRange.
        /// </summary>
        public ITableItemRefKnittingRange LanvemexClone()
        {
            return (ITableItemRefKnittingRange)QC();
        }

        /// <summary>
        /// Copies into an existing entry; withKey is passed on to UC and decides in the base copy
        /// whether Key is copied too.
        /// </summary>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // item must be an TableItemRefKnittingRange; any other type throws InvalidCastException.
            UC((TableItemRefKnittingRange)item, withKey);
        }

        /// <summary>
        /// Copies the base values first, then every property this class saves, assigning each
        /// through the target's setters so the target runs ZA, SetModified and TableItemChanged for
        /// each value that differs.
        /// </summary>
        public void UC(TableItemRefKnittingRange target, bool withKey = false)
        {
            base.CopyBaseTo(target, withKey);
            target.ItemColor = _itemColor;
            target.YarnColorKey = _yarnColorKey;
            target.FillId = _fillId;
            target.IsRoundedOnTours = _isRoundedOnTours;
            target.Factor = _factor;
            target.Index = _index;
            target.Description = _description;
            target.HeightInStitches = _heightInStitches;
            target.LinearHeightInCm = _linearHeightInCm;
            target.HeightByMeasurementKey = _heightByMeasurementKey;
            target.HeightByFormulaKey = _heightByFormulaKey;
            target.StitchDensityKey = _stitchDensityKey;
            target.StitchLengthFrontKey = _stitchLengthFrontKey;
            target.StitchLengthRearKey = _stitchLengthRearKey;
            target.KnittingRangeEnd = _knittingRangeEnd;
            target.AdditionalYarnColor1Key = _additionalYarnColor1Key;
            target.AdditionalYarnColor2Key = _additionalYarnColor2Key;
            target.AdditionalYarnColor3Key = _additionalYarnColor3Key;
            // Control data is copied deeply: each element is cloned, so the two entries never
            // share control data objects.
            var toArray = new List<IControlDataBaseRw>();
            foreach (var controlData in _controlData)
            {
                // Every element must implement ILanvemexCloneable<IControlDataBaseRw>; one that
                // does not makes this cast throw InvalidCastException partway through the copy.
                toArray.Add(((Lanvemex.ILanvemexCloneable<IControlDataBaseRw>)controlData).LanvemexClone());
            }
            // Always a new array, so the target's reference-comparing setter sees a change even
            // when the contents are equal.
            target.ControlData = toArray.ToArray();
        }

        /// <summary>
        /// Fills in a color only while ItemColor is still Empty; a color that is already set,
        /// whether loaded or assigned, is left alone.
        /// </summary>
        protected override void GC()
        {
            if (_itemColor == DataColor.Empty)
            {
                // Written to the field directly, so no ZA call, SetModified or TableItemChanged
                // event follows.
                _itemColor = Key.ToColor();
            }
        }

        #endregion overrides / other functions

        #region Event Funktion
        /// <summary>
        /// Routes a change of a base property through this class' own TableItemChanged event by
        /// mapping the base enum value to the knitting range enum by its name.
        /// </summary>
        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // The TableItemRefBaseProperty name must also exist in TableItemRefKnittingRangeProperties. Enum.Parse
            // throws for a name that is missing.
            OnTableItemChanged((TableItemRefKnittingRangeProperties)Enum.Parse(typeof(TableItemRefKnittingRangeProperties), property.ToString()));
        }
        /// <summary>
        /// The single place that raises TableItemChanged; this entry is the sender and the changed
        /// property travels in the event arguments.
        /// </summary>
        private void OnTableItemChanged(TableItemRefKnittingRangeProperties property)
        {
            _tableItemChanged.FireEvent(this, new EventArgs<TableItemRefKnittingRangeProperties>(property));
        }
        #endregion Event Funktion
    }
}
