namespace Lanvemex.Components.Infrastructure
{
    public static partial class Property
    {
        // The stored settings of the notation instructions (LanvemexCommands.NotationCommands.cs): which insert instructions
        // are shown (the instruction's title key) and the needle actions they insert. They are not stored: each has
        // the empty value a new user has (no title, no needle action).
        public static readonly StoredProperty INSERT_NOT = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_DELIVER_AUTO_ADDTION_CROSS = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_DELIVER_FLOATING = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_LOOP_SINKING = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_RECEIVE_ADDTIONAL_CROSS = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_RECEIVE_AUTO_ADDTIONAL_CROSS = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_SPLIT_STITCH = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_SPLIT_STITCH_WITH_TRANSFER_TO_THIS_SIDE = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_STITCH = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_STITCH_WITH_TRANSFER_TO_OTHER_SIDE = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_STITCH_WITH_TRANSFER_TO_THIS_SIDE = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_TUCK = new StoredProperty();
        public static readonly StoredProperty INSERT_NOT_TUCK_WITH_TRANSFER_TO_THIS_SIDE = new StoredProperty();
        public static readonly StoredProperty LOOP_SINKING_IN_INSTRUCTION = new StoredProperty();
        public static readonly StoredProperty NOT_DELIVER_FOR_INSTRUCTION = new StoredProperty();
        public static readonly StoredProperty NOT_DELIVER_PERMANENT_STITCH_FOR_INSTRUCTION = new StoredProperty();
        public static readonly StoredProperty NOT_RECEIVED_FOR_INSTRUCTION = new StoredProperty();
    }

    /// <summary>
    /// A stored setting, read as a text or as a byte.
    /// </summary>
    public sealed class StoredProperty
    {
        public string StringValue { get; set; }

        public byte ByteValue { get; set; }
    }
}
