/*
 * Keeps a region's settings as a sparse map from ConfigurationProperties keys to boxed values,
 * where a key missing at one level is looked up in the parent configuration, up to a root that
 * answers with the type's default. Every typed property goes through GetValue or SetValue.
 * SetValue and RemoveValue log the old and new values into the current open transaction, mark the
 * region modified, fire Changed and publish a ConfigurationDataChangedMessage; HandleUndoOperation
 * and HandleRedoOperation replay those logged entries. Save and Load write and read only the
 * values held at this level, as typed child XML elements, and Load fills the map directly without
 * logging or notifying.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Infrastructure.Data
{
    /// <summary>
    /// Holds the configuration settings of a region. Values that are not set are inherited from the parent configuration.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Configuration of Region: {Region.Name}")]
    internal sealed class ConfigurationDataAdapter : IConfigurationData, IDataContract, ITransactionClient, IConfigurationCommonInfo
    {
        /// <summary>
        /// Names of the XML attributes used by Save and Load. On the configuration node, t0 carries
        /// the format version. On a property element, Load treats t0, type and t1 alike as the
        /// value's type name, and value and v alike as the value text. Save writes type/value only
        /// for the comb and clamp entry and t1/v for every other entry. Any other attribute name on
        /// a property element is reported as an unknown warning and skipped.
        /// </summary>
        enum ConfigurationAttribute
        {
            t0,
            type,
            t1,
            value,
            v
        }

        /// <summary>
        /// Positions in a transaction entry's Parameters list. SetValue and RemoveValue add the
        /// property, the old value, the new value and the change kind in exactly this order, and
        /// the undo and redo handlers read them back by these indexes, so both sides must change
        /// together.
        /// </summary>
        private const int AuxIdentifierForProperties = 0;
        private const int AuxIdentifierForOldValue = 1;
        private const int AuxIdentifierForNewValue = 2;
        private const int AuxIdentifierForChange = 3;

        #region Files

        /// <summary>
        /// Enum settings are stored as their member name string, not as the enum itself. The getter
        /// reads that string through the parent chain and parses it. When no level holds a value,
        /// the string is null, TryParse fails and result keeps its default, which is the member
        /// with numeric value 0. The setter stores value.ToString(), so a level that was set
        /// carries the member's name.
        /// </summary>
        public YarnLengthControlWorkingMode YarnLengthControlWorkingMode
        {
            get
            {
                YarnLengthControlWorkingMode result;
                // The bool returned by TryParse is ignored, so an unparsable stored string gives
                // the same zero member as a missing one.
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.YlcWm), out result);
                return result;
            }
            set
            {
                SetValue(ConfigurationProperties.YlcWm, value.ToString());
            }
        }

        /// <summary>
        /// Description and comment strings come back null when no level has set them, because
        /// default(string) is null.
        /// </summary>
        public string YarnLengthControlWorkingModeDescription
        {
            get { return this.GetValue<string>(ConfigurationProperties.YlcWmD); }
            set { SetValue(ConfigurationProperties.YlcWmD, value); }
        }

        /// <summary>
        /// Numeric getters unbox the stored object straight to the requested type, so the stored
        /// value must be of exactly that type; for example, a value stored as ushort and read as
        /// short throws InvalidCastException. With nothing stored anywhere in the chain, the result
        /// is 0.
        /// </summary>
        public short YarnLengthControlCorrectionAllWheels
        {
            get { return this.GetValue<short>(ConfigurationProperties.YlcCw); }
            set { SetValue(ConfigurationProperties.YlcCw, value); }
        }

        public string YarnLengthControlCorrectionAllWheelsDescription
        {
            get { return this.GetValue<string>(ConfigurationProperties.YlcCwD); }
            set { SetValue(ConfigurationProperties.YlcCwD, value); }
        }

        public ushort YarnLengthControlMaxDeviationPerRow
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.YlcMdr); }
            set { SetValue(ConfigurationProperties.YlcMdr, value); }
        }

        public string YarnLengthControlMaxDeviationPerRowDescription
        {
            get { return this.GetValue<string>(ConfigurationProperties.YlcMdrD); }
            set { SetValue(ConfigurationProperties.YlcMdrD, value); }
        }

        public short YarnLengthControlCorrectionOriginal
        {
            get { return this.GetValue<short>(ConfigurationProperties.YlcCo); }
            set { SetValue(ConfigurationProperties.YlcCo, value); }
        }

        public string YarnLengthControlCorrectionOriginalDescription
        {
            get { return this.GetValue<string>(ConfigurationProperties.YlcCoD); }
            set { SetValue(ConfigurationProperties.YlcCoD, value); }
        }

        public short YarnLengthControlMinDistanceOriginal
        {
            get { return this.GetValue<short>(ConfigurationProperties.YlcMdo); }
            set { SetValue(ConfigurationProperties.YlcMdo, value); }
        }

        public short YarnLengthControlMinDistanceOriginalChangedNeedles
        {
            get { return this.GetValue<short>(ConfigurationProperties.YlcMdoN); }
            set { SetValue(ConfigurationProperties.YlcMdoN, value); }
        }

        public string YarnLengthControlMinDistanceOriginalDescription
        {
            get { return this.GetValue<string>(ConfigurationProperties.YlcMdoD); }
            set { SetValue(ConfigurationProperties.YlcMdoD, value); }
        }

        /// <summary>
        /// A byte setting. Save tags a byte value with the runtime type name Byte, which Load's
        /// Byte case parses back into a byte, so GetValue&lt;byte&gt; unboxes it after a reload.
        /// </summary>
        public byte FloatBindingDistance
        {
            get { return this.GetValue<byte>(ConfigurationProperties.FloatBindingDistance); }
            set
            {
                SetValue(ConfigurationProperties.FloatBindingDistance, value);
            }
        }

        /// <summary>
        /// Unset booleans read as false at every level until this level or one of its ancestors
        /// stores a value.
        /// </summary>
        public bool CanPickUpOneNeedle
        {
            get { return this.GetValue<bool>(ConfigurationProperties.AllowOneNeedlePickUp); }
            set { SetValue(ConfigurationProperties.AllowOneNeedlePickUp, value); }
        }

        /// <summary>
        /// Values of type UnionKeyOrId held at this level are the ones UsedKnittingElements
        /// collects, so setting any of these knitting-element properties makes it appear there.
        /// </summary>
        public UnionKeyOrId JacquardIntarsiaStartKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.JacquardIntarsiaStartKe); }
            set { SetValue(ConfigurationProperties.JacquardIntarsiaStartKe, value); }
        }

        public UnionKeyOrId JacquardIntarsiaEndKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.JacquardIntarsiaEndKe); }
            set { SetValue(ConfigurationProperties.JacquardIntarsiaEndKe, value); }
        }

        public UnionKeyOrId JacquardBlockStartKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.JacquardBlockStartKe); }
            set { SetValue(ConfigurationProperties.JacquardBlockStartKe, value); }
        }

        public UnionKeyOrId JacquardBlockEndKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.JacquardBlockEndKe); }
            set { SetValue(ConfigurationProperties.JacquardBlockEndKe, value); }
        }

        // The settings of the configuration interface that this class held in no piece: stored
        // and inherited as its other values are.

        public bool IsYgnfConfiguration
        {
            // There is no setter, so this level only gets its own value through Load, CopyFrom or
            // Clone; otherwise the parent chain answers, or false at the root.
            get { return this.GetValue<bool>(ConfigurationProperties.IsYgnfConfiguration); }
        }

        /// <summary>
        /// Returns this same instance, so IConfigurationCommonInfo members such as ShawlRight read
        /// from this level and its parents.
        /// </summary>
        public IConfigurationCommonInfo CommonInfo
        {
            get { return this; }
        }

        /// <summary>
        /// Explicit implementation: it is reachable only through the IConfigurationCommonInfo view,
        /// for example via CommonInfo, and it is read-only like IsYgnfConfiguration.
        /// </summary>
        bool IConfigurationCommonInfo.ShawlRight
        {
            get { return this.GetValue<bool>(ConfigurationProperties.ShawlRight); }
        }

        /// <summary>
        /// Byte setting with the same lookup and storage rules as FloatBindingDistance.
        /// </summary>
        public byte AdjustSingleToDouble
        {
            get { return this.GetValue<byte>(ConfigurationProperties.AdjustSingleToDouble); }
            set { SetValue(ConfigurationProperties.AdjustSingleToDouble, value); }
        }

        public bool UseClampConfiguration
        {
            get { return this.GetValue<bool>(ConfigurationProperties.UseClampConfiguration); }
            set { SetValue(ConfigurationProperties.UseClampConfiguration, value); }
        }

        /// <summary>
        /// ushort setting. If a child stores nothing and its parent stores 12, the child reads 12;
        /// once the child sets 20, the child reads 20 and the parent still reads 12.
        /// </summary>
        public ushort StitchWidth
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.StitchWidth); }
            set { SetValue(ConfigurationProperties.StitchWidth, value); }
        }

        /// <summary>
        /// Fires only the Changed event for the given property. Unlike SetValue, it stores nothing,
        /// logs no transaction entry, does not mark the region modified and publishes no aggregator
        /// message.
        /// </summary>
        public void RaisePropertyChanged(ConfigurationProperties property)
        {
            this.OnChanged(property);
        }

        /// <summary>
        /// Replays one logged entry. Only entries of type Changed whose Reference is a
        /// ConfigurationDataAdapter are handled, and the work is done on that referenced instance,
        /// which need not be this one. For either change kind, the recorded new value is written
        /// back through SetValue. That call again marks the region modified, fires Changed and
        /// publishes a message, and it logs a new entry if a transaction is open at that moment.
        /// </summary>
        public void HandleRedoOperation(ITaskItemDataBase element)
        {
            if (element as ITaskItemDataObject is ITaskItemDataObject currentChange)
            {
                if (currentChange.Type == TransactionModification.Changed)
                {
                    if (currentChange.Reference as ConfigurationDataAdapter is ConfigurationDataAdapter configuration)
                    {
                        // These unboxing casts assume the four-slot layout written by SetValue or
                        // RemoveValue. An entry built any other way would fail here.
                        var propertyChanged = (ConfigurationProperties)currentChange.Parameters[AuxIdentifierForProperties];
                        var oldValue = currentChange.Parameters[AuxIdentifierForOldValue];
                        var newValue = currentChange.Parameters[AuxIdentifierForNewValue];
                        var change = (ConfigurationDataChangedMessage.ChangeKind)currentChange.Parameters[AuxIdentifierForChange];
                        if (configuration != null)
                        {
                            if (change == ConfigurationDataChangedMessage.ChangeKind.ValueSetFirstTime)
                            {
                                configuration.SetValue(propertyChanged, newValue);
                            }
                            else
                            {
                                configuration.SetValue(propertyChanged, newValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses one logged entry on the configuration it references. For ValueChanged, the old
        /// value is written back through SetValue, with all of SetValue's side effects. For any
        /// other kind, the key is removed from that configuration's dictionary, so reads fall back
        /// to its parent. That path fires no Changed event, does not mark the region modified, and
        /// only publishes a message when the aggregator has handlers.
        /// </summary>
        public void HandleUndoOperation(ITaskItemDataBase element)
        {
            if (element as ITaskItemDataObject is ITaskItemDataObject currentChange)
            {
                if (currentChange.Type == TransactionModification.Changed)
                {
                    if (currentChange.Reference as ConfigurationDataAdapter is ConfigurationDataAdapter configuration)
                    {
                        var propertyChanged = (ConfigurationProperties)currentChange.Parameters[AuxIdentifierForProperties];
                        var oldValue = currentChange.Parameters[AuxIdentifierForOldValue];
                        var newValue = currentChange.Parameters[AuxIdentifierForNewValue];
                        var change = (ConfigurationDataChangedMessage.ChangeKind)currentChange.Parameters[AuxIdentifierForChange];
                        if (configuration != null)
                        {
                            if (change == ConfigurationDataChangedMessage.ChangeKind.ValueChanged)
                            {
                                // The key still exists at this level here, so SetValue classifies
                                // this write as another ValueChanged.
                                configuration.SetValue(propertyChanged, oldValue);
                            }
                            else
                            {
                                // Dictionary.Remove returns false, without throwing, when the key
                                // is already absent.
                                bool isRemoved = configuration.m_propertes.Remove(propertyChanged);
                                if (EventAggregator.HasHandlers)
                                {
                                    // The message carries the logged change kind and property so
                                    // subscribers can refresh what they show for it.
                                    EventAggregator.Publish(new ConfigurationDataChangedMessage(this, change, propertyChanged));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Is called when the undo operation is being reset
        /// </summary>
        public void ResetChanges()
        {

        }

        public void UpdateTransactionClient()
        {
        }

        /// <summary>
        /// Boolean flag with the same inheritance rules as the other boolean settings: false until
        /// some level in the chain stores a value.
        /// </summary>
        public bool CanReducedCombHooks
        {
            get { return this.GetValue<bool>(ConfigurationProperties.ReducedCombHooks); }
            set { SetValue(ConfigurationProperties.ReducedCombHooks, value); }
        }

        public bool IsClampingDisableAfterKnitIn
        {
            get { return this.GetValue<bool>(ConfigurationProperties.ClampingDisableAfterKnitIn); }
            set { SetValue(ConfigurationProperties.ClampingDisableAfterKnitIn, value); }
        }

        /// <summary>
        /// String-backed enum, as in YarnLengthControlWorkingMode: an unset or unparsable value
        /// reads as the member with value 0.
        /// </summary>
        public CombThreadType UsedCombThreadType
        {
            get
            {
                CombThreadType result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.UsedCombThreadType), out result);
                return result;
            }
            set { SetValue(ConfigurationProperties.UsedCombThreadType, value.ToString()); }
        }


        /// <summary>
        /// Knitting-element reference counted by UsedKnittingElements when held at this level.
        /// </summary>
        public UnionKeyOrId CombThreadOnePartKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.CombThreadOnePartKe); }
            set { SetValue(ConfigurationProperties.CombThreadOnePartKe, value); }
        }

        public UnionKeyOrId CombThreadTwoPartsKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.CombThreadTwoPartsKe); }
            set { SetValue(ConfigurationProperties.CombThreadTwoPartsKe, value); }
        }

        /// <summary>
        /// Boolean flag; setting it to false at a child level still overrides a true inherited from
        /// the parent, because the key then exists at the child.
        /// </summary>
        public bool IsKnitInBeforeStart
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnitInBeforeStart); }
            set { SetValue(ConfigurationProperties.KnitInBeforeStart, value); }
        }

        public UnionKeyOrId KnitInOnePartKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.KnitInOnePartKe); }
            set { SetValue(ConfigurationProperties.KnitInOnePartKe, value); }
        }

        public UnionKeyOrId KnitInTwoPartsKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.KnitInTwoPartsKe); }
            set { SetValue(ConfigurationProperties.KnitInTwoPartsKe, value); }
        }

        public UnionKeyOrId KnitInBetweenPartsKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.KnitInBetweenPartsKe); }
            set { SetValue(ConfigurationProperties.KnitInBetweenPartsKe, value); }
        }

        public bool UseComb
        {
            get { return this.GetValue<bool>(ConfigurationProperties.UseComb); }
            set {
                // The check runs before SetValue, so a rejected set leaves the dictionary, the
                // transaction log and all listeners untouched. The exception thrown is a plain
                // Exception.
                if(Region is IDesignRegionData)
                {
                    throw new Exception("The comb is not allowed for usage in zones");
                }
                SetValue(ConfigurationProperties.UseComb, value);
            }
        }

        /// <summary>
        /// Falls back to a fresh instance from DependencyInjectionFactory when no level stores one.
        /// </summary>
        public ICombAndClampData CombAndClampData
        {
            get
            {
                ICombAndClampData result = this.GetValue<ICombAndClampData>(ConfigurationProperties.CombAndClampData);
                if (result == null)
                {
                    // The fallback instance is not stored, so each call without a stored value
                    // returns a new object, and changes made to it are not kept by this
                    // configuration. Use SetCombAndClampData to store one.
                    result = DependencyInjectionFactory.GetInstance<ICombAndClampData>();
                }
                return result;
            }
        }

        /// <summary>
        /// Stores the read-write data under the CombAndClampData key after casting it to
        /// ICombAndClampData; the cast throws InvalidCastException if the object does not implement
        /// that interface. Save nests its data as a child element only when the runtime type is
        /// CombAndClampData.
        /// </summary>
        public void SetCombAndClampData(ICombAndClampDataRw combAndClampDataRw)
        {
            SetValue(ConfigurationProperties.CombAndClampData, (ICombAndClampData)combAndClampDataRw);
        }

        /// <summary>
        /// Key16 values are written by Save with the type name Key16 and read by Load's Key16 case.
        /// They are not UnionKeyOrId values, so UsedKnittingElements leaves them out.
        /// </summary>
        public Key16 SintralPrintKeyRs17
        {
            get { return this.GetValue<Key16>(ConfigurationProperties.SintralPrintKeyRs17); }
            set { SetValue(ConfigurationProperties.SintralPrintKeyRs17, value); }
        }

        /// <summary>
        /// Boolean flag stored under the CombBySintralPrint key; note that the property name and
        /// the key name differ.
        /// </summary>
        public bool UseCombFromSintralPrint
        {
            get { return this.GetValue<bool>(ConfigurationProperties.CombBySintralPrint); }
            set { SetValue(ConfigurationProperties.CombBySintralPrint, value); }
        }

        public bool CanKnitInOverwidth
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnitInOverwidth); }
            set { SetValue(ConfigurationProperties.KnitInOverwidth, value); }
        }

        public bool DoKnitInUpToCenter
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnitInUpToCenter); }
            set { SetValue(ConfigurationProperties.KnitInUpToCenter, value); }
        }

        /// <summary>
        /// Unsigned 32-bit setting. Save tags it UInt32, which Load's UInt32 case parses back into
        /// a uint.
        /// </summary>
        public uint KnitInNeedles
        {
            get { return this.GetValue<uint>(ConfigurationProperties.KnitInNeedles); }
            set { SetValue(ConfigurationProperties.KnitInNeedles, value); }
        }

        public uint KnitInInch
        {
            get { return this.GetValue<uint>(ConfigurationProperties.KnitInInch); }
            set { SetValue(ConfigurationProperties.KnitInInch, value); }
        }

        /// <summary>
        /// String-backed enum: the getter parses the stored name and gives the zero member when
        /// nothing parses.
        /// </summary>
        public SeparatePatternAreasInstruction SeparatePatternAreasInstruction
        {
            get
            {
                SeparatePatternAreasInstruction result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.SeparatePatternAreasInstruction), out result);
                return result;
            }
            set { SetValue(ConfigurationProperties.SeparatePatternAreasInstruction, value.ToString()); }
        }

        public bool IsSwitchOffFabriceSensorOnW0
        {
            get { return this.GetValue<bool>(ConfigurationProperties.SwitchOfFabriceSensorOnW0); }
            set { SetValue(ConfigurationProperties.SwitchOfFabriceSensorOnW0, value); }
        }

        public bool CanHaveDifferentStichLengthOnRow
        {
            get { return this.GetValue<bool>(ConfigurationProperties.DifferentStichLengthOnRows); }
            set { SetValue(ConfigurationProperties.DifferentStichLengthOnRows, value); }
        }

        public bool CanHaveDifferentStichLengthShapeEdge
        {
            get { return this.GetValue<bool>(ConfigurationProperties.DifferentStichLengthShapeEdge); }
            set { SetValue(ConfigurationProperties.DifferentStichLengthShapeEdge, value); }
        }

        /// <summary>
        /// String-backed enum like YarnLengthControlWorkingMode; an unset value reads as the zero
        /// member.
        /// </summary>
        public TakeDownInEmptyRows TakeDownInEmptyRows
        {
            get
            {
                TakeDownInEmptyRows result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.TakeDownInEmptyRows), out result);
                return result;
            }
            set
            {
                SetValue(ConfigurationProperties.TakeDownInEmptyRows, value.ToString());
            }
        }

        /// <summary>
        /// String-backed enum whose type is nested in IControlDataEnums; it follows the same read
        /// and write rules as the other enum settings.
        /// </summary>
        public IControlDataEnums.YcCombine YcCombineInstruction
        {
            get
            {
                IControlDataEnums.YcCombine result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.YcCombineInstruction), out result);
                return result;
            }
            set
            {
                SetValue(ConfigurationProperties.YcCombineInstruction, value.ToString());
            }
        }
        /// <summary>
        /// ushort setting. Save tags it UInt16, which Load's UInt16 case parses back into a ushort.
        /// </summary>
        public ushort AdditionalDistanceForYcCorrection
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.AdditionalDistanceForYcCorrection); }
            set { SetValue(ConfigurationProperties.AdditionalDistanceForYcCorrection, value); }
        }

        /// <summary>
        /// String-backed enum; it is stored independently of the UseKnittingInRacking flag.
        /// </summary>
        public KnittingInRackingCollect KnittingInRackingCollect
        {
            get
            {
                KnittingInRackingCollect result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.KnittingInRackingCollect), out result);
                return result;
            }
            set { SetValue(ConfigurationProperties.KnittingInRackingCollect, value.ToString()); }
        }

        public bool CanShiftNeedleActionWhileKnitInRacking
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnittingInRackingShiftNeedleAction); }
            set { SetValue(ConfigurationProperties.KnittingInRackingShiftNeedleAction, value); }
        }

        /// <summary>
        /// Boolean flag. It is written through this.SetValue, which is the same call as SetValue.
        /// </summary>
        public bool UseKnittingInRacking
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnittingInRacking); }
            set { this.SetValue(ConfigurationProperties.KnittingInRacking, value); }
        }

        /// <summary>
        /// ushort setting, stored independently of the MSEC NPJ values in the Sintral section.
        /// </summary>
        public ushort ValueNpjP
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.ValueNpjP); }
            set { SetValue(ConfigurationProperties.ValueNpjP, value); }
        }

        public ushort ValueNpjN
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.ValueNpjN); }
            set { SetValue(ConfigurationProperties.ValueNpjN, value); }
        }

        /// <summary>
        /// Knitting-element reference used for one direction of the gauge switch; the opposite
        /// direction has its own key below.
        /// </summary>
        public UnionKeyOrId MultiGaugeCoarseToFineKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.MultiGaugeCoarseToFineKe); }
            set { SetValue(ConfigurationProperties.MultiGaugeCoarseToFineKe, value); }
        }
        public UnionKeyOrId MultiGaugeFineToCoarseKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.MultiGaugeFineToCoarseKe); }
            set { SetValue(ConfigurationProperties.MultiGaugeFineToCoarseKe, value); }
        }

        /// <summary>
        /// Boolean flag stored under the AdjustingFabric key; the related knitting element sits
        /// under AdjustingFabricKe.
        /// </summary>
        public bool UseAdjustingProgram
        {
            get { return this.GetValue<bool>(ConfigurationProperties.AdjustingFabric); }
            set { SetValue(ConfigurationProperties.AdjustingFabric, value); }
        }

        public UnionKeyOrId AdjustingProgramKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.AdjustingFabricKe); }
            set { SetValue(ConfigurationProperties.AdjustingFabricKe, value); }
        }

        public bool DoKnitInWithKnot
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnotForKnitIn); }
            set { SetValue(ConfigurationProperties.KnotForKnitIn, value); }
        }

        public UnionKeyOrId IntarsiaKnitInBindingKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.IntarsiaKnitInBindingKe); }
            set { SetValue(ConfigurationProperties.IntarsiaKnitInBindingKe, value); }
        }

        public UnionKeyOrId IntarsiaKnitInFeedingKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.IntarsiaKnitInFeedingKe); }
            set { SetValue(ConfigurationProperties.IntarsiaKnitInFeedingKe, value); }
        }

        public bool DoKnitOutWithKnot
        {
            get { return this.GetValue<bool>(ConfigurationProperties.KnotForKnitOut); }
            set { SetValue(ConfigurationProperties.KnotForKnitOut, value); }
        }

        public UnionKeyOrId IntarsiaKnitOutBindingKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.IntarsiaKnitOutBindingKe); }
            set { SetValue(ConfigurationProperties.IntarsiaKnitOutBindingKe, value); }
        }

        public UnionKeyOrId IntarsiaKnitOutFeedingKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.IntarsiaKnitOutFeedingKe); }
            set { SetValue(ConfigurationProperties.IntarsiaKnitOutFeedingKe, value); }
        }

        /// <summary>
        /// String-backed enum with the same parse-with-default rule as the other enum settings.
        /// </summary>
        public Sen1StartPosition Sen1StartPosition
        {
            get
            {
                Sen1StartPosition result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.Sen1StartPosition), out result);
                return result;
            }
            set
            {
                SetValue(ConfigurationProperties.Sen1StartPosition, value.ToString());
            }
        }

        /// <summary>
        /// uint needle index setting, tagged UInt32 by Save.
        /// </summary>
        public uint Sen1StartAtNeedleIndex
        {
            get { return this.GetValue<uint>(ConfigurationProperties.Sen1StartAtNeedleIndex); }
            set { SetValue(ConfigurationProperties.Sen1StartAtNeedleIndex, value); }
        }

        /// <summary>
        /// Byte setting, tagged Byte by Save.
        /// </summary>
        public byte SensUsed
        {
            get { return this.GetValue<byte>(ConfigurationProperties.SensUsed); }
            set { SetValue(ConfigurationProperties.SensUsed, value); }
        }

        /// <summary>
        /// uint distance setting, tagged UInt32 by Save.
        /// </summary>
        public uint SenDistance
        {
            get { return this.GetValue<uint>(ConfigurationProperties.SenDistance); }
            set { SetValue(ConfigurationProperties.SenDistance, value); }
        }

        public UnionKeyOrId KnitYgHomeKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.KnitYgHomeKe); }
            set { SetValue(ConfigurationProperties.KnitYgHomeKe, value); }
        }

        public UnionKeyOrId YgForOpenNeckKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.YgForOpenNeckKe); }
            set { SetValue(ConfigurationProperties.YgForOpenNeckKe, value); }
        }

        /// <summary>
        /// Boolean flag stored under the ProtectionRowsUsed key.
        /// </summary>
        public bool UseProtectionRow
        {
            get { return this.GetValue<bool>(ConfigurationProperties.ProtectionRowsUsed); }
            set { SetValue(ConfigurationProperties.ProtectionRowsUsed, value); }
        }

        public UnionKeyOrId ProtectionRowWithCombKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.ProtectionRowWithCombKe); }
            set { SetValue(ConfigurationProperties.ProtectionRowWithCombKe, value); }
        }

        public UnionKeyOrId ProtectionRowWithoutCombKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.ProtectionRowWithoutCombKe); }
            set { SetValue(ConfigurationProperties.ProtectionRowWithoutCombKe, value); }
        }

        public bool UseProtectionRowKeColor
        {
            get { return this.GetValue<bool>(ConfigurationProperties.UseProtectionRowKeColor); }
            set { SetValue(ConfigurationProperties.UseProtectionRowKeColor, value); }
        }

        /// <summary>
        /// Key16 setting; as with other Key16 values, UsedKnittingElements does not list it.
        /// </summary>
        public Key16 ProtectionRowColorKey
        {
            get { return this.GetValue<Key16>(ConfigurationProperties.ProtectionRowColorKey); }
            set { SetValue(ConfigurationProperties.ProtectionRowColorKey, value); }
        }

        public UnionKeyOrId ProtectionRowKnotKe
        {
            get { return this.GetValue<UnionKeyOrId>(ConfigurationProperties.ProtectionRowKnotKe); }
            set { SetValue(ConfigurationProperties.ProtectionRowKnotKe, value); }
        }

        /// <summary>
        /// ushort setting written through this.SetValue, which behaves the same as SetValue.
        /// </summary>
        public ushort SizeTableSwitch
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.SizeTableSwitch); }
            set { this.SetValue(ConfigurationProperties.SizeTableSwitch, value); }
        }

        public bool DoSizeCorrection
        {
            get { return this.GetValue<bool>(ConfigurationProperties.SizeCorrection); }
            set { SetValue(ConfigurationProperties.SizeCorrection, value); }
        }

        public ushort SizeCorrectionSwitchLeft
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.SizeCorrectionSwitchLeft); }
            set { this.SetValue(ConfigurationProperties.SizeCorrectionSwitchLeft, value); }
        }

        public ushort SizeCorrectionSwitchRight
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.SizeCorrectionSwitchRight); }
            set { this.SetValue(ConfigurationProperties.SizeCorrectionSwitchRight, value); }
        }

        /// <summary>
        /// Each of the six auxiliary counters, three per part, is a separate ushort key with its
        /// own inheritance; none is derived from another.
        /// </summary>
        public ushort Part1AuxCounter1
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.Part1AuxCounter1); }
            set { this.SetValue(ConfigurationProperties.Part1AuxCounter1, value); }
        }

        public ushort Part1AuxCounter2
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.Part1AuxCounter2); }
            set { this.SetValue(ConfigurationProperties.Part1AuxCounter2, value); }
        }

        public ushort Part1AuxCounter3
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.Part1AuxCounter3); }
            set { this.SetValue(ConfigurationProperties.Part1AuxCounter3, value); }
        }

        public ushort Part2AuxCounter1
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.Part2AuxCounter1); }
            set { this.SetValue(ConfigurationProperties.Part2AuxCounter1, value); }
        }

        public ushort Part2AuxCounter2
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.Part2AuxCounter2); }
            set { this.SetValue(ConfigurationProperties.Part2AuxCounter2, value); }
        }

        public ushort Part2AuxCounter3
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.Part2AuxCounter3); }
            set { this.SetValue(ConfigurationProperties.Part2AuxCounter3, value); }
        }

        /// <summary>
        /// Independent boolean flags, each stored under its own key.
        /// </summary>
        public bool DoEqualizeRackingOnStroke
        {
            get { return this.GetValue<bool>(ConfigurationProperties.EqualizeRackingOnStroke); }
            set { SetValue(ConfigurationProperties.EqualizeRackingOnStroke, value); }
        }

        public bool UseMiddleRacking
        {
            get { return this.GetValue<bool>(ConfigurationProperties.UseMiddleRacking); }
            set { SetValue(ConfigurationProperties.UseMiddleRacking, value); }
        }

        public bool DoEqualizeRackingOnStrokeInSingleBedKnitting
        {
            get { return this.GetValue<bool>(ConfigurationProperties.EqualizeRackingOnStrokeInSingleBedKnitting); }
            set { SetValue(ConfigurationProperties.EqualizeRackingOnStrokeInSingleBedKnitting, value); }
        }

        public bool DoOptimizeStrokeOnTechRun
        {
            get { return this.GetValue<bool>(ConfigurationProperties.OptimizeStrokeOnTechRun); }
            set { SetValue(ConfigurationProperties.OptimizeStrokeOnTechRun, value); }
        }

        public bool DoOptimizeStrokeOnSecondTechRun
        {
            get { return this.GetValue<bool>(ConfigurationProperties.OptimizeStrokeOnSecondTechRun); }
            set { SetValue(ConfigurationProperties.OptimizeStrokeOnSecondTechRun, value); }
        }

        public bool DoOptimizeYd
        {
            get { return this.GetValue<bool>(ConfigurationProperties.YdOptimized); }
            set { SetValue(ConfigurationProperties.YdOptimized, value); }
        }

        /// <summary>
        /// Shares its key with YDF below, so a write through either property is seen by both.
        /// </summary>
        public ushort YdDistanceFirstYc
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.YdDistanceFirstYc); }
            set { SetValue(ConfigurationProperties.YdDistanceFirstYc, value); }
        }

        public ushort YdDistanceYcStaggering
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.YdDistanceYcStaggering); }
            set { SetValue(ConfigurationProperties.YdDistanceYcStaggering, value); }
        }

        public ushort YdOptPositions
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.YdOptPositions); }
            set { SetValue(ConfigurationProperties.YdOptPositions, value); }
        }

        /// <summary>
        /// Boolean flag read through the parent chain like the others.
        /// </summary>
        public bool DoDalranixIkatPlating
        {
            get { return this.GetValue<bool>(ConfigurationProperties.DoDalranixIkatPlating); }
            set { SetValue(ConfigurationProperties.DoDalranixIkatPlating, value); }
        }

        /// <summary>
        /// ushort count setting; without the this. prefix, GetValue is the same private helper.
        /// </summary>
        public ushort IkatNeedleCountForSystemSplit
        {
            get { return GetValue<ushort>(ConfigurationProperties.IkatNeedleCountForSystemSplit); }
            set { SetValue(ConfigurationProperties.IkatNeedleCountForSystemSplit, value); }
        }

        /// <summary>
        /// When this property is false, it indicates that a configuration is not initialized
        /// </summary>
        public bool IsConfigurationInitialized { get; private set; }
        #endregion

        #region Methods IDataContract

        /// <summary>
        /// Puts this data object into an XML.
        /// </summary>
        /// <param name="schema">The schema of the file to serialize this object into.</param>
        /// <param name="targetNode">The XML node.</param>
        /// <returns>The XML node containing the XML serialization.</returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A level with no values of its own writes nothing and returns null instead of the
            // target node, so callers must handle null. IsModified is false in exactly this case.
            if (this.m_propertes.Count > 0)
            {
                // The format version comes from the schema. Version 0 returns the target node with
                // no attributes or children. Version 1 writes the t0 attribute and one child
                // element per stored value. Any other version throws InvalidOperationException.
                int t0 = schema.GetVersion(A.UOV.AddNewConfigurationPropertyType);
                if (t0 != 0)
                {
                    targetNode.SetAttributeValue(ConfigurationAttribute.t0, t0);
                    if (t0 == 1)
                    {
                        // Entries follow the dictionary's enumeration order, so element order in
                        // the file is not tied to the enum order.
                        foreach (var property in this.m_propertes)
                        {
                            XElement node;
                            switch (property.Key)
                            {
                                // The comb and clamp entry uses the type/value attribute pair.
                                // When its runtime type is CombAndClampData, it also gets a nested
                                // element produced by that object's own Save with the same schema.
                                // Load reads it back by handing the whole property element to a
                                // fresh instance.
                                case ConfigurationProperties.CombAndClampData:
                                    node = new XElement(property.Key.ToString());
                                    node.SetAttributeValue(ConfigurationAttribute.type, @"CombAndClampData");
                                    node.SetAttributeValue(ConfigurationAttribute.value, property.Value.ToString());
                                    if (property.Value as CombAndClampData is CombAndClampData combAndClampData)
                                    {
                                        XElement value = combAndClampData.Save(schema, new XElement(@"CombAndClampData"));
                                        node.Add(value);
                                    }
                                    break;

                                default:
                                    node = new XElement(property.Key.ToString());
                                    // For every other entry, the runtime type's short name goes
                                    // into t1 and the ToString text goes into v. For example, a
                                    // ushort StitchWidth of 12 becomes a StitchWidth element with
                                    // t1 UInt16 and v 12. Since t1 is set first, it precedes v in
                                    // the element, which is the order Load needs.
                                    node.SetAttributeValue(ConfigurationAttribute.t1, property.Value.GetType().Name);
                                    node.SetAttributeValue(ConfigurationAttribute.v, property.Value.ToString());
                                    break;
                            }

                            targetNode.Add(node);
                        }
                        return targetNode;
                    }
                    throw new InvalidOperationException(string.Format(@"Unhandled schema version '{1}'", GetType().Name, t0));
                }
                return targetNode;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads this data object from an XML.
        /// </summary>
        /// <param name="node">The XML node.</param>
        /// <returns>Returns <c>false</c>, if the XML serialization is failed.</returns>
        public bool Load(XElement node)
        {
            bool resultBool;
            byte resultByte;
            short resultShort;
            sbyte resultSByte;
            ushort resultUShort;
            uint resultUInt;
            Key16[] resultArray16Key;

            int? t0;
            // A node without the t0 version attribute counts as an empty configuration: true is
            // returned, nothing is loaded, and IsConfigurationInitialized stays false.
            t0 = node.ReadVersion(ConfigurationAttribute.t0);
            if (!t0.HasValue)
            {
                return true;
            }
            switch(t0.Value)
            {
                case 1:
                    // Values are added into the existing dictionary without clearing it and
                    // without SetValue, so loading logs no transaction entries, fires no Changed
                    // event and does not mark the region modified. Dictionary.Add throws
                    // ArgumentException when the key is already present, so loading a property
                    // this level already holds, or two elements with the same name, ends the load
                    // with an exception.
                    foreach(XElement item in node.Elements())
                    {
                        ConfigurationProperties typeUsed;
                        // Element names must match a ConfigurationProperties member. An unknown
                        // name is recorded as an error on the node, and that element is skipped
                        // while the rest still loads.
                        if(!Enum.TryParse(item.Name.ToString(), out typeUsed))
                        {
                            node.AddError(item.Name.ToString(), FileReport.ErrorType.Unknown);
                        }
                        else
                        {
                            // Holds the type name taken from the last type-carrying attribute and
                            // is reset for each element. Attributes are read in document order, so
                            // the type attribute must come before the value attribute; a value
                            // attribute met first is ignored because this is still null.
                            string value = null;
                            foreach(var attribute in item.Attributes())
                            {
                                ConfigurationAttribute attributeType;
                                if(!Enum.TryParse(attribute.Name.ToString(), out attributeType))
                                {
                                    node.AddWarning(attribute.Name.ToString(), FileReport.WarningType.Unknown);
                                }
                                else
                                {
                                    switch(attributeType)
                                    {
                                        // A t0 attribute on a property element is treated as a
                                        // type name, the same as type and t1.
                                        case ConfigurationAttribute.t0:
                                        case ConfigurationAttribute.type:
                                        case ConfigurationAttribute.t1:
                                            value = attribute.AsStr();
                                            break;
                                        case ConfigurationAttribute.value:
                                        case ConfigurationAttribute.v:
                                            // The value text is parsed according to the trimmed
                                            // type name. Any parse failure is reported as a
                                            // ValueLoadError under a name such as StitchWidth.v,
                                            // and the property is left unset at this level, so
                                            // reads fall through to the parent.
                                            if(!string.IsNullOrWhiteSpace(value))
                                            {
                                                switch(value.Trim())
                                                {
                                                    case @"Boolean":
                                                        if(!attribute.TryParse(out resultBool))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultBool);
                                                        }
                                                        break;
                                                    case @"Byte":
                                                        if(!attribute.TryParse(out resultByte))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultByte);
                                                        }
                                                        break;
                                                    case @"SByte":
                                                        if(!attribute.TryParse(out resultSByte))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultSByte);
                                                        }
                                                        break;
                                                    case @"UInt16":
                                                        if(!attribute.TryParse(out resultUShort))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultUShort);
                                                        }
                                                        break;
                                                    case @"Int16":
                                                        if(!attribute.TryParse(out resultShort))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultShort);
                                                        }
                                                        break;
                                                    case @"UInt32":
                                                        if(!attribute.TryParse(out resultUInt))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultUInt);
                                                        }
                                                        break;
                                                    // Parsed as the fully qualified UnionKeyOrId from
                                                    // the pattern data namespace.
                                                    case @"UnionKeyOrId":
                                                        if(!attribute.TryParse(out Lanvemex.Components.Data.PatternData.UnionKeyOrId resultKe))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultKe);
                                                        }
                                                        break;
                                                    // Text is stored exactly as read, without parsing,
                                                    // so this case never reports an error.
                                                    case @"System.String":
                                                        this.m_propertes.Add(typeUsed, attribute.AsStr());
                                                        break;
                                                    case @"Key16":
                                                        if(!attribute.TryParse(out Key16 resultKey16))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultKey16);
                                                        }
                                                        break;
                                                    // An empty or blank array value is skipped with no
                                                    // error and no entry, so the property then reads
                                                    // through to the parent. Otherwise the text is
                                                    // parsed as Key16 items, with ',' passed as the
                                                    // separator.
                                                    case @"Key16[]":
                                                        if(string.IsNullOrWhiteSpace(attribute.Value))
                                                        {
                                                            break;
                                                        }
                                                        if(!System.ArrayExtension.TryParse<Key16>(attribute.Value, ',', out resultArray16Key))
                                                        {
                                                            node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.ValueLoadError);
                                                        }
                                                        else
                                                        {
                                                            this.m_propertes.Add(typeUsed, resultArray16Key);
                                                        }
                                                        break;
                                                    // The whole property element is handed to a fresh
                                                    // instance from DependencyInjectionFactory. The
                                                    // result of its Load is ignored, so the instance is
                                                    // stored even when that load reported a failure. If
                                                    // the instance is a CombAndClampData and the region
                                                    // is an IPatternData, UseComb is stored as true as
                                                    // well, bypassing the UseComb setter and its region
                                                    // check.
                                                    case @"CombAndClampData":
                                                        var combAndClampData = DependencyInjectionFactory.GetInstance<ICombAndClampData>();
                                                        bool ignoreValue = combAndClampData.Load(item);
                                                        this.m_propertes.Add(typeUsed, combAndClampData);
                                                        if(combAndClampData is CombAndClampData combAndClampData2 && this.Region is IPatternData region)
                                                        {
                                                            this.m_propertes.Add(ConfigurationProperties.UseComb, true);
                                                        }
                                                        break;
                                                    // A type name with no matching case is reported as
                                                    // Unknown, and no value is stored for that element.
                                                    default:
                                                        node.AddError((item.Name + @".") + attribute.Name, FileReport.ErrorType.Unknown);
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Set only after a version 1 node has been read, whether or not individual
                    // elements reported errors.
                    this.IsConfigurationInitialized = true;
                    break;
                default:
                    // Any other version leaves this level empty and not initialized; the error is
                    // filed under the t1 attribute name.
                    node.AddError(ConfigurationAttribute.t1, FileReport.ErrorType.ValueLoadError);
                    break;
            }
            // Always true: problems are reported through the node's error and warning entries, not
            // through the return value.
            return true;
        }

        #endregion

        /// <summary>
        /// Creates a copy of this data object that shares its parent.
        /// </summary>
        /// <returns>The duplicate of this object.</returns>
        public object Clone()
        {
            // The copy gets its own dictionary holding the same value objects, so reference values
            // such as comb and clamp data or the needle cylinder row map are shared between the
            // original and the clone. The parent is shared as well. Region, Presenter and
            // IsConfigurationInitialized are not copied.
            ConfigurationDataAdapter configurationData = new ConfigurationDataAdapter();
            configurationData.m_propertes = new Dictionary<ConfigurationProperties, object>(this.m_propertes);
            configurationData.m_parent = this.m_parent;
            return configurationData;
        }

        #region Events

        /// <summary>
        /// Holds the Changed subscribers; OnChanged raises them with this instance as sender and
        /// the property key as argument.
        /// </summary>
        private readonly WeakEvent m_changed = new WeakEvent();

        public event EventHandler<EventArgs<ConfigurationProperties>> Changed
        {
            add { this.m_changed.Add(value); }
            remove { this.m_changed.Remove(value); }
        }

        #endregion

        /// <summary>
        /// Plain storage. A child copies its parent's presenter only once, at construction, so a
        /// later change to the parent's Presenter does not reach existing children.
        /// </summary>
        public IConfigurationDataPresenter Presenter
        {
            get { return this.m_presenter; }
            set { this.m_presenter = value; }
        }

        #region Fields

        /// <summary>
        /// Identify the properties which values havbe been changed.
        /// </summary>
        private Dictionary<ConfigurationProperties, object> m_propertes;
        /// <summary>
        /// Next level in the lookup chain, null at the root. GetValue walks it for missing keys,
        /// and RemoveValue does nothing while it is null because a root has nothing to fall back
        /// to.
        /// </summary>
        private ConfigurationDataAdapter m_parent;

        private IConfigurationDataPresenter m_presenter;

        /// <summary>
        /// The region that this configuration object belongs to.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.State.IDesignRegionData m_region;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Returns whether data object has been modified.
        /// </summary>
        /// <returns>True when any of the properties has been modified.</returns>
        public bool IsModified
        {
            // True as soon as this level holds any value, whether set, copied, cloned or loaded.
            // Removing the last one through ResetToParent makes it false again.
            get { return this.m_propertes.Count > 0; }
        }

        /// <summary>
        /// The region that this configuration object belongs to.
        /// </summary>
        public IDesignRegionData Region
        {
            // May be null. SetValue and RemoveValue then skip SetModified, and Load does not add
            // UseComb for comb and clamp data.
            get { return this.m_region; }
            set { this.m_region = value; }
        }
        #endregion

        /// <summary>
        /// Create the new configuration.
        /// </summary>
        /// <returns>The new configuration.</returns>
        public IConfigurationData CreateInheritConfiguration()
        {
            // The child starts with an empty dictionary, so every read answers from this instance
            // and its ancestors until the child stores its own value.
            return new ConfigurationDataAdapter(this);
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationDataAdapter"/> class.
        /// </summary>
        public ConfigurationDataAdapter()
        {
            this.m_parent = null;
            // A root starts with no values and no parent, so most getters return their type's
            // default until something is set or loaded.
            this.m_propertes = new Dictionary<ConfigurationProperties, object>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationDataAdapter"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public ConfigurationDataAdapter(ConfigurationDataAdapter parent)
        {
            // The parent must not be null, since parent.Presenter is read right away and a null
            // parent throws NullReferenceException. Region is left unset.
            this.m_parent = parent;
            Presenter = parent.Presenter;
            this.m_propertes = new Dictionary<ConfigurationProperties, object>();
        }
        #endregion

        #region YarnLengthControl

        /// <summary>
        /// An alias for the YdDistanceFirstYc key; reading or writing it is the same as using
        /// YdDistanceFirstYc.
        /// </summary>
        public ushort YDF
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.YdDistanceFirstYc); }
            set { SetValue(ConfigurationProperties.YdDistanceFirstYc, value); }
        }
        #endregion

        #region IConfigurationData Members

        /// <summary>
        /// Gets the used knitting elements of this configuration data.
        /// </summary>
        /// <value>The used knitting elements.</value>
        public IEnumerable<UnionKeyOrId> UsedKnittingElements
        {
            // Collects only UnionKeyOrId values held at this level, never inherited ones. The
            // result is an array snapshot, so later changes do not show up in a result already
            // taken.
            get { return this.m_propertes.Values.OfType<UnionKeyOrId>().ToArray(); }
        }

        /// <summary>
        /// Copies properties from the given configuration to this.
        /// </summary>
        /// <param name="configuration">The configuration to copy from.</param>
        /// <param name="properties">The properties to copy, or <c>null</c> to copy all.</param>
        public void CopyFrom(IConfigurationData configuration, ConfigurationProperties[] properties)
        {
            // The source must be a ConfigurationDataAdapter; otherwise the cast throws
            // InvalidCastException. Only values held at the source's own level are copied, each by
            // reference and each through SetValue, so every copied property is logged, fires
            // Changed and publishes a message. A null property list copies them all.
            if (properties != null)
            {
                foreach (ConfigurationProperties item in properties)
                {
                    // A requested property the source does not hold itself is skipped. For
                    // example, asking for StitchWidth and UseComb when the source holds only
                    // UseComb copies just UseComb, and this level's StitchWidth is left unchanged.
                    if (((ConfigurationDataAdapter)configuration).m_propertes.ContainsKey(item))
                    {
                        this.SetValue(item, ((ConfigurationDataAdapter)configuration).m_propertes[item]);
                    }
                }
            }
            else
            {
                foreach (var item in ((ConfigurationDataAdapter)configuration).m_propertes)
                {
                    this.SetValue(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// Returns the properties that should not be set to <c>null</c> using <see cref="IConfigurationData.ResetToParent"/>.
        /// </summary>
        /// <returns>The properties.</returns>
        public IEnumerable<ConfigurationProperties> GetNoneInheritProperties()
        {
            // Returns the live key collection, not a copy. Calling ResetToParent or any setter on
            // this level while enumerating it makes the enumeration throw
            // InvalidOperationException.
            return this.m_propertes.Keys;
        }

        /// <summary>
        /// Resets the property to the value inherited from its parent.
        /// A value of <c>null</c> should be set.
        /// </summary>
        /// <param name="configurationProperty">The property to reset.</param>
        public void ResetToParent(ConfigurationProperties configurationProperty)
        {
            // Does nothing on a root or when this level holds no value of its own for the
            // property.
            this.RemoveValue(configurationProperty);
        }

        /// <summary>
        /// Whether the pattern is knitted tubular, as the machine data dependencies set it from the machine.
        /// </summary>
        public bool IsTubularEnabled()
        {
            // Read through the parent chain like any boolean setting, so a child without its own
            // value reports its parent's state.
            return this.GetValue<bool>(ConfigurationProperties.TubularEnabled);
        }

        public void SetTubularEnabled(bool value)
        {
            // Goes through SetValue, so the change is logged and announced like any other setting.
            this.SetValue(ConfigurationProperties.TubularEnabled, value);
        }

        /// <summary>
        /// Forgets, at this level, the rows counted as used on the given needle cylinder.
        /// </summary>
        public void ResetNeedleCylinderRowsUsed(int cylinder)
        {
            // Looks only at this level's own entry, never the parent's. The map is changed in
            // place, so no transaction entry, Changed event, message or SetModified follows, and a
            // clone sharing the same map sees the removal too. If the stored value is not a
            // Dictionary of int to int, the as-cast gives null and nothing happens; removing an
            // absent cylinder also does nothing.
            if (this.m_propertes.TryGetValue(ConfigurationProperties.NeedleCylinderRowsUsed, out var rowsUsed))
            {
                (rowsUsed as Dictionary<int, int>)?.Remove(cylinder);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Looks for the key at this level first, then asks the parent recursively. For example, if
        /// a child holds no StitchWidth, its parent holds 12 and the root holds 8, the child reads
        /// 12 and the root reads 8; with none held anywhere, the answer is 0.
        /// </summary>
        private T GetValue<T>(ConfigurationProperties input)
        {
            if (this.m_propertes.ContainsKey((input)))
            {
                return (T)this.m_propertes[input];
            }
            else if (this.m_parent != null)
            {
                return this.m_parent.GetValue<T>((input));
            }
            else
            {
                // Reached only at the root, when no level in the chain holds the key.
                return default(T);
            }
        }

        /// <summary>
        /// Always stores at this level, overriding anything inherited, and never compares with the
        /// current value, so writing an equal value still logs, fires Changed and publishes a
        /// message.
        /// </summary>
        private void SetValue(ConfigurationProperties input, object output)
        {
            // The change kind is ValueSetFirstTime when this level has no value of its own, even
            // if a parent has one, and ValueChanged otherwise.
            ConfigurationDataChangedMessage.ChangeKind changeKind = ConfigurationDataChangedMessage.ChangeKind.ValueChanged;
            if (!this.m_propertes.ContainsKey(input))
            {
                changeKind = ConfigurationDataChangedMessage.ChangeKind.ValueSetFirstTime;
            }
            // An entry is logged only when a current transaction exists and is open; otherwise the
            // change is applied with nothing recorded for undo.
            var transaction = TransactionManager.Instance.Current;
            if (transaction != null)
            {
                if (transaction.IsOpened)
                {
                    ITaskItemDataObject newChangeData = transaction.CreateDataObjectElement(this);
                    newChangeData.Type = TransactionModification.Changed;
                    newChangeData.Reference = this;
                    // For a first-time set, the old-value slot is null because this level had
                    // nothing to restore; undo then removes the key instead of writing a value
                    // back.
                    newChangeData.Parameters.Add(input);
                    if (changeKind == ConfigurationDataChangedMessage.ChangeKind.ValueChanged)
                    {
                        newChangeData.Parameters.Add(this.m_propertes[input]);
                        newChangeData.Parameters.Add(output);
                    }
                    else
                    {
                        newChangeData.Parameters.Add(null);
                        newChangeData.Parameters.Add(output);
                    }
                    newChangeData.Parameters.Add(changeKind);
                    transaction.Add(newChangeData);
                }
            }

            // change and notify
            this.m_propertes[input] = output;
            // The new value is already in the dictionary here, so SetModified, Changed handlers
            // and message subscribers all read it.
            if (this.Region != null)
            {
                this.Region.SetModified();
            }

            this.OnChanged(input);
            // The message object is only built when the aggregator has handlers, while Changed
            // fires in every case.
            if (EventAggregator.HasHandlers)
            {
                ConfigurationDataChangedMessage sender = new ConfigurationDataChangedMessage(this, changeKind, input);
                Lanvemex.Components.Infrastructure.EventAggregator.Publish(sender);
            }
        }

        /// <summary>
        /// Drops this level's own value so that reads fall back to the parent. On a root, or when
        /// the key is not held here, nothing is logged and no event fires.
        /// </summary>
        private void RemoveValue(ConfigurationProperties input)
        {
            // only if the the couple (key,value) exists in current dictionary
            if (this.m_parent != null)
            {
                if (this.m_propertes.ContainsKey(input))
                {
                    ConfigurationDataChangedMessage.ChangeKind changeKind = ConfigurationDataChangedMessage.ChangeKind.Removed;
                    var transaction = TransactionManager.Instance.Current;
                    if (transaction != null)
                    {
                        if (transaction.IsOpened)
                        {
                            ITaskItemDataObject newChangeData = transaction.CreateDataObjectElement(this);
                            newChangeData.Type = TransactionModification.Changed;
                            newChangeData.Reference = this;
                            newChangeData.Parameters.Add(input);
                            if (changeKind == ConfigurationDataChangedMessage.ChangeKind.Removed)
                            {
                                // Logged as property, old value, null new value and Removed, in
                                // the same four-slot layout as SetValue.
                                newChangeData.Parameters.Add(this.m_propertes[input]);
                                newChangeData.Parameters.Add(null);
                            }
                            newChangeData.Parameters.Add(changeKind);
                            transaction.Add(newChangeData);
                        }
                    }

                    // delete configuration from dictionary
                    bool existsDataInDataBaseFormEmpty = this.m_propertes.Remove(input);
                    // As in SetValue, the dictionary is updated before SetModified, Changed and
                    // the message, so handlers already read the inherited value.
                    if (this.Region != null)
                    {
                        this.Region.SetModified();
                    }
                    // change and notify
                    this.OnChanged(input);
                    if (EventAggregator.HasHandlers)
                    {
                        ConfigurationDataChangedMessage sender = new ConfigurationDataChangedMessage(this, changeKind, input);
                        Lanvemex.Components.Infrastructure.EventAggregator.Publish(sender);
                    }
                }
            }
        }

        /// <summary>
        /// Central raise point for Changed, shared by SetValue, RemoveValue and
        /// RaisePropertyChanged.
        /// </summary>
        private void OnChanged(ConfigurationProperties input)
        {
            this.m_changed.FireEvent(this, new EventArgs<ConfigurationProperties>(input));
        }

        #endregion

        #region Sintral Setup

        /// <summary>
        /// Boolean flag in the Sintral setup group, inherited like all other settings.
        /// </summary>
        public bool IsStitchLengthInMM
        {
            get { return this.GetValue<bool>(ConfigurationProperties.StitchLengthInMM); }
            set { SetValue(ConfigurationProperties.StitchLengthInMM, value); }
        }

        public bool DoS0YOnMcStart
        {
            get { return this.GetValue<bool>(ConfigurationProperties.S0YOnMcStart); }
            set { SetValue(ConfigurationProperties.S0YOnMcStart, value); }
        }

        public bool DoS0YBeforeMcStop
        {
            get { return this.GetValue<bool>(ConfigurationProperties.S0YBeforeMcStop); }
            set { SetValue(ConfigurationProperties.S0YBeforeMcStop, value); }
        }

        /// <summary>
        /// Free text; reads as null when no level has set it.
        /// </summary>
        public string MessageTextMcStop
        {
            get { return this.GetValue<string>(ConfigurationProperties.MessageTextMcStop); }
            set { SetValue(ConfigurationProperties.MessageTextMcStop, value); }
        }

        public string FurtherCommands
        {
            get { return this.GetValue<string>(ConfigurationProperties.FurtherCommands); }
            set { SetValue(ConfigurationProperties.FurtherCommands, value); }
        }

        public bool DoWriteSetupToSintral
        {
            get { return this.GetValue<bool>(ConfigurationProperties.WriteSetupToSintral); }
            set { SetValue(ConfigurationProperties.WriteSetupToSintral, value); }
        }

        public bool DoGroupTransferRows
        {
            get { return this.GetValue<bool>(ConfigurationProperties.GroupTransferRows); }
            set { SetValue(ConfigurationProperties.GroupTransferRows, value); }
        }

        public bool DoMinimizeSintralByFunction
        {
            get { return this.GetValue<bool>(ConfigurationProperties.MinimizeSintralByFunction); }
            set { SetValue(ConfigurationProperties.MinimizeSintralByFunction, value); }
        }

        /// <summary>
        /// The two cycle-switch setups use separate keys but the same CycleSwitchInSintral
        /// string-backed enum pattern.
        /// </summary>
        public CycleSwitchInSintral CycleSwitchInSintralSetup1
        {
            get
            {
                CycleSwitchInSintral result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.CycleSwitchInSintralSetup1), out result);
                return result;
            }
            set { SetValue(ConfigurationProperties.CycleSwitchInSintralSetup1, value.ToString()); }
        }

        public CycleSwitchInSintral CycleSwitchInSintralSetup2
        {
            get
            {
                CycleSwitchInSintral result;
                Enum.TryParse(this.GetValue<string>(ConfigurationProperties.CycleSwitchInSintralSetup2), out result);
                return result;
            }
            set { SetValue(ConfigurationProperties.CycleSwitchInSintralSetup2, value.ToString()); }
        }

        /// <summary>
        /// ushort value, paired with the MsecKRows count and the CommentMsecK text, each under its
        /// own key.
        /// </summary>
        public ushort ValueMsecK
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.ValueMsecK); }
            set { SetValue(ConfigurationProperties.ValueMsecK, value); }
        }

        public ushort MsecKRows
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.MsecKRows); }
            set { SetValue(ConfigurationProperties.MsecKRows, value); }
        }

        public string CommentMsecK
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentMsecK); }
            set { SetValue(ConfigurationProperties.CommentMsecK, value); }
        }

        public ushort ValueMsecI
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.ValueMsecI); }
            set { SetValue(ConfigurationProperties.ValueMsecI, value); }
        }

        public string CommentMsecI
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentMsecI); }
            set { SetValue(ConfigurationProperties.CommentMsecI, value); }
        }

        public ushort ValueMsecC
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.ValueMsecC); }
            set { SetValue(ConfigurationProperties.ValueMsecC, value); }
        }

        public string CommentMsecC
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentMsecC); }
            set { SetValue(ConfigurationProperties.CommentMsecC, value); }
        }

        public bool UseCarriageSpeedNpj
        {
            get { return this.GetValue<bool>(ConfigurationProperties.UseCarriageSpeedNpj); }
            set { SetValue(ConfigurationProperties.UseCarriageSpeedNpj, value); }
        }

        public ushort ValueMsecNpj
        {
            get { return this.GetValue<ushort>(ConfigurationProperties.ValueMsecNpj); }
            set { SetValue(ConfigurationProperties.ValueMsecNpj, value); }
        }

        public string CommentMsecNpj
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentMsecNpj); }
            set { SetValue(ConfigurationProperties.CommentMsecNpj, value); }
        }

        /// <summary>
        /// Int16 setting. Save tags it Int16, which Load's Int16 case parses back into a short.
        /// </summary>
        public short ValueNpk
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueNpk); }
            set { SetValue(ConfigurationProperties.ValueNpk, value); }
        }

        public string CommentNpk
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentNpk); }
            set { SetValue(ConfigurationProperties.CommentNpk, value); }
        }

        public short ValueNpsk
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueNpsk); }
            set { SetValue(ConfigurationProperties.ValueNpsk, value); }
        }

        public string CommentNpsk
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentNpsk); }
            set { SetValue(ConfigurationProperties.CommentNpsk, value); }
        }

        /// <summary>
        /// Each of the four direction values is stored under its own key; they share only the
        /// CommentNpr text.
        /// </summary>
        public short ValueNprRearToRight
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueNprRearToRight); }
            set { SetValue(ConfigurationProperties.ValueNprRearToRight, value); }
        }

        public short ValueNprRearToLeft
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueNprRearToLeft); }
            set { SetValue(ConfigurationProperties.ValueNprRearToLeft, value); }
        }

        public short ValueNprFrontToRight
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueNprFrontToRight); }
            set { SetValue(ConfigurationProperties.ValueNprFrontToRight, value); }
        }

        public short ValueNprFrontToLeft
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueNprFrontToLeft); }
            set { SetValue(ConfigurationProperties.ValueNprFrontToLeft, value); }
        }

        public string CommentNpr
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentNpr); }
            set { SetValue(ConfigurationProperties.CommentNpr, value); }
        }

        public short ValueWmP
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueWmP); }
            set { SetValue(ConfigurationProperties.ValueWmP, value); }
        }

        public string CommentWmP
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentWmP); }
            set { SetValue(ConfigurationProperties.CommentWmP, value); }
        }

        public short ValueWmKP
        {
            get { return this.GetValue<short>(ConfigurationProperties.ValueWmKP); }
            set { SetValue(ConfigurationProperties.ValueWmKP, value); }
        }

        public string CommentWmKP
        {
            get { return this.GetValue<string>(ConfigurationProperties.CommentWmKP); }
            set { SetValue(ConfigurationProperties.CommentWmKP, value); }
        }

        /// <summary>
        /// Key16 reference for a Sintral function, stored and reloaded through the Key16 case like
        /// SintralPrintKeyRs17.
        /// </summary>
        public Key16 SintralFunctionBeforeStartKey
        {
            get { return this.GetValue<Key16>(ConfigurationProperties.SintralFunctionBeforeStartKey); }
            set { SetValue(ConfigurationProperties.SintralFunctionBeforeStartKey, value); }
        }

        public Key16 SintralFunctionCombTheadKey
        {
            get { return this.GetValue<Key16>(ConfigurationProperties.SintralFunctionCombTheadKey); }
            set { SetValue(ConfigurationProperties.SintralFunctionCombTheadKey, value); }
        }

        public Key16 SintralFunctionCombThead2PieceKey
        {
            get { return this.GetValue<Key16>(ConfigurationProperties.SintralFunctionCombThead2PieceKey); }
            set { SetValue(ConfigurationProperties.SintralFunctionCombThead2PieceKey, value); }
        }

        public Key16 SintralFunctionTransferKey
        {
            get { return this.GetValue<Key16>(ConfigurationProperties.SintralFunctionTransferKey); }
            set { SetValue(ConfigurationProperties.SintralFunctionTransferKey, value); }
        }

        #endregion
    }
}
