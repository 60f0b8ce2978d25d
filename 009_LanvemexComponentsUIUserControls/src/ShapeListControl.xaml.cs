/*
 * Code-behind that links a shape list view to the ShapeListControlViewModel held in its
 * DataContext. Data and all command handlers go through that view model, so DataContext must be
 * set to one before they run. A double-click on a shape opens a line shape editor through the
 * application service. Three routed commands hand new, delete and rename of shape sizes to the
 * view model.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows;
    using System.Windows.Input;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.BasicControls.Controls;
    using Lanvemex.Components.UI.Dialogs;
    using Lanvemex.Components.UI.Services;

    /// <summary>
    /// Interaction logic for ShapeListControl.xaml
    /// </summary>
    public partial class ShapeListControl : UserControlBase, IShapeListControl
    {
        /// <summary>
        /// These static routed commands are bound in the XAML CommandBindings. Each is enabled only
        /// while the view model's IsTelrozo is false.
        /// </summary>
        public static RoutedCommand NewShapeSizeCommand = new RoutedCommand();
        /// <summary>
        /// Delete and rename read their target from the command parameter, which must be a
        /// ShapeNavigationBarItem.
        /// </summary>
        public static RoutedCommand DeleteShapeSizeCommand = new RoutedCommand();
        public static RoutedCommand RenameShapeSizeCommand = new RoutedCommand();

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeListControl"/> class.
        /// </summary>
        public ShapeListControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public IShapeData Data
        {
            // Reads and writes go straight to the view model, so the control keeps no copy of the
            // shape data.
            get => this.ViewModel.ShapeData;
            set => this.ViewModel.ShapeData = value;
        }

        /// <summary>
        /// A hard cast, so a DataContext of another type throws InvalidCastException on each
        /// access.
        /// </summary>
        internal ShapeListControlViewModel ViewModel => (ShapeListControlViewModel)this.DataContext;

        /// <summary>
        /// Handles the PreviewMouseLeftButtonDown event of the ElementPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param><param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ElementPanelPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double-click on an element whose DataContext is a SingleShapeItem with a
            // shape set opens the editor; other clicks pass through and are not marked handled.
            if ((e.OriginalSource as FrameworkElement)?.DataContext is SingleShapeItem shapeItem &&
                shapeItem.SingleShape != null &&
                e.ClickCount == 2)
            {
                var applicationService = DependencyInjectionFactory.GetInstance<IApplicationService>();
                // The wait cursor is set on this control only, for the duration of OpenView.
                Cursor = Cursors.Wait;
                applicationService.ViewManagerService.OpenView(
                                      new OpenLineShapeEditorViewParameter { SingleShape = shapeItem.SingleShape });
                   // The cursor is reset to Arrow rather than to whatever it was before.
                   Cursor = Cursors.Arrow;
            }
        }

        private void NewShapeSizeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !ViewModel.IsTelrozo;
        }

        /// <summary>
        /// Creating a size needs no parameter, unlike delete and rename.
        /// </summary>
        private void NewShapeSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((ShapeListControlViewModel)this.DataContext).NewShapeSize();
        }

        private void DeleteShapeSizeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !ViewModel.IsTelrozo;
        }

        private void DeleteShapeSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The as cast gives null for any other parameter type, and the command then does
            // nothing.
            var shapeSizeNavigationBarItem = e.Parameter as ShapeNavigationBarItem;
            if (shapeSizeNavigationBarItem != null)
            {
                ((ShapeListControlViewModel)this.DataContext).DeleteShapeSize(shapeSizeNavigationBarItem.ShapeSize);
            }
        }

        private void RenameShapeSizeCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !ViewModel.IsTelrozo;
        }

        private void RenameShapeSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // As with delete, a missing or foreign parameter makes rename do nothing; rename
            // passes the whole item rather than only its ShapeSize.
            var shapeSizeNavigationBarItem = e.Parameter as ShapeNavigationBarItem;
            if (shapeSizeNavigationBarItem != null)
            {
                ((ShapeListControlViewModel)this.DataContext).RenameShapeSize(shapeSizeNavigationBarItem);
            }
        }
    }
}
