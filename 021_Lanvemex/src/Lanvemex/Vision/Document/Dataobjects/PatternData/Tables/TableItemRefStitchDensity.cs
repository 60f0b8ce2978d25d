/*
 * Holds one stitch-density table entry: a colour, a description, row and needle counts, optional
 * after-knit check counts, and wish and real values. Each notifying setter does the same steps in
 * order: it skips equal values, calls ZA with the old and new value, stores the value, marks the
 * owning table modified and raises TableItemChanged. Process replays undo and redo entries through
 * those same setters. Save and Load map the fields to XML attributes by schema version and keep
 * base-class data in a child element named b. QC and UC build copies.
 */
using JetBrains.Annotations;
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.IO.PatternData.Tables;

namespace Lanvemex.Vision.Document.Dataobjects.PatternData.Tables
{
	sealed class TableItemRefStitchDensity : FJD, ITableItemRefStitchDensity
	{
		private DataColor itemColor = DataColor.Empty;
		private string description = string.Empty;
		/// <summary>
		/// Rows and needles both default to 30. Save omits them at that value, and Load leaves the
		/// default in place when the attribute is absent.
		/// </summary>
		private double rows = 30;
		private double needles = 30;
		/// <summary>
		/// Null means no check count was entered. Save writes t0 and t1 only when these have a
		/// value.
		/// </summary>
		private double? rowsAfterKnitForChecking;
		private double? needlesAfterKnitForChecking;
		private double wish;
		private double realValue;

		/// <summary>
		/// Backs the TableItemChanged event, whose add and remove accessors forward to it.
		/// </summary>
		private readonly WeakEvent tableItemChanged = new WeakEvent(nameof(TableItemChanged));

		public TableItemRefStitchDensity(global::A.TableRefCollectionBase document)
			: base(document)
		{
		}

		#region Serialization support

		/// <summary>
		/// Base properties are processed first. Then, if the entry's Property is one of this
		/// class's own properties, the matching value is applied.
		/// </summary>
		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);

			// A Property of another enum type gives null here, so the method returns after base
			// processing.
			var property = dataTaskRef.Property as TableItemRefStitchDensityProperties?;
			if (!property.HasValue)
				return;

