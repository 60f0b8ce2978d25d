/*
 * View model behind the grading view. It declares no members of its own, so the shape data, mixed
 * items, commands and cleanup that the controller uses all come from TelrozoViewViewModelBase. The
 * HelpTopic attribute links it to the shape-grading help topic.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Views.ViewSettings;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary.Interfaces;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.TelrozoViews.Views
{
    /// <summary>
    ///     ViewModel of the GradingView.
    /// </summary>
    [HelpTopic(HelpTopicId.View_ShapeGrading)]
    public class GradingViewViewModel : TelrozoViewViewModelBase
    {
        #region ctor + init

        public GradingViewViewModel() 

        {

        }

        #endregion
    }
}
