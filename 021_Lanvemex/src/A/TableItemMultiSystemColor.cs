/*
 * Keeps, for one multi-system colour table item, a colour key and an optional last carriage
 * direction for each yarn carrier index, together with a multi-system knitting mode, and reads and
 * writes them as XML attributes. The per-carrier data lives in one array of small structs. Every
 * setter replaces a whole struct entry and raises the change flag inherited from ItemDataBase.
 * LanvemexClone, GetWriteable and CopyTo give the copy its own array, so later edits do not pass
 * between items. Save writes the version, the mode and one attribute per carrier index. Load reads
 * them back, also accepting the short t-names, and then hands the child element b to the base
 * class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.PatternSaveFormatVersion;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace A
{
    /// <summary>
    /// Table item holding, per yarn carrier, a colour and the last carriage direction, plus the multi-system knitting mode.
    /// </summary>
    internal sealed class TableItemMultiSystemColor
        :
            Lanvemex.Vision.Data.ItemDataBase,
            ITableItemMultiSystemColor,
            ITableItemMultiSystemColorRw
    {
        /// <summary>
        /// The item's name, which the multi-system colour table gives its default items.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Mode for multi-system knitting; a new item starts at MultiSystem.Even (the default mode) and only the
        /// property setter marks the item dirty.
        /// </summary>
        private MultiSystem multiSystemKnitting;

        /// <summary>
        /// Array of values for each YC index, the 0 index is dummy.
        /// </summary>
        private YcData[] ycd = new YcData[MaxYcListInternalConvertedIndex];



        public TableItemMultiSystemColor()
        {
            multiSystemKnitting = MultiSystem.Even;
        }

        /// <summary>
        /// Ties this item to the multi-system colour table, whatever its Name holds.
        /// </summary>
        public override TableKind Kind
        {
            get { return TableKind.MultiSystemColor; }
        }

        /// <summary>
        /// MemberwiseClone copies only the array reference, so the array is cloned as well. The
        /// setters replace whole struct entries, so after this the copy and the original change
        /// independently. The mode and Name come across with the memberwise copy.
        /// </summary>
        public override ITableItemBaseRw LanvemexClone()
        {
            TableItemMultiSystemColor ret = (TableItemMultiSystemColor)MemberwiseClone();
            ret.ycd = (YcData[])ycd.Clone();
            return ret;
        }

        /// <summary>
        /// Writing the mode sets _changeInfo.IsValue even when the value is unchanged; Load and
        /// CopyTo assign the field directly and leave the flag alone.
        /// </summary>
        public MultiSystem MultiSystemKnitting
        {
            get { return multiSystemKnitting; }
            set
            {
                multiSystemKnitting = value;
                _changeInfo.IsValue = true;
            }
        }

        /// <summary>
        /// Reads the slot with no range check: an index outside 0 to
        /// MaxYcListInternalConvertedIndex - 1 throws IndexOutOfRangeException, and index 0 returns
        /// whatever was last stored in the unused slot.
        /// </summary>
        public Key16 GetYcColor(int index)
        {
            return ycd[index].ColorKey;
        }

        public CarriageDirection? GetLastDirection(int index)
        {
            return ycd[index].LastDirection;
        }

        /// <summary>
        /// Reads both halves of one slot in a single call, with the same index rules as GetYcColor.
        /// </summary>
        public void GetYcColorAndLastDirection(int index, out Key16 colorKey, out CarriageDirection? lastDirection)
        {
            colorKey = ycd[index].ColorKey;
            lastDirection = ycd[index].LastDirection;
        }

        /// <summary>
        /// Yields only slots whose colour key is positive, in carrier index order and without their
        /// indices. The query is deferred and holds the array present when the getter runs, so
        /// later setter writes show up, but a new array swapped in by CopyTo does not.
        /// </summary>
        public IEnumerable<Key16> GetYcColors
        {
            get
            {
                return
                    from x in ycd
                    where x.ColorKey.Key > 0
                    select x.ColorKey;
            }
        }

        /// <summary>
        /// Uses the same positive-key filter as GetYcColors, so a direction stored in a slot with
        /// no colour is never returned.
        /// </summary>
        public IEnumerable<Tuple<Key16, CarriageDirection?>> GetYcColorsAndLastDirections
        {
            get
            {
                return
                    from x in ycd
                    where x.ColorKey.Key > 0
                    select Tuple.Create(x.ColorKey, x.LastDirection);
            }
        }


        /// <summary>
        /// Replaces the slot with a default YcData, which clears the colour and the direction
        /// together, then marks the item changed.
        /// </summary>
        public void Reset(int index)
        {
            ycd[index] = new YcData();

            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Keeps the slot's existing last direction; only the colour half is rebuilt.
        /// </summary>
        public void SetYcColor(int index, Key16 colorKey)
        {
            ycd[index] = new YcData(colorKey, ycd[index].LastDirection);
            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Keeps the slot's colour. Passing null clears the direction, which Save then leaves out
        /// of the XML.
        /// </summary>
        public void SetLastDirection(int index, CarriageDirection? lastDirection)
        {
            ycd[index] = new YcData(ycd[index].ColorKey, lastDirection);
            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Overwrites both halves at once, so nothing from the previous slot survives.
        /// </summary>
        public void SetYcColorAndLastDirection(int index, Key16 colorKey, CarriageDirection? lastDirection)
        {
            ycd[index] = new YcData(colorKey, lastDirection);
            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Returns a separate clone rather than this instance, so writes made through the result do
        /// not reach this item.
        /// </summary>
        public ITableItemMultiSystemColorRw GetWriteable()
        {
            return (ITableItemMultiSystemColorRw)LanvemexClone();
        }


        /// <summary>
        /// Accepts only another TableItemMultiSystemColor; any other item, or null, throws
        /// ArgumentException. Base data is copied first, then the mode field is assigned and the
        /// array is cloned, so the target never shares this item's array.
        /// </summary>
        public override void CopyTo(ITableItemBaseRw item)
        {
            TableItemMultiSystemColor s = item as TableItemMultiSystemColor;
            if (s != null)
            {
                // copy base item data
                base.CopyTo(item);

                // item data of this table item
                s.multiSystemKnitting = multiSystemKnitting;
                s.ycd = (YcData[])ycd.Clone();
            }
            else throw new ArgumentException("TableItemMultiSystemKnitting.CopyTo(ITableItemBase)");
        }

        /// <summary>
        /// These names become XML attribute or element names through ToString. Load accepts t0, t1
        /// and t2 in place of MultiSystemKnitting, YcColorKeys and LastDirections, while Save
        /// writes only the long names. b names the child element for base data and v the version
        /// attribute.
        /// </summary>
        private enum XmlNames
        {
            t0 = 0,
            MultiSystemKnitting = 1,
            t1 = 2,
            YcColorKeys = 3,
            t2 = 4,
            LastDirections = 5,
            b = 6,
            v = 7,
        }

        /// <summary>
        /// Returns null and leaves the node untouched when the schema gives no version for this
        /// contract. Any version other than the multi-system knitting one throws
        /// NotSupportedException, and by then the v attribute is already on the node.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Save the last used version. Consider Storage Schema.
            int v = schema.GetVersion(DataContractImpl.MultiSystemKnitting);
            if (v == TableSaveFormatKnownVersion.Unknown)
            {
                // This storage schema does not support this item.
                return null;
            }
            else
            {
                // Save version.
                targetNode.SetAttributeValue(XmlNames.v, v);

                // Save data, if the schema requested it.

                if (v == TableSaveFormatKnownVersion.MultiSystemKnitting)
                {
                    targetNode.SetAttributeValue(XmlNames.MultiSystemKnitting, multiSystemKnitting);

                    // Index 0 is skipped. Each carrier index gets a colour attribute named with
                    // the index appended, for example YcColorKeys3, even when its key is empty.
                    // LastDirections3 is written only when a direction is set, so a missing
                    // attribute means null.
                    for (int ycIndex = 1; ycIndex < MaxYcListInternalConvertedIndex; ycIndex++)
                    {
                        targetNode.SetAttributeValue(XmlNames.YcColorKeys.ToString() + ycIndex, ycd[ycIndex].ColorKey);

                        if (ycd[ycIndex].LastDirection != null)
                        {
                            targetNode.SetAttributeValue(XmlNames.LastDirections.ToString() + ycIndex, ycd[ycIndex].LastDirection);
                        }
                    }
                }
                else
                {
                    throw new NotSupportedException(GetType().Name + ".Save(): requested version: " + v);
                }

                // tableItemBase
                targetNode.Add(base.Save(schema, new XElement(XmlNames.b.ToString())));

                return targetNode;
            }
        }

        /// <summary>
        /// Returns false only when the v attribute is missing or base data under b fails to load.
        /// An unknown version or a bad value is reported through AddError, and the method still
        /// returns true.
        /// </summary>
        public override bool Load(XElement node)
        {
            int? intVersion = node.GetEnumAttributeValue(XmlNames.v);
            if (!intVersion.HasValue)
            {
                AddError(node.Name.ToString(), node.Name.LocalName, ErrorType.Error, true);
                return false;
            }

            int version = intVersion.Value;

            if (version == TableSaveFormatKnownVersion.MultiSystemKnitting)
            {
                // Holds the next carrier index to probe. It is shared across the whole attribute
                // loop, so the indexed scan starts at 1 only the first time an attribute name is
                // not an XmlNames member.
                int currHighCount = 1;

                foreach (XAttribute a in node.Attributes())
                {
                    XmlNames an;

                    // Only bare names such as MultiSystemKnitting or v parse here, and
                    // case-sensitively; indexed names like YcColorKeys1 fail and go to the else
                    // branch.
                    if (Enum.TryParse(a.Name.ToString(), false, out an))
                    {
                        switch (an)
                        {
                            case XmlNames.t0:
                            case XmlNames.MultiSystemKnitting:
                                // On failure Enum.TryParse still assigns the enum's default value,
                                // so a bad value both reports an error and overwrites the mode.
                                if (!Enum.TryParse(a.Value, out multiSystemKnitting))
                                {
                                    AddError(node.Name.ToString(), a.Name.ToString(), ErrorType.Error, true);
                                }
                                break;

                            case XmlNames.v: // version
                                break;

                            // Bare YcColorKeys, LastDirections, t1, t2 or b used as attribute
                            // names end up here as unknown.
                            default:
                                AddWarning(node.Name.ToString(), a.Name.ToString(), WarningType.Unknown);
                                break;
                        }
                    }
                    else
                    {
                        XAttribute curr;

                        // Probes consecutive indices starting at currHighCount. The loop continues
                        // while the last attribute looked up exists: that is the direction
                        // attribute when the colour parsed, otherwise the colour attribute.
                        // Example: with colours at 1 and 2 and a direction only at 1, index 2 is
                        // stored and the scan stops there. Each later unmatched attribute resumes
                        // probing at the next index.
                        do
                        {
                            curr = node.Attribute(XmlNames.YcColorKeys.ToString() + currHighCount) ??
                                   node.Attribute(XmlNames.t1.ToString() + currHighCount);

                            if (curr != null)
                            {
                                CarriageDirection? lastd = null;
                                Key16 colour;

                                // A colour that fails to parse is reported and leaves the slot
                                // unchanged, and the direction is not read for that index.
                                if (!Key16.TryParse(curr.Value, out colour))
                                {
                                    AddError(node.Name.ToString(), XmlNames.YcColorKeys.ToString() + currHighCount, ErrorType.Error, true);
                                }
                                else
                                {
                                    // If the last direction exists, read it in too.
                                    curr = node.Attribute(XmlNames.LastDirections.ToString() + currHighCount) ??
                                           node.Attribute(XmlNames.t2.ToString() + currHighCount);

                                    if (curr != null)
                                    {
                                        // An empty direction value counts as no direction and
                                        // leaves lastd null.
                                        if (!String.IsNullOrEmpty(curr.Value))
                                        {
                                            CarriageDirection lastd_enum;

                                            if (!Enum.TryParse(curr.Value, out lastd_enum))
                                            {
                                                AddError(node.Name.ToString(), XmlNames.LastDirections.ToString() + currHighCount, ErrorType.Error, true);
                                            }
                                            else
                                            {
                                                lastd = lastd_enum;
                                            }
                                        }
                                    }

                                    // Writes straight into the array, so loading does not raise
                                    // the change flag.
                                    ycd[currHighCount] = new YcData(colour, lastd);
                                }
                            }

                            currHighCount++;
                        }
                        while (curr != null);
                    }
                }

                // Child elements are read only after all attributes. A b element that base.Load
                // rejects aborts with false; any other element only adds a warning.
                foreach (XElement e in node.Elements())
                {
                    XmlNames en;

                    if (Enum.TryParse(e.Name.ToString(), out en) == false)
                    {
                        AddWarning(node.Name.ToString(), e.Name.ToString(), WarningType.Unknown);
                        continue;
                    }

                    switch (en)
                    {
                        case XmlNames.b:
                            if (base.Load(e) == false) return false;
                            break;
                        default:
                            AddWarning(node.Name.ToString(), en.ToString(), WarningType.Unknown);
                            break;
                    }
                }
            }
            else
            {
                // An unsupported version skips all data and returns true once the error is
                // recorded.
                AddError(node.Name.ToString(), "version", ErrorType.Error, true);
            }

            return true;
        }

        /// <summary>
        /// Pairs the two per-carrier values so that the setters and Load can replace a whole slot
        /// in one assignment.
        /// </summary>
        private struct YcData
        {
            public Key16 ColorKey;
            public CarriageDirection? LastDirection;

            public YcData(Key16 cClrKey, CarriageDirection? cLstD)
            {
                ColorKey = cClrKey;
                LastDirection = cLstD;
            }
        }
    }
}
