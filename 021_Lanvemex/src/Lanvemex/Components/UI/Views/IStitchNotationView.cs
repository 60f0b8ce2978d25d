/*
 * Stitch notation view that, on top of the view, MVVM, cleanup and key-under-mouse contracts,
 * reads and writes its state as a dictionary keyed by StitchNotationPropertyType. A caller can
 * take the values from GetValues and hand them back to SetValues.
 */
namespace Lanvemex.Components.UI.Views
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid ("5BB6A7F7-9B40-4EE2-BADA-D168AAEBC5B9")]
    public interface IStitchNotationView : IViewBase, IMVVMAvailable, ICleanup, IPreviewKeyDownUnderMouse   
    {
        /// <summary>
        /// Takes a dictionary of the same key type it returns, so the result can go straight into
        /// SetValues.
        /// </summary>
        IDictionary<StitchNotationPropertyType, object> GetValues(IDictionary<StitchNotationPropertyType, object> propertytValuesDictionary);

        void SetValues(IDictionary<StitchNotationPropertyType, object> propertytValuesDictionary);
    }

    /// <summary>
    /// Members take implicit values 0, 1 and 2; appending new members keeps these numbers
    /// unchanged.
    /// </summary>
    public enum StitchNotationPropertyType
    {
        ZoomLevel,
        HScroll,
        VScroll
    }
}
