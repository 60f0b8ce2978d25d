/*
 * Holds one comb entry made of a comb enum value and a signed TopPosition, stored as XML and
 * compared as a unit. Save writes TopPosition as attribute "D" and the comb as "Y", only under
 * storage schema version 1 and only for a set entry. Load reads the template attributes first and
 * then both value attributes back, reporting bad or unknown attributes through FileReport. Parse
 * takes the same pair as comma-separated text. The hash packs the comb and TopPosition into one
 * int, which fits an equality that compares both of them plus IsEmpty.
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
	/// One comb entry; equality uses the comb, the unset flag and TopPosition, but EqualsValue and int
	/// equality use only the comb.
	/// </summary>
	internal sealed class ControlDataComb : ControlDataBase, IControlDataComb, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataCombRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		public ControlDataComb()
		{
		}

		public ControlDataComb(IControlDataEnums.Comb combInstruction) : base(true)
		{
			this.comb = combInstruction;
		}

		public static bool operator ==(ControlDataComb left, ControlDataComb right)
		{
			// Casting one side to object gives a reference comparison, so the same instance or two
			// nulls are equal without recursion.
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			// All three parts must match: the comb, the IsEmpty flag and TopPosition.
			if (left.comb == right.comb)
			{
				if (left.IsEmpty == right.IsEmpty)
				{
					return left.TopPosition == right.TopPosition;
				}
			}
			return false;
		}

		public static bool operator !=(ControlDataComb left, ControlDataComb right)
		{
			return !(left == right);
		}

		public IControlDataCombRw GetWriteable()
		{
			// When IsWriteable is true a clone from LanvemexClone is returned; otherwise this
			// instance itself is returned.
			if (this.IsWriteable)
			{
				return (IControlDataCombRw)this.LanvemexClone();
			}
			return this;
		}

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.Comb;
			}
		}

		public IControlDataEnums.Comb CombInstruction
		{
			get
			{
				return this.comb;
			}
			set
			{
				// Each setter marks the entry as set on its own, so setting only TopPosition still
				// leaves the comb at whatever value it already held.
				this.comb = value;
				this.IsEmpty = false;
			}
		}

		public sbyte TopPosition
		{
			get
			{
				return this.topPosition;
			}
			set
			{
				this.topPosition = value;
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
					// "D" holds TopPosition and "Y" holds the comb; Load reads back the same two
					// names.
					targetNode.SetAttributeValue("D", this.topPosition);
					targetNode.SetAttributeValue("Y", this.comb);
				}
			}
			else
			{
				throw new NotSupportedException(string.Format("IControlDataComb.Save(): Unknown schema \"{0}\".", version));
			}
			// Null means the element has no attributes at all, for example an empty entry written
			// into a fresh element.
			if (!targetNode.HasAttributes)
			{
				return null;
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// Only a missing version returns false; invalid or unknown attributes are reported and
			// loading still returns true.
			int? version = node.ReadVersion((Enum)null);
			if (!version.HasValue)
			{
				return false;
			}
			if (version.GetValueOrDefault() == 1)
			{
				this.LoadTemplateAttributes(version.Value, node);
				// IsEmpty is read after LoadTemplateAttributes, so the state that call leaves
				// decides whether "D" and "Y" are read.
				if (!this.IsEmpty)
				{
					foreach (XAttribute attribute in node.Attributes())
					{
						string name = attribute.Name.LocalName;
						if (name == "D")
						{
							if (!SByteParser.TryParse(attribute.Value, ref this.topPosition))
							{
								FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.PropertyXmlAttributeInvalid, false);
							}
						}
						else if (name == "Y")
						{
							if (!EnumParser<IControlDataEnums.Comb>.TryParse(attribute.Value, out this.comb))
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
				// A version other than 1 loads nothing and is reported as a missing "D".
				FileReport.AddError(node.Name.LocalName, "D", ErrorType.PropertyXmlAttributeNotFound, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Split always returns at least one element, so array[0] exists even for empty text.
			// For example, "3" sets only TopPosition, while "3,Name" also parses the comb, and any
			// part after a second comma is ignored.
			string[] array = text.Split(new char[]
			{
				','
			});
			if (!SByteParser.TryParse(array[0], ref this.topPosition))
			{
				return false;
			}
			// The comb is parsed only when a second part exists; Enum.TryParse sets it to the zero
			// value when parsing fails. Neither path changes IsEmpty.
			if (array.Length > 1 && !Enum.TryParse<IControlDataEnums.Comb>(array[1], out this.comb))
			{
				return false;
			}
			return true;
		}

		public override bool Equals(object obj)
		{
			ControlDataComb other = obj as ControlDataComb;
			if (other == null)
			{
				// A boxed int is compared through EqualsValue, which ignores both IsEmpty and
				// TopPosition.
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
			return value == (byte)this.comb;
		}

		public override int GetHashCode()
		{
			if (this.IsEmpty)
			{
				return 0;
			}
			// The comb goes into bits 8 to 15 and TopPosition into the low byte. The byte cast
			// stops a negative TopPosition from sign-extending over the comb bits: comb 2 with
			// TopPosition -1 gives 512 | 255 = 767, and with TopPosition 5 it gives 517.
			return (byte)this.comb << 8 | (byte)this.topPosition;
		}

		private IControlDataEnums.Comb comb;

		private sbyte topPosition;
	}
}
