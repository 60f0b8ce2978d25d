using System;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using LanvemexLib = Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Cache for OpvData objects.
    /// </summary>
    
    [Guid("D2EC8896-6FD0-4F73-8616-BF64616DE1D0")]
    public interface IRowRangeGrouperCache
    {
        /// <summary>
        /// Loads the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        void Load(XElement node);

        /// <summary>
        /// Adds the specified region identifier.
        /// </summary>
        /// <param name="regionId">The region identifier.</param>
        /// <param name="grouper">The grouper.</param>
        void Add(Guid regionId, IRowRangeGrouper grouper);

        /// <summary>
        /// Gets the grouper stored for the specified region identifier.
        /// </summary>
        IRowRangeGrouper this[Guid index] { get; }

        /// <summary>
        /// Saves the specified node.
        /// </summary>
        /// <param name="targetNode">The node to save into.</param>
        /// <returns>
        /// the created node
        /// </returns>
        XElement Save(XElement targetNode);
    }
}
