/*
 * Holds the curve stepping parameters for a shape, records each change for undo and redo, and
 * writes and reads the parameters as one XML element. Each of the 23 stored parameters has a
 * setter that acts only on a real change. It passes the old and new values to the transaction
 * manager, marks the owner modified, and raises Changed with that parameter's enum value. Process
 * replays recorded values in either direction through the same setters. CopyTo pushes every stored
 * parameter into another instance. Save writes only non-default values under schema version 1, and
 * Load reads version 0 through the setters or version 1 straight into the fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace A {
    /// <summary>
    /// An instance is both the live parameter store and the owner of its recorded data tasks.
    /// ProcessData hands `this` to the transaction manager together with the property enum, and
    /// Process later receives such a task back and applies one of its two values.
    /// </summary>
    internal sealed class CurveParameterRef : ICurveParameterRef {
        /// <summary>
        /// Holds the Changed subscriptions. The event's add and remove accessors forward to it, and
        /// OnChanged fires it with this instance as sender.
        /// </summary>
        private readonly WeakEvent changed = new WeakEvent();
        /// <summary>
        /// When null, the setters record no undo data (ProcessData returns early) and call no
        /// SetModified, but they still raise Changed. It is set by the constructor and can be
        /// swapped later through SetModifyEnqueue.
        /// </summary>
        private IModifyEnqueue modifyEnqueue;

        /// <summary>
        /// Save compares against these initial values: heightFactor 8, countStepMarksFairIsle 1,
        /// countStepsFairIsle 3, bindOffWidthInStitches 1, stepWidthNarrowingMax 1,
        /// stepWidthWideningMax 10, steppingHeight TimesOne and heightCalculationKind ByHeight. The
        /// other fields start at their type's zero value. A default here and its comparison in Save
        /// must change together, or a value that Save leaves out loads back into a fresh instance
        /// as a different default.
        /// </summary>
        private byte heightOffset;
        private HeightCalculationKind heightCalculationKind = HeightCalculationKind.ByHeight;
        private byte heightFactor = 8;
        private int countStepMarksFairIsle = 1;
        private int countStepsFairIsle = 3;
        private int bindOffWidthInStitches = 1;
        private int stepWidthNarrowingMax = 1;
        private int stepWidthWideningMax = 10;
        private bool isBindOffAndNarrowingInOneRow;
        private bool isCurveBindOffAllowed;
        private int minStepHeightAtEnd;
        private int minStepHeightNarrowing;
        private int minStepHeightWidening;
        private double percentualBindOffWidth;
        private bool isFixedBindOffWidthInStitches;
        /// <summary>
        /// Null until assigned. Save writes one d8 child element per entry. Load replaces the array
        /// only when it reads at least one d8 child, so a node without such children keeps the
        /// current points.
        /// </summary>
        private Position<int>[] predefinedStepsBasePoints;
        private RibType ribType;
        private int stepWidthNarrowing;
        private int stepWidthNarrowingUpperLimit;
        private int stepWidthWidening;
        private int stepWidthWideningUpperLimit;
        private SteppingHeight steppingHeight = SteppingHeight.TimesOne;
        private ShapeMultiStepCountType countTypeFairIsle;

        /// <summary>
        /// The enqueue may be null. In that case the instance works as a plain store that still
        /// raises Changed.
        /// </summary>
        public CurveParameterRef(IModifyEnqueue modifyEnqueue) {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// The event argument names the single parameter that changed. One assignment raises one
        /// event, except RibType, which raises two.
        /// </summary>
        public event EventHandler<EventArgs<CurveParameterRefProperties>> Changed {
            add { changed.Add(value); }
            remove { changed.Remove(value); }
        }

        /// <summary>
        /// Applies one recorded change. The task's Property must hold a boxed
        /// CurveParameterRefProperties value; anything else, null included, makes `as` yield null
        /// and the method returns without effect. Redo applies NewValue, and every other
        /// ProcessType applies OldValue. The cast must match the property's type: HeightFactor
        /// needs IDataTaskRef&lt;byte&gt;, and a task of another element type throws
        /// InvalidCastException. Values go through the public setters, so a replay also marks the
        /// owner modified, raises Changed and reaches ProcessData again.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType) {
            var z = dataTaskRef.Property as CurveParameterRefProperties?;
            if (!z.HasValue)
                return;

            // Any CurveParameterRefProperties value without a case below, including an undefined
            // numeric value, ends in ArgumentOutOfRangeException from the default branch.
            switch (z.Value) {
                case CurveParameterRefProperties.BindOffWidthInStitches:
                    BindOffWidthInStitches = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.HeightCalculationKind:
                    HeightCalculationKind = processType == ProcessType.Redo
                        ? (((IDataTaskRef<HeightCalculationKind>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<HeightCalculationKind>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.HeightFactor:
                    // Worked example: a task recorded when HeightFactor went from 8 to 12 holds
                    // OldValue 8 and NewValue 12. Undo assigns 8 and redo assigns 12. Each
                    // assignment has an effect only if it differs from the value currently held.
                    HeightFactor = processType == ProcessType.Redo
                        ? (((IDataTaskRef<byte>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<byte>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.HeightOffset:
                    HeightOffset = processType == ProcessType.Redo
                        ? (((IDataTaskRef<byte>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<byte>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.CountStepMarksFairIsle:
                    CountStepMarksFairIsle = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.CountStepsFairIsle:
                    CountStepsFairIsle = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.IsBindOffAndNarrowingInOneRow:
                    IsBindOffAndNarrowingInOneRow = processType == ProcessType.Redo
                        ? (((IDataTaskRef<bool>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<bool>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.IsCurveBindOffAllowed:
                    IsCurveBindOffAllowed = processType == ProcessType.Redo
                        ? (((IDataTaskRef<bool>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<bool>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.MinStepHeightAtEnd:
                    MinStepHeightAtEnd = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.MinStepHeightNarrowing:
                    MinStepHeightNarrowing = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.MinStepHeightWidening:
                    MinStepHeightWidening = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.PercentualBindOffWidth:
                    PercentualBindOffWidth = processType == ProcessType.Redo
                        ? (((IDataTaskRef<double>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<double>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.IsFixedBindOffWidthInStitches:
                    IsFixedBindOffWidthInStitches = processType == ProcessType.Redo
                        ? (((IDataTaskRef<bool>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<bool>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.PredefinedStepsBasePoints:
                    // The recorded array reference is assigned back as it is. The setter compares
                    // by reference, so restoring the same array object that is already held does
                    // nothing.
                    PredefinedStepsBasePoints = processType == ProcessType.Redo
                        ? (((IDataTaskRef<Position<int>[]>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<Position<int>[]>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.RibType:
                    // Replaying RibType also raises the StepWidthNarrowingUpperLimit notification,
                    // because it goes through the RibType setter.
                    RibType = processType == ProcessType.Redo
                        ? (((IDataTaskRef<RibType>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<RibType>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.StepWidthNarrowing:
                    StepWidthNarrowing = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.StepWidthNarrowingMax:
                    StepWidthNarrowingMax = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.StepWidthNarrowingUpperLimit:
                    StepWidthNarrowingUpperLimit = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.StepWidthWidening:
                    StepWidthWidening = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.StepWidthWideningMax:
                    StepWidthWideningMax = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.StepWidthWideningUpperLimit:
                    StepWidthWideningUpperLimit = processType == ProcessType.Redo
                        ? (((IDataTaskRef<int>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<int>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.SteppingHeightOption:
                    SteppingHeightOption = processType == ProcessType.Redo
                        ? (((IDataTaskRef<SteppingHeight>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<SteppingHeight>) dataTaskRef)).OldValue;
                    break;
                case CurveParameterRefProperties.CountTypeFairIsle:
                    CountTypeFairIsle = processType == ProcessType.Redo
                        ? (((IDataTaskRef<ShapeMultiStepCountType>) dataTaskRef)).NewValue
                        : (((IDataTaskRef<ShapeMultiStepCountType>) dataTaskRef)).OldValue;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Called after the field already holds the new value, so handlers that read the property
        /// see the updated state.
        /// </summary>
        private void OnChanged(CurveParameterRefProperties property) {
            changed.FireEvent(this, new EventArgs<CurveParameterRefProperties>(property));
        }

        /// <summary>
        /// The setters call this before overwriting their field, so oldValue is still the previous
        /// value. Nothing is recorded when modifyEnqueue is null or TransactionManager.Instance is
        /// null. Whether an entry is added otherwise is decided by the manager's method. The
        /// property argument is the enum value that Process later switches on.
        /// </summary>
        private void ProcessData<T>(T oldValue, T newValue, Enum property) {
            if (modifyEnqueue == null)
                return;
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }

        /// <summary>
        /// Affects only later setter calls. Passing null stops undo recording and modified marking,
        /// while Changed events keep firing.
        /// </summary>
        internal void SetModifyEnqueue(IModifyEnqueue value) {
            modifyEnqueue = value;
        }

        /// <summary>
        /// The parameter setters from here to SteppingHeightOption all follow one sequence. An
        /// equal value changes nothing and fires nothing. Otherwise the setter calls ProcessData
        /// with the old and new values, stores the new value, calls SetModified on the enqueue,
        /// then fires Changed. Recording before the store is what captures the old value. Firing
        /// last means handlers never see a half-applied change. RibType adds a second event, and
        /// PercentualBindOffWidth compares with Equals.
        /// </summary>
        public HeightCalculationKind HeightCalculationKind {
            get => heightCalculationKind;
            set {
                if (heightCalculationKind != value) {
                    ProcessData(heightCalculationKind, value, CurveParameterRefProperties.HeightCalculationKind);
                    heightCalculationKind = value;
                    // modifyEnqueue is read once into a local, so the null check and the
                    // SetModified call use the same reference.
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.HeightCalculationKind);
                }
            }
        }

        /// <summary>
        /// A byte, so 0 to 255. Save omits it when it is 8. Version 1 Load parses it with
        /// byte.TryParse, which rejects text such as "300" or "-1".
        /// </summary>
        public byte HeightFactor {
            get => heightFactor;
            set {
                if (heightFactor != value) {
                    ProcessData(heightFactor, value, CurveParameterRefProperties.HeightFactor);
                    heightFactor = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.HeightFactor);
                }
            }
        }

        /// <summary>
        /// A byte with initial value 0. Save writes it as f2 only when it is non-zero. Version 0
        /// Load does not read it.
        /// </summary>
        public byte HeightOffset {
            get => heightOffset;
            set {
                if (heightOffset != value) {
                    ProcessData(heightOffset, value, CurveParameterRefProperties.HeightOffset);
                    heightOffset = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.HeightOffset);
                }
            }
        }

        /// <summary>
        /// Initial value 1, written as e1 only when it differs from 1. Any int is stored as given;
        /// there is no range check, so negative counts pass through.
        /// </summary>
        public int CountStepMarksFairIsle {
            get => countStepMarksFairIsle;
            set {
                if (countStepMarksFairIsle != value) {
                    ProcessData(countStepMarksFairIsle, value, CurveParameterRefProperties.CountStepMarksFairIsle);
                    countStepMarksFairIsle = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.CountStepMarksFairIsle);
                }
            }
        }

        /// <summary>
        /// Initial value 3, written as d9 only when it differs from 3.
        /// </summary>
        public int CountStepsFairIsle {
            get => countStepsFairIsle;
            set {
                if (countStepsFairIsle != value) {
                    ProcessData(countStepsFairIsle, value, CurveParameterRefProperties.CountStepsFairIsle);
                    countStepsFairIsle = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.CountStepsFairIsle);
                }
            }
        }

        /// <summary>
        /// Starts at the enum's zero value, which is also the value Save treats as default when it
        /// skips e5.
        /// </summary>
        public ShapeMultiStepCountType CountTypeFairIsle {
            get => countTypeFairIsle;
            set {
                if (countTypeFairIsle != value) {
                    ProcessData(countTypeFairIsle, value, CurveParameterRefProperties.CountTypeFairIsle);
                    countTypeFairIsle = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.CountTypeFairIsle);
                }
            }
        }

        /// <summary>
        /// Save writes d7 only when this is true. A node without d7 therefore leaves the current
        /// value in place on Load, so it reads back as false only into an instance that still holds
        /// false.
        /// </summary>
        public bool IsBindOffAndNarrowingInOneRow {
            get => isBindOffAndNarrowingInOneRow;
            set {
                if (isBindOffAndNarrowingInOneRow != value) {
                    ProcessData(isBindOffAndNarrowingInOneRow, value, CurveParameterRefProperties.IsBindOffAndNarrowingInOneRow);
                    isBindOffAndNarrowingInOneRow = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.IsBindOffAndNarrowingInOneRow);
                }
            }
        }

        /// <summary>
        /// Follows the same true-only saving as the flag above, under attribute c9.
        /// </summary>
        public bool IsCurveBindOffAllowed {
            get => isCurveBindOffAllowed;
            set {
                if (isCurveBindOffAllowed != value) {
                    ProcessData(isCurveBindOffAllowed, value, CurveParameterRefProperties.IsCurveBindOffAllowed);
                    isCurveBindOffAllowed = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.IsCurveBindOffAllowed);
                }
            }
        }

        /// <summary>
        /// Written as d4 when non-zero. No lower or upper bound is enforced here.
        /// </summary>
        public int MinStepHeightAtEnd {
            get => minStepHeightAtEnd;
            set {
                if (minStepHeightAtEnd != value) {
                    ProcessData(minStepHeightAtEnd, value, CurveParameterRefProperties.MinStepHeightAtEnd);
                    minStepHeightAtEnd = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.MinStepHeightAtEnd);
                }
            }
        }

        /// <summary>
        /// Written as d1 when non-zero. Like the other minimum heights, it is stored without
        /// validation.
        /// </summary>
        public int MinStepHeightNarrowing {
            get => minStepHeightNarrowing;
            set {
                if (minStepHeightNarrowing != value) {
                    ProcessData(minStepHeightNarrowing, value, CurveParameterRefProperties.MinStepHeightNarrowing);
                    minStepHeightNarrowing = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.MinStepHeightNarrowing);
                }
            }
        }

        /// <summary>
        /// Written as d2 when non-zero.
        /// </summary>
        public int MinStepHeightWidening {
            get => minStepHeightWidening;
            set {
                if (minStepHeightWidening != value) {
                    ProcessData(minStepHeightWidening, value, CurveParameterRefProperties.MinStepHeightWidening);
                    minStepHeightWidening = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.MinStepHeightWidening);
                }
            }
        }

        /// <summary>
        /// Equals is used instead of != so that NaN counts as unchanged. With the field already
        /// NaN, assigning NaN again is a no-op, because double.Equals treats NaN as equal to
        /// itself, whereas NaN != NaN is true and would record and fire on every assignment. The
        /// value is not clamped to any percentage range.
        /// </summary>
        public double PercentualBindOffWidth {
            get => percentualBindOffWidth;
            set {
                if (!percentualBindOffWidth.Equals(value)) {
                    ProcessData(percentualBindOffWidth, value, CurveParameterRefProperties.PercentualBindOffWidth);
                    percentualBindOffWidth = value;
                    var z2 = modifyEnqueue;
                    z2?.SetModified();
                    OnChanged(CurveParameterRefProperties.PercentualBindOffWidth);
                }
            }
        }

        /// <summary>
        /// Initial value 1, written as d6 when it differs from 1. It is the only parameter that
        /// Load resets to a fallback (1) when its text cannot be parsed.
        /// </summary>
        public int BindOffWidthInStitches {
            get => bindOffWidthInStitches;
            set {
                if (bindOffWidthInStitches != value) {
                    ProcessData(bindOffWidthInStitches, value, CurveParameterRefProperties.BindOffWidthInStitches);
                    bindOffWidthInStitches = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.BindOffWidthInStitches);
                }
            }
        }

        /// <summary>
        /// Saved as e7 only when true, like the other flags.
        /// </summary>
        public bool IsFixedBindOffWidthInStitches {
            get => isFixedBindOffWidthInStitches;
            set {
                if (isFixedBindOffWidthInStitches != value) {
                    ProcessData(isFixedBindOffWidthInStitches, value, CurveParameterRefProperties.IsFixedBindOffWidthInStitches);
                    isFixedBindOffWidthInStitches = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.IsFixedBindOffWidthInStitches);
                }
            }
        }

        /// <summary>
        /// The comparison is by reference. Assigning a different array with the same points counts
        /// as a change and is recorded. Editing elements of the current array in place never passes
        /// through here, so it raises no Changed event and records no undo data. Null is accepted.
        /// </summary>
        public Position<int>[] PredefinedStepsBasePoints {
            get => predefinedStepsBasePoints;
            set {
                if (predefinedStepsBasePoints != value) {
                    ProcessData(predefinedStepsBasePoints, value, CurveParameterRefProperties.PredefinedStepsBasePoints);
                    predefinedStepsBasePoints = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.PredefinedStepsBasePoints);
                }
            }
        }

        /// <summary>
        /// Saved as d3 when it is not the enum's zero value. RibWidth is derived from this field.
        /// </summary>
        public RibType RibType {
            get => ribType;
            set {
                if (ribType != value) {
                    ProcessData(ribType, value, CurveParameterRefProperties.RibType);
                    ribType = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.RibType);
                    // A second notification names StepWidthNarrowingUpperLimit, although that
                    // field is not touched. Its value, undo record and modified state stay as they
                    // were; only listeners are told.
                    OnChanged(CurveParameterRefProperties.StepWidthNarrowingUpperLimit);
                }
            }
        }

        /// <summary>
        /// Computed from ribType on every read. It is never stored, saved, copied or recorded, and
        /// has no event of its own, so listeners learn of its change only through the RibType
        /// notification. Worked examples: Rib2x3 gives 2, Rib3x1 gives 3, Rib1x3 gives 1. RibNone
        /// and any value not listed give 0.
        /// </summary>
        public int RibWidth {
            get {
                switch (ribType) {
                    case RibType.Rib1x2:
                        return 1;
                    case RibType.Rib1x3:
                        return 1;
                    case RibType.Rib2x1:
                        return 2;
                    case RibType.Rib2x2:
                        return 2;
                    case RibType.Rib2x3:
                        return 2;
                    case RibType.Rib3x1:
                        return 3;
                    case RibType.Rib3x2:
                        return 3;
                    case RibType.Rib3x3:
                        return 3;
                    case RibType.RibNone:
                        return 0;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Saved as c1 when non-zero. Nothing here relates it to StepWidthNarrowingMax or
        /// StepWidthNarrowingUpperLimit; each of the three is stored independently.
        /// </summary>
        public int StepWidthNarrowing {
            get => stepWidthNarrowing;
            set {
                if (stepWidthNarrowing != value) {
                    ProcessData(stepWidthNarrowing, value, CurveParameterRefProperties.StepWidthNarrowing);
                    stepWidthNarrowing = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.StepWidthNarrowing);
                }
            }
        }

        /// <summary>
        /// Initial value 1, written as c3 when it differs from 1.
        /// </summary>
        public int StepWidthNarrowingMax {
            get => stepWidthNarrowingMax;
            set {
                if (stepWidthNarrowingMax != value) {
                    ProcessData(stepWidthNarrowingMax, value, CurveParameterRefProperties.StepWidthNarrowingMax);
                    stepWidthNarrowingMax = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.StepWidthNarrowingMax);
                }
            }
        }

        /// <summary>
        /// Saved as c2 when non-zero. Changed also reports this property whenever RibType changes,
        /// even though its value stays the same.
        /// </summary>
        public int StepWidthNarrowingUpperLimit {
            get => stepWidthNarrowingUpperLimit;
            set {
                if (stepWidthNarrowingUpperLimit != value) {
                    ProcessData(stepWidthNarrowingUpperLimit, value, CurveParameterRefProperties.StepWidthNarrowingUpperLimit);
                    stepWidthNarrowingUpperLimit = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.StepWidthNarrowingUpperLimit);
                }
            }
        }

        /// <summary>
        /// Saved as c4 when non-zero. It is not checked against the widening maximum or the upper
        /// limit.
        /// </summary>
        public int StepWidthWidening {
            get => stepWidthWidening;
            set {
                if (stepWidthWidening != value) {
                    ProcessData(stepWidthWidening, value, CurveParameterRefProperties.StepWidthWidening);
                    stepWidthWidening = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.StepWidthWidening);
                }
            }
        }

        /// <summary>
        /// Initial value 10, written as c6 when it differs from 10.
        /// </summary>
        public int StepWidthWideningMax {
            get => stepWidthWideningMax;
            set {
                if (stepWidthWideningMax != value) {
                    ProcessData(stepWidthWideningMax, value, CurveParameterRefProperties.StepWidthWideningMax);
                    stepWidthWideningMax = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.StepWidthWideningMax);
                }
            }
        }

        /// <summary>
        /// Saved as c5 when non-zero.
        /// </summary>
        public int StepWidthWideningUpperLimit {
            get => stepWidthWideningUpperLimit;
            set {
                if (stepWidthWideningUpperLimit != value) {
                    ProcessData(stepWidthWideningUpperLimit, value, CurveParameterRefProperties.StepWidthWideningUpperLimit);
                    stepWidthWideningUpperLimit = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.StepWidthWideningUpperLimit);
                }
            }
        }

        /// <summary>
        /// Backed by the field steppingHeight. Save writes it as e9 unless it is TimesOne. Load
        /// also maps the text ByHeight to TimesOne.
        /// </summary>
        public SteppingHeight SteppingHeightOption {
            get => steppingHeight;
            set {
                if (steppingHeight != value) {
                    ProcessData(steppingHeight, value, CurveParameterRefProperties.SteppingHeightOption);
                    steppingHeight = value;
                    var z = modifyEnqueue;
                    z?.SetModified();
                    OnChanged(CurveParameterRefProperties.SteppingHeightOption);
                }
            }
        }

        /// <summary>
        /// Each assignment goes through the target's setters. The target therefore records, marks
        /// itself modified and fires Changed only for values that differ from what it holds; equal
        /// values stay silent. Copying RibType also fires the target's StepWidthNarrowingUpperLimit
        /// notification. A null target throws NullReferenceException on the first assignment,
        /// before anything is copied.
        /// </summary>
        public void CopyTo(ICurveParameterRef target) {
            target.HeightCalculationKind = heightCalculationKind;
            target.HeightFactor = heightFactor;
            target.HeightOffset = heightOffset;
            target.CountStepMarksFairIsle = countStepMarksFairIsle;
            target.CountStepsFairIsle = countStepsFairIsle;
            target.CountTypeFairIsle = countTypeFairIsle;
            target.IsBindOffAndNarrowingInOneRow = isBindOffAndNarrowingInOneRow;
            target.IsCurveBindOffAllowed = isCurveBindOffAllowed;
            target.MinStepHeightAtEnd = minStepHeightAtEnd;
            target.MinStepHeightNarrowing = minStepHeightNarrowing;
            target.MinStepHeightWidening = minStepHeightWidening;
            target.PercentualBindOffWidth = percentualBindOffWidth;
            target.BindOffWidthInStitches = bindOffWidthInStitches;
            target.IsFixedBindOffWidthInStitches = isFixedBindOffWidthInStitches;
            // The target receives the same array instance, so in-place edits of its elements
            // through either object show up in both.
            target.PredefinedStepsBasePoints = predefinedStepsBasePoints;
            target.RibType = ribType;
            target.StepWidthNarrowing = stepWidthNarrowing;
            target.StepWidthNarrowingMax = stepWidthNarrowingMax;
            target.StepWidthNarrowingUpperLimit = stepWidthNarrowingUpperLimit;
            target.StepWidthWidening = stepWidthWidening;
            target.StepWidthWideningMax = stepWidthWideningMax;
            target.StepWidthWideningUpperLimit = stepWidthWideningUpperLimit;
            target.SteppingHeightOption = steppingHeight;
        }

        /// <summary>
        /// Asks the schema which version of this element to write. Version 0 means the element is
        /// not stored: the method returns null and leaves targetNode untouched. Version 1 writes
        /// the version attribute, then only the parameters that differ from their defaults, so a
        /// freshly constructed instance yields a node holding just the version. Any other version
        /// throws the exception built by ExceptionCreator.NotImplementedSchemaVersion.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode) {
            var num = schema.GetVersion(UOV.CurveParameterRef);
            if (num == 0)
                return null;
            targetNode.SetAttribute(AttributeName.v, num);
            // Each comparison below repeats a field initializer: max widths 1 and 10, bind-off
            // width 1, step counts 3 and 1, height factor 8, and the zero value for everything
            // else. This lets Load into a fresh instance restore omitted values.
            if (num == 1) {
                if (stepWidthNarrowing != 0)
                    targetNode.SetAttribute(AttributeName.c1, stepWidthNarrowing);
                // Reads the property rather than the field, but both return the same stored value.
                if (StepWidthNarrowingUpperLimit != 0)
                    targetNode.SetAttribute(AttributeName.c2, stepWidthNarrowingUpperLimit);
                if (stepWidthNarrowingMax != 1)
                    targetNode.SetAttribute(AttributeName.c3, stepWidthNarrowingMax);
                if (stepWidthWidening != 0)
                    targetNode.SetAttribute(AttributeName.c4, stepWidthWidening);
                if (stepWidthWideningUpperLimit != 0)
                    targetNode.SetAttribute(AttributeName.c5, stepWidthWideningUpperLimit);
                if (stepWidthWideningMax != 10)
                    targetNode.SetAttribute(AttributeName.c6, stepWidthWideningMax);
                if (isCurveBindOffAllowed)
                    targetNode.SetAttribute(AttributeName.c9, isCurveBindOffAllowed);
                if (minStepHeightNarrowing != 0)
                    targetNode.SetAttribute(AttributeName.d1, minStepHeightNarrowing);
                if (minStepHeightWidening != 0)
                    targetNode.SetAttribute(AttributeName.d2, minStepHeightWidening);
                // Compares with the enum's zero value, which is the field's initial value, so a
                // zero RibType is left out. countTypeFairIsle below is treated the same way.
                if (ribType != 0)
                    targetNode.SetAttribute(AttributeName.d3, ribType);
                if (minStepHeightAtEnd != 0)
                    targetNode.SetAttribute(AttributeName.d4, minStepHeightAtEnd);
                // Equals(0.0) treats -0.0 as zero, so -0.0 is not written. NaN differs from 0.0
                // and is written.
                if (!percentualBindOffWidth.Equals(0.0))
                    targetNode.SetAttribute(AttributeName.d5, percentualBindOffWidth);
                if (bindOffWidthInStitches != 1)
                    targetNode.SetAttribute(AttributeName.d6, bindOffWidthInStitches);
                if (isBindOffAndNarrowingInOneRow)
                    targetNode.SetAttribute(AttributeName.d7, isBindOffAndNarrowingInOneRow);
                // Points become child elements named d8, one per entry in array order, with their
                // coordinates as d8X and d8Y attributes. Worked example: the points (3,5) and
                // (7,9) produce two d8 children, which Load reads back in the same order. A null
                // or empty array adds no children.
                if (predefinedStepsBasePoints != null) {
                    var xpositions = predefinedStepsBasePoints;
                    for (var i = 0; i < xpositions.Length; i++) {
                        var position = xpositions[i];
                        var xelement1 = new XElement(AttributeName.d8.ToString());
                        xelement1.SetAttribute(AttributeName.d8X, position.X);
                        xelement1.SetAttribute(AttributeName.d8Y, position.Y);
                        targetNode.Add(xelement1);
                    }
                }
                if (countStepsFairIsle != 3)
                    targetNode.SetAttribute(AttributeName.d9, countStepsFairIsle);
                if (countStepMarksFairIsle != 1)
                    targetNode.SetAttribute(AttributeName.e1, countStepMarksFairIsle);
                if (countTypeFairIsle != 0)
                    targetNode.SetAttribute(AttributeName.e5, countTypeFairIsle);
                if (isFixedBindOffWidthInStitches)
                    targetNode.SetAttribute(AttributeName.e7, isFixedBindOffWidthInStitches);
                // Stepping height goes to e9 and the height kind to f0. Only version 1 Load reads
                // f0. Version 0 Load also accepts e6 for stepping height and reads the height kind
                // from the boolean e8.
                if (steppingHeight != SteppingHeight.TimesOne)
                    targetNode.SetAttribute(AttributeName.e9, steppingHeight);
                if (heightCalculationKind != HeightCalculationKind.ByHeight)
                    targetNode.SetAttribute(AttributeName.f0, heightCalculationKind);
                if (heightFactor != 8)
                    targetNode.SetAttribute(AttributeName.f1, heightFactor);
                if (heightOffset != 0)
                    targetNode.SetAttribute(AttributeName.f2, heightOffset);
            } else
                throw ExceptionCreator.NotImplementedSchemaVersion(GetType().Name, num);
            // The same targetNode that was passed in is returned unless it ended up with neither
            // attributes nor child elements.
            if (!targetNode.HasAttributes && !targetNode.HasElements)
                return null;
            return targetNode;
        }

        /// <summary>
        /// Returns false only when GetIntAttribute yields no value for the v attribute. Every other
        /// path returns true, including an unsupported version after it has been reported. Version
        /// 0 assigns through the public setters, so each differing value records undo data, marks
        /// the owner modified and fires Changed. Version 1 writes the fields directly and does none
        /// of that. Parameters absent from the node keep their current values in both versions.
        /// </summary>
        public bool Load(XElement node) {
            var version = node.GetIntAttribute(AttributeName.v);
            if (!version.HasValue)
                return false;

            // The version must be read before any parameter, because the branch decides whether
            // values go through the setters or straight into the fields.
            switch (version.Value) {
                case 0:
                    // Attribute names are matched case-sensitively against AttributeName. Unknown
                    // names produce a warning. Known names without a case below, such as v, f0, f1
                    // and f2, are skipped silently. On a parse error the property keeps its value,
                    // and if ErrorParseDataElement returns, the loop goes on with the next
                    // attribute.
                    foreach (var x in node.Attributes()) {
                        if (Enum.TryParse(x.Name.LocalName, out AttributeName enum1))
                            switch (enum1) {
                                case AttributeName.c1:
                                    if (int.TryParse(x.Value, out var num3))
                                        StepWidthNarrowing = num3;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.c2:
                                    if (int.TryParse(x.Value, out var num4))
                                        StepWidthNarrowingUpperLimit = num4;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.c3:
                                    if (int.TryParse(x.Value, out var num5))
                                        StepWidthNarrowingMax = num5;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.c4:
                                    if (int.TryParse(x.Value, out var num6))
                                        StepWidthWidening = num6;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.c5:
                                    if (int.TryParse(x.Value, out var num7))
                                        StepWidthWideningUpperLimit = num7;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.c6:
                                    if (int.TryParse(x.Value, out var num8))
                                        StepWidthWideningMax = num8;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.c9:
                                    if (bool.TryParse(x.Value, out var flag3))
                                        IsCurveBindOffAllowed = flag3;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d1:
                                    if (int.TryParse(x.Value, out var num9))
                                        MinStepHeightNarrowing = num9;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d2:
                                    if (int.TryParse(x.Value, out var num10))
                                        MinStepHeightWidening = num10;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d3:
                                    // Enum.TryParse accepts member names and also numeric text. A
                                    // number is accepted even when no RibType member has that
                                    // value.
                                    if (Enum.TryParse(x.Value, out RibType result1))
                                        RibType = result1;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d4:
                                    if (int.TryParse(x.Value, out var num11))
                                        MinStepHeightAtEnd = num11;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d5:
                                    // Parsed with the invariant culture and NumberStyles.Any, so
                                    // "0.5" reads as one half on any machine. Thousands separators
                                    // and currency symbols are tolerated.
                                    if (double.TryParse(x.Value, NumberStyles.Any, CultureInfo.InvariantCulture,
                                        out var num12))
                                        PercentualBindOffWidth = num12;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d6:
                                    if (int.TryParse(x.Value, out var num13))
                                        BindOffWidthInStitches = num13;
                                    else {
                                        // This is the only version 0 parameter with a fallback.
                                        // Before the error is reported, the width is set back to 1
                                        // through the setter, which itself records and fires if
                                        // the value was not already 1.
                                        BindOffWidthInStitches = 1;
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    }
                                    break;
                                case AttributeName.d7:
                                    if (bool.TryParse(x.Value, out var flag5))
                                        IsBindOffAndNarrowingInOneRow = flag5;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.d9:
                                    if (int.TryParse(x.Value, out var num14))
                                        CountStepsFairIsle = num14;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.e1:
                                    if (int.TryParse(x.Value, out var num15))
                                        CountStepMarksFairIsle = num15;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.e5:
                                    if (Enum.TryParse(x.Value, out ShapeMultiStepCountType result2))
                                        CountTypeFairIsle = result2;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.e6:
                                    // e6 and e9 both set SteppingHeightOption with the same rules.
                                    // If both are present, whichever comes later in document order
                                    // wins. When Enum.TryParse rejects the text, the literal
                                    // ByHeight still maps to TimesOne.
                                    if (Enum.TryParse(x.Value, out SteppingHeight result3))
                                        SteppingHeightOption = result3;
                                    else if (x.Value == "ByHeight")
                                        SteppingHeightOption = SteppingHeight.TimesOne;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.e7:
                                    if (bool.TryParse(x.Value, out var flag6))
                                        IsFixedBindOffWidthInStitches = flag6;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.e8:
                                    // The boolean picks the height kind. Worked example: "True"
                                    // gives ByTable and "false" gives ByHeight. bool.TryParse
                                    // ignores case, but text such as "1" is rejected.
                                    if (bool.TryParse(x.Value, out var flag7))
                                        HeightCalculationKind = !flag7 ? HeightCalculationKind.ByHeight : HeightCalculationKind.ByTable;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                                case AttributeName.e9:
                                    if (Enum.TryParse(x.Value, out SteppingHeight result4))
                                        SteppingHeightOption = result4;
                                    else if (x.Value == "ByHeight")
                                        SteppingHeightOption = SteppingHeight.TimesOne;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, enum1.ToString());
                                    break;
                            }
                        else
                            ExceptionCreator.WarningParseAttribute(node.Name.LocalName, x.Name.LocalName, WarningType.NotKnown);
                    }

                    // Child element names are matched ignoring case, so "D8" also counts. Unknown
                    // names produce a warning, and known names other than d8 are ignored. Each d8
                    // child yields exactly one point. A missing or unparsable coordinate keeps the
                    // value of a new Position<int>. Warnings and errors name the parent node, not
                    // the child.
                    var list = new List<Position<int>>();
                    foreach (var xelement1 in node.Elements()) {
                        if (!Enum.TryParse(xelement1.Name.LocalName, true, out AttributeName result5)) {
                            ExceptionCreator.WarningParseAttribute(node.Name.LocalName, xelement1.Name.LocalName,
                                WarningType.NotKnown);
                        } else if (result5 == AttributeName.d8) {
                            var position = new Position<int>();
                            foreach (var xattribute1 in xelement1.Attributes()) {
                                if (!Enum.TryParse(xattribute1.Name.LocalName, out AttributeName result6)) {
                                    ExceptionCreator.WarningParseAttribute(node.Name.LocalName,
                                        xattribute1.Name.LocalName, WarningType.NotKnown);
                                } else if (result6 == AttributeName.d8X) {
                                    if (int.TryParse(xattribute1.Value, out var num16))
                                        position.X = num16;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result6.ToString());
                                } else if (result6 == AttributeName.d8Y) {
                                    if (int.TryParse(xattribute1.Value, out var num17))
                                        position.Y = num17;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result6.ToString());
                                }
                            }

                            list.Add(position);
                        }
                    }

                    // Without any d8 children the existing points stay. The break leaves the
                    // switch and the method returns true.
                    if (list.Count <= 0)
                        break;
                    // ToArray always creates a new array, so the reference comparison in the
                    // setter counts this as a change, even if the points are the same.
                    PredefinedStepsBasePoints = list.ToArray();
                    break;
                case 1:
                    // Reads the same names as version 0, except that e6 and e8 are ignored and f0,
                    // f1 and f2 are read. Each value is parsed straight into its field through the
                    // out argument.
                    foreach (var attribute in node.Attributes()) {
                        if (!Enum.TryParse(attribute.Name.LocalName, out AttributeName result7)) {
                            ExceptionCreator.WarningParseAttribute(node.Name.LocalName, attribute.Name.LocalName,
                                WarningType.NotKnown);
                        } else {
                            switch (result7) {
                                case AttributeName.c1:
                                    // Because the out argument is the field itself, a failed parse
                                    // has already set it to 0 before the error is reported. Worked
                                    // example: "abc" leaves stepWidthNarrowing at 0, not at its
                                    // previous value. int.TryParse without a provider uses the
                                    // current culture.
                                    if (int.TryParse(attribute.Value, out stepWidthNarrowing))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.c2:
                                    if (int.TryParse(attribute.Value, out stepWidthNarrowingUpperLimit))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.c3:
                                    if (int.TryParse(attribute.Value, out stepWidthNarrowingMax))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.c4:
                                    if (int.TryParse(attribute.Value, out stepWidthWidening))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.c5:
                                    if (int.TryParse(attribute.Value, out stepWidthWideningUpperLimit))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.c6:
                                    if (int.TryParse(attribute.Value, out stepWidthWideningMax))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.c9:
                                    // A failed bool parse writes false into the field. A flag that
                                    // was true therefore becomes false when its attribute text is
                                    // bad.
                                    if (bool.TryParse(attribute.Value, out isCurveBindOffAllowed))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d1:
                                    if (int.TryParse(attribute.Value, out minStepHeightNarrowing))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d2:
                                    if (int.TryParse(attribute.Value, out minStepHeightWidening))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d3:
                                    // On failure the field falls to the enum's zero value. Numeric
                                    // text is accepted here as well.
                                    if (Enum.TryParse(attribute.Value, out ribType))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d4:
                                    if (int.TryParse(attribute.Value, out minStepHeightAtEnd))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d5:
                                    if (double.TryParse(attribute.Value, NumberStyles.Any, CultureInfo.InvariantCulture,
                                        out percentualBindOffWidth))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d6:
                                    if (int.TryParse(attribute.Value, out bindOffWidthInStitches))
                                        break;
                                    // The failed parse has written 0, so the width is put back to
                                    // 1 here. This matches the default Save leaves out.
                                    bindOffWidthInStitches = 1;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d7:
                                    if (bool.TryParse(attribute.Value, out isBindOffAndNarrowingInOneRow))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.d9:
                                    if (int.TryParse(attribute.Value, out countStepsFairIsle))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.e1:
                                    if (int.TryParse(attribute.Value, out countStepMarksFairIsle))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.e5:
                                    if (Enum.TryParse(attribute.Value, out countTypeFairIsle))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.e7:
                                    if (bool.TryParse(attribute.Value, out isFixedBindOffWidthInStitches))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.e9:
                                    // A failed Enum.TryParse writes the enum's zero value into the
                                    // field. The ByHeight check then overwrites it with TimesOne.
                                    // Any other bad text leaves the zero value in place.
                                    if (Enum.TryParse(attribute.Value, out steppingHeight))
                                        break;
                                    if (attribute.Value == "ByHeight") {
                                        steppingHeight = SteppingHeight.TimesOne;
                                        break;
                                    }

                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.f0:
                                    // On failure the field drops to the enum's zero value rather
                                    // than keeping its previous kind.
                                    if (Enum.TryParse(attribute.Value, out heightCalculationKind))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.f1:
                                    // byte.TryParse rejects text outside 0 to 255. Worked example:
                                    // "300" fails and leaves heightFactor at 0, not at the default
                                    // 8.
                                    if (byte.TryParse(attribute.Value, out heightFactor))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                                case AttributeName.f2:
                                    // Same byte range rule as the factor above. A failure leaves
                                    // the offset at 0.
                                    if (byte.TryParse(attribute.Value, out heightOffset))
                                        break;
                                    ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result7.ToString());
                                    break;
                            }
                        }
                    }

                    // Points are read exactly as in version 0: element names ignoring case, one
                    // point per d8 child, and warnings naming the parent node.
                    var list2 = new List<Position<int>>();
                    foreach (var xelement2 in node.Elements()) {
                        if (!Enum.TryParse(xelement2.Name.LocalName, true, out AttributeName result14)) {
                            ExceptionCreator.WarningParseAttribute(node.Name.LocalName, xelement2.Name.LocalName,
                                WarningType.NotKnown);
                        } else if (result14 == AttributeName.d8) {
                            var position2 = new Position<int>();
                            foreach (var xattribute2 in xelement2.Attributes()) {
                                if (!Enum.TryParse(xattribute2.Name.LocalName, out AttributeName result8)) {
                                    ExceptionCreator.WarningParseAttribute(node.Name.LocalName,
                                        xattribute2.Name.LocalName, WarningType.NotKnown);
                                } else if (result8 == AttributeName.d8X) {
                                    if (int.TryParse(xattribute2.Value, out var num18))
                                        position2.X = num18;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result8.ToString());
                                } else if (result8 == AttributeName.d8Y) {
                                    if (int.TryParse(xattribute2.Value, out var num19))
                                        position2.Y = num19;
                                    else
                                        ExceptionCreator.ErrorParseDataElement(node.Name.LocalName, result8.ToString());
                                }
                            }

                            list2.Add(position2);
                        }
                    }

                    // With no d8 children the current array is kept, as in version 0.
                    if (list2.Count <= 0)
                        break;
                    // Assigned to the field directly, so unlike version 0 no Changed event fires
                    // and no undo data is recorded.
                    predefinedStepsBasePoints = list2.ToArray();
                    break;
                // For an unknown version no parameter is changed. The problem is passed to
                // ErrorParseDataElement with NotImplementedVersion_ext, and if that call returns,
                // the method still returns true.
                default:
                    ExceptionCreator.ErrorParseDataElement
                    (node.Name.LocalName, "SchemaVersion", ErrorType.NotImplementedVersion_ext);
                    break;
            }

            return true;
        }

        /// <summary>
        /// The member names are the attribute and element names used in the XML. Load matches file
        /// names against them by name, and Save names the point elements with d8.ToString().
        /// Renaming a member therefore changes what is recognized in existing files. The numeric
        /// values play no part in matching names.
        /// </summary>
        private enum AttributeName {
            c1 = 0,
            c2 = 1,
            c3 = 2,
            c4 = 3,
            c5 = 4,
            c6 = 5,
            c7 = 6,
            c8 = 7,
            c9 = 8,
            d1 = 9,
            d2 = 10,
            d3 = 11,
            d4 = 12,
            d5 = 13,
            d6 = 14,
            d7 = 15,
            d8 = 16,
            d8X = 17,
            d8Y = 18,
            d9 = 19,
            e1 = 20,
            e2 = 21,
            e3 = 22,
            e4 = 23,
            e5 = 24,
            e6 = 25,
            e7 = 26,
            e8 = 27,
            e9 = 28,
            f0 = 29,
            f1 = 30,
            f2 = 31,
            /// <summary>
            /// v carries the schema version. Neither attribute switch has a case for it, so meeting
            /// it in the attribute loops causes no warning.
            /// </summary>
            v = 32,
        }

        // The stepping of a line made from grading steps, kept as set.
        public int StartRow { get; set; }

        /// <summary>
        /// None of these auto-properties takes part in change tracking. Setting them raises no
        /// Changed event, records no undo data and does not mark the owner modified. CopyTo, Save
        /// and Load leave them out, so their values exist only for the lifetime of this instance.
        /// </summary>
        public int EndRow { get; set; }

        /// <summary>
        /// It is stored as given. Nothing here ties it to StartRow or EndRow.
        /// </summary>
        public int StepCount { get; set; }

        /// <summary>
        /// A byte, so any value from 0 to 255 is accepted. No check is made here on which values
        /// are meaningful.
        /// </summary>
        public byte Direction { get; set; }

        /// <summary>
        /// BaseHeight and StepWidth are doubles, unlike the int step-width parameters above. They
        /// are separate storage and do not feed StepWidthNarrowing or StepWidthWidening.
        /// </summary>
        public double BaseHeight { get; set; }

        public bool IsFixed { get; set; }

        public double StepWidth { get; set; }
        public int SeamWidth { get; set; }

        /// <summary>
        /// SeamWidth, SeamCornerType and SeamOffset are plain ints with no range check and no
        /// default beyond zero.
        /// </summary>
        public int SeamCornerType { get; set; }

        public int SeamOffset { get; set; }
    }
}
