/*
 * Checks that SysInfo's text report holds live environment values as "name: value" lines ending in
 * a newline, and its HTML report holds them as two-cell table rows.
 */
using System;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class SysInfoTests
    {
        [Fact]
        public void SystemInformationDescribesThisProcess()
        {
            string text = SysInfo.SysInfoText;

            // The trailing newline makes sure the value is complete and not just the prefix of a
            // longer number.
            Assert.Contains("Environment.ProcessorCount: " + Environment.ProcessorCount + Environment.NewLine, text);
            Assert.Contains("Environment.Is64BitProcess: " + Environment.Is64BitProcess + Environment.NewLine, text);
            Assert.Contains("<tr><td>Environment.MachineName</td><td>" + Environment.MachineName + "</td></tr>", SysInfo.SysInfoHtml);
        }
    }
}
