/*
 * Holds the settings of one fade-out entry in a pattern table and keeps them in step with undo,
 * the owner's modified flag and listeners. Every property setter follows one order: skip an equal
 * value, record old and new values, store, flag the owner modified, then raise Changed. Process
 * replays those records through the same setters, and CopyTo also goes through setters. Save and
 * Load map the fields to XML attributes at format version 20 and leave out default values; Load
 * writes fields directly, so loading records nothing, flags nothing and raises no event.
 */
namespace Lanvemex.Vision.Models.DataTasks.PatternData.Tables
{
	using System;
	using System.Xml.Linq;
	using global::A;
	using global::Lanvemex.Components.Data;
	using global::Lanvemex.Components.Data.IO.KnittingElements;
	using global::Lanvemex.Components.Data.PatternData;
	using static global::Lanvemex.Components.Data.PatternData.FileReport;
	using global::Lanvemex.Components.Data.PatternData.Tables;
	using global::Lanvemex.Components.Infrastructure;

	internal sealed class FadeOutRef : IFadeOutRef, IDataContractRef, IDataContract
	{
		/// <summary>
		/// Owner told of every change; while it is null the instance records no undo data and flags
		/// nothing, and SetModifyEnqueue can attach or detach it later.
		/// </summary>
		private IModifyEnqueue modifyEnqueue;

		private ushort? width;

		private UnionKeyOrId? fillingUnionKeyOrId;

		private short knittingElementOffsetX;

		private bool useKnittingElementColor;

		private bool isNoFadeOutInJacquards;

		private bool isNoOverwriteOfCaColor;

		private readonly WeakEvent changed = new WeakEvent();

		internal void SetModifyEnqueue(IModifyEnqueue modifyEnqueue)
		{
			this.modifyEnqueue = modifyEnqueue;
		}

		private void OnChanged(FadeOutRefProperties property)
		{
			this.changed.FireEvent(this, new EventArgs<FadeOutRefProperties>(property));
		}

		/// <summary>
		/// The property is typed Enum so the record carries a FadeOutRefProperties value that
		/// Process later matches; nothing is recorded without an owner or when
		/// TransactionManager.Instance is null.
		/// </summary>
		private void AddDataTaskElement<T>(T oldValue, T newValue, Enum property)
		{
			if (this.modifyEnqueue != null)
			{
				TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, property);
			}
		}

		public FadeOutRef(IModifyEnqueue modifyEnqueue)
		{
			this.modifyEnqueue = modifyEnqueue;
		}

