namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Attribute names that control data nodes carry besides their values.
    /// </summary>
    public static class TransactionClient
    {
        /// <summary>
        /// Holds the storage schema version a control data node was written with.
        /// </summary>
        public const string TemplateAttribute = "SchemaType";

        /// <summary>
        /// Holds whether the control data was empty when written.
        /// </summary>
        public const string EmptyAttribute = "IsEmpty";

        /// <summary>
        /// An attribute that the column control data passes over when it reads its node (its value
        /// is read elsewhere); nothing writes it.
        /// </summary>
        public const string AttributeNameTransaction = "Transaction";
    }
}
