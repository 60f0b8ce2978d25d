/*
 * Region-level edits on a knitting pattern: switching a region's knitting technology, copying
 * floating shapes into a linked region, reordering and removing regions and technic states,
 * placing a single shape as a floating form, and flagging regions affected by changed Yc or Yd
 * keys. The class keeps no state. Each call fetches its collaborators from
 * DependencyInjectionFactory and works on the IPatternData it is given. A region's rows are found
 * from its start and end row UIDs through FindIndexOfRow and form the inclusive range between
 * them. Several operations wrap their changes in a TransactionUnit, opened only after any user
 * dialog, so a cancelled dialog leaves nothing recorded.
 */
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
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Services {
   public partial class RegionService : IRegionService {
      public RegionService() {
      }
      /// <summary>
      /// Uses an ITechnic1x1 bound to the pattern, not inverted, with the final argument false
      /// (DuplicateRegionAndChangeKnittingTechnology passes true). Both steps run in one
      /// transaction.
      /// </summary>
      public void ChangeKnittingTechnologyTo(IPatternData patternData, IDesignRegionData regionData, Data.PatternData.KnittingTechnology knittingTechnology) {
         using (new TransactionUnit(TransactionId.StateData_ChangeKnittingTechnologyOfRegion)) {
            var technic = DependencyInjectionFactory.GetInstance<ITechnic1x1>();
            technic.SetPattern(patternData);
            technic.InvertTechnic = false;
            technic.ApplyKnittingTechnology(regionData, knittingTechnology, false);
            // The region's KnittingTechnology is assigned only after ApplyKnittingTechnology, so
            // that call still sees the region's previous technology.
            regionData.KnittingTechnology = knittingTechnology;
         }
      }
      public void CheckColorParameterDependencies(IPatternData patternData, IEnumerable<Key16> keys) {
      }
      /// <summary>
      /// For each key, reads the Yc table item and the region ids it reports as using it. Each id
      /// that matches a design region with a technic state whose Yd/Yg is not invalid gets
      /// ShapeAdaptationDone set. Ids with no matching region are skipped, and a null pattern does
      /// nothing.
      /// </summary>
      public void CheckYcDependencies(IPatternData patternData, IEnumerable<Key16> ycKeys) {
         if (patternData != null) {
            ycKeys.ForEach(a => ((ITableItemYc)patternData.Tables.TableOf<ITable>(TableKind.Yc)[a]).GetUsedRegionIds()
               .ForEach(regionId => {
                  var designRegion = patternData.DesignStateData.Regions.FirstOrDefault(b => b.Id.Equals(regionId));
                  if (designRegion != null && designRegion.TechnicState != null && !designRegion.TechnicState.IsYdAndYgInvalid()) {
                     designRegion.TechnicState.ShapeAdaptationDone = true;
                  }
               }));
         }
      }
      /// <summary>
      /// Gathers the keys of Yc items whose KeyOfTrack equals the left or right track key of any
      /// used track entry with the Wide attribute. The keys are then handed to CheckYcDependencies.
      /// </summary>
      public void CheckYcTrackDependencies(IPatternData patternData, IEnumerable<Key16> keys) {
         if (patternData != null) {
            var ycTrackTable = patternData.Tables.TableOf<ITableYcTrack>(TableKind.YcTrack);
            var ycTable = patternData.Tables.TableOf<ITableYc>(TableKind.Yc);
            // A set, so a Yc key reached through two wide tracks that share a side track is passed
            // on only once.
            var ycKeys = new HashSet<Key16>();
            ycTrackTable.Where(a => a.IsUsed && a.Attributes == ItemYcTrackAttribute.Wide).ForEach(b => {
               var ycKeysOfTrack = ycTable.Where(a => a.KeyOfTrack == b.KeyOfLeftTrack
                  || a.KeyOfTrack == b.KeyOfRightTrack
                  ).Select(a => a.Key);
               if (ycKeysOfTrack.Any()) {
                  ycKeys.UnionWith(ycKeysOfTrack);
               }
            });
            // CheckYcDependencies is skipped entirely when no wide track matched any Yc item.
            if (ycKeys.Any()) {
               CheckYcDependencies(patternData, ycKeys.ToList());
            }
         }
      }
      /// <summary>
      /// Collects each region with a technic state whose Yd/Yg is not invalid and that has at least
      /// one row whose Ydi key is in ydiKeys. Those regions are marked ShapeAdaptationDone, and the
      /// list, which may be empty, is passed to CheckKnittingTrackings.
      /// </summary>
      public void CheckYdDependencies(IPatternData patternData, IEnumerable<Key16> ydiKeys) {
         if (patternData != null) {
            var inValidDesignRegions = new List<IDesignRegionData>();
            foreach (var designRegionData in patternData.DesignStateData.Regions) {
               if (designRegionData.TechnicState != null) {
                  if (!designRegionData.TechnicState.IsYdAndYgInvalid()) {
                     var firstRow = patternData.DesignStateData.GetRowByUid(designRegionData.AssociatedStartRowId);
                     // Inclusive row count. For example, a start row at index 10 and an end row at
                     // index 14 give 14 - 10 + 1 = 5 rows, indices 10 to 14.
                     var rowCount = patternData.DesignStateData.FindIndexOfRow(patternData.DesignStateData.GetRowByUid(designRegionData.AssociatedEndRowId)) - patternData.DesignStateData.FindIndexOfRow(firstRow) + 1;
                     for (var i = 0; i < rowCount; i++) {
                        var ydi = patternData.DesignStateData.GetRowByIndex(patternData.DesignStateData.FindIndexOfRow(firstRow) + i).GetOrDefault<IControlDataYdi>(ControlDataKind.Ydi);
                        if (ydiKeys.Contains(ydi.Key)) {
                           inValidDesignRegions.Add(designRegionData);
                           // Stops at the first matching row, so a region is added at most once
                           // however many of its rows match.
                           break;
                        }
                     }
                  }
               }
            }
            foreach (var designRegion in inValidDesignRegions.Where(a => a.TechnicState != null)) {
               designRegion.TechnicState.ShapeAdaptationDone = true;
            }
            CheckKnittingTrackings(inValidDesignRegions);
         }
      }
      /// <summary>
      /// Finds the region whose AlternativRegionId is the source region's Id and copies into it
      /// every floating item that has a Form. The column anchor is kept, and the row is shifted by
      /// the difference between the two regions' start rows. Without such a region nothing is
      /// changed.
      /// </summary>
      public void DuplicateRegion(IPatternData patternData, IDesignRegionData regionData) {
         using (new TransactionUnit(TransactionId.StateData_DuplicateRegion)) {
            var newRegion = patternData.DesignStateData.Regions.FirstOrDefault(a => a.AlternativRegionId == regionData.Id);
            if (newRegion != null) {
               var oldOffset = patternData.DesignStateData.FindIndexOfRow(patternData.DesignStateData.GetRowByUid(regionData.AssociatedStartRowId));
               // Iterates over an array copy of the items, so adding shapes inside the loop does
               // not touch the sequence being enumerated.
               var floatingItems = regionData.FloatingShapeItems.ToArray();
               for (var index = 0; index < floatingItems.Length; index++) {
                  var floatingItem = floatingItems[index];
                  var knittingElement = floatingItem.Form;
                  if (knittingElement != null) {
                     var knittingElementViewModel = knittingElement;
                     var templateGuid = patternData.Shapes.GetSingleShapesOfAllGroups().FirstOrDefault(a => a.MetaData.Key == floatingItem.SingleShapeKey);
                     // Keeps the item's distance from its region's start. For example, a source
                     // starting at row 20 with an item anchored at 25, and a new region starting
                     // at 60, give 60 + 25 - 20 = 65.
                     var row = patternData.DesignStateData.FindIndexOfRow(patternData.DesignStateData.GetRowByUid(newRegion.AssociatedStartRowId)) + floatingItem.RowIndexOfAnchor - oldOffset;
                     newRegion.AddFloatingShape(templateGuid.MetaData.Key, knittingElementViewModel, floatingItem.ColumnIndexOfAnchor, row);
                  }
               }
            }
         }
      }
      /// <summary>
      /// Toggles the region's technology and passes true as the final argument. If the region has a
      /// start element, the top-level presenter is a knitting-elements presenter, and the element's
      /// host lacks the region needed by the target technology, the user is asked first. Cancel
      /// returns before any transaction is opened.
      /// </summary>
      public void DuplicateRegionAndChangeKnittingTechnology(IPatternData patternData, IDesignRegionData regionData) {
         if (!regionData.StartDataRef.StartElementKeyOrId.IsEmpty) {
            var statusPresenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IKnittingElementsDataPresenter;
            if (statusPresenter != null && !regionData.StartDataRef.StartElementKeyOrId.IsEmpty) {
               var regionModel = statusPresenter.GetKnittingElementHost(regionData.StartDataRef.StartElementKeyOrId);
               // Going from AllNeedles to OneXOne needs RegionId1x1L1Left on the host. Going from
               // OneXOne to AllNeedles needs RegionIdStandardLeft.
               if (regionModel != null
                   && ((regionData.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles && !regionModel.IsRegionAvailable(KnittingElementRegions.RegionId1x1L1Left))
                       || (regionData.KnittingTechnology == Data.PatternData.KnittingTechnology.OneXOne && !regionModel.IsRegionAvailable(KnittingElementRegions.RegionIdStandardLeft)))) {
                  var dlg = DependencyInjectionFactory.GetInstance<IReplaceStartDialog>();
                  var noReplace = dlg.NoReplaceStart;
                  // The dialog is told BothFound before it is shown modally. It is closed on both
                  // the Cancel and the continue path.
                  dlg.SetFound(NoReplaceStartFound.BothFound);
                  dlg.DoModal();
                  if (dlg.ExitState == DialogExitState.Cancel) {
                     dlg.Close();
                     return;
                  }
                  dlg.Close();
               }
            }
         }
         using (new TransactionUnit(TransactionId.RegionDuplicateAndChangeKnittingTechnology)) {
            var technic = DependencyInjectionFactory.GetInstance<ITechnic1x1>();
            technic.SetPattern(patternData);
            technic.InvertTechnic = false;
            // AllNeedles becomes OneXOne, and any other technology becomes AllNeedles. This method
            // does not assign regionData.KnittingTechnology itself.
            technic.ApplyKnittingTechnology(regionData, regionData.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles ? Data.PatternData.KnittingTechnology.OneXOne : Data.PatternData.KnittingTechnology.AllNeedles, true);
         }
      }
      public void MoveRegionAfter(IPatternData patternData, IRegionDataBase source, IRegionDataBase target) {
         using (new TransactionUnit(TransactionId.RegionMoveAfter)) {
            // The destination index is one past the target's current index. For example, a target
            // at index 2 sends the source to index 3.
            patternData.DesignStateData.MoveRegion(source, patternData.DesignStateData.IndexOfRegion(target) + 1);
         }
      }
      /// <summary>
      /// If any order entry names this region as its RegionKey or MasterSetupRegionKey, the user
      /// confirms with a Yes/No box listing those entries; No returns before anything is changed.
      /// After confirmation, the previews are cleared and one transaction removes the region
      /// together with the data that refers to it.
      /// </summary>
      public bool RemoveRegion(IPatternData patternData, IDesignRegionData regionData) {
         var orderTable = patternData.Tables.TableOf<ITableOrder>(TableKind.Order);
         var orderItems = orderTable.Where(a => a.RegionKey == regionData.Key).ToList();
         if (orderItems.Any() || orderTable.Any(a => a.MasterSetupRegionKey == regionData.Key)) {
            var samelyNamed = new List<ITableItemOrder>();
            foreach (var tableItemOrder in orderItems) {
               // For each order item of this region, takes the first order with the same non-empty
               // name. Because of the Contains check, a name shared by several items is listed
               // once.
               var order = orderTable.FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name == tableItemOrder.Name);
               if (!samelyNamed.Contains(order)) {
                  samelyNamed.Add(order);
               }
            }
            // Orders that use the region as master setup are added to the same list, again without
            // repeats.
            var regionDataToPatternReferences = orderTable.Where(a => a.MasterSetupRegionKey == regionData.Key);
            foreach (var item in regionDataToPatternReferences) {
               if (!samelyNamed.Contains(item)) {
                  samelyNamed.Add(item);
               }
            }
            var boxMessageStandDelete = TranslationManager.Translation["MessageUncommitedChangesInPattern"].ToString();
            var regionOutput = TranslationManager.Translation["RegionInPattern"].ToString();
            var question = TranslationManager.Translation["RegionInfoRemove"].ToString();
            // The message is the heading line, then one order name per line, then the removal
            // question.
            var content = regionOutput + Environment.NewLine;
            samelyNamed.ForEach(a => content = content + a.Name + Environment.NewLine);
            content = content + question;
            if (System.Windows.MessageBox.Show(content, boxMessageStandDelete, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No) {
               return true;
            }
         }
         // Previews of the region and of its technic state are cleared before the transaction
         // starts.
         var thumbnailWindow = DependencyInjectionFactory.GetInstance<IApplicationService>().ThumbnailWindow();
         thumbnailWindow.ClearPreview(regionData);
         if (regionData.TechnicState != null) {
            thumbnailWindow.ClearPreview(regionData.TechnicState);
         }
         using (new TransactionUnit(TransactionId.StateData_RemoveRegion)) {
            // Clears table-ref nodes first, then deletes this region's order items and resets
            // master-setup references to Key16.Empty. Row data is read afterwards, while the
            // region still exists.
            InvalidateTableRefReferencesTo(patternData, regionData);
            orderItems.ForEach(a => orderTable.Remove(a.Key));
            foreach (var reference in orderTable.Where(a => a.MasterSetupRegionKey == regionData.Key)) {
               // Order items are changed through a writable copy that Set writes back into the
               // table.
               var writableReference = reference.GetWriteable();
               writableReference.MasterSetupRegionKey = Key16.Empty;
               orderTable.Set(writableReference);
            }
            var firstRow = patternData.DesignStateData.GetRowByUid(regionData.AssociatedStartRowId);
            var lastRow = patternData.DesignStateData.GetRowByUid(regionData.AssociatedEndRowId);
            var jacKeys = new HashSet<Key16>();
            // The bound is re-evaluated on each pass and includes the last row, so every row from
            // start to end is scanned.
            for (var dcRow = patternData.DesignStateData.FindIndexOfRow(firstRow); dcRow <= patternData.DesignStateData.FindIndexOfRow(lastRow); dcRow++) {
               patternData.DesignStateData.GetRowByIndex(dcRow).GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).Occurrences.ForEach(a => jacKeys.Add(new Key16(a.Key)));
               // Removing the empty key after each row keeps it out of the set handed to
               // CheckAndUpdateJacquards, so only real jacquard keys found in the region's rows
               // are checked.
               jacKeys.Remove(Key16.Empty);
            }

            // If this region holds the Sintral position, it moves to the first other region, or to
            // Guid.Empty when none is left. When a view model exists for that region,
            // SetSintralPosition(false) is called on it; otherwise the pattern's position is set
            // directly.
            if (patternData.SintralPositionRegionId() == regionData.Id) {
               var alternativRegionId = patternData.DesignStateData.Regions.FirstOrDefault(pos => pos.Id != patternData.SintralPositionRegionId())?.Id ?? Guid.Empty;
               var alternativRegion = ViewModel.Factory.GetPatternDataViewModel(patternData).DesignRegionViewModelCollection.FirstOrDefault(a => a.RegionData.Id == alternativRegionId);
               if (alternativRegion != null) {
                  alternativRegion.SetSintralPosition(false);
               } else {
                  patternData.SetSintralPosition(alternativRegionId);
               }
            }
            var isRemoved = patternData.DesignStateData.RemoveRegion(regionData.Id);
            var jacquardsTable = patternData.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);
            // Runs after the region is removed and is given only the jacquard keys collected from
            // the region's rows before removal.
            ViewModel.Factory.GetJacquardViewModel(jacquardsTable, patternData.DesignStateData).CheckAndUpdateJacquards(jacKeys);

            // Used flags are rechecked last, after the region and its references are gone.
            DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().CheckState(patternData);
         }
         return true;
      }
      /// <summary>
      /// The technic state reference is taken before UnloadTechnicState so its preview can be
      /// cleared. Used flags are then rechecked. No transaction is opened here.
      /// </summary>
      public void RemoveTechnicState(IPatternData patternData, IDesignRegionData regionData) {
         var technicState = regionData.TechnicState;
         DependencyInjectionFactory.GetInstance<IApplicationService>().ThumbnailWindow().ClearPreview(technicState);
         regionData.UnloadTechnicState();
         DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().CheckState(patternData);
      }

      /// <summary>
      /// Returns false if the region already holds a floating item for this shape, if the shape's
      /// presenter is not an IPatternData, if form creation fails, or if the technologies differ.
      /// It also returns false on critical creation errors, which are published to the output
      /// window, and when Resize fails. On success it adds the floating shape at the resized
      /// position and marks the pattern modified.
      /// </summary>
      public async Task<bool> AddSingleShapeToRegion(ISingleShape singleShape, IDesignRegionData designRegionData) {
         if (designRegionData.FloatingShapeItems.Any(a => a.SingleShapeKey == singleShape.MetaData.Key)) {
            return false;
         }
         var patternDataPresenter = singleShape.ShapeData?.Presenter as IPatternData;
         if (patternDataPresenter == null) {
            return false;
         }
         var patternElement = DependencyInjectionFactory.GetInstance<IPatternElementData>();
         var shapeToForm = DependencyInjectionFactory.GetInstance<IShapeToForm>();
         // The fourth argument is true for any region technology other than AllNeedles.
         if (await shapeToForm.BeginCreateFloatingForm(singleShape, patternElement, patternDataPresenter, designRegionData.KnittingTechnology != Data.PatternData.KnittingTechnology.AllNeedles, FormCreationWorkingMode.ChangingToArrayPatternElement)) {
            if (designRegionData.KnittingTechnology != singleShape.MetaData.KnittingTechnology) {
               return false;
            }
            if (shapeToForm.Errors.Any(a => a.IsCritical)) {
               foreach (var evidenceMessage in shapeToForm.Errors.Where(a => a.IsCritical)) {
                  EventAggregator.Publish(new OutputWindowMessage(evidenceMessage), false, "ShapeToFormCreationOutputName");
               }
               return false;
            }
            // y defaults to the index of the region's start row.
            var newRow = patternDataPresenter.DesignStateData.FindIndexOfRow(patternDataPresenter.DesignStateData.GetRowByUid(designRegionData.AssociatedStartRowId));
            var lastRow = patternDataPresenter.DesignStateData.FindIndexOfRow(patternDataPresenter.DesignStateData.GetRowByUid(designRegionData.AssociatedEndRowId));
            var y = newRow;
            // With a start element, its key is used directly. If it is stored as an Id, it is
            // replaced by the key that FindKnittingElement returns for the matching host's
            // element. When CalculateRpForNewFormItem succeeds, y becomes the end row it returns
            // by reference.
            if (!designRegionData.StartDataRef.StartElementKeyOrId.IsEmpty) {
               var replaceStartKey = designRegionData.StartDataRef.StartElementKeyOrId.Key;
               if (designRegionData.StartDataRef.StartElementKeyOrId.IsId) {
                  var knittingElementHost = patternDataPresenter.KnittingElementHosts.FirstOrDefault(a => a.Id == designRegionData.StartDataRef.StartElementKeyOrId.Id);
                  if (knittingElementHost != null) {
                     replaceStartKey = patternDataPresenter.FindKnittingElement(knittingElementHost.KnittingElement);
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
            // Centres the element across the needle bed with integer division. For example, 200
            // pattern needles and 51 element needles give (200 - 51) / 2 = 74.
            var xTmpReset = (patternDataPresenter.DesignStateData.NrOfNeedles - patternElement.StateData.NrOfNeedles) / 2;
            if (!designRegionData.StartDataRef.StartElementKeyOrId.IsEmpty) {
               // Applies only when Yd/Yg of the start data is invalid. For AllNeedles with
               // YPatternRapport 10 and YRepeat 5, maxY = 30 and minY = 20. With 200 pattern and
               // 50 element needles the result is (200 - 30 - 20 - 50) / 2 + 30 = 80. OneXOne uses
               // factors 2 and 3 instead of 3 and 4.
               if (designRegionData.StartDataRef.IsYdAndYgInvalid()) {
                  var isRefRow = designRegionData.KnittingTechnology == Data.PatternData.KnittingTechnology.AllNeedles;
                  var maxY = designRegionData.StartDataRef.YPatternRapport * (isRefRow ? 3 : 2);
                  var minY = designRegionData.StartDataRef.YRepeat * (isRefRow ? 4 : 3);
                  xTmpReset = (((patternDataPresenter.DesignStateData.NrOfNeedles - maxY - minY - patternElement.StateData.NrOfNeedles) / 2) + maxY);
               }
            }
            var xReset = xTmpReset;
            var customFormPoint = patternElement.FormInfoCenter.FixPoint;
            // The start position is the computed x and y offset by the form's centre fix point.
            // Resize may change it through the ref argument.
            var btmRightPosition = new Position<int>(xReset + customFormPoint.X, y + customFormPoint.Y);

            if (!resizer.Resize(patternDataPresenter, designRegionData, patternElement, ref btmRightPosition)) {
               return false;
            }
            var newFloatingFormItem = designRegionData.AddFloatingShape(singleShape.MetaData.Key, patternElement, btmRightPosition.X, btmRightPosition.Y);
            singleShape.SetInPlace(false);

            // CheckFormForResize runs only when the region has no technic state or its state does
            // not force radial knitting.
            if (designRegionData.TechnicState == null || !designRegionData.TechnicState.ForceRadialKnitting()) {
               var doResize = DependencyInjectionFactory.GetInstance<ISintralFunctions>().CheckFormForResize(designRegionData);
            }

            patternDataPresenter.SetModified();
            // Only non-critical errors can reach this point, because any critical error already
            // returned false.
            foreach (var evidenceMessage in shapeToForm.Errors) {
               EventAggregator.Publish(new OutputWindowMessage(evidenceMessage), false, "ShapeToFormCreationOutputName");
            }

            return true;
         }
         return false;
      }

      /// <summary>
      /// Calls RemoveNode for the region on every item of the eight table-ref collections.
      /// RemoveRegion calls this inside its transaction, before the region itself is removed.
      /// </summary>
      private void InvalidateTableRefReferencesTo(IPatternData pattern, IDesignRegionData designRegionData) {
         var tableRefCycle = pattern.TableCycle;
         var tableRefCarriageSpeed = pattern.TableCarriageSpeed;
         var tableRefTakeDownMain = pattern.TableTakeDownMain;
         var tableRefTakeDownAuxiliary = pattern.TableTakeDownAuxiliary;
         var tableRefStitchLength = pattern.TableStitchLength;
         var tableRefRackingCorrection = pattern.TableRackingCorrection;
         var tableRefStitchLengthSecond = pattern.TableStitchLengthSecond;
         var tableRefYpi = pattern.TableYpi;

         foreach (var item in tableRefCycle) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefTakeDownMain) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefTakeDownAuxiliary) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefCarriageSpeed) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefStitchLength) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefRackingCorrection) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefStitchLengthSecond) {
            item.RemoveNode(designRegionData);
         }
         foreach (var item in tableRefYpi) {
            item.RemoveNode(designRegionData);
         }
      }
   }
}
