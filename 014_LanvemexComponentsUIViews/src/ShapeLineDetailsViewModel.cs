/*
 * Shows the one main shape line picked in the global selection on a zoomable canvas: its
 * sub-lines, start and end points, marks and, for preset stepping, the predefined step points
 * joined by a polyline. Selection events pass through SynchronizeWithGlobalStatus to
 * SetCurrentShapeLineViewModel, which either sets the main line and rebuilds or clears everything.
 * CreateShapeComponents builds the private abs* lists from stitch positions multiplied by Zoom.
 * MoveElementsToRelativPositionInCanvas then shifts them into canvas coordinates and publishes
 * them with the panel size. Zoom changes, mark changes and transactions that touched line geometry
 * trigger rebuilds; Cleanup detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Views.Helpers;
using Lanvemex.Components.UI.Views.ShapeLineItems;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Views
{
  /// <summary>
  /// The abs* fields and the public collections end up holding the same objects:
  /// MoveElementsToRelativPositionInCanvas moves the abs* points in place and then assigns them to
  /// the bound properties.
  /// </summary>
  public class ShapeLineDetailsViewModel : Components.UI.ViewModelBase
  {
    /// <summary>
    /// Predefined step points, loaded with absolute values - used for calculation of relative positions in canvas.
    /// </summary>
    private List<PredefinedStepPointViewModel> absPredefinedStepPoints;

    /// <summary>
    /// Shape line marks, loaded with absolute values - used for calculation of relative positions in canvas.
    /// </summary>
    private List<ShapeLineMark> absShapeLineMarks;

    /// <summary>
    /// Shape line segments, loaded with absolute values - used for calculation of relative positions in canvas.
    /// </summary>
    private List<ShapeSubLineViewModel> absShapeLineSegments;

    /// <summary>
    /// Shape line start and end points, loaded with absolute values - used for calculation of relative positions in canvas.
    /// </summary>
    private List<ShapeLinePointViewModel> absStartEndPoints;

    private ActionRibbonCommand autoFitContentCommand;
    /// <summary>
    /// Canvas coordinates of the pointer; NewPredefinedPointCommand_Executed turns this into
    /// percentages of the panel size.
    /// </summary>
    private Point currentMousePosition;
    private Point currentStitchRasterPosition;
    private double drawingPanelHeight;
    private double drawingPanelWidth;

    /// <summary>
    /// The line being displayed; its setter moves the change subscriptions from the old line to the
    /// new one.
    /// </summary>
    private ITableItemShapeLineViewModel mainTableItemShapeLineViewModel;

    private ActionRibbonCommand newPredefinedPointCommand;

    /// <summary>
    /// Replaced by a new instance on every rebuild; for preset stepping it runs from the start of
    /// the line through each predefined point to its end.
    /// </summary>
    private Polyline predefinedConnectionLine;
    private IList<PredefinedStepPointViewModel> predefinedStepPoints;

    private IList<ShapeLineMark> shapeLineMarks;
    private IList<ShapeSubLineViewModel> shapeSubLines;

    private bool showGrid;

    private ActionRibbonCommand showGridCommand;

    private IList<ShapeLinePointViewModel> startEndPoints;
    private Brush stitchRasterBrush;

    /// <summary>
    /// Canvas units per stitch: every stitch position and offset is multiplied by it, and a grid
    /// cell is Zoom units wide.
    /// </summary>
    private double zoom;
    private ActionRibbonCommand zoomInCommand;
    private ActionRibbonCommand zoomOutCommand;

    public ShapeLineDetailsViewModel(ICommand closeCommand)
    {
      CloseCommand = closeCommand;
      // The field is set directly so the property setter does not yet trigger a brush update or
      // rebuild.
      this.zoom = ShapeLineDetailsHelper.InitialZoom;
      IsAutoFitContent = true;
      // No main line is set yet, so this call returns at once; the real build happens through
      // SynchronizeWithGlobalStatus below.
      CreateShapeComponents();
      // ShowGrid starts as false, so this yields a transparent brush until the grid is switched
      // on.
      UpdateStitchRasterBrush();
      // These subscriptions on the global selection service are removed again only in Cleanup.
      DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged += this.SelectedShapeLineViewModelsOnSelectedItemsChanged;
      DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged += this.SelectedShapeSubLineViewModelsOnSelectedItemsChanged;
      // Picks up a selection that already exists when the panel opens, before any selection event
      // arrives.
      SynchronizeWithGlobalStatus();
      
      var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
      transactionManager.TransactionStarted += OnTransactionStarted;
      transactionManager.TransactionClosed += OnTransactionClosed;
    }

    /// <summary>
    /// Collects flags raised by item changes while a transaction runs; it is reset to Ignore when a
    /// transaction starts and after it closes.
    /// </summary>
    public UpdateKindAfterTransaction UpdateKindAfterTransaction { get; set; }
    public IList<ShapeLinePointViewModel> StartEndPoints
    {
      get { return startEndPoints; }
      set
      {
        if (startEndPoints == value)
        {
          return;
        }
        startEndPoints = value;
        OnAutoPropertyChanged();
      }
    }

    public IList<PredefinedStepPointViewModel> PredefinedStepPoints
    {
      get { return this.predefinedStepPoints; }
      set
      {
        if (predefinedStepPoints == value)
        {
          return;
        }

        this.predefinedStepPoints = value;
        this.OnAutoPropertyChanged();
      }
    }
    

    public IList<ShapeLineMark> ShapeLineMarks
    {
      get { return shapeLineMarks; }
      set
      {
        if (shapeLineMarks == value)
        {
          return;
        }
        shapeLineMarks = value;
        OnAutoPropertyChanged();
      }
    }

    public IList<ShapeSubLineViewModel> ShapeSubLines
    {
      get { return shapeSubLines; }
      set
      {
        if (shapeSubLines == value)
        {
          return;
        }
        
        // Sub-lines being replaced get their Cleanup call before the new list is stored, so each
        // published list is released once it is swapped out.
        shapeSubLines?.ForEach(e => e.Cleanup());
        shapeSubLines = value;
        OnAutoPropertyChanged();
      }
    }

    public Polyline PredefinedConnectionLine
    {
      get { return this.predefinedConnectionLine; }
      set
      {
        if (this.predefinedConnectionLine == value)
        {
          return;
        }

        this.predefinedConnectionLine = value;
        this.OnAutoPropertyChanged();
      }
    }

    public ITableItemShapeLineViewModel MainTableItemShapeLineViewModel
    {
      get { return mainTableItemShapeLineViewModel; }
      set
      {
        if (mainTableItemShapeLineViewModel == value)
        {
          return;
        }
        // Mark ItemChanged handlers are removed here, but they are added per rebuild in
        // CreateLineMarks rather than in this setter.
        mainTableItemShapeLineViewModel?.TableItemShapeMarkCollection?.ForEach(e => e.ItemChanged -= this.TableItemShapeMarkViewModelOnItemChanged);
        mainTableItemShapeLineViewModel?.TableItemShapeMarkCollection?.RemoveCollectionChanged(TableItemShapeMarkCollectionChangedEventHandler);
        if (mainTableItemShapeLineViewModel != null)
        {
          mainTableItemShapeLineViewModel.ItemChanged -= MainTableItemShapeLineViewModelOnItemChanged;
        }

        mainTableItemShapeLineViewModel = value;

        // Mark additions and removals on the new line rebuild the drawing right away through
        // TableItemShapeMarkCollectionChangedEventHandler.
        mainTableItemShapeLineViewModel?.TableItemShapeMarkCollection?.AddCollectionChanged(TableItemShapeMarkCollectionChangedEventHandler);

        if (mainTableItemShapeLineViewModel != null)
        {
          mainTableItemShapeLineViewModel.ItemChanged += MainTableItemShapeLineViewModelOnItemChanged;
        }

        OnAutoPropertyChanged();
      }
    }

    public double Zoom
    {
      get
      {
        return zoom;
      }
      set
      {
        // Changes below 0.1 are ignored, e.g. going from 10 to 10.05 leaves the view untouched. A
        // NaN value passes this test because any comparison with NaN is false.
        if (Math.Abs(zoom - value) < 0.1)
        {
          return;
        }

        // NaN also passes this comparison unchanged, which is why the NaN check follows and resets
        // it to the initial zoom.
        if (value > ShapeLineDetailsHelper.MaxZoom)
        {
          value = ShapeLineDetailsHelper.MaxZoom;
        }

        if (double.IsNaN(value))
        {
          value = ShapeLineDetailsHelper.InitialZoom;
        }
        zoom = value;
        OnAutoPropertyChanged();
        // Both the grid cell size and every absolute coordinate depend on Zoom, so the brush and
        // all shapes are rebuilt after each accepted change.
        UpdateStitchRasterBrush();
        CreateShapeComponents();
      }
    }

    public Brush StitchRasterBrush
    {
      get { return stitchRasterBrush; }
      set
      {
        if (stitchRasterBrush == value)
        {
          return;
        }

        stitchRasterBrush = value;
        OnAutoPropertyChanged();
      }
    }

    public ICommand CloseCommand { get; }
    
    public double DrawingPanelHeight
    {
      get { return drawingPanelHeight; }
      set
      {
        // MoveElementsToRelativPositionInCanvas sets this to the content height plus a margin on
        // each side; ClearAll sets it to 20.
        if (drawingPanelHeight.Equals(value))
        {
          return;
        }
        drawingPanelHeight = value;
        OnAutoPropertyChanged();
      }
    }

    public double DrawingPanelWidth
    {
      get { return drawingPanelWidth; }
      set
      {
        if (drawingPanelWidth.Equals(value))
        {
          return;
        }
        drawingPanelWidth = value;
        OnAutoPropertyChanged();
      }
    }
    

    public ActionRibbonCommand NewPredefinedPointCommand
    {
      get
      {
        return this.newPredefinedPointCommand ?? (this.newPredefinedPointCommand = new ActionRibbonCommand(this.NewPredefinedPointCommand_Executed, null, true)
        {
          LabelTranslationKey = "ShapeMainLineDetailViewModel_AddPredefinedStep"
        });
      }
    }

    public bool ShowGrid
    {
      get { return this.showGrid; }
      set
      {
        if (this.showGrid == value)
        {
          return;
        }

        this.showGrid = value;
        this.OnAutoPropertyChanged();
        this.UpdateStitchRasterBrush();
      }
    }

    /// <summary>
    /// These are fetched from the global selection service on every read and are not cached here.
    /// </summary>
    public ActionRibbonCommand NavigateBackwardCommand => DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.NavigateBackwardCommand;
    public ActionRibbonCommand NavigateForwardCommand => DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.NavigateForwardCommand;
    public ActionRibbonCommand NavigateMirroredCommand => DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.NavigateMirroredCommand;
    public ActionRibbonCommand ShowGridCommand
    {
      // The execute action only toggles ShowGrid; the setter rebuilds the brush. CanExecute
      // reports the checked state to the ribbon.
      get { return showGridCommand ?? (showGridCommand = new ActionRibbonCommand(() => ShowGrid = !ShowGrid, ShowGridCommand_CanExecute, true)
      {
        LabelTranslationKey = "ShapeGradingYarnView_ShowStitchDensity",
        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("ShowGrid16_White", false).CreateBitmap(16, 16),
        ScreenTipHeader = TranslationManager.Translation["ShapeGradingYarnView_ShowStitchDensity"].ToString()
      }); }
    }

    /// <summary>
    /// Command to display the shape as big as possible on graphic layer in ui panel.
    /// </summary>
    public ActionRibbonCommand AutoFitContentCommand
    {
      get { return autoFitContentCommand ?? (autoFitContentCommand = new ActionRibbonCommand(AutoFitContentCommand_Executed,
                                                                                             this.AutoFitContentCommand_CanExecute,
                                                                                             true)
      {
        LabelTranslationKey = "ShapeLineDetailsView_AutoFitContent",
        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("AutoFit16_White", false).CreateBitmap(16, 16),
        ScreenTipHeader = TranslationManager.Translation["ShapeLineDetailsView_AutoFitContent"].ToString()
      }); }
    }

    public ActionRibbonCommand ZoomInCommand
    {
      get { return zoomInCommand ?? (zoomInCommand = new ActionRibbonCommand(ZoomInCommand_Executed, ZoomInCommand_CanExecute, true)
      {
        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("ZoomPlus16_White", false).CreateBitmap(16, 16),
        ScreenTipHeader = TranslationManager.Translation["ShapeLineProperty_DetailView_ZoomIn"].ToString()
      }); }
    }

    public ActionRibbonCommand ZoomOutCommand
    {
      get { return zoomOutCommand ?? (zoomOutCommand = new ActionRibbonCommand(ZoomOutCommand_Executed, ZoomOutCommand_CanExecute, true)
      {
        ImageSourceSmall = ImageLibrary.LoadVectorGraphic("ZoomMinus16_White", false).CreateBitmap(16, 16),
        ScreenTipHeader = TranslationManager.Translation["ShapeLineProperty_DetailView_ZoomOut"].ToString()
      }); }
    }
    /// <summary>
    /// Flag to indicate how the drawing paine shall fit the current shape.
    /// </summary>
    public bool IsAutoFitContent { get; set; }


    public Point CurrentMousePosition
    {
      get { return currentMousePosition; }
      set
      {
        if (currentMousePosition == value)
        {
          return;
        }

        currentMousePosition = value;
        OnAutoPropertyChanged();
      }
    }

    /// <summary>
    /// Gets the current position of the mouse in stitch raster. No translation.
    /// </summary>
    public Point CurrentStitchRasterPosition
    {
      get { return currentStitchRasterPosition; }
      set
      {
        if (currentStitchRasterPosition == value)
        {
          return;
        }

        currentStitchRasterPosition = value;
        OnAutoPropertyChanged();
      }
    }

    /// <summary>
    /// Has no setter, so CreateShapeComponents raises its change notification after each build; it
    /// reads the current main line.
    /// </summary>
    public bool IsLineInPredefinedMode => MainTableItemShapeLineViewModel.ShapeCurveTypeForMainLine.Equals(ShapeCurveType.PresetStepping);

    private bool ShowGridCommand_CanExecute(object obj)
    {
      // A checkable ribbon button asks CanExecute for its state, so this sets IsChecked from
      // ShowGrid and marks the request handled.
      if (obj is CheckableCommandParameter commandParameter)
      {
        commandParameter.Handled = true;
        commandParameter.IsChecked = ShowGrid;
      }
      return true;
    }

    private void ZoomInCommand_Executed()
    {
      // Manual zooming switches auto-fit off so the chosen zoom is kept; the Zoom setter then
      // applies the upper limit and rebuilds.
      IsAutoFitContent = false;
      Zoom *= ShapeLineDetailsHelper.ZoomChangeFactor;
    }

    private bool ZoomInCommand_CanExecute(object obj)
    {
      return true;
    }

    /// <summary>
    /// Divides by the same factor that zoom in multiplies by, so zooming in and then out returns to
    /// the same value unless the upper limit clipped it.
    /// </summary>
    private void ZoomOutCommand_Executed()
    {
      IsAutoFitContent = false;
      Zoom /= ShapeLineDetailsHelper.ZoomChangeFactor;
    }

    private bool ZoomOutCommand_CanExecute(object obj)
    {
      return true;
    }

    /// <summary>
    /// Only flips the flag; its checked state reaches the ribbon through
    /// AutoFitContentCommand_CanExecute.
    /// </summary>
    private void AutoFitContentCommand_Executed()
    {
      IsAutoFitContent = !IsAutoFitContent;
    }

    private bool AutoFitContentCommand_CanExecute(Object param)
    {
      if(param is CheckableCommandParameter commandParameter)
      {
        commandParameter.Handled = true;
        commandParameter.IsChecked = IsAutoFitContent;
      }
      return true;
    }

    private void UpdateStitchRasterBrush()
    {
      // WhiteSmoke becomes the pen colour of the grid cells in CreateStitchRasterBrush.
      StitchRasterBrush = CreateStitchRasterBrush(Brushes.WhiteSmoke);
    }

    private void NewPredefinedPointCommand_Executed()
    {
      // Converts the pointer position into percentages of the panel, with X from the left and Y
      // from the bottom. For example, a 200 x 100 panel and a pointer at (50, 60) give (25, 40).
      var uiPercentValueWidth = this.CurrentMousePosition.X / (this.DrawingPanelWidth / 100);
      var uiPercentValueHeight = (this.DrawingPanelHeight - this.CurrentMousePosition.Y) / (this.DrawingPanelHeight / 100);

      var newPredefinedStepPoint = new PredefinedStepPointViewModel(this, this.CurrentMousePosition, this.Zoom) { RatioPoint = new Point(uiPercentValueWidth, uiPercentValueHeight) };
      // The helper picks the position in the ordered list, so the new point lands between its
      // neighbours instead of at the end.
      this.PredefinedStepPoints.Insert(ShapeLineDetailsHelper.GetInsertIndexForPredefinedSteps(this, newPredefinedStepPoint), newPredefinedStepPoint);

      // Built after the insert, so the base points written back include the new point.
      var predefinedSteps = ShapeLineDetailsHelper.CreatePredefinedStepsBasePoints(this);

      // Inside a transaction, OnTransactionStarted and OnTransactionClosed decide on one rebuild
      // at the end instead of one per change.
      using (new TransactionUnit(TransactionId.Table_ShapeLine_CurveDataChanged, true))
      {
        this.MainTableItemShapeLineViewModel.CurveParameterForMainLine.PredefinedStepsBasePoints = predefinedSteps;
        DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(this.MainTableItemShapeLineViewModel, true);
      }
    }

    private void OnTransactionClosed(object sender, EventArgs<TransactionId> e)
    {
      // A rebuild happens only if a change inside the transaction set the ShapeLines flag; the
      // flag is cleared either way.
      if(this.UpdateKindAfterTransaction.HasFlag(UpdateKindAfterTransaction.ShapeLines))
      {
        this.CreateShapeComponents();
      }

      this.UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
    }

    private void OnTransactionStarted(object sender, EventArgs<TransactionId> eventArgs)
    {
      this.UpdateKindAfterTransaction = UpdateKindAfterTransaction.Ignore;
    }

    /// <summary>
    /// Only the geometry-related properties listed below request a rebuild, and the rebuild waits
    /// for OnTransactionClosed; any other property is ignored.
    /// </summary>
    private void MainTableItemShapeLineViewModelOnItemChanged(object sender, EventArgs<TableItemShapeLineViewModelProperties> eventArgs)
    {
      switch (eventArgs.Argument)
      {
        case TableItemShapeLineViewModelProperties.DistToBindOff:
        case TableItemShapeLineViewModelProperties.AutoSteppingOfMarks: 
        case TableItemShapeLineViewModelProperties.FlatWidthAtBindOff:
        case TableItemShapeLineViewModelProperties.FlatWidthAtStart:
        case TableItemShapeLineViewModelProperties.BindOffStepping:
        case TableItemShapeLineViewModelProperties.SteppingType:
        case TableItemShapeLineViewModelProperties.ShapeCurveTypeOfSubLineAtAddedLength:
        case TableItemShapeLineViewModelProperties.ShapeCurveTypeOfSubLineAtAddedWidth:
        case TableItemShapeLineViewModelProperties.ShapeCurveTypeOfSubLineAtBindOff:
        case TableItemShapeLineViewModelProperties.ShapeCurveTypeOfSubLineAtStart:
        case TableItemShapeLineViewModelProperties.SegmentWidthAtStart:
        case TableItemShapeLineViewModelProperties.ShearingAfterDraw:
        case TableItemShapeLineViewModelProperties.ShearingAfterFinishing:
        {
          this.UpdateKindAfterTransaction |= UpdateKindAfterTransaction.ShapeLines;
          break;
        }
      }
    }

    /// <summary>
    /// Add and Remove rebuild at once, without waiting for a transaction; other collection actions
    /// leave the drawing unchanged.
    /// </summary>
    private void TableItemShapeMarkCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
      switch (notifyCollectionChangedEventArgs.Action)
      {
        case NotifyCollectionChangedAction.Add:
        case NotifyCollectionChangedAction.Remove:
        {
          CreateShapeComponents();
          break;
        }
      }
    }

    private void SynchronizeWithGlobalStatus()
    {
      // Selected main lines and selected sub-lines are combined into one list;
      // SetCurrentShapeLineViewModel reduces it to main lines.
      var selectedShapeSubLineViewModel = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItems.ToList();
      selectedShapeSubLineViewModel.AddRange(DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItems?.ToList());

      this.SetCurrentShapeLineViewModel(selectedShapeSubLineViewModel);
    }

    private void SelectedShapeLineViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
    {
      this.SynchronizeWithGlobalStatus();
    }

    private void SelectedShapeSubLineViewModelsOnSelectedItemsChanged(object sender, EventArgs<IEnumerable<ITableItemShapeLineViewModel>> eventArgs)
    {
      this.SynchronizeWithGlobalStatus();
    }

    private void SetCurrentShapeLineViewModel(IList<ITableItemShapeLineViewModel> shapeLineViewModels)
    {
      // Main lines are kept as they are; each sub-line is replaced by its main line, and GroupBy
      // drops repeats before merging.
      List<ITableItemShapeLineViewModel> checkedList = shapeLineViewModels.Where(e => e.IsMainLine).ToList();

      foreach (var item in shapeLineViewModels.Where(e => e.IsMainLine == false).Select(e => e.GetMainLine()).GroupBy(item => item).Select(group => group.Key).ToList())
      {
        if (!checkedList.Contains(item))
        {
          checkedList.Add(item);
        }
      }

      // The line is shown only when the selection resolves to exactly one main line. For example,
      // main line A plus a sub-line of A gives one entry and shows A; sub-lines of two different
      // main lines give two entries and clear the view.
      if (checkedList.Count == 1)
      {
        MainTableItemShapeLineViewModel = checkedList.FirstOrDefault();
        // Called even when the setter returned early for the same line, so reselecting a line
        // still rebuilds it.
        CreateShapeComponents();
      }
      else
      {
        this.ClearAll();
      }

    }

    private void CreateShapeComponents()
    {
      // Steps must run in this order: segments first, then start and end points from the segments,
      // marks placed from those points, and predefined points; only then is everything moved into
      // the canvas.
      if (MainTableItemShapeLineViewModel == null)
      {
        return;
      }

      CreateShapeLineSegmentsFromRasterizedData();

      // The segment builder calls ClearAll when raster data is missing, which leaves this list
      // null and stops the build here.
      if (absShapeLineSegments == null)
      {
        return;
      }

      //this is a constraint that in the first one, the middleLine is set as last point, this works.
          absStartEndPoints = new List<ShapeLinePointViewModel>
      {
        new ShapeLinePointViewModel(absShapeLineSegments.Last().Points.Last(), Zoom),
        new ShapeLinePointViewModel(absShapeLineSegments.First().Points.First(), Zoom)
      };

      // Marks are placed from the start and end points before the canvas shift, so their centres
      // count toward the bounding box.
      absShapeLineMarks = CreateLineMarks(absStartEndPoints);
      // ToList forces the lazy iterator, so the same point objects are moved in place later and
      // then published.
      absPredefinedStepPoints = this.CreatePredefinedStepPoints(this.MainTableItemShapeLineViewModel.CurveParameterForMainLineViewModel.PredefinedStepsBasePoints).ToList();

      MoveElementsToRelativPositionInCanvas();

      
      this.OnPropertyChanged(() => IsLineInPredefinedMode);
      
    }

    /// <summary>
    /// Rebuilds absShapeLineSegments by walking the rasterized steppings backwards from the end
    /// position and splitting the resulting points by the sub-line that owns them.
    /// </summary>
    private void CreateShapeLineSegmentsFromRasterizedData()
    {
      if (MainTableItemShapeLineViewModel == null)
      {
        return;
      }

      Key16[] lineSegmentKeys = MainTableItemShapeLineViewModel.DataItem.RasterizeInformation.ShapeLineKeys;
      List<Key16> combinedShapeLineSegmentList = lineSegmentKeys?.ToList();
      Position<int>[] steppingsInStitches = MainTableItemShapeLineViewModel.DataItem.RasterizeInformation.SteppingsInStitches;

      if (combinedShapeLineSegmentList == null || steppingsInStitches == null)
      {
        ClearAll();
        return;
      }


      // Y is inverted because canvas Y grows downward while stitch rows grow upward.
      Point absPoint = MainTableItemShapeLineViewModel.DataItem.RasterizeInformation.EndPosInStitches.ToPoint().Multiply(Zoom).InvertY();
      List<ShapeLineAbsolutePositionInfo> shapeLineAbsolutePositionInfos = new List<ShapeLineAbsolutePositionInfo>
      {
        new ShapeLineAbsolutePositionInfo
        {
          AbsPosition = absPoint,
          TableItemShapeLineViewModel = GetTableItemShapeLineViewModelOfKey(combinedShapeLineSegmentList.Last())
        }
      };

      // Each step subtracts one scaled stepping, moving from the end toward the start. For
      // example, with Zoom 2, end (10, 20) and steppings (4, 6), (6, 14): the end becomes (20,
      // -40), then (8, -12), then (0, 0). The point reached after subtracting stepping i belongs
      // to key i.
      for (int i = steppingsInStitches.Length - 1; i >= 0; i--)
      {
        absPoint = absPoint.Subtract(steppingsInStitches[i].ToPoint().Multiply(Zoom).InvertY());

        ShapeLineAbsolutePositionInfo shapeLineAbsolutePositionInfo = new ShapeLineAbsolutePositionInfo
        {
          AbsPosition = absPoint,
          TableItemShapeLineViewModel = GetTableItemShapeLineViewModelOfKey(combinedShapeLineSegmentList[i])
        };

        shapeLineAbsolutePositionInfos.Add(shapeLineAbsolutePositionInfo);
      }

      // The list is ordered from the end to the start, so the first segment begins at the end
      // position and the last segment finishes at the start.
      ITableItemShapeLineViewModel lasttableItemShapeLineViewModel = shapeLineAbsolutePositionInfos.First().TableItemShapeLineViewModel;
      List<Point> absPointsInSegment = new List<Point>();
      
      absShapeLineSegments = new List<ShapeSubLineViewModel>();
      foreach (var shapeLineAbsolutePositionInfo in shapeLineAbsolutePositionInfos)
      {
        //shapeline has changet => create subline and memorize last point.
        if (lasttableItemShapeLineViewModel != shapeLineAbsolutePositionInfo.TableItemShapeLineViewModel)
        {
          absShapeLineSegments.Add(CreateNewSubLine(lasttableItemShapeLineViewModel, absPointsInSegment));

          var lastPoint = absPointsInSegment.Last();
          absPointsInSegment.Clear();
          absPointsInSegment.Add(lastPoint);
          lasttableItemShapeLineViewModel = shapeLineAbsolutePositionInfo.TableItemShapeLineViewModel;
        }
        absPointsInSegment.Add(shapeLineAbsolutePositionInfo.AbsPosition);
      }

      // Closes the final group, which the loop never flushes because no further owner change
      // follows it.
      absShapeLineSegments.Add(CreateNewSubLine(shapeLineAbsolutePositionInfos.Last().TableItemShapeLineViewModel, absPointsInSegment));
    }

    /// <summary>
    /// A null array yields nothing. Each point gets an empty canvas position here; its real
    /// position is computed from RatioPoint in MoveElementsToRelativPositionInCanvas.
    /// </summary>
    private IEnumerable<PredefinedStepPointViewModel> CreatePredefinedStepPoints(Position<int>[] predefinedStepsBasePoints)
    {
      if (predefinedStepsBasePoints == null)
      {
        yield break;
      }

      foreach (var predefinedStepBasePoint in predefinedStepsBasePoints)
      {
        yield return new PredefinedStepPointViewModel(this, new Point(), Zoom) { RatioPoint = predefinedStepBasePoint.ToPoint() };
      }
    }

    private void MoveElementsToRelativPositionInCanvas()
    {
      ShapeSubLineViewModel[] currentAbsShapeLineSegments = absShapeLineSegments.ToArray();
      // The bounding box uses segment points and mark centres; start and end points lie on segment
      // ends, and predefined points are placed inside the box afterwards.
      List<Point> shapeLineSegmentPoints = currentAbsShapeLineSegments.SelectMany(e => e.Points).ToList();
      ShapeLineMark[] currentAbsShapeLineMarks = absShapeLineMarks.ToArray();
      List<Point> alllinePoints = shapeLineSegmentPoints.Concat(currentAbsShapeLineMarks.Select(e => e.UiCenterPoint)).ToList();
      //get topleft point of whole shapeline(segments, markers) inside drawingpanel.
      Point topLeftPoint = alllinePoints.MinXY();
      // Shifting by the top-left corner minus one margin puts the content a margin away from the
      // panel edges. For example, with points spanning X -40..60 and Y -30..10 and a margin of 5,
      // the offset is (-45, -35) and (-40, -30) moves to (5, 5).
      Point topLeftPointOffset = topLeftPoint.Subtract(ShapeLineDetailsHelper.MarginFactor * Zoom);
      //get dim of drawingpaneldim 

      Point drawingPanelDim = alllinePoints.MaxXY().Subtract(topLeftPoint);

      // The margin is added on both sides, so in the example above the panel becomes 110 x 50 for
      // content 100 x 40.
      Point drawingPanelDimWithRightBottomMargin = drawingPanelDim.Addition(2 * ShapeLineDetailsHelper.MarginFactor * Zoom);

      foreach (var shapeLineSegment in currentAbsShapeLineSegments)
      {
        for (int i = 0; i < shapeLineSegment.Points.Count; i++)
        {
          Point pointWithOffset = shapeLineSegment.Points[i];
          // Points are replaced in place in each segment's list, so the objects published below
          // carry canvas coordinates.
          shapeLineSegment.Points[i] = pointWithOffset.Subtract(topLeftPointOffset);
        }
      }

      var currentAbsStartEndPoints = absStartEndPoints.ToArray();
      foreach (ShapeLinePointViewModel shapeLinePoint in currentAbsStartEndPoints)
      {
        ShapeLinePointViewModel currentShapeLinePoint = shapeLinePoint;
        shapeLinePoint.UiCenterPoint = currentShapeLinePoint.UiCenterPoint.Subtract(topLeftPointOffset);
      }

      foreach (ShapeLineMark shapeLineMark in currentAbsShapeLineMarks)
      {
        ShapeLineMark shapeLineMarkContextForNullableWarnings = shapeLineMark;
        shapeLineMark.UiCenterPoint = shapeLineMarkContextForNullableWarnings.UiCenterPoint.Subtract(topLeftPointOffset);
      }

      PredefinedStepPointViewModel[] currentAbsPredefinedStepPoints = absPredefinedStepPoints.ToArray();

      foreach (PredefinedStepPointViewModel predefinedStepPoint in currentAbsPredefinedStepPoints)
      {
        // RatioPoint holds percentages (0..100) of the drawing size, with Y measured from the
        // bottom. For example, a 200 x 100 size with ratio (25, 40) gives (50, 60) before the
        // margin is added. Lines other than a left half are mirrored in X, giving (150, 60), as
        // ShapeLineDetailsHelper stores them.
        if (this.MainTableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf)
        {
          // Uses drawingPanelDim without margins and then adds one margin, matching the shift
          // applied to the lines above.
          predefinedStepPoint.UiCenterPoint = new Point(predefinedStepPoint.RatioPoint.X * drawingPanelDim.X / 100, drawingPanelDim.Y - (predefinedStepPoint.RatioPoint.Y * drawingPanelDim.Y / 100))
            .Addition(ShapeLineDetailsHelper.MarginFactor * Zoom);
        }
        else
        {
          predefinedStepPoint.UiCenterPoint = new Point(drawingPanelDim.X - (predefinedStepPoint.RatioPoint.X * drawingPanelDim.X / 100), drawingPanelDim.Y - (predefinedStepPoint.RatioPoint.Y * drawingPanelDim.Y / 100))
            .Addition(ShapeLineDetailsHelper.MarginFactor * Zoom);
        }
      }

      ShapeSubLines = currentAbsShapeLineSegments;
      StartEndPoints = currentAbsStartEndPoints;
      ShapeLineMarks = currentAbsShapeLineMarks;

      // Always replaced, so a connection line from an earlier build never survives into this one.
      this.PredefinedConnectionLine = new Polyline();

      if (this.MainTableItemShapeLineViewModel.ShapeCurveTypeForMainLine.Equals(ShapeCurveType.PresetStepping))
      {
        this.PredefinedStepPoints = currentAbsPredefinedStepPoints.ToList();
        // Uses PredefinedStepPoints after they are assigned, so the polyline follows the published
        // order.
        this.CreatePredefinedConnectionLine(this.PredefinedStepPoints);
      }
      else
      {
        this.PredefinedConnectionLine = new Polyline();
        this.PredefinedStepPoints = new List<PredefinedStepPointViewModel>();
      }
      
      // The panel size is set last, after every collection has been published.
      DrawingPanelHeight = drawingPanelDimWithRightBottomMargin.Y;
      DrawingPanelWidth = drawingPanelDimWithRightBottomMargin.X;
    }

    /// <summary>
    /// Builds the polyline from the start of the line through the given points to its end.
    /// ShapeSubLines.Last() is the segment at the start because segments run from end to start; a
    /// bind-off sub-line contributes its opposite end point.
    /// </summary>
    public void CreatePredefinedConnectionLine(IList<PredefinedStepPointViewModel> predefinedStepPointsForLine)
    {
      this.PredefinedConnectionLine = new Polyline();

      var points = new List<Point>();

      var firstSubLine = this.ShapeSubLines.Last();
      if(firstSubLine.TableItemShapeLineViewModel == null)
      {
        // With no view model on that segment the polyline stays empty and nothing else is added.
        return;
      }

      if (firstSubLine.TableItemShapeLineViewModel.IsInsertedByBindOffForSubLine)
      {
        points.Add(firstSubLine.Points.First());
      }
      else
      {
        points.Add(firstSubLine.Points.Last());
      }

      points.AddRange(predefinedStepPointsForLine.Select(e => e.UiCenterPoint));

      // ShapeSubLines.First() is the segment at the end of the line, so its end point closes the
      // polyline.
      firstSubLine = this.ShapeSubLines.First();
      if (firstSubLine.TableItemShapeLineViewModel.IsInsertedByBindOffForSubLine)
      {
        points.Add(firstSubLine.Points.Last());
      }
      else
      {
        points.Add(firstSubLine.Points.First());
      }

      foreach (var point in points)
      {
        this.PredefinedConnectionLine.Points.Add(point);
      }
    }

    private List<ShapeLineMark> CreateLineMarks(IEnumerable<ShapeLinePointViewModel> startAndEndPoint)
    {
      List<ShapeLineMark> shapeLineMarks = new List<ShapeLineMark>();

      ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> tableItemShapeMarkCollection = MainTableItemShapeLineViewModel.TableItemShapeMarkCollection;

      // An empty mark collection returns an empty list, and no mark handlers are attached.
      if (tableItemShapeMarkCollection.Any())
      {
        foreach (ITableItemShapeMarkViewModel tableItemShapeMarkViewModel in tableItemShapeMarkCollection)
        {
          // Removing before adding keeps exactly one subscription per mark, since this runs on
          // every rebuild.
          tableItemShapeMarkViewModel.ItemChanged -= TableItemShapeMarkViewModelOnItemChanged;
          tableItemShapeMarkViewModel.ItemChanged += TableItemShapeMarkViewModelOnItemChanged;

          // Start marks are anchored to the first point passed in, which is the start of the line;
          // others are anchored to the last. The offset in stitches has Y inverted and is scaled,
          // e.g. with Zoom 4 an offset (2, 3) adds (8, -12).
          shapeLineMarks.Add(tableItemShapeMarkViewModel.PositionAtShapeLine.Equals(ShapeMarkLinePos.AtStartPosition)
            ? new ShapeLineMark(startAndEndPoint.First().UiCenterPoint.Addition(tableItemShapeMarkViewModel.OffsetInStitchesAtShapeLine.InvertY().Multiply(Zoom)), Zoom)
            : new ShapeLineMark(startAndEndPoint.Last().UiCenterPoint.Addition(tableItemShapeMarkViewModel.OffsetInStitchesAtShapeLine.InvertY().Multiply(Zoom)), Zoom));
        }
      }

      return shapeLineMarks;
    }

    private void TableItemShapeMarkViewModelOnItemChanged(object sender, EventArgs<TableItemRefShapeMarkProperties> eventArgs)
    {
      // Only visibility and offset changes rebuild, and they do so at once rather than after a
      // transaction.
      switch (eventArgs.Argument)
      {
        case TableItemRefShapeMarkProperties.IsVisibleInDesignerView:
        case TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine:
        {
          CreateShapeComponents();
          break;
        }
        default:
        {
          return;
        }
      }
    }

    private void ClearAll()
    {
      // The abs* lists are nulled, so the next build starts from nothing.
      absShapeLineSegments = null;
      absPredefinedStepPoints = null;
      absShapeLineMarks = null;
      absStartEndPoints = null;
      StartEndPoints = new List<ShapeLinePointViewModel>();
      ShapeLineMarks = new List<ShapeLineMark>();
      ShapeSubLines = new List<ShapeSubLineViewModel>();
      this.PredefinedStepPoints = new List<PredefinedStepPointViewModel>();
      PredefinedConnectionLine = null;
      // Setting the main line to null also detaches its ItemChanged, collection and mark handlers
      // through the property setter.
      MainTableItemShapeLineViewModel = null;
      // A 20 x 20 panel is used when there is nothing to draw.
      DrawingPanelWidth = 20;
      DrawingPanelHeight = 20;
    }

    private ITableItemShapeLineViewModel GetTableItemShapeLineViewModelOfKey(Key16 currentShapeLineKey)
    {
      // A key that is neither the main line nor one of its sub-lines yields null; CreateNewSubLine
      // then draws that segment in magenta.
      if (!currentShapeLineKey.Equals(MainTableItemShapeLineViewModel.Key))
      {
        return MainTableItemShapeLineViewModel.SubTableItemShapeLineCollection.FirstOrDefault(e => e.Key.Equals(currentShapeLineKey));
      }

      return MainTableItemShapeLineViewModel;
    }

    private ShapeSubLineViewModel CreateNewSubLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel, List<Point> subLinePoints)
    {
      // Magenta marks segments whose owning line could not be found; all others use the colour of
      // their own line.
      Brush brush = tableItemShapeLineViewModel == null ? Brushes.Magenta : new SolidColorBrush(tableItemShapeLineViewModel.Color);
      return new ShapeSubLineViewModel(tableItemShapeLineViewModel, subLinePoints, brush, null);
    }

    /// <summary>
    /// Returns a frozen tiling brush covering 10 x 10 stitches, so the grid repeats every 10
    /// stitches. With Zoom 8 a tile is 80 x 80 with 8-unit cells.
    /// </summary>
    private Brush CreateStitchRasterBrush(SolidColorBrush gridBrush)
    {
      // A hidden grid returns a transparent brush instead of null, so the bound background always
      // has a value.
      if (!ShowGrid)
      {
        return Brushes.Transparent;
      }

      var nullColor = Brushes.Red;
      double size = Zoom;
      double stitchesAmount = 10;
      double totalsize = Zoom * stitchesAmount;
      var lineThickness = 0.8;
      Point origin = new Point(0, 0);

      var gridBrushForBrushing = new DrawingBrush();

      var pen = new Pen(gridBrush ?? nullColor, 0.2);



      DrawingGroup canvasDesign = new DrawingGroup();

      // Cells are outlined only above zoom 5; at smaller zooms only the tile border is drawn, with
      // a thinner pen.
      if (Zoom > 5)
      {
        for (var itemy = 0; itemy < stitchesAmount; itemy++)
        {
          // Each row outlines every second cell, and odd rows start one cell later, e.g. columns
          // 0, 2 … 8 on even rows and 1, 3 … 9 on odd rows, forming a checker pattern of 50
          // outlined cells per tile.
          for (var itemx = 0; itemx < stitchesAmount; itemx += 2)
          {
            if (itemx == 0 && itemy % 2 != 0)
            {
              itemx++;
            }

            canvasDesign.Children.Add(new GeometryDrawing(
              Brushes.Transparent,
              pen,
              new RectangleGeometry(new Rect(itemx * size,
                itemy * size,
                size,
                size))));
          }
        }
      }
      else
      {
        lineThickness = 0.3;
      }

      // Semi-transparent light pen for the tile border, which marks each 10-stitch block.
      var fillSquare = new SolidColorBrush(Color.FromArgb(128, 240, 240, 240));

      var gdTransparent = new GeometryDrawing(
        Brushes.Transparent, new Pen(fillSquare, lineThickness),
        new RectangleGeometry(new Rect(0, 0, totalsize, totalsize)));

      canvasDesign.Children.Add(gdTransparent);

      gridBrushForBrushing.Drawing = canvasDesign;
      // Absolute viewport units tie the tile size to canvas units, so it tracks Zoom instead of
      // the size of the filled area.
      gridBrushForBrushing.Viewport = new Rect(origin, origin.Addition(totalsize, totalsize));
      gridBrushForBrushing.ViewportUnits = BrushMappingMode.Absolute;
      gridBrushForBrushing.TileMode = TileMode.Tile;

      // Freezing makes the brush unmodifiable, which WPF needs before the brush can be used from
      // other threads.
      gridBrushForBrushing.Freeze();

      return gridBrushForBrushing;
    }

    public override void Cleanup()
    {
      // Reverses the constructor's selection and transaction subscriptions; without this the
      // global services keep the view model reachable and keep calling it.
      DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItemsChanged -= this.SelectedShapeLineViewModelsOnSelectedItemsChanged;
      DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedShapeSubLineViewModels.SelectedItemsChanged -= this.SelectedShapeSubLineViewModelsOnSelectedItemsChanged;
      ShapeSubLines.ForEach(e => e.Cleanup());
      var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
      transactionManager.TransactionStarted -= OnTransactionStarted;
      transactionManager.TransactionClosed -= OnTransactionClosed;
      // Goes through the property setter so the line, collection and mark handlers are removed
      // too.
      MainTableItemShapeLineViewModel = null;
      base.Cleanup();
    }
  }
}
