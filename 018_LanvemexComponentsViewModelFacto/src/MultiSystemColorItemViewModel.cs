namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ViewModel of a item of multi system color.
    /// </summary>
    public class MultiSystemColorItemViewModel : TableRepositoryItem<ITableMultiSystemColor>, IMultiSystemColorItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSystemColorItemViewModel"/> class.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="tableItem">The table item.</param>
        public MultiSystemColorItemViewModel(ITableMultiSystemColor table, ITableItemMultiSystemColor tableItem)
            : base(table, tableItem)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the slot A.
        /// </summary>
        /// <value>
        /// The slot A.
        /// </value>
        public Key16 SlotA
        {
            get
            {
                // Slots A to D map to colour indexes 0 to 3 of the item.
                return this.GetYcColor(0);
            }
        }

        /// <summary>
        /// Gets the slot B.
        /// </summary>
        /// <value>
        /// The slot B.
        /// </value>
        public Key16 SlotB
        {
            get
            {
                return this.GetYcColor(1);
            }
        }

        /// <summary>
        /// Gets the slot C.
        /// </summary>
        /// <value>
        /// The slot C.
        /// </value>
        public Key16 SlotC
        {
            get
            {
                return this.GetYcColor(2);
            }
        }

        /// <summary>
        /// Gets the slot D.
        /// </summary>
        /// <value>
        /// The slot D.
        /// </value>
        public Key16 SlotD
        {
            get
            {
                return this.GetYcColor(3);
            }
        }

        /// <summary>
        /// Gets the used colors in the multi system.
        /// </summary>
        /// <value>
        /// The colors.
        /// </value>
        public IEnumerable<Key16> GetYcColors
        {
            get
            {
                return this.Item.GetYcColors;
            }
        }

        /// <summary>
        /// Gets the colors and last directions in the multi system.
        /// </summary>
        /// <value>
        /// The colors.
        /// </value>
        public IEnumerable<Tuple<Key16, IControlDataEnums.CarriageDirection?>> GetYcColorsAndLastDirections
        {
            get
            {
                return this.Item.GetYcColorsAndLastDirections;
            }
        }

        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>
        /// The item.
        /// </value>
        public new ITableItemMultiSystemColor Item
        {
            get
            {
                // The base item is cast to the multi-system type. The constructor only ever
                // receives that type.
                return (ITableItemMultiSystemColor)base.Item;
            }

            set
            {
                base.Item = value;
            }
        }

        /// <summary>
        /// Gets the name of the multi system color.
        /// </summary>
        /// <value>
        /// The name of the multi system color.
        /// </value>
        public string MultiSystemColorName
        {
            get
            {
                return this.Key.GetMultiSystemColorName();
            }
        }

        /// <summary>
        /// Gets or sets the multi system knitting.
        /// </summary>
        /// <value>
        /// The multi system knitting.
        /// </value>
        public MultiSystem MultiSystemKnitting
        {
            get
            {
                return this.Item.MultiSystemKnitting;
            }

            set
            {
                // Unchanged values return early, so setting the same value writes no data and
                // raises no notification.
                if (this.MultiSystemKnitting != value)
                {
                    this.ItemRw.MultiSystemKnitting = value;

                    // The changed item is written back to the table before listeners are notified,
                    // so handlers read the new value.
                    this.ApplyItemToData();

                    this.OnAutoPropertyChanged(Property.NameOf(() => this.MultiSystemKnitting));
                }
            }
        }

        /// <summary>
        /// Gets the item rw.
        /// </summary>
        /// <value>
        /// The item rw.
        /// </value>
        protected new ITableItemMultiSystemColorRw ItemRw
        {
            get
            {
                return base.ItemRw as ITableItemMultiSystemColorRw;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Refresh Item from data.
        /// </summary>
        public override void UpdateDataItem()
        {
            // The item is reloaded from the table by key, replacing the local copy. Every property
            // is then raised, because any slot or direction may have changed.
            this.Item = this.Table.Get(this.Key);

            this.OnAllPropertiesChanged();
        }

        /// <summary>
        /// Gets the last direction at specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public IControlDataEnums.CarriageDirection? GetLastDirection(int index)
        {
            return this.Item.GetLastDirection(index);
        }

        /// <summary>
        /// Gets the yc key of the color at given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public Key16 GetYcColor(int index)
        {
            return this.Item.GetYcColor(index);
        }

        /// <summary>
        /// Gets the yc key of the color and the last direction at given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="colorKey">The color key.</param>
        /// <param name="lastDirection">The last direction.</param>
        public void GetYcColorAndLastDirection(int index, out Key16 colorKey, out IControlDataEnums.CarriageDirection? lastDirection)
        {
            this.Item.GetYcColorAndLastDirection(index, out colorKey, out lastDirection);
        }

        /// <summary>
        /// Resets the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void Reset(int index)
        {
            // Each write through ItemRw changes only the item copy. ApplyItemToData then stores it
            // in the table, and no change notification is raised here.
            this.ItemRw.Reset(index);

            this.ApplyItemToData();
        }

        /// <summary>
        /// Sets the last direction to the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="lastDirection">The last direction.</param>
        public void SetLastDirection(int index, IControlDataEnums.CarriageDirection? lastDirection)
        {
            this.ItemRw.SetLastDirection(index, lastDirection);

            this.ApplyItemToData();
        }

        /// <summary>
        /// Sets the color to the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="colorKey">The color key.</param>
        public void SetYcColor(int index, Key16 colorKey)
        {
            this.ItemRw.SetYcColor(index, colorKey);

            this.ApplyItemToData();
        }

        /// <summary>
        /// Sets the color and last direction to the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="colorKey">The color key.</param>
        /// <param name="lastDirection">The last direction.</param>
        public void SetYcColorAndLastDirection(int index, Key16 colorKey, IControlDataEnums.CarriageDirection? lastDirection)
        {
            // Colour and direction are set in one call, so the table is written only once.
            this.ItemRw.SetYcColorAndLastDirection(index, colorKey, lastDirection);

            this.ApplyItemToData();
        }

        #endregion Methods
    }
}
