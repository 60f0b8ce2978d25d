/*
 * Holds the settings of one fabric-piece entry in a table collection and moves them to and from
 * XML. The settings are a shape kind, a fill element, several pattern keys, gauge, piece count,
 * flags, colour, description and two child objects for start data and protection rows. Save writes
 * only the fields that differ from their defaults, as attributes, and then writes the children and
 * the base data as nested elements. Load reads one of three stored layouts, chosen by a version
 * number. Every property setter follows the same steps: compare, pass the old and new values to
 * ZA, store, notify the owner through QYK.J, then raise TableItemChanged. UC copies the whole
 * state into another instance, and Process applies a data task to the single property its tag
 * names.
 */
using System;
using System.Xml.Linq;
using JetBrains.Annotations;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;
using ProtectionRowsRef = Lanvemex.Vision.Data.ProtectionRowsRef;

namespace A
{
	internal sealed partial class TableItemRefFabricPiece : FJD, ITableItemRefFabricPiece
	{
		/// <summary>
		/// The member names are the literal XML attribute and element names, because Load turns
		/// names back into members with Enum.TryParse. Renaming a member makes existing files
		/// unreadable. The member order also matters: layout 0 of Load switches on the numeric
		/// value minus an offset, so inserting or moving a member shifts every case there.
		/// </summary>
		private enum XmlName
		{
			/// <summary>
			/// Attribute for shapeKind; Save writes it only when the kind is non-zero.
			/// </summary>
			t0,
			K,
			/// <summary>
			/// Attribute for fillElementId; Save skips it when JCT.J reports the id as unset.
			/// </summary>
			t1,
			F,
			/// <summary>
			/// Attribute for yarnPatternKey, written only when its Key is non-zero.
			/// </summary>
			t2,
			Y,
			/// <summary>
			/// Attribute for stitchDensityPatternKey, written only when its Key is non-zero.
			/// </summary>
			t3,
			S,
			/// <summary>
			/// Attribute for stitchDensityStartKey, written only when its Key is non-zero.
			/// </summary>
			t4,
			D,
			/// <summary>
			/// Attribute for shapeTypeControlId, written only when it is not Guid.Empty.
			/// </summary>
			t5,
			C,
			/// <summary>
			/// Attribute for verticalReferenceGradingPointKey, written only when its Key is
			/// non-zero.
			/// </summary>
			t6,
			R,
			/// <summary>
			/// Attribute for knittingTechnology, written only when it is non-zero.
			/// </summary>
			t7,
			T,
			/// <summary>
			/// Attribute for gaugeId, written only when it is non-zero.
			/// </summary>
			t8,
			G,
			/// <summary>
			/// Attribute for countOfPiecesToKnit, written only when it differs from the value CUJ.J
			/// yields for 357556.
			/// </summary>
			t9,
			P,
			/// <summary>
			/// Attribute for isShapeWithSeparation, written only when it is true.
			/// </summary>
			u0,
			W,
			/// <summary>
			/// Attribute for distanceLeftRight, written only when it is non-zero.
			/// </summary>
			u1,
			L,
			/// <summary>
			/// Attribute for isShowAndUseShape, written only when it is false.
			/// </summary>
			u2,
			U,
			/// <summary>
			/// Attribute for isPrintShape, written only when it is false.
			/// </summary>
			u3,
			N,
			/// <summary>
			/// Attribute for unevenNumberedWidth, written only when it is non-zero.
			/// </summary>
			u4,
			H,
			/// <summary>
			/// Attribute for linkingRowStitchLengthKey, written only when its Key is non-zero.
			/// </summary>
			u5,
			X,
			/// <summary>
			/// Attribute for linkingRowPosition, written only when it is non-zero.
			/// </summary>
			u6,
			Z,
			/// <summary>
			/// Attribute for rotationAngle, written only when it is non-zero.
			/// </summary>
			u7,
			RA,
			/// <summary>
			/// Attribute for the item colour, in the form ACI.J produces; only layout 2 of Load
			/// reads it back.
			/// </summary>
			u8,
			/// <summary>
			/// Attribute for the description; Save writes it only when it is not empty or
			/// whitespace, and only layout 2 of Load reads it.
			/// </summary>
			u9,
			M,
			A,
			n0,
			n1,
			n2,
			I,
			b,
			pb,
			v,
			V
		}

		/// <summary>
		/// Backs the TableItemChanged event. Handlers are added through TNR.J and removed through
		/// XNR.J, and RaiseTableItemChanged fires them.
		/// </summary>
		private readonly WeakEvent tableItemChanged = new WeakEvent();

		/// <summary>
		/// Child object built in the constructor and never replaced. Save, Load and UC work on its
		/// contents, so every reference handed out by StartDataRef stays valid.
		/// </summary>
		private readonly Lanvemex.Cms.Cofa.StartData startDataRef;

		/// <summary>
		/// Child object built in the constructor and never replaced. Layout 0 of Load also feeds it
		/// the two fill ids read from attributes 37 and 38.
		/// </summary>
		private readonly ProtectionRowsRef protectionRowsRef;

		/// <summary>
		/// Starts at the value EFK.J() returns. Save omits the colour while it equals that value,
		/// and GC replaces only that value.
		/// </summary>
		private DataColor itemColor = EFK.J();

		/// <summary>
		/// Never null, because the Description setter turns null into an empty string.
		/// </summary>
		private string description = string.Empty;

		private SingleShapeKind shapeKind;

		private UnionKeyOrId fillElementId;

		private Key16 yarnPatternKey;

		private Key16 stitchDensityPatternKey;

		private Key16 stitchDensityStartKey;

		private Guid shapeTypeControlId = Guid.Empty;

		private Key16 verticalReferenceGradingPointKey;

		private KnittingTechnology knittingTechnology;

		private byte gaugeId;

		/// <summary>
		/// The field initializer and Save's comparison use different CUJ.J arguments, so a new
		/// instance is not necessarily left out of the file.
		/// </summary>
		private ushort countOfPiecesToKnit = (ushort)CUJ.J(358420);

		private bool isShapeWithSeparation;

		private ushort distanceLeftRight;

		/// <summary>
		/// Starts from CUJ.J and is written by Save only when false. A file without the attribute
		/// leaves whatever the initializer set.
		/// </summary>
		private bool isShowAndUseShape = CUJ.J(358424) != 0;

		private bool isPrintShape = CUJ.J(358428) != 0;

		private short unevenNumberedWidth;

		private Key16 linkingRowStitchLengthKey;

		private LinkingRowPositionKind linkingRowPosition;

		private int rotationAngle;

