/*
 * Helpers of the TELROZO view view model for grading points and grading dimensions.
 * FindRelatedViewModels lazily yields a dimension's end points, then every grading dimension
 * across the TELROZO fabric pieces in MixedItems whose concrete dimensioning belongs to a table
 * dimensioning with the same measurement or formula. GetGradingPointViewModelsOfSingleShapes
 * flattens the points of single shapes into one list. GetDependencyGradingPoints searches that
 * list to map each dependency of a point to its view model. The grouping change handler only sets
 * an update flag for after the transaction, and IsSelectedShapeSize compares a size with the
 * grading's selected size id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.UI.BaseClasses;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels
{
    public abstract partial class TelrozoViewViewModelBase : ViewModelBase, IEventAggregatorConsumer<TelrozoTemplateChangeMessage>,
                                          IEventAggregatorConsumer<TransactionChangedMessage>, IFocuslessKeyboardEventReceiver
    {
        /// <summary>
        /// Finds all <see cref="SingleShapePartViewModel"/>s that are related to current <see cref="GradingDimensionViewModel"/>.
        /// What is determined as related?
        /// - the <see cref="GradingDimensionViewModel.StartGradingPoint"/> or <see cref="GradingDimensionViewModel.EndGradingPoint"/> itself,
        ///   if it is a <see cref="TelrozoGradingPointViewModel"/>.
        /// OR
        /// - every <see cref="GradingDimensionViewModel"/> whose concrete dimensioning belongs to a dimensioning that depends on the same
        ///   measurement or formula as the <see cref="GradingDimensionViewModel.ConcreteDimensioningViewModel"/>.
        /// </summary>
        /// <param name="gradingDimensionViewModel">The current <see cref="GradingDimensionViewModel"/> that is used for finding <see cref="SingleShapePartViewModel"/>.</param>
        /// <returns>The <see cref="SingleShapePartViewModel"/>s that are related to current <see cref="GradingDimensionViewModel"/>.</returns>
        private IEnumerable<SingleShapePartViewModel> FindRelatedViewModels(GradingDimensionViewModel gradingDimensionViewModel)
        {
            // Deferred query over every grading dimension of every TELROZO fabric piece; it is only
            // enumerated after the end points are yielded, so it sees the items as they are at
            // that time.
            var gps = MixedItems.OfType<FabricPiece.TelrozoFabricPieceViewModel>().SelectMany(c => c.TelrozoSingleShapeViewModels).SelectMany(c => c.GradingDimensionViewModels);

            // The start and end points are yielded first and only when they are TELROZO grading
            // points; other point kinds are skipped without error.
            if (gradingDimensionViewModel.StartGradingPoint is TelrozoGradingPointViewModel)
            {
                yield return (TelrozoGradingPointViewModel)gradingDimensionViewModel.StartGradingPoint;
            }

            if (gradingDimensionViewModel.EndGradingPoint is TelrozoGradingPointViewModel)
            {
                yield return (TelrozoGradingPointViewModel)gradingDimensionViewModel.EndGradingPoint;
            }

            // Walks from the dimension up to its table item dimensioning and then to the table
            // dimensioning of the same shape data; being in an iterator, a null along this chain
            // throws only when enumeration reaches this point.
            var tableItemDimensioningViewModel = gradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel;
            var tableDimensioningViewModel = tableItemDimensioningViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel;

            List<IConcreteDimensioningViewModel> allConcreteDimensionsInCurrentMeasurement;

            // The table items are matched by measurement when the current one depends on a
            // measurement, and by formula otherwise; items whose measurement or formula is null
            // never match.
            if (tableItemDimensioningViewModel.IsDependentOnMeasurement)
            {
                var measurementOrFormulaBaseViewModel = tableItemDimensioningViewModel.MeasurementViewModel;
                // Collects the concrete dimensionings of all table items sharing this measurement;
                // ToList evaluates the query once, so the Contains check below does not re-run it
                // for each grading dimension.
                allConcreteDimensionsInCurrentMeasurement = tableDimensioningViewModel.Items.Where(c => c.MeasurementViewModel != null
                                                                                                        && c.MeasurementViewModel.Equals(measurementOrFormulaBaseViewModel))
                                                                                           .SelectMany(c => c.ConcreteDimensioningCollection)
                                                                                           .ToList();
            }
            else
            {
                var measurementOrFormulaBaseViewModel = tableItemDimensioningViewModel.FormulaViewModel;
                allConcreteDimensionsInCurrentMeasurement = tableDimensioningViewModel.Items.Where(c => c.FormulaViewModel != null
                                                                                                        && c.FormulaViewModel.Equals(measurementOrFormulaBaseViewModel))
                                                                                           .SelectMany(c => c.ConcreteDimensioningCollection)
                                                                                           .ToList();
            }

            // A grading dimension counts as related when its concrete dimensioning is in that
            // list, checked with the list's equality comparison.
            var gps2 = gps.Where(c => allConcreteDimensionsInCurrentMeasurement.Contains(c.ConcreteDimensioningViewModel));

            foreach (var gradingDimensionViewModel2 in gps2)
            {
                yield return gradingDimensionViewModel2;
            }
        }

        /// <summary>
        /// For each single shape, in input order, the list gets its free shape marks, then its
        /// origin mark, then the main shape line points of all its shape elements; duplicates are
        /// kept, and an empty input gives an empty list.
        /// </summary>
        private List<TelrozoGradingPointViewModel> GetGradingPointViewModelsOfSingleShapes(IEnumerable<TelrozoSingleShapeViewModel> singleShapeViewModels)
        {
            List<TelrozoGradingPointViewModel> list = new List<TelrozoGradingPointViewModel>();
            foreach (TelrozoSingleShapeViewModel singleShape in singleShapeViewModels)
            {
                list.AddRange(singleShape.FreeShapeMarkViewModels);
                list.Add(singleShape.OriginShapeMarkViewModel);
                list.AddRange(singleShape.MainShapeLinePointViewModelsOfAllShapeElements);
            }

            return list;
        }

        /// <summary>
        /// Lazily yields, per dependency, the view models of whichever of its five referenced
        /// points are set, in the order axis point 1, axis point 2, mirror axis, mirrored point,
        /// position point. A reference with no match in gradingPointViewModels yields null, and a
        /// point referenced by several dependencies is yielded several times.
        /// </summary>
        private IEnumerable<TelrozoGradingPointViewModel> GetDependencyGradingPoints(ITelrozoGradingPoint gradingPointViewModelBase, List<TelrozoGradingPointViewModel> gradingPointViewModels)
        {
            // ToList takes a snapshot before the first yield, so changes to the dependency
            // collection while the caller iterates do not affect this loop.
            List<IGradingPointDependencyViewModel> olds =
                gradingPointViewModelBase.TableItemGradingPointViewModel.GradingPointDependenciesCollection.ToList();

            foreach (var gradingPointDependencyViewModel in olds)
            {
                if (gradingPointDependencyViewModel.KindAxisGradingPoint1ViewModel != null)
                {
                    // Matching is by Equals on the table item view model, and the first match in
                    // list order wins when several point view models share one table item.
                    yield return gradingPointViewModels.FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(gradingPointDependencyViewModel.KindAxisGradingPoint1ViewModel));
                }

                if (gradingPointDependencyViewModel.KindAxisGradingPoint2ViewModel != null)
                {
                    yield return gradingPointViewModels.FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(gradingPointDependencyViewModel.KindAxisGradingPoint2ViewModel));
                }

                if (gradingPointDependencyViewModel.KindMirrorGradingPointAxisViewModel != null)
                {
                    yield return gradingPointViewModels.FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(gradingPointDependencyViewModel.KindMirrorGradingPointAxisViewModel));
                }

                if (gradingPointDependencyViewModel.KindMirrorGradingPointMirroredViewModel != null)
                {
                    yield return gradingPointViewModels.FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(gradingPointDependencyViewModel.KindMirrorGradingPointMirroredViewModel));
                }

                if (gradingPointDependencyViewModel.KindPositionGradingPointViewModel != null)
                {
                    yield return gradingPointViewModels.FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(gradingPointDependencyViewModel.KindPositionGradingPointViewModel));
                }
            }
        }

        /// <summary>
        /// Every kind of change to the grouping collection only marks grading point groups for a
        /// refresh once the transaction ends.
        /// </summary>
        private void OnTableGradingPointGroupingViewModelChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateKindAfterTransaction |= UpdateKindAfterTransaction.GradingPointsGroups;
        }

        /// <summary>
        /// The comparison is by Id, so a different shape size instance with the selected Id also
        /// counts as selected.
        /// </summary>
        private bool IsSelectedShapeSize(IShapeSize shapeSize)
        {
            return shapeSize.Id.Equals(ShapeData.Grading.SelectedShapeSizeId);
        }
    }
}
