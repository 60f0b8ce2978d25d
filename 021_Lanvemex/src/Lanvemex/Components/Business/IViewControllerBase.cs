using System.Windows;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Exposes the controller's WPF element, with cleanup.
    /// </summary>
    public interface IViewControllerBase : ICleanup
    {
        FrameworkElement View { get; }
    }
}
