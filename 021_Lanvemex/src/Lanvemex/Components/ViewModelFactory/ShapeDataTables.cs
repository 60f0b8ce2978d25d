using System.Collections.ObjectModel;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The shape data's tables of view settings, which the fabric piece business reads: its layout.
    /// </summary>
    public sealed class ShapeDataTables
    {
        /// <summary>
        /// The layout the shapes are drawn with.
        /// </summary>
        public ShapeDataLayout Layout { get; } = new ShapeDataLayout();
    }

    /// <summary>
    /// The layout of the shape data's view: the thickness of its lines and the default line values
    /// of its shapes' border elements.
    /// </summary>
    public sealed class ShapeDataLayout
    {
        /// <summary>
        /// The thickness the shapes' lines are drawn with (kept as set).
        /// </summary>
        public double StrokeThickness { get; set; }

        /// <summary>
        /// The default line values added for the border elements, the last added the current.
        /// </summary>
        public DefaultShapeLineValuesList DefaultShapeLineValues { get; } = new DefaultShapeLineValuesList();
    }

    /// <summary>
    /// The default line values of a layout, in the order they were added.
    /// </summary>
    public sealed class DefaultShapeLineValuesList : Collection<IDefaultShapeLineValues>
    {
        /// <summary>
        /// The values added last, null where none were added.
        /// </summary>
        public IDefaultShapeLineValues Current => Count == 0 ? null : this[Count - 1];
    }
}
