/*
 * Keeps a shape's measurement free-text items in an ordered list. Add and Remove are the mutating
 * paths: each sets or clears the item's parent, registers an undoable change, flags the owner
 * modified and raises ItemsCollectionChanged. Process replays those changes for undo and redo, and
 * for removals it restores the item's original list position. Save and Load go through each item's
 * own Save and Load, and loading fills the list directly, with no change registration or events.
 */
namespace A
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using static Lanvemex.Components.Data.PatternData.FileReport;
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.Infrastructure;

	internal sealed class MeasurementFreeText : 
		IMeasurementFreeText, 
		IDataContractRef, 
		IDataContract, 
		IModifyEnqueue
	{
		/// <summary>
		/// It may be null, and every SetModified call checks for that first.
		/// </summary>
		private readonly ShapeData owner;
		private readonly WeakEvent collectionChanged;
		/// <summary>
		/// List order is the saved order and the order Items yields, and removal undo keeps it
		/// intact.
		/// </summary>
		private readonly List<Lanvemex.Vision.MeasurementFreeTextItem> items;

		public MeasurementFreeText(ShapeData a)
		{
			this.collectionChanged = new WeakEvent();
			this.items = new List<Lanvemex.Vision.MeasurementFreeTextItem>();
			this.owner = a;
		}

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			Nullable<MeasurementFreeTextChangeType> nullable = dataTaskRef.Property as Nullable<MeasurementFreeTextChangeType>;
			if (nullable.HasValue)
			{
				switch (nullable.Value)
				{
					case MeasurementFreeTextChangeType.Removed:
					{
						// The removal task stores the item together with its former index, and the
						// index is used below to reinsert it.
						KeyValuePair<int, Lanvemex.Vision.MeasurementFreeTextItem> oldValue = ((IDataTaskRef<KeyValuePair<int, Lanvemex.Vision.MeasurementFreeTextItem>>)dataTaskRef).OldValue;
						if (oldValue.Value == null)
						{
							break;
						}
						if (processType == ProcessType.Redo)
						{
							this.Remove(oldValue.Value);
							return;
						}
						else
						{
							// Add appends the item; it is then put back at the place it was removed from.
							this.Add(oldValue.Value);
							this.items.RemoveAt(this.items.Count - 1);
							this.items.Insert(oldValue.Key, oldValue.Value);
							return;
						}
					}
					case MeasurementFreeTextChangeType.Added:
					{
						// Unlike removals, an addition task stores only the item, because Add
						// always appends.
						Lanvemex.Vision.MeasurementFreeTextItem newValue = ((IDataTaskRef<Lanvemex.Vision.MeasurementFreeTextItem>)dataTaskRef).NewValue;
						if (newValue == null)
						{
							break;
						}
						if (processType == ProcessType.Redo)
						{
							this.Add(newValue);
							return;
						}
						else
						{
							this.Remove(newValue);
							return;
						}
					}
					default:
					{
						throw new ArgumentOutOfRangeException();
					}
				}
			}
		}

		private void RegisterChange<T>(T a, T b, Enum c)
		{
			ITransactionManager transactionManager = TransactionManager.Instance;
			if (transactionManager == null)
			{
				return;
			}
			transactionManager.AddDataTaskElementIfTransactionIsOpen<T>(this, a, b, c);
		}

		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int num = schema.GetVersion(UOV.MeasurementFreeText);
			// Version 0 writes nothing, not even the version attribute, and returns null instead
			// of the node.
			if (num == 0)
			{
				return null;
			}
			targetNode.SetAttribute(NodeName.Version, num);
			if (num == 1)
			{
				List<Lanvemex.Vision.MeasurementFreeTextItem>.Enumerator enumerator = this.items.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						targetNode.Add((enumerator.Current).Save(schema, new XElement(NodeName.Item.ToString())));
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				return targetNode;
			}
			// Any version other than 0 or 1 throws after the version attribute has already been
			// written.
			throw new NotImplementedException(string.Concat(this.GetType().Name, ": This storage type is not supported: ", num));
		}

		public bool Load(XElement node)
		{
			// A missing version loads nothing and counts as success. An unsupported version is
			// reported but still returns true.
			Nullable<int> nullable = node.GetXAttribute<int>(NodeName.Version);
			if (!nullable.HasValue)
			{
				return true;
			}
			int num = nullable.GetValueOrDefault();
			if (num != 1)
			{
				string localizedHelpMessage = StringHelpers.GetLocalizedHelpMessage(305);
				node.Name.ToString().ReportError(localizedHelpMessage, ErrorType.MissingAttribute, false);
			}
			else
			{
				IEnumerator<XElement> enumerator = node.Elements().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						XElement xElement = enumerator.Current;
						NodeName nodeName;
						if (!Enum.TryParse(xElement.Name.ToString(), out nodeName))
						{
							node.Name.ToString().ReportWarning(xElement.Name.ToString(), WarningType.InvalidAttribute);
						}
						else if (nodeName == NodeName.Item)
						{
							// The item is created with this collection as its parent, then added
							// straight to the list without going through Add.
							Lanvemex.Vision.MeasurementFreeTextItem jCD = new Lanvemex.Vision.MeasurementFreeTextItem(this);
							if (jCD.Load(xElement))
							{
								this.items.Add(jCD);
							}
							else
							{
								// The first item that fails to load stops the whole load with
								// false, and the items loaded before it stay in the list.
								return false;
							}
						}
						else
						{
							node.Name.ToString().ReportWarning(nodeName.ToString(), WarningType.UnsupportedAttribute);
						}
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}
			return true;
		}

		public event EventHandler<EventArgs<MeasurementFreeTextChangeType, IMeasurementFreeTextItem>> ItemsCollectionChanged
		{
			add
			{
				this.collectionChanged.Add(value);
			}
			remove
			{
				this.collectionChanged.Remove(value);
			}
		}

		public IEnumerable<IMeasurementFreeTextItem> Items
		{
			get
			{
				// AsEnumerable hands back the list itself, typed as the interface, not a copy.
				// Adding or removing while it is being enumerated therefore throws.
				return Enumerable.AsEnumerable<IMeasurementFreeTextItem>(this.items);
			}
		}

		public IMeasurementFreeTextItem CreateItem()
		{
			// The new item has no parent until Add sets this collection as its parent.
			return new Lanvemex.Vision.MeasurementFreeTextItem(null);
		}

		public void Add(IMeasurementFreeTextItem item)
		{
			// Only items of the concrete MeasurementFreeTextItem type are accepted; other implementations throw
			// InvalidCastException.
			Lanvemex.Vision.MeasurementFreeTextItem jCD = (Lanvemex.Vision.MeasurementFreeTextItem)item;
			jCD.SetParent(this);
			// The change is registered before the item is appended, and this method never reorders
			// the list.
			this.RegisterChange<Lanvemex.Vision.MeasurementFreeTextItem>(null, jCD, MeasurementFreeTextChangeType.Added);
			this.items.Add(jCD);
			if (this.owner != null)
			{
				this.owner.SetModified();
			}
			this.RaiseItemsCollectionChanged(MeasurementFreeTextChangeType.Added, jCD);
		}

		public void Remove(IMeasurementFreeTextItem item)
		{
			// The cast runs before the membership check, so an item of another type throws even
			// when it is not in the list. An item that is not in the list is otherwise ignored.
			Lanvemex.Vision.MeasurementFreeTextItem jCD = (Lanvemex.Vision.MeasurementFreeTextItem)item;
			if (Enumerable.Contains<IMeasurementFreeTextItem>(this.items, item))
			{
				// The index is read before the item is removed, so undo can put it back in the
				// same place. The new value is left at its default.
				this.RegisterChange(new KeyValuePair<int, Lanvemex.Vision.MeasurementFreeTextItem>(this.items.IndexOf(jCD), jCD), default(KeyValuePair<int, Lanvemex.Vision.MeasurementFreeTextItem>), MeasurementFreeTextChangeType.Removed);
				jCD.SetParent(null);
				bool flag = this.items.Remove(jCD);
				if (this.owner != null)
				{
					this.owner.SetModified();
				}
				this.RaiseItemsCollectionChanged(MeasurementFreeTextChangeType.Removed, jCD);
			}
		}

		/// <summary>
		/// Each item is copied into a new parentless item that goes through target.Add, so the
		/// target sets the parent, registers the change and raises its own events.
		/// </summary>
		public void CopyTo(IMeasurementFreeText target)
		{
			List<Lanvemex.Vision.MeasurementFreeTextItem>.Enumerator enumerator = this.items.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Lanvemex.Vision.MeasurementFreeTextItem current = enumerator.Current;
					Lanvemex.Vision.MeasurementFreeTextItem jCD = new Lanvemex.Vision.MeasurementFreeTextItem(null);
					current.CopyTo(jCD);
					target.Add(jCD);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		/// <summary>
		/// Passes the modified flag on to the owning shape, and does nothing when there is no
		/// owner.
		/// </summary>
		public void SetModified()
		{
			if (this.owner != null)
			{
				this.owner.SetModified();
			}
		}

		private void RaiseItemsCollectionChanged(MeasurementFreeTextChangeType a, IMeasurementFreeTextItem b)
		{
			WeakEvent weakEvent = this.collectionChanged;
			object[] objArray = new object[] { this, new EventArgs<MeasurementFreeTextChangeType, IMeasurementFreeTextItem>(a, b) };
			weakEvent.FireEvent(objArray);
		}

		private enum NodeName
		{
			Item = 0,
			Version = 1
		}
	}
}
