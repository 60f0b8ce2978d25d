/*
 * Grid that exposes the texts and commands for an OK and Cancel button pair as dependency
 * properties, along with a slim flag. The layout loaded by InitializeComponent is built on this
 * Grid. Two computed sizes derive a column width and outer gap from IsSlim.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public partial class OkCancelButtons : Grid
    {
        public OkCancelButtons()
        {
            // Set before InitializeComponent, so a VerticalAlignment given on the root in the
            // loaded layout replaces this value.
            VerticalAlignment = VerticalAlignment.Bottom;
            InitializeComponent();
        }

        public ICommand CancelButtonCommand
        {
            get { return (ICommand) GetValue(CancelButtonCommandProperty); }
            set { SetValue(CancelButtonCommandProperty, value); }
        }

        public string CancelButtonText
        {
            get { return (string) GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }

        public ICommand OkButtonCommand
        {
            get { return (ICommand) GetValue(OkButtonCommandProperty); }
            set { SetValue(OkButtonCommandProperty, value); }
        }

        public string OkButtonText
        {
            get { return (string) GetValue(OkButtonTextProperty); }
            set { SetValue(OkButtonTextProperty, value); }
        }

        public bool IsSlim
        {
            get { return (bool) GetValue(IsSlimProperty); }
            set { SetValue(IsSlimProperty, value); }
        }

        /// <summary>
        /// Recomputed from IsSlim on every read: 88 pixels when slim, 158 otherwise. No change
        /// notice is raised for it here.
        /// </summary>
        public GridLength CommandButtonWidth => IsSlim ? new GridLength(88) : new GridLength(158);

        /// <summary>
        /// 20 pixels when IsSlim is true, 60 otherwise, read afresh each time.
        /// </summary>
        public GridLength CommandButtonOuterDistance => IsSlim ? new GridLength(20) : new GridLength(60);

        /// <summary>
        /// The text and command properties default to null, so unset buttons get no text or
        /// command.
        /// </summary>
        public static readonly DependencyProperty OkButtonTextProperty =
            DependencyProperty.Register(nameof(OkButtonText), typeof(string), typeof(OkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelButtonTextProperty =
            DependencyProperty.Register(nameof(CancelButtonText), typeof(string), typeof(OkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty OkButtonCommandProperty =
            DependencyProperty.Register(nameof(OkButtonCommand), typeof(ICommand), typeof(OkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelButtonCommandProperty =
            DependencyProperty.Register(nameof(CancelButtonCommand), typeof(ICommand), typeof(OkCancelButtons), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false, which selects the wide sizes above.
        /// </summary>
        public static readonly DependencyProperty IsSlimProperty =
            DependencyProperty.Register(nameof(IsSlim), typeof(bool), typeof(OkCancelButtons), new PropertyMetadata(false));
    }
}
