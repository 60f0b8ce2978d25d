using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data.IO
{
    /// <summary>
    /// Creates the data that a shape stores as text (which records the file a shape was
    /// imported from).
    /// </summary>
    public static class IoManager
    {
        /// <summary>
        /// A record stored as text under the given storage schema.
        /// </summary>
        public static StringSerializable CreateStringSerializable(IStorageSchema schema)
        {
            return new StringSerializable(schema);
        }
    }

    /// <summary>
    /// A record a shape stores as text, under the storage schema it was made for.
    /// </summary>
    public sealed class StringSerializable
    {
        public StringSerializable(IStorageSchema schema)
        {
            this.Schema = schema;
        }

        public IStorageSchema Schema { get; }
    }
}
