using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class ProcessStarterTests
    {
        [Fact]
        public void SmartcardCheckRefusesWhenTheCheckerCannotRun()
        {
            Assert.False(ProcessStarter.StartSmartcardCheck());
        }
    }
}
