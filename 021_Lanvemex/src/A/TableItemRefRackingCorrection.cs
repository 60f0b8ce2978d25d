/*
 * Represents one racking-correction table item: a main node that gets fixed defaults at
 * construction, optional per-region nodes keyed by Key16, an item type and an optional index. The
 * per-region getters ask the region's own node first and fall back to the main node, throwing when
 * neither passes the check. Setters and node mutators call ZA, update state, tell the parent
 * collection through QYK when there is one, and raise TableItemChanged or NodesCollectionChanged;
 * Process replays those same changes in either direction from a data task. Save writes a version-1
 * XML form with child elements for the main node, each region node and the base data. Load reads
 * that form back, or for version 0 reads a flat legacy attribute set into the main node and
 * derives the item type from a stored key. UC copies all of this into another instance and is
 * shared by QC and CopyTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using TableItemRefNodeRackingCorrection = Lanvemex.Knit.Data.PatternData.Tables.TableItemRefNodeRackingCorrection;

namespace A
{
	/// <summary>
	/// The main node is held outside regionNodes, so no RemoveNode overload can take it away and
	/// every getter has it as a last resort; regionNodes holds at most one node per key, and
	/// AddNode throws on a repeated key.
	/// </summary>
	internal sealed class TableItemRefRackingCorrection : SVD, ITableItemRefRackingCorrection, ITableItemRefParameterBase<ITableItemRefNodeRackingCorrection>, ITableItemRefParameterBase, ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable, IModifyEnqueue
	{
		/// <summary>
		/// Backing store for TableItemChanged: handlers go in through TNR and out through XNR, and
		/// OnTableItemChanged fires them through NNR.
		/// </summary>
		private readonly WeakEvent tableItemChanged;

		/// <summary>
		/// Backing store for NodesCollectionChanged, fired only after a region node was actually
		/// added or removed.
		/// </summary>
		private readonly WeakEvent nodesCollectionChanged;

		/// <summary>
		/// Readonly and created in the constructor with this item as parent, so loading writes into
		/// this same object instead of replacing it.
		/// </summary>
		private readonly TableItemRefNodeRackingCorrection mainNode;

		/// <summary>
		/// Per-region overrides; the same dictionary is the object handed to SPY and EPY around
		/// every add and remove.
		/// </summary>
		private readonly Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> regionNodes;

		/// <summary>
		/// Starts at zero; the ItemType setter allows exactly one move away from zero, while
		/// LoadLegacy, LoadCurrent and the undo branch of Process write the field directly.
		/// </summary>
		private TableItemRackingCorrectionType itemType;

		/// <summary>
		/// Null is a valid state here; LoadLegacy sets it to the row computed from a key that is
		/// not a table key.
		/// </summary>
		private ushort? vciIndex;

		/// <summary>
		/// The parent may be null, as QC passes; the main node is still built so that the fallback
		/// getters have values before anything is loaded.
		/// </summary>
		public TableItemRefRackingCorrection(TableRefCollectionBase sizing2DRackingData)
			: base(sizing2DRackingData)
		{
			tableItemChanged = new WeakEvent();
			nodesCollectionChanged = new WeakEvent();
			regionNodes = new Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection>();
			// Defaults in call order: 68, then four times 100, five Front directions, four times
			// 50, five zeros and an empty string.
			TableItemRefNodeRackingCorrection node = new TableItemRefNodeRackingCorrection(this, RPT.J());
			EYK.J(node, 68);
			ZYK.J(node, 100);
			NYK.J(node, 100);
			XYK.J(node, 100);
			TYK.J(node, 100);
			RYK.J(node, DirectionType.Front);
			YYK.J(node, DirectionType.Front);
			JYK.J(node, DirectionType.Front);
			DYK.J(node, DirectionType.Front);
			VYK.J(node, DirectionType.Front);
			AYK.J(node, 50);
			PYK.J(node, 50);
			CYK.J(node, 50);
			HYK.J(node, 50);
			WYK.J(node, 0);
			BJK.J(node, 0);
			OJK.J(node, 0);
			UJK.J(node, 0);
			GJK.J(node, 0);
			// LoadLegacy repeats this empty-string write at its end when CRK on the main node
			// gives null.
			KJK.J(node, "");
			mainNode = node;
		}

		/// <summary>
		/// The clone starts without a parent collection and UC runs with withKey true, so it
		/// carries the key as well as all values but stays detached until placed in a collection.
		/// </summary>
		public override ITableItemRefBase QC()
		{
			TableItemRefRackingCorrection clone = new TableItemRefRackingCorrection(null);
			UC(clone, withKey: true);
			return clone;
		}

		/// <summary>
		/// The cast cannot fail, because QC always builds a TableItemRefRackingCorrection.
		/// </summary>
		public ITableItemRefRackingCorrection LanvemexClone()
		{
			return (ITableItemRefRackingCorrection)QC();
		}

		public event EventHandler<System.EventArgs<TableItemRefRackingCorrectionProperties>> TableItemChanged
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

		public event EventHandler<System.EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeRackingCorrection>> NodesCollectionChanged
		{
			add
			{
				TNR.J(nodesCollectionChanged, value);
			}
			remove
			{
				XNR.J(nodesCollectionChanged, value);
			}
		}

		public override TableKind Kind => TableKind.RackingCorrection;

		/// <summary>
		/// After the base reparents the item, each region node gets this item as parent when
		/// newParent is set and null when it is cleared; the main node is not touched here and
		/// keeps the parent it got in the constructor.
		/// </summary>
		internal override void MC(TableRefCollectionBase newParent)
		{
			base.MC(newParent);
			// The enumerator is driven by hand and disposed in finally, which matches what a
			// foreach over the dictionary would do.
			Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection>.Enumerator enumerator = IYK.J(regionNodes);
			try
			{
				while (FYK.J(ref enumerator))
				{
					KeyValuePair<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> current = LYK.J(ref enumerator);
					SYK.J(ref current).SetParent((newParent != null) ? this : null);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		/// <summary>
		/// Only passes the change to the parent collection; with no parent it does nothing, and it
		/// raises no event.
		/// </summary>
		public void SetModified()
		{
			// The parent reference is read once into a local, so the null check and the QYK call
			// see the same object.
			TableRefCollectionBase cap = this.cap;
			if (cap != null)
			{
				QYK.J(cap);
			}
		}

		/// <summary>
		/// True only for Direct, which LoadLegacy chooses when the stored key falls outside the
		/// table-key range.
		/// </summary>
		public override bool IsDirectValue => itemType == TableItemRackingCorrectionType.Direct;

		[XmlIgnore]
		public TableItemRackingCorrectionType ItemType
		{
			get
			{
				return itemType;
			}
			// Examples: 0 to Index passes; Index to Index returns early without error; Index to
			// Direct throws; Index to 0 throws.
			set
			{
				if (itemType == value)
				{
					return;
				}
				// Throws unless the type is still zero and the new value is nonzero, which makes
				// the type a one-time choice.
				if (itemType != 0 || value == 0)
				{
					throw MYK.J(KYK.J(this));
				}
				// ZA receives the old and new values before the field is overwritten.
				this.ZA(itemType, value, TableItemRefRackingCorrectionProperties.ItemType);
				itemType = value;
				TableRefCollectionBase cap = this.cap;
				if (cap != null)
				{
					QYK.J(cap);
				}
				// The event comes last, after the parent collection has been told.
				OnTableItemChanged(TableItemRefRackingCorrectionProperties.ItemType);
			}
		}

		public ushort? VciIndex
		{
			get
			{
				return vciIndex;
			}
			set
			{
				// Nullable comparison: null against 5 counts as a change, while null against null
				// does not and leaves everything untouched.
				if (vciIndex != value)
				{
					this.ZA(vciIndex, value, TableItemRefRackingCorrectionProperties.VciIndex);
					vciIndex = value;
					TableRefCollectionBase cap = this.cap;
					if (cap != null)
					{
						QYK.J(cap);
					}
					OnTableItemChanged(TableItemRefRackingCorrectionProperties.VciIndex);
				}
			}
		}

		/// <summary>
		/// Lazy iterator yielding the main node first and then the region nodes in dictionary
		/// order; an AddNode or RemoveNode between two steps makes the next step throw, as any
		/// Dictionary enumeration does.
		/// </summary>
		public IEnumerable<ITableItemRefNodeRackingCorrection> Nodes
		{
			get
			{
				yield return mainNode;
				foreach (TableItemRefNodeRackingCorrection regionNode in regionNodes.Values)
				{
					yield return regionNode;
				}
			}
		}

		/// <summary>
		/// Plain auto-property: setting it calls no ZA, does not notify the parent and raises no
		/// event.
		/// </summary>
		public Lanvemex.Components.Data.Key16 DesignRegionDataKey { get; set; }

		/// <summary>
		/// Same as DesignRegionDataKey: no change tracking at all.
		/// </summary>
		public Lanvemex.Components.Data.Key16 RackingCorrectionShiftKey { get; set; }

		public ITableItemRefNodeRackingCorrection MainNode => mainNode;

		/// <summary>
		/// Returns a new node with no parent that is not stored anywhere; it only takes part in
		/// lookups once passed to AddNode.
		/// </summary>
		public ITableItemRefNodeRackingCorrection CreateNode(Lanvemex.Components.Data.Key16 designRegionKey)
		{
			return new TableItemRefNodeRackingCorrection(null, designRegionKey);
		}

		/// <summary>
		/// The key comes from GZL on the region data, which is the same call the getters use, so
		/// once added this node answers lookups for that region.
		/// </summary>
		public ITableItemRefNodeRackingCorrection CreateNode(IDesignRegionData designRegionData)
		{
			return new TableItemRefNodeRackingCorrection(null, GZL.J(designRegionData));
		}

		/// <summary>
		/// A duplicate region key throws before the type check, and a node that is not a TableItemRefNodeRackingCorrection is
		/// silently ignored.
		/// </summary>
		public void AddNode(ITableItemRefNodeRackingCorrection node)
		{
			if (OYK.J(regionNodes, BYK.J(node)))
			{
				throw UPY.J("TableItemRacking::AddNode", "Table item already availbale!");
			}
			// This type test comes after the duplicate check, so a foreign node with a stored key
			// still throws.
			TableItemRefNodeRackingCorrection regionNode = node as TableItemRefNodeRackingCorrection;
			if (regionNode == null)
			{
				return;
			}
			regionNode.SetParent(this);
			Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> syncRoot = regionNodes;
			bool lockTaken = false;
			try
			{
				// SPY and EPY bracket ZA, the insertion and the parent notification; EPY runs in
				// finally only when lockTaken was set, so an exception inside still ends the
				// bracket.
				SPY.J(syncRoot, ref lockTaken);
				this.ZA<TableItemRefNodeRackingCorrection>(null, regionNode, TableItemRefNodesChangeType.Added);
				GYK.J(regionNodes, UYK.J(regionNode), regionNode);
				TableRefCollectionBase cap = this.cap;
				if (cap != null)
				{
					QYK.J(cap);
				}
			}
			finally
			{
				if (lockTaken)
				{
					EPY.J(syncRoot);
				}
			}
			// Raised after EPY, so handlers run outside the bracketed section.
			OnNodesCollectionChanged(TableItemRefNodesChangeType.Added, regionNode);
		}

		/// <summary>
		/// A node of another type, or one whose key is not stored, leaves everything unchanged and
		/// raises nothing.
		/// </summary>
		public void RemoveNode(ITableItemRefNodeRackingCorrection node)
		{
			TableItemRefNodeRackingCorrection regionNode = node as TableItemRefNodeRackingCorrection;
			if (regionNode != null)
			{
				Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> syncRoot = regionNodes;
				bool lockTaken = false;
				bool removed;
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					// Removal goes by the key UYK gives for the passed node, not by object
					// identity, and the later ZA, SetParent and event all use the passed node.
					removed = WRK.J(regionNodes, UYK.J(regionNode));
				}
				finally
				{
					if (lockTaken)
					{
						EPY.J(syncRoot);
					}
				}
				// The follow-up steps run only for a real removal and mirror AddNode in reverse:
				// ZA with the node as old value, detach, notify, event.
				if (removed)
				{
					this.ZA(regionNode, null, TableItemRefNodesChangeType.Removed);
					regionNode.SetParent(null);
					TableRefCollectionBase cap = this.cap;
					if (cap != null)
					{
						QYK.J(cap);
					}
					OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, regionNode);
				}
			}
		}

		/// <summary>
		/// The first lookup fetches the stored node so that it, rather than a caller object, is
		/// detached and reported; the removal itself repeats the key inside the bracket.
		/// </summary>
		public void RemoveNode(IDesignRegionData region)
		{
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> syncRoot = regionNodes;
				bool lockTaken = false;
				bool removed;
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					removed = WRK.J(regionNodes, GZL.J(region));
				}
				finally
				{
					if (lockTaken)
					{
						EPY.J(syncRoot);
					}
				}
				if (removed)
				{
					this.ZA(value, null, TableItemRefNodesChangeType.Removed);
					value.SetParent(null);
					TableRefCollectionBase cap = this.cap;
					if (cap != null)
					{
						QYK.J(cap);
					}
					OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, value);
				}
			}
		}

		/// <summary>
		/// Same steps as the region overload, with the caller's key used directly instead of a key
		/// from GZL.
		/// </summary>
		public void RemoveNode(Lanvemex.Components.Data.Key16 designRegionKey)
		{
			if (HRK.J(regionNodes, designRegionKey, out var value))
			{
				Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> syncRoot = regionNodes;
				bool lockTaken = false;
				bool removed;
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					removed = WRK.J(regionNodes, designRegionKey);
				}
				finally
				{
					if (lockTaken)
					{
						EPY.J(syncRoot);
					}
				}
				if (removed)
				{
					this.ZA(value, null, TableItemRefNodesChangeType.Removed);
					value.SetParent(null);
					TableRefCollectionBase cap = this.cap;
					if (cap != null)
					{
						QYK.J(cap);
					}
					OnNodesCollectionChanged(TableItemRefNodesChangeType.Removed, value);
				}
			}
		}

		/// <summary>
		/// Example: when the region has a node whose CRK value is null, or no node at all, the main
		/// node's CRK value is returned.
		/// </summary>
		public string GetDescription(IDesignRegionData region)
		{
			if (HRK.J(regionNodes, GZL.J(region), out var value) && CRK.J(value) != null)
			{
				return CRK.J(value);
			}
			return CRK.J(mainNode);
		}

		/// <summary>
		/// Pattern shared by all getters below: take the region's key from GZL; if a node exists
		/// and its field passes DRK, return it through ARK; otherwise run the same check on the
		/// main node's field; if both fail, throw from PRK.
		/// </summary>
		public sbyte? GetCorrectionNeedleBedRear(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				// The field is read again after the check because DRK takes num by ref.
				num = VRK.J(value);
				if (DRK.J(ref num))
				{
					num = VRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = VRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = VRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		/// <summary>
		/// Same region-then-main fallback, for the field read by JRK.
		/// </summary>
		public sbyte? GetCorrectionAdditionalBedRear(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = JRK.J(value);
				if (DRK.J(ref num))
				{
					num = JRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = JRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = JRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetCorrectionAdditionalBedFront(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = YRK.J(value);
				if (DRK.J(ref num))
				{
					num = YRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = YRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = YRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetCorrectionAdditionalBedLeft(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = RRK.J(value);
				if (DRK.J(ref num))
				{
					num = RRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = RRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = RRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetCorrectionAdditionalBedRight(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = TRK.J(value);
				if (DRK.J(ref num))
				{
					num = TRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = TRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = TRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		/// <summary>
		/// Direction getters follow the same fallback but check with ZRK, unwrap with XRK and
		/// return a plain DirectionType.
		/// </summary>
		public DirectionType GetDirectionNeedleBedRear(IDesignRegionData region)
		{
			DirectionType? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = NRK.J(value);
				if (ZRK.J(ref num))
				{
					num = NRK.J(value);
					return XRK.J(ref num);
				}
			}
			num = NRK.J(mainNode);
			if (ZRK.J(ref num))
			{
				num = NRK.J(mainNode);
				return XRK.J(ref num);
			}
			throw PRK.J();
		}

		public DirectionType GetDirectionAdditionalBedRear(IDesignRegionData region)
		{
			DirectionType? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = ERK.J(value);
				if (ZRK.J(ref num))
				{
					num = ERK.J(value);
					return XRK.J(ref num);
				}
			}
			num = ERK.J(mainNode);
			if (ZRK.J(ref num))
			{
				num = ERK.J(mainNode);
				return XRK.J(ref num);
			}
			throw PRK.J();
		}

		public DirectionType GetDirectionAdditionalBedFront(IDesignRegionData region)
		{
			DirectionType? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = FRK.J(value);
				if (ZRK.J(ref num))
				{
					num = FRK.J(value);
					return XRK.J(ref num);
				}
			}
			num = FRK.J(mainNode);
			if (ZRK.J(ref num))
			{
				num = FRK.J(mainNode);
				return XRK.J(ref num);
			}
			throw PRK.J();
		}

		public DirectionType GetDirectionAdditionalBedLeft(IDesignRegionData region)
		{
			DirectionType? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = SRK.J(value);
				if (ZRK.J(ref num))
				{
					num = SRK.J(value);
					return XRK.J(ref num);
				}
			}
			num = SRK.J(mainNode);
			if (ZRK.J(ref num))
			{
				num = SRK.J(mainNode);
				return XRK.J(ref num);
			}
			throw PRK.J();
		}

		public DirectionType GetDirectionAdditionalBedRight(IDesignRegionData region)
		{
			DirectionType? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = LRK.J(value);
				if (ZRK.J(ref num))
				{
					num = LRK.J(value);
					return XRK.J(ref num);
				}
			}
			num = LRK.J(mainNode);
			if (ZRK.J(ref num))
			{
				num = LRK.J(mainNode);
				return XRK.J(ref num);
			}
			throw PRK.J();
		}

		/// <summary>
		/// Speed getters use GOS and QOS for byte values in the same fallback.
		/// </summary>
		public byte? GetSpeedNeedleBedRear(IDesignRegionData region)
		{
			byte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = IRK.J(value);
				if (GOS.J(ref num))
				{
					num = IRK.J(value);
					return QOS.J(ref num);
				}
			}
			num = IRK.J(mainNode);
			if (GOS.J(ref num))
			{
				num = IRK.J(mainNode);
				return QOS.J(ref num);
			}
			throw PRK.J();
		}

		public byte? GetSpeedAdditionalBedRear(IDesignRegionData region)
		{
			byte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = QRK.J(value);
				if (GOS.J(ref num))
				{
					num = QRK.J(value);
					return QOS.J(ref num);
				}
			}
			num = QRK.J(mainNode);
			if (GOS.J(ref num))
			{
				num = QRK.J(mainNode);
				return QOS.J(ref num);
			}
			throw PRK.J();
		}

		public byte? GetSpeedAdditionalBedFront(IDesignRegionData region)
		{
			byte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = MRK.J(value);
				if (GOS.J(ref num))
				{
					num = MRK.J(value);
					return QOS.J(ref num);
				}
			}
			num = MRK.J(mainNode);
			if (GOS.J(ref num))
			{
				num = MRK.J(mainNode);
				return QOS.J(ref num);
			}
			throw PRK.J();
		}

		public byte? GetSpeedAdditionalBedDivided(IDesignRegionData region)
		{
			byte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = KRK.J(value);
				if (GOS.J(ref num))
				{
					num = KRK.J(value);
					return QOS.J(ref num);
				}
			}
			num = KRK.J(mainNode);
			if (GOS.J(ref num))
			{
				num = KRK.J(mainNode);
				return QOS.J(ref num);
			}
			throw PRK.J();
		}

		/// <summary>
		/// Overracking getters return to the sbyte checks DRK and ARK.
		/// </summary>
		public sbyte? GetOverrackingNeedleBedRear(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = GRK.J(value);
				if (DRK.J(ref num))
				{
					num = GRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = GRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = GRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetOverrackingAdditionalBedRear(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = URK.J(value);
				if (DRK.J(ref num))
				{
					num = URK.J(value);
					return ARK.J(ref num);
				}
			}
			num = URK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = URK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetOverrackingAdditionalBedFront(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = ORK.J(value);
				if (DRK.J(ref num))
				{
					num = ORK.J(value);
					return ARK.J(ref num);
				}
			}
			num = ORK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = ORK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetOverrackingAdditionalBedLeft(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = BRK.J(value);
				if (DRK.J(ref num))
				{
					num = BRK.J(value);
					return ARK.J(ref num);
				}
			}
			num = BRK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = BRK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		public sbyte? GetOverrackingAdditionalBedRight(IDesignRegionData region)
		{
			sbyte? num;
			if (HRK.J(regionNodes, GZL.J(region), out var value))
			{
				num = WTK.J(value);
				if (DRK.J(ref num))
				{
					num = WTK.J(value);
					return ARK.J(ref num);
				}
			}
			num = WTK.J(mainNode);
			if (DRK.J(ref num))
			{
				num = WTK.J(mainNode);
				return ARK.J(ref num);
			}
			throw PRK.J();
		}

		/// <summary>
		/// The cast throws when item is some other item type.
		/// </summary>
		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			UC((TableItemRefRackingCorrection)item, withKey);
		}

		/// <summary>
		/// Example: an Index item compared with a Direct target gives false even when the base
		/// check passes; a target of another type makes the cast throw.
		/// </summary>
		public override bool CanCopyTo(ITableItemRefBase item)
		{
			if (!base.CanCopyTo(item))
			{
				return false;
			}
			return HTK.J((TableItemRefRackingCorrection)item) == itemType;
		}

		/// <summary>
		/// Copies into sizing2DRackingData, not from it: base data, type, index, main-node data
		/// through MZL, then a rebuilt set of region nodes.
		/// </summary>
		public void UC(TableItemRefRackingCorrection sizing2DRackingData, bool withKey = false)
		{
			base.UC(sizing2DRackingData, withKey);
			TTK.J(sizing2DRackingData, itemType);
			RTK.J(sizing2DRackingData, vciIndex);
			MZL.J(YTK.WH(this), YTK.J(sizing2DRackingData));
			// ToList takes a snapshot first, because removing entries from a dictionary while
			// enumerating it throws; the target's old region nodes are cleared by WRK on the
			// dictionary, not through RemoveNode.
			JTK.J(System.Linq.Enumerable.ToList<KeyValuePair<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection>>(sizing2DRackingData.regionNodes), delegate(KeyValuePair<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> entry)
			{
				WRK.J(sizing2DRackingData.regionNodes, DTK.J(ref entry));
			});
			Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection>.Enumerator enumerator = IYK.J(regionNodes);
			try
			{
				while (FYK.J(ref enumerator))
				{
					KeyValuePair<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection> current = LYK.J(ref enumerator);
					// For each of this item's keys, VTK yields a node on the target for that key,
					// ATK fills it from the source node and PTK attaches it, so the two items
					// never share node objects.
					ITableItemRefNodeRackingCorrection node = VTK.J(sizing2DRackingData, DTK.J(ref current));
					ATK.J(SYK.J(ref current), node);
					PTK.J(sizing2DRackingData, node);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		public override bool IsEqual(ITableItemRefBase other)
		{
			// Another type gives false rather than throwing.
			if (!(other is TableItemRefRackingCorrection otherItem))
			{
				return false;
			}
			// Compares HTK and a chain of values read through YTK on both items, ending with YVY
			// on their UFL values; the chain stops at the first mismatch.
			return HTK.J(otherItem) == HTK.WH(this)
				&& VXK.J(YTK.J(otherItem)) == VXK.J(YTK.WH(this))
				&& AXK.J(YTK.J(otherItem)) == AXK.J(YTK.WH(this))
				&& PXK.J(YTK.J(otherItem)) == PXK.J(YTK.WH(this))
				&& CXK.J(YTK.J(otherItem)) == CXK.J(YTK.WH(this))
				&& HXK.J(YTK.J(otherItem)) == HXK.J(YTK.WH(this))
				&& WXK.J(YTK.J(otherItem)) == WXK.J(YTK.WH(this))
				&& BTK.J(YTK.J(otherItem)) == BTK.J(YTK.WH(this))
				&& OTK.J(YTK.J(otherItem)) == OTK.J(YTK.WH(this))
				&& UTK.J(YTK.J(otherItem)) == UTK.J(YTK.WH(this))
				&& GTK.J(YTK.J(otherItem)) == GTK.J(YTK.WH(this))
				&& MTK.J(YTK.J(otherItem)) == MTK.J(YTK.WH(this))
				&& QTK.J(YTK.J(otherItem)) == QTK.J(YTK.WH(this))
				&& ITK.J(YTK.J(otherItem)) == ITK.J(YTK.WH(this))
				&& LTK.J(YTK.J(otherItem)) == LTK.J(YTK.WH(this))
				&& STK.J(YTK.J(otherItem)) == STK.J(YTK.WH(this))
				&& FTK.J(YTK.J(otherItem)) == FTK.J(YTK.WH(this))
				&& ETK.J(YTK.J(otherItem)) == ETK.J(YTK.WH(this))
				&& ZTK.J(YTK.J(otherItem)) == ZTK.J(YTK.WH(this))
				&& NTK.J(YTK.J(otherItem)) == NTK.J(YTK.WH(this))
				&& YVY.J(UFL.J(YTK.J(otherItem)), UFL.J(YTK.WH(this)));
		}

		/// <summary>
		/// The base enum is passed by its name string, together with the type of
		/// TableItemRefRackingCorrectionProperties, and the result is cast to that enum.
		/// </summary>
		protected override void OnPropertyChanged(TableItemRefBaseProperty enm)
		{
			OnTableItemChanged((TableItemRefRackingCorrectionProperties)CCI.J(FOJ.J(typeof(TableItemRefRackingCorrectionProperties).TypeHandle), enm.ToString()));
		}

		/// <summary>
		/// Same name-based mapping, for DAD values.
		/// </summary>
		protected override void KC(DAD enm)
		{
			OnTableItemChanged((TableItemRefRackingCorrectionProperties)CCI.J(FOJ.J(typeof(TableItemRefRackingCorrectionProperties).TypeHandle), enm.ToString()));
		}

		private void OnTableItemChanged(TableItemRefRackingCorrectionProperties changedPropertyType)
		{
			// Handlers get this item as sender and the DXK-wrapped property as arguments.
			NNR.J(tableItemChanged, new object[] { this, DXK.J(changedPropertyType) });
		}

		private void OnNodesCollectionChanged(TableItemRefNodesChangeType changeType, TableItemRefNodeRackingCorrection node)
		{
			// Handlers get this item as sender and the JXK-built pair of change type and node.
			NNR.J(nodesCollectionChanged, new object[] { this, JXK.J(changeType, node) });
		}

		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// The base handles its own part first; a task whose STQ value is neither of the two
			// enums below returns without effect.
			base.Process(dataTaskRef, processType);
			TableItemRefRackingCorrectionProperties? tableItemRefRackingCorrectionProperties = STQ.J(dataTaskRef) as TableItemRefRackingCorrectionProperties?;
			if (IXK.J(ref tableItemRefRackingCorrectionProperties))
			{
				switch (LXK.J(ref tableItemRefRackingCorrectionProperties))
				{
				default:
					throw PYX.J();
				case TableItemRefRackingCorrectionProperties.VciIndex:
					// A processType of 0 applies the ZXK value of the task and any other value
					// applies the EXK value, both through RTK.WH.
					RTK.WH(this, (processType != 0) ? EXK.J((IDataTaskRef<ushort?>)dataTaskRef) : ZXK.J((IDataTaskRef<ushort?>)dataTaskRef));
					return;
				case TableItemRefRackingCorrectionProperties.ItemType:
					if (processType != 0)
					{
						// A nonzero processType goes through TTK.WH with the SXK value.
						TTK.WH(this, SXK.J((IDataTaskRef<TableItemRackingCorrectionType>)dataTaskRef));
					}
					else
					{
						// Restoring the earlier type bypasses the setter, which only allows a change
						// away from zero.
						TableItemRackingCorrectionType oldType = FXK.J((IDataTaskRef<TableItemRackingCorrectionType>)dataTaskRef);
						// Equal values are skipped; otherwise the same steps as the setter follow:
						// ZA, write, parent notification, event.
						if (itemType != oldType)
						{
							this.ZA(itemType, oldType, TableItemRefRackingCorrectionProperties.ItemType);
							itemType = oldType;
							TableRefCollectionBase cap = this.cap;
							if (cap != null)
							{
								QYK.J(cap);
							}
							OnTableItemChanged(TableItemRefRackingCorrectionProperties.ItemType);
						}
					}
					return;
				}
			}
			// Node tasks are checked only after the property check failed, since a property task
			// returns above.
			TableItemRefNodesChangeType? tableItemRefNodesChangeType = STQ.J(dataTaskRef) as TableItemRefNodesChangeType?;
			if (!NXK.J(ref tableItemRefNodesChangeType))
			{
				return;
			}
			switch (XXK.J(ref tableItemRefNodesChangeType))
			{
			// Mirror pair: for Added, a nonzero processType goes to PTK and zero to YXK; for
			// Removed the two are swapped. A null node from the task is ignored.
			case TableItemRefNodesChangeType.Added:
				if (TXK.J((IDataTaskRef<TableItemRefNodeRackingCorrection>)dataTaskRef) != null)
				{
					if (processType != 0)
					{
						PTK.WH(this, TXK.J((IDataTaskRef<TableItemRefNodeRackingCorrection>)dataTaskRef));
					}
					else
					{
						YXK.J(this, TXK.J((IDataTaskRef<TableItemRefNodeRackingCorrection>)dataTaskRef));
					}
				}
				break;
			case TableItemRefNodesChangeType.Removed:
				if (RXK.J((IDataTaskRef<TableItemRefNodeRackingCorrection>)dataTaskRef) != null)
				{
					if (processType != 0)
					{
						YXK.J(this, RXK.J((IDataTaskRef<TableItemRefNodeRackingCorrection>)dataTaskRef));
					}
					else
					{
						PTK.WH(this, RXK.J((IDataTaskRef<TableItemRefNodeRackingCorrection>)dataTaskRef));
					}
				}
				break;
			default:
				// A change type other than Added or Removed throws from PYX.
				throw PYX.J();
			}
		}

		/// <summary>
		/// Schema version 0 writes nothing and returns null; any version except 1 throws. Example:
		/// a fresh item with type zero and no region nodes gets v, possibly t1, one n0 child and
		/// the pb child.
		/// </summary>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int num = ZZQ.J(schema, UOV.TableItemRefRackingCorrection);
			if (num == 0)
			{
				return null;
			}
			if (num != 1)
			{
				throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), "Storage version is not supported.", num));
			}
			EIA.J(targetNode, StorageName.v, num);
			// Type zero is left out, and LoadCurrent then keeps its field at zero.
			if (itemType != 0)
			{
				EIA.J(targetNode, StorageName.t0, itemType);
			}
			if (WHN.J(ref vciIndex))
			{
				EIA.J(targetNode, StorageName.t1, vciIndex);
			}
			// Element names come from StorageName.ToString and LoadCurrent parses them back
			// case-sensitively, so renaming an enum member changes the stored format.
			KQR.J(targetNode, GXK.J(mainNode, schema, OQR.J(JCY.J(StorageName.n0.ToString()))));
			Dictionary<Lanvemex.Components.Data.Key16, TableItemRefNodeRackingCorrection>.ValueCollection.Enumerator enumerator = OXK.J(BXK.J(regionNodes));
			try
			{
				while (KXK.J(ref enumerator))
				{
					TableItemRefNodeRackingCorrection regionNode = UXK.J(ref enumerator);
					// Each region node is written as its own n1 child; LoadCurrent reads the
					// region key from that element's key attribute.
					KQR.J(targetNode, GXK.J(regionNode, schema, OQR.J(JCY.J(StorageName.n1.ToString()))));
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			// Base-class data is nested under a pb child instead of sharing targetNode's
			// attributes.
			KQR.J(targetNode, base.Save(schema, OQR.J(JCY.J(StorageName.pb.ToString()))));
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// A missing v attribute reports an error and fails the load; 0 takes the legacy path,
			// 1 the current one, and any other value is reported as an error on the version
			// attribute.
			int? version = EIA.J(node, StorageName.v);
			if (!version.HasValue)
			{
				TCY.J(XCY.J(NCY.J(node)), ZUJ.J(NCY.J(node)), ErrorType.Error);
				return false;
			}
			switch (version.Value)
			{
			case 0:
				return LoadLegacy(node);
			case 1:
				return LoadCurrent(node);
			default:
				TCY.J(XCY.J(NCY.J(node)), "version", ErrorType.Error);
				return true;
			}
		}

		/// <summary>
		/// Reads flat attributes into the main node, then item child elements into item-level
		/// state.
		/// </summary>
		private bool LoadLegacy(XElement node)
		{
			// Each case accepts two attribute names; names that match no case are skipped without
			// a warning, and a value that fails to parse is reported while loading goes on.
			foreach (XAttribute attribute in NVY.J(node))
			{
				switch (XCY.J(RVY.J(attribute)))
				{
				case "correctionNeedleBedRear":
				case "needleBedRearP0":
					sbyte correctionNeedleBedRear = default;
					if (SDL.J(ECY.J(attribute), ref correctionNeedleBedRear))
					{
						EYK.J(mainNode, correctionNeedleBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "correctionAdditionalBedRear":
				case "needleBedRearN0":
					sbyte correctionAdditionalBedRear = default;
					if (SDL.J(ECY.J(attribute), ref correctionAdditionalBedRear))
					{
						ZYK.J(mainNode, correctionAdditionalBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "correctionAdditionalBedFront":
				case "additionalBedFrontP0":
					sbyte correctionAdditionalBedFront = default;
					if (SDL.J(ECY.J(attribute), ref correctionAdditionalBedFront))
					{
						NYK.J(mainNode, correctionAdditionalBedFront);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "correctionAdditionalBedLeft":
				case "additionalBedRearP0":
					sbyte correctionAdditionalBedLeft = default;
					if (SDL.J(ECY.J(attribute), ref correctionAdditionalBedLeft))
					{
						XYK.J(mainNode, correctionAdditionalBedLeft);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "correctionAdditionalBedRight":
				case "additionalBedLeftP0":
					sbyte correctionAdditionalBedRight = default;
					if (SDL.J(ECY.J(attribute), ref correctionAdditionalBedRight))
					{
						TYK.J(mainNode, correctionAdditionalBedRight);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "directionNeedleBedRear":
				case "additionalBedLeftN0":
					// Enum.TryParse also accepts numeric text; a parsed 0 becomes Front, so the
					// text "0" yields Front.
					if (Enum.TryParse(ECY.J(attribute), out DirectionType directionNeedleBedRear))
					{
						if (directionNeedleBedRear == 0)
						{
							directionNeedleBedRear = DirectionType.Front;
						}
						RYK.J(mainNode, directionNeedleBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "directionAdditionalBedRear":
				case "additionalBedFrontN0":
					if (Enum.TryParse(ECY.J(attribute), out DirectionType directionAdditionalBedRear))
					{
						if (directionAdditionalBedRear == 0)
						{
							directionAdditionalBedRear = DirectionType.Front;
						}
						YYK.J(mainNode, directionAdditionalBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "directionAdditionalBedFront":
				case "additionalBedFrontDirection":
					if (Enum.TryParse(ECY.J(attribute), out DirectionType directionAdditionalBedFront))
					{
						if (directionAdditionalBedFront == 0)
						{
							directionAdditionalBedFront = DirectionType.Front;
						}
						JYK.J(mainNode, directionAdditionalBedFront);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "directionAdditionalBedLeft":
				case "needleBedRearDirection":
					if (Enum.TryParse(ECY.J(attribute), out DirectionType directionAdditionalBedLeft))
					{
						if (directionAdditionalBedLeft == 0)
						{
							directionAdditionalBedLeft = DirectionType.Front;
						}
						DYK.J(mainNode, directionAdditionalBedLeft);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "directionAdditionalBedRight":
				case "additionalBedRightDirection":
					if (Enum.TryParse(ECY.J(attribute), out DirectionType directionAdditionalBedRight))
					{
						if (directionAdditionalBedRight == 0)
						{
							directionAdditionalBedRight = DirectionType.Front;
						}
						VYK.J(mainNode, directionAdditionalBedRight);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "speedNeedleBedRear":
				case "additionalBedPb":
					// Speed values go through ESS into a byte.
					if (ESS.J(ECY.J(attribute), out byte speedNeedleBedRear))
					{
						AYK.J(mainNode, speedNeedleBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "speedAdditionalBedRear":
				case "needleBedRearSpeed":
					if (ESS.J(ECY.J(attribute), out byte speedAdditionalBedRear))
					{
						PYK.J(mainNode, speedAdditionalBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "speedAdditionalBedFront":
				case "additionalBedFrontSpeed":
					if (ESS.J(ECY.J(attribute), out byte speedAdditionalBedFront))
					{
						CYK.J(mainNode, speedAdditionalBedFront);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "speedAdditionalBedDivided":
				case "additionalBedLeftSpeed":
					if (ESS.J(ECY.J(attribute), out byte speedAdditionalBedDivided))
					{
						HYK.J(mainNode, speedAdditionalBedDivided);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "overrackingNeedleBedRear":
				case "additionalBedLeftN1":
					sbyte overrackingNeedleBedRear = default;
					if (SDL.J(ECY.J(attribute), ref overrackingNeedleBedRear))
					{
						WYK.J(mainNode, overrackingNeedleBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "overrackingAdditionalBedRear":
				case "additionalBedFrontN1":
					sbyte overrackingAdditionalBedRear = default;
					if (SDL.J(ECY.J(attribute), ref overrackingAdditionalBedRear))
					{
						BJK.J(mainNode, overrackingAdditionalBedRear);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "overrackingAdditionalBedFront":
				case "additionalBedDividedSpeed":
					sbyte overrackingAdditionalBedFront = default;
					if (SDL.J(ECY.J(attribute), ref overrackingAdditionalBedFront))
					{
						OJK.J(mainNode, overrackingAdditionalBedFront);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "overrackingAdditionalBedLeft":
				case "additionalBedDividedN0":
					sbyte overrackingAdditionalBedLeft = default;
					if (SDL.J(ECY.J(attribute), ref overrackingAdditionalBedLeft))
					{
						UJK.J(mainNode, overrackingAdditionalBedLeft);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				case "overrackingAdditionalBedRight":
				case "needleBedRearOverracking":
					sbyte overrackingAdditionalBedRight = default;
					if (SDL.J(ECY.J(attribute), ref overrackingAdditionalBedRight))
					{
						GJK.J(mainNode, overrackingAdditionalBedRight);
					}
					else
					{
						ReportInvalidAttribute(node, attribute);
					}
					break;
				}
			}
			// Only elements named item are read; any other element raises an AttributeNotSupported
			// warning and is skipped.
			foreach (XElement element in FVY.J(node))
			{
				if (!YVY.J(XCY.J(NCY.J(element)), "item"))
				{
					EZQ.J(XCY.J(NCY.J(node)), XCY.J(NCY.J(element)), WarningType.AttributeNotSupported);
					continue;
				}
				foreach (XAttribute attribute in NVY.J(element))
				{
					switch (XCY.J(RVY.J(attribute)))
					{
					// Inside an item these attribute names have meanings different from the
					// top-level loop above.
					case "needleBedRearP0":
						if (!KZQ.J(ECY.J(attribute), out Lanvemex.Components.Data.Key16 key))
						{
							ReportInvalidAttribute(node, attribute);
							// An unparsable key stops the load with false.
							return false;
						}
						KQM.J(this, key);
						// Examples: key 5000 lies in the table-key range, so the type becomes
						// Index; key 16900 does not, so GetPositionFromKey gives row 1, which
						// becomes vciIndex, and the type becomes Direct.
						if (IsTableKey(MQM.J(this)))
						{
							// Written straight into the fields, which skips the setter's one-time
							// rule, ZA, the parent notification and the event.
							itemType = TableItemRackingCorrectionType.Index;
						}
						else
						{
							GetPositionFromKey(MQM.J(this), out ushort y, out ushort x);
							vciIndex = y;
							itemType = TableItemRackingCorrectionType.Direct;
						}
						break;
					case "needleBedRearN0":
						// Any exception from PCI is caught and reported with the attribute text,
						// and loading continues.
						try
						{
							JNK.J(this, PCI.J(ECY.J(attribute)));
						}
						catch (Exception ex)
						{
							IQQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), ErrorType.Error, ECY.J(attribute) + "}. Type can't be parsed: " + typeof(DataColor).FullName + ". Detailed error: " + XAY.J(ex));
						}
						break;
					case "additionalBedFrontP0":
						YVL.J(YTK.WH(this), ECY.J(attribute));
						break;
					case "additionalBedLeftP0":
						// Here a parse failure stops the load; the three flags below only report
						// and go on.
						bool firstFlag = default;
						if (!GZQ.J(ECY.J(attribute), ref firstFlag))
						{
							ReportInvalidAttribute(node, attribute);
							return false;
						}
						DNK.J(this, firstFlag);
						break;
					case "additionalBedLeftN0":
						bool secondFlag = default;
						if (GZQ.J(ECY.J(attribute), ref secondFlag))
						{
							VNK.J(this, secondFlag);
						}
						else
						{
							ReportInvalidAttribute(node, attribute);
						}
						break;
					case "additionalBedFrontN0":
						bool thirdFlag = default;
						if (GZQ.J(ECY.J(attribute), ref thirdFlag))
						{
							ANK.J(this, thirdFlag);
						}
						else
						{
							ReportInvalidAttribute(node, attribute);
						}
						break;
					case "needleBedRearDirection":
						bool fourthFlag = default;
						if (GZQ.J(ECY.J(attribute), ref fourthFlag))
						{
							PNK.J(this, fourthFlag);
						}
						else
						{
							ReportInvalidAttribute(node, attribute);
						}
						break;
					}
				}
			}
			// Ensures a non-null value for CRK on the main node after a legacy load.
			if (CRK.J(mainNode) == null)
			{
				KJK.J(mainNode, "");
			}
			return true;
		}

		private bool LoadCurrent(XElement node)
		{
			foreach (XAttribute attribute in NVY.J(node))
			{
				// Attribute names match without regard to case, so T0 is accepted; element names
				// below are parsed case-sensitively.
				if (!Enum.TryParse(XCY.J(RVY.J(attribute)), true, out StorageName name))
				{
					EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), WarningType.AttributeNotSupported);
					continue;
				}
				switch (name)
				{
				case StorageName.t0:
					// On failure Enum.TryParse leaves its out value at default, so a bad t0 sets
					// itemType to zero and reports an error.
					if (!Enum.TryParse(ECY.J(attribute), out itemType))
					{
						MZQ.J(XCY.J(NCY.J(node)), name, ErrorType.Error);
					}
					break;
				case StorageName.t1:
					ushort index = default;
					// When YHY holds for the text, the index is cleared to null; otherwise the
					// text must parse as a ushort or an error is reported.
					if (YHY.J(ECY.J(attribute)))
					{
						vciIndex = null;
					}
					else if (ZSS.J(ECY.J(attribute), ref index))
					{
						vciIndex = index;
					}
					else
					{
						MZQ.J(XCY.J(NCY.J(node)), name, ErrorType.Error);
					}
					break;
				// Load has already read v to choose this path.
				case StorageName.v:
					break;
				default:
					EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), WarningType.AttributeNotSupported);
					break;
				}
			}
			foreach (XElement element in FVY.J(node))
			{
				if (!Enum.TryParse(XCY.J(NCY.J(element)), out StorageName name))
				{
					EZQ.J(XCY.J(NCY.J(node)), XCY.J(NCY.J(element)), WarningType.AttributeNotSupported);
					continue;
				}
				switch (name)
				{
				case StorageName.n0:
					// A main node that fails to load stops the whole load.
					if (!CNK.J(mainNode, element))
					{
						return false;
					}
					break;
				case StorageName.n1:
					// The region key comes from the element's key attribute, and a value that does
					// not parse ends the load with false.
					if (!KZQ.J(ECY.J(FCY.J(element, JCY.J("key"))), out Lanvemex.Components.Data.Key16 key))
					{
						return false;
					}
					TableItemRefNodeRackingCorrection regionNode = (TableItemRefNodeRackingCorrection)VTK.WH(this, key);
					if (!CNK.J(regionNode, element))
					{
						return false;
					}
					// Stored through HNK on the dictionary instead of AddNode, so loading calls no
					// ZA, notifies no parent and raises no event.
					HNK.J(regionNodes, UYK.J(regionNode), regionNode);
					break;
				case StorageName.pb:
					// The pb child carries the base-class data written by base.Save.
					if (!base.Load(element))
					{
						return false;
					}
					break;
				default:
					EZQ.J(XCY.J(NCY.J(node)), name.ToString(), WarningType.AttributeNotSupported);
					break;
				}
			}
			return true;
		}

		private static void ReportInvalidAttribute(XElement node, XAttribute attribute)
		{
			TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(attribute)), ErrorType.Error);
		}

		/// <summary>
		/// Bounds are inclusive: 4095 and 8191 give true, 4094 and 8192 give false.
		/// </summary>
		private bool IsTableKey(Lanvemex.Components.Data.Key16 key)
		{
			if (key.Key >= 4095 && key.Key <= 8191)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Keys above 32766 throw. Keys up to 24575 are lowered by 16384 first, reaching at most
		/// 8191, so only unshifted keys from 24576 to 32766 take the x = 1024 branch. Example:
		/// 16900 becomes 516, giving x 4 and y 1; 30000 stays, giving x 1024 and y 5424.
		/// </summary>
		private void GetPositionFromKey(Lanvemex.Components.Data.Key16 key, out ushort y, out ushort x)
		{
			x = 0;
			y = 0;
			if (key.Key > 32766)
			{
				throw HKY.J("VWK_Sizing2DRackingData::GetPositionFromKey", "Invalid Key. Can't get x,y - position!");
			}
			if (key.Key <= 24575)
			{
				key.Key -= 16384;
			}
			if (key.Key >= 24576)
			{
				x = 1024;
				y = (ushort)(key.Key - 24576);
			}
			else
			{
				x = (ushort)(key.Key % 512);
				y = (ushort)(key.Key / 512);
			}
		}

		/// <summary>
		/// The member names are the attribute and element names in the stored XML, which
		/// LoadCurrent matches by name.
		/// </summary>
		private enum StorageName
		{
			t0 = 0,
			t1 = 1,
			n0 = 2,
			n1 = 3,
			pb = 4,
			v = 5
		}
	}
}
