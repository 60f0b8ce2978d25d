/*
 * Represents one row-range mark entry in a table, with four editable properties (item type, color,
 * description, empty-item flag) and flags derived from the item's key. Each setter hands old and
 * new values to ZA, marks the owner modified and raises TableItemChanged. Process replays a
 * recorded change through those same setters. Save writes only non-default values plus a nested
 * base element and a version attribute. Load accepts two format versions that lay out their
 * attributes differently.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;

namespace A
{
    internal sealed class TableItemRefRowRangeMark : FJD, ITableItemRefRowRangeMark
    {
		public TableItemRefRowRangeMark(TableRefCollectionBase mainTable)
			: base(mainTable)
		{
		}

		/// <summary>
		/// Makes a detached copy with no main table and copies every property including the key, so
		/// the clone keeps the same identity-derived flags.
		/// </summary>
		public override ITableItemRefBase QC()
		{
			TableItemRefRowRangeMark clone = new TableItemRefRowRangeMark(null);
			UC(clone, true);
			return clone;
		}

		public ITableItemRefRowRangeMark LanvemexClone()
		{
			return (ITableItemRefRowRangeMark)QC();
		}

		private readonly WeakEvent tableItemChanged = new WeakEvent();
		/// <summary>
		/// Subscribers are kept through the WeakEvent field rather than a plain delegate, and every
		/// add and remove goes through it.
		/// </summary>
		public event EventHandler<EventArgs<TableItemRefRowRangeMarkProperties>> TableItemChanged
		{
			add
			{
				TNR.J(tableItemChanged, value);
			}
			remove
			{
				XNR.J(tableItemChanged, value);
			}
		}

		public override TableKind Kind => TableKind.RowRangeMark;

		/// <summary>
		/// Fills in a color only while itemColor still equals the EFK.J() value it starts with,
		/// deriving it from the item's Key16; a color already set or loaded is left alone.
		/// </summary>
		protected override void GC()
		{
			if (itemColor == EFK.J())
			{
				Key16 key = MQM.J(this);
				itemColor = OFK.J(ref key);
			}
		}

		private TableItemRowRangeMarkType itemType;
		public TableItemRowRangeMarkType ItemType
		{
			get
			{
				return itemType;
			}
			// Private, so the type only changes through UC, Process or Load.
			private set
			{
				// Assigning an equal value does nothing: no change record, no modified mark, no
				// event.
				if (itemType != value)
				{
					// Runs before the field is written, so it still sees the previous value.
					ZA(itemType, value, TableItemRefRowRangeMarkProperties.ItemType);
					itemType = value;
					cap?.SetModified();
					KC(TableItemRefRowRangeMarkProperties.ItemType);
				}
			}
		}

		private bool isEmptyItemPossible;
		public bool IsEmptyItemPossible
		{
			get
			{
				return isEmptyItemPossible;
			}
			set
			{
				if (isEmptyItemPossible != value)
				{
					ZA(isEmptyItemPossible, value, TableItemRefRowRangeMarkProperties.IsEmptyItemPossible);
					isEmptyItemPossible = value;
					cap?.SetModified();
					KC(TableItemRefRowRangeMarkProperties.IsEmptyItemPossible);
				}
			}
		}

		public bool IsFixedValue => CSG.J(MQM.J(this));

		public bool IsStartElementValue => CSG.J(MQM.J(this)) == true;

		public ushort MainIndex => PSG.J(MQM.J(this));

		public ushort SubIndex
		{
			get
			{
				WDK.J(MQM.J(this), out _, out var subIndex);
				return subIndex;
			}
		}

		public bool IsSubItem
		{
			get
			{
				if (ASG.J(this) > 0)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Without the DSG.J condition, parity of the key decides: key 6 gives true, key 7 gives
		/// false.
		/// </summary>
		public bool IsGroupHeadValue
		{
			get
			{
				if (DSG.J(this))
				{
					return VSG.J(this) == true;
				}
				return (MQM.J(this).Key & 1) == 0;
			}
		}

		public bool IsGroupItemValue => JSG.J(this) == true;

		private DataColor itemColor = EFK.J();
		public DataColor ItemColor
		{
			get
			{
				return itemColor;
			}
			set
			{
				if (itemColor != value)
				{
					ZA(itemColor, value, TableItemRefRowRangeMarkProperties.ItemColor);
					itemColor = value;
					cap?.SetModified();
					KC(TableItemRefRowRangeMarkProperties.ItemColor);
				}
			}
		}

		private string description = string.Empty;
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				if (description != value)
				{
					ZA(description, value, TableItemRefRowRangeMarkProperties.Description);
					description = value;
					cap?.SetModified();
					KC(TableItemRefRowRangeMarkProperties.Description);
				}
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException when item is another table-item type.
		/// </summary>
		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			UC((TableItemRefRowRangeMark)item, withKey);
		}

		/// <summary>
		/// Copies through the target's setters, so the target raises one change event for each
		/// property that actually differs; withKey defaults to false.
		/// </summary>
		public void UC(TableItemRefRowRangeMark tableItemDef, bool withKey = false)
		{
			base.CopyBaseTo(tableItemDef, withKey);
			tableItemDef.ItemType = itemType;
			tableItemDef.ItemColor = itemColor;
			tableItemDef.Description = description;
			tableItemDef.IsEmptyItemPossible = isEmptyItemPossible;
		}

		/// <summary>
		/// Maps a base property to the member of this type's enum with the same name; Enum.Parse
		/// throws ArgumentException if no such member exists.
		/// </summary>
		protected override void OnPropertyChanged(TableItemRefBaseProperty valueChangeHint)
		{
			KC((TableItemRefRowRangeMarkProperties)Enum.Parse(typeof(TableItemRefRowRangeMarkProperties), valueChangeHint.ToString()));
		}

		private void KC(TableItemRefRowRangeMarkProperties tableItemRefRowRangeMarkProperties)
		{
			// Sender is this item and the argument carries the changed property.
			NNR.J(tableItemChanged, new object[] { this, new EventArgs<TableItemRefRowRangeMarkProperties>(tableItemRefRowRangeMarkProperties) });
		}

		/// <summary>
		/// Base properties are handled by the base call; a property of another enum type makes the
		/// nullable cast yield null, so nothing more happens.
		/// </summary>
		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);
			TableItemRefRowRangeMarkProperties? property = dataTaskRef.Property as TableItemRefRowRangeMarkProperties?;
			if (property.HasValue)
			{
				switch (property.Value)
				{
				case TableItemRefRowRangeMarkProperties.ItemColor:
					// Redo applies the recorded new value and any other process type restores the
					// old one; going through the setter raises the change event again.
					ItemColor = (processType == ProcessType.Redo) ? ((IDataTaskRef<DataColor>)dataTaskRef).NewValue : ((IDataTaskRef<DataColor>)dataTaskRef).OldValue;
					return;
				case TableItemRefRowRangeMarkProperties.Description:
					Description = (processType == ProcessType.Redo) ? ((IDataTaskRef<string>)dataTaskRef).NewValue : ((IDataTaskRef<string>)dataTaskRef).OldValue;
					return;
				case TableItemRefRowRangeMarkProperties.ItemType:
					ItemType = (processType == ProcessType.Redo) ? ((IDataTaskRef<TableItemRowRangeMarkType>)dataTaskRef).NewValue : ((IDataTaskRef<TableItemRowRangeMarkType>)dataTaskRef).OldValue;
					return;
				case TableItemRefRowRangeMarkProperties.IsEmptyItemPossible:
					IsEmptyItemPossible = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
					return;
				default:
					throw PYX.J();
				}
			}
		}

		/// <summary>
		/// One schema version means nothing is written and null is returned; only one other version
		/// is supported, and any other version throws.
		/// </summary>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int patternVersion = schema.GetVersion(Kind);
			if (patternVersion == CUJ.J(362516))
			{
				return null;
			}
			if (patternVersion != CUJ.J(362520))
			{
				throw CZQ.J(GetType().Name + HUJ.J(70800) + patternVersion);
			}
			// Values equal to their defaults are omitted, so they come back as defaults on load.
			if (itemColor != EFK.J())
			{
				targetNode.SetAttributeValue(HUJ.J(187192), ACI.J(itemColor));
			}
			if (!string.IsNullOrEmpty(description))
			{
				targetNode.SetAttributeValue(HUJ.J(187197), description);
			}
			if (itemType != 0)
			{
				targetNode.SetAttributeValue(HUJ.J(187202), itemType);
			}
			if (isEmptyItemPossible)
			{
				targetNode.SetAttributeValue(HUJ.J(187207), isEmptyItemPossible);
			}
			// Base data is nested in its own child element.
			targetNode.Add(base.Save(schema, new XElement(HUJ.J(187295))));
			// The version attribute is written only when something else was written, so a node
			// with only the base element still gets it and is returned.
			if (targetNode.HasAttributes || targetNode.HasElements)
			{
				targetNode.SetAttributeValue(HUJ.J(302), patternVersion);
			}
			if (!targetNode.HasAttributes)
			{
				return null;
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, null);
			if (!version.HasValue)
			{
				TCY.J(node.Name.LocalName, ZUJ.J(node.Name), ErrorType.MissingVersion, CUJ.J(362536) != 0);
				return false;
			}
			int formatVersion = version.Value;
			if (formatVersion == CUJ.J(362524))
			{
				// The older format keeps its data on child elements, and its attribute names map
				// to different properties than in the newer format.
				bool legacyFlag = false;
				foreach (XElement element in node.Elements())
				{
					if (element.Name.LocalName != HUJ.J(187292))
					{
						EZQ.J(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
						continue;
					}
					foreach (XAttribute attribute in element.Attributes())
					{
						string name = attribute.Name.LocalName;
						if (name == HUJ.J(187192))
						{
							// An unparsable key aborts the whole load, while a bad color below is
							// only reported.
							if (!KZQ.J(attribute.Value, out Key16 key))
							{
								TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, CUJ.J(362548) != 0);
								return false;
							}
							KQM.J(this, key);
							ushort index = LSG.J(this);
							// The index minus the first base value, from 0 to 3, picks one of four
							// types; otherwise, minus the second base value, from 0 to 2, picks
							// one of three. An index below a base gives a negative difference, and
							// an index in neither range leaves itemType unchanged.
							switch (index - CUJ.J(362556))
							{
							case 0:
								itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362564);
								break;
							case 1:
								itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362568);
								break;
							case 2:
								itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362572);
								break;
							case 3:
								itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362576);
								break;
							default:
								switch (index - CUJ.J(362560))
								{
								case 0:
									itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362580);
									break;
								case 1:
									itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362584);
									break;
								case 2:
									itemType = (TableItemRowRangeMarkType)(byte)CUJ.J(362588);
									break;
								}
								break;
							}
						}
						else if (name == HUJ.J(187197))
						{
							try
							{
								ItemColor = PCI.J(attribute.Value);
							}
							catch (Exception exception)
							{
								IQQ.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, string.Concat(attribute.Value, HUJ.J(194819), typeof(DataColor), HUJ.J(173), exception.Message), CUJ.J(362620) != 0);
							}
						}
						else if (name == HUJ.J(187202))
						{
							Description = attribute.Value;
						}
						else if (name == HUJ.J(187212))
						{
							// The flag is parsed into a local and then applied through DNK.J, not
							// stored in a field of this class.
							if (!GZQ.J(attribute.Value, ref legacyFlag))
							{
								TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, CUJ.J(362628) != 0);
								return false;
							}
							DNK.J(this, legacyFlag);
						}
					}
				}
				return true;
			}
			if (formatVersion == CUJ.J(362528))
			{
				// Attribute names here match those written by Save.
				foreach (XAttribute attribute in node.Attributes())
				{
					string name = attribute.Name.LocalName;
					if (name == HUJ.J(187192))
					{
						try
						{
							ItemColor = PCI.J(attribute.Value);
						}
						catch (Exception exception)
						{
							IQQ.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, string.Concat(attribute.Value, HUJ.J(194819), typeof(DataColor), HUJ.J(173), exception.Message), CUJ.J(362668) != 0);
						}
					}
					else if (name == HUJ.J(187197))
					{
						// Written to the field directly, so no change event is raised while
						// loading.
						description = attribute.Value;
					}
					else if (name == HUJ.J(187202))
					{
						// A bad value is reported but loading continues.
						if (!IOV<TableItemRowRangeMarkType>.J(attribute.Value, out itemType))
						{
							TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, CUJ.J(362676) != 0);
						}
					}
					else if (name == HUJ.J(187207))
					{
						if (!GZQ.J(attribute.Value, ref isEmptyItemPossible))
						{
							TCY.J(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, CUJ.J(362684) != 0);
						}
					}
					else if (name != HUJ.J(302))
					{
						EZQ.J(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
					}
				}
				foreach (XElement element in node.Elements())
				{
					if (element.Name.LocalName == HUJ.J(187295))
					{
						// A failing base load fails the whole load; other child elements only
						// trigger warnings.
						if (!base.Load(element))
						{
							return false;
						}
						continue;
					}
					EZQ.J(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
				}
				return true;
			}
			// Versions other than the two recognised ones are reported as InvalidVersion.
			TCY.J(node.Name.LocalName, HUJ.J(305), ErrorType.InvalidVersion, CUJ.J(362704) != 0);
			return true;
		}
	}
}
