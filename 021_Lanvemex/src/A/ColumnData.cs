/*
 * Holds one column's control data. Entries the column owns sit in a dictionary keyed by
 * ControlDataKind, and any kind not found there is looked up in the owning state through its
 * ContainsKind and Get. Property setters and Set write into that dictionary and then pass the
 * state to RDB.J. Remove also records the removal with the transaction that
 * TransactionManager.Instance gives and adds to the state's PendingChanges. Save writes a schema
 * version and, for one version, one child element per owned entry; Load reads that version back
 * and turns each child whose name parses as a ControlDataKind into an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace A;

internal sealed class ColumnData : IColumnData, IDataContract, ILanvemexCloneable<IColumnData>
{
	private enum ColumnElement
	{
		v
	}

	/// <summary>
	/// The owning state. Every fallback lookup and every change notice goes through it, so it must
	/// be set before Get, Set, Remove or Load is called. The private constructor leaves it null,
	/// and LanvemexClone fills it in.
	/// </summary>
	private StateDataBase state;

	/// <summary>
	/// Entries this column owns itself. A kind present here takes precedence over the state's entry
	/// for that kind in both Get overloads.
	/// </summary>
	private readonly Dictionary<ControlDataKind, ControlDataBase> controlData = new Dictionary<ControlDataKind, ControlDataBase>();

	public StateDataBase State
	{
		get
		{
			return state;
		}
		set
		{
			state = value;
		}
	}

	public int ColumnNumber => SDB.J(Get<IControlDataRowNumber>((ControlDataKind)CUJ.J(407940)));

	public bool IsSelected
	{
		get
		{
			return UDB.J(Get<IControlDataRowNumber>((ControlDataKind)CUJ.J(407944)));
		}
		set
		{
			IControlDataRowNumber rowNumber = Get<IControlDataRowNumber>((ControlDataKind)CUJ.J(407948));
			// Only a differing value gets a writable object from WJB.J, updates it and passes it
			// back through ODB.J. Setting the value it already has leaves everything as it was.
			if (UDB.J(rowNumber) != value)
			{
				IControlDataRowNumberRw rowNumberRw = WJB.J(rowNumber);
				BDB.J(rowNumberRw, value);
				ODB.J(this, (ControlDataKind)CUJ.J(407952), rowNumberRw);
			}
		}
	}

	public bool IsNeedleBedCenter
	{
		get
		{
			if (OUK.J(controlData, (ControlDataKind)CUJ.J(407956)))
			{
				return HJB.J((IControlDataNeedleBedCenter)(object)EDB.J(controlData, (ControlDataKind)CUJ.J(407960)));
			}
			return CUJ.J(407964) != 0;
		}
		set
		{
			// Before anything is written, an entry is cleared through AJB.J on the first column of
			// the state that SFHH.J matches. With value false, nothing more is done after that
			// step.
			IColumnData centerColumn = System.Linq.Enumerable.FirstOrDefault(VJB.J(state), (IColumnData column) => SFHH.J(column));
			if (centerColumn != null)
			{
				AJB.J(centerColumn, (ControlDataKind)CUJ.J(407968));
			}
			IControlDataNeedleBedCenter needleBedCenter = Get<IControlDataNeedleBedCenter>((ControlDataKind)CUJ.J(407972));
			if (value && needleBedCenter != null)
			{
				IControlDataNeedleBedCenterRw needleBedCenterRw = PJB.J(needleBedCenter);
				CJB.J(needleBedCenterRw, value);
				ODB.J(this, (ControlDataKind)CUJ.J(407976), needleBedCenterRw);
			}
		}
	}

	/// <summary>
	/// The array is built fresh by ToArray, so later changes to the column don't alter an array
	/// already returned.
	/// </summary>
	public ControlDataKind[] UsedControlData => System.Linq.Enumerable.ToArray(QDB.J(controlData));

	public ColumnData(StateDataBase state)
	{
		this.state = state;
	}

	private ColumnData()
	{
	}

	/// <summary>
	/// Looks in the column's own dictionary first, then in the state, and returns null when neither
	/// holds the kind. The generic overload below uses the same order but returns default(T), and
	/// its cast throws if the stored item is not a T.
	/// </summary>
	public IControlDataBase Get(ControlDataKind kind)
	{
		ControlDataBase value = default(ControlDataBase);
		if (XDB.J(controlData, kind, ref value))
		{
			return value;
		}
		if (TDB.J(state).ContainsKind(kind))
		{
			return TDB.J(state).Get(kind);
		}
		return null;
	}

	public T Get<T>(ControlDataKind kind) where T : IControlDataBase
	{
		ControlDataBase value = default(ControlDataBase);
		if (XDB.J(controlData, kind, ref value))
		{
			return (T)(object)value;
		}
		if (TDB.J(state).ContainsKind(kind))
		{
			return (T)(object)TDB.J(state).Get(kind);
		}
		return default(T);
	}

	/// <summary>
	/// With clone false the very object item is stored, so later changes made through item show in
	/// this column. A null item stores nothing, yet RDB.J(state) still runs.
	/// </summary>
	public void Set(ControlDataKind kind, IControlDataBaseRw item, bool clone = true)
	{
		if (item != null)
		{
			if (clone)
			{
				UUK.J(controlData, kind, (ControlDataBase)(object)NKZ.J(item));
			}
			else
			{
				UUK.J(controlData, kind, (ControlDataBase)(object)item);
			}
		}
		RDB.J(state);
	}

	void IColumnData.Set(ControlDataKind kind, IControlDataBaseRw value)
	{
		Set(kind, value);
	}

	/// <summary>
	/// Acts only when PJI.J accepts the state and kind. When ARI.J returns a transaction that PRI.J
	/// accepts, a modification is filled with this column, the kind, the entry about to be dropped
	/// (or null) and a trailing null. It is handed to the transaction inside the SPY.J/EPY.J
	/// try/finally pair.
	/// </summary>
	public void Remove(ControlDataKind kind)
	{
		if (PJI.J(TDB.J(state), kind))
		{
			ITransactionTask transaction = ARI.J(TransactionManager.Instance);
			ITaskItemDataObject modification = null;
			if (transaction != null && PRI.J(transaction))
			{
				modification = SRM.J(transaction, state);
				FRM.J(modification, (TransactionModification)CUJ.J(407916));
				ERM.J(modification, this);
				ZRM.J(AXI.J(modification), kind);
				// This read must come before the removal below, or the recorded data would lose
				// the old entry.
				ZRM.J(AXI.J(modification), OUK.J(controlData, kind) ? (object)EDB.J(controlData, kind) : null);
				ZRM.J(AXI.J(modification), null);
			}
			BUK.J(controlData, kind);
			if (modification != null)
			{
				ITransactionTask lockObject = transaction;
				bool lockTaken = CUJ.J(407920) != 0;
				try
				{
					SPY.J(lockObject, ref lockTaken);
					NRM.J(transaction, modification);
				}
				finally
				{
					if (lockTaken)
					{
						EPY.J(lockObject);
					}
				}
			}
			// While the state collects changes, the change flags are widened by OR, which keeps
			// the flags already set. The kind and this column's row from NDB.J are then added to
			// the pending message.
			if (state.PendingChanges != null)
			{
				StateDataChangedMessage message = state.PendingChanges;
				NVB.J(message, (StateDataChangedMessage.ChangeKind)((int)ISN.J(message) | CUJ.J(407924)));
				ZDB.J(state.PendingChanges.ChangedControlData, kind);
				BVF.J(state.PendingChanges.ChangedRows, NDB.J(state, this));
			}
			RDB.J(state);
		}
	}

	/// <summary>
	/// Decided only by whether controlData holds the kind, not by the entry's value.
	/// </summary>
	public bool IsDefault(ControlDataKind kind)
	{
		return (OUK.J(controlData, kind) ? 1 : 0) == CUJ.J(407928);
	}

	/// <summary>
	/// Writes target's dictionary directly instead of calling Set, so RDB.J is not called on
	/// target's state. Each item from KDB.J passes through MDB.J before it is stored.
	/// </summary>
	public void CopyTo(ColumnData target)
	{
		ControlDataKind[] kinds = GDB.J(this);
		for (int i = CUJ.J(407932); i < kinds.Length; i += CUJ.J(407936))
		{
			ControlDataKind kind = kinds[i];
			ControlDataBase item = (ControlDataBase)(object)KDB.J(this, kind);
			UUK.J(target.controlData, kind, (ControlDataBase)(object)MDB.J(item));
		}
	}

	/// <summary>
	/// The copy shares this column's state rather than a copy of it; only the entries are copied,
	/// through CopyTo.
	/// </summary>
	public IColumnData LanvemexClone()
	{
		ColumnData copy = new ColumnData
		{
			state = state
		};
		CopyTo(copy);
		return copy;
	}

	/// <summary>
	/// Returns null and writes nothing when the schema's number equals the first constant.
	/// Otherwise the number is written and targetNode returned, and entries are written only for
	/// one specific version. Kinds inherited from the state are never saved.
	/// </summary>
	public XElement Save(IStorageSchema schema, XElement targetNode)
	{
		int num = ZZQ.J(schema, (UOV)CUJ.J(407980));
		if (num != CUJ.J(407984))
		{
			EIA.J(targetNode, (ColumnElement)CUJ.J(407988), num);
			if (num == CUJ.J(407992))
			{
				Dictionary<ControlDataKind, ControlDataBase>.Enumerator enumerator = RJB.J(controlData);
				try
				{
					while (DJB.J(ref enumerator))
					{
						KeyValuePair<ControlDataKind, ControlDataBase> current = YJB.J(ref enumerator);
						// Each child is named from the kind's ToString, which Load parses back
						// with Enum.TryParse.
						targetNode.Add(ABK.J(EBK.J(ref current), schema, OQR.J(JCY.J(JJB.J(ref current).ToString()))));
					}
				}
				finally
				{
					enumerator.Dispose();
				}
			}
			return targetNode;
		}
		return null;
	}

	/// <summary>
	/// A missing version gives one constant result, and any other unexpected version reports an
	/// error and returns. A child whose name doesn't parse is tried again with the name reworked by
	/// QVY.J, and is skipped with an error if that also fails. The first child JBK.J rejects stops
	/// the load, keeping the entries already read.
	/// </summary>
	public bool Load(XElement node)
	{
		int? num = EIA.J(node, (ColumnElement)CUJ.J(407996));
		if (!NMY.J(ref num))
		{
			return CUJ.J(408004) != 0;
		}
		if (CKY.J(ref num) != CUJ.J(408000))
		{
			TCY.J(XCY.J(NCY.J(node)), HUJ.J(217769), (ErrorType)CUJ.J(408028), CUJ.J(408032) != 0);
			return CUJ.J(408036) != 0;
		}
		IEnumerator<XElement> enumerator = EVY.J(FVY.J(node));
		try
		{
			while (enumerator.MoveNext())
			{
				XElement current = enumerator.Current;
				ControlDataKind value;
				ControlDataBase item;
				if (Enum.TryParse<ControlDataKind>(XCY.J(NCY.J(current)), out value))
				{
					// The new item is obtained from the state for that kind, so state must not be
					// null here.
					item = (ControlDataBase)(object)YBK.J(UMN.J(TDB.J(state), value));
				}
				else
				{
					if (!Enum.TryParse<ControlDataKind>(QVY.J(XCY.J(NCY.J(current)), CUJ.J(408008)), out value))
					{
						TCY.J(XCY.J(NCY.J(node)), XCY.J(NCY.J(current)), (ErrorType)CUJ.J(408012), CUJ.J(408016) != 0);
						continue;
					}
					item = (ControlDataBase)(object)YBK.J(UMN.J(TDB.J(state), value));
				}
				if (!JBK.J(item, current))
				{
					return CUJ.J(408020) != 0;
				}
				ODB.J(this, DBK.J(item), item);
			}
		}
		finally
		{
			if (enumerator != null)
			{
				QUJ.J(enumerator);
			}
		}
		return CUJ.J(408024) != 0;
	}
}
