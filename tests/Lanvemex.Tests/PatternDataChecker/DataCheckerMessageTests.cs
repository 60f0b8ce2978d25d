using Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Components.Infrastructure.Messages;
using Lanvemex.Vision.Components.Pattern.Doubling;
using Lanvemex.Vision.Language;
using Lanvemex.Vision.Messages;
using Xunit;

namespace Lanvemex.Tests.PatternDataChecker
{
    public class DataCheckerMessageTests
    {
        [Fact]
        public void AMisplacedMindermarkIsReportedWithItsPositionInTheMessage()
        {
            var message = new MindermarkOutOfRange(12, 40);

            Assert.Equal("Die Mindermarkierung Nadel 12, Reihe 40 kann nicht platziert werden", message.DevelopmentMessage);
            Assert.Equal((int)EDataCheckerSubMessage.MindermarkOutOfRange, message.MessageId);
            Assert.Equal(nameof(EDataCheckerSubMessage.MindermarkOutOfRange), message.MessageIdAsEnumName);
            Assert.Equal(nameof(EvidenceMessageKind.CHK), message.ShortSign);
            Assert.Equal(new object[] { 12, 40 }, message.Params);
        }

        [Fact]
        public void AShapeVerificationMessageShowsOnlyTheValuesItsTextNames()
        {
            var message = new BorderElementTooBigMessage(7, default(Lanvemex.Components.Data.PatternData.UnionKeyOrId));

            Assert.Equal("Border element for shape element #7 is bigger than 1 x 1", message.DevelopmentMessage);
            Assert.Equal(nameof(Evidence.id_CrDir), message.ShortSign);
            Assert.Equal(nameof(BorderElementTooBigMessage), message.Text);
            Assert.True(message.IsCritical);
        }

        [Fact]
        public void AFaultWithoutValuesKeepsItsPlainText()
        {
            var message = new LineLineLoopNotSupported();

            Assert.Equal("Inconsistent line loop not supported", message.DevelopmentMessage);
            Assert.Equal((int)EDataCheckerSubMessage.InconsistentLinesNotSupported, message.MessageId);
        }

        [Fact]
        public void APatternModuleMessageFillsItsTextWithItsContext()
        {
            var message = new PatternCoverWidthMismatchEvidence(5, 6);

            Assert.Equal("Die Summe der Überdeckweiten 5 passt nicht zur benötigten Anzahl 6 beim Doubling", message.DevelopmentMessage);
            Assert.True(message.HasDevelopmentMessageText);
            Assert.Equal("Doubling", message.ShortSign);
        }

        [Fact]
        public void AVisionMessageKeepsItsRowIssueAffectedObjectAndCause()
        {
            var pattern = new object();

            var message = new RapportsOverlapping(12, pattern, "two repeats");

            Assert.Equal("Die Rapporte um die Reihe 12 überlappen sich.", message.DevelopmentMessage);
            Assert.Equal("13004758", message.TechnicalSupportReference);
            Assert.True(message.Context.TryGetTarget(out object target));
            Assert.Same(pattern, target);
            Assert.Equal(new[] { "two repeats" }, message.Causes);
            Assert.Equal((int)RapportExceptionCode.ExcErrorInvalidRapports, message.MessageId);
        }

        [Fact]
        public void ACriticalMessageIsNumberedAsItsNameAndFillsItsText()
        {
            var message = new KnittingElementCameInCombthreadInterferenceVAL358("Y3");

            Assert.Equal(358, message.MessageId);
            Assert.Equal("The knitting element for comb thread cannot be applied. The comb thread is blocked by yarncarrier Y3", message.DevelopmentMessage);
            Assert.False(message.CanBeSuppressed);
        }
    }
}
