using System;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The attribute names of the yarn carrier control data (<see cref="ControlDataYc"/>) in its
    /// version 14 node: each name is its member's.
    /// </summary>
    internal static class ControlDataYcDef
    {
        // The empty markers of the positions (here, as an interface holds no constants): values no
        // position takes, a needle position being 0 and up, a
        // correction or offset signed.
        public const int EmptyValueOfColorPos = ushort.MaxValue;
        public const short EmptyValueOfCorrectionDeziNic = short.MinValue;
        public const short EmptyValueOfOffsetPos = short.MinValue;

        public const string AbsoluteYcPosNic32 = "AbsoluteYcPosNic32";
        public const string BorderPos = "BorderPos";
        public const string BorderPosOffsetNeedle = "BorderPosOffsetNeedle";
        public const string Clamp = "Clamp";
        public const string ClampOffsetRow = "ClampOffsetRow";
        public const string ColorPosLeftNeedle = "ColorPosLeftNeedle";
        public const string ColorPosRightNeedle = "ColorPosRightNeedle";
        public const string CorrectionLeftDeziNic = "CorrectionLeftDeziNic";
        public const string CorrectionRightDeziNic = "CorrectionRightDeziNic";
        public const string HomePosLeft = "HomePosLeft";
        public const string HomePosRight = "HomePosRight";
        public const string IsNoInlayRun = "IsNoInlayRun";
        public const string IsOutside = "IsOutside";
        public const string IsPlatingAutarc = "IsPlatingAutarc";
        public const string IsReverseRun = "IsReverseRun";
        public const string IsSwing = "IsSwing";
        public const string MaxAbsoluteYcPosNic32 = "MaxAbsoluteYcPosNic32";
        public const string MaxOffsetPosLeftDeziNic = "MaxOffsetPosLeftDeziNic";
        public const string MaxOffsetPosRightDeziNic = "MaxOffsetPosRightDeziNic";
        public const string OffsetPosLeftDeziNic = "OffsetPosLeftDeziNic";
        public const string OffsetPosRightDeziNic = "OffsetPosRightDeziNic";
        public const string PlatingColorKey = "PlatingColorKey";
        public const string ReplacingColorId = "ReplacingColorId";
        public const string UsedColorKey = "UsedColorKey";
        public const string YcColorKey = "YcColorKey";
        public const string YdOptimizeLeftDeziNic = "YdOptimizeLeftDeziNic";
        public const string YdOptimizeLeftTruncation = "YdOptimizeLeftTruncation";
        public const string YdOptimizeRightDeziNic = "YdOptimizeRightDeziNic";
        public const string YdOptimizeRightTruncation = "YdOptimizeRightTruncation";
    }

    /// <summary>
    /// The version attribute of the yarn carrier control data's node, named as the other
    /// versioned nodes name theirs.
    /// </summary>
    internal static class SchemaKeys
    {
        public const string VersionKey = "v";
    }

    /// <summary>
    /// The node versions the yarn carrier control data knows (its version is the number).
    /// </summary>
    internal enum SchemaVersion
    {
        Undefined = 0,
        Version14 = 14
    }

    /// <summary>
    /// The storage schema entry the yarn carrier control data looks its version up under. The shipped
    /// schema lists no such entry, so its version there is undefined.
    /// </summary>
    internal enum StorageKeys
    {
        StorageVersion
    }

    /// <summary>
    /// What the yarn carrier control data meets in a file it can't take: a value that doesn't parse
    /// is reported to the file report and the load goes on; a version it can't write throws, as the
    /// other control data's Save throws for an unknown schema.
    /// </summary>
    internal static class FileParsingError
    {
        public static void Throw(string nodeName, string attributeName, ErrorType type)
        {
            FileReport.AddError(nodeName, attributeName, type);
        }

        public static void Throw(string format, params object[] args)
        {
            throw new NotSupportedException(string.Format(format, args));
        }
    }

    /// <summary>
    /// Reads a node's attribute as an enum member (the yarn carrier control data's version).
    /// </summary>
    internal static class ControlDataYcXmlExtensions
    {
        /// <summary>Null when the attribute is absent or names no member.</summary>
        public static T? TryGetAttributeEnum<T>(this XElement node, string name) where T : struct
        {
            XAttribute attribute = node.Attribute(name);
            T value;
            if (attribute == null || !Enum.TryParse(attribute.Value, out value))
            {
                return null;
            }
            return value;
        }
    }

    /// <summary>
    /// A hash code of an instance from the values of its fields (the yarn carrier control data's,
    /// whose equality compares them).
    /// </summary>
    internal static class ReflectionHashExtensions
    {
        public static int GetHashCodeByReflaction(this object instance)
        {
            int hash = 17;
            foreach (System.Reflection.FieldInfo field in instance.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                object value = field.GetValue(instance);
                hash = unchecked(hash * 31 + (value == null ? 0 : value.GetHashCode()));
            }
            return hash;
        }
    }
}
