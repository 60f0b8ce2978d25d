/*
 * Holds one Stroke enum value as a control-data entry of kind Stroke and stores it in an XML
 * element whose attribute names come from the private AttributeName enum. Save writes the schema
 * version into v and, for version 1, the template attributes and then the stroke unless TJB.J is
 * true. Load reads v, restores the template attributes and parses the stroke attribute back with
 * Enum.TryParse. Equality and hashing use the stroke value together with the TJB.J result, and the
 * StrokeInstruction setter calls ZJB.WH after each assignment.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace A
{
	internal sealed class ControlDataStroke : ControlDataBase, IControlDataStroke, IControlDataBase, IDataContract, ILanvemexCloneable<IControlDataBase>, IControlDataStrokeRw, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
	{
		/// <summary>
		/// Names that Load matches case-insensitively: c0 and strokeinstruction both fill the
		/// stroke field, and v holds the schema version.
		/// </summary>
		private enum AttributeName
		{
			c0, strokeinstruction, v
		}

		private Stroke stroke;

		public ControlDataStroke()
		{
		}

		public ControlDataStroke(Stroke stroke)
			: base(true)
		{
			this.stroke = stroke;
		}

		/// <summary>
		/// Two instances are equal when they are the same reference, or when both are non-null with
		/// the same stroke and the same TJB.J result.
		/// </summary>
		public static bool operator ==(ControlDataStroke left, ControlDataStroke right)
		{
			if (left == (object)right)
			{
				return true;
			}
			if ((object)left == null || (object)right == null)
			{
				return false;
			}
			if (left.stroke == right.stroke)
			{
				return TJB.J(left) == TJB.J(right);
			}
			return false;
		}

		public static bool operator !=(ControlDataStroke left, ControlDataStroke right)
		{
			return (left == right) == false;
		}

		/// <summary>
		/// When IsWriteable is true the result is MDB.J(this) cast to IControlDataStrokeRw;
		/// otherwise this instance is returned.
		/// </summary>
		public IControlDataStrokeRw GetWriteable()
		{
			if (IsWriteable)
			{
				return (IControlDataStrokeRw)MDB.J(this);
			}
			return this;
		}

		public override ControlDataKind Kind => ControlDataKind.Stroke;

		public Stroke StrokeInstruction
		{
			get
			{
				return stroke;
			}
			set
			{
				stroke = value;
				ZJB.WH(this, true);
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// For version 0 Save returns null and writes nothing; any other version is written to
			// v, and only version 1 adds more attributes.
			int version = ZZQ.J(schema, UOV.ControlData);
			if (version != 0)
			{
				EIA.J(targetNode, AttributeName.v, version);
				if (version == 1)
				{
					base.SaveTemplateAttributes(version, targetNode);
					// When TJB.J is true the stroke attribute is omitted, and Load skips reading
					// it in the same case.
					if (!TJB.J(this))
					{
						EIA.J(targetNode, AttributeName.strokeinstruction, stroke);
					}
				}
				return targetNode;
			}
			return null;
		}

		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, AttributeName.v);
			// Without a v value Load returns false and changes nothing.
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
							// Attribute names outside AttributeName are skipped with no report.
							if (!Enum.TryParse<AttributeName>(XCY.J(RVY.J(current)), true, out name))
							{
								continue;
							}
							switch (name)
							{
							case AttributeName.c0:
							case AttributeName.strokeinstruction:
								// This overload of Enum.TryParse is case-sensitive for the value
								// and also accepts numeric strings. On failure an InvalidValue
								// error is reported and the loop continues.
								if (!Enum.TryParse<Stroke>(ECY.J(current), out stroke))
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
				// A version other than 1 is reported as unsupported, yet Load returns true.
				TCY.J(XCY.J(NCY.J(node)), "Null control data node", ErrorType.UnsupportedVersion, false);
			}
			return true;
		}

		public override bool Parse(string text)
		{
			// Parse assigns stroke through Enum.TryParse without calling ZJB.WH.
			return Enum.TryParse(text, out stroke);
		}

		public override bool Equals(object obj)
		{
			ControlDataStroke other = obj as ControlDataStroke;
			if (other == null)
			{
				// A boxed int is compared with the numeric value of stroke; for example, Equals(2)
				// is true when (int)stroke is 2.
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
			return value == (int)stroke;
		}

		public override int GetHashCode()
		{
			// When TJB.J is true the hash is 0; otherwise it is the stroke's numeric value.
			if (TJB.J(this))
			{
				return 0;
			}
			return (int)stroke;
		}
	}
}
