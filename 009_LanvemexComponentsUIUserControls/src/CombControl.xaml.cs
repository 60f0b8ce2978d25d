/*
 * Code-behind of a comb settings user control that only registers dependency properties and points
 * its layout grid at itself. It holds no logic of its own. Three flags, UseComb,
 * IsCombThreadModule and IsClampingAtCastOff, are settings the control hands back to its bindings.
 * The remaining flags and the translation dictionary are state the parent supplies for the markup
 * to read.
 */
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for CombControl.xaml
    /// </summary>
    public partial class CombControl : UserControlBase
    {
        /// <summary>
        /// Translation is registered without metadata, so it is null until the parent sets or binds
        /// it.
        /// </summary>
        public static readonly DependencyProperty TranslationProperty = DependencyProperty.Register("Translation", typeof (TranslationDictionary), typeof (CombControl));
        /// <summary>
        /// These three registrations carry BindsTwoWayByDefault, so a parent binding written
        /// without a Mode still receives edits made in the control. Dropping the option would
        /// silently turn such bindings one-way.
        /// </summary>
        public static readonly DependencyProperty UseCombProperty = DependencyProperty.Register("UseComb", typeof (bool), typeof (CombControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsCombThreadModuleProperty = DependencyProperty.Register("IsCombThreadModule", typeof (bool), typeof (CombControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsClampingAtCastOffProperty = DependencyProperty.Register("IsClampingAtCastOff", typeof (bool), typeof (CombControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// The five flags from here on use plain PropertyMetadata with a default of false. Until a
        /// parent binds them, each reads false, and bindings to them are one-way unless their Mode
        /// is set.
        /// </summary>
        public static readonly DependencyProperty IsCombEnabledProperty = DependencyProperty.Register("IsCombEnabled", typeof (bool), typeof (CombControl), new PropertyMetadata(false));
        public static readonly DependencyProperty IsCombVisibleProperty = DependencyProperty.Register("IsCombVisible", typeof (bool), typeof (CombControl), new PropertyMetadata(false));
        public static readonly DependencyProperty CanChangeCombSettingProperty = DependencyProperty.Register("CanChangeCombSetting", typeof (bool), typeof (CombControl), new PropertyMetadata(false));
        public static readonly DependencyProperty IsOnlyStartAvailableProperty = DependencyProperty.Register("IsOnlyStartAvailable", typeof (bool), typeof (CombControl), new PropertyMetadata(false));
        public static readonly DependencyProperty IsReplaceStartModeProperty = DependencyProperty.Register("IsReplaceStartMode", typeof (bool), typeof (CombControl), new PropertyMetadata(false));

        /// <summary>
        ///     Initializes a new instance of the <see cref="CombControl" /> class.
        /// </summary>
        public CombControl()
        {
            InitializeComponent();
            // The data context is set on the inner grid rather than on the control itself. This
            // keeps the control's own DataContext inherited from its parent, so bindings placed on
            // the control's properties in the parent's markup still resolve against the parent's
            // data.
            LayoutGrid.DataContext = this;
        }

        public bool CanChangeCombSetting
        {
            get { return (bool) GetValue(CanChangeCombSettingProperty); }
            set { SetValue(CanChangeCombSettingProperty, value); }
        }

        public bool IsClampingAtCastOff
        {
            get { return (bool) GetValue(IsClampingAtCastOffProperty); }
            set { SetValue(IsClampingAtCastOffProperty, value); }
        }

        public bool IsCombEnabled
        {
            get { return (bool) GetValue(IsCombEnabledProperty); }
            set { SetValue(IsCombEnabledProperty, value); }
        }

        public bool IsCombThreadModule
        {
            get { return (bool) GetValue(IsCombThreadModuleProperty); }
            set { SetValue(IsCombThreadModuleProperty, value); }
        }

        public bool IsCombVisible
        {
            get { return (bool) GetValue(IsCombVisibleProperty); }
            set { SetValue(IsCombVisibleProperty, value); }
        }

        public bool IsOnlyStartAvailable
        {
            get { return (bool) GetValue(IsOnlyStartAvailableProperty); }
            set { SetValue(IsOnlyStartAvailableProperty, value); }
        }

        public bool IsReplaceStartMode
        {
            get { return (bool) GetValue(IsReplaceStartModeProperty); }
            set { SetValue(IsReplaceStartModeProperty, value); }
        }

        public TranslationDictionary Translation
        {
            get { return (TranslationDictionary) GetValue(TranslationProperty); }
            set { SetValue(TranslationProperty, value); }
        }

        public bool UseComb
        {
            get { return (bool) GetValue(UseCombProperty); }
            set { SetValue(UseCombProperty, value); }
        }
    }
}
