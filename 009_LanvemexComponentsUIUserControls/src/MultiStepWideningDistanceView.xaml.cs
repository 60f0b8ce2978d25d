/*
 * Hosts the widening-distance grid and routes keyboard hotkeys to the transaction manager and to
 * the view model's commands. The first construction merges a shared resource dictionary into the
 * application resources, guarded by a static flag. Assigning ViewModel sets the data context and
 * gives the view model its grid. Key presses are mapped through the injected hotkey configuration.
 * Undo and redo apply regardless of focus, while copy, paste and remove act only when the grid has
 * keyboard focus and rows are selected.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.UserControls
{
    public partial class MultiStepWideningDistanceView
    {
        private static bool isResourceDictionaryLoaded;

        public MultiStepWideningDistanceView()
        {
            // Because the flag is static, later instances skip the merge. Without it, each new
            // view would add another copy of the dictionary.
            if (!isResourceDictionaryLoaded)
            {
                const string uri =
                    "pack://application:,,,/Lanvemex.Components.UI.ComponentControls;Component/MultiStepWideningDistance/MultiStepWideningDistanceResourceDictionary.xaml";
                var rd = new SharedResourceDictionary(uri);
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(rd);
                isResourceDictionaryLoaded = true;
            }

            InitializeComponent();
        }

        public MultiStepWideningDistanceViewModel ViewModel
        {
            get { return DataContext as MultiStepWideningDistanceViewModel; }
            set
            {
                DataContext = value;
                // Only this setter hands the grid to the view model; setting DataContext directly
                // leaves Table unassigned, and the key handlers below then fail on the null table.
                ViewModel.Table = tableDistances;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var hotkeyAction = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            var handled = false;

            // Keys with no mapped action fall to the default branch and reach the base handler.
            // Mapped actions bypass the base handler.
            switch (hotkeyAction)
            {
                case HotkeyActions.Undo:
                    DependencyInjectionFactory.GetInstance<ITransactionManager>().Undo();
                    handled = true;
                    break;
                case HotkeyActions.Redo:
                    DependencyInjectionFactory.GetInstance<ITransactionManager>().Redo();
                    handled = true;
                    break;

                case HotkeyActions.Copy:
                    if (ViewModel.Table.IsKeyboardFocusWithin && ViewModel.SelectedMultiStepWideningItems.Count > 0)
                    {
                        if (ViewModel.CopyMultiStepWideningItemCommand.CanExecute(ViewModel
                            .SelectedMultiStepWideningItems))
                        {
                            ViewModel.CopyMultiStepWideningItemCommand.Execute(ViewModel
                                .SelectedMultiStepWideningItems);
                        }

                        // The key is marked handled whenever focus and selection allow it, even
                        // when CanExecute refuses, so the key press goes no further.
                        handled = true;
                    }

                    break;

                case HotkeyActions.Paste:
                    if (ViewModel.Table.IsKeyboardFocusWithin && ViewModel.SelectedMultiStepWideningItems.Count > 0)
                    {
                        if (ViewModel.PasteMultiStepWideningItemCommand.CanExecute(ViewModel
                            .SelectedMultiStepWideningItems))
                        {
                            ViewModel.PasteMultiStepWideningItemCommand.Execute(ViewModel
                                .SelectedMultiStepWideningItems);
                        }

                        handled = true;
                    }

                    break;

                case HotkeyActions.Remove:
                    if (ViewModel.Table.IsKeyboardFocusWithin && ViewModel.SelectedMultiStepWideningItems.Count > 0)
                    {
                        if (ViewModel.RemoveMultiStepWideningsCommand.CanExecute(ViewModel
                            .SelectedMultiStepWideningItems))
                        {
                            ViewModel.RemoveMultiStepWideningsCommand.Execute(ViewModel
                                .SelectedMultiStepWideningItems);
                        }

                        handled = true;
                    }

                    break;

                default:
                    base.OnPreviewKeyDown(e);
                    return;
            }

            // For copy, paste or remove without grid focus or a selection, handled stays false and
            // the event keeps routing.
            e.Handled = handled;
        }
    }
}