		/// <summary>
		/// Replays one recorded change. Redo applies the new value and any other process type
		/// restores the old one. The setters run again, so listeners are notified, but nothing new
		/// is recorded unless a transaction is open.
		/// </summary>
		public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// A record whose Property is not a FadeOutRefProperties value yields null here and the
			// call does nothing; a FadeOutRefProperties value with no case below throws.
			FadeOutRefProperties? fadeOutRefProperties = dataTaskRef.Property as FadeOutRefProperties?;
			if (fadeOutRefProperties.HasValue)
			{
				switch (fadeOutRefProperties.Value)
				{
				case FadeOutRefProperties.Width:
					// Each cast must match the type its setter recorded, here ushort?; a record
					// holding another value type would throw InvalidCastException.
					this.Width = (processType == ProcessType.Redo) ? ((IDataTaskRef<ushort?>)dataTaskRef).NewValue : ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
					return;
				case FadeOutRefProperties.FillingUnionKeyOrId:
					this.FillingUnionKeyOrId = (processType == ProcessType.Redo) ? ((IDataTaskRef<UnionKeyOrId?>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId?>)dataTaskRef).OldValue;
					return;
				case FadeOutRefProperties.IsNoFadeOutInJacquards:
					this.IsNoFadeOutInJacquards = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
					return;
				case FadeOutRefProperties.IsNoOverwriteOfCaColor:
					this.IsNoOverwriteOfCaColor = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
					return;
				case FadeOutRefProperties.UseKnittingElementColor:
					this.UseKnittingElementColor = (processType == ProcessType.Redo) ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
					return;
				case FadeOutRefProperties.KnittingElementOffsetX:
					this.KnittingElementOffsetX = (processType == ProcessType.Redo) ? ((IDataTaskRef<short>)dataTaskRef).NewValue : ((IDataTaskRef<short>)dataTaskRef).OldValue;
					return;
				default:
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Reads the fields and assigns through the target's setters, so on a FadeOutRef target
		/// only differing values are recorded, flag the owner and raise Changed.
		/// </summary>
		public void CopyTo(IFadeOutRef target)
		{
			target.Width = this.width;
			target.FillingUnionKeyOrId = this.fillingUnionKeyOrId;
			target.IsNoFadeOutInJacquards = this.isNoFadeOutInJacquards;
			target.IsNoOverwriteOfCaColor = this.isNoOverwriteOfCaColor;
			target.UseKnittingElementColor = this.useKnittingElementColor;
			target.KnittingElementOffsetX = this.knittingElementOffsetX;
		}

		public event EventHandler<EventArgs<FadeOutRefProperties>> Changed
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

		public ushort? Width
		{
			get
			{
				return this.width;
			}
			set
			{
				// The lifted comparison treats null and 0 as different, so changing a width of 0
				// to null is still recorded and raised.
				if (this.width != value)
				{
					// Recording has to come before the assignment, since afterwards the old value
					// is gone.
					this.AddDataTaskElement<ushort?>(this.width, value, FadeOutRefProperties.Width);
					this.width = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(FadeOutRefProperties.Width);
				}
			}
		}

		public UnionKeyOrId? FillingUnionKeyOrId
		{
			get
			{
				return this.fillingUnionKeyOrId;
			}
			set
			{
				// Nullable.Equals counts two nulls as equal and otherwise compares the held
				// values, so assigning the same id again changes nothing.
				if (!Nullable.Equals(this.fillingUnionKeyOrId, value))
				{
					this.AddDataTaskElement<UnionKeyOrId?>(this.fillingUnionKeyOrId, value, FadeOutRefProperties.FillingUnionKeyOrId);
					this.fillingUnionKeyOrId = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(FadeOutRefProperties.FillingUnionKeyOrId);
				}
			}
		}

		public short KnittingElementOffsetX
		{
			get
			{
				return this.knittingElementOffsetX;
			}
			set
			{
				if (this.knittingElementOffsetX != value)
				{
					this.AddDataTaskElement<short>(this.knittingElementOffsetX, value, FadeOutRefProperties.KnittingElementOffsetX);
					this.knittingElementOffsetX = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(FadeOutRefProperties.KnittingElementOffsetX);
				}
			}
		}

		public bool UseKnittingElementColor
		{
			get
			{
				return this.useKnittingElementColor;
			}
			set
			{
				if (this.useKnittingElementColor != value)
				{
					this.AddDataTaskElement<bool>(this.useKnittingElementColor, value, FadeOutRefProperties.UseKnittingElementColor);
					this.useKnittingElementColor = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(FadeOutRefProperties.UseKnittingElementColor);
				}
			}
		}

		public bool IsNoFadeOutInJacquards
		{
			get
			{
				return this.isNoFadeOutInJacquards;
			}
			set
			{
				if (this.isNoFadeOutInJacquards != value)
				{
					this.AddDataTaskElement<bool>(this.isNoFadeOutInJacquards, value, FadeOutRefProperties.IsNoFadeOutInJacquards);
					this.isNoFadeOutInJacquards = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(FadeOutRefProperties.IsNoFadeOutInJacquards);
				}
			}
		}

		public bool IsNoOverwriteOfCaColor
		{
			get
			{
				return this.isNoOverwriteOfCaColor;
			}
			set
			{
				if (this.isNoOverwriteOfCaColor != value)
				{
					this.AddDataTaskElement<bool>(this.isNoOverwriteOfCaColor, value, FadeOutRefProperties.IsNoOverwriteOfCaColor);
					this.isNoOverwriteOfCaColor = value;
					this.modifyEnqueue?.SetModified();
					this.OnChanged(FadeOutRefProperties.IsNoOverwriteOfCaColor);
				}
			}
		}

		/// <summary>
		/// Returns null without writing when the schema asks for version 18, and throws for any
		/// version other than 18 or 20. Each value is written only when it differs from its
		/// default, and the version attribute is added only if something else was written. For
		/// example, width 12 with all other fields at default gives the width and version
		/// attributes; all defaults return null.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int version = schema.GetVersion(UOV.FadeOutRef);
			if (version == 18)
			{
				return null;
			}
			if (version != 20)
			{
				throw new NotSupportedException(string.Concat(this.GetType().Name, StringTable.Get(70800), version));
			}
			if (this.width.HasValue)
			{
				targetNode.SetAttributeValue(StringTable.Get(187192), this.width.Value);
			}
			if (this.fillingUnionKeyOrId.HasValue)
			{
				targetNode.SetAttributeValue(StringTable.Get(187207), this.fillingUnionKeyOrId.Value);
				// The id is also resolved through the allocation table taken from the dependency
				// container; if the table is absent or returns no value, only the stored id is
				// written.
				IKnittingElementAllocationTable allocationTable = global::Lanvemex.DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
				UnionKeyOrId? allocatedUnionKeyOrId = allocationTable?.ResolveUnionKeyOrId(this.fillingUnionKeyOrId.Value);
				if (allocatedUnionKeyOrId.HasValue)
				{
					targetNode.SetAttributeValue(StringTable.Get(187212), allocatedUnionKeyOrId.Value);
				}
			}
			if (this.isNoFadeOutInJacquards)
			{
				targetNode.SetAttributeValue(StringTable.Get(187217), this.isNoFadeOutInJacquards);
			}
			if (this.isNoOverwriteOfCaColor)
			{
				targetNode.SetAttributeValue(StringTable.Get(187222), this.isNoOverwriteOfCaColor);
			}
			if (this.useKnittingElementColor)
			{
				targetNode.SetAttributeValue(StringTable.Get(187227), this.useKnittingElementColor);
			}
			if (this.knittingElementOffsetX != 0)
			{
				targetNode.SetAttributeValue(StringTable.Get(187232), this.knittingElementOffsetX);
			}
			if (targetNode.HasAttributes)
			{
				targetNode.SetAttributeValue(StringTable.Get(302), version);
			}
			if (!targetNode.HasAttributes)
			{
				return null;
			}
			return targetNode;
		}

		/// <summary>
		/// Returns false after reporting an invalid version when the version attribute is missing
		/// or not 20, and then reads nothing. Otherwise each attribute is matched by name: a bad
		/// value is reported while the rest still load, an unknown name gives a warning, and the
		/// result is true. Fields with no attribute keep their current values.
		/// </summary>
		public bool Load(XElement node)
		{
			int? version = node.ReadVersion(StringTable.Get(302));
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
			foreach (XAttribute attribute in node.Attributes())
			{
				string name = attribute.Name.LocalName;
				// Passed over without any check: the version, the resolved id that Save writes
				// next to the filling id, and two names that Save never writes.
				if (name == StringTable.Get(302) || name == StringTable.Get(187197) || name == StringTable.Get(187202) || name == StringTable.Get(187212))
				{
					continue;
				}
				if (name == StringTable.Get(187192))
				{
					ushort widthValue;
					if (ushort.TryParse(attribute.Value, out widthValue))
					{
						this.width = new ushort?(widthValue);
					}
					else
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
					}
				}
				else if (name == StringTable.Get(187207))
				{
					UnionKeyOrId unionKeyOrId;
					if (UnionKeyOrId.TryParse(attribute.Value, out unionKeyOrId))
					{
						this.fillingUnionKeyOrId = new UnionKeyOrId?(unionKeyOrId);
					}
					else
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
					}
				}
				else if (name == StringTable.Get(187217))
				{
					// bool.TryParse writes false to its out argument on failure, so a bad value
					// replaces the current flag with false, and the offset likewise becomes 0;
					// width and filling id parse into locals and keep their old value on failure.
					if (!bool.TryParse(attribute.Value, out this.isNoFadeOutInJacquards))
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
					}
				}
				else if (name == StringTable.Get(187222))
				{
					if (!bool.TryParse(attribute.Value, out this.isNoOverwriteOfCaColor))
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
					}
				}
				else if (name == StringTable.Get(187227))
				{
					if (!bool.TryParse(attribute.Value, out this.useKnittingElementColor))
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
					}
				}
				else if (name == StringTable.Get(187232))
				{
					if (!short.TryParse(attribute.Value, out this.knittingElementOffsetX))
					{
						FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, false);
					}
				}
				else
				{
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
				}
			}
			return true;
		}
	}
}
