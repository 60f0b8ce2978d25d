/*
 * Holds one entry of a knitting element's edit history: processing program, timestamp, version and
 * kind of modification. All four values live as metadata entries keyed by the private Tag enum,
 * and unset entries read back as defaults. Save writes only the entries that are set, as child
 * elements under a data model version attribute. Load reads those children back, reporting unknown
 * or malformed ones through node.Report instead of throwing. LanvemexClone copies the metadata
 * into a fresh instance.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Vision.Data.PatternData.KnittingElement
{
    [System.Diagnostics.DebuggerDisplay("KnittingElementModification: {Processor}, {Timestamp}: {Modification}")]
    internal sealed class KnittingElementModificationHistoryItem 
        : MetaData,
          IKnittingElementModificationHistoryItem
    {
        /// <summary>The items that can be stored in the edit history.</summary>
        #region enumeration
        private enum Tag
        {
            /// <summary>
            /// The Tag names double as XML element names, and Verbose as the attribute name, so
            /// renaming a member changes the file format.
            /// </summary>
            Processor ,
            Timestamp ,
            Version   ,
            Modification,
            /// <summary>
            /// Verbose backs no property; it only names the attribute that carries the data model
            /// version.
            /// </summary>
            Verbose
        }
        #endregion

        public KnittingElementModificationHistoryItem()
        {

        }

        #region ILanvemexCloneable
        public IKnittingElementModificationHistoryItem LanvemexClone()
        {
            // The class declares no fields, so copying the metadata is enough to carry every
            // property into the clone.
            var result = new KnittingElementModificationHistoryItem();
            CopyMetaDataTo(result);
            return result;
        }
        #endregion

        /// <summary>The program (with version) that edited the pattern item.</summary>
        public string Processor
        {
            // Unset values read as defaults: empty text, DateTime.MinValue, or
            // HistoryClassification.None.
            get {return HasMetaData(Tag.Processor) ? GetMetaData<string>(Tag.Processor) : string.Empty;}
            set {SetMetaData<string>(Tag.Processor, value);}
        }

        /// <summary>The time the pattern was edited by the processing program.</summary>
        public DateTime Timestamp
        {
            // DateTime.MinValue stands in for "never set", since DateTime cannot be null.
            get {return HasMetaData(Tag.Timestamp) ? GetMetaData<DateTime>(Tag.Timestamp) : DateTime.MinValue;}
            set {SetMetaData<DateTime>(Tag.Timestamp, value);}
        }

        /// <summary>The time the pattern was edited, as text.</summary>
        public string TimestampAsText
        {
            get 
            {
                if (HasMetaData(Tag.Timestamp))
                {
                    var timestamp = GetMetaData<DateTime>(Tag.Timestamp);
                    // Gives year.month.day-hour.minute.second.millisecond. The invariant culture
                    // keeps the digits and calendar the same on every machine.
                    return timestamp.ToString("yyyy.MM.dd-HH.mm.ss.fff", CultureInfo.InvariantCulture);
                }
                return string.Empty;
            }
        }
        
        /// <summary>The version number of the processor that opened the file.</summary>
        public string Version
        {
            get {return HasMetaData(Tag.Version) ? GetMetaData<string>(Tag.Version) : string.Empty;}
            set {SetMetaData<string>(Tag.Version, value);}
        }

        /// <summary>The way the program modified the pattern item.</summary>
        public HistoryClassification Modification
        {
            get {return HasMetaData(Tag.Modification) ? GetMetaData<HistoryClassification>(Tag.Modification) : HistoryClassification.None;}
            set {SetMetaData<HistoryClassification>(Tag.Modification, value);}
        }

        #region MetaData serializing
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema's version for this item type chooses the layout; only 1 writes content.
            var dataModelVersion = schema.GetVersion(global::A.UOV.KnittingElementModificationHistoryItem);
            switch (dataModelVersion)
            {
                // Version 0 leaves targetNode untouched and returns null rather than the node.
                case 0: return null;
                case 1:
                    {
                        // Load requires this attribute to equal 1 before it reads any child
                        // element.
                        targetNode.SetAttributeValue(nameof(Tag.Verbose), dataModelVersion);

                        if (HasMetaData(Tag.Processor))
                        {
                            var processorNode = new XElement(Tag.Processor.ToString());
                            processorNode.SetValue(Processor);
                            targetNode.Add(processorNode);
                        }
                        if (HasMetaData(Tag.Timestamp))
                        {
                            var timestampNode = new XElement(Tag.Timestamp.ToString());
                            // Stored as raw ticks, so Load parses a long; DateTime.Kind is not
                            // written and reads back as Unspecified.
                            timestampNode.SetValue(Timestamp.Ticks);
                            targetNode.Add(timestampNode);
                        }
                        if (HasMetaData(Tag.Version))
                        {
                            var versionNode = new XElement(Tag.Version.ToString());
                            versionNode.SetValue(Version);
                            targetNode.Add(versionNode);
                        }
                        if (HasMetaData(Tag.Modification))
                        {
                            var modificationNode = new XElement(Tag.Modification.ToString());
                            // Written as the enum member's name, which Load turns back with
                            // Enum.TryParse.
                            modificationNode.SetValue(Modification.ToString());
                            targetNode.Add(modificationNode);
                        }
                    }
                    break;

                default:
                    // The attribute is set before throwing, so the caller's node is left partly
                    // written.
                    targetNode.SetAttributeValue(nameof(Tag.Verbose), dataModelVersion);
                    throw new ArgumentOutOfRangeException(string.Concat(GetType().Name, ": ", dataModelVersion));
            }
            return targetNode;
        }

        public override bool Load(XElement node)
        {
            Nullable<int> nullableNumber;
            // A null result means no usable version attribute; that case falls through to the
            // UnknownDataModel report below.
            if ((nullableNumber = node.ReadVersion(Tag.Verbose)).HasValue)
            {
                int number;
                // Any version other than 1 is treated as unknown and none of the children are
                // read.
                if ((number = nullableNumber.Value) == 1)
                {
                    foreach(var element in node.Elements())
                    {
                        Tag tag;
                        // Children whose names match no Tag member are reported as warnings and
                        // skipped, so newer files with extra elements still load.
                        if (!Enum.TryParse(element.Name.LocalName, out tag))
                        {
                            node.Report(node.Name.LocalName, element.Name.LocalName, FileReport.WarningType.UnknownElementTag);
                            continue;
                        }

                        var textValue = element.Value;
                        switch (tag)
                        {
                            case Tag.Processor:
                                Processor = textValue;
                                break;
                            case Tag.Timestamp:
                                long binTimestamp;
                                // Non-numeric text is reported and the stored timestamp keeps its
                                // earlier value.
                                if (!long.TryParse(textValue, out binTimestamp))
                                {
                                    node.Report(node.Name.LocalName, tag.ToString(), FileReport.ErrorType.CannotAggregate);
                                    continue;
                                }
                                try
                                {
                                    // The DateTime constructor throws when the ticks fall outside
                                    // its valid range; the catch reports that instead of letting
                                    // it escape.
                                    Timestamp = new DateTime(binTimestamp);
                                    continue;
                                }
                                catch
                                {
                                    node.Report(node.Name.LocalName, tag.ToString(), FileReport.ErrorType.CannotAggregate);
                                    continue;
                                }
                            case Tag.Version:
                                Version = textValue;
                                break;
                            case Tag.Modification:
                                HistoryClassification modification;
                                // Text that names no HistoryClassification member is reported, and
                                // Modification is not changed.
                                if (Enum.TryParse(textValue, out modification))
                                {
                                    Modification = modification;
                                    break;
                                }
                                node.Report(node.Name.LocalName, tag.ToString(), FileReport.ErrorType.CannotAggregate);
                                continue;
                            // Reached for a child named Verbose, which is valid only as an
                            // attribute.
                            default:
                                node.Report(node.Name.LocalName, tag.ToString(), FileReport.WarningType.UnknownElementTag);
                                continue;
                        }
                    }
                    // Returns true even when some children were reported. Problems reach the
                    // caller only through node.Report.
                    return true;
                }
            }
            node.Report(node.Name.LocalName, "!verbose", FileReport.ErrorType.UnknownDataModel);
            // An unreadable or unknown version is reported, yet Load still returns true and leaves
            // every property at its default.
            return true;
        }
        #endregion
    }
}
