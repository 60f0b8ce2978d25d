using System;
using System.Collections.Generic;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The application's global status as the DXF import reads it: the variations and their order
    /// that a shape template is loaded with, the two last arguments of
    /// <c>ITemplateManager.LoadTelrozoTemplate</c>. An import chooses none, so both are empty, as
    /// the SHP import passes them.
    /// </summary>
    internal static class Instance
    {
        public static Dictionary<Guid, Guid> GroupingAttributeIDAssignments { get; } = new Dictionary<Guid, Guid>();

        public static InstanceStaticContent StaticContent { get; } = new InstanceStaticContent();
    }

    /// <summary>
    /// The global status's fixed content: the order of the variations a template is loaded with.
    /// </summary>
    internal sealed class InstanceStaticContent
    {
        public Guid[] ProductionControlDataList { get; } = new Guid[0];
    }
}
