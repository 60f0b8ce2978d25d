using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.Views.Helpers;
using Lanvemex.Translation;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Views.ShapeLineItems
{
    /// <summary>
    /// A selectable step point drawn on the shape line detail panel; it knows its owning view model
    /// and carries a RatioPoint besides its UI position. Its delete command removes the point from
    /// the owner's list and recomputes base points from the remaining ones. It writes them to the
    /// main line's curve parameters inside a transaction and then rebuilds the line geometry.
    /// </summary>
    public class PredefinedStepPointViewModel : ShapeLinePointViewModel, ISelectable
    {
        #region Instance Fields

        private ActionRibbonCommand deletePredefinedPointCommand;
        private bool isSelected;
        /// <summary>
        /// GetInsertIndexForPredefinedSteps orders step points by the Y value of this point.
        /// </summary>
        private Point ratioPoint;

        #endregion

        #region Constructors

        public PredefinedStepPointViewModel(ShapeLineDetailsViewModel shapeLineDetailsViewModel, Point uiPoint, double zoom) : base(uiPoint, zoom)
        {
            ShapeLineDetailsViewModel = shapeLineDetailsViewModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The owner whose PredefinedStepPoints list holds this point; the delete command removes
        /// the point from that list.
        /// </summary>
        public ShapeLineDetailsViewModel ShapeLineDetailsViewModel { get; }

        public Point RatioPoint
        {
            get => ratioPoint;
            set
            {
                if (ratioPoint == value)
                {
                    return;
                }

                ratioPoint = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// The setter discards the value, so the text always comes from the translation table.
        /// </summary>
        public override string ToolTip { get => TranslationManager.Translation["ShapeLineDetailsView_BasePoint_ToolTip"].ToString(); set { } }

        public ActionRibbonCommand DeletePredefinedPoint
        {
            get
            {
                // Created on first read and then cached, so bindings keep getting the same command
                // instance.
                return deletePredefinedPointCommand ?? (deletePredefinedPointCommand = new ActionRibbonCommand(DeletePredefinedPointCommand_Executed)
                {
                    ImageSourceSmall = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(16, 16),
                    ImageSourceLarge = ImageLibrary.LoadVectorGraphic("Delete16").CreateBitmap(32, 32),
                    LabelTranslationKey = "ShapeGradingViewModel_DrawingToolEraser_Label"
                });
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion

        #region EventHandling Methods

        private void DeletePredefinedPointCommand_Executed()
        {
            if (ShapeLineDetailsViewModel == null)
            {
                return;
            }

            ShapeLineDetailsViewModel svm = ShapeLineDetailsViewModel;
            // The removal must happen before CreatePredefinedStepsBasePoints, which builds one
            // base point for each entry still in the list.
            ShapeLineDetailsViewModel.PredefinedStepPoints.Remove(this);
            Position<int>[] predefinedStepBasePoints = ShapeLineDetailsHelper.CreatePredefinedStepsBasePoints(svm);

            // The curve data update and the geometry rebuild both run inside one TransactionUnit,
            // which ends when the using block disposes it.
            using (new TransactionUnit(TransactionId.Table_ShapeLine_CurveDataChanged))
            {
                svm.MainTableItemShapeLineViewModel.CurveParameterForMainLine.PredefinedStepsBasePoints = predefinedStepBasePoints;
                DependencyInjectionFactory.GetInstance<IShaping>().SingleShapeBusiness.UpdateShapeLineGeometry(svm.MainTableItemShapeLineViewModel, true);
            }
        }
        #endregion
    }
}
