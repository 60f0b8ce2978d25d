/*
 * Wraps a shape element view model with a selection flag and four ribbon commands for a shape
 * editor. Delete and new do no work here: they only raise DeleteSelected or NewShapeElement, and
 * the subscriber performs the action. The rastering command toggles a flag on the wrapped model
 * directly. The properties command resolves a dialog through the factory and opens it non-modally
 * over the application's main window.
 */
using System;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls {
    public class ShapeElementWrapperViewModel : BindingBase {
        public ShapeElementWrapperViewModel(IShapeElementViewModel shapeElementViewModel) {
            ShapeElementViewModel = shapeElementViewModel;
            DeleteShapeElementCommand = new ActionRibbonCommand(OnDeleteShapeElementCommandExecute, null, true) {
                                                                                                              LabelTranslationKey = "ShapeEditorControl_DeleteShapeElement"
                                                                                                          };
            // Of the four commands, only this one passes a can-execute callback. It also uses
            // literal text instead of a translation key.
            ChangeRasteringCommand = new ActionRibbonCommand(OnChangeRasteringExecute, OnChangeRasteringCanExecute, true) {
                                                                                                                         TranslatedText = "Change IsRasteringActive"
                                                                                                                     };
            NewShapeElementCommand = new ActionRibbonCommand(OnNewShapeElementCommandExecute, null, true) {
                                                                                                        LabelTranslationKey = "ShapeEditorControl_NewShapeElement"
                                                                                                    };
            ShowShapeElementPropertiesCommand = new ActionRibbonCommand(ShowShapeElementPropertiesCommandExecute, null, true) {
                                                                                                                            LabelTranslationKey = "ShapeEditorControl_ShapeElementProperties"
                                                                                                                        };
        }

        public IShapeElementViewModel ShapeElementViewModel { get; }

        /// <summary>
        /// Carries the new IsSelected value and fires only when the value really changes.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ChangeSelected;

        public ActionRibbonCommand ChangeRasteringCommand { get; private set; }

        public ActionRibbonCommand DeleteShapeElementCommand { get; private set; }

        /// <summary>
        /// Raised with null event args, so handlers must not read them.
        /// </summary>
        public event EventHandler DeleteSelected;

        private bool isSelected;

        public bool IsSelected {
            get { return isSelected; }
            set {
                // Assigning the current value returns early, so repeated assignments raise neither
                // ChangeSelected nor a property notification.
                if (IsSelected == value) {
                    return;
                }
                isSelected = value;
                // The field is stored before the event fires, so a handler reading IsSelected
                // already sees the new value.
                ChangeSelected?.Invoke(this, new EventArgs<bool>(value));
                OnAutoPropertyChanged();
            }
        }

        public ActionRibbonCommand NewShapeElementCommand { get; private set; }

        public ActionRibbonCommand ShowShapeElementPropertiesCommand { get; private set; }

        /// <summary>
        /// Besides deciding enablement, this syncs the ribbon toggle's checked state to the model's
        /// current rastering flag. Enablement depends only on the ExecuteCommands right, not on the
        /// shape.
        /// </summary>
        private bool OnChangeRasteringCanExecute(object obj) {
            var checkableCommandParameter = obj as ICheckableCommandParameter;
            if (checkableCommandParameter != null) {
                checkableCommandParameter.IsChecked = ShapeElementViewModel.IsRasteringEnabled;
            }
            return AccessSecurity.IsRightGranted(SecurityRights.ExecuteCommands);
        }

        private void OnChangeRasteringExecute() {
            // Flips the flag on each execution, so true becomes false and false becomes true.
            ShapeElementViewModel.IsRasteringEnabled = !ShapeElementViewModel.IsRasteringEnabled;
        }

        private void OnDeleteShapeElementCommandExecute() {
            DeleteSelected?.Invoke(this, null);
        }

        private void OnNewShapeElementCommandExecute() {
            NewShapeElement?.Invoke(this, null);
        }

        public event EventHandler NewShapeElement;

        private void ShowShapeElementPropertiesCommandExecute() {
            var propertiesDialog = DependencyInjectionFactory.GetInstance<IShapeElementPropertiesDialog>();
            propertiesDialog.Init(ShapeElementViewModel);
            // DoNonModal is handed the main window, and this method does not wait for the dialog
            // to close.
            propertiesDialog.DoNonModal(System.Windows.Application.Current.MainWindow);
        }
    }
}
