/*
 * Picks the container style for grading view items by runtime type. Fabric piece view models and
 * reference image view models each get their own settable style, and any other item, null
 * included, gets null.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Common.TemplateSelectors
{
    public class GradingViewItemsContainerStyleSelector : StyleSelector
    {
        #region  Public proporties 

        public Style FabricPieceViewModelContainerStyle { get; set; }

        public Style ReferenceImageViewModelContainerStyle { get; set; }

        #endregion

        /// <summary>
        /// The is checks also match subclasses. Fabric pieces are tested first, and an unset style
        /// property returns null for its type.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is TelrozoFabricPieceViewModel)
            {
                return FabricPieceViewModelContainerStyle;
            }
            else if (item is ReferenceImageViewModel)
            {
                return ReferenceImageViewModelContainerStyle;
            }
            else
                return null;
        }
    }
}
