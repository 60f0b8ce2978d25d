/*
 * Holds one yarn-carrier ground-position record (a YcType value plus three integer IDs) and
 * converts it to and from attributes on a single XML element. Save writes the values only under
 * storage schema Version2. It writes nothing for Version1 and throws for any other version. Load
 * reads the version attribute first, then copies each recognised attribute into the matching
 * property. Problems are reported through FileReport, not thrown.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Machine
{
	/// <summary>
	/// Yarn carrier ground position
	/// </summary>
	internal sealed class YcGroundPosition : Lanvemex.Components.Data.PatternData.Machine.IMcAttribYcSettingItem, Lanvemex.Components.Data.PatternData.IDataContract
	{
		/// <summary>
		/// Member names are written verbatim as XML attribute names: v holds the schema version and
		/// a0 to a3 hold the four values, so renaming a member breaks existing files.
		/// </summary>
		private enum XmlKey
		{
            a0,
            a1,
            a2,
            a3,
            v
        }

        private Lanvemex.Components.Data.PatternData.Machine.YcType ycType;

        private int yarnId;

        private int ycId;

        private int ycGroundPositionId;

        public Lanvemex.Components.Data.PatternData.Machine.YcType YcType
        {
            get
            {
                return this.ycType;
            }
            set
            {
                this.ycType = value;
            }
        }

        public int YarnID
        {
            get
            {
                return this.yarnId;
            }
            set
            {
                this.yarnId = value;
            }
        }

        public int YcID
        {
            get
            {
                return this.ycId;
            }
            set
            {
                this.ycId = value;
            }
        }
        public int YcGroundPositionID
        {
            get
            {
                return this.ycGroundPositionId;
            }
            set
            {
                this.ycGroundPositionId = value;
            }
        }

        /// <summary>
        /// Writes the four values plus the version as attributes of targetNode and returns it.
        /// Under Version1 it returns null without touching the node, meaning nothing is stored for
        /// this object.
        /// </summary>
        public System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, System.Xml.Linq.XElement targetNode)
		{
			int version = schema.GetVersion(A.UOV.Machine);
			if (version == Lanvemex.Components.Data.StorageSchemaVersion.Version1)
			{
				return null;
			}
			// Any version other than 1 or 2 is rejected with an exception, not written in a format
			// this class cannot read back.
			if (version != Lanvemex.Components.Data.StorageSchemaVersion.Version2)
			{
				throw new System.NotSupportedException(string.Concat(new object[]
				{
                    this.GetType().Name,
					"class only supports storage schema version ",
					Lanvemex.Components.Data.StorageSchemaVersion.Version2,
					", not version ",
					version
				}));
			}
            targetNode.SetAttributeValue(YcGroundPosition.XmlKey.v.ToString(), version);
            // The YcType is stored in its enum text form, which Load turns back into a value with
            // Enum.TryParse.
            targetNode.SetAttributeValue(YcGroundPosition.XmlKey.a0.ToString(), this.YcType);
            targetNode.SetAttributeValue(YcGroundPosition.XmlKey.a1.ToString(), this.YarnID);
            targetNode.SetAttributeValue(YcGroundPosition.XmlKey.a2.ToString(), this.YcID);
            targetNode.SetAttributeValue(YcGroundPosition.XmlKey.a3.ToString(), this.YcGroundPositionID);

			if (!targetNode.HasAttributes && !targetNode.HasElements)
			{
				return null;
			}
			return targetNode;
		}

		/// <summary>
		/// Always returns true: a missing version, an unsupported version and bad attribute values
		/// are all reported or ignored rather than failing the load.
		/// </summary>
		public bool Load(System.Xml.Linq.XElement node)
		{
			System.Nullable<int> num = node.ReadVersion(
                YcGroundPosition.XmlKey.v);
			// No version attribute means nothing was saved for this element, so every property
			// keeps its current value.
			if (num == null)
			{
				return true;
			}
			int value = num.Value;
			if (value == Lanvemex.Components.Data.StorageSchemaVersion.Version2)
			{
				// Attributes are handled one by one in document order, so their order in the file
				// does not matter. A value that fails to parse leaves that property unchanged.
				foreach (System.Xml.Linq.XAttribute attribute in node.Attributes())
				{
					YcGroundPosition.XmlKey key;
					// A name outside XmlKey, for example "zz", is reported as a skipped attribute
					// and loading continues.
					if (!System.Enum.TryParse<YcGroundPosition.XmlKey>(attribute.Name.LocalName, out key))
					{
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName,
                            Lanvemex.Components.Data.PatternData.FileReport.WarningType.SkipAttribute);
						continue;
					}
					switch (key)
					{
					// The version was already read before the loop, so its attribute is passed
					// over here.
					case YcGroundPosition.XmlKey.v:
						break;
					case YcGroundPosition.XmlKey.a0:
					{
						Lanvemex.Components.Data.PatternData.Machine.YcType v;
						// Enum.TryParse accepts either a member name or numeric text, so both
						// forms of YcType load.
						if (!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.Machine.YcType>(attribute.Value, out v))
						{
							FileReport.AddError(node.Name.LocalName, key.ToString(),
                                Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll);
						}
						else
						{
							this.YcType = v;
						}
						break;
					}
					case YcGroundPosition.XmlKey.a1:
					{
						int value2;
						// For example, a1="12" sets YarnID to 12, while a1="x" records an
						// IgnoreAll error and YarnID stays as it was.
						if (!int.TryParse(attribute.Value, out value2))
						{
							FileReport.AddError(node.Name.LocalName, key.ToString(),
                                Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll);
						}
                        else
                        {
                            this.YarnID = value2;
                        }
						break;
					}
					case YcGroundPosition.XmlKey.a2:
					{
						int value3;
						if (!int.TryParse(attribute.Value, out value3))
						{
							FileReport.AddError(node.Name.LocalName, key.ToString(),
                                Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll);
						}
                        else
                        {
                            this.YcID = value3;
                        }
						break;
					}
					case YcGroundPosition.XmlKey.a3:
					{
						int value4;
						if (!int.TryParse(attribute.Value, out value4))
						{
							FileReport.AddError(node.Name.LocalName, key.ToString(),
                                Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll);
						}
                        else
                        {
                            this.YcGroundPositionID = value4;
                        }
						break;
					}
					default:
						FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName,
                            Lanvemex.Components.Data.PatternData.FileReport.WarningType.SkipAttribute);
						break;
					}
				}
			}
			else
			{
				// An unreadable version is reported with ErrorType.Yes as well as IgnoreAll, and
				// none of the attributes are applied.
				FileReport.AddError(node.Name.LocalName, "Version",
                    Lanvemex.Components.Data.PatternData.FileReport.ErrorType.Yes | Lanvemex.Components.Data.PatternData.FileReport.ErrorType.IgnoreAll, true);
			}
			return true;
		}
	}
}
