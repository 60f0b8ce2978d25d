using Lanvemex.Components.Data.PatternData.Tables;
using System;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// View model for table YDI. No behavior is implemented in here.
    /// </summary>
    /// <seealso cref="Lanvemex.Components.ViewModelFactory.TableRepositoryItem{T}" />
    public class YdiItemViewModel : TableRepositoryItem<ITableYdi>, IYdiItemViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="YdiItemViewModel" /> class.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="tableItem">The table item.</param>
        public YdiItemViewModel(ITableYdi table, ITableItemYdi tableItem)
            : base(table, tableItem)
        {
        }
        #endregion Constructors

        #region IYdiItemViewModel

        #region class ITableItemYdiRo

        /// <summary>
        /// Gets a value indicating whether this instance is yd.
        /// </summary>
        /// <value><c>true</c> if this instance is yd; otherwise, <c>false</c>.</value>
        public bool IsYD
        {
            // Read-only; no write path goes through this view model.
            get { return Item.IsYD; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return Item.Name; }
            set
            {
                // Equal values return early so no write-back or notification happens.
                if (Name == value) return;
                // Writes the row, applies it to the table data, and only then notifies the
                // binding.
                ItemRw.Name = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the position left.
        /// </summary>
        /// <value>The position left.</value>
        public UInt16? PositionLeft
        {
            get { return Item.PositionLeft; }
            set
            {
                // Nullable comparison: null equals only null, so clearing a set position still
                // writes back.
                if (PositionLeft == value) return;
                ItemRw.PositionLeft = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the position right.
        /// </summary>
        /// <value>The position right.</value>
        public UInt16? PositionRight
        {
            get { return Item.PositionRight; }
            set
            {
                if (PositionRight == value) return;
                ItemRw.PositionRight = value;
                ApplyItemToData();
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the ydi.
        /// </summary>
        /// <value>The ydi.</value>
        public UInt16 YDI
        {
            // The YDI number is read-only and comes from the row.
            get { return Item.YDI; }
        }
        #endregion class ITableItemYdiRo
        #endregion IYdiItemViewModel

        #region properties

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        protected new ITableItemYdi Item
        {
            // Narrows the base item; the cast throws if the base holds a row of another kind.
            get { return (ITableItemYdi)base.Item; }
            set { base.Item = value; }
        }

        /// <summary>
        /// Yields null when the row is not writable as a YDI row, and the setters would then fail
        /// on it.
        /// </summary>
        protected new ITableItemYdiRw ItemRw => base.ItemRw as ITableItemYdiRw;
        #endregion

        #region overrides

        /// <summary>
        /// Updates the data item.
        /// </summary>
        public override void UpdateDataItem()
        {
            // Re-reads the row by key and refreshes all bindings, since any column may have
            // changed.
            Item = Table.Get(Key);
            OnAllPropertiesChanged();
        }
        #endregion
    }
}
