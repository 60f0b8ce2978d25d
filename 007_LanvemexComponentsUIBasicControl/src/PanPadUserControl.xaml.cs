/*
 * User control that carries five commands as dependency properties: up, right, down, left and an
 * inner one. Each defaults to null. No code here runs any of them. They are stored only for the
 * layout from InitializeComponent or for bindings to read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public partial class PanPadUserControl : UserControl
    {
        public ICommand InnerCommand
        {
            get { return (ICommand)GetValue(InnerCommandProperty); }
            set { SetValue(InnerCommandProperty, value); }
        }

        public ICommand UpCommand
        {
            get { return (ICommand)GetValue(UpCommandProperty); }
            set { SetValue(UpCommandProperty, value); }
        }

        public ICommand RightCommand
        {
            get { return (ICommand)GetValue(RightCommandProperty); }
            set { SetValue(RightCommandProperty, value); }
        }

        public ICommand DownCommand
        {
            get { return (ICommand)GetValue(DownCommandProperty); }
            set { SetValue(DownCommandProperty, value); }
        }

        public ICommand LeftCommand
        {
            get { return (ICommand)GetValue(LeftCommandProperty); }
            set { SetValue(LeftCommandProperty, value); }
        }

        /// <summary>
        /// Loads the control's layout. The command properties are read through their dependency
        /// properties, so they need no setup here.
        /// </summary>
        public PanPadUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These registrations use string literals rather than nameof. The registered name must
        /// match the wrapper property name, so renaming a wrapper means updating its literal too,
        /// or markup bindings break.
        /// </summary>
        public static readonly DependencyProperty LeftCommandProperty =
            DependencyProperty.Register("LeftCommand", typeof(ICommand), typeof(PanPadUserControl), new PropertyMetadata(null));

        public static readonly DependencyProperty UpCommandProperty =
            DependencyProperty.Register("UpCommand", typeof(ICommand), typeof(PanPadUserControl), new PropertyMetadata(null));

        public static readonly DependencyProperty RightCommandProperty =
            DependencyProperty.Register("RightCommand", typeof(ICommand), typeof(PanPadUserControl), new PropertyMetadata(null));

        public static readonly DependencyProperty DownCommandProperty =
            DependencyProperty.Register("DownCommand", typeof(ICommand), typeof(PanPadUserControl), new PropertyMetadata(null));

        /// <summary>
        /// Like the four direction commands, this one starts as null.
        /// </summary>
        public static readonly DependencyProperty InnerCommandProperty =
            DependencyProperty.Register("InnerCommand", typeof(ICommand), typeof(PanPadUserControl), new PropertyMetadata(null));
    }
}
