#region Using Directives

using System;
using System.Globalization;
using System.Xml.Linq;
using System.Collections.Generic;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

#endregion

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Size table item that holds a measurement: the difference to the next size in cm.
	/// </summary>
	internal sealed partial class TableItemRefMeasurement : TableItemRefMeasurementOrFormulaBase, ITableItemRefMeasurement
	{
		#region Private Constants

		// 1. Document structure and wireup strings.

		enum AttributeType
		{
			/// <summary>
			/// Names are written verbatim as XML attribute and element names and parsed back with
			/// Enum.TryParse, so renaming a member breaks reading of saved files.
			/// </summary>
			t0, // DifferenceToNextSizeInCm
			t1, // Horizontal
			pb, // Base class element
			/// <summary>
			/// Pinned to 3 so the numbers of t0, t1 and pb stay 0 to 2 and v never collides with
			/// them.
			/// </summary>
			v = 3,
		}

		// The storage schema entry of this item and the versions it knows.
		static class Saving
		{
			internal const global::A.UOV Schema = global::A.UOV.TableItemRefMeasurement;
			internal const Int32 Version_2 = 2;
			internal const Int32 Version_3 = 3;
		}

		#endregion

		#region Private Fields (see Saving Changes)

		Double _differenceToNextSizeInCm;

		#endregion

		#region Private Point Members

		readonly WeakEvent _weakEvent = new WeakEvent();

		#endregion

		#region Constructors, Importer

		public TableItemRefMeasurement(global::A.TableRefCollectionBase? table)
			: base(table)
		{
		}

		public override ITableItemRefBase QC()
		{
			TableItemRefMeasurement? clone = new TableItemRefMeasurement(null);

			this.CopyTo(clone, true);

			return clone;
		}

		ITableItemRefMeasurement ITableItemRefMeasurement.LanvemexClone()
			=> (ITableItemRefMeasurement)this.QC();

		#endregion

		#region ITableItemRefMeasurement
		#region Properties

		public event EventHandler<EventArgs<TableItemRefMeasurementProperties>>? TableItemChanged
		{
			add { _weakEvent.Add(value); }
			remove { _weakEvent.Remove(value); }
		}

		#endregion
		#region ITableItemBase Properties

		public override TableKind Kind => TableKind.Measurement;

		#endregion
		#region IMeasurementBase Properties

		// Whether the measurement is taken horizontally, as the file's t1 attribute gives it.
		public Boolean Horizontal { get; set; }

		// The defined value that the measurement table's XML import sets.
		public Double DefinedMeasurement { get; set; }

		public Double DifferenceToNextSizeInCm
		{
			get => _differenceToNextSizeInCm;
			set
			{
				// NanSafeEq keeps a repeated NaN from counting as a change, so no undo entry or
				// change notice is produced for it.
				if (!_differenceToNextSizeInCm.Equals(value))
				{
					// Register for undo / redo with the current data task.

					ZA(_differenceToNextSizeInCm, value, TableItemRefMeasurementProperties.DifferenceToNextSizeInCm);

					// Assign the new value.

					_differenceToNextSizeInCm = value;

					// Notify the owning table and the listeners.

					cap?.SetModified();
					this.OnTableItemChanged(TableItemRefMeasurementProperties.DifferenceToNextSizeInCm);
				}
			}
		}

		#region Copy Overrides

		public override void CopyTo(ITableItemRefBase item, Boolean withKey)
			=> this.CopyTo((TableItemRefMeasurement)item, withKey);

		public void CopyTo(TableItemRefMeasurement TableItemRefMeasurement, Boolean withKey = false)
		{
			base.CopyTo(TableItemRefMeasurement, withKey);

			TableItemRefMeasurement.DifferenceToNextSizeInCm = this.DifferenceToNextSizeInCm;
		}

		#endregion
		#region OnChanged Overrides

		/// <summary>
		/// The base enum value is turned into this class's enum by name, so every member name of
		/// the base enums must also exist in TableItemRefMeasurementProperties, or Enum.Parse
		/// throws.
		/// </summary>
		protected override void OnPropertyChanged(TableItemRefBaseProperty tableItemRefBaseProperties) => this.OnTableItemChanged((TableItemRefMeasurementProperties)Enum.Parse(typeof(TableItemRefMeasurementProperties), tableItemRefBaseProperties.ToString()));
		protected override void KC(TableItemRefMeasurementOrFormulaBaseProperties tableItemRefMeasurementOrFormulaBaseProperties) => this.OnTableItemChanged((TableItemRefMeasurementProperties)Enum.Parse(typeof(TableItemRefMeasurementProperties), tableItemRefMeasurementOrFormulaBaseProperties.ToString()));

		private void OnTableItemChanged(TableItemRefMeasurementProperties tableItemRefMeasurementProperties)
			=> _weakEvent.FireEvent(new object[] { this, new EventArgs<TableItemRefMeasurementProperties>(tableItemRefMeasurementProperties) });

		#endregion
		#region Processing

		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);

			if (dataTaskRef.Property is TableItemRefMeasurementProperties property)
			{
				switch (property)
				{
					// Undo assigns the old value and redo assigns the new value through the
					// setter, so listeners and the replayer see the change again.
					case TableItemRefMeasurementProperties.DifferenceToNextSizeInCm: this.DifferenceToNextSizeInCm = (processType == ProcessType.Undo ? ((IDataTaskRef<Double>)dataTaskRef).OldValue : ((IDataTaskRef<Double>)dataTaskRef).NewValue); break;

					default: throw new ArgumentOutOfRangeException();
				}
			}
		}

		#endregion
		#endregion
		#region Saving

		/// <summary>
		/// Serializes this instance to an XML element and returns it.
		/// Notes: The target node must be empty (not already have childs or attributes).
		/// </summary>
		public override XElement? Save(IStorageSchema schema, XElement targetNode)
		{
			Int32 version = schema.GetVersion(Saving.Schema);

			// < Version 3 (test pilot models)

			if (version == Saving.Version_2)
				return null;

			// Version 3

			else if (version == Saving.Version_3)
			{
				targetNode.SetAttributeValue(AttributeType.v, version);

				// A zero difference is never written, so a file without t0 reads back as zero only
				// if the field was zero before Load.
				if (!_differenceToNextSizeInCm.Equals(0.0))
					targetNode.SetAttributeValue(AttributeType.t0, _differenceToNextSizeInCm);
			}
			else throw global::A.ExceptionCreator.NotImplementedSchemaVersion(this.GetType().Name, version);

			// Serialize the base class.

			targetNode.Add(this.PC(schema, new XElement(AttributeType.pb.ToString())));

			return targetNode;
		}

		#endregion
		#region Loading

		/// <returns>True, if loaded without errors; false, if there are errors.</returns>
		public override Boolean Load(XElement node)
		{
			Int32? schemaVersion = global::Lanvemex.Vision.ControlDataVersionExtensions.ReadVersion(node, AttributeType.v);

			if (!schemaVersion.HasValue)
			{
				FileReport.AddError(node.Name.LocalName, node.Name.ToString(), FileReport.ErrorType.or_root, false);
				return false;
			}

			switch (schemaVersion.Value)
			{
				// Current Version

				case Saving.Version_3:
				{
					// Read the properties.

					foreach (XAttribute attribute in node.Attributes())
					{
						if (!Enum.TryParse(attribute.Name.LocalName, out AttributeType attributeType))
						{
							FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, FileReport.WarningType.UnknownAttribute);
							continue;
						}

						switch (attributeType)
						{
							case AttributeType.v:

								// Version already read.

								break;

							case AttributeType.t0:

								// Parsed with the invariant culture to match how Save writes the
								// double. If parsing fails the error is reported and loading goes
								// on.
								if (!Double.TryParse(attribute.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out this._differenceToNextSizeInCm))
									FileReport.AddError(node.Name.LocalName, attributeType, FileReport.ErrorType.or_element, true);

								break;

							case AttributeType.t1:
							{
								Boolean horizontal = false;

								if (!Boolean.TryParse(attribute.Value, out horizontal))
									FileReport.AddError(node.Name.LocalName, attributeType, FileReport.ErrorType.or_element, false);

								else
									this.Horizontal = horizontal;

								break;
							}

							default: FileReport.AddWarning(node.Name.LocalName, attributeType.ToString(), FileReport.WarningType.UnknownAttribute); break;
						}
					}

					// Read the child elements.

					foreach (XElement element in node.Elements())
					{
						// A child element is accepted only under the name pb. If the base class
						// fails to load, the whole load returns false at once.
						if (!Enum.TryParse(element.Name.LocalName, out AttributeType attributeType))
							FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, FileReport.WarningType.UnknownElement);

						else if (attributeType == AttributeType.pb)
						{
							// The element holds the base class.

							if (!this.PC(element))
								return false;
						}
						else FileReport.AddWarning(node.Name.LocalName, attributeType.ToString(), FileReport.WarningType.UnknownElement);
					}

					break;
				}

				// An unknown version is reported, yet the method still returns true.
				default: FileReport.AddError(node.Name.LocalName, AttributeType.v, FileReport.ErrorType.or_root, false); break;
			}
			return true;
		}
		#endregion

		// Whether the row comes from the template, its code and the unit of its value in the
		// table pool (the templates 120 to 123); each keeps what is set.
		public bool FromAcd { get; set; }

		public int Code { get; set; }

		public Lanvemex.Components.Data.WellKnownData.UoM UomForTablePool { get; set; }
	}
	#endregion
}
