/*
 * Holds the six values that anchor a shape element to a line: two line keys, two docking types, a
 * fractional position and a stitch position. Each setter ignores a value equal to the current one.
 * Otherwise it records the old and new value with the transaction manager, stores the new value,
 * marks the owner modified and raises Changed, in that order. Process replays a recorded change in
 * either direction by assigning through those same setters. Save and Load write and read the
 * values as versioned XML attributes, and CopyTo pushes them into another anchor through its
 * setters.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Dalranix.Cps.Vision.Components.PatternData;

namespace A;

internal sealed class ShapeElementAnchorRef : Lanvemex.Components.Data.PatternData.Shape.IShapeElementAnchorRef, Lanvemex.Components.Data.PatternData.IDataContractRef, Lanvemex.Components.Data.PatternData.IDataContract
{
	/// <summary>
	/// May be null; every setter uses ?. on it, so an anchor without an owner still stores values
	/// and raises Changed.
	/// </summary>
	private readonly ShapeElement owner;

	private UnionKeyOrId lineKeyBase;

	private UnionKeyOrId lineKeyElement;

	private ShapeDocking dockingTypeBase;

	private ShapeDocking dockingTypeElement;

	private Position<double> positionElement;

	private Position<int> positionElementAbsolutStitches;

	/// <summary>
	/// The add and remove accessors of Changed forward to this WeakEvent, and OnChanged fires it.
	/// </summary>
	private readonly WeakEvent changed = new WeakEvent();

	public event EventHandler<EventArgs<ShapeElementAnchorRefProperties>> Changed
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

	public UnionKeyOrId LineKeyBase
	{
		get
		{
			return lineKeyBase;
		}
		set
		{
			if (lineKeyBase != value)
			{
				// Recording comes before the assignment because it must still see the old value in
				// the field. SetModified and OnChanged come after it, so a listener that reads the
				// property gets the new value.
				RecordChange<UnionKeyOrId>(lineKeyBase, value, ShapeElementAnchorRefProperties.LineKeyBase);
				lineKeyBase = value;
				owner?.SetModified();
				OnChanged(ShapeElementAnchorRefProperties.LineKeyBase);
			}
		}
	}

	public UnionKeyOrId LineKeyElement
	{
		get
		{
			return lineKeyElement;
		}
		set
		{
			if (lineKeyElement != value)
			{
				RecordChange<UnionKeyOrId>(lineKeyElement, value, ShapeElementAnchorRefProperties.LineKeyElement);
				lineKeyElement = value;
				owner?.SetModified();
				OnChanged(ShapeElementAnchorRefProperties.LineKeyElement);
			}
		}
	}

	public ShapeDocking DockingTypeBase
	{
		get
		{
			return dockingTypeBase;
		}
		set
		{
			if (dockingTypeBase != value)
			{
				RecordChange<ShapeDocking>(dockingTypeBase, value, ShapeElementAnchorRefProperties.DockingTypeBase);
				dockingTypeBase = value;
				owner?.SetModified();
				OnChanged(ShapeElementAnchorRefProperties.DockingTypeBase);
			}
		}
	}

	public ShapeDocking DockingTypeElement
	{
		get
		{
			return dockingTypeElement;
		}
		set
		{
			if (dockingTypeElement != value)
			{
				RecordChange<ShapeDocking>(dockingTypeElement, value, ShapeElementAnchorRefProperties.DockingTypeElement);
				dockingTypeElement = value;
				owner?.SetModified();
				OnChanged(ShapeElementAnchorRefProperties.DockingTypeElement);
			}
		}
	}

	public Position<double> PositionElement
	{
		get
		{
			return positionElement;
		}
		set
		{
			if (positionElement != value)
			{
				RecordChange<Position<double>>(positionElement, value, ShapeElementAnchorRefProperties.PositionElement);
				positionElement = value;
				owner?.SetModified();
				OnChanged(ShapeElementAnchorRefProperties.PositionElement);
			}
		}
	}

	public Position<int> PositionElementAbsolutStitches
	{
		get
		{
			return positionElementAbsolutStitches;
		}
		set
		{
			if (positionElementAbsolutStitches != value)
			{
				RecordChange<Position<int>>(positionElementAbsolutStitches, value, ShapeElementAnchorRefProperties.PositionElementAbsolutStitches);
				positionElementAbsolutStitches = value;
				owner?.SetModified();
				OnChanged(ShapeElementAnchorRefProperties.PositionElementAbsolutStitches);
			}
		}
	}

	public ShapeElementAnchorRef(ShapeElement owner)
	{
		this.owner = owner;
	}

	/// <summary>
	/// Applies one recorded change to this anchor. Undo takes the task's OldValue, and any other
	/// ProcessType takes NewValue. Because the value is assigned through the public setter, a
	/// replay also marks the owner and raises Changed when the value differs.
	/// </summary>
	public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
	{
		// If the result of CBY.S is not a ShapeElementAnchorRefProperties value, the task is
		// ignored and nothing changes.
		if (!(CBY.S(dataTaskRef) is ShapeElementAnchorRefProperties propertyType))
		{
			return;
		}
		switch (propertyType)
		{
		case ShapeElementAnchorRefProperties.LineKeyBase:
			// The cast to IDataTaskRef<T> must match the property's type; a task recorded with a
			// different type parameter throws InvalidCastException here.
			LineKeyBase = processType == ProcessType.Undo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue;
			break;
		case ShapeElementAnchorRefProperties.LineKeyElement:
			LineKeyElement = processType == ProcessType.Undo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue;
			break;
		case ShapeElementAnchorRefProperties.DockingTypeBase:
			DockingTypeBase = processType == ProcessType.Undo ? ((IDataTaskRef<ShapeDocking>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeDocking>)dataTaskRef).NewValue;
			break;
		case ShapeElementAnchorRefProperties.DockingTypeElement:
			DockingTypeElement = processType == ProcessType.Undo ? ((IDataTaskRef<ShapeDocking>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeDocking>)dataTaskRef).NewValue;
			break;
		case ShapeElementAnchorRefProperties.PositionElement:
			PositionElement = processType == ProcessType.Undo ? ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue;
			break;
		case ShapeElementAnchorRefProperties.PositionElementAbsolutStitches:
			PositionElementAbsolutStitches = processType == ProcessType.Undo ? ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue : ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue;
			break;
		// Any property value outside the six handled cases throws, rather than being skipped.
		default:
			throw new InvalidOperationException();
		}
	}

	/// <summary>
	/// The ?. means nothing is recorded while TransactionManager.Instance is null, yet the setter still assigns
	/// the value and raises Changed.
	/// </summary>
	private void RecordChange<T>(T oldValue, T newValue, Enum property)
	{
		TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
	}

	/// <summary>
	/// Asks the schema which format version to write. Version 0 means this anchor is not stored,
	/// and the method returns null without touching targetNode. Version 1 writes v=1 followed by t0
	/// through t5. Any other number throws NotSupportedException, but only after v has already been
	/// set on targetNode.
	/// </summary>
	public XElement Save(IStorageSchema schema, XElement targetNode)
	{
		int num = schema.GetVersion(UOV.ShapeElementAnchorRef);
		if (num == 0)
		{
			return null;
		}
		targetNode.SetAttributeValue(AttributeName.v, num);
		switch (num)
		{
		case 1:
			targetNode.SetAttributeValue(AttributeName.t0, LineKeyBase);
			targetNode.SetAttributeValue(AttributeName.t1, LineKeyElement);
			targetNode.SetAttributeValue(AttributeName.t2, DockingTypeBase);
			targetNode.SetAttributeValue(AttributeName.t3, DockingTypeElement);
			targetNode.SetAttributeValue(AttributeName.t4, PositionElement);
			targetNode.SetAttributeValue(AttributeName.t5, PositionElementAbsolutStitches);
			break;
		default:
			throw new NotSupportedException($"{this} does not support version {num} for saving.");
		}
		if (!targetNode.HasAttributes)
		{
			return null;
		}
		return targetNode;
	}

	/// <summary>
	/// Reads the attributes straight into the fields and bypasses the setters, so loading records
	/// no change, does not mark the owner and raises no Changed. A node without a v attribute
	/// leaves every field as it was. Every path returns true; problems are only reported to the
	/// document.
	/// </summary>
	public bool Load(XElement node)
	{
		if (!(node.GetEnumAttributeValue(AttributeName.v) is int num))
		{
			return true;
		}
		if (num == 1)
		{
			foreach (XAttribute attribute in node.Attributes())
			{
				// Attribute names that are not members of AttributeName are skipped silently.
				// Known names are handled by the switch below.
				if (!Enum.TryParse<AttributeName>(attribute.Name.LocalName, out var result))
				{
					continue;
				}
				switch (result)
				{
				default:
					node.Document.ReportWarning(attribute.Name.LocalName, FileReport.WarningType.IllegalAttribute);
					break;
				case AttributeName.v:
					break;
				case AttributeName.t0:
					// A value that fails to parse is reported as an error and loading continues
					// with the remaining attributes.
					if (!UnionKeyOrId.TryParse((string)attribute, out lineKeyBase))
					{
						node.Document.ReportError(attribute.Name.LocalName, FileReport.ErrorType.InvalidAttribute, "Invalid LineKeyBase");
					}
					break;
				case AttributeName.t1:
					if (!UnionKeyOrId.TryParse((string)attribute, out lineKeyElement))
					{
						node.Document.ReportError(attribute.Name.LocalName, FileReport.ErrorType.InvalidAttribute, "Invalid LineKeyElement");
					}
					break;
				case AttributeName.t2:
					// Enum.TryParse also accepts a numeric string, so a number with no named
					// ShapeDocking member still parses without an error.
					if (!Enum.TryParse<ShapeDocking>((string)attribute, out dockingTypeBase))
					{
						node.Document.ReportError(attribute.Name.LocalName, FileReport.ErrorType.InvalidAttribute, "Invalid DockingTypeBase");
					}
					break;
				case AttributeName.t3:
					if (!Enum.TryParse<ShapeDocking>((string)attribute, out dockingTypeElement))
					{
						node.Document.ReportError(attribute.Name.LocalName, FileReport.ErrorType.InvalidAttribute, "Invalid DockingTypeElement");
					}
					break;
				case AttributeName.t4:
					if (!Position<double>.TryParse((string)attribute, out positionElement))
					{
						node.Document.ReportError(attribute.Name.LocalName, FileReport.ErrorType.InvalidAttribute, "Invalid PositionElement");
					}
					break;
				case AttributeName.t5:
					if (!Position<int>.TryParse((string)attribute, out positionElementAbsolutStitches))
					{
						node.Document.ReportError(attribute.Name.LocalName, FileReport.ErrorType.InvalidAttribute, "Invalid PositionElementAbsolutStitches");
					}
					break;
				}
			}
		}
		else
		{
			// Any version other than 1 leaves all fields unchanged and reports only an invalid
			// element format.
			node.Document.ReportError("f", FileReport.ErrorType.InvalidElementFormat);
		}
		return true;
	}

	/// <summary>
	/// Reads this anchor's fields and assigns them through the target's setters. The target
	/// therefore records, marks its owner and raises Changed once for each property that actually
	/// differs, one property at a time in this order.
	/// </summary>
	public void CopyTo(IShapeElementAnchorRef target)
	{
		target.LineKeyBase = lineKeyBase;
		target.LineKeyElement = lineKeyElement;
		target.DockingTypeBase = dockingTypeBase;
		target.DockingTypeElement = dockingTypeElement;
		target.PositionElement = positionElement;
		target.PositionElementAbsolutStitches = positionElementAbsolutStitches;
	}

	private void OnChanged(ShapeElementAnchorRefProperties property)
	{
		changed.FireEvent(this, new EventArgs<ShapeElementAnchorRefProperties>(property));
	}

	/// <summary>
	/// The member names are the literal attribute names written by Save and matched by
	/// Enum.TryParse in Load, so renaming a member changes the file format.
	/// </summary>
	private enum AttributeName
	{
		t0 = 0,
		t1 = 1,
		t2 = 2,
		t3 = 3,
		t4 = 4,
		t5 = 5,
		v = 6
	}
}
