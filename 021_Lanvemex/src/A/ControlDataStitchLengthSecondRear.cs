/*
 * Holds one Key16 value as a control-data entry of kind StitchLengthSecondRear, and the instance
 * also answers to the plain stitch-length-rear interfaces. Save accepts only schema version 1: it
 * writes the template attributes and a Key attribute unless TJB.J is true, and it gives null when
 * CZL.J rejects the element. Load reads the version, restores the template attributes and scans
 * the attributes for Key, warning on names it does not expect. Equality, Equals and GetHashCode
 * rest on key.Key plus the TJB.J result, and the Key setter calls ZJB.WH after each change.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	internal sealed class ControlDataStitchLengthSecondRear : ControlDataBase, IControlDataStitchLengthSecondRear, IControlDataStitchLengthRear, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataStitchLengthSecondRearRw, IControlDataStitchLengthRearRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		private Key16 key;

		public ControlDataStitchLengthSecondRear()
		{
		}

		public ControlDataStitchLengthSecondRear(Key16 key)
			: base(true)
		{
			this.key = key;
		}

		/// <summary>
		/// Instances are equal when they are the same reference, or when both are non-null, HQB.J
		/// gives equal Key values for both and TJB.J agrees on both.
		/// </summary>
		public static bool operator ==(ControlDataStitchLengthSecondRear left, ControlDataStitchLengthSecondRear right)
		{
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (HQB.J(left).Key == HQB.J(right).Key)
			{
				return TJB.J(left) == TJB.J(right);
			}
			return false;
		}

		public static bool operator !=(ControlDataStitchLengthSecondRear left, ControlDataStitchLengthSecondRear right)
		{
			return (left == right) == false;
		}

		/// <summary>
		/// When IsWriteable is true the object from MDB.J(this) is returned, cast to the
		/// second-rear writeable interface; otherwise this instance is returned.
		/// </summary>
		public IControlDataStitchLengthSecondRearRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataStitchLengthSecondRearRw)MDB.J(this);
			}
			return this;
		}

		public override ControlDataKind Kind => ControlDataKind.StitchLengthSecondRear;

		/// <summary>
		/// The explicit IControlDataStitchLengthRear.GetWriteable always throws the exception from
		/// OYY.J; the public GetWriteable is the one callers must use.
		/// </summary>
		IControlDataStitchLengthRearRw IControlDataStitchLengthRear.GetWriteable()
		{
			throw OYY.J();
		}

		public Key16 Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
				ZJB.WH(this, true);
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// A version of 0 makes Save return null without writing; version 1 writes the element,
			// and any other version throws.
			int version = ZZQ.J(schema, UOV.ControlData);
			if (version != 0)
			{
				if (version == 1)
				{
					// When TJB.J is true, neither the template attributes nor Key are written.
					if (!TJB.J(this))
					{
						base.SaveTemplateAttributes(version, targetNode);
						DCY.J(targetNode, JCY.J("Key"), key);
					}
				}
				else
				{
					// The exception message combines the runtime type name with the rejected
					// version.
					throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), ".SaveContract() using the wrong schema ", version));
				}
				// When CZL.J rejects the element, null is returned in place of targetNode.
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
			// A missing version makes Load return false before anything is read.
			int? version = EIA.J(node, null);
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
							// Key is matched through YVY.J with the same literal that Save uses.
							if (YVY.J(name, "Key"))
							{
								// A value that KZQ.J cannot parse is logged as InvalidValue, and
								// the remaining attributes are still read.
								if (!KZQ.J(ECY.J(current), out key))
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
				// Versions other than 1 are logged as unsupported, and the method still returns
				// true.
				TCY.J(XCY.J(NCY.J(node)), "Null control data node", ErrorType.UnsupportedVersion, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Parse assigns key through KZQ.J and returns its result, without calling ZJB.WH.
			return KZQ.J(text, out key);
		}

		public override bool Equals(object obj)
		{
			ControlDataStitchLengthSecondRear other = obj as ControlDataStitchLengthSecondRear;
			if (other == null)
			{
				// A boxed int matches when it equals key.Key; for example, Equals(3) is true for a
				// key whose Key is 3.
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
			return value == key.Key;
		}

		public override int GetHashCode()
		{
			// When TJB.J is true the hash is 0; otherwise it is key.Key, so instances equal under
			// == hash alike.
			if (TJB.J(this))
			{
				return 0;
			}
			return key.Key;
		}
	}
}
