/*
 * Implements a cycle table item made of one main node plus dynamic nodes keyed by design region,
 * along with its item type, RS index, counter name, value range and cycle behavior. Each property
 * setter compares the new value, calls ZA with the old and new values, writes the field, marks cap
 * modified and then raises TableItemChanged. AddNode and RemoveNode change the node dictionary
 * under a lock and raise NodesCollectionChanged. Lookups of a region's value or description fall
 * back to the main node. Cloning and copying go through CopyValuesTo, which rebuilds the target's
 * dynamic nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Pattern.Tables;

namespace Lanvemex.Vision
{
	internal sealed partial class TableItemRefCycle : global::A.SVD, ITableItemRefCycle
	{
		#region Constructors

		public TableItemRefCycle(global::A.TableRefCollectionBase tableRef)
			: base(tableRef)
		{
			// The main node is owned by this item under the empty key and starts with value 0 and
			// an empty description, so GetValue and GetDescription have a fallback from the start.
			mainNode = new TableItemRefNodeCycle(this, Key16.Empty);
			mainNode.Value = 0;
			mainNode.Description = string.Empty;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Splits a key's numeric value into a design region index and a subsystem index. Ranges
		/// are tested from the top down. Keys above MaxDataBaseKey throw. Keys at or past
		/// CommonKeyStart are common: the offset becomes the region index and subsystemIndex stays
		/// 0. Keys at or past SubsystemCommonKeyStart are subsystem-common. Lower keys are plain.
		/// For the last two kinds, the offset is split by SubsystemCount; if that count were 4, key
		/// 10 would give subsystem 10 % 4 = 2 and region 10 / 4 = 2.
		/// </summary>
		private void TryGetIndices(Key16 key, out ushort designRegionIndex, out ushort subsystemIndex, out bool isCommon, out bool isSubsystemCommon)
		{
			subsystemIndex = 0;
			designRegionIndex = 0;
			isCommon = false;
			isSubsystemCommon = false;

			if (key.Key > DesignRegionKeys.MaxDataBaseKey)
			{
				throw FatalError.Create(Properties.Resources.KEY_MORE_64K, Properties.Resources.KEY_MUST_BE_LESS_64K);
			}

			if (key.Key >= DesignRegionKeys.CommonKeyStart)
			{
				isCommon = true;
				designRegionIndex = (ushort)(key.Key - DesignRegionKeys.CommonKeyStart);
				return;
			}

			if (key.Key >= DesignRegionKeys.SubsystemCommonKeyStart)
			{
				isSubsystemCommon = true;
				ushort ind = (ushort)(key.Key - DesignRegionKeys.SubsystemCommonKeyStart);
				subsystemIndex = (ushort)(ind % DesignRegionKeys.SubsystemCount);
				designRegionIndex = (ushort)(ind / DesignRegionKeys.SubsystemCount);
				return;
			}

			subsystemIndex = (ushort)(key.Key % DesignRegionKeys.SubsystemCount);
			designRegionIndex = (ushort)(key.Key / DesignRegionKeys.SubsystemCount);
		}

		#endregion

		#region TableItem Methods

		/// <summary>
		/// Builds a copy with no table reference (null goes to the constructor) and copies this
		/// item's values, key included, into it.
		/// </summary>
		public override ITableItemRefBase QC()
		{
			TableItemRefCycle newRef = new TableItemRefCycle(null);
			CopyValuesTo(newRef, true);
			return newRef;
		}

		/// <summary>
		/// The cast holds because QC constructs a TableItemRefCycle.
		/// </summary>
		public ITableItemRefCycle LanvemexClone()
		{
			return (ITableItemRefCycle) QC();
		}

		#endregion

		#region Events

		/// <summary>
		/// Subscriptions live in the _tableItemChanged WeakEvent and are fired by
		/// RaiseTableItemChanged after each property change.
		/// </summary>
		public event EventHandler<EventArgs<TableItemRefCycleProperties>> TableItemChanged
		{
			add => _tableItemChanged.Add(value);
			remove => _tableItemChanged.Remove(value);
		}

		/// <summary>
		/// Fired by RaiseNodesCollection after a node is actually added or removed, carrying the
		/// change type and the node.
		/// </summary>
		public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeCycle>> NodesCollectionChanged
		{
			add => _nodesCollectionChanged.Add(value);
			remove => _nodesCollectionChanged.Remove(value);
		}

		#endregion

		public override TableKind Kind => TableKind.Cycle;

		/// <summary>
		/// Null when cap is null or does not implement ITableRefCycle.
		/// </summary>
		internal ITableRefCycle TableRefCycle => cap as ITableRefCycle;

		/// <summary>
		/// After the base handles the new reference, each dynamic node is re-owned: by this item
		/// when a reference is given, or by nobody when it is null. The main node is not touched
		/// here.
		/// </summary>
		internal override void MC(global::A.TableRefCollectionBase newRef)
		{
			base.MC(newRef);

			foreach (var no in dynamicNodes)
			{
				no.Value.SetOwner(newRef == null ? null : this);
			}
		}

		/// <summary>
		/// Does nothing for an item with no owning reference.
		/// </summary>
		public void SetModified()
		{
			var tableRef = cap;
			if (tableRef == null)
				return;

			tableRef.SetModified();
		}

		/// <summary>
		/// Only Direct items report a direct value; every other type does not.
		/// </summary>
		public override bool IsDirectValue => itemType == TableItemCycleType.Direct;

		private TableItemCycleType itemType;

		[XmlIgnore]
		public TableItemCycleType ItemType
		{
			get => itemType;

			set
			{
				// The type can be set only once. Moving from Undefined to a defined type is
				// allowed, while changing an already set type or setting Undefined throws.
				// Assigning the current value does nothing, which lets CopyValuesTo pass the same
				// type again.
				if (itemType != value)
				{
					if (itemType != TableItemCycleType.Undefined || value == TableItemCycleType.Undefined)
					{
						throw Core.CorruptedOperation(Kind);
					}

					ZA(itemType, value, TableItemRefCycleProperties.ItemType);
					itemType = value;

					var tableRef = cap; tableRef?.SetModified();
					RaiseTableItemChanged(TableItemRefCycleProperties.ItemType);
				}
			}
		}

		private ushort? rsIndex;

		public ushort? RSIndex
		{
			get => rsIndex;

			set
			{
				// Comparing as int? treats null and a value as different and two nulls as equal,
				// so assigning null over null raises nothing.
				var old = (int?) rsIndex;
				var newValue = (int?) value;

				if (old != newValue)
				{
					ZA(rsIndex, value, TableItemRefCycleProperties.RSIndex);
					rsIndex = value;
					var tableRef = cap; tableRef?.SetModified();
					RaiseTableItemChanged(TableItemRefCycleProperties.RSIndex);
				}
			}
		}

		/// <summary>
		/// Returns the number after COUNTER_PREFIX in the counter name, or 0 without the prefix.
		/// ushort.Parse throws FormatException when the rest is not digits and OverflowException
		/// above 65535.
		/// </summary>
		public ushort Counter => counterName.StartsWith(Properties.Resources.COUNTER_PREFIX) ? ushort.Parse(counterName.Substring(Properties.Resources.COUNTER_PREFIX.Length)) : (ushort) 0;

		public string CounterName
		{
			get => counterName;

			set
			{
				// Indirect items must keep a counter name, so null or empty is rejected for them
				// even when it equals the current value. Other types accept an empty name.
				if (string.IsNullOrEmpty(value) && itemType == TableItemCycleType.Indirect)
				{
					throw new ArgumentException(Properties.Resources.COUNTER_NAME_CANT_EXIST_IN_INDIRECT_CYCLEITEM, Properties.Resources.VALUE);
				}

				if (counterName != value)
				{
					ZA(counterName, value, TableItemRefCycleProperties.CounterName);
					counterName = value;
					var tableRef = cap; tableRef?.SetModified();
					RaiseTableItemChanged(TableItemRefCycleProperties.CounterName);
				}
			}
		}

		/// <summary>
		/// Starts empty, so Save writes no Counter attribute until a name is set.
		/// </summary>
		private string counterName = string.Empty;

		/// <summary>
		/// Same change sequence as the other setters; the value is not checked against MaxValue.
		/// </summary>
		public ushort MinValue
		{
			get => minValue;
			set
			{
				if (minValue != value)
				{
					ZA(minValue, value, TableItemRefCycleProperties.MinValue);
					minValue = value;
					var tableRef = cap; tableRef?.SetModified();
					RaiseTableItemChanged(TableItemRefCycleProperties.MinValue);
				}
			}
		}

		public ushort MaxValue
		{
			get => maxValue; set
			{
				if (maxValue != value)
				{
					ZA(maxValue, value, TableItemRefCycleProperties.MaxValue);
					maxValue = value;
					var tableRef = cap; tableRef?.SetModified();
					RaiseTableItemChanged(TableItemRefCycleProperties.MaxValue);
				}
			}
		}

		public CycleBehaviorType CycleBehavior
		{
			get => cycleBehavior;
			set
			{
				if (cycleBehavior != value)
				{
					ZA(cycleBehavior, value, TableItemRefCycleProperties.CycleBehavior);
					cycleBehavior = value;
					var tableRef = cap; tableRef?.SetModified();
					RaiseTableItemChanged(TableItemRefCycleProperties.CycleBehavior);
				}
			}
		}

		#region CycleSpecific Methods

		/// <summary>
		/// Yields the main node first, then the dynamic nodes in dictionary order. Enumeration is
		/// lazy and takes no lock, so changing the dictionary while iterating makes the enumerator
		/// throw InvalidOperationException.
		/// </summary>
		public IEnumerable<ITableItemRefNodeCycle> Nodes
		{
			get
			{
				yield return mainNode;

				foreach (var node in dynamicNodes.Values)
				{
					yield return node;
				}
			}
		}

		public ITableItemRefNodeCycle MainNode => mainNode;

		/// <summary>
		/// The new node has no owner and is not stored; it joins this item only through AddNode.
		/// </summary>
		public ITableItemRefNodeCycle CreateNode(Key16 designRegionKey)
		{
			return new TableItemRefNodeCycle(null, designRegionKey);
		}

		/// <summary>
		/// Same as the key overload, taking the key from the region data.
		/// </summary>
		public ITableItemRefNodeCycle CreateNode(IDesignRegionData designRegionData)
		{
			return new TableItemRefNodeCycle(null, designRegionData.Key);
		}

		/// <summary>
		/// Rejects a second node for a key already present; this check runs before the lock. Only
		/// TableItemRefNodeCycle instances are stored, and any other implementation is ignored
		/// without error. The owner is set before insertion, the modified mark happens inside the
		/// lock, and the event is raised after the lock is released.
		/// </summary>
		public void AddNode(ITableItemRefNodeCycle node)
		{
			if (dynamicNodes.ContainsKey(node.RegionKey))
				throw new ArgumentException(Properties.Resources.ALREADY_CONTAINS_NODE_WITH_THIS_KEY, Properties.Resources.NODE);

			if (node is TableItemRefNodeCycle nodeCycle)
			{
				nodeCycle.SetOwner(this);
				lock (dynamicNodes)
				{
					ZA<TableItemRefNodeCycle>(null, nodeCycle, TableItemRefNodesChangeType.Added);
					dynamicNodes[nodeCycle.RegionKey] = nodeCycle;

					var tableRef = cap;
					if (tableRef != null) tableRef.SetModified();
				}

				RaiseNodesCollection(TableItemRefNodesChangeType.Added,nodeCycle);
			}
		}

		/// <summary>
		/// Removes the entry stored under the node's RegionKey. The follow-up steps (ZA, clearing
		/// the owner, the modified mark and the event) run only when something was removed, so
		/// removing an absent node is silent. Arguments of other node types are ignored.
		/// </summary>
		public void RemoveNode(ITableItemRefNodeCycle node)
		{
			if (node is TableItemRefNodeCycle nodeCycle)
			{
				bool wasRemoved;
				lock (dynamicNodes)
					wasRemoved = dynamicNodes.Remove(nodeCycle.RegionKey);

				if (wasRemoved)
				{
					this.ZA(nodeCycle, null, TableItemRefNodesChangeType.Removed);
					nodeCycle.SetOwner(null);

					var tableRef = cap;
					if (tableRef != null)
						tableRef.SetModified();

					RaiseNodesCollection(TableItemRefNodesChangeType.Removed,nodeCycle);
				}
			}
		}

		/// <summary>
		/// Looks up the stored node first so that instance is passed to ZA, SetOwner and the event.
		/// The removal itself is repeated under the lock and only acts if the entry is still there.
		/// </summary>
		public void RemoveNode(IDesignRegionData region)
		{
			TableItemRefNodeCycle nodo;
			if (dynamicNodes.TryGetValue(region.Key, out nodo))
			{
				bool wasRemoved;
				lock (dynamicNodes)
					wasRemoved = dynamicNodes.Remove(region.Key);

				if (wasRemoved)
				{
					this.ZA(nodo, null, TableItemRefNodesChangeType.Removed);
					nodo.SetOwner(null);

					var tableRef = cap;
					if (tableRef != null)
						tableRef.SetModified();

					RaiseNodesCollection(TableItemRefNodesChangeType.Removed,nodo);
				}
			}
		}

		/// <summary>
		/// Same as the region overload, keyed directly.
		/// </summary>
		public void RemoveNode(Key16 designRegionKey)
		{
			TableItemRefNodeCycle nodo;
			if (dynamicNodes.TryGetValue(designRegionKey, out nodo))
			{
				bool wasRemoved;
				lock (dynamicNodes)
					wasRemoved = dynamicNodes.Remove(designRegionKey);

				if (wasRemoved)
				{
					this.ZA(nodo, null, TableItemRefNodesChangeType.Removed);
					nodo.SetOwner(null);

					var tableRef = cap;
					if (tableRef != null)
						tableRef.SetModified();

					RaiseNodesCollection(TableItemRefNodesChangeType.Removed,nodo);
				}
			}
		}

		/// <summary>
		/// A region's own node wins when its value is set. A missing node or a null value falls
		/// back to the main node, and only a null main-node value throws InvalidReference. Example:
		/// region value null and main value 5 returns 5.
		/// </summary>
		public ushort GetValue(IDesignRegionData region)
		{
			TableItemRefNodeCycle nodo;
			ushort? externalValue;
			if (dynamicNodes.TryGetValue(region.Key, out nodo))
			{
				externalValue = nodo.Value;
				if (externalValue != null)
				{
					externalValue = nodo.Value;
					return externalValue.Value;
				}
			}

			externalValue = mainNode.Value;
			if (externalValue != null)
			{
				externalValue = mainNode.Value;
				return externalValue.Value;
			}

			throw Core.InvalidReference(Kind, "INVALID CYCLE REFERENCE");
		}

		/// <summary>
		/// A region node's description is used unless it is null. An empty string still counts as
		/// set and does not fall back.
		/// </summary>
		public string GetDescription(IDesignRegionData region)
		{
			if (dynamicNodes.TryGetValue(region.Key, out var nodo))
			{
				if (nodo.Description != null)
				{
					return nodo.Description;
				}
			}

			return mainNode.Description;
		}

		#endregion

		#region IComparable Methods

		/// <summary>
		/// Throws InvalidCastException when item is not a TableItemRefCycle.
		/// </summary>
		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			CopyValuesTo((TableItemRefCycle) item, withKey);
		}

		/// <summary>
		/// Also requires matching item types, because the target's ItemType setter would throw when
		/// CopyValuesTo tried to change an already set type.
		/// </summary>
		public override bool CanCopyTo(ITableItemRefBase item)
		{
			return base.CanCopyTo(item) && ((TableItemRefCycle)item).ItemType == itemType;
		}

		/// <summary>
		/// UC runs first, then the fields. CounterName is assigned before ItemType: on a target
		/// still Undefined, the empty-name check cannot fail, whereas setting Indirect first would
		/// make an empty name throw. Every field assignment goes through a setter, so the target
		/// raises its own change events.
		/// </summary>
		public void CopyValuesTo(TableItemRefCycle compare, bool withKey = false)
		{
			UC(compare, withKey);

			compare.RSIndex = rsIndex;
			compare.CounterName = counterName;
			compare.ItemType = itemType;
			compare.MinValue = minValue;
			compare.MaxValue = maxValue;
			compare.CycleBehavior = cycleBehavior;

			// Copied in place; the target keeps its own main node instance.
			MainNode.CopyTo(compare.MainNode);

			// Existing target nodes are removed straight from the dictionary, so no ZA call, owner
			// reset or event happens for them. ToList snapshots the entries so that removing
			// inside the loop is allowed.
			compare.dynamicNodes.ToList().ForEach(node => compare.dynamicNodes.Remove(node.Key));

			// Each source node is cloned under the same key and added through AddNode, which sets
			// the owner and raises Added on the target.
			foreach (var node in dynamicNodes)
			{
				ITableItemRefNodeCycle cloned = compare.CreateNode(node.Key);
				node.Value.CopyTo(cloned);
				compare.AddNode(cloned);
			}
		}

		/// <summary>
		/// Equal only when the other item is a TableItemRefCycle with the same item type, main node
		/// value, min, max, cycle behavior and main node description. RSIndex, CounterName and
		/// dynamic nodes are not compared.
		/// </summary>
		public override bool IsEqual(ITableItemRefBase other)
		{
			TableItemRefCycle cycleRef = other as TableItemRefCycle;
			if (cycleRef == null)
				return false;

			if (cycleRef.ItemType == ItemType)
			{
				// The nullable values are lifted to int? so null compares equal only to null.
				ushort? rs = cycleRef.MainNode.Value;

			    int? i;
				if (rs.HasValue)
				{
					i = rs.Value;
				}
				else i = null;

				int? nullable = i;

			    rs = MainNode.Value;
				int? j;
				if (rs.HasValue)
				{
					j = rs.Value;
				}
				else j = null;

				if (nullable == j)
				{

					if (cycleRef.MinValue == minValue)
					{
						if (cycleRef.MaxValue == maxValue)
						{
							if (cycleRef.CycleBehavior == cycleBehavior)
							{
								return cycleRef.MainNode.Description == MainNode.Description;
							}
						}
					}
				}
			}

			return false;
		}

		#endregion

		/// <summary>
		/// Maps a base property to the cycle enum member of the same name; Enum.Parse throws
		/// ArgumentException if no such member exists.
		/// </summary>
		protected override void OnPropertyChanged(TableItemRefBaseProperty propertyType)
		{
			RaiseTableItemChanged((TableItemRefCycleProperties)Enum.Parse(typeof(TableItemRefCycleProperties), propertyType.ToString()));
		}

		/// <summary>
		/// Same name-based mapping for the other base property kind.
		/// </summary>
		protected override void KC(global::A.DAD propertyType)
		{
			RaiseTableItemChanged((TableItemRefCycleProperties)Enum.Parse(typeof(TableItemRefCycleProperties), propertyType.ToString()));
		}

		private void RaiseTableItemChanged(TableItemRefCycleProperties propertyType)
		{
			_tableItemChanged.FireEvent(this, new EventArgs<TableItemRefCycleProperties>(propertyType));
		}

		private void RaiseNodesCollection(TableItemRefNodesChangeType changeType, TableItemRefNodeCycle node)
		{
			_nodesCollectionChanged.FireEvent(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeCycle>(changeType, node));
		}
	}
}
