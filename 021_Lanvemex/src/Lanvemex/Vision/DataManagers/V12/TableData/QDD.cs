/*
 * Holds a concrete dimensioning record: a factor that defaults to 1.0, start and end grading point
 * keys, an offset and a master-dimension flag. Each setter that sees a real change first records
 * an undo step through RecordChange, then stores the value, notifies the owner and raises Changed.
 * Process replays recorded old or new values through those setters for undo and redo. Save writes
 * storage version 1 and only values that differ from their defaults. Load reads version 1 nodes
 * attribute by attribute and reports bad values as non-fatal errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.DataManagers.V12.TableData;

using Data = Game.Data.PatternData.Tables.TableItemRefDimensioning;
using StorageType = Lanvemex.Components.Data.PatternData.StorageComponent;

internal sealed partial class QDD : IConcreteDimensioningData, IDataContractRef, IDataContract
{
	/// <summary>
	/// Holds the Changed subscribers, fired by RaiseChanged with the identifier of the changed
	/// property.
	/// </summary>
	private readonly WeakEvent changed = new WeakEvent();

	/// <summary>
	/// Table item notified through OnPropertyChanged; while it is null, RecordChange records
	/// nothing.
	/// </summary>
	private Data owner;

	/// <summary>
	/// Starts at 1.0 because Save leaves t0 out for a factor within tolerance of 1.0; a fresh
	/// instance loaded from a node without t0 keeps 1.0.
	/// </summary>
	private double factor = 1.0;

	/// <summary>
	/// Key16 values are compared by their Key member in the setters and in Save, where Key 0 counts
	/// as unset and is not written.
	/// </summary>
	private Key16 startGradingPointKey;

	private Key16 endGradingPointKey;

	private double offset;

	private bool isMasterDimension;

	public double Factor
	{
		get
		{
			return factor;
		}
		set
		{
			// Tolerant compare: a value within tolerance of the current factor is dropped without
			// an undo step or event.
			if (!factor.EqualsWithTolerance(value))
			{
				RecordChange(factor, value, ConcreteDimensioningDataProperties.Factor);
				factor = value;
				Data t = owner;
				t?.OnPropertyChanged();
				RaiseChanged(ConcreteDimensioningDataProperties.Factor);
			}
		}
	}

	public Key16 StartGradingPointKey
	{
		get
		{
			return startGradingPointKey;
		}
		set
		{
			// Only Key decides whether anything changes, so assigning a Key16 with the same Key
			// does nothing, whatever else the two values hold.
			if (startGradingPointKey.Key != value.Key)
			{
				RecordChange(startGradingPointKey, value, ConcreteDimensioningDataProperties.StartGradingPointKey);
				startGradingPointKey = value;
				Data t = owner;
				t?.OnPropertyChanged();
				RaiseChanged(ConcreteDimensioningDataProperties.StartGradingPointKey);
			}
		}
	}

	public Key16 EndGradingPointKey
	{
		get
		{
			return endGradingPointKey;
		}
		set
		{
			if (endGradingPointKey.Key != value.Key)
			{
				RecordChange(endGradingPointKey, value, ConcreteDimensioningDataProperties.EndGradingPointKey);
				endGradingPointKey = value;
				Data t = owner;
				t?.OnPropertyChanged();
				RaiseChanged(ConcreteDimensioningDataProperties.EndGradingPointKey);
			}
		}
	}

	public double Offset
	{
		get
		{
			return offset;
		}
		set
		{
			if (!offset.EqualsWithTolerance(value))
			{
				RecordChange(offset, value, ConcreteDimensioningDataProperties.Offset);
				offset = value;
				Data t = owner;
				t?.OnPropertyChanged();
				RaiseChanged(ConcreteDimensioningDataProperties.Offset);
			}
		}
	}

	public bool IsMasterDimension
	{
		get
		{
			return isMasterDimension;
		}
		set
		{
			// Exact compare, so setting the flag to its current value raises no event.
			if (isMasterDimension != value)
			{
				RecordChange(isMasterDimension, value, ConcreteDimensioningDataProperties.IsMasterDimension);
				isMasterDimension = value;
				Data t = owner;
				t?.OnPropertyChanged();
				RaiseChanged(ConcreteDimensioningDataProperties.IsMasterDimension);
			}
		}
	}

	/// <summary>
	/// The owner may be null; RecordChange records no undo steps until one is set through SetData.
	/// </summary>
	public QDD(Data data)
	{
		owner = data;
	}

	/// <summary>
	/// Copies all five values through the target's properties.
	/// </summary>
	public void CopyTo(IConcreteDimensioningData target)
	{
		target.Factor = factor;
		target.StartGradingPointKey = startGradingPointKey;
		target.EndGradingPointKey = endGradingPointKey;
		target.Offset = offset;
		target.IsMasterDimension = isMasterDimension;
	}

	public event EventHandler<EventArgs<ConcreteDimensioningDataProperties>> Changed
	{
		add
		{
			changed.Add(value);
		}
		remove
		{
			changed.Remove(value);
		}
	}

	/// <summary>
	/// Replaces the owner used by setters and RecordChange from now on.
	/// </summary>
	internal void SetData(Data data)
	{
		owner = data;
	}

	private void RaiseChanged(ConcreteDimensioningDataProperties type)
	{
		changed.FireEvent(this, new EventArgs<ConcreteDimensioningDataProperties>(type));
	}

	private void RecordChange<TValue>(TValue restoreValue, TValue newValue, Enum propertyId)
	{
		// A step is passed on only when there is an owner and TransactionManager.Instance is not
		// null.
		if (owner != null)
		{
			TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<TValue>(this, restoreValue, newValue, propertyId);
		}
	}

	/// <summary>
	/// Redo applies NewValue and undo applies OldValue, through the public setters so the owner and
	/// Changed listeners are notified.
	/// </summary>
	public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
	{
		// Steps for another property enum are ignored rather than rejected.
		if (!(dataTaskRef.Property is ConcreteDimensioningDataProperties))
		{
			return;
		}
		switch ((ConcreteDimensioningDataProperties)dataTaskRef.Property)
		{
		case ConcreteDimensioningDataProperties.Factor:
		{
			// The cast type must match the TValue the setter passed to RecordChange (double here)
			// or the cast fails at run time.
			double factor = ((processType == ProcessType.Redo) ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue);
			Factor = factor;
			break;
		}
		case ConcreteDimensioningDataProperties.StartGradingPointKey:
		{
			Key16 startGradingPointKey = ((processType == ProcessType.Redo) ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue);
			StartGradingPointKey = startGradingPointKey;
			break;
		}
		case ConcreteDimensioningDataProperties.EndGradingPointKey:
		{
			Key16 endGradingPointKey = ((processType == ProcessType.Redo) ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue);
			EndGradingPointKey = endGradingPointKey;
			break;
		}
		case ConcreteDimensioningDataProperties.Offset:
		{
			double offset = ((processType == ProcessType.Redo) ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue);
			Offset = offset;
			break;
		}
		case ConcreteDimensioningDataProperties.IsMasterDimension:
		{
			bool isMasterDimension = ((processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue);
			IsMasterDimension = isMasterDimension;
			break;
		}
		default:
			// A ConcreteDimensioningDataProperties value without a case here is treated as an
			// error.
			throw new NotSupportedException();
		}
	}

	public XElement Save(IStorageSchema schema, XElement targetNode)
	{
		// Version 0 means this component is not stored, so null is returned and targetNode stays
		// untouched.
		int version = schema.GetVersion(StorageType.ConcreteDimensioningData);
		if (version == 0)
		{
			return null;
		}
		// Only version 1 has a writer; any other version throws before anything is written.
		if (version != 1)
		{
			throw new SaveException($"{GetType().FullName}: No storage code for version '{version}' available.");
		}
		targetNode.SetAttributeValueIfNotDefault(NodeAttributes.v, version);
		// Example: a factor of 1.0 writes no t0, while 1.5 writes t0 with 1.5.
		if (!Factor.EqualsWithTolerance(1.0))
		{
			targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t0, Factor);
		}
		// A key whose Key is 0 is treated as unset and produces no attribute.
		if (StartGradingPointKey.Key != 0)
		{
			targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t1, StartGradingPointKey);
		}
		if (EndGradingPointKey.Key != 0)
		{
			targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t2, EndGradingPointKey);
		}
		if (!Offset.EqualsWithTolerance(0.0))
		{
			targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t3, Offset);
		}
		// The flag is written only when true; Load leaves a missing t4 at the field's current
		// value.
		if (IsMasterDimension)
		{
			targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t4, IsMasterDimension);
		}
		// Null tells the caller there is no element worth keeping for this record.
		if (!targetNode.HasContent())
		{
			return null;
		}
		return targetNode;
	}

	public bool Load(XElement node)
	{
		// Any version other than 1, including a null result, skips the loop and is reported below.
		int? version = node.GetAttributeValue(NodeAttributes.v);
		if (version == 1)
		{
			foreach (XAttribute attribute in node.Attributes())
			{
				NodeAttributes nodeAttribute;
				// Names must match a NodeAttributes member exactly, including case.
				if (Enum.TryParse<NodeAttributes>(attribute.Name.LocalName, ignoreCase: false, out nodeAttribute))
				{
					switch (nodeAttribute)
					{
					// The version was already checked above, so it is skipped here.
					case NodeAttributes.v:
						break;
					case NodeAttributes.t0:
						// The number is read with the invariant culture, and on failure the field
						// keeps its old value.
						if (!attribute.Value.TryParseNumber(NumberStyles.Any, NumberFormatInfo.InvariantInfo, ref factor))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidDouble, isFatal: false);
						}
						break;
					case NodeAttributes.t1:
						// Unlike the ref-based parsers, an out argument is assigned by the callee,
						// so the field is overwritten even when parsing fails and the error is
						// reported.
						if (!attribute.Value.TryParse(out startGradingPointKey))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidKey, isFatal: false);
						}
						break;
					case NodeAttributes.t2:
						if (!attribute.Value.TryParse(out endGradingPointKey))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidKey, isFatal: false);
						}
						break;
					case NodeAttributes.t3:
						if (!attribute.Value.TryParseNumber(NumberStyles.Any, NumberFormatInfo.InvariantInfo, ref offset))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidDouble, isFatal: false);
						}
						break;
					case NodeAttributes.t4:
						if (!attribute.Value.TryParseBoolean(ref isMasterDimension))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidBoolean, isFatal: false);
						}
						break;
					// Covers a NodeAttributes member without its own case, reported as unhandled
					// rather than unknown.
					default:
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnhandledAttribute);
						break;
					}
				}
				else
				{
					// Names that match no NodeAttributes member are reported as unknown and
					// otherwise ignored.
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
				}
			}
			return true;
		}
		// A node with the wrong version is reported and false is returned with no field changed.
		FileReport.AddError(node.Name.LocalName, (string)null, ErrorType.InvalidVersion, isFatal: false);
		return false;
	}

	/// <summary>
	/// Short attribute names used in the XML; they are written in this order by Save.
	/// </summary>
	private enum NodeAttributes
	{
		// Factor
		t0 = 0,
		// Start grading point key
		t1 = 1,
		// End grading point key
		t2 = 2,
		// Offset
		t3 = 3,
		// Master dimension flag
		t4 = 4,
		// Storage version
		v = 5
	}
}
