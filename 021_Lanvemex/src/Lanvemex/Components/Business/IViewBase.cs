/*
 * Contract for a view bound to an IDataContract through Init. It can centre on, or test the
 * visibility of, a row id and needle index.
 */
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.Business
{
    public interface IViewBase : IMVVMAvailable, ICleanup
    {
        IDataContract Data { get; }
        void Init(IDataContract data);
        void CenterView(Key32 rowId, int needleIndex);
        bool IsPositionVisible(Key32 rowId, int needleIndex);
        ViewType ViewType { get; set; }
    }
}
