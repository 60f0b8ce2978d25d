/*
 * Represents one entry of a pattern's modification history: processor, timestamp, version, the
 * kind of modification, and a comment. The values are held through HasMetaData, GetMetaData and
 * SetMetaData, keyed by HistoryItemElement, and the class declares no fields of its own. Save
 * writes each stored value as a child element under one schema version. Load reads those elements
 * back and returns false only when the version is missing. PatternMetaData keeps a list of these,
 * creates one per history element during its Load, and calls Save on each during its own Save.
 */
namespace A
{
    using System;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Pattern;

    [System.Diagnostics.DebuggerDisplay("PatternModification: {Processor}, {Timestamp}: {Modification}")]
    internal sealed class PatternModificationHistoryItem : Lanvemex.Vision.Data.PatternData.MetaData, IPatternModificationHistoryItem, IModificationHistoryItem, IMetaData, IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Pattern.IPatternModificationHistoryItem>
    {
        public PatternModificationHistoryItem()
        {
        }

        public IPatternModificationHistoryItem LanvemexClone()
        {
            PatternModificationHistoryItem clone = new PatternModificationHistoryItem();

            // Since the class declares no fields, the clone's values come only from
            // CopyMetaDataTo.
            CopyMetaDataTo(clone);

            return clone;
        }

        /// <summary>
        /// Member names are the XML element names that Save writes and Load parses. Values count up
        /// from 0 in order, and Save picks elements by casting numbers to this type, so renaming or
        /// reordering members changes the format.
        /// </summary>
        private enum HistoryItemElement
        {
            p0 = 0,
            Processor,
            p1,
            Timestamp,
            p2,
            Version,
            p3,
            Modification,
            v,
            Comment
        }

        public string Processor
        {
            get { return this.HasMetaData(HistoryItemElement.Processor) ? this.GetMetaData<string>(HistoryItemElement.Processor) : string.Empty; }
            set { this.SetMetaData<string>(HistoryItemElement.Processor, value, CUJ.J(336240) != 0, HUJ.J(188799)); }
        }

        public DateTime Timestamp
        {
            // A missing timestamp reads as DateTime.MinValue rather than throwing.
            get { return this.HasMetaData(HistoryItemElement.Timestamp) ? this.GetMetaData<DateTime>(HistoryItemElement.Timestamp) : DateTime.MinValue; }
            set { this.SetMetaData<DateTime>(HistoryItemElement.Timestamp, value, CUJ.J(336256) != 0, HUJ.J(188818)); }
        }

