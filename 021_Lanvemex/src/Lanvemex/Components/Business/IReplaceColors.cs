using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Replaces colors in the assigned State, either by moving a yarn carrier color onto another or
    /// by exchanging dc main numbers through a byte-to-byte map. State must be set before either
    /// method is called. The default empty Guid is passed through as the region id when no region
    /// is given.
    /// </summary>
    [Guid("89E3FF7D-A97D-4271-A3A9-D5A48C63AEA6")]
    public interface IReplaceColors
    {
        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        IStateDataBase State { get; set; }

        /// <summary>
        /// Replaces the color of moved yc.
        /// </summary>
        /// <param name="sourceYarnCarrierColor">Color of the source yarn carrier.</param>
        /// <param name="targetYarnCarrierColor">Color of the target yarn carrier.</param>
        /// <param name="combine">if set to <c>true</c> all occurences of source color will replaced by target color.</param>
        void ReplaceColorOfMovedYc(Key16 sourceYarnCarrierColor, Key16 targetYarnCarrierColor, bool combine = false);

        /// <summary>
        /// Exchanges the color match was done dcMainNumbers with a fixed color number within the specified region in the given state.
        /// </summary>
        /// <param name="dcMainNumbers">The dc main numbers.</param>
        /// <param name="regionId">The region identifier.</param>
        void ReplaceColor(Dictionary<byte, byte> dcMainNumbers, Guid regionId = new Guid());
    }
}
