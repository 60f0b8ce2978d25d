using System;
using System.ComponentModel;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// Represents a control that a user can select and clear.
    /// </summary>
    [DefaultEvent("Checked")]
    internal abstract class IconCheckBox : FrameworkElement
    {
        /// <summary>
        /// This lets automation invoke the same path as a real click: it toggles, then raises
        /// Click.
        /// </summary>
        [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
        internal void AutomationButtonBaseClick()
        {
            // This toggles IsChecked only when the control is enabled, but Click is raised either
            // way.
            this.OnClick();
        }

        /// <summary>
        /// Identifies the IsChecked dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty;
        /// <summary>
        /// Any change of IsSelected, both to true and to false, raises the Selected event.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty;

        /// <summary>
        /// Gets or sets whether the control is checked.
        /// </summary>
        /// <returns>
        /// true if the control is checked; otherwise, false.
        /// </returns>
        [Category("Appearance")]
        [Localizability(LocalizationCategory.None, Readability = Readability.Unreadable)]
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the control is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        /// <summary>
        /// Identifies the Checked routed event.
        /// </summary>
        public static readonly RoutedEvent CheckedEvent;
        public static readonly RoutedEvent ClickEvent;
        public static readonly RoutedEvent SelectedEvent;

        /// <summary>
        /// Occurs when the control is checked.
        /// </summary>
        [Category("Behavior")]
        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        [Category("Behavior")]
        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        [Category("Behavior")]
        public event RoutedEventHandler Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }


        /// <summary>
        /// Identifies the Unchecked routed event.
        /// </summary>
        public static readonly RoutedEvent UncheckedEvent;

        /// <summary>
        /// Occurs when the control is unchecked.
        /// </summary>
        [Category("Behavior")]
        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        /// <summary>
        /// Initializes static members of the <see cref="IconCheckBox"/> class.
        /// </summary>
        static IconCheckBox()
        {
            // IsChecked binds two-way by default and is journaled, so a bound source follows the
            // toggle without Mode=TwoWay.
            IsCheckedProperty =
                DependencyProperty.Register(
                    "IsChecked",
                    typeof(bool),
                    typeof(IconCheckBox),
                    new FrameworkPropertyMetadata(
                        false,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal,
                        OnIsCheckedChanged));

            IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof (bool), typeof (IconCheckBox),
                new PropertyMetadata(false, OnIsSelectedPropertyChanged));

            // All four routed events bubble, so an ancestor such as a grid row can handle them.
            CheckedEvent =
                EventManager.RegisterRoutedEvent("Checked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconCheckBox));
            ClickEvent =
                EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof (RoutedEventHandler),
                    typeof (IconCheckBox));

            SelectedEvent =
                EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Bubble, typeof (RoutedEventHandler),
                    typeof (IconCheckBox));

            UncheckedEvent =
                EventManager.RegisterRoutedEvent("Unchecked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(IconCheckBox));
            // The control is focusable by default, so keyboard toggling works, and it shows no
            // focus visual.
            FocusableProperty.OverrideMetadata(typeof(IconCheckBox), new FrameworkPropertyMetadata(true));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconCheckBox), new FrameworkPropertyMetadata(typeof(IconCheckBox)));
            FocusVisualStyleProperty.OverrideMetadata(typeof(IconCheckBox), new FrameworkPropertyMetadata(null));
        }

        static void OnIsSelectedPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Will return null if the dependencyObject is null or can't be converted
            // to IconCheckBox. That's handled when we check for null below.
            IconCheckBox galleryItem = dependencyObject as IconCheckBox;
            if (galleryItem != null)
            {
                var selectedEvent = new RoutedEventArgs(IconCheckBox.SelectedEvent, dependencyObject);
                galleryItem.RaiseEvent(selectedEvent);
            }
        }

        /// <summary>
        /// Called when the <see cref="IsChecked"/> property changes.
        /// </summary>
        /// <param name="d">Object that fired the event.</param>
        /// <param name="e">State information and data about the event.</param>
        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast is sufficient because the metadata is registered only on IconCheckBox
            // and its subclasses.
            IconCheckBox iconCheckBox = (IconCheckBox)d;
            // Checked or Unchecked fires only when the value actually changes, because the
            // property system skips equal values.
            if ((bool)e.NewValue)
            {
                iconCheckBox.OnChecked(new RoutedEventArgs(IconCheckBox.CheckedEvent));
            }
            else
            {
                iconCheckBox.OnUnchecked(new RoutedEventArgs(IconCheckBox.UncheckedEvent));
            }
        }

        /// <summary>
        /// Responds when the access key of this element is invoked.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnAccessKey(AccessKeyEventArgs e)
        {
            // The access key first moves focus here; when several elements share the key, the base
            // class cycles focus instead of clicking.
            if (!(this.IsKeyboardFocused))
            {
                this.Focus();
            }

            if (e.IsMultiple)
            {
                base.OnAccessKey(e);
                return;
            }

            this.OnClick();
        }

        /// <summary>
        /// Raises the <see cref="Checked"/> routed event.
        /// </summary>
        /// <param name="e">Data for the event.</param>
        protected void OnChecked(RoutedEventArgs e)
        {
            this.RaiseEvent(e);
        }

        /// <summary>
        /// Toggles the state and raises the <see cref="Click"/> routed event.
        /// </summary>
        protected void OnClick()
        {
            // Toggle comes first, so Click handlers already see the new IsChecked value.
            this.OnToggle();
            this.RaiseEvent(new RoutedEventArgs(IconCheckBox.ClickEvent, this));
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Keyboard.KeyDown"/> attached event reaches an element in 
        /// its route that is derived from this class. Implement this method to add class handling for this event. 
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Space)
            {
                // Space is ignored when Alt is held without Ctrl, when the mouse is captured, or
                // when the key event comes from a child element.
                if (((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) == ModifierKeys.Alt) ||
                    base.IsMouseCaptured || !object.Equals(e.OriginalSource, this))
                {
                    return;
                }

                this.OnClick();
                e.Handled = true;
                return;
            }

            // Enter acts as a click only when KeyboardNavigation.AcceptsReturn is true on this
            // element.
            if ((e.Key == Key.Return) && ((bool)base.GetValue(KeyboardNavigation.AcceptsReturnProperty)))
            {
                if (!object.Equals(e.OriginalSource, this))
                {
                    return;
                }

                if (base.IsMouseCaptured)
                {
                    base.ReleaseMouseCapture();
                }

                this.OnClick();
                e.Handled = true;
                return;
            }

            // Plus and minus set the state directly rather than toggling, so pressing plus again
            // keeps the item expanded, and no Click event is raised.
            if ((e.Key == Key.OemPlus) || (e.Key == Key.Add))
            {
                e.Handled = true;
                this.ClearValue(ButtonBase.IsPressedProperty);
                this.SetValue(IsCheckedProperty, true);
                return;
            }

            if (((e.Key == Key.OemMinus) || (e.Key == Key.Subtract)))
            {
                e.Handled = true;
                this.ClearValue(ButtonBase.IsPressedProperty);
                this.SetValue(IsCheckedProperty, false);
            }
            else if (base.IsMouseCaptured)
            {
                base.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IconCheckBox"/> class.
        /// </summary>
        protected IconCheckBox()
        {
            
        }

        /// <summary>
        /// Detects whether keyboard focus moves outside of the main focus scope.
        /// </summary>
        /// <returns>
        /// Returns true if keyboard focus moves outside of the main focus scope; otherwise, false.
        /// </returns>
        private bool IsInMainFocusScope
        {
            get
            {
                Visual visual = FocusManager.GetFocusScope(this) as Visual;
                // This is true when there is no focus scope, or when the scope has no visual
                // parent, that is, it is the root.
                return (((visual == null) || (VisualTreeHelper.GetParent(visual) == null)));
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            if (base.IsMouseCaptured)
            {
                base.ReleaseMouseCapture();
            }
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            // If capture is lost while focus sits inside a nested focus scope, keyboard focus is
            // cleared instead of staying on this control.
            if (this.IsKeyboardFocused && !this.IsInMainFocusScope)
            {
                Keyboard.Focus(null);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Marks the event handled first so parent elements such as the grid row do not also
            // act on the press.
            e.Handled = true;
            this.Focus();
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                // The control takes mouse capture so the matching button-up is delivered here even
                // if the pointer has moved away.
                this.CaptureMouse();
                if (base.IsMouseCaptured && (e.ButtonState != MouseButtonState.Pressed))
                {
                    this.ReleaseMouseCapture();
                }
            }
            // If OnClick throws, the finally block releases the capture so the mouse is not left
            // captured by this control.
            bool flag = true;
            try
            {
                this.OnClick();
                flag = false;
            }
            finally
            {
                if (flag)
                {
                    this.ReleaseMouseCapture();
                }
            }
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (base.IsMouseCaptured)
            {
                this.ReleaseMouseCapture();
            }
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Updates the <see cref="IsChecked"/> state.
        /// </summary>
        protected void OnToggle()
        {
            if (this.IsEnabled)
            {
                this.SetValue(IsCheckedProperty, !IsChecked);
            }
        }

        /// <summary>
        /// Raises the <see cref="Unchecked"/> routed event.
        /// </summary>
        /// <param name="e">Data for the event.</param>
        protected void OnUnchecked(RoutedEventArgs e)
        {
            this.RaiseEvent(e);
        }
    }
}
