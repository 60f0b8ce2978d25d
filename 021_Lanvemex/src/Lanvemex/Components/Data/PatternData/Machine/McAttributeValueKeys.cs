namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The row keys of the yarn carrier table that the template manager builds from the machine
    /// attributes: five yarn carrier values (speed to tension width, one per base position), the
    /// thirteen knitting finger positions, and the kinds it checks a carrier's availability by.
    /// </summary>
    public enum McAttributeValueKeys : ushort
    {
        YCI_Speed1 = 1,
        YCI_TensionWidth = 5,
        KnittingFinger1PositionValuesGaugeRelative = 6,
        KnittingFinger13PositionValuesGaugeRelativeDynamicBand = 18,
        YCI_Color_System2 = 19,
        YCI_Color_System3 = 20,
        YCI_CountTensionCam = 21,
        YCI_CountTensionCamSystem1 = 22,
        YCI_CountTensionCamSystem2 = 23,
    }
}
