/*
 * A WPF templated control that pairs a header button with a drop-down popup listing its Items.
 * OnApplyTemplate looks up the named template parts, gives the two buttons commands and hooks
 * popup, key and unload events. It removes each handler before adding it, so applying the template
 * again never doubles a handler. Each time the popup opens, its list view is rebuilt from Items,
 * and plain objects are wrapped in MenuItems whose clicks set SelectedItem and close the popup. A
 * change of SelectedItem raises the bubbling SelectedItemChanged routed event, exposed as Select,
 * while the folder button clears SelectedItem and raises ButtonBase.ClickEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// A simple breadcrumb button control that can be bound to a linked-list. This is a Breadcrumb, Dropdown, and Overflow button.
    /// </summary>
    [TemplatePart(Name = PartToggle)]
    [TemplatePart(Name = PartButton)]
    [TemplatePart(Name = PartDropDown)]
    [TemplatePart(Name = PartListView)]
    [TemplatePart(Name = PartPopup)]
    public class BreadcrumbButton : HeaderedItemsControl
    {
        /// <summary>
        ///     Event for when the breadcrumb or drop-down has been clicked.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BreadcrumbButton));

        /// <summary>
        ///     Drop Down Template Property.
        /// </summary>
        public static readonly DependencyProperty DropDownContentTemplateProperty = DependencyProperty.Register("DropDownContentTemplate", typeof(DataTemplate), typeof(BreadcrumbButton), new UIPropertyMetadata(null));

        /// <summary>
        ///     Indicates whether this breadcrumb has the same text as the previous in the listview.
        /// </summary>
        public static readonly DependencyProperty HasDefaultHeaderProperty = DependencyProperty.Register("HasDefaultHeader", typeof(bool), typeof(BreadcrumbButton), new PropertyMetadata(false));

        //"True if the Overflow Breadcrumb is pressed."
        public static readonly DependencyProperty IsDropDownPressedProperty = DependencyProperty.Register("IsDropDownPressed", typeof(bool), typeof(BreadcrumbButton), new UIPropertyMetadata(false, OverflowPressedChanged));

        public static readonly DependencyProperty IsDropDownVisibleProperty = DependencyProperty.Register("IsDropDownVisible", typeof(bool), typeof(BreadcrumbButton), new UIPropertyMetadata(true));

        /// <summary>
        ///     Indicates whether this breadcrumb is the very first button, the "root" breadcrumb.
        ///     An example of this is if you have the following trail
        ///     C: > Windows > System > Temp
        ///     C: would be the root breadcrumb button.
        /// </summary>
        public static readonly DependencyProperty IsRootBreadcrumbButtonProperty = DependencyProperty.Register("IsRootBreadcrumbButton", typeof(bool), typeof(BreadcrumbButton), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to Breadcrumb; the possible values are those of the nested ButtonMode enum.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(ButtonMode), typeof(BreadcrumbButton), new UIPropertyMetadata(ButtonMode.Breadcrumb));

        //Event for when a new breadcrumb node has been selected
        public static readonly RoutedEvent SelectedItemChanged = EventManager.RegisterRoutedEvent("SelectedItemChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(BreadcrumbButton));

        /// <summary>
        /// The change callback turns each new SelectedItem value into a SelectedItemChanged routed
        /// event; WPF calls it only when the value actually differs, so setting the same item twice
        /// raises nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(BreadcrumbButton), new UIPropertyMetadata(null, SelectedItemChangedEvent));
        /// <summary>
        /// The part lookups in OnApplyTemplate use as-casts, so a part that is missing or of
        /// another type leaves its field null rather than throwing.
        /// </summary>
        private const string PartButton = "PART_button";
        private const string PartDropDown = "PART_DropDown";

        private const string PartListView = "PART_ListView";

        private const string PartPopup = "PART_Popup";
        private const string PartToggle = "PART_Toggle";
        /// <summary>
        /// Filled by OnApplyTemplate; null until the template is applied, or when the named part is
        /// absent or not of this type.
        /// </summary>
        private Button dropDownButton;
        private ListView dropDownListView;
        private Button folderButton;
        private Popup popup;

        static BreadcrumbButton()
        {
            // Points the default style key at this type so the theme style for BreadcrumbButton,
            // which supplies the PART_ elements, is picked up.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BreadcrumbButton), new FrameworkPropertyMetadata(typeof(BreadcrumbButton)));
        }

        /// <summary>
        ///     Event for when the breadcrumb or drop-down has been clicked.
        /// </summary>
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        public DataTemplate DropDownContentTemplate
        {
            get { return (DataTemplate)GetValue(DropDownContentTemplateProperty); }
            set { SetValue(DropDownContentTemplateProperty, value); }
        }

        /// <summary>
        ///     Reference to the Folder Button
        /// </summary>
        public Button FolderButton
        {
            // Null before OnApplyTemplate runs or when PART_button is not a Button.
            get { return folderButton; }
        }

        public bool HasDefaultHeader
        {
            get { return (bool)GetValue(HasDefaultHeaderProperty); }
            set { SetValue(HasDefaultHeaderProperty, value); }
        }

        public bool IsDropDownPressed
        {
            get { return (bool)GetValue(IsDropDownPressedProperty); }
            set { SetValue(IsDropDownPressedProperty, value); }
        }

        public bool IsDropDownVisible
        {
            get { return (bool)GetValue(IsDropDownVisibleProperty); }
            set { SetValue(IsDropDownVisibleProperty, value); }
        }

        public bool IsRootBreadcrumbButton
        {
            get { return (bool)GetValue(IsRootBreadcrumbButtonProperty); }
            set { SetValue(IsRootBreadcrumbButtonProperty, value); }
        }

        public ButtonMode Mode
        {
            get { return (ButtonMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        ///     Event for when a new breadcrumb node has been selected, fires when a new
        ///     node has been set for SelectedItem
        /// </summary>
        public event RoutedEventHandler Select
        {
            add { AddHandler(SelectedItemChanged, value); }
            remove { RemoveHandler(SelectedItemChanged, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            dropDownButton = GetTemplateChild(PartDropDown) as Button;
            folderButton = GetTemplateChild(PartButton) as Button;

            dropDownListView = GetTemplateChild(PartListView) as ListView;
            popup = GetTemplateChild(PartPopup) as Popup;

            // Loaded is never removed, so it stays attached for the popup's lifetime and lets
            // OnPopupLoaded restore the Opened and Unloaded handlers that OnPopupUnloaded takes
            // off.
            if (popup != null)
            {
                popup.Opened -= PopupOpened;
                popup.Opened += PopupOpened;
                popup.Unloaded -= OnPopupUnloaded;
                popup.Unloaded += OnPopupUnloaded;
                popup.Loaded -= OnPopupLoaded;
                popup.Loaded += OnPopupLoaded;
            }

            if (dropDownButton != null)
            {
                // The drop-down button's command pairs OpenOverflowCommandExecuted with the
                // Items-count check in OpenOverflowCommandCanExecute.
                dropDownButton.Command = new ActionCommand(OpenOverflowCommandExecuted, OpenOverflowCommandCanExecute, true);
            }

            if (folderButton != null)
            {
                // The folder button's command is given no can-execute check, only the selection
                // action.
                folderButton.Command = new ActionCommand(SelectCommandExecuted, null, true);
            }

            // The key handler sits on the control itself, so it sees keys tunnelling toward any
            // element inside it.
            PreviewKeyDown -= BreadcrumbPreviewKeyDown;
            PreviewKeyDown += BreadcrumbPreviewKeyDown;

            Unloaded -= OnBreadcrumbUnloaded;
            Unloaded += OnBreadcrumbUnloaded;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Takes the key and unload handlers off the control when it leaves the tree; they come
        /// back only when OnApplyTemplate runs again.
        /// </summary>
        private void OnBreadcrumbUnloaded(object sender, RoutedEventArgs e)
        {
            var breadcrumb = sender as BreadcrumbButton;
            if (breadcrumb != null)
            {
                breadcrumb.PreviewKeyDown -= BreadcrumbPreviewKeyDown;
                breadcrumb.Unloaded -= OnBreadcrumbUnloaded;
            }
        }

        private void OnPopupUnloaded(object sender, RoutedEventArgs e)
        {
            var currentPopup = sender as Popup;
            if (currentPopup != null)
            {
                currentPopup.Opened -= PopupOpened;
                currentPopup.Unloaded -= OnPopupUnloaded;
            }
        }

        /// <summary>
        /// Restores what OnPopupUnloaded removed when the popup re-enters the tree, using the same
        /// remove-then-add order to avoid duplicates.
        /// </summary>
        private void OnPopupLoaded(object sender, RoutedEventArgs e)
        {
            var currentPopup = sender as Popup;
            if (currentPopup != null)
            {
                currentPopup.Opened -= PopupOpened;
                currentPopup.Opened += PopupOpened;
                currentPopup.Unloaded -= OnPopupUnloaded;
                currentPopup.Unloaded += OnPopupUnloaded;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Stops the user from clicking between the drop-down and button and causing a new item to be presented in a new tab.
            e.Handled = true;

            // Because the event is already marked handled, ancestors see it only through handlers
            // registered to receive handled events.
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        ///     Called when the pressed state of the overflow button changes.
        /// </summary>
        protected virtual void OnOverflowPressedChanged()
        {
        }

        /// <summary>
        /// Forwards every IsDropDownPressed change to the virtual OnOverflowPressedChanged, which
        /// does nothing in this class but can be overridden.
        /// </summary>
        private static void OverflowPressedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BreadcrumbButton button = d as BreadcrumbButton;
            if (button != null)
            {
                button.OnOverflowPressedChanged();
            }
        }

        private static void SelectedItemChangedEvent(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BreadcrumbButton button = d as BreadcrumbButton;
            // The IsInitialized check suppresses the event for values set while the control is
            // still being initialized, for example from XAML attributes, so only later changes
            // notify listeners.
            if (button != null && button.IsInitialized)
            {
                RoutedEventArgs args = new RoutedEventArgs(SelectedItemChanged);
                button.RaiseEvent(args);
            }
        }

        /// <summary>
        /// Escape closes the popup. Every key, Escape or not, is marked handled, so ordinary
        /// KeyDown handlers on the focused element and its ancestors inside and above this control
        /// do not run.
        /// </summary>
        private void BreadcrumbPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (popup != null)
                {
                    popup.IsOpen = false;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Handles clicks from the drop-down menu items. e.Source is the MenuItem that raised the
        /// click, and its DataContext becomes SelectedItem; for wrappers built in PopupOpened that
        /// DataContext is the original item.
        /// </summary>
        private void ItemClick(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = e.Source as MenuItem;
            if (menuItem != null)
            {
                object item = menuItem.DataContext;
                SelectedItem = item;
            }

            // Closes the popup even when the source was not a MenuItem; this handler is attached
            // only from PopupOpened, which runs on the popup held in this field.
            popup.IsOpen = false;
        }

        /// <summary>
        /// The parameter is ignored; with 0 items the result is false, with 3 items it is true.
        /// </summary>
        private bool OpenOverflowCommandCanExecute(object eventArgs)
        {
            return Items.Count > 0;
        }

        /// <summary>
        /// Only sets the pressed flag, which reaches OnOverflowPressedChanged through the property
        /// callback; this class does not set the popup's IsOpen here.
        /// </summary>
        private void OpenOverflowCommandExecuted()
        {
            IsDropDownPressed = true;
        }

        /// <summary>
        /// Rebuilds the drop-down list each time the popup opens so that it reflects the current
        /// Items and SelectedItem. Example: Items of "A", "B" and a Separator with SelectedItem "B"
        /// gives a MenuItem for "A", a bold MenuItem for "B", then the Separator itself.
        /// </summary>
        private void PopupOpened(object sender, EventArgs e)
        {
            if (dropDownListView == null)
            {
                return;
            }

            // Clearing first keeps repeated openings from appending a second copy of every entry.
            dropDownListView.Items.Clear();

            foreach (object item in Items)
            {
                MenuItem converted = item as MenuItem;

                // Plain objects get a new MenuItem wrapper, with the object as both header and
                // DataContext; existing MenuItems and Separators are added as they are.
                if (!(item is MenuItem) && !(item is Separator))
                {
                    MenuItem menu = new MenuItem();
                    menu.DataContext = item;
                    menu.Header = item;
                    menu.Click -= ItemClick;
                    menu.Click += ItemClick;
                    menu.Unloaded -= OnMenuItemUnloaded;
                    menu.Unloaded += OnMenuItemUnloaded;
                    // The comparison uses Equals, so an item equal in value to SelectedItem is
                    // also bolded; a null item is never bold.
                    if (item != null && item.Equals(SelectedItem))
                    {
                        menu.FontWeight = FontWeights.Bold;
                    }

                    menu.ItemTemplate = ItemTemplate;
                    menu.ItemTemplateSelector = ItemTemplateSelector;

                    dropDownListView.Items.Add(menu);
                }
                else
                {
                    // Existing MenuItems get the same click and unload handlers as the wrappers;
                    // Separators get none.
                    if (converted != null)
                    {
                        converted.Click -= ItemClick;
                        converted.Click += ItemClick;
                        converted.Unloaded -= OnMenuItemUnloaded;
                        converted.Unloaded += OnMenuItemUnloaded;
                    }

                    dropDownListView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Detaches the handlers when a menu item unloads; PopupOpened attaches them again on the
        /// next opening.
        /// </summary>
        private void OnMenuItemUnloaded(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                menuItem.Click -= ItemClick;
                menuItem.Unloaded -= OnMenuItemUnloaded;
            }
        }

        /// <summary>
        ///     Execute the selection.
        /// </summary>
        private void SelectCommandExecuted()
        {
            // If an item was selected, clearing it raises SelectedItemChanged before the click
            // below; if SelectedItem was already null, no change event is raised.
            SelectedItem = null;
            // The raised event is ButtonBase.ClickEvent, which bubbles from this control to
            // ancestors listening for button clicks.
            RoutedEventArgs args = new RoutedEventArgs(ButtonBase.ClickEvent);
            RaiseEvent(args);
        }

        /// <summary>
        ///     Indicates which mode the control is presenting itself in.
        /// </summary>
        public enum ButtonMode
        {
            Breadcrumb,
            Overflow,
            DropDown,
        }
    }
}
