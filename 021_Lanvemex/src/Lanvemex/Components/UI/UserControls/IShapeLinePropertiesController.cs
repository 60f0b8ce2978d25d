/*
 * Shape line properties controller that adds a read-only title and a parameterless Init to the
 * shared view controller and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("D1A1083A-615A-4DF9-8CD3-89A77297C23E")]
    public interface IShapeLinePropertiesController : IViewControllerBase, ICleanup
    {
        string Title { get; }

        void Init ();
    }
}
