using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary;
using Lanvemex.Vision;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Der <see cref="GradingPointBusiness"/> beinhaltet die Geschäftslogik für Grading-Points inklusive
    /// <see cref="GradingPointDependency">Positions-Abhängigkeiten</see> bzw.
    /// <see cref="GradingPointDependency">Spiegel-Abhängigkeiten</see>.
    /// </summary>
    internal sealed partial class GradingPointBusiness : IGradingPointBusiness
    {
        /// <summary>
        /// Holt alle möglichen Grading-Points, auf die die Maße zu diesem Grading-Point gelegt werden können.
        /// Vorraussetzungen: Die Größe muss haben und das Schild muss im Graduing-Mode sein.
        /// </summary>
        /// <param name="sourceGradingPoint">Grading-Point, auf den die Maße gelegt werden.</param>
        /// <param name="isHorizontal">True, wenn die Maße horizontal angelegt werden.</param>
        /// <returns>Eine Liste von Grading-Points, die als Ziel für die Maße dienen können.</returns>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForDimensioning(
            ITableItemGradingPointViewModel sourceGradingPoint,
            bool isHorizontal)
        {
            // Each guard returns an empty sequence instead of throwing. The source point itself
            // must also be adjustable, otherwise it offers no targets.
            if (sourceGradingPoint.DataItem == null)
                yield break;

            // Get all Grading-Points to which 'sourceGradingPoint' has no dependency and which are not the 'sourceGradingPoint'.
            var tableItemParentGroup = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel;
            if (tableItemParentGroup == null)
                yield break;

            // The candidate points are all taken from the size that holds the source point's
            // group.
            var shapeSize = tableItemParentGroup.SelectedShapeSizeViewModel;

            var gradingPointModel = sourceGradingPoint;
            if (gradingPointModel == null)
                yield break;

            if (!HelperMethods.GetIsAdjustable(gradingPointModel))
                yield break;

            // Shape elements are filtered first, then flattened into their grading points, and
            // each point is checked on its own. The filtering runs lazily, each time the result is
            // enumerated.
            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItemShapeLineCollection;

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.DataItem;
                })
                    .SelectMany(shapeElement => shapeElement.TableItemShapeLineCollection.Select(line => line.TableItemGradingPointViewModel).OfType<ITableItemGradingPointViewModel>())
                    .Where(gradingPoint =>
                    {
                        if (gradingPoint.DataItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint;
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.DataItem == sourceGradingPoint.DataItem)
                            return false;

                        // GPs mit gleicher X/Y-Koordinate sind als Ziel nicht möglich, bzw. versetzen 
                        // automatisch horizontale oder vertikale Abhängigkeiten
                        if (HelperMethods.IsGradingPointAbove(sourceGradingPoint, gradingPoint, isHorizontal))
                            return false;

                        return true;
                    });

            foreach (var possbileGradingPoint in possbileGradingPoints)
            {
                yield return possbileGradingPoint;
            }
        }

        /// <summary>
        /// Holt alle möglichen Grading-Points, auf die die Maße bzw. Steuerungs-Maße zu diesem Punkt gelegt werden können.
        /// Vorraussetzungen: Die Größe muss haben und das Schild muss im Graduing-Mode sein.
        /// </summary>
        /// <param name="sourceGradingPoint">Grading-Point, auf den die Maße gelegt werden.</param>
        /// <param name="isHorizontal">True, wenn die Maße horizontal angelegt werden.</param>
        /// <returns>Eine Liste von Steuerungs-Grading-Points, die als Ziel für die Maße dienen können.</returns>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForControlDimensioning(
            ITableItemGradingPointViewModel sourceGradingPoint, bool isHorizontal)
        {
            if (sourceGradingPoint.DataItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel;
            if (tableItemParentGroup == null)
                yield break;

            var shapeSize = tableItemParentGroup.SelectedShapeSizeViewModel;

            // This is the same search as for normal dimensioning, except that only control points
            // qualify and the source's adjustability is not checked. The result is materialized
            // first, so the filter runs once for each call.
            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItemShapeLineCollection;

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.DataItem;
                })
                    .SelectMany(shapeElement => shapeElement.TableItemShapeLineCollection.Select(line => line.TableItemGradingPointViewModel).OfType<ITableItemGradingPointViewModel>())
                    .Where(gradingPoint =>
                        {
                            if (!HelperMethods.IsControlGradingPoint(gradingPoint))
                                return false;

                            // This compares the view model by reference, while the other queries
                            // compare TableItem.
                            if (gradingPoint == sourceGradingPoint)
                                return false;

                            // GPs mit gleicher X/Y-Koordinate sind als Ziel nicht möglich, bzw. versetzen 
                            // automatisch horizontale oder vertikale Abhängigkeiten
                            if (HelperMethods.IsGradingPointAbove(sourceGradingPoint, gradingPoint, isHorizontal))
                                return false;

                            return true;
                        }).ToList();

            foreach (var possbileGradingPoint in possbileGradingPoints)
            {
                yield return possbileGradingPoint;
            }
        }

        /// <summary>
        /// Holt alle Möglichen Grading-Points zu denen zu der aktuellen Größe ein Spiegel-Punkt eingerichtet werden kann.
        /// Erbedingung: Patternsize vorhanden und Schild im Graduing-Mode.
        /// </summary>
        /// <param name="sourceGradingPoint">A sourceGradingPoint.</param>
        /// <returns>Eine Liste von Grading-Points, auf die gespiegelt werden kann (die aber nicht spiegeln).</returns>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCreateSymmetry(ITableItemGradingPointViewModel sourceGradingPoint)
        {
            if (sourceGradingPoint.DataItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel;
            if (tableItemParentGroup == null)
                yield break;

            // Unlike the dimensioning queries, a missing size is logged here before the empty
            // result is returned.
            if (tableItemParentGroup.SelectedShapeSizeViewModel == null)
            {
                Log.Debug("Can't get possible grading-points because sizeitem is NULL.");
                yield break;
            }

            var shapeSize = tableItemParentGroup.SelectedShapeSizeViewModel;

            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItemShapeLineCollection;

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.DataItem;
                })
                    .SelectMany(shapeElement => shapeElement.TableItemShapeLineCollection.Select(line => line.TableItemGradingPointViewModel).OfType<ITableItemGradingPointViewModel>())
                .Where(gradingPoint =>
                    {
                        if (gradingPoint.DataItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint;
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.DataItem == sourceGradingPoint.DataItem)
                            return false;

                        return true;
                    });

            foreach (var possbileGradingPoint in possbileGradingPoints)
            {
                yield return possbileGradingPoint;
            }
        }

        /// <summary>
        /// Holt alle Möglichen Grading-Points zu denen zu der aktuellen Größe ein Spiegel-Punkt eingerichtet werden kann.
        /// Erbedingung: Patternsize vorhanden und Schild im Graduing-Mode.
        /// </summary>
        /// <param name="sourceGradingPoint">A sourceGradingPoint.</param>
        /// <param name="axisGradingPoint">axisGradingPoint.</param>
        /// <param name="isMirroringHorizontalAxis">Current horizontal or vertical axis to mirror</param>
        /// <returns>Eine Liste von Grading-Points, auf die gespiegelt werden kann (die aber nicht spiegeln).</returns>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsToSetMirrorGradingPoint(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel axisGradingPoint, bool isMirroringHorizontalAxis)
        {
            if (sourceGradingPoint.DataItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel;
            if (tableItemParentGroup == null)
                yield break;

            if (tableItemParentGroup.SelectedShapeSizeViewModel == null)
            {
                Log.Debug("Can't get possible grading-points because sizeitem is NULL.");
                yield break;
            }

            var shapeSize = tableItemParentGroup.SelectedShapeSizeViewModel;

            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItemShapeLineCollection;

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.DataItem;
                })
                    .SelectMany(shapeElement => shapeElement.TableItemShapeLineCollection.Select(line => line.TableItemGradingPointViewModel).OfType<ITableItemGradingPointViewModel>())
                .Where(gradingPoint =>
                    {
                        if (gradingPoint.DataItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint;
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.DataItem == sourceGradingPoint.DataItem)
                            return false;
                        
                        // With no axis point given, every adjustable point other than the source
                        // is a candidate.
                        if(axisGradingPoint != null)
                        {
                            // Den Achsen Punkt gibt es immer doppelt (einmal in X-, einmal in Y - Richtung), 
                            // da die aber Explizit 0,0 sind, wird er als gleich erkannt.

                            if (isMirroringHorizontalAxis)
                            {
                                // Nur den der 'X' eintspricht kommt als Ziel in Frage
                                if (axisGradingPoint.GetRefPositionInfoBaseVm(shapeSize).AbsolutePositionXInCm != gradingPoint.GetRefPositionInfoBaseVm(shapeSize).AbsolutePositionXInCm)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // Nur den der 'Y' eintspricht kommt als Ziel in Frage
                                if (axisGradingPoint.GetRefPositionInfoBaseVm(shapeSize).AbsolutePositionYInCm != gradingPoint.GetRefPositionInfoBaseVm(shapeSize).AbsolutePositionYInCm)
                                {
                                    return false;
                                }
                            }
                            
                            // Den Achsen Punkt gibt es immer doppelt (einmal in X-, einmal in Y - Richtung), 
                            // da die aber Explizit 0,0 sind, wird er als gleich erkannt.
                            if (axisGradingPoint.DataItem.Equals(gradingPoint.DataItem))
                                return false;
                        }
                        
                        return true;
                    });

            foreach (var possbileGradingPoint in possbileGradingPoints)
            {
                yield return possbileGradingPoint;
            }
        }

        /// <summary>
        /// Holt alle Möglichen Grading-Points zu denen zu der aktuellen Größe eine Positionsabhängigkeit eingerichtet werden kann.
        /// Erbedingung: Patternsize vorhanden und Schild im Graduing-Mode.
        /// </summary>
        /// <param name="sourceGradingPoint"> Grading-Points</param>
        /// <param name="isHorizontal">True, wenn die Gradingpoints horizontal angelegt werden.</param>
        /// <returns> Liste von Grading-Points, </returns>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsToSetGradingPointPositionDependency(ITableItemGradingPointViewModel sourceGradingPoint, bool isHorizontal)
        {
            if (sourceGradingPoint.DataItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel;
            if (tableItemParentGroup == null)
                yield break;

            if (tableItemParentGroup.SelectedShapeSizeViewModel == null)
            {
                Log.Debug("Can't get possible grading-points because sizeitem is NULL.");
                yield break;
            }

            var shapeSize = tableItemParentGroup.SelectedShapeSizeViewModel;

            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItemShapeLineCollection;

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.DataItem;
                })
                    .SelectMany(shapeElement => shapeElement.TableItemShapeLineCollection.Select(line => line.TableItemGradingPointViewModel).OfType<ITableItemGradingPointViewModel>())
                    .Where(gradingPoint =>
                    {
                        if (gradingPoint.DataItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint;
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.DataItem == sourceGradingPoint.DataItem)
                            return false;

                        // GPs mit gleicher X/Y-Koordinate sind als Ziel nicht möglich, bzw. versetzen 
                        // automatisch horizontale oder vertikale Abhängigkeiten
                        if (HelperMethods.IsGradingPointAbove(sourceGradingPoint, gradingPoint, isHorizontal))
                            return false;

                        return true;
                    });

            foreach (var possbileGradingPoint in possbileGradingPoints)
            {
                yield return possbileGradingPoint;
            }
        }

        /// <summary>
        /// Verknüpft zwei <see cref="GradingPoint">Grading-Points</see> miteinander. Man kann dabei wählen ob eine
        /// horizontale (x-Wert) oder eine vertikale (y-Wert) Beziehung zwischen beiden hergestellt werden soll.
        /// </summary>
        /// <param name="sourceGradingPoint">Der Ursprungs-Grading-Point.</param>
        /// <param name="clientGradingPoint">Der Client-Grading-Point.</param>
        /// <param name="isHorizontal">Gibt an, ob die Verknüpfung horizontal oder vertikal sein soll.</param>
        /// <param name="withUpdate">True, wenn die Verknüpfung sofort angewendet werden soll; False, wenn noch
        /// andere Aktionen folgen die dann ein Update ausführen.</param>
        public void JoinGradingPoints(ITableItemGradingPointViewModel sourceGradingPoint,
            ITableItemGradingPointViewModel clientGradingPoint, bool isHorizontal, bool withUpdate = true)
        {
            // true maps to a horizontal (X) link, false to a vertical (Y) link.
            var direction = isHorizontal
                                ? GradingPointDependencyOrientation.OnHorizontalAxis
                                : GradingPointDependencyOrientation.OnVerticalAxis;

            JoinTogetherGradingPoints(sourceGradingPoint, clientGradingPoint, direction, withUpdate);
        }

        /// <summary>
        /// Poolt vertikale Spiegelabhängigkeiten bei einem GradingPoint auf
        /// Buche ist nicht selber vertikales Spiegelpaar/Mittelpunkt
        /// Spiegelt sich nicht selber vertikal/waagrecht
        /// </summary>
        /// <param name="gradingPointViewModel">Der Grading-Point</param>
        public void RemoveGradingPointMirroringOnVerticalOriginAxis(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            // Every mirroring is removed except the vertical pairing of the point with itself or
            // its center. The list is materialized first because the removal changes the partner
            // collections.
            var gradingPointMirroringsToRemove =
                HelperMethods.GetAllMirroringPartners(gradingPointViewModel)
                    .Where(gradingPoint => !HelperMethods.IsMirrorPartnerIsVerticalMirrorPartnerOfGradingPoint(gradingPointViewModel, gradingPoint))
                    .ToList();

            foreach (var otherGradingPointViewModel in gradingPointMirroringsToRemove)
            {
                RemoveGradingPointMirroring(gradingPointViewModel, otherGradingPointViewModel, false);
            }
        }

        /// <summary>
        /// Pollt lokale Spiegelabhängigkeiten bei einem GradingPoint auf
        /// Spiegelt sich nicht selber vertikal/waagrecht
        /// Mittelpunktspunkt spiegelt sich nicht selber.
        /// </summary>
        /// <param name="gradingPointViewModel">Der Grading-Point</param>
        public void RemoveGradingPointMirroringLocal(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            #region Z-Richtung nicht entfernen
            // This first pass keeps mirrorings in the Z direction. Removing with withUpdate false
            // leaves the shape update to the caller.
            var gradingPointMirroringsToRemove =
                HelperMethods.GetAllMirroringPartners(gradingPointViewModel)
                    .Where(gradingPoint => !HelperMethods.IsMirrorPartnerTheMirrorOfGradingPointInZDirection(gradingPointViewModel, gradingPoint))
                    .ToList();

            foreach (var otherGradingPointViewModel in gradingPointMirroringsToRemove)
            {
                RemoveGradingPointMirroring(gradingPointViewModel, otherGradingPointViewModel, false);
            }
            #endregion

            #region Mittelpunkt Spiegelung muss auch entfernt werden
            // The partner list is re-read after the first pass. Each vertical mirror partner that
            // remains then loses its own vertical pairings with this point's partners.
            var gradingPointMirroringsToRemoveMirrorPartner =
                HelperMethods.GetAllMirroringPartners(gradingPointViewModel)
                    .Where(gradingPoint => HelperMethods.IsMirrorPartnerIsVerticalMirrorPartnerOfGradingPoint(gradingPointViewModel, gradingPoint))
                    .ToList();

            foreach (var gradingPointToRemove in gradingPointMirroringsToRemoveMirrorPartner)
            {
                var mirrorPartners =
                    HelperMethods.GetAllMirroringPartners(gradingPointViewModel)
                        .Where(gradingPoint => HelperMethods.IsMirrorPartnerIsVerticalMirrorPartnerOfGradingPoint(gradingPointToRemove, gradingPoint));

                foreach (var gradingPoint in mirrorPartners)
                {
                    RemoveGradingPointMirroring(gradingPointToRemove, gradingPoint, false);
                }
            }
            #endregion
        }

        /// <summary>
        /// Entferneh alle vertikalen und waagrechten auf Sich selber.
        /// </summary>
        /// <param name="gradingPointViewModel">Der Grading-Point</param>
        public void RemoveAllGradingPointMirrorings(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            // Partners found from this point's side are removed first. Dependencies stored only on
            // the partner side are then collected from the updated list and removed with the roles
            // swapped.
            var gradingPointMirroringsToRemove =
                HelperMethods.GetAllMirroringPartners(gradingPointViewModel)
                    .ToList();

            foreach (var otherGradingPointViewModel in gradingPointMirroringsToRemove)
            {
                RemoveGradingPointMirroring(gradingPointViewModel, otherGradingPointViewModel, false);
            }

            // Hier muss noch die Gegenseite überprüft werden
            var otherMirrorings = (from gradingPointDependency in gradingPointViewModel.GradingPointDependenciesCollection.ToList()
                where gradingPointDependency.Kind == GradingPointDependendyKind.Mirror
                select gradingPointDependency.KindMirrorGradingPointMirroredViewModel).ToList();

            foreach (var otherMirroring in otherMirrorings)
            {
                RemoveGradingPointMirroring(otherMirroring, gradingPointViewModel, false);
            }
        }

        /// <summary>
        /// Löst eine Spiegelabhängigkeit zwischen zwei <see cref="GradingPointDependency">Grading-Points</see> auf.
        /// Dabei muss mindestens einer der beiden Grading-Points eine Spiegelabhängigkeit zum anderen enthalten.
        /// </summary>
        /// <param name="sourceGp">Der Source-Grading-Point (entspricht nicht unbedingt <see cref="ITableItemGradingPointViewModel.GradingPointDependenciesCollection">SourceGradingPoint</see> der Abhängigkeit).</param>
        /// <param name="mirrorGp">Der Spiegel-Grading-Point (entspricht nicht unbedingt <see cref="ITableItemGradingPointViewModel.GradingPointDependenciesCollection">ClientGradingPoint</see> der Abhängigkeit).</param>
        /// <param name="withUpdate">True, wenn nach dem Aufheben ein Update der Größe angestoßen werden soll; ansonsten
        /// nach False.</param>
        public void RemoveGradingPointMirroring(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel mirrorGp, bool withUpdate = true)
        {
            if (mirrorGp == null || sourceGp == null)
                return;

            // Only the first mirroring from sourceGp to mirrorGp is removed on this side. Every
            // matching entry on mirrorGp's side is removed further down, so both ends are cleared
            // even if only one of them holds the dependency.
            var gradingPointDependencyToRemove =
                sourceGp.GradingPointDependenciesCollection.FirstOrDefault(gpd => gpd.Kind == GradingPointDependendyKind.Mirror && (gpd.KindMirrorGradingPointMirroredViewModel ?? gpd.KindPositionGradingPointViewModel) == mirrorGp);

            if (gradingPointDependencyToRemove != null)
            {
                var clientGradingPointSlaveType = gradingPointDependencyToRemove.KindMirrorGradingPointMirroredViewModel;

                // Seitenabhängige Spiegelpunkte müssen auch mit entfernt werden (für den Fall, dass es sich beim Spiegelpartner um einen Spiegelpunkt handelt)
                if (clientGradingPointSlaveType != null)
                {
                    var sideReferenceAbhängigky = clientGradingPointSlaveType.GradingPointDependenciesCollection
                        .Where(gradingPointDependency =>
                                    gradingPointDependency.Kind == GradingPointDependendyKind.Reference
                                    && gradingPointDependency.KindPositionGradingPointViewModel == sourceGp)
                        .ToList();

                    foreach (var relatedGradingPoint in sideReferenceAbhängigky)
                    {
                        clientGradingPointSlaveType.RemoveDependency(relatedGradingPoint.GradingPointDependencyData);
                    }
                }

                // Spiegelpartner entfernen
                sourceGp.RemoveDependency(gradingPointDependencyToRemove.GradingPointDependencyData);
            }

            // This is the reverse lookup. The dependency may be stored on the partner with the
            // roles swapped, so the partner's list is searched using mirrorGp as the reference
            // point.
            var mirrorGradingPointDependencyToRemove =
                mirrorGp.GradingPointDependenciesCollection.Where(gpd => gpd.Kind == GradingPointDependendyKind.Mirror && (gpd.KindMirrorGradingPointMirroredViewModel ?? gpd.KindPositionGradingPointViewModel) == sourceGp)
                    .ToList();

            foreach (var gpDependencyToRemove in mirrorGradingPointDependencyToRemove)
            {
                // Spiegelpartner entfernen
                mirrorGp.RemoveDependency(gpDependencyToRemove.GradingPointDependencyData);
            }

            // When withUpdate is false, no shape is recalculated here. The batch callers pass
            // false for every removal, and an update is then up to the caller.
            if (withUpdate)
            {
                // Only the shapes that belong to mirrorGp are updated, not those of sourceGp.
                foreach (var singleShapeViewModel in mirrorGp.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    asi.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, false, true, false, null);
                }
            }
        }

        /// <summary>
        /// Löscht einen Grading-Point. In einigen Fällen wird ein bestäigungs-Dialog angezeigt, dies Geschiet
        /// wenn der Grading-Point der ursprung von Maßen ist.
        /// </summary>
        /// <param name="gp"> Der Grading-Point </param>
        /// <param name="forceRemoving"> True, wenn der Grading-Point auf jeden Fall entfernt werden soll; False wenn der Benutzer gefragt werden soll. </param>
        /// <returns> True, wenn der Grading-Point tatsächlich entfernt wurde, andernfalls False. </returns>
        public bool Remove(ITableItemGradingPointViewModel gp, bool forceRemoving = false)
        {
            if (gp == null)
                return false;
            // Global points are never removed. This returns false just as it does for null input.
            if (gp.DataItem.FabricPieceKey.Equals(Key16.Empty))
                return false;
            return RemoveInternal(gp, forceRemoving);
        }

        /// <summary>
        /// Remove the specified grading points.
        /// </summary>
        /// <param name="gradingPointsToRemove">GradingPoints to remove.</param>
        public void Remove(IEnumerable<ITableItemGradingPointViewModel> gradingPointsToRemove)
        {
            var gpsToRemove = gradingPointsToRemove.ToList();

            // An empty input does nothing. Without this return, First() below would throw.
            if (!gpsToRemove.Any())
                return;

            // Every point in the list is taken to share the size of the first one. A point whose
            // TableItem or parent group is null at this step throws.
            var sizeItem = gpsToRemove.First().ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;

            var affectedTableItemGroups = new List<ITableItemGradingPointGroupingViewModel>();
            var affectedShapeElements = new List<IShapeElementViewModel>();

            foreach (var tableItemGradingPointViewModel in gpsToRemove)
            {
                // Store the grouping
                if (tableItemGradingPointViewModel.DataItem != null && tableItemGradingPointViewModel.IsGrouped)
                {
                    // Add grouping if all children are also selected
                    var parentGroup = tableItemGradingPointViewModel.GradingPointGroupingViewModel;
                    if (affectedTableItemGroups.Contains(parentGroup) == false && parentGroup != null)
                    {
                        var addGroup = true;
                        foreach (var gradingPoint in parentGroup.GradingPointCollection)
                        {
                            if (!gpsToRemove.Contains(gradingPoint))
                            {
                                addGroup = false;
                                break;
                            }
                        }
                        if (addGroup)
                            affectedTableItemGroups.Add(parentGroup);
                    }
                }

                // Store the shapelement
                var shapeElement = sizeItem.SingleShapeCollection.SelectMany(shape => shape.ShapeElementViewModelCollection).FirstOrDefault(item =>
                        {
                            var gradingPointsModel = item.TableItemShapeLineCollection;
                            return gradingPointsModel != null && gradingPointsModel.Any(line => line.TableItemGradingPointViewModel == tableItemGradingPointViewModel);
                        });
                if (shapeElement != null)
                {
                    // Add shapelement if no dependencies are available
                    if (shapeElement.TableItemShapeLineCollection.Any())
                    {
                        if (!affectedShapeElements.Contains(shapeElement))
                        {
                            var addShapeElement = true;
                            foreach (
                                var shapeLine in
                                    shapeElement.TableItemShapeLineCollection.Where(item => item.IsMainLine))
                            {
                                if (!gpsToRemove.Contains(shapeLine.TableItemGradingPointViewModel))
                                {
                                    addShapeElement = false;
                                    break;
                                }
                            }
                            if (addShapeElement)
                                affectedShapeElements.Add(shapeElement);
                        }
                    }
                }
            }
            // A snapshot copy is iterated here. Points that end lines of a shape being removed are
            // taken out of gpsToRemove, so they go away with the shape and are not removed a
            // second time below.
            foreach (var shapeElement in affectedShapeElements.ToList())
            {
                foreach (
                    var shapeLineViewModel in
                        shapeElement.TableItemShapeLineCollection.Where(item => item.IsMainLine))
                {
                    var gpModel = shapeLineViewModel.TableItemGradingPointViewModel;
                    if (gpsToRemove.Contains(gpModel))
                    {
                        gpsToRemove.Remove(gpModel);
                    }
                }

                shapeElement.SingleShapeViewModel.SingleShape.RemoveAdditionalShapeElement(shapeElement.ShapeElement);
            }

            // Groupings are only cleaned up after the shape elements have been removed, so that
            // their emptied groups are counted as unused.
            asi.GradingPointGroupingBusiness.UnGroupGradingPoints(affectedTableItemGroups);

            foreach (var gradingPointViewModel in gpsToRemove)
            {
                if (gradingPointViewModel != null)
                {
                    // Global points are always skipped, as in the single-item Remove. Forcing
                    // removal here means no confirmation dialog is shown for each point.
                    if (!gradingPointViewModel.DataItem.FabricPieceKey.Equals(Key16.Empty))
                        RemoveInternal(gradingPointViewModel, true); // Damit auch Linien ansätze entfernt werden
                }
            }
        }

        /// <summary>
        /// Holt die beiden Maße zu der als Parameter übergebenen Position im Grading-Mode
        /// mit vertikalem und horizontalem Maß.
        /// </summary>
        /// <param name="gradingPointViewModel">Der Grading-Point</param>
        /// <returns>Liste von <see cref="ITableItemDimensioningViewModel"/>-Objekten.</returns>
        public IList<ITableItemDimensioningViewModel> GetDimensionings(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            var retVal = new List<ITableItemDimensioningViewModel>();

            foreach (var dimensioningViewModel in gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
            {
                retVal.AddRange(dimensioningViewModel.ConcreteDimensioningCollection
                    .Where(concreteDimensioning => concreteDimensioning.StartGradingPointKey.Equals(gradingPointViewModel.Key) || concreteDimensioning.EndGradingPointKey.Equals(gradingPointViewModel.Key))
                    .Select(concreteDimensioning => dimensioningViewModel));
            }

            return retVal;
        }

        /// <summary>
        /// Get the <see cref="FixedDirectionType"/> for a grading point in the current size.
        /// </summary>
        public FixedDirectionType GetFixedDirectionInCurrentSize(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            // Null and global points are never restricted, and report None rather than Fixed.
            if (gradingPointViewModel == null)
                return FixedDirectionType.None;

            if(gradingPointViewModel.DataItem.FabricPieceKey.Equals(Key16.Empty))
                return FixedDirectionType.None;

            var sizeViewModel = gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var refPosInfo = gradingPointViewModel.GetRefPositionInfoBaseVm(sizeViewModel);

            // A point counts as fixed in a direction when it is the first reference point for that
            // direction in the current size.
            var horizontalFixed = refPosInfo.IsAbsolutePositionXFixedAllSizes;
            var verticalFixed = refPosInfo.IsAbsolutePositionYFixedAllSizes;

            if (horizontalFixed && verticalFixed)
                return FixedDirectionType.Fixed;
            if (!horizontalFixed && !verticalFixed)
                return FixedDirectionType.FreelyMoveable;
            // Fixed horizontally but not vertically gives YFixed; fixed vertically but not
            // horizontally gives XFixed. This mapping applies in both methods.
            if (!horizontalFixed)
                return FixedDirectionType.XFixed;
            return FixedDirectionType.YFixed;
        }

        /// <summary>
        /// Get the <see cref="FixedDirectionType"/> for a grading point in the current size.
        /// </summary>
        public FixedDirectionType GetFixedDirectionForRelativeMovingInsideGroupInCurrentSize(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            if (gradingPointViewModel == null)
                return FixedDirectionType.None;

            if (gradingPointViewModel.DataItem.FabricPieceKey.Equals(Key16.Empty))
                return FixedDirectionType.None;

            var sizeViewModel = gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var refPosInfo = gradingPointViewModel.GetRefPositionInfoBaseVm(sizeViewModel);

            // Here a relative position dependency inside the group, not being the first point, is
            // what fixes a direction.
            var horizontalFixed = refPosInfo.IsRelativeMovingInsideGroupFixedX;
            var verticalFixed = refPosInfo.IsRelativeMovingInsideGroupFixedY;

            if (horizontalFixed && verticalFixed)
                return FixedDirectionType.Fixed;
            if (!horizontalFixed && !verticalFixed)
                return FixedDirectionType.FreelyMoveable;
            if (!horizontalFixed)
                return FixedDirectionType.XFixed;
            return FixedDirectionType.YFixed;
        }

        /// <summary>
        /// Removes all grading position dependencies of an grading pint view model.
        /// </summary>
        /// <param name="gradingPointViewModel">the grading point</param>
        public void RemoveAllGradingPositionDependencies(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            if (gradingPointViewModel == null)
                return;
            if (gradingPointViewModel.DataItem.FabricPieceKey.Equals(Key16.Empty))
                return;
            // The dependent points are materialized before the loop, because each removal changes
            // GradingPointDependencyViewModels. Each removal skips its shape update.
            foreach (var otherGradingPoint in gradingPointViewModel.GradingPointDependenciesCollection.Where(
                gradingPointDependency => gradingPointDependency.Kind == GradingPointDependendyKind.Position).Select(
                    gradingPointDependency => gradingPointDependency.KindPositionGradingPointViewModel).ToList())
            {
                if (otherGradingPoint != null)
                    RemoveGradingPositionDependency(gradingPointViewModel, otherGradingPoint, false);
            }
        }

        /// <summary>
        /// Entfernt eine Positionsabhängigkeit zwischen zwei Grading-Points.
        /// </summary>
        /// <param name="sourceGp">Source-Grading-Point.</param>
        /// <param name="partnerGp">Partner-Grading-Point.</param>
        /// <param name="withUpdate">Größe mit updaten?</param>
        public void RemoveGradingPositionDependency(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel partnerGp, bool withUpdate = true)
        {
            // Only the partner is checked. A null sourceGp throws a NullReferenceException when
            // its dependencies are read.
            if (partnerGp == null)
                throw new ArgumentNullException("partnerGp");

            var gradingPointDependencyToRemove =
                sourceGp.GradingPointDependenciesCollection.FirstOrDefault(
                    gpd =>
                        gpd.Kind == GradingPointDependendyKind.Position &&
                        (gpd.KindMirrorGradingPointMirroredViewModel ?? gpd.KindPositionGradingPointViewModel) == partnerGp);

            var mirrorGradingPointDependencyToRemove =
                partnerGp.GradingPointDependenciesCollection.FirstOrDefault(
                    gpd =>
                        gpd.Kind == GradingPointDependendyKind.Position &&
                        (gpd.KindMirrorGradingPointMirroredViewModel ?? gpd.KindPositionGradingPointViewModel) == sourceGp);

            // The partner's copy is removed whether or not the source holds a matching dependency.
            // The shape update only runs when the source held one.
            if (mirrorGradingPointDependencyToRemove != null)
                partnerGp.RemoveDependency(mirrorGradingPointDependencyToRemove.GradingPointDependencyData);

            if (gradingPointDependencyToRemove != null)
            {
                sourceGp.RemoveDependency(gradingPointDependencyToRemove.GradingPointDependencyData);

                if (withUpdate)
                {
                    foreach (
                        var singleShapeViewModel in
                            sourceGp.FabricPieceViewModel.GetSingleShapeViewModels())
                    {
                        asi.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, false, true, false, null);
                    }
                }
            }
        }
    }
}
