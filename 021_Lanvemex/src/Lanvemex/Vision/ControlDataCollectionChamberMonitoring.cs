/*
 * Holds one collection-chamber-monitoring value as a control-data entry that can be stored as XML
 * and compared. Save writes the value as attribute "D" only under storage schema version 1 and
 * only for an entry that is set. Load reads the shared template attributes first and then parses
 * "D" back into the enum. Bad values are reported as errors and unknown attribute names as
 * warnings through FileReport, and neither stops the load. Equality and the hash both take IsEmpty
 * into account, so a set entry and an unset entry holding the same value differ.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using A;

namespace Lanvemex.Vision
{
	/// <summary>
	/// One collection-chamber-monitoring entry; equality uses the monitoring value plus the unset
	/// flag, and an int compares equal through EqualsValue.
	/// </summary>
	internal sealed class ControlDataCollectionChamberMonitoring : ControlDataBase, IControlDataCollectionChamberMonitoring, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataCollectionChamberMonitoringRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		public ControlDataCollectionChamberMonitoring()
		{
		}

		public ControlDataCollectionChamberMonitoring(IControlDataEnums.CollectionChamberMonitoring collectionChamberMonitoringInstruction) : base(true)
		{
			this.monitoring = collectionChamberMonitoringInstruction;
		}

		public static bool operator ==(ControlDataCollectionChamberMonitoring left, ControlDataCollectionChamberMonitoring right)
		{
			// Casting one side to object makes this a reference check, so the same instance or two
			// nulls are equal without calling this operator again.
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			// The private field is compared directly, and the result still depends on both entries
			// agreeing on IsEmpty.
			if (left.monitoring == right.monitoring)
			{
				return left.IsEmpty == right.IsEmpty;
			}
			return false;
		}

		public static bool operator !=(ControlDataCollectionChamberMonitoring left, ControlDataCollectionChamberMonitoring right)
		{
			return !(left == right);
		}

		public IControlDataCollectionChamberMonitoringRw GetWriteable()
		{
			// When IsWriteable is true the result comes from LanvemexClone; otherwise this
			// instance itself is returned.
			if (this.IsWriteable)
			{
				return (IControlDataCollectionChamberMonitoringRw)this.LanvemexClone();
			}
			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.CollectionChamberMonitoring;
			}
		}

		public IControlDataEnums.CollectionChamberMonitoring CollectionChamberMonitoringInstruction
		{
			get
			{
				return this.monitoring;
			}
			set
			{
				this.monitoring = value;
				// Setting the value, even to the enum's zero value, clears IsEmpty. Load and Parse
				// assign the field directly and do not.
				this.IsEmpty = false;
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// Version 0 means nothing is stored; version 1 is the only format written, and any
			// other version throws.
			int version = schema.GetVersion(StorageComponent.State);
			if (version == 0)
			{
				return null;
			}
			if (version == 1)
			{
				if (!this.IsEmpty)
				{
					base.SaveTemplateAttributes(version, targetNode);
					targetNode.SetAttributeValue("D", this.monitoring);
				}
			}
			else
			{
				throw new NotSupportedException(string.Format("IControlDataCollectionChamberMonitoring.Save(): Unknown schema \"{0}\".", version));
			}
			// An element that ends up with no attributes gives null. An element that already had
			// attributes is returned even when this entry wrote nothing to it.
			if (!targetNode.HasAttributes)
			{
				return null;
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// A node with no readable version is the only case that returns false.
			int? version = node.ReadVersion((Enum)null);
			if (!version.HasValue)
			{
				return false;
			}
			if (version.GetValueOrDefault() == 1)
			{
				// IsEmpty is tested after this call, so the state LoadTemplateAttributes leaves
				// decides whether "D" is parsed.
				this.LoadTemplateAttributes(version.Value, node);
				if (!this.IsEmpty)
				{
					foreach (XAttribute attribute in node.Attributes())
					{
						string name = attribute.Name.LocalName;
						if (name == "D")
						{
							// On a parse failure the error is recorded and the loop moves on, so
							// later attributes are still checked.
							if (!EnumParser<IControlDataEnums.CollectionChamberMonitoring>.TryParse(attribute.Value, out this.monitoring))
							{
								FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
							}
						}
						else if (name != "ID" && name != "P" && name != "S")
						{
							FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.PropertyXmlAttributeUnknown);
						}
					}
				}
			}
			else
			{
				// A version other than 1 reads nothing and is reported as a missing "D", but the
				// method still returns true.
				FileReport.AddError(node.Name.LocalName, "D", ErrorType.PropertyXmlAttributeNotFound, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Enum.TryParse accepts names or numeric text and sets the field to the zero value on
			// failure; IsEmpty is left as it was.
			return Enum.TryParse<IControlDataEnums.CollectionChamberMonitoring>(text, out this.monitoring);
		}

		public override bool Equals(object obj)
		{
			ControlDataCollectionChamberMonitoring other = obj as ControlDataCollectionChamberMonitoring;
			if (other == null)
			{
				// A boxed int is compared by number through EqualsValue, and the IsEmpty flag
				// plays no part.
				int? value = obj as int?;
				if (value.HasValue)
				{
					return this.EqualsValue(value.Value);
				}
				return false;
			}
			return this == other;
		}

		public override bool EqualsValue(int value)
		{
			// The cast to byte compares only the low eight bits of the enum value, so a value of 3
			// equals the int 3.
			return value == (byte)this.monitoring;
		}

		public override int GetHashCode()
		{
			// An unset entry always hashes to 0, which fits the IsEmpty check in the equality
			// operator.
			if (this.IsEmpty)
			{
				return 0;
			}
			return (byte)this.monitoring;
		}

		private IControlDataEnums.CollectionChamberMonitoring monitoring;
	}
}
