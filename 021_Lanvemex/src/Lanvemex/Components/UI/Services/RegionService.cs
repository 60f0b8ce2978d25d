using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.Services {
   public partial class RegionService : IRegionService {
      public RegionService() {
      }
      /// <summary>
      /// Applies the technique and then stores it on the region, both in one undo transaction. The
      /// technique is never inverted here.
      /// </summary>
      public void ChangeKnittingTechnologyTo(IPatternData patternData, IDesignRegionData regionData, Data.PatternData.KnittingTechnology knittingTechnology) {
         using (new UndoRedoManager().OpenTransaction(TransactionId.StateData_ChangeKnittingTechnologyOfRegion)) {
            var technic = DependencyInjectionFactory.GetInstance<ITechnic1x1>();
            technic.SetPattern(patternData);
            technic.InvertTechnic = false;
            technic.ApplyKnittingTechnology(regionData, knittingTechnology, false);
            regionData.KnittingTechnology = knittingTechnology;
         }
      }
      /// <summary>
      /// Marks shape adaptation as done only for regions that use one of the given yarn carriers
      /// and whose technic state is not already YD/YG invalid.
      /// </summary>
      public void CheckColorParameterDependencies(IPatternData patternData, IEnumerable<Key16> keys) {
      }
      public void CheckYcDependencies(IPatternData patternData, IEnumerable<Key16> ycKeys) {
         if (patternData != null) {
            ycKeys.ForEach(a => ((ITableItemYc)patternData.TableOf(TableKind.Yc).ItemByKey(a)).RegionIds()
               .ForEach(regionId => {
                  var designRegion = patternData.DesignRegions().FirstOrDefault(b => b.DesignRegionId.Equals(regionId));
                  if (designRegion != null && designRegion.TechnicState != null && !designRegion.TechnicState.IsYdAndYgInvalid()) {
                     designRegion.TechnicState.ShapeAdaptationDone = true;
                  }
               }));
         }
      }
      /// <summary>
      /// Collects the carriers running on the left or right track of every used wide track, then
      /// checks those carriers' regions. The set drops carriers shared by several tracks.
      /// </summary>
      public void CheckYcTrackDependencies(IPatternData patternData, IEnumerable<Key16> keys) {
         if (patternData != null) {
            var ycTrackTable = (ITableYcTrack)patternData.TableOf(TableKind.YcTrack);
            var ycTable = (ITableYc)patternData.TableOf(TableKind.Yc);
            var ycKeys = new HashSet<Key16>();
            ycTrackTable.Where(a => a.IsUsed && a.Attributes == ItemYcTrackAttribute.Wide).ForEach(b => {
               var ycKeysOfTrack = ycTable.Where(a => a.KeyOfTrack == b.KeyOfLeftTrack
                  || a.KeyOfTrack == b.KeyOfRightTrack
                  ).Select(a => a.Key);
               if (ycKeysOfTrack.Any()) {
                  ycKeys.AddRange(ycKeysOfTrack);
               }
            });
            if (ycKeys.Any()) {
               CheckYcDependencies(patternData, ycKeys.ToList());
            }
         }
      }
      /// <summary>
      /// A region counts once, at the first row between its first and last HG row whose YDI selects
      /// one of the given keys. Regions with no technic state, or already YD/YG invalid, are
      /// skipped.
      /// </summary>
      public void CheckYdDependencies(IPatternData patternData, IEnumerable<Key16> ydiKeys) {
         if (patternData != null) {
            var inValidDesignRegions = new List<IDesignRegionData>();
            foreach (var designRegionData in patternData.DesignRegions()) {
               if (designRegionData.TechnicState != null) {
                  if (!designRegionData.TechnicState.IsYdAndYgInvalid()) {
                     var firstRow = patternData.RowOf(designRegionData.HgFirstRowDc);
                     var rowCount = patternData.RowOf(designRegionData.HgLastRowDc).RowDc - firstRow.RowDc + 1;
                     for (var i = 0; i < rowCount; i++) {
                        var ydi = ((ISimpleRowData)patternData.Row(firstRow.RowDc + i)).GetOrDefault<IControlDataYdi>(ControlDataKind.Ydi);
                        if (ydiKeys.Contains(ydi.KeyOfSelectedHF)) {
                           inValidDesignRegions.Add(designRegionData);
                           break;
                        }
                     }
                  }
               }
            }
            foreach (var designRegion in inValidDesignRegions.Where(a => a.TechnicState != null)) {
               designRegion.TechnicState.ShapeAdaptationDone = true;
            }
            // Receives only the regions found here, which may be an empty list.
            CheckKnittingTrackings(inValidDesignRegions);
         }
      }
      public void DuplicateRegion(IPatternData patternData, IDesignRegionData regionData) {
         using (new UndoRedoManager().OpenTransaction(TransactionId.StateData_DuplicateRegion)) {
            // The copy is found as the region whose AlternativRegionId is the source's id; without
            // one, nothing is copied.
            var newRegion = patternData.DesignRegions().FirstOrDefault(a => a.AlternativRegionId == regionData.DesignRegionId);
            if (newRegion != null) {
               var oldOffset = patternData.RowOf(regionData.HgFirstRowDc).RowDc;
               var floatingItems = regionData.FloatingFormItems().ToArray();
               for (var index = 0; index < floatingItems.Length; index++) {
                  var floatingItem = floatingItems[index];
                  // Items whose template has no knitting element are not copied.
                  var knittingElement = floatingItem.PatternElement.Template().TemplateElement();
                  if (knittingElement != null) {
                     var knittingElementViewModel = knittingElement.ViewModel();
                     var templateGuid = patternData.Shapes().FirstOrDefault(a => a.Key == floatingItem.ShapeKey);
                     // Keeps each item's offset from its region's first row. Example: source
                     // starts at row 10 and the item is at row 14, so in a copy starting at row 30
                     // it goes to row 34.
                     var row = patternData.RowOf(newRegion.HgFirstRowDc).RowDc + floatingItem.Row - oldOffset;
                     newRegion.AddFloatingFormItem(templateGuid.ShapeDataGuid().Key, knittingElementViewModel, floatingItem.Number, row);
                  }
               }
            }
         }
      }
      /// <summary>
      /// Switches between Standard and Technic1X1, the reverse of the region's current technique,
      /// with the duplicate flag set.
      /// </summary>
      public void DuplicateRegionAndChangeKnittingTechnology(IPatternData patternData, IDesignRegionData regionData) {
         if (!regionData.ReplaceStart.KnittingElementId.IsEmpty()) {
            var statusPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().CurrentPresenter as IKnittingElementsDataPresenter;
            if (statusPresenter != null && !regionData.ReplaceStart.KnittingElementId.IsEmpty()) {
               var regionModel = statusPresenter.KnittingElementsDataPresenter(regionData.ReplaceStart.KnittingElementId);
               // The dialog is shown only when the replace-start element has no region for the
               // target technique. Cancel stops before any transaction is opened.
               if (regionModel != null
                   && ((regionData.KnittingTechnology == KnittingTechnology.Standard && !regionModel.HasRegion(KnittingElementRegions.RegionId1x1L1Left))
                       || (regionData.KnittingTechnology == KnittingTechnology.Technic1X1 && !regionModel.HasRegion(KnittingElementRegions.RegionIdStandardLeft)))) {
                  var dlg = DependencyInjectionFactory.GetInstance<IReplaceStartDialog>();
                  var noReplace = dlg.NoReplaceStart;
                  dlg.SetFound(NoReplaceStartFound.BothFound);
                  if (dlg.ShowDialog() == System.Windows.MessageBoxResult.Cancel) {
                     dlg.Close();
                     return;
                  }
                  dlg.Close();
               }
            }
         }
         using (new UndoRedoManager().OpenTransaction(TransactionId.RegionDuplicateAndChangeKnittingTechnology)) {
            var technic = DependencyInjectionFactory.GetInstance<ITechnic1x1>();
            technic.SetPattern(patternData);
            technic.InvertTechnic = false;
            technic.ApplyKnittingTechnology(regionData, regionData.KnittingTechnology == KnittingTechnology.Standard ? KnittingTechnology.Technic1X1 : KnittingTechnology.Standard, true);
         }
      }
      public void MoveRegionAfter(IPatternData patternData, IRegionDataBase source, IRegionDataBase target) {
         using (new UndoRedoManager().OpenTransaction(TransactionId.RegionMoveAfter)) {
            patternData.DesignRegions().MoveRegionAfter(source, patternData.DesignRegions().RowOf(target));
         }
      }
      public bool RemoveRegion(IPatternData patternData, IDesignRegionData regionData) {
         var orderTable = patternData.TableOf<ITableOrder>(TableKind.Order);
         var orderItems = orderTable.Where(a => a.KeyOfRegion == regionData.Key).ToList();
         // Asks only when the region has order items or is referenced by another order. Answering
         // No cancels the removal but still returns true, the same value as a completed removal.
         if (orderItems.Any() || orderTable.Any(a => a.KeyOfReferencedRegion == regionData.Key)) {
            var samelyNamed = new List<ITableItemOrder>();
            foreach (var tableItemOrder in orderItems) {
               // For each order item, the first non-empty order with the same part name is
               // collected. Duplicates are skipped so each pattern name is listed once in the
               // message.
               var order = orderTable.FirstOrDefault(a => !a.IsEmpty() && a.PartName == tableItemOrder.PartName);
               if (!samelyNamed.Contains(order)) {
                  samelyNamed.Add(order);
               }
            }
            var regionDataToPatternReferences = orderTable.Where(a => a.KeyOfReferencedRegion == regionData.Key);
            foreach (var item in regionDataToPatternReferences) {
               if (!samelyNamed.Contains(item)) {
                  samelyNamed.Add(item);
               }
            }
            var boxMessageStandDelete = Core.Language.Translator.Translate("MessageWindow", "MessageUncommitedChangesInPattern").ToString();
            var regionOutput = Core.Language.Translator.Translate("LocalizationOutputWindow", "RegionInPattern").ToString();
            var question = Core.Language.Translator.Translate("LocalizationOutputWindow", "RegionInfoRemove").ToString();
            var content = regionOutput + Environment.NewLine;
            samelyNamed.ForEach(a => content = content + a.PatternName + Environment.NewLine);
            content = content + question;
            if (System.Windows.MessageBox.Show(content, boxMessageStandDelete, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No) {
               return true;
            }
         }
         // Previews are cleared before the transaction opens, so an undo of the removal does not
         // bring them back.
         var thumbnailWindow = DependencyInjectionFactory.GetInstance<IApplicationService>().ThumbnailWindow();
         thumbnailWindow.ClearPreview(regionData);
         if (regionData.TechnicState != null) {
            thumbnailWindow.ClearPreview(regionData.TechnicState);
         }
         using (new UndoRedoManager().OpenTransaction(TransactionId.StateData_RemoveRegion)) {
            // Runs inside the same transaction as the order and region removal, so undo restores
            // the reference tables together with the region.
            InvalidateTableRefReferencesTo(patternData, regionData);
            orderItems.ForEach(a => orderTable.Remove(a.Key));
            // References from other orders are kept but pointed at Key16.Empty, while the region's
            // own order items were removed on the line above.
            foreach (var reference in orderTable.Where(a => a.KeyOfReferencedRegion == regionData.Key)) {
               var writableReference = reference.AsWritable();
               writableReference.KeyOfReferencedRegion = Key16.Empty;
               orderTable.Update(writableReference);
            }
            var firstRow = patternData.RowOf(regionData.HgFirstRowDc);
            var lastRow = patternData.RowOf(regionData.HgLastRowDc);
            var jacKeys = new HashSet<Key16>();
            for (var dcRow = firstRow.RowDc; dcRow <= lastRow.RowDc; dcRow++) {
               ((ISimpleRowData)patternData.Row(dcRow)).GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.NeedleDataJacquardKey16).Keys.ForEach(a => jacKeys.Add(new Key16(a.Key)));
               // Removing the empty key after each row keeps it out of the set handed to
               // RemoveCompleteReferencesToKeysBut, so only real jacquard keys found in the
               // region's rows are treated as still in use.
               jacKeys.Remove(Key16.Empty);
            }

            // When the removed region holds the Sintral position, the position moves to the first
            // other region. If there is none, the id becomes Guid.Empty. A region that has a view
            // model is updated through it, otherwise the pattern data is set directly.
            if (patternData.SintralPositionRegionId() == regionData.DesignRegionId) {
               var alternativRegionId = patternData.DesignRegions().FirstOrDefault(pos => pos.DesignRegionId != patternData.SintralPositionRegionId())?.DesignRegionId ?? Guid.Empty;
               var alternativRegion = ViewModelProvider.Instance.PatternViewModel(patternData).DesignRegions.FirstOrDefault(a => a.DesignRegionData.DesignRegionId == alternativRegionId);
               if (alternativRegion != null) {
                  alternativRegion.SetSintralPosition(false);
               } else {
                  patternData.SetSintralPosition(alternativRegionId);
               }
            }
            var isRemoved = patternData.RemoveDesignRegion(regionData.DesignRegionId);
            var jacquardsTable = patternData.Parent().TableOf<ITableJacquard>(TableKind.Jacquards);
            // Runs after the region is removed and is given only the jacquard keys collected from
            // the region's rows before removal; the jacquard table sits on the pattern's parent,
            // not on the pattern itself.
            ViewModelProvider.Instance.JacquardTable(jacquardsTable, patternData).RemoveCompleteReferencesToKeysBut(jacKeys);

            DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().PutFlagAsUnused(patternData);
         }
         return true;
      }
      /// <summary>
      /// Clears the preview before the technic state is cleared, because the preview is looked up
      /// by the state object.
      /// </summary>
      public void RemoveTechnicState(IPatternData patternData, IDesignRegionData regionData) {
         var technicState = regionData.TechnicState;
         DependencyInjectionFactory.GetInstance<IApplicationService>().ThumbnailWindow().ClearPreview(technicState);
         regionData.ClearTechnicState();
         DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().PutFlagAsUnused(patternData);
      }

      /// <summary>
      /// Returns false, changing nothing, when the shape is already placed in the region, has no
      /// pattern presenter, cannot be converted, has a different knitting technique, reports error
      /// evidences or cannot be placed.
      /// </summary>
      public async Task<bool> AddSingleShapeToRegion(ISingleShape singleShape, IDesignRegionData designRegionData) {
         if (designRegionData.FloatingFormItems().Any(a => a.ShapeKey == singleShape.ShapeDataGuid().Key)) {
            return false;
         }
         var patternDataPresenter = singleShape.ShapeData()?.Presenter() as IPatternData;
         if (patternDataPresenter == null) {
            return false;
         }
         var patternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();
         var shapeToForm = DependencyInjectionFactory.GetInstance<IShapeToForm>();
         // The element is built for standard knitting exactly when the region's technique is
         // Standard.
         if (await shapeToForm.CreatePatternElement(singleShape, patternElement, patternDataPresenter, designRegionData.KnittingTechnology == KnittingTechnology.Standard, FormCreationWorkingMode.ChangingToArrayPatternElement)) {
            // The technique check comes only after creation, so a mismatch is rejected after the
            // conversion work has been done.
            if (designRegionData.KnittingTechnology != singleShape.ShapeDataGuid().HgKnittingTechnology) {
               return false;
            }
            // Error evidences are published before returning false, so the user sees why placement
            // failed.
            if (shapeToForm.Evidences().Any(a => a.IsError)) {
               foreach (var evidenceMessage in shapeToForm.Evidences().Where(a => a.IsError)) {
                  EventAggregator.Publish(new OutputWindowMessage(evidenceMessage), false, "ShapeToFormCreationOutputName");
               }
               return false;
            }
            var newRow = patternDataPresenter.RowOf(designRegionData.HgFirstRowDc).RowDc;
            var lastRow = patternDataPresenter.RowOf(designRegionData.HgLastRowDc).RowDc;
            // By default the element goes at the region's first row. A replace start that computes
            // a range moves it to that range's end row.
            var y = newRow;
            if (!designRegionData.ReplaceStart.KnittingElementId.IsEmpty()) {
               var replaceStartKey = designRegionData.ReplaceStart.KnittingElementId.Key;
               // When the replace start is given by id, the key of the matching knitting element
               // is used if one is found; otherwise the original key is kept.
               if (designRegionData.ReplaceStart.KnittingElementId.IsId()) {
                  var knittingElementHost = patternDataPresenter.KnittingElements().FirstOrDefault(a => a.KnittingElement.Data.Id == designRegionData.ReplaceStart.KnittingElementId.Id);
                  if (knittingElementHost != null) {
                     replaceStartKey = knittingElementHost.KnittingElement.Data.Key;
                  }
               }
               var replaceStart = DependencyInjectionFactory.GetInstance<IReplaceStart>();
               replaceStart.SetPattern(patternDataPresenter);
               var startRow = newRow;
               var endRow = lastRow;
               if (replaceStart.CalculateRpForNewFormItem(replaceStartKey, ref startRow, ref endRow)) {
                  y = endRow;
               }
            }
            var resizer = DependencyInjectionFactory.GetInstance<IResizeStateFromShape>();
            // Centres the form horizontally. Example: pattern width 200 and form width 50 give x =
            // 75.
            var xTmpReset = (patternDataPresenter.PatternWidth() - patternElement.FormWidth()) / 2;
            if (!designRegionData.ReplaceStart.KnittingElementId.IsEmpty()) {
               if (designRegionData.ReplaceStart.IsYdAndYgInvalid()) {
                  var isRefRow = designRegionData.KnittingTechnology == KnittingTechnology.Standard;
                  // With invalid YD/YG, room for rapport and repeat margins is reserved and the
                  // form is centred in what is left. Example (Standard): rapport 10 and repeat 5
                  // give maxY 30 and minY 20, so width 200 and form 50 give x = (200-30-20-50)/2 +
                  // 30 = 80.
                  var maxY = designRegionData.ReplaceStart.YPatternRapport * (isRefRow ? 3 : 2);
                  var minY = designRegionData.ReplaceStart.YRepeat * (isRefRow ? 4 : 3);
                  xTmpReset = (((patternDataPresenter.PatternWidth() - maxY - minY - patternElement.FormWidth()) / 2) + maxY);
               }
            }
            var xReset = xTmpReset;
            var customFormPoint = patternElement.CustomFormPoint().Position;
            // The position is shifted by the form's custom point. The placement check may move it
            // through the ref argument before the item is added.
            var btmRightPosition = new Position<int>(xReset + customFormPoint.X, y + customFormPoint.Y);

            if (!resizer.IsPatternElementPlaceable(patternDataPresenter, designRegionData, patternElement, ref btmRightPosition)) {
               return false;
            }
            var newFloatingFormItem = designRegionData.AddFloatingFormItem(singleShape.ShapeDataGuid().Key, patternElement, btmRightPosition.X, btmRightPosition.Y);
            singleShape.SetInPlace(false);

            // The resize check is skipped for regions whose technic state forces radial knitting.
            if (!designRegionData.TechnicState.ForceRadialKnitting()) {
               var doResize = DependencyInjectionFactory.GetInstance<ISintralFunctions>().CheckFormForResize(designRegionData);
            }

            patternDataPresenter.SetDirty();
            // On success every evidence, warnings included, is published to the output window.
            foreach (var evidenceMessage in shapeToForm.Evidences()) {
               EventAggregator.Publish(new OutputWindowMessage(evidenceMessage), false, "ShapeToFormCreationOutputName");
            }

            return true;
         }
         return false;
      }

      /// <summary>
      /// Removes references to the region from every reference table: cycle, take-down main and
      /// auxiliary, carriage speed, both stitch lengths, racking correction and YPI.
      /// </summary>
      private void InvalidateTableRefReferencesTo(IPatternData pattern, IDesignRegionData designRegionData) {
         var tableRefCycle = pattern.TableOfRef<ITableRefCycle>(TableKind.RefCycle);
         var tableRefCarriageSpeed = pattern.TableOfRef<ITableRefCarriageSpeed>(TableKind.RefCarriageSpeed);
         var tableRefTakeDownMain = pattern.TableOfRef<ITableRefTakeDownMain>(TableKind.RefTakeDownMain);
         var tableRefTakeDownAuxiliary = pattern.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.RefTakeDownAuxiliary);
         var tableRefStitchLength = pattern.TableOfRef<ITableRefStitchLength>(TableKind.RefStitchLength);
         var tableRefRackingCorrection = pattern.TableOfRef<ITableRefRackingCorrection>(TableKind.RefRackingCorrection);
         var tableRefStitchLengthSecond = pattern.TableOfRef<ITableRefStitchLengthSecond>(TableKind.RefStitchLengthSecond);
         var tableRefYpi = pattern.TableOfRef<ITableRefYpi>(TableKind.RefYpi);

         foreach (var item in tableRefCycle) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefTakeDownMain) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefTakeDownAuxiliary) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefCarriageSpeed) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefStitchLength) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefRackingCorrection) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefStitchLengthSecond) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
         foreach (var item in tableRefYpi) {
            item.RemoveReferencesToDesignRegionData(designRegionData);
         }
      }
   }
}
