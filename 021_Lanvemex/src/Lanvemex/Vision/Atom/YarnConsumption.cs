/*
 * Holds an item's per-yarn values keyed by Key16, together with a weight, a flag saying whether
 * the user set the weight, and a stitch count. Every public change goes through a setter or
 * Add/Remove. Each of these records an old/new pair with TransactionManager, marks the owner
 * modified through IModifyEnqueue and raises Changed. Process replays such pairs to undo or redo a
 * change. Save writes the state as version-1 XML, and Load reads it back, reporting bad attributes
 * or elements as errors or warnings instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Extends;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Vision.Atom
{
    /// <summary>
    /// Реализация интерфейса IYarnConsumption для хранения информации об изделии.
    /// </summary>
    sealed class YarnConsumption : IYarnConsumption
    {
        /// <summary>
        /// May be null; every use goes through ?., so an instance without an owner still works but
        /// never reports itself as modified.
        /// </summary>
        readonly IModifyEnqueue modifyEnqueue;
        /// <summary>
        /// Backs the Changed event; handlers are stored here and invoked by OnChanged.
        /// </summary>
        readonly WeakEvent changedEvent;

        public YarnConsumption(IModifyEnqueue modifyEnqueue)
        {
            this.modifyEnqueue = modifyEnqueue;
            changedEvent = new WeakEvent();
            yarnNumberAndInKnitDictionary = new Dictionary<Key16, Double>();
        }

        /// <summary>
        /// Re-applies one recorded task: Undo takes its OldValue, any other ProcessType takes its
        /// NewValue. Tasks whose Property is not a YarnConsumptionProperties value are ignored.
        /// Values go back through the public setters and Add/Remove paths, so the modified flag and
        /// Changed fire exactly as for a user edit.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            if (dataTaskRef.Property is YarnConsumptionProperties)
            {
                switch ((YarnConsumptionProperties) dataTaskRef.Property)
                {
                    case YarnConsumptionProperties.YarnNumbersAndValues:
                        // The cast fails with InvalidCastException if a YarnNumbersAndValues task
                        // was not recorded with KeyValuePair<Key16, Double> values, as the
                        // indexer, Add and Remove do.
                        KeyValuePair<Key16, Double> oldPair = ((IDataTaskRef<KeyValuePair<Key16, Double>>) dataTaskRef).OldValue;
                        KeyValuePair<Key16, Double> newPair = ((IDataTaskRef<KeyValuePair<Key16, Double>>) dataTaskRef).NewValue;
                        // Example: overwriting key k from 0.2 to 0.5 records old (k,0.2) and new
                        // (k,0.5). Undo sees a non-empty old key and sets k back to 0.2. Undo of
                        // adding a new key finds an empty old side and removes the new key
                        // instead.
                        if (processType == ProcessType.Undo)
                        {
                            // Key16.Empty marks the missing side of a pair: Add of a new yarn
                            // records an empty old pair, Remove records an empty new pair.
                            if (oldPair.Key.Key != Key16.Empty.Key)
                            {
                                this[oldPair.Key] = oldPair.Value;
                            }
                            else if (newPair.Key.Key != Key16.Empty.Key)
                            {
                                Remove(newPair.Key);
                            }
                        }
                        else
                        {
                            // Redo mirrors undo. A non-empty new pair is written back. A Remove
                            // task has an empty new side, so its old key is removed again.
                            if (newPair.Key.Key != Key16.Empty.Key)
                            {
                                this[newPair.Key] = newPair.Value;
                            }
                            else if (oldPair.Key.Key != Key16.Empty.Key)
                            {
                                Remove(oldPair.Key);
                            }
                        }

                        break;
                    case YarnConsumptionProperties.Weight:
                        // The setter skips equal values, so replaying onto a value that is already
                        // current raises no event.
                        Weight = processType == ProcessType.Undo
                            ? ((IDataTaskRef<Double>) dataTaskRef).OldValue
                            : ((IDataTaskRef<Double>) dataTaskRef).NewValue;
                        break;
                    case YarnConsumptionProperties.IsWeightSetByUser:
                        IsWeightSetByUser = processType == ProcessType.Undo
                            ? ((IDataTaskRef<Boolean>) dataTaskRef).OldValue
                            : ((IDataTaskRef<Boolean>) dataTaskRef).NewValue;
                        break;
                    case YarnConsumptionProperties.StitchCount:
                        StitchCount = processType == ProcessType.Undo
                            ? ((IDataTaskRef<Int32>) dataTaskRef).OldValue
                            : ((IDataTaskRef<Int32>) dataTaskRef).NewValue;
                        break;
                    default:
                        // Reached when a YarnConsumptionProperties value has no branch here; any
                        // new property needs its own case.
                        throw new UnknownEnumValueException();
                }
            }
        }

        /// <summary>
        /// When TransactionManager.Instance is null the call is skipped and the change is still
        /// applied, only without an undo record. Argument order (old, new) is what Process later
        /// reads as OldValue and NewValue.
        /// </summary>
        private void CreateDataTask<T>(T oldValue, T newValue, Enum property)
        {
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, property);
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Version 0 from the schema means this data is not stored: nothing is written and null
            // is returned. Version 1 writes attributes plus one s2 child per yarn. Any other
            // version throws.
            int version = schema.GetVersion(A.UOV.YarnConsumption);
            if (version == 0)
            {
                return (null);
            }

            targetNode.SetAttributeValue(StorageNames.v.ToString(), version);
            if (version == 1)
            {
                // Invariant culture keeps '.' as the decimal separator whatever the machine
                // locale, matching the invariant parse in Load.
                targetNode.SetAttributeValue(StorageNames.s0.ToString(),
                    weight.ToString(CultureInfo.InvariantCulture));
                targetNode.SetAttributeValue(StorageNames.s1.ToString(), isWeightSetByUser);
                targetNode.SetAttributeValue(StorageNames.n1.ToString(), stitchCount);
                foreach (var keyValuePair in yarnNumberAndInKnitDictionary)
                {
                    var yarnXml = new XElement(StorageNames.s2.ToString());
                    // The key is written through its string form and read back with
                    // Key16.TryParse, so those two formats must stay compatible.
                    yarnXml.SetAttributeValue(StorageNames.n0.ToString(), keyValuePair.Key);
                    yarnXml.SetAttributeValue(StorageNames.s3.ToString(),
                        keyValuePair.Value.ToString(CultureInfo.InvariantCulture));
                    targetNode.Add(yarnXml);
                }
            }
            else
            {
                throw new UnknownEnumValueException(this.ToString() + " " + $"version = {version}");
            }

            return (targetNode);
        }

        /// <summary>
        /// Reads attributes, then child elements, of a version-1 node. Problems are reported
        /// through AddError/AddWarning and processing continues, so the method returns true in
        /// every path. A node without a version attribute loads nothing.
        /// </summary>
        public Boolean Load(XElement node)
        {
            Double percentValue;
            int? version = node.ReadVersion(StorageNames.v);
            if (version.HasValue)
            {
                switch (version.Value)
                {
                    case 1:
                        // Values are parsed straight into the backing fields, bypassing the
                        // setters. Loading therefore records no undo task, does not mark the owner
                        // modified and raises no Changed event.
                        foreach (var attribute in node.Attributes())
                        {
                            StorageNames name;
                            if (!System.Enum.TryParse<StorageNames>(attribute.Name.LocalName, out name))
                            {
                                node.Name.LocalName.AddError(name, ErrorType.UnknownAttribute, false);
                                continue;
                            }

                            switch (name)
                            {
                                case StorageNames.v:
                                    break;

                                case StorageNames.s0:
                                    // A failed TryParse still assigns its out argument, so an
                                    // unreadable weight becomes 0 after the error is reported. The
                                    // same holds for s1 (false) and n1 (0).
                                    if (!double.TryParse(attribute.Value,
                                        NumberStyles.Float,
                                        CultureInfo.InvariantCulture, out weight))
                                    {
                                        node.Name.LocalName
                                            .AddError(name, ErrorType.InvalidValue, false);
                                    }

                                    break;

                                case StorageNames.s1:
                                    if (!bool.TryParse(attribute.Value, out isWeightSetByUser))
                                    {
                                        node.Name.LocalName
                                            .AddError(name, ErrorType.InvalidValue, false);
                                    }

                                    break;

                                case StorageNames.n1:
                                    if (!Int32.TryParse(attribute.Value, out stitchCount))
                                    {
                                        node.Name.LocalName
                                            .AddError(name, ErrorType.InvalidValue, false);
                                    }

                                    break;

                                default:
                                    node.Name.LocalName
                                        .AddWarning(name.ToString(), WarningType.UnknownAttribute);
                                    break;
                            }
                        }

                        // Descendants walks every nested element, not only direct children. Each
                        // s2 element contributes one key/value pair when both n0 and s3 are
                        // present and parse.
                        foreach (var element in node.Descendants())
                        {
                            StorageNames elementName;
                            if (!System.Enum.TryParse<StorageNames>(element.Name.LocalName, out elementName))
                            {
                                node.Name.LocalName
                                    .AddWarning(element.Name.LocalName, WarningType.UnknownElement);
                            }
                            else if (elementName == StorageNames.s2)
                            {
                                XAttribute keyAttribute =
                                    element.Attribute(StorageNames.n0.ToString());
                                XAttribute valueAttribute =
                                    element.Attribute(StorageNames.s3.ToString());
                                if (keyAttribute == null || valueAttribute == null)
                                {
                                    node.Name.LocalName
                                        .AddWarning(element.Name.LocalName, WarningType.MissingAttribute);
                                }
                                else if (!Key16.TryParse(keyAttribute.Value, out Key16 yarnKey))
                                {
                                    element.Name.LocalName
                                        .AddWarning(keyAttribute.Name.LocalName, WarningType.InvalidValue);
                                }
                                else if (!double.TryParse(valueAttribute.Value,
                                    NumberStyles.Float,
                                    CultureInfo.InvariantCulture, out percentValue))
                                {
                                    element.Name.LocalName
                                        .AddWarning(valueAttribute.Name.LocalName, WarningType.InvalidValue);
                                }
                                else //нет ошибки
                                {
                                    // Written directly into the dictionary, so a key that appears
                                    // twice keeps the last value read.
                                    yarnNumberAndInKnitDictionary[yarnKey] = percentValue;
                                }
                            }
                            else
                            {
                                node.Name.LocalName
                                    .AddWarning(elementName.ToString(), WarningType.UnknownElement);
                            }
                        }


                        break;
                    default:
                        // An unknown version is reported but leaves all fields at their current
                        // values; the method still returns true.
                        node.Name.LocalName
                            .AddError($"version = {version.Value}", ErrorType.UnknownVersion, false);
                        break;
                }
            }

            return (true);
        }


        /// <summary>
        /// Событие, вызываемое при изменении одного из параметров, мн-ва нитей.
        /// </summary>
        public event EventHandler<EventArgs<YarnConsumptionProperties>> Changed
        {
            add { changedEvent.Add(value); }
            remove { changedEvent.Remove(value); }
        }

        readonly Dictionary<Key16, Double> yarnNumberAndInKnitDictionary;
        /// <summary>
        /// A live view of the dictionary keys. Enumerating it while Add, Remove or the indexer
        /// change the dictionary throws, as with any Dictionary.
        /// </summary>
        public IEnumerable<Key16> YarnNumbers => yarnNumberAndInKnitDictionary.Keys;

        /// <summary>
        /// Получить или установить процент работы этой нити.
        /// </summary>
        public Double this[Key16 yarnKey]
        {
            get
            {
                // A yarn that is not present reads as 0 rather than throwing, so callers cannot
                // tell a missing yarn from one stored as 0.
                return yarnNumberAndInKnitDictionary.ContainsKey(yarnKey)
                    ? yarnNumberAndInKnitDictionary[yarnKey]
                    : 0d;
            }
            set
            {
                // The old side is looked up by comparing Key values, and comes back as a default
                // pair when the key is absent. Unlike the scalar setters there is no equality
                // check, so assigning the current value still records a task, marks modified and
                // raises Changed.
                CreateDataTask(
                    yarnNumberAndInKnitDictionary.FirstOrDefault(a =>
                        a.Key.Key == yarnKey.Key), new KeyValuePair<Key16, Double>(yarnKey, value),
                    YarnConsumptionProperties.YarnNumbersAndValues);
                yarnNumberAndInKnitDictionary[yarnKey] = value;
                modifyEnqueue?.SetModified();
                OnChanged(YarnConsumptionProperties.YarnNumbersAndValues);
            }
        }

        public void Add(Key16 yarnKey, Double percentValue)
        {
            // The old side is the existing pair for this key, or a default pair when the yarn is
            // new, so undo restores an overwritten share or removes a new key.
            CreateDataTask(yarnNumberAndInKnitDictionary.FirstOrDefault(a =>
                    a.Key.Key == yarnKey.Key), new KeyValuePair<Key16, Double>(yarnKey, percentValue),
                YarnConsumptionProperties.YarnNumbersAndValues);
            yarnNumberAndInKnitDictionary[yarnKey] = percentValue;
            modifyEnqueue?.SetModified();
            OnChanged(YarnConsumptionProperties.YarnNumbersAndValues);
        }

        /// <summary>
        /// Removing a key that is absent does nothing: no task, no modified flag, no event.
        /// </summary>
        public void Remove(Key16 key)
        {
            if (yarnNumberAndInKnitDictionary.ContainsKey(key))
            {
                // The new side is a default pair, which Process treats as the empty marker so that
                // undo re-adds the key with its old value.
                CreateDataTask(new KeyValuePair<Key16, Double>(key, yarnNumberAndInKnitDictionary[key]),
                    default(KeyValuePair<Key16, Double>), YarnConsumptionProperties.YarnNumbersAndValues);
                yarnNumberAndInKnitDictionary.Remove(key);
                modifyEnqueue?.SetModified();
                OnChanged(YarnConsumptionProperties.YarnNumbersAndValues);
            }
        }

        /// <summary>
        /// Pairs come in dictionary enumeration order, the same order Save writes s2 elements.
        /// </summary>
        public IEnumerable<KeyValuePair<Key16, Double>> YarnNumbersAndValues =>
            yarnNumberAndInKnitDictionary.AsEnumerable();

        double weight;
        public Double Weight
        {
            get { return (weight); }
            set
            {
                // Double.Equals treats NaN as equal to NaN, so assigning NaN twice fires only
                // once, whereas != would fire every time.
                if (!weight.Equals(value))
                {
                    CreateDataTask((weight), value, YarnConsumptionProperties.Weight);
                    weight = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(YarnConsumptionProperties.Weight);
                }
            }
        }

        bool isWeightSetByUser;
        public bool IsWeightSetByUser
        {
            get { return (isWeightSetByUser); }
            set
            {
                if (isWeightSetByUser != value)
                {
                    CreateDataTask((isWeightSetByUser), value, YarnConsumptionProperties.IsWeightSetByUser);
                    (this).isWeightSetByUser = value;
                    modifyEnqueue?.SetModified();
                    OnChanged(YarnConsumptionProperties.IsWeightSetByUser);
                }
            }
        }

        int stitchCount;
        public Int32 StitchCount
        {
            get { return (stitchCount); }
            set
            {
                if (!this.stitchCount.Equals(value))
                {
                    CreateDataTask((stitchCount), value, (YarnConsumptionProperties.StitchCount));
                    stitchCount = value;
                    modifyEnqueue?.SetModified();
                    OnChanged((YarnConsumptionProperties.StitchCount));
                }
            }
        }

        /// <summary>
        /// The three scalars go through the target's setters, so each differing value records its
        /// own task and event there. The cast requires the target to be a YarnConsumption; any
        /// other IYarnConsumption throws after the scalars were already copied.
        /// </summary>
        public void CopyTo(IYarnConsumption target)
        {
            target.Weight = weight;
            target.IsWeightSetByUser = isWeightSetByUser;
            target.StitchCount = stitchCount;
            var current = (YarnConsumption) target;
            // The yarn entries are replaced directly on the target's dictionary. This records no
            // undo task and no modified flag for them, and one Changed for the whole set is raised
            // afterwards.
            current.yarnNumberAndInKnitDictionary.Clear();
            yarnNumberAndInKnitDictionary.ForEach(b =>
                current.yarnNumberAndInKnitDictionary.Add(b.Key, b.Value));
            current.OnChanged(YarnConsumptionProperties.YarnNumbersAndValues);
        }
        void OnChanged(YarnConsumptionProperties eventArgsItem)
        {
            // Sender is this instance; the argument names the property group that changed so
            // handlers can filter.
            changedEvent.FireEvent(this, new EventArgs<YarnConsumptionProperties>(eventArgsItem));
        }

        /// <summary>
        /// The member names, not their numbers, are written as XML attribute and element names, so
        /// renaming a member makes existing files unreadable for that field.
        /// </summary>
        enum StorageNames
        {
            s0 = 0, s1 = 1, s2 = 2, s3 = 3,
            n0 = 4, n1 = 5, v = 6
        }
    }
}
