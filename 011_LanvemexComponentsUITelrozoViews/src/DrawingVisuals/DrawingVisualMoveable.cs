/*
 * Adds movement to selectable visuals. It carries a TranslateTransform, exposes the allowed
 * movement direction, and redraws on each move through InitiateDrawing.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal abstract class DrawingVisualMoveable : DrawingVisualSelectable, IMoveableItem
    {
        internal DrawingVisualMoveable(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            SingleShapePartViewModel singleShapePartViewModel)
            : base(telrozoSingleShapeVisualHost, singleShapePartViewModel)
        {
            TanslateTransform = new TranslateTransform();
        }

        internal TranslateTransform TanslateTransform { get; set; }

        public abstract FixedDirectionType MovingFixedDirectionType { get; set; }

        /// <summary>
        /// The target point is not used here; DimensionBase rebuilds its geometry before calling
        /// this.
        /// </summary>
        public virtual void MoveAbsoluteTo(Point newPosition)
        {
            this.InitiateDrawing();
        }

        /// <summary>
        /// True only for the Independent direction type; any other value reports false.
        /// </summary>
        public bool IsMovingFixed
        {
            get { return this.MovingFixedDirectionType == FixedDirectionType.Independent; }
        }
    }
}
