/*
 * Holds one flag for a needle-bed-center control value and carries it to and from XML attributes,
 * a text string and an integer code. The property setter stores the flag and then calls ZJB.WH.
 * Save asks the storage schema for a version, writes it as the v attribute, and for version 2 adds
 * the template attributes and the flag. Load reads the version, then the template attributes, then
 * walks the node's attributes by name. Equality, EqualsValue and GetHashCode all map the flag to 1
 * or 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	internal sealed class NeedleBedCenterControlData : ControlDataBase, IControlDataNeedleBedCenter, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataNeedleBedCenterRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		private enum AttributeName
		{
			c0 = 0,
			needlebedcenter = 1,
			v = 2
		}

		/// <summary>
		/// Backing field for IsNeedleBedCenter. Load and Parse write it by reference through GZQ.J,
		/// so only the property setter goes through ZJB.WH.
		/// </summary>
		private bool isNeedleBedCenter;

		public override ControlDataKind Kind
		{
			get
			{
				return ControlDataKind.NeedleBedCenter;
			}
		}

		public bool IsNeedleBedCenter
		{
			get
			{
				return isNeedleBedCenter;
			}
			set
			{
				isNeedleBedCenter = value;
				ZJB.WH(this, true);
			}
		}

		public NeedleBedCenterControlData()
		{
		}

		/// <summary>
		/// Two instances are equal when they are the same reference, or when both are non-null with
		/// the same flag and the same TJB.J result. A null on one side only gives false.
		/// </summary>
		public static bool operator ==(NeedleBedCenterControlData a, NeedleBedCenterControlData b)
		{
			// Casting b to object makes this a reference comparison, so the operator does not call
			// itself.
			if (a == (object)b)
			{
				return true;
			}
			if ((object)a == null || (object)b == null)
			{
				return false;
			}
			if (a.isNeedleBedCenter == b.isNeedleBedCenter)
			{
				return TJB.J(a) == TJB.J(b);
			}
			return false;
		}

		public static bool operator !=(NeedleBedCenterControlData a, NeedleBedCenterControlData b)
		{
			return !(a == b);
		}

		/// <summary>
		/// When IsWriteable is true, the result comes from MDB.J(this) cast to the writable
		/// interface; otherwise this same instance is returned.
		/// </summary>
		public IControlDataNeedleBedCenterRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataNeedleBedCenterRw)MDB.J(this);
			}
			return this;
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			int noVersion = 0;
			int version = ZZQ.J(schema, UOV.NeedleBedCenter);
			// A schema version of 0 means nothing is written and null is returned.
			if (version == noVersion)
			{
				return null;
			}
			EIA.J(targetNode, AttributeName.v, version);
			// Any version other than 2 still gets the v attribute, and the node is returned with
			// nothing else written.
			if (version == 2)
			{
				base.SaveTemplateAttributes(version, targetNode);
				// When TJB.J(this) is true the flag is left out; Load skips its attribute walk in
				// the same case.
				if (!TJB.J(this))
				{
					EIA.J(targetNode, AttributeName.needlebedcenter, isNeedleBedCenter);
				}
			}
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, AttributeName.v);
			if (!NMY.J(ref version))
			{
				return false;
			}
			// Only version 2 is read. Any other version is reported as an error, and Load still
			// returns true.
			switch (CKY.J(ref version))
			{
			case 2:
				// Template attributes are read before the check below, so they load even when the
				// attribute walk is skipped.
				LoadTemplateAttributes(XMY.J(ref version), node);
				if (TJB.J(this))
				{
					break;
				}
				using (IEnumerator<XAttribute> enumerator = (from attribute in NVY.J(node)
					where HPY.J(XCY.J(RVY.J(attribute)), AttributeName.c0.ToString())
					select attribute).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						XAttribute current = enumerator.Current;
						AttributeName name;
						// Names are matched against AttributeName without regard to case. Names
						// that do not parse are passed over silently. Parsed names other than v
						// and needlebedcenter, such as c0, get a warning.
						if (Enum.TryParse(XCY.J(RVY.J(current)), true, out name))
						{
							switch (name)
							{
							default:
								EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), WarningType.Warn_XmlAttributeName);
								break;
							case AttributeName.v:
								break;
							case AttributeName.needlebedcenter:
								// A value GZQ.J cannot convert is reported as an attribute-value
								// error, and the walk goes on to the next attribute.
								if (!GZQ.J(ECY.J(current), ref isNeedleBedCenter))
								{
									TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), ErrorType.Value_XmlAttributeValue, false);
								}
								break;
							}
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
			return GZQ.J(text, ref isNeedleBedCenter);
		}

		/// <summary>
		/// Besides another instance, a boxed int is accepted and compared through EqualsValue; any
		/// other object gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			NeedleBedCenterControlData other = obj as NeedleBedCenterControlData;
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
			// False maps to 1 and true to 2, so EqualsValue(2) holds only when the flag is set,
			// and 0 never matches.
			return a == ((!isNeedleBedCenter) ? 1 : 2);
		}

		public override int GetHashCode()
		{
			// The hash is 0 when TJB.J(this) is true, otherwise 1 or 2 as in EqualsValue.
			// Instances that compare equal therefore share a hash.
			if (TJB.J(this))
			{
				return 0;
			}
			if (!isNeedleBedCenter)
			{
				return 1;
			}
			return 2;
		}
	}
}
