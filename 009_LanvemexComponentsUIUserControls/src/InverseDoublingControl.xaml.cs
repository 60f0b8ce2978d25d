/*
 * Code-behind of an inverse doubling user control that registers dependency properties and points
 * its layout grid at itself, with no further logic. Five values travel back to their bindings by
 * default: the UseInverseDoubling and UseDoubling switches, the same-value-on-both-sides flag, and
 * the left and right excess widths. The rest, including a knitting element selector controller and
 * the translation dictionary, are inputs the parent provides for the markup.
 */
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for InverseDoublingControl.xaml
    /// </summary>
    public partial class InverseDoublingControl : UserControlBase
    {
        public static readonly DependencyProperty TranslationProperty = DependencyProperty.Register("Translation", typeof (TranslationDictionary), typeof (InverseDoublingControl));
        /// <summary>
        /// UseInverseDoubling and UseDoubling are separate switches. Each is two-way by default and
        /// false until bound.
        /// </summary>
        public static readonly DependencyProperty UseInverseDoublingProperty = DependencyProperty.Register("UseInverseDoubling", typeof (bool), typeof (InverseDoublingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// IsDoublingEnable, IsDoublingTelrozoMode, IsInverseDoublingKeSelectorVisible and
        /// CanInverseDoublingExceedValues are registered without metadata. For a bool, WPF then
        /// uses default(bool), so they read false until set, and bindings to them default to
        /// one-way.
        /// </summary>
        public static readonly DependencyProperty IsDoublingEnableProperty = DependencyProperty.Register("IsDoublingEnable", typeof (bool), typeof (InverseDoublingControl));
        public static readonly DependencyProperty UseDoublingProperty = DependencyProperty.Register("UseDoubling", typeof (bool), typeof (InverseDoublingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsDoublingTelrozoModeProperty = DependencyProperty.Register("IsDoublingTelrozoMode", typeof (bool), typeof (InverseDoublingControl));
        public static readonly DependencyProperty IsInverseDoublingKeSelectorVisibleProperty = DependencyProperty.Register("IsInverseDoublingKeSelectorVisible", typeof (bool), typeof (InverseDoublingControl));
        /// <summary>
        /// The selector controller property also has no metadata and stays null until supplied.
        /// This class only stores the value for the markup and never calls into it.
        /// </summary>
        public static readonly DependencyProperty InverseDoublingKnittingElementSelectorControllerProperty = DependencyProperty.Register("InverseDoublingKnittingElementSelectorController", typeof (IKnittingElementSelectorController), typeof (InverseDoublingControl));
        public static readonly DependencyProperty CanInverseDoublingExceedValuesProperty = DependencyProperty.Register("CanInverseDoublingExceedValues", typeof (bool), typeof (InverseDoublingControl));
        public static readonly DependencyProperty IsDoublingExceedsSameValueBothSidesProperty = DependencyProperty.Register("IsDoublingExceedsSameValueBothSides", typeof (bool), typeof (InverseDoublingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// The excess widths are typed ushort, so the default must be the cast (ushort) 0. A plain
        /// 0 literal is an int, and WPF rejects a default value whose type does not match the
        /// registered property type. Values stored here must fit 0 to 65535.
        /// </summary>
        public static readonly DependencyProperty DoublingExcessWidthLeftProperty = DependencyProperty.Register("DoublingExcessWidthLeft", typeof (ushort), typeof (InverseDoublingControl), new FrameworkPropertyMetadata((ushort) 0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty DoublingExcessWidthRightProperty = DependencyProperty.Register("DoublingExcessWidthRight", typeof (ushort), typeof (InverseDoublingControl), new FrameworkPropertyMetadata((ushort) 0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        ///     Initializes a new instance of the <see cref="InverseDoublingControl" /> class.
        /// </summary>
        public InverseDoublingControl()
        {
            InitializeComponent();
            // Bindings inside the grid resolve against this control's properties, while the
            // control's own DataContext still comes from its parent.
            LayoutGrid.DataContext = this;
        }

        public bool CanInverseDoublingExceedValues
        {
            get { return (bool) GetValue(CanInverseDoublingExceedValuesProperty); }
            set { SetValue(CanInverseDoublingExceedValuesProperty, value); }
        }

        public ushort DoublingExcessWidthLeft
        {
            // The cast unboxes the stored value. This works because registration fixed the
            // property type to ushort, so only values of that type are stored.
            get { return (ushort) GetValue(DoublingExcessWidthLeftProperty); }
            set { SetValue(DoublingExcessWidthLeftProperty, value); }
        }

        public ushort DoublingExcessWidthRight
        {
            get { return (ushort) GetValue(DoublingExcessWidthRightProperty); }
            set { SetValue(DoublingExcessWidthRightProperty, value); }
        }

        public IKnittingElementSelectorController InverseDoublingKnittingElementSelectorController
        {
            get { return (IKnittingElementSelectorController) GetValue(InverseDoublingKnittingElementSelectorControllerProperty); }
            set { SetValue(InverseDoublingKnittingElementSelectorControllerProperty, value); }
        }

        public bool IsDoublingEnable
        {
            get { return (bool) GetValue(IsDoublingEnableProperty); }
            set { SetValue(IsDoublingEnableProperty, value); }
        }

        public bool IsDoublingExceedsSameValueBothSides
        {
            get { return (bool) GetValue(IsDoublingExceedsSameValueBothSidesProperty); }
            set { SetValue(IsDoublingExceedsSameValueBothSidesProperty, value); }
        }

        public bool IsDoublingTelrozoMode
        {
            get { return (bool) GetValue(IsDoublingTelrozoModeProperty); }
            set { SetValue(IsDoublingTelrozoModeProperty, value); }
        }

        public bool IsInverseDoublingKeSelectorVisible
        {
            get { return (bool) GetValue(IsInverseDoublingKeSelectorVisibleProperty); }
            set { SetValue(IsInverseDoublingKeSelectorVisibleProperty, value); }
        }

        public TranslationDictionary Translation
        {
            get { return (TranslationDictionary) GetValue(TranslationProperty); }
            set { SetValue(TranslationProperty, value); }
        }

        public bool UseDoubling
        {
            get { return (bool) GetValue(UseDoublingProperty); }
            set { SetValue(UseDoublingProperty, value); }
        }

        public bool UseInverseDoubling
        {
            get { return (bool) GetValue(UseInverseDoublingProperty); }
            set { SetValue(UseInverseDoublingProperty, value); }
        }
    }
}
