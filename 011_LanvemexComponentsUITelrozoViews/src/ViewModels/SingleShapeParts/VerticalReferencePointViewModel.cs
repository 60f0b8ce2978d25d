/*
 * A point part of a single shape whose position in centimetres is set once by its constructor; all
 * other behaviour comes from PointViewModelBase.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    public class VerticalReferencePointViewModel : PointViewModelBase
    {
        public VerticalReferencePointViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, Point positionInCm)
            : base(telrozoSingleShapeViewModel)
        {
            PositionInCm = positionInCm;
        }
    }
}
