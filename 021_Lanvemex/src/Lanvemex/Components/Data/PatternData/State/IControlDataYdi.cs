/*
 * Read-only control data holding a Key16 key, paired with an Rw form that makes the key settable
 * and is reached through GetWriteable.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    public interface IControlDataYdi : IControlDataBase
    {
        Key16 Key { get; }
        new IControlDataYdiRw GetWriteable();
    }

    [System.Runtime.InteropServices.Guid("B60ED63F-764C-4385-9B67-EA39FF034C29")]
    public interface IControlDataYdiRw : IControlDataBaseRw
    {
        new Key16 Key { get; set; }
    }
}
