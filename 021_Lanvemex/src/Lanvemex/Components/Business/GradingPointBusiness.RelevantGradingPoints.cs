/*
 * Collects, for one grading point and one axis, the grading points whose positions are tied to it.
 * The set starts from the point, or from its whole grouping when that grouping is flagged. It then
 * grows through same-axis dimensionings, position and displacement dependencies, points fixed in
 * all sizes, points sharing the fixed direction, and grouping members at the same coordinate. Two
 * dictionaries from the caller are changed in place: one caches each grouping's flag by key, the
 * other records which grouping has already pulled in which, so a reverse link is skipped.
 * isLineGroupingFlagged runs the collector with its grouping pre-marked as not flagged, so the two
 * methods never call each other a second time.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.Business
{
    sealed partial class GradingPointBusiness : IGradingPointBusiness
    {
        /// <summary>
        /// Returns a set seeded with singleSourceGradingPoint; a caller that passes the same
        /// dictionary instances to several calls shares cached flags and recorded grouping links
        /// between them.
        /// </summary>
        private HashSet<ITableItemGradingPointViewModel> getRelevantGradingPointViewModels(
    ITableItemGradingPointViewModel singleSourceGradingPoint,
    bool isHorizontal,
    Dictionary<ushort, bool> gradingPointGroupingIsFlaggedDictionary,
    Dictionary<UInt16, List<UInt16>> relevantGradingPointGroupingsDictionary)
        {
            // A HashSet, so adding the same point through several links keeps one entry.
            var relevantGradingPointViewModelList = new HashSet<ITableItemGradingPointViewModel>();
            relevantGradingPointViewModelList.Add(singleSourceGradingPoint);

            // Every later grouping check uses this grouping of the single source, even while
            // members of the grouping are iterated as sources.
            var gradingPointGrouping = singleSourceGradingPoint.GradingPointGroupingViewModel;
            List<ITableItemGradingPointViewModel> sourceGradingPoints;
            // The whole grouping is used as the source only when it is flagged for this axis; a
            // flag already kept in the dictionary is reused. Otherwise only the single point's own
            // links are followed.
            if (gradingPointGrouping != null && (gradingPointGroupingIsFlaggedDictionary.ContainsKey(gradingPointGrouping.Key.Key)
                ? gradingPointGroupingIsFlaggedDictionary[gradingPointGrouping.Key.Key]
                : isLineGroupingFlagged(gradingPointGrouping, isHorizontal)))
            {
                sourceGradingPoints = gradingPointGrouping.GradingPointCollection.ToList();
            }
            else
            {
                sourceGradingPoints = new List<ITableItemGradingPointViewModel>() { singleSourceGradingPoint };
            }

            foreach (var sourceGradingPoint in sourceGradingPoints)
            {
                // Only dimensionings on the requested axis are followed; the other axis has no
                // effect on this result.
                var dimensionings = GetDimensionings(sourceGradingPoint).Where(d => d.IsHorizontal == isHorizontal);

                foreach (var dimensioning in dimensionings)
                {
                    foreach (var concreteDimensioning in dimensioning.ConcreteDimensioningCollection)
                    {
                        // Points are matched by their inner Key value, not by reference; a
                        // concrete dimensioning that touches neither end of this source point is
                        // ignored.
                        if (concreteDimensioning.StartGradingPointKey.Key != sourceGradingPoint.Key.Key
                            && concreteDimensioning.EndGradingPointKey.Key != sourceGradingPoint.Key.Key)
                        {
                            continue;
                        }

                        // The dependent point is the opposite end: if the start key is 7 and the
                        // source key is 7, the end view model is taken, otherwise the start.
                        var dependentGradingPoint = concreteDimensioning.StartGradingPointKey.Key == sourceGradingPoint.Key.Key
                            ? concreteDimensioning.EndGradingPointViewModel
                            : concreteDimensioning.StartGradingPointViewModel;

                        ITableItemGradingPointGroupingViewModel dependentGradingPointGrouping = null;
                        if (dependentGradingPoint.GradingPointGroupingViewModel != null)
                        {
                            dependentGradingPointGrouping = dependentGradingPoint.GradingPointGroupingViewModel;
                        }

                        if (gradingPointGrouping != null && dependentGradingPointGrouping != null)
                        {
                            // this is the loop detection -> avoid infinite loops
                            if (relevantGradingPointGroupingsDictionary.ContainsKey(gradingPointGrouping.Key.Key) && relevantGradingPointGroupingsDictionary[gradingPointGrouping.Key.Key].Contains(dependentGradingPointGrouping.Key.Key))
                            {
                                continue;
                            }

                            // The dictionary is keyed by the reached grouping and lists the
                            // groupings that reached it. Example: grouping 3 reaches grouping 5,
                            // giving entry 5:[3]; when grouping 5 later reaches grouping 3, the
                            // check above finds 3 under key 5 and skips.
                            if (relevantGradingPointGroupingsDictionary.ContainsKey(dependentGradingPointGrouping.Key.Key))
                            {
                                relevantGradingPointGroupingsDictionary[dependentGradingPointGrouping.Key.Key].Add(gradingPointGrouping.Key.Key);
                            }
                            else
                            {
                                relevantGradingPointGroupingsDictionary[dependentGradingPointGrouping.Key.Key] = new List<UInt16>() { gradingPointGrouping.Key.Key };
                            }

                            // The whole dependent grouping is added, not only the linked point,
                            // because its members move together.
                            foreach (var p in dependentGradingPointGrouping.GradingPointCollection)
                            {
                                relevantGradingPointViewModelList.Add(p);
                            }
                        }
                        else
                        {
                            // When either side has no grouping, only the linked point is added and
                            // nothing is recorded for loop detection.
                            relevantGradingPointViewModelList.Add(dependentGradingPoint);
                        }
                    }
                }

                foreach (var dependency in sourceGradingPoint.GradingPointDependenciesCollection)
                {
                    // Only position dependencies are followed here; displacement dependencies are
                    // handled after this loop, and only for the single source.
                    if (dependency.Kind != GradingPointDependendyKind.Position)
                    {
                        continue;
                    }

                    // Traced: when horizontal, only OnVerticalAxis is skipped, so any other
                    // orientation is kept; when vertical, only OnVerticalAxis is kept.
                    if ((dependency.Orientation != GradingPointDependencyOrientation.OnVerticalAxis) != isHorizontal)
                    {
                        continue;
                    }

                    var dependentGradingPoint = dependency.KindPositionGradingPointViewModel;
                    // A position dependency without a target point adds nothing.
                    if (dependentGradingPoint == null)
                    {
                        continue;
                    }

                    ITableItemGradingPointGroupingViewModel dependentGradingPointGrouping = null;
                    if (dependentGradingPoint.GradingPointGroupingViewModel != null)
                    {
                        dependentGradingPointGrouping = dependentGradingPoint.GradingPointGroupingViewModel;
                    }

                    if (gradingPointGrouping != null && dependentGradingPointGrouping != null)
                    {
                        // this is the loop detection -> avoid infinite loops
                        if (relevantGradingPointGroupingsDictionary.ContainsKey(gradingPointGrouping.Key.Key) && relevantGradingPointGroupingsDictionary[gradingPointGrouping.Key.Key].Contains(dependentGradingPointGrouping.Key.Key))
                        {
                            continue;
                        }

                        if (relevantGradingPointGroupingsDictionary.ContainsKey(dependentGradingPointGrouping.Key.Key))
                        {
                            relevantGradingPointGroupingsDictionary[dependentGradingPointGrouping.Key.Key].Add(gradingPointGrouping.Key.Key);
                        }
                        else
                        {
                            relevantGradingPointGroupingsDictionary[dependentGradingPointGrouping.Key.Key] = new List<UInt16>() { gradingPointGrouping.Key.Key };
                        }

                        foreach (var p in dependentGradingPointGrouping.GradingPointCollection)
                        {
                            relevantGradingPointViewModelList.Add(p);
                        }
                    }
                    else
                    {
                        relevantGradingPointViewModelList.Add(dependentGradingPoint);
                    }
                }
            }

            foreach (var dependency in singleSourceGradingPoint.GradingPointDependenciesCollection)
            {
                // Orientation test: horizontal keeps only OnHorizontalAxis, vertical keeps every
                // other orientation.
                if (dependency.Kind == GradingPointDependendyKind.Displacement
                    && (dependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis) == isHorizontal)
                {
                    relevantGradingPointViewModelList.Add(dependency.KindPositionGradingPointViewModel);
                }
            }

            // Fixed-in-all-sizes flags are read at the first size marked IsBase, for the source
            // and for every candidate alike.
            var baseSize = singleSourceGradingPoint.ShapeDataViewModel.Items.FirstOrDefault(size => size.IsBase);
            if (isHorizontal)
            {
                if (singleSourceGradingPoint.GetRefPositionInfoBaseVm(baseSize).IsAbsolutePositionXFixedAllSizes)
                {
                    // Every point of the same fabric piece that is fixed on this axis in all sizes
                    // joins the set; the source itself is among them, which the set absorbs.
                    foreach (var gp in singleSourceGradingPoint.FabricPieceViewModel.GetGradingPoints().Where(p => p.GetRefPositionInfoBaseVm(baseSize).IsAbsolutePositionXFixedAllSizes))
                    {
                        relevantGradingPointViewModelList.Add(gp);
                    }
                }
            }
            else if (singleSourceGradingPoint.GetRefPositionInfoBaseVm(baseSize).IsAbsolutePositionYFixedAllSizes)
            {
                foreach (var gp in singleSourceGradingPoint.FabricPieceViewModel.GetGradingPoints().Where(p => p.GetRefPositionInfoBaseVm(baseSize).IsAbsolutePositionYFixedAllSizes))
                {
                    relevantGradingPointViewModelList.Add(gp);
                }
            }

            //Add Fixed Direction
            var fixedType = this.GetFixedDirectionInCurrentSize(singleSourceGradingPoint);
            // Fixed ties every point of the shape. A point fixed in Y only moves horizontally as a
            // column, and one fixed in X only moves vertically as a row. So each point of the
            // shape with Fixed or the same single fixed direction is added.
            if (fixedType == FixedDirectionType.Fixed //This is the case , all points in the table is related
                || fixedType == (isHorizontal ? FixedDirectionType.YFixed : FixedDirectionType.XFixed)) //Those Points which lies in single Direction plus the same direction is required; Then The whole column is requried ;
            {
                // Example: horizontal with a YFixed source adds every Fixed or YFixed point of the
                // piece, but no XFixed or freely moveable one.
                foreach (var gp in singleSourceGradingPoint.FabricPieceViewModel.GetGradingPoints())
                {
                    var gpFixedType = this.GetFixedDirectionInCurrentSize(gp);
                    if (gpFixedType == FixedDirectionType.Fixed //This is the case , all points in the table is related
                        || gpFixedType == (isHorizontal ? FixedDirectionType.YFixed : FixedDirectionType.XFixed)) //Those Points which lies in single Direction plus the same direction is required; Then The whole column is requried ;
                    {
                        relevantGradingPointViewModelList.Add(gp);
                    }
                }
            }

            // --- Avoid loops
            if (gradingPointGrouping != null)
            {
                bool isGroupingFlagged;
                // The flag is looked up again because the check at the top did not store it;
                // storing it here lets later calls with the same dictionary reuse it. In a nested
                // call from isLineGroupingFlagged the key is pre-set to false, so nothing is added
                // here.
                if (gradingPointGroupingIsFlaggedDictionary.Keys.Contains(gradingPointGrouping.Key.Key))
                {
                    isGroupingFlagged = gradingPointGroupingIsFlaggedDictionary[gradingPointGrouping.Key.Key];
                }
                else
                {
                    isGroupingFlagged = isLineGroupingFlagged(singleSourceGradingPoint.GradingPointGroupingViewModel,isHorizontal);
                    gradingPointGroupingIsFlaggedDictionary[gradingPointGrouping.Key.Key] = isGroupingFlagged;
                }

                // A flagged grouping contributes all its members, matching the wider source set
                // chosen at the top.
                if (isGroupingFlagged)
                {
                    foreach (var p in gradingPointGrouping.GradingPointCollection)
                    {
                        relevantGradingPointViewModelList.Add(p);
                    }
                }
            }

            // ToList takes a snapshot, so points can be added to the set inside this loop; points
            // added here are not scanned again, so matching reaches one step only.
            foreach (ITableItemGradingPointViewModel gp in relevantGradingPointViewModelList.ToList().Where(temp => temp.GradingPointGroupingViewModel != null))
            {
                if (gp.GradingPointGroupingViewModel != null)
                {
                    foreach (var size in gp.ShapeDataViewModel.Items)
                    {
                        // The coordinate is compared size by size, so a member that coincides with
                        // a collected point in any single size is pulled in.
                        double currentGradingPointDimension = isHorizontal ? gp.GetRefPositionInfoBaseVm(size).AbsolutePositionInCm.X : gp.GetRefPositionInfoBaseVm(size).AbsolutePositionInCm.Y;
                        foreach (var q in gp.GradingPointGroupingViewModel.GradingPointCollection)
                        {
                            if (q != gp)
                            {
                                if (!relevantGradingPointViewModelList.Contains(q))
                                {
                                    double subjectGradingPointDimension = isHorizontal ? q.GetRefPositionInfoBaseVm(size).AbsolutePositionInCm.X : q.GetRefPositionInfoBaseVm(size).AbsolutePositionInCm.Y;
                                    // Example: 12.5 and 12.50005 cm differ by 0.00005, under the
                                    // 0.0001 tolerance, so the point is added; 12.5 and 12.5002
                                    // are not.
                                    if (Math.Abs(currentGradingPointDimension - subjectGradingPointDimension) < 0.0001)
                                    {
                                        relevantGradingPointViewModelList.Add(q);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The set always holds at least singleSourceGradingPoint.
            return relevantGradingPointViewModelList;
        }

        /// <summary>
        /// Decides whether a grouping must be handled as a whole on the given axis by collecting
        /// relevant points for some of its members.
        /// </summary>
        private bool isLineGroupingFlagged(ITableItemGradingPointGroupingViewModel gpGrouping, bool isHorizontal)
        {
            // A missing grouping counts as flagged.
            if (gpGrouping == null) return true;

            var flagged = false;

            foreach (var a in gpGrouping.GradingPointCollection)
            {
                // Only points that are free, modified for balance or dimensioned can link back
                // into their own grouping. The grouping is flagged as soon as one of their
                // relevant points lies inside it. The grouping is entered as not flagged, so its
                // flag is not asked for again while the point's own links are followed.
                if (GetFixedDirectionInCurrentSize(a) == FixedDirectionType.FreelyMoveable || GetFixedDirectionInCurrentSize(a) == FixedDirectionType.FreelyMoveable || a.IsModifyForBalance || GetDimensionings(a).Count() != 0)
                {
                    // Each member gets a fresh link dictionary, and the flag dictionary holds only
                    // this grouping as false, so the nested call neither consults nor stores any
                    // other flag for it.
                    foreach (var p in this.getRelevantGradingPointViewModels(a, isHorizontal, new Dictionary<ushort, bool>() { { gpGrouping.Key.Key, false } }, new Dictionary<ushort, List<ushort>>()))
                    {
                        if (gpGrouping.GradingPointCollection.Contains(p))
                        {
                            flagged = true;
                            // The first relevant point found inside the grouping settles the
                            // result; the rest of that set is not checked.
                            break;
                        }
                    }

                    if (flagged)
                    {
                        // Members after the first hit are not examined.
                        break;
                    }
                }
            }

            // False when no member passes the filter or no relevant point of a passing member lies
            // in the grouping.
            return flagged;
        }
    }
}
