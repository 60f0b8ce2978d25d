using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Interface for a used item in <see cref="ITable"/> in a shape.
    /// </summary>
    public interface ITableItemRefBackgroundImage : ITableItemRefBase
    {
        #region Functions

        /// <summary>
        /// Clone a new instance.
        /// </summary>
        /// <returns>The cloned instance.</returns>
        [NotNull]
        new ITableItemRefBackgroundImage LanvemexClone();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a <see cref="ITableItemPaint"/> key
        /// </summary>
        Key16 ImageKey { get; set; }

        /// <summary>
        /// Gets or sets the point, where the image is positioned.
        /// </summary>
        Position<double> Position { get; set; }

        /// <summary>
        /// Gets or sets the horizontal image scale.
        /// </summary>
        double ScaleX { get; set; }

        /// <summary>
        /// Gets or sets the vertical image scale.
        /// </summary>
        double ScaleY { get; set; }

        /// <summary>
        /// Gets or sets the rotation of the picture.
        /// </summary>
        int RotationAngle { get; set; }

        /// <summary>
        /// Gets or sets the opacity of the picture.
        /// </summary>
        double Opacity { get; set; }

        /// <summary>
        /// Gets or sets the single shape key of this background image.
        /// </summary>
        Key16 SingleShapeKey { get; set; }

        /// <summary>
        /// Gets or sets the distance between the mid of the bottom of the singleshape to the
        /// position point of the background image.
        /// </summary>
        Position<double> MidBottomOffsetToSingleShapeOriginPoint { get; set; }

        #endregion
        event EventHandler<EventArgs<TableItemRefBackgroundImageProperties>> TableItemChanged;
    }
}
