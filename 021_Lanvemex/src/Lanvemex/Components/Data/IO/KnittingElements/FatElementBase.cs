using Ionic.Zip;
using static Lanvemex.Components.Data.PatternData.FileReport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.IO.KnittingElements
{

    /// <summary>
    /// Die Basis für die Elemente der Fat-Datei.
    /// </summary>
    internal abstract partial class FatElementBase : IFatElementBase, ILanvemexCloneable<IFatElementBase>, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Owning table. It can be set only once through the FAT property, and any later assignment
        /// is ignored.
        /// </summary>
        private KnittingElementAllocationTable _fat;

        private Guid _id;
        private Guid _parentId;
        private string _name = string.Empty;

        private DateTime? _lastModify;
        private DateTime? _created;
        private string _author = string.Empty;
        private bool _isEditable;
        private bool _isSelected;
        private bool _isExpanded;
        private bool _isCut;

        private XElement _xmlNode;

        /// <summary>
        /// Das INotifyPropertyChanged-Event.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Wenn true wurden die Base-Eigenschaften wie Name, Id, ParentId, etc verändert.
        /// </summary>
        private bool _baseIsModified;

        /// <summary>
        /// Wenn true, wurden andere Speziefische Eigenschaften geändert.
        /// </summary>
        private bool _isModified;

        #endregion

        #region Initialization

        /// <summary>
        /// Id is assigned through its setter, so the derived Set hook already runs here, before the
        /// derived constructor body has run.
        /// </summary>
        protected FatElementBase(KnittingElementAllocationTable fat, Guid id)
        {
            this.FAT = fat;

            // Die Id setzen.
            this.Id = id;

            // Die ParentId mit Guid.Empty initialisieren. Kann später von den Childs gesetzt werden.
            this._parentId = Guid.Empty;
        }

        /// <summary>
        /// Id stays Guid.Empty until Read takes it from the XML node.
        /// </summary>
        protected FatElementBase(KnittingElementAllocationTable fat)
        {
            this.FAT = fat;

            this._parentId = Guid.Empty;
        }

        #endregion

        #region Events

        /// <see cref="INotifyPropertyChanged.PropertyChanged"/>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe. If another thread replaced the delegate between the read and
            // the swap, CompareExchange returns a different value and the loop retries, so no
            // handler is lost.
            add
            {
                PropertyChangedEventHandler handler1 = this._propertyChanged;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler1;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, handler3, handler2);
                }
                while (handler1 != handler2);
            }
            // Lock-free unsubscribe using the same retry loop as add.
            remove
            {
                PropertyChangedEventHandler handler1 = this._propertyChanged;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler1;
                    PropertyChangedEventHandler handler3 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler1 = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, handler3, handler2);
                }
                while (handler1 != handler2);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Vorschaubild des Elements.
        /// </summary>
        public abstract ImageSource Thumbnail { get; }

        /// <summary>
        /// Benutzerkonfigurierbarer Name des KnittingElements, welcher von außen mit der TreeView zu sehen ist.
        /// </summary>
        public virtual string Name
        {
            // Root items never return _name. They return the translated name looked up by Id, so
            // the language can switch at runtime.
            get
            {
                // Wenn das Item das DataRoot ist (KonstId_RootItem), muss, anstatt des Paths,
                // ein neutraler, sprachlich festgelegter Name ausgegeben. Aufgrund der verschiedenen
                // Umschaltmöglichkeiten der Software in andere Sprachen (Kunden, Internationale Installation),
                // wird KonstId_RootItem nicht in die unterste Ebene geschrieben, sondern immer im Evaluierungsprozess
                // erzeugt. 
                if (this.IsRootItem)
                    return IoConstantTranslationTable.RootElementFatName[this.Id];

                // Alle Items, die keine RootItems sind, erhalten die vom Benutzer festgelegten Name,
                // welcher vom Benutzer zur Laufzeit veränderbar ist.
                else
                    return this._name;
            }
            // Root items ignore the assignment. The ordinal, case-sensitive comparison skips Set
            // and the notification when the value is unchanged, so the item is not marked as
            // modified.
            set
            {
                if (this.IsRootItem == false)
                {
                    if (!string.Equals(this._name, value, StringComparison.Ordinal))
                    {
                        this._name = value;

                        this.Set(nameof(this.Name));

                        this.NotifyPropertyChanged(nameof(this.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Id des KnittingElement. Diese Id wird aktuell zum identifizieren des Elements verwendet. 
        /// </summary>
        public Guid Id
        {
            get { return this._id; }
            // There is no equality check and no PropertyChanged here. Every assignment calls Set.
            private set 
            { 
                this._id = value;

                this.Set(nameof(this.Id));
            }
        }

        /// <summary>
        /// Id des Parentelement dieses KnittingElement. Wird verwendet um den Parent zu identifizieren.
        /// </summary>
        public virtual Guid ParentId
        {
            get { return this._parentId; }
            // Unlike Name, every assignment calls Set even when the value is unchanged, and no
            // notification is raised.
            internal set 
            {
                this._parentId = value;
                this.Set(nameof(this.ParentId));
            }
        }

        /// <summary>
        /// Recomputed by the table on every read. GuidPath differs only in passing
        /// true to FullTreeViewName.
        /// </summary>
        public string Path
        {
            get { return this.FAT.FullTreeViewName(this.Id, false); }
        }

        public string GuidPath
        {
            get { return this.FAT.FullTreeViewName(this.Id, true); }
        }

        /// <summary>
        /// Gibt an, ob Name geädert werden kann.
        /// </summary>
        public bool IsEditable
        {
            get { return this._isEditable; }
            // Notifies on every assignment, even when the value is equal. These UI flags do not
            // call Set and never mark the element as modified.
            set 
            { 
                this._isEditable = value;

                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob diese IFatElement des gesamten Baumes selektiert ist, das IFatElement welche selektiert ist, ist nur auf der
        /// IFatElementCollection-Ebene true.
        /// </summary>
        public bool IsSelected
        {
            get { return this._isSelected; }
            set 
            { 
                this._isSelected = value;

                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob der Eintrag expanded ist, oder nicht expanded ist.
        /// </summary>
        public bool IsExpanded
        {
            get { return this._isExpanded; }
            set 
            { 
                this._isExpanded = value;

                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob der Eintrag ausgeschnitten wird, oder der Eintrag wird ausgeschnitten.
        /// </summary>
        public bool IsCut
        {
            get { return this._isCut; }
            set
            { 
                this._isCut = value;

                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob der Eintrag für den Benutzer gesperrt ist und außschließlich für den Admin editierbar ist.
        /// </summary>
        public bool IsReadOnly
        {
            // The FromFat2 attribute only has to be present to lock the entry; its value is not
            // read. This needs XmlNode to be set.
            get
            {
                // Item from Fat2
                XAttribute fromFat2 = this.XmlNode.GetOptionalAttribute(IoConstantTranslationTable.FromFat2);
                if (fromFat2 != null)
                {
                    return true;
                }

                // Item Root
                else
                {
                    // The root entry is locked only at user level 0. All other entries follow the
                    // FileLockLevel setting.
                    if (this._id == IoConstants.DbRootId)  // Eintrag des Root ist gesperrt im Benutzermodus.
                    {
                        return 0 == this.FAT.UserLevel;
                    }
                    else
                    {
                        return LockConfiguration.Config.IsValueOf("FileLockLevel", "Temporär");
                    }
                }
            }
        }

        /// <summary>
        /// Gibt an, ob der Eintrag die vom Kunden genutzt werden dürfen, der Firmeneigentum ist und deswegen gesperrt ist.
        /// </summary>
        public bool IsFirmware
        {
            // Returns false without a table. XmlNode is read only after that check.
            get 
            {
                if (this.FAT != null)
                {
                    // The IsFirmware attribute only has to be present to return true. Without it,
                    // the same root and lock rules as IsReadOnly apply.
                    XAttribute isFirmware = this.XmlNode.GetOptionalAttribute(IoConstantTranslationTable.IsFirmware);

                    if (isFirmware == null)
                    {
                        // Item Root
                        if (this._id == IoConstants.DbRootId)
                        {
                            return 0 == this.FAT.UserLevel;
                        }
                        else
                        {
                            return LockConfiguration.Config.IsValueOf("FileLockLevel", "Temporär");
                        }
                    }

                    // Item Normal
                    else
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gibt den Typ des Elements zurück.
        /// </summary>
        public virtual DragAndDropFormat ElementType
        {
            get { return DragAndDropFormat.Unknown; }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property name when a setter passes no argument.
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName]string name = "")
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Whether this element is one of the root elements, whose names are not stored.
        /// </summary>
        internal bool IsRootItem
        {
            get { return IoConstantTranslationTable.RootElementFatName.ContainsKey(this.Id); }
        }

        /// <summary>
        /// Die Tabelle, zu der dieses Element gehört.
        /// </summary>
        internal KnittingElementAllocationTable FAT
        {
            get { return this._fat; }
            // Write-once: after the first non-null value, later assignments have no effect.
            set 
            {
                // Kann nur einmal gesetzt werden.
                if (this._fat == null)
                    this._fat = value;
            }
        }

        /// <summary>
        /// Hält das Datum fest, an dem das KnittingElement zuletzt modifiziert wurde.
        /// </summary>
        public DateTime? LastModify
        {
            get { return this._lastModify; }
            protected set
            {
                this._lastModify = value;
                this.Set(nameof(this.LastModify));
            }
        }

        /// <summary>
        /// Hält das Datum fest, an dem das KnittingElement erstellt wurde.
        /// </summary>
        public DateTime? Created
        {
            get { return this._created; }
            protected set
            {
                this._created = value;
                this.Set(nameof(this.Created));
            }
        }

        /// <summary>
        /// Hält den Namen fest, von dem, das Element angelegt wurde.
        /// </summary>
        public string Author
        {
            get { return this._author; }
            // Same rules as Name: root items ignore the assignment, and unchanged values are
            // neither written nor notified.
            set
            {
                if (this.IsRootItem == false)
                {
                    if (!string.Equals(this._author, value, StringComparison.Ordinal))
                    {
                        this._author = value;

                        this.Set(nameof(this.Author));

                        this.NotifyPropertyChanged(nameof(this.Author));
                    }
                }
            }
        }

        /// <summary>
        /// Gibt an ob die Property des Baseelements verändert wurde um schneller abfragen zu können ob an dieser Instanz
        /// Änderung vorgenommen wurde. (für z.B "Save as" in SaveThread eingesetzt).
        /// </summary>
        protected bool IsBaseModified
        {
            // Set switches this on. Nothing in this class switches it off again, so the saving
            // code has to reset it.
            get { return this._baseIsModified; }
            set { this._baseIsModified = value; }
        }

        protected bool IsModified
        {
            get { return this._isModified; }
            set { this._isModified= value; }
        }

        /// <summary>
        /// XmlNode vom dem es abgeleitet wurde.
        /// </summary>
        internal XElement XmlNode
        {
            get { return this._xmlNode; }
            set { this._xmlNode = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Speichert das Element nach dem gegebenen Schema.
        /// </summary>
        /// <param name="schema">Das Speicherschema.</param>
        /// <returns>Das gespeicherte XElement.</returns>
        public abstract XElement Save(IFatStorageSchema schema);

        /// <summary>
        /// Erstellt eine Kopie des Elements.
        /// </summary>
        internal abstract IFatElementBase CreateCopy();

        public abstract IFatElementBase LanvemexClone();

        /// <summary>
        /// Liest das Element aus dem gegebenen XElement.
        /// </summary>
        /// <param name="node">Das XElement.</param>
        internal abstract bool Load(XElement node);

        /// <summary>
        /// Wird aufgerufen, wenn sich die angegebene Eigenschaft geändert hat.
        /// </summary>
        /// <param name="memberName">(vom Compiler bestimmt, nicht ausfuellen)</param>
        internal abstract void Set([CallerMemberName] string memberName = "");

        /// <summary>
        /// Prüft, ob das Element zu den Suchmustern passt.
        /// </summary>
        /// <param name="searchDataTypes">Die zu durchsuchenden Daten.</param>
        /// <param name="patterns">Die Suchmuster.</param>
        internal abstract bool Matches(SearchDataTypes searchDataTypes, List<Regex> patterns);

        /// <summary>
        /// Schreibt je nach TagContext, Schreibkontext- und tag-Informationen der speziell ableitenden Klasse in das gegebene XElement
        /// hinein. Access, TagLevel uws.
        /// </summary>
        /// <param name="tagContext">Der TagContext.</param>
        /// <param name="knittingConfig">Das geöffnete XML-Dokument.</param>
        internal void Write(int tagContext, XElement knittingConfig)
        {
            // Only TC_ELEMENT writes anything. An empty name or author is passed as null instead
            // of an empty string. Dates are written as tick counts, for example 2000-01-01 00:00
            // becomes "630822816000000000".
            if (tagContext == IoConstants.TC_ELEMENT)
            {
                knittingConfig.SetOptionalAttributeValue(IoConstants.Tag_ANAME, !string.IsNullOrEmpty(this._name) ? this._name : null);
                knittingConfig.SetOptionalAttributeValue(IoConstants.Tag_ID, this._id);
                knittingConfig.SetOptionalAttributeValue(IoConstants.Tag_PARENTID, this.ParentId);
                knittingConfig.SetOptionalAttributeValue(IoConstants.Tag_AUTHOR, !string.IsNullOrEmpty(this._author) ? this._author.ToIoString() : null);
                knittingConfig.SetOptionalAttributeValue(IoConstants.Tag_MODIFICATION, this._lastModify != null ? ((DateTime)this._lastModify).Ticks.ToString() : null);
                knittingConfig.SetOptionalAttributeValue(IoConstants.Tag_CREATED, this._created != null ? ((DateTime)this._created).Ticks.ToString() : null);
            }
        }

        /// <summary>
        /// Lesen, Check und Erstellung der Modell-Objekt-Instanz in Reaktion auf den Tag-Kontext.
        /// </summary>
        /// <param name="tagContext">Der Tag-Kontext.</param>
        /// <param name="knittingConfig">Das geöffnete XML-Dokument.</param>
        internal void Read(int tagContext, XElement knittingConfig)
        {
            // Name, parent id, author and both dates are each read from the Tag_ attribute first,
            // falling back to the underscore-named one. The id has no fallback.
            if (tagContext == IoConstants.TC_ELEMENT)
            {
                XAttribute attribute;

                attribute = knittingConfig.GetOptionalAttribute(IoConstants.Tag_ANAME) 
                    ?? knittingConfig.GetOptionalAttribute(IoConstants._ANAME);

                if (attribute != null)
                    this._name = attribute.ToIoString();

                attribute = knittingConfig.GetOptionalAttribute(IoConstants.Tag_ID);

                if (attribute != null)
                {
                    if (!IoFatFileParser.TryParseStringId(attribute.ToIoString(), out this._id))
                    {
                        Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FAT.ToString(), IoConstantTranslationTable.FillOptionalAttributevalue(attribute.ToIoString()), ErrorType.ElementIdInvalid, Settings.Current.AppSettings.ShowAlwaysIdentifiers);
                    }
                }

                attribute = knittingConfig.GetOptionalAttribute(IoConstants.Tag_PARENTID) 
                    ?? knittingConfig.GetOptionalAttribute(IoConstants._PARENTID);

                if (attribute != null)
                {
                    if (!IoFatFileParser.TryParseStringId(attribute.ToIoString(), out this._parentId))
                    {
                        Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FAT.ToString(), IoConstantTranslationTable.FillOptionalAttributevalue(attribute.ToIoString()), ErrorType.ElementParentIdInvalid, Settings.Current.AppSettings.ShowAlwaysIdentifiers);
                    }
                }

                attribute = knittingConfig.GetOptionalAttribute(IoConstants.Tag_AUTHOR) 
                    ?? knittingConfig.GetOptionalAttribute(IoConstants._AUTHOR);

                if (attribute != null)
                    this._author = attribute.ToIoString();

                attribute = knittingConfig.GetOptionalAttribute(IoConstants.Tag_MODIFICATION) 
                    ?? knittingConfig.GetOptionalAttribute(IoConstants._MODIFICATION);

                if (attribute != null)
                {
                    long tempDateTime;

                    // The value is read as ticks. new DateTime throws ArgumentOutOfRangeException
                    // for negative counts or counts beyond DateTime.MaxValue, and that exception
                    // is not caught here.
                    if (IoFatFileParser.TryParseStringId(attribute.ToIoString(), out tempDateTime))
                    {
                        this._lastModify = new DateTime(tempDateTime);
                    }
                    else
                    {
                        Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FAT.ToString(), IoConstantTranslationTable.FillOptionalAttributevalue(attribute.ToIoString()), ErrorType.ElementDateTimeInvalid, Settings.Current.AppSettings.ShowAlwaysIdentifiers);
                    }
                }

                attribute = knittingConfig.GetOptionalAttribute(IoConstants.Tag_CREATED) 
                    ?? knittingConfig.GetOptionalAttribute(IoConstants._CREATED);

                if (attribute != null)
                {
                    long tempDateTime2;

                    if (IoFatFileParser.TryParseStringId(attribute.ToIoString(), out tempDateTime2))
                    {
                        this._created = new DateTime(tempDateTime2);
                    }
                    else
                    {
                        Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FAT.ToString(), IoConstantTranslationTable.FillOptionalAttributevalue(attribute.ToIoString()), ErrorType.ElementDateTimeInvalid, Settings.Current.AppSettings.ShowAlwaysIdentifiers);
                    }
                }

                // Schreibe den aktuellen XmlNode in den Fat-KnittingElement.
                this._xmlNode = knittingConfig;
            }
            else
            {
                Lanvemex.Components.Data.PatternData.FileReport.AddError(XTagFatTypes.FAT.ToString(), IoConstantTranslationTable.TagLevel, ErrorType.ElementBadXTag, Settings.Current.AppSettings.ShowAlwaysIdentifiers);
            }
        }

        /// <summary>
        /// Gibt das XElement dieses Elements zurück.
        /// </summary>
        /// <returns>Das XElement des Elements.</returns>
        internal XElement Serialize()
        {
            return this.XmlNode;
        }

        /// <summary>
        /// Überträgt die geänderte Eigenschaft in den XmlNode und setzt das Änderungsflag.
        /// </summary>
        /// <param name="tc">Der TagContext.</param>
        /// <param name="MemberName">Der caller-Name</param>
        protected void Set(int tc, string MemberName)
        {
            // Without an XmlNode nothing happens, so changes made before Read neither reach the
            // XML nor set the dirty flag.
            if (this.XmlNode != null)
            {
                // Hier wurde irgendetwas verändert, daher wird das Flag gesetzt der TreeView-Eintrag muss gespeichert werden.
                // Sobald dies gespeichert wurde hier muss dieses Flag dann vom SaveThread oder wo auch immer zurückgesetzt werden.
                this.IsBaseModified = true;

                if (tc == IoConstants.TC_ELEMENT)
                {
                    if (MemberName == nameof(Name))
                    {
                        // The Tag_ attribute is written and the underscore variant is cleared, so
                        // only one form of the value remains in the node.
                        this.XmlNode.SetOptionalAttributeValue(IoConstants.Tag_ANAME, !string.IsNullOrEmpty(this._name) ? this._name : null);
                        this.XmlNode.SetOptionalAttributeValue(IoConstants._ANAME, null);
                    }
                    else if (MemberName == nameof(Id))
                    {
                        // The id is written as its Guid string. Write passes the Guid value
                        // itself.
                        this.XmlNode.SetOptionalAttributeValue(IoConstants.Tag_ID, this._id.ToString());
                    }
                    else if (MemberName == nameof(ParentId))
                    {
                        this.XmlNode.SetOptionalAttributeValue(IoConstants.Tag_PARENTID, this.ParentId.ToString());
                    }
                    else if (MemberName == nameof(Author))
                    {
                        this.XmlNode.SetOptionalAttributeValue(IoConstants.Tag_AUTHOR, !string.IsNullOrEmpty(this._author) ? this._author : null);
                        this.XmlNode.SetOptionalAttributeValue(IoConstants._AUTHOR, null);
                    }
                    else if (MemberName == nameof(LastModify))
                    {
                        this.XmlNode.SetOptionalAttributeValue(IoConstants.Tag_MODIFICATION, this._lastModify != null ? ((DateTime)this._lastModify).Ticks.ToString() : null);
                        this.XmlNode.SetOptionalAttributeValue(IoConstants._MODIFICATION, null);
                    }
                    else if (MemberName == nameof(Created))
                    {
                        this.XmlNode.SetOptionalAttributeValue(IoConstants.Tag_CREATED, this._created != null ? ((DateTime)this._created).Ticks.ToString() : null);
                        this.XmlNode.SetOptionalAttributeValue(IoConstants._CREATED, null);
                    }
                    else
                    {
                        // MemberName default, nichts zutreffend, werfe also den Dirty-Flag.
                        this.IsBaseModified = true;
                    }
                }
                else
                {
                    this.IsBaseModified = true;
                }
            }
        }

        /// <summary>
        /// Aktualisiert die Pfadinformationen in der FAT nach einer Pfadänderung.
        /// </summary>
        protected void NotifyPathChanged()
        {
            // The table is refreshed only for the root, editable or selected items. The path
            // dictionary is updated before the branch cache, and the event flag is set last.
            if (this.IsRootItem || this.IsEditable || this.IsSelected)
            {
                this.FAT.UpdatePathDictionary(this.XmlNode);
                this.FAT.UpdateKnittingElementCacheByBranch(this.XmlNode);
                this.FAT.UnsafeAcceptKnittingElementChangedEvent = true;
            }
        }

        #endregion
    }
}
