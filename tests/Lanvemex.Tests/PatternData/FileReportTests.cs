/*
 * Checks that FileReport's static report fails only on errors, not on warnings. It also checks the
 * lines each entry writes, and that Init empties the report again.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class FileReportTests
    {
        [Fact]
        public void AnImportFailsOnItsErrorsButNotOnItsWarnings()
        {
            FileReport.Init();
            // With only a warning recorded, CreateErrorReport returns true and the report still
            // lists the warning.
            FileReport.AddWarning("Pattern", Sen1StartPosition.AtNeedle, FileReport.WarningType.ValueIgnored);

            Assert.True(FileReport.CreateErrorReport(out var report));
            Assert.Contains("TypeOfWarning = ValueIgnored, Item = Pattern, Tag= AtNeedle", report);

            // The error carries the text "3.2" and the fatal flag true, and both show up in the
            // report line.
            FileReport.AddError("Pattern", "v", FileReport.ErrorType.VersionUnsupported, "3.2", true);

            Assert.False(FileReport.CreateErrorReport(out report));
            Assert.Contains("TypeOfError = VersionUnsupported, IsFatal = True, Text= 3.2", report);

            // After Init, neither the error nor the warning is left: the report passes and has no
            // Warning: section.
            FileReport.Init();
            Assert.True(FileReport.CreateErrorReport(out report));
            Assert.DoesNotContain("Warning:", report);
        }
    }
}
