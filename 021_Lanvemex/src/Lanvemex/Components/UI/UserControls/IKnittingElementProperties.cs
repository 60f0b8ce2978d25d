/*
 * Declares a knitting element properties control that holds a settable knitting element and offers
 * UpdateThumbnail as its one operation besides cleanup.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;

    [System.Runtime.InteropServices.Guid("83D8C3E2-60FF-4676-9411-D4A96D2E4C40")]
    public interface IKnittingElementProperties : ICleanup
    {
        IKnittingElementData KnittingElement { get; set; }

        void UpdateThumbnail();
    }
}
