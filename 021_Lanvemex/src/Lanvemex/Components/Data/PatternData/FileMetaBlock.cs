/*
 * Keeps file metadata as a small XML document and turns images into JPEG bytes for it.
 * MetaBlockBase owns an XDocument whose root holds one child element per scalar field and repeated
 * sibling elements for list entries. The sealed blocks for patterns, knitting elements, shapes and
 * pattern elements expose typed properties that read and write those children by the name of a
 * private enum member. List entries are wrapped by MetaNodeBase subclasses that keep their fields
 * as attributes of their element, so edits through a wrapper go straight into the block's
 * document. A block starts empty with a fresh root or is replaced wholesale by Load, and is
 * written out with Save; the number, enum, flag and date getters turn missing or unparsable text
 * into a fixed fallback instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData
{
    public static class FileMetaBlock
    {
        /// <summary>
        /// Encodes a GDI+ image as JPEG at quality 90, using the installed codec whose MIME type is
        /// image/jpeg, and returns the encoded bytes.
        /// </summary>
        public static byte[] ImageAsJpeg(Image image)
        {
            // ToArray copies the buffer out while the stream is still open, so the returned array
            // outlives the using block.
            using (var memory = new MemoryStream())
            {
                Encoder enc = Encoder.Quality;
                // The parameterless EncoderParameters has room for exactly one parameter, which is
                // filled with the quality setting; 90L makes it a long-valued parameter.
                EncoderParameters ep = new EncoderParameters();
                EncoderParameter ep1 = new EncoderParameter(enc, 90L);
                ep.Param[0] = ep1;
                // The codec is looked up again on every call; nothing is cached between calls.
                ImageCodecInfo encoderInfo = GetEncoderInfo("image/jpeg");
                image.Save(memory, encoderInfo, ep);
                return memory.ToArray();
            }

        }

        /// <summary>
        /// Counterpart for a WPF BitmapSource: wraps the source in a single frame and encodes it at
        /// QualityLevel 90, the same figure the GDI+ overload uses, so both paths give comparable
        /// thumbnails.
        /// </summary>
        public static byte[] ImageAsJpeg(BitmapSource source)
        {
            JpegBitmapEncoder jpegEncoder = new JpegBitmapEncoder();
            jpegEncoder.Frames.Add(BitmapFrame.Create(source));
            jpegEncoder.QualityLevel = 90;

            using (var memory = new MemoryStream())
            {
                // The encoder writes every frame it holds; exactly one was added above.
                jpegEncoder.Save(memory);
                return memory.ToArray();
            }
        }
        /// <summary>
        /// Scans the installed encoders in order for an exact, case-sensitive MIME match and
        /// returns the first hit, or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Owns one XDocument and its root element. Derived blocks reach fields only through the
        /// protected helpers below, which find children by the text of an enum member, so each
        /// block's private enum is its schema.
        /// </summary>
        public abstract class MetaBlockBase
        {
            /// <summary>
            /// Tracks the document's current root; Load resets it together with metaBlock so the
            /// helpers act on the loaded tree and not on the one built by the constructor.
            /// </summary>
            private XElement rootNode;
            /// <summary>
            /// Starts with an XML 1.0, UTF-8, standalone declaration; Load replaces the whole
            /// document, including whatever declaration the loaded file carries.
            /// </summary>
            private XDocument metaBlock = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            protected MetaBlockBase()
            {
                // The root name joins the two nameof results, giving FileMetaBlockMetaBlockBase
                // for every block type, so the root name alone does not tell the kinds of block
                // apart.
                this.rootNode = new XElement(nameof(FileMetaBlock) + nameof(MetaBlockBase));
                this.metaBlock.Add(this.rootNode);
            }

            /// <summary>
            /// Replaces the whole document with the file's contents, dropping any fields set
            /// earlier. The root name is not checked, so the direct children of whatever root the
            /// file has become the fields. Malformed XML throws from XDocument.Load, so true is the
            /// only value this returns.
            /// </summary>
            public bool Load(string filename)
            {
                this.metaBlock = XDocument.Load(filename);
                this.rootNode = this.metaBlock.Root;
                return true;
            }

            /// <summary>
            /// Same as the file overload but reads from the stream's current position; the stream
            /// stays open and belongs to the caller.
            /// </summary>
            public bool Load(Stream stream)
            {
                this.metaBlock = XDocument.Load(stream);
                this.rootNode = this.metaBlock.Root;
                return true;
            }

            /// <summary>
            /// Writes the current document, declaration included, to the named file, replacing any
            /// file already there.
            /// </summary>
            public void Save(string filename)
            {
                metaBlock.Save(filename);
            }

            public void Save(Stream stream)
            {
                // SaveOptions.None writes indented output; the stream is not closed, so the caller
                // can keep writing after the block.
                this.metaBlock.Save(stream, SaveOptions.None);
            }

            /// <summary>
            /// Returns the text of the first direct child of the root whose local name equals the
            /// enum member's name, ignoring any namespace. An absent element reads as an empty
            /// string, which the typed getters fail to parse and map to their fallback.
            /// </summary>
            protected string GetValue(Enum key)
            {
                XElement element = this.rootNode.Elements().FirstOrDefault(e => e.Name.LocalName == key.ToString());
                if (element == null) { return string.Empty; }
                return element.Value;
            }

            /// <summary>
            /// Updates the first matching child, or appends a new one at the end of the root when
            /// none exists, so a key occurs once as long as only this method adds it. New elements
            /// get no namespace, while the lookup ignores namespaces, so a namespaced element in a
            /// loaded file is updated in place.
            /// </summary>
            protected void SetValue(Enum key, string value)
            {
                XElement element = this.rootNode.Elements().FirstOrDefault(e => e.Name.LocalName == key.ToString());
                if (element == null)
                {
                    element = new XElement(key.ToString());
                    this.rootNode.Add(element);
                }
                // Replaces all content of the element with the text, so any nested markup is
                // dropped.
                element.SetValue(value);
            }

            /// <summary>
            /// Unlike GetValue, this compares the full XName, so only elements without a namespace
            /// match. The query is deferred and runs against the live root each time it is
            /// enumerated.
            /// </summary>
            protected IEnumerable<XElement> GetSubNodes(Enum key)
            {
                return this.rootNode.Elements().Where(entry => entry.Name == key.ToString());
            }

            /// <summary>
            /// Appends after every existing child; callers pass an element named after their list
            /// tag so GetSubNodes finds it again.
            /// </summary>
            protected void AddSubNode(XElement element)
            {
                this.rootNode.Add(element);
            }

            /// <summary>
            /// Wrapper for one list entry. Its fields live as attributes on XmlNode, so the wrapper
            /// holds no data of its own, and any number of wrappers over the same element see the
            /// same values.
            /// </summary>
            public abstract class MetaNodeBase
            {
                protected MetaNodeBase()
                {
                }

                /// <summary>
                /// Must be assigned before any setter runs; the getters tolerate null and return
                /// empty strings.
                /// </summary>
                public XElement XmlNode { get; set; }

                protected string GetValue(Enum key)
                {
                    // An absent node and an absent attribute both read as an empty string, so a
                    // caller cannot tell an unset field from one set to empty text.
                    if (this.XmlNode == null) { return string.Empty; }
                    XAttribute attribute = this.XmlNode.Attribute(key.ToString());
                    if (attribute != null)
                    {
                        return attribute.Value;
                    }
                    return string.Empty;
                }

                protected void SetValue(Enum key, string value)
                {
                    // SetAttributeValue adds or overwrites the attribute, and a null value removes
                    // it, after which the getter reads empty again.
                    this.XmlNode.SetAttributeValue(key.ToString(), value);
                }
            }
        }

        /// <summary>
        /// Metadata of a pattern: scalar fields as child elements named by XmlTags, plus one
        /// Regions element for each region.
        /// </summary>
        public sealed class PatternMetaBlock : MetaBlockBase
        {
            public PatternMetaBlock()
            {
            }

            public string MachineName
            {
                get { return base.GetValue(XmlTags.MachineName); }
                set { base.SetValue(XmlTags.MachineName, value); }
            }

            /// <summary>
            /// Reads 0 when the element is absent or its text is not an integer, so 0 stands both
            /// for unset and for a stored width of 0; Height works the same way.
            /// </summary>
            public int Width
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.Width), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.Width, value.ToString()); }
            }

            public int Height
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.Height), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.Height, value.ToString()); }
            }

            public string Description
            {
                get { return base.GetValue(XmlTags.Description); }
                set { base.SetValue(XmlTags.Description, value); }
            }

            /// <summary>The pattern's author, its comment and the comment of its last history entry (written by the pattern document).</summary>
            public string Author
            {
                get { return base.GetValue(XmlTags.Author); }
                set { base.SetValue(XmlTags.Author, value); }
            }

            public string Comment
            {
                get { return base.GetValue(XmlTags.Comment); }
                set { base.SetValue(XmlTags.Comment, value); }
            }

            public string LastComment
            {
                get { return base.GetValue(XmlTags.LastComment); }
                set { base.SetValue(XmlTags.LastComment, value); }
            }

            public string OrderNumber
            {
                get { return base.GetValue(XmlTags.OrderNumber); }
                set { base.SetValue(XmlTags.OrderNumber, value); }
            }

            /// <summary>
            /// Enum.TryParse accepts the member name the setter writes and also plain numbers, so
            /// text such as 7 parses even when no member has that value; any other text yields the
            /// enum's default.
            /// </summary>
            public FabricType FabricType
            {
                get
                {
                    FabricType type;
                    if (Enum.TryParse<FabricType>(base.GetValue(XmlTags.FabricType), out type))
                    {
                        return type;
                    }
                    return default(FabricType);
                }
                set { base.SetValue(XmlTags.FabricType, value.ToString()); }
            }

            public string LastProcessor
            {
                get { return base.GetValue(XmlTags.LastProcessor); }
                set { base.SetValue(XmlTags.LastProcessor, value); }
            }

            /// <summary>
            /// The setter keeps only month abbreviation, day and year, so a value at 14:30 reads
            /// back at midnight of that day. Both the format and TryParse use the current culture,
            /// so month names written under one culture may not parse under another, and the getter
            /// then returns DateTime.MinValue.
            /// </summary>
            public DateTime LastTimestamp
            {
                get
                {
                    DateTime result;
                    if (DateTime.TryParse(base.GetValue(XmlTags.LastTimestamp), out result))
                    {
                        return result;
                    }
                    return DateTime.MinValue;
                }
                set { base.SetValue(XmlTags.LastTimestamp, value.ToString("MMM d yyyy")); }
            }

            public string LastVersion
            {
                get { return base.GetValue(XmlTags.LastVersion); }
                set { base.SetValue(XmlTags.LastVersion, value); }
            }

            /// <summary>
            /// The bytes are kept as Base64 text inside the element. Text that is not valid Base64
            /// makes the getter throw FormatException, unlike the other getters, which fall back.
            /// </summary>
            public byte[] Thumbnail
            {
                get { return Convert.FromBase64String(base.GetValue(XmlTags.Thumbnail)); }
                set { base.SetValue(XmlTags.Thumbnail, Convert.ToBase64String(value)); }
            }

            /// <summary>
            /// Each enumeration builds fresh wrappers over the live Regions children, so setting a
            /// property on a returned node edits this block's document. Because the query is
            /// deferred, elements added after the call still appear when the sequence is enumerated
            /// later.
            /// </summary>
            public IEnumerable<RegionMetaNode> Regions
            {
                get
                {
                    return base.GetSubNodes(XmlTags.Regions)
                        .Select(element =>
                        {
                            RegionMetaNode node = new RegionMetaNode();
                            node.XmlNode = element;
                            return node;
                        });
                }
            }

            /// <summary>
            /// Builds the element through a throwaway wrapper so the values land as attributes,
            /// then appends only the element. StartPlatformName and EndPlatformName stay unset here
            /// and can be filled later through Regions.
            /// </summary>
            public void AddRegionMetaNode(string name, string shapesize, string runtime)
            {
                // Object initializers run in textual order, so XmlNode is assigned first; without
                // that, the setters that follow would have no element to write to.
                base.AddSubNode(new RegionMetaNode()
                {
                    XmlNode = new XElement(XmlTags.Regions.ToString()),
                    Name = name,
                    ShapeSize = shapesize,
                    Runtime = runtime
                }.XmlNode);
            }

            /// <summary>
            /// One region entry; its five fields are attributes on a Regions element.
            /// </summary>
            public sealed class RegionMetaNode : MetaNodeBase
            {
                public RegionMetaNode()
                { }
                /// <summary>
                /// Attribute names are these member names, so renaming a member changes the format
                /// and leaves that attribute unread in existing files.
                /// </summary>
                private enum XmlNodeTags
                {
                    Name, ShapeSize, Runtime, StartPlatformName, EndPlatformName
                }
                public string Name
                {
                    get { return base.GetValue(XmlNodeTags.Name); }
                    set { base.SetValue(XmlNodeTags.Name, value); }
                }
                public string ShapeSize
                {
                    get { return base.GetValue(XmlNodeTags.ShapeSize); }
                    set { base.SetValue(XmlNodeTags.ShapeSize, value); }
                }
                public string Runtime
                {
                    get { return base.GetValue(XmlNodeTags.Runtime); }
                    set { base.SetValue(XmlNodeTags.Runtime, value); }
                }
                public string StartPlatformName
                {
                    get { return base.GetValue(XmlNodeTags.StartPlatformName); }
                    set { base.SetValue(XmlNodeTags.StartPlatformName, value); }
                }
                public string EndPlatformName
                {
                    get { return base.GetValue(XmlNodeTags.EndPlatformName); }
                    set { base.SetValue(XmlNodeTags.EndPlatformName, value); }
                }
            }

            public string Title
            {
                get { return base.GetValue(XmlTags.Title); }
                set { base.SetValue(XmlTags.Title, value); }
            }
            /// <summary>
            /// Kept as free text, unlike KnittingElementMetaBlock.AuthorIpAddress, which stores an
            /// integer.
            /// </summary>
            public string AuthorIp
            {
                get { return base.GetValue(XmlTags.AuthorIp); }
                set { base.SetValue(XmlTags.AuthorIp, value); }
            }
            /// <summary>
            /// Same fallback as Width: absent or non-integer text reads 0. ProductionTimeBackward
            /// follows the same rule.
            /// </summary>
            public int ProductionTimeForward
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.ProductionTimeForward), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.ProductionTimeForward, value.ToString()); }
            }
            public int ProductionTimeBackward
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.ProductionTimeBackward), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.ProductionTimeBackward, value.ToString()); }
            }

            /// <summary>
            /// Element names are these member names via ToString, so renaming a member changes the
            /// tag that is written and leaves the field unread in existing files. The member order
            /// has no effect on the XML.
            /// </summary>
            private enum XmlTags
            {
                MachineName, Width, Height, Description, OrderNumber, FabricType, LastProcessor, LastTimestamp,
                LastVersion, Thumbnail, Regions, Title, AuthorIp, ProductionTimeForward, ProductionTimeBackward, Author, Comment, LastComment
            }
        }

        /// <summary>
        /// Metadata of a knitting element; it has only scalar child elements and no list entries.
        /// </summary>
        public sealed class KnittingElementMetaBlock : MetaBlockBase
        {
            public KnittingElementMetaBlock() { }

            /// <summary>The element's name, as the knitting element writes it.</summary>
            public string Name
            {
                get { return base.GetValue(XmlTags.Name); }
                set { base.SetValue(XmlTags.Name, value); }
            }
            /// <summary>The element's id, as text.</summary>
            public string LanvemexId
            {
                get { return base.GetValue(XmlTags.LanvemexId); }
                set { base.SetValue(XmlTags.LanvemexId, value); }
            }

            public int Width
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.Width), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.Width, value.ToString()); }
            }
            public int Height
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.Height), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.Height, value.ToString()); }
            }
            public int DesignRows
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.DesignRows), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.DesignRows, value.ToString()); }
            }
            public string Description
            {
                get { return base.GetValue(XmlTags.Description); }
                set { base.SetValue(XmlTags.Description, value); }
            }

            /// <summary>
            /// Parsed like FabricType: a member name or any number parses, and other text yields
            /// the enum's default.
            /// </summary>
            public KnittingElement.KnittingElementTypes Type
            {
                get
                {
                    KnittingElement.KnittingElementTypes type;
                    if (Enum.TryParse<KnittingElement.KnittingElementTypes>(base.GetValue(XmlTags.Type), out type))
                    {
                        return type;
                    }
                    return default(KnittingElement.KnittingElementTypes);
                }
                set { base.SetValue(XmlTags.Type, value.ToString()); }
            }
            public FabricType FabricType
            {
                get
                {
                    FabricType type;
                    if (Enum.TryParse<FabricType>(base.GetValue(XmlTags.FabricType), out type))
                    {
                        return type;
                    }
                    return default(FabricType);
                }
                set { base.SetValue(XmlTags.FabricType, value.ToString()); }
            }

            /// <summary>
            /// Same parsing rule as Type; unparsable text gives the default KnittingTechnology.
            /// </summary>
            public KnittingTechnology Technology
            {
                get
                {
                    KnittingTechnology type;
                    if (Enum.TryParse<KnittingTechnology>(base.GetValue(XmlTags.Technology), out type))
                    {
                        return type;
                    }
                    return default(KnittingTechnology);
                }
                set { base.SetValue(XmlTags.Technology, value.ToString()); }
            }

            public string LastProcessor
            {
                get { return base.GetValue(XmlTags.LastProcessor); }
                set { base.SetValue(XmlTags.LastProcessor, value); }
            }

            public DateTime LastTimestamp
            {
                get
                {
                    DateTime result;
                    if (DateTime.TryParse(base.GetValue(XmlTags.LastTimestamp), out result))
                    {
                        return result;
                    }
                    return DateTime.MinValue;
                }
                set { base.SetValue(XmlTags.LastTimestamp, value.ToString("MMM d yyyy")); }
            }
            public string LastVersion
            {
                get { return base.GetValue(XmlTags.LastVersion); }
                set { base.SetValue(XmlTags.LastVersion, value); }
            }

            public byte[] Thumbnail
            {
                get { return Convert.FromBase64String(base.GetValue(XmlTags.Thumbnail)); }
                set { base.SetValue(XmlTags.Thumbnail, Convert.ToBase64String(value)); }
            }
            /// <summary>
            /// Stored as the integer's decimal text; reads 0 when absent, not a number, or outside
            /// the int range. The other author fields below follow the same rule.
            /// </summary>
            public int AuthorIpAddress
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.AuthorIpAddress), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.AuthorIpAddress, value.ToString()); }
            }
            public int AuthorProcessIdentifier
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.AuthorProcessIdentifier), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.AuthorProcessIdentifier, value.ToString()); }
            }
            public int AuthorSequenceAddendum
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.AuthorSequenceAddendum), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.AuthorSequenceAddendum, value.ToString()); }
            }
            /// <summary>
            /// The tag names come from these members; LanvemexId and Name are plain text fields.
            /// </summary>
            private enum XmlTags { FabricType, Technology, Type, Width, Height, DesignRows, Description, LastProcessor, LastTimestamp, LastVersion, Thumbnail, AuthorIpAddress, AuthorProcessIdentifier, AuthorSequenceAddendum, Name, LanvemexId }
        }

        /// <summary>
        /// Metadata of a shape: scalar fields plus one SingleShapes element for each shape it
        /// contains.
        /// </summary>
        public sealed class ShapeMetaBlock : MetaBlockBase
        {
            /// <summary>
            /// Where the block's data begin in its saved stream: ShapeData writes the stream from
            /// there on into the file, and the reader loads the block from the whole of it, so 0.
            /// </summary>
            public const int DecompressedMetaDataStartIndex = 0;

            public ShapeMetaBlock()
            {

            }

            /// <summary>
            /// Kept under the IsGrading tag, not under its own name. Unlike the other getters,
            /// absent or unparsable text reads true. bool.TryParse ignores case, so the True or
            /// False written by the setter reads back.
            /// </summary>
            public bool IsTELROZO
            {
                get
                {
                    bool result;
                    if (bool.TryParse(base.GetValue(XmlTags.IsGrading), out result))
                    {
                        return result;
                    }
                    return true;
                }
                set { base.SetValue(XmlTags.IsGrading, value.ToString()); }
            }

            public FabricType FabricType
            {
                get
                {
                    FabricType type;
                    if (Enum.TryParse<FabricType>(base.GetValue(XmlTags.FabricType), out type))
                    {
                        return type;
                    }
                    return default(FabricType);
                }
                set { base.SetValue(XmlTags.FabricType, value.ToString()); }
            }

            public string Description
            {
                get { return base.GetValue(XmlTags.Description); }
                set { base.SetValue(XmlTags.Description, value); }
            }

            public string LastProcessor
            {
                get { return base.GetValue(XmlTags.LastProcessor); }
                set { base.SetValue(XmlTags.LastProcessor, value); }
            }

            public DateTime LastTimestamp
            {
                get
                {
                    DateTime result;
                    if (DateTime.TryParse(base.GetValue(XmlTags.LastTimestamp), out result))
                    {
                        return result;
                    }
                    return DateTime.MinValue;
                }
                set { base.SetValue(XmlTags.LastTimestamp, value.ToString("MMM d yyyy")); }
            }
            public string LastVersion
            {
                get { return base.GetValue(XmlTags.LastVersion); }
                set { base.SetValue(XmlTags.LastVersion, value); }
            }

            public byte[] Thumbnail
            {
                get { return Convert.FromBase64String(base.GetValue(XmlTags.Thumbnail)); }
                set { base.SetValue(XmlTags.Thumbnail, Convert.ToBase64String(value)); }
            }
            /// <summary>
            /// Deferred like Regions: each enumeration wraps the live SingleShapes children anew,
            /// and writes through a wrapper land in this document.
            /// </summary>
            public IEnumerable<SingleShapeMetaNode> SingleShapes
            {
                get
                {
                    return base.GetSubNodes(XmlTags.SingleShapes)
                        .Select(element =>
                        {
                            SingleShapeMetaNode node = new SingleShapeMetaNode();
                            node.XmlNode = element;
                            return node;
                        });
                }
            }
            /// <summary>
            /// As in AddRegionMetaNode, XmlNode is set first in the initializer so the later
            /// setters have an element to write to. Width and height are stored as decimal text
            /// attributes and read back as 0 when unparsable.
            /// </summary>
            public void AddSingleShapeMetaNode(string name, string shapeSize, int width, int height)
            {
                base.AddSubNode(new SingleShapeMetaNode()
                {
                    XmlNode = new XElement(XmlTags.SingleShapes.ToString()),
                    Name = name,
                    ShapeSize = shapeSize,
                    Width = width,
                    Height = height
                }.XmlNode);
            }

            /// <summary>
            /// One shape entry whose four fields are attributes on a SingleShapes element.
            /// </summary>
            public sealed class SingleShapeMetaNode : MetaNodeBase
            {
                public SingleShapeMetaNode() { }
                private enum XmlNodeTags { Name, ShapeSize, Width, Height }
                public string Name
                {
                    get { return base.GetValue(XmlNodeTags.Name); }
                    set { base.SetValue(XmlNodeTags.Name, value); }
                }
                public string ShapeSize
                {
                    get { return base.GetValue(XmlNodeTags.ShapeSize); }
                    set { base.SetValue(XmlNodeTags.ShapeSize, value); }
                }
                public int Width
                {
                    get
                    {
                        int result;
                        if (Int32.TryParse(base.GetValue(XmlNodeTags.Width), out result))
                        {
                            return result;
                        }
                        return 0;
                    }
                    set { base.SetValue(XmlNodeTags.Width, value.ToString()); }
                }
                public int Height
                {
                    get
                    {
                        int result;
                        if (Int32.TryParse(base.GetValue(XmlNodeTags.Height), out result))
                        {
                            return result;
                        }
                        return 0;
                    }
                    set { base.SetValue(XmlNodeTags.Height, value.ToString()); }
                }
            }
            /// <summary>
            /// A byte and not a flag: text that is not a number or lies outside 0 to 255, such as
            /// 256 or True, reads 0.
            /// </summary>
            public byte IsSymmetric
            {
                get
                {
                    byte result;
                    if (byte.TryParse(base.GetValue(XmlTags.IsSymmetric), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.IsSymmetric, value.ToString()); }
            }
            public string Author
            {
                get { return base.GetValue(XmlTags.Author); }
                set { base.SetValue(XmlTags.Author, value); }
            }
            /// <summary>
            /// Trimmed to month, day and year like LastTimestamp, so the time of day is lost, and a
            /// failed parse reads DateTime.MinValue.
            /// </summary>
            public DateTime CreationTime
            {
                get
                {
                    DateTime result;
                    if (DateTime.TryParse(base.GetValue(XmlTags.CreationTime), out result))
                    {
                        return result;
                    }
                    return DateTime.MinValue;
                }
                set { base.SetValue(XmlTags.CreationTime, value.ToString("MMM d yyyy")); }
            }
            /// <summary>
            /// IsGrading is the tag behind the IsTELROZO property.
            /// </summary>
            private enum XmlTags { IsGrading, FabricType, Description, LastProcessor, LastTimestamp, LastVersion, Thumbnail, SingleShapes, IsSymmetric, Author, CreationTime }
        }

        /// <summary>
        /// Metadata of a pattern element: size, processing details, thumbnail, a two-part format
        /// version and a company text.
        /// </summary>
        public sealed class PatternElementMetaBlock : MetaBlockBase
        {
            public PatternElementMetaBlock() { }
            public int Width
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.Width), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.Width, value.ToString()); }
            }
            public int Height
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.Height), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.Height, value.ToString()); }
            }
            public string LastProcessor
            {
                get { return base.GetValue(XmlTags.LastProcessor); }
                set { base.SetValue(XmlTags.LastProcessor, value); }
            }

            public DateTime LastTimestamp
            {
                get
                {
                    DateTime result;
                    if (DateTime.TryParse(base.GetValue(XmlTags.LastTimestamp), out result))
                    {
                        return result;
                    }
                    return DateTime.MinValue;
                }
                set { base.SetValue(XmlTags.LastTimestamp, value.ToString("MMM d yyyy")); }
            }
            public string LastVersion
            {
                get { return base.GetValue(XmlTags.LastVersion); }
                set { base.SetValue(XmlTags.LastVersion, value); }
            }

            public byte[] Thumbnail
            {
                get { return Convert.FromBase64String(base.GetValue(XmlTags.Thumbnail)); }
                set { base.SetValue(XmlTags.Thumbnail, Convert.ToBase64String(value)); }
            }
            /// <summary>
            /// The version and sub-version are separate integers, each reading 0 when absent, so a
            /// file without them reads as version 0, sub-version 0.
            /// </summary>
            public int XmlFileVersion
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.XmlFileVersion), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.XmlFileVersion, value.ToString()); }
            }
            public int XmlFileSubVersion
            {
                get
                {
                    int result;
                    if (int.TryParse(base.GetValue(XmlTags.XmlFileSubVersion), out result))
                    {
                        return result;
                    }
                    return 0;
                }
                set { base.SetValue(XmlTags.XmlFileSubVersion, value.ToString()); }
            }
            public string Company
            {
                get { return base.GetValue(XmlTags.Company); }
                set { base.SetValue(XmlTags.Company, value); }
            }
            /// <summary>
            /// Each member name is the element tag for the property of the same name.
            /// </summary>
            private enum XmlTags { Width, Height, LastProcessor, LastTimestamp, LastVersion, Thumbnail, XmlFileVersion, XmlFileSubVersion, Company }
        }
    }
}
