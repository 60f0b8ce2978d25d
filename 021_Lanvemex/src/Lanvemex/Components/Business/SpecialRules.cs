using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Rules of the grading point business that its pieces call as SpecialRules.X(this, ...).
    /// </summary>
    internal static class SpecialRules
    {
        /// <summary>
        /// The grading point the given one is mirrored to through its mirroring dependency; null
        /// for a point without one.
        /// </summary>
        internal static ITableItemGradingPointViewModel GetMirroredGradingPoint(IGradingPointBusiness business, ITableItemGradingPointViewModel gradingPoint)
        {
            return gradingPoint.GradingPointDependenciesCollection
                .FirstOrDefault(dependency => dependency.Kind == GradingPointDependendyKind.Mirror)?.KindMirrorGradingPointMirroredViewModel;
        }
    }
}
