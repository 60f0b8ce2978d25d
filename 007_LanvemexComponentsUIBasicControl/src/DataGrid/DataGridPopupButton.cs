using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// A control, which is supposed to be put into a datagrid cell
    /// and will offer a popup for the caller to put content into
    /// </summary>
    [TemplatePart(Name = DataGridPopupButton.PopupTemplateName, Type = typeof(Popup))]
    [TemplatePart(Name = DataGridPopupButton.PopupContentTemplateName, Type = typeof(Border))]
    public class DataGridPopupButton : Button
    {
        /// <summary>
        /// Width in device-independent units of the strip at the right edge that holds the
        /// drop-down arrow; a click inside it starts editing at once, and MeasureOverride adds this
        /// width so the strip never covers content.
        /// </summary>
        private const int DirectOpenWidth = 12;
        /// <summary>
        /// Height and width of the drop-down arrow image drawn by OnRender.
        /// </summary>
        private const int DropDownHeight = 4;
        private const int DropDownWidth = 6;
        private const string PopupContentTemplateName = "PART_PopupContent";
        private const string PopupTemplateName = "PART_Popup";

        /// <summary>
        /// Identifies the <see cref="PopupContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupContentProperty =
            DependencyProperty.Register("PopupContent", typeof(object), typeof(DataGridPopupButton),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PopupTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupTemplateProperty =
            DependencyProperty.Register("PopupTemplate", typeof(DataTemplate), typeof(DataGridPopupButton),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="DefaultBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultBackgroundProperty =
            DependencyProperty.Register("DefaultBackground", typeof(Brush), typeof(DataGridPopupButton),
            new FrameworkPropertyMetadata(Brushes.HotPink, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="IsCloseButtonVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCloseButtonVisibleProperty =
            DependencyProperty.Register("IsCloseButtonVisible", typeof(bool), typeof(DataGridPopupButton),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(Boolean), typeof(DataGridPopupButton),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsDropDownOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(DataGridPopupButton),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsDropDownOpenChanged));

        /// <summary>
        /// Read-only key: only this class can set the command, which the constructor does once per
        /// instance.
        /// </summary>
        internal static readonly DependencyPropertyKey ClosePopupCommandPropertyKey =
            DependencyProperty.RegisterReadOnly("ClosePopupCommand", typeof(ICommand), typeof(DataGridPopupButton),
                new PropertyMetadata((ICommand)null));

        /// <summary>
        /// Identifies the <see cref="ClosePopupCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ClosePopupCommandProperty = ClosePopupCommandPropertyKey.DependencyProperty;
        /// <summary>
        /// Two arrow images: the down arrow is drawn while closed, the up arrow while
        /// IsDropDownOpen is true.
        /// </summary>
        private readonly Brush dropDownBrush = ImageLibrary.LoadVectorGraphic("DataGridComboBoxDropDown", false);
        private readonly Brush dropDownUpBrush = ImageLibrary.LoadVectorGraphic("DataGridComboBoxDropDownUp", false);
        /// <summary>
        /// Set once the mouse has been over the popup content since the last open or close;
        /// OnMouseLeftButtonUp only closes after that, so the release of the click that opened the
        /// popup does not close it again.
        /// </summary>
        private bool hasMouseEnteredPopup;
        private Popup popup = null;
        private Border popupContent = null;

        /// <summary>
        /// Class handlers run for every instance before instance handlers, so the capture and
        /// mouse-down logic cannot be bypassed by a template.
        /// </summary>
        static DataGridPopupButton()
        {
            EventManager.RegisterClassHandler(typeof(DataGridPopupButton), Mouse.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture));
            // handledEventsToo is true, so focus is taken even when a child such as the popup
            // content has already handled the mouse-down.
            EventManager.RegisterClassHandler(typeof(DataGridPopupButton), Mouse.MouseDownEvent, new MouseButtonEventHandler(OnMouseButtonDown), true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridPopupButton"/> class.
        /// </summary>
        public DataGridPopupButton()
        {
            // Each instance gets its own command bound to its own Close, so templates can bind a
            // close button without extra code.
            SetValue(ClosePopupCommandPropertyKey, new ActionCommand(OnClosePopupCommandExecute));
        }

        /// <summary>
        /// Gets a command which should be bound to something which indicates the user
        /// wants to discard any content and just close the popup
        /// </summary>
        public ICommand ClosePopupCommand
        {
            get
            {
                return (ICommand)GetValue(ClosePopupCommandProperty);
            }
        }

        /// <summary>
        /// The default background for the datagrid popupbutton
        /// </summary>
        public Brush DefaultBackground
        {
            get
            {
                return (Brush)GetValue(DefaultBackgroundProperty);
            }
            set
            {
                SetValue(DefaultBackgroundProperty, value);
            }
        }

        /// <summary>
        /// whether the close button should be visible or not
        /// default is a value of false
        /// </summary>
        public bool IsCloseButtonVisible
        {
            get
            {
                return (bool)GetValue(IsCloseButtonVisibleProperty);
            }
            set
            {
                SetValue(IsCloseButtonVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the popup dropdown is currently open.
        /// </summary>
        [Bindable(true)]
        [Browsable(false)]
        [Category("Appearance")]
        public bool IsDropDownOpen
        {
            get
            {
                return (bool)GetValue(IsDropDownOpenProperty);
            }
            set
            {
                SetValue(IsDropDownOpenProperty, value);
            }
        }

        /// <summary>
        /// IsSelected DependencyProperty
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return (Boolean)GetValue(IsSelectedProperty);
            }
            set
            {
                SetValue(IsSelectedProperty, value);
            }
        }

        /// <summary>
        /// The popup content which should be put into the popup
        /// </summary>
        [Bindable(true)]
        public object PopupContent
        {
            get
            {
                return GetValue(PopupContentProperty);
            }
            set
            {
                SetValue(PopupContentProperty, value);
            }
        }

        /// <summary>
        /// pipe through to the detail popup.
        /// </summary>
        public DataTemplate PopupTemplate
        {
            get { return (DataTemplate)GetValue(PopupTemplateProperty); }
            set { SetValue(PopupTemplateProperty, value); }
        }

        private bool HasCapture
        {
            // The button only owns the capture while the drop-down is open, taken with SubTree
            // mode so children inside the popup still get mouse input.
            get { return Mouse.Captured == this; }
        }

        /// <summary>
        /// OnApplyTemplate override
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // unhook the old popup (just to be safe)
            if (this.popup != null)
            {
                this.popup.Opened -= this.OnPopupOpened;
            }

            // find and hook-up new popup
            this.popup = GetTemplateChild(PopupTemplateName) as Popup;

            if (this.popup != null)
            {
                this.popup.Opened += this.OnPopupOpened;
            }

            // A template applied while the drop-down is already open (for example on a restyle)
            // must capture again, or clicks outside would not close the popup.
            if (IsDropDownOpen)
            {
                Mouse.Capture(this, CaptureMode.SubTree);
            }
        }

        /// <summary>
        /// Return the size used, for the visible state of the button. We add DirectOpenWidth units to
        /// the width for the button itself.
        /// </summary>
        /// <param name="constraint">The maximum size allowed by the container</param>
        /// <returns>The amount of space needed by.</returns>
        /// <seealso cref="System.Windows.FrameworkElement.MeasureOverride(Size)"/>
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);
            // Example: content measuring 80 wide becomes 92, leaving 12 units for the arrow strip.
            size = new Size(size.Width + DirectOpenWidth, size.Height);
            return size;
        }

        /// <summary>
        /// Handle the keydown, mostly to get the alt+down arrow to work correctly
        /// </summary>
        /// <param name="e">The event args for this event.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.KeyDownHandler(e);
        }

        /// <summary>
        /// react when the left mouse button is released over the popup content to
        /// close the popup (but only if the mouse-down happened also inside of it.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Does nothing until the mouse has entered the popup, so the button-up that follows
            // the opening click is ignored.
            if (IsDropDownOpen && this.hasMouseEnteredPopup)
            {
                Border border = VisualHelperClass.FindVisualParent<Border>(
                                    e.OriginalSource as FrameworkElement, PopupContentTemplateName);
                // The popup closes when the release is outside the PART_PopupContent border,
                // including when no border is found and the lookup returns null.
                if (!Object.Equals(border, this.popupContent))
                {
                    this.Close();
                }

                e.Handled = true;
                base.OnMouseLeftButtonUp(e);
            }
        }

        /// <summary>
        /// The mouse has left the popup. Tell it to redraw itself to reflect
        /// any change in state (i.e. the content of the button).
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            this.TriggerReDraw();
        }

        /// <summary>
        /// A mouse even has occured over the button. We tell it to redraw itself in case
        /// the change of colour of the dropdown arrow needs updating to reflect a pseudo
        /// hotpoint
        /// </summary>
        /// <param name="e">The arguments for the event </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsDropDownOpen)
            {
                bool isMouseOver = (this.popupContent != null) && this.popupContent.IsMouseOver;

                // if the mouse has entered the popup, the mouse is above it (unless it leaves it
                // again, which is being handled in OnLostMouseCapture).
                this.hasMouseEnteredPopup |= isMouseOver;
            }

            base.OnMouseMove(e);
            this.TriggerReDraw();
        }

        /// <summary>
        /// On mouse down, figure out which action should be applied (start editing, load the datagridcell correctly etc)
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Cell is null when the button is not hosted in a DataGridCell; that case falls
            // through to EndEdit.
            var cell = VisualHelperClass.FindVisualParent<System.Windows.Controls.DataGridCell>(e.OriginalSource as FrameworkElement);
            if (null != cell && false == this.IsDropDownOpen)
            {
                // A click in the right-hand arrow strip begins editing at once; a click elsewhere
                // only starts editing on a cell that is already selected, so the first click just
                // selects the cell.
                if (this.IsMouseInDirectOpenArea()) 
                {
                    this.StartEdit(cell, true);
                }
                else if (cell.IsSelected)
                {
                    this.StartEdit(cell, false);
                }
            }
            else
            {
                // Runs when the drop-down is open or there is no cell, committing the current edit
                // before the click is passed on.
                this.EndEdit(cell);
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Render the button contents modified by the needs of the datagrid cell
        /// </summary>
        /// <param name="drawingContext">The drawing context which should be used to render onto</param>
        /// <seealso cref="FrameworkElement.OnRender"/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // This makes the button appear to the system to be a solid surface and so the button can get mouse events
            drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(1, 0, 0, 0)), null, new Rect(new Size(this.ActualWidth, this.ActualHeight)));

            // get the value of the ReadOnly attached property 
            object readOnlyProperty = this.GetValue(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty);
            bool isReadOnly = false;

            // UnsetValue means the attached property was never set, so the cell is treated as
            // editable.
            if (readOnlyProperty != DependencyProperty.UnsetValue)
            {
                isReadOnly = (bool)readOnlyProperty;
            }

            // if the button has been setup to use different default colours.
            if (DefaultBackground != null && this.IsMouseOver && !isReadOnly)
            {
                // Example: ActualWidth 100 gives 100 - 12 + 6 - 3 = 91, the left edge of the
                // 6-wide arrow, so the arrow runs from 91 to 97 inside the 88..100 strip.
                double centerX = this.ActualWidth - DirectOpenWidth + DropDownWidth - 3;
                // Example: ActualHeight 20 gives (20 - 4) / 2 = 8, centring the 4-high arrow
                // vertically.
                double centerY = (this.ActualHeight - DropDownHeight) / 2;

                // Rounding keeps the arrow on whole pixels when layout rounding is on, so it does
                // not blur.
                if (UseLayoutRounding)
                {
                    centerX = Math.Round(centerX, MidpointRounding.ToEven);
                    centerY = Math.Round(centerY, MidpointRounding.ToEven);
                }

                // The strip background is drawn only while the mouse is over the button but not
                // over the strip itself.
                if (!this.IsMouseInDirectOpenArea()) 
                {
                    drawingContext.DrawRectangle(
                        DefaultBackground,
                        null,
                        new Rect(
                            new Point(this.ActualWidth - DirectOpenWidth, 0),
                            new Size(DirectOpenWidth, this.ActualHeight)));
                }

                Brush brush = this.dropDownBrush;
                if (IsDropDownOpen)
                {
                    brush = this.dropDownUpBrush;
                }

                drawingContext.DrawRectangle(brush, null, new System.Windows.Rect(new Point(centerX, centerY), new Size(DropDownWidth, DropDownHeight)));
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Capture loss is the signal that the user clicked outside: capture moving into the popup
        /// content, or the button itself reporting the loss, keeps the popup open.
        /// </summary>
        private static void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            var popupButton = (DataGridPopupButton)sender;
            Border border = VisualHelperClass.FindVisualParent<Border>(e.OriginalSource as FrameworkElement, PopupContentTemplateName);

            // the capture went elsewhere - close the popup unless it moved into the popup content
            if (Mouse.Captured != popupButton)
            {
                // Loss raised on the button itself does not close the popup; while it is open and
                // nothing holds the capture, the button takes it back.
                if (e.OriginalSource == popupButton)
                {
                    if (popupButton.IsDropDownOpen && Mouse.Captured == null)
                    {
                        Mouse.Capture(popupButton, CaptureMode.SubTree);
                    }

                    return;
                }

                if (!Object.Equals(border, popupButton.popupContent))
                {
                    popupButton.Close();
                }
                else if (popupButton.IsDropDownOpen && Mouse.Captured == null)
                {
                    Mouse.Capture(popupButton, CaptureMode.SubTree);
                }
            }
        }

        /// <summary>
        /// Handling every mouse-down stops it bubbling to the grid, so the grid does not also react
        /// to clicks on this button or its popup.
        /// </summary>
        private static void OnMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            var popupButton = (DataGridPopupButton)sender;
            if (!popupButton.IsKeyboardFocusWithin)
            {
                popupButton.Focus();
            }

            e.Handled = true;
        }

        private void Close()
        {
            if (IsDropDownOpen)
            {
                // SetCurrentValue keeps any two-way binding on IsDropDownOpen in place, which
                // SetValue would replace.
                SetCurrentValue(IsDropDownOpenProperty, false);
            }
        }

        /// <summary>
        /// Cell may be null; then no DataGridBase is found and nothing is committed.
        /// </summary>
        private void EndEdit(System.Windows.Controls.DataGridCell cell)
        {
            // find out what type of cell we're using.
            var datagridCell = cell as DefaultCell;
            if (null != datagridCell)
            {
                // commit the changes to the datagrid
                datagridCell.EndEdit();
            }
            else
            {
                // just commit changes - it doesn't look anything else is using these datagridcells
                var datagrid = VisualHelperClass.FindVisualParent<DataGridBase>(cell);
                // Grids using FullRow selection are left alone here.
                if (null != datagrid && datagrid.SelectionUnit != System.Windows.Controls.DataGridSelectionUnit.FullRow) // this is already handled inside the defaultcel
                {
                    datagrid.CommitEdit(System.Windows.Controls.DataGridEditingUnit.Row, true);
                }
            }
        }

        private bool IsMouseInDirectOpenArea()
        {
            // are we near the popup button - if so do a direct call
            Point mouse = Mouse.GetPosition(this);
            // True when the mouse is in the rightmost DirectOpenWidth units; example: width 100
            // means X above 88.
            return this.ActualWidth - DirectOpenWidth < mouse.X ;
        }

        private void KeyboardCloseDropDown(bool commitSelection)
        {
            this.KeyboardToggleDropDown(false, commitSelection);
        }

        private void KeyboardToggleDropDown(bool commitSelection)
        {
            this.KeyboardToggleDropDown(!IsDropDownOpen, commitSelection);
        }

        /// <summary>
        /// commitSelection is accepted but not used; Escape and Return both only change
        /// IsDropDownOpen.
        /// </summary>
        private void KeyboardToggleDropDown(bool openDropDown, bool commitSelection)
        {
            this.SetCurrentValue(IsDropDownOpenProperty, openDropDown);
        }

        private void KeyDownHandler(KeyEventArgs e)
        {
            Boolean markAsHandled = false;
            // With Alt held the key arrives as Key.System, so the real key is read from SystemKey.
            switch (e.Key == Key.System ? e.SystemKey : e.Key)
            {
                // Up and Down are always marked handled, so they do not move the grid selection;
                // only with Alt do they toggle the drop-down.
                case Key.Up:
                    markAsHandled = true;
                    if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                    {
                        this.KeyboardToggleDropDown(true);
                    }
                    break;

                case Key.Down:
                    markAsHandled = true;
                    if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                    {
                        this.KeyboardToggleDropDown(true);
                    }
                    break;

                 // F4 without Alt toggles the drop-down; Alt+F4 is left unhandled.
                 case Key.F4:
                    if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt)
                    {
                        this.KeyboardToggleDropDown(true);
                        markAsHandled = true;
                    }
                    break;

                case Key.Escape:
                    if (IsDropDownOpen)
                    {
                        this.KeyboardCloseDropDown(false);
                        markAsHandled = true;
                    }
                    break;

                case Key.Return:
                    if (IsDropDownOpen)
                    {
                        this.KeyboardCloseDropDown(true);
                        markAsHandled = true;
                    }
                    break;

                default:
                    markAsHandled = false;
                    break;
            }

            if (markAsHandled)
            {
                e.Handled = true;
            }
        }

        private void OnClosePopupCommandExecute()
        {
            this.Close();
        }

        /// <summary>
        /// Every open or close resets hasMouseEnteredPopup, so each opening starts a fresh "entered
        /// the popup" check.
        /// </summary>
        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var popupButton = (DataGridPopupButton)d;
            var isOpen = (bool)e.NewValue;

            popupButton.hasMouseEnteredPopup = false;

            if (isOpen)
            {
                // Capturing with SubTree lets OnLostMouseCapture close the popup when the user
                // clicks anywhere else.
                Mouse.Capture(popupButton, CaptureMode.SubTree);
            }
            else
            {
                // Capture is released only if this button holds it, so capture held by another
                // element is not taken away.
                if (popupButton.HasCapture)
                {
                    Mouse.Capture(null);
                }

                // Closing always commits the current edit of the surrounding cell.
                var cell = VisualHelperClass.FindVisualParent<System.Windows.Controls.DataGridCell>(popupButton);
                popupButton.EndEdit(cell);
            }

            popupButton.InvalidateVisual();
        }

        /// <summary>
        /// The content border lives inside the popup's own visual tree, so it can only be found
        /// once the popup has opened.
        /// </summary>
        private void OnPopupOpened(object sender, EventArgs e)
        {
            // find the border holding the popup content
            this.popupContent = VisualHelperClass.FindChild<Border>(this.popup.Child, PopupContentTemplateName, null);
        }

        /// <summary>
        /// Cell must not be null: the caller only passes a cell that was found.
        /// </summary>
        private void StartEdit(System.Windows.Controls.DataGridCell cell, bool shouldDefaultCellStart)
        {
            var datagridCell = cell as DefaultCell;
            // find out what type of cell we're using. 
            if (null != datagridCell)
            {
                // Clearing first keeps the clicked cell as the only selected one before focus
                // moves to it.
                datagridCell.DataGridOwner.SelectedCells.Clear();
                datagridCell.Focus();
                datagridCell.IsSelected = true;
                // shouldDefaultCellStart is true only for clicks in the arrow strip; otherwise the
                // cell is just focused and selected.
                if (shouldDefaultCellStart)
                {
                    datagridCell.BeginEdit();
                }
            }
            else // find the datagrid, tell it to start 
            {
                var datagrid = VisualHelperClass.FindVisualParent<DataGridBase>(cell);
                if (null != datagrid && datagrid.SelectionUnit != System.Windows.Controls.DataGridSelectionUnit.FullRow) // this is already handled inside the defaultcel
                {
                    datagrid.SelectedCells.Clear();
                    cell.Focus();
                    cell.IsSelected = true;
                    datagrid.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Rerender the button
        /// </summary>
        private void TriggerReDraw()
        {
            this.InvalidateVisual();
        }
    }
}
