/*
 * Abstract base for drag actions on the visual host. Subclasses apply each incremental delta in
 * MoveTo and commit the result in MoveCompleted.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Actions
{
    using DrawingVisualHosts;
    using System.Windows;

    internal abstract class MoveActionBase
    {
        internal MoveActionBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            this.TelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
        }

        internal TelrozoSingleShapeVisualHost TelrozoSingleShapeVisualHost { get; private set; }

        public abstract void MoveTo(Point delta);

        public abstract void MoveCompleted();
    }
}
