/*
 * Holds five values of one multi-step narrowing item (a distance, a narrowing look, an
 * overlap-width setting, an index and a side) and ties them to undo/redo, change notification and
 * XML storage. Each property setter, on a real change, records the old and new value with the
 * transaction manager, notifies the attached modify queue and raises Changed, in that order.
 * Process later replays a recorded task by passing the chosen old or new value, with this object,
 * to a per-property helper. Save writes the version and the non-default values as attributes of a
 * given element. Load reads values back by attribute name and reports bad or unknown attributes
 * without stopping.
 */
using System;
using A;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace A
{
    internal sealed class MultiStepNarrowingItemRef : Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract
    {
        /// <summary>
        /// modifyEnqueue may be null; the object then records no undo tasks and notifies no queue
        /// until SetModifyEnqueue supplies one.
        /// </summary>
        public MultiStepNarrowingItemRef(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Hands each of the five stored values, with target, to a per-field helper; fields are
        /// read directly, so this side records no task and raises no Changed event.
        /// </summary>
        public void CopyTo(Lanvemex.Components.Data.PatternData.Tables.IMultiStepNarrowingItemRef target)
        {
            KSZ.J(target, this.distance);
            QSZ.J(target, this.shapeNarrowingLook);
            ISZ.J(target, this.shapeOverlapWidthNarrowing);
            SSZ.J(target, this.index);
            LSZ.J(target, this.side);
        }

        /// <summary>
        /// Replacing or clearing the queue switches undo recording and queue notification for all
        /// later setter calls; values already set are not recorded again.
        /// </summary>
        internal void SetModifyEnqueue(Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
        }

        /// <summary>
        /// Handlers are kept in the WeakEvent field through TNR.J and XNR.J rather than in a
        /// delegate field; OnChanged raises it with the property that changed.
        /// </summary>
        public event EventHandler<EventArgs<MultiStepNarrowingItemRefProperties>> Changed
        {
            add
            {
                TNR.J(this.changedEvent, value);
            }
            remove
            {
                XNR.J(this.changedEvent, value);
            }
        }

        public short Distance
        {
            get
            {
                return this.distance;
            }
            set
            {
                // Equal values return early, so assigning the current value records no task and
                // raises no event. Example: Distance 5 set to 5 does nothing; set to 7 records the
                // pair (5, 7).
                if (this.distance != value)
                {
                    // The task is recorded before the field changes, so it still captures the old
                    // value.
                    this.AddDataTask<short>(this.distance, value, (MultiStepNarrowingItemRefProperties)CUJ.J(363996));
                    this.distance = value;
                    if (this.modifyEnqueue != null)
                    {
                        // LOX.J runs only with a queue attached, and only after the field already
                        // holds the new value.
                        LOX.J(this.modifyEnqueue);
                    }
                    this.OnChanged((MultiStepNarrowingItemRefProperties)CUJ.J(364000));
                }
            }
        }

        public ShapeNarrowingLook ShapeNarrowingLook
        {
            get
            {
                return this.shapeNarrowingLook;
            }
            set
            {
                // Same record, assign, notify, raise order as Distance; the other setters below
                // follow it too.
                if (this.shapeNarrowingLook != value)
                {
                    this.AddDataTask<ShapeNarrowingLook>(this.shapeNarrowingLook, value, (MultiStepNarrowingItemRefProperties)CUJ.J(364004));
                    this.shapeNarrowingLook = value;
                    if (this.modifyEnqueue != null)
                    {
                        LOX.J(this.modifyEnqueue);
                    }
                    this.OnChanged((MultiStepNarrowingItemRefProperties)CUJ.J(364008));
                }
            }
        }

        public ShapeOverlapWidthNarrowing ShapeOverlapWidthNarrowing
        {
            get
            {
                return this.shapeOverlapWidthNarrowing;
            }
            set
            {
                if (this.shapeOverlapWidthNarrowing != value)
                {
                    this.AddDataTask<ShapeOverlapWidthNarrowing>(this.shapeOverlapWidthNarrowing, value, (MultiStepNarrowingItemRefProperties)CUJ.J(364012));
                    this.shapeOverlapWidthNarrowing = value;
                    if (this.modifyEnqueue != null)
                    {
                        LOX.J(this.modifyEnqueue);
                    }
                    this.OnChanged((MultiStepNarrowingItemRefProperties)CUJ.J(364016));
                }
            }
        }

        public MultiStepSide Side
        {
            get
            {
                return this.side;
            }
            set
            {
                if (this.side != value)
                {
                    this.AddDataTask<MultiStepSide>(this.side, value, (MultiStepNarrowingItemRefProperties)CUJ.J(364020));
                    this.side = value;
                    if (this.modifyEnqueue != null)
                    {
                        LOX.J(this.modifyEnqueue);
                    }
                    this.OnChanged((MultiStepNarrowingItemRefProperties)CUJ.J(364024));
                }
            }
        }

        public ushort Index
        {
            get
            {
                return this.index;
            }
            set
            {
                if (this.index != value)
                {
                    this.AddDataTask<ushort>(this.index, value, (MultiStepNarrowingItemRefProperties)CUJ.J(364028));
                    this.index = value;
                    if (this.modifyEnqueue != null)
                    {
                        LOX.J(this.modifyEnqueue);
                    }
                    this.OnChanged((MultiStepNarrowingItemRefProperties)CUJ.J(364032));
                }
            }
        }

        /// <summary>
        /// Packs the property into event args through XQG.J and raises changedEvent with this
        /// object as sender.
        /// </summary>
        private void OnChanged(MultiStepNarrowingItemRefProperties property)
        {
            NNR.J(this.changedEvent, this, XQG.J(property));
        }

        /// <summary>
        /// Nothing is recorded when no queue is attached or when TransactionManager.Instance is
        /// null; otherwise the call is handed to the transaction manager's
        /// AddDataTaskElementIfTransactionIsOpen.
        /// </summary>
        private void AddDataTask<T>(T oldValue, T newValue, Enum property)
        {
            if (this.modifyEnqueue != null)
            {
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
            }
        }

        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The as cast yields null when the task's key belongs to another enum, and the guard
            // below then skips the task.
            MultiStepNarrowingItemRefProperties? multiStepNarrowingItemRefProperties = STQ.J(dataTaskRef) as MultiStepNarrowingItemRefProperties?;
            if (MQG.J(ref multiStepNarrowingItemRefProperties))
            {
                switch (QQG.J(ref multiStepNarrowingItemRefProperties))
                {
                case MultiStepNarrowingItemRefProperties.Distance:
                    // Undo takes one accessor of the typed task and every other ProcessType the
                    // other. The double cast through object views the untyped task as its typed
                    // form and throws InvalidCastException if the types do not match.
                    IQG.J(this, (processType == ProcessType.Undo) ? LKM.J((Lanvemex.Components.Data.IDataTaskRef<short>)(object)dataTaskRef) : IKM.J((Lanvemex.Components.Data.IDataTaskRef<short>)(object)dataTaskRef));
                    return;
                case MultiStepNarrowingItemRefProperties.ShapeNarrowingLook:
                    LQG.J(this, (processType == ProcessType.Undo) ? QDK.J((Lanvemex.Components.Data.IDataTaskRef<ShapeNarrowingLook>)(object)dataTaskRef) : MDK.J((Lanvemex.Components.Data.IDataTaskRef<ShapeNarrowingLook>)(object)dataTaskRef));
                    return;
                case MultiStepNarrowingItemRefProperties.ShapeOverlapWidthNarrowing:
                    EQG.J(this, (processType == ProcessType.Undo) ? FQG.J((Lanvemex.Components.Data.IDataTaskRef<ShapeOverlapWidthNarrowing>)(object)dataTaskRef) : SQG.J((Lanvemex.Components.Data.IDataTaskRef<ShapeOverlapWidthNarrowing>)(object)dataTaskRef));
                    return;
                case MultiStepNarrowingItemRefProperties.Index:
                    ZQG.J(this, (processType == ProcessType.Undo) ? KXQ.J((Lanvemex.Components.Data.IDataTaskRef<ushort>)(object)dataTaskRef) : GXQ.J((Lanvemex.Components.Data.IDataTaskRef<ushort>)(object)dataTaskRef));
                    return;
                case MultiStepNarrowingItemRefProperties.Side:
                    NQG.J(this, (processType == ProcessType.Undo) ? LIG.J((Lanvemex.Components.Data.IDataTaskRef<MultiStepSide>)(object)dataTaskRef) : IIG.J((Lanvemex.Components.Data.IDataTaskRef<MultiStepSide>)(object)dataTaskRef));
                    return;
                default:
                    // A key of the right enum type but with no handled member throws PYX.J's
                    // exception.
                    throw PYX.J();
                }
            }
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Asks the schema for this contract's version; one value means the object is not
            // written at all and null is returned.
            int num = ZZQ.J(schema, (UOV)CUJ.J(364048));
            if (num != CUJ.J(364052))
            {
                // The version attribute is written before the expected-version check, so an
                // unexpected version throws with the attribute already on targetNode.
                EIA.J(targetNode, (StorageKey)CUJ.J(364056), num);
                if (num != CUJ.J(364060))
                {
                    throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), num));
                }
                // Fields holding their default are omitted, and Load then leaves such a field at
                // its current value, so a default survives a round trip only on a freshly
                // constructed object.
                if (this.distance != 0)
                {
                    EIA.J(targetNode, (StorageKey)CUJ.J(364064), this.distance);
                }
                if (this.shapeNarrowingLook != default(ShapeNarrowingLook))
                {
                    EIA.J(targetNode, (StorageKey)CUJ.J(364068), this.shapeNarrowingLook);
                }
                // Unlike the other fields, this one is compared with a constant rather than the
                // enum default; its initializer also starts it from a constant.
                if ((int)this.shapeOverlapWidthNarrowing != CUJ.J(364072))
                {
                    EIA.J(targetNode, (StorageKey)CUJ.J(364076), this.shapeOverlapWidthNarrowing);
                }
                if (this.index != 0)
                {
                    EIA.J(targetNode, (StorageKey)CUJ.J(364080), this.index);
                }
                if (this.side != default(MultiStepSide))
                {
                    EIA.J(targetNode, (StorageKey)CUJ.J(364084), this.side);
                }
                // Null is returned when CZL.J reports false for the filled node, so callers must
                // handle a null result even after the version check passed.
                if (!CZL.J(targetNode))
                {
                    return null;
                }
                return targetNode;
            }
            return null;
        }

        public bool Load(XElement node)
        {
            // A missing or unexpected version attribute skips all reading: an error is reported
            // for the node and a constant-derived result is returned.
            int? num = EIA.J(node, (StorageKey)CUJ.J(364088));
            if (NMY.J(ref num) && CKY.J(ref num) == CUJ.J(364092))
            {
                using (IEnumerator<XAttribute> enumerator = XVY.J(NVY.J(node)))
                {
                    while (MUJ.J(enumerator))
                    {
                        XAttribute xattribute = TVY.J(enumerator);
                        StorageKey storageKey;
                        // Attribute names map to StorageKey members by name, with the ignoreCase
                        // flag taken from a constant; names that are not members produce a warning
                        // and the loop moves on.
                        if (Enum.TryParse<StorageKey>(XCY.J(RVY.J(xattribute)), CUJ.J(364096) != 0, out storageKey))
                        {
                            switch (storageKey)
                            {
                            // s1 and v are accepted without being read here.
                            case StorageKey.s1:
                                continue;
                            case StorageKey.v:
                                continue;
                            case StorageKey.s0:
                                // Values go straight into the fields, bypassing the setters, so
                                // loading records no undo task, notifies no queue and raises no
                                // Changed event.
                                if (!DAL.J(ECY.J(xattribute), ref this.distance))
                                {
                                    TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (ErrorType)CUJ.J(364100), CUJ.J(364104) != 0);
                                }
                                break;
                            case StorageKey.s2:
                                // Enum.TryParse sets the out field to the enum default when
                                // parsing fails, so a bad value both reports an error and resets
                                // the field; it also accepts numeric text, even numbers no member
                                // names.
                                if (!Enum.TryParse<ShapeNarrowingLook>(ECY.J(xattribute), out this.shapeNarrowingLook))
                                {
                                    TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (ErrorType)CUJ.J(364108), CUJ.J(364112) != 0);
                                }
                                break;
                            case StorageKey.s3:
                                if (!Enum.TryParse<ShapeOverlapWidthNarrowing>(ECY.J(xattribute), out this.shapeOverlapWidthNarrowing))
                                {
                                    TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (ErrorType)CUJ.J(364116), CUJ.J(364120) != 0);
                                }
                                break;
                            case StorageKey.s4:
                                if (!ZSS.J(ECY.J(xattribute), ref this.index))
                                {
                                    TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (ErrorType)CUJ.J(364124), CUJ.J(364128) != 0);
                                }
                                break;
                            case StorageKey.s5:
                                if (!Enum.TryParse<MultiStepSide>(ECY.J(xattribute), out this.side))
                                {
                                    TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (ErrorType)CUJ.J(364132), CUJ.J(364136) != 0);
                                }
                                break;
                            default:
                                EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (WarningType)CUJ.J(364140));
                                break;
                            }
                        }
                        else
                        {
                            EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(xattribute)), (WarningType)CUJ.J(364144));
                        }
                    }
                }
                return CUJ.J(364160) != 0;
            }
            TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (ErrorType)CUJ.J(364148), CUJ.J(364152) != 0);
            return CUJ.J(364156) != 0;
        }

        private readonly WeakEvent changedEvent = new WeakEvent();

        /// <summary>
        /// Null marks the object as detached: setters then neither record tasks nor call LOX.J.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.IModifyEnqueue modifyEnqueue;

        private short distance;

        private ShapeNarrowingLook shapeNarrowingLook;

        /// <summary>
        /// Starts from a constant rather than the enum default; Save also compares this field with
        /// a constant.
        /// </summary>
        private ShapeOverlapWidthNarrowing shapeOverlapWidthNarrowing = (ShapeOverlapWidthNarrowing)CUJ.J(364164);

        private ushort index;

        private MultiStepSide side;

        /// <summary>
        /// Load maps attribute names onto these members and Save picks members by numeric value, so
        /// both the names and their order are part of the stored format.
        /// </summary>
        private enum StorageKey
        {
            s0,
            s1,
            s2,
            s3,
            s4,
            s5,
            v
        }
    }
}
