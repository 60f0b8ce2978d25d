/*
 * Shows a shape's knitting range yarn and module text as one line per entry and lets the user
 * place it, storing the position in the base element's KnittingRangePosition. Refresh rebuilds the
 * text from the stepping-info business data and runs again on each language change.
 */
using System.Linq;
using System.Text;
using static Lanvemex.DependencyInjectionFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SteppingInfos
{
    public class SteppingInfoKnittingRangePlacementsViewModel : SteppingInfoTextViewModelBase
    {
        #region Constructors
        /// <summary>
        /// The default position (20, 0) is used while the stored position is (0, 0).
        /// </summary>
        public SteppingInfoKnittingRangePlacementsViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel) : 
            base(telrozoSingleShapeViewModel, new System.Windows.Point(20, 0))
        {
            TransformDataToUiPositionRequest();
        }

        #endregion

        #region Public methods
        public override void Refresh()
        {
            // A shape for another size leaves Text as it was instead of clearing it.
            if (!TelrozoSingleShapeViewModel.IsSingleShapeForActiveSize)
            {
                return;
            }

            var collection =
                TelrozoSingleShapeViewModel.Shaping.SteppingInfoBusiness.GetKnittingRangeYarnAndModuleText(TelrozoSingleShapeViewModel.SingleShapeViewModel);
            var steppingInfoString = new StringBuilder();

            foreach (var stringArray in collection.ToList())
            {
                // Each entry contributes its first two strings separated by two spaces and ended
                // by a newline; for entries "A" and "B" the line is "A  B".
                steppingInfoString.AppendFormat(stringArray[0] + "  " + stringArray[1] + '\n');
            }

            Text = steppingInfoString.ToString();
        }

        #endregion

        #region Internal hooks

        internal override void UpdateDebugOutput()
        {
            DataPosition4DebugOutput = TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.KnittingRangePosition.ToPoint();
        }
        #endregion

        #region Internal hooks (DO NOT USE)
        public sealed override void TransformDataToUiPositionRequest()
        {
            TransformDataToUiPosition(TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.KnittingRangePosition);
        }

        public override void UiPositionHasChanged()
        {
            TelrozoSingleShapeViewModel.SingleShapeViewModel.BaseShapeElementViewModel.SteppingTextPositionsRef.KnittingRangePosition =
                ConvertUiPositionToDataPosition(UiPosition);

            UpdateDebugOutput();
        }
        #endregion

        #region Language

        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            Refresh();
        }

        #endregion
    }
}
