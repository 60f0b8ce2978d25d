/*
 * Exposes the texts and commands for an Apply, OK and Cancel button row as dependency properties
 * on a Grid, along with a slim flag. The layout loaded by InitializeComponent is built on top of
 * this Grid. Two computed sizes read IsSlim to choose between a compact and a wide column width
 * and outer gap.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public partial class ApplyOkCancelButtons : Grid
    {
        /// <summary>
        /// Every text and command property here defaults to null, so a button text or command stays
        /// null until a binding or setter supplies one.
        /// </summary>
        public static readonly DependencyProperty OkButtonTextProperty =
            DependencyProperty.Register(nameof(OkButtonText), typeof(string), typeof(ApplyOkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty ApplyButtonTextProperty =
            DependencyProperty.Register(nameof(ApplyButtonText), typeof(string), typeof(ApplyOkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty ApplyButtonCommandProperty =
            DependencyProperty.Register(nameof(ApplyButtonCommand), typeof(ICommand), typeof(ApplyOkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelButtonTextProperty =
            DependencyProperty.Register(nameof(CancelButtonText), typeof(string), typeof(ApplyOkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty OkButtonCommandProperty =
            DependencyProperty.Register(nameof(OkButtonCommand), typeof(ICommand), typeof(ApplyOkCancelButtons), new PropertyMetadata(null));

        public static readonly DependencyProperty CancelButtonCommandProperty =
            DependencyProperty.Register(nameof(CancelButtonCommand), typeof(ICommand), typeof(ApplyOkCancelButtons), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false, so the wide sizes (158 and 60) apply unless IsSlim is set to true.
        /// </summary>
        public static readonly DependencyProperty IsSlimProperty =
            DependencyProperty.Register(nameof(IsSlim), typeof(bool), typeof(ApplyOkCancelButtons), new PropertyMetadata(false));

        public ApplyOkCancelButtons()
        {
            // Assigned before InitializeComponent, so a VerticalAlignment set on the root in the
            // loaded layout would replace this default.
            VerticalAlignment = VerticalAlignment.Bottom;
            InitializeComponent();
        }

        public string ApplyButtonText
        {
            get { return (string)GetValue(ApplyButtonTextProperty); }
            set { SetValue(ApplyButtonTextProperty, value); }
        }

        public ICommand ApplyButtonCommand
        {
            get { return (ICommand)GetValue(ApplyButtonCommandProperty); }
            set { SetValue(ApplyButtonCommandProperty, value); }
        }

        public ICommand CancelButtonCommand
        {
            get { return (ICommand)GetValue(CancelButtonCommandProperty); }
            set { SetValue(CancelButtonCommandProperty, value); }
        }

        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }

        /// <summary>
        /// Worked out on every read: 20 when IsSlim is true, 60 otherwise. Nothing here raises a
        /// change notice for it, so it reflects IsSlim as it stood when it was read.
        /// </summary>
        public GridLength CommandButtonOuterDistance => IsSlim ? new GridLength(20) : new GridLength(60);

        /// <summary>
        /// GridLength(double) gives a pixel length, here 88 when slim and 158 otherwise. Like the
        /// gap above, it is recomputed from IsSlim on each read.
        /// </summary>
        public GridLength CommandButtonWidth => IsSlim ? new GridLength(88) : new GridLength(158);

        public bool IsSlim
        {
            get { return (bool)GetValue(IsSlimProperty); }
            set { SetValue(IsSlimProperty, value); }
        }

        public ICommand OkButtonCommand
        {
            get { return (ICommand)GetValue(OkButtonCommandProperty); }
            set { SetValue(OkButtonCommandProperty, value); }
        }

        public string OkButtonText
        {
            get { return (string)GetValue(OkButtonTextProperty); }
            set { SetValue(OkButtonTextProperty, value); }
        }
    }
}
