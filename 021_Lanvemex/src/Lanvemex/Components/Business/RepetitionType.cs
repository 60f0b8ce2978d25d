 namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Invalid is 0, so a default or unset value reads as undefined.
    /// </summary>
    public enum RepetitionType
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Invalid,

        /// <summary>
        /// Simply
        /// </summary>
        Simply,

        /// <summary>
        /// Simply Aran
        /// </summary>
        SimplyAran,

        /// <summary>
        /// Complex Aran
        /// </summary>
        ComplexAran
    }
}
