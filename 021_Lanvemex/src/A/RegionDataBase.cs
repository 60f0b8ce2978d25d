/*
 * Base for regions tied to a state. A region holds an id, start and end row keys and an index, and
 * each public setter records the change with TransactionManager.Instance, stores the value, passes
 * the linked state to RDB.J and calls OnPropertyChanged. Process replays a recorded change by
 * handing one of the task's two values, picked by processType, to a helper for that property.
 * SaveAttributes and LoadAttribute carry the row keys and id as XML attributes, and subclasses
 * supply Save, Load, cloning and the change hook.
 */
using System;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace A;

internal abstract class RegionDataBase : IRegionDataBase, IDataContractRef, IDataContract, ILanvemexCloneable<IRegionDataBase>
{
	private enum RegionAttribute
	{
		m0,
		m1,
		m2
	}

	/// <summary>
	/// May be null; each use in this class checks it before passing it to RDB.J or OPB.WH.
	/// </summary>
	protected readonly StateDataBase linkedState;

	protected Key32 startRowId;

	protected Key32 endRowId;

	/// <summary>
	/// Each region gets an initial id from IOJ.J at construction; SetId and LoadAttribute can
	/// overwrite it.
	/// </summary>
	protected Guid id = IOJ.J();

	protected int index = CUJ.J(407832);

	public IStateDataBase SourceState => linkedState;

	/// <summary>
	/// The region's visual properties, comment, design program key and name, which a copy of the
	/// region takes over from its source (kept as set; none is saved with the region).
	/// </summary>
	public RegionVisualProperties VisualPropertiesValue { get; set; }

	public string CommentValue { get; set; }

	public string DesignProgramKeyValue { get; set; }

	public string NameValue { get; set; }

	public System.Collections.Generic.IList<Guid> Overlaps { get; set; }

	public Guid Id
	{
		get
		{
			return id;
		}
		set
		{
			// RecordChange runs before the assignment so the transaction receives the old value;
			// the other setters keep the same order.
			if (VVY.J(id, value))
			{
				RecordChange(id, value, (RegionDataBaseProperties)CUJ.J(407776));
				id = value;
				StateDataBase state = linkedState;
				if (state != null)
				{
					RDB.J(state);
				}
				OnPropertyChanged((RegionDataBaseProperties)CUJ.J(407780));
			}
		}
	}

	public Key32 AssociatedStartRowId
	{
		get
		{
			return startRowId;
		}
		set
		{
			// Only the Key part is compared, so a Key32 with the same Key is ignored and nothing
			// is recorded.
			if (startRowId.Key != value.Key)
			{
				RecordChange(startRowId, value, (RegionDataBaseProperties)CUJ.J(407784));
				startRowId = value;
				StateDataBase state = linkedState;
				if (state != null)
				{
					RDB.J(state);
				}
				OnPropertyChanged((RegionDataBaseProperties)CUJ.J(407788));
			}
		}
	}

	public Key32 AssociatedEndRowId
	{
		get
		{
			return endRowId;
		}
		set
		{
			if (endRowId.Key != value.Key)
			{
				RecordChange(endRowId, value, (RegionDataBaseProperties)CUJ.J(407792));
				endRowId = value;
				StateDataBase state = linkedState;
				if (state != null)
				{
					RDB.J(state);
				}
				OnPropertyChanged((RegionDataBaseProperties)CUJ.J(407796));
			}
		}
	}

	/// <summary>
	/// Sets the id with no change record, no state notice and no OnPropertyChanged call; the two
	/// row-key methods below work the same way.
	/// </summary>
	internal void SetId(Guid value)
	{
		id = value;
	}

	internal void SetEndRowId(Key32 value)
	{
		endRowId = value;
	}

