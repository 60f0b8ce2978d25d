/*
 * Keeps two stores of metadata for a reference: typed values keyed by an Enum kind, and
 * CustomMetaData objects keyed by string. Changes to typed values are recorded with the
 * transaction manager before they are written, which lets Process replay them on undo or redo.
 * Custom entries that are IDataContract are written to XML with their type and assembly names, and
 * are rebuilt from those names on load. Every custom-metadata method and SetMetaData hold a lock
 * on their own dictionary. EnumLookup maps ToString names back to values, and MetaDataKindKeys
 * maps short string keys to QOV kinds through a table built once.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace A
{
    /// <summary>
    /// Base class for references that hold metadata and custom metadata.
    /// </summary>
    internal abstract class MetaDataRefBase : IMetaDataRef, IDataContractRef, IDataContract
    {
        /// <summary>
        /// All the metadata of the reference, stored by its metadata kind.
        /// </summary>
        private ObservableDictionary<Enum, object> metaData;
        /// <summary>
        /// Stores the custom metadata.
        /// </summary>
        private Dictionary<string, CustomMetaData> customMetaData;

        /// <summary>
        /// Saves the state of the DataContract.
        /// </summary>
        /// <param name="schema">Schema of the DataContract.</param>
        /// <param name="targetNode">Node of the DataContract.</param>
        public abstract XElement Save(IStorageSchema schema, XElement targetNode);

        /// <summary>
        /// Loads the state of the DataContract.
        /// </summary>
        /// <param name="node">Node of the DataContract.</param>
        public abstract bool Load(XElement node);

        /// <summary>
        /// Subclasses map a metadata kind to the kind whose name CreateMetaDataElement uses for the
        /// saved element, so several kinds can be stored under one name.
        /// </summary>
        protected abstract Enum GetStorageKind(Enum kind);

        /// <summary>
        /// Called after the stored value has changed in SetMetaData and after a removal in
        /// RemoveMetaData, always after the transaction record, so handlers see the new state.
        /// </summary>
        protected abstract void OnMetaDataChanged(Enum kind);

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaDataRefBase"/> class.
        /// </summary>
        protected MetaDataRefBase()
        {
            // Both stores are created here and are replaced only by CopyTo on a target, so the
            // dictionary instances double as the lock objects the methods take.
            metaData = new ObservableDictionary<Enum, object>();
            customMetaData = new Dictionary<string, CustomMetaData>();
        }

        /// <summary>
        /// Sets the data of the specified custom metadata.
        /// </summary>
        /// <param name="key">Key of the metadata.</param>
        /// <param name="value">Data of the metadata.</param>
        public void SetCustomMetaData(string key, CustomMetaData value)
        {
            // The dictionary itself is the lock object, shared with every other custom-metadata
            // method, so reads, writes, saves and loads of custom entries never interleave.
            Dictionary<string, CustomMetaData> lockObject = customMetaData;
            bool lockTaken = CUJ.J(330960) != 0;
            try
            {
                SPY.J(lockObject, ref lockTaken);
                // Custom metadata is not recorded with the transaction manager, so these writes
                // cannot be undone through Process.
                XRQ.J(customMetaData, key, value);
            }
            finally
            {
                // The release runs only when lockTaken was set by the acquiring call, so a failure
                // before the lock was taken doesn't try to release it.
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

        }

        /// <summary>
        /// Gets the data of the specified custom metadata.
        /// </summary>
        /// <param name="key">Key of the metadata.</param>
        public CustomMetaData GetCustomMetaData(string key)
        {
            Dictionary<string, CustomMetaData> lockObject = customMetaData;
            bool lockTaken = CUJ.J(330964) != 0;
            CustomMetaData result = default(CustomMetaData);
            try
            {
                SPY.J(lockObject, ref lockTaken);
                // A missing key yields null rather than an exception, unlike GetMetaData, which
                // throws for a missing kind.
                if (NRQ.J(customMetaData, key, ref result))
                {
                    return result;
                }

                return null;
            }
            finally
            {
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

        }

        /// <summary>
        /// Gets all the defined custom metadata.
        /// </summary>
        public IEnumerable<KeyValuePair<string, CustomMetaData>> CustomMetaData
        {
            get
            {
                // Returns the live dictionary rather than a copy, so enumerating it happens
                // outside the lock the other custom-metadata methods take.
                return customMetaData;
            }
        }

        /// <summary>
        /// Removes the metadata with the specified key.
        /// </summary>
        /// <param name="key">Key of the metadata.</param>
        public bool RemoveMetaData(Enum key)
        {
            // The old value is read and recorded before the entry is removed, with null as the new
            // value, so Process can restore it on undo; an absent key records nothing and raises
            // no change.
            if (FRQ.J(metaData, key))
            {
                RecordTransaction<object>(ERQ.J(metaData, key), null, key);
                bool removed = ZRQ.J(metaData, key);
                OnMetaDataChanged(key);
                return CUJ.J(330968) != 0;
            }
            else
            {
                return CUJ.J(330972) != 0;
            }
        }

        /// <summary>
        /// Removes the custom metadata with the specified key.
        /// </summary>
        /// <param name="key">Key of the metadata.</param>
        public bool RemoveCustomMetaData(string key)
        {
            Dictionary<string, CustomMetaData> lockObject = customMetaData;
            bool lockTaken = CUJ.J(330976) != 0;
            try
            {
                SPY.J(lockObject, ref lockTaken);
                // The key is checked under the same lock as the removal, so the result reflects
                // the dictionary as it stood while locked.
                if (LRQ.J(customMetaData, key))
                {
                    return SRQ.J(customMetaData, key);
                }
                else
                {
                    return CUJ.J(330980) != 0;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

        }

        public void SetMetaData<T>(Enum key, T value, bool recordTransaction = true)
        {
            ObservableDictionary<Enum, object> lockObject = metaData;
            bool lockTaken = CUJ.J(330984) != 0;
            try
            {
                SPY.J(lockObject, ref lockTaken);
                // For a T that passes the MWI.WH check, a null value is handed to QRQ.J instead of
                // being stored, and the method returns without recording a transaction or raising
                // OnMetaDataChanged itself.
                if (MWI.WH(FOJ.J(typeof(T).TypeHandle)))
                {
                    if (value == null)
                    {
                        bool removed = QRQ.J(this, key);
                        return;
                    }

                }

                // If the kind already holds a value that HSY.J reports as matching the new one,
                // nothing is recorded or raised, so setting the same value twice leaves a single
                // undo step.
                if (FRQ.J(metaData, key))
                {
                    if (HSY.J(ERQ.J(metaData, key), value))
                    {
                        return;
                    }

                }

                // The undo record is written before the dictionary, so the old value is still
                // readable; a kind not yet present is recorded with null as its old value, which
                // Process treats as removal on undo.
                if (recordTransaction)
                {
                    RecordTransaction<object>(FRQ.J(metaData, key) ? ERQ.J(metaData, key) : null, value, key);
                }
                IRQ.J(metaData, key, value);
                // Raised inside the lock, so handlers that call back into SetMetaData on this
                // object run on the thread that holds it.
                OnMetaDataChanged(key);
            }
            finally
            {
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

        }

        public T GetMetaData<T>(Enum key)
        {
            object value = null;
            // A kind that was never set throws the exception built by KRQ.J, while a kind stored
            // with null returns default(T); for example an int read of a null entry yields 0.
            if (!GRQ.J(metaData, key, ref value))
            {
                throw KRQ.J();
            }

            if (value == null)
            {
                return default(T);
            }

            // The runtime type of the stored value is compared with T through UXR.J, and a
            // mismatch throws the exception from MRQ.J before the cast below is reached.
            if (UXR.J(LWY.J(value), FOJ.J(typeof(T).TypeHandle)))
            {
                throw MRQ.J();
            }

            return (T)value;
        }

        /// <summary>
        /// Gives the target fresh dictionaries, so whatever it held before is discarded, then fills
        /// them from this object. Typed values are passed through to the target as they are;
        /// non-null custom values are run through BRQ.J, and null ones are carried over as null.
        /// </summary>
        internal void CopyTo(MetaDataRefBase target)
        {
            target.metaData = XTQ.J();
            target.customMetaData = TTQ.J();
            // The typed-metadata copy runs before the lock is taken; only the custom-metadata loop
            // below runs under the lock.
            Dictionary<Enum, object>.Enumerator metaDataEnumerator = RTQ.J(metaData);
            KeyValuePair<Enum, object> metaDataEntry;
            while (ATQ.J(ref metaDataEnumerator))
            {
                ObservableDictionary<Enum, object> targetMetaData = target.metaData;
                metaDataEntry = JTQ.J(ref metaDataEnumerator);
                Enum kind = YTQ.J(ref metaDataEntry);
                metaDataEntry = JTQ.J(ref metaDataEnumerator);
                VTQ.J(targetMetaData, kind, DTQ.J(ref metaDataEntry));
            }

            Dictionary<string, CustomMetaData> lockObject = customMetaData;
            bool lockTaken = CUJ.J(330988) != 0;
            try
            {
                SPY.J(lockObject, ref lockTaken);
                Dictionary<string, CustomMetaData>.Enumerator customEnumerator = PTQ.J(customMetaData);
                while (URQ.J(ref customEnumerator))
                {
                    CustomMetaData sourceValue;
                    KeyValuePair<string, CustomMetaData> customEntry = HTQ.J(ref customEnumerator);
                    sourceValue = WTQ.J(ref customEntry);
                    Dictionary<string, CustomMetaData> targetCustomMetaData = target.customMetaData;
                    customEntry = HTQ.J(ref customEnumerator);
                    string customKey = CTQ.J(ref customEntry);
                    CustomMetaData copiedValue;
                    // A null custom value is passed on as the entry's own value, so BRQ.J is
                    // called only with a non-null source.
                    if (sourceValue == null)
                    {
                        customEntry = HTQ.J(ref customEnumerator);
                        copiedValue = WTQ.J(ref customEntry);
                    }
                    else
                    {
                        copiedValue = BRQ.J(sourceValue);
                    }

                    ORQ.J(targetCustomMetaData, customKey, copiedValue);
                }

            }
            finally
            {
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

        }

        /// <summary>
        /// Lets subclasses test for a kind without the exception GetMetaData throws for a missing
        /// one.
        /// </summary>
        protected bool HasMetaData(Enum key)
        {
            return FRQ.J(metaData, key);
        }

        protected bool IsMetaDataEmpty
        {
            get
            {
                // Compares the entry count of the typed store with a fixed value from CUJ.J;
                // custom entries do not count here.
                return NTQ.J(metaData) == CUJ.J(330992);
            }
        }

        /// <summary>
        /// Returns null when the kind has no value, so callers must check before adding the result
        /// to a tree. The element name comes from GetStorageKind, not from the key itself.
        /// </summary>
        protected XElement CreateMetaDataElement(Enum key)
        {
            XElement element = null;
            if (FRQ.J(metaData, key))
            {
                element = OQR.J(JCY.J(ZUJ.J(GetStorageKind(key))));
                ZTQ.J(element, ERQ.J(metaData, key));
            }

            return element;
        }

        /// <summary>
        /// Uses the same filter as SaveCustomMetaData, the TRQ.WH check and IDataContract, so it is
        /// true exactly when saving would write at least one element.
        /// </summary>
        protected bool HasSavableCustomMetaData
        {
            get
            {
                Dictionary<string, CustomMetaData> lockObject = customMetaData;
                bool lockTaken = CUJ.J(330996) != 0;
                try
                {
                    SPY.J(lockObject, ref lockTaken);
                    Dictionary<string, CustomMetaData>.Enumerator enumerator = PTQ.J(customMetaData);
                    try
                    {
                        while (URQ.J(ref enumerator))
                        {
                            KeyValuePair<string, CustomMetaData> entry = HTQ.J(ref enumerator);
                            // Entries failing either check are skipped, so custom metadata that is
                            // not an IDataContract never makes this property return early.
                            if (TRQ.WH(WTQ.J(ref entry)))
                            {
                                if (WTQ.J(ref entry) is IDataContract)
                                {
                                    return CUJ.J(331000) != 0;
                                }

                            }

                        }

                    }
                    finally
                    {
                        enumerator.Dispose();
                    }

                }
                finally
                {
                    if (lockTaken)
                    {
                        EPY.J(lockObject);
                    }

                }

                return CUJ.J(331004) != 0;
            }
        }

        /// <summary>
        /// Writes one child element per qualifying custom entry and returns the node it was given,
        /// so calls can be chained. Each element is named after the entry key and carries two
        /// attributes derived from the value's runtime type. LoadCustomMetaData reads the same two
        /// attributes back as type and assembly name.
        /// </summary>
        protected XElement SaveCustomMetaData(IStorageSchema schema, XElement targetNode)
        {
            Dictionary<string, CustomMetaData> lockObject = customMetaData;
            bool lockTaken = CUJ.J(331008) != 0;
            try
            {
                SPY.J(lockObject, ref lockTaken);
                Dictionary<string, CustomMetaData>.Enumerator enumerator = PTQ.J(customMetaData);
                try
                {
                    while (URQ.J(ref enumerator))
                    {
                        KeyValuePair<string, CustomMetaData> entry = HTQ.J(ref enumerator);
                        if (TRQ.WH(WTQ.J(ref entry)))
                        {
                            if (WTQ.J(ref entry) is IDataContract)
                            {
                                XElement element = OQR.J(JCY.J(CTQ.J(ref entry)));
                                // The attribute names built from HUJ.J(10041) and HUJ.J(186905)
                                // must match those LoadCustomMetaData reads, or saved entries are
                                // skipped on load.
                                DCY.J(element, JCY.J(HUJ.J(10041)), HUY.J(LWY.J(WTQ.J(ref entry))));
                                DCY.J(element, JCY.J(HUJ.J(186905)), LDI.J(LWY.J(WTQ.J(ref entry))));
                                // The entry serialises itself into the element through YME.J with
                                // the schema, and the result is what is added to targetNode.
                                KQR.J(targetNode, YME.J((IDataContract)(object)WTQ.J(ref entry), schema, element));
                            }

                        }

                    }

                }
                finally
                {
                    enumerator.Dispose();
                }

            }
            finally
            {
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

            return targetNode;
        }

        /// <summary>
        /// Adds entries read from child elements to the existing store without clearing it, so keys
        /// already present and not in the XML survive. An element lacking either attribute is
        /// skipped. When CME.J reports failure for one element, the method returns at once, and
        /// entries added from earlier elements stay in the store.
        /// </summary>
        protected bool LoadCustomMetaData(XElement node)
        {
            Dictionary<string, CustomMetaData> lockObject = customMetaData;
            bool lockTaken = CUJ.J(331012) != 0;
            try
            {
                SPY.J(lockObject, ref lockTaken);
                IEnumerator<XElement> elements = EVY.J(FVY.J(node));
                try
                {
                    while (MUJ.J(elements))
                    {
                        XElement element = ZVY.J(elements);
                        // The key is taken from the element's name, the reverse of
                        // SaveCustomMetaData, which names each element after its key.
                        string key = XCY.J(NCY.J(element));
                        if (FCY.J(element, JCY.J(HUJ.J(10041))) != null)
                        {
                            if (FCY.J(element, JCY.J(HUJ.J(186905))) != null)
                            {
                                string typeName = ECY.J(FCY.J(element, JCY.J(HUJ.J(10041))));
                                string assemblyName = ECY.J(FCY.J(element, JCY.J(HUJ.J(186905))));
                                // The type is resolved and checked before an instance is created,
                                // so a type that is not both CustomMetaData and IDataContract is
                                // skipped without being constructed.
                                if (!IsCustomMetaDataType(assemblyName, typeName))
                                {
                                    continue;
                                }

                                // The instance is created from the assembly and type names through
                                // FTQ.J and unwrapped through ETQ.J; a null handle or an object of
                                // another type is skipped silently.
                                global::System.Runtime.Remoting.ObjectHandle handle = FTQ.J(assemblyName, typeName);
                                if (handle != null)
                                {
                                    CustomMetaData value = ETQ.J(handle) as CustomMetaData;
                                    if (value != null)
                                    {
                                        IDataContract dataContract = (object)value as IDataContract;
                                        if (dataContract != null)
                                        {
                                            if (!CME.J(dataContract, element))
                                            {
                                                return CUJ.J(331016) != 0;
                                            }

                                            // The entry is stored only after its own load
                                            // succeeded, so a failed element never leaves a
                                            // half-loaded value in the store.
                                            ORQ.J(customMetaData, key, value);
                                        }

                                    }

                                }

                            }

                        }

                    }

                }
                finally
                {
                    if (elements != null)
                    {
                        // The element enumerator is released before the lock, so it does not
                        // outlive the locked section on a return or throw.
                        QUJ.J(elements);
                    }

                }

            }
            finally
            {
                if (lockTaken)
                {
                    EPY.J(lockObject);
                }

            }

            return CUJ.J(331020) != 0;
        }

        private static bool IsCustomMetaDataType(string assemblyName, string typeName)
        {
            // Assembly.Load throws when the assembly can't be found, and GetType with throwOnError
            // true throws when the type is missing, so an unknown name ends LoadCustomMetaData
            // with an exception instead of skipping the element.
            Type type = System.Reflection.Assembly.Load(assemblyName).GetType(typeName, true);
            return typeof(CustomMetaData).IsAssignableFrom(type) && typeof(IDataContract).IsAssignableFrom(type);
        }

        /// <summary>
        /// The Process method is called, when the object takes part of a transaction. The method should then either Undo the passed IDataTaskRef, or redo it, depending on the ProcessType.
        /// </summary>
        /// <param name="dataTaskRef">The called DataTaskRef.</param>
        /// <param name="processType">The requested process type.</param>
        public virtual void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Only task records whose owner is this object are replayed; records with both old and
            // new value null change nothing.
            if (JTI.J(dataTaskRef) == this)
            {
                object oldValue = ITQ.J((IDataTaskRef<object>)(object)dataTaskRef);
                object newValue = LTQ.J((IDataTaskRef<object>)(object)dataTaskRef);
                if (oldValue != null || newValue != null)
                {
                    // On undo the old value is written back, or, when there was none, the kind is
                    // handed to QRQ.J; redo does the same with the new value. The flag passed to
                    // SetMetaData comes from CUJ.J and controls whether the replay is itself
                    // recorded.
                    if (processType == ProcessType.Undo)
                    {
                        if (oldValue != null)
                        {
                            SetMetaData<object>(STQ.J(dataTaskRef), oldValue, CUJ.J(331024) != 0);
                            return;
                        }

                        bool removedOnUndo = QRQ.J(this, STQ.J(dataTaskRef));
                        return;
                    }
                    else if (newValue != null)
                    {
                        SetMetaData<object>(STQ.J(dataTaskRef), newValue, CUJ.J(331028) != 0);
                        return;
                    }

                    bool removedOnRedo = QRQ.J(this, STQ.J(dataTaskRef));
                }

            }

        }

        protected void RecordTransaction<T>(T oldValue, T newValue, Enum key)
        {
            // Without a transaction manager nothing is recorded, and the change still goes through
            // in the caller.
            ITransactionManager transactionManager = TransactionManager.Instance;
            if (transactionManager == null)
            {
                return;
            }

            transactionManager.AddDataTaskElementIfTransactionIsOpen<T>(this, oldValue, newValue, key);
        }

    }

    /// <summary>
    /// Builds one name-to-value table per T on first use, keyed by each value's ToString.
    /// ToDictionary throws when two values give the same string, which fails the type initializer
    /// for that T.
    /// </summary>
    internal static class EnumLookup<T>
    {
        /// <summary>
        /// Constant lookup dictionary with all entries of the enum. The key is the ToString representation and
        /// the value is the entry itself.
        /// </summary>
        private static readonly Dictionary<string, T> valuesByName;

        static EnumLookup()
        {
            EnumLookup<T>.valuesByName = System.Linq.Enumerable.ToDictionary<T, string>((T[])(object)SAX.J(FOJ.J(typeof(T).TypeHandle)), entry => entry.ToString());
        }

        /// <summary>
        /// Helper function to retrieve the enum from the ToString representation and a status of the operation.
        /// </summary>
        /// <param name="value">The enum entry representation.</param>
        /// <param name="result">The enum entry itself stored as T.</param>
        /// <returns>True if the specified enum from a ToString representation exists, false otherwise.</returns>
        internal static bool TryGetValue(string value, out T result)
        {
            // The lookup uses the default string comparer, so names match only with exact case,
            // and a null name throws from Dictionary.TryGetValue.
            return EnumLookup<T>.valuesByName.TryGetValue(value, out result);
        }

    }

    internal static class MetaDataKindKeys
    {
        internal const string B0 = "b0";

        internal const string C0 = "c0";

        internal const string C1 = "c1";

        internal const string C2 = "c2";

        internal const string C3 = "c3";

        internal const string C4 = "c4";

        internal const string C5 = "c5";

        internal const string C6 = "c6";

        internal const string E0 = "e0";

        internal const string E1 = "e1";

        internal const string E2 = "e2";

        internal const string E3 = "e3";

        internal const string E4 = "e4";

        internal const string I0 = "i0";

        internal const string I1 = "i1";

        internal const string I2 = "i2";

        internal const string K0 = "k0";

        internal const string K1 = "k1";

        internal const string K2 = "k2";

        internal const string K3 = "k3";

        internal const string K4 = "k4";

        internal const string K5 = "k5";

        internal const string K6 = "k6";

        internal const string K7 = "k7";

        internal const string K8 = "k8";

        internal const string K9 = "k9";

        internal const string N0 = "n0";

        internal const string N1 = "n1";

        internal const string N2 = "n2";

        internal const string N3 = "n3";

        internal const string N4 = "n4";

        internal const string N5 = "n5";

        internal const string N6 = "n6";

        internal const string N7 = "n7";

        internal const string N8 = "n8";

        internal const string N9 = "n9";

        internal const string P0 = "p0";

        internal const string P1 = "p1";

        internal const string P2 = "p2";

        internal const string P3 = "p3";

        internal const string P4 = "p4";

        internal const string P5 = "p5";

        internal const string P6 = "p6";

        internal const string P7 = "p7";

        internal const string P8 = "p8";

        internal const string P9 = "p9";

        internal const string S0 = "s0";

        internal const string S1 = "s1";

        internal const string S2 = "s2";

        internal const string S3 = "s3";

        internal const string S4 = "s4";

        internal const string S5 = "s5";

        internal const string S6 = "s6";

        internal const string S7 = "s7";

        internal const string S8 = "s8";

        internal const string S9 = "s9";

        internal const string T0 = "t0";

        internal const string T1 = "t1";

        internal const string T2 = "t2";

        internal const string T3 = "t3";

        internal const string T4 = "t4";

        internal const string T5 = "t5";

        internal const string T6 = "t6";

        internal const string T7 = "t7";

        internal const string T8 = "t8";

        internal const string T9 = "t9";

        internal const string U0 = "u0";

        internal const string U1 = "u1";

        internal const string U2 = "u2";

        internal const string U3 = "u3";

        internal const string U4 = "u4";

        internal const string U5 = "u5";

        internal const string U6 = "u6";

        internal const string U7 = "u7";

        internal const string U8 = "u8";

        internal const string U9 = "u9";

        internal const string E = "e";

        internal const string B = "b";

        internal const string Pb = "pb";

        internal const string V = "v";

        /// <summary>
        /// Filled once in the static constructor and only read afterwards, through GetKind.
        /// </summary>
        private static Dictionary<string, QOV> kindsByKey;
        static MetaDataKindKeys()
        {
            // Each pair maps a key from HUJ.J to a QOV value cast from CUJ.J; adding the same key
            // twice would throw and fail the type initializer.
            MetaDataKindKeys.kindsByKey = MTQ.J();
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186912), (QOV)CUJ.J(331032));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186917), (QOV)CUJ.J(331036));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186922), (QOV)CUJ.J(331040));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186927), (QOV)CUJ.J(331044));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186932), (QOV)CUJ.J(331048));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186937), (QOV)CUJ.J(331052));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186942), (QOV)CUJ.J(331056));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186947), (QOV)CUJ.J(331060));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186952), (QOV)CUJ.J(331064));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186957), (QOV)CUJ.J(331068));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186962), (QOV)CUJ.J(331072));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186967), (QOV)CUJ.J(331076));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186972), (QOV)CUJ.J(331080));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186977), (QOV)CUJ.J(331084));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186982), (QOV)CUJ.J(331088));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186987), (QOV)CUJ.J(331092));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186992), (QOV)CUJ.J(331096));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(186997), (QOV)CUJ.J(331100));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187002), (QOV)CUJ.J(331104));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187007), (QOV)CUJ.J(331108));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187012), (QOV)CUJ.J(331112));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187017), (QOV)CUJ.J(331116));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187022), (QOV)CUJ.J(331120));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187027), (QOV)CUJ.J(331124));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187032), (QOV)CUJ.J(331128));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187037), (QOV)CUJ.J(331132));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187042), (QOV)CUJ.J(331136));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187047), (QOV)CUJ.J(331140));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187052), (QOV)CUJ.J(331144));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187057), (QOV)CUJ.J(331148));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187062), (QOV)CUJ.J(331152));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187067), (QOV)CUJ.J(331156));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187072), (QOV)CUJ.J(331160));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187077), (QOV)CUJ.J(331164));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187082), (QOV)CUJ.J(331168));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187087), (QOV)CUJ.J(331172));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187092), (QOV)CUJ.J(331176));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187097), (QOV)CUJ.J(331180));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187102), (QOV)CUJ.J(331184));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187107), (QOV)CUJ.J(331188));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187112), (QOV)CUJ.J(331192));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187117), (QOV)CUJ.J(331196));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187122), (QOV)CUJ.J(331200));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187127), (QOV)CUJ.J(331204));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187132), (QOV)CUJ.J(331208));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187137), (QOV)CUJ.J(331212));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187142), (QOV)CUJ.J(331216));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187147), (QOV)CUJ.J(331220));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187152), (QOV)CUJ.J(331224));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187157), (QOV)CUJ.J(331228));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187162), (QOV)CUJ.J(331232));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187167), (QOV)CUJ.J(331236));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187172), (QOV)CUJ.J(331240));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187177), (QOV)CUJ.J(331244));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187182), (QOV)CUJ.J(331248));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187187), (QOV)CUJ.J(331252));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187192), (QOV)CUJ.J(331256));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187197), (QOV)CUJ.J(331260));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187202), (QOV)CUJ.J(331264));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187207), (QOV)CUJ.J(331268));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187212), (QOV)CUJ.J(331272));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187217), (QOV)CUJ.J(331276));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187222), (QOV)CUJ.J(331280));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187227), (QOV)CUJ.J(331284));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187232), (QOV)CUJ.J(331288));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187237), (QOV)CUJ.J(331292));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187242), (QOV)CUJ.J(331296));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187247), (QOV)CUJ.J(331300));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187252), (QOV)CUJ.J(331304));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187257), (QOV)CUJ.J(331308));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187262), (QOV)CUJ.J(331312));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187267), (QOV)CUJ.J(331316));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187272), (QOV)CUJ.J(331320));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187277), (QOV)CUJ.J(331324));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187282), (QOV)CUJ.J(331328));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187287), (QOV)CUJ.J(331332));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(99411), (QOV)CUJ.J(331336));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187292), (QOV)CUJ.J(331340));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(187295), (QOV)CUJ.J(331344));
            QTQ.J(MetaDataKindKeys.kindsByKey, HUJ.J(302), (QOV)CUJ.J(331348));
        }

        internal static QOV GetKind(string key)
        {
            // Reads from the table built in the static constructor; the result for a key not in
            // the table comes from KTQ.J.
            return KTQ.J(MetaDataKindKeys.kindsByKey, key);
        }

    }

}
