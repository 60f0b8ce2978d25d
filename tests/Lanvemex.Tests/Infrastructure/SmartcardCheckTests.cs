using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class SmartcardCheckTests
    {
        // The scripting console's start runs the smart-card checker when no serial number is stored;
        // the checker is not installed here, so the check refuses instead of failing with an error.
        [Fact]
        public void SmartcardCheckRefusesWhenTheCheckerIsNotThere()
        {
            Assert.False(ProcessStarter.StartSmartcardCheck());
        }
    }
}
