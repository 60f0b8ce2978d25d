using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.FileStorage
{
    /// <summary>The names of the file storage's common attributes.</summary>
    internal static class XmlNames
    {
        /// <summary>The version attribute of an item.</summary>
        public const string Version = "v";
    }
}

namespace Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal
{
    /// <summary>
    /// The storage of the yarn carrier item (<see cref="YcTableItem"/>): each value an attribute
    /// under the name of its member, written in the invariant culture (keys as their number, enums
    /// by name), the regions it is used in a child element of region ids, the version an attribute
    /// <c>v</c>. Its version is the storage schema's entry <see cref="Members.YarnCarrierType"/>
    /// (12, the one it writes).
    /// </summary>
    internal static class XmlNames
    {
        public const string Version = FileStorage.XmlNames.Version;
        public const string IsValidForCurrentMachine = "IsValidForCurrentMachine";
        public const string YarnCarrierType = "YarnCarrierType";
        public const string CabinetWidth = "CabinetWidth";
        public const string FullyFashionBaseposition = "FullyFashionBaseposition";
        public const string LeftHomePos = "LeftHomePos";
        public const string RightHomePos = "RightHomePos";
        public const string EngagingWidthLeft = "EngagingWidthLeft";
        public const string EngagingWidthRight = "EngagingWidthRight";
        public const string NccValue = "NccValue";
        public const string KnitInSetting = "KnitInSetting";
        public const string IsForceUseForMachine = "IsForceUseForMachine";
        public const string HasSubColors = "HasSubColors";
        public const string AssignedYarnColor = "AssignedYarnColor";
        public const string AssignedTechnicColor = "AssignedTechnicColor";
        public const string OriginalYcOrMagazinColor = "OriginalYcOrMagazinColor";
        public const string RailInSen2 = "RailInSen2";
        public const string RailInSen3 = "RailInSen3";
        public const string RailInSen4 = "RailInSen4";
        public const string Baseposition = "Baseposition";
        public const string BasepositionSen2 = "BasepositionSen2";
        public const string BasepositionSen3 = "BasepositionSen3";
        public const string BasepositionSen4 = "BasepositionSen4";
        public const string IsFromSintralFunction = "IsFromSintralFunction";
        public const string IsKnitInBeforeStart = "IsKnitInBeforeStart";
        public const string IsFloatFFtransition = "IsFloatFFtransition";
        public const string IsKnitInOppositeSide = "IsKnitInOppositeSide";
        public const string YarnType = "YarnType";
        public const string AssignedTechnicColorPreset = "AssignedTechnicColorPreset";
        public const string UsedInRegionsAtCp = "UsedInRegionsAtCp";
        public const string RegionId = "RegionId";
    }

    /// <summary>The storage schema entries of the yarn carrier item.</summary>
    internal enum Members
    {
        YarnCarrierType,
    }

    /// <summary>The version an item node was written in.</summary>
    internal sealed class ItemSchema
    {
        public int? Version { get; set; }
    }

    /// <summary>A value of the item as an attribute, and back.</summary>
    internal static class SavedValue
    {
        public static void Save(XElement node, string name, object value)
        {
            node.SetAttributeValue(name, value is Key16 key ? key.Key : value is IConvertible convertible ? convertible.ToString(CultureInfo.InvariantCulture) : value);
        }

        public static ItemSchema GetItemSchema(XElement node)
        {
            var attribute = node.Attribute(XmlNames.Version);
            return new ItemSchema { Version = attribute != null && int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var version) ? version : null };
        }

        public static bool Load(XAttribute attribute, out bool value) => bool.TryParse(attribute.Value, out value);

        public static bool Load(XAttribute attribute, out int value) => int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

        public static bool Load(XAttribute attribute, out byte value) => byte.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

        public static bool Load(XAttribute attribute, out short value) => short.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

        public static bool Load(XAttribute attribute, out char value) => char.TryParse(attribute.Value, out value);

        public static bool Load(XAttribute attribute, out Key16 value)
        {
            var isKey = ushort.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var key);
            value = new Key16(key);
            return isKey;
        }
    }

    /// <summary>Adds a child element of key-value data, where there is one.</summary>
    internal static class KeyValueToXml
    {
        public static void Save(XElement node, XElement values)
        {
            if (values != null)
            {
                node.Add(values);
            }
        }
    }

    internal static class XmlHelper
    {
        public static bool ContainsAnyAttribute(XElement node) => node.Attributes().Any();

        public static bool ContainsAnElement(XElement node) => node.Elements().Any();
    }

    /// <summary>An enum value by its name.</summary>
    internal static class EnumParser
    {
        public static bool TryParse<T>(string text, bool ignoreCase, IFormatProvider culture, out T value)
            where T : struct
        {
            return Enum.TryParse(text, ignoreCase, out value) && Enum.IsDefined(typeof(T), value);
        }
    }

    internal static class XmlParser
    {
        /// <summary>The culture the item's values are written and read in.</summary>
        public static readonly CultureInfo ParseCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>The warnings the item's setters log.</summary>
    internal sealed class LogEntryWriter
    {
        public static LogEntryWriter Instance { get; } = new LogEntryWriter();

        public void WriteWarning(string message)
        {
            System.Diagnostics.Trace.TraceWarning(message);
        }
    }

    internal static class Messages
    {
        public const string OnlyFilterItemMayBeCopiedInto = "Only a yarn carrier item can be copied into.";
        public const string ItemMemberVersionDefenitionNotSupportedWithVersion = "{0}: version {1} can't be written.";
    }

    /// <summary>
    /// The key ranges of the yarn carrier table: the carriers by track from
    /// key 1 on (as many keys a track as the machine's carriers per track), the SEN base position
    /// keys in ranges of their own above them.
    /// </summary>
    internal enum Keys
    {
        TrackNumberBegin = 0x0001,
        TrackNumberEnd = 0x0FFF,
        Sen1BasePositionLeft = 0x1000,
        Sen1BasePositionRight = 0x1FFF,
        Sen2BasePositionLeft = 0x2000,
        Sen2BasePositionRight = 0x2FFF,
        Sen3BasePositionLeft = 0x3000,
        Sen3BasePositionRight = 0x3FFF,
        Sen4BasePositionLeft = 0x4000,
        Sen4BasePositionRight = 0x4FFF,
        Sen5BasePositionLeft = 0x5000,
        Sen5BasePositionRight = 0x5FFF,
    }
}
