/*
 * Holds the contour summaries of a shape's base element as a list of item view models and manages
 * where that text block sits on screen. RefreshAll rebuilds the list from the stepping-info
 * business data, cleaning up old items first so their event subscriptions are removed; the
 * position logic comes from the base class and reads and writes the base element's
 * GeometryPosition.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.Business.SelectionService;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.DependencyInjectionFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
    public sealed class SteppingInfoContoursViewModel : SteppingInfoItemsPositionBaseViewModel
    {
        #region Constructors
        /// <summary>
        /// Bind-off shapes get a default of (-10, 20) and all other kinds (-10, 50); the default
        /// applies only while the stored position is (0, 0). The constructor then places the block
        /// from the stored data.
        /// </summary>
        public SteppingInfoContoursViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel) : 
            base(
                telrozoSingleShapeViewModel, 
                telrozoSingleShapeViewModel.SingleShapeViewModel.FabricPieceViewModel.ShapeKind == Lanvemex.Components.Data.PatternData.Tables.SingleShapeKind.Bindoff ? 
                    new System.Windows.Point(-10, 20) : 
                    new System.Windows.Point(-10, 50))
        {
            TransformDataToUiPositionRequest();
        }
        #endregion

        #region Public properties
        public ObservableCollection<SteppingInfoContourItemViewModel> Items { get; } = new();
        #endregion

        #region Public methods

        public void RefreshAll()
        {
            #region Needed because of destructive operations with SteppingInfoContourItemViewModel

            // Cleanup comes before Clear because Clear alone would leave each item subscribed to
            // its line's view models and the global selection service.
            Items.ForEach(c =>
            {
                c.Cleanup();
            });

            #endregion

            Items.Clear();

            // For a shape not belonging to the active size, or one without a base element, the
            // list stays empty.
            if (! TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
            {
                return;
            }
            
            var baseShapeElement = TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeElementViewModelCollection.FirstOrDefault(c =>
                c.ShapeElementType.Equals(ShapeElementType.Base));

            if (baseShapeElement == null)
            {
                return;
            }

            // Each entry pairs a shape line view model as key with its declaration string as
            // value; entries are added in reverse of the returned order.
            var steppingInfos = TelrozoSingleShapeViewModel.Shaping.SteppingInfoBusiness.GetSteppingInfoOfShapeElement(baseShapeElement);

            foreach (var tableItem in steppingInfos.Reverse())
            {
                Items.Add(new SteppingInfoContourItemViewModel(tableItem.Key, tableItem.Value));
            }
        }

        public override void Cleanup()
        {
            #region Needed because of destructive operations with SteppingInfoContourItemViewModel

            Items.ForEach(c =>
            {
                c.Cleanup();
            });

            #endregion

            base.Cleanup();
        }

        /// <summary>
        /// Stores the dragged UI position back in data coordinates, then updates the debug readout
        /// from the stored value.
        /// </summary>
        public override void UiPositionHasChanged()
        {
            TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.GeometryPosition =
                ConvertUiPositionToDataPosition(UiPosition);

            UpdateDebugOutput();
        }

        public override void TransformDataToUiPositionRequest()
        {
            TransformDataToUiPosition(TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.GeometryPosition);
        }

        
        #endregion

        #region Internal hooks

        internal override void UpdateDebugOutput()
        {
            DataPosition4DebugOutput = TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.GeometryPosition.ToPoint();
        }
        #endregion
    }
}
