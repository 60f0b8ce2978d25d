/*
 * Holds one signed-byte racking value and moves it between the object, XML attributes, a text
 * string and an int. Assigning through the property also calls ZJB.WH. Save takes its version from
 * the schema for UOV.RackingAdditionalLeftValue: 0 writes nothing, 2 writes the template
 * attributes and the value, and any other version throws. Load checks for version 2, reads the
 * template attributes, and then reads the value from the attribute Save wrote.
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
	internal sealed class RackingAdditionalLeftValueControlData : ControlDataBase, IControlDataRackingAdditionalLeftValue, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataRackingAdditionalLeftValueRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		/// <summary>
		/// Load and Parse fill this field by reference through SDL.J rather than through the Value
		/// setter, so they make no ZJB.WH call.
		/// </summary>
		private sbyte rackingValue;

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.RackingAdditionalLeftValue;
			}
		}

		public sbyte Value
		{
			get
			{
				return rackingValue;
			}
			set
			{
				rackingValue = value;
				ZJB.WH(this, true);
			}
		}

		public RackingAdditionalLeftValueControlData()
		{
		}

		/// <summary>
		/// Calls base(true), which the parameterless constructor does not do.
		/// </summary>
		public RackingAdditionalLeftValueControlData(sbyte rackingValue)
			: base(true)
		{
			this.rackingValue = rackingValue;
		}

		/// <summary>
		/// The same reference is equal. Otherwise both sides must be non-null, hold the same value
		/// and give the same TJB.J result.
		/// </summary>
		public static bool operator ==(RackingAdditionalLeftValueControlData a, RackingAdditionalLeftValueControlData b)
		{
			if (a == (object)b)
			{
				return true;
			}
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			if (a.rackingValue == b.rackingValue)
			{
				return TJB.J(a) == TJB.J(b);
			}
			return false;
		}

		public static bool operator !=(RackingAdditionalLeftValueControlData a, RackingAdditionalLeftValueControlData b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Returns the MDB.J(this) result as the writable interface when IsWriteable is true, or
		/// this instance when it is false.
		/// </summary>
		public IControlDataRackingAdditionalLeftValueRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataRackingAdditionalLeftValueRw)MDB.J(this);
			}
			return this;
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int noVersion = 0;
			int version = ZZQ.J(schema, UOV.RackingAdditionalLeftValue);
			if (version == noVersion)
			{
				return null;
			}
			switch (version)
			{
			default:
				// Versions other than 0 and 2 end in the exception built by CZQ.J.
				throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), version));
			case 2:
				if (!TJB.J(this))
				{
					base.SaveTemplateAttributes(version, targetNode);
					// Written under "PresserFootInstruction", which is also the name Load matches,
					// so a saved value reads back into this field.
					DCY.J(targetNode, JCY.J("PresserFootInstruction"), rackingValue);
				}
				break;
			}
			// Null is returned when CZL.J does not accept the node.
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
			// Versions other than 2 are only reported as an error; Load still returns true and
			// leaves the value unread.
			switch (CKY.J(ref version))
			{
			case 2:
				LoadTemplateAttributes(XMY.J(ref version), node);
				// When TJB.J(this) is true, only the template attributes are read.
				if (TJB.J(this))
				{
					break;
				}
				using (IEnumerator<XAttribute> enumerator = NVY.J(node).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XAttribute current = enumerator.Current;
						// Names are compared exactly. "cj", "Version" and "Endianess" are ignored,
						// and other names give a warning.
						switch (XCY.J(RVY.J(current)))
						{
						default:
							EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), WarningType.Warn_XmlAttributeName);
							break;
						case "PresserFootInstruction":
							// A failed conversion is reported as an attribute-value error, and
							// reading goes on.
							if (!SDL.J(ECY.J(current), ref rackingValue))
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
			return SDL.J(text, ref rackingValue);
		}

		public override bool Equals(object obj)
		{
			RackingAdditionalLeftValueControlData other = obj as RackingAdditionalLeftValueControlData;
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
			// The value widens to int for the comparison; for example, 10 matches only 10, and no
			// int above 127 or below -128 can match.
			return a == rackingValue;
		}

		public override int GetHashCode()
		{
			if (TJB.J(this))
			{
				return 0;
			}
			// The hash is 0 when TJB.J(this) is true; otherwise it is the value itself, matching
			// EqualsValue.
			return rackingValue;
		}
	}
}
