using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.CommonResources.Attached;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// The navigation bar displays a set of buttons that each represents 
    /// a certain area inside the application. 
    /// Selecting a different button changes the view or content region of the application.
    /// For that purpose the buttons that exceed the available height will be displayed in the bottom area 
    /// - represented by a smaller button with one icon.
    /// </summary>
    public class NavigationBar : ItemsControl
    {
        #region Member

        /// <summary>
        /// Defines the margin between the buttons.
        /// </summary>
        private const int MarginBetweenButtons = 2;

        /// <summary>
        /// Defines the width of the buttons which display one image.
        /// </summary>
        private const int IconButtonWidth = 28;

        /// <summary>
        /// Listview containing the standard buttons.
        /// </summary>
        private ListView buttonListView;

        /// <summary>
        /// Listview containing the icon buttons.
        /// </summary>
        private ListView iconListView;

        /// <summary>
        /// The DependencyProperty for the <see cref="ButtonHeight"/> property.
        /// </summary>
        public static readonly DependencyProperty ButtonHeightProperty =
            DependencyProperty.Register("ButtonHeight", typeof(double), typeof(NavigationBar), new PropertyMetadata((double)18));

        /// <summary>
        /// The DependencyProperty for the <see cref="SelectedItem"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(INavigationBarItem), typeof(NavigationBar), new PropertyMetadata(null, OnSelectedItemChanged));

        /// <summary>
        /// The DependencyProperty for the <see cref="MaximalHeight"/> property.
        /// </summary>
        public static readonly DependencyProperty MaximalHeightProperty =
            DependencyProperty.Register("MaximalHeight", typeof(double), typeof(NavigationBar), 
            new PropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// Stores the highlighted UIElements.
        /// </summary>
        private readonly Collection<FrameworkElement> highlightedElements = new Collection<FrameworkElement>();

        /// <summary>
        /// Stores the INavigationBarItems which are displayed as icons.
        /// </summary>
        private readonly ObservableCollection<INavigationBarItem> icons = new ObservableCollection<INavigationBarItem>();
         

        /// <summary>
        /// A dependency property for the 
        /// <see cref="ContextMenuGroupArea"/> property.
        /// </summary>
        public static readonly DependencyProperty ContextMenuGroupAreaProperty =
            DependencyProperty.Register("ContextMenuGroupArea", typeof(ContextMenu), typeof(NavigationBar), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// A dependency property for the 
        /// <see cref="ContextMenuGroupIconButton"/> property.
        /// </summary>
        public static readonly DependencyProperty ContextMenuGroupIconButtonProperty =
            DependencyProperty.Register("ContextMenuGroupIconButton", typeof(ContextMenu), typeof(NavigationBar), new PropertyMetadata(null));

        /// <summary>
        /// A dependency property for the 
        /// <see cref="ContextMenuGroupButton"/> property.
        /// </summary>
        public static readonly DependencyProperty ContextMenuGroupButtonProperty =
            DependencyProperty.Register("ContextMenuGroupButton", typeof(ContextMenu), typeof(NavigationBar), new FrameworkPropertyMetadata(null));

        /// <summary>
        ///     A dependency property for the 
        ///     <see cref="Content"/> property.
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(NavigationBar), new PropertyMetadata(null));

        #endregion Member
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationBar"/> class.
        /// </summary>
        public NavigationBar()
        {
            // Keeps the bar itself out of the keyboard tab order; focus goes only to the buttons
            // inside the list views.
            Focusable = false;

            // Both collections exist before the template is applied, so UpdateButtons and
            // UpdateIcons can clear and fill them without null checks.
            ButtonInfos = new ObservableCollection<INavigationBarItem>();
            IconButtonInfos = new ObservableCollection<INavigationBarItem>();
        }

        /// <summary>
        /// Gets and sets the maximum height the control should use.
        /// </summary>
        /// <remarks>
        /// Default value is PositiveInfinity.
        /// </remarks>
        public double MaximalHeight
        {
            get { return (double)GetValue(MaximalHeightProperty); }
            set { SetValue(MaximalHeightProperty, value); }
        }

        /// <summary>
        /// Gets and sets the height of each navigation.
        /// </summary>
        /// <remarks>
        /// Default height is 18. Note that the margin between the button
        /// must also be used when calculating the number of buttons that are visible
        /// in the actual area.
        /// </remarks>
        public double ButtonHeight
        {
            get { return (double)GetValue(ButtonHeightProperty); }
            set { SetValue(ButtonHeightProperty, value); }
        }

        /// <summary>
        /// Gets and sets the currently selected item.
        /// </summary>
        public INavigationBarItem SelectedItem
        {
            get { return (INavigationBarItem)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// The contextmenu for child items
        /// </summary>
        public ContextMenu ContextMenuGroupButton
        {
            get { return (ContextMenu)GetValue(ContextMenuGroupButtonProperty); }
            set { SetValue(ContextMenuGroupButtonProperty, value); }
        }

        /// <summary>
        /// The contextmenu for parent icon items
        /// </summary>
        public ContextMenu ContextMenuGroupIconButton
        {
            get { return (ContextMenu)GetValue(ContextMenuGroupIconButtonProperty); }
            set { SetValue(ContextMenuGroupIconButtonProperty, value); }
        }

        /// <summary>
        /// The contextmenu for the navigationbar
        /// </summary>
        public ContextMenu ContextMenuGroupArea
        {
            get { return (ContextMenu)GetValue(ContextMenuGroupAreaProperty); }
            set { SetValue(ContextMenuGroupAreaProperty, value); }
        }

        /// <summary>
        /// Gets and sets the content.
        /// </summary>
        [Bindable(true)]
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="ObservableCollection{T}"/> with the <see cref="INavigationBarItem"/>s that are displayed as normal buttons.
        /// </summary>
        public ObservableCollection<INavigationBarItem> ButtonInfos { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="ObservableCollection{T}"/> with the <see cref="INavigationBarItem"/>s that are displayed as small icon buttons.
        /// </summary>
        public ObservableCollection<INavigationBarItem> IconButtonInfos { get; set; }

        /// <summary>
        /// Looks up the template parts and attaches the event handlers.
        /// </summary>
        public override void OnApplyTemplate()
        {
            buttonListView = VisualHelperClass.FindChild<ListView>(this, "PART_ButtonListView");
            if (buttonListView != null)
            {
                // Handlers are removed before being added so that applying the template more than
                // once never attaches the same handler twice.
                buttonListView.SizeChanged -= OnListViewSizeChanged;
                buttonListView.SizeChanged += OnListViewSizeChanged;

                // Both list views share one selection handler, so a click on a standard button or
                // on an icon button sets SelectedItem the same way.
                buttonListView.SelectionChanged -= OnSelectedItemChanged;
                buttonListView.SelectionChanged += OnSelectedItemChanged;
            }

            iconListView = VisualHelperClass.FindChild<ListView>(this, "PART_IconListView");
            if (iconListView != null)
            {
                iconListView.SelectionChanged -= OnSelectedItemChanged;
                iconListView.SelectionChanged += OnSelectedItemChanged;
            }

            // The template parts may be missing; every later use of buttonListView checks for null
            // first.
            base.OnApplyTemplate();
        }

        #region overriden events

        /// <summary>
        /// Removes the drag and drop visualisation.
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> that contains the event data.</param>
        protected override void OnPreviewDrop(DragEventArgs e)
        {
            // The highlight is cleared on drop as well as on leave, because a drop ends the drag
            // without raising DragLeave.
            ResetDragDropVisualisation();
            base.OnPreviewDrop(e);
        }

        /// <summary>
        /// Removes the drag and drop visualisation when the element is left using the DragAndDrop mechanism.
        /// </summary>
        /// <param name="e">The <see cref="DragEventArgs"/> that contains the event data.</param>
        protected override void OnPreviewDragLeave(DragEventArgs e)
        {
            ResetDragDropVisualisation();
            base.OnPreviewDragLeave(e);
        }

        /// <summary>
        /// Only height changes matter here, because the number of full-size buttons depends only on
        /// the vertical space.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            if (sizeInfo.HeightChanged)
            {
                CalculateMaximalHeight();
            }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            CalculateMaximalHeight();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            CalculateMaximalHeight();
            UpdateButtons();
        }

        #endregion overriden events

        #region private methods

        /// <summary>
        /// Height needed to show every item as a full button, with 50 units added for the rest of
        /// the bar. Each button takes its height plus one margin, and the last margin is dropped.
        /// Example: 5 items at height 18 give 5 * 20 + 50 - 2 = 148.
        /// </summary>
        private void CalculateMaximalHeight()
        {
            // GetItemCount walks the whole ItemsSource, so this runs in linear time on every
            // height or item change.
            MaximalHeight = GetItemCount() * (ButtonHeight + MarginBetweenButtons) + 50 - MarginBetweenButtons;
        }

        /// <summary>
        /// Sets the isselected property.
        /// </summary>
        /// <param name="d">The element.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Static callback for the dependency property: keeps IsSelected on the items in step
            // with SelectedItem, including when the value is set from a binding.
            var oldNavigationBarItem = e.OldValue as INavigationBarItem;
            var newNavigationBarItem = e.NewValue as INavigationBarItem;
            if (oldNavigationBarItem != null)
            {
                oldNavigationBarItem.IsSelected = false;
            }

            if (newNavigationBarItem != null)
            {
                newNavigationBarItem.IsSelected = true;
            }
        }

        /// <summary>
        /// Resets the drag and drop visualisation.
        /// </summary>
        private void ResetDragDropVisualisation()
        {
            // Every element that was marked as drag-over is reset, so a later drag starts with no
            // highlight.
            foreach (var element in highlightedElements)
            {
                element.SetValue(InternalMelnoroProperties.IsDragOverProperty, false);                
            }

            highlightedElements.Clear();
        }

        /// <summary>
        /// Updates the originals using the <see cref="ItemsSource"/>. As a result the new split between normal buttons and icon buttons gets calculated.
        /// </summary>
        private void UpdateButtons()
        {
            // Does nothing until the template part exists and ItemsSource is set; OnItemsChanged
            // and the height handler call this again later.
            if ((buttonListView != null) && (ItemsSource != null))
            {
                int numberOfStandardElements = 0;
                int numberOfIconElements = 0;
                
                double listViewHeight = buttonListView.ActualHeight;
                // Starts at one button height, so the test below checks whether the next button
                // would still fit. Example: with ActualHeight 65 and ButtonHeight 18 the sums are
                // 18, 38 and 58, so three standard buttons fit and every later item becomes an
                // icon.
                double currentHeightOfStandardButtons = ButtonHeight;
                
                //check which items to display normal and which as icon
                foreach (var navigationBarInfo in ItemsSource)
                {
                    if (currentHeightOfStandardButtons < listViewHeight)
                    {
                        numberOfStandardElements++;
                        currentHeightOfStandardButtons += MarginBetweenButtons + ButtonHeight;
                    }
                    else
                    {
                        numberOfIconElements++;
                    }
                }

                // The two counts must add up to a second walk of ItemsSource; if the source
                // changed between the walks, the method throws.
                if (numberOfStandardElements + numberOfIconElements != GetItemCount())
                {
                    throw StandardExceptions.ArgumentNullReference("NavigationBar Height Calculation");
                }

                //check if the distribution between both changed
                if ((numberOfStandardElements != ButtonInfos.Count) || (numberOfIconElements != icons.Count)
                    || !ButtonInfos.Concat(icons).Cast<object>().SequenceEqual(ItemsSource.Cast<object>()))
                {
                    ButtonInfos.Clear();
                    icons.Clear();

                    // This repeats the first pass exactly, so the rebuilt lists match the counts
                    // checked above.
                    listViewHeight = buttonListView.ActualHeight;
                    currentHeightOfStandardButtons = ButtonHeight;
                    foreach (var navigationBarInfo in ItemsSource)
                    {
                        if (currentHeightOfStandardButtons < listViewHeight)
                        {
                            // Items that do not implement INavigationBarItem are added as null
                            // here, because of the "as" cast.
                            ButtonInfos.Add(navigationBarInfo as INavigationBarItem);
                            currentHeightOfStandardButtons += MarginBetweenButtons + ButtonHeight;
                        }
                        else
                        {
                            icons.Add(navigationBarInfo as INavigationBarItem);
                        }
                    }

                    // Which icons are shown depends on the new overflow list, so the width fit has
                    // to be computed again.
                    UpdateIcons();
                }
            }
        }

        /// <summary>
        /// ItemsSource is a plain IEnumerable with no Count, so the items are counted by
        /// enumerating them; an empty or missing source gives 0.
        /// </summary>
        private int GetItemCount()
        {
            int num = 0;
            if (ItemsSource != null)
            {
                IEnumerator enumerator = ItemsSource.GetEnumerator();
                while (enumerator.MoveNext())
                {
                   num++;
                }                
            }

            return num;
        }

        /// <summary>
        /// Updates the icon items.
        /// </summary>
        private void UpdateIcons()
        {
            // Shows only as many overflow icons as fit across the icon list; any icons past that
            // are not shown at all.
            IconButtonInfos.Clear();

            // Assumes iconListView is set; this method is reached only after buttonListView is
            // found, through UpdateButtons or the size handler.
            double listViewWidth = iconListView.ActualWidth;
            
            // The first slot is counted before the loop, so an icon is added only while the total,
            // including its own slot, is still under the width. Example: at width 100 the totals
            // are 30, 60 and 90, so three icons fit.
            double currentWidthOfIconButtons = IconButtonWidth + MarginBetweenButtons;

            foreach (INavigationBarItem navigationBarInfo in icons)
            {
                //check if the next element would be longer then the max available width
                if (currentWidthOfIconButtons < listViewWidth)
                {
                    IconButtonInfos.Add(navigationBarInfo);
                    currentWidthOfIconButtons += IconButtonWidth + MarginBetweenButtons;
                }
            }
        }

        #endregion private methods

        #region event handlers

        private void OnListViewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A height change can move items between the button list and the icon list, and
            // UpdateButtons updates the icons when the split changes, so the width check is
            // needed only when the width changed as well.
            if (e.HeightChanged)
            {                
                UpdateButtons();
                if (!e.WidthChanged)
                {
                    return;
                }
            }

            if (e.WidthChanged)
            {
                //iconbuttons might be displayed
                UpdateIcons();
            }
        }

        /// <summary>
        /// Updates the selected item.
        /// </summary>
        /// <param name="currentSelectedItem">The new selected <see cref="INavigationBarItem"/>.</param>
        private void UpdateSelectedItem(INavigationBarItem currentSelectedItem)
        {
            // Marks only the matched item as selected and clears all the others, so exactly one
            // item is selected even when the old one is not known.
            foreach (var currentNavigationInfo in Items)
            {
                var navigationInfo = currentNavigationInfo as INavigationBarItem;
                if (navigationInfo != null)
                {
                    navigationInfo.IsSelected = navigationInfo.Equals(currentSelectedItem);
                }
            }

            SelectedItem = currentSelectedItem;
        }

        /// <summary>
        /// Instance handler for ListView.SelectionChanged; it shares its name with the static
        /// property callback above.
        /// </summary>
        private void OnSelectedItemChanged(object sender, RoutedEventArgs e)
        {
            var listView = sender as ListView;
            if (listView != null)
            {
                //listView is also effected by changing the height of the navigationbar 
                //then ListView.SelectedItem can be null
                var selectedItem = (INavigationBarItem)listView.SelectedItem;
                // A null selection is ignored so that rebuilding the lists, which clears their
                // selection, does not clear SelectedItem.
                if (selectedItem != null)
                {
                    UpdateSelectedItem(selectedItem);
                }
            }
        }

        #endregion event handlers
    }
}