        public string TimestampAsText
        {
            get
            {
                // Returns empty text when the checked value is absent. Otherwise the value is
                // formatted with HUJ.J(188837) under InvariantCulture, so the text does not vary
                // with regional settings.
                if (!this.HasMetaData((HistoryItemElement)CUJ.J(336260)))
                {
                    return string.Empty;
                }

                return this.GetMetaData<DateTime>((HistoryItemElement)CUJ.J(336264)).ToString(HUJ.J(188837), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public string Version
        {
            get { return this.HasMetaData(HistoryItemElement.Version) ? this.GetMetaData<string>(HistoryItemElement.Version) : string.Empty; }
            set { this.SetMetaData<string>(HistoryItemElement.Version, value, true, HUJ.J(181130)); }
        }

        /// <summary>
        /// The entry's comment, kept as set (the pattern document gives each entry it adds one).
        /// </summary>
        public string Comment
        {
            get { return this.HasMetaData(HistoryItemElement.Comment) ? this.GetMetaData<string>(HistoryItemElement.Comment) : string.Empty; }
            set { this.SetMetaData<string>(HistoryItemElement.Comment, value, true, nameof(Comment)); }
        }

        public HistoryClassification Modification
        {
            get { return this.HasMetaData(HistoryItemElement.Modification) ? this.GetMetaData<HistoryClassification>(HistoryItemElement.Modification) : (HistoryClassification)CUJ.J(336288); }
            set { this.SetMetaData<HistoryClassification>(HistoryItemElement.Modification, value, CUJ.J(336300) != 0, HUJ.J(188840)); }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Same version gate as PatternMetaData.Save: one version writes nothing and returns
            // null, and any unsupported version throws after EIA.J has run.
            int schemaVersion = ZZQ.J(schema, (UOV)CUJ.J(336304));
            if (schemaVersion == CUJ.J(336308))
            {
                return null;
            }

            EIA.J(targetNode, (HistoryItemElement)CUJ.J(336312), schemaVersion);
            if (schemaVersion != CUJ.J(336316))
            {
                throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), schemaVersion));
            }

            // Each value is written only when it is stored, so Load leaves the missing ones at
            // their earlier or default values.
            if (this.HasMetaData((HistoryItemElement)CUJ.J(336320)))
            {
                XElement xProcessor = new XElement(((HistoryItemElement)CUJ.J(336324)).ToString());
                xProcessor.Add(this.Processor);
                targetNode.Add(xProcessor);
            }

            if (this.HasMetaData((HistoryItemElement)CUJ.J(336328)))
            {
                XElement xTimestamp = new XElement(((HistoryItemElement)CUJ.J(336332)).ToString());
                // Saved as Ticks, the form Load parses back with long.TryParse and new
                // DateTime(ticks). DateTimeKind is not saved, so a UTC value comes back as
                // Unspecified.
                xTimestamp.Add(this.Timestamp.Ticks);
                targetNode.Add(xTimestamp);
            }

            if (this.HasMetaData((HistoryItemElement)CUJ.J(336336)))
            {
                XElement xTPVersion = new XElement(((HistoryItemElement)CUJ.J(336340)).ToString());
                xTPVersion.Add(this.Version);
                targetNode.Add(xTPVersion);
            }

            if (this.HasMetaData((HistoryItemElement)CUJ.J(336344)))
            {
                XElement xHistoryClassification = new XElement(((HistoryItemElement)CUJ.J(336348)).ToString());
                // The enum name is written, and Load turns it back into the value with
                // Enum.TryParse.
                xHistoryClassification.Add(this.Modification.ToString());
                targetNode.Add(xHistoryClassification);
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // A missing version is the only failure Load reports by returning false, which makes
            // PatternMetaData.Load stop and return false as well.
            int? schemaVersion = EIA.J(node, (HistoryItemElement)CUJ.J(336352));
            if (schemaVersion == null)
            {
                return false;
            }

            if (schemaVersion.Value != CUJ.J(336356))
            {
                // A different version is reported through TCY.J, yet Load returns true without
                // reading any child.
                TCY.J(node.Name.LocalName, HUJ.J(305), (ErrorType)CUJ.J(336396), CUJ.J(336400) != 0);
                return true;
            }

            // Values already set are not cleared, so an absent child leaves the old value in
            // place.
            foreach (XElement child in node.Elements())
            {
                HistoryItemElement dataType;
                // Names match case-sensitively. An unknown name is warned about through EZQ.J and
                // skipped.
                if (!Enum.TryParse(child.Name.LocalName, out dataType))
                {
                    EZQ.J(node.Name.LocalName, child.Name.LocalName, (WarningType)CUJ.J(336364));
                    continue;
                }

                switch (dataType)
                {
                    case HistoryItemElement.Processor:
                    case HistoryItemElement.p0:
                        this.Processor = child.Value;
                        break;

                    case HistoryItemElement.Timestamp:
                    case HistoryItemElement.p1:
                        long ticks;
                        if (long.TryParse(child.Value, out ticks))
                        {
                            // new DateTime throws ArgumentOutOfRangeException for ticks outside
                            // its range. For example, -1 parses as a long but fails here, and the
                            // failure is reported through TCY.J instead of escaping.
                            try
                            {
                                DateTime value = new DateTime(ticks);
                                this.Timestamp = value;
                            }
                            catch
                            {
                                TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336368), CUJ.J(336372) != 0);
                            }
                        }
                        else
                        {
                            TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336376), CUJ.J(336380) != 0);
                        }

                        break;

                    case HistoryItemElement.Version:
                    case HistoryItemElement.p2:
                        this.Version = child.Value;
                        break;

                    case HistoryItemElement.Modification:
                    case HistoryItemElement.p3:
                        HistoryClassification modification;
                        // Numeric text also parses, even to values HistoryClassification does not
                        // define.
                        if (Enum.TryParse(child.Value, out modification))
                        {
                            this.Modification = modification;
                        }
                        else
                        {
                            TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336384), CUJ.J(336388) != 0);
                        }

                        break;

                    // v and Comment have no case, so a Comment element is never restored and only
                    // draws this warning.
                    default:
                        EZQ.J(node.Name.LocalName, dataType.ToString(), (WarningType)CUJ.J(336392));
                        break;
                }
            }

            return true;
        }
    }
}
