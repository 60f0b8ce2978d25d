/*
 * Keeps six per-entry position values of a stitch line under undo tracking, and reads and writes
 * them as XML attributes around the base class's own data. Values change through the setters or
 * through Process replaying a recorded task, while CopyBaseTo assigns them field by field. Save
 * stores only non-default values as attributes m0 to m5 plus the version v, then nests the base
 * data in a child pi. Load reverses this: it reads the attributes first and then hands child pi to
 * the base Load. Derived classes supply OnPatternDataChanged, which a setter calls only after an
 * actual change.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Vision.Data.Internal
{
    /// <summary>
    /// Holds the per-entry position data of a stitch line. Every public setter records undo data,
    /// notifies the owning line and then raises OnPatternDataChanged; Process and CopyBaseTo write the
    /// same six values back.
    /// </summary>
    internal abstract class StitchTableItemRefPositionInfo : TableItemRefPositionInfoBase, ITableItemRefPositionInfoLineBase
    {
        /// <summary>
        /// These six fields are the persisted values. Save omits each one while it holds its
        /// default, so a value absent from the XML keeps whatever the instance held before Load.
        /// </summary>
        private bool isStartGeometry;
        private Lanvemex.Components.Data.Position<int> deviationPositionInStitches;
        private double effectiveCurveLengthInCm;
        private bool isMonitoringDistanceExceed;
        private ShapeLineErrorState errorState;
        private Lanvemex.Components.Data.Position<int> targetPositionInStitches;

        protected StitchTableItemRefPositionInfo(A.TableRefCollectionBase line)
            : base(line)
        {
        }

        /// <summary>
        /// Called by each setter after the field is assigned and the line is marked modified; the
        /// argument names which of the six properties changed.
        /// </summary>
        protected abstract void OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties property);

        /// <summary>
        /// Replays a recorded change. Redo takes the new value and any other process type the
        /// old one. Assignment goes through the public setters, so the replay itself raises
        /// notifications again.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base class replays its own properties first. Only tasks whose Property is a
            // TableItemRefPositionInfoLineBaseProperties value are handled here.
            base.Process(dataTaskRef, processType);

            if (dataTaskRef.Property is TableItemRefPositionInfoLineBaseProperties labelSectionProperty)
            {
                switch (labelSectionProperty)
                {
                    case TableItemRefPositionInfoLineBaseProperties.IsStartGeometry:
                        // The setter acts only on a real change, so replaying onto a value the
                        // entry already holds raises no notification.
                        IsStartGeometry = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoLineBaseProperties.DeviationPositionInStitches:
                        DeviationPositionInStitches = (processType == ProcessType.Redo) ? ((IDataTaskRef<Lanvemex.Components.Data.Position<int>>)dataTaskRef).NewValue : ((IDataTaskRef<Lanvemex.Components.Data.Position<int>>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoLineBaseProperties.EffectiveCurveLengthInCm:
                        EffectiveCurveLengthInCm = (processType == ProcessType.Redo) ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoLineBaseProperties.IsMonitoringDistanceExceed:
                        IsMonitoringDistanceExceed = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoLineBaseProperties.ErrorState:
                        ErrorState = (processType == ProcessType.Redo) ? ((IDataTaskRef<ShapeLineErrorState>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeLineErrorState>)dataTaskRef).OldValue;
                        break;

                    case TableItemRefPositionInfoLineBaseProperties.TargetPositionInStitches:
                        TargetPositionInStitches = (processType == ProcessType.Redo) ? ((IDataTaskRef<Lanvemex.Components.Data.Position<int>>)dataTaskRef).NewValue : ((IDataTaskRef<Lanvemex.Components.Data.Position<int>>)dataTaskRef).OldValue;
                        break;

                    default:
                        // Any other member of TableItemRefPositionInfoLineBaseProperties throws,
                        // so a new member of that enum needs its own case here and a matching
                        // setter.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #region ITableItemRefPositionInfoLineBase Members

        public bool IsStartGeometry
        {
            get
            {
                return isStartGeometry;
            }
            set
            {
                if (isStartGeometry != value)
                {
                    // Recording happens before assignment so the task captures the old value for
                    // Undo. All six setters keep this order.
                    RecordTaskIfTransactionIsOpen(isStartGeometry, value, TableItemRefPositionInfoLineBaseProperties.IsStartGeometry);
                    isStartGeometry = value;
                    // Without a Line, only the record and OnPatternDataChanged take place.
                    if (Line != null)
                    {
                        Line.SetModified();
                    }
                    OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties.IsStartGeometry);
                }
            }
        }

        public Lanvemex.Components.Data.Position<int> DeviationPositionInStitches
        {
            get
            {
                return deviationPositionInStitches;
            }
            set
            {
                // Position<int> is compared with its != operator, so setting the same coordinates
                // again records nothing and notifies no one.
                if (deviationPositionInStitches != value)
                {
                    RecordTaskIfTransactionIsOpen(deviationPositionInStitches, value, TableItemRefPositionInfoLineBaseProperties.DeviationPositionInStitches);
                    deviationPositionInStitches = value;
                    if (Line != null)
                    {
                        Line.SetModified();
                    }
                    OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties.DeviationPositionInStitches);
                }
            }
        }

        public double EffectiveCurveLengthInCm
        {
            get
            {
                return effectiveCurveLengthInCm;
            }
            set
            {
                // The double is compared through Comparison.AreEqual rather than !=. A value it
                // treats as equal to the stored one causes no undo record, no SetModified and no
                // notification.
                if (!Comparison.AreEqual(ref effectiveCurveLengthInCm, value))
                {
                    RecordTaskIfTransactionIsOpen(effectiveCurveLengthInCm, value, TableItemRefPositionInfoLineBaseProperties.EffectiveCurveLengthInCm);
                    effectiveCurveLengthInCm = value;
                    if (Line != null)
                    {
                        Line.SetModified();
                    }
                    OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties.EffectiveCurveLengthInCm);
                }
            }
        }

        public bool IsMonitoringDistanceExceed
        {
            get
            {
                return isMonitoringDistanceExceed;
            }
            set
            {
                if (isMonitoringDistanceExceed != value)
                {
                    RecordTaskIfTransactionIsOpen(isMonitoringDistanceExceed, value, TableItemRefPositionInfoLineBaseProperties.IsMonitoringDistanceExceed);
                    isMonitoringDistanceExceed = value;
                    if (Line != null)
                    {
                        Line.SetModified();
                    }
                    OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties.IsMonitoringDistanceExceed);
                }
            }
        }

        public ShapeLineErrorState ErrorState
        {
            get
            {
                return errorState;
            }
            set
            {
                if (errorState != value)
                {
                    RecordTaskIfTransactionIsOpen(errorState, value, TableItemRefPositionInfoLineBaseProperties.ErrorState);
                    errorState = value;
                    if (Line != null)
                    {
                        Line.SetModified();
                    }
                    OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties.ErrorState);
                }
            }
        }

        public Lanvemex.Components.Data.Position<int> TargetPositionInStitches
        {
            get { return targetPositionInStitches; }
            set
            {
                if (targetPositionInStitches != value)
                {
                    RecordTaskIfTransactionIsOpen(targetPositionInStitches, value, TableItemRefPositionInfoLineBaseProperties.TargetPositionInStitches);
                    targetPositionInStitches = value;
                    if (Line != null)
                    {
                        Line.SetModified();
                    }
                    OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties.TargetPositionInStitches);
                }
            }
        }

        #endregion ITableItemRefPositionInfoLineBase Members

        /// <summary>
        /// The rasterizer's working values of the line (not stored, not copied).
        /// </summary>
        public Lanvemex.Components.Data.Position<int> StartPoint { get; set; }

        public Lanvemex.Components.Data.Position<int> LineEndPoint { get; set; }

        public bool VertHorizLine { get; set; }

        /// <summary>
        /// Fields are assigned directly, so the target records no undo task, is not marked modified
        /// and raises no OnPatternDataChanged. The six values are copied whatever the value of
        /// full.
        /// </summary>
        public override void CopyBaseTo(FJD target, bool full)
        {
            base.CopyBaseTo(target, full);

            // A target of any other type receives only what the base copies.
            if (target is StitchTableItemRefPositionInfo tableItemRefPositionInfo)
            {
                tableItemRefPositionInfo.isStartGeometry = isStartGeometry;
                tableItemRefPositionInfo.deviationPositionInStitches = deviationPositionInStitches;
                tableItemRefPositionInfo.effectiveCurveLengthInCm = effectiveCurveLengthInCm;
                tableItemRefPositionInfo.isMonitoringDistanceExceed = isMonitoringDistanceExceed;
                tableItemRefPositionInfo.errorState = errorState;
                tableItemRefPositionInfo.targetPositionInStitches = targetPositionInStitches;
            }
        }

        /// <summary>
        /// The member names are the XML names. m0 to m5 are the attributes for IsStartGeometry
        /// through TargetPositionInStitches, in the order the properties are declared. v is the
        /// version attribute, and pi is the child element that carries the base data. Renaming a
        /// member changes the file format.
        /// </summary>
        private enum StitchTableItemRefPositionInfoProperties
        {
            m0,
            m1,
            m2,
            m3,
            m4,
            m5,
            pi,
            v
        }

        public override global::System.Xml.Linq.XElement Save(IStorageSchema schema, global::System.Xml.Linq.XElement targetNode)
        {
            // The version comes from the schema's MaterialSerializerV3 entry.
            int version = schema.GetVersion(VisionSerializer.MaterialSerializerV3);

            // V0 returns null before the base data is saved, so neither the attributes nor pi are
            // written.
            if (version == (int)SerializerVersion.V0)
            {
                return null;
            }
            else if (version == (int)SerializerVersion.V1)
            {
                targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.v, version);
                // Each value is written only when it differs from its default: false, the zero
                // Position<int>, 0.0 or the enum's zero value. For example, an entry whose only
                // non-default value is an effective curve length of 12.5 gets just v, m2 and the
                // pi child.
                if (IsStartGeometry)
                {
                    targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.m0, IsStartGeometry);
                }

                if (DeviationPositionInStitches != new Lanvemex.Components.Data.Position<int>())
                {
                    targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.m1, DeviationPositionInStitches);
                }

                // Uses the same Comparison.AreEqual check as the setter, so a length it treats as
                // 0.0 is not written, and on Load the field keeps its previous value, 0.0 on a new
                // instance.
                if (!Comparison.AreEqual(ref effectiveCurveLengthInCm, 0.0))
                {
                    targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.m2, effectiveCurveLengthInCm);
                }

                if (isMonitoringDistanceExceed)
                {
                    targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.m3, isMonitoringDistanceExceed);
                }

                if (errorState != default(ShapeLineErrorState))
                {
                    targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.m4, errorState);
                }

                if (targetPositionInStitches != new Lanvemex.Components.Data.Position<int>())
                {
                    targetNode.SetAttributeValue(StitchTableItemRefPositionInfoProperties.m5, targetPositionInStitches);
                }
            }
            else
            {
                throw new NotImplementedException("version " + version + ": " + GetType().Name);
            }
            // Reached only for V1, since every other version returns or throws. The base data goes
            // into a new pi child after the attributes.
            targetNode.AddSafe(base.Save(schema, new global::System.Xml.Linq.XElement(nameof(StitchTableItemRefPositionInfoProperties.pi))));
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // Only the lowercase v is read here. Without it, Load reports NotDefined and returns
            // false.
            int? version = node.GetEnumAttributeValue(StitchTableItemRefPositionInfoProperties.v);
            if (version.HasValue)
            {
                switch (version.Value)
                {
                    case (int)SerializerVersion.V1:
                        foreach (XAttribute attribute in node.Attributes())
                        {
                            // Attribute names are matched case-sensitively, and unknown ones get
                            // an InvalidProperty warning.
                            if (!Enum.TryParse(attribute.Name.LocalName, out StitchTableItemRefPositionInfoProperties key))
                            {
                                node.Warning(attribute.Name.LocalName, WarningType.InvalidProperty);
                                continue;
                            }

                            // Inside this switch, break and continue both move on to the next
                            // attribute.
                            switch (key)
                            {
                                case StitchTableItemRefPositionInfoProperties.v:
                                    continue;

                                case StitchTableItemRefPositionInfoProperties.m0:
                                    if (!attribute.Value.TryParse(out isStartGeometry))
                                    {
                                        // A parse failure reports an error but stops neither the
                                        // loading nor a true result.
                                        node.Error(key, ErrorType.ReleaseSpecific);
                                    }
                                    break;

                                case StitchTableItemRefPositionInfoProperties.m1:
                                    if (!attribute.Value.TryParse(out deviationPositionInStitches))
                                    {
                                        node.Error(key, ErrorType.ReleaseSpecific);
                                    }
                                    continue;

                                case StitchTableItemRefPositionInfoProperties.m2:
                                    // Parsing uses the invariant culture, which matches the
                                    // culture-independent text XAttribute writes for a double. A
                                    // value such as 12.5 therefore reads back the same under any
                                    // thread culture.
                                    if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out effectiveCurveLengthInCm))
                                    {
                                        node.Error(key, ErrorType.ReleaseSpecific);
                                    }
                                    continue;

                                case StitchTableItemRefPositionInfoProperties.m3:
                                    if (!attribute.Value.TryParse(out isMonitoringDistanceExceed))
                                    {
                                        node.Error(key, ErrorType.ReleaseSpecific);
                                    }
                                    break;

                                case StitchTableItemRefPositionInfoProperties.m4:
                                    // This Enum.TryParse overload is case-sensitive. It accepts
                                    // the enum names Save writes and also numeric text.
                                    if (!Enum.TryParse(attribute.Value, out errorState))
                                    {
                                        node.Error(key, ErrorType.ReleaseSpecific);
                                    }
                                    break;

                                case StitchTableItemRefPositionInfoProperties.m5:
                                    if (!attribute.Value.TryParse(out targetPositionInStitches))
                                    {
                                        node.Error(key, ErrorType.ReleaseSpecific);
                                    }
                                    continue;

                                default:
                                    // Reached for pi, which is handled only as a child element.
                                    node.Warning(key);
                                    continue;
                            }
                        }

                        foreach (XElement xElement in node.Elements())
                        {
                            // Child elements are matched case-insensitively, and unknown names are
                            // skipped without a warning.
                            if (Enum.TryParse(xElement.Name.LocalName, true, out StitchTableItemRefPositionInfoProperties key))
                            {
                                switch (key)
                                {
                                    case StitchTableItemRefPositionInfoProperties.pi:
                                        // A failing base load returns false at once and leaves
                                        // later child elements unread. Attribute values already
                                        // read stay set.
                                        if (!base.Load(xElement))
                                        {
                                            return false;
                                        }
                                        break;

                                    default:
                                        // Reached when a name such as m0 or v appears as an
                                        // element.
                                        node.Warning(key.ToString());
                                        break;
                                }
                            }
                        }
                        break;

                    default:
                        // An unsupported version is reported, but nothing is read and Load still
                        // returns true.
                        node.Error(GetType().Name, ErrorType.UnsupportedValue);
                        break;
                }
            }
            else
            {
                // With no version attribute nothing is read, and the error ends Load with false.
                node.Error(node.Name.ToString(), ErrorType.NotDefined);
                return false;
            }
            return true;
        }
    }
}
