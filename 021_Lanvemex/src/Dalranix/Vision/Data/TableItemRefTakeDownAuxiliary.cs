namespace Dalranix.Vision.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Data.PatternData.State;
	using Lanvemex.Components.Infrastructure;
	using A;

	/// <summary>Represents a Table Item TakeDown-Auxiliary.</summary>
	internal sealed class TableItemRefTakeDownAuxiliary : SVD, ITableItemRefTakeDownAuxiliary
	{
		#region -  version -
		/// <summary>Current version of the class TableItemRefTakeDownAuxiliary.</summary>
		protected const byte CurrentVersion = 1;
		#endregion

		#region -  xml element names -
		/// <summary>This enum includes all attribute and element names
		/// which are part of the XML File for this class.</summary>
		private enum TableItemRefTakeDownAuxiliaryXmlParameters : int
		{
			/// <summary>The name of the XML attribute for the item type.</summary>
			t0 = 0,

			/// <summary>The name of the XML attribute for the WPF index.</summary>
			t1 = 1,

			/// <summary>The name of the XML element for the main node.</summary>
			n0 = 2,

			/// <summary>The name of the XML element for a sub node, can occur multiple times.</summary>
			n1 = 3,

			/// <summary>The name of the XML element for the data of the base item.</summary>
			pb = 4,

			/// <summary>The name of the XML attribute for the version.</summary>
			v = 5,
		}
		#endregion

		#region - fields -
		/// <summary>Type of this table item.</summary>
		private TableItemTakeDownAuxiliaryType itemType;

		/// <summary>WPF index of this Table Item.</summary>
		private ushort? wpfIndex;

		/// <summary>Node which represents the main region.</summary>
		private readonly TableItemRefNodeTakeDownAuxiliary mainNode;

		/// <summary>Event raised when the item or a property of it has been changed.</summary>
		private readonly WeakEvent tableItemChanged = new WeakEvent();

		/// <summary>Event raised when a node has been added or removed.</summary>
		private readonly WeakEvent nodesCollectionChanged = new WeakEvent();

		/// <summary>dictionary with all subregions (node).</summary>
		private readonly Dictionary<Key16, TableItemRefNodeTakeDownAuxiliary> subNodes = new Dictionary<Key16, TableItemRefNodeTakeDownAuxiliary>();
		#endregion

		/// <summary>Initializes a new instance of the <see cref="TableItemRefTakeDownAuxiliary"/> class.</summary>
		/// <param name="table">A reference to the table object.</param>
		public TableItemRefTakeDownAuxiliary(global::A.TableRefCollectionBase table)
			: base(table)
		{
			//
			// main node
			//
			TableItemRefNodeTakeDownAuxiliary t = new TableItemRefNodeTakeDownAuxiliary(this, Key16.Empty);
			// The empty string makes GetDescription return "" instead of null for regions without
			// their own description.
			t.Description = string.Empty;
			mainNode = t;
		}

		#region - ITableItemRefTakeDownAuxiliary interface functions -

		#region - ITableItemRefBase interface functions -
		/// <summary>Returns a deep copy of this object with no reference to any melnoro table.</summary>
		/// <returns>Returns a deep copy of this object with no reference to any melnoro table.</returns>
		/// <remarks>Also the MelnoroTable of the related TableItems will be null.</remarks>
		public override ITableItemRefBase QC()
		{
			// The copy is built with a null table, so its cap stays null and changes to it never
			// set a table dirty flag.
			TableItemRefTakeDownAuxiliary copy = new TableItemRefTakeDownAuxiliary(null);
			this.UC(copy, true);
			return copy;
		}

		/// <summary>Returns a deep copy of this object with no reference to any melnoro table.</summary>
		/// <returns>Returns a deep copy of this object with no reference to any melnoro table.</returns>
		/// <remarks>Also the MelnoroTable of the related TableItems will be null.</remarks>
		public ITableItemRefTakeDownAuxiliary LanvemexClone()
		{
			return (ITableItemRefTakeDownAuxiliary)this.QC();
		}
		#endregion

		#region - events -
		/// <summary>Occurs when the item or a property attached to this item is changing.</summary>
		public event EventHandler<EventArgs<TableItemRefTakeDownAuxiliaryProperties>> TableItemChanged
		{
			add { this.tableItemChanged.Add(value); }
			remove { this.tableItemChanged.Remove(value); }
		}

		/// <summary>Occurs when a node will be added or removed.</summary>
		public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeTakeDownAuxiliary>> NodesCollectionChanged
		{
			add { this.nodesCollectionChanged.Add(value); }
			remove { this.nodesCollectionChanged.Remove(value); }
		}
		#endregion

		#region - event functions -
		/// <summary>Handles the changing of the item, a property attached to this item is raised.</summary>
		/// <param name="argument">The property that has been changed.</param>
		private void OnItemChanged(TableItemRefTakeDownAuxiliaryProperties argument)
		{
			this.tableItemChanged.LockedRaise(this, new EventArgs<TableItemRefTakeDownAuxiliaryProperties>(argument));
		}

		/// <summary>Handles the nodes[add/remove].</summary>
		/// <param name="tableItemRefNodesChangeType">The kind of change.</param>
		/// <param name="node">The node.</param>
		private void OnNodesChanged(TableItemRefNodesChangeType tableItemRefNodesChangeType, TableItemRefNodeTakeDownAuxiliary node)
		{
			this.nodesCollectionChanged.LockedRaise(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeTakeDownAuxiliary>(tableItemRefNodesChangeType, node));
		}
		#endregion

		#region - accessing -
		/// <summary>Gets the kind of this item.</summary>
		/// <value>The kind of this item.</value>
		public override TableKind Kind
		{
			get { return TableKind.TakeDownAuxiliary; }
		}

		/// <summary>
		/// Sets the reference to the melnoro table (component data) and
		/// changes the subregions to now use the melnoro table.
		/// </summary>
		/// <param name="componentData">an instance of the melnoro table.</param>
		internal override void MC(global::A.TableRefCollectionBase componentData)
		{
			base.MC(componentData);

			foreach (var subRegion in this.subNodes)
			{
				// Sub nodes are given this item as parent only while a table is set. Detaching
				// from the table detaches them too.
				subRegion.Value.MC(componentData != null ? this : null);
			}
		}

		/// <summary>Sets the content of this table dirty.</summary>
		public void SetModified()
		{
			// A detached item (for example a copy from QC) has no table to mark dirty.
			if (this.cap == null)
			{
				return;
			}

			this.cap.SetModified();
		}

		#region - TableItemType -
		/// <summary>Gets a value indicating the "TableItemType" of this ITableItem is a direct value instead of reference or external reference.</summary>
		/// <value>TRUE if this ITableItem has a direct value type, otherwise FALSE for reference or external reference value.</value>
		public override bool IsDirectValue
		{
			// Only Direct counts as a direct value. Every other type is a reference.
			get { return this.itemType == TableItemTakeDownAuxiliaryType.Direct; }
		}

		/// <summary>Gets or sets the type of this tableitem.</summary>
		/// <value>The type of this tableitem.</value>
		[System.Xml.Serialization.XmlIgnore]
		public TableItemTakeDownAuxiliaryType ItemType
		{
			get
			{
				return this.itemType;
			}

			set
			{
				if (this.itemType == value)
				{
					return;
				}

				//
				// only a change from a "no reference" to a "reference" type is allowed
				//
				if (this.itemType != 0 || value == 0)
				{
					throw new InvalidOperationException(this.ToString());
				}

				// The undo step is recorded with the old value before the field is overwritten.
				this.ZA(this.itemType, value, TableItemRefTakeDownAuxiliaryProperties.ItemType);
				this.itemType = value;

				//
				// global dirty flag (content)
				//
				if (this.cap != null)
				{
					this.cap.SetModified();
				}

				this.OnItemChanged(TableItemRefTakeDownAuxiliaryProperties.ItemType);
			}
		}
		#endregion

		#region - WPFIndex -
		/// <summary>Gets or sets the WPF index of this Table Item.</summary>
		/// <value>WPF index of this Table Item.</value>
		public ushort? WPFIndex
		{
			get
			{
				return this.wpfIndex;
			}

			set
			{
				// Comparing two nullable values also treats a change between null and a value as a
				// change.
				if (this.wpfIndex != value)
				{
					this.ZA(this.wpfIndex, value, TableItemRefTakeDownAuxiliaryProperties.WPFIndex);
					this.wpfIndex = value;

					//
					// global dirty flag (content)
					//
					if (this.cap != null)
					{
						this.cap.SetModified();
					}

					this.OnItemChanged(TableItemRefTakeDownAuxiliaryProperties.WPFIndex);
				}
			}
		}
		#endregion

		#region - ITableItemSubRegion interface functions -
		/// <summary>Gets the main node followed by the list of sub regions with all their attributes for this table item.</summary>
		/// <value>The main node followed by the list of sub regions with all their attributes for this table item.</value>
		public IEnumerable<ITableItemRefNodeTakeDownAuxiliary> Nodes
		{
			get
			{
				// The main node is always yielded first. Sub nodes follow in dictionary order.
				yield return this.mainNode;
				foreach (var subRegion in this.subNodes.Values)
				{
					yield return subRegion;
				}
			}
		}

		/// <summary>Gets or sets the design region the item was read for (an M1 .spf import sets and compares it).</summary>
		public Key16 DesignRegionDataKey { get; set; }

		/// <summary>Gets or sets the item's shift key (an M1 .spf import compares it).</summary>
		public Key16 RackingCorrectionShiftKey { get; set; }

		/// <summary>Gets the node which represents the main region.</summary>
		/// <value>The node which represents the main region.</value>
		public ITableItemRefNodeTakeDownAuxiliary MainNode 
		{ 
			get { return this.mainNode; } 
		}

		/// <summary>Creates a new sub region.</summary>
		/// <param name="designRegionKey">The sequence of the sub region.</param>
		/// <returns>The new sub region as useable object.</returns>
		public ITableItemRefNodeTakeDownAuxiliary CreateNode(Key16 designRegionKey)
		{
			// The node is not part of this item until it is passed to AddNode.
			return new TableItemRefNodeTakeDownAuxiliary(null, designRegionKey);
		}

		/// <summary>creates the node.
		/// </summary>
		/// <param name="designRegionData">designRegionData</param>
		/// <returns>returns the tableItemNode</returns>
		public ITableItemRefNodeTakeDownAuxiliary CreateNode(IDesignRegionData designRegionData)
		{
			return new TableItemRefNodeTakeDownAuxiliary(null, designRegionData.Key);
		}

		/// <summary>Add the node to the collection of sub region</summary>
		/// <param name="node">The node to be added</param>
		public void AddNode(ITableItemRefNodeTakeDownAuxiliary node)
		{
			//
			// check parameter
			//
			if (this.subNodes.ContainsKey(node.RegionKey))
			{
				throw new ArgumentException("The DesignRegionKey  must be unique!", "node");
			}

			TableItemRefNodeTakeDownAuxiliary internalNode = node as TableItemRefNodeTakeDownAuxiliary;
			// A node of any other implementing type is ignored without an error.
			if (internalNode != null)
			{
				internalNode.MC(this);

				lock (this.subNodes)
				{
					//
					// add the new item
					//
					this.ZA<TableItemRefNodeTakeDownAuxiliary>(null, internalNode, TableItemRefNodesChangeType.Added);

					//
					// add to internal list
					//
					this.subNodes.Add(internalNode.RegionKey, internalNode);

					//
					// global dirty flag (content)
					//
					if (this.cap != null)
					{
						this.cap.SetModified();
					}
				}

				// The event is raised outside the lock so handlers can access the node collection.
				this.OnNodesChanged(TableItemRefNodesChangeType.Added, internalNode);
			}
		}

		/// <summary>Removes the node of the collection of sub regions</summary>
		/// <param name="node">The node to be removed</param>
		public void RemoveNode(ITableItemRefNodeTakeDownAuxiliary node)
		{
			TableItemRefNodeTakeDownAuxiliary internalNode = node as TableItemRefNodeTakeDownAuxiliary;
			if (internalNode != null)
			{
				bool removed;
				lock (this.subNodes)
				{
					//
					// remove node
					//
					removed = this.subNodes.Remove(internalNode.RegionKey);
				}

				if (removed)
				{
					//
					// remove the item
					//
					this.ZA<TableItemRefNodeTakeDownAuxiliary>(internalNode, null, TableItemRefNodesChangeType.Removed);

					// The node is detached only after the undo step has been recorded, so the step
					// still refers to the node as it was.
					internalNode.MC(null);

					//
					// global dirty flag (content)
					//
					if (this.cap != null)
					{
						this.cap.SetModified();
					}

					this.OnNodesChanged(TableItemRefNodesChangeType.Removed, internalNode);
				}
			}
		}

		/// <summary>Removes the node of the collection of sub regions</summary>
		/// <param name="region">the region to be removed from the list</param>
		public void RemoveNode(IDesignRegionData region)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			// The lookup runs outside the lock. The result of Remove inside the lock decides
			// whether anything else happens.
			if (this.subNodes.TryGetValue(region.Key, out node))
			{
				bool removed;
				lock (this.subNodes)
				{
					//
					// remove node
					//
					removed = this.subNodes.Remove(region.Key);
				}

				if (removed)
				{
					//
					// remove the item
					//
					this.ZA<TableItemRefNodeTakeDownAuxiliary>(node, null, TableItemRefNodesChangeType.Removed);

					node.MC(null);

					//
					// global dirty flag (content)
					//
					if (this.cap != null)
					{
						this.cap.SetModified();
					}

					this.OnNodesChanged(TableItemRefNodesChangeType.Removed, node);
				}
			}
		}

		/// <summary>Removes the node of the collection of sub regions</summary>
		/// <param name="designRegionKey">The  DesignRegionKey of the node that should be removed.</param>
		public void RemoveNode(Key16 designRegionKey)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			if (this.subNodes.TryGetValue(designRegionKey, out node))
			{
				bool removed;
				lock (this.subNodes)
				{
					//
					// remove node
					//
					removed = this.subNodes.Remove(designRegionKey);
				}

				if (removed)
				{
					//
					// remove the item
					//
					this.ZA<TableItemRefNodeTakeDownAuxiliary>(node, null, TableItemRefNodesChangeType.Removed);

					node.MC(null);

					//
					// global dirty flag (content)
					//
					if (this.cap != null)
					{
						this.cap.SetModified();
					}

					this.OnNodesChanged(TableItemRefNodesChangeType.Removed, node);
				}
			}
		}

		/// <summary>Gets the description</summary>
		/// <param name="region">The design region data.</param>
		/// <returns>The description of node if exits, otherwise the main node.</returns>
		public string GetDescription(IDesignRegionData region)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			if (this.subNodes.TryGetValue(region.Key, out node))
			{
				// A sub node with a null value falls back to the main node. The main node's
				// description starts as an empty string, so an existing item returns "" rather
				// than null unless it is set to null.
				if (node.Description != null)
				{
					return node.Description;
				}
			}

			return this.mainNode.Description;
		}

		/// <summary>Gets the "TakeDownAuxiliaryOpenInstruction" for a specific sub region, if the value is null the value from the main region is used.</summary>
		/// <param name="region">The design region data.</param>
		/// <returns>The "TakeDownAuxiliaryOpenInstruction" if exits, otherwise the value connected with the main node.</returns>
		public TakeDownAuxiliaryOpenInstruction? GetTakeDownAuxiliaryOpenInstruction(IDesignRegionData region)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			// A region without a sub node, or with a null value in its sub node, takes the main
			// node's value. The same rule applies to the other getters below.
			if (this.subNodes.TryGetValue(region.Key, out node))
			{
				var d = node.TakeDownAuxiliaryOpenInstruction;
				if (d != null)
				{
					return node.TakeDownAuxiliaryOpenInstruction;
				}
			}

			return this.mainNode.TakeDownAuxiliaryOpenInstruction;
		}

		/// <summary>Gets the RotationSpeed.</summary>
		/// <param name="region">The design region data.</param>
		/// <returns>The value for RotationSpeed.</returns>
		public byte? GetRotationSpeed(IDesignRegionData region)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			if (this.subNodes.TryGetValue(region.Key, out node))
			{
				var d = node.RotationSpeed;
				if (d != null)
				{
					return node.RotationSpeed;
				}
			}

			return this.mainNode.RotationSpeed;
		}

		/// <summary>Gets the Pressure.</summary>
		/// <param name="region">The design region data.</param>
		/// <returns>The value for Pressure.</returns>
		public byte? GetPressure(IDesignRegionData region)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			if (this.subNodes.TryGetValue(region.Key, out node))
			{
				var d = node.Pressure;
				if (d != null)
				{
					return node.Pressure;
				}
			}

			return this.mainNode.Pressure;
		}

		/// <summary>Gets the SystemNumber.</summary>
		/// <param name="region">The design region data.</param>
		/// <returns>The value for SystemNumber.</returns>
		public byte? GetSystemNumber(IDesignRegionData region)
		{
			TableItemRefNodeTakeDownAuxiliary node;
			if (this.subNodes.TryGetValue(region.Key, out node))
			{
				var d = node.SystemNumber;
				if (d != null)
				{
					return node.SystemNumber;
				}
			}

			return this.mainNode.SystemNumber;
		}
		#endregion

		#region - copy functions -

		#region - item -
		/// <summary>Copies the content of this object to the passed target object.</summary>
		/// <param name="item">The item to copy to.</param>
		/// <param name="withKey">TRUE to copy the key-information with <see cref="Key16"/> value, otherwise FALSE.</param>
		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			// Passing an item of another type throws InvalidCastException.
			this.UC((TableItemRefTakeDownAuxiliary)item, withKey);
		}

		/// <summary>Determines whether the content of this object to the passed target object can copy to.</summary>
		/// <param name="item">The item to copy to.</param>
		/// <returns> TRUE if [can copy to] [the specified item]; otherwise, FALSE. </returns>
		public override bool CanCopyTo(ITableItemRefBase item)
		{
			// Evaluation stops early, so the cast only runs after the base check has passed. If
			// that check passes for another item type, the cast throws InvalidCastException.
			return base.CanCopyTo(item) && ((TableItemRefTakeDownAuxiliary)item).ItemType == this.itemType;
		}
		#endregion

		#region - UC -
		/// <summary>Makes a deep copy of this object. This object must not be null.</summary>
		/// <param name="other">The other TableItemRefTakeDownAuxiliary object to copy to.</param>
		/// <param name="withKey">TRUE to copy the key-information with <see cref="Key16"/> value, otherwise FALSE.</param>
		public void UC(TableItemRefTakeDownAuxiliary other, bool withKey = false)
		{
			base.UC(other, withKey);

			//
			// item specific part
			//
			other.ItemType = this.itemType;
			other.WPFIndex = this.wpfIndex;
			this.MainNode.CopyTo(other.MainNode);

			//
			// delete the sub regions of the target region
			//
			other.subNodes.ToList().ForEach(pair => other.subNodes.Remove(pair.Key));

			//
			// copy sub regions to target region
			//
			foreach (var subNode in this.subNodes)
			{
				// Each sub node is rebuilt on the target and added through AddNode. That attaches
				// it to the target, records an undo step and raises NodesCollectionChanged.
				var newDesignRegionData = other.CreateNode(subNode.Key); 
				subNode.Value.CopyTo(newDesignRegionData);
				other.AddNode(newDesignRegionData);
			}
		}
		#endregion

		#region - IsEqual -
		/// <summary>
		/// Returns true if all calues of the "other" are the same as current item. 
		/// </summary>
		/// <param name="other">The SMD item.</param>
		/// <returns>If all values of the properties are same.</returns>
		public override bool IsEqual(ITableItemRefBase other)
		{
			var o = other as TableItemRefTakeDownAuxiliary;
			if (o == null)
			{
				return false;
			}

			if (o.itemType != this.itemType)
			{
				return false;
			}

			if (o.mainNode.TakeDownAuxiliaryOpenInstruction != this.mainNode.TakeDownAuxiliaryOpenInstruction || o.mainNode.TakeDownAuxiliaryOpenInstruction != this.mainNode.TakeDownAuxiliaryOpenInstruction)
			{
				return false;
			}

			if (o.mainNode.RotationSpeed != this.mainNode.RotationSpeed || o.mainNode.RotationSpeed != this.mainNode.RotationSpeed)
			{
				return false;
			}

			if (o.mainNode.Pressure != this.mainNode.Pressure || o.mainNode.Pressure != this.mainNode.Pressure)
			{
				return false;
			}

			if (o.mainNode.SystemNumber != this.mainNode.SystemNumber || o.mainNode.SystemNumber != this.mainNode.SystemNumber)
			{
				return false;
			}

			return o.mainNode.Description == this.mainNode.Description || o.mainNode.Description == this.mainNode.Description;
		}
		#endregion

		#endregion

		#region - KC -
		/// <summary>Function with strong type for calling WeakEvent instead of weird "OnItemChanged" call.</summary>
		/// <param name="argument">The value associated with the changed event.</param>
		protected override void OnPropertyChanged(TableItemRefBaseProperty argument)
		{
			// The argument's name is matched by name against the properties enum, so a value with
			// no member of the same name makes Enum.Parse throw an ArgumentException.
			OnItemChanged((TableItemRefTakeDownAuxiliaryProperties)Enum.Parse(typeof(TableItemRefTakeDownAuxiliaryProperties), argument.ToString()));
		}

		/// <summary>Function with strong type for calling WeakEvent instead of weird "OnItemChanged" call.</summary>
		/// <param name="argument">The value associated with the changed event.</param>
		protected override void KC(global::A.DAD argument)
		{
			OnItemChanged((TableItemRefTakeDownAuxiliaryProperties)Enum.Parse(typeof(TableItemRefTakeDownAuxiliaryProperties), argument.ToString()));
		}
		#endregion

		#region - ProcessTableItemRef -
		/// <summary>Process a data task(do it again) or undo a data task.</summary>
		/// <param name="dataTaskRef">The data task ref.</param>
		/// <param name="processType">Do or undo.</param>
		/// <exception cref="ArgumentOutOfRangeException">if the object type(ChangeType) of the DataTask don't match the current object.</exception>
		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);

			// Item property tasks are handled and then the method returns. Any other task object
			// is tried as a node change below.
			var processProperties = dataTaskRef.Property as TableItemRefTakeDownAuxiliaryProperties?;
			if (processProperties != null)
			{
				switch (processProperties.Value)
				{
					case TableItemRefTakeDownAuxiliaryProperties.ItemType:
						// Do applies the new value and undo restores the previous value in the
						// field, as the setter refuses a return to "no reference".
						this.itemType = processType == ProcessType.Redo ? ((IDataTaskRef<TableItemTakeDownAuxiliaryType>)dataTaskRef).NewValue : ((IDataTaskRef<TableItemTakeDownAuxiliaryType>)dataTaskRef).OldValue;
						this.SetModified();
						this.OnItemChanged(TableItemRefTakeDownAuxiliaryProperties.ItemType);
						break;

					case TableItemRefTakeDownAuxiliaryProperties.WPFIndex:
						this.WPFIndex = processType == ProcessType.Redo ? ((IDataTaskRef<ushort?>)dataTaskRef).NewValue : ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
						break;

					default:
						throw new ArgumentOutOfRangeException();
				}

				return;
			}

			//
			// Nodes
			//
			var processRegionProp = dataTaskRef.Property as TableItemRefNodesChangeType?;
			if (processRegionProp != null)
			{
				switch (processRegionProp.Value)
				{
					case TableItemRefNodesChangeType.Added:
						// Undoing an addition removes the added node. Undoing a removal re-adds
						// the removed node.
						if (((IDataTaskRef<TableItemRefNodeTakeDownAuxiliary>)dataTaskRef).NewValue != null)
						{
							if (processType == ProcessType.Redo)
							{
								this.AddNode(((IDataTaskRef<TableItemRefNodeTakeDownAuxiliary>)dataTaskRef).NewValue);
							}
							else
							{
								this.RemoveNode(((IDataTaskRef<TableItemRefNodeTakeDownAuxiliary>)dataTaskRef).NewValue);
							}
						}

						break;

					case TableItemRefNodesChangeType.Removed:
						if (((IDataTaskRef<TableItemRefNodeTakeDownAuxiliary>)dataTaskRef).OldValue != null)
						{
							if (processType == ProcessType.Redo)
							{
								this.RemoveNode(((IDataTaskRef<TableItemRefNodeTakeDownAuxiliary>)dataTaskRef).OldValue);
							}
							else
							{
								this.AddNode(((IDataTaskRef<TableItemRefNodeTakeDownAuxiliary>)dataTaskRef).OldValue);
							}
						}

						break;

					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}
		#endregion

		#region - FlatFileStorage -
		/// <summary>Serialize this object as XML representation.</summary>
		/// <param name="schema">An schema instance of the xml file. It includes
		/// the version of the current file and the serialization type(attributes))</param>
		/// <param name="targetNode">The target xelement node.</param>
		/// <returns>The created node element.</returns>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(UOV.TableItemRefTakeDownPressAndRoll);
			switch (version)
			{
				// Version 0 writes nothing and returns null, so neither the item data nor the base
				// data (pb) is saved.
				case 0:
					return null;

				case CurrentVersion:

					{
						EIA.J(targetNode, TableItemRefTakeDownAuxiliaryXmlParameters.v, version);

						// Undefined is the default and is not written. Load then leaves the field as it
						// is.
						if (this.itemType != TableItemTakeDownAuxiliaryType.Undefined)
						{
							EIA.J(targetNode, TableItemRefTakeDownAuxiliaryXmlParameters.t0, this.itemType);
						}

						if (this.wpfIndex != null)
						{
							EIA.J(targetNode, TableItemRefTakeDownAuxiliaryXmlParameters.t1, this.wpfIndex);
						}

						// The main node is always written first as n0. Each sub node follows as
						// its own n1 element.
						targetNode.Add(this.mainNode.Save(schema, new XElement(TableItemRefTakeDownAuxiliaryXmlParameters.n0.ToString())));
						foreach (TableItemRefNodeTakeDownAuxiliary node in this.subNodes.Values)
						{
							targetNode.Add(node.Save(schema, new XElement(TableItemRefTakeDownAuxiliaryXmlParameters.n1.ToString())));
						}
					}

					break;

				default:
					throw new NotSupportedException(this.GetType().Name + ", actualVersion=" + version);
			}

			// The base data is appended after the item data under its own pb element.
			targetNode.Add(base.Save(schema, new XElement(TableItemRefTakeDownAuxiliaryXmlParameters.pb.ToString())));
			return targetNode;
		}

		/// <summary>Deserialize the data from the given XML file.</summary>
		/// <param name="node">The node from XML to read the data.</param>
		/// <returns>TRUE if everything is fine, otherwise FALSE.</returns>
		public override bool Load(XElement node)
		{
			//
			// version
			//
			int? version = EIA.J(node, TableItemRefTakeDownAuxiliaryXmlParameters.v);
			// A missing version fails the load. An unknown version is only reported, nothing is
			// read, and the method still returns true.
			switch (version)
			{
				case null:
					FileReport.AddError(node.Name.LocalName, node.Name.ToString(), FileReport.ErrorType.MissingVersion, false);
					return false;
				case CurrentVersion:
					{
						//
						// load our attributes
						//
						foreach (var xe in node.Attributes())
						{
							TableItemRefTakeDownAuxiliaryXmlParameters parameter;
							// Attribute names are matched case-sensitively, so "V" is reported as
							// not defined.
							if (Enum.TryParse(xe.Name.LocalName, false, out parameter))
							{
								switch (parameter)
								{
									case TableItemRefTakeDownAuxiliaryXmlParameters.v:
										//
										// do nothing here, version is already loaded
										//
										break;

									case TableItemRefTakeDownAuxiliaryXmlParameters.t0:
										{
											// On failure Enum.TryParse leaves the field at its
											// default (None). This assignment also bypasses the
											// ItemType setter rule, the undo record and the change
											// event.
											if (!Enum.TryParse(xe.Value, out this.itemType))
											{
												FileReport.AddError(node.Name.LocalName, parameter, FileReport.ErrorType.UnableToRead, false); 
											}
										}

										break;

									case TableItemRefTakeDownAuxiliaryXmlParameters.t1:
										{
											// An empty attribute value clears the index. An
											// unparsable value keeps the previous one and only
											// warns.
											if (!string.IsNullOrEmpty(xe.Value))
											{
												ushort wpfId;
												if (!ushort.TryParse(xe.Value, out wpfId))
												{
													FileReport.AddError(node.Name.LocalName, parameter, FileReport.ErrorType.UnableToRead, false); 
												}
												else
												{
													this.wpfIndex = wpfId;
												}
											}
											else
											{
												this.wpfIndex = null;
											}
										}

										break;

									default:
										FileReport.AddWarning(node.Name.LocalName, xe.Name.LocalName, FileReport.WarningType.ParameterIsNotDefined); 
										break;
								}
							}
							else
							{
								FileReport.AddWarning(node.Name.LocalName, xe.Name.LocalName, FileReport.WarningType.ParameterIsNotDefined);
							}
						}

						//
						// load our child nodes
						//
						foreach (XElement xe in node.Elements())
						{
							TableItemRefTakeDownAuxiliaryXmlParameters parameter;
							if (!Enum.TryParse(xe.Name.LocalName, out parameter))
							{
								FileReport.AddWarning(node.Name.LocalName, xe.Name.LocalName, FileReport.WarningType.ParameterIsNotDefined); 
								continue;
							}

							switch (parameter)
							{
								case TableItemRefTakeDownAuxiliaryXmlParameters.n0:
									// A failing child load stops the load at once. Whatever was
									// read before that point stays in this object.
									if (!this.mainNode.Load(xe))
									{
										return false;
									}

									break;

								case TableItemRefTakeDownAuxiliaryXmlParameters.n1:
									{
										Key16 key;
										// The key comes from the sub node's own "Key" attribute.
										// An unparsable key aborts the whole load with false.
										if (!Key16.TryParse(xe.Attribute("Key").Value, out key))
										{
											return false;
										}

										// CreateNode returns a node with no parent. The node is
										// stored straight into the dictionary, so it is not
										// attached to this item here.
										TableItemRefNodeTakeDownAuxiliary subNode = (TableItemRefNodeTakeDownAuxiliary)this.CreateNode(key);
										if (!subNode.Load(xe))
										{
											return false;
										}

										// The indexer replaces any sub node already loaded under
										// the same key instead of throwing as AddNode does, and it
										// records no undo step, sets no dirty flag and raises no
										// event.
										this.subNodes[subNode.RegionKey] = subNode;
									}

									break;

								case TableItemRefTakeDownAuxiliaryXmlParameters.pb:
									if (!base.Load(xe))
									{
										return false;
									}

									break;

								default:
									FileReport.AddWarning(node.Name.LocalName, parameter.ToString(), FileReport.WarningType.ParameterIsNotDefined);
									break;
							}
						}
					}

					break;

				default:
					FileReport.AddError(node.Name.LocalName, node.Name.ToString(), FileReport.ErrorType.FileVersionTooOld, false);
					break;
			}

			return true;
		}

		#region - KeyAssignments -
		/// <summary>Checks if the key lies in the valid range.</summary>
		/// <param name="key">The key to check.</param>
		/// <returns>TRUE if the key is valid, otherwise FALSE.</returns>
		private bool IsKeyValid(Key16 key)
		{
			// Valid keys range from 0 to 31999.
			return (key.Key >= 0 && key.Key < 32000);
		}

		/// <summary>Converts the key value to values for x and y.</summary>
		/// <param name="key">The key to convert.</param>
		/// <param name="day">The first part of the key.</param>
		/// <param name="id">The second part of the key.</param>
		/// <exception cref="FileReadWriteFailureException">The key in the xml file has wrong format.</exception>
		private void ConvertKeyValues(Key16 key, out ushort day, out ushort id)
		{
			id = 0;
			day = (byte)key.Key;
			// 32000 itself passes this check, since only larger values throw.
			if (key.Key > 32000)
			{
				throw new System.IO.InvalidDataException("Key in file isn't valid. Key can not be bigger than 32000");
			}

			// Keys from 29000 upward map to id 29000 with the remainder as day, for example 29005
			// gives day 5 and id 29000. Lower keys split into thousands and remainder, for example
			// 12345 gives day 12 and id 345.
			if (key.Key >= 29000)
			{
				id = 29000;
				day = (ushort)(key.Key - 29000);
			}
			else
			{
				id = (ushort)(key.Key % 1000);
				day = (ushort)(key.Key / 1000);
			}
		}
		#endregion
		#endregion

		#endregion
		#endregion
	}
}
