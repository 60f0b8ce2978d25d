/*
 * Keeps the take-down settings of one table item as a main node, plus override nodes keyed by
 * design region. For each setting, the GetX methods return the region node's value when it is set
 * and fall back to the main node otherwise. ItemType, WMFIndex and node additions or removals are
 * each passed to ZA before they take effect, and Process replays them for undo and redo. Every
 * change also marks the owning collection modified and raises TableItemChanged or
 * NodesCollectionChanged. Save writes only the current XML version, while Load reads both that
 * version and a legacy layout whose keys are decoded into an item type and WMF index.
 */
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
/// Owns a single main node (region key Key16.None) that is never stored in the dictionary, plus
/// zero or more region nodes kept in a dictionary by their RegionKey.
/// </summary>
internal sealed class TakeDownItem : global::A.SVD, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefTakeDownMain
    , Lanvemex.Components.Data.PatternData.Tables.ITableItemRefParameterBase<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain>
    , IModifyEnqueue
{
    /// <summary>
    /// These eleven defaults seed the main node's fields in the constructor; each is cast to the
    /// type of the field it fills.
    /// </summary>
    private static readonly WMNType DefaultWmfSubbuildMode = (WMNType) global::A.CUJ.J(370872);
    private static readonly ushort DefaultTrickMode = (ushort) global::A.CUJ.J(370876);
    private static readonly ushort DefaultLength1 = (ushort) global::A.CUJ.J(370880);
    private static readonly ushort DefaultLength2 = (ushort) global::A.CUJ.J(370884);
    private static readonly ushort DefaultNeedleBlockCount = (ushort) global::A.CUJ.J(370888);
    private static readonly ushort DefaultMaxDoubleNeedleCount = (ushort) global::A.CUJ.J(370892);
    private static readonly byte DefaultTrickModeControl = (byte) global::A.CUJ.J(370896);
    private static readonly ushort DefaultImpulseNumber = (ushort) global::A.CUJ.J(370900);
    private static readonly byte DefaultByteImpulse = (byte) global::A.CUJ.J(370904);
    private static readonly byte DefaultAddByteImpulse = (byte) global::A.CUJ.J(370908);
    private static readonly byte DefaultTurnBackNeedle = (byte) global::A.CUJ.J(370912);

    /// <summary>
    /// The storage version drives Save and Load: XmlVersionNone makes Save write nothing,
    /// XmlVersionLegacy is accepted only by Load, and XmlVersionCurrent is handled by both.
    /// </summary>
    private static readonly int XmlVersionNone = global::A.CUJ.J(370416);
    private static readonly int XmlVersionLegacy = global::A.CUJ.J(370452);
    private static readonly int XmlVersionCurrent = global::A.CUJ.J(370420);

    /// <summary>
    /// Used only when reading legacy files, by IsMainNodeKey and GetMainNodeType, to turn a stored
    /// Key16 into an item type, a WMF index and a unit.
    /// </summary>
    private static readonly int MainNodeKeyMin = global::A.CUJ.J(370828);
    private static readonly int MainNodeKeyLimit = global::A.CUJ.J(370832);
    private static readonly int DefaultUnit = global::A.CUJ.J(370840);
    private static readonly int MaxNodeKey = global::A.CUJ.J(370844);
    private static readonly int WmfKeyStart = global::A.CUJ.J(370848);
    private static readonly int WmfUnit = global::A.CUJ.J(370852);
    private static readonly int WmfKeyOffset = global::A.CUJ.J(370856);
    private static readonly int UnitDivisor = global::A.CUJ.J(370860);
    private static readonly int ValueDivisor = global::A.CUJ.J(370864);

    /// <summary>
    /// Passed as the last argument of FileReport.AddError; CriticalParseError goes with the legacy
    /// failures after which Load returns false.
    /// </summary>
    private static readonly bool CriticalParseError = global::A.CUJ.J(370664) != 0;
    private static readonly bool ParseError = global::A.CUJ.J(370536) != 0;

    /// <summary>
    /// Attribute names of the legacy layout. The same names are read both on the root element and
    /// on its legacy child element, where several of them fill different properties.
    /// </summary>
    private static readonly string AttributeName0 = global::A.HUJ.J(187192);
    private static readonly string AttributeName1 = global::A.HUJ.J(187197);
    private static readonly string AttributeName2 = global::A.HUJ.J(187202);
    private static readonly string AttributeName3 = global::A.HUJ.J(187207);
    private static readonly string AttributeName4 = global::A.HUJ.J(187212);
    private static readonly string AttributeName5 = global::A.HUJ.J(187217);
    private static readonly string AttributeName6 = global::A.HUJ.J(187222);
    private static readonly string AttributeName7 = global::A.HUJ.J(187227);
    private static readonly string AttributeName8 = global::A.HUJ.J(187232);
    private static readonly string AttributeName9 = global::A.HUJ.J(187237);
    private static readonly string AttributeName10 = global::A.HUJ.J(187242);
    private static readonly string LegacyVersionAttributeName = global::A.HUJ.J(302);
    private static readonly string LegacyElementName = global::A.HUJ.J(187292);

    /// <summary>
    /// __event0 backs TableItemChanged and __event1 backs NodesCollectionChanged; both are raised
    /// through LockedRaise.
    /// </summary>
    private readonly Lanvemex.Components.Infrastructure.WeakEvent __event0 = new Lanvemex.Components.Infrastructure.WeakEvent();
    private readonly Lanvemex.Components.Infrastructure.WeakEvent __event1 = new Lanvemex.Components.Infrastructure.WeakEvent();
    /// <summary>
    /// Set once in the constructor and never replaced, so CopyTo and Load change its fields in
    /// place.
    /// </summary>
    private readonly TableItemRefNodeTakeDownMain __mainNode;
    /// <summary>
    /// Maps a design region key to that region's override node. AddNode and the RemoveNode
    /// overloads change it under a lock on the dictionary itself, while the getters and Load read
    /// or write it without the lock.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary <Lanvemex.Components.Data.Key16, TableItemRefNodeTakeDownMain> __dictionary = new System.Collections.Generic.Dictionary <Lanvemex.Components.Data.Key16, TableItemRefNodeTakeDownMain>();
    /// <summary>
    /// Starts as the enum default and, through the ItemType setter, may be set only once to a
    /// defined value; Load and Process write the field directly.
    /// </summary>
    private Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType __part_type;
    private ushort? __wmf_index;

    /// <summary>
    /// The parent collection may be null, as QC passes for a detached clone; the main node is
    /// created with this item as its parent and a Key16.None region key.
    /// </summary>
    public TakeDownItem(global::A.TableRefCollectionBase p): base(p)
    {
        TableItemRefNodeTakeDownMain n = new TableItemRefNodeTakeDownMain(this, Key16.None);
        n.Type = DefaultWmfSubbuildMode;
        n.Value = DefaultTrickMode;
        n.MinValue = DefaultLength1;
        n.MaxValue = DefaultLength2;
        n.MinNeedles = DefaultNeedleBlockCount;
        n.MaxNeedles = DefaultMaxDoubleNeedleCount;
        n.Impulse = DefaultTrickModeControl;
        n.TurnBack = DefaultImpulseNumber;
        n.StopMotionControl = DefaultByteImpulse;
        n.BlockingControl = DefaultAddByteImpulse;
        n.CombControl = DefaultTurnBackNeedle;
        n.Description = string.Empty;
        this.__mainNode = n;
    }

    /// <summary>
    /// Builds a detached copy: a new item with no collection, then CopyTo with withKey set, so the
    /// clone carries the key, item type, WMF index, main node and a fresh copy of every region
    /// node.
    /// </summary>
    public override Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase QC()
    {
        TakeDownItem tp = new TakeDownItem(null);
        this.CopyTo(tp, true);
        return tp;
    }

    /// <inheritdoc/>
    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefTakeDownMain LanvemexClone()
    {
        // Same as QC, cast to the take-down interface; the cast holds because QC always returns a
        // TakeDownItem.
        return (Lanvemex.Components.Data.PatternData.Tables.ITableItemRefTakeDownMain) this.QC();
    }

    /// <inheritdoc/>
    public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties>> TableItemChanged
    {
        add
        {
            this.__event0.Add(value);
        }

        remove
        {
            this.__event0.Remove(value);
        }
    }

    /// <inheritdoc/>
    public event System.EventHandler<System.EventArgs<Lanvemex.Components.Data.PatternData.Tables.TableItemRefNodesChangeType, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain>> NodesCollectionChanged
    {
        add
        {
            this.__event1.Add(value);
        }

        remove
        {
            this.__event1.Remove(value);
        }
    }

    public override Lanvemex.Components.Data.PatternData.Tables.TableKind Kind
    {
        get
        {
            return Lanvemex.Components.Data.PatternData.Tables.TableKind.TakeDownMain;
        }
    }

    /// <summary>
    /// After the base call, each region node is reparented: to this item when a collection is
    /// given, to null when it is removed. The loop walks a copy of the values.
    /// </summary>
    internal override void MC(global::A.TableRefCollectionBase value)
    {
        base.MC(value);

        foreach (TableItemRefNodeTakeDownMain r in this.__dictionary.Values.ToList())
        {
            r.SetParent(value == null ? null : this);
        }
    }

    /// <inheritdoc/>
    public void SetModified()
    {
        // Does nothing while the item belongs to no collection; otherwise forwards the modified
        // flag to the collection.
        global::A.TableRefCollectionBase container = this.cap;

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
            // True only for Direct; Index and Undefined both give false.
            return this.ItemType == Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType.Direct;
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
                // ItemType may be set once: the change is allowed only from Undefined to a defined
                // value. Undefined to Direct passes; Direct to Index, or Direct back to Undefined,
                // throws ArgumentException. Setting the current value again does nothing.
                if (this.__part_type != Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType.Undefined || value == Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType.Undefined)
                {
                    throw new System.ArgumentException(this.ToString());
                }

                // The old and new values are recorded before the field changes, so undo can
                // restore them. Process plays the change back on the field, as a reset to none
                // throws here.
                this.ZA(this.__part_type, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.ItemType);

                // The collection is marked modified and the event raised only after the field
                // holds the new value, so handlers read the new type.
                this.__part_type = value;

                global::A.TableRefCollectionBase container = this.cap;

                if (container != null)
                {
                    container.SetModified();
                }

                this.OnPropertyChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.ItemType);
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
            // Null counts as a value of its own, so moving between null and a number also counts
            // as a change, while setting the same value does nothing.
            if (this.__wmf_index != value)
            {
                // Unlike ItemType, any value may replace any other here, and Process uses this
                // setter to replay it.
                this.ZA(this.__wmf_index, value, Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.WMFIndex);

                this.__wmf_index = value;

                global::A.TableRefCollectionBase container = this.cap;

                if (container != null)
                {
                    container.SetModified();
                }

                this.OnPropertyChanged(Lanvemex.Components.Data.PatternData.Tables.TableItemRefTakeDownMainProperties.WMFIndex);
            }
        }
    }

    /// <inheritdoc/>
    /// <summary>
    /// Whether the main node's take-down type is the primary or the secondary mask.
    /// </summary>
    public bool IsPrimary
    {
        // Reads only the main node, so a region node with a different Type does not change this
        // result.
        get { return this.__mainNode.Type == WMNType.PRI; }
    }

    public bool IsSecondary
    {
        get { return this.__mainNode.Type == WMNType.SEC; }
    }

    public System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain> Nodes
    {
        // Yields the main node first and then the region nodes in dictionary order. The iterator
        // is lazy and takes no lock, so adding or removing a node while it is being enumerated
        // breaks the enumeration.
        get
        {
            yield return this.__mainNode;

            foreach (TableItemRefNodeTakeDownMain e in this.__dictionary.Values)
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

    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain CreateNode(Lanvemex.Components.Data.Key16 designRegionKey)
    {
        // The node is created with no parent and is not stored; it joins this item only through
        // AddNode.
        return new TableItemRefNodeTakeDownMain(null, designRegionKey);
    }

    public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain CreateNode(Lanvemex.Components.Data.PatternData.State.IDesignRegionData designRegionData)
    {
        // Same as the key overload, using the region's Key.
        return new TableItemRefNodeTakeDownMain(null, designRegionData.Key);
    }

    public void AddNode(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain node)
    {
        // The duplicate check runs before the type check and outside the lock, so a second node
        // with an existing region key throws even when it is not a TableItemRefNodeTakeDownMain.
        if (this.__dictionary.ContainsKey(node.RegionKey))
        {
            throw new System.ArgumentException("Region of ' {0} 'not unique after addition of a node!", "Name não único");
        }

        TableItemRefNodeTakeDownMain typedNode = node as TableItemRefNodeTakeDownMain;

        // Nodes of any other implementing type are ignored without an error.
        if (typedNode == null)
        {
            return;
        }

        // The parent is set before the node is stored, so it already points at this item when the
        // collection event fires.
        typedNode.SetParent(this);

        lock (this.__dictionary)
        {
            // The addition is passed to ZA before the insert, as an old value of null and a new
            // value of the node, which is the shape the Added branch of Process expects.
            this.ZA<TableItemRefNodeTakeDownMain>(null, typedNode, TableItemRefNodesChangeType.Added);

            this.__dictionary[typedNode.RegionKey] = typedNode;

            global::A.TableRefCollectionBase container = this.cap;

            if (container != null)
            {
                container.SetModified();
            }
        }

        // Raised after the lock is released, so handlers may call back into this item.
        this.OnCollectionChanged(TableItemRefNodesChangeType.Added, typedNode);
    }

    public void RemoveNode(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefNodeTakeDownMain node)
    {
        // Removal works by the node's RegionKey; a key not present leaves everything unchanged and
        // raises nothing.
        TableItemRefNodeTakeDownMain typedNode = node as TableItemRefNodeTakeDownMain;

        if (typedNode == null)
        {
            return;
        }

        bool wasRemoved;

        lock (this.__dictionary)
        {
            wasRemoved = this.__dictionary.Remove(typedNode.RegionKey);
        }

        if (!wasRemoved)
        {
            return;
        }

        // The removal is passed to ZA as old value node, new value null, matching the Removed
        // branch of Process; then the node is detached.
        this.ZA<TableItemRefNodeTakeDownMain>(typedNode, null, TableItemRefNodesChangeType.Removed);

        typedNode.SetParent(null);

        global::A.TableRefCollectionBase container = this.cap;

        if (container != null)
        {
            container.SetModified();
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.Removed, typedNode);
    }

    public void RemoveNode(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        // The lookup runs outside the lock and the removal inside it. If another caller removes
        // the same key in between, Remove returns false and the method returns without recording
        // or raising anything.
        if (!(this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node)))
        {
            return;
        }

        bool wasRemoved;

        lock (this.__dictionary)
        {
            wasRemoved = this.__dictionary.Remove(region.Key);
        }

        if (!wasRemoved)
        {
            return;
        }

        this.ZA<TableItemRefNodeTakeDownMain>(node, null, TableItemRefNodesChangeType.Removed);

        node.SetParent(null);

        global::A.TableRefCollectionBase container = this.cap;

        if (container != null)
        {
            container.SetModified();
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.Removed, node);
    }

    public void RemoveNode(Lanvemex.Components.Data.Key16 designRegionKey)
    {
        // Same steps as the region overload, keyed directly by the design region key.
        if (!(this.__dictionary.TryGetValue(designRegionKey, out TableItemRefNodeTakeDownMain node)))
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

        this.ZA<TableItemRefNodeTakeDownMain>(node, null, TableItemRefNodesChangeType.Removed);

        node.SetParent(null);

        global::A.TableRefCollectionBase container = this.cap;

        if (container != null)
        {
            container.SetModified();
        }

        this.OnCollectionChanged(TableItemRefNodesChangeType.Removed, node);
    }

    public string GetDescription(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        // Falls back to the main node only when the region has no node or its Description is null;
        // an empty string on a region node is returned as it is.
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node))
        {
            if (node.Description != null)
            {
                return node.Description;
            }
        }

        return this.__mainNode.Description;
    }

    public WMNType GetType(IDesignRegionData region)
    {
        // The region node's Type wins when set. Otherwise the main node's Type is used, and when
        // both are null an ArgumentException is thrown instead of returning a value.
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.Type != null)
        {
            return (WMNType) node.Type;
        }

        if (this.__mainNode.Type != null)
        {
            return (WMNType) this.__mainNode.Type;
        }

        throw new System.ArgumentException(this.ToString(), "The type of the node is not set.");
    }

    public ushort? GetValue(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        // A region node's value wins when it is non-null. Otherwise the main node's value is
        // returned, which may itself be null. For example, a region node with Value 7 gives 7, and
        // one with a null Value gives the main node's Value.
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.Value != null)
        {
            return (ushort) node.Value;
        }

        return this.__mainNode.Value;
    }

    /// <summary>
    /// The same region-then-main fallback as GetValue, applied to MinValue.
    /// </summary>
    public ushort? GetMinValue(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.MinValue != null)
        {
            return (ushort) node.MinValue;
        }

        return this.__mainNode.MinValue;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to MaxValue.
    /// </summary>
    public ushort? GetMaxValue(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.MaxValue != null)
        {
            return (ushort) node.MaxValue;
        }

        return this.__mainNode.MaxValue;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to MinNeedles.
    /// </summary>
    public ushort? GetMinNeedles(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.MinNeedles != null)
        {
            return (ushort) node.MinNeedles;
        }

        return this.__mainNode.MinNeedles;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to MaxNeedles.
    /// </summary>
    public ushort? GetMaxNeedles(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.MaxNeedles != null)
        {
            return (ushort) node.MaxNeedles;
        }

        return this.__mainNode.MaxNeedles;
    }

    /// <summary>
    /// The same region-then-main fallback, for the byte-sized Impulse.
    /// </summary>
    public byte? GetImpulse(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.Impulse != null)
        {
            return (byte) node.Impulse;
        }

        return this.__mainNode.Impulse;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to TurnBack.
    /// </summary>
    public ushort? GetTurnBack(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.TurnBack != null)
        {
            return (ushort) node.TurnBack;
        }

        return this.__mainNode.TurnBack;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to StopMotionControl.
    /// </summary>
    public byte? GetStopMotionControl(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.StopMotionControl != null)
        {
            return (byte) node.StopMotionControl;
        }

        return this.__mainNode.StopMotionControl;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to BlockingControl.
    /// </summary>
    public byte? GetBlockingControl(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.BlockingControl != null)
        {
            return (byte) node.BlockingControl;
        }

        return this.__mainNode.BlockingControl;
    }

    /// <summary>
    /// The same region-then-main fallback, applied to CombControl.
    /// </summary>
    public byte? GetCombControl(Lanvemex.Components.Data.PatternData.State.IDesignRegionData region)
    {
        if (this.__dictionary.TryGetValue(region.Key, out TableItemRefNodeTakeDownMain node) && node.CombControl != null)
        {
            return (byte) node.CombControl;
        }

        return this.__mainNode.CombControl;
    }

    public override void CopyTo(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item, bool withKey)
    {
        // The cast expects a TakeDownItem and throws InvalidCastException for any other item type.
        this.CopyTo((TakeDownItem) item, withKey);
    }

    public override bool CanCopyTo(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item)
    {
        if (!base.CanCopyTo(item))
        {
            return false;
        }

        // Once the base check passes, copying also needs both items to have the same ItemType,
        // because CopyTo assigns ItemType through its setter and that setter throws on any change
        // away from a defined type.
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
        // The ItemType assignment throws when the target already holds a different defined type,
        // or when this item is Undefined and the target is not. A fresh clone from QC starts
        // Undefined and takes any type.
        base.UC(item, withKey);
        item.ItemType = this.__part_type;
        item.WMFIndex = this.__wmf_index;

        //copy mainnode
        this.MainNode.CopyTo(item.MainNode);

        // The target's region nodes are taken out of its dictionary directly, not through
        // RemoveNode, so none of RemoveNode's recording, detaching or events happen for them.
        item.__dictionary.ToList().ForEach(pair => item.__dictionary.Remove(pair.Key));

        //copy nodes
        foreach (KeyValuePair<Key16, TableItemRefNodeTakeDownMain> node in this.__dictionary.ToList())
        {
            // Each region node is copied into a new node with the same key and added through
            // AddNode. The target then owns separate instances, and each addition is passed to ZA
            // and raised as an event.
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
        if (!(other is TakeDownItem anItem))
        {
            return false;
        }

        // Equality uses the item type and the twelve main node fields listed here; WMFIndex and
        // the region nodes take no part in it.
        return anItem.ItemType == this.__part_type
            && anItem.MainNode.Type == this.__mainNode.Type
            && anItem.MainNode.Value == this.__mainNode.Value
            && anItem.MainNode.MinValue == this.__mainNode.MinValue
            && anItem.MainNode.MaxValue == this.__mainNode.MaxValue
            && anItem.MainNode.MinNeedles == this.__mainNode.MinNeedles
            && anItem.MainNode.MaxNeedles == this.__mainNode.MaxNeedles
            && anItem.MainNode.TurnBack == this.__mainNode.TurnBack
            && anItem.MainNode.StopMotionControl == this.__mainNode.StopMotionControl
            && anItem.MainNode.BlockingControl == this.__mainNode.BlockingControl
            && anItem.MainNode.CombControl == this.__mainNode.CombControl
            && anItem.MainNode.Impulse == this.__mainNode.Impulse
            && anItem.MainNode.Description == this.__mainNode.Description;
    }

    protected override void OnPropertyChanged(TableItemRefBaseProperty e)
    {
        // Maps a base property to this item's property enum by member name. Enum.Parse throws
        // ArgumentException when the name has no match.
        this.OnPropertyChanged((TableItemRefTakeDownMainProperties) Enum.Parse(typeof(TableItemRefTakeDownMainProperties), e.ToString()));
    }

    protected override void KC(global::A.DAD e)
    {
        // Maps the DAD value to this item's property enum by its name, in the same way as the
        // overload above.
        this.OnPropertyChanged((TableItemRefTakeDownMainProperties) Enum.Parse(typeof(TableItemRefTakeDownMainProperties), e.ToString()));
    }

    private void OnPropertyChanged(TableItemRefTakeDownMainProperties e)
    {
        this.__event0.LockedRaise(this, new EventArgs<TableItemRefTakeDownMainProperties>(e));
    }

    private void OnCollectionChanged(TableItemRefNodesChangeType changeType, TableItemRefNodeTakeDownMain node)
    {
        // Sends the change kind and the affected node to NodesCollectionChanged subscribers.
        this.__event1.LockedRaise(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeTakeDownMain>(changeType, node));
    }

    public override void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
    {
        base.Process(dataTaskRef, processType);

        // The as-cast gives null when the task's Property is boxed as another type, so property
        // tasks and node tasks fall into separate branches.
        TableItemRefTakeDownMainProperties? property = dataTaskRef.Property as TableItemRefTakeDownMainProperties?;

        if (property != null)
        {
            switch (property.Value)
            {
                case TableItemRefTakeDownMainProperties.ItemType:
                {
                    var task = (Lanvemex.Components.Data.IDataTaskRef<TableItemTakeDownMainType>) dataTaskRef;
                    // The field is written directly because the setter forbids returning to
                    // Undefined, which undoing the first assignment needs. Redo takes NewValue,
                    // and undo takes OldValue.
                    this.__part_type = (processType == ProcessType.Redo ? task.NewValue : task.OldValue);
                    this.cap?.SetModified();
                    this.OnPropertyChanged(TableItemRefTakeDownMainProperties.ItemType);
                    return;
                }

                case TableItemRefTakeDownMainProperties.WMFIndex:
                {
                    var task = (Lanvemex.Components.Data.IDataTaskRef<ushort?>) dataTaskRef;
                    // Goes through the setter, which marks the collection modified and raises the
                    // event itself.
                    this.WMFIndex = (processType == ProcessType.Redo ? task.NewValue : task.OldValue);
                    return;
                }

                default:
                    // Only ItemType and WMFIndex are handled; any other property of this enum
                    // throws.
                    throw new NotSupportedException();
            }
        }

        TableItemRefNodesChangeType? changeType = dataTaskRef.Property as TableItemRefNodesChangeType?;

        if (changeType != null)
        {
            switch (changeType.Value)
            {
                case TableItemRefNodesChangeType.Added:
                {
                    // Redo adds the recorded node again and undo removes it by its region key; a
                    // task with a null NewValue is skipped.
                    var task = (Lanvemex.Components.Data.IDataTaskRef<TableItemRefNodeTakeDownMain>) dataTaskRef;

                    if (task.NewValue == null)
                    {
                        break;
                    }

                    if (processType == ProcessType.Redo)
                    {
                        this.AddNode(task.NewValue);
                    }
                    else
                    {
                        this.RemoveNode(task.NewValue);
                    }

                    break;
                }

                case TableItemRefNodesChangeType.Removed:
                {
                    // The inverse of Added: redo removes the node again and undo puts it back
                    // through AddNode.
                    var task = (Lanvemex.Components.Data.IDataTaskRef<TableItemRefNodeTakeDownMain>) dataTaskRef;

                    if (task.OldValue == null)
                    {
                        break;
                    }

                    if (processType == ProcessType.Redo)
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
        // Only the current version writes anything. XmlVersionNone returns null, and every other
        // version, the legacy one included, throws NotSupportedException, so legacy data is
        // load-only.
        int version = schema.GetVersion(StorageComponent.TableItemRefTakeDownMain);

        if (version == XmlVersionNone)
        {
            return null;
        }

        if (version == XmlVersionCurrent)
        {
            global::A.EIA.J(targetNode, XmlFormat.v, version);

            // ItemType and WMFIndex are written only when set, and Load leaves a missing t0 or t1
            // at its initial value.
            if (this.__part_type != TableItemTakeDownMainType.Undefined)
            {
                global::A.EIA.J(targetNode, XmlFormat.t0, this.__part_type);
            }

            if (this.__wmf_index != null)
            {
                global::A.EIA.J(targetNode, XmlFormat.t1, this.__wmf_index);
            }

            // The main node is written as an n0 element and each region node as an n1 element; the
            // XmlFormat member names are the element names.
            targetNode.Add(this.__mainNode.Save(schema, new XElement(XmlFormat.n0.ToString())));

            foreach (var node in this.__dictionary.Values.ToList())
            {
                targetNode.Add(node.Save(schema, new XElement(XmlFormat.n1.ToString())));
            }
        }
        else
        {
            // GetType() with no arguments resolves to object.GetType, not to the region overload
            // above, so the message shows the runtime type name and the version.
            throw new NotSupportedException(this.GetType().Name + "/" + version);
        }

        // Reached only for the current version; the base class data follows the nodes in a pb
        // element.
        targetNode.Add(base.Save(schema, new XElement(XmlFormat.pb.ToString())));

        return targetNode;
    }

    /// <summary>
    /// The member names serve as attribute and element names in the current XML format, so renaming
    /// a member changes what Save writes and what Load accepts.
    /// </summary>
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
        // Without a readable version nothing else is read, and the load fails.
        int? version = global::A.EIA.J(node, XmlFormat.v);

        if (version == null)
        {
            FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.CantParseVersion, ParseError);
            return false;
        }

        if (version.Value == XmlVersionLegacy)
        {
            // Root attributes of the legacy layout fill main node fields one by one. A value that
            // fails to parse is reported and skipped, and loading goes on.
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
                        this.__mainNode.Value = vresult;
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
                        this.__mainNode.Type = typedProductTye;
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
                        this.__mainNode.MinValue = vresult;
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
                        this.__mainNode.MaxValue = vresult;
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
                        this.__mainNode.MinNeedles = vresult;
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
                        this.__mainNode.MaxNeedles = vresult;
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
                        this.__mainNode.Impulse = vresult;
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
                        this.__mainNode.TurnBack = vresult;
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
                        this.__mainNode.StopMotionControl = vresult;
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
                        this.__mainNode.BlockingControl = vresult;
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
                        this.__mainNode.CombControl = vresult;
                    }
                }
                else if (name != LegacyVersionAttributeName)
                {
                    // Unknown root attributes are reported as unused, except for the legacy
                    // version attribute itself.
                    FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.DataNotUsed);
                }
            }

            // Legacy child elements carry the item's own properties, not node data. Other child
            // elements are reported as unused.
            foreach (var childNode in node.Elements())
            {
                if (childNode.Name.LocalName == LegacyElementName)
                {
                    foreach (XAttribute attr in childNode.Attributes())
                    {
                        string name = attr.Name.LocalName;

                        if (name == AttributeName0)
                        {
                            // A legacy key that cannot be parsed stops the whole load.
                            if (!Key16.TryParse(attr.Value, out Key16 nodeKey))
                            {
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseKeyValue, CriticalParseError);
                                return false;
                            }

                            this.Key = nodeKey;

                            // A key inside the main node range makes the item Direct. Any other
                            // key is decoded into a WMF index, and the item becomes Index. Both
                            // fields are written directly, bypassing the ItemType setter and its
                            // one-time rule.
                            if (this.IsMainNodeKey(this.Key))
                            {
                                this.__part_type = TableItemTakeDownMainType.Direct;
                                continue;
                            }

                            // The decoded unit is not used here; only the WMF index is kept.
                            this.GetMainNodeType(this.Key, out ushort wmfIndex, out ushort unit);
                            this.__wmf_index = wmfIndex;
                            this.__part_type = TableItemTakeDownMainType.Index;
                        }
                        else if (name == AttributeName1)
                        {
                            try
                            {
                                // A color that fails to parse is reported with the raw value, the
                                // target type and the exception message, and loading continues.
                                this.ItemColor = DataColor.Parse(attr.Value);
                            }
                            catch (Exception ex)
                            {
                                FileReport.AddError(
                                    node.Name.LocalName,
                                    attr.Name.LocalName,
                                    ErrorType.CantParseColorValue,
                                    string.Concat(attr.Value, global::A.HUJ.J(194819), typeof(DataColor), global::A.HUJ.J(173), ex.Message),
                                    ParseError);
                            }
                        }
                        else if (name == AttributeName2)
                        {
                            this.__mainNode.Description = attr.Value;
                        }
                        else if (name == AttributeName4)
                        {
                            // The enabled flag is the only boolean whose parse failure aborts the
                            // load.
                            if (!bool.TryParse(attr.Value, out bool flag))
                            {
                                FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.CantParseBoolValue, CriticalParseError);
                                return false;
                            }

                            this.IsEnabled = flag;
                        }
                        else if (name == AttributeName5)
                        {
                            // Visible and locked failures skip to the next attribute; the selected
                            // flag below is only reported. Child attributes not listed here are
                            // passed over without a warning.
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

            // Legacy files may carry no description, and a null one is turned into an empty
            // string.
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
                // Attribute names are matched without regard to case. Because Enum.TryParse also
                // accepts numbers, an attribute named "1" is read as t1.
                if (!System.Enum.TryParse<XmlFormat>(attr.Name.LocalName, true, out XmlFormat attributeType))
                {
                    FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.DataNotUsed);
                    continue;
                }

                switch (attributeType)
                {
                    case XmlFormat.t0:
                        // TryParse writes its out argument either way, so a failed parse leaves
                        // the field at the enum's default value.
                        if (!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.Tables.TableItemTakeDownMainType>(attr.Value, out this.__part_type))
                        {
                            FileReport.AddError(node.Name.LocalName, attributeType, ErrorType.CantParseEnumValue, ParseError);
                        }
                        break;

                    case XmlFormat.t1:
                        // An empty t1 clears the WMF index, and any other value must parse as a
                        // ushort.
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

                    // The version was already read above, so this attribute is skipped here.
                    case XmlFormat.v:
                        break;

                    default:
                        FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.DataNotUsed);
                        break;
                }
            }

            foreach (var childNode in node.Elements())
            {
                // Element names are matched case-sensitively, unlike attribute names.
                if (!System.Enum.TryParse<XmlFormat>(childNode.Name.LocalName, out XmlFormat elementType))
                {
                    FileReport.AddWarning(node.Name.LocalName, childNode.Name.LocalName, WarningType.DataNotUsed);
                    continue;
                }

                switch (elementType)
                {
                    case XmlFormat.n0:
                        // A false result from the main node stops the load, leaving whatever was
                        // read before in place.
                        if (this.__mainNode.Load(childNode) == false)
                        {
                            return false;
                        }
                        break;

                    case XmlFormat.n1:
                        // Each n1 element must carry the AttributeName0 attribute holding a Key16;
                        // a key that cannot be parsed fails the whole load.
                        if (Key16.TryParse(childNode.Attribute(AttributeName0).Value, out Key16 nodeKey) == false)
                        {
                            return false;
                        }

                        TableItemRefNodeTakeDownMain childByte = (TableItemRefNodeTakeDownMain) this.CreateNode(nodeKey);

                        if (childByte.Load(childNode) == false)
                        {
                            return false;
                        }

                        // Stored directly, without AddNode, so nothing is passed to ZA and no
                        // event is raised; a later n1 with the same key replaces an earlier one.
                        this.__dictionary[childByte.RegionKey] = childByte;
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

        // An unknown version is reported, but the method still returns true with nothing loaded.
        FileReport.AddError(node.Name.LocalName, global::A.HUJ.J(305), ErrorType.UnknownVersion, ParseError);

        return true;
    }

    private bool IsMainNodeKey(Key16 key)
    {
        // Half-open range: a key equal to MainNodeKeyMin counts as a main node key, and one equal
        // to MainNodeKeyLimit does not.
        return key.Key >= MainNodeKeyMin && key.Key < MainNodeKeyLimit;
    }

    private bool GetMainNodeType(Key16 key, out ushort value, out ushort unit)
    {
        // The starting unit and value are replaced on every path that returns, so they matter only
        // to the compiler's definite-assignment check.
        unit = (ushort) DefaultUnit;
        value = (byte) key.Key;

        // Keys above MaxNodeKey throw ArgumentOutOfRangeException; MaxNodeKey itself is accepted.
        if (key.Key > MaxNodeKey)
        {
            throw new System.ArgumentOutOfRangeException(global::A.HUJ.J(194828), "Unkown WMF4 node type!");
        }

        // From WmfKeyStart up, the unit is fixed to WmfUnit and the value is the key shifted down
        // by WmfKeyOffset. Below it, the key is split arithmetically: the unit is key modulo
        // UnitDivisor and the value is key divided by ValueDivisor, rounded down.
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

        // Always returns true; the only failure path is the exception above.
        return true;
    }
}
}
