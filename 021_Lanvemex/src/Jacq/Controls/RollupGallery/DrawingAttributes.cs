/*
 * Holds the set of drawing attributes currently chosen, keyed by DrawingAttributeKind, as a
 * dictionary that reports every change to its GlobalDataServices owner. Each insertion raises a
 * preview notification, clears the attributes that conflict with the new kind, stores the value
 * and then raises a changed notification. Every removal goes through Remove, so the same pair of
 * notifications fires for removals too. How conflicts are cleared depends on the call: a plain Add
 * without Ctrl held clears nearly every stored kind, while AddAdditive or an Add with Ctrl held
 * clears only the per-kind groups that the constructor builds. Read-side helpers sort the stored
 * kinds into needle or control data and turn stored table references into control data objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.ExtensionMethods;

namespace Jacq.Controls.RollupGallery
{
    /// <summary>
    /// A dictionary of DrawingAttributeKind to value whose mutating members always pass through
    /// RemoveConflictingAttributes and the owner's events. The KeyValuePair-based ICollection
    /// members refuse the call instead of bypassing those rules.
    /// </summary>
    internal sealed class DrawingAttributes : IDictionaryDrawingAttributes
    {
        /// <summary>
        /// Kinds cleared when a KnittingElement is added in per-kind mode. The list holds the color
        /// group, then the whole control-data group, then the knitting element kinds themselves.
        /// Because both groups contain Color, KnittingSystem and PresserFoot, those kinds appear
        /// twice, and each extra occurrence only raises one more preview event.
        /// </summary>
        private readonly List<DrawingAttributeKind> knittingElementConflicts;
        /// <summary>
        /// Kinds cleared when NeedleActions is added in per-kind mode: the color group plus the
        /// four additional-force kinds.
        /// </summary>
        private readonly List<DrawingAttributeKind> needleActionConflicts;
        /// <summary>
        /// Kinds cleared when a SymbolId is added in per-kind mode: the color group plus the six
        /// needle-action position kinds that HasComplexNeedleData also checks.
        /// </summary>
        private readonly List<DrawingAttributeKind> symbolConflicts;
        /// <summary>
        /// Kinds cleared when a PatternElement is added in per-kind mode. The list is the knitting
        /// element list with its first KnittingElement entry taken out, plus row-range, Kw and
        /// stitch-length kinds.
        /// </summary>
        private readonly List<DrawingAttributeKind> patternElementConflicts;

        /// <summary>
        /// Receives every preview and changed notification, with itself passed as the sender. It
        /// also maps ControlDataKind values to DrawingAttributeKind values for HasControlData.
        /// </summary>
        private readonly GlobalDataServices owner;
        /// <summary>
        /// The actual store. Every dictionary-style member reads from or writes to this instance.
        /// </summary>
        private readonly Dictionary<DrawingAttributeKind, object> attributes = new Dictionary<DrawingAttributeKind, object>();
        /// <summary>
        /// The six machine-control kinds. Most cases in the per-kind switch clear this group, so
        /// adding any of those kinds replaces whichever control kind was chosen before.
        /// </summary>
        private readonly List<DrawingAttributeKind> controlAttributes = new List<DrawingAttributeKind>();
        /// <summary>
        /// The color group. It includes Color itself, so adding a Color in per-kind mode also
        /// clears a previously stored Color before the new one is inserted.
        /// </summary>
        private readonly List<DrawingAttributeKind> colorAttributes = new List<DrawingAttributeKind>();
        private readonly List<DrawingAttributeKind> shapeConflicts = new List<DrawingAttributeKind>();
        /// <summary>
        /// Control-data kinds. They are used only as a building block for knittingElementConflicts,
        /// and through it for patternElementConflicts.
        /// </summary>
        private readonly List<DrawingAttributeKind> controlDataAttributes = new List<DrawingAttributeKind>();

        /// <summary>
        /// Fills the fixed groups first, because the four conflict lists are built as copies of
        /// them. The order matters: knittingElementConflicts must exist before
        /// patternElementConflicts copies it.
        /// </summary>
        public DrawingAttributes(GlobalDataServices a)
        {
            owner = a;
            // Insertion order within these lists is also the order in which RemoveAttribute is
            // called, and therefore the order in which the owner sees the removal events.
            controlAttributes.Add(DrawingAttributeKind.BusyRowColor);
            controlAttributes.Add(DrawingAttributeKind.CA);
            controlAttributes.Add(DrawingAttributeKind.CarriageDirection);
            controlAttributes.Add(DrawingAttributeKind.CarriageSpeed);
            controlAttributes.Add(DrawingAttributeKind.CollectionChamberMonitoring);
            controlAttributes.Add(DrawingAttributeKind.Comb);
            // These seven kinds form the color group that several conflict lists start from.
            colorAttributes.Add(DrawingAttributeKind.Color);
            colorAttributes.Add(DrawingAttributeKind.Stroke);
            colorAttributes.Add(DrawingAttributeKind.SwingStroke);
            colorAttributes.Add(DrawingAttributeKind.StrokeNumber);
            colorAttributes.Add(DrawingAttributeKind.KnittingSystem);
            colorAttributes.Add(DrawingAttributeKind.PresserFoot);
            colorAttributes.Add(DrawingAttributeKind.PatternElement);
            // Much of this group overlaps the control and color groups. Only the union matters,
            // because removing an absent kind changes nothing in the store.
            controlDataAttributes.Add(DrawingAttributeKind.BusyRowColor);
            controlDataAttributes.Add(DrawingAttributeKind.CarriageSpeed);
            controlDataAttributes.Add(DrawingAttributeKind.CarriageDirection);
            controlDataAttributes.Add(DrawingAttributeKind.CA);
            controlDataAttributes.Add(DrawingAttributeKind.Color);
            controlDataAttributes.Add(DrawingAttributeKind.KnittingSystem);
            controlDataAttributes.Add(DrawingAttributeKind.PresserFoot);
            controlDataAttributes.Add(DrawingAttributeKind.TransferCastingOffCombine);
            controlDataAttributes.Add(DrawingAttributeKind.YcCombine);
            controlDataAttributes.Add(DrawingAttributeKind.Yci);
            controlDataAttributes.Add(DrawingAttributeKind.Ycs);
            controlDataAttributes.Add(DrawingAttributeKind.Ydi);
            controlDataAttributes.Add(DrawingAttributeKind.Ypi);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP1);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP1);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP2);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP2);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP3);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP3);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP4);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP4);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP5);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP5);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP6);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP6);
            controlDataAttributes.Add(DrawingAttributeKind.TcOP7);
            controlDataAttributes.Add(DrawingAttributeKind.TcCP7);
            controlDataAttributes.Add(DrawingAttributeKind.TransferMultiSystem);
            controlDataAttributes.Add(DrawingAttributeKind.TransferSurrounding);
            controlDataAttributes.Add(DrawingAttributeKind.TransferSeparateKw);
            controlDataAttributes.Add(DrawingAttributeKind.TcSystems);
            controlDataAttributes.Add(DrawingAttributeKind.TcCa);
            controlDataAttributes.Add(DrawingAttributeKind.TcPresserFoot);
            controlDataAttributes.Add(DrawingAttributeKind.TtRow);
            controlDataAttributes.Add(DrawingAttributeKind.TtRowCount);
            controlDataAttributes.Add(DrawingAttributeKind.TtRowSkip);
            controlDataAttributes.Add(DrawingAttributeKind.TtWf);
            controlDataAttributes.Add(DrawingAttributeKind.TtWrStartOp);
            controlDataAttributes.Add(DrawingAttributeKind.TtWrStartCl);
            controlDataAttributes.Add(DrawingAttributeKind.TtFeStartOp);
            controlDataAttributes.Add(DrawingAttributeKind.TtFeKsNo);
            controlDataAttributes.Add(DrawingAttributeKind.TtWeStartCl);
            controlDataAttributes.Add(DrawingAttributeKind.TtWeKsNo);
            controlDataAttributes.Add(DrawingAttributeKind.YcPreset);
            controlDataAttributes.Add(DrawingAttributeKind.YcPresetA);
            controlDataAttributes.Add(DrawingAttributeKind.YcPresetB);
            controlDataAttributes.Add(DrawingAttributeKind.Jacquard);
            controlDataAttributes.Add(DrawingAttributeKind.JacquardInTransfer);
            controlDataAttributes.Add(DrawingAttributeKind.JacquardNumber);
            controlDataAttributes.Add(DrawingAttributeKind.JacquardHolder);
            controlDataAttributes.Add(DrawingAttributeKind.JacquardTableItem);
            controlDataAttributes.Add(DrawingAttributeKind.JacquardTeeth);
            controlDataAttributes.Add(DrawingAttributeKind.IntarsiaBinding);
            // Copies the color list rather than sharing it, so the additions below don't leak into
            // colorAttributes.
            needleActionConflicts = new List<DrawingAttributeKind>(colorAttributes);
            needleActionConflicts.Remove(DrawingAttributeKind.ShapeAttribute);
            needleActionConflicts.Add(DrawingAttributeKind.AdditionalForceValue);
            needleActionConflicts.Add(DrawingAttributeKind.AdditionalForceCondition);
            needleActionConflicts.Add(DrawingAttributeKind.AdditionalForceMode);
            needleActionConflicts.Add(DrawingAttributeKind.AdditionalForceOptions);
            // A separate copy of the color list, extended with the needle-action position kinds.
            symbolConflicts = new List<DrawingAttributeKind>(colorAttributes);
            symbolConflicts.Remove(DrawingAttributeKind.ShapeAttribute);
            symbolConflicts.Add(DrawingAttributeKind.NeedleActionStartPositionA);
            symbolConflicts.Add(DrawingAttributeKind.NeedleActionStartPositionB);
            symbolConflicts.Add(DrawingAttributeKind.NeedleActionEndPositionA);
            symbolConflicts.Add(DrawingAttributeKind.NeedleActionEndPositionB);
            symbolConflicts.Add(DrawingAttributeKind.NeedleActionTransferPositionEndA);
            symbolConflicts.Add(DrawingAttributeKind.NeedleActionTransferPositionEndB);
            // A third copy of the color list, extended below with the control-data group and the
            // knitting element kinds.
            knittingElementConflicts = new List<DrawingAttributeKind>(colorAttributes);
            knittingElementConflicts.Remove(DrawingAttributeKind.SymbolId);
            // AddRange appends the whole control-data group. This is where the duplicate Color,
            // KnittingSystem and PresserFoot entries come from.
            knittingElementConflicts.AddRange(controlDataAttributes);
            knittingElementConflicts.Add(DrawingAttributeKind.KnittingElement);
            knittingElementConflicts.Add(DrawingAttributeKind.KnittingElementCommon);
            knittingElementConflicts.Add(DrawingAttributeKind.KnittingElementSpecialTransfer);
            knittingElementConflicts.Add(DrawingAttributeKind.KnittingElementStuffing);
            knittingElementConflicts.Add(DrawingAttributeKind.KnittingElementSectionalKnitting);
            // Must run after knittingElementConflicts is complete. List.Remove on the next line
            // deletes only the first KnittingElement match, so a PatternElement addition keeps an
            // existing KnittingElement.
            patternElementConflicts = new List<DrawingAttributeKind>(knittingElementConflicts);
            patternElementConflicts.Remove(DrawingAttributeKind.KnittingElement);
            patternElementConflicts.Add(DrawingAttributeKind.RowRangeMark);
            patternElementConflicts.Add(DrawingAttributeKind.KwLayer);
            patternElementConflicts.Add(DrawingAttributeKind.KwNarrowingSequence);
            patternElementConflicts.Add(DrawingAttributeKind.KwStructureTransferSequence);
            patternElementConflicts.Add(DrawingAttributeKind.StitchLengthFront);
            patternElementConflicts.Add(DrawingAttributeKind.StitchLengthRear);
        }

        /// <summary>
        /// Sets no fields, so owner and the four conflict lists stay null on an instance built this
        /// way.
        /// </summary>
        protected DrawingAttributes()
        {
        }

        /// <summary>
        /// Stores a value for one kind in three steps: it first clears conflicting kinds, then
        /// inserts, then for KnittingElement keeps the entry only for certain element types. The
        /// indexer setter and Toggle both end here.
        /// </summary>
        public void Add(DrawingAttributeKind key, object value)
        {
            // The preview fires before any conflict is removed. The removals in the next step then
            // raise their own preview and changed pairs, which nest between this call and the
            // changed call at the end.
            owner.OnPreviewDrawingAttributesChange(owner, key);
            // The false argument selects the mode decided by the Ctrl keys: without Ctrl nearly
            // everything is cleared, and with Ctrl only this kind's group is cleared.
            RemoveConflictingAttributes(key, false);
            // Dictionary.Add throws ArgumentException if the key is still present. In plain mode
            // the conflict pass always removes the key itself. In Ctrl mode the key is removed
            // only if it belongs to its own group, as Color does, while Cycle, for example, is not
            // in controlAttributes.
            attributes.Add(key, value);
            // The value for KnittingElement must implement IDrawingAttributeKnittingElement;
            // otherwise the cast below throws after the value has already been stored.
            if (key == DrawingAttributeKind.KnittingElement)
            {
                var attr = ((IDrawingAttributeKnittingElement)value).KnittingElementHost.KnittingElement;
                // Keeps only three element types: MfrgNoTransfer, any type with the KnitTransfer
                // flag, and DwMarkerPik. Any other type is deleted again right away. For example,
                // a type that is neither of the two exact values and lacks KnitTransfer ends up
                // absent.
                if (attr.KnittingElementType != Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes.MfrgNoTransfer && !attr.KnittingElementType.HasFlag(Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes.KnitTransfer) && attr.KnittingElementType != Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes.DwMarkerPik)
                {
                    // Deleted directly on the dictionary rather than through Remove, so no
                    // separate events fire. The conflicts cleared earlier stay cleared.
                    attributes.Remove(key);
                }
            }

            // Raised for the key even when the knitting element check above has just removed it
            // again. Listeners must therefore read the store rather than assume the key is
            // present.
            owner.OnDrawingAttributesChanged(owner, key);
        }

        /// <summary>
        /// Like Add, but always uses per-kind conflict clearing, whether or not Ctrl is held. It
        /// also skips the knitting element type check, so every element type is stored.
        /// </summary>
        public void AddAdditive(DrawingAttributeKind key, object value)
        {
            owner.OnPreviewDrawingAttributesChange(owner, key);
            // The true argument bypasses the clear-everything path, so attributes outside the new
            // kind's group survive. This is what makes the addition cumulative.
            RemoveConflictingAttributes(key, true);

            // Both branches insert the value unchanged, so the type test has no effect on the
            // store. As in Add, a key that survives the conflict pass makes Dictionary.Add throw
            // ArgumentException.
            if (key == DrawingAttributeKind.KnittingElement && ((IDrawingAttributeKnittingElement)value).KnittingElementHost.KnittingElement.KnittingElementType == Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes.MfrgTransferLeft)
                attributes.Add(key, value);
            else
                attributes.Add(key, value);

            owner.OnDrawingAttributesChanged(owner, key);
        }

        /// <summary>
        /// Acts as an on/off switch for one kind. Passing the value that is already stored removes
        /// it; any other case stores the value through Add.
        /// </summary>
        public void Toggle(DrawingAttributeKind key, object value)
        {
            object current;
            // Equals(current, value) already treats two nulls as equal, so a stored null toggled
            // with null is removed. A missing key, or a different value, falls to Add, whose
            // conflict rules decide whether the old entry is cleared first.
            if (attributes.TryGetValue(key, out current) && (current == null && value == null || Equals(current, value)))
                Remove(key);
            else
                Add(key, value);
        }

        public bool ContainsKey(DrawingAttributeKind key)
        {
            return attributes.ContainsKey(key);
        }

        /// <summary>
        /// Returns the dictionary's live key collection. Holding it across an Add or Remove and
        /// then enumerating it throws InvalidOperationException.
        /// </summary>
        public ICollection<DrawingAttributeKind> Keys { get { return attributes.Keys; } }

        /// <summary>
        /// OnAttributeChanging is raised even when the key is absent. OnAttributeChanged is raised
        /// only when something was removed.
        /// </summary>
        /// <summary>
        /// Removes the stored delete needle element (with the preview and changed events).
        /// </summary>
        public void ResetDeleteNeedleElement()
        {
            Remove(DrawingAttributeKind.DeleteNeedle);
        }

        /// <summary>
        /// Every removal in this class funnels through here, including those made by
        /// RemoveAttribute, Toggle and ResetDeleteNeedleElement. The return value tells the caller
        /// whether the key was stored.
        /// </summary>
        public bool Remove(DrawingAttributeKind key)
        {
            owner.OnPreviewDrawingAttributesChange(owner, key);
            // Dictionary.Remove returns false for an absent key. That false result is what
            // suppresses the changed notification and gives this method its own return value.
            if (attributes.Remove(key))
            {
                owner.OnDrawingAttributesChanged(owner, key);
                return true;
            }

            return false;
        }

        /// <summary>
        /// True as soon as any stored key is NeedleActions or one of the four additional-force
        /// kinds. It returns false on an empty store.
        /// </summary>
        public bool HasSimpleNeedleData
        {
            // ReSharper disable once LoopCanBeConvertedToQuery
            get
            {
                // The scan costs one pass over the stored keys. It stops at the first match, so
                // the enumeration order of the keys does not affect the result.
                foreach (var keysKey in attributes.Keys)
                {
                    switch (keysKey)
                    {
                        case DrawingAttributeKind.NeedleActions:
                        case DrawingAttributeKind.AdditionalForceValue:
                        case DrawingAttributeKind.AdditionalForceCondition:
                        case DrawingAttributeKind.AdditionalForceMode:
                        case DrawingAttributeKind.AdditionalForceOptions:
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True as soon as any stored key is one of the six needle-action start, end or
        /// transfer-end position kinds. These are the same kinds that a SymbolId addition clears.
        /// </summary>
        public bool HasComplexNeedleData
        {
            get
            {
                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var keysKey in attributes.Keys)
                {
                    switch (keysKey)
                    {
                        case DrawingAttributeKind.NeedleActionStartPositionA:
                        case DrawingAttributeKind.NeedleActionStartPositionB:
                        case DrawingAttributeKind.NeedleActionEndPositionA:
                        case DrawingAttributeKind.NeedleActionEndPositionB:
                        case DrawingAttributeKind.NeedleActionTransferPositionEndA:
                        case DrawingAttributeKind.NeedleActionTransferPositionEndB:
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Checks every declared ControlDataKind through the owner's mapping, then falls back to
        /// KnittingElement. So a store holding only a KnittingElement still reports control data.
        /// </summary>
        public bool HasControlData
        {
            get
            {
                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (ControlDataKind c in typeof(ControlDataKind).GetEnumValues())
                {
                    // The owner decides which DrawingAttributeKind stands for each control data
                    // kind. A kind that maps to a key not in the store is simply skipped.
                    var dak = owner.GetDrawingAttributeKind(c);
                    if (attributes.ContainsKey(dak))
                        return true;
                }

                // Reached only when none of the mapped kinds is stored. On an empty store this
                // returns false.
                return attributes.ContainsKey(DrawingAttributeKind.KnittingElement);
            }
        }

        public bool TryGetValue(DrawingAttributeKind key, out object value)
        {
            return attributes.TryGetValue(key, out value);
        }

        /// <summary>
        /// A typed read. A stored null counts as absent and yields default(T) with false. A stored
        /// value of the wrong type throws InvalidCastException from the cast, rather than returning
        /// false.
        /// </summary>
        public bool TryGetValue<T>(DrawingAttributeKind key, out T value)
        {
            value = default(T);
            object tmp;
            if (attributes.TryGetValue(key, out tmp))
            {
                // Without this check, T being a value type would make the cast of null throw. The
                // check returns false instead.
                if (tmp == null)
                    return false;

                value = (T)tmp;
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Reads the value stored under key and reshapes it into the control data object that
        /// controlDataKind expects. Lone table item references become one object, and lists of
        /// references are folded into one object.
        /// </summary>
        public bool TryGetValue(DrawingAttributeKind key, ControlDataKind controlDataKind, out object value)
        {
            // From this point on, the out value holds the raw stored object. Every later early
            // return of false still hands that object back to the caller.
            if (!attributes.TryGetValue(key, out value))
                return false;

            // This means that the attribute is set to the "Default" or "Delete" value, so we must return false
            // Also jacquard-tooth options, which are IDrawingAttributeCdOptions may not be converted here.
            if (value is IDrawingAttributeDefault || value is IDrawingAttributeDelete || value is IDrawingAttributeCdOptions)
                return false;

            // Each case converts only when the stored value passes that case's type test. Any
            // other stored value is passed back unchanged, and the method still returns true.
            switch (controlDataKind)
            {
                // Single-reference kinds test for ITableItemRefBase and then cast to the specific
                // reference type. A value that passes the base test but not the cast throws
                // InvalidCastException.
                case ControlDataKind.CarriageSpeed:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataCarriageSpeedRw>(TableKind.CarriageSpeed, (ITableItemRefCarriageSpeed)value);
                    break;
                case ControlDataKind.Cycle:
                    // A list is folded into one object. The first item is converted through
                    // ConvertTableItem2ControlData, and every later item contributes only its Key
                    // through Add. For example, a list of three cycle references gives one
                    // IControlDataCyclesRw built from the first, with the keys of the second and
                    // third appended.
                    if (value is List<ITableItemRefCycle>)
                    {
                        // An empty list never enters the loop. The list itself is then returned as
                        // the value, and the method returns true.
                        var first = true;
                        foreach (var item in (List<ITableItemRefCycle>)value)
                        {
                            if (first)
                            {
                                // Replacing value inside a loop over the list is allowed because
                                // the foreach enumerates the original list reference it captured,
                                // not the variable.
                                value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataCyclesRw>(TableKind.Cycle, item);
                                first = false;
                            }
                            else
                            {
                                ((IControlDataCyclesRw)value).Add(item.Key);
                            }
                        }
                    }
                    else if (value is ITableItemRefCycle)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataCyclesRw>(TableKind.Cycle, (ITableItemRefCycle)value);
                    break;
                case ControlDataKind.NeedleRangeMarks:
                    if (value is List<ITableItemRefRowRangeMark>)
                    {
                        var first = true;
                        foreach (var item in (List<ITableItemRefRowRangeMark>)value)
                        {
                            if (first)
                            {
                                value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataRowRangeMarksRw>(TableKind.RowRangeMark, item);
                                first = false;
                            }
                            else
                            {
                                ((IControlDataRowRangeMarksRw)value).Add(item.Key);
                            }
                        }
                    }
                    else if (value is ITableItemRefRowRangeMark)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataRowRangeMarksRw>(TableKind.RowRangeMark, (ITableItemRefRowRangeMark)value);
                    break;
                // Each remaining single-reference case follows the same pattern. The TableKind and
                // the Rw interface chosen for each case determine the shape of the result.
                case ControlDataKind.RackingCorrection:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataRackingCorrectionRw>(TableKind.RackingCorrection, (ITableItemRefRackingCorrection)value);
                    break;
                case ControlDataKind.ReclaimingFront:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataReclaimingFrontRw>(TableKind.ReclaimingFront, (ITableItemRefReclaiming)value);
                    break;

                case ControlDataKind.ReclaimingRear:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataReclaimingRearRw>(TableKind.ReclaimingRear, (ITableItemRefReclaiming)value);
                    break;
                case ControlDataKind.SintralFunction:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataSintralFunctionRw>(TableKind.SintralFunction, (ITableItemRefRowSintralFunctionCall)value);
                    break;
                case ControlDataKind.SintralPrint:
                    if (value is List<ITableItemRefSintralPrint>)
                    {
                        var first = true;
                        foreach (var item in (List<ITableItemRefSintralPrint>)value)
                        {
                            if (first)
                            {
                                value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataSintralPrintRw>(TableKind.SintralPrint, item);
                                first = false;
                            }
                            else
                            {
                                ((IControlDataSintralPrintRw)value).Add(item.Key);
                            }
                        }
                    }
                    else if (value is ITableItemRefSintralPrint)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataSintralPrintRw>(TableKind.SintralPrint, (ITableItemRefSintralPrint)value);
                    break;
                case ControlDataKind.SpecialTransfer:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataTakeDownAuxiliaryRw>(TableKind.TakeDownAuxiliary, (ITableItemRefTakeDownAuxiliary)value);
                    break;
                case ControlDataKind.StitchLengthFront:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataStitchLengthFrontRw>(TableKind.StitchLengthFront, (ITableItemRefStitchLength)value);
                    break;
                case ControlDataKind.StitchLengthRear:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataStitchLengthRearRw>(TableKind.StitchLengthRear, (ITableItemRefStitchLength)value);
                    break;
                case ControlDataKind.StitchLengthSecondFront:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataStitchLengthSecondFrontRw>(TableKind.StitchLengthSecondFront, (ITableItemRefStitchLengthSecond)value);
                    break;
                case ControlDataKind.StitchLengthSecondRear:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataStitchLengthSecondRearRw>(TableKind.StitchLengthSecondRear, (ITableItemRefStitchLengthSecond)value);
                    break;
                case ControlDataKind.TakeDownMain:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataTakeDownMainRw>(TableKind.TakeDownMain, (ITableItemRefTakeDownMain)value);
                    break;
                // Yci and Ydi test for ITableItemBase rather than ITableItemRefBase, and cast to
                // ITableItemYci and ITableItemYdi. These two kinds expect a table item itself, not
                // a reference to one.
                case ControlDataKind.Yci:
                    if (value is ITableItemBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataYciRw>(TableKind.Yci, (ITableItemYci)value);
                    break;
                case ControlDataKind.Ydi:
                    if (value is ITableItemBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataYdiRw>(TableKind.Ydi, (ITableItemYdi)value);
                    break;
                case ControlDataKind.Ypi:
                    if (value is ITableItemRefBase)
                        value = Lanvemex.Components.Data.ConvertTable2ControlData.ConvertTableItem2ControlData<IControlDataYpiRw>(TableKind.Ypi, (ITableItemRefYpi)value);
                    break;
                // A control data kind without a case reports false, although the out value still
                // carries the raw stored object.
                default:
                    return false;
            }

            // Reached for every handled kind. That covers converted values and values that were
            // left as stored because they matched no type test.
            return true;
        }

        /// <summary>
        /// A linear scan using each stored value's Equals. A stored null matches a null argument.
        /// </summary>
        public bool ContainsValue(object item)
        {
            return attributes.Values.Contains(item);
        }

        /// <summary>
        /// Like Keys, this is the live dictionary view, and it changes as attributes are added or
        /// removed.
        /// </summary>
        public ICollection<object> Values { get { return attributes.Values; } }

        /// <summary>
        /// Reading a missing key throws KeyNotFoundException; use TryGetValue when the key may be
        /// absent.
        /// </summary>
        public object this[DrawingAttributeKind key]
        {
            get { return attributes[key]; }
            // Writing goes through Add, so an assignment clears conflicts and raises events. It
            // can also throw when the key survives conflict clearing, so it does not behave like a
            // plain dictionary overwrite.
            set { Add(key, value); }
        }

        /// <summary>
        /// The KeyValuePair form of Add is rejected, so no entry can be inserted without the
        /// conflict rules.
        /// </summary>
        public void Add(KeyValuePair<DrawingAttributeKind, object> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Empties the store with a single preview notification up front, then one changed
        /// notification for each key that was present. For example, two stored keys give one
        /// preview and two changed calls. On an empty store, the preview still fires and no changed
        /// call follows.
        /// </summary>
        public void Clear()
        {
            // After the Clear call below, the live Keys view would be empty, so the list taken
            // here is the only record of which kinds to report.
            var keys = attributes.Keys.ToList(); // Copy before delete
            owner.OnPreviewDrawingAttributesChange(owner, DrawingAttributeKind.None); // indicates complete clear
            attributes.Clear();
            // These notifications run after the dictionary is already empty. A listener that reads
            // the store during them sees no attributes at all.
            foreach (var key in keys)
            {
                owner.OnDrawingAttributesChanged(owner, key);
            }
        }

        public bool Contains(KeyValuePair<DrawingAttributeKind, object> item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(KeyValuePair<DrawingAttributeKind, object>[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public int Count { get { return attributes.Count; } }

        /// <summary>
        /// This is the dictionary's own IDictionary.IsReadOnly, which is false for a Dictionary,
        /// even though several ICollection members here throw.
        /// </summary>
        public bool IsReadOnly { get { return ((IDictionary)attributes).IsReadOnly; } }

        public bool Remove(KeyValuePair<DrawingAttributeKind, object> item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Enumerates the underlying dictionary directly. Calling Add, Remove or Clear while
        /// enumerating throws InvalidOperationException.
        /// </summary>
        public IEnumerator<KeyValuePair<DrawingAttributeKind, object>> GetEnumerator()
        {
            return attributes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return attributes.GetEnumerator();
        }

        /// <summary>
        /// Clears the stored kinds that clash with a kind about to be added. Here a is the incoming
        /// kind and b is the additive flag. Every removal goes through Remove, so each listed kind
        /// raises a preview event even when it is not stored.
        /// </summary>
        private void RemoveConflictingAttributes(DrawingAttributeKind a, bool b)
        {
            // The Ctrl state is read from the WPF keyboard at the moment of the call. The same Add
            // therefore clears everything when Ctrl is up, and only the per-kind group when either
            // Ctrl key is down.
            if (!b && (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                // Iterates a copy, because RemoveAttribute changes the dictionary and enumerating
                // the live Keys would throw InvalidOperationException.
                foreach (var attr in attributes.Keys.ToList())
                {
                    // Each listed pair keeps one companion kind next to the incoming kind; every
                    // other stored kind is removed, including a. For example, adding
                    // AdditionalForceValue with AdditionalForceMode and Color stored keeps
                    // AdditionalForceMode and removes Color.
                    if (!((a == DrawingAttributeKind.NeedleActions && attr == DrawingAttributeKind.NeedleActionStartPositionA) ||
                        (a == DrawingAttributeKind.NeedleActions && attr == DrawingAttributeKind.RowRangeMark) ||
                        (a == DrawingAttributeKind.NeedleActions && attr == DrawingAttributeKind.NeedleRangeMarks) ||
                        (a == DrawingAttributeKind.Comb && attr == DrawingAttributeKind.CarriageDirection) ||
                        (a == DrawingAttributeKind.AdditionalForceValue && attr == DrawingAttributeKind.AdditionalForceCondition) ||
                        (a == DrawingAttributeKind.AdditionalForceValue && attr == DrawingAttributeKind.AdditionalForceMode) ||
                        (a == DrawingAttributeKind.AdditionalForceValue && attr == DrawingAttributeKind.AdditionalForceOptions) ||
                        (a == DrawingAttributeKind.NeedleActionEndPositionA && attr == DrawingAttributeKind.NeedleActionTransferPositionEndA)))
                    {
                        // Only stored keys are visited on this path, so a preview event fires only
                        // for kinds actually present.
                        RemoveAttribute(attr);
                    }
                }

                // Returning here means the per-kind switch never runs on this path.
                return;
            }

            // Per-kind path, reached for AddAdditive or when Ctrl is held. The switch picks the
            // group to clear from the incoming kind. Kinds with no case here clear nothing.
            switch (a)
            {
                // Most cases clear the six control kinds. The incoming kind itself is cleared only
                // when it belongs to that group, as with CA, CarriageDirection or Comb.
                case DrawingAttributeKind.CA:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.CarriageDirection:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.CarriageSpeed:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.CollectionChamberMonitoring:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                // Color clears the color group, which contains Color. Adding a second color
                // therefore replaces the first instead of hitting a duplicate key.
                case DrawingAttributeKind.Color:
                    foreach (var item in colorAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Comb:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Cycle:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.HoldDownFront:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.HoldDownRear:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.IntarsiaBinding:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.JacquardNumber:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                // A jacquard table item clears every declared kind except JacquardInTransfer. This
                // includes JacquardTableItem itself, so the later insert always finds the key
                // free.
                case DrawingAttributeKind.JacquardTableItem:
                    // Walks all enum values, not just stored keys. Each one raises a preview event
                    // through Remove, and a changed event follows only for stored kinds.
                    foreach (DrawingAttributeKind c in typeof(DrawingAttributeKind).GetEnumValues())
                    {
                        if (c != DrawingAttributeKind.JacquardInTransfer) RemoveAttribute(c);
                    }
                    break;
                // Uses the combined color, control-data and knitting element list, so a new
                // element replaces the previous element and its control data.
                case DrawingAttributeKind.KnittingElement:
                    foreach (var item in knittingElementConflicts) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.KnittingInRacking:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.KnittingOut:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.KnittingSystem:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.KwLayer:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.KwNarrowingSequence:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.KwStructureTransferSequence:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.LockRearrangeRow:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.MA:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.MachineSlow:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.MachineStop:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                // Clears the color group and the additional-force kinds. NeedleActions itself is
                // not in that list, so an existing NeedleActions entry stays in place.
                case DrawingAttributeKind.NeedleActions:
                    foreach (var item in needleActionConflicts) RemoveAttribute(item);
                    break;
                // Clears the color group only. NeedleRangeMarks itself is not in it.
                case DrawingAttributeKind.NeedleRangeMarks:
                    foreach (var item in colorAttributes)
                        if (item != DrawingAttributeKind.ShapeAttribute)
                            RemoveAttribute(item);
                    break;
                // PatternElement appears in the color group copied into this list, so an earlier
                // pattern element is cleared before the new one is stored.
                case DrawingAttributeKind.PatternElement:
                    foreach (var item in patternElementConflicts) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.PresserFoot:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingAdditionalFrontValue:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingAdditionalLeftValue:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingAdditionalRearValue:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingAdditionalRightValue:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingCorrection:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingRearType:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RackingRearValue:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.ReclaimingFront:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.ReclaimingRear:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RowNumber:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RowNumberVisual:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RowUid:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.SintralFunction:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.SintralPrint:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.RowRangeMark:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                // The four stitch-length cases clear the control kinds through a filtered loop;
                // the filter excludes a kind that controlAttributes never holds, so the full group
                // is removed.
                case DrawingAttributeKind.StitchLengthFront:
                    foreach (var item in controlAttributes)
                        if (item != DrawingAttributeKind.StitchLengthSecondFront)
                            RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.StitchLengthRear:
                    foreach (var item in controlAttributes)
                        if (item != DrawingAttributeKind.StitchLengthSecondRear)
                            RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.StitchLengthSecondFront:
                    foreach (var item in controlAttributes)
                        if (item != DrawingAttributeKind.StitchLengthFront)
                            RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.StitchLengthSecondRear:
                    foreach (var item in controlAttributes)
                        if (item != DrawingAttributeKind.StitchLengthRear)
                            RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Stroke:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.SwingStroke:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                // Clears the color group and the six needle-action position kinds, so the position
                // data read by HasComplexNeedleData disappears when a symbol is chosen.
                case DrawingAttributeKind.SymbolId:
                    foreach (var item in symbolConflicts) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TakeDownAuxiliary:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TakeDownFabricSensor:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TakeDownMain:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TakeDownMainOpen:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TransferCastingOffCombine:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TransferMultiSystem:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TransferSeparateKw:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.TransferSurrounding:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.YcCombine:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Yci:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Ycs:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Ydi:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.Ypi:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                case DrawingAttributeKind.SintralRowNo:
                    foreach (var item in controlAttributes) RemoveAttribute(item);
                    break;
                // Clears whatever shapeConflicts holds.
                case DrawingAttributeKind.ShapeAttribute:
                    foreach (var item in shapeConflicts) RemoveAttribute(item);
                    break;

                // Either global kind clears every other stored kind while keeping both global
                // kinds. A global kind that is already stored therefore stays, and inserting it
                // again makes Dictionary.Add throw.
                case DrawingAttributeKind.GlobalControlData:
                case DrawingAttributeKind.GlobalNeedleData:
                    // ToArray takes a snapshot before the ForEach removes entries. Only stored
                    // keys are visited, so a preview fires only for kinds that are present.
                    attributes.Keys.ToArray().Where(attr => attr != DrawingAttributeKind.GlobalNeedleData && attr != DrawingAttributeKind.GlobalControlData).ForEach(attr => RemoveAttribute(attr));
                    break;

                // These kinds clear nothing, the same as kinds that have no case at all. If such a
                // kind is already stored, the following insert throws ArgumentException.
                case DrawingAttributeKind.None:
                case DrawingAttributeKind.StrokeNumber:
                case DrawingAttributeKind.YcPreset:
                case DrawingAttributeKind.Jacquard:
                case DrawingAttributeKind.CheckAreaYcOffset:
                    break;
            }
        }

        /// <summary>
        /// Routes conflict removal through Remove, so each removal gets the same preview and
        /// changed notifications as a direct call from outside.
        /// </summary>
        private void RemoveAttribute(DrawingAttributeKind a)
        {
            Remove(a);
        }
    }
}
