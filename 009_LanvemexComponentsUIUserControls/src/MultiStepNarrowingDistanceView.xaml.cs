/*
 * Code-behind for the narrowing distance table. On first construction it merges a shared resource
 * dictionary into the application resources, then loads the XAML. Setting ViewModel sets the data
 * context and gives the grid named tableDistances to the view model as its Table. Previewed keys
 * are mapped to configured hotkeys: undo and redo go through the transaction manager, and copy,
 * paste and remove run view model commands on the current selection, but only while keyboard focus
 * is inside the table.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Interaction logic for MultiStepNarrowingDistanceView.xaml
    /// </summary>
    public partial class MultiStepNarrowingDistanceView
    {
        /// <summary>
        /// This static flag is shared by all instances, so the dictionary is merged only once
        /// however many views are created.
        /// </summary>
        private static bool isResourceDictionaryLoaded;

        public MultiStepNarrowingDistanceView()
        {
            if (!isResourceDictionaryLoaded)
            {
                var sharedThemeResDict =
                    new SharedResourceDictionary(
                        "pack://application:,,,/Lanvemex.Components.UI.ComponentControls;Component/MultiStepNarrowingDistance/MultiStepNarrowingDistanceResourceDictionary.xaml");
                // The dictionary goes into application-wide resources, so its resources stay
                // available after this view is gone.
                Application.Current.Resources.MergedDictionaries.Add(sharedThemeResDict);
                isResourceDictionaryLoaded = true;
            }

            // InitializeComponent runs after the merge so that resource references in the XAML can
            // find the merged resources when they load.
            InitializeComponent();
        }

        public MultiStepNarrowingDistanceViewModel ViewModel
        {
            get { return DataContext as MultiStepNarrowingDistanceViewModel; }
            set
            {
                DataContext = value;
                // The getter reads the value back from DataContext, so assigning null would fail
                // here. The key handler relies on Table for its focus check.
                ViewModel.Table = tableDistances;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Maps the key event to a configured action, and any key that maps to none of the
            // cases below falls through to default.
            var hotKey = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            var result = false;
            switch (hotKey)
            {
                // Undo and Redo run regardless of focus or selection and mark the event
                // handled.
                case HotkeyActions.Undo:
                    DependencyInjectionFactory.GetInstance<ITransactionManager>().Undo();
                    result = true;
                    break;
                case HotkeyActions.Redo:
                    DependencyInjectionFactory.GetInstance<ITransactionManager>().Redo();
                    result = true;
                    break;
                case HotkeyActions.Copy:

                    // Copy acts only with focus inside the table and a non-empty selection. In
                    // that case the key is marked handled even when CanExecute refuses. Otherwise
                    // Handled is set to false and the base handler is not called.
                    if (ViewModel.Table.IsKeyboardFocusWithin && ViewModel.SelectedMultiStepNarrowingItems.Count > 0)
                    {
                        if (ViewModel.CopyMultiStepNarrowingItemCommand.CanExecute(
                            ViewModel.SelectedMultiStepNarrowingItems))
                        {
                            ViewModel.CopyMultiStepNarrowingItemCommand.Execute(
                                ViewModel.SelectedMultiStepNarrowingItems);
                        }

                        result = true;
                    }

                    break;
                case HotkeyActions.Paste:
                    // Paste follows the same rules as copy: it needs table focus and a selection,
                    // and it consumes the key even when the command cannot run.
                    if (ViewModel.Table.IsKeyboardFocusWithin && ViewModel.SelectedMultiStepNarrowingItems.Count > 0)
                    {
                        if (ViewModel.PasteMultiStepNarrowingItemCommand.CanExecute(
                            ViewModel.SelectedMultiStepNarrowingItems))
                        {
                            ViewModel.PasteMultiStepNarrowingItemCommand.Execute(
                                ViewModel.SelectedMultiStepNarrowingItems);
                        }

                        result = true;
                    }

                    break;
                case HotkeyActions.Remove:
                    // Remove follows the same rules and passes the whole selection to the command.
                    if (ViewModel.Table.IsKeyboardFocusWithin && ViewModel.SelectedMultiStepNarrowingItems.Count > 0)
                    {
                        if (ViewModel.RemoveMultiStepNarrowingsCommand.CanExecute(
                            ViewModel.SelectedMultiStepNarrowingItems))
                        {
                            ViewModel.RemoveMultiStepNarrowingsCommand.Execute(
                                ViewModel.SelectedMultiStepNarrowingItems);
                        }

                        result = true;
                    }

                    break;

                default:
                    // Unmapped keys go to the base handler, and the early return leaves Handled as
                    // the base set it.
                    base.OnPreviewKeyDown(e);
                    return;
            }

            e.Handled = result;
        }
    }
}
