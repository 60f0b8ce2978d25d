/*
 * Contract for an add-on of a shape mark view model, with an image visibility flag, image setup
 * and a drawing call.
 */
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    internal interface IImageOrBrushAddOn
    {
        bool IsImageVisible { get; set; }
        ITableItemShapeMarkViewModel TableItemShapeMarkViewModel { get; }
        void InitializeImage();
        void InitiateDrawing();
    }
}
