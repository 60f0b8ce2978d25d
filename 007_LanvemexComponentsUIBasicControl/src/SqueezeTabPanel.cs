using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Lays tabs out in one row: each at the widest tab's width when all fit, otherwise all
    /// squeezed to an equal share of the width.
    /// </summary>
    public class SqueezeTabPanel : Panel
    {
        #region ViewState Enum

        /// <summary>
        /// Displays the available view states that are available for the SqueezeTabPanel.
        /// </summary>
        public enum ViewState
        {
            /// <summary>
            /// Displays the tabitems in horizontal layout with the same width, that means they fill the available width. 
            /// </summary>
            SameSize,

            /// <summary>
            /// Displays the tabitems in horizontal layout with the maximal tab width.
            /// </summary>
            Expanded
        }

        #endregion

        #region ctor

        /// <summary>
        /// Initializes the <see cref="SqueezeTabPanel"/> class.
        /// </summary>
        static SqueezeTabPanel()
        {
            // Tab moves focus into the panel once; the arrow keys then cycle through the tabs and
            // wrap around at the ends.
            KeyboardNavigation.TabNavigationProperty.OverrideMetadata(
                typeof(SqueezeTabPanel), new FrameworkPropertyMetadata(KeyboardNavigationMode.Once));
            KeyboardNavigation.DirectionalNavigationProperty.OverrideMetadata(
                typeof(SqueezeTabPanel), new FrameworkPropertyMetadata(KeyboardNavigationMode.Cycle));
        }
        #endregion ctor

        #region members

        /// <summary>
        /// Gets or sets the view state.
        /// </summary>
        /// <value>The view state.</value>
        private ViewState state;

        /// <summary>
        /// Gets or sets the height of the row.
        /// </summary>
        /// <value>The height of the row.</value>
        private double rowHeight;

        /// <summary>
        /// Gets or sets the width of the max element.
        /// </summary>
        /// <value>The width of the max element.</value>
        private double maxElementWidth;

        #endregion members

        #region overriden methods

        /// <summary>
        /// Measures the children of a <see cref="T:System.Windows.Controls.Panel"/> to prepare for arranging them during the <see cref="M:System.Windows.Controls.Panel.ArrangeOverride(System.Windows.Size)"/> pass.
        /// </summary>
        /// <param name="availableSize">The available size that has been given by the parent. Child elements can decide whether to use the available (size).</param>
        /// <returns>
        /// The desired size of the panel, based on its own logic.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            var height = 0d;
            this.maxElementWidth = 0.0;
            this.rowHeight = 0.0;

            foreach (UIElement element in this.Children)
            {
                // The first pass measures with the full size to get each tab's natural size
                // without its margin.
                element.Measure(availableSize);

                Size sizeDesiredLessMargin = GetDesiredSizeLessMargin(element);

                this.rowHeight = System.Math.Max(this.rowHeight, sizeDesiredLessMargin.Height);

                if (this.maxElementWidth < sizeDesiredLessMargin.Width)
                {
                    this.maxElementWidth = sizeDesiredLessMargin.Width;
                }
            }

            // With no children this is 0, so the state is Expanded whenever any width is
            // available.
            var containerSize = this.Children.Count * this.maxElementWidth;

            // Equal means no longer strictly smaller, so the tabs are squeezed once the total
            // reaches the available width.
            if (containerSize < availableSize.Width)
            {
                this.state = ViewState.Expanded;
            }
            else
            {
                this.state = ViewState.SameSize;
            }

            switch (this.state)
            {
                case ViewState.SameSize:
                    {
                        foreach (UIElement element in this.Children)
                        {
                            // Each child is measured again with its share of the width. Example: 4
                            // tabs in 400 give 100 each.
                            Size availablePartSize = new Size(
                                availableSize.Width / this.Children.Count,
                                availableSize.Height);

                            element.Measure(availablePartSize);

                            // The sum of widths is kept in the variable "height" and returned as
                            // the desired width.
                            height += availableSize.Width / this.Children.Count;
                        }

                        break;
                    }

                case ViewState.Expanded:
                    {
                        // Repeats the test that chose Expanded, so this condition is always true
                        // here.
                        containerSize = this.Children.Count * this.maxElementWidth;

                        if (containerSize < availableSize.Width)
                        {
                            foreach (UIElement element in this.Children)
                            {
                                Size availablePartSize = new Size(
                                    this.maxElementWidth,
                                    availableSize.Height);

                                element.Measure(availablePartSize);
                                height += this.maxElementWidth;
                            }
                        }

                        break;
                    }
            }

            // Width is the total of the tab slots, and height is the tallest tab without its
            // margin.
            return new Size(height, this.rowHeight);
        }

        /// <summary>
        /// When implemented in a derived class, positions child elements and determines a <see cref="T:System.Windows.Controls.Panel"/> derived class size.
        /// </summary>
        /// <param name="arrangeSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Uses the state from the last measure pass; arranging without a new measure keeps the
            // old layout mode.
            Point nextItemLocation = new Point();

            foreach (UIElement element in this.Children)
            {
                Thickness normalmargin = (Thickness)element.GetValue(FrameworkElement.MarginProperty);

                switch (this.state)
                {
                    case ViewState.SameSize:
                        {
                            element.Arrange(new Rect(nextItemLocation, new Size(arrangeSize.Width / Children.Count, this.rowHeight)));
                            // A negative combined margin (tabs overlapping) widens the step so the
                            // tabs do not overlap; positive margins add no spacing.
                            nextItemLocation.X += (arrangeSize.Width / Children.Count) + Math.Max(0, -(normalmargin.Left + normalmargin.Right));
                            break;
                        }

                    case ViewState.Expanded:
                        {
                            element.Arrange(new Rect(nextItemLocation, new Size(this.maxElementWidth, this.rowHeight)));
                            nextItemLocation.X += this.maxElementWidth + Math.Max(0, -(normalmargin.Left + normalmargin.Right));
                            break;
                        }
                }
            }

            return arrangeSize;
        }
        #endregion overriden methods

        #region static methods

        /// <summary>
        /// Margins are removed and the result is clamped at 0, so a large negative margin never
        /// gives a negative size.
        /// </summary>
        private static Size GetDesiredSizeLessMargin(UIElement element)
        {
            var margin = (Thickness)element.GetValue(FrameworkElement.MarginProperty);
            var size = new Size
                           {
                               Height = Math.Max(0, element.DesiredSize.Height - (margin.Top + margin.Bottom)), 
                               Width = Math.Max(0, element.DesiredSize.Width - (margin.Left + margin.Right))
                           };

            return size;
        }

        #endregion static methods
    }
}
