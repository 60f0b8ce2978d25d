namespace Lanvemex.Components.Technic
{
    /// <summary> Der Workflow Modus. </summary>
    public enum YarnCarrierCommonFunctionsMessageEnum
    {
        /// <summary> Keine Fehlermeldung. </summary>
        YCF_NoError = 0,

        /// <summary> Wert, wenn die KE nicht in DB war. </summary>
        YCF_KeNotInDb = 100
    }
}
