namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die KeFromDbReturnValue.</summary>
    public enum KeFromDbReturnValue
    {
        /// <summary> Das Wert, wenn KE aus DB stammt. </summary>
        KeIsFromDB = 0,

        /// <summary> The return value for a localized KE. </summary>
        KeIsLocalized = 1,

        /// <summary> Das Wert, wenn KE nicht gefunden wird. </summary>
        KeNotFound = 2,

        /// <summary> Das Wert, wenn KE von M1 stammt. </summary>
        KeIsFromM1 = 3,
    }
}
