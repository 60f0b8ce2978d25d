/*
 * Chooses between two templates for single-shape view models, based on the view model's
 * IsSingleShapeForActiveSize flag.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Common.TemplateSelectors
{
    public class SingleShapesDataTemplateSelector : DataTemplateSelector
    {
        #region  Public proporties 

        public DataTemplate ActiveSingleShape
        {
            get; set;
        }

        public DataTemplate InActiveSingleShape
        {
            get; set;
        }
        #endregion

        #region  Public methods 
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            TelrozoSingleShapeViewModel gsvm = item as TelrozoSingleShapeViewModel;
            // Items that are not TelrozoSingleShapeViewModel, including null, get a null template.
            if ((gsvm == null))
            {
                return null;
            }
            // A false flag selects InActiveSingleShape and a true flag selects ActiveSingleShape.
            // An unset template property returns null here as well.
            if (!gsvm.IsSingleShapeForActiveSize)
            {
                return InActiveSingleShape;
            }
            return ActiveSingleShape;

        }
        #endregion
    }
}
