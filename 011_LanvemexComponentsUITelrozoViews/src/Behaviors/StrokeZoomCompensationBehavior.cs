using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Shapes;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
    
    /// <summary>
    /// A behavior that acts on the shapes in the graphic shape view
    /// changes the StrokeThickness when performing zoom action
    /// </summary>
    public class StrokeZoomCompensationBehavior :Behavior<Shape>
    {
        /// <summary>
        /// The registered name "ZoomValue" matches the CLR wrapper ZoomValue, so bindings use
        /// "ZoomValue"; the default 0.0 is never divided by, because the callback only runs on a change.
        /// </summary>
        public static readonly DependencyProperty ZoomValueProperty = DependencyProperty.Register(
                                                                                  "ZoomValue", 
                                                                                  typeof(double), 
                                                                                  typeof(StrokeZoomCompensationBehavior),
                                                                                  new FrameworkPropertyMetadata(0.0d, PropertyChangedCallback));

        private double startUpStrokeThickness;

        public double ZoomValue
        {
            get { return (double)GetValue(ZoomValueProperty); }
            set { SetValue(ZoomValueProperty, value); } 

        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // The stroke width at attach time is the base that every zoom divides; it is not read
            // again later.
            startUpStrokeThickness = AssociatedObject.StrokeThickness;
            
            
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            if (!(dependencyObject is StrokeZoomCompensationBehavior behaviorItem))
            {
                return;
            }

            // A zoom set before attaching is skipped, and it is not applied later when OnAttached
            // runs.
            if (behaviorItem.AssociatedObject == null)
            {
                return;
            }

            // Dividing by the zoom keeps the drawn width on screen steady; for example a base of 2
            // at zoom 4 gives 0.5. A zoom of 0 gives an infinite thickness.
            behaviorItem.AssociatedObject.StrokeThickness = behaviorItem.startUpStrokeThickness / (double)dependencyPropertyChangedEventArgs.NewValue;
        }
    }

}
