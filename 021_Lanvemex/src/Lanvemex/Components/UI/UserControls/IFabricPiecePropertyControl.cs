/*
 * Declares a fabric piece property control whose only member beyond ICleanup is an Init taking a
 * fabric piece view model.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;

    [System.Runtime.InteropServices.Guid("B6F05BE2-E6CD-4517-9493-91BE82FE9BB7")]
    public interface IFabricPiecePropertyControl : ICleanup
    {
        void Init(ITableItemFabricPieceViewModel fabricPieceViewModel);
    }
}
