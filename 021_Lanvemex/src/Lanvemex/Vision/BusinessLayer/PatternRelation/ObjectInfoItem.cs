/*
 * Holds up to three sections for one cell of ObjectInfoData (colour, action and form symbol) and
 * maps them to attributes on that cell's XML element. Save writes a section's fields only when
 * that section is set. Load rebuilds sections from whichever attributes are present on the
 * element. ObjectInfoSection is the plain holder behind each section, and only the form symbol
 * section writes its Index to the file.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Vision.BusinessLayer.PatternRelation
{
	internal sealed class ObjectInfoItem : IFloatingFormInfoItem, IDataContract
	{
		/// <summary>
		/// t0 to t2 hold the colour section's shape line key, kind and special key, and t3 to t5
		/// hold the same for the action section. t6 to t8 hold them for the form symbol section, t9
		/// holds its index, and v holds the version. Renaming a member changes the file format.
		/// </summary>
		private enum BID : int
		{
			t0,
			t1,
			t2,

			t3,
			t4,
			t5,

			t6,
			t7,
			t8,

			t9,

			v
		}

		private ObjectInfoSection colorInfo;
		private ObjectInfoSection actionInfo;
		private ObjectInfoSection formSymbolInfo;

		/// <summary>
		/// The setter casts, so assigning an IFloatingFormInfoItemSection that is not an
		/// ObjectInfoSection throws InvalidCastException. Assigning null clears the section, and
		/// the same holds for the other two properties.
		/// </summary>
		public IFloatingFormInfoItemSection ColorInfo
		{
			get { return colorInfo; }
			set { colorInfo = (ObjectInfoSection)value; }
		}

		public IFloatingFormInfoItemSection ActionInfo
		{
			get { return actionInfo; }
			set { actionInfo = (ObjectInfoSection)value; }
		}

		public IFloatingFormInfoItemSection FormSymbolInfo
		{
			get { return formSymbolInfo; }
			set { formSymbolInfo = (ObjectInfoSection)value; }
		}

		#region IDataContract Member Functions

		/// <summary>
		/// Does not write v itself. ObjectInfoData.Save adds v to the node before calling this, and
		/// Load refuses the node without it.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			StorageVersion version = (StorageVersion)schema.GetVersion(global::A.UOV.FloatingFormInfoCenter);

			if (version == StorageVersion.Nonexistent)
				return null;

			if (version == StorageVersion.Version_710)
			{
				if (colorInfo != null)
				{
					// Kind is written as its enum name, which Enum.TryParse in Load reads back.
					targetNode.SetAttributeValue(nameof(BID.t0), colorInfo.ShapeLineKey);
					targetNode.SetAttributeValue(nameof(BID.t1), colorInfo.Kind);
					targetNode.SetAttributeValue(nameof(BID.t2), colorInfo.SpecialKey);
				}
				if (actionInfo != null)
				{
					targetNode.SetAttributeValue(nameof(BID.t3), actionInfo.ShapeLineKey);
					targetNode.SetAttributeValue(nameof(BID.t4), actionInfo.Kind);
					targetNode.SetAttributeValue(nameof(BID.t5), actionInfo.SpecialKey);
				}
				if (formSymbolInfo != null)
				{
					targetNode.SetAttributeValue(nameof(BID.t6), formSymbolInfo.ShapeLineKey);
					targetNode.SetAttributeValue(nameof(BID.t7), formSymbolInfo.Kind);
					targetNode.SetAttributeValue(nameof(BID.t8), formSymbolInfo.SpecialKey);
					targetNode.SetAttributeValue(nameof(BID.t9), formSymbolInfo.Index);
				}
			}
			else
			{
				throw new ApplicationException(string.Format("{0} can not save xml node of storage version '{1}'.", this, version));
			}
			return targetNode;
		}

		/// <summary>
		/// Always returns true. A wrong version and values that fail to parse are only reported,
		/// and a failed value leaves its field unchanged.
		/// </summary>
		public bool Load(XElement node)
		{
			int attributeValue = node.ReadVersion(BID.v) ?? 0;
			if (attributeValue == (int)StorageVersion.Version_710)
			{
				foreach (XAttribute attr in node.Attributes())
				{
					BID type;
					// Matching is case-sensitive, and names that are not BID members are skipped
					// without a warning.
					if (!Enum.TryParse(attr.Name.LocalName, false, out type))
					{
						continue;
					}
					switch (type)
					{
						case BID.v:
							break;
						case BID.t0:
							{
								Key16 t;
								if (!Key16.TryParse(attr.Value, out t))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								// Only the shape line key attributes t0, t3 and t6 create a
								// section.
								if (colorInfo == null)
								{
									colorInfo = new ObjectInfoSection();
								}
								colorInfo.ShapeLineKey = t;
							}
							break;
						case BID.t1:
							{
								FloatingFormInfoItemSectionKind kindValue;
								if (!Enum.TryParse(attr.Value, out kindValue))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								// Expects colorInfo to have been created by an earlier t0 on the
								// node, the order in which Save writes them; t2, t4, t5 and t7 to
								// t9 rely on the same order.
								colorInfo.Kind = kindValue;
							}
							break;
						case BID.t2:
							{
								Key16 t;
								if (!Key16.TryParse(attr.Value, out t))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								colorInfo.SpecialKey = t;
							}
							break;
						case BID.t3:
							{
								Key16 t;
								if (!Key16.TryParse(attr.Value, out t))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								if (actionInfo == null)
								{
									actionInfo = new ObjectInfoSection();
								}
								actionInfo.ShapeLineKey = t;
							}
							break;
						case BID.t4:
							{
								FloatingFormInfoItemSectionKind kindValue;
								if (!Enum.TryParse(attr.Value, out kindValue))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								actionInfo.Kind = kindValue;
							}
							break;
						case BID.t5:
							{
								Key16 t;
								if (!Key16.TryParse(attr.Value, out t))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								actionInfo.SpecialKey = t;
							}
							break;
						case BID.t6:
							{
								Key16 t;
								if (!Key16.TryParse(attr.Value, out t))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								if (formSymbolInfo == null)
								{
									formSymbolInfo = new ObjectInfoSection();
								}
								formSymbolInfo.ShapeLineKey = t;
							}
							break;
						case BID.t7:
							{
								FloatingFormInfoItemSectionKind kindValue;
								if (!Enum.TryParse(attr.Value, out kindValue))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								formSymbolInfo.Kind = kindValue;
							}
							break;
						case BID.t8:
							{
								Key16 t;
								if (!Key16.TryParse(attr.Value, out t))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								formSymbolInfo.SpecialKey = t;
							}
							break;
						case BID.t9:
							{
								// Parsed as ushort, so negative values or values above 65535 are
								// reported as errors.
								ushort index;
								if (!ushort.TryParse(attr.Value, out index))
								{
									FileReport.AddError(node.Name.LocalName, type, ErrorType.Name | ErrorType.Constant, true);
									break;
								}
								formSymbolInfo.Index = index;
							}
							break;
						default:
							FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.Name | WarningType.Constant);
							break;
					}
				}
			}
			else
			{
				FileReport.AddError(node.Name.LocalName, "", ErrorType.Version | ErrorType.Invalid, true);
			}
			return true;
		}

		#endregion
	}

	/// <summary>
	/// A colour or action section can hold an Index in memory, but Save does not write it, so that
	/// Index is lost after a save and load.
	/// </summary>
	internal sealed class ObjectInfoSection : IFloatingFormInfoItemSection
	{
		private Key16 shapeLineKey;
		private FloatingFormInfoItemSectionKind kind;
		private ushort index;
		private Key16 specialKey;

		public Key16 ShapeLineKey
		{
			get { return shapeLineKey; }
			set { shapeLineKey = value; }
		}
		public FloatingFormInfoItemSectionKind Kind
		{
			get { return kind; }
			set { kind = value; }
		}
		public ushort Index
		{
			get { return index; }
			set { index = value; }
		}
		public Key16 SpecialKey
		{
			get { return specialKey; }
			set { specialKey = value; }
		}
	}
}
