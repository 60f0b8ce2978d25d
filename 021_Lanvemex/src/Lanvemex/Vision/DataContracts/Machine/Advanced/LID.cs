/*
 * Holds seven integer settings and maps them to and from the attributes of one XML element under
 * the Xml1 storage schema. Save writes a version attribute v and then one attribute per property,
 * each named after an SID member. Load reads the same element back, checking v first and then
 * parsing each attribute into the property that its name selects. The SID member names are the
 * stored format, so Save and Load must keep pairing the same members with the same properties.
 */
using JetBrains.Annotations;
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Vision.DataContracts.Machine.Advanced
{
    /// <summary>
    /// Each property is a plain get/set over its own field with no range check, so any int value,
    /// negative ones included, is accepted and saved as is.
    /// </summary>
    internal sealed class LID : Vision.Machine.McAdvancedMcImplementation, IDataContract
    {
        private int _trackNumber;
        private int _normalLeft;
        private int _normalRight;
        private int _clampLeft;
        private int _clampRight;
        private int _kawLeft;
        private int _kawRight;

        /// <summary>
        /// All seven values start at the int default of zero until a setter or Load assigns them.
        /// </summary>
        public LID()
        {

        }

        public int TrackNumber
        {
            get { return _trackNumber; }
            set { _trackNumber = value; }
        }

        public int NormalLeft
        {
            get { return _normalLeft; }
            set { _normalLeft = value; }
        }

        public int NormalRight
        {
            get { return _normalRight; }
            set { _normalRight = value; }
        }

        public int ClampLeft
        {
            get { return _clampLeft; }
            set { _clampLeft = value; }
        }
        public int ClampRight
        {
            get { return _clampRight; }
            set { _clampRight = value; }
        }

        public int KawLeft
        {
            get { return _kawLeft; }
            set { _kawLeft = value; }
        }
        public int KawRight
        {
            get { return _kawRight; }
            set { _kawRight = value; }
        }

        /// <summary>
        /// Writes into the caller's node rather than a new one. Under Xml1 the v attribute is
        /// always set, so the final check returns the node. The Csv schema returns null without
        /// touching the node, and any other version throws NotSupportedException.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var schemaVersion = schema.GetVersion(A.UOV.Machine);
            switch (schemaVersion)
            {
                case (int)StorageSchemaType.Xml1:

                    // v stores the schema version number itself, which Load compares against Xml1
                    // before it applies any other attribute.
                    targetNode.SetAttributeValue(SID.v.ToString(), schemaVersion);
                    targetNode.SetAttributeValue(SID.a0.ToString(), TrackNumber);
                    targetNode.SetAttributeValue(SID.a1.ToString(), NormalLeft);
                    targetNode.SetAttributeValue(SID.a2.ToString(), NormalRight);
                    targetNode.SetAttributeValue(SID.a3.ToString(), ClampLeft);
                    targetNode.SetAttributeValue(SID.a4.ToString(), ClampRight);
                    targetNode.SetAttributeValue(SID.a5.ToString(), KawLeft);
                    targetNode.SetAttributeValue(SID.a6.ToString(), KawRight);

                    break;
                case (int)StorageSchemaType.Csv:

                    return null;

                default:

                    throw new NotSupportedException(GetType().Name + "unexpected schema=" + schemaVersion);
            }

            // This check also counts content the caller put on the node before this call.
            return (targetNode.HasElements || targetNode.HasAttributes) ? targetNode : null;
        }

        /// <summary>
        /// Always returns true. Problems are reported to the file report and never abort the caller's
        /// load, and properties without a valid attribute keep their current values.
        /// </summary>
        public bool Load(XElement node)
        {
            // When ReadVersion yields no version, the load ends before any attribute is looked at.
            var schemaVersion = node.ReadVersion(SID.v);
            if (schemaVersion == null)
                return true;

            // A version other than Xml1 is reported and the loop below is skipped, so attributes
            // written under another schema are never applied.
            if (schemaVersion.Value != (int)StorageSchemaType.Xml1)
            {
                FileReport.AddError(node.Name.ToString(), schemaVersion.ToString(), FileReport.ErrorType.UnsupportedVersion, true);
                return true;
            }

            foreach (var attribute in node.Attributes())
            {
                SID id;
                // Names are matched to SID members exactly and case-sensitively, so an attribute
                // such as A1 or a7 gets an UnknownAttribute warning and is skipped.
                if (!Enum.TryParse(attribute.Name.ToString(), out id))
                {
                    FileReport.AddWarning(node.Name.ToString(), attribute.Name.ToString(), FileReport.WarningType.UnknownAttribute);
                    continue;
                }

                switch (id)
                {
                    // The version was already checked above, so it is skipped here rather than
                    // parsed as a setting.
                    case SID.v:
                        continue;
                    case SID.a0:
                        int value0;
                        // Example: a0="12" sets TrackNumber to 12. By contrast, a0="12.5" or
                        // a0="3000000000" (beyond int range) fails to parse, is reported as
                        // InvalidValue and leaves TrackNumber unchanged. The other cases follow
                        // the same pattern.
                        if (int.TryParse(attribute.Value, out value0))
                            TrackNumber = value0;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    case SID.a1:
                        int value1;
                        if (int.TryParse(attribute.Value, out value1))
                            NormalLeft = value1;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    case SID.a2:
                        int value2;
                        if (int.TryParse(attribute.Value, out value2))
                            NormalRight = value2;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    case SID.a3:
                        int value3;
                        if (int.TryParse(attribute.Value, out value3))
                            ClampLeft = value3;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    case SID.a4:
                        int value4;
                        if (int.TryParse(attribute.Value, out value4))
                            ClampRight = value4;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    case SID.a5:
                        int value5;
                        if (int.TryParse(attribute.Value, out value5))
                            KawLeft = value5;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    case SID.a6:
                        int value6;
                        if (int.TryParse(attribute.Value, out value6))
                            KawRight = value6;
                        else
                            FileReport.AddError(node.Name.ToString(), id.ToString(), FileReport.ErrorType.InvalidValue, true);
                        break;
                    default:
                        FileReport.AddWarning(node.Name.ToString(), attribute.Name.ToString(), FileReport.WarningType.UnknownAttribute);
                        break;
                }
            }

            return true;
        }
        /// <summary>
        /// Member names are written with ToString and read back with Enum.TryParse, so renaming a
        /// member changes the stored attribute name, while reordering members does not affect
        /// files.
        /// </summary>
        private enum SID
        {
            a0,
            a1,
            a2,
            a3,
            a4,
            a5,
            a6,
            v
        }
    }
}
