using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.ElleMex.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;

namespace Lanvemex.Components.UI.ElleMex.Common.Behaviors
{
    /// <summary>
    /// Behavior for a <see cref="Canvas"/> that adds a <see cref="MixedItemSelectionAdorner"/>
    /// and passes zoom and activation state on to it.
    /// </summary>
    [Description("Enable Rubberband selection for a WPF listview object.")]
    public class MixedItemSelectionBehavior : BehaviorBase<Canvas> {
        #region Properties

        /// <summary>
        /// <see cref="DependencyProperty">DependencyProperty</see> for a zoom value.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register("Zoom",
                    typeof(double), typeof(MixedItemSelectionBehavior),
                                             new FrameworkPropertyMetadata(1.0, PropertyChangedCallback));

        /// <summary>
        /// <see cref="DependencyProperty">DependencyProperty</see> indicating whether the
        /// adorner is to be activated.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive),
                typeof(Boolean), typeof(MixedItemSelectionBehavior),
                                             new FrameworkPropertyMetadata(true, DependencyPropertyChanged));


        #endregion


        #region Variables

        /// <summary>
        /// Null until Initialize runs. Both property callbacks check for this.
        /// </summary>
        private MixedItemSelectionAdorner mixedItemAdorner;
        AdornerLayer currentAdornerLayer;


        #endregion

        #region Public Methods
        /// <summary>
        /// Sets up the <see cref="MixedItemSelectionAdorner"/> according
        /// to zoom size and insert it into the <see cref="Canvas"/>.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The adorner gets the zoom value current at this moment. Later changes reach it
            // through PropertyChangedCallback.
            mixedItemAdorner = new MixedItemSelectionAdorner(AssociatedObject, Zoom);
            // The canvas of an items panel is attached before it stands in the view, so the
            // AdornerLayer above it is looked up on its first load.
            AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
            currentAdornerLayer = AdornerLayer.GetAdornerLayer(AssociatedObject);

            currentAdornerLayer.Add(mixedItemAdorner);
            if (!IsActive && !DesignerProperties.GetIsInDesignMode(this)) {
                mixedItemAdorner.DeactivateAdorner();
            }
        }
        /// <summary>
        /// <see cref="BehaviorBase{T}.AttachEvents">BehaviorBase{T}.AttachEvents</see>
        /// </summary>
        public override void AttachEvents()
        {
            base.AttachEvents();
            AssociatedObject.MouseLeftButtonDown += this.AssociatedObjectOnMouseLeftButtonDown;
            // Clearing FocusVisualStyle hides the dashed focus rectangle when the canvas takes
            // keyboard focus.
            AssociatedObject.FocusVisualStyle = null;
        }
        /// <summary>
        /// <see cref="BehaviorBase{T}.DetachEvents">BehaviorBase{T}.DetachEvents</see>
        /// </summary>
        public override void DetachEvents()
        {
            base.DetachEvents();
            // Removes the adorner added on the first load, using the layer captured there. This
            // assumes the canvas has loaded.
            currentAdornerLayer.Remove(this.mixedItemAdorner);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// A click selects the item under the mouse alone in the view model's mixed item selection;
        /// a click on the free canvas clears it and the selection of the single shapes' parts.
        /// </summary>
        private void AssociatedObjectOnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs )
        {
            if (!(AssociatedObject.DataContext is TelrozoViewViewModelBase viewModel)) {
                return;
            }

            if (AssociatedObject.Children.OfType<FrameworkElement>().FirstOrDefault(item => item.IsMouseOver)?.DataContext is ISelectable itemUnderMouse) {
                viewModel.MixedItemSelectionService.SelectItem(itemUnderMouse);
                return;
            }

            viewModel.MixedItemSelectionService.ClearSelection();
            viewModel.ClearSingleShapePartSelection();
        }

        #endregion


        #region Event Callbacks

        public double Zoom
        {
            get { return (double)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }

        public Boolean IsActive {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }




        /// <summary>
        /// Only Zoom uses this callback. A change made before Initialize is not lost, because
        /// Initialize reads the current Zoom.
        /// </summary>
        private static void PropertyChangedCallback( 
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs )
        {
            var behavior = dependencyObject as MixedItemSelectionBehavior;
            if (behavior == null) {
                return;
            }
            if (behavior.mixedItemAdorner != null) {
                behavior.mixedItemAdorner.ZoomValue = dependencyPropertyChangedEventArgs.NewValue.ToDouble();
            }
        }

        #endregion

        #region EventHandling




      /// <summary>
      /// Fires when a <see cref="DependencyProperty">DependencyProperty</see>
      /// gets changed.
      /// </summary>
      /// <param name="dependencyObject">The <see cref="DependencyObject">DependencyObject</see>
      /// the <see cref="DependencyProperty">DependencyProperty</see> is set.</param>
      /// <param name="e">Event arguments associated with a request of WPF for the
      /// current value from a dependency property.</param>
      private static void DependencyPropertyChanged(DependencyObject dependencyObject,
                                                    DependencyPropertyChangedEventArgs e)
      {
         // In the designer, the adorner is never toggled.
         if (DesignerProperties.GetIsInDesignMode(dependencyObject)) {
            return;
         }

         if (!(dependencyObject is MixedItemSelectionBehavior behavior)) {
            return;
         }

         // Setting the same value again does not re-run activation.
         if (e.OldValue.Equals(e.NewValue)) {
            return;
         }
         
         // IsActive changes arriving before Initialize has created the adorner are ignored here.
         if (behavior.mixedItemAdorner == null) {
            return;
         }
         

         if (e.Property == IsActiveProperty) {
           // Any new value that is not a boolean true deactivates the adorner.
           if (e.NewValue is Boolean && (Boolean)e.NewValue) {
             behavior.mixedItemAdorner.ActivateAdorner();
           }
           else {
             behavior.mixedItemAdorner.DeactivateAdorner();
           }
         }

        }

        #endregion
    }
}
