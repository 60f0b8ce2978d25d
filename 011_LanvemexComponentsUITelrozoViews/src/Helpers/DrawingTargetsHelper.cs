/*
 * Fills the view model's SingleShapePartDrawingTargets with the shape parts that one step of a
 * drawing tool may act on, and for most steps also sets the header and description notification
 * texts from TranslationManager. Nearly every method first collects the single-shape view models
 * of the fabric pieces in MixedItems that belong to the active size. It then picks points, marks,
 * lines, dimensions or origin parts from them. Some of these picks are direct; others come from
 * grading points returned by the Shaping business objects, which SetValidGradingPointsAsTarget
 * maps back onto visible parts. Multi-step tools call their step methods in order, with a later
 * step taking the grading point chosen in an earlier one. The repeat variants of the
 * copy-properties tool read the current target list before they replace it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    /// <summary>
    /// Helperklasse für das Bestimmen von Targets von erlaubten Komponenten für verschiedene Drawingtools.
    /// </summary>
    internal static class DrawingTargetsHelper
    {
        /// <summary>
        /// Identifiziert alle Targets für Kopieren Parameter Schritt 1 wenn Strg + F3 gedrück wurde.
        /// Wird beim insert copied Dimensioning benötigt.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForCopyDimensionStep1(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // A null view model ends the call at once, so the previous targets and notification
            // texts stay as they were; most methods below use the same guard.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Takes the grading dimensions of every active-size single shape across all fabric
            // pieces in MixedItems. The ToList in the middle materializes the filtered shapes once
            // before they are flattened into their dimensions.
            var gradingDimensionViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList()
                .SelectMany(c => c.GradingDimensionViewModels);

            // ToList gives the view model its own list, so the target set does not change when the
            // deferred query's sources change later.
            telrozoViewViewModelBase.SingleShapePartDrawingTargets = gradingDimensionViewModels.ToList();
            // The header key marks this as step 1 of 3 of the copy-dimension flow, which continues
            // with IdentifyTargetsForCopyDimensionStep2 and IdentifyTargetsForCopyDimensionStep3.
            // Each key is looked up in the translation table and turned into text with ToString.
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of3"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyDimensionStep1"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für Kopieren Parameter Schritt 2 wenn Strg + F3 gedrück wurde.
        /// Wird beim insert copied Dimensioning benötigt.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="gradingDimensionViewModel">Ausgewähltes ViewModel für Parameter.</param>
        internal static void IdentifyTargetsForCopyDimensionStep2(
            TelrozoViewViewModelBase telrozoViewViewModelBase,
            GradingDimensionViewModel gradingDimensionViewModel)
        {
            // Only the view model is null-checked. gradingDimensionViewModel must be non-null,
            // because its ConcreteDimensioningViewModel is dereferenced when the possible fabric
            // pieces are requested.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // This list only gathers the filtered single shapes through one AddRange call. The
            // second list collects the parts that become targets.
            var telrozoSingleShapeViewModels = new List<TelrozoSingleShapeViewModel>();
            var possibleTargtesSingleShapeParts = new List<SingleShapePartViewModel>();

            // MeasurementBusiness decides which fabric pieces can receive a copy of the chosen
            // dimensioning, based on the table-item dimensioning behind the selected grading
            // dimension.
            var possibleFabricPieces = telrozoViewViewModelBase.Shaping.MeasurementBusiness.GetPossibleFabricPiecesForInsertCopiedDimensioning(
                gradingDimensionViewModel.ConcreteDimensioningViewModel.TableItemDimensioningViewModel);

            // Keeps only the fabric piece view models whose table-item fabric piece is in the
            // allowed set, using the Contains equality of that collection, and then takes their
            // active-size single shapes.
            var telrozoSingleShapes = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>().Where(vm =>
                possibleFabricPieces.Contains(vm.TableItemFabricPieceViewModel)).SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize))
                .ToList();

            telrozoSingleShapeViewModels.AddRange(telrozoSingleShapes);

            // Candidate start points are the line points of all shape elements, then the free
            // marks, then each shape's origin mark. The list keeps that order.
            possibleTargtesSingleShapeParts.AddRange(telrozoSingleShapeViewModels.SelectMany(c => c.MainShapeLinePointViewModelsOfAllShapeElements).ToList());
            possibleTargtesSingleShapeParts.AddRange(telrozoSingleShapeViewModels.SelectMany(c => c.FreeShapeMarkViewModels).ToList());
            // The cast makes Select produce SingleShapePartViewModel items, so the origin marks
            // can go into the same list as the other parts.
            possibleTargtesSingleShapeParts.AddRange(telrozoSingleShapeViewModels.Select(c => (SingleShapePartViewModel)c.OriginShapeMarkViewModel));

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = possibleTargtesSingleShapeParts;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of3"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyDimensionStep2"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für Kopieren Parameter Schritt 3 wenn Strg + F3 gedrück wurde.
        /// Wird beim insert copied Dimensioning benötigt.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        /// <param name="gradingPoint">Startpunkt für Kopieren.</param>
        internal static void IdentifyTargetsForCopyDimensionStep3(TelrozoViewViewModelBase telrozoViewViewModelBase, bool isHorizontal, ITelrozoGradingPoint gradingPoint)
        {
            // gradingPoint is not null-checked. It must be the start point picked in step 2,
            // because its table-item grading point drives the query below.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // The business layer returns the grading points that can end a horizontal or vertical
            // dimension starting at gradingPoint, depending on isHorizontal. ToList is needed
            // because SetValidGradingPointsAsTarget takes an IList.
            var possibleGradingPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness
                .GetPossibleGradingPointsForDimensioning(gradingPoint.TableItemGradingPointViewModel, isHorizontal)
                .ToList();

            // Turns the allowed grading points into the line points, free marks and origin marks
            // that show them in active-size shapes.
            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleGradingPoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step3of3"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyDimensionStep3"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Main Shape Lines um die Properties nur zu kopieren.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">Die aktuelle View.</param>
        /// <param name="sourceMainShapeLineViewModel">Die Source MainShapeLine.</param>
        internal static void IdentifyTargetsForCopyPropertiesOfMainLinesRepeatStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, MainShapeLineViewModel sourceMainShapeLineViewModel)
        {
            // sourceMainShapeLineViewModel is dereferenced without a check on the path where a
            // candidate is found, so callers must pass a non-null source line.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Starts from every main shape line of every shape element in the active-size shapes.
            var possibleTargets = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList()
                .SelectMany(c => c.MainShapeLineViewModelsOfAllShapeElements)
                .ToList();

            // Reads the targets still set from the previous copy step. Only main shape lines are
            // kept, so marks or points left in the list from another tool are ignored.
            var oldTargets = telrozoViewViewModelBase.SingleShapePartDrawingTargets.OfType<MainShapeLineViewModel>().ToList();

            // Narrows the candidates to lines whose grading point equals the grading point of one
            // of the old targets. Each repeat can only offer lines that were already offered
            // before. For example, with old targets at points A, B and C and the source at B, only
            // A and C remain, minus the line mirrored to B.
            possibleTargets = possibleTargets.Where(mainLineViewModel =>
                oldTargets.Any(oldTarget => oldTarget.TableItemGradingPointViewModel.Equals(mainLineViewModel.TableItemGradingPointViewModel))).ToList();

            // Finds the candidate that sits on the same grading point as the source line, so the
            // source cannot be chosen as its own target.
            var selectedPossibleTarget = possibleTargets.FirstOrDefault(c =>
                c.TableItemGradingPointViewModel.Equals(sourceMainShapeLineViewModel.TableItemGradingPointViewModel));

            // The source and its mirror are removed only when the source is still among the
            // candidates. If it is not, the narrowed list is used unchanged.
            if (selectedPossibleTarget != null)
            {
                possibleTargets.Remove(selectedPossibleTarget);

                // The mirror is looked up from the source line's grading point across the vertical
                // origin axis. A null result means there is no mirror, and only the source itself
                // is removed.
                var mirroredGradingPoint = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetMirroredGradingPointOfVerticalOriginAxis(sourceMainShapeLineViewModel
                    .TableItemGradingPointViewModel);

                if (mirroredGradingPoint != null)
                {
                    // Only the first candidate on the mirrored grading point is removed. Any
                    // further lines on that same point stay as targets.
                    var possibleTargetMirrored =
                        possibleTargets.FirstOrDefault(c => c.TableItemGradingPointViewModel.Equals(mirroredGradingPoint));

                    if (possibleTargetMirrored != null)
                    {
                        possibleTargets.Remove(possibleTargetMirrored);
                    }
                }
            }

            // Unlike the mark-point repeat variant, this assignment always runs, so the narrowed
            // list replaces the targets even when the source was not found.
            telrozoViewViewModelBase.SingleShapePartDrawingTargets = possibleTargets;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyPropertiesStep2"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Main Shape Lines um die Properties nur zu kopieren.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">Die aktuelle View.</param>
        /// <param name="sourceMainShapeLineViewModel">Die Source MainShapeLine.</param>
        internal static void IdentifyTargetsForCopyPropertiesOfMainLinesStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, MainShapeLineViewModel sourceMainShapeLineViewModel)
        {
            // This first-time variant does not filter by earlier targets. It offers every main
            // line except the source.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Collects the main shape lines of all shape elements in the active-size shapes.
            var possibleTargets = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList()
                .SelectMany(c => c.MainShapeLineViewModelsOfAllShapeElements)
                .ToList();

            // A null source leaves every line as a target. Otherwise List.Remove drops the first
            // item that equals the source, and its mirrored counterpart stays selectable here.
            if (sourceMainShapeLineViewModel != null)
            {
                possibleTargets.Remove(sourceMainShapeLineViewModel);
            }

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = possibleTargets;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyPropertiesStep2"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Mark Points (Beschriftung) um die Properties nur zu kopieren.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">Die aktuelle View.</param>
        /// <param name="sourceFreeShapeMarkViewModel">Der Source MarkPoint.</param>
        internal static void IdentifyTargetsForCopyPropertiesOfMarkPointsRepeatStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, FreeShapeMarkViewModel sourceFreeShapeMarkViewModel)
        {
            // sourceFreeShapeMarkViewModel is dereferenced inside the lambda without a check, so
            // the source mark must be non-null.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Starts from all free shape marks of the active-size shapes.
            var possibleTargets = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList()
                .SelectMany(c => c.FreeShapeMarkViewModels)
                .ToList();

            // Keeps only the free marks from the previous target list. These define which marks a
            // repeated copy may still reach.
            var oldTargets = telrozoViewViewModelBase.SingleShapePartDrawingTargets.OfType<FreeShapeMarkViewModel>().ToList();

            // Marks are matched by the Key of their table-item grading point rather than by the
            // grading point object itself, as the main-line variant does.
            possibleTargets = possibleTargets.Where(markPointViewModel =>
                oldTargets.Any(oldTarget => oldTarget.TableItemGradingPointViewModel.Key.Equals(markPointViewModel.TableItemGradingPointViewModel.Key))).ToList();

            // Finds the candidate whose grading point Key equals the source mark's Key.
            var selectedPossibleTarget = possibleTargets.FirstOrDefault(c =>
                c.TableItemGradingPointViewModel.Key.Equals(sourceFreeShapeMarkViewModel.TableItemGradingPointViewModel.Key));

            if (selectedPossibleTarget != null)
            {
                possibleTargets.Remove(selectedPossibleTarget);

                // The mirrored grading point is derived from the found candidate's grading point,
                // not from the source's own grading point as in the main-line variant.
                var mirroredGradingPoint = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetMirroredGradingPointOfVerticalOriginAxis(selectedPossibleTarget
                    .TableItemGradingPointViewModel);

                if (mirroredGradingPoint != null)
                {
                    // The mirrored match compares the whole grading point with Equals rather than
                    // its Key, and only the first match is removed.
                    var possibleTargetMirrored = possibleTargets.FirstOrDefault(
                        myPossibleInsertAfterViewModel => myPossibleInsertAfterViewModel.TableItemGradingPointViewModel.Equals(mirroredGradingPoint));

                    if (possibleTargetMirrored != null)
                    {
                        possibleTargets.Remove(possibleTargetMirrored);
                    }
                }

                // The targets are replaced only inside this branch. When no candidate shares the
                // source's Key, the previous target list stays in place, but the notification
                // texts below are still updated.
                telrozoViewViewModelBase.SingleShapePartDrawingTargets = possibleTargets;
            }

            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyPropertiesStep2"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Mark Points (Beschriftung) um die Properties nur zu kopieren.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">Die aktuelle View.</param>
        /// <param name="sourceFreeShapeMarkViewModel">Der Source MarkPoint.</param>
        internal static void IdentifyTargetsForCopyPropertiesOfMarkPointsStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, FreeShapeMarkViewModel sourceFreeShapeMarkViewModel)
        {
            // The first-time mark variant offers every free mark of the active size except the
            // source mark.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Collects all free shape marks of the active-size shapes.
            var possibleTargets = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList()
                .SelectMany(c => c.FreeShapeMarkViewModels)
                .ToList();

            // A null source leaves every mark as a target.
            if (sourceFreeShapeMarkViewModel != null)
            {
                // The source is matched by its table-item shape mark, not by its grading point,
                // and Find returns only the first such mark.
                var selectedPossibleTarget = possibleTargets.Find(c =>
                    c.TableItemShapeMarkViewModel.Equals(sourceFreeShapeMarkViewModel.TableItemShapeMarkViewModel));

                if (selectedPossibleTarget != null)
                {
                    // Removes that single matching mark; no mirrored mark is removed in this
                    // variant.
                    possibleTargets.Remove(selectedPossibleTarget);
                }
            }

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = possibleTargets;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyPropertiesStep2"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für Kopieren Parameter Schritt 1 wenn Strg + F4 gedrück wurde.
        /// Wird beim insert copied Properties benötigt.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForCopyPropertiesStep1(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Step 1 of 2 of the copy-properties tool. The source can be a main line or a free
            // mark, which fits the two Step2 families that take a MainShapeLineViewModel or a
            // FreeShapeMarkViewModel as source.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // This query stays deferred, and each ToList below runs it again over MixedItems.
            var telrozoSingleShapes = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize));

            var allSingleShapeParts = new List<SingleShapePartViewModel>();
            // Main shape lines come first in the target list, then the free marks.
            allSingleShapeParts.AddRange(telrozoSingleShapes.ToList().SelectMany(c => c.MainShapeLineViewModelsOfAllShapeElements).ToList());
            allSingleShapeParts.AddRange(telrozoSingleShapes.ToList().SelectMany(c => c.FreeShapeMarkViewModels).ToList());

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = allSingleShapeParts;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCopyPropertiesStep1"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für das Löschen von GradingPoints, GradingDimensions, ControlDimensions.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForEraser(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // No notification text is set for the eraser, so whatever header and description were
            // shown before remain.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Materialized once, because five separate selections below read from the same
            // active-size shapes.
            var singleShapeViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList();

            var singleShapeParts = new List<SingleShapePartViewModel>();

            // Only line points flagged IsRemovable can be erased. Points without that flag are
            // never offered.
            var mainShapeLinePoints = singleShapeViewModels.SelectMany(c => c.MainShapeLinePointViewModelsOfAllShapeElements).Where(c => c.IsRemovable);
            singleShapeParts.AddRange(mainShapeLinePoints);
            // Grading dimensions and control dimensions are offered without any filter.
            singleShapeParts.AddRange(singleShapeViewModels.SelectMany(c => c.GradingDimensionViewModels).ToList());
            singleShapeParts.AddRange(singleShapeViewModels.SelectMany(c => c.ControlDimensionViewModels).ToList());
            // Free marks are filtered by IsRemovable in the same way as line points.
            singleShapeParts.AddRange(singleShapeViewModels.SelectMany(c => c.FreeShapeMarkViewModels.Where(gp => gp.IsRemovable)).ToList());
            // Knitting range placements are added last and are also unfiltered.
            singleShapeParts.AddRange(singleShapeViewModels.SelectMany(c => c.KnittingRangePlacementViewModels).ToList());

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = singleShapeParts;
        }

        /// <summary>
        /// Identifiziert alle SourceGradingPoints auf welche die Symmetrie entfernt werden kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForRemoveSymmetry(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Gives step 1 of 1 for removing symmetry. Origin marks are not offered, only line
            // points and free marks.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            var singleShapeViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList();

            // Offers a line point when it has either a mirroring dependency or an axis dependency;
            // one of the two is enough.
            var mainShapeLinePoints = singleShapeViewModels.SelectMany(singleShapeViewModel => singleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements
                .Where(c => c.HasMirroringDependency || c.HasAxisDependency));

            // The same dependency test is applied to the free marks.
            var freeShapeMarks = singleShapeViewModels.SelectMany(
                singleShapeViewModel => singleShapeViewModel.FreeShapeMarkViewModels.Where(c => c.HasMirroringDependency || c.HasAxisDependency));

            var singleShapeParts = new List<SingleShapePartViewModel>();
            singleShapeParts.AddRange(mainShapeLinePoints);
            singleShapeParts.AddRange(freeShapeMarks);

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = singleShapeParts;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of1"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForRemoveSymmetry"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle SourceGradingPoints auf denen die Symmetrie erstellt werden kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForMakingSymmetrical(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // No notification text is set here. Unlike IdentifyTargetsForRemoveSymmetry, the
            // candidates are judged by the business layer and not by flags on the view models.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            var singleShapeViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList();

            // Each line point's grading point is checked with CanBeMirrored on the view model's
            // GradingPointBusiness. The lambda captures the view model, and the check runs when
            // AddRange enumerates the query.
            var mainShapeLinePoints = singleShapeViewModels.SelectMany(singleShapeViewModel => singleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements.Where(
                item => telrozoViewViewModelBase.Shaping.GradingPointBusiness.CanBeMirrored(item.TableItemGradingPointViewModel)));

            // Free marks pass through the same CanBeMirrored test. Origin marks are not offered.
            var freeShapeMarks = singleShapeViewModels.SelectMany(singleShapeViewModel => singleShapeViewModel.FreeShapeMarkViewModels.Where(
                item => telrozoViewViewModelBase.Shaping.GradingPointBusiness.CanBeMirrored(item.TableItemGradingPointViewModel)));

            var singleShapeParts = new List<SingleShapePartViewModel>();
            singleShapeParts.AddRange(mainShapeLinePoints);
            singleShapeParts.AddRange(freeShapeMarks);

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = singleShapeParts;
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints auf klick denn man auch sein new GradingPoint horizontal oder vertikal auf die origin axis ziehen kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForMirrorPointsVerticalOnOriginAxisStep1(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Step 1 of mirroring on the vertical origin axis sets no notification text.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Offers only line points whose table-item grading point is not already mirrored on
            // the vertical origin axis. Free marks and origin marks are excluded.
            var mainShapeLinePoints = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize))
                .SelectMany(singleShapeViewModel => singleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements.Where(
                        c => !c.TableItemGradingPointViewModel.IsMirroredOnVerticalOriginAxis));

            var singleShapeParts = new List<SingleShapePartViewModel>();
            singleShapeParts.AddRange(mainShapeLinePoints);

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = singleShapeParts;
        }

        /// <summary>
        /// Identifiziert alle Points denen der ausgewählte sourceGradingPoint über die originAxis gespiegelt werdn kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="gradingPoint">Der Start GradingPoint.</param>
        internal static void IdentifyTargetsForMirrorPointsVerticalOnOriginAxisStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint gradingPoint)
        {
            // Step 2 also sets no notification text. gradingPoint must be the non-null source
            // chosen in step 1.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // The business layer returns the grading points that can form a symmetry with the
            // chosen source.
            var possibleGradingPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsForCreateSymmetry(gradingPoint.TableItemGradingPointViewModel)
                .ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleGradingPoints);
        }

        /// <summary>
        /// Identifiziert alle Targets für eine neue Controldimension Schritt 2.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="gradingPoint">Startpunkt für neue Controldimension.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForNewControlDimensionStep2(
            TelrozoViewViewModelBase telrozoViewViewModelBase,
            ITelrozoGradingPoint gradingPoint,
            bool isHorizontal)
        {
            // This step has no null guard, so both the view model and gradingPoint must be
            // non-null. The business call selects the grading points allowed as the end of a
            // horizontal or vertical control dimension.
            var possibleGradingPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness
                .GetPossibleGradingPointsForControlDimensioning(gradingPoint.TableItemGradingPointViewModel, isHorizontal).ToList();

            // Maps the allowed points onto visible parts. An empty result clears all targets.
            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleGradingPoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForNewControlDimensionStep2"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für eine neue Dimension Schritt 1.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForNewDimensionStep1(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // The dimension and control-dimension step 1 methods offer the same set of start
            // points. They differ only in the description key.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Offers every line point, free mark and origin mark of the active size as a possible
            // start point.
            SelectAllEndAndMarkPoints(telrozoViewViewModelBase);

            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForNewDimensionStep1"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für eine neue Controldimension Schritt 1.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForNewControlDimensionStep1(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Same start set as IdentifyTargetsForNewDimensionStep1. The matching step 2 is
            // IdentifyTargetsForNewControlDimensionStep2.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            SelectAllEndAndMarkPoints(telrozoViewViewModelBase);

            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForNewControlDimensionStep1"]
                .ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für eine neue Dimension Schritt 2.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="gradingPoint">Startpunkt für neue Dimension.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForNewDimensionStep2(
            TelrozoViewViewModelBase telrozoViewViewModelBase,
            ITelrozoGradingPoint gradingPoint,
            bool isHorizontal)
        {
            // This step has no null guard, so both the view model and gradingPoint must be
            // non-null. Unlike the control-dimension step, it uses the dimensioning query, the
            // same one copy-dimension step 3 uses.
            var possibleGradingPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness
                .GetPossibleGradingPointsForDimensioning(gradingPoint.TableItemGradingPointViewModel, isHorizontal)
                .ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleGradingPoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForNewDimensionStep2"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets für eine neue Grading Linepoint.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="isSymmetrical">Boolean welcher Angibt ob das neue Linepoint auf der Mittelachse liegend ist. (Origin axis) -> Erstellt dann kein weiteres GradingPoint</param>
        internal static void IdentifyTargetsForNewEndPoint(TelrozoViewViewModelBase telrozoViewViewModelBase, bool isSymmetrical)
        {
            // isSymmetrical is only passed on to the business check. It changes which line points
            // count as allowing an insertion, not how the targets are built.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Materialized because both the point query and the line query below read these
            // shapes.
            var telrozoSingleShapeViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList();

            // A line point qualifies when CanBeInsertAnotherGradingPointBefore allows a new
            // grading point before it. The check uses each point's own Shaping object rather than
            // the view model's.
            var mainShapeLinePointViewModels =
                telrozoSingleShapeViewModels.SelectMany(c => c.MainShapeLinePointViewModelsOfAllShapeElements).Where(mainShapeLinePointViewModel =>
                    mainShapeLinePointViewModel.Shaping.GradingPointBusiness.CanBeInsertAnotherGradingPointBefore(mainShapeLinePointViewModel.TableItemGradingPointViewModel, isSymmetrical)).ToList();

            // Maps each qualifying point to its table-item shape line. This projection stays
            // deferred and is evaluated inside the Contains check below.
            var targetTableItemShapeLineViewModels = mainShapeLinePointViewModels.Select(c => c.TableItemShapeLineViewModel);

            // The targets are main shape lines, not points. A line qualifies when its table-item
            // shape line owns at least one qualifying point. For example, a line whose end point
            // allows insertion becomes clickable, while a line with no such point does not.
            var targetsMainShapeLineViewModels =
                telrozoSingleShapeViewModels.SelectMany(c => c.MainShapeLineViewModelsOfAllShapeElements).Where(c =>
                    targetTableItemShapeLineViewModels.Contains(c.TableItemShapeLineViewModel));

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = targetsMainShapeLineViewModels.ToList();
        }

        /// <summary>
        /// Identifiziert alle Targets für einen neuen Markpoint.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForNewMarkPoint(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Sets no notification text. The targets are one symmetry-axis view model per
            // active-size single shape.
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Takes the OriginPointSymmetryAxisViewModel of each active-size shape, so a click on
            // a shape's symmetry axis is what starts a new mark point.
            var originPointSymmetryAxisViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList()
                .Select(c => c.OriginPointSymmetryAxisViewModel);

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = originPointSymmetryAxisViewModels.ToList();
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints auf klick denn man auch sein new GradingPoint horizontal oder vertikal auf die origin axis ziehen kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForMirrorPointsOnAnyAxisStep1(TelrozoViewViewModelBase telrozoViewViewModelBase, bool isHorizontal)
        {
            // This three-step tool picks a source point, then an axis point, then a target point.
            // The candidates here come from ShapeDataViewModel rather than MixedItems, and the
            // view model must be non-null because there is no guard.
            var possibleSourcePoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleSourceGradingPointsToSetMirrorGradingPoint(
                telrozoViewViewModelBase.ShapeDataViewModel, isHorizontal).ToList();

            // Only the returned points that are visible in active-size shapes become targets.
            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleSourcePoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of3"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage =
                TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForMirrorPointsOnAnyAxisStep1"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Points denen der ausgewählte sourceGradingPoint über die originAxis gespiegelt werdn kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="startGradingPoint">Der Start GradingPoint.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForMirrorPointsOnAnyAxisStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint startGradingPoint, bool isHorizontal)
        {
            // Step 2 passes the source picked in step 1, so the axis points depend on that source
            // and on isHorizontal.
            var possibleAxisPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleAxisGradingPointsToSetMirrorGradingPoint(
                telrozoViewViewModelBase.ShapeDataViewModel, isHorizontal, startGradingPoint.TableItemGradingPointViewModel).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleAxisPoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of3"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage =
                TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForMirrorPointsOnAnyAxisStep2"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Points denen der ausgewählte sourceGradingPoint über die originAxis gespiegelt werdn kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="startGradingPoint">Der Start GradingPoint.</param>
        /// <param name="axisGradingPoint">Der Zielpunkt GradingPoint.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForMirrorPointsOnAnyAxisStep3(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint startGradingPoint, ITelrozoGradingPoint axisGradingPoint, bool isHorizontal)
        {
            // Step 3 needs both earlier picks. The business layer uses the source and the axis
            // point to decide where the mirrored grading point may go.
            var possiblePoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsToSetMirrorGradingPoint(
                startGradingPoint.TableItemGradingPointViewModel, axisGradingPoint.TableItemGradingPointViewModel, isHorizontal).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possiblePoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step3of3"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage =
                TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForMirrorPointsOnAnyAxisStep3"].ToString();
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints auf welche sich GradingPoint beziehen können.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForJoinPointsStep1(TelrozoViewViewModelBase telrozoViewViewModelBase, bool isHorizontal)
        {
            // Step 1 of joining takes its source candidates from ShapeDataViewModel alone. The
            // call passes no direction argument.
            var possibleSourcePoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleSourceGradingPointsToJoinGradingPoint(
                telrozoViewViewModelBase.ShapeDataViewModel).ToList();
            
            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleSourcePoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage =
                TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForJoinPointsStep1"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Targets auf welche ein GradingPoint bezogen werden kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="startGradingPoint">Der Start GradingPoint.</param>
        /// <param name="isHorizontal">Gibt an, ob zu bestimmende Targets horizontal sind.</param>
        internal static void IdentifyTargetsForJoinPointsStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint startGradingPoint, bool isHorizontal)
        {
            // Step 2 asks for the grading points the start point may depend on for its position,
            // horizontally or vertically according to isHorizontal.
            var possibleAxisPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsToSetGradingPointPositionDependency(
                startGradingPoint.TableItemGradingPointViewModel, isHorizontal).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleAxisPoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of2"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage =
                TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForJoinPointsStep2"].ToString();
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints auf welche die Referenz entfernt werden kann.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForRemoveJoinOfPoints(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // Materialized because line points, free marks and origin marks are all read from
            // these shapes.
            var singleShapeViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList();

            // Only parts that have a position dependency are offered, because only those have a
            // join that can be removed.
            var mainShapeLinePoints = singleShapeViewModels.SelectMany(singleShapeViewModel => singleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements.Where(
                c => c.HasPositionDependency));

            var freeShapeMarks = singleShapeViewModels.SelectMany(singleShapeViewModel => singleShapeViewModel.FreeShapeMarkViewModels.Where(
                c => c.HasPositionDependency));
                
            // Unlike the symmetry and mirror tools, origin marks are included here when they carry
            // a position dependency.
            var originGradingPoints = singleShapeViewModels.Select(c => c.OriginShapeMarkViewModel).Where(c => c.HasPositionDependency);

            var singleShapeParts = new List<SingleShapePartViewModel>();
            singleShapeParts.AddRange(mainShapeLinePoints);
            singleShapeParts.AddRange(freeShapeMarks);
            singleShapeParts.AddRange(originGradingPoints);

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = singleShapeParts;
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of1"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForJoinOfPointsSymmetry"].ToString();
        }

        /// <summary>
        /// Identifiziert alle Startpunkte eines KnittingRanges.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForNewKnittingRange(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            if (telrozoViewViewModelBase == null)
            {
                return;
            }

            // The grading points come from every fabric piece's table item, without the
            // active-size filter. SetValidGradingPointsAsTarget then keeps only parts of
            // active-size shapes, so points not drawn for the active size are dropped. No
            // notification text is set.
            var allGardingPoints = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(vm => vm.TableItemFabricPieceViewModel.GetGradingPoints()).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, allGardingPoints);
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints für das camebine von FabricPieces (left StartPoints)
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        internal static void IdentifyTargetsForCombineFabricPiecesStep1(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Combining fabric pieces takes four picks in this order: left start, right start,
            // left end and right end. Each later step passes the point picked in the step before.
            // This first step draws its candidates from ShapeDataViewModel, and there is no null
            // guard.
            var possibleSourcePoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsForCombineAsLeftStartPoint(
                telrozoViewViewModelBase.ShapeDataViewModel).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleSourcePoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step1of4"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCombineFabricPiecesStep1"].ToString();
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints für das camebine von FabricPieces (right StartPoints)
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="startGradingPoint">Der Start GradingPoint (Left Start Point).</param>
        internal static void IdentifyTargetsForCombineFabricPiecesStep2(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint startGradingPoint)
        {
            // The right start candidates depend on the left start point picked in step 1.
            var possiblePoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsForCombineAsRightStartPoint(
                startGradingPoint.TableItemGradingPointViewModel).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possiblePoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step2of4"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCombineFabricPiecesStep2"].ToString();
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints für das camebine von FabricPieces (left EndPoints)
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="startGradingPoint">Der Start GradingPoint (Right Start Point).</param>
        internal static void IdentifyTargetsForCombineFabricPiecesStep3(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint startGradingPoint)
        {
            // Step 3 gets the point picked in step 2 and asks for the candidates for the left end
            // point.
            var possibleGradingPoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsForCombineAsLeftEndPoint(
                startGradingPoint.TableItemGradingPointViewModel).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possibleGradingPoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step3of4"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCombineFabricPiecesStep3"].ToString();
        }

        /// <summary>
        /// Identifiziert alle sourceGradingPoints für das camebine von FabricPieces (right EndPoints)
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="startGradingPoint">Der Start GradingPoint (Left End Point).</param>
        internal static void IdentifyTargetsForCombineFabricPiecesStep4(TelrozoViewViewModelBase telrozoViewViewModelBase, ITelrozoGradingPoint startGradingPoint)
        {
            // The last step asks for right end candidates based on the point picked in step 3, and
            // the header shows step 4 of 4.
            var possiblePoints = telrozoViewViewModelBase.Shaping.GradingPointBusiness.GetPossibleGradingPointsForCombineAsRightEndPoint(
                startGradingPoint.TableItemGradingPointViewModel).ToList();

            SetValidGradingPointsAsTarget(telrozoViewViewModelBase, possiblePoints);
            telrozoViewViewModelBase.NotificationHeaderMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationHeader_Step4of4"].ToString();
            telrozoViewViewModelBase.NotificationDescriptionMessage = TranslationManager.Translation["TelrozoDrawingToolInfoNotificationDescription_IdentifyTargetsForCombineFabricPiecesStep4"].ToString();
        }

        /// <summary>
        /// Setzt alle End-, Mark- und Ursprungspunkte der aktiven Größe als Targets.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        private static void SelectAllEndAndMarkPoints(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            // Builds the same part set as copy-dimension step 2, but without limiting it to
            // particular fabric pieces, in the order line points, free marks, origin marks.
            var singleShapeParts = new List<SingleShapePartViewModel>();

            var singleShapeViewModels = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c => c.TelrozoSingleShapeViewModels
                    .Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)).ToList();

            singleShapeParts.AddRange(singleShapeViewModels.SelectMany(c => c.MainShapeLinePointViewModelsOfAllShapeElements).ToList());
            singleShapeParts.AddRange(singleShapeViewModels.SelectMany(c => c.FreeShapeMarkViewModels).ToList());
            // The cast lets Select produce SingleShapePartViewModel items, so the origin marks can
            // join the same list.
            singleShapeParts.AddRange(singleShapeViewModels.Select(c => (SingleShapePartViewModel)c.OriginShapeMarkViewModel));

            telrozoViewViewModelBase.SingleShapePartDrawingTargets = singleShapeParts;
        }

        /// <summary>
        /// Setzt alle Endpunkte der aktiven Größe als Targets.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        private static void SelectAllEndPoints(TelrozoViewViewModelBase telrozoViewViewModelBase)
        {
            telrozoViewViewModelBase.SingleShapePartDrawingTargets = telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>()
                .SelectMany(c =>
                    c.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize))
                .SelectMany(c => c.MainShapeLinePointViewModelsOfAllShapeElements).ToList();
        }

        /// <summary>
        /// Die übergeben Grading Points als Target für drawingtooltargets teten.
        /// </summary>
        /// <param name="telrozoViewViewModelBase">ViewModel welches Targets enthält.</param>
        /// <param name="validGradingPoints">Die Grading Points die erlaubt sind zu gehören.</param>
        private static void SetValidGradingPointsAsTarget(TelrozoViewViewModelBase telrozoViewViewModelBase, IList<ITableItemGradingPointViewModel> validGradingPoints)
        {
            // Maps table-item grading points onto the view-model parts that draw them, so results
            // from the business layer become clickable targets.
            var possibleTargtesSingleShapeParts = new List<SingleShapePartViewModel>();
            // The outer loop runs over the active-size single shapes and the inner loop over the
            // allowed points. The result is grouped by shape first and then follows the order of
            // validGradingPoints.
            foreach (var singleShapeViewModel in telrozoViewViewModelBase.MixedItems.OfType<TelrozoFabricPieceViewModel>().SelectMany(fabricPieceViewModel => fabricPieceViewModel.TelrozoSingleShapeViewModels.Where(singleShapeViewModel => singleShapeViewModel.IsSingleShapeForActiveSize)))
            {
                // Each pass compares every part of the shape with one allowed point, so the work
                // grows with shapes times points times parts. An empty list leaves the targets
                // empty and replaces any previous ones, and a point listed twice adds its parts
                // twice.
                foreach (var validGradingPoint in validGradingPoints)
                {
                    // For example, with allowed points P and Q, if P is a line point in shape 1
                    // and a free mark in shape 2, shape 1's P line point comes first, then any of
                    // shape 1's Q parts, then shape 2's P mark.
                    possibleTargtesSingleShapeParts.AddRange(
                        singleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements.Where(c =>
                            c.TableItemGradingPointViewModel.Equals(validGradingPoint)).ToList());

                    possibleTargtesSingleShapeParts.AddRange(
                        singleShapeViewModel.FreeShapeMarkViewModels.Where(c =>
                            c.TableItemGradingPointViewModel.Equals(validGradingPoint)).ToList());

                    var originPoint = singleShapeViewModel.OriginShapeMarkViewModel;
                    // A shape may have no origin mark, so it is checked for null before its
                    // grading point is compared.
                    if (originPoint != null && originPoint.TableItemGradingPointViewModel.Equals(validGradingPoint))
                    {
                        possibleTargtesSingleShapeParts.Add(originPoint);
                    }
                }
            }

            // Replaces the whole target list with the matches. Nothing from earlier targets is
            // kept.
            telrozoViewViewModelBase.SingleShapePartDrawingTargets = possibleTargtesSingleShapeParts;
        }
    }
}
