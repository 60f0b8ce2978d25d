using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.AppConfigurationData;
using Lanvemex.Components.Data.AppConfigurationData.ApparelConfiguration.Measurement;
using Lanvemex.Components.Data.AppConfigurationData.ApparelConfiguration.ShapeChain;
using Lanvemex.Components.Data.AppConfigurationData.Grading;
using Lanvemex.Components.Data.HelpData;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.FabricPiece;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Shape.ControlPoint;
using Lanvemex.Components.Data.PatternData.Shape.Dimension;
using Lanvemex.Components.Data.PatternData.Shape.Embroidery;
using Lanvemex.Components.Data.PatternData.Shape.Indicator;
using Lanvemex.Components.Data.PatternData.Shape.KnittingRange;
using Lanvemex.Components.Data.PatternData.Shape.MaterialTrimming;
using Lanvemex.Components.Data.PatternData.Shape.NeckLine;
using Lanvemex.Components.Data.PatternData.Shape.Point;
using Lanvemex.Components.Data.PatternData.Shape.ShapeChain;
using Lanvemex.Components.Data.PatternData.Shape.ShapeChain.ShapeChainPoint;
using Lanvemex.Components.Data.PatternData.Shape.Size;
using Lanvemex.Components.Data.PatternData.Style;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Input;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.BasicControls.Interfaces;
using Lanvemex.Components.UI.BasicControls.Services.ApplicationClosing.Interfaces;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.Aop.Services;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.Interfaces;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.Interfaces.Base;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.ShapeRulesManagement;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.ShapeSizeSetting;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.ShapeSizeSetting.Data;
using Lanvemex.Components.UI.Common.ViewModelsAndServices.Simulation;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.Base;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPieceMaterialTrimming;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPieceNeckLine;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.TELROZOApi;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.TELROZOApi.TELROZOApiStructure;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeDimension;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeDrawing;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeEmbroidery;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeIndicators;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeKnittingRanges;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeModification;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapePoint;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapePoint.PointRelation;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.ShapeSize;
using Lanvemex.Components.UI.TelrozoViews.Views.DrawTools;
using Lanvemex.Components.UI.TelrozoViews.Views.ViewSettings;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ImageLibrary.Interfaces;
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

        /// <summary>
        /// All state and commands come from the base class; the view model gets its shape data
        /// through the ShapeData property, which the controller sets in Init before calling
        /// UpdateMixedItems, so mixed items stay empty until then.
        /// </summary>
        public GradingViewViewModel() 

        {

        }

        #endregion
    }
}
