/*
 * Collects column header items in an internal list and returns them as an array ordered by the
 * Index of each item's column properties. Items can be added one at a time or cleared together.
 * Reading Items sorts the stored list in place before copying it, so the stored order changes on
 * every read.
 */
#region Using Directives
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using System;
using System.Collections.Generic;
using System.Linq;
#endregion
namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// List of column header items
    /// </summary>
    public class ColumnHeaderItemList
    {
        /// <summary>
        /// All items of list
        /// </summary>
        public ColumnHeaderItem[] Items
        {
            get
            {
                // List.Sort is not stable, so items sharing the same Index may come out in any
                // relative order.
                headerItems.Sort(CompareDisplayIndex);
                return headerItems.ToArray();
            }
        }

        /// <summary>
        /// adds item to list
        /// </summary>
        /// <param name="item">item</param>
        public void Add(ColumnHeaderItem item)
		{
            headerItems.Add(item);
        }
        
		/// <summary>
        /// Removes all items
        /// </summary>
		public void Clear()
        {
            headerItems.Clear();
        }
        
        private readonly List<ColumnHeaderItem> headerItems = new List<ColumnHeaderItem>();


        /// <summary>
        /// Compares by Index only, ascending; for example indexes 3 and 1 return 1, which places
        /// the second item first.
        /// </summary>
        private static int CompareDisplayIndex(ColumnHeaderItem columnHeaderItem, ColumnHeaderItem headerItem)
        {
            if (columnHeaderItem.NewColumnPropertyWrapper.ColumnProperties.Index > headerItem.NewColumnPropertyWrapper.ColumnProperties.Index)
            {
                return 1;
            }

            if (columnHeaderItem.NewColumnPropertyWrapper.ColumnProperties.Index < headerItem.NewColumnPropertyWrapper.ColumnProperties.Index)
            {
                return -1;
            }

            return 0;
        }
    }
}
