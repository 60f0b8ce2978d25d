/*
 * Creates new fabric pieces from existing ones through the owning PatternBusiness: a plain
 * duplicate, two mirrored halves of a divided piece, or a piece taken into another shape data. For
 * a duplicate, CreateFabricPieceCopy adds a table row under a fresh key and copies each single
 * shape through the shape repository. That fills a map from every copied grading point's old key
 * to its new key. The map then drives copying groupings, the vertical reference point, mirror
 * links, dependencies and dimensionings. IgnoreMode is raised before copying and set to
 * Ignore.Binding before shape lines are updated.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using A;

namespace Lanvemex.Components.Business;

internal sealed partial class FabricPieceBusiness(PatternBusiness patternBusiness) : IFabricPieceBusiness
{
  // The owner under the names arx, _application and businessManager that the pieces call.
  private PatternBusiness arx => patternBusiness;
  private PatternBusiness _application => patternBusiness;
  private PatternBusiness businessManager => patternBusiness;
  private readonly IShapeLines shapeLines = DependencyInjectionFactory.GetInstance<IShapeLines>();

  /// <summary>
  /// Returns the copy, which stays in the source's own shape data and tables. The description is
  /// the source description, a separator and a resource string. If any row already starts with that
  /// text, the separator and the count of such rows are appended. For example, with two earlier
  /// copies, count 2 is appended.
  /// </summary>
  public ITableItemFabricPieceViewModel Duplicate(ITableItemFabricPieceViewModel sourceFabricPieceViewModel)
  {
    // Ignore.Model holds for all copying steps and is switched to Ignore.Binding only once the
    // data is complete, before shape lines are updated.
    patternBusiness.IgnoreMode = Ignore.Model;
    string description = string.Concat(sourceFabricPieceViewModel.Description, HUJ.J(178), (object) Lanvemex.Components.UI.Strings.ResourceManager.GetString(HUJ.J(72263)));
    // StartsWith also matches earlier numbered copies, so they add to the count that becomes the
    // suffix.
    List<ITableItemFabricPieceViewModel> list = sourceFabricPieceViewModel.TableFabricPieceViewModel.Items.Where(item => item.Description.StartsWith(description)).ToList();
    if (list.Any())
      description = string.Concat(description, HUJ.J(178), list.Count);
    // CreateFabricPieceCopy fills this map, and CopyDimensionings then reads it to find the new
    // grading points.
    Dictionary<Key16, Key16> oldNewKeyPairs = new Dictionary<Key16, Key16>();
    ITableItemFabricPieceViewModel newFabricPiece = CreateFabricPieceCopy(sourceFabricPieceViewModel, description, oldNewKeyPairs);
    CopyDimensionings(sourceFabricPieceViewModel, newFabricPiece, oldNewKeyPairs);
    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(newFabricPiece, (FabricPieceRelationDataChangeKind) CUJ.J(67460));
    // The copy was added to the same tables, so serializing the source's shape data also covers
    // the new piece.
    patternBusiness.SerializeData(sourceFabricPieceViewModel.ShapeDataViewModel);
    patternBusiness.IgnoreMode = Ignore.Binding;
    foreach (ISingleShapeViewModel shape in newFabricPiece.GetSingleShapeViewModels())
      patternBusiness.ShapesBusiness.UpdateShapeLine(shape, CUJ.J(67468) != 0, CUJ.J(67472) != 0, CUJ.J(67476) != 0, null);
    // The copy's points, the piece itself and its dimensionings end with an empty
    // ShapeTypeControlId; each is assigned only when not already empty.
    foreach (ITableItemGradingPointViewModel pointViewModel in newFabricPiece.GetGradingPoints())
    {
      if (pointViewModel.ShapeTypeControlId != Guid.Empty)
        pointViewModel.ShapeTypeControlId = Guid.Empty;
    }
    if (newFabricPiece.ShapeTypeControlId != Guid.Empty)
      newFabricPiece.ShapeTypeControlId = Guid.Empty;
    // The dimensioning table belongs to the shared grading data, so the key filter picks only the
    // new piece's rows.
    foreach (ITableItemRefDimensioning dimensioning in sourceFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableDimensioning.Where(item => item.FabricPieceKey.Equals(newFabricPiece.Key)))
      dimensioning.ShapeTypeControlId = Guid.Empty;
    return newFabricPiece;
  }

  /// <summary>
  /// Returns null without changing anything when the selected size's shape has too few lines whose
  /// grading point lies on the symmetry axis, or too few off it. Callers must handle that null.
  /// Otherwise it returns two pieces from CopyAndMirror, called with differing flags.
  /// </summary>
  public IList<ITableItemFabricPieceViewModel> DivideFabricPiece(
    ITableItemFabricPieceViewModel fabricPieceViewModelToDivide)
  {
    ISingleShapeViewModel singleShape = fabricPieceViewModelToDivide.GetSingleShapeViewModel(fabricPieceViewModelToDivide.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
    if (singleShape.TableShapeLineViewModel.Items.Count(line => line.TableItemGradingPointViewModel.IsOnSymmetryAxis) < CUJ.J(67480) || singleShape.TableShapeLineViewModel.Items.Count(line => !line.TableItemGradingPointViewModel.IsOnSymmetryAxis) < CUJ.J(67484))
      return null;
    // SelectionToBinding is in force while both halves are built; shape lines are updated
    // afterwards under Ignore.Binding.
    patternBusiness.IgnoreMode = Ignore.SelectionToBinding;
    List<ITableItemFabricPieceViewModel> list = new List<ITableItemFabricPieceViewModel>
    {
      CopyAndMirror(fabricPieceViewModelToDivide, CUJ.J(67492) != 0),
      CopyAndMirror(fabricPieceViewModelToDivide, CUJ.J(67496) != 0)
    };
    patternBusiness.IgnoreMode = Ignore.Binding;
    foreach (ITableItemFabricPieceViewModel fabricPiece in list)
    {
      foreach (ISingleShapeViewModel shape in fabricPiece.GetSingleShapeViewModels())
        patternBusiness.ShapesBusiness.UpdateShapeLine(shape, CUJ.J(67504) != 0, CUJ.J(67508) != 0, CUJ.J(67512) != 0, null);
    }
    return list;
  }

  /// <summary>
  /// A piece of another shape data (a template's variation, which the shape link logic takes over)
  /// created in the given shape data: the source's data under its key, and the source shape copied
  /// into each of its sizes by the shape repository.
  /// </summary>
  public ITableItemFabricPieceViewModel CreateFabricPiece(IShapeDataViewModel shapeDataViewModel, ITableItemFabricPieceViewModel sourceFabricPieceViewModel, Lanvemex.Components.Data.PatternData.Shape.ISingleShape sourceSingleShape)
  {
    ITableFabricPieceViewModel fabricPieceTable = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel;
    ITableItemRefFabricPiece referenceFabricPiece = fabricPieceTable.CreateItem();
    // CopyTo runs with true here, and no new key is assigned afterwards.
    sourceFabricPieceViewModel.DataItem.CopyTo(referenceFabricPiece, true);
    ITableItemFabricPieceViewModel newFabricPiece = fabricPieceTable.AddItem(referenceFabricPiece);
    // One map is shared by the copies made for every size of the target shape data.
    Dictionary<Key16, Key16> oldNewKeyPairs = new Dictionary<Key16, Key16>();
    foreach (IShapeSizeItemViewModel shapeSizeItemViewModel in shapeDataViewModel.Items)
      patternBusiness.ShapeRepository.Copy(shapeDataViewModel, shapeSizeItemViewModel, referenceFabricPiece, sourceSingleShape, oldNewKeyPairs);
    return newFabricPiece;
  }

  private ITableItemFabricPieceViewModel CreateFabricPieceCopy(ITableItemFabricPieceViewModel sourceFabricPieceViewModel, string descr, Dictionary<Key16, Key16> oldNewKeyPairs)
  {
    ITableFabricPieceViewModel fabricPieceTable = sourceFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel;
    ITableItemRefFabricPiece referenceFabricPiece = fabricPieceTable.CreateItem();
    // CopyTo also brings the source key, so the key is replaced next by the next free main key of
    // the table.
    sourceFabricPieceViewModel.DataItem.CopyTo(referenceFabricPiece, CUJ.J(67520) != 0);
    referenceFabricPiece.Key = sourceFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.DataTable.GetNextFreeMainKey();
    referenceFabricPiece.Description = descr;
    ITableItemFabricPieceViewModel newFabricPiece = fabricPieceTable.AddItem(referenceFabricPiece);
    Position<double> position = default;
    foreach (ISingleShapeViewModel singleShapeViewModel in sourceFabricPieceViewModel.GetSingleShapeViewModels())
    {
      // The repository may return null for a shape; only non-null copies get their origin moved.
      ISingleShapeViewModel copiedShape = patternBusiness.ShapeRepository.Copy(referenceFabricPiece, singleShapeViewModel, oldNewKeyPairs);
      if (copiedShape != null)
      {
        Point startPosition = copiedShape.OriginShapeMarkPointViewModel.AbsolutePositionInCm;
        // The origin mark point is shifted by fixed X and Y amounts in cm relative to its copied
        // position.
        position = new Position<double>(startPosition.X + CUJ.acqt(67524), startPosition.Y + CUJ.acqt(67532));
        copiedShape.OriginShapeMarkPointViewModel.AbsolutePositionInCm = new Point(position.X, position.Y);
      }
    }
    ITableGradingPointGroupingViewModel gradingPointGroupingTable = sourceFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel;
    // Only groupings that hold at least one copied point are reproduced. ToList takes a snapshot,
    // so adding groupings inside the loop doesn't alter the sequence being enumerated.
    foreach (ITableItemGradingPointGroupingViewModel pointGroupingViewModel in gradingPointGroupingTable.Items.Where(grouping => grouping.GradingPointCollection.Any(point => oldNewKeyPairs.ContainsKey(point.Key))).ToList())
    {
      ITableItemRefGradingPointGrouping newGradingPointGrouping = gradingPointGroupingTable.CreateItem();
      newGradingPointGrouping.Key = gradingPointGroupingTable.DataTable.GetNextFreeMainKey();
      List<Key16> key16List = new List<Key16>();
      // The new grouping keeps only points that were copied. For example, a grouping {A, B, C}
      // where only A and B were copied becomes {A', B'}.
      foreach (ITableItemGradingPointViewModel current in pointGroupingViewModel.GradingPointCollection)
      {
        if (oldNewKeyPairs.ContainsKey(current.Key))
          key16List.Add(oldNewKeyPairs[current.Key]);
      }
      newGradingPointGrouping.GradingPointKeys = key16List.ToArray();
      gradingPointGroupingTable.AddItem(newGradingPointGrouping);
    }
    // The reference point is remapped only when the source has one and that point was among the
    // copied points.
    if (sourceFabricPieceViewModel.VerticalReferenceGradingPointViewModel != null && oldNewKeyPairs.ContainsKey(sourceFabricPieceViewModel.VerticalReferenceGradingPointKey))
    {
      Key16 key = oldNewKeyPairs[sourceFabricPieceViewModel.VerticalReferenceGradingPointKey];
      referenceFabricPiece.VerticalReferenceGradingPointKey = key;
    }
    ITableGradingPointViewModel gradingPointTable = sourceFabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;
    // For each copied point with a mirroring dependency, its copy is mirrored to the copy of its
    // partner. The partner's key must also be in the map, or the indexer throws.
    foreach (Key16 oldKey in oldNewKeyPairs.Keys)
    {
      ITableItemGradingPointViewModel oldGradingPoint = gradingPointTable.Items.First(point => point.Key.Equals(oldKey));
      if (oldGradingPoint.HasMirroringDependency)
      {
        ITableItemGradingPointViewModel newGradingPoint = gradingPointTable.Items.First(point => point.Key.Equals(oldNewKeyPairs[oldKey]));
        ITableItemGradingPointViewModel mirroredGp = patternBusiness.GradingPointBusiness.GetMirroredGradingPoint(oldGradingPoint);
        ITableItemGradingPointViewModel newMirroredGp = gradingPointTable.Items.First(point => point.Key.Equals(oldNewKeyPairs[mirroredGp.Key]));
        patternBusiness.GradingPointBusiness.MirrorTo(newGradingPoint, newMirroredGp);
      }
    }
    // This runs after the mirror links above, so the duplicate check in
    // CopyGradingPointDependencies sees them.
    CopyGradingPointDependencies(sourceFabricPieceViewModel, oldNewKeyPairs, CUJ.J(67548) != 0);
    return newFabricPiece;
  }

  /// <summary>
  /// Rebuilds each old point's dependencies on its new counterpart, as given by the map. A pair is
  /// skipped when either key has no row in the grading point table. Mirror dependencies are handled
  /// first and the other kinds second.
  /// </summary>
  private void CopyGradingPointDependencies(ITableItemFabricPieceViewModel fabricPieceViewModel, Dictionary<Key16, Key16> oldNewKeyPairs, bool includingPointGroupings = true)
  {
    ITableGradingPointViewModel gradingPointTable = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;
    foreach (KeyValuePair<Key16, Key16> item in oldNewKeyPairs)
    {
      ITableItemGradingPointViewModel pointViewModel1 = gradingPointTable.Items.FirstOrDefault(point => point.Key.Equals(item.Key));
      ITableItemGradingPointViewModel pointViewModel2 = gradingPointTable.Items.FirstOrDefault(point => point.Key.Equals(item.Value));
      if (pointViewModel1 != null && pointViewModel2 != null)
      {
        foreach (IGradingPointDependencyViewModel dependencyViewModel in pointViewModel1.GradingPointDependenciesCollection.Where(dependency => dependency.Kind == GradingPointDependendyKind.Mirror))
        {
          // Mirrors on the vertical origin axis are not recreated here.
          if (!dependencyViewModel.IsMirroredOnVerticalOriginAxis)
          {
            Key16? gradingPointKey = dependencyViewModel.KindMirrorGradingPointMirrored;
            if (gradingPointKey.HasValue)
            {
              // The mirrored partner's key must be in the map, or the indexer throws. If no row
              // has the new key, the source's own partner is used instead.
              Key16 mirroredTargetGpKey = oldNewKeyPairs[gradingPointKey.Value];
              ITableItemGradingPointViewModel mirroredTargetGp = gradingPointTable.Items.FirstOrDefault(point => point.Key.Equals(mirroredTargetGpKey));
              if (mirroredTargetGp == null)
                mirroredTargetGp = dependencyViewModel.KindMirrorGradingPointMirroredViewModel;
              if (mirroredTargetGp != null)
              {
                ITableItemGradingPointViewModel gradingPointViewModel = null;
                gradingPointKey = dependencyViewModel.KindMirrorGradingPointAxis;
                // An empty axis key means a plain mirror. Otherwise the axis point's copy is
                // looked up when the axis point was copied. If none is found, the source's axis
                // point is used.
                if (gradingPointKey.HasValue && gradingPointKey.Value.Key != Key16.Empty.Key)
                {
                  Key16 axisGpKey = Key16.Empty;
                  if (oldNewKeyPairs.ContainsKey(gradingPointKey.Value))
                    axisGpKey = oldNewKeyPairs[gradingPointKey.Value];
                  gradingPointViewModel = gradingPointTable.Items.FirstOrDefault(point => point.Key.Equals(axisGpKey));
                  if (gradingPointViewModel == null)
                    gradingPointViewModel = dependencyViewModel.KindMirrorGradingPointAxisViewModel;
                }
                // A link to the same mirrored key may already exist from the MirrorTo pass in
                // CreateFabricPieceCopy, so it isn't created twice.
                if (!pointViewModel2.GradingPointDependenciesCollection.Any(dependency => dependency.KindMirrorGradingPointMirrored.Equals(mirroredTargetGpKey)))
                {
                  if (gradingPointViewModel == null)
                    patternBusiness.GradingPointBusiness.MirrorTo(pointViewModel2, mirroredTargetGp);
                  else
                    patternBusiness.GradingPointBusiness.MirrorGradingPointOnGradingPointAxis(pointViewModel2, mirroredTargetGp, gradingPointViewModel, CUJ.J(67552) != 0);
                }
              }
            }
          }
        }
        // Unlike mirrors, a position dependency is recreated only when its target point was
        // copied; there is no fallback to the source point.
        foreach (IGradingPointDependencyViewModel dependencyViewModel in pointViewModel1.GradingPointDependenciesCollection.Where(dependency => dependency.Kind != GradingPointDependendyKind.Mirror))
        {
          ITableItemGradingPointViewModel positionTargetGp = null;
          Key16? gradingPointKey = dependencyViewModel.KindPositionGradingPoint;
          if (gradingPointKey.HasValue && oldNewKeyPairs.ContainsKey(gradingPointKey.Value))
          {
            Key16 positionTargetGpKey = oldNewKeyPairs[gradingPointKey.Value];
            positionTargetGp = gradingPointTable.Items.FirstOrDefault(point => point.Key.Equals(positionTargetGpKey));
          }
          if (positionTargetGp != null)
          {
            // Both axes or no orientation uses one flag and a single axis uses another.
            // Orientation has one value, so at most one join is made per dependency.
            if (dependencyViewModel.Orientation == GradingPointDependencyOrientation.OnBothAxis || dependencyViewModel.Orientation == GradingPointDependencyOrientation.None)
              patternBusiness.GradingPointBusiness.JoinGradingPoints(positionTargetGp, pointViewModel2, CUJ.J(67560) != 0, includingPointGroupings);
            if (dependencyViewModel.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis || dependencyViewModel.Orientation == GradingPointDependencyOrientation.OnVerticalAxis)
              patternBusiness.GradingPointBusiness.JoinGradingPoints(positionTargetGp, pointViewModel2, CUJ.J(67572) != 0, includingPointGroupings);
          }
        }
      }
    }
  }
}
