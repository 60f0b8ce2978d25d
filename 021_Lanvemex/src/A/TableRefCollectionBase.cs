/*
 * A base store for table item references: a Key16-keyed dictionary of FJD items, locked on the
 * dictionary itself, together with a presenter, a weak change event and a pattern kind. The
 * indexer, Keys, Count, ContainsKey and GetEnumerator read the dictionary under that lock. Remove
 * and ChangeKey change it under the same lock. Add and Remove report changes three ways: a data
 * task queued with TransactionManager when a presenter is set, the TableCollectionChanged event,
 * and a LOX.J call on the presenter. Save writes items into an XML node, filtered by the
 * presenter's type and the table kind, and stamps the node with the schema value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;

namespace A
{
	internal abstract class TableRefCollectionBase : Lanvemex.Components.Data.PatternData.Tables.ITableRefBase, IEnumerable, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Tables.ITableRefBase>, Lanvemex.Components.Data.PatternData.IModifyEnqueue
	{
		protected TableRefCollectionBase(Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter)
		{
			JMU.J(this, presenter);
		}

		/// <summary>
		/// Subscribers are kept in the tableCollectionChanged WeakEvent instead of a delegate
		/// field.
		/// </summary>
		public event EventHandler<EventArgs<Enum, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase>> TableCollectionChanged
		{
			add
			{
				TNR.J(tableCollectionChanged, value);
			}
			remove
			{
				XNR.J(tableCollectionChanged, value);
			}
		}

		public Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter Presenter
		{
			get
			{
				return this.presenter;
			}
			internal set
			{
				this.presenter = value;
			}
		}

		/// <summary>
		/// The kind of pattern the table belongs to; the global function call items count as sub
		/// items in pattern kinds after P2301.
		/// </summary>
		public Lanvemex.Components.Data.PatternData.PatternKind PatternKind { get; set; }

		public abstract Lanvemex.Components.Data.PatternData.Tables.ITableRefBase LanvemexClone();

		public abstract Lanvemex.Components.Data.PatternData.Tables.TableKind Kind { get; }

		public abstract Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase CreateItemFromBase();

		public abstract bool Add(Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item);

		public abstract void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType);

		public abstract bool Load(XElement node);

		public abstract bool HC(XElement node, bool overwriteExisting);

		[ThreadSafe]
		public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase this[Lanvemex.Components.Data.Key16 key]
		{
			// The lookup runs under the lock. A missing key makes the getter throw the exception
			// built by UPY.J once the finally block has released the lock.
			get
			{
				Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
				bool lockTaken = CUJ.J(377156) != 0;
				FJD result = default(FJD);
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					if (YMU.J(this.items, key, ref result))
					{
						return result;
					}
				}
				finally
				{
					if (lockTaken)
					{
						EPY.J(syncRoot);
					}
				}
				throw UPY.J(HUJ.J(199385), HUJ.J(194828));
			}
		}

		[ThreadSafe]
		public Lanvemex.Components.Data.Key16[] Keys
		{
			get
			{
				Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
				bool lockTaken = CUJ.J(377160) != 0;
				Lanvemex.Components.Data.Key16[] result;
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					Dictionary<Lanvemex.Components.Data.Key16, FJD> array = this.items;
					// Keys are copied into a new array, so callers can iterate them without
					// holding the lock.
					result = array.Select((KeyValuePair<Lanvemex.Components.Data.Key16, FJD> pair) => GZHH.J(ref pair)).ToArray<Lanvemex.Components.Data.Key16>();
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
		}

		/// <summary>
		/// The readable parameter items' name of SetModified: one of an item's values changed.
		/// </summary>
		public void AddIdleElement()
		{
			SetModified();
		}

		/// <summary>
		/// Besides notifying the presenter, this records the table's kind in the modified-tables
		/// set of the presenter's KnittingElementModificationInfo, when the presenter is knitting
		/// element data.
		/// </summary>
		public void SetModified()
		{
			Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter = YDU.WH(this);
			if (presenter != null)
			{
				LOX.J(presenter);
			}
			IKnittingElementData knittingElementData = YDU.WH(this) as IKnittingElementData;
			if (knittingElementData != null)
			{
				RMU.J(((KnittingElementModificationInfo)XMU.J(knittingElementData)).GetModifiedTables(), TMU.J(this));
			}
		}

		[ThreadSafe]
		public bool ContainsKey(Lanvemex.Components.Data.Key16 key)
		{
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377164) != 0;
			bool result;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				// The key is found by a linear scan comparing only the Key field, not by a
				// dictionary lookup. Cost grows with table size, and two Key16 values with the
				// same Key count as equal here.
				result = this.items.Any((KeyValuePair<Lanvemex.Components.Data.Key16, FJD> pair) => GZHH.J(ref pair).Key == key.Key);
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

		[ThreadSafe]
		public bool Remove(Lanvemex.Components.Data.Key16 key)
		{
			// Stays at its initial value when the key is absent; nothing is queued or raised then.
			bool result = CUJ.J(377168) != 0;
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377172) != 0;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				if (EMU.J(this.items, key))
				{
					FJD fjd = ZMU.J(this.items, key);
					// The task records the item as the old value and null as the new one, and is
					// queued before the item leaves the dictionary.
					this.EnqueueDataTask<FJD>(fjd, null, (RAD)CUJ.J(377176));
					NMU.J(this.items, key);
					// Unlike in Add, the event is raised and the item is detached while the lock
					// is still held, so handlers run inside the locked section.
					this.RaiseTableCollectionChanged((TableChangeType)CUJ.J(377180), fjd);
					fjd.SetTable(null);
					result = (CUJ.J(377184) != 0);
					Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter = YDU.WH(this);
					if (presenter != null)
					{
						LOX.J(presenter);
					}
				}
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

		[ThreadSafe]
		public int Count
		{
			get
			{
				Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
				bool lockTaken = CUJ.J(377188) != 0;
				int result;
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					result = FMU.J(this.items);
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
		}

		public IEnumerator GetEnumerator()
		{
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377192) != 0;
			IEnumerator result;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				// The values are copied into a List under the lock, so the enumerator works on a
				// snapshot.
				result = SMU.J(LMU.J(this.items).ToList<FJD>());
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

		public XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, XElement targetNode)
		{
			// One schema value makes Save return null at once. Any value other than that one and a
			// single supported value throws, except for the early knitting-element case below.
			int semanticSchema = ZZQ.J(schema, (UOV)CUJ.J(377196));
			if (semanticSchema != CUJ.J(377200))
			{
				bool isKnittingElement = YDU.WH(this) is Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData;
				bool isShape = YDU.WH(this) is Lanvemex.Components.Data.PatternData.Shape.IShapeData;
				// Tables of two kinds under a knitting-element presenter are never saved and
				// return null.
				if (isKnittingElement && ((int)TMU.J(this) == CUJ.J(377204) || (int)TMU.J(this) == CUJ.J(377208)))
				{
					return null;
				}
				if (semanticSchema != CUJ.J(377212))
				{
					throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), semanticSchema));
				}
				Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
				bool lockTaken = CUJ.J(377216) != 0;
				try
				{
					SPY.J(syncRoot, ref lockTaken);
					Dictionary<Lanvemex.Components.Data.Key16, FJD>.Enumerator enumerator = KMU.J(this.items);
					try
					{
						while (IMU.J(ref enumerator))
						{
							KeyValuePair<Lanvemex.Components.Data.Key16, FJD> keyValuePair = MMU.J(ref enumerator);
							// With a presenter that is neither shape nor knitting element data,
							// every item is written. Under the other two, an item is written when
							// BBG.WH accepts it or the table kind qualifies.
							if (!isKnittingElement && !isShape)
							{
								KQR.J(targetNode, YSK.WH(QMU.J(ref keyValuePair), schema, OQR.J(JCY.J(HUJ.J(99411)))));
							}
							else if (isShape)
							{
								if (BBG.WH(QMU.J(ref keyValuePair)))
								{
									KQR.J(targetNode, YSK.WH(QMU.J(ref keyValuePair), schema, OQR.J(JCY.J(HUJ.J(99411)))));
								}
								else
								{
									Lanvemex.Components.Data.PatternData.Tables.TableKind tableKind = TMU.J(this);
									// The unsigned subtraction checks a range of kinds in one
									// comparison. For example, with bounds 5 and 2, kinds 5, 6 and
									// 7 pass, while kind 4 gives -1, which wraps to a huge uint
									// and fails.
									if ((int)tableKind == CUJ.J(377220) || (uint)((int)tableKind - CUJ.J(377224)) <= (uint)CUJ.J(377228))
									{
										KQR.J(targetNode, YSK.WH(QMU.J(ref keyValuePair), schema, OQR.J(JCY.J(HUJ.J(99411)))));
									}
								}
							}
							else if (BBG.WH(QMU.J(ref keyValuePair)))
							{
								KQR.J(targetNode, YSK.WH(QMU.J(ref keyValuePair), schema, OQR.J(JCY.J(HUJ.J(99411)))));
							}
							else
							{
								Lanvemex.Components.Data.PatternData.Tables.TableKind tableKind = TMU.J(this);
								if ((int)tableKind == CUJ.J(377232))
								{
									KQR.J(targetNode, YSK.WH(QMU.J(ref keyValuePair), schema, OQR.J(JCY.J(HUJ.J(99411)))));
								}
							}
						}
					}
					finally
					{
						enumerator.Dispose();
					}
				}
				finally
				{
					if (lockTaken)
					{
						EPY.J(syncRoot);
					}
				}
				// The schema attribute is written and the node returned only when SUI.J accepts
				// the node after writing; otherwise the result is null.
				if (SUI.J(targetNode))
				{
					DCY.J(targetNode, JCY.J(HUJ.J(302)), semanticSchema);
					return targetNode;
				}
				return null;
			}
			return null;
		}

		internal IEnumerable<FJD> GetItems()
		{
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377236) != 0;
			IEnumerable<FJD> result;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				// Unlike GetTypedItems and GetEnumerator, no ToArray or ToList is applied here,
				// and the caller uses the result after the lock is released.
				result = LMU.J(this.items);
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

		internal void ChangeKey(Lanvemex.Components.Data.Key16 oldKey, Lanvemex.Components.Data.Key16 newKey)
		{
			// Moves the item from oldKey to newKey with no data task, event or presenter
			// notification. A missing oldKey leaves the table unchanged.
			Dictionary<Lanvemex.Components.Data.Key16, FJD> syncRoot = this.items;
			bool lockTaken = CUJ.J(377240) != 0;
			try
			{
				SPY.J(syncRoot, ref lockTaken);
				if (EMU.J(this.items, oldKey))
				{
					FJD value = ZMU.J(this.items, oldKey);
					NMU.J(this.items, oldKey);
					GMU.J(this.items, newKey, value);
				}
			}
			finally
			{
				if (lockTaken)
				{
					EPY.J(syncRoot);
				}
			}
		}

		protected void RaiseTableCollectionChanged(Enum changeType, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase item)
		{
			// Handlers receive this table as sender and an argument built by UMU.J from the change
			// type and the item.
			NNR.J(this.tableCollectionChanged, new object[]
			{
				this,
				UMU.J(changeType, item)
			});
		}

		protected void EnqueueDataTask<T>(T oldValue, T newValue, Enum changeType)
		{
			ITransactionManager instance;
			// No task is queued without a presenter or without a TransactionManager instance. When
			// both exist, the call goes to AddDataTaskElementIfTransactionIsOpen with this table
			// as its target.
			if (YDU.WH(this) != null && (instance = TransactionManager.Instance) != null)
			{
				instance.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, changeType);
			}
		}

		private Lanvemex.Components.Data.PatternData.Tables.ITableDataPresenter presenter;

		/// <summary>
		/// Holds the items and also serves as the lock object. Derived classes must lock it in the
		/// same try/finally pattern as the members here.
		/// </summary>
		protected readonly Dictionary<Lanvemex.Components.Data.Key16, FJD> items = new Dictionary<Lanvemex.Components.Data.Key16, FJD>();

		private readonly WeakEvent tableCollectionChanged = new WeakEvent();
	}
}
