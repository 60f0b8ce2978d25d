/*
 * A typed layer over TableRefCollectionBase that stores TItem references in the base's Key16-keyed
 * items dictionary and casts them back on read. Add is the common insertion path: it checks the
 * item, queues a data task, stores the item inside the section locked on items, raises
 * TableCollectionChanged and notifies the presenter. CreateItem(key), the untyped Add and HC all
 * route through it. HC reads a version attribute, builds one item per child element, and either
 * adds it or copies it onto the item already stored under its key. Process turns a queued data
 * task back into a PKU.J or WKU.J call, depending on the task type and the process type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision;

namespace A
{
	internal abstract class TableRefCollection<TItem> : TableRefCollectionBase, Lanvemex.Components.Data.PatternData.Tables.ITableRefBase<TItem>, Lanvemex.Components.Data.PatternData.Tables.ITableRefBase, IEnumerable, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Tables.ITableRefBase>, Lanvemex.Components.Data.PatternData.IModifyEnqueue, IEnumerable<TItem> where TItem : Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase
	{
		protected TableRefCollection(Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter) : base(presenter)
		{
		}

		public abstract TItem CreateItem();

		public override Lanvemex.Components.Data.PatternData.Tables.ITableRefBase LanvemexClone()
		{
			// The new collection of the same type is built through BVY.J with this table's
			// presenter (YDU.WH). Clones of the items are then written straight into its
			// dictionary, which bypasses Add, so the clone queues no tasks and raises no events.
			TableRefCollection<TItem> clone = (TableRefCollection<TItem>)BVY.J(LWY.WH(this), new object[]
			{
				YDU.WH(this)
			});
			using (IEnumerator<TItem> enumerator = System.Linq.Enumerable.AsEnumerable<TItem>(this).GetEnumerator())
			{
				while (MUJ.J(enumerator))
				{
					TItem item = enumerator.Current;
					// Each clone is stored under the same key as its source item.
					OMU.J(clone.items, item.Key, (FJD)(object)item.LanvemexClone());
				}
			}
			return clone;
		}

		public TItem CreateItem(Lanvemex.Components.Data.Key16 key)
		{
			// Add's result is not checked, so the item is returned even when Add turns it down,
			// for example because the key is already taken.
			TItem item = this.CreateItem();
			item.Key = key;
			this.Add(item);
			return item;
		}

		public override Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase CreateItemFromBase()
		{
			return this.CreateItem();
		}

		public new IEnumerator<TItem> GetEnumerator()
		{
			// The enumeration runs over a copied array, so it does not hold the lock and is not
			// affected by later adds or removes.
			return this.GetTypedItems().Cast<TItem>().GetEnumerator();
		}

		protected IEnumerable<TItem> GetTypedItems()
		{
			// The copy is made while the lock on items is held, so concurrent Add or Remove calls
			// cannot change the dictionary mid-copy.
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377264) != 0;
			IEnumerable<TItem> result;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				result = LMU.J(this.items).Cast<TItem>().ToArray<TItem>();
			}
			finally
			{
				if (lockTaken)
				{
					EPY.J(syncRoot);
				}
			}
			return result;
		}

		public new TItem this[Lanvemex.Components.Data.Key16 key]
		{
			get
			{
				// The base indexer throws when the key is missing, so check ContainsKey before
				// reading.
				return (TItem)((object)base[key]);
			}
		}

		public override bool Load(XElement node)
		{
			// Load is HC with a fixed overwriteExisting flag.
			return this.HC(node, CUJ.J(377268) != 0);
		}

		public override bool Add(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item)
		{
			return this.Add((TItem)((object)item));
		}

		/// <summary>
		/// Items are rejected, in this order, when: IsBare is false, the key is already present,
		/// the same instance is already stored under another key, or the item is not an FJD. Only
		/// an item that passes every check changes the table.
		/// </summary>
		public virtual bool Add(TItem item)
		{
			if (!item.IsBare)
			{
				return CUJ.J(377272) != 0;
			}
			if (EMU.J(this.items, item.Key))
			{
				return CUJ.J(377276) != 0;
			}
			// This check compares references, so an equal but distinct object still passes it.
			if (LMU.J(this.items).Any((FJD existing) => existing == (object)item))
			{
				return CUJ.J(377280) != 0;
			}
			FJD fjd = (object)item as FJD;
			if (fjd == null)
			{
				return CUJ.J(377284) != 0;
			}
			// The task records null as the old value and the item as the new one, the mirror of
			// Remove. It is queued before the item is stored.
			this.EnqueueDataTask<FJD>(null, fjd, (RAD)CUJ.J(377288));
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377292) != 0;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				// The item is linked back to this table only when a presenter is set.
				if (YDU.WH(this) != null)
				{
					fjd.SetTable(this);
				}
				OMU.J(this.items, item.Key, fjd);
			}
			finally
			{
				if (lockTaken)
				{
					EPY.J(syncRoot);
				}
			}
			// The change event and the presenter notification run after the lock is released,
			// unlike in Remove.
			this.RaiseTableCollectionChanged((TableChangeType)CUJ.J(377296), fjd);
			Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter = YDU.WH(this);
			if (presenter != null)
			{
				LOX.J(presenter);
			}
			return CUJ.J(377300) != 0;
		}

		public bool Remove(TItem item)
		{
			return this.Remove(item.Key);
		}

		[ThreadSafe]
		public bool Contains(TItem item)
		{
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377304) != 0;
			bool result;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				result = LMU.J(this.items).Any((FJD existing) => existing == (object)item);
			}
			finally
			{
				if (lockTaken)
				{
					EPY.J(syncRoot);
				}
			}
			return result;
		}

		public override bool HC(XElement node, bool overwriteExisting)
		{
			// A missing version attribute is reported through TCY.J and ends the load at once. An
			// unexpected version is also reported, but then falls through to the final return.
			int? version = EIA.J(node, (NodeAttribute)CUJ.J(377308));
			if (!NMY.J(ref version))
			{
				TCY.J(XCY.J(NCY.J(node)), XCY.J(NCY.J(node)), (ErrorType)CUJ.J(377316), CUJ.J(377320) != 0);
				return CUJ.J(377324) != 0;
			}
			if (CKY.J(ref version) == CUJ.J(377312))
			{
				using (IEnumerator<XElement> enumerator = EVY.J(FVY.J(node)))
				{
					while (MUJ.J(enumerator))
					{
						XElement child = ZVY.J(enumerator);
						// A fresh item is created for each child element and filled from that
						// child.
						TItem item = this.CreateItem();
						if ((int)item.Kind != CUJ.J(377328))
						{
							// One failing child aborts the whole load, and items already added
							// from earlier children stay in the table.
							if (!item.Load(child))
							{
								return CUJ.J(377332) != 0;
							}
						}
						else if (!CKU.J((Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine)item, child, YDU.WH(this)))
						{
							return CUJ.J(377336) != 0;
						}
						Lanvemex.Components.Data.Key16 key = item.Key;
						// Items are kept only when their key is above a bound or the table is of
						// one particular kind. Other items are silently dropped.
						if (key.Key > CUJ.J(377340) || TMU.J(this).Equals((Lanvemex.Components.Data.PatternData.Tables.TableKind)CUJ.J(377344)))
						{
							if (!this.ContainsKey(item.Key))
							{
								this.Add(item);
							}
							else if (overwriteExisting)
							{
								TItem existing = this[item.Key];
								if (existing != null)
								{
									// With overwriteExisting set, the loaded values are copied
									// onto the stored instance, so existing references to that
									// item stay valid.
									item.CopyTo(existing, CUJ.J(377348) != 0);
								}
							}
						}
					}
				}
			}
			else
			{
				TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (ErrorType)CUJ.J(377352), CUJ.J(377356) != 0);
			}
			return CUJ.J(377360) != 0;
		}

		public override void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
		{
			RAD? taskType = STQ.J(dataTaskRef) as RAD?;
			// Tasks with no type are ignored.
			if (JKU.J(ref taskType))
			{
				RAD valueOrDefault = DKU.J(ref taskType);
				// The default task type reads its item through VKU.J, and one other type reads it
				// through AKU.J. Every other type returns without action.
				if (valueOrDefault != default(RAD))
				{
					if ((int)valueOrDefault != CUJ.J(377364))
					{
						return;
					}
					FJD fjd = AKU.J((Lanvemex.Components.Data.IDataTaskRef<FJD>)dataTaskRef);
					// The two branches map processType in opposite ways. For the default process
					// type, the AKU.J branch calls PKU.J while the VKU.J branch calls WKU.J.
					if (processType == default(Lanvemex.Components.Data.PatternData.ProcessType))
					{
						PKU.J(this, fjd);
						return;
					}
					WKU.J(this, MQM.J(fjd));
				}
				else
				{
					FJD fjd = VKU.J((Lanvemex.Components.Data.IDataTaskRef<FJD>)dataTaskRef);
					if (processType == default(Lanvemex.Components.Data.PatternData.ProcessType))
					{
						WKU.J(this, MQM.J(fjd));
						return;
					}
					PKU.J(this, fjd);
				}
			}
		}

		/// <summary>
		/// Attribute names for EIA.J; HC reads the version attribute through this enum.
		/// </summary>
		private enum NodeAttribute
		{
			v
		}
	}
}
