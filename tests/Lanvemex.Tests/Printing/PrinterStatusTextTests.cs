using Lanvemex.Components.UI;
using Xunit;

namespace Lanvemex.Tests.Printing
{
    /// <summary>
    /// The print settings' printer status (PrintPropertiesControlViewModel.PrinterStatus): each flag
    /// a print queue reports is shown with the printing text "Backstage_HostIntegration_PrinterStatus"
    /// and the flag's name, a combination of flags with the text of its lowest one.
    /// </summary>
    public class PrinterStatusTextTests
    {
        // The names of System.Printing.PrintQueueStatus, which Mono doesn't hold.
        private static readonly string[] StatusNames =
        {
            "None", "Paused", "Error", "PendingDeletion", "PaperJam", "PaperOut", "ManualFeed", "PaperProblem",
            "Offline", "IOActive", "Busy", "Printing", "OutputBinFull", "NotAvailable", "Waiting", "Processing",
            "Initializing", "WarmingUp", "TonerLow", "NoToner", "PagePunt", "UserIntervention", "OutOfMemory",
            "DoorOpen", "ServerUnknown", "PowerSave"
        };

        [Fact]
        public void EveryPrintQueueStatusHasItsText()
        {
            foreach (string name in StatusNames)
            {
                Assert.False(string.IsNullOrEmpty(Strings.ResourceManager.GetString("Backstage_HostIntegration_PrinterStatus" + name)), name);
            }
        }
    }
}