			switch (property.Value)
			{
				case TableItemRefStitchDensityProperties.ItemColor:
					// Undo restores OldValue; any other process type applies NewValue. The cast
					// must match the property's type, for example double? for the after-knit
					// counts.
					ItemColor = processType == ProcessType.Undo ? ((IDataTaskRef<DataColor>)dataTaskRef).OldValue : ((IDataTaskRef<DataColor>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.Description:
					Description = processType == ProcessType.Undo ? ((IDataTaskRef<string>)dataTaskRef).OldValue : ((IDataTaskRef<string>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.Rows:
					Rows = processType == ProcessType.Undo ? ((IDataTaskRef<double>)dataTaskRef).OldValue : ((IDataTaskRef<double>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.Needles:
					Needles = processType == ProcessType.Undo ? ((IDataTaskRef<double>)dataTaskRef).OldValue : ((IDataTaskRef<double>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.RowsAfterKnitForChecking:
					RowsAfterKnitForChecking = processType == ProcessType.Undo ? ((IDataTaskRef<double?>)dataTaskRef).OldValue : ((IDataTaskRef<double?>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.NeedlesAfterKnitForChecking:
					NeedlesAfterKnitForChecking = processType == ProcessType.Undo ? ((IDataTaskRef<double?>)dataTaskRef).OldValue : ((IDataTaskRef<double?>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.Wish:
					Wish = processType == ProcessType.Undo ? ((IDataTaskRef<double>)dataTaskRef).OldValue : ((IDataTaskRef<double>)dataTaskRef).NewValue;
					break;
				case TableItemRefStitchDensityProperties.RealValue:
					RealValue = processType == ProcessType.Undo ? ((IDataTaskRef<double>)dataTaskRef).OldValue : ((IDataTaskRef<double>)dataTaskRef).NewValue;
					break;
				// An enum value with no case here, such as a newly added property, throws instead
				// of being ignored.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// The schema decides the format version for this table kind. Version 0 writes nothing and
		/// returns null; version 1 writes attributes and a b child; any other version throws.
		/// </summary>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			var version = schema.GetVersion(Kind);
			switch (version)
			{
				case 0:
					{
						return null;
					}
				case 01:
					{
						// Every attribute after v is optional and is written only when it differs
						// from its default. For example, rows = 30 and no description give a node
						// with no t4 and no t3.
						targetNode.SetAttributeValue(XmlNames.v, version);
						if (rowsAfterKnitForChecking.HasValue)
							targetNode.SetAttributeValue(XmlNames.t0, rowsAfterKnitForChecking.Value);
						if (needlesAfterKnitForChecking.HasValue)
							targetNode.SetAttributeValue(XmlNames.t1, needlesAfterKnitForChecking.Value);
						if (itemColor != DataColor.Empty)
							targetNode.SetAttributeValue(XmlNames.t2, itemColor.ToHex());
						if (!string.IsNullOrWhiteSpace(description))
							targetNode.SetAttributeValue(XmlNames.t3, description);
						// Equals is used rather than ==, so a NaN value also counts as different
						// from 30 and is written.
						if (!rows.Equals(30))
							targetNode.SetAttributeValue(XmlNames.t4, rows);
						if (!needles.Equals(30))
							targetNode.SetAttributeValue(XmlNames.t5, needles);
						break;
					}
				default:
					throw new Exception($"不支持此版本：{version} / {GetType()}");
			}

			// Base data is saved into a separate child element, which Load version 1 hands back to
			// base.Load.
			targetNode.Add(base.Save(schema, new XElement(XmlNames.b.ToString())));
			return targetNode;
		}

		/// <summary>
		/// Returns false only for a missing version, a failed b child in version 1, or a bad Key in
		/// version 0. Unreadable values and unknown names are reported to FileReport and skipped.
		/// An unknown version is reported but still returns true.
		/// </summary>
		public override bool Load(XElement node)
		{
			int? version = node.GetEnumAttributeValue(XmlNames.v);
			if (!version.HasValue)
			{
				// The final argument of true, unlike the false used for single-value errors, goes
				// with the cases where loading stops.
				FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.MissingVersion, true);
				return false;
			}

			switch (version.Value)
			{
				// Version 0 reads row and needle counts from R and Ne, not from t4 and t5. It
				// reads Key, ItemColor and Description straight from the b child's attributes
				// instead of calling base.Load.
				case 0:
					{
						foreach (var attribute in node.Attributes())
						{
							if (!Enum.TryParse(attribute.Name.LocalName, out XmlNames key))
							{
								FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
								continue;
							}

							switch (key)
							{
								case XmlNames.t0:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var oldRowsAfterKnitForChecking))
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
										continue;
									}
									rowsAfterKnitForChecking = oldRowsAfterKnitForChecking;
									break;
								case XmlNames.t1:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var oldNeedlesAfterKnitForChecking))
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
										continue;
									}
									needlesAfterKnitForChecking = oldNeedlesAfterKnitForChecking;
									break;
								// Rows and Needles are set through their properties here, so each
								// load also calls ZA, marks the table and raises events. The t0
								// and t1 values are written straight to their fields.
								case XmlNames.R:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var oldRows))
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
										continue;
									}
									Rows = oldRows;
									break;
								case XmlNames.Ne:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var oldNeedles))
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
										continue;
									}
									Needles = oldNeedles;
									break;
								// Both version attribute spellings are accepted silently.
								case XmlNames.v:
								case XmlNames.V:
									break;
								default:
									FileReport.AddWarning(node.Name.LocalName, key.ToString(), WarningType.UnknownAttribute);
									break;
							}
						}

						foreach (var element in node.Elements())
						{
							if (!Enum.TryParse(element.Name.LocalName, out XmlNames key))
							{
								FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
								continue;
							}

							if (key != XmlNames.b)
							{
								FileReport.AddWarning(node.Name.LocalName, key.ToString(), WarningType.UnknownElement);
								continue;
							}

							// Attributes of b with any other name are ignored without a warning.
							foreach (var attribute in element.Attributes())
							{
								switch (attribute.Name.LocalName)
								{
									// A Key that cannot be parsed aborts the whole load with
									// false.
									case "Key":
										if (!Key16.TryParse(attribute.Value, out var itemKey))
										{
											FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, true);
											return false;
										}
										Key = itemKey;
										break;
									// A bad colour is reported and the colour keeps its previous
									// value.
									case "ItemColor":
										try
										{
											itemColor = DataColor.Parse(attribute.Value);
										}
										catch (Exception e)
										{
											FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, attribute.Value + "”转换为类型“" + typeof(DataColor) + "”的值时出错。" + e.Message, false);
										}
										break;
									case "Description":
										description = attribute.Value;
										break;
								}
							}
						}

