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
using static A.XmlAttributeExtensions;
using SizeSpecificControlDimensioningData = A.SizeSpecificControlDimensioningData;
using StorageSchema = Lanvemex.Vision.Stores.PatternStore.StorageSchema;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// This non-modelling table stores control dimensioning use by the cutting machine for each point.
	/// </summary>
	internal sealed class TableItemRefControlDimensioningData : global::Lanvemex.Vision.FJD, ITableItemRefControlDimensioning
	{
		/// <summary>
		/// The predefined XML tag names for different data in file.
		/// </summary>
		private enum ControlDimensioningXmlTagEnum
		{
			/// <summary>
			/// XML attribute 'start grading point key'.
			/// </summary>
			StartGradingPointKey = 0,

			/// <summary>
			/// XML attribute 'start grading point'.
			/// </summary>
			StartGradingPoint = 1,

			/// <summary>
			/// XML attribute 'end grading point key'.
			/// </summary>
			EndGradingPointKey = 2,

			/// <summary>
			/// XML attribute 'end grading point'.
			/// </summary>
			EndGradingPoint = 3,

			/// <summary>
			/// XML attribute 'offset'.
			/// </summary>
			Offset = 4,

			/// <summary>
			/// XML attribute 'offset value'.
			/// </summary>
			OffsetValue = 5,

			/// <summary>
			/// XML attribute 'is horizontal'.
			/// </summary>
			IsHorizontal = 6,

			/// <summary>
			/// XML element 'size specific control dimensioning data'.
			/// </summary>
			SizeSpecificControlDimensioningData = 7,

			/// <summary>
			/// XML tag 'ordinal'.
			/// </summary>
			Ordinal = 8,

			/// <summary>
			/// XML tag 'item ref'.
			/// </summary>
			ItemRef = 9,

			/// <summary>
			/// XML tag 'size ordinal'.
			/// </summary>
			SizeOrdinal = 10,

			/// <summary>
			/// XML attribute 'offset translate'.
			/// </summary>
			OffsetTranslate = 11,

			/// <summary>
			/// XML element 'location'.
			/// </summary>
			Location = 12,

			/// <summary>
			/// XML element 'x'.
			/// </summary>
			X = 13,

			/// <summary>
			/// XML element 'y'.
			/// </summary>
			Y = 14,

			/// <summary>
			/// XML element 'is third point required'.
			/// </summary>
			IsThirdPointRequired = 15,
		}

		#region Fields

		/// <summary>
		/// The strating grading point used as reference point for the control measurement,  must be always valid.
		/// </summary>
		private Key16 startGradingPointKey;

		/// <summary>
		/// The end gardaing point used for calculating control legth, must always be valid.
		/// </summary>
		private Key16 endGradingPointKey;

		/// <summary>
		/// The distance off from the the start grading point measuring accros the point line 
		/// in model unit
		/// </summary>
		private double offset;

		/// <summary>
		/// Indicates whether the control dimensioning is horizontal or vertical
		/// </summary>
		private bool isHorizontal;

		/// <summary>
		/// Defines the size specific entry of a control dimensioning data
		/// </summary>
		private readonly List<SizeSpecificControlDimensioningData> sizeSpecificControlDimensioningData = new List<SizeSpecificControlDimensioningData>();

		#endregion
		#region Events

		/// <summary>
		/// The TableItemRefChanged event.
		/// </summary>
		private readonly WeakEvent tableItemRefChanged = new WeakEvent();

		/// <summary>
		/// The SizeSpecificCollectionChanged event.
		/// </summary>
		private readonly WeakEvent sizeSpecificControlDimensioningDataCollectionChanged = new WeakEvent();

		/// <summary>
		/// An event that is raised when a property has been changed.
		/// </summary>
		public event EventHandler<EventArgs<TableItemRefControlDimensioningProperties>> TableItemChanged
		{
			add { this.tableItemRefChanged.Add(value); }
			remove { this.tableItemRefChanged.Remove(value); }
		}

		/// <summary>
		/// The size specific collection changed event description.
		/// </summary>
		public event EventHandler<EventArgs<SizeSpecificControlDimensioningChangeType, ISizeSpecificControlDimensioningData>> SizeSpecificControlDimensioningDataCollectionChanged
		{
			add { this.sizeSpecificControlDimensioningDataCollectionChanged.Add(value); }
			remove { this.sizeSpecificControlDimensioningDataCollectionChanged.Remove(value); }
		}

		#endregion


		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TableItemRefControlDimensioningData" /> class.
		/// </summary>
		/// <param name="table">The table.</param>
		public TableItemRefControlDimensioningData(global::A.TableRefCollectionBase table) : base(table)
		{
		}

		#endregion


		#region ITableItemRefBase Members
		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>
		/// A copy of this instance.
		/// </returns>
		public override ITableItemRefBase QC()
		{
			// The clone starts with no table, so the copy below does not mark any pattern as
			// modified. The size entries it receives are also bound to no table.
			var clone = new TableItemRefControlDimensioningData(null);
			// Passing true also copies the key, so the clone keeps the same identity data as this
			// instance.
			CopyTo(clone, true);
			return clone;
		}
		#endregion

		#region ILanvemexCloneable Members

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>
		/// A copy of this instance.
		/// </returns>
		public new ITableItemRefControlDimensioning LanvemexClone()
		{
			return (ITableItemRefControlDimensioning) this.QC();
		}

		#endregion


		#region Properties

		/// <summary>
		/// Gets the kind of this instance.
		/// </summary>
		public override TableKind Kind => TableKind.ControlDimensioning;

		/// <summary>
		/// Sets the table.
		/// </summary>
		/// <param name="value">The value.</param>
		internal override void SetTable(global::A.TableRefCollectionBase value)
		{
			base.SetTable(value);
			// Size entries always share their owner's table, so moving this item moves its entries
			// too.
			this.sizeSpecificControlDimensioningData.ForEach(p => p.SetParent(value));
		}

		#region ITableItemRefControlDimensioningData Members

		/// <summary>
		/// Gets or sets the starting grading point key.
		/// </summary>
		/// <value>
		/// The starting grading point key.
		/// </value>
		public Key16 StartGradingPointKey
		{
			get { return startGradingPointKey; }
			set
			{
				// Only the Key part is compared. A value with the same Key is not stored and
				// raises no event.
				if (startGradingPointKey.Key != value.Key)
				{
					// The changing notice goes out before the field is assigned, so the old value
					// is captured. The pattern is marked modified before the changed event, so
					// listeners already see the new state.
					ZA(startGradingPointKey, value, TableItemRefControlDimensioningProperties.StartGradingPointKey);
					startGradingPointKey = value;
					cap?.SetModified();
					SendObjectChanged(TableItemRefControlDimensioningProperties.StartGradingPointKey);
				}
			}
		}


		/// <summary>
		/// Gets or sets the ending grading point key.
		/// </summary>
		/// <value>
		/// The ending grading point key.
		/// </value>
		public Key16 EndGradingPointKey
		{
			get { return this.endGradingPointKey; }
			set
			{
				if (this.endGradingPointKey.Key != value.Key)
				{
					ZA(this.endGradingPointKey, value, TableItemRefControlDimensioningProperties.EndGradingPointKey);
					this.endGradingPointKey = value;
					cap?.SetModified();
					SendObjectChanged(TableItemRefControlDimensioningProperties.EndGradingPointKey);
				}
			}
		}

		/// <summary>
		/// Gets or sets the offset.
		/// </summary>
		/// <value>
		/// The offset.
		/// </value>
		public double Offset
		{
			get { return this.offset; }
			set
			{
				// Small floating-point differences count as equal, so tiny changes are dropped and
				// not recorded.
				if (!this.offset.EqualsWithTolerance(value))
				{
					ZA(this.offset, value, TableItemRefControlDimensioningProperties.Offset);
					this.offset = value;
					cap?.SetModified();
					SendObjectChanged(TableItemRefControlDimensioningProperties.Offset);
				}
			}
		}

		/// <summary>
		/// Gets the is horizontal.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is horizontal; otherwise, <c>false</c>.
		/// </value>
		public bool IsHorizontal
		{
			get { return this.isHorizontal; }
			set
			{
				if (this.isHorizontal != value)
				{
					ZA(this.isHorizontal, value, TableItemRefControlDimensioningProperties.IsHorizontal);
					this.isHorizontal = value;
					cap?.SetModified();
					SendObjectChanged(TableItemRefControlDimensioningProperties.IsHorizontal);
				}
			}
		}

		/// <summary>
		/// Gets the Control dimensioning collection.
		/// </summary>
		/// <value>
		/// The control dimensioning collection.
		/// </value>
		public IEnumerable<ISizeSpecificControlDimensioningData> SizeSpecificControlDimensioningDataCollection => this.sizeSpecificControlDimensioningData.AsEnumerable();

		/// <summary>
		/// Createds the size specific control dimensioning data.
		/// </summary>
		/// <returns></returns>
		public ISizeSpecificControlDimensioningData CreateSizeSpecificControlDimensioningData()
		{
			return new SizeSpecificControlDimensioningData(null);
		}

		/// <summary>
		/// Adds the size specific to the Control Dimensioning.
		/// </summary>
		/// <param name="value">The value.</param>
		public void AddSizeSpecificControlDimensioningData(ISizeSpecificControlDimensioningData value)
		{
			// Only the concrete entry type is accepted. Any other implementation is ignored
			// silently and raises no event.
			if (value is SizeSpecificControlDimensioningData control)
			{
				// The entry is bound to this item's table before it is announced, so listeners see
				// it already attached.
				control.SetParent(cap);
				ZA(null, control, SizeSpecificControlDimensioningChangeType.Added);
				sizeSpecificControlDimensioningData.Add(control);
				cap?.SetModified();
				OnSizeSpecificControlDimensioningCollectionChanged(SizeSpecificControlDimensioningChangeType.Added, control);
			}
		}

		/// <summary>
		/// Removes the size specific to the Control Dimensioning.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public bool RemoveSizeSpecificControlDimensioningData(ISizeSpecificControlDimensioningData value)
		{
			if (value is SizeSpecificControlDimensioningData control)
			{
				// Notification and unbinding happen only when the entry was actually in the list.
				// Otherwise the method returns false and nothing is sent.
				if (sizeSpecificControlDimensioningData.Remove(control))
				{
					ZA(control, null, SizeSpecificControlDimensioningChangeType.Removed);
					control.SetParent(null);
					cap?.SetModified();
					OnSizeSpecificControlDimensioningCollectionChanged(SizeSpecificControlDimensioningChangeType.Removed, control);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clears the all size specific from control Dimensioning.
		/// </summary>
		public void ClearAllSizeSpecificControlDimensioningData()
		{
			// The list is copied first because each removal changes the list while it is being
			// walked. Each entry then goes through the normal removal path, so it raises its own
			// Delete notification and undo record.
			sizeSpecificControlDimensioningData.ToList().ForEach(RemoveSizeSpecificControlDimensioningDataCollection);
		}
		#endregion

		#endregion
		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="withKey">if set to <c>true</c> [with key].</param>
		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			CopyTo((TableItemRefControlDimensioningData) item, withKey);
		}

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="withKey">if set to <c>true</c> [with key].</param>
		public void CopyTo(TableItemRefControlDimensioningData item, bool withKey = false)
		{
			CopyBaseTo(item, withKey);
			// The copy runs through the public setters. Any value that differs on the target
			// therefore raises its changing and changed events there, and equal values are
			// skipped.
			item.StartGradingPointKey = this.startGradingPointKey;
			item.EndGradingPointKey = this.endGradingPointKey;
			item.IsHorizontal = this.isHorizontal;
			item.Offset = this.offset;
			// The clone's own entries are dropped directly, with no events or undo records. Only
			// the copies added below announce themselves, each as a Create change.
			item.sizeSpecificControlDimensioningData.Clear();
			foreach (var t in this.sizeSpecificControlDimensioningData)
			{
				// Each entry is copied into a new object rather than shared, so the source and the
				// copy can change their entries independently.
				var sycdata = item.CreateSizeSpecificControlDimensioningData();
				t.CopyTo(sycdata);
				item.AddSizeSpecificControlDimensioningData(sycdata);
			}
		}

		/// <summary>
		/// Sends the object changed.
		/// </summary>
		/// <param name="itemRefProperties">The item reference properties.</param>
		protected override void OnPropertyChanged(TableItemRefBaseProperty itemRefProperties)
		{
			// The base property is matched to this class's enum by name. A name that has no member
			// here makes Enum.Parse throw an ArgumentException.
			SendObjectChanged((TableItemRefControlDimensioningProperties) Enum.Parse(typeof(TableItemRefControlDimensioningProperties), itemRefProperties.ToString()));
		}

		/// <summary>
		/// Sends the object changed.
		/// </summary>
		/// <param name="itemRefControlDimenstioningProperties">The item reference control dimenstioning properties.</param>
		private void SendObjectChanged(TableItemRefControlDimensioningProperties itemRefControlDimenstioningProperties)
		{
			this.tableItemRefChanged.FireEvent(this, new EventArgs<TableItemRefControlDimensioningProperties>(itemRefControlDimenstioningProperties));
		}

		/// <summary>
		/// Called when [size specific control dimensioning collection changed].
		/// </summary>
		/// <param name="sizeSpecificControlDimensioningChangeType">Type of the size specific control dimensioning change.</param>
		/// <param name="sizeSpecificControlDimensioningData">The size specific control dimensioning data.</param>
		private void OnSizeSpecificControlDimensioningCollectionChanged(SizeSpecificControlDimensioningChangeType sizeSpecificControlDimensioningChangeType, ISizeSpecificControlDimensioningData sizeSpecificControlDimensioningData)
		{
			this.sizeSpecificControlDimensioningDataCollectionChanged.FireEvent(this, new EventArgs<SizeSpecificControlDimensioningChangeType, ISizeSpecificControlDimensioningData>(sizeSpecificControlDimensioningChangeType, sizeSpecificControlDimensioningData));
		}

		/// <summary>
		/// Processes the data according to the process type.
		/// </summary>
		/// <param name="dataTaskRef">
		/// The data task ref.
		/// </param>
		/// <param name="processType">
		/// Type of the process.
		/// </param>
		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);

			// The task type is an Enum boxed as object, so the "as" cast gives null for any other
			// enum type. Size-entry tasks then fall through to the check below.
			var propertyType = dataTaskRef.Property as TableItemRefControlDimensioningProperties?;
			if (propertyType.HasValue)
			{
				switch (propertyType.Value)
				{
					case TableItemRefControlDimensioningProperties.StartGradingPointKey:
						{
							// Undo restores the value held before the change. Any other process
							// type reapplies the new value. The setter records its own changing
							// entry for the step.
							StartGradingPointKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>) dataTaskRef).OldValue : ((IDataTaskRef<Key16>) dataTaskRef).NewValue;
							return;
						}
					case TableItemRefControlDimensioningProperties.EndGradingPointKey:
						{
							EndGradingPointKey = processType == ProcessType.Undo ? ((IDataTaskRef<Key16>)dataTaskRef).OldValue : ((IDataTaskRef<Key16>)dataTaskRef).NewValue;
							return;
						}
					case TableItemRefControlDimensioningProperties.Offset:
						{
							Offset = processType == ProcessType.Undo ? ((IDataTaskRef<double>)dataTaskRef).OldValue : ((IDataTaskRef<double>)dataTaskRef).NewValue;
							return;
						}
					case TableItemRefControlDimensioningProperties.IsHorizontal:
						{
							IsHorizontal = processType == ProcessType.Undo ? ((IDataTaskRef<bool>)dataTaskRef).OldValue : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
							return;
						}
					default:
						{
							// Any property of this enum without a case here is rejected with an
							// exception, not ignored.
							throw new ArgumentOutOfRangeException();
						}
				}
			}

			var changeType = dataTaskRef.Property as SizeSpecificControlDimensioningChangeType?;
			if (changeType.HasValue)
			{
				switch (changeType.Value)
				{
					// A recorded deletion is undone by adding the entry back and redone by
					// removing it again. A task with no original entry is skipped.
					case SizeSpecificControlDimensioningChangeType.Removed:
						{
							if (((IDataTaskRef<SizeSpecificControlDimensioningData>) dataTaskRef).OldValue != null)
							{
								if (processType == ProcessType.Redo)
								{
									RemoveSizeSpecificControlDimensioningData(((IDataTaskRef<SizeSpecificControlDimensioningData>) dataTaskRef).OldValue);
								}
								else
								{
									AddSizeSpecificControlDimensioningData(((IDataTaskRef<SizeSpecificControlDimensioningData>) dataTaskRef).OldValue);
								}
							}
							break;
						}
					// A recorded creation is the mirror case: redo adds the new entry and any
					// other type removes it. A task with no new entry does nothing.
					case SizeSpecificControlDimensioningChangeType.Added:
						{
							if (((IDataTaskRef<SizeSpecificControlDimensioningData>)dataTaskRef).NewValue != null)
							{
								if (processType == ProcessType.Redo)
								{
									AddSizeSpecificControlDimensioningData(((IDataTaskRef<SizeSpecificControlDimensioningData>)dataTaskRef).NewValue);
								}
								else
								{
									RemoveSizeSpecificControlDimensioningData(((IDataTaskRef<SizeSpecificControlDimensioningData>)dataTaskRef).NewValue);
								}
							}
							break;
						}
					default:
						{
							throw new ArgumentOutOfRangeException();
						}
				}
			}
		}

		/// <summary>
		/// Saves this instance into the given xml node.
		/// </summary>
		/// <param name="schema">The StorageSchema</param>
		/// <param name="targetNode">The xml node that receives the data.</param>
		/// <returns>
		/// The target node, or null when the schema holds no version for this data.
		/// </returns>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// A version of 0 means the schema has no version for this data. Nothing is written and
			// null is returned.
			var version = schema.GetVersion(StorageComponent.TableItemRefControlDimensioningData);

			if (version == 0)
			{
				return null;
			}

			if (version == StorageSchema.v1_0)
			{
				// The version is written as the Ordinal attribute, which is what Load reads back
				// to choose its format.
				targetNode.SetAttribute(ControlDimensioningXmlTagEnum.Ordinal, version);
				// Default values are left out. A zero key, a near-zero offset and a false flag
				// write no attribute, so on load the fields keep whatever the instance already
				// holds.
				if (this.startGradingPointKey.Key != 0)
				{
					targetNode.SetAttribute(ControlDimensioningXmlTagEnum.StartGradingPointKey, this.startGradingPointKey);
				}
				if (this.endGradingPointKey.Key != 0)
				{
					targetNode.SetAttribute(ControlDimensioningXmlTagEnum.EndGradingPointKey, this.endGradingPointKey);
				}
				if (!this.offset.EqualsWithTolerance(default(double)))
				{
					targetNode.SetAttribute(ControlDimensioningXmlTagEnum.Offset, this.offset);
				}
				if (this.isHorizontal)
				{
					targetNode.SetAttribute(ControlDimensioningXmlTagEnum.IsHorizontal, this.isHorizontal);
				}
				foreach (var fluteImage in this.sizeSpecificControlDimensioningData)
				{
					// Each entry writes itself into its own child element, so the file holds as
					// many of these elements as there are entries, and none when the list is
					// empty.
					targetNode.Add(fluteImage.Save(schema, new XElement(ControlDimensioningXmlTagEnum.SizeSpecificControlDimensioningData.ToString())));
				}
			}
			else
			{
				throw new InvalidOperationException($"The version {version} of '{this.GetType().FullName}' is not supported.");
			}
			// The base data is always written last, under a separate ItemRef child element.
			targetNode.Add(base.Save(schema, new XElement(ControlDimensioningXmlTagEnum.ItemRef.ToString())));
			return targetNode;
		}

		/// <summary>
		/// Loads a xml into this instance
		/// </summary>
		/// <param name="node">A xml node which contains the xml.</param>
		/// <returns>
		///   <c>true</c> on success; otherwise <c>false</c>
		/// </returns>
		public override bool Load(XElement node)
		{
			// Without a version attribute the format cannot be chosen, so an error is logged and
			// the load fails.
			var version = node.GetAttributeAsInt(ControlDimensioningXmlTagEnum.Ordinal.ToString());

			if (!version.HasValue)
			{
				node.Name.LocalName.AddError(node.Name.LocalName, ErrorType.Common04, false);
				return false;
			}

			switch (version.Value)
			{
				// In this format a size entry is read only from its SizeOrdinal and
				// OffsetTranslate attributes.
				case StorageSchema.v1_0_VALUE:
					{
						foreach (var attribute in node.Attributes())
						{
							// Attribute names that are not in the tag enum only raise a warning,
							// and loading goes on.
							if (!Enum.TryParse(attribute.Name.LocalName, out ControlDimensioningXmlTagEnum tag))
							{
								node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
							}
							else
							{
								switch (tag)
								{
									case ControlDimensioningXmlTagEnum.StartGradingPointKey:
										{
											// The parsed key is written straight into the field.
											// On a failed parse only a warning is logged.
											if (!Key16.TryParse(attribute.Value, out this.startGradingPointKey))
											{
												node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.EndGradingPointKey:
										{
											if (!Key16.TryParse(attribute.Value, out this.endGradingPointKey))
											{
												node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.Offset:
										{
											if (!double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out this.offset))
											{
												node.Name.LocalName.AddError(tag, ErrorType.Common08, false);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.IsHorizontal:
										{
											// Boolean.TryParse sets the field to false when it
											// fails, so an unreadable value loads as vertical.
											if (!Boolean.TryParse(attribute.Value, out this.isHorizontal))
											{
												node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
											}
											break;
										}
									// The version was already read before this loop, so the
									// attribute is skipped here.
									case ControlDimensioningXmlTagEnum.Ordinal:
										{
											break;
										}
									// Tags that exist in the enum but do not belong on this node
									// are reported, not applied.
									default:
										{
											node.Name.LocalName.AddWarning(tag.ToString(), WarningType.Filehandling03);
											break;
										}
								}
							}
						}
						foreach (var element in node.Elements())
						{
							if (!Enum.TryParse(element.Name.LocalName, out ControlDimensioningXmlTagEnum tag))
							{
								node.Name.LocalName.AddWarning(element.Name.LocalName, WarningType.Filehandling06);
							}
							else
							{
								switch (tag)
								{
									case ControlDimensioningXmlTagEnum.SizeSpecificControlDimensioningData:
										{
											var sizeSpecificControlDimensioningDataOrdinalAttribute = element.Attribute(ControlDimensioningXmlTagEnum.SizeOrdinal.ToString());
											var sizeSpecificControlDimensioningDataTranslateAttribute = element.Attribute(ControlDimensioningXmlTagEnum.OffsetTranslate.ToString());
											// An entry missing either attribute is skipped with a
											// warning. The other entries still load.
											if (sizeSpecificControlDimensioningDataOrdinalAttribute == null || sizeSpecificControlDimensioningDataTranslateAttribute == null)
											{
												node.Name.LocalName.AddWarning(element.Name.LocalName, WarningType.Filehandling04);
												break;
											}
											// An unparsable size ordinal or offset drops only this
											// entry and logs an error. The load as a whole still
											// succeeds.
											if (!Guid.TryParse(sizeSpecificControlDimensioningDataOrdinalAttribute.Value, out var sizeOrdinal))
											{
												node.Name.LocalName.AddError(ControlDimensioningXmlTagEnum.SizeOrdinal.ToString(), ErrorType.Common08, false);
												break;
											}
											if (!int.TryParse(sizeSpecificControlDimensioningDataTranslateAttribute.Value, out var translateValue))
											{
												node.Name.LocalName.AddError(ControlDimensioningXmlTagEnum.OffsetTranslate.ToString(), ErrorType.Common08, false);
												break;
											}
											var sizeSpecificControlDimensioningData = CreateSizeSpecificControlDimensioningData();
											sizeSpecificControlDimensioningData.ShapeSizeId = sizeOrdinal;
											sizeSpecificControlDimensioningData.LengthInStitches = translateValue;
											// Adding goes through the normal path, so every loaded
											// entry raises a Create event and an undo record.
											AddSizeSpecificControlDimensioningData(sizeSpecificControlDimensioningData);
											break;
										}
									case ControlDimensioningXmlTagEnum.ItemRef:
										{
											foreach (var attribute in element.Attributes())
											{
												var attributeText = attribute.Name.LocalName;
												if (attributeText.Equals(((ControlDimensioningXmlTagEnum.Ordinal).ToString())))
												{
													// An unreadable ordinal aborts the whole load. By
													// then the attributes and any earlier entries are
													// already applied to this instance.
													if (!Key16.TryParse(attribute.Value, out Key16 ordinal))
													{
														node.Name.LocalName.AddError(tag, ErrorType.Common08, false);
														return false;
													}
													Key = ordinal;
												}
												else if (attributeText.Equals(((ControlDimensioningXmlTagEnum.ItemRef).ToString())))
												{
													// Here the ItemRef attribute holds the IsRef flag. A
													// bad value is logged and leaves IsRef unchanged.
													if (!Boolean.TryParse(attribute.Value, out var isRef))
													{
														node.Name.LocalName.AddError(tag, ErrorType.Common08, false);
													}
													else
													{
														IsUsed = isRef;
													}
												}
											}
											break;
										}
									default:
										{
											node.Name.LocalName.AddWarning(tag.ToString(), WarningType.Filehandling03);
											break;
										}
								}
							}
						}
						break;
					}
				// In this format each size entry and the base data parse themselves.
				case StorageSchema.v1_0:
					{
						foreach (var attribute in node.Attributes())
						{
							if (!Enum.TryParse(attribute.Name.LocalName, out ControlDimensioningXmlTagEnum tag))
							{
								node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
							}
							else
							{
								switch (tag)
								{
									case ControlDimensioningXmlTagEnum.StartGradingPointKey:
										{
											if (!Key16.TryParse(attribute.Value, out this.startGradingPointKey))
											{
												node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.EndGradingPointKey:
										{
											if (!Key16.TryParse(attribute.Value, out this.endGradingPointKey))
											{
												node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.Offset:
										{
											if (!double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out this.offset))
											{
												node.Name.LocalName.AddError(tag, ErrorType.Common08, false);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.IsHorizontal:
										{
											if (!Boolean.TryParse(attribute.Value, out this.isHorizontal))
											{
												node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Filehandling02);
											}
											break;
										}
									case ControlDimensioningXmlTagEnum.Ordinal:
										{
											break;
										}
									default:
										{
											node.Name.LocalName.AddWarning(tag.ToString(), WarningType.Filehandling03);
											break;
										}
								}
							}
						}
						foreach (var element in node.Elements())
						{

							if (!Enum.TryParse(element.Name.LocalName, out ControlDimensioningXmlTagEnum tag))
							{
								node.Name.LocalName.AddWarning(element.Name.LocalName, WarningType.Filehandling06);
							}
							else
							{
								switch (tag)
								{
									case ControlDimensioningXmlTagEnum.SizeSpecificControlDimensioningData:
										{
											var size = CreateSizeSpecificControlDimensioningData();
											// The first entry that fails to load stops the load
											// with false. Entries added before it stay in the
											// list.
											if (!size.Load(element))
											{
												return false;
											}
											AddSizeSpecificControlDimensioningData(size);
											break;
										}
									case ControlDimensioningXmlTagEnum.ItemRef:
										{
											// If the base data fails to load, the whole load
											// returns false, keeping what was already read.
											if (!base.Load(element))
											{
												return false;
											}
											break;
										}
									default:
										{
											node.Name.LocalName.AddWarning(tag.ToString(), WarningType.Filehandling03);
											break;
										}
								}
							}
						}
						break;
					}
				default:
					{
						// An unknown version is logged as an error, but the method still returns
						// true, having loaded nothing.
						node.Name.LocalName.AddError(ControlDimensioningXmlTagEnum.Ordinal, ErrorType.Common04, false);
						break;
					}
			}
			return true;
		}

		/// <summary>
		/// Removes the size specific to the Textile.
		/// </summary>
		/// <param name="sizeSpecificControlDimensioningData">The size specific control dimensioning data.</param>
		private void RemoveSizeSpecificControlDimensioningDataCollection(SizeSpecificControlDimensioningData sizeSpecificControlDimensioningData)
		{
			RemoveSizeSpecificControlDimensioningData(sizeSpecificControlDimensioningData);
		}
	}
}
