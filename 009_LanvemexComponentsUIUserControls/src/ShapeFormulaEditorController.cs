/*
 * Pairs one ShapeFormulaEditorView, created with the controller, with a
 * ShapeFormulaEditorViewModel. Each Init overload builds a new view model from one kind of source.
 * Init must run before any other member, because viewModel is null until then. InitView binds
 * three view properties to the view model and then places the caret at the end of the formula.
 * Cleanup cleans the view first and then the view model.
 */
using System.Windows.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls {
    public class ShapeFormulaEditorController : IShapeFormulaEditorController, ICleanup {
        public bool CanCommitFormulaExpression {
            get { return viewModel.HasNameError; }
        }

        public string FormulaExpression {
            get { return viewModel.FormulaExpression; }
        }

        public System.Windows.FrameworkElement View {
            get { return view; }
        }

        public bool CommitFormulaExpression() {
            // Passes the view model's save result straight through to the caller.
            return viewModel.SaveFormulaExpression();
        }

        public void Init(ITableItemFormulaViewModel tableItemFormulaViewModel) {
            this.viewModel = new ShapeFormulaEditorViewModel(tableItemFormulaViewModel);
            // DataContext is set before InitView so that the view's ViewModel property already
            // returns the new instance when the bindings start.
            view.DataContext = viewModel;
            InitView();
        }

        public void Init(ITableItemDimensioningViewModel tableItemDimensioningViewModel) {
            this.viewModel = new ShapeFormulaEditorViewModel(tableItemDimensioningViewModel);
            view.DataContext = viewModel;
            InitView();
        }

        public void Init(IShapeDataViewModel shapeDataViewModel) {
            this.viewModel = new ShapeFormulaEditorViewModel(shapeDataViewModel);
            view.DataContext = viewModel;
            InitView();
        }

        public void Cleanup() {
            view.Cleanup();
            viewModel.Cleanup();
        }

        private ShapeFormulaEditorViewModel viewModel;

        private readonly ShapeFormulaEditorView view = new ShapeFormulaEditorView();

        private void InitView() {
            // Each binding names the view model as its Source explicitly instead of relying on
            // DataContext. The caret binding is two-way through the view's metadata; the other two
            // only flow from view model to view.
            var caretPositionBinding = new Binding(Property.NameOf(() => viewModel.CaretPosition)) {Source = viewModel};
            view.SetBinding(ShapeFormulaEditorView.FormulaCaretPositionProperty, caretPositionBinding);

            var selectedFormulaTextBinding = new Binding(Property.NameOf(() => viewModel.SelectedFormulaText)) {Source = viewModel};
            view.SetBinding(ShapeFormulaEditorView.SelectedFormulaTextProperty, selectedFormulaTextBinding);

            var formulStartPositionBinding = new Binding(Property.NameOf(() => viewModel.SelectionStartPosition)) { Source = viewModel };
            view.SetBinding(ShapeFormulaEditorView.FormulaStartPositionProperty, formulStartPositionBinding);

            // Runs at Loaded priority. Setting CaretPosition to the formula length, for example 3
            // for "a+b", travels through the two-way binding and moves the text box caret to the
            // end.
            view.Dispatcher.Invoke(() => viewModel.CaretPosition = viewModel.FormulaExpression.Length, System.Windows.Threading.DispatcherPriority.Loaded);
        }
    }
}
