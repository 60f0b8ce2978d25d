using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources.Converter;
using Lanvemex.Components.UI.CommonResources.Helpers;
using System.Windows.Data;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Base data grid for editing table data.
    /// </summary>
    public class TableDataGridBase : DataGridBase
    {
        private static bool isResourceDictionaryLoaded = false;

        /// <summary>
        /// Initializes the <see cref="TableDataGridBase"/> class.
        /// </summary>
        static TableDataGridBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TableDataGridBase), new FrameworkPropertyMetadata(typeof(TableDataGridBase)));
            // The static constructor runs once per type, and the flag also keeps the shared table
            // dictionary from being merged twice. Application.Current must exist before the first
            // grid is created, or this line throws.
            if (!isResourceDictionaryLoaded)
            {
                SharedResourceDictionary tableResources = new SharedResourceDictionary(@"pack://application:,,,/Lanvemex;Component/Resources/TablesResourceDictionary.xaml");
                Application.Current.Resources.MergedDictionaries.Add(tableResources);
                isResourceDictionaryLoaded = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableDataGridBase"/> class.
        /// </summary>
        public TableDataGridBase()
        {
            this.CanUserResizeRows = false;
            this.CanUserDeleteRows = true;
            this.AutoGenerateColumns = false;
            this.PasteConverter = new Lanvemex.Components.UI.Tables.CopyPasteConverter();
            // This is null when the resource is not found, and in that case the grid has no column
            // selection menu.
            this.ColumnSelectionContextMenu = Application.Current.TryFindResource("ContextMenuColumnSelectionDefault") as ContextMenu;
        }

        internal bool CanExecuteDelete()
        {
            // ItemCollection implements IEditableCollectionView, which provides the Remove call
            // used during deletion.
            System.ComponentModel.IEditableCollectionView itemCol = this.Items;
            if (this.CanUserDeleteRows && itemCol != null)
            {
                IList toDelete = this.SelectedItems;
                if (PreviewDeleteItems != null)
                {
                    // The false argument marks a query from the command's can-execute check; the
                    // true argument is used when the delete really runs. The callback may return a
                    // filtered list, but it must not return null, because Count is read next.
                    toDelete = PreviewDeleteItems(toDelete, false);
                }
                if (toDelete.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the delete command can execute.
        /// </summary>
        /// <param name="e">The CanExecuteRoutedEventArgs instance containing the event data.</param>
        protected override void OnCanExecuteDelete(CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteDelete();
            e.Handled = true;
        }

        /// <summary>
        /// This override takes over deletion only when PreviewDeleteItems is set, and otherwise
        /// falls back to the base behaviour. If the filtered list is empty, nothing is deleted and
        /// the event stays unhandled.
        /// </summary>
        protected override void OnExecutedDelete(ExecutedRoutedEventArgs e)
        {
            // delegate the actual delete operation to the consuming client if a callback has been set
            if (PreviewDeleteItems != null)
            {
                IList toDelete = this.SelectedItems;
                toDelete = PreviewDeleteItems(toDelete, true);

                if (toDelete.Count > 0)
                {
                    // either delegate the deletion to a user definable function.
                    if (DeleteItemsFunction != null)
                    {
                        // When DeleteItemsFunction is set, it owns the removal entirely, so no
                        // transaction is opened here.
                        DeleteItemsFunction(toDelete);
                    }
                    // or delete the items directly.
                    else
                    {
                        System.ComponentModel.IEditableCollectionView itemCol = this.Items;
                        if (itemCol != null)
                        {
                            // All removals share one transaction, so a single undo restores every
                            // deleted row at once.
                            using (new TransactionUnit(TransactionId.EditView, true))
                            {
                                toDelete = new ArrayList(toDelete);
                                int selectedCount = toDelete.Count;
                                for (int i = 0; i < selectedCount; i++)
                                {
                                    object selectedItem = toDelete[i];
                                    // The new-item placeholder row can be selected, but it is not
                                    // a data item and cannot be removed from the view.
                                    if (selectedItem != CollectionView.NewItemPlaceholder)
                                    {
                                        itemCol.Remove(selectedItem);
                                    }
                                }
                            }
                        }
                    }
                    // Focus is returned to the grid so keyboard commands keep working after the
                    // rows disappear.
                    this.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                base.OnExecutedDelete(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Controls.ItemsControl.ItemsSourceChanged" /> event.
        /// </summary>
        /// <param name="oldValue">The old ItemsSource value.</param>
        /// <param name="newValue">The new ItemsSource value.</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Controls.DataGrid.Sorting" /> event.
        /// </summary>
        /// <param name="eventArgs">The <see cref="DataGridSortingEventArgs"/> instance containing the event data.</param>
        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            base.OnSorting(eventArgs);
        }
    }
}
