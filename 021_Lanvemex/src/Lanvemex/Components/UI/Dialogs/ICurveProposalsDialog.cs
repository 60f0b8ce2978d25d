/*
 * Init takes curve proposals, each pairing line objects with integer positions, plus a line
 * location and a hand-knitting flag. SelectedCurve returns a pair of that same shape.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("C23A505E-EAB7-475A-86AA-6D8E8C77A4B6")]
    public interface ICurveProposalsDialog : IDialog, ICleanup
    {
        void Init(IList<KeyValuePair<IList<ILineObject>, IList<Position<int>>>> curveProposals, LineLocation lineLocation, bool isHandKnittingMode);
        KeyValuePair<IList<ILineObject>, IList<Position<int>>> SelectedCurve { get; }
    }
}
