/*
 * A WPF user control that exposes the doubling settings as dependency properties, so a host can
 * bind to them and the control's XAML can bind to them as well. The constructor points the inner
 * layout grid's DataContext at the control itself. Bindings inside the XAML therefore resolve
 * against these properties, while bindings a host places on the control still use the host's
 * inherited DataContext. UseInverseDoubling, UseDoubling, IsDoublingExceedsSameValueBothSides and
 * the two excess widths bind two-way by default, so edits flow back to the host's source. The
 * remaining properties default to one-way and act as inputs from the host.
 */
using System.Windows;

namespace Lanvemex.Components.UI.UserControls {
    /// <summary>
    /// Use this class to display the doubling settings
    /// </summary>
    public partial class DoublingControl : UserControlBase {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DoublingControl() {
            // This call has to run before the next line because it builds the XAML tree and
            // assigns the LayoutGrid field. Until then the field is null, and setting its
            // DataContext would throw.
            InitializeComponent();
            // The DataContext is set on the grid rather than on the control itself. If it were set
            // on the control, a host binding such as UseDoubling="{Binding X}" would look up X on
            // this control instead of on the host's data.
            LayoutGrid.DataContext = this;
        }

        #endregion

        #region DependencyProperties

        #region Translation
        /// <summary>
        /// Gets or sets the translation dictionary
        /// </summary>
        public Lanvemex.TranslationDictionary Translation {
            // The property is registered with a null default, so this returns null until a host
            // sets or binds a dictionary. Bindings that read entries from it must tolerate null.
            get { return (Lanvemex.TranslationDictionary)GetValue(TranslationProperty); }
            set { SetValue(TranslationProperty, value); }
        }

        /// <summary>
        /// Identified the Translation dependency property
        /// </summary>
        public static readonly DependencyProperty TranslationProperty =
            DependencyProperty.Register("Translation", typeof(Lanvemex.TranslationDictionary), typeof(DoublingControl), new PropertyMetadata(null));
        #endregion Translation

        #region UseInverseDoubling

        /// <summary>
        /// Using inverse doubling
        /// </summary>
        public bool UseInverseDoubling {
            // The unboxing cast to bool is valid only because the registered default is a boxed
            // false. Because the metadata binds two-way by default, a plain {Binding} on this
            // property writes user changes back to the source without Mode=TwoWay.
            get { return (bool)GetValue(UseInverseDoublingProperty); }
            set { SetValue(UseInverseDoublingProperty, value); }
        }

