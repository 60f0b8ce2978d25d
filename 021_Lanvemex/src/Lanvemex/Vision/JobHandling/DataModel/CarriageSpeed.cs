/*
 * Holds one carriage speed table entry: a main node that gives the fallback speed and description,
 * plus a dictionary of per-region nodes keyed by design region key that override it. Lookups such
 * as GetSpeed try the region's node first and then fall back to the main node. The setters and
 * node methods change state, pass the old and new value to ZA, mark the collection in cap modified
 * when one is set, and then raise TableItemChanged or NodesCollectionChanged. Process replays such
 * changes forward or backward. Load reads two XML schema versions and turns legacy version 1 keys
 * into an item type and index, while Save writes only version 2.
 */
namespace Lanvemex.Vision.JobHandling.DataModel
{
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.State;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Xml.Linq;
	using Lanvemex.Vision.Metric.Figures;

	internal sealed class CarriageSpeed : global::A.SVD, ITableItemRefCarriageSpeed
	{
		/// <summary>
		/// Schema versions: 0 makes Save return null without writing anything, 1 is the legacy
		/// attribute layout that only Load still reads, and 2 is the node layout that Save writes.
		/// </summary>
		const int VersionNotStored = 0;
		const int Version1 = 1;
		const int Version2 = 2;
		const ushort DefaultSpeed = 0;

		/// <summary>
		/// Fallback node with the default region key. It is never stored in nodes, yet Nodes always
		/// yields it first, and GetSpeed and GetDescription fall back to it.
		/// </summary>
		readonly TableItemRefNodeCarriageSpeed mainNode;
		TableItemCarriageSpeedType itemType;
		ushort? msecIndex;
		readonly WeakEvent tableItemChanged = new WeakEvent();
		readonly WeakEvent nodesChanged = new WeakEvent();
		/// <summary>
		/// Region-specific overrides with at most one node per region key, which AddNode enforces
		/// by throwing.
		/// </summary>
		readonly Dictionary<Key16, TableItemRefNodeCarriageSpeed> nodes = new Dictionary<Key16, TableItemRefNodeCarriageSpeed>();

		public CarriageSpeed(global::A.TableRefCollectionBase pattern)
			: base(pattern)
		{
			// The main node starts with speed 0 and an empty description, so GetSpeed has a
			// fallback value before anything is loaded.
			TableItemRefNodeCarriageSpeed item = new TableItemRefNodeCarriageSpeed(this, default(Key16));
			item.Speed = DefaultSpeed;
			item.Description = string.Empty;
			this.mainNode = item;
		}

		/// <summary>
		/// Builds a clone with no owning collection and copies everything into it, key included.
		/// The clone's region nodes are rebuilt through AddNode, so they get the clone as owner.
		/// </summary>
		public override ITableItemRefBase QC()
		{
			CarriageSpeed item = new CarriageSpeed(null);
			this.CopyTo(item, true);
			return item;
		}

		public ITableItemRefCarriageSpeed LanvemexClone()
		{
			return (ITableItemRefCarriageSpeed)this.QC();
		}

		#region ITableItemRefCarriageSpeed Members

		public event EventHandler<EventArgs<TableItemRefCarriageSpeedProperties>> TableItemChanged
		{
			add { this.tableItemChanged.Add(value); }
			remove { this.tableItemChanged.Remove(value); }
		}

		public event EventHandler<EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeCarriageSpeed>> NodesCollectionChanged
		{
			add { this.nodesChanged.Add(value); }
			remove { this.nodesChanged.Remove(value); }
		}

		public override TableKind Kind
		{
			get { return TableKind.CarriageSpeed; }
		}

