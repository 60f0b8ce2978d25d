using System;

namespace Lanvemex.Components.Data.WellKnownData
{
    /// <summary>
    /// The unit of a row's value (the templates 120 to 123 give their rows lengths in cm).
    /// </summary>
    public enum UoM
    {
        Length_cm
    }

    /// <summary>
    /// Whether a row's size values are entered per size or calculated by its formula (the
    /// templates 120 to 123).
    /// </summary>
    public enum ValueType
    {
        Predefined,
        Calculated
    }

    /// <summary>
    /// The direction of a dimensioning's entitlement (the templates 124 and 125 leave it unknown).
    /// </summary>
    public enum EntitlementDirection
    {
        Unknown
    }

    /// <summary>
    /// What a concrete dimensioning measures (the templates 124 and 125).
    /// </summary>
    public enum DimensioningMeasureType
    {
        VerticalEasy,
        HorizontalMidpoint,
        VerticalMidpoint
    }

    /// <summary>
    /// The well-known size types (the templates 120 to 125 give their rows' size values and size
    /// entries the body's). The body's id is the empty id, as a new
    /// size entry carries until a size is given.
    /// </summary>
    public static class SizeType
    {
        public static readonly Guid Body = Guid.Empty;
    }
}
