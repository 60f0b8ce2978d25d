using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.ComponentControls;
using Xunit;

namespace Lanvemex.Tests.UI
{
    public class CreditViewModelTests
    {
        [Fact]
        public void TheCreditDisplayShowsTheHoursLeftAndWarnsAtItsThresholds()
        {
            var viewModel = new CreditViewModel();
            try
            {
                // Handle would also raise the colours' change, whose Brush type needs PresentationCore:
                // the coins are set where Handle stores them, and the display reads them from there.
                ApplicationSettings.ApplicationConfiguration.CurrentCoins = 289;
                Assert.Equal("24 h", viewModel.CurrentCreditInHours);
                Assert.False(viewModel.IsCoinsAnyWarning);

                ApplicationSettings.ApplicationConfiguration.CurrentCoins = 288;
                Assert.True(viewModel.IsCoinsMidRangeWarning);
                Assert.False(viewModel.IsCoinsLowerWarning);

                ApplicationSettings.ApplicationConfiguration.CurrentCoins = 50;
                Assert.Equal("4 h", viewModel.CurrentCreditInHours);
                Assert.True(viewModel.IsCoinsLowerWarning);
                Assert.False(viewModel.IsCoinsMidRangeWarning);
            }
            finally
            {
                viewModel.Cleanup();
                // The view model subscribes to the coins message, which other tests publish.
                EventAggregator.Unsubscribe(viewModel);
                ApplicationSettings.ApplicationConfiguration.CurrentCoins = 0;
            }
        }
    }
}
