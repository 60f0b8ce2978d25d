/*
 * Declares a gore knitting options control. Init takes a Telrozo flag, the single shape and the
 * shape line, and UpdateFromTemplate later applies a GoreTemplateItem.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("369BBA72-2833-4E5A-A65D-1249E921F2C6")]
    public interface IGoreKnittingOptionsControl : ICleanup
    {
        /// <summary>
        /// isTemplate defaults to false, so callers that leave it out get the non-template setup.
        /// </summary>
        void Init(bool isTelrozo, ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine, bool isTemplate = false);

        System.Windows.FrameworkElement View { get; }

        void UpdateFromTemplate(GoreTemplateItem item);
    }
}
