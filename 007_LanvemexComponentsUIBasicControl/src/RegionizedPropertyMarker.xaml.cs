/*
 * Content control that carries a regionized flag, a reset command and a tooltip flag as dependency
 * properties. It has no logic of its own, so any effect comes from whatever templates or binds to
 * these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class RegionizedPropertyMarker : ContentControl
    {
        /// <summary>
        /// Defaults to false, so a marker counts as not regionized unless this is set.
        /// </summary>
        public static readonly DependencyProperty IsRegionizedProperty =
            DependencyProperty.Register(nameof(IsRegionized), typeof(bool), typeof(RegionizedPropertyMarker), new PropertyMetadata(false));

        public static readonly DependencyProperty ResetCommandProperty =
            DependencyProperty.Register(nameof(ResetCommand), typeof(ICommand), typeof(RegionizedPropertyMarker), new PropertyMetadata(null));

        /// <summary>
        /// Unlike IsRegionized, this defaults to true. It is registered by a string literal that
        /// must match the ShowToolTip wrapper name.
        /// </summary>
        public static readonly DependencyProperty ShowToolTipProperty =
            DependencyProperty.Register("ShowToolTip", typeof(bool), typeof(RegionizedPropertyMarker), new PropertyMetadata(true));

        public bool IsRegionized
        {
            get { return (bool) GetValue(IsRegionizedProperty); }
            set { SetValue(IsRegionizedProperty, value); }
        }

        public ICommand ResetCommand
        {
            get { return (ICommand) GetValue(ResetCommandProperty); }
            set { SetValue(ResetCommandProperty, value); }
        }

        public bool ShowToolTip
        {
            get { return (bool) GetValue(ShowToolTipProperty); }
            set { SetValue(ShowToolTipProperty, value); }
        }
    }
}
