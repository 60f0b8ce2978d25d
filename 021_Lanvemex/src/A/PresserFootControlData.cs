/*
 * Holds one presser-foot instruction and carries it to and from XML, text and an integer code. The
 * property setter stores the value and then calls ZJB.WH. Save asks the schema for a version and
 * throws for any version other than 0 or 2. For version 2 it writes the template attributes and
 * the instruction, and it returns null when CZL.J rejects the finished node. Load reads the
 * version, then the template attributes, then each attribute by its exact name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	internal sealed class PresserFootControlData : ControlDataBase, IControlDataPresserFoot, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataPresserFootRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		/// <summary>
		/// Load and Parse assign this field directly, so only the property setter calls ZJB.WH.
		/// </summary>
		private IControlDataEnums.PresserFoot presserFoot;

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.PresserFoot;
			}
		}

		public IControlDataEnums.PresserFoot PresserFootInstruction
		{
			get
			{
				return presserFoot;
			}
			set
			{
				presserFoot = value;
				ZJB.WH(this, true);
			}
		}

		public PresserFootControlData()
		{
		}

		/// <summary>
		/// Passes true to the base constructor, while the parameterless constructor does not.
		/// </summary>
		public PresserFootControlData(IControlDataEnums.PresserFoot presserFoot)
			: base(true)
		{
			this.presserFoot = presserFoot;
		}

		/// <summary>
		/// Equal when both are the same reference, or both are non-null with the same instruction
		/// and the same TJB.J result.
		/// </summary>
		public static bool operator ==(PresserFootControlData a, PresserFootControlData b)
		{
			if (a == (object)b)
			{
				return true;
			}
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			if (a.presserFoot == b.presserFoot)
			{
				return TJB.J(a) == TJB.J(b);
			}
			return false;
		}

		public static bool operator !=(PresserFootControlData a, PresserFootControlData b)
		{
			return !(a == b);
		}

		/// <summary>
		/// When IsWriteable is true, returns the object built by MDB.J(this); otherwise returns
		/// this instance.
		/// </summary>
		public IControlDataPresserFootRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataPresserFootRw)MDB.J(this);
			}
			return this;
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int noVersion = 0;
			int version = ZZQ.J(schema, UOV.PresserFootInstruction);
			if (version == noVersion)
			{
				return null;
			}
			// A schema version other than 0 or 2 throws the exception built by CZQ.J instead of
			// writing anything.
			switch (version)
			{
			default:
				throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), version));
			case 2:
				// Template attributes and the instruction are written only when TJB.J(this) is
				// false.
				if (!TJB.J(this))
				{
					base.SaveTemplateAttributes(version, targetNode);
					DCY.J(targetNode, JCY.J("PresserFootInstruction"), presserFoot);
				}
				break;
			}
			// The node is returned only when CZL.J accepts it; otherwise Save returns null, even
			// after writing to the node.
			if (!CZL.J(targetNode))
			{
				return null;
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, null);
			if (!NMY.J(ref version))
			{
				return false;
			}
			// Only version 2 is read. Other versions are reported as a schema-version error, and
			// Load still returns true.
			switch (CKY.J(ref version))
			{
			case 2:
				LoadTemplateAttributes(XMY.J(ref version), node);
				if (TJB.J(this))
				{
					break;
				}
				using (IEnumerator<XAttribute> enumerator = NVY.J(node).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XAttribute current = enumerator.Current;
						// Names are compared exactly and with case. The names "cj", "Version" and
						// "Endianess" pass silently, and every other unlisted name raises a
						// warning.
						switch (XCY.J(RVY.J(current)))
						{
						default:
							EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), WarningType.Warn_XmlAttributeName);
							break;
						case "PresserFootInstruction":
							// A value IOV.J cannot read is reported as an attribute-value error,
							// and the loop continues.
							if (!IOV<IControlDataEnums.PresserFoot>.J(ECY.J(current), out presserFoot))
							{
								TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), ErrorType.Value_XmlAttributeValue, false);
							}
							break;
						case "cj":
						case "Version":
						case "Endianess":
							break;
						}
					}
				}
				break;
			default:
				TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), ErrorType.Version_XmlStorageSchemaVersion, false);
				break;
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Enum.TryParse takes a member name or a numeric string, with case. On failure it sets
			// the field to the enum's zero value and returns false.
			return Enum.TryParse(text, out presserFoot);
		}

		public override bool Equals(object obj)
		{
			PresserFootControlData other = obj as PresserFootControlData;
			if (other == null)
			{
				int? number = obj as int?;
				if (NMY.J(ref number))
				{
					return EqualsValue(XMY.J(ref number));
				}
				return false;
			}
			return this == other;
		}

		public override bool EqualsValue(int a)
		{
			// The int is compared with the instruction's byte value, so an instruction whose value
			// is 3 matches only the int 3.
			return a == (byte)presserFoot;
		}

		public override int GetHashCode()
		{
			if (TJB.J(this))
			{
				return 0;
			}
			// The hash is 0 when TJB.J(this) is true; otherwise it is the byte value, as used by
			// EqualsValue.
			return (byte)presserFoot;
		}
	}
}
