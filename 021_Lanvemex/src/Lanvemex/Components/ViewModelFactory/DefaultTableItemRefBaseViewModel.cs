/*
 * Abstract view-model bases for table item references: the non-generic class holds the key, kind,
 * indicator text and usage flags, and the generic subclass adds a DataItem typed to the referenced
 * item.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using System;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class DefaultTableItemRefBaseViewModel : BindingBase, ITableItemRefBaseViewModel
    {
        #region public

        #region public properties

        public String IndicatorText { get; set; }
        public Boolean IsUsed { get; set; }
        public Boolean IsUsedForSave { get; set; }
        #endregion

        #endregion

        #region IRepositoryBindingBase Members

        public ITableItemRefBase DataItem { get; set; }
        public Key16 Key { get; set; }
        public TableKind Kind { get; set; }

        public void OnLanguageChanged()
        {
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Always returns 0, so every instance compares equal to any object.
        /// </summary>
        public int CompareTo(object obj)
        {
            return 0;
        }
        #endregion
    }

    public abstract class DefaultTableItemRefBaseViewModel<TDataTableItem> : DefaultTableItemRefBaseViewModel, ITableItemRefBaseViewModel<TDataTableItem>
        where TDataTableItem : ITableItemRefBase
    {
        #region public

        #region public properties

        /// <summary>
        /// Declares a separate auto-property that hides the base DataItem, so values set through
        /// one are not seen through the other.
        /// </summary>
        public TDataTableItem DataItem { get; set; }

        #endregion

        #endregion
    }
}
