using System;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    ///     The show sub items item.
    /// </summary>
    internal class ShowSubItemsControl : IconCheckBox
    {
        public static readonly DependencyProperty BackgroundProperty = System.Windows.Controls.Panel.BackgroundProperty.AddOwner(typeof(ShowSubItemsControl));

        /// <summary>
        /// Changing this, IsMainItem or IsShownSubItems re-runs OnRender because each is registered
        /// with AffectsRender.
        /// </summary>
        public static readonly DependencyProperty HasShowAbleSubItemsProperty = DependencyProperty.Register(
            "HasShowAbleSubItems", 
            typeof(bool), 
            typeof(ShowSubItemsControl), 
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty IsMainItemProperty = DependencyProperty.Register(
            "IsMainItem", 
            typeof(bool), 
            typeof(ShowSubItemsControl), 
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty IsShownSubItemsProperty = DependencyProperty.Register(
            "IsShownSubItems", 
            typeof(bool), 
            typeof(ShowSubItemsControl), 
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender));

        private const int _DottedLineHeight = 17;

        private const int _DottedLineWidth = 8;

        private const int _PlusMinusIconSize = 9;

        /// <summary>
        /// Brushes are static, so all instances share one loaded icon per state and one frozen
        /// dotted-line brush.
        /// </summary>
        private static readonly Brush DottedBrush;

        /// <summary>
        /// The guideline set snaps edges at 0 and 16 on both axes to device pixels so the 1-pixel
        /// dots and the icon stay sharp.
        /// </summary>
        private static readonly double[] GuidelineSetX = { 0.0, 0.0, 16.0, 16.0 };

        private static readonly double[] GuidelineSetY = { 0.0, 0.0, 16.0, 16.0 };

        private static readonly Brush MinusBrush;

        private static readonly Brush PlusBrush;

        /// <summary>
        ///     Initializes static members of the <see cref="ShowSubItemsControl" /> class.
        /// </summary>
        static ShowSubItemsControl()
        {
            // The minus icon is shown while sub-items are expanded and the plus icon while they
            // are collapsed.
            MinusBrush = Lanvemex.ImageLibrary.LoadVectorGraphic("ShowSubItemsMinusIcon", false);
            PlusBrush = Lanvemex.ImageLibrary.LoadVectorGraphic("ShowSubItemsPlusIcon", false);
            DottedBrush = new SolidColorBrush(Color.FromRgb(50, 50, 50));
            // A frozen brush cannot be changed, which lets one static instance be shared by every
            // control.
            DottedBrush.Freeze();
        }

        #region Properties 

        public bool HasShowAbleSubItems { get { return (bool)GetValue(HasShowAbleSubItemsProperty); } set { SetValue(HasShowAbleSubItemsProperty, value); } }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is main item.
        /// </summary>
        /// <value><c>true</c> if this instance is main item; otherwise, <c>false</c>.</value>
        public bool IsMainItem { get { return (bool)GetValue(IsMainItemProperty); } set { SetValue(IsMainItemProperty, value); } }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is shown sub items.
        /// </summary>
        /// <value><c>true</c> if this instance is shown sub items; otherwise, <c>false</c>.</value>
        public bool IsShownSubItems { get { return (bool)GetValue(IsShownSubItemsProperty); } set { SetValue(IsShownSubItemsProperty, value); } }

        #endregion

        /// <summary>
        ///     When overridden in a derived class, participates in rendering operations that are directed by the layout system.
        ///     The rendering instructions for this element are not used directly when this method is invoked, and are
        ///     instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // The new-item placeholder row draws nothing and leaves IsHitTestVisible unchanged.
            if (!this.IsDefaultItem())
            {
                drawingContext.PushGuidelineSet(new GuidelineSet(GuidelineSetX, GuidelineSetY));
                // A main item without showable sub-items draws nothing, and IsHitTestVisible keeps
                // its previous value.
                if (this.IsMainItem && this.HasShowAbleSubItems)
                {
                    // Only the plus/minus state accepts clicks; sub-item rows turn hit testing off
                    // below.
                    this.IsHitTestVisible = true;
                    // Centres the 9x9 icon. For example, a width of 20 gives x = (20 - 9) / 2 =
                    // 5.5, which rounds away from zero to 6.
                    double x = (this.ActualWidth - 9.0) / 2.0, y = (this.ActualHeight - 9.0) / 2.0;

                    if (this.UseLayoutRounding)
                    {
                        x = Math.Round(x, MidpointRounding.AwayFromZero);
                        y = Math.Round(y, MidpointRounding.AwayFromZero);
                    }

                    Rect iconBoarders = new Rect(new Point(x, y), new Size(9, 9));
                    // A fill at alpha 1 is practically invisible but covers the whole element, so
                    // a click anywhere on it hits the control, not only on the icon.
                    drawingContext.DrawRectangle(
                        new SolidColorBrush(Color.FromArgb(0x01, 0x00, 0x00, 0x00)),
                        null,
                        new Rect(new Size(this.ActualWidth, this.ActualHeight)));
                    drawingContext.DrawRectangle(this.IsShownSubItems ? MinusBrush : PlusBrush, null, iconBoarders);
                }
                else if (!this.IsMainItem)
                {
                    this.IsHitTestVisible = false;
                    // Each dot is a 1x1 rectangle, and the loops below place one dot every 2
                    // units.
                    Size dottedLineSize = new Size(1.0, 1.0);
                    double x = (this.ActualWidth - dottedLineSize.Width) / 2.0,
                           y = (this.ActualHeight - dottedLineSize.Height) / 2.0;

                    if (this.UseLayoutRounding)
                    {
                        // This uses banker's rounding, unlike the icon: a width of 20 gives x =
                        // 9.5, which rounds to 10.
                        x = Math.Round(x, MidpointRounding.ToEven);
                        y = Math.Round(y, MidpointRounding.ToEven);
                    }

                    // Draws 10 dots upward from y + 1, at offsets 0, 2, ..., 18, forming the
                    // vertical line towards the row above.
                    for (int i = 0; i < _DottedLineHeight + 2; i = i + 2)
                    {
                        double startY = y + 1.0;
                        Point startPoint = new Point(x, startY - i);
                        drawingContext.DrawRectangle(DottedBrush, null, new Rect(startPoint, dottedLineSize));
                    }

                    // Draws 4 dots to the right at x + 0, 2, 4 and 6, forming the branch towards
                    // the sub-item.
                    for (int i = 0; i < _DottedLineWidth; i = i + 2)
                    {
                        double startY = y + 1.0;
                        Point startPoint = new Point(x + i, startY);
                        drawingContext.DrawRectangle(DottedBrush, null, new Rect(startPoint, dottedLineSize));
                    }
                }

                // Pops the guideline set pushed above, so Push and Pop must stay inside the same
                // if block.
                drawingContext.Pop();
            }
        }

        /// <summary>
        ///     Determines whether this is the default item.
        /// </summary>
        /// <returns><c>true</c> if this is the default item; otherwise, <c>false</c>.</returns>
        private bool IsDefaultItem()
        {
            // This compares by reference with the data grid's new-item placeholder object.
            return this.DataContext == DataGridHelper.GetDataGridNewItemsPlaceholder();
        }
    }
}
