/*
 * Holds the gore settings of a pattern table entry: two flags and two row counts, plus two plain
 * switches that are not stored. Setters skip equal values, record old and new values unless the
 * instance is bare, flag the owner modified and raise Changed, and Process replays records through
 * those setters. Save and Load map the fields to XML attributes named after the members of the
 * private GoreDataRefElement enum, at format version 20, and Load fills fields directly without
 * recording or notifying.
 */
namespace Lanvemex.Vision.Models.DataTasks.PatternData.Tables
{
	using System;
	using System.Xml.Linq;
	using global::A;
	using global::Lanvemex.Components.Data;
	using global::Lanvemex.Components.Data.PatternData;
	using static global::Lanvemex.Components.Data.PatternData.FileReport;
	using global::Lanvemex.Components.Data.PatternData.Tables;
	using global::Lanvemex.Components.Infrastructure;

	internal sealed class GoreDataRef : IGoreDataRef, IDataContractRef, IDataContract
	{
		private IModifyEnqueue modifyEnqueue;

		private bool isBindOff;

		private bool isAlignNumberOfRows;

		private short numberOfRowsInGore;

		private short numberOfRowsAdditional;

		private readonly WeakEvent changed = new WeakEvent();

		internal void SetModifyEnqueue(IModifyEnqueue modifyEnqueue)
		{
			this.modifyEnqueue = modifyEnqueue;
		}

		private void OnChanged(GoreDataRefProperties property)
		{
			this.changed.FireEvent(this, new EventArgs<GoreDataRefProperties>(property));
		}

		/// <summary>
		/// Instances without an owner never record; with an owner, recording also needs
		/// TransactionManager.Instance to be set.
		/// </summary>
		private void AddDataTaskElement<T>(T oldValue, T newValue, Enum property)
		{
			if (!this.IsBare)
			{
				TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
			}
		}

		/// <summary>
		/// Creates a bare instance: changes are neither recorded nor flagged until SetModifyEnqueue
		/// supplies an owner.
		/// </summary>
		public GoreDataRef()
		{
		}

