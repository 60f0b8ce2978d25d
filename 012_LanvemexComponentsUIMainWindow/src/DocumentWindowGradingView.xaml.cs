/*
 * Hosts a grading view inside a docking document window. Initialize stores the layout type,
 * resolves an IGradingView from the dependency-injection factory and hands it the shape data. It
 * then places that view's visual into the presenter and sets the tab icon and title. The presenter
 * gets its content only in Initialize, so that call has to follow construction.
 */
namespace Lanvemex.Components.UI.MainWindow
{
    using System.Windows.Media;
    using ActiproSoftware.Windows.Controls.Docking;
    using Data.PatternData.Shape;
    using ITelrozoViews;

    /// <summary>
    /// Interaction logic for DocumentWindowGradingView.xaml
    /// </summary>
    public partial class DocumentWindowGradingView : DocumentWindowBase
    {

        #region Constructors

        public DocumentWindowGradingView()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Public Methods

        public void CopyViewSettings()
        {
            // does nothing
        }

        public void Initialize(IShapeData shapeData, DocumentWindowLayoutType documentWindowLayoutType)
        {
            DocumentWindowLayoutType = documentWindowLayoutType;
            View = DependencyInjectionFactory.GetInstance<IGradingView>();
            View.Init(shapeData);

            var gradingView = View as IGradingView;
            if (gradingView != null)
            {
                presenter.Content = gradingView.View;
            }

            ImageSource = Lanvemex.ImageLibrary.LoadVectorGraphic("FormularShapeView16", false).CreateBitmap(16, 16);
            // The title is a binding to the ShapeMeasureView entry of the data context's
            // Translation indexer, so it follows that entry rather than being fixed once.
            SetBinding(TitleProperty, new System.Windows.Data.Binding("Translation[ShapeMeasureView]"));
        }

        #endregion Public Methods
    }
}
