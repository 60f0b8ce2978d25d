/*
 * Holds one Key16 value as a control-data entry of kind StitchLengthRear and moves it to and from
 * an XML element whose attribute names come from the private AttributeName enum. Save writes the
 * schema version into attribute v and, for version 1, the template attributes and then the key
 * unless TJB.J is true. Load reads v back, restores the template attributes and scans the
 * attributes case-insensitively to fill the key. Equality and hashing combine key.Key with the
 * TJB.J result, and the Key setter calls ZJB.WH after each assignment.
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
	internal sealed class ControlDataStitchLengthRear : ControlDataBase, IControlDataStitchLengthRear, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataStitchLengthRearRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		/// <summary>
		/// Attribute names that Load matches case-insensitively: c0 and key both fill the key
		/// field, and v holds the schema version that Save writes.
		/// </summary>
		private enum AttributeName
		{
			c0, key, v
		}

		private Key16 key;

		public ControlDataStitchLengthRear()
		{
		}

		public ControlDataStitchLengthRear(Key16 key)
			: base(true)
		{
			this.key = key;
		}

		/// <summary>
		/// Two instances are equal when they are the same reference, or when both are non-null with
		/// equal Key values and the same TJB.J result. The object casts keep the null checks from
		/// calling back into this operator.
		/// </summary>
		public static bool operator ==(ControlDataStitchLengthRear left, ControlDataStitchLengthRear right)
		{
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (BIB.J(left).Key == BIB.J(right).Key)
			{
				return TJB.J(left) == TJB.J(right);
			}
			return false;
		}

		public static bool operator !=(ControlDataStitchLengthRear left, ControlDataStitchLengthRear right)
		{
			return (left == right) == false;
		}

		/// <summary>
		/// When IsWriteable is true the result is MDB.J(this) cast to the writeable interface;
		/// otherwise this instance itself is returned.
		/// </summary>
		public IControlDataStitchLengthRearRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataStitchLengthRearRw)MDB.J(this);
			}
			return this;
		}

		public override ControlDataKind Kind => ControlDataKind.StitchLengthRear;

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
			// For version 0 Save writes nothing and returns null. Any other version is stamped
			// into v, but only version 1 also adds the template attributes and the key.
			int version = ZZQ.J(schema, UOV.ControlData);
			if (version != 0)
			{
				EIA.J(targetNode, AttributeName.v, version);
				if (version == 1)
				{
					base.SaveTemplateAttributes(version, targetNode);
					// When TJB.J is true the key attribute is left out, and Load skips reading it
					// in the same case.
					if (!TJB.J(this))
					{
						EIA.J(targetNode, AttributeName.key, key);
					}
				}
				return targetNode;
			}
			return null;
		}

		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, AttributeName.v);
			// If the node yields no v value, Load returns false and leaves the state unchanged.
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
							AttributeName name;
							// Attribute names outside AttributeName are skipped without any
							// report.
							if (!Enum.TryParse<AttributeName>(XCY.J(RVY.J(current)), true, out name))
							{
								continue;
							}
							switch (name)
							{
							case AttributeName.c0:
							case AttributeName.key:
								// A bad value is reported against the node name and the attribute
								// name, and the loop goes on with the remaining attributes.
								if (!KZQ.J(ECY.J(current), out key))
								{
									TCY.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), ErrorType.InvalidValue, false);
								}
								break;
							case AttributeName.v:
								break;
							default:
								EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), WarningType.UnknownAttribute);
								break;
							}
						}
					}
				}
			}
			else
			{
				// Any version other than 1 is reported as unsupported, but Load still returns
				// true.
				TCY.J(XCY.J(NCY.J(node)), "Null control data node", ErrorType.UnsupportedVersion, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Parse sets key directly through KZQ.J and returns its success flag, so ZJB.WH is not
			// called here as it is by the Key setter.
			return KZQ.J(text, out key);
		}

		public override bool Equals(object obj)
		{
			ControlDataStitchLengthRear other = obj as ControlDataStitchLengthRear;
			if (other == null)
			{
				// A boxed int is also accepted and compared with key.Key through EqualsValue; for
				// example, Equals(5) is true when key.Key is 5.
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
			// Every instance for which TJB.J is true hashes to 0, and the rest hash to key.Key, so
			// instances equal under == get equal hashes.
			if (TJB.J(this))
			{
				return 0;
			}
			return key.Key;
		}
	}
}