        /// <summary>
        /// UseInverseDoublingProperty
        /// </summary>
        public static readonly DependencyProperty UseInverseDoublingProperty =
            DependencyProperty.Register(nameof(UseInverseDoubling), typeof(bool), typeof(DoublingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion UseInverseDoubling

        #region IsDoublingEnable

        /// <summary>
        /// Is doubling enable
        /// </summary>
        public bool IsDoublingEnable {
            // This uses plain PropertyMetadata, so bindings default to one-way and the value flows
            // only from the host into the control. Without a binding or assignment it stays false.
            get { return (bool)GetValue(IsDoublingEnableProperty); }
            set { SetValue(IsDoublingEnableProperty, value); }
        }

        /// <summary>
        /// IsDoublingEnableProperty
        /// </summary>
        public static readonly DependencyProperty IsDoublingEnableProperty =
            DependencyProperty.Register(nameof(IsDoublingEnable), typeof(bool), typeof(DoublingControl), new PropertyMetadata(false));

        #endregion IsDoublingEnable

        #region UseDoubling

        /// <summary>
        /// Using doubling
        /// </summary>
        public bool UseDoubling {
            // UseDoubling binds two-way like UseInverseDoubling, but this class registers no
            // coercion or change callback between them. Both can therefore be true at the same
            // time as far as this class is concerned.
            get { return (bool)GetValue(UseDoublingProperty); }
            set { SetValue(UseDoublingProperty, value); }
        }

        /// <summary>
        /// UseDoublingProperty
        /// </summary>
        public static readonly DependencyProperty UseDoublingProperty =
            DependencyProperty.Register(nameof(UseDoubling), typeof(bool), typeof(DoublingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion UseDoubling

        #region IsDoublingTelrozoMode

        /// <summary>
        /// IsDoublingTelrozoMode
        /// </summary>
        public bool IsDoublingTelrozoMode {
            // This is a one-way input with a default of false. No callback is registered, so a
            // change only affects whatever the XAML binds to it.
            get { return (bool)GetValue(IsDoublingTelrozoModeProperty); }
            set { SetValue(IsDoublingTelrozoModeProperty, value); }
        }

        /// <summary>
        /// IsDoublingTelrozoModeProperty
        /// </summary>
        public static readonly DependencyProperty IsDoublingTelrozoModeProperty =
            DependencyProperty.Register(nameof(IsDoublingTelrozoMode), typeof(bool), typeof(DoublingControl), new PropertyMetadata(false));

        #endregion IsDoublingTelrozoMode

        #region IsDoublingKeSelectorVisible

        /// <summary>
        /// IsDoublingKeSelectorVisible
        /// </summary>
        public bool IsDoublingKeSelectorVisible {
            // This is a one-way input with a default of false. It is independent of the controller
            // property below; setting it true does not supply a controller.
            get { return (bool)GetValue(IsDoublingKeSelectorVisibleProperty); }
            set { SetValue(IsDoublingKeSelectorVisibleProperty, value); }
        }

        /// <summary>
        /// IsDoublingKeSelectorVisibleProperty
        /// </summary>
        public static readonly DependencyProperty IsDoublingKeSelectorVisibleProperty =
            DependencyProperty.Register(nameof(IsDoublingKeSelectorVisible), typeof(bool), typeof(DoublingControl), new PropertyMetadata(false));

        #endregion IsDoublingKeSelectorVisible

        #region DoublingKnittingElementSelectorController

        /// <summary>
        /// DoublingKnittingElementSelectorController
        /// </summary>
        public IKnittingElementSelectorController DoublingKnittingElementSelectorController {
            // The default is null, so until the host provides an
            // IKnittingElementSelectorController, any binding through this property resolves to
            // null.
            get { return (IKnittingElementSelectorController)GetValue(DoublingKnittingElementSelectorControllerProperty); }
            set { SetValue(DoublingKnittingElementSelectorControllerProperty, value); }
        }

        /// <summary>
        /// DoublingKnittingElementSelectorControllerProperty
        /// </summary>
        public static readonly DependencyProperty DoublingKnittingElementSelectorControllerProperty =
            DependencyProperty.Register(nameof(DoublingKnittingElementSelectorController), typeof(IKnittingElementSelectorController), typeof(DoublingControl), new PropertyMetadata(null));

        #endregion DoublingKnittingElementSelectorController

        #region CanDoublingExceedValues

        /// <summary>
        /// CanDoublingExceedValues
        /// </summary>
        public bool CanDoublingExceedValues {
            // This is a one-way input with a default of false. It is not linked to the
            // excess-width properties, so it does not clear or limit them when false.
            get { return (bool)GetValue(CanDoublingExceedValuesProperty); }
            set { SetValue(CanDoublingExceedValuesProperty, value); }
        }

        /// <summary>
        /// CanDoublingExceedValuesProperty
        /// </summary>
        public static readonly DependencyProperty CanDoublingExceedValuesProperty =
            DependencyProperty.Register(nameof(CanDoublingExceedValues), typeof(bool), typeof(DoublingControl), new PropertyMetadata(false));

        #endregion CanDoublingExceedValues

        #region IsDoublingExceedsSameValueBothSides

        /// <summary>
        /// IsDoublingExceedsSameValueBothSides
        /// </summary>
        public bool IsDoublingExceedsSameValueBothSides {
            // This binds two-way by default. No callback copies the left width into the right
            // width when it is true, so both ushort values stay independent in this class.
            get { return (bool)GetValue(IsDoublingExceedsSameValueBothSidesProperty); }
            set { SetValue(IsDoublingExceedsSameValueBothSidesProperty, value); }
        }

        /// <summary>
        /// IsDoublingExceedsSameValueBothSidesProperty
        /// </summary>
        public static readonly DependencyProperty IsDoublingExceedsSameValueBothSidesProperty =
            DependencyProperty.Register(nameof(IsDoublingExceedsSameValueBothSides), typeof(bool), typeof(DoublingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion IsDoublingExceedsSameValueBothSides

        #region DoublingExcessWidthLeft

        /// <summary>
        /// DoublingExcessWidthLeft
        /// </summary>
        public ushort DoublingExcessWidthLeft {
            // The default is written as (ushort)0 because a bare 0 is an int. An int default would
            // make registration fail on a default-value type mismatch, and the getter's unboxing
            // cast would not match it. Values range from 0 to 65535.
            get { return (ushort)GetValue(DoublingExcessWidthLeftProperty); }
            set { SetValue(DoublingExcessWidthLeftProperty, value); }
        }

        /// <summary>
        /// DoublingExcessWidthLeftProperty
        /// </summary>
        public static readonly DependencyProperty DoublingExcessWidthLeftProperty =
            DependencyProperty.Register(nameof(DoublingExcessWidthLeft), typeof(ushort), typeof(DoublingControl), new FrameworkPropertyMetadata((ushort)0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion DoublingExcessWidthLeft

        #region DoublingExcessWidthRight

        /// <summary>
        /// DoublingExcessWidthRight
        /// </summary>
        public ushort DoublingExcessWidthRight {
            // This mirrors the left width: it binds two-way by default, starts at 0, and has no
            // coercion against the left value or a maximum.
            get { return (ushort)GetValue(DoublingExcessWidthRightProperty); }
            set { SetValue(DoublingExcessWidthRightProperty, value); }
        }

        /// <summary>
        /// DoublingExcessWidthRightProperty
        /// </summary>
        public static readonly DependencyProperty DoublingExcessWidthRightProperty =
            DependencyProperty.Register(nameof(DoublingExcessWidthRight), typeof(ushort), typeof(DoublingControl), new FrameworkPropertyMetadata((ushort)0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion DoublingExcessWidthRight
        #endregion DependencyProperties
    }
}
