/*
 * Controller for a start configuration that ties a start data ref to its configuration switches,
 * its direct values and comb and clamp data. It is initialised from either a start data ref or a
 * single shape view model, takes a machine's clamp item and comb type, and can be updated with a
 * new start data ref together with comb and clamp data.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Start;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("BF79B7B1-BB2A-4EB8-8859-8A3BF8E75133")]
    public interface IStartConfigRefController : IViewControllerBase, ICleanup
    {
        IStartConfigConfiguration Configuration { get; }
        IStartConfigDirectValues DirectValues { get; }
        IStartDataRef StartDataRef { get; }

        /// <summary>
        /// Returns comb and clamp data that can be passed back in through Update.
        /// </summary>
        ICombAndClampData GetCombAndClampData ();

        void Init (IStartDataRef startDataRef);

        /// <summary>
        /// Overloads share the name Init, so the argument's static type picks the one that runs; a
        /// null literal alone would be ambiguous.
        /// </summary>
        void Init (ISingleShapeViewModel singleShapeViewModel);

        void SetMachineConfiguration (IMcAttribClampItem clampConfig, CombType combTypeId);

        void Update (IStartDataRef startDataRef, ICombAndClampData combAndClampData);
    }
}
