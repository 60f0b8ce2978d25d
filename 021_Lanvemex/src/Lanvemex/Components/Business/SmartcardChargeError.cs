/*
 * Byte result codes for a smart-card charge. The alias names share values with the originals, so
 * OK == Success, and ToString may return either name. CardId and Blocked have no alias.
 */
namespace Lanvemex.Components.Business
{
    public enum SmartcardChargeError : byte
    {
        Success = 0,
        Internal = 1,
        Connect = 10,
        Signature = 100,
        CardId = 101,
        Used = 102,
        LessCoinCapacity = 103,
        Blocked = 104,
        // The smart-card loader's names for the same results.
        OK = Success,
        Other = Internal,
        NoCardAvailable = Connect,
        BadCode = Signature,
        AlreadyChargedToday = Used,
        NotEnoughCoins = LessCoinCapacity
    }
}
