/*
 * Builds a knitting element or folder substitute from XML that the clipboard holds in one of two
 * custom formats. ImportKnittingElementDefinitionFromClipboard tests the formats in a fixed order.
 * It has GetXmlDocument decode the clipboard stream into an XDocument, then walks the root's child
 * elements and copies the category, description, size and thumbnail values onto the substitute.
 * Thumbnail text goes through GetByteArray, which turns base64 image data into PNG bytes. The
 * result is null when neither format is present or when the root element name doesn't match the
 * format found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO;
using Lanvemex.Components.Data.IO.KnittingElements;

namespace A
{
    sealed class ImportKeFromClipboard : IImportKeFromClipboard
    {
        /// <summary>
        /// Import knitting element definition from clipboard.
        /// </summary>
        public IFatSubstitute ImportKnittingElementDefinitionFromClipboard()
        {
            // Stays null unless a format is present and its root element name matches, so callers
            // get null in every other case.
            IFatSubstitute fatSubstitute = null;

            // The KOS format wins when both formats are present, and GetXmlDocument tries the
            // formats in the same order.
            if (System.Windows.Clipboard.ContainsData(Constants.KOSClipboardFormat))
            {
                var doc = GetXmlDocument();
                if (doc?.Root != null && doc.Root.Name == Constants.DeviceRootElementType)
                {
                    fatSubstitute = Lanvemex.DependencyInjectionFactory.GetInstance<IFatSubstitute>();
                    // The substitute is typed here as a knitting element, so the cases below write
                    // to KnittingElementInfo.
                    fatSubstitute.InitializeType(FatSubstituteType.KnittingElement);

                    var rootElements = doc.Root.Elements();
                    foreach (var element in rootElements)
                    {
                        // Local names are upper-cased before matching, and an element whose name
                        // matches none of the cases is skipped. A repeated element overwrites the
                        // value set by the earlier one.
                        var settingName = element.Name.LocalName.ToUpper();
                        switch (settingName)
                        {
                            case Constants.CategoryProperty:
                                // Guid.Parse throws FormatException when the trimmed text isn't a
                                // GUID. An empty GUID leaves ReferenceId as InitializeType left
                                // it.
                                var cat = Guid.Parse(element.Value.Trim(Constants.GuidTrimCharacters.ToCharArray()));
                                if (cat != Guid.Empty)
                                {
                                    fatSubstitute.KnittingElementInfo.ReferenceId = cat;
                                }
                                break;

                            case Constants.DescriptionProperty:
                                var description = element.Value;
                                fatSubstitute.KnittingElementInfo.Name = description;
                                break;

                            case Constants.LaceRowsProperty:
                                // Convert.ToInt32 throws FormatException on non-numeric text and
                                // OverflowException past the Int32 range.
                                var rows = Convert.ToInt32(element.Value);
                                fatSubstitute.KnittingElementInfo.TechnicRowHeight = rows;
                                break;

                            case Constants.LaceStitchesProperty:
                                var stitches = Convert.ToInt32(element.Value);
                                fatSubstitute.KnittingElementInfo.Width = stitches;
                                break;

                            case Constants.ArgyleScalingProperty:
                                // The element holds base64 image data, which is stored as PNG
                                // bytes after GetByteArray re-encodes it.
                                fatSubstitute.KnittingElementInfo.ThumbnailStream = GetByteArray(element.Value);
                                break;
                        }
                    }
                }
            }
            else if (System.Windows.Clipboard.ContainsData(Constants.KHSClipboardFormat))
            {
                var doc = GetXmlDocument();
                if (doc?.Root != null && doc.Root.Name == Constants.KHSDeviceRootElementType)
                {
                    fatSubstitute = Lanvemex.DependencyInjectionFactory.GetInstance<IFatSubstitute>();
                    // Parsing matches the branch above, but the substitute is a folder, which
                    // receives only the category, description and thumbnail.
                    fatSubstitute.InitializeType(FatSubstituteType.Folder);

                    var rootElements = doc.Root.Elements();
                    foreach (var element in rootElements)
                    {
                        var settingName = element.Name.LocalName.ToUpper();
                        switch (settingName)
                        {
                            case Constants.CategoryProperty:
                                var cat = Guid.Parse(element.Value.Trim(Constants.GuidTrimCharacters.ToCharArray()));
                                if (cat != Guid.Empty)
                                {
                                    fatSubstitute.FolderInfo.ReferenceId = cat;
                                }
                                break;

                            case Constants.DescriptionProperty:
                                var description = element.Value;
                                fatSubstitute.FolderInfo.Name = description;
                                break;

                            case Constants.ArgyleScalingProperty:
                                fatSubstitute.FolderInfo.ThumbnailStream = GetByteArray(element.Value);
                                break;
                        }
                    }
                }
            }

            return fatSubstitute;
        }

        /// <summary>
        /// Get XML document from a string.
        /// </summary>
        /// <returns>Returns the XDocument object.</returns>
        static XDocument GetXmlDocument()
        {
            XDocument doc = null;

            // Reads the clipboard payload as a Stream. If the KOS data isn't a Stream, the KHS
            // format is tried next, and null is returned when neither yields one.
            Stream sm = System.Windows.Clipboard.GetData(Constants.KOSClipboardFormat) as Stream;
            if (sm == null)
            {
                sm = System.Windows.Clipboard.GetData(Constants.KHSClipboardFormat) as Stream;
            }
            if (sm != null)
            {
                // Read XML data from stream
                var data = new byte[sm.Length];
                sm.Read(data, 0, (int)sm.Length);
   
                // The stream bytes are decoded as UTF-16 little-endian text.
                string xmlString = System.Text.Encoding.Unicode.GetString(data);

                // Remove redundant characters
                xmlString = xmlString.Replace(Constants.SuperfluousCharactersHeader, string.Empty);
                // Cuts the string at the first character with code 8 and drops everything after
                // it. If no such character exists, IndexOf returns -1 and Remove throws
                // ArgumentOutOfRangeException. The remaining text must be well-formed XML or the
                // parse below throws XmlException.
                xmlString = xmlString.Remove(xmlString.IndexOf((char)8));

                // Load XML data to XML document
                doc = XDocument.Parse(xmlString);
            }

            return doc;
        }

        /// <summary>
        /// Convert base64 string to byte array.
        /// </summary>
        /// <param name="base64">Base64 string.</param>
        /// <returns>Return converted byte array.</returns>
        static byte[] GetByteArray(string base64)
        {
            // Decodes the base64 text to bytes, loads them as a WPF bitmap and re-encodes that
            // bitmap as an interlaced PNG, so the returned bytes are PNG whatever format the input
            // image used.
            using (var stream = new MemoryStream(ArrayBase64.FromBase64<byte>(base64, false)))
            {
                stream.Write(new byte[] { 0, 0, 0, 0 }, 0, 4);
                var offset = stream.Seek(0, SeekOrigin.Begin);

                var bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = stream;
                bitmap.EndInit();

                var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder {
                    Interlace = System.Windows.Media.Imaging.PngInterlaceOption.On,
                };
                encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmap));

                using (var pngStream = new MemoryStream())
                {
                    // Encoding runs inside the outer using block, while the source stream the
                    // bitmap was initialized from is still open.
                    encoder.Save(pngStream);
                    return pngStream.ToArray();
                }

            }
        }
    }
}
