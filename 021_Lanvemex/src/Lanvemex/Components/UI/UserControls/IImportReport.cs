/*
 * Declares an import report holder whose report text is a settable WPF FlowDocument; it also
 * carries the ICleanup contract.
 */
using System;
using System.Windows.Documents;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("28855E07-581D-4602-B610-A7704B0DCFEA")]
    public interface IImportReport : ICleanup
    {
        FlowDocument ReportText { get; set; }
    }
}
