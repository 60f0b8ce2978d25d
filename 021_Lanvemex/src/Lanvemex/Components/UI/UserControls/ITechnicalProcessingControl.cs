/*
 * Technical processing control exposing its engine read-only; also joins the cleanup contract.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.TechnicalProcessing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("043969DF-E743-48AD-BF7E-D5CD7C52B34B")]
    public interface ITechnicalProcessingControl : ICleanup
    {
        ITechnicalProcessingEngine TechnicalProcessingEngine { get; }
    }
}
