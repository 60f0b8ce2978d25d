using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Helpers on dimensioning and grading point dependency view models that the single shape
    /// business asks when it collects the points a move drags along.
    /// </summary>
    public static class DimensioningViewModelExtensions
    {
        /// <summary>
        /// Whether the dimensioning joins grading points: it holds at least one concrete
        /// dimensioning (the pairs of points it measures between).
        /// </summary>
        public static bool IsConcreteDimensioning(this ITableItemDimensioningViewModel dimensioning)
        {
            return dimensioning.ConcreteDimensioningCollection.Any();
        }

        /// <summary>
        /// Whether the control dimensioning joins grading points: both its start and its end point
        /// are set.
        /// </summary>
        public static bool IsConcreteDimensioning(this ITableItemControlDimensioningViewModel dimensioning)
        {
            return dimensioning.StartGradingPointViewModel != null && dimensioning.EndGradingPointViewModel != null;
        }

        /// <summary>
        /// Whether a symmetry dependency belongs to a group: its mirrored and its axis point are
        /// members of one grading point grouping, which the group step takes as a whole.
        /// </summary>
        public static bool IsDependencyOfGroup(this IGradingPointDependencyViewModel dependency)
        {
            ITableItemGradingPointViewModel mirrored = dependency.KindMirrorGradingPointMirroredViewModel;
            ITableItemGradingPointViewModel axis = dependency.KindMirrorGradingPointAxisViewModel;
            return mirrored != null && axis != null && mirrored.IsGrouped && axis.IsGrouped
                   && ReferenceEquals(mirrored.GradingPointGroupingViewModel, axis.GradingPointGroupingViewModel);
        }
    }
}
