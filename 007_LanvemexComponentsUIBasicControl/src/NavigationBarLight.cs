/*
 * Shows a set of navigation items and keeps their selection state in step with a templated
 * ListView. Whenever Items changes, ButtonInfos is rebuilt from ItemsSource. A selection made in
 * the template's PART_ButtonListView goes through UpdateSelectedItem, which sets IsSelected on
 * every item and then sets SelectedItem. The SelectedItem change callback also clears the old item
 * and marks the new one. When a drag is dropped or leaves the bar, every element in
 * highlightedElements has its IsDragOver flag reset and the collection is emptied.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class NavigationBarLight : ItemsControl
    {
        #region Data

        /// <summary>
        /// The default is 18.0, so ButtonHeight reads 18 until it is set.
        /// </summary>
        public static readonly DependencyProperty ButtonHeightProperty =
            DependencyProperty.Register("ButtonHeight", typeof (double), typeof (NavigationBarLight),
                                        new PropertyMetadata(18.0));

        /// <summary>
        /// The change callback flips IsSelected on the old and new values, so setting SelectedItem
        /// from code alone also updates item state.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof (INavigationBarItem), typeof (NavigationBarLight),
                                        new PropertyMetadata(null, OnSelectedItemChanged));

        public static readonly DependencyProperty ContextMenuGroupAreaProperty = DependencyProperty.Register(
            "ContextMenuGroupArea", typeof (System.Windows.Controls.ContextMenu), typeof (NavigationBarLight),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ContextMenuGroupButtonProperty =
            DependencyProperty.Register("ContextMenuGroupButton", typeof (System.Windows.Controls.ContextMenu),
                                        typeof (NavigationBarLight),
                                        new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof (object), typeof (NavigationBarLight), new PropertyMetadata(null));

        /// <summary>
        /// This stays null when the template has no ListView named PART_ButtonListView, and then
        /// ListView selection never reaches SelectedItem.
        /// </summary>
        ListView buttonListView;
        #endregion Data
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigationBarLight()
        {
            this.Focusable = false;
            ButtonInfos = new ObservableCollection<INavigationBarItem>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Height of the button
        /// </summary>
        public double ButtonHeight
        {
            get { return (double)GetValue(ButtonHeightProperty); }
            set { SetValue(ButtonHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        /// <value>The selected item.</value>
        public INavigationBarItem SelectedItem
        {
            get { return (INavigationBarItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public System.Windows.Controls.ContextMenu ContextMenuGroupButton
        {
            get { return (System.Windows.Controls.ContextMenu)GetValue(ContextMenuGroupButtonProperty); }
            set { SetValue(ContextMenuGroupButtonProperty, value); }
        }

        public System.Windows.Controls.ContextMenu ContextMenuGroupArea
        {
            get { return (System.Windows.Controls.ContextMenu)GetValue(ContextMenuGroupAreaProperty); }
            set { SetValue(ContextMenuGroupAreaProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        [Bindable(true)]
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public ObservableCollection<INavigationBarItem> ButtonInfos { get; set; }

        #endregion Properties
        #region Overrides of FrameworkElement
        public override void OnApplyTemplate()
        {
            buttonListView = VisualHelperClass.FindChild<ListView>(this, "PART_ButtonListView", null);
            if (null != buttonListView)
            {
                // Removing the handler before adding it keeps a single subscription when the
                // template is applied again to the same ListView, so one selection change calls
                // UpdateSelectedItem only once.
                buttonListView.SelectionChanged -= OnSelectedItemChanged;
                buttonListView.SelectionChanged += OnSelectedItemChanged;
            }

            base.OnApplyTemplate();
        }
        #endregion

        /// <summary>
        /// These are elements whose IsDragOver attached value was set; ResetDragDropVisualisation
        /// sets each one back to false and empties the collection.
        /// </summary>
        private readonly Collection<FrameworkElement> highlightedElements = new Collection<FrameworkElement>();

        #region Overrides of Control
        protected override void OnPreviewDrop(DragEventArgs e)
        {
            // Highlights are cleared on both drop and drag leave, so no element keeps its
            // drag-over look once the drag ends.
            ResetDragDropVisualisation();

            base.OnPreviewDrop(e);
        }

        protected override void OnPreviewDragLeave(DragEventArgs e)
        {
            ResetDragDropVisualisation();
            base.OnPreviewDragLeave(e);
        }
        #endregion

        #region Private Methods

        private void ResetDragDropVisualisation()
        {
            foreach (var frameworkElement in highlightedElements)
            {
                frameworkElement.SetValue(UI.CommonResources.Attached.InternalMelnoroProperties.IsDragOverProperty, false);
            }
            highlightedElements.Clear();
        }
        #endregion
        #region Overrides of ItemsControl

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // The collection is rebuilt from scratch on every Items change, reading only
            // ItemsSource, so with ItemsSource null it stays empty even if Items holds entries
            // added directly. Items that are not INavigationBarItem are added as null: an
            // ItemsSource of three objects where one is not gives three entries, one of them null.
            ButtonInfos.Clear();
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    ButtonInfos.Add(item as INavigationBarItem);
                }
            }
        }

        #endregion

        #region Private Methods

        private void UpdateSelectedItem(INavigationBarItem currentSelectedItem)
        {
            // Items that are not INavigationBarItem are skipped. For example, with items A, B, C
            // and B chosen, A and C get IsSelected false and B gets true.
            foreach (object i in Items)
            {
                INavigationBarItem item = i as INavigationBarItem;
                if (item != null)
                {
                    item.IsSelected = item.Equals(currentSelectedItem) ? true : false;
                }
            }
            // SelectedItem is set after the loop, so when the value changes the property callback
            // repeats the same result for the old and new items.
            SelectedItem = currentSelectedItem;
        }

        /// <summary>
        /// Only the old and new values are touched here, so any other item keeps whatever
        /// IsSelected it already had.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            INavigationBarItem oldItem = e.OldValue as INavigationBarItem;
            INavigationBarItem newItem = e.NewValue as INavigationBarItem;

            if (oldItem != null)
            {
                oldItem.IsSelected = false;
            }

            if (newItem != null)
            {
                newItem.IsSelected = true;
            }
        }

        void OnSelectedItemChanged(object sender, RoutedEventArgs e)
        {
            ListView listViewgroupConnector = sender as ListView;
            if (null != listViewgroupConnector)
            {
                INavigationBarItem item = (INavigationBarItem) listViewgroupConnector.SelectedItem;
                // A null selection, such as a cleared ListView selection, is ignored, so
                // SelectedItem keeps its last item.
                if (null != item)
                    UpdateSelectedItem((INavigationBarItem) listViewgroupConnector.SelectedItem);
            }
        }

        #endregion
    }
}
