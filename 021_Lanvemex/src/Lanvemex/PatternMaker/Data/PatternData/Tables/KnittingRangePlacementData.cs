/*
 * Holds one placement of a knitting range inside or outside a parent range: its keys, offsets,
 * height, drawing order and a list of sub-heights. Public setters and the sub-height add and
 * remove methods first compare against the current value. When the value differs, they record the
 * old and new value with the transaction manager while a modificator is attached, mark the owning
 * table modified and raise Changed. Process replays such a record for undo or redo by writing
 * through those same members. Save and Load map the state to and from an XML element; Save writes
 * only format 5041, while Load accepts 5011, 5021, 5031 and 5041 and writes the fields directly,
 * without records or events.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Vision;

namespace Lanvemex.PatternMaker.Data.PatternData.Tables
{
    /// <summary>
    /// Contains a knitting range that was placed inside another knitting range (= parent knitting range).
    /// (A knitting range that is placed outside another will be a parent. “Inside” is just an attribute of a knitting range.)
    /// This needs to be a “sorted list” for drawing. 
    /// Out-of-order entries are likely to become a problem with transparent graphical elements.
    /// </summary>
    internal sealed class KnittingRangePlacementData : IKnittingRangePlacementData
    {
        #region fields
        /// <summary>
        /// Owner that is told of each change through SetModified. While it is null, OnChange
        /// records nothing, but every setter still assigns and raises Changed. It is set by the
        /// constructor or by SetModificator.
        /// </summary>
        private IModifyEnqueue modificator;
        /// <summary>
        /// Each new instance gets a fresh Guid; Load, CopyTo and the Id setter replace it.
        /// </summary>
        private Guid id = Guid.NewGuid();
        /// <summary>
        /// Compared by the setter and tested by Save on its Key number only; Save leaves a Key of 0
        /// out of the file.
        /// </summary>
        private Key16 shapemarkKey;
        private Key16 knittingRangeTableItemKey;
        private bool isInside;
        private bool isRoundedOnTours;
        private double offsetToReferencePoint;
        private Int32 offsetStitchesToReferencePoint;
        private double calculatedOffsetInCm;
        /// <summary>
        /// Value type holding Height and HeightInStitches. Load fills its two fields in place
        /// through out arguments, and the Height setter compares the whole value with Equals.
        /// </summary>
        private KnittingHeight height;
        /// <summary>
        /// Saved only when true and read back only from format 5041 nodes, so nodes of the three
        /// older formats always load it as false.
        /// </summary>
        private bool isHeightNegativeError = false;
        /// <summary>
        /// Drawing order value. Save skips it when 0, so a node without a ZIndex attribute leaves
        /// the field untouched on Load.
        /// </summary>
        private int zIndex;
        /// <summary>
        /// Stays null until Load meets a raster child or the KnittingRangePlacementRasterData
        /// property is read. Save writes the raster child element only when this is non-null.
        /// </summary>
        private KnittingRangePlacementRasterData knittingRangePlacementRasterData;

        /// <summary>
        /// Sub-heights in insertion order. KnittingHeight is a value type, so the list holds
        /// copies. AddSubKnittingRangeTypeHeight ignores an entry already present by equality, but
        /// Load appends without that check.
        /// </summary>
        List<KnittingHeight> subKnittingRangeTypeHeightsNew = new List<KnittingHeight>();

        /// <summary>
        /// Holds the handlers of the Changed event; RaiseChanged fires them with this instance as
        /// sender.
        /// </summary>
        private readonly WeakEvent eventChanged = new WeakEvent();
        #endregion

        #region constructor
        /// <summary>
        /// The table passed here becomes the modificator, so changes on this instance are recorded
        /// and mark that table modified. Passing null gives an instance whose changes are not
        /// recorded until SetModificator is called.
        /// </summary>
        public KnittingRangePlacementData(IModifyEnqueue dataTable)
        {
            modificator = dataTable;
        }
        #endregion

        #region helper

        /// <summary>
        /// Applies one recorded change in either direction. Redo writes NewValue and Undo writes
        /// OldValue. Each write goes through the public setter, so listeners are notified and the
        /// table is marked modified again.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Only tasks whose Property is a KnittingRangePlacementDataProperties value are
            // handled here. Any other task reference is silently ignored.
            var itemKnittingRangePlacement = dataTaskRef.Property as KnittingRangePlacementDataProperties?;

            if (itemKnittingRangePlacement != null)
            {
                var value = (KnittingRangePlacementDataProperties)itemKnittingRangePlacement;

                // Every case casts the task to IDataTaskRef of that property's own value type, so
                // a task built with another value type makes the cast throw InvalidCastException.
                // Because each write goes through a setter that compares first, writing a value
                // equal to the current one does nothing. For example, undoing to an Id that is
                // already in place raises no event.
                switch (value)
                {
                    case KnittingRangePlacementDataProperties.Id:
                        Id = processType == ProcessType.Redo
                            ? ((IDataTaskRef<Guid>)dataTaskRef).NewValue
                            : ((IDataTaskRef<Guid>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.ShapeMarkKey:
                        ShapeMarkKey = processType == ProcessType.Redo
                           ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue
                           : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.KnittingRangeTableItemKey:
                        KnittingRangeTableItemKey = processType == ProcessType.Redo
                           ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue
                           : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.IsInside:
                        IsInside = processType == ProcessType.Redo
                            ? ((IDataTaskRef<bool>)dataTaskRef).NewValue
                            : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.IsRoundedOnTours:
                        IsRoundedOnTours = processType == ProcessType.Redo
                            ? ((IDataTaskRef<bool>)dataTaskRef).NewValue
                            : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.OffsetToReferencePoint:
                        OffsetToReferencePoint = processType == ProcessType.Redo
                            ? ((IDataTaskRef<double>)dataTaskRef).NewValue
                            : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.OffsetStitchesToReferencePoint:
                        OffsetStitchesToReferencePoint = processType == ProcessType.Redo
                            ? ((IDataTaskRef<int>)dataTaskRef).NewValue
                            : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.CalculatedOffsetInCm:
                        CalculatedOffsetInCm = processType == ProcessType.Redo
                            ? ((IDataTaskRef<double>)dataTaskRef).NewValue
                            : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.ZIndex:
                        ZIndex = processType == ProcessType.Redo
                            ? ((IDataTaskRef<int>)dataTaskRef).NewValue
                            : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        break;
                    // Height is replaced as a whole struct, both the centimetre value and the
                    // stitch count together.
                    case KnittingRangePlacementDataProperties.Height:
                        Height = processType == ProcessType.Redo
                            ? ((IDataTaskRef<KnittingHeight>)dataTaskRef).NewValue
                            : ((IDataTaskRef<KnittingHeight>)dataTaskRef).OldValue;
                        break;
                    case KnittingRangePlacementDataProperties.IsHeightNegativeError:
                        IsHeightNegativeError = processType == ProcessType.Redo
                            ? ((IDataTaskRef<bool>)dataTaskRef).NewValue
                            : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;
                    // A sub-height task never stores an old and a new list. It stores a single
                    // entry: NewValue is set for an add and OldValue for a remove, with the other
                    // left null. Undo therefore applies the inverse operation.
                    case KnittingRangePlacementDataProperties.SubKnittingRangeTypeHeightsNew:
                        KnittingHeight? addHeightNew = ((IDataTaskRef<KnittingHeight?>)dataTaskRef).NewValue;
                        KnittingHeight? removeHeightNew = ((IDataTaskRef<KnittingHeight?>)dataTaskRef).OldValue;

                        // A task with both sides null changes nothing and is skipped rather than
                        // treated as an error.
                        if (addHeightNew != null || removeHeightNew != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                if (addHeightNew != null)
                                    AddSubKnittingRangeTypeHeight((KnittingHeight)addHeightNew);
                                else
                                    RemoveSubKnittingRangeTypeHeight((KnittingHeight)removeHeightNew);
                            }
                            else
                            {
                                // Example: a recorded add has NewValue h and OldValue null, so
                                // Redo calls Add(h) again and Undo calls Remove(h). A recorded
                                // remove has OldValue h, so Redo removes h and Undo adds it back.
                                if (addHeightNew != null)
                                    RemoveSubKnittingRangeTypeHeight((KnittingHeight)addHeightNew);
                                else
                                    AddSubKnittingRangeTypeHeight((KnittingHeight)removeHeightNew);
                            }
                        }
                        break;

                    // Reached by any property value without a case here, for instance None, which
                    // CopyTo passes only as an event argument.
                    default: throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Records the old and new value for undo/redo, but only while a modificator is attached.
        /// Clones made by LanvemexClone have none, so their setter changes are never recorded.
        /// </summary>
        private void OnChange<T>(T oldVal, T newVal, Enum element)
        {
            // The owner check comes first, so an instance without a modificator never adds records
            // even while a transaction is open. The null-conditional on Instance also skips
            // recording when no transaction manager exists.
            if (null != modificator)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldVal, newVal, element);
            }
        }

        #endregion

        #region IDataContract

        /// <summary>
        /// Writes only the values that differ from their defaults, so an attribute absent from the
        /// file leaves the field untouched on Load. The schema picks the version: 0 writes nothing
        /// and returns null, 5041 fills targetNode and returns it, and any other number throws
        /// InvalidOperationException.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var v = schema.GetVersion(StorageComponent.KnittingRangePlacementData);
            switch (v)//(schema.GetVersionFor if table was extended use new VisionFileElement)
            {
                case 0:
                    return null;
                // The version attribute lets Load choose its reading branch; the 5041 reading
                // branch skips it when walking the attributes.
                case 5041:
                    targetNode.SetAttributeValue("version", v); // save what version we use

                    targetNode.SetAttributeValue("Id", id);

                    // Keys are tested on their Key number, the same test the setters use. A Key of
                    // 0 is left out of the node.
                    if (shapemarkKey.Key != 0) targetNode.SetAttributeValue("ShapeMarkKey", shapemarkKey);
                    if (knittingRangeTableItemKey.Key != 0) targetNode.SetAttributeValue("KnittingRangeTableItemKey", knittingRangeTableItemKey);
                    if (isInside) targetNode.SetAttributeValue("IsInside", isInside);
                    if (IsRoundedOnTours) targetNode.SetAttributeValue("IsRoundedOnTours", IsRoundedOnTours);
                    // Doubles are compared with IsNearlySame rather than ==, so a value within
                    // that tolerance of 0.0 counts as zero and is not saved. SetAttributeValue
                    // formats doubles with XmlConvert, which does not depend on the current
                    // culture, matching the invariant-culture parsing in Load.
                    if (!offsetToReferencePoint.IsNearlySame(0.0)) targetNode.SetAttributeValue("OffsetToReferencePoint", offsetToReferencePoint);
                    if (offsetStitchesToReferencePoint != 0) targetNode.SetAttributeValue("OffsetStitchesToReferencePoint", offsetStitchesToReferencePoint);
                    if (!calculatedOffsetInCm.IsNearlySame(0.0)) targetNode.SetAttributeValue("CalculatedOffsetInCm", calculatedOffsetInCm);
                    // Height is split into two attributes, and each part is skipped on its own. A
                    // height of 0 cm with 12 stitches therefore writes only HeightInStitches="12".
                    if (!height.Height.IsNearlySame(0.0)) targetNode.SetAttributeValue("Height", height.Height);
                    if (height.HeightInStitches != 0) targetNode.SetAttributeValue("HeightInStitches", height.HeightInStitches);
                    if (zIndex != 0) targetNode.SetAttributeValue("ZIndex", zIndex);

                    // Each sub-height becomes its own child element in list order. It uses the
                    // child name and the KnittingRangeTableItemKey attribute name that the 5031
                    // and 5041 Load branches read.
                    foreach (KnittingHeight kh in subKnittingRangeTypeHeightsNew)
                    {
                        XElement newNode = new XElement("SubKnittingRangeTypeHeightsNew");

                        // The 5041 Load branch keeps a child only when the key it read has a
                        // nonzero Key, so a sub-height with Key 0 is written here but not restored
                        // there.
                        if (kh.Key.Key != 0)
                            newNode.SetAttributeValue("KnittingRangeTableItemKey", kh.Key);
                        double khHeight = kh.Height;
                        if (!khHeight.IsNearlySame(0.0))
                            newNode.SetAttributeValue("Height", kh.Height);
                        if (kh.HeightInStitches != 0)
                            newNode.SetAttributeValue("HeightInStitches", kh.HeightInStitches);

                        targetNode.Add(newNode);
                    }

                    // The raster child is saved through its own Save with the same schema. It
                    // exists only if Load created it or the KnittingRangePlacementRasterData
                    // property was read.
                    if (knittingRangePlacementRasterData != null)
                    {
                        targetNode.Add(knittingRangePlacementRasterData.Save(schema, new XElement("KnittingRangePlacementRasterData")));
                    }

                    // preserve this property when saving pattern files
                    if (IsHeightNegativeError)
                        targetNode.SetAttributeValue("IsHeightNegativeError", IsHeightNegativeError);
                    break;
                // Reached for any version other than 0 and 5041; nothing has been written to
                // targetNode at that point.
                default: throw new InvalidOperationException($"{this} Supported version is 5041, version {v} not supported.");
            }
            // On 5041 the same targetNode passed in is returned, now filled; callers get null only
            // for version 0.
            return targetNode;
        }

        /// <summary>
        /// Reads the node into the fields directly, bypassing the setters, so loading records no
        /// undo entries, does not mark the owner modified and raises no Changed event. It returns
        /// false only for an unsupported version or a failed raster child. A bad attribute value is
        /// reported through AddError and reading goes on with the next attribute, so true does not
        /// prove that every value parsed.
        /// </summary>
        public bool Load(XElement node)
        {
            var version = node.ReadVersion("version");

            // A node without a version attribute falls back to
            // FallBackVersions.KnittingRangePlacementData, which is 0. No case below handles 0, so
            // such a node ends in the default branch, reports an error and returns false.
            if (!version.HasValue) // when version is not given then assume old version
                version = (int)FallBackVersions.KnittingRangePlacementData;

            if (version == null)
            {
                AddError(node.Name.LocalName, "version", ErrorType.AttributeMissing, false);
                return false;
            }
            // Each branch loops over whatever attributes the node carries, so attribute order in
            // the file does not matter and any attribute not present leaves its field as it was.
            switch ((int)version)
            {
                // Formats 5011 and 5021 share one reading. It uses the same attribute set without
                // IsHeightNegativeError, with sub-heights stored as child elements named
                // KnittingRangePlacementData that carry a ReferenceKnittingRangeKey attribute.
                // That key is moved into KnittingHeight.Key, and the next Save writes the 5041
                // layout instead.
                case 5011:  //old flag -> conversion needed
                    {
                        foreach (XAttribute attr in node.Attributes())
                        {
                            var name = attr.Name.LocalName;
                            switch (name)
                            {
                                case "Id":
                                    if (!attr.Value.ToGuid(out id))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "ShapeMarkKey":
                                    if (!attr.Value.ToKey16(out shapemarkKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "KnittingRangeTableItemKey":
                                    if (!attr.Value.ToKey16(out knittingRangeTableItemKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "IsInside":
                                    if (!attr.Value.TryToBool(out isInside))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "IsRoundedOnTours":
                                    if (!attr.Value.TryToBool(out isRoundedOnTours))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "OffsetToReferencePoint":
                                    // Doubles are parsed with NumberStyles.Number and the
                                    // invariant culture, so a dot is the decimal separator
                                    // whatever the machine culture. NumberStyles.Number allows a
                                    // sign and thousands separators but no exponent, so a value
                                    // written as 1E-05 fails to parse and is reported.
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture,
                                        out offsetToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "OffsetStitchesToReferencePoint":
                                    if (!attr.Value.ToInt(out offsetStitchesToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "CalculatedOffsetInCm":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out calculatedOffsetInCm))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "Height":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out height.Height))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "HeightInStitches":
                                    if (!attr.Value.ToInt(out height.HeightInStitches))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "ZIndex":
                                    if (!attr.Value.ToInt(out zIndex))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                // Unrecognised attributes only produce a warning and are skipped,
                                // so they do not stop loading or change the return value.
                                default:
                                    AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.Unknown);
                                    break;
                            }
                        }
                        // KnittingRangePlacementData = existing List
                        KnittingHeight subHeight = new KnittingHeight();
                        // Only children with this name are read in this branch. Any other child
                        // element is passed over without a report, unlike in the 5041 branch.
                        foreach (XElement item in node.Elements())
                        {
                            var itemName = item.Name.LocalName;
                            if (itemName == "KnittingRangePlacementData")
                            {
                                Key16 key;
                                // The three attributes are read in turn. A bad key or bad Height
                                // reports an error and skips the child, while a bad
                                // HeightInStitches is reported but the child is still added. All
                                // three must be present: Attribute returns null for a missing
                                // name, and reading its Value then throws NullReferenceException.
                                if (!item.Attribute("ReferenceKnittingRangeKey").Value.ToKey16(out key))
                                    AddError(node.Name.LocalName, "ReferenceKnittingRangeKey", ErrorType.AttributeIsInvalid);
                                else if (!double.TryParse(item.Attribute("Height").Value, NumberStyles.Number, CultureInfo.InvariantCulture, out subHeight.Height))
                                    AddError(node.Name.LocalName, "Height", ErrorType.AttributeIsInvalid);
                                else
                                {
                                    if (!item.Attribute("HeightInStitches").Value.ToInt(out subHeight.HeightInStitches))
                                        AddError(node.Name.LocalName, "HeightInStitches", ErrorType.AttributeIsInvalid);
                                    // subHeight is one variable reused for every child. Because
                                    // KnittingHeight is a value type, Add stores a copy, so later
                                    // children do not alter entries already in the list.
                                    subHeight.Key = key;
                                    subKnittingRangeTypeHeightsNew.Add(subHeight);
                                }
                            }
                        }
                    }
                    break;
                case 5021:
                    {
                        foreach (XAttribute attr in node.Attributes())
                        {
                            var name = attr.Name.LocalName;
                            switch (name)
                            {
                                case "Id":
                                    if (!attr.Value.ToGuid(out id))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "ShapeMarkKey":
                                    if (!attr.Value.ToKey16(out shapemarkKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "KnittingRangeTableItemKey":
                                    if (!attr.Value.ToKey16(out knittingRangeTableItemKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "IsInside":
                                    if (!attr.Value.TryToBool(out isInside))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "IsRoundedOnTours":
                                    if (!attr.Value.TryToBool(out isRoundedOnTours))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "OffsetToReferencePoint":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture,
                                        out offsetToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "OffsetStitchesToReferencePoint":
                                    if (!attr.Value.ToInt(out offsetStitchesToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "CalculatedOffsetInCm":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out calculatedOffsetInCm))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "Height":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out height.Height))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "HeightInStitches":
                                    if (!attr.Value.ToInt(out height.HeightInStitches))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "ZIndex":
                                    if (!attr.Value.ToInt(out zIndex))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                default:
                                    AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.Unknown);
                                    break;
                            }
                        }
                        // KnittingRangePlacementData = existing List
                        KnittingHeight subHeight = new KnittingHeight();
                        foreach (XElement item in node.Elements())
                        {
                            var itemName = item.Name.LocalName;
                            if (itemName == "KnittingRangePlacementData")// kick it out when there is no KnittingRangePlacementData
                            {
                                Key16 key;
                                if (!item.Attribute("ReferenceKnittingRangeKey").Value.ToKey16(out key))
                                    AddError(node.Name.LocalName, "ReferenceKnittingRangeKey", ErrorType.AttributeIsInvalid);
                                else if (!double.TryParse(item.Attribute("Height").Value, NumberStyles.Number, CultureInfo.InvariantCulture, out subHeight.Height))
                                    AddError(node.Name.LocalName, "Height", ErrorType.AttributeIsInvalid);
                                else
                                {
                                    if (!item.Attribute("HeightInStitches").Value.ToInt(out subHeight.HeightInStitches))
                                        AddError(node.Name.LocalName, "HeightInStitches", ErrorType.AttributeIsInvalid);
                                    subHeight.Key = key;
                                    subKnittingRangeTypeHeightsNew.Add(subHeight);
                                }
                            }
                        }
                    }
                    break;
                // Format 5031 reads the same attributes, but its sub-height children are named
                // SubKnittingRangeTypeHeightsNew and carry the key as KnittingRangeTableItemKey,
                // the layout that 5041 keeps. Child attributes are still fetched by name here, so
                // all three must be present on each child.
                case 5031:
                    {
                        foreach (XAttribute attr in node.Attributes())
                        {
                            var name = attr.Name.LocalName;
                            switch (name)
                            {
                                case "Id":
                                    if (!attr.Value.ToGuid(out id))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "ShapeMarkKey":
                                    if (!attr.Value.ToKey16(out shapemarkKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "KnittingRangeTableItemKey":
                                    if (!attr.Value.ToKey16(out knittingRangeTableItemKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "IsInside":
                                    if (!attr.Value.TryToBool(out isInside))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "IsRoundedOnTours":
                                    if (!attr.Value.TryToBool(out isRoundedOnTours))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "OffsetToReferencePoint":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture,
                                        out offsetToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "OffsetStitchesToReferencePoint":
                                    if (!attr.Value.ToInt(out offsetStitchesToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "CalculatedOffsetInCm":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out calculatedOffsetInCm))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "Height":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out height.Height))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "HeightInStitches":
                                    if (!attr.Value.ToInt(out height.HeightInStitches))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                case "ZIndex":
                                    if (!attr.Value.ToInt(out zIndex))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid, false);
                                    break;
                                default:
                                    AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.Unknown);
                                    break;
                            }
                        }
                        // KnittingRangePlacementData = new List
                        KnittingHeight subHeight = new KnittingHeight();
                        foreach (XElement item in node.Elements())
                        {
                            var itemName = item.Name.LocalName;
                            if (itemName == "SubKnittingRangeTypeHeightsNew")// kick it out when there is no SubKnittingRangeTypeHeightsNew
                            {
                                Key16 key;
                                if (!item.Attribute("KnittingRangeTableItemKey").Value.ToKey16(out key))
                                    AddError(node.Name.LocalName, "KnittingRangeTableItemKey", ErrorType.AttributeIsInvalid);
                                else if (!double.TryParse(item.Attribute("Height").Value, NumberStyles.Number, CultureInfo.InvariantCulture, out subHeight.Height))
                                    AddError(node.Name.LocalName, "Height", ErrorType.AttributeIsInvalid);
                                else
                                {
                                    if (!item.Attribute("HeightInStitches").Value.ToInt(out subHeight.HeightInStitches))
                                        AddError(node.Name.LocalName, "HeightInStitches", ErrorType.AttributeIsInvalid);
                                    subHeight.Key = key;
                                    subKnittingRangeTypeHeightsNew.Add(subHeight);
                                }
                            }
                        }
                    }
                    break;
                // Format 5041, the only one Save writes, adds IsHeightNegativeError. It reads
                // child attributes in a loop so any of them may be missing, reports unknown
                // children and loads an optional raster child.
                case 5041:
                    {
                        foreach (XAttribute attr in node.Attributes())
                        {
                            var name = attr.Name.LocalName;
                            switch (name)
                            {
                                // The version attribute already decided the branch; it is skipped
                                // here so it does not reach the warning in the default case.
                                case "version":
                                    break;
                                case "Id":
                                    if (!attr.Value.ToGuid(out id))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "ShapeMarkKey":
                                    if (!attr.Value.ToKey16(out shapemarkKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "KnittingRangeTableItemKey":
                                    if (!attr.Value.ToKey16(out knittingRangeTableItemKey))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "IsInside":
                                    if (!attr.Value.TryToBool(out isInside))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "IsRoundedOnTours":
                                    if (!attr.Value.TryToBool(out isRoundedOnTours))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "OffsetToReferencePoint":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture,
                                        out offsetToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "OffsetStitchesToReferencePoint":
                                    if (!attr.Value.ToInt(out offsetStitchesToReferencePoint))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "CalculatedOffsetInCm":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out calculatedOffsetInCm))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "Height":
                                    if (!double.TryParse(attr.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out height.Height))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "HeightInStitches":
                                    if (!attr.Value.ToInt(out height.HeightInStitches))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "ZIndex":
                                    if (!attr.Value.ToInt(out zIndex))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                case "IsHeightNegativeError":
                                    if (!attr.Value.TryToBool(out isHeightNegativeError))
                                        AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.AttributeIsInvalid);
                                    break;
                                default:
                                    AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.Unknown);
                                    break;
                            }
                        }
                        // KnittingRangePlacementData = SubKnittingRangeTypeHeightsNew
                        foreach (XElement item in node.Elements())
                        {
                            var itemName = item.Name.LocalName;
                            // Children are dispatched by name; only sub-heights and the raster
                            // child are known in this format.
                            switch (itemName)
                            {
                                case "SubKnittingRangeTypeHeightsNew":// kick it out when there is no SubKnittingRangeTypeHeightsNew
                                    {
                                        // key starts as Key16.Empty and newHeight as a fresh value
                                        // for every child. A missing attribute therefore leaves
                                        // that part at its start value instead of carrying one
                                        // over from the previous child.
                                        Key16 key = Key16.Empty;
                                        KnittingHeight newHeight = new KnittingHeight();
                                        foreach (XAttribute attrIn in item.Attributes())
                                        {
                                            var nameIn = attrIn.Name.LocalName;
                                            switch (nameIn)
                                            {
                                                case "KnittingRangeTableItemKey":
                                                    if (!attrIn.Value.ToKey16(out key))
                                                        AddError(node.Name.LocalName, attrIn.Name.LocalName, ErrorType.AttributeIsInvalid);
                                                    break;
                                                case "Height":
                                                    if (!double.TryParse(attrIn.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out newHeight.Height))
                                                        AddError(node.Name.LocalName, attrIn.Name.LocalName, ErrorType.AttributeIsInvalid);
                                                    break;
                                                case "HeightInStitches":
                                                    if (!attrIn.Value.ToInt(out newHeight.HeightInStitches))
                                                        AddError(node.Name.LocalName, attrIn.Name.LocalName, ErrorType.AttributeIsInvalid);
                                                    break;
                                                case "version":
                                                    break;
                                                default:
                                                    AddWarning(node.Name.LocalName, attrIn.Name.LocalName, WarningType.Unknown);
                                                    break;
                                            }
                                        }
                                        // A child is kept only when the key read for it has a
                                        // nonzero Key. A Height or HeightInStitches that failed to
                                        // parse has been reported, yet the entry is still kept.
                                        // Entries are appended without the duplicate check that
                                        // AddSubKnittingRangeTypeHeight applies.
                                        if (key.Key != 0)
                                        {
                                            newHeight.Key = key;
                                            subKnittingRangeTypeHeightsNew.Add(newHeight);
                                        }
                                        break;
                                    }
                                case "KnittingRangePlacementRasterData":
                                    {
                                        // create type with open Do/Undo Block
                                        this.knittingRangePlacementRasterData = new KnittingRangePlacementRasterData();
                                        // A failed raster load ends the whole Load with false at
                                        // once. Attributes and children already read stay in the
                                        // fields, and children after the raster element are not
                                        // read.
                                        if (!this.knittingRangePlacementRasterData.Load(item))
                                            return false;
                                    }
                                    break;
                                // Unknown children are reported as errors but do not stop loading
                                // or change the return value.
                                default:
                                    AddError(node.Name.LocalName, item.Name.LocalName, ErrorType.XmlNodeUnknown);
                                    break;
                            }
                        }
                    }
                    break;
                // This branch is taken before any field is touched, so a rejected node leaves the
                // instance exactly as it was.
                default:
                    AddError(node.Name.LocalName, "version", ErrorType.AttributeInvalidCount, false);
                    return false;
            }

            // Reached for each handled version unless a raster child failed, even when attribute
            // errors were reported along the way.
            return true;
        }

        /// <summary>
        /// clone self
        /// </summary>
        /// <returns>new clone item</returns>
        public IKnittingRangePlacementData LanvemexClone()
        {
            // With a null table the SetModified calls during the copy do nothing; SetModificator
            // can attach a table to the clone afterwards.
            KnittingRangePlacementData newItem = new KnittingRangePlacementData(null);
            CopyTo(newItem);
            return newItem;
        }

        /// <summary>
        /// Copies the saved state onto another instance, which must be a
        /// KnittingRangePlacementData, or ArgumentException is thrown. Most values go through the
        /// target's setters, so on a target with a modificator each differing value is recorded and
        /// marks it modified. IsActive, Length, GridFormulaSize and the raster data are not copied.
        /// </summary>
        public void CopyTo(IKnittingRangePlacementData item)
        {
            var newItem = item as KnittingRangePlacementData;
            if (newItem == null)
                throw new ArgumentException(nameof(item));
            newItem.ShapeMarkKey = shapemarkKey;
            newItem.KnittingRangeTableItemKey = knittingRangeTableItemKey;
            newItem.IsInside = isInside;
            // isRoundedOnTours and id are written to the target's fields directly, so these two
            // raise no event of their own and leave no undo record; only the closing None event
            // reports them.
            newItem.isRoundedOnTours = isRoundedOnTours;
            newItem.OffsetToReferencePoint = offsetToReferencePoint;
            newItem.OffsetStitchesToReferencePoint = offsetStitchesToReferencePoint;
            newItem.CalculatedOffsetInCm = calculatedOffsetInCm;
            newItem.Height = height;
            newItem.id = id;
            newItem.ZIndex = zIndex;
            newItem.IsHeightNegativeError = isHeightNegativeError;
            // ToList gives the target its own list, so later adds or removes on either instance do
            // not affect the other. This assignment records nothing and raises no sub-height
            // event.
            newItem.subKnittingRangeTypeHeightsNew = subKnittingRangeTypeHeightsNew.ToList();

            // Raised once at the end with None, even when no value differed and no setter fired.
            newItem.RaiseChanged(KnittingRangePlacementDataProperties.None);
        }

        #endregion

        #region IKnittingRangePlacementData
        /// <summary>
        /// Handlers are kept in eventChanged rather than in a delegate field. Each raise passes the
        /// changed property, or None after CopyTo.
        /// </summary>
        public event EventHandler<EventArgs<KnittingRangePlacementDataProperties>> Changed
        {
            add { eventChanged.Add(value); }
            remove { eventChanged.Remove(value); }
        }

        public Guid Id
        {
            get { return id; }

            set
            {
                // Every recorded setter in this class follows the same steps. It compares first so
                // an equal value changes nothing, then calls OnChange while the field still holds
                // the old value, assigns, marks the owner modified and finally raises Changed, so
                // handlers already see the new value.
                if (id != value)
                {
                    OnChange(id, value, KnittingRangePlacementDataProperties.Id);
                    id = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.Id);
                }
            }
        }

        public Key16 ShapeMarkKey
        {
            get
            {
                return shapemarkKey;
            }
            set
            {
                // Two Key16 values count as equal here when their Key numbers match, so an
                // assignment with the same Key is not stored.
                if (shapemarkKey.Key != value.Key)
                {
                    OnChange(shapemarkKey, value, KnittingRangePlacementDataProperties.ShapeMarkKey);
                    shapemarkKey = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.ShapeMarkKey);
                }
            }
        }

        public Key16 KnittingRangeTableItemKey
        {
            get
            {
                return knittingRangeTableItemKey;
            }
            set
            {
                if (knittingRangeTableItemKey.Key != value.Key)
                {
                    OnChange(knittingRangeTableItemKey, value, KnittingRangePlacementDataProperties.KnittingRangeTableItemKey);
                    knittingRangeTableItemKey = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.KnittingRangeTableItemKey);
                }
            }
        }

        /// <summary>
        /// IsActive, Length and GridFormulaSize are plain runtime state: they have no change
        /// records and no Changed events, and they are neither saved, loaded nor copied.
        /// </summary>
        public bool IsActive { get; set; }

        public double Length { get; set; }

        public GridFormulaSize GridFormulaSize { get; } = new GridFormulaSize();

        public bool IsInside
        {
            get
            {
                return isInside;
            }
            set
            {
                if (isInside != value)
                {
                    OnChange(isInside, value, KnittingRangePlacementDataProperties.IsInside);
                    isInside = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.IsInside);
                }
            }
        }

        public bool IsRoundedOnTours
        {
            get => isRoundedOnTours; set
            {
                if (isRoundedOnTours != value)
                {
                    OnChange(isRoundedOnTours, value, KnittingRangePlacementDataProperties.IsRoundedOnTours);
                    isRoundedOnTours = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.IsRoundedOnTours);
                }
            }
        }

        public double OffsetToReferencePoint
        {
            get
            {
                return offsetToReferencePoint;
            }
            set
            {
                // IsNearlySame gives the double properties a tolerance. An assignment within it of
                // the current value is dropped: not stored, not recorded and no event.
                if (!offsetToReferencePoint.IsNearlySame(value))
                {
                    OnChange(offsetToReferencePoint, value, KnittingRangePlacementDataProperties.OffsetToReferencePoint);
                    offsetToReferencePoint = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.OffsetToReferencePoint);
                }
            }
        }

        public Int32 OffsetStitchesToReferencePoint
        {
            get
            {
                return offsetStitchesToReferencePoint;
            }
            set
            {
                if (offsetStitchesToReferencePoint != value)
                {
                    OnChange(offsetStitchesToReferencePoint, value, KnittingRangePlacementDataProperties.OffsetStitchesToReferencePoint);
                    offsetStitchesToReferencePoint = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.OffsetStitchesToReferencePoint);
                }
            }
        }

        public double CalculatedOffsetInCm
        {
            get
            {
                return calculatedOffsetInCm;
            }
            set
            {
                if (!calculatedOffsetInCm.IsNearlySame(value))
                {
                    OnChange(calculatedOffsetInCm, value, KnittingRangePlacementDataProperties.CalculatedOffsetInCm);
                    calculatedOffsetInCm = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.CalculatedOffsetInCm);
                }
            }
        }

        public KnittingHeight Height
        {
            get
            {
                return height;
            }
            set
            {
                // KnittingHeight.Equals decides whether anything changed, and the whole struct is
                // recorded as one old and new pair.
                if (!height.Equals(value))
                {
                    this.OnChange(height, value, KnittingRangePlacementDataProperties.Height);
                    height = value;
                    this.modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.Height);
                }
            }
        }

        /// <summary>
        /// contains true if we have a negative height
        /// </summary>
        public bool IsHeightNegativeError
        {
            get => isHeightNegativeError;
            set
            {
                if (isHeightNegativeError != value)
                {
                    OnChange(isHeightNegativeError, value, KnittingRangePlacementDataProperties.IsHeightNegativeError);
                    isHeightNegativeError = value;
                    this.modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.IsHeightNegativeError);
                }
            }
        }

        public Int32 ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                if (zIndex != value)
                {
                    OnChange(zIndex, value, KnittingRangePlacementDataProperties.ZIndex);
                    zIndex = value;
                    modificator?.SetModified();
                    RaiseChanged(KnittingRangePlacementDataProperties.ZIndex);
                }
            }
        }

        /// <summary>
        /// high level interface
        /// </summary>
        public IEnumerable<KnittingHeight> SubKnittingRangeTypeHeightsNew
        {
            get
            {
                // AsEnumerable hands out the list itself typed as IEnumerable, so callers see
                // later changes live. Adding or removing while a caller is still enumerating makes
                // the list's enumerator throw InvalidOperationException on its next step.
                return subKnittingRangeTypeHeightsNew.AsEnumerable<KnittingHeight>();

            }
        }

        /// <summary>
        /// Creates an empty raster object on first read and keeps it. After that read, Save writes
        /// a raster child even if nothing was set on it.
        /// </summary>
        public IKnittingRangePlacementRasterData KnittingRangePlacementRasterData => this.knittingRangePlacementRasterData ?? (this.knittingRangePlacementRasterData = new KnittingRangePlacementRasterData());

        /// <summary>
        /// Duplicates by Contains, which uses KnittingHeight equality, are ignored and true is
        /// returned, so the result never tells whether an entry was added. The change is recorded
        /// with a null old value and the new value, the add form that Process expects.
        /// </summary>
        public bool AddSubKnittingRangeTypeHeight(KnittingHeight newHeight)
        {
            if (subKnittingRangeTypeHeightsNew.Contains(newHeight))
                return true;
            // The cast makes T a nullable KnittingHeight, so null can stand for the empty side.
            // Process reads the task back with that same nullable type.
            OnChange(null, (KnittingHeight?)newHeight, KnittingRangePlacementDataProperties.SubKnittingRangeTypeHeightsNew);
            subKnittingRangeTypeHeightsNew.Add(newHeight);
            modificator?.SetModified();
            RaiseChanged(KnittingRangePlacementDataProperties.SubKnittingRangeTypeHeightsNew);
            return true;
        }

        /// <summary>
        /// Removing a value that is not in the list is a no-op that also returns true. The change
        /// is recorded with the value as the old side and null as the new side, which Process reads
        /// as a remove. List.Remove drops only the first equal entry, so a duplicate appended by
        /// Load leaves one copy behind.
        /// </summary>
        public bool RemoveSubKnittingRangeTypeHeight(KnittingHeight existingHeight)
        {
            if (!subKnittingRangeTypeHeightsNew.Contains(existingHeight))
                return true;
            OnChange((KnittingHeight?)existingHeight, null, KnittingRangePlacementDataProperties.SubKnittingRangeTypeHeightsNew);
            var b = subKnittingRangeTypeHeightsNew.Remove(existingHeight);
            modificator?.SetModified();
            RaiseChanged(KnittingRangePlacementDataProperties.SubKnittingRangeTypeHeightsNew);
            return true;
        }

        /// <summary>
        /// Attaches or replaces the owner after construction, for example on an instance built with
        /// null; only changes made after this call are recorded.
        /// </summary>
        internal void SetModificator(IModifyEnqueue modifyEnqueue)
        {
            modificator = modifyEnqueue;
        }

        #endregion

        #region Events
        /// <summary>
        /// LockedRaise on eventChanged delivers the event with this instance as sender and the
        /// changed property as argument.
        /// </summary>
        void RaiseChanged(KnittingRangePlacementDataProperties e) => this.eventChanged.LockedRaise(this, new EventArgs<KnittingRangePlacementDataProperties>(e));
        #endregion

        /// <summary>
        /// Version assumed for a node with no version attribute; its single value 0 has no Load
        /// case, so such nodes are rejected.
        /// </summary>
        private enum FallBackVersions : int
        {
            KnittingRangePlacementData = 0,
        }
    }
}
