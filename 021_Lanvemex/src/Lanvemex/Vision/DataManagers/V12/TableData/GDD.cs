/*
 * Holds a size-specific dimensioning record: a shape size id, a correction in centimetres and a
 * correction in stitches. It stores the record as XML attributes and takes part in undo and redo.
 * Each setter that sees a real change first records the old and new value through RecordChange,
 * then stores the value, notifies the owner and raises Changed. Process replays a recorded value
 * through the same setters for undo or redo. Save writes only non-default values for schema
 * version 2. Load accepts only version 2 nodes and reports bad or unknown attributes to FileReport
 * without stopping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.DataManagers.V12.TableData;

using Data = Game.Data.PatternData.Tables.TableItemRefDimensioning;
using StorageType = Lanvemex.Components.Data.PatternData.StorageComponent;

internal sealed partial class GDD : ISizeSpecificDimensioningData, IDataContractRef, IDataContract
{
	/// <summary>
	/// Holds the Changed subscribers; RaiseChanged fires them with the identifier of the property
	/// that changed.
	/// </summary>
	private readonly WeakEvent changed = new WeakEvent();

	/// <summary>
	/// Table item that gets OnPropertyChanged after each change; while it is null, setters neither
	/// record undo steps nor notify anyone but Changed listeners.
	/// </summary>
	private Data owner;

	private Guid shapeSizeId;

	private double correctionInCm;

	private short correctionInStitches;

	public XElement Save(IStorageSchema schema, XElement targetNode)
	{
		// Version 0 for this storage component means the record is not stored, so nothing is
		// written and null is returned.
		int version = schema.GetVersion(StorageType.SizeSpecificDimensioningData);
		if (version == 0)
		{
			return null;
		}
		// Only version 2 has a writer; every other non-zero version falls through to the
		// SaveException.
		if (version == 2)
		{
			targetNode.SetAttributeValueIfNotDefault(NodeAttributes.v, version);
			// Default values (empty Guid, 0 cm within tolerance, 0 stitches) are left out; Load
			// does not touch a field whose attribute is absent.
			if (shapeSizeId != Guid.Empty)
			{
				targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t0, shapeSizeId);
			}
			if (!correctionInCm.EqualsWithTolerance(0.0))
			{
				targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t1, correctionInCm);
			}
			if (correctionInStitches != 0)
			{
				targetNode.SetAttributeValueIfNotDefault(NodeAttributes.t2, correctionInStitches);
			}
			// Null tells the caller there is no element worth keeping for this record.
			if (!targetNode.HasContent())
			{
				return null;
			}
			return targetNode;
		}
		throw new SaveException($"{GetType().FullName}: No storage code for version '{version}' available.");
	}

	public bool Load(XElement node)
	{
		// The version decides the whole parse: any value other than 2, including a null result, is
		// rejected after the loop.
		int? version = node.GetAttributeValue(NodeAttributes.v);
		if (version == 2)
		{
			// Attributes are matched by exact, case-sensitive local name, so their order in the
			// file does not matter.
			foreach (XAttribute attribute in node.Attributes())
			{
				NodeAttributes nodeAttribute;
				if (Enum.TryParse<NodeAttributes>(attribute.Name.LocalName, ignoreCase: false, out nodeAttribute))
				{
					switch (nodeAttribute)
					{
					// t3 and v are accepted but not read; v was already checked above.
					case NodeAttributes.t3:
						break;
					case NodeAttributes.v:
						break;
					case NodeAttributes.t0:
						// A bad value is reported as a non-fatal error and parsing goes on with
						// the next attribute.
						if (!attribute.Value.TryParseId(ref shapeSizeId))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidGuid, isFatal: false);
						}
						break;
					case NodeAttributes.t1:
						if (!attribute.Value.TryParseNumber(NumberStyles.Any, NumberFormatInfo.InvariantInfo, ref correctionInCm))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidDouble, isFatal: false);
						}
						break;
					case NodeAttributes.t2:
						if (!attribute.Value.TryParseShort(ref correctionInStitches))
						{
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidShort, isFatal: false);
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
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
				}
			}
			return true;
		}
		// A node with the wrong version is reported and false is returned without changing any
		// field.
		FileReport.AddError(node.Name.LocalName, (string)null, ErrorType.InvalidVersion, isFatal: false);
		return false;
	}

	public void CopyTo(ISizeSpecificDimensioningData target)
	{
		target.ShapeSizeId = shapeSizeId;
		target.CorrectionInCm = correctionInCm;
		target.CorrectionInStitches = correctionInStitches;
	}

	public event EventHandler<EventArgs<SizeSpecificDimensioningDataProperties>> Changed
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
	/// Lets the owner be set or swapped after construction; setters and RecordChange use whichever
	/// owner is current at the time.
	/// </summary>
	internal void SetData(Data data)
	{
		owner = data;
	}

	public Guid ShapeSizeId
	{
		get
		{
			return shapeSizeId;
		}
		set
		{
			// Equal values do nothing, so repeated sets raise no events and record no undo steps.
			if (shapeSizeId != value)
			{
				RecordChange(shapeSizeId, value, SizeSpecificDimensioningDataProperties.ShapeSizeId);
				shapeSizeId = value;
				Data data = owner;
				data?.OnPropertyChanged();
				RaiseChanged(SizeSpecificDimensioningDataProperties.ShapeSizeId);
			}
		}
	}

	public double CorrectionInCm
	{
		get
		{
			return correctionInCm;
		}
		set
		{
			// Doubles compare with tolerance, so a value within tolerance of the current one is
			// neither stored nor recorded.
			if (!correctionInCm.EqualsWithTolerance(value))
			{
				RecordChange(correctionInCm, value, SizeSpecificDimensioningDataProperties.CorrectionInCm);
				correctionInCm = value;
				Data data = owner;
				data?.OnPropertyChanged();
				RaiseChanged(SizeSpecificDimensioningDataProperties.CorrectionInCm);
			}
		}
	}

	public short CorrectionInStitches
	{
		get
		{
			return correctionInStitches;
		}
		set
		{
			if (correctionInStitches != value)
			{
				RecordChange(correctionInStitches, value, SizeSpecificDimensioningDataProperties.CorrectionInStitches);
				correctionInStitches = value;
				Data data = owner;
				data?.OnPropertyChanged();
				RaiseChanged(SizeSpecificDimensioningDataProperties.CorrectionInStitches);
			}
		}
	}

	public GDD(Data data)
	{
		owner = data;
	}

	private void RaiseChanged(SizeSpecificDimensioningDataProperties type)
	{
		changed.FireEvent(this, new EventArgs<SizeSpecificDimensioningDataProperties>(type));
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
	/// Applies NewValue for Redo and OldValue otherwise, through the public setter, so the owner
	/// and Changed listeners hear about it as they would for an edit.
	/// </summary>
	public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
	{
		// Steps for another property enum are ignored; a matching enum value with no case below
		// throws.
		if (!(dataTaskRef.Property is SizeSpecificDimensioningDataProperties))
		{
			return;
		}
		switch ((SizeSpecificDimensioningDataProperties)dataTaskRef.Property)
		{
		case SizeSpecificDimensioningDataProperties.ShapeSizeId:
		{
			// The cast type must match the TValue the setter passed to RecordChange (Guid here),
			// so a change to a field's type has to be made in both places.
			Guid shapeSizeId = ((processType == ProcessType.Redo) ? ((IDataTaskRef<Guid>)dataTaskRef).NewValue : ((IDataTaskRef<Guid>)dataTaskRef).OldValue);
			ShapeSizeId = shapeSizeId;
			break;
		}
		case SizeSpecificDimensioningDataProperties.CorrectionInCm:
		{
			double correctionInCm = ((processType == ProcessType.Redo) ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue);
			CorrectionInCm = correctionInCm;
			break;
		}
		case SizeSpecificDimensioningDataProperties.CorrectionInStitches:
		{
			short correctionInStitches = ((processType == ProcessType.Redo) ? ((IDataTaskRef<short>)dataTaskRef).NewValue : ((IDataTaskRef<short>)dataTaskRef).OldValue);
			CorrectionInStitches = correctionInStitches;
			break;
		}
		default:
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Short attribute names used in the XML; t3 is accepted on load but never written.
	/// </summary>
	private enum NodeAttributes
	{
		// Shape size id
		t0 = 0,
		// Correction in centimetres
		t1 = 1,
		// Correction in stitches
		t2 = 2,
		// No longer read
		t3 = 3,
		// Storage version
		v = 4
	}
}
