namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The kind of a supported carrier item of the machine attributes: the left flex carrier or the
    /// left stripe carrier whose additional-carrier count the carrier table takes.
    /// </summary>
    public enum McAttribItemType
    {
        None = 0,
        LeftFlexInYarnCarrier = 1,
        LeftStripeInYarnCarrier = 2,
    }
}
