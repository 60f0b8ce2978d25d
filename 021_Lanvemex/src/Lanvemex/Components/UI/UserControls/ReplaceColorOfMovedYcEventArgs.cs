/*
 * Holds source and target Key16 values and an IsCombine flag, all freely settable; it does not
 * derive from EventArgs.
 */
using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI.UserControls
{
    public class ReplaceColorOfMovedYcEventArgs
    {
        #region Property

        public Key16 SourceYarnCarrierColor { get; set; }

        public Key16 TargetYarnCarrierColor { get; set; }

        public bool IsCombine { get; set; }

        #endregion Property
    }
}
