using System;
using Xunit;

namespace Lanvemex.Tests.ExtensionMethods
{
    public class ArrayExtensionTests
    {
        // Column widths and steppings are stored as a separated list of doubles; small values are written in exponent notation.
        [Fact]
        public void DoublesWrittenInExponentNotationAreReadBack()
        {
            var values = new[] { 0.00001, 2.5, 1e20 };

            Assert.True(ArrayExtension.TryParse(values.ToString('~'), '~', out double[] read));
            Assert.Equal(values, read);
        }
    }
}
