/*
 * Byte-backed list of data origins, numbered 0 to 2 in declaration order.
 */
namespace Lanvemex.Components.UI
{
    public enum DataSource : byte
    {
        FileSystem,
        DataBase,
        LocalData,
    }
}
