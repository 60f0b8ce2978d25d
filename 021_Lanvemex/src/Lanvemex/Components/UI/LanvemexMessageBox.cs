using System;
using System.Windows;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    /// <summary>
    ///     A helper class for displaying normal messages. This class exposes a static <see cref="Lanvemex.Components.UI.LanvemexMessageBox.Show(string)"/>
    ///     method that displays the existing <see cref="System.Windows.MessageBox"/>, but this method does so within the calling thread (the UI thread).
    /// </summary>
    public static class LanvemexMessageBox
    {
        /// <summary>
        ///   This method provides the same behavior as <see
        ///    cref="System.Windows.MessageBox.Show(string)" />. While the <see
        ///    cref="System.Windows.MessageBox" /> automatically executed within the UI thread of the calling thread,
        ///    this method invokes the <see cref="System.Windows.MessageBox" /> on the UI thread and waits for a result.
        /// </summary>
        /// <param name="messageBoxText">A string that specifies the text to display.</param>
        /// <returns>A <see cref="System.Windows.MessageBoxResult" /> value that specifies
        ///     which message box button is clicked by the user.</returns>
        /// <exception cref="System.InvalidOperationException">
        ///   When the dispatcher of <see cref="System.Windows.Application.Current" /> is not found.
        /// </exception>
        /// <exception cref="System.Exception">
        ///   Unhandled exception from calling within instance of <see cref="ILanvemexMessageBox"/>.
        /// </exception>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // Uses the registered ILanvemexMessageBox, so tests can swap the dialog; the caption is
            // always the Attention caption with an Information icon.
            MessageBoxResult result;
            // On the UI thread the dialog is shown directly; Invoke from that same thread is
            // avoided.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(
                                   messageBoxText,
                                   MessageCaptions.Current.Attention,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.Information);
            }
            else
            {
                // The result is written by the delegate; Invoke is synchronous, so the value is
                // set before it is returned.
                result = MessageBoxResult.None;
                // Send priority runs ahead of other queued dispatcher work, and the calling thread
                // blocks until the user closes the box.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(messageBoxText,
                                   MessageCaptions.Current.Attention,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.Information)));
            }

            return result;
        }

        /// <summary>
        ///
        ///   This method provides the same behavior as <see
        ///    cref="System.Windows.MessageBox.Show(string,string)" />. While the <see
        ///    cref="System.Windows.MessageBox" /> automatically executed within the UI thread of the calling thread,
        ///    this method invokes the <see cref="System.Windows.MessageBox" /> on the UI thread and waits for a result.
        /// </summary>
        /// <param name="messageBoxText">A string that specifies the text to display.</param>
        /// <param name="caption">A string that specifies the title bar caption to display.</param>
        /// <returns>A <see cref="System.Windows.MessageBoxResult" /> value that specifies
        ///     which message box button is clicked by the user.</returns>
        /// <exception cref="System.InvalidOperationException">
        ///   When the dispatcher of <see cref="System.Windows.Application.Current" /> is not found.
        /// </exception>
        /// <exception cref="System.Exception">
        ///   Unhandled exception from calling within instance of <see cref="ILanvemexMessageBox"/>.
        /// </exception>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            // This overload uses no icon, unlike the single-argument overload.
            MessageBoxResult result;
            if (Application.Current.Dispatcher.CheckAccess())
            {
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(
                                   messageBoxText,
                                   caption,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.None);
            }
            else
            {
                result = MessageBoxResult.None;
                // Blocks the calling thread until the dialog closes on the UI thread.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(messageBoxText,
                                   caption,
                                   MessageBoxButton.OK,
                                   MessageBoxImage.None)));
            }

            return result;
        }

        /// <summary>
        ///
        ///   This method provides the same behavior as <see
        ///    cref="System.Windows.MessageBox.Show(string,string,System.Windows.MessageBoxButton)" />. While the <see
        ///    cref="System.Windows.MessageBox" /> automatically executed within the UI thread of the calling thread,
        ///    this method invokes the <see cref="System.Windows.MessageBox" /> on the UI thread and waits for a result.
        /// </summary>
        /// <param name="messageBoxText">A string that specifies the text to display.</param>
        /// <param name="caption">A string that specifies the title bar caption to display.</param>
        /// <param name="button">A <see cref="System.Windows.MessageBoxButton" /> value
        ///     that specifies which button or buttons to display.</param>
        /// <returns>A <see cref="System.Windows.MessageBoxResult" /> value that specifies
        ///     which message box button is clicked by the user.</returns>
        /// <exception cref="System.InvalidOperationException">
        ///   When the dispatcher of <see cref="System.Windows.Application.Current" /> is not found.
        /// </exception>
        /// <exception cref="System.Exception">
        ///   Unhandled exception from calling within instance of <see cref="ILanvemexMessageBox"/>.
        /// </exception>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            // The icon is fixed to Information; use the four-argument overload for another icon.
            MessageBoxResult result;
            if (Application.Current.Dispatcher.CheckAccess())
            {
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(
                                   messageBoxText,
                                   caption,
                                   button,
                                   MessageBoxImage.Information);
            }
            else
            {
                result = MessageBoxResult.None;
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(messageBoxText,
                                   caption,
                                   button,
                                   MessageBoxImage.Information)));
            }

            return result;
        }

        /// <summary>
        ///
        ///   This method provides the same behavior as <see
        ///    cref="System.Windows.MessageBox.Show(string,string,System.Windows.MessageBoxButton,System.Windows.MessageBoxImage)" />. While the <see
        ///    cref="System.Windows.MessageBox" /> automatically executed within the UI thread of the calling thread,
        ///    this method invokes the <see cref="System.Windows.MessageBox" /> on the UI thread and waits for a result.
        /// </summary>
        /// <param name="messageBoxText">A string that specifies the text to display.</param>
        /// <param name="caption">A string that specifies the title bar caption to display.</param>
        /// <param name="button">A <see cref="System.Windows.MessageBoxButton" /> value
        ///     that specifies which button or buttons to display.</param>
        /// <param name="image">A <see cref="System.Windows.MessageBoxImage" /> value that specifies the icon to display.</param>
        /// <returns>A <see cref="System.Windows.MessageBoxResult" /> value that specifies
        ///     which message box button is clicked by the user.</returns>
        /// <exception cref="System.InvalidOperationException">
        ///   When the dispatcher of <see cref="System.Windows.Application.Current" /> is not found.
        /// </exception>
        /// <exception cref="System.Exception">
        ///   Unhandled exception from calling within instance of <see cref="ILanvemexMessageBox"/>.
        /// </exception>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            // Passes every argument through unchanged; only the thread on which the dialog is
            // shown differs.
            MessageBoxResult result;
            if (Application.Current.Dispatcher.CheckAccess())
            {
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(
                    messageBoxText,
                    caption,
                    button,
                    image);
            }
            else
            {
                result = MessageBoxResult.None;
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                result = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>().Show(messageBoxText,
                    caption,
                    button,
                    image)));
            }

            return result;
        }
    }
}
