/*
 * Declares a knitting area control that receives yarn carrier data through a single setter only.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Config;
    using System;

    [System.Runtime.InteropServices.Guid("89B305CF-E45B-476B-AD61-95E009505839")]
    public interface ISenKnittingAreas
    {
        IYarnCarriersData SenKnittingAreaControlData { set; }
    }
}
