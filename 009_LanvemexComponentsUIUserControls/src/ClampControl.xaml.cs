/*
 * Code-behind of a clamp options user control that exposes dependency properties for a parent view
 * to bind: a translation dictionary, the two-way UseClamp flag, and the IsClampVisible and UseComb
 * inputs. The constructor sets the layout grid's data context to the control, so the markup inside
 * it binds to these properties.
 */
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for ClampControl.xaml
    /// </summary>
    public partial class ClampControl : UserControlBase
    {
        public static readonly DependencyProperty TranslationProperty = DependencyProperty.Register("Translation", typeof (TranslationDictionary), typeof (ClampControl));
        /// <summary>
        /// UseClamp binds two-way by default, so a binding to it with no explicit Mode writes the
        /// user's change back to the source. The other two flags default to false and bind one-way
        /// unless a binding says otherwise.
        /// </summary>
        public static readonly DependencyProperty UseClampProperty = DependencyProperty.Register("UseClamp", typeof (bool), typeof (ClampControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsClampVisibleProperty = DependencyProperty.Register("IsClampVisible", typeof (bool), typeof (ClampControl), new PropertyMetadata(false));
        public static readonly DependencyProperty UseCombProperty = DependencyProperty.Register("UseComb", typeof (bool), typeof (ClampControl), new PropertyMetadata(false));

        /// <summary>
        ///     Initializes a new instance of the <see cref="ClampControl" /> class.
        /// </summary>
        public ClampControl()
        {
            InitializeComponent();
            // Bindings inside the grid resolve against this control. The control's own DataContext
            // still comes from its parent, so outer bindings on these properties keep working.
            LayoutGrid.DataContext = this;
        }

        public bool IsClampVisible
        {
            get { return (bool) GetValue(IsClampVisibleProperty); }
            set { SetValue(IsClampVisibleProperty, value); }
        }

        public TranslationDictionary Translation
        {
            get { return (TranslationDictionary) GetValue(TranslationProperty); }
            set { SetValue(TranslationProperty, value); }
        }

        public bool UseClamp
        {
            get { return (bool) GetValue(UseClampProperty); }
            set { SetValue(UseClampProperty, value); }
        }

        public bool UseComb
        {
            get { return (bool) GetValue(UseCombProperty); }
            set { SetValue(UseCombProperty, value); }
        }
    }
}
