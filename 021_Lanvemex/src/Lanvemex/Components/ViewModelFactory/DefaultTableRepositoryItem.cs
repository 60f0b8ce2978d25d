/*
 * Minimal ITableRepositoryItem whose state lives entirely in auto-properties and whose identity is
 * its Key. Equality compares keys only. Ordering goes through CompareItemsByKey, which puts null
 * before any item and otherwise defers to Key16's own comparison. Loading, saving, cloning,
 * copying and read-only wrapping load nothing and return false, null or a default key, and no
 * property setter raises PropertyChanged.
 */
using Lanvemex.Components.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultTableRepositoryItem : ITableRepositoryItem
    {
        #region public

        #region public constructors
        public DefaultTableRepositoryItem() { }
        #endregion

        #region public properties

        public String Description { get; set; }
        public UInt16 DirectIndex { get; set; }
        public Boolean HasSubItems { get; set; }
        public Color IndicatorColor { get; set; }
        public String DisplayText { get; set; }
        public String IndicatorIconResource { get; set; }
        public String IndicatorText { get; set; }
        public Boolean IsAutomatic { get; set; }
        public Boolean IsDirectValue { get; set; }
        public Boolean IsFavorite { get; set; }
        public Boolean IsMainItem { get; set; }
        public Boolean IsOverwritable { get; set; }
        public Boolean IsReadOnly { get; set; }
        public Boolean IsSintral { get; set; }
        public Boolean IsSubItem { get; set; }
        public Boolean IsUsed { get; set; }
        public ITableItemBase Item { get; set; }
        public DataColor ItemColor { get; set; }
        public Key16 Key { get; set; }
        public TableKind Kind { get; set; }
        public UInt16 MainIndex { get; set; }
        /// <summary>
        /// This public SubIndex and the explicit ITableRepositoryItem.SubIndex below are separate
        /// properties with separate storage.
        /// </summary>
        public UInt16 SubIndex { get; set; }
        /// <summary>
        /// Reads through an ITableRepositoryItem reference see this nullable value instead; it
        /// starts as null whatever the public SubIndex holds.
        /// </summary>
        UInt16? ITableRepositoryItem.SubIndex { get; set; }
        public TranslationDictionary Translation { get; set; }
        #endregion

        #region public events

        #region PropertyChanged (WPFToolkit)
        /// <summary>
        /// Provides property change notifications.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property that has changed.
        /// </param>
        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // With no subscribers, returns before allocating event arguments.
            if (this.PropertyChanged == null)
            {
                return;
            }
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #endregion

        #region public methods

        public void OnLanguageChanged()
        {
        }

        /// <summary>
        /// Reads nothing from the element and reports failure.
        /// </summary>
        bool ITableRepositoryItem.Load(XElement xElem)
        {
            return false;
        }

        /// <summary>
        /// The ITableRepositoryItem and IDataContract Save members both return null without writing
        /// to the element.
        /// </summary>
        XElement ITableRepositoryItem.Save(IStorageSchema schemaVersion, XElement xElem)
        {
            return null;
        }

        public void UpdateDataItem()
        {
        }

        XElement IDataContract.Save(IStorageSchema schemaVersion, XElement xElem)
        {
            return null;
        }

        /// <summary>
        /// Ignores subIndex and returns a default Key16.
        /// </summary>
        public Key16 CreateKey(UInt16 subIndex)
        {
            return new Key16();
        }

        bool IDataContract.Load(XElement xElem)
        {
            return false;
        }
        #endregion

        #endregion

        #region ILanvemexCloneable Members

        /// <summary>
        /// Returns null rather than a copy.
        /// </summary>
        public ITableItemBaseRw LanvemexClone()
        {
            return null;
        }
        #endregion

        #region ITableItemBase Members

        public ITableItemBase AsReadOnly()
        {
            return null;
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Puts null before any item: (null, null) gives 0, (null, x) gives -1 and (x, null) gives
        /// 1; two non-null items compare by Key.
        /// </summary>
        public int CompareItemsByKey(ITableRepositoryItem item1, ITableRepositoryItem item2)
        {
            if (item1==null)
            {
                if (item2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (item2 == null)
                {
                    return 1;
                }
                else
                {
                    return item1.Key.CompareTo(item2.Key);
                }
            }
        }

        /// <summary>
        /// Copies nothing into the target item.
        /// </summary>
        void ITableRepositoryItem.CopyTo(ITableItemBaseRw item)
        {
        }
        #endregion

        #region ITableItemBaseRw Members

        void ITableItemBaseRw.CopyTo(ITableItemBaseRw item)
        {
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Objects that are not repository items, including null, give 1 and place this item after
        /// them; otherwise the keys are compared, since this is never null.
        /// </summary>
        public int CompareTo(object obj)
        {
            var item = obj as ITableRepositoryItem;
            if (item != null)
            {
                return this.CompareItemsByKey(this, item);
            }
            return 1;
        }
        #endregion

        #region IEquatable<ITableRepositoryItem> Members

        /// <summary>
        /// Equal when the keys are equal, whatever the other properties hold; null gives false.
        /// </summary>
        public bool Equals(ITableRepositoryItem other)
        {
            if (other == null)
            {
                return false;
            }
            var key = this.Key;
            return key.Equals(other.Key);
        }
        #endregion
    }
}
