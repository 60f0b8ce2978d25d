/*
 * ElementPanel shows one set of elements either in a ListBox or in a DataGrid and keeps the
 * selection of both views, and of the SelectedItem, SelectedItems and SelectedIndex dependency
 * properties, in step. A selection change on either view is copied to the other while a guard flag
 * is set, so the copy does not echo back through the other handler or the property callbacks.
 * UpdateSelectedItem then derives the single selected item and its index. Code that acts on one
 * view tests DataGridVisibility and treats anything but Visible as ListBox mode. Clicks on empty
 * space raise a bubbling reset event, and the ListBox supports inline renaming through
 * RenamingBehavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources.Helpers;

using System.Windows.Markup;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Interaction logic for ElementPanel.xaml
    /// </summary>
    public partial class ElementPanel
    {
        #region Dependency Property Backing Fields

        /// <summary>
        /// Items has no change callback and is not read anywhere in this class, so setting it has
        /// no effect here beyond storing the value.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(IEnumerable), typeof(ElementPanel), new PropertyMetadata(null));

        /// <summary>
        /// When a non-null collection is assigned, OnSortDescriptionsChanged copies its entries
        /// into the DataGrid's own sort; assigning null leaves the current DataGrid sort as it is.
        /// </summary>
        public static readonly DependencyProperty SortDescriptionsProperty =
            DependencyProperty.Register("SortDescriptions", typeof(SortDescriptionCollection),
                typeof(ElementPanel), new PropertyMetadata(null, OnSortDescriptionsChanged));

        public static readonly DependencyProperty ColumnsSourceProperty =
            DependencyProperty.Register("ColumnsSource", typeof(IEnumerable<NewColumnPropertyWrapper>), typeof(ElementPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(ElementPanel), new PropertyMetadata(null));

        /// <summary>
        /// With these defaults (DataGrid Collapsed, ItemsControl Visible) the panel starts in
        /// ListBox mode; only DataGridVisibility is read by the code below, ItemsControlVisibility
        /// is not.
        /// </summary>
        public static readonly DependencyProperty DataGridVisibilityProperty =
            DependencyProperty.Register("DataGridVisibility", typeof(Visibility), typeof(ElementPanel), new PropertyMetadata(Visibility.Collapsed));

        public static readonly DependencyProperty ItemsControlVisibilityProperty =
            DependencyProperty.Register("ItemsControlVisibility", typeof (Visibility), typeof (ElementPanel), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Two-way by default, so setting SelectedItem from UpdateSelectedItem writes back to a
        /// bound view model; SelectedItemChanged pushes outside changes into both views.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(IElementItem), typeof(ElementPanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedItemChanged));

        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(IList), typeof(ElementPanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemsChanged));

        /// <summary>
        /// Starts at -1, meaning no single selection; UpdateSelectedItem sets it to the item's
        /// position in the ListBox's Items.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof (int), typeof (ElementPanel), new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ElementContextMenuProperty =
            DependencyProperty.Register("ElementContextMenu", typeof(ContextMenu), typeof(ElementPanel), new FrameworkPropertyMetadata(null));

        #endregion

        #region Events and Routed Events

        /// <summary>
        /// Bubbling event, so handlers on ancestors of the panel receive it as well as handlers on
        /// the panel itself.
        /// </summary>
        public static readonly RoutedEvent ResetPanelOccuredEvent =
             EventManager.RegisterRoutedEvent("ResetPanelOccuredEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ElementPanel));

        public event RoutedEventHandler ResetPanelOccured
        {
            add { AddHandler(ResetPanelOccuredEvent, value); }
            remove { RemoveHandler(ResetPanelOccuredEvent, value); }
        }

        #endregion

        /// <summary>
        /// Re-entrancy guards: each is true only while one view's selection is being copied into
        /// the other, and while either is true the other view's handler and both selection property
        /// callbacks do nothing.
        /// </summary>
        private bool isUpdatingListBox,
                     isUpdatingDataGrid;

        #region Properties

        public IEnumerable Items
	    {
		    get { return (IEnumerable)GetValue(ItemsProperty); }
		    set { SetValue(ItemsProperty, value); }
	    }

        public SortDescriptionCollection SortDescriptions
        {
            get { return (SortDescriptionCollection)GetValue(SortDescriptionsProperty); }
            set { SetValue(SortDescriptionsProperty, value); }
        }

        public IEnumerable<NewColumnPropertyWrapper> ColumnsSource
        {
            get { return (IEnumerable<NewColumnPropertyWrapper>) GetValue(ColumnsSourceProperty); }
            set { SetValue(ColumnsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public Visibility DataGridVisibility
	    {
            get { return (Visibility)GetValue(DataGridVisibilityProperty); }
            set { SetValue(DataGridVisibilityProperty, value); }
	    }

        public Visibility ItemsControlVisibility
        {
            get { return (Visibility)GetValue(ItemsControlVisibilityProperty); }
            set { SetValue(ItemsControlVisibilityProperty, value); }
        }

        public IElementItem SelectedItem
        {
            get { return (IElementItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IList SelectedItems
        {
            get { return (IList) GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public int SelectedIndex
	    {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
	    }

	    public ContextMenu ElementContextMenu
	    {
            get { return (ContextMenu) GetValue(ElementContextMenuProperty); }
            set { SetValue(ElementContextMenuProperty, value); }
	    }

        /// <summary>
        /// Set by StartRenaming and cleared when the text block leaves edit mode; nothing in this
        /// class reads it.
        /// </summary>
        public bool IsRenamingActive { get; set; }

        #endregion

        public ElementPanel()
        {
            InitializeComponent();

            Loaded += OnElementPanelLoaded;
        }

        #region Public Methods

        /// <summary>
        /// Only raises ResetPanelOccured; no selection is cleared here, that is left to the event's
        /// handlers.
        /// </summary>
        public void ResetSelection()
        {
            var newEventArgs = new RoutedEventArgs(ResetPanelOccuredEvent);
            RaiseEvent(newEventArgs);
        }

        // call this method only when renaming is active
        public void CommitRenaming()
        {
            // Only acts in ListBox mode, and only when the SelectedItem has a generated container;
            // otherwise the call does nothing.
            if (DataGridVisibility != Visibility.Visible)
            {
                var item = Listbox.ItemContainerGenerator.ContainerFromItem(SelectedItem) as ListBoxItem;
                if (item != null)
                {
                    var textBlock = VisualHelperClass.FindChild<RenamingTextBlock>(item, "");
                    textBlock.CommitEditing();
                }
            }
        }

        /// <summary>
        /// The caller supplies the ListBox container to edit.
        /// </summary>
        public void StartRenaming(ListBoxItem item)
        {
            IsRenamingActive = true;

            // LeftEditMode is subscribed only when a text block was returned, and its handler is
            // what clears IsRenamingActive again.
            var textBlock = RenamingBehavior.EnterEditMode(item);
            if (textBlock != null)
                textBlock.LeftEditMode += TextBlockOnLeftEditMode;
        }

        #endregion

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // In DataGrid mode the whole method body, including the base call, is skipped.
            if (DataGridVisibility != Visibility.Visible)
            {
                var mouseOverFlag = false;

                // ContainerFromItem gives null for items whose container has not been generated,
                // so such items can never count as being under the mouse.
                foreach (var item in Listbox.Items)
                {
                    var container = Listbox.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
                    if (container != null && container.IsMouseOver)
                    {
                        mouseOverFlag = true;
                    }
                }

                // Example: clicking below the last row of a three-item list finds no hovered
                // container, so the reset event is raised.
                if (!mouseOverFlag)
                {
                    ResetSelection();
                }

                base.OnMouseDown(e);
            }
        }

        private static void OnSortDescriptionsChanged(DependencyObject depObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            var elementPanel = (depObject as ElementPanel);
            var sortDescriptionCollection = eventArgs.NewValue as SortDescriptionCollection;

            // A null new value or a non-ElementPanel sender is ignored, keeping the existing sort.
            if (elementPanel != null && sortDescriptionCollection != null)
            {
                // Clearing first makes the DataGrid's sort equal the new collection rather than a
                // merge with the old one; the ListBox's sort is not touched.
                elementPanel.Datagrid.Items.SortDescriptions.Clear();
                foreach (SortDescription sortDescription in sortDescriptionCollection)
                {
                    elementPanel.Datagrid.Items.SortDescriptions.Add(sortDescription);
                }
            }
        }

        private void OnElementPanelLoaded(object sender, RoutedEventArgs e)
        {
            var elementPanel = sender as ElementPanel;
            if (elementPanel != null)
            {
                // The template is applied once on Loaded; ItemTemplate has no change callback, so
                // a later change does not reach the ListBox.
                var listBox = elementPanel.FindVisualChild<ListBox>();

                if (listBox != null)
                {
                    listBox.ItemTemplate = (DataTemplate)elementPanel.GetValue(ItemTemplateProperty);
                }
            }
        }

        #region Sync Events

        private void OnListBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while the DataGrid handler is itself writing the ListBox selection, which
            // stops the two handlers from bouncing.
            if (!isUpdatingDataGrid)
            {
                var listBox = sender as ListBox;

                if (listBox != null)
                {
                    // Setting this flag before assigning SelectedItems makes
                    // OnSelectedItemsChanged skip, so the assignment does not re-add items to both
                    // views.
                    isUpdatingListBox = true;

                    // SelectedItems now refers to the ListBox's own SelectedItems collection, not
                    // a copy.
                    SelectedItems = listBox.SelectedItems;

                    // The DataGrid selection is rebuilt from its own Items, so items absent from
                    // the DataGrid are never added to it.
                    Datagrid.SelectedItems.Clear();
                    foreach (var item in Datagrid.Items)
                    {
                        if (SelectedItems.Contains(item))
                        {
                            Datagrid.SelectedItems.Add(item);
                        }
                    }
                    
                    // Cleared before UpdateSelectedItem so that setting SelectedItem there reaches
                    // SelectedItemChanged and updates both views.
                    isUpdatingListBox = false;

                    UpdateSelectedItem();
                }
            }
        }

        private void OnDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!isUpdatingListBox)
            {
                var dataGrid = sender as DataGridBase;

                if (dataGrid != null)
                {
                    isUpdatingDataGrid = true;

                    // Mirror of the ListBox path: SelectedItems becomes the DataGrid's collection
                    // and the ListBox is rebuilt from it.
                    SelectedItems = dataGrid.SelectedItems;

                    Listbox.SelectedItems.Clear();
                    foreach (var item in Listbox.Items)
                    {
                        if (SelectedItems.Contains(item))
                        {
                            Listbox.SelectedItems.Add(item);
                        }
                    }
                    
                    isUpdatingDataGrid = false;

                    UpdateSelectedItem();
                }
            }
        }

        private static void SelectedItemChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var elementPanel = dependencyObject as ElementPanel;
            var selectedItem = dependencyPropertyChangedEventArgs.NewValue;

            // A null new value is ignored, so clearing SelectedItem does not clear either view's
            // selection.
            if (elementPanel != null && selectedItem != null && !elementPanel.isUpdatingDataGrid && !elementPanel.isUpdatingListBox)
            {
                // Update the other side
                elementPanel.Listbox.SelectedItem = selectedItem;
                elementPanel.Datagrid.SelectedItem = selectedItem;
            }
        }

        private static void OnSelectedItemsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var elementPanel = dependencyObject as ElementPanel;
            var selectedItems = dependencyPropertyChangedEventArgs.NewValue as IList;

            // Items are added without clearing first, so the new list is merged into whatever each
            // view already has selected.
            if (elementPanel != null && selectedItems != null && !elementPanel.isUpdatingDataGrid && !elementPanel.isUpdatingListBox)
            {
                // Update the other side
                foreach (var selectedItem in selectedItems)
                {
                    elementPanel.Listbox.SelectedItems.Add(selectedItem);
                    elementPanel.Datagrid.SelectedItems.Add(selectedItem);
                }
            }
        }

        #endregion

        private void UpdateSelectedItem()
        {
            // With zero items nothing changes; SelectedItem and SelectedIndex keep their previous
            // values.
            if (SelectedItems.Count == 1)
            {
                // Refresh the selected item
                SelectedItem = (IElementItem)SelectedItems[0];
                // IndexOf returns -1 if the item is not in the ListBox's Items; example: selecting
                // the third row gives 2.
                SelectedIndex = Listbox.Items.IndexOf(SelectedItem);
                Listbox.ScrollIntoView(SelectedItem);
            }
            else if (SelectedItems.Count > 1)
            {
                // Example: selecting three rows sets SelectedItem to null and SelectedIndex to -1
                // instead of picking one of them.
                SelectedItem = null;
                SelectedIndex = -1;
            }
        }

        private void TextBlockOnLeftEditMode(object sender, RoutedEventArgs routedEventArgs)
        {
            // Runs when the text block subscribed in StartRenaming leaves edit mode, ending the
            // renaming state.
            IsRenamingActive = false;
        }
    }
}
