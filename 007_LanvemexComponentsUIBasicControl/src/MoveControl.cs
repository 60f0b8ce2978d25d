/*
 * Lookless control that only exposes five command slots, for up, down, left, right and OK, as
 * dependency properties so that a template or style can bind its buttons to them. Its own code
 * holds no logic and never executes any of the commands.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class MoveControl : Control
    {
        #region UpCommand
        /// <summary>
        /// Registered without metadata, so the default value is null. The same holds for the four
        /// commands below, and a template binding to an unset slot receives null.
        /// </summary>
        public static DependencyProperty UpCommandProperty = DependencyProperty.Register("UpCommand", typeof(ICommand), typeof(MoveControl));
        /// <summary> Up command </summary>
        public ICommand UpCommand
        {
            get { return (ICommand) GetValue(UpCommandProperty); }
            set { SetValue(UpCommandProperty, value); }
        }
        #endregion

        #region DownCommand
        public static DependencyProperty DownCommandProperty = DependencyProperty.Register("DownCommand", typeof(ICommand), typeof(MoveControl));
        /// <summary> Down command </summary>
        public ICommand DownCommand
        {
            get { return (ICommand)GetValue(DownCommandProperty); }
            set { SetValue(DownCommandProperty, value); }
        }
        #endregion

        #region LeftCommand
        public static DependencyProperty LeftCommandProperty = DependencyProperty.Register("LeftCommand", typeof(ICommand), typeof(MoveControl));
        /// <summary> Left command </summary>
        public ICommand LeftCommand
        {
            get { return (ICommand)GetValue(LeftCommandProperty); }
            set { SetValue(LeftCommandProperty, value); }
        }
        #endregion

        #region RightCommand
        public static DependencyProperty RightCommandProperty = DependencyProperty.Register("RightCommand", typeof(ICommand), typeof(MoveControl));
        /// <summary> Right command </summary>
        public ICommand RightCommand
        {
            get { return (ICommand)GetValue(RightCommandProperty); }
            set { SetValue(RightCommandProperty, value); }
        }
        #endregion

        #region OkCommand
        public static DependencyProperty OkCommandProperty = DependencyProperty.Register("OkCommand", typeof(ICommand), typeof(MoveControl));
        /// <summary> OK command </summary>
        public ICommand OkCommand
        {
            get { return (ICommand)GetValue(OkCommandProperty); }
            set { SetValue(OkCommandProperty, value); }
        }
        #endregion
    }
}
