/*
 * Holds a ushort number as a control-data entry of kind StrokeNumber and stores it in XML under an
 * attribute named Key. Save handles only schema version 1: it writes the template attributes and
 * Key unless TJB.J is true, and it returns null when CZL.J rejects the element. Load reads the
 * version, restores the template attributes and parses Key back through ZSS.J, warning on
 * unexpected names. Equality uses CQB.J of each side plus the TJB.J result, and the Number setter
 * calls ZJB.WH after each assignment.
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
	internal sealed class ControlDataStrokeNumber : ControlDataBase, IControlDataStrokeNumber, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataStrokeNumberRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		private ushort number;

		public ControlDataStrokeNumber()
		{
		}

		public ControlDataStrokeNumber(ushort number)
			: base(true)
		{
			this.number = number;
		}

		/// <summary>
		/// Two instances are equal when they are the same reference, or when both are non-null,
		/// CQB.J gives the same result for each and TJB.J agrees.
		/// </summary>
		public static bool operator ==(ControlDataStrokeNumber left, ControlDataStrokeNumber right)
		{
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (CQB.J(left) == CQB.J(right))
			{
				return TJB.J(left) == TJB.J(right);
			}
			return false;
		}

		public static bool operator !=(ControlDataStrokeNumber left, ControlDataStrokeNumber right)
		{
			return (left == right) == false;
		}

		/// <summary>
		/// When IsWriteable is true the result is MDB.J(this) cast to IControlDataStrokeNumberRw;
		/// otherwise this instance is returned.
		/// </summary>
		public IControlDataStrokeNumberRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataStrokeNumberRw)MDB.J(this);
			}
			return this;
		}

		public override ControlDataKind Kind => ControlDataKind.StrokeNumber;

		public ushort Number
		{
			get
			{
				return number;
			}
			set
			{
				number = value;
				ZJB.WH(this, true);
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// A version of 0 means null is returned and nothing is written; any version other than
			// 0 or 1 throws.
			int version = ZZQ.J(schema, UOV.ControlData);
			if (version != 0)
			{
				if (version == 1)
				{
					// The number is saved under the attribute name Key, which is also the name
					// Load looks for.
					if (!TJB.J(this))
					{
						base.SaveTemplateAttributes(version, targetNode);
						DCY.J(targetNode, JCY.J("Key"), number);
					}
				}
				else
				{
					// The exception message is formed from the runtime type name and the rejected
					// version.
					throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), ".SaveContract() using the wrong schema ", version));
				}
				// If CZL.J rejects the element, null is returned instead of targetNode.
				if (!CZL.J(targetNode))
				{
					return null;
				}
				return targetNode;
			}
			return null;
		}

		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, null);
			// A missing version makes Load return false with the state unchanged.
			if (!NMY.J(ref version))
			{
				return false;
			}
			if (CKY.J(ref version) == 1)
			{
				LoadTemplateAttributes(XMY.J(ref version), node);
				if (!TJB.J(this))
				{
					using (IEnumerator<XAttribute> enumerator = XVY.J(NVY.J(node)))
					{
						while (MUJ.J(enumerator))
						{
							XAttribute current = TVY.J(enumerator);
							string name = XCY.J(RVY.J(current));
							if (YVY.J(name, "Key"))
							{
								// ZSS.J parses the text into number by ref; on failure the error
								// is reported and loading goes on.
								if (!ZSS.J(ECY.J(current), ref number))
								{
									TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), ErrorType.InvalidValue, false);
								}
							}
							else if (!YVY.J(name, HUJ.J(302)) && !YVY.J(name, "TgtStchCnt") && !YVY.J(name, "PtnData"))
							{
								EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), WarningType.UnknownAttribute);
							}
						}
					}
				}
			}
			else
			{
				// Unsupported versions are reported, but Load still returns true.
				TCY.J(XCY.J(NCY.J(node)), "Null control data node", ErrorType.UnsupportedVersion, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Parse writes number by ref through ZSS.J and does not call ZJB.WH.
			return ZSS.J(text, ref number);
		}

		public override bool Equals(object obj)
		{
			ControlDataStrokeNumber other = obj as ControlDataStrokeNumber;
			if (other == null)
			{
				// A boxed int is compared with number widened to int, so a negative int or one
				// above 65535 never matches; for example, Equals(12) is true when number is 12.
				int? value = obj as int?;
				if (NMY.J(ref value))
				{
					return EqualsValue(XMY.J(ref value));
				}
				return false;
			}
			return this == other;
		}

		public override bool EqualsValue(int value)
		{
			return value == number;
		}

		public override int GetHashCode()
		{
			// When TJB.J is true the hash is 0; otherwise it is number, a value from 0 to 65535.
			if (TJB.J(this))
			{
				return 0;
			}
			return number;
		}
	}
}
