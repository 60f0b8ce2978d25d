using Lanvemex;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.UserControls;

using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class KnittingElementSelectorDialog : DialogBase, IKnittingElementSelectorDialog
    {
        /// <summary>
        /// The knitting element selector.
        /// </summary>
        private readonly IKnittingElementSelectorController knittingElementSelector = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorController>();

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingElementSelectorDialog"/> class.
        /// </summary>
        public KnittingElementSelectorDialog()
        {
            // The view model is not created here; ViewModel reads DataContext and is null until
            // one of that type is assigned.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The <see cref="KnittingElementSelectorDialogViewModel"/> context view model of this dialog.
        /// </value>
        public KnittingElementSelectorDialogViewModel ViewModel
        {
            get
            {
                return this.DataContext as KnittingElementSelectorDialogViewModel;
            }
        }

        /// <summary>
        ///  Gets the knitting element selector.
        /// </summary>
        /// <value>
        /// The knitting element selector.
        /// </value>
        public IKnittingElementSelectorController KnittingElementSelector
        {
            get
            {
                // The selector is created once per dialog and the same instance is always
                // returned.
                return this.knittingElementSelector;
            }
        }
    }
}
