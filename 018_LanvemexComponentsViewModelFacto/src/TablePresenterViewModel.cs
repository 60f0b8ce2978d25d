/*
 * Builds and owns the table view models for a presenter of table data, one for each table kind the
 * presenter can create, and exposes each through a typed property that looks it up by kind. The
 * presenter and its type are fixed at construction. InitTables fills the list either from the
 * constructor or, when initTables is false, later from a derived class. Cleanup and language
 * changes are forwarded to every table view model, and a language change then gets the base
 * refresh of name, icon and colour. Some kinds need this object to be a specific derived view
 * model, and InitTables casts to it.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using Lanvemex.Components.Data.PatternData.Tables;
   using Lanvemex.Components.Infrastructure;

   public abstract class TablePresenterViewModel : RepositoryBase, ICleanup, ITablePresenterViewModel
   {
      /// <summary>
      /// Only InitTables fills this, in creation order. Lookups return the first entry whose
      /// TableKind matches, so a second InitTables call adds entries that the typed properties
      /// never return, though Cleanup and language changes still reach them.
      /// </summary>
      private readonly List<TableRefBaseViewModel> tableViewModels = new List<TableRefBaseViewModel>();

      /// <summary>
      /// With initTables false the list stays empty, so every typed table property returns null
      /// until a derived class calls InitTables itself. When true, InitTables runs before any
      /// derived constructor body, so the casts to derived types succeed but derived fields are not
      /// yet assigned.
      /// </summary>
      protected TablePresenterViewModel(ITableDataPresenter tableDataPresenter, TableDataPresenterType tableDataPresenterType, bool initTables = true)
      {
         TableDataPresenter = tableDataPresenter;
         TableDataPresenterType = tableDataPresenterType;
         if (initTables)
         {
            InitTables();
         }
      }

      /// <summary>
      /// Each of these properties is computed on every read by a linear search of the list, so it
      /// reflects whatever InitTables has added so far.
      /// </summary>
      public ITableCarriageSpeedViewModel TableCarriageSpeedViewModel => GetTableViewModel<TableCarriageSpeedViewModel>(TableKind.CarriageSpeed);
      public ITableControlDimensioningViewModel TableControlDimensioningViewModel => GetTableViewModel<TableControlDimensioningViewModel>(TableKind.ControlDimensioning);
      public ITableCycleViewModel TableCycleViewModel => GetTableViewModel<TableCycleViewModel>(TableKind.Cycle);
      public ITableDimensioningViewModel TableDimensioningViewModel => GetTableViewModel<TableDimensioningViewModel>(TableKind.Dimensioning);
      public ITableFabricPieceViewModel TableFabricPieceViewModel => GetTableViewModel<TableFabricPieceViewModel>(TableKind.FabricPiece);
      public ITableFormulaViewModel TableFormulaViewModel => GetTableViewModel<TableFormulaViewModel>(TableKind.Formula);

      public ITableGradingPointGroupingViewModel TableGradingPointGroupingViewModel
         => GetTableViewModel<TableGradingPointGroupingViewModel>(TableKind.GradingPointGrouping);

      public ITableGradingPointViewModel TableGradingPointViewModel => GetTableViewModel<TableGradingPointViewModel>(TableKind.GradingPoint);

      public ITableGlobalSintralFunctionCallViewModel TableGlobalSintralFunctionCallViewModel
         => GetTableViewModel<TableGlobalSintralFunctionCallViewModel>(TableKind.GlobalSintralFunctionCall);

      public ITableKnittingRangeViewModel TableKnittingRangeViewModel => GetTableViewModel<TableKnittingRangeViewModel>(TableKind.KnittingRangeType);
      public ITableMeasurementViewModel TableMeasurementViewModel => GetTableViewModel<TableMeasurementViewModel>(TableKind.Measurement);
      public ITableRackingCorrectionViewModel TableRackingCorrectionViewModel => GetTableViewModel<TableRackingCorrectionViewModel>(TableKind.RackingCorrection);
      public ITableReclaimingViewModel TableReclaimingViewModel => GetTableViewModel<TableReclaimingViewModel>(TableKind.Reclaiming);
      public ITableRowRangeMarkViewModel TableRowRangeMarkViewModel => GetTableViewModel<TableRowRangeMarkViewModel>(TableKind.RowRangeMark);

      public ITableRowSintralFunctionCallViewModel TableRowSintralFunctionCallViewModel
         => GetTableViewModel<TableRowSintralFunctionCallViewModel>(TableKind.RowSintralFunctionCall);

      public ITableShapeLineViewModel TableShapeLineViewModel => GetTableViewModel<TableShapeLineViewModel>(TableKind.ShapeLine);
      public ITableShapeMarkViewModel TableShapeMarkViewModel => GetTableViewModel<TableShapeMarkViewModel>(TableKind.ShapeMark);
      public ITableSintralPrintViewModel TableSintralPrintViewModel => GetTableViewModel<TableSintralPrintViewModel>(TableKind.SintralPrint);
      public ITableStitchDensityViewModel TableStitchDensityViewModel => GetTableViewModel<TableStitchDensityViewModel>(TableKind.StitchDensity);
      public ITableStitchLengthSecondViewModel TableStitchLengthSecondViewModel => GetTableViewModel<TableStitchLengthSecondViewModel>(TableKind.StitchLengthSecond);
      public ITableStitchLengthViewModel TableStitchLengthViewModel => GetTableViewModel<TableStitchLengthViewModel>(TableKind.StitchLength);
      public ITableTakeDownAuxiliaryViewModel TableTakeDownAuxiliaryViewModel => GetTableViewModel<TableTakeDownAuxiliaryViewModel>(TableKind.TakeDownAuxiliary);
      public ITableTakeDownMainViewModel TableTakeDownMainViewModel => GetTableViewModel<TableTakeDownMainViewModel>(TableKind.TakeDownMain);
      public ITableYarnMeasureWheelViewModel TableYarnMeasureWheelViewModel => GetTableViewModel<TableYarnMeasureWheelViewModel>(TableKind.YarnMeasureWheel);
      public ITableYarnViewModel TableYarnViewModel => GetTableViewModel<TableYarnViewModel>(TableKind.Yarn);
      public ITableYpiViewModel TableYpiViewModel => GetTableViewModel<TableYpiViewModel>(TableKind.Ypi);
      public ITableRangeAttributeViewModel TableRangeAttributeViewModel => GetTableViewModel<TableRangeAttributeViewModel>(TableKind.RangeAttribute);
      public ITableBackgroundImageViewModel TableBackgroundImageViewModel => GetTableViewModel<TableBackgroundImageViewModel>(TableKind.BackgroundImages);

      /// <summary>
      /// Neither value is checked for null; a null presenter makes InitTables throw
      /// NullReferenceException at its first use.
      /// </summary>
      public ITableDataPresenter TableDataPresenter { get; }
      public TableDataPresenterType TableDataPresenterType { get; }

      /// <summary>
      /// This is read again from the presenter on every access rather than cached.
      /// </summary>
      private ITableData Tables => TableDataPresenter.Tables;

      /// <summary>
      /// Only the table view models are cleaned up; nothing else is released here.
      /// </summary>
      public override void Cleanup()
      {
         tableViewModels.ForEach(itm => itm.Cleanup());
      }

      public override void OnLanguageChanged()
      {
         // The table view models are refreshed first, then the base raises the Translation
         // notification and reruns SetBaseInformation.
         tableViewModels.ForEach(itm => itm.OnLanguageChanged());
         base.OnLanguageChanged();
      }

      /// <summary>
      /// Creates table view models in a fixed order: the two shape tables first for a single shape,
      /// then the other kinds in the order Enum.GetValues returns them, which is ascending by
      /// underlying value. ShapeMark and ShapeLine have no case in the switch, so the loop skips
      /// them, as it does any kind without a case.
      /// </summary>
      protected void InitTables()
      {
         // A single shape gets both shape tables up front, and this works only if the presenter
         // is a SingleShapeViewModel, otherwise the cast throws.
         if (TableDataPresenterType == TableDataPresenterType.SingleShape)
         {
            // special because of multiple TableRefTypes
            var tableShapeMarkViewModel = new TableShapeMarkViewModel((SingleShapeViewModel)this, Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark));
            tableViewModels.Add(tableShapeMarkViewModel);
            // The shape-line view model is given the shape-mark view model, so the mark one must
            // be built first.
            tableViewModels.Add(new TableShapeLineViewModel((SingleShapeViewModel)this, tableShapeMarkViewModel, Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine)));
         }

         foreach (TableKind tableKind in Enum.GetValues(typeof(TableKind)))
         {
            // None is never built, and every other kind is built only if the presenter's
            // CanCreateTable allows it; the presenter type is checked only for
            // GlobalSintralFunctionCall.
            if ((tableKind != TableKind.None) && TableDataPresenter.CanCreateTable(tableKind))
            {
               switch (tableKind)
               {
                  // The cases from here to Ypi, except GlobalSintralFunctionCall, pass this object
                  // uncast, so they work for any presenter type whose CanCreateTable allows them.
                  case TableKind.Cycle:
                     tableViewModels.Add(new TableCycleViewModel(this, Tables.TableOfRef<ITableRefCycle>(tableKind)));
                     break;

                  case TableKind.TakeDownMain:
                     tableViewModels.Add(new TableTakeDownMainViewModel(this, Tables.TableOfRef<ITableRefTakeDownMain>(tableKind)));
                     break;

                  case TableKind.TakeDownAuxiliary:
                     tableViewModels.Add(new TableTakeDownAuxiliaryViewModel(this, Tables.TableOfRef<ITableRefTakeDownAuxiliary>(tableKind)));
                     break;

                  case TableKind.CarriageSpeed:
                     tableViewModels.Add(new TableCarriageSpeedViewModel(this, Tables.TableOfRef<ITableRefCarriageSpeed>(tableKind)));
                     break;

                  case TableKind.StitchLength:
                     tableViewModels.Add(new TableStitchLengthViewModel(this, Tables.TableOfRef<ITableRefStitchLength>(tableKind)));
                     break;

                  case TableKind.SintralPrint:
                     tableViewModels.Add(new TableSintralPrintViewModel(this, Tables.TableOfRef<ITableRefSintralPrint>(tableKind)));
                     break;

                  case TableKind.RowRangeMark:
                     tableViewModels.Add(new TableRowRangeMarkViewModel(this, Tables.TableOfRef<ITableRefRowRangeMark>(tableKind)));
                     break;

                  case TableKind.RangeAttribute:
                     tableViewModels.Add(new TableRangeAttributeViewModel(this, Tables.TableOfRef<ITableRefRangeAttribute>(tableKind)));
                     break;

                  case TableKind.Yarn:
                     tableViewModels.Add(new TableYarnViewModel(this, Tables.TableOfRef<ITableRefYarn>(tableKind)));
                     break;

                  case TableKind.YarnMeasureWheel:
                     tableViewModels.Add(new TableYarnMeasureWheelViewModel(this, Tables.TableOfRef<ITableRefYarnMeasureWheel>(tableKind)));
                     break;

                  case TableKind.GlobalSintralFunctionCall:
                     // Global function calls are built only for pattern data, where this object is
                     // cast to PatternDataViewModel; for other presenter types the kind is skipped
                     // even if CanCreateTable allowed it.
                     if (TableDataPresenterType == TableDataPresenterType.PatternData)
                     {
                        tableViewModels.Add(new TableGlobalSintralFunctionCallViewModel((PatternDataViewModel)this, Tables.TableOfRef<ITableRefGlobalSintralFunctionCall>(tableKind)));
                     }
                     break;

                  case TableKind.RowSintralFunctionCall:
                     tableViewModels.Add(new TableRowSintralFunctionCallViewModel(this, Tables.TableOfRef<ITableRefRowSintralFunctionCall>(tableKind)));
                     break;

                  case TableKind.RackingCorrection:
                     tableViewModels.Add(new TableRackingCorrectionViewModel(this, Tables.TableOfRef<ITableRefRackingCorrection>(tableKind)));
                     break;

                  case TableKind.StitchLengthSecond:
                     tableViewModels.Add(new TableStitchLengthSecondViewModel(this, Tables.TableOfRef<ITableRefStitchLengthSecond>(tableKind)));
                     break;

                  case TableKind.Reclaiming:
                     tableViewModels.Add(new TableReclaimingViewModel(this, Tables.TableOfRef<ITableRefReclaiming>(tableKind)));
                     break;

                  case TableKind.Ypi:
                     tableViewModels.Add(new TableYpiViewModel(this, Tables.TableOfRef<ITableRefYpi>(tableKind)));
                     break;

                  case TableKind.Measurement:
                     // This case and the other grading cases down to KnittingRangeType cast this
                     // object to GradingDataViewModel, so the cast throws InvalidCastException if
                     // the presenter allows these kinds for any other view model.
                     tableViewModels.Add(new TableMeasurementViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefMeasurement>(tableKind)));
                     break;

                  case TableKind.Formula:
                     tableViewModels.Add(new TableFormulaViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefFormula>(tableKind)));
                     break;

                  case TableKind.Dimensioning:
                     tableViewModels.Add(new TableDimensioningViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefDimensioning>(tableKind)));
                     break;

                  case TableKind.FabricPiece:
                     tableViewModels.Add(new TableFabricPieceViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefFabricPiece>(tableKind)));
                     break;

                  case TableKind.GradingPoint:
                     tableViewModels.Add(new TableGradingPointViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefGradingPoint>(tableKind)));
                     break;

                  case TableKind.GradingPointGrouping:
                     tableViewModels.Add(new TableGradingPointGroupingViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefGradingPointGrouping>(tableKind)));
                     break;

                  case TableKind.StitchDensity:
                     tableViewModels.Add(new TableStitchDensityViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefStitchDensity>(tableKind)));
                     break;

                  case TableKind.ControlDimensioning:
                     tableViewModels.Add(new TableControlDimensioningViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefControlDimensioning>(tableKind)));
                     break;

                  case TableKind.KnittingRangeType:
                     tableViewModels.Add(new TableKnittingRangeViewModel((GradingDataViewModel)this, Tables.TableOfRef<ITableRefKnittingRange>(tableKind)));
                     break;

                  case TableKind.BackgroundImages:
                     // Like the early cases, background images take this object uncast.
                     tableViewModels.Add(new TableBackgroundImageViewModel(this, Tables.TableOfRef<ITableRefBackgroundImage>(tableKind)));
                     break;
               }
            }
         }
      }

      /// <summary>
      /// Takes the first entry with the given kind and casts it. A missing kind yields null, since
      /// casting null to a class type succeeds, while an entry of another class throws
      /// InvalidCastException; for example, with no Yarn entry, TableYarnViewModel returns null.
      /// </summary>
      private T GetTableViewModel<T>(TableKind tableKind) where T : TableRefBaseViewModel
      {
         return (T) tableViewModels.FirstOrDefault(itm => itm.TableKind == tableKind);
      }
   }
}
