/*
 * Window that opens at the mouse pointer and can fade itself out as the pointer moves away. When
 * IsFadingModeActive is true at load time, it polls the pointer on a DispatcherTimer. Each tick
 * builds integer pixel ranges for the window's screen rectangle and for that rectangle grown by
 * PixelRangeFading on every side, then turns the pointer position into an opacity. Once that
 * opacity falls to 0.1 or below, the tick executes CloseCommand instead of setting Opacity. The
 * Loaded and Unloaded handlers are attached in the constructor and detached again on unload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class FadeOutWindow : Window
    {
        private DispatcherTimer dispatcherTimer;

        public static readonly DependencyProperty IsFadingModeActiveProperty =
            DependencyProperty.Register("IsFadingModeActive", typeof(bool), typeof(FadeOutWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty CloseCommandProperty =
            DependencyProperty.Register("CloseCommand", typeof(ICommand), typeof(FadeOutWindow), new PropertyMetadata(null));

        /// <summary>
        /// Registered without metadata, so it reads as 0 until set. With 0 the outer band equals
        /// the window rectangle and no partial fading occurs.
        /// </summary>
        public static readonly DependencyProperty PixelRangeFadingProperty =
            DependencyProperty.Register("PixelRangeFading", typeof(int), typeof(FadeOutWindow));

        public FadeOutWindow()
        {
            Loaded += FadeInWindowLoaded;
            Unloaded += FadeInWindowUnloaded;
        }

        public bool IsFadingModeActive
        {
            get { return (bool)GetValue(IsFadingModeActiveProperty); }
            set { SetValue(IsFadingModeActiveProperty, value); }
        }

        public ICommand CloseCommand
        {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

        public int PixelRangeFading
        {
            get { return (int)GetValue(PixelRangeFadingProperty); }
            set { SetValue(PixelRangeFadingProperty, value); }
        }

        private void FadeInWindowUnloaded(object sender, RoutedEventArgs e)
        {
            if (IsFadingModeActive)
            {
                dispatcherTimer.Stop();
            }
            Loaded -= FadeInWindowLoaded;
            Unloaded -= FadeInWindowUnloaded;
        }

        private void FadeInWindowLoaded(object sender, RoutedEventArgs e)
        {
            SetStartUpPosition();

            if (IsFadingModeActive )
            {
                InitAndStartMonitoringMousePosition();
            }
        }

        private void SetStartUpPosition()
        {
            // Mouse position converted to screen coordinates and used as Left/Top.
            var position = PointToScreen(Mouse.GetPosition(this));
            Left = position.X;
            Top = position.Y;
        }

        private void InitAndStartMonitoringMousePosition()
        {
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += DispatcherTimerTick;
            dispatcherTimer.Interval = new System.TimeSpan(40);
            dispatcherTimer.Start();
        }

        private void DispatcherTimerTick(object sender, System.EventArgs e)
        {
            var point = PointToScreen(new Point(0,0));
            var winRect = new Rect(point, RenderSize); 
           
            // Each list holds every whole pixel coordinate the window covers. For example, Left
            // 100 and Width 200 give 100 to 299.
            List<int> xRange = Enumerable.Range((int)winRect.Left, (int)winRect.Width).ToList();
            List<int> yRange = Enumerable.Range((int)winRect.Top, (int)winRect.Height).ToList();

            // The outer ranges reach PixelRangeFading pixels past each edge. With PixelRangeFading
            // 50, Left 100 and Width 200 this is Range(50, 300), so 50 to 349.
            List<int> xMaxRange = Enumerable.Range((int)winRect.Left - PixelRangeFading, (int)winRect.Width + (2 * PixelRangeFading)).ToList();
            List<int> yMaxRange = Enumerable.Range((int)winRect.Top - PixelRangeFading, (int)winRect.Height + (2 * PixelRangeFading)).ToList();

            var ocaptiy = CalculateOpacity(xMaxRange, yMaxRange, xRange, yRange);

            if (ocaptiy > 0.1)
            {
                Opacity = ocaptiy;
            }
            else
            {
                // CloseCommand is executed with a null parameter.
                CloseCommand.Execute(null);
            }
        }

        /// <summary>
        /// Returns 1 while the pointer is over the window and 0 outside the outer band. In between,
        /// the value falls off linearly with the pointer's largest distance past any window edge.
        /// </summary>
        private double CalculateOpacity(List<int> maxRangeX, List<int> maxRangeY, List<int> controlRangeX, List<int> controlRangeY)
        {
            // This position is converted to screen coordinates, matching the ranges.
            var position = PointToScreen(Mouse.GetPosition(this));

            if (controlRangeX.Contains((int)position.X) && controlRangeY.Contains((int)position.Y))
            {
                return 1;
            }
            else if (maxRangeX.Contains((int)position.X) && maxRangeY.Contains((int)position.Y))
            {
                int difference = 0;
                                
                // difference keeps the largest overshoot on either axis, so near a corner the
                // farther distance wins. Example: PixelRangeFading 50, right edge 299 and pointer
                // X 324 within the Y range give a difference of 25 and an opacity of 0.5.
                if (position.X < controlRangeX.Min())                                    
                    difference = (int)System.Math.Max(difference, controlRangeX.Min() - position.X);                

                if (position.X > controlRangeX.Max())
                    difference = (int)System.Math.Max(difference, position.X - controlRangeX.Max());

                if (position.Y < controlRangeY.Min())
                    difference = (int)System.Math.Max(difference, controlRangeY.Min() - position.Y);

                if (position.Y > controlRangeY.Max())
                    difference = (int)System.Math.Max(difference, position.Y - controlRangeY.Max());
                    
                // The cast to double keeps fractional opacities. At the outer edge of the band the
                // difference equals PixelRangeFading, which gives 0, so the next tick closes the
                // window.
                return (1 - difference / (double)PixelRangeFading);
            }
            else
            {
                return 0;
            }
        }
    }
}
