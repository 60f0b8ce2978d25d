namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.ComponentModel;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface to all items in <see cref="ITableRefBaseViewModel"/>
    /// </summary>
    public interface ITableItemRefBaseViewModel : IRepositoryItem, INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// Both flags are plain settable bools with no null state.
        /// </summary>
        bool IsUsed { get; set; }

        bool IsUsedForSave { get; set; }

        /// <summary>
        /// This untyped DataItem is hidden by the typed one in the generic interface below.
        /// </summary>
        ITableItemRefBase DataItem { get; }

        Key16 Key { get; set; }

        /// <summary>
        /// Kind is get-only, while Key is settable.
        /// </summary>
        TableKind Kind { get; }
    }

    /// <summary>
    /// Interface to all items in <see cref="ITableRefBaseViewModel" />
    /// </summary>
    /// <typeparam name="TDataTableItem">The type of the data table item.</typeparam>
    public interface ITableItemRefBaseViewModel<out TDataTableItem> : ITableItemRefBaseViewModel
        where TDataTableItem : ITableItemRefBase
    {
        /// <summary>
        /// The new keyword hides the base DataItem with the typed one. The out modifier lets
        /// ITableItemRefBaseViewModel&lt;Derived&gt; be used as
        /// ITableItemRefBaseViewModel&lt;Base&gt;.
        /// </summary>
        new TDataTableItem DataItem
        {
            get;
        }
    }
}
