/*
 * A color-selection user control with four dependency properties and a close handler.
 * SelectedColor binds two-way by default and writes back to its source on every property change,
 * so a host binding needs no extra settings to receive the chosen color. InitialColor defaults to
 * red, CanChangeAlpha to false and IsCloseButtonVisible to true. The close handler dismisses the
 * popup of whichever PopupButton type directly hosts the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Interaction logic for ColorPicker.xaml
    /// </summary>
    public partial class ColorPicker : UserControl
    {
        public static readonly DependencyProperty InitialColorProperty =
            DependencyProperty.Register("InitialColor", typeof(Color), typeof(ColorPicker), new UIPropertyMetadata(Colors.Red, OnInitialColorChange));

        /// <summary>
        /// FrameworkPropertyMetadata is used here because it, unlike UIPropertyMetadata, exposes
        /// BindsTwoWayByDefault and DefaultUpdateSourceTrigger; the default color is blue.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPicker), new FrameworkPropertyMetadata(Colors.Blue, OnSelectedColorChanged)
            {
                BindsTwoWayByDefault = true,
                DefaultUpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            });

        public static readonly DependencyProperty CanChangeAlphaProperty =
                DependencyProperty.Register("CanChangeAlpha", typeof(bool), typeof(ColorPicker), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsCloseButtonVisibleProperty =
                DependencyProperty.Register("IsCloseButtonVisible", typeof(bool), typeof(ColorPicker), new PropertyMetadata(true));

        public ColorPicker()
        {
            this.InitializeComponent();
            // This stores a local value equal to the registered default, and a local value takes
            // precedence over style setters that target CanChangeAlpha.
            this.CanChangeAlpha = false;
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorPicker)d).GetBindingExpression(SelectedColorProperty);
        }

        private static void OnInitialColorChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public Color SelectedColor
        {
            get { return (Color)this.GetValue(SelectedColorProperty); }
            set { this.SetValue(SelectedColorProperty, value); }
        }

        public Color InitialColor
        {
            get { return (Color)this.GetValue(InitialColorProperty); }
            set { this.SetValue(InitialColorProperty, value); }
        }

        public bool CanChangeAlpha
        {
            get { return (bool)this.GetValue(CanChangeAlphaProperty); }
            set { this.SetValue(CanChangeAlphaProperty, value); }
        }

        public bool IsCloseButtonVisible
        {
            get { return (bool)this.GetValue(IsCloseButtonVisibleProperty); }
            set { this.SetValue(IsCloseButtonVisibleProperty, value); }
        }

        /// <summary>
        /// Only the direct logical parent is checked, so if the control is nested deeper or hosted
        /// elsewhere, the click does nothing.
        /// </summary>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            var parent = this.Parent;

            var popupButton = parent as ActiproSoftware.Windows.Controls.PopupButton;

            if (popupButton != null)
            {
                popupButton.IsPopupOpen = false;
            }

            // Both casts are tried, so the popup closes whether the host is the general
            // PopupButton or the ribbon one.
            var ribbonPopupButton = parent as ActiproSoftware.Windows.Controls.Ribbon.Controls.PopupButton;

            if (ribbonPopupButton != null)
            {
                ribbonPopupButton.IsPopupOpen = false;
            }
        }
    }
}
