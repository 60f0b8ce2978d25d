/*
 * Picks the data template for grading view items the same way the container style selector does.
 * Fabric piece view models get FabricPieceDataTemplate, reference image view models get
 * ReferenceImageDataTemplate, and anything else, null included, gets a null template.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Common.TemplateSelectors
{
    public class GradingViewItemsTemplateSelector : DataTemplateSelector
    {
        #region  Public proporties 

        public DataTemplate FabricPieceDataTemplate { get; set; }

        public DataTemplate ReferenceImageDataTemplate { get; set; }

        #endregion

        #region  Public methods 

        /// <summary>
        /// The templates are plain settable properties, so one left unset also yields null for its
        /// item type.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is TelrozoFabricPieceViewModel)
            {
                return FabricPieceDataTemplate;
            }
            else if (item is ReferenceImageViewModel)
            {
                return ReferenceImageDataTemplate;
            }
            else
                return null;
        }

        #endregion
    }
}
