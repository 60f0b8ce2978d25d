/*
 * Base for text blocks the user can place on the shape view, converting between stored data
 * positions and on-screen points. Subclasses supply where the data position lives:
 * TransformDataToUiPositionRequest reads it and calls TransformDataToUiPosition, and
 * UiPositionHasChanged, run by the UiPosition setter, writes the converted point back. Because
 * setting UiPosition from data runs that hook, loading a position also stores it again after
 * integer conversion.
 */
using Lanvemex.Components.Data;
using static Lanvemex.DependencyInjectionFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
    public abstract class SteppingInfoItemsPositionBaseViewModel : ViewModelBase
    {
        #region Constructors
        protected SteppingInfoItemsPositionBaseViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, System.Windows.Point defaultDataPositionInCm)
        {
            TelrozoSingleShapeViewModel = telrozoSingleShapeViewModel;
            // Kept as an integer data position so it can replace an unset stored position without
            // further conversion.
            DefaultDataPositionInCm = defaultDataPositionInCm.ToPositionInt();
        }

        #endregion
        #region Public properties

        public TelrozoSingleShapeViewModel TelrozoSingleShapeViewModel { get; set; }

        private System.Windows.Point uiPosition;
        public System.Windows.Point UiPosition
        {
            get => uiPosition;
            set
            {
                if (uiPosition == value)
                {
                    return;
                }

                uiPosition = value;

                OnAutoPropertyChanged();

                UiPositionHasChanged();
            }
        }

        public bool IsDebugShowDebugOutput => TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsDebugShowDebugOutput;

        private System.Windows.Point dataPosition4DebugOutput;
        public System.Windows.Point DataPosition4DebugOutput
        {
            get => dataPosition4DebugOutput;
            set
            {
                if (dataPosition4DebugOutput == value)
                {
                    return;
                }

                dataPosition4DebugOutput = value;

                OnAutoPropertyChanged();
            }
        }

        public Position<int> DefaultDataPositionInCm { get; }
        #endregion

        #region Public properties

        private bool isReadOnly;
        public bool IsReadOnly
        {
            get => isReadOnly;
            set
            {
                if (isReadOnly == value)
                {
                    return;
                }

                isReadOnly = value;

                OnAutoPropertyChanged();
            }
        }
        #endregion

        #region Internal hooks

        internal void TransformDataToUiPosition(Position<int> dataPosition)
        {
            // Nothing is placed until the shape's bulk change has finished; a later request is
            // needed to position the block.
            if (!TelrozoSingleShapeViewModel.IsBulkChangeFinished)
            {
                return;
            }

            // (0, 0) counts as never set, so a block stored exactly at the origin moves to the
            // default; through the UiPosition setter that default is then written back to data.
            if (dataPosition.X == 0 && dataPosition.Y == 0)
            {
                // Set the default position
                dataPosition = DefaultDataPositionInCm;
            }

            UpdateDebugOutput();
            UiPosition = ConvertDataPositionToUiPosition(dataPosition);
        }

        internal System.Windows.Point ConvertDataPositionToUiPosition(Position<int> dataPosition)
        {
            // Converts in four steps: data to point, invert Y, add the shape's visual offset,
            // scale by zoom. ConvertUiPositionToDataPosition applies the matching steps in reverse
            // order and ends with the conversion to integers.
            return dataPosition.ToPoint()
                .InvertY()
                .Addition(TelrozoSingleShapeViewModel.VisualOffsetOfDrawingVisuals)
                .Multiply(TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.Zoom);
        }

        internal Position<int> ConvertUiPositionToDataPosition(System.Windows.Point uiPoint)
        {
            return uiPoint.Divide(TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.Zoom)
                .Subtract(TelrozoSingleShapeViewModel.VisualOffsetOfDrawingVisuals)
                .InvertY()
                .ToPositionInt();
        }

        internal virtual void UpdateDebugOutput()
        {
            // Reports an empty point; subclasses replace this with their stored data position.
            DataPosition4DebugOutput = new System.Windows.Point(); // Just to be overridden by the real implementation
        }
        #endregion

        #region Behavior hooks

        public abstract void UiPositionHasChanged();
        #endregion
        #region Behavior hooks (SHOULD BE IMPLEMENTED BUT DO NOT USE)

        public abstract void TransformDataToUiPositionRequest();
        #endregion
    }
}
