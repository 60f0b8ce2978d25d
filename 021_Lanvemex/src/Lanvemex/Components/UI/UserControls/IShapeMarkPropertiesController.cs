/*
 * Shape mark properties controller that only adds a read-only title to the shared view controller
 * and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This Guid differs from IShapeLineAttributeController's only in its last digit; the two must
    /// stay distinct.
    /// </summary>
    [Guid ("B586FD91-CC2C-461C-8347-397F643A4FF2")]
    public interface IShapeMarkPropertiesController : IViewControllerBase, ICleanup
    {
        string Title { get; }
    }
}
