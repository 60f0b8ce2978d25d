namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Stored in a byte; the values are explicit codes, so do not renumber them.
    /// </summary>
    public enum SmartcardChargeError : byte
    {
        Success = 0,
        Internal = 1,
        Connect = 10,
        Signature = 100,
        CardId = 101,
        Used = 102,
        LessCoinCapacity = 103,
        Blocked = 104
    }
}
