/*
 * Shows or hides a ResizeRotateAdorner on the attached element when the bindable IsActive property
 * changes. The work is done in the static change callback on the element's adorner layer, and the
 * Loaded subscription does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Lanvemex.Components.UI.TelrozoViews.Common.Adorners;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;


namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
    using System.Windows.Interactivity;

    public class ResizeRotateBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive",
                typeof(bool), typeof(ResizeRotateBehavior),
                new FrameworkPropertyMetadata(false, IsActivePropertyChangedCallback));

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }


        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
        }

       
        private static void IsActivePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var item = dependencyObject as ResizeRotateBehavior;
            
            if (item == null)
            {
                return;
            }

            // The layer is the nearest adorner layer above the element and is null when there is
            // none, in which case neither branch does anything.
            var adornerLayer = AdornerLayer.GetAdornerLayer(item.AssociatedObject);

            if (!dependencyPropertyChangedEventArgs.NewValue.ToBool())
            {
                if (adornerLayer == null)
                {
                    return;
                }

                // Every adorner on the element is removed, including ones this behavior did not
                // add.
                var adorners = adornerLayer.GetAdorners(item.AssociatedObject);
                adorners?.ToList().ForEach(t => adornerLayer.Remove(t));
            }
            else
            {
                // A new adorner is added on each change to true. Because the callback fires only
                // on a real change, setting true twice adds one adorner.
                adornerLayer?.Add(new ResizeRotateAdorner(item.AssociatedObject));
            }
        }



    }

}
