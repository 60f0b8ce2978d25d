using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    [Guid("08956885-2B71-4BAD-A8ED-EBECEA945642")]
    public interface IGoreDataRef : IDataContractRef
    {
        /// <summary>
        /// Reports whether the gore data holds no own values.
        /// </summary>
        bool IsBare { get; }

        void CopyTo([NotNull] IGoreDataRef target);

        bool IsBindOff { get; set; }

        bool IsAlignNumberOfRows { get; set; }

        short NumberOfRowsInGore { get; set; }

        short NumberOfRowsAdditional { get; set; }

        // Whether the gore is knitted through (no module is cut from its section) and whether its
        // border rows keep the form module pattern (the shape rasterizer's Unfold); kept as set.
        bool IsBuildThrough { get; set; }

        bool SaveFormModule { get; set; }
        event EventHandler<EventArgs<GoreDataRefProperties>> Changed;
    }
}