	internal void SetStartRowId(Key32 value)
	{
		startRowId = value;
	}

	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			if (index != value)
			{
				RecordChange(index, value, (RegionDataBaseProperties)CUJ.J(407800));
				index = value;
				StateDataBase state = linkedState;
				if (state != null)
				{
					RDB.J(state);
				}
				OnPropertyChanged((RegionDataBaseProperties)CUJ.J(407804));
			}
		}
	}

	/// <summary>
	/// Finds each row in the state by its key and takes YHT.J of it, then returns endRow - startRow
	/// plus a constant. If there is no state, a key finds no row, or either value equals its
	/// sentinel constant, the fallback constant is returned instead.
	/// </summary>
	public int NrOfRows
	{
		get
		{
			if (linkedState != null)
			{
				int startRow = CUJ.J(407808);
				IRowData row = OPB.WH(linkedState, startRowId);
				if (row != null)
				{
					startRow = YHT.J(row);
				}
				int endRow = CUJ.J(407812);
				row = OPB.WH(linkedState, endRowId);
				if (row != null)
				{
					endRow = YHT.J(row);
				}
				if (startRow != CUJ.J(407816) && endRow != CUJ.J(407820))
				{
					return endRow - startRow + CUJ.J(407824);
				}
			}
			return CUJ.J(407828);
		}
	}

	protected RegionDataBase(StateDataBase linkedState)
	{
		this.linkedState = linkedState;
	}

	public virtual void Process(IDataTaskRef dataTaskRef, ProcessType processType)
	{
		// A task whose reference is not a RegionDataBaseProperties gives null and is ignored; a
		// property outside the four cases throws.
		RegionDataBaseProperties? property = STQ.J(dataTaskRef) as RegionDataBaseProperties?;
		if (JDB.J(ref property))
		{
			switch (DDB.J(ref property))
			{
			case RegionDataBaseProperties.Id:
				// With processType 0 the value comes from PFQ.J, otherwise from AFQ.J; the other
				// cases choose between CDB.J/PDB.J or USQ.J/OSQ.J in the same way.
				VDB.J(this, processType == 0 ? PFQ.J((IDataTaskRef<Guid>)(object)dataTaskRef) : AFQ.J((IDataTaskRef<Guid>)(object)dataTaskRef));
				break;
			case RegionDataBaseProperties.AssociatedStartRowId:
				ADB.J(this, processType == 0 ? CDB.J((IDataTaskRef<Key32>)(object)dataTaskRef) : PDB.J((IDataTaskRef<Key32>)(object)dataTaskRef));
				break;
			case RegionDataBaseProperties.AssociatedEndRowId:
				HDB.J(this, processType == 0 ? CDB.J((IDataTaskRef<Key32>)(object)dataTaskRef) : PDB.J((IDataTaskRef<Key32>)(object)dataTaskRef));
				break;
			case RegionDataBaseProperties.Index:
				WDB.J(this, processType == 0 ? USQ.J((IDataTaskRef<int>)(object)dataTaskRef) : OSQ.J((IDataTaskRef<int>)(object)dataTaskRef));
				break;
			default:
				throw PYX.J();
			}
		}
	}

	/// <summary>
	/// Does nothing when TransactionManager.Instance is null.
	/// </summary>
	protected void RecordChange<T>(T currentValue, T newValue, Enum changeKind)
	{
		TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, currentValue, newValue, changeKind);
	}

	public void SaveAttributes(XElement targetNode, int schemaVersion)
	{
		// One unsigned compare tests that schemaVersion lies in a range that starts at the first
		// constant and spans the second. A version below the start wraps to a huge unsigned number
		// and fails. Outside the range the method throws.
		if ((uint)(schemaVersion - CUJ.J(407704)) <= (uint)CUJ.J(407708))
		{
			EIA.J(targetNode, (RegionAttribute)CUJ.J(407712), startRowId);
			EIA.J(targetNode, (RegionAttribute)CUJ.J(407716), endRowId);
			EIA.J(targetNode, (RegionAttribute)CUJ.J(407720), id);
			return;
		}
		throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), schemaVersion));
	}

	public bool LoadAttribute(XAttribute attribute, int schemaVersion)
	{
		// Uses the same range test as SaveAttributes, but a version outside the range reports an
		// error and returns normally instead of throwing.
		if ((uint)(schemaVersion - CUJ.J(407724)) <= (uint)CUJ.J(407728))
		{
			if (Enum.TryParse<RegionAttribute>(XCY.J(RVY.J(attribute)), CUJ.J(407732) != 0, out var result))
			{
				switch (result)
				{
				case RegionAttribute.m0:
					// Because startRowId is the out argument, it holds whatever YDB.J assigned
					// even when parsing fails; loading goes on after the error. The same holds for
					// endRowId below.
					if (!YDB.J(ECY.J(attribute), out startRowId))
					{
						TCY.J(XCY.J(RVY.J(attribute)), result.ToString(), (ErrorType)CUJ.J(407736), CUJ.J(407740) != 0);
					}
					break;
				case RegionAttribute.m1:
					if (!YDB.J(ECY.J(attribute), out endRowId))
					{
						TCY.J(XCY.J(RVY.J(attribute)), result.ToString(), (ErrorType)CUJ.J(407744), CUJ.J(407748) != 0);
					}
					break;
				case RegionAttribute.m2:
					// Only a bad id ends the method early with a different result; row-key
					// failures do not.
					if (!SQR.J(ECY.J(attribute), ref id))
					{
						MZQ.J(XCY.J(RVY.J(attribute)), result, (ErrorType)CUJ.J(407752), CUJ.J(407756) != 0);
						return CUJ.J(407760) != 0;
					}
					break;
				}
			}
		}
		else
		{
			TCY.J(XCY.J(RVY.J(attribute)), HUJ.J(305), (ErrorType)CUJ.J(407764), CUJ.J(407768) != 0);
		}
		return CUJ.J(407772) != 0;
	}

	/// <summary>
	/// Only notifies the state: nothing is recorded with a transaction and OnPropertyChanged is not
	/// called.
	/// </summary>
	public void SetModified()
	{
		StateDataBase state = linkedState;
		if (state != null)
		{
			RDB.J(state);
		}
	}

	/// <summary>
	/// Marks the region's state changed after a change that the region's drawing shows (a floating
	/// form's form, place or fading), so the region is drawn anew.
	/// </summary>
	public void InvalidateAll()
	{
		SetModified();
	}

	public abstract XElement Save(IStorageSchema schema, XElement targetNode);

	public abstract bool Load(XElement node);

	public abstract IRegionDataBase LanvemexClone();

	protected abstract void OnPropertyChanged(RegionDataBaseProperties p);

	/// <summary>
	/// The region's row-by-row meta data (its yarn feed warning); null until one is set.
	/// </summary>
	public RowByRowMetaData RowByRowMetaData { get; set; }

	/// <summary>
	/// Updates the region's yarn feed warnings in the given scope. The yarn feed check is the
	/// Sintral engine's (a stand-in here, which reports nothing), so the warning stays as set.
	/// </summary>
	public virtual void UpdateYarnFeedWarnings(SintralScope scope)
	{
	}
}
