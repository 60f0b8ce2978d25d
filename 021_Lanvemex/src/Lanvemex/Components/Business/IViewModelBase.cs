using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Base view model contract: dialog key mode, help and cleanup.
    /// </summary>
    public interface IViewModelBase : ICleanup
    {
        bool IsDialogKeyMode { get; set; }
        void ShowHelp();
    }
}
