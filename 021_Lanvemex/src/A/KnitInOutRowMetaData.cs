/*
 * Stores a row's knit-out and knit-in info arrays, along with enum-keyed custom metadata, in the
 * base metadata store, and maps them to XML. Save reads the row metadata version from the schema.
 * Version 0 writes nothing. Version 1 writes each non-empty array as an attribute and custom
 * metadata as a child element, then stamps the version. Load reverses this when the node carries a
 * version of 1. Unparsable arrays and unexpected keys are recorded as errors or warnings rather
 * than failures.
 */
using A;
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Vision;

namespace A
{
    /// <summary>
    /// Every value lives in the base store under a private Keys member, so the properties, Save and
    /// Load all reach it through HasMetaData, GetMetaData and SetMetaData.
    /// </summary>
    internal sealed class KnitInOutRowMetaData : Lanvemex.Vision.Data.PatternData.MetaData, IRowMetaData, IMetaData, IDataContract, ILanvemexCloneable<IRowMetaData>
    {
        // Methods
        public KnitInOutRowMetaData()
        {
        }

        public IRowMetaData LanvemexClone()
        {
            // Copies the stored values into a new instance through the base CopyMetaDataTo.
            var clone = new KnitInOutRowMetaData();
            this.CopyMetaDataTo(clone);
            return clone;
        }


        // Properties
        public KnitInAndOutInfo[] KnitOutInfos
        {
            // Returns null rather than an empty array when the key is absent, which is why Save
            // checks HasMetaData before reading Length.
            get => this.HasMetaData(Keys.t2) ? this.GetMetaData<KnitInAndOutInfo[]>(Keys.t2) : null;
            set => this.SetMetaData<KnitInAndOutInfo[]>(Keys.t2, value, true);
        }

        public KnitInAndOutInfo[] KnitInInfos
        {
            get => this.HasMetaData(Keys.t3) ? this.GetMetaData<KnitInAndOutInfo[]>(Keys.t3) : null;
            set => this.SetMetaData<KnitInAndOutInfo[]>(Keys.t3, value, true);
        }


        // Methods
        public void SetCustomMetaData(Enum key, CustomMetaData value)
        {
            // Keys are stored by their member name, so members with the same name in two different
            // enum types share one slot.
            base.SetCustomMetaData(key.ToString(), value);
        }

        public CustomMetaData GetCustomMetaData(Enum key)
        {
            return base.GetCustomMetaData(key.ToString());
        }

        public bool RemoveCustomMetaData(Enum key)
        {
            return base.RemoveCustomMetaData(key.ToString());
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema chooses the output format, and any value other than 0 or 1 throws below.
            var version = schema.GetVersion(UOV.RowMetaData);

            switch (version)
            {
                // Nothing is written, so the result depends only on what targetNode already held.
                case 0:
                    break;

                case 1:
                    bool changed = false;

                    if (this.HasMetaData(Keys.t2))
                    {
                        // Empty arrays are skipped, so after a round trip they come back as absent
                        // and the getter returns null.
                        if (this.KnitOutInfos.Length > 0)
                        {
                            // Written with ',' as the separator, the same separator Load hands to
                            // ArrayExtension.TryParse.
                            targetNode.SetAttributeValue(Keys.t2.ToString(), this.KnitOutInfos.ToString(','));
                            changed = true;
                        }
                    }

                    if (this.HasMetaData(Keys.t3))
                    {
                        if (this.KnitInInfos.Length > 0)
                        {
                            targetNode.SetAttributeValue(Keys.t3.ToString(), this.KnitInInfos.ToString(','));
                            changed = true;
                        }
                    }

                    if (this.HasCustomMetaData)
                    {
                        targetNode.Add(this.SerializeCustomMetaData(schema, new XElement(Keys.t4.ToString())));
                        changed = true;
                    }

                    // The version attribute is added only when something was written, so a node
                    // carrying none of this data has no v.
                    if (changed)
                        targetNode.SetAttributeValue(Keys.v.ToString(), version);

                    break;

                default:
                    throw new NotSupportedException(string.Format("{0}.Save failed because the version number {1} is not handled", this.GetType().Name, version));
            }

            // Returns null for a node with no attributes or children, so callers can leave it out.
            return (targetNode.HasAttributes || targetNode.HasElements) ? targetNode : null;
        }

        public override bool Load(XElement node)
        {
            // An empty node loads as success with nothing changed.
            if (node.HasElements || node.Attributes().Count() > 0)
            {
                var version = node.ReadVersion(Keys.v.ToString());

                // A node without a version attribute is accepted but none of its content is read.
                if (version == null)
                    return true;

                if (version == 1)
                {
                    foreach (var attribute in node.Attributes())
                    {
                        Keys key;

                        // Matching is case-sensitive, and attributes whose names are not Keys
                        // members are skipped silently.
                        if (Enum.TryParse(attribute.Name.LocalName, false, out key))
                        {
                            switch (key)
                            {
                                // The version was already read above.
                                case Keys.v:
                                    break;
                                case Keys.t2:
                                    if (!string.IsNullOrEmpty(attribute.Value))
                                    {
                                        KnitInAndOutInfo[] knitOutInfos = null;
                                        if (ArrayExtension.TryParse(attribute.Value, ',', out knitOutInfos))
                                        {
                                            this.KnitOutInfos = knitOutInfos;
                                            // This break leaves the switch, skipping the AddError
                                            // call below.
                                            break;
                                        }

                                        // A parse failure is recorded but loading continues, and
                                        // the method still returns true.
                                        node.Name.LocalName.AddError(key, ErrorType.FailedOperation, false);
                                    }

                                    break;

                                case Keys.t3:
                                    if (!string.IsNullOrEmpty(attribute.Value))
                                    {
                                        KnitInAndOutInfo[] knitInInfos = null;
                                        if (ArrayExtension.TryParse(attribute.Value, ',', out knitInInfos))
                                        {
                                            this.KnitInInfos = knitInInfos;
                                            break;
                                        }

                                        node.Name.LocalName.AddError(key, ErrorType.FailedOperation, false);
                                    }
                                    break;

                                default:
                                    // Only t4 or a later Keys member lands here, since t4 is
                                    // expected as a child element, not an attribute.
                                    node.Name.LocalName.AddWarning(attribute.Name.LocalName, WarningType.Import);
                                    break;
                            }
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        Keys key;
                        // Name.ToString() includes any namespace as "{ns}name", so a namespaced
                        // element will not match a key.
                        if (Enum.TryParse(element.Name.ToString(), false, out key))
                        {
                            if (key == Keys.t4)
                            {
                                // This is the only path that returns false, and attributes applied
                                // earlier stay set.
                                if (!this.DeSerializeCustomMetaData(element))
                                    return false;
                            }
                            else
                            {
                                node.Name.LocalName.AddWarning(key, WarningType.Import);
                            }
                        }
                    }
                }
                else
                {
                    // Versions other than 1 are recorded as an error, yet Load still returns true.
                    node.Name.LocalName.AddError("version", ErrorType.FailedOperation, false);
                }
            }
            return true;
        }

        // Nested Types
        private enum Keys
        {
            /// <summary>
            /// Member names are the XML attribute and element names, so renaming one changes the
            /// stored format.
            /// </summary>
            t2,
            t3,
            t4,
            v
        }
    }
}
