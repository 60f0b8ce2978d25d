/*
 * Presents one plating color row as a view model whose slot colors and keys come from that row.
 * Read members delegate straight to Item. Each write member changes the writable row through
 * ItemRw and then calls ApplyItemToData, so the row is already modified when that call runs.
 * UpdateDataItem reloads the row by key and re-notifies every property.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;



namespace Lanvemex.Components.ViewModelFactory
{
    public class PlatingColorItemViewModel : TableRepositoryItem<ITablePlatingColor>,
        IPlatingColorItemViewModel
    {
        public PlatingColorItemViewModel(ITablePlatingColor table, ITableItemPlatingColor tableItem)
            : base(table, tableItem)
        { }

        // Public Properties
        public IEnumerable<Key16> GetYcColors { get { return Item.GetYcColors; } }
        public IEnumerable<Tuple<Key16,Key16>> GetYcColorsAndYpiKeys { get { return Item.GetYcColorsAndYpiKeys; } }

        /// <summary>
        /// Hides the base Item with the plating color type. The getter casts, so a base item of
        /// another type throws InvalidCastException.
        /// </summary>
        public new ITableItemPlatingColor Item { get { return (ITableItemPlatingColor)base.Item; } set { base.Item = value; } }

        public string PlatingColorName => Key.GetPlatingColorName();

        /// <summary>
        /// SlotA to SlotD read slot indices 0 to 3 through GetYcColor. These getters raise no
        /// change of their own, which is why UpdateDataItem notifies all properties.
        /// </summary>
        public Key16 SlotA { get { return GetYcColor(0); } }
        public Key16 SlotB { get { return GetYcColor(1); } }
        public Key16 SlotC { get { return GetYcColor(2); } }
        public Key16 SlotD { get { return GetYcColor(3); } }
        
        protected new ITableItemPlatingColorRw ItemRw { get { return base.ItemRw as ITableItemPlatingColorRw; } }

        public override void UpdateDataItem()
        {
            // Reloading by Key replaces the held row, so values written to the table elsewhere
            // become visible here.
            this.Item = this.Table.Get(this.Key);
            this.OnAllPropertiesChanged();
        }

        public Key16 GetYcColor(int index)
        { return Item.GetYcColor(index); }

        public void GetYcColorAndYpiKey(int index, out Key16 colorKey, out Key16 ypiKey)
        { Item.GetYcColorAndYpiKey(index, out colorKey, out ypiKey); }

        public Key16 GetYpiKey(int index)
        { return Item.GetYpiKey(index); }

        public void Reset(int index)
        {
            // The row is changed before ApplyItemToData is called, and each setter below keeps the
            // same order.
            ItemRw.Reset(index);
            ApplyItemToData();
        }

        public void SetYcColor(int index, Key16 colorKey)
        {
            ItemRw.SetYcColor(index, colorKey);
            ApplyItemToData();
        }

        public void SetYcColorAndYpiKey(int index, Key16 colorKey, Key16 ypiKey)
        {
            ItemRw.SetYcColorAndYpiKey(index, colorKey, ypiKey);
            ApplyItemToData();
        }

        public void SetYpiKey(int index, Key16 ypiKey)
        {
            ItemRw.SetYpiKey(index, ypiKey);
            ApplyItemToData();
        }
    }
}