		/// <summary>
		/// The owner may be null, and QC passes null. The child objects get this instance as their
		/// parent here, so they exist before Load or UC write into them.
		/// </summary>
		public TableItemRefFabricPiece(TableRefCollectionBase owner) : base(owner)
		{
			startDataRef = new Lanvemex.Cms.Cofa.StartData(this);
			protectionRowsRef = new ProtectionRowsRef(this);
		}

		/// <summary>
		/// Returns null and writes nothing when the schema version equals the "skip" value. Fields
		/// at their defaults are not written. For example, rotationAngle 0 yields no attribute for
		/// it, and on reload the field keeps its initial 0. Changing a field initializer therefore
		/// changes what old files load as.
		/// </summary>
		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// The version comes from the schema, not from this object, so the same item can be
			// written in a form a schema allows or be skipped entirely.
			int version = ZZQ.J(schema, (UOV)CUJ.J(357504));
			if (version == CUJ.J(357508))
			{
				return null;
			}
			// The version is stored before the check below, so the attribute is already on
			// targetNode when the exception is thrown.
			EIA.J(targetNode, (XmlName)CUJ.J(357512), version);
			// Any version other than the one this code writes is refused with an exception built
			// from the type's name and the version.
			if (version != CUJ.J(357516))
			{
				throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), version));
			}
			if (shapeKind != 0)
			{
				EIA.J(targetNode, XmlName.t0, shapeKind);
			}
			// JCT.J takes the field by ref and decides whether the id counts as empty; only a
			// non-empty id is stored.
			if (!JCT.J(ref fillElementId))
			{
				EIA.J(targetNode, XmlName.t1, fillElementId);
			}
			if (yarnPatternKey.Key != 0)
			{
				EIA.J(targetNode, XmlName.t2, yarnPatternKey);
			}
			if (stitchDensityPatternKey.Key != 0)
			{
				EIA.J(targetNode, XmlName.t3, stitchDensityPatternKey);
			}
			if (stitchDensityStartKey.Key != 0)
			{
				EIA.J(targetNode, XmlName.t4, stitchDensityStartKey);
			}
			if (shapeTypeControlId != Guid.Empty)
			{
				EIA.J(targetNode, XmlName.t5, shapeTypeControlId);
			}
			if (verticalReferenceGradingPointKey.Key != 0)
			{
				EIA.J(targetNode, XmlName.t6, verticalReferenceGradingPointKey);
			}
			if (knittingTechnology != 0)
			{
				EIA.J(targetNode, XmlName.t7, knittingTechnology);
			}
			if (gaugeId != 0)
			{
				EIA.J(targetNode, XmlName.t8, gaugeId);
			}
			if (countOfPiecesToKnit != CUJ.J(357556))
			{
				EIA.J(targetNode, XmlName.t9, countOfPiecesToKnit);
			}
			if (isShapeWithSeparation)
			{
				EIA.J(targetNode, XmlName.u0, isShapeWithSeparation);
			}
			if (distanceLeftRight != 0)
			{
				EIA.J(targetNode, XmlName.u1, distanceLeftRight);
			}
			if (!isShowAndUseShape)
			{
				EIA.J(targetNode, XmlName.u2, isShowAndUseShape);
			}
			if (!isPrintShape)
			{
				EIA.J(targetNode, XmlName.u3, isPrintShape);
			}
			if (unevenNumberedWidth != 0)
			{
				EIA.J(targetNode, XmlName.u4, unevenNumberedWidth);
			}
			if (linkingRowStitchLengthKey.Key != 0)
			{
				EIA.J(targetNode, XmlName.u5, linkingRowStitchLengthKey);
			}
			if (linkingRowPosition != 0)
			{
				EIA.J(targetNode, XmlName.u6, linkingRowPosition);
			}
			if (rotationAngle != 0)
			{
				EIA.J(targetNode, XmlName.u7, rotationAngle);
			}
			// Colours are compared against the same EFK.J() default the field starts from, and
			// they are converted with ACI.J before writing.
			if (itemColor != EFK.J())
			{
				EIA.J(targetNode, XmlName.u8, ACI.J(itemColor));
			}
			// A description of only spaces is dropped. For example, "   " is not written, and
			// after a reload Description is the empty string.
			if (!string.IsNullOrWhiteSpace(description))
			{
				EIA.J(targetNode, XmlName.u9, description);
			}
			// Each child is saved into a fresh element whose name is the XmlName picked by CUJ.J,
			// then appended, in this order: start data, protection rows, base data.
			KQR.J(targetNode, NHK.J(startDataRef, schema, OQR.J(JCY.J(((XmlName)CUJ.J(357604)).ToString()))));
			KQR.J(targetNode, XHK.J(protectionRowsRef, schema, OQR.J(JCY.J(((XmlName)CUJ.J(357608)).ToString()))));
			// The base class saves into its own nested element, so base fields never clash with
			// this class's attribute names.
			KQR.J(targetNode, base.Save(schema, OQR.J(JCY.J(((XmlName)CUJ.J(357612)).ToString()))));
			return targetNode;
		}

		/// <summary>
		/// Reads the version from one attribute and, failing that, from a second one. With neither
		/// present it reports an error and returns a CUJ-derived result. The version minus an
		/// offset picks layout 0, 1 or 2. Any other result reads nothing and reaches the final
		/// return.
		/// </summary>
		public override bool Load(XElement node)
		{
			int? version = EIA.J(node, (XmlName)CUJ.J(357616));
			if (!version.HasValue)
			{
				version = EIA.J(node, (XmlName)CUJ.J(357620));
			}
			if (!version.HasValue)
			{
				// Reports the element's local name and namespace-qualified name with an error kind
				// and flag taken from CUJ.J.
				TCY.J(node.Name.LocalName, ZUJ.J(node.Name), (ErrorType)CUJ.J(357628), CUJ.J(357632) != 0);
				return CUJ.J(357636) != 0;
			}
			switch (version.Value - CUJ.J(357624))
			{
			case 0:
				{
					// Attributes are read in file order, and each one overwrites only its own
					// field. A missing attribute leaves the field's initial value in place.
					foreach (XAttribute attribute in node.Attributes())
					{
						// Names that are not XmlName members are warned about and skipped, so an
						// unknown attribute never stops loading.
						if (!Enum.TryParse<XmlName>(attribute.Name.LocalName, out XmlName name))
						{
							EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357640));
							continue;
						}
						// The even case numbers pair with the fields in the same order as the
						// named cases in the newer layouts. A failed TryParse still writes its out
						// field, so a bad value resets the field to zero or false. For example,
						// gaugeId "abc" becomes 0, and isShowAndUseShape "yes" becomes false even
						// though its default is true.
						switch ((int)name - CUJ.J(357644))
						{
						case 0:
							if (!Enum.TryParse<SingleShapeKind>(attribute.Value, out shapeKind))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357656));
							}
							continue;
						case 2:
							if (!AJQ.J(attribute.Value, out fillElementId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357660));
							}
							continue;
						case 4:
							if (!KZQ.J(attribute.Value, out yarnPatternKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357664));
							}
							continue;
						case 6:
							if (!KZQ.J(attribute.Value, out stitchDensityPatternKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357668));
							}
							continue;
						case 8:
							if (!KZQ.J(attribute.Value, out stitchDensityStartKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357672));
							}
							continue;
						// Only the Guid parse failure is reported through MZQ.J with an error
						// kind; the other fields report warnings through EZQ.J.
						case 10:
							if (!Guid.TryParse(attribute.Value, out shapeTypeControlId))
							{
								MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(357676), CUJ.J(357680) != 0);
							}
							continue;
						case 12:
							if (!KZQ.J(attribute.Value, out verticalReferenceGradingPointKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357684));
							}
							continue;
						case 14:
							if (!Enum.TryParse<KnittingTechnology>(attribute.Value, out knittingTechnology))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357688));
							}
							continue;
						case 16:
							if (!byte.TryParse(attribute.Value, out gaugeId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357692));
							}
							continue;
						case 18:
							if (!ushort.TryParse(attribute.Value, out countOfPiecesToKnit))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357696));
							}
							continue;
						case 20:
							if (!bool.TryParse(attribute.Value, out isShapeWithSeparation))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357700));
							}
							continue;
						case 22:
							if (!ushort.TryParse(attribute.Value, out distanceLeftRight))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357704));
							}
							continue;
						case 24:
							if (!bool.TryParse(attribute.Value, out isShowAndUseShape))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357708));
							}
							continue;
						case 26:
							if (!bool.TryParse(attribute.Value, out isPrintShape))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357712));
							}
							continue;
						case 28:
							if (!short.TryParse(attribute.Value, out unevenNumberedWidth))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357716));
							}
							continue;
						case 30:
							if (!KZQ.J(attribute.Value, out linkingRowStitchLengthKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357728));
							}
							continue;
						case 32:
							if (!Enum.TryParse<LinkingRowPositionKind>(attribute.Value, out linkingRowPosition))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357732));
							}
							continue;
						case 34:
							if (!int.TryParse(attribute.Value, out rotationAngle))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357736));
							}
							continue;
						// Only this layout reads the two fill ids from the item's own attributes.
						// Each parsed id is handed to protectionRowsRef, and an unparsable one is
						// only warned about.
						case 37:
							if (!AJQ.J(attribute.Value, out UnionKeyOrId firstFillId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357720));
							}
							else
							{
								EBM.WH(protectionRowsRef, firstFillId);
							}
							continue;
						case 38:
							if (!AJQ.J(attribute.Value, out UnionKeyOrId secondFillId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357724));
							}
							else
							{
								ZBM.WH(protectionRowsRef, secondFillId);
							}
							continue;
						// Known names that this layout does not store fall through to the
						// unexpected-attribute warning below.
						case 1:
						case 3:
						case 5:
						case 7:
						case 9:
						case 11:
						case 13:
						case 15:
						case 17:
						case 19:
						case 21:
						case 23:
						case 25:
						case 27:
						case 29:
						case 31:
						case 33:
						case 35:
						case 36:
							break;
						default:
							// A single unsigned comparison checks a range. With offset a and width
							// b, (uint)(x - a) <= b holds only for a <= x <= a + b, because a
							// negative difference wraps to a huge number. For example, with a = 5
							// and b = 3, x = 7 gives 2 and is skipped silently, while x = 4 gives
							// 4294967295 and is warned about.
							if ((uint)((int)name - CUJ.J(357648)) <= (uint)CUJ.J(357652))
							{
								continue;
							}
							break;
						}
						// Reached for every recognised name that no case consumed.
						EZQ.J(node.Name.LocalName, name.ToString(), (WarningType)CUJ.J(357740));
					}
					// Child elements are handled after all attributes, so values from elements,
					// such as the "cl" colour, can override anything the attributes set.
					foreach (XElement element in node.Elements())
					{
						if (!Enum.TryParse<XmlName>(element.Name.LocalName, out XmlName name))
						{
							EZQ.J(node.Name.LocalName, element.Name.LocalName, (WarningType)CUJ.J(357744));
							continue;
						}
						switch ((int)name - CUJ.J(357748))
						{
						// This element name is accepted and ignored.
						case 3:
							continue;
						// A child that fails to load aborts the whole Load with a CUJ-derived
						// result. Fields already read are not rolled back.
						case 0:
							if (FHK.J(startDataRef, element))
							{
								continue;
							}
							return CUJ.J(357752) != 0;
						case 1:
							if (EHK.J(protectionRowsRef, element))
							{
								continue;
							}
							return CUJ.J(357756) != 0;
						// Reads settings from an element's attributes and applies them through
						// KQM.J, the colour field, OPG.J and DNK.J. A bad "ptk" or "is" value
						// aborts the load, a bad "cl" value is only reported, and unknown
						// attribute names are ignored without any warning.
						case 4:
							foreach (XAttribute attribute in element.Attributes())
							{
								switch (attribute.Name.LocalName)
								{
								case "ptk":
									if (!KZQ.J(attribute.Value, out Key16 elementId))
									{
										MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(357808), CUJ.J(357812) != 0);
										return CUJ.J(357816) != 0;
									}
									KQM.J(this, elementId);
									break;
								case "cl":
									try
									{
										// If PCI.J throws, the assignment never happens, so the
										// colour keeps its previous value.
										itemColor = PCI.J(attribute.Value);
									}
									catch (Exception ex)
									{
										// The error text joins the raw value, the target type and
										// the text XAY.J makes from the exception.
										object[] array = new object[]
										{
											attribute.Value,
											". ",
											typeof(DataColor),
											" ",
											XAY.J(ex)
										};
										YWG.J(node.Name.LocalName, name, (ErrorType)CUJ.J(357820), string.Concat(array), CUJ.J(357848) != 0);
									}
									break;
								case "pa":
									OPG.J(this, attribute.Value);
									break;
								case "is":
									if (!bool.TryParse(attribute.Value, out bool showAndUseShape))
									{
										MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(357852), CUJ.J(357856) != 0);
										return CUJ.J(357860) != 0;
									}
									DNK.J(this, showAndUseShape);
									break;
								}
							}
							continue;
						}
						// Recognised element names that this layout does not handle are only
						// warned about.
						QZQ.J(node.Name.LocalName, name, (WarningType)CUJ.J(357864));
					}
					break;
				}
			case 1:
				{
					foreach (XAttribute attribute in node.Attributes())
					{
						if (!Enum.TryParse<XmlName>(attribute.Name.LocalName, out XmlName name))
						{
							EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357868));
							continue;
						}
						// This layout switches on the member itself, so the enum order no longer
						// matters here. The attribute set is the same as layout 0 without the two
						// fill ids; colour and description attributes are not read.
						switch (name)
						{
						case XmlName.t0:
							if (!Enum.TryParse<SingleShapeKind>(attribute.Value, out shapeKind))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357876));
							}
							continue;
						case XmlName.t1:
							if (!AJQ.J(attribute.Value, out fillElementId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357880));
							}
							continue;
						case XmlName.t2:
							if (!KZQ.J(attribute.Value, out yarnPatternKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357884));
							}
							continue;
						case XmlName.t3:
							if (!KZQ.J(attribute.Value, out stitchDensityPatternKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357888));
							}
							continue;
						case XmlName.t4:
							if (!KZQ.J(attribute.Value, out stitchDensityStartKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357892));
							}
							continue;
						case XmlName.t5:
							if (!Guid.TryParse(attribute.Value, out shapeTypeControlId))
							{
								MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(357896), CUJ.J(357900) != 0);
							}
							continue;
						case XmlName.t6:
							if (!KZQ.J(attribute.Value, out verticalReferenceGradingPointKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357904));
							}
							continue;
						case XmlName.t7:
							if (!Enum.TryParse<KnittingTechnology>(attribute.Value, out knittingTechnology))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357908));
							}
							continue;
						case XmlName.t8:
							if (!byte.TryParse(attribute.Value, out gaugeId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357912));
							}
							continue;
						case XmlName.t9:
							if (!ushort.TryParse(attribute.Value, out countOfPiecesToKnit))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357916));
							}
							continue;
						case XmlName.u0:
							if (!bool.TryParse(attribute.Value, out isShapeWithSeparation))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357920));
							}
							continue;
						case XmlName.u1:
							if (!ushort.TryParse(attribute.Value, out distanceLeftRight))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357924));
							}
							continue;
						case XmlName.u2:
							if (!bool.TryParse(attribute.Value, out isShowAndUseShape))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357928));
							}
							continue;
						case XmlName.u3:
							if (!bool.TryParse(attribute.Value, out isPrintShape))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357932));
							}
							continue;
						case XmlName.u4:
							if (!short.TryParse(attribute.Value, out unevenNumberedWidth))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357936));
							}
							continue;
						case XmlName.u5:
							if (!KZQ.J(attribute.Value, out linkingRowStitchLengthKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357940));
							}
							continue;
						case XmlName.u6:
							if (!Enum.TryParse<LinkingRowPositionKind>(attribute.Value, out linkingRowPosition))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357944));
							}
							continue;
						case XmlName.u7:
							if (!int.TryParse(attribute.Value, out rotationAngle))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(357948));
							}
							continue;
						// These one-letter names parse as members but are not read by this layout,
						// so they reach the warning.
						case XmlName.K:
						case XmlName.F:
						case XmlName.Y:
						case XmlName.S:
						case XmlName.D:
						case XmlName.C:
						case XmlName.R:
						case XmlName.T:
						case XmlName.G:
						case XmlName.P:
						case XmlName.W:
						case XmlName.L:
						case XmlName.U:
						case XmlName.N:
						case XmlName.H:
						case XmlName.X:
						case XmlName.Z:
							break;
						default:
							// One further member, chosen by CUJ.J, is accepted silently.
							if ((int)name == CUJ.J(357872))
							{
								continue;
							}
							break;
						}
						EZQ.J(node.Name.LocalName, name.ToString(), (WarningType)CUJ.J(357952));
					}
					foreach (XElement element in node.Elements())
					{
						if (!Enum.TryParse<XmlName>(element.Name.LocalName, out XmlName name))
						{
							EZQ.J(node.Name.LocalName, element.Name.LocalName, (WarningType)CUJ.J(357956));
							continue;
						}
						// The element handling matches layout 0, apart from which offset case is
						// skipped.
						switch ((int)name - CUJ.J(357960))
						{
						case 2:
							continue;
						case 0:
							if (FHK.J(startDataRef, element))
							{
								continue;
							}
							return CUJ.J(357964) != 0;
						case 1:
							if (EHK.J(protectionRowsRef, element))
							{
								continue;
							}
							return CUJ.J(357968) != 0;
						case 4:
							foreach (XAttribute attribute in element.Attributes())
							{
								switch (attribute.Name.LocalName)
								{
								case "ptk":
									if (!KZQ.J(attribute.Value, out Key16 elementId))
									{
										MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(358020), CUJ.J(358024) != 0);
										return CUJ.J(358028) != 0;
									}
									KQM.J(this, elementId);
									break;
								case "cl":
									try
									{
										itemColor = PCI.J(attribute.Value);
									}
									catch (Exception ex)
									{
										object[] array = new object[]
										{
											attribute.Value,
											". ",
											typeof(DataColor),
											" ",
											XAY.J(ex)
										};
										YWG.J(node.Name.LocalName, name, (ErrorType)CUJ.J(358032), string.Concat(array), CUJ.J(358060) != 0);
									}
									break;
								case "pa":
									OPG.J(this, attribute.Value);
									break;
								case "is":
									if (!bool.TryParse(attribute.Value, out bool showAndUseShape))
									{
										MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(358064), CUJ.J(358068) != 0);
										return CUJ.J(358072) != 0;
									}
									DNK.J(this, showAndUseShape);
									break;
								}
							}
							continue;
						}
						QZQ.J(node.Name.LocalName, name, (WarningType)CUJ.J(358076));
					}
					break;
				}
			case 2:
				{
					foreach (XAttribute attribute in node.Attributes())
					{
						if (!Enum.TryParse<XmlName>(attribute.Name.LocalName, out XmlName name))
						{
							EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358080));
							continue;
						}
						// This layout adds the colour and description attributes and adds RA to
						// the names that are warned about.
						switch (name)
						{
						case XmlName.t0:
							if (!Enum.TryParse<SingleShapeKind>(attribute.Value, out shapeKind))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358088));
							}
							continue;
						case XmlName.t1:
							if (!AJQ.J(attribute.Value, out fillElementId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358092));
							}
							continue;
						case XmlName.t2:
							if (!KZQ.J(attribute.Value, out yarnPatternKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358096));
							}
							continue;
						case XmlName.t3:
							if (!KZQ.J(attribute.Value, out stitchDensityPatternKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358100));
							}
							continue;
						case XmlName.t4:
							if (!KZQ.J(attribute.Value, out stitchDensityStartKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358104));
							}
							continue;
						case XmlName.t5:
							if (!Guid.TryParse(attribute.Value, out shapeTypeControlId))
							{
								MZQ.J(node.Name.LocalName, name, (ErrorType)CUJ.J(358108), CUJ.J(358112) != 0);
							}
							continue;
						case XmlName.t6:
							if (!KZQ.J(attribute.Value, out verticalReferenceGradingPointKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358116));
							}
							continue;
						case XmlName.t7:
							if (!Enum.TryParse<KnittingTechnology>(attribute.Value, out knittingTechnology))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358120));
							}
							continue;
						case XmlName.t8:
							if (!byte.TryParse(attribute.Value, out gaugeId))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358124));
							}
							continue;
						case XmlName.t9:
							if (!ushort.TryParse(attribute.Value, out countOfPiecesToKnit))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358128));
							}
							continue;
						case XmlName.u0:
							if (!bool.TryParse(attribute.Value, out isShapeWithSeparation))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358132));
							}
							continue;
						case XmlName.u1:
							if (!ushort.TryParse(attribute.Value, out distanceLeftRight))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358136));
							}
							continue;
						case XmlName.u2:
							if (!bool.TryParse(attribute.Value, out isShowAndUseShape))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358140));
							}
							continue;
						case XmlName.u3:
							if (!bool.TryParse(attribute.Value, out isPrintShape))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358144));
							}
							continue;
						case XmlName.u4:
							if (!short.TryParse(attribute.Value, out unevenNumberedWidth))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358148));
							}
							continue;
						case XmlName.u5:
							if (!KZQ.J(attribute.Value, out linkingRowStitchLengthKey))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358152));
							}
							continue;
						case XmlName.u6:
							if (!Enum.TryParse<LinkingRowPositionKind>(attribute.Value, out linkingRowPosition))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358156));
							}
							continue;
						case XmlName.u7:
							if (!int.TryParse(attribute.Value, out rotationAngle))
							{
								EZQ.J(node.Name.LocalName, attribute.Name.LocalName, (WarningType)CUJ.J(358160));
							}
							continue;
						// A failed colour parse is reported and loading continues, and the colour
						// stays as it was before this attribute.
						case XmlName.u8:
							try
							{
								itemColor = PCI.J(attribute.Value);
							}
							catch (Exception ex)
							{
								object[] array = new object[]
								{
									attribute.Value,
									". ",
									typeof(DataColor),
									" ",
									XAY.J(ex)
								};
								YWG.J(node.Name.LocalName, name, (ErrorType)CUJ.J(358164), string.Concat(array), CUJ.J(358192) != 0);
							}
							continue;
						case XmlName.u9:
							// Taken verbatim, so a description of only whitespace can be loaded
							// even though Save never writes one.
							description = attribute.Value;
							continue;
						case XmlName.K:
						case XmlName.F:
						case XmlName.Y:
						case XmlName.S:
						case XmlName.D:
						case XmlName.C:
						case XmlName.R:
						case XmlName.T:
						case XmlName.G:
						case XmlName.P:
						case XmlName.W:
						case XmlName.L:
						case XmlName.U:
						case XmlName.N:
						case XmlName.H:
						case XmlName.X:
						case XmlName.Z:
						case XmlName.RA:
							break;
						default:
							if ((int)name == CUJ.J(358084))
							{
								continue;
							}
							break;
						}
						EZQ.J(node.Name.LocalName, name.ToString(), (WarningType)CUJ.J(358196));
					}
					foreach (XElement element in node.Elements())
					{
						if (!Enum.TryParse<XmlName>(element.Name.LocalName, out XmlName name))
						{
							EZQ.J(node.Name.LocalName, element.Name.LocalName, (WarningType)CUJ.J(358200));
							continue;
						}
						// Each child is matched by comparing the member's value directly. The
						// third child is the base-class element written by Save, and it is read
						// with base.Load.
						if ((int)name == CUJ.J(358204))
						{
							if (FHK.J(startDataRef, element))
							{
								continue;
							}
							return CUJ.J(358216) != 0;
						}
						if ((int)name == CUJ.J(358208))
						{
							if (EHK.J(protectionRowsRef, element))
							{
								continue;
							}
							return CUJ.J(358220) != 0;
						}
						if ((int)name == CUJ.J(358212))
						{
							if (base.Load(element))
							{
								continue;
							}
							return CUJ.J(358224) != 0;
						}
						QZQ.J(node.Name.LocalName, name, (WarningType)CUJ.J(358228));
					}
					break;
				}
			}
			// Reached after any layout finishes and for unrecognised versions. The result depends
			// only on CUJ.J, not on how many fields were read.
			return CUJ.J(358232) != 0;
		}

		/// <summary>
		/// Builds an instance without an owner and copies all state into it through UC, with the
		/// key flag taken from CUJ.J. The copy is detached from any collection.
		/// </summary>
		public override ITableItemRefBase QC()
		{
			TableItemRefFabricPiece item = new TableItemRefFabricPiece(null);
			UC(item, CUJ.J(358236) != 0);
			return item;
		}

		/// <summary>
		/// The same copy as QC, returned as the interface type.
		/// </summary>
		public ITableItemRefFabricPiece LanvemexClone()
		{
			return (ITableItemRefFabricPiece)QC();
		}

		public event EventHandler<EventArgs<TableItemRefFabricPieceProperties>> TableItemChanged
		{
			add
			{
				// Handlers go through TNR.J and XNR.J rather than a plain delegate field, so every
				// subscription is kept in the WeakEvent instance.
				TNR.J(tableItemChanged, value);
			}
			remove
			{
				XNR.J(tableItemChanged, value);
			}
		}

		public override TableKind Kind
		{
			get
			{
				// The table kind is fixed for this type and comes from CUJ.J.
				return (TableKind)CUJ.J(358240);
			}
		}

		public DataColor ItemColor
		{
			get
			{
				return itemColor;
			}
			set
			{
				// Setting an equal value does nothing: no ZA call, no owner notification and no
				// event. ZA runs before the assignment, while the field still holds the old value.
				if (itemColor != value)
				{
					this.ZA(itemColor, value, TableItemRefFabricPieceProperties.ItemColor);
					itemColor = value;
					// The owner is read into a local once, so a detached item (for example, one
					// made by QC) skips the notification but still raises the event.
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					// The event fires last, so handlers already see the new value.
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.ItemColor);
				}
			}
		}

		public string Description
		{
			[NotNull]
			get
			{
				return description;
			}
			set
			{
				// Null is stored as an empty string, which keeps the [NotNull] getter true.
				// Assigning null to an empty description therefore changes nothing.
				if (value == null)
				{
					value = string.Empty;
				}
				if (description != value)
				{
					this.ZA(description, value, TableItemRefFabricPieceProperties.Description);
					description = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.Description);
				}
			}
		}

		public SingleShapeKind ShapeKind
		{
			get
			{
				return shapeKind;
			}
			set
			{
				if (shapeKind != value)
				{
					this.ZA(shapeKind, value, TableItemRefFabricPieceProperties.ShapeKind);
					shapeKind = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.ShapeKind);
				}
			}
		}

		public UnionKeyOrId FillElementId
		{
			get
			{
				return fillElementId;
			}
			set
			{
				if (fillElementId != value)
				{
					this.ZA(fillElementId, value, TableItemRefFabricPieceProperties.FillElementId);
					fillElementId = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.FillElementId);
				}
			}
		}

		public Key16 YarnPatternKey
		{
			get
			{
				return yarnPatternKey;
			}
			set
			{
				// Only Key is compared. A new value whose Key matches the current one is dropped
				// and the stored instance is kept. The same holds for every Key16 property below.
				if (yarnPatternKey.Key != value.Key)
				{
					this.ZA(yarnPatternKey, value, TableItemRefFabricPieceProperties.YarnPatternKey);
					yarnPatternKey = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.YarnPatternKey);
				}
			}
		}

		public Key16 StitchDensityPatternKey
		{
			get
			{
				return stitchDensityPatternKey;
			}
			set
			{
				if (stitchDensityPatternKey.Key != value.Key)
				{
					this.ZA(stitchDensityPatternKey, value, TableItemRefFabricPieceProperties.StitchDensityPatternKey);
					stitchDensityPatternKey = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.StitchDensityPatternKey);
				}
			}
		}

		public IStartDataRef StartDataRef
		{
			get
			{
				// Exposes the child object created in the constructor. Callers change its
				// contents; there is no setter that replaces it.
				return startDataRef;
			}
		}

		public IProtectionRowsRef ProtectionRowsRef
		{
			get
			{
				return protectionRowsRef;
			}
		}

		/// <summary>
		/// An auto-property: Save does not write it, UC does not copy it, and setting it raises no
		/// event.
		/// </summary>
		public IShapeModificationHistoryItem EditEntry { get; set; }

		/// <summary>
		/// Like EditEntry, it is not saved, not copied by UC and not announced.
		/// </summary>
		public Key16 DisplayedStitchDensityKey { get; set; }

		public Key16 StitchDensityStartKey
		{
			get
			{
				return stitchDensityStartKey;
			}
			set
			{
				if (stitchDensityStartKey.Key != value.Key)
				{
					this.ZA(stitchDensityStartKey, value, TableItemRefFabricPieceProperties.StitchDensityStartKey);
					stitchDensityStartKey = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.StitchDensityStartKey);
				}
			}
		}

		public Guid ShapeTypeControlId
		{
			get
			{
				return shapeTypeControlId;
			}
			set
			{
				if (shapeTypeControlId != value)
				{
					this.ZA(shapeTypeControlId, value, TableItemRefFabricPieceProperties.ShapeTypeControlId);
					shapeTypeControlId = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.ShapeTypeControlId);
				}
			}
		}

		public KnittingTechnology KnittingTechnology
		{
			get
			{
				return knittingTechnology;
			}
			set
			{
				if (knittingTechnology != value)
				{
					this.ZA(knittingTechnology, value, TableItemRefFabricPieceProperties.KnittingTechnology);
					knittingTechnology = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.KnittingTechnology);
				}
			}
		}

		public byte GaugeId
		{
			get
			{
				return gaugeId;
			}
			set
			{
				if (gaugeId != value)
				{
					this.ZA(gaugeId, value, TableItemRefFabricPieceProperties.GaugeId);
					gaugeId = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.GaugeId);
				}
			}
		}

		public ushort CountOfPiecesToKnit
		{
			get
			{
				return countOfPiecesToKnit;
			}
			set
			{
				if (countOfPiecesToKnit != value)
				{
					this.ZA(countOfPiecesToKnit, value, TableItemRefFabricPieceProperties.CountOfPiecesToKnit);
					countOfPiecesToKnit = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.CountOfPiecesToKnit);
				}
			}
		}

		public bool IsShapeWithSeparation
		{
			get
			{
				return isShapeWithSeparation;
			}
			set
			{
				if (isShapeWithSeparation != value)
				{
					this.ZA(isShapeWithSeparation, value, TableItemRefFabricPieceProperties.IsShapeWithSeparation);
					isShapeWithSeparation = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.IsShapeWithSeparation);
				}
			}
		}

		public ushort DistanceLeftRight
		{
			get
			{
				return distanceLeftRight;
			}
			set
			{
				if (distanceLeftRight != value)
				{
					this.ZA(distanceLeftRight, value, TableItemRefFabricPieceProperties.DistanceLeftRight);
					distanceLeftRight = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.DistanceLeftRight);
				}
			}
		}

		public bool IsShowAndUseShape
		{
			get
			{
				return isShowAndUseShape;
			}
			set
			{
				if (isShowAndUseShape != value)
				{
					this.ZA(isShowAndUseShape, value, TableItemRefFabricPieceProperties.IsShowAndUseShape);
					isShowAndUseShape = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.IsShowAndUseShape);
				}
			}
		}

		public bool IsPrintShape
		{
			get
			{
				return isPrintShape;
			}
			set
			{
				if (isPrintShape != value)
				{
					this.ZA(isPrintShape, value, TableItemRefFabricPieceProperties.IsPrintShape);
					isPrintShape = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.IsPrintShape);
				}
			}
		}

		public short UnevenNumberedWidth
		{
			get
			{
				return unevenNumberedWidth;
			}
			set
			{
				if (unevenNumberedWidth != value)
				{
					this.ZA(unevenNumberedWidth, value, TableItemRefFabricPieceProperties.UnevenNumberedWidth);
					unevenNumberedWidth = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.UnevenNumberedWidth);
				}
			}
		}

		public Key16 VerticalReferenceGradingPointKey
		{
			get
			{
				return verticalReferenceGradingPointKey;
			}
			set
			{
				if (verticalReferenceGradingPointKey.Key != value.Key)
				{
					this.ZA(verticalReferenceGradingPointKey, value, TableItemRefFabricPieceProperties.VerticalReferenceGradingPointKey);
					verticalReferenceGradingPointKey = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.VerticalReferenceGradingPointKey);
				}
			}
		}

		public Key16 LinkingRowStitchLengthKey
		{
			get
			{
				return linkingRowStitchLengthKey;
			}
			set
			{
				if (linkingRowStitchLengthKey.Key != value.Key)
				{
					this.ZA(linkingRowStitchLengthKey, value, TableItemRefFabricPieceProperties.LinkingRowStitchLengthKey);
					linkingRowStitchLengthKey = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.LinkingRowStitchLengthKey);
				}
			}
		}

		public LinkingRowPositionKind LinkingRowPosition
		{
			get
			{
				return linkingRowPosition;
			}
			set
			{
				if (linkingRowPosition != value)
				{
					this.ZA(linkingRowPosition, value, TableItemRefFabricPieceProperties.LinkingRowPosition);
					linkingRowPosition = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.LinkingRowPosition);
				}
			}
		}

		public int RotationAngle
		{
			get
			{
				return rotationAngle;
			}
			set
			{
				if (rotationAngle != value)
				{
					this.ZA(rotationAngle, value, TableItemRefFabricPieceProperties.RotationAngle);
					rotationAngle = value;
					TableRefCollectionBase owner = cap;
					if (owner != null)
					{
						QYK.J(owner);
					}
					RaiseTableItemChanged(TableItemRefFabricPieceProperties.RotationAngle);
				}
			}
		}

		// The junction edge, feed edge and run feed a template (setter 111) gives the piece; each
		// keeps what is set.
		public Key16 JunctionEdgeId { get; set; }

		public Key16 JunctionEdgeNoStart { get; set; }

		public Key16 JunctionEdgeNoEnd { get; set; }

		/// <summary>
		/// None of these auto-properties is written by Save or copied by UC, and setting them
		/// notifies neither the owner nor any handler.
		/// </summary>
		public ushort FeedEdgeId { get; set; }

		public bool RunFeedStart { get; set; }

		public bool RunFeedEnd { get; set; }

		public UnionKeyOrId RunFeedLength { get; set; }

		/// <summary>
		/// The cast throws InvalidCastException when the target is another item type. The copy
		/// itself is done by UC.
		/// </summary>
		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			UC((TableItemRefFabricPiece)item, withKey);
		}

		/// <summary>
		/// Copies the base data first, passing b on to CopyBaseTo, then each stored field through
		/// per-property helpers on a. The two child objects are copied into a's own children rather
		/// than shared. EditEntry, DisplayedStitchDensityKey and the plain auto-properties are not
		/// copied.
		/// </summary>
		public void UC(TableItemRefFabricPiece a, bool b = false)
		{
			base.CopyBaseTo(a, b);
			IAG.J(a, itemColor);
			OPG.WH(a, description);
			LAG.J(a, shapeKind);
			SAG.J(a, fillElementId);
			FAG.J(a, yarnPatternKey);
			EAG.J(a, stitchDensityPatternKey);
			ZAG.J(a, stitchDensityStartKey);
			NAG.J(a, shapeTypeControlId);
			XAG.J(a, knittingTechnology);
			TAG.J(a, gaugeId);
			RAG.J(a, countOfPiecesToKnit);
			YAG.J(a, isShapeWithSeparation);
			JAG.J(a, distanceLeftRight);
			DAG.J(a, isShowAndUseShape);
			VAG.J(a, isPrintShape);
			AAG.J(a, unevenNumberedWidth);
			PAG.J(a, linkingRowStitchLengthKey);
			CAG.J(a, linkingRowPosition);
			HAG.J(a, rotationAngle);
			WAG.J(a, verticalReferenceGradingPointKey);
			// The target keeps its own child instances, and only their contents are overwritten
			// from this item's children.
			BZQ.WH(startDataRef, a.startDataRef);
			BPG.J(protectionRowsRef, a.protectionRowsRef);
		}

		/// <summary>
		/// Notifies the owner the same way the setters do but raises no TableItemChanged. Without
		/// an owner it does nothing.
		/// </summary>
		public void SetModified()
		{
			TableRefCollectionBase owner = cap;
			if (owner == null)
			{
				return;
			}
			QYK.J(owner);
		}

		/// <summary>
		/// Replaces the colour only while it is still the EFK.J() default. The new value comes from
		/// OFK.J applied to the key MQM.J returns for this item. Any other colour is left as it is.
		/// </summary>
		protected override void GC()
		{
			if (itemColor == EFK.J())
			{
				TableItemRefFabricPiece oDD = this;
				Key16 key = MQM.J(this);
				oDD.itemColor = OFK.J(ref key);
			}
		}

		protected override void OnPropertyChanged(TableItemRefBaseProperty a)
		{
			// Base property names are mapped to this type's enum by name. Enum.Parse throws
			// ArgumentException when TableItemRefFabricPieceProperties has no member of the same
			// name, so every base property needs a twin here.
			RaiseTableItemChanged((TableItemRefFabricPieceProperties)Enum.Parse(typeof(TableItemRefFabricPieceProperties), a.ToString()));
		}

		private void RaiseTableItemChanged(TableItemRefFabricPieceProperties property)
		{
			// The sender is this item, and the event argument is built from the property by QAG.J.
			NNR.J(tableItemChanged, new object[] { this, QAG.J(property) });
		}

		/// <summary>
		/// The base class processes the task first. The task's tag then picks the property here,
		/// and processType chooses between two accessors: a value of zero uses the second one, any
		/// other value the first. Each value is written back through a helper on this item. A tag
		/// from this enum that has no case throws PYX.J().
		/// </summary>
		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			base.Process(dataTaskRef, processType);
			// The "as" cast yields null when the tag is not a TableItemRefFabricPieceProperties
			// value, and then only the base class acts on the task.
			TableItemRefFabricPieceProperties? property = (object)STQ.J(dataTaskRef) as TableItemRefFabricPieceProperties?;
			if (property.HasValue)
			{
				switch (property.Value)
				{
				case TableItemRefFabricPieceProperties.ItemColor:
					IAG.WH(this, (processType != 0) ? HSK.J((IDataTaskRef<DataColor>)(object)dataTaskRef) : WSK.J((IDataTaskRef<DataColor>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.Description:
					// Description is written back through OPG.J, the same call Load uses for the
					// "pa" attribute.
					OPG.J(this, (processType != 0) ? NSQ.J((IDataTaskRef<string>)(object)dataTaskRef) : XSQ.J((IDataTaskRef<string>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.ShapeKind:
					LAG.WH(this, (processType != 0) ? BAG.J((IDataTaskRef<SingleShapeKind>)(object)dataTaskRef) : OAG.J((IDataTaskRef<SingleShapeKind>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.FillElementId:
					SAG.WH(this, (processType != 0) ? WNQ.J((IDataTaskRef<UnionKeyOrId>)(object)dataTaskRef) : BXQ.J((IDataTaskRef<UnionKeyOrId>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.YarnPatternKey:
					FAG.WH(this, (processType != 0) ? YNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef) : JNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.StitchDensityPatternKey:
					EAG.WH(this, (processType != 0) ? YNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef) : JNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.StitchDensityStartKey:
					ZAG.WH(this, (processType != 0) ? YNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef) : JNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.ShapeTypeControlId:
					NAG.WH(this, (processType != 0) ? AFQ.J((IDataTaskRef<Guid>)(object)dataTaskRef) : PFQ.J((IDataTaskRef<Guid>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.KnittingTechnology:
					XAG.WH(this, (processType != 0) ? HLQ.J((IDataTaskRef<KnittingTechnology>)(object)dataTaskRef) : WLQ.J((IDataTaskRef<KnittingTechnology>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.GaugeId:
					TAG.WH(this, (processType != 0) ? UAG.J((IDataTaskRef<byte>)(object)dataTaskRef) : GAG.J((IDataTaskRef<byte>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.CountOfPiecesToKnit:
					RAG.WH(this, (processType != 0) ? GXQ.J((IDataTaskRef<ushort>)(object)dataTaskRef) : KXQ.J((IDataTaskRef<ushort>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.IsShapeWithSeparation:
					YAG.WH(this, (processType != 0) ? ANQ.J((IDataTaskRef<bool>)(object)dataTaskRef) : PNQ.J((IDataTaskRef<bool>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.DistanceLeftRight:
					JAG.WH(this, (processType != 0) ? GXQ.J((IDataTaskRef<ushort>)(object)dataTaskRef) : KXQ.J((IDataTaskRef<ushort>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.IsShowAndUseShape:
					DAG.WH(this, (processType != 0) ? ANQ.J((IDataTaskRef<bool>)(object)dataTaskRef) : PNQ.J((IDataTaskRef<bool>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.IsPrintShape:
					VAG.WH(this, (processType != 0) ? ANQ.J((IDataTaskRef<bool>)(object)dataTaskRef) : PNQ.J((IDataTaskRef<bool>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.UnevenNumberedWidth:
					AAG.WH(this, (processType != 0) ? IKM.J((IDataTaskRef<short>)(object)dataTaskRef) : LKM.J((IDataTaskRef<short>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.VerticalReferenceGradingPointKey:
					WAG.WH(this, (processType != 0) ? YNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef) : JNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.LinkingRowStitchLengthKey:
					PAG.WH(this, (processType != 0) ? YNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef) : JNQ.J((IDataTaskRef<Key16>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.LinkingRowPosition:
					CAG.WH(this, (processType != 0) ? KAG.J((IDataTaskRef<LinkingRowPositionKind>)(object)dataTaskRef) : MAG.J((IDataTaskRef<LinkingRowPositionKind>)(object)dataTaskRef));
					break;
				case TableItemRefFabricPieceProperties.RotationAngle:
					HAG.WH(this, (processType != 0) ? OSQ.J((IDataTaskRef<int>)(object)dataTaskRef) : USQ.J((IDataTaskRef<int>)(object)dataTaskRef));
					break;
				default:
					throw PYX.J();
				}
			}
		}

		/// <summary>
		/// The piece's original Further measure, kept as set.
		/// </summary>
		public double OriginalFurther { get; set; }

		/// <summary>
		/// The piece's original Nether measure, kept as set.
		/// </summary>
		public double OriginalNether { get; set; }

		/// <summary>
		/// The piece's original Center measure, kept as set.
		/// </summary>
		public double OriginalCenter { get; set; }

		/// <summary>
		/// The piece's original Neck measure, kept as set.
		/// </summary>
		public double OriginalNeck { get; set; }

		/// <summary>
		/// The piece's original AftA measure, kept as set.
		/// </summary>
		public double OriginalAftA { get; set; }

		/// <summary>
		/// The piece's original FrontB measure, kept as set.
		/// </summary>
		public double OriginalFrontB { get; set; }

		/// <summary>
		/// The piece's original ChestA measure, kept as set.
		/// </summary>
		public double OriginalChestA { get; set; }

		/// <summary>
		/// The piece's original ChestC measure, kept as set.
		/// </summary>
		public double OriginalChestC { get; set; }

		/// <summary>
		/// The piece's original TightA measure, kept as set.
		/// </summary>
		public double OriginalTightA { get; set; }

		/// <summary>
		/// The piece's original KneeA measure, kept as set.
		/// </summary>
		public double OriginalKneeA { get; set; }

		/// <summary>
		/// The piece's original Bottom measure, kept as set.
		/// </summary>
		public double OriginalBottom { get; set; }

		/// <summary>
		/// The piece's original Height measure, kept as set.
		/// </summary>
		public double OriginalHeight { get; set; }

		/// <summary>
		/// The piece's original Cn measure, kept as set.
		/// </summary>
		public double OriginalCn { get; set; }

		/// <summary>
		/// The piece's original Cs measure, kept as set.
		/// </summary>
		public double OriginalCs { get; set; }

		/// <summary>
		/// The piece's original Cb measure, kept as set.
		/// </summary>
		public double OriginalCb { get; set; }

		/// <summary>
		/// The piece's original Cm measure, kept as set.
		/// </summary>
		public double OriginalCm { get; set; }

		/// <summary>
		/// The design number of a duplicated piece, kept as set.
		/// </summary>
		public string SlaveDesignNo { get; set; }

		/// <summary>
		/// The key that marks a duplicated piece for the update of its relations, kept as set.
		/// </summary>
		public Key16 UpdateRelationAfterDuplicate { get; set; }

		/// <summary>
		/// The grading point table the piece's points are graded in, kept as set.
		/// </summary>
		public GradingPointTable ActiveGradingTable { get; set; }

		/// <summary>
		/// The grading point table the piece's points follow passively, kept as set.
		/// </summary>
		public GradingPointTable PassiveGradingTable { get; set; }

		/// <summary>
		/// The grading point table of the piece's basic shape partner, kept as set.
		/// </summary>
		public GradingPointTable BasicShapePartner { get; set; }

		/// <summary>
		/// The fabric group the piece belongs to, kept as set.
		/// </summary>
		public int FabricGroupId { get; set; }

		/// <summary>
		/// The union key or id the piece is known by, kept as set.
		/// </summary>
		public UnionKeyOrId UnionKeyOrId { get; set; }
	}
}
