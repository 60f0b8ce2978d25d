/*
 * Splits a shape's main outline lines into start lines and body lines. GetMainLinesFromStart picks
 * a run of lines around the start-geometry markers in the left and right halves.
 * GetMainLinesFromBody then keeps the lines that are neither start geometry nor in that run. Both
 * methods are evaluated lazily.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers {

    internal static class ContourHelper {

        /// <summary>
        /// Each half keeps its input order. It yields left lines up to and including the last left
        /// start line, then right lines from the first right start line on; lines in neither half
        /// are dropped. Example: left [a, b(start), c] and right [d, e(start), f] yield a, b, e, f.
        /// Without a left start line nothing is yielded.
        /// </summary>
        internal static IEnumerable<MainShapeLineViewModel> GetMainLinesFromStart(IReadOnlyList<MainShapeLineViewModel> mainLineViewModels) {
            var leftLines = mainLineViewModels.Where((item) => { return item.IsLocationLeftHalf; }).ToList();
            var rightLines = mainLineViewModels.Where((item) => { return item.IsLocationRightHalf; }).ToList();

            var lastLeftIndex = leftLines.Where((item) => { return item.IsStartGeometry; }).ToList();
            var firstRightIndex = rightLines.Where((item) => { return item.IsStartGeometry; }).ToList();

            if (!lastLeftIndex.Any())
                yield break;

            int lastLeftIndexOfStartUp = leftLines.IndexOf(lastLeftIndex.Last());
            // If the right half has no start line, no right-half lines are yielded.
            int firstRightIndexOfStartUp = firstRightIndex.Any() ? rightLines.IndexOf(firstRightIndex.First()) : rightLines.Count;

            for (int i = 0; i <= lastLeftIndexOfStartUp; i++)
                yield return leftLines[i];
            for (int i = firstRightIndexOfStartUp; i < rightLines.Count; i++)
                yield return rightLines[i];
        }

        /// <summary>
        /// Contains walks startUpMainLineViewModels for every item tested, so a lazy sequence
        /// passed here is enumerated again for each item.
        /// </summary>
        internal static IEnumerable<MainShapeLineViewModel> GetMainLinesFromBody(IEnumerable<MainShapeLineViewModel> mainLineViewModels,
            IEnumerable<MainShapeLineViewModel> startUpMainLineViewModels) {

            return mainLineViewModels.Where((item) => {
                return (!item.IsStartGeometry) && (!startUpMainLineViewModels.Contains(item));
            });
        }

    }
}
