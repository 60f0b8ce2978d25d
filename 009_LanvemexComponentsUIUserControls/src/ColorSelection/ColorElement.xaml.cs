using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// Control to show an ColorElementItem
    /// </summary>
    internal partial class ColorElement : ToggleButton
    {
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register(nameof(Brush), typeof(Brush), typeof(ColorElement), new PropertyMetadata());

        public static readonly DependencyProperty DataItemProperty =
            DependencyProperty.Register(nameof(DataItem), typeof(ColorElementItem), typeof(ColorElement),
              new PropertyMetadata(null, OnDataItemChange));

        public static readonly DependencyProperty IsContextMenuChildProperty =
            DependencyProperty.Register(nameof(IsContextMenuChild), typeof(bool), typeof(ColorElement), new PropertyMetadata(false));

        public static readonly DependencyProperty IsDeleteColorProperty =
            DependencyProperty.Register(nameof(IsDeleteColor), typeof(bool), typeof(ColorElement), new PropertyMetadata(false));

        public static readonly DependencyProperty IsMultiSystemItemProperty =
            DependencyProperty.Register(nameof(IsMultiSystemItem), typeof(bool), typeof(ColorElement),
              new PropertyMetadata(false, OnIsMultiSystemItemChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(ColorElement), new PropertyMetadata(false));

        public static readonly DependencyProperty IsSubColorSuggestionProperty =
            DependencyProperty.Register(nameof(IsSubColorSuggestion), typeof(bool), typeof(ColorElement), new PropertyMetadata(false));

        public static readonly DependencyProperty LastDirectionProperty =
          DependencyProperty.Register(nameof(LastDirection), typeof(bool?), typeof(ColorElement), new PropertyMetadata());

        public static readonly DependencyProperty OverlayTextProperty =
            DependencyProperty.Register(nameof(OverlayText), typeof(string), typeof(ColorElement),
              new PropertyMetadata());

        public static readonly DependencyProperty ShowMainItemProperty =
            DependencyProperty.Register(nameof(ShowMainItem), typeof(bool), typeof(ColorElement),
              new PropertyMetadata(false, OnShowMainItemChanged));

        /// <inheritdoc />
        public ColorElement()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        /// <value>
        /// The brush.
        /// </value>
        public Brush Brush
        {
            get { return (Brush) this.GetValue(BrushProperty); }
            set { this.SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data item.
        /// </summary>
        /// <value>
        /// The data item.
        /// </value>
        public ColorElementItem DataItem
        {
            get { return (ColorElementItem) this.GetValue(DataItemProperty); }
            set { this.SetValue(DataItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is context menu child.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is context menu child; otherwise, <c>false</c>.
        /// </value>
        public bool IsContextMenuChild
        {
            get { return (bool) this.GetValue(IsContextMenuChildProperty); }
            set { this.SetValue(IsContextMenuChildProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is delete color.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is delete color; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeleteColor
        {
            get { return (bool) this.GetValue(IsDeleteColorProperty); }
            set { this.SetValue(IsDeleteColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is multi system item.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is multi system item; otherwise, <c>false</c>.
        /// </value>
        public bool IsMultiSystemItem
        {
            get { return (bool) this.GetValue(IsMultiSystemItemProperty); }
            set { this.SetValue(IsMultiSystemItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get { return (bool) this.GetValue(IsReadOnlyProperty); }
            set { this.SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sub color suggestion.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is sub color suggestion; otherwise, <c>false</c>.
        /// </value>
        public bool IsSubColorSuggestion
        {
            get { return (bool) this.GetValue(IsSubColorSuggestionProperty); }
            set { this.SetValue(IsSubColorSuggestionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the last arrow-direction.
        /// </summary>
        /// <value>
        /// The last direction.
        /// </value>
        public bool? LastDirection
        {
            get { return (bool?) this.GetValue(LastDirectionProperty); }
            set { this.SetValue(LastDirectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the overlay text.
        /// </summary>
        /// <value>
        /// The overlay text.
        /// </value>
        public string OverlayText
        {
            get { return (string) this.GetValue(OverlayTextProperty); }
            set { this.SetValue(OverlayTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the main color is displayed.
        /// </summary>
        /// <value><c>true</c> if [show main item]; otherwise, <c>false</c>.</value>
        public bool ShowMainItem
        {
            get { return (bool) this.GetValue(ShowMainItemProperty); }
            set { this.SetValue(ShowMainItemProperty, value); }
        }

        /// <summary>
        /// Sets the color element under the mouse as the active drawing color.
        /// </summary>
        internal static void HandlePickColor()
        {
            // The element directly under the mouse is usually a template part, so the enclosing
            // ColorElement is searched upward from it.
            var dependencyObject = Mouse.DirectlyOver as DependencyObject;
            var colorElement = dependencyObject?.FindParentControl<ColorElement>();

            // Nothing changes when the mouse is not over a color element or the element has no
            // active item.
            if (colorElement?.DataItem?.ActiveItem != null)
            {
                var globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
                // The active color is removed before it is added, so that adding does not collide
                // with an entry already stored under the same kind.
                globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Color);
                globalStatus.DrawingAttributes.Add(DrawingAttributeKind.Color, colorElement.DataItem.ActiveItem.Item);
            }
        }

        /// <inheritdoc />
        protected override void OnChecked(RoutedEventArgs e)
        {
            // In read-only mode the check is undone by inverting it again, and base.OnChecked is
            // skipped so the Checked event is never raised.
            if (this.IsReadOnly)
            {
                var isChecked = this.IsChecked;
                // A null state stays null; otherwise the value is flipped, which after a check
                // sets it back to unchecked.
                this.IsChecked = isChecked == null ? default(bool?) : !isChecked.GetValueOrDefault();
            }
            else
            {
                base.OnChecked(e);

                // Within a context menu, checking a sub-color suggestion disables that element and
                // keeps the menu open, while checking any other element closes the menu.
                if (this.IsContextMenuChild)
                {
                    var isChecked = this.IsChecked;

                    // Both tests together mean the button must be checked with a non-null value.
                    if (isChecked.GetValueOrDefault() == true && isChecked != null)
                    {
                        if (this.IsSubColorSuggestion)
                        {
                            this.IsEnabled = false;
                        }
                        else
                        {
                            var owner = this.FindVisualParent<ContextMenu>();
                            if (owner != null)
                            {
                                owner.IsOpen = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when data item changed.
        /// </summary>
        /// <param name="d">The dependency-object.</param>
        /// <param name="e">RoutedPropertyChangedEventsArgs.</param>
        private static void OnDataItemChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColorElement colorElement)
            {
                // A null or non-ColorElementItem value leaves the existing bindings in place.
                if (e.NewValue is ColorElementItem colorElementItem)
                {
                    // The item's IsSelected drives IsChecked, so selecting the item checks the
                    // button and the reverse.
                    SetBinding("IsSelected", IsCheckedProperty, colorElementItem, colorElement);
                    SetBinding(nameof(IsEnabled), IsEnabledProperty, colorElementItem, colorElement);
                    SetBinding(nameof(IsReadOnly), IsReadOnlyProperty, colorElementItem, colorElement);

                    // Which brush is bound depends on ShowMainItem at this moment;
                    // OnShowMainItemChanged rebinds it when that flag changes later.
                    SetBinding(colorElement.ShowMainItem ? nameof(ColorElementItem.MainBrush) : nameof(ColorElementItem.Brush), BrushProperty, colorElementItem, colorElement);
                    // The item's IsVisible is bound to Visibility through the converter, so false
                    // becomes Collapsed rather than Hidden.
                    SetBinding(nameof(IsVisible), VisibilityProperty, colorElementItem, colorElement, new BooleanToVisibilityConverter());

                    // special cases
                    if (colorElementItem is YarnCarrierColorElementItem)
                    {
                        // An empty path binds the item itself as the command parameter.
                        SetBinding(string.Empty, CommandParameterProperty, colorElementItem, colorElement);
                    }
                    else if (colorElementItem is MultiSystemColorElementItem && colorElement.IsMultiSystemItem)
                    {
                        SetBinding(nameof(LastDirection), LastDirectionProperty, colorElementItem, colorElement);
                    }
                }
            }
        }

        /// <summary>
        /// Called when is multi system item changed.
        /// </summary>
        /// <param name="d">The dependency-object.</param>
        /// <param name="e">RoutedPropertyChangedEventsArgs.</param>
        private static void OnIsMultiSystemItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // When the data item is a multi-system item, LastDirection is bound whenever the flag
            // changes, even when it is turned off.
            if (d is ColorElement colorElement)
            {
                if (colorElement.DataItem is MultiSystemColorElementItem multiSystemColorElementItem)
                {
                    SetBinding(nameof(LastDirection), LastDirectionProperty, multiSystemColorElementItem, colorElement);
                }
            }
        }

        /// <summary>
        /// Called when on show main item changed.
        /// </summary>
        /// <param name="d">The dependency-object.</param>
        /// <param name="e">RoutedPropertyChangedEventsArgs.</param>
        private static void OnShowMainItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColorElement colorElement)
            {
                if (colorElement.DataItem is ColorElementItem colorElementItem)
                {
                    SetBinding(colorElement.ShowMainItem ? nameof(ColorElementItem.MainBrush) : nameof(ColorElementItem.Brush), BrushProperty, colorElementItem, colorElement);
                }
            }
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="target">The target.</param>
        /// <param name="item">The item.</param>
        /// <param name="control">The control.</param>
        /// <param name="converter">The converter.</param>
        private static void SetBinding(string property, DependencyProperty target, object item, FrameworkElement control, IValueConverter converter = null)
        {
            // The binding source is the item itself, not the DataContext, so the control's
            // DataContext does not affect these bindings.
            var binding = new Binding(property) { Source = item };

            if (converter != null)
            {
                binding.Converter = converter;
            }

            // Setting a binding on the same target replaces the one that was there before, so
            // rebinding never stacks bindings.
            control.SetBinding(target, binding);
        }
    }
}
