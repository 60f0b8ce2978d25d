using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Car.TakeDown
{
/// <summary>
/// Holds one take-down entry: a main node with the defaults, plus at most one override node per
/// design region key. The region lookups fall back from the region's node to the main node, one
/// field at a time.
/// </summary>
internal sealed class TakeDownItem : TableItemBase, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefTakeDownMain
    , Lanvemex.Components.Data.PatternData.Tables.ITableItemRefParameterBase<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain>
    , IModifyEnqueue
{
    private static readonly WMNType DefaultWmfSubbuildMode = (WMNType) ConstantPool.Get(370872);
    private static readonly ushort DefaultTrickMode = (ushort) ConstantPool.Get(370876);
    private static readonly ushort DefaultLength1 = (ushort) ConstantPool.Get(370880);
    private static readonly ushort DefaultLength2 = (ushort) ConstantPool.Get(370884);
    private static readonly ushort DefaultNeedleBlockCount = (ushort) ConstantPool.Get(370888);
    private static readonly ushort DefaultMaxDoubleNeedleCount = (ushort) ConstantPool.Get(370892);
    private static readonly byte DefaultTrickModeControl = (byte) ConstantPool.Get(370896);
    private static readonly ushort DefaultImpulseNumber = (ushort) ConstantPool.Get(370900);
    private static readonly byte DefaultByteImpulse = (byte) ConstantPool.Get(370904);
    private static readonly byte DefaultAddByteImpulse = (byte) ConstantPool.Get(370908);
    private static readonly byte DefaultTurnBackNeedle = (byte) ConstantPool.Get(370912);

    private static readonly int XmlVersionNone = ConstantPool.Get(370416);
    private static readonly int XmlVersionLegacy = ConstantPool.Get(370452);
    private static readonly int XmlVersionCurrent = ConstantPool.Get(370420);

    private static readonly int MainNodeKeyMin = ConstantPool.Get(370828);
    private static readonly int MainNodeKeyLimit = ConstantPool.Get(370832);
    private static readonly int DefaultUnit = ConstantPool.Get(370840);
    private static readonly int MaxNodeKey = ConstantPool.Get(370844);
    private static readonly int WmfKeyStart = ConstantPool.Get(370848);
    private static readonly int WmfUnit = ConstantPool.Get(370852);
    private static readonly int WmfKeyOffset = ConstantPool.Get(370856);
    private static readonly int UnitDivisor = ConstantPool.Get(370860);
    private static readonly int ValueDivisor = ConstantPool.Get(370864);

    private static readonly bool CriticalParseError = ConstantPool.Get(370664) != 0;
    private static readonly bool ParseError = ConstantPool.Get(370536) != 0;

    private static readonly string AttributeName0 = StringPool.Get(187192);
    private static readonly string AttributeName1 = StringPool.Get(187197);
    private static readonly string AttributeName2 = StringPool.Get(187202);
    private static readonly string AttributeName3 = StringPool.Get(187207);
    private static readonly string AttributeName4 = StringPool.Get(187212);
    private static readonly string AttributeName5 = StringPool.Get(187217);
    private static readonly string AttributeName6 = StringPool.Get(187222);
    private static readonly string AttributeName7 = StringPool.Get(187227);
    private static readonly string AttributeName8 = StringPool.Get(187232);
    private static readonly string AttributeName9 = StringPool.Get(187237);
    private static readonly string AttributeName10 = StringPool.Get(187242);
    private static readonly string LegacyVersionAttributeName = StringPool.Get(302);
    private static readonly string LegacyElementName = StringPool.Get(187292);

    private readonly Lanvemex.Components.Infrastructure.WeakEvent __event0 = new Lanvemex.Components.Infrastructure.WeakEvent();
    private readonly Lanvemex.Components.Infrastructure.WeakEvent __event1 = new Lanvemex.Components.Infrastructure.WeakEvent();
    private readonly TakeDownNode __mainNode;
    private readonly System.Collections.Generic.Dictionary <Lanvemex.Components.Data.Key16, TakeDownNode> __dictionary = new System.Collections.Generic.Dictionary <Lanvemex.Components.Data.Key16, TakeDownNode>();
    private Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType __part_type;
    private ushort? __wmf_index;

    public TakeDownItem(TableItemContainer p): base(p)
    {
        // The main node carries the item itself and Key16.None. Every field starts at its default,
        // so the region lookups have a value to fall back on.
        TakeDownNode n = new TakeDownNode(this, Key16.None);
        n.WMFSubbuildMode = DefaultWmfSubbuildMode;
        n.TrickMode = DefaultTrickMode;
        n.Lenght1 = DefaultLength1;
        n.Lenght2 = DefaultLength2;
        n.NeedleBlockCount = DefaultNeedleBlockCount;
        n.MaxDoubleNeedleCount = DefaultMaxDoubleNeedleCount;
        n.TrickModeControl = DefaultTrickModeControl;
        n.ImpulseNumber = DefaultImpulseNumber;
        n.ByteImpulse = DefaultByteImpulse;
        n.AddByteImpluse = DefaultAddByteImpulse;
        n.TurnBackNeedle = DefaultTurnBackNeedle;
        n.Description = string.Empty;
        this.__mainNode = n;
    }

    /// <summary>
    /// The clone starts without a container and receives the key, the type and all nodes through
    /// CopyTo.
    /// </summary>
    public override Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase CreateClone()
    {
        TakeDownItem tp = new TakeDownItem(null);
        this.CopyTo(tp, true);
        return tp;
    }

    /// <inheritdoc/>
    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefTakeDownMain LanvemexClone()
    {
        return (Lanvemex.Components.Data.PatternData.Tables.ITableItemRefTakeDownMain) this.CreateClone();
    }

    /// <inheritdoc/>
    public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties>> TableItemChanged
    {
        add
        {
            Lanvemex.Components.Infrastructure.WeakEventManager.AddHandler(this.__event0, value);
        }

        remove
        {
            Lanvemex.Components.Infrastructure.WeakEventManager.RemoveHandler(this.__event0, value);
        }
    }

    /// <inheritdoc/>
    public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodesChangeType, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain>> NodesCollectionChanged
    {
        add
        {
            Lanvemex.Components.Infrastructure.WeakEventManager.AddHandler(this.__event1, value);
        }

        remove
        {
            Lanvemex.Components.Infrastructure.WeakEventManager.RemoveHandler(this.__event1, value);
        }
    }

    public override Lanvemex.Components.Data.PatternData.Tables.TableKind Kind
    {
        get
        {
            return Lanvemex.Components.Data.PatternData.Tables.TableKind.takedown;
        }
    }

    /// <summary>
    /// The nodes follow the item: they point to this item while it is attached, and to null once it
    /// is detached. The copy of the values lets a node change the dictionary while the loop runs.
    /// </summary>
    internal override void SetContainer(TableItemContainer value)
    {
        base.SetContainer(value);

        foreach (TakeDownNode r in this.__dictionary.Values.ToList())
        {
            r.SetContainer(value == null ? null : this);
        }
    }

    /// <inheritdoc/>
    public void SetModified()
    {
        // A detached item has no container, so nothing is marked as modified.
        TableItemContainer container = this.DataContractContainer;

        if (container == null)
        {
            return;
        }

        container.SetModified();
    }

    public override bool IsDirectValue
    {
        get
        {
            return this.ItemType == Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType.direct;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    public Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType ItemType
    {
        get
        {
            return this.__part_type;
        }

        set
        {
            if (this.__part_type != value)
            {
                // The type may only be set once, from none to a value other than none. Any later
                // change, or a reset to none, throws.
                if (this.__part_type != Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType.none || value == Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType.none)
                {
                    throw new System.ArgumentException(this.ToString());
                }

                // The old and new values are recorded before the field changes, so undo can
                // restore them. Process plays the same change back through this setter.
                this.OnPropertyChanged(this.__part_type, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.type);

                this.__part_type = value;

                TableItemContainer container = this.DataContractContainer;

                if (container != null)
                {
                    container.SetModified();
                }

                this.OnPropertyChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.type);
            }
        }
    }

    public ushort? WMFIndex
    {
        get
        {
            return this.__wmf_index;
        }

        set
        {
            if (this.__wmf_index != value)
            {
                this.OnPropertyChanged(this.__wmf_index, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.wmf4_core);

                this.__wmf_index = value;

                TableItemContainer container = this.DataContractContainer;

                if (container != null)
                {
                    container.SetModified();
                }

                this.OnPropertyChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.wmf4_core);
            }
        }
    }

    /// <inheritdoc/>
    public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain> Nodes
    {
        get
        {
            // The main node always comes first. The region nodes follow in the dictionary's order,
            // which is not guaranteed.
            yield return this.__mainNode;

            foreach (TakeDownNode e in this.__dictionary.Values)
            {
                yield return e;
            }
        }
    }

    /// <inheritdoc/>
    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain MainNode
    {
        get
        {
            return this.__mainNode;
        }
    }

    /// <summary>
    /// The new node has no container until AddNode attaches it. Creating it does not add it to this
    /// item.
    /// </summary>
    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain CreateNode(Lanvemex.Components.Data.Key16 designRegionKey)
    {
        return new TakeDownNode(null, designRegionKey);
    }

    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain CreateNode(Lanvemex.Components.Data.PatternData.State.IDesignRegionData designRegionData)
    {
        return new TakeDownNode(null, designRegionData.GetKey());
    }

    public void AddNode(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain node)
    {
        // The key is checked before the node's type, so a duplicate throws even for a node of a
        // foreign type. A node of any other type is then ignored without notice.
        if (this.__dictionary.ContainsKey(node.GetDesignRegionKey()))
        {
            throw new Lanvemex.Components.Common.LogicException("Region of ' {0} 'not unique after addition of a node!", "Name não único");
        }

        TakeDownNode typedNode = node as TakeDownNode;

        if (typedNode == null)
        {
            return;
        }

        typedNode.SetContainer(this);

        // The undo record, the insert and the modified flag are kept together under the lock. The
        // collection event is raised after the lock is released, so handlers do not run while it
        // is held.
        lock (this.__dictionary)
        {
            this.OnPropertyChanged<TakeDownNode>(null, typedNode, TableItemRefNodesChangeType.add);

            this.__dictionary[typedNode.GetDesignRegionKey()] = typedNode;

            TableItemContainer container = this.DataContractContainer;

            if (container != null)
            {
                container.SetModified();
            }
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.add, typedNode);
    }

    public void RemoveNode(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain node)
    {
        TakeDownNode typedNode = node as TakeDownNode;

        if (typedNode == null)
        {
            return;
        }

        // Only an actual removal records undo, detaches the node and raises events. Removing a
        // node that is not present does nothing.
        bool wasRemoved;

        lock (this.__dictionary)
        {
            wasRemoved = this.__dictionary.Remove(typedNode.GetDesignRegionKey());
        }

        if (!wasRemoved)
        {
            return;
        }

        this.OnPropertyChanged<TakeDownNode>(typedNode, null, TableItemRefNodesChangeType.remove);

        typedNode.SetContainer(null);

        TableItemContainer container = this.DataContractContainer;

        if (container != null)
        {
            container.SetModified();
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.remove, typedNode);
    }

    public void RemoveNode(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        // The lookup happens before the lock so the node can be detached and reported afterwards.
        // The Remove result inside the lock decides whether anything happens.
        if (!(this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node)))
        {
            return;
        }

        bool wasRemoved;

        lock (this.__dictionary)
        {
            wasRemoved = this.__dictionary.Remove(region.GetKey());
        }

        if (!wasRemoved)
        {
            return;
        }

        this.OnPropertyChanged<TakeDownNode>(node, null, TableItemRefNodesChangeType.remove);

        node.SetContainer(null);

        TableItemContainer container = this.DataContractContainer;

        if (container != null)
        {
            container.SetModified();
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.remove, node);
    }

    public void RemoveNode(Lanvemex.Components.Data.Key16 designRegionKey)
    {
        if (!(this.__dictionary.TryGetValue(designRegionKey, out TakeDownNode node)))
        {
            return;
        }

        bool wasRemoved;

        lock (this.__dictionary)
        {
            wasRemoved = this.__dictionary.Remove(designRegionKey);
        }

        if (!wasRemoved)
        {
            return;
        }

        this.OnPropertyChanged<TakeDownNode>(node, null, TableItemRefNodesChangeType.remove);

        node.SetContainer(null);

        TableItemContainer container = this.DataContractContainer;

        if (container != null)
        {
            container.SetModified();
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.remove, node);
    }

    /// <summary>
    /// A region override is used only when its description is not null. An empty string still
    /// counts as an override.
    /// </summary>
    public string GetDescription(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node))
        {
            if (node.Description != null)
            {
                return node.Description;
            }
        }

        return this.__mainNode.Description;
    }

    /// <summary>
    /// Unlike the other lookups, this throws when neither the region node nor the main node has a
    /// value. The constructor gives the main node a default, so this happens only if that default
    /// is later cleared.
    /// </summary>
    public WMNType GetType(IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.WMFSubbuildMode != null)
        {
            return (WMNType) node.WMFSubbuildMode;
        }

        if (this.__mainNode.WMFSubbuildMode != null)
        {
            return (WMNType) this.__mainNode.WMFSubbuildMode;
        }

        throw new Lanvemex.Components.Common.LogicException(this.ToString(), "The type of the node is not set.");
    }

    /// <summary>
    /// Each Get method falls back field by field. A region node overrides only the fields it sets,
    /// and the result can still be null if the main node's field was cleared.
    /// </summary>
    public ushort? GetValue(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.TrickMode != null)
        {
            return (ushort) node.TrickMode;
        }

        return this.__mainNode.TrickMode;
    }

    public ushort? GetMinValue(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.Lenght1 != null)
        {
            return (ushort) node.Lenght1;
        }

        return this.__mainNode.Lenght1;
    }

    public ushort? GetMaxValue(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.Lenght2 != null)
        {
            return (ushort) node.Lenght2;
        }

        return this.__mainNode.Lenght2;
    }

    public ushort? GetMinNeedles(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.NeedleBlockCount != null)
        {
            return (ushort) node.NeedleBlockCount;
        }

        return this.__mainNode.NeedleBlockCount;
    }

    public ushort? GetMaxNeedles(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.MaxDoubleNeedleCount != null)
        {
            return (ushort) node.MaxDoubleNeedleCount;
        }

        return this.__mainNode.MaxDoubleNeedleCount;
    }

    public byte? GetImpulse(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.TrickModeControl != null)
        {
            return (byte) node.TrickModeControl;
        }

        return this.__mainNode.TrickModeControl;
    }

    /// <summary>
    /// This returns ImpulseNumber, and the lookups below are shifted by one field against their
    /// names. The mapping should be checked against this code before any of them is changed.
    /// </summary>
    public ushort? GetTurnBack(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.ImpulseNumber != null)
        {
            return (ushort) node.ImpulseNumber;
        }

        return this.__mainNode.ImpulseNumber;
    }

    public byte? GetStopMotionControl(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.ByteImpulse != null)
        {
            return (byte) node.ByteImpulse;
        }

        return this.__mainNode.ByteImpulse;
    }

    public byte? GetBlockingControl(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.AddByteImpluse != null)
        {
            return (byte) node.AddByteImpluse;
        }

        return this.__mainNode.AddByteImpluse;
    }

    public byte? GetCombControl(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.GetKey(), out TakeDownNode node) && node.TurnBackNeedle != null)
        {
            return (byte) node.TurnBackNeedle;
        }

        return this.__mainNode.TurnBackNeedle;
    }

    public override void CopyTo(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item, bool withKey)
    {
        this.CopyTo((TakeDownItem) item, withKey);
    }

    public override bool CanCopyTo(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item)
    {
        if (!base.CanCopyTo(item))
        {
            return false;
        }

        // Copying requires the same item type, because ItemType cannot be changed once it is set.
        return ((TakeDownItem) item).ItemType == this.__part_type;
    }

    /// <summary>
    /// Copy all data, which is indexed with this key, to the given item.
    /// </summary>
    /// <param name="item">
    /// The item to copy to.
    /// </param>
    public void CopyTo(TakeDownItem item, bool withKey = false)
    {
        // The type is copied through the setter. On a target whose type is already set to
        // something else, that setter throws.
        base.CopyTo((DataItemBase) item, withKey);
        item.ItemType = this.__part_type;
        item.WMFIndex = this.__wmf_index;

        //copy mainnode
        this.MainNode.CopyTo(item.MainNode);

        // The existing region nodes are removed straight from the dictionary, with no events and
        // no detaching. Only the nodes added afterwards go through AddNode.
        item.__dictionary.ToList().ForEach(pair => item.__dictionary.Remove(pair.Key));

        //copy nodes
        foreach (KeyValuePair<Key16, TakeDownNode> node in this.__dictionary.ToList())
        {
            // Every region node is copied into a fresh node, so source and target never share node
            // instances.
            ITableItemRefNodeTakeDownMain clone = item.CreateNode(node.Key);
            node.Value.CopyTo(clone);
            item.AddNode(clone);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance represents equal values as the 
    /// other instance.
    /// </summary>
    /// <param name="other">
    /// The object to compare with the current instance.
    /// </param>
    /// <returns>
    /// True if the other instance contains the same value.
    /// False otherwise.
    /// </returns>
    public override bool IsEqual(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase other)
    {
        // Only the item type and the main node's fields are compared. The WMF index, the region
        // nodes and the base data are ignored.
        if (!(other is TakeDownItem anItem))
        {
            return false;
        }

        return anItem.ItemType == this.__part_type
            && anItem.MainNode.WMFSubbuildMode == this.__mainNode.WMFSubbuildMode
            && anItem.MainNode.TrickMode == this.__mainNode.TrickMode
            && anItem.MainNode.Lenght1 == this.__mainNode.Lenght1
            && anItem.MainNode.Lenght2 == this.__mainNode.Lenght2
            && anItem.MainNode.NeedleBlockCount == this.__mainNode.NeedleBlockCount
            && anItem.MainNode.MaxDoubleNeedleCount == this.__mainNode.MaxDoubleNeedleCount
            && anItem.MainNode.ImpulseNumber == this.__mainNode.ImpulseNumber
            && anItem.MainNode.ByteImpulse == this.__mainNode.ByteImpulse
            && anItem.MainNode.AddByteImpluse == this.__mainNode.AddByteImpluse
            && anItem.MainNode.TurnBackNeedle == this.__mainNode.TurnBackNeedle
            && anItem.MainNode.TrickModeControl == this.__mainNode.TrickModeControl
            && anItem.MainNode.Description == this.__mainNode.Description;
    }

    protected override void OnPropertyChanged(BaseTableItemProperties e)
    {
        // Base property names are mapped to this table's property enum by name. A name missing
        // from TableItemRefTakeDownMainProperties makes Enum.Parse throw.
        this.OnPropertyChanged((TableItemRefTakeDownMainProperties) Enum.Parse(typeof(TableItemRefTakeDownMainProperties), e.ToString()));
    }

    protected override void OnPropertyChanged(ParameterBaseProperties e)
    {
        this.OnPropertyChanged((TableItemRefTakeDownMainProperties) Enum.Parse(typeof(TableItemRefTakeDownMainProperties), e.ToString()));
    }

    private void OnPropertyChanged(TableItemRefTakeDownMainProperties e)
    {
        this.__event0.Invoke(this, new EventArgs<TableItemRefTakeDownMainProperties>(e));
    }

    private void OnCollectionChanged(TableItemRefNodesChangeType changeType, TakeDownNode node)
    {
        this.__event1.Invoke(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeTakeDownMain>(changeType, node));
    }

    public override void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
    {
        base.Process(dataTaskRef, processType);

        // DoTask applies the new value, and any other process type restores the old one. Property
        // changes return here, and node changes are handled below.
        TableItemRefTakeDownMainProperties? property = dataTaskRef.Property as TableItemRefTakeDownMainProperties?;

        if (property != null)
        {
            switch (property.Value)
            {
                case TableItemRefTakeDownMainProperties.type:
                {
                    var task = (Lanvemex.Components.Data.IDataTaskRef<TableItemTakeDownMainType>) dataTaskRef;
                    this.ItemType = (processType == ProcessType.DoTask ? task.NewValue : task.OldValue);
                    return;
                }

                case TableItemRefTakeDownMainProperties.wmf4_core:
                {
                    var task = (Lanvemex.Components.Data.IDataTaskRef<ushort?>) dataTaskRef;
                    this.WMFIndex = (processType == ProcessType.DoTask ? task.NewValue : task.OldValue);
                    return;
                }

                // Only the type and the WMF index are recorded as property tasks here. Any other
                // property throws.
                default:
                    throw new NotSupportedException();
            }
        }

        TableItemRefNodesChangeType? changeType = dataTaskRef.Property as TableItemRefNodesChangeType?;

        if (changeType != null)
        {
            switch (changeType.Value)
            {
                case TableItemRefNodesChangeType.add:
                {
                    var task = (Lanvemex.Components.Data.IDataTaskRef<TakeDownNode>) dataTaskRef;

                    // A task without a node is skipped. Undoing an add removes the node, and
                    // undoing a remove adds it back.
                    if (task.NewValue == null)
                    {
                        break;
                    }

                    if (processType == ProcessType.DoTask)
                    {
                        this.AddNode(task.NewValue);
                    }
                    else
                    {
                        this.RemoveNode(task.NewValue);
                    }

                    break;
                }

                case TableItemRefNodesChangeType.remove:
                {
                    var task = (Lanvemex.Components.Data.IDataTaskRef<TakeDownNode>) dataTaskRef;

                    if (task.OldValue == null)
                    {
                        break;
                    }

                    if (processType == ProcessType.DoTask)
                    {
                        this.RemoveNode(task.OldValue);
                    }
                    else
                    {
                        this.AddNode(task.OldValue);
                    }

                    break;
                }

                default:
                    throw new NotSupportedException();
            }
        }
    }

    public override System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
    {
        // XmlVersionNone means the schema leaves this table out, so nothing is written and null is
        // returned.
        int version = schema.SelectVersion(StorageFormat.TakeDownTable);

        if (version == XmlVersionNone)
        {
            return null;
        }

        if (version == XmlVersionCurrent)
        {
            // The version is written first, so that Load can choose the format before it reads
            // anything else.
            targetNode.SetAttribute(XmlFormat.v, version);

            // A type of none and a null WMF index are left out of the file. Load then keeps the
            // field's current value for them.
            if (this.__part_type != TableItemTakeDownMainType.none)
            {
                targetNode.SetAttribute(XmlFormat.t0, this.__part_type);
            }

            if (this.__wmf_index != null)
            {
                targetNode.SetAttribute(XmlFormat.t1, this.__wmf_index);
            }

            targetNode.Add(this.__mainNode.Save(schema, new XElement(XmlFormat.n0.ToString())));

            foreach (var node in this.__dictionary.Values.ToList())
            {
                targetNode.Add(node.Save(schema, new XElement(XmlFormat.n1.ToString())));
            }
        }
        else
        {
            // Only the current format can be written. The legacy format is read-only, and any
            // other version throws.
            throw new Lanvemex.Components.Common.LogicException(this.GetType().Name + "/" + version);
        }

        // The base data always goes last, as a pb child element. Load accepts the children in any
        // order.
        targetNode.Add(base.Save(schema, new XElement(XmlFormat.pb.ToString())));

        return targetNode;
    }

    private enum XmlFormat
    {
        t0 = 0,
        t1 = 1,
        n0 = 2,
        n1 = 3,
        pb = 4,
        v = 5,
    }

    /// <summary>
    /// Load from DOM node
    /// </summary>
    public override bool Load(System.Xml.Linq.XElement node)
    {
        int? version = node.GetIntAttribute(XmlFormat.v);

        // A node without a version attribute cannot be read in either format, so the load fails at
        // once.
        if (version == null)
        {
            FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.CantParseVersion, ParseError);
            return false;
        }

        if (version.Value == XmlVersionLegacy)
        {
            foreach (XAttribute attr in node.Attributes())
            {
                string name = attr.Name.LocalName;

                if (name == AttributeName0)
                {
                    if (!ushort.TryParse(attr.Value, out ushort vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseUShortValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.TrickMode = vresult;
                    }
                }
                else if (name == AttributeName10)
                {
                    if (!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.Tables.WMNType>(attr.Value, out WMNType typedProductTye))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseEnumValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.WMFSubbuildMode = typedProductTye;
                    }
                }
                else if (name == AttributeName1)
                {
                    if (!ushort.TryParse(attr.Value, out ushort vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseUShortValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.Lenght1 = vresult;
                    }
                }
                else if (name == AttributeName2)
                {
                    if (!ushort.TryParse(attr.Value, out ushort vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseUShortValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.Lenght2 = vresult;
                    }
                }
                else if (name == AttributeName3)
                {
                    if (!ushort.TryParse(attr.Value, out ushort vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseUShortValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.NeedleBlockCount = vresult;
                    }
                }
                else if (name == AttributeName4)
                {
                    if (!ushort.TryParse(attr.Value, out ushort vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseUShortValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.MaxDoubleNeedleCount = vresult;
                    }
                }
                else if (name == AttributeName5)
                {
                    if (!byte.TryParse(attr.Value, out byte vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseByteValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.TrickModeControl = vresult;
                    }
                }
                else if (name == AttributeName6)
                {
                    if (!ushort.TryParse(attr.Value, out ushort vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseUShortValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.ImpulseNumber = vresult;
                    }
                }
                else if (name == AttributeName7)
                {
                    if (!byte.TryParse(attr.Value, out byte vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseByteValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.ByteImpulse = vresult;
                    }
                }
                else if (name == AttributeName8)
                {
                    if (!byte.TryParse(attr.Value, out byte vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseByteValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.AddByteImpluse = vresult;
                    }
                }
                else if (name == AttributeName9)
                {
                    if (!byte.TryParse(attr.Value, out byte vresult))
                    {
                        FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseByteValue, ParseError);
                    }
                    else
                    {
                        this.__mainNode.TurnBackNeedle = vresult;
                    }
                }
                else if (name != LegacyVersionAttributeName)
                {
                    FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.DataNotUsed);
                }
            }

            foreach (var childNode in node.Elements())
            {
                if (childNode.Name.LocalName == LegacyElementName)
                {
                    foreach (XAttribute attr in childNode.Attributes())
                    {
                        string name = attr.Name.LocalName;

                        if (name == AttributeName0)
                        {
                            if (!Key16.TryParse(attr.Value, out Key16 nodeKey))
                            {
                                // A key that cannot be parsed, or an IsEnabled value that cannot
                                // be parsed, stops the whole load. Errors in other attributes are
                                // only logged, and loading goes on.
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseKeyValue, CriticalParseError);
                                return false;
                            }

                            this.Key = nodeKey;

                            // A key in the main range makes the entry direct, and the WMF index
                            // stays as it was. Any other key makes it indirect, with the WMF index
                            // taken from the key.
                            if (this.IsMainNodeKey(this.Key))
                            {
                                // The fields are set directly here, not through ItemType. That
                                // skips the rule that the type may only change once from none, and
                                // it raises no change events while loading.
                                this.__part_type = TableItemTakeDownMainType.direct;
                                continue;
                            }

                            // The unit computed here is discarded. Only the WMF index is kept from
                            // the key.
                            this.GetMainNodeType(this.Key, out ushort wmfIndex, out ushort unit);
                            this.__wmf_index = wmfIndex;
                            this.__part_type = TableItemTakeDownMainType.indirect;
                        }
                        else if (name == AttributeName1)
                        {
                            try
                            {
                                this.Color = DataColor.Parse(attr.Value);
                            }
                            catch (Exception ex)
                            {
                                FileReport.AddError(
                                    node.Name.LocalName,
                                    attr.Name.LocalName,
                                    ErrorType.CantParseColorValue,
                                    string.Concat(attr.Value, StringPool.Get(194819), typeof(DataColor), StringPool.Get(173), ex.Message),
                                    ParseError);
                            }
                        }
                        else if (name == AttributeName2)
                        {
                            this.__mainNode.Description = attr.Value;
                        }
                        else if (name == AttributeName4)
                        {
                            if (!bool.TryParse(attr.Value, out bool flag))
                            {
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseBoolValue, CriticalParseError);
                                return false;
                            }

                            this.IsEnabled = flag;
                        }
                        else if (name == AttributeName5)
                        {
                            if (!bool.TryParse(attr.Value, out bool flag))
                            {
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseBoolValue, ParseError);
                                continue;
                            }

                            this.IsVisible = flag;
                        }
                        else if (name == AttributeName6)
                        {
                            if (!bool.TryParse(attr.Value, out bool flag))
                            {
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseBoolValue, ParseError);
                                continue;
                            }

                            this.IsLocked = flag;
                        }
                        else if (name == AttributeName8)
                        {
                            if (!bool.TryParse(attr.Value, out bool flag))
                            {
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseBoolValue, ParseError);
                            }
                            else
                            {
                                this.IsSelected = flag;
                            }
                        }
                    }

                    continue;
                }

                FileReport.AddWarning(node.Name.LocalName, childNode.Name.LocalName, WarningType.DataNotUsed);
            }

            // Legacy files may leave the description out. It is set to empty so that IsEqual and
            // GetDescription see the same value the constructor would give.
            if (this.__mainNode.Description == null)
            {
                this.__mainNode.Description = string.Empty;
            }

            // A legacy load reports success even when single attributes failed to parse. Those
            // failures are recorded only in FileReport.
            return true;
        }

        if (version.Value == XmlVersionCurrent)
        {
            foreach (XAttribute attr in node.Attributes())
            {
                // Attribute names are matched to XmlFormat without regard to case. Element names
                // below are matched case-sensitively.
                if (!System.Enum.TryParse<XmlFormat>(attr.Name.LocalName, true, out XmlFormat attributeType))
                {
                    FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.DataNotUsed);
                    continue;
                }

                switch (attributeType)
                {
                    case XmlFormat.t0:
                        // On a parse failure, Enum.TryParse writes
                        // default(TableItemTakeDownMainType) into the field, so the type read
                        // before is lost.
                        if (!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType>(attr.Value, out this.__part_type))
                        {
                            FileReport.AddError(node.Name.LocalName, attributeType, ErrorType.CantParseEnumValue, ParseError);
                        }
                        break;

                    case XmlFormat.t1:
                        // An empty t1 attribute clears the WMF index. A value that does not parse
                        // keeps whatever was there before.
                        if (!string.IsNullOrEmpty(attr.Value))
                        {
                            if (!ushort.TryParse(attr.Value, out ushort vresult))
                            {
                                FileReport.AddError(node.Name.LocalName, attributeType, ErrorType.CantParseUShortValue, ParseError);
                            }
                            else
                            {
                                this.__wmf_index = vresult;
                            }
                        }
                        else
                        {
                            this.__wmf_index = null;
                        }
                        break;

                    case XmlFormat.v:
                        break;

                    default:
                        FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.DataNotUsed);
                        break;
                }
            }

            foreach (var childNode in node.Elements())
            {
                if (!System.Enum.TryParse<XmlFormat>(childNode.Name.LocalName, out XmlFormat elementType))
                {
                    FileReport.AddWarning(node.Name.LocalName, childNode.Name.LocalName, WarningType.DataNotUsed);
                    continue;
                }

                switch (elementType)
                {
                    case XmlFormat.n0:
                        if (this.__mainNode.Load(childNode) == false)
                        {
                            return false;
                        }
                        break;

                    case XmlFormat.n1:
                        // The n1 element must carry the AttributeName0 attribute. If it is
                        // missing, Attribute returns null and reading .Value throws.
                        if (Key16.TryParse(childNode.Attribute(AttributeName0).Value, out Key16 nodeKey) == false)
                        {
                            return false;
                        }

                        TakeDownNode childByte = (TakeDownNode) this.CreateNode(nodeKey);

                        if (childByte.Load(childNode) == false)
                        {
                            return false;
                        }

                        // This writes straight into the dictionary and not through AddNode. It
                        // fires no events, does not set the container on the node, and a duplicate
                        // region key overwrites the earlier entry without throwing.
                        this.__dictionary[childByte.GetDesignRegionKey()] = childByte;
                        break;

                    case XmlFormat.pb:
                        if (base.Load(childNode) == false)
                        {
                            return false;
                        }
                        break;

                    default:
                        FileReport.AddWarning(node.Name.LocalName, elementType.ToString(), WarningType.DataNotUsed);
                        break;
                }
            }

            return true;
        }

        // An unknown version is logged, yet the method still returns true with nothing loaded.
        FileReport.AddError(node.Name.LocalName, StringPool.Get(305), ErrorType.UnknownVersion, ParseError);

        return true;
    }

    /// <summary>
    /// The lower bound is inclusive and the upper bound is exclusive. A key equal to
    /// MainNodeKeyLimit is not a main node key.
    /// </summary>
    private bool IsMainNodeKey(Key16 key)
    {
        return key.Key >= MainNodeKeyMin && key.Key < MainNodeKeyLimit;
    }

    /// <summary>
    /// Always returns true when it returns at all. Out-of-range keys throw instead of returning
    /// false.
    /// </summary>
    private bool GetMainNodeType(Key16 key, out ushort value, out ushort unit)
    {
        unit = (ushort) DefaultUnit;
        // This first value is overwritten on both branches below, so unit and value always come
        // from the branch that runs. The only exception is the throw.
        value = (ushort) (byte) key.Key;

        // Keys above MaxNodeKey are rejected before any split is made. A caller sees the exception
        // and gets no partial result.
        if (key.Key > MaxNodeKey)
        {
            throw new System.ArgumentOutOfRangeException(StringPool.Get(194828), "Unkown WMF4 node type!");
        }

        // Keys from WmfKeyStart upwards use a fixed unit, and the value is the key minus
        // WmfKeyOffset. Lower keys are split by the remainder and the quotient of the two
        // divisors.
        if (key.Key >= WmfKeyStart)
        {
            unit = (ushort) WmfUnit;
            value = (ushort) (key.Key - WmfKeyOffset);
        }
        else
        {
            unit = (ushort) (key.Key % UnitDivisor);
            value = (ushort) (key.Key / ValueDivisor);
        }

        return true;
    }
}
}
