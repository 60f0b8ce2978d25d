/*
 * Routes tooltip-related routed events to a DependencyObject through UIElement or ContentElement,
 * the two WPF types that expose RaiseEvent, AddHandler and RemoveHandler. Each method silently
 * does nothing for an object of any other type.
 */
using System;
using System.Windows;

namespace Lanvemex.Components.Infrastructure
{
    internal static class HelpTooltip
    {
        internal static void RaiseToolTipEvent(DependencyObject d, RoutedEventArgs noPopup)
        {
            if (d is UIElement)
                ((UIElement) d).RaiseEvent(noPopup);
            else if (d is ContentElement)
                ((ContentElement) d).RaiseEvent(noPopup);
        }

        internal static void HookUpToolTipEvents(DependencyObject d, RoutedEvent routedEvent, Delegate handler)
        {
            // Passing true makes the handler run even when an earlier handler has already marked
            // the event handled.
            if (d is UIElement)
                ((UIElement)d).AddHandler(routedEvent, handler, true);
            else if (d is ContentElement)
                ((ContentElement)d).AddHandler(routedEvent, handler, true);
        }

        internal static void UnHookUpToolTipEvents(DependencyObject d, RoutedEvent routedEvent, Delegate handler)
        {
            if (d is UIElement)
                ((UIElement)d).RemoveHandler(routedEvent, handler);
            else if (d is ContentElement)
                ((ContentElement)d).RemoveHandler(routedEvent, handler);
        }
    }
}
