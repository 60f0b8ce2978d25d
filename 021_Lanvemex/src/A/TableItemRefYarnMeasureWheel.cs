/*
 * Holds one yarn measure wheel row of a pattern table: a yarn carrier key, a short correction and
 * a description. Each value is changed through a setter that records an undoable task, passes the
 * owning table to QYK.J and raises TableItemChanged. Process replays those recorded tasks for undo
 * and redo by writing the field chosen by the task's property. Save and Load move the values to
 * and from XML attributes, with the base item's data in a child element, and Load accepts two
 * versions while reporting bad values to FileReport. QC and UC build copies that carry these
 * fields plus the base data.
 */
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Vision;

namespace A
{
    internal sealed class TableItemRefYarnMeasureWheel : FJD, ITableItemRefYarnMeasureWheel, ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        /// <summary>
        /// Compared by its Key member only; a Key of 0 is left out of the saved XML.
        /// </summary>
        private Key16 yarnCarrierKey;
        /// <summary>
        /// Zero counts as the default and is not written by Save.
        /// </summary>
        private short correction;
        /// <summary>
        /// Handlers live in this WeakEvent; KC is the only place in this class that fires it.
        /// </summary>
        private readonly WeakEvent tableItemChanged = new WeakEvent(HUJ.J(195149));
        /// <summary>
        /// Set to string.Empty so a fresh item never holds null here; Load can overwrite it with
        /// any attribute text.
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// QC passes null here, so a clone has no owning table and its setters skip the QYK.J call.
        /// </summary>
        public TableItemRefYarnMeasureWheel(TableRefCollectionBase owner) : base(owner)
        {
        }

        public override ITableItemRefBase QC()
        {
            // The clone is built with no owner and then filled through UC; whether the key is
            // copied depends on the flag from CUJ.J(355320).
            TableItemRefYarnMeasureWheel clone = new TableItemRefYarnMeasureWheel(null);
            UC(clone, CUJ.J(355320) != 0);
            return clone;
        }

        public ITableItemRefYarnMeasureWheel LanvemexClone()
        {
            // The cast holds because QC always returns a TableItemRefYarnMeasureWheel.
            return (ITableItemRefYarnMeasureWheel)QC();
        }

        public event EventHandler<EventArgs<TableItemRefYarnMeasureWheelProperties>> TableItemChanged
        {
            add
            {
                TNR.J(tableItemChanged, value);
            }
            remove
            {
                XNR.J(tableItemChanged, value);
            }
        }

        public override TableKind Kind
        {
            get
            {
                return (TableKind)CUJ.J(355324);
            }
        }

        public Key16 YarnCarrierKey
        {
            get
            {
                return yarnCarrierKey;
            }
            set
            {
                // Only the Key members are compared, so a value with the same Key as the current
                // one is ignored entirely, with no task and no event.
                if (yarnCarrierKey.Key != value.Key)
                {
                    // The task is recorded before the field is assigned so it gets both the old and the
                    // new value.
                    RecordTaskIfTransactionIsOpen(yarnCarrierKey, value, (TableItemRefYarnMeasureWheelProperties)CUJ.J(355328));
                    yarnCarrierKey = value;
                    // _table is read into a local once; a detached item such as a clone has no
                    // table and only raises the event.
                    TableRefCollectionBase cap = base._table;
                    if (cap != null)
                    {
                        QYK.J(cap);
                    }
                    // The event fires after the field holds the new value, so handlers see the
                    // updated state.
                    KC((TableItemRefYarnMeasureWheelProperties)CUJ.J(355332));
                }
            }
        }

        public short Correction
        {
            get
            {
                return correction;
            }
            set
            {
                // Same order as YarnCarrierKey: record the task, assign, notify the table, raise
                // the event; an equal value does nothing.
                if (correction != value)
                {
                    RecordTaskIfTransactionIsOpen(correction, value, (TableItemRefYarnMeasureWheelProperties)CUJ.J(355336));
                    correction = value;
                    TableRefCollectionBase cap = base._table;
                    if (cap != null)
                    {
                        QYK.J(cap);
                    }
                    KC((TableItemRefYarnMeasureWheelProperties)CUJ.J(355340));
                }
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // The change is applied only when HPY.J(description, value) returns true.
                if (HPY.J(description, value))
                {
                    RecordTaskIfTransactionIsOpen(description, value, (TableItemRefYarnMeasureWheelProperties)CUJ.J(355344));
                    description = value;
                    TableRefCollectionBase cap = base._table;
                    if (cap != null)
                    {
                        QYK.J(cap);
                    }
                    KC((TableItemRefYarnMeasureWheelProperties)CUJ.J(355348));
                }
            }
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // The cast throws InvalidCastException if item is some other ITableItemRefBase type.
            UC((TableItemRefYarnMeasureWheel)(object)item, withKey);
        }

