namespace Lanvemex.Components.UI.ComponentControls.ColorSelection.PlatingSelection
{
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
    
    
    /// <summary>
    /// PlatingSelectionResourceDictionary
    /// </summary>
    public partial class PlatingSelectionResourceDictionary : System.Windows.ResourceDictionary {
    }
}