						break;
					}
				// Version 1 writes fields directly, without ZA calls or events. The only
				// exceptions are base data and the b child.
				case 01:
					{
						foreach (var attribute in node.Attributes())
						{
							if (!Enum.TryParse(attribute.Name.LocalName, out XmlNames key))
							{
								FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
								continue;
							}

							switch (key)
							{
								case XmlNames.v:
									break;
								case XmlNames.t0:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var rowsAfterKnit))
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
										continue;
									}
									rowsAfterKnitForChecking = rowsAfterKnit;
									break;
								case XmlNames.t1:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var needlesAfterKnit))
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
										continue;
									}
									needlesAfterKnitForChecking = needlesAfterKnit;
									break;
								case XmlNames.t2:
									try
									{
										itemColor = DataColor.Parse(attribute.Value);
									}
									catch (Exception e)
									{
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, attribute.Value + "”转换为类型“" + typeof(DataColor) + "”的值时出错。" + e.Message, false);
										continue;
									}
									break;
								case XmlNames.t3:
									description = attribute.Value;
									break;
								case XmlNames.t4:
									// TryParse writes its out argument even on failure, so an
									// unreadable t4 or t5 leaves 0 in rows or needles, not 30.
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out rows))
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
									break;
								case XmlNames.t5:
									if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out needles))
										FileReport.AddError(node.Name.LocalName, key, ErrorType.UnableToRead, false);
									break;
								default:
									FileReport.AddWarning(node.Name.LocalName, key.ToString(), WarningType.UnknownAttribute);
									break;
							}
						}

						foreach (var element in node.Elements())
						{
							if (!Enum.TryParse(element.Name.LocalName, out XmlNames key))
							{
								FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
								continue;
							}

							// Any element other than b, including pb, only produces a warning.
							switch (key)
							{
								case XmlNames.b:
									if (!base.Load(element))
										return false;
									break;
								default:
									FileReport.AddWarning(node.Name.LocalName, key.ToString(), WarningType.UnknownElement);
									break;
							}
						}

						break;
					}
				default:
					FileReport.AddError(node.Name.LocalName, "未知的数据版本。", ErrorType.UnknownVersion, false);
					break;
			}

			// Missing attributes leave the fields unchanged, because Load never resets them to
			// defaults.
			return true;
		}

		#endregion Serialization support

		public override ITableItemRefBase QC()
		{
			// The copy has no table, so its setters mark no table as modified.
			var qc = new TableItemRefStitchDensity(null);
			UC(qc);
			return qc;
		}

		public ITableItemRefStitchDensity LanvemexClone()
		{
			return (ITableItemRefStitchDensity)QC();
		}

		/// <summary>通知在此库项处理完可能的更改。</summary>
		public event EventHandler<EventArgs<TableItemRefStitchDensityProperties>> TableItemChanged
		{
			add { tableItemChanged.Add(value); }
			remove { tableItemChanged.Remove(value); }
		}

		#region ITableItemRef Members

		public override TableKind Kind => TableKind.StitchDensity;

		#endregion ITableItemRef Members

		#region ITableItemRefStitchDensity Members

		/// <summary>
		/// 获取或设置色块颜色。
		/// </summary>
		public DataColor ItemColor
		{
			get { return itemColor; }
			set
			{
				// Because of this early return, setting the same colour again adds no ZA call, no
				// modified mark and no event.
				if (itemColor == value)
					return;
				ZA(itemColor, value, TableItemRefStitchDensityProperties.ItemColor);
				itemColor = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.ItemColor);
			}
		}

		/// <summary>
		/// 获取或设置描述。
		/// </summary>
		[NotNull]
		public string Description
		{
			get { return description; }
			set
			{
				// Null is stored as an empty string, so Description is never null. Setting null
				// over an empty description is therefore a no-op.
				if (value == null)
					value = string.Empty;
				if (description == value)
					return;
				ZA(description, value, TableItemRefStitchDensityProperties.Description);
				description = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.Description);
			}
		}

		public double Rows
		{
			get { return rows; }
			set
			{
				// double.Equals treats NaN as equal to NaN, so assigning NaN twice fires only
				// once.
				if (rows.Equals(value))
					return;
				ZA(rows, value, TableItemRefStitchDensityProperties.Rows);
				rows = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.Rows);
			}
		}

		public double Needles
		{
			get { return needles; }
			set
			{
				if (needles.Equals(value))
					return;
				ZA(needles, value, TableItemRefStitchDensityProperties.Needles);
				needles = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.Needles);
			}
		}
		public double? RowsAfterKnitForChecking
		{
			get { return rowsAfterKnitForChecking; }
			set
			{
				// Lifted nullable == treats two nulls as equal and null against a number as
				// different.
				if (rowsAfterKnitForChecking == value)
					return;
				ZA(rowsAfterKnitForChecking, value, TableItemRefStitchDensityProperties.RowsAfterKnitForChecking);
				rowsAfterKnitForChecking = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.RowsAfterKnitForChecking);
			}
		}
		public double Wish
		{
			get { return wish; }
			set
			{
				if (wish.Equals(value))
					return;
				ZA(wish, value, TableItemRefStitchDensityProperties.Wish);
				wish = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.Wish);
			}
		}

		public double RealValue
		{
			get { return realValue; }
			set
			{
				if (realValue.Equals(value))
					return;
				ZA(realValue, value, TableItemRefStitchDensityProperties.RealValue);
				realValue = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.RealValue);
			}
		}

		/// <summary>
		/// These two are plain auto-properties: setting them calls no ZA, marks no table, raises no
		/// event. Save, Load and UC do not carry them.
		/// </summary>
		public double? AddOn { get; set; }
		public string Comment { get; set; }

		public double? NeedlesAfterKnitForChecking
		{
			get { return needlesAfterKnitForChecking; }
			set
			{
				if (needlesAfterKnitForChecking == value)
					return;
				ZA(needlesAfterKnitForChecking, value, TableItemRefStitchDensityProperties.NeedlesAfterKnitForChecking);
				needlesAfterKnitForChecking = value;
				_table?.SetModified();
				KC(TableItemRefStitchDensityProperties.NeedlesAfterKnitForChecking);
			}
		}

		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			UC((TableItemRefStitchDensity)item, withKey);
		}

		/// <summary>
		/// Copies the base data first, then six fields through the target's setters. The target
		/// therefore marks its own table and raises its own events. The key is copied only when
		/// withKey is true.
		/// </summary>
		public void UC(TableItemRefStitchDensity target, bool withKey = false)
		{
			base.CopyBaseTo(target, withKey);
			target.ItemColor = itemColor;
			target.Description = description;
			target.Rows = rows;
			target.Needles = needles;
			target.RowsAfterKnitForChecking = rowsAfterKnitForChecking;
			target.NeedlesAfterKnitForChecking = needlesAfterKnitForChecking;
		}

		#endregion ITableItemRefStitchDensity Members

		/// <summary>
		/// Fills in a colour only when none is set, taking it from the entry's Key. An explicit
		/// colour is never overwritten.
		/// </summary>
		protected override void GC()
		{
			if (itemColor == DataColor.Empty)
				itemColor = Key.ToColor();
		}

		protected override void OnPropertyChanged(TableItemRefBaseProperty a)
		{
			// Base property changes are re-raised under the same-named value of this class's enum.
			// Enum.Parse throws if a base name has no counterpart here.
			KC((TableItemRefStitchDensityProperties)Enum.Parse(typeof(TableItemRefStitchDensityProperties), a.ToString()));
		}

		private void KC(TableItemRefStitchDensityProperties property)
		{
			tableItemChanged.FireEvent(this, new EventArgs<TableItemRefStitchDensityProperties>(property));
		}

		/// <summary>
		/// Member names are used as the XML attribute and element names, so renaming a member
		/// changes the file format. Version 1 uses t0 to t5, v and b. Version 0 also reads R, Ne
		/// and V.
		/// </summary>
		private enum XmlNames
		{
			t0,
			t1,
			t2,
			t3,
			t4,
			t5,
			R,
			Ne,
			b,
			pb,
			v,
			V,
		}
	}
}
