/*
 * A ComboBox that carries an IsSelected flag, false by default, as a dependency property so it can
 * be bound or styled. The static constructor re-keys the default style to this type, so a theme
 * style targeting DataGridComboBox replaces the plain ComboBox look, and derived controls re-key
 * it again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    public class DataGridComboBox : ComboBox
    {
        /// <summary>
        /// Identifies the <see cref="IsSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(Boolean), typeof(DataGridComboBox),
                new FrameworkPropertyMetadata(false));

        static DataGridComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridComboBox),
                new FrameworkPropertyMetadata(typeof(DataGridComboBox)));
        }

        /// <summary>
        /// IsSelected DependencyProperty
        /// </summary>
        public Boolean IsSelected
        {
            get
            {
                return (Boolean)GetValue(IsSelectedProperty);
            }
            set
            {
                SetValue(IsSelectedProperty, value);
            }
        }
    }
}
