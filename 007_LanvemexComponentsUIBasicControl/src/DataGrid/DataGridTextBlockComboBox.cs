using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// A combobox which has an JUST a textblock
    /// that has no open popup - used by datagrid cells
    /// </summary>
    public class DataGridTextBlockComboBox : DataGridComboBox
    {
        /// <summary>
        /// DependencyProperty for <see cref="DefaultBackground" /> property.
        /// </summary>
        public static readonly DependencyProperty DefaultBackgroundProperty =
            DependencyProperty.Register("DefaultBackground", typeof(Brush), typeof(DataGridTextBlockComboBox),
                new FrameworkPropertyMetadata(Brushes.HotPink, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Same strip and arrow sizes as DataGridPopupButton, so both kinds of cell look and behave
        /// alike.
        /// </summary>
        private const int DirectOpenWidth = 12;
        private const int DropDownHeight = 4;
        private const int DropDownWidth = 6;
        private readonly Brush dropDownBrush = ImageLibrary.LoadVectorGraphic("DataGridComboBoxDropDown", false);

        static DataGridTextBlockComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridTextBlockComboBox),
                new FrameworkPropertyMetadata(typeof(DataGridTextBlockComboBox)));
        }

        /// <summary>
        /// The default background for the DataGrid popup Button.
        /// </summary>
        public Brush DefaultBackground
        {
            get
            {
                return (Brush)GetValue(DefaultBackgroundProperty);
            }
            set
            {
                SetValue(DefaultBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Return the size used, for the visible state of the button. We add DirectOpenWidth units to
        /// the width for the button itself.
        /// </summary>
        /// <param name="constraint">The maximum size allowed by the container</param>
        /// <returns>The amount of space needed by.</returns>
        /// <seealso cref="System.Windows.FrameworkElement.MeasureOverride(Size)"/>
        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);
            // Example: content measuring 80 wide becomes 92, leaving 12 units for the arrow strip.
            size = new Size(size.Width + DirectOpenWidth, size.Height);
            return size;
        }

        /// <summary>
        /// The mouse has left the popup. Tell it to redraw itself to reflect
        /// any change in state (i.e. the content of the button).
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            this.TriggerReDraw();
        }

        /// <summary>
        /// A mouse even has occured over the button. We tell it to redraw itself in case
        /// the change of colour of the dropdown arrow needs updating to reflect a pseudo
        /// hotpoint
        /// </summary>
        /// <param name="e">The arguments for the event </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.TriggerReDraw();
        }

        /// <summary>
        /// Unlike DataGridPopupButton there is no drop-down check and nothing is committed; clicks
        /// outside a cell just go to the base.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            var cell = VisualHelperClass.FindVisualParent<System.Windows.Controls.DataGridCell>(e.OriginalSource as FrameworkElement);
            if (null != cell)
            {
                // A click in the arrow strip begins editing at once; a click elsewhere starts
                // editing only on a cell that is already selected.
                if (this.IsMouseInDirectOpenArea()) 
                {
                    this.StartEdit(cell, true);
                }
                else if (cell.IsSelected)
                {
                    this.StartEdit(cell, false);
                }
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Render the button contents modified by the needs of the datagrid cell
        /// </summary>
        /// <param name="drawingContext">The drawing context which should be used to render onto</param>
        /// <seealso cref="FrameworkElement.OnRender"/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // This makes the button appear to the system to be a solid surface and so the button can get mouse events
            drawingContext.DrawRectangle(new SolidColorBrush(
                Color.FromArgb(1, 0, 0, 0)), null, new Rect(new Size(this.ActualWidth, this.ActualHeight)));

            // get the value of the ReadOnly attached property 
            object readOnlyProperty = this.GetValue(DataGridAttachedProperties.IsDataGridCellReadOnlyProperty);
            bool isReadOnly = false;

            // UnsetValue means the attached property was never set, so the cell counts as
            // editable.
            if (readOnlyProperty != DependencyProperty.UnsetValue)
            {
                isReadOnly = (bool)readOnlyProperty;
            }

            // if the button has been setup to use different default colours.
            if (DefaultBackground != null && this.IsMouseOver && !isReadOnly)
            {
                // Example: ActualWidth 100 gives 91, putting the 6-wide arrow at 91..97 inside the
                // 88..100 strip.
                double centerX = this.ActualWidth - DirectOpenWidth + DropDownWidth - 3;
                double centerY = (this.ActualHeight - DropDownHeight) / 2;

                // Rounding keeps the arrow on whole pixels when layout rounding is on.
                if (UseLayoutRounding)
                {
                    centerX = System.Math.Round(centerX, MidpointRounding.ToEven);
                    centerY = System.Math.Round(centerY, MidpointRounding.ToEven);
                }

                if (!this.IsMouseInDirectOpenArea())
                {
                    drawingContext.DrawRectangle(
                        DefaultBackground,
                        null,
                        new Rect(
                            new Point(this.ActualWidth - DirectOpenWidth, 0),
                            new Size(DirectOpenWidth, this.ActualHeight)));
                }

                // Only the down arrow is drawn; this control does not track an open state.
                var brush = this.dropDownBrush;
                drawingContext.DrawRectangle(brush, null, new Rect(new Point(centerX, centerY), new Size(DropDownWidth, DropDownHeight)));
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        /// Internal function which is used to determine if the mouse is in an area
        /// such that a single click by the user should cause the button to display
        /// </summary>
        private bool IsMouseInDirectOpenArea()
        {
            // are we near the popup button - if so do a direct call
            Point mouse = Mouse.GetPosition(this);
            // Example: width 100 means mouse X greater than 88.
            return this.ActualWidth - DirectOpenWidth < mouse.X;
        }

        private void StartEdit(System.Windows.Controls.DataGridCell cell, bool shouldDefaultCellStart)
        {
            // find out what type of cell we're using. 
            var datagridCell = cell as DefaultCell;
            if (null != datagridCell)
            {
                // Clearing first keeps the clicked cell as the only selected cell.
                datagridCell.DataGridOwner.SelectedCells.Clear();
                datagridCell.Focus();
                datagridCell.IsSelected = true;
                if (shouldDefaultCellStart)
                {
                    datagridCell.BeginEdit();
                }
            }
            else // find the datagrid, tell it to start 
            {
                var datagrid = VisualHelperClass.FindVisualParent<DataGridBase>(cell);
                // Grids using FullRow selection are left to handle this themselves.
                if (null != datagrid && datagrid.SelectionUnit != System.Windows.Controls.DataGridSelectionUnit.FullRow) // this is already handled inside the defaultcel
                {
                    datagrid.SelectedCells.Clear();
                    cell.Focus();
                    cell.IsSelected = true;
                    datagrid.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Rerender the button
        /// </summary>
        private void TriggerReDraw()
        {
            this.InvalidateVisual();
        }
    }
}
