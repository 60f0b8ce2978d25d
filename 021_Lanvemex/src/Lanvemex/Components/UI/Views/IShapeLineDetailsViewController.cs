/*
 * Details view controller for shape lines with show, close, open-state query and Init calls and a
 * read-only WPF view.
 */
namespace Lanvemex.Components.UI.Views
{
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    [SingletonAttribute]
    [Guid("48BF05D1-58D7-402D-A452-EA8FF0CBF0F1")]
    public interface IShapeLineDetailsViewController : ICleanup
    {
        void Show();
        void Close();
        bool IsOpen();
        void Init();

        FrameworkElement View { get; }
    }
}
