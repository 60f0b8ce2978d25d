/*
 * Keeps, for one plating colour table item, a colour key and a YpiKey for each yarn carrier index,
 * and writes them to and reads them from XML attributes. The pairs sit in one struct array with
 * room for twice MaxYcListInternalConvertedIndex plus RuntimeParametersData.MAX_NUM_YCS_PLATING
 * slots. Every setter replaces a whole entry and raises the change flag inherited from
 * ItemDataBase. LanvemexClone, GetWriteable and CopyTo each give the copy its own array. Save and
 * Load visit only indices that start at GroupIterator and step by GroupIterator, and base data
 * goes into the child element b.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.PatternSaveFormatVersion;

namespace A
{
    /// <summary>
    /// Describes a Yarn carrier table, with colour and plating indices.
    /// </summary>
    internal sealed class TableItemPlatingColor
        :
            Lanvemex.Vision.Data.ItemDataBase,
            ITableItemPlatingColor,
            ITableItemPlatingColorRw
    {
        /// <summary>
        /// The item's name, which the plating colour table gives its default items.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Array of values for each YC index, the 0 index is dummy.
        /// </summary>
        private PlatingYcData[] _d = new PlatingYcData[MaxYcListInternalConvertedIndex * 2 + RuntimeParametersData.MAX_NUM_YCS_PLATING];

        /// <summary>
        /// All slots start as default PlatingYcData; nothing else needs setting here.
        /// </summary>
        public TableItemPlatingColor()
        {

        }

        public override TableKind Kind
        {
            get { return TableKind.PlatingColor; }
        }

        /// <summary>
        /// The array is cloned after MemberwiseClone so the copy does not share slots with the
        /// original; the setters replace whole entries, so the two then change independently.
        /// </summary>
        public override ITableItemBaseRw LanvemexClone()
        {
            TableItemPlatingColor ret = (TableItemPlatingColor)this.MemberwiseClone();
            ret._d = (PlatingYcData[])_d.Clone();
            return ret;
        }

        /// <summary>
        /// Reads the slot with no range check; an index beyond the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Key16 GetYcColor(int index)
        {
            return _d[index].ColorKey;
        }

        public Key16 GetYpiKey(int index)
        {
            return _d[index].YpiKey;
        }

        public void GetYcColorAndYpiKey(int index, out Key16 colorKey, out Key16 ypiKey)
        {
            colorKey = _d[index].ColorKey;
            ypiKey = _d[index].YpiKey;
        }

        /// <summary>
        /// Yields only slots with a positive colour key, in index order and without their indices.
        /// The deferred query holds the array present when the getter runs.
        /// </summary>
        public IEnumerable<Key16> GetYcColors
        {
            get
            {
                return
                    from x in _d
                    where x.ColorKey.Key > 0
                    select x.ColorKey;
            }
        }

        /// <summary>
        /// A YpiKey stored in a slot without a positive colour key is dropped by the same filter.
        /// </summary>
        public IEnumerable<Tuple<Key16, Key16>> GetYcColorsAndYpiKeys
        {
            get
            {
                return
                    from x in _d
                    where x.ColorKey.Key > 0
                    select Tuple.Create(x.ColorKey, x.YpiKey);
            }
        }

        #region Methods

        /// <summary>
        /// Clears both keys of the slot at once and marks the item changed.
        /// </summary>
        public void Reset(int index)
        {
            _d[index] = new PlatingYcData();

            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Keeps the slot's YpiKey and rebuilds only the colour half.
        /// </summary>
        public void SetYcColor(int index, Key16 colorKey)
        {
            _d[index] = new PlatingYcData(colorKey, _d[index].YpiKey);
            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Keeps the slot's colour and rebuilds only the YpiKey half.
        /// </summary>
        public void SetYpiKey(int index, Key16 ypiKey)
        {
            _d[index] = new PlatingYcData(_d[index].ColorKey, ypiKey);
            _changeInfo.IsValue = true;
        }

        public void SetYcColorAndYpiKey(int index, Key16 colorKey, Key16 ypiKey)
        {
            _d[index] = new PlatingYcData(colorKey, ypiKey);
            _changeInfo.IsValue = true;
        }

        /// <summary>
        /// Hands out a clone, so writes through the result do not reach this item.
        /// </summary>
        public ITableItemPlatingColorRw GetWriteable()
        {
            return (ITableItemPlatingColorRw)this.LanvemexClone();
        }

        /// <summary>
        /// Accepts only another TableItemPlatingColor; anything else, including null, throws
        /// ArgumentException. Base data is copied first, then the array is cloned so the target
        /// does not share it.
        /// </summary>
        public override void CopyTo(ITableItemBaseRw item)
        {
            TableItemPlatingColor s = item as TableItemPlatingColor;
            if (s != null)
            {
                // copy base item data
                base.CopyTo(item);

                // item data of this table item
                s._d = (PlatingYcData[])_d.Clone();
            }
            else throw new ArgumentException("TableItemMultiYarnCarrier.CopyTo(ITableItemBase)");
        }

        /// <summary>
        /// Load accepts t0 and t1 in place of ycColorKeys and ypiKeys; Save writes only the long
        /// names, b is the child element for base data and v the version attribute.
        /// </summary>
        private enum XmlNames
        {
            t0 = 0,
            ycColorKeys = 1,
            t1 = 2,
            ypiKeys = 3,
            b = 4,
            v = 5,
        }

        /// <summary>
        /// Returns null and leaves the node untouched when the schema gives no version for the
        /// plating contract; any other version than Plating throws NotSupportedException after v
        /// has been written.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Save the last used version. Consider Storage Schema.
            var v = schema.GetVersion(DataContractImpl.Plating);
            if (v == TableSaveFormatKnownVersion.Unknown)
            {
                // This storage schema does not support this item.
                return null;
            }
            else
            {
                // Save version.
                targetNode.SetAttributeValue(XmlNames.v, v);

                if (v == TableSaveFormatKnownVersion.Plating)
                {
                    // Save data, if the schema requested it.
                    for (int currYc = GroupIterator; currYc < MaxYcListInternalConvertedIndex + MaxYcListInternalConvertedIndex; currYc += GroupIterator)
                    {
                        // Both attributes are written for every visited index even when empty,
                        // named by appending the index, for example ycColorKeys followed by the
                        // number. Slots between the steps, and slots at or beyond twice
                        // MaxYcListInternalConvertedIndex, are never saved.
                        targetNode.SetAttributeValue(XmlNames.ycColorKeys.ToString() + currYc, _d[currYc].ColorKey);
                        targetNode.SetAttributeValue(XmlNames.ypiKeys.ToString() + currYc, _d[currYc].YpiKey);
                    }
                }
                else
                {
                    throw new NotSupportedException(GetType().Name + ".DataContractSave(): Requested Version " + v);
                }

                // tableItemBase
                targetNode.Add(base.Save(schema, new XElement(XmlNames.b.ToString())));


                return targetNode;
            }
        }

        /// <summary>
        /// Returns false only when v is missing or base.Load rejects the b element. An unknown
        /// version is recorded through AddError and still returns true.
        /// </summary>
        public override bool Load(XElement node)
        {
            int? intVersion = node.GetEnumAttributeValue(XmlNames.v);
            if (intVersion.HasValue)
            {
                int version = intVersion.Value;

                if (version == TableSaveFormatKnownVersion.Plating)
                {
                    // Starts at the same index as Save and steps the same way. The loop stops at
                    // the first visited index that has a colour attribute under neither name, and
                    // later slots stay as they were.
                    int currYc = GroupIterator;

                    XAttribute currColor, currJacq;

                    do
                    {
                        // The plating key defaults to Empty when its attribute is absent or
                        // unreadable. A colour that fails to parse leaves TryParse's out value,
                        // which is stored.
                        Key16 colour,
                              jacquardKey = Key16.Empty;

                        currJacq = null;

                        if ((currColor = node.Attribute(XmlNames.ycColorKeys.ToString() + currYc) ??
                                         node.Attribute(XmlNames.t0.ToString() + currYc)) != null)
                        {
                            if (!Key16.TryParse(currColor.Value, out colour))
                            {
                                AddError(node.Name.ToString(), currColor.Name.ToString(), ErrorType.Error, true);
                            }

                            // When this attribute is missing, currJacq stays null and the
                            // plating key stays Empty for this entry.
                            if ((currJacq = node.Attribute(XmlNames.ypiKeys.ToString() + currYc) ??
                                node.Attribute(XmlNames.t1.ToString() + currYc)) != null)
                            {
                                if (!Key16.TryParse(currJacq.Value, out jacquardKey))
                                {
                                    AddError(node.Name.ToString(), currJacq.Name.ToString(), ErrorType.Error, true);
                                }
                            }

                            _d[currYc] = new PlatingYcData(colour, jacquardKey);
                        }

                        currYc += GroupIterator;
                    }
                        while (currColor != null);


                    // Child elements are read after the indexed attributes. A failing b element
                    // aborts with false, and other names only add warnings.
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
                    return true;
                }
                else
                {
                    // An unsupported version skips all data and returns true once the error is
                    // recorded.
                    AddError(node.Name.ToString(), "version", ErrorType.Error, true);
                    return true;
                }
            }
            else
            {
                AddError(node.Name.ToString(), node.Name.LocalName, ErrorType.Error, true);
                return false;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Holds both keys of one slot so each write replaces the pair in a single assignment.
        /// </summary>
        private struct PlatingYcData
        {
            public Key16 ColorKey, YpiKey;

            public PlatingYcData(Key16 cColour, Key16 cJacKey)
            {
                ColorKey = cColour;
                YpiKey = cJacKey;
            }
        }
        #endregion
    } 
}
