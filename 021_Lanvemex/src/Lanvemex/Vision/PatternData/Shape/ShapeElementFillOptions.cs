/*
 * Keeps a shape element's border and fill settings, writes and reads them as attributes of one XML
 * node, and replays recorded values for undo and redo. The public setters of the sixteen stored
 * settings share one path: they return early when the value is unchanged, hand the old and new
 * values to RecordChange, store the field, mark the owner through vision15, then raise Changed.
 * Process sends recorded values back through those same setters, so undo and redo also mark the
 * owner and notify listeners. Load writes the fields directly instead, so loading records no task,
 * marks nothing and raises no event. Save and Load both accept only schema version 9.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.PatternData.Shape;

/// <summary>
/// SymbolChangeFlag, PatternMode and KeepExistingSymbols are plain auto-properties outside this
/// scheme: Save, Load, CopyTo, Process and the Changed event all leave them out.
/// </summary>
internal sealed class ShapeElementFillOptions : IShapeElementFillOptionsRef, IDataContractRef, IDataContract
{
	/// <summary>
	/// Gives the XML attribute names for Save and Load, because nameof turns each member into its
	/// text. Renaming a member therefore renames the attribute, and Load would then warn about the
	/// old name as unknown. FillOffset, Id and Name are accepted on load but have no field here.
	/// </summary>
	private enum SerializationName
	{
		BorderBehaviour,
		BorderColorKey,
		BorderElement,
		BorderHeightBottom,
		BorderHeightTop,
		BorderWidthLeft,
		BorderWidthRight,
		FillColorKey,
		FillDistanceStitchesX,
		FillDistanceStitchesY,
		FillEdgingType,
		FillElement,
		FillKind,
		FillReferenceStartPosition,
		FillOffset,
		FillPatternElement,
		IsJacquard,
		Id,
		Name,
		Version
	}

	/// <summary>
	/// Owner that receives SetModified after each real change. It may be null; setters then still
	/// store the value and raise Changed but mark nothing.
	/// </summary>
	private readonly IModifyEnqueue vision15;

	private BorderBehaviour borderBehaviour;

	private Key16 borderColorKey;

	private UnionKeyOrId borderElement;

	/// <summary>
	/// Border sizes and fill distances are shorts with no range check, so negative values are
	/// stored, saved and loaded as given.
	/// </summary>
	private short borderHeightBottom;

	private short borderHeightTop;

	private short borderWidthLeft;

	private short borderWidthRight;

	/// <summary>
	/// Starts as Single, while the other fields start at their type's default. Load keeps this
	/// start value when the FillEdgingType attribute is absent.
	/// </summary>
	private EdgingType fillEdgingType = EdgingType.Single;

	private Key16 fillColorKey;

	private short fillDistanceStitchesY;

	private short fillDistanceStitchesX;

	private UnionKeyOrId fillElement;

	private FillKind fillKind;

	private ShapeElementReferencePosition fillReferenceStartPosition;

	private UnionKeyOrId fillPatternElement;

	private bool isJacquard;

	/// <summary>
	/// Holds the Changed handlers; OnChanged fires through it.
	/// </summary>
	private readonly WeakEvent changed = new WeakEvent();

	/// <summary>
	/// vision15 is stored as given and never replaced.
	/// </summary>
	internal ShapeElementFillOptions(IModifyEnqueue vision15)
	{
		this.vision15 = vision15;
	}

	/// <summary>
	/// Reapplies one recorded change during undo or redo. Undo takes OldValue and redo takes
	/// NewValue. The value goes through the public setter, so the owner is marked modified and
	/// Changed is raised. RecordChange also runs, and it adds a task only if a transaction is open
	/// at that moment.
	/// </summary>
	public void Process(IDataTaskRef dataTaskRef, Lanvemex.Components.Data.PatternData.ProcessType processType)
	{
		// The cast gives null when Property is not a ShapeElementFillOptionsRefProperties.
		// Such tasks are ignored by the null case, while an unlisted member of the enum throws.
		switch (dataTaskRef.Property as ShapeElementFillOptionsRefProperties?)
		{
		case ShapeElementFillOptionsRefProperties.BorderBehaviour:
			// Undo restores OldValue and redo applies NewValue. The cast must match the T that
			// RecordChange received, which is the field's type, here BorderBehaviour. A task
			// carrying another value type makes the cast throw.
			BorderBehaviour = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<BorderBehaviour>)dataTaskRef).OldValue : ((IDataTaskRef<BorderBehaviour>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.BorderColorKey:
			BorderColorKey = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.BorderElement:
			BorderElement = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.BorderHeightBottom:
			BorderHeightBottom = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<short>)dataTaskRef).OldValue : ((IDataTaskRef<short>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.BorderHeightTop:
			BorderHeightTop = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<short>)dataTaskRef).OldValue : ((IDataTaskRef<short>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.BorderWidthLeft:
			BorderWidthLeft = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<short>)dataTaskRef).OldValue : ((IDataTaskRef<short>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.BorderWidthRight:
			BorderWidthRight = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<short>)dataTaskRef).OldValue : ((IDataTaskRef<short>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillColorKey:
			FillColorKey = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillDistanceStitchesX:
			FillDistanceStitchesX = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<short>)dataTaskRef).OldValue : ((IDataTaskRef<short>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillDistanceStitchesY:
			FillDistanceStitchesY = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<short>)dataTaskRef).OldValue : ((IDataTaskRef<short>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillPatternElement:
			FillPatternElement = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillEdgingType:
			FillEdgingType = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<EdgingType>)dataTaskRef).OldValue : ((IDataTaskRef<EdgingType>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillElement:
			FillElement = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillKind:
			FillKind = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<FillKind>)dataTaskRef).OldValue : ((IDataTaskRef<FillKind>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.FillReferenceStartPosition:
			FillReferenceStartPosition = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<ShapeElementReferencePosition>)dataTaskRef).OldValue : ((IDataTaskRef<ShapeElementReferencePosition>)dataTaskRef).NewValue);
			break;
		case ShapeElementFillOptionsRefProperties.IsJacquard:
			IsJacquard = ((processType == Lanvemex.Components.Data.PatternData.ProcessType.Undo) ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue);
			break;
		case null:
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// With no TransactionManager instance the change is not recorded at all. T is inferred from
	/// the field's type, and Process later casts the task back to that same type.
	/// </summary>
	private void RecordChange<T>(T oldValue, T newValue, Enum property)
	{
		Lanvemex.Components.Data.TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
	}

	public XElement Save(IStorageSchema schema, XElement targetNode)
	{
		// The schema picks the version to write. Only 9 is supported; any other value makes Save
		// throw after the Version attribute is already set on targetNode.
		int idToSave = schema.GetVersion(global::A.UOV.ShapeElementFillOptions);
		// xElement and targetNode are the same node, so writes through either name land on the
		// single element that is returned.
		XElement xElement = targetNode;
		xElement.SetAttributeValue(nameof(SerializationName.Version), idToSave);
		if (idToSave == 9)
		{
			// SetAttributeValue replaces an attribute of the same name, so saving twice onto one
			// node still leaves one copy of each attribute.
			xElement.SetAttributeValue(nameof(SerializationName.BorderBehaviour), borderBehaviour);
			xElement.SetAttributeValue(nameof(SerializationName.BorderColorKey), borderColorKey);
			xElement.SetAttributeValue(nameof(SerializationName.BorderElement), borderElement);
			// The allocation table comes from the dependency container and may be absent. Then
			// ResolveUnionKeyOrId is not called, unionKeyOrId stays null, and the raw
			// BorderElement written above is kept.
			IKnittingElementAllocationTable knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
			UnionKeyOrId? unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(borderElement);
			// When the table returns a value, it overwrites the raw BorderElement attribute just
			// written, so the file holds the resolved value.
			if (unionKeyOrId.HasValue)
			{
				targetNode.SetAttributeValue(nameof(SerializationName.BorderElement), unionKeyOrId.Value);
			}
			xElement.SetAttributeValue(nameof(SerializationName.BorderHeightBottom), borderHeightBottom);
			xElement.SetAttributeValue(nameof(SerializationName.BorderHeightTop), borderHeightTop);
			xElement.SetAttributeValue(nameof(SerializationName.BorderWidthLeft), borderWidthLeft);
			xElement.SetAttributeValue(nameof(SerializationName.BorderWidthRight), borderWidthRight);
			xElement.SetAttributeValue(nameof(SerializationName.FillColorKey), fillColorKey);
			xElement.SetAttributeValue(nameof(SerializationName.FillDistanceStitchesX), fillDistanceStitchesX);
			xElement.SetAttributeValue(nameof(SerializationName.FillDistanceStitchesY), fillDistanceStitchesY);
			xElement.SetAttributeValue(nameof(SerializationName.FillEdgingType), fillEdgingType);
			xElement.SetAttributeValue(nameof(SerializationName.FillElement), fillElement);
			// FillElement gets the same resolve-and-overwrite step. FillPatternElement below is
			// written as stored, without going through the table.
			unionKeyOrId = knittingElementAllocationTable?.ResolveUnionKeyOrId(fillElement);
			if (unionKeyOrId.HasValue)
			{
				targetNode.SetAttributeValue(nameof(SerializationName.FillElement), unionKeyOrId.Value);
			}
			xElement.SetAttributeValue(nameof(SerializationName.FillKind), fillKind);
			xElement.SetAttributeValue(nameof(SerializationName.FillReferenceStartPosition), fillReferenceStartPosition);
			xElement.SetAttributeValue(nameof(SerializationName.FillPatternElement), fillPatternElement);
			xElement.SetAttributeValue(nameof(SerializationName.IsJacquard), isJacquard);
			return xElement;
		}
		throw new ArgumentOutOfRangeException(GetType().Name + " in version " + idToSave);
	}

	/// <summary>
	/// Fields are assigned straight from the attributes, bypassing the setters. Attributes absent
	/// from the node leave their fields as they were. Version 9 returns true even when single
	/// attributes failed and were reported. A missing or other version reports once and returns
	/// false without touching any field.
	/// </summary>
	public bool Load(XElement node)
	{
		// A null result, like any version other than 9, falls through to the report and false at
		// the end.
		int? num = node.ReadVersion(SerializationName.Version);
		if (num.HasValue)
		{
			int valueOrDefault = num.GetValueOrDefault();
			if (valueOrDefault == 9)
			{
				// Attributes are handled in document order. A name that is not a SerializationName
				// member is warned about and skipped. The match is case-sensitive, so an attribute
				// named version counts as unknown.
				foreach (XAttribute item in node.Attributes())
				{
					if (!Enum.TryParse<SerializationName>(item.Name.LocalName, out var result))
					{
						node.Name.LocalName.AddErrorReport(item.Name.LocalName, WarningType.JustNotValidVersionXmlTag);
						continue;
					}
					switch (result)
					{
					// These names are valid but carry nothing to store here, so they are skipped
					// silently; Version was already read above.
					case SerializationName.FillOffset:
					case SerializationName.Id:
					case SerializationName.Name:
					case SerializationName.Version:
						break;
					case SerializationName.BorderBehaviour:
						// On failure Enum.TryParse writes the enum's default into the field, so a
						// bad value overwrites the earlier one instead of keeping it. Numeric text
						// is accepted, so "7" loads as BorderBehaviour 7 even if no member has
						// that value.
						if (!Enum.TryParse<BorderBehaviour>(item.Value, out borderBehaviour))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.BorderColorKey:
						if (!Key16.TryParse(item.Value, out borderColorKey))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.BorderElement:
						if (!UnionKeyOrId.TryParse(item.Value, out borderElement))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.BorderHeightBottom:
						// short.TryParse sets the field to 0 on failure. Text outside -32768 to
						// 32767, such as 40000, fails, so the field becomes 0 and an error is
						// reported.
						if (!short.TryParse(item.Value, out borderHeightBottom))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.BorderHeightTop:
						if (!short.TryParse(item.Value, out borderHeightTop))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.BorderWidthLeft:
						if (!short.TryParse(item.Value, out borderWidthLeft))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.BorderWidthRight:
						if (!short.TryParse(item.Value, out borderWidthRight))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillColorKey:
						if (!Key16.TryParse(item.Value, out fillColorKey))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillDistanceStitchesX:
						if (!short.TryParse(item.Value, out fillDistanceStitchesX))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillDistanceStitchesY:
						if (!short.TryParse(item.Value, out fillDistanceStitchesY))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillEdgingType:
						// A bad value sets the field to default(EdgingType), which need not be the
						// Single it started with.
						if (!Enum.TryParse<EdgingType>(item.Value, out fillEdgingType))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillElement:
						if (!UnionKeyOrId.TryParse(item.Value, out fillElement))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillKind:
						// As with the other enums, a failed parse leaves default(FillKind) in the
						// field.
						if (!Enum.TryParse<FillKind>(item.Value, out fillKind))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillReferenceStartPosition:
						if (!Enum.TryParse<ShapeElementReferencePosition>(item.Value, out fillReferenceStartPosition))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.FillPatternElement:
						if (!UnionKeyOrId.TryParse(item.Value, out fillPatternElement))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					case SerializationName.IsJacquard:
						// bool.TryParse accepts true and false in any letter case. Text such as 1
						// or yes fails, leaving false and reporting an error.
						if (!bool.TryParse(item.Value, out isJacquard))
						{
							node.Name.LocalName.AddFileReport(result.ToString(), ErrorType.JustInvalidXmlTag);
						}
						break;
					// Reached only when a name parsed to a value outside the listed members, which
					// Enum.TryParse allows for numeric text.
					default:
						node.Name.LocalName.AddErrorReport(result.ToString(), WarningType.JustNotValidVersionXmlTag);
						break;
					}
				}
				// Per-attribute errors do not change the result: any version 9 node counts as
				// loaded.
				return true;
			}
		}
		// Reports an unsupported version for this node; no field has been changed at this point.
		node.Name.LocalName.AddFileReport(754.ToString(), ErrorType.JustVersionNotSupportedForXmlTag);
		return false;
	}

	/// <summary>
	/// One event is raised per changed property, carrying which property it was. A setter that
	/// receives an equal value raises nothing.
	/// </summary>
	public event EventHandler<EventArgs<ShapeElementFillOptionsRefProperties>> Changed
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

	/// <summary>How an inside element changes the symbols it fills; kept as set.</summary>
	public SymbolChangeFlagType SymbolChangeFlag { get; set; }

	/// <summary>Whether the fill's pattern element is repeated over the element or placed once (A's shape rasterizer); kept as set, repeat until set.</summary>
	public FillPatternMode PatternMode { get; set; }

	/// <summary>Whether the fill's nodes keep the symbols already in the cells they fill (A's shape rasterizer, in editing); kept as set.</summary>
	public bool KeepExistingSymbols { get; set; }

	public BorderBehaviour BorderBehaviour
	{
		get
		{
			return borderBehaviour;
		}
		set
		{
			// An equal value returns at once, with no undo task, modified mark or event. When
			// Process applies a value that is already current, nothing happens either.
			if (borderBehaviour != value)
			{
				// The old and new values are passed before the field is overwritten; Process later
				// restores them as OldValue and NewValue.
				this.RecordChange(borderBehaviour, value, ShapeElementFillOptionsRefProperties.BorderBehaviour);
				borderBehaviour = value;
				// The field is stored before the event fires, so handlers that read the property
				// get the new value.
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderBehaviour);
			}
		}
	}

	public Key16 BorderColorKey
	{
		get
		{
			return borderColorKey;
		}
		set
		{
			// Only Key is compared. Two Key16 values with the same Key count as equal, so any
			// other difference is ignored and the stored value stays.
			if (borderColorKey.Key != value.Key)
			{
				this.RecordChange(borderColorKey, value, ShapeElementFillOptionsRefProperties.BorderColorKey);
				borderColorKey = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderColorKey);
			}
		}
	}

	public UnionKeyOrId BorderElement
	{
		get
		{
			return borderElement;
		}
		set
		{
			if (borderElement != value)
			{
				this.RecordChange(borderElement, value, ShapeElementFillOptionsRefProperties.BorderElement);
				borderElement = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderElement);
			}
		}
	}

	public short BorderHeightBottom
	{
		get
		{
			return borderHeightBottom;
		}
		set
		{
			if (borderHeightBottom != value)
			{
				// Like each setter here, this records and notifies only on a real change. For
				// example, going from 3 to 5 records old 3 and new 5, and an undo sets 3 back
				// through this setter.
				this.RecordChange(borderHeightBottom, value, ShapeElementFillOptionsRefProperties.BorderHeightBottom);
				borderHeightBottom = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderHeightBottom);
			}
		}
	}

	public short BorderHeightTop
	{
		get
		{
			return borderHeightTop;
		}
		set
		{
			if (borderHeightTop != value)
			{
				this.RecordChange(borderHeightTop, value, ShapeElementFillOptionsRefProperties.BorderHeightTop);
				borderHeightTop = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderHeightTop);
			}
		}
	}

	public short BorderWidthLeft
	{
		get
		{
			return borderWidthLeft;
		}
		set
		{
			if (borderWidthLeft != value)
			{
				this.RecordChange(borderWidthLeft, value, ShapeElementFillOptionsRefProperties.BorderWidthLeft);
				borderWidthLeft = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderWidthLeft);
			}
		}
	}

	public short BorderWidthRight
	{
		get
		{
			return borderWidthRight;
		}
		set
		{
			if (borderWidthRight != value)
			{
				this.RecordChange(borderWidthRight, value, ShapeElementFillOptionsRefProperties.BorderWidthRight);
				borderWidthRight = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.BorderWidthRight);
			}
		}
	}

	public Key16 FillColorKey
	{
		get
		{
			return fillColorKey;
		}
		set
		{
			// Same Key-only comparison as BorderColorKey: a new value with an equal Key is
			// dropped.
			if (fillColorKey.Key != value.Key)
			{
				this.RecordChange(fillColorKey, value, ShapeElementFillOptionsRefProperties.FillColorKey);
				fillColorKey = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillColorKey);
			}
		}
	}

	public short FillDistanceStitchesX
	{
		get
		{
			return fillDistanceStitchesX;
		}
		set
		{
			if (fillDistanceStitchesX != value)
			{
				this.RecordChange(fillDistanceStitchesX, value, ShapeElementFillOptionsRefProperties.FillDistanceStitchesX);
				fillDistanceStitchesX = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillDistanceStitchesX);
			}
		}
	}

	public short FillDistanceStitchesY
	{
		get
		{
			return fillDistanceStitchesY;
		}
		set
		{
			if (fillDistanceStitchesY != value)
			{
				this.RecordChange(fillDistanceStitchesY, value, ShapeElementFillOptionsRefProperties.FillDistanceStitchesY);
				fillDistanceStitchesY = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillDistanceStitchesY);
			}
		}
	}

	public UnionKeyOrId FillPatternElement
	{
		get
		{
			return fillPatternElement;
		}
		set
		{
			if (fillPatternElement != value)
			{
				this.RecordChange(fillPatternElement, value, ShapeElementFillOptionsRefProperties.FillPatternElement);
				fillPatternElement = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillPatternElement);
			}
		}
	}

	public EdgingType FillEdgingType
	{
		get
		{
			return fillEdgingType;
		}
		set
		{
			if (fillEdgingType != value)
			{
				this.RecordChange(fillEdgingType, value, ShapeElementFillOptionsRefProperties.FillEdgingType);
				fillEdgingType = value;
				// Process and CopyTo also go through this setter, so they mark the owner as well.
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillEdgingType);
			}
		}
	}

	public UnionKeyOrId FillElement
	{
		get
		{
			return fillElement;
		}
		set
		{
			if (fillElement != value)
			{
				this.RecordChange(fillElement, value, ShapeElementFillOptionsRefProperties.FillElement);
				fillElement = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillElement);
			}
		}
	}

	public FillKind FillKind
	{
		get
		{
			return fillKind;
		}
		set
		{
			if (fillKind != value)
			{
				this.RecordChange(fillKind, value, ShapeElementFillOptionsRefProperties.FillKind);
				fillKind = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillKind);
			}
		}
	}

	public ShapeElementReferencePosition FillReferenceStartPosition
	{
		get
		{
			return fillReferenceStartPosition;
		}
		set
		{
			if (fillReferenceStartPosition != value)
			{
				this.RecordChange(fillReferenceStartPosition, value, ShapeElementFillOptionsRefProperties.FillReferenceStartPosition);
				fillReferenceStartPosition = value;
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.FillReferenceStartPosition);
			}
		}
	}

	public bool IsJacquard
	{
		get
		{
			return isJacquard;
		}
		set
		{
			if (isJacquard != value)
			{
				this.RecordChange(isJacquard, value, ShapeElementFillOptionsRefProperties.IsJacquard);
				isJacquard = value;
				// A null owner skips the mark, but the event below still fires.
				vision15?.SetModified();
				OnChanged(ShapeElementFillOptionsRefProperties.IsJacquard);
			}
		}
	}

	/// <summary>
	/// Reads this object's fields and writes them through the target's setters, so this object is
	/// not changed. When the target is this class, it records tasks, marks its owner and raises
	/// Changed only for properties whose values differ. The three auto-properties are not copied.
	/// </summary>
	public void CopyTo(IShapeElementFillOptionsRef target)
	{
		target.BorderBehaviour = borderBehaviour;
		// On a target of this class, a key whose Key is already equal is not taken over.
		target.BorderColorKey = borderColorKey;
		target.BorderElement = borderElement;
		target.BorderHeightBottom = borderHeightBottom;
		target.BorderHeightTop = borderHeightTop;
		target.BorderWidthLeft = borderWidthLeft;
		target.BorderWidthRight = borderWidthRight;
		target.FillColorKey = fillColorKey;
		target.FillDistanceStitchesX = fillDistanceStitchesX;
		target.FillDistanceStitchesY = fillDistanceStitchesY;
		target.FillEdgingType = fillEdgingType;
		target.FillElement = fillElement;
		target.FillKind = fillKind;
		target.FillReferenceStartPosition = fillReferenceStartPosition;
		target.FillPatternElement = fillPatternElement;
		target.IsJacquard = isJacquard;
	}

	/// <summary>
	/// Fires with this instance as sender, and setters call it only after the field already holds
	/// the new value.
	/// </summary>
	private void OnChanged(ShapeElementFillOptionsRefProperties property)
	{
		changed.FireEvent(this, new EventArgs<ShapeElementFillOptionsRefProperties>(property));
	}
}
