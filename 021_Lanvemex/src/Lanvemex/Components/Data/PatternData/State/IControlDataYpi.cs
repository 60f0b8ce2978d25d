/*
 * Control data exposing one Key16 key read-only; its Rw counterpart, returned by GetWriteable,
 * redeclares the key with a setter.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    public interface IControlDataYpi : IControlDataBase
    {
        Key16 Key { get; }
        new IControlDataYpiRw GetWriteable();
    }

    [System.Runtime.InteropServices.Guid("9E9BAE23-0181-47D3-9B17-636A7D1D6B89")]
    public interface IControlDataYpiRw : IControlDataBaseRw
    {
        new Key16 Key { get; set; }
    }
}
