/*
 * Holds one carriage-direction value as a control-data entry that can be stored as XML and
 * compared. Save writes the value as attribute "D" only under storage schema version 1 and only
 * for an entry that is set. Load reads the shared template attributes first and then the value,
 * and it reports bad or unknown attributes through FileReport instead of failing. Equality, the
 * int comparison through EqualsValue and the hash agree with each other: two entries match only
 * when both the direction and IsEmpty match.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using A;

namespace Lanvemex.Vision
{
	internal sealed class ControlDataCarriageDirection : ControlDataBase, IControlDataCarriageDirection, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataCarriageDirectionRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		public ControlDataCarriageDirection()
		{
		}

		public ControlDataCarriageDirection(IControlDataEnums.CarriageDirection carriageDirectionInstruction) : base(true)
		{
			this.carriageDirection = carriageDirectionInstruction;
		}

		public static bool operator ==(ControlDataCarriageDirection left, ControlDataCarriageDirection right)
		{
			// Casting one side to object makes this a reference comparison instead of a recursive
			// call to this operator, so two nulls or the same instance are equal.
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			// The same direction with a different IsEmpty flag is not equal, for example a set
			// entry and an empty entry that hold the same enum value.
			if (left.CarriageDirectionInstruction == right.CarriageDirectionInstruction)
			{
				return left.IsEmpty == right.IsEmpty;
			}
			return false;
		}

		public static bool operator !=(ControlDataCarriageDirection left, ControlDataCarriageDirection right)
		{
			return !(left == right);
		}

		public IControlDataCarriageDirectionRw GetWriteable()
		{
			// When IsWriteable is true the caller gets the result of LanvemexClone; otherwise this
			// instance itself is returned.
			if (this.IsWriteable)
			{
				return (IControlDataCarriageDirectionRw)this.LanvemexClone();
			}
			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.CarriageDirection;
			}
		}

		public IControlDataEnums.CarriageDirection CarriageDirectionInstruction
		{
			get
			{
				return this.carriageDirection;
			}
			set
			{
				// Assigning any value, including the enum's zero value, marks the entry as set.
				// Load and Parse write the field directly and leave IsEmpty unchanged.
				this.carriageDirection = value;
				this.IsEmpty = false;
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// Version 0 stores nothing, version 1 is the only format written, and any other
			// version throws.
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
					targetNode.SetAttributeValue("D", this.carriageDirection);
				}
			}
			else
			{
				throw new NotSupportedException(string.Format("IControlDataCarriageDirection.Save(): Unknown schema \"{0}\".", version));
			}
			// An element that gained no attributes, such as a fresh element passed for an empty
			// entry, gives null. An element that already carried attributes is returned even when
			// this entry wrote nothing.
			if (!targetNode.HasAttributes)
			{
				return null;
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// Only a node without a readable version returns false. Unsupported versions and bad
			// attributes still return true and are reported through FileReport.
			int? version = node.ReadVersion((Enum)null);
			if (!version.HasValue)
			{
				return false;
			}
			if (version.GetValueOrDefault() == 1)
			{
				this.LoadTemplateAttributes(version.Value, node);
				// IsEmpty is read after LoadTemplateAttributes, so the state that call leaves
				// decides whether the value attributes are read at all.
				if (!this.IsEmpty)
				{
					foreach (XAttribute attribute in node.Attributes())
					{
						string name = attribute.Name.LocalName;
						if (name == "D")
						{
							if (EnumParser<IControlDataEnums.CarriageDirection>.TryParse(attribute.Value, out this.carriageDirection))
							{
								continue;
							}
							// A value that fails enum parsing but equals this fixed text is still
							// accepted as RightToLeft; any other value is reported as invalid.
							if (attribute.Value == "IControlDataCarriageDirection.Load.Old.Carriage.Direction")
							{
								this.carriageDirection = IControlDataEnums.CarriageDirection.RightToLeft;
								continue;
							}
							FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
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
				// A version other than 1 loads nothing and is reported as a missing "D" attribute,
				// yet the method still returns true.
				FileReport.AddError(node.Name.LocalName, "D", ErrorType.PropertyXmlAttributeNotFound, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Enum.TryParse also accepts numeric text, and on failure it sets the field to the
			// zero value; IsEmpty is not touched either way.
			return Enum.TryParse<IControlDataEnums.CarriageDirection>(text, out this.carriageDirection);
		}

		public override bool Equals(object obj)
		{
			ControlDataCarriageDirection other = obj as ControlDataCarriageDirection;
			if (other == null)
			{
				// A boxed int is compared by number through EqualsValue, ignoring IsEmpty. Any
				// other type is unequal.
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
			// The direction is cast to byte, so only its low eight bits are compared; a direction
			// whose value is 2 equals the int 2.
			return value == (byte)this.carriageDirection;
		}

		public override int GetHashCode()
		{
			// Unset entries all hash to 0, in line with equality also comparing IsEmpty.
			if (this.IsEmpty)
			{
				return 0;
			}
			return (byte)this.carriageDirection;
		}

		private IControlDataEnums.CarriageDirection carriageDirection;
	}
}
