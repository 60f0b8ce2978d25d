/*
 * Stores per-file metadata as a small XML document whose root holds one child element per named
 * value, and encodes images as JPEG at quality 90. MetaBlockBase owns the XDocument and turns enum
 * keys into element names. Each sealed block exposes typed properties that write values as text
 * and parse them back, falling back to zero, MinValue or a default enum member. Repeated records
 * such as regions and single shapes are extra child elements whose fields live in attributes,
 * wrapped by MetaNodeBase subclasses that share the live XElement. Load replaces the whole
 * document, so values set before it are discarded.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData
{
    internal static partial class FileMetaBlock
    {
        /// <summary>
        /// Encodes through GDI+ with an explicit quality parameter and returns the complete JPEG
        /// file bytes.
        /// </summary>
        public static byte[] ImageAsJpeg(System.Drawing.Image image)
        {
            using var memoryStream = new MemoryStream();

            var enc = Encoder.Quality;
            // One slot is allocated because only quality is set; the L suffix picks the long
            // overload that the GDI+ quality parameter expects.
            var encpars = new EncoderParameters(1);
            var encp = new EncoderParameter(enc, 90L);
            encpars.Param[0] = encp;

            // The Save overload that accepts EncoderParameters needs an ImageCodecInfo, so the
            // codec is found by its MIME type.
            var info = GetEncoderInfo(@"image/jpeg");

            image.Save(memoryStream, info, encpars);

            return memoryStream.ToArray();
        }

        /// <summary>
        /// WPF counterpart of the GDI+ overload, using the same quality of 90 so both overloads
        /// compress at the same level.
        /// </summary>
        public static byte[] ImageAsJpeg(BitmapSource source)
        {
            var encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            // QualityLevel ranges from 1 to 100 and only takes effect if it is set before Save.
            encoder.QualityLevel = 90;

            using var memoryStream = new MemoryStream();

            encoder.Save(memoryStream);

            return memoryStream.ToArray();
        }

        /// <summary>
        /// Scans the installed GDI+ encoders and returns the first whose MimeType equals the
        /// argument exactly (case-sensitive), or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;

            var encoders = ImageCodecInfo.GetImageEncoders();

            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                {
                    return encoders[j];
                }
            }

            return null;
        }

        public abstract class MetaBlockBase
        {
            /// <summary>
            /// A new block starts with just a declaration, and the constructor then adds an empty
            /// root; Load swaps in a different document object entirely.
            /// </summary>
            private XDocument metaBlock =
                new XDocument(new XDeclaration("1.0", "UTF-8", null));

            /// <summary>
            /// Every value accessor goes through this cached root, so it must be reassigned
            /// whenever metaBlock is replaced, as both Load overloads do.
            /// </summary>
            private XElement rootNode;

            protected MetaBlockBase()
            {
                // Every subclass uses this same root name, so a pattern block and a shape block
                // differ only in their child elements.
                rootNode = new XElement(nameof(MetaBlockBase));
                metaBlock.Add(rootNode);
            }

            /// <summary>
            /// Discards the current document and any values set on it, and uses the loaded root
            /// whatever its name. The result is true whenever loading completes; parse and IO
            /// errors surface as exceptions from XDocument.Load, not as false.
            /// </summary>
            public bool Load(string filename)
            {
                metaBlock = XDocument.Load(filename);
                rootNode = metaBlock.Root;
                return true;
            }

            public bool Load(Stream stream)
            {
                metaBlock = XDocument.Load(stream);
                rootNode = metaBlock.Root;
                return true;
            }

            public void Save(string filename) => metaBlock.Save(filename);

            public void Save(Stream stream) =>
                metaBlock.Save(stream, SaveOptions.None);

            /// <summary>
            /// Enum member names double as element names, so XmlTags.Width reads the Width element.
            /// Only the local name is matched, the first element wins when a name repeats, and a
            /// missing element yields an empty string, which the typed getters turn into their
            /// fallbacks.
            /// </summary>
            protected string GetValue(Enum key)
            {
                var element = rootNode.Elements().FirstOrDefault(
                    e => e.Name.LocalName == key.ToString());

                return element == null ? string.Empty : element.Value;
            }

            /// <summary>
            /// Updates the first element with the key's name, or appends a new one at the end of
            /// the root, so repeated sets never create duplicates.
            /// </summary>
            protected void SetValue(Enum key, string value)
            {
                var element = rootNode.Elements().FirstOrDefault(
                    e => e.Name.LocalName == key.ToString());

                if (element == null)
                {
                    element = new XElement(key.ToString());
                    rootNode.Add(element);
                }

                element.Value = value;
            }

            /// <summary>
            /// Unlike GetValue, this compares the full XName built from the key, so an element in
            /// an XML namespace does not match. It returns every match in document order, and does
            /// so lazily.
            /// </summary>
            protected IEnumerable<XElement> GetSubNodes(Enum key) =>
                rootNode.Elements().Where(
                    entry => entry.Name == key.ToString());

            /// <summary>
            /// Appends at the end of the root; repeated records share one element name, so every
            /// region is a separate Regions element.
            /// </summary>
            protected void AddSubNode(XElement element) => rootNode.Add(element);

            /// <summary>
            /// Wraps one record element whose fields are stored as attributes rather than child
            /// elements; XmlNode must be assigned before any setter is used.
            /// </summary>
            public abstract class MetaNodeBase
            {
                protected MetaNodeBase()
                {

                }
                public XElement XmlNode { get; set; }

                protected string GetValue(Enum key)
                {
                    // A wrapper with no element reads as empty for every field.
                    if (XmlNode == null)
                    {
                        return string.Empty;
                    }
                    var attribute = XmlNode.Attribute(key.ToString());
                    if (attribute != null)
                    {
                        return attribute.Value;
                    }
                    return string.Empty;
                }

                /// <summary>
                /// SetAttributeValue adds or replaces the attribute; a null value removes it, after
                /// which GetValue reports an empty string.
                /// </summary>
                protected void SetValue(Enum key, string value) =>
                    XmlNode.SetAttributeValue(key.ToString(), value);
            }
        }

        /// <summary>
        /// Metadata for a whole pattern: scalar header values plus any number of region records.
        /// </summary>
        public sealed class PatternMetaBlock : MetaBlockBase
        {
            public string MachineName
            {
                get => GetValue(XmlTags.MachineName);
                set => SetValue(XmlTags.MachineName, value);
            }

            public int Width
            {
                // Missing or non-numeric text yields 0: "120" reads as 120, while "" or "abc"
                // reads as 0, so 0 also stands for an unset size.
                get =>
                    int.TryParse(GetValue(XmlTags.Width), out var width) ? width : 0;
                set => SetValue(XmlTags.Width, value.ToString());
            }

            public int Height
            {
                get =>
                    int.TryParse(GetValue(XmlTags.Height), out var height) ? height : 0;
                set => SetValue(XmlTags.Height, value.ToString());
            }

            public string Description
            {
                get => GetValue(XmlTags.Description);
                set => SetValue(XmlTags.Description, value);
            }

            public string OrderNumber
            {
                get => GetValue(XmlTags.OrderNumber);
                set => SetValue(XmlTags.OrderNumber, value);
            }

            public FabricType FabricType
            {
                // Parses by member name, as the setter writes it with ToString; a missing or
                // unknown name falls back to Tricot.
                get =>
                    Enum.TryParse<FabricType>(GetValue(XmlTags.FabricType), out var result)
                        ? result : FabricType.Tricot;
                set => SetValue(XmlTags.FabricType, value.ToString());
            }

            public string LastProcessor
            {
                get => GetValue(XmlTags.LastProcessor);
                set => SetValue(XmlTags.LastProcessor, value);
            }

            public DateTime LastTimestamp
            {
                // Stored to whole seconds, so fractional seconds and DateTimeKind are lost on a
                // round trip. Reading uses DateTime.TryParse with the current culture and gives
                // MinValue when the value is absent.
                get => DateTime.TryParse(GetValue(XmlTags.LastTimestamp), out var result)
                    ? result
                    : DateTime.MinValue;
                set => SetValue(
                    XmlTags.LastTimestamp, value.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            public string LastVersion
            {
                get => GetValue(XmlTags.LastVersion);
                set => SetValue(XmlTags.LastVersion, value);
            }

            public byte[] Thumbnail
            {
                // Element content must be a string, so the bytes pass through the class's Base64
                // helpers in both directions.
                get =>
                    Base64ToBytes(GetValue(XmlTags.Thumbnail));
                set => SetValue(
                    XmlTags.Thumbnail, BytesToBase64(value));

            }

            /// <summary>
            /// The projection is deferred: each enumeration builds fresh wrappers around the live
            /// elements. Edits through a wrapper change the document, and regions added later
            /// appear on the next enumeration.
            /// </summary>
            public IEnumerable<RegionMetaNode> Regions
            {
                get
                {
                    return GetSubNodes(XmlTags.Regions).Select(
                        element =>
                        {
                            var node = new RegionMetaNode();
                            node.XmlNode = element;
                            return node;
                        });
                }
            }

            /// <summary>
            /// The element is filled before it is attached, and each call adds one more Regions
            /// element; nothing prevents duplicate names.
            /// </summary>
            public void AddRegionMetaNode(string name, string shapesize, string runtime)
            {
                var node = new RegionMetaNode();
                var tag = XmlTags.Regions;
                node.XmlNode = new XElement(tag.ToString());
                node.Name = name;
                node.ShapeSize = shapesize;
                node.Runtime = runtime;

                AddSubNode(node.XmlNode);
            }

            /// <summary>
            /// Member names are the element names in the file, so renaming one changes the format
            /// and stops older files from reading that value; member order does not matter.
            /// </summary>
            private enum XmlTags
            {
                MachineName,
                Width,
                Height,
                Description,
                OrderNumber,
                FabricType,
                LastProcessor,
                LastTimestamp,
                LastVersion,
                Thumbnail,
                Regions
            }

            /// <summary>
            /// One region's name, shape size and runtime, all kept as raw strings.
            /// </summary>
            public sealed class RegionMetaNode : MetaNodeBase
            {
                private enum XmlNodeTags
                {
                    Name,
                    ShapeSize,
                    Runtime
                }

                public string Name
                {
                    get => GetValue(XmlNodeTags.Name);
                    set => SetValue(XmlNodeTags.Name, value);
                }

                public string ShapeSize
                {
                    get => GetValue(XmlNodeTags.ShapeSize);
                    set => SetValue(XmlNodeTags.ShapeSize, value);
                }

                public string Runtime
                {
                    get => GetValue(XmlNodeTags.Runtime);
                    set => SetValue(XmlNodeTags.Runtime, value);
                }
            }
        }

        /// <summary>
        /// Metadata for a knitting element file: size, design rows, element type, fabric and
        /// technology, with no sub-records.
        /// </summary>
        public sealed class KnittingElementMetaBlock : MetaBlockBase
        {
            public int Width
            {
                get =>
                    int.TryParse(GetValue(XmlTags.Width), out var width) ? width : 0;
                set => SetValue(XmlTags.Width, value.ToString());
            }

            public int Height
            {
                get =>
                    int.TryParse(GetValue(XmlTags.Height), out var height) ? height : 0;
                set => SetValue(XmlTags.Height, value.ToString());
            }

            public int DesignRows
            {
                // Reads as 0 when DesignRows is missing or non-numeric, the same rule as Width and
                // Height.
                get =>
                    int.TryParse(GetValue(XmlTags.DesignRows), out var result) ? result : 0;
                set => SetValue(XmlTags.DesignRows, value.ToString());
            }

            public string Description
            {
                get => GetValue(XmlTags.Description);
                set => SetValue(XmlTags.Description, value);
            }

            public KnittingElement.KnittingElementTypes Type
            {
                // Falls back to HorizontalSlider when the stored name is missing or unknown.
                get =>
                    Enum.TryParse<KnittingElement.KnittingElementTypes>(GetValue(XmlTags.Type), out var result)
                        ? result
                        : KnittingElement.KnittingElementTypes.HorizontalSlider;
                set => SetValue(XmlTags.Type, value.ToString());
            }

            public FabricType FabricType
            {
                get =>
                    Enum.TryParse<FabricType>(GetValue(XmlTags.FabricType), out var result)
                        ? result
                        : FabricType.Tricot;
                set => SetValue(XmlTags.FabricType, value.ToString());
            }

            public KnittingTechnology Technology
            {
                // Falls back to KnittingTechnology.Tricot, independently of FabricType's own
                // fallback.
                get =>
                    Enum.TryParse<KnittingTechnology>(GetValue(XmlTags.Technology), out var result)
                        ? result : KnittingTechnology.Tricot;
                set => SetValue(XmlTags.Technology, value.ToString());
            }

            public string LastProcessor
            {
                get => GetValue(XmlTags.LastProcessor);
                set => SetValue(XmlTags.LastProcessor, value);
            }

            public DateTime LastTimestamp
            {
                get => DateTime.TryParse(GetValue(XmlTags.LastTimestamp), out var result)
                    ? result
                    : DateTime.MinValue;
                set => SetValue(
                    XmlTags.LastTimestamp, value.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            public string LastVersion
            {
                get => GetValue(XmlTags.LastVersion);
                set => SetValue(XmlTags.LastVersion, value);
            }

            public byte[] Thumbnail
            {
                get =>
                    Base64ToBytes(GetValue(XmlTags.Thumbnail));
                set => SetValue(
                    XmlTags.Thumbnail, BytesToBase64(value));

            }

            private enum XmlTags
            {
                FabricType,
                Technology,
                Type,
                Width,
                Height,
                DesignRows,
                Description,
                LastProcessor,
                LastTimestamp,
                LastVersion,
                Thumbnail
            }
        }

        /// <summary>
        /// Metadata for a shape file: a grading flag plus any number of single-shape records.
        /// </summary>
        public sealed class ShapeMetaBlock : MetaBlockBase
        {
            public bool IsTELROZO
            {
                // bool.ToString writes "True" or "False", and parsing ignores case; anything else,
                // including a missing element, reads as false.
                get =>
                    bool.TryParse(GetValue(XmlTags.IsGrading), out var result) ? result : false;
                set => SetValue(XmlTags.IsGrading, value.ToString());
            }

            public FabricType FabricType
            {
                get =>
                    Enum.TryParse<FabricType>(GetValue(XmlTags.FabricType), out var result)
                        ? result
                        : FabricType.Tricot;
                set => SetValue(XmlTags.FabricType, value.ToString());
            }

            public string Description
            {
                get => GetValue(XmlTags.Description);
                set => SetValue(XmlTags.Description, value);
            }

            public string LastProcessor
            {
                get => GetValue(XmlTags.LastProcessor);
                set => SetValue(XmlTags.LastProcessor, value);
            }

            public DateTime LastTimestamp
            {
                get => DateTime.TryParse(GetValue(XmlTags.LastTimestamp), out var result)
                    ? result
                    : DateTime.MinValue;
                set => SetValue(
                    XmlTags.LastTimestamp, value.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            public string LastVersion
            {
                get => GetValue(XmlTags.LastVersion);
                set => SetValue(XmlTags.LastVersion, value);
            }

            public byte[] Thumbnail
            {
                get =>
                    Base64ToBytes(GetValue(XmlTags.Thumbnail));
                set => SetValue(
                    XmlTags.Thumbnail, BytesToBase64(value));

            }

            public IEnumerable<SingleShapeMetaNode> SingleShapes
            {
                get
                {
                    // Uses the same deferred projection as Regions: wrappers are rebuilt on each
                    // enumeration and write straight into the document.
                    return GetSubNodes(XmlTags.SingleShapes).Select(
                        element =>
                        {
                            var node = new SingleShapeMetaNode();
                            node.XmlNode = element;
                            return node;
                        });
                }
            }

            /// <summary>
            /// Width and height become decimal attribute text on a new SingleShapes element
            /// appended to the root.
            /// </summary>
            public void AddSingleShapeMetaNode(string name, string shapeSize, int width, int height)
            {
                var node = new SingleShapeMetaNode();
                var tag = XmlTags.SingleShapes;
                node.XmlNode = new XElement(tag.ToString());
                node.Name = name;
                node.ShapeSize = shapeSize;
                node.Width = width;
                node.Height = height;

                AddSubNode(node.XmlNode);
            }

            /// <summary>
            /// The IsGrading member is the stored name behind IsTELROZO. Renaming either side on its
            /// own breaks reading older files.
            /// </summary>
            private enum XmlTags
            {
                IsGrading,
                FabricType,
                Description,
                LastProcessor,
                LastTimestamp,
                LastVersion,
                Thumbnail,
                SingleShapes
            }

            /// <summary>
            /// One shape record; its numeric fields read back as 0 when absent or unparseable.
            /// </summary>
            public sealed class SingleShapeMetaNode : MetaNodeBase
            {
                private enum XmlNodeTags
                {
                    Name,
                    ShapeSize,
                    Width,
                    Height
                }

                public string Name
                {
                    get => GetValue(XmlNodeTags.Name);
                    set => SetValue(XmlNodeTags.Name, value);
                }

                public string ShapeSize
                {
                    get => GetValue(XmlNodeTags.ShapeSize);
                    set => SetValue(XmlNodeTags.ShapeSize, value);
                }

                public int Width
                {
                    get =>
                        int.TryParse(GetValue(XmlNodeTags.Width), out var result) ? result : 0;
                    set => SetValue(XmlNodeTags.Width, value.ToString());
                }

                public int Height
                {
                    get =>
                        int.TryParse(GetValue(XmlNodeTags.Height), out var result) ? result : 0;
                    set => SetValue(XmlNodeTags.Height, value.ToString());
                }
            }
        }

        /// <summary>
        /// The smallest block: only size, last-edit details and thumbnail, with no description or
        /// sub-records.
        /// </summary>
        public sealed class PatternElementMetaBlock : MetaBlockBase
        {
            private enum XmlTags
            {
                Width,
                Height,
                LastProcessor,
                LastTimestamp,
                LastVersion,
                Thumbnail
            }

            public int Width
            {
                get =>
                    int.TryParse(GetValue(XmlTags.Width), out var width) ? width : 0;
                set => SetValue(XmlTags.Width, value.ToString());
            }

            public int Height
            {
                get =>
                    int.TryParse(GetValue(XmlTags.Height), out var height) ? height : 0;
                set => SetValue(XmlTags.Height, value.ToString());
            }

            public string LastProcessor
            {
                get => GetValue(XmlTags.LastProcessor);
                set => SetValue(XmlTags.LastProcessor, value);
            }

            public DateTime LastTimestamp
            {
                get => DateTime.TryParse(GetValue(XmlTags.LastTimestamp), out var result)
                    ? result
                    : DateTime.MinValue;
                set => SetValue(
                    XmlTags.LastTimestamp, value.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            public string LastVersion
            {
                get => GetValue(XmlTags.LastVersion);
                set => SetValue(XmlTags.LastVersion, value);
            }

            public byte[] Thumbnail
            {
                get =>
                    Base64ToBytes(GetValue(XmlTags.Thumbnail));
                set => SetValue(
                    XmlTags.Thumbnail, BytesToBase64(value));

            }
        }
    }
}
