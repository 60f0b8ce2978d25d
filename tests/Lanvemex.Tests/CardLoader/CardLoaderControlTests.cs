using System.Linq;
using System.Reflection;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.UserControls.CardLoader;
using Xunit;

namespace Lanvemex.Tests.CardLoader
{
    /// <summary>
    /// The card loader control's view model with the smart-card loader it resolves; there is no card system and no reader
    /// here. No test makes a charge code.
    /// </summary>
    public class CardLoaderControlTests
    {
        private static readonly string WellFormedCode = string.Join("-", Enumerable.Repeat("ABCD", 27));

        private static object Call(CardLoaderControlViewModel viewModel, string method, params object[] arguments)
        {
            return typeof(CardLoaderControlViewModel).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(viewModel, arguments);
        }

        [Fact]
        public void AMalformedCodeIsRefusedAndSplitIntoItsGroups()
        {
            var viewModel = new CardLoaderControlViewModel();
            viewModel.ChargeCode = " ABCD-EFG-HIJK-LMNO ";

            Assert.False((bool)Call(viewModel, "CheckCodeFormat", viewModel.ChargeCode));
            Assert.Equal(new[] { "ABCD", "EFG", "HIJK" }, new[] { viewModel.ChargeCodeGroups[0].Part1, viewModel.ChargeCodeGroups[0].Part2, viewModel.ChargeCodeGroups[0].Part3 });
            Assert.Equal(string.Empty, viewModel.ChargeCodeGroups[1].Part1);
        }

        [Fact]
        public void AWrongCodeIsRefusedAndItsGroupsAreMarked()
        {
            var viewModel = new CardLoaderControlViewModel();
            viewModel.ChargeCode = WellFormedCode;

            Assert.False((bool)Call(viewModel, "CheckCodeFormat", viewModel.ChargeCode));
            Assert.Contains(viewModel.ChargeCodeGroups, group => group.IsInValid == true);
        }

        [Fact]
        public void WithoutCardTheLoaderReportsNoCardAndChargingIsRefused()
        {
            var viewModel = new CardLoaderControlViewModel();
            ICardLoader loader = DependencyInjectionFactory.GetInstance<ICardLoader>();
            Assert.False(loader.IsAvailable);

            viewModel.ChargeCode = WellFormedCode;
            Call(viewModel, "TransferPaymentCommand_Executed");

            Assert.Equal(SmartcardChargeError.NoCardAvailable, typeof(CardLoaderControlViewModel).GetProperty("SmartcardChargeError", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewModel));
            Assert.Equal(WellFormedCode, viewModel.ChargeCode);
            // Without a card system the loader reads no card: no serial number, and the coins its code gives for that case.
            Assert.Equal(0, loader.SerialNumber);
            Assert.Equal(int.MaxValue.ToString(), viewModel.CurrentBalance);
        }
    }
}
