/*
 * Yarn consumption controller that adds Init and a call to start the yarn calculation to the view
 * controller and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("C23A505E-EAB7-475A-86AA-6D8E8C77A4B7")]
    public interface IYarnConsumptionController : IViewControllerBase, ICleanup
    {
        void Init();

        void StartYarnCalculation();
    }
}
