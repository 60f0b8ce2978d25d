/*
 * Stores a pattern element's values (name, path, ids, keys, thumbnail, color, flags, window layout
 * and source details) in the keyed store of the base MetaData class, and keeps a list of
 * modification history items in this class. Each property reads through HasMetaData/GetMetaData
 * under one MetaDataKey and falls back to a default when the key is absent, and writes through
 * SetMetaData. Save writes the stored values as child elements of an XML node named after the enum
 * members. Load reads those elements back through the same property setters and reports bad or
 * unknown entries to FileReport. LanvemexClone copies both the stored values and the history.
 */
using System;
using A;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Data
{
    using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;

    /// <summary>
    /// Only the history list and the auto-properties at the end live in fields of this class. Every
    /// other property keeps its value in the base store under a MetaDataKey, so a value counts as
    /// "set" only once SetMetaData has been called for its key.
    /// </summary>
    internal sealed class PatternElementMetaData : PatternData.MetaData, IPatternElementMetaData, IMetaData, IDataContract, ILanvemexCloneable<IPatternElementMetaData>
    {
        /// <summary>
        /// The member names do two jobs. They are the store keys, and through ToString they are
        /// also the XML element and attribute names that Save writes and Load parses with
        /// Enum.TryParse. Renaming a member therefore changes the file format, and older files can
        /// no longer be read.
        /// </summary>
        private enum MetaDataKey
        {
            /// <summary>
            /// Save writes v as the version attribute, not as an element. Save and Load use n4 only
            /// as the element name for history items, so no property reads or writes it.
            /// </summary>
            m0, m1, m2, m3, m4, m5, m6, m7, m8, m9, n0, n1, n2, n3, n4, n5, n6, n7, n8, n9, k0, k1, v
        }

        /// <summary>
        /// Each history item appears in Save output as one n4 element. Load appends to this list
        /// without clearing it first, so loading into an instance that already has history adds to
        /// that history.
        /// </summary>
        private List<PatternElementModificationHistoryItem> history = new List<PatternElementModificationHistoryItem>();

        public PatternElementMetaData()
        {
        }

        /// <summary>
        /// Values held by the base are copied by CopyMetaDataTo. The history list is rebuilt from cloned
        /// items, so changing the clone's history does not touch this instance.
        /// </summary>
        public IPatternElementMetaData LanvemexClone()
        {
            PatternElementMetaData clone = new PatternElementMetaData();
            CopyMetaDataTo(clone);
            clone.history = new List<PatternElementModificationHistoryItem>();
            foreach (PatternElementModificationHistoryItem item in history)
            {
                // The item's LanvemexClone result is cast back to the concrete type, because the
                // list holds PatternElementModificationHistoryItem and not the interface.
                clone.history.Add((PatternElementModificationHistoryItem)item.LanvemexClone());
            }
            return clone;
        }

        public string Name
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m0))
                {
                    return string.Empty;
                }
                return GetMetaData<string>(MetaDataKey.m0);
            }
            set
            {
                // When the key is already set to equal text, the setter returns without calling
                // SetMetaData, so assigning the same name again leaves the store untouched. A
                // first assignment always goes through, even when the text is empty.
                if (HasMetaData(MetaDataKey.m0) && string.Equals(GetMetaData<string>(MetaDataKey.m0), value))
                {
                    return;
                }
                SetMetaData<string>(MetaDataKey.m0, value, true, HUJ.J(16999));
            }
        }

        public string FilePath
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m1))
                {
                    return string.Empty;
                }
                return GetMetaData<string>(MetaDataKey.m1);
            }
            set
            {
                // Save never writes an m1 element, so the file path does not survive a Save/Load
                // round trip through this class.
                SetMetaData<string>(MetaDataKey.m1, value, true, HUJ.J(17042));
            }
        }

        public Guid Id
        {
            get
            {
                if (!HasMetaData(MetaDataKey.n5))
                {
                    return Guid.Empty;
                }
                return GetMetaData<Guid>(MetaDataKey.n5);
            }
            set
            {
                SetMetaData<Guid>(MetaDataKey.n5, value, true, HUJ.J(59471));
            }
        }

        public Key16 Key
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m7))
                {
                    return default(Key16);
                }
                return GetMetaData<Key16>(MetaDataKey.m7);
            }
            set
            {
                SetMetaData<Key16>(MetaDataKey.m7, value, true, HUJ.J(57850));
            }
        }

        public FabricType FabricType
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m5))
                {
                    return default(FabricType);
                }
                return GetMetaData<FabricType>(MetaDataKey.m5);
            }
            set
            {
                SetMetaData<FabricType>(MetaDataKey.m5, value, true, HUJ.J(183576));
            }
        }

        /// <summary>
        /// The stored array is returned as it is, with no copy made. A null is returned only when
        /// the key was never set.
        /// </summary>
        public byte[] Thumbnail
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m8))
                {
                    return null;
                }
                return GetMetaData<byte[]>(MetaDataKey.m8);
            }
            set
            {
                SetMetaData<byte[]>(MetaDataKey.m8, value, true, HUJ.J(184427));
            }
        }

        public BitmapSource ThumbnailImage
        {
            get
            {
                // The image is decoded again on every get, so each call returns a new BitmapSource
                // from the first frame of the stored bytes.
                byte[] data = Thumbnail;
                if (data != null)
                {
                    // BitmapCacheOption.OnLoad reads the whole stream while the decoder is being
                    // created, so the MemoryStream is not needed after this call returns. Bytes
                    // that are not a recognised image make BitmapDecoder.Create throw instead of
                    // returning null.
                    return BitmapDecoder.Create(new MemoryStream(data), BitmapCreateOptions.None, BitmapCacheOption.OnLoad).Frames[0];
                }
                return null;
            }
        }

        public bool IsThumbnailFixed
        {
            get
            {
                if (HasMetaData(MetaDataKey.m9))
                {
                    return GetMetaData<bool>(MetaDataKey.m9);
                }
                return false;
            }
            set
            {
                SetMetaData<bool>(MetaDataKey.m9, value, true, HUJ.J(17110));
            }
        }

        public DataColor Color
        {
            get
            {
                if (!HasMetaData(MetaDataKey.n7))
                {
                    return null;
                }
                // The color is kept as text and parsed again on every get, so each read returns a
                // new DataColor built from the stored string.
                return DataColor.Parse(GetMetaData<string>(MetaDataKey.n7));
            }
            set
            {
                // The value is stored as its ToString text, so a null value throws here and cannot
                // be used to clear the color. The text must be readable again by DataColor.Parse,
                // or the getter and Load will fail on it.
                SetMetaData<string>(MetaDataKey.n7, value.ToString(), true, HUJ.J(17008));
            }
        }

        public bool IsFirmware
        {
            get
            {
                if (HasMetaData(MetaDataKey.n0))
                {
                    return GetMetaData<bool>(MetaDataKey.n0);
                }
                return false;
            }
            set
            {
                SetMetaData<bool>(MetaDataKey.n0, value, true, HUJ.J(17072));
            }
        }

        public bool IsFromDb
        {
            get
            {
                if (HasMetaData(MetaDataKey.n8))
                {
                    return GetMetaData<bool>(MetaDataKey.n8);
                }
                return false;
            }
            set
            {
                // Save writes no n8 element, so IsFromDb goes back to false after a Save/Load
                // round trip.
                SetMetaData<bool>(MetaDataKey.n8, value, true, HUJ.J(17093));
            }
        }

        public bool IsUsed
        {
            get
            {
                if (HasMetaData(MetaDataKey.n6))
                {
                    return GetMetaData<bool>(MetaDataKey.n6);
                }
                return false;
            }
            set
            {
                SetMetaData<bool>(MetaDataKey.n6, value, true, HUJ.J(17143));
            }
        }

        public bool IsRepetition
        {
            get
            {
                if (HasMetaData(MetaDataKey.k0))
                {
                    return GetMetaData<bool>(MetaDataKey.k0);
                }
                return false;
            }
            set
            {
                SetMetaData<bool>(MetaDataKey.k0, value, true, HUJ.J(189896));
            }
        }

        public IPatternElementModificationHistoryItem[] ModificationHistory
        {
            get
            {
                // A new array is built on every get. Changing that array does not change the
                // history, but the items in it are the same instances the list holds.
                return Enumerable.ToArray<IPatternElementModificationHistoryItem>(Enumerable.Cast<IPatternElementModificationHistoryItem>(history));
            }
        }

        public void AddModificationHistoryItem(IPatternElementModificationHistoryItem item)
        {
            // The item must be a PatternElementModificationHistoryItem. Any other implementation
            // of the interface throws InvalidCastException here, before anything is added.
            history.Add((PatternElementModificationHistoryItem)item);
        }

        public string Description
        {
            get
            {
                if (!HasMetaData(MetaDataKey.n1))
                {
                    return string.Empty;
                }
                return GetMetaData<string>(MetaDataKey.n1);
            }
            set
            {
                // This uses the same equality check as the Name setter, so assigning unchanged
                // text makes no SetMetaData call.
                if (HasMetaData(MetaDataKey.n1) && string.Equals(GetMetaData<string>(MetaDataKey.n1), value))
                {
                    return;
                }
                SetMetaData<string>(MetaDataKey.n1, value, true, HUJ.J(17019));
            }
        }

        public string DocumentWindows
        {
            get
            {
                if (!HasMetaData(MetaDataKey.n2))
                {
                    return string.Empty;
                }
                return GetMetaData<string>(MetaDataKey.n2);
            }
            set
            {
                SetMetaData<string>(MetaDataKey.n2, value, true, HUJ.J(188590));
            }
        }

        public string[] DocumentWindowsLayout
        {
            get
            {
                if (!HasMetaData(MetaDataKey.n3))
                {
                    // When nothing is stored, the getter returns three null entries, one for each
                    // slot Save joins. Save checks HasMetaData first, so this default is never
                    // written to the file.
                    return new string[3];
                }
                return GetMetaData<string[]>(MetaDataKey.n3);
            }
            set
            {
                // Save indexes slots 0, 1 and 2 of the stored array, so any array stored here must
                // have at least three entries, or Save throws IndexOutOfRangeException.
                SetMetaData<string[]>(MetaDataKey.n3, value, true, HUJ.J(188621));
            }
        }

        public string LoadedSchemaVersion
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m2))
                {
                    return string.Empty;
                }
                return GetMetaData<string>(MetaDataKey.m2);
            }
            set
            {
                // Save writes no m2 element. Load skips m2 at the warning step, so this value is
                // never read from or written to the node by this class.
                SetMetaData<string>(MetaDataKey.m2, value, true, HUJ.J(188470));
            }
        }

        public PatternElementSource Source
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m3))
                {
                    return default(PatternElementSource);
                }
                return GetMetaData<PatternElementSource>(MetaDataKey.m3);
            }
            set
            {
                SetMetaData<PatternElementSource>(MetaDataKey.m3, value, true, HUJ.J(216794));
            }
        }

        public StateKind SourceStateKind
        {
            get
            {
                if (!HasMetaData(MetaDataKey.n9))
                {
                    return default(StateKind);
                }
                return GetMetaData<StateKind>(MetaDataKey.n9);
            }
            set
            {
                SetMetaData<StateKind>(MetaDataKey.n9, value, true, HUJ.J(216807));
            }
        }

        public Guid? SourceRegionId
        {
            get
            {
                // Without the key, the result stays null, which the setter below cannot produce on
                // its own.
                Guid? result = default(Guid?);
                if (HasMetaData(MetaDataKey.m4))
                {
                    result = new Guid?(GetMetaData<Guid>(MetaDataKey.m4));
                }
                return result;
            }
            set
            {
                // A null value is ignored, so once a region id has been stored, this property has
                // no way to clear it.
                if (value.HasValue)
                {
                    SetMetaData<Guid?>(MetaDataKey.m4, value, true, HUJ.J(216838));
                }
            }
        }

        public KnittingTechnology KnittingTechnology
        {
            get
            {
                if (!HasMetaData(MetaDataKey.m6))
                {
                    return default(KnittingTechnology);
                }
                return GetMetaData<KnittingTechnology>(MetaDataKey.m6);
            }
            set
            {
                SetMetaData<KnittingTechnology>(MetaDataKey.m6, value, true, HUJ.J(216867));
            }
        }

        public Key16 SingleShapeKey
        {
            get
            {
                if (!HasMetaData(MetaDataKey.k1))
                {
                    return default(Key16);
                }
                return GetMetaData<Key16>(MetaDataKey.k1);
            }
            set
            {
                SetMetaData<Key16>(MetaDataKey.k1, value, true, HUJ.J(216904));
            }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema chooses the format. Version 0 writes nothing and returns null. Version 1
            // writes the node. Any other version throws.
            int version = schema.GetVersion(StorageComponent.PatternElementMetaData);
            if (version != 0)
            {
                // The version attribute is written before the version is checked, so if an
                // unsupported version throws below, the target node already carries the attribute.
                targetNode.SetAttributeValue(MetaDataKey.v.ToString(), version);
                if (version == 1)
                {
                    // These properties go through the base SerializeProperty in a fixed order. The
                    // keys that follow are written by hand, each only when it is present. m1, m2
                    // and n8 are not written at all.
                    targetNode.Add(SerializeProperty(MetaDataKey.m0));
                    targetNode.Add(SerializeProperty(MetaDataKey.m3));
                    targetNode.Add(SerializeProperty(MetaDataKey.m4));
                    targetNode.Add(SerializeProperty(MetaDataKey.m5));
                    targetNode.Add(SerializeProperty(MetaDataKey.m6));
                    targetNode.Add(SerializeProperty(MetaDataKey.m7));
                    targetNode.Add(SerializeProperty(MetaDataKey.m9));
                    targetNode.Add(SerializeProperty(MetaDataKey.n0));
                    targetNode.Add(SerializeProperty(MetaDataKey.n1));
                    targetNode.Add(SerializeProperty(MetaDataKey.n2));
                    targetNode.Add(SerializeProperty(MetaDataKey.n5));
                    targetNode.Add(SerializeProperty(MetaDataKey.n6));
                    if (HasMetaData(MetaDataKey.n3))
                    {
                        XElement layoutElement = new XElement(MetaDataKey.n3.ToString());
                        string[] layout = DocumentWindowsLayout;
                        // The three slots are joined with the same string placed between each
                        // pair. Load splits on the first character of that string, so a slot value
                        // that contains the character comes back as extra parts.
                        layoutElement.Add(string.Concat(new string[]
                        {
                            layout[0],
                            HUJ.J(188787),
                            layout[1],
                            HUJ.J(188787),
                            layout[2]
                        }));
                        targetNode.Add(layoutElement);
                    }
                    if (HasMetaData(MetaDataKey.m8.ToString()))
                    {
                        XElement thumbnailElement = new XElement(MetaDataKey.m8.ToString());
                        // The bytes are written as Base64 text, which Load decodes with
                        // Convert.FromBase64String.
                        thumbnailElement.Add(Convert.ToBase64String(Thumbnail));
                        targetNode.Add(thumbnailElement);
                    }
                    if (HasMetaData(MetaDataKey.n7.ToString()))
                    {
                        XElement colorElement = new XElement(MetaDataKey.n7.ToString());
                        // Color is written as its ToString text, the same form the Color setter
                        // stores and the getter parses.
                        colorElement.Add(Color.ToString());
                        targetNode.Add(colorElement);
                    }
                    if (HasMetaData(MetaDataKey.n9.ToString()))
                    {
                        XElement stateKindElement = new XElement(MetaDataKey.n9.ToString());
                        // The element content comes from the value's ToString text. Load reads
                        // SourceStateKind back by enum name, IsRepetition as a bool, and
                        // SingleShapeKey through Key16.TryParse.
                        stateKindElement.Add(SourceStateKind);
                        targetNode.Add(stateKindElement);
                    }
                    if (HasMetaData(MetaDataKey.k0.ToString()))
                    {
                        XElement repetitionElement = new XElement(MetaDataKey.k0.ToString());
                        repetitionElement.Add(IsRepetition);
                        targetNode.Add(repetitionElement);
                    }
                    if (HasMetaData(MetaDataKey.k1.ToString()))
                    {
                        XElement shapeKeyElement = new XElement(MetaDataKey.k1.ToString());
                        shapeKeyElement.Add(SingleShapeKey);
                        targetNode.Add(shapeKeyElement);
                    }
                    int count = history.Count;
                    // At most 100 history items are written. Below 100 every item is written.
                    // Otherwise the first item and the last 99 are kept. For example, with 150
                    // items, i running from 99 down to 1 writes indices 51 to 149 after index 0,
                    // so items 1 to 50 are dropped. With exactly 100 items, indices 0 to 99 are
                    // all written.
                    if (count < 100)
                    {
                        foreach (PatternElementModificationHistoryItem item in history)
                        {
                            targetNode.Add(item.Save(schema, new XElement(MetaDataKey.n4.ToString())));
                        }
                    }
                    else
                    {
                        targetNode.Add(history.First().Save(schema, new XElement(MetaDataKey.n4.ToString())));
                        for (int i = 99; i > 0; i--)
                        {
                            targetNode.Add(history[count - i].Save(schema, new XElement(MetaDataKey.n4.ToString())));
                        }
                    }
                }
                else
                {
                    // The message text comes from HUJ.J(70800), formatted with the type name and
                    // the version number.
                    throw new NotSupportedException(string.Format(HUJ.J(70800), GetType().Name, version));
                }
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            Guid regionId;
            bool isFirmware, isThumbnailFixed;
            Guid id;
            bool isUsed, isRepetition;
            // Without a v attribute, the node is rejected and nothing is read.
            int? version = (int?)node.Attribute(MetaDataKey.v.ToString());
            if (!version.HasValue)
            {
                return false;
            }
            // Only version 1 is read. Any other version is reported as UnsupportedVersion and the
            // method still returns true, with no values changed.
            if (version.Value == 1)
            {
                // Elements are handled in document order, so when a key appears twice, the later
                // element wins. The exception is n4, where every occurrence adds a history item.
                foreach (XElement element in node.Elements())
                {
                    MetaDataKey key;
                    if (!Enum.TryParse<MetaDataKey>(element.Name.LocalName, out key))
                    {
                        // An element whose name is not a MetaDataKey member is reported as a
                        // warning and skipped. Loading goes on.
                        FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                        continue;
                    }
                    switch (key)
                    {
                        case MetaDataKey.m0:
                            // Assignments go through the property setters. Name and Description
                            // are therefore subject to the unchanged-text check, and
                            // SourceRegionId only ever receives a non-null value.
                            Name = element.Value;
                            continue;
                        case MetaDataKey.m3:
                            {
                                PatternElementSource source;
                                if (Enum.TryParse<PatternElementSource>(element.Value, out source))
                                {
                                    Source = source;
                                    continue;
                                }
                                // A value that fails to parse is reported as InvalidValue and
                                // skipped, so the property keeps its earlier value and loading
                                // goes on. The other typed cases below do the same.
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.m4:
                            if (Guid.TryParse(element.Value, out regionId))
                            {
                                SourceRegionId = new Guid?(regionId);
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case MetaDataKey.m5:
                            {
                                FabricType fabricType;
                                if (Enum.TryParse<FabricType>(element.Value, out fabricType))
                                {
                                    FabricType = fabricType;
                                    continue;
                                }
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.m6:
                            {
                                KnittingTechnology technology;
                                if (Enum.TryParse<KnittingTechnology>(element.Value, out technology))
                                {
                                    KnittingTechnology = technology;
                                    continue;
                                }
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.n0:
                            if (bool.TryParse(element.Value, out isFirmware))
                            {
                                IsFirmware = isFirmware;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case MetaDataKey.m8:
                            try
                            {
                                // Invalid Base64 throws FormatException, which the catch below
                                // turns into an InvalidValue report.
                                Thumbnail = Convert.FromBase64String(element.Value);
                                continue;
                            }
                            catch
                            {
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.m9:
                            if (bool.TryParse(element.Value, out isThumbnailFixed))
                            {
                                IsThumbnailFixed = isThumbnailFixed;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case MetaDataKey.n4:
                            {
                                PatternElementModificationHistoryItem item = new PatternElementModificationHistoryItem();
                                // A history item that fails to load stops the whole load with
                                // false. Values set earlier in this loop stay set, and the failed
                                // item is not added.
                                if (!item.Load(element))
                                {
                                    return false;
                                }
                                history.Add(item);
                                continue;
                            }
                        case MetaDataKey.n5:
                            if (Guid.TryParse(element.Value, out id))
                            {
                                Id = id;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case MetaDataKey.m7:
                            {
                                Key16 elementKey;
                                if (Key16.TryParse(element.Value, out elementKey))
                                {
                                    Key = elementKey;
                                    continue;
                                }
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.n1:
                            Description = element.Value;
                            continue;
                        case MetaDataKey.n2:
                            DocumentWindows = element.Value;
                            continue;
                        case MetaDataKey.n3:
                            // The element text is split into however many parts it has. Text with
                            // fewer than three parts is stored as is, and Save will then throw
                            // when it indexes the missing slots.
                            DocumentWindowsLayout = element.Value.Split(new char[] { HUJ.J(188787)[0] });
                            continue;
                        case MetaDataKey.n6:
                            if (bool.TryParse(element.Value, out isUsed))
                            {
                                IsUsed = isUsed;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case MetaDataKey.n7:
                            try
                            {
                                // The parsed color is assigned through the setter, which stores
                                // its ToString text.
                                Color = DataColor.Parse(element.Value);
                                continue;
                            }
                            catch (Exception)
                            {
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.n9:
                            {
                                StateKind stateKind;
                                if (Enum.TryParse<StateKind>(element.Value, out stateKind))
                                {
                                    SourceStateKind = stateKind;
                                    continue;
                                }
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                        case MetaDataKey.k0:
                            if (bool.TryParse(element.Value, out isRepetition))
                            {
                                IsRepetition = isRepetition;
                                continue;
                            }
                            FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                            continue;
                        case MetaDataKey.k1:
                            {
                                Key16 shapeKey;
                                if (Key16.TryParse(element.Value, out shapeKey))
                                {
                                    SingleShapeKey = shapeKey;
                                    continue;
                                }
                                FileReport.AddError(node.Name.LocalName, key.ToString(), ErrorType.InvalidValue, false);
                                continue;
                            }
                    }
                    // This is reached only by keys that parse but have no case above (m1, m2, n8
                    // and v), because every case ends with continue. Those keys are reported as
                    // unknown elements.
                    FileReport.AddWarning(node.Name.LocalName, key.ToString(), WarningType.UnknownElement);
                }
            }
            else
            {
                // The name passed here comes from HUJ.J(305).
                FileReport.AddError(node.Name.LocalName, HUJ.J(305), ErrorType.UnsupportedVersion, false);
            }
            return true;
        }

        protected void ClearModificationHistory()
        {
            history.Clear();
        }

        /// <summary>
        /// What the pattern element (PatternElement) records of itself beside the stored values: its
        /// author, the editor it is made in, whether it is a pattern (whose thumbnail is kept, not
        /// drawn from its state), the name of its file without extension and the file it was
        /// imported from; each kept as set.
        /// </summary>
        public string Author { get; set; }

        public EditKind EditKind { get; set; }

        public bool IsPattern { get; set; }

        public string MasterFileName { get; set; }

        /// <summary>
        /// The setter is private, so SetImportFileName is the only way to change this value from
        /// outside. Save and Load do not read or write any of these auto-properties, and
        /// LanvemexClone does not set them on the clone.
        /// </summary>
        public string ImportFileName { get; private set; }

        public void SetImportFileName(string fileName)
        {
            ImportFileName = fileName;
        }
    }
}
