/*
 * Clicking the Border makes the shape size it shows the selected one. The data context's Id is
 * written to the grading view model's SelectedShapeSizeId, and then the global selection service
 * is told to clear the current selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
    using ViewModelFactory;

    public class ShapeSizeBorderInViewBehavior : BehaviorBase<Border>
    {
        #region methods

        public override void AttachEvents()
        {
            this.AssociatedObject.MouseLeftButtonDown += AssociatedObjectOnMouseLeftButtonDown;
            base.AttachEvents();
        }

        public override void DetachEvents()
        {
            this.AssociatedObject.MouseLeftButtonDown -= AssociatedObjectOnMouseLeftButtonDown;
            base.DetachEvents();
        }

        private void AssociatedObjectOnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A data context that is not an IShapeSizeItemViewModel makes the click do nothing.
            var dataContext = AssociatedObject.DataContext as IShapeSizeItemViewModel;
            if (dataContext == null)
            {
                return;
            }

            dataContext.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeId = dataContext.Id;

            // The global status service is resolved from the container on each click and is not
            // cached.
            var globalService = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            
            globalService.TelrozoSelectionService.PublishClearSelection();
        }

        #endregion methods
    }
}
