/*
 * Keeps a metadata object's values in two stores: plain values keyed by the name of an enum
 * member, and custom metadata objects keyed by string. Derived classes read and write plain values
 * through the typed getters and setters, which raise Changed carrying the setter's caller name.
 * They implement Save and Load with SerializeProperty for single values and with the custom
 * metadata helpers, which write each saveable custom entry with its type and assembly names and
 * rebuild it from them. CopyMetaDataTo replaces another instance's stores with copies of these.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using System.Collections.ObjectModel;


namespace Lanvemex.Vision.Data.PatternData
{
    abstract partial class MetaData : IMetaData , IDataContract
    {
        /// <summary>
        /// Keyed by Enum.ToString, which gives only the member name, so members of different enums
        /// with the same name, such as Color.Red and Shade.Red, share one slot.
        /// </summary>
        private ObservableDictionary<string, object> generalProperties;
        /// <summary>
        /// The get, set, remove, copy and XML helpers lock on this dictionary, and its keys become
        /// XML element names when saved.
        /// </summary>
        private Dictionary<string, CustomMetaData> customMetaData;

        #region Construction

        /// <summary>
        /// Both stores start empty; CopyMetaDataTo may later give an instance new ones.
        /// </summary>
        protected MetaData()
        {
            this.generalProperties = new ObservableDictionary<string, object>();
            this.customMetaData = new Dictionary<string, CustomMetaData>();
        }



        #endregion

        #region IMetaData Members
        
        /// <summary>
        /// Changed handlers are kept by this WeakEvent rather than a delegate field and are invoked
        /// through its FireEvent.
        /// </summary>
        private readonly WeakEvent changedEvent = new WeakEvent();

        public event EventHandler<MetaDataChangedEvent> Changed
        {
            add { this.changedEvent.Add(value); }
            remove { this.changedEvent.Remove(value); }
        }

        /// <summary>
        /// Whether a change raises the Changed event. No code turns the events off.
        /// </summary>
        protected bool CanRaiseEvents { get; set; } = true;

        private MetaDataChangedEvent CreateChangeEvent(MetaDataChangedEvent.ChangeKind kind, MetaDataChangedEvent.IMetaDataEncapsulatedProperty value)
        {
            return new MetaDataChangedEvent(this, kind, value);
        }

        /// <summary>
        /// Adds or replaces the entry; a null value is stored as is, skipped when saving and kept
        /// as null when copied. Custom metadata changes raise no Changed event.
        /// </summary>
        public void SetCustomMetaData(string key, CustomMetaData value)
        {
            lock (this.customMetaData)
            {
                this.customMetaData[key] = value;
            }
        }

        /// <summary>
        /// Returns null both for a missing key and for a key stored with null.
        /// </summary>
        public CustomMetaData GetCustomMetaData(string key)
        {
            lock (this.customMetaData)
            {
                return this.customMetaData.TryGetValue(key, out CustomMetaData myValue) ? myValue : null;
            }
        }

        /// <summary>
        /// Gets an enumeration of all custom meta data associated with the storable.
        /// </summary>
        public IEnumerable<KeyValuePair<string, CustomMetaData>> CustomMetaData
        {
            get { return this.customMetaData; }
        }


        /// <summary>
        /// Removes a plain value and raises ValueRemoved only when the key was present; a missing
        /// key returns false with no event. SetMetaData calls this for a null reference while
        /// already holding the lock on generalProperties.
        /// </summary>
        public bool RemoveMetaData(string key)
        {
            if (this.generalProperties.ContainsKey(key))
            {
                var ok = this.generalProperties.Remove(key);
                if (CanRaiseEvents) this.changedEvent.FireEvent(this, this.CreateChangeEvent(MetaDataChangedEvent.ChangeKind.ValueRemoved, new MetaDataEncapsulatedProperty(String.Empty)));
                return ok;
            }
            else
                return false;
        }

        /// <summary>
        /// Removes a custom entry under the lock; unlike RemoveMetaData it raises no event.
        /// </summary>
        public bool RemoveCustomMetaData(string key)
        {
            lock (this.customMetaData)
            {
                if (this.customMetaData.ContainsKey(key))
                    return this.customMetaData.Remove(key);
                else
                    return false;
            }
        }

        #endregion

        #region UntypedMetaData

        /// <summary>
        /// A null reference-type value removes the key, a value equal to the stored one returns
        /// early with no event, and raiseEvent false stores without one. propertyName defaults to
        /// the calling member, so a property setter that calls this names itself in the event. For
        /// T = int?, IsClass is false, so a null is kept as a null entry instead of removing the
        /// key.
        /// </summary>
        public void SetMetaData<T>(Enum property, T value, bool raiseEvent = true,[CallerMemberName] string propertyName = "")
        {
            lock (this.generalProperties)
            {
                if (typeof(T).IsClass)
                {
                    if (value == null)
                    {
                        this.RemoveMetaData(property.ToString());
                        return;
                    }
                }
                if (this.generalProperties.ContainsKey(property.ToString()))
                {
                    // Uses the stored object's Equals: a stored boxed 5 and a new 5 compare equal,
                    // so nothing is written and no event fires.
                    if (generalProperties[property.ToString()].Equals(value))
                        return;
                }
            
                this.generalProperties[property.ToString()] = value;
                if (CanRaiseEvents && raiseEvent) this.changedEvent.FireEvent(this, this.CreateChangeEvent(MetaDataChangedEvent.ChangeKind.ValueSet, new MetaDataEncapsulatedProperty(propertyName)));
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an absent key and returns default(T) for a stored null;
        /// otherwise the runtime type must match T exactly, so a stored int read as long, or a
        /// List&lt;int&gt; read as IEnumerable&lt;int&gt;, throws InvalidCastException.
        /// </summary>
        public T GetMetaData<T>(Enum key)
        {
            object value;
            if (!this.generalProperties.TryGetValue(key.ToString(), out value))
                throw new KeyNotFoundException();

            if (value == null)
                return default(T); //returns null for reference and default for value

            if (value.GetType() != typeof(T))
                throw new InvalidCastException() ;

            return (T)value;
        }

        /// <summary>
        /// Unlike the enum overload, stores unconditionally with no null removal and no equality
        /// check, and raises ValueSet whenever events are enabled, even if the value did not
        /// change.
        /// </summary>
        internal void SetMetaData<T>(string key, T value, [CallerMemberName] string propertyName = "")
        {
            lock (this.generalProperties)
            {
                this.generalProperties[key] = value;
                if (CanRaiseEvents) this.changedEvent.FireEvent(this, this.CreateChangeEvent(MetaDataChangedEvent.ChangeKind.ValueSet, new MetaDataEncapsulatedProperty(propertyName)));
            }
        }

        /// <summary>
        /// Same lookup rules as the enum overload, with the key used as given.
        /// </summary>
        internal T GetMetaData<T>(string key)
        {
            object value;
            if (!this.generalProperties.TryGetValue(key, out value))
                throw new KeyNotFoundException();

            if (value == null)
                return default(T); //returns null for reference and default for value

            if (value.GetType() != typeof(T))
                throw new InvalidCastException();

            return (T)value;

        }

        /// <summary>
        /// Gives other new stores, dropping whatever it held, then copies every plain value
        /// reference and every custom entry through LanvemexClone, keeping null entries as null.
        /// The other instance's Changed handlers are not notified.
        /// </summary>
        internal void CopyMetaDataTo(MetaData other)
        {
            other.generalProperties = new ObservableDictionary<string, object>();
            other.customMetaData = new Dictionary<string, CustomMetaData>();
            foreach (var item in generalProperties)
            {
                other.generalProperties[item.Key] = item.Value;
            }
            lock (this.customMetaData)
            {
                foreach (var itemt in customMetaData)
                {
                    other.customMetaData[itemt.Key] = (itemt.Value == null)? itemt.Value: itemt.Value.LanvemexClone();
                }
            }
        }
        protected bool HasMetaData(string key)
        {
            return this.generalProperties.ContainsKey(key);
        }

        protected bool HasMetaData(Enum property)
        {
            return this.generalProperties.ContainsKey(property.ToString());
        }

        /// <summary>
        /// Counts only plain values; custom metadata does not make this false.
        /// </summary>
        protected bool HasNoMetaData => this.generalProperties.Count == 0;

        /// <summary>
        /// Returns an element named after the enum member holding the stored value as text, or null
        /// when nothing is stored for the member.
        /// </summary>
        protected XElement SerializeProperty(Enum property)
        {
            XElement element = null;
            if (this.generalProperties.ContainsKey(property.ToString()))
            {
                element = new XElement(property.ToString());
                element.SetValue(this.generalProperties[property.ToString()]);
            }
            return element;
        }

        /// <summary>
        /// True only if some non-null custom entry implements IDataContract, the same test
        /// SerializeCustomMetaData uses to pick entries, so false means that node would stay empty.
        /// </summary>
        protected bool HasCustomMetaData
        {
            get
            {
                lock (this.customMetaData)
                {
                    foreach (var item in this.customMetaData)
                    {
                        if (item.Value != null)
                        {
                            if (item.Value is IDataContract) return true;
                        }

                       
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Appends one child per saveable entry, named by its key, with the type attribute set to
        /// the full type name and the version attribute to the assembly's full name; the entry's
        /// own Save fills the child. A key that is not a valid XML name makes the XElement
        /// constructor throw.
        /// </summary>
        protected XElement SerializeCustomMetaData(IStorageSchema schema, XElement customMetaDataNode)
        {
            lock (this.customMetaData)
            {
                foreach (var item in this.customMetaData)
                {
                    if (item.Value != null)
                    {
                        if (item.Value is IDataContract)
                        {
                            var xElement = new XElement(item.Key);
                            xElement.SetAttributeValue(BackendDataConstants.TypeNameAttribute, item.Value.GetType());
                            xElement.SetAttributeValue(BackendDataConstants.VersionAttribute, item.Value.GetType().Assembly);
                            customMetaDataNode.Add(((IDataContract)item.Value).Save(schema,xElement));
                        }
                    }
                }
                return customMetaDataNode;

            }
        }
        /// <summary>
        /// Reverses SerializeCustomMetaData: for each child with both attributes, loads the named
        /// assembly, resolves the type or throws, and if it is both CustomMetaData and
        /// IDataContract creates it with a parameterless constructor and lets it Load the node.
        /// Other children are skipped. The first failed Load returns false and keeps entries read
        /// before it; loaded entries replace same-key ones and others stay.
        /// </summary>
        protected bool DeSerializeCustomMetaData(XElement customMetaDataNode)
        {
            lock (this.customMetaData)
            {
                foreach (var node in customMetaDataNode.Elements())
                {
                    var name = node.Name.LocalName;
                    if (node.Attribute(BackendDataConstants.TypeNameAttribute) != null)
                    {
                        if (node.Attribute(BackendDataConstants.VersionAttribute) != null)
                        {
                            var typeName = node.Attribute(BackendDataConstants.TypeNameAttribute).Value;
                            var assemblyName = node.Attribute(BackendDataConstants.VersionAttribute).Value;
                            var type = Assembly.Load(assemblyName).GetType(typeName, true);
                            if (typeof(CustomMetaData).IsAssignableFrom(type) && typeof(IDataContract).IsAssignableFrom(type))
                            {
                                var unwrapped = Activator.CreateInstance(type) as CustomMetaData;
                                if (unwrapped != null)
                                {
                                    var data = unwrapped as IDataContract;
                                    if (data != null)
                                    {
                                        var deserializeOk = data.Load(node);
                                        if (!deserializeOk)
                                            return false;
                                        this.customMetaData[name] = unwrapped;
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
        }

    
        /// <summary>
        /// Carries the changed member's name in a Changed event; the debugger shows that name.
        /// </summary>
        [DebuggerDisplay("Property = {propertyName}")]
        internal sealed class MetaDataEncapsulatedProperty : MetaDataChangedEvent.IMetaDataEncapsulatedProperty
        {
            private readonly string propertyName;

            public MetaDataEncapsulatedProperty(string propertyName)
            {
                this.propertyName = propertyName;
            }

            public string PropertyName
            {
                get
                {
                    return this.propertyName;
                }
            }

            /// <summary>
            /// Matches a lambda such as () =&gt; Width by member name only, so same-named members
            /// of different types match; a lambda whose body is not a member access throws
            /// InvalidCastException on the cast.
            /// </summary>
            public bool IsProperty<TResult>(Expression<Func<TResult>> propertyExpression)
            {
                return ((MemberExpression)propertyExpression.Body).Member.Name == this.propertyName;
            }
        }
        #endregion

        /// <summary>
        /// Whether a value is stored under the key: the name by which A's metadata
        /// (PatternMetaData, TechnicStateDataMetaData) call HasMetaData.
        /// </summary>
        protected bool ZA(Enum key) => HasMetaData(key);

        /// <summary>
        /// The value stored under the key: the name by which A's metadata call GetMetaData.
        /// </summary>
        protected T ZA<T>(Enum key) => GetMetaData<T>(key);

        /// <summary>
        /// Stores the value under the key: the name by which A's metadata call SetMetaData.
        /// </summary>
        protected void ZA<T>(Enum key, T value, bool SetModified = true, string propertyName = "") => SetMetaData(key, value, SetModified, propertyName);

        /// <summary>
        /// The element of a stored value: the name by which A's metadata call SerializeProperty.
        /// </summary>
        protected XElement acxe(Enum key) => SerializeProperty(key);

        /// <summary>
        /// Copies the stored values to the other metadata: the name by which A's metadata call
        /// CopyMetaDataTo.
        /// </summary>
        protected void UC(MetaData other) => CopyMetaDataTo(other);

        /// <summary>
        /// Whether custom metadata is to be saved: the name by which A's metadata call
        /// HasCustomMetaData.
        /// </summary>
        protected bool EA => HasCustomMetaData;

        /// <summary>
        /// Saves the custom metadata into the node: the name by which A's metadata call
        /// SerializeCustomMetaData.
        /// </summary>
        protected XElement ZA(IStorageSchema schema, XElement customMetaDataNode) => SerializeCustomMetaData(schema, customMetaDataNode);

        /// <summary>
        /// Loads the custom metadata of the node: the name by which A's metadata call
        /// DeSerializeCustomMetaData.
        /// </summary>
        protected bool ZA(XElement customMetaDataNode) => DeSerializeCustomMetaData(customMetaDataNode);

        /// <summary>
        /// Derived classes write and read their own values here with the helpers above.
        /// </summary>
        public abstract XElement Save(IStorageSchema schema, XElement targetNode);
        public abstract bool Load(XElement node);
    }
}
