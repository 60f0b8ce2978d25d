/*
 * Read-only control data carrying a Key16 key; GetWriteable returns the Rw form, which adds a
 * setter to that key.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    public interface IControlDataYci : IControlDataBase
    {
        Key16 Key { get; }
        new IControlDataYciRw GetWriteable();
    }

    [System.Runtime.InteropServices.Guid("9EB6A368-E849-4443-8672-ECDF1C92E1A2")]
    public interface IControlDataYciRw : IControlDataBaseRw
    {
        new Key16 Key { get; set; }
    }
}
