/*
 * A ribbon screen tip whose visibility and colours are driven by two flags. Setting
 * IsToolTipSuppressed always rewrites Visibility and switches between a dark-red-on-white scheme
 * and a light scheme with black text. IsErrorState changes Visibility only while the tip is
 * suppressed: it shows the tip for an error and hides it again when the error clears.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip
{
    #region ScreenTipWithErrorState

    /// <summary>
    /// Screen Tip with Error colorization capability
    /// </summary>
    internal class ScreenTipWithErrorState : ActiproSoftware.Windows.Controls.Ribbon.Controls.ScreenTip
    {
        #region Fields
        private bool isErrorState = false;
        private bool isToolTipSuppressed = false;
        #endregion

        #region Public Properties

        public bool IsErrorState
        {
            get { return this.isErrorState; }
            set
            {
                // Only a real change has an effect. If IsToolTipSuppressed later collapses the
                // tip, setting IsErrorState to true again does nothing and will not show it.
                if (this.isErrorState != value)
                {
                    this.isErrorState = value;
                    if (this.isErrorState && IsToolTipSuppressed)
                        this.Visibility = Visibility.Visible;
                    else
                    {
                        // When the tip is not suppressed, Visibility stays as IsToolTipSuppressed
                        // left it, so clearing an error does not hide a visible tip.
                        if (IsToolTipSuppressed)
                            this.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        public bool IsToolTipSuppressed
        {
            get { return this.isToolTipSuppressed; }
            set
            {               
                this.isToolTipSuppressed = value;
                this.Visibility = isToolTipSuppressed ? Visibility.Collapsed : Visibility.Visible;
                // The red colours follow suppression, not IsErrorState: a suppressed tip shown
                // because of an error appears dark red, while an unsuppressed tip always uses the
                // light scheme.
                if (this.isToolTipSuppressed)
                {
                    this.Background = System.Windows.Media.Brushes.DarkRed;
                    this.Foreground = System.Windows.Media.Brushes.White;
                }
                else
                {
                    this.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 241, 242, 247));
                    this.Foreground = System.Windows.Media.Brushes.Black;
                }

            }
        }
        #endregion
    }
    #endregion ScreenTipWithErrorState
}
