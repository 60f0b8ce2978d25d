using ActiproSoftware.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.UI.ITelrozoViews;
using System;
using System.Windows;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// view model of class DrawingOptionsControl
    /// </summary>
    public class DrawingOptionsControlViewModel : ViewModelBase
    {
        #region Fields


        private readonly IGlobalStatus globalStatus;
        private DrawingOptionViewModelBase currentDrawingOptionViewModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingOptionsControlViewModel" /> class.
        /// </summary>
        public DrawingOptionsControlViewModel()
        {
            // The global status is fetched once and kept. The same instance must be used to
            // unsubscribe in Cleanup.
            globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            globalStatus.CurrentDrawingToolChanged += OnCurrentDrawingToolChanged;

            DrawingCircleViewModel = new DrawingCircleOptionViewModel();
            DrawingDeleteNeedleViewModel = new DrawingDeleteNeedleOptionViewModel();
            DrawingDeleteRowViewModel = new DrawingDeleteRowOptionViewModel();
            DrawingFillingViewModel = new DrawingFillingOptionViewModel();
            DrawingInsertNeedleViewModel = new DrawingInsertNeedleOptionViewModel();
            DrawingInsertRowViewModel = new DrawingInsertRowOptionViewModel();
            DrawingLineViewModel = new DrawingLineOptionViewModel();
            DrawingMultiCopyViewModel = new DrawingMultiCopyOptionViewModel();
            DrawingPencilViewModel = new DrawingPencilOptionViewModel();
            DrawingPolygonViewModel = new DrawingPolygonOptionViewModel();
            DrawingRectangleViewModel = new DrawingRectangleOptionViewModel();
            DrawingTextViewModel = new DrawingTextOptionViewModel();
            DrawingMoveShapeOptionViewModel = new DrawingMoveShapeOptionViewModel();

            // Picks the options for the tool that is already active, since the event reports only
            // later switches. The per-tool view models are created first because this call uses
            // them.
            OnCurrentDrawingToolChanged(this, new EventArgs<IDrawing>(globalStatus.CurrentActiveIDrawing));
            // The reset command is enabled only while an active drawing tool reports that it can
            // go back to its defaults.
            ResetDrawingSettingsCommand = new ActionRibbonCommand(OnResetDrawingSettingsCommandExecute, OnResetDrawingSettingsCommandCanExecute, true);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ResetDrawingSettings, ResetDrawingSettingsCommand);
            // No can-execute check is passed here. The command relies on the multi-copy view model
            // to handle the call when multi-copy is not active.
            SetSelectionForBeginningCommand = new ActionRibbonCommand(OnSetSelectionForBeginningCommandExecute, null, true);
            LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.SetSelectionForBeginning, SetSelectionForBeginningCommand);
        }

        #endregion Constructors

        #region Public Properties

        public DrawingOptionViewModelBase CurrentDrawingOptionViewModel
        {
            get
            {
                return currentDrawingOptionViewModel;
            }
            // The outgoing options are always saved, even when the same value is assigned again.
            // Change notification is raised only on a real change.
            set
            {
                SaveLastDrawingOption();

                if (currentDrawingOptionViewModel != value)
                {
                    currentDrawingOptionViewModel = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public DrawingCircleOptionViewModel DrawingCircleViewModel { get; private set; }

        public DrawingDeleteNeedleOptionViewModel DrawingDeleteNeedleViewModel { get; private set; }

        public DrawingDeleteRowOptionViewModel DrawingDeleteRowViewModel { get; private set; }

        public DrawingFillingOptionViewModel DrawingFillingViewModel { get; private set; }

        public DrawingInsertNeedleOptionViewModel DrawingInsertNeedleViewModel { get; private set; }

        public DrawingInsertRowOptionViewModel DrawingInsertRowViewModel { get; private set; }

        public DrawingLineOptionViewModel DrawingLineViewModel { get; private set; }

        public DrawingMoveShapeOptionViewModel DrawingMoveShapeOptionViewModel { get; private set; }

        public DrawingMultiCopyOptionViewModel DrawingMultiCopyViewModel { get; private set; }

        public DrawingPencilOptionViewModel DrawingPencilViewModel { get; private set; }

        public DrawingPolygonOptionViewModel DrawingPolygonViewModel { get; private set; }

        public DrawingRectangleOptionViewModel DrawingRectangleViewModel { get; private set; }

        /// <summary>
        /// This always returns null. The XAML element of the same name is a separate field of the
        /// control.
        /// </summary>
        public System.Windows.FrameworkElement DrawingSelectionControl
        {
            get
            {
                return null;
            }
        }

        public DrawingTextOptionViewModel DrawingTextViewModel { get; private set; }

        public ActionRibbonCommand ResetDrawingSettingsCommand { get; set; }

        public ActionRibbonCommand SetSelectionForBeginningCommand { get; set; }

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Unlike the field, this resolves the global status from the container on every read.
        /// </summary>
        public IGlobalStatus GlobalStatus
        {
            get
            {
                return DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// The event is unsubscribed first, so no tool switch can reach the child view models while
        /// they are being cleaned up.
        /// </summary>
        public override void Cleanup()
        {
            globalStatus.CurrentDrawingToolChanged -= OnCurrentDrawingToolChanged;
            DrawingCircleViewModel.Cleanup();
            DrawingDeleteNeedleViewModel.Cleanup();
            DrawingDeleteRowViewModel.Cleanup();
            DrawingFillingViewModel.Cleanup();
            DrawingInsertNeedleViewModel.Cleanup();
            DrawingInsertRowViewModel.Cleanup();
            DrawingLineViewModel.Cleanup();
            DrawingMultiCopyViewModel.Cleanup();
            DrawingPencilViewModel.Cleanup();
            DrawingPolygonViewModel.Cleanup();
            DrawingRectangleViewModel.Cleanup();
            DrawingTextViewModel.Cleanup();
            DrawingMoveShapeOptionViewModel.Cleanup();

            base.Cleanup();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The order of the checks matters. A tool that implements several interfaces gets the
        /// first match, so multi-copy wins over the rest and the filling-line check comes before
        /// the filling check. A null tool or an unmatched type leaves the current options
        /// unchanged.
        /// </summary>
        private void OnCurrentDrawingToolChanged(object sender, EventArgs<IDrawing> e)
        {
            var drawingTool = e.Argument;

            if (drawingTool != null)
            {
                if (drawingTool is IDrawingMultiCopy)
                {
                    DrawingMultiCopyViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingMultiCopyViewModel;

                    // When multi-copy becomes active and its option allows it, the starting
                    // selection is applied at once.
                    if (DrawingMultiCopyViewModel.IsEnabledSelectionForBeginning)
                    {
                        DrawingMultiCopyViewModel.SetSelectionForBeginning();
                    }
                }
                else if (drawingTool is IDrawingLine)
                {
                    DrawingLineViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingLineViewModel;
                }
                else if (drawingTool is IDrawingCircle)
                {
                    DrawingCircleViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingCircleViewModel;
                }
                else if (drawingTool is IDrawingDeleteNeedle)
                {
                    DrawingDeleteNeedleViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingDeleteNeedleViewModel;
                }
                else if (drawingTool is IDrawingDeleteRow)
                {
                    DrawingDeleteRowViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingDeleteRowViewModel;
                }
                else if (drawingTool is IDrawingText)
                {
                    DrawingTextViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingTextViewModel;
                }
                else if (drawingTool is IDrawingInsertNeedle)
                {
                    DrawingInsertNeedleViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingInsertNeedleViewModel;
                }
                else if (drawingTool is IDrawingInsertRow)
                {
                    DrawingInsertRowViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingInsertRowViewModel;
                }
                else if (drawingTool is IDrawingRectangle)
                {
                    DrawingRectangleViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingRectangleViewModel;
                }
                else if (drawingTool is IDrawingFillingLine)
                {
                    // Filling-line tools and filling tools share one options view model.
                    DrawingFillingViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingFillingViewModel;
                }
                else if (drawingTool is IDrawingFilling)
                {
                    DrawingFillingViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingFillingViewModel;
                }
                else if (drawingTool is IDrawingPencil)
                {
                    DrawingPencilViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingPencilViewModel;
                }
                else if (drawingTool is IDrawingPolygon)
                {
                    DrawingPolygonViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingPolygonViewModel;
                }
                else if (drawingTool is IDrawingMoveShape)
                {
                    DrawingMoveShapeOptionViewModel.DrawingTool = drawingTool;
                    CurrentDrawingOptionViewModel = DrawingMoveShapeOptionViewModel;
                }
            }
        }

        private bool OnResetDrawingSettingsCommandCanExecute(object obj)
        {
            return DrawingOptionsHelper.CanResetDrawingOptions();
        }

        private void OnResetDrawingSettingsCommandExecute()
        {
            DrawingOptionsHelper.ResetDrawingOptions();
        }

        private void OnSetSelectionForBeginningCommandExecute()
        {
            DrawingMultiCopyViewModel.SetSelectionForBeginning();
        }

        private void SaveLastDrawingOption()
        {
            if (this.CurrentDrawingOptionViewModel != null)
            {
                this.CurrentDrawingOptionViewModel.SaveOptions();
            }
        }
        #endregion Private Methods
    }
}
