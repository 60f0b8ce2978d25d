/*
 * Describes a grading point with a centimetre position and a Z index, plus its backing table
 * grading point view model. It adds settable flags for last-point status, mirroring, symmetry
 * axes, the various dependencies, left-half location and removability. Fixed-direction types are
 * held separately for the point, its group and relative moves inside the group.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    public interface ITelrozoGradingPoint : ITelrozoPoint, IZIndexed
    {
        bool HasVerticalOrientationDependency { get; set; }
        bool HasHorizontalOrientationDependency { get; set; }
        bool IsLastGradingPoint { get; set; }
        bool IsMirroredOnOptionalAxis { get; set; }
        bool IsMirroredOnVerticalOriginAxis { get; set; }
        bool HasVerticalSymmetryAxis { get; set; }
        bool HasHorizontalSymmetryAxis { get; set; }
        ITableItemGradingPointViewModel TableItemGradingPointViewModel { get; }
        bool HasPositionDependency { get; set; }
        bool HasMirroringDependency { get; set; }
        bool HasAxisDependency { get; set; }
        FixedDirectionType FixedDirectionTypeOfPoint { get; set; }
        FixedDirectionType FixedDirectionTypeOfGroup { get; set; }
        FixedDirectionType FixedDirectionTypeOfRelativeMovingInsideGroup { get; set; }
        bool IsLocationLeftHalf { get; set; }
        bool IsRemovable { get; set; }
    }
}
