/*
 * Holds one Key16 value as a control-data entry of kind StitchLengthSecondFront, and the instance
 * also answers to the plain stitch-length-front interfaces. Save handles only schema version 1: it
 * writes the template attributes and a Key attribute unless TJB.J is true, and it returns null
 * when CZL.J rejects the element. Load reads the version, restores the template attributes and
 * walks the attributes, parsing Key and warning on unexpected names. Equality and hashing combine
 * key.Key with the TJB.J result, and the Key setter calls ZJB.WH after each assignment.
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
	internal sealed class ControlDataStitchLengthSecondFront : ControlDataBase, IControlDataStitchLengthSecondFront, IControlDataStitchLengthFront, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataStitchLengthSecondFrontRw, IControlDataStitchLengthFrontRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		private Key16 key;

		public ControlDataStitchLengthSecondFront()
		{
		}

		public ControlDataStitchLengthSecondFront(Key16 key)
			: base(true)
		{
			this.key = key;
		}

		/// <summary>
		/// Two instances are equal when they are the same reference, or when both are non-null with
		/// equal Key values from WQB.J and the same TJB.J result.
		/// </summary>
		public static bool operator ==(ControlDataStitchLengthSecondFront left, ControlDataStitchLengthSecondFront right)
		{
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (WQB.J(left).Key == WQB.J(right).Key)
			{
				return TJB.J(left) == TJB.J(right);
			}
			return false;
		}

		public static bool operator !=(ControlDataStitchLengthSecondFront left, ControlDataStitchLengthSecondFront right)
		{
			return (left == right) == false;
		}

		/// <summary>
		/// When IsWriteable is true the result comes from MDB.J(this) cast to the second-front
		/// writeable interface; otherwise this instance is returned.
		/// </summary>
		public IControlDataStitchLengthSecondFrontRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataStitchLengthSecondFrontRw)MDB.J(this);
			}
			return this;
		}

		public override ControlDataKind Kind => ControlDataKind.StitchLengthSecondFront;

		/// <summary>
		/// The explicit IControlDataStitchLengthFront.GetWriteable always throws the exception
		/// built by OYY.J, so callers must use the public GetWriteable above.
		/// </summary>
		IControlDataStitchLengthFrontRw IControlDataStitchLengthFront.GetWriteable()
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
			// For version 0 nothing is saved and null is returned; version 1 is handled, and any
			// other version throws.
			int version = ZZQ.J(schema, UOV.ControlData);
			if (version != 0)
			{
				if (version == 1)
				{
					// Here both the template attributes and Key are written only when TJB.J is
					// false.
					if (!TJB.J(this))
					{
						base.SaveTemplateAttributes(version, targetNode);
						DCY.J(targetNode, JCY.J("Key"), key);
					}
				}
				else
				{
					// The exception message is built from the runtime type name and the rejected
					// version number.
					throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), ".SaveContract() using the wrong schema ", version));
				}
				// If CZL.J rejects the element, Save returns null instead of targetNode.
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
			// If EIA.J yields no version, Load returns false with no change to state.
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
							// The name is matched through YVY.J against the same literal Key that
							// Save writes.
							if (YVY.J(name, "Key"))
							{
								// A value that KZQ.J cannot parse is reported as InvalidValue, and
								// loading continues.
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
				// A version other than 1 is reported as unsupported, and Load still returns true.
				TCY.J(XCY.J(NCY.J(node)), "Null control data node", ErrorType.UnsupportedVersion, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Parse writes key directly through KZQ.J, so ZJB.WH is not called.
			return KZQ.J(text, out key);
		}

		public override bool Equals(object obj)
		{
			ControlDataStitchLengthSecondFront other = obj as ControlDataStitchLengthSecondFront;
			if (other == null)
			{
				// A boxed int is compared with key.Key; for example, Equals(7) is true when
				// key.Key is 7.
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
			// When TJB.J is true the hash is 0; otherwise it is key.Key, which keeps it consistent
			// with ==.
			if (TJB.J(this))
			{
				return 0;
			}
			return key.Key;
		}
	}
}
