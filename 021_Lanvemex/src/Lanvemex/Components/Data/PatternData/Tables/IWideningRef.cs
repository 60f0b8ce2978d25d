using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Widening data.
    /// </summary>
    public partial interface IWideningRef : IDataContractRef
    {
        /// <summary>
        /// Copies the data to a target widening.
        /// </summary>
        /// <param name="target">The target.</param>
        void CopyTo([NotNull] IWideningRef target);

        /// <summary>
        /// Gets or sets the overlap width of the widening.
        /// </summary>
        ShapeOverlapWidthWidening? ShapeOverlapWidthWidening { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        ushort? Width { get; set; }

        /// <summary>
        /// Gets or sets the increase.
        /// </summary>
        int? Increase { get; set; }

        /// <summary>
        /// Gets or sets the filling key or id.
        /// </summary>
        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
    }
}
