/*
 * Code-behind of a pickup-after-press-off user control that registers dependency properties and
 * binds its layout grid to itself. Only UsePickupAfterPressOff is written back to bindings by
 * default. The enable and visibility flags, the translation dictionary and a knitting element
 * selector controller are inputs from the parent, read by the markup.
 */
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for PickupAfterPressOffControl.xaml
    /// </summary>
    public partial class PickupAfterPressOffControl : UserControlBase
    {
        public static readonly DependencyProperty TranslationProperty = DependencyProperty.Register("Translation", typeof (TranslationDictionary), typeof (PickupAfterPressOffControl));
        /// <summary>
        /// Two-way by default, so a parent binding without a Mode picks up the choice made in the
        /// control. The two flags after it default to false and bind one-way.
        /// </summary>
        public static readonly DependencyProperty UsePickupAfterPressOffProperty = DependencyProperty.Register("UsePickupAfterPressOff", typeof (bool), typeof (PickupAfterPressOffControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsPickupAfterPressOffEnableProperty = DependencyProperty.Register("IsPickupAfterPressOffEnable", typeof (bool), typeof (PickupAfterPressOffControl), new PropertyMetadata(false));
        public static readonly DependencyProperty IsPickupAfterPressOffVisibleProperty = DependencyProperty.Register("IsPickupAfterPressOffVisible", typeof (bool), typeof (PickupAfterPressOffControl), new PropertyMetadata(false));

        /// <summary>
        /// Registered without metadata, so the controller is null until the parent assigns or binds
        /// one. This class only stores it.
        /// </summary>
        public static readonly DependencyProperty PickupAfterPressOffKnittingElementSelectorControllerProperty =
            DependencyProperty.Register("PickupAfterPressOffKnittingElementSelectorController", typeof (IKnittingElementSelectorController), typeof (PickupAfterPressOffControl));

        /// <summary>
        ///     Initializes a new instance of the <see cref="PickupAfterPressOffControl" /> class.
        /// </summary>
        public PickupAfterPressOffControl()
        {
            InitializeComponent();
            // The grid, not the control, gets this instance as its data context. That leaves the
            // control's inherited DataContext intact for the parent's bindings on these
            // properties.
            LayoutGrid.DataContext = this;
        }

        public bool IsPickupAfterPressOffEnable
        {
            get { return (bool) GetValue(IsPickupAfterPressOffEnableProperty); }
            set { SetValue(IsPickupAfterPressOffEnableProperty, value); }
        }

        public bool IsPickupAfterPressOffVisible
        {
            get { return (bool) GetValue(IsPickupAfterPressOffVisibleProperty); }
            set { SetValue(IsPickupAfterPressOffVisibleProperty, value); }
        }

        public IKnittingElementSelectorController PickupAfterPressOffKnittingElementSelectorController
        {
            get { return (IKnittingElementSelectorController) GetValue(PickupAfterPressOffKnittingElementSelectorControllerProperty); }
            set { SetValue(PickupAfterPressOffKnittingElementSelectorControllerProperty, value); }
        }

        public TranslationDictionary Translation
        {
            get { return (TranslationDictionary) GetValue(TranslationProperty); }
            set { SetValue(TranslationProperty, value); }
        }

        public bool UsePickupAfterPressOff
        {
            get { return (bool) GetValue(UsePickupAfterPressOffProperty); }
            set { SetValue(UsePickupAfterPressOffProperty, value); }
        }
    }
}
