using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary;
using Lanvemex.Vision;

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
            if (sourceGradingPoint.TableItem == null)
                yield break;

            // Get all Grading-Points to which 'sourceGradingPoint' has no dependency and which are not the 'sourceGradingPoint'.
            var tableItemParentGroup = sourceGradingPoint.TableItem.TableItemParentGroup;
            if (tableItemParentGroup == null)
                yield break;

            // The candidate points are all taken from the size that holds the source point's
            // group.
            var shapeSize = tableItemParentGroup.ParentChildEditViewModel;

            var gradingPointModel = sourceGradingPoint.TableItem.TableItemCast<GradingPoint>();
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
                    var gradingPointsModels = shapeElement.TableItem.TableItemCast<GradingPointsModel>();

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.TableItem;
                })
                    .SelectMany(shapeElement => shapeElement.ShapeElementTableItem.TableItemCast<GradingPointsModel>().ChildViewModels)
                    .Where(gradingPoint =>
                    {
                        if (gradingPoint.TableItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint.TableItem.TableItemCast<GradingPoint>();
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.TableItem == sourceGradingPoint.TableItem)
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
            if (sourceGradingPoint.TableItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.TableItem.TableItemParentGroup;
            if (tableItemParentGroup == null)
                yield break;

            var shapeSize = tableItemParentGroup.ParentChildEditViewModel;

            // This is the same search as for normal dimensioning, except that only control points
            // qualify and the source's adjustability is not checked. The result is materialized
            // first, so the filter runs once for each call.
            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItem.TableItemCast<GradingPointsModel>();

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.TableItem;
                })
                    .SelectMany(shapeElement => shapeElement.ShapeElementTableItem.TableItemCast<GradingPointsModel>().ChildViewModels)
                    .Where(gradingPoint =>
                        {
                            if (!HelperMethods.IsControlGradingPoint(gradingPoint.TableItem))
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
            if (sourceGradingPoint.TableItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.TableItem.TableItemParentGroup;
            if (tableItemParentGroup == null)
                yield break;

            // Unlike the dimensioning queries, a missing size is logged here before the empty
            // result is returned.
            if (tableItemParentGroup.ParentChildEditViewModel == null)
            {
                Log.Information("Can't get possible grading-points because sizeitem is NULL.");
                yield break;
            }

            var shapeSize = tableItemParentGroup.ParentChildEditViewModel;

            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItem.TableItemCast<GradingPointsModel>();

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.TableItem;
                })
                    .SelectMany(shapeElement => shapeElement.ShapeElementTableItem.TableItemCast<GradingPointsModel>().ChildViewModels)
                .Where(gradingPoint =>
                    {
                        if (gradingPoint.TableItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint.TableItem.TableItemCast<GradingPoint>();
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.TableItem == sourceGradingPoint.TableItem)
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
            if (sourceGradingPoint.TableItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.TableItem.TableItemParentGroup;
            if (tableItemParentGroup == null)
                yield break;

            if (tableItemParentGroup.ParentChildEditViewModel == null)
            {
                Log.Information("Can't get possible grading-points because sizeitem is NULL.");
                yield break;
            }

            var shapeSize = tableItemParentGroup.ParentChildEditViewModel;

            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItem.TableItemCast<GradingPointsModel>();

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.TableItem;
                })
                    .SelectMany(shapeElement => shapeElement.ShapeElementTableItem.TableItemCast<GradingPointsModel>().ChildViewModels)
                .Where(gradingPoint =>
                    {
                        if (gradingPoint.TableItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint.TableItem.TableItemCast<GradingPoint>();
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.TableItem == sourceGradingPoint.TableItem)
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
                                if (axisGradingPoint.TableItem.GetPosition(true) != gradingPoint.TableItem.GetPosition(true))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // Nur den der 'Y' eintspricht kommt als Ziel in Frage
                                if (axisGradingPoint.TableItem.GetPosition(false) != gradingPoint.TableItem.GetPosition(false))
                                {
                                    return false;
                                }
                            }
                            
                            // Den Achsen Punkt gibt es immer doppelt (einmal in X-, einmal in Y - Richtung), 
                            // da die aber Explizit 0,0 sind, wird er als gleich erkannt.
                            if (axisGradingPoint.TableItem.Equals(gradingPoint.TableItem))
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
            if (sourceGradingPoint.TableItem == null)
                yield break;

            var tableItemParentGroup = sourceGradingPoint.TableItem.TableItemParentGroup;
            if (tableItemParentGroup == null)
                yield break;

            if (tableItemParentGroup.ParentChildEditViewModel == null)
            {
                Log.Information("Can't get possible grading-points because sizeitem is NULL.");
                yield break;
            }

            var shapeSize = tableItemParentGroup.ParentChildEditViewModel;

            var possbileGradingPoints =
                HelperMethods.GetListOfElements<IShapeElementViewModel>(shapeSize, delegate(IShapeElementViewModel shapeElement)
                {
                    var gradingPointsModels = shapeElement.TableItem.TableItemCast<GradingPointsModel>();

                    return gradingPointsModels != null && shapeElement != sourceGradingPoint.TableItem;
                })
                    .SelectMany(shapeElement => shapeElement.ShapeElementTableItem.TableItemCast<GradingPointsModel>().ChildViewModels)
                    .Where(gradingPoint =>
                    {
                        if (gradingPoint.TableItem == null)
                            return false;

                        var otherGradingPointModel = gradingPoint.TableItem.TableItemCast<GradingPoint>();
                        if (otherGradingPointModel == null)
                            return false;

                        if (!HelperMethods.GetIsAdjustable(otherGradingPointModel))
                            return false;

                        if (gradingPoint.TableItem == sourceGradingPoint.TableItem)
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
            var otherMirrorings = (from gradingPointDependency in gradingPointViewModel.GradingPointDependencyViewModels.ToList()
                where gradingPointDependency.DependencyType == eGradingPointDependencyType.Mirroring
                select (gradingPointDependency.SourceGradingPoint != gradingPointViewModel) ? gradingPointDependency.SourceGradingPoint : gradingPointDependency.ClientGradingPoint).ToList();

            foreach (var otherMirroring in otherMirrorings)
            {
                RemoveGradingPointMirroring(otherMirroring, gradingPointViewModel, false);
            }
        }

        /// <summary>
        /// Löst eine Spiegelabhängigkeit zwischen zwei <see cref="GradingPointDependency">Grading-Points</see> auf.
        /// Dabei muss mindestens einer der beiden Grading-Points eine Spiegelabhängigkeit zum anderen enthalten.
        /// </summary>
        /// <param name="sourceGp">Der Source-Grading-Point (entspricht nicht unbedingt <see cref="ITableItemGradingPointViewModel.GradingPointDependencyViewModels">SourceGradingPoint</see> der Abhängigkeit).</param>
        /// <param name="mirrorGp">Der Spiegel-Grading-Point (entspricht nicht unbedingt <see cref="ITableItemGradingPointViewModel.GradingPointDependencyViewModels">ClientGradingPoint</see> der Abhängigkeit).</param>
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
                sourceGp.GradingPointDependencyViewModels.FirstOrDefault(gpd => gpd.DependencyType == eGradingPointDependencyType.Mirroring && gpd.OtherGradingPoint(sourceGp) == mirrorGp);

            if (gradingPointDependencyToRemove != null)
            {
                var clientGradingPointSlaveType = gradingPointDependencyToRemove.SlaveGradingPoint;

                // Seitenabhängige Spiegelpunkte müssen auch mit entfernt werden (für den Fall, dass es sich beim Spiegelpartner um einen Spiegelpunkt handelt)
                if (clientGradingPointSlaveType != null)
                {
                    var sideReferenceAbhängigky = clientGradingPointSlaveType.GradingPointDependencyViewModels
                        .Where(gradingPointDependency =>
                                    gradingPointDependency.DependencyType == eGradingPointDependencyType.SideReference
                                    && gradingPointDependency.MasterShapeElementViewModel == gradingPointDependencyToRemove.SlaveShapeElementViewModel)
                        .ToList();

                    foreach (var relatedGradingPoint in sideReferenceAbhängigky)
                    {
                        clientGradingPointSlaveType.TableItem.RemoveGradingPointDependency(relatedGradingPoint.GradingPointDependency);
                    }
                }

                // Spiegelpartner entfernen
                sourceGp.TableItem.RemoveGradingPointDependency(gradingPointDependencyToRemove.GradingPointDependency);
            }

            // This is the reverse lookup. The dependency may be stored on the partner with the
            // roles swapped, so the partner's list is searched using mirrorGp as the reference
            // point.
            var mirrorGradingPointDependencyToRemove =
                mirrorGp.GradingPointDependencyViewModels.Where(gpd => gpd.DependencyType == eGradingPointDependencyType.Mirroring && gpd.OtherGradingPoint(mirrorGp) == sourceGp)
                    .ToList();

            foreach (var gpDependencyToRemove in mirrorGradingPointDependencyToRemove)
            {
                // Spiegelpartner entfernen
                mirrorGp.TableItem.RemoveGradingPointDependency(gpDependencyToRemove.GradingPointDependency);
            }

            // When withUpdate is false, no shape is recalculated here. The batch callers pass
            // false for every removal, and an update is then up to the caller.
            if (withUpdate)
            {
                // Only the shapes that belong to mirrorGp are updated, not those of sourceGp.
                foreach (var singleShapeViewModel in mirrorGp.GetCorrespopndingShapeElementViewModels().SelectMany(svm => svm.GetSelfAndLogicalChildren<ISingleShapeViewModel>(false, true)))
                {
                    ShapeElementUpdateHandler.Instance(asi).Update(singleShapeViewModel);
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
            if (gp.TableItem.IsGlobal())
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
            var sizeItem = gpsToRemove.First().TableItem.TableItemParentGroup.ParentChildEditViewModel;

            var affectedTableItemGroups = new List<ITableItemGradingPointGroupingViewModel>();
            var affectedShapeElements = new List<IShapeElementViewModel>();

            foreach (var tableItemGradingPointViewModel in gpsToRemove)
            {
                // Store the grouping
                if (tableItemGradingPointViewModel.TableItem != null && tableItemGradingPointViewModel.TableItem.CanShowDependencies())
                {
                    // Add grouping if all children are also selected
                    var parentGroup = tableItemGradingPointViewModel.TableItem.TableItemParentGroup;
                    if (affectedTableItemGroups.Contains(parentGroup) == false && parentGroup != null)
                    {
                        var addGroup = true;
                        foreach (var gradingPoint in parentGroup.ChildViewModels)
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
                var shapeElement = sizeItem.ShapeElements.FirstOrDefault(item =>
                        {
                            var gradingPointsModel = item.TableItem.TableItemCast<GradingPointsModel>();
                            return gradingPointsModel != null && gradingPointsModel.ChildViewModels.Contains(tableItemGradingPointViewModel);
                        });
                if (shapeElement != null)
                {
                    // Add shapelement if no dependencies are available
                    if (shapeElement.TableItemCast<GradingPointsModel>().TableItemParentGroup.CanShowDependencies())
                    {
                        if (!affectedShapeElements.Contains(shapeElement))
                        {
                            var addShapeElement = true;
                            foreach (
                                var shapeLine in
                                    shapeElement.ChildViewModels.OfType<ITableItemShapeLineViewModel>().Where(
                                        item => !item.IsImplicitAll))
                            {
                                if (!gpsToRemove.Contains(shapeLine.TableItem.TableItemCast<Shapeline>().ShapelineEndPoint))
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
                        shapeElement.ChildViewModels.OfType<ITableItemShapeLineViewModel>().Where(item => !item.IsImplicitAll))
                {
                    var gpModel = shapeLineViewModel.TableItem.TableItemCast<Shapeline>().ShapelineEndPoint;
                    if (gpsToRemove.Contains(gpModel))
                    {
                        gpsToRemove.Remove(gpModel);
                    }
                }

                asi.ShapeElementHandler.RemoveShapeElement(shapeElement);
            }

            // Groupings are only cleaned up after the shape elements have been removed, so that
            // their emptied groups are counted as unused.
            asi.GroupingHandler.RemoveUnusedGroupings(affectedTableItemGroups);

            foreach (var gradingPointViewModel in gpsToRemove)
            {
                if (gradingPointViewModel != null)
                {
                    // Global points are always skipped, as in the single-item Remove. Forcing
                    // removal here means no confirmation dialog is shown for each point.
                    if (!gradingPointViewModel.TableItem.IsGlobal())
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

            foreach (var dimensioningViewModel in gradingPointViewModel.TableItem.TableItemParentGroup.ParentChildEditViewModel.DimensioningGroup.DimensioningViewModels)
            {
                retVal.AddRange(dimensioningViewModel.ChildViewModels
                    .Where(concreteDimensioning => concreteDimensioning.ReferenceGradingPoints.Contains(gradingPointViewModel))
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

            if(gradingPointViewModel.TableItem.IsGlobal())
                return FixedDirectionType.None;

            var sizeViewModel = gradingPointViewModel.TableItem.TableItemParentGroup.ParentChildEditViewModel;
            var refPosInfo = gradingPointViewModel.GetRefPositionInfoForSize(sizeViewModel);

            // A point counts as fixed in a direction when it is the first reference point for that
            // direction in the current size.
            var horizontalFixed = refPosInfo.IsHorizontalFirstGradingPoint;
            var verticalFixed = refPosInfo.IsVerticalFirstGradingPoint;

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

            if (gradingPointViewModel.TableItem.IsGlobal())
                return FixedDirectionType.None;

            var sizeViewModel = gradingPointViewModel.TableItem.TableItemParentGroup.ParentChildEditViewModel;
            var refPosInfo = gradingPointViewModel.GetRefPositionInfoForSize(sizeViewModel);

            // Here a relative position dependency inside the group, not being the first point, is
            // what fixes a direction.
            var horizontalFixed = refPosInfo.HasHorizontalGradingPointRelativePositionDependency;
            var verticalFixed = refPosInfo.HasVerticalGradingPointRelativePositionDependency;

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
            if (gradingPointViewModel.TableItem.IsGlobal())
                return;
            // The dependent points are materialized before the loop, because each removal changes
            // GradingPointDependencyViewModels. Each removal skips its shape update.
            foreach (var otherGradingPoint in gradingPointViewModel.GradingPointDependencyViewModels.Where(
                gradingPointDependency => gradingPointDependency.DependencyType == eGradingPointDependencyType.PositionDependency).Select(
                    gradingPointDependency => gradingPointDependency.GetDependentGradingPoint(gradingPointViewModel)).ToList())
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
                sourceGp.GradingPointDependencyViewModels.FirstOrDefault(
                    gpd =>
                        gpd.DependencyType == eGradingPointDependencyType.PositionDependency &&
                        gpd.OtherGradingPoint(sourceGp) == partnerGp);

            var mirrorGradingPointDependencyToRemove =
                partnerGp.GradingPointDependencyViewModels.FirstOrDefault(
                    gpd =>
                        gpd.DependencyType == eGradingPointDependencyType.PositionDependency &&
                        gpd.OtherGradingPoint(partnerGp) == sourceGp);

            // The partner's copy is removed whether or not the source holds a matching dependency.
            // The shape update only runs when the source held one.
            if (mirrorGradingPointDependencyToRemove != null)
                partnerGp.RemoveGradingPointDependency(mirrorGradingPointDependencyToRemove.GradingPointDependency);

            if (gradingPointDependencyToRemove != null)
            {
                sourceGp.RemoveGradingPointDependency(gradingPointDependencyToRemove.GradingPointDependency);

                if (withUpdate)
                {
                    foreach (
                        var singleShapeViewModel in
                            sourceGp.GetCorrespopndingShapeElementViewModels()
                                .SelectMany(svm => svm.GetSelfAndLogicalChildren<ISingleShapeViewModel>(false, true)))
                    {
                        ShapeElementUpdateHandler.Instance(asi).Update(singleShapeViewModel);
                    }
                }
            }
        }
    }
}
