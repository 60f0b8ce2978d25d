namespace Lanvemex.Components.Data
{
    public static class Constants
    {
        /// <summary>
        /// File name of the data components' assembly, which DependencyInjectionFactory doesn't bind to.
        /// </summary>
        public const string phxasm = "Lanvemex.Components.Data.dll";

        /// <summary>
        /// Handle of the empty set of Sintral print keys, the entry that ControlDataSintralPrint's
        /// shared table starts with (no other set is stored under it).
        /// </summary>
        public const int EmptySintralPrintKey = 0;

        /// <summary>
        /// Hash code of a control data that holds no value (empty).
        /// </summary>
        public const int UnknownControlDataGetHashCodeValue = 0;
    }
}