		/// <summary>
		/// Reassigns the owner of every region node: this entry when a collection is given, null
		/// when it is not. The main node is not touched here and keeps this entry as owner from
		/// construction.
		/// </summary>
		internal override void MC(global::A.TableRefCollectionBase pattern)
		{
			base.MC(pattern);
			foreach (KeyValuePair<Key16, TableItemRefNodeCarriageSpeed> pair in this.nodes)
			{
				TableItemRefNodeCarriageSpeed node = pair.Value;
				CarriageSpeed owner;
				if (pattern == null)
					owner = null;
				else
					owner = this;
				node.UpdateOwner(owner);
			}
		}

		/// <summary>
		/// Does nothing while cap is null.
		/// </summary>
		public void SetModified()
		{
			var pattern = this.cap;
			if (pattern == null)
				return;
			pattern.SetModified();
		}

		#endregion

		#region ITableItemRefCarriageSpeed direct value

		public override bool IsDirectValue
		{
			get { return this.itemType == TableItemCarriageSpeedType.Direct; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public TableItemCarriageSpeedType ItemType
		{
			get { return this.itemType; }
			set
			{
				// The type can be set only once, from Undefined to a defined value. For example,
				// Undefined to Direct succeeds, while Direct to Index or any value back to
				// Undefined throws. Assigning the current value returns early and does nothing.
				if (this.itemType == value)
					return;
				if (this.itemType != TableItemCarriageSpeedType.Undefined || value == TableItemCarriageSpeedType.Undefined)
					throw Error.InvalidOperation(this.GetType().Name);
				this.ZA<TableItemCarriageSpeedType>(this.itemType, value, TableItemRefCarriageSpeedProperties.ItemType);
				this.itemType = value;
				var pattern = this.cap;
				if (pattern != null)
					pattern.SetModified();
				this.OnTableItemChanged(TableItemRefCarriageSpeedProperties.IsDirectValue);
			}
		}

		public ushort? MsecIndex
		{
			get { return this.msecIndex; }
			set
			{
				// Unlike ItemType, the index may change any number of times and may go back to
				// null. Equal values, null included, return early.
				if (this.msecIndex == value)
					return;
				this.ZA<ushort?>(this.msecIndex, value, TableItemRefCarriageSpeedProperties.MsecIndex);
				this.msecIndex = value;
				var pattern = this.cap;
				if (pattern != null)
					pattern.SetModified();
				this.OnTableItemChanged(TableItemRefCarriageSpeedProperties.IsDirectValue);
			}
		}

		#endregion

		public IEnumerable<ITableItemRefNodeCarriageSpeed> Nodes
		{
			get
			{
				// The main node comes first, then the region nodes in dictionary order. The
				// sequence is rebuilt on each enumeration, so nodes added in between appear on the
				// next pass.
				yield return this.mainNode;
				foreach (TableItemRefNodeCarriageSpeed node in this.nodes.Values)
					yield return node;
			}
		}

		public ITableItemRefNodeCarriageSpeed MainNode
		{
			get { return this.mainNode; }
		}

		/// <summary>
		/// Creates a node with no owner. It stays outside this entry until it is passed to AddNode,
		/// which sets the owner.
		/// </summary>
		public ITableItemRefNodeCarriageSpeed CreateNode(Key16 designRegionKey)
		{
			return new TableItemRefNodeCarriageSpeed(null, designRegionKey);
		}

		public ITableItemRefNodeCarriageSpeed CreateNode(IDesignRegionData designRegionData)
		{
			return new TableItemRefNodeCarriageSpeed(null, designRegionData.Key);
		}

		public void AddNode(ITableItemRefNodeCarriageSpeed node)
		{
			// A duplicate region key throws before anything changes. A node from another
			// implementation of the interface passes this check but is then ignored without error.
			if (this.nodes.ContainsKey(node.RegionKey))
				throw Error.Argument("node", ExceptionMessages.TableItemAllreadyExist);
			TableItemRefNodeCarriageSpeed speedNode = node as TableItemRefNodeCarriageSpeed;
			if (speedNode == null)
				return;
			// The owner is set before the node is stored in the dictionary and before listeners
			// hear of it.
			speedNode.UpdateOwner(this);
			lock (this.nodes)
			{
				this.ZA<TableItemRefNodeCarriageSpeed>(null, speedNode, TableItemRefNodesChangeType.Added);
				this.nodes[speedNode.RegionKey] = speedNode;
				var pattern = this.cap;
				if (pattern != null)
					pattern.SetModified();
			}
			// The event is raised outside the lock, so handlers run without holding it.
			this.OnNodesChanged(TableItemRefNodesChangeType.Added, speedNode);
		}

		public void RemoveNode(ITableItemRefNodeCarriageSpeed node)
		{
			// Removal is by the argument's region key, so whatever node is stored under that key
			// leaves the dictionary, while the owner reset and the events use the argument. An
			// unknown key or a foreign node type changes nothing and raises no event.
			TableItemRefNodeCarriageSpeed speedNode = node as TableItemRefNodeCarriageSpeed;
			if (speedNode != null)
			{
				bool flag;
				lock (this.nodes)
				{
					flag = this.nodes.Remove(speedNode.RegionKey);
				}
				if (flag)
				{
					this.ZA<TableItemRefNodeCarriageSpeed>(speedNode, null, TableItemRefNodesChangeType.Removed);
					speedNode.UpdateOwner(null);
					var pattern = this.cap;
					if (pattern != null)
						pattern.SetModified();
					this.OnNodesChanged(TableItemRefNodesChangeType.Removed, speedNode);
				}
			}
		}

		public void RemoveNode(IDesignRegionData region)
		{
			TableItemRefNodeCarriageSpeed speedNode;
			// The stored node is looked up first, so the owner reset and the event use the
			// instance that was actually held. A region with no node returns quietly.
			if (this.nodes.TryGetValue(region.Key, out speedNode))
			{
				bool flag;
				lock (this.nodes)
				{
					flag = this.nodes.Remove(region.Key);
				}
				if (flag)
				{
					this.ZA<TableItemRefNodeCarriageSpeed>(speedNode, null, TableItemRefNodesChangeType.Removed);
					speedNode.UpdateOwner(null);
					var pattern = this.cap;
					if (pattern != null)
						pattern.SetModified();
					this.OnNodesChanged(TableItemRefNodesChangeType.Removed, speedNode);
				}
			}
		}

		public void RemoveNode(Key16 designRegionKey)
		{
			TableItemRefNodeCarriageSpeed speedNode;
			if (this.nodes.TryGetValue(designRegionKey, out speedNode))
			{
				bool flag;
				lock (this.nodes)
				{
					flag = this.nodes.Remove(designRegionKey);
				}
				if (flag)
				{
					this.ZA<TableItemRefNodeCarriageSpeed>(speedNode, null, TableItemRefNodesChangeType.Removed);
					speedNode.UpdateOwner(null);
					var pattern = this.cap;
					if (pattern != null)
						pattern.SetModified();
					this.OnNodesChanged(TableItemRefNodesChangeType.Removed, speedNode);
				}
			}
		}

		/// <summary>
		/// A region node overrides the description only when its own description is non-null.
		/// Otherwise the main node's text is returned, which the constructor and version 1 Load set
		/// to empty when it is missing.
		/// </summary>
		public string GetDescription(IDesignRegionData region)
		{
			TableItemRefNodeCarriageSpeed speedNode;
			if (this.nodes.TryGetValue(region.Key, out speedNode) && speedNode.Description != null)
				return speedNode.Description;
			return this.mainNode.Description;
		}

		/// <summary>
		/// Speed uses the same fallback. A region node with speed 25 wins over a main speed of 0, a
		/// region node with no speed falls through to the main node, and the method throws only
		/// when both lack a value.
		/// </summary>
		public ushort GetSpeed(IDesignRegionData region)
		{
			TableItemRefNodeCarriageSpeed speedNode;
			if (this.nodes.TryGetValue(region.Key, out speedNode) && speedNode.Speed.HasValue)
				return speedNode.Speed.Value;
			if (this.mainNode.Speed.HasValue)
				return this.mainNode.Speed.Value;
			throw Error.InvalidOperation(this.GetType().Name, ExceptionMessages.InvalidTableEntry);
		}

		#region ITableItemRefBase Members

		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			this.CopyTo((CarriageSpeed)item, withKey);
		}

		/// <summary>
		/// Copying requires equal item types, because CopyTo assigns ItemType through its setter,
		/// which throws when the target already holds a different defined type.
		/// </summary>
		public override bool CanCopyTo(ITableItemRefBase item)
		{
			if (!base.CanCopyTo(item))
				return false;
			return ((CarriageSpeed)item).ItemType == this.itemType;
		}

		public void CopyTo(CarriageSpeed item, bool withKey = false)
		{
			UC(item, withKey);
			item.ItemType = this.itemType;
			item.MsecIndex = this.msecIndex;
			this.mainNode.CopyTo(item.mainNode);
			// Clears the target's region nodes directly, with no owner reset or events. It works
			// over a list snapshot so the dictionary is not changed while it is being enumerated.
			item.nodes.ToList().ForEach(pair => item.nodes.Remove(pair.Key));
			foreach (KeyValuePair<Key16, TableItemRefNodeCarriageSpeed> pair in this.nodes)
			{
				// Each source node is copied into a fresh node rather than shared. It is added
				// through AddNode, so the target becomes its owner and raises its Added event.
				ITableItemRefNodeCarriageSpeed node = item.CreateNode(pair.Key);
				pair.Value.CopyTo(node);
				item.AddNode(node);
			}
		}

		/// <summary>
		/// Compares only the item type and the main node's speed and description. Region nodes and
		/// the index do not affect equality.
		/// </summary>
		public override bool IsEqual(ITableItemRefBase other)
		{
			CarriageSpeed carriageSpeed = other as CarriageSpeed;
			if (carriageSpeed == null)
				return false;
			if (carriageSpeed.ItemType == this.ItemType && carriageSpeed.mainNode.Speed == this.mainNode.Speed)
				return string.Equals(carriageSpeed.mainNode.Description, this.mainNode.Description);
			return false;
		}

		#endregion

		#region Internal members

		/// <summary>
		/// Maps the base property enum to this class's enum by member name. Enum.Parse throws
		/// ArgumentException if the name has no counterpart.
		/// </summary>
		protected override void OnPropertyChanged(TableItemRefBaseProperty changedPropertyObsolete)
		{
			this.OnTableItemChanged((TableItemRefCarriageSpeedProperties)Enum.Parse(typeof(TableItemRefCarriageSpeedProperties), changedPropertyObsolete.ToString()));
		}

		/// <summary>
		/// Uses the same name-based mapping for the DAD value.
		/// </summary>
		protected override void KC(global::A.DAD changedPropertyObsolete)
		{
			this.OnTableItemChanged((TableItemRefCarriageSpeedProperties)Enum.Parse(typeof(TableItemRefCarriageSpeedProperties), changedPropertyObsolete.ToString()));
		}

		void OnTableItemChanged(TableItemRefCarriageSpeedProperties changedProperty)
		{
			this.tableItemChanged.FireEvent(this, new EventArgs<TableItemRefCarriageSpeedProperties>(changedProperty));
		}

		void OnNodesChanged(TableItemRefNodesChangeType changeType, TableItemRefNodeCarriageSpeed node)
		{
			this.nodesChanged.FireEvent(this, new EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeCarriageSpeed>(changeType, node));
		}

		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);
			// A TableItemRefCarriageSpeedProperties value selects a value change. Undo applies the
			// old value, and any other process type applies the new one.
			TableItemRefCarriageSpeedProperties? property = dataTaskRef.Property as TableItemRefCarriageSpeedProperties?;
			if (property.HasValue)
			{
				switch (property.GetValueOrDefault())
				{
					case TableItemRefCarriageSpeedProperties.ItemType:
						// The field is written directly because the ItemType setter would throw
						// when undo goes back to Undefined or replaces one defined type with
						// another.
						this.itemType = processType == ProcessType.Undo ? ((IDataTaskRef<TableItemCarriageSpeedType>)dataTaskRef).OldValue : ((IDataTaskRef<TableItemCarriageSpeedType>)dataTaskRef).NewValue;
						this.SetModified();
						this.OnTableItemChanged(TableItemRefCarriageSpeedProperties.IsDirectValue);
						return;
					case TableItemRefCarriageSpeedProperties.MsecIndex:
						// Goes through the setter, so replaying also calls ZA, marks the
						// collection modified and raises TableItemChanged.
						this.MsecIndex = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>)dataTaskRef).OldValue : ((IDataTaskRef<ushort?>)dataTaskRef).NewValue;
						return;
					default:
						throw new InvalidOperationException();
				}
			}
			// Otherwise a node change type is expected. Undoing Added removes the node and undoing
			// Removed adds it back, while any other process type repeats the original action. A
			// property of neither enum is ignored.
			TableItemRefNodesChangeType? changeType = dataTaskRef.Property as TableItemRefNodesChangeType?;
			if (changeType.HasValue)
			{
				switch (changeType.GetValueOrDefault())
				{
					case TableItemRefNodesChangeType.Added:
						TableItemRefNodeCarriageSpeed addedNode = ((IDataTaskRef<TableItemRefNodeCarriageSpeed>)dataTaskRef).NewValue;
						if (addedNode == null)
							return;
						if (processType == ProcessType.Undo)
						{
							// RemoveNode and AddNode mark the collection modified and raise the
							// events themselves. AddNode throws if the region key is already
							// taken.
							this.RemoveNode(addedNode);
							return;
						}
						this.AddNode(addedNode);
						return;
					case TableItemRefNodesChangeType.Removed:
						TableItemRefNodeCarriageSpeed removedNode = ((IDataTaskRef<TableItemRefNodeCarriageSpeed>)dataTaskRef).OldValue;
						if (removedNode == null)
							return;
						if (processType == ProcessType.Undo)
						{
							this.AddNode(removedNode);
							return;
						}
						this.RemoveNode(removedNode);
						return;
					default:
						throw new InvalidOperationException();
				}
			}
		}

		#region Load and save members for design tables

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// A version of 0 from the schema means nothing is written and null is returned. Any
			// version other than 2 throws NotSupportedException.
			int version = schema.GetVersion(global::A.UOV.CarriageSpeedTable);
			if (version == VersionNotStored)
				return null;
			if (version != Version2)
				throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, ExceptionMessages.UnsupportedSchemaVersion, version));
			// An Undefined type and a null index are left out, so Load keeps its existing values
			// for them.
			if (this.itemType != TableItemCarriageSpeedType.Undefined)
				targetNode.SetAttributeValue(AttributeNames.NAME_KEY, this.itemType);
			if (this.msecIndex.HasValue)
				targetNode.SetAttributeValue(AttributeNames.NAME_VALUE, this.msecIndex);
			targetNode.Add(this.mainNode.Save(schema, new XElement(AttributeNames.NAME_MAIN_NODE)));
			foreach (TableItemRefNodeCarriageSpeed node in this.nodes.Values)
				targetNode.Add(node.Save(schema, new XElement(AttributeNames.NAME_NODE)));
			targetNode.Add(base.Save(schema, new XElement(AttributeNames.NAME_PARAMETERS)));
			// The schema attribute is written only when something else was written, so the check
			// below returns null for an entry that produced nothing.
			if (targetNode.HasAttributes || targetNode.HasElements)
				targetNode.SetAttributeValue(AttributeNames.NAME_SCHEMA, version);
			if (!targetNode.HasAttributes)
				return null;
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// A missing schema attribute is reported as an error and fails the load.
			int? version = node.ReadVersion(AttributeNames.NAME_SCHEMA);
			if (!version.HasValue)
			{
				FileReport.AddError(node.Name.LocalName, node.Name.NamespaceName, ErrorType.MissingSchema, true);
				return false;
			}

			// Version 1 layout: the root's key attribute holds the main speed, and item child
			// elements carry the region key, color, description and flags.
			if (version.Value == Version1)
			{
				foreach (XAttribute attribute in node.Attributes())
				{
					string attributeName = attribute.Name.LocalName;
					if (attributeName == AttributeNames.NAME_KEY)
					{
						ushort speed;
						// An unparsable speed is reported, but the load goes on and the default
						// speed is filled in at the end.
						if (!ushort.TryParse(attribute.Value, out speed))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
							continue;
						}
						this.mainNode.Speed = speed;
					}
					else if (attributeName != AttributeNames.NAME_SCHEMA)
					{
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
					}
				}

				foreach (XElement element in node.Elements())
				{
					if (element.Name.LocalName != AttributeNames.NAME_ITEM)
					{
						FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
						continue;
					}
					foreach (XAttribute attribute in element.Attributes())
					{
						switch (attribute.Name.LocalName)
						{
							// A bad region key or lock flag aborts the load, while a bad color,
							// hidden, default or system value is only reported.
							case AttributeNames.NAME_KEY:
								Key16 key;
								if (!Key16.TryParse(attribute.Value, out key))
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
									return false;
								}
								this.Key = key;
								// Keys 0 to 7 give a direct-value entry. For other keys only the
								// row from GetMsecIndex is kept as the index and the column is
								// discarded, and Number 1 or 2 picks one of the two system types.
								if (this.IsDirectValueRegion(this.Key))
								{
									this.itemType = TableItemCarriageSpeedType.Direct;
									break;
								}
								ushort rowIndex;
								ushort colIndex;
								this.GetMsecIndex(this.Key, out rowIndex, out colIndex);
								this.msecIndex = rowIndex;
								if (this.Number == 1)
								{
									this.itemType = TableItemCarriageSpeedType.MSEC0;
									this.IsSystem = true;
								}
								else if (this.Number == 2)
								{
									this.itemType = TableItemCarriageSpeedType.MSEC1;
									this.IsSystem = true;
								}
								else
								{
									this.itemType = TableItemCarriageSpeedType.Index;
								}
								break;
							case AttributeNames.NAME_VALUE:
								try
								{
									this.ItemColor = DataColor.Parse(attribute.Value);
								}
								catch (Exception ex)
								{
									// The report message joins the raw value, the conversion text,
									// the target type and the exception message.
									string message = string.Concat(new object[] { attribute.Value, ExceptionMessages.ConversionFailed, typeof(DataColor), ExceptionMessages.Separator, ex.Message });
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, message, true);
								}
								break;
							case AttributeNames.NAME_DESCRIPTION:
								this.mainNode.Description = attribute.Value;
								break;
							case AttributeNames.NAME_LOCKED:
								bool isLocked;
								if (!bool.TryParse(attribute.Value, out isLocked))
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
									return false;
								}
								this.IsLocked = isLocked;
								break;
							case AttributeNames.NAME_HIDDEN:
								bool isHidden;
								if (!bool.TryParse(attribute.Value, out isHidden))
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
									break;
								}
								this.IsHidden = isHidden;
								break;
							case AttributeNames.NAME_DEFAULT:
								bool isDefault;
								if (!bool.TryParse(attribute.Value, out isDefault))
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
									break;
								}
								this.IsDefault = isDefault;
								break;
							case AttributeNames.NAME_SYSTEM:
								bool isSystem;
								if (!bool.TryParse(attribute.Value, out isSystem))
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
									break;
								}
								this.IsSystem = isSystem;
								break;
						}
					}
				}

				// A missing description or speed is filled with the constructor's defaults, so
				// lookups keep a fallback.
				if (this.mainNode.Description == null)
					this.mainNode.Description = string.Empty;
				if (!this.mainNode.Speed.HasValue)
					this.mainNode.Speed = DefaultSpeed;
				return true;
			}

			// Version 2 layout: the key attribute holds the item type name, and the value
			// attribute holds the index, where an empty value stores null.
			if (version.Value == Version2)
			{
				foreach (XAttribute attribute in node.Attributes())
				{
					string attributeName = attribute.Name.LocalName;
					if (attributeName == AttributeNames.NAME_KEY)
					{
						// Parses straight into the field, which bypasses the setter's set-once
						// rule.
						if (!Enum.TryParse<TableItemCarriageSpeedType>(attribute.Value, out this.itemType))
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidEnumValue, true);
					}
					else if (attributeName == AttributeNames.NAME_VALUE)
					{
						if (string.IsNullOrEmpty(attribute.Value))
						{
							this.msecIndex = null;
							continue;
						}
						ushort index;
						if (!ushort.TryParse(attribute.Value, out index))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
							continue;
						}
						this.msecIndex = index;
					}
					else if (attributeName != AttributeNames.NAME_SCHEMA)
					{
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
					}
				}

				foreach (XElement element in node.Elements())
				{
					string elementName = element.Name.LocalName;
					if (elementName == AttributeNames.NAME_MAIN_NODE)
					{
						if (!this.mainNode.Load(element))
							return false;
					}
					else if (elementName == AttributeNames.NAME_NODE)
					{
						Key16 key;
						// Each node element needs a RegionKey attribute. An unparsable key fails
						// the load.
						if (!Key16.TryParse(element.Attribute(nameof(TableItemRefNodeCarriageSpeedProperties.RegionKey)).Value, out key))
							return false;
						TableItemRefNodeCarriageSpeed speedNode = (TableItemRefNodeCarriageSpeed)this.CreateNode(key);
						if (!speedNode.Load(element))
							return false;
						// Added directly rather than through AddNode, so no owner update, ZA call,
						// modified mark or event happens here. A repeated region key makes
						// Dictionary.Add throw ArgumentException.
						this.nodes.Add(speedNode.RegionKey, speedNode);
					}
					else if (elementName == AttributeNames.NAME_PARAMETERS)
					{
						if (!base.Load(element))
							return false;
					}
					else
					{
						FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
					}
				}
				return true;
			}

			// An unknown version is reported, but the method still returns true with nothing read.
			FileReport.AddError(node.Name.LocalName, AttributeNames.NAME_VERSION, ErrorType.UnsupportedVersion, true);
			return true;
		}

		bool IsDirectValueRegion(Key16 designRegionKey)
		{
			// Legacy keys 0 to 7 are direct values. Key 8 and above is read as an index through
			// GetMsecIndex instead.
			if (designRegionKey.Key >= 0)
				return designRegionKey.Key < 8;
			return false;
		}

		void GetMsecIndex(Key16 designRegionKey, out ushort rowIndex, out ushort colIndex)
		{
			colIndex = 0;
			rowIndex = 0;
			// Keys above 90 throw. Keys up to 82 are shifted down by 8. Keys of 72 and above then
			// map to column 9 with row key minus 72, and the rest to column key mod 9 and row key
			// div 9. Examples: key 20 becomes 12, giving column 3 and row 1; key 82 becomes 74,
			// giving column 9 and row 2; key 85 is not shifted, giving column 9 and row 13.
			if (designRegionKey.Key > 90)
				throw Error.ArgumentOutOfRange("designRegionKey", ExceptionMessages.InvalidTableEntry);
			if (designRegionKey.Key <= 82)
				designRegionKey.Key -= 8;
			if (designRegionKey.Key >= 72)
			{
				colIndex = 9;
				rowIndex = (ushort)(designRegionKey.Key - 72U);
				return;
			}
			colIndex = (ushort)(designRegionKey.Key % 9U);
			rowIndex = (ushort)(designRegionKey.Key / 9U);
		}

		#endregion

		#endregion
	}
}
