/*
 * Single shape properties contract: Init takes a single shape view model and whether to show a
 * close button; the view model is read back afterwards.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    public interface ISingleShapeProperties : ICleanup
    {
        void Init (ISingleShapeViewModel singleShapeViewModel, bool showCloseButton);

        ISingleShapeViewModel SingleShapeViewModel { get; }
    }
}
