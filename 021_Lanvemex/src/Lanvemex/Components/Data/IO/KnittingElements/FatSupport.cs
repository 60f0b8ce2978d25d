// Helpers the knitting element store's classes call.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// Attributes that an element may or may not carry, written and read in the store's form.
    /// </summary>
    internal static class FatXmlExtensions
    {
        public static XAttribute GetOptionalAttribute(this XElement element, XName name)
        {
            return element.Attribute(name);
        }

        /// <summary>
        /// Sets the attribute; a null value removes it.
        /// </summary>
        public static void SetOptionalAttributeValue(this XElement element, XName name, object value)
        {
            element.SetAttributeValue(name, value);
        }

        public static string ToIoString(this XAttribute attribute)
        {
            return attribute.Value;
        }

        public static string ToIoString(this string text)
        {
            return text;
        }

        /// <summary>
        /// The attribute's name with the line it stands on, for a file report.
        /// </summary>
        public static string GetLineNumberAdapter(this XAttribute attribute)
        {
            var lineInfo = (IXmlLineInfo)attribute;
            return lineInfo.HasLineInfo()
                ? string.Format(CultureInfo.InvariantCulture, "{0} ({1})", attribute.Name.LocalName, lineInfo.LineNumber)
                : attribute.Name.LocalName;
        }

        /// <summary>
        /// The attribute named by the enum value as a number: null when absent, 0 when not a number.
        /// </summary>
        public static int? GetIntAttribute(this XElement element, Enum name)
        {
            XAttribute attribute = element.Attribute(name.ToString());
            if (attribute == null)
                return null;
            int value;
            return int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Reads every row: each column's name with the values of all rows, in their order.
        /// </summary>
        public static Dictionary<string, List<object>> CreateVariableDictionary(this DbDataReader reader)
        {
            var result = new Dictionary<string, List<object>>();
            for (int i = 0; i < reader.FieldCount; i++)
                result[reader.GetName(i)] = new List<object>();
            while (reader.Read())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // The store keeps counts as 64-bit numbers and ids as text; callers read them as
                    // int and Guid, as the database engine hands them back.
                    object value = reader.GetValue(i);
                    if (value is long number && number >= int.MinValue && number <= int.MaxValue)
                        value = (int)number;
                    else if (value is string text && text.Length == 36 && Guid.TryParse(text, out Guid id))
                        value = id;
                    result[reader.GetName(i)].Add(value);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Names and texts of the store's file reports and of its root elements.
    /// </summary>
    internal static class IoConstantTranslationTable
    {
        /// <summary>
        /// The attribute that marks an element taken over from the firm's table (read-only).
        /// </summary>
        public const string FromFat2 = "FromFat2";

        /// <summary>
        /// The attribute that marks an element of the firmware.
        /// </summary>
        public const string IsFirmware = "IsFirmware";

        /// <summary>
        /// The report's tag when an element is read in another tag context.
        /// </summary>
        public const string TagLevel = "TagLevel";

        /// <summary>
        /// The names of the root elements (the table's root, the Dalranix and the local root), shown
        /// in place of a stored name.
        /// </summary>
        public static readonly RootNames RootElementFatName = new RootNames();

        /// <summary>
        /// The attribute value as the report shows it; an empty one as such.
        /// </summary>
        public static string FillOptionalAttributevalue(string value)
        {
            return string.IsNullOrEmpty(value) ? "<empty>" : value;
        }

        internal sealed class RootNames
        {
            public bool ContainsKey(Guid id)
            {
                return id == IoConstants.RootId || id == IoConstants.DbRootId || id == IoConstants.LocalRootId;
            }

            public string this[Guid id]
            {
                get
                {
                    if (id == IoConstants.DbRootId)
                        return "Dalranix";
                    if (id == IoConstants.LocalRootId)
                        return "Local";
                    return "Root";
                }
            }
        }
    }

    /// <summary>
    /// Parses the values of the store's attributes.
    /// </summary>
    internal static class IoFatFileParser
    {
        public static bool TryParseStringId(string text, out Guid id)
        {
            return Guid.TryParse(text, out id);
        }

        public static bool TryParseStringId(string text, out long value)
        {
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }

    /// <summary>
    /// Settings the store reads.
    /// </summary>
    internal sealed class Settings
    {
        public static readonly Settings Current = new Settings();

        public ApplicationSettingValues AppSettings { get; } = new ApplicationSettingValues();

        internal sealed class ApplicationSettingValues
        {
            /// <summary>
            /// Whether a file report always shows the element ids (its errors are then fatal).
            /// </summary>
            public bool ShowAlwaysIdentifiers { get; set; }
        }
    }

    /// <summary>
    /// The lock configuration of the store's elements: values by key, none set.
    /// </summary>
    internal sealed class LockConfiguration
    {
        public static readonly LockConfiguration Config = new LockConfiguration();

        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public bool IsValueOf(string key, string value)
        {
            return this.values.TryGetValue(key, out string current) && current == value;
        }
    }

    /// <summary>
    /// Images of the folders' gallery.
    /// </summary>
    internal static class ImageUtility
    {
        public static BitmapImage BytesToBitmapImage(Stream stream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.CreateOptions = createOptions;
            image.CacheOption = cacheOption == BitmapCacheOption.Default ? BitmapCacheOption.OnLoad : cacheOption;
            image.StreamSource = stream;
            image.EndInit();
            return image;
        }

        public static BitmapSource ToFrozenImage(BitmapSource image)
        {
            if (image.CanFreeze)
                image.Freeze();
            return image;
        }

        /// <summary>
        /// The image scaled to the size at its longer side, frozen.
        /// </summary>
        public static ImageSource Resize(BitmapSource image, int size)
        {
            double scale = size / Math.Max(image.Width, image.Height);
            var resized = new TransformedBitmap(image, new ScaleTransform(scale, scale));
            resized.Freeze();
            return resized;
        }
    }

    internal static class BitmapScaleExtensions
    {
        /// <summary>
        /// The image scaled by the factor, frozen.
        /// </summary>
        public static ImageSource GetScaledValue(this BitmapSource image, double scale)
        {
            var scaled = new TransformedBitmap(image, new ScaleTransform(scale, scale));
            scaled.Freeze();
            return scaled;
        }
    }

    /// <summary>
    /// Values written into SQL text.
    /// </summary>
    internal static class FileUtils
    {
        /// <summary>
        /// The bytes as a binary literal (X'...'), else as a quoted text after the prefix.
        /// </summary>
        public static string L(byte[] bytes, bool binary, string prefix)
        {
            string hex = BitConverter.ToString(bytes).Replace("-", string.Empty);
            return binary ? "X'" + hex + "'" : "'" + prefix + hex + "'";
        }
    }
}

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// The module's state that the knitting element store sets: <c>IsTransactionActive</c> is held true while a header
    /// loaded from the store is patched from the element's own fields.
    /// </summary>
    internal static class ModuleData
    {
        public static bool IsTransactionActive { get; set; }
    }

    /// <summary>
    /// Tags of published messages (handed to the event aggregator as the publisher's name).
    /// </summary>
    internal static class LogTags
    {
        public const string POSSIBLE_DB_INCONSICTENCY = nameof(POSSIBLE_DB_INCONSICTENCY);
    }

    /// <summary>
    /// Knitting element data as the store keeps it (the KEData column).
    /// </summary>
    internal static class KnittingElementUtils
    {
        /// <summary>
        /// The data saved under the given schema, as the XML bytes that <c>FatKnittingElement.ReadKnittingElementData</c>
        /// loads back.
        /// </summary>
        public static byte[] StreamToBytes(Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData data, IStorageSchema schema)
        {
            XElement node = data.Save(schema, new XElement(XTagFatTypes.KnittingElement.ToString()));
            using (MemoryStream stream = new MemoryStream())
            {
                node.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