        public void UC(TableItemRefYarnMeasureWheel target, bool withKey = false)
        {
            // Base data is copied first, then the three fields of this class are written onto
            // target through LBK.J, SBK.J and FBK.J.
            base.CopyBaseTo(target, withKey);
            LBK.J(target, yarnCarrierKey);
            SBK.J(target, correction);
            FBK.J(target, description);
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // Base property changes are raised through this class's event by passing the enum type
            // and property.ToString() to CCI.J and casting the result to this class's property
            // enum, so the mapping rests on property names.
            KC((TableItemRefYarnMeasureWheelProperties)CCI.J(FOJ.J(typeof(TableItemRefYarnMeasureWheelProperties).TypeHandle), property.ToString()));
        }

        private void KC(TableItemRefYarnMeasureWheelProperties property)
        {
            // The sender is this item and the argument is built from the property by IBK.J.
            NNR.J(tableItemChanged, new object[] { this, IBK.J(property) });
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base item handles its own properties first; the rest acts only when the task's
            // property is of this class's enum type.
            base.Process(dataTaskRef, processType);
            // The as-cast yields null when STQ.J returns anything other than a
            // TableItemRefYarnMeasureWheelProperties, so tasks for base properties fall through.
            TableItemRefYarnMeasureWheelProperties? tableItemRefYarnMeasureWheelProperties = (object)STQ.J(dataTaskRef) as TableItemRefYarnMeasureWheelProperties?;
            if (MBK.J(ref tableItemRefYarnMeasureWheelProperties))
            {
                TableItemRefYarnMeasureWheelProperties property = QBK.J(ref tableItemRefYarnMeasureWheelProperties);
                // Subtracting CUJ.J(355364) turns the property into an index: 0 is the yarn
                // carrier key, 1 the correction, 2 the description. For Undo the value comes from
                // JNQ.J, LKM.J or XSQ.J, for any other process type from YNQ.J, IKM.J or NSQ.J.
                switch ((int)property - CUJ.J(355364))
                {
                    case 0:
                        LBK.WH(this, processType == ProcessType.Undo ? JNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef) : YNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef));
                        break;
                    case 1:
                        SBK.WH(this, processType == ProcessType.Undo ? LKM.J((IDataTaskRef<short>)(object)dataTaskRef) : IKM.J((IDataTaskRef<short>)(object)dataTaskRef));
                        break;
                    case 2:
                        FBK.WH(this, processType == ProcessType.Undo ? XSQ.J((IDataTaskRef<string>)(object)dataTaskRef) : NSQ.J((IDataTaskRef<string>)(object)dataTaskRef));
                        break;
                    default:
                        // Any other index throws the exception built by PYX.J.
                        throw PYX.J();
                }
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema decides the format version for this item kind; one version means the item
            // is not saved at all and null is returned.
            int version = ZZQ.J(schema, (UOV)CUJ.J(355368));
            if (version == CUJ.J(355372))
            {
                return null;
            }
            if (version == CUJ.J(355376))
            {
                // Only non-default values are written: a zero key, a zero correction or a
                // description for which YHY.J holds adds no attribute.
                if (yarnCarrierKey.Key != 0)
                {
                    DCY.J(targetNode, JCY.J(HUJ.J(187192)), yarnCarrierKey);
                }
                if (correction != 0)
                {
                    DCY.J(targetNode, JCY.J(HUJ.J(187197)), correction);
                }
                if (!YHY.J(description))
                {
                    DCY.J(targetNode, JCY.J(HUJ.J(187202)), description);
                }
                // Base data is saved into a new child element, which KQR.J then adds to
                // targetNode.
                KQR.J(targetNode, base.Save(schema, OQR.J(JCY.J(HUJ.J(187295)))));
                // The version attribute is written only when CZL.J or SUI.J holds for the node.
                if (CZL.J(targetNode) || SUI.J(targetNode))
                {
                    DCY.J(targetNode, JCY.J(HUJ.J(302)), version);
                }
            }
            else
            {
                // Any version other than the two handled throws, with a message built from the
                // type name and the version.
                throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), version));
            }
            // When CZL.J is false for the node, the caller receives null instead of the node.
            return CZL.J(targetNode) ? targetNode : null;
        }

        public override bool Load(XElement node)
        {
            // The version is read from the node through EIA.J; without one, an error is reported
            // and loading stops at once.
            int? version = EIA.J(node, null);
            if (version.HasValue)
            {
                int value = (int)version;
                // In this format the node's attributes hold the key and a value that is parsed
                // into correction, and child elements named HUJ.J(187292) carry the key and the
                // description.
                if (value == CUJ.J(355380))
                {
                    foreach (XAttribute attribute in NVY.J(node))
                    {
                        string text = XCY.J(RVY.J(attribute));
                        if (YVY.J(text, HUJ.J(187192)))
                        {
                            // The key is parsed straight into the field; a parse failure is
                            // reported and the loop goes on with the next attribute.
                            if (KZQ.J(ECY.J(attribute), out yarnCarrierKey))
                            {
                                continue;
                            }
                            TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355400), CUJ.J(355404) != 0);
                        }
                        else if (YVY.J(text, HUJ.J(187202)))
                        {
                            if (!DAL.J(ECY.J(attribute), ref correction))
                            {
                                TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355408), CUJ.J(355412) != 0);
                            }
                        }
                    }
                    using (IEnumerator<XElement> enumerator = FVY.J(node).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            XElement item = enumerator.Current;
                            if (YVY.J(XCY.J(NCY.J(item)), HUJ.J(187292)))
                            {
                                foreach (XAttribute attribute in NVY.J(item))
                                {
                                    string text2 = XCY.J(RVY.J(attribute));
                                    if (YVY.J(text2, HUJ.J(187192)))
                                    {
                                        if (!KZQ.J(ECY.J(attribute), out Key16 key))
                                        {
                                            TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355416), CUJ.J(355420) != 0);
                                            // A bad key inside a child element reports an error
                                            // and ends Load at once with this result.
                                            return CUJ.J(355424) != 0;
                                        }
                                        // Values from the child element go through KQM.J and
                                        // FBK.WH rather than straight into the fields.
                                        KQM.J(this, key);
                                    }
                                    else if (YVY.J(text2, HUJ.J(187202)))
                                    {
                                        FBK.WH(this, ECY.J(attribute));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (value == CUJ.J(355384))
                {
                    // This is the layout Save writes: the three attributes and the version
                    // attribute, which is skipped, plus a warning for any other attribute.
                    foreach (XAttribute attribute in NVY.J(node))
                    {
                        string text3 = XCY.J(RVY.J(attribute));
                        if (YVY.J(text3, HUJ.J(187192)))
                        {
                            if (KZQ.J(ECY.J(attribute), out yarnCarrierKey))
                            {
                                continue;
                            }
                            TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355428), CUJ.J(355432) != 0);
                        }
                        else if (YVY.J(text3, HUJ.J(187197)))
                        {
                            if (!DAL.J(ECY.J(attribute), ref correction))
                            {
                                TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355436), CUJ.J(355440) != 0);
                            }
                        }
                        else if (YVY.J(text3, HUJ.J(187202)))
                        {
                            description = ECY.J(attribute);
                        }
                        else if (!YVY.J(text3, HUJ.J(302)))
                        {
                            EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(355444));
                        }
                    }
                    using (IEnumerator<XElement> enumerator = FVY.J(node).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            XElement item = enumerator.Current;
                            if (YVY.J(XCY.J(NCY.J(item)), HUJ.J(187295)))
                            {
                                // A failing base.Load ends this Load at once; any other child
                                // element only raises a warning.
                                if (!base.Load(item))
                                {
                                    return CUJ.J(355448) != 0;
                                }
                            }
                            else
                            {
                                EZQ.J(XCY.J(NCY.J(node)), XCY.J(NCY.J(item)), (Lanvemex.Components.Data.PatternData.FileReport.WarningType)CUJ.J(355452));
                            }
                        }
                    }
                }
                else
                {
                    // An unrecognized version is reported, but control still reaches the final
                    // return.
                    TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355456), CUJ.J(355460) != 0);
                }
            }
            else
            {
                TCY.J(XCY.J(NCY.J(node)), ZUJ.J(NCY.J(node)), (Lanvemex.Components.Data.PatternData.FileReport.ErrorType)CUJ.J(355388), CUJ.J(355392) != 0);
                return CUJ.J(355396) != 0;
            }
            return CUJ.J(355464) != 0;
        }
    }
}
