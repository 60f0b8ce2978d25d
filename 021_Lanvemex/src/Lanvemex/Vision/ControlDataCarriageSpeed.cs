/*
 * Holds one carriage-speed value, a Key16, as a control-data entry that can be stored as XML and
 * compared. Save writes the key as attribute "D" only under storage schema version 1 and only for
 * an entry that is set. Load reads the template attributes first and then the key, and it reports
 * bad or unknown attributes through FileReport while still returning true. Two entries match only
 * when their Key numbers and IsEmpty flags both match.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using A;

namespace Lanvemex.Vision
{
	/// <summary>
	/// One carriage-speed entry, stored as a Key16; equality, EqualsValue and the hash all use its Key
	/// value.
	/// </summary>
	internal sealed class ControlDataCarriageSpeed : ControlDataBase, IControlDataCarriageSpeed, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataCarriageSpeedRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		public ControlDataCarriageSpeed()
		{
		}

		public ControlDataCarriageSpeed(Key16 key) : base(true)
		{
			this.key = key;
		}

		public static bool operator ==(ControlDataCarriageSpeed left, ControlDataCarriageSpeed right)
		{
			// The object cast turns this into a reference comparison, which avoids recursion and
			// makes two nulls equal.
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (left.Key.Key == right.Key.Key)
			{
				// Equal keys alone are not enough; both entries must also agree on IsEmpty.
				return left.IsEmpty == right.IsEmpty;
			}
			return false;
		}

		public static bool operator !=(ControlDataCarriageSpeed left, ControlDataCarriageSpeed right)
		{
			return !(left == right);
		}

		public IControlDataCarriageSpeedRw GetWriteable()
		{
			// When IsWriteable is true a clone from LanvemexClone is returned; otherwise this
			// instance itself is returned.
			if (this.IsWriteable)
			{
				return (IControlDataCarriageSpeedRw)this.LanvemexClone();
			}
			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.CarriageSpeed;
			}
		}

		public Key16 Key
		{
			get
			{
				return this.key;
			}
			set
			{
				// Any assignment marks the entry as set. Load and Parse write the field directly
				// and do not change IsEmpty.
				this.key = value;
				this.IsEmpty = false;
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// Version 0 stores nothing, and any version other than 1 throws NotSupportedException.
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
					targetNode.SetAttributeValue("D", this.key);
				}
			}
			else
			{
				throw new NotSupportedException(string.Format("IControlDataCarriageSpeed.Save(): Unknown schema \"{0}\".", version));
			}
			// Null is returned only when the element has no attributes at all, for example a fresh
			// element passed for an empty entry.
			if (!targetNode.HasAttributes)
			{
				return null;
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// Only a missing version returns false; every other path returns true and reports
			// problems through FileReport.
			int? version = node.ReadVersion((Enum)null);
			if (!version.HasValue)
			{
				return false;
			}
			if (version.GetValueOrDefault() == 1)
			{
				// The IsEmpty check below sees whatever state LoadTemplateAttributes leaves, and
				// that state decides whether "D" is read.
				this.LoadTemplateAttributes(version.Value, node);
				if (!this.IsEmpty)
				{
					foreach (XAttribute attribute in node.Attributes())
					{
						string name = attribute.Name.LocalName;
						if (name == "D")
						{
							// A "D" value that Key16 cannot parse is reported as invalid, and the
							// remaining attributes are still processed.
							if (!Key16.TryParse(attribute.Value, out this.key))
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
				// A version other than 1 loads nothing and is reported as a missing "D" attribute.
				FileReport.AddError(node.Name.LocalName, "D", ErrorType.PropertyXmlAttributeNotFound, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// The key field is written directly, so IsEmpty stays unchanged even when parsing
			// succeeds.
			return Key16.TryParse(text, out this.key);
		}

		public override bool Equals(object obj)
		{
			ControlDataCarriageSpeed other = obj as ControlDataCarriageSpeed;
			if (other == null)
			{
				// A boxed int is compared through EqualsValue and IsEmpty is ignored; any other
				// type is unequal.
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
			// Unlike the enum-based entries, the whole Key number is compared here, with no byte
			// cast.
			return value == this.key.Key;
		}

		public override int GetHashCode()
		{
			// A set entry whose Key is 0 therefore hashes the same as an unset entry.
			if (this.IsEmpty)
			{
				return 0;
			}
			return this.key.Key;
		}

		private Key16 key;
	}
}
