using System;
using System.Globalization;
using System.Threading;
using Lanvemex.Components.Data.PatternData;
using Xunit;

namespace Lanvemex.Tests.Printing
{
    /// <summary>
    /// A row of the print job's measurement table (PrintingManager.PrintableMeasurementItem): a
    /// dimensioning's copy row prints its end value, whole numbers without decimals, others with one
    /// decimal and a dot in every culture, and carries its begin value as the correction.
    /// </summary>
    public class PrintableMeasurementTests
    {
        private static object NewCopyRow(double endValue, double beginValue)
        {
            Type type = typeof(FileReport).Assembly.GetType("PrintingTool.Printing.PrintingManager+PrintableMeasurementItem", true);
            object row = Activator.CreateInstance(type, true);
            type.GetProperty("Dimensioning").SetValue(row, Tuple.Create("Copy 2", endValue, beginValue, (short)3));
            return row;
        }

        private static object Read(object row, string property)
        {
            return row.GetType().GetProperty(property).GetValue(row);
        }

        [Fact]
        public void ACopyRowPrintsItsEndValueWithADotAndItsBeginValueAsCorrection()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                object row = NewCopyRow(12.46, 1.5);
                Assert.Equal("12.5", Read(row, "Value"));
                Assert.Equal(string.Empty, Read(row, "DisplayIndex"));
                Assert.Equal("Copy 2", Read(row, "Description"));
                Assert.Equal(1.5, Read(row, "CorrectionInCm"));
                Assert.Equal("12", Read(NewCopyRow(12.0, 0), "Value"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
