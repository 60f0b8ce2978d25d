/*
 * Static helpers that inspect the XML elements of the fat storage. They tell whether an element's
 * name is a known fat tag, whether the element can be a root, which parent schema and row index it
 * carries, and whether two elements hold matching tags. Names are checked by parsing the local
 * name as an XTagFatTypes member, which is case-sensitive and ignores the namespace.
 */
using System;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal static class FatUtils
    {
        /// <summary>
        /// The attributes of a fat tag that these helpers read.
        /// </summary>
        private enum XTagNames { FatFormatVersion, FatID, RowIndex }

        internal static bool IsFatTagName(System.Xml.Linq.XElement element)
        {
            return Enum.TryParse(element.Name.LocalName, out XTagFatTypes _);
        }

        /// <summary>
        /// An element also counts as a root when its name is not a fat tag but it has both a
        /// FatFormatVersion and a FatID attribute; if either is missing the result is false.
        /// </summary>
        internal static bool IsRootFatTagName(System.Xml.Linq.XElement element)
        {
            if (Enum.TryParse(element.Name.LocalName, out XTagFatTypes _))
            {
                return (true);
            }
            
            if (element.Attribute(XTagNames.FatFormatVersion.ToString()) == null || element.Attribute(XTagNames.FatID.ToString()) == null)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// The parent schema a folder was written in (its attribute), else the tag context of the elements.
        /// </summary>
        internal static int ParentSchemaFromXML(System.Xml.Linq.XElement element)
        {
            System.Xml.Linq.XAttribute attribute = element.Attribute(IoConstants.FatRsParentSchema);
            // A missing attribute and one whose value is not an integer both give TC_ELEMENT.
            return attribute != null && int.TryParse(attribute.Value, out int result) ? result : IoConstants.TC_ELEMENT;
        }

        /// <summary>
        /// Reads the RowIndex attribute as an integer, giving 0 rather than an error when it is
        /// missing or not a number. FatNeedleAction writes its format version there and hands this
        /// value to Read.
        /// </summary>
        internal static int GetFatTagRowIndex(System.Xml.Linq.XElement element)
        {
            System.Xml.Linq.XAttribute attribute = element.Attribute(XTagNames.RowIndex.ToString());
            if (attribute != null)
            {
                if (int.TryParse(attribute.Value, out int result))
                {
                    return (result);
                }
            }

            return (0);
        }

        /// <summary>
        /// Two elements match when they carry the same fat tag, and a front loop and a rear loop
        /// with the same side letter (L, M or R) also count as a match. Example: FrontLoopM with
        /// RearLoopM gives true, while FrontLoopL with RearLoopR gives false. If either name is not
        /// a fat tag, the result is false.
        /// </summary>
        internal static bool HasEqualFatTag(System.Xml.Linq.XElement frontFatElement,
            System.Xml.Linq.XElement rearFatElement)
        {
            if (Enum.TryParse(frontFatElement.Name.LocalName, out XTagFatTypes frontFatTag))
            {
                if (Enum.TryParse(rearFatElement.Name.LocalName, out XTagFatTypes rearFatTag))
                {
                    if (frontFatTag == rearFatTag)
                    {
                        return (true);
                    }

                    // Past the equality check, only the front/rear loop pairs can still give true;
                    // the other listed tags match only themselves, and any tag not listed stays
                    // false.
                    bool result = false;
                    switch (frontFatTag)
                    {
                        case XTagFatTypes.FrontLoopL:
                            {
                                result = rearFatTag == XTagFatTypes.RearLoopL;
                                break;
                            }

                        case XTagFatTypes.FrontLoopM:
                            {
                                result = rearFatTag == XTagFatTypes.RearLoopM;
                                break;
                            }

                        case XTagFatTypes.FrontLoopR:
                            {
                                result = rearFatTag == XTagFatTypes.RearLoopR;
                                break;
                            }

                        case XTagFatTypes.RearLoopL:
                            {
                                result = rearFatTag == XTagFatTypes.FrontLoopL;
                                break;
                            }

                        case XTagFatTypes.RearLoopM:
                            {
                                result = rearFatTag == XTagFatTypes.FrontLoopM;
                                break;
                            }

                        case XTagFatTypes.RearLoopR:
                            {
                                result = rearFatTag == XTagFatTypes.FrontLoopR;
                                break;
                            }

                        case XTagFatTypes.VisualTree:
                            {
                                result = rearFatTag == XTagFatTypes.VisualTree;
                                break;
                            }

                        case XTagFatTypes.FatKnittingElement:
                            {
                                result = rearFatTag == XTagFatTypes.FatKnittingElement;
                                break;
                            }

                        case XTagFatTypes.FatLink:
                            {
                                result = rearFatTag == XTagFatTypes.FatLink;
                                break;
                            }

                        case XTagFatTypes.FatNeedleAction:
                            {
                                result = rearFatTag == XTagFatTypes.FatNeedleAction;
                                break;
                            }

                        case XTagFatTypes.FatFolder:
                            {
                                result = rearFatTag == XTagFatTypes.FatFolder;
                                break;
                            }

                        case XTagFatTypes.FatSubstitute:
                            {
                                result = rearFatTag == XTagFatTypes.FatSubstitute;
                                break;
                            }
                    }

                    return (result);
                }
            }

            return (false);
        }
    }
}