		public GoreDataRef(IModifyEnqueue modifyEnqueue)
		{
			this.modifyEnqueue = modifyEnqueue;
		}

		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// Records whose Property is not a GoreDataRefProperties value are ignored; each case
			// casts to the type its setter recorded, bool for the flags and short for the counts.
			GoreDataRefProperties? goreDataRefProperties = dataTaskRef.Property as GoreDataRefProperties?;
			if (goreDataRefProperties.HasValue)
			{
				switch (goreDataRefProperties.Value)
				{
				case GoreDataRefProperties.IsBindOff:
					this.IsBindOff = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
					return;
				case GoreDataRefProperties.IsAlignNumberOfRows:
					this.IsAlignNumberOfRows = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
					return;
				case GoreDataRefProperties.NumberOfRowsInGore:
					this.NumberOfRowsInGore = (processType == ProcessType.Redo) ? ((IDataTaskRef<short>)dataTaskRef).NewValue : ((IDataTaskRef<short>)dataTaskRef).OldValue;
					return;
				case GoreDataRefProperties.NumberOfRowsAdditional:
					this.NumberOfRowsAdditional = (processType == ProcessType.Redo) ? ((IDataTaskRef<short>)dataTaskRef).NewValue : ((IDataTaskRef<short>)dataTaskRef).OldValue;
					return;
				default:
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Returns null for schema version 18. Unlike FadeOutRef, the node is returned even when
		/// only the version was written, for example when both flags are false and both counts are
		/// 0.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(UOV.GoreDataRef);
			if (version == 18)
			{
				return null;
			}
			// nameof turns an enum member into its name, so renaming a GoreDataRefElement member
			// changes the file format and Load would then warn about the old names as unknown
			// attributes.
			targetNode.SetAttributeValue(nameof(GoreDataRefElement.v), version);
			if (version != 20)
			{
				throw new NotSupportedException(string.Concat(this.GetType().Name, StringTable.Get(70800), version));
			}
			if (this.isBindOff)
			{
				targetNode.SetAttributeValue(nameof(GoreDataRefElement.s0), this.isBindOff);
			}
			if (this.isAlignNumberOfRows)
			{
				targetNode.SetAttributeValue(nameof(GoreDataRefElement.s2), this.isAlignNumberOfRows);
			}
			if (this.numberOfRowsInGore != 0)
			{
				targetNode.SetAttributeValue(nameof(GoreDataRefElement.s3), this.numberOfRowsInGore);
			}
			if (this.numberOfRowsAdditional != 0)
			{
				targetNode.SetAttributeValue(nameof(GoreDataRefElement.s4), this.numberOfRowsAdditional);
			}
			return targetNode;
		}

		/// <summary>
		/// Returns false after reporting an invalid version when the version attribute is missing
		/// or not 20. Names are matched case-insensitively, so "S3" reads like "s3"; names matching
		/// no member give a warning. A failed parse leaves a flag false or a count 0, because
		/// TryParse writes the default to its out argument.
		/// </summary>
		public bool Load(XElement node)
		{
			int? version = node.ReadVersion(GoreDataRefElement.v);
			if (!version.HasValue)
			{
				FileReport.AddError(node.Name.LocalName, StringTable.Get(305), ErrorType.InvalidVersion, false);
				return false;
			}
			if (version.Value != 20)
			{
				FileReport.AddError(node.Name.LocalName, StringTable.Get(305), ErrorType.InvalidVersion, false);
				return false;
			}
			foreach (XAttribute xattribute in node.Attributes())
			{
				string text = xattribute.Name.LocalName;
				GoreDataRefElement goreDataRefElement;
				if (Enum.TryParse<GoreDataRefElement>(text, true, out goreDataRefElement))
				{
					switch (goreDataRefElement)
					{
					case GoreDataRefElement.v:
						// The version was already checked before the loop, so it is only skipped
						// here.
						continue;
					case GoreDataRefElement.s0:
						if (!bool.TryParse(xattribute.Value, out this.isBindOff))
						{
							FileReport.AddError(node.Name.LocalName, xattribute.Name.LocalName, ErrorType.InvalidValue, false);
						}
						break;
					case GoreDataRefElement.s2:
						if (!bool.TryParse(xattribute.Value, out this.isAlignNumberOfRows))
						{
							FileReport.AddError(node.Name.LocalName, xattribute.Name.LocalName, ErrorType.InvalidValue, false);
						}
						break;
					case GoreDataRefElement.s3:
						if (!short.TryParse(xattribute.Value, out this.numberOfRowsInGore))
						{
							FileReport.AddError(node.Name.LocalName, xattribute.Name.LocalName, ErrorType.InvalidValue, false);
						}
						break;
					case GoreDataRefElement.s4:
						if (!short.TryParse(xattribute.Value, out this.numberOfRowsAdditional))
						{
							FileReport.AddError(node.Name.LocalName, xattribute.Name.LocalName, ErrorType.InvalidValue, false);
						}
						break;
					default:
						FileReport.AddWarning(node.Name.LocalName, xattribute.Name.LocalName, WarningType.UnknownAttribute);
						break;
					}
				}
				else
				{
					FileReport.AddWarning(node.Name.LocalName, xattribute.Name.LocalName, WarningType.UnknownAttribute);
				}
			}
			return true;
		}

		/// <summary>
		/// True while no owner is attached; bare instances skip undo recording, and their setters'
		/// SetModified calls do nothing through the null-conditional.
		/// </summary>
		public bool IsBare
		{
			get
			{
				return this.modifyEnqueue == null;
			}
		}

		/// <summary>
		/// Only the four stored values are copied, through the target's setters; IsBuildThrough and
		/// SaveFormModule are not.
		/// </summary>
		public void CopyTo(IGoreDataRef target)
		{
			target.IsBindOff = this.isBindOff;
			target.IsAlignNumberOfRows = this.isAlignNumberOfRows;
			target.NumberOfRowsInGore = this.numberOfRowsInGore;
			target.NumberOfRowsAdditional = this.numberOfRowsAdditional;
		}

		public event EventHandler<EventArgs<GoreDataRefProperties>> Changed
		{
			add
			{
				this.changed.Add(value);
			}
			remove
			{
				this.changed.Remove(value);
			}
		}

		public bool IsBindOff
		{
			get
			{
				return this.isBindOff;
			}
			set
			{
				if (this.isBindOff != value)
				{
					this.AddDataTaskElement<bool>(this.isBindOff, value, GoreDataRefProperties.IsBindOff);
					this.isBindOff = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(GoreDataRefProperties.IsBindOff);
				}
			}
		}

		public bool IsAlignNumberOfRows
		{
			get
			{
				return this.isAlignNumberOfRows;
			}
			set
			{
				if (this.isAlignNumberOfRows != value)
				{
					this.AddDataTaskElement<bool>(this.isAlignNumberOfRows, value, GoreDataRefProperties.IsAlignNumberOfRows);
					this.isAlignNumberOfRows = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(GoreDataRefProperties.IsAlignNumberOfRows);
				}
			}
		}

		public short NumberOfRowsInGore
		{
			get
			{
				return this.numberOfRowsInGore;
			}
			set
			{
				if (this.numberOfRowsInGore != value)
				{
					this.AddDataTaskElement<short>(this.numberOfRowsInGore, value, GoreDataRefProperties.NumberOfRowsInGore);
					this.numberOfRowsInGore = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(GoreDataRefProperties.NumberOfRowsInGore);
				}
			}
		}

		// The shape rasterizer's (Unfold) gore switches, kept as set.
		public bool IsBuildThrough { get; set; }

		/// <summary>
		/// Like IsBuildThrough, a plain auto-property: it is not saved, loaded, copied, recorded
		/// for undo or announced through Changed.
		/// </summary>
		public bool SaveFormModule { get; set; }

		public short NumberOfRowsAdditional
		{
			get
			{
				return this.numberOfRowsAdditional;
			}
			set
			{
				if (this.numberOfRowsAdditional != value)
				{
					this.AddDataTaskElement<short>(this.numberOfRowsAdditional, value, GoreDataRefProperties.NumberOfRowsAdditional);
					this.numberOfRowsAdditional = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(GoreDataRefProperties.NumberOfRowsAdditional);
				}
			}
		}

		/// <summary>
		/// Member names serve as the XML attribute names in both directions, so only the names,
		/// never the numeric values, appear in the file.
		/// </summary>
		private enum GoreDataRefElement
		{
			s0 = 0,
			s2 = 1,
			s3 = 2,
			s4 = 3,
			v = 4
		}
	}
}
