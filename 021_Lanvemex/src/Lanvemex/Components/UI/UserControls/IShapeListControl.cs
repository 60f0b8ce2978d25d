/*
 * Shape list control whose shape data can be set and read back; it also joins the cleanup
 * contract.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("A14A0BB8-F7FF-4367-92DF-E50EDD90B606")]
    public interface IShapeListControl : ICleanup
    {
        IShapeData Data { get; set; }
    }
}
