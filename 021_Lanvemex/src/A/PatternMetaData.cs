/*
 * Holds a pattern's descriptive metadata (name, paths, order number, fabric and recolor settings,
 * window layout, thumbnail flag) plus a list of modification history entries, and moves it all to
 * and from XML. Most properties read and write values through the ZA overloads, keyed by
 * MetaDataElement. The history list is a private field kept apart from those keyed values, and
 * Save, Load and LanvemexClone handle it by hand. Save writes a fixed set of elements and then the
 * history, calling PatternModificationHistoryItem.Save on each entry. Load clears the history,
 * maps each child element name to MetaDataElement, and routes it to a property setter or to a new
 * history item.
 */
namespace A
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Imaging;
    using System.Xml.Linq;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using Lanvemex.Components.Data.PatternData.Pattern;

    internal sealed class PatternMetaData : Lanvemex.Vision.Data.PatternData.MetaData, IPatternMetaData, IMetaData, IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Pattern.IPatternMetaData>
    {
        /// <summary>
        /// Backing field for Presenter. Save does not write it, Load does not read it, and
        /// LanvemexClone does not carry it over, so a clone starts with null here.
        /// </summary>
        private IPatternData presenter;
        /// <summary>
        /// History entries in the order they were added or loaded. Index 0 supplies Author.
        /// </summary>
        private List<PatternModificationHistoryItem> modificationHistory = new List<PatternModificationHistoryItem>();

        public PatternMetaData()
        {
        }

        public IPatternMetaData LanvemexClone()
        {
            PatternMetaData clone = new PatternMetaData();

            // UC is given the new clone before the clone's history list is built.
            UC(clone);

            // The clone gets a fresh list, so a later addition to either object's history never
            // shows up in the other.
            clone.modificationHistory = new List<PatternModificationHistoryItem>();

            foreach (PatternModificationHistoryItem historyItem in this.modificationHistory)
            {
                // Each entry goes through IHM.J and the result is cast back to the concrete type.
                // A result of any other type makes the cast throw InvalidCastException.
                clone.modificationHistory.Add((PatternModificationHistoryItem)(object)IHM.J(historyItem));
            }

            return clone;
        }

        internal IPatternData Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }

        /// <summary>
        /// Member names are the XML element names: Save writes them with ToString, and Load parses
        /// child names back with Enum.TryParse, which is case-sensitive. Values count up from 0 in
        /// declaration order, and Save picks elements by casting numbers to this type. Renaming or
        /// reordering members therefore changes the file format.
        /// </summary>
        private enum MetaDataElement
        {
            m0 = 0,
            Name,
            m1,
            m2,
            m3,
            OriginalFilePath,
            m4,
            OrderNumber,
            m5,
            PatternModificationHistoryItem,
            m6,
            Type,
            m7,
            IsDesignMode,
            m8,
            DocumentWindows,
            m9,
            Description,
            n0,
            DocumentWindowsLayout,
            n1,
            CustomThumbnail,
            n2,
            RecolorSecureYarnInsertion,
            n3,
            RecolorFancyMode,
            n4,
            TechnicalProcessingWorkflow,
            n5,
            TechnicalProcessingWorkflowCurrentPUName,
            v,
            Comment
        }

        public string Name
        {
            // An unset name reads as an empty string, so this path never returns null.
            get { return this.ZA(MetaDataElement.Name) ? this.ZA<string>(MetaDataElement.Name) : string.Empty; }
            set
            {
                if (this.ZA(MetaDataElement.Name))
                {
                    // The YVY.J comparison only runs once a name is stored. When it returns true
                    // for the stored and incoming values, the setter returns without writing.
                    if (YVY.J(this.ZA<string>(MetaDataElement.Name), value))
                    {
                        return;
                    }
                }

                this.ZA<string>(MetaDataElement.Name, value, CUJ.J(335732) != 0, HUJ.J(16999));
            }
        }

        public string FilePath
        {
            // FilePath is kept under the m5 key, but Load routes an m5 element to the history
            // instead. Load therefore never sets this value.
            get { return this.ZA(MetaDataElement.m5) ? this.ZA<string>(MetaDataElement.m5) : string.Empty; }
            set { this.ZA<string>(MetaDataElement.m5, value, CUJ.J(335748) != 0, HUJ.J(17042)); }
        }

        public string LoadedSchemaVersion
        {
            // Stored under the TechnicalProcessingWorkflow key, which Load skips without a
            // warning, so Load never sets this value.
            get { return this.ZA(MetaDataElement.TechnicalProcessingWorkflow) ? this.ZA<string>(MetaDataElement.TechnicalProcessingWorkflow) : string.Empty; }
            set { this.ZA<string>(MetaDataElement.TechnicalProcessingWorkflow, value, CUJ.J(335764) != 0, HUJ.J(188470)); }
        }

        public string OriginalFilePath
        {
            get { return this.ZA(MetaDataElement.OriginalFilePath) ? this.ZA<string>(MetaDataElement.OriginalFilePath) : string.Empty; }
            set { this.ZA<string>(MetaDataElement.OriginalFilePath, value, CUJ.J(335780) != 0, HUJ.J(188509)); }
        }

        public bool IsDesignMode
        {
            get { return this.ZA(MetaDataElement.IsDesignMode) ? this.ZA<bool>(MetaDataElement.IsDesignMode) : CUJ.J(335792) != 0; }
            set { this.ZA<bool>(MetaDataElement.IsDesignMode, value, CUJ.J(335800) != 0, HUJ.J(188542)); }
        }

        public string OrderNumber
        {
            get { return this.ZA(MetaDataElement.OrderNumber) ? this.ZA<string>(MetaDataElement.OrderNumber) : string.Empty; }
            set { this.ZA<string>(MetaDataElement.OrderNumber, value, CUJ.J(335816) != 0, HUJ.J(188567)); }
        }

        public string Description
        {
            get { return this.ZA(MetaDataElement.Description) ? this.ZA<string>(MetaDataElement.Description) : string.Empty; }
            set { this.ZA<string>(MetaDataElement.Description, value, CUJ.J(335832) != 0, HUJ.J(17019)); }
        }

        public FabricType FabricType
        {
            // FabricType lives under the m6 key. Load reaches it from both m6 and Type elements.
            get { return this.ZA(MetaDataElement.m6) ? this.ZA<FabricType>(MetaDataElement.m6) : (FabricType)CUJ.J(335840); }
            set { this.ZA<FabricType>(MetaDataElement.m6, value, CUJ.J(335852) != 0, HUJ.J(183576)); }
        }

        public string DocumentWindows
        {
            get { return this.ZA(MetaDataElement.m8) ? this.ZA<string>(MetaDataElement.m8) : string.Empty; }
            set { this.ZA<string>(MetaDataElement.m8, value, CUJ.J(335868) != 0, HUJ.J(188590)); }
        }

        #pragma warning disable CA1819 // Properties should not return arrays
        public string[] DocumentWindowsLayout
        {
            // A missing layout reads as a new, empty array on every call rather than null.
            get { return this.ZA(MetaDataElement.DocumentWindowsLayout) ? this.ZA<string[]>(MetaDataElement.DocumentWindowsLayout) : new string[0]; }
            set { this.ZA<string[]>(MetaDataElement.DocumentWindowsLayout, value, CUJ.J(335888) != 0, HUJ.J(188621)); }
        }
        #pragma warning restore CA1819

        public bool IsCustomPatternThumbnail
        {
            // Read-only. The flag behind it is written by the PatternThumbnail setter and by Load.
            get { return this.ZA(MetaDataElement.CustomThumbnail) ? this.ZA<bool>(MetaDataElement.CustomThumbnail) : CUJ.J(335900) != 0; }
        }

        public BitmapSource PatternThumbnail
        {
            get
            {
                // BOQ.WH(this) decides between decoding an image from a stream and building one
                // through PWM.J. Each read creates a new image object; nothing is cached on this
                // instance.
                if (BOQ.WH(this))
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    // The same POJ.J(FUQ.WH(UHM.J(this)), HUJ.J(188151)) argument appears here and
                    // in both setter branches, so all three must change together.
                    bitmapImage.StreamSource = HEX.J(OHM.J(POJ.J(FUQ.WH(UHM.J(this)), HUJ.J(188151))));
                    bitmapImage.CreateOptions = BitmapCreateOptions.None;
                    bitmapImage.CacheOption = BitmapCacheOption.Default;
                    // The settings only take effect at EndInit, which is why they sit between
                    // BeginInit and EndInit.
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
                else
                {
                    // Fallback image from PWM.J, built with a fixed Dimension rather than one
                    // taken from the pattern.
                    return PWM.J(GHM.J(UHM.J(this)), new Dimension<int>(CUJ.J(335912), CUJ.J(335916)), CUJ.J(335920) != 0);
                }
            }

            set
            {
                // In both branches the CustomThumbnail flag is written first. A non-null image is
                // then handed to UOQ.J; null writes the flag with its own constant and then calls
                // UFQ.J.
                if (value != null)
                {
                    this.ZA<bool>(MetaDataElement.CustomThumbnail, CUJ.J(335928) != 0, CUJ.J(335932) != 0, HUJ.J(188664));
                    UOQ.J(value, POJ.J(FUQ.WH(UHM.J(this)), HUJ.J(188151)));
                }
                else
                {
                    this.ZA<bool>(MetaDataElement.CustomThumbnail, CUJ.J(335940) != 0, CUJ.J(335944) != 0, HUJ.J(188664));
                    UFQ.J(POJ.J(FUQ.WH(UHM.J(this)), HUJ.J(188151)));
                }
            }
        }

        public bool IsRecolorSecureYarnInsertion
        {
            get { return this.ZA(MetaDataElement.RecolorSecureYarnInsertion) ? this.ZA<bool>(MetaDataElement.RecolorSecureYarnInsertion) : CUJ.J(335956) != 0; }
            set { this.ZA<bool>(MetaDataElement.RecolorSecureYarnInsertion, value, CUJ.J(335964) != 0, HUJ.J(188697)); }
        }

        public FancyStitchMode RecolorFancyMode
        {
            get { return this.ZA(MetaDataElement.RecolorFancyMode) ? this.ZA<FancyStitchMode>(MetaDataElement.RecolorFancyMode) : (FancyStitchMode)CUJ.J(335972); }
            set { this.ZA<FancyStitchMode>(MetaDataElement.RecolorFancyMode, value, CUJ.J(335984) != 0, HUJ.J(188754)); }
        }

        /// <summary>
        /// The pattern's author: the processor of its first history entry (the one its creation
        /// adds); empty without history.
        /// </summary>
        public string Author
        {
            get { return this.modificationHistory.Count > 0 ? this.modificationHistory[0].Processor : string.Empty; }
        }

        /// <summary>
        /// The pattern's comment, kept as set.
        /// </summary>
        public string Comment
        {
            // Load has no case for Comment, so a Comment element read back only draws the default
            // warning and this value stays as it was.
            get { return this.HasMetaData(MetaDataElement.Comment) ? this.GetMetaData<string>(MetaDataElement.Comment) : string.Empty; }
            set { this.SetMetaData<string>(MetaDataElement.Comment, value, true, nameof(Comment)); }
        }

        public IPatternModificationHistoryItem[] ModificationHistory
        {
            // Each read returns a new array, so callers cannot add to or reorder the history
            // through it. The entries in it are the same objects the list holds.
            get { return this.modificationHistory.Cast<IPatternModificationHistoryItem>().ToArray(); }
        }

        /// <summary>
        /// The cast means only PatternModificationHistoryItem instances are accepted. Any other
        /// implementation throws InvalidCastException, and null is added as is.
        /// </summary>
        public void ZA(IPatternModificationHistoryItem a)
        {
            this.modificationHistory.Add((PatternModificationHistoryItem)a);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // ZZQ.J gives the schema version for this data. One value means nothing is written and
            // null is returned.
            int schemaVersion = ZZQ.J(schema, (UOV)CUJ.J(335988));
            if (schemaVersion == CUJ.J(335992))
            {
                return null;
            }

            // The version reaches EIA.J before it is checked, so any version other than the two
            // handled values goes through EIA.J and then throws.
            EIA.J(targetNode, (MetaDataElement)CUJ.J(335996), schemaVersion);
            if (schemaVersion != CUJ.J(336000))
            {
                throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), schemaVersion));
            }

            // Ten fixed elements are written in this order. Each is chosen by casting a number to
            // MetaDataElement and passed to acxe, and acxe's result is added to the node.
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336004)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336008)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336012)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336016)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336020)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336024)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336028)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336032)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336036)));
            targetNode.Add(this.acxe((MetaDataElement)CUJ.J(336040)));
            // Written only when the check on this key passes. Three entries of the layout array
            // are joined with the HUJ.J(188787) separator into one text value, which Load later
            // splits on a single character.
            if (this.ZA((MetaDataElement)CUJ.J(336044)))
            {
                XElement xLayout = new XElement(((MetaDataElement)CUJ.J(336048)).ToString());
                string[] layout = this.DocumentWindowsLayout;
                xLayout.Add(string.Concat(new string[] { layout[CUJ.J(336060)], HUJ.J(188787), layout[CUJ.J(336072)], HUJ.J(188787), layout[CUJ.J(336084)] }));
                targetNode.Add(xLayout);
            }

            // Below the CUJ.J(336088) threshold every entry is written in order. Otherwise one
            // entry picked by a fixed index is written, followed by entries counted back from the
            // end, so the number saved stops growing with the history.
            int count = this.modificationHistory.Count;
            if (count < CUJ.J(336088))
            {
                foreach (PatternModificationHistoryItem patternModificationHistoryItem in this.modificationHistory)
                {
                    // If an entry's Save returns null, XContainer.Add ignores it and that entry is
                    // simply left out of the output.
                    targetNode.Add(patternModificationHistoryItem.Save(schema, new XElement(((MetaDataElement)CUJ.J(336092)).ToString())));
                }
            }
            else
            {
                targetNode.Add(this.modificationHistory[CUJ.J(336096)].Save(schema, new XElement(((MetaDataElement)CUJ.J(336100)).ToString())));

                // The loop bounds are constants, so the loop runs the same number of times for any
                // history at or above the threshold. count - index picks each position relative to
                // the end of the list.
                for (int index = CUJ.J(336104); index > CUJ.J(336116); index -= CUJ.J(336112))
                {
                    targetNode.Add(this.modificationHistory[count - index].Save(schema, new XElement(((MetaDataElement)CUJ.J(336108)).ToString())));
                }
            }

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            // The history is cleared first so that repeated loads replace it rather than append to
            // it. Keyed values are not reset, so any element missing from the XML keeps its
            // earlier value.
            this.modificationHistory.Clear();

            int? schemaVersion = EIA.J(node, (MetaDataElement)CUJ.J(336120));
            // Only one schema version is parsed. A missing or different version skips every child,
            // is reported through TCY.J, and still ends in a return of true.
            if (schemaVersion != null && schemaVersion.Value == CUJ.J(336124))
            {
                foreach (XElement child in node.Elements())
                {
                    MetaDataElement dataType;
                    // Names match MetaDataElement case-sensitively, so a child named Name with
                    // text Scarf sets Name to Scarf, but a child named name does not match. An
                    // unmatched name draws an EZQ.J warning that names the child, and the child is
                    // skipped.
                    if (Enum.TryParse<MetaDataElement>(child.Name.LocalName, out dataType))
                    {
                        switch (dataType)
                        {
                            // These four workflow elements are dropped silently, unlike the
                            // default branch, which warns.
                            case MetaDataElement.n4:
                            case MetaDataElement.TechnicalProcessingWorkflow:
                            case MetaDataElement.n5:
                            case MetaDataElement.TechnicalProcessingWorkflowCurrentPUName:
                                break;

                            // Each setting can be reached from two element names, and both lead to
                            // the same setter. For example, m0 and Name both set Name, and the
                            // YVY.J check in its setter still applies.
                            case MetaDataElement.m0:
                            case MetaDataElement.Name:
                                this.Name = child.Value;
                                break;

                            case MetaDataElement.m3:
                            case MetaDataElement.OriginalFilePath:
                                this.OriginalFilePath = child.Value;
                                break;

                            case MetaDataElement.m7:
                            case MetaDataElement.IsDesignMode:
                                bool valueBool;
                                // bool.TryParse accepts true or false in any letter case. Any
                                // other text is reported through TCY.J, and the property keeps its
                                // earlier value.
                                if (bool.TryParse(child.Value, out valueBool))
                                {
                                    this.IsDesignMode = valueBool;
                                }
                                else
                                {
                                    TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336132), CUJ.J(336136) != 0);
                                }

                                break;

                            case MetaDataElement.m4:
                            case MetaDataElement.OrderNumber:
                                this.OrderNumber = child.Value;
                                break;

                            case MetaDataElement.m9:
                            case MetaDataElement.Description:
                                this.Description = child.Value;
                                break;

                            // Each history element loads into a new item. If that item's Load
                            // fails, this Load returns false at once, leaving the entries and
                            // values read so far in place.
                            case MetaDataElement.m5:
                            case MetaDataElement.PatternModificationHistoryItem:
                                PatternModificationHistoryItem patternModificationHistoryItem = new PatternModificationHistoryItem();
                                if (!patternModificationHistoryItem.Load(child))
                                {
                                    return false;
                                }

                                this.modificationHistory.Add(patternModificationHistoryItem);

                                break;

                            case MetaDataElement.m6:
                            case MetaDataElement.Type:
                                FabricType type;
                                // Enum.TryParse also accepts numeric text, so 7 parses even when
                                // no FabricType member has that value. Only non-numeric unknown
                                // text reaches the report.
                                if (Enum.TryParse<FabricType>(child.Value, out type))
                                {
                                    this.FabricType = type;
                                }
                                else
                                {
                                    TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336144), CUJ.J(336148) != 0);
                                }

                                break;

                            case MetaDataElement.n1:
                            case MetaDataElement.CustomThumbnail:
                                bool thumbnail;
                                if (bool.TryParse(child.Value, out thumbnail))
                                {
                                    // Written straight to the CustomThumbnail key, because
                                    // IsCustomPatternThumbnail has no setter and the
                                    // PatternThumbnail setter would also call UOQ.J or UFQ.J.
                                    this.ZA<bool>(MetaDataElement.CustomThumbnail, thumbnail, true, HUJ.J(188790));
                                }
                                else
                                {
                                    TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336160), CUJ.J(336164) != 0);
                                }

                                break;

                            case MetaDataElement.n2:
                            case MetaDataElement.RecolorSecureYarnInsertion:
                                bool recolorSecureYarnInsertion;
                                if (bool.TryParse(child.Value, out recolorSecureYarnInsertion))
                                {
                                    // Written through the key directly rather than the
                                    // IsRecolorSecureYarnInsertion setter.
                                    this.ZA<bool>(MetaDataElement.RecolorSecureYarnInsertion, recolorSecureYarnInsertion, CUJ.J(336172) != 0, HUJ.J(188790));
                                }
                                else
                                {
                                    TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336176), CUJ.J(336180) != 0);
                                }

                                break;

                            case MetaDataElement.n3:
                            case MetaDataElement.RecolorFancyMode:
                                FancyStitchMode fancyStitchMode;
                                // Numeric text parses here too, including values that are not
                                // defined in FancyStitchMode.
                                if (Enum.TryParse<FancyStitchMode>(child.Value, out fancyStitchMode))
                                {
                                    this.ZA<FancyStitchMode>(MetaDataElement.RecolorFancyMode, fancyStitchMode, true, HUJ.J(188790));
                                }
                                else
                                {
                                    TCY.J(node.Name.LocalName, dataType.ToString(), (ErrorType)CUJ.J(336192), CUJ.J(336196) != 0);
                                }

                                break;

                            case MetaDataElement.m8:
                            case MetaDataElement.DocumentWindows:
                                this.DocumentWindows = child.Value;
                                break;

                            case MetaDataElement.n0:
                            case MetaDataElement.DocumentWindowsLayout:
                                // Split keeps empty entries, so text containing two separators
                                // gives three entries and a trailing separator gives an empty last
                                // one. Save later reads three entries by fixed index from this
                                // array.
                                this.DocumentWindowsLayout = child.Value.Split(new char[] { (char)CUJ.J(336208) });
                                break;

                            // Known names without a case here (m1, m2, v and Comment) draw a
                            // warning through EZQ.J and are otherwise skipped.
                            default:
                                EZQ.J(node.Name.LocalName, dataType.ToString(), (WarningType)CUJ.J(336212));
                                break;
                        }
                    }
                    else
                    {
                        EZQ.J(node.Name.LocalName, child.Name.LocalName, (WarningType)CUJ.J(336128));
                    }
                }
            }
            else
            {
                // A missing or unsupported version is only reported. Load still returns true, so
                // callers cannot tell this case from a successful load by the return value.
                TCY.J(node.Name.LocalName, HUJ.J(305), (ErrorType)CUJ.J(336216), CUJ.J(336220) != 0);
            }

            return true;
        }
    }
}
