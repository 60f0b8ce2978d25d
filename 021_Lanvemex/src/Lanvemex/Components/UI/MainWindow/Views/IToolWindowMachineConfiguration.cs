/*
 * Tool window that exposes the machine configuration control as a read-only InnerContent,
 * alongside the base window members.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow.Views
{
	#region Interface IToolWindowMachineConfiguration

    public interface IToolWindowMachineConfiguration : IToolWindowBase
    {
        IMachineConfigurationControl InnerContent { get; }
    }
    
    #endregion Interface IToolWindowMachineConfiguration
}
