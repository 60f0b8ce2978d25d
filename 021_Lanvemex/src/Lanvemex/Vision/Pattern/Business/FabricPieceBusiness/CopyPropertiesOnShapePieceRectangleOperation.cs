using System;

namespace Lanvemex.Vision.Pattern.Business.FabricPieceBusiness
{
    partial class CopyPropertiesOnShapePieceRectangleOperation
    {
        #region Style Properties

        /// <summary>
        /// The known properties of a style.
        /// We use a flags emumeration to specify the properties.
        /// </summary>
        [Flags]
        internal enum KnownProperty
        {
            /// <summary>
            /// The style's name.
            /// </summary>
            Name = 1 << 1,

            /// <summary>
            /// The fill element of a style
            /// e.g. Background
            /// </summary>
            FillElement = 1 << 2,

            /// <summary>
            /// The fill element's color(s)
            /// </summary>
            Color = 1 << 3,

            /// <summary>
            /// The start data of a style
            /// e.g. borders
            /// </summary>
            StartData = 1 << 4,

            /// <summary>
            /// The stitch density.
            /// </summary>
            StitchDensity = StartData << 1,

            /// <summary>
            /// The width of a shape that has been uneven numbered.  
            /// </summary>
            UnevenNumberedWidth = StitchDensity << 1,

            /// <summary>
            /// The distance of a comb that the level is placed on V and H buttons.  
            /// </summary>
            DistanceLeftRight = UnevenNumberedWidth << 1,

            /// <summary>
            /// The knitting technology.
            /// </summary>
            KnittingTechnology = DistanceLeftRight << 1,

            /// <summary>
            /// The longest continuous yarn length module that considers a comb.  
            /// </summary>
            ProtectionRowsModuleWithComb = KnittingTechnology << 1,

            /// <summary>
            /// The longest continuous yarn length module that does not consider a comb.  
            /// </summary>
            ProtectionRowsModuleWithoutComb = ProtectionRowsModuleWithComb << 1,

            /// <summary>
            /// The boolean that indicates whether the protection rows are used in the knitting fabric part.  
            /// </summary>
            IsProtectionRowsUsed = ProtectionRowsModuleWithoutComb << 1,

            /// <summary>
            /// All the properties a style could theoretically have.
            /// </summary>
            Everything =
                Name | FillElement | Color | StartData |
                StitchDensity | UnevenNumberedWidth |
                DistanceLeftRight | KnittingTechnology |
                ProtectionRowsModuleWithComb | ProtectionRowsModuleWithoutComb | IsProtectionRowsUsed,
        }

        #endregion

        /// <summary>
        /// Specifies on which patterns new GradingPointPair should be added.
        /// </summary>
        private enum ModifyGradingPointPair : byte
        {
            /// <summary>
            /// Do not add GradingPointPairs on even numbered rows.
            /// </summary>
            OnEvenNumberedRows = 0,

            /// <summary>
            /// Do not add GradingPointPairs on odd numbered rows.
            /// </summary>
            OnOddNumberedRows = 1,

            /// <summary>
            /// Add GradingPointPairs on both even and odd numbered rows.
            /// </summary>
            OnEvenAndOddNumberedRows = 2,

            /// <summary>
            /// Specifies that the state of the pattern change has not been checked.
            /// </summary>
            Undefined = 3
        }

        /// <summary>
        /// The side of the shapeLine that contains the shape.
        /// </summary>
        private enum ShapeLineSide : byte
        {
            /// <summary>
            /// The top side of the shape line.
            /// </summary>
            Top,

            /// <summary>
            /// The right side of the shape line.
            /// </summary>
            Right,

            /// <summary>
            /// The bottom side of the shape line
            /// </summary>
            Bottom,

            /// <summary>
            /// The left side of the shape line.
            /// </summary>
            Left,
        }
    }
}
