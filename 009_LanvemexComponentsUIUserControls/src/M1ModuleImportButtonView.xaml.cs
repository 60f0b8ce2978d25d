namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The button that imports a module from the clipboard into the folder; M1ModuleImportButtonController sets its view model as DataContext.
    /// </summary>
    public partial class M1ModuleImportButtonView : UserControlBase
    {
        public M1ModuleImportButtonView()
        {
            this.InitializeComponent();
        }
    }
}
