/*
 * Holds the text shown in the drawing-tool info popup, stored through the Get and Set of
 * OptimizedViewModelBase, and a lazily created, always executable command that closes the popup
 * through DrawingToolInfoController.
 */
using System.Windows.Input;
using Lanvemex.Components.UI.BaseClasses;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DrawingToolInfo
{
    public class DrawingToolInfoViewModel : OptimizedViewModelBase
    {
        private ICommand closeCommand;
        public ICommand CloseCommand => this.closeCommand ?? (this.closeCommand = new ActionCommand(this.CloseCommand_Executed, _ => true));
        public string DisplayValue { get => this.Get<string>(); set => this.Set(value); }

        private void CloseCommand_Executed()
        {
            DrawingToolInfoController.Close();
        }
    }
}
